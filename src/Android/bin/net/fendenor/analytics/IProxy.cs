/*
 * Declares the callback delegates and the two analytics modes shared by the proxies.
 */
namespace net.fendenor.analytics {
    public delegate void AdvertisingIdReceivedCallback(string adId);
    public delegate void LogCallback(string logMessage);
    public delegate void SimpleAction();
    
    public enum PeakAnalyticsMode {
        Production,
        Test
    }
}
