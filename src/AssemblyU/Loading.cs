/*
 * Fills loadBar from 0 to full in about one second, then loads levelName asynchronously.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Loading : MonoBehaviour
{
	public string levelName;

	public Image loadBar;

	public virtual void Start()
	{
		loadBar.fillAmount = 0f;
	}

	public virtual void Update()
	{
		loadBar.fillAmount += 1f * Time.deltaTime;
		if (!(loadBar.fillAmount < 1f))
		{
			StartCoroutine(loading());
			// Turning the component off stops Update, so the load starts only once.
			enabled = false;
		}
	}

	public virtual IEnumerator loading()
	{
		yield return Application.LoadLevelAsync(levelName);
	}
}
