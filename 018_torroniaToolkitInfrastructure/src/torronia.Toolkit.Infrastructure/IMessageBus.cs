using System;

namespace torronia.Toolkit.Infrastructure
{
	/// <summary> Carries messages between parts that do not know each other: a message sent under a name reaches the handlers subscribed to that name.</summary>
	public interface IMessageBus
	{
		void Subscribe<TMessage>(string messageId, Action<TMessage> handler);

		void Unsubscribe<TMessage>(string messageId, Action<TMessage> handler);

		void SendMessage<TMessage>(string messageId, TMessage message);
	}
}
