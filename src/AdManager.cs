/*
 * Unity component that keeps itself and two assigned transforms alive across scene loads,
 * publishes a static reference to itself, and forwards banner and interstitial ad calls to the
 * AdmobAd singleton.
 */
using UnityEngine;


public class AdManager : MonoBehaviour {



	public Transform AdAgent;
	public Transform AdListener;

	/// <summary>
	/// Assigned only in Start, so it stays null until then, and a later instance's Start overwrites
	/// it.
	/// </summary>
	public static AdManager _instance=null;

	// Use this for initialization

	void Start () {


        DontDestroyOnLoad(AdAgent);
		DontDestroyOnLoad (AdListener);

		DontDestroyOnLoad(transform);
		_instance = this;

		LoadAndHideIntestitial ();
	}



	// Update is called once per frame
	void Update () {

	}

	public void showBanner()
	{


		AdmobAd.Instance().ShowBannerAd();
	}

	public void LoadAndHideIntestitial()
	{
		// The true flag is the only difference from LoadAndShowIntestitial, which passes false.
		AdmobAd.Instance().LoadInterstitialAd(true); 
	}

	public void LoadAndShowIntestitial()
	{
		AdmobAd.Instance().LoadInterstitialAd(false); 
	}

	public void ShowInterstitial()
	{

		AdmobAd.Instance().ShowInterstitialAd();
	}

	public void HideBanner()
	{
		AdmobAd.Instance ().HideBannerAd ();
	}

	public void LoadBanner()
	{


		AdmobAd.Instance().LoadBannerAd(AdmobAd.BannerAdType.BANNER,AdmobAd.AdLayout.TopRight, 00, 00);
	}

	public void DestroyBanner()
	{
		AdmobAd.Instance().DestroyBannerAd();
	}
}
