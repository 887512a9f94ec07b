/*
 * Sets timeScale back to 1, which score.GO sets to 0, before loading level.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadLevel : MonoBehaviour
{
	public string level;

	public virtual void OnLoad()
	{
		Time.timeScale = 1f;
		Application.LoadLevel(level);
	}
}
