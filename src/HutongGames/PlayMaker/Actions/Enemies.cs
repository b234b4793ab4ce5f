/*
 * Holds a list of game objects that NewLevel keeps in an FSM object variable, and sends one FSM
 * event to each of them through PlayMakerHelper.SendFsmEventSafely.
 */
using System.Collections.Generic;
using UnityEngine;

namespace HutongGames.PlayMaker.Actions
{
	public class Enemies : ScriptableObject
	{
		private List<GameObject> all;

		public List<GameObject> All
		{
			get
			{
				return this.all;
			}
			protected set
			{
				this.all = value;
			}
		}

		public Enemies()
		{
			this.All = new List<GameObject>();
		}

		public void Add(GameObject enemy)
		{
			this.All.Add(enemy);
		}

		public int Count()
		{
			return this.All.Count;
		}

		public void Remove(GameObject enemy)
		{
			this.All.Remove(enemy);
		}

		public void SendMessageToAll(FsmEvent e)
		{
			// The list allows duplicates, so an object added twice gets the event twice.
			int count = this.All.Count;
			for (int i = 0; i < count; i++)
			{
				PlayMakerHelper.SendFsmEventSafely(this.All[i], e);
			}
		}
	}
}
