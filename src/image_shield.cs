using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills the image by Shield / MaxShield each frame, e.g. 5 / 20 gives 0.25.
/// </summary>
public class image_shield : MonoBehaviour
{
    private Image img;
    void Awake()
    {
        img = GetComponent<Image>();
    }
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // A MaxShield of 0 gives NaN or infinity.
        img.fillAmount = (float)(Player.me.Shield) / (float)(Player.me.MaxShield);
    }
}
