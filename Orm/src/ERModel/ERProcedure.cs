using System;
using System.Collections.Generic;

namespace ERModel
{
	public class ERProcedure : ERElement
	{
		// instance variables
		private bool _function;
		// true, if procedure is a Function and has a return value

		private String _statements;
		// sql statements

		public bool Function
		{
			get{ return _function; }
			set{ _function = value; }
		}
		public string Statements
		{
			set { _statements = value; }
			get { return _statements; }
		}
		
		private System.Collections.IList _parameters;
		
		public ERProcedure(ERModel aModel): base(aModel)
		{
			this._function = false; 
			this._statements = "";
			_parameters = new System.Collections.ArrayList();
		}
		
		public void AddParameter(ERProcedureParameter aParameter)
		{
			_parameters.Add(aParameter);
		}
		
		/// <summary>list(ERProcedureParameter)</summary>
		public System.Collections.IList Parameters
		{
			get
			{
				return _parameters;
			}
			
		}

		/// <returns> Enumeration of Element.
		/// </returns>
		public new System.Collections.IEnumerator GetElementsEnumerator()
		{
			return _parameters.GetEnumerator();
		}
	}
}
