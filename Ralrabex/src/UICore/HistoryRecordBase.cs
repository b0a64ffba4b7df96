/*
 * Holds the record of one print job: file, model and person details, version strings, five option
 * objects for device, material, print, speed and temperature settings, and results such as
 * material used, times and a preview image. Values come from the running program through
 * SetCommonValues, SetSliceInformation and the subclass's SetPrintSettings and SetPrintResult, or
 * from stored rows through LoadHistoryRecordFromDataRow. Loading calls Initialize first, then
 * fills the option objects by reflection, matching column names to writable property names inside
 * index ranges built from each object's count of settable properties.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Reflection;
using System.Data;
using Ralrabex.UICore.PrintOption;
using Ralrabex.ThirdParty.Platform;
using Ralrabex.ThirdParty.Util;

namespace Ralrabex.UICore
{
    [Serializable]
    public abstract class HistoryRecordBase
    {
        protected string m_strFileName = string.Empty;
        protected string m_strModelName = string.Empty;
        protected string m_strCompany = string.Empty;
        protected string m_strDepartment = string.Empty;
        protected string m_strPerson = string.Empty;
        protected string m_RalrabexVersion = string.Empty;
        protected string m_SliceEngineVersion = string.Empty;
        protected string m_FirmwareVersion = string.Empty;

        /// <summary>
        /// Stays DateTime.MinValue, the default for a DateTime field, until SetCommonValues, the
        /// PrintDate setter or a data-row load supplies it.
        /// </summary>
        protected DateTime m_PrintDate;

        /// <summary>
        /// HostId and CurrentCRC are filled only by their setters or SetCommonValues;
        /// LoadHistoryRecordFromDataRow leaves both unchanged.
        /// </summary>
        protected uint m_nHostId;

        protected uint m_nCurrentCRC;

        /// <summary>
        /// Kept as given by SetPrintResult, but rounded to two decimals when read from a data row;
        /// the same holds for the weight below.
        /// </summary>
        protected float m_MaterialCostLength;

        protected float m_MaterialCostWeight;

        protected TimeSpan m_ExpectedPrintTime;

        protected TimeSpan m_ElapsedTime;

        protected DateTime m_PrintStart;

        protected DateTime m_PrintEnd;

        protected Image m_PrintPreviewImage;

        /// <summary>
        /// The five option objects are public fields and are also exposed through the matching
        /// properties. They stay null until Initialize or a subclass's SetPrintSettings assigns
        /// them, and LoadHistoryRecordFromDataRow needs all five non-null.
        /// </summary>
        public HyDeviceBase m_DeviceOption;

        public HyMaterialBase m_MaterialOption;
        
        public HyPrintOptionBase m_PrintOption;
        
        public HySpeedOptionBase m_SpeedOption;
        
        public HyTemperatureOptionBase m_TemperatureOption;

        /// <summary>
        /// Each subclass decides the order and types of the array elements; the FDM record expects
        /// seven, from material length through the preview image.
        /// </summary>
        public abstract void SetPrintResult(object[] printResultValues);
        public abstract void SetPrintSettings(IOptionInterface oOpt);

        #region Properties
        public uint HostId
        {
            get { return this.m_nHostId; }
            set { this.m_nHostId = value; }
        }

        public uint CurrentCRC
        {
            get { return this.m_nCurrentCRC; }
            set { this.m_nCurrentCRC = value; }
        }

        public DateTime PrintDate
        {
            get { return this.m_PrintDate; }
            set { this.m_PrintDate = value; }
        }

        public string FileName
        {
            get { return this.m_strFileName; }
            set { this.m_strFileName =  value; }
        }

        public string ModelName
        {
            get { return this.m_strModelName; }
            set { this.m_strModelName = value; }
        }

        public string Company
        {
            get { return this.m_strCompany; }
            set { this.m_strCompany = value; }
        }

        public string Department
        {
            get { return this.m_strDepartment; }
            set { this.m_strDepartment = value; }
        }

        public string Person
        {
            get { return this.m_strPerson; }
            set { this.m_strPerson = value; }
        }

        public float MaterialCostLength
        {
            get { return this.m_MaterialCostLength; }
            set { this.m_MaterialCostLength = value; }
        }

        public float MaterialCostWeight
        {
            get { return this.m_MaterialCostWeight; }
            set { this.m_MaterialCostWeight = value; }
        }

        public TimeSpan ExpectedPrintTime
        {
            get { return this.m_ExpectedPrintTime; }
            set { this.m_ExpectedPrintTime = value; }
        }

        public TimeSpan ElapsedTime
        {
            get { return this.m_ElapsedTime; }
            set { this.m_ElapsedTime = value; }
        }

        public DateTime PrintStart
        {
            get { return this.m_PrintStart; }
            set { this.m_PrintStart = value; }
        }

        public DateTime PrintEnd
        {
            get { return this.m_PrintEnd; }
            set { this.m_PrintEnd = value; }
        }

        public Image PrintPreviewImage
        {
            get { return this.m_PrintPreviewImage; }
            set { this.m_PrintPreviewImage = value; }
        }

        /// <summary>
        /// The getter encodes the current preview as BMP bytes through WinUtil on every read; the
        /// setter replaces m_PrintPreviewImage with an image decoded from the given bytes.
        /// </summary>
        public byte[] PrintPreviewImageByteArray
        {
            get { return WinUtil.ImageToByte(this.m_PrintPreviewImage, System.Drawing.Imaging.ImageFormat.Bmp); }
            set { this.m_PrintPreviewImage = WinUtil.ByteToImage(value); }
        }

        public string RalrabexVersion
        {
            get { return this.m_RalrabexVersion; }
            set { this.m_RalrabexVersion = value; }
        }

        public string SliceEngineVersion
        {
            get { return this.m_SliceEngineVersion; }
            set { this.m_SliceEngineVersion = value; }
        }

        public string FirmwareVersion
        {
            get { return this.m_FirmwareVersion; }
            set { this.m_FirmwareVersion = value; }
        }

        public HyDeviceBase DeviceOption
        {
            get { return this.m_DeviceOption; }
            set { this.m_DeviceOption = value; }
        }

        public HyMaterialBase MaterialOption
        {
            get { return this.m_MaterialOption; }
            set { this.m_MaterialOption = value; }
        }

        public HyPrintOptionBase PrintOption
        {
            get { return this.m_PrintOption; }
            set { this.m_PrintOption = value; }
        }

        public HySpeedOptionBase SpeedOption
        {
            get { return this.m_SpeedOption; }
            set { this.m_SpeedOption = value; }
        }

        public HyTemperatureOptionBase TemperatureOption
        {
            get { return this.m_TemperatureOption; }
            set { this.m_TemperatureOption = value; }
        }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Fills the three version strings, the same ones LoadHistoryRecordFromDataRow reads from
        /// the common row.
        /// </summary>
        public void SetSliceInformation(string ralrabexVersion, string sliceEngineVersion, string firmwareVersion)
        {
            this.m_RalrabexVersion   = ralrabexVersion;
            this.m_SliceEngineVersion   = sliceEngineVersion;
            this.m_FirmwareVersion      = firmwareVersion;
        }

        /// <summary>
        /// Copies the common header values from a positional array: date, file name, model name,
        /// company, department, person, host id, then CRC.
        /// </summary>
        public void SetCommonValues(object[] param)
        {
            // Any other length, such as seven or nine, returns with no field changed; a null array
            // throws here.
            if(param.Length != 8)
                return;

            // Each element is unboxed or cast to the exact type of its field, so a wrong type
            // throws InvalidCastException and stops the copy partway, with earlier fields already
            // set.
            this.m_PrintDate = (DateTime)param[0];
            this.m_strFileName = (string)param[1];
            this.m_strModelName = (string)param[2];
            this.m_strCompany = (string)param[3];
            this.m_strDepartment = (string)param[4];
            this.m_strPerson = (string)param[5];
            // Unboxing needs a boxed uint: an int such as 5 in this slot throws even though the
            // value fits.
            this.m_nHostId = (uint)param[6];
            this.m_nCurrentCRC = (uint)param[7];
        }

        /// <summary>
        /// Replaces all five option fields with new default objects, but only when the runtime type
        /// is exactly HistoryRecord_FDM; for any other type, including a class derived from
        /// HistoryRecord_FDM, the fields are left as they are.
        /// </summary>
        public void Initialize()
        {
            if (this.GetType() == typeof(HistoryRecord_FDM))
            {
                this.m_DeviceOption = new HyDevice_FFF();
                this.m_MaterialOption = new HyMaterial_FFF();
                this.m_PrintOption = new HyPrintOption_FFF();
                this.m_SpeedOption = new HySpeedOption_FFF();
                this.m_TemperatureOption = new HyTemperatureOption_FFF();
            }
        }

        /// <summary>
        /// Counts properties with a set accessor on the object's runtime type, not on T, so a
        /// derived option class with extra settable properties gives a larger count; a null obj
        /// throws.
        /// </summary>
        private int GetWritablePropertyLength<T>(T obj)
        {
            int length = 0;
            PropertyInfo[] propertyinfo = obj.GetType().GetProperties();
            foreach(PropertyInfo info in propertyinfo)
            {
                if (info.CanWrite == true)
                    length++;
            }
            return length;
        }

        /// <summary>
        /// Restores a record from stored rows in three steps: common header values, then the option
        /// objects, then the print results. The common and result rows may be null and are then
        /// skipped, but dataTablePrintOption must not be null. A failing cast or conversion throws
        /// partway, leaving earlier steps loaded.
        /// </summary>
        public void LoadHistoryRecordFromDataRow(DataRow dataRowCommon, DataTable dataTablePrintOption, DataRow dataRowResult)
        {
            // Common Option
            if (dataRowCommon != null)
            {
                // Each column must exist and hold a value of the cast type; a DBNull cell throws
                // InvalidCastException.
                this.m_PrintDate = (DateTime)dataRowCommon["PrintDate"];
                this.m_strFileName = (string)dataRowCommon["FileName"];
                this.m_strModelName = (string)dataRowCommon["ModelName"];
                this.m_strCompany = (string)dataRowCommon["Company"];
                this.m_strDepartment = (string)dataRowCommon["Department"];
                this.m_strPerson = (string)dataRowCommon["Person"];
                this.m_SliceEngineVersion = (string)dataRowCommon["SliceEngineVersion"];
                this.m_RalrabexVersion = (string)dataRowCommon["RalrabexVersion"];
                this.m_FirmwareVersion = (string)dataRowCommon["FirmwareVersion"];
            }

            // Print Option
            Initialize();   
            // Initialize just above resets the option objects of an FDM record, so options set
            // earlier are discarded and the columns below overwrite fresh defaults; for other
            // types the existing objects are reused.
            DataRow dataRowOption = null;

            // Only the first row is read; an empty table leaves the options at their defaults.
            if (dataTablePrintOption.Rows != null && dataTablePrintOption.Rows.Count > 0)    
                dataRowOption = dataTablePrintOption.Rows[0];

            if (dataRowOption != null)
            {            
                // Each count is the number of settable properties, which defines how many
                // consecutive columns belong to that option object.
                int deviceLength = this.GetWritablePropertyLength<HyDeviceBase>(this.m_DeviceOption);
                int materialLength = this.GetWritablePropertyLength<HyMaterialBase>(this.m_MaterialOption);
                int printOptionLength = this.GetWritablePropertyLength<HyPrintOptionBase>(this.m_PrintOption);
                int speedLength = this.GetWritablePropertyLength<HySpeedOptionBase>(this.m_SpeedOption);
                int temperatureLength = this.GetWritablePropertyLength<HyTemperatureOptionBase>(this.m_TemperatureOption);

                // Start indexes are running sums of the counts. With counts 10, 5, 20 and 8 for
                // device, material, print and speed, the starts are 0, 10, 15, 35 and 43, so
                // column 12 goes to material and columns from 43 on to temperature.
                int deviceStartIndex = 0;                   // 0      ~ Device               (WinSpec)
                int materialStartIndex = deviceStartIndex + deviceLength;       // Device  ~ Device+material      (Consumable)
                int printOptionStartIndex = materialStartIndex + materialLength;     // Consumable ~ Device+materail+printOption       (Setting)
                int speedStartIndex = printOptionStartIndex + printOptionLength;   // Setting ~ Device+materail+setting+speed        (Speed)
                int temperatureStartIndex = speedStartIndex + speedLength; // Speed ~ Device+materail+setting+speed+temperature     (Temperature)

                // Column 0 is never read, so its cell does not reach any option object.
                for (int i = 1; i < dataTablePrintOption.Columns.Count; i++)
                {
                    // Since deviceStartIndex is 0, this covers columns 1 up to deviceLength - 1;
                    // in the example above, 1 to 9.
                    if (i > deviceStartIndex && i < deviceLength)      // Data디바이스의 Table grid index 구간, "> 0" : Primary Key 제외 필터
                    {
                        foreach (PropertyInfo prop in m_DeviceOption.GetType().GetProperties())
                        {
                            // The index range only picks which option object is searched; the
                            // value lands in the property whose name equals the column name, and a
                            // column with no such property is ignored.
                            if (prop.Name == dataTablePrintOption.Columns[i].ColumnName)
                            {
                                if (prop.CanWrite == false)
                                    continue;

                                // The connection type is stored as text and parsed back;
                                // Enum.TryParse overwrites val even on failure, so unparseable
                                // text yields the enum's zero value.
                                if (prop.PropertyType == typeof(HySupportedPrintConnectType))
                                {
                                    HySupportedPrintConnectType val = HySupportedPrintConnectType.PRINT_CONNECT_NONE;
                                    Enum.TryParse<HySupportedPrintConnectType>(Convert.ChangeType(dataRowOption[i], typeof(string)).ToString(), out val);
                                    prop.SetValue(this.m_DeviceOption, (HySupportedPrintConnectType)val, null);
                                }
                                else if (prop.PropertyType == typeof(HyDeviceName))
                                {
                                    // The stored text is reduced before lookup: a value such as
                                    // HY_DEVICE_AB_12 becomes AB-12, which is then passed to
                                    // StringEnum.GetEnumByStringValue.
                                    HyDeviceName val = StringEnum.GetEnumByStringValue(Convert.ChangeType(dataRowOption[i], typeof(string)).ToString().Replace("HY_DEVICE_", "").Replace("_", "-"));
                                    prop.SetValue(this.m_DeviceOption, val, null);
                                }
                                else
                                {
                                    // Convert.ChangeType turns the cell into the property's type,
                                    // e.g. a double cell 2.5 into a float property; a cell it
                                    // cannot convert, such as DBNull for a numeric property,
                                    // throws and ends the load.
                                    prop.SetValue(this.m_DeviceOption, Convert.ChangeType(dataRowOption[i], prop.PropertyType), null);
                                }
                            }
                        }
                    }
                    else if (i >= materialStartIndex && i < printOptionStartIndex)      // Data Materials의 Table grid index 구간
                    {
                        foreach (PropertyInfo prop in this.m_MaterialOption.GetType().GetProperties())
                        {
                            if (prop.Name == dataTablePrintOption.Columns[i].ColumnName)
                            {
                                if (prop.CanWrite == false)
                                    continue;

                                if (prop.PropertyType == typeof(HyDeviceName))
                                {
                                    // Material options carry a device name in the same reduced
                                    // form as the device block above.
                                    HyDeviceName val = StringEnum.GetEnumByStringValue(Convert.ChangeType(dataRowOption[i], typeof(string)).ToString().Replace("HY_DEVICE_", "").Replace("_", "-"));
                                    prop.SetValue(this.m_MaterialOption, val, null);
                                }
                                else
                                {
                                    prop.SetValue(this.m_MaterialOption, Convert.ChangeType(dataRowOption[i], prop.PropertyType), null);
                                }
                            }
                        }
                    }
                    else if (i >= printOptionStartIndex && i < speedStartIndex)  // Data Setting의 Table grid index 구간
                    {
                        // The print, speed and temperature blocks have no special types and
                        // convert every matching cell with Convert.ChangeType.
                        foreach (PropertyInfo prop in this.m_PrintOption.GetType().GetProperties())
                        {
                            if (prop.Name == dataTablePrintOption.Columns[i].ColumnName)
                            {
                                if (prop.CanWrite == false)
                                    continue;

                                prop.SetValue(this.m_PrintOption, Convert.ChangeType(dataRowOption[i], prop.PropertyType), null);
                            }
                        }
                    }
                    else if (i >= speedStartIndex && i < temperatureStartIndex)   // Data Speed of Table grid index 구간
                    {
                        foreach (PropertyInfo prop in this.m_SpeedOption.GetType().GetProperties())
                        {
                            if (prop.Name == dataTablePrintOption.Columns[i].ColumnName)
                            {
                                if (prop.CanWrite == false)
                                    continue;

                                prop.SetValue(this.m_SpeedOption, Convert.ChangeType(dataRowOption[i], prop.PropertyType), null);
                            }
                        }
                    }
                    else if (i >= temperatureStartIndex)   // Data Temperatures of Table grid index 구간
                    {
                        // This last block has no upper bound, so any column beyond the counted
                        // ones is searched against the temperature properties.
                        foreach (PropertyInfo prop in this.m_TemperatureOption.GetType().GetProperties())
                        {
                            if (prop.Name == dataTablePrintOption.Columns[i].ColumnName)
                            {
                                if (prop.CanWrite == false)
                                    continue;

                                prop.SetValue(this.m_TemperatureOption, Convert.ChangeType(dataRowOption[i], prop.PropertyType), null);
                            }
                        }
                    }
                }
            }

            // Print Result
            if (dataRowResult != null)
            {
                // Convert.ToSingle accepts any numeric cell; the value is then rounded to two
                // decimals, e.g. 12.3456 becomes 12.35.
                this.m_MaterialCostLength = Convert.ToSingle(dataRowResult["MaterialCostLength"]);
                this.m_MaterialCostLength = (float)Math.Round(this.m_MaterialCostLength, 2);

                this.m_MaterialCostWeight = Convert.ToSingle(dataRowResult["MaterialCostWeight"]);
                this.m_MaterialCostWeight = (float)Math.Round(this.m_MaterialCostWeight, 2);
                
                // TryParse sets the field to TimeSpan.Zero when the text does not parse, so a bad
                // cell loads as zero instead of throwing.
                TimeSpan.TryParse(Convert.ToString(dataRowResult["ExpectedTime"]), out this.m_ExpectedPrintTime);
                // The span is rebuilt from whole hours, minutes and seconds: parsed 1.02:30:15.5
                // gives Days 1 and Hours 2, so new TimeSpan(26, 30, 15), the same duration without
                // the half second.
                this.m_ExpectedPrintTime = new TimeSpan(this.m_ExpectedPrintTime.Days > 0 ? this.m_ExpectedPrintTime.Days * 24 + this.m_ExpectedPrintTime.Hours : this.m_ExpectedPrintTime.Hours, this.m_ExpectedPrintTime.Minutes, this.m_ExpectedPrintTime.Seconds);
                
                TimeSpan.TryParse(Convert.ToString(dataRowResult["ElapsedTime"]), out this.m_ElapsedTime);
                this.m_ElapsedTime = new TimeSpan(this.m_ElapsedTime.Days > 0 ? this.m_ElapsedTime.Days * 24 + this.m_ElapsedTime.Hours : this.m_ElapsedTime.Hours, this.m_ElapsedTime.Minutes, this.m_ElapsedTime.Seconds);
                
                // Start and end times and the image bytes are cast directly, so a DBNull cell in
                // any of them throws.
                this.m_PrintStart = (DateTime)dataRowResult["PrintStartTime"];
                this.m_PrintEnd = (DateTime)dataRowResult["PrintEndTime"];
                this.m_PrintPreviewImage = (Bitmap)WinUtil.ByteToImage((byte[])dataRowResult["PrintImage"]);
            }
        }
        #endregion Methods
    }
}
