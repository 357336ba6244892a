/*
 * Groups the coin and ad helpers. Stored coins can be raised directly, ads are requested through
 * SDKManager, and the tip object is toggled. Static flags mark that a rewarded video was
 * requested, and two standalone time helpers format and measure seconds.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System;

public class addCoins : MonoBehaviour
{
    //声明静态变量方便调用
    public static bool jili;
    public static bool jili2;
    public static bool jili3;

    public GameObject tip;


    //提供给其他类访问本类对象的静态属性
    static addCoins instance;
    public static addCoins GetInstance()
    {
        if (instance == null)
        {
            instance = new addCoins();

        }

        return instance;
    }


   


    // Use this for initialization
    void Start()
    {

     

        
    }




    // Update is called once per frame
    void Update()
    {
    


    }
    public void add()
    {

        // Adds 20 to the stored coin count. A missing key reads as 0, so the first call stores 20.
        PlayerPrefs.SetInt("PlayerCoins", (PlayerPrefs.GetInt("PlayerCoins") + 20));
        


    }
    public void AddCoin()

    {
        SDKManager.GetInstance().ShowV3RewardVideoAD();
        // The flags are raised after the request call returns, whatever the ad's outcome.
        jili = true;
        jili3 = true;
        Debug.Log("这里是加金币" + jili.ToString());


    }
    public void ShowAdsoppo()
    {
        
        SDKManager.GetInstance().ShowV3InterAD();


    }
    public void ShowAdsoppo2()
    {

        SDKManager.GetInstance().ShowV3InterAD();


    }

    /// <summary>
    /// Splits the seconds into hours, minutes and seconds, padding each part below 10 with a zero.
    /// For example, 3725 gives 1 h, (3725-3600)/60 = 2 min, and 3725-3600-120 = 5 s, which formats
    /// as "01:02:05".
    /// </summary>
    public string FormatTime(int totalSeconds)
    {
        int hour = totalSeconds / 3600;
        string strHour = hour < 10 ? "0" + hour : hour.ToString();
        int minute = (totalSeconds - hour * 3600) / 60;
        string strMinute = minute < 10 ? "0" + minute : minute.ToString();
        int second = totalSeconds - hour * 3600 - minute * 60;
        string strSecond = second < 10 ? "0" + second : second.ToString();
        return string.Format("{0}:{1}:{2}", strHour, strMinute, strSecond);
    }




    public int GetCreatetime()
    {
        DateTime dt = new DateTime(1970, 1, 1, 8, 0, 0);
        // Elapsed seconds since a fixed reference time in local clock terms; Convert.ToInt32
        // rounds the fractional seconds to the nearest whole second.
        return Convert.ToInt32((DateTime.Now - dt).TotalSeconds);
    }

    public void OpenTip()
    {

        tip.SetActive(true);

    }



    public void CloseTip()
    {

        tip.SetActive(false);

    }
}
