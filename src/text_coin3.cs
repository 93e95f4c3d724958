using UnityEngine;

using UnityEngine.UI;
/// <summary>
/// Shows Coin2; it is also set in OnEnable so the label is right on the first frame.
/// </summary>
public class text_coin3 : MonoBehaviour {

    Text coin;

	// Use this for initialization
	void Awake () {
        coin = this.GetComponent<Text>();
	}
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        coin.text = Datapool.me.Coin2.ToString();
	}

    void OnEnable()
    {
        coin.text = Datapool.me.Coin2.ToString();
    }
}
