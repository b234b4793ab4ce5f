/*
 * Holds a list of game objects and broadcasts an FSM event to each of them through
 * PlayMakerHelper.SendFsmEventSafely.
 */
using UnityEngine;
using System.Collections.Generic;

namespace HutongGames.PlayMaker.Actions
{
	public class Fellows : ScriptableObject
	{
		private List<GameObject> all = new List<GameObject>();

		public List<GameObject> All
		{
			get
			{
				return all;
			}

			protected set
			{
				all = value;
			}
		}

		public Fellows()
		{
			this.All = new List<GameObject>();
		}

		public void AddFellow(GameObject fellow)
		{
			All.Add(fellow);
		}

		public void SendMessageToAll(HutongGames.PlayMaker.FsmEvent e)
		{
			// Count is read once, so objects added during the broadcast are not reached this time.
			int count = All.Count;
			for(int i=0; i<count; i++)
			{
				PlayMakerHelper.SendFsmEventSafely(All[i], e);
			}
		}
	}
}
