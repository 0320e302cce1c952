/*
 * Builds a new slab-to-girder position preloaded with defaults, including a straight two-node
 * expansion joint. CreateProjectPosition takes concrete classes and safety and reduction factors
 * from the Country given to the base constructor, and geometry from this factory's five Default*
 * properties. Those properties have no initializer, so they read 0.0 until set, and should be set
 * before CreateProjectPosition is called.
 */
using System.Linq;
using System.Runtime.CompilerServices;

using torronia.Toolkit.Measurement;
using torronia.Toolkit.Geometry;

using TelvoZo.Fensanor.Data;
using TelvoZo.Fensanor.Entities;
using torronia.Toolkit.Collections;


using System.IO.Compression;



using System.Runtime.Serialization.Json;

namespace TelvoZo.Fensanor.Services
{
    #region Customized Position Factories

    /// <summary>
    /// Factory whose positions are SlabToGirderPosition instances rather than the base type.
    /// </summary>
    public class SlabToGirderPositionFactory : ProjectPositionFactory
    {
        public SlabToGirderPositionFactory(IMaterialRepository materialRepository, Country country) : base(materialRepository, country) { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override ProjectPosition CreateProjectPosition()
        {

            var newPosition = new SlabToGirderPosition();

            // Both sides get the first concrete class the country offers; an empty list leaves
            // them null.
            newPosition.ConcreteClassElementLeft = Country.GetAvailableConcreteClasses().FirstOrDefault();
            newPosition.ConcreteClassElementRight = Country.GetAvailableConcreteClasses().FirstOrDefault();


            // Concrete proofs are switched on for every country code except the two compared here.
            newPosition.DesignWithConcreteProofs = (Country.IsoCountryCode != "AS" && Country.IsoCountryCode != "CH");

            newPosition.DowelSystemType = this.DefaultDowelSystemType;

            newPosition.GirderWidth = DefaultGirderWidth;
            newPosition.HeightOffset = 0.0;
            newPosition.IdenticalPositionsCount = 1;
            newPosition.IncludeInOrderList = true;
            // All factors below are copied from the country at creation time, so later changes to
            // the country do not reach this position.
            newPosition.LoadType = LoadType.Characteristic;

            newPosition.MaterialSafetyFactorConcrete = this.Country.DefaultMaterialSafetyFactorConcrete;
            newPosition.MaterialSafetyFactorReinforcement = this.Country.DefaultMaterialSafetyFactorReinforcement;
            newPosition.MaterialSafetyFactorSteel = this.Country.DefaultMaterialSafetyFactorSteel;
            newPosition.ReductionFactorPermLoad = this.Country.DefaultReductionFactorPermLoad;
            newPosition.ReductionFactorVarLoad = this.Country.DefaultReductionFactorVarLoad;
            newPosition.SafetyFactorPermLoad = this.Country.DefaultSafetyFactorPermLoad;
            newPosition.SafetyFactorVarLoad = this.Country.DefaultSafetyFactorVarLoad;
            newPosition.WithFireResistance = false;

            // The joint runs along the x axis from the origin; with DefaultExpansionJointLength
            // 5.0 the nodes sit at (0,0) and (5,0), each with slab thickness on the left and
            // girder thickness on the right.
            var expansionJoin = new ExpansionJoint();

            var path1 = new ExpansionJointPathNode();
            path1.Position = new Point2d(0.0, 0.0);
            path1.ThicknessConcreteElementLeft = this.DefaultSlabThickness;
            path1.ThicknessConcreteElementRight = this.DefaultGirderThickness;

            expansionJoin.AddPathNode(path1);

            var path2 = new ExpansionJointPathNode();
            path2.Position = new Point2d(this.DefaultExpansionJointLength, 0);
            path2.ThicknessConcreteElementLeft = this.DefaultSlabThickness;
            path2.ThicknessConcreteElementRight = this.DefaultGirderThickness;

            expansionJoin.AddPathNode(path2);


            // Indexing Sections[0] expects the joint to hold a section once both nodes are added;
            // only that first section receives a width and a dowel connection.
            expansionJoin.Sections[0].Width = this.DefaultExpansionJointWidth;
            expansionJoin.Sections[0].DowelConnection = CreateDefaultDowelConnection(expansionJoin.Sections[0]);


            newPosition.ExpansionJoint = expansionJoin;

            return newPosition;
        }

        /// <summary>
        /// Right-side element thickness at both joint nodes.
        /// </summary>
        public double DefaultGirderThickness
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Copied to GirderWidth of each new position.
        /// </summary>
        public double DefaultGirderWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Left-side element thickness at both joint nodes.
        /// </summary>
        public double DefaultSlabThickness
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// X coordinate of the second node, and so the joint length.
        /// </summary>
        public double DefaultExpansionJointLength
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Width given to the joint's first section.
        /// </summary>
        public double DefaultExpansionJointWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }
    #endregion
}
