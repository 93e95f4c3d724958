/*
 * Drives the pre-level screen each time it is enabled. It shows the coin bar, unblocks clicks and
 * writes the next level number, capped at 60. It also plays the sign-in icon only when today's
 * sign-in isn't done. A button effect repeats while the screen stays enabled.
 */
using UnityEngine;
using UnityEngine.UI;


public class PrepareUI : MonoBehaviour {

    public GameObject FunctionBoard;

    public Text MaxLevelText;

    public QuicklyEnterButtonEffect BtnEffect;

    public Mission mission;

    public Animation SignIcon;

    void Start()
    {
    }
	void Update () {
	   }
  

    void OnEnable()
    {


        Startup.me.UI_CoinBar.SetActive(true);
        Startup.me.BlockClickMask.SetActive(false);
        if (PlayerDataInfo.me.PassLevelNumber < 60)
        {
            // Shows the level after the last one passed, for example 12 passed gives "lv.13".
            // Values of 60 or more give "lv.60".
            MaxLevelText.text = "lv." + (PlayerDataInfo.me.PassLevelNumber + 1).ToString();
        }
        else {
            MaxLevelText.text = "lv.60";
        }
        // First effect after 2s, then every 5s. OnEnable runs on every enable, so OnDisable must
        // cancel this or the repeats would stack.
        InvokeRepeating("RepeatingEffect", 2, 5);

        if (Datapool.me.AlreadySign)
        {
           
            this.SignIcon.Stop();
        }
        else
        {
            this.SignIcon.Play();
        }
    }
    public void OnDisable()
    {
        if (IsInvoking("RepeatingEffect"))
        {
            this.CancelInvoke("RepeatingEffect");
        }
    }

    public void OpenMap()
    {
    }

    void RepeatingEffect()
    {
        this.BtnEffect.ShowEffect();
    }
}
