/*
 * Persistence exception; the wrapping constructor uses the fixed message "PersistentException" and
 * keeps the cause.
 */
using System;

namespace Orm
{
	
	public class PersistentException : System.Exception
	{
		public PersistentException(System.String message):base(message)
		{
		}
		
		public PersistentException(System.Exception e):base("PersistentException", e)
		{
		}
	}
}
