/*
 * Runs a crit-chance skill. When no cooldown is running, MegaChance starts a ten-minute cooldown
 * stored in TimeAndMoney.Skill2TimeEndCoolDown and runs a coroutine that raises
 * AlmazAndMoney.ChanseCriticalClickDamage for TimeActivePlusChanceSkill seconds. Start resumes a
 * cooldown still running from an earlier scene, and Update shows it as minutes:seconds, or blank
 * when the skill is ready.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;

public class Skill_50PercentCritChance : MonoBehaviour {

	public bool CoolDown;
	Text TimerText;

	DateTime ActualTime;

	TimeSpan CoolDownTime;

	Image ActiveSkillImageLight;

	// Use this for initialization
	void Start () {
		ActiveSkillImageLight = GameObject.Find ("50PercentActiveImage").GetComponent<Image> ();
		ActiveSkillImageLight.enabled = false;
		// The first Text found on this object or its children becomes the countdown label.
		TimerText = gameObject.GetComponentInChildren<Text> ();

		//Сравнение двух дат для перезарядки
		ActualTime = DateTime.Now;
		if (ActualTime < TimeAndMoney.Skill2TimeEndCoolDown) {
			CoolDown = true;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		//Сравнение двух дат для перезарядки
		if (CoolDown) {
			ActualTime = DateTime.Now;
			CoolDownTime = TimeAndMoney.Skill2TimeEndCoolDown.Subtract (ActualTime);
			TimerText.text = CoolDownTime.Minutes + ":" + CoolDownTime.Seconds;
			if (CoolDownTime.Seconds < 10) {
				TimerText.text = CoolDownTime.Minutes + ":0" + CoolDownTime.Seconds;
			}
			if (ActualTime >= TimeAndMoney.Skill2TimeEndCoolDown) {
				CoolDown = false;
			}
		} else {
			TimerText.text = "";
		}
	}
	public void MegaChance ()
	{
		
		if (!CoolDown) {
			CoolDown = true;
			//Сравнение двух дат для перезарядки
			TimeAndMoney.Skill2TimeEndCoolDown = DateTime.Now;
			TimeAndMoney.Skill2TimeEndCoolDown = TimeAndMoney.Skill2TimeEndCoolDown.AddMinutes (10);
			StartCoroutine ("Get50PercentChanceCrit");
		}
	}
	IEnumerator Get50PercentChanceCrit()
	{
		ActiveSkillImageLight.enabled = true;
		// The same SkillPlusChanceCrit is subtracted after the wait, so the chance returns to its
		// earlier value if that field is unchanged in between; WaitForSeconds counts scaled time.
		AlmazAndMoney.ChanseCriticalClickDamage += AlmazAndMoney.SkillPlusChanceCrit;
		yield return new WaitForSeconds(AlmazAndMoney.TimeActivePlusChanceSkill);
		AlmazAndMoney.ChanseCriticalClickDamage -= AlmazAndMoney.SkillPlusChanceCrit;
		ActiveSkillImageLight.enabled = false;
	}
}
