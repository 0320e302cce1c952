/*
 * Base class for view models. Its static constructor creates one message bus that every subclass
 * shares for subscribing, sending and unsubscribing. It also provides helpers that store a
 * property value and raise a change notification only when the value differs, plus clamping
 * helpers for numeric ranges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using torronia.Toolkit.Infrastructure;

namespace TelvoZo.Fensanor.ViewModels
{
    public abstract class ViewModelBase : ObservableObject
    {
        public static readonly IMessageBus DefaultMessageBus;

        protected void RegisterMessageHandler<TMessage>(string messageId, Action<TMessage> handler)
        {
            DefaultMessageBus.Subscribe<TMessage>(messageId, handler);
        }

        protected void SendMessage<TMessage>(string messageId, TMessage message)
        {
            DefaultMessageBus.SendMessage<TMessage>(messageId, message);
        }

        protected void UnregisterMessageHandler<TMessage>(string messageId, Action<TMessage> handler)
        {
            DefaultMessageBus.Unsubscribe<TMessage>(messageId, handler);
        }

        static ViewModelBase()
        {
            DefaultMessageBus = new MessageBus();
        }

        /// <summary>
        /// If the values are equal under the type's default comparer, this returns false and raises
        /// nothing. When no name is passed, the calling member's name is used.
        /// </summary>
        protected bool Set<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            this.OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// Use this for values stored elsewhere. The caller passes the current value and a setter,
        /// so the comparison uses that passed value and does not re-read the store.
        /// </summary>
        protected bool Set<T>(Action<T> setter, T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            setter(value);
            this.OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// The value is raised to lowerLimit first and then capped at upperLimit. For example, 12
        /// in [0, 10] gives 10 and -3 gives 0. If lowerLimit exceeds upperLimit, the result is
        /// always upperLimit.
        /// </summary>
        protected double LimitValue(double value, double lowerLimit, double upperLimit)
        {
            return Math.Min(Math.Max(value, lowerLimit), upperLimit);
        }

        protected int LimitValue(int value, int lowerLimit, int upperLimit)
        {
            return Math.Min(Math.Max(value, lowerLimit), upperLimit);

        }

        protected uint LimitValue(uint value, uint lowerLimit, uint upperLimit)
        {
            return Math.Min(Math.Max(value, lowerLimit), upperLimit);
        }
    }
}
