/*
 * Drives the click-damage upgrade button. Every frame, Update rebuilds total hero DPS and click
 * damage into the shared AlmazAndMoney statics, formats damage and cost with K/M/B/T suffixes, and
 * shows or hides the lock overlays. BuyUpgrade spends the currency. Upgrades cost money until the
 * shared ClickLVLForAlmaz counter reaches 10; the next purchase then costs almaz, may grant a crit
 * or x3 bonus, and resets the counter to 1. AlmazCostActive and the cost icon sprite follow that
 * counter: Start sets them from saved state and BuyUpgrade flips them, so Start must run before
 * the first purchase.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ClickUpgradeButton : MonoBehaviour
{
    /// <summary>
    /// Lock overlays found by name in Start. ClickLockedImage is destroyed once the level is above
    /// zero, and BuyClickLockedImage is toggled every frame by affordability.
    /// </summary>
    GameObject ClickLockedImage, BuyClickLockedImage;
    Text ClickDamageText, CostClickUpgradeText, LVLText, ClickPlusDPSText;
    /// <summary>
    /// Public, so assigned in the Unity inspector. The two LVLUp sprites swap the button icon by
    /// level, and the other two swap the cost icon between almaz and coin.
    /// </summary>
    public Sprite UnlockedLVLUp, LockedLVLUp, AlmazSprite, CoinSprite;
    Image ClickCoinImage, IconClickUpgradeButton;
    /// <summary>
    /// True while the next purchase costs almaz. Start and BuyUpgrade keep it in step with
    /// ClickLVLForAlmaz == 10, and it chooses which cost is shown and which branch BuyUpgrade
    /// takes.
    /// </summary>
    bool AlmazCostActive;
    /// <summary>
    /// Scratch values for the scaled, rounded numbers shown with a suffix; rewritten every frame.
    /// </summary>
    double ForBigDamage, ForBigCostUpgrade;

    //-----------------
    void Start()
    {
        // GameObject.Find returns only active objects, so these names must be active in the scene
        // when Start runs.
        ClickLockedImage = GameObject.Find("ClickLockedImage");
        BuyClickLockedImage = GameObject.Find("BuyClickLockedImage");
        IconClickUpgradeButton = gameObject.GetComponent<Image>();
        ClickCoinImage = GameObject.Find("ClickCoinImage1").GetComponent<Image>();
        // Restores the almaz-cost state from saved progress, because BuyUpgrade only sets it at
        // the moment the counter reaches 10.
        if (AlmazAndMoney.ClickLVLForAlmaz == 10)
        {
            ClickCoinImage.sprite = AlmazSprite;
            AlmazCostActive = true;
        }
        CostClickUpgradeText = GameObject.Find("СostClickUpgradeText").GetComponent<Text>();
        ClickDamageText = GameObject.Find("ClickDamageText").GetComponent<Text>();
        LVLText = GameObject.Find("LVLText").GetComponent<Text>();
        ClickPlusDPSText = GameObject.Find("ClickPlusDPSText").GetComponent<Text>();
    }
    //-----------------
    void Update()
    {
        // DPS is rebuilt from the nine hero damages every frame, so a change to any one of them
        // shows in click damage on the next frame.
        AlmazAndMoney.DPS = AlmazAndMoney.SunyaDamage + AlmazAndMoney.JonDamage + AlmazAndMoney.TonyDamage + AlmazAndMoney.MihaDamage + AlmazAndMoney.ParshDamage + AlmazAndMoney.AnnaDamage + AlmazAndMoney.SaraDamage + AlmazAndMoney.GnumDamage + AlmazAndMoney.BobDamage;
        // Example: StartClickDamage 5 at level 4, with DPS 200 and multiplier 0.01, gives 5*4 +
        // 200*0.01 = 22.
        AlmazAndMoney.ClickDamage = AlmazAndMoney.StartClickDamage * AlmazAndMoney.LVLClickDamage + AlmazAndMoney.DPS * AlmazAndMoney.ClickPlusDpsMultiplier;
        // These texts follow the bonus tiers in BuyUpgrade's almaz branch. Reaching level 11 adds
        // crit, 21 to 101 triples damage and raises crit, and above 101 only triples.
        if (AlmazAndMoney.ClickLVLForAlmaz == 10 && AlmazAndMoney.LVLClickDamage == 10)
        {
            ClickPlusDPSText.text = "+" + AlmazAndMoney.StartClickDamage + " DMG   " + "Buff Unlocked";
        }
        else if (AlmazAndMoney.ClickLVLForAlmaz == 10 && AlmazAndMoney.LVLClickDamage <= 100)
        {
            ClickPlusDPSText.text = "x3 DMG" + ", " + "Buff Upgrade";
        }
        else if (AlmazAndMoney.ClickLVLForAlmaz == 10 && AlmazAndMoney.LVLClickDamage > 100)
        {
            ClickPlusDPSText.text = "x3 DMG";
        }
        else
        {
            ClickPlusDPSText.text = "+" + AlmazAndMoney.StartClickDamage + " DMG";
        }

        // Below 1000 the value is rounded to a whole number and written back into the shared
        // ClickDamage, so other readers see the rounded figure this frame.
        if (AlmazAndMoney.ClickDamage < 1000)
        {
            string roundedText = string.Format("{0:0}", AlmazAndMoney.ClickDamage);
            if (double.TryParse(roundedText, out AlmazAndMoney.ClickDamage)) { }
            ClickDamageText.text = string.Empty + AlmazAndMoney.ClickDamage;
        }
        if (AlmazAndMoney.ClickDamage > 1000 && AlmazAndMoney.ClickDamage < 1000000)
        {
            // Dividing by the range's power and round-tripping through a 0.00 string keeps at most
            // two decimals and drops trailing zeros: 2500 becomes 2.5, then "2.50", then 2.5,
            // shown as 2.5K.
            ForBigDamage = AlmazAndMoney.ClickDamage / 1000;
            string roundedText = string.Format("{0:0.00}", ForBigDamage);
            if (double.TryParse(roundedText, out ForBigDamage)) { }
            ClickDamageText.text = string.Empty + ForBigDamage + "K";
        }
        else if (AlmazAndMoney.ClickDamage > 1000000 && AlmazAndMoney.ClickDamage < 1000000000)
        {
            ForBigDamage = AlmazAndMoney.ClickDamage / 1000000;
            string roundedText = string.Format("{0:0.00}", ForBigDamage);
            if (double.TryParse(roundedText, out ForBigDamage)) { }
            ClickDamageText.text = string.Empty + ForBigDamage + "M";
        }
        else if (AlmazAndMoney.ClickDamage > 1000000000 && AlmazAndMoney.ClickDamage < 1000000000000)
        {
            ForBigDamage = AlmazAndMoney.ClickDamage / 1000000000;
            string roundedText = string.Format("{0:0.00}", ForBigDamage);
            if (double.TryParse(roundedText, out ForBigDamage)) { }
            ClickDamageText.text = string.Empty + ForBigDamage + "B";
        }
        else if (AlmazAndMoney.ClickDamage > 1000000000000 && AlmazAndMoney.ClickDamage < 1000000000000000)
        {
            ForBigDamage = AlmazAndMoney.ClickDamage / 1000000000000;
            string roundedText = string.Format("{0:0.00}", ForBigDamage);
            if (double.TryParse(roundedText, out ForBigDamage)) { }
            ClickDamageText.text = string.Empty + ForBigDamage + "T";
        }
        else if (AlmazAndMoney.ClickDamage > 1000000000000000)
        {
            // From 10^15 upward the loop finds the i with 10^i <= value < 10^(i+1) and keeps three
            // significant digits. For 4.567e17, i = 17, 456.7 rounds to 457, and 457 times 10^15
            // gives 4.57e17, printed by the double's own ToString with no suffix.
            for (int i = 15; i < 350; i++)
            {
                // The bound 350 passes the largest double exponent (308), so any finite value at
                // or above 10^15 matches one i.
                if (AlmazAndMoney.ClickDamage >= Math.Pow(10, i) && AlmazAndMoney.ClickDamage < (Math.Pow(10, i + 1)))
                {
                    ForBigDamage = AlmazAndMoney.ClickDamage / (Math.Pow(10, i - 2));
                    string roundedText = string.Format("{0:0}", ForBigDamage);
                    if (double.TryParse(roundedText, out ForBigDamage)) { }
                    ForBigDamage = ForBigDamage * (Math.Pow(10, i - 2));
                    break;
                }
            }
            ClickDamageText.text = string.Empty + ForBigDamage;
        }


        // While almaz pricing is active the money cost is hidden and the almaz cost is shown
        // unscaled.
        if (!AlmazCostActive)
        {
            // Same scaling as the damage text. Below 1000 the rounded cost is also written back
            // into the shared CostClickUpgrade, so the price charged equals the whole number
            // displayed.
            if (AlmazAndMoney.CostClickUpgrade < 1000)
            {
                string roundedText = string.Format("{0:0}", AlmazAndMoney.CostClickUpgrade);
                if (double.TryParse(roundedText, out AlmazAndMoney.CostClickUpgrade)) { }
                CostClickUpgradeText.text = string.Empty + AlmazAndMoney.CostClickUpgrade;
            }
            if (AlmazAndMoney.CostClickUpgrade > 1000 && AlmazAndMoney.CostClickUpgrade < 1000000)
            {
                ForBigCostUpgrade = AlmazAndMoney.CostClickUpgrade / 1000;
                string roundedText = string.Format("{0:0.00}", ForBigCostUpgrade);
                if (double.TryParse(roundedText, out ForBigCostUpgrade)) { }
                CostClickUpgradeText.text = string.Empty + ForBigCostUpgrade + "K";
            }
            else if (AlmazAndMoney.CostClickUpgrade > 1000000 && AlmazAndMoney.CostClickUpgrade < 1000000000)
            {
                ForBigCostUpgrade = AlmazAndMoney.CostClickUpgrade / 1000000;
                string roundedText = string.Format("{0:0.00}", ForBigCostUpgrade);
                if (double.TryParse(roundedText, out ForBigCostUpgrade)) { }
                CostClickUpgradeText.text = string.Empty + ForBigCostUpgrade + "M";
            }
            else if (AlmazAndMoney.CostClickUpgrade > 1000000000 && AlmazAndMoney.CostClickUpgrade < 1000000000000)
            {
                ForBigCostUpgrade = AlmazAndMoney.CostClickUpgrade / 1000000000;
                string roundedText = string.Format("{0:0.00}", ForBigCostUpgrade);
                if (double.TryParse(roundedText, out ForBigCostUpgrade)) { }
                CostClickUpgradeText.text = string.Empty + ForBigCostUpgrade + "B";
            }
            else if (AlmazAndMoney.CostClickUpgrade > 1000000000000 && AlmazAndMoney.CostClickUpgrade < 1000000000000000)
            {
                ForBigCostUpgrade = AlmazAndMoney.CostClickUpgrade / 1000000000000;
                string roundedText = string.Format("{0:0.00}", ForBigCostUpgrade);
                if (double.TryParse(roundedText, out ForBigCostUpgrade)) { }
                CostClickUpgradeText.text = string.Empty + ForBigCostUpgrade + "T";
            }
            else if (AlmazAndMoney.CostClickUpgrade > 1000000000000000)
            {
                for (int i = 15; i < 350; i++)
                {
                    if (AlmazAndMoney.CostClickUpgrade >= Math.Pow(10, i) && AlmazAndMoney.CostClickUpgrade < (Math.Pow(10, i + 1)))
                    {
                        ForBigCostUpgrade = AlmazAndMoney.CostClickUpgrade / (Math.Pow(10, i - 2));
                        string roundedText = string.Format("{0:0}", ForBigCostUpgrade);
                        if (double.TryParse(roundedText, out ForBigCostUpgrade)) { }
                        ForBigCostUpgrade = ForBigCostUpgrade * (Math.Pow(10, i - 2));
                        break;
                    }
                }
                CostClickUpgradeText.text = string.Empty + ForBigCostUpgrade;
            }
        }
        else
        {
            CostClickUpgradeText.text = string.Empty + AlmazAndMoney.CostAlmazClickUpgrade;
        }
        LVLText.text = string.Empty + AlmazAndMoney.LVLClickDamage;

        // Level 0 means the upgrade has never been bought, so the icon stays locked. Any higher
        // level shows the unlocked icon and removes the first-purchase overlay.
        if (AlmazAndMoney.LVLClickDamage == 0)
        {
            IconClickUpgradeButton.sprite = LockedLVLUp;
        }
        else
        {
            IconClickUpgradeButton.sprite = UnlockedLVLUp;
            Destroy(ClickLockedImage);
        }

        //-------Locked--------//
        if (AlmazAndMoney.ClickLVLForAlmaz == 10)
        {
            if (AlmazAndMoney.AlmazCount >= AlmazAndMoney.CostAlmazClickUpgrade)
            {
                BuyClickLockedImage.SetActive(false);
            }
            else
            {
                BuyClickLockedImage.SetActive(true);
            }
        }

        if (AlmazAndMoney.ClickLVLForAlmaz != 10)
        {
            if (AlmazAndMoney.MoneyCount >= AlmazAndMoney.CostClickUpgrade)
            {
                BuyClickLockedImage.SetActive(false);
            }
            else
            {
                BuyClickLockedImage.SetActive(true);
            }
        }

    }
    //-----------------
    public void BuyUpgrade()
    {
        // Called by the button. A purchase happens only if the player can pay; otherwise the call
        // changes nothing.
        if (!AlmazCostActive)
        {
            if (AlmazAndMoney.MoneyCount >= AlmazAndMoney.CostClickUpgrade)
            {
                AlmazAndMoney.MoneyCount -= AlmazAndMoney.CostClickUpgrade;
                // The money price grows 22% per purchase, for example 100, 122, 148.84.
                // ClickLVLForAlmaz counts purchases toward the next almaz upgrade.
                AlmazAndMoney.CostClickUpgrade *= 1.22f;
                AlmazAndMoney.LVLClickDamage++;
                AlmazAndMoney.ClickLVLForAlmaz++;
                // On the tenth count the next purchase switches to almaz, and the icon changes at
                // once instead of waiting for a restart.
                if (AlmazAndMoney.ClickLVLForAlmaz == 10)
                {
                    ClickCoinImage.sprite = AlmazSprite;
                    AlmazCostActive = true;
                }
            }
        }
        else
        {
            if (AlmazAndMoney.AlmazCount >= AlmazAndMoney.CostAlmazClickUpgrade)
            {
                AlmazAndMoney.AlmazCount -= AlmazAndMoney.CostAlmazClickUpgrade;
                // The almaz price rises by one per almaz purchase. The counter restarts at 1, not
                // 0, so nine money purchases bring it back to 10.
                AlmazAndMoney.CostAlmazClickUpgrade += 1;
                AlmazAndMoney.LVLClickDamage++;
                AlmazAndMoney.ClickLVLForAlmaz = 1;
                // Bonus tiers by the level just reached. Level 11 adds 1 crit chance and 10 crit
                // multiplier. Levels 21 to 101 add 1 to each and triple StartClickDamage. Above
                // 101 only the triple applies, and 12 to 20 add nothing. Tripling StartClickDamage
                // triples the level-scaled part of click damage computed in Update.
                if (AlmazAndMoney.LVLClickDamage == 11)
                {
                    AlmazAndMoney.ChanseCriticalClickDamage += 1;
                    AlmazAndMoney.CriticalClickMultiplier += 10;
                }
                else if (AlmazAndMoney.LVLClickDamage > 20 && AlmazAndMoney.LVLClickDamage <= 101)
                {
                    AlmazAndMoney.ChanseCriticalClickDamage += 1;
                    AlmazAndMoney.CriticalClickMultiplier += 1;
                    AlmazAndMoney.StartClickDamage = AlmazAndMoney.StartClickDamage * 3;
                }
                else if (AlmazAndMoney.LVLClickDamage > 101)
                {
                    AlmazAndMoney.StartClickDamage = AlmazAndMoney.StartClickDamage * 3;
                }
                // Back to coin pricing until the counter reaches 10 again.
                ClickCoinImage.sprite = CoinSprite;
                AlmazCostActive = false;
            }
        }
    }
}
