using UnityEngine;
using UnityEngine.UI;

public class RoughStone : MonoBehaviour {

    Text RoughStoneText;
    // Use this for initialization
    void Awake()
    {
        RoughStoneText = GetComponent<Text>();
    }
    void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        // Refreshed every frame so the count follows decompose and merge without explicit calls.
        RoughStoneText.text = Datapool.me.RoughStore.ToString();
	}

    void OnEnable()
    {
        RoughStoneText.text = Datapool.me.RoughStore.ToString();
    }
}
