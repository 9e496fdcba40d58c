/*
 * Runs one four-player round of a reaction duel. All four ready buttons must be pressed before
 * Play appears, and Play starts a countdown; when the countdown drops to 1, the four targets
 * appear. Each target press adds one to its team's counter and hides that target. The first team
 * to reach two triggers the shooting animations, a chain of timed coroutines and the winner panel,
 * and then disables this component. Until the countdown ends, Escape returns to game selection.
 * Restart and menu buttons set the fade trigger and load a scene one second later. Coroutines are
 * started by name, so their method names must match the strings exactly.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ManagerGameFirstShoot : MonoBehaviour
{
    /// <summary>
    /// Start sets FundidoTrans on this animator, and every scene change sets Fundido before its
    /// delayed load.
    /// </summary>
    public Animator PanelFundido;

    public GameObject RojoBoton1;
    public GameObject RojoBoton2;
    public GameObject AzulBoton1;
    public GameObject AzulBoton2;

    public GameObject Tutorial;

    public GameObject Player1;
    public GameObject Player2;
    public GameObject Player3;
    public GameObject Player4;
    public GameObject Play;
    /// <summary>
    /// Only ClickPlay sets this; while it is true, Update lowers Cuenta every frame and shows it.
    /// </summary>
    public bool EmpezarCuenta;

    public Text CuentaText;
    /// <summary>
    /// Start resets this to 4, whatever the Inspector holds. Update lowers it by 0.02 per frame, so
    /// it reaches 1 after 150 frames, and nothing stops it from falling further.
    /// </summary>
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

    /// <summary>
    /// The ClickDisparo handlers of each team increment these; a value of 2 ends the round in
    /// CondicionesWin.
    /// </summary>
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
    /// There is one ready flag per button. Each starts true and is cleared by its ClickRojo or
    /// ClickAzul handler, and Play is shown only when all four are false.
    /// </summary>
    bool Azul1 = true;
    bool Azul2 = true;
    bool Rojo1 = true;
    bool Rojo2 = true;

    void Start()
    {
        PanelFundido.SetBool("FundidoTrans", true);
        Screen.orientation = ScreenOrientation.Landscape;
        Cuenta = 4f;
        CuentaText.enabled = false;
        CamaraGrayScale.enabled = false;

        // GetInt returns 0 for a missing key, so the tutorial stays visible until ClickTutorial
        // has stored 1.
        if (PlayerPrefs.GetInt("TutorialFirstShoot4Players") == 1)
        {
            Tutorial.SetActive(false);
        }
    }

    void Update()
    {
        // This keeps activating Play every frame once all are ready. The EmpezarCuenta block below
        // deactivates it again in the same frame, so this order keeps Play hidden during the
        // countdown.
        if (!Rojo1 && !Rojo2 && !Azul1 && !Azul2)
        {
            Play.SetActive(true);
        }
        if (EmpezarCuenta)
        {
            Play.SetActive(false);
            CuentaText.enabled = true;
            // The step is per frame, not per second. Because the cast truncates, the first step
            // (3.98) already shows 3, followed later by 2 and then 1.
            Cuenta -= 0.02f;
            CuentaText.text = ((int)Cuenta).ToString();
        }
        // Escape works only while Cuenta is at least 1, that is, before the targets appear.
        if (Cuenta >= 1f && Input.GetKeyDown(KeyCode.Escape))
        {
            PanelFundido.SetBool("Fundido", true);
            StartCoroutine("SceneSelectGame");
            Handheld.Vibrate();
        }
        // This block repeats every frame after the countdown and keeps re-activating the targets.
        // CartelWinner's hiding of them lasts only because CondicionesWin then disables this
        // component and Update stops.
        if (Cuenta <= 1f)
        {
            SonidoFondo.volume = 1f;
            Player1.SetActive(true);
            Player2.SetActive(true);
            Player3.SetActive(true);
            Player4.SetActive(true);
            CuentaText.enabled = false;
            CamaraGrayScale.enabled = true;
        }
        CondicionesWin();
    }

    /// <summary>
    /// Each team has exactly two targets, so 2 is the winning count. It is checked every frame,
    /// after the countdown logic, until a team wins.
    /// </summary>
    void CondicionesWin()
    {
        if (ContadorRojo == 2)
        {
            // Both duelists play their shot animation whichever team won; only the death coroutine
            // and the winner panel differ between the two branches.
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
        if (ContadorAzul == 2)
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
    /// Apart from starting the sounds and the entrance animations, this is the only place that sets
    /// EmpezarCuenta, which starts the countdown in Update.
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
        PlayerPrefs.SetInt("TutorialFirstShoot4Players", 1);
        Tutorial.SetActive(false);
    }
    /// <summary>
    /// Each target counts once: scaling it to zero hides it, and disabling its Button stops further
    /// clicks. Player1 and Player3 count for blue, and Player2 and Player4 for red.
    /// </summary>
    public void ClickDisparoAzul1()
    {
        ContadorAzul = ContadorAzul + 1;
        Player1.transform.localScale = new Vector3(0f, 0f, 0f);
        Player1.GetComponent<Button>().enabled = false;
    }
    public void ClickDisparoAzul2()
    {
        ContadorAzul = ContadorAzul + 1;
        Player3.transform.localScale = new Vector3(0f, 0f, 0f);
        Player3.GetComponent<Button>().enabled = false;
    }
    public void ClickDisparoRojo1()
    {
        ContadorRojo = ContadorRojo + 1;
        Player2.transform.localScale = new Vector3(0f, 0f, 0f);
        Player2.GetComponent<Button>().enabled = false;
    }
    public void ClickDisparoRojo2()
    {
        ContadorRojo = ContadorRojo + 1;
        Player4.transform.localScale = new Vector3(0f, 0f, 0f);
        Player4.GetComponent<Button>().enabled = false;
    }
    /// <summary>
    /// The ready handlers only hide their button and clear a flag; Update polls the flags to show
    /// Play.
    /// </summary>
    public void ClickRojo1()
    {
        RojoBoton1.SetActive(false);
        Rojo1 = false;
    }
    public void ClickRojo2()
    {
        RojoBoton2.SetActive(false);
        Rojo2 = false;
    }
    public void ClickAzul1()
    {
        AzulBoton1.SetActive(false);
        Azul1 = false;
    }
    public void ClickAzul2()
    {
        AzulBoton2.SetActive(false);
        Azul2 = false;
    }
    /// <summary>
    /// The fade trigger is set first, and the coroutine loads the scene one second later.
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
    /// The losing team's Wasted banner appears 4.5 s after the win. CartelWinnerAzul starts the red
    /// one, and CartelWinnerRojo starts the blue one.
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
    /// Hides all four targets and shows the blue banner and the money bag. The winner sound follows
    /// at 3 s and the red Wasted banner at 4.5 s.
    /// </summary>
    public void CartelWinnerAzul()
    {
        StartCoroutine("SonidoGanadorPlay");
        Player1.SetActive(false);
        Player2.SetActive(false);
        Player3.SetActive(false);
        Player4.SetActive(false);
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
        Player3.SetActive(false);
        Player4.SetActive(false);
        WinRojo.SetActive(true);
        StartCoroutine("AparecerWastedAzul");
        EstrellaSheriff.SetActive(true);
        EstrellaSheriff.GetComponent<Animator>().SetBool("EntradaEstrella", true);
        PanelWin.GetComponent<Animator>().SetBool("EntradaPanelWin", true);
    }
    /// <summary>
    /// Two seconds after the win, the Forajido's shot effect is destroyed before its death
    /// animation starts. Bangs showed it at 0.3 s, so it is visible for about 1.7 s.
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
    /// At 3 s the background music stops and the SonidoWinner component on SonidoGanador is
    /// enabled.
    /// </summary>
    IEnumerator SonidoGanadorPlay()
    {
        yield return new WaitForSeconds(3f);
        SonidoFondo.Stop();
        SonidoGanador.GetComponent<SonidoWinner>().enabled = true;
    }
    /// <summary>
    /// Both effect objects are activated together, 0.3 s after the win, and their Bang animations
    /// start at once.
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
        SceneManager.LoadScene("FirstShoot4Players");
    }
    IEnumerator SceneSelectPlayers()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("SelectPlayersScene");
    }
    /// <summary>
    /// Escape and ClickSelectGame both end here, loading SelectGame4Players.
    /// </summary>
    IEnumerator SceneSelectGame()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("SelectGame4Players");
    }
}
