/*
 * Saves, updates, deletes and loads customers through the one session inherited from the base
 * class, flushing after each write so changes reach the database at once.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.Linq;
using NHibernate.Sample.Model; 

namespace NHibernate.Sample.Data
{
	/// <summary>
	/// Summary description for CustomerOperator.
	/// </summary>
	public class CustomerOperator : BaseOperator
	{
		public object Save(Customer customer)
		{
			object result = this.Session.Save(customer);
			// Save returns the generated identifier; Flush then issues the pending insert
			// immediately.
			this.Session.Flush();
			return result;
		}
		
		public void Update(Customer customer)
		{
			this.Session.Update(customer);
			this.Session.Flush();
		}

		public void Delete(Customer customer)
		{
			this.Session.Delete(customer);
			this.Session.Flush();
		}
		public Customer Get(object id)
		{
			// Returns null when no customer has this id.
			return this.Session.Get<Customer>(id);
		}
		public IList<Customer> GetAll()
		{
			return this.Session.Query<Customer>().ToList();
		}
	}
}
