// Stand-in for the phone's native plugin. Toasts, dialogs and shares are logged. A dialog's answer comes
// back as the native side sends it: a message to the AdsManager object, AlertCallback("yes"/"no"), or
// PromoCallback(text) for a dialog with a text field. Installed apps are a set the host and tests fill.
using System.Collections.Generic;
using UnityEngine;

public class CaltaVoLibHandler
{
    static CaltaVoLibHandler instance;

    public static readonly HashSet<string> InstalledPackages = new HashSet<string>();

    public static CaltaVoLibHandler Instance
    {
        get
        {
            if (instance == null) instance = new CaltaVoLibHandler();
            return instance;
        }
    }

    public void ShowToast(string message) { Debug.Log("Toast: " + message); }

    public void ShowAlert(string title, string message, string yesButton, string noButton, bool withTextField)
    {
        Debug.Log("Dialog: " + title + ": " + message + " [" + yesButton + "] [" + noButton + "]" + (withTextField ? " with a text field" : ""));
    }

    public bool IsGameInstalled(string packageName) { return InstalledPackages.Contains(packageName); }

    public void WhatsAppShare(string message) { Debug.Log("WhatsApp share: " + message); }

    public void FBShare(string message) { Debug.Log("Facebook share: " + message); }
}
