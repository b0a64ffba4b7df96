/*
 * Holds one setting's id, extruder index and option model, and checks them against
 * HyJsonSettingManager. Each call looks the setting up again by id and extruder. IsChanged
 * compares the current value with the default, GetIsValidValue tests a value against evaluated
 * bound expressions, and ResetToDefaultValue restores the default.
 */
using Ralrabex.ThirdParty.Json;
using System;

namespace Ralrabex.UICore.JsonDefinition
{
    public class HySettingNode
    {
        /// <summary>
        /// 设置ID
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// 挤出机的序号 0,1,-1全局设置
        /// </summary>
        public string Extruder { get; set; }
        /// <summary>
        /// 设置选项model
        /// </summary>
        public HyDefSettingOverrides Setting { get; set; }
        /// <summary>
        /// 初始化参数节点 设置ID 挤出机序号 设置选项
        /// </summary>
        /// <param name="Id"></param>
        /// <param name="Extruder"></param>
        /// <param name="Setting"></param>
        public HySettingNode(string Id, string Extruder, HyDefSettingOverrides Setting)
        {
            this.Id = Id;
            this.Extruder = Extruder;
            this.Setting = Setting;
        }
        /// <summary>
        /// 判断此参数userValue是否不等于默认value
        /// </summary>
        /// <returns></returns>
        public bool IsChanged(string extruder_nr)
        {
            // With no default found for this id and extruder, the setting counts as unchanged.
            HyDefSettingOverrides now = HyJsonSettingManager.GetInstance().FindDefaultSetting(Id, extruder_nr);
            if (now == null)
                return false;
            object NormalValue = now.DefaultValue;
            object NewValue = Setting.GetValue();
            // For an extruder choice whose default is "-1", a current value of "0" becomes "-1"
            // and so compares equal to the default.
            if (Setting.Type == "optional_extruder" && NormalValue.Equals("-1"))
            {
                NewValue = ((string)NewValue).Replace("0", "-1");
            }
            if (typeof(Boolean) == NormalValue.GetType())
            {
                return !NormalValue.Equals(NewValue);
            }
            if (typeof(String) == NormalValue.GetType())
            {
                return !NormalValue.Equals(NewValue);
            }
            else
            {
                // Defaults that are neither bool nor string are compared as doubles, and a failed
                // parse leaves 0. For example, a default of 0.2 and a current "0.20" both give
                // 0.2, so the result is false.
                double defaultvalue;
                double.TryParse(NormalValue.ToString(), out defaultvalue);
                double newvalue;
                double.TryParse(NewValue.ToString(), out newvalue);
                return defaultvalue != newvalue;
            }
        }
        /// <summary>
        /// -1小于下限  0正常  1大于上限
        /// </summary>
        /// <returns></returns>
        public int GetIsValidValue(string extruder_nr, string defaultValue, out string validValue)
        {
            // validValue keeps the caller's value unless parsing fails or a bound is broken. An
            // empty defaultValue means the setting's own current value is tested.
            validValue = defaultValue;
            HyDefSettingOverrides retValue = HyJsonSettingManager.GetInstance().FindSetting(Id, extruder_nr);
            if (retValue == null)
                return 0;
            float tmpDefault;
            try
            {
                tmpDefault = string.IsNullOrEmpty(defaultValue) ? float.Parse(retValue.GetValue().ToString()) : float.Parse(defaultValue);
            }
            catch (Exception)
            {
                // An unparseable value is reported as below range, and the setting's current value
                // is offered as the replacement.
                validValue = retValue.GetValue().ToString();
                return (int)(-1);
            }
            // The maximum is checked before the minimum, so a value that breaks both returns 1.
            // For example, 250 against a maximum that evaluates to 200 returns 1 with validValue
            // "200". A parsed bound such as 0.123456 can be rounded to 0.1235.
            if (!string.IsNullOrEmpty(retValue.MaximumValue))
            {
                float tmpvalue = 0;
                string tmpMax = Ralrabex.ThirdParty.Json.HyJsonSettingManager.GetInstance().CompilePythonExpression(retValue.MaximumValue).ToString();
                if (tmpDefault > Convert.ToSingle(tmpMax))
                {
                    if (!this.Setting.GetValue().Equals("float") && float.TryParse(tmpMax, out tmpvalue))
                    {
                        validValue = Math.Round(tmpvalue, 4).ToString();
                    }
                    else
                    {
                        validValue = tmpMax;
                    }
                    return 1;
                }
            }
            if (!string.IsNullOrEmpty(retValue.MinimumValue))
            {
                float tmpvalue = 0;
                string tmpMin = Ralrabex.ThirdParty.Json.HyJsonSettingManager.GetInstance().CompilePythonExpression(retValue.MinimumValue).ToString();
                if (tmpDefault < Convert.ToSingle(tmpMin))
                {
                    if (!this.Setting.GetValue().Equals("float") && float.TryParse(tmpMin, out tmpvalue))
                    {
                        validValue = Math.Round(tmpvalue, 4).ToString();
                    }
                    else
                    {
                        validValue = tmpMin;
                    }
                    return -1;
                }
            }
            return 0;
        }
        /// <summary>
        /// 重置为默认值并清除用户值
        /// </summary>
        public void ResetToDefaultValue(string extruder_nr)
        {
            // The default is written back before the user value is set to null. Nothing happens
            // when no default is found.
            HyDefSettingOverrides set = HyJsonSettingManager.GetInstance().FindDefaultSetting(Id, extruder_nr);
            if (set == null)
                return;
            HyJsonSettingManager.GetInstance().UpdateSettingDefaultValue(extruder_nr, Id, set.DefaultValue);
            HyJsonSettingManager.GetInstance().UpdateSettingUserValue(extruder_nr, Id, null);
        }
    }
}
