/*
 * Moves the object steadily along moveDir at moveSpeed units per second, caching its Transform in
 * Awake for the per-frame update.
 */
using UnityEngine;

[System.Serializable]
public class Drift : MonoBehaviour
{
    public Vector3 moveDir;

    public float moveSpeed;

    private Transform transformC;

    public Drift()
    {
        moveDir = Vector3.up;
        moveSpeed = 1f;
    }

    public void Awake()
    {
        transformC = transform;
    }

    public void Update()
    {
        transformC.position = transformC.position + moveDir * moveSpeed * Time.deltaTime;
    }

    public void Main()
    {
    }
}
