/*
 * Unity component that picks a platform proxy once in Awake and forwards every public call and
 * both events to it. On Android it adds an AndroidAnalyticsProxy to the same GameObject and passes
 * that GameObject to it through SetMaster. On any other platform it adds an EditorAnalyticsProxy.
 */
using UnityEngine;

namespace net.fendenor.analytics {
	public class PeakAnalytics : MonoBehaviour {
		private AnalyticsProxy proxy;

		public event AdvertisingIdReceivedCallback OnAdvertisingIdReceived {
			// Subscribing before Awake has run throws a NullReferenceException, because proxy is
			// still null at that point.
			add { proxy.OnAdvertisingIdReceived += value; }
			remove { proxy.OnAdvertisingIdReceived -= value; }
		}

		public event LogCallback OnLog {
			add { proxy.OnLog += value; }
			remove { proxy.OnLog -= value; }
		}

		private void Awake() {
			// The platform is read only here, so changing Application.platform later does not swap
			// the proxy.
			if (Application.platform == RuntimePlatform.Android) {
				AndroidAnalyticsProxy android = gameObject.AddComponent<AndroidAnalyticsProxy>();
				android.SetMaster(gameObject);
				proxy = android;
			} else {
				proxy = gameObject.AddComponent<EditorAnalyticsProxy>();
			}
		}

		public void StartSession(string apiKey, PeakAnalyticsMode mode) {
			proxy.StartPeakAPISession(apiKey, mode);
		}

		public void StopSession() {
			proxy.StopSession();
		}

		/// <summary>
		/// The nullable l and v let callers leave them out, and the proxy then receives null for
		/// them.
		/// </summary>
		public void SendEvent(string n, int? l = null, int? v = null, string st1 = null, string st2 = null, string st3 = null, string data = null) {
			proxy.SendEvent(n, l, v, st1, st2, st3, data);
		}

		public void SendDeviceInfo(string data = null) {
			proxy.SendDeviceInfo(data);
		}

		public string GetAnalyticsUserId() {
			return proxy.GetAnalyticsUserId();
		}

		public void SetApplicationUserId(long userId) {
			proxy.SetApplicationUserId(userId);
		}

		public void ResetApplicationUserId() {
			proxy.ResetApplicationUserId();
		}

		public void SetOnline() {
			proxy.SetOnline();
		}

		public void SetOffline() {
			proxy.SetOffline();
		}

		public void ClearData() {
			proxy.ClearData();
		}

		public void RequestAdvertisingId() {
			proxy.RequestAdvertisingId();
		}

		public string GetDeviceId() {
			return proxy.GetDeviceId();
		}

		public string GetSharedDeviceId() {
			return proxy.GetSharedDeviceId();
		}

		public void SetMarketType(string marketType) {
			proxy.SetMarketType(marketType);
		}
	}
}
