/*
 * Sizes a laser beam each frame. It raycasts along FirePos.forward and takes the distance of the
 * first result tagged wall, stopland or top, in the order the hits are returned. The gun is
 * stretched along x to that length and the cihua object is placed at the beam's end.
 */
using UnityEngine;

public class Jiguang : MonoBehaviour {
    public GameObject cihua;
    public GameObject gun;
    public Transform FirePos;     //发射点
    private Vector3 tempVec;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        tempVec.y = 1;
        tempVec.z = 1;
        // Beam length used when no matching hit is found.
        float dirx = 30f;
        // The 3D position and forward vector become Vector2 arguments, so their z parts are
        // dropped.
        RaycastHit2D[] h = Physics2D.RaycastAll(FirePos.position, FirePos.forward);
        for (int i = 0; i < h.Length; i++)
        {
            if (h[i].collider.tag == "wall" || h[i].collider.tag == "stopland" || h[i].collider.tag == "top")
            {
                dirx = h[i].distance;
                break;
            }
        }
        tempVec.x = dirx;
        gun.transform.localScale = tempVec;
        // With no matching hit, the end object sits 30 units along FirePos.forward from the gun.
        cihua.transform.position = gun.transform.position + FirePos.forward.normalized * dirx;
    }
}
