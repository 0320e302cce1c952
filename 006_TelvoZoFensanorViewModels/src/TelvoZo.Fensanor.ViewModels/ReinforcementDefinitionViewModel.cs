/*
 * Wraps one reinforcement definition as a read-only row for display, turning its fields into
 * strings. Bar count and diameter become one text, the joint side becomes a short number, the
 * reinforcement type becomes localized text and spacings are converted to display lengths through
 * the shared MeasureConverter. Entity hands back the wrapped definition unchanged through
 * IEntityViewModel. All values are computed on each read from the wrapped object, so they follow
 * its current state but raise no change notifications of their own.
 */
using System;

using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using torronia.Toolkit.Localization;

namespace TelvoZo.Fensanor.ViewModels
{
    public class ReinforcementDefinitionViewModel : ViewModelBase, IEntityViewModel
    {
        /// <summary>
        /// Every argument is stored as given; the caller supplies the id, so the generated default
        /// on the field is replaced.
        /// </summary>
        public ReinforcementDefinitionViewModel(ReinforcementDefinition reinforcementDefinition, String id, ExpansionJointSide expansionJointSide, MeasureConverter measureConverter)
        {
            this._reinforcementDefinition = reinforcementDefinition;
            this._id = id;
            this._expansionJointSide = expansionJointSide;
            this._measureConverter = measureConverter;
        }

        #region Variables and Properties

        String _id = Guid.NewGuid().ToString();
        public String Id
        {
            get
            {
                return this._id;
            }
        }
        public String Definition
        {
            get
            {
                // Bar count first, then diameter: 4 bars of diameter 12 give "4x12".
                return String.Format("{0}x{1}", this._reinforcementDefinition.NumberOfBars, this._reinforcementDefinition.Diameter);
            }
        }
        ExpansionJointSide _expansionJointSide;
        public String JointSide
        {
            get
            {
                // Left maps to "1" and Right to "2"; any other side value yields null, so the cell
                // shows nothing.
                switch (this._expansionJointSide)
                {
                    case ExpansionJointSide.Left: { return "1"; }
                    case ExpansionJointSide.Right: { return "2"; }
                    default: { return null; }
                }
            }
        }
        ReinforcementDefinition _reinforcementDefinition;
        public Object Entity
        {
            get { return this._reinforcementDefinition; }
        }
        public String ReinforcementType
        {
            get
            {
                // Each case passes a resource key together with English text to the localization
                // service and converts the result to a string; types not listed here fall through
                // to null.
                switch (this._reinforcementDefinition.ReinforcementType)
                {
                    case Entities.ReinforcementType.Cap: { return LocalizationService.Instance.Localize("ReinforcementType.Cap", "Cap").ToString(); }
                    case Entities.ReinforcementType.Loop: { return LocalizationService.Instance.Localize("ReinforcementType.Loop", "Loop").ToString(); }
                    case Entities.ReinforcementType.Horizontal: { return LocalizationService.Instance.Localize("ReinforcementType.Horizontal", "Horizontal").ToString(); }
                    case Entities.ReinforcementType.Longitudinal: { return LocalizationService.Instance.Localize("ReinforcementType.Longitudinal", "Longitudinal").ToString(); }
                    case Entities.ReinforcementType.Shear: { return LocalizationService.Instance.Localize("ReinforcementType.Shear", "Shear").ToString(); }
                    case Entities.ReinforcementType.Suspended: { return LocalizationService.Instance.Localize("ReinforcementType.Suspended", "Suspended").ToString(); }
                    case Entities.ReinforcementType.SuspendedGirder: { return LocalizationService.Instance.Localize("ReinforcementType.SuspendedGirder", "Suspended Girder").ToString(); }
                    case Entities.ReinforcementType.SuspendedLocal: { return LocalizationService.Instance.Localize("ReinforcementType.SuspendedLocal", "Suspended Local").ToString(); }
                    case Entities.ReinforcementType.SuspendedPos1: { return LocalizationService.Instance.Localize("ReinforcementType.SuspendedPos1", "Suspended Position 1").ToString(); }
                    case Entities.ReinforcementType.SuspendedPos2: { return LocalizationService.Instance.Localize("ReinforcementType.SuspendedPos2", "Suspended Position 2").ToString(); }
                    case Entities.ReinforcementType.SuspendedPos3: { return LocalizationService.Instance.Localize("ReinforcementType.SuspendedPos3", "Suspended Position 3").ToString(); }
                    case Entities.ReinforcementType.SuspendedPos4: { return LocalizationService.Instance.Localize("ReinforcementType.SuspendedPos4", "Suspended Position 4").ToString(); }
                    case Entities.ReinforcementType.Vertical: { return LocalizationService.Instance.Localize("ReinforcementType.Vertical", "Vertical").ToString(); }
                    default: { return null; }
                }
            }
        }
        public String Spacing1
        {
            get
            {
                // NaN marks a spacing that is not set and shows as "-" instead of going through
                // the converter.
                if (Double.IsNaN(this._reinforcementDefinition.Spacing_1))
                {
                    return "-";
                }
                else { return this._measureConverter.ConvertShortLength(this._reinforcementDefinition.Spacing_1); }
            }
        }
        public String Spacing2
        {
            get
            {
                // Same rule as Spacing1, applied to the second spacing value.
                if (Double.IsNaN(this._reinforcementDefinition.Spacing_2))
                {
                    return "-";
                }
                else { return this._measureConverter.ConvertShortLength(this._reinforcementDefinition.Spacing_2); }
            }
        }

        /// <summary>
        /// Supplied by the caller and used only to format the two spacings, so its unit settings
        /// decide how they read.
        /// </summary>
        MeasureConverter _measureConverter;

        #endregion
    }
}
