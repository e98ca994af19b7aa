/*
 * Initializes the OneSignal push service on Start, registering handlers for received and opened
 * notifications and showing notifications while the app is in focus, then logs the user id and
 * push token once they become available.
 */
using UnityEngine;

public class MnOneSignal : Singleton<MnOneSignal> {
	void Start() {
		OneSignal.StartInit("YOUR_ONESIGNAL_APP_ID", "YOUR_GOOGLE_PROJECT_NUMBER")
			.HandleNotificationReceived(HandleNotificationReceived)
			.HandleNotificationOpened(HandleNotificationOpened)
			.InFocusDisplaying(OneSignal.OSInFocusDisplayOption.Notification)
			.EndInit();
		OneSignal.IdsAvailable(IdsAvailable);
	}
	
	void IdsAvailable(string userID, string pushToken) {
		Debug.Log("Onesignal userID: " + userID);
		Debug.Log("Onesignal pushToken: " + pushToken);
	}

	static void HandleNotificationReceived(OSNotification notification) {
	}
    
	public static void HandleNotificationOpened(OSNotificationOpenedResult result) {
	}
}
