/*
 * Builds a view's DROP statement: the name is quoted according to the view's model setting, and
 * then the dialect supplies the drop syntax.
 */
using System;
using NHibernate.Dialect;
using ERModel;
using Orm.Util;

namespace ERToDB
{
	public class ViewDDLGenerator
	{
		public ViewDDLGenerator()
		{
		}
		
		public System.String GenerateDropSQL(ERView view, Dialect dialect)
		{
			System.String viewName = DDLGeneratorUtil.QuoteName(view.GetName(), dialect, view.GetModel().getQuoteSQLIdentifier());
			return dialect.GetDropViewString(viewName);
		}
	}
}
