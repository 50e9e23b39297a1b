/*
 * Drives one hero's upgrade button. Each frame it reads shared values from the static
 * AlmazAndMoney class, recomputes the hero's damage, and writes abbreviated numbers into four UI
 * texts. It also swaps lock sprites and toggles a blocking overlay based on whether the player can
 * afford the next level. BuyUpgrade spends coins for most levels and diamonds for every tenth
 * purchase. ParshLVLForAlmaz counts the coin purchases, and AlmazCostActive records which currency
 * is due. Start must run before Update because it resolves every UI reference by object name.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ParshUpgradeButton : MonoBehaviour
{
    GameObject ParshLockedImage;
    GameObject BuyParshLockedImage;

    Text ParshDamageText, CostParshUpgradeText, ParshLVLText, ParshPlusDPSText;
    Image ParshCoinImage, IconParshUpgradeButton;
    public Sprite UnlockedLVLUp, LockedLVLUp, AlmazSprite, CoinSprite;
    /// <summary>
    /// True while the next purchase costs diamonds rather than coins. Start, BuyUpgrade and Update
    /// read it together with ParshLVLForAlmaz.
    /// </summary>
    bool AlmazCostActive;
    /// <summary>
    /// Scratch values that hold a number after it has been scaled down to K/M/B/T units or rounded,
    /// just before it is turned into text.
    /// </summary>
    double ForBigDamage, ForBigCostUpgrade, ForBigStartDamage;
    Image ParshIcon;
    public Sprite LockIcon, UnlockIcon;

    // Start is called before the first frame update
    void Start()
    {
        // GameObject.Find returns null for a missing name, so each of these scene objects must
        // exist under exactly this name or GetComponent throws here.
        ParshIcon = GameObject.Find("ParshIcon").GetComponent<Image>();
        ParshLockedImage = GameObject.Find("ParshLockedImage");
        BuyParshLockedImage = GameObject.Find("BuyParshLockedImage");
        IconParshUpgradeButton=gameObject.GetComponent<Image>();
        ParshCoinImage = GameObject.Find("ParshCoinImage1").GetComponent<Image>();
        // AlmazCostActive is an instance field that starts false, so a counter already at 10 when
        // the scene loads has to switch the button back to diamond pricing here.
        if (AlmazAndMoney.ParshLVLForAlmaz == 10)
        {
            ParshCoinImage.sprite = AlmazSprite;
            AlmazCostActive = true;
        }
        CostParshUpgradeText = GameObject.Find("ParshСostClickUpgradeText").GetComponent<Text>();
        ParshDamageText = GameObject.Find("ParshDamageText").GetComponent<Text>();
        ParshLVLText = GameObject.Find("ParshLVLText").GetComponent<Text>();
        ParshPlusDPSText= GameObject.Find("ParshPlusDPSText").GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // Damage grows linearly with level, so at level 0 it is 0. Each level adds
        // StartParshDamage × DPSMultiplier, which is the value the "+DPS" text below shows.
        AlmazAndMoney.ParshDamage = AlmazAndMoney.StartParshDamage * AlmazAndMoney.LVLParshDamage * AlmazAndMoney.DPSMultiplier;

        if (AlmazAndMoney.StartParshDamage * AlmazAndMoney.DPSMultiplier < 1000)
        {
            // Formatting with "0" and parsing back rounds the number to a whole value. The result
            // is written into the shared StartParshDamage itself, so the base damage stays rounded
            // for every later use, not just for this text.
            string number = string.Format("{0:0}", AlmazAndMoney.StartParshDamage);
            if (double.TryParse(number, out AlmazAndMoney.StartParshDamage))
            { }
            ForBigStartDamage = Math.Round(AlmazAndMoney.StartParshDamage * AlmazAndMoney.DPSMultiplier);
            // With both counters at 10, the next purchase is the diamond one that takes the level
            // to 11. That purchase triggers the one-time gold-drop bonus in BuyUpgrade, so the
            // label announces an unlock instead of an upgrade.
            if (AlmazAndMoney.ParshLVLForAlmaz == 10 && AlmazAndMoney.LVLParshDamage == 10)
            {
                ParshPlusDPSText.text = "+" + ForBigStartDamage + " DPS   Buff Unlocked";
            }
            else if (AlmazAndMoney.ParshLVLForAlmaz == 10)
            {
                ParshPlusDPSText.text = "+" + ForBigStartDamage + " DPS   Buff Upgrade";
            }
            else
            {
                ParshPlusDPSText.text = "+" + ForBigStartDamage + " DPS";
            }
        }
        // Each branch includes its lower bound, so a value of exactly 1000, 1e6, 1e9, 1e12 or 1e15
        // shows in the branch that it starts.
        if (AlmazAndMoney.StartParshDamage * AlmazAndMoney.DPSMultiplier >= 1000 && AlmazAndMoney.StartParshDamage * AlmazAndMoney.DPSMultiplier < 1000000)
        {
            // Example: 12340 becomes 12.34, the "0.00" round trip keeps 12.34, and the text reads
            // "+12.34K DPS". For 2500000 in the M branch, the round trip gives 2.5, because
            // concatenating a double drops trailing zeros, so the text reads "+2.5M DPS".
            ForBigStartDamage = AlmazAndMoney.StartParshDamage * AlmazAndMoney.DPSMultiplier / 1000;
            string number = string.Format("{0:0.00}", ForBigStartDamage);
            if (double.TryParse(number, out ForBigStartDamage))
            { }
            if (AlmazAndMoney.ParshLVLForAlmaz == 10 && AlmazAndMoney.LVLParshDamage == 10)
            {
                ParshPlusDPSText.text = "+" + ForBigStartDamage + "K DPS   Buff Unlocked";
            }
            else if (AlmazAndMoney.ParshLVLForAlmaz == 10)
            {
                ParshPlusDPSText.text = "+" + ForBigStartDamage + "K DPS   Buff Upgrade";
            }
            else
            {
                ParshPlusDPSText.text = "+" + ForBigStartDamage +"K DPS";
            }
        }
        else if (AlmazAndMoney.StartParshDamage * AlmazAndMoney.DPSMultiplier >= 1000000 && AlmazAndMoney.StartParshDamage * AlmazAndMoney.DPSMultiplier < 1000000000)
        {
            ForBigStartDamage = AlmazAndMoney.StartParshDamage * AlmazAndMoney.DPSMultiplier / 1000000;
            string number = string.Format("{0:0.00}", ForBigStartDamage);
            if (double.TryParse(number, out ForBigStartDamage))
            { }
            if (AlmazAndMoney.ParshLVLForAlmaz == 10 && AlmazAndMoney.LVLParshDamage == 10)
            {
                ParshPlusDPSText.text = "+" + ForBigStartDamage + "M DPS   Buff Unlocked";
            }
            else if (AlmazAndMoney.ParshLVLForAlmaz == 10)
            {
                ParshPlusDPSText.text = "+" + ForBigStartDamage + "M DPS   Buff Upgrade";
            }
            else
            {
                ParshPlusDPSText.text = "+" + ForBigStartDamage + "M DPS";
            }
        }
        else if (AlmazAndMoney.StartParshDamage * AlmazAndMoney.DPSMultiplier >= 1000000000 && AlmazAndMoney.StartParshDamage * AlmazAndMoney.DPSMultiplier < 1000000000000)
        {
            ForBigStartDamage = AlmazAndMoney.StartParshDamage * AlmazAndMoney.DPSMultiplier / 1000000000;
            string number = string.Format("{0:0.00}", ForBigStartDamage);
            if (double.TryParse(number, out ForBigStartDamage))
            { }
            if (AlmazAndMoney.ParshLVLForAlmaz == 10 && AlmazAndMoney.LVLParshDamage == 10)
            {
                ParshPlusDPSText.text = "+" + ForBigStartDamage + "B DPS   Buff Unlocked";
            }
            else if (AlmazAndMoney.ParshLVLForAlmaz == 10)
            {
                ParshPlusDPSText.text = "+" + ForBigStartDamage + "B DPS   Buff Upgrade";
            }
            else
            {
                ParshPlusDPSText.text = "+" + ForBigStartDamage + "B DPS";
            }
        }
        else if (AlmazAndMoney.StartParshDamage * AlmazAndMoney.DPSMultiplier >= 1000000000000 && AlmazAndMoney.StartParshDamage * AlmazAndMoney.DPSMultiplier < 1000000000000000)
        {
            ForBigStartDamage = AlmazAndMoney.StartParshDamage * AlmazAndMoney.DPSMultiplier / 1000000000000;
            string number = string.Format("{0:0.00}", ForBigStartDamage);
            if (double.TryParse(number, out ForBigStartDamage))
            { }
            if (AlmazAndMoney.ParshLVLForAlmaz == 10 && AlmazAndMoney.LVLParshDamage == 10)
            {
                ParshPlusDPSText.text = "+" + ForBigStartDamage + "T DPS   Buff Unlocked";
            }
            else if (AlmazAndMoney.ParshLVLForAlmaz == 10)
            {
                ParshPlusDPSText.text = "+" + ForBigStartDamage + "T DPS   Buff Upgrade";
            }
            else
            {
                ParshPlusDPSText.text = "+" + ForBigStartDamage + "T DPS";
            }
        }
        else if (AlmazAndMoney.StartParshDamage * AlmazAndMoney.DPSMultiplier >= 1000000000000000)
        {
            // The loop finds the power of ten i whose decade holds the value. Dividing by 10^(i-2)
            // leaves a number between 100 and 1000. Rounding that number and multiplying back
            // keeps three significant digits. Example: 1.234e15 gives i = 15, 123.4 rounds to 123,
            // and the result is 1.23e15. The upper bound 350 covers every finite double.
            for (int i = 15; i < 350; i++)
            {
                if (AlmazAndMoney.StartParshDamage * AlmazAndMoney.DPSMultiplier >= Math.Pow(10, i) && AlmazAndMoney.StartParshDamage * AlmazAndMoney.DPSMultiplier < Math.Pow(10, i + 1))
                {
                    ForBigStartDamage = AlmazAndMoney.StartParshDamage * AlmazAndMoney.DPSMultiplier / Math.Pow(10, i - 2);
                    string number = string.Format("{0:0}", ForBigStartDamage);
                    if (double.TryParse(number, out ForBigStartDamage))
                    { }
                    // The value is scaled back to full size, so the text that follows shows the
                    // whole double. At these magnitudes a double prints in exponent notation, such
                    // as "1.23E+15", with no K/M/B/T suffix.
                    ForBigStartDamage *= Math.Pow(10, i - 2);
                    break;
                }
            }
            if (AlmazAndMoney.ParshLVLForAlmaz == 10 && AlmazAndMoney.LVLParshDamage == 10)
            {
                ParshPlusDPSText.text = "+" + ForBigStartDamage + " DPS   Buff Unlocked";
            }
            else if (AlmazAndMoney.ParshLVLForAlmaz == 10)
            {
                ParshPlusDPSText.text = "+" + ForBigStartDamage + " DPS   Buff Upgrade";
            }
            else
            {
                ParshPlusDPSText.text = "+"+ForBigStartDamage+ " DPS";
            }
        }










        // This uses the same tiered abbreviation as the DPS text, but for the hero's total damage.
        if (AlmazAndMoney.ParshDamage < 1000)
        {
            string number = string.Format("{0:0}", AlmazAndMoney.ParshDamage);
            if (double.TryParse(number, out AlmazAndMoney.ParshDamage))
            { }
            ParshDamageText.text = string.Empty + AlmazAndMoney.ParshDamage;
        }
        if (AlmazAndMoney.ParshDamage >= 1000 && AlmazAndMoney.ParshDamage < 1000000)
        {
            ForBigDamage = AlmazAndMoney.ParshDamage / 1000;
            string number = string.Format("{0:0.00}", ForBigDamage);
            if (double.TryParse(number, out ForBigDamage))
            { }
            ParshDamageText.text = string.Empty + ForBigDamage+"K";
        }
        else if (AlmazAndMoney.ParshDamage >= 1000000 && AlmazAndMoney.ParshDamage < 1000000000)
        {
            ForBigDamage = AlmazAndMoney.ParshDamage / 1000000;
            string number = string.Format("{0:0.00}", ForBigDamage);
            if (double.TryParse(number, out ForBigDamage))
            { }
            ParshDamageText.text = string.Empty + ForBigDamage + "M";
        }
        else if (AlmazAndMoney.ParshDamage >= 1000000000 && AlmazAndMoney.ParshDamage < 1000000000000)
        {
            ForBigDamage = AlmazAndMoney.ParshDamage / 1000000000;
            string number = string.Format("{0:0.00}", ForBigDamage);
            if (double.TryParse(number, out ForBigDamage))
            { }
            ParshDamageText.text = string.Empty + ForBigDamage + "B";
        }
        else if (AlmazAndMoney.ParshDamage >= 1000000000000 && AlmazAndMoney.ParshDamage < 1000000000000000)
        {
            ForBigDamage = AlmazAndMoney.ParshDamage / 1000000000000;
            string number = string.Format("{0:0.00}", ForBigDamage);
            if (double.TryParse(number, out ForBigDamage))
            { }
            ParshDamageText.text = string.Empty + ForBigDamage + "T";
        }
        else if (AlmazAndMoney.ParshDamage >= 1000000000000000)
        {
            for (int i = 15; i < 350; i++)
            {
                if (AlmazAndMoney.ParshDamage >= Math.Pow(10, i) && AlmazAndMoney.ParshDamage < Math.Pow(10, i + 1))
                {
                    ForBigDamage = AlmazAndMoney.ParshDamage / Math.Pow(10, i - 2);
                    string number = string.Format("{0:0}", ForBigDamage);
                    if (double.TryParse(number, out ForBigDamage))
                    { }
                    ForBigDamage *= Math.Pow(10, i - 2);
                    break;
                }
            }
            ParshDamageText.text = string.Empty + ForBigDamage;
        }





        // The coin cost is abbreviated the same way as damage. While diamonds are due, the diamond
        // cost is printed directly, with no scaling.
        if (!AlmazCostActive)
        {
            if (AlmazAndMoney.CostParshUpgrade < 1000)
            {
                string number = string.Format("{0:0}", AlmazAndMoney.CostParshUpgrade);
                if (double.TryParse(number, out AlmazAndMoney.CostParshUpgrade))
                { }
                CostParshUpgradeText.text = string.Empty + AlmazAndMoney.CostParshUpgrade;
            }
            if (AlmazAndMoney.CostParshUpgrade > 1000 && AlmazAndMoney.CostParshUpgrade < 1000000)
            {
                ForBigCostUpgrade = AlmazAndMoney.CostParshUpgrade / 1000;
                string number = string.Format("{0:0.00}", ForBigCostUpgrade);
                if (double.TryParse(number, out ForBigCostUpgrade))
                { }
                CostParshUpgradeText.text = string.Empty + ForBigCostUpgrade + "K";
            }
            else if (AlmazAndMoney.CostParshUpgrade > 1000000 && AlmazAndMoney.CostParshUpgrade < 1000000000)
            {
                ForBigCostUpgrade = AlmazAndMoney.CostParshUpgrade / 1000000;
                string number = string.Format("{0:0.00}", ForBigCostUpgrade);
                if (double.TryParse(number, out ForBigCostUpgrade))
                { }
                CostParshUpgradeText.text = string.Empty + ForBigCostUpgrade + "M";
            }
            else if (AlmazAndMoney.CostParshUpgrade > 1000000000 && AlmazAndMoney.CostParshUpgrade < 1000000000000)
            {
                ForBigCostUpgrade = AlmazAndMoney.CostParshUpgrade / 1000000000;
                string number = string.Format("{0:0.00}", ForBigCostUpgrade);
                if (double.TryParse(number, out ForBigCostUpgrade))
                { }
                CostParshUpgradeText.text = string.Empty + ForBigCostUpgrade + "B";
            }
            else if (AlmazAndMoney.CostParshUpgrade > 1000000000000 && AlmazAndMoney.CostParshUpgrade < 1000000000000000)
            {
                ForBigCostUpgrade = AlmazAndMoney.CostParshUpgrade / 1000000000000;
                string number = string.Format("{0:0.00}", ForBigCostUpgrade);
                if (double.TryParse(number, out ForBigCostUpgrade))
                { }
                CostParshUpgradeText.text = string.Empty + ForBigCostUpgrade + "T";
            }
            else if (AlmazAndMoney.CostParshUpgrade > 1000000000000000)
            {
                for (int i = 15; i < 350; i++)
                {
                    if (AlmazAndMoney.CostParshUpgrade >= Math.Pow(10, i) && AlmazAndMoney.CostParshUpgrade < Math.Pow(10, i + 1))
                    {
                        ForBigCostUpgrade = AlmazAndMoney.CostParshUpgrade / Math.Pow(10, i - 2);
                        string number = string.Format("{0:0}", ForBigCostUpgrade);
                        if (double.TryParse(number, out ForBigCostUpgrade))
                        { }
                        ForBigCostUpgrade *= Math.Pow(10, i - 2);
                        break;
                    }
                }
                CostParshUpgradeText.text = string.Empty + ForBigCostUpgrade;
            }
        }
        else 
        {
            CostParshUpgradeText.text = string.Empty + AlmazAndMoney.CostAlmazParshUpgrade;
        }
        ParshLVLText.text = string.Empty + AlmazAndMoney.LVLParshDamage;
        
        // Level 0 means the hero has not been bought yet. From the first level on, the unlocked
        // sprites are shown and the locking overlay object is destroyed.
        if (AlmazAndMoney.LVLParshDamage == 0)
        {
            IconParshUpgradeButton.sprite = LockedLVLUp;
            ParshIcon.sprite=LockIcon;
        }
        else
        {
            IconParshUpgradeButton.sprite = UnlockedLVLUp;
            ParshIcon.sprite = UnlockIcon;
            Destroy(ParshLockedImage);
        }








        // The overlay is hidden only when the balance of whichever currency is currently due
        // covers the cost. Otherwise it stays shown and blocks the button.
        if (AlmazAndMoney.ParshLVLForAlmaz == 10)
        {
            if (AlmazAndMoney.AlmazCount >= AlmazAndMoney.CostAlmazParshUpgrade)
            {
                BuyParshLockedImage.SetActive(false);
            }
            else 
            {
                BuyParshLockedImage.SetActive(true);
            }
        }
        else if (AlmazAndMoney.ParshLVLForAlmaz != 10)
        {
            if (AlmazAndMoney.MoneyCount >= AlmazAndMoney.CostParshUpgrade)
            {
                BuyParshLockedImage.SetActive(false);
            }
            else
            {
                BuyParshLockedImage.SetActive(true);
            }
        }
    }
    /// <summary>
    /// A purchase succeeds only if the balance of the currency that is due covers the cost. If it
    /// does not, nothing changes. AlmazCostActive chooses which branch applies, and both branches
    /// switch it at their end.
    /// </summary>
    public void BuyUpgrade()
    {
        if (!AlmazCostActive)
        {
            if (AlmazAndMoney.MoneyCount >= AlmazAndMoney.CostParshUpgrade)
            {
                AlmazAndMoney.MoneyCount -= AlmazAndMoney.CostParshUpgrade;
                // Each coin purchase raises the next coin price by about 7%. For example, 100
                // becomes about 107. The float literal is widened, so the factor is not exactly
                // 1.07.
                AlmazAndMoney.CostParshUpgrade *= 1.07f;
                AlmazAndMoney.LVLParshDamage += 1;
                // BandCount goes up only on the purchase that takes the hero from level 0 to level
                // 1, when the hero first joins.
                if (AlmazAndMoney.LVLParshDamage == 1)
                {
                    AlmazAndMoney.BandCount += 1;
                }
                AlmazAndMoney.ParshLVLForAlmaz += 1;
                // The tenth counted coin purchase switches pricing to diamonds immediately, both
                // the icon and the flag, so the next click goes through the diamond branch.
                if (AlmazAndMoney.ParshLVLForAlmaz == 10)
                {
                    ParshCoinImage.sprite = AlmazSprite;
                    AlmazCostActive = true;
                }
            }
        }
        else if (AlmazCostActive)
        {
            if (AlmazAndMoney.AlmazCount >= AlmazAndMoney.CostAlmazParshUpgrade)
            {
                AlmazAndMoney.AlmazCount -= AlmazAndMoney.CostAlmazParshUpgrade;
                // The diamond price rises by exactly 1 each time, unlike the 7% growth of the coin
                // price.
                AlmazAndMoney.CostAlmazParshUpgrade += 1;
                AlmazAndMoney.LVLParshDamage += 1;
                // Reaching level 11 grants a one-time larger gold-drop bonus and 20 more seconds
                // of the gold-drop skill. The level counter is incremented before this check, so
                // the bonus comes from the diamond purchase made at level 10.
                if (AlmazAndMoney.LVLParshDamage == 11)
                {
                    AlmazAndMoney.PlusGoldDrop += 2;
                    AlmazAndMoney.TimeActiveGoldDropSkill += 20;
                }
                // Later diamond purchases triple the base damage and add a smaller gold-drop
                // bonus. Up to level 301 they also add one second to the skill's active time.
                // Above level 301 that time no longer grows.
                if (AlmazAndMoney.LVLParshDamage > 11 && AlmazAndMoney.LVLParshDamage <= 301)
                {
                    AlmazAndMoney.PlusGoldDrop += 0.4f;
                    AlmazAndMoney.TimeActiveGoldDropSkill += 1;
                    AlmazAndMoney.StartParshDamage *= 3;
                }
                else if (AlmazAndMoney.LVLParshDamage > 301)
                {
                    AlmazAndMoney.PlusGoldDrop += 0.4f;
                    AlmazAndMoney.StartParshDamage *= 3;
                }
                // The counter is reset to 1, not 0, so after each diamond purchase nine more coin
                // purchases bring it back to 10 and make diamonds due again.
                AlmazAndMoney.ParshLVLForAlmaz = 1;
                ParshCoinImage.sprite = CoinSprite;
                AlmazCostActive = false;
            }
        }
    }
}
