/*
 * Holds the Enemy that the code spawning this object assigns to it, such as a bullet or explosion.
 */
using UnityEngine;

public class EnemyGet : MonoBehaviour {
  public Enemy enemy;
  void Start()
  {

  }

  void Update()
  {
  }
}
