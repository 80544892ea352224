// Stand-in for the Google Mobile Ads plug-in (an ad network): every request fills with a blank
// placeholder ad after a short load; showing it prints its unit id, and the player closes it.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}

	public class AdRequest
	{
		public List<string> keywords = new List<string>();
		public Gender gender;

		public class Builder
		{
			AdRequest request = new AdRequest();

			public Builder AddKeyword(string keyword)
			{
				request.keywords.Add(keyword);
				return this;
			}

			public Builder SetGender(Gender gender)
			{
				request.gender = gender;
				return this;
			}

			public AdRequest Build() { return request; }
		}
	}

	public class InterstitialAd
	{
		public const float loadTime = 0.5f;
		string adUnitId;
		bool loaded, destroyed;
		public event EventHandler<EventArgs> AdLoaded, AdClosed;
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			Debug.Log("[ads] interstitial " + adUnitId + " requested (" + string.Join(", ", request.keywords) + ")");
			Engine.StartRoutine(null, Fill());
		}

		IEnumerator Fill()
		{
			// The wait is game time, so at Time.timeScale 0 no ad ever fills, while the real
			// plug-in loads whatever the game's time scale.
			yield return new WaitForSeconds(loadTime);
			if (destroyed)
				yield break;
			loaded = true;
			AdLoaded?.Invoke(this, EventArgs.Empty);
		}

		public bool IsLoaded() { return loaded; }

		public void Show()
		{
			if (!loaded)
				return;
			loaded = false;
			Debug.Log("[ads] interstitial " + adUnitId + " shown, then closed by the player");
			AdClosed?.Invoke(this, EventArgs.Empty);
		}

		public void Destroy() { destroyed = true; loaded = false; }
	}
}
