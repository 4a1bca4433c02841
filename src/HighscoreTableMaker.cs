/*
 * Builds the highscore table in Awake by reusing the template row for rank 1 and cloning it for
 * each further rank, giving each row its index, parent and name.
 */
using UnityEngine;

[System.Serializable]
public class HighscoreTableMaker : MonoBehaviour
{
    public Transform scoreEntryToClone;

    public int vspace;

    public Highscores highscores;

    public Transform highscoreTableMover;

    public HighscoreTableMaker()
    {
        vspace = -25;
    }

    public void Awake()
    {
        HighscoreEntryText text = null;
        HighscoreNameEntry entry = null;
        int i = 0;
        for (i = 0; i < highscores.GetNumHighscores(); i++)
        {
            // Clones step vspace units vertically per row, so with -25 the fourth row (i = 3) sits
            // 75 units below the template.
            if (i == 0) entry = (HighscoreNameEntry)scoreEntryToClone.GetComponent(typeof(HighscoreNameEntry)); else entry = (HighscoreNameEntry)((Transform)Object.Instantiate(scoreEntryToClone, scoreEntryToClone.transform.position + new Vector3(0, vspace * i, 0), Quaternion.identity)).GetComponent(typeof(HighscoreNameEntry));
            if (entry)
            {
                text = (HighscoreEntryText)entry.GetComponent(typeof(HighscoreEntryText));
                if (text) text.index = i;
                entry.transform.parent = highscoreTableMover;
                entry.gameObject.name = "ScoreEntry";
                // Names are zero-padded to two digits, e.g. i = 0 gives "ScoreEntry01" and i = 11
                // gives "ScoreEntry12".
                if (i + 1 < 10) entry.gameObject.name = entry.gameObject.name + "0";
                entry.gameObject.name = entry.gameObject.name + (i + 1);
            }
        }
    }

    public void Main()
    {
    }
}
