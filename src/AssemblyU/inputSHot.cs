using System;
using UnityEngine;

[Serializable]
public class inputSHot : MonoBehaviour
{
	public virtual void onShot()
	{
		GameObject gameObject = GameObject.Find("Nur HD");
		gameObject.SendMessage("shot");
	}
}
