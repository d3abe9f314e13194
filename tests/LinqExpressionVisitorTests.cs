/*
 * Checks how LinqExpressionVisitor dispatches each node to its Visit method. A recording subclass
 * overrides a few handlers and logs what it meets. The tests check that a lambda tree is walked in
 * order, that a node kind with no handler throws KeyNotFoundException, and that a NewArrayInit
 * node reaches its handler.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using NHibernate.Linq;
using NUnit.Framework;

namespace Backend.Tests
{
    [TestFixture]
    public class LinqExpressionVisitorTests
    {
        private class RecordingVisitor : LinqExpressionVisitor
        {
            public readonly List<string> Met = new List<string>();

            /// <summary>
            /// Each override visits its own children through VisitExpression, so Met fills in
            /// pre-order. For n =&gt; n &gt; 18 that gives lambda, then "&gt;", then the left side
            /// "n", then the right side "18".
            /// </summary>
            public override void VisitLambdaExpression(LambdaExpression expr) { Met.Add("lambda"); VisitExpression(expr.Body); }
            public override void VisitGreaterThanExpression(BinaryExpression expr) { Met.Add(">"); VisitExpression(expr.Left); VisitExpression(expr.Right); }
            public override void VisitParameterExpression(ParameterExpression expr) { Met.Add(expr.Name); }
            public override void VisitConstantExpression(ConstantExpression expr) { Met.Add(expr.Value.ToString()); }
            public override void VisitNewArrayInitExpression(NewArrayExpression expr) { Met.Add("array of " + expr.Expressions.Count); }
        }

        [Test]
        public void OverridesAreReachedForEachNodeOfATree()
        {
            Expression<Func<int, bool>> tree = n => n > 18;
            var visitor = new RecordingVisitor();

            visitor.VisitExpression(tree);

            CollectionAssert.AreEqual(new[] { "lambda", ">", "n", "18" }, visitor.Met);
        }

        [Test]
        public void AKindWithoutAHandlerThrowsKeyNotFound()
        {
            var block = Expression.Block(Expression.Constant(1));

            // No handler exists for a BlockExpression, so the dispatch lookup throws
            // KeyNotFoundException instead of skipping the node.
            Assert.Throws<KeyNotFoundException>(() => new RecordingVisitor().VisitExpression(block));
        }

        [Test]
        public void ANewArrayInitNodeReachesItsHandler()
        {
            var visitor = new RecordingVisitor();

            visitor.VisitExpression(Expression.NewArrayInit(typeof(int), Expression.Constant(1), Expression.Constant(2)));

            // The handler logs only the count of elements and does not visit the two constants, so
            // Met holds one entry.
            CollectionAssert.AreEqual(new[] { "array of 2" }, visitor.Met);
        }
    }
}
