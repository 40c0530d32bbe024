/*
 * Level progress bar: each increseLevel call adds one square to the bar's width and saves it. The
 * tenth square raises the player level and empties the bar, and both values are saved in
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelBar : MonoBehaviour {

    public Text levelText;
    private const float ceroBase = 1f;
    private const float factorPerSquare = 0.14f;
    private const int squareQuant = 10;
    private RectTransform recTransform;
    private int playerLevel;
    private int barsLevel;

    // Use this for initialization
    void Start () {
        recTransform = gameObject.GetComponent<RectTransform> ();
        playerLevel = PlayerPrefs.GetInt ("PlayerLevel", 0);
        barsLevel = PlayerPrefs.GetInt ("BarsLevel", 0);
        levelText.text = playerLevel.ToString ();
        float position = getAnchorSquares(barsLevel);
        recTransform.anchorMax = new Vector2(position, 1);
    }

    /// <summary>
    /// Gives anchor x = 1 + squares * 0.14; e.g. 0 squares give 1 and 5 squares give 1.7.
    /// </summary>
    float getAnchorSquares(int squares) {
        return ceroBase + squares * factorPerSquare;
    }

    public void increseLevel() {
        barsLevel ++;
        float position = getAnchorSquares (barsLevel);
        recTransform.anchorMax = new Vector2 (position, 1);
        PlayerPrefs.SetInt ("BarsLevel", barsLevel);
        // The 10 saved just above is overwritten with 0 by levelUp. Because levelUp resets the
        // count, this fires once every ten calls.
        if (barsLevel == squareQuant) {
            levelUp ();
        }
    }

    void levelUp() {
        barsLevel = 0;
        playerLevel ++;
        float position = getAnchorSquares (0);
        recTransform.anchorMax = new Vector2 (position, 1);
        levelText.text = playerLevel.ToString ();
        PlayerPrefs.SetInt ("PlayerLevel", playerLevel);
        PlayerPrefs.SetInt ("BarsLevel", barsLevel);
    }
}
