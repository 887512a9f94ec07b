/*
 * Sends "shot" to "Nur HD", so its Movement fires a bullet.
 */
using System;
using UnityEngine;

[Serializable]
public class inputSHot : MonoBehaviour
{
	public virtual void onShot()
	{
		GameObject.Find("Nur HD").SendMessage("shot");
	}
}
