// Stand-in for the FelloPush notification plug-in, not the real one: nothing reaches a device or
// a push server. It keeps the scheduled local notifications by label and prints each change.
using System;
using System.Collections.Generic;
using UnityEngine;

public class FelloPush : MonoBehaviour
{
	public Dictionary<string, DateTime> scheduledNotifications = new Dictionary<string, DateTime>();
	public bool notificationsEnabled = true;

	public void ScheduleLocalNotification(string message, DateTime date, string label)
	{
		scheduledNotifications[label] = date;
		Debug.Log("[FelloPush] scheduled " + label + " at " + date.ToString("u") + ": " + message);
	}

	public void CancelLocalNotification(string label)
	{
		if (scheduledNotifications.Remove(label))
			Debug.Log("[FelloPush] cancelled " + label);
	}

	public void SetNotificationsEnabled(bool enabled)
	{
		notificationsEnabled = enabled;
		Debug.Log("[FelloPush] notifications " + (enabled ? "enabled" : "disabled"));
	}
}
