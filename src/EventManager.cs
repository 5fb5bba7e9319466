using System;
using System.Collections.Generic;

/// <summary>
/// String-keyed event bus: listeners get the object sent with the event.
/// </summary>
public class EventManager
{
	static EventManager instance;

	public static EventManager GetInstance
	{
		get
		{
			if (instance == null)
			{
				instance = new EventManager();
			}
			return instance;
		}
	}

	Dictionary<string, Action<object>> listeners = new Dictionary<string, Action<object>>();

	public void AddEventListener(string eventName, Action<object> handler)
	{
		Action<object> current;
		listeners.TryGetValue(eventName, out current);
		listeners[eventName] = current + handler;
	}

	public void RemoveEventListener(string eventName, Action<object> handler)
	{
		Action<object> current;
		if (listeners.TryGetValue(eventName, out current))
		{
			listeners[eventName] = current - handler;
		}
	}

	/// <summary>
	/// Calls every listener of the event with data.
	/// </summary>
	public void DispatchEvent(string eventName, object data)
	{
		Action<object> current;
		if (listeners.TryGetValue(eventName, out current) && current != null)
		{
			current(data);
		}
	}
}
