using UnityEngine;

using UnityEngine.UI;
public class text_topscore : MonoBehaviour {

    Text txt;

	// Use this for initialization
	void Awake () {
        txt = this.GetComponent<Text>();
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Prefixed with "Top:" and refreshed every frame.
        txt.text = "Top:"+Datapool.me.TopScore.ToString();
	}
}
