/*
 * Maps each LINQ expression node kind to a one-argument visit method found by reflection, then
 * routes a node to the method for its kind. The constructor builds the map once per instance from
 * the runtime type's public methods that follow the "Visit" + kind + "Expression" pattern, so a
 * subclass's overrides are the ones bound. VisitExpression reads that map. The default visit
 * methods do nothing and do not descend into child nodes, so a subclass that wants a full walk
 * must call VisitExpression on the children itself.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

namespace NHibernate.Linq
{
	/// <summary>
	/// This class is a visitor base that dispatches Linq expression nodes
	/// to a visit method per node type.
	/// </summary>
	public abstract class LinqExpressionVisitor
	{
		#region Private Members

		/// <summary>
		/// Keyed by node kind. Each value is an Action&lt;T&gt; bound to this instance, where T is
		/// the visit method's first parameter type. The map is filled only in the constructor.
		/// </summary>
		private IDictionary<ExpressionType, Delegate> actions;

		#endregion

		/// <summary>
		/// Constructor that builds the actions.
		/// </summary>
		public LinqExpressionVisitor()
		{
			actions = new Dictionary<ExpressionType, Delegate>();

			// Build up expression node mapping
			MethodInfo visitmethod;
			Type actiontype;
			// Every value of the ExpressionType enum is tried, and a kind with no matching method
			// simply gets no entry.
			foreach (ExpressionType expressionType in System.Enum.GetValues(typeof(ExpressionType)))
			{
				// A node kind without a public method named "Visit" + name + "Expression" is left
				// out of the map. A subclass adding a same-named overload makes this lookup
				// ambiguous and throws.
				visitmethod = this.GetType().GetMethod("Visit" + expressionType + "Expression");
				if (visitmethod == null) continue;
				// the signature of the method varies
				actiontype = typeof(Action<>).MakeGenericType(visitmethod.GetParameters()[0].ParameterType);
				// Binding to this means later calls need no target. CreateDelegate throws if the
				// method does not fit the Action shape, for example when it returns a value or has
				// a second parameter.
				actions[expressionType] = Delegate.CreateDelegate(actiontype, this, visitmethod);
			}
		}

		public virtual void VisitExpression(Expression expr)
		{
			// The node kind picks the delegate. A kind missing from the map raises
			// KeyNotFoundException, and a null expr raises NullReferenceException. DynamicInvoke
			// is late-bound, so an exception from the visit method arrives wrapped in
			// TargetInvocationException.
			actions[expr.NodeType].DynamicInvoke(expr);
		}

		/// <summary>
		/// The default handlers are empty, so a kind that is mapped but not overridden is silently
		/// ignored rather than failing.
		/// </summary>
		public virtual void VisitAddExpression(BinaryExpression expr) { }
		public virtual void VisitAddCheckedExpression(BinaryExpression expr) { }
		public virtual void VisitAndExpression(BinaryExpression expr) { }
		public virtual void VisitAndAlsoExpression(BinaryExpression expr) { }
		/// <summary>
		/// This method is declared with the base Expression type, so its delegate is
		/// Action&lt;Expression&gt; and accepts whichever node class arrives for this kind.
		/// </summary>
		public virtual void VisitArrayIndexExpression(Expression expr) { }
		public virtual void VisitArrayLengthExpression(Expression expr) { }
		public virtual void VisitCallExpression(MethodCallExpression expr) { }
		public virtual void VisitCallVirtualExpression(MethodCallExpression expr) { }
		public virtual void VisitCastExpression(UnaryExpression expr) { }
		public virtual void VisitCoalesceExpression(BinaryExpression expr) { }
		public virtual void VisitConditionalExpression(ConditionalExpression expr) { }
		public virtual void VisitConstantExpression(ConstantExpression expr) { }
		public virtual void VisitConvertExpression(UnaryExpression expr) { }
		public virtual void VisitConvertCheckedExpression(UnaryExpression expr) { }
		public virtual void VisitDivideExpression(BinaryExpression expr) { }
		public virtual void VisitEqualExpression(BinaryExpression expr) { }
		public virtual void VisitExclusiveOrExpression(BinaryExpression expr) { }
		public virtual void VisitGreaterThanExpression(BinaryExpression expr) { }
		public virtual void VisitGreaterThanOrEqualExpression(BinaryExpression expr) { }
		public virtual void VisitInvokeExpression(InvocationExpression expr) { }
		public virtual void VisitLambdaExpression(LambdaExpression expr) { }
		public virtual void VisitLeftShiftExpression(BinaryExpression expr) { }
		public virtual void VisitLessThanExpression(BinaryExpression expr) { }
		public virtual void VisitLessThanOrEqualExpression(BinaryExpression expr) { }
		public virtual void VisitListInitExpression(ListInitExpression expr) { }
		public virtual void VisitMemberAccessExpression(MemberExpression expr) { }
		public virtual void VisitMemberInitExpression(MemberInitExpression expr) { }
		public virtual void VisitModuloExpression(BinaryExpression expr) { }
		public virtual void VisitMultiplyExpression(BinaryExpression expr) { }
		public virtual void VisitMultiplyCheckedExpression(BinaryExpression expr) { }
		public virtual void VisitNegateExpression(UnaryExpression expr) { }
		public virtual void VisitNegateCheckedExpression(UnaryExpression expr) { }
		public virtual void VisitNewExpression(NewExpression expr) { }
		public virtual void VisitNewArrayBoundsExpression(NewArrayExpression expr) { }
		public virtual void VisitNewArrayInitExpression(NewArrayExpression expr) { }
		public virtual void VisitNotExpression(UnaryExpression expr) { }
		public virtual void VisitNotEqualExpression(BinaryExpression expr) { }
		public virtual void VisitOrExpression(BinaryExpression expr) { }
		public virtual void VisitOrElseExpression(BinaryExpression expr) { }
		public virtual void VisitParameterExpression(ParameterExpression expr) { }
		public virtual void VisitPowerExpression(BinaryExpression expr) { }
		public virtual void VisitQuoteExpression(UnaryExpression expr) { }
		public virtual void VisitRightShiftExpression(BinaryExpression expr) { }
		public virtual void VisitSubtractExpression(BinaryExpression expr) { }
		public virtual void VisitSubtractCheckedExpression(BinaryExpression expr) { }
		public virtual void VisitTypeAsExpression(UnaryExpression expr) { }
		public virtual void VisitTypeIsExpression(TypeBinaryExpression expr) { }
		public virtual void VisitUnaryPlusExpression(UnaryExpression expr) { }
	}
}
