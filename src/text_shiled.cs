using UnityEngine;

using UnityEngine.UI;
public class text_shiled : MonoBehaviour {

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
        // Same 0.1 s throttle as the HP label; the first update fires at once because lastupdate
        // starts at 0.
        if (Time.time >= lastupdate + Interval)
        {

            txt.text = Player.me.Shield.ToString() + " / " + Player.me.MaxShield.ToString();
            lastupdate = Time.time;
        }
	}
}
