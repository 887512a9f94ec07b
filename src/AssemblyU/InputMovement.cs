/*
 * Links one on-screen button to the Movement component of "Nur HD". pressed and notpressed set
 * buttonHeld, and Update copies that flag each frame into moveLeft or moveRight, as chosen by
 * right.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

[Serializable]
public class InputMovement : MonoBehaviour
{
	private GameObject chara;

	public bool buttonHeld;

	public bool right;

	public virtual void pressed(BaseEventData eventData)
	{
		buttonHeld = true;
	}

	public virtual void notpressed(BaseEventData eventData)
	{
		buttonHeld = false;
	}

	public virtual void Update()
	{
		chara = GameObject.Find("Nur HD");
		// Each instance drives only one direction.
		if (!right)
		{
			if (buttonHeld)
				((Movement)chara.GetComponent(typeof(Movement))).moveLeft = true;
			else
				((Movement)chara.GetComponent(typeof(Movement))).moveLeft = false;
		}
		if (right)
		{
			if (buttonHeld)
				((Movement)chara.GetComponent(typeof(Movement))).moveRight = true;
			else
				((Movement)chara.GetComponent(typeof(Movement))).moveRight = false;
		}
	}
}
