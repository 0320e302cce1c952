/*
 * Wraps one dowel connection calculation result for display and turns the selected element result
 * into formatted strings, counts, status text and lazily built reinforcement lists. The current
 * element and reinforcement type are stored on the wrapped result entity, not here, so every
 * getter reads them back from it. Changing either selection clears the reinforcement caches,
 * raises change notifications for the dependent properties and broadcasts a SelectionChanged
 * message. Element position wrappers are rebuilt whenever the element changes, and a change of
 * their "X" property makes the calculation service recompute the element. Incoming ModelChanged
 * and SelectionChanged messages from other senders keep the position list and the selected
 * position in step.
 */
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.ViewModels.Messages;
using torronia.Toolkit.Infrastructure;
using torronia.Toolkit.Localization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace TelvoZo.Fensanor.ViewModels
{
    /// <summary>
    /// Holds the result of a dowel connection calculation.
    /// </summary>
    public class DowelConnectionResultViewModel : ViewModelBase, IEntityViewModel
    {
        #region Private

        /// <summary>
        /// The project position.
        /// </summary>
        private Entities.ProjectPosition projectPosition;

        /// <summary>
        /// The calculation service.
        /// </summary>
        private Calculation.CalculationService calculationService;

        /// <summary>
        /// The country.
        /// </summary>
        private Country country;

        /// <summary>
        /// The display name.
        /// </summary>
        private string displayName;

        /// <summary>
        /// Wrapped result entity; its SelectedElementResult and SelectedReinforcementResultType
        /// hold the selection state that most properties below depend on.
        /// </summary>
        private DowelConnectionResult dowelConnectionResult;
        /// <summary>
        /// Lazily built cache for HorizontalLoadDowelReinforcement; set back to null whenever the
        /// element, the reinforcement type or a position's X changes, so it is rebuilt on the next
        /// read.
        /// </summary>
        private List<ReinforcementDefinitionViewModel> horizontalDowelReinforcement;
        /// <summary>
        /// Element wrappers, built once in the constructor; SelectedElement looks up its value in
        /// this list.
        /// </summary>
        private List<NamedEntityViewModel<ElementResult>> pElements;
        /// <summary>
        /// Rebuilt by SetElementPositions from the selected element's positions; each entry is
        /// subscribed to SelfPropertyChanged.
        /// </summary>
        private List<ElementPositionViewModel> pElementPositions;
        private MeasureConverter pMC;
        /// <summary>
        /// Lazily built cache for VerticalLoadDowelReinforcement, cleared at the same points as the
        /// horizontal cache.
        /// </summary>
        private List<ReinforcementDefinitionViewModel> verticalDowelReinforcement;
        private List<NamedEntityViewModel<ReinforcementResultType>> reinforcementResultTypes;
        /// <summary>
        /// Changed through SelectedElementPosition, either by the view or by
        /// ReceiveSelectionChangedMessage.
        /// </summary>
        private ElementPositionViewModel selectedElementPosition;

        #endregion

        /// <summary>
        /// All fields are assigned before SetElementPositions runs, because that method reads
        /// dowelConnectionResult and pMC.
        /// </summary>
        public DowelConnectionResultViewModel(DowelConnectionResult dowelConnectionResult, string displayName, Entities.ProjectPosition projectPosition, Country country, Calculation.CalculationService calculationService, MeasureConverter measureConverter)
        {
            this.dowelConnectionResult = dowelConnectionResult;
            this.displayName = displayName;
            this.projectPosition = projectPosition;
            this.country = country;
            this.calculationService = calculationService;
            this.pMC = measureConverter;
            // Element labels are computed from the connection's total joint width and the country,
            // in the order returned by GetSortedElementResults.
            this.pElements = dowelConnectionResult.GetSortedElementResults().Cast<ElementResult>()
                .Select(o => new NamedEntityViewModel<ElementResult>(o, o.DowelSystemElement.GetElementName(dowelConnectionResult.DowelConnection.TotalJointWidth, country))).ToList();
            // The order matters: index 0 must be Normal and index 1 Shear, because
            // AvailableReinforcementResultTypes picks entries by index.
            this.reinforcementResultTypes = new List<NamedEntityViewModel<ReinforcementResultType>>
            {
                new NamedEntityViewModel<ReinforcementResultType>(ReinforcementResultType.Normal, LocalizationService.Instance.Localize("ReinforcementResultType.Normal", "Normal reinforcement").ToString()),
                new NamedEntityViewModel<ReinforcementResultType>(ReinforcementResultType.Shear, LocalizationService.Instance.Localize("ReinforcementResultType.Shear", "Shear reinforcement").ToString())
            };
            // pElementPositions is still null here, so the first call only builds the list and
            // subscribes each position.
            SetElementPositions();
            // The keys match those passed to SendMessage elsewhere in this class, so this instance
            // also receives its own messages; the handlers filter these out through the Sender
            // checks.
            RegisterMessageHandler<ModelChangedMessage>("ModelChanged", ReceiveModelChangedMessage);
            RegisterMessageHandler<SelectionChangedMessage>("SelectionChanged", ReceiveSelectionChangedMessage);
        }

        #region Public Properties

        /// <summary>
        /// Gets the available reinforcement result types.
        /// </summary>
        public IEnumerable<NamedEntityViewModel<ReinforcementResultType>> AvailableReinforcementResultTypes
        {
            // Iterator that is evaluated anew on each enumeration, so it follows the current
            // element: Normal is always yielded first and Shear only when the selected element has
            // a shear result on either side, giving one or two entries.
            get
            {
                yield return reinforcementResultTypes[0];

                if (HasShearReinforcementResult)
                {
                    yield return reinforcementResultTypes[1];
                }
            }
        }

        /// <summary>
        /// Gets the name of the entity.
        /// </summary>
        /// <value>
        /// The name of the entity.
        /// </value>
        public string DisplayName
        {
            // DisplayName is only stored and displayed here; it does not feed into any
            // calculation.
            get { return displayName; }
            set { Set(ref displayName, value); }
        }

        /// <summary>
        /// Gets the dowel connection result.
        /// </summary>
        /// <value>The dowel connection result.</value>
        public DowelConnectionResult DowelConnectionResult
        {
            get { return dowelConnectionResult; }
        }

        /// <summary>
        /// Gets the name of the element.
        /// </summary>
        public string ElementName
        {
            // Null without a selection; otherwise the label is built the same way as the labels in
            // Elements.
            get { return this.SelectedElement == null ? null : this.SelectedElement.Entity.DowelSystemElement.GetElementName(dowelConnectionResult.DowelConnection.TotalJointWidth, country); }
        }

        /// <summary>
        /// Gets the elements.
        /// </summary>
        /// <value>The elements.</value>
        public IEnumerable<NamedEntityViewModel<ElementResult>> Elements { get { return pElements; } }

        /// <summary>
        /// Gets the element positions.
        /// </summary>
        public IEnumerable<ElementPositionViewModel> ElementPositions
        {
            get { return pElementPositions; }
        }

        /// <summary>
        /// Gets the number of element positions.
        /// </summary>
        public string ElementPositionsCount
        {
            // Count of all positions of the selected element as text, for example "4"; null
            // without a selection.
            get { return this.SelectedElement == null ? null : this.SelectedElement.Entity.Positions.Count().ToString(); }
        }

        /// <summary>
        /// Gets the entity.
        /// </summary>
        public object Entity
        {
            get { return dowelConnectionResult; }
        }

        /// <summary>
        ///   Gets a value indicating whether this instance has horizontal dowels.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has horizontal dowels; otherwise, <c>false</c>.
        /// </value>
        public bool HasHorizontalLoadDowels
        {
            // False without a selection; true when at least one position is a horizontal load
            // dowel.
            get { return this.SelectedElement == null ? false : this.SelectedElement.Entity.Positions.Any(o => o.IsHorizontalLoadDowel); }
        }

        /// <summary>
        ///   Gets a value indicating whether this instance has no element results.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has no element results; otherwise, <c>false</c>.
        /// </value>
        public bool HasNoElementResults { get { return this.dowelConnectionResult.GetAllFailedResultStates() != null; } }

        /// <summary>
        /// Gets a value indicating whether this instance has shear reinforcement result.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has shear reinforcement result; otherwise, <c>false</c>.
        /// </value>
        public bool HasShearReinforcementResult
        {
            // Reads the selected result straight from the entity instead of going through
            // SelectedElement, so it works even when that result is not in Elements.
            get { return dowelConnectionResult.SelectedElementResult != null && (dowelConnectionResult.SelectedElementResult.HasReinforcementResultLeft(ReinforcementResultType.Shear) || dowelConnectionResult.SelectedElementResult.HasReinforcementResultRight(ReinforcementResultType.Shear)); }
        }

        /// <summary>
        /// Gets the horizontal load dowel count.
        /// </summary>
        public string HorizontalLoadDowelCount
        {
            // Counts only horizontal load dowel positions; VerticalLoadDowelCount counts the
            // remaining positions, so the two counts add up to ElementPositionsCount.
            get { return this.SelectedElement == null ? null : this.SelectedElement.Entity.Positions.Count(o => o.IsHorizontalLoadDowel).ToString(); }
        }

        /// <summary>
        /// Gets the horizontal load dowel reinforcement.
        /// </summary>
        /// <value>The horizontal load dowel reinforcement.</value>
        public IReadOnlyCollection<ReinforcementDefinitionViewModel> HorizontalLoadDowelReinforcement
        {
            get
            {
                // Built only once per cache reset. With no selection, or when no horizontal
                // position exists, the getter returns null and the cache stays null, so the check
                // is repeated on the next read.
                if (horizontalDowelReinforcement == null && this.SelectedElement != null)
                {
                    // Only the first horizontal position is used to fetch reinforcement results
                    // for the whole list.
                    var o = this.SelectedElement.Entity.Positions.FirstOrDefault(o2 => o2.IsHorizontalLoadDowel);
                    if (o == null)
                        return null;

                    this.horizontalDowelReinforcement = new List<ReinforcementDefinitionViewModel>();

                    // Always uses the Normal reinforcement type, whatever
                    // SelectedReinforcementResultType currently holds.
                    var s = this.SelectedElement.Entity.GetReinforcementResultLeft(o, ReinforcementResultType.Normal);
                    if (s != null)
                    {
                        var i = 0;
                        // Definitions are ordered by ReinforcementType so that the letter labels
                        // stay stable across rebuilds.
                        foreach (var q in s.ReinforcementDefinitions.OrderBy(o2 => o2.ReinforcementType))
                        {
                            // (char)(i + 65) counts letters from 'A', and the suffix 1 marks the
                            // left side: three left definitions become "A1", "B1" and "C1".
                            var p = string.Format("{0}1", (char)(i + 65));
                            this.horizontalDowelReinforcement.Add(new ReinforcementDefinitionViewModel(q, p, ExpansionJointSide.Left, pMC));
                            i++;
                        }
                    }

                    // Right-side results are appended after the left-side ones and use the suffix
                    // 2, so the letters restart at "A2".
                    s = this.SelectedElement.Entity.GetReinforcementResultRight(o, ReinforcementResultType.Normal);

                    if (s != null)
                    {
                        var i = 0;
                        foreach (var q in s.ReinforcementDefinitions.OrderBy(o2 => o2.ReinforcementType))
                        {
                            var p = string.Format("{0}2", (char)(i + 65));

                            this.horizontalDowelReinforcement.Add(new ReinforcementDefinitionViewModel(q, p, ExpansionJointSide.Right, pMC));
                            i++;
                        }
                    }
                }

                // Null when no element is selected and nothing has been built yet.
                return this.horizontalDowelReinforcement;
            }
        }

        /// <summary>
        /// Gets the maximum utilization.
        /// </summary>
        public string MaxUtilization
        {
            // Uses the currently selected reinforcement type; a NaN utilization is shown as "-".
            get { return this.SelectedElement == null ? null : RoundUtilizationString(SelectedElement.Entity.GetMaxUtilization(dowelConnectionResult.SelectedReinforcementResultType)); }
        }

        /// <summary>
        /// Gets the maximum utilization with normal reinforcement.
        /// </summary>
        public string MaxUtilizationNormalReinforcement
        {
            // Fixed to Normal, so it stays the same when the user switches the selected type.
            get { return this.SelectedElement == null ? null : RoundUtilizationString(SelectedElement.Entity.GetMaxUtilization(ReinforcementResultType.Normal)); }
        }

        /// <summary>
        /// Gets the maximum utilization with shear reinforcement.
        /// </summary>
        public string MaxUtilizationShearReinforcement
        {
            // Fixed to Shear; for elements without a shear result, the NaN case of
            // RoundUtilizationString applies if GetMaxUtilization returns NaN.
            get { return this.SelectedElement == null ? null : RoundUtilizationString(SelectedElement.Entity.GetMaxUtilization(ReinforcementResultType.Shear)); }
        }

        /// <summary>
        /// Gets the no element result messages.
        /// </summary>
        public IEnumerable<string> NoElementResultMessages
        {
            // Returns a new list on each read, empty when GetAllFailedResultStates returns null,
            // with one localized line per failed state.
            get
            {
                var list = new List<string>();

                if (dowelConnectionResult.GetAllFailedResultStates() != null)
                {
                    foreach (var o in dowelConnectionResult.GetAllFailedResultStates())
                    {
                        list.Add(GetElementResultStateString(o));
                    }
                }

                return list;
            }
        }

        /// <summary>
        /// Gets the nc utilization.
        /// </summary>
        public string UtilizationNc
        {
            // Concrete utilization of the governing load combination for the selected
            // reinforcement type; the type is passed both to pick the combination and to the
            // concrete lookup.
            get { return this.SelectedElement == null ? null : RoundUtilizationString(this.SelectedElement.Entity.GetGovLoadCombinationResult(dowelConnectionResult.SelectedReinforcementResultType).GetMaxUtilizationConcrete(dowelConnectionResult.SelectedReinforcementResultType)); }
        }

        /// <summary>
        /// Gets the ns utilization.
        /// </summary>
        public string UtilizationNs
        {
            // Steel utilization of the same governing combination; unlike UtilizationNc, the steel
            // value takes no reinforcement type argument.
            get { return this.SelectedElement == null ? null : RoundUtilizationString(this.SelectedElement.Entity.GetGovLoadCombinationResult(dowelConnectionResult.SelectedReinforcementResultType).MaxUtilizationSteel); }
        }

        /// <summary>
        /// Gets the maximum utilization.
        /// </summary>
        public double MaxUtilizationValue
        {
            // Raw number instead of formatted text, with NaN instead of null when nothing is
            // selected; it reads MaxUtilization without a reinforcement type.
            get { return this.SelectedElement == null ? double.NaN : this.SelectedElement.Entity.MaxUtilization; }
        }

        /// <summary>
        /// Gets the relevant load combination.
        /// </summary>
        public string RelevantLoadCombination
        {
            // Prefixes the governing combination id, so id 3 is shown as "ULS-3"; the placeholder
            // is "-" when nothing is selected.
            get { return this.SelectedElement == null ? "-" : "ULS-" + this.SelectedElement.Entity.GovLoadCombinationResult.LoadCombinationId.ToString(); }
        }

        /// <summary>
        /// Gets or sets the selected element.
        /// </summary>
        public NamedEntityViewModel<ElementResult> SelectedElement
        {
            // Maps the entity's selected result back to its wrapper by reference; the result is
            // null when the selected result is not one of the wrapped elements.
            get { return dowelConnectionResult.SelectedElementResult == null ? null : Elements.FirstOrDefault(o => o.Entity == this.dowelConnectionResult.SelectedElementResult); }
            set
            {
                // Null values and reselecting the current element are ignored, so in those cases
                // no notifications or messages are sent.
                if (value != null && value.Entity != dowelConnectionResult.SelectedElementResult)
                {
                    // The selection is written to the entity first, because every getter notified
                    // below reads it from there.
                    dowelConnectionResult.SelectedElementResult = value.Entity;

                    // Caches are cleared before any notification so that bound views read lists
                    // for the new element.
                    horizontalDowelReinforcement = null;
                    verticalDowelReinforcement = null;

                    // Resets the type to Normal, the first available entry, since the new element
                    // may have no shear result. If the type actually changes, that setter also
                    // sends its own SelectionChanged message before the one at the end of this
                    // block.
                    this.SelectedReinforcementResultType = this.AvailableReinforcementResultTypes.First();
                    this.OnPropertyChanged("AvailableReinforcementResultTypes");

                    // Every property that derives from the selected element is notified, so the
                    // view refreshes all of them.
                    this.OnPropertyChanged("SelectedElement");
                    this.OnPropertyChanged("ElementName");
                    this.OnPropertyChanged("ElementPositionsCount");
                    this.OnPropertyChanged("HasHorizontalLoadDowels");
                    this.OnPropertyChanged("HasShearReinforcementResult");
                    this.OnPropertyChanged("HorizontalLoadDowelCount");
                    this.OnPropertyChanged("HorizontalLoadDowelReinforcement");
                    this.OnPropertyChanged("MaxUtilization");
                    this.OnPropertyChanged("MaxUtilizationNormalReinforcement");
                    this.OnPropertyChanged("MaxUtilizationShearReinforcement");
                    this.OnPropertyChanged("RelevantLoadCombination");
                    this.OnPropertyChanged("StatusMessage");
                    this.OnPropertyChanged("StatusOK");
                    this.OnPropertyChanged("UtilizationNc");
                    this.OnPropertyChanged("UtilizationNs");
                    this.OnPropertyChanged("VerticalLoadDowelCount");
                    this.OnPropertyChanged("VerticalLoadDowelReinforcement");

                    // Positions are rebuilt for the new element and the list is then announced;
                    // this must happen after the selection is stored, since SetElementPositions
                    // reads it from the entity.
                    SetElementPositions();
                    this.OnPropertyChanged("ElementPositions");

                    // Broadcasts the new element with category ElementResult so that other view
                    // models can follow it.
                    SendMessage<SelectionChangedMessage>("SelectionChanged", new SelectionChangedMessage(this, SelectionCategory.ElementResult, this.SelectedElement != null ? this.SelectedElement.Entity : null));
                }
            }
        }

        /// <summary>
        /// Gets or sets the selected element position.
        /// </summary>
        public ElementPositionViewModel SelectedElementPosition
        {
            get { return this.selectedElementPosition; }
            set
            {
                // The message is only sent when Set reports a change, so assigning the same
                // position twice sends it once.
                if (Set(ref selectedElementPosition, value))
                {
                    // Category ElementPosition; this instance ignores the message in its own
                    // handler because it is the sender.
                    SendMessage<SelectionChangedMessage>("SelectionChanged", new SelectionChangedMessage(this, SelectionCategory.ElementPosition, this.selectedElementPosition == null ? null : this.selectedElementPosition.Entity));
                }
            }
        }

        /// <summary>
        /// Gets or sets the type of the selected reinforcement result.
        /// </summary>
        public NamedEntityViewModel<ReinforcementResultType> SelectedReinforcementResultType
        {
            // Returns null when the stored type is not currently available, for example Shear on
            // an element that has no shear result.
            get { return AvailableReinforcementResultTypes.FirstOrDefault(o => o.Entity == this.dowelConnectionResult.SelectedReinforcementResultType); }
            set
            {
                // Null values and the current type are ignored, which also stops the call from
                // SelectedElement from doing anything when Normal is already selected.
                if (value != null && value.Entity != this.dowelConnectionResult.SelectedReinforcementResultType)
                {
                    this.dowelConnectionResult.SelectedReinforcementResultType = value.Entity;

                    // Both caches are cleared; only VerticalLoadDowelReinforcement depends on the
                    // type and is notified below.
                    this.horizontalDowelReinforcement = null;
                    this.verticalDowelReinforcement = null;

                    this.OnPropertyChanged("SelectedReinforcementResultType");

                    this.OnPropertyChanged("MaxUtilization");
                    this.OnPropertyChanged("MaxUtilizationNormalReinforcement");
                    this.OnPropertyChanged("MaxUtilizationShearReinforcement");
                    this.OnPropertyChanged("RelevantLoadCombination");
                    this.OnPropertyChanged("StatusMessage");
                    this.OnPropertyChanged("StatusOK");
                    this.OnPropertyChanged("UtilizationNc");
                    this.OnPropertyChanged("UtilizationNs");
                    this.OnPropertyChanged("VerticalLoadDowelReinforcement");

                    // Sends the unchanged element again with category ElementResult, so that
                    // listeners redraw it with the new reinforcement type.
                    SendMessage<SelectionChangedMessage>("SelectionChanged", new SelectionChangedMessage(this, SelectionCategory.ElementResult, this.SelectedElement != null ? this.SelectedElement.Entity : null));
                }
            }
        }

        /// <summary>
        /// Gets the status message.
        /// </summary>
        public string StatusMessage
        {
            get
            {
                // Null without a selection, so the view can hide the status.
                if (this.SelectedElement == null)
                    return null;

                // Any state other than Ok is reported directly with its own localized text.
                if (this.SelectedElement.Entity.State != ElementResultState.Ok)
                    return this.GetElementResultStateString(this.SelectedElement.Entity.State);

                // For an Ok element the governing combination for the selected type decides
                // whether "OK" or "Not OK" is shown.
                var loadCombinationResult = this.SelectedElement.Entity
                .GetGovLoadCombinationResult(this.dowelConnectionResult.SelectedReinforcementResultType);

                // Steel and concrete proofs marked NotRelevant are dropped, and the rest must all
                // be Ok. If every proof is NotRelevant, All returns true on the empty sequence and
                // the status is "OK".
                if (loadCombinationResult.GetSteelProofs().Where(o => o.ProofState != ProofState.NotRelevant).Concat(loadCombinationResult.GetConcreteProofs(this.dowelConnectionResult.SelectedReinforcementResultType).Where(o => o.ProofState != ProofState.NotRelevant)).All(o => o.ProofState == ProofState.Ok))
                    return this.GetElementResultStateString(ElementResultState.Ok);
                else
                    return this.GetElementResultStateString(ElementResultState.NotOk);
            }
        }

        /// <summary>
        /// Gets the status ok.
        /// </summary>
        public bool? StatusOK { get { return this.SelectedElement == null ? (bool?)null : this.SelectedElement.Entity.IsStatusOk(this.dowelConnectionResult.SelectedReinforcementResultType); } }

        /// <summary>
        /// Gets the vertical load dowel count.
        /// </summary>
        public string VerticalLoadDowelCount
        {
            // Every position that is not a horizontal load dowel is counted here, for example 5
            // positions with 2 horizontal give "3".
            get { return this.SelectedElement == null ? null : this.SelectedElement.Entity.Positions.Count(o => !o.IsHorizontalLoadDowel).ToString(); }
        }

        /// <summary>
        /// Gets the vertical load dowel reinforcement.
        /// </summary>
        /// <value>The vertical load dowel reinforcement.</value>
        public IReadOnlyCollection<ReinforcementDefinitionViewModel> VerticalLoadDowelReinforcement
        {
            get
            {
                // Same lazy pattern as HorizontalLoadDowelReinforcement, but uses the first
                // non-horizontal position and the selected reinforcement type instead of Normal.
                if (verticalDowelReinforcement == null && this.SelectedElement != null)
                {
                    var o = this.SelectedElement.Entity.Positions.FirstOrDefault(o2 => !o2.IsHorizontalLoadDowel);
                    if (o == null)
                        return null;

                    this.verticalDowelReinforcement = new List<ReinforcementDefinitionViewModel>();

                    // The selected type is passed here, so switching between Normal and Shear
                    // changes which definitions appear.
                    var s = this.SelectedElement.Entity.GetReinforcementResultLeft(o, this.dowelConnectionResult.SelectedReinforcementResultType);

                    if (s != null)
                    {
                        var i = 0;
                        foreach (var q in s.ReinforcementDefinitions.OrderBy(o2 => o2.ReinforcementType))
                        {
                            // Left side labels "A1", "B1" and so on, in ReinforcementType order,
                            // as in the horizontal list.
                            var p = string.Format("{0}1", (char)(i + 65));
                            this.verticalDowelReinforcement.Add(new ReinforcementDefinitionViewModel(q, p, ExpansionJointSide.Left, pMC));
                            i++;
                        }
                    }

                    s = this.SelectedElement.Entity.GetReinforcementResultRight(o, this.dowelConnectionResult.SelectedReinforcementResultType);

                    if (s != null)
                    {
                        var i = 0;
                        foreach (var q in s.ReinforcementDefinitions.OrderBy(o2 => o2.ReinforcementType))
                        {
                            // The right side restarts at "A2", so a left and a right list of two
                            // each give "A1", "B1", "A2", "B2".
                            var p = string.Format("{0}2", (char)(i + 65));

                            this.verticalDowelReinforcement.Add(new ReinforcementDefinitionViewModel(q, p, ExpansionJointSide.Right, pMC));
                            i++;
                        }
                    }
                }

                // Null when no element is selected and no list has been built.
                return this.verticalDowelReinforcement;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Rounds the utilization string.
        /// </summary>
        /// <param name="o">The o.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string RoundUtilizationString(double o)
        {
            // Two decimals followed by a percent sign with no scaling, so 87.456 becomes "87.46%"
            // and NaN becomes "-".
            return double.IsNaN(o) ? "-" : string.Format("{0:0.00}%", o);
        }

        /// <summary>
        /// Gets the element result state string.
        /// </summary>
        /// <param name="o">The o.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetElementResultStateString(ElementResultState o)
        {
            // Maps each known state to a localized text with an English fallback.
            switch (o)
            {
                case ElementResultState.NotOk:
                    return LocalizationService.Instance.Localize("General.StatusNotOK", "Not OK").ToString();
                case ElementResultState.Ok:
                    return LocalizationService.Instance.Localize("General.StatusOK", "OK").ToString();
                case ElementResultState.ConcreteUtilizationTooHigh:
                    return LocalizationService.Instance.Localize("PostCalcMessage.ConcreteUtilizationTooHigh", "The concrete verifications cannot be satisfied.").ToString();
                case ElementResultState.MinReinfDoesntFit:
                    return LocalizationService.Instance.Localize("PostCalcMessage.MinReinfDoesntFit", "The minimal reinforcement acc. to approval document cannot be placed.").ToString();
                case ElementResultState.ElemDoesntFit:
                    return LocalizationService.Instance.Localize("PostCalcMessage.ElemDoesntFit", "The dowel element edge / side edge distances cannot be fulfilled.").ToString();
                case ElementResultState.CustomDiamLowerThanMinReinf:
                    return LocalizationService.Instance.Localize("PostCalcMessage.CustomDiamLowerThanMinReinf", "The user defined diameter is lower that the minimal reinforcement acc. to approval.").ToString();
                case ElementResultState.DowelPlacementFailed:
                    return LocalizationService.Instance.Localize("PostCalcMessage.DowelPlacementFailed", "The required number of dowel elements to satisfy the dowel steel capacity cannot be placed in the joint.").ToString();
                case ElementResultState.NoLoadDefined:
                    return LocalizationService.Instance.Localize("PostCalcMessage.NoLoadDefined", "There is no load defined for the dowel connection").ToString();
            }

            // States without a case are shown by their enum name.
            return o.ToString();
        }

        /// <summary>
        /// Sets the element positions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetElementPositions()
        {
            if (pElementPositions != null)
                this.PropertyChanged -= SelfPropertyChanged;

            // The list is replaced rather than cleared, so callers must raise "ElementPositions"
            // afterwards, as both callers do.
            this.pElementPositions = new List<ElementPositionViewModel>();

            // With no selected element the list stays empty.
            if (this.dowelConnectionResult.SelectedElementResult != null)
            {
                foreach (var o in this.dowelConnectionResult.SelectedElementResult.Positions)
                {
                    // Each position wrapper receives the selected element result, the whole
                    // connection result and the measure converter.
                    var p = new ElementPositionViewModel(o, (ElementResult)this.dowelConnectionResult.SelectedElementResult, this.dowelConnectionResult, pMC);
                    this.pElementPositions.Add(p);

                    // Any property change on a position now reaches SelfPropertyChanged, which
                    // reacts only to "X".
                    p.PropertyChanged += SelfPropertyChanged;
                }
            }
        }

        /// <summary>
        /// Handles property changes of the element positions.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="PropertyChangedEventArgs"/> instance containing the event data.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SelfPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a change of a position's "X" triggers a recalculation; other property names are
            // ignored.
            if (e.PropertyName == "X")
            {
                // The selected element is recalculated in place using the project position and the
                // connection's expansion joint section, before anything is announced.
                calculationService.CalculateElementResult(projectPosition, (ElementResult)this.dowelConnectionResult.SelectedElementResult, this.dowelConnectionResult.DowelConnection.ExpansionJointSection);

                // Tells other view models that the selected element result of this connection has
                // changed after the recalculation.
                this.SendMessage<ModelChangedMessage>("ModelChanged", new ModelChangedMessage(this, this.dowelConnectionResult, "SelectedElementResult", false));

                // Caches are cleared after the recalculation so that the reinforcement lists
                // reflect the new results.
                this.horizontalDowelReinforcement = null;
                this.verticalDowelReinforcement = null;
                OnPropertyChanged("SelectedElement");
                OnPropertyChanged("ElementName");
                OnPropertyChanged("ElementPositionsCount");
                OnPropertyChanged("HasHorizontalLoadDowels");
                OnPropertyChanged("HorizontalLoadDowelCount");
                OnPropertyChanged("HorizontalLoadDowelReinforcement");
                OnPropertyChanged("MaxUtilization");
                OnPropertyChanged("MaxUtilizationNormalReinforcement");
                OnPropertyChanged("MaxUtilizationShearReinforcement");
                OnPropertyChanged("RelevantLoadCombination");
                OnPropertyChanged("StatusMessage");
                OnPropertyChanged("StatusOK");
                OnPropertyChanged("UtilizationNc");
                OnPropertyChanged("UtilizationNs");
                OnPropertyChanged("VerticalLoadDowelCount");
                OnPropertyChanged("VerticalLoadDowelReinforcement");
            }
        }

        /// <summary>
        /// Receives the <see cref="ModelChangedMessage"/>.
        /// </summary>
        /// <param name="obj">The object.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReceiveModelChangedMessage(ModelChangedMessage obj)
        {
            // The list is rebuilt only for a "Positions" change sent by another instance about the
            // currently selected element, compared by reference.
            if (obj.PropertyName == "Positions" && obj.Sender != this && this.SelectedElement != null && obj.ModelEntity == this.SelectedElement.Entity)
            {
                SetElementPositions();
                OnPropertyChanged("ElementPositions");
            }
        }

        /// <summary>
        /// Receives the <see cref="SelectionChangedMessage"/>.
        /// </summary>
        /// <param name="o">The <see cref="SelectionChangedMessage"/> instance containing the event data.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReceiveSelectionChangedMessage(SelectionChangedMessage o)
        {
            // Mirrors a position selection made elsewhere by matching entity references. If no
            // position matches, the selection becomes null, and a changed value is broadcast again
            // by the SelectedElementPosition setter.
            if (o.SelectionCategory == SelectionCategory.ElementPosition && o.Sender != this)
            {
                SelectedElementPosition = this.ElementPositions.FirstOrDefault(o2 => o2.Entity == o.SelectedObject);
            }
        }

        #endregion
    }
}
