using System;

namespace WeldeNor
{
    public class CTimp48T : ITimpDevice
    {
        private CTimp48TDeviceProps _Timp48TDeviceProps = new CTimp48TDeviceProps();

        public CTimp48T()
        {
            // Passing the field as obj makes SetLocationID both set its LocationID and hand the
            // same props instance to SetLocationNodes.
            object obj = _Timp48TDeviceProps;
            SetLocationID(ref obj);
        }
        public CTimp48TDeviceProps Timp48TDeviceProps
        {
            get
            {
                return _Timp48TDeviceProps;

            }
            set
            {
                _Timp48TDeviceProps = value;
            }
        }
        public void SetLocationID(ref object obj)
        {
            // Builds a one-node location path from the props' ObjectID, typed Timp48T, and stores
            // it on the current props.
            CIDNode nodes = new CIDNode();
            nodes.ObjectID = Timp48TDeviceProps.ObjectID;
            nodes.Type = (uint)Constants.EDataType.Timp48T;
            CIDNode[] tmp = new CIDNode[] { nodes };
            Timp48TDeviceProps.LocationID.IDNode = tmp;
            // A null obj or any other type makes the as cast return null, so SetLocationNodes is
            // skipped.
            CTimp48TDeviceProps props = obj as CTimp48TDeviceProps;
            if (props != null)
            {
                props.SetLocationNodes(tmp, true);
            }
        }
    }
}
