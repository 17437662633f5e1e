// Stand-in for NAppUpdate.Framework's UpdateManager, which the package registry does not serve:
// checks the feed, downloads the newer files and puts them in the program's folder.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using NAppUpdate.Framework.Common;
using NAppUpdate.Framework.FeedReaders;
using NAppUpdate.Framework.Sources;

namespace NAppUpdate.Framework
{
    public class UpdateManager
    {
        private const string RestartedArgument = "/restarted";

        private readonly object _applying = new object();
        private IList<KeyValuePair<string, Version>> _updates = new List<KeyValuePair<string, Version>>();
        private string _tempFolder;

        public enum UpdateProcessState
        {
            NotChecked,
            Checked,
            Prepared,
            Applied,
            AfterRestart
        }

        public static UpdateManager Instance { get; } = new UpdateManager();

        public AppcastReader UpdateFeedReader { get; set; }

        public SimpleWebSource UpdateSource { get; set; }

        public UpdateProcessState State { get; private set; }

        public int UpdatesAvailable => _updates.Count;

        private static string ProgramPath => Assembly.GetEntryAssembly().Location;

        public void ReinstateIfRestarted()
        {
            // Detects a restart only by the argument it passes itself, where NAppUpdate restores
            // state its updater process saved.
            if (Environment.GetCommandLineArgs().Contains(RestartedArgument))
            {
                State = UpdateProcessState.AfterRestart;
            }
        }

        public void CheckForUpdates()
        {
            Version running = Assembly.GetEntryAssembly().GetName().Version;
            _updates = UpdateFeedReader.Read(UpdateSource.GetUpdatesFeed()).Where(update => update.Value > running).ToList();
            State = UpdateProcessState.Checked;
        }

        /// <summary>
        /// Returns nothing, unlike NAppUpdate's BeginPrepareUpdates, which returns an IAsyncResult;
        /// the result reaches only the callback.
        /// </summary>
        public void BeginPrepareUpdates(AsyncCallback callback, object state)
        {
            Task.Run(() =>
            {
                _tempFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                Directory.CreateDirectory(_tempFolder);
                foreach (var update in _updates)
                {
                    UpdateSource.GetData(update.Key, Path.Combine(_tempFolder, Path.GetFileName(update.Key)));
                }

                State = UpdateProcessState.Prepared;
            }).ContinueWith(preparation => callback(new UpdateProcessAsyncResult(preparation, state)));
        }

        public void ApplyUpdates() => ApplyUpdates(false);

        /// <summary>
        /// Replaces files in the program's folder directly, keeping ".old" copies, instead of
        /// through NAppUpdate's separate updater process.
        /// </summary>
        public void ApplyUpdates(bool relaunch)
        {
            lock (_applying)
            {
                if (State != UpdateProcessState.Prepared)
                {
                    return;
                }

                string programFolder = Path.GetDirectoryName(ProgramPath);
                foreach (var update in _updates)
                {
                    string target = Path.Combine(programFolder, Path.GetFileName(update.Key));
                    if (File.Exists(target))
                    {
                        File.Delete(target + ".old");
                        File.Move(target, target + ".old");
                    }

                    File.Copy(Path.Combine(_tempFolder, Path.GetFileName(update.Key)), target);
                }

                State = UpdateProcessState.Applied;
            }

            if (relaunch)
            {
                CleanUp();
                Process.Start(ProgramPath, RestartedArgument);
                Environment.Exit(0);
            }
        }

        public void CleanUp()
        {
            if (_tempFolder != null && Directory.Exists(_tempFolder))
            {
                Directory.Delete(_tempFolder, true);
            }
        }
    }
}
