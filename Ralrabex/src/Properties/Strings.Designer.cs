namespace Ralrabex.Properties {
    internal partial class String {
        internal static string m_CBProperty_BedTemp {
            get {
                return ResourceManager.GetString("m_CBProperty_BedTemp", resourceCulture);
            }
        }
        internal static string m_CBProperty_ExtTemp {
            get {
                return ResourceManager.GetString("m_CBProperty_ExtTemp", resourceCulture);
            }
        }
        internal static string m_CBProperty_FanSpeed {
            get {
                return ResourceManager.GetString("m_CBProperty_FanSpeed", resourceCulture);
            }
        }
        internal static string m_CBProperty_Pause {
            get {
                return ResourceManager.GetString("m_CBProperty_Pause", resourceCulture);
            }
        }
        internal static string m_CheckMirrorCopy {
            get {
                return ResourceManager.GetString("m_CheckMirrorCopy", resourceCulture);
            }
        }
        internal static string m_CheckMirrorCopy_X {
            get {
                return ResourceManager.GetString("m_CheckMirrorCopy_X", resourceCulture);
            }
        }
        internal static string m_CheckMirrorCopy_Y {
            get {
                return ResourceManager.GetString("m_CheckMirrorCopy_Y", resourceCulture);
            }
        }
        internal static string m_CheckMirrorCopy_Z {
            get {
                return ResourceManager.GetString("m_CheckMirrorCopy_Z", resourceCulture);
            }
        }
        internal static string m_chkAlpha {
            get {
                return ResourceManager.GetString("m_chkAlpha", resourceCulture);
            }
        }
        internal static string m_chkBWThreshold {
            get {
                return ResourceManager.GetString("m_chkBWThreshold", resourceCulture);
            }
        }
        internal static string m_chkInvert {
            get {
                return ResourceManager.GetString("m_chkInvert", resourceCulture);
            }
        }
        internal static string m_EnvDeviceTitle {
            get {
                return ResourceManager.GetString("m_EnvDeviceTitle", resourceCulture);
            }
        }
        internal static string m_EnvHistoryTitle {
            get {
                return ResourceManager.GetString("m_EnvHistoryTitle", resourceCulture);
            }
        }
        internal static string m_EnvOutputFile {
            get {
                return ResourceManager.GetString("m_EnvOutputFile", resourceCulture);
            }
        }
        internal static string m_ImageConvert_btnConvert {
            get {
                return ResourceManager.GetString("m_ImageConvert_btnConvert", resourceCulture);
            }
        }
        internal static string m_ImgConvert_btnOpen {
            get {
                return ResourceManager.GetString("m_ImgConvert_btnOpen", resourceCulture);
            }
        }
        internal static string m_lblBedTemp {
            get {
                return ResourceManager.GetString("m_lblBedTemp", resourceCulture);
            }
        }
        internal static string m_lblCompany {
            get {
                return ResourceManager.GetString("m_lblCompany", resourceCulture);
            }
        }
        internal static string m_lblDepartment {
            get {
                return ResourceManager.GetString("m_lblDepartment", resourceCulture);
            }
        }
        internal static string m_lblExpectedCost {
            get {
                return ResourceManager.GetString("m_lblExpectedCost", resourceCulture);
            }
        }
        internal static string m_lblExtTemp {
            get {
                return ResourceManager.GetString("m_lblExtTemp", resourceCulture);
            }
        }
        internal static string m_lblGridUnit {
            get {
                return ResourceManager.GetString("m_lblGridUnit", resourceCulture);
            }
        }
        internal static string m_lblGridUse {
            get {
                return ResourceManager.GetString("m_lblGridUse", resourceCulture);
            }
        }
        internal static string m_lblPerson {
            get {
                return ResourceManager.GetString("m_lblPerson", resourceCulture);
            }
        }
        internal static string m_lblPrintingStatus {
            get {
                return ResourceManager.GetString("m_lblPrintingStatus", resourceCulture);
            }
        }
        internal static string m_lblPrintingStep {
            get {
                return ResourceManager.GetString("m_lblPrintingStep", resourceCulture);
            }
        }
        internal static string m_lblPrintingTime {
            get {
                return ResourceManager.GetString("m_lblPrintingTime", resourceCulture);
            }
        }
        internal static string m_lblProgress {
            get {
                return ResourceManager.GetString("m_lblProgress", resourceCulture);
            }
        }
        internal static string m_lblRemainCount {
            get {
                return ResourceManager.GetString("m_lblRemainCount", resourceCulture);
            }
        }
        internal static string m_lblRetention {
            get {
                return ResourceManager.GetString("m_lblRetention", resourceCulture);
            }
        }
        internal static string m_lblRetentionBehavior {
            get {
                return ResourceManager.GetString("m_lblRetentionBehavior", resourceCulture);
            }
        }
        internal static string m_lblUseBackface {
            get {
                return ResourceManager.GetString("m_lblUseBackface", resourceCulture);
            }
        }
        internal static string machine_acceleration_desc {
            get {
                return ResourceManager.GetString("machine_acceleration_desc", resourceCulture);
            }
        }
        internal static string machine_acceleration_label {
            get {
                return ResourceManager.GetString("machine_acceleration_label", resourceCulture);
            }
        }
        internal static string machine_buildplate_type_label {
            get {
                return ResourceManager.GetString("machine_buildplate_type_label", resourceCulture);
            }
        }
        internal static string machine_center_is_zero_desc {
            get {
                return ResourceManager.GetString("machine_center_is_zero_desc", resourceCulture);
            }
        }
        internal static string machine_center_is_zero_label {
            get {
                return ResourceManager.GetString("machine_center_is_zero_label", resourceCulture);
            }
        }
        internal static string Machine_cmbAccel {
            get {
                return ResourceManager.GetString("Machine_cmbAccel", resourceCulture);
            }
        }
        internal static string Machine_cmbModel {
            get {
                return ResourceManager.GetString("Machine_cmbModel", resourceCulture);
            }
        }
        internal static string machine_depth_desc {
            get {
                return ResourceManager.GetString("machine_depth_desc", resourceCulture);
            }
        }
        internal static string machine_depth_label {
            get {
                return ResourceManager.GetString("machine_depth_label", resourceCulture);
            }
        }
        internal static string machine_disallowed_areas_desc {
            get {
                return ResourceManager.GetString("machine_disallowed_areas_desc", resourceCulture);
            }
        }
        internal static string machine_disallowed_areas_label {
            get {
                return ResourceManager.GetString("machine_disallowed_areas_label", resourceCulture);
            }
        }
        internal static string machine_end_gcode_desc {
            get {
                return ResourceManager.GetString("machine_end_gcode_desc", resourceCulture);
            }
        }
        internal static string machine_end_gcode_label {
            get {
                return ResourceManager.GetString("machine_end_gcode_label", resourceCulture);
            }
        }
        internal static string machine_endstop_positive_direction_x_label {
            get {
                return ResourceManager.GetString("machine_endstop_positive_direction_x_label", resourceCulture);
            }
        }
        internal static string machine_endstop_positive_direction_y_label {
            get {
                return ResourceManager.GetString("machine_endstop_positive_direction_y_label", resourceCulture);
            }
        }
        internal static string machine_endstop_positive_direction_z_label {
            get {
                return ResourceManager.GetString("machine_endstop_positive_direction_z_label", resourceCulture);
            }
        }
        internal static string machine_extruder_count_desc {
            get {
                return ResourceManager.GetString("machine_extruder_count_desc", resourceCulture);
            }
        }
        internal static string machine_extruder_count_label {
            get {
                return ResourceManager.GetString("machine_extruder_count_label", resourceCulture);
            }
        }
        internal static string machine_feeder_wheel_diameter_label {
            get {
                return ResourceManager.GetString("machine_feeder_wheel_diameter_label", resourceCulture);
            }
        }
        internal static string machine_filament_park_distance_desc {
            get {
                return ResourceManager.GetString("machine_filament_park_distance_desc", resourceCulture);
            }
        }
        internal static string machine_filament_park_distance_label {
            get {
                return ResourceManager.GetString("machine_filament_park_distance_label", resourceCulture);
            }
        }
        internal static string machine_firmware_retract_label {
            get {
                return ResourceManager.GetString("machine_firmware_retract_label", resourceCulture);
            }
        }
        internal static string machine_gcode_flavor_desc {
            get {
                return ResourceManager.GetString("machine_gcode_flavor_desc", resourceCulture);
            }
        }
        internal static string machine_gcode_flavor_label {
            get {
                return ResourceManager.GetString("machine_gcode_flavor_label", resourceCulture);
            }
        }
        internal static string machine_head_polygon_desc {
            get {
                return ResourceManager.GetString("machine_head_polygon_desc", resourceCulture);
            }
        }
        internal static string machine_head_polygon_label {
            get {
                return ResourceManager.GetString("machine_head_polygon_label", resourceCulture);
            }
        }
        internal static string machine_head_with_fans_polygon_desc {
            get {
                return ResourceManager.GetString("machine_head_with_fans_polygon_desc", resourceCulture);
            }
        }
        internal static string machine_head_with_fans_polygon_label {
            get {
                return ResourceManager.GetString("machine_head_with_fans_polygon_label", resourceCulture);
            }
        }
        internal static string machine_heat_zone_length_desc {
            get {
                return ResourceManager.GetString("machine_heat_zone_length_desc", resourceCulture);
            }
        }
        internal static string machine_heat_zone_length_label {
            get {
                return ResourceManager.GetString("machine_heat_zone_length_label", resourceCulture);
            }
        }
        internal static string machine_heated_bed_desc {
            get {
                return ResourceManager.GetString("machine_heated_bed_desc", resourceCulture);
            }
        }
        internal static string machine_heated_bed_label {
            get {
                return ResourceManager.GetString("machine_heated_bed_label", resourceCulture);
            }
        }
        internal static string machine_height_desc {
            get {
                return ResourceManager.GetString("machine_height_desc", resourceCulture);
            }
        }
        internal static string machine_height_label {
            get {
                return ResourceManager.GetString("machine_height_label", resourceCulture);
            }
        }
        internal static string machine_max_acceleration_e_desc {
            get {
                return ResourceManager.GetString("machine_max_acceleration_e_desc", resourceCulture);
            }
        }
        internal static string machine_max_acceleration_e_label {
            get {
                return ResourceManager.GetString("machine_max_acceleration_e_label", resourceCulture);
            }
        }
        internal static string machine_max_acceleration_x_desc {
            get {
                return ResourceManager.GetString("machine_max_acceleration_x_desc", resourceCulture);
            }
        }
        internal static string machine_max_acceleration_x_label {
            get {
                return ResourceManager.GetString("machine_max_acceleration_x_label", resourceCulture);
            }
        }
        internal static string machine_max_acceleration_y_desc {
            get {
                return ResourceManager.GetString("machine_max_acceleration_y_desc", resourceCulture);
            }
        }
        internal static string machine_max_acceleration_y_label {
            get {
                return ResourceManager.GetString("machine_max_acceleration_y_label", resourceCulture);
            }
        }
        internal static string machine_max_acceleration_z_desc {
            get {
                return ResourceManager.GetString("machine_max_acceleration_z_desc", resourceCulture);
            }
        }
        internal static string machine_max_acceleration_z_label {
            get {
                return ResourceManager.GetString("machine_max_acceleration_z_label", resourceCulture);
            }
        }
        internal static string machine_max_feedrate_e_desc {
            get {
                return ResourceManager.GetString("machine_max_feedrate_e_desc", resourceCulture);
            }
        }
        internal static string machine_max_feedrate_e_label {
            get {
                return ResourceManager.GetString("machine_max_feedrate_e_label", resourceCulture);
            }
        }
        internal static string machine_max_feedrate_x_desc {
            get {
                return ResourceManager.GetString("machine_max_feedrate_x_desc", resourceCulture);
            }
        }
        internal static string machine_max_feedrate_x_label {
            get {
                return ResourceManager.GetString("machine_max_feedrate_x_label", resourceCulture);
            }
        }
        internal static string machine_max_feedrate_y_desc {
            get {
                return ResourceManager.GetString("machine_max_feedrate_y_desc", resourceCulture);
            }
        }
        internal static string machine_max_feedrate_y_label {
            get {
                return ResourceManager.GetString("machine_max_feedrate_y_label", resourceCulture);
            }
        }
        internal static string machine_max_feedrate_z_desc {
            get {
                return ResourceManager.GetString("machine_max_feedrate_z_desc", resourceCulture);
            }
        }
        internal static string machine_max_feedrate_z_label {
            get {
                return ResourceManager.GetString("machine_max_feedrate_z_label", resourceCulture);
            }
        }
        internal static string machine_max_jerk_e_desc {
            get {
                return ResourceManager.GetString("machine_max_jerk_e_desc", resourceCulture);
            }
        }
        internal static string machine_max_jerk_e_label {
            get {
                return ResourceManager.GetString("machine_max_jerk_e_label", resourceCulture);
            }
        }
        internal static string machine_max_jerk_xy_desc {
            get {
                return ResourceManager.GetString("machine_max_jerk_xy_desc", resourceCulture);
            }
        }
        internal static string machine_max_jerk_xy_label {
            get {
                return ResourceManager.GetString("machine_max_jerk_xy_label", resourceCulture);
            }
        }
        internal static string machine_max_jerk_z_desc {
            get {
                return ResourceManager.GetString("machine_max_jerk_z_desc", resourceCulture);
            }
        }
        internal static string machine_max_jerk_z_label {
            get {
                return ResourceManager.GetString("machine_max_jerk_z_label", resourceCulture);
            }
        }
        internal static string machine_min_cool_heat_time_window_desc {
            get {
                return ResourceManager.GetString("machine_min_cool_heat_time_window_desc", resourceCulture);
            }
        }
        internal static string machine_min_cool_heat_time_window_label {
            get {
                return ResourceManager.GetString("machine_min_cool_heat_time_window_label", resourceCulture);
            }
        }
        internal static string machine_minimum_feedrate_desc {
            get {
                return ResourceManager.GetString("machine_minimum_feedrate_desc", resourceCulture);
            }
        }
        internal static string machine_minimum_feedrate_label {
            get {
                return ResourceManager.GetString("machine_minimum_feedrate_label", resourceCulture);
            }
        }
        internal static string machine_name_desc {
            get {
                return ResourceManager.GetString("machine_name_desc", resourceCulture);
            }
        }
        internal static string machine_name_label {
            get {
                return ResourceManager.GetString("machine_name_label", resourceCulture);
            }
        }
        internal static string machine_nozzle_cool_down_speed_desc {
            get {
                return ResourceManager.GetString("machine_nozzle_cool_down_speed_desc", resourceCulture);
            }
        }
        internal static string machine_nozzle_cool_down_speed_label {
            get {
                return ResourceManager.GetString("machine_nozzle_cool_down_speed_label", resourceCulture);
            }
        }
        internal static string machine_nozzle_expansion_angle_desc {
            get {
                return ResourceManager.GetString("machine_nozzle_expansion_angle_desc", resourceCulture);
            }
        }
        internal static string machine_nozzle_expansion_angle_label {
            get {
                return ResourceManager.GetString("machine_nozzle_expansion_angle_label", resourceCulture);
            }
        }
        internal static string machine_nozzle_head_distance_desc {
            get {
                return ResourceManager.GetString("machine_nozzle_head_distance_desc", resourceCulture);
            }
        }
        internal static string machine_nozzle_head_distance_label {
            get {
                return ResourceManager.GetString("machine_nozzle_head_distance_label", resourceCulture);
            }
        }
        internal static string machine_nozzle_heat_up_speed_desc {
            get {
                return ResourceManager.GetString("machine_nozzle_heat_up_speed_desc", resourceCulture);
            }
        }
        internal static string machine_nozzle_heat_up_speed_label {
            get {
                return ResourceManager.GetString("machine_nozzle_heat_up_speed_label", resourceCulture);
            }
        }
        internal static string machine_nozzle_id_desc {
            get {
                return ResourceManager.GetString("machine_nozzle_id_desc", resourceCulture);
            }
        }
        internal static string machine_nozzle_id_label {
            get {
                return ResourceManager.GetString("machine_nozzle_id_label", resourceCulture);
            }
        }
        internal static string machine_nozzle_size_desc {
            get {
                return ResourceManager.GetString("machine_nozzle_size_desc", resourceCulture);
            }
        }
        internal static string machine_nozzle_size_label {
            get {
                return ResourceManager.GetString("machine_nozzle_size_label", resourceCulture);
            }
        }
        internal static string machine_nozzle_temp_enabled_desc {
            get {
                return ResourceManager.GetString("machine_nozzle_temp_enabled_desc", resourceCulture);
            }
        }
        internal static string machine_nozzle_temp_enabled_label {
            get {
                return ResourceManager.GetString("machine_nozzle_temp_enabled_label", resourceCulture);
            }
        }
        internal static string machine_nozzle_tip_outer_diameter_desc {
            get {
                return ResourceManager.GetString("machine_nozzle_tip_outer_diameter_desc", resourceCulture);
            }
        }
        internal static string machine_nozzle_tip_outer_diameter_label {
            get {
                return ResourceManager.GetString("machine_nozzle_tip_outer_diameter_label", resourceCulture);
            }
        }
        internal static string machine_prepare_gcode_desc {
            get {
                return ResourceManager.GetString("machine_prepare_gcode_desc", resourceCulture);
            }
        }
        internal static string machine_prepare_gcode_label {
            get {
                return ResourceManager.GetString("machine_prepare_gcode_label", resourceCulture);
            }
        }
        internal static string machine_settings_desc {
            get {
                return ResourceManager.GetString("machine_settings_desc", resourceCulture);
            }
        }
        internal static string machine_settings_label {
            get {
                return ResourceManager.GetString("machine_settings_label", resourceCulture);
            }
        }
        internal static string machine_shape_desc {
            get {
                return ResourceManager.GetString("machine_shape_desc", resourceCulture);
            }
        }
        internal static string machine_shape_label {
            get {
                return ResourceManager.GetString("machine_shape_label", resourceCulture);
            }
        }
        internal static string machine_show_variants_desc {
            get {
                return ResourceManager.GetString("machine_show_variants_desc", resourceCulture);
            }
        }
        internal static string machine_show_variants_label {
            get {
                return ResourceManager.GetString("machine_show_variants_label", resourceCulture);
            }
        }
        internal static string machine_start_gcode_desc {
            get {
                return ResourceManager.GetString("machine_start_gcode_desc", resourceCulture);
            }
        }
        internal static string machine_start_gcode_label {
            get {
                return ResourceManager.GetString("machine_start_gcode_label", resourceCulture);
            }
        }
        internal static string machine_steps_per_mm_e_label {
            get {
                return ResourceManager.GetString("machine_steps_per_mm_e_label", resourceCulture);
            }
        }
        internal static string machine_steps_per_mm_x_label {
            get {
                return ResourceManager.GetString("machine_steps_per_mm_x_label", resourceCulture);
            }
        }
        internal static string machine_steps_per_mm_y_label {
            get {
                return ResourceManager.GetString("machine_steps_per_mm_y_label", resourceCulture);
            }
        }
        internal static string machine_steps_per_mm_z_label {
            get {
                return ResourceManager.GetString("machine_steps_per_mm_z_label", resourceCulture);
            }
        }
        internal static string Machine_txtNozzleSize {
            get {
                return ResourceManager.GetString("Machine_txtNozzleSize", resourceCulture);
            }
        }
        internal static string machine_use_extruder_offset_to_offset_coords_desc {
            get {
                return ResourceManager.GetString("machine_use_extruder_offset_to_offset_coords_desc", resourceCulture);
            }
        }
        internal static string machine_use_extruder_offset_to_offset_coords_label {
            get {
                return ResourceManager.GetString("machine_use_extruder_offset_to_offset_coords_label", resourceCulture);
            }
        }
        internal static string machine_width_desc {
            get {
                return ResourceManager.GetString("machine_width_desc", resourceCulture);
            }
        }
        internal static string machine_width_label {
            get {
                return ResourceManager.GetString("machine_width_label", resourceCulture);
            }
        }
        internal static string magic_fuzzy_skin_enabled_desc {
            get {
                return ResourceManager.GetString("magic_fuzzy_skin_enabled_desc", resourceCulture);
            }
        }
        internal static string magic_fuzzy_skin_enabled_label {
            get {
                return ResourceManager.GetString("magic_fuzzy_skin_enabled_label", resourceCulture);
            }
        }
        internal static string magic_fuzzy_skin_point_density_desc {
            get {
                return ResourceManager.GetString("magic_fuzzy_skin_point_density_desc", resourceCulture);
            }
        }
        internal static string magic_fuzzy_skin_point_density_label {
            get {
                return ResourceManager.GetString("magic_fuzzy_skin_point_density_label", resourceCulture);
            }
        }
        internal static string magic_fuzzy_skin_point_dist_desc {
            get {
                return ResourceManager.GetString("magic_fuzzy_skin_point_dist_desc", resourceCulture);
            }
        }
        internal static string magic_fuzzy_skin_point_dist_label {
            get {
                return ResourceManager.GetString("magic_fuzzy_skin_point_dist_label", resourceCulture);
            }
        }
        internal static string magic_fuzzy_skin_thickness_desc {
            get {
                return ResourceManager.GetString("magic_fuzzy_skin_thickness_desc", resourceCulture);
            }
        }
        internal static string magic_fuzzy_skin_thickness_label {
            get {
                return ResourceManager.GetString("magic_fuzzy_skin_thickness_label", resourceCulture);
            }
        }
        internal static string magic_mesh_surface_mode_desc {
            get {
                return ResourceManager.GetString("magic_mesh_surface_mode_desc", resourceCulture);
            }
        }
        internal static string magic_mesh_surface_mode_label {
            get {
                return ResourceManager.GetString("magic_mesh_surface_mode_label", resourceCulture);
            }
        }
        internal static string magic_spiralize_desc {
            get {
                return ResourceManager.GetString("magic_spiralize_desc", resourceCulture);
            }
        }
        internal static string magic_spiralize_label {
            get {
                return ResourceManager.GetString("magic_spiralize_label", resourceCulture);
            }
        }
        internal static string material_adhesion_tendency_label {
            get {
                return ResourceManager.GetString("material_adhesion_tendency_label", resourceCulture);
            }
        }
        internal static string material_bed_temp_prepend_desc {
            get {
                return ResourceManager.GetString("material_bed_temp_prepend_desc", resourceCulture);
            }
        }
        internal static string material_bed_temp_prepend_label {
            get {
                return ResourceManager.GetString("material_bed_temp_prepend_label", resourceCulture);
            }
        }
        internal static string material_bed_temp_wait_desc {
            get {
                return ResourceManager.GetString("material_bed_temp_wait_desc", resourceCulture);
            }
        }
        internal static string material_bed_temp_wait_label {
            get {
                return ResourceManager.GetString("material_bed_temp_wait_label", resourceCulture);
            }
        }
        internal static string material_bed_temperature_desc {
            get {
                return ResourceManager.GetString("material_bed_temperature_desc", resourceCulture);
            }
        }
        internal static string material_bed_temperature_label {
            get {
                return ResourceManager.GetString("material_bed_temperature_label", resourceCulture);
            }
        }
        internal static string material_bed_temperature_layer_0_desc {
            get {
                return ResourceManager.GetString("material_bed_temperature_layer_0_desc", resourceCulture);
            }
        }
        internal static string material_bed_temperature_layer_0_label {
            get {
                return ResourceManager.GetString("material_bed_temperature_layer_0_label", resourceCulture);
            }
        }
        internal static string material_density_desc {
            get {
                return ResourceManager.GetString("material_density_desc", resourceCulture);
            }
        }
        internal static string material_density_label {
            get {
                return ResourceManager.GetString("material_density_label", resourceCulture);
            }
        }
        internal static string material_desc {
            get {
                return ResourceManager.GetString("material_desc", resourceCulture);
            }
        }
        internal static string material_diameter_desc {
            get {
                return ResourceManager.GetString("material_diameter_desc", resourceCulture);
            }
        }
        internal static string material_diameter_label {
            get {
                return ResourceManager.GetString("material_diameter_label", resourceCulture);
            }
        }
        internal static string material_extrusion_cool_down_speed_desc {
            get {
                return ResourceManager.GetString("material_extrusion_cool_down_speed_desc", resourceCulture);
            }
        }
        internal static string material_extrusion_cool_down_speed_label {
            get {
                return ResourceManager.GetString("material_extrusion_cool_down_speed_label", resourceCulture);
            }
        }
        internal static string material_final_print_temperature_desc {
            get {
                return ResourceManager.GetString("material_final_print_temperature_desc", resourceCulture);
            }
        }
        internal static string material_final_print_temperature_label {
            get {
                return ResourceManager.GetString("material_final_print_temperature_label", resourceCulture);
            }
        }
        internal static string material_flow_dependent_temperature_desc {
            get {
                return ResourceManager.GetString("material_flow_dependent_temperature_desc", resourceCulture);
            }
        }
        internal static string material_flow_dependent_temperature_label {
            get {
                return ResourceManager.GetString("material_flow_dependent_temperature_label", resourceCulture);
            }
        }
        internal static string material_flow_desc {
            get {
                return ResourceManager.GetString("material_flow_desc", resourceCulture);
            }
        }
        internal static string material_flow_label {
            get {
                return ResourceManager.GetString("material_flow_label", resourceCulture);
            }
        }
        internal static string material_flow_layer_0_desc {
            get {
                return ResourceManager.GetString("material_flow_layer_0_desc", resourceCulture);
            }
        }
        internal static string material_flow_layer_0_label {
            get {
                return ResourceManager.GetString("material_flow_layer_0_label", resourceCulture);
            }
        }
        internal static string material_flow_temp_graph_desc {
            get {
                return ResourceManager.GetString("material_flow_temp_graph_desc", resourceCulture);
            }
        }
        internal static string material_flow_temp_graph_label {
            get {
                return ResourceManager.GetString("material_flow_temp_graph_label", resourceCulture);
            }
        }
        internal static string material_guid_desc {
            get {
                return ResourceManager.GetString("material_guid_desc", resourceCulture);
            }
        }
        internal static string material_guid_label {
            get {
                return ResourceManager.GetString("material_guid_label", resourceCulture);
            }
        }
        internal static string material_infill_flow_desc {
            get {
                return ResourceManager.GetString("material_infill_flow_desc", resourceCulture);
            }
        }
        internal static string material_infill_flow_label {
            get {
                return ResourceManager.GetString("material_infill_flow_label", resourceCulture);
            }
        }
        internal static string material_initial_print_temperature_desc {
            get {
                return ResourceManager.GetString("material_initial_print_temperature_desc", resourceCulture);
            }
        }
        internal static string material_initial_print_temperature_label {
            get {
                return ResourceManager.GetString("material_initial_print_temperature_label", resourceCulture);
            }
        }
        internal static string material_label {
            get {
                return ResourceManager.GetString("material_label", resourceCulture);
            }
        }
        internal static string material_layer_0_desc {
            get {
                return ResourceManager.GetString("material_layer_0_desc", resourceCulture);
            }
        }
        internal static string material_layer_0_label {
            get {
                return ResourceManager.GetString("material_layer_0_label", resourceCulture);
            }
        }
        internal static string material_print_temp_prepend_desc {
            get {
                return ResourceManager.GetString("material_print_temp_prepend_desc", resourceCulture);
            }
        }
        internal static string material_print_temp_prepend_label {
            get {
                return ResourceManager.GetString("material_print_temp_prepend_label", resourceCulture);
            }
        }
        internal static string material_print_temp_wait_desc {
            get {
                return ResourceManager.GetString("material_print_temp_wait_desc", resourceCulture);
            }
        }
        internal static string material_print_temp_wait_label {
            get {
                return ResourceManager.GetString("material_print_temp_wait_label", resourceCulture);
            }
        }
        internal static string material_print_temperature_desc {
            get {
                return ResourceManager.GetString("material_print_temperature_desc", resourceCulture);
            }
        }
        internal static string material_print_temperature_label {
            get {
                return ResourceManager.GetString("material_print_temperature_label", resourceCulture);
            }
        }
        internal static string material_print_temperature_layer_0_desc {
            get {
                return ResourceManager.GetString("material_print_temperature_layer_0_desc", resourceCulture);
            }
        }
        internal static string material_print_temperature_layer_0_label {
            get {
                return ResourceManager.GetString("material_print_temperature_layer_0_label", resourceCulture);
            }
        }
        internal static string material_shrinkage_percentage_label {
            get {
                return ResourceManager.GetString("material_shrinkage_percentage_label", resourceCulture);
            }
        }
        internal static string material_standby_temperature_desc {
            get {
                return ResourceManager.GetString("material_standby_temperature_desc", resourceCulture);
            }
        }
        internal static string material_standby_temperature_label {
            get {
                return ResourceManager.GetString("material_standby_temperature_label", resourceCulture);
            }
        }
        internal static string material_surface_energy_label {
            get {
                return ResourceManager.GetString("material_surface_energy_label", resourceCulture);
            }
        }
        internal static string material_type_desc {
            get {
                return ResourceManager.GetString("material_type_desc", resourceCulture);
            }
        }
        internal static string material_type_label {
            get {
                return ResourceManager.GetString("material_type_label", resourceCulture);
            }
        }
        internal static string material_wall_0_flow_desc {
            get {
                return ResourceManager.GetString("material_wall_0_flow_desc", resourceCulture);
            }
        }
        internal static string material_wall_0_flow_label {
            get {
                return ResourceManager.GetString("material_wall_0_flow_label", resourceCulture);
            }
        }
        internal static string material_wall_x_flow_desc {
            get {
                return ResourceManager.GetString("material_wall_x_flow_desc", resourceCulture);
            }
        }
        internal static string material_wall_x_flow_label {
            get {
                return ResourceManager.GetString("material_wall_x_flow_label", resourceCulture);
            }
        }
        internal static string max_feedrate_z_override_desc {
            get {
                return ResourceManager.GetString("max_feedrate_z_override_desc", resourceCulture);
            }
        }
        internal static string max_feedrate_z_override_label {
            get {
                return ResourceManager.GetString("max_feedrate_z_override_label", resourceCulture);
            }
        }
        internal static string max_skin_angle_for_expansion_desc {
            get {
                return ResourceManager.GetString("max_skin_angle_for_expansion_desc", resourceCulture);
            }
        }
        internal static string max_skin_angle_for_expansion_label {
            get {
                return ResourceManager.GetString("max_skin_angle_for_expansion_label", resourceCulture);
            }
        }
        internal static string Maximum {
            get {
                return ResourceManager.GetString("Maximum", resourceCulture);
            }
        }
        internal static string mesh_position_x_desc {
            get {
                return ResourceManager.GetString("mesh_position_x_desc", resourceCulture);
            }
        }
        internal static string mesh_position_x_label {
            get {
                return ResourceManager.GetString("mesh_position_x_label", resourceCulture);
            }
        }
        internal static string mesh_position_y_desc {
            get {
                return ResourceManager.GetString("mesh_position_y_desc", resourceCulture);
            }
        }
        internal static string mesh_position_y_label {
            get {
                return ResourceManager.GetString("mesh_position_y_label", resourceCulture);
            }
        }
        internal static string mesh_position_z_desc {
            get {
                return ResourceManager.GetString("mesh_position_z_desc", resourceCulture);
            }
        }
        internal static string mesh_position_z_label {
            get {
                return ResourceManager.GetString("mesh_position_z_label", resourceCulture);
            }
        }
        internal static string mesh_rotation_matrix_desc {
            get {
                return ResourceManager.GetString("mesh_rotation_matrix_desc", resourceCulture);
            }
        }
        internal static string mesh_rotation_matrix_label {
            get {
                return ResourceManager.GetString("mesh_rotation_matrix_label", resourceCulture);
            }
        }
        internal static string meshfix_desc {
            get {
                return ResourceManager.GetString("meshfix_desc", resourceCulture);
            }
        }
        internal static string meshfix_extensive_stitching_desc {
            get {
                return ResourceManager.GetString("meshfix_extensive_stitching_desc", resourceCulture);
            }
        }
    }
}
