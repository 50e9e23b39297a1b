/*
 * Drives one character's upgrade button. Each frame it rebuilds the character's total damage in
 * the shared AlmazAndMoney statics, writes the per-level gain, total damage, upgrade cost and
 * level to text labels, and swaps the lock sprites and the overlay that shows when a purchase
 * can't be afforded. Values below 1000 are shown whole, values up to 1e15 with two decimals and a
 * K, M, B or T suffix, and anything larger is rounded to three significant digits. BuyUpgrade,
 * wired to the button, charges coins for nine steps and almaz for the tenth, tracked by
 * BobLVLForAlmaz and mirrored in AlmazCostActive.
 */
using UnityEngine;
using UnityEngine.UI;

public class BobUpgradeButton : MonoBehaviour
{  
    //for locked image
    private GameObject BobLockedImage;
    /// <summary>
    /// Overlay that is shown while the balance in the current step's currency is below that step's
    /// cost, and hidden once it covers it.
    /// </summary>
    private GameObject BuyBobLockedImage;
    private Text BobDamageText;
    private Text CostBobUpgradeText;
    private Text BobLVLText;
    private Text BobPlusDPSText;
    private Image BobCoinImage;
    private Image IconBobUpgradeButton;
    public Sprite UnlockedLVLUp;
    public Sprite LockedLVLUp;
    //for money to almaz swap
    public Sprite AlmazSprite;
    public Sprite CoinSprite;
    /// <summary>
    /// True while the next purchase costs almaz. Start and BuyUpgrade set it when BobLVLForAlmaz
    /// reaches 10, and an almaz purchase clears it. It decides which cost Update shows and which
    /// currency BuyUpgrade charges.
    /// </summary>
    private bool AlmazCostActive;
    /// <summary>
    /// Scaled display values kept between frames; in the top range, a value that matches no
    /// exponent in the loop keeps the number from an earlier frame.
    /// </summary>
    private double ForBigDamage;
    private double ForBigCostUpgrade;
    private double ForBigStartDamage;
    private Image BobIcon;
    public Sprite LockIcon;
    public Sprite UnlockIcon;
    void Start()
    {
        // Every label and image is looked up by its scene name, so each named object must exist
        // when this component starts.
        BobIcon = GameObject.Find("BobIcon").GetComponent<Image>();
        BobLockedImage = GameObject.Find("BobLockedImage");       
        BuyBobLockedImage = GameObject.Find("BuyBobLockedImage");            
        IconBobUpgradeButton = gameObject.GetComponent<Image>();
        BobCoinImage = GameObject.Find("BobCoinImage1").GetComponent<Image>();
        // If the shared counter is already at 10 when the scene starts, the almaz icon and
        // almaz-cost mode are restored before any purchase.
        if (AlmazAndMoney.BobLVLForAlmaz == 10)
        {
            BobCoinImage.sprite = AlmazSprite;
            AlmazCostActive = true;
        }
        CostBobUpgradeText = GameObject.Find("BobСostClickUpgradeText").GetComponent<Text>();
        BobDamageText = GameObject.Find("BobDamageText").GetComponent<Text>();
        BobLVLText = GameObject.Find("BobLVLText").GetComponent<Text>();
        BobPlusDPSText = GameObject.Find("BobPlusDPSText").GetComponent<Text>();
    }


    void Update()
    {
        // Total damage is rebuilt from its three factors every frame, so changes made by
        // BuyUpgrade or other code show on the next frame; base 5, level 4 and multiplier 2 give
        // 40.
        AlmazAndMoney.BobDamage = AlmazAndMoney.StartBobDamage * AlmazAndMoney.LVLBobDamage * AlmazAndMoney.DPSMultiplier;


        // The DPS label shows the gain from one level, base damage times multiplier without the
        // level factor, followed by a buff note.
        if ((AlmazAndMoney.StartBobDamage * AlmazAndMoney.DPSMultiplier) < 1000)
        {
            var FormatStartBobDamage = string.Format("{0:0}", AlmazAndMoney.StartBobDamage);
            // Rounds the stored base damage itself to a whole number by formatting and parsing it
            // back, so a base of 2.6 becomes 3 in AlmazAndMoney and every later product uses 3.
            double.TryParse(FormatStartBobDamage, out AlmazAndMoney.StartBobDamage);
            ForBigStartDamage = AlmazAndMoney.StartBobDamage * AlmazAndMoney.DPSMultiplier;
            // Both counters at 10 add "Buff Unlocked", only the coin-cycle counter at 10 adds
            // "Buff Upgrade", and otherwise no note is added.
            if (AlmazAndMoney.BobLVLForAlmaz == 10 && AlmazAndMoney.LVLBobDamage == 10) BobPlusDPSText.text = "+" + ForBigStartDamage + " DPS   Buff Unlocked";
            else if (AlmazAndMoney.BobLVLForAlmaz == 10) BobPlusDPSText.text = "+" + ForBigStartDamage + " DPS   Buff Upgrade";
            else BobPlusDPSText.text = "+" + ForBigStartDamage + " DPS";
        }
        // Each branch includes its lower bound, so a value of exactly 1000, 1e6, 1e9, 1e12 or 1e15
        // shows in the branch that it starts.
        if ((AlmazAndMoney.StartBobDamage * AlmazAndMoney.DPSMultiplier) >= 1000 && (AlmazAndMoney.StartBobDamage * AlmazAndMoney.DPSMultiplier) < 1000000)
        {
            // Scales to thousands and keeps two decimals through a format-and-parse round trip,
            // which also drops trailing zeros: 1500 becomes 1.5 and the label reads +1.5K DPS.
            // Unlike the branch below 1000, this leaves the stored base damage unchanged.
            ForBigStartDamage = (AlmazAndMoney.StartBobDamage * AlmazAndMoney.DPSMultiplier) / Mathf.Pow(10, 3);
            var FormatStartBobDamage = string.Format("{0:0.00}", ForBigStartDamage);
            double.TryParse(FormatStartBobDamage, out ForBigStartDamage);
            if (AlmazAndMoney.BobLVLForAlmaz == 10 && AlmazAndMoney.LVLBobDamage == 10) BobPlusDPSText.text = "+" + ForBigStartDamage + "K DPS   Buff Unlocked";
            else if (AlmazAndMoney.BobLVLForAlmaz == 10) BobPlusDPSText.text = "+" + ForBigStartDamage + "K DPS   Buff Upgrade";
            else BobPlusDPSText.text = "+" + ForBigStartDamage + "K DPS";
        }
        else if ((AlmazAndMoney.StartBobDamage * AlmazAndMoney.DPSMultiplier) >= 1000000 && (AlmazAndMoney.StartBobDamage * AlmazAndMoney.DPSMultiplier) < 1000000000)
        {
            ForBigStartDamage = (AlmazAndMoney.StartBobDamage * AlmazAndMoney.DPSMultiplier) / Mathf.Pow(10, 6);
            var FormatStartBobDamage = string.Format("{0:0.00}", ForBigStartDamage);
            double.TryParse(FormatStartBobDamage, out ForBigStartDamage);
            if (AlmazAndMoney.BobLVLForAlmaz == 10 && AlmazAndMoney.LVLBobDamage == 10) BobPlusDPSText.text = "+" + ForBigStartDamage + "M DPS   Buff Unlocked";
            else if (AlmazAndMoney.BobLVLForAlmaz == 10) BobPlusDPSText.text = "+" + ForBigStartDamage + "M DPS   Buff Upgrade";
            else BobPlusDPSText.text = "+" + ForBigStartDamage + "M DPS";
        }
        else if ((AlmazAndMoney.StartBobDamage * AlmazAndMoney.DPSMultiplier) >= 1000000000 && (AlmazAndMoney.StartBobDamage * AlmazAndMoney.DPSMultiplier) < 1000000000000)
        {
            ForBigStartDamage = (AlmazAndMoney.StartBobDamage * AlmazAndMoney.DPSMultiplier) / Mathf.Pow(10, 9);
            var FormatStartBobDamage = string.Format("{0:0.00}", ForBigStartDamage);
            double.TryParse(FormatStartBobDamage, out ForBigStartDamage);
            if (AlmazAndMoney.BobLVLForAlmaz == 10 && AlmazAndMoney.LVLBobDamage == 10) BobPlusDPSText.text = "+" + ForBigStartDamage + "B DPS   Buff Unlocked";
            else if (AlmazAndMoney.BobLVLForAlmaz == 10) BobPlusDPSText.text = "+" + ForBigStartDamage + "B DPS   Buff Upgrade";
            else BobPlusDPSText.text = "+" + ForBigStartDamage + "B DPS";
        }
        else if ((AlmazAndMoney.StartBobDamage * AlmazAndMoney.DPSMultiplier) >= 1000000000000 && (AlmazAndMoney.StartBobDamage * AlmazAndMoney.DPSMultiplier) < 1000000000000000)
        {
            ForBigStartDamage = (AlmazAndMoney.StartBobDamage * AlmazAndMoney.DPSMultiplier) / 1e12;
            var FormatStartBobDamage = string.Format("{0:0.00}", ForBigStartDamage);
            double.TryParse(FormatStartBobDamage, out ForBigStartDamage);
            if (AlmazAndMoney.BobLVLForAlmaz == 10 && AlmazAndMoney.LVLBobDamage == 10) BobPlusDPSText.text = "+" + ForBigStartDamage + "T DPS   Buff Unlocked";
            else if (AlmazAndMoney.BobLVLForAlmaz == 10) BobPlusDPSText.text = "+" + ForBigStartDamage + "T DPS   Buff Upgrade";
            else BobPlusDPSText.text = "+" + ForBigStartDamage + "T DPS";
        }
        else if ((AlmazAndMoney.StartBobDamage * AlmazAndMoney.DPSMultiplier) >= 1000000000000000)
        {
            // Finds the exponent i with 10^i <= value < 10^(i+1) and divides by 10^(i-2), so three
            // digits sit before the point, then rounds and scales back. For 4.5678e16, i is 16,
            // 456.78 rounds to 457, and the result is 457e14. Exponents up to 349 cover the whole
            // finite double range.
            for (int i = 15; i < 350; i++)
            {
                if ((AlmazAndMoney.StartBobDamage * AlmazAndMoney.DPSMultiplier) >= System.Math.Pow(10, i) && (AlmazAndMoney.StartBobDamage * AlmazAndMoney.DPSMultiplier) < System.Math.Pow(10, i + 1))
                {
                    ForBigStartDamage = (AlmazAndMoney.StartBobDamage * AlmazAndMoney.DPSMultiplier) / System.Math.Pow(10, i - 2); //means 1abc
                    var FormatStartBobDamage = string.Format("{0:0}", ForBigStartDamage); //integer 1abc
                    double.TryParse(FormatStartBobDamage, out ForBigStartDamage);
                    ForBigStartDamage = ForBigStartDamage * System.Math.Pow(10, i - 2); //Should be 1abc000...
                    break;
                }
            }
            // No suffix is added here; the label uses the default double-to-string form of the
            // rounded value.
            if (AlmazAndMoney.BobLVLForAlmaz == 10 && AlmazAndMoney.LVLBobDamage == 10) BobPlusDPSText.text = "+" + ForBigStartDamage + " DPS   Buff Unlocked";
            else if (AlmazAndMoney.BobLVLForAlmaz == 10) BobPlusDPSText.text = "+" + ForBigStartDamage + " DPS   Buff Upgrade";
            else BobPlusDPSText.text = "+" + ForBigStartDamage + " DPS";
        }


        // Total damage uses the same ranges as the per-level gain. Below 1000 the shared BobDamage
        // is itself rounded to a whole number, which holds only until the top of the next Update
        // recomputes it.
        if (AlmazAndMoney.BobDamage < 1000)
        {
            var FormatBobDamage = string.Format("{0:0}", AlmazAndMoney.BobDamage);
            double.TryParse(FormatBobDamage, out AlmazAndMoney.BobDamage);
            BobDamageText.text = string.Empty + AlmazAndMoney.BobDamage;
        }
        if (AlmazAndMoney.BobDamage >= 1000 && AlmazAndMoney.BobDamage < 1000000)
        {
            ForBigDamage = AlmazAndMoney.BobDamage / Mathf.Pow(10, 3);
            var FormatBobDamage = string.Format("{0:0.00}", ForBigDamage);
            double.TryParse(FormatBobDamage, out ForBigDamage);
            BobDamageText.text = string.Empty + ForBigDamage +"K";
        }
        else if (AlmazAndMoney.BobDamage >= 1000000 && AlmazAndMoney.BobDamage < 1000000000)
        {
            ForBigDamage = AlmazAndMoney.BobDamage / Mathf.Pow(10, 6);
            var FormatBobDamage = string.Format("{0:0.00}", ForBigDamage);
            double.TryParse(FormatBobDamage, out ForBigDamage);
            BobDamageText.text = string.Empty + ForBigDamage + "M";
        }
        else if (AlmazAndMoney.BobDamage >= 1000000000 && AlmazAndMoney.BobDamage < 1000000000000)
        {
            ForBigDamage = AlmazAndMoney.BobDamage / Mathf.Pow(10, 9);
            var FormatBobDamage = string.Format("{0:0.00}", ForBigDamage);
            double.TryParse(FormatBobDamage, out ForBigDamage);
            BobDamageText.text = string.Empty + ForBigDamage + "B";
        }
        else if (AlmazAndMoney.BobDamage >= 1000000000000 && AlmazAndMoney.BobDamage < 1000000000000000)
        {
            ForBigDamage = AlmazAndMoney.BobDamage / 1e12;
            var FormatBobDamage = string.Format("{0:0.00}", ForBigDamage);
            double.TryParse(FormatBobDamage, out ForBigDamage);
            BobDamageText.text = string.Empty + ForBigDamage + "T";
        }
        else if (AlmazAndMoney.BobDamage >= 1000000000000000)
        {
            // Same three-significant-digit rounding as the per-level gain above, with no suffix on
            // the label.
            for (int i = 15; i < 350; i++)
            {
                if (AlmazAndMoney.BobDamage >= System.Math.Pow(10, i) && AlmazAndMoney.BobDamage < System.Math.Pow(10, i + 1))
                {
                    ForBigDamage = AlmazAndMoney.BobDamage / System.Math.Pow(10, i - 2); //means 1abc
                    var FormatBobDamage = string.Format("{0:0}", ForBigDamage); //integer 1abc
                    double.TryParse(FormatBobDamage, out ForBigDamage);
                    ForBigDamage = ForBigDamage * System.Math.Pow(10, i - 2); //Should be 1abc000...
                    break;
                }
            }
            BobDamageText.text = string.Empty + ForBigDamage;
        }
        // In coin mode the cost is formatted like the damage values; in almaz mode the almaz cost
        // is shown as a plain count.
        if (!AlmazCostActive)
        {
            if (AlmazAndMoney.CostBobUpgrade < 1000)
            {
                var FormatCostUpgrade = string.Format("{0:0}", AlmazAndMoney.CostBobUpgrade);
                // Writes the rounded cost back, so the 7% growth in BuyUpgrade compounds from
                // whole numbers: 100 becomes 107, then 114.49 is stored as 114, and the next
                // purchase gives 121.98, stored as 122.
                double.TryParse(FormatCostUpgrade, out AlmazAndMoney.CostBobUpgrade);
                CostBobUpgradeText.text = string.Empty + AlmazAndMoney.CostBobUpgrade;
            }
            if (AlmazAndMoney.CostBobUpgrade > 1000 && AlmazAndMoney.CostBobUpgrade < 1000000)
            {
                ForBigCostUpgrade = AlmazAndMoney.CostBobUpgrade / Mathf.Pow(10, 3);
                var FormatCostUpgrade = string.Format("{0:0.00}", ForBigCostUpgrade);
                double.TryParse(FormatCostUpgrade, out ForBigCostUpgrade);
                CostBobUpgradeText.text = string.Empty + ForBigCostUpgrade + "K";
            }

            else if (AlmazAndMoney.CostBobUpgrade > 1000000 && AlmazAndMoney.CostBobUpgrade < 1000000000)
            {
                ForBigCostUpgrade = AlmazAndMoney.CostBobUpgrade / Mathf.Pow(10, 6);
                var FormatCostUpgrade = string.Format("{0:0.00}", ForBigCostUpgrade);
                double.TryParse(FormatCostUpgrade, out ForBigCostUpgrade);
                CostBobUpgradeText.text = string.Empty + ForBigCostUpgrade + "M";
            }

            else if (AlmazAndMoney.CostBobUpgrade > 1000000000 && AlmazAndMoney.CostBobUpgrade < 1000000000000)
            {
                ForBigCostUpgrade = AlmazAndMoney.CostBobUpgrade / Mathf.Pow(10, 9);
                var FormatCostUpgrade = string.Format("{0:0.00}", ForBigCostUpgrade);
                double.TryParse(FormatCostUpgrade, out ForBigCostUpgrade);
                CostBobUpgradeText.text = string.Empty + ForBigCostUpgrade + "B";
            }

            else if (AlmazAndMoney.CostBobUpgrade > 1000000000000 && AlmazAndMoney.CostBobUpgrade < 1000000000000000)
            {
                ForBigCostUpgrade = AlmazAndMoney.CostBobUpgrade / 1e12;
                var FormatCostUpgrade = string.Format("{0:0.00}", ForBigCostUpgrade);
                double.TryParse(FormatCostUpgrade, out ForBigCostUpgrade);
                CostBobUpgradeText.text = string.Empty + ForBigCostUpgrade + "T";
            }
            else if (AlmazAndMoney.CostBobUpgrade > 1000000000000000)
            {
                // Same rounding to three significant digits as the damage labels.
                for (int i = 15; i < 350; i++)
                {

                    if (AlmazAndMoney.CostBobUpgrade >= System.Math.Pow(10, i) && AlmazAndMoney.CostBobUpgrade < System.Math.Pow(10, i + 1))
                    {
                        ForBigCostUpgrade = AlmazAndMoney.CostBobUpgrade / System.Math.Pow(10, i - 2); //means 1abc
                        var FormatCostUpgrade = string.Format("{0:0}", ForBigCostUpgrade); //integer 1abc
                        double.TryParse(FormatCostUpgrade, out ForBigCostUpgrade);
                        ForBigCostUpgrade = ForBigCostUpgrade * System.Math.Pow(10, i - 2); //Should be 1abc000...
                        break;
                    }
                }
                CostBobUpgradeText.text = string.Empty + ForBigCostUpgrade; 
            }
        }
        else CostBobUpgradeText.text = string.Empty + AlmazAndMoney.CostAlmazBobUpgrade;

        BobLVLText.text = string.Empty + AlmazAndMoney.LVLBobDamage;
        // Level 0 means the character has not been bought. Once any level exists, the locked
        // overlay object is destroyed, and it is not recreated if the level later reads 0 again.
        if(AlmazAndMoney.LVLBobDamage == 0)
        {
            IconBobUpgradeButton.sprite = LockedLVLUp;
            BobIcon.sprite = LockIcon;
        }          
        else
        {
            IconBobUpgradeButton.sprite = UnlockedLVLUp;
            BobIcon.sprite = UnlockIcon;
            Destroy(BobLockedImage);
        }
        // Affordability is checked in the currency of the current step, using the same
        // BobLVLForAlmaz test that sets AlmazCostActive.
        if (AlmazAndMoney.BobLVLForAlmaz == 10)
        {
            if (AlmazAndMoney.AlmazCount >= AlmazAndMoney.CostAlmazBobUpgrade) BuyBobLockedImage.SetActive(false);
            else BuyBobLockedImage.SetActive(true);
        }
        else if (AlmazAndMoney.BobLVLForAlmaz != 10)
        {
            if (AlmazAndMoney.MoneyCount >= AlmazAndMoney.CostBobUpgrade) BuyBobLockedImage.SetActive(false);
            else BuyBobLockedImage.SetActive(true);
        }

    }
    /// <summary>
    /// Charges the currency chosen by AlmazCostActive and does nothing when the balance is too low.
    /// All level and cost changes go to AlmazAndMoney, and the next Update displays them.
    /// </summary>
    public void BuyUpgrade()//This must be in button
    {
        if (!AlmazCostActive)
        {
            if (AlmazAndMoney.MoneyCount >= AlmazAndMoney.CostBobUpgrade)
            {
                AlmazAndMoney.MoneyCount -= AlmazAndMoney.CostBobUpgrade;
                // Coin cost grows by 7% with each coin purchase.
                AlmazAndMoney.CostBobUpgrade *= 1.07f;
                AlmazAndMoney.LVLBobDamage++;
                // Only the purchase that takes the level from 0 to 1 increments BandCount.
                if (AlmazAndMoney.LVLBobDamage == 1) AlmazAndMoney.BandCount++;
                AlmazAndMoney.BobLVLForAlmaz++;
                // The tenth step of the coin cycle switches the next purchase to almaz.
                if (AlmazAndMoney.BobLVLForAlmaz == 10)
                {
                    BobCoinImage.sprite = AlmazSprite;
                    AlmazCostActive = true;
                }
            }
        }
        else
        {
            if (AlmazAndMoney.AlmazCount >= AlmazAndMoney.CostAlmazBobUpgrade)
            {
                AlmazAndMoney.AlmazCount -= AlmazAndMoney.CostAlmazBobUpgrade;
                // Each almaz step costs one more almaz than the one before it.
                AlmazAndMoney.CostAlmazBobUpgrade += 1;
                AlmazAndMoney.LVLBobDamage++;
                // An almaz purchase that reaches any level from 11 to 101 adds one to
                // Chance10xGold and triples the base damage, so both the per-level gain and the
                // total in Update grow threefold; a base of 10 becomes 30.
                if(AlmazAndMoney.LVLBobDamage > 10 && AlmazAndMoney.LVLBobDamage <= 101)
                {
                    AlmazAndMoney.Chance10xGold += 1;
                    AlmazAndMoney.StartBobDamage *= 3f;
                }            
                // Resetting to 1 rather than 0 counts this almaz purchase as the first step of the
                // next cycle, so nine coin purchases lead back to 10.
                AlmazAndMoney.BobLVLForAlmaz = 1;
                BobCoinImage.sprite = CoinSprite;
                AlmazCostActive = false;
            }
        } 
    }
}
