/*
 * Loads, merges and saves print settings for FDM-type devices by driving the shared JSON setting
 * manager and the option manager's print setting. LoadOptions first looks up the selected device's
 * profile path in the device list. It then loads device settings from one of three sources (the
 * in-memory AllSetting, an installed profile, or a user .psf profile) and overlays the basic
 * def.json. After that it loads each extruder's material, attributes and default values, and
 * writes the merged AllSetting to "<Id>.json" under DEFAULT_PATH_DEVICE. User profiles are written
 * by serializing the current settings into a memory stream and copying it to a file. All loaded
 * state lives in the singletons, so AllSetting must be non-null before any method reads its Id.
 */
using System;
using Ralrabex.ThirdParty.Json;
using Ralrabex.ThirdParty.Util;
using System.IO;

namespace Ralrabex.UICore
{
    [Serializable]
    public class HyOptionImplement_FFF : PrintOption.IOptionInterface
    {
        /// <summary>
        /// Created once in the constructor and only handed out through the read-only properties at
        /// the end of the class.
        /// </summary>
        private HyDevice_FFF m_Device;
        private HyMaterial_FFF m_Material;
        private HyPrintOption_FFF m_PrintOption;
        private HyTemperatureOption_FFF m_TemperatureOption;
        private HySpeedOption_FFF m_SpeedOption;

        public HyOptionImplement_FFF(HyDeviceName eType)
        {
            m_Device = new HyDevice_FFF();
			m_Material = new HyMaterial_FFF();
			m_PrintOption = new HyPrintOption_FFF();
			m_TemperatureOption = new HyTemperatureOption_FFF();
			m_SpeedOption = new HySpeedOption_FFF();
            m_Device.DeviceType = eType;
        }

        /// <summary>
        /// Does nothing; the device type is already stored by the constructor, and SetDeviceType
        /// calls this right after construction.
        /// </summary>
        public void Initialize(HyDeviceName eDeviceType)
        {
        }

        public bool LoadOptions(HyDeviceName deviceName, bool bDefaultOption, string strUserProfile)
        {
            try
            {
                // A default reload deletes the cached "<Id>.json" from a previous save before
                // reloading the print setting, so the merged copy is not carried over; for
                // example, Id "abc" removes DEFAULT_PATH_DEVICE/abc.json.
                if (bDefaultOption)
                {
                    // Skipped when nothing is loaded yet, because the cached file name needs
                    // AllSetting.Id.
                    if (HyJsonSettingManager.GetInstance().AllSetting != null)
                    {
                        string strDeviceType = HyJsonSettingManager.GetInstance().AllSetting.Id;
                        string strPath = Path.Combine(
                            HyGeneralOption.DEFAULT_PATH_DEVICE, string.Format("{0}.{1}", strDeviceType, "json"));
                        if (File.Exists(strPath))
                            File.Delete(strPath);
                        HyOptionManager.GetInstance().PrintSetting.Load();
                    }
                }

                // Order matters: extruders and their material types come from the freshly loaded
                // device settings, attribute and default values are applied on top, and only then
                // is the result saved.
                if (LoadDeviceSettingProfile(deviceName, strUserProfile))
                {
                    LoadMaterialExtruderProfile(deviceName, strUserProfile);
                    HyJsonSettingManager.GetInstance().LoadAttributeSetting();
                    HyJsonSettingManager.GetInstance().LoadDefaultValue();
                    SaveJsonProfile();
                }
                else
                {
                    // Failure is reported by return value rather than an exception; the failing
                    // path has already been recorded as DEMAGED_PROFILE_PATH.
                    return false;
                }
            }  
            catch (Exception e)
            {
                // Logs and rethrows, so callers still see the failure.
                HyTrace.WriteLine(e.ToString());
                throw e;
            }
            return true;
        }

        public void LoadMaterial(string extruder_nr, string strMaterial)
        {
            HyJsonSettingManager.GetInstance().LoadMaterialSetting(extruder_nr, strMaterial);
        }

        /// <summary>
        /// Picks the source: a null path reloads from the current AllSetting object, a path under
        /// INSTALL_PATH_PROFILE is loaded as a non-user file, and any other path is replaced by the
        /// named user .psf profile when that file exists (loaded with the user flag true). A user
        /// profile is therefore only considered for devices whose path lies outside the install
        /// folder.
        /// </summary>
        private bool LoadDeviceSetting(string strDevicePath, string strUserProfile)
        {
            bool bRet = false;
            if (strDevicePath == null)
            {
                bRet = HyJsonSettingManager.GetInstance().LoadDeviceSetting(HyJsonSettingManager.GetInstance().AllSetting);
            }
            else if (strDevicePath.StartsWith(HyGeneralOption.INSTALL_PATH_PROFILE))
            {
                bRet = HyJsonSettingManager.GetInstance().LoadDeviceSetting(strDevicePath, false);
            }
            else
            {
                if (isExistUserProfile(strUserProfile))
                {
                    bRet = HyJsonSettingManager.GetInstance().LoadDeviceSetting(MakeUserProfilePath(strUserProfile), true);
                }
                else
                {
                    bRet = HyJsonSettingManager.GetInstance().LoadDeviceSetting(strDevicePath, false);
                }
            }
            return bRet;
        }

        private bool LoadDeviceSettingProfile(HyDeviceName deviceName, string strUserProfile)
        {
            string strDevicePath = null;

            strDevicePath = HyOptionManager.GetInstance().PrintSetting.DeviceList[deviceName];

            // On failure the user-profile flag is cleared and the path is kept so the damaged
            // profile can be reported.
            if (!LoadDeviceSetting(strDevicePath, strUserProfile))
            {
                HyJsonSettingManager.GetInstance().IS_USER_PROFILE_LOAD = false;
                HyJsonSettingManager.GetInstance().DEMAGED_PROFILE_PATH = strDevicePath;
                return false;
            }

            // For Id "abc", the basic overlay is INSTALL_PATH_SETTINGS/abc_BASIC.def.json and the
            // saved copy is DEFAULT_PATH_DEVICE/abc.json.
            string strDeviceType = HyJsonSettingManager.GetInstance().AllSetting.Id;
            string strSettingPath = Path.Combine(
                HyGeneralOption.INSTALL_PATH_SETTINGS, string.Format("{0}_{1}.{2}", strDeviceType, "BASIC", "def.json"));
            HyJsonSettingManager.GetInstance().LoadBasicProfileSetting(strSettingPath);
            string strPath = Path.Combine(
                HyGeneralOption.DEFAULT_PATH_DEVICE, string.Format("{0}.{1}", strDeviceType, "json"));
            // Writes the device-plus-basic merge and records it as the current setting path;
            // SaveJsonProfile later overwrites the same file once materials are applied.
            HyJSonUtil.SaveJsonSetting(strPath, HyJsonSettingManager.GetInstance().AllSetting);
            HyJsonSettingManager.GetInstance().StrPathDeviceSetting = strPath;
            HyJsonSettingManager.GetInstance().UpdatePythonScopeVariable();

            // A successful load clears any earlier damaged-path record.
            HyJsonSettingManager.GetInstance().DEMAGED_PROFILE_PATH = "";
            HyJsonSettingManager.GetInstance().IS_USER_PROFILE_LOAD = false;

            return true;
        }

        private void LoadMaterialExtruderProfile(HyDeviceName deviceName, string strUserProfile)
        {            
            var strDevicePath = HyOptionManager.GetInstance().PrintSetting.DeviceList[deviceName];

            var strMaterialType = string.Empty;

            // Material types are reset before they are read back per extruder.
            HyJsonSettingManager.GetInstance().InitSettingMaterialType();
            var dicExtruders = HyJsonSettingManager.GetInstance().GetExtruders();
            if (dicExtruders != null)
            {
                foreach (var extrudeName in dicExtruders.Keys)
                {
                    strMaterialType = HyJsonSettingManager.GetInstance().GetMaterialType(extrudeName); //singleModel
                    // Extruders without a material type are skipped.
                    if (strMaterialType != null)
                    {
                        // This reloads only the JSON material setting; unlike the option manager's
                        // LoadMaterial, it neither resets temperatures nor sends a change
                        // notification.
                        LoadMaterial(extrudeName, strMaterialType);
                    }
                }
            }
        }

        private void LoadDefaultSetting(HyDeviceName deviceName, bool bDefaultOption, string strUserProfile)
        {
            var strMaterialType = string.Empty;

            var dicExtruders = HyJsonSettingManager.GetInstance().GetExtruders();
            if (dicExtruders != null)
            {
                foreach (var extrudeName in dicExtruders.Keys)
                {
                    strMaterialType = HyJsonSettingManager.GetInstance().GetMaterialType(extrudeName);
                }
            }                                     
        }

        /// <summary>
        /// Null or empty names count as absent, so MakeUserProfilePath's empty result is never
        /// checked with File.Exists.
        /// </summary>
        private bool isExistUserProfile(string profileName)
        {
            if (string.IsNullOrEmpty(profileName))
                return false;
            else
                return File.Exists(MakeUserProfilePath(profileName));
        }
        /// <summary>
        /// For name "my", the result is "&lt;UserProfilePath&gt;/my.psf".
        /// </summary>
        private string MakeUserProfilePath(string profileName)
        {
            if (string.IsNullOrEmpty(profileName))
                return "";
            else
                return Path.Combine(
                        HyGeneralOptionManager.GetInstance().GeneralOption.UserProfilePath, string.Format("{0}.{1}", profileName, "psf"));
        }

        /// <summary>
        /// Uses the same "&lt;Id&gt;.json" path that LoadDeviceSettingProfile writes, so this
        /// replaces that file with the version that includes materials.
        /// </summary>
        private void SaveJsonProfile()
        {
            string strDeviceType = HyJsonSettingManager.GetInstance().AllSetting.Id;
            string strPath = Path.Combine(
                HyGeneralOption.DEFAULT_PATH_DEVICE, string.Format("{0}.{1}", strDeviceType, "json"));
            HyJSonUtil.SaveJsonSetting(strPath, HyJsonSettingManager.GetInstance().AllSetting);
            HyJsonSettingManager.GetInstance().StrPathDeviceSetting = strPath;
        }

        /// <summary>
        /// Loads the file with the user flag false, the same way as an installed profile.
        /// </summary>
        public bool LoadFromUserProfile(string strFilePath)
        {
            return HyJsonSettingManager.GetInstance().LoadDeviceSetting(strFilePath, false);
        }

        /// <summary>
        /// Explicit interface implementation, reachable only through an IOptionInterface reference.
        /// </summary>
        bool PrintOption.IOptionInterface.LoadFromUserProfile(JsonDefinition.HyDefFdmPrint oUserProfile)
        {
            return HyJsonSettingManager.GetInstance().LoadDeviceSetting(oUserProfile);
        }

        /// <summary>
        /// Always returns true; the caller receives a new stream filled by SaveExist.
        /// </summary>
        public bool SaveToUserProfile(out MemoryStream oMemoryStream)
        {
            oMemoryStream = new MemoryStream();
            HyJsonSettingManager.GetInstance().SaveExist(ref oMemoryStream);
            return true;
        }

        /// <summary>
        /// FileMode.Create truncates any existing file. Returns false after logging if writing
        /// fails.
        /// </summary>
        public bool SaveToUserProfile(string strFilePath)
        {
            FileStream fstream = null;
            MemoryStream mStream = null;
            SaveToUserProfile(out mStream);
            try
            {
                int len = (int)mStream.Length;
                fstream = new FileStream(strFilePath, FileMode.Create, FileAccess.Write, FileShare.Write);
                byte[] byts = new byte[len];
                // Rewinds the stream, because its position after SaveExist is not assumed to be at
                // the start.
                mStream.Seek(0, SeekOrigin.Begin);
                mStream.Read(byts, 0, len);
                fstream.Write(byts, 0, len);

                mStream.Close();
                mStream.Dispose();
                fstream.Close();
            }
            catch (Exception e)
            {                
                if (fstream != null)
                    fstream.Close();
                HyTrace.WriteLineError(e.Message);
                return false;
            }

            return true;
        }

        #region Get/Set

        /// <summary>
        /// The five properties expose the concrete option objects through their base types.
        /// </summary>
        public PrintOption.HyDeviceBase Device
        {
            get { return m_Device; }
        }

        public PrintOption.HyMaterialBase Material
        {
            get { return m_Material; }
        }

        public PrintOption.HyPrintOptionBase PrintOption
        {
            get { return m_PrintOption; }
        }

        public PrintOption.HyTemperatureOptionBase Temperature
        {
            get { return m_TemperatureOption; }
        }

        public PrintOption.HySpeedOptionBase Speed
        {
            get { return m_SpeedOption; }
        }
        #endregion

    }
}
