using UnityEngine;
using UnityEngine.UI;

public class MostrarPontuacaoGameOver : MonoBehaviour {

	public GameObject medalhaOuro;
	public GameObject medalhaPrata;
	public GameObject medalhaBronze;

	public GameObject novoHighScoreText;
	public GameObject anteriorHighScore;
	public GameObject anteriorHighScoreText;

	public GooglePlayManagerHandler googlePlayHandler;

	public GameObject MenuRating;

	/// <summary>
	/// The achievement unlocks run every time the game-over screen opens, before the score is read.
	/// </summary>
	void Start () {

		/* Atualiza o estado das Achievements que a API do Google Play suporta */

		googlePlayHandler.Unlock_Newbie ();

		int tempoMusica = PlayerPrefs.GetInt ("tempoMusicaEscolhida");
		googlePlayHandler.Unlock_Experienced_Player (tempoMusica);

		/* Fim Atualiza o estado das Achievements */



		// Recolhe da memória do dispositivo os dados desejados
		int pontos = 0;
		int medalha = 0;
		// Per-song records are keyed by "title-artist" plus a suffix. Two songs with the same
		// title and artist share one record.
		string musica = PlayerPrefs.GetString ("nomeMusicaEscolhida");
		pontos = PlayerPrefs.GetInt (musica + "Pontos");
		medalha = PlayerPrefs.GetInt (musica + "Medalha");
		// fim

		// Mostra a pontuação que se obteve com ao tocar a musica
		GetComponent<Text> ().text = pontos + string.Empty;

		// "PontosAnterior" holds the best score, and "MedalhaMaxima" the best medal, which a new
		// best score with a lower medal does not lower.
		if (PlayerPrefs.HasKey (musica + "PontosAnterior")) {
			int pontuacaoAnterior = PlayerPrefs.GetInt (musica + "PontosAnterior");
			if (pontos > pontuacaoAnterior) {  // se for uma nova melhor pontuação da melhor pontuação faz update
				PlayerPrefs.SetInt (musica + "PontosAnterior", pontos);
				PlayerPrefs.SetInt (musica + "MedalhaMaxima", System.Math.Max (medalha, PlayerPrefs.GetInt (musica + "MedalhaMaxima")));
				novoHighScoreText.SetActive (true);
			}
			anteriorHighScore.SetActive (true);
			// The text shows the best score from before this run, even when this run beat it.
			anteriorHighScoreText.GetComponent<Text> ().text =  pontuacaoAnterior + string.Empty;
		} else { // Primeira vez no qual se tocou a musica, guarda a pontuação ganha como a se melhor pontuação
			googlePlayHandler.Atualiza_Leaderboard_Music_Enthusiast();
			novoHighScoreText.SetActive (true);
			PlayerPrefs.SetInt (musica + "PontosAnterior", pontos);
			PlayerPrefs.SetInt (musica + "MedalhaMaxima", medalha);
		}

		// The cloud save gets this run's score and medal, whether or not they are a record.
		googlePlayHandler.Cloud_SaveMusicaInfo (musica, pontos, medalha); // Guarda informação na cloud

		MostrarMedalha (medalha,tempoMusica); // Mostra a medalha ganha

		// The rating menu appears once, when the counter goes from 1 to 0. After that the counter
		// sits at -1. An unset key reads 0 and becomes -1, so no prompt appears.
		int vezesJogadas = PlayerPrefs.GetInt ("VezesJogadas");
		if (vezesJogadas > -1) {
			vezesJogadas--;
		}
		PlayerPrefs.SetInt ("VezesJogadas", vezesJogadas);
		if (vezesJogadas == 0) {
			Instantiate (MenuRating);
		}
	}

	/**
     * 
     * Activa a medalha ganha na ultima vez que se tocou a musica.
     * 1 - Bronze , 2 - Prata , 3 - Ouro
     */
	void MostrarMedalha (int numMedalha, int tempoMusica){
		// The leaderboard points depend on the medal and the track's length in minutes. For
		// example, gold on a 4-minute track gives 5, and bronze on a 6-minute track gives 3. Any
		// value other than 2 or 3, including 0, takes the bronze path.
		if (numMedalha == 3) {

			/* Atualiza o estado das Achievements que a API do Google Play suporta */
			googlePlayHandler.Unlock_Beatme_Pro ();
			googlePlayHandler.Unlock_Road_To_Glory ();

			if (tempoMusica > 5) {
				googlePlayHandler.Atualiza_Leaderboard_BeatMe_Masters (7);
			} else {
				if (tempoMusica > 2) {
					googlePlayHandler.Atualiza_Leaderboard_BeatMe_Masters (5);
				} else {
					googlePlayHandler.Atualiza_Leaderboard_BeatMe_Masters (3);
				}
			}
			/* Fim Atualiza o estado das Achievements */
			// Guarda informação que ganhou ouro e ganha 5 Orbs
			PlayerPrefs.SetInt ("NumeroTotalOrbs", PlayerPrefs.GetInt ("NumeroTotalOrbs") + 5);
			// The orbs are added on every game over that ends in gold, not only on new records.
			googlePlayHandler.Cloud_SaveOrbs (5);
			medalhaOuro.SetActive (true);
		} else if (numMedalha == 2) {

			/* Atualiza o estado das Achievements que a API do Google Play suporta */
			googlePlayHandler.Unlock_Getting_In_The_Rhythm ();
			googlePlayHandler.Unlock_Beatme_Adept ();

			if (tempoMusica > 5) {
				googlePlayHandler.Atualiza_Leaderboard_BeatMe_Masters (4);
			} else {
				if (tempoMusica > 2) {
					googlePlayHandler.Atualiza_Leaderboard_BeatMe_Masters (3);
				} else {
					googlePlayHandler.Atualiza_Leaderboard_BeatMe_Masters (2);
				}
			}
			/* Fim Atualiza o estado das Achievements */

			// Guarda informação que ganhou prata e ganha 3 Orbs
			PlayerPrefs.SetInt ("NumeroTotalOrbs", PlayerPrefs.GetInt ("NumeroTotalOrbs") + 3);
			googlePlayHandler.Cloud_SaveOrbs (3);
			medalhaPrata.SetActive (true);
		} else {

			/* Atualiza o estado das Achievements que a API do Google Play suporta */
			googlePlayHandler.Unlock_Gotta_Start_Somewhere ();
			googlePlayHandler.Unlock_Beatme_Apprentice ();

			if (tempoMusica > 5) {
				googlePlayHandler.Atualiza_Leaderboard_BeatMe_Masters (3);
			} else {
				if (tempoMusica > 2) {
					googlePlayHandler.Atualiza_Leaderboard_BeatMe_Masters (2);
				} else {
					googlePlayHandler.Atualiza_Leaderboard_BeatMe_Masters (1);
				}
			}
			/* Fim Atualiza o estado das Achievements */

			medalhaBronze.SetActive (true);
		}
	}
}
