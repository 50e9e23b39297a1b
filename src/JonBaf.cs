/*
 * Toggles a tooltip for a one-time click-damage skill. Update shows the shared skill multiplier
 * from level 11 on, and WaitAndOff closes the tooltip after four seconds unless the player closes
 * it first.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class JonBaf : MonoBehaviour 
{
	Text BafText;
	Image BafImage;
	bool open = false;
	bool locked = false;

	void Start () 
	{
		BafText = gameObject.GetComponentInChildren<Text> ();
		BafImage = GameObject.Find ("BafJonImage").GetComponent<Image> ();
		BafImage.enabled = false;
	}

	void Update () 
	{
		if (open) 
		{
			if (AlmazAndMoney.LVLJonDamage > 10) {
				// Prints SkillMultiplierBigClickDamage as stored, e.g. 10 gives "Deals 10x
				// ClickDamage  once".
				BafText.text = "Deals " + AlmazAndMoney.SkillMultiplierBigClickDamage + "x ClickDamage  once";
				BafImage.enabled = true;

				if (!locked) {
					StartCoroutine ("WaitAndOff");
				}
			}
			if (AlmazAndMoney.LVLJonDamage <= 10) {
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
	/// locked is set before the yield, so the next frame's Update sees it and starts no duplicate
	/// timer.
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
