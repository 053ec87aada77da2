/*
 * Quits the application when the attached button is clicked; this does nothing inside the editor.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class MenuSairYes : MonoBehaviour {

	// Use this for initialization
	void Start () {
        GetComponent<Button>().onClick.AddListener(FecharJogo);
    }

    void FecharJogo() {
        Application.Quit();
    }
}
