/*
 * Gives the dowel layout calculation read and write access to its stored state and looks
 * reinforcement data up in the result that GetResult returns. Element positions, project position,
 * expansion joint and side install type live in fields and are reached only through small getter
 * and setter wrappers. The reinforcement helpers take the first definition of a requested type and
 * read one number from it, falling back to null or 0 when nothing matches. Transform and position
 * building both filter element positions by comparing each IsHorizontalLoadDowel flag with
 * GetIsEnabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot;
using devDept.Geometry;
using TelvoZo.Fensanor.Calculation;
using TelvoZo.Fensanor.Entities;

namespace DowelLayoutIterators
{
    internal abstract partial class DowelCalculationBase
    {
        private void SetSideInstallType(ElemSideInstallType value) => sideInstallType = value;

        protected IEnumerable<ElementPosition> GetElementPositions() => elementPositions;

        private void SetElementPositions(IEnumerable<ElementPosition> value) => elementPositions = value;

        protected ProjectPosition GetProjectPosition() => projectPosition;

        private void SetProjectPosition(ProjectPosition value) => projectPosition = value;

        protected ExpansionJointSection GetExpansionJoint() => expansionJoint;

        private void SetExpansionJoint(ExpansionJointSection value) => expansionJoint = value;

        /// <summary>
        /// Maps a side and installation type to the kind of support on that side; any side other
        /// than Left gets the second kind, so PlateToWall gives Plate on Left and FaceOfWall on
        /// Right. GirderToGirder throws for both sides, only with different messages, and any
        /// installation value not listed also throws.
        /// </summary>
        protected static ElemSideInstallType GetSideInstallType(ElementSide side, InstallationType iType)
        {
            switch (iType)
            {
                case InstallationType.PlateToPlate:
                    return ElemSideInstallType.Plate;
                case InstallationType.PlateToWall:
                    return side == ElementSide.Left
                        ? ElemSideInstallType.Plate
                        : ElemSideInstallType.FaceOfWall;
                case InstallationType.WallToEndOfWall:
                    return ElemSideInstallType.EndOfWall;
                case InstallationType.WallToFaceOfWall:
                    return side == ElementSide.Left
                        ? ElemSideInstallType.EndOfWall
                        : ElemSideInstallType.FaceOfWall;
                case InstallationType.PlateToGirder:
                    return side == ElementSide.Left
                        ? ElemSideInstallType.Plate
                        : ElemSideInstallType.Girder;
                case InstallationType.GirderToGirder:
                    if (side == ElementSide.Left)
                    {
                        throw new ArgumentOutOfRangeException("Girder Installation Type not supported!");
                    }
                    throw new ArgumentOutOfRangeException("Girder-Girder Installation Type not supported!");
            }

            throw new ArgumentOutOfRangeException($"Unsupported Installation type: {iType}");
        }

        /// <summary>
        /// Returns the first definition whose type matches, or null when GetResult yields null or
        /// no definition matches.
        /// </summary>
        protected ReinforcementDefinition FindReinforcementDefinition(ReinforcementType a_reinforcementType)
        {
            var reinfResult = GetResult();

            if (reinfResult == null) { return null; }

            var rfDefs = reinfResult.ReinforcementDefinitions
                .Where(_ => _.ReinforcementType == a_reinforcementType);

            if (rfDefs == null) { return null; }

            return rfDefs.FirstOrDefault();
        }

        /// <summary>
        /// Reads Diameter from the first matching definition and returns 0.0 when there is no
        /// result or no match, so callers cannot tell a missing definition from a zero diameter.
        /// </summary>
        protected double ComputeReinforcementValue(ReinforcementType a_reinforcementType)
        {
            var width = 0.0d;

            var reinfResult = GetResult();

            if (reinfResult != null)
            {
                var rfDefs = reinfResult.ReinforcementDefinitions
                    .Where(_ => _.ReinforcementType == a_reinforcementType);

                var rfDef = rfDefs.FirstOrDefault();

                if (rfDef != null)
                {
                    width = rfDef.Diameter;
                }
            }

            return width;
        }

        /// <summary>
        /// Reads the same Diameter property as ComputeReinforcementValue, with the same 0.0
        /// fallback.
        /// </summary>
        protected double ComputeReinforcementOffset(ReinforcementType a_reinforcementType)
        {
            var diameter = 0.0d;

            var reinfResult = GetResult();

            if (reinfResult != null)
            {
                var rfDefs = reinfResult.ReinforcementDefinitions
                    .Where(_ => _.ReinforcementType == a_reinforcementType);

                var rfDef = rfDefs.FirstOrDefault();

                if (rfDef != null)
                {
                    diameter = rfDef.Diameter;
                }
            }

            return diameter;
        }

        /// <summary>
        /// Unlike the two methods above, reads LongitudinalBarsDiameter; it also falls back to 0.0.
        /// </summary>
        protected double ComputeReinforcementQuantity(ReinforcementType a_reinforcementType)
        {
            var lDiameter = 0.0d;

            var reinfResult = GetResult();

            if (reinfResult != null)
            {
                var rfDefs = reinfResult.ReinforcementDefinitions
                    .Where(_ => _.ReinforcementType == a_reinforcementType);

                var rfDef = rfDefs.FirstOrDefault();

                if (rfDef != null)
                {
                    lDiameter = rfDef.LongitudinalBarsDiameter;
                }
            }

            return lDiameter;
        }

        protected IEnumerable<Point3D> EnumerateDowelPoints() => EnumerateHorizontalDowelPoints();

        /// <summary>
        /// The type checks run in order and the first match decides the builder. Types eight or ten
        /// and standard types build per-position transforms, type eleven and any other type pass a
        /// null position, and type twelve builds per side.
        /// </summary>
        protected IEnumerable<Transformation> GetReinforcementTransformations(ReinforcementDefinition definition)
        {
            if (IsTypeEightOrTen(definition.ReinforcementType))
            {
                List<Transformation> result = new List<Transformation>();

                foreach (var elf in GetElementPositions())
                {
                    // Positions whose flag differs from GetIsEnabled are skipped, so enabled
                    // yields only horizontal load dowels and disabled yields only the others.
                    if (elf.IsHorizontalLoadDowel == GetIsEnabled())
                    {
                        result.AddRange(GetPlacementTransforms(definition, elf));
                    }
                }

                return result;
            }

            if (IsTypeEleven(definition.ReinforcementType))
            {
                return GetDefinitionTransforms(definition, null);
            }

            if (IsTypeTwelve(definition.ReinforcementType))
            {
                return GetSideTransforms(definition);
            }

            if (IsStandardType(definition.ReinforcementType))
            {
                List<Transformation> result = new List<Transformation>();

                foreach (var elf in GetElementPositions())
                {
                    if (elf.IsHorizontalLoadDowel == GetIsEnabled())
                    {
                        result.AddRange(GetPositionTransforms(definition, elf));
                    }
                }

                return result;
            }
            
            return GetPositionTransforms(definition, null);
        }

        /// <summary>
        /// Only face-of-wall sides get new positions; any other side returns the stored sequence
        /// unchanged.
        /// </summary>
        protected IEnumerable<ElementPosition> GetShiftedDowelPositions()
        {
            if (GetSideInstallation() == ElemSideInstallType.FaceOfWall)
            {
                if (GetInstallation() == InstallationType.PlateToWall)
                {
                    var res = new List<ElementPosition>();

                    foreach (var elf in GetElementPositions())
                    {
                        if (elf.IsHorizontalLoadDowel == GetIsEnabled())
                        {
                            // Example: Y = 50, alignment 20, result value 60 and cover 40 give 50
                            // + 20 - 30 - 40 = 0.
                            var ly = elf.Y + GetReinforcementYAlignment() - GetResultValue() / 2.0d -
                                     GetReinforcementCover();
                            // The X position is mirrored about the secondary base value, less
                            // twice the cover: base 300, X = 100 and cover 40 give 600 - 100 - 80
                            // = 420.
                            var lx = GetSecondaryBaseValue() - elf.X - 2.0d * GetReinforcementCover() + GetSecondaryBaseValue();
                            // The Y-derived value is passed first and the X-derived value second,
                            // the reverse of the other branch, so the two coordinates swap places
                            // here.
                            res.Add(new ElementPosition(ly, lx, elf.IsHorizontalLoadDowel));
                        }
                    }
                    // Mirroring makes lx fall as X rises, so reversing puts the output back in
                    // rising lx order when the input was sorted by rising X.
                    res.Reverse();

                    return res;
                }
                else
                {
                    var res = new LinkedList<ElementPosition>();

                    foreach (var elf in GetElementPositions())
                    {
                        if (elf.IsHorizontalLoadDowel == GetIsEnabled())
                        {
                            // X is kept, and Y moves by the cover minus half the result value, so
                            // the cover is added here but subtracted in the PlateToWall branch; Y
                            // = 50, cover 40 and result value 60 give 50 + 40 - 30 = 60.
                            res.AddLast(new ElementPosition(elf.X,
                                                            elf.Y + GetReinforcementCover() -
                                                            GetResultValue() / 2.0d,
                                                            elf.IsHorizontalLoadDowel));
                        }
                    }
                    return res;
                }
            }

            return GetElementPositions();
        }
    }
}
