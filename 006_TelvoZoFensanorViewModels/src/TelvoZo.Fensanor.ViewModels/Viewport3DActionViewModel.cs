/*
 * Base for viewport actions that the user builds by picking points. Subclasses supply the hint
 * text and say whether points can be added or the action finished. This class tracks the cursor
 * and collects the picked points. The current 2D action point is the cursor's X and Y, with Z
 * dropped.
 */
using System;
using System.Collections.Generic;
using torronia.Toolkit.Geometry;

namespace TelvoZo.Fensanor.ViewModels
{
    public abstract class Viewport3DActionViewModel : ViewModelBase
    {
        public abstract String CursorHintText
        {
            get;
        }

        public abstract bool IsMultiPointAction
        {
            get;
        }

        public abstract bool CanAddIntermediateActionPoint
        {
            get;
        }

        public abstract bool CanFinishAction
        {
            get;
        }


        /// <summary>
        /// Provided for subclasses that compare points; nothing in this class reads it.
        /// </summary>
        protected static readonly double PointEqualityTolerance = 0.001;


        private Point3d _cursorPosition = Point3d.Undefined;

        public virtual Point2d CurrentActionPoint
        {
            get
            {
                return new Point2d(_cursorPosition.X, _cursorPosition.Y);
            }
        }

        public virtual Point3d CursorPosition
        {
            get
            {
                return _cursorPosition;
            }
            set
            {
                // CurrentActionPoint is derived from the cursor, so it is announced only when the
                // cursor value actually changed.
                if (this.Set<Point3d>(ref _cursorPosition, value, "CursorPosition"))
                {
                    OnPropertyChanged("CurrentActionPoint");
                }
            }
        }


        private List<Point2d> _intermediateActionPoints = new List<Point2d>();

        protected IReadOnlyList<Point2d> IntermediateActionPoints
        {
            get
            {
                return _intermediateActionPoints;
            }
        }

        public virtual void AddIntermediateActionPoint()
        {
            // If the subclass disallows adding, this call is silently ignored. Duplicate points
            // are not filtered.
            if (CanAddIntermediateActionPoint) _intermediateActionPoints.Add(CurrentActionPoint);
        }

        protected void ClearIntermediateActionPoints()
        {
            _intermediateActionPoints.Clear();
        }

        protected void AddIntermediateActionPoint(Point2d actionPoint)
        {
            _intermediateActionPoints.Add(actionPoint);
        }

        public abstract void CancelAction();

        public abstract void FinishAction();

    }
}
