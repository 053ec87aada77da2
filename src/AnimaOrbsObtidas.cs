/*
 * Replays each time the object is enabled: the orb image grows from zero, then the orb count grows
 * at twice that rate, and one frame after the count reaches full size the double-points button is
 * shown and the animation stops for good.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimaOrbsObtidas : MonoBehaviour {

	public Image imgOrbs;
	public Text numOrbs;
	public GameObject btnDobrarPontos;

	public float velScale;

	private bool animar;
	private bool terminado;

	void OnEnable (){
		animar = true;
		terminado = false;
		// Overwrites any value set on velScale in the inspector.
		velScale = 0.1f;
		imgOrbs.transform.localScale = new Vector3 (0, 0, 0);
		numOrbs.transform.localScale = new Vector3 (0, 0, 0);
	}

	void Update () {

		if (!terminado) {
			if (animar) {
				if (imgOrbs.transform.localScale.x <= 1) {
					imgOrbs.transform.localScale = new Vector3 (imgOrbs.transform.localScale.x + velScale, imgOrbs.transform.localScale.y + velScale, imgOrbs.transform.localScale.z + velScale);
				} else {
					numOrbs.transform.localScale = new Vector3 (numOrbs.transform.localScale.x + (velScale + velScale), numOrbs.transform.localScale.y + (velScale + velScale), numOrbs.transform.localScale.z + (velScale + velScale));
					if (numOrbs.transform.localScale.x >= 1) {
						animar = false;
					}
				}
			} else {
				btnDobrarPontos.SetActive (true);
				terminado = true;
			}
		}

	}
}
