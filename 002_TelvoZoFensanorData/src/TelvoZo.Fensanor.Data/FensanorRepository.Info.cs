/*
 * Loads single database records by id for several entity types, with one shared look-up-then-load
 * sequence in every Get method. A Get method first asks the shared cache for an entry of that type
 * under the id and returns it at once on a hit. On a miss it creates an OLE DB connection from
 * ConnectionString, hands it to the matching Read method and disposes it afterwards. A non-null
 * result is put into the cache only while cachingEnabled is set. ReadAcousticBox shows the Read
 * side: it opens the connection if needed, runs one parameterized query and maps the first row's
 * columns onto a new entity.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using System.Runtime.CompilerServices;
using Caching;
using DbReaderHelpers;
using TelvoZo.Fensanor.Entities;

namespace TelvoZo.Fensanor.Data
{
    public partial class FensanorRepository : ICountryRepository, IMaterialRepository, IDowelSystemElementRepository
    {
        /// <summary>
        /// Returns null when no row matches, and a null result is not cached, so every later call
        /// for that id queries the database again.
        /// </summary>
        public FensanorElement GetFensanorElement(int id)
        {
            OleDbConnection dbConnection =null;

            // The cache is looked up by type and id, so the same number can be held separately for
            // different entity types; this check runs even when cachingEnabled is false, and only
            // the Put below depends on that flag.
            if(!cache.Contains<FensanorElement>(id))
            {
                // The connection is created only on a miss, so a cache hit never touches the
                // database; it is passed to the Read method unopened.
                dbConnection = new OleDbConnection(ConnectionString);
            }
            else return cache.Retrieve<FensanorElement>(id);

            try
            {
                FensanorElement retVal = ReadFensanorElement(dbConnection, id);

                if(retVal != null)
                {
                    if(cachingEnabled)
                    {
                        // The entry is stored under the entity's own Id rather than the id
                        // argument, so a later Contains(id) hits only when the two agree.
                        cache.Put(retVal.Id, retVal);
                    }
                }

                return retVal;
            }
            finally
            {
                // Runs both on success and when the Read method throws, so the connection is
                // released either way; on a cache hit the method has already returned before the
                // try and no connection was made.
                dbConnection?.Dispose();

            }
        }


        public EgcodubelElement GetEgcodubelElement(int id)
        {
            OleDbConnection dbConnection = null;

            if(!cache.Contains<EgcodubelElement>(id))
            {
                dbConnection = new OleDbConnection(ConnectionString);
            }
            else return cache.Retrieve<EgcodubelElement>(id);

            try
            {
                EgcodubelElement retVal = ReadEgcodubelElement(dbConnection, id);

                if(retVal != null)
                {
                    if(cachingEnabled)
                    {
                        cache.Put(retVal.Id, retVal);
                    }
                }

                return retVal;
            }
            finally
            {
                dbConnection?.Dispose();

            }
        }


        public SollabexElement GetSollabexElement(int id)
        {
            OleDbConnection dbConnection = null;

            if(!cache.Contains<SollabexElement>(id))
            {
                dbConnection = new OleDbConnection(ConnectionString);
            }
            else return cache.Retrieve<SollabexElement>(id);

            try
            {
                SollabexElement retVal = ReadSollabexElement(dbConnection, id);

                if(retVal != null)
                {
                    if(cachingEnabled)
                    {
                        cache.Put(retVal.Id, retVal);
                    }
                }

                return retVal;
            }
            finally
            {
                dbConnection?.Dispose();

            }
        }


        public SollabexLightElement GetSollabexLightElement(int id)
        {
            OleDbConnection dbConnection = null;

            if(!cache.Contains<SollabexLightElement>(id))
            {
                dbConnection = new OleDbConnection(ConnectionString);
            }
            else return cache.Retrieve<SollabexLightElement>(id);

            try
            {
                SollabexLightElement retVal = ReadSollabexLightElement(dbConnection, id);

                if(retVal != null)
                {
                    if(cachingEnabled)
                    {
                        cache.Put(retVal.Id, retVal);
                    }
                }

                return retVal;
            }
            finally
            {
                dbConnection?.Dispose();

            }
        }


        public Material GetMaterial(int id)
        {
            OleDbConnection dbConnection = null;

            if(!cache.Contains<Material>(id))
            {
                dbConnection = new OleDbConnection(ConnectionString);
            }
            else return cache.Retrieve<Material>(id);

            try
            {
                Material retVal = ReadMaterial(dbConnection, id);

                if(retVal != null)
                {
                    if(cachingEnabled)
                    {
                        cache.Put(retVal.Id, retVal);
                    }
                }

                return retVal;
            }
            finally
            {
                dbConnection?.Dispose();

            }
        }


        /// <summary>
        /// These three protected loaders follow the same sequence as the public ones, but only this
        /// class and derived classes can call them.
        /// </summary>
        protected AcousticBox GetAcousticBox(int id)
        {
            OleDbConnection dbConnection = null;

            if(!cache.Contains<AcousticBox>(id))
            {
                dbConnection = new OleDbConnection(ConnectionString);
            }
            else return cache.Retrieve<AcousticBox>(id);

            try
            {
                AcousticBox retVal = ReadAcousticBox(dbConnection, id);

                if(retVal != null)
                {
                    if(cachingEnabled)
                    {
                        cache.Put(retVal.Id, retVal);
                    }
                }

                return retVal;
            }
            finally
            {
                dbConnection?.Dispose();

            }
        }


        protected AnchorBody GetAnchorBody(int id)
        {
            OleDbConnection dbConnection = null;

            if(!cache.Contains<AnchorBody>(id))
            {
                dbConnection = new OleDbConnection(ConnectionString);
            }
            else return cache.Retrieve<AnchorBody>(id);

            try
            {
                AnchorBody retVal = ReadAnchorBody(dbConnection, id);

                if(retVal != null)
                {
                    if(cachingEnabled)
                    {
                        cache.Put(retVal.Id, retVal);
                    }
                }

                return retVal;
            }
            finally
            {
                dbConnection?.Dispose();

            }
        }


        protected EgcodubelSleeve GetEgcodubelSleeve(int id)
        {
            OleDbConnection dbConnection = null;

            if(!cache.Contains<EgcodubelSleeve>(id))
            {
                dbConnection = new OleDbConnection(ConnectionString);
            }
            else return cache.Retrieve<EgcodubelSleeve>(id);

            try
            {
                EgcodubelSleeve retVal = ReadEgcodubelSleeve(dbConnection, id);

                if(retVal != null)
                {
                    if(cachingEnabled)
                    {
                        cache.Put(retVal.Id, retVal);
                    }
                }

                return retVal;
            }
            finally
            {
                dbConnection?.Dispose();

            }
        }


        /// <summary>
        /// Expects a non-null connection and leaves it open on return; the caller owns it and
        /// disposes it, as GetAcousticBox does in its finally block.
        /// </summary>
        protected AcousticBox ReadAcousticBox(OleDbConnection dbConnection, int id)
        {
            AcousticBox retVal = null;

            // Only a Closed connection is opened, so a caller can pass one that is already open
            // and use it for several Read calls in a row.
            if(dbConnection.State == ConnectionState.Closed)
            {
                dbConnection.Open();
            }

            using (var  selectStatement = (OleDbCommand)dbConnection.CreateCommand())
            {
                selectStatement.CommandText = @"SELECT * FROM AcousticBox WHERE ID = @Id";
                // OLE DB binds parameters by position rather than by name, so this single value
                // fills the query's one placeholder even though the name's casing differs from the
                // SQL text.
                selectStatement.Parameters.AddWithValue("@ID", id);

                using (var reader = (OleDbDataReader)selectStatement.ExecuteReader())
                {
                    // Only the first row is read; with no matching row retVal stays null and the
                    // method returns null.
                    if (reader.Read())
                    {
                        retVal = new AcousticBox();

                        // NaN is passed as the fallback for this and every other double column, so
                        // an absent value appears as NaN, which compares unequal to everything
                        // including itself; test it with double.IsNaN. The column name here
                        // differs from the property name, as it does for
                        // SuspendedReinforcementDistance below.
                        retVal.MinSlabThicknessExcentric = DataRecordExtensions.GetDoubleOrNaN(reader, "MinSlabThicknessExc", double.NaN);
                        // With false as the fallback, an absent flag reads the same as a stored
                        // false.
                        retVal.AllowsUpliftForces = DataRecordExtensions.GetBoolOrDefault(reader, "AllowsUpliftForces", false);
                        retVal.BearingCapacityElastomer = DataRecordExtensions.GetDoubleOrNaN(reader, "BearingCapacityElastomer", double.NaN);
                        // -1 is the fallback for the id; GetAcousticBox puts the result into the
                        // cache under whatever value lands here.
                        retVal.Id = DataRecordExtensions.GetIntOrDefault(reader, "ID", -1);
                        retVal.MinDistance = DataRecordExtensions.GetDoubleOrNaN(reader, "MinDistance", double.NaN);
                        retVal.MinEdgeDistance = DataRecordExtensions.GetDoubleOrNaN(reader, "MinEdgeDistance", double.NaN);
                        retVal.MinSlabThickness = DataRecordExtensions.GetDoubleOrNaN(reader, "MinSlabThickness", double.NaN);
                        retVal.Length = DataRecordExtensions.GetDoubleOrNaN(reader, "Length", double.NaN);
                        // Called as an extension method, unlike the static calls around it, and
                        // with no explicit default passed.
                        retVal.Name = reader.GetStringOrDefault("Name");
                        retVal.SuspendedReinforcementDistance = DataRecordExtensions.GetDoubleOrNaN(reader, "SuspendedReinfDistance", double.NaN);
                        retVal.SupportLength = DataRecordExtensions.GetDoubleOrNaN(reader, "SupportLength", double.NaN);
                    }
                }
            }

            return retVal;
        }
    }
}
