/*
 * Holds two materials and a cube reference, with no behaviour.
 */
using System;
using UnityEngine;

[Serializable]
public class Ngamok : MonoBehaviour
{
	public Material nMat;
	public Material ngamokMat;
	public GameObject cube;

}
