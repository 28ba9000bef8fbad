/*
 * Builds a one-node location ID for a Timp120 device from its properties' object ID and type, and
 * pushes it into a properties object.
 */
using System;

namespace WeldeNor
{
    public class CTimp120:ITimpDevice
    {
        public CTimp120()
        {
            // The field initializer has already run, so the object passed here is the device's own
            // properties.
            Object propObj = _Timp120DeviceProps;
            SetLocationID(ref propObj);
        }

        CTimp120DeviceProps _Timp120DeviceProps = new CTimp120DeviceProps();
        public CTimp120DeviceProps Timp120DeviceProps
        {
            get { return _Timp120DeviceProps; }
            set { _Timp120DeviceProps = value; }
        }

        public void SetLocationID(ref object obj)
        {
            CIDNode _LocationIDNode = new CIDNode();
            _LocationIDNode.ObjectID = Timp120DeviceProps.ObjectID;
            _LocationIDNode.Type = (uint)Constants.EDataType.Timp120;
            Timp120DeviceProps.LocationID.IDNode = new CIDNode[] { _LocationIDNode };
            // Runs once; break leaves the block, and any obj that isn't CTimp120DeviceProps is
            // skipped.
            do
            {
                CTimp120DeviceProps Timp120Dev = obj as CTimp120DeviceProps;
                if (Timp120Dev != null)
                {
                    Timp120Dev.SetLocationNodes(Timp120DeviceProps.LocationID.IDNode, true);
                    break;
                }
            } while (false);
            return;
        }
    }
}
