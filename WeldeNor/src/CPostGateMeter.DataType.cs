/*
 * Reports this meter's data type as the post-gate meter member of the shared data type
 * enumeration.
 */
using System.ComponentModel;

namespace WeldeNor
{
    public partial class CPostGateMeter : CMeter, INotifyPropertyChanged
    {
        public override Constants.EDataType DataType { get { return Constants.EDataType.PostGateMeter; } }
    }
}
