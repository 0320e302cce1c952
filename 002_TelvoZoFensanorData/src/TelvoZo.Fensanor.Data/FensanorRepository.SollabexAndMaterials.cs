/*
 * Loads standard and light Sollabex product elements and material records from an OleDb database
 * into entity objects. Each reader opens the given connection only when it is closed, queries one
 * row by ID, and returns null when no row matches; it never closes the connection itself. The two
 * product readers copy scalar columns directly and resolve linked rows through GetMaterial,
 * GetAcousticBox, GetAnchorBody, LoadJointWidthRangeData and GetCountry. They then run a second
 * query for the country links. Unknown code letters in the ApplicationType or Type columns abort
 * the read with a DataException.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using DbReaderHelpers;
using TelvoZo.Fensanor.Entities;
using torronia.Toolkit.Collections;

namespace TelvoZo.Fensanor.Data
{
    public partial class FensanorRepository : ICountryRepository, IMaterialRepository, IDowelSystemElementRepository
    {
        #region Abstract helpers

        /// <summary>
        /// Reads an Sollabex element.
        /// </summary>
        /// <param name="dbConnection">The database connection; opened if closed.</param>
        /// <param name="id">The element ID.</param>
        /// <returns>The element, or null if not found.</returns>
        protected SollabexElement ReadSollabexElement(OleDbConnection dbConnection, int id)
        {
            #region Sollabex (standard product) data

            // Stays null unless the ID query returns a row, and that null is the signal for "not
            // found" once the reader has closed.
            SollabexElement elem = null;
            // Only a Closed connection is opened, and any other state is used as given. The method
            // leaves the connection open, so the caller keeps ownership of it.
            if (dbConnection.State == ConnectionState.Closed)
                dbConnection.Open();
            using (var cmd = dbConnection.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM Sollabex WHERE ID = @Id";
                // OleDb binds parameters by position rather than by name, so this single value
                // fills the one placeholder in the query.
                cmd.Parameters.AddWithValue("@ID", id);
                using (var reader = cmd.ExecuteReader())
                {
                    // Only the first row is consumed, because an ID is looked up as matching at
                    // most one element.
                    if (reader.Read())
                    {
                        elem = new SollabexElement();

                        string appType;

                        // The ID column is read with -1 as the fallback argument, while the id
                        // parameter itself is only used for filtering.
                        elem.Id = DataRecordExtensions.GetIntOrDefault(reader, "ID", -1);
                        // A NULL Name cell throws InvalidCastException, since DBNull cannot be
                        // cast to string. The same holds for the ApplicationType cast below.
                        elem.Name = (string)reader["Name"];
                        // Referenced rows are resolved by their foreign keys while this reader is
                        // still open, and -1 is passed as the fallback when a key column yields no
                        // value.
                        elem.CoreMaterial = GetMaterial(DataRecordExtensions.GetIntOrDefault(reader, "CoreMaterialID", -1));
                        elem.CoatingMaterial = GetMaterial(DataRecordExtensions.GetIntOrDefault(reader, "CoatingMaterialID", -1));
                        elem.AcousticBox = GetAcousticBox(DataRecordExtensions.GetIntOrDefault(reader, "AcousticBoxID", -1));
                        // Missing measurements fall back to NaN, so an absent value stays
                        // distinguishable from a real zero. AnchorLoopCorrectionValue below is the
                        // exception: it is read as an integer with -1 instead.
                        elem.DowelDiameter = DataRecordExtensions.GetDoubleOrNaN(reader, "DowelDiameter", double.NaN);
                        elem.DowelCoreDiameter = DataRecordExtensions.GetDoubleOrNaN(reader, "DowelCoreDiameter", double.NaN);
                        elem.AnchorLoopCorrectionValue = DataRecordExtensions.GetIntOrDefault(reader, "AnchorLoopCorrectionValue", -1);
                        elem.AnchorBodyHeight = DataRecordExtensions.GetDoubleOrNaN(reader, "AnchorBodyHeight", double.NaN);
                        elem.DowelEmbedmentLength = DataRecordExtensions.GetDoubleOrNaN(reader, "DowelEmbedmentLength", double.NaN);
                        elem.LoopMaxOuterSpacing = DataRecordExtensions.GetDoubleOrNaN(reader, "LoopMaxOuterSpacing", double.NaN);
                        elem.MinDistance = DataRecordExtensions.GetDoubleOrNaN(reader, "MinDistance", double.NaN);
                        elem.MinSlabThickness = DataRecordExtensions.GetDoubleOrNaN(reader, "MinSlabThickness", double.NaN);
                        elem.MaxSlabThickness = DataRecordExtensions.GetDoubleOrNaN(reader, "MaxSlabThickness", double.NaN);
                        elem.AnchorBody = GetAnchorBody(DataRecordExtensions.GetIntOrDefault(reader, "AnchorBodyID", -1));
                        elem.CapReinfDiameter = DataRecordExtensions.GetDoubleOrNaN(reader, "CapReinfDiameter", double.NaN);
                        // Price falls back to decimal.Zero rather than NaN, because decimal has no
                        // NaN value.
                        elem.UnitPrice = DataRecordExtensions.GetDecimalOrDefault(reader, "UnitPrice", decimal.Zero);
                        appType = (string)reader["ApplicationType"];

                        // Example: "I" maps to InSituConcrete and "P" maps to PreCastElement.
                        // String switches are case-sensitive, so "i" or any other code throws a
                        // DataException and no element is returned.
                        switch (appType)
                        {
                            case "I": elem.ApplicationType = SollabexApplicationType.InSituConcrete; break;
                            case "P": elem.ApplicationType = SollabexApplicationType.PreCastElement; break;
                            default: throw new DataException($"Invalid application type \"{appType}\"");
                        }

                        // Joint width range data is loaded into the element itself using the row's
                        // JointWidthRangeID, with -1 as the fallback. This happens after every
                        // scalar field is set.
                        LoadJointWidthRangeData(dbConnection, DataRecordExtensions.GetIntOrDefault(reader, "JointWidthRangeID", -1), elem);
                    }
                }
            }

            // Returning here skips the country query for a missing element, so the code below
            // never dereferences a null elem.
            if (elem == null) return null;

            #endregion // Sollabex (standard product) data

            #region Common countries

            // This second command is created only after the first reader has been disposed, and it
            // reuses the same connection.
            using (var cmdCountry = dbConnection.CreateCommand())
            {
                cmdCountry.CommandText = "SELECT * FROM Sollabex_Country WHERE SollabexID = @Id";
                cmdCountry.Parameters.AddWithValue("@ID", id);
                using (var readCountry = cmdCountry.ExecuteReader())
                {
                    // Each link row adds one country together with the country-specific product
                    // name. When there are no link rows, this loop adds nothing.
                    while (readCountry.Read())
                    {
                        elem.AddCountry(GetCountry(DataRecordExtensions.GetIntOrDefault(readCountry, "CountryID", -1)), (string)readCountry["CountrySpecificName"]);
                    }
                }
            }

            #endregion // Common countries

            return elem;
        }

        /// <summary>
        /// Reads a SollabexLight element.
        /// </summary>
        /// <param name="dbConnection">The database connection; opened if closed.</param>
        /// <param name="id">The element ID.</param>
        /// <returns>The element, or null if not found.</returns>
        protected SollabexLightElement ReadSollabexLightElement(OleDbConnection dbConnection, int id)
        {
            #region SollabexLight (light product) data

            // Follows the same sequence as ReadSollabexElement but against the SollabexLight
            // tables. The light product has its own field set, including DowelLength,
            // MinSlabThicknessFire and SuspendedReinforcementDistance, and it has no anchor body
            // or slab thickness maximum.
            SollabexLightElement elem = null;
            if (dbConnection.State == ConnectionState.Closed)
                dbConnection.Open();
            using (var cmd = dbConnection.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM SollabexLight WHERE ID = @Id";
                cmd.Parameters.AddWithValue("@ID", id);
                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        elem = new SollabexLightElement();

                        string appType;

                        elem.Id = DataRecordExtensions.GetIntOrDefault(reader, "ID", -1);
                        elem.Name = (string)reader["Name"];
                        elem.AcousticBox = GetAcousticBox(DataRecordExtensions.GetIntOrDefault(reader, "AcousticBoxID", -1));
                        // Here ApplicationType is decoded before the materials are looked up, so
                        // an unknown code throws before any GetMaterial call is made.
                        appType = (string)reader["ApplicationType"];
                        switch (appType)
                        {
                            case "I": elem.ApplicationType = SollabexApplicationType.InSituConcrete; break;
                            case "P": elem.ApplicationType = SollabexApplicationType.PreCastElement; break;
                            default: throw new DataException($"Invalid application type \"{appType}\"");
                        }
                        elem.CoatingMaterial = GetMaterial(DataRecordExtensions.GetIntOrDefault(reader, "CoatingMaterialID", -1));
                        elem.CoreMaterial = GetMaterial(DataRecordExtensions.GetIntOrDefault(reader, "CoreMaterialID", -1));
                        elem.DowelCoreDiameter = DataRecordExtensions.GetDoubleOrNaN(reader, "DowelCoreDiameter", double.NaN);
                        elem.DowelDiameter = DataRecordExtensions.GetDoubleOrNaN(reader, "DowelDiameter", double.NaN);
                        elem.DowelLength = DataRecordExtensions.GetDoubleOrNaN(reader, "DowelLength", double.NaN);
                        elem.MinDistance = DataRecordExtensions.GetDoubleOrNaN(reader, "MinDistance", double.NaN);
                        elem.MinSlabThickness = DataRecordExtensions.GetDoubleOrNaN(reader, "MinSlabThickness", double.NaN);
                        elem.MinSlabThicknessFire = DataRecordExtensions.GetDoubleOrNaN(reader, "MinSlabThicknessFire", double.NaN);
                        // The column name SuspendedReinfDistance differs from the property name,
                        // so both names must be kept in step when either one changes.
                        elem.SuspendedReinforcementDistance = DataRecordExtensions.GetDoubleOrNaN(reader, "SuspendedReinfDistance", double.NaN);
                        elem.UnitPrice = DataRecordExtensions.GetDecimalOrDefault(reader, "UnitPrice", decimal.Zero);

                        // As with the standard product, joint width data is attached last, after
                        // every scalar column has been read.
                        LoadJointWidthRangeData(dbConnection, DataRecordExtensions.GetIntOrDefault(reader, "JointWidthRangeID", -1), elem);
                    }
                }
            }

            if (elem == null) return null;

            #endregion // SollabexLight (light product) data

            #region Common countries

            using (var cmdCountry = dbConnection.CreateCommand())
            {
                // Country links for light products come from their own table, keyed by
                // SollabexLightID rather than SollabexID.
                cmdCountry.CommandText = "SELECT * FROM SollabexLight_Country WHERE SollabexLightID = @Id";
                cmdCountry.Parameters.AddWithValue("@ID", id);
                using (var readCountry = cmdCountry.ExecuteReader())
                {
                    while (readCountry.Read())
                    {
                        elem.AddCountry(GetCountry(DataRecordExtensions.GetIntOrDefault(readCountry, "CountryID", -1)), (string)readCountry["CountrySpecificName"]);
                    }
                }
            }

            #endregion // Common countries

            return elem;
        }

        /// <summary>
        /// Reads a material element.
        /// </summary>
        /// <param name="dbConnection">The database connection; opened if closed.</param>
        /// <param name="id">The material ID.</param>
        /// <returns>The material, or null if not found.</returns>
        protected Material ReadMaterial(OleDbConnection dbConnection, int id)
        {
            // Material rows have no linked tables, so there is no second query. The result is null
            // when no row matches the ID.
            Material mat = null;

            // This is the same open-if-closed rule as in the product readers, which call
            // GetMaterial while their own reader is still active.
            if (dbConnection.State == ConnectionState.Closed)
                dbConnection.Open();
            using (var cmd = dbConnection.CreateCommand())
            {
                cmd.CommandText = "SELECT * FROM Material WHERE ID = @Id";
                cmd.Parameters.AddWithValue("@ID", id);
                using (var reader = cmd.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        mat = new Material();

                        mat.Id = DataRecordExtensions.GetIntOrDefault(reader, "ID", -1);
                        mat.Name = (string)reader["Name"];
                        string matType = (string)reader["Type"];
                        // Example: "SS" yields StainlessSteel. Codes are matched exactly, so an
                        // unlisted code such as "ns" throws a DataException.
                        switch (matType)
                        {
                            case "NS": mat.MaterialType = MaterialType.NormalSteel; break;
                            case "SS": mat.MaterialType = MaterialType.StainlessSteel; break;
                            case "PL": mat.MaterialType = MaterialType.Plastic; break;
                            default: throw new DataException($"Invalid material type specification \"{matType}\"");
                        }
                        // The modulus and strength columns fall back to NaN when missing, matching
                        // the product readers' convention for absent measurements.
                        mat.ModulusOfElasticity = DataRecordExtensions.GetDoubleOrNaN(reader, "ModElasticity", double.NaN);
                        mat.UltimateTensileStrength = DataRecordExtensions.GetDoubleOrNaN(reader, "UltTensileStrength", double.NaN);
                        mat.YieldStrength = DataRecordExtensions.GetDoubleOrNaN(reader, "YieldStrength", double.NaN);
                    }
                }
            }

            // When the row is missing, mat is still null here. A caller that reads a property from
            // it without a null check will fail.
            return mat;
        }

        #endregion // Abstract helpers
    }
}
