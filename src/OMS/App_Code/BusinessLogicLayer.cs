/*
 * Reads query results into DataTables and runs UPDATE statements through an ADO.NET provider
 * chosen from configuration. It also adds helpers for server-mapped files, writing CSV and sending
 * a file to the browser. DBEngine builds one connection in its constructor and GenericMethod
 * inherits it, so all query helpers share that connection. GetDataTable leaves opening and closing
 * to the data adapter, while SetFieldValue opens the connection itself and closes it in finally.
 */
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Web;

namespace BusinessLogicLayer
{
	public class DBEngine
	{
		DbProviderFactory oFactory;
		DbConnection oConnection;
		public DBEngine(string strConnection)
		{
			// Provider name and connection string both come from the DBConnectionDefault entry; if
			// that entry is missing, oSettings is null and the next line throws.
			ConnectionStringSettings oSettings = ConfigurationManager.ConnectionStrings["DBConnectionDefault"];
			oFactory = DbProviderFactories.GetFactory(oSettings.ProviderName);
			oConnection = oFactory.CreateConnection();
			oConnection.ConnectionString = oSettings.ConnectionString;
		}
		public DataTable GetDataTable(string strQuery)
		{
			DataTable dt = new DataTable();
			DbDataAdapter oAdapter = oFactory.CreateDataAdapter();
			oAdapter.SelectCommand = oConnection.CreateCommand();
			oAdapter.SelectCommand.CommandText = strQuery;
			// Fill opens the closed connection for the query and closes it again afterwards.
			oAdapter.Fill(dt);
			return dt;
		}
		public int SetFieldValue(string strTable, string strFieldValues, string strCondition)
		{
			DbCommand oCommand = oConnection.CreateCommand();
			// The statement is built by plain concatenation, e.g. ("T", "A=1", "Id=2") gives
			// "Update T Set A=1 Where Id=2"; the return value is the number of rows affected.
			oCommand.CommandText = "Update " + strTable + " Set " + strFieldValues + " Where " + strCondition;
			oConnection.Open();
			try
			{
				return oCommand.ExecuteNonQuery();
			}
			finally
			{
				oConnection.Close();
			}
		}
	}

	public class GenericMethod : DBEngine
	{
		public GenericMethod() : base(string.Empty)
		{
		}
		public bool isObjNull(string strType, object obj, int intCount)
		{
			// True when obj is null or has fewer than intCount rows, so intCount 1 means "no
			// rows"; strType is not read, and an obj that is not a DataTable throws on the cast.
			return obj == null || ((DataTable)obj).Rows.Count < intCount;
		}
		public void DeleteExistingFile(string strPath)
		{
			File.Delete(HttpContext.Current.Server.MapPath(strPath));
		}
		public bool IsDirectoryExist(string strPath, bool blnCreate)
		{
			string strFolder = HttpContext.Current.Server.MapPath(strPath);
			// Because || short-circuits, creation is tried only when the folder is missing and
			// blnCreate is true.
			return Directory.Exists(strFolder) || blnCreate && Directory.CreateDirectory(strFolder).Exists;
		}
		public bool WriteFile(DataTable dt, string strPath, string strSeparator, bool blnHeader)
		{
			string strText = blnHeader ? string.Join(strSeparator, dt.Columns.Cast<DataColumn>()) + "\r\n" : "";
			foreach (DataRow dr in dt.Rows)
			{
				// A field holding a quote, CR, LF or the separator's first character is quoted
				// with inner quotes doubled, e.g. a"b becomes "a""b"; other fields are written as
				// they are.
				strText += string.Join(strSeparator, dr.ItemArray.Select(o => o.ToString()).Select(s => s.IndexOfAny(new char[] { '"', '\r', '\n', strSeparator[0] }) < 0 ? s : '"' + s.Replace("\"", "\"\"") + '"')) + "\r\n";
			}
			File.WriteAllText(strPath, strText);
			return true;
		}
	}

	public class GenericCsvExport
	{
		public void DownloadFile(string strPath, string strFileName)
		{
			HttpResponse oResponse = HttpContext.Current.Response;
			oResponse.AddHeader("Content-Disposition", "attachment; filename=" + strFileName);
			oResponse.TransmitFile(strPath);
			// End stops further processing of the request once the file has been sent.
			oResponse.End();
		}
	}

	public class GenericStoreProcedure
	{
	}
}
