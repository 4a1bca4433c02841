/*
 * Slides a help panel between its placed position and a spot 100 units below, animating with the
 * Tweener, and can show a button icon beside the text.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(Tweener))]
public class HelpBox : MonoBehaviour
{
    private float timer;

    private Tweener tweener;

    private Vector3 inPos;

    private Vector3 outPos;

    public TextMesh helpText;

    public Transform buttonIcon;

    public HelpBox()
    {
        timer = 0f;
    }

    public void Awake()
    {
        tweener = (Tweener)GetComponent(typeof(Tweener));
        // The scene position is the on-screen spot; the panel then starts hidden 100 units lower,
        // and that becomes the off-screen spot.
        inPos = transform.position;
        transform.position = transform.position + new Vector3(0, -100, 0);
        outPos = transform.position;
        buttonIcon.renderer.enabled = false;
    }

    public void PopUp(string help)
    {
        buttonIcon.renderer.enabled = false;
        helpText.text = help;
        tweener.MoveTo(inPos, 0.5f, Ease.OutSin);
    }

    public void PopUp(string help, bool showButtonIcon, Material buttonMaterial)
    {
        // This overload only turns the icon on, so an icon left visible earlier stays visible when
        // showButtonIcon is false.
        if (showButtonIcon)
        {
            buttonIcon.renderer.enabled = true;
            if (buttonMaterial) buttonIcon.renderer.material = buttonMaterial;
        }
        helpText.text = help;
        tweener.MoveTo(inPos, 0.5f, Ease.OutSin);
    }

    public void Hide()
    {
        tweener.MoveTo(outPos, 0.5f, Ease.InSin);
    }

    public void Main()
    {
    }
}
