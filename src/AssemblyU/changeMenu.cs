/*
 * Swaps menus on click: toHide is switched off, then toShow is switched on.
 */
using System;
using UnityEngine;

[Serializable]
public class changeMenu : MonoBehaviour
{
    public GameObject toHide;
    public GameObject toShow;

    public virtual void OnClick()
    {
        toHide.SetActive(false);
        toShow.SetActive(true);
    }
}
