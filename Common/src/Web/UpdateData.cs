/*
 * Maps an update manifest XML document onto objects for XmlSerializer. The root element holds a
 * Products element and a Files element, each with repeated children and a Description attribute.
 * Product adds value equality on ID and Name, so products can be compared or used as dictionary
 * keys. FileData, Item, Description and AdditionalInfoUrl map further elements, with Description
 * wrapping repeated Item children.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Common.Web
{
    [XmlRoot(ElementName = "Files")]
    [System.Serializable]
    public class Files
    {
        /// <summary>
        /// Each repeated File child becomes one list entry, with no wrapping element around them.
        /// </summary>
        [XmlElement(ElementName = "File")]
        public List<WebFile> File { get; set; }
        [XmlAttribute(AttributeName = "Description")]
        public string Description { get; set; }
    }

    [XmlRoot(ElementName = "Product")]
    public class Product
    {
        [XmlAttribute(AttributeName = "ID")]
        public string ID { get; set; }
        [XmlAttribute(AttributeName = "Name")]
        public string Name { get; set; }

        public override bool Equals(object obj)
        {
            // Both ID and Name must match by ordinal comparison, and two null values count as
            // equal. A null or non-Product argument gives false.
            Product product = obj as Product;
            if (product != null && product.ID == this.ID && product.Name == this.Name)
            {
                return true;
            }
            return false;
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Null fields count as 0, so the result agrees with Equals. Unchecked lets the
                // multiplication by 397 wrap on overflow even in a checked build.
                return ((ID != null ? ID.GetHashCode() : 0) * 397) ^ (Name != null ? Name.GetHashCode() : 0);
            }
        }
    }

    [XmlRoot(ElementName = "Products")]
    public class Products
    {
        [XmlElement(ElementName = "Product")]
        public List<Product> Product { get; set; }
        [XmlAttribute(AttributeName = "Description")]
        public string Description { get; set; }
    }

    [XmlRoot(ElementName = "root")]
    public class UpdateData
    {
        [XmlElement(ElementName = "Products")]
        public Products Products { get; set; }
        [XmlElement(ElementName = "Files")]
        public Files Files { get; set; }
        /// <summary>
        /// This targets the reserved xmlns namespace, where namespace declaration attributes such
        /// as xmlns:xsi sit.
        /// </summary>
        [XmlAttribute(AttributeName = "xsi", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Xsi { get; set; }
        [XmlAttribute(AttributeName = "xsd", Namespace = "http://www.w3.org/2000/xmlns/")]
        public string Xsd { get; set; }
    }

    [XmlRoot(ElementName = "FileData")]
    public class FileData
    {
        /// <summary>
        /// A value that is not numeric or falls outside the int range makes deserialization fail.
        /// </summary>
        [XmlAttribute(AttributeName = "FileSize")]
        public int FileSize { get; set; }
        [XmlAttribute(AttributeName = "MD5")]
        public string MD5 { get; set; }
        /// <summary>
        /// Dates are kept as raw strings, and no format is enforced.
        /// </summary>
        [XmlAttribute(AttributeName = "ReleaseDate")]
        public string ReleaseDate { get; set; }
        [XmlAttribute(AttributeName = "ExpirationDate")]
        public string ExpirationDate { get; set; }
    }

    [XmlRoot(ElementName = "Item")]
    public class Item
    {
        [XmlAttribute(AttributeName = "Data")]
        public string Data { get; set; }
    }

    [XmlRoot(ElementName = "Description")]
    public class Description
    {
        [XmlElement(ElementName = "Item")]
        public List<Item> Item { get; set; }
    }

    [XmlRoot(ElementName = "AdditionalInfoUrl")]
    public class AdditionalInfoUrl
    {
        [XmlAttribute(AttributeName = "Url")]
        public string Url { get; set; }
    }
}
