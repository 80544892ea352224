/*
 * Lets the player spend a jerrycan to resume the vehicle through GameManager, or go to the score
 * scene; with no jerrycans and no unlimited pack it opens PurchasePopup instead.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class TimeCompletePopup : PopupBase {
	Text jerrycanCount;
	Image infinite;
	
	// Use this for initialization
	void Start () {
		jerrycanCount = transform.Find("popup/countField").GetComponent<Text>();
		infinite = transform.Find ("popup/infinite").GetComponent<Image>();
		transform.Find ("popup/BtnYes").GetComponent<Button>().onClick.AddListener(OnClickYes);		
		transform.Find ("popup/BtnNo").GetComponent<Button>().onClick.AddListener(OnClickNo);		
	}
	
	void OnClickNo() {
		TransitionPanel.LoadLevel("score");
	}
	
	void OnClickYes() {
		int jerrycan = UserDatas.jerrycanCount.GetValue();
		// Unlimited ownership is read from the store product, not from
		// UserDatas.hasInfiniteJerrycan.
		bool hasInfinite = InAppPurchase.jerrycanUnlimited.IsPurchased();

		if (hasInfinite || jerrycan > 0) {
            if (!hasInfinite)
            {
                // Only players without the unlimited pack pay: 3 stored becomes 2 before the
                // vehicle resumes.
                jerrycan--;
                GAProxy.googleAnalytics.LogEvent("jerrycan", Application.loadedLevelName, "use jerrycan",1);
                UserDatas.jerrycanCount.SetValue(jerrycan);
            }
			GameManager.GetInstance().ResumeVehicle(30);
			Close();
		} else {
            GAProxy.googleAnalytics.LogEvent("jerrycan", Application.loadedLevelName, "open purchase popup",1);
			// This popup stays open, so after buying the player can press Yes again.
			GameObject.Find ("PurchasePopup").GetComponent<PurchasePopup>().Open();
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Refreshed every frame so the label follows purchases made in PurchasePopup.
		if (InAppPurchase.jerrycanUnlimited.IsPurchased()) {
			jerrycanCount.text = string.Empty;
			infinite.gameObject.SetActive(true);			
		} else {
			jerrycanCount.text = UserDatas.jerrycanCount.GetValue().ToString();
			infinite.gameObject.SetActive(false);
		}
	}
}
