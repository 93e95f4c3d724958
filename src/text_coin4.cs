using UnityEngine;

using UnityEngine.UI;
/// <summary>
/// Shows Coin2; it is also set in OnEnable so the label is correct before the first Update.
/// </summary>
public class text_coin4 : MonoBehaviour {

    Text coin;

	// Use this for initialization
	void Awake () {
        coin = this.GetComponent<Text>();
	}
	void Start () {
	
	}
	

    void OnEnable()
    {
        coin.text = Datapool.me.Coin2.ToString();
    }
    // Update is called once per frame
    void Update()
    {
        coin.text = Datapool.me.Coin2.ToString();
    }
}
