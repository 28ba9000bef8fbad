/*
 * At construction, passes its own CTimp128VTDDeviceProps to SetLocationID, which stores a single
 * ID node typed Timp128VTD in its LocationID and its location nodes.
 */
using System;

namespace WeldeNor
{
    /// <summary>
    /// IEC61588版128路时频分发装置
    /// </summary>
    public class CTimp128VTD : ITimpDevice
    {
        private CTimp128VTDDeviceProps _Timp128VTDDeviceProps = new CTimp128VTDDeviceProps();
        public CTimp128VTD()
        {
            // Copied to an object local because a ref parameter needs a variable of exactly type
            // object.
            object props = _Timp128VTDDeviceProps;
            SetLocationID(ref props);
        }

        /// <summary>
        /// IEC61588版128路时频分发装置属性
        /// </summary>
        public CTimp128VTDDeviceProps Timp128VTDDeviceProps
        {
            get { return _Timp128VTDDeviceProps; }
            set { _Timp128VTDDeviceProps = value; }
        }

        public void SetLocationID(ref object obj)
        {
            CIDNode idn = new CIDNode();
            // The node is built from the property, not from obj, so a different obj receives this
            // instance's ObjectID.
            idn.ObjectID = Timp128VTDDeviceProps.ObjectID;
            idn.Type = (uint)Constants.EDataType.Timp128VTD;
            CIDNode[] idns = { idn };
            Timp128VTDDeviceProps.LocationID.IDNode = idns;

            var props = obj as CTimp128VTDDeviceProps;
            props?.SetLocationNodes(idns, true);
        }
    }
}
