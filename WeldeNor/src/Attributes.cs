using System;
using System.ComponentModel;

namespace WeldeNor
{
    // Descriptive attributes of the model properties. They carry what their arguments say, for tools
    // that read the model by reflection; the model itself does not read them.

    /// <summary>
    /// The enum a numeric property is shown as (for example EBoolean for a byte switch).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class DisplayTypeAttribute : Attribute
    {
        public DisplayTypeAttribute(Type type)
        {
            this.Type = type;
        }

        public Type Type { get; }
    }

    /// <summary>
    /// How a property is stored and sent: its kind, wire data type, name and description, or the
    /// part of the database it belongs to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true)]
    public class PropertyTypeAttribute : Attribute
    {
        public PropertyTypeAttribute(PropertyTypes propertyType, Constants.EDataType dataType, string name, string description = null)
        {
            this.PropertyType = propertyType;
            this.DataType = dataType;
            this.Name = name;
            this.Description = description;
        }

        public PropertyTypeAttribute(Constants.DmsType dmsType)
        {
            this.DmsType = dmsType;
        }

        public PropertyTypeAttribute(EPropertyType storage)
        {
            this.Storage = storage;
        }

        public PropertyTypes PropertyType { get; }
        public Constants.EDataType DataType { get; }
        public string Name { get; }
        public string Description { get; }
        public Constants.DmsType DmsType { get; }
        public EPropertyType Storage { get; }
    }

    /// <summary>
    /// Whether a property holds a plain value or a child object.
    /// </summary>
    public enum PropertyTypes
    {
        ePropTypeNormal,
        ePropTypeChildObject,
    }

    /// <summary>
    /// The part of the database a property belongs to: the data itself, or the device or room
    /// location of the object.
    /// </summary>
    public enum EPropertyType
    {
        Database,
        Location,
        RoomLocation,
        /// <summary>
        /// Not a part of the database: the property ID of a device's power switch, which the Kanab
        /// handler tells apart (the Disable property of CKBluetoothDeviceProps).
        /// </summary>
        PowerState = (int)Constants.EProperty.Disable,
    }

    /// <summary>
    /// Marks a property whose changes are written to the log.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class LogableAttribute : Attribute
    {
    }

    /// <summary>
    /// Whether a command member must be present in a message, and its default when it may be left out.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class DmsAttributeAttribute : Attribute
    {
        public DmsAttributeAttribute(EAttribute attribute, string defaultValue = null)
        {
            this.Attribute = attribute;
            this.DefaultValue = defaultValue;
        }

        public EAttribute Attribute { get; }
        public string DefaultValue { get; }
    }

    public enum EAttribute
    {
        Mandatory,
        Optional,
    }

    /// <summary>
    /// The lowest and highest value of a property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(int minimum, int maximum)
        {
            this.Minimum = minimum;
            this.Maximum = maximum;
        }

        public int Minimum { get; }
        public int Maximum { get; }
    }

    /// <summary>
    /// The metadata of a property: increment, precision, read-only flag, property ID and array count.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class ParametersAttribute : Attribute
    {
        public ParametersAttribute(int increment, int precision, bool readOnly, uint propertyID, int arrayCount)
        {
            this.Increment = increment;
            this.Precision = precision;
            this.ReadOnly = readOnly;
            this.PropertyID = propertyID;
            this.ArrayCount = arrayCount;
        }

        public int Increment { get; }
        public int Precision { get; }
        public bool ReadOnly { get; }
        public uint PropertyID { get; }
        public int ArrayCount { get; }
    }

    /// <summary>
    /// The CLR type a property's value has.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class DataTypeAttribute : Attribute
    {
        public DataTypeAttribute(Type type)
        {
            this.Type = type;
        }

        public Type Type { get; }
    }

    /// <summary>
    /// The bounds of an array property and the XML attribute that holds its size.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class ArrayPropertyInformationAttribute : Attribute
    {
        public string MinArrayBound { get; set; }
        public string MaxArrayBound { get; set; }
        public string XmlArraySizeProperty { get; set; }
    }

    /// <summary>
    /// The converter a property grid uses to expand an object property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class ExpandableObjectConverterAttribute : Attribute
    {
        public ExpandableObjectConverterAttribute(Type converterType)
        {
            this.ConverterType = converterType;
        }

        public Type ConverterType { get; }
    }

    /// <summary>
    /// Expands an object property into its members in a property grid.
    /// </summary>
    public class DescriptionExpandableObjectConverter : ExpandableObjectConverter
    {
    }
}
