/*
 * Loads the scene named nomeScene once loadScene is set to true. Update shows the loading screen,
 * starts the asynchronous load and clears the flag so it fires only once. The coroutine waits
 * frame by frame until loading finishes, then destroys the loading screen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LoadingScene : MonoBehaviour {

    public string nomeScene;
    public GameObject ecraLoading;
    public bool loadScene;

    // Use this for initialization
    void Start () {
        loadScene = false;
    }
	
	// Update is called once per frame
	void Update () {
        if (loadScene) {            
            ecraLoading.SetActive(true);
            StartCoroutine(LoadNewScene());
            loadScene = false;
        }
    }

    IEnumerator LoadNewScene() {

        AsyncOperation async = SceneManager.LoadSceneAsync(nomeScene);
        while (!async.isDone) {           
            yield return null;
        }

        Destroy(ecraLoading);

    }
}
