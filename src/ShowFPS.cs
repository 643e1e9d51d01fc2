/*
 * Shows the frame rate, averaged over each updateInterval of real time, in an on-screen label.
 */
using UnityEngine;

public class ShowFPS : MonoBehaviour
{

    private float fps;
    private float lastInterval;
    private int frames = 0;

    public float updateInterval = 0.5f;

    void Start()
    {
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;
    }

    void Update()
    {
        ++frames;
        float t = Time.realtimeSinceStartup;

        // Example: 30 frames over 0.5 s gives 60. It uses real time, so a changed time scale does
        // not skew the count.
        if (t > lastInterval + updateInterval)
        {
            fps = frames / (t - lastInterval);
            frames = 0;
            lastInterval = t;
        }
    }

    void OnGUI()
    {
        int ffp = (int)fps;
        GUI.Label(new Rect(50, 400, 100, 20), ffp.ToString());
    }
}
