/*
 * Plays the game-over music on load when the music flag is 1.
 */
using UnityEngine;

public class MusicaGameOverHandler : MonoBehaviour {

	public AudioSource musicaFim;

	void Awake () {
		if (PlayerPrefs.GetInt ("MusicaOn") == 1) {
			musicaFim.Play ();
		}
	}

}
