// Stand-in for the mobile ad plug-in (AdmobAd). It shows no ad and reaches no ad service: it only
// keeps the state the calls set, so a host can read what the game asked for.
public class AdmobAd
{
	public enum BannerAdType { BANNER }
	public enum AdLayout { TopRight }

	static AdmobAd s_Instance;

	public static AdmobAd Instance() { return s_Instance ?? (s_Instance = new AdmobAd()); }

	public bool BannerLoaded { get; private set; }
	public bool BannerShown { get; private set; }
	public bool InterstitialLoaded { get; private set; }
	public int InterstitialShown { get; private set; }

	public void LoadBannerAd(BannerAdType type, AdLayout layout, int offsetX, int offsetY) { BannerLoaded = true; }
	public void ShowBannerAd() { BannerShown = BannerLoaded; }
	public void HideBannerAd() { BannerShown = false; }
	public void DestroyBannerAd() { BannerLoaded = BannerShown = false; }

	/// <summary>Loads an interstitial; unless hidden, it is shown as soon as it is loaded.</summary>
	public void LoadInterstitialAd(bool hide)
	{
		InterstitialLoaded = true;
		if (!hide) ShowInterstitialAd();
	}

	/// <summary>Shows the loaded interstitial, which is then used up.</summary>
	public void ShowInterstitialAd()
	{
		if (!InterstitialLoaded) return;
		InterstitialLoaded = false;
		InterstitialShown++;
	}
}
