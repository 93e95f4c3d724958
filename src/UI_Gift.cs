/*
 * Shows the award coin count from Datapool.me in a label on LoadAwardCoin; Close hides this panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Gift : MonoBehaviour {
    public Text CoinCount;
    void Start()
    {
        
    }

    public void LoadAwardCoin()
    {
        CoinCount.text = Datapool.me.AwardCoinCount.ToString();
    }

    public void Close()
    {
        gameObject.SetActive(false);
    }
}
