/*
 * Moves the object back and forth along x, reversing once it passes range units either side of its
 * start position. The speed is randomised once at start by up to speedDeviation.
 */
using UnityEngine;

public class CloudsDS : MonoBehaviour {
  public CloudsDS() {

  }

  private float startposX;
  public float speed = 0.6f;
  public float speedDeviation = 0.5f;
  public int range = 70;

  // Use this for initialization
  void Start() {
    speed += Random.Range(-speedDeviation, speedDeviation);
    startposX = transform.position.x;
  }

  // Update is called once per frame
  void Update() {
    transform.position += new Vector3(speed * Time.deltaTime, 0f, 0f);

    if (speed > 0) {
      if (transform.position.x > startposX + range)
        speed *= -1;
    } else if (speed < 0) {
      if (transform.position.x < startposX - range)
        speed *= -1;
    }
  }
}
