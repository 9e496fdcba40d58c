/*
 * Menu controller for the four-player game list. Each button plays a click sound, sets the fade
 * animator's "Fundido" flag and starts a coroutine that waits one second before loading the chosen
 * scene, so the fade can play first. "FundidoTrans" is set on start, and Escape follows the same
 * fade-then-load path back to the player-count screen.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ManagerGames4Players : MonoBehaviour
{

    public Animator PanelFundido;
    public AudioSource SonidoClick;

    /// <summary>
    /// Forces landscape orientation and sets the entry fade flag on the panel animator.
    /// </summary>
    void Start() {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        PanelFundido.SetBool("FundidoTrans", true);
    }
	
	// Update is called once per frame
	void Update () {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            PanelFundido.SetBool("Fundido", true);
            // Coroutines are started by name, so each string must match an IEnumerator method
            // below exactly; a mismatch is not caught at compile time.
            StartCoroutine("SceneBack");
            Handheld.Vibrate();
        }
    }

    public void ClickRandom() {
        SonidoClick.Play();
        PanelFundido.SetBool("Fundido", true);

        StartCoroutine("SceneRandom");
    }

    public void ClickNinjaDodge() {
        SonidoClick.Play();
        PanelFundido.SetBool("Fundido", true);

        StartCoroutine("SceneNinja4");
    }

    public void ClickTankWar() {
        SonidoClick.Play();
        PanelFundido.SetBool("Fundido", true);

        StartCoroutine("SceneTankwar4");
    }
    public void ClickTouchdown() {
        SonidoClick.Play();
        PanelFundido.SetBool("Fundido", true);
        StartCoroutine("SceneTouchdown4");
    }
    public void ClickTapTap() {
        SonidoClick.Play();
        PanelFundido.SetBool("Fundido", true);
        StartCoroutine("SceneTapTap4");
    }

    public void ClickFirstShoot() {
        SonidoClick.Play();
        PanelFundido.SetBool("Fundido", true);
        StartCoroutine("SceneFirstShoot4");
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
        // Random.Range with int arguments excludes the upper bound, so this loads a build index
        // from 6 to 9 through the older Application.LoadLevel API.
        Application.LoadLevel(Random.Range(6, 10));
    }

    IEnumerator SceneNinja4()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("NinjaDodge4Players");
    }

    IEnumerator SceneTankwar4()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("TankWar4Players");
    }

    IEnumerator SceneTouchdown4()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("Touchdown4Players");
    }

    IEnumerator SceneTapTap4()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("TapTap4Players");
    }

    IEnumerator SceneFirstShoot4()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("FirstShoot4Players"); ;
    }

    IEnumerator SceneBack()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("SelectPlayersScene");
    }

}
