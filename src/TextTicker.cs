/*
 * Keeps a single ticker of text lines: NewTextEvent spawns a line at the start position and puts
 * it at the front, and UpdateEvents gives every line a stacked target position and an alpha
 * ceiling by its place in the list. Lines remove themselves through EventDied once their faded
 * alpha goes negative.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class TextTicker : MonoBehaviour
{
    public TextEvent textEventPrefab;

    public TextTickerAnchor tickerAnchor;

    public float scrollSpeed;

    public float fadeSpeed;

    public float fadeDelay;

    public float alphaSeekSpeed;

    public int maximumEvents;

    public int eventsBeforeFade;

    public float verticalOffset;

    public Vector3 startPosition;

    public bool isEnabled;

    private ArrayList events;

    public static TextTicker instance;

    public TextTicker()
    {
        scrollSpeed = 5f;
        fadeSpeed = 5f;
        fadeDelay = 5f;
        alphaSeekSpeed = 5f;
        maximumEvents = 5;
        eventsBeforeFade = 3;
        verticalOffset = 1f;
        startPosition = new Vector3(0f, 0f, 0f);
        isEnabled = true;
        events = new ArrayList();
    }

    public void Awake()
    {
        // A second ticker disables itself and leaves the first one as instance.
        if (instance)
        {
            Debug.Log("TextTicker already exits!", gameObject);
            enabled = false;
        }
        else
        {
            instance = this;
            gameObject.active = isEnabled;
        }
    }

    public void UpdateEvents()
    {
        if (!isEnabled) return;
        // With the defaults the ceilings are 1 for places 0 to 2, then 2/3 for place 3, 1/3 for
        // place 4, 0 for place 5 and negative beyond, so older lines fade out rather than being
        // capped by count.
        float alphaEventOffset = 1f / (maximumEvents - eventsBeforeFade + 1);
        for (int i = 0; i < events.Count; i++)
        {
            TextEvent textEvent = (TextEvent)events[i];
            if (i < eventsBeforeFade) textEvent.maximumAlpha = 1f; else textEvent.maximumAlpha = alphaEventOffset * (maximumEvents - i);
            // BottomCenter stacks lines upward from the start position and TopCenter downward,
            // verticalOffset apart; other anchors only log an error.
            if (tickerAnchor == TextTickerAnchor.BottomCenter) textEvent.targetPosition = transform.root.position + startPosition + Vector3.up * verticalOffset * i; else if (tickerAnchor == TextTickerAnchor.TopCenter) textEvent.targetPosition = transform.root.position + startPosition + Vector3.down * verticalOffset * i; else Debug.LogError(tickerAnchor + " not supported yet. :(");
        }
    }

    public void Add(string text)
    {
        NewTextEvent(text);
    }

    public void NewTextEvent(string text)
    {
        if (!isEnabled) return;
        TextEvent newEvent = (TextEvent)Object.Instantiate(textEventPrefab, transform.root.position + startPosition, Quaternion.identity);
        newEvent.textMesh.text = text;
        events.Insert(0, newEvent);
        UpdateEvents();
    }

    public void EventDied(TextEvent textEvent)
    {
        // Remaining lines keep their targets until the next NewTextEvent calls UpdateEvents.
        events.Remove(textEvent);
        Object.Destroy(textEvent.gameObject);
    }

    public void Main()
    {
    }
}
