/*
 * Runs a timed three-player tap round: each player taps their colour button to get ready, Play
 * starts a frame-counted countdown, then a clock of about 30 seconds runs while other scripts add
 * to the public scores, and the final scores pick the winner panel. Cuenta is the shared phase
 * marker: the touch scripts accept taps only while it is at or below 1, and it is set to 5 when a
 * result is shown, which stops the clock, keeps Play hidden and lets the back key work again. The
 * multiplicador and slow flags are set by other scripts and cleared by the timed coroutines here.
 * Scene changes set the fade first and load the scene one second later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ManagerTapTap3Players : MonoBehaviour
{
    /// <summary>
    /// Set true by a multiplier pickup and cleared by MultiplicadorPuntos; while true the blue
    /// shield script adds 5 to ScoreAzul instead of 1.
    /// </summary>
    public bool multiplicador;
    public float CuentaMultiplicador = 10;

    /// <summary>
    /// While true, Update sets Time.timeScale to 0.4, which also slows the round clock, falling
    /// objects and the WaitForSeconds in the coroutines.
    /// </summary>
    public bool slow;

    public Animator PanelFundido;

    /// <summary>
    /// Each colour flag starts true and is cleared by its Click method; Update shows Play only once
    /// all three are cleared.
    /// </summary>
    public GameObject AmarilloBoton; bool Amarillo = true;
    public GameObject RojoBoton; bool Rojo = true;
    public GameObject AzulBoton; bool Azul = true;

    public GameObject Play;
    public GameObject Tutorial;

    public GameObject Player1Azul;
    public GameObject Player3Amarillo;
    public GameObject Player4Rojo;

    public int ScoreAzul;
    public int ScoreAmarillo;
    public int ScoreRojo;
    public Text ScoreAzulText;
    public Text ScoreAmarilloText;
    public Text ScoreRojoText;
    public Text ScoreAzulTextFinal;
    public Text ScoreAmarilloTextFinal;
    public Text ScoreRojoTextFinal;

    public bool EmpezarCuenta;
    public Text CuentaText;
    /// <summary>
    /// Countdown value and phase marker: 4 before play, falling while EmpezarCuenta is set, at or
    /// below 1 during play, and 5 after a result.
    /// </summary>
    public float Cuenta;

    public float Tiempo;
    public Text TiempoText;

    public Animator Cabecero;
    public Animator Contador;
    public Animator AntorchaIzq;
    public Animator AntorchaDer;
    public Animator SombraAntorchaIzq;
    public Animator SombraAntorchaDer;
    public Animator EspadaDer;
    public Animator EspadaIzq;
    public Animator PanelWin;
    public GameObject PanelOscuridad;

    public AudioSource SonidoPlay;
    public AudioSource SonidoFondo;
    public GameObject SonidoGanador;
    public AudioSource SonidoEscudos;
    public AudioSource SonidoBomba;
    public AudioSource SonidoSlow;
    public AudioSource SonidoMultiplicador;
    public GameObject PanelWinPlayer1; public GameObject PanelWinPlayer3; public GameObject PanelWinPlayer4;
    public GameObject EscudoWin1; public GameObject EscudoWin3; public GameObject EscudoWin4;

    public GameObject PanelWin1y3; public GameObject PanelWin1y4; public GameObject PanelWin3y4;
    public GameObject EscudoWin1y3; public GameObject EscudoWin1y4; public GameObject EscudoWin3y4;
    public GameObject PanelWin1y3y4; public GameObject EscudoWin1y3y4;


    void Start()
    {
        PanelFundido.SetBool("FundidoTrans", true);

        Screen.orientation = ScreenOrientation.Portrait;

        // Starting at 4 makes the first shown digit 3, since 4 - 0.02 = 3.98 truncates to 3.
        Cuenta = 4;
        CuentaText.enabled = false;

        // With 31, the running clock first shows 30 and the round ends when it reaches 1, so play
        // lasts about 30 scaled seconds.
        Tiempo = 31;
        TiempoText.enabled = true;

        // GetInt reads 0 for an absent key, so the tutorial shows until ClickTutorial has stored 1
        // in an earlier session.
        if (PlayerPrefs.GetInt("TutorialTapTap3Players") == 1)
        {
            Tutorial.SetActive(false);
        }
    }

    void Update()
    {
        // Both the in-game and the final texts are refreshed every frame, so other scripts only
        // change the integers.
        ScoreAzulText.text = ScoreAzul.ToString();
        ScoreAmarilloText.text = ScoreAmarillo.ToString();
        ScoreRojoText.text = ScoreRojo.ToString();

        ScoreAzulTextFinal.text = ScoreAzul.ToString();
        ScoreAmarilloTextFinal.text = ScoreAmarillo.ToString();
        ScoreRojoTextFinal.text = ScoreRojo.ToString();

        if (Amarillo == false && Rojo == false && Azul == false)
        {
            // Cuenta is 4 until the countdown starts and 5 after a result, so Play can appear only
            // before the first round; once counting, the next block hides it again in the same
            // frame.
            if (Cuenta <= 4)
            {
                Play.SetActive(true);
            }
        }

        if (EmpezarCuenta == true)
        {
            Play.SetActive(false);
            CuentaText.enabled = true;
            // Steps by a fixed 0.02 per frame, not by time, so its length depends on frame rate:
            // at 60 fps going from 4 to 1 takes 150 frames, 2.5 seconds.
            Cuenta = Cuenta - 0.02f;
            CuentaText.text = ((int)Cuenta).ToString();
        }

        if (slow == true)
        {
            Time.timeScale = 0.4f;
        }
        else
        {
            Time.timeScale = 1;
        }

        // The back key works only before play and after a result; during play Cuenta is below 1
        // and Escape is ignored.
        if (Cuenta >= 1)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                PanelFundido.SetBool("Fundido", true);
                StartCoroutine("SceneSelectGame");
                Handheld.Vibrate();
            }
        }

        // The countdown text, enabled by the block above in this same frame, is hidden again here,
        // so a 0 digit is never drawn. Time.deltaTime is scaled, so the slow effect also slows
        // this clock.
        if (Cuenta <= 1)
        {
            CuentaText.enabled = false;
            TiempoText.enabled = true;
            Tiempo = Tiempo - Time.deltaTime;
            TiempoText.text = ((int)Tiempo).ToString();
            SonidoFondo.volume = 1f;
        }
        
        // Once a result sets Cuenta to 5 the clock stops, Tiempo stays at or below 1, and
        // CondicionesWin keeps being called on every later frame.
        if (Tiempo <= 1)
        {
            TiempoText.enabled = false;
            CondicionesWin();
        }
    }

    void CondicionesWin()
    {
        Debug.Log("ROJO " + ScoreRojo);
        Debug.Log("AMARILLO " + ScoreAmarillo);
        Debug.Log("AZUL " + ScoreAzul);

        // The seven checks are exclusive and cover every case: one strict maximum, two tied above
        // the third, or all three equal. For example Azul 12, Amarillo 12, Rojo 7 fails the three
        // strict checks and takes the 1y3 branch; Azul is player 1, Amarillo player 3 and Rojo
        // player 4.
        if (ScoreRojo > ScoreAzul && ScoreRojo > ScoreAmarillo)
        {
            Time.timeScale = 1;

            AnimacionesWinners();

            EscudoWin4.SetActive(true);

            PanelWinPlayer4.SetActive(true);
            PanelWin.SetBool("EntradaPanelWin", true);
            EscudoWin4.GetComponent<Animator>().SetBool("EscudoWin", true);

            // Cuenta 5 ends play: it stops the clock, blocks taps in the touch scripts, keeps Play
            // hidden and lets the back key work.
            Cuenta = 5;
            EmpezarCuenta = false;
        }
        if (ScoreAmarillo > ScoreAzul && ScoreAmarillo > ScoreRojo)
        {
            Time.timeScale = 1;

            AnimacionesWinners();

            EscudoWin3.SetActive(true);

            PanelWinPlayer3.SetActive(true);
            PanelWin.SetBool("EntradaPanelWin", true);
            EscudoWin3.GetComponent<Animator>().SetBool("EscudoWin", true);

            Cuenta = 5;
            EmpezarCuenta = false;
        }
        if (ScoreAzul > ScoreAmarillo && ScoreAzul > ScoreRojo)
        {
            Time.timeScale = 1;

            AnimacionesWinners();

            EscudoWin1.SetActive(true);

            PanelWinPlayer1.SetActive(true);
            PanelWin.SetBool("EntradaPanelWin", true);
            EscudoWin1.GetComponent<Animator>().SetBool("EscudoWin", true);

            Cuenta = 5;
            EmpezarCuenta = false;
        }

        if (ScoreAzul == ScoreAmarillo && ScoreAzul > ScoreRojo)
        {
            Time.timeScale = 1;

            AnimacionesWinners();

            EscudoWin1y3.SetActive(true);

            PanelWin1y3.SetActive(true);
            PanelWin.SetBool("EntradaPanelWin", true);
            EscudoWin1y3.GetComponent<Animator>().SetBool("EscudoWin", true);

            Cuenta = 5;
            EmpezarCuenta = false;
        }
        if (ScoreAzul == ScoreRojo && ScoreAzul > ScoreAmarillo)
        {
            Time.timeScale = 1;

            AnimacionesWinners();

            EscudoWin1y4.SetActive(true);

            PanelWin1y4.SetActive(true);
            PanelWin.SetBool("EntradaPanelWin", true);
            EscudoWin1y4.GetComponent<Animator>().SetBool("EscudoWin", true);

            Cuenta = 5;
            EmpezarCuenta = false;
        }
        if (ScoreAmarillo == ScoreRojo && ScoreAmarillo > ScoreAzul)
        {
            Time.timeScale = 1;

            AnimacionesWinners();

            EscudoWin3y4.SetActive(true);

            PanelWin3y4.SetActive(true);
            PanelWin.SetBool("EntradaPanelWin", true);
            EscudoWin3y4.GetComponent<Animator>().SetBool("EscudoWin", true);

            Cuenta = 5;
            EmpezarCuenta = false;
        }

        if (ScoreAzul == ScoreAmarillo && ScoreAzul == ScoreRojo)
        {
            Time.timeScale = 1;

            AnimacionesWinners();

            EscudoWin1y3y4.SetActive(true);

            PanelWin1y3y4.SetActive(true);
            PanelWin.SetBool("EntradaPanelWin", true);
            EscudoWin1y3y4.GetComponent<Animator>().SetBool("EscudoWin", true);

            Cuenta = 5;
            EmpezarCuenta = false;
        }
    }


    ////

    public void ClickPlay()
    {
        SonidoPlay.Play();
        SonidoFondo.Play();
        PanelOscuridad.SetActive(false);
        // Update starts stepping Cuenta down from the next frame.
        EmpezarCuenta = true;
        Cabecero.SetBool("EntradaCabecero", true);
        Contador.SetBool("EntradaContador", true);
    }

    public void ClickTutorial()
    {
        // Stored so Start hides the tutorial on later loads of the scene.
        PlayerPrefs.SetInt("TutorialTapTap3Players", 1);
        Tutorial.SetActive(false);
    }

    public void AnimacionesWinners()
    {
        SonidoGanador.GetComponent<SonidoWinner>().enabled = true;

        SonidoFondo.Stop();

        EspadaDer.SetBool("EntraEspada", true);
        EspadaIzq.SetBool("EntraEspada", true);

        SombraAntorchaDer.SetBool("MovimientoFuego", true);
        SombraAntorchaIzq.SetBool("MovimientoFuego", true);
        AntorchaDer.SetBool("MovimientoFuego", true);
        AntorchaIzq.SetBool("MovimientoFuego", true);
    }

    ////

    public void ClickAmarillo()
    {
        // Hiding the button prevents a second tap; Update shows Play once all three colours are
        // cleared.
        AmarilloBoton.SetActive(false);
        Amarillo = false;
    }

    public void ClickRojo()
    {
        RojoBoton.SetActive(false);
        Rojo = false;
    }

    public void ClickAzul()
    {
        AzulBoton.SetActive(false);
        Azul = false;
    }

    public void ClickRestart()
    {
        // The fade starts now and the coroutine loads the scene one second later, giving the fade
        // time to play.
        PanelFundido.SetBool("Fundido", true);
        StartCoroutine("SceneRestart");
    }

    public void ClickSelectGame()
    {
        PanelFundido.SetBool("Fundido", true);
        StartCoroutine("SceneSelectGame");
    }

    public void ClickSelectPlayers()
    {
        PanelFundido.SetBool("Fundido", true);
        StartCoroutine("SceneSelectPlayers");
    }

    IEnumerator BombaHielo()
    {
        // WaitForSeconds counts scaled time, so with timeScale at 0.4 this wait lasts 1.5 / 0.4 =
        // 3.75 real seconds.
        yield return new WaitForSeconds(1.5f);
        slow = false;
    }
    IEnumerator MultiplicadorPuntos()
    {
        // Each pickup starts its own run and none extends another: a pickup taken 3 seconds into
        // an earlier run is cleared 2 seconds later by that earlier run.
        yield return new WaitForSeconds(5);
        multiplicador = false;
    }

    IEnumerator SceneRestart()
    {
        yield return new WaitForSeconds(1);
        // Scenes are loaded by name, so each name must match a scene included in the build.
        SceneManager.LoadScene("TapTap3Players");
    }

    IEnumerator SceneSelectPlayers()
    {
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene("SelectPlayersScene");
    }

    IEnumerator SceneSelectGame()
    {
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene("SelectGame3Players");
    }
}
