namespace NHibernate.Sample.Model
{
    /// <summary>
    /// A person saved by PersonDao; the string Id is assigned by the caller.
    /// </summary>
    public class Person
    {
        public virtual string Id { get; set; }
        public virtual string Name { get; set; }
        public virtual int Age { get; set; }
    }
}
