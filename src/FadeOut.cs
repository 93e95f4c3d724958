/*
 * Fades a sprite from its current alpha to fully transparent over `time` seconds. A DOTween tween
 * started in Start reads and writes the alpha through the Alpha property.
 */
using UnityEngine;
using DG.Tweening;

public class FadeOut : MonoBehaviour {
	public float time = .4f;
	Color alpha;
	SpriteRenderer render;
	Color tempColor;

	void Awake() {
		render = this.GetComponent<SpriteRenderer>();
	}

	public float Alpha {
		get {
			return render.color.a;
		}
		set {
			// The renderer's color is a struct, so the alpha is changed on a copy and the whole
			// color is written back; setting render.color.a directly would not compile.
			tempColor = render.color;
			tempColor.a = value;
			render.color = tempColor;
		}
	}
	// Use this for initialization
	void Start() {
		DOTween.To(() => {
				return Alpha; 
			}, 
			(x) => { 
				Alpha = x; 
			}, 0, time);
	}

	// Update is called once per frame
	void Update() {

	}
}
