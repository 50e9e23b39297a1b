/*
 * Toggles a DPS buff tooltip that, unlike most of these tooltips, unlocks at level 1. Update
 * writes the text while it is open, and WaitAndOff closes it after four seconds or is stopped when
 * the player closes it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MihaBaf : MonoBehaviour 
{
	Text BafText;
	Image BafImage;
	bool open = false;
	bool locked = false;

	void Start () 
	{
		BafText = gameObject.GetComponentInChildren<Text> ();
		BafImage = GameObject.Find ("BafMihaImage").GetComponent<Image> ();
		BafImage.enabled = false;
	}

	void Update () 
	{
		if (open) 
		{
			if (AlmazAndMoney.LVLMihaDamage > 0) {
				// The bonus is 500% per level, so level 3 shows "+1500% DPS for all bandits".
				BafText.text = "+" + (AlmazAndMoney.LVLMihaDamage * 500) + "% DPS for all bandits";
				BafImage.enabled = true;

				if (!locked) {
					StartCoroutine ("WaitAndOff");
				}
			}
			if (AlmazAndMoney.LVLMihaDamage < 1) {
				BafText.text = "Open at LVL 1";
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
	/// Setting locked first keeps Update from starting a new four-second timer on each frame while
	/// the tooltip is open.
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
