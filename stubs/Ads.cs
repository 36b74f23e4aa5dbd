// Stand-in for the cross-platform ad service that src/MyAdmobScript.cs calls: no ad can be served
// here, so each load succeeds at once and showing or hiding an ad prints a line.
using System;

namespace SA.CrossPlatform {
	public class UM_Error {
		public string Message = "", FullMessage = "";
	}

	public class UM_Result {
		public bool IsSucceeded = true;
		public UM_Error Error = new UM_Error ();
	}
}

namespace SA.CrossPlatform.Advertisement {
	public enum UM_AdPlatform { AdMob }

	public class UM_Ad {
		string kind;
		public bool IsReady { get; private set; }

		public UM_Ad (string kind) {
			this.kind = kind;
		}

		public void Load (Action<UM_Result> callback) {
			IsReady = true;
			callback (new UM_Result ());
		}

		public void Show (Action callback) {
			Console.WriteLine ("Ad: " + kind + " shown");
			callback ();
		}

		public void Hide () {
			Console.WriteLine ("Ad: " + kind + " hidden");
		}
	}

	public class UM_iAdsClient {
		public UM_Ad Banner = new UM_Ad ("banner");
		public UM_Ad NonRewardedAds = new UM_Ad ("full-screen ad");

		public void Initialize (Action<UM_Result> callback) {
			callback (new UM_Result ());
		}
	}

	public static class UM_AdvertisementService {
		public static UM_iAdsClient GetClient (UM_AdPlatform platform) {
			return new UM_iAdsClient ();
		}
	}
}
