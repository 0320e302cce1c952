namespace torronia.Nelin.Intf {
  public enum NelinResultStatus {
    OK,
    NumOfGeometricPropertiesIsZero,
    NodeKOnElemementXAxis,
    ElementCardError,
    ElementLengthIsZero,
    NumOfEquationsIsLessThan2,
    StiffnessMatrixNegativeDiagonalMember,
    MaxNumberOfIterations,
    NegativeDiagonalInSolution,
    ZeroDiagonalInSolution,
    NoDegreeOfFreedom,
    BoundaryConditionError,
    ReinforcementStrainsTooLarge,
    PReinforcementStrainsTooLarge,
    ConcreteStrainsTooLarge,
    MemoryAllocError,
  }
}
