/*
 * Exits the application through Application.Quit when onQuit is invoked.
 */
using System;
using UnityEngine;

[Serializable]
public class Quit : MonoBehaviour
{
	public virtual void onQuit()
	{
		Application.Quit();
	}
}
