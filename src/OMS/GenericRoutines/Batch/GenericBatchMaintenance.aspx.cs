/*
 * Lists export-file batch records of one file type in a grid and lets the user cancel a batch.
 * Page_Load copies the file type and filter from the query string into session and calls BindGrid,
 * which queries Trans_Exportfiles and binds the result. The row-deleting handler marks the row
 * canceled and deletes its file rather than removing the record, then rebinds. The callback and
 * command-button handlers reuse the stored filter to rebind and hide buttons on canceled rows.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using BusinessLogicLayer;
using DevExpress.Web.ASPxGridView;

public partial class GenericRoutines_Batch_GenericBatchMaintenance : System.Web.UI.Page
{
    #region GlobalDeclaration
    DBEngine oDBEngine;
    GenericMethod oGenericMethod;
    DataSet dsFetch;
    DataTable dtFetch;
    #endregion
    GenericStoreProcedure oGenericStoreProcedure; 
    /// <summary>
    /// Held in session so callbacks reuse the filter from the last page load; BindGrid appends it
    /// verbatim after "and".
    /// </summary>
    public string SqlWhere
    {
        get
        {
            return (string)Session["SqlWhere"];
        }
        set
        {
            Session["SqlWhere"] = value;
        }
    }
    /// <summary>
    /// Held in session; BindGrid doubles any single quotes before placing it inside the quoted
    /// literal.
    /// </summary>
    public string FileType
    {
        get
        {
            return (string)Session["FileType"];
        }
        set
        {
            Session["FileType"] = value;
        }
    }

    private void Export_Execution(DataTable dt, string FileName)
    {
        string filepath = "../ExportFiles/ShortageReporting/";
        oGenericMethod = new GenericMethod();
        oGenericMethod.IsDirectoryExist(filepath, true);
        GenericCsvExport oGenericCsvExport = new GenericCsvExport();
        oGenericMethod.DeleteExistingFile(filepath + FileName);
        bool res = oGenericMethod.WriteFile(dt, Server.MapPath(filepath + FileName), ",", true);
        if (res == true)
        {
            oGenericCsvExport.DownloadFile(Server.MapPath(filepath + FileName), FileName);
        }
    }
    protected void BindGrid(string FileType, string SqlWhere)
    {
        // Builds each user as "Name[ LoginId ]" and each timestamp as dd/mm/yyyy hh:mi:ss by
        // joining styles 103 and 108. A null status counts as 'E' and shows "Exported", 'C' shows
        // "Canceled", and any other code yields null.
        dtFetch = oGenericMethod.GetDataTable(@"Select ExportFiles_ID,Exportfiles_Segment,ExportFiles_Type,ExportFiles_Name,
                                ExportFiles_BatchNumber,ExportFiles_Path,
                                (Select Ltrim(Rtrim(User_Name))+'[ '+Ltrim(Rtrim(User_LoginId))+' ]' from tbl_master_user 
                                Where User_Id=Exportfiles_CreateUser) ExportFiles_CreateUser,
                                (convert(varchar(10),ExportFiles_CreateDateTime, 103) + ' '+right(convert(varchar(32),ExportFiles_CreateDateTime,108),8)) ExportFiles_CreateDateTime,
                                Case 
									When isnull(ExportFiles_BatchStatus,'E')='E' Then 'Exported'  
									When isnull(ExportFiles_BatchStatus,'E')='C' Then 'Canceled'
								End ExportFiles_BatchStatus,
                                (Select Ltrim(Rtrim(User_Name))+'[ '+Ltrim(Rtrim(User_LoginId))+' ]' from tbl_master_user 
                                 Where User_Id=ExportFiles_ModifyUser) ExportFiles_ModifyUser,
                                (convert(varchar(10),ExportFiles_ModifyDateTime, 103) + ' '+right(convert(varchar(32),ExportFiles_ModifyDateTime,108),8)) ExportFiles_ModifyDateTime
                                from Trans_Exportfiles Where ExportFiles_Type='" + (FileType ?? string.Empty).Replace("'", "''") + "' and " + SqlWhere);
        // When the check returns false the table is bound; otherwise the grid is bound to null,
        // which leaves it empty.
        if (oGenericMethod.isObjNull("DT", dtFetch, 1) == false)
        {
            gridBatch.DataSource = dtFetch;
            gridBatch.DataBind();
        }
        else
        {
            gridBatch.DataSource = null;
            gridBatch.DataBind();
        }
    }
    protected void Page_Load(object sender, EventArgs e)
    {
        #region Init
        oDBEngine = new DBEngine(string.Empty);
        oGenericMethod = new GenericMethod();
        // The sign-off script is only queued, so the rest of the load still runs for a session
        // without a user id.
        if (HttpContext.Current.Session["userid"] == null)
        {
            Page.ClientScript.RegisterStartupScript(this.GetType(), "SignOff", "<script>SignOff();</script>");
        }
        Page.ClientScript.RegisterStartupScript(this.GetType(), "PageLoad", "<script>Page_Load();</script>");
        #endregion
        // Runs on every request, callbacks included, so the session values always follow the
        // current query string.
        FileType = Request.QueryString["FileType"];
        SqlWhere = Request.QueryString["SqlWhere"];
        BindGrid(FileType, SqlWhere);
    }
    protected void gridBatch_RowDeleting(object sender, DevExpress.Web.Data.ASPxDataDeletingEventArgs e)
    {
        string keyValue = "Exportfiles_Id=" + e.Keys["ExportFiles_ID"].ToString();
        string strFieldValues = "ExportFiles_BatchStatus='C',ExportFiles_ModifyUser=" + Session["UserID"] + ",ExportFiles_ModifyDateTime='" + DateTime.Now + "'";
        if ((oDBEngine.SetFieldValue("Trans_Exportfiles", strFieldValues, keyValue)) > 0)
        {           
            // Runs only when the update touched at least one row; the row's third value is passed
            // as the file to delete.
            oGenericMethod.DeleteExistingFile(e.Values[2].ToString());
        }
        // Cancelling stops the grid from removing the record itself, and the rebind then shows the
        // row as "Canceled".
        e.Cancel = true;
        gridBatch.CancelEdit();
        BindGrid(FileType, SqlWhere);
    }
    protected void gridBatch_CustomCallback(object sender, ASPxGridViewCustomCallbackEventArgs e)
    {
        gridBatch.JSProperties["cpBatchData"] = null;
        // Only the first '~'-separated token is read; any command other than "BindGrid" just
        // clears cpBatchData.
        string[] strSplitCommand = (e.Parameters).Split('~');
        string strFinalAction = strSplitCommand[0];
        if (strFinalAction == "BindGrid")
        {
            BindGrid(FileType, SqlWhere);
        }
    }
    protected void gridBatch_CommandButtonInitialize(object sender, ASPxGridViewCommandButtonEventArgs e)
    {
        string strStatus = gridBatch.GetRowValues(e.VisibleIndex, "ExportFiles_BatchStatus").ToString();
        // Matches the display text from the query's CASE, so a canceled batch shows no command
        // buttons and cannot be canceled again.
        if (strStatus == "Canceled")
        {
            e.Visible = false;
        }
        else
        {
            e.Visible = true;
        }
    }
}
