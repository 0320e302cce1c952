/*
 * Backs an update-information dialog. The constructor asks AutoUpdateService once whether an
 * update exists and caches the answer. That answer is exposed as a read-only flag and also decides
 * whether the command that starts the update can run.
 */
using TelvoZo.Fensanor.Services;
using System.Windows.Input;

namespace TelvoZo.Fensanor.ViewModels
{
    public class UpdateInfoDialogViewModel: ViewModelBase
    {
        private bool _isUpdateAvailable;

        public UpdateInfoDialogViewModel()
        {
            // This is the only check, and no change notification is raised, so the flag and the
            // command's enablement stay fixed for the life of this instance.
            _isUpdateAvailable = AutoUpdateService.IsUpdateAvailable();
            StartAutoUpdateCommand = new RelayCommand(StartAutoUpdateCommandCommand, CanStartAutoUpdateCommand);
        }

        public bool IsUpdateAvailable
        {
            get
            {
                return _isUpdateAvailable;
            }

        }

        public ICommand StartAutoUpdateCommand { get; private set; }

        private bool CanStartAutoUpdateCommand(object o)
        {
            if (IsUpdateAvailable) return true;
            return false;
        }

        private void StartAutoUpdateCommandCommand(object o)
        {
            AutoUpdateService.StartAutoUpdate();
        }

    }
}
