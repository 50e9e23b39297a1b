/*
 * Shows a buff tooltip for a few seconds. ActivateBafText toggles it, Update fills the text from
 * shared AlmazAndMoney state while it is open, and WaitAndOff closes it after four seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class AnnaBaf : MonoBehaviour 
{
	Text BafText;
	Image BafImage;
	bool open = false;
	bool locked = false;

	void Start () 
	{
		BafText = gameObject.GetComponentInChildren<Text> ();
		BafImage = GameObject.Find ("BafAnnaImage").GetComponent<Image> ();
		BafImage.enabled = false;
	}

	void Update () 
	{
		if (open) 
		{
			if (AlmazAndMoney.LVLAnnaDamage > 10) {
				// The multiplier is shown as a percentage, so a ClickPlusDpsMultiplier of 0.05
				// reads "+5% DPS damage from clicks".
				BafText.text = "+" + AlmazAndMoney.ClickPlusDpsMultiplier * 100 + "% DPS damage from clicks";
				BafImage.enabled = true;

				if (!locked) {
					StartCoroutine ("WaitAndOff");
				}
			}
			if (AlmazAndMoney.LVLAnnaDamage <= 10) {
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
	/// StartCoroutine runs this up to its yield at once, so locked is already true next frame and
	/// no second timer starts.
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
