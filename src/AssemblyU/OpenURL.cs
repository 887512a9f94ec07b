/*
 * Opens the url field through Application.OpenURL whenever Open is invoked.
 */
using System;
using UnityEngine;

[Serializable]
public class OpenURL : MonoBehaviour
{
    public string url;

    public virtual void Open()
    {
        Application.OpenURL(url);
    }
}
