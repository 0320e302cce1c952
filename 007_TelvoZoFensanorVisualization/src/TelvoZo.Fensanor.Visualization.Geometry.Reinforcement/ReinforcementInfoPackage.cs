using System.Collections.Generic;

using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Visualization.Geometry.Reinforcement
{
	/// <summary>
	/// Datensatz, der im Rahmen der Visualisierung als Argument für die Suche nach Geometriekörpern an Bauteilen benötigt wird
	/// </summary>
	public class ReinforcementInfoPackage
	{
		/// <summary>
		/// Wahre Dimension des Betonbauteils (Tiefe/Dicke in z-Richtung)
		/// </summary>
		public double ActualConcreteElementDepth { get; set; }
		/// <summary>
		/// True height of the concrete element, which may differ from DrawnConcreteElementHeight.
		/// AvailableHeight subtracts the top and bottom cover from it without any limit, e.g. 0.30
		/// - 0.03 - 0.04 = 0.23, and it turns negative when the covers exceed the height.
		/// </summary>
		public double ActualConcreteElementHeight { get; set; }
		/// <summary>
		/// True length of the concrete element, kept apart from DrawnConcreteElementLength.
		/// </summary>
		public double ActualConcreteElementLength { get; set; }
		/// <summary>
		/// Verfügbare Höhe in welcher die zu erzeugende Bewehrung liegen kann
		/// </summary>
		public double AvailableHeight => ActualConcreteElementHeight - ConcreteCoverTop - ConcreteCoverBottom;
		/// <summary>
		/// Untere Betondeckung des Betonbauteils
		/// </summary>
		public double ConcreteCoverBottom { get; set; }
		/// <summary>
		/// Seitliche Betondeckung des Betonbauteils
		/// </summary>
		public double ConcreteCoverSide { get; set; }
		/// <summary>
		/// Obere Betondeckung des Betonbauteils
		/// </summary>
		public double ConcreteCoverTop { get; set; }
		/// <summary>
		/// Dicke der Verbindung an welcher ein Querstoß gezeigt werden soll
		/// </summary>
		public double ConnectionHeight { get; set; }
		/// <summary>
		/// Die Bewehrung welche erzeugt werden soll
		/// </summary>
		public ReinforcementDefinition Definition { get; set; }
		/// <summary>
		/// Zu zeichnende Tiefe des zu bewehrenden Betonbauteils
		/// </summary>
		public double DrawnConcreteElementDepth { get; set; }
		/// <summary>
		/// Zu zeichnende Höhe des zu bewehrenden Betonbauteils
		/// </summary>
		public double DrawnConcreteElementHeight { get; internal set; }
		/// <summary>
		/// Zu zeichnende Länge des zu bewehrenden Betonbauteils
		/// </summary>
		public double DrawnConcreteElementLength { get; set; }
		/// <summary>
		/// Position der Oberkante Wand/Stütze an welcher ein Querstoß getätigt werden soll
		/// </summary>
		public double FaceOfWallJointPosition { get; set; }
		/// <summary>
		/// Durchmesser einer für die raumliche Ausrichtung der Stabachsensätze benötigte Bewehrungsstab
		/// </summary>
		public double InfluencingBarDiameter { get; set; }
		/// <summary>
		/// Abstand einer für die raumliche Ausrichtung der Stabachsensätze benötigte Bewehrungsstab
		/// </summary>
		public double InfluencingSpacing { get; set; }
		/// <summary>
		/// Bewehrung die für die raumliche Ausrichtung der Stabachsensätze benötigt wird
		/// </summary>
		public ReinforcementDefinition InfluencingReinforcement { get; set; }
		/// <summary>
		/// Offset zur Konstruktion der verschiedenen Stabachsensätze, die bei der Erzeugung einer Bewehrung genutzt werden
		/// </summary>
		public double OffsetOrientation { get; set; }
		/// <summary>
		/// Position deren Bewehrung erzeugt werden soll
		/// </summary>
		public IEnumerable<ElementPosition> Positions { get; set; }
		/// <summary>
		/// Art des Ergebnisses zur Durchführung des Visualisierungsprozesses
		/// </summary>
		public ReinforcementResultType ReinforcementResultType { get; set; }
		/// <summary>
		/// Seite des Betonbauteils an welcher die Bewehrung erzeugt werden soll
		/// </summary>
		public ElementSide Side { get; set; }

		/// <summary>
		/// A new package starts with an offset of 1 instead of 0. Every other member keeps its
		/// default, so Positions, Definition and InfluencingReinforcement are null and all covers
		/// and dimensions are 0 until the caller sets them.
		/// </summary>
		public ReinforcementInfoPackage() => OffsetOrientation = 1;
	}
}
