/*
 * Toggles a gold-drop tooltip that unlocks at level 1. Update shows the bonus while it is open,
 * and WaitAndOff closes it after four seconds unless the player closes it first, which cancels the
 * timer.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SaraBaf : MonoBehaviour 
{
	Text BafText;
	Image BafImage;
	bool open = false;
	bool locked = false;

	void Start () 
	{
		BafText = gameObject.GetComponentInChildren<Text> ();
		BafImage = GameObject.Find ("BafSaraImage").GetComponent<Image> ();
		BafImage.enabled = false;
	}

	void Update () 
	{
		if (open) 
		{
			if (AlmazAndMoney.LVLSaraDamage > 0) {
				// The bonus is 20% per level, so level 4 shows "+80% drop all gold".
				BafText.text = "+" + (AlmazAndMoney.LVLSaraDamage * 20) + "% drop all gold";
				BafImage.enabled = true;

				if (!locked) {
					StartCoroutine ("WaitAndOff");
				}
			}
			if (AlmazAndMoney.LVLSaraDamage < 1) {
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
	/// Sets locked before waiting, so later Update calls do not queue more timers.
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
