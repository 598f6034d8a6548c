// Stand-in for the analytics service: events are logged.
using UnityEngine;

public static class CrashlyticsHandler
{
    public static void TrackPurchaseEvent(string productId) { Debug.Log("Analytics: purchase " + productId); }

    public static void TrackEvent(ReachedPage page, int levelNum) { Debug.Log("Analytics: page " + page + " level " + levelNum); }
}
