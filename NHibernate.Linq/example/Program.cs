// Example caller of 010's LinqExpressionVisitor: a subclass that prints the nodes of a lambda.
using System;
using System.Linq.Expressions;
using NHibernate.Linq;

namespace LinqExample
{
    /// <summary>
    /// A plain holder for the two members the filter in Main reads; nothing here is visited, since
    /// only the expression tree is walked.
    /// </summary>
    public class Person
    {
        public int Age { get; set; }
        public string Name { get; set; }
    }

    public class PrintingVisitor : LinqExpressionVisitor
    {
        /// <summary>
        /// Prints the parameter count, then visits only the body, so the parameters themselves are
        /// never printed.
        /// </summary>
        public override void VisitLambdaExpression(LambdaExpression expr)
        {
            Console.WriteLine("lambda of " + expr.Parameters.Count + " parameter(s)");
            VisitExpression(expr.Body);
        }

        public override void VisitAndAlsoExpression(BinaryExpression expr) { Binary("and also", expr); }
        public override void VisitGreaterThanExpression(BinaryExpression expr) { Binary("greater than", expr); }
        public override void VisitEqualExpression(BinaryExpression expr) { Binary("equal", expr); }

        /// <summary>
        /// Prints the member name without visiting expr.Expression, so the p in p.Age adds no line.
        /// </summary>
        public override void VisitMemberAccessExpression(MemberExpression expr)
        {
            Console.WriteLine("member " + expr.Member.Name);
        }

        public override void VisitConstantExpression(ConstantExpression expr)
        {
            Console.WriteLine("constant " + expr.Value);
        }

        /// <summary>
        /// Writes the operator name, then the left operand, then the right, giving prefix order:
        /// p.Age &gt; 18 prints "greater than", "member Age", "constant 18".
        /// </summary>
        private void Binary(string name, BinaryExpression expr)
        {
            Console.WriteLine(name);
            VisitExpression(expr.Left);
            VisitExpression(expr.Right);
        }
    }

    public static class Program
    {
        public static void Main()
        {
            Expression<Func<Person, bool>> filter = p => p.Age > 18 && p.Name == "x";
            new PrintingVisitor().VisitExpression(filter);
        }
    }
}
