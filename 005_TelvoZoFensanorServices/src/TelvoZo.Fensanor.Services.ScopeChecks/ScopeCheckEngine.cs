/*
 * Keeps a list of scope checks with no duplicates, in the order they were added, and runs each in
 * turn against a whole project or a single position, collecting all their results into one list. A
 * run reports success only when no result has Error severity, yet results of every severity are
 * still handed back. The static factory builds the standard set and passes the two repositories
 * only to the joint-width check.
 */
using System.Collections.Generic;
using System.Linq;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Services.ScopeChecks
{
    public class ScopeCheckEngine
    {
        private List<IScopeCheck> scopeChecks;

        /// <summary>
        ///     Initializes a new instance of the <see cref="ScopeCheckEngine" /> class.
        /// </summary>
        public ScopeCheckEngine()
        {
            scopeChecks = new List<IScopeCheck>();
        }

        /// <summary>
        /// This is the live list, not a copy, so later adds and removes show through it, and
        /// changing the engine while enumerating this list throws.
        /// </summary>
        public IEnumerable<IScopeCheck> ScopeChecks => scopeChecks;

        public void AddScopeCheck(IScopeCheck scopeCheck)
        {
            // Contains compares by reference unless the check type overrides Equals, so adding the
            // same instance twice keeps one entry.
            if (!scopeChecks.Contains(scopeCheck))
                scopeChecks.Add(scopeCheck);
        }

        public bool PerformScopeChecks(FensanorProject project, out IEnumerable<ScopeCheckResult> results)
        {
            var enumerable = new List<ScopeCheckResult>();
            // AddRange runs each lazy check to the end here, so the Any test below reads a stored
            // list instead of running the checks again.
            foreach (var scopeCheck in scopeChecks)
                enumerable.AddRange(scopeCheck.PerformCheck(project));
            results = enumerable;

            // For example, results with severities Warning and Error give false, and an empty list
            // gives true.
            return !results.Any(o => o.Severity == ScopeCheckSeverity.Error);
        }

        public bool PerformScopeChecks(FensanorProject project, ProjectPosition position,
            out IEnumerable<ScopeCheckResult> results)
        {
            var enumerable = new List<ScopeCheckResult>();
            foreach (var scopeCheck in scopeChecks)
                enumerable.AddRange(scopeCheck.PerformCheck(project, position));
            results = enumerable;

            return !results.Any(o => o.Severity == ScopeCheckSeverity.Error);
        }

        public void RemoveScopeCheck(IScopeCheck scopeCheck)
        {
            scopeChecks.Remove(scopeCheck);
        }

        public static ScopeCheckEngine CreateStandardEngine(
            TelvoZo.Fensanor.Data.IDowelSystemElementRepository elementRepository,
            TelvoZo.Fensanor.Data.ICountryRepository countryRepository)
        {
            var engine = new ScopeCheckEngine();

            engine.AddScopeCheck(new CharacteristicLoadsDndCheck());
            engine.AddScopeCheck(new ConcreteCoverSideCheck());
            engine.AddScopeCheck(new ConcreteCoverTopBottomCheck());
            engine.AddScopeCheck(new CustomReinforcementDiameterRangeCheck());
            engine.AddScopeCheck(new CustomReinforcementDiameterXyCheck());
            engine.AddScopeCheck(new FixedDowelSpacingCheck());
            engine.AddScopeCheck(new HeightOffsetCheck());
            engine.AddScopeCheck(new JointSectionAngleCheck());
            engine.AddScopeCheck(new AngledJointMovementCheck());
            engine.AddScopeCheck(new CombinedLoadJointMovementCheck());
            engine.AddScopeCheck(new LineLoadPositionCheck());
            // Twee argumenten
            engine.AddScopeCheck(new MaxJointWidthCheck(elementRepository, countryRepository));
            engine.AddScopeCheck(new NoLoadDefinedCheck());
            engine.AddScopeCheck(new PointLoadPositionCheck());
            engine.AddScopeCheck(new SupportPositionCheck());
            engine.AddScopeCheck(new SollabexJointMovementCheck());
            engine.AddScopeCheck(new SlabToWallBottomEdgeDistanceCheck());
            engine.AddScopeCheck(new AngledJointElementCollisionCheck());

            return engine;
        }
    }
}
