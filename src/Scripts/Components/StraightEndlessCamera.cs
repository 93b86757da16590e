/*
 * Follows a rigidbody along z only, keeping the z gap it had at Start, while x and y stay where
 * they are.
 */
using UnityEngine;

public class StraightEndlessCamera : SingletonBehaviour<StraightEndlessCamera> {
    public Rigidbody target;
    float distance;

    void Start()
    {
        distance = target.position.z - transform.position.z;
    }

    void LateUpdate()
    {
        Vector3 position = transform.position;
        position.z = target.position.z - distance;
        transform.position = position;
    }
}
