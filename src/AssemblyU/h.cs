/*
 * Once Main starts the repeat, spawnObj is cloned at this object's pose every time seconds, with
 * the first clone after time seconds.
 */
using System;
using UnityEngine;

[Serializable]
public class h : MonoBehaviour
{
	public GameObject spawnObj;

	public int time;

	public virtual void spawn()
	{
		UnityEngine.Object.Instantiate(spawnObj, base.gameObject.transform.position, base.gameObject.transform.rotation);
	}

	public virtual void Main()
	{
		InvokeRepeating("spawn", time, time);
	}
}
