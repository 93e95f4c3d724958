/*
 * Shows daily sign-in progress and records sign-ins. On enable it walks the items up to
 * Datapool.me.DailySignIn. A stored value of 0 shows the current-day background, and 1 shows the
 * mask and the gou child. SignIn stores a day, updates its item the same way, stops the prepare
 * page's sign icon and flushes Pref3.
 */
using UnityEngine;
using UnityEngine.UI;

public class SignUp : MonoBehaviour {

    public Transform[] ItemList;


    void OnEnable()
    {
        for (int i = 0; i < ItemList.Length; i++)
        {
            // Item i is day i + 1, so with DailySignIn at 3 only indexes 0 to 2 are refreshed.
            // Stored values other than 0 and 1 leave an item unchanged.
            if (i + 1 > Datapool.me.DailySignIn)
            {
                break;
            }

            if (PlayerDataInfo.me.GetSignUpData(i) == 0)
            {
                ItemList[i].Find("CurrentDaybg").gameObject.SetActive(true);
                ItemList[i].Find("mask").gameObject.SetActive(false);
            }
            else if (PlayerDataInfo.me.GetSignUpData(i) == 1)
            {
                ItemList[i].Find("CurrentDaybg").gameObject.SetActive(false);
                ItemList[i].Find("mask").gameObject.SetActive(true);
                ItemList[i].Find("gou").gameObject.SetActive(true);
            }
        }
    }

	void Start () {
	   
	}

    public void SignIn(int day)
    {
        // day is the zero-based item index here, while Contant.DailySignIn receives the one-based
        // day number.
        Contant.DailySignIn(day + 1);

        PlayerDataInfo.me.SetSignUpData(day, 1);

        ItemList[day].Find("CurrentDaybg").gameObject.SetActive(false);
        ItemList[day].Find("mask").gameObject.SetActive(true);
        ItemList[day].Find("gou").gameObject.SetActive(true);


        Datapool.me.AlreadySign = true;

        Startup.me.UI_Prepare.GetComponent<PrepareUI>().SignIcon.Stop();

        Pref3.Flush();
    }
	
	public void Btn_Close()
    {
        gameObject.SetActive(false);
    }
}
