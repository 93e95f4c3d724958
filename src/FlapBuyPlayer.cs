/*
 * Each frame sets the x scale to −1 when the player is to the right and 1 otherwise, so the sprite
 * faces the player. Enemy3 disables this component during its dash.
 */
using UnityEngine;

public class FlapBuyPlayer : MonoBehaviour {
    private Vector3 tempVec;

    void Start () {
    }
	
	void Update () {
		if (Player.me.transform.position.x > transform.position.x)
        {
        tempVec.x = -1;
        tempVec.y = 1;
        tempVec.z = 1;
        transform.localScale = tempVec;
        }
        else
        {
        tempVec.x = 1;
        tempVec.y = 1;
        tempVec.z = 1;
        transform.localScale = tempVec;
        }
    }
}
