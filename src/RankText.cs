/*
 * For the first few frames, counted by updates, shows the current score's table rank as "#n", or
 * "N/A" when it beats no row.
 */
using UnityEngine;

[System.Serializable]
public class RankText : MonoBehaviour
{
    public string pre;

    public string post;

    public Highscores highscores;

    public int updates;

    private TextMesh textMesh;

    public RankText()
    {
        pre = string.Empty;
        post = string.Empty;
        updates = 3;
    }

    public void Start()
    {
        textMesh = (TextMesh)GetComponent(typeof(TextMesh));
    }

    public void Update()
    {
        if (updates > 0)
        {
            int index = highscores.GetHighscoreRank();
            if (!(index < 1)) textMesh.text = "#" + highscores.GetHighscoreRank(); else textMesh.text = "N/A";
            // After three updates by default, the text keeps its last value.
            updates--;
        }
    }

    public void Main()
    {
    }
}
