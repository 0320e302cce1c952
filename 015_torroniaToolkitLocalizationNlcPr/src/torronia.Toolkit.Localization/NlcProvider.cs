/*
 * Reads localized strings and binary values from a read-only SQLite database. The constructor
 * builds a connection string and loads metadata once. The Locale table becomes the list of
 * cultures and a map from each culture to its row ID. The ResourceKey table is split into string
 * and blob key maps by its type code. Localize turns a key and a culture into their two IDs
 * through those maps, then opens a fresh connection for that one call and fetches a single Value.
 * The first culture loaded becomes the current one.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace torronia.Toolkit.Localization
{
    public sealed class NlcLocalizationProvider : ILocalizationProvider
    {
        private readonly string mConnectionString;
        private List<CultureInfo> mCultures;
        private CultureInfo mCulture;
        private Dictionary<CultureInfo, int> mLocaleMap;
        private Dictionary<string, int> mStrings;
        private Dictionary<string, int> mBlobs;

        public NlcLocalizationProvider(string dbFile)
            : this(dbFile, null)
        {
        }

        public NlcLocalizationProvider(string dbFile, string dbPassword)
        {
            SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder();
            builder.DataSource = dbFile;
            builder.Version = 3;
            // Read-only with pooling off: every lookup opens and closes its own short-lived
            // connection.
            builder.ReadOnly = true;
            builder.Pooling = false;

            // A null or empty password leaves the Password property unset.
            if (!String.IsNullOrEmpty(dbPassword))
                builder.Password = dbPassword;

            mConnectionString = builder.ConnectionString;
            mCultures = new List<CultureInfo>();
            mLocaleMap = new Dictionary<CultureInfo, int>();
            mStrings = new Dictionary<string, int>();
            mBlobs = new Dictionary<string, int>();

            LoadMetadata();
        }

        public IEnumerable<CultureInfo> Cultures
        {
            get { return mCultures; }
        }

        public CultureInfo CurrentCulture
        {
            get
            {
                return mCulture;
            }
            set
            {
                // Only cultures read from the Locale table are accepted; anything else, including
                // null, throws and leaves the current culture unchanged.
                if (mCultures.Contains(value))
                    mCulture = value;
                else
                    throw new Exception();
            }
        }

        /// <summary>
        /// String keys are checked before blob keys, so a key listed under both types yields the
        /// string. The result is null when there is no current culture, the key is unknown, or no
        /// row or only a NULL value is found.
        /// </summary>
        public object Localize(string resourceKey)
        {
            if (mCulture != null && mLocaleMap.ContainsKey(mCulture))
            {
                if (mStrings.ContainsKey(resourceKey))
                    return GetStringResource(mStrings[resourceKey], mLocaleMap[mCulture]);
                else if (mBlobs.ContainsKey(resourceKey))
                    return GetBlobResource(mBlobs[resourceKey], mLocaleMap[mCulture]);
            }

            return null;
        }

        /// <summary>
        /// Uses the given culture without changing CurrentCulture. A null culture, an unloaded
        /// culture or an unknown key gives null.
        /// </summary>
        public object Localize(string resourceKey, CultureInfo culture)
        {
            if (culture != null)
            {
                if (mStrings.ContainsKey(resourceKey) && mLocaleMap.ContainsKey(culture))
                    return GetStringResource(mStrings[resourceKey], mLocaleMap[culture]);
                else if (mBlobs.ContainsKey(resourceKey) && mLocaleMap.ContainsKey(culture))
                    return GetBlobResource(mBlobs[resourceKey], mLocaleMap[culture]);
            }

            return null;
        }

        private void LoadMetadata()
        {
            // Clearing first makes the maps reflect only this load.
            mCultures.Clear();
            mLocaleMap.Clear();
            mStrings.Clear();
            mBlobs.Clear();

            using (SQLiteConnection connection = new SQLiteConnection(mConnectionString))
            {
                connection.Open();
                using (SQLiteCommand localeQuer = new SQLiteCommand("SELECT * FROM Locale", connection))
                {
                    using (SQLiteDataReader localeReader = localeQuer.ExecuteReader())
                    {
                        while (localeReader.Read())
                        {
                            // A NULL LCID comes back from GetInteger as -1, and the CultureInfo
                            // constructor rejects that with an exception.
                            CultureInfo culture = new CultureInfo(GetInteger(localeReader, "LCID"));

                            // The culture is added to the list before the map. A duplicate LCID
                            // makes the map's Add throw after the list already holds that culture,
                            // and construction fails.
                            mCultures.Add(culture);

                            //map our LCID to our ForeignKeyID in the DB
                            mLocaleMap.Add(culture, GetInteger(localeReader, "ID"));
                        }
                    }
                }

                using (SQLiteCommand resourceKeyQuery = new SQLiteCommand("SELECT * FROM ResourceKey", connection))
                {
                    using (SQLiteDataReader resourceKeyReader = resourceKeyQuery.ExecuteReader())
                    {
                        while (resourceKeyReader.Read())
                        {
                            int pkey = GetInteger(resourceKeyReader, "ID");
                            string skey = GetString(resourceKeyReader, "Key");
                            string stype = GetString(resourceKeyReader, "ResourceType");

                            // Only the codes "B" and "S" are kept; any other value, including a
                            // NULL read as an empty string, skips the row. A repeated key name
                            // within one type throws.
                            if (stype == "B")
                                mBlobs.Add(skey, pkey);
                            else if (stype == "S")
                                mStrings.Add(skey, pkey);
                        }
                    }
                }
            }

            // With an empty Locale table this stays null. Localize(string) then always returns
            // null, and the setter can accept no culture.
            mCulture = mCultures.FirstOrDefault();
        }

        /// <summary>
        /// Fetches the value by resource key ID and locale ID, for example key 7 and locale 2. Only
        /// the first matching row is read, and the raw column value is returned as an object, or
        /// null for no row or a NULL value.
        /// </summary>
        private object GetBlobResource(int key, int locale)
        {
            object o;
            using (SQLiteConnection connection = new SQLiteConnection(mConnectionString))
            {
                connection.Open();
                using (SQLiteCommand query = new SQLiteCommand("SELECT Value FROM BlobResource WHERE ResourceKeyID = @ResourceKeyID AND LocaleID = @LocaleID", connection))
                {
                    query.Parameters.AddWithValue("ResourceKeyID", key);
                    query.Parameters.AddWithValue("LocaleID", locale);
                    using (SQLiteDataReader reader = query.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            if (!reader.IsDBNull(0))
                                o = reader[0];
                            else
                                o = null;
                        }
                        else
                            o = null;
                    }
                }
            }

            return o;
        }

        /// <summary>
        /// Works the same way as GetBlobResource, but against the StringResource table.
        /// </summary>
        private object GetStringResource(int key, int locale)
        {
            object o;
            using (SQLiteConnection connection = new SQLiteConnection(mConnectionString))
            {
                connection.Open();
                using (SQLiteCommand query = new SQLiteCommand("SELECT Value FROM StringResource WHERE ResourceKeyID = @ResourceKeyID AND LocaleID = @LocaleID", connection))
                {
                    query.Parameters.AddWithValue("ResourceKeyID", key);
                    query.Parameters.AddWithValue("LocaleID", locale);
                    using (SQLiteDataReader reader = query.ExecuteReader())
                    {
                        if (reader.Read())
                        {
                            if (!reader.IsDBNull(0))
                                o = reader[0];
                            else
                                o = null;
                        }
                        else
                            o = null;
                    }
                }
            }

            return o;
        }

        #region Helper methods
        /// <summary>
        /// Finds the column by name; a NULL value returns -1 instead of throwing. For a Locale row
        /// whose ID is NULL, the culture is mapped to -1.
        /// </summary>
        static int GetInteger(object o, object s)
        {
            int ordinal = ((SQLiteDataReader)o).GetOrdinal((string)s);
            if (((SQLiteDataReader)o).IsDBNull(ordinal))
                return -1;
            return ((SQLiteDataReader)o).GetInt32(ordinal);
        }

        /// <summary>
        /// A NULL value returns an empty string, so the type checks in LoadMetadata see it as an
        /// unknown code.
        /// </summary>
        static string GetString(object o, object s)
        {
            int ordinal = ((SQLiteDataReader)o).GetOrdinal((string)s);
            if (((SQLiteDataReader)o).IsDBNull(ordinal))
                return string.Empty;

            return ((SQLiteDataReader)o).GetString(ordinal);
        }
        #endregion
    }
}
