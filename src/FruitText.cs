/*
 * Shows the player's count of one fruit type as pre + count + post, registering with Messenger
 * under the "player" key and re-reading the count in RefreshText.
 */
using UnityEngine;

[System.Serializable]
public class FruitText : MonoBehaviour
{
    public Fruit fruit;

    public string pre;

    public string post;

    public TextMesh textMesh;

    public FruitText()
    {
        fruit = Fruit.Apple;
        pre = "x ";
        post = string.Empty;
    }

    public void Awake()
    {
        textMesh = (TextMesh)GetComponent(typeof(TextMesh));
    }

    public void Start()
    {
        Messenger mess = Messenger.instance;

        mess.Listen("player", this);
        RefreshText();
    }

    public void _PlayerCollectFruit(MessagePlayerCollectFruit msg)
    {
        RefreshText();
    }

    public void RefreshText()
    {
        // With the defaults and three apples the text reads "x 3"; nothing is written when no
        // TextMesh was found.
        if (textMesh) textMesh.text = pre + PlayerData.GetNumFruits(fruit) + post;
    }

    public void Main()
    {
    }
}
