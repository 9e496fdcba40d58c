using UnityEngine;

public class DestruirSurikens : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    /// <summary>
    /// Any star touching this trigger is destroyed; other tags are ignored.
    /// </summary>
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Suriken")
        {
            Destroy(col.gameObject);
        }
    }
}
