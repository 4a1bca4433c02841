/*
 * Lets the player pick the item up once. On the first trigger contact from an object tagged
 * Player, it spawns collectEffect and creates the fruit or time-bonus message for its type.
 * CollectEffects then spawns the optional display prefab, hands it this collectible through
 * SendMessage and makes the material fully transparent.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(Tweener))]
public class Collectible : MonoBehaviour {
 public CollectType collectType = CollectType.Fruit;
 public int collectPoints = 1;
 public GameObject collectEffect;
 public Fruit fruit = Fruit.Apple;
 public Transform prefabDisplay;
 public int index = -1;
 
 private bool collected = false;
 
 private Tweener tweener;
 
 
 public void Awake() {
  tweener = (Tweener)GetComponent(typeof(Tweener));
  
  // A time bonus needs an index of 0 or more; the default of -1 only logs a warning.
  if(collectType == CollectType.TimeBonus && index < 0) {
   Debug.LogWarning("Invalid index set for a time bonus. Set it!",this);
  }
 }
 
 public void OnTriggerEnter(Collider other) {
  if(!collected) {
   if(other.gameObject.tag == "Player") {
    Instantiate(collectEffect, transform.position, transform.rotation);
    collected = true;
    
    switch(collectType) {
     case CollectType.Fruit:
      MessagePlayerCollectFruit msg = new MessagePlayerCollectFruit(this);
      break;
     case CollectType.TimeBonus:
      MessagePlayerCollectTimeBonus msg2 = new MessagePlayerCollectTimeBonus(collectPoints, this);
      break;
    }
    CollectEffects();
   } 
  }
 }
 
 public void CollectEffects() {
  // Set here as well, so calling CollectEffects directly also marks the item as taken.
  collected = true;
  
  if(prefabDisplay) {
   Transform pd = (Transform)Instantiate(prefabDisplay, transform.position, Quaternion.identity);
   pd.SendMessage("SetCollectible",this, SendMessageOptions.DontRequireReceiver);
   pd.transform.parent = transform.parent;
  }
  
  float alpha = 0;
  Color color = gameObject.renderer.material.color;
  color.a = alpha;
  gameObject.renderer.material.color = color;
 }
}
