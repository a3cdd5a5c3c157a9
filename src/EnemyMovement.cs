using UnityEngine;

/// <summary>
/// This class has no behaviour; its fields are only set in the inspector.
/// </summary>
public class EnemyMovement : MonoBehaviour
{
    public int x;
    public int y;
    public GameObject enimy;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
