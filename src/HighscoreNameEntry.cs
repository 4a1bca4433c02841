/*
 * One letter slot of a name entry: while canInput is set, vertical input steps through A to Z,
 * Jump hands focus to nextEntry and Pop hands it back to prevEntry. Slots are chained through
 * these links, and the slot marked last builds the name from firstEntry, prevEntry and itself and
 * submits it to Highscores. Focus moves by clearing canInput here and setting it on the neighbour,
 * and the timer throttles repeated steps.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class HighscoreNameEntry : MonoBehaviour
{
    public Highscores highscores;

    public int index;

    /// <summary>
    /// Letter table filled in Start; index selects the letter shown.
    /// </summary>
    private string[] cv;

    public bool canInput;

    public HighscoreNameEntry nextEntry;

    public HighscoreNameEntry prevEntry;

    public HighscoreNameEntry firstEntry;

    public bool last;

    public bool done;

    private float timer;

    private static int MAX_CHAR = 26;

    /// <summary>
    /// Seconds between repeated letter steps while the stick is held.
    /// </summary>
    private static float delay = 0.2f;

    private Vector3 initScale;

    private TextMesh textMeshC;

    public HighscoreNameEntry()
    {
        index = 0;
        cv = new string[MAX_CHAR];
        canInput = false;
        last = false;
        done = false;
        timer = 0f;
    }

    public void Awake()
    {
        textMeshC = (TextMesh)GetComponent(typeof(TextMesh));
    }

    public void Start()
    {
        cv[0] = "A";
        cv[1] = "B";
        cv[2] = "C";
        cv[3] = "D";
        cv[4] = "E";
        cv[5] = "F";
        cv[6] = "G";
        cv[7] = "H";
        cv[8] = "I";
        cv[9] = "J";
        cv[10] = "K";
        cv[11] = "L";
        cv[12] = "M";
        cv[13] = "N";
        cv[14] = "O";
        cv[15] = "P";
        cv[16] = "Q";
        cv[17] = "R";
        cv[18] = "S";
        cv[19] = "T";
        cv[20] = "U";
        cv[21] = "V";
        cv[22] = "W";
        cv[23] = "X";
        cv[24] = "Y";
        cv[25] = "Z";
        initScale = transform.localScale;
    }

    public void Update()
    {
        // The focused slot eases towards 1.25 times its starting scale and the others back to 1,
        // closing deltaTime*10 of the gap each frame.
        if (canInput) transform.localScale = transform.localScale + (initScale * 1.25f - transform.localScale) * Time.deltaTime * 10; else transform.localScale = transform.localScale + (initScale * 1f - transform.localScale) * Time.deltaTime * 10;
        if (timer > 0)
        {
            timer -= Time.deltaTime;
            if (timer < 0) timer = 0;
        }
        else if (canInput)
        {
            if (Input.GetAxisRaw("Vertical") < -0.5f)
            {
                index--;
                // Index is clamped to 0..25 rather than wrapping, so holding down on A stays on A.
                if (index < 0) index = 0;
                textMeshC.text = cv[index];
                timer = delay;
            }
            else if (Input.GetAxisRaw("Vertical") > 0.5f)
            {
                index++;
                if (index > MAX_CHAR - 1) index = MAX_CHAR - 1;
                textMeshC.text = cv[index];
                timer = delay;
            }
            else if (Input.GetButtonDown("Jump"))
            {
                if (last)
                {
                    Debug.Log("last");
                    canInput = false;
                    done = true;
                    string name = null;
                    // With first, middle and last slots linked this way the name has three
                    // letters, e.g. indices 2, 0 and 19 give "CAT".
                    name = (cv[firstEntry.index] + cv[prevEntry.index]) + cv[index];
                    Debug.Log(name);
                    if (highscores) highscores.AddNewHighscore(name);
                }
                else if (nextEntry)
                {
                    canInput = false;
                    // The short timer keeps the slot receiving focus from acting on the same
                    // frame's Jump press.
                    nextEntry.timer = 0.1f;
                    nextEntry.canInput = true;
                }
            }
            else if (Input.GetButtonDown("Pop"))
            {
                if (prevEntry)
                {
                    prevEntry.timer = 0.1f;
                    prevEntry.canInput = true;
                    canInput = false;
                }
            }
        }
        textMeshC.text = cv[index];
    }

    public IEnumerator DoYield()
    {
        yield return new WaitForSeconds(0.2f);
    }

    public void Main()
    {
    }
}
