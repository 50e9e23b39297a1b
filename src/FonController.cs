/*
 * Picks the background sprite at start for the world tier given by AlmazAndMoney.MaxNumLevel.
 */
using UnityEngine;

public class FonController : MonoBehaviour {
    public Sprite World1Sprite;
    public Sprite World2Sprite;
    public Sprite World3Sprite;

    SpriteRenderer CurrentSprite;
    WagonController WC;

	// Use this for initialization
	void Start () {
        WC = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<WagonController>();
        CurrentSprite = gameObject.GetComponent<SpriteRenderer>();

        if (AlmazAndMoney.MaxNumLevel <= 50) {
            CurrentSprite.sprite = World1Sprite;
        }
        // World two is skipped while WC.Complete is set, which leaves the renderer's current
        // sprite; above 1300 no tier applies.
        if (AlmazAndMoney.MaxNumLevel > 50 && AlmazAndMoney.MaxNumLevel <= 300 && !WC.Complete) {
            CurrentSprite.sprite = World2Sprite;
        }
        if (AlmazAndMoney.MaxNumLevel > 300 && AlmazAndMoney.MaxNumLevel <= 1300) {
            CurrentSprite.sprite = World3Sprite;
        }
    }

    // Update is called once per frame
    void Update () {
		
	}
}
