/*
 * Writes, once at Start, the game score stored for collecting one fruit type, framed by pre and
 * post.
 */
using System;
using UnityEngine;

[System.Serializable]
public class FruitTextTotal : MonoBehaviour
{
    public Fruit fruit;

    public string pre;

    public string post;

    private TextMesh textMesh;

    public FruitTextTotal()
    {
        fruit = Fruit.Apple;
        pre = String.Empty;
        post = String.Empty;
    }

    public void Start()
    {
        textMesh = (TextMesh)GetComponent(typeof(TextMesh));
        int total = 0;
        // The key is "collect-" plus the lowercased enum name, e.g. Fruit.Apple gives
        // "collect-apple"; a null entry leaves the total at 0.
        if (ScoreKeeper.instance.scoresGame.byTypeAndVariant["collect-" + fruit.ToString().ToLower()] != null) total = (int)ScoreKeeper.instance.scoresGame.byTypeAndVariant["collect-" + fruit.ToString().ToLower()];
        textMesh.text = pre + total + post;
    }

    public void Main()
    {
    }
}
