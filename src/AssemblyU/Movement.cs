/*
 * Moves the player sideways through a CharacterController, using A/D or the moveLeft/moveRight
 * flags, and applies a fixed downward gravity. It pins z at 0.79 and fires bullet from aim on F or
 * on a "shot" message. LateUpdate turns the body toward the last direction: yaw 90 for right, 270
 * for left.
 */
using System;
using UnityEngine;

[Serializable]
public class Movement : MonoBehaviour
{
	public float speed;

	public int damping = 10;

	public bool right;

	public Rigidbody bullet;

	public Transform aim;

	public float gravity;

	public bool moveLeft;

	public bool moveRight;

	public bool isIdle = true;

	public virtual void Start()
	{
		Time.timeScale = 1f;
	}

	public virtual void Update()
	{
		CharacterController characterController = (CharacterController)base.gameObject.GetComponent(typeof(CharacterController));
		// Gravity acts as a constant speed and does not build up as acceleration.
		characterController.Move(Vector3.up * -gravity * Time.deltaTime);
		Vector3 position = base.transform.position;
		// This holds the character on the z = 0.79 plane that bullet also uses.
		position.z = 0.79f;
		base.transform.position = position;
		GetComponent<Animation>()["walk"].speed = 2f;
		// Left wins when both directions are active, because D is only checked in the else branch.
		if (UnityEngine.Input.GetKey(KeyCode.A) || moveLeft)
		{
			right = false;
			characterController.Move(Vector3.right * -speed * Time.deltaTime);
			GetComponent<Animation>().CrossFade("walk");
		}
		else if (UnityEngine.Input.GetKey(KeyCode.D) || moveRight)
		{
			right = true;
			characterController.Move(Vector3.right * speed * Time.deltaTime);
			GetComponent<Animation>().CrossFade("walk");
		}
		else
			GetComponent<Animation>().Play("idle");
		if (UnityEngine.Input.GetKeyDown(KeyCode.F))
		{
			shot();
		}
	}

	public virtual void LateUpdate()
	{
		Quaternion rotation = base.transform.rotation;
		Quaternion toLeft = Quaternion.Euler(0f, 270f, 0f);
		Quaternion toRight = Quaternion.Euler(0f, 90f, 0f);
		if (right)
		{
			// The blend fraction is deltaTime*damping: at 60 fps with damping 10, about 17% of the
			// remaining angle closes per frame.
			base.transform.rotation = Quaternion.Slerp(rotation, toRight, Time.deltaTime * damping);
		}
		else if (!right)
		{
			base.transform.rotation = Quaternion.Slerp(rotation, toLeft, Time.deltaTime * damping);
		}
	}

	public virtual void shot()
	{
		UnityEngine.Object.Instantiate(bullet, aim.position, aim.rotation);
	}
}
