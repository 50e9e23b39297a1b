/*
 * Reveals hero-related scene objects as progress allows. Start caches every object by name and
 * hides it, re-showing only the upgrade panels whose shared AlmazAndMoney level is already above
 * zero. Each frame, Update shows a panel once its first upgrade is affordable, a hero's bandits
 * once its level is above zero, and skill buttons once the level passes 10. Update only ever
 * activates or enables, so this component never hides anything it has revealed. The public
 * OpenSara flag gates the Sara panel behind the Anna one.
 */
using UnityEngine;
using UnityEngine.UI;

public class FullBandController : MonoBehaviour
{
    /// <summary>
    /// References cached in Start. They must be kept, because GameObject.Find cannot locate an
    /// object after it is deactivated.
    /// </summary>
    GameObject SunyaSkillButton, SunyaWindowOpened, SunyaBandits, JonSkillButton, JonWindowOpened, JonBandits, TonyWindowOpened, TonyBandits, MihaWindowOpened, MihaBandits, ParshSkillButton, ParshWindowOpened, ParshBandits, AnnaWindowOpened, AnnaBandits, SaraWindowOpened, SaraBandits, BobWindowOpened, BobBandits, GnumBandits;
    /// <summary>
    /// Set true once the Anna panel is revealed or Anna has a level, and never cleared here; it is
    /// the first condition for the Sara panel.
    /// </summary>
    public bool OpenSara;
    /// <summary>
    /// Button components on the skill text objects. They are disabled in Start so they can't be
    /// clicked, then re-enabled together with their skill button.
    /// </summary>
    Button JonSkillButtonText, ParshSkillButtonText;
    //-------------------------------------
    void Start()
    {
        // Each object is found before it is deactivated, because Find only returns active objects;
        // hiding it first would make the lookup fail.
        SunyaBandits = GameObject.Find("True_Bob");
        SunyaBandits.SetActive(false);
        SunyaSkillButton = GameObject.Find("50PercentCritChance");
        SunyaSkillButton.SetActive(false);
        SunyaWindowOpened = GameObject.Find("JonClickUpgrade");
        SunyaWindowOpened.SetActive(false);
        // Panels for heroes already owned from saved progress reappear at once instead of waiting
        // for the affordability check in Update.
        if (AlmazAndMoney.LVLSunyaDamage > 0)
        {
            SunyaWindowOpened.SetActive(true);
        }

        JonBandits = GameObject.Find("Jess_prefab");
        JonBandits.SetActive(false);
        JonSkillButton = GameObject.Find("100xDamageSkill");
        JonSkillButton.SetActive(false);
        JonSkillButtonText = GameObject.Find("100xText").GetComponent<Button>();
        JonSkillButtonText.enabled = false;
        JonWindowOpened = GameObject.Find("TonyClickUpgrade");
        JonWindowOpened.SetActive(false);
        if (AlmazAndMoney.LVLJonDamage > 0)
        {
            JonWindowOpened.SetActive(true);
        }

        TonyBandits = GameObject.Find("Garreth");
        TonyBandits.SetActive(false);
        TonyWindowOpened = GameObject.Find("MihaClickUpgrade");
        TonyWindowOpened.SetActive(false);
        if (AlmazAndMoney.LVLTonyDamage > 0)
        {
            TonyWindowOpened.SetActive(true);
        }

        MihaBandits = GameObject.Find("Angel");
        MihaBandits.SetActive(false);
        MihaWindowOpened = GameObject.Find("ParshClickUpgrade");
        MihaWindowOpened.SetActive(false);
        if (AlmazAndMoney.LVLMihaDamage > 0)
        {
            MihaWindowOpened.SetActive(true);
        }

        ParshBandits = GameObject.Find("Slendear");
        ParshBandits.SetActive(false);
        ParshWindowOpened = GameObject.Find("AnnaClickUpgrade");
        ParshWindowOpened.SetActive(false);
        if (AlmazAndMoney.LVLParshDamage > 0)
        {
            ParshWindowOpened.SetActive(true);
        }
        ParshSkillButton = GameObject.Find("100PercGoldDropped");
        ParshSkillButton.SetActive(false);
        ParshSkillButtonText = GameObject.Find("100PercGoldDropText").GetComponent<Button>();
        ParshSkillButtonText.enabled = false;

        AnnaBandits = GameObject.Find("Mr.Shmidth");
        AnnaBandits.SetActive(false);
        AnnaWindowOpened = GameObject.Find("SaraClickUpgrade");
        AnnaWindowOpened.SetActive(false);
        if (AlmazAndMoney.LVLAnnaDamage > 0)
        {
            AnnaWindowOpened.SetActive(true);
        }

        SaraBandits = GameObject.Find("Anna_prefab");
        SaraBandits.SetActive(false);
        SaraWindowOpened = GameObject.Find("BobClickUpgrade");
        SaraWindowOpened.SetActive(false);
        if (AlmazAndMoney.LVLSaraDamage > 0)
        {
            SaraWindowOpened.SetActive(true);
        }

        BobBandits = GameObject.Find("Jack Man");
        BobBandits.SetActive(false);
        BobWindowOpened = GameObject.Find("GnumClickUpgrade");
        BobWindowOpened.SetActive(false);
        if (AlmazAndMoney.LVLBobDamage > 0)
        {
            BobWindowOpened.SetActive(true);
        }
        GnumBandits = GameObject.Find("Sammy_prefab");
        GnumBandits.SetActive(false);
    }
    //-------------------------------------
    void Update()
    {
        // A panel is revealed when its first upgrade becomes affordable and stays visible if money
        // drops, since nothing here deactivates it.
        if (AlmazAndMoney.LVLSunyaDamage == 0 && AlmazAndMoney.MoneyCount >= AlmazAndMoney.CostSunyaUpgrade)
        {
            SunyaWindowOpened.SetActive(true);
        }
        if (AlmazAndMoney.LVLSunyaDamage > 0)
        {
            SunyaBandits.SetActive(true);
        }
        if (AlmazAndMoney.LVLSunyaDamage > 10)
        {
            SunyaSkillButton.SetActive(true);
        }

        if (AlmazAndMoney.LVLJonDamage == 0 && AlmazAndMoney.MoneyCount >= AlmazAndMoney.CostJonUpgrade)
        {
            JonWindowOpened.SetActive(true);
        }
        if (AlmazAndMoney.LVLJonDamage > 0)
        {
            JonBandits.SetActive(true);
        }
        if (AlmazAndMoney.LVLJonDamage > 10)
        {
            JonSkillButton.SetActive(true);
            JonSkillButtonText.enabled = true;
        }


        // Tony has no affordability reveal: his panel and bandits both appear only once his level
        // is above zero.
        if (AlmazAndMoney.LVLTonyDamage > 0)
        {
            TonyBandits.SetActive(true);
            TonyWindowOpened.SetActive(true);
        }
        if (AlmazAndMoney.LVLMihaDamage > 0)
        {
            MihaWindowOpened.SetActive(true);
        }
        // Miha's bandits depend on MaxNumLevel being above 50, not on Miha's level.
        if (AlmazAndMoney.MaxNumLevel > 50)
        {
            MihaBandits.SetActive(true);
        }

        if (AlmazAndMoney.LVLParshDamage == 0 && AlmazAndMoney.MoneyCount >= AlmazAndMoney.CostParshUpgrade)
        {
            ParshWindowOpened.SetActive(true);
        }
        if (AlmazAndMoney.LVLParshDamage > 0)
        {
            ParshBandits.SetActive(true);
        }
        if (AlmazAndMoney.LVLParshDamage > 10)
        {
            ParshSkillButton.SetActive(true);
            ParshSkillButtonText.enabled = true;
        }

        // Revealing Anna also sets OpenSara, so the Sara panel can still appear later even if
        // money then falls.
        if (AlmazAndMoney.LVLAnnaDamage == 0 && AlmazAndMoney.MoneyCount >= AlmazAndMoney.CostAnnaUpgrade)
        {
            AnnaWindowOpened.SetActive(true);
            OpenSara = true;
        }
        if (AlmazAndMoney.LVLAnnaDamage > 0)
        {
            AnnaBandits.SetActive(true);
            OpenSara = true;
        }

        // Sara's first upgrade is checked against almaz, not money, and only after OpenSara is
        // set.
        if (AlmazAndMoney.LVLSaraDamage == 0 && OpenSara == true && AlmazAndMoney.AlmazCount >= AlmazAndMoney.CostAlmazSaraUpgrade)
        {
            SaraWindowOpened.SetActive(true);
        }
        if (AlmazAndMoney.LVLSaraDamage > 0)
        {
            SaraBandits.SetActive(true);
        }

        if (AlmazAndMoney.LVLBobDamage == 0 && AlmazAndMoney.MoneyCount >= AlmazAndMoney.CostBobUpgrade)
        {
            BobWindowOpened.SetActive(true);
        }
        if (AlmazAndMoney.LVLBobDamage > 0)
        {
            BobBandits.SetActive(true);
        }

        // Gnum has no panel of its own here; its bandits depend on its level alone.
        if (AlmazAndMoney.LVLGnumDamage > 0)
        {
            GnumBandits.SetActive(true);
        }
    }
}
