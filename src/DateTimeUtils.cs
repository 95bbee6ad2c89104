/*
 * Countdowns run on frame time, the remaining time shows as clock text, and event windows are
 * checked against the current time.
 */
using UnityEngine;
using System;
using System.Globalization;

public class DateTimeUtils
{
	//残り時間をフレームの経過時間 × 速度だけ減らす
	public static float CountDownSecond(float _value, float _speed)
	{
		return _value - Time.deltaTime * _speed;
	}

	/// <summary>
	/// 残り秒数を「分:秒」で返す。例：90 → "01:30"
	/// </summary>
	public static string CountDonwDateFormat(float _second)
	{
		int second = Mathf.Max(0, Mathf.CeilToInt(_second));
		return string.Format("{0:00}:{1:00}", second / 60, second % 60);
	}

	/// <summary>
	/// 今が開催期間内か。空の開始・終了はその側を制限しない。
	/// </summary>
	public static bool CheckDatetimeFromTo(string _from, string _to)
	{
		DateTime now = DateTime.Now;
		if (!string.IsNullOrEmpty(_from) && now < DateTime.Parse(_from, CultureInfo.InvariantCulture))
		{
			return false;
		}
		if (!string.IsNullOrEmpty(_to) && now > DateTime.Parse(_to, CultureInfo.InvariantCulture))
		{
			return false;
		}
		return true;
	}
}
