/*
 * Turns the lighthouse into flying debris when a Lifeboat-tagged collider enters. Start hides
 * every child piece. Boom hides the intact lighthouse and its light, spawns the explosion, then
 * shows each child with a Tweener and tweens it outward and spinning over 1.5 seconds. It then
 * tells the lifeboat to explode.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class LighthouseExplode : MonoBehaviour {

    public Transform lighthouse;
    public Transform lightObject;
    public GameObject explosionEffect;
    public Tweener camTweener;
    public LifeboatController lifeboat;
    private bool isBoom = false;

    public void Start() {
      for(int i=0; i<transform.childCount; i++) {
        transform.GetChild(i).gameObject.active = false;
      }
    }

    public void OnTriggerEnter(Collider other) {
      if(!isBoom && other.gameObject.tag == "Lifeboat") StartCoroutine(Boom());
    }

    public IEnumerator Boom() {
      isBoom = true;
      lighthouse.gameObject.active = false;
      lightObject.gameObject.active = false;
      Instantiate(explosionEffect, transform.position + (new Vector3(0, 3, -5)), transform.rotation);
      var explodeTime = 1.5f;
      for(var i=0; i<transform.childCount; i++) {
        var child = transform.GetChild(i);
        var tweener = (Tweener) child.GetComponent(typeof(Tweener));
        if(tweener != null) {
          child.gameObject.active = true;
          // Target offset: x is a random integer from -14 to -7 and y from -10 to 9. z is -10
          // times this object's z minus 40, so at z = 0 pieces fly 40 units toward negative z.
          tweener.MoveTo(transform.position + (new Vector3(UnityEngine.Random.Range(-4, 4)-10, UnityEngine.Random.Range(-10, 10), (transform.position.z)*-10-40)), explodeTime, Ease.InSin);
          tweener.RotateTo(Quaternion.Euler(0, 0, transform.rotation.eulerAngles.z + UnityEngine.Random.Range(-360, 360)*3), explodeTime, Ease.OutSin);
        }
      }
      lifeboat.Boom();
      yield return new WaitForSeconds(4 * 0.2f);

      yield return new WaitForSeconds(2.0f);
    }

    public void Main() { }
}
