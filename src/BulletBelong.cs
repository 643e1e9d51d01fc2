/// <summary>
/// The side a shot or a plane is on; shots only hurt planes of the other side.
/// </summary>
public enum BulletBelong
{
    Player,
    Enemy
}
