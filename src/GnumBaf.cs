/*
 * Toggles a tooltip describing the health reduction buff. Update fills it while it is open, and
 * WaitAndOff closes it after four seconds, or Update cancels the timer if the player closes it
 * first.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GnumBaf : MonoBehaviour 
{
	Text BafText;
	Image BafImage;
	bool open = false;
	bool locked = false;

	void Start () 
	{
		BafText = gameObject.GetComponentInChildren<Text> ();
		BafImage = GameObject.Find ("BafGnumImage").GetComponent<Image> ();
		BafImage.enabled = false;
	}

	void Update () 
	{
		if (open) 
		{
			if (AlmazAndMoney.LVLGnumDamage > 10) {
				// Turns the multiplier into a reduction percentage truncated by the int cast, e.g.
				// 0.755 gives 100 - 75.5 = 24.5, shown as "-24%".
				BafText.text = "-" + ((int)(100 - (AlmazAndMoney.HPWagMultiplier * 100))) + "% Health Wagon";
				BafImage.enabled = true;

				if (!locked) {
					StartCoroutine ("WaitAndOff");
				}
			}
			if (AlmazAndMoney.LVLGnumDamage <= 10) {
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
	/// Holds locked true for the four seconds so Update starts only one timer per opening.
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
