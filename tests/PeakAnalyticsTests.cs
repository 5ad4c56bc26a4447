/*
 * xUnit tests that run PeakAnalytics against each proxy by setting Application.platform before the
 * component is added. They then compare what its OnLog event reports with expected lists; the
 * Android lists hold the call strings the stub factory formats. Advertising ids are gathered from
 * OnAdvertisingIdReceived, since they arrive on other threads.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using net.fendenor.analytics;
using UnityEngine;
using Xunit;

public class PeakAnalyticsTests {
	private List<string> log = new List<string>();
	/// <summary>
	/// This collection is thread-safe, so TryTake with a timeout can wait for an id sent from
	/// another thread.
	/// </summary>
	private BlockingCollection<string> adIds = new BlockingCollection<string>();
	private PeakAnalytics analytics;

	/// <summary>
	/// This must run before any other step, because the platform has to be set before AddComponent
	/// triggers Awake, and the events forward to the proxy that Awake creates.
	/// </summary>
	private void Start(RuntimePlatform platform) {
		Application.platform = platform;
		analytics = new GameObject("Game").AddComponent<PeakAnalytics>();
		analytics.OnLog += log.Add;
		analytics.OnAdvertisingIdReceived += adIds.Add;
	}

	[Theory]
	[InlineData(RuntimePlatform.LinuxEditor, "PeakAPI Session Started.", "PeakAPI Session Started.", "Session Stopped.", "Session Stopped.")]
	[InlineData(RuntimePlatform.Android, "startPeakAPI(key, production)", "startPeakAPI(key, test)", "stop()", "onPause()", "onResume()", "stop()")]
	public void SessionStartsAndStops(RuntimePlatform platform, params string[] expected) {
		Start(platform);
		analytics.StartSession("key", PeakAnalyticsMode.Production);
		analytics.StartSession("key", PeakAnalyticsMode.Test);
		analytics.StopSession();
		analytics.gameObject.SendMessage("OnApplicationPause", true);
		analytics.gameObject.SendMessage("OnApplicationPause", false);
		analytics.gameObject.SendMessage("OnApplicationQuit");
		Assert.Equal(expected, log);
	}

	[Theory]
	[InlineData(RuntimePlatform.LinuxEditor, "Event win sent.", "Event quit sent.", "DeviceInfo Sent for phone", "Application user id is set to 42", "Application user id is reset.", "SDK is online.", "SDK is offline.", "ClearData is called.")]
	[InlineData(RuntimePlatform.Android, "sendEvent(win, 3, 250, a, b, c, d)", "sendEvent(quit, null, null, null, null, null, null)", "sendDeviceInfo(phone)", "setUserId(42)", "resetUserId()", "setOnline()", "setOffline()", "clearData()")]
	public void CallsReachLog(RuntimePlatform platform, params string[] expected) {
		Start(platform);
		analytics.SendEvent("win", 3, 250, "a", "b", "c", "d");
		// The arguments left out reach the stub as null and are printed as the word null.
		analytics.SendEvent("quit");
		analytics.SendDeviceInfo("phone");
		analytics.SetApplicationUserId(42);
		analytics.ResetApplicationUserId();
		analytics.SetOnline();
		analytics.SetOffline();
		analytics.ClearData();
		Assert.Equal(expected, log);
	}

	[Fact]
	public void EditorIds() {
		Start(RuntimePlatform.LinuxEditor);
		Assert.Equal(analytics.GetAnalyticsUserId(), analytics.GetAnalyticsUserId());
		Assert.StartsWith("Local:", analytics.GetDeviceId());
		Assert.StartsWith("Shared:", analytics.GetSharedDeviceId());
		analytics.RequestAdvertisingId();
		// The editor id must not arrive within 2500 ms, but it must arrive within the next 1500
		// ms.
		Assert.False(adIds.TryTake(out _, 2500));
		Assert.True(adIds.TryTake(out string id, 1500));
		Assert.Equal("test-ad-id-123", id);
	}

	[Fact]
	public void AndroidIds() {
		Start(RuntimePlatform.Android);
		analytics.RequestAdvertisingId();
		analytics.SetMarketType("2");
		// The first request logs market type 1 before SetMarketType runs, and SetMarketType itself
		// adds no log line.
		analytics.RequestAdvertisingId();
		Assert.True(adIds.TryTake(out _, 1000) && adIds.TryTake(out _, 1000));
		Assert.Equal(new[] { "getAdvertisingIdAsync(1)", "getAdvertisingIdAsync(2)" }, log);
		Assert.Equal(analytics.GetDeviceId(), analytics.GetDeviceId());
		Assert.Empty(analytics.GetSharedDeviceId());
	}
}
