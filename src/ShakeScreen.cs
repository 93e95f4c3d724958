/*
 * Shakes the camera on this object by jumping it to a random diagonal offset of ±Value every
 * `interval` seconds, for `time` seconds. Shake(power, timeNumber) copies one of three presets
 * into the active interval, Value and time, then starts. Shake() starts with whatever values are
 * active. StopShake, run through Invoke after `time`, ends the shake and places the camera at (0,
 * 0, -10).
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class ShakeScreen : MonoBehaviour {
	public float interval = .1f;
	public float Value = .08f;
	public float time = 0.3f;

	public float BigInterval = .1f;
	public float BigValue = .08f;
	public float Bigtime = 0.3f;

	public float MiddleInterval = .1f;
	public float MiddleValue = .08f;
	public float Middletime = 0.3f;

	public float SmallInterval = .1f;
	public float SmallValue = .08f;
	public float Smalltime = 0.3f;

	public static ShakeScreen me;
	Vector3 pos;
	Camera cam;
	bool IsShake;
	float lastShake;

	void Awake() {
		me = this;
	}

	// Use this for initialization
	void Start() {
		cam = GetComponent<Camera>();
	}

	// Update is called once per frame
	void Update() {
		if (IsShake) {
			if (Time.time > lastShake + interval) {
				// Each axis independently takes -Value or +Value, so the offset is always one of
				// four corners; Value 0.08 gives (±0.08, ±0.08, 0) around the position saved by
				// Shake.
				List<float> posList = new List<float>();
				posList.Add(-Value);
				posList.Add(Value);
				int a = Random.Range(0, 2);
				int b = Random.Range(0, 2);
				cam.transform.position = (pos + new Vector3(posList[a], posList[b], 0));
				lastShake = Time.time;
			}
		}
	}

	public void StopShake() {
		IsShake = false;
		// The camera goes to this fixed point, not back to the position saved when the shake
		// began.
		cam.transform.position = new Vector3(0, 0, -10);
	}

	public void Shake(int power, int timeNumber) {
		switch (power) {
		// Power 1, 2 and 3 pick the Small, Middle and Big strength presets; any other value keeps
		// the current interval and Value.
		case 1:
			interval = SmallInterval;
			Value = SmallValue;
			break;
		case 2:
			interval = MiddleInterval;
			Value = MiddleValue;
			break;
		case 3:
			interval = BigInterval;
			Value = BigValue;
			break;
		}

		// The duration preset is chosen separately from the strength preset, so for example
		// Shake(3, 1) gives a big shake for the Small duration; other values keep the current
		// time.
		switch (timeNumber) {
		case 1:
			time = Smalltime;
			break;
		case 2:
			time = Middletime;
			break;
		case 3:
			time = Bigtime;
			break;
		}

		Shake();
	}

	public void Shake() {
		// The position in effect at this call becomes the centre of the jitter.
		pos = cam.transform.position;
		IsShake = true;
		this.Invoke("StopShake", time);

	}

	/// <summary>
	/// Cancels any pending StopShake so it does not fire on a destroyed component.
	/// </summary>
	void OnDestroy() {
		this.CancelInvoke();
	}



}
