/*
 * Drives the three-player game selection menu. Each button plays a click sound, sets the fade
 * trigger and starts a coroutine that loads the chosen scene one second later. Escape, checked
 * every frame, returns to player selection with a vibration. Coroutine names are passed as strings
 * and must match the methods.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ManagerGames3Players : MonoBehaviour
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
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PanelFundido.SetBool("Fundido", true);
            StartCoroutine("SceneBack");
            Handheld.Vibrate();
        }
    }
    /// <summary>
    /// Random loads by build index, so it depends on the build order and not on scene names.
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
        StartCoroutine("SceneNinja3");
    }
    public void ClickTankWar()
    {
        SonidoClick.Play();
        PanelFundido.SetBool("Fundido", true);
        StartCoroutine("SceneTankwar3");
    }
    public void ClickTapTap()
    {
        SonidoClick.Play();
        PanelFundido.SetBool("Fundido", true);
        StartCoroutine("SceneTapTap3");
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
        // The integer maximum is exclusive, so only build index 11 or 12 can load.
        Application.LoadLevel(Random.Range(11, 13));
    }
    IEnumerator SceneNinja3()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("NinjaDodge3Players");
    }
    IEnumerator SceneTankwar3()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("TankWar3Players");
    }
    IEnumerator SceneTapTap3()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("TapTap3Players");
    }
    /// <summary>
    /// Reached from ClickBack and from Escape.
    /// </summary>
    IEnumerator SceneBack()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("SelectPlayersScene");
    }
}
