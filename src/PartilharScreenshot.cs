/*
 * Shares the player's score on Android: saves a screenshot, builds an ACTION_SEND intent through
 * the Java bridge with a subject, title and text naming the chosen song, attaches the image when
 * its file exists, and starts the intent from the current Unity activity so the user picks an app
 * to share with.
 */
using UnityEngine;
using System;

public class PartilharScreenshot : MonoBehaviour
{
	public void ShareImage()
	{
		ScreenCapture.CaptureScreenshot ("ScoreScreenshot.png");
		// A relative file name given to CaptureScreenshot is written under persistentDataPath on
		// mobile platforms, so this path points at that file.
		string fichPath = Application.persistentDataPath + "/ScoreScreenshot.png";

		string assunto = "Can you beat my score on the song "+PlayerPrefs.GetString("nomeMusicaEscolhida")+" ?";
		string titulo = "Beat.Me - "+PlayerPrefs.GetString("nomeMusicaEscolhida")+"Score !";
		string texto = "Can you beat my score on the song "+PlayerPrefs.GetString("nomeMusicaEscolhida")+" ?"+"\n Play now: https://play.google.com/store/apps/details?id=com.dorrenex.Beat.me";
		
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>
			("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType", "image/*"); 
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), assunto);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TITLE"), titulo);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), texto);
		
		AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
		AndroidJavaObject fileObject = new AndroidJavaObject("java.io.File", fichPath);
		AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("fromFile", fileObject);
		// This check decides whether EXTRA_STREAM is added; without the file the intent still
		// carries the text extras.
		bool fileExists = fileObject.Call<bool>("exists");
		Debug.Log("File exist : " + fileExists);
		if (fileExists) {      
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);     
		}
		   
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call ("startActivity", intentObject);
	}
}
