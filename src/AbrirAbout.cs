/*
 * Shows the about panel by activating the assigned object when the attached button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class AbrirAbout : MonoBehaviour {

    public GameObject about;

	// Use this for initialization
	void Start () {
        GetComponent<Button>().onClick.AddListener(AbrirAboutObj);
    }

    void AbrirAboutObj() {
        about.SetActive(true);
    }

}
