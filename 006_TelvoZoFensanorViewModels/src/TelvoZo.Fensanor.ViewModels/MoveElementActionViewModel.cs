/*
 * Runs a two-step viewport action that moves one element position along an expansion joint
 * section. The first accepted point picks the nearest element position and its section, and stores
 * the range that position may move in; these three fields are the state that later steps share.
 * While the cursor moves, the properties project the cursor onto the picked section to show a
 * prototype, the neighbouring boundaries and a length hint. FinishAction writes that length into
 * the picked position and into every position that shared its old X, sending a "ModelChanged"
 * message for each. FinishAction and CancelAction both reset the shared state.
 */
using torronia.Toolkit.Geometry;
using System.Collections.Generic;
using System.Linq;

using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.ViewModels.Messages;


namespace TelvoZo.Fensanor.ViewModels
{
    /// <summary>
    /// Picking works only while the first intermediate point exists. Several properties read the
    /// picked fields without a null check, so they rely on AddIntermediateActionPoint having set
    /// them.
    /// </summary>
    public class MoveElementActionViewModel : Viewport3DActionViewModel
    {
        #region Fields

        /// <summary>
        /// Turns lengths into display text for the cursor hint and ConvertLengthToString.
        /// </summary>
        private MeasureConverter measureConverter;

        /// <summary>
        /// The picked element position and its joint section are null until the first intermediate
        /// point is added, and are set back to null on finish or cancel.
        /// </summary>
        private ProjectPosition projectPosition;
        private ExpansionJointSection jointSection;
        private ElementPosition elementPosition;

        /// <summary>
        /// Allowed X values for the picked position. It is null before picking, or when the
        /// neighbours leave no room; a null range keeps CanFinishAction false.
        /// </summary>
        private torronia.Toolkit.Collections.Range<double> elementPositionRange;

        #endregion

        #region Properties

        /// <summary>
        /// Gibt die 3D-Positionen der benachbarten Dübel (bzw. der Enden des Fugenabschnitts)
        /// und des Dübelprototypen zurück.
        /// Zum Anzeigen der Position in der Ansicht.
        /// </summary>
        public IEnumerable<Point3d> BoundaryPositions
        {
            // Yields three points in order: the previous neighbour (or the section start), the
            // prototype at the cursor, and the next neighbour (or the section end). Section ends
            // take the picked position's Y as their Z, so all three points lie at the same height.
            get
            {
                var actionPoint = GetProjectedActionPoint(CurrentActionPoint);

                if (actionPoint.IsUndefined())
                {
                    yield break;
                }

                if (elementPosition == null)
                {
                    yield break;
                }

                // First throws if no result belongs to the picked section. Picking only succeeds
                // when such a result exists, so this holds while the picked state is set.
                var dowelConnectionResult = projectPosition.DesignResult.DowelConnectionResults
                    .First(o => o.DowelConnection.ExpansionJointSection == jointSection);

                // Neighbours are found by X order inside the selected element result of the picked
                // section.
                var previousPosition = GetPreviousElementPosition(elementPosition, (ElementResult)dowelConnectionResult.SelectedElementResult);
                var nextPosition = GetNextElementPosition(elementPosition, (ElementResult)dowelConnectionResult.SelectedElementResult);

                if (previousPosition != null)
                {
                    yield return ElementPositionToWorldCoordinates(previousPosition, jointSection);
                }
                else
                {
                    yield return new Point3d(
                        jointSection.StartNode.Position.X,
                        jointSection.StartNode.Position.Y,
                        elementPosition.Y
                    );
                }

                // This is the point between the two neighbours, so a view can draw the gap on each
                // side of it.
                yield return ElementPositionPrototype;

                if (nextPosition != null)
                {
                    yield return ElementPositionToWorldCoordinates(nextPosition, jointSection);
                }
                else
                {
                    yield return new Point3d(
                        jointSection.EndNode.Position.X,
                        jointSection.EndNode.Position.Y,
                        elementPosition.Y
                    );
                }
            }
        }

        public override bool CanAddIntermediateActionPoint
        {
            // Only the first intermediate point can be added, and only when an element position
            // lies within reach of the cursor. After that, further clicks are refused and the
            // action waits to be finished.
            get
            {
                // Noch keine Zwischenpunkte gesetzt?
                if (IntermediateActionPoints.Count == 0)
                {
                    var actionPoint = CurrentActionPoint;

                    // Eingabeposition wird projiziert
                    actionPoint = GetProjectedActionPoint(CurrentActionPoint);

                    // Ist an der Eingabeposition ein gültiger Dübel vorhanden?
                    if (GetNearestElementPosition(actionPoint) != null)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Returns true only when a position is picked and has a non-null range, and the cursor's
        /// distance from the section start falls inside that range. FinishAction repeats the same
        /// distance calculation.
        /// </summary>
        public override bool CanFinishAction
        {
            get
            {
                var actionPoint = GetProjectedActionPoint(CurrentActionPoint);

                if (elementPosition == null)
                {
                    return false;
                }

                if (jointSection == null)
                {
                    return false;
                }

                if (elementPositionRange == null)
                {
                    return false;
                }

                if (actionPoint.IsUndefined())
                {
                    return false;
                }

                var projectedJointSection = jointSection.ToLine2d();
                var projectedPoint = projectedJointSection.ProjectedPointOnLine(actionPoint, true);

                // The measure is taken from the section start, in the same units as
                // ElementPosition.X. This lets the range check below compare like with like.
                var length = Point2d.Distance(projectedJointSection.Start, projectedPoint);

                return elementPositionRange.Contains(length);
            }
        }

        public override Point2d CurrentActionPoint
        {
            get
            {
                // For the two wall-to-wall installation types, the cursor's Z and Y form the 2D
                // point; every other type uses X and Y.
                if (projectPosition.InstallationType == InstallationType.WallToEndOfWall ||
                    projectPosition.InstallationType == InstallationType.WallToFaceOfWall)
                {
                    Point3d point = CursorPosition;

                    return new Point2d(point.Z, point.Y);
                }
                else
                {
                    Point3d point = CursorPosition;

                    return new Point2d(point.X, point.Y);
                }
            }
        }

        public override Point3d CursorPosition
        {
            get
            {
                return base.CursorPosition;
            }
            // Raises notifications only on a real change. The prototype-related properties are
            // refreshed only after a position has been picked, because before that they would
            // return nothing.
            set
            {
                if (base.CursorPosition != value)
                {
                    base.CursorPosition = value;

                    OnPropertyChanged("HotElementPosition");
                    OnPropertyChanged("CursorHintText");

                    if (elementPosition != null)
                    {
                        OnPropertyChanged("CanFinishAction");
                        OnPropertyChanged("BoundaryPositions");
                        OnPropertyChanged("ElementPositionPrototype");
                    }
                }
            }
        }

        /// <summary>
        /// Before picking, the hint shows the current X of the element position under the cursor.
        /// After picking, it shows the X the position would get if the action finished now. It
        /// returns null when neither case applies.
        /// </summary>
        public override string CursorHintText
        {
            get
            {
                // Eingabeposition wird projiziert
                var actionPoint = GetProjectedActionPoint(CurrentActionPoint);

                if (actionPoint.IsUndefined())
                {
                    return null;
                }

                if (elementPosition != null)
                {
                    var projectedJointSection = jointSection.ToLine2d();
                    var projectedPoint = projectedJointSection.ProjectedPointOnLine(actionPoint, true);

                    var length = Point2d.Distance(projectedJointSection.Start, projectedPoint);

                    return string.Format("X: {0}", measureConverter.ConvertLength(length, true));
                }

                // Ist an der Eingabeposition ein gültiger Dübel vorhanden?
                ElementPosition nearestElementPosition = GetNearestElementPosition(actionPoint);

                if (nearestElementPosition != null)
                {
                    return string.Format("X: {0}", measureConverter.ConvertLength(nearestElementPosition.X, true));
                }

                return null;
            }
        }

        /// <summary>
        /// Gibt die berechnete 3D-Position der transparent gehaltene Position des Dübels an der Eingabeposition zurück.
        /// Zum Anzeigen des Dübels in der Ansicht.
        /// </summary>
        public Point3d HotElementPosition
        {
            get
            {
                // Once picked, the highlighted point stays fixed at the picked element's current
                // location, whatever the cursor does.
                if (IntermediateActionPoints.Any())
                {
                    return ElementPositionToWorldCoordinates(elementPosition, jointSection);
                }

                var actionPoint = GetProjectedActionPoint(CurrentActionPoint);

                // Before picking, this repeats the nearest search on every read. It returns
                // Point3d.Undefined when nothing lies within 300 units.
                var nearestElementPosition = GetNearestElementPosition(actionPoint);

                if (nearestElementPosition == null)
                {
                    return Point3d.Undefined;
                }

                var nearestJointSection = GetNearestExpansionJointSection(actionPoint);

                return ElementPositionToWorldCoordinates(nearestElementPosition, nearestJointSection);
            }
        }

        public ExpansionJointSection HotJointSection
        {
            get
            {
                // Mirrors HotElementPosition: the picked section is returned after the first
                // point, and before it only a section that actually has an element position within
                // reach.
                if (IntermediateActionPoints.Any())
                {
                    return jointSection;
                }

                var actionPoint = GetProjectedActionPoint(CurrentActionPoint);

                if (GetNearestElementPosition(actionPoint) == null)
                {
                    return null;
                }

                return GetNearestExpansionJointSection(actionPoint);
            }
        }

        /// <summary>
        /// Gibt die berechnete 3D-Position des Dübelprototypen an der Eingabeposition zurück.
        /// </summary>
        public Point3d ElementPositionPrototype
        {
            // The projected cursor point gives X and Y, and the picked position's Y becomes the
            // height. For example, a cursor at (50, 10) over a section along the X axis gives (50,
            // 0, Y).
            get
            {
                if (elementPosition == null)
                {
                    return Point3d.Undefined;
                }

                if (jointSection == null)
                {
                    return Point3d.Undefined;
                }

                var actionPoint = GetProjectedActionPoint(CurrentActionPoint);

                var projectedPoint = jointSection.ToLine2d().ProjectedPointOnLine(actionPoint, true);

                return new Point3d(
                    projectedPoint.X,
                    projectedPoint.Y,
                    elementPosition.Y
                );
            }
        }

        /// <summary>
        /// Marks the action as taking more than one point: the first picks the position, and
        /// finishing places it.
        /// </summary>
        public override bool IsMultiPointAction
        {
            get
            {
                return true;
            }
        }

        public ProjectPosition ProjectPosition
        {
            get
            {
                return projectPosition;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// No picking state is set here; it stays empty until AddIntermediateActionPoint runs.
        /// </summary>
        public MoveElementActionViewModel(ProjectPosition projectPosition, MeasureConverter measureConverter)
        {
            this.projectPosition = projectPosition;
            this.measureConverter = measureConverter;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fügt einen neuen Zwischenpunkt hinzu.
        /// </summary>
        public override void AddIntermediateActionPoint()
        {
            // The base adds the current point. Everything below reads only the first intermediate
            // point, so later points would not change the picked state.
            base.AddIntermediateActionPoint();

            if (IntermediateActionPoints.Any())
            {
                // Position and section are searched separately, but both use the same point, so
                // the section matches the one the position was found on.
                this.elementPosition = GetNearestElementPosition(GetProjectedActionPoint(IntermediateActionPoints.First()));

                jointSection = GetNearestExpansionJointSection(GetProjectedActionPoint(IntermediateActionPoints.First()));

                // The range is computed once at pick time from the neighbours of the picked
                // position. CanFinishAction then checks against it on every cursor move.
                var dowelConnectionResult = projectPosition.DesignResult.DowelConnectionResults.First(
                    o => o.DowelConnection.ExpansionJointSection == jointSection);

                // Start- und Endposition werden berechnet und als Bereich gespeichert
                elementPositionRange = GetElementPositionRange(elementPosition, (ElementResult)dowelConnectionResult.SelectedElementResult, dowelConnectionResult);
            }
        }

        /// <summary>
        /// Bricht die Aktion ab und setzt alle darin berechneten und
        /// zwischengespeicherten Eigenschaften in einen definierten
        /// Anfangszustand zurück.
        /// </summary>
        public override void CancelAction()
        {
            // Resets the same fields that FinishAction clears, so the next first click starts a
            // new pick.
            ClearIntermediateActionPoints();

            elementPosition = null;
            jointSection = null;
            elementPositionRange = null;
        }

        /// <summary>
        /// Uses the same conversion flag as the cursor hint, so outside callers get matching text.
        /// </summary>
        public string ConvertLengthToString(double value)
        {
            return measureConverter.ConvertLength(value, true);
        }

        /// <summary>
        /// Beendet die Aktion in der die berechnete Positionsänderung
        /// übernommen und alle angehängten Objekte darüber in Kenntnis
        /// gesetzt werden.
        /// </summary>
        public override void FinishAction()
        {
            // Returning early when CanFinishAction is false leaves the model and the picked state
            // untouched. The action can then continue.
            if (!CanFinishAction)
            {
                return;
            }

            var actionPoint = GetProjectedActionPoint(CurrentActionPoint);

            var projectedJointSection = jointSection.ToLine2d();
            var projectedPoint = projectedJointSection.ProjectedPointOnLine(actionPoint, true);

            var length = Point2d.Distance(projectedJointSection.Start, projectedPoint);

            var elementResult = projectPosition.DesignResult.DowelConnectionResults.First(
                o => o.DowelConnection.ExpansionJointSection == jointSection).SelectedElementResult;

            // Die ursprünglichen Positionen werden gesichert, bevor die neue Position übernommen wird.
            elementResult.SaveOriginalPositions();

            // The old X is kept so that positions aligned with the picked one can be found after
            // its X has changed.
            var directionPositionX = elementPosition.X;

            // The new X is the distance along the section from its start. For example, a section
            // from (0,0) to (300,400) with the cursor projected onto (60,80) gives 100.
            elementPosition.X = length;

            // The message tells subscribers which object and property changed.
            this.SendMessage<ModelChangedMessage>("ModelChanged",
                new ModelChangedMessage(this, elementPosition, "X", false));

            // Exact double equality selects every position that had the same old X, so they keep
            // moving together. The picked position already holds the new value, so it matches here
            // only if the new X equals the old one.
            var positions = elementResult.Positions.Where(o => o.X == directionPositionX).ToArray();

            for (var i = 0; i < positions.Length; i++)
            {
                var position = positions[i];

                // Weitere Dübel mit der gleichen X-Position werden mitverschoben
                position.X = length;

                this.SendMessage<ModelChangedMessage>("ModelChanged",
                    new ModelChangedMessage(this, position, "X", false));
            }

            // Clears the picked state after the model change, so HotElementPosition returns to the
            // nearest search.
            ClearIntermediateActionPoints();

            elementPosition = null;
            jointSection = null;
            elementPositionRange = null;
        }

        /// <summary>
        /// Gibt die Eingabeposition zur weiteren Verarbeitung zurück.
        /// </summary>
        /// <param name="actionPoint">Die übergebene Position.</param>
        /// <returns>Die zu verwendende Position.</returns>
        protected Point2d GetProjectedActionPoint(Point2d actionPoint)
        {
            // Returns the point unchanged. All position and section searches pass through here.
            return actionPoint;
        }

        /// <summary>
        /// Gibt die der Eingabeposition am nächsten gelegene Dübelposition
        /// des nächstgelegenen Fugenabschnitts zurück.
        /// WICHTIG: Die Elementposition x-Koordinate entspricht der Ausrichtung
        /// entlang der Ankerachse.
        /// </summary>
        /// <param name="actionPoint">Die aktuell ausgewählte Position.</param>
        /// <returns>Die nächstgelegene Dübelposition oder null.</returns>
        protected ElementPosition GetNearestElementPosition(Point2d actionPoint)
        {
            // Returns null when there is no design result, no section within 300 units, no
            // connection on that section, no matching connection result, no selected element
            // result, or no position within 300 units.
            if (projectPosition.DesignResult == null)
            {
                return null;
            }

            ExpansionJointSection nearestJointSection = GetNearestExpansionJointSection(actionPoint);
            if (nearestJointSection == null)
            {
                return null;
            }

            if (nearestJointSection.DowelConnection == null)
            {
                return null;
            }

            if (!projectPosition.DesignResult.DowelConnectionResults.Any(
                o => o.DowelConnection.ExpansionJointSection == nearestJointSection))
            {
                return null;
            }

            var dowelConnectionResult = projectPosition.DesignResult.DowelConnectionResults.First(
                o => o.DowelConnection.ExpansionJointSection == nearestJointSection);

            if (dowelConnectionResult.SelectedElementResult == null)
            {
                return null;
            }

            var positionCandidate = default(ElementPosition);
            // 300 is both the starting best distance and the cut-off. A position farther than that
            // is never returned.
            var shortestDistance = 300d;

            foreach (var position in dowelConnectionResult.SelectedElementResult.Positions)
            {
                var positionOnMember = ElementPositionToWorldCoordinates(position, nearestJointSection);
                var position2d = new Point2d(positionOnMember.X, positionOnMember.Y); // Transform to XY-cartesian coordinates

                var distance = Point2d.Distance(actionPoint, position2d);
                // The comparison uses <=, so when two positions are equally close, the later one
                // in the list wins.
                if (distance <= shortestDistance)
                {
                    positionCandidate = position;
                    shortestDistance = distance;
                }
            }

            // This is still null (the default) when no position came within the cut-off.
            return positionCandidate;
        }

        /// <summary>
        /// Ermittelt den am nächsten gelegenen Fugenausschnitt der Eingabeposition.
        /// </summary>
        /// <param name="actionPoint">Die aktuell ausgewählte Position.</param>
        /// <returns>den am nächsten gelegenen Fugenausschnitt.</returns>
        protected virtual ExpansionJointSection GetNearestExpansionJointSection(Point2d actionPoint)
        {
            ExpansionJointSection expansionJointSectionCandidate = null;

            // Uses the same 300-unit cut-off as the position search. Because the comparison is
            // strict, the first of two equally near sections is kept, and null is returned when
            // none is within reach.
            var shortestProjectionDistance = 300d;

            foreach (var expansionJointSection in projectPosition.ExpansionJoint.Sections)
            {
                var expansionJointSection2d = expansionJointSection.ToLine2d();
                var expansionJointSectionPoint = expansionJointSection2d.DistanceToPoint(actionPoint);

                if (expansionJointSectionPoint < shortestProjectionDistance)
                {
                    expansionJointSectionCandidate = expansionJointSection;
                    shortestProjectionDistance = expansionJointSectionPoint;
                }
            }

            return expansionJointSectionCandidate;
        }

        protected Point3d ElementPositionToWorldCoordinates(ElementPosition elementPosition, ExpansionJointSection jointSection)
        {
            // Moves X units along the unit direction from the start node and uses Y as the height.
            // For example, start (0,0) and end (300,400) give direction (0.6,0.8), so X=100 maps
            // to (60, 80, Y).
            var direction = Vector2d.Normalize(jointSection.EndNode.Position - jointSection.StartNode.Position);

            return new Point3d(
                jointSection.StartNode.Position.X + direction.X * elementPosition.X,
                jointSection.StartNode.Position.Y + direction.Y * elementPosition.X,
                elementPosition.Y
            );
        }

        private torronia.Toolkit.Collections.Range<double> GetElementPositionRange(ElementPosition position, ElementResult elementResult, DowelConnectionResult dowelConnectionResult)
        {
            var previousPosition = GetPreviousElementPosition(position, elementResult);
            var nextPosition = GetNextElementPosition(position, elementResult);

            // Without a previous neighbour, the lower bound is the edge distance; otherwise it is
            // the previous X plus the minimum spacing. For example, a previous X of 100 with a
            // spacing of 80 gives 180. Both bounds read the left spacing values.
            double minimum = previousPosition == null ? elementResult.DowelSpacingsLeft.MinEdgeDistance : previousPosition.X + elementResult.DowelSpacingsLeft.MinSpacing;
            // Without a next neighbour, the upper bound is the section length minus the edge
            // distance. Otherwise it is the next X minus the spacing; for example, 400 - 80 gives
            // 320, so the range is [180, 320].
            double maximum = nextPosition == null ? dowelConnectionResult.DowelConnection.ExpansionJointSection.Length - elementResult.DowelSpacingsLeft.MinEdgeDistance : nextPosition.X - elementResult.DowelSpacingsLeft.MinSpacing;

            // Written as a negation so that NaN bounds also return null. A null range blocks
            // finishing.
            if (!(maximum >= minimum))
            {
                return null;
            }

            return new torronia.Toolkit.Collections.Range<double>(minimum, maximum);
        }

        private ElementPosition GetPreviousElementPosition(ElementPosition position, ElementResult elementResult)
        {
            // Sorting by X descending and skipping past the given instance yields the next lower
            // X. With X values 100, 250 and 400, a position at 250 gives 100; the first position,
            // or one not in the list, gives null.
            return elementResult.Positions.OrderByDescending(p => p.X).SkipWhile(p => p != position).Skip(1).FirstOrDefault();
        }

        private ElementPosition GetNextElementPosition(ElementPosition position, ElementResult elementResult)
        {
            // This is the same walk in ascending order, so in that example 250 gives 400, and the
            // last position gives null.
            return elementResult.Positions.OrderBy(p => p.X).SkipWhile(p => p != position).Skip(1).FirstOrDefault();
        }

        #endregion
    }
}
