/*
 * Pushes the bullet forward in its own frame every frame and keeps it on the z = 0.79 plane.
 */
using System;
using UnityEngine;

[Serializable]
public class bullet : MonoBehaviour
{
	public int speed = 10;
	public int lifetime = 3;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		bool right = ((Movement)GameObject.Find("Nur HD").GetComponent(typeof(Movement))).right;
		Vector3 position = base.transform.position;
		position.z = 0.79f;
		base.transform.position = position;
		// The force adds up each frame, so the bullet speeds up along its aim.
		GetComponent<Rigidbody>().AddRelativeForce(Vector3.forward * speed);
		// The first frame's call already removes it about 0.5 s later.
		Destroy(base.gameObject, 0.5f);
	}

	public virtual void OnCollisionEnter(Collision other)
	{
	}
}
