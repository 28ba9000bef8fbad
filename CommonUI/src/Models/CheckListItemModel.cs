using BusinessModels;
using BusinessModels.Interfaces;
using WeldeNor;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Xml;
using ViewModelSupport;

namespace CommonUI.Models
{
    /// <summary>
    /// Basic checklist data model implementation with a tree structure previously stored for rapid population 
    /// </summary>
    public class CheckListItemModel : SimpleViewModelBase
    {
        /// <summary>
        /// Basic constructor.
        /// </summary>
        public CheckListItemModel()
        {
        }

        /// <summary>
        /// Gets the Command consumer associated with this instance.
        /// </summary>
        internal ICommandConsumer CommandConsumer
        {
            // Always the shared BusinessManager; items hold no command consumer of their own.
            get { return BusinessManager.Manager; }
        }
        /// <summary>
        /// Gets or sets the check list item associated with this instance.
        /// </summary>
        internal CCheckListItem DataModel { get; set; }

        /// <summary>
        /// Gets the description text for the item.
        /// </summary>
        public string Name
        {
            get { return this.DataModel.Name; }
        }

        public string ItemID
        {
            get { return this.DataModel.ItemID; }
        }

        public bool IsToggleable { get; private set; }

        public string DescriptionTag { get; private set; }

        public uint NavTag { get; private set; }

        public CheckListItemModel Parent { get; private set; }

        public uint Stage { get; private set; }

        /// <summary>
        /// Gets or sets the state of the item; setting it sends the new state
        /// to the firmware. Null means the state is undetermined.
        /// </summary>
        public bool? ItemState
        {
            // Without a data model the state reads as false (byte 0).
            get { return this.ItemStateByteToBoolean(this.DataModel == null ? (byte)0 : this.DataModel.ItemState); }
            set
            {
                // Equal values send nothing. The setter only sends a command, so the value read
                // back changes only after the data model itself is updated.
                if (this.ItemState != value)
                {
                    this.SetItemStateValue(value);
                }
            }
        }

        private void SetItemStateValue(bool? value)
        {
            // Sends a new item that carries only the ID and state. The local DataModel is not
            // changed here.
            CSetValueObjectCmd cmd = new CSetValueObjectCmd()
            {
                ObjectData = new CCheckListItem()
                {
                    ItemID = this.ItemID,
                    ItemState = this.BooleanToItemStateByte(value)
                }
            };

            this.CommandConsumer.SendCommand(cmd);

        }

        /// <summary>
        /// 0 reads as false and 1 as true. Every other byte, for example 2, reads as undetermined
        /// (null).
        /// </summary>
        private bool? ItemStateByteToBoolean(byte state)
        {
            switch (state)
            {
                case 0:
                    {
                        return false;
                    }
                case 1:
                    {
                        return true;
                    }
                default:
                    {
                        return null;
                    }
            }
        }

        /// <summary>
        /// Inverse of ItemStateByteToBoolean. Null is sent as 2, which reads back as null.
        /// </summary>
        private byte BooleanToItemStateByte(bool? value)
        {
            if (value != null)
            {
                return (bool)value ? (byte)1 : (byte)0;
            }
            return 2;

        }
        
        /// <summary>
        /// Only the exact text "0" turns toggling off. Any other value, including an empty one,
        /// allows it.
        /// </summary>
        private bool CanToggle(string toggle)
        {
            if (toggle == "0")
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Gets the collection of child items for the parent instance.
        /// </summary>
        public IList<CheckListItemModel> Children { get; } = new List<CheckListItemModel>();

        /// <summary>
        /// Event registry of DataModel.PropertyChanged for events delegation on UI Thread
        /// </summary>
        /// <param name="sender">sender object</param>
        /// <param name="e">property changed event args</param>
        private void DataModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            this.RaisePropertyChanged(e.PropertyName);
        }
        /// <summary>
        /// Adds a new child to the collection of children for the instance,
        /// </summary>
        /// <param name="childItem">Instance of new model to be added as a child</param>
        /// <returns>True</returns>
        internal bool AddChild(CheckListItemModel childItem)
        {
            // Duplicate children are not checked, and the result is always true.
            this.Children.Add(childItem);
            return true;
        }

        #region Sets the underlying data model from the datamodel 
        /// <summary>
        /// Sets the underlying check list item data model and those of the matching children.
        /// </summary>
        /// <param name="dataModel">A <see cref="CCheckListItem"/> object.</param>
        public void SetDataModelObject(CCheckListItem dataModel)
        {
            // The handler moves from the old data model to the new one, so only the current model
            // raises notifications here.
            this.DataModel.PropertyChanged -= DataModel_PropertyChanged;
            this.DataModel = dataModel;
            this.DataModel.PropertyChanged += DataModel_PropertyChanged;
            if (this.DataModel.CheckListItem != null && this.DataModel.CheckListItem.Any())
            {
                // Children are matched by ItemID. Items with no matching child are skipped, and
                // when IDs repeat the first matching child is used.
                foreach (CCheckListItem item in this.DataModel.CheckListItem)
                {
                    CheckListItemModel model = this.Children.FirstOrDefault(x => x.ItemID == item.ItemID);
                    if (model != null)
                    {
                        model.SetDataModelObject(item);
                    }
                }
            }
        }
        #endregion Sets the underlying data model from the datamodel 

        #region Sets the XMLObject
        public void SetXmlObject(XmlNode node)
        {
            // A null node leaves every property unchanged.
            if (node != null)
            {
                // Each attribute read here, except stage, must be present. A missing one throws
                // NullReferenceException. Stage defaults to 0.
                this.DescriptionTag = node.Attributes["descriptionid"].Value;
                this.IsToggleable = this.CanToggle(node.Attributes["toggleallowed"].Value);
                // Parsed with the invariant culture. Non-numeric text throws FormatException, and
                // a state outside 0-255 throws OverflowException.
                this.NavTag = uint.Parse(node.Attributes["navtag"].Value, CultureInfo.InvariantCulture);
                this.Stage = uint.Parse(node.Attributes["stage"] == null ? "0" : node.Attributes["stage"].Value, CultureInfo.InvariantCulture);
                // The new data model is created without DataModel_PropertyChanged attached.
                this.DataModel = new CCheckListItem()
                {
                    Name = node.Attributes["name"].Value,
                    ItemID = node.Attributes["id"].Value,
                    ItemState = byte.Parse(node.Attributes["state"].Value, CultureInfo.InvariantCulture)
                };
            }
        }

        public void SetXmlObject(XmlNode node, CheckListItemModel parent)
        {
            // Parent is set before parsing, so it is set even when node is null.
            this.Parent = parent;
            this.SetXmlObject(node);
        }


        #endregion

        public override string ToString()
        {
            // A null state prints as an empty string. Children follow their parent one per line,
            // with no indentation by depth.
            string returnString = "Name = " + this.Name + " State = " + this.ItemState.ToString();
            foreach (var item in this.Children)
            {
                returnString += "\n" + item.ToString();
            }
            return returnString;
        }

        protected override void Dispose(bool disposing)
        {
            this.DataModel.PropertyChanged -= DataModel_PropertyChanged;
            base.Dispose(disposing);
        }
    }
}
