/*
 * Each frame writes PlayerData.timeLeft between pre and post, so the text tracks the remaining
 * time without any change notification.
 */
using System;
using UnityEngine;

[System.Serializable]
public class TimeTextTotal : MonoBehaviour
{
    public string pre;

    public string post;

    private TextMesh textMesh;

    public TimeTextTotal()
    {
        pre = String.Empty;
        post = String.Empty;
    }

    public void Awake()
    {
        textMesh = (TextMesh)GetComponent(typeof(TextMesh));
    }

    public void Update()
    {
        textMesh.text = pre + PlayerData.timeLeft + post;
    }

    public void Main()
    {
    }
}
