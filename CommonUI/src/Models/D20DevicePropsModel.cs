using WeldeNor;

namespace CommonUI.Models
{
    /// <summary>
    /// Holds no state or behavior.
    /// </summary>
    public class D20DevicePropsModel
    {
        #region Constructors

        /// <summary>
        /// Initializes an instance of the <see cref="D20DevicePropsModel"/> class.
        /// </summary>
        public D20DevicePropsModel() : base()
        {

        }

        #endregion // Constructors
    }
}
