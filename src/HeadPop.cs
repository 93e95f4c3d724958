/*
 * Runs the indicator above the player's head. It switches between the ammo counter and the reload
 * bar and shows pooled tip popups. SetBulletNumber shows the counter and SetReloadPercent shows
 * the bar, each hiding the other. The counter is chosen from FireNumberList by magazine size.
 * Named tips that don't destroy themselves are held by name so Hide can fade them out. OnDisable
 * releases them all.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeadPop : MonoBehaviour
{

    public FireNumber fireNumber;
    public ReloadBar reloadBar;

    public Transform TipCotainer;
    public GameObject[] FireNumberList;
    int CurrentFireNumber;

    public void SetFireNumber(int max)
    {
        for (int i = 0; i < FireNumberList.Length; i++)
        {
            if (max > FireNumberList.Length)
            {
                max = FireNumberList.Length;
            }
            // Only the entry at index max-1 is shown: with 5 entries and max 8, max is clamped to
            // 5 and entry 4 is used. When max is above the list length, the stored count differs
            // from max, so SetBulletNumber picks again on each call.
            if (i == max - 1)
            {
                FireNumberList[i].SetActive(true);
                fireNumber = FireNumberList[i].GetComponent<FireNumber>();
            }
            else
            {
                FireNumberList[i].SetActive(false);
            }
        }
        CurrentFireNumber = max;
    }

    public void SetBulletNumber(int current, int max)
    {
        if (fireNumber == null || CurrentFireNumber != max)
        {
            SetFireNumber(max);
        }
        if (!fireNumber.gameObject.activeInHierarchy)
        {
            fireNumber.gameObject.SetActive(true);
        }
        if (reloadBar.gameObject.activeInHierarchy)
        {
            reloadBar.gameObject.SetActive(false);
        }

        fireNumber.SetNumber(current, max);
    }

    public void SetReloadPercent(float precent)
    {
        if (fireNumber.gameObject.activeInHierarchy)
        {
            fireNumber.gameObject.SetActive(false);
        }
        if (!reloadBar.gameObject.activeInHierarchy)
        {
            reloadBar.gameObject.SetActive(true);
        }

        reloadBar.SetPercent(precent);
    }

    Dictionary<string, HeadTip> holderList = new Dictionary<string, HeadTip>();

    public void Tip(string path, string tipname = "")
    {
        // A name already held blocks a second tip of that name. Unnamed tips are never held and
        // can stack.
        if (tipname != "" && holderList.ContainsKey(tipname))
        {
            return;
        }
        GameObject go = Singleton<ObjectPool>.me.InstancePrefab(path, transform.position);
        go.transform.parent = TipCotainer;
        go.transform.localPosition = Vector3.zero;

        HeadTip ht = go.GetComponent<HeadTip>();
        if (ht != null)
        {
            ht.Begin();
        }
        // Only tips that stay until hidden are stored; self-destroying tips are left to their own
        // timer.
        if (ht != null && !ht.AutoDestory && tipname != "")
        {
            holderList.Add(tipname, ht);
        }
    }

    public void Hide(string tipname)
    {
        if (holderList.ContainsKey(tipname))
        {
            holderList[tipname].Fade();
            // Returns the tip to the pool once its fade has had FadeTime to finish.
            Singleton<ObjectPool>.me.DestoryObject(holderList[tipname].gameObject, holderList[tipname].FadeTime);
            holderList.Remove(tipname);
        }
    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.U))
        {
            Tip("headtip/headtip_bulletup1", "");
        }
        if (Input.GetKeyDown(KeyCode.I))
        {
            Tip("headtip/headtip_powerup", "");
        }
    }

    public void OnDisable()
    {
        foreach (KeyValuePair<string, HeadTip> ht in holderList)
        {
            Singleton<ObjectPool>.me.DestoryObject(ht.Value.gameObject,0);
        }

        holderList.Clear();
    }
}
