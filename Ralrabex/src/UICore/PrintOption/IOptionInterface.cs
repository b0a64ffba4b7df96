/*
 * Contract for a 3D-print option set. It loads options for a device from defaults, a profile file
 * or a parsed profile object. It saves them to a file or a memory stream and exposes device,
 * material, print, temperature and speed sections.
 */
using Ralrabex.ThirdParty.Util;

namespace Ralrabex.UICore.PrintOption
{
    /// <summary>
    /// 3D 프린트 옵션을 위한 인터페이스
    /// </summary>
    public interface IOptionInterface
    {
        void Initialize(HyDeviceName eDeviceType);
        bool LoadOptions(HyDeviceName eDeviceName, bool bDefaultOption, string strUserProfile = "");
        bool LoadFromUserProfile(string strFilePath);
        bool LoadFromUserProfile(Ralrabex.UICore.JsonDefinition.HyDefFdmPrint oUserProfile);
        bool SaveToUserProfile(string strFilePath);
        // in memory save 
        bool SaveToUserProfile(out System.IO.MemoryStream oMemoryStream);

        HyDeviceBase Device { get; }
        HyMaterialBase Material { get; }
        HyPrintOptionBase PrintOption { get; }
        HyTemperatureOptionBase Temperature { get; }
        HySpeedOptionBase Speed { get; }

        /// <summary>
        /// The extruder is identified by a string, not an int.
        /// </summary>
        void LoadMaterial(string extruder_nr, string strMaterial);
    }
}
