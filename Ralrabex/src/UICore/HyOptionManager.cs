/*
 * Lazy singleton that owns the print setting and the option implementation for the selected
 * device. On first access it loads the print setting and falls back to the first listed device
 * when the selected one is missing. It then creates an implementation for that device, and
 * GetInstance immediately runs ReloadOption(false). Each reload reloads the print setting,
 * replaces the implementation through SetDeviceType and loads options. When defaults are
 * requested, it also reapplies the material types captured before the reload. Changing a material
 * follows a fixed order: record it in the print setting, clear user temperature values, reload the
 * JSON material, then notify listeners. Only FDM devices are supported; SetDeviceType throws for
 * any other device.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ralrabex.UICore.PrintOption;
using Ralrabex.UICore.JsonDefinition;
using Ralrabex.ThirdParty.Json;
using Ralrabex.ThirdParty.Util;
using System.ComponentModel;
using Ralrabex.UICore;

namespace Ralrabex.UICore
{
    public class HyOptionManager
    {
        private static HyOptionManager m_Instance;
        /// <summary>
        /// Replaced by every SetDeviceType call; it stays null until the first one.
        /// </summary>
        private IOptionInterface m_OptionInstance;
        private HyPrintSetting m_PrintSetting;

        #region System
        private HyOptionManager()
        {
            m_PrintSetting = new HyPrintSetting();
            // Skips file loading when running inside a designer.
            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                m_PrintSetting.Load();

                if (!m_PrintSetting.DeviceList.ContainsKey(m_PrintSetting.SelectedDevice))
                {
                    if (m_PrintSetting.DeviceList.Count > 0)
                    {
                        // Takes the first key in enumeration order and stops.
                        foreach (KeyValuePair<HyDeviceName, string> kv in m_PrintSetting.DeviceList)
                        {
                            m_PrintSetting.SelectedDevice = kv.Key;
                            break;
                        }
                    }
                    else
                    {
                        // With an empty device list, no implementation is created here;
                        // ReloadOption, called next by GetInstance, still calls SetDeviceType for
                        // the selected device.
                        return;
                    }
                }

                SetDeviceType(m_PrintSetting.SelectedDevice);
            }
        }

        /// <summary>
        /// 프린트 옵션 매니저 실행.
        /// </summary>
        public static HyOptionManager GetInstance()
        {
            if (m_Instance == null)
            {
                m_Instance = new HyOptionManager();
                // Runs after m_Instance is assigned, so GetInstance calls made during the reload
                // (the implementation reads PrintSetting this way) return this same object instead
                // of constructing another.
                m_Instance.ReloadOption(false);
            }
            return m_Instance;
        }

        /// <summary>
        /// 단일, 좌, 우의 익스투르더 선택 옵션 출력.
        /// </summary>
        public HyExtruderUseState GetExtruderUseState()
        {
            // Both extruders give DUAL, left only gives T1, and right only or neither gives T2.
            HyExtruderUseState extruderUseState = HyExtruderUseState.STATE_T2;
            if (PrintSetting.LeftExtruder && PrintSetting.RightExtruder)
                extruderUseState = HyExtruderUseState.STATE_DUAL;
            else if (PrintSetting.LeftExtruder && !PrintSetting.RightExtruder)
                extruderUseState = HyExtruderUseState.STATE_T1;

            return extruderUseState;
        }
        
        /// <summary>
        /// JSON 설정에서 온도변경시 그 이전의 변경 온도값을 리셋시켜준다.
        /// </summary> 
        private void InitSettingTemperature(string extruder_nr)
        {
            // Passing null clears the stored user value for each of the four temperature keys for
            // this extruder.
            HyJsonSettingManager.GetInstance().UpdateSettingUserValue(extruder_nr, "default_material_print_temperature", null);
            HyJsonSettingManager.GetInstance().UpdateSettingUserValue(extruder_nr, "material_print_temperature_layer_0", null);
            HyJsonSettingManager.GetInstance().UpdateSettingUserValue(extruder_nr, "material_bed_temperature", null);
            HyJsonSettingManager.GetInstance().UpdateSettingUserValue(extruder_nr, "material_bed_temperature_layer_0", null);
        }

        /// <summary>
        /// 재료의 승인일 경우 JSON 파일을 재정의한다.
        /// </summary>
        /// <param name="extruder_nr">익스투루더 넘버</param>
        /// <param name="strMaterial">재료의 종류</param>
        public void LoadMaterial(string extruder_nr, string strMaterial)
        {
            m_PrintSetting.SetMaterialType(extruder_nr, strMaterial);
            GetInstance().InitSettingTemperature(extruder_nr);

            // 재료변경시 JSON 세팅 프로파일을 Reload 한다.
            m_OptionInstance.LoadMaterial(extruder_nr, strMaterial);

            // 재료가 로드 된 후에 알림
            HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_MATERIAL_CHANGED, new object[] { extruder_nr, strMaterial });
        }

        /// <summary>
        /// JSON 세팅옵션으로 새로고침
        /// </summary>
        /// <param name="bDefault">디폴트 옵션 여부</param>
        public bool ReloadOption(bool bDefault)
        {
            // Materials are read before the reload because a default reload deletes and rebuilds
            // the settings they come from. For example, dual extruders with PLA and ABS yield
            // {"0":"PLA","1":"ABS"}, which are reapplied afterwards. A non-default reload leaves
            // this empty.
            Dictionary<string, string> dicMaterial = new Dictionary<string, string>();
            if (bDefault)
            {
                dicMaterial.Add("0", HyJsonSettingManager.GetInstance().GetMaterialType("0"));//singleModel
                if (HyJsonSettingManager.GetInstance().IS_DUAL_EXTRUDER)
                {
                    dicMaterial.Add("1", HyJsonSettingManager.GetInstance().GetMaterialType("1"));//dual_temperature
                }
            }

            m_PrintSetting.Load();
            SetDeviceType(m_PrintSetting.SelectedDevice);

            // On failure, the material reapply and the profile update notification are both
            // skipped.
            if (!m_OptionInstance.LoadOptions(m_PrintSetting.SelectedDevice, bDefault, ""))
                return false;

            
            foreach(var key in dicMaterial.Keys.ToList())
            {
                LoadMaterial(key, dicMaterial[key]);
            }

            HyJsonSettingManager.GetInstance().SetProfileSettingUpdate();

            return true;
        }

        public void LoadUserProfileOption(string strUserProfile)
        {
            m_PrintSetting.Load();
            SetDeviceType(m_PrintSetting.SelectedDevice);
            m_OptionInstance.LoadOptions(m_PrintSetting.SelectedDevice, false, strUserProfile);
        }
        
        /// <summary>
        /// Each device family tries named materials in a fixed preference order. If none matches
        /// and extruder "0" has any device profiles, it falls back to the first material profile.
        /// Otherwise it returns "". For example, a 310F with ABS but no PLA returns "ABS". Devices
        /// not listed return empty.
        /// </summary>
        public string GetDefaultMaterial(HyDeviceName eDevice)
        {
            var setting = GetInstance().PrintSetting;
            switch(eDevice)
            {
                case HyDeviceName.HY_DEVICE_3DP_110F:
                case HyDeviceName.HY_DEVICE_3DP_310F:
                case HyDeviceName.HY_DEVICE_3DP_210F:
                    if (setting.MaterialProfile.HasProfile("PLA"))
                        return "PLA";
                    else if (setting.MaterialProfile.HasProfile("ABS"))
                        return "ABS";
                    else if (setting.MaterialProfile.GetSpecificDeviceProfiles("0").Count > 0)
                        return setting.MaterialProfile.GetFirst().MaterialName;
                    else
                        return "";
                    
                case HyDeviceName.HY_DEVICE_3DP_A15C:
                case HyDeviceName.HY_DEVICE_3DP_A22C:
                case HyDeviceName.HY_DEVICE_3DP_A30C:
                case HyDeviceName.HY_DEVICE_3DP_A31C:
                case HyDeviceName.HY_DEVICE_3DP_220C:
                case HyDeviceName.HY_DEVICE_3DP_320C:
                case HyDeviceName.HY_DEVICE_3DP_A15G:
                case HyDeviceName.HY_DEVICE_3DP_A22G:
                case HyDeviceName.HY_DEVICE_3DP_A31G:
                case HyDeviceName.HY_DEVICE_3DP_321C:
                    if (setting.MaterialProfile.HasProfile("ABS-A100"))
                        return "ABS-A100";
                    else if (setting.MaterialProfile.HasProfile("PLA"))
                        return "PLA";
                    else if (setting.MaterialProfile.GetSpecificDeviceProfiles("0").Count > 0)
                        return setting.MaterialProfile.GetFirst().MaterialName;
                    return "";

                case HyDeviceName.HY_DEVICE_3DP_110DS:
                    if (setting.MaterialProfile.HasProfile("Red"))
                        return "Red";
                    else if (setting.MaterialProfile.GetSpecificDeviceProfiles("0").Count > 0)
                        return setting.MaterialProfile.GetFirst().MaterialName;
                    return "";

                default:
                    return string.Empty;
            }
        }

        #endregion

        #region Get/Set
        /// <summary>
        /// Created on demand if missing, so it never returns null.
        /// </summary>
        public HyPrintSetting PrintSetting
        {
            get
            {
                if (m_PrintSetting == null)
                {
                    m_PrintSetting = new HyPrintSetting();
                }
                return m_PrintSetting;
            }
        }

        /// <summary>
        /// 프린트 옵션 매니저에서 현재 디바이스 옵션 인스턴스 가져오기.
        /// </summary>
        /// <returns>옵션 인스턴스</returns>
        public IOptionInterface Current
        {
            // Returns the implementation from the latest SetDeviceType, or null if none has been
            // created.
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new HyOptionManager();
                }
                return m_OptionInstance;
            }
        }
        #endregion

        public void RefreshOption(HyOptionType optionType)
        {
            switch(optionType)
            {
                case HyOptionType.HyDevice:
                    break;
                case HyOptionType.HyMaterial:
                    break;
                case HyOptionType.HyPrintOption:
                    break;
                case HyOptionType.HyTemperatureOption:
                    break;
                case HyOptionType.HySpeedOption:
                    break;
            }
        }

        /// <summary>
        /// A new implementation is created on every call. For a non-FDM device the exception is
        /// thrown before the field is assigned, so the previous implementation stays in place.
        /// </summary>
        public void SetDeviceType(HyDeviceName eDeviceType)
        {
            if (GalleDex.IsFDM(eDeviceType))
            {
                m_OptionInstance = new HyOptionImplement_FFF(eDeviceType);
            }
            else
            {
                throw new Exception("Not Implemented device type = " + eDeviceType.ToString());
            }
            m_OptionInstance.Initialize(eDeviceType);
        }

        
    }
}
