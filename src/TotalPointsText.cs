/*
 * Writes the current PlayerData.GetScore() value as plain text into the attached TextMesh every
 * frame.
 */
using UnityEngine;

[System.Serializable]
public class TotalPointsText : MonoBehaviour {
 public Fruit fruit = Fruit.Apple;
 public string pre = "x ";
 public string post = "";
 private int totalPoints = 0;
 private TextMesh textMesh;

 public void Awake() {
  textMesh = (TextMesh)GetComponent(typeof(TextMesh));
 }
 
 public void Update() {
  textMesh.text = ""+PlayerData.GetScore();
 }
}
