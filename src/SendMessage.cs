/*
 * Calls the method named in `message` on its own GameObject once, at Start.
 */
using UnityEngine;

public class SendMessage : MonoBehaviour {
	public string message;

	void Start () {
		gameObject.SendMessage(message);
	}

	void Update () {
	
	}
}
