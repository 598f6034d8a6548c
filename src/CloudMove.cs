/*
 * Slides its object along local negative x at Speed units per second.
 */
using UnityEngine;

public class CloudMove : MonoBehaviour
{
    public float Speed;
    void Start()
    {
    }

    void Update()
    {
        transform.Translate(Vector3.left * Speed * Time.deltaTime);
    }
}
