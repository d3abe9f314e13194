using FluentNHibernate.Mapping;

namespace RM.Entities.Data.Map
{
	/// <summary>
	/// Defines mappings for <see cref="Role"/> entity.
	/// </summary>
	public class RoleMap : ClassMap< Role >
	{
		/// <summary>
		/// Initialises a new instance of the <see cref="RoleMap"/> class.
		/// </summary>
		public RoleMap()
		{
			// Roles carry only a name; employees must reference one, since EmployeeMap makes Role
			// non-nullable.
			this.Id( x => x.Id );

			this.Map( x => x.Name ).Length( 50 ).Not.Nullable();
		}
	}
}
