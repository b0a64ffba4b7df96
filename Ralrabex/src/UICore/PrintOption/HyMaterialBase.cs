/*
 * Abstract base for print materials; subclasses implement CreateDefaultProfile, Save and Load.
 * MaterialName and MaterialDensity do not come from fields. They are looked up on each access in
 * the setting store behind HyJsonSettingManager. InitialLayerCount and OptionDevice are plain
 * stored values that default to 1 and HY_DEVICE_3DP_310F.
 */
using System;
using System.Drawing.Design;
using Ralrabex.ThirdParty.Json;
using Ralrabex.ThirdParty.Util;
using Velvovik.WinFormsUI.Profile;
using Newtonsoft.Json;

namespace Ralrabex.UICore.PrintOption
{
    /**
    * @ingroup   grp_UICore
    * @brief   Print material base
   */
    [Serializable]
    public abstract class HyMaterialBase
    {
        /// <summary>
        /// NonSerialized leaves this field out of binary serialization.
        /// </summary>
        [NonSerialized] protected string m_MaterialName = string.Empty;
        protected int m_InitialLayerCount = 1;
        protected double m_MaterialDensity = 1.0f;

        protected string KEY = "";      //< Class Name as a key automatically
        protected HyDeviceName m_OptionDevice = HyDeviceName.HY_DEVICE_3DP_310F;

        public HyMaterialBase()
        {
            KEY = GetType().Name;
        }

        public abstract bool CreateDefaultProfile();
        public abstract bool Load(string strFileName);
        public abstract bool Save(string strFileName);

        public virtual string MaterialName{
            get {
                // Returns an empty string when no material_type setting exists. Otherwise the name
                // comes from GetMaterialType with the same "0" key.
                JsonDefinition.HyDefSettingOverrides _selectedsetting = HyJsonSettingManager.GetInstance().FindSetting("material_type", "0");
                string _selectedMatherialtype = "";
                if (_selectedsetting != null)
                {
                    _selectedMatherialtype = HyJsonSettingManager.GetInstance().GetMaterialType("0");
                }
                return _selectedMatherialtype;
            }
        }

        public virtual int InitialLayerCount
        {
            get { return m_InitialLayerCount; }
            set
            {
                m_InitialLayerCount = value;
            }
        }
        
        public virtual double MaterialDensity
        {
            get
            {
                JsonDefinition.HyDefSettingOverrides _selectedsetting = HyJsonSettingManager.GetInstance().FindSetting("material_density", "0");
                // 10 is returned only when the material_density setting is missing. If the setting
                // exists but its value does not parse, TryParse sets the result to 0.
                float _selectedMatherialDensity = 10;
                if (_selectedsetting != null)
                {
                    float.TryParse(_selectedsetting.GetValue().ToString(), out _selectedMatherialDensity);
                }
                return _selectedMatherialDensity;
            }

        }

        public virtual HyDeviceName OptionDevice
        {
            get { return m_OptionDevice; }
            set { m_OptionDevice = value; }
        }
    }
}
