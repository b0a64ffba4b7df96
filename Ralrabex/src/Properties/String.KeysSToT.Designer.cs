namespace Ralrabex.Properties {
    using System;
    
    
    internal partial class String {
        
        internal static string support_bottom_enable_desc {
            get {
                return ResourceManager.GetString("support_bottom_enable_desc", resourceCulture);
            }
        }
        
        internal static string support_bottom_enable_label {
            get {
                return ResourceManager.GetString("support_bottom_enable_label", resourceCulture);
            }
        }
        
        internal static string support_bottom_extruder_nr_desc {
            get {
                return ResourceManager.GetString("support_bottom_extruder_nr_desc", resourceCulture);
            }
        }
        
        internal static string support_bottom_extruder_nr_label {
            get {
                return ResourceManager.GetString("support_bottom_extruder_nr_label", resourceCulture);
            }
        }
        
        internal static string support_bottom_height_desc {
            get {
                return ResourceManager.GetString("support_bottom_height_desc", resourceCulture);
            }
        }
        
        internal static string support_bottom_height_label {
            get {
                return ResourceManager.GetString("support_bottom_height_label", resourceCulture);
            }
        }
        
        internal static string support_bottom_line_distance_desc {
            get {
                return ResourceManager.GetString("support_bottom_line_distance_desc", resourceCulture);
            }
        }
        
        internal static string support_bottom_line_distance_label {
            get {
                return ResourceManager.GetString("support_bottom_line_distance_label", resourceCulture);
            }
        }
        
        internal static string support_bottom_line_width_desc {
            get {
                return ResourceManager.GetString("support_bottom_line_width_desc", resourceCulture);
            }
        }
        
        internal static string support_bottom_line_width_label {
            get {
                return ResourceManager.GetString("support_bottom_line_width_label", resourceCulture);
            }
        }
        
        internal static string support_bottom_pattern_desc {
            get {
                return ResourceManager.GetString("support_bottom_pattern_desc", resourceCulture);
            }
        }
        
        internal static string support_bottom_pattern_label {
            get {
                return ResourceManager.GetString("support_bottom_pattern_label", resourceCulture);
            }
        }
        
        internal static string support_bottom_stair_step_height_desc {
            get {
                return ResourceManager.GetString("support_bottom_stair_step_height_desc", resourceCulture);
            }
        }
        
        internal static string support_bottom_stair_step_height_label {
            get {
                return ResourceManager.GetString("support_bottom_stair_step_height_label", resourceCulture);
            }
        }
        
        internal static string support_bottom_stair_step_width_desc {
            get {
                return ResourceManager.GetString("support_bottom_stair_step_width_desc", resourceCulture);
            }
        }
        
        internal static string support_bottom_stair_step_width_label {
            get {
                return ResourceManager.GetString("support_bottom_stair_step_width_label", resourceCulture);
            }
        }
        
        internal static string Support_chkUse {
            get {
                return ResourceManager.GetString("Support_chkUse", resourceCulture);
            }
        }
        
        internal static string Support_chkUse_2 {
            get {
                return ResourceManager.GetString("Support_chkUse_2", resourceCulture);
            }
        }
        
        internal static string Support_chkUseLayer {
            get {
                return ResourceManager.GetString("Support_chkUseLayer", resourceCulture);
            }
        }
        
        internal static string Support_cmbStructure {
            get {
                return ResourceManager.GetString("Support_cmbStructure", resourceCulture);
            }
        }
        
        internal static string Support_cmbStructure_3 {
            get {
                return ResourceManager.GetString("Support_cmbStructure_3", resourceCulture);
            }
        }
        
        internal static string Support_cmbStructure_ConnectLine {
            get {
                return ResourceManager.GetString("Support_cmbStructure_ConnectLine", resourceCulture);
            }
        }
        
        internal static string Support_cmbStructure_Grid {
            get {
                return ResourceManager.GetString("Support_cmbStructure_Grid", resourceCulture);
            }
        }
        
        internal static string Support_cmbStructure_Line {
            get {
                return ResourceManager.GetString("Support_cmbStructure_Line", resourceCulture);
            }
        }
        
        internal static string Support_cmbType {
            get {
                return ResourceManager.GetString("Support_cmbType", resourceCulture);
            }
        }
        
        internal static string Support_cmbType_2 {
            get {
                return ResourceManager.GetString("Support_cmbType_2", resourceCulture);
            }
        }
        
        internal static string Support_cmbType_Everywhere {
            get {
                return ResourceManager.GetString("Support_cmbType_Everywhere", resourceCulture);
            }
        }
        
        internal static string Support_cmbType_Touchplate {
            get {
                return ResourceManager.GetString("Support_cmbType_Touchplate", resourceCulture);
            }
        }
        
        internal static string support_conical_angle_desc {
            get {
                return ResourceManager.GetString("support_conical_angle_desc", resourceCulture);
            }
        }
        
        internal static string support_conical_angle_label {
            get {
                return ResourceManager.GetString("support_conical_angle_label", resourceCulture);
            }
        }
        
        internal static string support_conical_enabled_desc {
            get {
                return ResourceManager.GetString("support_conical_enabled_desc", resourceCulture);
            }
        }
        
        internal static string support_conical_enabled_label {
            get {
                return ResourceManager.GetString("support_conical_enabled_label", resourceCulture);
            }
        }
        
        internal static string support_conical_min_width_desc {
            get {
                return ResourceManager.GetString("support_conical_min_width_desc", resourceCulture);
            }
        }
        
        internal static string support_conical_min_width_label {
            get {
                return ResourceManager.GetString("support_conical_min_width_label", resourceCulture);
            }
        }
        
        internal static string support_connect_zigzags_desc {
            get {
                return ResourceManager.GetString("support_connect_zigzags_desc", resourceCulture);
            }
        }
        
        internal static string support_connect_zigzags_label {
            get {
                return ResourceManager.GetString("support_connect_zigzags_label", resourceCulture);
            }
        }
        
        internal static string support_desc {
            get {
                return ResourceManager.GetString("support_desc", resourceCulture);
            }
        }
        
        internal static string SUPPORT_EDITOR_CLEAR {
            get {
                return ResourceManager.GetString("SUPPORT_EDITOR_CLEAR", resourceCulture);
            }
        }
        
        internal static string SUPPORT_EDITOR_EDIT {
            get {
                return ResourceManager.GetString("SUPPORT_EDITOR_EDIT", resourceCulture);
            }
        }
        
        internal static string SUPPORT_EDITOR_GENERATE {
            get {
                return ResourceManager.GetString("SUPPORT_EDITOR_GENERATE", resourceCulture);
            }
        }
        
        internal static string SUPPORT_EDITOR_MAKE {
            get {
                return ResourceManager.GetString("SUPPORT_EDITOR_MAKE", resourceCulture);
            }
        }
        
        internal static string SUPPORT_EDITOR_SETTING {
            get {
                return ResourceManager.GetString("SUPPORT_EDITOR_SETTING", resourceCulture);
            }
        }
        
        internal static string SUPPORT_EDITOR_SPHERE {
            get {
                return ResourceManager.GetString("SUPPORT_EDITOR_SPHERE", resourceCulture);
            }
        }
        
        internal static string SUPPORT_EDITOR_STEP1 {
            get {
                return ResourceManager.GetString("SUPPORT_EDITOR_STEP1", resourceCulture);
            }
        }
        
        internal static string SUPPORT_EDITOR_STEP2 {
            get {
                return ResourceManager.GetString("SUPPORT_EDITOR_STEP2", resourceCulture);
            }
        }
        
        internal static string SUPPORT_EDITOR_SUPPORT {
            get {
                return ResourceManager.GetString("SUPPORT_EDITOR_SUPPORT", resourceCulture);
            }
        }
        
        internal static string SUPPORT_EDITOR_TYPE {
            get {
                return ResourceManager.GetString("SUPPORT_EDITOR_TYPE", resourceCulture);
            }
        }
        
        internal static string support_enable_desc {
            get {
                return ResourceManager.GetString("support_enable_desc", resourceCulture);
            }
        }
        
        internal static string support_enable_label {
            get {
                return ResourceManager.GetString("support_enable_label", resourceCulture);
            }
        }
        
        internal static string support_extruder_nr_desc {
            get {
                return ResourceManager.GetString("support_extruder_nr_desc", resourceCulture);
            }
        }
        
        internal static string support_extruder_nr_label {
            get {
                return ResourceManager.GetString("support_extruder_nr_label", resourceCulture);
            }
        }
        
        internal static string support_extruder_nr_layer_0_desc {
            get {
                return ResourceManager.GetString("support_extruder_nr_layer_0_desc", resourceCulture);
            }
        }
        
        internal static string support_extruder_nr_layer_0_label {
            get {
                return ResourceManager.GetString("support_extruder_nr_layer_0_label", resourceCulture);
            }
        }
        
        internal static string support_fan_enable_desc {
            get {
                return ResourceManager.GetString("support_fan_enable_desc", resourceCulture);
            }
        }
        
        internal static string support_fan_enable_label {
            get {
                return ResourceManager.GetString("support_fan_enable_label", resourceCulture);
            }
        }
        
        internal static string support_infill_angle_desc {
            get {
                return ResourceManager.GetString("support_infill_angle_desc", resourceCulture);
            }
        }
        
        internal static string support_infill_angle_label {
            get {
                return ResourceManager.GetString("support_infill_angle_label", resourceCulture);
            }
        }
        
        internal static string support_infill_extruder_nr_desc {
            get {
                return ResourceManager.GetString("support_infill_extruder_nr_desc", resourceCulture);
            }
        }
        
        internal static string support_infill_extruder_nr_label {
            get {
                return ResourceManager.GetString("support_infill_extruder_nr_label", resourceCulture);
            }
        }
        
        internal static string support_infill_rate_desc {
            get {
                return ResourceManager.GetString("support_infill_rate_desc", resourceCulture);
            }
        }
        
        internal static string support_infill_rate_label {
            get {
                return ResourceManager.GetString("support_infill_rate_label", resourceCulture);
            }
        }
        
        internal static string support_infill_sparse_thickness_desc {
            get {
                return ResourceManager.GetString("support_infill_sparse_thickness_desc", resourceCulture);
            }
        }
        
        internal static string support_infill_sparse_thickness_label {
            get {
                return ResourceManager.GetString("support_infill_sparse_thickness_label", resourceCulture);
            }
        }
        
        internal static string support_initial_layer_line_distance_desc {
            get {
                return ResourceManager.GetString("support_initial_layer_line_distance_desc", resourceCulture);
            }
        }
        
        internal static string support_initial_layer_line_distance_label {
            get {
                return ResourceManager.GetString("support_initial_layer_line_distance_label", resourceCulture);
            }
        }
        
        internal static string support_interface_density_desc {
            get {
                return ResourceManager.GetString("support_interface_density_desc", resourceCulture);
            }
        }
        
        internal static string support_interface_density_label {
            get {
                return ResourceManager.GetString("support_interface_density_label", resourceCulture);
            }
        }
        
        internal static string support_interface_enable_desc {
            get {
                return ResourceManager.GetString("support_interface_enable_desc", resourceCulture);
            }
        }
        
        internal static string support_interface_enable_label {
            get {
                return ResourceManager.GetString("support_interface_enable_label", resourceCulture);
            }
        }
        
        internal static string support_interface_extruder_nr_desc {
            get {
                return ResourceManager.GetString("support_interface_extruder_nr_desc", resourceCulture);
            }
        }
        
        internal static string support_interface_extruder_nr_label {
            get {
                return ResourceManager.GetString("support_interface_extruder_nr_label", resourceCulture);
            }
        }
        
        internal static string support_interface_height_desc {
            get {
                return ResourceManager.GetString("support_interface_height_desc", resourceCulture);
            }
        }
        
        internal static string support_interface_height_label {
            get {
                return ResourceManager.GetString("support_interface_height_label", resourceCulture);
            }
        }
        
        internal static string support_interface_line_width_desc {
            get {
                return ResourceManager.GetString("support_interface_line_width_desc", resourceCulture);
            }
        }
        
        internal static string support_interface_line_width_label {
            get {
                return ResourceManager.GetString("support_interface_line_width_label", resourceCulture);
            }
        }
        
        internal static string support_interface_pattern_desc {
            get {
                return ResourceManager.GetString("support_interface_pattern_desc", resourceCulture);
            }
        }
        
        internal static string support_interface_pattern_label {
            get {
                return ResourceManager.GetString("support_interface_pattern_label", resourceCulture);
            }
        }
        
        internal static string support_interface_skip_height_desc {
            get {
                return ResourceManager.GetString("support_interface_skip_height_desc", resourceCulture);
            }
        }
        
        internal static string support_interface_skip_height_label {
            get {
                return ResourceManager.GetString("support_interface_skip_height_label", resourceCulture);
            }
        }
        
        internal static string support_join_distance_desc {
            get {
                return ResourceManager.GetString("support_join_distance_desc", resourceCulture);
            }
        }
        
        internal static string support_join_distance_label {
            get {
                return ResourceManager.GetString("support_join_distance_label", resourceCulture);
            }
        }
        
        internal static string support_label {
            get {
                return ResourceManager.GetString("support_label", resourceCulture);
            }
        }
        
        internal static string support_line_distance_desc {
            get {
                return ResourceManager.GetString("support_line_distance_desc", resourceCulture);
            }
        }
        
        internal static string support_line_distance_label {
            get {
                return ResourceManager.GetString("support_line_distance_label", resourceCulture);
            }
        }
        
        internal static string support_line_width_desc {
            get {
                return ResourceManager.GetString("support_line_width_desc", resourceCulture);
            }
        }
        
        internal static string support_line_width_label {
            get {
                return ResourceManager.GetString("support_line_width_label", resourceCulture);
            }
        }
        
        internal static string support_mesh_desc {
            get {
                return ResourceManager.GetString("support_mesh_desc", resourceCulture);
            }
        }
        
        internal static string support_mesh_drop_down_desc {
            get {
                return ResourceManager.GetString("support_mesh_drop_down_desc", resourceCulture);
            }
        }
        
        internal static string support_mesh_drop_down_label {
            get {
                return ResourceManager.GetString("support_mesh_drop_down_label", resourceCulture);
            }
        }
        
        internal static string support_mesh_label {
            get {
                return ResourceManager.GetString("support_mesh_label", resourceCulture);
            }
        }
        
        internal static string support_minimal_diameter_desc {
            get {
                return ResourceManager.GetString("support_minimal_diameter_desc", resourceCulture);
            }
        }
        
        internal static string support_minimal_diameter_label {
            get {
                return ResourceManager.GetString("support_minimal_diameter_label", resourceCulture);
            }
        }
        
        internal static string support_offset_desc {
            get {
                return ResourceManager.GetString("support_offset_desc", resourceCulture);
            }
        }
        
        internal static string support_offset_label {
            get {
                return ResourceManager.GetString("support_offset_label", resourceCulture);
            }
        }
        
        internal static string support_pattern_desc {
            get {
                return ResourceManager.GetString("support_pattern_desc", resourceCulture);
            }
        }
        
        internal static string support_pattern_label {
            get {
                return ResourceManager.GetString("support_pattern_label", resourceCulture);
            }
        }
        
        internal static string support_roof_density_desc {
            get {
                return ResourceManager.GetString("support_roof_density_desc", resourceCulture);
            }
        }
        
        internal static string support_roof_density_label {
            get {
                return ResourceManager.GetString("support_roof_density_label", resourceCulture);
            }
        }
        
        internal static string support_roof_enable_desc {
            get {
                return ResourceManager.GetString("support_roof_enable_desc", resourceCulture);
            }
        }
        
        internal static string support_roof_enable_label {
            get {
                return ResourceManager.GetString("support_roof_enable_label", resourceCulture);
            }
        }
        
        internal static string support_roof_extruder_nr_desc {
            get {
                return ResourceManager.GetString("support_roof_extruder_nr_desc", resourceCulture);
            }
        }
        
        internal static string support_roof_extruder_nr_label {
            get {
                return ResourceManager.GetString("support_roof_extruder_nr_label", resourceCulture);
            }
        }
        
        internal static string support_roof_height_desc {
            get {
                return ResourceManager.GetString("support_roof_height_desc", resourceCulture);
            }
        }
        
        internal static string support_roof_height_label {
            get {
                return ResourceManager.GetString("support_roof_height_label", resourceCulture);
            }
        }
        
        internal static string support_roof_line_distance_desc {
            get {
                return ResourceManager.GetString("support_roof_line_distance_desc", resourceCulture);
            }
        }
        
        internal static string support_roof_line_distance_label {
            get {
                return ResourceManager.GetString("support_roof_line_distance_label", resourceCulture);
            }
        }
        
        internal static string support_roof_line_width_desc {
            get {
                return ResourceManager.GetString("support_roof_line_width_desc", resourceCulture);
            }
        }
        
        internal static string support_roof_line_width_label {
            get {
                return ResourceManager.GetString("support_roof_line_width_label", resourceCulture);
            }
        }
        
        internal static string support_roof_pattern_desc {
            get {
                return ResourceManager.GetString("support_roof_pattern_desc", resourceCulture);
            }
        }
        
        internal static string support_roof_pattern_label {
            get {
                return ResourceManager.GetString("support_roof_pattern_label", resourceCulture);
            }
        }
        
        internal static string support_skip_some_zags_desc {
            get {
                return ResourceManager.GetString("support_skip_some_zags_desc", resourceCulture);
            }
        }
        
        internal static string support_skip_some_zags_label {
            get {
                return ResourceManager.GetString("support_skip_some_zags_label", resourceCulture);
            }
        }
        
        internal static string support_skip_zag_per_mm_desc {
            get {
                return ResourceManager.GetString("support_skip_zag_per_mm_desc", resourceCulture);
            }
        }
        
        internal static string support_skip_zag_per_mm_label {
            get {
                return ResourceManager.GetString("support_skip_zag_per_mm_label", resourceCulture);
            }
        }
        
        internal static string support_supported_skin_fan_speed_desc {
            get {
                return ResourceManager.GetString("support_supported_skin_fan_speed_desc", resourceCulture);
            }
        }
        
        internal static string support_supported_skin_fan_speed_label {
            get {
                return ResourceManager.GetString("support_supported_skin_fan_speed_label", resourceCulture);
            }
        }
        
        internal static string support_top_distance_desc {
            get {
                return ResourceManager.GetString("support_top_distance_desc", resourceCulture);
            }
        }
        
        internal static string support_top_distance_label {
            get {
                return ResourceManager.GetString("support_top_distance_label", resourceCulture);
            }
        }
        
        internal static string support_tower_diameter_desc {
            get {
                return ResourceManager.GetString("support_tower_diameter_desc", resourceCulture);
            }
        }
        
        internal static string support_tower_diameter_label {
            get {
                return ResourceManager.GetString("support_tower_diameter_label", resourceCulture);
            }
        }
        
        internal static string support_tower_roof_angle_desc {
            get {
                return ResourceManager.GetString("support_tower_roof_angle_desc", resourceCulture);
            }
        }
        
        internal static string support_tower_roof_angle_label {
            get {
                return ResourceManager.GetString("support_tower_roof_angle_label", resourceCulture);
            }
        }
        
        internal static string support_tree_angle_label {
            get {
                return ResourceManager.GetString("support_tree_angle_label", resourceCulture);
            }
        }
        
        internal static string support_tree_branch_diameter_angle_label {
            get {
                return ResourceManager.GetString("support_tree_branch_diameter_angle_label", resourceCulture);
            }
        }
        
        internal static string support_tree_branch_diameter_label {
            get {
                return ResourceManager.GetString("support_tree_branch_diameter_label", resourceCulture);
            }
        }
        
        internal static string support_tree_branch_distance_label {
            get {
                return ResourceManager.GetString("support_tree_branch_distance_label", resourceCulture);
            }
        }
        
        internal static string support_tree_collision_resolution_label {
            get {
                return ResourceManager.GetString("support_tree_collision_resolution_label", resourceCulture);
            }
        }
        
        internal static string support_tree_enable_desc {
            get {
                return ResourceManager.GetString("support_tree_enable_desc", resourceCulture);
            }
        }

        internal static string support_tree_enable_label {
            get {
                return ResourceManager.GetString("support_tree_enable_label", resourceCulture);
            }
        }
        
        internal static string support_tree_wall_count_label {
            get {
                return ResourceManager.GetString("support_tree_wall_count_label", resourceCulture);
            }
        }
        
        internal static string support_tree_wall_thickness_label {
            get {
                return ResourceManager.GetString("support_tree_wall_thickness_label", resourceCulture);
            }
        }
        
        internal static string support_type_desc {
            get {
                return ResourceManager.GetString("support_type_desc", resourceCulture);
            }
        }
        
        internal static string support_type_label {
            get {
                return ResourceManager.GetString("support_type_label", resourceCulture);
            }
        }
        
        internal static string support_use_towers_desc {
            get {
                return ResourceManager.GetString("support_use_towers_desc", resourceCulture);
            }
        }
        
        internal static string support_use_towers_label {
            get {
                return ResourceManager.GetString("support_use_towers_label", resourceCulture);
            }
        }
        
        internal static string support_wall_count_desc {
            get {
                return ResourceManager.GetString("support_wall_count_desc", resourceCulture);
            }
        }
        
        internal static string support_wall_count_label {
            get {
                return ResourceManager.GetString("support_wall_count_label", resourceCulture);
            }
        }
        
        internal static string support_xy_distance_desc {
            get {
                return ResourceManager.GetString("support_xy_distance_desc", resourceCulture);
            }
        }
        
        internal static string support_xy_distance_label {
            get {
                return ResourceManager.GetString("support_xy_distance_label", resourceCulture);
            }
        }
        
        internal static string support_xy_distance_overhang_desc {
            get {
                return ResourceManager.GetString("support_xy_distance_overhang_desc", resourceCulture);
            }
        }
        
        internal static string support_xy_distance_overhang_label {
            get {
                return ResourceManager.GetString("support_xy_distance_overhang_label", resourceCulture);
            }
        }
        
        internal static string support_xy_overrides_z_desc {
            get {
                return ResourceManager.GetString("support_xy_overrides_z_desc", resourceCulture);
            }
        }
        
        internal static string support_xy_overrides_z_label {
            get {
                return ResourceManager.GetString("support_xy_overrides_z_label", resourceCulture);
            }
        }

        internal static string support_z_distance_desc {
            get {
                return ResourceManager.GetString("support_z_distance_desc", resourceCulture);
            }
        }
        
        internal static string support_z_distance_label {
            get {
                return ResourceManager.GetString("support_z_distance_label", resourceCulture);
            }
        }
        
        internal static string support_zag_skip_count_desc {
            get {
                return ResourceManager.GetString("support_zag_skip_count_desc", resourceCulture);
            }
        }
        
        internal static string support_zag_skip_count_label {
            get {
                return ResourceManager.GetString("support_zag_skip_count_label", resourceCulture);
            }
        }
        
        internal static string switch_extruder_prime_speed_desc {
            get {
                return ResourceManager.GetString("switch_extruder_prime_speed_desc", resourceCulture);
            }
        }
        
        internal static string switch_extruder_prime_speed_label {
            get {
                return ResourceManager.GetString("switch_extruder_prime_speed_label", resourceCulture);
            }
        }
        
        internal static string switch_extruder_retraction_amount_desc {
            get {
                return ResourceManager.GetString("switch_extruder_retraction_amount_desc", resourceCulture);
            }
        }
        
        internal static string switch_extruder_retraction_amount_label {
            get {
                return ResourceManager.GetString("switch_extruder_retraction_amount_label", resourceCulture);
            }
        }
        
        internal static string switch_extruder_retraction_speed_desc {
            get {
                return ResourceManager.GetString("switch_extruder_retraction_speed_desc", resourceCulture);
            }
        }
        
        internal static string switch_extruder_retraction_speed_label {
            get {
                return ResourceManager.GetString("switch_extruder_retraction_speed_label", resourceCulture);
            }
        }
        
        internal static string switch_extruder_retraction_speeds_desc {
            get {
                return ResourceManager.GetString("switch_extruder_retraction_speeds_desc", resourceCulture);
            }
        }
        
        internal static string switch_extruder_retraction_speeds_label {
            get {
                return ResourceManager.GetString("switch_extruder_retraction_speeds_label", resourceCulture);
            }
        }
        
        internal static string tabBasic {
            get {
                return ResourceManager.GetString("tabBasic", resourceCulture);
            }
        }
        
        internal static string tabExpert {
            get {
                return ResourceManager.GetString("tabExpert", resourceCulture);
            }
        }
        
        internal static string tabMachine {
            get {
                return ResourceManager.GetString("tabMachine", resourceCulture);
            }
        }
        
        internal static string tb_Basic_SupportAngle {
            get {
                return ResourceManager.GetString("tb_Basic_SupportAngle", resourceCulture);
            }
        }
        
        internal static string tb_Expert_BedTemp {
            get {
                return ResourceManager.GetString("tb_Expert_BedTemp", resourceCulture);
            }
        }
        
        internal static string tb_Expert_BottomCount {
            get {
                return ResourceManager.GetString("tb_Expert_BottomCount", resourceCulture);
            }
        }
        
        internal static string tb_Expert_BottomLayerSpeed {
            get {
                return ResourceManager.GetString("tb_Expert_BottomLayerSpeed", resourceCulture);
            }
        }
        
        internal static string tb_Expert_BottomThickness {
            get {
                return ResourceManager.GetString("tb_Expert_BottomThickness", resourceCulture);
            }
        }
        
        internal static string tb_Expert_BrimCount {
            get {
                return ResourceManager.GetString("tb_Expert_BrimCount", resourceCulture);
            }
        }
        
        internal static string tb_Expert_ChamberTemp {
            get {
                return ResourceManager.GetString("tb_Expert_ChamberTemp", resourceCulture);
            }
        }
        
        internal static string tb_Expert_ExtTemp {
            get {
                return ResourceManager.GetString("tb_Expert_ExtTemp", resourceCulture);
            }
        }
        
        internal static string tb_Expert_FanMaxSpeed {
            get {
                return ResourceManager.GetString("tb_Expert_FanMaxSpeed", resourceCulture);
            }
        }
        
        internal static string tb_Expert_FanMinSpeed {
            get {
                return ResourceManager.GetString("tb_Expert_FanMinSpeed", resourceCulture);
            }
        }
        
        internal static string tb_Expert_FanOnHeight {
            get {
                return ResourceManager.GetString("tb_Expert_FanOnHeight", resourceCulture);
            }
        }
        
        internal static string tb_Expert_FilamentFlow {
            get {
                return ResourceManager.GetString("tb_Expert_FilamentFlow", resourceCulture);
            }
        }
        
        internal static string tb_Expert_InfillOverlap {
            get {
                return ResourceManager.GetString("tb_Expert_InfillOverlap", resourceCulture);
            }
        }
        
        internal static string tb_Expert_InfillRate {
            get {
                return ResourceManager.GetString("tb_Expert_InfillRate", resourceCulture);
            }
        }
        
        internal static string tb_Expert_InfillSpeed {
            get {
                return ResourceManager.GetString("tb_Expert_InfillSpeed", resourceCulture);
            }
        }
        
        internal static string tb_Expert_InnerWallSpeed {
            get {
                return ResourceManager.GetString("tb_Expert_InnerWallSpeed", resourceCulture);
            }
        }
        
        internal static string tb_Expert_LayerHeight {
            get {
                return ResourceManager.GetString("tb_Expert_LayerHeight", resourceCulture);
            }
        }
        
        internal static string tb_Expert_MinimumLayerTime {
            get {
                return ResourceManager.GetString("tb_Expert_MinimumLayerTime", resourceCulture);
            }
        }
        
        internal static string tb_Expert_MinLength {
            get {
                return ResourceManager.GetString("tb_Expert_MinLength", resourceCulture);
            }
        }
        
        internal static string tb_Expert_MoveSpeed {
            get {
                return ResourceManager.GetString("tb_Expert_MoveSpeed", resourceCulture);
            }
        }
        
        internal static string tb_Expert_OuterWallSpeed {
            get {
                return ResourceManager.GetString("tb_Expert_OuterWallSpeed", resourceCulture);
            }
        }
        
        internal static string tb_Expert_PrintSpeed {
            get {
                return ResourceManager.GetString("tb_Expert_PrintSpeed", resourceCulture);
            }
        }
        
        internal static string tb_Expert_RaftLineSpace {
            get {
                return ResourceManager.GetString("tb_Expert_RaftLineSpace", resourceCulture);
            }
        }
        
        internal static string tb_Expert_RaftMargin {
            get {
                return ResourceManager.GetString("tb_Expert_RaftMargin", resourceCulture);
            }
        }
        
        internal static string tb_Expert_RaftSpeed {
            get {
                return ResourceManager.GetString("tb_Expert_RaftSpeed", resourceCulture);
            }
        }
        
        internal static string tb_Expert_RetractionAmount {
            get {
                return ResourceManager.GetString("tb_Expert_RetractionAmount", resourceCulture);
            }
        }
        
        internal static string tb_Expert_RetractionMinimumDistance {
            get {
                return ResourceManager.GetString("tb_Expert_RetractionMinimumDistance", resourceCulture);
            }
        }
        
        internal static string tb_Expert_RetractionMinimumExtrusion {
            get {
                return ResourceManager.GetString("tb_Expert_RetractionMinimumExtrusion", resourceCulture);
            }
        }
        
        internal static string tb_Expert_RetractionSpeed {
            get {
                return ResourceManager.GetString("tb_Expert_RetractionSpeed", resourceCulture);
            }
        }
        
        internal static string tb_Expert_RetractionZhop {
            get {
                return ResourceManager.GetString("tb_Expert_RetractionZhop", resourceCulture);
            }
        }
        
        internal static string tb_Expert_SinkObject {
            get {
                return ResourceManager.GetString("tb_Expert_SinkObject", resourceCulture);
            }
        }
        
        internal static string tb_Expert_SkirtDistance {
            get {
                return ResourceManager.GetString("tb_Expert_SkirtDistance", resourceCulture);
            }
        }
        
        internal static string tb_Expert_SkirtLineCount {
            get {
                return ResourceManager.GetString("tb_Expert_SkirtLineCount", resourceCulture);
            }
        }
        
        internal static string tb_Expert_SupportAngle {
            get {
                return ResourceManager.GetString("tb_Expert_SupportAngle", resourceCulture);
            }
        }
        
        internal static string tb_Expert_SupportDistanceXY {
            get {
                return ResourceManager.GetString("tb_Expert_SupportDistanceXY", resourceCulture);
            }
        }
        
        internal static string tb_Expert_SupportDistanceZ {
            get {
                return ResourceManager.GetString("tb_Expert_SupportDistanceZ", resourceCulture);
            }
        }
        
        internal static string tb_Expert_SupportFillRate {
            get {
                return ResourceManager.GetString("tb_Expert_SupportFillRate", resourceCulture);
            }
        }
        
        internal static string tb_Expert_TopCount {
            get {
                return ResourceManager.GetString("tb_Expert_TopCount", resourceCulture);
            }
        }
        
        internal static string tb_Expert_WallThickness {
            get {
                return ResourceManager.GetString("tb_Expert_WallThickness", resourceCulture);
            }
        }
        
        internal static string tbBedDepth {
            get {
                return ResourceManager.GetString("tbBedDepth", resourceCulture);
            }
        }
        
        internal static string tbBedHeight {
            get {
                return ResourceManager.GetString("tbBedHeight", resourceCulture);
            }
        }
        
        internal static string tbBedWidth {
            get {
                return ResourceManager.GetString("tbBedWidth", resourceCulture);
            }
        }
        
        internal static string tbBottomExposureTime {
            get {
                return ResourceManager.GetString("tbBottomExposureTime", resourceCulture);
            }
        }
        
        internal static string tbBottomLayer_TiltStep {
            get {
                return ResourceManager.GetString("tbBottomLayer_TiltStep", resourceCulture);
            }
        }
        
        internal static string tbBottomLayerCount {
            get {
                return ResourceManager.GetString("tbBottomLayerCount", resourceCulture);
            }
        }
        
        internal static string tbBottomLayerZLiftDistance {
            get {
                return ResourceManager.GetString("tbBottomLayerZLiftDistance", resourceCulture);
            }
        }
        
        internal static string tbBottomLayerZLiftSpeed {
            get {
                return ResourceManager.GetString("tbBottomLayerZLiftSpeed", resourceCulture);
            }
        }
        
        internal static string tbBottomThickness {
            get {
                return ResourceManager.GetString("tbBottomThickness", resourceCulture);
            }
        }
        
        internal static string tbDefaultExposureTime {
            get {
                return ResourceManager.GetString("tbDefaultExposureTime", resourceCulture);
            }
        }
        
        internal static string tbFirstLayerUpDistance {
            get {
                return ResourceManager.GetString("tbFirstLayerUpDistance", resourceCulture);
            }
        }
        
        internal static string tbInitialLayerCount {
            get {
                return ResourceManager.GetString("tbInitialLayerCount", resourceCulture);
            }
        }
        
        internal static string tbLayerThickness {
            get {
                return ResourceManager.GetString("tbLayerThickness", resourceCulture);
            }
        }
    }
}
