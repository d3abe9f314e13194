namespace NHibernate.Entity
{
    /// <summary>
    /// A row of the Users table, keyed by UserId.
    /// </summary>
    public class Users
    {
        public virtual int UserId { get; set; }
        public virtual string Name { get; set; }
    }
}
