using FluentNHibernate.Mapping;

namespace RM.Entities.Data.Map
{
	/// <summary>
	/// Defines mappings for <see cref="Employee"/> entity.
	/// </summary>
	public class EmployeeMap : ClassMap< Employee >
	{
		/// <summary>
		/// Initialises a new instance of the <see cref="EmployeeMap"/> class.
		/// </summary>
		public EmployeeMap()
		{
			// The Id is the identifier column; no generator is set here, so Fluent NHibernate's
			// default for the property type applies.
			this.Id( x => x.Id );

            // Lengths and non-null flags only shape the generated schema; values are not checked
            // before a save.
            this.Map( x => x.FirstName ).Length( 50 ).Not.Nullable();
            this.Map( x => x.LastName ).Length( 50 ).Not.Nullable();
            this.Map( x => x.EmailAddress ).Length( 50 ).Not.Nullable();

            // many-to-one: Role of Employee object
			this.References<Role>( x => x.Role ).Not.Nullable();
		}
	}
}
