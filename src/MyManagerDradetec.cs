/*
 * Static wrapper over the Java ad plugin. On Start it initialises ads unless they are disabled,
 * then sets up pop-ups and Firebase. Other classes call f_InterShow and f_AdsBannerHide through
 * it.
 */
using UnityEngine;

using DradetecStudio;

public class MyManagerDradetec : MonoBehaviour
{
    static string[] m_admobBannerId = new string[ ]{ "YOUR_ADMOB_BANNER_ID_1",
                                                     "YOUR_ADMOB_BANNER_ID_2",
                                                     "YOUR_ADMOB_BANNER_ID_3"
                                                   };
    static string[] m_admobInterId = new string[ ]{ "YOUR_ADMOB_INTERSTITIAL_ID_1",
                                                    "YOUR_ADMOB_INTERSTITIAL_ID_2",
                                                    "YOUR_ADMOB_INTERSTITIAL_ID_3"
                                                  };

    void Start()
    {
        f_isShowAds();
        GetComponentInChildren<C_PopUps>().f_Init();
        C_Firebase.f_Init();
    }

    static void f_isShowAds()
    {
        // An "Ads" value of 1 in PlayerPrefs skips ad setup entirely.
        if (PlayerPrefs.GetInt("Ads", 0) == 1)
            return;

        C_JavaAds.f_InitPlugin(m_admobInterId, 0, m_admobBannerId, 1);
        // The banner starts hidden right after the plugin is initialised.
        C_JavaAds.f_AdsBannerHide(true);
    }

    public static void f_AdsBannerHide(bool _isHide)
    {
        C_JavaAds.f_AdsBannerHide(_isHide);
    }

    public static void f_InterShow()
    {
        C_JavaAds.f_AdsInterShow();
    }
}
