/*
 * Turns a rigidbody about its own up axis at speed degrees per second.
 */
using UnityEngine;

public class PhysicRotator : MonoBehaviour
{
	private Rigidbody rb;
	public float speed = 10.0f;

	void Start()
	{
		rb = GetComponent<Rigidbody>();
	}

	void Update()
	{

	}

	void FixedUpdate()
	{
		Quaternion rotation = Quaternion.Euler(Vector3.up * speed * Time.deltaTime);
		// Multiplying on the right applies the turn in local space.
		rb.MoveRotation(rb.rotation * rotation);
	}
}
