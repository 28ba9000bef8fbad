/*
 * Builds a one-node location ID for the device properties when the object is constructed. The node
 * takes the properties' ObjectID and the Timp012 type code, and is stored in LocationID and also
 * passed to the properties.
 */
#pragma warning disable 108

namespace WeldeNor
{
    public class CTimp012 : ITimpDevice
    {
        private CTimp012DeviceProps _Timp012DeviceProps = new CTimp012DeviceProps();

        public CTimp012()
        {
            // The field is copied to an object variable because a ref parameter needs a variable
            // of exactly its type.
            object props = _Timp012DeviceProps;
            SetLocationID(ref props);
        }

        public CTimp012DeviceProps Timp012DeviceProps
        {
            get
            {
                // The field's declared type means this test fails only when the field is null.
                if (_Timp012DeviceProps is CTimp012DeviceProps devProps)
                    return devProps;
                else
                    return null;
            }
            set
            {
                _Timp012DeviceProps = value;
            }
        }

        public void SetLocationID(ref object obj)
        {
            CIDNode node = new CIDNode();
            node.ObjectID = this.Timp012DeviceProps.ObjectID;
            node.Type = (uint)Constants.EDataType.Timp012;
            CIDNode[] nodes = new CIDNode[] { node };
            this.Timp012DeviceProps.LocationID.IDNode = nodes;
            // The node array is passed on only when obj is a CTimp012DeviceProps.
            if (obj is CTimp012DeviceProps props)
                props.SetLocationNodes(nodes, true);
        }
    }
}
