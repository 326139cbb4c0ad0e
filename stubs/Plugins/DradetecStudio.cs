// Stand-in for the studio's ads, pop-up and analytics plugin, not its code: no ad network, pop-up
// or analytics service is reached; each call prints what it would show. See README.md.
using UnityEngine;

namespace DradetecStudio
{
	public static class C_JavaAds
	{
		static bool ready;

		static C_JavaAds()
		{
			Application.quitting += () => ready = false;
		}

		public static void f_InitPlugin(string[] interstitialIds, int interstitialIndex, string[] bannerIds, int bannerIndex)
		{
			ready = true;
			Debug.Log("ads: ready");
		}

		/// <summary>Shows or hides nothing before f_InitPlugin ran.</summary>
		public static void f_AdsBannerHide(bool isHide)
		{
			if (ready)
				Debug.Log(isHide ? "ads: banner hidden" : "ads: banner shown");
		}

		public static void f_AdsInterShow()
		{
			if (ready)
				Debug.Log("ads: interstitial");
		}
	}

	public class C_PopUps : MonoBehaviour
	{
		public void f_Init() { Debug.Log("popups: started"); }
	}

	public static class C_Firebase
	{
		public static void f_Init() { Debug.Log("analytics: started"); }
	}
}
