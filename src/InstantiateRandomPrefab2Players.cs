/*
 * Spawns a random entry of Prefabs at this position every 0.9 seconds, while the
 * ManagerTapTap2Players on this same object has Cuenta at most 1.2 and Tiempo at least 0.1.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class InstantiateRandomPrefab2Players : MonoBehaviour 
{
	
	private float TiempoEspera;
	private float Instanciar;
	
	public List<GameObject> Prefabs = new List<GameObject>();
	
	void Start ()
	{
		TiempoEspera = 0.9f;
		Instanciar = 0f;
	}
	
	void Update ()
	{
		if (GetComponent<ManagerTapTap2Players>().Cuenta <= 1.2f && GetComponent<ManagerTapTap2Players>().Tiempo >= 0.1f) { //Condición de los prefabs.
			
			RandomPrefab();
		
		}
	}
	
	private void RandomPrefab()
	{
		if(Time.time > Instanciar)
		{
			// Time.time is scaled, so at timeScale 0.4 the 0.9-second gap lasts 2.25 real seconds.
			Instanciar = Time.time + TiempoEspera;
			
			GameObject RandomPrefabs = Prefabs[UnityEngine.Random.Range(0, Prefabs.Count)]; //Hacemos aleatorios los prefabs.
			
		
			Instantiate (RandomPrefabs, transform.position, Quaternion.identity); //Instancio los prefabs.
		
		
		}
	}
}
