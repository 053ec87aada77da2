/*
 * Picks a random track from the device list and saves it in PlayerPrefs under the same keys the
 * song list writes, then loads the game scene after the click sound and 0.18 s, updating the same
 * ad counter as BtnCarregarNivel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;
using UnityEngine.SceneManagement;

public class BtnRandomTrack : MonoBehaviour {

	public string nivelAcarregar;
	public AudioSource btnSom;
	private AudioSource efeitoSom;

	public int verAds;

	public void CarregarMusicaRandom_JogoScene () {

		if (PlayerPrefs.GetInt ("SomJogoOn") == 1) {
			btnSom.Play ();
		}
		SetToPlayRandomTrack ();
		StartCoroutine (DelaySceneLoad ());
	}

	void SetToPlayRandomTrack () {
		ListaMusicas Lista = new ListaMusicas ();
		// The integer overload excludes the upper bound, so the index runs from 0 to the count
		// minus 1.
		int RandomTrackIndex = UnityEngine.Random.Range (0, Lista.getNumMusicas ());
		SetRandomTrackInfo (Lista.getListaMusicasByIndex (RandomTrackIndex));
	}

	void SetRandomTrackInfo (MusicaInfo musicaInfo) {

		string titulo = musicaInfo.getTitulo ();
		string artista = musicaInfo.getArtista ();
		string caminho = musicaInfo.getCaminhoFicheiro ();
		long duracao = musicaInfo.getDuracao ();
		TimeSpan tempo = TimeSpan.FromMilliseconds (duracao);

		PlayerPrefs.SetString ("musicaEscolhida", caminho);
		PlayerPrefs.SetString ("nomeMusicaEscolhida", titulo + "-" + artista);
		// Minutes and Seconds are components, not totals: 215000 ms stores 3 and 35, and any whole
		// hours are dropped.
		PlayerPrefs.SetInt ("tempoMusicaEscolhida", tempo.Minutes);
		PlayerPrefs.SetInt ("tempoSegMusicaEscolhida", tempo.Seconds);
	}


	IEnumerator DelaySceneLoad () {
		PlayerPrefs.SetInt ("VerAds", verAds);
		if (verAds == 0) {
			VerADContador ();
		}
		yield return new WaitForSeconds (0.18f);
		ActivateScene ();
	}




	
	public void ActivateScene () {
		SceneManager.LoadScene (nivelAcarregar);
	}

	void VerADContador () {
		int contador = PlayerPrefs.GetInt ("VerAdsContador");
		contador--;
		PlayerPrefs.SetInt ("VerAdsContador", contador);
		if (contador < 0) {
			PlayerPrefs.SetInt ("VerAds", 1);
			PlayerPrefs.SetInt ("VerAdsContador", 6);
		}
	}
}
