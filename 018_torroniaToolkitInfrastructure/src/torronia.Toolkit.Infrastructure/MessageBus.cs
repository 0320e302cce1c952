using System;
using System.Collections.Generic;
using System.Reflection;

namespace torronia.Toolkit.Infrastructure
{
	/// <summary>
	/// A message bus that calls the subscribed handlers synchronously, in the order of their subscription. Like
	/// <see cref="WeakObservableObject"/> it holds its handlers weakly: a handler is called as long as the object it
	/// belongs to lives (a static handler always), so the bus keeps no view model alive.
	/// </summary>
	public class MessageBus : IMessageBus
	{
		private readonly Dictionary<string, List<WeakHandler>> _handlers = new Dictionary<string, List<WeakHandler>>();

		public void Subscribe<TMessage>(string messageId, Action<TMessage> handler)
		{
			if (messageId == null) throw new ArgumentNullException("messageId");
			if (handler == null) throw new ArgumentNullException("handler");
			lock (_handlers)
			{
				List<WeakHandler> handlers;
				if (!_handlers.TryGetValue(messageId, out handlers))
					_handlers[messageId] = handlers = new List<WeakHandler>();
				handlers.Add(new WeakHandler(handler));
			}
		}

		public void Unsubscribe<TMessage>(string messageId, Action<TMessage> handler)
		{
			lock (_handlers)
			{
				List<WeakHandler> handlers;
				if (messageId != null && handler != null && _handlers.TryGetValue(messageId, out handlers))
				{
					int index = handlers.FindIndex(o => o.Matches(handler));
					if (index >= 0) handlers.RemoveAt(index);
				}
			}
		}

		/// <summary> Calls every handler subscribed under <paramref name="messageId"/> that takes a <typeparamref name="TMessage"/>.</summary>
		public void SendMessage<TMessage>(string messageId, TMessage message)
		{
			WeakHandler[] handlers;
			lock (_handlers)
			{
				List<WeakHandler> subscribed;
				if (messageId == null || !_handlers.TryGetValue(messageId, out subscribed)) return;
				subscribed.RemoveAll(o => !o.IsAlive);
				handlers = subscribed.ToArray();
			}
			foreach (WeakHandler handler in handlers)
			{
				var action = handler.CreateDelegate() as Action<TMessage>;
				if (action != null) action(message);
			}
		}

		private sealed class WeakHandler
		{
			private readonly WeakReference _target;
			private readonly MethodInfo _method;
			private readonly Type _type;

			public WeakHandler(Delegate handler)
			{
				_target = handler.Target == null ? null : new WeakReference(handler.Target);
				_method = handler.Method;
				_type = handler.GetType();
			}

			public bool IsAlive
			{
				get { return _target == null || _target.IsAlive; }
			}

			public bool Matches(Delegate handler)
			{
				return handler.Method == _method && handler.Target == (_target == null ? null : _target.Target);
			}

			/// <summary> The handler as a delegate; null when its object is gone.</summary>
			public Delegate CreateDelegate()
			{
				object target = _target == null ? null : _target.Target;
				if (_target != null && target == null) return null;
				return Delegate.CreateDelegate(_type, target, _method);
			}
		}
	}
}
