// Stand-in for Stan's Assets' notification services (UM_NotificationController, AndroidNotificationManager,
// GoogleCloudMessageService) and the OneSignal push SDK: records what they are given.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoogleCloudMessageService
{
	public bool inited;
	public void Init() => inited = true;
}

public class UM_NotificationController
{
	int nextId;
	public readonly Dictionary<int, string> scheduled = new Dictionary<int, string>();
	public readonly List<string> popups = new List<string>();

	/// <summary>
	/// Unlike the real controller, nothing is scheduled on the device: title and seconds are
	/// ignored and only the message is kept, under ids counting up from 0.
	/// </summary>
	public int ScheduleLocalNotification(string title, string message, int seconds)
	{
		scheduled[nextId] = message;
		return nextId++;
	}

	public void CancelLocalNotification(int id) => scheduled.Remove(id);
	public void CancelAllLocalNotifications() => scheduled.Clear();

	public void ShowNotificationPoup(string title, string message)
	{
		popups.Add(title + ": " + message);
		Debug.Log("[notification] " + title + ": " + message);
	}
}

public class AndroidNotificationManager
{
	public readonly List<string> toasts = new List<string>();

	public void ShowToastNotification(string message)
	{
		toasts.Add(message);
		Debug.Log("[toast] " + message);
	}
}

public class OSNotificationOpenedResult { }

public static class OneSignal
{
	public enum OSInFocusDisplayOption { None, InAppAlert, Notification }
	public delegate void NotificationOpened(OSNotificationOpenedResult result);

	public class Builder
	{
		public string appId;
		public NotificationOpened opened;

		public Builder HandleNotificationOpened(NotificationOpened handler)
		{
			opened = handler;
			return this;
		}

		public void EndInit() => started = this;
	}

	public static Builder started;
	public static OSInFocusDisplayOption inFocusDisplayType;
	static OneSignal() { Host.resetting += () => { started = null; inFocusDisplayType = OSInFocusDisplayOption.InAppAlert; }; }

	public static Builder StartInit(string appId) => new Builder { appId = appId };
}
