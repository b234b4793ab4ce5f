/*
 * Names the goose's action codes; Defeat is the only negative value.
 */
using UnityEngine;

public class _Goose : MonoBehaviour
{
    public enum ActionCode
    {
        Defeat = -1,
        Idle = 0,
        Attack = 1,
        Charge = 2,
        Threaten = 3
    }
}
