/*
 * Picks an object-bound builder by a data-type key and lets it produce the ObjectBound. One lazily
 * created instance maps keys to builders; Build fetches it, selects by param[0], and hands the
 * builder the full argument list.
 */
using System.Collections.Generic;

using CommonUI.Models;

using WeldeNor;

namespace CommonUI.Helpers
{
	/// <summary>
	/// Process-wide singleton that picks a bound builder by the first argument given to Build. Keys
	/// other than GatingGroup and Group fall back to the default builder.
	/// </summary>
	public class BoundFactory
    {
		private readonly IBoundBuilder _DefaultBoundBuilder;
		private readonly Dictionary<object, IBoundBuilder> _Builder;
		private static volatile BoundFactory _instance;
		private static volatile object _lock = new object();

        public static BoundFactory GetInstance()
        {
			if(_instance == null)
            {
				lock (_lock)
                {
					if (_instance == null)
                    {
						_instance = new BoundFactory();
                    }
                }
            }

			return _instance;
        }

		private BoundFactory()
        {
			_DefaultBoundBuilder = new DefaultBoundBuilder();

			_Builder = new Dictionary<object, IBoundBuilder>();
			_Builder.Add(Constants.EDataType.GatingGroup, new GatingGroupBoundBuilder());
			_Builder.Add(Constants.EDataType.Group, new GroupBoundBuilder());
		}

		/// <summary>
		/// A null argument or a key with no entry returns the default builder, since TryGetValue
		/// leaves builder null.
		/// </summary>
		public IBoundBuilder Builder(object param)
        {
			if(param != null)
            {
				IBoundBuilder builder;
				_Builder.TryGetValue(param, out builder);
				return builder ?? _DefaultBoundBuilder;
            }

			return _DefaultBoundBuilder;
        }

		public static ObjectBound Build(params object[] param)
        {
			// At least one argument is required because param[0] is read; the key itself stays in
			// the array passed on.
			return GetInstance().Builder(param[0]).Build(param);
        }
    }
}
