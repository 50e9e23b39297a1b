/*
 * Drives Jon's upgrade button through the static game state in AlmazAndMoney. Start finds the
 * scene's UI objects by name and restores diamond-price mode if JonLVLForAlmaz already stands at
 * 10. Each frame, Update recomputes JonDamage from base damage, level and the shared
 * DPSMultiplier. It then rewrites the per-level gain, total damage, price and level labels in
 * abbreviated K/M/B/T form and shows the lock overlay when the current currency cannot cover the
 * price. BuyUpgrade, called from the button, spends coins until JonLVLForAlmaz reaches 10, then
 * one diamond purchase resets it to 1, flipping the AlmazCostActive flag that Update reads.
 */
using UnityEngine;
using UnityEngine.UI;

public class JonUpgradeButton : MonoBehaviour
{
	private GameObject JonLockedImage;
	private GameObject BuyJonLockedImage;

	private Text JonDamageText;
	private Text CostJonUpgradeText;
	private Text JonLVLText;
	private Text JonPlusDPSText;

	private Image JonCoinImage;
	private Image IconJonUpgradeButton;

	public Sprite UnlockedLVLUp;
	public Sprite LockedLVLUp;

	public Sprite AlmazSprite;
	public Sprite CoinSprite;

	/// <summary>
	/// True while the next purchase costs diamonds; Start and BuyUpgrade set it together with the
	/// price icon sprite, so the two change in step.
	/// </summary>
	private bool AlmazCostActive = false;

	/// <summary>
	/// Working values for the scaled figures shown in the labels, recomputed inside Update before
	/// each use.
	/// </summary>
	private double ForBigDamage;
	private double ForBigCostUpgrade;
	private double ForBigStartDamage;

	private Image JonIcon;
	public Sprite LockIcon;
	public Sprite UnlockIcon;

	void Start () {
		JonIcon = GameObject.Find ("JonIcon").GetComponent<Image>();

		JonLockedImage = GameObject.Find ("JonLockedImage");
		BuyJonLockedImage = GameObject.Find ("BuyJonLockedImage");

		IconJonUpgradeButton = gameObject.GetComponent<Image> ();
		JonCoinImage = GameObject.Find ("JonCoinImage1").GetComponent<Image> ();
		// AlmazCostActive starts false on every load, so diamond mode has to be rebuilt from the
		// saved counter here.
		if (AlmazAndMoney.JonLVLForAlmaz == 10) {
			JonCoinImage.sprite = AlmazSprite;
			AlmazCostActive = true;
		}
		CostJonUpgradeText = GameObject.Find ("JonСostClickUpgradeText").GetComponent<Text> ();
		JonDamageText = GameObject.Find ("JonDamageText").GetComponent<Text> ();

		JonLVLText = GameObject.Find ("JonLVLText").GetComponent<Text> ();

		JonPlusDPSText = GameObject.Find ("JonPlusDPSText").GetComponent<Text> ();
	}

	void Update () {
		// Recomputed every frame, so changes to level, base damage or the shared DPSMultiplier
		// (which MihaUpgradeButton raises) appear without any notification.
		AlmazAndMoney.JonDamage = AlmazAndMoney.StartJonDamage * AlmazAndMoney.LVLJonDamage * AlmazAndMoney.DPSMultiplier;

		#region StartJonDamageMetka

		// Below 1000 the gain is shown whole; formatting with "{0:0}" and parsing back rounds
		// StartJonDamage and writes it into the shared static, so this changes game state, not
		// only the text.
		if (AlmazAndMoney.StartJonDamage * AlmazAndMoney.DPSMultiplier < 1000) {
			string roundedText = System.String.Format ("{0:0}", AlmazAndMoney.StartJonDamage);
			if (double.TryParse (roundedText, out AlmazAndMoney.StartJonDamage)) {}
			ForBigStartDamage = AlmazAndMoney.StartJonDamage * AlmazAndMoney.DPSMultiplier;

			// Both counters at 10 means the next purchase is the diamond one that lifts the level
			// to 11; the counter at 10 alone means a later diamond purchase, which triples
			// StartJonDamage in BuyUpgrade.
			if (AlmazAndMoney.JonLVLForAlmaz == 10 && AlmazAndMoney.LVLJonDamage == 10) {
				JonPlusDPSText.text = "+" + ForBigStartDamage + " DPS   Skill Unlocked";
			} else if (AlmazAndMoney.JonLVLForAlmaz == 10) {
				JonPlusDPSText.text = "x3 DPS, Skill Upgrade";
			} else {
				JonPlusDPSText.text = "+" + ForBigStartDamage + " DPS";
			}
		}

		if (AlmazAndMoney.StartJonDamage * AlmazAndMoney.DPSMultiplier > 1000 &&
		    AlmazAndMoney.StartJonDamage * AlmazAndMoney.DPSMultiplier < 1000000) {
			// Each band divides by its power of a thousand and round-trips through "{0:0.00}" to
			// keep two decimals, and the parse drops trailing zeros: 25400 gives 25.4, "25.40",
			// 25.4, shown as "+25.4K DPS".
			ForBigStartDamage = (AlmazAndMoney.StartJonDamage * AlmazAndMoney.DPSMultiplier) / 1000;
			string roundedText = System.String.Format ("{0:0.00}", ForBigStartDamage);
			if (double.TryParse (roundedText, out ForBigStartDamage)) {}

			if (AlmazAndMoney.JonLVLForAlmaz == 10 && AlmazAndMoney.LVLJonDamage == 10) {
				JonPlusDPSText.text = "+" + ForBigStartDamage + "K DPS   Skill Unlocked";
			} else if (AlmazAndMoney.JonLVLForAlmaz == 10) {
				JonPlusDPSText.text = "x3 DPS, Skill Upgrade";
			} else {
				JonPlusDPSText.text = "+" + ForBigStartDamage + "K DPS";
			}
		} else if (AlmazAndMoney.StartJonDamage * AlmazAndMoney.DPSMultiplier > 1000000 && 
		           AlmazAndMoney.StartJonDamage * AlmazAndMoney.DPSMultiplier < 1000000000) {
			ForBigStartDamage = (AlmazAndMoney.StartJonDamage * AlmazAndMoney.DPSMultiplier) / 1000000;
			string roundedText = System.String.Format ("{0:0.00}", ForBigStartDamage);
			if (double.TryParse (roundedText, out ForBigStartDamage)) {}

			if (AlmazAndMoney.JonLVLForAlmaz == 10 && AlmazAndMoney.LVLJonDamage == 10) {
				JonPlusDPSText.text = "+" + ForBigStartDamage + "M DPS   Skill Unlocked";
			} else if (AlmazAndMoney.JonLVLForAlmaz == 10) {
				JonPlusDPSText.text = "x3 DPS, Skill Upgrade";
			} else {
				JonPlusDPSText.text = "+" + ForBigStartDamage + "M DPS";
			}
		} else if (AlmazAndMoney.StartJonDamage * AlmazAndMoney.DPSMultiplier > 1000000000 && 
		           AlmazAndMoney.StartJonDamage * AlmazAndMoney.DPSMultiplier < 1000000000000) {
			ForBigStartDamage = (AlmazAndMoney.StartJonDamage * AlmazAndMoney.DPSMultiplier) / 1000000000;
			string roundedText = System.String.Format ("{0:0.00}", ForBigStartDamage);
			if (double.TryParse (roundedText, out ForBigStartDamage)) {}


			if (AlmazAndMoney.JonLVLForAlmaz == 10 && AlmazAndMoney.LVLJonDamage == 10) {
				JonPlusDPSText.text = "+" + ForBigStartDamage + "B DPS   Skill Unlocked";
			} else if (AlmazAndMoney.JonLVLForAlmaz == 10) {
				JonPlusDPSText.text = "x3 DPS, Skill Upgrade";
			} else {
				JonPlusDPSText.text = "+" + ForBigStartDamage + "B DPS";
			}
		} else if (AlmazAndMoney.StartJonDamage * AlmazAndMoney.DPSMultiplier > 1000000000000 && 
		           AlmazAndMoney.StartJonDamage * AlmazAndMoney.DPSMultiplier < 1000000000000000) {
			ForBigStartDamage = (AlmazAndMoney.StartJonDamage * AlmazAndMoney.DPSMultiplier) / 1000000000000;
			string roundedText = System.String.Format ("{0:0.00}", ForBigStartDamage);
			if (double.TryParse (roundedText, out ForBigStartDamage)) {}

			if (AlmazAndMoney.JonLVLForAlmaz == 10 && AlmazAndMoney.LVLJonDamage == 10) {
				JonPlusDPSText.text = "+" + ForBigStartDamage + "T DPS   Skill Unlocked";
			} else if (AlmazAndMoney.JonLVLForAlmaz == 10) {
				JonPlusDPSText.text = "x3 DPS, Skill Upgrade";
			} else {
				JonPlusDPSText.text = "+" + ForBigStartDamage + "T DPS";
			}
		} else if (AlmazAndMoney.StartJonDamage * AlmazAndMoney.DPSMultiplier > 1000000000000000) {
			// Past the T band the loop finds the decade i with 10^i <= value < 10^(i+1), keeps
			// three significant digits and scales back: 4.567e17 gives i = 17, 456.7, rounded to
			// 457, then 4.57e17, printed in the double's own text form with no suffix.
			for (int i = 15; i < 350; i++) {
				if (AlmazAndMoney.StartJonDamage * AlmazAndMoney.DPSMultiplier >= System.Math.Pow (10, i) && 
				    AlmazAndMoney.StartJonDamage * AlmazAndMoney.DPSMultiplier < System.Math.Pow (10, i + 1)) {
					ForBigStartDamage = (AlmazAndMoney.StartJonDamage * AlmazAndMoney.DPSMultiplier) / System.Math.Pow (10, i - 2);
					string roundedText = System.String.Format ("{0:0}", ForBigStartDamage);
					if (double.TryParse (roundedText, out ForBigStartDamage)) {}
					ForBigStartDamage = ForBigStartDamage * System.Math.Pow (10, i - 2);
					break;
				}
			}

			if (AlmazAndMoney.JonLVLForAlmaz == 10 && AlmazAndMoney.LVLJonDamage == 10) {
				JonPlusDPSText.text = "+" + ForBigStartDamage + " DPS   Skill Unlocked";
			} else if (AlmazAndMoney.JonLVLForAlmaz == 10) {
				JonPlusDPSText.text = "x3 DPS, Skill Upgrade";
			} else {
				JonPlusDPSText.text = "+" + ForBigStartDamage + " DPS";
			}
		}
		#endregion

		#region DamageMetka

		// Total damage uses the same banding, but these lower bounds use >=, so exactly 1000 shows
		// as "1K"; the rounding writes into JonDamage, which the first line of Update recomputes
		// next frame anyway.
		if (AlmazAndMoney.JonDamage < 1000) {
			string roundedText = System.String.Format ("{0:0}", AlmazAndMoney.JonDamage);
			if (double.TryParse (roundedText, out AlmazAndMoney.JonDamage)) {}

			JonDamageText.text = "" + AlmazAndMoney.JonDamage;
		}

		if (AlmazAndMoney.JonDamage >= 1000 && AlmazAndMoney.JonDamage < 1000000) {
			ForBigDamage = AlmazAndMoney.JonDamage / 1000;
			string roundedText = System.String.Format ("{0:0.00}", ForBigDamage);
			if (double.TryParse (roundedText, out ForBigDamage)) {}

			JonDamageText.text = "" + ForBigDamage + "K";
		} else if (AlmazAndMoney.JonDamage >= 1000000 && AlmazAndMoney.JonDamage < 1000000000) {
			ForBigDamage = AlmazAndMoney.JonDamage / 1000000;
			string roundedText = System.String.Format ("{0:0.00}", ForBigDamage);
			if (double.TryParse (roundedText, out ForBigDamage)) {}

			JonDamageText.text = "" + ForBigDamage + "M";
		} else if (AlmazAndMoney.JonDamage >= 1000000000 && AlmazAndMoney.JonDamage < 1000000000000) {
			ForBigDamage = AlmazAndMoney.JonDamage / 1000000000;
			string roundedText = System.String.Format ("{0:0.00}", ForBigDamage);
			if (double.TryParse (roundedText, out ForBigDamage)) {}

			JonDamageText.text = "" + ForBigDamage + "B";
		} else if (AlmazAndMoney.JonDamage >= 1000000000000 && AlmazAndMoney.JonDamage < 1000000000000000) {
			ForBigDamage = AlmazAndMoney.JonDamage / 1000000000000;
			string roundedText = System.String.Format ("{0:0.00}", ForBigDamage);
			if (double.TryParse (roundedText, out ForBigDamage)) {}

			JonDamageText.text = "" + ForBigDamage + "T";
		} else if (AlmazAndMoney.JonDamage >= 1000000000000000) {
			for (int i = 15; i < 350; i++) {
				if (AlmazAndMoney.JonDamage >= System.Math.Pow (10, i) && 
				    AlmazAndMoney.JonDamage < System.Math.Pow (10, i + 1)) {
					ForBigDamage = AlmazAndMoney.JonDamage / System.Math.Pow (10, i - 2);
					string roundedText = System.String.Format ("{0:0}", ForBigDamage);
					if (double.TryParse (roundedText, out ForBigDamage)) {}
					ForBigDamage = ForBigDamage * System.Math.Pow (10, i - 2);
					break;
				}
			}

			JonDamageText.text = "" + ForBigDamage;
		}

		#endregion

		#region CostUpgrade

		// In diamond mode the diamond price is shown unformatted; the coin price goes through the
		// same banding as the damage.
		if (!AlmazCostActive) {
			if (AlmazAndMoney.CostJonUpgrade < 1000) {
				string roundedText = System.String.Format ("{0:0}", AlmazAndMoney.CostJonUpgrade);
				// Rounding writes back into CostJonUpgrade, so after one frame BuyUpgrade compares
				// and subtracts the whole-number price.
				if (double.TryParse (roundedText, out AlmazAndMoney.CostJonUpgrade)) {}
				CostJonUpgradeText.text = "" + AlmazAndMoney.CostJonUpgrade;
			}

			if (AlmazAndMoney.CostJonUpgrade > 1000 && AlmazAndMoney.CostJonUpgrade < 1000000) {
				ForBigCostUpgrade = AlmazAndMoney.CostJonUpgrade / 1000;
				string roundedText = System.String.Format ("{0:0.00}", ForBigCostUpgrade);
				if (double.TryParse (roundedText, out ForBigCostUpgrade)) {}
				CostJonUpgradeText.text = "" + ForBigCostUpgrade + "K";
			} else if (AlmazAndMoney.CostJonUpgrade > 1000000 && AlmazAndMoney.CostJonUpgrade < 1000000000) {
				ForBigCostUpgrade = AlmazAndMoney.CostJonUpgrade / 1000000;
				string roundedText = System.String.Format ("{0:0.00}", ForBigCostUpgrade);
				if (double.TryParse (roundedText, out ForBigCostUpgrade)) {}
				CostJonUpgradeText.text = "" + ForBigCostUpgrade + "M";
			} else if (AlmazAndMoney.CostJonUpgrade > 1000000000 && AlmazAndMoney.CostJonUpgrade < 1000000000000) {
				ForBigCostUpgrade = AlmazAndMoney.CostJonUpgrade / 1000000000;
				string roundedText = System.String.Format ("{0:0.00}", ForBigCostUpgrade);
				if (double.TryParse (roundedText, out ForBigCostUpgrade)) {}
				CostJonUpgradeText.text = "" + ForBigCostUpgrade + "B";
			} else if (AlmazAndMoney.CostJonUpgrade > 1000000000000 && AlmazAndMoney.CostJonUpgrade < 1000000000000000) {
				ForBigCostUpgrade = AlmazAndMoney.CostJonUpgrade / 1000000000000;
				string roundedText = System.String.Format ("{0:0.00}", ForBigCostUpgrade);
				if (double.TryParse (roundedText, out ForBigCostUpgrade)) {}
				CostJonUpgradeText.text = "" + ForBigCostUpgrade + "T";
			} else if (AlmazAndMoney.CostJonUpgrade > 1000000000000000) {
				for (int i = 15; i < 350; i++) {
					if (AlmazAndMoney.CostJonUpgrade >= System.Math.Pow (10, i) && 
					    AlmazAndMoney.CostJonUpgrade < System.Math.Pow (10, i + 1)) {
						ForBigCostUpgrade = AlmazAndMoney.CostJonUpgrade / System.Math.Pow (10, i - 2);
						string roundedText = System.String.Format ("{0:0}", ForBigCostUpgrade);
						if (double.TryParse (roundedText, out ForBigCostUpgrade)) {}
						ForBigCostUpgrade = ForBigCostUpgrade * System.Math.Pow (10, i - 2);
						break;
					}
				}
				CostJonUpgradeText.text = "" + ForBigCostUpgrade;
			}
		} else {
			CostJonUpgradeText.text = "" + AlmazAndMoney.CostAlmazJonUpgrade;
		}

		#endregion

		#region LVLMetka

		JonLVLText.text = "" + AlmazAndMoney.LVLJonDamage;

		// Level 0 means not yet bought; any higher level swaps in the unlocked sprites and
		// destroys the locked overlay, which repeats every frame.
		if (AlmazAndMoney.LVLJonDamage == 0) {
			IconJonUpgradeButton.sprite = LockedLVLUp;
			JonIcon.sprite = LockIcon;
		} else {
			IconJonUpgradeButton.sprite = UnlockedLVLUp;
			JonIcon.sprite = UnlockIcon;
			Destroy (JonLockedImage);
		}
		#endregion

		// Picks the currency from JonLVLForAlmaz, which BuyUpgrade keeps in step with
		// AlmazCostActive.
		if (AlmazAndMoney.JonLVLForAlmaz == 10) {
			if (AlmazAndMoney.AlmazCount >= AlmazAndMoney.CostAlmazJonUpgrade) {
				BuyJonLockedImage.SetActive (false);
			} else {
				BuyJonLockedImage.SetActive (true);
			}
		} else if (AlmazAndMoney.JonLVLForAlmaz != 10) {
			if (AlmazAndMoney.MoneyCount >= AlmazAndMoney.CostJonUpgrade) {
				BuyJonLockedImage.SetActive (false);
			} else {
				BuyJonLockedImage.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Does nothing when the balance is short; otherwise takes either the coin path or the diamond
	/// path, chosen by AlmazCostActive.
	/// </summary>
	public void BuyUpgrade () {
		if (!AlmazCostActive) {
			if (AlmazAndMoney.MoneyCount >= AlmazAndMoney.CostJonUpgrade) {
				AlmazAndMoney.MoneyCount -= AlmazAndMoney.CostJonUpgrade;
				// The price grows by about 20% per coin purchase, e.g. 100 becomes 120; the float
				// literal is widened to double.
				AlmazAndMoney.CostJonUpgrade *= 1.20000005f;
				AlmazAndMoney.LVLJonDamage ++;

				// Only the purchase that lifts the level from 0 to 1 raises BandCount.
				if (AlmazAndMoney.LVLJonDamage == 1) {
					AlmazAndMoney.BandCount++;
				}

				AlmazAndMoney.JonLVLForAlmaz ++;

				// The tenth coin purchase in a cycle switches the next price and the icon to
				// diamonds.
				if (AlmazAndMoney.JonLVLForAlmaz == 10) {
					JonCoinImage.sprite = AlmazSprite;
					AlmazCostActive = true;
				}
			}
		} else if (AlmazCostActive) {
			if (AlmazAndMoney.AlmazCount >= AlmazAndMoney.CostAlmazJonUpgrade) {
				AlmazAndMoney.AlmazCount -= AlmazAndMoney.CostAlmazJonUpgrade;
				// The diamond price rises by one each time, and resetting JonLVLForAlmaz to 1
				// means nine coin purchases come before the next diamond one.
				AlmazAndMoney.CostAlmazJonUpgrade ++;
				AlmazAndMoney.LVLJonDamage ++;
				AlmazAndMoney.JonLVLForAlmaz = 1;
				// If both counters start at 0, the first diamond purchase lands on level 11 and
				// adds 50; later ones (levels 21, 31, ...) add 5 and triple StartJonDamage.
				if (AlmazAndMoney.LVLJonDamage == 11) {
					AlmazAndMoney.SkillMultiplierBigClickDamage += 50;
				} else if (AlmazAndMoney.LVLJonDamage > 10) {
					AlmazAndMoney.SkillMultiplierBigClickDamage += 5;
					AlmazAndMoney.StartJonDamage *= 3;
				}

				JonCoinImage.sprite = CoinSprite;
				AlmazCostActive = false;
			}
		}
	}
}
