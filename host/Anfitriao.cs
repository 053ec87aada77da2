/*
 * Drives the game from text commands without a player at the screen. Iniciar resets Motor with the
 * data and asset folders and points the music list at its folder. It then registers the scene
 * builders from Cenas, loads "Menu Inicial" and steps its first frame through Executar. After
 * that, each Executar call turns one command line into an action on the objects of the current
 * scene. It follows the action with one or more Motor.Frame calls.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using com.dorrenex.autor.listarmusicaslib;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// A parte do motor: arranca o jogo com as suas pastas e passa-lhe os comandos do jogador.
/// </summary>
public static class Anfitriao {

    public static void Iniciar(string pastaMusicas, string pastaDados) {
        Motor.Reiniciar(Path.GetFullPath(pastaDados), Path.Combine(AppContext.BaseDirectory, "Assets"));
        ObterMusicas.pastaMusicas = Path.GetFullPath(pastaMusicas);
        // The mouse starts at the screen centre. With 800x600 that is (400, 300); integer division
        // rounds odd sizes down.
        Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2, 0);
        Cenas.Registar();
        SceneManager.LoadScene("Menu Inicial");
        // "wait 0" rounds to zero frames and is raised to one, so the menu runs its first frame
        // before any command is read.
        Executar("wait 0");
    }

    /// <summary>
    /// Um comando do jogador; cada um corre pelo menos um frame.
    /// </summary>
    public static void Executar(string linha) {
        // Splits at the first space only, so "search Some Artist" keeps "Some Artist" whole as the
        // argument. The command word is matched case-sensitively.
        string[] partes = linha.Trim().Split(new[] { ' ' }, 2);
        string arg = partes.Length > 1 ? partes[1].Trim() : string.Empty;
        int frames = 1;
        // Snapshot of the scene-load counter, compared with Motor.cargas in the frame loop below.
        int cargas = Motor.cargas;
        switch (partes[0]) {
            case "click":
                Button botao = GameObject.Find(arg)?.GetComponent<Button>();
                if (botao == null) Console.WriteLine("[click] sem botão " + arg);
                else if (botao.interactable) botao.onClick.Invoke();
                break;
            case "toggle":
                Toggle toggle = GameObject.Find(arg)?.GetComponent<Toggle>();
                if (toggle == null) {
                    Console.WriteLine("[toggle] sem toggle " + arg);
                    break;
                }
                toggle.isOn = !toggle.isOn;
                // Listeners receive the new value, so flipping an off toggle calls them with true.
                toggle.onValueChanged.Invoke(toggle.isOn);
                break;
            case "key":
                // Always sends Escape, whatever the argument is.
                Input.Premir(KeyCode.Escape);
                break;
            case "mouse":
                float[] xy = arg.Split(' ').Select(Numero).ToArray();
                Input.mousePosition = new Vector3(xy[0], xy[1], 0);
                break;
            case "wait":
                // The argument is seconds at 60 frames a second. "wait 0.5" gives 30 frames, and
                // "wait 0.001" rounds to 0 and is raised to 1.
                frames = Math.Max(1, (int)Math.Round(Numero(arg) * 60));
                break;
            case "search":
                Componente<InstanciarBotoesSelMusica>()?.AtualizarListaMusicas(arg);
                break;
            case "scroll":
                // Does nothing when no OtimizadorScore exists in the scene.
                Componente<OtimizadorScore>()?.AtivaParteBotoes(Numero(arg));
                break;
            case "show":
                Console.WriteLine("[show] " + Motor.cenaAtual);
                // Only parentless transforms start a tree; Mostrar walks each one down.
                foreach (Transform t in Componentes<Transform>().Where(t => t.parent == null)) Mostrar(t, 1);
                break;
            // A blank line, like an unknown command, returns before the frame loop, so no frame
            // runs.
            case "":
                return;
            default:
                Console.WriteLine("[?] " + linha);
                return;
        }
        // Uma cena nova corre o seu primeiro frame antes do comando seguinte.
        for (int i = 0; (i < frames || cargas != Motor.cargas) && !Motor.terminado; i++) {
            // Once the requested frames are done, each later pass adopts the current load count. A
            // load during the command therefore buys one extra frame, and another load in that
            // frame buys one more. Example: counter 3 becomes 4 after frame 0. At i=1 the counts
            // differ, so cargas becomes 4 and a frame runs; at i=2 the loop stops.
            if (i >= frames) cargas = Motor.cargas;
            Motor.Frame();
        }
    }

    private static float Numero(string texto) {
        // Invariant culture, so "0.5" parses the same on every system locale; malformed text
        // throws.
        return float.Parse(texto, CultureInfo.InvariantCulture);
    }

    private static T[] Componentes<T>() {
        // Every object of type T that FindObjectsOfType returns, cast to T.
        return UnityEngine.Object.FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
    }

    private static T Componente<T>() {
        // First match, or null or default when none exists.
        return Componentes<T>().FirstOrDefault();
    }

    // Cada objeto ativo, indentado, com o que mostra.
    private static void Mostrar(Transform t, int nivel) {
        GameObject g = t.gameObject;
        // Indent is two spaces per level, starting at two for roots.
        string linha = new string(' ', nivel * 2) + g.name + " pos=" + t.position + " scale=" + t.localScale;
        Text texto = g.GetComponent<Text>();
        Image imagem = g.GetComponent<Image>();
        Toggle toggle = g.GetComponent<Toggle>();
        SpriteRenderer sprite = g.GetComponent<SpriteRenderer>();
        if (texto != null) linha += " text=\"" + texto.text.Replace("\n", "\\n") + "\" color=" + texto.color;
        // The fill uses "0.##": 0.333 prints "0.33" and 1 prints "1". A missing sprite prints "-".
        if (imagem != null) linha += " image=" + (imagem.sprite == null ? "-" : imagem.sprite.name) + " fill=" + imagem.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) + " color=" + imagem.color;
        if (toggle != null) linha += toggle.isOn ? " [x]" : " [ ]";
        if (sprite != null && sprite.enabled) linha += " sprite color=" + sprite.color;
        if (g.GetComponent<Button>() != null && !g.GetComponent<Button>().interactable) linha += " (disabled)";
        Console.WriteLine(linha);
        for (int i = 0; i < t.childCount; i++) {
            // Inactive children and their whole subtrees are left out of the printout.
            if (t.GetChild(i).gameObject.activeInHierarchy) Mostrar(t.GetChild(i), nivel + 1);
        }
    }
}
