Create Table tbl_master_user
(
	User_Id int, User_Name text, User_LoginId text
);
Create Table Trans_Exportfiles
(
	ExportFiles_ID int, Exportfiles_Segment text, ExportFiles_Type text, ExportFiles_Name text,
	ExportFiles_BatchNumber text, ExportFiles_Path text, ExportFiles_CreateUser int, ExportFiles_CreateDateTime datetime,
	ExportFiles_BatchStatus text, ExportFiles_ModifyUser int, ExportFiles_ModifyDateTime datetime
);
