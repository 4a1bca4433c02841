/*
 * Waits for the final name slot to report done, then fades the fader in over two seconds and
 * streams the "Highscores" level.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class HighscoreNameEntryTrigger : MonoBehaviour
{
    public HighscoreNameEntry last;

    public Transform fader;

    private bool triggered;

    public HighscoreNameEntryTrigger()
    {
        triggered = false;
    }

    public void Update()
    {
        if (last.done && !triggered) StartCoroutine_Auto(GoOut());
    }

    public IEnumerator GoOut()
    {
        // Set before the wait so Update does not start a second coroutine on later frames.
        triggered = true;
        Tweener fadeTweener = (Tweener)fader.GetComponent(typeof(Tweener));
        if (fadeTweener) fadeTweener.alpha.MoveFromTo(0, 1, 2, Ease.OutSin);
        yield return new WaitForSeconds(2);
        Global.use.StartCoroutine_Auto(Global.use.StreamLevel("Highscores"));
    }

    public void Main()
    {
    }
}
