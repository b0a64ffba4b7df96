namespace Ralrabex.Properties {
    using System;
    
    
    internal partial class String {
        
        internal static string tbOtherLayer_TiltStep {
            get {
                return ResourceManager.GetString("tbOtherLayer_TiltStep", resourceCulture);
            }
        }
        
        internal static string tbOutlineExposureTime {
            get {
                return ResourceManager.GetString("tbOutlineExposureTime", resourceCulture);
            }
        }
        
        internal static string tbOutlineThickness {
            get {
                return ResourceManager.GetString("tbOutlineThickness", resourceCulture);
            }
        }
        
        internal static string tbRaftExposureTime {
            get {
                return ResourceManager.GetString("tbRaftExposureTime", resourceCulture);
            }
        }
        
        internal static string tbRaftLayer_TiltStep {
            get {
                return ResourceManager.GetString("tbRaftLayer_TiltStep", resourceCulture);
            }
        }
        
        internal static string tbRaftLayerCount {
            get {
                return ResourceManager.GetString("tbRaftLayerCount", resourceCulture);
            }
        }
        
        internal static string tbRaftLayerZLiftSpeed {
            get {
                return ResourceManager.GetString("tbRaftLayerZLiftSpeed", resourceCulture);
            }
        }
        
        internal static string tbRaftOffset {
            get {
                return ResourceManager.GetString("tbRaftOffset", resourceCulture);
            }
        }
        
        internal static string tbRaftPosition_X {
            get {
                return ResourceManager.GetString("tbRaftPosition_X", resourceCulture);
            }
        }
        
        internal static string tbRaftPosition_Y {
            get {
                return ResourceManager.GetString("tbRaftPosition_Y", resourceCulture);
            }
        }
        
        internal static string tbRaftSize_Height {
            get {
                return ResourceManager.GetString("tbRaftSize_Height", resourceCulture);
            }
        }
        
        internal static string tbRaftSize_Width {
            get {
                return ResourceManager.GetString("tbRaftSize_Width", resourceCulture);
            }
        }
        
        internal static string tbRaftThickness {
            get {
                return ResourceManager.GetString("tbRaftThickness", resourceCulture);
            }
        }
        
        internal static string tbStartExposureTime {
            get {
                return ResourceManager.GetString("tbStartExposureTime", resourceCulture);
            }
        }
        
        internal static string tbZLiftDistance {
            get {
                return ResourceManager.GetString("tbZLiftDistance", resourceCulture);
            }
        }
        
        internal static string tbZLiftUpSpeed {
            get {
                return ResourceManager.GetString("tbZLiftUpSpeed", resourceCulture);
            }
        }
        
        internal static string title_device_select_bed_size {
            get {
                return ResourceManager.GetString("title_device_select_bed_size", resourceCulture);
            }
        }
        
        internal static string title_device_select_bed_temp {
            get {
                return ResourceManager.GetString("title_device_select_bed_temp", resourceCulture);
            }
        }
        
        internal static string title_device_select_chamber_temp {
            get {
                return ResourceManager.GetString("title_device_select_chamber_temp", resourceCulture);
            }
        }
        
        internal static string title_device_select_connect {
            get {
                return ResourceManager.GetString("title_device_select_connect", resourceCulture);
            }
        }
        
        internal static string title_device_select_filament {
            get {
                return ResourceManager.GetString("title_device_select_filament", resourceCulture);
            }
        }
        
        internal static string title_device_select_nozzle_temp {
            get {
                return ResourceManager.GetString("title_device_select_nozzle_temp", resourceCulture);
            }
        }
        
        internal static string title_nickname_dlg {
            get {
                return ResourceManager.GetString("title_nickname_dlg", resourceCulture);
            }
        }
        
        internal static string top_bottom_extruder_nr_desc {
            get {
                return ResourceManager.GetString("top_bottom_extruder_nr_desc", resourceCulture);
            }
        }
        
        internal static string top_bottom_extruder_nr_label {
            get {
                return ResourceManager.GetString("top_bottom_extruder_nr_label", resourceCulture);
            }
        }
        
        internal static string top_bottom_pattern_0_desc {
            get {
                return ResourceManager.GetString("top_bottom_pattern_0_desc", resourceCulture);
            }
        }
        
        internal static string top_bottom_pattern_0_label {
            get {
                return ResourceManager.GetString("top_bottom_pattern_0_label", resourceCulture);
            }
        }
        
        internal static string top_bottom_pattern_desc {
            get {
                return ResourceManager.GetString("top_bottom_pattern_desc", resourceCulture);
            }
        }
        
        internal static string top_bottom_pattern_label {
            get {
                return ResourceManager.GetString("top_bottom_pattern_label", resourceCulture);
            }
        }
        
        internal static string top_bottom_thickness_desc {
            get {
                return ResourceManager.GetString("top_bottom_thickness_desc", resourceCulture);
            }
        }
        
        internal static string top_bottom_thickness_label {
            get {
                return ResourceManager.GetString("top_bottom_thickness_label", resourceCulture);
            }
        }
        
        internal static string top_layers_desc {
            get {
                return ResourceManager.GetString("top_layers_desc", resourceCulture);
            }
        }
        
        internal static string top_layers_label {
            get {
                return ResourceManager.GetString("top_layers_label", resourceCulture);
            }
        }
        
        internal static string top_skin_expand_distance_desc {
            get {
                return ResourceManager.GetString("top_skin_expand_distance_desc", resourceCulture);
            }
        }
        
        internal static string top_skin_expand_distance_label {
            get {
                return ResourceManager.GetString("top_skin_expand_distance_label", resourceCulture);
            }
        }
        
        internal static string top_skin_preshrink_desc {
            get {
                return ResourceManager.GetString("top_skin_preshrink_desc", resourceCulture);
            }
        }
        
        internal static string top_skin_preshrink_label {
            get {
                return ResourceManager.GetString("top_skin_preshrink_label", resourceCulture);
            }
        }
        
        internal static string top_thickness_desc {
            get {
                return ResourceManager.GetString("top_thickness_desc", resourceCulture);
            }
        }
        
        internal static string top_thickness_label {
            get {
                return ResourceManager.GetString("top_thickness_label", resourceCulture);
            }
        }
        
        internal static string travel_avoid_distance_desc {
            get {
                return ResourceManager.GetString("travel_avoid_distance_desc", resourceCulture);
            }
        }
        
        internal static string travel_avoid_distance_label {
            get {
                return ResourceManager.GetString("travel_avoid_distance_label", resourceCulture);
            }
        }
        
        internal static string travel_avoid_other_parts_desc {
            get {
                return ResourceManager.GetString("travel_avoid_other_parts_desc", resourceCulture);
            }
        }
        
        internal static string travel_avoid_other_parts_label {
            get {
                return ResourceManager.GetString("travel_avoid_other_parts_label", resourceCulture);
            }
        }
        
        internal static string travel_avoid_supports_desc {
            get {
                return ResourceManager.GetString("travel_avoid_supports_desc", resourceCulture);
            }
        }
        
        internal static string travel_avoid_supports_label {
            get {
                return ResourceManager.GetString("travel_avoid_supports_label", resourceCulture);
            }
        }
        
        internal static string travel_compensate_overlapping_walls_0_enabled_desc {
            get {
                return ResourceManager.GetString("travel_compensate_overlapping_walls_0_enabled_desc", resourceCulture);
            }
        }
        
        internal static string travel_compensate_overlapping_walls_0_enabled_label {
            get {
                return ResourceManager.GetString("travel_compensate_overlapping_walls_0_enabled_label", resourceCulture);
            }
        }
        
        internal static string travel_compensate_overlapping_walls_enabled_desc {
            get {
                return ResourceManager.GetString("travel_compensate_overlapping_walls_enabled_desc", resourceCulture);
            }
        }
        
        internal static string travel_compensate_overlapping_walls_enabled_label {
            get {
                return ResourceManager.GetString("travel_compensate_overlapping_walls_enabled_label", resourceCulture);
            }
        }
        
        internal static string travel_compensate_overlapping_walls_x_enabled_desc {
            get {
                return ResourceManager.GetString("travel_compensate_overlapping_walls_x_enabled_desc", resourceCulture);
            }
        }
        
        internal static string travel_compensate_overlapping_walls_x_enabled_label {
            get {
                return ResourceManager.GetString("travel_compensate_overlapping_walls_x_enabled_label", resourceCulture);
            }
        }
        
        internal static string travel_desc {
            get {
                return ResourceManager.GetString("travel_desc", resourceCulture);
            }
        }
        
        internal static string travel_label {
            get {
                return ResourceManager.GetString("travel_label", resourceCulture);
            }
        }
        
        internal static string travel_retract_before_outer_wall_desc {
            get {
                return ResourceManager.GetString("travel_retract_before_outer_wall_desc", resourceCulture);
            }
        }
        
        internal static string travel_retract_before_outer_wall_label {
            get {
                return ResourceManager.GetString("travel_retract_before_outer_wall_label", resourceCulture);
            }
        }
        
        internal static string VIEW {
            get {
                return ResourceManager.GetString("VIEW", resourceCulture);
            }
        }
        
        internal static string VIEW_ACTION_FIT {
            get {
                return ResourceManager.GetString("VIEW_ACTION_FIT", resourceCulture);
            }
        }
        
        internal static string VIEW_MODE_BOTTOM {
            get {
                return ResourceManager.GetString("VIEW_MODE_BOTTOM", resourceCulture);
            }
        }
        
        internal static string VIEW_MODE_BOTTOM2 {
            get {
                return ResourceManager.GetString("VIEW_MODE_BOTTOM2", resourceCulture);
            }
        }
        
        internal static string VIEW_MODE_CENTER {
            get {
                return ResourceManager.GetString("VIEW_MODE_CENTER", resourceCulture);
            }
        }
        
        internal static string VIEW_MODE_CENTER2 {
            get {
                return ResourceManager.GetString("VIEW_MODE_CENTER2", resourceCulture);
            }
        }
        
        internal static string VIEW_MODE_FRONT {
            get {
                return ResourceManager.GetString("VIEW_MODE_FRONT", resourceCulture);
            }
        }
        
        internal static string VIEW_MODE_FRONT2 {
            get {
                return ResourceManager.GetString("VIEW_MODE_FRONT2", resourceCulture);
            }
        }
        
        internal static string VIEW_MODE_LEFT {
            get {
                return ResourceManager.GetString("VIEW_MODE_LEFT", resourceCulture);
            }
        }
        
        internal static string VIEW_MODE_LEFT2 {
            get {
                return ResourceManager.GetString("VIEW_MODE_LEFT2", resourceCulture);
            }
        }
        
        internal static string VIEW_MODE_REAR {
            get {
                return ResourceManager.GetString("VIEW_MODE_REAR", resourceCulture);
            }
        }
        
        internal static string VIEW_MODE_REAR2 {
            get {
                return ResourceManager.GetString("VIEW_MODE_REAR2", resourceCulture);
            }
        }
        
        internal static string VIEW_MODE_RIGHT {
            get {
                return ResourceManager.GetString("VIEW_MODE_RIGHT", resourceCulture);
            }
        }
        
        internal static string VIEW_MODE_RIGHT2 {
            get {
                return ResourceManager.GetString("VIEW_MODE_RIGHT2", resourceCulture);
            }
        }
        
        internal static string VIEW_MODE_TOP {
            get {
                return ResourceManager.GetString("VIEW_MODE_TOP", resourceCulture);
            }
        }
        
        internal static string VIEW_MODE_TOP2 {
            get {
                return ResourceManager.GetString("VIEW_MODE_TOP2", resourceCulture);
            }
        }
        
        internal static string VIEW_PRINT_HISTORY {
            get {
                return ResourceManager.GetString("VIEW_PRINT_HISTORY", resourceCulture);
            }
        }
        
        internal static string wall_0_extruder_nr_desc {
            get {
                return ResourceManager.GetString("wall_0_extruder_nr_desc", resourceCulture);
            }
        }
        
        internal static string wall_0_extruder_nr_label {
            get {
                return ResourceManager.GetString("wall_0_extruder_nr_label", resourceCulture);
            }
        }
        
        internal static string wall_0_inset_desc {
            get {
                return ResourceManager.GetString("wall_0_inset_desc", resourceCulture);
            }
        }
        
        internal static string wall_0_inset_label {
            get {
                return ResourceManager.GetString("wall_0_inset_label", resourceCulture);
            }
        }
        
        internal static string wall_0_wipe_dist_desc {
            get {
                return ResourceManager.GetString("wall_0_wipe_dist_desc", resourceCulture);
            }
        }
        
        internal static string wall_0_wipe_dist_label {
            get {
                return ResourceManager.GetString("wall_0_wipe_dist_label", resourceCulture);
            }
        }
        
        internal static string wall_extruder_nr_desc {
            get {
                return ResourceManager.GetString("wall_extruder_nr_desc", resourceCulture);
            }
        }
        
        internal static string wall_extruder_nr_label {
            get {
                return ResourceManager.GetString("wall_extruder_nr_label", resourceCulture);
            }
        }
        
        internal static string wall_line_count_desc {
            get {
                return ResourceManager.GetString("wall_line_count_desc", resourceCulture);
            }
        }
        
        internal static string wall_line_count_label {
            get {
                return ResourceManager.GetString("wall_line_count_label", resourceCulture);
            }
        }
        
        internal static string wall_line_width_0_desc {
            get {
                return ResourceManager.GetString("wall_line_width_0_desc", resourceCulture);
            }
        }
        
        internal static string wall_line_width_0_label {
            get {
                return ResourceManager.GetString("wall_line_width_0_label", resourceCulture);
            }
        }
        
        internal static string wall_line_width_desc {
            get {
                return ResourceManager.GetString("wall_line_width_desc", resourceCulture);
            }
        }
        
        internal static string wall_line_width_label {
            get {
                return ResourceManager.GetString("wall_line_width_label", resourceCulture);
            }
        }
        
        internal static string wall_line_width_x_desc {
            get {
                return ResourceManager.GetString("wall_line_width_x_desc", resourceCulture);
            }
        }
        
        internal static string wall_line_width_x_label {
            get {
                return ResourceManager.GetString("wall_line_width_x_label", resourceCulture);
            }
        }
        
        internal static string wall_min_flow_desc {
            get {
                return ResourceManager.GetString("wall_min_flow_desc", resourceCulture);
            }
        }
        
        internal static string wall_min_flow_label {
            get {
                return ResourceManager.GetString("wall_min_flow_label", resourceCulture);
            }
        }
        
        internal static string wall_min_flow_retract_desc {
            get {
                return ResourceManager.GetString("wall_min_flow_retract_desc", resourceCulture);
            }
        }
        
        internal static string wall_min_flow_retract_label {
            get {
                return ResourceManager.GetString("wall_min_flow_retract_label", resourceCulture);
            }
        }
        
        internal static string wall_overhang_angle_desc {
            get {
                return ResourceManager.GetString("wall_overhang_angle_desc", resourceCulture);
            }
        }
        
        internal static string wall_overhang_angle_label {
            get {
                return ResourceManager.GetString("wall_overhang_angle_label", resourceCulture);
            }
        }
        
        internal static string wall_overhang_speed_factor_desc {
            get {
                return ResourceManager.GetString("wall_overhang_speed_factor_desc", resourceCulture);
            }
        }
        
        internal static string wall_overhang_speed_factor_label {
            get {
                return ResourceManager.GetString("wall_overhang_speed_factor_label", resourceCulture);
            }
        }
        
        internal static string wall_thickness_desc {
            get {
                return ResourceManager.GetString("wall_thickness_desc", resourceCulture);
            }
        }
        
        internal static string wall_thickness_label {
            get {
                return ResourceManager.GetString("wall_thickness_label", resourceCulture);
            }
        }
        
        internal static string wall_x_extruder_nr_desc {
            get {
                return ResourceManager.GetString("wall_x_extruder_nr_desc", resourceCulture);
            }
        }
        
        internal static string wall_x_extruder_nr_label {
            get {
                return ResourceManager.GetString("wall_x_extruder_nr_label", resourceCulture);
            }
        }
        
        internal static string WarningDeleteHistoryCaption {
            get {
                return ResourceManager.GetString("WarningDeleteHistoryCaption", resourceCulture);
            }
        }
        
        internal static string WarningDeleteHistoryMessage {
            get {
                return ResourceManager.GetString("WarningDeleteHistoryMessage", resourceCulture);
            }
        }
        
        internal static string wireframe_bottom_delay_desc {
            get {
                return ResourceManager.GetString("wireframe_bottom_delay_desc", resourceCulture);
            }
        }
        
        internal static string wireframe_bottom_delay_label {
            get {
                return ResourceManager.GetString("wireframe_bottom_delay_label", resourceCulture);
            }
        }
        
        internal static string wireframe_drag_along_desc {
            get {
                return ResourceManager.GetString("wireframe_drag_along_desc", resourceCulture);
            }
        }
        
        internal static string wireframe_drag_along_label {
            get {
                return ResourceManager.GetString("wireframe_drag_along_label", resourceCulture);
            }
        }
        
        internal static string wireframe_enabled_desc {
            get {
                return ResourceManager.GetString("wireframe_enabled_desc", resourceCulture);
            }
        }
        
        internal static string wireframe_enabled_label {
            get {
                return ResourceManager.GetString("wireframe_enabled_label", resourceCulture);
            }
        }
        
        internal static string wireframe_fall_down_desc {
            get {
                return ResourceManager.GetString("wireframe_fall_down_desc", resourceCulture);
            }
        }
        
        internal static string wireframe_fall_down_label {
            get {
                return ResourceManager.GetString("wireframe_fall_down_label", resourceCulture);
            }
        }
        
        internal static string wireframe_flat_delay_desc {
            get {
                return ResourceManager.GetString("wireframe_flat_delay_desc", resourceCulture);
            }
        }
        
        internal static string wireframe_flat_delay_label {
            get {
                return ResourceManager.GetString("wireframe_flat_delay_label", resourceCulture);
            }
        }
        
        internal static string wireframe_flow_connection_desc {
            get {
                return ResourceManager.GetString("wireframe_flow_connection_desc", resourceCulture);
            }
        }
        
        internal static string wireframe_flow_connection_label {
            get {
                return ResourceManager.GetString("wireframe_flow_connection_label", resourceCulture);
            }
        }
        
        internal static string wireframe_flow_desc {
            get {
                return ResourceManager.GetString("wireframe_flow_desc", resourceCulture);
            }
        }
        
        internal static string wireframe_flow_flat_desc {
            get {
                return ResourceManager.GetString("wireframe_flow_flat_desc", resourceCulture);
            }
        }
        
        internal static string wireframe_flow_flat_label {
            get {
                return ResourceManager.GetString("wireframe_flow_flat_label", resourceCulture);
            }
        }
        
        internal static string wireframe_flow_label {
            get {
                return ResourceManager.GetString("wireframe_flow_label", resourceCulture);
            }
        }
        
        internal static string wireframe_height_desc {
            get {
                return ResourceManager.GetString("wireframe_height_desc", resourceCulture);
            }
        }
        
        internal static string wireframe_height_label {
            get {
                return ResourceManager.GetString("wireframe_height_label", resourceCulture);
            }
        }
        
        internal static string wireframe_nozzle_clearance_desc {
            get {
                return ResourceManager.GetString("wireframe_nozzle_clearance_desc", resourceCulture);
            }
        }
        
        internal static string wireframe_nozzle_clearance_label {
            get {
                return ResourceManager.GetString("wireframe_nozzle_clearance_label", resourceCulture);
            }
        }
        
        internal static string wireframe_printspeed_bottom_desc {
            get {
                return ResourceManager.GetString("wireframe_printspeed_bottom_desc", resourceCulture);
            }
        }
        
        internal static string wireframe_printspeed_bottom_label {
            get {
                return ResourceManager.GetString("wireframe_printspeed_bottom_label", resourceCulture);
            }
        }
        
        internal static string wireframe_printspeed_desc {
            get {
                return ResourceManager.GetString("wireframe_printspeed_desc", resourceCulture);
            }
        }
        
        internal static string wireframe_printspeed_down_desc {
            get {
                return ResourceManager.GetString("wireframe_printspeed_down_desc", resourceCulture);
            }
        }
        
        internal static string wireframe_printspeed_down_label {
            get {
                return ResourceManager.GetString("wireframe_printspeed_down_label", resourceCulture);
            }
        }
        
        internal static string wireframe_printspeed_flat_desc {
            get {
                return ResourceManager.GetString("wireframe_printspeed_flat_desc", resourceCulture);
            }
        }
        
        internal static string wireframe_printspeed_flat_label {
            get {
                return ResourceManager.GetString("wireframe_printspeed_flat_label", resourceCulture);
            }
        }
        
        internal static string wireframe_printspeed_label {
            get {
                return ResourceManager.GetString("wireframe_printspeed_label", resourceCulture);
            }
        }
        
        internal static string wireframe_printspeed_up_desc {
            get {
                return ResourceManager.GetString("wireframe_printspeed_up_desc", resourceCulture);
            }
        }
        
        internal static string wireframe_printspeed_up_label {
            get {
                return ResourceManager.GetString("wireframe_printspeed_up_label", resourceCulture);
            }
        }
        
        internal static string wireframe_roof_drag_along_desc {
            get {
                return ResourceManager.GetString("wireframe_roof_drag_along_desc", resourceCulture);
            }
        }
        
        internal static string wireframe_roof_drag_along_label {
            get {
                return ResourceManager.GetString("wireframe_roof_drag_along_label", resourceCulture);
            }
        }
        
        internal static string wireframe_roof_fall_down_desc {
            get {
                return ResourceManager.GetString("wireframe_roof_fall_down_desc", resourceCulture);
            }
        }
        
        internal static string wireframe_roof_fall_down_label {
            get {
                return ResourceManager.GetString("wireframe_roof_fall_down_label", resourceCulture);
            }
        }
        
        internal static string wireframe_roof_inset_desc {
            get {
                return ResourceManager.GetString("wireframe_roof_inset_desc", resourceCulture);
            }
        }
        
        internal static string wireframe_roof_inset_label {
            get {
                return ResourceManager.GetString("wireframe_roof_inset_label", resourceCulture);
            }
        }
        
        internal static string wireframe_roof_outer_delay_desc {
            get {
                return ResourceManager.GetString("wireframe_roof_outer_delay_desc", resourceCulture);
            }
        }
        
        internal static string wireframe_roof_outer_delay_label {
            get {
                return ResourceManager.GetString("wireframe_roof_outer_delay_label", resourceCulture);
            }
        }
        
        internal static string wireframe_straight_before_down_desc {
            get {
                return ResourceManager.GetString("wireframe_straight_before_down_desc", resourceCulture);
            }
        }
        
        internal static string wireframe_straight_before_down_label {
            get {
                return ResourceManager.GetString("wireframe_straight_before_down_label", resourceCulture);
            }
        }
        
        internal static string wireframe_strategy_desc {
            get {
                return ResourceManager.GetString("wireframe_strategy_desc", resourceCulture);
            }
        }
        
        internal static string wireframe_strategy_label {
            get {
                return ResourceManager.GetString("wireframe_strategy_label", resourceCulture);
            }
        }
        
        internal static string wireframe_top_delay_desc {
            get {
                return ResourceManager.GetString("wireframe_top_delay_desc", resourceCulture);
            }
        }
        
        internal static string wireframe_top_delay_label {
            get {
                return ResourceManager.GetString("wireframe_top_delay_label", resourceCulture);
            }
        }
        
        internal static string wireframe_top_jump_desc {
            get {
                return ResourceManager.GetString("wireframe_top_jump_desc", resourceCulture);
            }
        }
        
        internal static string wireframe_top_jump_label {
            get {
                return ResourceManager.GetString("wireframe_top_jump_label", resourceCulture);
            }
        }
        
        internal static string wireframe_up_half_speed_desc {
            get {
                return ResourceManager.GetString("wireframe_up_half_speed_desc", resourceCulture);
            }
        }
        
        internal static string wireframe_up_half_speed_label {
            get {
                return ResourceManager.GetString("wireframe_up_half_speed_label", resourceCulture);
            }
        }
        
        internal static string xy_offset_desc {
            get {
                return ResourceManager.GetString("xy_offset_desc", resourceCulture);
            }
        }
        
        internal static string xy_offset_label {
            get {
                return ResourceManager.GetString("xy_offset_label", resourceCulture);
            }
        }
        
        internal static string xy_offset_layer_0_desc {
            get {
                return ResourceManager.GetString("xy_offset_layer_0_desc", resourceCulture);
            }
        }
        
        internal static string xy_offset_layer_0_label {
            get {
                return ResourceManager.GetString("xy_offset_layer_0_label", resourceCulture);
            }
        }
        
        internal static string YES {
            get {
                return ResourceManager.GetString("YES", resourceCulture);
            }
        }
        
        internal static string z_offset_layer_0_desc {
            get {
                return ResourceManager.GetString("z_offset_layer_0_desc", resourceCulture);
            }
        }
        
        internal static string z_offset_layer_0_label {
            get {
                return ResourceManager.GetString("z_offset_layer_0_label", resourceCulture);
            }
        }
        
        internal static string z_offset_taper_layers_desc {
            get {
                return ResourceManager.GetString("z_offset_taper_layers_desc", resourceCulture);
            }
        }
        
        internal static string z_offset_taper_layers_label {
            get {
                return ResourceManager.GetString("z_offset_taper_layers_label", resourceCulture);
            }
        }
        
        internal static string z_seam_angle_desc {
            get {
                return ResourceManager.GetString("z_seam_angle_desc", resourceCulture);
            }
        }
        
        internal static string z_seam_angle_label {
            get {
                return ResourceManager.GetString("z_seam_angle_label", resourceCulture);
            }
        }
        
        internal static string z_seam_corner_desc {
            get {
                return ResourceManager.GetString("z_seam_corner_desc", resourceCulture);
            }
        }
        
        internal static string z_seam_corner_label {
            get {
                return ResourceManager.GetString("z_seam_corner_label", resourceCulture);
            }
        }
        
        internal static string z_seam_relative_desc {
            get {
                return ResourceManager.GetString("z_seam_relative_desc", resourceCulture);
            }
        }
        
        internal static string z_seam_relative_label {
            get {
                return ResourceManager.GetString("z_seam_relative_label", resourceCulture);
            }
        }
        
        internal static string z_seam_type_desc {
            get {
                return ResourceManager.GetString("z_seam_type_desc", resourceCulture);
            }
        }
        
        internal static string z_seam_type_label {
            get {
                return ResourceManager.GetString("z_seam_type_label", resourceCulture);
            }
        }
        
        internal static string z_seam_x_desc {
            get {
                return ResourceManager.GetString("z_seam_x_desc", resourceCulture);
            }
        }
        
        internal static string z_seam_x_label {
            get {
                return ResourceManager.GetString("z_seam_x_label", resourceCulture);
            }
        }
        
        internal static string z_seam_y_desc {
            get {
                return ResourceManager.GetString("z_seam_y_desc", resourceCulture);
            }
        }
        
        internal static string z_seam_y_label {
            get {
                return ResourceManager.GetString("z_seam_y_label", resourceCulture);
            }
        }
        
        internal static string zig_zaggify_infill_desc {
            get {
                return ResourceManager.GetString("zig_zaggify_infill_desc", resourceCulture);
            }
        }
        
        internal static string zig_zaggify_infill_label {
            get {
                return ResourceManager.GetString("zig_zaggify_infill_label", resourceCulture);
            }
        }
        
        internal static string zig_zaggify_support_label {
            get {
                return ResourceManager.GetString("zig_zaggify_support_label", resourceCulture);
            }
        }
    }
}
