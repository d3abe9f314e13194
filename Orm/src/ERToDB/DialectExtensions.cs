using NHibernate.Dialect;

namespace ERToDB
{
	/// <summary>
	/// Statement parts that the DDL generators ask of a dialect and that NHibernate 5's Dialect
	/// does not provide.
	/// </summary>
	public static class DialectExtensions
	{
		public static string GetDropViewString(this Dialect dialect, string viewName)
		{
			return "drop view " + viewName;
		}

		/// <summary>
		/// " on update X on delete Y", each part only when its action is given.
		/// </summary>
		public static string GetReferenceOnUpdateDeleteString(this Dialect dialect, string onUpdate, string onDelete)
		{
			string clause = string.IsNullOrEmpty(onUpdate) ? "" : " on update " + onUpdate;
			return string.IsNullOrEmpty(onDelete) ? clause : clause + " on delete " + onDelete;
		}
	}
}
