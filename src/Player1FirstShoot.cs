using UnityEngine;

/// <summary>
/// Places the target at a random spot when the scene starts.
/// </summary>
public class Player1FirstShoot : MonoBehaviour
{
    public float x;
    public float y;
    public Vector2 pos;

    public GameObject ManagerGame;

    // Start is called before the first frame update
    void Start()
    {
        // The integer overload excludes its upper bound, so x falls in 250..344 and y in 60..389.
        x = Random.Range(250, 345);
        y = Random.Range(60, 390);

        pos = new Vector3(x, y);

        transform.position = pos;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
