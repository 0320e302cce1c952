/*
 * Represents a straight segment of an expansion joint between a start and an end path node, with a
 * width and an optional dowel connection that refers back to its section. Length, the min/max
 * thickness properties, GetMinimumJointThickness and ToLine2d all read the two nodes. Length and
 * GetMinimumJointThickness return NaN when a node is missing, while the other members need both
 * nodes set. Cloning deep-copies the nodes and the dowel, and deserialization restores the dowel's
 * link to this section.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using torronia.Toolkit.Geometry;
using torronia.Toolkit.Infrastructure;

namespace TelvoZo.Fensanor.Entities
{
	#region Using Directives

	#endregion

	[DataContract]
	public class ExpansionJointSection : WeakObservableObject
	{
		#region Member Variables

		[DataMember(Name = "DowelConnection", Order = 1)]
		private DowelConnection pDowelConnection;

		[DataMember(Name = "EndNode", Order = 2)]
		private ExpansionJointPathNode pEndNode;
		
		[DataMember(Name = "StartNode", Order = 3)]
		private ExpansionJointPathNode pStartNode;

		[DataMember(Name = "Width", Order = 4)]
		private double pWidth;

		#endregion

		#region Constructors and Destructors

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected ExpansionJointSection(ExpansionJointSection other)
		{
			// Both nodes are cloned, so the copy shares no node with other; a null node in other
			// throws here.
			pStartNode = (ExpansionJointPathNode)other.pStartNode.Clone();
			pEndNode = (ExpansionJointPathNode)other.pEndNode.Clone();

			pDowelConnection = null;
			if (other.pDowelConnection != null) {
				pDowelConnection = (DowelConnection)other.pDowelConnection.Clone();
				// Points the cloned dowel's back-reference at this copy rather than at other.
				pDowelConnection.ExpansionJointSection = this;
			}

			pWidth = other.pWidth;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public ExpansionJointSection()
		{
		}

		#endregion

		#region Public Propeties

		public DowelConnection DowelConnection
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get => pDowelConnection;

			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				// Unlike the copy constructor and DeserializationResolver, this setter leaves the
				// dowel's ExpansionJointSection unchanged.
				if (pDowelConnection == value) {
					return;
				}
				pDowelConnection = value;
				OnPropertyChanged(nameof(DowelConnection));
			}
		}

		public ExpansionJointPathNode EndNode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return pEndNode;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				if (pEndNode == value) {
					return;
				}
				pEndNode = value;
				OnPropertyChanged(nameof(EndNode));
			}
		}

		public double Length
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Without both nodes there is no segment, so NaN is returned instead of throwing.
				if (pStartNode == null || pEndNode == null) {
					return double.NaN;
				}
				return Point2d.Distance(pStartNode.Position, pEndNode.Position);
			}
		}

		public double MaxConcreteThicknessLeft
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				// Unlike Length, the four min/max thickness properties do not check the nodes for
				// null and throw if either is missing.
				return Math.Max(
					pStartNode.ThicknessConcreteElementLeft,
					pEndNode.ThicknessConcreteElementLeft);
			}
		}

		public double MaxConcreteThicknessRight
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return Math.Max(
					pStartNode.ThicknessConcreteElementRight,
					pEndNode.ThicknessConcreteElementRight);
			}
		}

		public double MinConcreteThicknessLeft
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return Math.Min(
					pStartNode.ThicknessConcreteElementLeft,
					pEndNode.ThicknessConcreteElementLeft);
			}
		}

		public double MinConcreteThicknessRight
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return Math.Min(
					pStartNode.ThicknessConcreteElementRight,
					pEndNode.ThicknessConcreteElementRight);
			}
		}

		public ExpansionJointPathNode StartNode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return pStartNode;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				if (pStartNode == value) {
					return;
				}
				pStartNode = value;
				OnPropertyChanged(nameof(StartNode));
			}
		}

		public double Width
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return pWidth;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				if (pWidth == value) {
					return;
				}
				pWidth = value;
				OnPropertyChanged(nameof(Width));
			}
		}

		#endregion

		#region Public Methods and Functions

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual object Clone()
		{
			return new ExpansionJointSection(this);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public double GetMinimumJointThickness(double offset)
		{
			if (pStartNode == null || pEndNode == null) {
				return double.NaN;
			}
			// Takes the smaller joint thickness of the two ends at the same offset. Example: start
			// left 20/right 30, end left 16/right 30, offset -5: start gives 15, end gives 11,
			// result 11.
			return Math.Min(
				pStartNode.GetJointThickness(offset),
				pEndNode.GetJointThickness(offset));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Line2d ToLine2d()
		{
			// Reads the nodes through the public properties, so both must be set.
			return new Line2d(StartNode.Position, EndNode.Position);
		}

		#endregion Public Methods and Functions

		#region Internal Methods and Functions

		/// <summary>
		/// Runs after data-contract deserialization and links the dowel back to this section
		/// instance, as the copy constructor does for clones.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		[OnDeserialized]
		internal void DeserializationResolver(StreamingContext context)
		{
			if (pDowelConnection != null) {
				pDowelConnection.ExpansionJointSection = this;
			}
		}

		#endregion Internal Methods and Functions
	}
}
