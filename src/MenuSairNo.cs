/*
 * Hides the exit confirmation menu when the attached button is clicked, leaving the game running.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class MenuSairNo : MonoBehaviour {

    public GameObject menuSair;

    // Use this for initialization
    void Start () {
        GetComponent<Button>().onClick.AddListener(FecharMenuSair);
    }

    void FecharMenuSair() {
        menuSair.SetActive(false);
    }

}
