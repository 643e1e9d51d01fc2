/// <summary>
/// What an AirplaneAI plane is doing; AirplaneAI.Move dispatches on it each physics step.
/// </summary>
public enum AirplaneState
{
    Forward,
    IdleFly,
    TraceTarget,
    Prepare,
    Attacking,
    Avoid,
    TracePlayer
}
