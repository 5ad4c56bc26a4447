/*
 * Android implementation that forwards every analytics call to a Java object through Unity's JNI
 * bridge. SetMaster obtains that object from a Java factory, passing the owning GameObject's name.
 * It must run before any other member, because each one dereferences javaObject, which starts as
 * null.
 */
using UnityEngine;

namespace net.fendenor.analytics {
    internal class AndroidAnalyticsProxy : AnalyticsProxy {

		private AndroidJavaObject javaObject = null;
		
		public AndroidAnalyticsProxy() : base () {
		}

        public void SetMaster(GameObject owner)
        {
			AndroidJavaClass jcontroller = new AndroidJavaClass("net.fendenor.analytics.PeakAnalyticsFactory");
			javaObject = jcontroller.CallStatic<AndroidJavaObject>("getAnalyticsInstance", owner.name);
        }

        public override void StartPeakAPISession(string apiKey, PeakAnalyticsMode mode) {
			// Production sends "production"; any other mode value sends "test".
			javaObject.Call("startPeakAPI", new object[] {apiKey, mode == PeakAnalyticsMode.Production ? "production" : "test"});
        }

        public override void StopSession() {
			javaObject.Call("stop");
        }
		
		public override void SendEvent(string n, int? l = null, int? v = null, string st1 = null, string st2 = null, string st3 = null, string data = null) {
			// Nullable counts become strings or stay null, so l = 5 is sent as "5". The Java
			// method receives all seven arguments in this order.
			string _l = l == null ? null : l.ToString();
			string _v = v == null ? null : v.ToString();
			javaObject.Call("sendEvent", new object[] { n, _l, _v, st1, st2, st3, data });												  
		}

		public override void SendDeviceInfo(string data = null) {
			javaObject.Call("sendDeviceInfo", new object[] {data});
		}

		public override string GetAnalyticsUserId() {
			return javaObject.Call<string>("getAnalyticsUserId");
		}

		public override void SetApplicationUserId(long userId) {
			javaObject.Call("setUserId", new object[] { userId });
		}
		
		public override void ResetApplicationUserId() {
			javaObject.Call("resetUserId");
		}

        public override void SetOnline()
        {
			javaObject.Call("setOnline");
        }

		public override void SetOffline() {
			javaObject.Call("setOffline");
		}

		public override void ClearData() {
			javaObject.Call("clearData");
		}

		public override void RequestAdvertisingId() {
			// Passes the inherited MarketType, "1" unless SetMarketType changed it. Nothing is
			// returned here; any id reaches C# only through NativeCallAdvertisingIdReceived.
			javaObject.Call("getAdvertisingIdAsync", new object[] { MarketType });
		}

		public override string GetDeviceId() {
			return javaObject.Call<string>("getDeviceId");
		}

		public override string GetSharedDeviceId() {
			// Answers locally with no Java call, unlike the other getters.
			return string.Empty;
		}

		public override void OnPause() {
			javaObject.Call("onPause");
		}

		public override void OnResume() {
			javaObject.Call("onResume");
		}
    }
}
