/*
 * Holds references to two logo transforms and two tweeners; Start is empty.
 */
using UnityEngine;

public class Intro : MonoBehaviour {
    public Transform ialogo;
    public Transform pmlogo;

    public Tweener iatween;
    public Tweener pmtween;

    // Use this for initialization
    public void Start () {
	}
}
