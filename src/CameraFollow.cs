/*
 * Centres this object on the target's x and y every frame, at z -10.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public Transform target;
    void Update()
    {

        transform.position = new Vector3(target.transform.position.x, target.transform.position.y, -10);
    }
}
