/*
 * Exposes one FFF print profile's slicing settings as typed properties, nearly all read-only. Each
 * getter looks up its key through the HyJsonSettingManager singleton on every access and parses
 * the value's text into a float, int, bool, enum or string. Nothing is cached, so two reads can
 * differ if the manager's settings change in between. A null lookup gives a fixed fallback, mostly
 * zero, false, empty or "none". Text that fails to parse gives whatever TryParse writes on
 * failure. UseRaft is derived from PlatformAdhesion and BrimWidth from SkirtBrimLineWidth, and the
 * FixedWallBeginAngle setter writes a setting back and broadcasts a refresh command.
 */
using System;
using Ralrabex.ThirdParty.Json;

namespace Ralrabex.UICore
{
    #region HyMaterial_FFF

    /// <summary>
    /// Declares no fields of its own: every property goes through HyJsonSettingManager, and the
    /// profile overrides at the bottom return true without touching any file.
    /// </summary>
    [Serializable]
    public class HyMaterial_FFF : PrintOption.HyMaterialBase
    {
        public float WallThickness
        {
            get
            {
                // The null check is the only guard, so a missing key and an unparsable value both
                // end as 0, the first through the fallback below and the second through TryParse.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("wall_thickness", "0");
                if (setting != null)
                {
                    float result = 0.8f;
                    // float.TryParse always assigns its out argument and writes 0 on failure, so
                    // the returned value is the parsed number or 0. The one-argument overload
                    // parses with the current culture, so the stored text's decimal separator must
                    // match it.
                    float.TryParse(setting.GetValidValue().ToString(), out result); 

                    return result;
                }

                return 0.0f;
            }
        }

        public bool SpiralizeMode
        {
            get
            {
                // Reads the magic_spiralize key.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("magic_spiralize", "0");
                if (setting != null)
                {
                   
                    bool result = false;
                    // bool.TryParse accepts only "True" or "False" in any letter case, with
                    // surrounding whitespace allowed. Text such as "1", "yes" or "on" yields
                    // false, the same result as a missing key.
                    bool.TryParse(setting.GetValidValue().ToString(), out result);
                    return result;
                }

                return false;
            }
        }

        public bool SupportLayerUse
        {
            get
            {
                // Reads the interface toggle support_interface_enable, not the general
                // support_enable switch that UseSupport reads, so the two flags can disagree.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("support_interface_enable", "0");
                if (setting != null)
                {
                    bool result = false;
                    bool.TryParse(setting.GetValidValue().ToString(), out result);

                    return result;
                }

                return false;
            }
        }

        /// <summary>
        /// Virtual and fixed at 0 here with no setting behind it, so any nonzero sink has to come
        /// from an override in a subclass.
        /// </summary>
        public virtual float ObjectSink {
            get
            {
                return 0.0f;
            }
        } 

        public float InitialLayerThickness
        {
            get
            {
                // Reads layer_height_0, kept apart from the layer_height key behind
                // LayerThickness. A stored "0.3" returns 0.3 here even while LayerThickness
                // returns 0.2.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("layer_height_0", "0");
                if (setting != null)
                {
                    float result = 0.2f;
                    float.TryParse(setting.GetValidValue().ToString(), out result); 

                    return result;
                }

                return 0.0f;
            }
        }

        public float LayerThickness
        {
            get
            {
                // Reads the layer height for every layer after the first. A missing key gives 0
                // rather than a usable thickness, so callers dividing by this value must handle
                // zero.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("layer_height", "0");
                if (setting != null)
                {
                    float result = 0.2f;
                    float.TryParse(setting.GetValidValue().ToString(), out result);

                    return result;
                }

                return 0.0f;
            }
        }

        public bool UseRaft
        {
            get
            {
                // Derived from PlatformAdhesion rather than a setting of its own. "raft" or "RAFT"
                // gives true under the current culture's case rules, while a missing adhesion_type
                // becomes "none" and so false.
                return PlatformAdhesion.Equals("raft", StringComparison.CurrentCultureIgnoreCase);
            }
        }
        public string PlatformAdhesion
        {
            get
            {
                // Reads the adhesion_type key.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("adhesion_type", "0");
                if (setting != null)
                {
                    // Returns the value's text unchanged, with no case folding, so callers other
                    // than UseRaft must choose their own comparison.
                    return setting.GetValidValue().ToString();
                }

                // "none" is the fallback only when the key is missing, and it is what makes
                // UseRaft false in that case.
                return "none";
            }
        }
        public float RaftMargin
        {
            get
            {
                // Like the other raft getters below, this yields 0 for both a missing key and
                // unparsable text.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("raft_margin", "0");
                if (setting != null)
                {
                    float result = 0.2f;
                    float.TryParse(setting.GetValidValue().ToString(), out result);

                    return result;
                }

                return 0.0f;
            }
        }
        public float RaftLineSpacing
        {
            get
            {
                // Reads the surface spacing key raft_surface_line_spacing, not a base or interface
                // spacing.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("raft_surface_line_spacing", "0");
                if (setting != null)
                {
                    float result = 0.2f;
                    float.TryParse(setting.GetValidValue().ToString(), out result);

                    return result;
                }

                return 0.0f;
            }
        }
        public float RaftBaseSpeed
        {
            get
            {
                // The returned number carries whatever unit the setting stores; no conversion
                // happens here.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("raft_base_speed", "0");
                if (setting != null)
                {
                    float result = 0.2f;
                    float.TryParse(setting.GetValidValue().ToString(), out result);

                    return result;
                }

                return 0.0f;
            }
        }
        public float RaftBaseThickness
        {
            get
            {
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("raft_base_thickness", "0");
                if (setting != null)
                {
                    float result = 0.3f;
                    float.TryParse(setting.GetValidValue().ToString(), out result);

                    return result;
                }

                return 0.0f;
            }
        }
        public float RaftBaseLineWidth
        {
            get
            {
                // Reads the raft_base_line_width key.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("raft_base_line_width", "0");
                if (setting != null)
                {
                    float result = 0.3f;
                    float.TryParse(setting.GetValidValue().ToString(), out result);

                    return result;
                }

                return 0.0f;
            }
        } 
        public float RaftMiddleThickness
        {
            get
            {
                // The middle raft layer is read from the raft_interface_thickness key, so the
                // property and key names do not match.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("raft_interface_thickness", "0");
                if (setting != null)
                {
                    float result = 0.3f;
                    float.TryParse(setting.GetValidValue().ToString(), out result);

                    return result;
                }

                return 0.0f;
            }
        }
        public float RaftInterfaceLinewidth
        {
            get
            {
                // Reads raft_interface_line_width, the width that pairs with the thickness read by
                // RaftMiddleThickness.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("raft_interface_line_width", "0");
                if (setting != null)
                {
                    float result = 0.3f;
                    float.TryParse(setting.GetValidValue().ToString(), out result);

                    return result;
                }

                return 0.0f;
            }
        }
        public float SkirtBrimLineWidth
        {
            get
            {
                // Feeds BrimWidth. The result starts at 0, so a missing key and unparsable text
                // both return 0.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("skirt_brim_line_width", "0");
                if (setting != null)
                {
                    float result = 0.0f;
                    float.TryParse(setting.GetValidValue().ToString(), out result);
                    return result;
                }

                return 0.0f;
            }
        }
        public float BrimWidth
        {
            get {
               
                // Two sources apply in order. A brim_line_count that exists and has a UserValue
                // wins. Otherwise brim_width is read directly. A line count that exists but has no
                // UserValue also falls through to brim_width.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("brim_line_count", "0");
                if (setting != null && setting.UserValue != null)
                {
                    int result = 0;
                    // int.TryParse rejects fractional text, so a count stored as "20.0" becomes 0
                    // and the brim width comes out 0.
                    int.TryParse(setting.GetValidValue().ToString(), out result);
                    // Worked case: a line width of 0.4 and a count of 20 give 0.4 * 20 = 8. This
                    // reads skirt_brim_line_width a second time through SkirtBrimLineWidth.
                    return SkirtBrimLineWidth * result;

                }
                else
                {
                    // Reached when the line count is absent or has no UserValue. If brim_width is
                    // also missing, control falls to the final return 0.
                    JsonDefinition.HyDefSettingOverrides setting2 = HyJsonSettingManager.GetInstance().FindSetting("brim_width", "0");
                    if (setting2 != null)
                    {
                        float result2 = 0.0f;
                        float.TryParse(setting2.GetValidValue().ToString(), out result2);

                        return result2;
                    }
                }

                return 0.0f;
            }
        } // "$brim_line_count * skirt_brim_line_width"

        public int BrimLineCount
        {
            get
            {
                // Unlike BrimWidth, this ignores UserValue and returns whatever GetValidValue
                // gives for brim_line_count. The two can therefore disagree about whether a count
                // is in effect.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("brim_line_count", "0");
                if (setting != null)
                {
                    int result = 0;
                    int.TryParse(setting.GetValidValue().ToString(), out result);

                    return result;
                }

                return 0;
            }
        }
        public int SkirtLineCount
        {
            get
            {
                // Integer parse, so "3" gives 3 while "3.0" or a missing key gives 0.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("skirt_line_count", "0");
                if (setting != null)
                {
                    int result = 0;
                    int.TryParse(setting.GetValidValue().ToString(), out result);

                    return result;
                }

                return 0;
            }
        }
        public float SkirtDistance
        {
            get
            {
                // The property name says distance but the key read is skirt_gap.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("skirt_gap", "0");
                if (setting != null)
                {
                    float result = 0.3f;
                    float.TryParse(setting.GetValidValue().ToString(), out result);

                    return result;
                }

                return 0.0f;
            }
        }
        public float SkirtMinLength
        {
            get
            {
                // Reads skirt_brim_minimal_length, a key shared between skirt and brim despite the
                // skirt-only property name.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("skirt_brim_minimal_length", "0");
                if (setting != null)
                {
                    float result = 0.3f;
                    float.TryParse(setting.GetValidValue().ToString(), out result);

                    return result;
                }

                return 0.0f;
            }
        } 
        public float AirGap
        {
            get
            {
                // The property name drops the raft prefix, but the key read is raft_airgap.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("raft_airgap", "0");
                if (setting != null)
                {
                    float result = 0.3f;
                    float.TryParse(setting.GetValidValue().ToString(), out result);

                    return result;
                }

                return 0.0f;
            }
        }
        public float RaftTopThickness
        {
            get
            {
                // The raft top layer is read from the raft_surface_thickness key.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("raft_surface_thickness", "0");
                if (setting != null) {
                    float result = 0.3f;
                    float.TryParse(setting.GetValidValue().ToString(), out result);

                    return result;
                }

                return 0.0f;
            }
        }
        /// <summary>
        /// Constant 0 with no setting behind it, so it does not follow any value in the setting
        /// manager.
        /// </summary>
        public float RaftPlaneThickness2 { get
            {
                return 0.0f;
            }} 


        //Support
        public bool UseSupport
        {
            get
            {
                // The main support switch; SupportLayerUse reads the separate interface toggle.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("support_enable", "0");
                if (setting != null)
                {
                    bool result = false;
                    bool.TryParse(setting.GetValidValue().ToString(), out result);

                    return result;
                }

                return false;
            }
        } 

        public string SupportRangeType
        {
            get
            {
                // SupportRangeType reads support_type and SupportType below reads support_pattern,
                // so the property names do not mirror the keys. Swapping them changes which
                // setting each caller sees.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("support_type", "0");
                if (setting != null)
                {
                    return setting.GetValidValue().ToString();
                }

                // A missing key gives an empty string here, unlike PlatformAdhesion, which falls
                // back to "none".
                return "";
            }
        }


        public string SupportType
        {
            get
            {
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("support_pattern", "0");
                if (setting != null)
                {
                    return setting.GetValidValue().ToString();
                }

                return "";
            }
        }

        public string SupportExtruder
        {
            get
            {
                // Returned as text, so a caller needing an extruder index must parse it, and an
                // empty string from a missing key would not parse.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("support_extruder_nr", "0");
                if (setting != null)
                {
                    return setting.GetValidValue().ToString();
                }

                return "";
            }
        }

        public int SupportFillRate
        {
            get
            {
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("support_infill_rate", "0");
                if (setting != null)
                {
                    int result = 0;
                    // Integer parse: "15" gives 15, while fractional text such as "15.5" gives 0.
                    int.TryParse(setting.GetValidValue().ToString(), out result);

                    return result;
                }

                return 0;
            }
        }

        public float SupportXYDistance
        {
            get
            {
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("support_xy_distance", "0");
                if (setting != null)
                {
                    float result = 0.3f;
                    float.TryParse(setting.GetValidValue().ToString(), out result);

                    return result;
                }

                return 0.0f;
            }
        }

        public float SupportZDistance
        {
            get
            {
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("support_z_distance", "0");
                if (setting != null)
                {
                    float result = 0.3f;
                    float.TryParse(setting.GetValidValue().ToString(), out result);

                    return result;
                }

                return 0.0f;
            }
        }

        public float SupportAngle
        {
            get
            {
                // The 0.3 starting value is replaced by TryParse, so "60" returns 60 and
                // unparsable text returns 0.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("support_angle", "0");
                if (setting != null)
                {
                    float result = 0.3f;
                    float.TryParse(setting.GetValidValue().ToString(), out result);

                    return result;
                }

                return 0.0f;
            }
        }
        public bool RetractionEnable
        {
            get
            {
                // Reads retraction_enable. Only "True" or "False" text parses; anything else, like
                // a missing key, gives false.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("retraction_enable", "0");
                if (setting != null)
                {
                    bool result = false;
                    bool.TryParse(setting.GetValidValue().ToString(), out result);
                    return result;
                }

                return false;
            }
        }
        public bool EnableCombing
        {
            get
            {
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("retraction_combing", "0");
                if (setting != null)
                {
                    // Any value other than "off" after lowercasing counts as enabled. "OFF" gives
                    // false, while "all" or "noskin" give true. A missing key gives false.
                    return (!setting.GetValidValue().ToString().ToLower().Equals("off"));
                }

                return false;
            }
        }
        public bool RetractionWallEnable
        {
            get
            {
                // Reads travel_retract_before_outer_wall, a travel setting surfaced under the
                // retraction name.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("travel_retract_before_outer_wall", "0");
                if (setting != null)
                {
                    bool result = false;
                    bool.TryParse(setting.GetValidValue().ToString(), out result);

                    return result;
                }

                return false;
            }
        }
        public float RetractionAmount
        {
            get
            {
                // Reads retraction_amount.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("retraction_amount", "0");
                if (setting != null)
                {
                    float result = 0.3f;
                    float.TryParse(setting.GetValidValue().ToString(), out result);

                    return result;
                }

                return 0.0f;
            }
        }
        public float RetractionMinimumDistance
        {
            get
            {
                // Reads the retraction_min_travel key.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("retraction_min_travel", "0");
                if (setting != null)
                {
                    float result = 0.3f;
                    float.TryParse(setting.GetValidValue().ToString(), out result);

                    return result;
                }

                return 0.0f;
            }
        }
        public float MinimumExtrusionBeforeRetraction
        {
            get
            {
                // Reads retraction_extrusion_window, exposed under the name
                // MinimumExtrusionBeforeRetraction.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("retraction_extrusion_window", "0");
                if (setting != null)
                {
                    float result = 0.3f;
                    float.TryParse(setting.GetValidValue().ToString(), out result);

                    return result;
                }

                return 0.0f;
            }
        }
        public float RetractionZHop
        {
            get
            {
                // The enable flag gates the hop height. If retraction_hop_enabled exists and does
                // not parse as true, the result is 0 whatever retraction_hop holds. If the flag
                // key is missing, the hop value is read anyway.
                JsonDefinition.HyDefSettingOverrides setting_enable = HyJsonSettingManager.GetInstance().FindSetting("retraction_hop_enabled", "0");
                if (setting_enable != null) {
                    bool result = false;
                    bool.TryParse(setting_enable.GetValidValue().ToString(), out result);
                    // Worked cases: flag "False" with hop "1" returns 0. Flag "True" with hop
                    // "0.5" returns 0.5. Flag text "yes" parses to false and returns 0.
                    if(result == false){
                        return 0;
                    }
                }

                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("retraction_hop", "0");
                if (setting != null)
                {
                    float result = 0.3f;
                    // Reached when the flag is true or missing. Unparsable hop text gives 0 here
                    // too.
                    float.TryParse(setting.GetValidValue().ToString(), out result);
                    return result;
                }

                return 0.0f;
            }
        }
        public int InfillRate
        {
            get
            {
                // Parsed as an int, so "20" gives 20 while "20.5" gives 0.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("infill_sparse_density", "0");
                if (setting != null)
                {
                    int result = 0;
                    int.TryParse(setting.GetValidValue().ToString(), out result);
                 
                    return result;
                }
                return 0;
            }
        }
        public int UpSkinCount
        {
            get
            {
                // Top skin layer count from top_layers, with fractional text giving 0.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("top_layers", "0");
                if (setting != null)
                {
                    int result = 0;
                    int.TryParse(setting.GetValidValue().ToString(), out result);
                    return result;
                }
                return 0;
            }
        }
        public int DownSkinCount
        {
            get
            {
                // Bottom skin layer count from bottom_layers, parsed the same way as UpSkinCount.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("bottom_layers", "0");
                if (setting != null)
                {
                    int result = 0;
                    int.TryParse(setting.GetValidValue().ToString(), out result);
                    return result;
                }
                return 0;
            }
        }
        public int InfillOverlap
        {
            get
            {
                // Parsed as an int like the other counts, so a stored fractional value yields 0.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("infill_overlap", "0");
                if (setting != null)
                {
                    int result = 0;
                    int.TryParse(setting.GetValidValue().ToString(), out result);

                    return result;
                }
                return 0;
            }
            set
            {

            }
        }
        public HyInitialLayerFillType InitialLayerFillType
        {
            get
            {
                // Despite the property name, the key read is infill_pattern, not a first-layer
                // setting.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("infill_pattern", "0");
                if (setting != null)
                {
                    HyInitialLayerFillType type = HyInitialLayerFillType.Zig_Zag;
                    // This Enum.TryParse overload is case-sensitive and also accepts numeric text.
                    // On failure it resets type to the enum's zero value, so Zig_Zag is returned
                    // reliably only for a missing key.
                    Enum.TryParse<HyInitialLayerFillType>(setting.GetValidValue().ToString(), out type);
                    return type;
                }

                return HyInitialLayerFillType.Zig_Zag;
            }
        }
        public bool FillSmallHole
        {
            get
            {
                // Reads the meshfix_union_all_remove_holes key.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("meshfix_union_all_remove_holes", "0");
                if (setting != null)
                {
                    bool result = false;
                    bool.TryParse(setting.GetValidValue().ToString(), out result);
                    return result; 
                }

                return false;
            }
        }
        public bool CombineThinWall
        {
            get
            {
                // Constant false with no setting behind it.
                return false;
            }
        }
        public bool UnionAll
        {
            get
            {
                // Reads meshfix_union_all.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("meshfix_union_all", "0");
                if (setting != null)
                {
                    bool result = false;
                    bool.TryParse(setting.GetValidValue().ToString(), out result);
                    return result;
                }

                return false;
            }
        }
        public bool Extensive
        {
            get
            {
                // Reads meshfix_extensive_stitching.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("meshfix_extensive_stitching", "0");
                if (setting != null)
                {
                    bool result = false;
                    bool.TryParse(setting.GetValidValue().ToString(), out result);
                    return result;
                }

                return false;
            }
        }
        public bool KeepOpenPolygon
        {
            get
            {
                // Reads meshfix_keep_open_polygons.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("meshfix_keep_open_polygons", "0");
                if (setting != null)
                {
                    bool result = false;
                    bool.TryParse(setting.GetValidValue().ToString(), out result);
                    return result;
                }

                return false;
            }
        }
        public bool EnableCooling
        {
            get
            {
                // Reads cool_fan_enabled.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("cool_fan_enabled", "0");
                if (setting != null)
                {
                    bool result = false;
                    bool.TryParse(setting.GetValidValue().ToString(), out result);
                    return result;
                }

                return false;
            }
        }
        public bool CoolHeadLift
        {
            get
            {
                // Reads cool_lift_head.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("cool_lift_head", "0");
                if (setting != null)
                {
                    bool result = false;
                    bool.TryParse(setting.GetValidValue().ToString(), out result);
                    return result;
                }

                return false;
            }
        }
        public int FanSpeedMin
        {
            get
            {
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("cool_fan_speed_min", "0");
                // result is set to 10 before the lookup and TryParse only runs when the key
                // exists. So a missing key returns 10, unparsable text returns 0, and "35" returns
                // 35.
                int result = 10;
                if (setting != null)
                {
                    int.TryParse(setting.GetValidValue().ToString(), out result);
                }
                return result;
            }
        }
        public int FanSpeedMax
        {
            get
            {
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("cool_fan_speed_max", "0");
                // Same pattern as FanSpeedMin: 10 for a missing key, 0 for unparsable text.
                int result = 10;
                if (setting != null)
                {
                    int.TryParse(setting.GetValidValue().ToString(), out result);
                }
                return result;
            }
        }
        public float MinimumFanFeedRate
        {
            get
            {
                // Always NaN. Comparisons with NaN are all false, so callers must test float.IsNaN
                // rather than compare.
                return float.NaN;
            }
        }
        public float MinimumFanLayerTime
        {
            get
            {
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("cool_min_layer_time", "0");
                // Parsed as an int and widened to float on return. "5" gives 5.0, "7.5" gives 0,
                // and a missing key gives 10.
                int result = 10;
                if (setting != null)
                {
                    int.TryParse(setting.GetValidValue().ToString(), out result);
                }
                return result;
 
            }
        }
        public float FanFullHeight
        {
            get
            {
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("cool_fan_full_at_height", "0");
                // Parsed as a float, unlike the int fan values above. A missing key keeps 10;
                // unparsable text gives 0.
                float result = 10;
                if (setting != null)
                {
                    float.TryParse(setting.GetValidValue().ToString(), out result);
                }
                return result;
            }
        }

        public int FanSpeedThreshold
        {
            get
            {
                // Reads cool_min_layer_time_fan_speed_max as an int, so fractional text yields 0
                // and a missing key yields 10.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("cool_min_layer_time_fan_speed_max", "0");
                int result = 10;
                if (setting != null)
                {
                    int.TryParse(setting.GetValidValue().ToString(), out result);
                }
                return result;

            }
        }

        public float RaftTemp { get
            {
                // Reads the first-layer print temperature key material_print_temperature_layer_0.
                // A missing key gives 210 here, whereas ExtTemp gives 0 for a missing key.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("material_print_temperature_layer_0", "0");
                float result = 210;
                if (setting != null)
                {
                    float.TryParse(setting.GetValidValue().ToString(), out result);
                }
                return result;
            }}
        public float ExtTemp {
            get
            {
                // The 210 is used only as the local's starting value. A missing key returns 0 and
                // unparsable text also returns 0.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("material_print_temperature", "0");
                if (setting != null)
                {
                    float result = 210;
                    float.TryParse(setting.GetValidValue().ToString(), out result);
                    return result;
                }
                return 0;
            }
           }
        public float BedTemp
        {
            get
            {
                // Reads material_bed_temperature; a missing key returns 0, not the 65 the local
                // starts with.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("material_bed_temperature", "0");
                if (setting != null)
                {
                    float result = 65;
                    float.TryParse(setting.GetValidValue().ToString(), out result);
                    return result;
                }
                return 0;
            }
            }
        public float ChamberTemp
        {
            get {
                // Reads chamber_temperature with the same fallbacks as BedTemp: 0 for a missing
                // key, 0 for unparsable text.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("chamber_temperature", "0");
                if (setting != null)
                {
                    float result = 65;
                    float.TryParse(setting.GetValidValue().ToString(), out result);
                    return result;
                }

                return 0.0f;
            } }

        public float PrintSpeed
        {
            get
            {
                // result starts at 0 before the lookup, so a missing key and unparsable text both
                // return 0. The speed getters below follow the same pattern.
                float result = 0;
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("speed_print", "0");
                if (setting != null)
                {
                   
                    float.TryParse(setting.GetValidValue().ToString(), out result);
                }

                return result;
            }
        }
        public float MoveSpeed
        {
            get
            {
                float result = 0;
                // Reads the speed_travel key.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("speed_travel", "0");
                if (setting != null)
                {

                    float.TryParse(setting.GetValidValue().ToString(), out result);
                }

                return result;
            }
            set
            {
                 
            }
        }
        public float InsetXSpeed
        {
            get
            {
                float result = 0;
                // Reads speed_wall_x, the speed for walls other than the outer one read by
                // Inset0Speed.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("speed_wall_x", "0");
                if (setting != null)
                {

                    float.TryParse(setting.GetValidValue().ToString(), out result);
                }

                return result;
            }
        }
        public float Inset0Speed
        {
            get
            {
                float result = 0;
                // Reads speed_wall_0.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("speed_wall_0", "0");
                if (setting != null)
                {

                    float.TryParse(setting.GetValidValue().ToString(), out result);
                }

                return result;
            }
            set {
                 
            }
        }
        public float InitialLayerSpeed
        {
            get
            {
                float result = 0;
                // Reads speed_print_layer_0, separate from speed_print, so the first layer can run
                // at its own speed.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("speed_print_layer_0", "0");
                if (setting != null)
                {
                    float.TryParse(setting.GetValidValue().ToString(), out result);
                }

                return result;
            }
           
        }
        public float InfillSpeed
        {
            get
            {
                float result = 0;
                // Reads speed_infill.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("speed_infill", "0");
                if (setting != null)
                {

                    float.TryParse(setting.GetValidValue().ToString(), out result);
                }

                return result;
            }

        }
        public float RetractionSpeed
        {
            get
            {
                float result = 0;
                // Reads retraction_speed.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("retraction_speed", "0");
                if (setting != null)
                {

                    float.TryParse(setting.GetValidValue().ToString(), out result);
                }

                return result;
            } 
            
        }

        public float FilamentFlow
        {
            get
            {
                float result = 0;
                // Reads material_flow and returns the number as stored, without scaling.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("material_flow", "0");
                if (setting != null)
                {

                    float.TryParse(setting.GetValidValue().ToString(), out result);
                }

                return result;
            }
        }

        #region Z 间缝相关参数

        public bool UseFixedWallBeginAngle
        {
            get
            {
                // Reads z_seam_type.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("z_seam_type", "0");
                if (setting != null)
                {
                    object value = setting.GetValidValue();
                    // This is the only getter that checks the value itself for null before calling
                    // ToString, returning false in that case.
                    if (value == null)
                    {
                        return false;
                    }

                    // string.Equals here is ordinal and case-sensitive, so only "auto_user"
                    // exactly gives true; "Auto_User" gives false.
                    return value.ToString().Equals("auto_user");
                }

                return false;
            }
        }
        public float FixedWallBeginAngle
        {
            get
            {
                // Reads z_seam_angle.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("z_seam_angle", "0");
                if (setting != null)
                {
                    float result = 0.8f;
                    // The 0.8 starting value is replaced by TryParse, so unparsable text gives 0.
                    float.TryParse(setting.GetValidValue().ToString(), out result);

                    return result;
                }

                return 0.0f;
            }
            set
            {
                // If z_seam_angle is missing, the assignment is dropped silently and no
                // notification goes out.
                JsonDefinition.HyDefSettingOverrides setting = HyJsonSettingManager.GetInstance().FindSetting("z_seam_angle", "0");
                if (setting != null)
                {
                    // Stores the float, boxed, as the setting's UserValue. The getter then reads
                    // it back through GetValidValue.
                    setting.UserValue = value;

                    // Runs after the write so anything refreshing the detail list view on this
                    // command reads the new angle.
                    HyCommandManager.GetInstance().NotifyCommand(this, HyCommandType.CMD_UPDATE_DETAIL_LISTVIEW, true);
                }
            }
        }
        #endregion
        
        /// <summary>
        /// Returns true without building anything; this class keeps no profile state to initialise.
        /// </summary>
        public override bool CreateDefaultProfile()
        {
            return true;
             
        }

        /// <summary>
        /// Returns true without opening strFileName, so calling it changes no property value.
        /// </summary>
        public override bool Load(string strFileName)
        { 
            return true;
        } 
       
        /// <summary>
        /// Returns true without writing strFileName; the settings stay wherever
        /// HyJsonSettingManager keeps them.
        /// </summary>
        public override bool Save(string strFileName)
        { 

            return true;
        }
    }

    #endregion
}
