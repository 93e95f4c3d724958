/*
 * Runs the diamond-to-coin exchange panel: Init shows the price of the next exchange and
 * ConvertCoin performs it, both reading the same Datapool counters. After an exchange the panel
 * updates Datapool, refreshes its labels and calls Pref3.Flush. It then shows a cost message at
 * once and a reward message 0.3 s later, and closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class ConverCoin : MonoBehaviour
{
    public Text NeedDimond;
    public Text GiveCoin;
    public Text Notice;
    public Text AlreadyConverNum;

    void OnEnable()
    {
        Init();
    }

	void Start ()
    {
		
	}

    public void Btn_Close()
    {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// 兑换金币，20钻石开始，每次+1000金币，之后的钻石数=当前钻石数x1.57
    /// </summary>
    public void ConvertCoin()
    {
        int NeedDimond = 20;
        // The first exchange costs 20; each later one costs the stored last cost times 1.57,
        // truncated, so 20, 31, 48.
        if (Datapool.me.AlreadtConverNum != 0)
        {
            NeedDimond = (int)(Datapool.me.DimondConvertCoinNeedDimond * 1.57f);
        }
        
        // Too few diamonds in Coin2 opens the buy page and closes this panel without changing any
        // data.
        if (NeedDimond > Datapool.me.Coin2)
        {
            Startup.me.OpenBuyDimondPage();
            this.gameObject.SetActive(false);
            return;
        }
        

        int GiveCoin = Datapool.me.DimondConvertCoinGiveCoin + 1000;

        Datapool.me.DimondConvertCoinNeedDimond = NeedDimond;
        Datapool.me.DimondConvertCoinGiveCoin = GiveCoin;
        Datapool.me.AlreadtConverNum += 1;
        Datapool.me.Coin += GiveCoin;
        Datapool.me.Coin2 -= NeedDimond;

        Startup.me.ShowMessage(GUtil.GetLanguageString(388) + " " + NeedDimond.ToString() + " " + GUtil.GetLanguageString(384));
        Init();
        Pref3.Flush();
        Invoke("GetCoinMessage", 0.3f);
        this.gameObject.SetActive(false);
    }

    void GetCoinMessage()
    {
        // Reads the reward from Datapool, which ConvertCoin has already set to the amount just
        // given.
        Startup.me.ShowMessage(GUtil.GetLanguageString(382) + " " + Datapool.me.DimondConvertCoinGiveCoin.ToString() + " " + GUtil.GetLanguageString(383));

    }

    void Init()
    {
        // Repeats ConvertCoin's pricing so the shown values match what the next exchange charges
        // and gives; change both together.
        int tempNeedDimond = 20;
        if (Datapool.me.AlreadtConverNum != 0)
        {
            tempNeedDimond = (int)(Datapool.me.DimondConvertCoinNeedDimond * 1.57f);
        }

        int tempGiveCoin = Datapool.me.DimondConvertCoinGiveCoin + 1000;

        NeedDimond.text = tempNeedDimond.ToString();
        GiveCoin.text = tempGiveCoin.ToString();
        Notice.text = GUtil.GetLanguageString(294) + "<color=#ffecae>" + tempNeedDimond.ToString() + "</color>" + GUtil.GetLanguageString(295) + "<color=#ffecae>"
            + tempGiveCoin.ToString() + "</color>" + GUtil.GetLanguageString(296);
        AlreadyConverNum.text = Datapool.me.AlreadtConverNum.ToString();
    }



}
