using System;
using System.Xml.Linq;

namespace WeldeNor
{
    /// <summary>
    /// One entry of a beam report sent by a beamforming microphone (see CBeamReportCmd). Its content
    /// is kept as read: every attribute and child element is written back unchanged.
    /// </summary>
    public class CBeamReport : CBaseObject
    {
        /// <summary>
        /// The Constructor for the CBeamReport class
        /// </summary>
        public CBeamReport()
            : base()
        {
        }

        /// <summary>
        /// The copy constructor for the CBeamReport class. The kept content is shared, not copied.
        /// </summary>
        public CBeamReport(CBeamReport beamreport)
            : this()
        {
            SetValues(beamreport);
        }

        public override Constants.EDataType DataType
        {
            get { return Constants.EDataType.BeamReport; }
        }

        public override void SetValues(CBaseObject obj)
        {
            CBeamReport temp = obj as CBeamReport;
            if (temp == null)
            {
                return;
            }
            base.SetValues(temp);
            _UnknownAttributes.Clear();
            _UnknownAttributes.AddRange(temp._UnknownAttributes);
            _UnknownNodes.Clear();
            _UnknownNodes.AddRange(temp._UnknownNodes);
        }

        public override CBaseObject Clone()
        {
            return new CBeamReport(this);
        }

        /// <summary>
        /// Writes the element "BeamReport", or for example "BeamReport_BeamReport" when name is
        /// "BeamReport".
        /// </summary>
        public override bool ToXml(ref XElement rootNode, string name = "", uint index = 0)
        {
            if (rootNode == null)
            {
                return false;
            }
            bool ret;
            try
            {
                XElement thisNode = new XElement(string.IsNullOrEmpty(name) ? "BeamReport" : name + "_BeamReport");
                thisNode.SetAttributeValue("XmlArrayIndex", index);
                ret = base.ToXml(ref thisNode, "", 0);
                if (!ret)
                {
                    return ret;
                }
                foreach (XAttribute attrib in _UnknownAttributes)
                {
                    thisNode.SetAttributeValue(attrib.Name, attrib.Value);
                }
                foreach (XNode node in _UnknownNodes)
                {
                    thisNode.Add(node);
                }
                rootNode.Add(thisNode);
            }
            catch (ArgumentException)
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Every attribute and child element but the base data is kept as read.
        /// </summary>
        public override bool FromXml(XElement rootNode, string name = "", bool isCopy = false, bool sendNotifications = true)
        {
            Constants.InitPropertyTypeMapping();
            if (rootNode == null)
            {
                return false;
            }
            bool ret = true;
            _UnknownAttributes.Clear();
            _UnknownNodes.Clear();
            foreach (XAttribute attrib in rootNode.Attributes())
            {
                if (attrib.Name.LocalName != "XmlArrayIndex")
                {
                    _UnknownAttributes.Add(attrib);
                }
            }
            foreach (XElement node in rootNode.Elements())
            {
                if (node.Name.LocalName == "BaseObject" || node.Name.LocalName == "BaseObject_BaseObject")
                {
                    ret = base.FromXml(node, "", isCopy, sendNotifications);
                    if (!ret)
                    {
                        return ret;
                    }
                }
                else
                {
                    _UnknownNodes.Add(node);
                }
            }
            return ret;
        }
    }
}
