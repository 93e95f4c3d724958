using UnityEngine;

public class MaskCenter : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Forwards clicks to the ConversationController singleton.
    /// </summary>
    public void Click()
    {
        ConversationController.me.ClickMaskCenter();
    }
}
