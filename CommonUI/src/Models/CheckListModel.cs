namespace CommonUI.Models
{
    using System.Collections.Generic;
    using System.Linq;
    using ViewModelSupport;
    using System.Xml;
    using WeldeNor;
    using System;

    using System.IO;
    using BusinessModels;
    using Common;
    using System.Reflection;

    using CommonUI.Helpers;
    using BusinessModels.Interfaces;

    /// <summary>
    /// Model for Check List Items
    /// </summary>
    public class CheckListModel : ViewModelBase
    {
        /// <summary>
        /// List of all root check list item models
        /// </summary>
        private IList<CheckListItemModel> checkListItemModels;

        /// <summary>
        /// Subscribes to backend checklist changes for the lifetime of this model. Dispose removes
        /// the handler, so an undisposed instance stays reachable from the kernel manager.
        /// </summary>
        public CheckListModel()
        {
            KernelMgr.CheckListChangedEvent += KernelMgr_CheckListChangedEvent;

        }

        /// <summary>
        /// Sends a command to the project backend
        /// </summary>
        internal ICommandConsumer CommandConsumer
        {
            // Resolved on every access, so commands always go to the current
            // BusinessManager.Manager.
            get { return BusinessManager.Manager; }
        }

        /// <summary>
        /// Kernel Manager instance
        /// </summary>
        private KernelManager KernelMgr
        {
            get { return BusinessManager.Manager.KrnlManager; }
        }

        /// <summary>
        /// Root CCheckList model provided by the backend
        /// </summary>
        private CCheckList DataModel
        {
            get
            {
                // Read from the backend on every access rather than cached, so Version and the
                // merge loops always see the current project checklist.
                return KernelMgr.GetProjectChecklist();
            }
        }

        /// <summary>
        /// Helps get a specific CheckListItemModel based on the ItemID
        /// </summary>
        /// <param name="itemID"></param>
        /// <returns></returns>
        public CheckListItemModel this[string itemID]
        {
            get
            {
                return GetItemBasedOnId(itemID);
            }
        }

        /// <summary>
        /// Helper that parses the XML
        /// </summary>
        private CheckListXMLUtility XMLUtility
        {
            get; set;
        }

        /// <summary>
        /// Version of the checklist 
        /// </summary>
        public string Version
        {
            // An empty or null value here is what InitCheckList treats as no checklist stored in
            // the project yet.
            get { return DataModel.Version; }
          
        }

        /// <summary>
        /// Returns all root CheckListItemModel's within the checklist
        /// </summary>
        public IList<CheckListItemModel> CheckListItemModels
        {
            get
            {   
                // Until InitCheckList runs, each call hands out a new empty list, so anything
                // added to it is not kept.
                return checkListItemModels ?? new List<CheckListItemModel>();
            }  
        }

        /// <summary>
        /// Initializes a default checklist
        /// </summary>
        public void InitCheckList()
        {
            // Parse the xml and create the checklist model.
            string baseDirectory = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            // The template path is relative to the executing assembly's folder, so the XML file
            // must ship beside it under this subfolder. A missing file makes File.ReadAllText
            // throw before any model is built.
            string xmlPath = Path.Combine(baseDirectory, "Helpers\\Checklist\\Data\\ConvergePro-CheckListTemplate.xml");

            // Parse the checklist template xml
            XMLUtility = new CheckListXMLUtility(File.ReadAllText(xmlPath));

            // Get the root checklist node and set Version
            var checkListDataModel = new CCheckList
            {
                Version = XMLUtility.GetCurrentVersion()
            };

            // Holds all root CheckListItems
            CCheckListItem[] rootCheckListItemArray = new CCheckListItem[] { };

            // List that holds all the CheckListItems in the xml based on the highest common ancestor
            // The backend doesn't have a root node for all checklist items 
            checkListItemModels = new List<CheckListItemModel>();

            // Models each root check list item

            foreach (XmlNode checkListItemNodes in XMLUtility.GetDefaultCheckListNode().ChildNodes)
            {

                // Turns the xml to CheckListItemModel and creates it data model 
                CheckListItemModel rootItemModel = XmlNodeToCheckListModel(checkListItemNodes);

                // Holds all the child checklist item data models
                CCheckListItem[] childCheckListItemArray = new CCheckListItem[] { };

                // Children checklist items
                foreach (XmlNode checkListChildNodes in checkListItemNodes.ChildNodes)
                {
                    // Each child gets its root as parent so it can refer back to the item it
                    // belongs to.
                    var childItemModel = XmlNodeToCheckListModel(checkListChildNodes, rootItemModel);

                    // Push the child to its parent
                    rootItemModel.AddChild(childItemModel);

                    // The backend data model takes a plain array, so it grows by one per child.
                    // Three children end as a length-3 array, and a root with no children keeps an
                    // empty array rather than null.
                    Array.Resize<CCheckListItem>(ref childCheckListItemArray, childCheckListItemArray.Length + 1);
                    childCheckListItemArray[childCheckListItemArray.Length - 1] = childItemModel.DataModel;
                }

                // The root data model holds the same child data objects the view models wrap.
                // Edits made through a child view model therefore land in the tree that is sent to
                // the backend.
                rootItemModel.DataModel.CheckListItem = childCheckListItemArray;

                Array.Resize<CCheckListItem>(ref rootCheckListItemArray, rootCheckListItemArray.Length + 1);
                rootCheckListItemArray[rootCheckListItemArray.Length - 1] = rootItemModel.DataModel;
                rootCheckListItemArray[rootCheckListItemArray.Length - 1].CheckListItem = childCheckListItemArray;


                // Add root checklist item
                checkListItemModels.Add(rootItemModel);
            } // End of xml parsing

            // Only roots are listed here. Children stay reachable through each root's own
            // CheckListItem array.
            checkListDataModel.CheckListItem = rootCheckListItemArray;          

            // Check if theres data already in the backend
            if (string.IsNullOrEmpty(DataModel.Version))
            {
                // No data means set the new model we created to the backend                                             
                // Set the object             
                CSetValueObjectCmd serializeCmd = new CSetValueObjectCmd
                {
                    ObjectData = checkListDataModel,
                };

                // The freshly built template becomes the project checklist. The view models
                // already wrap this data, so nothing is merged back.
                CommandConsumer.SendCommand(serializeCmd);

            }
            else
            {   
                // Otherwise we already have a valid checklist data model from the backend            
                // Loop over each checklist item in our template
                foreach (var checkListDataItemModel in DataModel.CheckListItem)
                {
                    // Loads it to our existing data item
                    CheckListItemModel checkListModelItem = GetItemBasedOnId(checkListDataItemModel.ItemID);

                    // Make sure it's not null before we try to set it
                    checkListModelItem?.SetDataModelObject(checkListDataItemModel);

                } // End of loop rootCheckListItems

                // Backend roots are matched to template models by ItemID anywhere in the tree.
                // Backend items whose ID is not in the template are skipped by the null check.
                RaisePropertyChanged(nameof(CheckListItemModels));

            } // End of check if Data Model Exists

        } // End of InitCheckList

        /// <summary>
        /// Loads the data model from the backend into the view 
        /// </summary>
        /// <param name="checkListDataModel"></param>
        private void SetDataModelObject(CCheckList checkListDataModel)
        {
            // A null data model throws NotSupportedException. The change handler only calls this
            // with a non-null CCheckList.
            if (checkListDataModel != null)
            {
                // We already have a valid checklist from the backend            
                // Loop over each checklist item in our template
                foreach (var checkListDataItemModel in DataModel.CheckListItem)
                {
                    // Loads it to our existing data item
                    CheckListItemModel checkListModelItem = GetItemBasedOnId(checkListDataItemModel.ItemID);
       
                    // Make sure it's not null before we try to set it
                    checkListModelItem?.SetDataModelObject(checkListDataItemModel);

                } // End of loop rootCheckListItems

                RaisePropertyChanged(nameof(CheckListItemModels));

            }
            else
            {
                throw new NotSupportedException("Null checklist data model received");
            }

        } // End of SetDataModelObject

        /// <summary>
        /// Helper method that returns an object if it exists based on the id
        /// </summary>
        /// <param name="itemID"></param>
        /// <returns></returns>
        private CheckListItemModel GetItemBasedOnId(string itemID)
        {
            // Depth-first search from the roots in template order. The first model with a matching
            // ItemID wins, so a duplicate ID resolves to its earliest occurrence. Returns null
            // when nothing matches.
            return GetItemBasedOnId(itemID, CheckListItemModels);
        }

        /// <summary>
        /// Recursive helper method that finds the object if it exists based on the id
        /// </summary>
        /// <param name="itemID"></param>
        /// <param name="listObjects"></param>
        /// <returns></returns>
        private CheckListItemModel GetItemBasedOnId(string itemID, IList<CheckListItemModel> listObjects)
        {
            // Each root is compared before its subtree is searched, then the search moves to the
            // next root.
            foreach (var root in listObjects)
            {
                // Check if this is what we're looking for
                if (root.ItemID == itemID)
                {
                    return root;
                }

                // Loop through children to find it
                foreach (var child in root.Children)
                {
                    // Recursion continue search through all children
                    var itemID_val = GetItemBasedOnId(itemID, child);

                    if (itemID_val != null)
                    {
                        return itemID_val;
                    }

                } // End of loop through children

            } // End of loop through list of objects

            // Nothing was found
            return null;

        } // End of GetItemBasedOnId

        /// <summary>
        /// Recursive helper method that finds the object if it exists based on the id
        /// </summary>
        /// <param name="itemID"></param>
        /// <param name="getObject"></param>
        /// <returns></returns>
        private CheckListItemModel GetItemBasedOnId(string itemID, CheckListItemModel getObject)
        {
            // Its possible the item is the root node
            if (getObject.ItemID == itemID)
            {
                return getObject;
            }

            // Go through children
            foreach (var child in getObject.Children)
            {
                // Recursion continue search through all children
                var itemID_val = GetItemBasedOnId(itemID, child);

                if (itemID_val != null)
                {
                    return itemID_val;
                }

            } // End of loop through children

            // Nothing found
            return null;

        } // End of GetItemBasedOnId

        /// <summary>
        /// Helper to parse the checklist items into their view and data models
        /// </summary>
        /// <param name="checkListItemNode"></param>
        /// <returns></returns>
        private CheckListItemModel XmlNodeToCheckListModel(XmlNode checkListItemNode)
        {
            // Create model and pass in the node
            var model = new CheckListItemModel();
            model.SetXmlObject(checkListItemNode);

            return model;

        } // End of XmlNodeToCheckListModel

        /// <summary>
        /// Helper to parse the checklist items into their view and data models
        /// </summary>
        /// <param name="checkListItemNode"></param>
        /// <returns></returns>
        private CheckListItemModel XmlNodeToCheckListModel(XmlNode checkListItemNode, CheckListItemModel parentModel)
        {
            // Create model and pass in the node
            var model = new CheckListItemModel();
            model.SetXmlObject(checkListItemNode, parentModel);

            return model;

        } // End of XmlNodeToCheckListModel

        /// <summary>
        /// Handles checklist changes that might happen from other sources 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void KernelMgr_CheckListChangedEvent(object sender, EventArgs e)
        {
            // Events whose sender is null or not a CCheckList are ignored.
            if(sender is CCheckList checkList)
            {
                SetDataModelObject(checkList);
            }
           
        } // End of KernelMgr_CheckListChangedEvent

        /// <summary>
        /// Unsubscribes from events
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Unhooks before base disposal so the kernel manager no longer holds or calls this
            // instance. CP2 exits after its project has closed, when there is no kernel manager.
            if (KernelMgr != null)
            {
                KernelMgr.CheckListChangedEvent -= KernelMgr_CheckListChangedEvent;
            }
            base.Dispose(disposing);
        }

    } // End of CheckListModel class

} // End of CommonUI.Models namespace
