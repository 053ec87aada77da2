/*
 * Builds each game scene in code and registers the builders in Motor.cenas under the names that
 * scene loads use. Each builder creates GameObjects, adds UI and game components, and fills their
 * public fields directly. Non-public serialized fields are set through reflection in Campo. Prefab
 * objects are passed through Motor.Modelo, and what it returns is stored. The builders share the
 * helpers Obj, Botao, Texto, Imagem, Som and Voltar. They also share the naves list, whose entries
 * must match field names on CoresHandler and EstadoJogo.
 */
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// As cenas do jogo, montadas em código como o editor as guardaria: objetos, scripts, campos,
/// os handlers dos botões que a cena define e os prefabs.
/// </summary>
public static class Cenas {

    /// <summary>
    /// Ship names used in two places: "img"+name fields on CoresHandler, and fields of exactly
    /// these names on EstadoJogo. A name with no matching public field makes GetField return null,
    /// and SetValue then throws.
    /// </summary>
    private static readonly string[] naves = { "NaveBase", "NaveNightHawk", "NaveThunderstorm", "NaveRift", "NaveNight", "NavePhantom", "NaveDestroyer", "NaveCruiser", "NaveOrion" };

    public static void Registar() {
        // The keys are the scene names that LoadScene and the nivel/proximoNivel strings below
        // refer to, so they must match those strings exactly.
        Motor.cenas["Menu Inicial"] = MenuInicial;
        Motor.cenas["Lista Musicas"] = ListaMusicas;
        Motor.cenas["Loading - Jogo"] = LoadingJogo;
        Motor.cenas["Jogo"] = Jogo;
        Motor.cenas["GameOver"] = GameOver;
    }

    private static GameObject Obj(string nome, GameObject pai = null, bool ativo = true) {
        GameObject g = new GameObject(nome);
        // Passing false keeps the child's local position, rotation and scale as they are, instead
        // of adjusting them to keep the world transform.
        if (pai != null) g.transform.SetParent(pai.transform, false);
        // Activation is set after parenting, so an object created with ativo=false is inactive
        // from the start.
        g.SetActive(ativo);
        return g;
    }

    private static Button Botao(string nome, GameObject pai = null, UnityAction acao = null, bool ativo = true) {
        GameObject g = Obj(nome, pai, ativo);
        // Each button gets an Image as its graphic before the Button is added.
        g.AddComponent<Image>();
        Button botao = g.AddComponent<Button>();
        // A null action leaves the button with no listener, for buttons driven by their own
        // component.
        if (acao != null) botao.onClick.AddListener(acao);
        return botao;
    }

    private static Text Texto(string nome, GameObject pai, bool ativo = true) {
        return Obj(nome, pai, ativo).AddComponent<Text>();
    }

    private static Image Imagem(string nome, GameObject pai, bool ativo = true) {
        return Obj(nome, pai, ativo).AddComponent<Image>();
    }

    // Os sons são ficheiros WAV em Assets/Audio.
    private static AudioSource Som(GameObject g, string ficheiro = "Botao") {
        AudioSource som = g.AddComponent<AudioSource>();
        som.clip = new WWW("file://" + Path.Combine(Application.dataPath, "Audio", ficheiro + ".wav")).GetAudioClip(false, false);
        return som;
    }

    // Campos privados marcados com [SerializeField].
    private static void Campo(object alvo, string nome, object valor) {
        // Looks up a non-public instance field by exact name; a wrong name yields null and
        // SetValue throws.
        alvo.GetType().GetField(nome, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(alvo, valor);
    }

    private static Button Voltar(string nivel) {
        Button voltar = Botao("Voltar");
        // The "Voltar" button loads the given scene through BtnCarregarNivel and plays the click
        // sound.
        BtnCarregarNivel carregar = voltar.gameObject.AddComponent<BtnCarregarNivel>();
        carregar.nivelAcarregar = nivel;
        carregar.btnSom = Som(voltar.gameObject);
        return voltar;
    }

    private static void Anuncios() {
        // Creates an AdsManager only while AdsManager.instance is null, so later scenes do not add
        // a second one while it is set.
        if (AdsManager.instance == null) Obj("AdsManager").AddComponent<AdsManager>();
    }

    private static Camera Camara() {
        GameObject g = Obj("Main Camera");
        // The tag is set so lookups of the main camera by tag find this object. Z = -10 puts it in
        // front of sprites at z = 0.
        g.tag = "MainCamera";
        g.transform.position = new Vector3(0, 0, -10);
        return g.AddComponent<Camera>();
    }

    private static void MenuInicial() {
        Anuncios();
        Camara();

        GameObject musica = Obj("Musica");
        // Menu music loops; its handler below gets the same object.
        Som(musica, "Musica_Menu_Inicial").loop = true;
        MenuInicialMusica musicaHandler = musica.AddComponent<MenuInicialMusica>();
        musicaHandler.diminuicaoIntensidadePreDef = 2;
        musicaHandler.audioProfile = 1;

        Image fundo = Imagem("Fundo", null);
        BotaoReageMusica reage = fundo.gameObject.AddComponent<BotaoReageMusica>();
        reage.musicaHandler = musicaHandler;
        reage.imgFundo = fundo;

        GameObject painel = Obj("PainelOpcoes");
        // X and Y scale start at zero, so the options panel takes no space until its scale is
        // raised. BtnOpcoes holds this transform as contentor.
        painel.transform.localScale = new Vector3(0, 0, 1);
        GameObject opcoes = Obj("OpcoesJogo", painel);
        OpcoesJogo opcoesJogo = opcoes.AddComponent<OpcoesJogo>();
        musicaHandler.opcoesJogo = opcoes;
        opcoesJogo.botaoNoAds = Botao("NoAds", opcoes).gameObject;
        opcoesJogo.botaoMusicaON = Botao("MusicaON", opcoes).gameObject;
        opcoesJogo.botaoMusicaOFF = Botao("MusicaOFF", opcoes).gameObject;
        // ON and OFF each get their own BotaoMuteMusica, both linked to the same options object
        // and music object.
        foreach (GameObject b in new[] { opcoesJogo.botaoMusicaON, opcoesJogo.botaoMusicaOFF }) {
            BotaoMuteMusica mute = b.AddComponent<BotaoMuteMusica>();
            mute.opcoesJogo = opcoes;
            mute.musica = musica;
        }
        opcoesJogo.btnSomJogoON = Botao("SomON", opcoes).gameObject;
        opcoesJogo.btnSomJogoOFF = Botao("SomOFF", opcoes).gameObject;
        // A single BotaoMuteSom on the options object manages both sound buttons.
        BotaoMuteSom muteSom = opcoes.AddComponent<BotaoMuteSom>();
        muteSom.opcoesJogo = opcoes;
        muteSom.btnSomOn = opcoesJogo.btnSomJogoON;
        muteSom.btnSomOFF = opcoesJogo.btnSomJogoOFF;

        Button definicoes = Botao("Definicoes", painel);
        Menu_Definicoes_Jogo menuDefinicoes = definicoes.gameObject.AddComponent<Menu_Definicoes_Jogo>();
        definicoes.onClick.AddListener(menuDefinicoes.AbrirMenuDefinicoes);
        menuDefinicoes.MenuObj = Obj("MenuDefinicoes", null, false);
        // Normal passes 1 and Intenso passes 2 to SetDificuldadeTemp.
        menuDefinicoes.img_DificuldadeNormal = Botao("Normal", menuDefinicoes.MenuObj, () => menuDefinicoes.SetDificuldadeTemp(1)).GetComponent<Image>();
        menuDefinicoes.img_DificuldadeIntenso = Botao("Intenso", menuDefinicoes.MenuObj, () => menuDefinicoes.SetDificuldadeTemp(2)).GetComponent<Image>();
        // The toggles report their new value through onValueChanged to the menu's Temp setters.
        // Guardar and Cancelar below then close the menu.
        Obj("EscudoToggle", menuDefinicoes.MenuObj).AddComponent<Toggle>().onValueChanged.AddListener(menuDefinicoes.SetEscudoTemp);
        Obj("DanoDuploToggle", menuDefinicoes.MenuObj).AddComponent<Toggle>().onValueChanged.AddListener(menuDefinicoes.SetDanoTemp);
        Botao("Guardar", menuDefinicoes.MenuObj, menuDefinicoes.Guardar_e_FecharMenuDefinicoes);
        Botao("Cancelar", menuDefinicoes.MenuObj, menuDefinicoes.FecharMenuDefinicoes);

        // The About button gets a panel that starts inactive; the same goes for MenuSair and
        // Tutorial below.
        Botao("About", painel).gameObject.AddComponent<AbrirAbout>().about = Obj("PainelAbout", null, false);
        Botao("PrivacyPolicy", painel).gameObject.AddComponent<MenuPrivacyPolicyBtn>();

        Button btnOpcoes = Botao("Opcoes");
        BtnOpcoes abrirOpcoes = btnOpcoes.gameObject.AddComponent<BtnOpcoes>();
        btnOpcoes.onClick.AddListener(abrirOpcoes.ToogleAbrir);
        abrirOpcoes.musicaHandler = musicaHandler;
        abrirOpcoes.contentor = painel.transform;
        abrirOpcoes.imagemAmostra = Imagem("Amostra", btnOpcoes.gameObject);
        abrirOpcoes.imagemAmostraFundo = Imagem("AmostraFundo", btnOpcoes.gameObject);
        // These sprites carry only a name, so `show` can print which one an image holds.
        abrirOpcoes.btnON = new Sprite { name = "OpcoesON" };
        abrirOpcoes.btnONfundo = new Sprite { name = "OpcoesONFundo" };
        abrirOpcoes.btnOFF = new Sprite { name = "OpcoesOFF" };
        abrirOpcoes.btnOFFfundo = new Sprite { name = "OpcoesOFFFundo" };
        // Set here to 0.2 seconds.
        abrirOpcoes.velocidadeAnim = 0.2f;

        Button play = Botao("Play");
        // Play leads to "Lista Musicas", a key registered in Registar.
        play.gameObject.AddComponent<PlayBtnMenuInicial>().proximoNivel = "Lista Musicas";
        Som(Obj("SomPlay", play.gameObject));

        GameObject menuSair = Obj("MenuSair", null, false);
        Botao("Sim", menuSair).gameObject.AddComponent<MenuSairYes>();
        // Only "Nao" holds a reference to MenuSair; "Sim" gets MenuSairYes with no fields set.
        Botao("Nao", menuSair).gameObject.AddComponent<MenuSairNo>().menuSair = menuSair;
        GameObject back = Obj("BotaoBack");
        BotaoBackMenuInicial backMenu = back.AddComponent<BotaoBackMenuInicial>();
        backMenu.menuSair = menuSair;
        backMenu.somBotao = Som(back);

        GameObject fps = Obj("FPSalvo");
        fps.AddComponent<FPSalvo>().aboutMenu = Obj("Tutorial", null, false);

        GameObject imagensNaves = Obj("Naves");
        CoresHandler cores = imagensNaves.AddComponent<CoresHandler>();
        foreach (string nave in naves) {
            // Fills public fields named "img"+ship on CoresHandler, for example imgNaveBase. Each
            // image is made a child of "Naves".
            typeof(CoresHandler).GetField("img" + nave).SetValue(cores, Imagem("Img" + nave, imagensNaves));
        }
    }

    private static void ListaMusicas() {
        Anuncios();
        GameObject lista = Obj("Lista");
        InstanciarBotoesSelMusica instanciar = lista.AddComponent<InstanciarBotoesSelMusica>();
        // The list object carries both the button instancer and the OtimizadorScore that `scroll`
        // drives. It also serves as the button container.
        instanciar.otimizarScript = lista.AddComponent<OtimizadorScore>();
        instanciar.contentorBotoes = lista;

        // The template song button is built at the root with Titulo, Artista, Duracao and a medal
        // image as children. It is then handed to Motor.Modelo.
        GameObject prefab = Botao("BotaoMusica").gameObject;
        Texto("Titulo", prefab);
        Texto("Artista", prefab);
        Texto("Duracao", prefab);
        SelecionaImgMedalhaLista medalhaLista = Imagem("Medalha", prefab).gameObject.AddComponent<SelecionaImgMedalhaLista>();
        medalhaLista.medalhaOuro = new Sprite { name = "MedalhaOuro" };
        medalhaLista.medalhaPrata = new Sprite { name = "MedalhaPrata" };
        medalhaLista.medalhaBronze = new Sprite { name = "MedalhaBronze" };
        instanciar.botaoPrefab = Motor.Modelo(prefab);

        instanciar.noMusicText = Texto("SemMusica", null).gameObject;
        // The help button starts inactive and opens the page through the instancer's own method.
        instanciar.btnFixNaoEncMusica = Botao("AjudaMusica", null, instanciar.AbrirPaginaCorrigirNaoEncontrarMusica, false).gameObject;
        Botao("Aleatoria", null, instanciar.PlayRandomTrack);

        // The selected-song panel starts inactive, and the instancer holds it as
        // MenuMusicaSelecionada.
        GameObject selecionada = Obj("MusicaSelecionada", null, false);
        instanciar.MenuMusicaSelecionada = selecionada;
        MenuMusicaSelecionada menu = selecionada.AddComponent<MenuMusicaSelecionada>();
        menu.nomeMusicaText = Texto("NomeMusica", selecionada);
        menu.nomeArtistaText = Texto("NomeArtista", selecionada);
        menu.duracaoMusicaText = Texto("Duracao", selecionada);
        Text best = Texto("Best", selecionada);
        // "Best" is the only text given fixed content here; the others are left for
        // MenuMusicaSelecionada to fill.
        best.text = "Best";
        menu.pontosMusicaText = Texto("Pontos", selecionada);
        // The four medal objects start inactive.
        menu.medalhaOuro = Imagem("Ouro", selecionada, false).gameObject;
        menu.medalhaPrata = Imagem("Prata", selecionada, false).gameObject;
        menu.medalhaBronze = Imagem("Bronze", selecionada, false).gameObject;
        menu.semMedalha = Imagem("SemMedalha", selecionada, false).gameObject;
        Botao("Jogar", selecionada, menu.JogarMusicaSelecionada);
        Botao("Retornar", selecionada, menu.RetornarParaLista);
        // The animator receives the same text objects that the menu fills, plus the fixed "Best"
        // label.
        AnimaTextoMenuSelecionar anima = selecionada.AddComponent<AnimaTextoMenuSelecionar>();
        anima.nomeMusica = menu.nomeMusicaText.gameObject;
        anima.nomeArtista = menu.nomeArtistaText.gameObject;
        anima.duracao = menu.duracaoMusicaText.gameObject;
        anima.bestTexto = best.gameObject;
        anima.pontos = menu.pontosMusicaText.gameObject;

        Button voltar = Voltar("Menu Inicial");
        GameObject back = Obj("BotaoBack");
        BotaoBackSelecionarMusica backLista = back.AddComponent<BotaoBackSelecionarMusica>();
        // The back handler holds the Voltar button, which returns to "Menu Inicial".
        backLista.btnRetornar = voltar.gameObject;
        backLista.somBotao = Som(back);
    }

    private static void LoadingJogo() {
        Anuncios();
        GameObject loading = Obj("Loading");
        LoadingSceneScript script = loading.AddComponent<LoadingSceneScript>();
        // The loading scene moves on to "Jogo", with an AdsManagerHandler on the same object.
        script.proximoNivel = "Jogo";
        script.adsHandler = loading.AddComponent<AdsManagerHandler>();
    }

    private static void Jogo() {
        Anuncios();
        Camera camara = Camara();
        CameraEfeitos efeitos = camara.gameObject.AddComponent<CameraEfeitos>();
        efeitos.camera = camara;
        efeitos.zoomMaximo = 4;

        GameObject audio = Obj("AudioEngine");
        audio.AddComponent<AudioSource>();
        // The AudioSource is added before AudioEngine, so it already exists on the object when
        // AudioEngine is added.
        audio.AddComponent<AudioEngine>().audioProfile = 1;

        GameObject estado = Obj("EstadoJogo");
        EstadoJogo estadoJogo = estado.AddComponent<EstadoJogo>();
        estadoJogo.googlePlayHandler = estado.AddComponent<GooglePlayManagerHandler>();
        estadoJogo.corPorderDanoDuplo = new Color(1, 0, 0);

        GameObject fundo = Obj("Fundo");
        // The background is stretched to 6 by 10 units.
        fundo.transform.localScale = new Vector3(6, 10, 1);
        fundo.AddComponent<SpriteRenderer>();
        AlteraIntensidadeAmplitude altera = fundo.AddComponent<AlteraIntensidadeAmplitude>();
        altera.atingidoAlpha = 1;
        altera.alpha = 0.6f;
        // velocidadeVariacaoIntensidadeCor is non-public, so it goes through Campo.
        Campo(altera, "velocidadeVariacaoIntensidadeCor", 0.01f);

        GameObject pool = Obj("PoolManager");
        PoolManager poolManager = pool.AddComponent<PoolManager>();
        GameObject[] balas = new GameObject[4];
        for (int i = 0; i < 4; i++) {
            // Four bullet templates, Bala1 to Bala4. idBala 1 to 4 is the pool number MoveBala
            // passes back to DestroyBala.
            balas[i] = Motor.Modelo(Obj("Bala" + (i + 1)));
            balas[i].transform.localScale = new Vector3(0.1f, 0.3f, 1);
            balas[i].AddComponent<SpriteRenderer>();
            balas[i].AddComponent<Collider2D>();
            // Each bullet gets a SpriteRenderer and a Collider2D, the collider that
            // OnTriggerEnter2D in MoveBala depends on.
            balas[i].AddComponent<MoveBala>().idBala = i + 1;
        }
        poolManager.bala1 = balas[0];
        poolManager.bala2 = balas[1];
        poolManager.bala3 = balas[2];
        poolManager.bala4 = balas[3];
        string[] formas = { "circulo", "dodec", "estrela", "pentagono", "quadrado", "triangulo" };
        for (int i = 0; i < 6; i++) {
            GameObject inimigo = Motor.Modelo(Obj("Inimigo_" + formas[i]));
            // The "Inimigo" tag is what MoveBala checks before damaging a hit object.
            inimigo.tag = "Inimigo";
            inimigo.AddComponent<SpriteRenderer>();
            inimigo.AddComponent<Rigidbody2D>();
            inimigo.AddComponent<Collider2D>();
            MoveInimigo move = inimigo.AddComponent<MoveInimigo>();
            // idInimigo runs from 1 for circulo to 6 for triangulo, in the order of formas.
            move.idInimigo = i + 1;
            move.animSerAtingido = inimigo.AddComponent<ParticleSystem>();
            // Stored in PoolManager's public field "inimigo_"+shape, for example inimigo_estrela.
            typeof(PoolManager).GetField("inimigo_" + formas[i]).SetValue(poolManager, inimigo);
        }

        foreach (string nome in naves) {
            // Every ship starts inactive at (0, -4), scaled to 0.8. All ships share the same four
            // bullet templates and the stretched background.
            GameObject nave = Obj(nome, null, false);
            nave.transform.position = new Vector3(0, -4, 0);
            nave.transform.localScale = new Vector3(0.8f, 0.8f, 1);
            nave.AddComponent<EdgeCollider2D>();
            NaveControls controlos = nave.AddComponent<NaveControls>();
            controlos.FundoObj = fundo;
            controlos.imgNave = nave.AddComponent<SpriteRenderer>();
            // Yields "cor"+ship name, for example corNaveBase.
            controlos.nomeCorNave = "cor" + nome;
            Disparo disparo = nave.AddComponent<Disparo>();
            disparo.disparoBass = balas[0];
            disparo.disparo2 = balas[1];
            disparo.disparo3 = balas[2];
            disparo.disparo4 = balas[3];
            disparo.dispararValormin = 0.6f;
            // Stored in the EstadoJogo field named exactly as the ship.
            typeof(EstadoJogo).GetField(nome).SetValue(estadoJogo, nave);
        }

        estadoJogo.atualizarScoreScript = Texto("Pontuacao", null).gameObject.AddComponent<AtualizadorScore>();

        // Eight bars at y = -5, spaced 0.7 apart from x = -2.45. Bar i has x = -2.45 + 0.7i, so
        // bar 7 sits at 2.45. Each bar reads band i.
        for (int i = 0; i < 8; i++) {
            GameObject barra = Obj("Barra" + i);
            barra.transform.position = new Vector3(-2.45f + i * 0.7f, -5, 0);
            barra.AddComponent<MeshRenderer>();
            Barras barras = barra.AddComponent<Barras>();
            barras.band = i;
            barras.inicioScale = 1;
            barras.maxScale = 4;
            // Both fields are non-public; every bar links to the same background script.
            Campo(barras, "backgroundHandlerScript", altera);
            Campo(barras, "alpha", 0.5f);
        }

        GameObject spawner = Obj("Spawner");
        // Enemies appear at y = 6, above the point where MoveBala drops bullets at y > 5.5.
        spawner.transform.position = new Vector3(0, 6, 0);
        spawner.AddComponent<SpawnerInimigos>();

        Button escudo = Botao("Escudo");
        EscudoHandler escudoHandler = escudo.gameObject.AddComponent<EscudoHandler>();
        // Escudo and DanoDuplo are ordinary buttons whose handlers are also stored on EstadoJogo.
        escudo.onClick.AddListener(escudoHandler.AtivarEscudo);
        escudoHandler.corFinal = new Color(0, 0.6f, 1);
        escudoHandler.poderEscudo = Obj("PoderEscudo", null, false);
        escudoHandler.poderEscudo.AddComponent<SpriteRenderer>();
        estadoJogo.escudoHandler = escudoHandler;

        Button danoDuplo = Botao("DanoDuplo");
        DanoDuploHandler danoHandler = danoDuplo.gameObject.AddComponent<DanoDuploHandler>();
        danoDuplo.onClick.AddListener(danoHandler.AtivarDanoDuplo);
        danoHandler.corBtnFinal = new Color(1, 0, 0);
        estadoJogo.danoDuplo_Handler = danoHandler;

        Button pausa = Botao("Pausa");
        GameObject menuPausa = Obj("MenuPausa", null, false);
        // The pause button and the back handler share the same inactive pause menu.
        pausa.gameObject.AddComponent<PausaBtnJogo>().menuPausa = menuPausa;
        RetomarJogo retomar = Botao("Retomar", menuPausa).gameObject.AddComponent<RetomarJogo>();
        retomar.pausaMenu = menuPausa;
        retomar.btnPausaJogo = pausa.gameObject;
        // Quitting from pause returns to "Lista Musicas".
        Botao("Sair", menuPausa).gameObject.AddComponent<SairPausaBtn>().proximoNivel = "Lista Musicas";
        GameObject back = Obj("BotaoBack");
        BotaoBack botaoBack = back.AddComponent<BotaoBack>();
        botaoBack.btnPausaJogo = pausa.gameObject;
        botaoBack.menuPausa = menuPausa;
        botaoBack.somBotao = Som(back);
    }

    private static void GameOver() {
        Anuncios();
        GameObject googlePlay = Obj("GooglePlay");
        GameObject orbs = Obj("Orbs", null, false);
        AnimaOrbsObtidas animaOrbs = orbs.AddComponent<AnimaOrbsObtidas>();
        animaOrbs.imgOrbs = Imagem("ImgOrbs", orbs);
        animaOrbs.numOrbs = Texto("NumOrbs", orbs);
        animaOrbs.btnDobrarPontos = Botao("DobrarOrbs", orbs, null, false).gameObject;

        Text pontos = Texto("Pontos", null);
        MostrarPontuacaoGameOver mostrar = pontos.gameObject.AddComponent<MostrarPontuacaoGameOver>();
        mostrar.googlePlayHandler = googlePlay.AddComponent<GooglePlayManagerHandler>();
        string[] medalhas = { "Ouro", "Prata", "Bronze" };
        // Ouro, Prata and Bronze are worth 5, 3 and 0 orbs, index by index. Every medal shares the
        // orbs panel and its count text.
        int[] valorOrbs = { 5, 3, 0 };
        for (int i = 0; i < 3; i++) {
            Image imagem = Imagem(medalhas[i], null, false);
            AnimarMedalha animar = imagem.gameObject.AddComponent<AnimarMedalha>();
            animar.medalha = imagem;
            animar.velocidade = 0.05f;
            animar.valorOrbs = valorOrbs[i];
            animar.orbs = orbs;
            animar.orbsText = animaOrbs.numOrbs;
            // Fills public fields named medalhaOuro, medalhaPrata and medalhaBronze on
            // MostrarPontuacaoGameOver.
            typeof(MostrarPontuacaoGameOver).GetField("medalha" + medalhas[i]).SetValue(mostrar, imagem.gameObject);
        }
        mostrar.novoHighScoreText = Texto("NovoHigh", null, false).gameObject;
        // The new-high-score text starts inactive with fixed content.
        mostrar.novoHighScoreText.GetComponent<Text>().text = "New High Score!";
        mostrar.anteriorHighScore = Obj("Anterior", null, false);
        mostrar.anteriorHighScoreText = Texto("AnteriorTexto", mostrar.anteriorHighScore).gameObject;
        GameObject rating = Imagem("MenuRating", null).gameObject;
        Botao("Avaliar", rating, rating.AddComponent<RateApp>().RateJogo);
        // The rating menu, with its Avaliar button, is handed to Motor.Modelo, and the result
        // becomes MenuRating.
        mostrar.MenuRating = Motor.Modelo(rating);
        AnimaGameOver anima = pontos.gameObject.AddComponent<AnimaGameOver>();
        anima.pontos = pontos.gameObject;
        anima.novoHighTexto = mostrar.novoHighScoreText;

        GameObject musicaFim = Obj("MusicaFim");
        musicaFim.AddComponent<MusicaGameOverHandler>().musicaFim = Som(musicaFim, "Musica_Game_Over");

        Button partilhar = Botao("Partilhar");
        partilhar.onClick.AddListener(partilhar.gameObject.AddComponent<PartilharScreenshot>().ShareImage);

        // Two ways back to the list: the Voltar button, and BotaoBackMudarCena on a separate
        // object.
        Voltar("Lista Musicas");
        GameObject back = Obj("BotaoBack");
        BotaoBackMudarCena backCena = back.AddComponent<BotaoBackMudarCena>();
        backCena.proximaCena = "Lista Musicas";
        backCena.somBotao = Som(back);

        Button aleatoria = Botao("Aleatoria");
        BtnRandomTrack random = aleatoria.gameObject.AddComponent<BtnRandomTrack>();
        random.nivelAcarregar = "Loading - Jogo";
        random.btnSom = Som(aleatoria.gameObject);
        // The random-track button loads "Loading - Jogo", and through it "Jogo".
        aleatoria.onClick.AddListener(random.CarregarMusicaRandom_JogoScene);

        Button menu = Botao("Menu");
        LoadingScene loading = menu.gameObject.AddComponent<LoadingScene>();
        loading.nomeScene = "Menu Inicial";
        loading.ecraLoading = Obj("EcraLoading", null, false);
        // The listener sets the loadScene flag on LoadingScene rather than calling a method.
        menu.onClick.AddListener(() => loading.loadScene = true);
    }
}
