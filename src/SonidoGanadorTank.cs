using UnityEngine;

/// <summary>
/// Plays the winner sound when first enabled; the manager enables it at the win.
/// </summary>
public class SonidoGanadorTank : MonoBehaviour
{
	public AudioSource SonidoGanador;


	void Start()
	{
		SonidoGanador.Play();
	}

	// Update is called once per frame
	void Update()
	{

	}
}
