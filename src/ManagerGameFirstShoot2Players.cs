/*
 * Runs a two-player version of the reaction duel. Both ready buttons must be pressed before Play
 * appears, and Play starts a countdown; when it drops to 1, the two targets appear. A press on a
 * target adds one to that team's counter, so the first press decides the round. CondicionesWin
 * then plays the shots, starts the timed death and winner coroutines, and disables this component.
 * Escape returns to game selection only before the countdown ends. Coroutines are started by name
 * strings, which must match their method names.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ManagerGameFirstShoot2Players : MonoBehaviour
{
    public Animator PanelFundido;
    public GameObject RojoBoton1;
    public GameObject AzulBoton1;
    public GameObject Tutorial;

    public GameObject Player1;
    public GameObject Player2;
    public GameObject Play;
    public bool EmpezarCuenta;

    public Text CuentaText;
    public float Cuenta;

    public GameObject Sheriff;
    public GameObject Forajido;

    public GameObject PanelOscuridad;
    public GameObject PanelWin;
    public GameObject WinAzul;
    public GameObject WinRojo;
    public GameObject EstrellaSheriff;
    public GameObject SacoDollar;
    public GameObject WastedRojo;
    public GameObject WastedAzul;

    public int ContadorAzul;
    public int ContadorRojo;

    public Camera CamaraPrincipal;
    public Camera CamaraGrayScale;

    public GameObject BangSheriff;
    public GameObject BangForajido;

    public AudioSource SonidoPlay;
    public AudioSource SonidoFondo;
    public AudioSource SonidoGanador;
    public AudioSource SonidoDisparoMuerte;

    /// <summary>
    /// These ready flags start true, and ClickRojo1 and ClickAzul1 clear them; Play appears only
    /// once both are false.
    /// </summary>
    bool Azul1 = true;
    bool Rojo1 = true;

    void Start()
    {
        PanelFundido.SetBool("FundidoTrans", true);
        Screen.orientation = ScreenOrientation.Landscape;
        // This overrides any Inspector value, so every round counts down from 4.
        Cuenta = 4f;
        CuentaText.enabled = false;
        CamaraGrayScale.enabled = false;

        // A missing key reads as 0, so the tutorial shows until ClickTutorial stores 1.
        if (PlayerPrefs.GetInt("TutorialFirstShoot2Players") == 1)
        {
            Tutorial.SetActive(false);
        }
    }

    void Update()
    {
        // This re-activates Play every frame once both players are ready. After ClickPlay, the
        // block below deactivates it in the same frame, so Play stays hidden.
        if (!Rojo1 && !Azul1)
        {
            Play.SetActive(true);
        }
        if (EmpezarCuenta)
        {
            Play.SetActive(false);
            CuentaText.enabled = true;
            // At 0.02 per frame, Cuenta goes from 4 to 1 in 150 frames, and the truncated display
            // runs 3, 2, 1.
            Cuenta -= 0.02f;
            CuentaText.text = ((int)Cuenta).ToString();
        }
        // Escape is honoured only while Cuenta is at least 1, before the targets are shown.
        if (Cuenta >= 1f && Input.GetKeyDown(KeyCode.Escape))
        {
            PanelFundido.SetBool("Fundido", true);
            StartCoroutine("SceneSelectGame");
            Handheld.Vibrate();
        }
        // This runs every frame after the countdown and keeps the targets active. The winner
        // panel's hiding of them holds only because CondicionesWin disables this component.
        if (Cuenta <= 1f)
        {
            SonidoFondo.volume = 1f;
            Player1.SetActive(true);
            Player2.SetActive(true);
            CuentaText.enabled = false;
            CamaraGrayScale.enabled = true;
        }
        CondicionesWin();
    }

    void CondicionesWin()
    {
        // One hit is enough here. Red reaching 1 kills the Sheriff and shows the red panel, and
        // blue reaching 1 kills the Forajido and shows the blue panel.
        if (ContadorRojo == 1)
        {
            Sheriff.GetComponent<Animator>().SetBool("Disparo", true);
            Forajido.GetComponent<Animator>().SetBool("Disparo", true);
            StartCoroutine("Bangs");
            CamaraGrayScale.enabled = false;
            StartCoroutine("MuerteSheriff");
            CartelWinnerRojo();
            SonidoDisparoMuerte.GetComponent<SonidoWinner>().enabled = true;
            // The round is decided: Update stops, so the shots, deaths and sounds start only once.
            enabled = false;
        }
        if (ContadorAzul == 1)
        {
            Sheriff.GetComponent<Animator>().SetBool("Disparo", true);
            Forajido.GetComponent<Animator>().SetBool("Disparo", true);
            StartCoroutine("Bangs");
            CamaraGrayScale.enabled = false;
            StartCoroutine("MuerteForajido");
            CartelWinnerAzul();
            SonidoDisparoMuerte.GetComponent<SonidoWinner>().enabled = true;
            // The round is decided: Update stops, so the shots, deaths and sounds start only once.
            enabled = false;
        }
    }

    /// <summary>
    /// This is the only setter of EmpezarCuenta; it also starts both sounds and the entrance
    /// animations.
    /// </summary>
    public void ClickPlay()
    {
        SonidoPlay.Play();
        SonidoFondo.Play();
        PanelOscuridad.SetActive(false);
        EmpezarCuenta = true;
        Sheriff.GetComponent<Animator>().SetBool("Entrada", true);
        Forajido.GetComponent<Animator>().SetBool("Entrada", true);
    }
    public void ClickTutorial()
    {
        PlayerPrefs.SetInt("TutorialFirstShoot2Players", 1);
        Tutorial.SetActive(false);
    }
    /// <summary>
    /// Zero scale hides the target, and disabling its Button blocks more clicks, so each target
    /// adds at most one to its team's count. Player1 scores for blue, and Player2 for red.
    /// </summary>
    public void ClickDisparoAzul1()
    {
        ContadorAzul = ContadorAzul + 1;
        Player1.transform.localScale = new Vector3(0f, 0f, 0f);
        Player1.GetComponent<Button>().enabled = false;
    }
    public void ClickDisparoRojo1()
    {
        ContadorRojo = ContadorRojo + 1;
        Player2.transform.localScale = new Vector3(0f, 0f, 0f);
        Player2.GetComponent<Button>().enabled = false;
    }
    /// <summary>
    /// Each ready handler hides its button and clears its flag for Update to poll.
    /// </summary>
    public void ClickRojo1()
    {
        RojoBoton1.SetActive(false);
        Rojo1 = false;
    }
    public void ClickAzul1()
    {
        AzulBoton1.SetActive(false);
        Azul1 = false;
    }
    /// <summary>
    /// Every scene change sets the fade trigger and loads one second later in a coroutine.
    /// </summary>
    public void ClickRestart()
    {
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
    /// <summary>
    /// The losing side's Wasted banner appears 4.5 s after the win; each winner method starts the
    /// opposite colour's banner.
    /// </summary>
    IEnumerator AparecerWastedRojo()
    {
        yield return new WaitForSeconds(4.5f);
        WastedRojo.SetActive(true);
    }
    IEnumerator AparecerWastedAzul()
    {
        yield return new WaitForSeconds(4.5f);
        WastedAzul.SetActive(true);
    }
    /// <summary>
    /// Hides both targets and shows the blue banner and the money bag; the winner sound follows at
    /// 3 s and red's Wasted banner at 4.5 s.
    /// </summary>
    public void CartelWinnerAzul()
    {
        StartCoroutine("SonidoGanadorPlay");
        Player1.SetActive(false);
        Player2.SetActive(false);
        WinAzul.SetActive(true);
        StartCoroutine("AparecerWastedRojo");
        SacoDollar.SetActive(true);
        SacoDollar.GetComponent<Animator>().SetBool("EntradaSaco", true);
        PanelWin.GetComponent<Animator>().SetBool("EntradaPanelWin", true);
    }
    public void CartelWinnerRojo()
    {
        StartCoroutine("SonidoGanadorPlay");
        Player1.SetActive(false);
        Player2.SetActive(false);
        WinRojo.SetActive(true);
        StartCoroutine("AparecerWastedAzul");
        EstrellaSheriff.SetActive(true);
        EstrellaSheriff.GetComponent<Animator>().SetBool("EntradaEstrella", true);
        PanelWin.GetComponent<Animator>().SetBool("EntradaPanelWin", true);
    }
    /// <summary>
    /// At 2 s the shot effect shown by Bangs at 0.3 s is destroyed, and then the death animation
    /// starts.
    /// </summary>
    IEnumerator MuerteForajido()
    {
        yield return new WaitForSeconds(2f);
        Destroy(BangForajido.gameObject);
        Forajido.GetComponent<Animator>().SetBool("Muerte", true);
    }
    IEnumerator MuerteSheriff()
    {
        yield return new WaitForSeconds(2f);
        Destroy(BangSheriff.gameObject);
        Sheriff.GetComponent<Animator>().SetBool("Muerte", true);
    }
    /// <summary>
    /// Three seconds after the win, the background music stops and SonidoWinner on SonidoGanador is
    /// enabled.
    /// </summary>
    IEnumerator SonidoGanadorPlay()
    {
        yield return new WaitForSeconds(3f);
        SonidoFondo.Stop();
        SonidoGanador.GetComponent<SonidoWinner>().enabled = true;
    }
    /// <summary>
    /// Both shot effects are activated together 0.3 s after the round is decided.
    /// </summary>
    IEnumerator Bangs()
    {
        yield return new WaitForSeconds(0.3f);
        BangSheriff.SetActive(true);
        BangForajido.SetActive(true);
        BangSheriff.GetComponent<Animator>().SetBool("Bang", true);
        BangForajido.GetComponent<Animator>().SetBool("Bang", true);
    }
    IEnumerator SceneRestart()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("FirstShoot2Players");
    }
    IEnumerator SceneSelectPlayers()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("SelectPlayersScene");
    }
    /// <summary>
    /// Both Escape and ClickSelectGame lead here, to SelectGame2Players.
    /// </summary>
    IEnumerator SceneSelectGame()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("SelectGame2Players");
    }
}
