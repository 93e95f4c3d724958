/*
 * Draws a string as a row of pooled sprites, one per character, each loaded by Prefix plus that
 * character and centered on this object.
 */
using UnityEngine;
using System.Collections.Generic;

public class ImageFont : MonoBehaviour {

	public float size = 0.609f;
	public string Prefix = "imagefont/NUMBER_";
	public float space = 0f;
	public string text;

	public List<SpriteRenderer>  CharList = new List<SpriteRenderer>();

	// Use this for initialization
	void Start () {
		if(!string.IsNullOrEmpty(text))
			SetText(text);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetText(string text){
		this.text = text;
		Clear ();

		// This is half the total width without spacing, used for centering; e.g. 3 characters of
		// size 0.609 give 0.9135, so with space 0 they sit at -0.9135, -0.3045 and 0.3045.
		float leftX = this.text.Length * this.size / 2;

		for (var i = 0; i < this.text.Length; i++) {
			CharList.Add(Singleton<ObjectPool>.me.InstancePrefab(Prefix + this.text[i]).GetComponent<SpriteRenderer>());
		}

		for (var i = 0; i < CharList.Count; i++) {
			CharList[i].transform.parent = this.transform;
			CharList[i].transform.localPosition = new Vector3(-leftX + i * (size + this.space),0,0);
		}

	}

	/// <summary>
	/// Every character sprite goes back to the pool before the list is emptied, so SetText can be
	/// called again without piling up objects.
	/// </summary>
	public void Clear(){
		for (var i = 0; i < CharList.Count; i++) {
			Singleton<ObjectPool>.me.DestoryObject(CharList[i].gameObject);
		}
		CharList.Clear ();
	}

	public void OnDestroy(){

	}
}
