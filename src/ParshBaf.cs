/*
 * Toggles a gold-drop skill tooltip. From level 11 it shows the drop bonus and skill duration from
 * shared state, and WaitAndOff hides it after four seconds, or Update stops that timer when the
 * player closes it sooner.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ParshBaf : MonoBehaviour 
{
	Text BafText;
	Image BafImage;
	bool open = false;
	bool locked = false;

	void Start () 
	{
		BafText = gameObject.GetComponentInChildren<Text> ();
		BafImage = GameObject.Find ("BafParshImage").GetComponent<Image> ();
		BafImage.enabled = false;
	}

	void Update () 
	{
		if (open) 
		{
			if (AlmazAndMoney.LVLParshDamage > 10) {
				// Each unit of PlusGoldDrop counts as 50%, so 2 reads "+100% gold drop", followed
				// by the skill duration in seconds.
				BafText.text = "+" + (AlmazAndMoney.PlusGoldDrop * 50) + "% gold drop               " + AlmazAndMoney.TimeActiveGoldDropSkill + " sec duration of Skill";
				BafImage.enabled = true;

				if (!locked) {
					StartCoroutine ("WaitAndOff");
				}
			}
			if (AlmazAndMoney.LVLParshDamage <= 10) {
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
	/// locked stays true for the whole wait, so only one timer runs per opening.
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
