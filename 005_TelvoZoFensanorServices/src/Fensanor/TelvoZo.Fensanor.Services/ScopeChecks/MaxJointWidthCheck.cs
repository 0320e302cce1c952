using TelvoZo.Fensanor.Entities;
using torronia.Toolkit.Collections;
using System;
using System.Collections.Generic;

namespace TelvoZo.Fensanor.Services.ScopeChecks
{
    public class MaxJointWidthCheck : ScopeCheck
    {
        Dictionary<DowelSystemType, Dictionary<Country, Range<double>>> jointWidthRanges = new Dictionary<DowelSystemType, Dictionary<Country, Range<double>>>()
        {
            {
                DowelSystemType.ClassicDowel, new Dictionary<Country, Range<double>>()
                {
                    {
                        Country.Germany, new Range<double>(30, 200)
                    },
                    {
                        Country.Hungary, new Range<double>(30, 200)
                    },
                    {
                        Country.Austria, new Range<double>(30, 140)
                    },
                    {
                        Country.CzechRepublic, new Range<double>(30, 140)
                    }
                }
            },
            {
                DowelSystemType.ModularDowel, new Dictionary<Country, Range<double>>()
                {
                    {
                        Country.Germany, new Range<double>(0, 160)
                    },
                    {
                        Country.Hungary, new Range<double>(0, 160)
                    },
                    {
                        Country.Austria, new Range<double>(30, 160)
                    },
                    {
                        Country.CzechRepublic, new Range<double>(30, 160)
                    }
                }
            }
        };

        public override string ScopeCheckId => "MaxJointWidth";

        public override ScopeCheckSeverity Severity => ScopeCheckSeverity.Error;

        public override IEnumerable<ScopeCheckResult> PerformCheck(FensanorProject project, ProjectPosition position)
        {
            if (project == null)
                throw new ArgumentNullException(nameof(project));

            if (position == null)
                throw new ArgumentNullException(nameof(position));

            foreach (var JointSection in (position.ExpansionJoint.Sections))
            {
                var dowelConnection = JointSection.DowelConnection;
                if (dowelConnection == null)
                    continue;

                var maxJointWidth = jointWidthRanges[position.DowelSystemType][(Country)project.Country].UpperBound;
                if (JointSection.Width + dowelConnection.LongitudinalMovement > maxJointWidth)
                {
                    var result = CreateResult();
                    result.SetParameter("ProjectPosition", position);
                    result.SetParameter("JointSection", JointSection);
                    result.SetParameter("DowelConnection", dowelConnection);
                    result.SetParameter("MaxJointWidth", maxJointWidth);
                    yield return result;
                }
            }
        }
    }
}
