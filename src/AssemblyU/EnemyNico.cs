/*
 * Behaves like Enemy: it chases "Nur HD", sends "GO" on contact and dies from bullets or
 * afterburner. On death it sends "plusplus" instead of "plus", and score counts that as three
 * points rather than one. The ragdoll is shown on death, and the object is destroyed five seconds
 * after.
 */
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
		// The ragdoll starts hidden and is only enabled in Death.
		ragdoll.SetActive(false);
	}

	public virtual void Update()
	{
		Transform hero = GameObject.Find("Nur HD").transform;
		NavMeshAgent navMeshAgent = (NavMeshAgent)base.gameObject.GetComponent(typeof(NavMeshAgent));
		float distance = Vector3.Distance(base.transform.position, hero.position);
		skor = GameObject.Find("scoreScript");
		if (!dead)
		{
			GetComponent<Animation>()["walk"].speed = 3f;
			GetComponent<Animation>().Play("walk");
			navMeshAgent.SetDestination(hero.position);
		}
		// Contact means a distance below 1 while alive.
		if (!(distance >= 1f) && !dead)
		{
			skor.SendMessage("GO");
		}
	}

	public virtual void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.tag == "bullet")
		{
			StartCoroutine(Death());
		}
	}

	public virtual void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "afterburner")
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
		// This is the only step that differs from Enemy.Death.
		skor.SendMessage("plusplus");
		yield return new WaitForSeconds(5f);
		DestroyObject(base.gameObject);
	}
}
