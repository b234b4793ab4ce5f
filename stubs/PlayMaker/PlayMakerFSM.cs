// Stands in for PlayMaker's PlayMakerFSM component: it runs one Fsm on its GameObject, driven by the
// engine's messages.
using HutongGames.PlayMaker;
using UnityEngine;

public class PlayMakerFSM : MonoBehaviour
{
    Fsm fsm;

    /// <summary>The state machine this component runs; the host fills it before the first frame.</summary>
    public Fsm Fsm { get { return fsm ?? (fsm = new Fsm(this)); } }

    public FsmVariables FsmVariables { get { return Fsm.Variables; } }

    public void SendEvent(string eventName) { Fsm.Event(new FsmEvent(eventName)); }

    /// <summary>An Instantiate copy gets its own copy of the original's states, actions and variables.</summary>
    void OnInstantiated(object original) { fsm = ((PlayMakerFSM)original).Fsm.Clone(this); }

    void Start() { Fsm.Start(); }

    void Update() { Fsm.Update(); }

    void LateUpdate() { Fsm.LateUpdate(); }

    /// <summary>A disabled FSM leaves its state and starts again from the start state when next enabled.</summary>
    void OnDisable() { Fsm.Stop(); }

    void OnTriggerEnter2D(Collider2D other) { Fsm.TriggerEnter2D(other); }

    void OnCollisionEnter2D(Collision2D collision) { Fsm.CollisionEnter2D(collision); }
}
