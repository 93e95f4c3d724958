/*
 * Shows a frames-per-second reading on the Text component of the same object, refreshed every half
 * second from the average of per-frame rates.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// FPS 显示
/// </summary>
public class FPS : MonoBehaviour
{

    private Text label = null;
    private float updateInterval = 0.5f;
    private float accum = 0;
    private int frames = 0;
    private float timeleft;

    void Awake(){
        label = GetComponent<Text> ();
    }

    void Start()
    {
        timeleft = updateInterval;
    }

    void Update()
    {
        timeleft -= Time.deltaTime;
        // Each frame adds its own rate scaled by timeScale; e.g. frames of 0.02 s at timeScale 1
        // add 50 each, so the shown average is 50.
        accum += Time.timeScale / Time.deltaTime;
        ++frames;

        // Interval ended - update GUI text and start new interval
        if (timeleft <= 0.0)
        {
            label.text = string.Format("FPS : {0:F0}",accum/frames);
            timeleft = updateInterval;
            accum = 0.0f;
            frames = 0;
        }
    }
}
