/*
 * Store popup for jerrycan packs: Start binds four pack buttons and a close button and fills the
 * price labels from InAppPurchase. Each pack click shows a loading lock and starts a purchase; the
 * callback credits UserDatas, logs to analytics and closes on success, and hides the lock in both
 * cases.
 */
using UnityEngine;
using UnityEngine.UI;

public class PurchasePopup : PopupBase {
	GameObject lockLoading;
	public string levelName;

	// Use this for initialization
	void Start () {       
        // Overrides any inspector value with the current scene name, which is used only as the
        // analytics label.
        levelName = Application.loadedLevelName;
        transform.Find("popup/btnPack1").GetComponent<Button>().onClick.AddListener(OnClickPack1);
		transform.Find("popup/btnPack2").GetComponent<Button>().onClick.AddListener(OnClickPack2);
		transform.Find("popup/btnPack3").GetComponent<Button>().onClick.AddListener(OnClickPack3);
		transform.Find("popup/btnPackInfinite").GetComponent<Button>().onClick.AddListener(OnClickPackInfinite);

		transform.Find("popup/btnClose").GetComponent<Button>().onClick.AddListener(OnClickClose);
		// Price strings come straight from each InAppPurchase product and are set once, at Start.
		transform.Find("popup/btnPack1/price/priceField").GetComponent<Text>().text = InAppPurchase.jerrycanPack1.price;
		transform.Find("popup/btnPack2/price/priceField").GetComponent<Text>().text = InAppPurchase.jerrycanPack2.price;
		transform.Find("popup/btnPack3/price/priceField").GetComponent<Text>().text = InAppPurchase.jerrycanPack3.price;
		transform.Find("popup/btnPackInfinite/price/priceField").GetComponent<Text>().text = InAppPurchase.jerrycanUnlimited.price;
		transform.Find("popup/ButtonRestore").gameObject.SetActive(false);
		// The LockLoading overlay starts hidden and is toggled around each purchase by ShowLoading
		// and HideLoading.
		lockLoading = transform.Find ("popup/LockLoading").gameObject;
		lockLoading.SetActive (false);
	}
	
	/// <summary>
	/// Close only tweens the popup away; a purchase already started still completes and credits
	/// through its callback.
	/// </summary>
	void OnClickClose() {
		Close();
	}
	
	void OnClickRestore() {
		Close ();
	}

	void ShowLoading() {
		lockLoading.SetActive (true);
	}

	void HideLoading() {
		lockLoading.SetActive (false);
	}

    /// <summary>
    /// Pack 1 adds 10 jerrycans to the stored count, so 4 stored becomes 14; packs 2 and 3 follow
    /// the same flow with 30 and 70.
    /// </summary>
    void OnClickPack1() {
        ShowLoading ();
        // The result arrives through this callback; on failure the popup stays open so another
        // pack can be chosen.
        InAppPurchase.jerrycanPack1.Purchase(success => {
            if (success) {
                GAProxy.googleAnalytics.LogEvent("jerrycan", levelName, "purchase pack 1",1);
                UserDatas.jerrycanCount.SetValue(UserDatas.jerrycanCount.GetValue() + 10);
                Close();
            } else { 
                GAProxy.googleAnalytics.LogEvent("jerrycan", levelName, "error purchase pack 1",1);
            }
            HideLoading();
        });
	}

	void OnClickPack2() {
         ShowLoading ();
         InAppPurchase.jerrycanPack2.Purchase(success => {
             if (success) {
                 GAProxy.googleAnalytics.LogEvent("jerrycan", levelName, "purchase pack 2",1);
                 UserDatas.jerrycanCount.SetValue(UserDatas.jerrycanCount.GetValue() + 30);
                 Close();
             } else { 
                 GAProxy.googleAnalytics.LogEvent("jerrycan", levelName, "error purchase pack 2",1);
             }
             HideLoading();
         });
	}

	void OnClickPack3() {
         ShowLoading ();
         InAppPurchase.jerrycanPack3.Purchase(success => {
             if (success) {
                 GAProxy.googleAnalytics.LogEvent("jerrycan", levelName, "purchase pack 3",1);
                 UserDatas.jerrycanCount.SetValue(UserDatas.jerrycanCount.GetValue() + 70);
                 Close();
             } else { 
                 GAProxy.googleAnalytics.LogEvent("jerrycan", levelName, "error purchase pack 3",1);                
             }
             HideLoading();
         });
	}

	void OnClickPackInfinite() {
         ShowLoading ();
         InAppPurchase.jerrycanUnlimited.Purchase(success => {
             if (success) {
                 GAProxy.googleAnalytics.LogEvent("jerrycan", levelName, "purchase pack unlimited",1);
                 // The unlimited pack sets a flag instead of adding to the count, which is left
                 // unchanged.
                 UserDatas.hasInfiniteJerrycan.SetValue(true);
                 Close();
             } else { 
                GAProxy.googleAnalytics.LogEvent("jerrycan", levelName, "error purchase pack unlimited",1);     
             }
             HideLoading();
         });
	}

	// Update is called once per frame
	void Update () {
	
	}
}
