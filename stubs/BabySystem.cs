// Stand-in for the platform SDK (BabySystem, BabyDebug). Ads, analytics, the store and the web view are
// not rebuilt: each action prints what the device would do, and each value comes from this machine or is
// empty. No purchase was made here, so IsAdShouldClose is false.
using System.Globalization;
using UnityEngine;

public enum Advertiser { MSSP, MOGO, GDT, APPX, FOR360, ADMOB }
public enum ADPosition { TOP_LEFT, TOP_CENTER, TOP_RIGHT, BOTTOM_LEFT, BOTTOM_CENTER, BOTTOM_RIGHT }

public static class BabyDebug
{
    public static void Log(object message) => Debug.Log(message);
}

public static class BabySystem
{
    static void Device(string what) => Debug.Log("[device] " + what);

    public static string GetSupportLanguages() => "";
    public static string GetLanguage() => CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
    public static string GetUmengChanel() => "";
    public static string GetIsForKids() => "";
    public static void OpenAppleStoreScore() => Device("opens the store's rating page");
    public static string GetUrlLan() => "";
    public static string GetPhoneValue() => "";
    public static string GetAdExpiredDate() => "";
    public static bool IsAdShouldClose() => false;
    public static void StartWithAdvertiser(Advertiser advertiser) => Device("starts ads with " + advertiser);
    public static void ShowAdView(ADPosition phonePosition, ADPosition padPosition) => Device("shows the banner ad at " + phonePosition + " (tablet " + padPosition + ")");
    public static void HideAdView() => Device("hides the banner ad");
    public static void EventCount(string eventId) => Device("counts event " + eventId);
    public static void EventBegin(string eventId) => Device("begins timing event " + eventId);
    public static void EventEnd(string eventId) => Device("ends timing event " + eventId);
    public static int GetDeviceMemory() => SystemInfo.systemMemorySize;
    public static void ShowClosingAdvertisement() => Device("shows the closing ad");

    // Once the web view closes, the native side calls back by name, as UnitySendMessage does.
    public static void AddTalmenixWebView(string objectName, string callbackName)
    {
        Device("shows the web view");
        GameObject.Find(objectName)?.SendMessage(callbackName);
    }
}
