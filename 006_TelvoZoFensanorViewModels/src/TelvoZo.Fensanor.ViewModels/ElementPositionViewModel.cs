/*
 * Exposes one element position's X coordinate to views as a converted length string and keeps it
 * consistent with its neighbours and with other view models. Setting X back-converts the text,
 * limits it between the neighbouring positions, stores it, and moves the other positions that
 * shared the old X to the new value, announcing each change through ModelChanged messages.
 * Incoming ModelChanged messages about this entity's X from other senders refresh the X binding.
 */
using System;
using System.Linq;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.ViewModels.Messages;
using torronia.Toolkit.Infrastructure;
using torronia.Toolkit.Measurement;
using torronia.Toolkit.Collections;

namespace TelvoZo.Fensanor.ViewModels
{
    public class ElementPositionViewModel : ViewModelBase, IEntityViewModel
    {
        private ElementPosition _elementPosition;
        private ElementResult _elementResult;
        private DowelConnectionResult _dowelconResult;
        private MeasureConverter _mconverter;

        public ElementPositionViewModel(ElementPosition elementPosition, ElementResult elementResult, DowelConnectionResult dowelConnectionResult, MeasureConverter measureConverter)
        {
            _elementPosition = elementPosition;
            _elementResult = elementResult;
            _dowelconResult = dowelConnectionResult;
            _mconverter = measureConverter;
            RegisterMessageHandler<ModelChangedMessage>("ModelChanged", OnModelChanged);
        }

        public object Entity
        {
            get { return _elementPosition; }
        }

        public string X
        {
            get { return (string) _mconverter.ConvertLength(_elementPosition.X, true); }
            set
            {
                Range<double> r = GetXRange();

                // Get and set the value
                double x = LimitValue(_mconverter.BackConvertLength(value, _elementPosition.X), r.LowerBound, r.UpperBound);
                // Original positions are saved only when the limited value differs, and before any
                // position is modified.
                if (_elementPosition.X != x)
                    _elementResult.SaveOriginalPositions();

                // Set the X value for the ElementPosition object
                double oldX = _elementPosition.X;
                // oldX is captured first because the aligned search below needs the value from
                // before the change; when Set reports no change, nothing is sent and no aligned
                // positions move.
                if (!Set(v => _elementPosition.X = v, _elementPosition.X, x, "X")) return;
                SendMessage("ModelChanged", new ModelChangedMessage(this, _elementPosition, "X", false));

                // Move the ElementPositions that had the same x value
                ElementPosition[] aligned = _elementResult.Positions.Where(p => p.X == oldX).ToArray();
                for (int i = 0; i < aligned.Length; i++)
                {
                    var n = aligned[i];
                    n.X = x; // Set the new x value for the ElementPosition object
                    // Inform Views about the change
                    SendMessage("ModelChanged", new ModelChangedMessage(this, n, "X", false));
                } // next element position
            }
        }

        private Range<double> GetXRange()
        {
            // pos1 is the position just before this one in Positions (found by searching the
            // reversed sequence), pos2 the one just after; either is null at an end of the list.
            ElementPosition pos1 = _elementResult.Positions.Reverse().SkipWhile(o => o != _elementPosition).Skip(1).FirstOrDefault();
            ElementPosition pos2 = _elementResult.Positions.SkipWhile(o => o != _elementPosition).Skip(1).FirstOrDefault();
            // Lower bound: the minimum edge distance for the first position, otherwise the
            // previous X plus the minimum spacing, e.g. 100 + 50 = 150.
            double range1 = pos1 == null
                ? _elementResult.DowelSpacingsLeft.MinEdgeDistance
                : pos1.X + _elementResult.DowelSpacingsLeft.MinSpacing;
            // The upper bound mirrors this against the section length or the next position, e.g. a
            // next position at 400 with spacing 50 gives 350.
            double range2 = pos2 == null
                ? _dowelconResult.DowelConnection.ExpansionJointSection.Length - _elementResult.DowelSpacingsLeft.MinEdgeDistance
                : pos2.X - _elementResult.DowelSpacingsLeft.MinSpacing;
            return new Range<double>(range1, range2);
        }

        private void OnModelChanged(ModelChangedMessage changedMessage)
        {
            // Messages this instance sent itself are ignored; an X change to this same entity from
            // elsewhere re-raises the X property change.
            if (changedMessage.Sender != this && changedMessage.ModelEntity == _elementPosition && changedMessage.PropertyName == "X")
                OnPropertyChanged("X");
        }
    }
}
