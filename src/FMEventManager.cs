/*
 * Routes published events to callbacks registered per event type, tracking each callback's source
 * object so it can be removed for one type or for all types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace VALMEBEX.Event
{
    public class FMEventManager : MonoBehaviour
    {
        private readonly Dictionary<Type, HashSet<Subscription>> eventToCallbacks = new();

        public void Publish<T>(T @event)
        {
            // Dispatch uses the runtime type, so handlers subscribed to a base type never receive
            // derived events; a null event throws here.
            Type type = @event.GetType();
            if (!eventToCallbacks.ContainsKey(type)) return;
            // Iterating a copy lets callbacks subscribe or unsubscribe during dispatch safely.
            foreach (Subscription subscription in eventToCallbacks[type].ToList())
                subscription.Callback?.Invoke(type, @event);
        }

        public void Subscribe<T>(Action<T> callback, object source)
        {
            if (!eventToCallbacks.ContainsKey(typeof(T))) eventToCallbacks.Add(typeof(T), new HashSet<Subscription>());
            // Each call adds a new entry, so subscribing twice invokes twice.
            eventToCallbacks[typeof(T)].Add(new Subscription((_, obj) => callback((T)obj), source));
        }

        public void Unsubscribe<T>(object source)
        {
            if (!eventToCallbacks.TryGetValue(typeof(T), out HashSet<Subscription> subscriptions)) return;
            // Compares sources by reference.
            subscriptions.RemoveWhere(x => x.Source == source);
        }

        public void UnsubscribeAll(object source)
        {
            foreach (KeyValuePair<Type, HashSet<Subscription>> kvp in eventToCallbacks)
                kvp.Value.RemoveWhere(x => x.Source == source);
        }
    }
}
