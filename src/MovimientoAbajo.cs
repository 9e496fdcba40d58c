/*
 * Moves the object down at 3.1 world units per scaled second while the tagged manager's Tiempo is
 * at least 1, and destroys the object when it enters a trigger tagged DestruirPrefab.
 */
using UnityEngine;

public class MovimientoAbajo : MonoBehaviour
{

    //PARAMETROS------------
    public GameObject ManagerGame;

    // Use this for initialization
    void Start()
    {
        ManagerGame = GameObject.FindGameObjectWithTag("ManagerGameTag");
    }

    // Update is called once per frame
    void Update()
    {
        if (ManagerGame.GetComponent<ManagerTapTap4Players>().Tiempo >= 1)
        {
            transform.Translate(Vector3.down * Time.deltaTime * 3.1f);
        }
            
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "DestruirPrefab")
        {
            Destroy(gameObject);
        }
    }
}
