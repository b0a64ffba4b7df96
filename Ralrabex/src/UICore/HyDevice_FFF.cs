/*
 * Describes a fused-filament printer whose physical parameters are not stored but are looked up on
 * every read from the shared HyJsonSettingManager instance. Bed size comes from GetDeviceBedSize.
 * The edge offsets, filament diameter, acceleration and nozzle size come from FindSetting and are
 * parsed as floats, giving 0 when the setting is not found. PrintOffset combines the left and
 * front offsets into one vector. Load, Save and CreateDefaultProfile do no work and report
 * success.
 */
using System;
using Ralrabex.Engine3D.Model3D;
using Ralrabex.ThirdParty.Json;
using Ralrabex.UICore;
using Ralrabex.UICore.JsonDefinition;
using Ralrabex.UICore.PrintOption;


namespace Ralrabex.UICore
{
	/// <summary>
	/// 热熔挤出打印机类
	/// </summary>
	[Serializable]
	public class HyDevice_FFF : HyDeviceBase
	{
		/// <summary>
		/// Returns a field that is set to USB alone and is not reassigned anywhere in this class.
		/// </summary>
		public override HySupportedPrintConnectType SupportedConnections { get { return m_SupportedConnections; } }

		#region 物理参数
		/// <summary>
		/// 打印床（X）宽度mm
		/// </summary>
		public override float BedWidth
		{
			get
			{
				// This is read on each get, so a change in the setting manager shows up at once
				// without reloading the device.
				return (float)HyJsonSettingManager.GetInstance().GetDeviceBedSize("machine_width");
			}
		}
		/// <summary>
		/// 打印床高度（mm  Z轴）
		/// </summary>
		public override float BedHeight
		{
			get
			{
				return (float)HyJsonSettingManager.GetInstance().GetDeviceBedSize("machine_height");
			}
		}
		/// <summary>
		/// 打印床深度（mm Y轴）
		/// </summary>
		public override float BedDepth
		{
			get
			{
				return (float)HyJsonSettingManager.GetInstance().GetDeviceBedSize("machine_depth");
			}
		}

		/// <summary>
		/// 打印床（X）Left游离边mm
		/// </summary>
		public float BedLeft
		{
			get
			{
				HyDefSettingOverrides xLeft = HyJsonSettingManager.GetInstance().FindSetting("homeline_startX", "0");
				if (xLeft != null)
				{
					float value = 0.0f;
					// TryParse writes 0 to value when parsing fails, so a setting that cannot be
					// parsed yields 0, just like a missing setting.
					float.TryParse(xLeft.GetValidValue().ToString(), out value);
					return value;
				}

				return 0.0f;
			}
		}

		/// <summary>
		/// 打印床（Y）Front游离边mm
		/// </summary>
		public float BedFront
		{
			get
			{
				HyDefSettingOverrides yFront = HyJsonSettingManager.GetInstance().FindSetting("homeline_startY", "0");
				if (yFront != null)
				{
					float value = 0.0f;
					float.TryParse(yFront.GetValidValue().ToString(), out value);
					return value;
				}

				return 0.0f;
			}
		}

		/// <summary>
		/// 丝材直径
		/// </summary>
		public float FilamentDiameter
		{
			get
			{
				HyDefSettingOverrides filamentDiameter = HyJsonSettingManager.GetInstance().FindSetting("material_diameter", "0");
				if (filamentDiameter != null)
				{
					// TryParse always overwrites this 1.75 starting value, so a text that cannot
					// be parsed gives 0, not 1.75; the same holds for 3000 and 0.4 below.
					float diameter = 1.75f;
					float.TryParse(filamentDiameter.GetValidValue().ToString(), out diameter);
					return diameter;
				}

				return 0.0f;
			}
			set
			{
				throw new Exception("Not Implement. FilamentDiameter");
			}
		}

		/// <summary>
		/// 加速度mm/s^2
		/// </summary>
		public float Acceleration
		{
			get
			{
				HyDefSettingOverrides fit = HyJsonSettingManager.GetInstance().FindSetting("acceleration_print", "0");
				if (fit != null)
				{
					float acceleration = 3000;
					float.TryParse(fit.GetValidValue().ToString(), out acceleration);
					return acceleration;
				}

				return 0;
			}
		}

		/// <summary>
		/// 喷头孔径mm
		/// </summary>
		public float NozzleSize
		{
			get
			{
				HyDefSettingOverrides nozzleSize = HyJsonSettingManager.GetInstance().FindSetting("machine_nozzle_size", "0");
				if (nozzleSize != null)
				{
					float size = 0.4f;
					float.TryParse(nozzleSize.GetValidValue().ToString(), out size);
					return size;
				}

				return 0.0f;
			}
			set
			{
				throw new Exception("Not Implement. NozzleSize");
			}
		}

		/// <summary>
		/// 单位物理单位和输出（0.1微米）系数
		/// </summary>
		public float ExtStep
		{
			get
			{
				return 127.0f;
			}
		}
		#endregion 物理参数

		public Engine3D.Model3D.RHVector3 PrintOffset
		{
			get
			{
				// A new vector is built on each get, and each of the two offsets queries the
				// setting manager; Z is always 0, so homeline_startX "5" and homeline_startY "10"
				// give (5, 10, 0).
				return new RHVector3(BedLeft, BedFront, 0);
			}
		}

		/// <summary>
		/// 生成默认的打印机
		/// </summary>
		public override bool CreateDefaultProfile()
		{
			return true;
		}

		/// <summary>
		/// 加载打印机
		/// 仅打印机需要加载参数的时候执行，实际上有相当一部分打印机并不需要
		/// </summary>
		public override bool Load(string strFileName)
		{
			// The strFileName argument is ignored and nothing is read.
			return true;
		}

		/// <summary>
		/// 仅打印机需要加载参数的时候执行，实际上有相当一部分打印机并不需要
		/// </summary>
		public override bool Save(string strFileName)
		{
			return true;
		}

		/// <summary>
		/// 支持的打印连接类型
		/// </summary>
		private HySupportedPrintConnectType m_SupportedConnections = HySupportedPrintConnectType.PRINT_CONNECT_USB;
	}
}
