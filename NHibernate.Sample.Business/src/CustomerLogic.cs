using System.Collections.Generic;

using NHibernate.Sample.Data;
using NHibernate.Sample.Model;

namespace NHibernate.Sample.Business
{
	public class CustomerLogic
	{
		#region Retrivation Methods
		public IList<Customer> GetAll()
		{
			// A new CustomerOperator is built on each call and disposed before it returns.
			using (CustomerOperator op = new CustomerOperator())
			{
				// Returns the operator's list as is, with no filtering or copying here.
				return op.GetAll();
			}
		}
		#endregion
	}
}
