/*
 * Maps each HbmCacheMode value read from a mapping to the CacheMode member of the same name. Any
 * other value, such as an undefined enum number, throws ArgumentOutOfRangeException.
 */
using NHibernate.Cfg.MappingSchema;

namespace NHibernate.Cfg.XmlHbmBinding
{
	internal static class CacheModeConverter
	{
		public static CacheMode? GetCacheMode(HbmCacheMode cacheMode)
		{
			switch (cacheMode)
			{
				case HbmCacheMode.Get:
					return CacheMode.Get;
				case HbmCacheMode.Ignore:
					return CacheMode.Ignore;
				case HbmCacheMode.Normal:
					return CacheMode.Normal;
				case HbmCacheMode.Put:
					return CacheMode.Put;
				case HbmCacheMode.Refresh:
					return CacheMode.Refresh;
				default:
					throw new System.ArgumentOutOfRangeException("cacheMode");
			}
		}
	}
}
