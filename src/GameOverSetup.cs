/*
 * On Start, computes the bonuses, shows the game summary, then sets the next map location to
 * Beach1.
 */
using UnityEngine;

[System.Serializable]
public class GameOverSetup : MonoBehaviour
{
    public GameOverSetup()
    {
    }

    public void Start()
    {
        PlayerData.CalculateBonuses();
        EvvivanGameSummary.Show();
        PlayerData.nextMapLocation = MapLocation.Beach1;
    }

    public void Main()
    {
    }
}
