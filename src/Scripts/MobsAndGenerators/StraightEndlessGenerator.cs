/*
 * Lays copies of a road segment end to end along z ahead of the player and destroys those left
 * behind. The first copy starts one length behind the player's position at Start. Copies are added
 * until they reach five lengths ahead, and each is dropped once its start lies two lengths behind
 * the player.
 */
using UnityEngine;
using System.Collections.Generic;

public class StraightEndlessGenerator : MonoBehaviour {
    public GameObject segmentPrefab;
    public float segmentLength = 40.0f;
    public int segmentsAhead = 5;
    Queue<GameObject> segments = new Queue<GameObject>();
    float nextZ;

    // The road is 32 wide and centred on x = 0: its left half is the opposite lanes.
    public static float XTrack(float x)
    {
        return x + 16.0f;
    }

    void Start()
    {
        nextZ = GameManager.instance.playerTransform.position.z - segmentLength;
    }

    void Update()
    {
        float playerZ = GameManager.instance.playerTransform.position.z;
        while (nextZ < playerZ + segmentsAhead * segmentLength)
        {
            segments.Enqueue(Instantiate(segmentPrefab, Vector3.forward * nextZ, Quaternion.identity) as GameObject);
            nextZ += segmentLength;
        }
        while (segments.Peek().transform.position.z + 2 * segmentLength < playerZ)
        {
            Destroy(segments.Dequeue());
        }
    }
}
