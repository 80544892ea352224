/*
 * Public Google Mobile Ads types: ad placement and gender enums, where Gender is what AdmobProxy
 * passes to SetGender, plus the in-app purchase handler and result contracts.
 */
namespace GoogleMobileAds.Api
{
	public enum AdPosition
	{
		Top = 0,
		Bottom = 1,
		TopLeft = 2,
		TopRight = 3,
		BottomLeft = 4,
		BottomRight = 5,
	}

	public enum Gender
	{
		Unknown = 0,
		Male = 1,
		Female = 2,
	}

	public interface IInAppPurchaseHandler
	{
		void OnInAppPurchaseFinished(IInAppPurchaseResult result);
		bool IsValidPurchase(string sku);
		string AndroidPublicKey { get; }
	}

	public interface IInAppPurchaseResult
	{
		void FinishPurchase();
		string ProductId { get; }
	}
}
