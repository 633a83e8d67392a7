/*
 * Singleton MonoBehaviour that sends interstitial, banner and rewarded-video requests, toasts,
 * exit and other calls to a static Java class on Android, and turns the Java side's results back
 * into game callbacks. Awake sets the region flag from Locale_area. Start then reads the ad tier
 * from the current activity, sets the interstitial cooldown from it and finds the test objects
 * under ADCanvas. A video request stores either an ADCallback with an index or up to three
 * delegates, and the on-video result methods report to whichever was stored. Update counts down
 * the interstitial cooldown and the setTimeOut timers.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class ADManager : MonoBehaviour {
    [Tooltip("勾选每次都会清除数据，单次清除可选择菜单里的SDKTool,清除")]
    public bool cleanData = false;
    /// <summary>
    /// Start overwrites this with the activity's value, so the inspector setting only holds until
    /// then; tier 0 skips every native ad call.
    /// </summary>
    [Tooltip("广告策略，海外版会自动设置固定3")]
    public int ggtype;//0 测试版 ,1 高频版， 2中频版， 3海外版

    /// <summary>
    /// Compared with the enable count InertEnable shares across its instances; at 0 the first
    /// enable already requests an interstitial.
    /// </summary>
    [HideInInspector]
    public int startAdtime = 0;

    [Tooltip("国家地区，cn：国内，en：海外")]
    public gnhw Locale_area;
    [HideInInspector]
    public string calssl = "com.game.common.UnityMainActivity";
    /// <summary>
    /// Awake sets this from Locale_area, so any inspector value is replaced.
    /// </summary>
    [HideInInspector]
    public bool isGuoNei = false;
    /// <summary>
    /// Set by the first instance to wake; other scripts reach the manager through it.
    /// </summary>
    public static ADManager _instance;
    System.Action action;
    System.Action falsecb;
    System.Action closecb;
    /// <summary>
    /// Seconds left before another interstitial may be requested; each request that reaches the
    /// Java class resets it to insertTimeLimit.
    /// </summary>
    float insertTimeCount;
    /// <summary>
    /// Stays 0 for tiers other than 1, 2 and 3, which leaves no gap between interstitial requests.
    /// </summary>
    int insertTimeLimit;
    GameObject logoimg;
    float bjgcount;

    GameObject insertobj;
    GameObject banerobj;
    GameObject videoobj;
    GameObject entergameCenter;
    System.Action acbb;
    [Tooltip("是否开启自动弹插屏")]
    public bool hasInsert_Seconds = true;
    [Tooltip("自动弹插屏的间隔设置秒")]
    public int hasInsert_Seconds_time = 30;

    float bannertimejg = 15;

    public enum gnhw
    {
        EN,
        CN
    }


    private void Awake()
    {
        print("===awake==");
        // A later copy destroys its own object, so only the first one serves _instance.
        if (_instance == null)
        {
            _instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);



        // This runs in Awake so isGuoNei is set before Start calls getGGType, which reads it.
        if (Locale_area == gnhw.EN)
        {
            isGuoNei = false;
        }
        else if (Locale_area == gnhw.CN)
        {
            isGuoNei = true;
        }
        



    }
    // Use this for initialization
    void Start () {
        print("===Start==");
       
        ggtype = getGGType();



        // Cooldown by tier: 60 s, 20 s or 1 s. With tier 2, a request at 0 s is sent, one at 15 s
        // is dropped and one at 21 s is sent.
        if (ggtype == 1)
        {
            insertTimeLimit = 60;
        }
        else if (ggtype == 2)
        {
            insertTimeLimit = 20;
        }
        else if (ggtype == 3)
        {
            insertTimeLimit = 1;
        }

        
        // Each Find chain expects these exact child names under this object; a missing name makes
        // the next call throw.
        logoimg = transform.Find("ADCanvas").Find("Image").gameObject;



        insertobj = transform.Find("ADCanvas").Find("ADTest").Find("InsertTest").gameObject;
        banerobj = transform.Find("ADCanvas").Find("ADTest").Find("bannerTest").gameObject;
        videoobj = transform.Find("ADCanvas").Find("ADTest").Find("videoTest").gameObject;
        entergameCenter = transform.Find("ADCanvas").Find("ADTest").Find("gameCenterDialog").gameObject;


        // Sets the test banner's y to half its rect height, so a 100-unit-tall banner ends at y
        // 50. With a centred pivot, its lower edge then sits at 0.
        float height = banerobj.GetComponent<RectTransform>().rect.height;
        banerobj.transform.position = new Vector3(banerobj.transform.position.x,height/2, banerobj.transform.position.z);



        // Only the CN region shows the logo, and logo hides it again 2.5 s later.
        if (isGuoNei)
        {
            logoimg.SetActive(true);
            Invoke("logo",2.5f);
        }
        else
        {
            logoimg.SetActive(false);
        }
       
    }

    /// <summary>
    /// Timers are keyed by the delegate, so registering the same delegate again replaces its
    /// remaining time instead of adding a second run.
    /// </summary>
    public void setTimeOut(System.Action acb,float time)
    {
        times[acb] = time;
    }

    void logo()
    {
        logoimg.SetActive(false);
    }
    Dictionary<System.Action,float> times = new Dictionary<Action, float>();
    // Update is called once per frame
     void Update () {
        
            // Unscaled time keeps the cooldown and the timers running while Time.timeScale is 0.
            if (insertTimeCount > 0)
            {
                insertTimeCount -= Time.unscaledDeltaTime;
            }


            // The loop runs over a copy of the keys because entries are removed during it. Each
            // due timer is removed before its callback runs, so it fires once.
            List<Action> keys = new List<Action>(times.Keys);
            
            for (int i = 0; i < keys.Count; i++)
            {
                Action key = keys[i];
                times[key] -= Time.unscaledDeltaTime;

                if (times[key] <= 0)
                {
                    times.Remove(key);
                    key();
                }

            }

        


    }
   
    /// <summary>
    /// The stored callback is never cleared, so every later call to the success method below runs
    /// it again.
    /// </summary>
    public void enterVivoGameCenter(System.Action succcb)
    {
        evgcsuccb = succcb;
        AndroidJavaClass javaClass = new AndroidJavaClass(calssl);
        javaClass.CallStatic("enterVivoGameCenter");
    }

    System.Action evgcsuccb;
    public void enterVivoGameCenterSucccess()
    {
        if (evgcsuccb != null)
        {
            evgcsuccb.Invoke();
        }
        

    }


    /// <summary>
    /// The checks run in order: the paid no-ads flag (1 blocks, and a missing key reads as 0), tier
    /// 0, then the cooldown. Only a request that passes all three restarts the cooldown and reaches
    /// the Java class.
    /// </summary>
    public void showInsert()
    {

        
        int noad = PlayerPrefs.GetInt("pay_noad");
        if (noad == 1)
        {
            print("==haspaynoad==");
            return;
        }
        if (ggtype == 0)
        {
            print("==ggtype == 0==");
            return;
        }
        if (insertTimeCount > 0)
        {
            print("==插屏间隔未到=="+insertTimeCount);
            return;
        }
        insertTimeCount = insertTimeLimit;

        print("==showInsert==");
        
        AndroidJavaClass javaClass = new AndroidJavaClass(calssl);
        javaClass.CallStatic("showInsert");
    }


    /// <summary>
    /// Uses the same gates as showInsert except the cooldown, so banner requests are not
    /// rate-limited here.
    /// </summary>
    public void showBanner()
    {
        if (ggtype == 0)
        {
            print("==ggtype=0=");
            return;
        }

        int noad = PlayerPrefs.GetInt("pay_noad");
        if (noad == 1)
        {
            print("==haspaynoad==");
            return;
        }

        print("==showBanner==");
        
        AndroidJavaClass javaClass = new AndroidJavaClass(calssl);
        javaClass.CallStatic("showBanner");          
    }

    int ADIndex;

    ADCallback adcallback;

    /// <summary>
    /// Clears the delegate slots so the result methods report only to adc with this index. Tier 0
    /// or the paid no-ads flag completes the video at once, without native code.
    /// </summary>
    public void showVideo(ADCallback adc, int index)
    {
        action = null;
        falsecb = null;
        closecb = null;
        print("==showVideo==");
        ADIndex = index;
        adcallback = adc;

        if (ggtype == 0)//测试版本自动给安卓回调
        {
            print("==ggtype=0=");
            onVideoComplete();
            return;
        }

        int noad = PlayerPrefs.GetInt("pay_noad");
        if (noad == 1)
        {
            print("==haspaynoad==");
            onVideoComplete();
            return;
        }

        AndroidJavaClass javaClass = new AndroidJavaClass(calssl);
        javaClass.CallStatic("showVideo");


    }

    /// <summary>
    /// This and more forward straight to the Java class with no tier or no-ads checks.
    /// </summary>
    public void yizc()
    {
        print("==yszc==");

        AndroidJavaClass javaClass = new AndroidJavaClass(calssl);
        javaClass.CallStatic("yszc");
    }

    public void more()
    {
        print("==more==");

        AndroidJavaClass javaClass = new AndroidJavaClass(calssl);
        javaClass.CallStatic("more");
    }


    


    /// <summary>
    /// Clears adcallback so results go only to the delegates; a later call replaces all three, and
    /// any that are left out become null.
    /// </summary>
    public void showVideo(System.Action action1, System.Action falsecb = null, System.Action closecb = null)
    {
        action = action1;
        adcallback = null;
        this.falsecb = falsecb;
        this.closecb = closecb;

        if (ggtype == 0)//测试版本自动给安卓回调
        {
            onVideoComplete();
            return;
        }

        int noad = PlayerPrefs.GetInt("pay_noad");
        if (noad == 1)
        {
            print("==haspaynoad==");
            onVideoComplete();
            return;
        }

        print("==showVideo==");
        
        AndroidJavaClass javaClass = new AndroidJavaClass(calssl);
        javaClass.CallStatic("showVideo");


    }

    System.Action exitcb;
    /// <summary>
    /// Runs the single callback stored by reigstExitCb, if one is set.
    /// </summary>
    public void unityExitGame()
    {
        print("==unityExitGame==");
        if (exitcb != null)
        {
            exitcb.Invoke();
        }
    }
    public void reigstExitCb(System.Action ecb)
    {
        exitcb = ecb;
    }

    /// <summary>
    /// Requests an interstitial first, still subject to its gates and cooldown, then asks the Java
    /// side to exit either way.
    /// </summary>
    public void exitGame()
    {
        showInsert();
       
        AndroidJavaClass javaClass = new AndroidJavaClass(calssl);
        javaClass.CallStatic("exitGame");
    }

    /// <summary>
    /// Reads the tier from the current Unity activity and disposes both Java proxies; outside CN
    /// the tier is forced to 3. It writes the ggtype field as well as returning the value.
    /// </summary>
    public int getGGType()
    {
        using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                ggtype = jo.Call<int>("getGGtype");
            }
        }

        if (isGuoNei == false)
        {
            ggtype = 3;
        }
        print("==ggtype=="+ggtype);
        
        return ggtype;
    }

    public void androidToast(string str)
    {
        AndroidJavaClass javaClass = new AndroidJavaClass(calssl);
        javaClass.CallStatic("androidToast",str);
    }


    /// <summary>
    /// Returns early when no active object named ADManager is found. The delegate takes priority
    /// over adcallback, though neither showVideo overload leaves both set.
    /// </summary>
    public void onVideoComplete()
    {
        if (GameObject.Find("ADManager") == null)
        {
            print("ADManager");
            return;
        }
        print("==onVideoComplete==");
        if (action != null)
        {
            action.Invoke();
        }
        else if (adcallback != null)
        {
            adcallback.onVideoComplete(ADIndex);
        }
    }

    /// <summary>
    /// Failure and close notify both routes, but only one is set at a time, since each showVideo
    /// overload clears the other's slots.
    /// </summary>
    public void onVideoFailed()
    {
        print("==onVideoFailed==");
        if (adcallback != null)
        {
            adcallback.onVideoFailed(ADIndex);
        }
        if (falsecb != null)
        {
            falsecb.Invoke();
        }
    }

    public void onVideoClose()
    {
        print("==onVideoClose==");

        if (adcallback != null)
        {
            adcallback.onVideoClose(ADIndex);
        }

        if (closecb != null)
        {
            closecb.Invoke();
        }
    }

    public void onVideoShow()
    {
        print("==onVideoShow==");

        if (adcallback != null)
        {
            adcallback.onVideoShow(ADIndex);
        }
    }

    float timet;

    int lianxfailedtime;
}
