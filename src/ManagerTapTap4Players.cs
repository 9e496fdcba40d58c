/*
 * Runs one round of a four-player tapping game. Each player taps their own button to join, and
 * Play then starts a frame-counted countdown followed by a thirty-second timer. When the timer
 * runs out, the set of top scorers is picked and its win panel and shield are animated. The float
 * Cuenta also marks the phase for the Multiplicador pickup: it is 4 before start, falls to 1
 * during the countdown, is below 1 in play and is 5 once a result is shown. Update rewrites all
 * score texts and Time.timeScale every frame, and each scene change starts a fade trigger and then
 * a one-second coroutine before the load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ManagerTapTap4Players : MonoBehaviour
{

    [Header("GESTION")]
    public bool multiplicador;
    /// <summary>
    /// Read every Update to choose Time.timeScale: 0.4 while true and 1 otherwise. BombaHielo
    /// clears it.
    /// </summary>
    public bool slow;
    public Animator PanelFundido;
    public GameObject AmarilloBoton;
    public GameObject VerdeBoton;
    public GameObject RojoBoton;
    public GameObject AzulBoton;
    public GameObject Play;
    public GameObject Tutorial;

    [Header("PLAYERS")]
    public GameObject Player1Azul;
    public GameObject Player2Verde;
    public GameObject Player3Amarillo;
    public GameObject Player4Rojo;

    [Header("TEXTOS SCORE")]
    public int ScoreAzul;
    public int ScoreVerde;
    public int ScoreAmarillo;
    public int ScoreRojo;
    public Text ScoreAzulText;
    public Text ScoreVerdeText;
    public Text ScoreAmarilloText;
    public Text ScoreRojoText;

    [Header("TEXTOS FINAL JUEGO SCORE")]
    public Text ScoreAzulTextFinal;
    public Text ScoreVerdeTextFinal;
    public Text ScoreAmarilloTextFinal;
    public Text ScoreRojoTextFinal;

    [Header("CONTADOR")]
    public bool EmpezarCuenta;
    public Text CuentaText;
    public float Cuenta;
    public float CuentaMultiplicador = 10f;
    /// <summary>
    /// Remaining play time in scaled seconds. MovimientoAbajo stops moving its objects once this
    /// drops below 1.
    /// </summary>
    public float Tiempo;
    public Text TiempoText;

    //CONTADOR
    private bool Amarillo = true;
    private bool Verde = true;
    private bool Azul = true;
    private bool Rojo = true; 

    [Header("MOCA-ANIMACIONES")]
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

    [Header("AUDIO")]
    public AudioSource SonidoPlay;
    public AudioSource SonidoFondo;
    public GameObject SonidoGanador;
    public AudioSource SonidoEscudos;
    public AudioSource SonidoBomba;
    public AudioSource SonidoSlow;
    public AudioSource SonidoMultiplicador;

    [Header("PANEL FINAL JUEGO")]
    public GameObject PanelWinPlayer1;
    public GameObject PanelWinPlayer2;
    public GameObject PanelWinPlayer3;
    public GameObject PanelWinPlayer4;
    public GameObject EscudoWin1;
    public GameObject EscudoWin2;
    public GameObject EscudoWin3;
    public GameObject EscudoWin4;
    public GameObject PanelWin1y2;
    public GameObject PanelWin1y3;
    public GameObject PanelWin1y4;
    public GameObject PanelWin2y3;
    public GameObject PanelWin2y4;
    public GameObject PanelWin3y4;
    public GameObject EscudoWin1y2;
    public GameObject EscudoWin1y3;
    public GameObject EscudoWin1y4;
    public GameObject EscudoWin2y3;
    public GameObject EscudoWin2y4;
    public GameObject EscudoWin3y4;
    public GameObject PanelWin1y2y3;
    public GameObject PanelWin1y2y4;
    public GameObject PanelWin1y3y4;
    public GameObject PanelWin2y3y4;
    public GameObject EscudoWin1y2y3;
    public GameObject EscudoWin1y2y4;
    public GameObject EscudoWin1y3y4;
    public GameObject EscudoWin2y3y4;
    public GameObject PanelWin1y2y3y4;
    public GameObject EscudoWin1y2y3y4;


    // Use this for initialization
    void Start()
    {
        // Starts the fade-in and locks the screen to portrait before the round values are set.
        PanelFundido.SetBool("FundidoTrans", true);
        Screen.orientation = ScreenOrientation.Portrait;

        // Cuenta starts at exactly 4 so the Play check in Update (Cuenta <= 4) passes before the
        // countdown begins. Tiempo at 31 makes the first shown time 30 once a little deltaTime is
        // subtracted.
        Cuenta = 4;
        CuentaText.enabled = false;
        Tiempo = 31;
        TiempoText.enabled = true;

        // GetInt yields 0 for a missing key, so the tutorial shows until ClickTutorial has stored
        // 1 once on this device.
        if (PlayerPrefs.GetInt("TutorialTapTap4Players") == 1)
        {
            Tutorial.SetActive(false);
        }

    }

    // Update is called once per frame
    void Update()
    {
        // Both the in-game and end-of-game texts are refreshed every frame, so the end panels show
        // the scores as they stand.
        ScoreAzulText.text = ScoreAzul.ToString();
        ScoreVerdeText.text = ScoreVerde.ToString();
        ScoreAmarilloText.text = ScoreAmarillo.ToString();
        ScoreRojoText.text = ScoreRojo.ToString();

        ScoreAzulTextFinal.text = ScoreAzul.ToString();
        ScoreVerdeTextFinal.text = ScoreVerde.ToString();
        ScoreAmarilloTextFinal.text = ScoreAmarillo.ToString();
        ScoreRojoTextFinal.text = ScoreRojo.ToString();


        //CONTADOR
        if (!Amarillo && !Verde && !Rojo && !Azul && Cuenta <= 4)
        {
            Play.SetActive(true);
        }

        //CUENTA ATRAS
        if (EmpezarCuenta == true)
        {
            // This block runs after the Play check, so in a frame where both match, Play ends up
            // hidden.
            Play.SetActive(false);
            CuentaText.enabled = true;
            // Subtracts a fixed 0.02 per frame, not per second. From 4 it reaches 1 after about
            // 150 frames, about 2.5 seconds at 60 frames per second. The shown value is truncated
            // (3.98 shows 3), so the digits seen are 3, 2 and 1.
            Cuenta -= 0.02f;
            CuentaText.text = ((int)Cuenta).ToString();
        }

        //PONERMO SLOW EN EL JUEGO
        if (slow == true)
        {
            // Time.timeScale is rewritten every frame from slow, so any other change to it, such
            // as the one in CondicionesWin, lasts only until the next Update.
            Time.timeScale = 0.4f;
        }
        else
        {
            Time.timeScale = 1f;
        }

        //SALIR DEL JUEGO
        if (Cuenta >= 1 && Input.GetKeyDown(KeyCode.Escape))
        {
            PanelFundido.SetBool("Fundido", true);
            StartCoroutine("SceneSelectGame");
            Handheld.Vibrate();
        }

        //TIEMPO DE JUEGO
        if (Cuenta <= 1)
        {
            // Once the countdown reaches 1, its text is hidden and the play timer runs on scaled
            // time, so slow mode stretches it. Starting from 31, the display shows 30 down to 1
            // over 30 scaled seconds. After a result Cuenta is 5, so the timer stops.
            CuentaText.enabled = false;
            TiempoText.enabled = true;

            Tiempo -= Time.deltaTime;
            TiempoText.text = ((int)Tiempo).ToString();
            SonidoFondo.volume = 1;
        }
        // Stays true once reached, so CondicionesWin and its animations run again every frame
        // after the round ends, while Tiempo no longer changes.
        if (Tiempo <= 1)
        {
            TiempoText.enabled = false;
            CondicionesWin();
        }
    }

    //CONDICIONES WIN
    void CondicionesWin()
    {
        // Exactly one of the fifteen branches matches any four scores, because each tests one
        // possible set of tied top scorers. For example, blue 7, green 7, yellow 3 and red 5 match
        // only the 1y2 branch. Each branch restores normal time, starts the shared win animations,
        // shows that set's panel and shield, and sets Cuenta to 5 with EmpezarCuenta false to end
        // the countdown and timer phases.
        Debug.Log("ROJO " + ScoreRojo);
        Debug.Log("VERDE " + ScoreVerde);
        Debug.Log("AMARILLO " + ScoreAmarillo);
        Debug.Log("AZUL " + ScoreAzul);

        // Red (player 4) wins alone only with a score strictly higher than each of the other
        // three.
        if (ScoreRojo > ScoreAzul && ScoreRojo > ScoreVerde && ScoreRojo > ScoreAmarillo)
        {
            Time.timeScale = 1;
            AnimacionesWinners();
            EscudoWin4.SetActive(true);
            PanelWinPlayer4.SetActive(true);
            PanelWin.SetBool("EntradaPanelWin", true);
            EscudoWin4.GetComponent<Animator>().SetBool("EscudoWin", true);
            Cuenta = 5;
            EmpezarCuenta = false;
        }
        if (ScoreAmarillo > ScoreAzul && ScoreAmarillo > ScoreVerde && ScoreAmarillo > ScoreRojo)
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
        if (ScoreVerde > ScoreAzul && ScoreVerde > ScoreAmarillo && ScoreVerde > ScoreRojo)
        {
            Time.timeScale = 1;
            AnimacionesWinners();
            EscudoWin2.SetActive(true);
            PanelWinPlayer2.SetActive(true);
            PanelWin.SetBool("EntradaPanelWin", true);
            EscudoWin2.GetComponent<Animator>().SetBool("EscudoWin", true);
            Cuenta = 5;
            EmpezarCuenta = false;
        }
        if (ScoreAzul > ScoreVerde && ScoreAzul > ScoreAmarillo && ScoreAzul > ScoreRojo)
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
        // A pair branch needs the two equal scores above both others; when three share the top, a
        // triple branch matches instead.
        if (ScoreAzul == ScoreVerde && ScoreAzul > ScoreAmarillo && ScoreAzul > ScoreRojo)
        {
            Time.timeScale = 1;
            AnimacionesWinners();
            EscudoWin1y2.SetActive(true);
            PanelWin1y2.SetActive(true);
            PanelWin.SetBool("EntradaPanelWin", true);
            EscudoWin1y2.GetComponent<Animator>().SetBool("EscudoWin", true);
            Cuenta = 5;
            EmpezarCuenta = false;
        }
        if (ScoreAzul == ScoreAmarillo && ScoreAzul > ScoreVerde && ScoreAzul > ScoreRojo)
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
        if (ScoreAzul == ScoreRojo && ScoreAzul > ScoreVerde && ScoreAzul > ScoreAmarillo)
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
        if (ScoreAmarillo == ScoreVerde && ScoreAmarillo > ScoreAzul && ScoreAmarillo > ScoreRojo)
        {
            Time.timeScale = 1;
            AnimacionesWinners();
            EscudoWin2y3.SetActive(true);
            PanelWin2y3.SetActive(true);
            PanelWin.SetBool("EntradaPanelWin", true);
            EscudoWin2y3.GetComponent<Animator>().SetBool("EscudoWin", true);
            Cuenta = 5;
            EmpezarCuenta = false;
        }
        if (ScoreAmarillo == ScoreRojo && ScoreAmarillo > ScoreAzul && ScoreAmarillo > ScoreVerde)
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
        if (ScoreVerde == ScoreRojo && ScoreVerde > ScoreAzul && ScoreVerde > ScoreAmarillo)
        {
            Time.timeScale = 1;
            AnimacionesWinners();
            EscudoWin2y4.SetActive(true);
            PanelWin2y4.SetActive(true);
            PanelWin.SetBool("EntradaPanelWin", true);
            EscudoWin2y4.GetComponent<Animator>().SetBool("EscudoWin", true);
            Cuenta = 5;
            EmpezarCuenta = false;
        }
        if (ScoreAzul == ScoreVerde && ScoreAzul == ScoreAmarillo && ScoreAzul > ScoreRojo)
        {
            Time.timeScale = 1;
            AnimacionesWinners();
            EscudoWin1y2y3.SetActive(true);
            PanelWin1y2y3.SetActive(true);
            PanelWin.SetBool("EntradaPanelWin", true);
            EscudoWin1y2y3.GetComponent<Animator>().SetBool("EscudoWin", true);
            Cuenta = 5;
            EmpezarCuenta = false;
        }
        if (ScoreAzul == ScoreVerde && ScoreAzul == ScoreRojo && ScoreAzul > ScoreAmarillo)
        {
            Time.timeScale = 1;
            AnimacionesWinners();
            EscudoWin1y2y4.SetActive(true);
            PanelWin1y2y4.SetActive(true);
            PanelWin.SetBool("EntradaPanelWin", true);
            EscudoWin1y2y4.GetComponent<Animator>().SetBool("EscudoWin", true);
            Cuenta = 5;
            EmpezarCuenta = false;
        }
        if (ScoreAzul == ScoreAmarillo && ScoreAzul == ScoreRojo && ScoreAzul > ScoreVerde)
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
        if (ScoreVerde == ScoreAmarillo && ScoreVerde == ScoreRojo && ScoreVerde > ScoreAzul)
        {
            Time.timeScale = 1;
            AnimacionesWinners();
            EscudoWin2y3y4.SetActive(true);
            PanelWin2y3y4.SetActive(true);
            PanelWin.SetBool("EntradaPanelWin", true);
            EscudoWin2y3y4.GetComponent<Animator>().SetBool("EscudoWin", true);
            Cuenta = 5;
            EmpezarCuenta = false;
        }
        // All four scores are equal, which includes the case where nobody scored at all.
        if (ScoreAzul == ScoreVerde && ScoreAzul == ScoreAmarillo && ScoreAzul == ScoreRojo)
        {
            Time.timeScale = 1;
            AnimacionesWinners();
            EscudoWin1y2y3y4.SetActive(true);
            PanelWin1y2y3y4.SetActive(true);
            PanelWin.SetBool("EntradaPanelWin", true);
            EscudoWin1y2y3y4.GetComponent<Animator>().SetBool("EscudoWin", true);
            Cuenta = 5;
            EmpezarCuenta = false;
        }
    }

    //EMPEZAR EL JUEGO
    //PLAY CUENTA ATRAS
    public void ClickPlay()
    {
        //SCRIPT MANAGER GAME
        SonidoPlay.Play();
        // Starts the music and sets EmpezarCuenta, which Update turns into the countdown. The Play
        // button itself is hidden there, not here.
        SonidoFondo.Play();
        PanelOscuridad.SetActive(false);
        EmpezarCuenta = true;
        Cabecero.SetBool("EntradaCabecero", true);
        Contador.SetBool("EntradaContador", true);
    }

    //CLICK TUTORIAL
    public void ClickTutorial()
    {
        // Storing 1 hides the tutorial at every later Start of this scene.
        PlayerPrefs.SetInt("TutorialTapTap4Players", 1);
        Tutorial.SetActive(false);
    }

    //ANIMACIONES WINNERS
    public void AnimacionesWinners()
    {
        // Enables the SonidoWinner component on SonidoGanador and stops the background track.
        // Since CondicionesWin repeats each frame after the round, these calls repeat too.
        SonidoGanador.GetComponent<SonidoWinner>().enabled = true;
        SonidoFondo.Stop();
        EspadaDer.SetBool("EntraEspada", true);
        EspadaIzq.SetBool("EntraEspada", true);
        SombraAntorchaDer.SetBool("MovimientoFuego", true);
        SombraAntorchaIzq.SetBool("MovimientoFuego", true);
        AntorchaDer.SetBool("MovimientoFuego", true);
        AntorchaIzq.SetBool("MovimientoFuego", true);
    }

    //EMPEZAR EL JUEGO-----------
    //CLICK TAP
    public void ClickAmarillo()
    {
        // Each join handler hides its button and clears its flag; once all four are tapped, Update
        // shows Play.
        AmarilloBoton.SetActive(false);
        Amarillo = false;
    }
    public void ClickVerde()
    {
        VerdeBoton.SetActive(false);
        Verde = false;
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

    //PULSAR RESTART
    public void ClickRestart()
    {
        // The fade trigger is set first, and the coroutine waits one scaled second so the fade can
        // play before the scene loads. The two handlers below follow the same pattern.
        PanelFundido.SetBool("Fundido", true);
        StartCoroutine("SceneRestart");
    }

    //SELECT GAME
    public void ClickSelectGame()
    {
        PanelFundido.SetBool("Fundido", true);
        StartCoroutine("SceneSelectGame");
    }

    //SELECT PLAYERS
    public void ClickSelectPlayers()
    {
        PanelFundido.SetBool("Fundido", true);
        StartCoroutine("SceneSelectPlayers");
    }


    //FUNCIONES**********************************************************
    IEnumerator BombaHielo()
    {
        // WaitForSeconds counts scaled time, so with slow set to 0.4 this 1.5-second wait takes
        // 3.75 real seconds before normal speed returns.
        yield return new WaitForSeconds(1.5f);
        slow = false;
    }

    IEnumerator MultiplicadorPuntos()
    {
        // Started by name from Multiplicador on this component, so it keeps running after the
        // pickup object is destroyed.
        yield return new WaitForSeconds(5f);
        multiplicador = false;
    }





    //SCENES
    IEnumerator SceneRestart()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("TapTap4Players");
    }

    IEnumerator SceneSelectPlayers()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("SelectPlayersScene");
    }

    IEnumerator SceneSelectGame()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("SelectGame4Players");
    }
}
