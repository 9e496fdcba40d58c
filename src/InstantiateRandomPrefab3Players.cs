/*
 * Spawns one prefab picked at random from Prefabs at this object's position, at most once every
 * 0.9 seconds. It does so only while the ManagerTapTap3Players on the same object has Cuenta at
 * most 1.2 and Tiempo at least 0.1.
 */
using System.Collections.Generic;
using UnityEngine;

public class InstantiateRandomPrefab3Players : MonoBehaviour
{
    private float TiempoEspera;
    private float Instanciar;

    public List<GameObject> Prefabs=new List<GameObject>();
    # region Start/Update
    // Start is called before the first frame update
    void Start()
    {
        TiempoEspera = 0.9f;
        Instanciar = 0;
    }
    // Update is called once per frame
    void Update()
    {
        if(GetComponent<ManagerTapTap3Players>().Cuenta <= 1.2f && GetComponent<ManagerTapTap3Players>().Tiempo >= 0.1f)
        {
            RandomPrefab();
        }
    }
    # endregion


    void RandomPrefab()
    {
        
        if(Time.time> Instanciar)
        {
            // A spawn at Time.time 4.0 sets the next allowed spawn to 4.9.
            Instanciar = Time.time + TiempoEspera;
            // Prefabs needs at least one entry, since the int overload picks an index from 0 to
            // Count − 1.
            GameObject Aleatorio = Prefabs[Random.Range(0, Prefabs.Count)];
            Instantiate(Aleatorio, transform.position, Quaternion.identity);
        }
        
    }


}
