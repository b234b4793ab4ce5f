/*
 * Passes contact with an Explosion-tagged collider to the required PlayMaker FSM as EVENT_BLAST.
 */
using HutongGames.PlayMaker;
using UnityEngine;

[RequireComponent(typeof(PlayMakerFSM))]
public class _Blastable : MonoBehaviour
{
    void Start ()
    {
        
    }
    
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.tag == "Explosion")
        {
            PlayMakerHelper.SendFsmEventSafely(gameObject, "EVENT_BLAST");
        }
    }
}
