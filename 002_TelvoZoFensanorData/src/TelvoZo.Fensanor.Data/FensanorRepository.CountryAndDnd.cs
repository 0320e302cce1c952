/*
 * Loads a Country and a FensanorDndElement from an OLE DB database by ID, each from its main table
 * row plus rows in linked child tables. Both readers open the connection if it is closed and never
 * close it, so the caller keeps ownership of its lifetime. Each method first reads the main row,
 * disposes that reader, and only then queries the child tables, which are skipped when no main row
 * exists. Lookups of related entities go through GetMaterial, GetConcreteClass, GetCountry and
 * LoadJointWidthRangeData, defined elsewhere in this partial class.
 */
using System.Data;
using System.Data.OleDb;
using DbReaderHelpers;
using TelvoZo.Fensanor.Entities;
using torronia.Toolkit.Collections;

namespace TelvoZo.Fensanor.Data
{
  public partial class FensanorRepository : ICountryRepository, IMaterialRepository, IDowelSystemElementRepository
  {
    /// <summary>
    /// The attribute tells the JIT never to inline this method, so it keeps its own frame.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected Country ReadCountry(OleDbConnection dbConnection, int id)
    {
      // Stays null unless a Country row is found; a null return is how the caller learns the ID
      // does not exist.
      Country result = default;

      // Only a Closed connection is opened; an already open one is reused as it is.
      if (dbConnection.State == ConnectionState.Closed)
        dbConnection.Open();

      using (OleDbCommand cmdCountry = (OleDbCommand)dbConnection.CreateCommand())
      {
        cmdCountry.CommandText = "SELECT * FROM Country WHERE ID = @Id";
        cmdCountry.Parameters.AddWithValue("@ID", id);

        using (OleDbDataReader rdrCountry = (OleDbDataReader)cmdCountry.ExecuteReader())
        {
          if (rdrCountry.Read())
          {
            // Each column falls back to a default instead of throwing: numeric factors become NaN,
            // the ID becomes -1 and strings take GetStringOrDefault's default. For example, a NULL
            // MaterialSafetyFactorConcrete yields NaN. A missing ReinforcementMaterial passes -1
            // to GetMaterial. GetMaterial runs while this reader is still open.
            result = new Country()
            {
              DefaultMaterialSafetyFactorConcrete = rdrCountry.GetDoubleOrNaN("MaterialSafetyFactorConcrete", double.NaN),
              DefaultMaterialSafetyFactorReinforcement = rdrCountry.GetDoubleOrNaN("MaterialSafetyFactorReinforcement", double.NaN),
              DefaultMaterialSafetyFactorSteel = rdrCountry.GetDoubleOrNaN("MaterialSafetyFactorSteel", double.NaN),
              Id = rdrCountry.GetIntOrDefault("ID", -1),
              Name = rdrCountry.GetStringOrDefault("Name"),
              CompressiveStrutStressStateFactor = rdrCountry.GetDoubleOrNaN("CompStrutStressStateFactor", double.NaN),
              DefaultSafetyFactorPermLoad = rdrCountry.GetDoubleOrNaN("SafetyFactorPermLoad", double.NaN),
              DefaultReductionFactorPermLoad = rdrCountry.GetDoubleOrNaN("ReductionFactorPermLoad", double.NaN),
              DefaultSafetyFactorVarLoad = rdrCountry.GetDoubleOrNaN("SafetyFactorVarLoad", double.NaN),
              DefaultReductionFactorVarLoad = rdrCountry.GetDoubleOrNaN("ReductionFactorVarLoad", double.NaN),
              ShearCrackReductionFactor = rdrCountry.GetDoubleOrNaN("ShearCrackRedFactor", double.NaN),
              DefaultShearCapacityReductionFactor = rdrCountry.GetDoubleOrNaN("ShearCapacityReductionFactor", double.NaN),
              MaxReinforcementPercentagePunching = rdrCountry.GetDoubleOrNaN("MaxLongReinfPercentage", double.NaN),
              ReductionFactorConcreteMaterial = rdrCountry.GetDoubleOrNaN("ReductionFactorConcreteMaterial", double.NaN),
              BetaFactorPunchingOuterSupport = rdrCountry.GetDoubleOrNaN("BetaFactorPunchingOuterSupport", double.NaN),
              BetaFactorPunchingInnerSupport = rdrCountry.GetDoubleOrNaN("BetaFactorPunchingInnerSupport", double.NaN),
              ReinforcementBarDiameterFactorLe32 = rdrCountry.GetDoubleOrNaN("ReinfBarDiameterFactorLe32", double.NaN),
              DefaultReinforcementMaterial = GetMaterial(rdrCountry.GetIntOrDefault("ReinforcementMaterial", -1)),
              MfoCompanyName = rdrCountry.GetStringOrDefault("MfoCompanyName"),
              MfoContactPerson = rdrCountry.GetStringOrDefault("MfoContactPerson"),
              MfoStreet = rdrCountry.GetStringOrDefault("MfoStreet"),
              MfoPostalCode = rdrCountry.GetStringOrDefault("MfoPostalCode"),
              MfoCity = rdrCountry.GetStringOrDefault("MfoCity"),
              MfoCountry = rdrCountry.GetStringOrDefault("MfoCountry"),
              MfoPhoneNumber = rdrCountry.GetStringOrDefault("MfoPhoneNumber"),
              MfoFaxNumber = rdrCountry.GetStringOrDefault("MfoFaxNumber"),
              MfoEmail = rdrCountry.GetStringOrDefault("MfoEmail"),
              HomepageUrl = rdrCountry.GetStringOrDefault("HomepageURL"),
              TenderTextsUrl = rdrCountry.GetStringOrDefault("TenderTextsURL"),
              TechDocsUrl = rdrCountry.GetStringOrDefault("TechDocsURL"),
              CharLongitudinalReinforcementShearResistanceConst = rdrCountry.GetDoubleOrNaN("CharLongReinfShearResistanceConst", double.NaN),
              CharPunchingResistanceConst = rdrCountry.GetDoubleOrNaN("CharPunchingResistanceConst", double.NaN),
              FrictionFactorConcreteLongitudinal = rdrCountry.GetDoubleOrNaN("FrictionFactorCoLongitudinal", double.NaN),
              FrictionFactorSteelLongitudinal = rdrCountry.GetDoubleOrNaN("FrictionFactorStLongitudinal", double.NaN),
              FrictionFactorConcreteLateral = rdrCountry.GetDoubleOrNaN("FrictionFactorCoLateral", double.NaN),
              FrictionFactorSteelLateral = rdrCountry.GetDoubleOrNaN("FrictionFactorStLateral", double.NaN),
              BondConditionFactorGood = rdrCountry.GetDoubleOrNaN("BondConditionFactorGood", double.NaN),
              BondConditionFactorPoor = rdrCountry.GetDoubleOrNaN("BondConditionFactorPoor", double.NaN),
              CompressiveStrutAngle = rdrCountry.GetDoubleOrNaN("CompStrutAngle", double.NaN),
              MinShearResistanceFactor = rdrCountry.GetDoubleOrNaN("MinShearResistanceFactor", double.NaN),
              IsoCountryCode = rdrCountry.GetStringOrDefault("IsoCountryCode")
            };
          }
          else result = null;
        }
      }

      // Child rows are read only for an existing country, after the first reader and command have
      // been disposed.
      if (result != null)
      {
        using (OleDbCommand cmdReinfDiameters = (OleDbCommand)dbConnection.CreateCommand())
        {
          // Every matching row adds one diameter, in the order the reader returns them; a NULL
          // Diameter is added as NaN.
          cmdReinfDiameters.CommandText = "SELECT * FROM AvailableReinforcementDiameter WHERE CountryID = @CountryId";
          cmdReinfDiameters.Parameters.AddWithValue("@CountryId", id);
          using (OleDbDataReader rdrReinfDiameters = (OleDbDataReader)cmdReinfDiameters.ExecuteReader())
          {
            while (rdrReinfDiameters.Read())
              result.AddAvailableReinforcementDiameter(rdrReinfDiameters.GetDoubleOrNaN("Diameter", double.NaN));
          }
        }
        using (OleDbCommand cmdConcreteClasses = (OleDbCommand)dbConnection.CreateCommand())
        {
          // Country_ConcreteClass is a link table, so each row holds only a ConcreteClassID, which
          // is resolved through GetConcreteClass.
          cmdConcreteClasses.CommandText = "SELECT * FROM Country_ConcreteClass WHERE CountryID = @CountryId";
          cmdConcreteClasses.Parameters.AddWithValue("@CountryId", id);
          using (OleDbDataReader rdrConcreteClasses = (OleDbDataReader)cmdConcreteClasses.ExecuteReader())
          {
            // A NULL ConcreteClassID reaches GetConcreteClass as -1, and whatever that call
            // returns is added.
            while (rdrConcreteClasses.Read())
              result.AddAvailableConcreteClass(GetConcreteClass(rdrConcreteClasses.GetIntOrDefault("ConcreteClassID", -1)));
          }
        }
        
      }

      // Returns null when no Country row matched; otherwise the country with its diameter and
      // concrete class lists filled.
      return result;
    }

    /// <summary>
    /// The attribute tells the JIT never to inline this method, so it keeps its own frame.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected FensanorDndElement ReadFensanorDndElement(OleDbConnection dbConnection, int id)
    {
      FensanorDndElement result = default;

      // As in ReadCountry, the connection is opened only when Closed and is left open for the
      // caller.
      if (dbConnection.State == ConnectionState.Closed)
        dbConnection.Open();

      using (OleDbCommand cmdDndElement = (OleDbCommand)dbConnection.CreateCommand())
      {
        cmdDndElement.CommandText = "SELECT * FROM FensanorDnd WHERE ID = @Id";
        cmdDndElement.Parameters.AddWithValue("@Id", id);
        using (OleDbDataReader rdrDndElement = (OleDbDataReader)cmdDndElement.ExecuteReader())
        {
          if (rdrDndElement.Read())
          {
            // Geometry values default to NaN when NULL, and UnitPrice defaults to zero, so a
            // missing price reads as a free element and not as an unknown value.
            result = new FensanorDndElement()
            {
              Id = rdrDndElement.GetIntOrDefault("ID", -1),
              Name = rdrDndElement.GetStringOrDefault("Name"),
              MinSlabThickness = rdrDndElement.GetDoubleOrNaN("MinSlabThickness", double.NaN),
              RearMetalSheetLength = rdrDndElement.GetDoubleOrNaN("RearMetalSheetLength", double.NaN),
              RearMetalSheetWidth = rdrDndElement.GetDoubleOrNaN("RearMetalSheetWidth", double.NaN),
              FrontMetalSheetThickness = rdrDndElement.GetDoubleOrNaN("FrontMetalSheetThickness", double.NaN),
              RearMetalSheetConnectionHeight = rdrDndElement.GetDoubleOrNaN("RearMetalSheetConnectionHeight", double.NaN),
              RearMetalSheetThickness = rdrDndElement.GetDoubleOrNaN("RearMetalSheetThickness", double.NaN),
              DowelCoreDiameter = rdrDndElement.GetDoubleOrNaN("DowelCoreDiameter", double.NaN),
              DowelDiameter = rdrDndElement.GetDoubleOrNaN("DowelDiameter", double.NaN),
              SuspendedReinforcementDistance = rdrDndElement.GetDoubleOrNaN("SuspendedReinfDistance", double.NaN),
              UnitPrice = rdrDndElement.GetDecimalOrDefault("UnitPrice", decimal.Zero)
            };
            // Joint width range data is loaded into the new element while the main reader is still
            // open; a NULL JointWidthRangeID is passed as -1.
            LoadJointWidthRangeData(dbConnection, rdrDndElement.GetIntOrDefault("JointWidthRangeID", -1), result);
          }
          else result = null;
        }
      }

      // Design values and country links are read only when the main row existed, so result is not
      // null below.
      if (result != null)
      {
        using (OleDbCommand cmdDesignValues = (OleDbCommand)dbConnection.CreateCommand())
        {
          // Each design value row belongs to one joint width and carries two values for it.
          cmdDesignValues.CommandText = "SELECT * FROM FensanorDndDesignValues WHERE FensanorDndID = @FensanorDndId";
          cmdDesignValues.Parameters.AddWithValue("@FensanorDndId", id);
          using (OleDbDataReader rdrDesignValues = (OleDbDataReader)cmdDesignValues.ExecuteReader())
          {
            while (rdrDesignValues.Read())
            {
              // The joint width is read once and used as the key for both setters, so the
              // amplitude and the bearing capacity from the same row land on the same width. For
              // example, a row with JointWidth 20 sets both values for width 20.
              var jointWidth = rdrDesignValues.GetDoubleOrNaN("JointWidth", double.NaN);
              result.SetShearForceAmplitudeSteel(jointWidth, rdrDesignValues.GetDoubleOrNaN("ShearForceAmplitudeSteel", double.NaN));
              result.SetShearForceBearingCapacitySteel(jointWidth, rdrDesignValues.GetDoubleOrNaN("ShearForceBearingCapacitySteel", double.NaN));
            }
          }
        }

        using (OleDbCommand cmdCountries = (OleDbCommand)dbConnection.CreateCommand())
        {
          // FensanorDnd_Country links this element to countries, and each link may carry a name
          // used only in that country.
          cmdCountries.CommandText = "SELECT * FROM FensanorDnd_Country WHERE FensanorDndID = @Id";
          cmdCountries.Parameters.AddWithValue("@ID", id);
          using (OleDbDataReader rdrCountries = (OleDbDataReader)cmdCountries.ExecuteReader())
          {
            while (rdrCountries.Read())
            {
              // Each linked country is loaded in full through GetCountry, which can issue further
              // queries on its own, and is stored together with its country-specific name.
              result.AddCountry(GetCountry(rdrCountries.GetIntOrDefault("CountryID", -1)), rdrCountries.GetStringOrDefault("CountrySpecificName"));
            }
          }
        }
      }
      // Returns null for an unknown ID; otherwise the element with its joint width range, design
      // values and countries attached.
      return result;
    }
  }
}
