/*
 * Toggles a critical-click tooltip. From level 11 it reports chance and multiplier from shared
 * state, and below that an unlock hint. It closes itself after four seconds through WaitAndOff.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ClickBaf : MonoBehaviour 
{
	Text BafText;
	Image BafImage;
	bool open = false;
	bool locked = false;

	void Start () 
	{
		BafText = gameObject.GetComponentInChildren<Text> ();
		BafImage = GameObject.Find ("BafClickImage").GetComponent<Image> ();
		BafImage.enabled = false;
	}

	void Update () 
	{
		if (open) 
		{
			if (AlmazAndMoney.LVLClickDamage > 10) {
				// Both values are printed as stored, e.g. chance 5 and multiplier 3 read "Critical
				// Click Chance: 5% Critical Click Multiplier: 3x".
				BafText.text = "Critical Click Chance: " + AlmazAndMoney.ChanseCriticalClickDamage + "%" + " Critical Click Multiplier: " + AlmazAndMoney.CriticalClickMultiplier + "x";
				BafImage.enabled = true;

				if (!locked) {
					StartCoroutine ("WaitAndOff");
				}
			}
			if (AlmazAndMoney.LVLClickDamage <= 10) {
				BafText.text = "Open at LVL 11";
				BafImage.enabled = true;

				if (!locked) {
					StartCoroutine ("WaitAndOff");
				}
			}
		} 
		else 
		{
			StopCoroutine("WaitAndOff");
			BafText.text = "";
			BafImage.enabled = false;
			locked = false;
		}
	}

	/// <summary>
	/// Marks the timer as running before its first frame passes, so a later Update does not start a
	/// second one.
	/// </summary>
	IEnumerator WaitAndOff()
	{
		locked = true;
		yield return new WaitForSeconds (4);
		open = false;
		locked = false;
	}

	public void ActivateBafText()
	{
		open = !open;
	}
}
