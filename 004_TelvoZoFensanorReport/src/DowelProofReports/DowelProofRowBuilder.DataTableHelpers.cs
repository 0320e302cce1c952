/*
 * Thin static forwarders take their arguments as Object, cast them to a concrete type, and return
 * one member or the result of one call. The types are DataTable and DataRow, the localization
 * service, the measure converter, reinforcement definitions, and four proof-set types (EnProofSet,
 * AusProofSet, DndProofSet, SiaProofSet). The table helpers cover building a table in order: read
 * its column collection, resolve a column type, add named columns, add rows from object arrays,
 * then read and write cells by name and count rows. Each method carries NoInlining, so the runtime
 * keeps every one as a separate call instead of folding it into the caller. No method holds state,
 * and an argument of the wrong runtime type fails at its cast with InvalidCastException.
 */
using System;
using System.Data;
using System.Runtime.CompilerServices;
using torronia.Toolkit.Localization;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.Entities;

namespace DowelProofReports
{
	internal partial class DowelProofRowBuilder : ReportingCore.ProjectReportBase
	{
		/// <summary>
		/// Takes no input and returns the constant false; with NoInlining the runtime keeps it as a
		/// real call, so the constant is not folded into the calling code.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Boolean AlwaysFalse()
		{
			return false;
		}
		// Methods
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetDataTableColumns(Object table)
		{
			// Returns the column collection boxed as Object; AddDataColumn and
			// GetInternalCollectionCount cast it back.
			return ((DataTable)table).Columns;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static RuntimeTypeHandle ResolveTypeHandle(Int32 token)
		{
			// Maps exactly three values: 16777219 to Int32, 16777220 to Boolean and 16777225 to
			// String. The switch has no default arm, so any other value throws
			// SwitchExpressionException before TypeHandle is read. Passing the handle to
			// GetTypeFromHandle turns it back into a Type, so ResolveTypeHandle(16777225) followed
			// by GetTypeFromHandle yields typeof(String), ready for AddDataColumn.
			return (token switch { 16777219 => typeof(Int32), 16777220 => typeof(Boolean), 16777225 => typeof(String) }).TypeHandle;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Type GetTypeFromHandle(RuntimeTypeHandle handle)
		{
			return Type.GetTypeFromHandle(handle);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object AddDataColumn(Object columns, Object name, Type type)
		{
			// DataColumnCollection.Add creates the column, appends it and returns the new
			// DataColumn; a name already present in the table makes it throw
			// DuplicateNameException, so each column name can be added only once.
			return ((DataColumnCollection)columns).Add((String)name, type);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object LocalizeText(Object service, Object text)
		{
			// The localized text comes back as Object; nothing here checks it or falls back to the
			// input text.
			return ((LocalizationService)service).Localize((String)text);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetDataTableRows(Object table)
		{
			// Returns the row collection boxed as Object, used by AddDataRow, GetDataRowAt and
			// GetInternalCollectionCount.
			return ((DataTable)table).Rows;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object AddDataRow(Object rows, Object values)
		{
			// DataRowCollection.Add(Object[]) fills values by column position in the order the
			// columns were added, appends the row and returns it. An array longer than the column
			// count throws ArgumentException, while a shorter one leaves the remaining columns at
			// their default values.
			return ((DataRowCollection)rows).Add((Object[])values);
		}
		/// <summary>
		/// Writes through the name indexer, so a column name that is not in the table throws
		/// ArgumentException, and a value the column's type cannot take is rejected by DataRow.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void SetDataRowValue(Object row, Object columnName, Object value)
		{
			((DataRow)row)[(String)columnName] = value;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object ConcatStrings(Object left, Object right)
		{
			// C# string concatenation treats a null operand as empty, so ConcatStrings(null, "mm")
			// returns "mm" rather than throwing.
			return (String)left + (String)right;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static UInt32 GetDefinitionDiameter(Object definition)
		{
			// The diameter is returned unchanged as UInt32; the cast throws if the object is not a
			// ReinforcementDefinition.
			return ((ReinforcementDefinition)definition).Diameter;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Boolean IsNotANumber(Double value)
		{
			// NaN compares unequal to every value, itself included, so equality tests cannot
			// detect it and this Double.IsNaN call is needed.
			return Double.IsNaN(value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object ConvertShortLength2(Object converter, Double length)
		{
			// Delegates the conversion to MeasureConverter.ConvertShortLength and returns its
			// result boxed as Object.
			return ((MeasureConverter)converter).ConvertShortLength(length);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Double GetDefinitionHeight(Object definition)
		{
			// Height is a Double and is passed through without conversion; units follow whatever
			// the definition stores.
			return ((ReinforcementDefinition)definition).Height;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static ReinforcementType GetDefinitionReinforcementType(Object definition)
		{
			// Returns the ReinforcementType value with its own type, unlike the Object-returning
			// proof-set getters below.
			return ((ReinforcementDefinition)definition).ReinforcementType;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static UInt32 GetDefinitionNumberOfBars(Object definition)
		{
			// The bar count is UInt32, so it is never negative.
			return ((ReinforcementDefinition)definition).NumberOfBars;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static UInt32 GetDefinitionNumberOfLegs(Object definition)
		{
			// Same unsigned pass-through as the bar count, for the number of legs.
			return ((ReinforcementDefinition)definition).NumberOfLegs;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Double GetDefinitionSpacingL(Object definition)
		{
			// The spacing getters return raw Doubles; a NaN spacing can be tested with
			// IsNotANumber before it is converted or printed.
			return ((ReinforcementDefinition)definition).Spacing_L;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Double GetDefinitionSpacingT(Object definition)
		{
			return ((ReinforcementDefinition)definition).Spacing_T;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Double GetDefinitionSpacing0(Object definition)
		{
			return ((ReinforcementDefinition)definition).Spacing_0;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Double GetDefinitionSpacing1(Object definition)
		{
			return ((ReinforcementDefinition)definition).Spacing_1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Double GetDefinitionSpacing2(Object definition)
		{
			return ((ReinforcementDefinition)definition).Spacing_2;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetDataRowAt(Object rows, Int32 index)
		{
			// Reads a row by zero-based position; valid indexes run from 0 to the count from
			// GetInternalCollectionCount minus one, and anything outside throws
			// IndexOutOfRangeException.
			return ((DataRowCollection)rows)[index];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetDataRowValue(Object row, Object columnName)
		{
			// Reads a cell by column name; an empty cell comes back as DBNull.Value, not null.
			return ((DataRow)row)[(String)columnName];
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Int32 ToInt32(Object value)
		{
			// Convert.ToInt32 returns 0 for null but throws InvalidCastException for DBNull.Value,
			// and it rounds a Double to the nearest even integer, so 2.5 gives 2 and 3.5 gives 4.
			return Convert.ToInt32(value);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Int32 GetInternalCollectionCount(Object collection)
		{
			// InternalDataCollectionBase is the base of both DataColumnCollection and
			// DataRowCollection, so this one getter counts either the columns or the rows returned
			// above.
			return ((InternalDataCollectionBase)collection).Count;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetEnConcreteEdge(Object proofSet)
		{
			// The Get-En getters accept only an EnProofSet; passing an AusProofSet, DndProofSet or
			// SiaProofSet throws InvalidCastException, so the getter family must match the proof
			// set's type.
			return ((EnProofSet)proofSet).ConcreteEdge;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetEnConcreteLongReinf(Object proofSet)
		{
			return ((EnProofSet)proofSet).ConcreteLongReinf;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetEnConcreteLoopReinf(Object proofSet)
		{
			return ((EnProofSet)proofSet).ConcreteLoopReinf;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetEnConcreteNoReinf(Object proofSet)
		{
			return ((EnProofSet)proofSet).ConcreteNoReinf;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetEnConcretePunching(Object proofSet)
		{
			return ((EnProofSet)proofSet).ConcretePunching;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetEnConcreteShearReinf(Object proofSet)
		{
			// In this file, ShearReinf is read only from EnProofSet; the Aus, Dnd and Sia groups
			// have no getter for it.
			return ((EnProofSet)proofSet).ConcreteShearReinf;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetEnConcreteStrutEndOfWall(Object proofSet)
		{
			return ((EnProofSet)proofSet).ConcreteStrutEndOfWall;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetEnConcreteStrutHorizontal(Object proofSet)
		{
			return ((EnProofSet)proofSet).ConcreteStrutHorizontal;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetEnConcreteStrutFaceOfWall(Object proofSet)
		{
			return ((EnProofSet)proofSet).ConcreteStrutFaceOfWall;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetEnHorizontalReinfFaceOfWall(Object proofSet)
		{
			// The three face-of-wall results (horizontal reinforcement, structural safety,
			// vertical reinforcement) are separate properties and are read one call at a time.
			return ((EnProofSet)proofSet).HorizontalReinfFaceOfWall;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetEnStructSafetyFaceOfWall(Object proofSet)
		{
			return ((EnProofSet)proofSet).StructSafetyFaceOfWall;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetEnVerticalReinfFaceOfWall(Object proofSet)
		{
			return ((EnProofSet)proofSet).VerticalReinfFaceOfWall;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetEnSteelHorizontal(Object proofSet)
		{
			return ((EnProofSet)proofSet).SteelHorizontal;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetEnSteelVertical(Object proofSet)
		{
			return ((EnProofSet)proofSet).SteelVertical;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetEnSuspReinfEndOfWallPos1(Object proofSet)
		{
			// The end-of-wall suspension results are four separate positions, Pos1 to Pos4, each
			// read by its own getter instead of through an index.
			return ((EnProofSet)proofSet).SuspReinfEndOfWallPos1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetEnSuspReinfEndOfWallPos2(Object proofSet)
		{
			return ((EnProofSet)proofSet).SuspReinfEndOfWallPos2;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetEnSuspReinfEndOfWallPos3(Object proofSet)
		{
			return ((EnProofSet)proofSet).SuspReinfEndOfWallPos3;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetEnSuspReinfEndOfWallPos4(Object proofSet)
		{
			return ((EnProofSet)proofSet).SuspReinfEndOfWallPos4;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetEnSuspReinfHorizontalPos1(Object proofSet)
		{
			// The horizontal suspension positions follow the same Pos1 to Pos4 pattern as the
			// end-of-wall ones above.
			return ((EnProofSet)proofSet).SuspReinfHorizontalPos1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetEnSuspReinfHorizontalPos2(Object proofSet)
		{
			return ((EnProofSet)proofSet).SuspReinfHorizontalPos2;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetEnSuspReinfHorizontalPos3(Object proofSet)
		{
			return ((EnProofSet)proofSet).SuspReinfHorizontalPos3;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetEnSuspReinfHorizontalPos4(Object proofSet)
		{
			return ((EnProofSet)proofSet).SuspReinfHorizontalPos4;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetEnSuspReinfGirder(Object proofSet)
		{
			return ((EnProofSet)proofSet).SuspReinfGirder;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetEnLongReinfGirder(Object proofSet)
		{
			// LongReinfGirder ends the En group; the Aus group below repeats the same property
			// names, cast to AusProofSet.
			return ((EnProofSet)proofSet).LongReinfGirder;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetAusConcreteEdge(Object proofSet)
		{
			// The Get-Aus getters cast to AusProofSet and mirror the En names, except that no
			// ShearReinf getter exists for this type.
			return ((AusProofSet)proofSet).ConcreteEdge;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetAusConcreteLongReinf(Object proofSet)
		{
			return ((AusProofSet)proofSet).ConcreteLongReinf;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetAusConcreteLoopReinf(Object proofSet)
		{
			return ((AusProofSet)proofSet).ConcreteLoopReinf;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetAusConcreteNoReinf(Object proofSet)
		{
			return ((AusProofSet)proofSet).ConcreteNoReinf;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetAusConcretePunching(Object proofSet)
		{
			return ((AusProofSet)proofSet).ConcretePunching;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetAusConcreteStrutEndOfWall(Object proofSet)
		{
			// Like the En group, the strut results are split into end-of-wall, horizontal and
			// face-of-wall properties.
			return ((AusProofSet)proofSet).ConcreteStrutEndOfWall;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetAusConcreteStrutHorizontal(Object proofSet)
		{
			return ((AusProofSet)proofSet).ConcreteStrutHorizontal;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetAusConcreteStrutFaceOfWall(Object proofSet)
		{
			return ((AusProofSet)proofSet).ConcreteStrutFaceOfWall;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetAusHorizontalReinfFaceOfWall(Object proofSet)
		{
			return ((AusProofSet)proofSet).HorizontalReinfFaceOfWall;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetAusStructSafetyFaceOfWall(Object proofSet)
		{
			return ((AusProofSet)proofSet).StructSafetyFaceOfWall;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetAusVerticalReinfFaceOfWall(Object proofSet)
		{
			return ((AusProofSet)proofSet).VerticalReinfFaceOfWall;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetAusSteelHorizontal(Object proofSet)
		{
			return ((AusProofSet)proofSet).SteelHorizontal;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetAusSteelVertical(Object proofSet)
		{
			return ((AusProofSet)proofSet).SteelVertical;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetAusSuspReinfEndOfWallPos1(Object proofSet)
		{
			// The Aus end-of-wall suspension results also come as four separate positions.
			return ((AusProofSet)proofSet).SuspReinfEndOfWallPos1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetAusSuspReinfEndOfWallPos2(Object proofSet)
		{
			return ((AusProofSet)proofSet).SuspReinfEndOfWallPos2;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetAusSuspReinfEndOfWallPos3(Object proofSet)
		{
			return ((AusProofSet)proofSet).SuspReinfEndOfWallPos3;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetAusSuspReinfEndOfWallPos4(Object proofSet)
		{
			return ((AusProofSet)proofSet).SuspReinfEndOfWallPos4;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetAusSuspReinfHorizontalPos1(Object proofSet)
		{
			return ((AusProofSet)proofSet).SuspReinfHorizontalPos1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetAusSuspReinfHorizontalPos2(Object proofSet)
		{
			return ((AusProofSet)proofSet).SuspReinfHorizontalPos2;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetAusSuspReinfHorizontalPos3(Object proofSet)
		{
			return ((AusProofSet)proofSet).SuspReinfHorizontalPos3;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetAusSuspReinfHorizontalPos4(Object proofSet)
		{
			return ((AusProofSet)proofSet).SuspReinfHorizontalPos4;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetAusSuspReinfGirder(Object proofSet)
		{
			return ((AusProofSet)proofSet).SuspReinfGirder;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetAusLongReinfGirder(Object proofSet)
		{
			// LongReinfGirder closes the Aus group; the Sia group below has no girder getters.
			return ((AusProofSet)proofSet).LongReinfGirder;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetDndConcreteEdge(Object proofSet)
		{
			// The Get-Dnd getters cast to DndProofSet, a smaller set in which each result has a
			// matching Fatigue property.
			return ((DndProofSet)proofSet).ConcreteEdge;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetDndConcreteEdgeFatigue(Object proofSet)
		{
			// Fatigue results are separate properties from the static ones, so a caller needs both
			// getters to show a result and its fatigue counterpart.
			return ((DndProofSet)proofSet).ConcreteEdgeFatigue;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetDndConcretePunching(Object proofSet)
		{
			return ((DndProofSet)proofSet).ConcretePunching;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetDndConcretePunchingFatigue(Object proofSet)
		{
			return ((DndProofSet)proofSet).ConcretePunchingFatigue;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetDndConcreteLongReinf(Object proofSet)
		{
			return ((DndProofSet)proofSet).ConcreteLongReinf;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetDndConcreteLongReinfFatigue(Object proofSet)
		{
			return ((DndProofSet)proofSet).ConcreteLongReinfFatigue;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetDndConcreteNoReinf(Object proofSet)
		{
			return ((DndProofSet)proofSet).ConcreteNoReinf;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetDndConcreteNoReinfFatigue(Object proofSet)
		{
			return ((DndProofSet)proofSet).ConcreteNoReinfFatigue;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetDndSteel(Object proofSet)
		{
			// Steel is a single property here, not split into horizontal and vertical as in the
			// other three groups.
			return ((DndProofSet)proofSet).Steel;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetDndSteelFatigue(Object proofSet)
		{
			// SteelFatigue is the last Dnd getter and pairs with Steel above.
			return ((DndProofSet)proofSet).SteelFatigue;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetSiaConcreteEdge(Object proofSet)
		{
			// The Get-Sia getters cast to SiaProofSet and, in this file, have no NoReinf,
			// Punching, ShearReinf or girder getters.
			return ((SiaProofSet)proofSet).ConcreteEdge;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetSiaConcreteLongReinf(Object proofSet)
		{
			return ((SiaProofSet)proofSet).ConcreteLongReinf;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetSiaConcreteLoopReinf(Object proofSet)
		{
			return ((SiaProofSet)proofSet).ConcreteLoopReinf;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetSiaConcreteStrutEndOfWall(Object proofSet)
		{
			return ((SiaProofSet)proofSet).ConcreteStrutEndOfWall;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetSiaConcreteStrutHorizontal(Object proofSet)
		{
			return ((SiaProofSet)proofSet).ConcreteStrutHorizontal;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetSiaConcreteStrutFaceOfWall(Object proofSet)
		{
			return ((SiaProofSet)proofSet).ConcreteStrutFaceOfWall;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetSiaHorizontalReinfFaceOfWall(Object proofSet)
		{
			// The face-of-wall trio appears here under the same names as in the En and Aus groups.
			return ((SiaProofSet)proofSet).HorizontalReinfFaceOfWall;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetSiaStructSafetyFaceOfWall(Object proofSet)
		{
			return ((SiaProofSet)proofSet).StructSafetyFaceOfWall;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetSiaVerticalReinfFaceOfWall(Object proofSet)
		{
			return ((SiaProofSet)proofSet).VerticalReinfFaceOfWall;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetSiaSteelHorizontal(Object proofSet)
		{
			return ((SiaProofSet)proofSet).SteelHorizontal;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetSiaSteelVertical(Object proofSet)
		{
			return ((SiaProofSet)proofSet).SteelVertical;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetSiaSuspReinfEndOfWallPos1(Object proofSet)
		{
			// The Sia end-of-wall suspension results also come as four separate positions.
			return ((SiaProofSet)proofSet).SuspReinfEndOfWallPos1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetSiaSuspReinfEndOfWallPos2(Object proofSet)
		{
			return ((SiaProofSet)proofSet).SuspReinfEndOfWallPos2;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetSiaSuspReinfEndOfWallPos3(Object proofSet)
		{
			return ((SiaProofSet)proofSet).SuspReinfEndOfWallPos3;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetSiaSuspReinfEndOfWallPos4(Object proofSet)
		{
			return ((SiaProofSet)proofSet).SuspReinfEndOfWallPos4;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetSiaSuspReinfHorizontalPos1(Object proofSet)
		{
			return ((SiaProofSet)proofSet).SuspReinfHorizontalPos1;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetSiaSuspReinfHorizontalPos2(Object proofSet)
		{
			return ((SiaProofSet)proofSet).SuspReinfHorizontalPos2;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetSiaSuspReinfHorizontalPos3(Object proofSet)
		{
			return ((SiaProofSet)proofSet).SuspReinfHorizontalPos3;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static Object GetSiaSuspReinfHorizontalPos4(Object proofSet)
		{
			// Pos4 of the horizontal suspension is the last Sia getter; like every proof-set
			// getter it returns the property boxed as Object.
			return ((SiaProofSet)proofSet).SuspReinfHorizontalPos4;
		}
	}
}
