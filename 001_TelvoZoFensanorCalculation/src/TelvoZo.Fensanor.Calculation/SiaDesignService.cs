using System.Collections.Generic;
using System;
using TelvoZo.Fensanor.Entities;
using torronia.Nelin.Intf;
using TelvoZo.Fensanor.Data;

namespace TelvoZo.Fensanor.Calculation
{
	/// <summary>
	/// Contains the design of dowel elements according to SIA.
	/// </summary>
	public class SiaDesignService : DesignService
	{
		/// <summary>
		/// Creates a new design service.
		/// </summary>
		/// <param name="allowedUtil">Maximum allowed utilization below 1.0 as a consistency backup.</param>
		public SiaDesignService (double allowedUtil) : base (allowedUtil) { }

		/// <summary>
		/// Performs the design according to the given design job and installation type (plate,wall,girder etc.)
		/// The result is a collection of proofs.
		/// </summary>
		/// <param name="designJob">Contains all input values relavant for the design.</param>
		/// <param name="installType">Determines the structural system.</param>
		/// <returns>Returns a collection of proofs.</returns>
		internal List<Proof> DetermineProofs(DesignJob designJob, ElemSideInstallType installType)
		{
			designJob.IsAcousticBox = false;

			if (designJob.DowelSystemElement is FensanorElement)
			{
				if (installType == ElemSideInstallType.Plate)
					return PerformDesignOnPlate((DesignJobPlate)designJob);
				if (installType == ElemSideInstallType.FaceOfWall)
					return PerformDesignFaceOfWall((DesignJobWall)designJob);
				if (installType == ElemSideInstallType.EndOfWall)
					return PerformDesignEndOfWall((DesignJobWall)designJob);
				if (installType == ElemSideInstallType.Girder)
					return PerformFensanorElementDesignGirder((DesignJobGirder)designJob);
			}
			else if (designJob.DowelSystemElement is EgcodubelElement)
			{
				if (installType == ElemSideInstallType.Plate)
					return PerformDesignEgcodubelElementPlate((DesignJobPlate)designJob);
				if (installType == ElemSideInstallType.FaceOfWall)
					return PerformDesignFaceOfWall((DesignJobWall)designJob);
				if (installType == ElemSideInstallType.EndOfWall)
					return PerformDesignEndOfWall((DesignJobWall)designJob);
				if (installType == ElemSideInstallType.Girder)
					return PerformEgcodubelElementDesignGirder((DesignJobPlate)designJob);
			}
			else if( designJob.DowelSystemElement is SollabexElement && designJob.ActiveSide == ElementSide.Left )
			{
                if (installType == ElemSideInstallType.Plate)
                    return PerformDesignTrittPlate((DesignJobPlate)designJob);
                if (installType == ElemSideInstallType.FaceOfWall)
                    return PerformDesignFaceOfWall((DesignJobWall)designJob);
				if (installType == ElemSideInstallType.EndOfWall)
					return PerformDesignEndOfWall((DesignJobWall)designJob);
				if (installType == ElemSideInstallType.Girder)
					return null;
			}
			else if( designJob.DowelSystemElement is SollabexLightElement && designJob.ActiveSide == ElementSide.Left )
			{
				if( !designJob.HasOptionalLoopReinforcement )
				{
					if (installType == ElemSideInstallType.Plate)
						return PerformDesignTrittLightPlate((DesignJobPlate)designJob);
                    if (installType == ElemSideInstallType.FaceOfWall)
                        return PerformDesignFaceOfWall((DesignJobWall)designJob);
                    if (installType == ElemSideInstallType.EndOfWall)
						return PerformDesignEndOfWall((DesignJobWall)designJob);
					if (installType == ElemSideInstallType.Girder)
						return null;
				}
				else
				{
					if (installType == ElemSideInstallType.Plate)
						return PerformDesignTrittLightPlateWithRodLoops((DesignJobPlate)designJob);
                    if (installType == ElemSideInstallType.FaceOfWall)
                        return PerformDesignFaceOfWall((DesignJobWall)designJob);
                    if (installType == ElemSideInstallType.EndOfWall)
						return PerformDesignEndOfWall((DesignJobWall)designJob);
					if (installType == ElemSideInstallType.Girder)
						return null;
				}
			}
			else if( (designJob.DowelSystemElement is SollabexElement || designJob.DowelSystemElement is SollabexLightElement)  && designJob.ActiveSide == ElementSide.Right)
			{
				designJob.IsAcousticBox = true;
				if( installType == ElemSideInstallType.Plate)
					return PerformDesignTrittElementAcousticBox((DesignJobPlate)designJob); 
                if (installType == ElemSideInstallType.FaceOfWall)
                    return PerformDesignFaceOfWall((DesignJobWall)designJob);
                if (installType == ElemSideInstallType.EndOfWall)
					return PerformDesignEndOfWall((DesignJobWall)designJob);
				if (installType == ElemSideInstallType.Girder)
					return PerformSollabexElementDesignGirder((DesignJobPlate)designJob);
			}

			return null;
		}

        /// <summary>
        /// Determine all proofs regarding the concrete capacity of an fensanor dowel element, depended on the applied values of DesignJob.
        /// </summary>
        /// <param name="designJob">Contains all input values relavant for the design.</param>
        /// <returns>Returns a list with all relevant proofs.</returns>
        private List<Proof> PerformDesignOnPlate(DesignJobPlate designJob)
		{
			List<Proof> proofs = new List<Proof>();
			SiaConcreteLongReinfProof siaConcreteLongReinfProof = new SiaConcreteLongReinfProof { Utilization = double.NegativeInfinity };
			SteelProof steelProof = new SteelProof { Utilization = double.NegativeInfinity };
			double verticalLoad = double.NaN;
			Proof proof = null;

			for (int i = 0; i < designJob.ElementPositions.Count; i++)
			{
				verticalLoad = designJob.ElementPositionResults[designJob.ElementPositions[i]].VerticalLoad;
				proof = CalcConcLongReinfProof(designJob, verticalLoad, designJob.ElementPositions[i]);
				siaConcreteLongReinfProof = (SiaConcreteLongReinfProof)DetermineGoverningProof(proof, siaConcreteLongReinfProof);
				proof = CalcElementSteelStatic(designJob, verticalLoad, designJob.ElementPositions[i]);
				steelProof = (SteelProof)DetermineGoverningProof(proof, steelProof);
			}

			proofs.Add(siaConcreteLongReinfProof);
			proofs.Add(steelProof);

			return proofs;
		}

        /// <summary>
        /// Determine all proofs regarding the concrete capacity of an egcodubel dowel element, depended on the applied values of DesignJob.
        /// </summary>
        /// <param name="designJob">Contains all input values relavant for the design.</param>
        /// <returns>Returns a list with all relevant proofs.</returns>
        private List<Proof> PerformDesignEgcodubelElementPlate(DesignJobPlate designJob)
        {
            List<Proof> proofs = new List<Proof>();
			SiaConcreteLongReinfProof siaConcreteLongReinfProof = new SiaConcreteLongReinfProof { Utilization = double.NegativeInfinity };
			SteelProof steelProof = new SteelProof { Utilization = double.NegativeInfinity };
			ConcreteEdgeProof concreteEdgeProof = new ConcreteEdgeProof { Utilization = double.NegativeInfinity };
			double verticalLoad = double.NaN;
			double horizontalLoad = double.NaN;
			Proof proof = null;

			for (int i = 0; i < designJob.ElementPositions.Count; i++)
			{
				verticalLoad = designJob.ElementPositionResults[designJob.ElementPositions[i]].VerticalLoad;
				proof = CalcConcLongReinfProof(designJob, verticalLoad, designJob.ElementPositions[i]);
				siaConcreteLongReinfProof = (SiaConcreteLongReinfProof)DetermineGoverningProof(proof, siaConcreteLongReinfProof);
				proof = CalcElementSteelStatic(designJob, verticalLoad, designJob.ElementPositions[i]);
				steelProof = (SteelProof)DetermineGoverningProof(proof, steelProof);
				proof = CalcEgcodubelConcEdgeCapacityIndependent(designJob, verticalLoad, horizontalLoad, designJob.ElementPositions[i]);
				concreteEdgeProof = (ConcreteEdgeProof)DetermineGoverningProof(proof, concreteEdgeProof);
			}

			proofs.Add(siaConcreteLongReinfProof);
			proofs.Add(steelProof);
			proofs.Add(concreteEdgeProof);

			return proofs;
        }

		/// <summary>
		/// Determine all proofs regarding the concrete capacity of an sollabex dowel element, depended on the applied values of DesignJob.
		/// </summary>
		/// <param name="designJob">Contains all input values relavant for the design.</param>
		/// <returns>Returns a list with all relevant proofs.</returns>
		private List<Proof> PerformDesignTrittPlate(DesignJobPlate designJob)
        {
            List<Proof> proofs = new List<Proof>();
			SiaConcreteLongReinfProof siaConcreteLongReinfProof = new SiaConcreteLongReinfProof { Utilization = double.NegativeInfinity };
			SteelProof steelProof = new SteelProof { Utilization = double.NegativeInfinity };
			double verticalLoad = double.NaN;
			Proof proof = null;

			for (int i = 0; i < designJob.ElementPositions.Count; i++)
			{
				verticalLoad = designJob.ElementPositionResults[designJob.ElementPositions[i]].VerticalLoad;
				proof = CalcConcLongReinfProof(designJob, verticalLoad, designJob.ElementPositions[i]);
				siaConcreteLongReinfProof = (SiaConcreteLongReinfProof)DetermineGoverningProof(proof, siaConcreteLongReinfProof);
				proof = CalcElementSteelStatic(designJob, verticalLoad, designJob.ElementPositions[i]);
				steelProof = (SteelProof)DetermineGoverningProof(proof, steelProof);
			}

			proofs.Add(siaConcreteLongReinfProof);
			proofs.Add(steelProof);

			return proofs;
        }

        /// <summary>
        /// Determine all proofs regarding the concrete capacity of an sollabex acoustical box, depended on the applied values of DesignJob.
        /// </summary>
        /// <param name="designJob">Contains all input values relavant for the design.</param>
        /// <returns>Returns a list with all relevant proofs.</returns>
        private List<Proof> PerformDesignTrittElementAcousticBox(DesignJobPlate designJob)
		{
			List<Proof> proofs = new List<Proof>();
			SiaConcreteLongReinfProof siaConcreteLongReinfProof = new SiaConcreteLongReinfProof { Utilization = double.NegativeInfinity };
			SteelProof steelProof = new SteelProof { Utilization = double.NegativeInfinity };
			ConcreteEdgeProof concreteEdgeProof = new ConcreteEdgeProof { Utilization = double.NegativeInfinity };
			double verticalLoad = double.NaN;
			double horizontalLoad = double.NaN;
			Proof proof = null;

			for (int i = 0; i < designJob.ElementPositions.Count; i++)
			{
				verticalLoad = designJob.ElementPositionResults[designJob.ElementPositions[i]].VerticalLoad;
				proof = CalcConcLongReinfProof(designJob, verticalLoad, designJob.ElementPositions[i]);
				siaConcreteLongReinfProof = (SiaConcreteLongReinfProof)DetermineGoverningProof(proof, siaConcreteLongReinfProof);
				proof = CalcElementSteelStatic(designJob, verticalLoad, designJob.ElementPositions[i]);
				steelProof = (SteelProof)DetermineGoverningProof(proof, steelProof);
				proof = CalcSollabexConcEdgeCapacityAcBoxIndependent(designJob, verticalLoad, horizontalLoad, designJob.ElementPositions[i]);
				concreteEdgeProof = (ConcreteEdgeProof)DetermineGoverningProof(proof, concreteEdgeProof);
			}

			proofs.Add(siaConcreteLongReinfProof);
			proofs.Add(steelProof);
			proofs.Add(concreteEdgeProof);

			return proofs;
		}

        /// <summary>
        /// Determine all proofs regarding the concrete capacity of an light sollabex dowel element with rod loops as optional loop reinforcement, depended on the applied values of DesignJob.
        /// </summary>
        /// <param name="designJob">Contains all input values relavant for the design.</param>
        /// <returns>Returns a list with all relevant proofs.</returns>
        private List<Proof> PerformDesignTrittLightPlateWithRodLoops(DesignJobPlate designJob)
        {
            List<Proof> proofs = new List<Proof>();
			SteelProof steelProof = new SteelProof { Utilization = double.NegativeInfinity };
			ConcreteLoopReinfProof concreteLoopReinfProof = new ConcreteLoopReinfProof { Utilization = double.NegativeInfinity };
			double verticalLoad = double.NaN;
			Proof proof = null;

			for (int i = 0; i < designJob.ElementPositions.Count; i++)
			{
				verticalLoad = designJob.ElementPositionResults[designJob.ElementPositions[i]].VerticalLoad;
				proof = CalcElementSteelStatic(designJob, verticalLoad, designJob.ElementPositions[i]);
				steelProof = (SteelProof)DetermineGoverningProof(proof, steelProof);
				proof = CalcSollabexLightConcEdgeCapacityWithRodLoops(designJob, verticalLoad, designJob.ElementPositions[i]);
				concreteLoopReinfProof = (ConcreteLoopReinfProof)DetermineGoverningProof(proof, concreteLoopReinfProof);
			}

			proofs.Add(steelProof);
			proofs.Add(concreteLoopReinfProof);

			return proofs;
        }

		/// <summary>
		/// Determine all proofs regarding the concrete capacity of an light sollabex dowel element without optional loop reinforcement, depended on the applied values of DesignJob.
		/// </summary>
		/// <param name="designJob">Contains all input values relavant for the design.</param>
		/// <returns>Returns a list with all relevant proofs.</returns>
		private List<Proof> PerformDesignTrittLightPlate(DesignJobPlate designJob)
        {
            List<Proof> proofs = new List<Proof>();
			SiaConcreteLongReinfProof siaConcreteLongReinfProof = new SiaConcreteLongReinfProof { Utilization = double.NegativeInfinity };
			SteelProof steelProof = new SteelProof { Utilization = double.NegativeInfinity };
			ConcreteEdgeProof concreteEdgeProof = new ConcreteEdgeProof { Utilization = double.NegativeInfinity };
			double verticalLoad = double.NaN;
			double horizontalLoad = double.NaN;
			Proof proof = null;

			for (int i = 0; i < designJob.ElementPositions.Count; i++)
			{
				verticalLoad = designJob.ElementPositionResults[designJob.ElementPositions[i]].VerticalLoad;
				proof = CalcConcLongReinfProof(designJob, verticalLoad, designJob.ElementPositions[i]);
				siaConcreteLongReinfProof = (SiaConcreteLongReinfProof)DetermineGoverningProof(proof, siaConcreteLongReinfProof);
				proof = CalcElementSteelStatic(designJob, verticalLoad, designJob.ElementPositions[i]);
				steelProof = (SteelProof)DetermineGoverningProof(proof, steelProof);
				proof = CalcSollabexConcEdgeCapacityNoBodyIndependent(designJob, verticalLoad, horizontalLoad, designJob.ElementPositions[i]);
				concreteEdgeProof = (ConcreteEdgeProof)DetermineGoverningProof(proof, concreteEdgeProof);
			}

			proofs.Add(siaConcreteLongReinfProof);
			proofs.Add(steelProof);
			proofs.Add(concreteEdgeProof);

			return proofs;
        }

		/// <summary>
		/// Dowel Element - proof of the longitudinal reinforcement of the concrete slab.
		/// </summary>
		/// <param name="designJob">Contains all input values relavant for 
		/// the design of the longitudinal reinforcement. <see cref="DesignJob"/></param>
		/// <param name="verticalLoad">Vertical load in the actual element position to be proofed. [N]</param>
		/// <param name="position">Element Position determine the relevant edge widths.</param>
		/// <returns>Returns the proof of the longitudinal reinforcement.</returns>
		private SiaConcreteLongReinfProof CalcConcLongReinfProof(DesignJobPlate designJob, double verticalLoad, ElementPosition position)
		{
			SiaConcreteLongReinfProof siaConc_x_ReinfProof = new SiaConcreteLongReinfProof();
			// Geometry
			siaConc_x_ReinfProof.L_c = Get_Lc(designJob.DowelSystemElement, designJob.IsAcousticBox);
			siaConc_x_ReinfProof.H = designJob.ConcSlabThickness;
			siaConc_x_ReinfProof.C_nom = designJob.ConcCoverTop;
			siaConc_x_ReinfProof.D_s = designJob.SuspendedReinforcement.Diameter;
			siaConc_x_ReinfProof.D = siaConc_x_ReinfProof.H - siaConc_x_ReinfProof.C_nom - siaConc_x_ReinfProof.D_s / 2d;
			siaConc_x_ReinfProof.Z = 0.9 * siaConc_x_ReinfProof.D;
			// Longitudinal reinforcement
			siaConc_x_ReinfProof.D_l = designJob.SuspendedReinforcement.Diameter;
			siaConc_x_ReinfProof.N_l = designJob.SuspendedReinforcement.NumberOfBars;
			siaConc_x_ReinfProof.A_slx = siaConc_x_ReinfProof.N_l * FindAreaFromDiameter(siaConc_x_ReinfProof.D_l);
			siaConc_x_ReinfProof.B_x = 4d * siaConc_x_ReinfProof.D + siaConc_x_ReinfProof.L_c;
			Tuple<double, double> influenceWidths = FindElementInfluenceWidth(designJob.ElementPositions, position, designJob.JointLength);
			siaConc_x_ReinfProof.B_w = influenceWidths.Item1 + influenceWidths.Item2;
			siaConc_x_ReinfProof.A_cx = siaConc_x_ReinfProof.D * siaConc_x_ReinfProof.B_w;
			siaConc_x_ReinfProof.Rho_x = siaConc_x_ReinfProof.A_slx / siaConc_x_ReinfProof.A_cx;
			// Materials
			siaConc_x_ReinfProof.F_sk = designJob.YieldStrength;
			siaConc_x_ReinfProof.Gamma_s = designJob.ReinforcementMaterialSafetyFactor;
			siaConc_x_ReinfProof.F_sd = siaConc_x_ReinfProof.F_sk / siaConc_x_ReinfProof.Gamma_s;
			siaConc_x_ReinfProof.F_ck = designJob.ConcreteClassElem.CharCylinderCompressiveStrength;
			siaConc_x_ReinfProof.Gamma_c = designJob.ConcreteMaterialSafetyFactor;
			siaConc_x_ReinfProof.Tau_cd = 0.3 * Math.Sqrt(siaConc_x_ReinfProof.F_ck) / siaConc_x_ReinfProof.Gamma_c;
			siaConc_x_ReinfProof.E = designJob.JointWidth;
			// Resistance
			double micro = 1e-06;
			double kilo = 1000d;
			double milli = 0.001;
			siaConc_x_ReinfProof.M_Rd_line = siaConc_x_ReinfProof.D * milli * siaConc_x_ReinfProof.Rho_x * (siaConc_x_ReinfProof.Z * milli) * (siaConc_x_ReinfProof.F_sd * kilo);
			siaConc_x_ReinfProof.V_Rd_line = (Math.Sqrt(Math.Pow(siaConc_x_ReinfProof.M_Rd_line, 2d)
				+ 6.6 * (siaConc_x_ReinfProof.Tau_cd * kilo) * siaConc_x_ReinfProof.M_Rd_line * ((siaConc_x_ReinfProof.E + siaConc_x_ReinfProof.D) * milli) * Math.Pow(siaConc_x_ReinfProof.D * milli, 2d))
				- siaConc_x_ReinfProof.M_Rd_line)
				/ (3.3 * ((siaConc_x_ReinfProof.E + siaConc_x_ReinfProof.D) * milli) * (siaConc_x_ReinfProof.D * milli));
			siaConc_x_ReinfProof.V_Rd = siaConc_x_ReinfProof.V_Rd_line * siaConc_x_ReinfProof.B_w;
			siaConc_x_ReinfProof.M_Rd_line = siaConc_x_ReinfProof.M_Rd_line / micro * milli;
			// Action
			siaConc_x_ReinfProof.V_Ed = verticalLoad;
			siaConc_x_ReinfProof.V_Ed_line = siaConc_x_ReinfProof.V_Ed / siaConc_x_ReinfProof.B_w;
			// Proof
			siaConc_x_ReinfProof.Action = siaConc_x_ReinfProof.V_Ed;
			siaConc_x_ReinfProof.Resistance = siaConc_x_ReinfProof.V_Rd;
			siaConc_x_ReinfProof.Utilization = FindUtilizationValue(siaConc_x_ReinfProof.Action, siaConc_x_ReinfProof.Resistance);
			siaConc_x_ReinfProof.ProofState = FindProofState(siaConc_x_ReinfProof.Utilization);
			siaConc_x_ReinfProof.Position = position;
			return siaConc_x_ReinfProof;
		}
	}
}
