/*
 * Keeps this UI object over a world-space target. Each frame it measures the point half a
 * BoxCollider2D height above the target's position, converts it through GUtil with both cameras
 * and the canvas rect, and moves there. While the target is inactive, the object holds its last
 * computed position.
 */
using UnityEngine;




public class Popup : MonoBehaviour {

    [HideInInspector]
    public Transform target;


    /// <summary>
    /// Holds the most recent converted position. The object keeps using it while the target is
    /// inactive.
    /// </summary>
    public Vector3 lastPos;

   private Vector3 o_pos;

    /// <summary>
    /// Records the starting position so Start can put the object back there.
    /// </summary>
    void Awake() {
        o_pos= transform.position;
    }
    void Fllow()
    {
        if (!target)
        {
            return;
        }
        // The target must carry a BoxCollider2D. Its bounds' half-height lifts the anchor point
        // from the centre to the collider's top edge.
        if (target.gameObject.activeInHierarchy)
        {
   lastPos =    GUtil.GetUguiWorldPostion(Startup.me.mainCamera, target.position + new Vector3(0 , target.GetComponent<BoxCollider2D>().bounds.extents.y  , 0), Startup.me.UiCamera, Startup.me.UICanvas.GetComponent<RectTransform>());

        }
        transform.position = lastPos;
    }
    public void Start () {
        transform.position = o_pos;
    }
	
	// Update is called once per frame
    void Update()
    {

        Fllow();
	}
}
