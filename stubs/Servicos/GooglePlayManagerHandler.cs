// Stand-in for the games service (achievements, leaderboards, cloud save; nothing is sent): it
// logs each call with the values it is given.
using UnityEngine;

public class GooglePlayManagerHandler : MonoBehaviour {

    private void Enviar(string chamada, params object[] valores) {
        Debug.Log("[GooglePlay] " + chamada + "(" + string.Join(", ", valores) + ")");
    }

    public void Unlock_Newbie() { Enviar("Unlock_Newbie"); }
    public void Unlock_Experienced_Player(int tempoMusica) { Enviar("Unlock_Experienced_Player", tempoMusica); }
    public void Unlock_Firestarter(int navesDestruidas) { Enviar("Unlock_Firestarter", navesDestruidas); }
    public void Unlock_Wrecker(int navesDestruidas) { Enviar("Unlock_Wrecker", navesDestruidas); }
    public void Unlock_Destroyer(int navesDestruidas) { Enviar("Unlock_Destroyer", navesDestruidas); }
    public void Unlock_Beatme_Pro() { Enviar("Unlock_Beatme_Pro"); }
    public void Unlock_Road_To_Glory() { Enviar("Unlock_Road_To_Glory"); }
    public void Unlock_Getting_In_The_Rhythm() { Enviar("Unlock_Getting_In_The_Rhythm"); }
    public void Unlock_Beatme_Adept() { Enviar("Unlock_Beatme_Adept"); }
    public void Unlock_Gotta_Start_Somewhere() { Enviar("Unlock_Gotta_Start_Somewhere"); }
    public void Unlock_Beatme_Apprentice() { Enviar("Unlock_Beatme_Apprentice"); }
    public void Atualiza_Leaderboard_Top_Destroyers(int navesDestruidas) { Enviar("Atualiza_Leaderboard_Top_Destroyers", navesDestruidas); }
    public void Atualiza_Leaderboard_Score_Per_Minute(int pontos) { Enviar("Atualiza_Leaderboard_Score_Per_Minute", pontos); }
    public void Atualiza_Leaderboard_Music_Enthusiast() { Enviar("Atualiza_Leaderboard_Music_Enthusiast"); }
    public void Atualiza_Leaderboard_BeatMe_Masters(int pontos) { Enviar("Atualiza_Leaderboard_BeatMe_Masters", pontos); }
    public void Cloud_SaveMusicaInfo(string musica, int pontos, int medalha) { Enviar("Cloud_SaveMusicaInfo", musica, pontos, medalha); }
    public void Cloud_SaveOrbs(int orbs) { Enviar("Cloud_SaveOrbs", orbs); }
}
