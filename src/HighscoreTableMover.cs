/*
 * Starts the table 360 units above its placed local position and tweens it back down over 10
 * seconds, passing -1 as the loop argument.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(Tweener))]
public class HighscoreTableMover : MonoBehaviour
{
    private Tweener tweener;

    public HighscoreTableMover()
    {
    }

    public void Start()
    {
        tweener = (Tweener)GetComponent(typeof(Tweener));
        var spos = transform.localPosition;
        transform.localPosition = spos + new Vector3(0, 360, 0);
        tweener.isLocal = true;
        tweener.MoveToLoop(spos, 10, Ease.InOutSin, -1);
    }

    public void Main()
    {
    }
}
