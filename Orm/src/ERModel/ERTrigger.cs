/*
 * A named model element that carries a trigger's SQL text unchanged.
 */
namespace ERModel
{
	public class ERTrigger : ERElement
	{
		private string _statements;

		public string Statements
		{
			get { return _statements; }
			set { _statements = value; }
		}

		public ERTrigger(ERModel model) : base(model) 
		{
		}
	}
}
