// Stands in for PlayMaker's FsmStateAction, the base of the game's actions.
using System.Collections;
using UnityEngine;

namespace HutongGames.PlayMaker
{
    public abstract class FsmStateAction
    {
        public Fsm Fsm { get; internal set; }

        public GameObject Owner { get { return Fsm.component.gameObject; } }

        public bool Finished { get; internal set; }

        /// <summary>Marks the action done; when every action of the state is done the FSM sends FINISHED.</summary>
        public void Finish() { Finished = true; }

        /// <summary>Runs the routine on the PlayMakerFSM that owns the action.</summary>
        public Coroutine StartCoroutine(IEnumerator routine) { return Fsm.component.StartCoroutine(routine); }

        /// <summary>An editor callback (fields to their defaults): never called at run time.</summary>
        public virtual void Reset() { }

        public virtual void OnPreprocess() { }

        public virtual void OnEnter() { }

        public virtual void OnUpdate() { }

        public virtual void OnLateUpdate() { }

        public virtual void OnExit() { }

        public virtual void DoTriggerEnter2D(Collider2D other) { }

        public virtual void DoCollisionEnter2D(Collision2D collisionInfo) { }

        internal FsmStateAction Clone()
        {
            var copy = (FsmStateAction)MemberwiseClone();
            copy.Finished = false;
            return copy;
        }
    }
}
