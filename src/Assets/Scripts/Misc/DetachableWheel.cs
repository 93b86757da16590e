/*
 * Lets a wheel fly off its vehicle. DetachWheel unparents it, and one physics step later a
 * coroutine gives it a light Rigidbody with the passed velocity, a spin, and an upward push away
 * from the parent remembered in Start. The wheel is then destroyed after two seconds.
 */
using UnityEngine;
using System.Collections;

public class DetachableWheel : MonoBehaviour
{
	MeshCollider meshCollider;
	Transform truck;
	
	void Start()
	{
		meshCollider = (MeshCollider)transform.GetComponentInChildren(typeof(MeshCollider));
		meshCollider.enabled = false;
		truck = transform.parent;
	}
	
	public void DetachWheel(Vector3 velocity)
	{
		transform.parent = null;
		
		StartCoroutine(AddRigid(velocity));
	}
	
	IEnumerator AddRigid(Vector3 velocity)
	{
		yield return new WaitForFixedUpdate();
		
		gameObject.AddComponent<Rigidbody>();
		rigidbody.mass /= 5;
		rigidbody.velocity = velocity;
		rigidbody.AddTorque(Vector3.up + Vector3.right*2);
		rigidbody.AddForce((GnatMisc.Project(transform.position - truck.position, Vector3.right).normalized + Vector3.up), ForceMode.Impulse);
		
		yield return new WaitForSeconds(2f);
		Destroy(gameObject);
	}
	
	public void ActivateCollider()
	{
		meshCollider.enabled = true;
	}
}
