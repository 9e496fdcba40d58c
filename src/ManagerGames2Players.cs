/*
 * Drives the two-player game selection menu. Each button plays a click sound, sets the fade
 * trigger and starts a coroutine that loads the chosen scene one second later. Escape, checked
 * every frame, returns to player selection the same way and also vibrates. Coroutines are started
 * by name, so the strings must match the method names.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ManagerGames2Players : MonoBehaviour
{
    public Animator PanelFundido;
    public AudioSource SonidoClick;

    // Start is called before the first frame update
    void Start()
    {
        Screen.orientation = ScreenOrientation.Landscape;

        PanelFundido.SetBool("FundidoTrans", true);
    }

    // Update is called once per frame
    void Update()
    {
        // Unlike in the duel scenes, Escape is honoured here at any time.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PanelFundido.SetBool("Fundido", true);
            StartCoroutine("SceneBack");
            Handheld.Vibrate();
        }
    }
    /// <summary>
    /// Random picks a game by build index rather than by scene name, so it depends on the build
    /// order.
    /// </summary>
    public void ClickRandom()
    {
        SonidoClick.Play();
        PanelFundido.SetBool("Fundido", true);
        StartCoroutine("SceneRandom");
    }
    public void ClickNinjaDodge()
    {
        SonidoClick.Play();
        PanelFundido.SetBool("Fundido", true);
        StartCoroutine("SceneNinja2");
    }
    public void ClickTankWar()
    {
        SonidoClick.Play();
        PanelFundido.SetBool("Fundido", true);
        StartCoroutine("SceneTankwar2");
    }
    public void ClickTouchdown()
    {
        SonidoClick.Play();
        PanelFundido.SetBool("Fundido", true);
        StartCoroutine("SceneTouchdown2");
    }
    public void ClickTapTap()
    {
        SonidoClick.Play();
        PanelFundido.SetBool("Fundido", true);
        StartCoroutine("SceneTapTap2");
    }
    public void ClickFirstShoot()
    {
        SonidoClick.Play();
        PanelFundido.SetBool("Fundido", true);
        StartCoroutine("SceneFirstShoot2");
    }
    public void ClickBack()
    {
        SonidoClick.Play();
        PanelFundido.SetBool("Fundido", true);
        StartCoroutine("SceneBack");
    }
    IEnumerator SceneRandom()
    {
        yield return new WaitForSeconds(1f);
        // Integer Random.Range excludes its maximum, so this loads build index 14, 15, 16 or 17.
        Application.LoadLevel(Random.Range(14, 18));
    }
    IEnumerator SceneNinja2()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("NinjaDodge2Players");
    }
    IEnumerator SceneTankwar2()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("TankWar2Players");
    }
    IEnumerator SceneTouchdown2()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("Touchdown2Players");
    }
    IEnumerator SceneTapTap2()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("TapTap2Players");
    }
    IEnumerator SceneFirstShoot2()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("FirstShoot2Players");
    }
    /// <summary>
    /// Both ClickBack and Escape end here.
    /// </summary>
    IEnumerator SceneBack()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("SelectPlayersScene");
    }
}
