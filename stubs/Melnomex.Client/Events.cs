// Stand-in for the casino wrapper host: the wrapper's event bus (listeners by event, raised synchronously).
using System;
using System.Collections.Generic;

namespace Melnomex.Client.Core.Events
{
	public enum OWEvent
	{
		SLOT_MAXBET_CHANGED,
		SLOT_MAXBETUNLOCKED,
		SHOW_SYMBOLS,
		MAP_QUEST_OK_CLICKED,
		GOLD_BUY,
		LobbyPanelWillShow
	}

	public enum OWEventType
	{
		LobbyPanelWillShow
	}

	public class OWEventManager
	{
		private static readonly OWEventManager mInstance = new OWEventManager();
		public static OWEventManager Instance { get { return mInstance; } }

		private readonly Dictionary<OWEvent, List<Action<OWEvent, object>>> mListeners = new Dictionary<OWEvent, List<Action<OWEvent, object>>>();

		public void AddListener(OWEvent ev, Action<OWEvent, object> handler)
		{
			List<Action<OWEvent, object>> list;
			if (!mListeners.TryGetValue(ev, out list)) {
				list = new List<Action<OWEvent, object>>();
				mListeners[ev] = list;
			}
			list.Add(handler);
		}

		// An OWEventType names the OWEvent of the same name.
		public void AddListener(OWEventType ev, Action<OWEvent, object> handler)
		{
			AddListener((OWEvent)Enum.Parse(typeof(OWEvent), ev.ToString()), handler);
		}

		public void RemoveListener(OWEvent ev, Action<OWEvent, object> handler)
		{
			List<Action<OWEvent, object>> list;
			if (mListeners.TryGetValue(ev, out list)) {
				list.Remove(handler);
			}
		}

		public void RaiseEvent(OWEvent ev, object data)
		{
			List<Action<OWEvent, object>> list;
			if (mListeners.TryGetValue(ev, out list)) {
				foreach (Action<OWEvent, object> handler in list.ToArray()) {
					handler(ev, data);
				}
			}
		}
	}
}
