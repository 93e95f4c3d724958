/*
 * Works out whether a new calendar day has begun since the last saved check, using a downloaded
 * time instead of the device clock. CheckTimeUpdateData starts the GetTime coroutine. GetTime
 * passes a successful response to SpliitString, which takes the ten characters after the first '='
 * and hands them to Compare. Compare turns them into a DateTime and checks it against
 * Datapool.me.LastSavedTime. When there is no saved time, or the day is later, ClearData stores
 * the new time, resets the daily shop limits, shows the shop new icon and flushes Pref3.
 */
using UnityEngine;
using System.Collections;


public class TimeCompare : MonoBehaviour {

    public static TimeCompare me;
    private int RangNum;

    void Awake()
    {
        me = this;
    }

    void Start () {	
	}

    #region 检查更新函数 每天只更新一次充值次数等数据 和 任务的刷新

    public void CheckTimeUpdateData()
    {
        RangNum = Random.Range(1, 999);
        url += RangNum.ToString();
        StartCoroutine(GetTime());
    }

    string url = "http://www.hko.gov.hk/cgi-bin/gts/time5a.pr?a=";

    IEnumerator GetTime()
    {
        WWW www = new WWW(url);
        yield return www;
        // A failed request is dropped silently, so nothing is compared or reset.
        if (www.isDone && string.IsNullOrEmpty(www.error))
        {
            SpliitString(www);
        }
    }


    //设置解析当前时间 用于与上一次网络登陆时间进行比较
    public void SpliitString(WWW www)
    {
        string[] parts = www.text.Split('=');
        // A response with no '=' or fewer than ten characters after it is ignored.
        if (parts.Length < 2 || parts[1].Length < 10)
        {
            return;
        }
        string mm = parts[1].Substring(0, 10);
        Compare(mm);
    }


    //设置当前时间与上一次登录时间进行比较 
    //同月同日刷新后的充值次数都变为0
    public void Compare(string timeStamp)
    {
        long time;
        // NumberStyles.None rejects signs and whitespace. Appending seven zeros multiplies the
        // value by 10,000,000, and TimeSpan counts 100-nanosecond ticks, so the ten digits are
        // read as whole seconds. Example: "1000000000" becomes 10^16 ticks, which is 1,000,000,000
        // seconds after the start date in Analysis.
        if (string.IsNullOrEmpty(timeStamp) || !long.TryParse(timeStamp + "0000000", System.Globalization.NumberStyles.None, System.Globalization.CultureInfo.InvariantCulture, out time))
        {
            return;
        }
        //解析最新时间
        System.DateTime CurrentTime = Analysis(time);
        // A saved time of 0 is treated as never having checked before.
        if (Datapool.me.LastSavedTime == 0)
        {
            //第一次登陆 存储最新时间并且开始清空数据
            Datapool.me.LastSavedTime = time;
            //清空数据
            ClearData(time);
            Pref3.Flush();
            return;
        }
        //不是第一次进入
        long lastSavedTime = Datapool.me.LastSavedTime;
        System.DateTime OldTime = Analysis(lastSavedTime); 
        //比较时间
        int CompareResult = CurrentTime.ToString("yy/MM/dd").CompareTo(OldTime.ToString("yy/MM/dd"));
        if (CompareResult == 0 || CompareResult < 0)//时间相同或小于不需要刷新
        {
            return;
        }
        if (CompareResult > 0)//大于则刷新以及设置新的时间记录存储 刷新商店状态
        {
            ClearData(time);
        }
    }

    private System.DateTime Analysis(long time)
    {
        System.DateTime startTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
        System.TimeSpan change = new System.TimeSpan(time);
        return startTime.Add(change);
    }

    private void ClearData(long NewTime)
    {
        Startup.me.ShopNewIcon.SetActive(true);
        //保存最新时间
        Datapool.me.LastSavedTime = NewTime;
        //清空每日限购数量
        Datapool.me.ClearDailySellState();
        Startup.me.UI_Shop.InitDailySell();
        Startup.me.UI_Shop.ResetDailyStone();
        Pref3.Flush();
    }
    #endregion
}
