/*
 * Backing fields for CClearMatrixCmd. Each command starts with its own fresh location ID
 * instances.
 */
using System.ComponentModel;

namespace WeldeNor
{
/// <summary>
/// ClearMatrixCmd
/// </summary>
public partial class CClearMatrixCmd : CBaseObject, ICmd, INotifyPropertyChanged
{
    private bool _SuccessStatus;
    private string _Message;
    private bool _Boomeranged;
    private CLocationID _LocationID = new CLocationID();
    private CLocationID _RoomLocationID = new CLocationID();
}

}
