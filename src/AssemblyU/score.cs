/*
 * Shows kill count r in both texts and runs a meter on ngamokBar. plus adds 1 and plusplus adds 3,
 * and each fills the bar by 0.01 outside ngamok mode. A full bar turns on afterburner and swaps
 * cube's material until the bar drains to zero. GO shows death and freezes time.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class score : MonoBehaviour
{
	public Text scoreOBJ;

	public Text finalScor;

	public int r;

	public GameObject death;

	public Slider ngamokBar;

	public bool isNgamok;

	public Material ngamokMat;

	public Material normalMat;

	public GameObject cube;

	public GameObject afterburner;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		scoreOBJ.text = string.Empty + r;
		finalScor.text = string.Empty + r;
		if (!(ngamokBar.value < 1f) && !isNgamok)
		{
			isNgamok = true;
			afterburner.SetActive(true);
			cube.GetComponent<Renderer>().material = ngamokMat;
		}
		if (isNgamok)
		{
			// The bar drains 0.1 per second, so a full bar lasts about ten seconds.
			ngamokBar.value -= 0.1f * Time.deltaTime;
			if (!(ngamokBar.value > 0f))
			{
				isNgamok = false;
				afterburner.SetActive(false);
				cube.GetComponent<Renderer>().material = normalMat;
			}
		}
	}

	public virtual void plus()
	{
		if (!isNgamok)
			ngamokBar.value += 0.01f;
		r++;
	}

	public virtual void plusplus()
	{
		if (!isNgamok)
			ngamokBar.value += 0.01f;
		r += 3;
	}

	public virtual void GO()
	{
		death.SetActive(true);
		Time.timeScale = 0f;
	}
}
