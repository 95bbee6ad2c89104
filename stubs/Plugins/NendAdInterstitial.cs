// Stand-in for the nend ad SDK's Unity plug-in, not the real one: no ad network is reached; it
// prints what it was asked to load and show.
using UnityEngine;

namespace NendUnityPlugin.AD
{
	public class NendAdInterstitial
	{
		private static NendAdInterstitial instance = new NendAdInterstitial();

		public static NendAdInterstitial Instance
		{
			get { return instance; }
		}

		public void Load(string apiKey, string spotId)
		{
			Debug.Log("[nend] interstitial loaded: " + spotId);
		}

		public void Show(string spotId)
		{
			Debug.Log("[nend] interstitial shown: " + spotId);
		}
	}
}
