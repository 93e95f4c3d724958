using UnityEngine;

using UnityEngine.UI;
public class text_hp : MonoBehaviour {

    Text txt;
    float Interval = 0.1f;
    float lastupdate = 0;
	// Use this for initialization
	void Awake () {
        txt = this.GetComponent<Text>();
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Rebuilds the string at most once every 0.1 s instead of every frame.
        if (Time.time >= lastupdate + Interval)
        {

            txt.text = Player.me.Hp.ToString() + " / " + Player.me.MaxHp.ToString();
            lastupdate = Time.time;
        }
	}
}
