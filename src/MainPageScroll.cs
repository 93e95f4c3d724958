/*
 * Moves the shared UI player object toward a world-space target, using references that Start
 * caches from the Startup singleton. Move turns each step into this object's local space and
 * writes only the x coordinate, so y and z stay fixed.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainPageScroll : MonoBehaviour
{
    Canvas canvas;
    RectTransform target;
    Vector3 scr;
    Vector3 pox;
    Camera mainCamera;
    float minDistance = 2;
    float tempDistance;
    float TopDistance = 10;
    float LowDistance;

    public float LowSpeed;
    float Speed;
    public float TopSpeed = 20;
    Vector3 tarPos;
    bool isRunning;

    // Start is called before the first frame update
    void Start()
    {
        canvas = Startup.me.UICanvas.GetComponent<Canvas>();
        mainCamera = Startup.me.mainCamera;
        tarPos = new Vector3(0, 0, 0);
    }

    // Update is called once per frame
    void Update()
    {
    }

    void Move(Vector3 target, float deltaTime, float speed)
    {

        Vector3 dir = target - Startup.me.UIPlayer1.transform.position;
        // If the target is farther than one frame's step, advance by speed times deltaTime along
        // the direction; for example, speed 20 and deltaTime 0.05 give a 1-unit step.
        if (Vector3.Distance(target, Startup.me.UIPlayer1.transform.position) > speed * deltaTime)
        {
            Vector3 pos = this.transform.InverseTransformPoint(Startup.me.UIPlayer1.transform.position + dir.normalized * speed * deltaTime);
            Startup.me.UIPlayer1.transform.localPosition = new Vector3(pos.x, Startup.me.UIPlayer1.transform.localPosition.y, Startup.me.UIPlayer1.transform.localPosition.z);
        }
        else
        {
            // Within one step, snap straight to the target so the player does not overshoot it.
            Vector3 pos = this.transform.InverseTransformPoint(target);
            Startup.me.UIPlayer1.transform.localPosition = new Vector3(pos.x, Startup.me.UIPlayer1.transform.localPosition.y, Startup.me.UIPlayer1.transform.localPosition.z);
        }
    }

    private float linear(float start, float end, float value)
    {
        // Mathf.Lerp clamps value to 0..1, so the result stays between start and end.
        return Mathf.Lerp(start, end, value);
    }
}
