using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Bridges to the Android activity by calling methods by name, so each name string must match a
/// method on the host activity. The public callback methods below are also invoked by name from the
/// host side.
/// </summary>
public class SDKManager : MonoBehaviour
{
    static private SDKManager instance;
    private AndroidJavaClass ac;
    private AndroidJavaObject ao;
    public string channel = "VIVO";
    static public SDKManager GetInstance()
    {
        if (instance == null)
        {
            instance = new SDKManager();
        }
        return instance;
    }

    void Awake()
    {
        // Renaming the object fixes the target name that native code addresses its callbacks to,
        // whatever the object was called in the scene.
        gameObject.name = "SDKManager";
        instance = this;
        // Keeps the callback target alive across scene loads, so callbacks still find an object
        // after the scene changes.
        DontDestroyOnLoad(gameObject);
    }

    // Start is called before the first frame update
    void Start()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            // The using block disposes the class handle at its end. ao stays as an object
            // reference and is used later by onAdFailed.
            using (ac = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                ao = ac.GetStatic<AndroidJavaObject>("currentActivity");
                Debug.Log("TAPTAP ||  HYKB 开始加载广告");
                ao.Call("loadGDTRewardVideo");
                if(channel == "OPPO"){
                    Debug.Log("OPPO");
                }else if(channel == "VIVO"){
                    Debug.Log("VIVO");
                }
            }
        }
    }

    // Update is called once per frame
    void Update()
    {

    }


    void InitializeAds(string Method, AndroidJavaObject ao, string adId, string openId, int gravity, int limit)
    {
        ao.Call(Method, ao, adId, openId, gravity, limit);
    }

    /*
     * Type:
     * 1.UShowBanner:  展示Banner
     * 2.UCloseBanner: 关闭Banner
     * 3.UShowInterstitialAd: 展示插屏
     * 4.UShowInterstitialAd2: 展示插屏
     */
    public void AdShowRequest_Unity(ushort Type,int ID=0)
    {
        using (ac = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            ao = ac.GetStatic<AndroidJavaObject>("currentActivity");
            if (ao != null)
            {
                if (Type == 1)
                {
                    ao.Call("UShowBanner");
                }
                else if (Type == 2)
                {
                    ao.Call("UCloseBanner");
                }
                else if (Type == 3)
                {
                    ao.Call("UShowInterstitialAd",ID);
                }else if(Type == 4){
                    ao.Call("UShowInterstitialAd2",ID);
                }
            }
        }
    }


    public void Quit_Unity()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            using (ac = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                ao = ac.GetStatic<AndroidJavaObject>("currentActivity");
                if (ao != null)
                {
                    Debug.Log("aaaa");
                    ao.Call("UQuitGame", ao);
                }
            }
        }
    }



    /// <summary>
    /// 广告准备好
    /// </summary>
    /// <param name="obj"></param>
    public void onAdReady(System.Object obj)
    {
        print("WD_LOG--onAdReady--obj:" + obj);
    }

    /// <summary>
    /// 广告关闭       
    /// </summary>
    /// <param name="obj"></param>
    public void onAdClose(System.Object obj)
    {
        print("WD_LOG--onAdClose--obj:" + obj);
        // A reward video that closes gives its pending reward, as a click on it does.
        onAdClick(obj);
    }

    /// <summary>
    /// 广告展示         
    /// </summary>
    /// <param name="obj"></param>
    public void onAdShow(System.Object obj)
    {
        print("WD_LOG--onAdShow--obj:" + obj);
    }

    /// <summary>
    /// 广告加载失败          
    /// </summary>
    /// <param name="obj"></param>
    public void onAdFailed(System.Object obj)
    {
        print("WD_LOG--onAdFailed--obj:" + obj);
        Debug.Log("这里走到Failed" + obj+"  这是金币激励：  "+addCoins.jili);
        // The flag is only set while a rewarded coin ad is pending. Clearing it makes one failure
        // show the toast once, and stops a later click or close from granting coins or an unlock.
        if(addCoins.jili){
            AndroidJavaClass makeToast = new AndroidJavaClass("android.widget.Toast");
            // Toasts must be created on the Android UI thread, while this callback can arrive on
            // another thread. This relies on ao already having been set by an earlier bridge call.
            ao.Call("runOnUiThread", new AndroidJavaRunnable(()=>{
                makeToast.CallStatic<AndroidJavaObject>("makeText", ao, "今日次数已达上限", makeToast.GetStatic<int>("LENGTH_LONG")).Call("show");
            }));
            addCoins.jili = false;
            addCoins.jili2 = false;
        }
    }
    
    /// <summary>
    /// 广告被点击         
    /// </summary>
    /// <param name="obj"></param>
    public void onAdClick(System.Object obj)
    {
        Debug.Log("走到这了  " + addCoins.jili);
        // Each flag grants at most once: it is cleared right after its reward, so repeated click
        // or close callbacks give nothing more.
        if(addCoins.jili){
            addCoins.GetInstance().add();
            addCoins.jili = false;
        }
        if(addCoins.jili2){
            // GlobalVariables.unlockPath must name an object in the current scene that has a
            // LockButton component, or this line throws.
            GameObject.Find(GlobalVariables.unlockPath).GetComponent<LockButton>().unlockThisItem();
            addCoins.jili2 = false;
        }

        
    }

    /// <summary>
    /// UnityMessage接受函数
    /// </summary>
    /// <param name="obj"></param>
    public void onShowMsg(System.Object obj)
    {
        print("WD_LOG--onShowMsg--obj:" + obj);

    }

    public void ShowV3InterAD()
    {

        if (Application.platform == RuntimePlatform.Android)
        {
            using (ac = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                ao = ac.GetStatic<AndroidJavaObject>("currentActivity");
                ao.Call("showAD");
            }
        }
    }
    public void ShowV3RewardVideoAD()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            using (ac = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                ao = ac.GetStatic<AndroidJavaObject>("currentActivity");
                ao.Call("showGDTRewardVideo");
            }
        }
    }

}
