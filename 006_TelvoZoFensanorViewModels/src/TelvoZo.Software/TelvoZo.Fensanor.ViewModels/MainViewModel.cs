using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using TelvoZo.Fensanor.Data;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Entities.Stirrup13;
using TelvoZo.Fensanor.Entities.Stirrup8;
using TelvoZo.Fensanor.Report;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.Services.ScopeChecks;
using TelvoZo.Fensanor.ViewModels.Events;
using torronia.Toolkit.Infrastructure;
using torronia.Toolkit.Localization;
using torronia.Toolkit.Measurement;

namespace TelvoZo.Fensanor.ViewModels
{
    public partial class MainViewModel : ViewModelBase
    {
        private void UpdateWarningMessages() 
        {
            List<IWarningMessageViewModel> warningMessages = new List<IWarningMessageViewModel>();
            IEnumerable<ScopeCheckResult> scopeCheckResults;

            scopeCheckResults = null;

            if (SelectedProjectPosition != null)
            {
                // Check if results are available
                if (_scopeCheckResults.ContainsKey(SelectedProjectPosition.Entity) && 
                    _scopeCheckResults[SelectedProjectPosition.Entity] != null)
                {
                    scopeCheckResults = _scopeCheckResults[SelectedProjectPosition.Entity];
                }
            }

            if (scopeCheckResults != null)
            {
                // Warnings from scope checks:
                foreach (var scopeCheckResult in scopeCheckResults)
                {
                    warningMessages.Add(new ScopeCheckResultViewModel(scopeCheckResult, _project, _measureConverter));
                }
            }

            if (SelectedProjectPosition != null && SelectedProjectPosition.Entity.DesignResult != null)
            {
                var specialTypeNames = SelectedProjectPosition.Entity.DesignResult.DowelConnectionResults
                    .Where(dcr => dcr.DowelSystemElement != null &&
                        !dcr.DowelSystemElement.DowelSystem.IsStandardType(dcr.DowelConnection.DowelType, _project.Country))
                    .Select(dcr => dcr.DowelSystemElement.DowelSystem.GetTypeName(dcr.DowelConnection.DowelType, _project.Country))
                    .Distinct();

                foreach (var specialTypeName in specialTypeNames)
                {
                    warningMessages.Add(new WarningMessageViewModel(String.Format(
                        LocalizationService.Instance.Localize("WarningMessage.SpecialType",
                            "The selected element {0} is a special type. Please contact TELVOZO.").ToString(),
                        specialTypeName),
                        showTooltipWarningIcon: false));
                }

                if (SelectedProjectPosition.Entity.DesignResult.DowelConnectionResults.Any(dcr => dcr.DowelConnection.AutomaticPositioning == false))
                {
                    warningMessages.Add(new WarningMessageViewModel(LocalizationService.Instance.Localize(
                        "WarningMessage.UserDefinedDowelPositions",
                        "The dowel element spacings have to be checked.").ToString(),
                        showTooltipWarningIcon: false));
                }

                var expansionJoint = SelectedProjectPosition.Entity.ExpansionJoint;
                if (expansionJoint?.Sections.Count > 1)
                {
                    warningMessages.Add(new WarningMessageViewModel(LocalizationService.Instance.Localize(
                        "WarningMessage.JointSectionNoTransferOfLoads",
                        "The loads on a joint section for which no solution is found are not automatically transmitted to other joint sections.").ToString(),
                        showTooltipWarningIcon: false));
                }

                if (SelectedProjectPosition.Entity.InstallationType == InstallationType.ElementOnElement)
                {
                    warningMessages.Add(new WarningMessageViewModel(LocalizationService.Instance.Localize(
                        "WarningMessage.SlabToGirderReinforcement",
                        "In the girder only the reinforcement for local load transmission is shown. The load transmission in the concrete element is to be verified by the structural engineer.").ToString(),
                        showTooltipWarningIcon: false));
                }
            }

            warningMessages.Add(new WarningMessageViewModel(LocalizationService.Instance.Localize(
                "WarningMessage.DeadLoadNotTakenIntoAccount",
                "The calculation will be based on the entered loads only. The dead load of the concrete elements cannot be determined by the software.").ToString(),
                showTooltipWarningIcon: false));

            WarningMessages = warningMessages;
        }

        /// <summary>
        /// Initializes the paths of the settings file and the database files.
        /// </summary>
        static MainViewModel()
        {
            _reportDatabaseFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Fensanor.mdb");
            _applicationDatabaseFile = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Fensanor.nlc");
            SettingsFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "TelvoZo\\Fensanor\\FensanorSettings.xml");
        }
    }
}
