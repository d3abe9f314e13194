/*
 * Maps the Candidate entity to its table through Fluent NHibernate: an identifier, scalar columns
 * with length and nullability limits, audit timestamps, and two many-to-one links to Employee.
 * DataManager adds every map in the entity assembly, so when SetupDB exports the schema, these
 * rules become column definitions.
 */
using FluentNHibernate.Mapping;

namespace RM.Entities.Data.Map
{
	/// <summary>
	/// Defines mappings for <see cref="Candidate"/> entity.
	/// </summary>
	public class CandidateMap : ClassMap< Candidate >
	{
		/// <summary>
		/// Initialises a new instance of the <see cref="CandidateMap"/> class.
		/// </summary>
		public CandidateMap()
		{
			Id( x => x.Id ).Not.Nullable();

            #region Optional

			// FirstName is the only required column in this region, and CandidateManager both
			// sorts by it and prefix-matches it.
			this.Map( x => x.FirstName ).Length( 50 ).Not.Nullable();
            this.Map( x => x.LastName ).Length( 50 );
			this.Map( x => x.FullName ).Length( 100 );
			this.Map( x => x.FatherName ).Length( 50 );
			this.Map( x => x.DoB );
			this.Map( x => x.EmailAddress );
			this.Map( x => x.Phone );
			this.Map( x => x.ReferedBy );
			this.Map( x => x.AppliedForPost );
			this.Map( x => x.TotalExp );
			this.Map( x => x.ShortListed );
			// Photo and SolutionFile take int.MaxValue, so unlike Resume's 10,000 limit they carry
			// no practical size cap.
			this.Map( x => x.Photo ).Length( int.MaxValue );
			this.Map( x => x.Resume ).Length( 10000 ); // Max length of 10,000 characters
			this.Map( x => x.SolutionFile ).Length( int.MaxValue );
			this.Map( x => x.TimeTaken );
			this.Map( x => x.Sex );
			this.Map( x => x.CurrentLocation );
			this.Map( x => x.Country );
			this.Map( x => x.MobileNo );
			this.Map( x => x.CountryCode );
			this.Map( x => x.AreaCode );
			this.Map( x => x.LandLineNo );
			this.Map( x => x.TotalExpYr );
			this.Map( x => x.TotalExpMonth );
			this.Map( x => x.CurrAnualSalaryLac );
			this.Map( x => x.CurrAnualSalaryThsnd );
			this.Map( x => x.Currency );
			this.Map( x => x.FuncArea );

            #endregion

			// Both timestamps must be set before saving or updating, because a null violates these
			// not-null columns.
			this.Map( x => x.CreatedDate ).Not.Nullable();
			this.Map( x => x.ModifiedDate ).Not.Nullable();

            // many-to-one: CretedBy of BaseEntity object
            this.References<Employee>( x => x.CreatedBy );
            // many-to-one: ModifiedBy of BaseEntity object
            this.References<Employee>( x => x.ModifiedBy );
		}
	}
}
