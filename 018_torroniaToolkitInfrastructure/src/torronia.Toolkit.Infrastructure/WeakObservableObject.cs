using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace torronia.Toolkit.Infrastructure
{
	/// <summary>
	/// Base of the entities and settings: notifies its listeners of changed properties. The listeners are held
	/// weakly, so that a model object does not keep alive the view models that listen to it: a handler is called
	/// as long as the object it belongs to lives (a static handler always).
	/// </summary>
	[Serializable]
	public abstract class WeakObservableObject : INotifyPropertyChanged
	{
		[NonSerialized]
		private List<WeakHandler> _handlers;

		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				if (value == null) return;
				if (_handlers == null) _handlers = new List<WeakHandler>();
				foreach (PropertyChangedEventHandler handler in value.GetInvocationList())
					_handlers.Add(new WeakHandler(handler));
			}
			remove
			{
				if (value == null || _handlers == null) return;
				foreach (PropertyChangedEventHandler handler in value.GetInvocationList())
				{
					int index = _handlers.FindLastIndex(o => o.Matches(handler));
					if (index >= 0) _handlers.RemoveAt(index);
				}
			}
		}

		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (_handlers == null) return;
			var args = new PropertyChangedEventArgs(propertyName);
			foreach (WeakHandler handler in _handlers.ToArray())
			{
				if (!handler.Invoke(this, args)) _handlers.Remove(handler);
			}
		}

		private sealed class WeakHandler
		{
			private readonly WeakReference _target;
			private readonly MethodInfo _method;

			public WeakHandler(PropertyChangedEventHandler handler)
			{
				_target = handler.Target == null ? null : new WeakReference(handler.Target);
				_method = handler.Method;
			}

			public bool Matches(PropertyChangedEventHandler handler)
			{
				return handler.Method == _method && handler.Target == (_target == null ? null : _target.Target);
			}

			/// <summary> Calls the handler; false when its object is gone.</summary>
			public bool Invoke(object sender, PropertyChangedEventArgs args)
			{
				object target = null;
				if (_target != null)
				{
					target = _target.Target;
					if (target == null) return false;
				}
				((PropertyChangedEventHandler)Delegate.CreateDelegate(typeof(PropertyChangedEventHandler), target, _method))(sender, args);
				return true;
			}
		}
	}
}
