using System;
using System.Collections.Generic;
using System.Linq;
using TelvoZo.Fensanor.Data;
using TelvoZo.Fensanor.Entities;
using torronia.Toolkit.Geometry;

namespace TelvoZo.Fensanor.Calculation;

public partial class CalculationService
{
    private readonly IDowelSystemElementRepository dowelSystemElementRepository;

    public CalculationService(IDowelSystemElementRepository dowelSystemElementRepository)
    {
        this.dowelSystemElementRepository = dowelSystemElementRepository;

        MaxAllowedUtilization = 100;
    }

    public Country Country { get; set; }

    public double ReductionFactorConcreteMaterial { get; set; }

    public double MaxAllowedUtilization { get; set; }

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
                result = ((EgcodubelElement)dowel).SuspendedDistance;
                break;
            case SollabexElement when isAccBox:
                result = ((SollabexElement)dowel).AcousticBox.SuspendedDistance;
                break;
			case SollabexElement:
				result = ((SollabexElement)dowel).LoopMaxOuterSpacing + suspReinfDiam;
                break;
            case SollabexLightElement when isAccBox:
                result = ((SollabexLightElement)dowel).AcousticBox.SuspendedDistance;
                break;
			case SollabexLightElement:
				result = ((SollabexLightElement)dowel).SuspendedDistance;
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

        foreach (var expansionJointSection in projectPosition.ExpansionJoint.Sections)
        {
            if (expansionJointSection.DowelConnection != null)
            {
                var jointReinforcementResult = new DowelConnectionResult();
                jointReinforcementResult.SetData(expansionJointSection.DowelConnection);
                var dowelConnectionResult = jointReinforcementResult;
                result.DowelConnectionResults.Add(dowelConnectionResult);

                IEnumerable<DowelSystemElement> dowelSystemElements = null;

                switch (projectPosition.DowelSystemType)
                {
                    case DowelSystemType.fensanor:
                    {
                        var filter = new FensanorElementForDesignFilter();
                        filter.SetData(Country);
                        filter.LateralMovement = ContainsLineAndHorizontalLoads(expansionJointSection, projectPosition.InstallationType);

                        dowelSystemElements = dowelSystemElementRepository.FindFensanorElements(filter);

                        break;
                    }
                    case DowelSystemType.fensanord:
                    {
                        var filter = new FensanorDndElementForDesignFilter();
                        filter.SetData(Country);

                        dowelSystemElements = dowelSystemElementRepository.FindFensanorDndElements(filter);

                        break;
                    }
                    case DowelSystemType.egcodubel:
                    {
                        var filter = new EgcodubelElementForDesignFilter();
                        filter.SetData(Country);
                        filter.LateralMovement = expansionJointSection.DowelConnection.MovementType == MovementType.openJoint;
                        filter.SleeveMaterialType = projectPosition.SleeveMaterialType;
                        filter.CoatingMaterialType = projectPosition.CoatingMaterialType;

                        dowelSystemElements = dowelSystemElementRepository.FindEgcodubelElements(filter);

                        break;
                    }
                    case DowelSystemType.sollabex:
                    {
                        var filter = new SollabexElementForDesignFilter();
                        filter.SetData(Country);
                        filter.AllowsUpliftForces = projectPosition.SollabexUpliftForces;
                        filter.ApplicationType = projectPosition.SollabexApplicationType;

                        dowelSystemElements = dowelSystemElementRepository.FindSollabexElements(filter);

                        break;
                    }
                    case DowelSystemType.sollabexLight:
                    {
                        var filter = new SollabexLightElementForDesignFilter();
                        filter.SetData(Country);
                        filter.ApplicationType = projectPosition.SollabexApplicationType;

                        dowelSystemElements = dowelSystemElementRepository.FindSollabexLightElements(filter);

                        break;
                    }
                }

                foreach (var dowelSystemElement in dowelSystemElements)
                {
                    ElementResult elementResult = null;
                        
                    if (dowelSystemElement is FensanorElement)
                    {
                        elementResult = new FensanorElementResult();
                        ((FensanorElementResult)elementResult).SetData(dowelSystemElement as FensanorElement);
                    }
                    else if (dowelSystemElement is FensanorDndElement)
                    {
                        elementResult = new FensanorDndElementResult();
                        ((FensanorDndElementResult)elementResult).SetData(dowelSystemElement as FensanorDndElement);
                    }
                    else if (dowelSystemElement is EgcodubelElement)
                    {
                        elementResult = new EgcodubelElementResult();
                        ((EgcodubelElementResult)elementResult).SetData(dowelSystemElement as EgcodubelElement);
                    }
                    else if (dowelSystemElement is SollabexElement)
                    {
                        elementResult = new SollabexElementResult();
                        ((SollabexElementResult)elementResult).SetData(dowelSystemElement as SollabexElement);
                    }
                    else if (dowelSystemElement is SollabexLightElement)
                    {
                        elementResult = new SollabexLightElementResult();
                        ((SollabexLightElementResult)elementResult).SetData(dowelSystemElement as SollabexLightElement);
                    }

                    CalculateElementResult(projectPosition, elementResult, expansionJointSection);

                    switch (elementResult.State)
                    {
                        case ElementResultState.None:
                            if (elementResult.MaxUtilizationSteel > MaxAllowedUtilization)
                            {
                                elementResult.State = ElementResultState.StructuralVerificationWithShearReinforcementNotPossible;
                                dowelConnectionResult.ResultStates.Add(elementResult.State);
                            }
                            else if (elementResult.MaxUtilizationConcrete2 > MaxAllowedUtilization)
                            {
                                if (elementResult.DowelSystemElement is FensanorElement && elementResult.LoadCombinationResults.FirstOrDefault() is EnLoadCombinationResult)
                                {
                                    var jointMaxVstdForLoadCompressiveCount = Double.NegativeInfinity;
                                    var jointMaxVstdForLoadTensileCount = Double.NegativeInfinity;

                                    foreach (EnLoadCombinationResult loadCombinationResult in elementResult.LoadCombinationResults)
                                    {
                                        jointMaxVstdForLoadCompressiveCount = Math.Max(jointMaxVstdForLoadCompressiveCount,
                                            loadCombinationResult.GetJointMaxVstdForLoad(ReinforcementResultType.compressiveLoad));

                                        jointMaxVstdForLoadTensileCount = Math.Max(jointMaxVstdForLoadTensileCount,
                                            loadCombinationResult.GetJointMaxVstdForLoad(ReinforcementResultType.tensileLoad));
                                    }

                                    var utilizationAt90DegPos = Math.Min(jointMaxVstdForLoadCompressiveCount, jointMaxVstdForLoadTensileCount);

                                    if (utilizationAt90DegPos > MaxAllowedUtilization)
                                    {
                                        elementResult.State = ElementResultState.StructuralVerificationWithComplexJointReinforcementNotPossible;
                                        dowelConnectionResult.ResultStates.Add(elementResult.State);
                                    }
                                    else
                                    {
                                        dowelConnectionResult.ElementResults.Add(elementResult);
                                    }
                                }
                                else
                                {
                                    elementResult.State = ElementResultState.StructuralVerificationWithComplexJointReinforcementNotPossible;
                                    dowelConnectionResult.ResultStates.Add(elementResult.State);
                                }
                            }
                            else
                            {
                                dowelConnectionResult.ElementResults.Add(elementResult);
                            }
                            break;
                        case ElementResultState.NotApplicable:
                        case ElementResultState.NotAvailable:
                        case ElementResultState.NotSuitable:
                            break;
                        default:
                            dowelConnectionResult.ResultStates.Add(elementResult.State);
                            break;
                    }
                }
            }
        }

        foreach (var dowelConnectionResult in result.DowelConnectionResults)
        {
            SelectBestDowelSolution(dowelConnectionResult);
        }

        return result;
    }
}
