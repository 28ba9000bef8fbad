using Microsoft.CSharp.RuntimeBinder;

namespace WeldeNor
{
    public partial class CCameraProps
    {
        /// <summary>
        /// Called from the constructors after the defaults or copied values are set.
        /// </summary>
        public void ExtInitializer()
        {

        }
		/// <summary>
		/// Returns true if the object has been allocated
		/// </summary>

		public bool IsAllocated
		{
			get
			{
				// An empty or null Name counts as not allocated.
				return !string.IsNullOrEmpty(Name);
			}
		}
    }
}
