// Stand-in for the Peak Analytics Android library on a device.
using System;
using System.Threading;
using UnityEngine;

namespace net.fendenor.analytics {
	internal class PeakAnalyticsFactory {
		private static string deviceId = Guid.NewGuid().ToString();
		private string gameObjectName;
		private string userId;

		public static PeakAnalyticsFactory getAnalyticsInstance(string gameObjectName) {
			return new PeakAnalyticsFactory { gameObjectName = gameObjectName };
		}

		private void Log(string call, params object[] values) {
			GameObject.Find(gameObjectName).SendMessage("NativeCallLog", call + "(" + string.Join(", ", Array.ConvertAll(values, value => value ?? "null")) + ")");
		}

		public void startPeakAPI(string apiKey, string mode) {
			Log("startPeakAPI", apiKey, mode);
		}

		public void stop() {
			Log("stop");
		}

		public void sendEvent(string n, string l, string v, string st1, string st2, string st3, string data) {
			Log("sendEvent", n, l, v, st1, st2, st3, data);
		}

		public void sendDeviceInfo(string data) {
			Log("sendDeviceInfo", data);
		}

		public string getAnalyticsUserId() {
			if (userId == null) {
				userId = Guid.NewGuid().ToString();
			}
			return userId;
		}

		public void setUserId(long id) {
			Log("setUserId", id);
		}

		public void resetUserId() {
			Log("resetUserId");
		}

		public void setOnline() {
			Log("setOnline");
		}

		public void setOffline() {
			Log("setOffline");
		}

		public void clearData() {
			userId = null;
			Log("clearData");
		}

		public void getAdvertisingIdAsync(string marketType) {
			Log("getAdvertisingIdAsync", marketType);
			new Thread(() => GameObject.Find(gameObjectName).SendMessage("NativeCallAdvertisingIdReceived", deviceId + "-" + marketType)).Start();
		}

		public string getDeviceId() {
			return deviceId;
		}

		public void onPause() {
			Log("onPause");
		}

		public void onResume() {
			Log("onResume");
		}
	}
}
