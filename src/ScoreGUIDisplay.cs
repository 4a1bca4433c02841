/*
 * Each frame shows the game's total score with digit grouping, e.g. 1234567 as "1,234,567" in an
 * English culture.
 */
using UnityEngine;

[System.Serializable]
public class ScoreGUIDisplay : MonoBehaviour
{
    private TextMesh textMesh;

    public ScoreGUIDisplay()
    {
    }

    public void Awake()
    {
        textMesh = (TextMesh)GetComponent(typeof(TextMesh));
    }

    public void Update()
    {
        // Hides itself while a demo is recorded.
        if (PlayerData.recordDemo) renderer.enabled = false;
        textMesh.text = string.Format("{0:#,0}", ScoreKeeper.instance.scoresGame.total);
    }

    public void Main()
    {
    }
}
