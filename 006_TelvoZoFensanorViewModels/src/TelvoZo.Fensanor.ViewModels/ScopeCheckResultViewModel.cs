/*
 * Turns one scope-check result into a localized warning or error text for display. The message is
 * rebuilt on every read of Message. BuildMessage picks a translated template by the result's check
 * id and fills its placeholders with named parameters read from the result. Lengths are formatted
 * through the supplied measure converter. Joint sections are labelled by letter and loads by
 * running number, using two helpers that walk the expansion joint of the project position stored
 * in the result. IsError reports whether the result's severity is Error. A check id with no
 * matching case is shown as its raw id.
 */
using System.Linq;

using torronia.Toolkit.Localization;

using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.Services.ScopeChecks;
using TelvoZo.Fensanor.Entities;
using System;

namespace TelvoZo.Fensanor.ViewModels {
    public class ScopeCheckResultViewModel : ViewModelBase, IWarningMessageViewModel {

        /// <summary>
        /// The inline instance is replaced by the constructor argument. That argument formats every
        /// length placed in the messages.
        /// </summary>
        private MeasureConverter measureConverter = new MeasureConverter();
        private FensanorProject scopeCheckedProject;
        /// <summary>
        /// Its check id selects the message template, and its named parameters supply the values
        /// for the placeholders.
        /// </summary>
        private ScopeCheckResult scopeCheckResult;

        public ScopeCheckResultViewModel(ScopeCheckResult scopeCheckResult, FensanorProject scopeCheckedProject, MeasureConverter measureConverter) {
            this.scopeCheckResult = scopeCheckResult;
            this.scopeCheckedProject = scopeCheckedProject;
            this.measureConverter = measureConverter;
        }

        /// <summary>
        /// True only for Error severity; any other severity gives false.
        /// </summary>
        public bool IsError { get => scopeCheckResult.Severity == ScopeCheckSeverity.Error; }
        /// <summary>
        /// Nothing is cached, so each read calls BuildMessage again with the current localization
        /// and the current referenced objects.
        /// </summary>
        public string Message { get => BuildMessage(); }

        private string BuildMessage() {
            string sMessage = "";

            // The as-cast gives null when the id is not a string. A null key matches no case and
            // falls to default, where appending null to the empty string leaves the message empty.
            string strScopeCheckKey = scopeCheckResult.ScopeCheckId as string;

            // Each case follows the same steps. Localize takes a resource key and an English
            // fallback. The result is turned into a string and passed to string.Format. The
            // parameter names passed to GetParameterValue must match the names the check stored
            // with its result.
            switch (strScopeCheckKey) {
                case "ConcreteCoverTopBottom":
                    // The total cover is a single double parameter, formatted with
                    // ConvertShortLength to fill {0}.
                    sMessage += string.Format(LocalizationService.Instance.Localize("ScopeCheckMessage.ConcreteCoverTopBottom", "The defined concrete element thickness must be higher than the sum of top and bottom concrete cover ({0}).").ToString(), measureConverter.ConvertShortLength(scopeCheckResult.GetParameterValue<double>("TotalConcreteCover")));
                    break;

                case "ConcreteCoverSide":
                    sMessage += string.Format(LocalizationService.Instance.Localize("ScopeCheckMessage.ConcreteCoverSide", "The defined concrete wall element thickness must be higher than the total side concrete cover ({0}).").ToString(), measureConverter.ConvertShortLength(scopeCheckResult.GetParameterValue<double>("TotalConcreteCover")));
                    break;

                case "CharacteristicLoadsDnd":
                    // Format runs even with no arguments, so a translated text for this key must
                    // contain no placeholders or unescaped braces, or it throws a FormatException.
                    sMessage += string.Format(LocalizationService.Instance.Localize("ScopeCheckMessage.CharacteristicLoadsDnd", "To use Fensanor DND loads must be specified as design loads.").ToString());
                    break;

                case "SlabToWallBottomEdgeDistance":
                    // Unlike the cover cases, this distance goes through ConvertLength with the
                    // flag set to true.
                    sMessage += string.Format(LocalizationService.Instance.Localize("ScopeCheckMessage.SlabToWallBottomEdgeDistance", "The edge distance of the slab to the bottom end of the wall must be greater or equal to {0}.").ToString(), measureConverter.ConvertLength(scopeCheckResult.GetParameterValue<double>("MinEdgeDistance"), true));
                    break;

                case "HeightOffset":
                    // Both bounds are separate parameters. The lower one fills {0} and the upper
                    // one fills {1}.
                    sMessage += string.Format(LocalizationService.Instance.Localize("ScopeCheckMessage.HeightOffset", "The height offset between the concrete elements must be in the range of {0} to {1}.").ToString(), measureConverter.ConvertShortLength(scopeCheckResult.GetParameterValue<double>("HeightOffsetFrom")), measureConverter.ConvertShortLength(scopeCheckResult.GetParameterValue<double>("HeightOffsetTo")));
                    break;

                case "FixedDowelSpacing":
                    // {0} becomes the joint section letter, such as C for the third section. {1}
                    // is the maximum spacing formatted by ConvertLength.
                    sMessage += string.Format(LocalizationService.Instance.Localize("ScopeCheckMessage.FixedDowelSpacing", "The user defined fixed dowel spacing for joint section {0} must be lower than the joint length {1}.").ToString(), GetJointSectionPositionString(scopeCheckResult.GetParameterValue<ProjectPosition>("ProjectPosition"), scopeCheckResult.GetParameterValue<ExpansionJointSection>("JointSection")), measureConverter.ConvertLength(scopeCheckResult.GetParameterValue<double>("MaxSpacing"), true));
                    break;

                case "SupportPosition":
                    sMessage += string.Format(LocalizationService.Instance.Localize("ScopeCheckMessage.SupportPosition", "All support positions must be defined inside the wall.").ToString());
                    break;

                case "JointSectionAngle":
                    sMessage += string.Format(LocalizationService.Instance.Localize("ScopeCheckMessage.JointSectionAngle", "The angle between two adjacent joint sections must be larger or equal to 90°.").ToString());
                    break;

                case "CustomReinforcementDiameterRange":
                    sMessage += string.Format(LocalizationService.Instance.Localize("ScopeCheckMessage.CustomReinforcementDiameterRange", "The user defined reinforcement diameter for joint section {0} must be in the allowed range from {1} to {2}.").ToString(), GetJointSectionPositionString(scopeCheckResult.GetParameterValue<ProjectPosition>("ProjectPosition"), scopeCheckResult.GetParameterValue<ExpansionJointSection>("JointSection")), measureConverter.ConvertShortLength(scopeCheckResult.GetParameterValue<double>("MinReinforcementDiameter")), measureConverter.ConvertShortLength(scopeCheckResult.GetParameterValue<double>("MaxReinforcementDiameter")));
                    break;

                case "CustomReinforcementDiameterXy":
                    sMessage += string.Format(LocalizationService.Instance.Localize("ScopeCheckMessage.CustomReinforcementDiameterXy", "The user defined reinforcement diameter d_sy must be greater or equal than d_sx for joint section {0}.").ToString(), GetJointSectionPositionString(scopeCheckResult.GetParameterValue<ProjectPosition>("ProjectPosition"), scopeCheckResult.GetParameterValue<ExpansionJointSection>("JointSection")));
                    break;

                case "MaxJointWidth":
                    sMessage += string.Format(LocalizationService.Instance.Localize("ScopeCheckMessage.MaxJointWidth", "The sum of the chosen joint width and the longitudinal movement in joint section {0} may not exceed the max. allowed joint width of {1}.").ToString(), GetJointSectionPositionString(scopeCheckResult.GetParameterValue<ProjectPosition>("ProjectPosition"), scopeCheckResult.GetParameterValue<ExpansionJointSection>("JointSection")), measureConverter.ConvertShortLength(scopeCheckResult.GetParameterValue<double>("MaxJointWidth")));
                    break;

                case "AngledJointMovement":
                    // Both sections are looked up in the one ProjectPosition parameter. Each is
                    // labelled by its own index, for example A and B.
                    sMessage += string.Format(LocalizationService.Instance.Localize("ScopeCheckMessage.AngledJointMovement", "At least one of the connections at the angled joint sections {0} and {1} must allow longitudinal & lateral movement.").ToString(), GetJointSectionPositionString(scopeCheckResult.GetParameterValue<ProjectPosition>("ProjectPosition"), scopeCheckResult.GetParameterValue<ExpansionJointSection>("FirstJointSection")), GetJointSectionPositionString(scopeCheckResult.GetParameterValue<ProjectPosition>("ProjectPosition"), scopeCheckResult.GetParameterValue<ExpansionJointSection>("SecondJointSection")));
                    break;

                case "CombinedLoadJointMovement":
                    sMessage += string.Format(LocalizationService.Instance.Localize("ScopeCheckMessage.CombinedLoadJointMovement", "In case of vertical and horizontal loads the connection in joint section {0} must allow longitudinal and lateral movement.").ToString(), GetJointSectionPositionString(scopeCheckResult.GetParameterValue<ProjectPosition>("ProjectPosition"), scopeCheckResult.GetParameterValue<ExpansionJointSection>("JointSection")));
                    break;

                case "SollabexJointMovement":
                    sMessage += string.Format(LocalizationService.Instance.Localize("ScopeCheckMessage.SollabexJointMovement", "No additional longitudinal or lateral joint movement allowed for the Sollabex connection in joint section {0}.").ToString(), GetJointSectionPositionString(scopeCheckResult.GetParameterValue<ProjectPosition>("ProjectPosition"), scopeCheckResult.GetParameterValue<ExpansionJointSection>("JointSection")));
                    break;

                case "NoLoadDefined":
                    sMessage += string.Format(LocalizationService.Instance.Localize("ScopeCheckMessage.NoLoadDefined", "No load is defined for the connection at the joint section {0}.").ToString(), GetJointSectionPositionString(scopeCheckResult.GetParameterValue<ProjectPosition>("ProjectPosition"), scopeCheckResult.GetParameterValue<ExpansionJointSection>("JointSection")));
                    break;

                case "PointLoadPosition":
                    // {0} is the load's 1-based running number across all dowel-connection loads
                    // of the joint, or empty if the load is not found.
                    sMessage += string.Format(LocalizationService.Instance.Localize("ScopeCheckMessage.PointLoadPosition", "The point load {0} must be positioned inside the joint section.").ToString(), GetLoadPositionString(scopeCheckResult.GetParameterValue<ProjectPosition>("ProjectPosition"), scopeCheckResult.GetParameterValue<Load>("Load")));
                    break;

                case "LineLoadPosition":
                    sMessage += string.Format(LocalizationService.Instance.Localize("ScopeCheckMessage.LineLoadPosition", "The start and end point of the line load {0} must be positioned inside the joint section.").ToString(), GetLoadPositionString(scopeCheckResult.GetParameterValue<ProjectPosition>("ProjectPosition"), scopeCheckResult.GetParameterValue<Load>("Load")));
                    break;

                case "AngledJointElementCollision":
                    sMessage += string.Format(LocalizationService.Instance.Localize("ScopeCheckMessage.AngledJointElementCollision", "Please check potential collision of anchor bodies/dowels in the corner areas of the expansion joint. This is not done automatically by the software. In case of a collision try to move the dowels manually after calculation.").ToString());
                    break;

                default:
                    // Unknown ids are shown unchanged rather than translated, so a check with no
                    // case here still produces visible text.
                    sMessage += strScopeCheckKey;
                    break;
            }
            return sMessage;
        }

        private string GetJointSectionPositionString(ProjectPosition projectPosition, ExpansionJointSection jointSection) {
            // Pairs each section with its list index and takes the first section that compares
            // equal with == to the given one. First throws InvalidOperationException when the
            // section is not in the joint's list.
            int jointSectionPoint = projectPosition.ExpansionJoint.Sections.Select((item, index) => new { item, index }).First(x => x.item == jointSection).index;
            // Adds the index to the code of 'A', so index 0 gives A and index 2 gives C. Letters
            // run only through index 25; index 26 yields '['.
            char jointSectionPointChar = Convert.ToChar(65 + jointSectionPoint);
                return jointSectionPointChar.ToString() ?? "";
        }

        private string GetLoadPositionString(ProjectPosition projectPosition, Load load) {
            // Numbering is 1-based and runs on across sections in list order. Sections without a
            // dowel connection add nothing. For example, with two loads in section A, no
            // connection in B and one load in C, the load in C gets the number 3.
            int loadCounter = 0;
            foreach (var jointSection in projectPosition.ExpansionJoint.Sections) {
                if (jointSection.DowelConnection != null) {
                    foreach (var l in jointSection.DowelConnection.Loads) {
                        loadCounter++;
                        // Loads are matched with ==. The counter has already been incremented, so
                        // the first load returns "1".
                        if (l == load)
                            return loadCounter.ToString();
                    }
                }
            }
            // Reached when the load is in no section's dowel connection. The placeholder in the
            // message is then left empty.
            return string.Empty;
        }

    }
}
