/*
 * Presents a project position's design result on the calculation page as a list of dowel
 * connection result view models and keeps the selected entry in step with the rest of the UI. The
 * list is built lazily from ProjectPosition.DesignResult and labelled by the letter of each
 * result's section within the expansion joint. When DesignResult changes, the cached list is
 * dropped and rebuilt, and the first entry is selected. Selection changes travel both ways over
 * the "SelectionChanged" message: local changes are broadcast, and messages from other senders
 * pick the matching entry here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using TelvoZo.Fensanor.Calculation;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.ViewModels.Messages;

namespace TelvoZo.Fensanor.ViewModels
{
    public class CalculationPageViewModel : ViewModelBase
    {
        readonly CalculationService _CalculationService;
        readonly MeasureConverter _MeasureConverter;

        readonly FensanorProject _FensanorProject;
        readonly ProjectPosition _ProjectPosition;

        public CalculationPageViewModel(ProjectPosition projectPosition, FensanorProject project, Data.IDowelSystemElementRepository dowelSystemElementRepository, MeasureConverter measureConverter)
        {
            _ProjectPosition = projectPosition;
            _FensanorProject = project;
            _MeasureConverter = measureConverter;
            // The calculation service takes its country, utilization limit and concrete reduction
            // factor from the project, and the same instance is shared by every result view model
            // built below.
            _CalculationService = new CalculationService(dowelSystemElementRepository)
            {
                Country = project.Country,
                MaxAllowedUtilization = project.GetMaxAllowedUtilizationValue(),
                ReductionFactorConcreteMaterial = project.ReductionFactorConcreteMaterial
            };
            _ProjectPosition.PropertyChanged += OnProjectPositionDesignResultChanged;
            RegisterMessageHandler<SelectionChangedMessage>("SelectionChanged", OnSelectionChanged);
        }

        List<DowelConnectionResultViewModel> _DowelConnectionResults;
        DowelConnectionResultViewModel        _SelectedDowelConnectionResult;

        public ICollection<DowelConnectionResultViewModel> DowelConnectionResults
        {
            get
            {
                // The list is built once and cached until OnProjectPositionDesignResultChanged
                // clears it. While DesignResult is null the getter returns null and tries again on
                // the next read.
                if (_DowelConnectionResults == null)
                {
                    if (_ProjectPosition.DesignResult != null)
                    {
                        _DowelConnectionResults = new List<DowelConnectionResultViewModel>();

                        foreach (var item in _ProjectPosition.DesignResult.DowelConnectionResults)
                        {
                            _DowelConnectionResults.Add(new DowelConnectionResultViewModel(item, ResultLongName(item.DowelConnection.ExpansionJointSection), _ProjectPosition, _FensanorProject.Country, _CalculationService, _MeasureConverter));
                        }
                    }
                }

                return _DowelConnectionResults;
            }
        }

        public DowelConnectionResultViewModel SelectedDowelConnectionResult
        {
            get
            {
                return this._SelectedDowelConnectionResult;
            }
            set
            {
                // The message goes out only when Set reports that the value changed, so assigning
                // the current selection again sends nothing.
                if (Set(ref this._SelectedDowelConnectionResult, value, nameof(SelectedDowelConnectionResult)))
                {                  
                    // notify others that the user has newly selected a dowel connection result
                    SendMessage<SelectionChangedMessage>("SelectionChanged", new SelectionChangedMessage(this, SelectionCategory.DowelConnectionResult, _SelectedDowelConnectionResult?.Entity));
                }
            }
        }

        private string ResultLongName(ExpansionJointSection o)
        {
            var result = String.Empty;
            var index  = default(int);

            // Finds the zero-based position of the section within the joint's Sections. First
            // throws if the section is not in that sequence.
            index = _ProjectPosition.ExpansionJoint.Sections.Select( (s, i) => new { Section = s, Index = i }).First( item => item.Section == o ).Index;

            // Turns the position into a letter from char code 65, so index 0 gives "A" and index 2
            // gives "C".
            result = $"{((char)(65 + index)).ToString()}";

            return result;
        }

        private void OnSelectionChanged(SelectionChangedMessage message)
        {
            // Skips messages this instance sent itself, so the selection sent by the setter does
            // not come back here.
            if (message.Sender != this)
            {
                // Nothing is matched until the list has been built. When no entry matches,
                // FirstOrDefault clears the selection to null.
                if (_DowelConnectionResults != null)
                {
                    if (message.SelectionCategory == Messages.SelectionCategory.JointSection)
                    {
                        SelectedDowelConnectionResult = _DowelConnectionResults.FirstOrDefault(x => x.DowelConnectionResult.DowelConnection.ExpansionJointSection == message.SelectedObject);
                    }

                    else if (message.SelectionCategory == Messages.SelectionCategory.DowelConnectionResult )
                    {
                        SelectedDowelConnectionResult = _DowelConnectionResults.FirstOrDefault(x => x.DowelConnectionResult == message.SelectedObject);
                    }
                }
            }
        }

        /// <summary>
        /// PropertyChanged of ProjectPosition.DesignResult
        /// rebuild the results, notify the UI and select the first result
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnProjectPositionDesignResultChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "DesignResult")
            {
                // Clearing the cache first makes the DowelConnectionResults read below rebuild the
                // list from the new DesignResult.
                _DowelConnectionResults = null;

                OnPropertyChanged("DowelConnectionResults");

                if (DowelConnectionResults == null)
                {
                    SelectedDowelConnectionResult = null;
                }
                else
                {
                    SelectedDowelConnectionResult = DowelConnectionResults.FirstOrDefault();
                }
            }
        }
    }
}
