using UnityEngine;
using System.Timers;

public class StartPlayer : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		// Other components on this object that define Begin receive it once at startup, for
		// example Bee, which resumes movement.
		gameObject.SendMessage("Begin");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
