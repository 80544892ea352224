using UnityEngine;
using UnityEngine.UI;

public class HomePanel : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        if (ElvevoAdsMediator.hasCachedInterstitial(1))
        {
            ElvevoAdsMediator.showInterstitial();
        }
        
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
