/*
 * Declares the backing fields for CClearFilterCmd. Both location IDs are created here, so each
 * command starts with its own non-null instances.
 */
using System;
using System.ComponentModel;

namespace WeldeNor
{
/// <summary>
/// ClearFilterCmd
/// </summary>
public partial class CClearFilterCmd : CBaseObject, ICmd, IGroupCmd, INotifyPropertyChanged
{
    private bool _SuccessStatus;
    private string _Message;
    private string _GroupName;
    private UInt32 _GroupID;
    private UInt32 _GroupType;
    private bool _Boomeranged;
    private CLocationID _LocationID = new CLocationID();
    private CLocationID _RoomLocationID = new CLocationID();
}

}
