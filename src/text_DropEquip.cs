using UnityEngine;

using UnityEngine.UI;
public class text_DropEquip : MonoBehaviour {

    Text txt;

	// Use this for initialization
	void Awake () {
        txt = this.GetComponent<Text>();
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Total equipment drops: the glasses, protective cover and clothing counts summed.
        txt.text = (Datapool.me.DropGlassPackageIndexList.Count + Datapool.me.DropSaveCoverPackageIndexList.Count+Datapool.me.DropClosingPackageIndexList.Count).ToString();
	}
}
