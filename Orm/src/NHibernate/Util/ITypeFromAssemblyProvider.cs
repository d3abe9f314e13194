using System;

namespace NHibernate.Util
{
	/// <summary>
	/// Implementations return null rather than throwing when the type is not found.
	/// </summary>
	public interface ITypeFromAssemblyProvider
	{
		/// <param name="name"> A type name with a single assembly name.</param> 
		/// @return null, or the <see cref="System.Type" /> with the specified name. 
		System.Type TypeFromAssembly(AssemblyQualifiedTypeName name);
	}
}
