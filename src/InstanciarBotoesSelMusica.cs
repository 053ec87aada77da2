/*
 * Builds the song-selection list: at start it reads the device's tracks once and creates one
 * button per track, and a search rebuilds the buttons from that cached list, keeping only title or
 * artist matches. Each button's click writes the chosen track to PlayerPrefs and fills and opens
 * the selected-song menu with its saved best score and medal. OtimizadorScore is told the total
 * count and whether a search is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class InstanciarBotoesSelMusica : MonoBehaviour {

	public GameObject botaoPrefab;
	public GameObject contentorBotoes;
	public GameObject noMusicText;
	public GameObject btnFixNaoEncMusica;
	public GameObject MenuMusicaSelecionada;
	/// <summary>
	/// Count and list are filled once by Start, so later searches reuse them and do not read the
	/// device again.
	/// </summary>
	int numTotalMusicas;
	ListaMusicas listaMusicasCompleta;

	public OtimizadorScore otimizarScript;

	void Start () {

		listaMusicasCompleta = new ListaMusicas ();
		numTotalMusicas = listaMusicasCompleta.getNumMusicas ();
		otimizarScript.setNumBotoes (numTotalMusicas);

		if (numTotalMusicas > 0) {
			
			for (int i = 0; i < numTotalMusicas; i++) {
				
				string titulo = listaMusicasCompleta.getListaMusicasByIndex (i).getTitulo ();
				string artista = listaMusicasCompleta.getListaMusicasByIndex (i).getArtista ();
				string caminho = listaMusicasCompleta.getListaMusicasByIndex (i).getCaminhoFicheiro ();
				long duracao = listaMusicasCompleta.getListaMusicasByIndex (i).getDuracao ();
				
				CriaNovoBotao (titulo, artista, caminho, duracao, i);
			}
		} else {
			// With no tracks the help button for missing music is shown, and nothing here hides it
			// again.
			noMusicText.GetComponent<Text> ().text = "No music found :(";
			btnFixNaoEncMusica.SetActive (true);
		}

		otimizarScript.LimpaBotoes ();
		otimizarScript.AtivaParteBotoes (0);
		otimizarScript.pesquisa = false;

	}

	public void AtualizarListaMusicas (string textoPesquisa) {

		// Destroy takes effect at the end of the frame, so childCount and the child indices stay
		// stable while this loop runs.
		for(int i = 0; i < contentorBotoes.transform.childCount; i++) { 
			Destroy(contentorBotoes.transform.GetChild(i).gameObject); 
		} 


		// An empty or null search rebuilds the full list and clears the message.
		if (textoPesquisa == string.Empty || textoPesquisa == null) {
			otimizarScript.pesquisa = false;
			if (numTotalMusicas > 0) {
				
				for (int i = 0; i < numTotalMusicas; i++) {
					
					string titulo = listaMusicasCompleta.getListaMusicasByIndex (i).getTitulo ();
					string artista = listaMusicasCompleta.getListaMusicasByIndex (i).getArtista ();
					string caminho = listaMusicasCompleta.getListaMusicasByIndex (i).getCaminhoFicheiro ();
					long duracao = listaMusicasCompleta.getListaMusicasByIndex (i).getDuracao ();
					
					CriaNovoBotao (titulo, artista, caminho, duracao, i);
				}
				noMusicText.GetComponent<Text> ().text = string.Empty;
			} else {
				noMusicText.GetComponent<Text> ().text = "No music found :(";
			}
		} else {
			// A search keeps a track when the text appears anywhere in its title or artist,
			// ignoring case: "bea" matches "Beat It".
			otimizarScript.pesquisa = true;
			int encontrouCont = 0;
			
			if (numTotalMusicas > 0) {
				
				for (int i = 0; i < numTotalMusicas; i++) {
					
					string titulo = listaMusicasCompleta.getListaMusicasByIndex (i).getTitulo ();
					string artista = listaMusicasCompleta.getListaMusicasByIndex (i).getArtista ();
					string caminho = listaMusicasCompleta.getListaMusicasByIndex (i).getCaminhoFicheiro ();
					long duracao = listaMusicasCompleta.getListaMusicasByIndex (i).getDuracao ();
					
					if ((titulo.IndexOf (textoPesquisa, System.StringComparison.OrdinalIgnoreCase) >= 0)
						|| (artista.IndexOf (textoPesquisa, System.StringComparison.OrdinalIgnoreCase) >= 0)) {
						encontrouCont++;
						CriaNovoBotao (titulo, artista, caminho, duracao, i);
					}
				}
			}
			// The message shows when nothing matched, which includes a device with no tracks.
			if (encontrouCont <= 0) {
				noMusicText.GetComponent<Text> ().text = "No music found :(";
			} else {
				noMusicText.GetComponent<Text> ().text = string.Empty;
			}
		}
	}

	void CriaNovoBotao (string nomeMusica, string artista, string caminho, long duracao, int i) {
		// Instancia o novo botao
		GameObject novoElemento = Instantiate (botaoPrefab);
		
		// The name is the list index, which OtimizadorScore uses to find the button with
		// GameObject.Find.
		novoElemento.name = string.Empty + i;
		// Shading follows the full-list index, not the row position, so search results can show
		// two shaded or two plain rows in a row.
		if (i % 2 == 0) {
			novoElemento.GetComponent<Image>().color = new Color(0.9f, 0.9f, 0.9f);
		}
		
		// Indices 0, 1 and 2 rely on the prefab's Text components coming in hierarchy order as
		// title, artist and duration.
		novoElemento.GetComponentsInChildren<Text> () [0].text = nomeMusica;
		novoElemento.GetComponentsInChildren<Text> () [1].text = artista;
		
		System.TimeSpan t = System.TimeSpan.FromMilliseconds (duracao);
		// Minutes without padding and seconds padded to two digits: 185000 ms gives "3:05".
		string tempo = string.Format ("{0:D1}:{1:D2}", t.Minutes, t.Seconds);
		
		novoElemento.GetComponentsInChildren<Text> () [2].text = tempo;
		
		novoElemento.GetComponentInChildren<SelecionaImgMedalhaLista> ().setMedalha (nomeMusica, artista);
		
		// Adiciona uma funçâo ao botao de forma a podermos escolher qual a musica para tocar
		novoElemento.GetComponent<Button>().onClick.AddListener (delegate() {
			// The delegate captures this call's values, so each button keeps its own track even
			// though CriaNovoBotao runs in a loop.
			AcaoBotao(caminho, nomeMusica, artista, tempo, t.Minutes, t.Seconds);
		});
		
		// Coloca o objecto por baixo do parent
		novoElemento.transform.SetParent (gameObject.transform, false);
	}

	/// <summary>
	/// Writes the same four PlayerPrefs keys as BtnRandomTrack, then reads best score and medal
	/// under the title-dash-artist key plus a suffix, as the game-over screen writes them.
	/// </summary>
	void AcaoBotao (string caminho, string nomeMusica, string artista, string tempo, int tempoINT, int tempoSegInt) {
		PlayerPrefs.SetString ("musicaEscolhida", caminho);
		PlayerPrefs.SetString ("nomeMusicaEscolhida", nomeMusica + "-" + artista);
		PlayerPrefs.SetInt ("tempoMusicaEscolhida", tempoINT);
		PlayerPrefs.SetInt ("tempoSegMusicaEscolhida", tempoSegInt);
		
		MenuMusicaSelecionada.GetComponent<MenuMusicaSelecionada> ().nomeMusicaText.text = nomeMusica;
		MenuMusicaSelecionada.GetComponent<MenuMusicaSelecionada> ().nomeArtistaText.text = artista;
		MenuMusicaSelecionada.GetComponent<MenuMusicaSelecionada> ().duracaoMusicaText.text = tempo;

		// Only MedalhaMaxima is checked; a track never played shows score and medal 0, and
		// AtualizaMedalha runs after both values are set.
		if(PlayerPrefs.HasKey(nomeMusica+"-"+artista+"MedalhaMaxima")){
			MenuMusicaSelecionada.GetComponent<MenuMusicaSelecionada>().medalha = PlayerPrefs.GetInt(nomeMusica+"-"+artista+"MedalhaMaxima");
			MenuMusicaSelecionada.GetComponent<MenuMusicaSelecionada>().pontos = PlayerPrefs.GetInt(nomeMusica+"-"+artista+"PontosAnterior");
		}else{
			MenuMusicaSelecionada.GetComponent<MenuMusicaSelecionada>().pontos =0;
			MenuMusicaSelecionada.GetComponent<MenuMusicaSelecionada>().medalha =0;
		}
		MenuMusicaSelecionada.GetComponent<MenuMusicaSelecionada> ().AtualizaMedalha ();

		MenuMusicaSelecionada.SetActive (true);
		
	}

	public void AbrirPaginaCorrigirNaoEncontrarMusica () {
		Application.OpenURL ("http://beatme-support.example/Beat.Me/Cant-Find-Music");
	}
	
	/// <summary>
	/// Picks one of the list's buttons, so a search limits the pick to its results, and an empty list
	/// picks none. Buttons whose Destroy is still pending can also be picked.
	/// </summary>
	public void PlayRandomTrack () {
		if (contentorBotoes.transform.childCount > 0) {
			contentorBotoes.transform.GetChild (Random.Range (0, contentorBotoes.transform.childCount)).GetComponent<Button> ().onClick.Invoke ();
		}
	}
	
}
