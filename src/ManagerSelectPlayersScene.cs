/*
 * Player-count menu: each of the three buttons plays the click sound, raises the fade animator's
 * "Fundido" flag and starts a coroutine that loads the matching game-selection scene after a
 * one-second wait. Escape takes the same fade-and-wait path back to "PlayScene", without the click
 * sound but with a vibration.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ManagerSelectPlayersScene : MonoBehaviour
{

    public Animator PanelFundido;
    public AudioSource SonidoClick;

    void Start() {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        PanelFundido.SetBool("FundidoTrans", true);
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PanelFundido.SetBool("Fundido", true);
            StartCoroutine("SceneBack");
            Handheld.Vibrate();
        }
    }

    public void Click2Players() {
        SonidoClick.Play();
        PanelFundido.SetBool("Fundido", true);
        // The coroutine name strings must match the IEnumerator methods below exactly, since
        // StartCoroutine looks them up by name at run time.
        StartCoroutine("Scene2Players");
    }
    public void Click3Players() {
        SonidoClick.Play();
        PanelFundido.SetBool("Fundido", true);
        StartCoroutine("Scene3Players");
    }
    public void Click4Players() {
        SonidoClick.Play();
        PanelFundido.SetBool("Fundido", true);
        StartCoroutine("Scene4Players");
    }

    IEnumerator Scene2Players()
    {
        // The one-second wait gives the fade time to play before the scene is replaced.
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("SelectGame2Players");
    }

    IEnumerator Scene3Players()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("SelectGame3Players");
    }

    IEnumerator Scene4Players()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("SelectGame4Players");
    }

    IEnumerator SceneBack()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("PlayScene");
    }
}
