/*
 * Represents a slab-to-slab joint as a ProjectPosition. It has one serialized, change-notifying
 * height offset, constant overrides give Slab on both sides and PlateToPlate, and Clone copies it
 * through the protected constructor.
 */
using System.Runtime.Serialization;
// ReSharper disable VirtualMemberCallInConstructor

namespace TelvoZo.Fensanor.Entities
{
	[DataContract]
	public partial class SlabToSlabPosition : ProjectPosition
	{
		#region Fields
		[DataMember(Order = 1, Name = nameof(HeightOffset))]
		private double _heightOffset;
		#endregion // Fields
		#region Constructors
		public SlabToSlabPosition()
		{
			OnCreated();
		}

		/// <summary>
		/// Passes other to the base constructor for inherited state, then copies the one local
		/// field.
		/// </summary>
		protected SlabToSlabPosition(SlabToSlabPosition other) : base(other)
		{
			_heightOffset = other._heightOffset;
		}

		partial void OnCreated();
		#endregion // Constructors

		public override ConcreteElementType ConcreteElementTypeLeft => ConcreteElementType.Slab;
		public override ConcreteElementType ConcreteElementTypeRight => ConcreteElementType.Slab;

		public double HeightOffset
		{
			get { return _heightOffset; }
			set
			{
				// Skips the notification when the value is unchanged.
				if (_heightOffset == value) return;
				_heightOffset = value;
				OnPropertyChanged(nameof(HeightOffset));
			}
		}

		public override InstallationType InstallationType => InstallationType.PlateToPlate;

		public override object Clone()
		{
			return new SlabToSlabPosition(this);
		}
	}

}
