/*
 * Runs the four-player tank match from setup to result. Each of the four colour buttons must be
 * pressed before Play appears. Play starts the tanks' entrance and a countdown, and once the
 * countdown passes 1 the fire buttons and turret rotation are switched on. Cuenta is the shared
 * clock: it falls by 0.02 each frame from 4 and keeps falling below zero during the fight, so the
 * plane and cloud animations can trigger at later thresholds. CondicionesWin checks every frame
 * which tank objects are still active; when exactly one remains, it shows that tank's win image
 * and parks Cuenta at 5, which halts the countdown effects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine;

public class ManagerGameTank4Players : MonoBehaviour
{

    /// <summary>
    /// Fade overlay animator. Start sets its FundidoTrans bool, and Fundido is set one second
    /// before every scene load.
    /// </summary>
    public Animator PanelFundido;

    /// <summary>
    /// Colour buttons that each hide themselves when pressed; Play appears only after all four are
    /// gone (see the private flags below).
    /// </summary>
    public GameObject AmarilloBoton;
    public GameObject VerdeBoton;
    public GameObject RojoBoton;
    public GameObject AzulBoton;
    /// <summary>
    /// Shown by Update while every colour flag is false and Cuenta is at most 4, and hidden again
    /// on each frame that EmpezarCuenta is true.
    /// </summary>
    public GameObject Play;
    /// <summary>
    /// Fire buttons, shown once Cuenta drops to 1 or below and hidden by every win branch in
    /// CondicionesWin.
    /// </summary>
    public GameObject Player1Boton;

    public GameObject Player2Boton;

    public GameObject Player3Boton;

    public GameObject Player4Boton;

    /// <summary>
    /// Tank objects. Their active state is all CondicionesWin reads to pick a winner, and each
    /// Player script deactivates its own object when its life reaches zero.
    /// </summary>
    public GameObject Player1;
    public GameObject Player2;
    public GameObject Player3;
    public GameObject Player4;

    /// <summary>
    /// Turret pivots whose animators get iniciorotacion once the countdown has finished.
    /// </summary>
    public GameObject PivotePlayer1;
    public GameObject PivotePlayer2;
    public GameObject PivotePlayer3;
    public GameObject PivotePlayer4;

    public GameObject CañonPlayer1;

    /// <summary>
    /// Set by ClickPlay and cleared by a win; while it is true, Update lowers Cuenta every frame.
    /// </summary>
    public bool EmpezarCuenta;

    public Text CuentaText;
    /// <summary>
    /// Countdown and match clock. It starts at 4 and drops 0.02 per frame while EmpezarCuenta
    /// holds, so it reaches 1 after about 150 frames (3 / 0.02). It then keeps going negative, and
    /// the plane and cloud thresholds are measured on that negative scale. A win pins it at 5.
    /// </summary>
    public float Cuenta;

    /// <summary>
    /// Win panel animated through WinPlayer; the matching branch of CondicionesWin switches on one
    /// image per player.
    /// </summary>
    public GameObject PanelWin;
    public GameObject ImagenWinPlayer1;
    public GameObject ImagenWinPlayer2;
    public GameObject ImagenWinPlayer3;
    public GameObject ImagenWinPlayer4;

    public GameObject PanelOscuridad;

    /// <summary>
    /// Hidden at Start when the TutorialTank4Players preference is 1, which ClickTutorial writes.
    /// </summary>
    public GameObject Tutorial;

    public GameObject AvionAbajo;
    public GameObject AvionArriba;
    public GameObject AvionDer;
    public GameObject AvionIzq;

    public GameObject NubeArribaDer;
    public GameObject NubeArribaIzq;

    public GameObject NubeAbajoDer;
    public GameObject NubeAbajoIzq;

    /// <summary>
    /// Reload bubbles. A win hides only the winner's bubble, because each losing tank's script
    /// already hid its own when its life ran out.
    /// </summary>
    public GameObject BocadilloTanqueAzulRecarga;
    public GameObject BocadilloTanqueVerdeRecarga;
    public GameObject BocadilloTanqueAmarilloRecarga;
    public GameObject BocadilloTanqueRojoRecarga;

    /// <summary>
    /// Last direction value passed to a plane animator: 1 or 2, from Random.Range(1, 3), whose
    /// integer upper bound is exclusive.
    /// </summary>
    public int SelectAnimAvion;

    public int SelectAvion;

    /// <summary>
    /// Tank particle effects, switched on each frame of the countdown.
    /// </summary>
    public GameObject ParticulasTanqueAzul;
    public GameObject ParticulasTanqueVerde;
    public GameObject ParticulasTanqueAmarillo;
    public GameObject ParticulasTanqueRojo;

    public AudioSource SonidoEntradaTanques;
    public AudioSource SonidoFondo;
    /// <summary>
    /// Holds a SonidoGanadorTank component that a win enables. Its Start plays the winner sound,
    /// and Unity runs Start only once per component, so re-enabling it every frame after a win does
    /// not restart the sound.
    /// </summary>
    public GameObject SonidoGanador;
    public AudioSource SonidoAvion;

    /// <summary>
    /// Per-colour flags cleared by the four colour click handlers; all must be false before Play is
    /// shown. Nothing here sets them back, so they return to true only when the scene reloads.
    /// </summary>
    private bool Amarillo = true;
    private bool Verde = true;
    private bool Azul = true;
    private bool Rojo = true;

    void Start()
    {
        PanelFundido.SetBool("FundidoTrans", true);

        Screen.orientation = ScreenOrientation.LandscapeLeft;

        // Sits exactly on the Cuenta <= 4 gate in Update, so Play can appear; a win later sets 5
        // to close that gate.
        Cuenta = 4;

        CuentaText.enabled = false;

        // GetInt returns 0 for a missing key, so the tutorial shows until ClickTutorial has stored
        // 1.
        if (PlayerPrefs.GetInt("TutorialTank4Players") == 1)
        {

            Tutorial.SetActive(false);

        }

    }


    void Update()
    {
        // This show-check runs before the EmpezarCuenta block, which hides Play again later in the
        // same frame, so Play stays hidden once the countdown has started.
        if (Amarillo == false && Verde == false && Rojo == false && Azul == false && Cuenta <= 4)
        {

           Play.SetActive(true);

        }

        if (EmpezarCuenta == true)
        {

            Play.SetActive(false);

            ParticulasTanqueAzul.SetActive(true);
            ParticulasTanqueVerde.SetActive(true);
            ParticulasTanqueAmarillo.SetActive(true);
            ParticulasTanqueRojo.SetActive(true);

            CuentaText.enabled = true;
            // The label shows the truncated value, so 3.98 displays as 3; the digits 3, 2 and 1
            // appear before the label is hidden at 1.
            Cuenta -= 0.02f;
            CuentaText.text = ((int)Cuenta).ToString();

            PanelOscuridad.SetActive(false);
        }

        // Escape leaves the game only while Cuenta is at least 1: before the fight, and after a
        // win (Cuenta 5), but not once the fight has pushed it below 1.
        if (Cuenta >= 1 && Input.GetKeyDown(KeyCode.Escape))
        {

            PanelFundido.SetBool("Fundido", true);

            StartCoroutine("SceneSelectGame");

            Handheld.Vibrate();
        }

        // Runs on every frame of the fight, repeating these calls. A win sets Cuenta to 5, which
        // ends this block, while CondicionesWin hides the fire buttons.
        if (Cuenta <= 1)
        {
            CuentaText.enabled = false;
            Player1Boton.SetActive(true);
            Player2Boton.SetActive(true);
            Player3Boton.SetActive(true);
            Player4Boton.SetActive(true);


            PivotePlayer1.GetComponent<Animator>().SetBool("iniciorotacion", true);
            PivotePlayer2.GetComponent<Animator>().SetBool("iniciorotacion", true);
            PivotePlayer3.GetComponent<Animator>().SetBool("iniciorotacion", true);
            PivotePlayer4.GetComponent<Animator>().SetBool("iniciorotacion", true);

            SonidoEntradaTanques.Stop();

            SonidoFondo.volume = 1;


        }

        // Called every frame regardless of state; they act only once Cuenta is well below zero.
        AnimacionAvion();

        AnimacionNubes();
        CondicionesWin();
    }

    void EntradaTanques()
    {
        Player1.GetComponent<Animator>().SetBool("entrada", true);
        Player2.GetComponent<Animator>().SetBool("entrada", true);
        Player3.GetComponent<Animator>().SetBool("entrada", true);
        Player4.GetComponent<Animator>().SetBool("entrada", true);
    }

    /// <summary>
    /// Checks the four one-survivor cases. Each branch turns off all fire buttons, shows that
    /// player's win image, stops the background music, enables the winner sound, and freezes the
    /// clock with Cuenta 5 and EmpezarCuenta false. Because the tanks' states no longer change, the
    /// matching branch runs again every frame. If more than one tank or none is active, nothing
    /// happens.
    /// </summary>
    void CondicionesWin()
    {
        //GANA PLAYER4

        if (Player1.activeSelf == false && Player2.activeSelf == false &&
        Player3.activeSelf == false && Player4.activeSelf == true)
        {

            BocadilloTanqueRojoRecarga.SetActive(false);

            // 5 is above both the Play gate (4) and the fight gate (1), so neither Play nor the
            // fire buttons come back.
            Cuenta = 5;

            EmpezarCuenta = false;

            Player1Boton.SetActive(false);
            Player2Boton.SetActive(false);
            Player3Boton.SetActive(false);
            Player4Boton.SetActive(false);

            PanelWin.GetComponent<Animator>().SetBool("WinPlayer", true);
            ImagenWinPlayer4.SetActive(true);

            SonidoGanador.GetComponent<SonidoGanadorTank>().enabled = true;



            SonidoFondo.Stop();

        }

        //GANA PLAYER3

        if (Player1.activeSelf == false && Player2.activeSelf == false &&
        Player4.activeSelf == false && Player3.activeSelf == true)
        {

            BocadilloTanqueAmarilloRecarga.SetActive(false);

            Cuenta = 5;

            EmpezarCuenta = false;

            Player1Boton.SetActive(false);
            Player2Boton.SetActive(false);
            Player3Boton.SetActive(false);
            Player4Boton.SetActive(false);

            PanelWin.GetComponent<Animator>().SetBool("WinPlayer", true);
            ImagenWinPlayer3.SetActive(true);

            SonidoGanador.GetComponent<SonidoGanadorTank>().enabled = true;

            SonidoFondo.Stop();

        }

        //GANA PLAYER2

        if (Player1.activeSelf == false && Player3.activeSelf == false &&
        Player4.activeSelf == false && Player2.activeSelf == true)
        {


            BocadilloTanqueVerdeRecarga.SetActive(false);

            Cuenta = 5;

            EmpezarCuenta = false;

            Player1Boton.SetActive(false);
            Player2Boton.SetActive(false);
            Player3Boton.SetActive(false);
            Player4Boton.SetActive(false);

            PanelWin.GetComponent<Animator>().SetBool("WinPlayer", true);
            ImagenWinPlayer2.SetActive(true);

            SonidoGanador.GetComponent<SonidoGanadorTank>().enabled = true;

            SonidoFondo.Stop();

        }

        //GANA PLAYER1



        if (Player2.activeSelf == false && Player3.activeSelf == false &&
        Player4.activeSelf == false && Player1.activeSelf == true)
        {
            BocadilloTanqueAzulRecarga.SetActive(false);

            Cuenta = 5;

            EmpezarCuenta = false;

            Player1Boton.SetActive(false);
            Player2Boton.SetActive(false);
            Player3Boton.SetActive(false);
            Player4Boton.SetActive(false);

            PanelWin.GetComponent<Animator>().SetBool("WinPlayer", true);
            ImagenWinPlayer1.SetActive(true);

            SonidoGanador.GetComponent<SonidoGanadorTank>().enabled = true;

            SonidoFondo.Stop();

        }
    }

    /// <summary>
    /// Each plane gets a direction when Cuenta lies between two bounds drawn at random every frame,
    /// so the trigger moment varies from match to match. SetInteger is repeated on each frame
    /// Cuenta sits inside the window, each time with a freshly drawn 1 or 2. The four windows sit
    /// at successively lower Cuenta values: lower, upper, right and then left plane.
    /// </summary>
    void AnimacionAvion()
    {
        if (Cuenta <= Random.Range(-5f, -10f) && Cuenta >= Random.Range(-10f, -15f))
        {

            SelectAnimAvion = Random.Range(1, 3);

            AvionAbajo.GetComponent<Animator>().SetInteger("DireccionAvionAbajo", SelectAnimAvion);



        }

        if (Cuenta <= Random.Range(-20f, -25f) && Cuenta >= Random.Range(-25f, -30f))
        {
            SelectAnimAvion = Random.Range(1, 3);

            AvionArriba.GetComponent<Animator>().SetInteger("DireccionAvionArriba", SelectAnimAvion);



        }

        if (Cuenta <= Random.Range(-35f, -40f) && Cuenta >= Random.Range(-40f, -45f))
        {

            SelectAnimAvion = Random.Range(1, 3);

            AvionDer.GetComponent<Animator>().SetInteger("DireccionAvionDer", SelectAnimAvion);



        }

        if (Cuenta <= Random.Range(-50f, -55f) && Cuenta >= Random.Range(-55f, -60f))
        {

            SelectAnimAvion = Random.Range(1, 3);

            AvionIzq.GetComponent<Animator>().SetInteger("DireccionAvionIzq", SelectAnimAvion);



        }
    }

    /// <summary>
    /// Each cloud starts moving once Cuenta falls below a threshold redrawn every frame. movimiento
    /// is only ever set to true, so a triggered cloud keeps moving. The thresholds are spaced about
    /// 10 units of Cuenta apart, roughly 500 frames at 0.02 per frame.
    /// </summary>
    void AnimacionNubes()
    {

        if (Cuenta <= Random.Range(-10f, -15f))
        {
            NubeArribaDer.GetComponent<Animator>().SetBool("movimiento", true);


        }

        if (Cuenta <= Random.Range(-20f, -25f))
        {

            NubeAbajoIzq.GetComponent<Animator>().SetBool("movimiento", true);

        }

        if (Cuenta <= Random.Range(-30f, -35f))
        {

            NubeAbajoDer.GetComponent<Animator>().SetBool("movimiento", true);
        }

        if (Cuenta <= Random.Range(-40f, -45f))
        {
            NubeArribaIzq.GetComponent<Animator>().SetBool("movimiento", true);



        }
    }


    /// <summary>
    /// Starts the countdown, the tanks' entrance animations and both sounds; Update hides Play on
    /// the same frame.
    /// </summary>
    public void ClickPlay()
    {
        EmpezarCuenta = true;

        EntradaTanques();

        SonidoEntradaTanques.Play();
        SonidoFondo.Play();

    }

    public void ClickTutorial()
    {
        // Stored so that Start hides the tutorial on later loads as well.
        PlayerPrefs.SetInt("TutorialTank4Players", 1);
        Tutorial.SetActive(false);

    }

    /// <summary>
    /// Each colour handler hides its button and clears its flag; Update shows Play when all four
    /// are cleared.
    /// </summary>
    public void ClickAmarillo()
    {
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



    /// <summary>
    /// Each scene-change handler starts the fade and lets a coroutine load the target scene one
    /// second later, after the fade has had that second to play.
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
    /// Scenes are loaded by name, so these strings must match scenes included in the build.
    /// </summary>
    IEnumerator SceneRestart()
    {
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene("TankWar4Players");
    }

    IEnumerator SceneSelectPlayers()
    {
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene("SelectPlayersScene");
    }

    IEnumerator SceneSelectGame()
    {
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene("SelectGame4Players");
    }

}
