/*
 * On start, push services can be turned on: Google Cloud Messaging and OneSignal, with an id from
 * JAds.JAllIDS. The three local notifications from the last launch are then cancelled, and half a
 * second later three new ones are scheduled. Each slot 0 to 2 keeps the id the controller returned
 * in PlayerPrefs under "NotificationId" plus the slot, which is how the cancel step finds them.
 */
using UnityEngine;
using System.Collections.Generic;
using SA.Common.Pattern;

public class JNotification : MonoBehaviour {
	
	public static JNotification instance;

	[HideInInspector]
	public int dailyrewardId = 4;

	public bool isOnSignalPush = true;

	private System.Action<string, Dictionary<string, object>, bool> ActionGameThriveNotificationReceived;
	
	
	void Awake(){
		instance = this;
	}

	void Start () {

		if(isOnSignalPush){
			Singleton<GoogleCloudMessageService>.Instance.Init();

			OneSignal.StartInit(JAds.JAllIDS.cloudId).HandleNotificationOpened(HandleNotificationOpened).EndInit();
		
			OneSignal.inFocusDisplayType = OneSignal.OSInFocusDisplayOption.Notification;

			ActionGameThriveNotificationReceived += HandleNotification;
		}

		ClearHoursNotification ();
		// Invoke finds the method by its name string, so renaming SetFreshNotification stops it
		// from running with no compile error.
		Invoke ("SetFreshNotification", .5f);
	
	}

	int[] nIds = new int[3]{ 0, 1, 2 };

	public void SetFreshNotification(){
		// Delays are in seconds: 18000 is 5 hours, and 136800 is 38 hours.
		ScheduleLocalNotification("Time for fun, Tap to play ", 18000, nIds[0]);
		ScheduleLocalNotification("You are the best player, Tap to play", 136800, nIds[1]);
		ScheduleLocalNotification("play with friends", 136800, nIds[2]);
	}

	public void ClearHoursNotification(){
		for(int i = 0; i < nIds.Length; i++){
			// If no id is stored, the slot number itself is cancelled; for example, slot 1 with no
			// saved key cancels id 1.
			Singleton< UM_NotificationController >.Instance.CancelLocalNotification(PlayerPrefs.GetInt("NotificationId" + nIds[i], nIds[i]));
		}
	}

	/// <summary>
	/// Holds only the newest id; after SetFreshNotification that is slot 2's, so
	/// CancleLastNotification cancels only that one.
	/// </summary>
	int LastNotificationId;

	public void ShowNotificationPopUp() {
		Singleton< UM_NotificationController >.Instance.ShowNotificationPoup("Hello", "Notification popup test");
	}
	
	
	public void ScheduleLocalNotification(string msg, int _seconds, int id) {

		LastNotificationId = Singleton< UM_NotificationController >.Instance.ScheduleLocalNotification(Application.productName, msg, _seconds);
		// Kept under its slot across launches, so the next launch cancels the id the controller gave.
		PlayerPrefs.SetInt("NotificationId" + id, LastNotificationId);
	}

	
	public void CancleLastNotification() {
		Singleton< UM_NotificationController >.Instance.CancelLocalNotification(LastNotificationId);
	}
	
	public void CancleAllNotification(){
		Singleton< UM_NotificationController >.Instance.CancelAllLocalNotifications();
	}

	
	public void ToastMessage(string msg) {
		Singleton<AndroidNotificationManager>.Instance.ShowToastNotification(msg);
	}
	
	

	void Update () {
	}


	void HandleNotification(string message, Dictionary<string, object> additionalData, bool isActive)
	{
		if(additionalData != null)
		{
			if(additionalData.ContainsKey("discount"))
			{
			}
			else if (additionalData.ContainsKey("bonusCredits"))
			{
			}
		}
		
	}

	private static void HandleNotificationOpened(OSNotificationOpenedResult result)
	{
	}

}
