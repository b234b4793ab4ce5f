/*
 * Collects rects through AddRect into a static list shared by every instance. This class never
 * clears the list, so entries persist across instances.
 */
using UnityEngine;
using System.Collections.Generic;
using SELDELOR;


public class tTestLevel : MonoBehaviour {
	
	public Color color = Color.red;

    static List<Rect> levelAreas = new List<Rect>();

	public void AddRect(Rect rect) {
		levelAreas.Add (rect);
	}

	// Use this for initialization
	void Start () {
		
	}
}
