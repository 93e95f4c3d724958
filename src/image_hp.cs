using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills the image by Hp / MaxHp each frame, e.g. 30 / 120 gives 0.25.
/// </summary>
public class image_hp : MonoBehaviour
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


        // A MaxHp of 0 gives NaN or infinity.
        img.fillAmount = (float)(Player.me.Hp) / (float)(Player.me.MaxHp);
    }
}
