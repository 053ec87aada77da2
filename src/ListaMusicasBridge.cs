/*
 * Builds the list of songs available to the player. On Android it gets the current activity from
 * the Unity player, creates a Java helper object, asks it for a count, then fetches each entry by
 * index and copies its artist, title, file path and duration into a MusicaInfo. On other platforms
 * it returns a fixed list of test files under Application.dataPath. The result can be null, so
 * callers must handle that as well as an empty list.
 */
using System.Collections.Generic;
using UnityEngine;


public class ListaMusicasBridge {

    public static List<MusicaInfo> getListaMusicasDispositivo() {
        if (Application.platform == RuntimePlatform.Android) {
            AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity");

            //Java object
            AndroidJavaObject obterMusicas = new AndroidJavaObject("com.dorrenex.autor.listarmusicaslib.ObterMusicas", activity);

            //Chamar função dentro da classe java "ObterMusicas", callback retorna "QTD de musicas" + 1, se não for maior que 1 então não tem músicas e retorna null
            int qtdMusicas = obterMusicas.Call<int>("obterListaMusicas");
            // Because the Java side reports the song count plus one, a value of 0 or 1 means no
            // songs and returns null rather than an empty list.
            if (qtdMusicas <= 1) {
                return null;
            }

            List<MusicaInfo> listIn = new List<MusicaInfo>();
            for (var i = 0; i < qtdMusicas; i++) {
                // Each entry needs five calls across the Java bridge: one to fetch the object and
                // four getters, repeated for every index.
                AndroidJavaObject obj = obterMusicas.Call<AndroidJavaObject>("getMusicaObjByIndex", i);

                var artista = obj.Call<string>("getNomeArtista");
                var titulo = obj.Call<string>("getTitulo");
                var caminho = obj.Call<string>("getCaminhoFicheiro");
                // The duration arrives as a Java long and is stored in milliseconds, as the field
                // in MusicaInfo records it.
                var duracao = obj.Call<long>("getDuracao");

                MusicaInfo m = new MusicaInfo(titulo, artista, caminho, duracao);
                listIn.Add(m);
            }
            return listIn;
        } else { //Caso seja para testar em PC, exemplo
            // This branch never returns null. Its durations are fixed numbers and are not read
            // from the files.
            return new List<MusicaInfo> {
                new MusicaInfo("Away", "Artista Away", Application.dataPath + "/Audio/MusicasTestePC/Away.mp3", 10000),
                new MusicaInfo("Imma Try it Out", "Skrillex", Application.dataPath + "/Audio/MusicasTestePC/I'mma Try It Out (Original Mix).mp3", 10000),
                new MusicaInfo("The Veldt", "Deadmau5", Application.dataPath + "/Audio/MusicasTestePC/TheVeldt.mp3", 10000),
                new MusicaInfo("Resonance", "Home", Application.dataPath + "/Audio/MusicasTestePC/Resonance.mp3", 10000),
                new MusicaInfo("Musica Inicial", "jogo", Application.dataPath + "/Audio/MusicasTestePC/Musica_Menu_Inicial.mp3", 1000000),
                new MusicaInfo("Shooting Stars Remix", "Elephant", Application.dataPath + "/Audio/MusicasTestePC/Elephante - Shooting Stars (Bag Raiders Cover).mp3", 1000000),
                new MusicaInfo("Shooting Stars Remix - Trailer2", "Elephant", Application.dataPath + "/Audio/MusicasTestePC/Trailer_Proj_SonyVegas.mp3", 1000000),
                new MusicaInfo("Pages - Trailer 3", "Daydreamer", Application.dataPath + "/Audio/MusicasTestePC/BeatMe_trailer_3_pages_music.mp3", 1000000)
            };
        }
    }
}
