using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class EnemyNico : MonoBehaviour
{
	public GameObject ragdoll;

	public bool dead;

	public GameObject skor;

	public virtual void Start()
	{
		ragdoll.SetActive(false);
	}

	public virtual void Update()
	{
		Transform transform = GameObject.Find("Nur HD").transform;
		NavMeshAgent navMeshAgent = (NavMeshAgent)base.gameObject.GetComponent(typeof(NavMeshAgent));
		float num = Vector3.Distance(base.transform.position, transform.position);
		skor = GameObject.Find("scoreScript");
		if (!dead)
		{
			GetComponent<Animation>()["walk"].speed = 3f;
			GetComponent<Animation>().Play("walk");
			navMeshAgent.SetDestination(transform.position);
		}
		if (!(num >= 1f) && !dead)
		{
			skor.SendMessage("GO");
		}
	}

	public virtual void OnCollisionEnter(Collision jeff)
	{
		if (jeff.gameObject.tag == "bullet")
		{
			StartCoroutine(Death());
		}
	}

	public virtual void OnTriggerEnter(Collider jeff)
	{
		if (jeff.gameObject.tag == "afterburner")
		{
			StartCoroutine(Death());
		}
	}

	public virtual IEnumerator Death()
	{
		skor = GameObject.Find("scoreScript");
		ragdoll.SetActive(true);
		dead = true;
		DestroyObject(base.gameObject.GetComponent(typeof(CharacterController)));
		((NavMeshAgent)base.gameObject.GetComponent(typeof(NavMeshAgent))).enabled = false;
		skor.SendMessage("plusplus");
		yield return new WaitForSeconds(5f);
		DestroyObject(base.gameObject);
	}
}
