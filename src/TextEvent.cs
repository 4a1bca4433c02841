/*
 * One ticker line that eases toward the position and alpha ceiling TextTicker assigns, starts
 * fading fadeDelay seconds after creation and asks TextTicker to remove it once its alpha goes
 * negative.
 */
using UnityEngine;

[System.Serializable]
public class TextEvent : MonoBehaviour
{
    private Renderer rendererC;

    private Transform transformC;

    private float startTime;

    private float desiredAlpha;

    [HideInInspector]
    public TextMesh textMesh;

    [HideInInspector]
    public float maximumAlpha;

    [HideInInspector]
    public Vector3 targetPosition;

    public TextEvent()
    {
        startTime = 0f;
        desiredAlpha = 1f;
        maximumAlpha = 1f;
    }

    public void Awake()
    {
        textMesh = (TextMesh)GetComponent(typeof(TextMesh));
        transformC = (Transform)GetComponent(typeof(Transform));
        rendererC = (Renderer)GetComponent(typeof(Renderer));
        startTime = Time.time;
    }

    public void Update()
    {
        // desiredAlpha keeps falling without bound after the delay, e.g. fadeSpeed 5 takes it from
        // 1 to 0 in 0.2 seconds.
        if (startTime + TextTicker.instance.fadeDelay < Time.time) desiredAlpha -= TextTicker.instance.fadeSpeed * Time.deltaTime;
        float alpha = Mathf.Lerp(rendererC.material.color.a, Mathf.Min(desiredAlpha, maximumAlpha), TextTicker.instance.alphaSeekSpeed * Time.deltaTime);
        rendererC.material.color = new Color(rendererC.material.color.r, rendererC.material.color.g, rendererC.material.color.b, alpha);
        transformC.position = Vector3.Lerp(transformC.position, targetPosition, TextTicker.instance.scrollSpeed * Time.deltaTime);
        // Because the seek target can be negative, the lerped alpha eventually drops below 0,
        // which is the only removal trigger.
        if (alpha < 0f) TextTicker.instance.EventDied(this);
    }

    public void Main()
    {
    }
}
