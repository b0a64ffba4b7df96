namespace Ralrabex.Properties {
    using System;
    
    
    internal partial class String {

        internal static string cooling_desc {
            get {
                return ResourceManager.GetString("cooling_desc", resourceCulture);
            }
        }
        
        internal static string cooling_label {
            get {
                return ResourceManager.GetString("cooling_label", resourceCulture);
            }
        }
        
        internal static string cross_infill_apply_pockets_alternatingly_desc {
            get {
                return ResourceManager.GetString("cross_infill_apply_pockets_alternatingly_desc", resourceCulture);
            }
        }
        
        internal static string cross_infill_apply_pockets_alternatingly_label {
            get {
                return ResourceManager.GetString("cross_infill_apply_pockets_alternatingly_label", resourceCulture);
            }
        }
        
        internal static string cross_infill_density_image_label {
            get {
                return ResourceManager.GetString("cross_infill_density_image_label", resourceCulture);
            }
        }
        
        internal static string cross_infill_pocket_size_desc {
            get {
                return ResourceManager.GetString("cross_infill_pocket_size_desc", resourceCulture);
            }
        }
        
        internal static string cross_infill_pocket_size_label {
            get {
                return ResourceManager.GetString("cross_infill_pocket_size_label", resourceCulture);
            }
        }
        
        internal static string cross_support_density_image_label {
            get {
                return ResourceManager.GetString("cross_support_density_image_label", resourceCulture);
            }
        }
        
        internal static string cutting_mesh_desc {
            get {
                return ResourceManager.GetString("cutting_mesh_desc", resourceCulture);
            }
        }
        
        internal static string cutting_mesh_label {
            get {
                return ResourceManager.GetString("cutting_mesh_label", resourceCulture);
            }
        }
        
        internal static string default_material_bed_temperature_label {
            get {
                return ResourceManager.GetString("default_material_bed_temperature_label", resourceCulture);
            }
        }
        
        internal static string default_material_print_temperature_desc {
            get {
                return ResourceManager.GetString("default_material_print_temperature_desc", resourceCulture);
            }
        }
        
        internal static string default_material_print_temperature_label {
            get {
                return ResourceManager.GetString("default_material_print_temperature_label", resourceCulture);
            }
        }
        
        internal static string draft_shield_dist_desc {
            get {
                return ResourceManager.GetString("draft_shield_dist_desc", resourceCulture);
            }
        }
        
        internal static string draft_shield_dist_label {
            get {
                return ResourceManager.GetString("draft_shield_dist_label", resourceCulture);
            }
        }
        
        internal static string draft_shield_enabled_desc {
            get {
                return ResourceManager.GetString("draft_shield_enabled_desc", resourceCulture);
            }
        }
        
        internal static string draft_shield_enabled_label {
            get {
                return ResourceManager.GetString("draft_shield_enabled_label", resourceCulture);
            }
        }
        
        internal static string draft_shield_height_desc {
            get {
                return ResourceManager.GetString("draft_shield_height_desc", resourceCulture);
            }
        }
        
        internal static string draft_shield_height_label {
            get {
                return ResourceManager.GetString("draft_shield_height_label", resourceCulture);
            }
        }
        
        internal static string draft_shield_height_limitation_desc {
            get {
                return ResourceManager.GetString("draft_shield_height_limitation_desc", resourceCulture);
            }
        }
        
        internal static string draft_shield_height_limitation_label {
            get {
                return ResourceManager.GetString("draft_shield_height_limitation_label", resourceCulture);
            }
        }
        
        internal static string dual_desc {
            get {
                return ResourceManager.GetString("dual_desc", resourceCulture);
            }
        }
        
        internal static string dual_label {
            get {
                return ResourceManager.GetString("dual_label", resourceCulture);
            }
        }
        
        internal static string dual_nozzle_wipe_desc {
            get {
                return ResourceManager.GetString("dual_nozzle_wipe_desc", resourceCulture);
            }
        }
        
        internal static string dual_nozzle_wipe_label {
            get {
                return ResourceManager.GetString("dual_nozzle_wipe_label", resourceCulture);
            }
        }
        
        internal static string dual_pre_wipe_desc {
            get {
                return ResourceManager.GetString("dual_pre_wipe_desc", resourceCulture);
            }
        }
        
        internal static string dual_pre_wipe_label {
            get {
                return ResourceManager.GetString("dual_pre_wipe_label", resourceCulture);
            }
        }
        
        internal static string EDIT {
            get {
                return ResourceManager.GetString("EDIT", resourceCulture);
            }
        }
        
        internal static string EDIT_COPY {
            get {
                return ResourceManager.GetString("EDIT_COPY", resourceCulture);
            }
        }
        
        internal static string EDIT_DELETE {
            get {
                return ResourceManager.GetString("EDIT_DELETE", resourceCulture);
            }
        }
        
        internal static string EDIT_DISPLAY_SIZE {
            get {
                return ResourceManager.GetString("EDIT_DISPLAY_SIZE", resourceCulture);
            }
        }
        
        internal static string EDIT_GCODE_VIEWE {
            get {
                return ResourceManager.GetString("EDIT_GCODE_VIEWE", resourceCulture);
            }
        }
        
        internal static string EDIT_GROUP {
            get {
                return ResourceManager.GetString("EDIT_GROUP", resourceCulture);
            }
        }
        
        internal static string EDIT_HIDE {
            get {
                return ResourceManager.GetString("EDIT_HIDE", resourceCulture);
            }
        }
        
        internal static string EDIT_HIDE_ALL {
            get {
                return ResourceManager.GetString("EDIT_HIDE_ALL", resourceCulture);
            }
        }
        
        internal static string EDIT_HIDE_UNSELECTED {
            get {
                return ResourceManager.GetString("EDIT_HIDE_UNSELECTED", resourceCulture);
            }
        }
        
        internal static string EDIT_LAYERCONTROL {
            get {
                return ResourceManager.GetString("EDIT_LAYERCONTROL", resourceCulture);
            }
        }
        
        internal static string EDIT_MANIPULATOR {
            get {
                return ResourceManager.GetString("EDIT_MANIPULATOR", resourceCulture);
            }
        }
        
        internal static string EDIT_MANUALSUPPORT {
            get {
                return ResourceManager.GetString("EDIT_MANUALSUPPORT", resourceCulture);
            }
        }
        
        internal static string EDIT_MERGE {
            get {
                return ResourceManager.GetString("EDIT_MERGE", resourceCulture);
            }
        }
        
        internal static string EDIT_ORIENTONSURFACE {
            get {
                return ResourceManager.GetString("EDIT_ORIENTONSURFACE", resourceCulture);
            }
        }
        
        internal static string EDIT_PRINT_OPTION_VIEW {
            get {
                return ResourceManager.GetString("EDIT_PRINT_OPTION_VIEW", resourceCulture);
            }
        }
        
        internal static string EDIT_REDO {
            get {
                return ResourceManager.GetString("EDIT_REDO", resourceCulture);
            }
        }
        
        internal static string EDIT_SEPARATE {
            get {
                return ResourceManager.GetString("EDIT_SEPARATE", resourceCulture);
            }
        }
        
        internal static string EDIT_SHOW_ALL {
            get {
                return ResourceManager.GetString("EDIT_SHOW_ALL", resourceCulture);
            }
        }
        
        internal static string EDIT_STAGE_SUPPORT {
            get {
                return ResourceManager.GetString("EDIT_STAGE_SUPPORT", resourceCulture);
            }
        }
        
        internal static string EDIT_UNDO {
            get {
                return ResourceManager.GetString("EDIT_UNDO", resourceCulture);
            }
        }
        
        internal static string EDIT_UNGROUP {
            get {
                return ResourceManager.GetString("EDIT_UNGROUP", resourceCulture);
            }
        }
        
        internal static string error_message_failed_slicing_error {
            get {
                return ResourceManager.GetString("error_message_failed_slicing_error", resourceCulture);
            }
        }
        
        internal static string expand_lower_skins_desc {
            get {
                return ResourceManager.GetString("expand_lower_skins_desc", resourceCulture);
            }
        }
        
        internal static string expand_lower_skins_label {
            get {
                return ResourceManager.GetString("expand_lower_skins_label", resourceCulture);
            }
        }
        
        internal static string expand_skins_expand_distance_desc {
            get {
                return ResourceManager.GetString("expand_skins_expand_distance_desc", resourceCulture);
            }
        }
        
        internal static string expand_skins_expand_distance_label {
            get {
                return ResourceManager.GetString("expand_skins_expand_distance_label", resourceCulture);
            }
        }
        
        internal static string expand_skins_into_infill_desc {
            get {
                return ResourceManager.GetString("expand_skins_into_infill_desc", resourceCulture);
            }
        }
        
        internal static string expand_skins_into_infill_label {
            get {
                return ResourceManager.GetString("expand_skins_into_infill_label", resourceCulture);
            }
        }
        
        internal static string expand_upper_skins_desc {
            get {
                return ResourceManager.GetString("expand_upper_skins_desc", resourceCulture);
            }
        }
        
        internal static string expand_upper_skins_label {
            get {
                return ResourceManager.GetString("expand_upper_skins_label", resourceCulture);
            }
        }
        
        internal static string experimental_desc {
            get {
                return ResourceManager.GetString("experimental_desc", resourceCulture);
            }
        }
        
        internal static string experimental_label {
            get {
                return ResourceManager.GetString("experimental_label", resourceCulture);
            }
        }
        
        internal static string Export {
            get {
                return ResourceManager.GetString("Export", resourceCulture);
            }
        }
        
        internal static string extruder_prime_pos_abs_desc {
            get {
                return ResourceManager.GetString("extruder_prime_pos_abs_desc", resourceCulture);
            }
        }
        
        internal static string extruder_prime_pos_abs_label {
            get {
                return ResourceManager.GetString("extruder_prime_pos_abs_label", resourceCulture);
            }
        }
        
        internal static string extruder_prime_pos_x_desc {
            get {
                return ResourceManager.GetString("extruder_prime_pos_x_desc", resourceCulture);
            }
        }
        
        internal static string extruder_prime_pos_x_label {
            get {
                return ResourceManager.GetString("extruder_prime_pos_x_label", resourceCulture);
            }
        }
        
        internal static string extruder_prime_pos_y_desc {
            get {
                return ResourceManager.GetString("extruder_prime_pos_y_desc", resourceCulture);
            }
        }
        
        internal static string extruder_prime_pos_y_label {
            get {
                return ResourceManager.GetString("extruder_prime_pos_y_label", resourceCulture);
            }
        }
        
        internal static string extruder_prime_pos_z_desc {
            get {
                return ResourceManager.GetString("extruder_prime_pos_z_desc", resourceCulture);
            }
        }
        
        internal static string extruder_prime_pos_z_label {
            get {
                return ResourceManager.GetString("extruder_prime_pos_z_label", resourceCulture);
            }
        }
        
        internal static string extruder_type_desc {
            get {
                return ResourceManager.GetString("extruder_type_desc", resourceCulture);
            }
        }
        
        internal static string extruder_type_label {
            get {
                return ResourceManager.GetString("extruder_type_label", resourceCulture);
            }
        }
        
        internal static string extruders_enabled_count_label {
            get {
                return ResourceManager.GetString("extruders_enabled_count_label", resourceCulture);
            }
        }
        
        internal static string Filament_cmbLeftMaterial {
            get {
                return ResourceManager.GetString("Filament_cmbLeftMaterial", resourceCulture);
            }
        }
        
        internal static string Filament_cmbLeftMaterial_3 {
            get {
                return ResourceManager.GetString("Filament_cmbLeftMaterial_3", resourceCulture);
            }
        }
        
        internal static string Filament_txtBedTemperature_2 {
            get {
                return ResourceManager.GetString("Filament_txtBedTemperature_2", resourceCulture);
            }
        }
        
        internal static string Filament_txtChamberTemperature_2 {
            get {
                return ResourceManager.GetString("Filament_txtChamberTemperature_2", resourceCulture);
            }
        }
        
        internal static string Filament_txtDiameter {
            get {
                return ResourceManager.GetString("Filament_txtDiameter", resourceCulture);
            }
        }
        
        internal static string Filament_txtLeftTemperature_2 {
            get {
                return ResourceManager.GetString("Filament_txtLeftTemperature_2", resourceCulture);
            }
        }
        
        internal static string FILE {
            get {
                return ResourceManager.GetString("FILE", resourceCulture);
            }
        }
        
        internal static string FILE_END {
            get {
                return ResourceManager.GetString("FILE_END", resourceCulture);
            }
        }
        
        internal static string FILE_MODEL_LIST {
            get {
                return ResourceManager.GetString("FILE_MODEL_LIST", resourceCulture);
            }
        }
        
        internal static string FILE_OPEN {
            get {
                return ResourceManager.GetString("FILE_OPEN", resourceCulture);
            }
        }
        
        internal static string FILE_OPEN_GCODE {
            get {
                return ResourceManager.GetString("FILE_OPEN_GCODE", resourceCulture);
            }
        }
        
        internal static string FILE_OPEN_IMAGE {
            get {
                return ResourceManager.GetString("FILE_OPEN_IMAGE", resourceCulture);
            }
        }
        
        internal static string FILE_OPEN_IMAGE2 {
            get {
                return ResourceManager.GetString("FILE_OPEN_IMAGE2", resourceCulture);
            }
        }
        
        internal static string FILE_OPEN2 {
            get {
                return ResourceManager.GetString("FILE_OPEN2", resourceCulture);
            }
        }
        
        internal static string FILE_PRINT_HISTORY {
            get {
                return ResourceManager.GetString("FILE_PRINT_HISTORY", resourceCulture);
            }
        }
        
        internal static string FILE_RECENT {
            get {
                return ResourceManager.GetString("FILE_RECENT", resourceCulture);
            }
        }
        
        internal static string FILE_SAVE_MODEL {
            get {
                return ResourceManager.GetString("FILE_SAVE_MODEL", resourceCulture);
            }
        }
        
        internal static string fill_outline_gaps_desc {
            get {
                return ResourceManager.GetString("fill_outline_gaps_desc", resourceCulture);
            }
        }
        
        internal static string fill_outline_gaps_label {
            get {
                return ResourceManager.GetString("fill_outline_gaps_label", resourceCulture);
            }
        }
        
        internal static string fill_perimeter_gaps_desc {
            get {
                return ResourceManager.GetString("fill_perimeter_gaps_desc", resourceCulture);
            }
        }
        
        internal static string fill_perimeter_gaps_label {
            get {
                return ResourceManager.GetString("fill_perimeter_gaps_label", resourceCulture);
            }
        }
        
        internal static string filter_out_tiny_gaps_desc {
            get {
                return ResourceManager.GetString("filter_out_tiny_gaps_desc", resourceCulture);
            }
        }
        
        internal static string filter_out_tiny_gaps_label {
            get {
                return ResourceManager.GetString("filter_out_tiny_gaps_label", resourceCulture);
            }
        }
        
        internal static string FIRMWARE_WARNING {
            get {
                return ResourceManager.GetString("FIRMWARE_WARNING", resourceCulture);
            }
        }
        
        internal static string flow_rate_extrusion_offset_factor_label {
            get {
                return ResourceManager.GetString("flow_rate_extrusion_offset_factor_label", resourceCulture);
            }
        }
        
        internal static string flow_rate_max_extrusion_offset_label {
            get {
                return ResourceManager.GetString("flow_rate_max_extrusion_offset_label", resourceCulture);
            }
        }
        
        internal static string frm3DCopy {
            get {
                return ResourceManager.GetString("frm3DCopy", resourceCulture);
            }
        }
        
        internal static string frm3DCopy_buttonCancel {
            get {
                return ResourceManager.GetString("frm3DCopy_buttonCancel", resourceCulture);
            }
        }
        
        internal static string frm3DCopy_buttonCopy {
            get {
                return ResourceManager.GetString("frm3DCopy_buttonCopy", resourceCulture);
            }
        }
        
        internal static string frm3DCopy_checkAutoposition {
            get {
                return ResourceManager.GetString("frm3DCopy_checkAutoposition", resourceCulture);
            }
        }
        
        internal static string frm3DCopy_labelNumberOfCopies {
            get {
                return ResourceManager.GetString("frm3DCopy_labelNumberOfCopies", resourceCulture);
            }
        }
        
        internal static string frm3DSetting {
            get {
                return ResourceManager.GetString("frm3DSetting", resourceCulture);
            }
        }
        
        internal static string frmModelRotate {
            get {
                return ResourceManager.GetString("frmModelRotate", resourceCulture);
            }
        }
        
        internal static string frmModelScale {
            get {
                return ResourceManager.GetString("frmModelScale", resourceCulture);
            }
        }
        
        internal static string frmStage {
            get {
                return ResourceManager.GetString("frmStage", resourceCulture);
            }
        }
        
        internal static string frmSupport {
            get {
                return ResourceManager.GetString("frmSupport", resourceCulture);
            }
        }
        
        internal static string gantry_height_desc {
            get {
                return ResourceManager.GetString("gantry_height_desc", resourceCulture);
            }
        }
        
        internal static string gantry_height_label {
            get {
                return ResourceManager.GetString("gantry_height_label", resourceCulture);
            }
        }
        
        internal static string gbSupportShape {
            get {
                return ResourceManager.GetString("gbSupportShape", resourceCulture);
            }
        }
        
        internal static string gbTransform {
            get {
                return ResourceManager.GetString("gbTransform", resourceCulture);
            }
        }
        
        internal static string gcode_innerwall {
            get {
                return ResourceManager.GetString("gcode_innerwall", resourceCulture);
            }
        }
        
        internal static string gcode_outerwall {
            get {
                return ResourceManager.GetString("gcode_outerwall", resourceCulture);
            }
        }
        
        internal static string gcode_travel {
            get {
                return ResourceManager.GetString("gcode_travel", resourceCulture);
            }
        }
        
        internal static string gcodeMenu_pathcolor {
            get {
                return ResourceManager.GetString("gcodeMenu_pathcolor", resourceCulture);
            }
        }
        
        internal static string gcodeMenu_solid {
            get {
                return ResourceManager.GetString("gcodeMenu_solid", resourceCulture);
            }
        }
        
        internal static string gcodeMenu_speed {
            get {
                return ResourceManager.GetString("gcodeMenu_speed", resourceCulture);
            }
        }
        
        internal static string gcodeMenu_type {
            get {
                return ResourceManager.GetString("gcodeMenu_type", resourceCulture);
            }
        }
        
        internal static string gradual_infill_step_height_desc {
            get {
                return ResourceManager.GetString("gradual_infill_step_height_desc", resourceCulture);
            }
        }
        
        internal static string gradual_infill_step_height_label {
            get {
                return ResourceManager.GetString("gradual_infill_step_height_label", resourceCulture);
            }
        }
        
        internal static string gradual_infill_steps_desc {
            get {
                return ResourceManager.GetString("gradual_infill_steps_desc", resourceCulture);
            }
        }
        
        internal static string gradual_infill_steps_label {
            get {
                return ResourceManager.GetString("gradual_infill_steps_label", resourceCulture);
            }
        }
        
        internal static string gradual_support_infill_step_height_desc {
            get {
                return ResourceManager.GetString("gradual_support_infill_step_height_desc", resourceCulture);
            }
        }
        
        internal static string gradual_support_infill_step_height_label {
            get {
                return ResourceManager.GetString("gradual_support_infill_step_height_label", resourceCulture);
            }
        }
        
        internal static string gradual_support_infill_steps_desc {
            get {
                return ResourceManager.GetString("gradual_support_infill_steps_desc", resourceCulture);
            }
        }
        
        internal static string gradual_support_infill_steps_label {
            get {
                return ResourceManager.GetString("gradual_support_infill_steps_label", resourceCulture);
            }
        }
        
        internal static string HELP {
            get {
                return ResourceManager.GetString("HELP", resourceCulture);
            }
        }
        
        internal static string HELP_CHECK_UPDATE {
            get {
                return ResourceManager.GetString("HELP_CHECK_UPDATE", resourceCulture);
            }
        }
        
        internal static string HELP_QUICK_GUIDE {
            get {
                return ResourceManager.GetString("HELP_QUICK_GUIDE", resourceCulture);
            }
        }
        
        internal static string HELP_REPORT_SW_PROBLEM {
            get {
                return ResourceManager.GetString("HELP_REPORT_SW_PROBLEM", resourceCulture);
            }
        }
        
        internal static string HELP_SW_INFO {
            get {
                return ResourceManager.GetString("HELP_SW_INFO", resourceCulture);
            }
        }
        
        internal static string HELP_WHATS_NEW {
            get {
                return ResourceManager.GetString("HELP_WHATS_NEW", resourceCulture);
            }
        }
        
        internal static string homeline_bedHeight_desc {
            get {
                return ResourceManager.GetString("homeline_bedHeight_desc", resourceCulture);
            }
        }
        
        internal static string homeline_bedHeight_label {
            get {
                return ResourceManager.GetString("homeline_bedHeight_label", resourceCulture);
            }
        }
        
        internal static string homeline_bedWidth_desc {
            get {
                return ResourceManager.GetString("homeline_bedWidth_desc", resourceCulture);
            }
        }
        
        internal static string homeline_bedWidth_label {
            get {
                return ResourceManager.GetString("homeline_bedWidth_label", resourceCulture);
            }
        }
        
        internal static string homeline_extruder_nr_desc {
            get {
                return ResourceManager.GetString("homeline_extruder_nr_desc", resourceCulture);
            }
        }
        
        internal static string homeline_extruder_nr_label {
            get {
                return ResourceManager.GetString("homeline_extruder_nr_label", resourceCulture);
            }
        }
        
        internal static string homeline_marginX_desc {
            get {
                return ResourceManager.GetString("homeline_marginX_desc", resourceCulture);
            }
        }
        
        internal static string homeline_marginX_label {
            get {
                return ResourceManager.GetString("homeline_marginX_label", resourceCulture);
            }
        }
        
        internal static string homeline_marginY_desc {
            get {
                return ResourceManager.GetString("homeline_marginY_desc", resourceCulture);
            }
        }
        
        internal static string homeline_marginY_label {
            get {
                return ResourceManager.GetString("homeline_marginY_label", resourceCulture);
            }
        }
        
        internal static string homeline_startX_desc {
            get {
                return ResourceManager.GetString("homeline_startX_desc", resourceCulture);
            }
        }
        
        internal static string homeline_startX_label {
            get {
                return ResourceManager.GetString("homeline_startX_label", resourceCulture);
            }
        }
        
        internal static string homeline_startY_desc {
            get {
                return ResourceManager.GetString("homeline_startY_desc", resourceCulture);
            }
        }
        
        internal static string homeline_startY_label {
            get {
                return ResourceManager.GetString("homeline_startY_label", resourceCulture);
            }
        }
        
        internal static string homeline_use_desc {
            get {
                return ResourceManager.GetString("homeline_use_desc", resourceCulture);
            }
        }
        
        internal static string homeline_use_label {
            get {
                return ResourceManager.GetString("homeline_use_label", resourceCulture);
            }
        }
        
        internal static string HY_LAYER_CONTROL_TYPE_BED_TEMP {
            get {
                return ResourceManager.GetString("HY_LAYER_CONTROL_TYPE_BED_TEMP", resourceCulture);
            }
        }
        
        internal static string HY_LAYER_CONTROL_TYPE_EXTRUDE1_TEMP {
            get {
                return ResourceManager.GetString("HY_LAYER_CONTROL_TYPE_EXTRUDE1_TEMP", resourceCulture);
            }
        }
        
        internal static string HY_LAYER_CONTROL_TYPE_EXTRUDE2_TEMP {
            get {
                return ResourceManager.GetString("HY_LAYER_CONTROL_TYPE_EXTRUDE2_TEMP", resourceCulture);
            }
        }
        
        internal static string HY_LAYER_CONTROL_TYPE_FAN_SPEED {
            get {
                return ResourceManager.GetString("HY_LAYER_CONTROL_TYPE_FAN_SPEED", resourceCulture);
            }
        }
        
        internal static string HY_LAYER_CONTROL_TYPE_PAUSE {
            get {
                return ResourceManager.GetString("HY_LAYER_CONTROL_TYPE_PAUSE", resourceCulture);
            }
        }
        
        internal static string HY_STAGE_TYPE_CIRCLE {
            get {
                return ResourceManager.GetString("HY_STAGE_TYPE_CIRCLE", resourceCulture);
            }
        }
        
        internal static string HY_STAGE_TYPE_HEXAGON {
            get {
                return ResourceManager.GetString("HY_STAGE_TYPE_HEXAGON", resourceCulture);
            }
        }
        
        internal static string HY_STAGE_TYPE_OCTAGON {
            get {
                return ResourceManager.GetString("HY_STAGE_TYPE_OCTAGON", resourceCulture);
            }
        }
        
        internal static string HY_STAGE_TYPE_OUTLINE {
            get {
                return ResourceManager.GetString("HY_STAGE_TYPE_OUTLINE", resourceCulture);
            }
        }
        
        internal static string HY_STAGE_TYPE_RECTANGLE {
            get {
                return ResourceManager.GetString("HY_STAGE_TYPE_RECTANGLE", resourceCulture);
            }
        }
        
        internal static string HYFRM_RELEASE_HISTORY_BtnOk {
            get {
                return ResourceManager.GetString("HYFRM_RELEASE_HISTORY_BtnOk", resourceCulture);
            }
        }
        
        internal static string HYFRM_RELEASE_HISTORY_TITLE {
            get {
                return ResourceManager.GetString("HYFRM_RELEASE_HISTORY_TITLE", resourceCulture);
            }
        }
        
        internal static string HYFRM_WIFI_CONNECTION {
            get {
                return ResourceManager.GetString("HYFRM_WIFI_CONNECTION", resourceCulture);
            }
        }
        
        internal static string HYFRM_WIFI_GRID_BUTTON_CONNECT {
            get {
                return ResourceManager.GetString("HYFRM_WIFI_GRID_BUTTON_CONNECT", resourceCulture);
            }
        }
        
        internal static string HYFRM_WIFI_GRID_BUTTON_DISCONNECT {
            get {
                return ResourceManager.GetString("HYFRM_WIFI_GRID_BUTTON_DISCONNECT", resourceCulture);
            }
        }
        
        internal static string HYFRM_WIFI_GRID_IP_ADDRESS {
            get {
                return ResourceManager.GetString("HYFRM_WIFI_GRID_IP_ADDRESS", resourceCulture);
            }
        }
        
        internal static string HYFRM_WIFI_GRID_PRINTER_NAME {
            get {
                return ResourceManager.GetString("HYFRM_WIFI_GRID_PRINTER_NAME", resourceCulture);
            }
        }
        
        internal static string HYFRM_WIFI_GRID_STATUS {
            get {
                return ResourceManager.GetString("HYFRM_WIFI_GRID_STATUS", resourceCulture);
            }
        }
        
        internal static string HYFRM_WIFI_GRID_STATUS_TEXT {
            get {
                return ResourceManager.GetString("HYFRM_WIFI_GRID_STATUS_TEXT", resourceCulture);
            }
        }
        
        internal static string HYFRM_WIFI_MANUAL_CONNECT_BUTTON_CONNECT {
            get {
                return ResourceManager.GetString("HYFRM_WIFI_MANUAL_CONNECT_BUTTON_CONNECT", resourceCulture);
            }
        }
        
        internal static string HYFRM_WIFI_MANUAL_CONNECT_BUTTON_CONNECTING {
            get {
                return ResourceManager.GetString("HYFRM_WIFI_MANUAL_CONNECT_BUTTON_CONNECTING", resourceCulture);
            }
        }
        
        internal static string HYFRM_WIFI_MANUAL_CONNECT_BUTTON_DISCONNECT {
            get {
                return ResourceManager.GetString("HYFRM_WIFI_MANUAL_CONNECT_BUTTON_DISCONNECT", resourceCulture);
            }
        }
        
        internal static string HYFRM_WIFI_PROGRESS_SEARCHING {
            get {
                return ResourceManager.GetString("HYFRM_WIFI_PROGRESS_SEARCHING", resourceCulture);
            }
        }
        
        internal static string HYFRM_WIFI_TAB_AUTO_BTN_SEARCH {
            get {
                return ResourceManager.GetString("HYFRM_WIFI_TAB_AUTO_BTN_SEARCH", resourceCulture);
            }
        }
        
        internal static string HYFRM_WIFI_TAB_AUTO_CONNECTION {
            get {
                return ResourceManager.GetString("HYFRM_WIFI_TAB_AUTO_CONNECTION", resourceCulture);
            }
        }
        
        internal static string HYFRM_WIFI_TAB_MANUAL_CONNECTION {
            get {
                return ResourceManager.GetString("HYFRM_WIFI_TAB_MANUAL_CONNECTION", resourceCulture);
            }
        }
        
        internal static string HyFrmbtnCancel {
            get {
                return ResourceManager.GetString("HyFrmbtnCancel", resourceCulture);
            }
        }
        
        internal static string HyFrmbtnOk {
            get {
                return ResourceManager.GetString("HyFrmbtnOk", resourceCulture);
            }
        }
        
        internal static string HyFrmImageConverterTitle {
            get {
                return ResourceManager.GetString("HyFrmImageConverterTitle", resourceCulture);
            }
        }
        
        internal static string HyFrmLayerControl_GcodeModeTitle {
            get {
                return ResourceManager.GetString("HyFrmLayerControl_GcodeModeTitle", resourceCulture);
            }
        }
        
        internal static string HyFrmLayerControlTitle {
            get {
                return ResourceManager.GetString("HyFrmLayerControlTitle", resourceCulture);
            }
        }
        
        internal static string HyFrmModelCopyTitle {
            get {
                return ResourceManager.GetString("HyFrmModelCopyTitle", resourceCulture);
            }
        }
        
        internal static string HyFrmModelListTitle {
            get {
                return ResourceManager.GetString("HyFrmModelListTitle", resourceCulture);
            }
        }
        
        internal static string HyFrmPrintHistoryTitle {
            get {
                return ResourceManager.GetString("HyFrmPrintHistoryTitle", resourceCulture);
            }
        }
        
        internal static string HyFrmPrintSetting_Dlp_SliceOption_chkAntialiasing {
            get {
                return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_chkAntialiasing", resourceCulture);
            }
        }
        
        internal static string HyFrmPrintSetting_Dlp_SliceOption_gblblBuild {
            get {
                return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_gblblBuild", resourceCulture);
            }
        }
        
        internal static string HyFrmPrintSetting_Dlp_SliceOption_gblblBuildSettings {
            get {
                return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_gblblBuildSettings", resourceCulture);
            }
        }
        
        internal static string HyFrmPrintSetting_Dlp_SliceOption_gblblBuildSize {
            get {
                return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_gblblBuildSize", resourceCulture);
            }
        }
        
        internal static string HyFrmPrintSetting_Dlp_SliceOption_gblblDisplay {
            get {
                return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_gblblDisplay", resourceCulture);
            }
        }
        
        internal static string HyFrmPrintSetting_Dlp_SliceOption_gblblMaterial {
            get {
                return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_gblblMaterial", resourceCulture);
            }
        }
        
        internal static string HyFrmPrintSetting_Dlp_SliceOption_gblblOutline {
            get {
                return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_gblblOutline", resourceCulture);
            }
        }
        
        internal static string HyFrmPrintSetting_Dlp_SliceOption_gblblOutput {
            get {
                return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_gblblOutput", resourceCulture);
            }
        }
        
        internal static string HyFrmPrintSetting_Dlp_SliceOption_gblblRaft {
            get {
                return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_gblblRaft", resourceCulture);
            }
        }
        
        internal static string HyFrmPrintSetting_Dlp_SliceOption_lblBitmapType {
            get {
                return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_lblBitmapType", resourceCulture);
            }
        }
        
        internal static string HyFrmPrintSetting_Dlp_SliceOption_lblBottomLayers {
            get {
                return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_lblBottomLayers", resourceCulture);
            }
        }
        
        internal static string HyFrmPrintSetting_Dlp_SliceOption_lblBuildSizeDepth {
            get {
                return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_lblBuildSizeDepth", resourceCulture);
            }
        }
    }
}
