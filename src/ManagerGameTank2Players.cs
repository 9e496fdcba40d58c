/*
 * Runs a two-tank match in phases. Both color buttons must be pressed before Play appears. Play
 * starts a per-frame countdown and the tanks' entry animation. When the countdown reaches 1, the
 * fire buttons and turret rotation are switched on. Cuenta is the shared clock: it keeps falling
 * below zero during the fight, and the plane and cloud animations are timed from those negative
 * values. Each frame CondicionesWin checks which tank object is still active; with one left, it
 * shows the win panel and sets Cuenta to 5. The menu buttons fade out and load another scene after
 * one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Audio;
using Random = UnityEngine.Random;

public class ManagerGameTank2Players : MonoBehaviour


{
	public Animator PanelFundido;

	public GameObject VerdeBoton;
	public GameObject RojoBoton;
	public GameObject Play;

	public GameObject Player2Boton;
	public GameObject Player4Boton;

	public GameObject Player2;
	public GameObject Player4;

	public GameObject PivotePlayer2;
	public GameObject PivotePlayer4;

	/// <summary>
	/// Set only by ClickPlay and cleared by a win. While it is true, Cuenta drops every frame.
	/// </summary>
	public bool EmpezarCuenta;
	public Text CuentaText;

	/// <summary>
	/// Starts at 4. At 0.02 per frame it reaches 1 after 150 frames, and then goes on into negative
	/// values.
	/// </summary>
	public float Cuenta;

	public GameObject PanelWin;
	public GameObject ImagenWinPlayer2;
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

	public GameObject BocadilloTanqueVerdeRecarga;
	public GameObject BocadilloTanqueRojoRecarga;

	/// <summary>
	/// Holds 1 or 2, because the int overload of Random.Range excludes its upper bound.
	/// </summary>
	public int SelectAnimAvion;
	public int SelectAvion;

	public GameObject ParticulasTanqueVerde;
	public GameObject ParticulasTanqueRojo;
	

	//sonidos

	public AudioSource SonidoEntradaTanques;
	public AudioSource SonidoFondo;
	public GameObject SonidoGanador;
	public AudioSource SonidoAvion;



	/// <summary>
	/// Cleared by ClickVerde and ClickRojo. Play can appear only after both are false.
	/// </summary>
	bool Verde = true;
	bool Rojo = true;


	

	// Start is called before the first frame update
	void Start()
    {
		
		PanelFundido.SetBool("FundidoTrans", true);

		Screen.orientation = ScreenOrientation.LandscapeLeft; //testeo horizontal juego

		Cuenta = 4;
		CuentaText.enabled = false;

		// GetInt returns 0 when the key is missing, so the tutorial stays visible until
		// ClickTutorial stores 1.
		if (PlayerPrefs.GetInt("TutorialTank2Players") == 1)
		{

			Tutorial.SetActive(false);
			
		}

	}
		

    // Update is called once per frame
    void Update()
    {
		// The Cuenta <= 4 check keeps Play hidden after a win, because CondicionesWin raises
		// Cuenta to 5.
		if (Verde == false && Rojo == false && Cuenta <= 4)
		{
			Play.SetActive(true);
	
		}

		// This block runs after the one above, so in a counting frame Play ends up inactive. The
		// 0.02 step is per frame and is not scaled by Time.deltaTime.
		if (EmpezarCuenta == true)
		{
			Play.SetActive(false);
			ParticulasTanqueVerde.SetActive(true);
			ParticulasTanqueRojo.SetActive(true);
			CuentaText.enabled = true;
			Cuenta-= 0.02f;
			// The int cast truncates, so a Cuenta of 3.98 shows as 3.
			CuentaText.text = ((int)Cuenta).ToString();
			PanelOscuridad.SetActive(false);
			
			
		}

		// Escape only works before the fight starts or after a win, when Cuenta is 5 again.
		if (Cuenta >= 1 && Input.GetKeyDown(KeyCode.Escape))
		{
			PanelFundido.SetBool("Fundido", true);
			StartCoroutine("SceneSelectGame");

			Handheld.Vibrate();

		}
		// This stays true on every frame from 1 downward, so these calls repeat each frame for the
		// whole fight.
		if (Cuenta <= 1)
		{
			CuentaText.enabled = false;
			Player2Boton.SetActive(true);
			Player4Boton.SetActive(true);

			PivotePlayer2.GetComponent<Animator>().SetBool("iniciorotacion", true);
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
		Player2.GetComponent<Animator>().SetBool("entrada", true);
		Player4.GetComponent<Animator>().SetBool("entrada", true);
	}

	/// <summary>
	/// If both tanks are inactive, neither branch runs. Once a branch matches, it runs again every
	/// frame, because nothing here changes the tanks' active state.
	/// </summary>
	void CondicionesWin()
	{
		if (Player2.activeSelf == false && Player4.activeSelf == true)
		{
			BocadilloTanqueRojoRecarga.SetActive(false);
			Cuenta = 5;
			EmpezarCuenta = false;
			Player2Boton.SetActive(false);
			Player4Boton.SetActive(false);
			PanelWin.GetComponent<Animator>().SetBool("WinPlayer", true);
			ImagenWinPlayer4.SetActive(true);
			SonidoGanador.GetComponent<SonidoGanadorTank>().enabled = true;
			SonidoFondo.Stop();

			
		}
		if (Player4.activeSelf == false && Player2.activeSelf == true)
		{
			BocadilloTanqueVerdeRecarga.SetActive(false);
			Cuenta = 5;
			EmpezarCuenta = false;
			Player2Boton.SetActive(false);
			Player4Boton.SetActive(false);
			PanelWin.GetComponent<Animator>().SetBool("WinPlayer", true);
			ImagenWinPlayer2.SetActive(true);
			SonidoGanador.GetComponent<SonidoGanadorTank>().enabled = true;
			SonidoFondo.Stop();


		}


	}

	void AnimacionAvion()
	{
		// The bounds are drawn again on every call, so the window edges shift from frame to frame.
		// While Cuenta is inside a window, the plane receives a new direction, 1 or 2, on each
		// frame.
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

	void AnimacionNubes()
	{
		// The clouds have no lower bound. Once Cuenta passes the drawn threshold, the flag is set
		// again on every later frame.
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
	/// Only sets the flag. The countdown itself advances in Update.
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

		// The stored value makes Start hide the tutorial the next time this scene loads.
		PlayerPrefs.SetInt("TutorialTank2Players", 1);

		Tutorial.SetActive(false);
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
	public void ClickRestart()
	{
		PanelFundido.SetBool("Fundido", true);
		// A coroutine started by name is looked up at run time, so renaming SceneRestart breaks
		// this call without a compile error.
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
	/// Waits one second of scaled time after the Fundido trigger is set, then replaces the current
	/// scene.
	/// </summary>
	IEnumerator SceneRestart()
	{
		yield return new WaitForSeconds(1);

		SceneManager.LoadScene("TankWar2Players", LoadSceneMode.Single);
	}
	IEnumerator SceneSelectPlayers()
	{
		yield return new WaitForSeconds(1);

		SceneManager.LoadScene("SelectPlayersScene", LoadSceneMode.Single);
	}
	IEnumerator SceneSelectGame()
	{
		yield return new WaitForSeconds(1);

		SceneManager.LoadScene("SelectGame2Players", LoadSceneMode.Single);
	}
}
