/*
 * Internal contracts between the public ad API and platform-specific clients. IAdListener receives
 * ad lifecycle callbacks. The banner and interstitial client interfaces expose create, load, show
 * and destroy operations. IInAppPurchaseListener forwards purchase results and purchase-validity
 * checks.
 */
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
	internal interface IAdListener
	{
		void FireAdLoaded();
		void FireAdFailedToLoad(string message);
		void FireAdOpened();
		void FireAdClosing();
		void FireAdClosed();
		void FireAdLeftApplication();
	}

	internal interface IGoogleMobileAdsBannerClient
	{
		void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
		void LoadAd(AdRequest request);
		void ShowBannerView();
		void HideBannerView();
		void DestroyBannerView();
	}

	internal interface IGoogleMobileAdsInterstitialClient
	{
		void CreateInterstitialAd(string adUnitId);
		void LoadAd(AdRequest request);
		bool IsLoaded();
		void ShowInterstitial();
		void DestroyInterstitial();
		void SetInAppPurchaseParams(IInAppPurchaseListener listener, string androidPublicKey);
	}

	internal interface IInAppPurchaseListener
	{
		void FireOnInAppPurchaseFinished(IInAppPurchaseResult result);
		bool FireIsValidPurchase(string sku);
	}
}
