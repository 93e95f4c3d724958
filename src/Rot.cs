using UnityEngine;
using DG.Tweening;

public class Rot : MonoBehaviour {
	public bool Clockwise=true;
	public float speed = 1;
	int tempI=-1;
	// Use this for initialization
	void Start () {
		if (!Clockwise) {
			tempI=1;
		}
		// A huge angle and duration give a steady spin of one full turn every `speed` seconds, for
		// 1000 turns. Clockwise uses a negative z angle.
		this.transform.DOLocalRotate(new Vector3(0, 0, tempI*360000),speed*1000,RotateMode.FastBeyond360 );
	}


	// Update is called once per frame
	void Update () {
	
	}
}
