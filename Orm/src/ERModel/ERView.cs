namespace ERModel
{
	/// <summary>
	/// Summary description for ERView.
	/// </summary>
	public class ERView : ERElement
	{

		/// <summary>
		/// Holds the view's create statement text exactly as supplied.
		/// </summary>
		private string _createStmt;

		/// <summary>
		/// @see ERElement
		/// </summary>
		public ERView(ERModel aModel):base(aModel)
		{
		}

		/// <summary>
		/// Get Create Statements
		/// </summary>
		public string CreateStmt
		{
			get { return _createStmt; }
			set { _createStmt = value; }
		}
	}
}
