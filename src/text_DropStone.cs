using UnityEngine;

using UnityEngine.UI;
public class text_DropStone : MonoBehaviour {

    Text txt;

	// Use this for initialization
	void Awake () {
        txt = this.GetComponent<Text>();
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Counts one per dropped stone package index.
        txt.text =Datapool.me.DropStonePackageIndexList.Count.ToString();
	}
}
