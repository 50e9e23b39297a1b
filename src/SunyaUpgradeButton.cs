/*
 * Drives one upgrade button for Sunya. Each frame Update recomputes SunyaDamage in the shared
 * static AlmazAndMoney state from start damage, level and DPSMultiplier, then writes damage, next
 * cost, level and the next-purchase bonus into UI Text objects that Start looked up by name. The
 * public BuyUpgrade spends MoneyCount until SunyaLVLForAlmaz reaches 10. It then spends AlmazCount
 * for one purchase, which resets that counter to 1 and grants level-based skill and damage
 * bonuses. AlmazCostActive mirrors the counter being 10 and picks the currency for the cost text
 * and for BuyUpgrade, and Start must run before Update because every UI reference is null until
 * then.
 */
using UnityEngine;
using UnityEngine.UI;

public class SunyaUpgradeButton : MonoBehaviour
{
    /// <summary>
    /// Destroyed by Update on the first frame in which LVLSunyaDamage is not zero.
    /// </summary>
    GameObject SunyaLockedImage;
    /// <summary>
    /// Update shows this overlay whenever the balance of the current purchase currency is below the
    /// cost, and hides it otherwise.
    /// </summary>
    GameObject BuySunyaLockedImage;

    Text SunyaDamageText;
    Text CostSunyaUpgradeText;
    Text SunyaLVLText;
    Text SunyaPlusDPSText;

    Image SunyaCoinImage;
    Image IconSunyaUpgradeButton;

    /// <summary>
    /// Button sprites that Update swaps: LockedLVLUp while LVLSunyaDamage is 0, and UnlockedLVLUp
    /// from the first level on.
    /// </summary>
    public Sprite UnlockedLVLUp;
    public Sprite LockedLVLUp;

    /// <summary>
    /// Currency icon for SunyaCoinImage: AlmazSprite while the Almaz-priced purchase is pending,
    /// CoinSprite again once it is bought.
    /// </summary>
    public Sprite AlmazSprite;
    public Sprite CoinSprite;

    /// <summary>
    /// True while the next purchase costs Almaz. Start and BuyUpgrade set it when SunyaLVLForAlmaz
    /// is 10, and an Almaz purchase clears it, so it stays in step with that counter.
    /// </summary>
    bool AlmazCostActive;

    /// <summary>
    /// Scratch values for the scaled damage and cost shown in K/M/B/T form; each is rewritten every
    /// frame before it is read.
    /// </summary>
    double ForBigDamage;
    double ForBigCostUpgrade;
    Image SunyaIcon;
    /// <summary>
    /// Sprites for SunyaIcon, chosen by the same zero-level test as the button sprites.
    /// </summary>
    public Sprite LockIcon;
    public Sprite UnlockIcon;
    // Start is called before the first frame update
    void Start()
    {
        // Each lookup uses GameObject.Find with an exact name, so a renamed or inactive object
        // leaves the lookup null and GetComponent throws here.
        SunyaIcon = GameObject.Find("SunyaIcon").GetComponent<Image>();
        SunyaLockedImage = GameObject.Find("SunyaLockedImage");
        BuySunyaLockedImage = GameObject.Find("BuySunyaLockedImage");
        
        IconSunyaUpgradeButton = this.gameObject.GetComponent<Image>();
        
        SunyaCoinImage = GameObject.Find("SunyaCoinImage1").GetComponent<Image>();
        // Restores the Almaz-priced state when the shared counter already sits at 10, so the icon,
        // cost text and BuyUpgrade use Almaz from the first frame.
        if (AlmazAndMoney.SunyaLVLForAlmaz == 10)
        {
            SunyaCoinImage.sprite = AlmazSprite;
            AlmazCostActive = true;
        }
    
        CostSunyaUpgradeText = GameObject.Find("SunyaСostClickUpgradeText").GetComponent<Text>();
        SunyaDamageText = GameObject.Find("SunyaDamageText").GetComponent<Text>();
        SunyaLVLText = GameObject.Find("SunyaLVLText").GetComponent<Text>();
        SunyaPlusDPSText = GameObject.Find("SunyaPlusDPSText").GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        // Damage is derived anew each frame, so a change to any factor shows at once; e.g. start
        // 5, level 12 and multiplier 2 give 120.
        AlmazAndMoney.SunyaDamage = AlmazAndMoney.StartSunyaDamage * AlmazAndMoney.LVLSunyaDamage * AlmazAndMoney.DPSMultiplier;

        // Previews what the next purchase gives, matching the Almaz branches of BuyUpgrade. At
        // level 10 the Almaz buy reaches 11 and unlocks the skill, up to 300 it triples start
        // damage with a skill step, and beyond that it only triples. Otherwise the line shows one
        // coin level's flat gain, start damage times multiplier cut to an integer.
        if (AlmazAndMoney.SunyaLVLForAlmaz == 10 && AlmazAndMoney.LVLSunyaDamage == 10)
        {
            SunyaPlusDPSText.text = "+" + (int)(AlmazAndMoney.StartSunyaDamage * AlmazAndMoney.DPSMultiplier) + " DPS" + "   Skill Unlocked";
        }
        else if (AlmazAndMoney.SunyaLVLForAlmaz == 10 && AlmazAndMoney.LVLSunyaDamage <= 300)
        {
            SunyaPlusDPSText.text = "x3 DPS, Skill Upgrade";
        }
        else if (AlmazAndMoney.SunyaLVLForAlmaz == 10 && AlmazAndMoney.LVLSunyaDamage > 300)
        {
            SunyaPlusDPSText.text = "x3 DPS";
        }
        else
        {
            SunyaPlusDPSText.text = "+" + (int)(AlmazAndMoney.StartSunyaDamage * AlmazAndMoney.DPSMultiplier) + " DPS";
        }

        if (AlmazAndMoney.SunyaDamage < 1000)
        {
            // Formats with no decimals and parses back into the shared SunyaDamage, so the stored
            // value itself is rounded, not only the text; e.g. 12.6 becomes 13.
            string value = string.Format("{0:0}", AlmazAndMoney.SunyaDamage);

            if (double.TryParse(value, out AlmazAndMoney.SunyaDamage))
            {

            }
            SunyaDamageText.text = string.Empty + AlmazAndMoney.SunyaDamage;
        }

        // Each K/M/B/T branch includes its lower bound, so a value of exactly 1000, 1e6, 1e9, 1e12
        // or 1e15 shows in the branch that it starts.
        if (AlmazAndMoney.SunyaDamage >= 1000 && AlmazAndMoney.SunyaDamage < 1000000)
        {
            // Scales to thousands and keeps two decimals through a format/parse round trip; e.g.
            // 1234.5 gives 1.2345, then "1.23", shown as 1.23K. The shared damage value stays
            // unscaled.
            ForBigDamage = AlmazAndMoney.SunyaDamage / 1000;
            string values = string.Format("{0:0.00}", ForBigDamage);

            if (double.TryParse(values, out ForBigDamage))
            {

            }

            SunyaDamageText.text = string.Empty + ForBigDamage + "K";
        }

        else if (AlmazAndMoney.SunyaDamage >= 1000000 && AlmazAndMoney.SunyaDamage < 1000000000)
        {
            ForBigDamage = AlmazAndMoney.SunyaDamage / 1000000;
            string values = string.Format("{0:0.00}", ForBigDamage);

            if (double.TryParse(values, out ForBigDamage))
            {

            }
            SunyaDamageText.text = string.Empty + ForBigDamage + "M";
        }

        else if (AlmazAndMoney.SunyaDamage >= 1000000000 && AlmazAndMoney.SunyaDamage < 1000000000000)
        {
            ForBigDamage = AlmazAndMoney.SunyaDamage / 1000000000;
            string values = string.Format("{0:0.00}", ForBigDamage);

            if (double.TryParse(values, out ForBigDamage))
            {

            }
            SunyaDamageText.text = string.Empty + ForBigDamage + "B";
        }

        else if (AlmazAndMoney.SunyaDamage >= 1000000000000 && AlmazAndMoney.SunyaDamage < 1000000000000000)
        {
            ForBigDamage = AlmazAndMoney.SunyaDamage / 1000000000000;
            string values = string.Format("{0:0.00}", ForBigDamage);

            if (double.TryParse(values, out ForBigDamage))
            {

            }
            SunyaDamageText.text = string.Empty + ForBigDamage + "T";
        }
        else if (AlmazAndMoney.SunyaDamage >= 1000000000000000)
        {
            // Finds the exponent i with 10^i <= damage < 10^(i+1), then keeps three significant
            // digits by dividing by 10^(i-2), rounding and multiplying back. E.g. 3.456e17 uses i
            // = 17, gives 345.6, rounds to 346 and becomes about 3.46e17, shown as a plain double
            // with no suffix.
            for (int i = 15; i < 350; i++)
            {
                if (AlmazAndMoney.SunyaDamage >= System.Math.Pow(10, i) && AlmazAndMoney.SunyaDamage < System.Math.Pow(10, i + 1))
                {
                    ForBigDamage = AlmazAndMoney.SunyaDamage / System.Math.Pow(10, i - 2);
                    string values = string.Format("{0:0}", ForBigDamage);

                    if (double.TryParse(values, out ForBigDamage))
                    {

                    }

                    ForBigDamage = ForBigDamage * System.Math.Pow(10, i - 2);
                    break;
                }

            }
            SunyaDamageText.text = string.Empty + ForBigDamage;
        }





        // While coins are the currency, the cost text uses the same scaling as damage; once
        // AlmazCostActive is set, it shows the plain Almaz cost instead.
        if (!AlmazCostActive)
        {
            if (AlmazAndMoney.CostSunyaUpgrade < 1000)
            {
                // As with damage, the rounding writes back into the shared CostSunyaUpgrade, so
                // BuyUpgrade subtracts the rounded cost.
                string value = string.Format("{0:0}", AlmazAndMoney.CostSunyaUpgrade);

                if (double.TryParse(value, out AlmazAndMoney.CostSunyaUpgrade))
                {

                }
                CostSunyaUpgradeText.text = string.Empty + AlmazAndMoney.CostSunyaUpgrade;
            }

            if (AlmazAndMoney.CostSunyaUpgrade > 1000 && AlmazAndMoney.CostSunyaUpgrade < 1000000)
            {
                ForBigCostUpgrade = AlmazAndMoney.CostSunyaUpgrade / 1000;
                string values = string.Format("{0:0.00}", ForBigCostUpgrade);

                if (double.TryParse(values, out ForBigCostUpgrade))
                {

                }

                CostSunyaUpgradeText.text = string.Empty + ForBigCostUpgrade + "K";
            }


            else if (AlmazAndMoney.CostSunyaUpgrade > 1000000 && AlmazAndMoney.CostSunyaUpgrade < 1000000000)
            {
                ForBigCostUpgrade = AlmazAndMoney.CostSunyaUpgrade / 1000000;
                string values = string.Format("{0:0.00}", ForBigCostUpgrade);

                if (double.TryParse(values, out ForBigCostUpgrade))
                {

                }
                CostSunyaUpgradeText.text = string.Empty + ForBigCostUpgrade + "M";
            }


            else if (AlmazAndMoney.CostSunyaUpgrade > 1000000000 && AlmazAndMoney.CostSunyaUpgrade < 1000000000000)
            {
                ForBigCostUpgrade = AlmazAndMoney.CostSunyaUpgrade / 1000000000;
                string values = string.Format("{0:0.00}", ForBigCostUpgrade);

                if (double.TryParse(values, out ForBigCostUpgrade))
                {

                }
                CostSunyaUpgradeText.text = string.Empty + ForBigCostUpgrade + "B";
            }


            else if (AlmazAndMoney.CostSunyaUpgrade > 1000000000000 && AlmazAndMoney.CostSunyaUpgrade < 1000000000000000)
            {
                ForBigCostUpgrade = AlmazAndMoney.CostSunyaUpgrade / 1000000000000;
                string values = string.Format("{0:0.00}", ForBigCostUpgrade);

                if (double.TryParse(values, out ForBigCostUpgrade))
                {

                }
                CostSunyaUpgradeText.text = string.Empty + ForBigCostUpgrade + "T";
            }

            else if (AlmazAndMoney.CostSunyaUpgrade > 1000000000000000)
            {
                for (int i = 15; i < 350; i++)
                {
                    if (AlmazAndMoney.CostSunyaUpgrade >= System.Math.Pow(10, i) && AlmazAndMoney.CostSunyaUpgrade < System.Math.Pow(10, i + 1))
                    {
                        ForBigCostUpgrade = AlmazAndMoney.CostSunyaUpgrade / System.Math.Pow(10, i - 2);
                        string values = string.Format("{0:0}", ForBigCostUpgrade);

                        if (double.TryParse(values, out ForBigCostUpgrade))
                        {

                        }

                        ForBigCostUpgrade = ForBigCostUpgrade * System.Math.Pow(10, i - 2);
                        break;
                    }


                }
                CostSunyaUpgradeText.text = string.Empty + ForBigCostUpgrade;
            }
        }
        else
        {
            CostSunyaUpgradeText.text = string.Empty + AlmazAndMoney.CostAlmazSunyaUpgrade;
        }

        SunyaLVLText.text = string.Empty + AlmazAndMoney.LVLSunyaDamage;

        // At level 0 both icons show the locked state; from the first purchase on they show
        // unlocked and the lock overlay is destroyed.
        if (AlmazAndMoney.LVLSunyaDamage == 0)
        {
            IconSunyaUpgradeButton.sprite = LockedLVLUp;
            SunyaIcon.sprite = LockIcon;
        }

        else
        {
            IconSunyaUpgradeButton.sprite = UnlockedLVLUp;
            SunyaIcon.sprite = UnlockIcon;
            Destroy(SunyaLockedImage);
        }


        // Compares the balance of the currency the next purchase will take, chosen by the same
        // counter value that sets AlmazCostActive.
        if (AlmazAndMoney.SunyaLVLForAlmaz == 10)
        {
            if (AlmazAndMoney.AlmazCount >= AlmazAndMoney.CostAlmazSunyaUpgrade)
            {
                BuySunyaLockedImage.SetActive(false);
            }
            else
            {
                BuySunyaLockedImage.SetActive(true);
            }
        }
        else if (AlmazAndMoney.SunyaLVLForAlmaz != 10)
        {
            if (AlmazAndMoney.MoneyCount >= AlmazAndMoney.CostSunyaUpgrade)
            {
                BuySunyaLockedImage.SetActive(false);
            }
            else
            {
                BuySunyaLockedImage.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Buys one level if the current currency covers the cost, and does nothing otherwise.
    /// </summary>
    public void BuyUpgrade()
    {
        if (!AlmazCostActive)
        {
            if (AlmazAndMoney.MoneyCount >= AlmazAndMoney.CostSunyaUpgrade)
            {
                // A coin purchase subtracts the cost and raises it about 1.2 times (100 becomes
                // about 120). It adds a level, adds one to BandCount on the first level, and
                // advances the counter; at 10 the next call takes the Almaz branch.
                AlmazAndMoney.MoneyCount -= AlmazAndMoney.CostSunyaUpgrade;
                AlmazAndMoney.CostSunyaUpgrade *= 1.2f;
                AlmazAndMoney.LVLSunyaDamage++;

                if (AlmazAndMoney.LVLSunyaDamage == 1)
                {
                    AlmazAndMoney.BandCount++;
                }
                AlmazAndMoney.SunyaLVLForAlmaz++;

                if (AlmazAndMoney.SunyaLVLForAlmaz == 10)
                {
                    SunyaCoinImage.sprite = AlmazSprite;
                    AlmazCostActive = true;
                }
            }
        }
        else
        {
            if (AlmazAndMoney.AlmazCount >= AlmazAndMoney.CostAlmazSunyaUpgrade)
            {
                // Subtracts the Almaz cost and raises it by one, then resets the counter to 1, so
                // nine coin purchases follow before the next Almaz one. The reached level picks
                // the bonus: exactly 11 adds 20 to both skill values, 12 to 301 adds 1 to each and
                // triples start damage, and above 301 it only triples.
                AlmazAndMoney.AlmazCount -= AlmazAndMoney.CostAlmazSunyaUpgrade;
                AlmazAndMoney.CostAlmazSunyaUpgrade++;
                AlmazAndMoney.LVLSunyaDamage++;
                AlmazAndMoney.SunyaLVLForAlmaz = 1;

                if (AlmazAndMoney.LVLSunyaDamage == 11)
                {
                    AlmazAndMoney.SkillPlusChanceCrit += 20;
                    AlmazAndMoney.TimeActivePlusChanceSkill += 20;
                }
                else if (AlmazAndMoney.LVLSunyaDamage > 10 && AlmazAndMoney.LVLSunyaDamage <= 301)
                {
                    AlmazAndMoney.SkillPlusChanceCrit += 1;
                    AlmazAndMoney.TimeActivePlusChanceSkill += 1;
                    AlmazAndMoney.StartSunyaDamage *=3;
                }
                else if(AlmazAndMoney.LVLSunyaDamage > 301)
                {
                    AlmazAndMoney.StartSunyaDamage *= 3;
                }
                // Switches the icon and flag back to coins at once, so the following call prices
                // in Money.
                SunyaCoinImage.sprite = CoinSprite;
                AlmazCostActive = false;
            }
        }
    }

}
