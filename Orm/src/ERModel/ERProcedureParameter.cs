namespace ERModel
{
	/// <summary>
	/// One parameter of a procedure: its name, its SQL type and its direction.
	/// </summary>
	public class ERProcedureParameter : ERElement
	{
		public enum ParameterDirection
		{
			IN,
			OUT,
			IN_OUT
		}

		public ERProcedureParameter(ERModel aModel) : base(aModel)
		{
		}

		public string Type { get; set; }

		public ParameterDirection Direction { get; set; }
	}
}
