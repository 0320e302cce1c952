/*
 * Splits one stored file path into its directory and file name with System.IO.Path for display,
 * and keeps the full path unchanged.
 */
using System.IO;

namespace TelvoZo.Fensanor.ViewModels
{
    public class RecentlyUsedFileViewModel : ViewModelBase
    {
        private readonly string _filePath;

        public RecentlyUsedFileViewModel(string filePath)
        {
            _filePath = filePath;
        }

        public string Directory
        {
            // Path.GetDirectoryName returns null for a root path or a null path.
            get { return Path.GetDirectoryName(_filePath); }
        }

        public string FileName
        {
            get { return Path.GetFileName(_filePath); }
        }

        public string FullPath
        {
            get { return _filePath; }
        }
    }
}
