/*
 * Keeps the app's local SQLite store for offline field work. Master lists and user accounts arrive
 * from the server as DataTables and are copied in by the insert_..._For_Offile_Access methods,
 * which skip ids already present. Screens save new records through the Save_ and Sve_ methods with
 * is_Synced 0, and read option lists and reports as cursors. A sync step reads unsynced rows
 * through the get_ methods and, once the server holds them, flips them through the Update_
 * methods. Every method reaches the file through ReadableDatabase or WritableDatabase, so the
 * first call creates or upgrades it; callers close returned cursors.
 */
using System;
using System.Data;

using Android.Content;
using Android.Database;
using Android.Database.Sqlite;


namespace QuateNo
{
    /// <summary>
    /// Subclass of the platform's SQLiteOpenHelper. The base class opens the file named by
    /// APP_DATABASENAME on the first ReadableDatabase or WritableDatabase access, calling OnCreate
    /// for a new file or OnUpgrade when the stored version is below APP_DATABASE_VERSION. No method
    /// here keeps its own handle; each asks the helper again, so all of them share the database
    /// object the helper caches.
    /// </summary>
    public class DbHelper : SQLiteOpenHelper
    {
        #region " ====== CLASS GLOBAL VARIABLES AND CONSTANTS ======"
		/// <summary>
		/// Name of the database file the helper opens. A different name would open, and create, a
		/// separate empty file, leaving every existing row in the old one.
		/// </summary>
		const string APP_DATABASENAME = "QuateNo.db";
        /// <summary>
        /// Schema version written into the file. Raising it makes the next open call OnUpgrade with
        /// the file's stored version and this value. Setting it below a device's stored version
        /// makes the base class refuse the open with a downgrade error, because OnDowngrade is not
        /// overridden.
        /// </summary>
        const int APP_DATABASE_VERSION = 27;

        #endregion
        #region " ====== constructor ======"
        /// <summary>
        /// Passes null for the cursor factory, so queries return the platform's default cursors.
        /// Construction does not touch the file; opening happens on the first database access.
        /// </summary>
        public DbHelper(Context ctx) : base(ctx, APP_DATABASENAME, null, APP_DATABASE_VERSION)
        {

        }



        #endregion
        #region Database Oparations

        /// <summary>
        /// Reached when the stored version is lower than APP_DATABASE_VERSION, with oldVersion as
        /// stored and newVersion equal to the constant. There are no per-version migration steps:
        /// re-running OnCreate adds whatever tables the older file lacks, then the version test
        /// decides whether downloaded login rows are cleared.
        /// </summary>
        public override void OnUpgrade(SQLiteDatabase db, int oldVersion, int newVersion)
        {
            // Has to run before the delete below, so that on a file which never had
            // Tbl_Person_Login the table exists by the time it is emptied. Each CREATE uses IF NOT
            // EXISTS, so tables already present keep their columns and rows. Example: a file at
            // version 26 gains any missing tables and then loses its login rows; a file already at
            // 27 going higher keeps them.
            OnCreate(db);
            // Users downloaded before passwords were kept hashed can't log in: the login Sync downloads them again.
            if (oldVersion < 27) db.ExecSQL("delete from Tbl_Person_Login");
        }

        /// <summary>
        /// Returns the file system path of the database file.
        /// </summary>
        public String db_Bkup()
        {
            // Reading ReadableDatabase first forces the helper to open, and if needed create or
            // upgrade, the file, so the returned path names a file that exists with the current
            // schema.
            SQLiteDatabase db = this.ReadableDatabase;
            // Path is the absolute location of the open file; the database object is left open for
            // the other methods.
            return db.Path;
        }

        /// <summary>
        /// Builds the whole schema in one pass. Because each statement uses CREATE TABLE IF NOT
        /// EXISTS, calling it on a file that already holds some or all tables leaves those tables
        /// and their rows as they are, which is what OnUpgrade relies on. Single-quoted and
        /// backquoted names in these statements are both read by SQLite as column names. No foreign
        /// keys are declared anywhere, so SQLite does not check that stored ids point at existing
        /// rows.
        /// </summary>
        public override void OnCreate(SQLiteDatabase db)
        {
            // One row per app login on the device. Login_Time and AddedOn are filled at save;
            // Logout_Time stays NULL while the session is open, and that NULL is what
            // get_Previous_login_Status and Logout look for. is_Synced and Sync_Date track upload
            // for this table, where the field-entry tables use Synced_On instead of Sync_Date.
            db.ExecSQL(@"CREATE TABLE IF NOT EXISTS `tbl_AppLoginHistory` (
	                    `AppLoginHistory_Id` INTEGER PRIMARY KEY AUTOINCREMENT,
	                    `AppLoginHistory_UserId` INTEGER,
	                    `AppLoginHistory_AppVersion` TEXT,
	                    `DeviceID` TEXT,
	                    `NetworkOperatorName` TEXT,
	                    `DeviceSoftwareVersion` TEXT,
	                    `Line1Number` TEXT,
	                    `NetworkCountryIso` TEXT,
	                    `NetworkOperator` TEXT,
	                    `SimCountryIso` TEXT,
	                    `SimOperator` TEXT,
	                    `SimOperatorName` TEXT,
	                    `SimSerialNumber` TEXT,
	                    `SubscriberId` TEXT,
	                    `codeName` TEXT,
	                    `codeNum` TEXT,
	                    `sdkNum` TEXT,
	                    `KernelVersion` TEXT,
                        'Latitude' TEXT,
                        'Longitude' TEXT,
                        'GPSAddress' TEXT,
	                    `Login_Time` TEXT,
	                    `Logout_Time` TEXT,
	                    `AddedOn` TEXT,
                        `is_Synced` INTEGER,
                        `Sync_Date` TEXT,
	                    `Is_Active` INTEGER)");

            ////// Master Tables
            db.ExecSQL(@"CREATE TABLE IF NOT EXISTS `M_Farmer_Type` (
                        `M_Farmer_Type_Id`	INTEGER PRIMARY KEY AUTOINCREMENT,
                        `Farmer_Type`       TEXT,
                        'Comments'          TEXT,
                        'Created_By'        INTEGER NULL,
                        'Created_Date'      TEXT,
                        'Modified_By'       INTEGER NULL,
                        'Modified_Date'     TEXT,
                        'Is_Active'         TEXT)");

            // Crop master list filled by insert_M_Crop_For_Offile_Access, which writes the
            // server's id into M_Crop_Id instead of letting AUTOINCREMENT choose it;
            // Tbl_Farmer.M_Crop_Id stores those ids. Is_Active is text, and Get_Crop_Type lists
            // only rows where it reads exactly 'True'.
            db.ExecSQL(@"CREATE TABLE IF NOT EXISTS `M_Crop` (
	                    `M_Crop_Id` 	INTEGER PRIMARY KEY AUTOINCREMENT,
	                    `Crop_Name`	    TEXT ,
	                    `Comments`      TEXT,
	                    `Created_By`    INTEGER NULL,
                        'Created_Date'  TEXT,
                        'Modified_By'   INTEGER NULL,   
                        'Modified_Date' TEXT ,
                        'Is_Active'     TEXT )");

            // Options for the flowering and fruiting stage, referenced by
            // Tbl_Farmer_Demo_Follow_Up.M_Follow_Up_Flowering_And_Fruiting_Id. Its insert method
            // is the only master insert that also copies Modified_Date from the server row.
            db.ExecSQL(@"CREATE TABLE IF NOT EXISTS `M_Follow_Up_Flowering_And_Fruiting` (
	                    `M_Follow_Up_Flowering_And_Fruiting_Id`	INTEGER PRIMARY KEY AUTOINCREMENT,
	                    `Flowering_And_Fruiting`                TEXT,
                        'Created_By'                            INTEGER NULL,
                        'Created_Date'                          TEXT,
                        'Modified_By'                           INTEGER NULL,
                        'Modified_Date'                         TEXT,
                        'Is_Active'                             TEXT)");

            // Germination options. Like the other M_Follow_Up_ tables it holds a text label, audit
            // columns and a text Is_Active, with ids supplied by the server rather than generated
            // on the device.
            db.ExecSQL(@"CREATE TABLE IF NOT EXISTS `M_Follow_Up_Germination` (
	                    `M_Follow_Up_Germination_Id`	INTEGER PRIMARY KEY AUTOINCREMENT,
	                    `Germination`	                TEXT,
                        'Created_By'                    INTEGER NULL ,              
                        'Created_Date'                  TEXT,
                        'Modified_By'                   INTEGER NULL,
                        'Modified_Date'                 TEXT,
                        'Is_Active'                     TEXT)");

            // Irrigation options for follow-ups. Two lookups read it,
            // Get_M_Follow_Up_Irrigation_Type and Get_M_Demo_Follow_Up_Irrigation, and both run
            // the same query.
            db.ExecSQL(@"CREATE TABLE IF NOT EXISTS `M_Follow_Up_Irrigation` (
	                    `M_Follow_Up_Irrigation_Id`	INTEGER PRIMARY KEY AUTOINCREMENT,
	                    `Irrigation`	            TEXT,
                        'Created_By'                INTEGER NULL,
                        'Created_Date'              TEXT,
                        'Modified_By'               INTEGER NULL,
                        'Modified_Date'             TEXT,
                        'Is_Active'                 TEXT)");

            // Labor options; its insert writes only the id, the label and Is_Active, so the audit
            // columns stay NULL on the device.
            db.ExecSQL(@"CREATE TABLE IF NOT EXISTS `M_Follow_Up_Labor` (
                        `M_Follow_Up_Labor_Id`	INTEGER PRIMARY KEY AUTOINCREMENT,
                        `Labor`                 TEXT,
                        `Created_By`            INTEGER NULL,
                        `Created_Date`	        TEXT,
                        'Modified_By'           INTEGER NULL,
                        'Modified_Date'         TEXT,
                        'Is_Active'             TEXT)");

            // Pesticide options, listed by Get_Pesticide_Type and referenced by
            // M_Follow_Up_Pesticide_Id in the follow-up table.
            db.ExecSQL(@"CREATE TABLE IF NOT EXISTS `M_Follow_Up_Pesticide` (
	                    `M_Follow_Up_Pesticide_Id`  INTEGER PRIMARY KEY AUTOINCREMENT,
	                    `Pesticide`                 TEXT ,
	                    `Created_By`                INTEGER NULL,
	                    `Created_Date`              TEXT,
	                    `Modified_By`               INTEGER NULL,
	                    `Modified_Date`             TEXT,
	                    `Is_Active`                 TEXT)");

            // Its id goes into Tbl_Farmer_Demo_Follow_Up.M_Follow_Up_Qualtity_And_Tast_Id. The
            // lookup, the insert and the follow-up save all name this table and its columns
            // exactly as declared here, so a rename has to change all of them together.
            db.ExecSQL(@"CREATE TABLE IF NOT EXISTS 'M_Follow_Up_Qualtity_And_Tast' (
	                    'M_Follow_Up_Qualtity_And_Tast_Id'  INTEGER PRIMARY KEY AUTOINCREMENT,
	                    'Qualtity_And_Tast'                 TEXT,
	                    'Created_By'                        INTEGER NULL,
	                    'Created_Date'                      TEXT NULL,
	                    'Modified_By'                       INTEGER NULL,
	                    'Modified_Date'                     TEXT,
	                    'Is_Active'                         TEXT)");

            // Modified_By is declared plain INTEGER here; in SQLite that accepts NULL just like
            // the INTEGER NULL used in the other tables, so the difference has no effect.
            db.ExecSQL(@"CREATE TABLE IF NOT EXISTS 'M_Follow_Up_Root_Growth' (
	                    'M_Follow_Up_Root_Growth_Id' INTEGER PRIMARY KEY AUTOINCREMENT,
	                    'Root_Growth' TEXT,
	                    'Created_By' INTEGER NULL,
	                    'Created_Date' TEXT ,
	                    'Modified_By' INTEGER,
	                    'Modified_Date' TEXT,
	                    'Is_Active' TEXT)");

            // Stem girth options, filled and read the same way as the other follow-up lists.
            db.ExecSQL(@"CREATE TABLE IF NOT EXISTS `M_Follow_Up_Stem_Girth` (
	                    `M_Follow_Up_Stem_Girth_Id`	INTEGER PRIMARY KEY AUTOINCREMENT,
	                    `Stem_Girth`                TEXT,
                        'Created_By'                INTEGER NULL,             
                        'Created_Date'              TEXT,
                        'Modified_By'               INTEGER NULL,
                        'Modified_Date'             TEXT,
                        'Is_Active'                 TEXT)");

            // Vegetative-stage options read by Get_Vegetative_Type; the matching insert writes
            // only the id, label and Is_Active.
            db.ExecSQL(@"CREATE TABLE IF NOT EXISTS `M_Follow_Up_Vegetative` (
	                    `M_Follow_Up_Vegetative_Id`	INTEGER PRIMARY KEY AUTOINCREMENT,
	                    `Vegetative`            	TEXT ,
                        `Created_By `           	INTEGER NULL,
                        'Created_Date'              TEXT ,
                        'Modified_By'               INTEGER NULL, 
                        'Modified_Date'             TEXT,
                        'Is_Active'                 TEXT)");

            // Yield-increase options, the last of the lists whose ids a follow-up row stores.
            db.ExecSQL(@"CREATE TABLE IF NOT EXISTS `M_Follow_Up_Yield_Increase` (
	                    `M_Follow_Up_Yield_Increase_Id`	INTEGER PRIMARY KEY AUTOINCREMENT,
	                    `Yield_Increase`            	TEXT ,
                        `Created_By `           	    INTEGER NULL,
                        'Created_Date'                  TEXT ,
                        'Modified_By'                   INTEGER NULL, 
                        'Modified_Date'                 TEXT,
                        'Is_Active'                     TEXT)");

            // Unlike most master tables, Is_Active is declared INTEGER. The insert stores the
            // server cell's text; SQLite keeps text such as 'True' unchanged in an INTEGER column
            // because it cannot be read as a number, so the Is_Active='True' filter in
            // Get_Irrigation_Type still matches it.
            db.ExecSQL(@"CREATE TABLE IF NOT EXISTS `M_Irrigation_Type` (
	                    `M_Irrigation_Type_Id`	INTEGER PRIMARY KEY AUTOINCREMENT,
	                    `Irrigation_Type`       TEXT,
                        `Comments`           	TEXT,
                        'Created_By'            INTEGER NULL,
                        'Created_Date'          TEXT,
                        'Modified_By'           INTEGER NULL, 
                        'Modified_Date'         TEXT,
                        'Is_Active'             INTEGER NULL)");

            // Meeting types, joined by Get_MeetingDetails on M_Meeting_Type_Id to show each
            // meeting's type label; a meeting whose type id has no row here drops out of that
            // report.
            db.ExecSQL(@"CREATE TABLE IF NOT EXISTS `M_Meeting_Type` (
	                    `M_Meeting_Type_Id`	        INTEGER PRIMARY KEY AUTOINCREMENT,
	                    `Meeting_Type`            	TEXT,
                        `Comments`           	    TEXT,
                        'Created_By'                INTEGER NULL, 
                        'Created_Date'              TEXT,
                        'Modified_By'               INTEGER NULL, 
                        'Modified_Date'             TEXT,
                        'Is_Active'                 TEXT)");

            // Holds office-work entries made on the device: Sve_M_Office_Work inserts them with
            // is_Synced 0, get_M_Office_Work reads them for upload, and Update_M_Office_Work
            // stamps them once sent.
            db.ExecSQL(@"CREATE TABLE IF NOT EXISTS `M_Office_Work` (
	                    'M_Office_Work_Id'      	INTEGER PRIMARY KEY AUTOINCREMENT,
	                    'Work_Date'             	TEXT ,
                        'Detail_Of_Work_Done'       TEXT,
                        'Comments'                  TEXT,
                        'Created_By'           	    INTEGER NULL,
                        'Created_Date'              TEXT, 
                        'Modified_By'               INTEGER NULL, 
                        'Modified_Date'             TEXT,
                        'Is_Active'                 TEXT,
                        'is_Synced'                 Integer,
                        'Latitude'                  TEXT,
                        'Longitude'                 TEXT,
                        'GPSAddress'                TEXT,
                        'Synced_On'                 Text  )");

            // ATP entries saved by Save_TBL_ATO. Other methods name the table Tbl_ATP; SQLite
            // matches table names without regard to case, so both spellings reach this one table.
            // The kilometre fields are declared TEXT.
            db.ExecSQL(@"CREATE TABLE IF NOT EXISTS `TBL_ATP` (
	                    `Tbl_ATP_Id` 	         INTEGER PRIMARY KEY AUTOINCREMENT,
	                    `ATP_Date`	             TEXT,
	                    `Call_Points`            TEXT,
                        'Distributor'            TEXT,
                        'Retailer'               TEXT,
                        'Demo_Follow'            TEXT,
                        'Farmer_Meetings'        TEXT,
                        'Retailer_Meetings'      TEXT,
                        'Night_Stay'             TEXT,
                        'Atp_Type'               TEXT,
                        'Comments'               TEXT,
	                    `Created_By`             INTEGER NULL,
                        'Created_Date'           TEXT NULL,
                        'Modified_By'            INTEGER NULL,   
                        'Modified_Date'          TEXT ,
                        'Is_Active'              TEXT ,
                        'is_Synced'              Integer,
                        'Latitude'               TEXT,
                        'Longitude'              TEXT,
                        'GPSAddress'             TEXT,
                        'Opening_Km'             TEXT,
                        'Closing_Km'             TEXT,
                        'Personel_Km'            TEXT,
                        'Official_Km'            TEXT,
                        'Reason_For_Deviation'   TEXT,
                        'Synced_On'              Text)");

            // M_Jurisdiction_App_Id holds the farmer's district id from M_Jurisdiction. The detail
            // and report queries join it to M_Jurisdiction for the district name, and again
            // through that row's Parent_Jurisdiction_Id for the state name. Land, quantity and
            // area figures are kept as TEXT.
            db.ExecSQL(@"CREATE TABLE IF NOT EXISTS `Tbl_Farmer` (
	                    `Tbl_Farmer_Id` 	        INTEGER PRIMARY KEY AUTOINCREMENT,
	                    `Farmer_Name`	            TEXT ,
	                    `Mobile_No`                 TEXT ,
                        'M_Jurisdiction_App_Id'     TEXT,
                        'Land_Owned_In_Acres'       TEXT,
                        'Land_Leased_In_Acres'      TEXT,
                        'M_Farmer_Type_Id'          INTEGER NULL,
                        'M_Irrigation_Type_Id'      INTEGER NULL,
                        'M_Crop_Id'                 INTEGER NULL,
                        'Other_Crop'                TEXT,
	                    `Image_Name1`               TEXT,
                        'Image_File_Extension1'     TEXT,
                        'Image_Path1'               TEXT,   
                        'Image_Name2'               TEXT ,
                        'Image_File_Extension2'     TEXT,
                         'Image_Path2'              TEXT,
                        'Quantity_In_Kg'            TEXT,
                        'Application_Type'          TEXT,
                        'Area_In_Sq_Ft'             TEXT,
                        'Associated_Party_Name'     TEXT,
                        'Comments'                  TEXT,
                        'Created_By'                INTEGER NULL,
                        'Created_Date'              TEXT,
                        'Modified_By'               INTEGER NULL,
                        'Modified_Date'             TEXT,
                        'Village'                   TEXT,
                        'taluka'                    TEXT,
                        'Is_Active'                 TEXT ,
                        'is_Synced'                 Integer,
                        'Latitude'                  TEXT,
                        'Longitude'                 TEXT,
                        'GPSAddress'                TEXT,
                        'Synced_On'                 Text)");

            // Laid out like Tbl_Farmer: the district id in M_Jurisdiction_App_Id, business figures
            // mostly as TEXT, No_Of_Plots as INTEGER, and the shared sync and location columns at
            // the end.
            db.ExecSQL(@"CREATE TABLE IF NOT EXISTS `Tbl_Agro_Customer` (
	                    `Tbl_Agro_Customer_Id` 	    INTEGER PRIMARY KEY AUTOINCREMENT,
	                    `Firm_Name`	                TEXT ,
                        'Mobile_No'                 TEXT ,
                        'M_Jurisdiction_App_Id'     TEXT,
                        'Meeting_Date'              TEXT,
                        'Contact_Person_Name'       TEXT,
                        'Area_Served_In_Acres'      TEXT,
                        'Farmer_Connectivity'       TEXT,
                        'Approx_Turnover_In_Lacs'   TEXT,
                        'No_Of_Associated_Retailers' TEXT,
	                    `No_Of_Plots`               INTEGER NULL,
                        'No_Of_Field'               TEXT,
                        'Customer_Type'             TEXT,
                        'Order_In_Kg'               TEXT,
                        'Pack_Size'                 TEXT,
                        'Comments'                  TEXT,
                        'Created_By'                INTEGER null,
                        'Created_Date'              TEXT,
                        'Modified_By'               INTEGER NULL,   
                        'Modified_Date'             TEXT ,
                        'Taluka'                    TEXT,
                        'Village'                   TEXT,
                        'Is_Active'                 TEXT ,
                        'is_Synced'                 Integer,
                        'Latitude'                  TEXT,
                        'Longitude'                 TEXT,
                        'GPSAddress'        TEXT,
                        'Synced_On'                 Text )");

            // One row per demo follow-up visit, pointing at a Tbl_Farmer row and at one option in
            // each M_Follow_Up_ master table, with free-text comments for some stages. The image
            // columns exist here but the save method does not write them.
            db.ExecSQL(@"CREATE TABLE IF NOT EXISTS `Tbl_Farmer_Demo_Follow_Up` (
	                    `Tbl_Farmer_Demo_Follow_Up_Id` 	             INTEGER PRIMARY KEY AUTOINCREMENT,
	                    `Tbl_Farmer_Id`	                             INTEGER NULL ,
	                    `M_Follow_Up_Germination_Id`                 INTEGER NULL,
                        'Follow_Up_Germination_Comments'             TEXT,
                        'M_Follow_Up_Vegetative_Id'                  INTEGER NULL,
                        'Follow_Up_Vegetative_Comments'              TEXT,
                        'M_Follow_Up_Flowering_And_Fruiting_Id'      INTEGER NULL,
                        'Follow_Up_Flowering_And_Fruiting_Comments'  TEXT,
                        'M_Follow_Up_Irrigation_Id'                  INTEGER NULL,
                        'M_Follow_Up_Labor_Id'                       INTEGER NULL,
                        'M_Follow_Up_Pesticide_Id'                   INTEGER NULL,
	                    `M_Follow_Up_Qualtity_And_Tast_Id`           INTEGER NULL,
                        'M_Follow_Up_Root_Growth_Id'                 INTEGER NULL,
                        'M_Follow_Up_Stem_Girth_Id'                  INTEGER NULL,
                        'M_Follow_Up_Yield_Increase_Id'              INTEGER NULL,
                        'Final_Comments'                             TEXT,
                        'Image_Name1'                                TEXT,
                        'Image_File_Extension1'                      TEXT,
                        'Image_Path1'                                TEXT,
                        'Created_By'                                 INTEGER NULL,
                        'Created_Date'                               TEXT,
                        'Modified_By'                                INTEGER NULL,   
                        'Modified_Date'                              TEXT ,
                        'Is_Active'                                  TEXT,
                        'is_Synced'                                  Integer,
                        'Latitude'                                   TEXT,
                        'Longitude'                                  TEXT,
                         'GPSAddress'        TEXT,
                        'Synced_On'                                  Text )");

            // Meetings with head counts as INTEGER. Sve_Meetings writes neither the image columns
            // nor Comments, so rows saved through it keep NULL there.
            db.ExecSQL(@"CREATE TABLE IF NOT EXISTS `Tbl_Meetings` (
	                    `Tbl_Meetings_Id` 	             INTEGER PRIMARY KEY AUTOINCREMENT,
	                    `M_Meeting_Type_Id`	             INTEGER NULL ,
	                    `Meeting_Date`                   TEXT,
                        'Meeting_Location'               TEXT,
                        'Number_Of_Dealers'              INTEGER NULL,
                        'Number_Of_Farmers'              INTEGER NULL,
                        'Image_Name1'                    TEXT,
                        'Image_File_Extension1'          TEXT,
                        'Image_Path1'                    TEXT,
                        'Image_Name2'                    TEXT,
                        'Image_File_Extension2'          TEXT,
	                    `Image_Path2`                    TEXT,
                        'Comments'                       TEXT,
                        'Created_By'                     INTEGER NULL,
                        'Created_Date'                   TEXT,
                        'Modified_By'                    INTEGER NULL,   
                        'Modified_Date'                  TEXT ,
                        'Is_Active'                      TEXT,
                        'is_Synced'                      Integer,
                        'Latitude'                       TEXT,
                        'Longitude'                      TEXT,
                         'GPSAddress'                    TEXT,
                        'Synced_On'                      Text )");

            // Attendance entries. There are no Created_By or Created_Date columns; Employee_ID and
            // Attendance_Date identify who and when, and the usual is_Synced and Synced_On columns
            // track upload.
            db.ExecSQL(@"CREATE TABLE IF NOT EXISTS `Tbl_EMployee_Attandance` (
	                    'Tbl_EMployee_Attandance_ID' 	  INTEGER PRIMARY KEY AUTOINCREMENT,
	                    'Employee_ID'	                  INTEGER NULL,
	                    'Latitude'                        TEXT,
                        'Longitude'                       TEXT,
                        'Attendance_Date'                 TEXT,
                        'Attendance_Status'               TEXT,  
                        'Is_Active'                       TEXT,
                        'is_Synced'                       Integer,
                         'GPSAddress'                     TEXT,
                        'Synced_On'                       Text )");

            #region Location Wise design

            // Location hierarchy: each row names its level in M_Level_Id and its parent row in
            // Parent_Jurisdiction_Id, which is TEXT. The district lookup compares that text with a
            // quoted id, and the report queries join a district row to its parent through it.
            db.ExecSQL(@"CREATE TABLE IF NOT EXISTS `M_Jurisdiction` (
	                    `M_Jurisdiction_Id` 	          INTEGER PRIMARY KEY AUTOINCREMENT,
	                    `M_Level_Id`	                  INTEGER NULL ,
	                    `Jurisdiction_Name_Eng`           TEXT,
                        'Parent_Jurisdiction_Id'          TEXT,
                        'Jurisdiction_Name_Hin'           TEXT,
                        'Created_By'                      INTEGER NULL ,
                        'Created_Date'                    TEXT,
                        'Modified_By'                     INTEGER NULL ,
                        'Modified_Date'                   TEXT,
                        'Is_Active'                       TEXT, 
                        'Jurisdiction_Code'               TEXT)");

            #endregion

            #region Login

            // Downloaded user accounts used for offline login. Person_Password holds the text
            // built by Hash_Password; Login reads T_Person_Detail_Id and T_Person_Login_Id from
            // the row that matches. Only the id, detail id, user name and password are filled by
            // the download.
            db.ExecSQL(@"CREATE TABLE IF NOT EXISTS `Tbl_Person_Login` (
	                    `T_Person_Login_Id`             INTEGER PRIMARY KEY AUTOINCREMENT,
	                    `M_Role_Id`	                    INTEGER NULL ,
	                    `T_Person_Detail_Id`            INTEGER NULL ,
                        'Person_UserName'               TEXT,
                        'Person_Password'               TEXT,
                        'Person_Last_Name'              TEXT,
                        'Person_Mobile_No'              TEXT,
                        'Person_Address'                TEXT)");

            #endregion
        }

        #endregion


        #region Local Lookups

        /// <summary>
        /// Finds farmers by exact mobile number together with their district and state names. Both
        /// joins are inner joins, so a farmer whose M_Jurisdiction_App_Id matches no jurisdiction
        /// row, or whose district row has no parent row, is not returned. The caller closes the
        /// cursor.
        /// </summary>
        public ICursor Get_Tbl_Farmer_Detail_db_local(String Mobile_No)
        {
            SQLiteDatabase db = this.ReadableDatabase;
            // M_Jurisdiction is joined twice under two aliases: first as the farmer's district,
            // then as that district's parent, reported as State_Name. A null number is bound as
            // the empty string; '=' never matches NULL, so farmers saved without a number are
            // never found.
            ICursor cursor = db.RawQuery("SELECT Tbl_Farmer_Id, Farmer_Name, Mobile_No, M_Jurisdiction_App_Id, M_Jurisdiction_App_District.Jurisdiction_Name_Eng as District_Name, M_Jurisdiction_App_State.Jurisdiction_Name_Eng as State_Name, Village, taluka FROM Tbl_Farmer inner join M_Jurisdiction M_Jurisdiction_App_District  on  M_Jurisdiction_App_District.M_Jurisdiction_Id = Tbl_Farmer.M_Jurisdiction_App_Id join M_Jurisdiction M_Jurisdiction_App_State on M_Jurisdiction_App_State.M_Jurisdiction_Id = M_Jurisdiction_App_District.Parent_Jurisdiction_Id where Mobile_No = ?", new string[] { Mobile_No ?? "" });
            return cursor;
        }

        /// <summary>
        /// Counts Tbl_Farmer rows with this exact mobile number; 0 means no farmer uses it.
        /// count(Mobile_No) skips NULLs, and LongForQuery returns the single value of the first
        /// result row, so two farmers sharing a number give 2.
        /// </summary>
        public int Get_Tbl_Farmer_Check_MobileNo_dblocal(String Mobile_No)
        {
            SQLiteDatabase db = ReadableDatabase;
            // The two string pieces join as "count (Mobile_No)FROM"; SQLite reads the closing
            // parenthesis as its own token, so the missing space does not change the query.
            return Convert.ToInt16(DatabaseUtils.LongForQuery(db, "SELECT  count (Mobile_No)" + "FROM Tbl_Farmer where Mobile_No=?", new string[] { Mobile_No ?? "" }));
        }

        /// <summary>
        /// Same count as the farmer check, run against Tbl_Agro_Customer: 0 when no customer has
        /// the number, otherwise how many do.
        /// </summary>
        public int Get_Tbl_Agro_Customer_Check_MobileNo_dblocal(String Mobile_No)
        {
            SQLiteDatabase db = ReadableDatabase;
            return Convert.ToInt16(DatabaseUtils.LongForQuery(db, "SELECT  count (Mobile_No)" + "FROM Tbl_Agro_Customer where Mobile_No=?", new string[] { Mobile_No ?? "" }));
        }

        /// <summary>
        /// Returns every jurisdiction row with no filter and no ORDER BY, so row order is whatever
        /// SQLite produces.
        /// </summary>
        public ICursor Get_M_Jurisdiction(DataTable dataTable)
        {

            SQLiteDatabase db = ReadableDatabase;
            ICursor cursor = db.RawQuery("select * from M_Jurisdiction ", null);
            return cursor;

        }

        /// <summary>
        /// Returns every downloaded login row, including the stored salted password text, again
        /// with no filter.
        /// </summary>
        public ICursor Get_Tbl_Person_Login(DataTable dataTable)
        {

            SQLiteDatabase db = ReadableDatabase;
            ICursor cursor = db.RawQuery("select * from Tbl_Person_Login ", null);
            return cursor;

        }

        /// <summary>
        /// Returns irrigation types whose Is_Active equals the text 'True'. The catch block only
        /// rethrows, so a failure reaches the caller just as it would with no try block at all.
        /// </summary>
        public ICursor Get_Irrigation_Type()
        {
            try
            {
                SQLiteDatabase db = ReadableDatabase;
                ICursor cursor = db.RawQuery("SELECT * FROM M_Irrigation_Type where Is_Active='True'", null);

                return cursor;

            }
            catch { throw; }
        }

        /// <summary>
        /// The option lookups from here on share one pattern: all columns of the rows in one master
        /// table whose Is_Active is exactly 'True', in no set order. Is_Active is the text the
        /// matching insert method copied from the server cell; the comparison is case-sensitive, so
        /// a value such as '1' or 'true' keeps the row out of the list.
        /// </summary>
        public ICursor Get_Farmer_Type()
        {
            SQLiteDatabase db = ReadableDatabase;
            ICursor cursor = db.RawQuery("SELECT * FROM M_Farmer_Type where Is_Active='True'", null);

            return cursor;
        }

        /// <summary>
        /// Crop choices; the ids returned are the server ids that Save_Tbl_Farmer later stores in
        /// M_Crop_Id.
        /// </summary>
        public ICursor Get_Crop_Type()
        {
            SQLiteDatabase db = ReadableDatabase;
            ICursor cursor = db.RawQuery("SELECT * FROM M_Crop where Is_Active='True'", null);

            return cursor;
        }

        /// <summary>
        /// Germination choices for a follow-up; a chosen id is saved into
        /// M_Follow_Up_Germination_Id.
        /// </summary>
        public ICursor Get_Germination_Type()
        {
            SQLiteDatabase db = ReadableDatabase;
            ICursor cursor = db.RawQuery("SELECT * FROM M_Follow_Up_Germination where Is_Active='True'", null);

            return cursor;
        }

        /// <summary>
        /// Vegetative-stage choices; a chosen id is saved into M_Follow_Up_Vegetative_Id.
        /// </summary>
        public ICursor Get_Vegetative_Type()
        {
            SQLiteDatabase db = ReadableDatabase;
            ICursor cursor = db.RawQuery("SELECT * FROM M_Follow_Up_Vegetative where Is_Active='True'", null);

            return cursor;
        }

        /// <summary>
        /// Flowering and fruiting choices; a chosen id is saved into
        /// M_Follow_Up_Flowering_And_Fruiting_Id.
        /// </summary>
        public ICursor Get_Flowering_And_Fruiting_Type()
        {
            SQLiteDatabase db = ReadableDatabase;
            ICursor cursor = db.RawQuery("SELECT * FROM M_Follow_Up_Flowering_And_Fruiting where Is_Active='True'", null);

            return cursor;
        }

        /// <summary>
        /// Yield-increase choices; a chosen id is saved into M_Follow_Up_Yield_Increase_Id.
        /// </summary>
        public ICursor Get_Yield_Increase_Type()
        {
            SQLiteDatabase db = ReadableDatabase;
            ICursor cursor = db.RawQuery("SELECT * FROM M_Follow_Up_Yield_Increase where Is_Active='True'", null);

            return cursor;
        }

        /// <summary>
        /// Root-growth choices; a chosen id is saved into M_Follow_Up_Root_Growth_Id.
        /// </summary>
        public ICursor Get_Root_Growth_Type()
        {
            SQLiteDatabase db = ReadableDatabase;
            ICursor cursor = db.RawQuery("SELECT * FROM M_Follow_Up_Root_Growth where Is_Active='True'", null);

            return cursor;
        }

        /// <summary>
        /// Follow-up irrigation choices; returns the same rows as Get_M_Demo_Follow_Up_Irrigation.
        /// </summary>
        public ICursor Get_M_Follow_Up_Irrigation_Type()
        {
            SQLiteDatabase db = ReadableDatabase;
            ICursor cursor = db.RawQuery("SELECT * FROM M_Follow_Up_Irrigation where Is_Active='True'", null);

            return cursor;
        }

        /// <summary>
        /// Labor choices; a chosen id is saved into M_Follow_Up_Labor_Id.
        /// </summary>
        public ICursor Get_Labor_Type()
        {
            SQLiteDatabase db = ReadableDatabase;
            ICursor cursor = db.RawQuery("SELECT * FROM M_Follow_Up_Labor where Is_Active='True'", null);

            return cursor;
        }

        /// <summary>
        /// Stem-girth choices; a chosen id is saved into M_Follow_Up_Stem_Girth_Id.
        /// </summary>
        public ICursor Get_Stem_Girth_Type()
        {
            SQLiteDatabase db = ReadableDatabase;
            ICursor cursor = db.RawQuery("SELECT * FROM M_Follow_Up_Stem_Girth where Is_Active='True'", null);

            return cursor;
        }

        /// <summary>
        /// Quality and taste choices, read from the table named exactly as created in OnCreate.
        /// </summary>
        public ICursor Get_Qualtity_And_Tast_Type()
        {
            SQLiteDatabase db = ReadableDatabase;
            ICursor cursor = db.RawQuery("SELECT * FROM M_Follow_Up_Qualtity_And_Tast where Is_Active='True'", null);

            return cursor;
        }

        /// <summary>
        /// Meeting types whose ids Sve_Meetings stores and Get_MeetingDetails joins back to their
        /// labels.
        /// </summary>
        public ICursor Get_Meeting_Type_Type()
        {
            SQLiteDatabase db = ReadableDatabase;
            ICursor cursor = db.RawQuery("SELECT * FROM M_Meeting_Type where Is_Active='True'", null);
            return cursor;
        }

        /// <summary>
        /// Pesticide choices; SQL keywords are case-insensitive, so the lowercase "from" reads the
        /// same as in the other lookups.
        /// </summary>
        public ICursor Get_Pesticide_Type()
        {
            SQLiteDatabase db = ReadableDatabase;
            ICursor cursor = db.RawQuery("Select * from M_Follow_Up_Pesticide where Is_Active='True'", null);
            return cursor;
        }

        /// <summary>
        /// Runs the same query as Get_M_Follow_Up_Irrigation_Type, so both methods return the same
        /// active rows.
        /// </summary>
        public ICursor Get_M_Demo_Follow_Up_Irrigation()
        {
            SQLiteDatabase db = ReadableDatabase;
            ICursor cursor = db.RawQuery("SELECT * FROM M_Follow_Up_Irrigation where Is_Active='True'", null);

            return cursor;
        }

        #region Location Wise design

        /// <summary>
        /// Returns jurisdictions with M_Level_Id 2 sorted by English name. ORDER BY uses SQLite's
        /// default binary collation, so names starting with an uppercase letter sort before those
        /// starting with lowercase.
        /// </summary>
        public ICursor Get_Jurisdiction_State()
        {
            SQLiteDatabase db = ReadableDatabase;
            ICursor cursor = db.RawQuery("SELECT * FROM M_Jurisdiction where M_Level_Id = 2 order by Jurisdiction_Name_Eng", null);

            return cursor;
        }

        /// <summary>
        /// Returns level-3 rows whose Parent_Jurisdiction_Id equals the given id, sorted by English
        /// name. Parent_Jurisdiction_Id is a TEXT column holding the server value's text, so the id
        /// is written inside quotes: State_Id 12 produces Parent_Jurisdiction_Id = '12', which
        /// matches the stored text '12'. State_Id is an int, so the built SQL can only gain digits
        /// and a minus sign.
        /// </summary>
        public ICursor Get_Jurisdiction_District(int State_Id)
        {
            SQLiteDatabase db = ReadableDatabase;
            ICursor cursor = db.RawQuery("SELECT * FROM M_Jurisdiction where M_Level_Id = 3 and Parent_Jurisdiction_Id = '" + State_Id + "' order by Jurisdiction_Name_Eng ", null);

            return cursor;
        }
        #endregion
        #endregion



        #region Reports

        /// <summary>
        /// Lists active ATP entries with their display columns and sync flag. Is_Active was saved
        /// as integer 1 into a TEXT column and is stored as '1'; the bare 1 here still matches
        /// because SQLite applies the column's text affinity to the literal before comparing.
        /// </summary>
        public ICursor Get_ATPDetails()
        {
            SQLiteDatabase db = ReadableDatabase;
            ICursor cursor = db.RawQuery("SELECT Tbl_ATP_Id, ATP_Date, Call_Points, Distributor, Retailer, Demo_Follow, Farmer_Meetings, Retailer_Meetings,Night_Stay, Atp_Type, Created_By, Created_Date, is_Synced, Latitude, Longitude, GPSAddress, Opening_Km,Closing_Km, Personel_Km, Official_Km, Reason_For_Deviation, Synced_On FROM TBL_ATP where Is_Active = 1", null);
            return cursor;
        }

        /// <summary>
        /// Lists active farmers with district and state names. The correlated subquery reads the
        /// Parent_Jurisdiction_Id of the farmer's own district row, the same value as
        /// District.Parent_Jurisdiction_Id from the join, so each row carries both the district id
        /// (M_Jurisdiction_App_Id) and its parent id. Inner joins leave out farmers whose district
        /// or its parent row is missing.
        /// </summary>
        public ICursor Get_FarmerDetails()
        {
            SQLiteDatabase db = ReadableDatabase;
            ICursor cursor = db.RawQuery("select Tbl_Farmer_Id,Farmer_Name,Mobile_No,District.Jurisdiction_Name_Eng as District,State.Jurisdiction_Name_Eng as State,(select M_Jurisdiction.Parent_Jurisdiction_Id from M_Jurisdiction where M_Jurisdiction_Id = Tbl_Farmer.M_Jurisdiction_App_Id ) as Parent_Jurisdiction_Id, M_Jurisdiction_App_Id, Village, taluka, is_Synced from Tbl_Farmer join M_Jurisdiction as District on District.M_Jurisdiction_Id = Tbl_Farmer.M_Jurisdiction_App_Id join M_Jurisdiction as State on State.M_Jurisdiction_Id = District.Parent_Jurisdiction_Id where Tbl_Farmer.Is_Active = 1", null);
            return cursor;
        }

        /// <summary>
        /// Same shape as the farmer report, for agro customers. It selects 'taluka' while the table
        /// declares 'Taluka'; SQLite column names ignore case, so that column is read.
        /// </summary>
        public ICursor Get_CustomerDetails()
        {
            SQLiteDatabase db = ReadableDatabase;
            ICursor cursor = db.RawQuery("select Tbl_Agro_Customer_Id, Firm_Name, Mobile_No,Contact_Person_Name,District.Jurisdiction_Name_Eng as District, State.Jurisdiction_Name_Eng as State,(select M_Jurisdiction.Parent_Jurisdiction_Id from M_Jurisdiction where M_Jurisdiction_Id = Tbl_Agro_Customer.M_Jurisdiction_App_Id ) as Parent_Jurisdiction_Id, M_Jurisdiction_App_Id, Village, taluka, is_Synced from Tbl_Agro_Customer join M_Jurisdiction as District on District.M_Jurisdiction_Id = Tbl_Agro_Customer.M_Jurisdiction_App_Id join M_Jurisdiction as State on State.M_Jurisdiction_Id = District.Parent_Jurisdiction_Id where Tbl_Agro_Customer.Is_Active = 1", null);
            return cursor;
        }

        /// <summary>
        /// The inner join swaps the type id for its label from M_Meeting_Type; meetings whose type
        /// id has no master row are left out.
        /// </summary>
        public ICursor Get_MeetingDetails()
        {
            SQLiteDatabase db = ReadableDatabase;
            ICursor cursor = db.RawQuery("select Tbl_Meetings_Id,Meeting_Date, M_Meeting_Type.Meeting_Type, Meeting_Location, Number_Of_Dealers, Number_Of_Farmers , is_Synced from Tbl_Meetings join M_Meeting_Type on M_Meeting_Type.M_Meeting_Type_Id = Tbl_Meetings.M_Meeting_Type_Id where Tbl_Meetings.Is_Active = 1", null);
            return cursor;
        }

        /// <summary>
        /// Active office-work entries with the work date, description and sync flag, in stored
        /// order.
        /// </summary>
        public ICursor Get_OfficeWorkDetails()
        {
            SQLiteDatabase db = ReadableDatabase;
            ICursor cursor = db.RawQuery("select M_Office_Work_Id,Work_Date,Detail_Of_Work_Done,is_Synced from M_Office_Work where M_Office_Work.Is_Active = 1", null);
            return cursor;
        }

        /// <summary>
        /// Active attendance entries; Attendance_Status is the text Convert.ToString produced when
        /// the entry was saved.
        /// </summary>
        public ICursor Get_AttendenceDetails()
        {
            SQLiteDatabase db = ReadableDatabase;
            ICursor cursor = db.RawQuery("select Tbl_EMployee_Attandance_ID,Attendance_Date,Attendance_Status,is_Synced from Tbl_EMployee_Attandance where Tbl_EMployee_Attandance.Is_Active=1", null);
            return cursor;
        }


        #endregion


        #region Offline save

        /// <summary>
        /// Inserts one ATP entry as a new, unsynced record: is_Synced 0 and Is_Active 1, with the
        /// DTO's values everywhere else. Insert returns the new row id, or -1 when the platform's
        /// insert fails; AUTOINCREMENT ids start at 1, so id &gt; 0 means a row was written.
        /// Exceptions raised while opening or writing also give false, so callers only ever see
        /// success or failure.
        /// </summary>
        public Boolean Save_TBL_ATO(ATPDTO obj_ATPDTO)
        {
            try
            {
                SQLiteDatabase db = WritableDatabase;
                ContentValues cv = new ContentValues();
                cv.Put("ATP_Date", obj_ATPDTO.ATP_Date);
                cv.Put("Call_Points", obj_ATPDTO.Call_Points);
                cv.Put("Distributor", obj_ATPDTO.Distributor);
                cv.Put("Retailer", obj_ATPDTO.Retailer);
                cv.Put("Demo_Follow", obj_ATPDTO.Demo_Follow);
                cv.Put("Farmer_Meetings", obj_ATPDTO.Farmer_Meetings);
                cv.Put("Retailer_Meetings", obj_ATPDTO.Retailer_Meetings);
                cv.Put("Night_Stay", obj_ATPDTO.Night_Stay);
                cv.Put("Atp_Type", obj_ATPDTO.Atp_Type);
                cv.Put("Created_By", obj_ATPDTO.Created_By);
                cv.Put("is_Synced", 0);
                // Local time on the 24-hour clock with zero-padded fields, so the text sorts in
                // time order; the sync and login stamps elsewhere use day/month/year instead,
                // which does not sort that way.
                cv.Put("Created_Date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                cv.Put("Is_Active", 1);
                cv.Put("Latitude", obj_ATPDTO.Latitude);
                cv.Put("Longitude", obj_ATPDTO.Longitude);
                cv.Put("GPSAddress", obj_ATPDTO.GPSAddress);
                cv.Put("Opening_Km", obj_ATPDTO.Opening_Km);
                cv.Put("Closing_Km", obj_ATPDTO.Closing_Km);
                cv.Put("Personel_Km", obj_ATPDTO.Personel_Km);
                cv.Put("Official_Km", obj_ATPDTO.Official_Km);
                cv.Put("Reason_For_Deviation", obj_ATPDTO.Reason_For_Deviation);

                // The null second argument only matters when the ContentValues is empty, which
                // cannot happen here because several columns are always put.
                long id = db.Insert("TBL_ATP", null, cv);

                if (id > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Stores a new farmer from the form DTO with the same unsynced defaults and success rule
        /// as the ATP save. Land, quantity and area figures are turned into text by
        /// Convert.ToString before going into their TEXT columns.
        /// </summary>
        public Boolean Save_Tbl_Farmer(CreateFormerDTO obj_CreateFormerDTO)
        {
            try
            {
                SQLiteDatabase db = WritableDatabase;
                ContentValues cv = new ContentValues();
                cv.Put("Farmer_Name", obj_CreateFormerDTO.Farmer_Name);
                cv.Put("Mobile_No", obj_CreateFormerDTO.Mobile_No);
                // A district id, not a state id: the farmer queries reach the state through this
                // district row's Parent_Jurisdiction_Id.
                cv.Put("M_Jurisdiction_App_Id", obj_CreateFormerDTO.DistrictId);
                cv.Put("M_Farmer_Type_Id", obj_CreateFormerDTO.M_Farmer_Type_Id);
                cv.Put("Land_Owned_In_Acres", Convert.ToString(obj_CreateFormerDTO.Land_Owned_In_Acres));
                cv.Put("Land_Leased_In_Acres", Convert.ToString(obj_CreateFormerDTO.Land_Leased_In_Acres));
                cv.Put("M_Irrigation_Type_Id", obj_CreateFormerDTO.M_Irrigation_Type_Id);
                cv.Put("M_Crop_Id", obj_CreateFormerDTO.M_Crop_Id);
                cv.Put("Other_Crop", obj_CreateFormerDTO.Other_Crop);
                cv.Put("Image_Name1", obj_CreateFormerDTO.Image_Name1);
                cv.Put("Image_File_Extension1", obj_CreateFormerDTO.Image_File_Extension1);
                cv.Put("Image_Path1", obj_CreateFormerDTO.Image_Path1);
                cv.Put("Image_Name2", obj_CreateFormerDTO.Image_Name2);
                cv.Put("Image_Path2", obj_CreateFormerDTO.Image_Path2);
                cv.Put("Image_File_Extension2", obj_CreateFormerDTO.Image_File_Extension2);
                cv.Put("Quantity_In_Kg", Convert.ToString(obj_CreateFormerDTO.Quantity_In_Kg));
                cv.Put("Comments", obj_CreateFormerDTO.Comments);
                cv.Put("Application_Type", obj_CreateFormerDTO.Application_Type);
                cv.Put("Area_In_Sq_Ft", Convert.ToString(obj_CreateFormerDTO.Area_In_Sq_Ft));
                cv.Put("Associated_Party_Name", obj_CreateFormerDTO.Associated_Party_Name);
                cv.Put("Village", obj_CreateFormerDTO.Village);
                cv.Put("taluka", obj_CreateFormerDTO.taluka);
                cv.Put("Created_By", obj_CreateFormerDTO.Created_By);
                cv.Put("is_Synced", 0);
                cv.Put("Created_Date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                cv.Put("Is_Active", 1);
                cv.Put("Latitude", obj_CreateFormerDTO.Latitude);
                cv.Put("Longitude", obj_CreateFormerDTO.Longitude);
                cv.Put("GPSAddress", obj_CreateFormerDTO.GPSAddress);

                // A farmer written here stays unsynced, so get_Tbl_Farmer with _all_Data false
                // returns it until Update_Data_Sync_Status_Farmer stamps it.
                long id = db.Insert("Tbl_Farmer", null, cv);

                if (id > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;

            }
        }

        /// <summary>
        /// Inserts a new agro customer with the same unsynced defaults. The district id and most
        /// counts and amounts are converted to text for their TEXT columns; No_Of_Plots is put as
        /// given into its INTEGER column.
        /// </summary>
        public Boolean Save_Agro_Customer(AgroCustomerDTO obj_AgroCustomerDTO)
        {
            try
            {
                SQLiteDatabase db = WritableDatabase;
                ContentValues cv = new ContentValues();
                cv.Put("Firm_Name", obj_AgroCustomerDTO.Firm_Name);
                cv.Put("Mobile_No", obj_AgroCustomerDTO.Mobile_No);
                cv.Put("M_Jurisdiction_App_Id", Convert.ToString(obj_AgroCustomerDTO.DistrictId));
                cv.Put("Meeting_Date", obj_AgroCustomerDTO.Meeting_Date);
                cv.Put("Contact_Person_Name", obj_AgroCustomerDTO.Contact_Person_Name);
                cv.Put("Area_Served_In_Acres", Convert.ToString(obj_AgroCustomerDTO.Area_Served_In_Acres));
                cv.Put("Farmer_Connectivity", Convert.ToString(obj_AgroCustomerDTO.Farmer_Connectivity));
                cv.Put("Approx_Turnover_In_Lacs", Convert.ToString(obj_AgroCustomerDTO.Approx_Turnover_In_Lacs));
                cv.Put("No_Of_Associated_Retailers", Convert.ToString(obj_AgroCustomerDTO.No_Of_Associated_Retailers));
                cv.Put("No_Of_Plots", obj_AgroCustomerDTO.No_Of_Plots);
                cv.Put("No_Of_Field", Convert.ToString(obj_AgroCustomerDTO.No_Of_Field));
                cv.Put("Customer_Type", obj_AgroCustomerDTO.Customer_Type);
                cv.Put("Order_In_Kg", Convert.ToString(obj_AgroCustomerDTO.Order_In_Kg));
                cv.Put("Pack_Size", obj_AgroCustomerDTO.Pack_Size);
                cv.Put("Created_By", obj_AgroCustomerDTO.Created_By);
                cv.Put("Taluka", obj_AgroCustomerDTO.Taluka);
                // The DTO's Ward value is what lands in Village, the column the customer report
                // returns.
                cv.Put("Village", obj_AgroCustomerDTO.Ward);
                cv.Put("Is_Active", 1);
                cv.Put("is_Synced", 0);
                cv.Put("Created_Date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                cv.Put("Latitude", obj_AgroCustomerDTO.Latitude);
                cv.Put("Longitude", obj_AgroCustomerDTO.Longitude);
                cv.Put("GPSAddress", obj_AgroCustomerDTO.GPSAddress);

                // Returns true only for a new row id above zero, the same rule as the other saves.
                long id = db.Insert("Tbl_Agro_Customer", null, cv);

                if (id > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;

            }
        }

        /// <summary>
        /// Inserts one follow-up visit linking a farmer id with the chosen option id from each
        /// follow-up master list, plus the stage and final comments. The image columns are not
        /// written and stay NULL. Success is a new row id above zero; an exception gives false.
        /// </summary>
        public Boolean Sve_Farmer_Demo_Follow_Up(FollowUpDTO Obj_FollowUpDTO)
        {
            try
            {
                SQLiteDatabase db = WritableDatabase;
                ContentValues cv = new ContentValues();
                cv.Put("Tbl_Farmer_Id", Obj_FollowUpDTO.Tbl_Farmer_Id);
                cv.Put("M_Follow_Up_Germination_Id", Obj_FollowUpDTO.M_Follow_Up_Germination_Id);
                cv.Put("Follow_Up_Germination_Comments", Obj_FollowUpDTO.Follow_Up_Germination_Comments);
                cv.Put("M_Follow_Up_Vegetative_Id", Obj_FollowUpDTO.M_Follow_Up_Vegetative_Id);
                cv.Put("Follow_Up_Vegetative_Comments", Obj_FollowUpDTO.Follow_Up_Vegetative_Comments);
                cv.Put("M_Follow_Up_Flowering_And_Fruiting_Id", Obj_FollowUpDTO.M_Follow_Up_Flowering_And_Fruiting_Id);
                cv.Put("Follow_Up_Flowering_And_Fruiting_Comments", Obj_FollowUpDTO.Follow_Up_Flowering_And_Fruiting_Comments);
                cv.Put("M_Follow_Up_Irrigation_Id", Obj_FollowUpDTO.M_Follow_Up_Irrigation_Id);
                cv.Put("M_Follow_Up_Labor_Id", Obj_FollowUpDTO.M_Follow_Up_Labor_Id);
                cv.Put("M_Follow_Up_Pesticide_Id", Obj_FollowUpDTO.M_Follow_Up_Pesticide_Id);
                cv.Put("M_Follow_Up_Qualtity_And_Tast_Id", Obj_FollowUpDTO.M_Follow_Up_Qualtity_And_Tast_Id);
                cv.Put("M_Follow_Up_Root_Growth_Id", Obj_FollowUpDTO.M_Follow_Up_Root_Growth_Id);
                cv.Put("M_Follow_Up_Stem_Girth_Id", Obj_FollowUpDTO.M_Follow_Up_Stem_Girth_Id);
                cv.Put("M_Follow_Up_Yield_Increase_Id", Obj_FollowUpDTO.M_Follow_Up_Yield_Increase_Id);
                cv.Put("Final_Comments", Obj_FollowUpDTO.Final_Comments);
                cv.Put("Is_Active", 1);
                cv.Put("is_Synced", 0);
                cv.Put("Created_Date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                cv.Put("Created_By", Obj_FollowUpDTO.Created_By);
                cv.Put("Latitude", Obj_FollowUpDTO.Latitude);
                cv.Put("Longitude", Obj_FollowUpDTO.Longitude);
                cv.Put("GPSAddress", Obj_FollowUpDTO.GPSAddress);

                // The row joins the unsynced set returned by get_Tbl_Farmer_Demo_Follow_Up with
                // _all_Data false.
                long id = db.Insert("Tbl_Farmer_Demo_Follow_Up", null, cv);

                if (id > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Inserts a meeting with its type id, date, place and head counts as an unsynced active
        /// row; the image and comment columns are left unset.
        /// </summary>
        public Boolean Sve_Meetings(MeetingsDTO Obj_MeetingsDTO)
        {
            try
            {
                SQLiteDatabase db = WritableDatabase;
                ContentValues cv = new ContentValues();
                cv.Put("M_Meeting_Type_Id", Obj_MeetingsDTO.M_Meeting_Type_Id);
                cv.Put("Meeting_Date", Obj_MeetingsDTO.Meeting_Date);
                cv.Put("Meeting_Location", Obj_MeetingsDTO.Meeting_Location);
                cv.Put("Number_Of_Dealers", Obj_MeetingsDTO.Number_Of_Dealers);
                cv.Put("Number_Of_Farmers", Obj_MeetingsDTO.Number_Of_Farmers);
                cv.Put("Created_By", Obj_MeetingsDTO.Created_By);
                cv.Put("Is_Active", 1);
                cv.Put("is_Synced", 0);
                cv.Put("Created_Date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                cv.Put("Latitude", Obj_MeetingsDTO.Latitude);
                cv.Put("Longitude", Obj_MeetingsDTO.Longitude);
                cv.Put("GPSAddress", Obj_MeetingsDTO.GPSAddress);

                long id = db.Insert("Tbl_Meetings", null, cv);

                if (id > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Inserts an office-work entry as an unsynced active row with the device's location
        /// fields.
        /// </summary>
        public Boolean Sve_M_Office_Work(OfficeWorkDTO Obj_OfficeWorkDTO)
        {
            try
            {
                SQLiteDatabase db = WritableDatabase;
                ContentValues cv = new ContentValues();
                cv.Put("Work_Date", Obj_OfficeWorkDTO.Work_Date);
                cv.Put("Detail_Of_Work_Done", Obj_OfficeWorkDTO.Detail_Of_Work_Done);
                cv.Put("Created_By", Obj_OfficeWorkDTO.Created_By);
                cv.Put("Is_Active", 1);
                cv.Put("is_Synced", 0);
                cv.Put("Created_Date", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                cv.Put("Latitude", Obj_OfficeWorkDTO.Latitude);
                cv.Put("Longitude", Obj_OfficeWorkDTO.Longitude);
                cv.Put("GPSAddress", Obj_OfficeWorkDTO.GPSAddress);

                long id = db.Insert("M_Office_Work", null, cv);

                if (id > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Inserts an attendance entry. Unlike the other saves it sets no Created_Date, since the
        /// table has none, and puts a single space into Synced_On; the row is still found for
        /// upload because is_Synced is 0.
        /// </summary>
        public Boolean Sve_EMployee_Attandance(EmployeeAttendanceDTO Obj_EmployeeAttendanceDTO)
        {
            try
            {
                SQLiteDatabase db = WritableDatabase;
                ContentValues cv = new ContentValues();
                cv.Put("Employee_ID", Obj_EmployeeAttendanceDTO.Employee_ID);
                cv.Put("Latitude", Obj_EmployeeAttendanceDTO.Latitude);
                cv.Put("Longitude", Obj_EmployeeAttendanceDTO.Longitude);
                cv.Put("Attendance_Date", Obj_EmployeeAttendanceDTO.Attendance_Date);
                // Attendance_Status passes through Convert.ToString, so whatever type the DTO
                // holds is stored as its text form.
                cv.Put("Attendance_Status", Convert.ToString(Obj_EmployeeAttendanceDTO.Attendance_Status));
                cv.Put("Is_Active", 1);
                cv.Put("is_Synced", 0);
                cv.Put("Synced_On", " ");
                cv.Put("GPSAddress", Obj_EmployeeAttendanceDTO.GPSAddress);

                long id = db.Insert("Tbl_EMployee_Attandance", null, cv);

                if (id > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        #region Location Wise design
        /// <summary>
        /// Copies server jurisdiction rows into M_Jurisdiction, one DataTable row at a time: look
        /// the id up locally, insert only when absent. Rows already present are skipped and never
        /// updated. Returns true after the last row, also for an empty table; any exception stops
        /// the loop and returns false, leaving rows inserted before it in place.
        /// </summary>
        public Boolean insert_M_Jurisdiction_For_Offile_Access(DataTable dt)
        {
            try
            {
                    for (int m = 0; m < dt.Rows.Count; m++)
                    {
                    int masterIdCount = 0;
                    SQLiteDatabase dpMasterId = ReadableDatabase;
                    // The id is parsed from the cell text and written into the SQL as an integer,
                    // so the lookup hits the primary key exactly. A DBNull or non-numeric id cell
                    // makes Convert.ToInt32 throw, which ends the whole call with false.
                    ICursor cMasterId = dpMasterId.RawQuery("select * from M_Jurisdiction where M_Jurisdiction_Id = " + Convert.ToInt32(dt.Rows[m]["M_Jurisdiction_Id"].ToString()) + "", null);
                    if (cMasterId != null && cMasterId.MoveToFirst())
                    {
                        // masterIdCount receives the found row's id, not a count; any existing row
                        // with a non-zero id marks this server row as already present.
                        masterIdCount = cMasterId.GetInt(cMasterId.GetColumnIndex("M_Jurisdiction_Id"));
                    }

                    // Example: server rows with ids 4 and 7 while id 4 is already local: 4 is
                    // skipped, 7 is inserted as M_Jurisdiction_Id 7. A name changed on the server
                    // for id 4 therefore does not reach this device.
                    if (masterIdCount == 0)
                        {
                            SQLiteDatabase db = WritableDatabase;                           

                            ContentValues contnt = new ContentValues();
                        // The server id goes into the AUTOINCREMENT key, so local ids equal the
                        // server's and farmer and customer rows can store them directly.
                        contnt.Put("M_Jurisdiction_Id", Convert.ToInt32(dt.Rows[m]["M_Jurisdiction_Id"].ToString()));
                        contnt.Put("M_Level_Id", Convert.ToInt32(dt.Rows[m]["M_Level_Id"].ToString()));
                        contnt.Put("Jurisdiction_Name_Eng", dt.Rows[m]["Jurisdiction_Name_Eng"].ToString());
                        // Stored as the cell's text; a DBNull parent becomes the empty string,
                        // which no district query's quoted id matches.
                        contnt.Put("Parent_Jurisdiction_Id", dt.Rows[m]["Parent_Jurisdiction_Id"].ToString());

                        long id = db.Insert("M_Jurisdiction", null, contnt);

                        }


                    // Closing inside the loop means only one lookup cursor is open at a time,
                    // however many rows arrive.
                    cMasterId.Close();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region Login History

        /// <summary>
        /// Records a login: Login_Time and AddedOn get the device's local time as day/month/year
        /// with a 24-hour clock, and the device, SIM and location fields come from the DTO.
        /// Is_Active and is_Synced are copied from the DTO, not fixed, so get_AppLoginHistory
        /// uploads the row only if the DTO carried Is_Active 1 and is_Synced 0. Any exception gives
        /// false.
        /// </summary>
        public Boolean Save_tbl_AppLoginHistory(tbl_AppLoginHistory obj_tbl_AppLoginHistory)
        {
            try
            {
                SQLiteDatabase db = WritableDatabase;
                ContentValues cv = new ContentValues();
                cv.Put("AddedOn", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
                cv.Put("AppLoginHistory_AppVersion", obj_tbl_AppLoginHistory.AppLoginHistory_AppVersion);
                cv.Put("AppLoginHistory_UserId", obj_tbl_AppLoginHistory.AppLoginHistory_UserId);
                cv.Put("codeName", obj_tbl_AppLoginHistory.codeName);
                cv.Put("Is_Active", obj_tbl_AppLoginHistory.Is_Active);
                cv.Put("is_Synced", obj_tbl_AppLoginHistory.is_Synced);
                cv.Put("codeNum", obj_tbl_AppLoginHistory.codeNum);
                cv.Put("DeviceID", obj_tbl_AppLoginHistory.DeviceID);
                cv.Put("DeviceSoftwareVersion", obj_tbl_AppLoginHistory.DeviceSoftwareVersion);
                cv.Put("KernelVersion", obj_tbl_AppLoginHistory.KernelVersion);
                cv.Put("Line1Number", obj_tbl_AppLoginHistory.Line1Number);
                cv.Put("Login_Time", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));
                // A row counts as an open session while Logout_Time is NULL; Logout fills it, and
                // get_Previous_login_Status only considers rows where it is still NULL.
                cv.Put("Logout_Time", obj_tbl_AppLoginHistory.Logout_Time);
                cv.Put("NetworkCountryIso", obj_tbl_AppLoginHistory.NetworkCountryIso);
                cv.Put("NetworkOperator", obj_tbl_AppLoginHistory.NetworkOperator);
                cv.Put("Sync_Date", obj_tbl_AppLoginHistory.Sync_Date);
                cv.Put("NetworkOperatorName", obj_tbl_AppLoginHistory.NetworkOperatorName);
                cv.Put("sdkNum", obj_tbl_AppLoginHistory.sdkNum);
                cv.Put("SimCountryIso", obj_tbl_AppLoginHistory.SimCountryIso);
                cv.Put("SimOperator", obj_tbl_AppLoginHistory.SimOperator);
                cv.Put("SimOperatorName", obj_tbl_AppLoginHistory.SimOperatorName);
                cv.Put("SimSerialNumber", obj_tbl_AppLoginHistory.SimSerialNumber);
                cv.Put("SubscriberId", obj_tbl_AppLoginHistory.SubscriberId);
                cv.Put("Latitude", obj_tbl_AppLoginHistory.Latitude);
                cv.Put("Longitude", obj_tbl_AppLoginHistory.Longitude);
                cv.Put("GPSAddress", obj_tbl_AppLoginHistory.GPSAddress);

                long id = db.Insert("tbl_AppLoginHistory", null, cv);


                // Same success rule as the other saves: a new row id above zero.
                return id > 0;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Finds the user still logged in on this device: the newest login-history row for the
        /// device id with no Logout_Time, joined to Tbl_Person_Login on T_Person_Detail_Id, so only
        /// users still among the downloaded logins count. Returns that user id as text, or an empty
        /// string when there is none. Example: row 8 for user 15 with a logout time and row 9 for
        /// user 21 without give "21".
        /// </summary>
        public String get_Previous_login_Status(string device_Id)
        {
            //Prevoius user who has logged in without logout. 
            int AppLoginHistory_UserId = 0;
            SQLiteDatabase db = this.ReadableDatabase;
            // Ordering by AppLoginHistory_Id descending puts the latest insert first, because
            // AUTOINCREMENT ids only grow. A null device id is bound as the empty string.
            ICursor cursor = db.RawQuery("select AppLoginHistory_UserId from tbl_AppLoginHistory join Tbl_Person_Login on Tbl_Person_Login.T_Person_Detail_Id = AppLoginHistory_UserId where DeviceID = ? and Logout_Time is null order by AppLoginHistory_Id desc", new string[] { device_Id ?? "" });
            if (cursor != null && cursor.MoveToFirst())
            {
                // Only the first, newest row is read; older open rows for the same device are
                // ignored.
                AppLoginHistory_UserId = cursor.GetInt(cursor.GetColumnIndex("AppLoginHistory_UserId"));
                cursor.Close();
                return AppLoginHistory_UserId.ToString();
            }
            cursor.Close();
            return "";
        }

        /// <summary>
        /// Closes every open session of the given user: it first checks that the user has any
        /// history row, then sets Logout_Time to the local time on rows where it is still NULL. The
        /// value is compared against AppLoginHistory_UserId. Returns true only when at least one
        /// row changed, so a user with no history, or with every session already closed, gets
        /// false; an exception also gives false.
        /// </summary>
        public Boolean Logout(int T_Person_Login_Id)
        {
            int res = -1;

            Boolean Logout_UserInformation = false;

            SQLiteDatabase db = this.WritableDatabase;

            try
            {
                ContentValues cvLogout = new ContentValues();
                cvLogout.Put("Logout_Time", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));

                // This overload takes a limit as its last argument, passed as null, so every
                // matching row is read; only whether a first row exists is used.
                ICursor cursor = db.Query("tbl_AppLoginHistory", new string[] { "Logout_Time" }, "AppLoginHistory_UserId=?", new string[] { T_Person_Login_Id.ToString() }, null, null, null,null);
                if (cursor != null)
                {
                    if (cursor.MoveToFirst())
                    {
                        // The Logout_Time is null condition keeps earlier logout times unchanged;
                        // res counts the rows updated, which decides the result.
                        res = db.Update("tbl_AppLoginHistory", cvLogout, "AppLoginHistory_UserId=? and Logout_Time is null", new string[] { T_Person_Login_Id.ToString() });
                        if (res > 0)
                        {
                            Logout_UserInformation = true;
                        }
                        else
                        {
                            Logout_UserInformation = false;
                        }
                    }
                    cursor.Close();
                }
            }
            catch (Exception)
            {
                Logout_UserInformation = false;
            }

            return Logout_UserInformation;


        }

        #endregion

        #region Login

        /// <summary>
        /// Copies downloaded accounts into Tbl_Person_Login with the same skip-if-present loop as
        /// the master inserts, keyed on T_Person_Login_Id. Each new row's password is hashed on the
        /// way in with a fresh random salt, so two users with the same password store different
        /// text. Rows already present keep their stored value, so a password changed on the server
        /// does not replace it here.
        /// </summary>
        public Boolean insert_M_Login_Details_For_Offile_Access(DataTable dt)
        {
            try
            {
                for (int m = 0; m < dt.Rows.Count; m++)
                {
                    int masterIdCount = 0;
                    SQLiteDatabase dpMasterId = ReadableDatabase;
                    // The id is parsed to an int before being joined into the SQL; a DBNull or
                    // non-numeric cell throws and the method returns false.
                    ICursor cMasterId = dpMasterId.RawQuery("select * from Tbl_Person_Login where T_Person_Login_Id = " + Convert.ToInt32(dt.Rows[m]["T_Person_Login_Id"].ToString()) + "", null);
                    if (cMasterId != null && cMasterId.MoveToFirst())
                    {
                        masterIdCount = cMasterId.GetInt(cMasterId.GetColumnIndex("T_Person_Login_Id"));
                    }

                    if (masterIdCount == 0)
                    {
                        SQLiteDatabase db = WritableDatabase;

                        ContentValues contnt = new ContentValues();
                        contnt.Put("T_Person_Login_Id", Convert.ToInt32(dt.Rows[m]["T_Person_Login_Id"].ToString()));
                        contnt.Put("T_Person_Detail_Id", Convert.ToInt32(dt.Rows[m]["T_Person_Detail_Id"].ToString()));
                        contnt.Put("Person_UserName", dt.Rows[m]["Person_UserName"].ToString());
                        // 16 random bytes become a 24-character Base64 salt. Base64 never contains
                        // ':', so Login can cut the stored text at the first ':' to recover it. A
                        // DBNull password cell is hashed as the empty string.
                        contnt.Put("Person_Password", Hash_Password(dt.Rows[m]["Person_Password"].ToString(), Convert.ToBase64String(System.Security.Cryptography.RandomNumberGenerator.GetBytes(16))));

                        // Writes the server's T_Person_Login_Id into the primary key, so the skip
                        // check above finds this row on the next download.
                        long id = db.Insert("Tbl_Person_Login", null, contnt);

                    }


                    cMasterId.Close();
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Checks a typed user name and password against the downloaded accounts. Each row with
        /// that user name is tried in turn; the password is hashed with the salt taken from the
        /// row's stored text and must reproduce that text exactly. The first match returns
        /// "T_Person_Detail_Id|T_Person_Login_Id", for example "15|3"; no match returns an empty
        /// string. Null arguments count as empty strings.
        /// </summary>
        public String Login(string userName, string Password)
        {
            int T_Person_Detail_Id = 0;
            int T_Person_Login_Id = 0;
            SQLiteDatabase db = this.ReadableDatabase;
            ICursor cursor = db.RawQuery("select * from Tbl_Person_Login where Person_UserName=?", new string[] { userName ?? "" });
            while (cursor != null && cursor.MoveToNext())
            {
                // A NULL stored password becomes the empty string; its salt is then empty, the
                // computed text starts with ':' and never equals "", so that row never matches.
                string stored = cursor.GetString(cursor.GetColumnIndex("Person_Password")) ?? "";
                // Split(':')[0] is everything before the first ':'; for text built by
                // Hash_Password that is the salt. A stored value with no ':' yields the whole text
                // as salt, and salt plus ':' plus hash is then longer than the stored text, so it
                // cannot match.
                if (Hash_Password(Password ?? "", stored.Split(':')[0]) != stored)
                    continue;
                T_Person_Detail_Id = cursor.GetInt(cursor.GetColumnIndex("T_Person_Detail_Id"));
                T_Person_Login_Id = cursor.GetInt(cursor.GetColumnIndex("T_Person_Login_Id"));
                cursor.Close();
                // The cursor is closed before leaving from inside the loop; the close after the
                // loop covers the case where no row matched.
                return T_Person_Detail_Id + "|" + T_Person_Login_Id;
            }
            cursor?.Close();
            return "";
        }

        // Passwords are kept as "salt:hash", a salted PBKDF2 (SHA-256) hash, never as the plain text.
        static string Hash_Password(string password, string salt)
        {
            // 100000 iterations and a 32-byte output. The salt bytes are the UTF-8 form of the
            // Base64 text (24 bytes for a 24-character salt), not the 16 random bytes it encodes,
            // so the insert and Login agree only because both pass the text form.
            byte[] hash = System.Security.Cryptography.Rfc2898DeriveBytes.Pbkdf2(password, System.Text.Encoding.UTF8.GetBytes(salt), 100000, System.Security.Cryptography.HashAlgorithmName.SHA256, 32);
            // Result layout: salt, ':', then 44 Base64 characters for the 32-byte hash; with a
            // 24-character salt the stored text is 69 characters. Login compares this whole
            // string, salt included.
            return salt + ":" + Convert.ToBase64String(hash);
        }
        #endregion

        /// <summary>
        /// Same skip-if-present copy for irrigation types, keyed on M_Irrigation_Type_Id: only the
        /// id, label and Is_Active are written, so Comments and the audit columns stay NULL.
        /// Returns false on the first exception, keeping earlier inserts.
        /// </summary>
        public Boolean insert_M_Irrigation_Type_For_Offile_Access(DataTable dt)
        {
            try
            {
                    for (int m = 0; m < dt.Rows.Count; m++)
                    {
                    int masterIdCount = 0;
                    SQLiteDatabase dpMasterId = ReadableDatabase;
                    ICursor cMasterId = dpMasterId.RawQuery("select * from M_Irrigation_Type where M_Irrigation_Type_Id = " + Convert.ToInt32(dt.Rows[m]["M_Irrigation_Type_Id"].ToString()) + "", null);
                    if (cMasterId != null && cMasterId.MoveToFirst())
                    {
                        masterIdCount = cMasterId.GetInt(cMasterId.GetColumnIndex("M_Irrigation_Type_Id"));
                    }

                    if (masterIdCount == 0)
                        {
                            SQLiteDatabase db = WritableDatabase;
                            

                            ContentValues cv = new ContentValues();
                        cv.Put("M_Irrigation_Type_Id", Convert.ToInt32(dt.Rows[m]["M_Irrigation_Type_Id"].ToString()));
                        cv.Put("Irrigation_Type", dt.Rows[m]["Irrigation_Type"].ToString());
                        // The cell's text form, e.g. a boolean cell gives 'True' or 'False';
                        // Get_Irrigation_Type lists only 'True'.
                        cv.Put("Is_Active", dt.Rows[m]["Is_Active"].ToString());
                        long id = db.Insert("M_Irrigation_Type", null, cv);
                        
                    }

                    
                        cMasterId.Close();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same copy for farmer types, keyed on M_Farmer_Type_Id; Comments and the audit columns
        /// are not written.
        /// </summary>
        public Boolean insert_M_Farmer_Type_For_Offile_Access(DataTable dt)
        {
            try
            {
                for (int m = 0; m < dt.Rows.Count; m++)
                {
                    int masterIdCount = 0;
                    SQLiteDatabase dpMasterId = ReadableDatabase;
                    ICursor cMasterId = dpMasterId.RawQuery("select * from M_Farmer_Type where M_Farmer_Type_Id = " + Convert.ToInt32(dt.Rows[m]["M_Farmer_Type_Id"].ToString()) + "", null);
                    if (cMasterId != null && cMasterId.MoveToFirst())
                    {
                        masterIdCount = cMasterId.GetInt(cMasterId.GetColumnIndex("M_Farmer_Type_Id"));
                    }

                    if (masterIdCount == 0)
                        {
                            SQLiteDatabase db = WritableDatabase;
                           

                        ContentValues cv = new ContentValues();                       
                        cv.Put("M_Farmer_Type_Id", Convert.ToInt32(dt.Rows[m]["M_Farmer_Type_Id"].ToString()));
                        cv.Put("Farmer_Type", dt.Rows[m]["Farmer_Type"].ToString());
                        // Get_Farmer_Type lists a row only if this text is exactly 'True'.
                        cv.Put("Is_Active", dt.Rows[m]["Is_Active"].ToString());


                        long id = db.Insert("M_Farmer_Type", null, cv);
                        
                    }


                    cMasterId.Close();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same copy for crops, keyed on M_Crop_Id; unlike most master inserts it also writes
        /// Comments.
        /// </summary>
        public Boolean insert_M_Crop_For_Offile_Access(DataTable dt)
        {
            try
            {
                for (int m = 0; m < dt.Rows.Count; m++)
                {
                    int masterIdCount = 0;
                    SQLiteDatabase dpMasterId = ReadableDatabase;
                    ICursor cMasterId = dpMasterId.RawQuery("select * from M_Crop where M_Crop_Id = " + Convert.ToInt32(dt.Rows[m]["M_Crop_Id"].ToString()) + "", null);
                    if (cMasterId != null && cMasterId.MoveToFirst())
                    {
                        masterIdCount = cMasterId.GetInt(cMasterId.GetColumnIndex("M_Crop_Id"));
                    }

                    if (masterIdCount == 0) { 
                        SQLiteDatabase db = WritableDatabase;
                       

                        ContentValues cv = new ContentValues();                   
                        cv.Put("M_Crop_Id", Convert.ToInt32(dt.Rows[m]["M_Crop_Id"].ToString()));
                        cv.Put("Crop_Name", dt.Rows[m]["Crop_Name"].ToString());
                        // A DBNull comment cell is stored as the empty string, not NULL.
                        cv.Put("Comments", dt.Rows[m]["Comments"].ToString());
                        cv.Put("Is_Active", dt.Rows[m]["Is_Active"].ToString()) ;

                        long id = db.Insert("M_Crop", null, cv);
                        
                    }
                    cMasterId.Close();
                }



                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same copy for germination options, keyed on M_Follow_Up_Germination_Id; only id, label
        /// and Is_Active are written.
        /// </summary>
        public Boolean insert_M_Follow_Up_Germination_For_Offile_Access(DataTable dt)
        {
            try
            {
                for (int m = 0; m < dt.Rows.Count; m++)
                {
                    int masterIdCount = 0;
                    SQLiteDatabase dpMasterId = ReadableDatabase;
                    ICursor cMasterId = dpMasterId.RawQuery("select * from M_Follow_Up_Germination where M_Follow_Up_Germination_Id = " + Convert.ToInt32(dt.Rows[m]["M_Follow_Up_Germination_Id"].ToString()) + "", null);
                    if (cMasterId != null && cMasterId.MoveToFirst())
                    {
                        masterIdCount = cMasterId.GetInt(cMasterId.GetColumnIndex("M_Follow_Up_Germination_Id"));
                    }

                    if (masterIdCount == 0)
                        {
                            SQLiteDatabase db = WritableDatabase;                           

                        ContentValues cv = new ContentValues();                     
                        cv.Put("M_Follow_Up_Germination_Id", Convert.ToInt32(dt.Rows[m]["M_Follow_Up_Germination_Id"].ToString()));
                        cv.Put("Germination", dt.Rows[m]["Germination"].ToString());                       
                        cv.Put("Is_Active", dt.Rows[m]["Is_Active"].ToString());

                        long id = db.Insert("M_Follow_Up_Germination", null, cv);
                        
                    }
                    cMasterId.Close();
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same copy for vegetative options, keyed on M_Follow_Up_Vegetative_Id.
        /// </summary>
        public Boolean insert_M_Follow_Up_Vegetative_For_Offile_Access(DataTable dt)
        {
            try
            {
                for (int m = 0; m < dt.Rows.Count; m++)
                {
                    int masterIdCount = 0;
                    SQLiteDatabase dpMasterId = ReadableDatabase;
                    ICursor cMasterId = dpMasterId.RawQuery("select * from M_Follow_Up_Vegetative where M_Follow_Up_Vegetative_Id = " + Convert.ToInt32(dt.Rows[m]["M_Follow_Up_Vegetative_Id"].ToString()) + "", null);
                    if (cMasterId != null && cMasterId.MoveToFirst())
                    {
                        masterIdCount = cMasterId.GetInt(cMasterId.GetColumnIndex("M_Follow_Up_Vegetative_Id"));
                    }

                    if (masterIdCount == 0)
                        {
                            SQLiteDatabase db = WritableDatabase;
                            

                        ContentValues cv = new ContentValues();                        
                        cv.Put("M_Follow_Up_Vegetative_Id", Convert.ToInt32(dt.Rows[m]["M_Follow_Up_Vegetative_Id"].ToString()));
                        cv.Put("Vegetative", dt.Rows[m]["Vegetative"].ToString());                       
                        cv.Put("Is_Active", dt.Rows[m]["Is_Active"].ToString());

                        long id = db.Insert("M_Follow_Up_Vegetative", null, cv);
                        
                    }
                    cMasterId.Close();
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same copy for flowering and fruiting options, keyed on
        /// M_Follow_Up_Flowering_And_Fruiting_Id.
        /// </summary>
        public Boolean insert_M_Follow_Up_Flowering_And_Fruiting_For_Offile_Access(DataTable dt)
        {
            try
            {
                for (int m = 0; m < dt.Rows.Count; m++)
                {
                    int masterIdCount = 0;
                    SQLiteDatabase dpMasterId = ReadableDatabase;
                    ICursor cMasterId = dpMasterId.RawQuery("select * from M_Follow_Up_Flowering_And_Fruiting where M_Follow_Up_Flowering_And_Fruiting_Id = " + Convert.ToInt32(dt.Rows[m]["M_Follow_Up_Flowering_And_Fruiting_Id"].ToString()) + "", null);
                    if (cMasterId != null && cMasterId.MoveToFirst())
                    {
                        masterIdCount = cMasterId.GetInt(cMasterId.GetColumnIndex("M_Follow_Up_Flowering_And_Fruiting_Id"));
                    }

                    if (masterIdCount == 0)
                        {
                            SQLiteDatabase db = WritableDatabase;

                        ContentValues cv = new ContentValues();
                        cv.Put("M_Follow_Up_Flowering_And_Fruiting_Id", Convert.ToInt32(dt.Rows[m]["M_Follow_Up_Flowering_And_Fruiting_Id"].ToString()));
                        cv.Put("Flowering_And_Fruiting", dt.Rows[m]["Flowering_And_Fruiting"].ToString());
                        // Copies the server's Modified_Date text too; a DBNull cell becomes the
                        // empty string.
                        cv.Put("Modified_Date", dt.Rows[m]["Modified_Date"].ToString());
                        cv.Put("Is_Active", dt.Rows[m]["Is_Active"].ToString());

                        long id = db.Insert("M_Follow_Up_Flowering_And_Fruiting", null, cv);
                        
                    }


                    cMasterId.Close();
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same copy for yield-increase options, keyed on M_Follow_Up_Yield_Increase_Id.
        /// </summary>
        public Boolean insert_M_Follow_Up_Yield_Increase_For_Offile_Access(DataTable dt)
        {
            try
            {
                for (int m = 0; m < dt.Rows.Count; m++)
                {
                    int masterIdCount = 0;
                    SQLiteDatabase dpMasterId = ReadableDatabase;
                    ICursor cMasterId = dpMasterId.RawQuery("select * from M_Follow_Up_Yield_Increase where M_Follow_Up_Yield_Increase_Id = " + Convert.ToInt32(dt.Rows[m]["M_Follow_Up_Yield_Increase_Id"].ToString()) + "", null);
                    if (cMasterId != null && cMasterId.MoveToFirst())
                    {
                        masterIdCount = cMasterId.GetInt(cMasterId.GetColumnIndex("M_Follow_Up_Yield_Increase_Id"));
                    }

                    if (masterIdCount == 0)
                        {
                            SQLiteDatabase db = WritableDatabase;

                        ContentValues cv = new ContentValues();                      
                        cv.Put("M_Follow_Up_Yield_Increase_Id", Convert.ToInt32(dt.Rows[m]["M_Follow_Up_Yield_Increase_Id"].ToString()));
                        cv.Put("Yield_Increase", dt.Rows[m]["Yield_Increase"].ToString());                       
                        cv.Put("Is_Active", dt.Rows[m]["Is_Active"].ToString());

                        long id = db.Insert("M_Follow_Up_Yield_Increase", null, cv);
                       
                    }

                    
                    
                        cMasterId.Close();
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same copy for root-growth options, keyed on M_Follow_Up_Root_Growth_Id.
        /// </summary>
        public Boolean insert_M_Follow_Up_Root_Growth_For_Offile_Access(DataTable dt)
        {
            try
            {
                for (int m = 0; m < dt.Rows.Count; m++)
                {
                    int masterIdCount = 0;
                    SQLiteDatabase dpMasterId = ReadableDatabase;
                    ICursor cMasterId = dpMasterId.RawQuery("select * from M_Follow_Up_Root_Growth where M_Follow_Up_Root_Growth_Id = " + Convert.ToInt32(dt.Rows[m]["M_Follow_Up_Root_Growth_Id"].ToString()) + "", null);
                    if (cMasterId != null && cMasterId.MoveToFirst())
                    {
                        masterIdCount = cMasterId.GetInt(cMasterId.GetColumnIndex("M_Follow_Up_Root_Growth_Id"));
                    }

                    if (masterIdCount == 0)
                        {
                            SQLiteDatabase db = WritableDatabase;
                            

                        ContentValues cv = new ContentValues();
                        
                        cv.Put("M_Follow_Up_Root_Growth_Id", Convert.ToInt32(dt.Rows[m]["M_Follow_Up_Root_Growth_Id"].ToString()));
                        cv.Put("Root_Growth", dt.Rows[m]["Root_Growth"].ToString());                       
                        cv.Put("Is_Active", dt.Rows[m]["Is_Active"].ToString());
                        long id = db.Insert("M_Follow_Up_Root_Growth", null, cv);
                        
                    }

                    
                    
                        cMasterId.Close();
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same copy for follow-up irrigation options, keyed on M_Follow_Up_Irrigation_Id; both
        /// irrigation lookups read the rows it writes.
        /// </summary>
        public Boolean insert_M_Follow_Up_Irrigation_For_Offile_Access(DataTable dt)
        {
            try
            {
                for (int m = 0; m < dt.Rows.Count; m++)
                {
                    int masterIdCount = 0;
                    SQLiteDatabase dpMasterId = ReadableDatabase;
                    ICursor cMasterId = dpMasterId.RawQuery("select * from M_Follow_Up_Irrigation where M_Follow_Up_Irrigation_Id = " + Convert.ToInt32(dt.Rows[m]["M_Follow_Up_Irrigation_Id"].ToString()) + "", null);
                    if (cMasterId != null && cMasterId.MoveToFirst())
                    {
                        masterIdCount = cMasterId.GetInt(cMasterId.GetColumnIndex("M_Follow_Up_Irrigation_Id"));
                    }

                    if (masterIdCount == 0)
                        {
                            SQLiteDatabase db = WritableDatabase;
                            

                        ContentValues cv = new ContentValues();
                        
                        cv.Put("M_Follow_Up_Irrigation_Id", Convert.ToInt32(dt.Rows[m]["M_Follow_Up_Irrigation_Id"].ToString()));
                        cv.Put("Irrigation", dt.Rows[m]["Irrigation"].ToString());                        
                        cv.Put("Is_Active", dt.Rows[m]["Is_Active"].ToString());


                        long id = db.Insert("M_Follow_Up_Irrigation", null, cv);
                        
                    }
                    cMasterId.Close();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same copy for pesticide options, keyed on M_Follow_Up_Pesticide_Id.
        /// </summary>
        public Boolean insert_M_Follow_Up_Pesticide_For_Offile_Access(DataTable dt)
        {
            try
            {
                for (int m = 0; m < dt.Rows.Count; m++)
                {
                    int masterIdCount = 0;
                    SQLiteDatabase dpMasterId = ReadableDatabase;
                    ICursor cMasterId = dpMasterId.RawQuery("select * from M_Follow_Up_Pesticide where M_Follow_Up_Pesticide_Id = " + Convert.ToInt32(dt.Rows[m]["M_Follow_Up_Pesticide_Id"].ToString()) + "", null);
                    if (cMasterId != null && cMasterId.MoveToFirst())
                    {
                        masterIdCount = cMasterId.GetInt(cMasterId.GetColumnIndex("M_Follow_Up_Pesticide_Id"));
                    }

                    if (masterIdCount == 0)
                        {
                            SQLiteDatabase db = WritableDatabase;
                           
                        ContentValues cv = new ContentValues();
                        
                        cv.Put("M_Follow_Up_Pesticide_Id", Convert.ToInt32(dt.Rows[m]["M_Follow_Up_Pesticide_Id"].ToString()));
                        cv.Put("Pesticide", dt.Rows[m]["Pesticide"].ToString());
                        cv.Put("Is_Active", dt.Rows[m]["Is_Active"].ToString());

                        
                        long id = db.Insert("M_Follow_Up_Pesticide", null, cv);

                            
                    }
                    cMasterId.Close();



                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same copy for labor options, keyed on M_Follow_Up_Labor_Id.
        /// </summary>
        public Boolean insert_M_Follow_Up_Labor_For_Offile_Access(DataTable dt)
        {
            try
            {
                for (int m = 0; m < dt.Rows.Count; m++)
                {
                    int masterIdCount = 0;
                    SQLiteDatabase dpMasterId = ReadableDatabase;
                    ICursor cMasterId = dpMasterId.RawQuery("select * from M_Follow_Up_Labor where M_Follow_Up_Labor_Id = " + Convert.ToInt32(dt.Rows[m]["M_Follow_Up_Labor_Id"].ToString()) + "", null);
                    if (cMasterId != null && cMasterId.MoveToFirst())
                    {
                        masterIdCount = cMasterId.GetInt(cMasterId.GetColumnIndex("M_Follow_Up_Labor_Id"));
                    }

                    if (masterIdCount == 0)
                        {
                            SQLiteDatabase db = WritableDatabase;
                          
                        ContentValues cv = new ContentValues();
                        
                        cv.Put("M_Follow_Up_Labor_Id", Convert.ToInt32(dt.Rows[m]["M_Follow_Up_Labor_Id"].ToString()));
                        cv.Put("Labor", dt.Rows[m]["Labor"].ToString());
                        cv.Put("Is_Active", dt.Rows[m]["Is_Active"].ToString());


                        long id = db.Insert("M_Follow_Up_Labor", null, cv);
                            
                    }




                    cMasterId.Close();
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same copy for stem-girth options, keyed on M_Follow_Up_Stem_Girth_Id.
        /// </summary>
        public Boolean insert_M_Follow_Up_Stem_Girth_For_Offile_Access(DataTable dt)
        {
            try
            {
                for (int m = 0; m < dt.Rows.Count; m++)
                {
                    int masterIdCount = 0;
                    SQLiteDatabase dpMasterId = ReadableDatabase;
                    ICursor cMasterId = dpMasterId.RawQuery("select * from M_Follow_Up_Stem_Girth where M_Follow_Up_Stem_Girth_Id = " + Convert.ToInt32(dt.Rows[m]["M_Follow_Up_Stem_Girth_Id"].ToString()) + "", null);
                    if (cMasterId != null && cMasterId.MoveToFirst())
                    {
                        masterIdCount = cMasterId.GetInt(cMasterId.GetColumnIndex("M_Follow_Up_Stem_Girth_Id"));
                    }

                    if (masterIdCount == 0)
                        {
                            SQLiteDatabase db = WritableDatabase;
                           
                        ContentValues cv = new ContentValues();
                        
                        cv.Put("M_Follow_Up_Stem_Girth_Id", Convert.ToInt32(dt.Rows[m]["M_Follow_Up_Stem_Girth_Id"].ToString()));
                        cv.Put("Stem_Girth", dt.Rows[m]["Stem_Girth"].ToString());
                        cv.Put("Is_Active", dt.Rows[m]["Is_Active"].ToString());


                        long id = db.Insert("M_Follow_Up_Stem_Girth", null, cv);
                        
                    }

                    
                    
                        cMasterId.Close();
                }

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same copy for quality and taste options, keyed on M_Follow_Up_Qualtity_And_Tast_Id.
        /// </summary>
        public Boolean insert_M_Follow_Up_Qualtity_And_Tast_For_Offile_Access(DataTable dt)
        {
            try
            {
                for (int m = 0; m < dt.Rows.Count; m++)
                {
                    int masterIdCount = 0;
                    SQLiteDatabase dpMasterId = ReadableDatabase;
                    ICursor cMasterId = dpMasterId.RawQuery("select * from M_Follow_Up_Qualtity_And_Tast where M_Follow_Up_Qualtity_And_Tast_Id = " + Convert.ToInt32(dt.Rows[m]["M_Follow_Up_Qualtity_And_Tast_Id"].ToString()) + "", null);
                    if (cMasterId != null && cMasterId.MoveToFirst())
                    {
                        masterIdCount = cMasterId.GetInt(cMasterId.GetColumnIndex("M_Follow_Up_Qualtity_And_Tast_Id"));
                    }

                    if (masterIdCount == 0)
                        {
                            SQLiteDatabase db = WritableDatabase;
                            

                        ContentValues cv = new ContentValues();
                        
                        cv.Put("M_Follow_Up_Qualtity_And_Tast_Id", Convert.ToInt32(dt.Rows[m]["M_Follow_Up_Qualtity_And_Tast_Id"].ToString()));
                        cv.Put("Qualtity_And_Tast", dt.Rows[m]["Qualtity_And_Tast"].ToString());
                        cv.Put("Is_Active", dt.Rows[m]["Is_Active"].ToString());
                        long id = db.Insert("M_Follow_Up_Qualtity_And_Tast", null, cv);
                        
                    }
                    cMasterId.Close();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same copy for meeting types, keyed on M_Meeting_Type_Id; it also writes Comments, with
        /// DBNull stored as the empty string.
        /// </summary>
        public Boolean insert_M_Meeting_Type_For_Offile_Access(DataTable dt)
        {
            try
            {
                for (int m = 0; m < dt.Rows.Count; m++)
                {
                    int masterIdCount = 0;
                    SQLiteDatabase dpMasterId = ReadableDatabase;
                    ICursor cMasterId = dpMasterId.RawQuery("select * from M_Meeting_Type where M_Meeting_Type_Id = " + Convert.ToInt32(dt.Rows[m]["M_Meeting_Type_Id"].ToString()) + "", null);
                    if (cMasterId != null && cMasterId.MoveToFirst())
                    {
                        masterIdCount = cMasterId.GetInt(cMasterId.GetColumnIndex("M_Meeting_Type_Id"));
                    }

                    if (masterIdCount == 0)
                        {
                            SQLiteDatabase db = WritableDatabase;
                           
                        ContentValues cv = new ContentValues();
                        
                        cv.Put("M_Meeting_Type_Id", Convert.ToInt32(dt.Rows[m]["M_Meeting_Type_Id"].ToString()));
                        cv.Put("Meeting_Type", dt.Rows[m]["Meeting_Type"].ToString());
                        cv.Put("Comments", dt.Rows[m]["Comments"].ToString());
                        cv.Put("Is_Active", dt.Rows[m]["Is_Active"].ToString());

                        long id = db.Insert("M_Meeting_Type", null, cv);
                        
                    }
                    cMasterId.Close();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #endregion

        #region Offline data for server sync
        /// <summary>
        /// Picks ATP rows by two switches: _all_Data true ignores the sync flag, false keeps only
        /// rows with is_Synced = 0; an id of null or 0 means every such row, any other id only that
        /// row. Example: (null, false) returns every active unsynced entry, (5, true) returns entry
        /// 5 if active, synced or not. The id is an int, so joining it into the SQL adds only
        /// digits. The caller closes the cursor.
        /// </summary>
        public ICursor get_Tbl_ATP(int? Tbl_ATP_Id, Boolean _all_Data)
        {
            SQLiteDatabase db = this.ReadableDatabase;

            // The comparison also treats a null _all_Data argument as impossible, since Boolean
            // here is the non-nullable bool.
            if (_all_Data == true)
            {
                if (Tbl_ATP_Id == null || Tbl_ATP_Id == 0)
                {
                    ICursor cursor = db.RawQuery("Select * from Tbl_ATP where Is_Active=1", null);
                    return cursor;
                }
                else
                {
                    ICursor cursor = db.RawQuery("Select * from Tbl_ATP where Tbl_ATP_Id =" + Tbl_ATP_Id + " and Is_Active = 1", null);
                    return cursor;
                }
            }
            else
            {
                if (Tbl_ATP_Id == null || Tbl_ATP_Id == 0)
                {
                    // This is the upload set: rows saved by Save_TBL_ATO start here with is_Synced
                    // 0 and leave it once Update_Data_Sync_Status_ATP sets 1.
                    ICursor cursor = db.RawQuery("Select * from Tbl_ATP where Is_Active=1 and is_Synced = 0", null);
                    return cursor;
                }
                else
                {
                    ICursor cursor = db.RawQuery("Select * from Tbl_ATP where Tbl_ATP_Id =" + Tbl_ATP_Id + " and Is_Active = 1 and is_Synced = 0", null);
                    return cursor;
                }
            }
        }

        /// <summary>
        /// Same four-way selection as get_Tbl_ATP over Tbl_Farmer: _all_Data false narrows to
        /// is_Synced = 0, and a null or 0 id means all rows.
        /// </summary>
        public ICursor get_Tbl_Farmer(int? Tbl_Farmer_Id, Boolean _all_Data)
        {
            SQLiteDatabase db = this.ReadableDatabase;

            if (_all_Data == true)
            {
                if (Tbl_Farmer_Id == null || Tbl_Farmer_Id == 0)
                {
                    ICursor cursor = db.RawQuery("Select * from Tbl_Farmer where Is_Active = 1", null);
                    return cursor;
                }
                else
                {
                    ICursor cursor = db.RawQuery("Select * from Tbl_Farmer where Tbl_Farmer_Id =" + Tbl_Farmer_Id + " and Is_Active = 1", null);
                    return cursor;
                }
            }
            else
            {
                if (Tbl_Farmer_Id == null || Tbl_Farmer_Id == 0)
                {
                    // Upload set for farmers; Update_Data_Sync_Status_Farmer removes a row from
                    // it.
                    ICursor cursor = db.RawQuery("Select * from Tbl_Farmer where Is_Active=1 and is_Synced = 0", null);
                    return cursor;
                }
                else
                {
                    ICursor cursor = db.RawQuery("Select * from Tbl_Farmer where Tbl_Farmer_Id =" + Tbl_Farmer_Id + " and Is_Active = 1 and is_Synced = 0", null);
                    return cursor;
                }
            }
        }

        /// <summary>
        /// Same four-way selection over Tbl_Agro_Customer.
        /// </summary>
        public ICursor get_Tbl_Agro_Customer(int? Tbl_Agro_Customer_Id, Boolean _all_Data)
        {
            SQLiteDatabase db = this.ReadableDatabase;

            if (_all_Data == true)
            {
                if (Tbl_Agro_Customer_Id == null || Tbl_Agro_Customer_Id == 0)
                {
                    ICursor cursor = db.RawQuery("Select * from Tbl_Agro_Customer where Is_Active = 1", null);
                    return cursor;
                }
                else
                {
                    ICursor cursor = db.RawQuery("Select * from Tbl_Agro_Customer where Tbl_Agro_Customer_Id =" + Tbl_Agro_Customer_Id + " and Is_Active = 1", null);
                    return cursor;
                }
            }
            else
            {
                if (Tbl_Agro_Customer_Id == null || Tbl_Agro_Customer_Id == 0)
                {
                    // Upload set for customers; Update_Data_Sync_Status_Agro_Customer removes a
                    // row from it.
                    ICursor cursor = db.RawQuery("Select * from Tbl_Agro_Customer where Is_Active=1 and is_Synced = 0", null);
                    return cursor;
                }
                else
                {
                    ICursor cursor = db.RawQuery("Select * from Tbl_Agro_Customer where Tbl_Agro_Customer_Id =" + Tbl_Agro_Customer_Id + " and Is_Active = 1 and is_Synced = 0", null);
                    return cursor;
                }
            }
        }


        /// <summary>
        /// Same four-way selection over Tbl_Meetings.
        /// </summary>
        public ICursor get_Tbl_Meeting(int? Tbl_Meetings_Id, Boolean _all_Data)
        {
            SQLiteDatabase db = this.ReadableDatabase;

            if (_all_Data == true)
            {
                if (Tbl_Meetings_Id == null || Tbl_Meetings_Id == 0)
                {
                    ICursor cursor = db.RawQuery("Select * from Tbl_Meetings where Is_Active = 1", null);
                    return cursor;
                }
                else
                {
                    ICursor cursor = db.RawQuery("Select * from Tbl_Meetings where Tbl_Meetings_Id =" + Tbl_Meetings_Id + " and Is_Active = 1", null);
                    return cursor;
                }
            }
            else
            {
                if (Tbl_Meetings_Id == null || Tbl_Meetings_Id == 0)
                {
                    // Upload set for meetings; Update_Data_Sync_Status_Meeting removes a row from
                    // it.
                    ICursor cursor = db.RawQuery("Select * from Tbl_Meetings where Is_Active=1 and is_Synced = 0", null);
                    return cursor;
                }
                else
                {
                    ICursor cursor = db.RawQuery("Select * from Tbl_Meetings where Tbl_Meetings_Id =" + Tbl_Meetings_Id + " and Is_Active = 1 and is_Synced = 0", null);
                    return cursor;
                }
            }
        }

        /// <summary>
        /// Same four-way selection over M_Office_Work.
        /// </summary>
        public ICursor get_M_Office_Work(int? M_Office_Work_Id, Boolean _all_Data)
        {
            SQLiteDatabase db = this.ReadableDatabase;

            if (_all_Data == true)
            {
                if (M_Office_Work_Id == null || M_Office_Work_Id == 0)
                {
                    ICursor cursor = db.RawQuery("Select * from M_Office_Work where Is_Active = 1", null);
                    return cursor;
                }
                else
                {
                    ICursor cursor = db.RawQuery("Select * from M_Office_Work where M_Office_Work_Id =" + M_Office_Work_Id + " and Is_Active = 1", null);
                    return cursor;
                }
            }
            else
            {
                if (M_Office_Work_Id == null || M_Office_Work_Id == 0)
                {
                    // Upload set for office work; Update_M_Office_Work removes a row from it.
                    ICursor cursor = db.RawQuery("Select * from M_Office_Work where Is_Active=1 and is_Synced = 0", null);
                    return cursor;
                }
                else
                {
                    ICursor cursor = db.RawQuery("Select * from M_Office_Work where M_Office_Work_Id =" + M_Office_Work_Id + " and Is_Active = 1 and is_Synced = 0", null);
                    return cursor;
                }
            }
        }

        /// <summary>
        /// Same four-way selection over Tbl_EMployee_Attandance, keyed on
        /// Tbl_EMployee_Attandance_ID.
        /// </summary>
        public ICursor get_Tbl_EMployee_Attandance(int? Tbl_EMployee_Attandance_ID, Boolean _all_Data)
        {
            SQLiteDatabase db = this.ReadableDatabase;

            if (_all_Data == true)
            {
                if (Tbl_EMployee_Attandance_ID == null || Tbl_EMployee_Attandance_ID == 0)
                {
                    ICursor cursor = db.RawQuery("Select * from Tbl_EMployee_Attandance where Is_Active = 1", null);
                    return cursor;
                }
                else
                {
                    ICursor cursor = db.RawQuery("Select * from Tbl_EMployee_Attandance where Tbl_EMployee_Attandance_ID =" + Tbl_EMployee_Attandance_ID + " and Is_Active = 1", null);
                    return cursor;
                }
            }
            else
            {
                if (Tbl_EMployee_Attandance_ID == null || Tbl_EMployee_Attandance_ID == 0)
                {
                    // Upload set for attendance; Update_Data_Sync_Status_EMployee_Attandance
                    // removes a row from it.
                    ICursor cursor = db.RawQuery("Select * from Tbl_EMployee_Attandance where Is_Active=1 and is_Synced = 0", null);
                    return cursor;
                }
                else
                {
                    ICursor cursor = db.RawQuery("Select * from Tbl_EMployee_Attandance where Tbl_EMployee_Attandance_ID =" + Tbl_EMployee_Attandance_ID + " and Is_Active = 1 and is_Synced = 0", null);
                    return cursor;
                }
            }
        }


        /// <summary>
        /// Same four-way selection over Tbl_Farmer_Demo_Follow_Up.
        /// </summary>
        public ICursor get_Tbl_Farmer_Demo_Follow_Up(int? Tbl_Farmer_Demo_Follow_Up_Id, Boolean _all_Data)
        {
            SQLiteDatabase db = this.ReadableDatabase;

            if (_all_Data == true)
            {
                if (Tbl_Farmer_Demo_Follow_Up_Id == null || Tbl_Farmer_Demo_Follow_Up_Id == 0)
                {
                    ICursor cursor = db.RawQuery("Select * from Tbl_Farmer_Demo_Follow_Up where Is_Active = 1", null);
                    return cursor;
                }
                else
                {
                    ICursor cursor = db.RawQuery("Select * from Tbl_Farmer_Demo_Follow_Up where Tbl_Farmer_Demo_Follow_Up_Id =" + Tbl_Farmer_Demo_Follow_Up_Id + " and Is_Active = 1", null);
                    return cursor;
                }
            }
            else
            {
                if (Tbl_Farmer_Demo_Follow_Up_Id == null || Tbl_Farmer_Demo_Follow_Up_Id == 0)
                {
                    // Upload set for follow-ups; Update_Data_Sync_Status_Tbl_Farmer_Demo_Follow_Up
                    // removes a row from it.
                    ICursor cursor = db.RawQuery("Select * from Tbl_Farmer_Demo_Follow_Up where Is_Active=1 and is_Synced = 0", null);
                    return cursor;
                }
                else
                {
                    ICursor cursor = db.RawQuery("Select * from Tbl_Farmer_Demo_Follow_Up where Tbl_Farmer_Demo_Follow_Up_Id =" + Tbl_Farmer_Demo_Follow_Up_Id + " and Is_Active = 1 and is_Synced = 0", null);
                    return cursor;
                }
            }
        }

        /// <summary>
        /// Returns login-history rows waiting for upload. The table was created as
        /// tbl_AppLoginHistory; SQLite table names ignore case, so Tbl_ here reaches it. Only rows
        /// saved with Is_Active 1 and is_Synced 0 appear, both taken from the DTO at save time.
        /// </summary>
        public ICursor get_AppLoginHistory()
        {
            SQLiteDatabase db = this.ReadableDatabase;

            ICursor cursor = db.RawQuery("Select * from Tbl_AppLoginHistory where Is_Active=1 and is_Synced = 0", null);
            return cursor;

        }
        #endregion



        #region Offline update after server save
        /// <summary>
        /// Marks one ATP row as uploaded: is_Synced 1 and Synced_On set to the local time as
        /// day/month/year with a 24-hour clock. The row is looked up first and updated only if
        /// found; a missing id still returns true, so true means no exception was thrown, not that
        /// a row changed. Once marked, get_Tbl_ATP with _all_Data false no longer returns the row.
        /// </summary>
        public Boolean Update_Data_Sync_Status_ATP(int Tbl_ATP_Id)
        {
            SQLiteDatabase db = WritableDatabase;
            try
            {
                ContentValues cv = new ContentValues();
                cv.Put("is_Synced", 1);
                cv.Put("Synced_On", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));

                // table name, columsn, selection, values, groupby, having, orderby
                ICursor cursor = db.Query("Tbl_ATP", new String[] { "is_Synced", "Synced_On" }, "Tbl_ATP_Id=?", new String[] { Tbl_ATP_Id.ToString() }, null, null, null);
                // The lookup only decides whether to update; its two columns are not read.
                if (cursor != null)
                {
                    if (cursor.MoveToFirst())
                    {
                        // Matches on the primary key, so at most one row changes.
                        int i = db.Update("Tbl_ATP", cv, "Tbl_ATP_Id=?", new String[] { Tbl_ATP_Id.ToString() });

                    }
                    cursor.Close();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same mark-as-uploaded step for one farmer row: look it up by Tbl_Farmer_Id, update it if
        /// found, return true unless an exception occurs.
        /// </summary>
        public Boolean Update_Data_Sync_Status_Farmer(int Tbl_Farmer_Id)
        {
            SQLiteDatabase db = WritableDatabase;
            try
            {
                ContentValues cv = new ContentValues();
                cv.Put("is_Synced", 1);
                cv.Put("Synced_On", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));

                // table name, columsn, selection, values, groupby, having, orderby
                ICursor cursor = db.Query("Tbl_Farmer", new String[] { "is_Synced", "Synced_On" }, "Tbl_Farmer_Id=?", new String[] { Tbl_Farmer_Id.ToString() }, null, null, null);
                if (cursor != null)
                {
                    if (cursor.MoveToFirst())
                    {
                        // After this, get_Tbl_Farmer with _all_Data false skips the row; its
                        // contents are left unchanged.
                        int i = db.Update("Tbl_Farmer", cv, "Tbl_Farmer_Id=?", new String[] { Tbl_Farmer_Id.ToString() });

                    }
                    cursor.Close();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same mark-as-uploaded step for one agro customer row, keyed on Tbl_Agro_Customer_Id.
        /// </summary>
        public Boolean Update_Data_Sync_Status_Agro_Customer(int Tbl_Agro_Customer_Id)
        {
            SQLiteDatabase db = WritableDatabase;
            try
            {
                ContentValues cv = new ContentValues();
                cv.Put("is_Synced", 1);
                cv.Put("Synced_On", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));

                // table name, columsn, selection, values, groupby, having, orderby
                ICursor cursor = db.Query("Tbl_Agro_Customer", new String[] { "is_Synced", "Synced_On" }, "Tbl_Agro_Customer_Id=?", new String[] { Tbl_Agro_Customer_Id.ToString() }, null, null, null);
                if (cursor != null)
                {
                    if (cursor.MoveToFirst())
                    {
                        int i = db.Update("Tbl_Agro_Customer", cv, "Tbl_Agro_Customer_Id=?", new String[] { Tbl_Agro_Customer_Id.ToString() });

                    }
                    cursor.Close();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same mark-as-uploaded step for one meeting row, keyed on Tbl_Meetings_Id.
        /// </summary>
        public Boolean Update_Data_Sync_Status_Meeting(int Tbl_Meetings_Id)
        {
            SQLiteDatabase db = WritableDatabase;
            try
            {
                ContentValues cv = new ContentValues();
                cv.Put("is_Synced", 1);
                cv.Put("Synced_On", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));

                // table name, columsn, selection, values, groupby, having, orderby
                ICursor cursor = db.Query("Tbl_Meetings", new String[] { "is_Synced", "Synced_On" }, "Tbl_Meetings_Id=?", new String[] { Tbl_Meetings_Id.ToString() }, null, null, null);
                if (cursor != null)
                {
                    if (cursor.MoveToFirst())
                    {
                        int i = db.Update("Tbl_Meetings", cv, "Tbl_Meetings_Id=?", new String[] { Tbl_Meetings_Id.ToString() });

                    }
                    cursor.Close();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same mark-as-uploaded step for one office-work row, keyed on M_Office_Work_Id.
        /// </summary>
        public Boolean Update_M_Office_Work(int M_Office_Work_Id)
        {
            SQLiteDatabase db = WritableDatabase;
            try
            {
                ContentValues cv = new ContentValues();
                cv.Put("is_Synced", 1);
                cv.Put("Synced_On", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));

                // table name, columsn, selection, values, groupby, having, orderby
                ICursor cursor = db.Query("M_Office_Work", new String[] { "is_Synced", "Synced_On" }, "M_Office_Work_Id=?", new String[] { M_Office_Work_Id.ToString() }, null, null, null);
                if (cursor != null)
                {
                    if (cursor.MoveToFirst())
                    {
                        int i = db.Update("M_Office_Work", cv, "M_Office_Work_Id=?", new String[] { M_Office_Work_Id.ToString() });
                    }
                    cursor.Close();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same mark-as-uploaded step for one attendance row; the single space that
        /// Sve_EMployee_Attandance left in Synced_On is replaced by the real time here.
        /// </summary>
        public Boolean Update_Data_Sync_Status_EMployee_Attandance(int Tbl_EMployee_Attandance_ID)
        {
            SQLiteDatabase db = WritableDatabase;
            try
            {
                ContentValues cv = new ContentValues();
                cv.Put("is_Synced", 1);
                cv.Put("Synced_On", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));

                // table name, columsn, selection, values, groupby, having, orderby
                ICursor cursor = db.Query("Tbl_EMployee_Attandance", new String[] { "is_Synced", "Synced_On" }, "Tbl_EMployee_Attandance_ID=?", new String[] { Tbl_EMployee_Attandance_ID.ToString() }, null, null, null);
                if (cursor != null)
                {
                    if (cursor.MoveToFirst())
                    {
                        int i = db.Update("Tbl_EMployee_Attandance", cv, "Tbl_EMployee_Attandance_ID=?", new String[] { Tbl_EMployee_Attandance_ID.ToString() });

                    }
                    cursor.Close();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same mark-as-uploaded step for one follow-up row, keyed on Tbl_Farmer_Demo_Follow_Up_Id.
        /// </summary>
        public Boolean Update_Data_Sync_Status_Tbl_Farmer_Demo_Follow_Up(int Tbl_Farmer_Demo_Follow_Up_Id)
        {
            SQLiteDatabase db = WritableDatabase;
            try
            {
                ContentValues cv = new ContentValues();
                cv.Put("is_Synced", 1);
                cv.Put("Synced_On", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));

                // table name, columsn, selection, values, groupby, having, orderby
                ICursor cursor = db.Query("Tbl_Farmer_Demo_Follow_Up", new String[] { "is_Synced", "Synced_On" }, "Tbl_Farmer_Demo_Follow_Up_Id=?", new String[] { Tbl_Farmer_Demo_Follow_Up_Id.ToString() }, null, null, null);
                if (cursor != null)
                {
                    if (cursor.MoveToFirst())
                    {
                        int i = db.Update("Tbl_Farmer_Demo_Follow_Up", cv, "Tbl_Farmer_Demo_Follow_Up_Id=?", new String[] { Tbl_Farmer_Demo_Follow_Up_Id.ToString() });

                    }
                    cursor.Close();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }

        /// <summary>
        /// Same mark-as-uploaded step for one login-history row, whose timestamp column is
        /// Sync_Date rather than Synced_On; afterward get_AppLoginHistory skips the row.
        /// Logout_Time is not touched, so an open session stays open after upload.
        /// </summary>
        public Boolean Update_Data_tbl_AppLoginHistory(int AppLoginHistory_Id)
        {
            SQLiteDatabase db = WritableDatabase;
            try
            {
                ContentValues cv = new ContentValues();
                cv.Put("is_Synced", 1);
                cv.Put("Sync_Date", DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss"));

                // table name, columsn, selection, values, groupby, having, orderby
                ICursor cursor = db.Query("tbl_AppLoginHistory", new String[] { "is_Synced", "Sync_Date" }, "AppLoginHistory_Id=?", new String[] { AppLoginHistory_Id.ToString() }, null, null, null);
                if (cursor != null)
                {
                    if (cursor.MoveToFirst())
                    {
                        int i = db.Update("tbl_AppLoginHistory", cv, "AppLoginHistory_Id=?", new String[] { AppLoginHistory_Id.ToString() });

                    }
                    cursor.Close();
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }

        }
        #endregion
    }

}
