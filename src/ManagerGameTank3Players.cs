/*
 * Controls a three-tank match for Player1, Player3 and Player4. The amarillo, rojo and azul
 * buttons must all be pressed before Play is offered. Play starts the entry animation and a
 * countdown that is stepped by frame. When the countdown reaches 1, the fire buttons and pivot
 * rotation for all three tanks are switched on. Cuenta acts as the match clock: below zero it
 * schedules the plane and cloud animations. CondicionesWin declares a winner only when exactly one
 * of the three tank objects is still active. The menu handlers trigger the fade and load the
 * target scene after one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Audio;
using Random = UnityEngine.Random;

public class ManagerGameTank3Players : MonoBehaviour


{
	public Animator PanelFundido;

	public GameObject AmarilloBoton;
	public GameObject RojoBoton;
	public GameObject AzulBoton;
	public GameObject Play;

	public GameObject Player1Boton;
	public GameObject Player3Boton;
	public GameObject Player4Boton;

	public GameObject Player1;
	public GameObject Player3;
	public GameObject Player4;

	public GameObject PivotePlayer1;
	public GameObject PivotePlayer3;
	public GameObject PivotePlayer4;

	public GameObject CañonPlayer1;
	

	/// <summary>
	/// Set by ClickPlay and reset by CondicionesWin. While it is true, Cuenta falls by 0.02 each
	/// frame.
	/// </summary>
	public bool EmpezarCuenta;
	public Text CuentaText;

	/// <summary>
	/// Starts at 4 and crosses 1 after 150 counting frames. A win sets it to 5, which stops both
	/// the Play check and the fight-start block.
	/// </summary>
	public float Cuenta;

	public GameObject PanelWin;
	public GameObject ImagenWinPlayer1;
	public GameObject ImagenWinPlayer3;
	public GameObject ImagenWinPlayer4;

	public GameObject PanelOscuridad;

	public GameObject Tutorial;

	public GameObject AvionAbajo;
	public GameObject AvionArriba;
	public GameObject AvionDer;
	public GameObject AvionIzq;

	public GameObject NubeArribaDer;
	public GameObject NubeArribaIzq;
	public GameObject NubeAbajoDer;
	public GameObject NubeAbajoIzq;

	public GameObject BocadilloAzulRecarga;
	public GameObject BocadilloAmarilloRecarga;
	public GameObject BocadilloRojoRecarga;

	/// <summary>
	/// Random.Range(1, 3) on ints gives 1 or 2, and that value selects the plane animation.
	/// </summary>
	public int SelectAnimAvion;
	public int SelectAvion;

	public GameObject ParticulasTanqueAzul;
	public GameObject ParticulasTanqueAmarillo;
	public GameObject ParticulasTanqueRojo;


	//sonidos

	public AudioSource SonidoEntradaTanques;
	public AudioSource SonidoFondo;
	public GameObject SonidoGanador;
	public AudioSource SonidoAvion;



	/// <summary>
	/// Each flag is cleared by its own click handler. Play needs all three cleared.
	/// </summary>
	bool Amarillo = true;
	bool Azul = true;
	bool Rojo = true;


	

	// Start is called before the first frame update
	void Start()
    {
		
		PanelFundido.SetBool("FundidoTrans", true);

		Screen.orientation = ScreenOrientation.LandscapeLeft; //testeo horizontal juego

		Cuenta = 4;
		CuentaText.enabled = false;

		// A missing key reads as 0, which keeps the tutorial shown.
		if (PlayerPrefs.GetInt("TutorialTank3Players") == 1)
		{

			Tutorial.SetActive(false);
			
		}

	}
		

    // Update is called once per frame
    void Update()
    {
		// Requiring Cuenta <= 4 stops Play from coming back once a win has set Cuenta to 5.
		if (Amarillo == false && Rojo == false && Azul == false && Cuenta <= 4)
		{
			Play.SetActive(true);
	
		}

		// Because this follows the Play check, a frame that is counting always ends with Play
		// inactive.
		if (EmpezarCuenta == true)
		{
			Play.SetActive(false);
			ParticulasTanqueAzul.SetActive(true);
			ParticulasTanqueAmarillo.SetActive(true);
			ParticulasTanqueRojo.SetActive(true);
			CuentaText.enabled = true;
			Cuenta-= 0.02f;
			// Truncation maps 2.6 to 2. The label is turned off at 1, so the lowest number it
			// shows is 1.
			CuentaText.text = ((int)Cuenta).ToString();
			PanelOscuridad.SetActive(false);
			
			
		}

		// Escape is only accepted while Cuenta is at least 1, which means before the fight or
		// after a win.
		if (Cuenta >= 1 && Input.GetKeyDown(KeyCode.Escape))
		{
			PanelFundido.SetBool("Fundido", true);
			StartCoroutine("SceneSelectGame");

			Handheld.Vibrate();

		}
		// This repeats on every fight frame: the buttons are re-activated, the rotation flag is
		// set and the entry sound is stopped each time.
		if (Cuenta <= 1)
		{
			CuentaText.enabled = false;
			Player1Boton.SetActive(true);
			Player3Boton.SetActive(true);
			Player4Boton.SetActive(true);

			PivotePlayer1.GetComponent<Animator>().SetBool("iniciorotacion", true);
			PivotePlayer3.GetComponent<Animator>().SetBool("iniciorotacion", true);
			PivotePlayer4.GetComponent<Animator>().SetBool("iniciorotacion", true);

			SonidoEntradaTanques.Stop();
			SonidoFondo.volume = 1f;

			
		}

		AnimacionAvion();

		AnimacionNubes();

		CondicionesWin();

		
	}

	void EntradaTanques()
	{
		Player1.GetComponent<Animator>().SetBool("entrada", true);
		Player3.GetComponent<Animator>().SetBool("entrada", true);
		Player4.GetComponent<Animator>().SetBool("entrada", true);
	}

	/// <summary>
	/// Every branch requires two tanks inactive and one active. While two or three tanks are
	/// active, or none is, nothing happens. A matching branch fires again every frame.
	/// </summary>
	void CondicionesWin()
	{
		if (Player1.activeSelf == false && Player3.activeSelf == false && Player4.activeSelf == true)
		{
			// Setting Cuenta to 5 with counting off freezes the phase logic in Update. It also
			// brings the Escape shortcut back.
			Cuenta = 5;
			EmpezarCuenta = false;
			Player1Boton.SetActive(false);
			Player3Boton.SetActive(false);
			Player4Boton.SetActive(false);
			PanelWin.GetComponent<Animator>().SetBool("WinPlayer", true);
			ImagenWinPlayer4.SetActive(true);
			SonidoGanador.GetComponent<SonidoGanadorTank>().enabled = true;
			SonidoFondo.Stop();

			// All three reload bubbles are hidden whichever tank wins.
			BocadilloAmarilloRecarga.SetActive(false);
			BocadilloAzulRecarga.SetActive(false);
			BocadilloRojoRecarga.SetActive(false);
		}
		if (Player1.activeSelf == false && Player4.activeSelf == false && Player3.activeSelf == true)
		{
			Cuenta = 5;
			EmpezarCuenta = false;
			Player1Boton.SetActive(false);
			Player3Boton.SetActive(false);
			Player4Boton.SetActive(false);
			PanelWin.GetComponent<Animator>().SetBool("WinPlayer", true);
			ImagenWinPlayer3.SetActive(true);
			SonidoGanador.GetComponent<SonidoGanadorTank>().enabled = true;
			SonidoFondo.Stop();

			BocadilloAmarilloRecarga.SetActive(false);
			BocadilloAzulRecarga.SetActive(false);
			BocadilloRojoRecarga.SetActive(false);

		}
		if (Player3.activeSelf == false && Player4.activeSelf == false && Player1.activeSelf == true)
		{
			Cuenta = 5;
			EmpezarCuenta = false;
			Player1Boton.SetActive(false);
			Player3Boton.SetActive(false);
			Player4Boton.SetActive(false);
			PanelWin.GetComponent<Animator>().SetBool("WinPlayer", true);
			ImagenWinPlayer1.SetActive(true);
			SonidoGanador.GetComponent<SonidoGanadorTank>().enabled = true;
			SonidoFondo.Stop();

			BocadilloAmarilloRecarga.SetActive(false);
			BocadilloAzulRecarga.SetActive(false);
			BocadilloRojoRecarga.SetActive(false);
		}


	}

	/// <summary>
	/// Each window's limits are redrawn on every frame. A plane's direction value is therefore set
	/// repeatedly while Cuenta lies between them.
	/// </summary>
	void AnimacionAvion()
	{
		// The first window lies roughly between -5 and -15. Counting from 4 at 0.02 per frame,
		// Cuenta reaches -5 after 450 frames.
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
	/// Each cloud only needs Cuenta to fall below a random threshold, so once a cloud starts, its
	/// flag stays set.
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
	/// The countdown advances in Update from this flag. The tank entry animation and both sounds
	/// start here.
	/// </summary>
	public void ClickPlay()
	{
		
		EmpezarCuenta = true;

		EntradaTanques();

		SonidoEntradaTanques.Play();
		SonidoFondo.Play();
		
	}
	/// <summary>
	/// Saving 1 under TutorialTank3Players makes Start skip the tutorial in later loads.
	/// </summary>
	public void ClickTutorial()
	{

		PlayerPrefs.SetInt("TutorialTank3Players", 1);

		Tutorial.SetActive(false);
	}
	/// <summary>
	/// The button is hidden so the color is confirmed only once. The cleared flag counts toward
	/// showing Play.
	/// </summary>
	public void ClickAmarillo()
	{
		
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
	/// <summary>
	/// The coroutine is started by its string name, so it must match an IEnumerator method on this
	/// class.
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
	/// After one second of scaled time for the Fundido fade, this loads TankWar3Players in single
	/// mode, replacing the current scene.
	/// </summary>
	IEnumerator SceneRestart()
	{
		yield return new WaitForSeconds(1);

		SceneManager.LoadScene("TankWar3Players", LoadSceneMode.Single);
	}
	/// <summary>
	/// Goes back to SelectPlayersScene with the same one-second delay.
	/// </summary>
	IEnumerator SceneSelectPlayers()
	{
		yield return new WaitForSeconds(1);

		SceneManager.LoadScene("SelectPlayersScene", LoadSceneMode.Single);
	}
	/// <summary>
	/// This is the target of both ClickSelectGame and the Escape shortcut in Update.
	/// </summary>
	IEnumerator SceneSelectGame()
	{
		yield return new WaitForSeconds(1);

		SceneManager.LoadScene("SelectGame3Players", LoadSceneMode.Single);
	}
}
