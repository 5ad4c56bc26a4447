/*
 * Abstract Unity component that defines the analytics operations each platform proxy must
 * implement and relays native callbacks to C# subscribers. Unity lifecycle messages are routed for
 * subclasses: pausing calls OnPause, resuming calls OnResume, and quitting calls StopSession.
 * MarketType is protected state that subclasses read, and SetMarketType overwrites it.
 */
using UnityEngine;

namespace net.fendenor.analytics {
    internal abstract class AnalyticsProxy : MonoBehaviour {
		protected string MarketType = "1";
		
		public event AdvertisingIdReceivedCallback OnAdvertisingIdReceived = null;
		public event LogCallback OnLog = null;
		
		/// <summary>
		/// Raises the event only when someone has subscribed; with no subscribers the id is
		/// silently dropped.
		/// </summary>
		public void NativeCallAdvertisingIdReceived(string adId) {
			if (OnAdvertisingIdReceived != null) {
				OnAdvertisingIdReceived(adId);
			}
		}
	
		public void NativeCallLog(string message) {
			if (OnLog != null) {
				OnLog(message);
			}
		}
		
		public abstract void StartPeakAPISession(string apiKey, PeakAnalyticsMode mode);

        public abstract void StopSession();

        public abstract void SendEvent(string n, int? l = null, int? v = null, string st1 = null, string st2 = null, string st3 = null, string data = null);

		public abstract void SendDeviceInfo(string data = null);

		public abstract string GetAnalyticsUserId();

        public abstract void SetApplicationUserId(long userId);

		public abstract void ResetApplicationUserId();

		public abstract void SetOnline();

		public abstract void SetOffline();

		public abstract void ClearData();

		public abstract void RequestAdvertisingId();

		public abstract string GetDeviceId();
		
		public abstract string GetSharedDeviceId();

		public abstract void OnPause();

		public abstract void OnResume();

		/// <summary>
		/// Unity sends this message whenever pause state changes: true maps to OnPause, false to
		/// OnResume.
		/// </summary>
		private void OnApplicationPause(bool isPaused) {
			if (isPaused) {
				OnPause();
			} else {
				OnResume();
			}
		}

		private void OnApplicationQuit() {
			StopSession ();
		}
		
		public void SetMarketType(string marketType) {
			MarketType = marketType;
		}
    }
}
