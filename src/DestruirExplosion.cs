using UnityEngine;

public class DestruirExplosion : MonoBehaviour

{

	// Start is called before the first frame update
	void Start()
    {
		
    }

    // Update is called once per frame
    void Update()
    {
		
		
			// Re-issued every frame, but the object still disappears about 0.4 seconds after it
			// first updates.
			Destroy(gameObject, 0.4f);
			
		



	}
}
