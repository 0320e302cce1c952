using System;
using System.ComponentModel;

namespace torronia.Toolkit.Infrastructure
{
	/// <summary> Base of the entities and settings: notifies its listeners of changed properties.</summary>
	[Serializable]
	public abstract class WeakObservableObject : INotifyPropertyChanged
	{
		[field: NonSerialized]
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}
	}
}
