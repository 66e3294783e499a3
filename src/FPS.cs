/**
 * Simple "frames per second" counter
 */
using UnityEngine;

public class FPS : MonoBehaviour
{
    public float updateInterval = 0.5f;

    double lastInterval;
    int frames = 0;
    float fps;

    void Start()
    {
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;
    }

    void OnGUI()
    {
        GUILayout.Label(" " + fps.ToString("f2"));
    }
    void Update()
    {
        ++frames;
        float timeNow = Time.realtimeSinceStartup;
        // The value is recomputed only after more than updateInterval seconds of unscaled real
        // time. For example, 31 frames over 0.52 s gives about 59.6, and OnGUI shows that with two
        // decimals until the next window closes.
        if (timeNow > lastInterval + updateInterval)
        {
            fps = (float)(frames / (timeNow - lastInterval));
            frames = 0;
            lastInterval = timeNow;
        }
    }
}
