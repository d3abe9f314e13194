using FluentNHibernate.Mapping;

namespace RM.Entities.Data.Map
{
	/// <summary>
	/// Defines mappings for <see cref="Question"/> entity.
	/// </summary>
	public class QuestionMap : ClassMap< Question >
	{
		/// <summary>
		/// Initialises a new instance of the <see cref="QuestionMap"/> class.
		/// </summary>
		public QuestionMap()
		{
			// Language and Technology are required, and the search queries filter on them.
			Id( x => x.Id ).Not.Nullable();

			this.Map( x => x.Name ).Length( 50 ).Not.Nullable();
			this.Map( x => x.Language ).Length( 50 ).Not.Nullable();
			this.Map( x => x.Technology ).Length( 50 ).Not.Nullable();
			// Experience stays nullable; it is the sort key for the question lists.
			this.Map( x => x.Experience );

			this.Map( x => x.CreatedDate ).Not.Nullable();
			this.Map( x => x.ModifiedDate ).Not.Nullable();

            // many-to-one: CretedBy of BaseEntity object
            this.References<Employee>( x => x.CreatedBy );
            // many-to-one: ModifiedBy of BaseEntity object
            this.References<Employee>( x => x.ModifiedBy );

            // one-to-many QuestionDetails of Question entity
            this.HasMany( x => x.QuestionList ).Cascade.All().Not.LazyLoad();
		}
	}
}
