/*
 * Stores per-element analysis results and material parameters as serializable data objects.
 * ElementResult is built from an Element and creates one stress/strain record for each
 * cross-section point and each reinforcement rod, so later Set and Get calls address these records
 * by index. Its end forces and moments start as NaN until a caller assigns them. Material is
 * identified by an id fixed at construction and otherwise holds settable numbers with no
 * validation.
 */
using System;
using torronia.Toolkit.Geometry;
using System.Collections.Generic;

namespace torronia.Nelin.Intf
{
	[Serializable]
	public class ElementResult
	{
		#region Fields
		private List<StressStrainResult> crossSectStressStrains; // CrossSection area stressstrain results
		private Element element;
		private List<StressStrainResult> reinfRodStressStrains;  // Reinforcement results
		#endregion

		#region Constructors
		public ElementResult(Element element)
		{
			// A null element is rejected before any list is built, so the Element property is
			// never null.
			if ( element == null ) {
				throw new ArgumentNullException ();
			}
			this.element = element;

			crossSectStressStrains = new List<StressStrainResult> ();
			reinfRodStressStrains = new List<StressStrainResult> ();
			// Without a cross section both lists stay empty and every index throws; with 4 points
			// and 2 rods, valid indices are 0–3 and 0–1.
			if ( element.CrossSection != null ) {
				for ( int o = 0; o < element.CrossSection.PointCount; ++o ) {
					crossSectStressStrains.Add (new StressStrainResult ());
				}
				for ( int o = 0; o < element.CrossSection.ReinforcementRodCount; ++o ) {
					reinfRodStressStrains.Add (new StressStrainResult ());
				}
			}
			// NaN marks a force or moment that has not been set; since NaN never equals itself,
			// test with double.IsNaN rather than ==.
			FxStart = FxEnd = FyStart = FyEnd = FzStart = FzEnd = MxStart = MxEnd = MyStart = MyEnd = MzStart = MzEnd = double.NaN;
		}
		#endregion

		#region Properties
		public Element Element
		{
			get
			{
				return element;
			}
		}	

		public double FxEnd
		{
			get;
			set;
		}

		public double FxStart
		{
			get;
			set;
		}

		public double FyEnd
		{
			get;
			set;
		}

		public double FyStart
		{
			get;
			set;
		}

		public double FzEnd
		{
			get;
			set;
		}

		public double FzStart
		{
			get;
			set;
		}

		public double MxEnd
		{
			get;
			set;
		}

		public double MxStart
		{
			get;
			set;
		}

		public double MyEnd
		{
			get;
			set;
		}

		public double MyStart
		{
			get;
			set;
		}

		public double MzEnd
		{
			get;
			set;
		}

		public double MzStart
		{
			get;
			set;
		}
		#endregion

		#region Methods
		/// <summary>
		/// Returns the stored record itself, so changing it changes this result.
		/// </summary>
		public StressStrainResult GetCrossSectStressStrain(int index)
		{
			return this.crossSectStressStrains [index];
		}

		public StressStrainResult GetReinfRodStressStrain(int index)
		{
			return this.reinfRodStressStrains [index];
		}

		/// <summary>
		/// Fills the existing record rather than replacing it, so references returned earlier by
		/// GetCrossSectStressStrain see the new values.
		/// </summary>
		public void SetCrossSectStressStrain(int index, double startStress, double startStrain, double endStress, double endStrain)
		{
			crossSectStressStrains [index].StartStress = startStress;
			crossSectStressStrains [index].StartStrain = startStrain;
			crossSectStressStrains [index].EndStress = endStress;
			crossSectStressStrains [index].EndStrain = endStrain;
		}

		/// <summary>
		/// The index must be below the ReinforcementRodCount the cross section had when this result
		/// was constructed.
		/// </summary>
		public void SetReinfRodStressStrain(int index, double startStress, double startStrain, double endStress, double endStrain)
		{
			reinfRodStressStrains [index].StartStress = startStress;
			reinfRodStressStrains [index].StartStrain = startStrain;
			reinfRodStressStrains [index].EndStress = endStress;
			reinfRodStressStrains [index].EndStrain = endStrain;
		}
		#endregion
	}

	[Serializable]
	public class Material
	{
		#region Constructors
		public Material (string id)
		{
			this.Id = id;
		}
		#endregion

		#region Properties
		public double CompressiveStrength
		{
			get;
			set;
		}

		public double Epsilon0
		{
			get;
			set;
		}

		public double Epsilon1
		{
			get;
			set;
		}

		/// <summary>
		/// Set only by the constructor, which accepts null.
		/// </summary>
		public string Id
		{
			get;
		}

		public double ModElasticityE0
		{
			get;
			set;
		}

		public double ModElasticityE1Compression
		{
			get;
			set;
		}

		public double ModElasticityE1Tension
		{
			get;
			set;
		}

		public double ModElasticityLinear
		{
			get;
			set;
		}

		public double ParabolaExponent
		{
			get;
			set;
		}

		public double PoissonsRatio
		{
			get;
			set;
		}

		public double PrestressingTendonEpsilon0
		{
			get;
			set;
		}

		public double PrestressingTendonEpsilon1
		{
			get;
			set;
		}

		public double PrestressingTendonModElasticityE0
		{
			get;
			set;
		}

		public double ReinfEpsilon0
		{
			get;
			set;
		}

		public double ReinfEpsilon1
		{
			get;
			set;
		}

		public double ReinfModElasticityE0
		{
			get;
			set;
		}

		public double ReinfModElasticityE1
		{
			get;
			set;
		}

		public double TensileStrength
		{
			get;
			set;
		}

		public double ThermalExpansionCoefficient
		{
			get;
			set;
		}
		#endregion
	}
}
