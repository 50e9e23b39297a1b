/*
 * Drives Miha's upgrade button, which is priced only in diamonds and feeds the shared
 * AlmazAndMoney state. Start finds the UI objects by name and sets the price icon to the diamond
 * sprite. Each frame, Update recomputes MihaDamage and writes the gain, damage, price and level
 * labels with the same K/M/B/T abbreviation as JonUpgradeButton. It also shows the lock overlay
 * while diamonds fall short. BuyUpgrade spends diamonds for a level and raises DPSMultiplier by 5,
 * which scales every damage figure built from it, Jon's included.
 */
using UnityEngine;
using UnityEngine.UI;

public class MihaUpgradeButton : MonoBehaviour
{
	private GameObject MihaLockedImage;
	private GameObject BuyMihaLockedImage;

	private Text MihaDamageText;
	private Text CostMihaUpgradeText;
	private Text MihaLVLText;
	private Text MihaPlusDPSText;

	private Image MihaCoinImage;
	private Image IconMihaUpgradeButton;

	public Sprite UnlockedLVLUp;
	public Sprite LockedLVLUp;

	public Sprite AlmazSprite;
	public Sprite CoinSprite;

	private double ForBigDamage;
	private double ForBigCostUpgrade;
	private double ForBigStartDamage;

	private Image MihaIcon;
	public Sprite LockIcon;
	public Sprite UnlockIcon;

	void Start () {
		MihaIcon = GameObject.Find ("MihaIcon").GetComponent<Image>();
		MihaLockedImage = GameObject.Find ("MihaLockedImage");
		BuyMihaLockedImage = GameObject.Find ("BuyMihaLockedImage");

		IconMihaUpgradeButton = gameObject.GetComponent<Image> ();
		MihaCoinImage = GameObject.Find ("MihaCoinImage1").GetComponent<Image> ();
		// There is no coin mode here, so the icon is set once and BuyUpgrade only reassigns the
		// same sprite.
		MihaCoinImage.sprite = AlmazSprite;
		CostMihaUpgradeText = GameObject.Find ("MihaСostClickUpgradeText").GetComponent<Text> ();
		MihaDamageText = GameObject.Find ("MihaDamageText").GetComponent<Text> ();

		MihaLVLText = GameObject.Find ("MihaLVLText").GetComponent<Text> ();

		MihaPlusDPSText = GameObject.Find ("MihaPlusDPSText").GetComponent<Text> ();
	}

	void Update () {
		// Each purchase raises both LVLMihaDamage and DPSMultiplier, so MihaDamage grows with
		// their product, not with the level alone.
		AlmazAndMoney.MihaDamage = AlmazAndMoney.StartMihaDamage * AlmazAndMoney.LVLMihaDamage * AlmazAndMoney.DPSMultiplier;

		#region StartMihaDamageMetka

		// The "{0:0}" round-trip writes a rounded StartMihaDamage back into the shared static; the
		// suffix depends only on the level: "Buff Unlocked" at 0, "Buff Upgrade" above.
		if (AlmazAndMoney.StartMihaDamage * AlmazAndMoney.DPSMultiplier < 1000) {
			string roundedText = System.String.Format ("{0:0}", AlmazAndMoney.StartMihaDamage);
			if (double.TryParse (roundedText, out AlmazAndMoney.StartMihaDamage)) {}
			ForBigStartDamage = AlmazAndMoney.StartMihaDamage * AlmazAndMoney.DPSMultiplier;

			if (AlmazAndMoney.LVLMihaDamage == 0) {
				MihaPlusDPSText.text = "+" + ForBigStartDamage + " DPS Buff Unlocked";
			} else {
				MihaPlusDPSText.text = "+" + ForBigStartDamage + " DPS Buff Upgrade";
			}
		}

		if (AlmazAndMoney.StartMihaDamage * AlmazAndMoney.DPSMultiplier > 1000 &&
			AlmazAndMoney.StartMihaDamage * AlmazAndMoney.DPSMultiplier < 1000000) {
			// Two-decimal banding as in the other bands: 3200000 falls in the M band, giving 3.2,
			// "3.20", 3.2, shown as "+3.2M DPS Buff ...".
			ForBigStartDamage = (AlmazAndMoney.StartMihaDamage * AlmazAndMoney.DPSMultiplier) / 1000;
			string roundedText = System.String.Format ("{0:0.00}", ForBigStartDamage);
			if (double.TryParse (roundedText, out ForBigStartDamage)) {}

			if (AlmazAndMoney.LVLMihaDamage == 0) {
				MihaPlusDPSText.text = "+" + ForBigStartDamage + "K DPS Buff Unlocked";
			} else {
				MihaPlusDPSText.text = "+" + ForBigStartDamage + "K DPS Buff Upgrade";
			}
		} else if (AlmazAndMoney.StartMihaDamage * AlmazAndMoney.DPSMultiplier > 1000000 && 
			AlmazAndMoney.StartMihaDamage * AlmazAndMoney.DPSMultiplier < 1000000000) {
			ForBigStartDamage = (AlmazAndMoney.StartMihaDamage * AlmazAndMoney.DPSMultiplier) / 1000000;
			string roundedText = System.String.Format ("{0:0.00}", ForBigStartDamage);
			if (double.TryParse (roundedText, out ForBigStartDamage)) {}

			if (AlmazAndMoney.LVLMihaDamage == 0) {
				MihaPlusDPSText.text = "+" + ForBigStartDamage + "M DPS Buff Unlocked";
			} else {
				MihaPlusDPSText.text = "+" + ForBigStartDamage + "M DPS Buff Upgrade";
			}
		} else if (AlmazAndMoney.StartMihaDamage * AlmazAndMoney.DPSMultiplier > 1000000000 && 
			AlmazAndMoney.StartMihaDamage * AlmazAndMoney.DPSMultiplier < 1000000000000) {
			ForBigStartDamage = (AlmazAndMoney.StartMihaDamage * AlmazAndMoney.DPSMultiplier) / 1000000000;
			string roundedText = System.String.Format ("{0:0.00}", ForBigStartDamage);
			if (double.TryParse (roundedText, out ForBigStartDamage)) {}


			if (AlmazAndMoney.LVLMihaDamage == 0) {
				MihaPlusDPSText.text = "+" + ForBigStartDamage + "B DPS Buff Unlocked";
			} else {
				MihaPlusDPSText.text = "+" + ForBigStartDamage + "B DPS Buff Upgrade";
			}
		} else if (AlmazAndMoney.StartMihaDamage * AlmazAndMoney.DPSMultiplier > 1000000000000 && 
			AlmazAndMoney.StartMihaDamage * AlmazAndMoney.DPSMultiplier < 1000000000000000) {
			ForBigStartDamage = (AlmazAndMoney.StartMihaDamage * AlmazAndMoney.DPSMultiplier) / 1000000000000;
			string roundedText = System.String.Format ("{0:0.00}", ForBigStartDamage);
			if (double.TryParse (roundedText, out ForBigStartDamage)) {}

			if (AlmazAndMoney.LVLMihaDamage == 0) {
				MihaPlusDPSText.text = "+" + ForBigStartDamage + "T DPS Buff Unlocked";
			} else {
				MihaPlusDPSText.text = "+" + ForBigStartDamage + "T DPS Buff Upgrade";
			}
		} else if (AlmazAndMoney.StartMihaDamage * AlmazAndMoney.DPSMultiplier > 1000000000000000) {
			// Keeps three significant digits: finds the decade i, divides by 10^(i-2), rounds to a
			// whole number and multiplies back.
			for (int i = 15; i < 350; i++) {
				if (AlmazAndMoney.StartMihaDamage * AlmazAndMoney.DPSMultiplier >= System.Math.Pow (10, i) && 
					AlmazAndMoney.StartMihaDamage * AlmazAndMoney.DPSMultiplier < System.Math.Pow (10, i + 1)) {
					ForBigStartDamage = (AlmazAndMoney.StartMihaDamage * AlmazAndMoney.DPSMultiplier) / System.Math.Pow (10, i - 2);
					string roundedText = System.String.Format ("{0:0}", ForBigStartDamage);
					if (double.TryParse (roundedText, out ForBigStartDamage)) {}
					ForBigStartDamage = ForBigStartDamage * System.Math.Pow (10, i - 2);
					break;
				}
			}

			if (AlmazAndMoney.LVLMihaDamage == 0) {
				MihaPlusDPSText.text = "+" + ForBigStartDamage + " DPS Buff Unlocked";
			} else {
				MihaPlusDPSText.text = "+" + ForBigStartDamage + " DPS Buff Upgrade";
			}
		}
		#endregion

		#region DamageMetka

		// The rounded value is written into MihaDamage, which the first line of Update recomputes
		// next frame.
		if (AlmazAndMoney.MihaDamage < 1000) {
			string roundedText = System.String.Format ("{0:0}", AlmazAndMoney.MihaDamage);
			if (double.TryParse (roundedText, out AlmazAndMoney.MihaDamage)) {}

			MihaDamageText.text = "" + AlmazAndMoney.MihaDamage;
		}

		if (AlmazAndMoney.MihaDamage > 1000 && AlmazAndMoney.MihaDamage < 1000000) {
			ForBigDamage = AlmazAndMoney.MihaDamage / 1000;
			string roundedText = System.String.Format ("{0:0.00}", ForBigDamage);
			if (double.TryParse (roundedText, out ForBigDamage)) {}

			MihaDamageText.text = "" + ForBigDamage + "K";
		} else if (AlmazAndMoney.MihaDamage > 1000000 && AlmazAndMoney.MihaDamage < 1000000000) {
			ForBigDamage = AlmazAndMoney.MihaDamage / 1000000;
			string roundedText = System.String.Format ("{0:0.00}", ForBigDamage);
			if (double.TryParse (roundedText, out ForBigDamage)) {}

			MihaDamageText.text = "" + ForBigDamage + "M";
		} else if (AlmazAndMoney.MihaDamage > 1000000000 && AlmazAndMoney.MihaDamage < 1000000000000) {
			ForBigDamage = AlmazAndMoney.MihaDamage / 1000000000;
			string roundedText = System.String.Format ("{0:0.00}", ForBigDamage);
			if (double.TryParse (roundedText, out ForBigDamage)) {}

			MihaDamageText.text = "" + ForBigDamage + "B";
		} else if (AlmazAndMoney.MihaDamage > 1000000000000 && AlmazAndMoney.MihaDamage < 1000000000000000) {
			ForBigDamage = AlmazAndMoney.MihaDamage / 1000000000000;
			string roundedText = System.String.Format ("{0:0.00}", ForBigDamage);
			if (double.TryParse (roundedText, out ForBigDamage)) {}

			MihaDamageText.text = "" + ForBigDamage + "T";
		} else if (AlmazAndMoney.MihaDamage > 1000000000000000) {
			for (int i = 15; i < 350; i++) {
				if (AlmazAndMoney.MihaDamage >= System.Math.Pow (10, i) && 
					AlmazAndMoney.MihaDamage < System.Math.Pow (10, i + 1)) {
					ForBigDamage = AlmazAndMoney.MihaDamage / System.Math.Pow (10, i - 2);
					string roundedText = System.String.Format ("{0:0}", ForBigDamage);
					if (double.TryParse (roundedText, out ForBigDamage)) {}
					ForBigDamage = ForBigDamage * System.Math.Pow (10, i - 2);
					break;
				}
			}

			MihaDamageText.text = "" + ForBigDamage;
		}

		#endregion

		#region CostUpgrade

		// The diamond price is shown as is, without K/M banding.
		CostMihaUpgradeText.text = "" + AlmazAndMoney.CostAlmazMihaUpgrade;
		#endregion


		#region LVLMetka

		MihaLVLText.text = "" + AlmazAndMoney.LVLMihaDamage;

		// Level 0 keeps the locked sprites; any purchase switches to the unlocked ones and
		// destroys the locked overlay.
		if (AlmazAndMoney.LVLMihaDamage == 0) {
			IconMihaUpgradeButton.sprite = LockedLVLUp;
			MihaIcon.sprite = LockIcon;
		} else {
			IconMihaUpgradeButton.sprite = UnlockedLVLUp;
			MihaIcon.sprite = UnlockIcon;
			Destroy (MihaLockedImage);
		}
		#endregion

		// The overlay hides exactly when BuyUpgrade's own condition would let a purchase through.
		if (AlmazAndMoney.AlmazCount >= AlmazAndMoney.CostAlmazMihaUpgrade) {
			BuyMihaLockedImage.SetActive (false);
		} else {
			BuyMihaLockedImage.SetActive (true);
		}
	}

	/// <summary>
	/// Does nothing when diamonds are short; CostAlmazMihaUpgrade is not changed by a purchase
	/// here.
	/// </summary>
	public void BuyUpgrade () {
		if (AlmazAndMoney.AlmazCount >= AlmazAndMoney.CostAlmazMihaUpgrade) {
			AlmazAndMoney.AlmazCount -= AlmazAndMoney.CostAlmazMihaUpgrade;
			AlmazAndMoney.LVLMihaDamage ++;
			// DPSMultiplier is shared, so this also raises JonDamage and the gain labels on
			// JonUpgradeButton from their next frame.
			AlmazAndMoney.DPSMultiplier += 5;
			MihaCoinImage.sprite = AlmazSprite;
		}
	}
}
