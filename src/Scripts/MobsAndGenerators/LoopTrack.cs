/*
 * Scrolls a looping object forward and makes this object drift and sway. The loop object's z
 * advances by speed per physics step and wraps at 40; this object wobbles around its starting x
 * and y using sine and cosine of time.
 */
using UnityEngine;

public class LoopTrack : MonoBehaviour {
	public float speed = 1.0f;
	public Transform loopObject;
    float starty;
    float startx;
    void Start()
    {
        starty = transform.position.y;
        startx = transform.position.x;
    }
	void FixedUpdate () {
		
		
		// Wraps z, e.g. 39.9 + 0.2 gives 0.1; with negative speed, C# % keeps the sign and z goes
		// negative.
		loopObject.position = loopObject.position.x * Vector3.right + loopObject.position.y * Vector3.up + (speed * Time.fixedDeltaTime + loopObject.position.z) % 40.0f * Vector3.forward;

        transform.position = (starty + Mathf.Sin(Time.time) * 0.4f) * Vector3.up + Vector3.right * (startx + Mathf.Cos(Time.time * 0.75f) * 0.7f) + Vector3.forward * transform.position.z;
        transform.Rotate(transform.forward, Mathf.Sin(Time.time * 0.5f) * 0.1f);
	}
}
