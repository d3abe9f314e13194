using FluentNHibernate.Mapping;

namespace RM.Entities.Data.Map
{
	/// <summary>
	/// Defines mappings for <see cref="QuestionDetails"/> entity.
	/// </summary>
	public class QuestionDetailsMap : ClassMap< QuestionDetails >
	{
		/// <summary>
		/// Initialises a new instance of the <see cref="QuestionDetailsMap"/> class.
		/// </summary>
		public QuestionDetailsMap()
		{
			// Only the Id is keyed; the Question reference is nullable, so details may exist
			// without a parent question.
			Id( x => x.Id ).Not.Nullable();

            // many-to-one: Question of QuestionDetails object
			this.References<Question>( x => x.Question );

			// Content holds up to 10,000 characters in the generated column.
			this.Map( x => x.Content ).Length( 10000 );

			// Both dates must be set before a save, or the database rejects the insert.
			this.Map( x => x.CreatedDate ).Not.Nullable();
			this.Map( x => x.ModifiedDate ).Not.Nullable();

            // many-to-one: CretedBy of BaseEntity object
			this.References<Employee>( x => x.CreatedBy );
            // many-to-one: ModifiedBy of BaseEntity object
			this.References<Employee>( x => x.ModifiedBy );
		}
	}
}
