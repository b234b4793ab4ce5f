using UnityEngine;

public class _EnemyCreator : MonoBehaviour
{
    public enum Type
    {
        Goose,
        Roster,
        Dog,
        Goat
    }    
    
	void Start ()
    {
    }

    /// <summary>
    /// Instantiates an enemy prefab loaded from Resources, using a path chosen by type.
    /// </summary>
    public GameObject Create(Type type)
    {
        var prefab = Resources.Load<GameObject>(Path(type));
        return Instantiate(prefab);
    }

    string Path(Type type)
    {
        string path;
        // Dog maps to Prefabs/K1 and Goose to Prefabs/K2; every other type falls back to
        // Prefabs/K1.
        switch (type)
        {
            case Type.Dog:
                path = "Prefabs/K1";
                break;
            case Type.Goose:
                path = "Prefabs/K2";
                break;
            default:
                path = "Prefabs/K1";
                break;
        }
        return path;
    }
}
