// Stand-ins for DevExpress's grid and SQL Server (on SQLite).
using System;
using System.Collections.Specialized;
using System.Data;
using System.Data.Common;
using System.Text.RegularExpressions;
using System.Web.UI.WebControls;
using Mono.Data.Sqlite;

namespace DevExpress.Web.Data
{
	public class ASPxDataDeletingEventArgs
	{
		public IOrderedDictionary Keys, Values;
		public bool Cancel;
	}
}

namespace DevExpress.Web.ASPxGridView
{
	public class ASPxGridViewCustomCallbackEventArgs
	{
		public string Parameters;
	}
	public class ASPxGridViewCommandButtonEventArgs
	{
		public int VisibleIndex;
		public bool Visible;
	}
	public class GridViewCommandColumn : CommandField
	{
	}
	public class GridViewDataTextColumn : BoundField
	{
		public string FieldName
		{
			set { DataField = HeaderText = value; }
		}
	}
	public class ASPxGridView : GridView
	{
		public ListDictionary JSProperties = new ListDictionary();
		public new event EventHandler<Data.ASPxDataDeletingEventArgs> RowDeleting;
		public event EventHandler<ASPxGridViewCustomCallbackEventArgs> CustomCallback;
		public event EventHandler<ASPxGridViewCommandButtonEventArgs> CommandButtonInitialize;
		public string KeyFieldName
		{
			set { DataKeyNames = new string[] { value }; }
		}
		public void CancelEdit()
		{
			EditIndex = -1;
		}
		public object GetRowValues(int intIndex, string strField)
		{
			return ((DataTable)DataSource).Rows[intIndex][strField];
		}
		protected override void OnRowDeleting(GridViewDeleteEventArgs e)
		{
			Data.ASPxDataDeletingEventArgs oArgs = new Data.ASPxDataDeletingEventArgs { Keys = e.Keys, Values = e.Values };
			RowDeleting(this, oArgs);
			e.Cancel = oArgs.Cancel;
		}
		protected override void OnRowDataBound(GridViewRowEventArgs e)
		{
			if (e.Row.RowIndex >= 0)
			{
				ASPxGridViewCommandButtonEventArgs oArgs = new ASPxGridViewCommandButtonEventArgs { VisibleIndex = e.Row.RowIndex };
				CommandButtonInitialize(this, oArgs);
				e.Row.Cells[0].Controls[0].Visible = oArgs.Visible;
			}
		}
		protected override void RaisePostBackEvent(string eventArgument)
		{
			if (eventArgument.Contains("$"))
			{
				base.RaisePostBackEvent(eventArgument);
			}
			else
			{
				CustomCallback(this, new ASPxGridViewCustomCallbackEventArgs { Parameters = eventArgument });
			}
		}
		protected override void OnPreRender(EventArgs e)
		{
			base.OnPreRender(e);
			string strScript = "var " + ID + "={PerformCallback:function(p){" + Page.ClientScript.GetPostBackEventReference(this, "") + "}}";
			Page.ClientScript.RegisterStartupScript(GetType(), ID, strScript.Replace("''", "p"), true);
		}
	}
}

public class SqlServerFactory : DbProviderFactory
{
	public static SqlServerFactory Instance = new SqlServerFactory();
	public override DbConnection CreateConnection()
	{
		return new SqliteConnection();
	}
	public override DbDataAdapter CreateDataAdapter()
	{
		return new TSqlDataAdapter();
	}
}
public class TSqlDataAdapter : DbDataAdapter
{
	protected override int Fill(DataTable[] dataTables, int startRecord, int maxRecords, IDbCommand command, CommandBehavior behavior)
	{
		// Unlike SqlDataAdapter, which sends the command text unchanged, this rewrites it for
		// SQLite: isnull becomes ifnull, every + becomes ||, and "varchar(n)," is removed, so
		// convert(varchar(10),d,103) reaches SQLite as convert(d,103).
		string strQuery = Regex.Replace(command.CommandText.Replace("isnull(", "ifnull(").Replace("+", "||"), @"varchar\(\d+\),", "");
		command.CommandText = Regex.Replace(strQuery, @"right\((.+?\)),(\d+)\)", "substr($1,-$2)");
		return base.Fill(dataTables, startRecord, maxRecords, command, behavior);
	}
}
[SqliteFunction(Name = "convert")]
public class TSqlConvert : SqliteFunction
{
	public override object Invoke(object[] args)
	{
		// Any style other than 103 gives HH:mm:ss here, unlike SQL Server, where each style number
		// has its own format.
		return args[0] is DBNull ? args[0] : DateTime.Parse(args[0].ToString()).ToString((long)args[1] == 103 ? "dd'/'MM'/'yyyy" : "HH:mm:ss");
	}
}
