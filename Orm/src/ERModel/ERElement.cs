/*
 * Base for model elements: holds the owning model, fixed at construction, and a name that stays
 * null until SetName is called.
 */
using System;

namespace ERModel
{
	/// <summary>
	/// Summary description for ERElement.
	/// </summary>
	public class ERElement
	{
		private ERModel _model;
		private string _name;

		public ERElement(ERModel model) 
		{
			this._model = model;
		}
	
		public ERModel GetModel() 
		{
			return _model;
		}
	
		public String GetName() 
		{
			return _name;
		}
	
		public void SetName(string name) 
		{
			this._name = name;
		}
	}
}
