using System;
using System.Windows;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization.Geometry; 

namespace TelvoZo.Fensanor.Visualization
{
   /// <summary>
   /// Defines a generic 3D objects provider for a dowel position view.
   /// </summary>
   public interface IDowelPositionSceneBuilder
       : ISceneBuilder
   {
      #region Methods



      #region Building objects

      /// <summary>
      /// Gets entity objects for a concrete element part, described within the section model.
      /// </summary>
      /// <param name="jointSide">Specifies the joint side of the concrete part.</param>
      /// <param name="isTransparent">Specifies whether the entity shall be displayed as transparent or not.</param>
      void AddConcreteElementPart(ExpansionJointSide jointSide, bool isTransparent);

      /// <summary>
      /// Gets entity objects for the anchorage length label above the vertical dowel element, described within the section model.
      /// </summary>
      /// <param name="jointSide">Specifies the joint side of the concrete part.</param>
      /// <param name="plane">Specifies the drawing plane.</param>
      /// <param name="labelText">Represents an optional text that is shown in the second row of the label.</param>
      /// <exception cref="InvalidOperationException">Thrown when an invalid drawing plane was specified.</exception>
      void AddAnchorageLengthLabel(ExpansionJointSide jointSide, DrawingPlane plane, string labelText = "");

      /// <summary>
      /// Gets entity objects for a concrete element part label, described within the section model.
      /// </summary>
      /// <param name="jointSide">Specifies the joint side of the concrete part.</param>
      /// <param name="labelText">Represents the text label content.</param>
      void AddConcreteElementPartLabel(ExpansionJointSide jointSide, string labelText);

      /// <summary>
      /// Gets entity objects for a dowel element part, described within the section model.
      /// </summary>
      /// <param name="jointSide">Specifies the joint side of the concrete part.</param>
      void AddDowelElement(ExpansionJointSide jointSide);

      /// <summary>
      /// Gets entity objects for reinforcement described within the section model.
      /// </summary>
      /// <param name="jointSide">Specifies the joint side of the concrete part.</param>
      void AddReinforcement(ExpansionJointSide jointSide);

      /// <summary>
      /// Gets entity objects for reinforcement dimensions described within the section model.
      /// </summary>
      /// <param name="jointSide">Specifies the joint side of the concrete part.</param>
      void AddReinforcementDimensionsXY(ExpansionJointSide jointSide);

      /// <summary>
      /// Gets entity objects for reinforcement dimensions described within the section model.
      /// </summary>
      /// <param name="jointSide">Specifies the joint side of the concrete part.</param>
      void AddReinforcementDimensionsYZ(ExpansionJointSide jointSide);

      /// <summary>
      /// Gets entity objects for reinforcement dimensions described within the section model.
      /// </summary>
      /// <param name="jointSide">Specifies the joint side of the concrete part.</param>
      void AddReinforcementDimensionsZX(ExpansionJointSide jointSide);

      /// <summary>
      /// Gets entity objects for reinforcement labels described within the section model.
      /// </summary>
      /// <param name="jointSide">Specifies the joint side of the concrete part.</param>
      void AddReinforcementLabels(ExpansionJointSide jointSide);

      #endregion



      #endregion
   }
}
