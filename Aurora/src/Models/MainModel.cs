using System;
using BusinessModels;
using Common;
using Common.Enumerations;
using Common.Helpers;
using WeldeNor;
using ViewModelSupport;

namespace Aurora.Models
{
    /// <summary>
    /// The program's project over BusinessManager: the project made offline or read from the
    /// connected device, where it is saved, and whether it changed since.
    /// </summary>
    public class MainModel : ViewModelBase
    {
        private ProjectModel projectModel;
        private bool isActiveProjectOnDisk;
        private bool isActiveProjectDirty;

        public MainModel()
        {
            ConnectionModel = new ConnectionModel();
            // Every command the kernel receives changes the project; offline these are the user's
            // own edits coming back.
            BusinessManager.Manager.CommandReceived += BusinessManager_CommandReceived;
        }

        public ConnectionModel ConnectionModel { get; }

        /// <summary>
        /// The open project, or null when none is open.
        /// </summary>
        public ProjectModel ProjectModel
        {
            get => projectModel;
            private set
            {
                projectModel = value;
                RaisePropertyChanged(nameof(ProjectModel));
            }
        }

        public bool IsActiveProjectOnDisk
        {
            get => isActiveProjectOnDisk;
            private set
            {
                isActiveProjectOnDisk = value;
                RaisePropertyChanged(nameof(IsActiveProjectOnDisk));
            }
        }

        public bool IsActiveProjectDirty
        {
            get => isActiveProjectDirty;
            private set
            {
                isActiveProjectDirty = value;
                RaisePropertyChanged(nameof(IsActiveProjectDirty));
            }
        }

        public EErrorCode SaveProject(string fileName)
        {
            EErrorCode result = BusinessManager.Manager.SaveProject(fileName, AdminUtils.GetMainExecutableVersion());
            if (result == EErrorCode.Success)
            {
                ProjectModel.FileName = fileName;
                IsActiveProjectDirty = false;
                IsActiveProjectOnDisk = true;
            }

            return result;
        }

        public EErrorCode SaveAsProject(string fileName)
        {
            return SaveProject(fileName);
        }

        public void CloseProject()
        {
            BusinessManager.Manager.CloseProject();
            ProjectModel = null;
            IsActiveProjectDirty = false;
            IsActiveProjectOnDisk = false;
        }

        /// <summary>
        /// Opens a project file of either product: a file holds its device type, and
        /// BusinessManager refuses a file of another type than the one asked for.
        /// </summary>
        public EErrorCode LoadProjectFromFile(string fileName)
        {
            if (BusinessManager.Manager.KrnlManager != null)
            {
                return EErrorCode.AlreadyReceived;
            }

            EErrorCode result = EErrorCode.Success;
            foreach (EDeviceTypes deviceType in new[] { EDeviceTypes.Kanab, EDeviceTypes.Timp })
            {
                result = BusinessManager.Manager.OpenProject(fileName, deviceType);
                if (result == EErrorCode.Success)
                {
                    ProjectModel = new ProjectModel(fileName);
                    IsActiveProjectDirty = false;
                    IsActiveProjectOnDisk = true;
                    break;
                }

                // A refused file leaves BusinessManager's kernel in place; it is dropped before
                // the next type is tried.
                BusinessManager.Manager.CloseProject();
            }

            return result;
        }

        public EErrorCode CreateNewOfflineProject(EProduct productType, string projectName)
        {
            if (BusinessManager.Manager.KrnlManager != null)
            {
                return EErrorCode.AlreadyReceived;
            }

            EErrorCode result = BusinessManager.Manager.CreateNewProject(
                productType == EProduct.CP2 ? EDeviceTypes.Timp : EDeviceTypes.Kanab,
                AdminUtils.GetMainExecutableVersion());
            if (result == EErrorCode.Success)
            {
                ProjectModel = new ProjectModel(projectName);
                IsActiveProjectDirty = false;
                IsActiveProjectOnDisk = false;
            }
            else
            {
                // As with open, a failed create leaves the kernel in place.
                BusinessManager.Manager.CloseProject();
            }

            return result;
        }

        /// <summary>
        /// The project read from the connected device; it is named after the device's project.
        /// </summary>
        public void PopulateOnlineProjectModel()
        {
            ProjectModel = new ProjectModel(BusinessManager.Manager.KrnlManager?.CurrentProjectName);
            IsActiveProjectDirty = false;
            IsActiveProjectOnDisk = false;
        }

        private void BusinessManager_CommandReceived(object sender, CommandReceivedEventArgs e)
        {
            if (ProjectModel != null && !BusinessManager.Manager.IsConnected() && !IsActiveProjectDirty)
            {
                IsActiveProjectDirty = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            BusinessManager.Manager.CommandReceived -= BusinessManager_CommandReceived;
            ConnectionModel.Dispose();
            base.Dispose(disposing);
        }
    }
}
