namespace NHibernate.Dialect
{
	/// <summary>
	/// The dialect of InterSystems Caché 2007.1, which DialectDBTypeMapper names and NHibernate 5
	/// no longer ships; it adds nothing to the generic dialect.
	/// </summary>
	public class Cache71Dialect : Dialect
	{
	}
}
