/*
 * Draws an aiming line as a row of dots cloned from dotPrefab under this transform. Aim stores a
 * direction and a length, and Update lays the dots out from this object's position along that
 * direction every frame, so the line follows whatever was last set. Reset zeroes both values and
 * stacks the dots on the origin, and SetDotColors tints each dot that has a SpriteRenderer.
 */
using System.Collections.Generic;
using UnityEngine;

public class _Arrow : MonoBehaviour
{
    public GameObject dotPrefab;
    public int dotCount = 10;
    private List<GameObject> dots = new List<GameObject>();
    public Vector2 direction;
    public float magnitude;

    void Awake()
    {
        CreateDots();
    }

    void CreateDots()
    {
        dots.Clear();
        for (int i = 0; i < dotCount; i++)
        {
            GameObject dot = CreateDot();
            dots.Add(dot);
        }

        Debug.Log("!!!!!!!!!!!!dots count: " + dots.Count + ", " + gameObject.GetInstanceID());
    }
    
    public void Aim(Vector2 dir, float mag)
    {
        direction = dir;
        magnitude = mag;
    }
    
    void UpdateDotPositions()
    {
        // Normalizing in place leaves the dot spacing to depend on magnitude alone, whatever
        // vector length Aim passed in.
        direction.Normalize();
        int dotTotal = dots.Count;
        // With 10 dots and magnitude 9 the spacing is 1, so the first dot sits on the origin and
        // the last lands exactly 9 units away.
        float dotSpacing = magnitude / (dotTotal - 1);
        Vector2 first = transform.position;
        for (int i = 0; i < dotTotal; i++)
        {
            var dot = dots[i];
            if (dot != null)
            {
                dot.transform.position = first;
            }
            first += direction * dotSpacing;
        }
    }
    
    GameObject CreateDot()
    {
        var dot = Instantiate(dotPrefab, transform);
        return dot;
    }
    
    void Update()
    {
        UpdateDotPositions();
    }

    public void Reset()
    {
        direction = Vector2.zero;
        magnitude = 0;
        UpdateDotPositions();
    }

    public void SetDotColors(Color color)
    {
        Debug.Log("SetDotColors count: " + dots.Count + ", " + gameObject.GetInstanceID());
        Debug.Log("SetDotColors color: " + color);
        for (int i = 0; i < dots.Count; i++)
        {
            var dot = dots[i];
            if (dot != null)
            {
                var sr = dot.GetComponent<SpriteRenderer>();
                if (sr != null)
                {
                    sr.color = color;
                }
            }
        }
    }
}
