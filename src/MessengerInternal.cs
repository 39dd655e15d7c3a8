using System;
using System.Collections.Generic;

/// <summary>
/// The one table that every Messenger class (Root.cs) shares, and the steps they run around it.
/// </summary>
public static class MessengerInternal
{
    public static Dictionary<string, Delegate> eventTable = new Dictionary<string, Delegate>();

    public static readonly MessengerMode DEFAULT_MODE = MessengerMode.DONT_REQUIRE_LISTENER;

    /// <summary>
    /// Makes sure the name has an entry, so the indexer read that follows in AddListener finds one.
    /// A new name starts with a null entry; a delegate of another signature is left for the cast.
    /// </summary>
    public static void OnListenerAdding(string eventType, Delegate listenerBeingAdded)
    {
        if (!eventTable.ContainsKey(eventType))
        {
            eventTable.Add(eventType, null);
        }
    }

    /// <summary>
    /// Runs after a removal, even for a name without an entry. The entry goes once its last
    /// listener is gone, so a later Broadcast finds no entry instead of a null one.
    /// </summary>
    public static void OnListenerRemoved(string eventType)
    {
        if (eventTable.ContainsKey(eventType) && eventTable[eventType] == null)
        {
            eventTable.Remove(eventType);
        }
    }

    public static BroadcastException CreateBroadcastSignatureException(string eventType)
    {
        return new BroadcastException(string.Format("Broadcasting message \"{0}\" but listeners have a different signature than the broadcaster.", eventType));
    }

    public class BroadcastException : Exception
    {
        public BroadcastException(string msg)
            : base(msg)
        {
        }
    }
}
