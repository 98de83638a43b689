<%@ Page Language="C#" CodeFile="GenericBatchMaintenance.aspx.cs" Inherits="GenericRoutines_Batch_GenericBatchMaintenance" %>
<script>
	function SignOff() { location = '../../Login.aspx'; }
	function Page_Load() { }
</script>
<form runat="server">
	<input type="button" value="Refresh" onclick="gridBatch.PerformCallback('BindGrid')"/>
	<dx:ASPxGridView ID="gridBatch" runat="server" KeyFieldName="ExportFiles_ID" AutoGenerateColumns="False" OnRowDeleting="gridBatch_RowDeleting" OnCustomCallback="gridBatch_CustomCallback" OnCommandButtonInitialize="gridBatch_CommandButtonInitialize">
		<Columns>
			<dx:GridViewCommandColumn ShowDeleteButton="True"/>
			<dx:GridViewDataTextColumn FieldName="Exportfiles_Segment"/>
			<dx:GridViewDataTextColumn FieldName="ExportFiles_BatchNumber"/>
			<dx:GridViewDataTextColumn FieldName="ExportFiles_Path"/>
			<dx:GridViewDataTextColumn FieldName="ExportFiles_CreateUser"/>
			<dx:GridViewDataTextColumn FieldName="ExportFiles_CreateDateTime"/>
			<dx:GridViewDataTextColumn FieldName="ExportFiles_BatchStatus"/>
			<dx:GridViewDataTextColumn FieldName="ExportFiles_ModifyUser"/>
			<dx:GridViewDataTextColumn FieldName="ExportFiles_ModifyDateTime"/>
		</Columns>
	</dx:ASPxGridView>
</form>
