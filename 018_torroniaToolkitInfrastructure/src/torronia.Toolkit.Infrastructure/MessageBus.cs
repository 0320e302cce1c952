using System;
using System.Collections.Generic;

namespace torronia.Toolkit.Infrastructure
{
	/// <summary> A message bus that calls the subscribed handlers synchronously, in the order of their subscription.</summary>
	public class MessageBus : IMessageBus
	{
		private readonly Dictionary<string, List<Delegate>> _handlers = new Dictionary<string, List<Delegate>>();

		public void Subscribe<TMessage>(string messageId, Action<TMessage> handler)
		{
			if (messageId == null) throw new ArgumentNullException("messageId");
			if (handler == null) throw new ArgumentNullException("handler");
			lock (_handlers)
			{
				List<Delegate> handlers;
				if (!_handlers.TryGetValue(messageId, out handlers))
					_handlers[messageId] = handlers = new List<Delegate>();
				handlers.Add(handler);
			}
		}

		public void Unsubscribe<TMessage>(string messageId, Action<TMessage> handler)
		{
			lock (_handlers)
			{
				List<Delegate> handlers;
				if (messageId != null && _handlers.TryGetValue(messageId, out handlers))
					handlers.Remove(handler);
			}
		}

		/// <summary> Calls every handler subscribed under <paramref name="messageId"/> that takes a <typeparamref name="TMessage"/>.</summary>
		public void SendMessage<TMessage>(string messageId, TMessage message)
		{
			Delegate[] handlers;
			lock (_handlers)
			{
				List<Delegate> subscribed;
				if (messageId == null || !_handlers.TryGetValue(messageId, out subscribed)) return;
				handlers = subscribed.ToArray();
			}
			foreach (Delegate handler in handlers)
			{
				var action = handler as Action<TMessage>;
				if (action != null) action(message);
			}
		}
	}
}
