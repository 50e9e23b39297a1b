/*
 * Drives one level-select button. Its child Text gives the level number within the world, and
 * Start turns that into an absolute level by adding 50 or 300 for the later worlds. Each frame,
 * Update locks levels beyond AlmazAndMoney.WorldNumLevel and highlights the current one. A click
 * on an unlocked level while the main camera's WagonController is idle records the level and sets
 * a move-down or move-up flag. NewCustomAccept shows a random custom sprite at the current level's
 * spawner, guarded by WC.CustomSpriteActive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class LevelButtonController : MonoBehaviour, IPointerClickHandler
{
    public int ID;
    public int curID;

    public Sprite lvl_active;
    public Sprite lvl_unactive;

    Image img;
    Text ButtonNumLevelText;
    WagonController WC;
    GameObject LockImage;
    Image LockIm;

    bool Locking;

    // Use this for initialization
    void Awake()
    {
        WC = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<WagonController>();

    }
	void Start () {
        ButtonNumLevelText = gameObject.GetComponentInChildren<Text>();
        img = gameObject.GetComponent<Image>();
        // The same number fills both; text that is not an integer leaves both at 0.
        int.TryParse(ButtonNumLevelText.text, out ID);
        int.TryParse(ButtonNumLevelText.text, out curID);
        // Each button takes the "ImageLock" among its own children and renames it with its level.
        LockImage = transform.Find("ImageLock").gameObject;
        LockImage.name = "ImageLock" + curID;
        LockIm = LockImage.GetComponent<Image>();

        LockButton = gameObject.GetComponentInChildren<Button>();
        // Example: button text 7 gives curID 7; in world two ID becomes 57, in world three 307.
        if (AlmazAndMoney.MaxNumLevel > 50 && AlmazAndMoney.MaxNumLevel <= 300) {
            ID += 50;
        } else if (AlmazAndMoney.MaxNumLevel > 300 && AlmazAndMoney.MaxNumLevel <= 1300) {
            ID += 300;
        }
    }

    // Update is called once per frame
    void Update () {
        if (curID > AlmazAndMoney.WorldNumLevel) {
            img.sprite = lvl_unactive;
            LockIm.enabled = true;
            LockButton.enabled = false;

            Locking = true;
        }


        if (curID <= AlmazAndMoney.WorldNumLevel) {

            if (AlmazAndMoney.CurWorldNumLevel != curID) {
                img.sprite = lvl_unactive;
            }
           
            if (AlmazAndMoney.CurWorldNumLevel == curID) {
                img.sprite = lvl_active;

                //Проверка неудачной смены вагона
                if (WC.FailOpenWagon &&
                    !WC.CustomSpriteActive && AlmazAndMoney.CurWorldNumLevel > 1) {
                    StartCoroutine("NewCustomAccept");
                }

            }

            LockIm.enabled = false;
            LockButton.enabled = true;

            Locking = false;
        }
    }


    public void OnPointerClick(PointerEventData eventData) {
        
        if (!Locking && !WC.Complete) {
            // Only one move can fire, because once the first sets CurWorldNumLevel to curID the
            // second condition fails; both also wait while a move or a failed wagon change is
            // pending.
            if (AlmazAndMoney.CurWorldNumLevel > curID &&
                !WC.ToLowerLevel && !WC.ToHigherLevel && !WC.FailOpenWagon) {
                AlmazAndMoney.CurWorldNumLevel = curID;
                AlmazAndMoney.NumLevel = ID;
                WC.ToLowerLevel = true;
            }

            if (AlmazAndMoney.CurWorldNumLevel < curID &&
                !WC.ToLowerLevel && !WC.ToHigherLevel && !WC.FailOpenWagon) {
                AlmazAndMoney.CurWorldNumLevel = curID;
                AlmazAndMoney.NumLevel = ID;
                WC.ToHigherLevel = true;
            }

            // Runs even when the click changed no level, as long as no custom is showing and the
            // level is above 1.
            if (!WC.CustomSpriteActive &&
                AlmazAndMoney.CurWorldNumLevel > 1) {
                StartCoroutine("NewCustomAccept");
            }

        }
    }

    #region HereSpawningCustomsToWagon
    public Sprite Custom1;
    public Sprite Custom2;
    public Sprite Custom3;
    public Sprite Custom4;
    public Sprite Custom5;

    
    int CustomNumber;

    SpriteRenderer CurSprite;
    Button LockButton;

    
    public IEnumerator NewCustomAccept () {
        WC.CustomSpriteActive = true;
        // Drawn for each showing. With integers the upper bound is excluded, so CustomNumber is 1
        // to 9; values 6 to 9 clear the custom sprite.
        CustomNumber = UnityEngine.Random.Range(1, 10);

        yield return new WaitForSeconds(0.2f);
        CurSprite = GameObject.Find("SpawnerCustoms" + AlmazAndMoney.CurWorldNumLevel).GetComponent<SpriteRenderer>();

        if (CustomNumber == 1) {
            CurSprite.sprite = Custom1;
        } else if (CustomNumber == 2) {
            CurSprite.sprite = Custom2;
        } else if (CustomNumber == 3) {
            CurSprite.sprite = Custom3;
        } else if (CustomNumber == 4) {
            CurSprite.sprite = Custom4;
        } else if (CustomNumber == 5) {
            CurSprite.sprite = Custom5;
        } else {
            CurSprite.sprite = null;
        }

        // The flag stays set for about one second in all, which blocks new draws from Update and
        // from clicks.
        yield return new WaitForSeconds(0.79f);

        WC.CustomSpriteActive = false;
    }
    #endregion
}
