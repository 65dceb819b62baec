/*
 * Observers register per name through AddObserver, which creates the list on first use and ignores
 * a repeated registration. PostNotification looks the name up, prunes destroyed components and
 * invokes each remaining one's method of that name, passing one Notification object shared by all
 * of them. DefaultCenter is a single shared instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sends a posted name as a message, with a Notification, to each live observer of that name.
/// </summary>
public class NotificationCenter
{
    public static readonly NotificationCenter DefaultCenter = new NotificationCenter();

    Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

    public class Notification
    {
        public Component sender;
        public string name;
        public Hashtable data;

        public Notification(Component sender, string name, Hashtable data)
        {
            this.sender = sender;
            this.name = name;
            this.data = data;
        }
    }

    public void AddObserver(Component observer, string name)
    {
        List<Component> list;
        if (!observers.TryGetValue(name, out list))
        {
            list = observers[name] = new List<Component>();
        }
        if (!list.Contains(observer))
        {
            list.Add(observer);
        }
    }

    /// <summary>
    /// A name that nobody observes returns before any Notification is built.
    /// </summary>
    public void PostNotification(Component sender, string name, Hashtable data = null)
    {
        List<Component> list;
        if (!observers.TryGetValue(name, out list))
        {
            return;
        }
        // Destroyed observers compare equal to null and are dropped.
        list.RemoveAll(o => o == null);
        Notification note = new Notification(sender, name, data);
        // A copy is walked so handlers may call AddObserver without breaking the loop; an observer
        // lacking the method gets SendMessage's missing-receiver error.
        foreach (Component observer in list.ToArray())
        {
            if (observer != null)
            {
                observer.SendMessage(name, note);
            }
        }
    }
}
