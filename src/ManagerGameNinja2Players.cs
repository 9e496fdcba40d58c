using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ManagerGameNinja2Players : MonoBehaviour
{
    public Animator PanelFundido;
    public GameObject RojoBoton;
    public GameObject AzulBoton;
    public GameObject Play;

    public bool EmpezarCuenta;
    public bool InstanciarShurikens;

    public Text CuentaText;
    public float Cuenta;

    public GameObject Player1;
    public GameObject Player4;

    public GameObject PanelWin1;
    public GameObject PanelWin2;
    public GameObject Panel1WinPlayer1;
    public GameObject Panel1WinPlayer4;
    public GameObject Panel2WinPlayer1;
    public GameObject Panel2WinPlayer4;

    public GameObject Gafas;

    public GameObject PanelOscuridad;

    public GameObject Tutorial;

    public Animator PuertaAbajoDer;
    public Animator PuertaArribaIzq;

    public Animator EntradaPlayer1;
    public Animator EntradaPlayer4;

    public AudioSource SonidoPlay;
    public AudioSource SonidoFondo;

    public GameObject SonidoGanador;

    private bool Azul = true;
    private bool Rojo = true;

    // Start is called before the first frame update
    void Start()
    {
        PanelFundido.SetBool("FundidoTrans", true);

        Screen.orientation = ScreenOrientation.LandscapeLeft;
        Cuenta = 4;
        CuentaText.enabled = false;
        SonidoFondo.volume = 0;

        if(PlayerPrefs.GetInt("TutorialNinja2Players") == 1)
        {
            Tutorial.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Rojo == false && Azul == false)
        {
            Play.SetActive(true);
        }

        if (EmpezarCuenta == true)
        {
            Play.SetActive(false);

            PuertaAbajoDer.SetBool("Abrir", true);
            PuertaArribaIzq.SetBool("Abrir", true);

            EntradaPlayer1.SetBool("Entrada1Players2", true);
            EntradaPlayer4.SetBool("Entrada4", true);

            CuentaText.enabled = true;
            Cuenta -= 0.02f;

            CuentaText.text = ((int)Cuenta).ToString();

            PanelOscuridad.SetActive(false);
        }

        if(Cuenta >= 1)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                PanelFundido.SetBool("Fundido", true);
                StartCoroutine("SceneSelectGame");
                
                #if UNITY_ANDROID
                       Handheld.Vibrate();
                #endif
            }
        }

        if (Cuenta <= 1)
        {
            CuentaText.enabled = false;
            EntradaPlayer1.GetComponent<Animator>().enabled = false;
            EntradaPlayer4.GetComponent<Animator>().enabled = false;
            SonidoFondo.volume = 1;

        }

        CondicionesWin();
    }

    void CondicionesWin()
    {
        if (Player1.activeSelf == false && Player4.activeSelf == true)
        {
            SonidoFondo.Stop();

            Panel1WinPlayer4.SetActive(true);
            Panel2WinPlayer4.SetActive(true);

            PanelWin1.SetActive(true);
            PanelWin2.SetActive(true);

            PanelWin1.GetComponent<Animator>().SetBool("AnimationWin1", true);
            PanelWin2.GetComponent<Animator>().SetBool("AnimationWin2", true);

            Gafas.GetComponent<Animator>().SetBool("Gafas2Players", true);
            Debug.Log("WIN P4");

            InstanciarShurikens = false;

            SonidoGanador.GetComponent<SonidoWinner>().enabled = true;
        }

        if (Player4.activeSelf == false && Player1.activeSelf == true)
        {
            SonidoFondo.Stop();

            Panel1WinPlayer1.SetActive(true);
            Panel2WinPlayer1.SetActive(true);

            PanelWin1.SetActive(true);
            PanelWin2.SetActive(true);

            PanelWin1.GetComponent<Animator>().SetBool("AnimationWin1", true);
            PanelWin2.GetComponent<Animator>().SetBool("AnimationWin2", true);

            Gafas.GetComponent<Animator>().SetBool("Gafas2Players", true);
            Debug.Log("WIN P1");

            InstanciarShurikens = false;

            SonidoGanador.GetComponent<SonidoWinner>().enabled = true;
        }
    }
    public void ClickPlay()
    {
        EmpezarCuenta = true;
        InstanciarShurikens = true;

        SonidoPlay.Play();
        SonidoFondo.Play();
    }

    public void ClickTutorial()
    {
        PlayerPrefs.SetInt("TutorialNinja2Players",1);
        Tutorial.SetActive(false);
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

    IEnumerator SceneRestart()
    {
        yield return new WaitForSeconds(1.0f);
        SceneManager.LoadScene("NinjaDodge2Players");
    }

    IEnumerator SceneSelectPlayers()
    {
        yield return new WaitForSeconds(1.0f);
        SceneManager.LoadScene("SelectPlayersScene");
    }

    IEnumerator SceneSelectGame()
    {
        yield return new WaitForSeconds(1.0f);
        SceneManager.LoadScene("SelectGame2Players");
    }
}
