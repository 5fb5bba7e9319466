using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Name-based broadcast: posting a notification calls the method of that name on every live
/// observer registered for it.
/// </summary>
public class NotificationCenter
{
	static NotificationCenter defaultCenter;

	public static NotificationCenter DefaultCenter
	{
		get
		{
			if (defaultCenter == null)
			{
				defaultCenter = new NotificationCenter();
			}
			return defaultCenter;
		}
	}

	Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

	public void AddObserver(Component observer, string name)
	{
		List<Component> list;
		if (!observers.TryGetValue(name, out list))
		{
			list = new List<Component>();
			observers[name] = list;
		}
		if (!list.Contains(observer))
		{
			list.Add(observer);
		}
	}

	public void PostNotification(Component sender, string name)
	{
		PostNotification(sender, name, null);
	}

	/// <summary>
	/// Sends name to each observer; with data the method receives the Hashtable as its argument.
	/// Destroyed observers are dropped.
	/// </summary>
	public void PostNotification(Component sender, string name, Hashtable data)
	{
		List<Component> list;
		if (!observers.TryGetValue(name, out list))
		{
			return;
		}
		list.RemoveAll(observer => observer == null);
		foreach (Component observer in list.ToArray())
		{
			if (data == null)
			{
				observer.SendMessage(name);
			}
			else
			{
				observer.SendMessage(name, data);
			}
		}
	}
}
