using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Xml;

[assembly: InternalsVisibleTo("CommonUI.Test")]

namespace CommonUI.Helpers
{
    /// <summary>
    /// XML utility for checklist.
    /// </summary>
    public class CheckListXMLUtility
    {
        #region Fields

        /// <summary>
        /// Can see all XML ChildNodes inside the root.
        /// </summary>
        private readonly XmlDocument xmlDocument;

        /// <summary>
        /// XML template.
        /// </summary>
        private readonly string xmlTemplate;

        /// <summary>
        /// XML node.
        /// </summary>
        private List<XmlNode> xmlNodes;

        #endregion Fields

        #region Constructor and Initialisation

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckListXMLUtility"/> class.
        /// </summary>
        /// <param name="template"> The template. </param>
        internal CheckListXMLUtility(string template)
        {
            // With a null resolver, DTDs and external entities referenced by the template are not
            // fetched while loading.
            xmlDocument = new XmlDocument { XmlResolver = null };
            xmlTemplate = template;
            LoadTags();
        }

        /// <summary>
        /// Loads the tags.
        /// </summary>
        private void LoadTags()
        {
            // The template is parsed once, here. Malformed XML throws XmlException, which makes
            // the constructor fail.
            xmlDocument.LoadXml(xmlTemplate);
            xmlNodes = new List<XmlNode>();

            // Only the document's top-level children are kept, such as a declaration, comments and
            // the root element. Deeper nodes are reached by the recursive search.
            foreach (XmlNode node in xmlDocument.ChildNodes)
            {
                xmlNodes.Add(node);
            }
        }
        #endregion Constructor and Initialisation

        #region Public methods

        /// <summary>
        /// Gets the current version.
        /// </summary>
        /// <returns>the version.</returns>
        internal string GetCurrentVersion()
        {
            // Precondition: the first top-level node must be an element with a "version"
            // attribute. A leading XML declaration or comment, or a missing attribute, makes this
            // throw NullReferenceException.
            return xmlDocument.ChildNodes[0].Attributes["version"].Value;
        }

        /// <summary>
        /// Gets the checklist node.
        /// </summary>
        /// <returns> The XML node. </returns>
        internal XmlNode GetDefaultCheckListNode()
        {
            return xmlNodes[0];
        }

        /// <summary>
        /// Gets the item from XML.
        /// </summary>
        /// <param name="itemId"> The item id. </param>
        /// <returns> The xml node from an id. </returns>
        internal XmlNode GetItemFromXML(string itemId)
        {
            // Depth-first search in document order. With duplicate ids the first match wins, and
            // the result is null when no node has the id.
            foreach (XmlNode xmlNode in xmlNodes)
            {
                XmlNode foundedNode = GetXmlNode(xmlNode, itemId);

                if (foundedNode != null)
                {
                    return foundedNode;
                }
            }
            return null;
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Gets the XML node.
        /// </summary>
        /// <param name="root"> The root. </param>
        /// <param name="itemId"> The item id. </param>
        /// <returns> The associed node. </returns>
        private XmlNode GetXmlNode(XmlNode root, string itemId)
        {
            if (root != null)
            {
                // Non-element nodes such as text have null Attributes. The id comparison is
                // ordinal and case-sensitive.
                if (root.Attributes != null && root.Attributes["id"] != null)
                {
                    if (root.Attributes["id"].Value == itemId)
                    {
                        return root;
                    }
                }

                if (root.ChildNodes.Count > 0)
                {
                    foreach (XmlNode node in root.ChildNodes)
                    {
                        XmlNode foundedNode = GetXmlNode(node, itemId);

                        if (foundedNode != null)
                        {
                            return foundedNode;
                        }
                    }
                }
            }
            return null;
        }

        #endregion Private methods
    }
}
