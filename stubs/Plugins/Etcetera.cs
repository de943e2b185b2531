// Stand-in for the native Android alerts and progress dialog plugin: only the members the game's scripts call.
using System;

public static class EtceteraAndroid
{
    public class Alert
    {
        public string title;
        public string message;
        public string[] buttons;
    }

    // The open alert, null when none.
    public static Alert alert;
    // The progress dialog's message, null when hidden.
    public static string progressDialog;

    public static void showAlert(string title, string message, string positiveButton)
    {
        alert = new Alert { title = title, message = message, buttons = new[] { positiveButton } };
    }

    public static void showAlert(string title, string message, string positiveButton, string negativeButton)
    {
        alert = new Alert { title = title, message = message, buttons = new[] { positiveButton, negativeButton } };
    }

    public static void showProgressDialog(string title, string message) { progressDialog = message; }

    public static void hideProgressDialog() { progressDialog = null; }

    // For the host: presses a button of the open alert, which closes it and reports the button's text.
    public static void pressAlertButton(string button)
    {
        if (alert == null || Array.IndexOf(alert.buttons, button) < 0) return;
        alert = null;
        EtceteraAndroidManager.raiseAlertButtonClicked(button);
    }
}

public static class EtceteraAndroidManager
{
    public static event Action<string> alertButtonClickedEvent;
    public static event Action promptCancelledEvent;

    internal static void raiseAlertButtonClicked(string button)
    {
        if (alertButtonClickedEvent != null) alertButtonClickedEvent(button);
    }
}
