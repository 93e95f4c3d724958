using UnityEngine;

using UnityEngine.UI;
public class text_DropPart : MonoBehaviour {

    Text txt;

	// Use this for initialization
	void Awake () {
        txt = this.GetComponent<Text>();
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // The three upgrade part counts plus the number of entries in the part drop list.
        txt.text = (Datapool.me.LevelDrop_UpdatePart1Number + Datapool.me.LevelDrop_UpdatePart2Number + Datapool.me.LevelDrop_UpdatePart3Number + Datapool.me.DropPartList.Count).ToString();
	}
}
