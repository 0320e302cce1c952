/*
 * Reports each section of a position's expansion joint whose width plus its dowel connection's
 * longitudinal movement exceeds the widest joint that any element of the position's dowel system
 * allows in the project's country. PerformCheck walks the sections lazily and gets the limit from
 * GetMaxJointWidth. It yields one error result per offending section, carrying the position,
 * section, connection and limit as parameters.
 */
using TelvoZo.Fensanor.Entities;
using torronia.Toolkit.Collections;
using System;
using System.Collections.Generic;
using System.Linq;
using TelvoZo.Fensanor.Data;

namespace TelvoZo.Fensanor.Services.ScopeChecks
{
    public class MaxJointWidthCheck : ScopeCheck
    {
        private readonly IDowelSystemElementRepository elementRepository;
        private readonly ICountryRepository countryRepository;

        public MaxJointWidthCheck(IDowelSystemElementRepository elementRepository, ICountryRepository countryRepository)
        {
            this.elementRepository = elementRepository;
            this.countryRepository = countryRepository;
        }

        /// <summary>
        /// The largest joint width the elements of the dowel system allow in the country.
        /// </summary>
        private double GetMaxJointWidth(DowelSystemType dowelSystemType, Country country)
        {
            IEnumerable<DowelSystemElement> elements;
            switch (dowelSystemType)
            {
                case DowelSystemType.FensanorDnd: elements = elementRepository.GetAllFensanorDndElements(); break;
                case DowelSystemType.Egcodubel: elements = elementRepository.GetAllEgcodubelElements(); break;
                case DowelSystemType.Sollabex: elements = elementRepository.GetAllSollabexElements(); break;
                case DowelSystemType.SollabexLight: elements = elementRepository.GetAllSollabexLightElements(); break;
                // Any dowel system type without its own case reads the general Fensanor element
                // set.
                default: elements = elementRepository.GetAllFensanorElements(); break;
            }
            // Takes the highest upper bound over all elements, so bounds 30 and 40 give 40; an
            // empty element set makes Max throw InvalidOperationException.
            return elements.Max(o => o.GetJointWidthRange(country).UpperBound);
        }

        public override string ScopeCheckId => "MaxJointWidth";

        public override ScopeCheckSeverity Severity => ScopeCheckSeverity.Error;

        public override IEnumerable<ScopeCheckResult> PerformCheck(FensanorProject project, ProjectPosition position)
        {
            // As the method is an iterator, these checks run only when the caller first enumerates
            // the results, not at the call itself.
            if (project == null)
                throw new ArgumentNullException(nameof(project));

            if (position == null)
                throw new ArgumentNullException(nameof(position));

            foreach (var JointSection in (position.ExpansionJoint.Sections))
            {
                var dowelConnection = JointSection.DowelConnection;
                if (dowelConnection == null)
                    continue;

                // The limit is looked up again for each section that has a connection, using the
                // country fetched by the project's country id.
                var maxJointWidth = GetMaxJointWidth(position.DowelSystemType, countryRepository.GetCountry(project.Country.Id));
                // The comparison is strict: width 20 plus movement 10 against a limit of 30
                // passes, while a total of 31 is reported.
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
