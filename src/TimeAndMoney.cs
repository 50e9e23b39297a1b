/*
 * Holds the three skill cooldown end times as statics shared across scenes. SaveCurTime writes the
 * current time and each end time to PlayerPrefs as strings.
 */
using UnityEngine;
using System;

public class TimeAndMoney {
	public static string TimeToSave;

	public static DateTime Skill1TimeEndCoolDown;
	public static string Skill1TimeCoolDownToSave;
	//Рачет времени перезарядки
	public static DateTime Skill2TimeEndCoolDown;
	public static string Skill2TimeCoolDownToSave;
	//Рачет времени перезарядки
	public static DateTime Skill3TimeEndCoolDown;
	public static string Skill3TimeCoolDownToSave;
	//Рачет времени перезарядки

	public static void SaveCurTime()
	{
		// DateTime.ToString() uses the current culture's format, so code that reads these keys
		// back must parse them with a matching culture.
		TimeToSave = DateTime.Now.ToString();
		PlayerPrefs.SetString("TimeExit", TimeToSave);
		//_______________________________________
		Skill1TimeCoolDownToSave = Skill1TimeEndCoolDown.ToString();
		PlayerPrefs.SetString("Skill1Time", Skill1TimeCoolDownToSave);
		//_______________________________________
		Skill2TimeCoolDownToSave = Skill2TimeEndCoolDown.ToString();
		PlayerPrefs.SetString("Skill2Time", Skill2TimeCoolDownToSave);
		//_______________________________________
		Skill3TimeCoolDownToSave = Skill3TimeEndCoolDown.ToString();
		PlayerPrefs.SetString("Skill3Time", Skill3TimeCoolDownToSave);
	}
}
