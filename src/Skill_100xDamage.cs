using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Damage skill: pressing sets Get100xDamage and starts a 10 minute cooldown; this class never
/// clears the flag.
/// </summary>
public class Skill_100xDamage : MonoBehaviour {

	public bool Get100xDamage;

	public bool CoolDown;
	Text TimerText;

	DateTime ActualTime;

	TimeSpan CoolDownTime;

	// Use this for initialization
	void Start () {
		
		//Сравнение двух дат для перезарядки
		TimerText = GameObject.Find ("100xText").GetComponent<Text> ();
		ActualTime = DateTime.Now;
		// Cooldown is rebuilt from the shared end time, so it carries on across restarts.
		if (ActualTime < TimeAndMoney.Skill1TimeEndCoolDown) {
			CoolDown = true;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		//Сравнение двух дат для перезарядки
		if (CoolDown) {
			ActualTime = DateTime.Now;
			CoolDownTime = TimeAndMoney.Skill1TimeEndCoolDown.Subtract (ActualTime);
			// The seconds are padded to two digits below 10; hours are not shown.
			TimerText.text = CoolDownTime.Minutes + ":" + CoolDownTime.Seconds;
			if (CoolDownTime.Seconds < 10) {
				TimerText.text = CoolDownTime.Minutes + ":0" + CoolDownTime.Seconds;
			}
			if (ActualTime >= TimeAndMoney.Skill1TimeEndCoolDown) {
				CoolDown = false;
			}
		} else {
			TimerText.text = "";
		}

	}
	public void BigDamage ()
	{

		if (!CoolDown) {
			Get100xDamage = true;
			CoolDown = true;
			//Сравнение двух дат для перезарядки
			TimeAndMoney.Skill1TimeEndCoolDown = DateTime.Now;
			TimeAndMoney.Skill1TimeEndCoolDown = TimeAndMoney.Skill1TimeEndCoolDown.AddMinutes (10);
		}
	}

}
