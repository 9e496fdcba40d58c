/*
 * Title-screen controller: Play fades out and loads the player-selection scene after one second,
 * while Escape and the exit button quit the application without a fade.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class ManagerPlayScene : MonoBehaviour {

    public Animator PanelFundido;
    public AudioSource SonidoClick;

    void Start()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        PanelFundido.SetBool("FundidoTrans", true);

        
    }

    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape skips the click sound and fade, quitting at once and vibrating the handheld.
            Application.Quit();
            Handheld.Vibrate();
        }
    }

    public void ClickPlay() {
        SonidoClick.Play();
        PanelFundido.SetBool("Fundido", true);

        StartCoroutine("SceneSelectPlayers");
    }

    public void ClickExit() {
        Application.Quit();
        Debug.Log("hola");
    }

    IEnumerator SceneSelectPlayers()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("SelectPlayersScene");
    }

}
