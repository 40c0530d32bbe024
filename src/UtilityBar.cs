/*
 * Shows one need bar that loses one point every descEvery seconds while it is enabled and not
 * empty. The value is kept in PlayerPrefs under "bar" plus the name field, so it survives
 * restarts. Start loads the saved value. Update runs the countdown, redraws the fill by moving the
 * RectTransform's left anchor, and tints the icon and plays the hungry clip once when the value
 * drops under 1. chargeBar refills the bar and isLow reports a value under 5.
 */
using UnityEngine;
using UnityEngine.UI;

public class UtilityBar : MonoBehaviour {
	public string name;
	public Image icon;
	public AudioClip hungry;
	public float descEvery = 20;

	private const float FULL_BAR = 0;
	private const float EMPTY_BAR = 0.81f;
	private readonly Color32 EMPTY_COLOR = new Color32 (160, 54, 54, 255);
	private readonly Color32 NOT_EMPTY_COLOR = new Color32(255, 255, 255, 255);
	private RectTransform recTransform;
	private float percentage = 100;
	private float timer;
	private bool enabled;
	private bool empty;


	void Start () {
		percentage = PlayerPrefs.GetFloat ("bar" + name, 100);
		if (percentage < 1) {
			changeIconColor (EMPTY_COLOR);
			enabled = false;
		}
			enabled = true;
		recTransform = gameObject.GetComponent<RectTransform> ();
		timer = descEvery;
	}

	void Update () {
		// Clears the empty state once a charge lifts the value past 1, which lets the drain
		// countdown run again.
		if (percentage > 1 && empty) {
			changeIconColor (NOT_EMPTY_COLOR);
			empty = false;
		}

		if (enabled && !empty) {
			timer -= Time.deltaTime;
			if (timer < 0) {
				timer = 0;
				timer = descEvery;
				if (percentage > 0) {
					descPercentage ();
				}
			}
		}


		float x = getPercentageNumber ();
		recTransform.anchorMin = new Vector2 (x, 0);

		if (percentage < 1 && !empty) {
			changeIconColor (EMPTY_COLOR);
			AudioSource.PlayClipAtPoint (hungry, gameObject.transform.position);
			empty = true;
		}
	}

	private void changeIconColor(Color32 color) {
		icon.color = color;
	}

	private void descPercentage() {
		percentage -= 1;
		PlayerPrefs.SetFloat ("bar" + name, percentage);
	}

	/// <summary>
	/// Clamped only at 100 and not saved here; the new value reaches PlayerPrefs at the next drain
	/// step, which saves after subtracting.
	/// </summary>
	public void chargeBar(float percentage) {
		this.percentage += percentage;
		if (this.percentage > 100) this.percentage = 100;
	}

	/// <summary>
	/// Maps 100..0 percent onto anchorMin.x from FULL_BAR to EMPTY_BAR: 100 gives 0.81 - 0.81 = 0,
	/// 50 gives 0.81 - 0.405 = 0.405, and 0 gives 0.81.
	/// </summary>
	private float getPercentageNumber() {
		float porc = this.percentage * EMPTY_BAR / 100;
		return EMPTY_BAR - porc;
	}

	public void setEnable(bool value) {
		enabled = value;
	}

	public bool isLow() {
		if (percentage < 5)
			return true;
		return false;
	}
}
