/*
 * Loads entities from a Jet database file through OLE DB and keeps loaded objects in one cache
 * that every entity type shares, looked up by entity type and integer id. The list methods query a
 * table for its ID column. For each id they take the object from the cache when present, or
 * otherwise build it through a matching Read method on the same open connection and cache it if it
 * is non-null and caching is on. The single-item getters check the cache before creating any
 * connection, and the Find methods filter a full list in memory. Changing the database path or
 * turning caching off empties the cache, so objects read from one file are not returned for
 * another.
 */
namespace TelvoZo.Fensanor.Data
{
    using Caching;
    using DbReaderHelpers;
    using TelvoZo.Fensanor.Entities;
    using torronia.Toolkit.Collections;
    using System.Collections.Generic;
    using System.Data.OleDb;
    using System.Linq;

    public partial class FensanorRepository : ICountryRepository,
                                              IMaterialRepository,
                                              IDowelSystemElementRepository
    {
        /// <summary>
        /// When false, no loaded object is added to the cache, and the setter has already emptied
        /// it, so every read goes to the database.
        /// </summary>
        private bool cachingEnabled;

        /// <summary>
        /// Kept as given; it is written into the connection string only when it is not blank.
        /// </summary>
        private string dbPassword;

        private string databasePath;

        /// <summary>
        /// One cache holds every entity type: Contains and Retrieve name the type explicitly, and
        /// Put stores under the entity's own Id.
        /// </summary>
        private TypedCache<int> cache;

        public bool CachingEnabled
        {
            get
            {
                return this.cachingEnabled;
            }

            set
            {
                // Assigning the current value returns early, so setting false twice does not clear
                // the cache again.
                if (this.cachingEnabled == value)
                {
                    return;
                }

                this.cachingEnabled = value;
                // Turning caching off must empty the cache, because the getters consult it whether
                // or not caching is enabled and would otherwise keep serving old objects.
                if (!value)
                {
                    this.cache.Clear();
                }
            }
        }

        public string DataBasePath
        {
            get
            {
                return this.databasePath;
            }

            set
            {
                // Only a different string clears the cache; assigning the same path keeps
                // everything already loaded.
                if (this.databasePath != value)
                {
                    this.databasePath = value;
                    // Ids from the old file would otherwise match cached objects that came from
                    // that file.
                    this.cache.Clear();
                }
            }
        }

        public string DbPassword
        {
            get
            {
                return this.dbPassword;
            }

            set
            {
                // Unlike DataBasePath, a new password leaves the cache intact; it only changes
                // connection strings built afterwards.
                this.dbPassword = value;
            }
        }

        protected string ConnectionString
        {
            get
            {
                // With a blank path the connection is created with no connection string, and its
                // Open call throws instead of reaching a file.
                if (System.String.IsNullOrWhiteSpace(this.DataBasePath))
                {
                    return null;
                }

                var builder = new OleDbConnectionStringBuilder();
                // A blank or whitespace password adds no password entry, so the file is opened as
                // unprotected.
                if (!System.String.IsNullOrWhiteSpace(this.DbPassword))
                {
                    builder.Add("Jet OLEDB:Database Password", this.DbPassword);
                }

                // Fixes the Jet 4.0 OLE DB provider and points it at the configured file path.
                builder.Add("Provider", "Microsoft.Jet.OLEDB.4.0");
                builder.Add("Data Source", this.DataBasePath);

                return builder.ToString();
            }
        }

        /// <summary>
        /// Assigns the backing fields directly rather than through the property setters.
        /// </summary>
        public FensanorRepository(string dataBasePath, string dataBasePassword)
        {
            this.databasePath = dataBasePath;
            this.dbPassword = dataBasePassword;
            // Must exist before any setter runs, since both the DataBasePath and CachingEnabled
            // setters call Clear on it.
            this.cache = new TypedCache<int>();
            this.cachingEnabled = true;
        }

        /// <summary>
        /// Loads every element first (database ids plus cache or Read calls), then compiles the
        /// filter expression on each call and applies it in memory; ToList fixes the result so
        /// later enumeration does not query again.
        /// </summary>
        public IEnumerable<FensanorElement> FindFensanorElements(
            IFilterSpecification<FensanorElement> filter)
        {
            return this.GetAllFensanorElements().Where(filter.ToExpression().Compile()).ToList();
        }

        public IEnumerable<FensanorDndElement> FindFensanorDndElements(
            IFilterSpecification<FensanorDndElement> filter)
        {
            return this.GetAllFensanorDndElements().Where(filter.ToExpression().Compile()).ToList();
        }

        public IEnumerable<EgcodubelElement> FindEgcodubelElements(
            IFilterSpecification<EgcodubelElement> filter)
        {
            return this.GetAllEgcodubelElements().Where(filter.ToExpression().Compile()).ToList();
        }

        public IEnumerable<SollabexElement> FindSollabexElements(
            IFilterSpecification<SollabexElement> filter)
        {
            return this.GetAllSollabexElements().Where(filter.ToExpression().Compile()).ToList();
        }

        public IEnumerable<SollabexLightElement> FindSollabexLightElements(
            IFilterSpecification<SollabexLightElement> filter)
        {
            return this.GetAllSollabexLightElements().Where(filter.ToExpression().Compile()).ToList();
        }

        /// <summary>
        /// Returns one entry per row of the ConcreteClass table, in reader order, reusing cached
        /// objects where possible.
        /// </summary>
        public IEnumerable<ConcreteClass> GetAllConcreteClasses()
        {
            var concreteClases = new List<ConcreteClass>();

            // A single connection serves both the id query and every ReadConcreteClass call for
            // ids that are not cached.
            using (var conn = new OleDbConnection(this.ConnectionString))
            {
                conn.Open();

                using (var comm = conn.CreateCommand())
                {
                    comm.CommandText = "SELECT Id FROM ConcreteClass";

                    using (var reader = comm.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // A row whose ID is null yields -1, which then goes through the cache
                            // lookup and ReadConcreteClass like any other id.
                            var id = DataRecordExtensions.GetIntOrDefault(reader, "ID", -1);
                            // This check runs even with caching off; in that state nothing has
                            // been added, so it misses and the row is read from the database.
                            if (this.cache.Contains<ConcreteClass>(id))
                            {
                                concreteClases.Add(this.cache.Retrieve<ConcreteClass>(id));
                                continue;
                            }

                            // The id reader is still open on this connection while
                            // ReadConcreteClass uses it.
                            var concClass = this.ReadConcreteClass(conn, id);
                            // A null result is not cached, so an id that reads as null is queried
                            // again on every call.
                            if (concClass != null && this.cachingEnabled)
                            {
                                this.cache.Put(concClass.Id, concClass);
                            }

                            // Added even when null, so the list keeps one entry per row and may
                            // contain nulls.
                            concreteClases.Add(concClass);
                        }
                    }
                }
            }

            return concreteClases;
        }

        /// <summary>
        /// Same id-then-cache-or-read pattern as GetAllConcreteClasses, over the Country table.
        /// </summary>
        public IEnumerable<Country> GetAllCountries()
        {
            var countries = new List<Country>();

            using (var conn = new OleDbConnection(this.ConnectionString))
            {
                conn.Open();

                using (var comm = conn.CreateCommand())
                {
                    comm.CommandText = "SELECT Id FROM Country";

                    using (var reader = comm.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            // A null ID becomes -1 and is looked up as the id -1.
                            var id = DataRecordExtensions.GetIntOrDefault(reader, "ID", -1);
                            if (this.cache.Contains<Country>(id))
                            {
                                countries.Add(this.cache.Retrieve<Country>(id));
                                continue;
                            }

                            // Missing countries come back as null, are left out of the cache and
                            // still appear in the result.
                            var country = this.ReadCountry(conn, id);
                            if (country != null && this.cachingEnabled)
                            {
                                this.cache.Put(country.Id, country);
                            }

                            countries.Add(country);
                        }
                    }
                }
            }

            return countries;
        }

        /// <summary>
        /// Reads ids from the FensanorDnd table and resolves each through the cache or
        /// ReadFensanorDndElement.
        /// </summary>
        public IEnumerable<FensanorDndElement> GetAllFensanorDndElements()
        {
            var fensanorDndElements = new List<FensanorDndElement>();

            using (var conn = new OleDbConnection(this.ConnectionString))
            {
                conn.Open();

                using (var comm = conn.CreateCommand())
                {
                    comm.CommandText = "SELECT ID FROM FensanorDnd";

                    using (var reader = comm.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var id = DataRecordExtensions.GetIntOrDefault(reader, "ID", -1);
                            if (this.cache.Contains<FensanorDndElement>(id))
                            {
                                fensanorDndElements.Add(this.cache.Retrieve<FensanorDndElement>(id));
                                continue;
                            }

                            var dndElement = this.ReadFensanorDndElement(conn, id);
                            // Only non-null elements are cached, and only while caching is on.
                            if (dndElement != null && this.cachingEnabled)
                            {
                                this.cache.Put(dndElement.Id, dndElement);
                            }

                            fensanorDndElements.Add(dndElement);
                        }
                    }
                }
            }

            return fensanorDndElements;
        }

        /// <summary>
        /// Reads ids from the Fensanor table; each cache miss is built by ReadFensanorElement on
        /// this same connection.
        /// </summary>
        public IEnumerable<FensanorElement> GetAllFensanorElements()
        {
            var fensanorElements = new List<FensanorElement>();

            using (var conn = new OleDbConnection(this.ConnectionString))
            {
                conn.Open();

                using (var comm = conn.CreateCommand())
                {
                    comm.CommandText = "SELECT ID FROM Fensanor";

                    using (var reader = comm.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var id = DataRecordExtensions.GetIntOrDefault(reader, "ID", -1);
                            if (this.cache.Contains<FensanorElement>(id))
                            {
                                fensanorElements.Add(this.cache.Retrieve<FensanorElement>(id));
                                continue;
                            }

                            var egElement = this.ReadFensanorElement(conn, id);
                            if (egElement != null && this.cachingEnabled)
                            {
                                this.cache.Put(egElement.Id, egElement);
                            }

                            // Nulls are kept so the caller sees one entry per table row.
                            fensanorElements.Add(egElement);
                        }
                    }
                }
            }

            return fensanorElements;
        }

        /// <summary>
        /// Ids come from the Egcodubel_EgcodubelSleeve table, whose name differs from the entity
        /// type it yields.
        /// </summary>
        public IEnumerable<EgcodubelElement> GetAllEgcodubelElements()
        {
            var egcodubelElements = new List<EgcodubelElement>();

            using (var conn = new OleDbConnection(this.ConnectionString))
            {
                conn.Open();

                using (var comm = conn.CreateCommand())
                {
                    comm.CommandText = "SELECT ID FROM Egcodubel_EgcodubelSleeve";

                    using (var reader = comm.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var id = DataRecordExtensions.GetIntOrDefault(reader, "ID", -1);
                            if (this.cache.Contains<EgcodubelElement>(id))
                            {
                                egcodubelElements.Add(this.cache.Retrieve<EgcodubelElement>(id));
                                continue;
                            }

                            // The cache is keyed by EgcodubelElement, so an id that is cached
                            // under another entity type does not match here.
                            var egcElement = this.ReadEgcodubelElement(conn, id);
                            if (egcElement != null && this.cachingEnabled)
                            {
                                this.cache.Put(egcElement.Id, egcElement);
                            }

                            egcodubelElements.Add(egcElement);
                        }
                    }
                }
            }

            return egcodubelElements;
        }

        /// <summary>
        /// Reads ids from the Sollabex table, each resolved through the cache or
        /// ReadSollabexElement.
        /// </summary>
        public IEnumerable<SollabexElement> GetAllSollabexElements()
        {
            var sollabexElements = new List<SollabexElement>();

            using (var conn = new OleDbConnection(this.ConnectionString))
            {
                conn.Open();

                using (var comm = conn.CreateCommand())
                {
                    comm.CommandText = "SELECT ID FROM Sollabex";

                    using (var reader = comm.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var id = DataRecordExtensions.GetIntOrDefault(reader, "ID", -1);
                            if (this.cache.Contains<SollabexElement>(id))
                            {
                                sollabexElements.Add(this.cache.Retrieve<SollabexElement>(id));
                                continue;
                            }

                            // Built on the connection that still has the id reader open.
                            var egcElement = this.ReadSollabexElement(conn, id);
                            if (egcElement != null && this.cachingEnabled)
                            {
                                this.cache.Put(egcElement.Id, egcElement);
                            }

                            sollabexElements.Add(egcElement);
                        }
                    }
                }
            }

            return sollabexElements;
        }

        /// <summary>
        /// Reads ids from the SollabexLight table and resolves each through the cache or
        /// ReadSollabexLightElement.
        /// </summary>
        public IEnumerable<SollabexLightElement> GetAllSollabexLightElements()
        {
            var sollabexLightElements = new List<SollabexLightElement>();

            using (var conn = new OleDbConnection(this.ConnectionString))
            {
                conn.Open();

                using (var comm = conn.CreateCommand())
                {
                    comm.CommandText = "SELECT ID FROM SollabexLight";

                    using (var reader = comm.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var id = DataRecordExtensions.GetIntOrDefault(reader, "ID", -1);
                            if (this.cache.Contains<SollabexLightElement>(id))
                            {
                                sollabexLightElements.Add(this.cache.Retrieve<SollabexLightElement>(id));
                                continue;
                            }

                            var egcElement = this.ReadSollabexLightElement(conn, id);
                            if (egcElement != null && this.cachingEnabled)
                            {
                                // Cached under the entity's own Id, which later Contains calls for
                                // this type look up.
                                this.cache.Put(egcElement.Id, egcElement);
                            }

                            sollabexLightElements.Add(egcElement);
                        }
                    }
                }
            }

            return sollabexLightElements;
        }

        /// <summary>
        /// Reads ids from the Material table; Material objects share the cache with every other
        /// entity type, apart by type.
        /// </summary>
        public IEnumerable<Material> GetAllMaterials()
        {
            var materials = new List<Material>();

            using (var conn = new OleDbConnection(this.ConnectionString))
            {
                conn.Open();

                using (var comm = conn.CreateCommand())
                {
                    comm.CommandText = "SELECT Id FROM Material";

                    using (var reader = comm.ExecuteReader())
                    {
                        while (reader.Read())
                        {
                            var id = DataRecordExtensions.GetIntOrDefault(reader, "ID", -1);
                            if (this.cache.Contains<Material>(id))
                            {
                                materials.Add(this.cache.Retrieve<Material>(id));
                                continue;
                            }

                            // A cache miss is read through ReadMaterial on the open connection; a
                            // null result is not cached but is still added.
                            var material = this.ReadMaterial(conn, id);
                            if (material != null && this.cachingEnabled)
                            {
                                this.cache.Put(material.Id, material);
                            }

                            materials.Add(material);
                        }
                    }
                }
            }

            return materials;
        }

        /// <summary>
        /// A cache hit returns at once and creates no connection at all.
        /// </summary>
        public ConcreteClass GetConcreteClass(int id)
        {
            if (this.cache.Contains<ConcreteClass>(id))
            {
                return this.cache.Retrieve<ConcreteClass>(id);
            }

            // Unlike the list methods, this connection is handed to ReadConcreteClass as created,
            // without an Open call here; disposing it afterwards still releases it.
            using (var conn = new OleDbConnection(this.ConnectionString))
            {
                var concreteClass = this.ReadConcreteClass(conn, id);
                // Null is returned without caching, so asking again for the same missing id
                // queries the database again.
                if (concreteClass != null && this.cachingEnabled)
                {
                    this.cache.Put(concreteClass.Id, concreteClass);
                }

                return concreteClass;
            }
        }

        /// <summary>
        /// Same cache-first lookup as GetConcreteClass, for Country.
        /// </summary>
        public Country GetCountry(int id)
        {
            if (this.cache.Contains<Country>(id))
            {
                return this.cache.Retrieve<Country>(id);
            }

            using (var conn = new OleDbConnection(this.ConnectionString))
            {
                // The connection is passed to ReadCountry as created, without an Open call here.
                var country = this.ReadCountry(conn, id);
                if (country != null && this.cachingEnabled)
                {
                    this.cache.Put(country.Id, country);
                }

                return country;
            }
        }

        /// <summary>
        /// Cache-first lookup for FensanorDndElement; on a miss one connection is created for the
        /// read, and a non-null result is cached while caching is on.
        /// </summary>
        public FensanorDndElement GetFensanorDndElement(int id)
        {
            if (this.cache.Contains<FensanorDndElement>(id))
            {
                return this.cache.Retrieve<FensanorDndElement>(id);
            }

            using (var conn = new OleDbConnection(this.ConnectionString))
            {
                var egDndElement = this.ReadFensanorDndElement(conn, id);
                if (egDndElement != null && this.cachingEnabled)
                {
                    this.cache.Put(egDndElement.Id, egDndElement);
                }

                return egDndElement;
            }
        }
    }
}
