using System.Collections.Generic;
using torronia.Toolkit.Infrastructure;
using Xunit;

namespace Fensanor.Tests
{
	public class InfrastructureTests
	{
		[Fact]
		public void MessageReachesOnlyTheHandlersSubscribedToItsName()
		{
			IMessageBus bus = new MessageBus();
			var received = new List<string>();
			System.Action<string> first = m => received.Add("first " + m);
			bus.Subscribe("ModelChanged", first);
			bus.Subscribe<string>("ModelChanged", m => received.Add("second " + m));
			bus.Subscribe<string>("SelectionChanged", m => received.Add("selection " + m));
			bus.Subscribe<int>("ModelChanged", m => received.Add("int " + m));

			bus.SendMessage("ModelChanged", "a");
			bus.Unsubscribe("ModelChanged", first);
			bus.SendMessage("ModelChanged", "b");

			Assert.Equal(new[] { "first a", "second a", "second b" }, received);
		}

		private class Entity : WeakObservableObject
		{
			public void Change(string name) { OnPropertyChanged(name); }
		}

		private class Listener
		{
			public readonly List<string> Changes = new List<string>();
			public void OnChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) { Changes.Add(e.PropertyName); }
		}

		[Fact]
		public void WeakObservableObjectNotifiesItsListenersUntilTheyLeave()
		{
			var entity = new Entity();
			var listener = new Listener();
			entity.PropertyChanged += listener.OnChanged;

			entity.Change("Width");
			entity.PropertyChanged -= listener.OnChanged;
			entity.Change("Length");

			Assert.Equal(new[] { "Width" }, listener.Changes);
		}
	}
}
