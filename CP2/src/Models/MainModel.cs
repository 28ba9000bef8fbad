/*
 * Exposes the connection status and current project name from the shared BusinessManager, and
 * lazily builds the devices project model that the test-data methods fill. Property edits go to
 * the history manager as SetViewAction bundles.
 */
using BusinessModels;
using CommonUI.Helpers;
using DataModels;
using Common.Helpers;
using System.Windows;

namespace CP2.Models
{
    public class MainModel : ViewModelSupport.ViewModelBase
    {
        #region Fields

        CP2DevicesProjectModel devicesProjectModel;

        #endregion

        #region Construction

        public MainModel()
        {
        }

        #endregion

        #region Properties

        public static bool IsDeviceConnected => BusinessManager.Manager.IsConnected();

        public static string ProjectName => BusinessManager.Manager.KrnlManager.CurrentProjectName;

        public CP2DevicesProjectModel DevicesProjectModel
        {
            get
            {
                // The model is created on first read, so InitVarietyData and InitMaxTestData never
                // act on null, and later reads return the same instance.
                if (devicesProjectModel == null)
                {
                    devicesProjectModel = new CP2DevicesProjectModel();
                }
                return devicesProjectModel;
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// The bundle carries the SetViewAction type plus the parent object, property name and
        /// value in that order, and the result is whatever RecordAction returns.
        /// </summary>
        internal static bool RecordChange(object parentObject, string propertyName, object value)
        {
           return  BusinessManager.Manager.HistoryManager.RecordAction(
                new ActionBundle(
                    typeof(SetViewAction),
                    new object[]
                    {
                        parentObject, propertyName, value
                    }
                    )
                );
        }

        #endregion

        #region Private Methods

        internal void InitVarietyData()
        {
            DevicesProjectModel.TestAllocateAllCP2Types();
        }
        internal void InitMaxTestData()
        {
            DevicesProjectModel.TestAllocateMax();
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
        #endregion


    }
}
