using UnityEngine;
using UnionAssets.FLE;
using System;

public class ADManger : MonoBehaviour {

    public static string getAdmobBannerId
    {
        get
        {
            string _result = string.Empty;
            _result = androidBanner;
            return _result;
        }
    }

    public static int ADHight
    {
        get
        {
            if (inter.banner1 == null)
            {
                return 0;
            }
            if (!inter.banner1.IsOnScreen)
            {
                return 0;
            }
            int manualHeight = 1280;
            if (UIRoot.list.Count > 0)
            {
                manualHeight = UIRoot.list[0].manualHeight;
            }
            int _height = inter.banner1.height * manualHeight / Screen.height;
#if !UNITY_EDITOR
			if( Application.platform == RuntimePlatform.IPhonePlayer && Screen.height != 1024 ){
				_height *=2;
			}
#endif
            return _height;
        }
    }

    private static string androidBanner = "ca-app-pub-0000000000000000/0000000000";
    private static string androidInterstitial = "ca-app-pub-0000000000000000/0000000001";
    private static string iosBanner = "ca-app-pub-0000000000000000/0000000002";
    private static string iosInterstitial = "ca-app-pub-0000000000000000/0000000003";
    private bool IsInterstisialsAdReady = false;
    private GoogleMobileAdBanner banner1;
    private static ADManger _inter = null;
    private int retryCount = 0;
    private static DateTime showDate = new DateTime( 2014, 8, 18 );
    public static ADManger inter
    {
        get
        {
            if (_inter == null)
            {
                GameObject _obj = new GameObject();
                _obj.AddComponent<ADManger>();
                DontDestroyOnLoad(_obj);
                _inter = _obj.GetComponent<ADManger>();
            }

            return _inter;

        }
    }

    public void Init()
    {
        if (!isShowDate)
        {
            return;
        }
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("Not Reachable");
            return;
        }
        GoogleMobileAd.Init();

        GoogleMobileAd.SetBannersUnitID(androidBanner, iosBanner, string.Empty);
        GoogleMobileAd.SetInterstisialsUnitID(androidInterstitial, iosInterstitial, string.Empty);
        GoogleMobileAd.AddTestDevice("TEST_DEVICE_ID");

        GoogleMobileAd.controller.addEventListener("on_interstitial_ad_loaded", OnInterstisialsLoaded);
        GoogleMobileAd.controller.addEventListener("on_interstitial_ad_opened", OnInterstisialsOpen);
        GoogleMobileAd.controller.addEventListener("on_interstitial_ad_failed_loading", OnInterstisialsFailed);
        GoogleMobileAd.controller.addEventListener("on_interstitial_ad_closed", OnInterstisialsClosed);
        GoogleMobileAd.controller.addEventListener("on_banner_ad_loaded", OnBannerLoaded);
        GoogleMobileAd.LoadInterstitialAd();

    }

    private void OnBannerLoaded()
    {
    }
    
    void OnLevelWasLoaded()
    {

        if (banner1 == null)
        {

        }
    }

    static public void ShowInterstitial()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            Debug.Log("Not Reachable");
            return;
        }
        GoogleMobileAd.ShowInterstitialAd();
        GoogleMobileAd.LoadInterstitialAd();
    }

    static public void Hide()
    {
        if (inter.banner1 != null)
        {
            inter.banner1.Hide();
        }
    }

    static public void Show()
    {
        if (inter.banner1 != null)
        {
            inter.banner1.Show();
        }
    }

    void OnInterstisialsClosed()
    {
        GoogleMobileAd.LoadInterstitialAd();
    }
    void OnInterstisialsLoaded()
    {
        IsInterstisialsAdReady = true;
        retryCount = 0;
    }
    void OnInterstisialsFailed()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }
        if (retryCount < 5)
        {
            GoogleMobileAd.LoadInterstitialAd();
            retryCount++;
        }
    }
    void OnInterstisialsOpen()
    {
        IsInterstisialsAdReady = false;
    }

    static public bool isShowDate
    {
        get
        {
            DateTime now = System.DateTime.Now;
            if (DateTime.Compare(showDate, now) <= 0)
            {
                Debug.Log("Is Show AD Date.");
                return true;
            }
            return false;
        }
    }

}
