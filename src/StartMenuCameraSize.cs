/*
 * On start, reads AlmazAndMoney.MaxNumLevel to decide which of the three world buttons can be
 * clicked, what progress text each shows and which LOCKED sprites are hidden. It then sets the
 * orthographic camera size from the screen aspect ratio. While the scene runs, Escape saves and
 * quits.
 */
using UnityEngine;

//для всертывания камеры
public class StartMenuCameraSize : MonoBehaviour {

    private Camera cam;

    public StartIdle w1;
    public StartIdle w2;
    public StartIdle w3;


    public TextMesh t1;
    public TextMesh t2;
    public TextMesh t3;

    public SpriteRenderer s1;
    public SpriteRenderer s2;
    public SpriteRenderer s3;

    // Use this for initialization
    void Start() {

        w1 = GameObject.Find("World11").GetComponent<StartIdle>();
        w2 = GameObject.Find("World22").GetComponent<StartIdle>();
        w3 = GameObject.Find("World33").GetComponent<StartIdle>();

        t1 = GameObject.Find("World11").GetComponentInChildren<TextMesh>();
        t2 = GameObject.Find("World22").GetComponentInChildren<TextMesh>();
        t3 = GameObject.Find("World33").GetComponentInChildren<TextMesh>();

        s1 = GameObject.Find("LOCKED11").GetComponent<SpriteRenderer>();
        s2 = GameObject.Find("LOCKED22").GetComponent<SpriteRenderer>();
        s3 = GameObject.Find("LOCKED33").GetComponent<SpriteRenderer>();

        // The bands are: up to 50 is world 1, shown as WorldNumLevel out of 50; 51 to 300 is world
        // 2, out of 250; 301 to 1300 is world 3, out of 1000; above 1300, every world shows
        // COMPLETE and none can be clicked. For example, MaxNumLevel 120 leaves only w2 clickable,
        // shows COMPLETE on t1 and hides s1 and s2.
        if (AlmazAndMoney.MaxNumLevel <= 50) {
            t1.text = AlmazAndMoney.WorldNumLevel + "/50";
            w2.locked = true;
            w3.locked = true;
            s1.enabled = false;
        }
        else if (AlmazAndMoney.MaxNumLevel > 50 && AlmazAndMoney.MaxNumLevel <= 300) {
            w1.locked = true;
            t1.text = "COMPLETE";
            t2.text = AlmazAndMoney.WorldNumLevel + "/250";
            w3.locked = true;
            s1.enabled = false;
            s2.enabled = false;
        }
        else if (AlmazAndMoney.MaxNumLevel > 300 && AlmazAndMoney.MaxNumLevel <= 1300) {
            w1.locked = true;
            t1.text = "COMPLETE";
            t2.text = "COMPLETE";
            t3.text = AlmazAndMoney.WorldNumLevel + "/1000";
            w2.locked = true;
            s1.enabled = false;
            s2.enabled = false;
            s3.enabled = false;
        }
        else if (AlmazAndMoney.MaxNumLevel > 1300) {
            t1.text = "COMPLETE";
            t2.text = "COMPLETE";
            t3.text = "COMPLETE";
            w1.locked = true;
            w2.locked = true;
            w3.locked = true;
        }

        // Width is cast to float before dividing, so 1920x1080 gives about 1.778, which falls in
        // the 1.77 to 1.78 band and sets size 3. An exact 1.5, such as 960x640, sets 3.48. Other
        // ratios keep the camera's existing size, and since the bands don't overlap, at most one
        // assignment runs.
        float currentRatio = (float)Screen.width / Screen.height;
        cam = gameObject.GetComponent<Camera>();
        if (currentRatio == 1.5f) {
            cam.orthographicSize = 3.48f;
        }
        if (currentRatio > 1.66f && currentRatio < 1.67f) {
            cam.orthographicSize = 3.2f;
        }
        if (currentRatio > 1.77f && currentRatio < 1.78f) {
            cam.orthographicSize = 3f;
        }
        if (currentRatio > 1.7f && currentRatio < 1.71f) {
            cam.orthographicSize = 3.1f;
        }
        if (currentRatio > 1.59f && currentRatio < 1.61f) {
            cam.orthographicSize = 3.3f;
        }
        




    }

    void Update() {
        if (Input.GetKey(KeyCode.Escape)) {
            AlmazAndMoney.Save();
            Application.Quit();
        }
    }
}
