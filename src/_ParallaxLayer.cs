/*
 * Each LateUpdate, moves this object along x by a fraction of the main camera's horizontal
 * movement since the last recorded camera x.
 */
using UnityEngine;

public class _ParallaxLayer : MonoBehaviour {

  public float scrollingRate = 1.0f;
  Transform mainCameraTransform;
  float lastCameraX;
  Vector3 tempOffset = new Vector3();

  void Start() {
    mainCameraTransform = Camera.main.transform;
    lastCameraX = mainCameraTransform.position.x;
  }
	
  void LateUpdate() {
    if (mainCameraTransform != null) {
      float cameraX = mainCameraTransform.position.x;
      float dx = cameraX - lastCameraX;
      // The recorded x advances only on a move that is not near zero, so tiny steps add up until
      // they count.
      if (!Mathf.Approximately(dx, 0)) {
        lastCameraX = cameraX;
        // With scrollingRate 0.5, a camera move of 2 shifts the layer by 1 in the same direction.
        float scrollingOffset = dx * scrollingRate;
        tempOffset.x = scrollingOffset;
        tempOffset.y = 0;
        tempOffset.z = 0;
        transform.position += tempOffset;
      }
    }
  }

}
