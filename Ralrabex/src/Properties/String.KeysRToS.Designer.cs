namespace Ralrabex.Properties {
    using System;
    
    
    internal partial class String {
        
        internal static string raft_interface_jerk_desc {
            get {
                return ResourceManager.GetString("raft_interface_jerk_desc", resourceCulture);
            }
        }
        
        internal static string raft_interface_jerk_label {
            get {
                return ResourceManager.GetString("raft_interface_jerk_label", resourceCulture);
            }
        }
        
        internal static string raft_interface_layers_desc {
            get {
                return ResourceManager.GetString("raft_interface_layers_desc", resourceCulture);
            }
        }
        
        internal static string raft_interface_layers_label {
            get {
                return ResourceManager.GetString("raft_interface_layers_label", resourceCulture);
            }
        }
        
        internal static string raft_interface_line_spacing_desc {
            get {
                return ResourceManager.GetString("raft_interface_line_spacing_desc", resourceCulture);
            }
        }
        
        internal static string raft_interface_line_spacing_label {
            get {
                return ResourceManager.GetString("raft_interface_line_spacing_label", resourceCulture);
            }
        }
        
        internal static string raft_interface_line_width_desc {
            get {
                return ResourceManager.GetString("raft_interface_line_width_desc", resourceCulture);
            }
        }
        
        internal static string raft_interface_line_width_label {
            get {
                return ResourceManager.GetString("raft_interface_line_width_label", resourceCulture);
            }
        }
        
        internal static string raft_interface_speed_desc {
            get {
                return ResourceManager.GetString("raft_interface_speed_desc", resourceCulture);
            }
        }
        
        internal static string raft_interface_speed_label {
            get {
                return ResourceManager.GetString("raft_interface_speed_label", resourceCulture);
            }
        }
        
        internal static string raft_interface_thickness_desc {
            get {
                return ResourceManager.GetString("raft_interface_thickness_desc", resourceCulture);
            }
        }
        
        internal static string raft_interface_thickness_label {
            get {
                return ResourceManager.GetString("raft_interface_thickness_label", resourceCulture);
            }
        }
        
        internal static string raft_jerk_desc {
            get {
                return ResourceManager.GetString("raft_jerk_desc", resourceCulture);
            }
        }
        
        internal static string raft_jerk_label {
            get {
                return ResourceManager.GetString("raft_jerk_label", resourceCulture);
            }
        }
        
        internal static string raft_margin_desc {
            get {
                return ResourceManager.GetString("raft_margin_desc", resourceCulture);
            }
        }
        
        internal static string raft_margin_label {
            get {
                return ResourceManager.GetString("raft_margin_label", resourceCulture);
            }
        }
        
        internal static string raft_smoothing_desc {
            get {
                return ResourceManager.GetString("raft_smoothing_desc", resourceCulture);
            }
        }
        
        internal static string raft_smoothing_label {
            get {
                return ResourceManager.GetString("raft_smoothing_label", resourceCulture);
            }
        }
        
        internal static string raft_speed_desc {
            get {
                return ResourceManager.GetString("raft_speed_desc", resourceCulture);
            }
        }
        
        internal static string raft_speed_label {
            get {
                return ResourceManager.GetString("raft_speed_label", resourceCulture);
            }
        }
        
        internal static string raft_surface_acceleration_desc {
            get {
                return ResourceManager.GetString("raft_surface_acceleration_desc", resourceCulture);
            }
        }
        
        internal static string raft_surface_acceleration_label {
            get {
                return ResourceManager.GetString("raft_surface_acceleration_label", resourceCulture);
            }
        }
        
        internal static string raft_surface_fan_speed_desc {
            get {
                return ResourceManager.GetString("raft_surface_fan_speed_desc", resourceCulture);
            }
        }
        
        internal static string raft_surface_fan_speed_label {
            get {
                return ResourceManager.GetString("raft_surface_fan_speed_label", resourceCulture);
            }
        }
        
        internal static string raft_surface_jerk_desc {
            get {
                return ResourceManager.GetString("raft_surface_jerk_desc", resourceCulture);
            }
        }
        
        internal static string raft_surface_jerk_label {
            get {
                return ResourceManager.GetString("raft_surface_jerk_label", resourceCulture);
            }
        }
        
        internal static string raft_surface_layers_desc {
            get {
                return ResourceManager.GetString("raft_surface_layers_desc", resourceCulture);
            }
        }
        
        internal static string raft_surface_layers_label {
            get {
                return ResourceManager.GetString("raft_surface_layers_label", resourceCulture);
            }
        }
        
        internal static string raft_surface_line_spacing_desc {
            get {
                return ResourceManager.GetString("raft_surface_line_spacing_desc", resourceCulture);
            }
        }
        
        internal static string raft_surface_line_spacing_label {
            get {
                return ResourceManager.GetString("raft_surface_line_spacing_label", resourceCulture);
            }
        }
        
        internal static string raft_surface_line_width_desc {
            get {
                return ResourceManager.GetString("raft_surface_line_width_desc", resourceCulture);
            }
        }
        
        internal static string raft_surface_line_width_label {
            get {
                return ResourceManager.GetString("raft_surface_line_width_label", resourceCulture);
            }
        }
        
        internal static string raft_surface_speed_desc {
            get {
                return ResourceManager.GetString("raft_surface_speed_desc", resourceCulture);
            }
        }
        
        internal static string raft_surface_speed_label {
            get {
                return ResourceManager.GetString("raft_surface_speed_label", resourceCulture);
            }
        }
        
        internal static string raft_surface_thickness_desc {
            get {
                return ResourceManager.GetString("raft_surface_thickness_desc", resourceCulture);
            }
        }
        
        internal static string raft_surface_thickness_label {
            get {
                return ResourceManager.GetString("raft_surface_thickness_label", resourceCulture);
            }
        }
        
        internal static string rbSupportEditorSettingAuto {
            get {
                return ResourceManager.GetString("rbSupportEditorSettingAuto", resourceCulture);
            }
        }
        
        internal static string rbSupportEditorSettingEveryware {
            get {
                return ResourceManager.GetString("rbSupportEditorSettingEveryware", resourceCulture);
            }
        }
        
        internal static string rbSupportEditorSettingGhostGuide {
            get {
                return ResourceManager.GetString("rbSupportEditorSettingGhostGuide", resourceCulture);
            }
        }
        
        internal static string rbSupportEditorSettingSemiAuto {
            get {
                return ResourceManager.GetString("rbSupportEditorSettingSemiAuto", resourceCulture);
            }
        }
        
        internal static string rdbPrintHigh {
            get {
                return ResourceManager.GetString("rdbPrintHigh", resourceCulture);
            }
        }
        
        internal static string rdbPrintMid {
            get {
                return ResourceManager.GetString("rdbPrintMid", resourceCulture);
            }
        }
        
        internal static string rdbPrintSlow {
            get {
                return ResourceManager.GetString("rdbPrintSlow", resourceCulture);
            }
        }
        
        internal static string rdbPrintUser {
            get {
                return ResourceManager.GetString("rdbPrintUser", resourceCulture);
            }
        }
        
        internal static string relative_extrusion_desc {
            get {
                return ResourceManager.GetString("relative_extrusion_desc", resourceCulture);
            }
        }
        
        internal static string relative_extrusion_label {
            get {
                return ResourceManager.GetString("relative_extrusion_label", resourceCulture);
            }
        }
        
        internal static string Remove {
            get {
                return ResourceManager.GetString("Remove", resourceCulture);
            }
        }
        
        internal static string remove_empty_first_layers_label {
            get {
                return ResourceManager.GetString("remove_empty_first_layers_label", resourceCulture);
            }
        }
        
        internal static string resolution_desc {
            get {
                return ResourceManager.GetString("resolution_desc", resourceCulture);
            }
        }
        
        internal static string resolution_label {
            get {
                return ResourceManager.GetString("resolution_label", resourceCulture);
            }
        }
        
        internal static string retract_at_layer_change_desc {
            get {
                return ResourceManager.GetString("retract_at_layer_change_desc", resourceCulture);
            }
        }
        
        internal static string retract_at_layer_change_label {
            get {
                return ResourceManager.GetString("retract_at_layer_change_label", resourceCulture);
            }
        }
        
        internal static string retraction_amount_desc {
            get {
                return ResourceManager.GetString("retraction_amount_desc", resourceCulture);
            }
        }
        
        internal static string retraction_amount_label {
            get {
                return ResourceManager.GetString("retraction_amount_label", resourceCulture);
            }
        }
        
        internal static string Retraction_chkCombing {
            get {
                return ResourceManager.GetString("Retraction_chkCombing", resourceCulture);
            }
        }
        
        internal static string Retraction_chkUse {
            get {
                return ResourceManager.GetString("Retraction_chkUse", resourceCulture);
            }
        }
        
        internal static string Retraction_chkWallRetraction {
            get {
                return ResourceManager.GetString("Retraction_chkWallRetraction", resourceCulture);
            }
        }
        
        internal static string retraction_combing_desc {
            get {
                return ResourceManager.GetString("retraction_combing_desc", resourceCulture);
            }
        }
        
        internal static string retraction_combing_label {
            get {
                return ResourceManager.GetString("retraction_combing_label", resourceCulture);
            }
        }
        
        internal static string retraction_combing_max_distance_label {
            get {
                return ResourceManager.GetString("retraction_combing_max_distance_label", resourceCulture);
            }
        }
        
        internal static string retraction_count_max_desc {
            get {
                return ResourceManager.GetString("retraction_count_max_desc", resourceCulture);
            }
        }
        
        internal static string retraction_count_max_label {
            get {
                return ResourceManager.GetString("retraction_count_max_label", resourceCulture);
            }
        }
        
        internal static string retraction_enable_desc {
            get {
                return ResourceManager.GetString("retraction_enable_desc", resourceCulture);
            }
        }
        
        internal static string retraction_enable_label {
            get {
                return ResourceManager.GetString("retraction_enable_label", resourceCulture);
            }
        }
        
        internal static string retraction_extra_prime_amount_desc {
            get {
                return ResourceManager.GetString("retraction_extra_prime_amount_desc", resourceCulture);
            }
        }
        
        internal static string retraction_extra_prime_amount_label {
            get {
                return ResourceManager.GetString("retraction_extra_prime_amount_label", resourceCulture);
            }
        }
        
        internal static string retraction_extrusion_window_desc {
            get {
                return ResourceManager.GetString("retraction_extrusion_window_desc", resourceCulture);
            }
        }
        
        internal static string retraction_extrusion_window_label {
            get {
                return ResourceManager.GetString("retraction_extrusion_window_label", resourceCulture);
            }
        }
        
        internal static string retraction_hop_after_extruder_switch_desc {
            get {
                return ResourceManager.GetString("retraction_hop_after_extruder_switch_desc", resourceCulture);
            }
        }
        
        internal static string retraction_hop_after_extruder_switch_label {
            get {
                return ResourceManager.GetString("retraction_hop_after_extruder_switch_label", resourceCulture);
            }
        }
        
        internal static string retraction_hop_desc {
            get {
                return ResourceManager.GetString("retraction_hop_desc", resourceCulture);
            }
        }
        
        internal static string retraction_hop_enabled_desc {
            get {
                return ResourceManager.GetString("retraction_hop_enabled_desc", resourceCulture);
            }
        }
        
        internal static string retraction_hop_enabled_label {
            get {
                return ResourceManager.GetString("retraction_hop_enabled_label", resourceCulture);
            }
        }
        
        internal static string retraction_hop_label {
            get {
                return ResourceManager.GetString("retraction_hop_label", resourceCulture);
            }
        }
        
        internal static string retraction_hop_only_when_collides_desc {
            get {
                return ResourceManager.GetString("retraction_hop_only_when_collides_desc", resourceCulture);
            }
        }
        
        internal static string retraction_hop_only_when_collides_label {
            get {
                return ResourceManager.GetString("retraction_hop_only_when_collides_label", resourceCulture);
            }
        }
        
        internal static string retraction_min_travel_desc {
            get {
                return ResourceManager.GetString("retraction_min_travel_desc", resourceCulture);
            }
        }
        
        internal static string retraction_min_travel_label {
            get {
                return ResourceManager.GetString("retraction_min_travel_label", resourceCulture);
            }
        }
        
        internal static string retraction_prime_speed_desc {
            get {
                return ResourceManager.GetString("retraction_prime_speed_desc", resourceCulture);
            }
        }
        
        internal static string retraction_prime_speed_label {
            get {
                return ResourceManager.GetString("retraction_prime_speed_label", resourceCulture);
            }
        }
        
        internal static string retraction_retract_speed_desc {
            get {
                return ResourceManager.GetString("retraction_retract_speed_desc", resourceCulture);
            }
        }
        
        internal static string retraction_retract_speed_label {
            get {
                return ResourceManager.GetString("retraction_retract_speed_label", resourceCulture);
            }
        }
        
        internal static string retraction_speed_desc {
            get {
                return ResourceManager.GetString("retraction_speed_desc", resourceCulture);
            }
        }
        
        internal static string retraction_speed_label {
            get {
                return ResourceManager.GetString("retraction_speed_label", resourceCulture);
            }
        }
        
        internal static string Retry {
            get {
                return ResourceManager.GetString("Retry", resourceCulture);
            }
        }
        
        internal static string roofing_angles_desc {
            get {
                return ResourceManager.GetString("roofing_angles_desc", resourceCulture);
            }
        }
        
        internal static string roofing_angles_label {
            get {
                return ResourceManager.GetString("roofing_angles_label", resourceCulture);
            }
        }
        
        internal static string roofing_extruder_nr_desc {
            get {
                return ResourceManager.GetString("roofing_extruder_nr_desc", resourceCulture);
            }
        }
        
        internal static string roofing_extruder_nr_label {
            get {
                return ResourceManager.GetString("roofing_extruder_nr_label", resourceCulture);
            }
        }
        
        internal static string roofing_layer_count_desc {
            get {
                return ResourceManager.GetString("roofing_layer_count_desc", resourceCulture);
            }
        }
        
        internal static string roofing_layer_count_label {
            get {
                return ResourceManager.GetString("roofing_layer_count_label", resourceCulture);
            }
        }
        
        internal static string roofing_line_width_desc {
            get {
                return ResourceManager.GetString("roofing_line_width_desc", resourceCulture);
            }
        }
        
        internal static string roofing_line_width_label {
            get {
                return ResourceManager.GetString("roofing_line_width_label", resourceCulture);
            }
        }
        
        internal static string roofing_pattern_desc {
            get {
                return ResourceManager.GetString("roofing_pattern_desc", resourceCulture);
            }
        }
        
        internal static string roofing_pattern_label {
            get {
                return ResourceManager.GetString("roofing_pattern_label", resourceCulture);
            }
        }
        
        internal static string SET {
            get {
                return ResourceManager.GetString("SET", resourceCulture);
            }
        }
        
        internal static string SET_ENVIRMENT {
            get {
                return ResourceManager.GetString("SET_ENVIRMENT", resourceCulture);
            }
        }
        
        internal static string SET_MODE_BASIC {
            get {
                return ResourceManager.GetString("SET_MODE_BASIC", resourceCulture);
            }
        }
        
        internal static string SET_MODE_EXPERT {
            get {
                return ResourceManager.GetString("SET_MODE_EXPERT", resourceCulture);
            }
        }
        
        internal static string SET_UPDATE_FW {
            get {
                return ResourceManager.GetString("SET_UPDATE_FW", resourceCulture);
            }
        }
        
        internal static string SETTING_ACCELERATION {
            get {
                return ResourceManager.GetString("SETTING_ACCELERATION", resourceCulture);
            }
        }
        
        internal static string shell_desc {
            get {
                return ResourceManager.GetString("shell_desc", resourceCulture);
            }
        }
        
        internal static string shell_label {
            get {
                return ResourceManager.GetString("shell_label", resourceCulture);
            }
        }
        
        internal static string skin_alternate_rotation_desc {
            get {
                return ResourceManager.GetString("skin_alternate_rotation_desc", resourceCulture);
            }
        }
        
        internal static string skin_alternate_rotation_label {
            get {
                return ResourceManager.GetString("skin_alternate_rotation_label", resourceCulture);
            }
        }
        
        internal static string skin_angles_desc {
            get {
                return ResourceManager.GetString("skin_angles_desc", resourceCulture);
            }
        }
        
        internal static string skin_angles_label {
            get {
                return ResourceManager.GetString("skin_angles_label", resourceCulture);
            }
        }
        
        internal static string skin_line_width_desc {
            get {
                return ResourceManager.GetString("skin_line_width_desc", resourceCulture);
            }
        }
        
        internal static string skin_line_width_label {
            get {
                return ResourceManager.GetString("skin_line_width_label", resourceCulture);
            }
        }
        
        internal static string skin_no_small_gaps_heuristic_desc {
            get {
                return ResourceManager.GetString("skin_no_small_gaps_heuristic_desc", resourceCulture);
            }
        }
        
        internal static string skin_no_small_gaps_heuristic_label {
            get {
                return ResourceManager.GetString("skin_no_small_gaps_heuristic_label", resourceCulture);
            }
        }
        
        internal static string skin_outline_count_desc {
            get {
                return ResourceManager.GetString("skin_outline_count_desc", resourceCulture);
            }
        }
        
        internal static string skin_outline_count_label {
            get {
                return ResourceManager.GetString("skin_outline_count_label", resourceCulture);
            }
        }
        
        internal static string skin_overlap_desc {
            get {
                return ResourceManager.GetString("skin_overlap_desc", resourceCulture);
            }
        }
        
        internal static string skin_overlap_label {
            get {
                return ResourceManager.GetString("skin_overlap_label", resourceCulture);
            }
        }
        
        internal static string skin_overlap_mm_desc {
            get {
                return ResourceManager.GetString("skin_overlap_mm_desc", resourceCulture);
            }
        }
        
        internal static string skin_overlap_mm_label {
            get {
                return ResourceManager.GetString("skin_overlap_mm_label", resourceCulture);
            }
        }
        
        internal static string skin_preshrink_desc {
            get {
                return ResourceManager.GetString("skin_preshrink_desc", resourceCulture);
            }
        }
        
        internal static string skin_preshrink_label {
            get {
                return ResourceManager.GetString("skin_preshrink_label", resourceCulture);
            }
        }
        
        internal static string skirt_brim_line_width_desc {
            get {
                return ResourceManager.GetString("skirt_brim_line_width_desc", resourceCulture);
            }
        }
        
        internal static string skirt_brim_line_width_label {
            get {
                return ResourceManager.GetString("skirt_brim_line_width_label", resourceCulture);
            }
        }
        
        internal static string skirt_brim_minimal_length_desc {
            get {
                return ResourceManager.GetString("skirt_brim_minimal_length_desc", resourceCulture);
            }
        }
        
        internal static string skirt_brim_minimal_length_label {
            get {
                return ResourceManager.GetString("skirt_brim_minimal_length_label", resourceCulture);
            }
        }
        
        internal static string skirt_brim_speed_desc {
            get {
                return ResourceManager.GetString("skirt_brim_speed_desc", resourceCulture);
            }
        }
        
        internal static string skirt_brim_speed_label {
            get {
                return ResourceManager.GetString("skirt_brim_speed_label", resourceCulture);
            }
        }
        
        internal static string skirt_gap_desc {
            get {
                return ResourceManager.GetString("skirt_gap_desc", resourceCulture);
            }
        }
        
        internal static string skirt_gap_label {
            get {
                return ResourceManager.GetString("skirt_gap_label", resourceCulture);
            }
        }
        
        internal static string skirt_line_count_desc {
            get {
                return ResourceManager.GetString("skirt_line_count_desc", resourceCulture);
            }
        }
        
        internal static string skirt_line_count_label {
            get {
                return ResourceManager.GetString("skirt_line_count_label", resourceCulture);
            }
        }
        
        internal static string SLICE_EXIT {
            get {
                return ResourceManager.GetString("SLICE_EXIT", resourceCulture);
            }
        }
        
        internal static string SLICE_INFO_CRC_CHECK {
            get {
                return ResourceManager.GetString("SLICE_INFO_CRC_CHECK", resourceCulture);
            }
        }
        
        internal static string SLICE_OPTION_1 {
            get {
                return ResourceManager.GetString("SLICE_OPTION_1", resourceCulture);
            }
        }
        
        internal static string SLICE_OPTION_2 {
            get {
                return ResourceManager.GetString("SLICE_OPTION_2", resourceCulture);
            }
        }
        
        internal static string SLICE_PREPARE {
            get {
                return ResourceManager.GetString("SLICE_PREPARE", resourceCulture);
            }
        }
        
        internal static string SLICE_PREPARE2 {
            get {
                return ResourceManager.GetString("SLICE_PREPARE2", resourceCulture);
            }
        }
        
        internal static string SLICE_PRINT {
            get {
                return ResourceManager.GetString("SLICE_PRINT", resourceCulture);
            }
        }
        
        internal static string SLICE_SAVE {
            get {
                return ResourceManager.GetString("SLICE_SAVE", resourceCulture);
            }
        }
        
        internal static string slicing_tolerance_desc {
            get {
                return ResourceManager.GetString("slicing_tolerance_desc", resourceCulture);
            }
        }
        
        internal static string slicing_tolerance_label {
            get {
                return ResourceManager.GetString("slicing_tolerance_label", resourceCulture);
            }
        }
        
        internal static string smooth_spiralized_contours_desc {
            get {
                return ResourceManager.GetString("smooth_spiralized_contours_desc", resourceCulture);
            }
        }
        
        internal static string smooth_spiralized_contours_label {
            get {
                return ResourceManager.GetString("smooth_spiralized_contours_label", resourceCulture);
            }
        }
        
        internal static string spaghetti_flow_desc {
            get {
                return ResourceManager.GetString("spaghetti_flow_desc", resourceCulture);
            }
        }
        
        internal static string spaghetti_flow_label {
            get {
                return ResourceManager.GetString("spaghetti_flow_label", resourceCulture);
            }
        }
        
        internal static string spaghetti_infill_enabled_desc {
            get {
                return ResourceManager.GetString("spaghetti_infill_enabled_desc", resourceCulture);
            }
        }
        
        internal static string spaghetti_infill_enabled_label {
            get {
                return ResourceManager.GetString("spaghetti_infill_enabled_label", resourceCulture);
            }
        }
        
        internal static string spaghetti_infill_extra_volume_desc {
            get {
                return ResourceManager.GetString("spaghetti_infill_extra_volume_desc", resourceCulture);
            }
        }
        
        internal static string spaghetti_infill_extra_volume_label {
            get {
                return ResourceManager.GetString("spaghetti_infill_extra_volume_label", resourceCulture);
            }
        }
        
        internal static string spaghetti_infill_stepped_desc {
            get {
                return ResourceManager.GetString("spaghetti_infill_stepped_desc", resourceCulture);
            }
        }
        
        internal static string spaghetti_infill_stepped_label {
            get {
                return ResourceManager.GetString("spaghetti_infill_stepped_label", resourceCulture);
            }
        }
        
        internal static string spaghetti_inset_desc {
            get {
                return ResourceManager.GetString("spaghetti_inset_desc", resourceCulture);
            }
        }
        
        internal static string spaghetti_inset_label {
            get {
                return ResourceManager.GetString("spaghetti_inset_label", resourceCulture);
            }
        }
        
        internal static string spaghetti_max_height_desc {
            get {
                return ResourceManager.GetString("spaghetti_max_height_desc", resourceCulture);
            }
        }
        
        internal static string spaghetti_max_height_label {
            get {
                return ResourceManager.GetString("spaghetti_max_height_label", resourceCulture);
            }
        }
        
        internal static string spaghetti_max_infill_angle_desc {
            get {
                return ResourceManager.GetString("spaghetti_max_infill_angle_desc", resourceCulture);
            }
        }
        
        internal static string spaghetti_max_infill_angle_label {
            get {
                return ResourceManager.GetString("spaghetti_max_infill_angle_label", resourceCulture);
            }
        }
        
        internal static string speed_desc {
            get {
                return ResourceManager.GetString("speed_desc", resourceCulture);
            }
        }
        
        internal static string speed_equalize_flow_enabled_desc {
            get {
                return ResourceManager.GetString("speed_equalize_flow_enabled_desc", resourceCulture);
            }
        }
        
        internal static string speed_equalize_flow_enabled_label {
            get {
                return ResourceManager.GetString("speed_equalize_flow_enabled_label", resourceCulture);
            }
        }
        
        internal static string speed_equalize_flow_max_desc {
            get {
                return ResourceManager.GetString("speed_equalize_flow_max_desc", resourceCulture);
            }
        }
        
        internal static string speed_equalize_flow_max_label {
            get {
                return ResourceManager.GetString("speed_equalize_flow_max_label", resourceCulture);
            }
        }
        
        internal static string speed_infill_desc {
            get {
                return ResourceManager.GetString("speed_infill_desc", resourceCulture);
            }
        }
        
        internal static string speed_infill_label {
            get {
                return ResourceManager.GetString("speed_infill_label", resourceCulture);
            }
        }
        
        internal static string speed_ironing_desc {
            get {
                return ResourceManager.GetString("speed_ironing_desc", resourceCulture);
            }
        }
        
        internal static string speed_ironing_label {
            get {
                return ResourceManager.GetString("speed_ironing_label", resourceCulture);
            }
        }
        
        internal static string speed_label {
            get {
                return ResourceManager.GetString("speed_label", resourceCulture);
            }
        }
        
        internal static string speed_layer_0_desc {
            get {
                return ResourceManager.GetString("speed_layer_0_desc", resourceCulture);
            }
        }
        
        internal static string speed_layer_0_label {
            get {
                return ResourceManager.GetString("speed_layer_0_label", resourceCulture);
            }
        }
        
        internal static string speed_prime_tower_desc {
            get {
                return ResourceManager.GetString("speed_prime_tower_desc", resourceCulture);
            }
        }
        
        internal static string speed_prime_tower_label {
            get {
                return ResourceManager.GetString("speed_prime_tower_label", resourceCulture);
            }
        }
        
        internal static string speed_print_desc {
            get {
                return ResourceManager.GetString("speed_print_desc", resourceCulture);
            }
        }
        
        internal static string speed_print_label {
            get {
                return ResourceManager.GetString("speed_print_label", resourceCulture);
            }
        }
        
        internal static string speed_print_layer_0_desc {
            get {
                return ResourceManager.GetString("speed_print_layer_0_desc", resourceCulture);
            }
        }
        
        internal static string speed_print_layer_0_label {
            get {
                return ResourceManager.GetString("speed_print_layer_0_label", resourceCulture);
            }
        }
        
        internal static string speed_roofing_desc {
            get {
                return ResourceManager.GetString("speed_roofing_desc", resourceCulture);
            }
        }
        
        internal static string speed_roofing_label {
            get {
                return ResourceManager.GetString("speed_roofing_label", resourceCulture);
            }
        }
        
        internal static string speed_slowdown_layers_desc {
            get {
                return ResourceManager.GetString("speed_slowdown_layers_desc", resourceCulture);
            }
        }
        
        internal static string speed_slowdown_layers_label {
            get {
                return ResourceManager.GetString("speed_slowdown_layers_label", resourceCulture);
            }
        }
        
        internal static string speed_support_bottom_desc {
            get {
                return ResourceManager.GetString("speed_support_bottom_desc", resourceCulture);
            }
        }
        
        internal static string speed_support_bottom_label {
            get {
                return ResourceManager.GetString("speed_support_bottom_label", resourceCulture);
            }
        }
        
        internal static string speed_support_desc {
            get {
                return ResourceManager.GetString("speed_support_desc", resourceCulture);
            }
        }
        
        internal static string speed_support_infill_desc {
            get {
                return ResourceManager.GetString("speed_support_infill_desc", resourceCulture);
            }
        }
        
        internal static string speed_support_infill_label {
            get {
                return ResourceManager.GetString("speed_support_infill_label", resourceCulture);
            }
        }
        
        internal static string speed_support_interface_desc {
            get {
                return ResourceManager.GetString("speed_support_interface_desc", resourceCulture);
            }
        }
        
        internal static string speed_support_interface_label {
            get {
                return ResourceManager.GetString("speed_support_interface_label", resourceCulture);
            }
        }
        
        internal static string speed_support_label {
            get {
                return ResourceManager.GetString("speed_support_label", resourceCulture);
            }
        }
        
        internal static string speed_support_roof_desc {
            get {
                return ResourceManager.GetString("speed_support_roof_desc", resourceCulture);
            }
        }
        
        internal static string speed_support_roof_label {
            get {
                return ResourceManager.GetString("speed_support_roof_label", resourceCulture);
            }
        }
        
        internal static string speed_topbottom_desc {
            get {
                return ResourceManager.GetString("speed_topbottom_desc", resourceCulture);
            }
        }
        
        internal static string speed_topbottom_label {
            get {
                return ResourceManager.GetString("speed_topbottom_label", resourceCulture);
            }
        }
        
        internal static string speed_travel_desc {
            get {
                return ResourceManager.GetString("speed_travel_desc", resourceCulture);
            }
        }
        
        internal static string speed_travel_label {
            get {
                return ResourceManager.GetString("speed_travel_label", resourceCulture);
            }
        }
        
        internal static string speed_travel_layer_0_desc {
            get {
                return ResourceManager.GetString("speed_travel_layer_0_desc", resourceCulture);
            }
        }
        
        internal static string speed_travel_layer_0_label {
            get {
                return ResourceManager.GetString("speed_travel_layer_0_label", resourceCulture);
            }
        }
        
        internal static string Speed_txtPrint_2 {
            get {
                return ResourceManager.GetString("Speed_txtPrint_2", resourceCulture);
            }
        }
        
        internal static string Speed_txtTravel_2 {
            get {
                return ResourceManager.GetString("Speed_txtTravel_2", resourceCulture);
            }
        }
        
        internal static string speed_wall_0_desc {
            get {
                return ResourceManager.GetString("speed_wall_0_desc", resourceCulture);
            }
        }
        
        internal static string speed_wall_0_label {
            get {
                return ResourceManager.GetString("speed_wall_0_label", resourceCulture);
            }
        }
        
        internal static string speed_wall_0X_desc {
            get {
                return ResourceManager.GetString("speed_wall_0X_desc", resourceCulture);
            }
        }
        
        internal static string speed_wall_0X_label {
            get {
                return ResourceManager.GetString("speed_wall_0X_label", resourceCulture);
            }
        }
        
        internal static string speed_wall_desc {
            get {
                return ResourceManager.GetString("speed_wall_desc", resourceCulture);
            }
        }
        
        internal static string speed_wall_label {
            get {
                return ResourceManager.GetString("speed_wall_label", resourceCulture);
            }
        }
        
        internal static string speed_wall_x_desc {
            get {
                return ResourceManager.GetString("speed_wall_x_desc", resourceCulture);
            }
        }
        
        internal static string speed_wall_x_label {
            get {
                return ResourceManager.GetString("speed_wall_x_label", resourceCulture);
            }
        }
        
        internal static string start_layers_at_same_position_desc {
            get {
                return ResourceManager.GetString("start_layers_at_same_position_desc", resourceCulture);
            }
        }
        
        internal static string start_layers_at_same_position_label {
            get {
                return ResourceManager.GetString("start_layers_at_same_position_label", resourceCulture);
            }
        }
        
        internal static string STATE_CONNECTED {
            get {
                return ResourceManager.GetString("STATE_CONNECTED", resourceCulture);
            }
        }
        
        internal static string STATE_DISCONNECTED {
            get {
                return ResourceManager.GetString("STATE_DISCONNECTED", resourceCulture);
            }
        }
        
        internal static string string_basic_print_setting {
            get {
                return ResourceManager.GetString("string_basic_print_setting", resourceCulture);
            }
        }
        
        internal static string string_entered_invalid_value {
            get {
                return ResourceManager.GetString("string_entered_invalid_value", resourceCulture);
            }
        }
        
        internal static string string_expert_print_setting {
            get {
                return ResourceManager.GetString("string_expert_print_setting", resourceCulture);
            }
        }
        
        internal static string sub_div_rad_add_desc {
            get {
                return ResourceManager.GetString("sub_div_rad_add_desc", resourceCulture);
            }
        }
        
        internal static string sub_div_rad_add_label {
            get {
                return ResourceManager.GetString("sub_div_rad_add_label", resourceCulture);
            }
        }
        
        internal static string support_angle_desc {
            get {
                return ResourceManager.GetString("support_angle_desc", resourceCulture);
            }
        }
        
        internal static string support_angle_label {
            get {
                return ResourceManager.GetString("support_angle_label", resourceCulture);
            }
        }
        
        internal static string support_bottom_density_desc {
            get {
                return ResourceManager.GetString("support_bottom_density_desc", resourceCulture);
            }
        }
        
        internal static string support_bottom_density_label {
            get {
                return ResourceManager.GetString("support_bottom_density_label", resourceCulture);
            }
        }
        
        internal static string support_bottom_distance_desc {
            get {
                return ResourceManager.GetString("support_bottom_distance_desc", resourceCulture);
            }
        }
        
        internal static string support_bottom_distance_label {
            get {
                return ResourceManager.GetString("support_bottom_distance_label", resourceCulture);
            }
        }
    }
}
