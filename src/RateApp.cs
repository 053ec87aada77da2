/*
 * Opens the game's store page through the market: URI scheme.
 */
using UnityEngine;

public class RateApp : MonoBehaviour {

	public void RateJogo() {
		Application.OpenURL ("market://details?id=com.dorrenex.Beat.me");
	}

}
