/*
 * Proxy that does no native work: most operations only report themselves through NativeCallLog, so
 * OnLog subscribers see what would have been sent. The analytics user id is kept in PlayerPrefs.
 * The advertising id arrives through a coroutine delay, so callers still receive it by callback
 * rather than as a return value.
 */
using System;
using System.Collections;
using UnityEngine;

namespace net.fendenor.analytics {
	/*
	 * Default proxy that runs when user tries to get events through Editor
	 */
	internal class EditorAnalyticsProxy : AnalyticsProxy {
		public EditorAnalyticsProxy() : base() {
		}
		
		public override void StartPeakAPISession(string apiKey, PeakAnalyticsMode mode) {
			NativeCallLog("PeakAPI Session Started.");
		}
		
		public override void StopSession() {
			NativeCallLog("Session Stopped.");
		}
		
		public override void SendEvent(string n, int? l = null, int? v = null, string st1 = null, string st2 = null, string st3 = null, string data = null) {
			NativeCallLog("Event " + n + " sent.");
		}

		public override void SendDeviceInfo(string data = null) {
			NativeCallLog("DeviceInfo Sent for " + data);
		}
		
		public override string GetAnalyticsUserId() {
			if (PlayerPrefs.HasKey("Editor_S")) {
				return PlayerPrefs.GetString("Editor_S");
			} else {
				// Runs on the first call only. The seconds elapsed since DateTime.MinValue (about
				// 6.3e10 for present-day dates) become the id and are saved under Editor_S, so
				// later calls return the same value.
				string val = (DateTime.Now.Subtract(DateTime.MinValue)).TotalSeconds.ToString();
				PlayerPrefs.SetString("Editor_S", val);
				return val;
			}
		}
		
		public override void SetApplicationUserId(long userId) {
			NativeCallLog("Application user id is set to " + userId);
		}
		
		public override void ResetApplicationUserId() {
			NativeCallLog("Application user id is reset.");
		}

		public override void RequestAdvertisingId() {
			NativeCallLog("Advertising id requested...");
			// StartCoroutine needs this component to be active. The callback fires about three
			// seconds later via DelayedAction.
			StartCoroutine(DelayedAction(delegate {
				NativeCallAdvertisingIdReceived("test-ad-id-123");
			}));
		}

		public override string GetDeviceId() {
			// Both ids derive from the machine name and differ only in their prefix.
			return "Local:" + System.Environment.MachineName;
		}

		public override string GetSharedDeviceId() {
			return "Shared:" + System.Environment.MachineName;
		}
		
		private IEnumerator DelayedAction(SimpleAction action) {
			yield return new WaitForSeconds(3f);
			// A null action is skipped after the wait.
			if (action != null) {
				action();
			}
		}

		public override void OnPause() {
		}

		public override void OnResume() {
		}

		public override void SetOnline() {
			NativeCallLog("SDK is online.");
		}

		public override void SetOffline() {
			NativeCallLog("SDK is offline.");
		}

		public override void ClearData() {
			NativeCallLog("ClearData is called.");
		}
	}
}
