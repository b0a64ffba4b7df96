/*
 * Keeps print history in a single SQLite file and is reached through one lazily created instance.
 * ConnectDatabase either creates the file with its tables or checks an existing file's table
 * definitions against the expected CREATE statements; a file that fails the check is moved aside
 * and rebuilt. It then leaves m_SQLiteConnection open, and the insert, update, delete and search
 * methods all run on that shared connection. AddHistoryRecord writes a History_Common row first,
 * then option and result rows keyed by the new idx. The option columns come from reflecting over
 * the option objects with the same type filter that GetDefaultOptionTableSchema uses to build that
 * table. Search and load results are kept in m_HistoryDataTable.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SQLite;
using System.IO;
using Ralrabex.ThirdParty.Platform;
using Ralrabex.UICore;
using System.Drawing;
using System.Data;
using Ralrabex.UICore.PrintOption;
using Ralrabex.ThirdParty.Util;
using System.Reflection;

namespace Ralrabex.UICore
{
    public class HyDatabaseManager
    {
        /// <summary>
        /// Compared in CheckLimitation against GetDatabaseSize, which reports whole megabytes, so
        /// this default stands for 1024 MB.
        /// </summary>
        private const int SIZE_LIMIT_OF_DATABASE_DEFAULT_VALUE = 1024;
        /// <summary>
        /// Default number of newest History_Common rows that CheckLimitation keeps when the
        /// limitation type is ItemCount.
        /// </summary>
        private const int COUNT_OF_REMAIN_DEFAULT = 100;

        /// <summary>
        /// Selects which check CheckLimitation runs before each insert.
        /// </summary>
        private DatabaseLimitationType m_DatabaseSaveLimitationType;
        private int m_nSizeOfDatabaseLimit = SIZE_LIMIT_OF_DATABASE_DEFAULT_VALUE; 
        private LimitSizeReachedBehavior m_SizeLimitReachedBehavior;

        private LimitCountReachedBehavior m_RemainCountReachedBehavior;
        private int m_nRemainItemCount = COUNT_OF_REMAIN_DEFAULT;

        private RetentionPeriod m_RetentionPeriod;
        private int m_nUserPeriodDays;

        private bool m_bIncludePrintOption = true;

        /// <summary>
        /// Read from the general option each time it is accessed, so it always follows the current
        /// history setting.
        /// </summary>
        public bool UseDatabase
        {
            get { return HyGeneralOptionManager.GetInstance().GeneralOption.HistoryOption.UseHistory; }
        }

        public LimitCountReachedBehavior RemainCountReachedBehavior
        {
            get { return m_RemainCountReachedBehavior; }
            set { m_RemainCountReachedBehavior = value; }
        } 

        public int RemainItemCount
        {
            get { return m_nRemainItemCount; }
            set { m_nRemainItemCount = value; }
        }

        public DatabaseLimitationType DatabaseSaveLimitationType
        {
            get { return m_DatabaseSaveLimitationType; }
            set { m_DatabaseSaveLimitationType = value; }
        }

        public LimitSizeReachedBehavior SizeLimitReachedBehavior
        {
            get { return m_SizeLimitReachedBehavior; }
            set { m_SizeLimitReachedBehavior = value; }
        }

        public RetentionPeriod DatabaseRetentionPeriod
        {
            get { return m_RetentionPeriod; }
            set { m_RetentionPeriod = value; }
        }

        public int UserPeriodDays
        {
            get { return m_nUserPeriodDays; }
            set { m_nUserPeriodDays = value; }
        }

        public int SizeOfDatabaseLimit
        {
            get { return m_nSizeOfDatabaseLimit; }
            set { m_nSizeOfDatabaseLimit = value; }
        }

        /// <summary>
        /// Holds whatever LoadAllRecord or the last index or key search produced; SearchHistory
        /// returns it unchanged for the None and Date options.
        /// </summary>
        public DataTable PrintHistory
        {
            get { return m_HistoryDataTable; }
            set { m_HistoryDataTable = value; }
        }

        public bool PrintOptionSave
        {
            get { return m_bIncludePrintOption; }
            set { m_bIncludePrintOption = value; }
        }

        /// <summary>
        /// 파일이 열렸는지 아닌지 알려준다.
        /// </summary>
        public bool DatabaseConnected
        {
            get
            {
                // This reports only whether a connection object exists, not whether it is open.
                // DisConnectDatabase and LoadAllRecord close the connection without clearing the
                // field, so this stays true after they run.
                if (m_SQLiteConnection == null)
                    return false;
                else
                    return true;
            }
        }

        /// <summary>
        /// To overcome the limit of compressed data, It shoold be persisted.
        /// </summary>
        public HistoryRecordBase CurrentHistoryRecord
        {
            get
            {
                // The record is built on first access from the printing method of the current
                // device type and then reused. Only FDM produces an instance; for any other method
                // this returns null, and SaveCurrentHistoryRecord then returns false.
                if (m_CurrentHistoryRecord == null)
                {
                    // 출력기종에 따라 각 HistoryRecorod_XXX를 생성한다.
                    HyPrintingMethod nPrintingMethod = HyExtentions.GetPrintingMethod(HyOptionManager.GetInstance().Current.Device.DeviceType);
                    
                    switch (nPrintingMethod)
                    {
                        case HyPrintingMethod.FDM:
                            m_CurrentHistoryRecord = new HistoryRecord_FDM();
                            break;
                        default:
                            break;
                    }
                }

                return m_CurrentHistoryRecord;
            }
            // Assigning null makes the next get build a fresh record for the current device.
            set { m_CurrentHistoryRecord = value; }  //Only Used when Import from file.
        }

        /// <summary>
        /// Private so that GetInstance is the only way to obtain the manager.
        /// </summary>
        private HyDatabaseManager()
        {

        }

        private static HyDatabaseManager m_Instance;

        /// <summary>
        /// Creates the instance on the first call and returns that same object on every later call.
        /// </summary>
        public static HyDatabaseManager GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new HyDatabaseManager();
            }

            return m_Instance;
        }

        internal bool ConnectDatabase()
        {
            // Uses the default path held by HyGeneralOption; GetDatabaseSize measures this same
            // path.
            return ConnectDatabase(HyGeneralOption.m_DefaultDatabaseFilePath); 
        }

        /// <summary>
        /// Prepares the file before opening it. A missing file is created with its tables, and an
        /// existing file is validated and rebuilt if needed. Only then is the connection opened.
        /// Any exception is logged and gives false, and in that case the field may still hold a
        /// connection that was closed along the way.
        /// </summary>
        internal bool ConnectDatabase(string strFullFilePath)
        {
            try
            {
                if (!System.IO.File.Exists(strFullFilePath))
                {
                    CreateDefaultDatabase(strFullFilePath);
                }
                else
                {
                    // 무결성 체크
                    if (!CheckTableIntegrity(strFullFilePath))
                    {
                        // The user gets an OK-only warning before the file is renamed and
                        // regenerated; the rebuild cannot be declined here.
                        WinUtil.ShowMessageBoxParentReturnResult("Database is not correct. it will be re-generated.", "warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        if (!BackupAndMakeNewDatabase(strFullFilePath))
                        {
                            WinUtil.ShowMessageBoxParent("Database Create failed.");
                            return false;
                        }
                    }
                }

                // Replaces the connection object that CheckTableIntegrity or CreateDefaultTable
                // left closed in the same field, so the connection that stays open belongs to this
                // call.
                m_SQLiteConnection = new SQLiteConnection();
                m_SQLiteConnection.ConnectionString = string.Format("Data Source={0};Version=3;", strFullFilePath);
                m_SQLiteConnection.Open();

                return true;
            }
            catch (Exception e)
            {
                HyTrace.WriteLineError(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Keeps the rejected file under a new name and creates a fresh database at the original
        /// path. The extension text is replaced with ".D" and the first unused counter is appended.
        /// For example, "history.db" becomes "history.D0", or "history.D1" if "history.D0" already
        /// exists.
        /// </summary>
        private bool BackupAndMakeNewDatabase(string strFileName)
        {
            try
            {
                FileInfo fi = new FileInfo(strFileName);
                string strExtension = fi.Extension;
                // A path with no extension gives an empty strExtension, and string.Replace with an
                // empty old value throws; the catch below turns that into false.
                string modifiedFileName = strFileName.Replace(strExtension, ".D");//기존 확장자에서 확장자를 Rename.

                bool bRepeat = true;
                int i = 0;
                // bRepeat never changes, so the loop ends only at the break, once it reaches the
                // first counter with no existing file.
                while (bRepeat == true)
                {
                    if (!File.Exists(modifiedFileName + i))
                    {
                        modifiedFileName += i;
                        break;
                    }
                    i++;
                }

                // The old file must be moved off the original path first, so that
                // CreateDefaultDatabase writes the new file where ConnectDatabase will open it.
                File.Move(strFileName, modifiedFileName);

                CreateDefaultDatabase(strFileName);
            }
            catch (Exception e)
            {
                HyTrace.WriteLineError(e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Opens its own connection through the shared field, lists the tables and closes the
        /// connection again. It passes only if all four expected tables exist and each one's stored
        /// definition equals the expected CREATE text, ignoring case. Because the FDM option schema
        /// is rebuilt by reflection, adding, removing or reordering a mapped property in the FFF
        /// option classes changes the expected text. An existing file then fails this check and
        /// gets rebuilt.
        /// </summary>
        private bool CheckTableIntegrity(string strFileName)
        {
            try
            {
                m_SQLiteConnection = new SQLiteConnection();
                m_SQLiteConnection.ConnectionString = string.Format("Data Source={0};Version=3;foreign keys=true", strFileName);
                m_SQLiteConnection.Open();

                SQLiteCommand cmd = new SQLiteCommand(m_SQLiteConnection);
                DataTable dtSchema = m_SQLiteConnection.GetSchema("Tables");

                // Four means the three history tables plus sqlite_sequence, which SQLite adds for
                // the AUTOINCREMENT column in History_Common. Any other count fails at once.
                if (dtSchema.Rows.Count != 4)
                {
                    if (m_SQLiteConnection.State == ConnectionState.Open)
                    {
                        m_SQLiteConnection.Close();
                    }

                    return false;
                }

                bool bCorrect = true;
                // These two strings must stay identical to the CREATE TABLE texts in
                // CreateDefaultTable, or a freshly created file would fail this check the next
                // time it is opened.
                string strCommonSchema = "CREATE TABLE History_Common(idx INTEGER PRIMARY KEY AUTOINCREMENT, PrintDate DateTime, FileName varchar(255), ModelName varchar(255), Company varchar(255) , Department varchar(255),Person varchar(50), SliceEngineVersion varchar(50), RalrabexVersion varchar(50) , FirmwareVersion varchar(50), HostId varchar(50), CurrentCRC varchar(50))";
                string strResultSchema = "CREATE TABLE History_Result(idx int, MaterialCostLength varchar(50), MaterialCostWeight varchar(50),ExpectedTime varchar(30), ElapsedTime varchar(30), PrintStartTime DateTime,PrintEndTime DateTime, PrintImage BLOB, FOREIGN KEY(idx) REFERENCES History_Common(idx) ON DELETE CASCADE)";
                string strAutoIncrementSchema = "CREATE TABLE sqlite_sequence(name,seq)";
                string strOptionFDMSchema = GetDefaultOptionTableSchema(HyPrintingMethod.FDM);

                // Each table has two flags, one for "present" and one for "definition matches".
                // All eight must be true for the file to pass.
                Dictionary<string, bool> Checker = new Dictionary<string, bool>();

                Checker.Add("History_Common_Table_int", false);
                Checker.Add("History_Common_Column_int", false);

                Checker.Add("History_PrintOption_FDM_Table_int", false);
                Checker.Add("History_PrintOption_FDM_Column_int", false);

                Checker.Add("History_Result_Table_int", false);
                Checker.Add("History_Result_Column_int", false);

                Checker.Add("sqlite_sequence_Table_int", false);
                Checker.Add("sqlite_sequence_Column_int", false);

                string strTableName = string.Empty;
                string strTableSchema = string.Empty;

                foreach (DataRow row in dtSchema.Rows)
                {
                    strTableName = Convert.ToString(row["TABLE_NAME"]).Trim();
                    strTableSchema = Convert.ToString(row["TABLE_DEFINITION"]).Trim();//useless because we cannot access sqlite_master.

                    // Tables with other names match no case and set no flag. With the count fixed
                    // at four, an extra table still means an expected one is missing.
                    switch (strTableName)
                    {
                        case "History_Common":
                            Checker["History_Common_Table_int"] = true;
                            if (string.Equals(strTableSchema, strCommonSchema, StringComparison.CurrentCultureIgnoreCase))
                            {
                                Checker["History_Common_Column_int"] = true;
                            }
                            break;
                        case "History_PrintOption_FDM":
                            Checker["History_PrintOption_FDM_Table_int"] = true;
                            if (string.Equals(strTableSchema, strOptionFDMSchema, StringComparison.CurrentCultureIgnoreCase))
                            {
                                Checker["History_PrintOption_FDM_Column_int"] = true;
                            }
                            break;
                        case "History_Result":
                            Checker["History_Result_Table_int"] = true;
                            if (string.Equals(strTableSchema, strResultSchema, StringComparison.CurrentCultureIgnoreCase))
                            {
                                Checker["History_Result_Column_int"] = true;
                            }
                            break;
                        case "sqlite_sequence":
                            Checker["sqlite_sequence_Table_int"] = true;
                            if (string.Equals(strTableSchema, strAutoIncrementSchema, StringComparison.CurrentCultureIgnoreCase))
                            {
                                Checker["sqlite_sequence_Column_int"] = true;
                            }
                            break;
                    }
                }

                // Combines the eight flags with AND; a single false flag makes the whole check
                // fail.
                foreach (bool bValue in Checker.Values)
                {
                    bCorrect &= bValue;
                }

                // The connection is closed before returning, so ConnectDatabase has to open a new
                // one afterwards.
                m_SQLiteConnection.Close();

                return bCorrect;
            }
            catch (Exception e)
            {
                if (m_SQLiteConnection.State == ConnectionState.Open)
                {
                    m_SQLiteConnection.Close();
                }

                HyTrace.WriteLineError(e.Message);
                return false;
            }
        }

        /// <summary>
        /// Closes the shared connection but keeps the object. A null field counts as success, and a
        /// failure while closing is logged and returns false.
        /// </summary>
        internal bool DisConnectDatabase()
        {
            try
            {
                if (m_SQLiteConnection != null)
                {
                    m_SQLiteConnection.Close();
                }

                return true;
            }
            catch (Exception e)
            {
                HyTrace.WriteLineError(e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Creates the empty file and then the tables, and stops at the first step that fails.
        /// </summary>
        internal bool CreateDefaultDatabase(string strFilePath)
        {
            if (!CreateDatabaseFile(strFilePath))
                return false;

            if (!CreateDefaultTable(strFilePath))
                return false;

            return true;
        }

        /// <summary>
        /// Success is decided by whether the file exists after CreateFile. An exception is logged
        /// with a title and leaves the result false.
        /// </summary>
        internal bool CreateDatabaseFile(string strFilePath)
        {
            bool bResult = false;
            try
            {
                SQLiteConnection.CreateFile(strFilePath);

                if (System.IO.File.Exists(strFilePath))
                {
                    bResult = true;
                }
                else
                {
                    bResult = false;
                }
            }
            catch (Exception e)
            {
                HyTrace.WriteLineError("Could not create database file: " + strFilePath + "\n\n" + e.Message, "Database Creation Error");
            }

            return bResult;
        }

        /// <summary>
        /// Builds the CREATE TABLE text for History_PrintOption_FDM. It starts with an idx column,
        /// then adds one column for each public property of the five FFF option classes whose type
        /// TypeToStringForSQLite maps, in reflection order, and ends with a foreign key to
        /// History_Common. Only the FDM case assigns the option objects. The same text serves both
        /// table creation and the integrity comparison.
        /// </summary>
        private string GetDefaultOptionTableSchema(HyPrintingMethod printMethod)
        {
            string strOptionCreateSchema = string.Empty;
            HyDeviceBase device = null;
            HyMaterialBase material = null;
            HyPrintOptionBase printOption = null;
            HySpeedOptionBase speedOption = null;
            HyTemperatureOptionBase temperatureOption = null;
            switch (printMethod)
            {
                case HyPrintingMethod.FDM:
                    device = new HyDevice_FFF();
                    material = new HyMaterial_FFF();
                    printOption = new HyPrintOption_FFF();
                    speedOption = new HySpeedOption_FFF();
                    temperatureOption = new HyTemperatureOption_FFF();

                    strOptionCreateSchema = "CREATE TABLE History_PrintOption_FDM(idx int,";
                    break;
            	default:
                    break;
            }

            // A mapped property adds "Name type,". For example, a string property Name adds "Name
            // varchar(255),". Properties of unmapped types add nothing, so they never become
            // columns.
            foreach (PropertyInfo pi in (device.GetType()).GetProperties())
            {
                strOptionCreateSchema += TypeToStringForSQLite(pi.PropertyType) != string.Empty ? pi.Name + " " + TypeToStringForSQLite(pi.PropertyType) + "," : "";
            }

            foreach (PropertyInfo pi in (material.GetType()).GetProperties())
            {
                strOptionCreateSchema += TypeToStringForSQLite(pi.PropertyType) != string.Empty ? pi.Name + " " + TypeToStringForSQLite(pi.PropertyType) + "," : "";
            }

            foreach (PropertyInfo pi in (printOption.GetType()).GetProperties())
            {
                strOptionCreateSchema += TypeToStringForSQLite(pi.PropertyType) != string.Empty ? pi.Name + " " + TypeToStringForSQLite(pi.PropertyType) + "," : "";
            }

            foreach (PropertyInfo pi in (speedOption.GetType()).GetProperties())
            {
                strOptionCreateSchema += TypeToStringForSQLite(pi.PropertyType) != string.Empty ? pi.Name + " " + TypeToStringForSQLite(pi.PropertyType) + "," : "";
            }

            // 마지막 하나는 , 빼고 그 다음은 foreign key 추가
            PropertyInfo[] tempinfos = temperatureOption.GetType().GetProperties();
            // The last temperature property closes the statement. If it is mapped, the text
            // becomes "Name type,FOREIGN KEY(...) ... CASCADE)". If it is not mapped, the foreign
            // key clause follows the comma already left by an earlier column. For example,
            // properties [int A, double B] give "A int," and then "FOREIGN KEY(...)...)" directly,
            // because double is not mapped.
            for (int ii = 0; ii < tempinfos.Length; ii++)
            {
                PropertyInfo pi = tempinfos[ii];
                if (TypeToStringForSQLite(pi.PropertyType) != string.Empty)
                {
                    strOptionCreateSchema += pi.Name + " " + TypeToStringForSQLite(pi.PropertyType);
                    if (ii != tempinfos.Length - 1)
                    {
                        strOptionCreateSchema += ",";
                    }
                    else
                    {
                        strOptionCreateSchema += ",FOREIGN KEY(idx) REFERENCES History_Common(idx) ON DELETE CASCADE)";
                    }
                }
                else
                {
                    if (ii == tempinfos.Length - 1)
                    {
                        strOptionCreateSchema += "FOREIGN KEY(idx) REFERENCES History_Common(idx) ON DELETE CASCADE)";
                    }
                }
            }
            // With no temperature properties the loop does nothing, so the foreign key is appended
            // after the trailing comma of the speed section.
            if (tempinfos.Length == 0)
            {
                strOptionCreateSchema += "FOREIGN KEY(idx) REFERENCES History_Common(idx) ON DELETE CASCADE)";
            }

            return strOptionCreateSchema;
        }

        /// <summary>
        /// Opens a connection with foreign keys enabled, creates the common, FDM option and result
        /// tables in that order, and closes the connection. History_Common is created first because
        /// the other two tables reference it.
        /// </summary>
        internal bool CreateDefaultTable(string strFilePath)
        {
            try
            {
                m_SQLiteConnection = new SQLiteConnection();
                m_SQLiteConnection.ConnectionString = string.Format("Data Source={0};Version=3;foreign keys=true", strFilePath);
                m_SQLiteConnection.Open();

                System.Data.Common.DbCommand command = new SQLiteCommand(m_SQLiteConnection);

                #region Common Table 생성 쿼리
                // AUTOINCREMENT on idx makes SQLite keep sqlite_sequence. GetLatestIndex reads
                // that table, and the integrity check expects it to exist.
                command.CommandText = "CREATE TABLE History_Common(idx INTEGER PRIMARY KEY AUTOINCREMENT, PrintDate DateTime, FileName varchar(255), ModelName varchar(255), Company varchar(255) , Department varchar(255),Person varchar(50), SliceEngineVersion varchar(50), RalrabexVersion varchar(50) , FirmwareVersion varchar(50), HostId varchar(50), CurrentCRC varchar(50))";
                command.ExecuteNonQuery();
                #endregion

                #region PrintOption Table 생성 쿼리
                // Uses the same reflected schema that CheckTableIntegrity compares against, so a
                // file created here matches on the next check as long as the option classes are
                // unchanged.
                command.CommandText = GetDefaultOptionTableSchema(HyPrintingMethod.FDM);
                command.ExecuteNonQuery();
                #endregion

                #region Result Table 생성 쿼리
                command.CommandText = "CREATE TABLE History_Result(idx int, MaterialCostLength varchar(50), MaterialCostWeight varchar(50),ExpectedTime varchar(30), ElapsedTime varchar(30), PrintStartTime DateTime,PrintEndTime DateTime, PrintImage BLOB, FOREIGN KEY(idx) REFERENCES History_Common(idx) ON DELETE CASCADE)";
                command.ExecuteNonQuery();
                #endregion

                m_SQLiteConnection.Close();
            }
            catch (Exception e)
            {
                if (m_SQLiteConnection != null)
                {
                    m_SQLiteConnection.Close();
                }

                HyTrace.WriteLineError(e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Maps a property type to a column type. An empty result means the property is skipped
        /// both in the schema and in AddHistoryRecord's insert. Floats and the two enum types
        /// become varchar(50), while bools, ints and uints become int. Adding a type here adds
        /// columns to the expected schema.
        /// </summary>
        private string TypeToStringForSQLite(Type type)
        {
            string strTypeName = string.Empty;

            if (type == typeof(string))
            {
                strTypeName = "varchar(255)";
            }
            else if (type == typeof(float))
            {
                strTypeName = "varchar(50)";
            }
            else if (type == typeof(bool))
            {
                strTypeName = "int";
            }
            else if (type == typeof(int))
            {
                strTypeName = "int";
            }
            else if (type == typeof(uint))
            {
                strTypeName = "int";
            }
            else if (type == typeof(HySupportedPrintConnectType))
            {
                strTypeName = "varchar(50)";
            }
            else if (type == typeof(HyDeviceName))
            {
                strTypeName = "varchar(50)";
            }

            return strTypeName;
        }

        /// <summary>
        /// Chooses the parameter DbType from the runtime type of each value passed to
        /// QuaerySQLMessage. Branches are tested in order and the first match decides. Any type not
        /// listed, such as an enum outside the two named here, stays AnsiString.
        /// </summary>
        private DbType ToSqlDbType(Type type)
        {
            DbType typeResult = DbType.AnsiString;

            if (type == typeof(string))
            {
                typeResult = DbType.AnsiString;
            }
            else if (type == typeof(long))
            {
                typeResult = DbType.Int32;
            }
            else if (type == typeof(float))
            {
                typeResult = DbType.Single;
            }
            else if (type == typeof(bool))
            {
                typeResult = DbType.Int32;
            }
            else if (type == typeof(int))
            {
                typeResult = DbType.Int32;
            }
            else if (type == typeof(long))
            {
                typeResult = DbType.Int64;
            }
            else if (type == typeof(uint))
            {
                typeResult = DbType.UInt32;
            }
            else if (type == typeof(uint))
            {
                typeResult = DbType.UInt32;
            }
            else if (type == typeof(DateTime))
            {
                typeResult = DbType.DateTime;
            }
            else if (type == typeof(System.TimeSpan))
            {
                // this is fault
                typeResult = DbType.AnsiString;
            }
            else if (type == typeof(byte[]))
            {
                typeResult = DbType.Binary;
            }
            else if (type == typeof(HySupportedPrintConnectType))
            {
                typeResult = DbType.AnsiString;
            }
            else if (type == typeof(HyDeviceName))
            {
                typeResult = DbType.AnsiString;
            }

            return typeResult;
        }

        internal bool QuaerySQLMessage(string strSQL, object[] parameters)
        {
            HyTrace.WriteLineInfo("DB_DEBUG : " + strSQL);

            try
            {
                SQLiteCommand sqlCommand = new SQLiteCommand(strSQL, m_SQLiteConnection);
                SQLiteParameter sqlParam = new SQLiteParameter();

                if (parameters != null)
                {
                    for (int ii = 0; ii < parameters.Length; ii++)
                    {
                        // The DbType is looked up from each value's runtime type, so for example
                        // an int value becomes Int32 and a byte[] becomes Binary.
                        sqlParam = new SQLiteParameter("@param" + ii, ToSqlDbType(parameters[ii].GetType()));
                        sqlParam.Value = parameters[ii];
                        sqlCommand.Parameters.Add(sqlParam);
                    }
                }

                sqlCommand.ExecuteNonQuery();
            }
            catch (Exception e)
            {
                HyTrace.WriteLineError(e.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fills a new table from the query text on the shared connection. This method has no
        /// catch, so errors reach the caller; GetItemCount wraps it, but most other callers do not.
        /// </summary>
        internal DataTable QuerySQLMessageWithResult(string strSQL)
        {
            DataTable dt = new DataTable();

            SQLiteDataAdapter adapter = new SQLiteDataAdapter(strSQL, m_SQLiteConnection);

            if (adapter != null)
            {
                adapter.Fill(dt);
            }

            return dt;
        }

        /// <summary>
        /// Used by the searches, which bind their values to the command's parameters instead of
        /// putting them in the SQL text.
        /// </summary>
        private DataTable QuerySQLMessageWithResult(SQLiteCommand command)
        {
            DataTable dt = new DataTable();

            SQLiteDataAdapter adapter = new SQLiteDataAdapter(command);
            adapter.Fill(dt);

            return dt;
        }

        /// <summary>
        /// Finds the newest History_Common row with this host id and CRC. The values are compared
        /// as decimal text, the same form AddHistoryRecord stores through ToString. It then sets
        /// that row's end time and elapsed time in History_Result. It returns false only when no
        /// row matches; the outcome of the two updates is not checked.
        /// </summary>
        internal bool UpdateLatestDataResult(DateTime dtPrintEnd, TimeSpan ts, uint HostId, uint CurrentCRC)
        {
            string strSQL = string.Format("SELECT idx FROM History_Common WHERE History_Common.HostId = '{0}' AND History_Common.CurrentCRC = '{1}'", HostId.ToString(), CurrentCRC.ToString());
            DataTable dt = QuerySQLMessageWithResult(strSQL);
            DataRow latest = null;

            if (dt == null)
            {
                return false;
            }

            if (dt.Rows.Count >= 1)
            {
                // Keeps the row with the highest idx. For example, rows with idx 3, 7 and 5 leave
                // latest at 7.
                foreach (DataRow row in dt.Rows)
                {
                    if (latest == null)
                    {
                        latest = row;
                    }

                    if (Convert.ToInt32(row["idx"]) > Convert.ToInt32(latest["idx"]))
                    {
                        latest = row;
                    }
                }
            }

            if (latest == null)
            {
                return false;
            }

            object[] OptionParams = null;
            OptionParams = new object[2];

            // Both updates reuse OptionParams, so @param1 keeps the idx while @param0 is swapped
            // between them.
            strSQL = string.Format("UPDATE History_Result SET PrintEndTime = @param0 WHERE idx = @param1");
            OptionParams[0] = dtPrintEnd;
            OptionParams[1] = Convert.ToInt32(latest["idx"]);
            QuaerySQLMessage(strSQL, OptionParams);
            strSQL = string.Format("UPDATE History_Result SET ElapsedTime = @param0 WHERE idx = @param1");
            // The TimeSpan is not among ToSqlDbType's matched types and is bound as AnsiString.
            OptionParams[0] = ts;
            QuaerySQLMessage(strSQL, OptionParams);

            return true;
        }

        /// <summary>
        /// Runs before each insert in AddHistoryRecord. Any exception is logged and returns false,
        /// which stops that insert.
        /// </summary>
        internal bool CheckLimitation(bool bHandleLimitReachedBehavior)
        {
            try
            {
                switch (m_DatabaseSaveLimitationType)
                {
                    // No limitation means nothing is checked.
                    case DatabaseLimitationType.None:
                        return true;

                    case DatabaseLimitationType.TimeLimited:

                        switch (m_RetentionPeriod)
                        {
                            case RetentionPeriod.Day:
                                break;
                            case RetentionPeriod.Month:
                                break;
                            case RetentionPeriod.QuaterOfYear:
                                break;
                            case RetentionPeriod.HalfOfYear:
                                break;
                            case RetentionPeriod.Year:
                                break;
                            case RetentionPeriod.User:
                                break;
                            case RetentionPeriod.None:
                                return true;
                        }

                        break;

                    case DatabaseLimitationType.FileSize:
                        // Compares the default database file's whole-megabyte size with the
                        // configured limit.
                        if (GetDatabaseSize() <= m_nSizeOfDatabaseLimit)
                            return true;
                        break;
                    case DatabaseLimitationType.ItemCount:
                        // Keeps the m_nRemainItemCount newest rows (the highest idx) and
                        // deletes the older ones.
                        if (GetItemCount() >= m_nRemainItemCount)
                        {
                            // Pruning runs before the new row is added. With a limit of 100 and
                            // 100 stored rows, nothing old is removed and the insert makes 101.
                            // The next insert first cuts back to 100, then adds one. After each
                            // save the table holds at most the limit plus one row.
                            DeleteOldestItem(m_nRemainItemCount);
                            return true;
                        }
                        else
                            return true;
                }
            }
            catch (Exception e)
            {
                HyTrace.WriteLineError("DBmanager : fail to check limitation " + e.Message);
                return false;
            }

            return true; 
        }

        /// <summary>
        /// Connects to the given file, loads every History_Common row into m_HistoryDataTable and
        /// then closes the connection. Later queries need ConnectDatabase to be called again before
        /// they can use it.
        /// </summary>
        internal bool LoadAllRecord(string strFilePath)
        {
            if (!ConnectDatabase(strFilePath))
            {
                return false;
            }

            string strCommonQuery = "SELECT * FROM History_Common";
            m_HistoryDataTable = QuerySQLMessageWithResult(strCommonQuery);

            DisConnectDatabase();

            return true;
        }

        internal bool SaveCurrentHistoryRecord()
        {
            // Reading CurrentHistoryRecord may create the record. A null record, for a device that
            // is not FDM, returns false without touching the database.
            return CurrentHistoryRecord != null && AddHistoryRecord(CurrentHistoryRecord);
        }

        /// <summary>
        /// Inserts one history record across three tables in a fixed order: limitation check,
        /// common row, new idx, option row, result row. The option and result rows take their idx
        /// from sqlite_sequence, so the common insert must succeed first.
        /// </summary>
        internal bool AddHistoryRecord(HistoryRecordBase hr)
        {
            if (!CheckLimitation(true))
            {
                return false;
            }

            // A failed insert stops the save and reports false, so no option or result row is
            // keyed to the previous seq.
            string commonQuery = "INSERT INTO History_Common (PrintDate, FileName,ModelName, Company, Department , Person, SliceEngineVersion,RalrabexVersion, FirmwareVersion, HostId, CurrentCRC) VALUES (@param0,@param1,@param2,@param3,@param4,@param5,@param6,@param7,@param8,@param9,@param10)";
            object[] commonDatas = new object[] { hr.PrintDate,
                                                  hr.FileName,
                                                  hr.ModelName,
                                                  hr.Company, 
                                                  hr.Department, 
                                                  hr.Person, 
                                                  hr.SliceEngineVersion, 
                                                  hr.RalrabexVersion, 
                                                  hr.FirmwareVersion, 
                                                  hr.HostId.ToString(),
                                                  hr.CurrentCRC.ToString()};

            if (!QuaerySQLMessage(commonQuery, commonDatas)) //Record Common Info
                return false;

            // sqlite_sequence holds the last AUTOINCREMENT value issued for History_Common, so
            // this is the idx of the row just inserted.
            long nLastInsertID = GetLatestIndex();

            string optionQuery = null;
            if (hr is HistoryRecord_FDM)
            {
                optionQuery = "INSERT INTO History_PrintOption_FDM (idx ,";
            }

            List<Object> optionParams = new List<object>();
            // The idx is always @param0, matching the "idx ," written first in the column list.
            optionParams.Add(nLastInsertID);

            // Column names and values are collected with the same TypeToStringForSQLite filter and
            // the same reflection order as GetDefaultOptionTableSchema, so each name lines up with
            // its table column and its placeholder.
            foreach (PropertyInfo pi in (hr.DeviceOption.GetType()).GetProperties())
            {
                if (TypeToStringForSQLite(pi.PropertyType) != string.Empty)
                {
                    optionQuery += pi.Name + ",";
                }
                else
                {
                    optionQuery = optionQuery ?? "";
                }
                if (TypeToStringForSQLite(pi.PropertyType) != string.Empty)
                {
                    // Bools are stored as 1 or 0 to fit their int columns. Every other value is
                    // passed as it is, and its DbType comes from ToSqlDbType.
                    optionParams.Add(pi.PropertyType == typeof(bool)
                                    ? (((bool)pi.GetValue(hr.DeviceOption, null) == true) ? 1 : 0)
                                    : pi.GetValue(hr.DeviceOption, null));

                }
            }

            foreach (PropertyInfo pi in (hr.MaterialOption.GetType()).GetProperties())
            {
                optionQuery += TypeToStringForSQLite(pi.PropertyType) != string.Empty ? pi.Name + "," : "";
                if (TypeToStringForSQLite(pi.PropertyType) != string.Empty)
                {
                    optionParams.Add(pi.PropertyType == typeof(bool)
                                    ? (((bool)pi.GetValue(hr.MaterialOption, null) == true) ? 1 : 0)
                                    : pi.GetValue(hr.MaterialOption, null));

                }
            }

            foreach (PropertyInfo pi in (hr.PrintOption.GetType()).GetProperties())
            {
                optionQuery += TypeToStringForSQLite(pi.PropertyType) != string.Empty ? pi.Name + "," : "";
                if (TypeToStringForSQLite(pi.PropertyType) != string.Empty)
                {
                    optionParams.Add(pi.PropertyType == typeof(bool)
                                    ? (((bool)pi.GetValue(hr.PrintOption, null) == true) ? 1 : 0)
                                    : pi.GetValue(hr.PrintOption, null));

                }
            }

            foreach (PropertyInfo pi in (hr.SpeedOption.GetType()).GetProperties())
            {
                optionQuery += TypeToStringForSQLite(pi.PropertyType) != string.Empty ? pi.Name + "," : "";
                if (TypeToStringForSQLite(pi.PropertyType) != string.Empty)
                {
                    optionParams.Add(pi.PropertyType == typeof(bool)
                                    ? (((bool)pi.GetValue(hr.SpeedOption, null) == true) ? 1 : 0)
                                    : pi.GetValue(hr.SpeedOption, null));

                }
            }

            // 마지막 하나는 , 빼고 그 다음은 foreign key 추가
            PropertyInfo[] tempinfos = (hr.TemperatureOption.GetType()).GetProperties();
            // The closing parenthesis of the column list is written at the last reflected
            // temperature property.
            for (int ii = 0; ii < tempinfos.Length; ii++)
            {
                PropertyInfo pi = tempinfos[ii];
                if (TypeToStringForSQLite(pi.PropertyType) != string.Empty)
                {
                    if (ii != tempinfos.Length - 1)
                    {
                        optionQuery += pi.Name + ",";
                    }
                    else
                    {
                        optionQuery += pi.Name + ")";
                    }

                    optionParams.Add(pi.PropertyType == typeof(bool)
                                    ? (((bool)pi.GetValue(hr.TemperatureOption, null) == true) ? 1 : 0)
                                    : pi.GetValue(hr.TemperatureOption, null));
                }
                else
                {
                    if (ii == tempinfos.Length - 1)
                    {
                        optionQuery += ")";
                    }
                }
            }
            // With no temperature properties, the trailing comma from the speed section is removed
            // before the list is closed.
            if (tempinfos.Length == 0)
            {
                optionQuery = optionQuery.Substring(0, optionQuery.Length - 1);
                optionQuery += ")";
            }

            // Copies the collected values into an array, because QuaerySQLMessage takes object[].
            object[] object_array = new object[optionParams.Count];
            optionParams.CopyTo(object_array);

            // Adds one placeholder per collected value. For example, 41 values give @param0
            // through @param40, with ")" after the last one.
            optionQuery += " VALUES (";

            for (int ii = 0; ii < object_array.Length; ii++)
            {
                if (ii != object_array.Length - 1)
                {
                    optionQuery += "@param" + ii + ",";
                }
                else
                {
                    optionQuery += "@param" + ii + ")";
                }
            }

            if (!QuaerySQLMessage(optionQuery, object_array)) //Record Option Info.
                return false;

            // The order matches the History_Result column list below. Slot 7 stays null until the
            // image bytes are filled in.
            object[] resultDatas = new object[] { nLastInsertID,
                                                  hr.MaterialCostLength,
                                                  hr.MaterialCostWeight,
                                                  hr.ExpectedPrintTime,
                                                  hr.ElapsedTime,
                                                  hr.PrintStart,
                                                  hr.PrintEnd,
                                                  null};

            // A record with no preview gets a blank 320 by 240 bitmap, which is also stored back
            // on the record, so the PrintImage column always receives bytes.
            if (hr.PrintPreviewImage == null)
            {
                hr.PrintPreviewImage = new Bitmap(320, 240);
            }

            //check hr.PrintPreviewImage is not null
            resultDatas[7] = WinUtil.ImageToByte(hr.PrintPreviewImage, System.Drawing.Imaging.ImageFormat.Bmp);
            // The result insert's success is the method's return value; earlier failures have
            // already returned false.
            string strResultSQL = "INSERT INTO History_Result (idx , MaterialCostLength , MaterialCostWeight ,ExpectedTime , ElapsedTime , PrintStartTime ,PrintEndTime , PrintImage ) VALUES (@param0,@param1,@param2,@param3,@param4,@param5,@param6,@param7)";

            return QuaerySQLMessage(strResultSQL, resultDatas);
        }

        /// <summary>
        /// idx로 지정된 row를 모든 관련 테이블에서 삭제한다.
        /// </summary>
        internal bool DeleteHistoryRecord(int idx)
        {
            string strSQL = string.Empty;

            // Child rows are removed before the History_Common row, so the order does not depend
            // on ON DELETE CASCADE. Foreign keys are enabled only on connections whose string sets
            // "foreign keys=true", and ConnectDatabase's string does not. The DLP table is not
            // created by CreateDefaultTable, so its delete may fail and does not stop the others.
            strSQL = string.Format("DELETE FROM History_Result WHERE idx={0}", idx);
            // Returns false at the first required delete that fails, leaving the tables after it
            // untouched.
            if (!QuaerySQLMessage(strSQL, null))
                return false;

            strSQL = string.Format("DELETE FROM History_PrintOption_FDM WHERE idx={0}", idx);
            if (!QuaerySQLMessage(strSQL, null))
                return false;

            strSQL = string.Format("DELETE FROM History_PrintOption_DLP WHERE idx={0}", idx);
            QuaerySQLMessage(strSQL, null);

            strSQL = string.Format("DELETE FROM History_Common WHERE idx={0}", idx);
            if (!QuaerySQLMessage(strSQL, null))
                return false;

            return true;
        }

        //Limit Retention Count로 인해 자동으로 지워지는 설정
        internal bool DeleteHistoryRecordByLimitRetentionCnt(int retentionLimitCnt)
        {
            // Keeps the rows whose idx is among the N highest in History_Common and deletes the
            // rest from each table. For example, with idx 1 to 105 and N of 100, idx 1 to 5 are
            // removed everywhere. The results of the individual deletes are ignored and the method
            // always returns true.
            string strSQL = string.Empty;

            strSQL = "DELETE FROM History_Result WHERE idx NOT IN (SELECT idx FROM History_Common ORDER BY idx DESC LIMIT @param0)";
            QuaerySQLMessage(strSQL, new object[] { retentionLimitCnt });

            strSQL = "DELETE FROM History_PrintOption_FDM WHERE idx NOT IN (SELECT idx FROM History_Common ORDER BY idx DESC LIMIT @param0)";
            QuaerySQLMessage(strSQL, new object[] { retentionLimitCnt });

            strSQL = "DELETE FROM History_PrintOption_DLP WHERE idx NOT IN (SELECT idx FROM History_Common ORDER BY idx DESC LIMIT @param0)";
            QuaerySQLMessage(strSQL, new object[] { retentionLimitCnt });

            strSQL = "DELETE FROM History_Common WHERE idx NOT IN (SELECT idx FROM History_Common ORDER BY idx DESC LIMIT @param0)";
            QuaerySQLMessage(strSQL, new object[] { retentionLimitCnt });

            return true;
        }

        /// <summary>
        /// 원하는 조건의 레코드를 지운다.
        /// </summary>
        /// <param name="param">Index/Date parameter</param>
        /// <param name="op">Operation Parameter</param>
        /// <param name="oValue">index or date value</param>
        internal bool DeleteHistoryRecordByParameter(DeleteParameter param, OperatorParameter op, object oValue)
        {
            try
            {
                string strSQL = string.Empty;
                bool bRet = true;

                switch (param)
                {
                    case DeleteParameter.None:
                        return true;

                    case DeleteParameter.Index:
                        int idx = (int)oValue;
                        switch (op)
                        {
                            case OperatorParameter.Equal:
                                return DeleteHistoryRecord(idx);    //same to single record deletion.

                            case OperatorParameter.Above:
                                // Builds a template that keeps "{0}" for the table name. For
                                // example, with idx 5 this produces "DELETE FROM {0} WHERE idx >
                                // 5", which is then formatted once for each table below.
                                strSQL = string.Format("DELETE FROM {1} WHERE idx > {0}", idx, "{0}");
                                break;

                            case OperatorParameter.Less:
                                strSQL = string.Format("DELETE FROM {1} WHERE idx < {0}", idx, "{0}");
                                break;

                            case OperatorParameter.GreaterOrEqual:
                                strSQL = string.Format("DELETE FROM {1} WHERE idx >= {0}", idx, "{0}");
                                break;

                            case OperatorParameter.LessOrEqual:
                                strSQL = string.Format("DELETE FROM {1} WHERE idx <= {0}", idx, "{0}");
                                break;

                            default:
                                HyTrace.WriteLineError("DBmanager : incorrect OperationParameter.");
                                return false;
                        }

                        // Child tables are cleared before History_Common. A failure on the DLP
                        // table does not change the result.
                        bRet &= QuaerySQLMessage(string.Format(strSQL, "History_Result"), null);
                        bRet &= QuaerySQLMessage(string.Format(strSQL, "History_PrintOption_FDM"), null);
                        QuaerySQLMessage(string.Format(strSQL, "History_PrintOption_DLP"), null);
                        bRet &= QuaerySQLMessage(string.Format(strSQL, "History_Common"), null);
                        return bRet;

                    case DeleteParameter.ByDate:
                        DateTime dt = (DateTime)oValue;

                        string start = string.Empty;
                        string end = string.Empty;

                        // A date later than the current time throws, and the catch reports false.
                        if (dt > DateTime.Now || dt < DateTime.MinValue)
                        {
                            throw new Exception("System Time Error.");
                        }

                        switch (op)
                        {
                            // Equal covers the whole calendar day of dt, from 00:00:00 to
                            // 23:59:59.
                            case OperatorParameter.Equal:
                                start = ConvertDateTimeToISO8601(new DateTime(dt.Year, dt.Month, dt.Day, 0, 0, 0));
                                end = ConvertDateTimeToISO8601(new DateTime(dt.Year, dt.Month, dt.Day, 23, 59, 59));
                                break;

                            // Above and GreaterOrEqual give the same range, from dt itself up to
                            // the current time.
                            case OperatorParameter.Above:
                                start = ConvertDateTimeToISO8601(dt);
                                end = ConvertDateTimeToISO8601(DateTime.Now);
                                break;

                            case OperatorParameter.Less:
                                start = ConvertDateTimeToISO8601(DateTime.MinValue);
                                // Less ends at 23:59:59 of the day before dt, so the whole day of
                                // dt is kept.
                                end = ConvertDateTimeToISO8601(new DateTime(dt.Year, dt.Month, dt.Day, 23, 59, 59).AddDays(-1));
                                break;

                            case OperatorParameter.GreaterOrEqual:
                                start = ConvertDateTimeToISO8601(dt);
                                end = ConvertDateTimeToISO8601(DateTime.Now);
                                break;

                            case OperatorParameter.LessOrEqual:
                                start = ConvertDateTimeToISO8601(DateTime.MinValue);
                                end = ConvertDateTimeToISO8601(new DateTime(dt.Year, dt.Month, dt.Day, 23, 59, 59));
                                break;

                            default:
                                HyTrace.WriteLineError("DBmanager : incorrect OperationParameter.");
                                return false;
                        }

                        // datetime() turns the stored PrintDate into "YYYY-MM-DD HH:MM:SS" text.
                        // That makes the string BETWEEN, which includes both ends, compare in time
                        // order against the strings built above.
                        strSQL = string.Format("SELECT idx FROM History_Common WHERE datetime(PrintDate) BETWEEN '{0}' AND '{1}' ", start, end);
                        DataTable temp = QuerySQLMessageWithResult(strSQL);
                        foreach (DataRow row in temp.Rows)
                        {
                            // Each matching row goes through DeleteHistoryRecord, and the results
                            // are combined with AND, so one failed row makes the call return false
                            // while the others are still deleted.
                            bRet &= DeleteHistoryRecord(Convert.ToInt32(row["idx"]));
                        }
                        return bRet;
                    default:
                        HyTrace.WriteLineError("DBmanager : incorrect DeleteParameter."); 
                        return false;
                }
            }
            catch (Exception e)
            {
                HyTrace.WriteLineError("DBmanager : fail to delete history record" + e.Message);
                return false;
            }
        }

        // 레코드를 전부 다 지운다
        internal bool DeleteAllRecord()
        {
            // 모든 테이블에서 레코드를 전부 삭제한다.
            string strSQL = string.Empty;

            // Child tables are emptied before History_Common, following the same order as a
            // single-record delete.
            strSQL = string.Format("DELETE FROM History_Result");
            if (!QuaerySQLMessage(strSQL, null))
                return false;

            strSQL = string.Format("DELETE FROM History_PrintOption_FDM");
            if (!QuaerySQLMessage(strSQL, null))
                return false;

            strSQL = string.Format("DELETE FROM History_PrintOption_DLP");
            QuaerySQLMessage(strSQL, null);

            strSQL = string.Format("DELETE FROM History_Common");
            if (!QuaerySQLMessage(strSQL, null))
                return false;

            return true;
        }

        internal string ConvertDateTimeToISO8601(DateTime dt)
        {
            // Produces a 24-hour "yyyy-MM-dd HH:mm:ss" string, the same layout that SQLite's
            // datetime() returns.
            return string.Format("{0:yyyy-MM-dd HH:mm:ss}", dt);
        }

        /// <summary>
        /// 현재 저장된 DB 파일의 사이즈를 출력한다.
        /// </summary>
        /// <returns>현재 저장된 DB 파일의 사이즈(MB)</returns>
        internal int GetDatabaseSize()
        {
            try
            {
                // Measures the file at the default path, whichever file the connection has open.
                if (!System.IO.File.Exists(HyGeneralOption.m_DefaultDatabaseFilePath))
                {
                    return 0;
                }

                System.IO.FileInfo file = new System.IO.FileInfo(HyGeneralOption.m_DefaultDatabaseFilePath);

                // Integer division truncates to whole megabytes. For example, 1,572,864 bytes
                // gives 1, and anything under 1,048,576 bytes gives 0.
                return (int)(file.Length / 1024 / 1024);
            }
            catch (Exception e)
            {
                HyTrace.WriteLineError("DBmanger : fail to load db file size " + e.Message);
                return 0;
            }
        }

        /// <summary>
        /// 현재 저장된 item의 갯수를 출력한다.
        /// </summary>
        /// <returns>현재 저장된 아이템 갯수</returns>
        internal int GetItemCount()
        {
            try
            {
                // Counts rows by loading every idx. Any failure, such as a closed connection, is
                // logged and counted as 0.
                string strSQL = string.Format("SELECT idx FROM History_Common");
                return QuerySQLMessageWithResult(strSQL).Rows.Count;
            }
            catch (Exception e)
            {
                HyTrace.WriteLineError("DBmanager: error in GetItemCount " + e.Message);
                return 0;
            }
        }

        /// <summary>
        /// DB파일에 포함된 레코드 중 가장 오래된 것을 지운다.
        /// </summary>
        internal bool DeleteOldestItem()
        {
            // Ascending idx puts the oldest record first, because AUTOINCREMENT gives each new
            // record a higher idx. An empty table returns true.
            string strSQL = string.Format("SELECT idx FROM History_Common ORDER BY History_Common.idx ASC");
            DataTable temp = QuerySQLMessageWithResult(strSQL);
            if (temp.Rows.Count > 0)
            {

                if (!DeleteHistoryRecord(Convert.ToInt32(temp.Rows[0]["idx"])))
                    return false;
            }

            return true;
        }

        //Limit Retention Count로 인해 자동으로 지워지는 설정
        internal bool DeleteOldestItem(int retentionLimitCnt)
        {
            // The pruning result is not checked, so this overload always returns true.
            DeleteHistoryRecordByLimitRetentionCnt(retentionLimitCnt);

            return true;
        }

        private bool ThumbnailCallback()
        {
            return false;
        }

        internal DataTable SearchHistory(DatabaseSearchOption option, object[] parameters)
        {
            // Returns null only when no connection object exists. The Index and Key options search
            // History_Common alone, through mask 1.
            if (!DatabaseConnected)
                return null;

            switch (option)
            {
                case DatabaseSearchOption.Index:
                    SearchDatabaseByIndex(1, parameters);
                    break;
                case DatabaseSearchOption.Key:
                    SearchDatabaseByKey(1, parameters);
                    break;
                case DatabaseSearchOption.None:
                    break;
                case DatabaseSearchOption.Date:
                    break;
                default:
                    break;
            }

            return m_HistoryDataTable;
        }

        /// <summary>
        /// 최근 출력 이력 n개를 반환한다.
        /// </summary>
        /// <param name="nCount">반환되는 이력의 개수</param>
        /// <returns>최근 출력 이력</returns>
        internal DataTable LoadRecentHistory(int nCount)
        {
            // Newest first: idx increases with each record.
            return LoadRecentHistory(nCount, SQLSearchOrder.descending);
        }

        /// <summary>
        /// 최근 출력 이력 n개를 반환한다.
        /// </summary>
        /// <param name="nCount">반환되는 이력의 개수</param>
        /// <param name="order">순서</param>
        /// <returns>최근 출력 이력</returns>
        internal DataTable LoadRecentHistory(int nCount, SQLSearchOrder order)
        {
            string strOrder = string.Empty;
            if (order == SQLSearchOrder.ascending)
            {
                // Any order other than ascending falls back to DESC.
                strOrder = "ASC";
            }
            else
            {
                strOrder = "DESC";
            }

            string strSQL = string.Empty;
            // The table set follows the selected device's printing method. The WHERE clause joins
            // the three tables on idx, so a common row missing its result or option row does not
            // appear. nCount becomes the LIMIT.
            switch (HyExtentions.GetPrintingMethod(HyOptionManager.GetInstance().PrintSetting.SelectedDevice))
            {
                case HyPrintingMethod.DLP:
                    strSQL = string.Format("SELECT History_Common.idx, History_Result.PrintImage, History_Common.ModelName," +
                                                   "History_PrintOption_DLP.MaterialName," +
                                                   "History_Common.PrintDate," +
                                                   "History_PrintOption_DLP.LayerThickness," +
                                                   "History_Result.MaterialCostLength, History_Result.MaterialCostWeight, History_Result.ElapsedTime " + 
                                                   "FROM History_Common,History_Result,History_PrintOption_DLP " +
                                                   "WHERE History_Common.idx = History_Result.idx AND History_Common.idx = History_PrintOption_DLP.idx ORDER BY History_Common.idx {0} LIMIT {1}", strOrder, nCount);
                    break;
                case HyPrintingMethod.FDM:
                    strSQL = string.Format("SELECT History_Common.idx, History_Result.PrintImage, History_Common.ModelName," +
                                                   "History_PrintOption_FDM.MaterialName," +
                                                   "History_PrintOption_FDM.UseRaft," +
                                                   "History_PrintOption_FDM.PlatformAdhesion," +
                                                   "History_PrintOption_FDM.UseSupport," +
                                                   "History_PrintOption_FDM.LayerThickness, " +
                                                   "History_Common.PrintDate," +
                                                   "History_Result.MaterialCostLength, History_Result.MaterialCostWeight, History_Result.ElapsedTime " +
                                                   "FROM History_Common,History_Result, History_PrintOption_FDM " +
                                                   "WHERE History_Common.idx = History_Result.idx AND History_Common.idx = History_PrintOption_FDM.idx ORDER BY History_Common.idx {0} LIMIT {1}", strOrder ,nCount);
                    break;
                case HyPrintingMethod.SLA:
                    break;
                default:
                    break;
            }

            return QuerySQLMessageWithResult(strSQL);
        }

        internal DataTable SearchHistory(byte nSearchTable, DatabaseSearchOption option, object[] parameters)
        {
            if (!DatabaseConnected)
                return null;

            // nSearchTable is a bit mask: 0x01 for History_Common, 0x02 for the option table and
            // 0x04 for History_Result.
            switch (option)
            {
                case DatabaseSearchOption.Index:
                    SearchDatabaseByIndex(nSearchTable, parameters);
                    break;
                case DatabaseSearchOption.Key:
                    SearchDatabaseByKey(nSearchTable, parameters);
                    break;
                case DatabaseSearchOption.None:
                    break;
                case DatabaseSearchOption.Date:
                    break;
                default:
                    break;
            }

            return m_HistoryDataTable;
        }

        private void SearchDatabaseByIndex(byte nTargetTable, object[] parameters)
        {
            // A null parameter array leaves m_HistoryDataTable as it was.
            if (parameters != null)
            {
                string strSQL = string.Empty;

                strSQL += (nTargetTable & 0x01) == 0x01 ? "History_Common " : string.Empty;

                if ((nTargetTable & 0x02) == 0x02)
                {
                    // Bit 0x02 picks the FDM or DLP option table from the selected device; other
                    // printing methods add no table name.
                    if (HyExtentions.GetPrintingMethod(HyOptionManager.GetInstance().PrintSetting.SelectedDevice) == HyPrintingMethod.FDM)
                    {
                        strSQL += "History_PrintOption_FDM ";
                    }
                    else if (HyExtentions.GetPrintingMethod(HyOptionManager.GetInstance().PrintSetting.SelectedDevice) == HyPrintingMethod.DLP)
                    {
                        strSQL += "History_PrintOption_DLP ";
                    }
                }

                strSQL += (nTargetTable & 0x04) == 0x04 ? "History_Result " : string.Empty;

                strSQL = string.Format("SELECT * FROM {0} WHERE ", strSQL);
                SQLiteCommand searchCommand = new SQLiteCommand(m_SQLiteConnection);

                // Each index value is bound as its own parameter, joined with OR. For example,
                // mask 0x01 and values {3, 8} give "SELECT * FROM History_Common  WHERE idx =
                // @idx0 OR idx = @idx1".
                for (int ii = 0; ii < parameters.Length; ii++)
                {
                    strSQL += string.Format("idx = @idx{0}", ii);
                    searchCommand.Parameters.AddWithValue("@idx" + ii, parameters[ii]);
                    if (ii != parameters.Length - 1)
                    {
                        strSQL += " OR ";
                    }
                }

                searchCommand.CommandText = strSQL;
                m_HistoryDataTable = QuerySQLMessageWithResult(searchCommand);
            }
        }

        private void SearchDatabaseByKey(byte nTargetTable, object[] parameters)
        {
            string strSQL = string.Empty;

            // The table list uses the same bits as SearchDatabaseByIndex, but bit 0x02 always
            // names both option tables.
            strSQL += (nTargetTable & 0x01) == 0x01 ? "History_Common " : string.Empty;
            strSQL += (nTargetTable & 0x02) == 0x02 ? "History_PrintOption_FDM , History_PrintOption_DLP " : string.Empty;
            strSQL += (nTargetTable & 0x04) == 0x04 ? "History_Result " : string.Empty;

            strSQL = string.Format("SELECT * FROM {0} WHERE ", strSQL);
            SQLiteCommand searchCommand = new SQLiteCommand(m_SQLiteConnection);

            SearchKey key = null;
            for (int ii = 0; ii < parameters.Length; ii++)
            {
                if (parameters[ii] is SearchKey)
                {
                    key = ((SearchKey)parameters[ii]);

                    // Numeric keys match exactly. String keys match any value that contains the
                    // text; for example, ModelName with "cube" matches every name with "cube" in
                    // it. The key name is placed into the SQL text as written, while its value is
                    // always bound as @key parameter.
                    if (key.IsNumeric())
                    {
                        strSQL += string.Format("{0} = @key{1}", key.KeyName, ii);
                    }
                    else if (key.IsStringValue())
                    {
                        strSQL += string.Format("{0} LIKE '%' || @key{1} || '%'", key.KeyName, ii);
                    }
                    else
                    {
                        strSQL += string.Format("{0} = @key{1}", key.KeyName, ii);
                    }
                    searchCommand.Parameters.AddWithValue("@key" + ii, key.Value);

                    if (ii != parameters.Length - 1)
                    {
                        strSQL += " OR ";
                    }
                }
                else
                {
                    // Entries that are not SearchKey are logged and skipped, but the loop index
                    // still advances, so the placeholder numbers can have gaps.
                    HyTrace.WriteLineError("SQL Query Parameter Error - Not proper parameters");
                }
            }

            searchCommand.CommandText = strSQL;
            m_HistoryDataTable = QuerySQLMessageWithResult(searchCommand);
        }

        private void SearchDatabaseByDate(DateTime start, DateTime end)
        {
        }

        //Last Insert되어진 Index 를 반환
        internal long GetLatestIndex()
        {
            // Reads the first row's second column, which is seq in sqlite_sequence. History_Common
            // is the only AUTOINCREMENT table, so that row is its row. An empty table gives 0.
            string strSQL = "SELECT * FROM sqlite_sequence";

            DataTable dataTable = QuerySQLMessageWithResult(strSQL);

            if (dataTable != null && dataTable.Rows.Count > 0)
            {
                return (long)dataTable.Rows[0][1];
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Filled by LoadAllRecord and the index and key searches; the PrintHistory property reads
        /// and replaces it.
        /// </summary>
        private DataTable m_HistoryDataTable;
        /// <summary>
        /// Cache behind CurrentHistoryRecord; null means the next read builds a new record.
        /// </summary>
        private HistoryRecordBase m_CurrentHistoryRecord;
        /// <summary>
        /// Shared by every query method. ConnectDatabase, CheckTableIntegrity and
        /// CreateDefaultTable each replace it with a new connection object.
        /// </summary>
        private SQLiteConnection m_SQLiteConnection;
    }
}
