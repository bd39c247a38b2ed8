// Stand-ins for outside code that the scripts in src/ call and that is not here: Unity's video ads,
// the Chartboost SDK, the ad networks' wrapper (AdNetwork, AdNetworkID_Android) and a motorcycle
// physics asset. The ad stand-ins show nothing: they log what they would show.
using UnityEngine;

namespace UnityEngine.Advertisements {
	public static class Advertisement {
		/// <summary>
		/// A video is always ready here.
		/// </summary>
		public static bool IsReady () {
			return true;
		}

		public static void Show () {
			Debug.Log ("Advertisement: video shown");
		}
	}
}

namespace ChartboostSDK {
	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation ("Default");
		readonly string name;

		CBLocation (string name) {
			this.name = name;
		}

		public override string ToString () {
			return name;
		}
	}

	public static class Chartboost {
		public static void showInterstitial (CBLocation location) {
			Debug.Log ("Chartboost: interstitial shown at " + location);
		}
	}
}

public static class AdNetwork {
	public static bool bannerShowing;

	public static void loadAdNetwork () {
		Debug.Log ("AdNetwork: networks loaded");
	}

	public static void showAdMob () {
		bannerShowing = true;
		Debug.Log ("AdNetwork: banner shown");
	}

	public static void hideAdmob () {
		bannerShowing = false;
		Debug.Log ("AdNetwork: banner hidden");
	}

	public static void showAdMobInterstitial () {
		Debug.Log ("AdNetwork: interstitial shown");
	}
}

public static class AdNetworkID_Android {
	public const string PACKAGE_ID = "com.example.drivinggame";
}

/// <summary>
/// The motorcycle physics asset: Speed is how far its transform moved in the last frame, per scaled
/// second.
/// </summary>
public class RMCRealisticMotorcycleController : MonoBehaviour {
	Vector3 lastPosition;

	public float Speed { get; private set; }

	void Start () {
		lastPosition = transform.position;
	}

	void Update () {
		Speed = Time.deltaTime > 0 ? (transform.position - lastPosition).magnitude / Time.deltaTime : 0;
		lastPosition = transform.position;
	}
}
