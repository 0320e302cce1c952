/*
 * Holds the inputs of a dowel layout calculation, built once from a project position, an element
 * result and a dowel connection. The constructor reads wall or slab geometry into the projected
 * length, primary base value and edge distance. It takes cover, length allowance, spacing limit
 * and joint section from the connection, and derives a result value from the joint section and a
 * distance picked by the kind of position. The geometry values have private setters and protected
 * getters, so derived classes read them but cannot change them, while spacings, result kinds and
 * the enabled flag stay publicly settable. The effective spacing getters combine the settable
 * spacings with the base values, and the side is assigned last so any side-change handling runs
 * after every other field is filled.
 */
using System;
using System.Collections.Generic;
using TelvoZo.Fensanor.Calculation;
using TelvoZo.Fensanor.Entities;

namespace DowelLayoutIterators {
   abstract partial class DowelCalculationBase
   {
      /// <summary>
      /// Stored first in the constructor, because the side install type is derived from it on the
      /// next step.
      /// </summary>
      private  TelvoZo.Fensanor.Entities.InstallationType    installation;
      private  TelvoZo.Fensanor.Entities.DowelConnection     connection;
      /// <summary>
      /// Holds the string form of the element result's hash code, so two results whose hash codes
      /// are equal get the same identifier.
      /// </summary>
      private  string                                         identifier;
      private  TelvoZo.Fensanor.Entities.ReinforcementResult result;
      private  double                                         offset;
      /// <summary>
      /// Starts equal to the constructor's result type, as does secondaryResultKind; the two only
      /// differ after one of their public setters is called.
      /// </summary>
      private  TelvoZo.Fensanor.Entities.ReinforcementResultType resultKind;
      private  TelvoZo.Fensanor.Entities.ReinforcementResultType secondaryResultKind;
      
      private  TelvoZo.Fensanor.Entities.ElementSide              side;
      private  TelvoZo.Fensanor.Entities.IElementResult           sourceResult;
      private  bool                                                isEnabled;
      /// <summary>
      /// Upper limit returned by GetEdgeDistanceLimit; the constructor never sets it, so it stays
      /// 1000 until SetMaxEdgeDistance is called.
      /// </summary>
      private  double                                              maxEdgeDistance = 1000;
      /// <summary>
      /// Starts at 0, which GetPrimaryEffectiveSpacing treats as not set, so the primary base value
      /// is used until a positive spacing is assigned.
      /// </summary>
      private  double                                              primarySpacing;
      private  double                                              secondarySpacing;
      private  double                                              edgeDistance;
      /// <summary>
      /// Filled only for wall-to-face-of-wall and slab-to-wall positions; for every other position
      /// it keeps its default of 0.
      /// </summary>
      private  double                                              primaryBaseValue;
      private  double                                              secondaryBaseValue;
      private  double                                              coverDistance;
      private  double                                              lengthAllowance;
      private  double                                              spacingLimit;
      /// <summary>
      /// Computed once in the constructor from the joint section and a position-dependent distance;
      /// derived classes can only read it.
      /// </summary>
      private  double                                              resultValue;
      private  DowelSystemElement                                  element;
      private  double                                              projectedLength;
      /// <summary>
      /// Left null by the constructor; a derived class must call SetResultSelector before anything
      /// invokes the selector.
      /// </summary>
      private  Func<ElementPosition,ReinforcementResultType,ReinforcementResult> resultSelector;
      private  ElemSideInstallType sideInstallType;
      private  IEnumerable<ElementPosition> elementPositions;
      private  ProjectPosition     projectPosition;
      private  ExpansionJointSection expansionJoint;
      
      /// <summary>
      /// Requires a non-null elementResult, since its Positions are read directly. The casts to
      /// ExpansionJointSection and DowelSystemElement throw InvalidCastException when the looked-up
      /// objects are of another type.
      /// </summary>
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public DowelCalculationBase(
         ProjectPosition          position, 
         IElementResult           elementResult, 
         DowelConnection          dowelConnection, ElementSide elementSide, InstallationType installationType, ReinforcementResultType            resultType = ReinforcementResultType.Normal, bool enabled = false)
      {
         // Must run before the next line, which reads the installation back through
         // GetInstallation to derive the side install type.
         SetInstallation(installationType);
         SetSideInstallType(GetElemSideInstallType(elementSide, GetInstallation()));

         // Only these two kinds of position set projected length, primary base value and edge
         // distance. For example, a SlabToSlabPosition leaves all three at 0, so
         // GetPrimaryEffectiveSpacing then returns 0 unless a primary spacing is set.
         if (position is WallToFaceOfWallPosition)
         {
            // The type test just above guarantees that this cast succeeds.
            WallToFaceOfWallPosition wallPosition = (WallToFaceOfWallPosition)position;
            SetProjectedLength(GetWallJointPosition(wallPosition));
            SetPrimaryBaseValue(GetWallLength(wallPosition));
            SetEdgeDistance(GetWallThickness(wallPosition));
         }
         else if (position is SlabToWallPosition)
         {
            SlabToWallPosition slabPosition = (SlabToWallPosition)position;
            SetProjectedLength(GetSlabJointPosition(slabPosition));
            SetPrimaryBaseValue(GetSlabWallLength(slabPosition));
            SetEdgeDistance(GetSlabWallThickness(slabPosition));
         }

         // The secondary base value is the length of the connection's expansion joint section, and
         // it is used as the fallback for the secondary effective spacing.
         SetSecondaryBaseValue(GetJointSectionLength(GetExpansionJointSection(dowelConnection)));
         SetElementPositions(elementResult.Positions);
         SetProjectPosition(position);
         SetCoverDistance(GetConnectionCover(dowelConnection));
         SetLengthAllowance(GetConnectionLengthAllowance(dowelConnection));
         SetSpacingLimit(GetConnectionSpacingLimit(dowelConnection));
         SetExpansionJoint((ExpansionJointSection)GetExpansionJointSection(dowelConnection));
         SetElement((DowelSystemElement)GetDowelSystemElement(elementResult));
         SetResultKind(resultType);
         SetIsEnabled(enabled);
         // Casting to object calls the virtual GetHashCode, so an override in the element result's
         // type decides the identifier.
         SetIdentifier( ( ( object )elementResult).GetHashCode().ToString());
         SetSourceResult(elementResult);
         SetConnection(dowelConnection);
         // Both result kinds start from the same argument; by default that is Normal.
         SetSecondaryResultKind(resultType);

         // Picks the distance passed to CalculateResultValue by position kind.
         // Wall-to-face-of-wall, slab-to-wall and any other kind not tested here fall through to
         // the last branch and use a distance of 0.
         if (GetProjectPosition() is SlabToSlabPosition)
         {
            SetResultValue(CalculateResultValue(GetExpansionJointSection(dowelConnection), GetSlabToSlabDistance((SlabToSlabPosition)GetProjectPosition())));
         }
         else if (GetProjectPosition() is SlabToGirderPosition)
         {
            SetResultValue(CalculateResultValue(GetExpansionJointSection(dowelConnection), GetSlabToGirderDistance((SlabToGirderPosition)GetProjectPosition())));
         }
         else if (GetProjectPosition() is WallToEndOfWallPosition)
         {
            SetResultValue(CalculateResultValue(GetExpansionJointSection(dowelConnection), GetWallEndDistance((WallToEndOfWallPosition)GetProjectPosition())));
         }
         else
         {
            SetResultValue(CalculateResultValue(GetExpansionJointSection(dowelConnection), 0));
         }

        // Assigned last so OnSideChanged sees every other field already set. If elementSide equals
        // the default ElementSide value, SetSide returns early and OnSideChanged is not called
        // during construction.
        SetSide(elementSide);
      }
	  
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
public InstallationType GetInstallation()
      {
		   return     installation;
	  }
      
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[System.Runtime.CompilerServices.SpecialName]
public void SetInstallation( InstallationType value )
      {
		   installation = value;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

public DowelConnection GetConnection()
      {
		   return     connection;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[System.Runtime.CompilerServices.SpecialName]
public void SetConnection( DowelConnection value )
      {
		   connection = value;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

public string GetIdentifier()
      {
		   return     identifier;  
	  }
	  
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[System.Runtime.CompilerServices.SpecialName]
public void SetIdentifier( string value )
      {
		   identifier = value;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

public ReinforcementResult GetResult()
      {
		   return     result;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[System.Runtime.CompilerServices.SpecialName]
public void SetResult( ReinforcementResult value )
      {
		   result = value;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

public double GetOffset()
      {
		   // Publicly readable, but only this class can change it, through the private SetOffset.
		   return     offset;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[System.Runtime.CompilerServices.SpecialName]
private void SetOffset( double value )
      {
		   offset = value;
	  }
	  
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

public ReinforcementResultType GetResultKind()
      {
		   return     resultKind;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[System.Runtime.CompilerServices.SpecialName]
public void SetResultKind( ReinforcementResultType value )
      {
		   resultKind = value;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

[System.Runtime.CompilerServices.SpecialName]
public ReinforcementResultType GetSecondaryResultKind()
      {
		   return     secondaryResultKind;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[System.Runtime.CompilerServices.SpecialName]
public void SetSecondaryResultKind( ReinforcementResultType value )
      {
		   secondaryResultKind = value;
	  }
	   
	   [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

[System.Runtime.CompilerServices.SpecialName]
public IElementResult GetSourceResult()
      {
		   return     sourceResult;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[System.Runtime.CompilerServices.SpecialName]
public void SetSourceResult( IElementResult value )
      {
		   sourceResult = value;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

[System.Runtime.CompilerServices.SpecialName]
public bool GetIsEnabled()
      {
		   return     isEnabled;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[System.Runtime.CompilerServices.SpecialName]
public void SetIsEnabled( bool value )
      {
		   isEnabled = value;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

[System.Runtime.CompilerServices.SpecialName]
public ElementSide GetSide()
      {
		   return     side;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[System.Runtime.CompilerServices.SpecialName]
public void SetSide( ElementSide value )
      {
		   // Returning early on an unchanged value keeps OnSideChanged from firing when nothing
		   // changed.
		   if (side == value)
		   {
		      return;
		   }
		   side = value;
	       // Runs after the field is updated, so a handler that calls GetSide reads the new side.
	       OnSideChanged();
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

[System.Runtime.CompilerServices.SpecialName]
public double GetMaxEdgeDistance()
      {
		   return     maxEdgeDistance;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[System.Runtime.CompilerServices.SpecialName]
public void SetMaxEdgeDistance( double value )
      {
			// Rejects zero and negative limits, so a value of 0.0 or -5 throws. A NaN value
			// compares false here and is not rejected.
			if(value <= 0)
			  {
	               throw new System.ArgumentOutOfRangeException(
	               	"MaxEdgeDistance has to be nonzero positive");
			  }
		   maxEdgeDistance = value;
	  }
	  
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

[System.Runtime.CompilerServices.SpecialName]
public double GetPrimarySpacing()
      {
		   return     primarySpacing;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[System.Runtime.CompilerServices.SpecialName]
public void SetPrimarySpacing( double value )
      {
		   primarySpacing = value;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

[System.Runtime.CompilerServices.SpecialName]
public double GetSecondarySpacing()
      {
		   return     secondarySpacing;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[System.Runtime.CompilerServices.SpecialName]
public void SetSecondarySpacing( double value )
      {
		   secondarySpacing = value;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

[System.Runtime.CompilerServices.SpecialName]
protected double GetEdgeDistance()
      {
		   return     edgeDistance;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[System.Runtime.CompilerServices.SpecialName]
private void SetEdgeDistance( double value )
      {
		   edgeDistance = value;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

[System.Runtime.CompilerServices.SpecialName]
protected double GetPrimaryBaseValue()
      {
		   return     primaryBaseValue;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[System.Runtime.CompilerServices.SpecialName]
private void SetPrimaryBaseValue( double value )
      {
		   primaryBaseValue = value;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

[System.Runtime.CompilerServices.SpecialName]
protected double GetSecondaryBaseValue()
      {
		   return     secondaryBaseValue;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[System.Runtime.CompilerServices.SpecialName]
private void SetSecondaryBaseValue( double value )
      {
		   secondaryBaseValue = value;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

[System.Runtime.CompilerServices.SpecialName]
protected double GetCoverDistance()
      {
		   return     coverDistance;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[System.Runtime.CompilerServices.SpecialName]
private void SetCoverDistance( double value )
      {
		   coverDistance = value;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

[System.Runtime.CompilerServices.SpecialName]
protected double GetLengthAllowance()
      {
		   return     lengthAllowance;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[System.Runtime.CompilerServices.SpecialName]
private void SetLengthAllowance( double value )
      {
		   lengthAllowance = value;
	  }
	   
	   [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

[System.Runtime.CompilerServices.SpecialName]
protected double GetSpacingLimit()
      {
		   return     spacingLimit;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[System.Runtime.CompilerServices.SpecialName]
private void SetSpacingLimit( double value )
      {
		   spacingLimit = value;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

[System.Runtime.CompilerServices.SpecialName]
protected double GetResultValue()
      {
		   return     resultValue;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[System.Runtime.CompilerServices.SpecialName]
private void SetResultValue( double value )
      {
		   resultValue = value;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

[System.Runtime.CompilerServices.SpecialName]
protected DowelSystemElement GetElement()
      {
		   return     element;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[System.Runtime.CompilerServices.SpecialName]
private void SetElement( DowelSystemElement value )
      {
		   element = value;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

[System.Runtime.CompilerServices.SpecialName]
protected double GetEdgeDistanceLimit()
      {
		   // Delegates to the max edge distance, so it returns 1000 unless SetMaxEdgeDistance has
		   // changed it.
		   return     GetMaxEdgeDistance();
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

[System.Runtime.CompilerServices.SpecialName]
protected double GetPrimaryEffectiveSpacing()
      {
			// Uses the spacing only when it is defined and positive. For example, a spacing of 250
			// with a base of 1200 returns LimitSpacing(250, 1200), while a spacing of 0 or -10
			// returns 1200 unchanged.
			if(!IsUndefined(GetPrimarySpacing()) && GetPrimarySpacing() > 0)
			  {
			     return LimitSpacing( GetPrimarySpacing() ,
			     GetPrimaryBaseValue());
			  }
			return     GetPrimaryBaseValue();  
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

[System.Runtime.CompilerServices.SpecialName]
protected double GetSecondaryEffectiveSpacing()
      {
			// Same rule as the primary spacing, but falls back to the joint section length stored
			// as the secondary base value. For example, an unset secondary spacing with a section
			// length of 800 returns 800.
			if(!IsUndefined(GetSecondarySpacing()) && GetSecondarySpacing() > 0)
			  {
			     return LimitSpacing( GetSecondarySpacing() ,
			     GetSecondaryBaseValue());
			  }
		   return     GetSecondaryBaseValue();
	  }
	   
	   [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
protected double GetProjectedLength()
      {
		   return     projectedLength;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

[System.Runtime.CompilerServices.SpecialName]
private void SetProjectedLength( double value )
      {
		   projectedLength = value;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

[System.Runtime.CompilerServices.SpecialName]
protected Func<ElementPosition,ReinforcementResultType,ReinforcementResult> GetResultSelector()
      {
		   // May return null, because the constructor does not assign a selector.
		   return     resultSelector;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
[System.Runtime.CompilerServices.SpecialName]
protected void SetResultSelector( Func<ElementPosition,ReinforcementResultType,ReinforcementResult> value )
      {
		   // Protected, so only derived classes choose how a reinforcement result is picked for an
		   // element position and result type.
		   resultSelector = value;
	  }
	  
	  [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

[System.Runtime.CompilerServices.SpecialName]
protected ElemSideInstallType GetSideInstallation()
      {
		   // Computed in the constructor from its side argument and the installation type.
		   return     sideInstallType;
	  }
   }
}
