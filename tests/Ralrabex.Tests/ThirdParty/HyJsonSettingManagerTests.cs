using System;
using System.Linq;
using Ralrabex.ThirdParty.Json;
using Ralrabex.UICore;
using Ralrabex.UICore.JsonDefinition;
using Xunit;

namespace Ralrabex.Tests.ThirdParty
{
    public class HyJsonSettingManagerTests
    {
        /// <summary>
        /// The print settings' rules: a value set from the basic options takes the place of the
        /// default in the Python scope that the rules are evaluated in and in the lists sent to the
        /// slicing engine, and a value beyond its maximum (an expression of other settings) reaches
        /// the engine as that maximum.
        /// </summary>
        [Fact]
        public void UserValueReachesTheRulesAndTheEngineWithinItsMaximum()
        {
            Assert.NotNull(HyOptionManager.GetInstance().Current);
            HyJsonSettingManager oManager = HyJsonSettingManager.GetInstance();
            HyDefSettingOverrides oAll = oManager.FindAllDicSetting("layer_height");
            HyDefSettingOverrides oExtruder = oManager.FindSetting("layer_height", "0");
            object oUserValue = oAll.UserValue;
            try
            {
                oManager.UpdateBasicOptionSettingUserValue("0", "layer_height", 0.3);
                Assert.Equal(0.6, Convert.ToDouble(oManager.CompilePythonExpression("layer_height * 2")), 3);
                Assert.Contains(oManager.GetGlobalSettings().Settings, s => s.Name == "layer_height" && s.Value == "0.3");
                Assert.Contains(oManager.GetExtruderSettings()[0].Settings.Settings, s => s.Name == "layer_height" && s.Value == "0.3");

                oAll.MaximumValue = oExtruder.MaximumValue = "machine_nozzle_size / 2";
                oManager.UpdateBasicOptionSettingUserValue("0", "layer_height", 0.35);
                Assert.Equal(0.2f, oManager.GetGlobalSettings().Settings.Where(s => s.Name == "layer_height").Select(s => float.Parse(s.Value)).Single(), 3);
            }
            finally
            {
                oAll.MaximumValue = oExtruder.MaximumValue = null;
                oManager.UpdateBasicOptionSettingUserValue("0", "layer_height", oUserValue);
                oManager.UpdateSettingUserValue("0", "layer_height", oUserValue);
            }
        }
    }
}
