/*
 * Reads single catalogue records by id from an OLE DB database and turns them into entity objects,
 * resolving related records through the repository's Get lookups. Each method follows the same
 * two-step pattern: open the connection if it is closed, then read the first matching row into a
 * new object. Only if a row was found does it run a second query on the matching country link
 * table, adding one country and its country-specific name per row. A missing row yields null and
 * skips the country query.
 */
using System.Data;
using System.Data.OleDb;
using System.Runtime.CompilerServices;
using System.Text;
using DbReaderHelpers;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Data
{
    public partial class FensanorRepository
    {
        /// <summary>
        /// Builds a FensanorElement from the Fensanor row whose ID equals id, together with its
        /// joint width range data and its country entries, and returns null when no such row
        /// exists. NoInlining keeps the method as its own stack frame rather than merging it into
        /// callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected FensanorElement ReadFensanorElement(OleDbConnection dbConnection, int id)
        {
            // Stays null unless the query returns a row, and the null check after the reader is
            // disposed relies on this.
            FensanorElement element = null;
            // Only a Closed connection is opened; a connection in any other state is used as is,
            // and this method does not close it afterwards.
            if (dbConnection.State == ConnectionState.Closed)
            {
                dbConnection.Open();
            }
            using (OleDbCommand command = (OleDbCommand)dbConnection.CreateCommand())
            {
                command.CommandText = "SELECT * FROM Fensanor WHERE ID = @Id";
                // OLE DB binds parameters by position, so this single value fills the one
                // placeholder in the SQL text.
                command.Parameters.AddWithValue("@ID", id);
                using (OleDbDataReader reader = (OleDbDataReader)command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // Only the first row is used. Each reader call gets the value to fall back
                        // on: NaN for measurements so an unset dimension stays distinct from 0, -1
                        // for ids, false for the flag, 0 for the count and zero for the price.
                        // GetAnchorBody and GetMaterial are called with -1 when their id column
                        // yields no value.
                        element = new FensanorElement()
                        {
                            Id = reader.GetIntOrDefault("ID", -1),
                            Name = reader.GetStringOrDefault("Name"),
                            MaxSlabThickness = reader.GetDoubleOrNaN("MaxSlabThickness", double.NaN),
                            SleeveEmbedmentLength = reader.GetDoubleOrNaN("SleeveEmbedmentLength", double.NaN),
                            AllowsLateralMovement = reader.GetBoolOrDefault("AllowsLateralMovement", false),
                            AnchorBody = GetAnchorBody(reader.GetIntOrDefault("AnchorBodyID", -1)),
                            SuspendedReinforcementMinDiameter = reader.GetDoubleOrNaN("SuspendedReinfMinDiameter", double.NaN),
                            SuspendedReinforcementMinCount = reader.GetUIntOrDefault("SuspendedReinfMinCount", 0),
                            MinWallThickness = reader.GetDoubleOrNaN("MinWallThickness", double.NaN),
                            DowelDiameter = reader.GetDoubleOrNaN("DowelDiameter", double.NaN),
                            MinSlabThickness = reader.GetDoubleOrNaN("MinSlabThickness", double.NaN),
                            AnchorBodyHeight = reader.GetDoubleOrNaN("AnchorBodyHeight", double.NaN),
                            LoopMaxOuterSpacing = reader.GetDoubleOrNaN("LoopMaxOuterSpacing", double.NaN),
                            CapReinfDiameter = reader.GetDoubleOrNaN("CapReinfDiameter", double.NaN),
                            DowelCoreDiameter = reader.GetDoubleOrNaN("DowelCoreDiameter", double.NaN),
                            CoatingMaterial = GetMaterial(reader.GetIntOrDefault("CoatingMaterialID", -1)),
                            CoreMaterial = GetMaterial(reader.GetIntOrDefault("CoreMaterialID", -1)),
                            MinSlabThicknessOmitCapReinf = reader.GetDoubleOrNaN("MinSlabThicknessOmitCapReinf", double.NaN),
                            SuspendedReinforcementMaxDistance = reader.GetDoubleOrNaN("SuspendedReinfMaxDistance", double.NaN),
                            MinEdgeDistanceOrthogonal = reader.GetDoubleOrNaN("MinEdgeDistanceOrtho", double.NaN),
                            MinEdgeDistance = reader.GetDoubleOrNaN("MinEdgeDistance", double.NaN),
                            DowelEmbedmentLength = reader.GetDoubleOrNaN("DowelEmbedmentLength", double.NaN),
                            UnitPrice = reader.GetDecimalOrDefault("UnitPrice", decimal.Zero)
                        };
                        // Runs while the reader is still on the row because JointWidthRangeID is
                        // read from it, and element is passed so the range data can be attached to
                        // it.
                        LoadJointWidthRangeData(dbConnection, reader.GetIntOrDefault("JointWidthRangeID", -1), element);
                    }
                }
            }

            // No matching row: return null without querying countries.
            if (element == null)
            {
                return element;
            }

            using (OleDbCommand command = (OleDbCommand)dbConnection.CreateCommand())
            {
                // Each row adds one country and the name used there, so zero rows leave the
                // element with no countries.
                command.CommandText = "SELECT * FROM Fensanor_Country WHERE FensanorID = @Id";
                command.Parameters.AddWithValue("@ID", id);
                using (OleDbDataReader reader = (OleDbDataReader)command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        element.AddCountry(
                            GetCountry(reader.GetIntOrDefault("CountryID", -1)),
                            reader.GetStringOrDefault("CountrySpecificName"));
                    }
                }
            }
            return element;
        }

        /// <summary>
        /// Builds an EgcodubelElement from a row of the Egcodubel_EgcodubelSleeve link table joined
        /// to its Egcodubel record. Here id is the link row's ID, not the Egcodubel ID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected EgcodubelElement ReadEgcodubelElement(OleDbConnection dbConnection, int id)
        {
            EgcodubelElement element = null;
            if (dbConnection.State == ConnectionState.Closed)
            {
                dbConnection.Open();
            }
            using (OleDbCommand command = (OleDbCommand)dbConnection.CreateCommand())
            {
                // Both tables have an ID column, so the link row's ID and its EgcodubelID are
                // aliased as ComID and DubelID to read them unambiguously, and the WHERE clause
                // performs the join. For example, link row 7 pointing to Egcodubel 3 gives Id 7
                // and DubelId 3.
                command.CommandText = "SELECT s.ID AS ComID, s.EgcodubelID as DubelID, e.*, s.* FROM Egcodubel e, Egcodubel_EgcodubelSleeve s WHERE s.ID = @Id AND e.ID = s.EgcodubelID";
                command.Parameters.AddWithValue("@Id", id);

                using (OleDbDataReader reader = (OleDbDataReader)command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // Values come from both joined tables. Length and Diameter read the
                        // DowelLength and DowelDiameter columns, and the sleeve is resolved
                        // through GetEgcodubelSleeve by EgcodubelSleeveID.
                        element = new EgcodubelElement()
                        {
                            Id = reader.GetIntOrDefault("ComID", -1),
                            Name = reader.GetStringOrDefault("Name"),
                            MinSlabThickness = reader.GetDoubleOrNaN("MinSlabThickness", double.NaN),
                            SuspendedReinforcementDistance = reader.GetDoubleOrNaN("SuspendedReinfDistance", double.NaN),
                            SpallingFactor = reader.GetDoubleOrNaN("SpallingFactor", double.NaN),
                            MinDowelDistance = reader.GetDoubleOrNaN("MinDowelDistance", double.NaN),
                            SleeveLength = reader.GetDoubleOrNaN("SleeveLength", double.NaN),
                            Sleeve = GetEgcodubelSleeve(reader.GetIntOrDefault("EgcodubelSleeveID", -1)),
                            CoatingMaterial = GetMaterial(reader.GetIntOrDefault("CoatingMaterialID", -1)),
                            Length = reader.GetDoubleOrNaN("DowelLength", double.NaN),

                            DubelId = reader.GetIntOrDefault("DubelID", -1),
                            UnitPrice = reader.GetDecimalOrDefault("UnitPrice", decimal.Zero),
                            Diameter = reader.GetDoubleOrNaN("DowelDiameter", double.NaN),
                            CoreMaterial = GetMaterial(reader.GetIntOrDefault("CoreMaterialID", -1)),
                            CoreDiameter = reader.GetDoubleOrNaN("DowelCoreDiameter", double.NaN)
                        };
                        LoadJointWidthRangeData(dbConnection, reader.GetIntOrDefault("JointWidthRangeID", -1), element);
                    }
                }
            }

            if (element == null)
            {
                return element;
            }

            using (OleDbCommand command = (OleDbCommand)dbConnection.CreateCommand())
            {
                command.CommandText = "SELECT * FROM Egcodubel_Country WHERE EgcodubelID = @Id";
                // Countries are stored per Egcodubel, so the lookup uses DubelId rather than the
                // link-row id passed in; in the example above it queries 3, not 7.
                command.Parameters.AddWithValue("@ID", element.DubelId);
                using (OleDbDataReader reader = (OleDbDataReader)command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        element.AddCountry(
                            GetCountry(reader.GetIntOrDefault("CountryID", -1)),
                            reader.GetStringOrDefault("CountrySpecificName"));
                    }
                }
            }
            return element;
        }

        /// <summary>
        /// Builds an EgcodubelSleeve from the EgcodubelSleeve row with the given ID plus its
        /// country entries, and returns null when that row is absent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected EgcodubelSleeve ReadEgcodubelSleeve(OleDbConnection dbConnection, int id)
        {
            EgcodubelSleeve element = null;
            if (dbConnection.State == ConnectionState.Closed)
            {
                dbConnection.Open();
            }
            using (OleDbCommand command = (OleDbCommand)dbConnection.CreateCommand())
            {
                command.CommandText = "SELECT * FROM EgcodubelSleeve WHERE ID = @Id";
                command.Parameters.AddWithValue("@ID", id);
                using (OleDbDataReader reader = (OleDbDataReader)command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        // Only the id, name, lateral movement flag and material are read, and a
                        // missing MaterialID passes -1 to GetMaterial.
                        element = new EgcodubelSleeve()
                        {
                            Id = reader.GetIntOrDefault("ID", -1),
                            Name = reader.GetStringOrDefault("Name"),
                            AllowsLateralMovement = reader.GetBoolOrDefault("AllowsLateralMovement", false),
                            Material = GetMaterial(reader.GetIntOrDefault("MaterialID", -1))
                        };
                    }
                }
            }

            // No sleeve row means no country lookup and a null result.
            if (element == null)
            {
                return element;
            }

            using (OleDbCommand command = (OleDbCommand)dbConnection.CreateCommand())
            {
                command.CommandText = "SELECT * FROM EgcodubelSleeve_Country WHERE EgcodubelSleeveID = @Id";
                // Unlike the Egcodubel case, the sleeve's countries are keyed by the same id that
                // loaded the sleeve itself.
                command.Parameters.AddWithValue("@ID", id);
                using (OleDbDataReader reader = (OleDbDataReader)command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        element.AddCountry(
                            GetCountry(reader.GetIntOrDefault("CountryID", -1)),
                            reader.GetStringOrDefault("CountrySpecificName"));
                    }
                }
            }
            return element;
        }
    }
}
