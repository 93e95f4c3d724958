using UnityEngine;

public class HideCoinEffect : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Deactivates the whole object, so it stays hidden until reactivated.
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
