using UnityEngine;

/// <summary>
/// Start fetches this renderer with GetComponent, so the attribute keeps it from coming back null.
/// </summary>
[RequireComponent(typeof(SpriteRenderer))]
public class HorizontalFootprints : MonoBehaviour {
	// Walker, such as a car.
	public GameObject walker;

	// The global X position where this step starts showing.
	public float startX;

	// The walker moves lefrwards or not.
	public bool leftwards;

	private SpriteRenderer spriteRenderer;
	private Transform	thisTransform;
	private Transform walkerTransform;

	void Start(){
		thisTransform = transform;
		// Throws if walker is unassigned; it must be set before the object starts.
		walkerTransform = walker.transform;
		spriteRenderer = GetComponent<SpriteRenderer>();
	}

	/// <summary>
	/// Empty, so the cached references are not read yet.
	/// </summary>
	void Update() {
	}
}
