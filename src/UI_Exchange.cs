/*
 * Compares typed text with a fixed code; a mismatch shows a message for two seconds, and Back
 * hides this panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Exchange : MonoBehaviour
{
    private string key = "EXCHANGE_CODE_PLACEHOLDER";
    public InputField input;
    public GameObject Msg;

    void Start()
    {

    }

    public void Confirm()
    {
        if (input.text != key)
        {
            Msg.SetActive(true);
            // Invoke finds HideText by name, so renaming that method stops the hide.
            Invoke("HideText", 2.0f);
        }
    }

    public void Back()
    {
        gameObject.SetActive(false);
    }

    private void HideText()
    {
        Msg.SetActive(false);
    }
}
