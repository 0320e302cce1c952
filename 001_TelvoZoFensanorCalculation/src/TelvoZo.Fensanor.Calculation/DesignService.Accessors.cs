/*
 * Gives the rest of DesignService one set of static helpers that read and write values on the
 * design entities through object-typed parameters, plus four thin wrappers over Math and Convert.
 * Each accessor casts its argument to a single entity type and then reads or assigns one member. A
 * wrong type throws InvalidCastException, and null throws NullReferenceException. These helpers
 * keep no state of their own. A getter returns only what is stored on the entity, so it reflects
 * the last matching setter call or the entity's own initial value.
 */
using System;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Calculation
{
    public partial class DesignService
    {
        /// <summary>
        /// Writes FactorBd on a BondStrengthResult and does no computation. An argument of any
        /// other type fails at the cast, before anything is assigned.
        /// </summary>
        internal static void SetBondStrength(object result, double value)
        {
            ((BondStrengthResult)result).FactorBd = value;
        }

        /// <summary>
        /// The Proof accessors cast to Proof, so they accept any object whose type derives from
        /// Proof. They store Action as given.
        /// </summary>
        internal static void SetProofAction(object proof, double value)
        {
            ((Proof)proof).Action = value;
        }

        /// <summary>
        /// Reads the stored Action back unchanged. It holds whatever SetProofAction last wrote.
        /// </summary>
        internal static double GetProofAction(object proof)
        {
            return ((Proof)proof).Action;
        }

        internal static void SetProofResistance(object proof, double value)
        {
            ((Proof)proof).Resistance = value;
        }

        internal static double GetProofResistance(object proof)
        {
            return ((Proof)proof).Resistance;
        }

        /// <summary>
        /// Utilization is stored as passed in and is not derived here from Action or Resistance, so
        /// keeping those three consistent is the caller's job.
        /// </summary>
        internal static void SetProofUtilization(object proof, double value)
        {
            ((Proof)proof).Utilization = value;
        }

        internal static double GetProofUtilization(object proof)
        {
            return ((Proof)proof).Utilization;
        }

        internal static void SetProofState(object proof, ProofState value)
        {
            ((Proof)proof).ProofState = value;
        }

        /// <summary>
        /// The proof cast runs first and the ElementPosition cast second. If position has the wrong
        /// type, the exception comes before the assignment, and the existing Position is left in
        /// place.
        /// </summary>
        internal static void SetProofPosition(object proof, object position)
        {
            ((Proof)proof).Position = (ElementPosition)position;
        }

        /// <summary>
        /// The DesignJob getters read the job on every call and cache nothing. This one returns the
        /// element as object, in the same loose form that the element getters further down take and
        /// cast to SollabexLightElement or FensanorDndElement.
        /// </summary>
        internal static object GetDowelSystemElement(object job)
        {
            return ((DesignJob)job).DowelSystemElement;
        }

        internal static double GetDowelMaterialSafetyFactor(object job)
        {
            return ((DesignJob)job).DowelMaterialSafetyFactor;
        }

        internal static double GetJointWidth(object job)
        {
            return ((DesignJob)job).JointWidth;
        }

        internal static MovementType GetMovementType(object job)
        {
            return ((DesignJob)job).MovType;
        }

        internal static double GetLongitudinalMovement(object job)
        {
            return ((DesignJob)job).LongitudinalMovement;
        }

        internal static double GetFricFactorLong(object job)
        {
            return ((DesignJob)job).FricFactorLong;
        }

        internal static double GetFricFactorLat(object job)
        {
            return ((DesignJob)job).FricFactorLat;
        }

        internal static double GetReinforcementMaterialSafetyFactor(object job)
        {
            return ((DesignJob)job).ReinforcementMaterialSafetyFactor;
        }

        internal static bool IsOptionalLoopReinforced(object job)
        {
            return ((DesignJob)job).HasOptionalLoopReinforcement;
        }

        /// <summary>
        /// Returns the job's YieldStrength. This is separate from the F_yk values that GetSteelFyk
        /// and GetLoopFyk read from proofs, which only change through their own setters.
        /// </summary>
        internal static double GetJobFyk(object job)
        {
            return ((DesignJob)job).YieldStrength;
        }

        /// <summary>
        /// The object returned here suits GetCylinderCompressiveStrength, which casts its argument
        /// to ConcreteClass.
        /// </summary>
        internal static object GetConcreteClassElem(object job)
        {
            return ((DesignJob)job).ConcreteClassElem;
        }

        internal static double GetConcreteMaterialSafetyFactor(object job)
        {
            return ((DesignJob)job).ConcreteMaterialSafetyFactor;
        }

        internal static double GetConcreteMaterialReductionFactor(object job)
        {
            return ((DesignJob)job).ConcreteMaterialReductionFactor;
        }

        /// <summary>
        /// This getter and GetLoopTypeReinforcement cast to DesignJobPlate rather than DesignJob. A
        /// job object that is not a DesignJobPlate therefore throws here, even though the DesignJob
        /// getters accept it.
        /// </summary>
        internal static object GetCapTypeReinforcement(object job)
        {
            return ((DesignJobPlate)job).CapTypeReinforcementSollabexLight;
        }

        internal static object GetLoopTypeReinforcement(object job)
        {
            return ((DesignJobPlate)job).LoopTypeReinforcementSollabexLight;
        }

        internal static double GetCylinderCompressiveStrength(object concreteClass)
        {
            return ((ConcreteClass)concreteClass).CharCylinderCompressiveStrength;
        }

        /// <summary>
        /// The diameter, bar count and leg count come back as uint, while the cap and loop setters
        /// further down take int. ConvertToInt bridges the two and throws rather than wrapping on
        /// values that are too large.
        /// </summary>
        internal static uint GetReinforcementDiameter(object definition)
        {
            return ((ReinforcementDefinition)definition).Diameter;
        }

        internal static uint GetBarCount(object definition)
        {
            return ((ReinforcementDefinition)definition).NumberOfBars;
        }

        internal static uint GetLegCount(object definition)
        {
            return ((ReinforcementDefinition)definition).NumberOfLegs;
        }

        /// <summary>
        /// Casts to ElementPositionResult and returns VerticalLoad as stored, with no sign change
        /// or scaling.
        /// </summary>
        internal static double GetVerticalLoad(object positionResult)
        {
            return ((ElementPositionResult)positionResult).VerticalLoad;
        }

        /// <summary>
        /// The SollabexLightElement getters return raw properties. CoreMaterial and AcousticBox
        /// come back as object for other helpers to cast.
        /// </summary>
        internal static double GetDowelCoreDiameter(object element)
        {
            return ((SollabexLightElement)element).DowelCoreDiameter;
        }

        internal static double GetDowelDiameter(object element)
        {
            return ((SollabexLightElement)element).DowelDiameter;
        }

        internal static object GetCoreMaterial(object element)
        {
            return ((SollabexLightElement)element).CoreMaterial;
        }

        internal static object GetAcousticBox(object element)
        {
            return ((SollabexLightElement)element).AcousticBox;
        }

        /// <summary>
        /// Forwards jointWidth to the element's own method, so the returned capacity is whatever
        /// FensanorDndElement computes for that width. This helper adds nothing to that value.
        /// </summary>
        internal static double GetShearForceBearingCapacity(object element, double jointWidth)
        {
            return ((FensanorDndElement)element).GetShearForceBearingCapacitySteel(jointWidth);
        }

        internal static double GetShearForceAmplitude(object element, double jointWidth)
        {
            return ((FensanorDndElement)element).GetShearForceAmplitudeSteel(jointWidth);
        }

        /// <summary>
        /// The SteelProof accessors set and get members one at a time and never derive one from
        /// another, so a computation must write each intermediate value itself.
        /// </summary>
        internal static void SetSteelShearResistance(object proof, double value)
        {
            ((SteelProof)proof).V_Rd_s = value;
        }

        internal static double GetSteelShearResistance(object proof)
        {
            return ((SteelProof)proof).V_Rd_s;
        }

        /// <summary>
        /// Z, F_sp, V_Rd_ab and V_Rd_el have getters here but no setters, so they are read as the
        /// SteelProof holds them.
        /// </summary>
        internal static double GetSteelProofZ(object proof)
        {
            return ((SteelProof)proof).Z;
        }

        internal static void SetSteelDk(object proof, double value)
        {
            ((SteelProof)proof).D_k = value;
        }

        internal static double GetSteelDk(object proof)
        {
            return ((SteelProof)proof).D_k;
        }

        internal static void SetSteelDo(object proof, double value)
        {
            ((SteelProof)proof).D_o = value;
        }

        internal static void SetSteelFyk(object proof, double value)
        {
            ((SteelProof)proof).F_yk = value;
        }

        internal static double GetSteelFyk(object proof)
        {
            return ((SteelProof)proof).F_yk;
        }

        internal static void SetSteelGammaS(object proof, double value)
        {
            ((SteelProof)proof).Gamma_s = value;
        }

        internal static double GetSteelGammaS(object proof)
        {
            return ((SteelProof)proof).Gamma_s;
        }

        internal static double GetSteelFsp(object proof)
        {
            return ((SteelProof)proof).F_sp;
        }

        internal static void SetPlasticResistance(object proof, double value)
        {
            ((SteelProof)proof).V_pl_Rd = value;
        }

        internal static double GetPlasticResistance(object proof)
        {
            return ((SteelProof)proof).V_pl_Rd;
        }

        internal static void SetPlasticSectionModulus(object proof, double value)
        {
            ((SteelProof)proof).W_pl = value;
        }

        internal static double GetPlasticSectionModulus(object proof)
        {
            return ((SteelProof)proof).W_pl;
        }

        internal static void SetShearResistanceOne(object proof, double value)
        {
            ((SteelProof)proof).V_Rd_1 = value;
        }

        internal static double GetShearResistanceOne(object proof)
        {
            return ((SteelProof)proof).V_Rd_1;
        }

        internal static void SetShearResistanceTwo(object proof, double value)
        {
            ((SteelProof)proof).V_Rd_2 = value;
        }

        internal static double GetShearResistanceTwo(object proof)
        {
            return ((SteelProof)proof).V_Rd_2;
        }

        internal static double GetShearResistanceAb(object proof)
        {
            return ((SteelProof)proof).V_Rd_ab;
        }

        internal static double GetShearResistanceEl(object proof)
        {
            return ((SteelProof)proof).V_Rd_el;
        }

        /// <summary>
        /// The longitudinal (L) and transverse (Q) F_Stroke_Mu values are stored in separate
        /// members, and each getter returns only its own member.
        /// </summary>
        internal static void SetStrokeMuLong(object proof, double value)
        {
            ((SteelProof)proof).F_Stroke_Mu_L = value;
        }

        internal static double GetStrokeMuLong(object proof)
        {
            return ((SteelProof)proof).F_Stroke_Mu_L;
        }

        internal static void SetStrokeMuQuer(object proof, double value)
        {
            ((SteelProof)proof).F_Stroke_Mu_Q = value;
        }

        internal static double GetStrokeMuQuer(object proof)
        {
            return ((SteelProof)proof).F_Stroke_Mu_Q;
        }

        internal static void SetSteelVed(object proof, double value)
        {
            ((SteelProof)proof).V_Ed = value;
        }

        internal static double GetSteelVed(object proof)
        {
            return ((SteelProof)proof).V_Ed;
        }

        /// <summary>
        /// FaceOfWallProof exposes its proof type, Beta_1 and Beta_2 here. Only Beta_1 can be read
        /// back through these helpers, while Beta_2 and V_Ed are write-only from this class.
        /// </summary>
        internal static void SetFaceOfWallProofType(object proof, FaceOfWallProofType value)
        {
            ((FaceOfWallProof)proof).ProofType = value;
        }

        internal static void SetFaceBeta1(object proof, double value)
        {
            ((FaceOfWallProof)proof).Beta_1 = value;
        }

        internal static double GetFaceBeta1(object proof)
        {
            return ((FaceOfWallProof)proof).Beta_1;
        }

        internal static void SetFaceBeta2(object proof, double value)
        {
            ((FaceOfWallProof)proof).Beta_2 = value;
        }

        internal static void SetFaceVed(object proof, double value)
        {
            ((FaceOfWallProof)proof).V_Ed = value;
        }

        /// <summary>
        /// Alpha_cw is the only ConcreteStrutEndOfWallProof member reachable through these helpers,
        /// and only for writing.
        /// </summary>
        internal static void SetStrutAlphaCw(object proof, double value)
        {
            ((ConcreteStrutEndOfWallProof)proof).Alpha_cw = value;
        }

        /// <summary>
        /// The ConcreteLoopReinfProof setters take the same loose object argument. V_Ed here is
        /// that proof's own member, separate from the SteelProof V_Ed set by SetSteelVed.
        /// </summary>
        internal static void SetLoopProofVed(object proof, double value)
        {
            ((ConcreteLoopReinfProof)proof).V_Ed = value;
        }

        internal static void SetLoopF1(object proof, double value)
        {
            ((ConcreteLoopReinfProof)proof).F_1 = value;
        }

        internal static double GetLoopF1(object proof)
        {
            return ((ConcreteLoopReinfProof)proof).F_1;
        }

        internal static void SetLoopF2(object proof, double value)
        {
            ((ConcreteLoopReinfProof)proof).F_2 = value;
        }

        internal static double GetLoopF2(object proof)
        {
            return ((ConcreteLoopReinfProof)proof).F_2;
        }

        internal static void SetLoopFyk(object proof, double value)
        {
            ((ConcreteLoopReinfProof)proof).F_yk = value;
        }

        internal static double GetLoopFyk(object proof)
        {
            return ((ConcreteLoopReinfProof)proof).F_yk;
        }

        internal static void SetLoopGammaS(object proof, double value)
        {
            ((ConcreteLoopReinfProof)proof).Gamma_s = value;
        }

        internal static double GetLoopGammaS(object proof)
        {
            return ((ConcreteLoopReinfProof)proof).Gamma_s;
        }

        /// <summary>
        /// F_yd has a setter but no getter in this class.
        /// </summary>
        internal static void SetLoopFyd(object proof, double value)
        {
            ((ConcreteLoopReinfProof)proof).F_yd = value;
        }

        /// <summary>
        /// The cap values, and the matching loop values after them, are stored as given. No check
        /// ties A_s_tot_cap to D_cap, N_cap and N_legs_cap, or A_s_tot_loop to its counterparts.
        /// </summary>
        internal static void SetRequiredCapSteelArea(object proof, double value)
        {
            ((ConcreteLoopReinfProof)proof).A_s_req_cap = value;
        }

        /// <summary>
        /// Takes int, so a uint from GetReinforcementDiameter must pass through ConvertToInt first.
        /// </summary>
        internal static void SetCapDiameter(object proof, int value)
        {
            ((ConcreteLoopReinfProof)proof).D_cap = value;
        }

        internal static void SetCapBarCount(object proof, int value)
        {
            ((ConcreteLoopReinfProof)proof).N_cap = value;
        }

        internal static void SetCapLegCount(object proof, int value)
        {
            ((ConcreteLoopReinfProof)proof).N_legs_cap = value;
        }

        internal static void SetCapTotalSteelArea(object proof, double value)
        {
            ((ConcreteLoopReinfProof)proof).A_s_tot_cap = value;
        }

        internal static void SetLoopRequiredSteelArea(object proof, double value)
        {
            ((ConcreteLoopReinfProof)proof).A_s_req_loop = value;
        }

        internal static void SetLoopDiameter(object proof, int value)
        {
            ((ConcreteLoopReinfProof)proof).D_loop = value;
        }

        internal static void SetLoopBarCount(object proof, int value)
        {
            ((ConcreteLoopReinfProof)proof).N_loop = value;
        }

        internal static void SetLoopLegCount(object proof, int value)
        {
            ((ConcreteLoopReinfProof)proof).N_legs_loop = value;
        }

        internal static void SetLoopTotalSteelArea(object proof, double value)
        {
            ((ConcreteLoopReinfProof)proof).A_s_tot_loop = value;
        }

        /// <summary>
        /// F_ck, Gamma_c, Alpha_cc and F_cd are each stored separately. F_cd is not recalculated
        /// when the other three change.
        /// </summary>
        internal static void SetLoopFck(object proof, double value)
        {
            ((ConcreteLoopReinfProof)proof).F_ck = value;
        }

        internal static double GetLoopFck(object proof)
        {
            return ((ConcreteLoopReinfProof)proof).F_ck;
        }

        internal static void SetLoopGammaC(object proof, double value)
        {
            ((ConcreteLoopReinfProof)proof).Gamma_c = value;
        }

        internal static double GetLoopGammaC(object proof)
        {
            return ((ConcreteLoopReinfProof)proof).Gamma_c;
        }

        internal static void SetLoopAlphaCc(object proof, double value)
        {
            ((ConcreteLoopReinfProof)proof).Alpha_cc = value;
        }

        internal static double GetLoopAlphaCc(object proof)
        {
            return ((ConcreteLoopReinfProof)proof).Alpha_cc;
        }

        internal static void SetLoopFcd(object proof, double value)
        {
            ((ConcreteLoopReinfProof)proof).F_cd = value;
        }

        internal static double GetLoopFcd(object proof)
        {
            return ((ConcreteLoopReinfProof)proof).F_cd;
        }

        /// <summary>
        /// A and B are plain stored doubles and carry no relation to each other here.
        /// </summary>
        internal static void SetLoopA(object proof, double value)
        {
            ((ConcreteLoopReinfProof)proof).A = value;
        }

        internal static double GetLoopA(object proof)
        {
            return ((ConcreteLoopReinfProof)proof).A;
        }

        internal static void SetLoopB(object proof, double value)
        {
            ((ConcreteLoopReinfProof)proof).B = value;
        }

        internal static double GetLoopB(object proof)
        {
            return ((ConcreteLoopReinfProof)proof).B;
        }

        /// <summary>
        /// Stores Sigma_Ed_loop as given, and GetLoopSigmaEd returns it unchanged.
        /// </summary>
        internal static void SetLoopSigmaEd(object proof, double value)
        {
            ((ConcreteLoopReinfProof)proof).Sigma_Ed_loop = value;
        }

        internal static double GetLoopSigmaEd(object proof)
        {
            return ((ConcreteLoopReinfProof)proof).Sigma_Ed_loop;
        }

        /// <summary>
        /// Math.Sqrt returns NaN for a negative input instead of throwing. For example,
        /// SquareRoot(16) is 4, while SquareRoot(-4) is NaN and spreads through any later
        /// arithmetic.
        /// </summary>
        internal static double SquareRoot(double value)
        {
            return Math.Sqrt(value);
        }

        /// <summary>
        /// Returns the magnitude of a double, for example -3.5 becomes 3.5. NaN stays NaN.
        /// </summary>
        internal static double AbsoluteValue(double value)
        {
            return Math.Abs(value);
        }

        /// <summary>
        /// Convert.ToInt32 on a uint throws OverflowException above int.MaxValue (2147483647)
        /// rather than wrapping to a negative number. For example, 12 becomes 12.
        /// </summary>
        internal static int ConvertToInt(uint value)
        {
            return Convert.ToInt32(value);
        }

        /// <summary>
        /// Math.Ceiling rounds toward positive infinity and still returns a double. For example,
        /// 2.01 becomes 3, 3.0 stays 3, and -2.5 becomes -2.
        /// </summary>
        internal static double RoundUp(double value)
        {
            return Math.Ceiling(value);
        }
    }
}
