/*
 * Wraps a CTimp128VTDeviceProps instance and, on construction, gives it a location made of one ID
 * node that pairs its ObjectID with the Timp128VT data type.
 */
using System;

namespace WeldeNor;

/// <summary>
/// 128路时频同步分发装置
/// </summary>
public class CTimp128VT : ITimpDevice
{
    private CTimp128VTDeviceProps _Timp128VTDeviceProps = new CTimp128VTDeviceProps();

    public CTimp128VT()
    {
        object props = _Timp128VTDeviceProps;
        SetLocationID(ref props);
    }

    /// <summary>
    /// 128路时频同步分发装置属性
    /// </summary>
    public CTimp128VTDeviceProps Timp128VTDeviceProps
    {
        get { return _Timp128VTDeviceProps; }
        set { _Timp128VTDeviceProps = value; }
    }

    public void SetLocationID(ref object obj)
    {
        CIDNode idn = new CIDNode();
        idn.ObjectID = Timp128VTDeviceProps.ObjectID;
        idn.Type = (uint)Constants.EDataType.Timp128VT;
        CIDNode[] idns = { idn };
        Timp128VTDeviceProps.LocationID.IDNode = idns;

        // Any obj that is not a CTimp128VTDeviceProps, including null, skips SetLocationNodes, but
        // the property's LocationID is still set above.
        var props = obj as CTimp128VTDeviceProps;
        props?.SetLocationNodes(idns, true);
    }
}
