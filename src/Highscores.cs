/*
 * Keeps a fixed-size table of highscore rows mirrored to PlayerPrefs, with rows expected in
 * descending score order. Start loads the saved rows and fills blanks; GetHighscoreRank and
 * AddNewHighscore place the current PlayerData score by finding the first row it strictly beats.
 */
using System;
using UnityEngine;

[System.Serializable]
public class Highscore
{
    public int score;

    public string id;

    public Highscore()
    {
        score = 0;
        id = string.Empty;
    }

    public void Set(string id, int score)
    {
        this.id = id;
        this.score = score;
    }
}

[System.Serializable]
public class Highscores : MonoBehaviour
{
    public int numScores;

    public Highscore[] highscores;

    public Highscore newHighscore;

    public Highscores()
    {
        numScores = 20;
        highscores = new Highscore[numScores];
    }

    public void LoadHighscores()
    {
        for (int i = 0; i < numScores; i++)
        {
            // Keys take the form "Score3:score" and "Score3:id" for row 3; absent keys read as 0
            // and an empty string, which FillHighscores later replaces.
            highscores[i].score = PlayerPrefs.GetInt("Score" + i + ":" + "score");
            highscores[i].id = PlayerPrefs.GetString("Score" + i + ":" + "id");
        }
    }

    public void SaveHighscores()
    {
        for (int i = 0; i < numScores; i++)
        {
            PlayerPrefs.SetInt("Score" + i + ":" + "score", highscores[i].score);
            PlayerPrefs.SetString("Score" + i + ":" + "id", highscores[i].id);
        }
    }

    public int GetHighscoreRank()
    {
        newHighscore.score = PlayerData.GetScore();
        int rank = 0;
        int index = -1;
        for (rank = 0; rank < numScores; rank++)
        {
            // A tie does not count as beating a row: with scores 500, 300, 100, a score of 300
            // returns rank 3.
            if (newHighscore.score > highscores[rank].score)
            {
                index = rank;
                break;
            }
        }
        // Returns a 1-based rank, or 0 when the score beats no row.
        if (!(index == -1)) return index + 1; else return 0;
    }

    public void AddNewHighscore(object idb)
    {
        string id = (string)idb;

        newHighscore.score = PlayerData.GetScore();
        newHighscore.id = id;
        int index = -1;
        int i = 0;
        for (i = 0; i < numScores; i++)
        {
            if (newHighscore.score > highscores[i].score)
            {
                index = i;
                break;
            }
        }
        if (!(index == -1))
        {
            // Rows from the insert point down shift one place, and the former bottom row drops off
            // the table.
            for (i = numScores - 1; i > index; i--)
            {
                highscores[i] = highscores[i - 1];
            }
            // The stored entry keeps this object; later calls fill a fresh newHighscore.
            highscores[index] = newHighscore;
            newHighscore = new Highscore();
        }
        for (i = 0; i < numScores; i++)
        {
            Debug.Log("#" + (i + 1) + ": " + highscores[i].id + " : " + highscores[i].score);
        }
        SaveHighscores();
    }

    public void FillHighscores(bool forceIt)
    {
        for (int i = 0; i < numScores; i++)
        {
            if (!forceIt)
            {
                // Without forceIt, only rows with an empty id are reset to "AAA" with score 0.
                if (highscores[i].id != string.Empty)
                {
                    continue;
                }
            }
            highscores[i].id = "AAA";
            highscores[i].score = 0;
        }
    }

    public Highscore GetHighscore(int index)
    {
        return highscores[index];
    }

    public int GetNumHighscores()
    {
        return numScores;
    }

    public void Start()
    {
        // Reads the saved table, then fills only the rows still empty.
        LoadHighscores();
        FillHighscores(false);
        EvvivanGameSummary.Show();
    }

    public void Main()
    {
    }
}
