/*
 * Wraps another set as a read-only view. Every mutator throws NotSupportedException, while
 * lookups, counting, copying and enumeration pass through to the wrapped set, so later changes to
 * that set are still visible here. The results of set algebra are wrapped again: generic
 * operations return an ImmutableSet<T>, and non-generic ones return the non-generic
 * Iesi.Collections.ImmutableSet. Before combining, a chain of nested wrappers is followed down to
 * the first set that is not an ImmutableSet<T>, so results are never wrappers of wrappers.
 */
using System;
using System.Collections.Generic;

namespace Iesi.Collections.Generic
{
	/// <summary>
	/// Summary description for ImmutableSet.
	/// </summary>
	[Serializable]
	public sealed class ImmutableSet< T > : Set< T >
	{
		const string ERROR_MESSAGE = "Object is immutable.";
		/// <summary>
		/// Kept by reference, not copied. It may itself be another ImmutableSet&lt;T&gt;.
		/// </summary>
		private ISet< T > mBasisSet;

		internal ISet< T > BasisSet
		{
			get
			{
				return mBasisSet;
			}
		}

		/// <summary>
		/// The argument is not checked. A null basis only fails later, on the first call that reads
		/// it.
		/// </summary>
		public ImmutableSet( ISet< T > basisSet )
		{
			mBasisSet = basisSet;
		}

		#region Mutators

		public sealed override bool Add( T o )
		{
			throw new NotSupportedException( ERROR_MESSAGE );
		}

		public sealed override bool AddAll( ICollection< T > c )
		{
			throw new NotSupportedException( ERROR_MESSAGE );
		}

		public sealed override void Clear()
		{
			throw new NotSupportedException( ERROR_MESSAGE );
		}

		#endregion

		#region Accessors
		
		public sealed override bool Contains( T o )
		{
			return mBasisSet.Contains( o );
		}

		public sealed override bool ContainsAll( ICollection< T > c )
		{
			return mBasisSet.ContainsAll( c );
		}

		public sealed override bool IsEmpty
		{
			get
			{
				return mBasisSet.IsEmpty;
			}
		}
		#endregion

		#region Removers

		public sealed override bool Remove( T o )
		{
			throw new NotSupportedException( ERROR_MESSAGE );
		}

		public sealed override bool RemoveAll( ICollection< T > c )
		{
			throw new NotSupportedException( ERROR_MESSAGE );
		}

		public sealed override bool RetainAll( ICollection< T > c )
		{
			throw new NotSupportedException( ERROR_MESSAGE );
		}
		#endregion

		public sealed override void CopyTo( T[] array, int index )
		{
			mBasisSet.CopyTo( array, index );
		}

		public sealed override int Count
		{
			get
			{
				return mBasisSet.Count;
			}
		}

		public sealed override bool IsSynchronized
		{
			get
			{
				// Needs the basis to also implement the non-generic ICollection, or the cast
				// throws InvalidCastException.
				return ( (System.Collections.ICollection) mBasisSet ).IsSynchronized;
			}
		}

		public sealed override object SyncRoot
		{
			get
			{
				return ( (System.Collections.ICollection) mBasisSet ).SyncRoot;
			}
		}

		public sealed override IEnumerator< T > GetEnumerator()
		{
			return mBasisSet.GetEnumerator();
		}

		public sealed override object Clone()
		{
			// The clone shares the same basis set, so both wrappers reflect the same contents.
			return new ImmutableSet< T >( mBasisSet );
		}

    public sealed override ISet< T > Union( ISet< T > a )
		{
		  // Get our topmost immutable basis set and skip layers of immutability.
		  ISet< T > basis = GetUltimateBasisSet();
			// The operation runs on the innermost mutable set, and its result is then wrapped so
			// it cannot be changed through the returned value.
			return new ImmutableSet< T >( basis.Union( a ) );
		}

    public sealed override ISet< T > Intersect( ISet< T > a )
		{
      ISet< T > basis = GetUltimateBasisSet();
			return new ImmutableSet< T >( basis.Intersect( a ) );
		}

    public sealed override ISet< T > Minus( ISet< T> a )
		{
      ISet< T > basis = GetUltimateBasisSet();
			return new ImmutableSet< T >( basis.Minus( a ) );
		}

    public sealed override ISet< T > ExclusiveOr( ISet< T > a )
		{
      ISet< T > basis = GetUltimateBasisSet();
			return new ImmutableSet< T >( basis.ExclusiveOr( a ) );
		}

		public sealed override bool IsReadOnly
		{
			get
			{
				// Always true, whatever the wrapped set reports.
				return true;
			}
		}

    protected override void NonGenericCopyTo( Array array, int index )
    {
      ( BasisSet as System.Collections.ICollection ).CopyTo( array, index );
    }

    protected sealed override ISet NonGenericUnion( ISet a )
    {
      ISet< T > basis = GetUltimateBasisSet();
      return new Iesi.Collections.ImmutableSet( ( basis as ISet ).Union( a ) );
    }

    protected sealed override ISet NonGenericMinus( ISet a )
    {
      ISet< T > basis = GetUltimateBasisSet();
      return new Iesi.Collections.ImmutableSet( ( basis as ISet ).Minus( a ) );
    }
    
    protected sealed override ISet NonGenericIntersect( ISet a )
    {
      ISet< T > basis = GetUltimateBasisSet();
      return new Iesi.Collections.ImmutableSet( ( basis as ISet ).Intersect( a ) );
    }
    
    protected sealed override ISet NonGenericExclusiveOr( ISet a )
    {
      ISet< T > basis = GetUltimateBasisSet();
      return new Iesi.Collections.ImmutableSet( ( basis as ISet ).ExclusiveOr( a ) );
    }

    /// <summary>
    ///  This will return the nearest NON immutable basis set we have
    ///  to avooid nesting immutables.
    /// </summary>
    private ISet< T > GetUltimateBasisSet()
    {
      ISet< T > basis = mBasisSet;
      
      // For an ImmutableSet over another ImmutableSet over a mutable set S, the loop takes two
      // steps and returns S.
      while( basis is ImmutableSet< T > )
      {
        basis = ( basis as ImmutableSet< T > ).mBasisSet;
      }
      return basis;
    }
	}
}
