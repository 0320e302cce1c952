using System.Windows;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization.Geometry; 

namespace TelvoZo.Fensanor.Visualization
{
   /// <summary>
   /// Defines a generic 3D objects provider for a joint section view.
   /// </summary>
   public interface IJointSectionSceneBuilder
       : ISceneBuilder
   {
      #region Methods



      #region Building objects

      /// <summary>
      /// Gets entity objects for the expansion joint dimensions, representing measured lengths over the whole section.
      /// </summary>
      void AddExpansionJointDimensions();

      /// <summary>
      /// Gets entity objects for concrete part dimensions, described within the section model.
      /// </summary>
      /// <param name="jointSide">Specifies the joint side of the concrete part.</param>
      void AddConcreteDimensions(ExpansionJointSide jointSide);

      /// <summary>
      /// Gets entity objects for a concrete element part, described within the section model.
      /// </summary>
      /// <param name="jointSide">Specifies the joint side of the concrete part.</param>
      /// <param name="isTransparent">Specifies whether the entity shall be displayed as transparent or not.</param>
      void AddConcreteElementPart(ExpansionJointSide jointSide, bool isTransparent);

      /// <summary>
      /// Gets entity objects for a concrete element part label, described within the section model.
      /// </summary>
      /// <param name="jointSide">Specifies the joint side of the concrete part.</param>
      /// <param name="labelText">Represents the text label content.</param>
      void AddConcreteElementPartLabel(ExpansionJointSide jointSide, string labelText);

      /// <summary>
      /// Gets entity objects for dowel element spacings within the horizontal and/or the vertical load direction.
      /// </summary>
      /// <param name="jointSide">Specifies the joint side of the concrete part.</param>
      /// <param name="includeVerticalLoadDowels">Add the vertical load dowels.</param>
      /// <param name="includeHorizontalLoadDowels">Add the horizontal load dowels.</param>
      void AddDowelElementSpacings(ExpansionJointSide jointSide, bool includeVerticalLoadDowels,
                                   bool includeHorizontalLoadDowels);

      /// <summary>
      /// Gets entity objects for the loads, described within the section model.
      /// </summary>
      void AddLoads();

      /// <summary>
      /// Gets entity objects for the horizontal load dowel element loads on the given dowel element, describing expansion joint section setup.
      /// </summary>
      void AddHorizontalLoadDowelElementLoads();

      /// <summary>
      /// Gets entity objects for the horizontal load dowel elements described within the section model.
      /// </summary>
      /// <param name="jointSide">Specifies the joint side of the dowel element.</param>
      void AddHorizontalLoadDowelElements(ExpansionJointSide jointSide);

      /// <summary>
      /// Gets entity objects for the horizontal load reinforcement described within the section model.
      /// </summary>
      /// <param name="jointSide">Specifies the joint side of the concrete part.</param>
      void AddHorizontalLoadReinforcement(ExpansionJointSide jointSide);
      
      /// <summary>
      /// Gets entity objects for the horizontal load reinforcement described within the section model.
      /// </summary>
      /// <param name="jointSide">Specifies the joint side of the concrete part.</param>
      void AddHorizontalLoadReinforcement(ExpansionJointSide jointSide, ReinforcementResultType reinforcementResultType);

      /// <summary>
      /// Gets entity objects for the horizontal load reinforcement labels described within the section model.
      /// </summary>
      /// <param name="jointSide">Specifies the joint side of the concrete part.</param>
      void AddHorizontalLoadReinforcementLabels(ExpansionJointSide jointSide);

      /// <summary>
      /// Gets entity objects for the horizontal load reinforcement labels described within the section model.
      /// </summary>
      /// <param name="jointSide">Specifies the joint side of the concrete part.</param>
      void AddHorizontalLoadReinforcementLabels(ExpansionJointSide jointSide, ReinforcementResultType reinforcementResultType);

      /// <summary>
      /// Gets entity objects for the vertical load dowel element loads on the given dowel element, describing expansion joint section setup.
      /// </summary>
      void AddVerticalLoadDowelElementLoads();

      /// <summary>
      /// Gets entity objects for the vertical load dowel elements described within the section model.
      /// </summary>
      /// <param name="jointSide">Specifies the joint side of the dowel element.</param>
      void AddVerticalLoadDowelElements(ExpansionJointSide jointSide);

      /// <summary>
      /// Gets entity objects for the vertical load reinforcement described within the section model.
      /// </summary>
      /// <param name="jointSide">Specifies the joint side of the concrete part.</param>
      void AddVerticalLoadReinforcement(ExpansionJointSide jointSide);
      
      /// <summary>
      /// Gets entity objects for the vertical load reinforcement described within the section model.
      /// </summary>
      /// <param name="jointSide">Specifies the joint side of the concrete part.</param>
      void AddVerticalLoadReinforcement(ExpansionJointSide jointSide, ReinforcementResultType reinforcementResultType);

      /// <summary>
      /// Gets entity objects for the vertical load reinforcement labels described within the section model.
      /// </summary>
      /// <param name="jointSide">Specifies the joint side of the concrete part.</param>
      void AddVerticalLoadReinforcementLabels(ExpansionJointSide jointSide);

      /// <summary>
      /// Gets entity objects for the vertical load reinforcement labels described within the section model.
      /// </summary>
      /// <param name="jointSide">Specifies the joint side of the concrete part.</param>
      void AddVerticalLoadReinforcementLabels(ExpansionJointSide jointSide, ReinforcementResultType reinforcementResultType);

      #endregion



      #endregion
   }
}
