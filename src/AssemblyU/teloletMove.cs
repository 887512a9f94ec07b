/*
 * Slides the object along negative x at 10 units per second and destroys it after ten seconds,
 * about 100 units later.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class teloletMove : MonoBehaviour
{
	public virtual IEnumerator Start()
	{
		yield return new WaitForSeconds(10f);
		DestroyObject(base.gameObject);
	}

	public virtual void Update()
	{
		Vector3 position = base.transform.position;
		position.x -= 10f * Time.deltaTime;
		base.transform.position = position;
	}
}
