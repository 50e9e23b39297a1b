/*
 * Drives a second hero's upgrade button, which is paid only in diamonds. Each frame it recomputes
 * the hero's damage from the shared AlmazAndMoney values. It then shows the per-level DPS gain,
 * the total damage, the diamond cost and the level, using the same K/M/B/T abbreviation scheme. It
 * also swaps lock sprites and toggles an overlay that blocks the button when diamonds are short.
 * BuyUpgrade spends diamonds and raises several shared values at once. Start must resolve the UI
 * objects by name before Update runs.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SaraUpgradeButton : MonoBehaviour
{
    GameObject SaraLockedImage;
    GameObject BuySaraLockedImage;

    Text SaraDamageText, CostSaraUpgradeText, SaraLVLText, SaraPlusDPSText;
    Image SaraCoinImage, IconSaraUpgradeButton;
    public Sprite UnlockedLVLUp, LockedLVLUp, AlmazSprite, CoinSprite;
    double ForBigDamage, ForBigCostUpgrade, ForBigStartDamage;
    Image SaraIcon;
    public Sprite LockIcon, UnlockIcon;

    // Start is called before the first frame update
    void Start()
    {
        // Each name must match a scene object, because GetComponent on a failed GameObject.Find
        // result throws.
        SaraIcon = GameObject.Find("SaraIcon").GetComponent<Image>();
        SaraLockedImage = GameObject.Find("SaraLockedImage");
        BuySaraLockedImage = GameObject.Find("BuySaraLockedImage");
        IconSaraUpgradeButton = gameObject.GetComponent<Image>();
        SaraCoinImage = GameObject.Find("SaraCoinImage1").GetComponent<Image>();
        CostSaraUpgradeText = GameObject.Find("SaraСostClickUpgradeText").GetComponent<Text>();
        SaraDamageText = GameObject.Find("SaraDamageText").GetComponent<Text>();
        SaraLVLText = GameObject.Find("SaraLVLText").GetComponent<Text>();
        SaraPlusDPSText = GameObject.Find("SaraPlusDPSText").GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // Damage is base × level × multiplier, so it is 0 until the first purchase. The "+DPS"
        // text shows the base times the multiplier.
        AlmazAndMoney.SaraDamage = AlmazAndMoney.StartSaraDamage * AlmazAndMoney.LVLSaraDamage * AlmazAndMoney.DPSMultiplier;
        if (AlmazAndMoney.StartSaraDamage* AlmazAndMoney.DPSMultiplier < 1000)
        {
            string number = string.Format("{0:0}", AlmazAndMoney.StartSaraDamage);
            // The "0" format round trip rounds the shared StartSaraDamage itself to a whole
            // number, not only the displayed copy.
            if (double.TryParse(number, out AlmazAndMoney.StartSaraDamage))
            { }
            ForBigStartDamage = Math.Round(AlmazAndMoney.StartSaraDamage * AlmazAndMoney.DPSMultiplier);
            // At level 0 the next purchase is the first one, so the label says the buff will be
            // unlocked. At any later level it says upgrade.
            if (AlmazAndMoney.LVLSaraDamage == 0)
            {
                SaraPlusDPSText.text = "+" + ForBigStartDamage + " DPS   Buff Unlocked";
            }
            else
            {
                SaraPlusDPSText.text = "+" + ForBigStartDamage + " DPS   Buff Upgrade";
            }
        }
        if (AlmazAndMoney.StartSaraDamage * AlmazAndMoney.DPSMultiplier > 1000 && AlmazAndMoney.StartSaraDamage * AlmazAndMoney.DPSMultiplier < 1000000)
        {
            // Example: 4560 becomes 4.56, stays 4.56 through the "0.00" round trip, and shows as
            // "+4.56K DPS".
            ForBigStartDamage = AlmazAndMoney.StartSaraDamage * AlmazAndMoney.DPSMultiplier / 1000;
            string number = string.Format("{0:0.00}", ForBigStartDamage);
            if (double.TryParse(number, out ForBigStartDamage))
            { }
            if (AlmazAndMoney.LVLSaraDamage == 0)
            {
                SaraPlusDPSText.text = "+" + ForBigStartDamage + "K DPS   Buff Unlocked";
            }
            else
            {
                SaraPlusDPSText.text = "+" + ForBigStartDamage + "K DPS   Buff Upgrade";
            }
        }
        else if (AlmazAndMoney.StartSaraDamage * AlmazAndMoney.DPSMultiplier > 1000000 && AlmazAndMoney.StartSaraDamage * AlmazAndMoney.DPSMultiplier < 1000000000)
        {
            ForBigStartDamage = AlmazAndMoney.StartSaraDamage * AlmazAndMoney.DPSMultiplier / 1000000;
            string number = string.Format("{0:0.00}", ForBigStartDamage);
            if (double.TryParse(number, out ForBigStartDamage))
            { }
            if (AlmazAndMoney.LVLSaraDamage == 0)
            {
                SaraPlusDPSText.text = "+" + ForBigStartDamage + "M DPS   Buff Unlocked";
            }
            else
            {
                SaraPlusDPSText.text = "+" + ForBigStartDamage + "M DPS   Buff Upgrade";
            }
        }
        else if (AlmazAndMoney.StartSaraDamage * AlmazAndMoney.DPSMultiplier > 1000000000 && AlmazAndMoney.StartSaraDamage * AlmazAndMoney.DPSMultiplier < 1000000000000)
        {
            ForBigStartDamage = AlmazAndMoney.StartSaraDamage * AlmazAndMoney.DPSMultiplier / 1000000000;
            string number = string.Format("{0:0.00}", ForBigStartDamage);
            if (double.TryParse(number, out ForBigStartDamage))
            { }
            if (AlmazAndMoney.LVLSaraDamage == 0)
            {
                SaraPlusDPSText.text = "+" + ForBigStartDamage + "B DPS   Buff Unlocked";
            }
            else
            {
                SaraPlusDPSText.text = "+" + ForBigStartDamage + "B DPS   Buff Upgrade";
            }
        }
        else if (AlmazAndMoney.StartSaraDamage * AlmazAndMoney.DPSMultiplier > 1000000000000 && AlmazAndMoney.StartSaraDamage * AlmazAndMoney.DPSMultiplier < 1000000000000000)
        {
            ForBigStartDamage = AlmazAndMoney.StartSaraDamage * AlmazAndMoney.DPSMultiplier / 1000000000000;
            string number = string.Format("{0:0.00}", ForBigStartDamage);
            if (double.TryParse(number, out ForBigStartDamage))
            { }
            if (AlmazAndMoney.LVLSaraDamage == 0)
            {
                SaraPlusDPSText.text = "+" + ForBigStartDamage + "T DPS   Buff Unlocked";
            }
            else
            {
                SaraPlusDPSText.text = "+" + ForBigStartDamage + "T DPS   Buff Upgrade";
            }
        }
        else if (AlmazAndMoney.StartSaraDamage * AlmazAndMoney.DPSMultiplier > 1000000000000000)
        {
            // The value is kept to three significant digits at full size. For example, 5.678e20 is
            // divided by 1e18 to give 567.8, which rounds to 568, and the result is 5.68e20, shown
            // in exponent notation.
            for (int i = 15; i < 350; i++)
            {
                if (AlmazAndMoney.StartSaraDamage * AlmazAndMoney.DPSMultiplier >= Math.Pow(10, i) && AlmazAndMoney.StartSaraDamage * AlmazAndMoney.DPSMultiplier < Math.Pow(10, i + 1))
                {
                    ForBigStartDamage = AlmazAndMoney.StartSaraDamage * AlmazAndMoney.DPSMultiplier / Math.Pow(10, i - 2);
                    string number = string.Format("{0:0}", ForBigStartDamage);
                    if (double.TryParse(number, out ForBigStartDamage))
                    { }
                    ForBigStartDamage *= Math.Pow(10, i - 2);
                    break;
                }
            }
            if (AlmazAndMoney.LVLSaraDamage == 0)
            {
                SaraPlusDPSText.text = "+" + ForBigStartDamage + " DPS   Buff Unlocked";
            }
            else
            {
                SaraPlusDPSText.text = "+" + ForBigStartDamage +" DPS   Buff Upgrade";
            }
        }




        if (AlmazAndMoney.SaraDamage < 1000)
        {
            string number = string.Format("{0:0}", AlmazAndMoney.SaraDamage);
            if (double.TryParse(number, out AlmazAndMoney.SaraDamage))
            { }
            SaraDamageText.text = string.Empty + AlmazAndMoney.SaraDamage;
        }
        if (AlmazAndMoney.SaraDamage > 1000 && AlmazAndMoney.SaraDamage < 1000000)
        {
            ForBigDamage = AlmazAndMoney.SaraDamage / 1000;
            string number = string.Format("{0:0.00}", ForBigDamage);
            if (double.TryParse(number, out ForBigDamage))
            { }
            SaraDamageText.text = string.Empty + ForBigDamage + "K";
        }
        else if (AlmazAndMoney.SaraDamage > 1000000 && AlmazAndMoney.SaraDamage < 1000000000)
        {
            ForBigDamage = AlmazAndMoney.SaraDamage / 1000000;
            string number = string.Format("{0:0.00}", ForBigDamage);
            if (double.TryParse(number, out ForBigDamage))
            { }
            SaraDamageText.text = string.Empty + ForBigDamage + "M";
        }
        else if (AlmazAndMoney.SaraDamage > 1000000000 && AlmazAndMoney.SaraDamage < 1000000000000)
        {
            ForBigDamage = AlmazAndMoney.SaraDamage / 1000000000;
            string number = string.Format("{0:0.00}", ForBigDamage);
            if (double.TryParse(number, out ForBigDamage))
            { }
            SaraDamageText.text = string.Empty + ForBigDamage + "B";
        }
        else if (AlmazAndMoney.SaraDamage > 1000000000000 && AlmazAndMoney.SaraDamage < 1000000000000000)
        {
            ForBigDamage = AlmazAndMoney.SaraDamage / 1000000000000;
            string number = string.Format("{0:0.00}", ForBigDamage);
            if (double.TryParse(number, out ForBigDamage))
            { }
            SaraDamageText.text = string.Empty + ForBigDamage + "T";
        }
        else if (AlmazAndMoney.SaraDamage > 1000000000000000)
        {
            for (int i = 15; i < 350; i++)
            {
                if (AlmazAndMoney.SaraDamage >= Math.Pow(10, i) && AlmazAndMoney.SaraDamage < Math.Pow(10, i + 1))
                {
                    ForBigDamage = AlmazAndMoney.SaraDamage / Math.Pow(10, i - 2);
                    string number = string.Format("{0:0}", ForBigDamage);
                    if (double.TryParse(number, out ForBigDamage))
                    { }
                    ForBigDamage *= Math.Pow(10, i - 2);
                    break;
                }
            }
            SaraDamageText.text = string.Empty + ForBigDamage;
        }





        // Only a diamond price exists for this hero, so the cost is printed without abbreviation.
        CostSaraUpgradeText.text = string.Empty + AlmazAndMoney.CostAlmazSaraUpgrade;
        SaraLVLText.text = string.Empty + AlmazAndMoney.LVLSaraDamage;

        // At level 0 the locked sprites are shown. Once the level is above 0, the unlocked sprites
        // replace them and the locking overlay is destroyed.
        if (AlmazAndMoney.LVLSaraDamage == 0)
        {
            IconSaraUpgradeButton.sprite = LockedLVLUp;
            SaraIcon.sprite = LockIcon;
        }
        else
        {
            IconSaraUpgradeButton.sprite = UnlockedLVLUp;
            SaraIcon.sprite = UnlockIcon;
            Destroy(SaraLockedImage);
        }


        // The overlay blocks the button whenever the diamond balance is below the current price.
        if (AlmazAndMoney.AlmazCount >= AlmazAndMoney.CostAlmazSaraUpgrade)
        {
            BuySaraLockedImage.SetActive(false);
        }
        else
        {
            BuySaraLockedImage.SetActive(true);
        }
    }
    /// <summary>
    /// Nothing happens unless the diamond balance covers the price. A successful purchase takes the
    /// diamonds, raises the price by 1, adds a level, triples the base damage and adds 0.2 to
    /// GoldMultiplier.
    /// </summary>
    public void BuyUpgrade()
    {
        if (AlmazAndMoney.AlmazCount >= AlmazAndMoney.CostAlmazSaraUpgrade)
        {
            AlmazAndMoney.AlmazCount -= AlmazAndMoney.CostAlmazSaraUpgrade;
            AlmazAndMoney.CostAlmazSaraUpgrade += 1;
            AlmazAndMoney.LVLSaraDamage += 1;
            AlmazAndMoney.StartSaraDamage *= 3;
            AlmazAndMoney.GoldMultiplier += 0.2f;
            // After a purchase, the coin image shows the diamond sprite, matching this hero's
            // diamond-only pricing.
            SaraCoinImage.sprite = AlmazSprite;
        }
    }
}
