/*
 * Pops a "Time Bonus!" label in with a bouncing scale over scaleInTime seconds while fading its
 * alpha from 1 to 0 over time seconds.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(Tweener))]
public class TimeBonusDisplay : MonoBehaviour
{
    public float time;

    private float counter;

    private Tweener tweener;

    private float scaleInTime;

    private float scaleInTimer;

    private Collectible collectible;

    private TextMesh textMesh;

    public TimeBonusDisplay()
    {
        time = 1f;
        counter = 0f;
        scaleInTime = 1f;
        scaleInTimer = 0f;
    }

    public void Awake()
    {
        counter = time;
        textMesh = (TextMesh)GetComponent(typeof(TextMesh));
    }

    public void Update()
    {
        if (scaleInTimer < scaleInTime)
        {
            scaleInTimer += Time.deltaTime;
            if (scaleInTimer > scaleInTime) scaleInTimer = scaleInTime;
            // Scale follows OutBounce of the elapsed fraction, clamped so it ends exactly at 1.
            transform.localScale = new Vector3(1, 1, 1) * Interpolation.Lerp(scaleInTimer / scaleInTime, Ease.OutBounce);
        }
        if (counter > 0)
        {
            counter -= Time.deltaTime;
            if (counter < 0) counter = 0;
            // Alpha is the remaining fraction, e.g. with time 1, a quarter second in gives 0.75;
            // it ends at 0 and then stops updating.
            float alpha = counter / time;
            renderer.material.color = new Color(renderer.material.color.r, renderer.material.color.g, renderer.material.color.b, alpha);
        }
    }

    public void SetCollectible(Collectible collectible)
    {
        this.collectible = collectible;
        // Needs Awake to have run so textMesh is set; collectPoints 5 shows "+5 sec" on the second
        // line.
        textMesh.text = "Time Bonus!" + "\n" + "+" + collectible.collectPoints + " sec";
    }

    public void Main()
    {
    }
}
