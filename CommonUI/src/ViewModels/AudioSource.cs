/*
 * Pairs a location ID with a display name and orders such pairs, throwing on a null argument.
 */
#region Using

using System;
using System.Collections.Generic;
using WeldeNor;

#endregion

namespace CommonUI.ViewModels
{
	public class AudioSource
	{
		public AudioSource(CLocationID locationID, string name)
		{
			LocationID = locationID;
			Name = name;
		}

		public CLocationID LocationID { get; }

		public string Name { get; }
	}

	public class AudioSourceComparer : IComparer<AudioSource>
	{
		public int Compare(AudioSource x, AudioSource y)
		{
			if (x == null)
			{
				throw new ArgumentNullException("x");
			}

			if (y == null)
			{
				throw new ArgumentNullException("y");
			}

			if (x.LocationID.Equals(y.LocationID))
			{
				return 0;
			}

			// Different locations whose names match apart from case also return 0, so such sources
			// count as equal.
			return string.Compare(x.Name, y.Name, StringComparison.InvariantCultureIgnoreCase);
		}
	}
}
