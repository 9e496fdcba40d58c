using UnityEngine;

/// <summary>
/// Places the target at a random spot when the scene starts.
/// </summary>
public class Player2FirstShoot : MonoBehaviour
{
    public float x;
    public float y;
    public Vector2 pos;

    public GameObject ManagerGame;

    // Start is called before the first frame update
    void Start()
    {
        // The integer overload excludes its max, so x is 460..539 and y is 60..389.
        x = Random.Range(460, 540);
        y = Random.Range(60, 390);

        pos = new Vector3(x, y);

        transform.position = pos;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
