// Stand-in for the OneSignal push SDK: there is no device here, so IdsAvailable answers a generated user id
// and no push token; notifications never arrive.
using System;

public class OSNotification { }
public class OSNotificationOpenedResult { }

public static class OneSignal {
	public enum OSInFocusDisplayOption { Notification }
	public delegate void NotificationReceived(OSNotification notification);
	public delegate void NotificationOpened(OSNotificationOpenedResult result);
	public delegate void IdsAvailableCallback(string playerID, string pushToken);

	public class Builder {
		public Builder HandleNotificationReceived(NotificationReceived handler) => this;
		public Builder HandleNotificationOpened(NotificationOpened handler) => this;
		public Builder InFocusDisplaying(OSInFocusDisplayOption display) => this;
		public void EndInit() => UnityEngine.Debug.Log("OneSignal: initialised");
	}

	public static Builder StartInit(string appId, string googleProjectNumber) => new Builder();

	public static void IdsAvailable(IdsAvailableCallback callback) => callback(Guid.NewGuid().ToString(), null);
}
