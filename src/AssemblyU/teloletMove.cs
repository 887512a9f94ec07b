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
		float x = base.transform.position.x - 10f * Time.deltaTime;
		Vector3 position = base.transform.position;
		position.x = x;
		base.transform.position = position;
	}
}
