/*
 * Runs the design for every joint section that has a dowel connection. For each section it asks
 * the repository for candidate elements through a filter chosen by DowelSystemType and filled from
 * Country and the project position. Each element gets a result object of its own type and goes
 * through CalculateElementResult. It is then either kept as a solution on the section's
 * DowelConnectionResult or only recorded as a failure state, using MaxAllowedUtilization as the
 * limit. Once all sections are done, each connection result selects its best solution.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelvoZo.Fensanor.Data;
using TelvoZo.Fensanor.Entities;
using torronia.Toolkit.Geometry;

namespace TelvoZo.Fensanor.Calculation;

public partial class CalculationService
{
    /// <summary>
    /// The repository is the only source of candidate elements, so whatever the filters return is
    /// what gets designed.
    /// </summary>
    private readonly IDowelSystemElementRepository dowelSystemElementRepository;

    public CalculationService(IDowelSystemElementRepository dowelSystemElementRepository)
    {
        this.dowelSystemElementRepository = dowelSystemElementRepository;

        // This default is the limit that utilizations are compared against, both here and in the
        // reinforcement sizing, where 0.001 of tolerance is added.
        MaxAllowedUtilization = 100;
    }

    /// <summary>
    /// Country is placed on every element filter and is read during reinforcement sizing for bar
    /// diameters, yield strength, friction factors and the country code, so it has to be set before
    /// calculating.
    /// </summary>
    public Country Country { get; set; }

    /// <summary>
    /// This value is passed into girder design jobs as the concrete reduction factor, and the
    /// constructor does not set it.
    /// </summary>
    public double ReductionFactorConcreteMaterial { get; set; }

    public double MaxAllowedUtilization { get; set; }

    /// <summary>
    /// FensanorElement and SollabexElement without an acoustic box return LoopMaxOuterSpacing plus
    /// the bar diameter, while the other types return a stored distance. An unknown type gives NaN.
    /// Each guarded `when isAccBox` case must stay before the unguarded case for the same type, or
    /// it could never match.
    /// </summary>
    public static double GetSuspReinfCenterSpacing(DowelSystemElement dowel, bool isAccBox, double suspReinfDiam)
    {
        double result;

        switch (dowel)
        {
            case FensanorElement:
                result = ((FensanorElement)dowel).LoopMaxOuterSpacing + suspReinfDiam;
                break;
            case FensanorDndElement:
                result = ((FensanorDndElement)dowel).SuspendedReinforcementDistance;
                break;
            case EgcodubelElement:
                result = ((EgcodubelElement)dowel).SuspendedReinforcementDistance;
                break;
            case SollabexElement when isAccBox:
                result = ((SollabexElement)dowel).AcousticBox.SuspendedReinforcementDistance;
                break;
			case SollabexElement:
				result = ((SollabexElement)dowel).LoopMaxOuterSpacing + suspReinfDiam;
                break;
            case SollabexLightElement when isAccBox:
                result = ((SollabexLightElement)dowel).AcousticBox.SuspendedReinforcementDistance;
                break;
			case SollabexLightElement:
				result = ((SollabexLightElement)dowel).SuspendedReinforcementDistance;
                break;
            default:
                result = double.NaN;
                break;
        }

        return result;
    }

    public DesignResult Calculate(ProjectPosition projectPosition)
    {
        var result = new DesignResult();

        // Sections without a dowel connection are skipped and get no DowelConnectionResult.
        foreach (var expansionJointSection in projectPosition.ExpansionJoint.Sections)
        {
            if (expansionJointSection.DowelConnection != null)
            {
                // The connection result is added to the design result before its elements are
                // processed, and is filled in as they finish.
                var jointReinforcementResult = new DowelConnectionResult();
                jointReinforcementResult.DowelConnection = expansionJointSection.DowelConnection;
                var dowelConnectionResult = jointReinforcementResult;
                result.AddDowelConnectionResult(dowelConnectionResult);

                IEnumerable<DowelSystemElement> dowelSystemElements = null;

                switch (projectPosition.DowelSystemType)
                {
                    case DowelSystemType.Fensanor:
                    {
                        var filter = new FensanorElementForDesignFilter();
                        filter.Country = Country;
                        filter.WithLateralMovement = ContainsLineAndHorizontalLoads(expansionJointSection, projectPosition.InstallationType);

                        dowelSystemElements = dowelSystemElementRepository.FindFensanorElements(filter);

                        break;
                    }
                    case DowelSystemType.FensanorDnd:
                    {
                        var filter = new FensanorDndElementForDesignFilter();
                        filter.Country = Country;

                        dowelSystemElements = dowelSystemElementRepository.FindFensanorDndElements(filter);

                        break;
                    }
                    case DowelSystemType.Egcodubel:
                    {
                        var filter = new EgcodubelElementForDesignFilter();
                        filter.Country = Country;
                        filter.WithLateralMovement = expansionJointSection.DowelConnection.MovementType == MovementType.LongitudinalAndLateral;
                        filter.SleeveMaterialType = projectPosition.SleeveMaterialType;
                        filter.CoatingMaterialType = projectPosition.CoatingMaterialType;

                        dowelSystemElements = dowelSystemElementRepository.FindEgcodubelElements(filter);

                        break;
                    }
                    case DowelSystemType.Sollabex:
                    {
                        var filter = new SollabexElementForDesignFilter();
                        filter.Country = Country;
                        filter.AllowsUpliftForces = projectPosition.SollabexWithUpliftForces;
                        filter.ApplicationType = projectPosition.SollabexApplicationType;

                        dowelSystemElements = dowelSystemElementRepository.FindSollabexElements(filter);

                        break;
                    }
                    case DowelSystemType.SollabexLight:
                    {
                        var filter = new SollabexLightElementForDesignFilter();
                        filter.Country = Country;
                        filter.ApplicationType = projectPosition.SollabexApplicationType;

                        dowelSystemElements = dowelSystemElementRepository.FindSollabexLightElements(filter);

                        break;
                    }
                }

                foreach (var dowelSystemElement in dowelSystemElements)
                {
                    ElementResult elementResult = null;
                        
                    // The result object's type follows the element's runtime type, so later code
                    // can read the typed Element.
                    if (dowelSystemElement is FensanorElement)
                    {
                        elementResult = new FensanorElementResult();
                        ((FensanorElementResult)elementResult).Element = dowelSystemElement as FensanorElement;
                    }
                    else if (dowelSystemElement is FensanorDndElement)
                    {
                        elementResult = new FensanorDndElementResult();
                        ((FensanorDndElementResult)elementResult).Element = dowelSystemElement as FensanorDndElement;
                    }
                    else if (dowelSystemElement is EgcodubelElement)
                    {
                        elementResult = new EgcodubelElementResult();
                        ((EgcodubelElementResult)elementResult).Element = dowelSystemElement as EgcodubelElement;
                    }
                    else if (dowelSystemElement is SollabexElement)
                    {
                        elementResult = new SollabexElementResult();
                        ((SollabexElementResult)elementResult).Element = dowelSystemElement as SollabexElement;
                    }
                    else if (dowelSystemElement is SollabexLightElement)
                    {
                        elementResult = new SollabexLightElementResult();
                        ((SollabexLightElementResult)elementResult).Element = dowelSystemElement as SollabexLightElement;
                    }

                    CalculateElementResult(projectPosition, elementResult, expansionJointSection);

                    // Elements that do not apply are dropped without a trace. Every other non-Ok
                    // state is recorded on the connection result, and only accepted Ok results
                    // become solutions.
                    switch (elementResult.State)
                    {
                        case ElementResultState.Ok:
                            if (elementResult.MaxUtilizationSteel > MaxAllowedUtilization)
                            {
                                elementResult.State = ElementResultState.SteelUtilizationTooHigh;
                                dowelConnectionResult.AddResultState(elementResult.State);
                            }
                            else if (elementResult.MaxUtilizationConcrete > MaxAllowedUtilization)
                            {
                                // For a FensanorElement with EN combinations, the concrete check
                                // uses the smaller of the two highest values, one over Normal and
                                // one over Shear reinforcement results. For example, Normal 110
                                // and Shear 95 give 95, which passes a limit of 100.
                                if (elementResult.DowelSystemElement is FensanorElement && elementResult.LoadCombinationResults.FirstOrDefault() is EnLoadCombinationResult)
                                {
                                    var jointMaxVstdForLoadCompressiveCount = Double.NegativeInfinity;
                                    var jointMaxVstdForLoadTensileCount = Double.NegativeInfinity;

                                    // The loop casts every combination to EnLoadCombinationResult,
                                    // relying on all combinations having the type found on the
                                    // first one.
                                    foreach (EnLoadCombinationResult loadCombinationResult in elementResult.LoadCombinationResults)
                                    {
                                        jointMaxVstdForLoadCompressiveCount = Math.Max(jointMaxVstdForLoadCompressiveCount,
                                            loadCombinationResult.GetMaxUtilizationConcrete(ReinforcementResultType.Normal));

                                        jointMaxVstdForLoadTensileCount = Math.Max(jointMaxVstdForLoadTensileCount,
                                            loadCombinationResult.GetMaxUtilizationConcrete(ReinforcementResultType.Shear));
                                    }

                                    var utilizationAt90DegPos = Math.Min(jointMaxVstdForLoadCompressiveCount, jointMaxVstdForLoadTensileCount);

                                    if (utilizationAt90DegPos > MaxAllowedUtilization)
                                    {
                                        elementResult.State = ElementResultState.ConcreteUtilizationTooHigh;
                                        dowelConnectionResult.AddResultState(elementResult.State);
                                    }
                                    else
                                    {
                                        dowelConnectionResult.AddElementResult(elementResult);
                                    }
                                }
                                else
                                {
                                    elementResult.State = ElementResultState.ConcreteUtilizationTooHigh;
                                    dowelConnectionResult.AddResultState(elementResult.State);
                                }
                            }
                            else
                            {
                                dowelConnectionResult.AddElementResult(elementResult);
                            }
                            break;
                        case ElementResultState.SollabexElemDoesntApply:
                        case ElementResultState.FensanorElemDoesntApply:
                            break;
                        default:
                            dowelConnectionResult.AddResultState(elementResult.State);
                            break;
                    }
                }
            }
        }

        // The best solution is chosen only after every element of every section has been
        // evaluated.
        foreach (var dowelConnectionResult in result.DowelConnectionResults)
        {
            dowelConnectionResult.SelectBestSolution();
        }

        return result;
    }
}
