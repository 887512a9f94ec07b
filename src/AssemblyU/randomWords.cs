/*
 * Shows one of twenty strings set in the inspector in textObj. SetRandom picks value from 1 to 20,
 * and Update writes the matching word every frame. Main schedules SetRandom every four seconds,
 * with the first call after four seconds.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class randomWords : MonoBehaviour
{
	/// <summary>
	/// A value of 0 or anything outside 1–20 leaves the text unchanged; it is 0 until the first
	/// SetRandom call.
	/// </summary>
	public int value;

	public Text textObj;

	public string word1;

	public string word2;

	public string word3;

	public string word4;

	public string word5;

	public string word6;

	public string word7;

	public string word8;

	public string word9;

	public string word10;

	public string word11;

	public string word12;

	public string word13;

	public string word14;

	public string word15;

	public string word16;

	public string word17;

	public string word18;

	public string word19;

	public string word20;

	public virtual void Update()
	{
		if (value == 1)
			textObj.text = string.Empty + word1;
		if (value == 2)
			textObj.text = string.Empty + word2;
		if (value == 3)
			textObj.text = string.Empty + word3;
		if (value == 4)
			textObj.text = string.Empty + word4;
		if (value == 5)
			textObj.text = string.Empty + word5;
		if (value == 6)
			textObj.text = string.Empty + word6;
		if (value == 7)
			textObj.text = string.Empty + word7;
		if (value == 8)
			textObj.text = string.Empty + word8;
		if (value == 9)
			textObj.text = string.Empty + word9;
		if (value == 10)
			textObj.text = string.Empty + word10;
		if (value == 11)
			textObj.text = string.Empty + word11;
		if (value == 12)
			textObj.text = string.Empty + word12;
		if (value == 13)
			textObj.text = string.Empty + word13;
		if (value == 14)
			textObj.text = string.Empty + word14;
		if (value == 15)
			textObj.text = string.Empty + word15;
		if (value == 16)
			textObj.text = string.Empty + word16;
		if (value == 17)
			textObj.text = string.Empty + word17;
		if (value == 18)
			textObj.text = string.Empty + word18;
		if (value == 19)
			textObj.text = string.Empty + word19;
		if (value == 20)
			textObj.text = string.Empty + word20;
	}

	public virtual void SetRandom()
	{
		// The int overload of Random.Range excludes its upper bound, so 21 gives 1 to 20, one per
		// word field.
		value = UnityEngine.Random.Range(1, 21);
	}

	public virtual void Main()
	{
		InvokeRepeating("SetRandom", 4f, 4f);
	}

}
