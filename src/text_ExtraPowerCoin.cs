using UnityEngine;

using UnityEngine.UI;
public class text_ExtraPowerCoin : MonoBehaviour {

    Text txt;

	// Use this for initialization
	void Awake () {
        txt = this.GetComponent<Text>();
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Appends the gold unit label after the amount.
        txt.text =Datapool.me.baseExtraPowerGold.ToString()+" 金币";
	}
}
