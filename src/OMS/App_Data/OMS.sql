Create Table tbl_master_user
(
	User_Id int, User_Name varchar(50), User_LoginId varchar(50)
);
Create Table Trans_Exportfiles
(
	ExportFiles_ID int, Exportfiles_Segment varchar(50), ExportFiles_Type varchar(50), ExportFiles_Name varchar(50),
	ExportFiles_BatchNumber varchar(50), ExportFiles_Path varchar(250), ExportFiles_CreateUser int, ExportFiles_CreateDateTime datetime,
	ExportFiles_BatchStatus char(1), ExportFiles_ModifyUser int, ExportFiles_ModifyDateTime datetime
);
