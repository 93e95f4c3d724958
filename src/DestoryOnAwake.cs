/*
 * Destroys its own GameObject as soon as the component wakes; the empty Start and Update do
 * nothing.
 */
using UnityEngine;

public class DestoryOnAwake : MonoBehaviour {


	void Awake() {
		Destroy(this.gameObject);
	}

	void Start() {
	
	}

	void Update () {
	
	}
}
