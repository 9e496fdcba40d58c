/*
 * Moves a spawned object down at 3.1 units per second while the manager's Tiempo is at least 1,
 * freezing it once the round ends, and destroys it when it enters a trigger tagged DestruirPrefab.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MovimientoAbajo3Players : MonoBehaviour
{
    public GameObject ManagerGame;

    void Start()
    {
        ManagerGame = GameObject.FindGameObjectWithTag("ManagerGameTag");
    }

    void Update()
    {
        if (ManagerGame.GetComponent<ManagerTapTap3Players>().Tiempo >= 1)
        {
            transform.Translate(Vector3.down * Time.deltaTime * 3.1f);
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "DestruirPrefab")
        {
            Destroy(gameObject);
        }
    }
}
