/*
 * Fades the SpriteRenderer on the same object to a given alpha over a given time through a DOTween
 * tween.
 */
using UnityEngine;
using DG.Tweening;

public class Fade : MonoBehaviour {

	private SpriteRenderer render = null;
	
	void Awake(){
		render = GetComponent<SpriteRenderer> ();
	}
	
	void Start () {
	
	}
	
	void Update () {
	
	}

	public void FadeOut(float value,float time){
		render.DOFade (value, time);
	}
}
