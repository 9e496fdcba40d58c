using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Audio;
using Random = UnityEngine.Random;

/// <summary>
/// One instance serves one spawn point, so every DisparoPlayerN fires from the same spawn; the four
/// timers only differ by which method the button calls.
/// </summary>
public class InstanciarBalas : MonoBehaviour


{
	public float directionspeed;
	public float distancia;

	public Rigidbody2D bala;

	public Transform spawn;

	public float espera;

	public float disparo;

	public float recargadisparoPlayer1;
	public float recargadisparoPlayer2;
	public float recargadisparoPlayer3;
	public float recargadisparoPlayer4;

	void Start()
    {
		// permitir que el player pueda disparar al iniciar la escena

		recargadisparoPlayer1 = 3;

		recargadisparoPlayer2 = 3;

		recargadisparoPlayer3 = 3;

		recargadisparoPlayer4 = 3;



	}

	// Update is called once per frame
	void Update()
    {
		// Timers grow without bound between shots; only their reaching 3 matters.
		recargadisparoPlayer1 = recargadisparoPlayer1 + Time.deltaTime;
		recargadisparoPlayer2 = recargadisparoPlayer2 + Time.deltaTime;
		recargadisparoPlayer3 = recargadisparoPlayer3 + Time.deltaTime;
		recargadisparoPlayer4 = recargadisparoPlayer4 + Time.deltaTime;

	}

	public void DisparoPlayer1()
	{
		// versión cañón :)
		if (recargadisparoPlayer1 >= 3f)
		{
			// Shells leave along the spawn's negative x axis, so the prefab and pivot must face
			// that way.
			Vector2 direccion = spawn.right * -1; // dirección que tendrá el disparo

			var proyectil = Instantiate(
				bala,
				spawn.position,
				spawn.rotation
			);

			// A single impulse-like push of 200 units; the shell then coasts under physics.
			proyectil.AddForce(direccion * 200); // aplico la fuerza a la dirección del disparo

			// recarga de disparo de cada 3 segundos para cada player
			recargadisparoPlayer1 = 0;

		}
	}

	public void DisparoPlayer2()
	{
		if (recargadisparoPlayer2 >= 3f)
		{
			Vector2 direccion = spawn.right * -1; // dirección que tendrá el disparo

			var proyectil = Instantiate(
				bala,
				spawn.position,
				spawn.rotation
			);

			proyectil.AddForce(direccion * 200); // aplico la fuerza a la dirección del disparo

			// recarga de disparo de cada 3 segundos para cada player
			recargadisparoPlayer2 = 0;
			
		}
	}
	public void DisparoPlayer3()
	{
		if (recargadisparoPlayer3 >= 3f)
		{
			Vector2 direccion = spawn.right * -1; // dirección que tendrá el disparo

			var proyectil = Instantiate(
				bala,
				spawn.position,
				spawn.rotation
			);

			proyectil.AddForce(direccion * 200); // aplico la fuerza a la dirección del disparo

			// recarga de disparo de cada 3 segundos para cada player
			recargadisparoPlayer3 = 0;
			
		}
	}
	public void DisparoPlayer4()
	{
		if (recargadisparoPlayer4 >= 3f)
		{
			Vector2 direccion = spawn.right * -1; // dirección que tendrá el disparo

			var proyectil = Instantiate(
				bala,
				spawn.position,
				spawn.rotation
			);

			proyectil.AddForce(direccion * 200); // aplico la fuerza a la dirección del disparo

			// recarga de disparo de cada 3 segundos para cada player
			recargadisparoPlayer4 = 0;

		}
	}
}
