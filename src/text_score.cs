using UnityEngine;

using UnityEngine.UI;
public class text_score : MonoBehaviour {

    Text txt;

	// Use this for initialization
	void Awake () {
        txt = this.GetComponent<Text>();
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Refreshed every frame from the shared score.
        txt.text = Datapool.me.Score.ToString();
	}
}
