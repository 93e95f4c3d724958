using UnityEngine;

using UnityEngine.UI;
public class text_ReliveCoin : MonoBehaviour {

    Text txt;

	// Use this for initialization
	void Awake () {
        txt = this.GetComponent<Text>();
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Refreshed every frame so a price change shows at once.
        txt.text =Datapool.me.ReliveGold.ToString();
	}
}
