/*
 * Each frame recomputes the shared AnnaDamage and formats three numbers into labels with K/M/B/T
 * suffixes: the per-level DPS gain, the current damage and the upgrade cost. It also switches the
 * lock sprites and shows an overlay when the player can't afford the upgrade. BuyUpgrade spends
 * coins, or diamonds when AnnaLVLForAlmaz has reached 10. A diamond purchase resets that counter
 * to 1, so after the first cycle nine coin levels are followed by one diamond level. All state
 * lives in static AlmazAndMoney fields shared with other scripts.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnnaUpgradeButton : MonoBehaviour
{
	//Анин Блок
	GameObject AnnaLockedImage;
	GameObject BuyAnnaLockedImage;
	Text AnnaDamageText;
	Text CostAnnaUpgradeText;
	Text AnnaLVLText;
	Text AnnaPlusDPSText;
	Image AnnaCoinImage;
	Image IconAnnaUpgradeButton;
	public Sprite UnlockedLVLUp;
	public Sprite LockedLVLUp;
	public Sprite AlmazSprite;
	public Sprite CoinSprite;
	/// <summary>
	/// True while the next upgrade costs diamonds. Start and BuyUpgrade always set it together with
	/// the sprite so it matches AnnaLVLForAlmaz.
	/// </summary>
	bool AlmazCostActive;
	/// <summary>
	/// Scratch values holding the scaled and rounded number for the K/M/B/T display of damage, cost
	/// and per-level DPS.
	/// </summary>
	double ForBigDamage;
	double ForBigCostUpgrade;
	double ForBigStartDamage;

	//иконка в портрете
	Image AnnaIcon;
	public Sprite LockIcon;
	public Sprite UnlockIcon;

	void Start () 
	{
		AnnaIcon = GameObject.Find ("AnnaIcon").GetComponent<Image> ();
		AnnaLockedImage = GameObject.Find ("AnnaLockedImage");
		BuyAnnaLockedImage = GameObject.Find ("BuyAnnaLockedImage");
		IconAnnaUpgradeButton = gameObject.GetComponent<Image> ();

		//Алмаз или коин при покупке
		AnnaCoinImage = GameObject.Find ("AnnaCoinImage1").GetComponent<Image> ();
		// Restores diamond mode when the shared counter already sits at 10 as this component
		// starts.
		if (AlmazAndMoney.AnnaLVLForAlmaz == 10) 
		{
			//Алмаз
			AnnaCoinImage.sprite = AlmazSprite;
			AlmazCostActive = true;
		}

		//Текст Костов
		CostAnnaUpgradeText = GameObject.Find ("AnnaСostClickUpgradeText").GetComponent<Text> ();
		//Текст Дамага Ани
		AnnaDamageText = GameObject.Find ("AnnaDamageText").GetComponent<Text> ();
		//Текст ЛВЛ
		AnnaLVLText = GameObject.Find ("AnnaLVLText").GetComponent<Text> ();
		//Текст PlusDPS
		AnnaPlusDPSText = GameObject.Find ("AnnaPlusDPSText").GetComponent<Text> ();

	}

	void Update () 
	{
		// Damage grows linearly with level, so level 0 always yields 0 damage.
		AlmazAndMoney.AnnaDamage = AlmazAndMoney.StartAnnaDamage * AlmazAndMoney.LVLAnnaDamage * AlmazAndMoney.DPSMultiplier;


		//PlusDps drop in Icon Upgrade
		if (AlmazAndMoney.StartAnnaDamage * AlmazAndMoney.DPSMultiplier < 1000) 
		{
			// This rounds and writes back StartAnnaDamage itself in the shared state, not the
			// product, before multiplying by DPSMultiplier for display.
			string roundedText = string.Format ("{0:0}", AlmazAndMoney.StartAnnaDamage);
			if (double.TryParse (roundedText, out AlmazAndMoney.StartAnnaDamage)) 
			{
			}
			ForBigStartDamage = AlmazAndMoney.StartAnnaDamage * AlmazAndMoney.DPSMultiplier;
			// Diamond cost at level 10 means the next purchase reaches level 11, the level at
			// which the buff opens, hence "Buff Unlocked" rather than "Buff Upgrade".
			if (AlmazAndMoney.AnnaLVLForAlmaz == 10 && AlmazAndMoney.LVLAnnaDamage == 10) 
			{
				AnnaPlusDPSText.text = "+" + ForBigStartDamage + " DPS   Buff Unlocked";
			} 
			else if (AlmazAndMoney.AnnaLVLForAlmaz == 10) 
			{
				AnnaPlusDPSText.text = "+" + ForBigStartDamage + " DPS   Buff Upgrade";
			} 
			else 
			{
				AnnaPlusDPSText.text = "+" + ForBigStartDamage + " DPS";
			}
		}

		if (AlmazAndMoney.StartAnnaDamage * AlmazAndMoney.DPSMultiplier > 1000 && AlmazAndMoney.StartAnnaDamage * AlmazAndMoney.DPSMultiplier < 1e+6) 
		{
			// Scales into thousands and rounds through a "0.00" string, so 12345 becomes 12.345,
			// then "12.35", then the label "+12.35K DPS".
			ForBigStartDamage = AlmazAndMoney.StartAnnaDamage * AlmazAndMoney.DPSMultiplier / 1000;
			string roundedText = string.Format ("{0:0.00}", ForBigStartDamage);
			if (double.TryParse (roundedText, out ForBigStartDamage)) 
			{
			}
			if (AlmazAndMoney.AnnaLVLForAlmaz == 10 && AlmazAndMoney.LVLAnnaDamage == 10) 
			{
				AnnaPlusDPSText.text = "+" + ForBigStartDamage + "K DPS   Buff Unlocked";
			} 
			else if (AlmazAndMoney.AnnaLVLForAlmaz == 10) 
			{
				AnnaPlusDPSText.text = "+" + ForBigStartDamage + "K DPS   Buff Upgrade";
			} 
			else 
			{
				AnnaPlusDPSText.text = "+" + ForBigStartDamage + "K DPS";
			}
		} 
		else if (AlmazAndMoney.StartAnnaDamage * AlmazAndMoney.DPSMultiplier > 1e+6 && AlmazAndMoney.StartAnnaDamage * AlmazAndMoney.DPSMultiplier < 1e+9) 
		{
			ForBigStartDamage = AlmazAndMoney.StartAnnaDamage * AlmazAndMoney.DPSMultiplier / 1e+6;
			string roundedText = string.Format ("{0:0.00}", ForBigStartDamage);
			if (double.TryParse (roundedText, out ForBigStartDamage)) 
			{
			}
			if (AlmazAndMoney.AnnaLVLForAlmaz == 10 && AlmazAndMoney.LVLAnnaDamage == 10) 
			{
				AnnaPlusDPSText.text = "+" + ForBigStartDamage + "M DPS   Buff Unlocked";
			} 
			else if (AlmazAndMoney.AnnaLVLForAlmaz == 10) 
			{
				AnnaPlusDPSText.text = "+" + ForBigStartDamage + "M DPS   Buff Upgrade";
			} 
			else 
			{
				AnnaPlusDPSText.text = "+" + ForBigStartDamage + "M DPS";
			}
		} 
		else if (AlmazAndMoney.StartAnnaDamage * AlmazAndMoney.DPSMultiplier > 1e+9 && AlmazAndMoney.StartAnnaDamage * AlmazAndMoney.DPSMultiplier < 1e+12) 
		{
			ForBigStartDamage = AlmazAndMoney.StartAnnaDamage * AlmazAndMoney.DPSMultiplier / 1e+9;
			string roundedText = string.Format ("{0:0.00}", ForBigStartDamage);
			if (double.TryParse (roundedText, out ForBigStartDamage)) 
			{
			}
			if (AlmazAndMoney.AnnaLVLForAlmaz == 10 && AlmazAndMoney.LVLAnnaDamage == 10) 
			{
				AnnaPlusDPSText.text = "+" + ForBigStartDamage + "B DPS   Buff Unlocked";
			} 
			else if (AlmazAndMoney.AnnaLVLForAlmaz == 10) 
			{
				AnnaPlusDPSText.text = "+" + ForBigStartDamage + "B DPS   Buff Upgrade";
			} 
			else 
			{
				AnnaPlusDPSText.text = "+" + ForBigStartDamage + "B DPS";
			}
		} 
		else if (AlmazAndMoney.StartAnnaDamage * AlmazAndMoney.DPSMultiplier > 1e+12 && AlmazAndMoney.StartAnnaDamage * AlmazAndMoney.DPSMultiplier < 1e+15) 
		{
			ForBigStartDamage = AlmazAndMoney.StartAnnaDamage * AlmazAndMoney.DPSMultiplier / 1e+12;
			string roundedText = string.Format ("{0:0.00}", ForBigStartDamage);
			if (double.TryParse (roundedText, out ForBigStartDamage)) 
			{
			}
			if (AlmazAndMoney.AnnaLVLForAlmaz == 10 && AlmazAndMoney.LVLAnnaDamage == 10) 
			{
				AnnaPlusDPSText.text = "+" + ForBigStartDamage + "T DPS   Buff Unlocked";
			} 
			else if (AlmazAndMoney.AnnaLVLForAlmaz == 10) 
			{
				AnnaPlusDPSText.text = "+" + ForBigStartDamage + "T DPS   Buff Upgrade";
			} 
			else 
			{
				AnnaPlusDPSText.text = "+" + ForBigStartDamage + "T DPS";
			}
		}
		else if (AlmazAndMoney.StartAnnaDamage * AlmazAndMoney.DPSMultiplier > 1e+15) 
		{
			// Finds the decade i with 10^i ≤ value < 10^(i+1), keeps three significant digits and
			// scales back. For example, 4.5678e16 gives i=16, 456.78 rounds to 457, and the result
			// is 4.57e16.
			for (int i = 15; i < 350; i++) 
			{
				if ((AlmazAndMoney.StartAnnaDamage * AlmazAndMoney.DPSMultiplier >= (System.Math.Pow (10, i))) && (AlmazAndMoney.StartAnnaDamage * AlmazAndMoney.DPSMultiplier < (System.Math.Pow (10, (i + 1))))) 
				{
					ForBigStartDamage = AlmazAndMoney.StartAnnaDamage * AlmazAndMoney.DPSMultiplier / (System.Math.Pow (10, (i - 2)));
					string roundedText = string.Format ("{0:0}", ForBigStartDamage);
					if (double.TryParse (roundedText, out ForBigStartDamage)) 
					{
					}
					ForBigStartDamage = ForBigStartDamage * (System.Math.Pow (10, (i - 2)));
					break;
				}
			}
			if (AlmazAndMoney.AnnaLVLForAlmaz == 10 && AlmazAndMoney.LVLAnnaDamage == 10) 
			{
				// Above the T range no suffix is added, and the value is printed in the double's
				// default string form.
				AnnaPlusDPSText.text = "+" + ForBigStartDamage + " DPS   Buff Unlocked";
			} 
			else if (AlmazAndMoney.AnnaLVLForAlmaz == 10) 
			{
				AnnaPlusDPSText.text = "+" + ForBigStartDamage + " DPS   Buff Upgrade";
			} 
			else 
			{
				AnnaPlusDPSText.text = "+" + ForBigStartDamage + " DPS";
			}
		}

		//дамаг Ани
		if (AlmazAndMoney.AnnaDamage < 1000) 
		{
			// Rounds the shared AnnaDamage to a whole number in place. Other readers of AnnaDamage
			// see the rounded value until the next frame recomputes it.
			string roundedText = string.Format ("{0:0}", AlmazAndMoney.AnnaDamage);
			if (double.TryParse (roundedText, out AlmazAndMoney.AnnaDamage)) 
			{
			}
			AnnaDamageText.text = "" + AlmazAndMoney.AnnaDamage;
		}

		if (AlmazAndMoney.AnnaDamage > 1000 && AlmazAndMoney.AnnaDamage < 1e+6) 
		{
			// Same K scaling as the DPS label, e.g. 2500 damage shows as "2.5K".
			ForBigDamage = AlmazAndMoney.AnnaDamage / 1000;
			string roundedText = string.Format ("{0:0.00}", ForBigDamage);
			if (double.TryParse (roundedText, out ForBigDamage)) 
			{
			}
			AnnaDamageText.text = "" + ForBigDamage + "K";
		} 
		else if (AlmazAndMoney.AnnaDamage > 1e+6 && AlmazAndMoney.AnnaDamage < 1e+9) 
		{
			ForBigDamage = AlmazAndMoney.AnnaDamage / 1e+6;
			string roundedText = string.Format ("{0:0.00}", ForBigDamage);
			if (double.TryParse (roundedText, out ForBigDamage)) 
			{
			}
			AnnaDamageText.text = "" + ForBigDamage + "M";
		} 
		else if (AlmazAndMoney.AnnaDamage > 1e+9 && AlmazAndMoney.AnnaDamage < 1e+12) 
		{
			ForBigDamage = AlmazAndMoney.AnnaDamage / 1e+9;
			string roundedText = string.Format ("{0:0.00}", ForBigDamage);
			if (double.TryParse (roundedText, out ForBigDamage)) 
			{
			}
			AnnaDamageText.text = "" + ForBigDamage + "B";
		} 
		else if (AlmazAndMoney.AnnaDamage > 1e+12 && AlmazAndMoney.AnnaDamage < 1e+15) 
		{
			ForBigDamage = AlmazAndMoney.AnnaDamage / 1e+12;
			string roundedText = string.Format ("{0:0.00}", ForBigDamage);
			if (double.TryParse (roundedText, out ForBigDamage)) 
			{
			}
			AnnaDamageText.text = "" + ForBigDamage + "T";
		} 
		else if (AlmazAndMoney.AnnaDamage > 1e+15) 
		{
			for (int i = 15; i < 350; i++) 
			{
				if ((AlmazAndMoney.AnnaDamage >= (System.Math.Pow (10, i))) && (AlmazAndMoney.AnnaDamage < (System.Math.Pow (10, (i + 1))))) 
				{
					ForBigDamage = AlmazAndMoney.AnnaDamage / (System.Math.Pow (10, (i - 2)));
					string roundedText = string.Format ("{0:0}", ForBigDamage);
					if (double.TryParse (roundedText, out ForBigDamage)) 
					{
					}
					ForBigDamage = ForBigDamage * (System.Math.Pow (10, (i - 2)));
					break;
				}
			}
			AnnaDamageText.text = "" + ForBigDamage;
		}

		// Текст цены upgrade
		if (!AlmazCostActive) 
		{
			//Коины
			if (AlmazAndMoney.CostAnnaUpgrade < 1000) 
			{
				// Rounding writes back into the shared cost, so a cost of 10.7 becomes 11, and
				// BuyUpgrade then charges 11.
				string roundedText = string.Format ("{0:0}", AlmazAndMoney.CostAnnaUpgrade);
				if (double.TryParse (roundedText, out AlmazAndMoney.CostAnnaUpgrade)) 
				{
				}
				CostAnnaUpgradeText.text = "" + AlmazAndMoney.CostAnnaUpgrade;
			}

			if (AlmazAndMoney.CostAnnaUpgrade > 1000 && AlmazAndMoney.CostAnnaUpgrade < 1e+6) 
			{
				ForBigCostUpgrade = AlmazAndMoney.CostAnnaUpgrade / 1000;
				string roundedText = string.Format ("{0:0.00}", ForBigCostUpgrade);
				if (double.TryParse (roundedText, out ForBigCostUpgrade)) 
				{
				}
				CostAnnaUpgradeText.text = "" + ForBigCostUpgrade + "K";
			} 
			else if (AlmazAndMoney.CostAnnaUpgrade > 1e+6 && AlmazAndMoney.CostAnnaUpgrade < 1e+9) 
			{
				ForBigCostUpgrade = AlmazAndMoney.CostAnnaUpgrade / 1e+6;
				string roundedText = string.Format ("{0:0.00}", ForBigCostUpgrade);
				if (double.TryParse (roundedText, out ForBigCostUpgrade)) 
				{
				}
				CostAnnaUpgradeText.text = "" + ForBigCostUpgrade + "M";
			}
			else if (AlmazAndMoney.CostAnnaUpgrade > 1e+9 && AlmazAndMoney.CostAnnaUpgrade < 1e+12) 
			{
				ForBigCostUpgrade = AlmazAndMoney.CostAnnaUpgrade / 1e+9;
				string roundedText = string.Format ("{0:0.00}", ForBigCostUpgrade);
				if (double.TryParse (roundedText, out ForBigCostUpgrade)) 
				{
				}
				CostAnnaUpgradeText.text = "" + ForBigCostUpgrade + "B";
			} 
			else if (AlmazAndMoney.CostAnnaUpgrade > 1e+12 && AlmazAndMoney.CostAnnaUpgrade < 1e+15) 
			{
				ForBigCostUpgrade = AlmazAndMoney.CostAnnaUpgrade / 1e+12;
				string roundedText = string.Format ("{0:0.00}", ForBigCostUpgrade);
				if (double.TryParse (roundedText, out ForBigCostUpgrade)) 
				{
				}
				CostAnnaUpgradeText.text = "" + ForBigCostUpgrade + "T";
			} 
			else if (AlmazAndMoney.CostAnnaUpgrade > 1e+15) 
			{
				for (int i = 15; i < 350; i++) 
				{
					if ((AlmazAndMoney.CostAnnaUpgrade >= (System.Math.Pow (10, i))) && (AlmazAndMoney.CostAnnaUpgrade < (System.Math.Pow (10, (i + 1))))) 
					{
						// Three-significant-digit rounding as above, but only ForBigCostUpgrade is
						// changed; the shared cost keeps its full value.
						ForBigCostUpgrade = AlmazAndMoney.CostAnnaUpgrade / (System.Math.Pow (10, (i - 2)));
						string roundedText = string.Format ("{0:0}", ForBigCostUpgrade);
						if (double.TryParse (roundedText, out ForBigCostUpgrade)) 
						{
						}
						ForBigCostUpgrade = ForBigCostUpgrade * (System.Math.Pow (10, (i - 2)));
						break;
					}
				}
				CostAnnaUpgradeText.text = "" + ForBigCostUpgrade;
			}
		} 
		else 
		{
			//Алмазы
			CostAnnaUpgradeText.text = "" + AlmazAndMoney.CostAlmazAnnaUpgrade;
		}


		//текст уровня наймита
		AnnaLVLText.text = "" + AlmazAndMoney.LVLAnnaDamage;
		// Level 0 means the character has not been bought yet. Any level above it shows the
		// unlocked sprites and removes the lock cover.
		if (AlmazAndMoney.LVLAnnaDamage == 0) 
		{
			IconAnnaUpgradeButton.sprite = LockedLVLUp;
			//иконка в портрете
			AnnaIcon.sprite = LockIcon;
		} 
		else 
		{
			IconAnnaUpgradeButton.sprite = UnlockedLVLUp;
			//иконка в портрете
			AnnaIcon.sprite = UnlockIcon;
			// Runs every frame while unlocked, after the first call has already destroyed the
			// object.
			Destroy (AnnaLockedImage);
		}

		//Buy В алмазах
		if (AlmazAndMoney.AnnaLVLForAlmaz == 10) 
		{
			if (AlmazAndMoney.AlmazCount >= AlmazAndMoney.CostAlmazAnnaUpgrade) 
			{
				BuyAnnaLockedImage.SetActive (false);

			} 
			else 
			{
				BuyAnnaLockedImage.SetActive (true);

			}
		}
		if (AlmazAndMoney.AnnaLVLForAlmaz != 10) 
		{
			if (AlmazAndMoney.MoneyCount >= AlmazAndMoney.CostAnnaUpgrade) 
			{
				BuyAnnaLockedImage.SetActive (false);

			} 
			else 
			{
				BuyAnnaLockedImage.SetActive (true);

			}
		}
	}
	public void BuyUpgrade()
	{
		if (!AlmazCostActive) 
		{
			//В металле
			if (AlmazAndMoney.MoneyCount >= AlmazAndMoney.CostAnnaUpgrade) 
			{
				// Coin purchase: pay the cost, then raise it by 7% for the next level, e.g. 100
				// becomes 107 and then 114.49.
				AlmazAndMoney.MoneyCount = AlmazAndMoney.MoneyCount - AlmazAndMoney.CostAnnaUpgrade;
				AlmazAndMoney.CostAnnaUpgrade = AlmazAndMoney.CostAnnaUpgrade * 1.07f;

				//Точим дамаг если по кнопке
				AlmazAndMoney.LVLAnnaDamage = AlmazAndMoney.LVLAnnaDamage + 1;

				// Going from level 0 to 1 hires the character and adds one to the shared
				// BandCount.
				if (AlmazAndMoney.LVLAnnaDamage == 1) 
				{
					AlmazAndMoney.BandCount++;
				}

				//Алмазный механизм
				AlmazAndMoney.AnnaLVLForAlmaz++;
				// The tenth coin purchase in a cycle switches the next upgrade to diamonds.
				if (AlmazAndMoney.AnnaLVLForAlmaz == 10) 
				{
					//На алмазы
					AnnaCoinImage.sprite = AlmazSprite;
					AlmazCostActive = true;
				}
			}
		} 
		else 
		{
			if (AlmazAndMoney.AlmazCount >= AlmazAndMoney.CostAlmazAnnaUpgrade) 
			{
				AlmazAndMoney.AlmazCount = AlmazAndMoney.AlmazCount - AlmazAndMoney.CostAlmazAnnaUpgrade;
				// Diamond cost rises by one each time, e.g. 1, 2, 3.
				AlmazAndMoney.CostAlmazAnnaUpgrade = AlmazAndMoney.CostAlmazAnnaUpgrade + 1;

				//Точим дамаг
				AlmazAndMoney.LVLAnnaDamage = AlmazAndMoney.LVLAnnaDamage + 1;


				// Every diamond level triples base damage. Only levels 11 through 101 also add
				// 0.01 to ClickPlusDpsMultiplier, the value that the buff tooltip shows as a
				// percentage.
				if (AlmazAndMoney.LVLAnnaDamage > 10 && AlmazAndMoney.LVLAnnaDamage <= 101) 
				{
					//всегда Dps по клику усиливает Dps наймита
					AlmazAndMoney.ClickPlusDpsMultiplier = AlmazAndMoney.ClickPlusDpsMultiplier + 0.01f;
					AlmazAndMoney.StartAnnaDamage = (AlmazAndMoney.StartAnnaDamage * 3);
				} 
				else if (AlmazAndMoney.LVLAnnaDamage > 101) 
				{
					AlmazAndMoney.StartAnnaDamage = (AlmazAndMoney.StartAnnaDamage * 3);
				}

				//Добыча по алмазам
				AlmazAndMoney.AnnaLVLForAlmaz = 1;

				//На таблеточки
				AnnaCoinImage.sprite = CoinSprite;
				AlmazCostActive = false;

			}
		}
	}
}
