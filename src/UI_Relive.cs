/*
 * Handles the relive popup: closing hides the head pop and this popup and opens the fail summary
 * with no delays, while the coin and diamond buttons hand off to Startup.
 */
using LeoLuz.PlayingWithSockets;
using UnityEngine;
using UnityEngine.UI;

public class UI_Relive : MonoBehaviour
{
    void Start()
    {

    }

    public void BtnFailVideoPageClose()
    {
        Startup.me.HeadPop.gameObject.SetActive(false);
        gameObject.SetActive(false);
        Startup.me.UI_FailClearup.ShowClearUpPage(0, 0);
    }

    public void BtnCoinRelive()
    {
        Startup.me.OnReliveBuy();
    }

    public void BtnDiamondRelive()
    {
        Startup.me.OnReliveDiamond();
    }
}
