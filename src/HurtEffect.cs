/*
 * Blinks a sprite between alpha 0.2 and 1 every `interval` seconds for a duration given to Begin,
 * then leaves it at full alpha. Begin only records the start time and duration. Update does the
 * toggling while IsHurting is set.
 */
using UnityEngine;

public class HurtEffect : MonoBehaviour {

	SpriteRenderer render;
	Color tempColor;
	Color startColor;

	float StartTime;
	float DoTime;
	float lastChangeTime;
	float interval = .05f;
	bool IsHurting;
	bool isShow=true;
	void Awake() {
		this.render = this.GetComponent<SpriteRenderer>();
		// tempColor keeps the RGB read here, so every blink writes these RGB values back,
		// replacing any color set on the sprite later.
		this.tempColor = this.render.color;
		this.startColor = this.render.color;
	}

	// Use this for initialization
	void Start() {

	}

	public void Begin(float time) {
		StartTime = Time.time;
		DoTime = time;
		IsHurting=true;
	}

	// Update is called once per frame
	void Update() {
		if (IsHurting) {
			if (Time.time < StartTime + DoTime) {
				// lastChangeTime starts at 0, so the first toggle comes on the first frame. With
				// interval 0.05, Begin(0.3) gives roughly six toggles.
				if (Time.time >= lastChangeTime + interval) {
					lastChangeTime = Time.time;
					if (isShow) {
						tempColor.a = 0.2f;
						render.color = tempColor;
						isShow = false;
					} else {
						tempColor.a = 1;
						render.color = tempColor;
						isShow = true;
					}
				}
			} else {
				// When the duration is over, alpha is forced to 1 whichever phase the blink was
				// in.
				tempColor.a = 1;
				render.color = tempColor;
				this.IsHurting = false;
			}
		}
	}
}
