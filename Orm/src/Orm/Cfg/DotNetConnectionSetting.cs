namespace Orm.Cfg
{
	/// <summary>
	/// Connection settings that PersistentManager puts over those of the configuration file.
	/// </summary>
	public class DotNetConnectionSetting
	{
		public string ConnectionProvider { get; set; }

		public string Dialect { get; set; }

		public string DriverClass { get; set; }

		public string ConnectionString { get; set; }
	}
}
