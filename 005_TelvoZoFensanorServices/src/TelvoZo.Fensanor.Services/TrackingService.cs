/*
 * Records application start, exit and calculation events as JSON lists in a per-user log file, and
 * later turns each stored session into a summary that it passes to SFLogin.CreateFensanor. Each
 * Log method builds a timestamped entry on a background task and appends it to SessionLog.dat
 * while holding the shared lock. Startup first renames any existing SessionLog.dat to the next
 * free SessionLog.N.dat, so each launch begins a fresh file. SendLogs, under the same lock, reads
 * the archived files and then the current one, builds one summary per file with GetRequest, and
 * deletes a file only when the call reports success.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using SalesforceCLI.Auth;
using Newtonsoft.Json;

namespace TelvoZo.Fensanor.Services
{
    public class TrackingService
    {
        private static readonly string kApplicationFolder;
        private static readonly string kLogFile;
        /// <summary>
        /// When this is null, SendLogs returns at once and the log files stay on disk, but events
        /// are still recorded.
        /// </summary>
        private string mActivationKey;
        /// <summary>
        /// Serializes every read-modify-write of the log files between the background logging tasks
        /// and SendLogs.
        /// </summary>
        private readonly object mLock;

        public TrackingService(string activationKey)
        {
            mLock = new object();
            mActivationKey = activationKey;
        }

        public void LogApplicationStartup()
        {
            // Returns immediately without waiting; calls made in quick succession run on pool
            // threads and are not guaranteed to append in call order.
            Task.Factory.StartNew(() =>
            {
                var log = new FensanorAction();
                log.Action = "start";
                var date = DateTime.Now;
                // Local time with its UTC offset, so DateTime.Parse in GetRequest can read it back
                // regardless of culture.
                log.Timestamp = date.ToString("yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture);

                lock (mLock)
                {
                    // Archiving before appending makes the start entry the first entry of a new
                    // SessionLog.dat.
                    this.ArchiveLog();
                    this.AppendLog(log);
                }
            });
        }

        public void LogApplicationExit()
        {
            Task.Factory.StartNew(() =>
            {
                var log = new FensanorAction();
                log.Action = "exit";
                var date = DateTime.Now;
                log.Timestamp = date.ToString("yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture);

                lock (mLock)
                {
                    this.AppendLog(log);
                }
            });
        }

        public void LogCalculation()
        {
            Task.Factory.StartNew(() =>
            {
                var log = new FensanorAction();
                log.Action = "calculation";
                var date = DateTime.Now;
                log.Timestamp = date.ToString("yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture);

                lock (mLock)
                {
                    this.AppendLog(log);
                }
            });
        }

        public void SendLogsAsync()
        {
            var worker = new Thread(this.SendLogs);
            worker.Start();
        }

        public void SendLogs()
        {
            lock (mLock)
            {
                if (mActivationKey == null)
                    return;

                // Archived sessions come first and the current file last, so a running session is
                // also sent and, on success, deleted.
                var logs = Directory.GetFiles(kApplicationFolder, "SessionLog.*.dat").ToList();
                logs.Add(kLogFile);

                foreach (var fileName in logs)
                {
                    var data = this.LoadSessionData(fileName);
                    // Missing, unreadable or empty files are skipped and left in place.
                    if (data != null && data.Count > 0)
                    {
                        var settings = new JsonSerializerSettings();
                        settings.Formatting = Formatting.Indented;
                        settings.NullValueHandling = NullValueHandling.Ignore;

                        // Newtonsoft honours the DataMember names, so the JSON uses the __c
                        // property names in their Order.
                        var content = JsonConvert.SerializeObject(this.GetRequest(data), settings);

                        try
                        {
                            var repository = new SFLogin();
                            var processed = repository.CreateFensanor(content);

                            // Any failure or exception keeps the file, so it is retried on the
                            // next send.
                            if (processed.Result)
                                File.Delete(fileName);

                        }
                        catch 
                        {

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Picks the lowest unused number: with SessionLog.1.dat deleted after sending and
        /// SessionLog.2.dat still present, the current file becomes SessionLog.1.dat.
        /// </summary>
        private void ArchiveLog()
        {
            if (File.Exists(kLogFile))
            {
                var number = 1;
                while (File.Exists(Path.Combine(kApplicationFolder, String.Format("SessionLog.{0}.dat", number))))
                {
                    number++;
                }
                File.Move(kLogFile, Path.Combine(kApplicationFolder, String.Format("SessionLog.{0}.dat", number)));
            }
        }

        /// <summary>
        /// Rewrites the whole file on every call, loading the list, adding one entry and
        /// overwriting, so the cost grows with the session's length.
        /// </summary>
        private void AppendLog(FensanorAction x)
        {
            if (!Directory.Exists(kApplicationFolder))
            {
                Directory.CreateDirectory(kApplicationFolder);
            }

            var data = this.LoadSessionData(kLogFile);
            // An unreadable file also yields null, so its old contents are replaced by a list
            // holding only the new entry.
            if (data == null)
                data = new List<FensanorAction>();
            data.Add(x);

            try
            {
                var settings = new JsonSerializer();
                settings.Formatting = Formatting.Indented;
                settings.NullValueHandling = NullValueHandling.Ignore;
                using (var streamWriter = new StreamWriter(kLogFile, false))
                using (var jsonTextWriter = new JsonTextWriter(streamWriter))
                {
                    settings.Serialize(jsonTextWriter, data);
                }
            }
            catch 
            {

            }
        }

        /// <summary>
        /// Returns null rather than throwing when the file is missing or does not parse as a list.
        /// </summary>
        private List<FensanorAction> LoadSessionData(string fileName)
        {
            List<FensanorAction> data = null;

            try
            {
                var serializer = new JsonSerializer() { NullValueHandling = NullValueHandling.Ignore };

                using (var streamReader = new StreamReader(fileName, false))
                using (var jsonTextReader = new JsonTextReader(streamReader))
                {
                    data = serializer.Deserialize<List<FensanorAction>>(jsonTextReader);
                }
            }
            catch 
            {

            }

            return data;
        }

        /// <summary>
        /// Start is the first "start" entry, or the first entry if there is none; end is the first
        /// "exit" entry, or the last entry. With only calculation entries at 10:00 and 10:30, the
        /// usage period is 30 minutes.
        /// </summary>
        private FensanorSummary GetRequest(List<FensanorAction> data)
        {
            var start = data.FirstOrDefault(x => x.Action == "start");
            if (start == null)
                start = data.FirstOrDefault();

            var end = data.FirstOrDefault(x => x.Action == "exit");
            if (end == null)
                end = data.LastOrDefault();

            if (Equals(start, null) || Equals(end, null))
                return null;

            // LastCatalog comes from the latest calculation entry and is null when there is none.
            var catalog = data.LastOrDefault(x => x.Action == "calculation");

            var dateStart = DateTime.Parse(start.Timestamp);
            var dateEnd = DateTime.Parse(end.Timestamp);
            var timeDiff = dateEnd - dateStart;

            var result = new FensanorSummary();
            result.Application = "Fensanor";
            result.AppVersion = Assembly.GetEntryAssembly().GetName().Version.ToString(3);
            result.AppExit = DateTime.Parse(end.Timestamp).ToString("yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture);
            result.AppStart = DateTime.Parse(start.Timestamp).ToString("yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture);
            result.Calculations = data.Count(x => x.Action == "calculation");
            // Time the summary is built, not a time from the session.
            result.Date = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz", CultureInfo.InvariantCulture);
            result.LastCatalog = catalog == null ? null : catalog.Catalog;
            // Convert.ToInt32 rounds halves to even: 29.5 minutes gives 30 and 30.5 gives 30.
            result.UsagePeriod = Convert.ToInt32(timeDiff.TotalMinutes);
            result.RegCode = mActivationKey;
            return result;
        }

        /// <summary>
        /// One stored log entry. With null values ignored, an entry whose Catalog is unset is
        /// written without a catalog property.
        /// </summary>
        [DataContract]
        private class FensanorAction
        {
            [DataMember(Name = "action", Order = 2)]
            public string Action { get; set; }
            [DataMember(Name = "catalog", Order = 3)]
            public string Catalog { get; set; }
            [DataMember(Name = "datetime", Order = 1)]
            public string Timestamp { get; set; }
        }

        /// <summary>
        /// Summary sent per log file; the attribute names and Order fix the JSON from Date__c first
        /// to RegCode__c last.
        /// </summary>
        [DataContract]
        private class FensanorSummary
        {
            [DataMember(Name = "Application__c", Order = 2)]
            public string Application { get; set; }
            [DataMember(Name = "AppVersion__c", Order = 3)]
            public string AppVersion { get; set; }
            [DataMember(Name = "AppExit__c", Order = 5)]
            public string AppExit { get; set; }
            [DataMember(Name = "AppStart__c", Order = 4)]
            public string AppStart { get; set; }
            [DataMember(Name = "Calculations__c", Order = 7)]
            public int Calculations { get; set; }
            [DataMember(Name = "Date__c", Order = 1)]
            public string Date { get; set; }
            [DataMember(Name = "LastCatalog__c", Order = 8)]
            public string LastCatalog { get; set; }
            [DataMember(Name = "RegCode__c", Order = 9)]
            public string RegCode { get; set; }
            [DataMember(Name = "UsagePeriod__c", Order = 6)]
            public int UsagePeriod { get; set; }
        }

        /// <summary>
        /// Runs before any instance exists, so every path used by the instance methods is already
        /// set.
        /// </summary>
        static TrackingService()
        {
            var data = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            kApplicationFolder = Path.Combine(data, "TelvoZo", "Fensanor", "logs");
            kLogFile = Path.Combine(kApplicationFolder, "SessionLog.dat");
        }
    }
}
