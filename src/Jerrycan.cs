/*
 * Collectible jerrycan: hidden at start if its flag is already true; when the player touches it,
 * logs analytics, notifies the game manager and hides itself.
 */
using UnityEngine;

public class Jerrycan : MonoBehaviour {
    void Start() {
        string key = Application.loadedLevelName;
        // Level name plus object name forms the key, so same-named jerrycans in different levels
        // keep separate flags.
        BoolUserData.RegisterData(key + gameObject.name, false);
        if (BoolUserData.FindByName(key + gameObject.name).GetValue())
            gameObject.SetActive(false);
    }

    void Update() {
    }

    void OnTriggerEnter(Collider other) {
        if (other.tag == "Player") {
            if (GAProxy.googleAnalytics)
                GAProxy.googleAnalytics.LogEvent("jerrycan collected", Application.loadedLevelName, this.gameObject.name, 1);
            
            GameManager.GetInstance().CollectJerrycan(gameObject.name);
            gameObject.SetActive(false);
        }
    }
}
