/*
 * Passes PlayerEnter on to the parent object with SendMessage, so a child object can start the
 * parent's reaction.
 */
using UnityEngine;

public class DuyanLight : MonoBehaviour {
    void Start()
    {
    }
    private void Update()
    {
    }

    public void PlayerEnter()
    {
        transform.parent.gameObject.SendMessage("PlayerEnter");
    }
}
