/*
 * Opens the privacy policy web page through Application.OpenURL when the attached button is
 * clicked.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class MenuPrivacyPolicyBtn : MonoBehaviour {

	// Use this for initialization
	void Start () {
        GetComponent<Button>().onClick.AddListener(AbrirPaginaWebPrivacyPolicy);
    }

    void AbrirPaginaWebPrivacyPolicy() {
        Application.OpenURL("http://dorrenex.example/Beat.Me/PrivacyPolicy");
    }
}
