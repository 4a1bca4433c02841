/*
 * Each frame, renders one table row as a two-digit rank, the stored id and the score, reading the
 * entry at index from Highscores.
 */
using UnityEngine;

[System.Serializable]
public class HighscoreEntryText : MonoBehaviour
{
    public Highscores highscores;

    public int index;

    private TextMesh textMesh;

    public HighscoreEntryText()
    {
        index = 0;
    }

    public void Start()
    {
        textMesh = (TextMesh)GetComponent(typeof(TextMesh));
    }

    public void Update()
    {
        Highscore score = highscores.GetHighscore(index);
        string rank = null;
        // Concatenating onto null yields an empty string, so index 0 becomes "01" and index 9
        // becomes "10".
        if (index + 1 < 10) rank = (rank + "0");
        rank = (rank + (index + 1));
        rank = (rank + (" " + score.id + " " + score.score));
        textMesh.text = rank;
    }

    public void Main()
    {
    }
}
