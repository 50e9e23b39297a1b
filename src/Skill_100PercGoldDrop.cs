/*
 * Runs a timed gold-drop skill. When no cooldown is running, MegaChance sets BigBigMoney and
 * lights an icon for AlmazAndMoney.TimeActiveGoldDropSkill seconds, and starts a ten-minute
 * cooldown. The cooldown end is kept in TimeAndMoney.Skill3TimeEndCoolDown, so Start can resume a
 * countdown begun before a scene load, and Update shows the time left. Two timers end the active
 * phase, the Update countdown and a coroutine; whichever finishes first clears BigBigMoney and the
 * light.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;

public class Skill_100PercGoldDrop : MonoBehaviour {

	public bool CoolDown;
	Text TimerText;

	DateTime ActualTime;

	TimeSpan CoolDownTime;

	Image ActiveSkillImageLight;
	public bool BigBigMoney;
	public bool StartTimer;
	public float TimerSkill;
	// Use this for initialization
	void Start () {
		ActiveSkillImageLight = GameObject.Find ("100PercGoldtActiveImage").GetComponent<Image> ();
		ActiveSkillImageLight.enabled = false;
		TimerText = GameObject.Find ("100PercGoldDropText").GetComponent<Text> ();

		//Сравнение двух дат для перезарядки
		ActualTime = DateTime.Now;
		// An unset static DateTime is DateTime.MinValue, so with no recorded use this test is
		// false and the skill starts ready.
		if (ActualTime < TimeAndMoney.Skill3TimeEndCoolDown) {
			CoolDown = true;
		}
		  
	}
	
	// Update is called once per frame
	void Update () {
		//Сравнение двух дат для перезарядки
		if (CoolDown) {
			ActualTime = DateTime.Now;
			CoolDownTime = TimeAndMoney.Skill3TimeEndCoolDown.Subtract (ActualTime);
			TimerText.text = CoolDownTime.Minutes + ":" + CoolDownTime.Seconds;
			// Only the seconds are padded, so 4 min 7 s left shows "4:07".
			if (CoolDownTime.Seconds < 10) {
				TimerText.text = CoolDownTime.Minutes + ":0" + CoolDownTime.Seconds;
			}
			if (ActualTime >= TimeAndMoney.Skill3TimeEndCoolDown) {
				CoolDown = false;
			}
		} else {
			TimerText.text = "";
		}
		// получить лайтбулб активый между таймерами
		if(StartTimer)
		{
			TimerSkill -= Time.deltaTime;

			if(TimerSkill < 0)
			{
				TimerSkill = 0;
				StartTimer = false;
				BigBigMoney = false;
				ActiveSkillImageLight.enabled = false;
			}
		}
	}
	public void MegaChance ()
	{
		
		if (!CoolDown) {
			CoolDown = true;
			TimeAndMoney.Skill3TimeEndCoolDown = DateTime.Now;
			TimeAndMoney.Skill3TimeEndCoolDown = TimeAndMoney.Skill3TimeEndCoolDown.AddMinutes (10);
			TimerSkill = AlmazAndMoney.TimeActiveGoldDropSkill;
			StartTimer = true;		
			ActiveSkillImageLight.enabled = true;
			BigBigMoney = true;
			StartCoroutine ("Get100PercentToGoldDrop");
		}
	}
	IEnumerator Get100PercentToGoldDrop()
	{
		ActiveSkillImageLight.enabled = true;
		BigBigMoney = true;
		yield return new WaitForSeconds(AlmazAndMoney.TimeActiveGoldDropSkill);
		BigBigMoney = false;
		ActiveSkillImageLight.enabled = false;
	}
}
