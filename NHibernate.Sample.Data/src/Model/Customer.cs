namespace NHibernate.Sample.Model
{
    /// <summary>
    /// A customer read by CustomerOperator, known by its CustomerID.
    /// </summary>
    public class Customer
    {
        public virtual string CustomerID { get; set; }
    }
}
