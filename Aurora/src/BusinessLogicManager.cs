namespace Aurora
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Xml.Serialization;
    using BusinessModels;
    using Common;
    using Common.Enumerations;
    using Common.Helpers;
    using Common.Web;
    using DataModels;
    using WeldeNor;
    using ViewModelSupport;

    /// <summary>
    /// Class BusinessLogicManager.
    /// Implements the <see cref="ViewModelBase" />
    /// </summary>
    /// <seealso cref="ViewModelBase" />
    public class BusinessLogicManager : ViewModelBase
    {
        /// <summary>
        /// The lock object
        /// </summary>
        private static readonly object _LockObject = new object();

        /// <summary>
        /// The singleton instance
        /// </summary>
        private static volatile BusinessLogicManager _This = null;

        #region Public Events

        /// <summary>
        /// Relays BusinessManager progress on whatever thread BusinessManager raises it.
        /// </summary>
        public event ProgressEventHandler DevOpsProgressEvent;

        #endregion Public Events

        #region Constructors

        /// <summary>
        /// Prevents a default instance of the <see cref="BusinessLogicManager"/> class from being created.
        /// </summary>
        private BusinessLogicManager()
        {
            // The shared BusinessManager holds this handler until Dispose removes it.
            BusinessManager.Progress += BusinessManager_Progress;
            UpdateManager.UpdateDataDownloadCompleted += UpdateManager_UpdateDataDownloadCompleted;
        }

        #endregion Constructors

        /// <summary>
        /// Gets the singleton instance.
        /// </summary>
        /// <value>The singleton instance.</value>
        public static BusinessLogicManager BLManager
        {
            get
            {
                // Double-checked locking. The volatile field lets the unlocked read see a fully
                // built instance, and the lock makes sure only one instance is ever created.
                if (_This == null)
                {
                    lock (_LockObject)
                    {
                        if (_This == null)
                        {
                            _This = new BusinessLogicManager();
                        }
                    }
                }

                return _This;
            }
        }

        #region Public Properties

        public bool IsConnected => BusinessManager.IsConnected();

        public EProduct ActiveProduct
        {
            get
            {
                // Read from the kernel on every access. Any device type not listed, including
                // None, maps to Unknown.
                switch (BusinessManager.KrnlManager.CurrentDeviceType)
                {
                    case EDeviceTypes.Kanab:
                        return EProduct.Kanab;
                    case EDeviceTypes.Timp:
                        return EProduct.CP2;
                    case EDeviceTypes.None:
                    default:
                        return EProduct.Unknown;
                }
            }
        }
        #endregion Public Properties

        #region Private Properties

        /// <summary>
        /// Gets the business manager.
        /// </summary>
        /// <value>The business manager.</value>
        private static BusinessModels.BusinessManager BusinessManager => BusinessModels.BusinessManager.Manager;

        /// <summary>
        /// Gets the kernel manager.
        /// </summary>
        /// <value>The kernel manager.</value>
        private static BusinessModels.KernelManager KernelManager => BusinessManager.KrnlManager;

        /// <summary>
        /// Gets the update manager.
        /// </summary>
        /// <value>The update manager.</value>
        private static BusinessModels.UpdateManager UpdateManager => BusinessManager.UpdateManager;

        #endregion Private Properties

        #region Public Methods

        public void StartWebUpdates()
        {
            UpdateManager.StartUpdatesAsync();
        }

        public void SuspendWebUpdates()
        {
            UpdateManager.SuspendUpdates();
        }

        public void StartDeviceDiscovery()
        {
            BusinessManager.StartDiscoveringDevices(EDeviceTypes.All);
        }

        public void StopDeviceDiscovery()
        {
            BusinessManager.StopDiscoveringDevices(EDeviceTypes.All);
        }
        public void PauseDeviceDiscovery()
        {
            BusinessManager.PauseDiscovery();
        }

        /// <summary>
        /// Resume device discovery as console is free to do so.
        /// </summary>
        public void ResumeDeviceDiscovery()
        {
            BusinessManager.ResumeDiscovery();
        }

        #endregion Public Methods

        private void BusinessManager_Progress(object sender, ProgressEventArgs e)
        {
            // The null-conditional invoke reads the delegate once, so a last handler unsubscribing
            // mid-call cannot cause a null call.
            DevOpsProgressEvent?.Invoke(sender, e);
        }

        /// <summary>
        /// Keeps the update list the web update fetched as the local copy (updateinfo.xml in the
        /// software folder), which the firmware check of the products reads.
        /// </summary>
        private void UpdateManager_UpdateDataDownloadCompleted(object sender, EventArgs e)
        {
            string directory = AdminUtils.GetDefaultSoftwarePath();
            Directory.CreateDirectory(directory);
            using (FileStream stream = File.Create(Path.Combine(directory, ExConstants.LOCAL_UPDATE_FILE_NAME)))
            {
                new XmlSerializer(typeof(UpdateData)).Serialize(stream, UpdateManager.UpdateData);
            }
        }

        #region IDispose Implementation

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing">Indicates if dispose is really needed as its inovked from the destructor</param>
        protected override void Dispose(bool disposing)
        {
            // Unsubscribing lets the static BusinessManager stop referencing this instance.
            BusinessManager.Progress -= BusinessManager_Progress;
            UpdateManager.UpdateDataDownloadCompleted -= UpdateManager_UpdateDataDownloadCompleted;

            //Releases unmanaged and - optionally - managed resources.
            base.Dispose(disposing);
        }

        #endregion IDispose Implementation
    }
}
