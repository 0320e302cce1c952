/*
 * Builds a DowelConnection with fixed defaults: one row of dowel elements, longitudinal movement
 * with zero offsets, spacing that depends on slab thickness, and no custom reinforcement diameter
 * or optional loop reinforcement.
 */
using TelvoZo.Fensanor.Entities;
using System;

namespace TelvoZo.Fensanor.Services
{
    public class DowelConnectionFactory
    {
        /// <summary>
        /// Virtual so a subclass can supply other defaults; each call returns a new instance, so
        /// callers can change it without affecting other connections.
        /// </summary>
        public virtual DowelConnection CreateDowelConnection()
        {
            var dowelConnection = new DowelConnection
            {
                ConcreteCoverBottom = 25,
                ConcreteCoverSide = 30,
                ConcreteCoverTop = 25,
                ConstantDowelElementSpacingType = ConstantDowelElementSpacingType.SlabThicknessDependent,
                CustomDowelElementSpacing = 10,
                CustomReinforcementDiameterX = 0,
                CustomReinforcementDiameterY = 0,
                DowelElementRows = 1,
                DowelJointCenterlineOffset = 0,
                HasOptionalLoopReinforcement = false,
                IsDowelElementSpacingVariable = false,
                LateralMovement = 0,
                LongitudinalMovement = 0,
                MovementType = MovementType.Longitudinal,
                UseCustomReinforcementDiameter = false
            };
            return dowelConnection;
        }
    }
}
