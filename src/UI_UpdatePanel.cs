using UnityEngine;

/// <summary>
/// Ties the close button's visibility to this panel's active state.
/// </summary>
public class UI_UpdatePanel : MonoBehaviour {
    public GameObject CloseBtn;
    private void OnEnable()
    {
        CloseBtn.SetActive(true);
    }

    private void OnDisable()
    {
        CloseBtn.SetActive(false);
    }

    // Use this for initialization
    void Start () {
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
