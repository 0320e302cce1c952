using System.Windows;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization.Geometry; 

namespace TelvoZo.Fensanor.Visualization
{
   /// <summary>
   /// Defines a generic 3D objects provider for an overview scene.
   /// </summary>
   public interface IOverviewSceneBuilder
       : ISceneBuilder
   {
      #region Methods



      #region Building objects

      ///<summary>
      /// Gets entity objects for the expansion joint sections, described within the expansion joint path model.
      ///</summary>
      void AddExpansionJointSections();

      ///<summary>
      /// Gets entity objects for the expansion joint path nodes, described within the expansion joint path model.
      ///</summary>
      void AddExpansionJointPathNodes();

      /// <summary>
      /// Gets entity objects for dowel elements described within the section model.
      /// </summary>
      /// <param name="jointSide">Specifies the joint side of the dowel element.</param>
      void AddVerticalLoadDowelElements(ExpansionJointSide jointSide);

      /// <summary>
      /// Gets entity objects for the vertical load dowel elements, described by the expansion joint path model.
      /// </summary>
      void AddVerticalLoadDowelElementLoads();

      /// <summary>
      /// Gets entity objects for dowel elements described within the section model.
      /// </summary>
      /// <param name="jointSide">Specifies the joint side of the dowel element.</param>
      void AddHorizontalLoadDowelElements(ExpansionJointSide jointSide);

      /// <summary>
      /// Gets entity objects for the horizontal load dowel elements, described by the expansion joint path model.
      /// </summary>
      void AddHorizontalLoadDowelElementLoads();

      /// <summary>
      /// Gets entity objects for a concrete element.
      /// </summary>
      /// <param name="jointSide">Specifies the joint side of the concrete part.</param>
      /// <param name="isTransparent">Specifies whether the entity shall be displayed as transparent or not.</param>
      void AddConcreteElement(ExpansionJointSide jointSide, bool isTransparent);

      /// <summary>
      /// Gets entity objects for a concrete element label.
      /// </summary>
      /// <param name="jointSide">Specifies the joint side of the concrete part.</param>
      /// <param name="labelText">Represents the text label content.</param>
      void AddConcreteElementLabel(ExpansionJointSide jointSide, string labelText);

      /// <summary>
      /// Gets entity objects for the loads described within the expansion joint path model.
      /// </summary>
      void AddLoads();

      #endregion



      #endregion
   }
}
