/*
 * Maps firecracker types to colors through an inspector-filled array searched in order; the first
 * entry that matches wins, and a type with no entry gets white.
 */
using System;
using UnityEngine;

public class _FirecrackerColorTable : MonoBehaviour
{
    public ColorInfo[] colors;
    
    [Serializable]
    public struct ColorInfo
    {
        public _FirecrackerCreator.Type type;
        public Color color;
    }
    
	void Start () {
		
	}

    public Color GetColor(_FirecrackerCreator.Type type)
    {
        Color result = Color.white;
        for (int i = 0; i < colors.Length; i++)
        {
            if (type == colors[i].type)
            {
                result = colors[i].color;
                break;
            }
        }
        return result;
    }
}
