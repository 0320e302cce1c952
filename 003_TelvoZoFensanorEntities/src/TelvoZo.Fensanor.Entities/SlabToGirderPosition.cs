/*
 * Represents a slab-to-girder joint as a ProjectPosition. It stores and serializes two
 * change-notifying double values, and constant overrides fix the element pair and the installation
 * type. Clone duplicates the object through the protected copy constructor.
 */
using System.Runtime.Serialization;
// ReSharper disable VirtualMemberCallInConstructor

namespace TelvoZo.Fensanor.Entities
{
	[DataContract]
	public partial class SlabToGirderPosition : ProjectPosition
	{
		#region Fields

		/// <summary>
		/// Name = nameof(...) serializes the field under its property name rather than the
		/// underscore field name, and Order fixes its place in the contract.
		/// </summary>
		[DataMember(Order = 1, Name = nameof(GirderWidth))]
		private double _girderWidth;
		[DataMember(Order = 2, Name = nameof(HeightOffset))]
		private double _heightOffset;

		#endregion
		#region Constructors
		public SlabToGirderPosition()
		{
			OnCreated();
		}

		/// <summary>
		/// Copies both fields directly, so the copy raises no change notifications; OnCreated is
		/// not called on this path.
		/// </summary>
		protected SlabToGirderPosition(SlabToGirderPosition other) : base(other)
		{
			_girderWidth = other._girderWidth;
			_heightOffset = other._heightOffset;
		}

		partial void OnCreated();
		#endregion // Constructors

		public override ConcreteElementType ConcreteElementTypeLeft => ConcreteElementType.Slab;
		public override ConcreteElementType ConcreteElementTypeRight => ConcreteElementType.Girder;

		public double GirderWidth
		{
			get { return _girderWidth; }
			set
			{
				// Notifications fire only on an actual change; because NaN never equals itself,
				// assigning NaN notifies every time.
				if (_girderWidth == value) return;
				_girderWidth = value;
				OnPropertyChanged(nameof(GirderWidth));
			}
		}

		public double HeightOffset
		{
			get { return _heightOffset; }
			set
			{
				if (_heightOffset == value) return;
				_heightOffset = value;
				OnPropertyChanged(nameof(HeightOffset));
			}
		}

		public override InstallationType InstallationType => InstallationType.PlateToGirder;

		public override object Clone()
		{
			return new SlabToGirderPosition(this);
		}
	}

}
