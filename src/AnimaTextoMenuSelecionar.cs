/*
 * Slides the track name in from the left, the artist from the right and the best-score label from
 * the left, while the duration and score grow from zero scale, replaying every time the object is
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimaTextoMenuSelecionar : MonoBehaviour {
	
	public GameObject nomeMusica;
	public GameObject nomeArtista;
	public GameObject duracao;
	public GameObject bestTexto;
	public GameObject pontos;

	private int velocidade;
	private float velScale;

	private bool animar;

	void OnEnable (){
		// Função animar o texto.
		nomeMusica.transform.localPosition = new Vector3 (-1000, nomeMusica.transform.localPosition.y, nomeMusica.transform.localPosition.z);
		nomeArtista.transform.localPosition = new Vector3 (1000, nomeArtista.transform.localPosition.y, nomeArtista.transform.localPosition.z);
		duracao.transform.localScale = new Vector3 (0, 0, 0);
		bestTexto.transform.localPosition = new Vector3 (-1160, bestTexto.transform.localPosition.y, bestTexto.transform.localPosition.z);
		pontos.transform.localScale = new Vector3 (0, 0, 0);
		velScale = 0.1f;
		// Steps of 100 from -1000 land exactly on 0 after ten frames, which the stop test in
		// Update needs; in those frames the best label goes from -1160 to -160 and the scales
		// reach about 1.
		velocidade = 100;
		animar = true;

	}

	void Update () {

		if (animar) {
			nomeMusica.transform.localPosition = new Vector3 (nomeMusica.transform.localPosition.x + velocidade, nomeMusica.transform.localPosition.y, nomeMusica.transform.localPosition.z);
			nomeArtista.transform.localPosition = new Vector3 (nomeArtista.transform.localPosition.x - velocidade, nomeArtista.transform.localPosition.y, nomeArtista.transform.localPosition.z);
			bestTexto.transform.localPosition = new Vector3 (bestTexto.transform.localPosition.x + velocidade, bestTexto.transform.localPosition.y, bestTexto.transform.localPosition.z);
			duracao.transform.localScale = new Vector3 (duracao.transform.localScale.x + velScale, duracao.transform.localScale.y + velScale, duracao.transform.localScale.z + velScale);
			pontos.transform.localScale = new Vector3 (pontos.transform.localScale.x + velScale, pontos.transform.localScale.y + velScale, pontos.transform.localScale.z + velScale);
			// Exact equality only stops the animation because the start offset is a whole multiple
			// of velocidade.
			if (nomeMusica.transform.localPosition.x == 0) {
				animar = false;
			}
		}
	}

}
