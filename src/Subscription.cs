/*
 * Pairs a type-erased callback with the object that registered it, enabling removal by owner.
 */
using System;

namespace VALMEBEX.Event
{
    internal class Subscription
    {
        public readonly Action<Type, object> Callback;
        public readonly object Source;

        public Subscription(Action<Type, object> callback, object source)
        {
            Callback = callback;
            Source = source;
        }
    }
}
