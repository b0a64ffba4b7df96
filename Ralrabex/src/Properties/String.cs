/*
 * Supplies user-interface text as static, read-only string properties, and each property's getter
 * looks up one named entry by calling ResourceManager.GetString with a fixed key and the shared
 * resourceCulture field. No value is stored. Every read repeats the lookup, so a change to
 * resourceCulture shows up on the next read. Each key is the getter's own property name, spelled
 * and cased the same way, so a property and its resource entry can only be renamed together.
 * Callers read a property by name and never build a key themselves.
 */
namespace Ralrabex.Properties
{
	internal partial class String
	{
		/// <summary>
		/// The HyFrmPrintSetting_Dlp_SliceOption keys run from here down to TabName. Each getter
		/// passes its literal key and the current resourceCulture to ResourceManager.GetString and
		/// returns that call's result unchanged. Nothing is cached, so two reads can give different
		/// text if resourceCulture is reassigned between them.
		/// </summary>
		internal static string HyFrmPrintSetting_Dlp_SliceOption_lblBuildSizeHeight {
			get {
				return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_lblBuildSizeHeight", resourceCulture);
			}
		}

		/// <summary>
		/// This getter and the Height getter above send separate keys that differ only in their
		/// last word. Each returns its own entry, and neither getter reads or falls back on the
		/// other.
		/// </summary>
		internal static string HyFrmPrintSetting_Dlp_SliceOption_lblBuildSizeWidth {
			get {
				return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_lblBuildSizeWidth", resourceCulture);
			}
		}

		/// <summary>
		/// This key carries the full SliceOption prefix. It is a different string from lbBuildTime
		/// further down, so the two properties look up unrelated entries even though their endings
		/// match.
		/// </summary>
		internal static string HyFrmPrintSetting_Dlp_SliceOption_lblBuildTime {
			get {
				return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_lblBuildTime", resourceCulture);
			}
		}

		internal static string HyFrmPrintSetting_Dlp_SliceOption_lblExposureTime {
			get {
				return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_lblExposureTime", resourceCulture);
			}
		}

		/// <summary>
		/// Three neighbouring getters use the keys lblLayer, lblLayerCount and lblLayers, which
		/// differ only by suffix. If a caller picks the wrong property, it gets another entry's
		/// text and no error is raised here.
		/// </summary>
		internal static string HyFrmPrintSetting_Dlp_SliceOption_lblLayer {
			get {
				return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_lblLayer", resourceCulture);
			}
		}

		internal static string HyFrmPrintSetting_Dlp_SliceOption_lblLayerCount {
			get {
				return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_lblLayerCount", resourceCulture);
			}
		}

		internal static string HyFrmPrintSetting_Dlp_SliceOption_lblLayers {
			get {
				return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_lblLayers", resourceCulture);
			}
		}

		internal static string HyFrmPrintSetting_Dlp_SliceOption_lblLift {
			get {
				return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_lblLift", resourceCulture);
			}
		}

		/// <summary>
		/// LiftDistance and LiftSpeed extend the lblLift key above. Each of the three is its own
		/// exact string, and no lookup is made by prefix.
		/// </summary>
		internal static string HyFrmPrintSetting_Dlp_SliceOption_lblLiftDistance {
			get {
				return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_lblLiftDistance", resourceCulture);
			}
		}

		internal static string HyFrmPrintSetting_Dlp_SliceOption_lblLiftSpeed {
			get {
				return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_lblLiftSpeed", resourceCulture);
			}
		}

		internal static string HyFrmPrintSetting_Dlp_SliceOption_lblNormalLayers {
			get {
				return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_lblNormalLayers", resourceCulture);
			}
		}

		/// <summary>
		/// The OutlineExposureOrder, OutlineExposureTime and OutlineThickness keys are separate
		/// from lblExposureTime and lblThickness. Changing one entry's text leaves the others as
		/// they are.
		/// </summary>
		internal static string HyFrmPrintSetting_Dlp_SliceOption_lblOutlineExposureOrder {
			get {
				return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_lblOutlineExposureOrder", resourceCulture);
			}
		}

		internal static string HyFrmPrintSetting_Dlp_SliceOption_lblOutlineExposureTime {
			get {
				return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_lblOutlineExposureTime", resourceCulture);
			}
		}

		internal static string HyFrmPrintSetting_Dlp_SliceOption_lblOutlineThickness {
			get {
				return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_lblOutlineThickness", resourceCulture);
			}
		}

		internal static string HyFrmPrintSetting_Dlp_SliceOption_lblRaftLayers {
			get {
				return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_lblRaftLayers", resourceCulture);
			}
		}

		/// <summary>
		/// The key is passed exactly as written, with a lower-case "offset". If the property name's
		/// casing is edited, the literal here must change with it and so must the resource entry,
		/// or the lookup no longer names the same entry.
		/// </summary>
		internal static string HyFrmPrintSetting_Dlp_SliceOption_lblRaftoffset {
			get {
				return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_lblRaftoffset", resourceCulture);
			}
		}

		internal static string HyFrmPrintSetting_Dlp_SliceOption_lblResin {
			get {
				return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_lblResin", resourceCulture);
			}
		}

		internal static string HyFrmPrintSetting_Dlp_SliceOption_lblResolution {
			get {
				return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_lblResolution", resourceCulture);
			}
		}

		internal static string HyFrmPrintSetting_Dlp_SliceOption_lblThickness {
			get {
				return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_lblThickness", resourceCulture);
			}
		}

		internal static string HyFrmPrintSetting_Dlp_SliceOption_lblTilt {
			get {
				return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_lblTilt", resourceCulture);
			}
		}

		internal static string HyFrmPrintSetting_Dlp_SliceOption_lblType {
			get {
				return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_lblType", resourceCulture);
			}
		}

		/// <summary>
		/// This is the last key in the SliceOption group. Like the rest, it is resolved on each
		/// read against whatever resourceCulture holds at that moment.
		/// </summary>
		internal static string HyFrmPrintSetting_Dlp_SliceOption_TabName {
			get {
				return ResourceManager.GetString("HyFrmPrintSetting_Dlp_SliceOption_TabName", resourceCulture);
			}
		}

		/// <summary>
		/// The Title keys from here to HyTransformPropertyTitle have no shared prefix. Each is a
		/// self-contained lookup name, and ReportSetting in this key is not the same word as
		/// PrintSetting in the group above.
		/// </summary>
		internal static string HyFrmReportSettingTitle {
			get {
				return ResourceManager.GetString("HyFrmReportSettingTitle", resourceCulture);
			}
		}

		internal static string HyFrmSupportEditor_Title {
			get {
				return ResourceManager.GetString("HyFrmSupportEditor_Title", resourceCulture);
			}
		}

		/// <summary>
		/// The Information, List, Preview and Transform title getters differ only in their middle
		/// word. Each one calls GetString once with its full key.
		/// </summary>
		internal static string HyInformationPropertyTitle {
			get {
				return ResourceManager.GetString("HyInformationPropertyTitle", resourceCulture);
			}
		}

		internal static string HyListPropertyTitle {
			get {
				return ResourceManager.GetString("HyListPropertyTitle", resourceCulture);
			}
		}

		internal static string HyPreviewPropertyTitle {
			get {
				return ResourceManager.GetString("HyPreviewPropertyTitle", resourceCulture);
			}
		}

		internal static string HyTransformPropertyTitle {
			get {
				return ResourceManager.GetString("HyTransformPropertyTitle", resourceCulture);
			}
		}

		/// <summary>
		/// The ICON_ getters are declared as string and return what GetString yields for their key.
		/// Whatever is stored under ICON_CROTATE and its neighbours reaches callers as text, not as
		/// an image object.
		/// </summary>
		internal static string ICON_CROTATE {
			get {
				return ResourceManager.GetString("ICON_CROTATE", resourceCulture);
			}
		}

		internal static string ICON_CSHIFT {
			get {
				return ResourceManager.GetString("ICON_CSHIFT", resourceCulture);
			}
		}

		internal static string ICON_CVIEW {
			get {
				return ResourceManager.GetString("ICON_CVIEW", resourceCulture);
			}
		}

		internal static string ICON_CZOOM {
			get {
				return ResourceManager.GetString("ICON_CZOOM", resourceCulture);
			}
		}

		/// <summary>
		/// The ICON_M keys are each looked up on their own. Adding another icon entry needs its own
		/// getter with a matching key, because these properties take no parameter to choose a key.
		/// </summary>
		internal static string ICON_MCOPY {
			get {
				return ResourceManager.GetString("ICON_MCOPY", resourceCulture);
			}
		}

		internal static string ICON_MDEL {
			get {
				return ResourceManager.GetString("ICON_MDEL", resourceCulture);
			}
		}

		internal static string ICON_MLOAD {
			get {
				return ResourceManager.GetString("ICON_MLOAD", resourceCulture);
			}
		}

		internal static string ICON_MMOVE {
			get {
				return ResourceManager.GetString("ICON_MMOVE", resourceCulture);
			}
		}

		internal static string ICON_MROTATE {
			get {
				return ResourceManager.GetString("ICON_MROTATE", resourceCulture);
			}
		}

		internal static string ICON_MSAVE {
			get {
				return ResourceManager.GetString("ICON_MSAVE", resourceCulture);
			}
		}

		internal static string ICON_MSCALE {
			get {
				return ResourceManager.GetString("ICON_MSCALE", resourceCulture);
			}
		}

		/// <summary>
		/// The ICON_P keys follow the same pattern. The getter is the only link between a property
		/// name and its entry, so renaming ICON_PSTART in one place alone breaks the match.
		/// </summary>
		internal static string ICON_PGCODE {
			get {
				return ResourceManager.GetString("ICON_PGCODE", resourceCulture);
			}
		}

		internal static string ICON_PPAUSE {
			get {
				return ResourceManager.GetString("ICON_PPAUSE", resourceCulture);
			}
		}

		internal static string ICON_PSET {
			get {
				return ResourceManager.GetString("ICON_PSET", resourceCulture);
			}
		}

		internal static string ICON_PSTART {
			get {
				return ResourceManager.GetString("ICON_PSTART", resourceCulture);
			}
		}

		internal static string ICON_PSTOP {
			get {
				return ResourceManager.GetString("ICON_PSTOP", resourceCulture);
			}
		}

		/// <summary>
		/// Ignore and Import use a single common word as the whole key. The string passed must
		/// match the resource entry's name exactly as written.
		/// </summary>
		internal static string Ignore {
			get {
				return ResourceManager.GetString("Ignore", resourceCulture);
			}
		}

		internal static string Import {
			get {
				return ResourceManager.GetString("Import", resourceCulture);
			}
		}

		/// <summary>
		/// The infill setting keys come as _desc and _label pairs. Each half of a pair is a
		/// separate GetString call, and nothing here makes the two agree or checks that both
		/// resolve.
		/// </summary>
		internal static string infill_angles_desc {
			get {
				return ResourceManager.GetString("infill_angles_desc", resourceCulture);
			}
		}

		internal static string infill_angles_label {
			get {
				return ResourceManager.GetString("infill_angles_label", resourceCulture);
			}
		}

		internal static string infill_before_walls_desc {
			get {
				return ResourceManager.GetString("infill_before_walls_desc", resourceCulture);
			}
		}

		internal static string infill_before_walls_label {
			get {
				return ResourceManager.GetString("infill_before_walls_label", resourceCulture);
			}
		}

		internal static string Infill_cmbInitialLayerFillType_Concentric {
			get {
				return ResourceManager.GetString("Infill_cmbInitialLayerFillType_Concentric", resourceCulture);
			}
		}

		internal static string Infill_cmbInitialLayerFillType_Line {
			get {
				return ResourceManager.GetString("Infill_cmbInitialLayerFillType_Line", resourceCulture);
			}
		}

		/// <summary>
		/// infill_desc and infill_label further on are the unsuffixed pair for the group. They are
		/// their own keys and are not used as a base that the longer infill_ keys build on.
		/// </summary>
		internal static string infill_desc {
			get {
				return ResourceManager.GetString("infill_desc", resourceCulture);
			}
		}

		internal static string infill_enable_travel_optimization_desc {
			get {
				return ResourceManager.GetString("infill_enable_travel_optimization_desc", resourceCulture);
			}
		}

		internal static string infill_enable_travel_optimization_label {
			get {
				return ResourceManager.GetString("infill_enable_travel_optimization_label", resourceCulture);
			}
		}

		internal static string infill_extruder_nr_desc {
			get {
				return ResourceManager.GetString("infill_extruder_nr_desc", resourceCulture);
			}
		}

		internal static string infill_extruder_nr_label {
			get {
				return ResourceManager.GetString("infill_extruder_nr_label", resourceCulture);
			}
		}

		internal static string infill_hollow_desc {
			get {
				return ResourceManager.GetString("infill_hollow_desc", resourceCulture);
			}
		}

		internal static string infill_hollow_label {
			get {
				return ResourceManager.GetString("infill_hollow_label", resourceCulture);
			}
		}

		internal static string infill_label {
			get {
				return ResourceManager.GetString("infill_label", resourceCulture);
			}
		}

		internal static string infill_line_distance_desc {
			get {
				return ResourceManager.GetString("infill_line_distance_desc", resourceCulture);
			}
		}

		internal static string infill_line_distance_label {
			get {
				return ResourceManager.GetString("infill_line_distance_label", resourceCulture);
			}
		}

		internal static string infill_line_width_desc {
			get {
				return ResourceManager.GetString("infill_line_width_desc", resourceCulture);
			}
		}

		internal static string infill_line_width_label {
			get {
				return ResourceManager.GetString("infill_line_width_label", resourceCulture);
			}
		}

		/// <summary>
		/// The infill_mesh and infill_mesh_order pairs share a start but are looked up as four
		/// unrelated keys. A reader of infill_mesh_label never sees the text of
		/// infill_mesh_order_label.
		/// </summary>
		internal static string infill_mesh_desc {
			get {
				return ResourceManager.GetString("infill_mesh_desc", resourceCulture);
			}
		}

		internal static string infill_mesh_label {
			get {
				return ResourceManager.GetString("infill_mesh_label", resourceCulture);
			}
		}

		internal static string infill_mesh_order_desc {
			get {
				return ResourceManager.GetString("infill_mesh_order_desc", resourceCulture);
			}
		}

		internal static string infill_mesh_order_label {
			get {
				return ResourceManager.GetString("infill_mesh_order_label", resourceCulture);
			}
		}

		internal static string infill_multiplier_desc {
			get {
				return ResourceManager.GetString("infill_multiplier_desc", resourceCulture);
			}
		}

		internal static string infill_multiplier_label {
			get {
				return ResourceManager.GetString("infill_multiplier_label", resourceCulture);
			}
		}

		/// <summary>
		/// The x and y offset pairs differ by one letter in the key. Each getter hard-codes its own
		/// letter, so swapping them would only show up as wrong text, not as a failure.
		/// </summary>
		internal static string infill_offset_x_desc {
			get {
				return ResourceManager.GetString("infill_offset_x_desc", resourceCulture);
			}
		}

		internal static string infill_offset_x_label {
			get {
				return ResourceManager.GetString("infill_offset_x_label", resourceCulture);
			}
		}

		internal static string infill_offset_y_desc {
			get {
				return ResourceManager.GetString("infill_offset_y_desc", resourceCulture);
			}
		}

		internal static string infill_offset_y_label {
			get {
				return ResourceManager.GetString("infill_offset_y_label", resourceCulture);
			}
		}

		internal static string infill_overlap_desc {
			get {
				return ResourceManager.GetString("infill_overlap_desc", resourceCulture);
			}
		}

		internal static string infill_overlap_label {
			get {
				return ResourceManager.GetString("infill_overlap_label", resourceCulture);
			}
		}

		/// <summary>
		/// The infill_overlap_mm pair is a separate key from infill_overlap and is not derived from
		/// it. Each of the four overlap getters makes one lookup.
		/// </summary>
		internal static string infill_overlap_mm_desc {
			get {
				return ResourceManager.GetString("infill_overlap_mm_desc", resourceCulture);
			}
		}

		internal static string infill_overlap_mm_label {
			get {
				return ResourceManager.GetString("infill_overlap_mm_label", resourceCulture);
			}
		}

		internal static string infill_pattern_desc {
			get {
				return ResourceManager.GetString("infill_pattern_desc", resourceCulture);
			}
		}

		internal static string infill_pattern_label {
			get {
				return ResourceManager.GetString("infill_pattern_label", resourceCulture);
			}
		}

		internal static string infill_sparse_density_desc {
			get {
				return ResourceManager.GetString("infill_sparse_density_desc", resourceCulture);
			}
		}

		internal static string infill_sparse_density_label {
			get {
				return ResourceManager.GetString("infill_sparse_density_label", resourceCulture);
			}
		}

		internal static string infill_sparse_thickness_desc {
			get {
				return ResourceManager.GetString("infill_sparse_thickness_desc", resourceCulture);
			}
		}

		internal static string infill_sparse_thickness_label {
			get {
				return ResourceManager.GetString("infill_sparse_thickness_label", resourceCulture);
			}
		}

		/// <summary>
		/// infill_support_angle_label and the infill_support_enabled pair that follows are
		/// independent lookups. Each returns only the text stored under its own key.
		/// </summary>
		internal static string infill_support_angle_label {
			get {
				return ResourceManager.GetString("infill_support_angle_label", resourceCulture);
			}
		}

		internal static string infill_support_enabled_desc {
			get {
				return ResourceManager.GetString("infill_support_enabled_desc", resourceCulture);
			}
		}

		internal static string infill_support_enabled_label {
			get {
				return ResourceManager.GetString("infill_support_enabled_label", resourceCulture);
			}
		}

		/// <summary>
		/// This key mixes a capital prefix, a txt segment and a trailing _2. All of it is part of
		/// the lookup string, so the suffix must stay in step with the resource entry.
		/// </summary>
		internal static string Infill_txtRate_2 {
			get {
				return ResourceManager.GetString("Infill_txtRate_2", resourceCulture);
			}
		}

		internal static string infill_wall_line_count_desc {
			get {
				return ResourceManager.GetString("infill_wall_line_count_desc", resourceCulture);
			}
		}

		internal static string infill_wall_line_count_label {
			get {
				return ResourceManager.GetString("infill_wall_line_count_label", resourceCulture);
			}
		}

		internal static string infill_wipe_dist_desc {
			get {
				return ResourceManager.GetString("infill_wipe_dist_desc", resourceCulture);
			}
		}

		internal static string infill_wipe_dist_label {
			get {
				return ResourceManager.GetString("infill_wipe_dist_label", resourceCulture);
			}
		}

		/// <summary>
		/// The initial_layer_line_width_factor pair starts a different prefix. Each getter still
		/// takes the same route: a literal key plus resourceCulture into GetString.
		/// </summary>
		internal static string initial_layer_line_width_factor_desc {
			get {
				return ResourceManager.GetString("initial_layer_line_width_factor_desc", resourceCulture);
			}
		}

		internal static string initial_layer_line_width_factor_label {
			get {
				return ResourceManager.GetString("initial_layer_line_width_factor_label", resourceCulture);
			}
		}

		/// <summary>
		/// The ironing_ getters come in _desc and _label pairs, and each is one call. The pairing
		/// comes only from the key names; the code does not group them.
		/// </summary>
		internal static string ironing_enabled_desc {
			get {
				return ResourceManager.GetString("ironing_enabled_desc", resourceCulture);
			}
		}

		internal static string ironing_enabled_label {
			get {
				return ResourceManager.GetString("ironing_enabled_label", resourceCulture);
			}
		}

		internal static string ironing_flow_desc {
			get {
				return ResourceManager.GetString("ironing_flow_desc", resourceCulture);
			}
		}

		internal static string ironing_flow_label {
			get {
				return ResourceManager.GetString("ironing_flow_label", resourceCulture);
			}
		}

		internal static string ironing_inset_desc {
			get {
				return ResourceManager.GetString("ironing_inset_desc", resourceCulture);
			}
		}

		internal static string ironing_inset_label {
			get {
				return ResourceManager.GetString("ironing_inset_label", resourceCulture);
			}
		}

		internal static string ironing_line_spacing_desc {
			get {
				return ResourceManager.GetString("ironing_line_spacing_desc", resourceCulture);
			}
		}

		internal static string ironing_line_spacing_label {
			get {
				return ResourceManager.GetString("ironing_line_spacing_label", resourceCulture);
			}
		}

		internal static string ironing_only_highest_layer_desc {
			get {
				return ResourceManager.GetString("ironing_only_highest_layer_desc", resourceCulture);
			}
		}

		internal static string ironing_only_highest_layer_label {
			get {
				return ResourceManager.GetString("ironing_only_highest_layer_label", resourceCulture);
			}
		}

		internal static string ironing_pattern_desc {
			get {
				return ResourceManager.GetString("ironing_pattern_desc", resourceCulture);
			}
		}

		internal static string ironing_pattern_label {
			get {
				return ResourceManager.GetString("ironing_pattern_label", resourceCulture);
			}
		}

		/// <summary>
		/// The jerk_ getters cover many motion categories with the same _desc and _label shape.
		/// Adding a category means adding two getters whose literal keys match the new resource
		/// entries.
		/// </summary>
		internal static string jerk_enabled_desc {
			get {
				return ResourceManager.GetString("jerk_enabled_desc", resourceCulture);
			}
		}

		internal static string jerk_enabled_label {
			get {
				return ResourceManager.GetString("jerk_enabled_label", resourceCulture);
			}
		}

		internal static string jerk_infill_desc {
			get {
				return ResourceManager.GetString("jerk_infill_desc", resourceCulture);
			}
		}

		internal static string jerk_infill_label {
			get {
				return ResourceManager.GetString("jerk_infill_label", resourceCulture);
			}
		}

		internal static string jerk_ironing_desc {
			get {
				return ResourceManager.GetString("jerk_ironing_desc", resourceCulture);
			}
		}

		internal static string jerk_ironing_label {
			get {
				return ResourceManager.GetString("jerk_ironing_label", resourceCulture);
			}
		}

		/// <summary>
		/// jerk_layer_0, jerk_print_layer_0 and jerk_travel_layer_0 are three separate keys that
		/// all end in _0. Here the _0 is only part of each key string and is not used as an index.
		/// </summary>
		internal static string jerk_layer_0_desc {
			get {
				return ResourceManager.GetString("jerk_layer_0_desc", resourceCulture);
			}
		}

		internal static string jerk_layer_0_label {
			get {
				return ResourceManager.GetString("jerk_layer_0_label", resourceCulture);
			}
		}

		internal static string jerk_prime_tower_desc {
			get {
				return ResourceManager.GetString("jerk_prime_tower_desc", resourceCulture);
			}
		}

		internal static string jerk_prime_tower_label {
			get {
				return ResourceManager.GetString("jerk_prime_tower_label", resourceCulture);
			}
		}

		internal static string jerk_print_desc {
			get {
				return ResourceManager.GetString("jerk_print_desc", resourceCulture);
			}
		}

		internal static string jerk_print_label {
			get {
				return ResourceManager.GetString("jerk_print_label", resourceCulture);
			}
		}

		internal static string jerk_print_layer_0_desc {
			get {
				return ResourceManager.GetString("jerk_print_layer_0_desc", resourceCulture);
			}
		}

		internal static string jerk_print_layer_0_label {
			get {
				return ResourceManager.GetString("jerk_print_layer_0_label", resourceCulture);
			}
		}

		internal static string jerk_roofing_desc {
			get {
				return ResourceManager.GetString("jerk_roofing_desc", resourceCulture);
			}
		}

		internal static string jerk_roofing_label {
			get {
				return ResourceManager.GetString("jerk_roofing_label", resourceCulture);
			}
		}

		internal static string jerk_skirt_brim_desc {
			get {
				return ResourceManager.GetString("jerk_skirt_brim_desc", resourceCulture);
			}
		}

		internal static string jerk_skirt_brim_label {
			get {
				return ResourceManager.GetString("jerk_skirt_brim_label", resourceCulture);
			}
		}

		internal static string jerk_support_bottom_desc {
			get {
				return ResourceManager.GetString("jerk_support_bottom_desc", resourceCulture);
			}
		}

		internal static string jerk_support_bottom_label {
			get {
				return ResourceManager.GetString("jerk_support_bottom_label", resourceCulture);
			}
		}

		/// <summary>
		/// jerk_support_desc and jerk_support_label are a pair, but their getters sit apart, with
		/// the support_infill and support_interface getters between them. Where a getter sits in
		/// the class does not affect its lookup.
		/// </summary>
		internal static string jerk_support_desc {
			get {
				return ResourceManager.GetString("jerk_support_desc", resourceCulture);
			}
		}

		internal static string jerk_support_infill_desc {
			get {
				return ResourceManager.GetString("jerk_support_infill_desc", resourceCulture);
			}
		}

		internal static string jerk_support_infill_label {
			get {
				return ResourceManager.GetString("jerk_support_infill_label", resourceCulture);
			}
		}

		internal static string jerk_support_interface_desc {
			get {
				return ResourceManager.GetString("jerk_support_interface_desc", resourceCulture);
			}
		}

		internal static string jerk_support_interface_label {
			get {
				return ResourceManager.GetString("jerk_support_interface_label", resourceCulture);
			}
		}

		internal static string jerk_support_label {
			get {
				return ResourceManager.GetString("jerk_support_label", resourceCulture);
			}
		}

		internal static string jerk_support_roof_desc {
			get {
				return ResourceManager.GetString("jerk_support_roof_desc", resourceCulture);
			}
		}

		internal static string jerk_support_roof_label {
			get {
				return ResourceManager.GetString("jerk_support_roof_label", resourceCulture);
			}
		}

		internal static string jerk_topbottom_desc {
			get {
				return ResourceManager.GetString("jerk_topbottom_desc", resourceCulture);
			}
		}

		internal static string jerk_topbottom_label {
			get {
				return ResourceManager.GetString("jerk_topbottom_label", resourceCulture);
			}
		}

		internal static string jerk_travel_desc {
			get {
				return ResourceManager.GetString("jerk_travel_desc", resourceCulture);
			}
		}

		internal static string jerk_travel_label {
			get {
				return ResourceManager.GetString("jerk_travel_label", resourceCulture);
			}
		}

		internal static string jerk_travel_layer_0_desc {
			get {
				return ResourceManager.GetString("jerk_travel_layer_0_desc", resourceCulture);
			}
		}

		internal static string jerk_travel_layer_0_label {
			get {
				return ResourceManager.GetString("jerk_travel_layer_0_label", resourceCulture);
			}
		}

		/// <summary>
		/// jerk_wall_0, jerk_wall and jerk_wall_x are three distinct keys. In each one, the final
		/// segment is part of the key string passed to GetString.
		/// </summary>
		internal static string jerk_wall_0_desc {
			get {
				return ResourceManager.GetString("jerk_wall_0_desc", resourceCulture);
			}
		}

		internal static string jerk_wall_0_label {
			get {
				return ResourceManager.GetString("jerk_wall_0_label", resourceCulture);
			}
		}

		internal static string jerk_wall_desc {
			get {
				return ResourceManager.GetString("jerk_wall_desc", resourceCulture);
			}
		}

		internal static string jerk_wall_label {
			get {
				return ResourceManager.GetString("jerk_wall_label", resourceCulture);
			}
		}

		internal static string jerk_wall_x_desc {
			get {
				return ResourceManager.GetString("jerk_wall_x_desc", resourceCulture);
			}
		}

		internal static string jerk_wall_x_label {
			get {
				return ResourceManager.GetString("jerk_wall_x_label", resourceCulture);
			}
		}

		/// <summary>
		/// The label_ getters use mixed casing after the prefix, such as label_Depth beside
		/// label_select. Each key is passed exactly as typed, so the casing belongs to the name
		/// that must match.
		/// </summary>
		internal static string label_Depth {
			get {
				return ResourceManager.GetString("label_Depth", resourceCulture);
			}
		}

		internal static string label_Down {
			get {
				return ResourceManager.GetString("label_Down", resourceCulture);
			}
		}

		internal static string label_Height {
			get {
				return ResourceManager.GetString("label_Height", resourceCulture);
			}
		}

		/// <summary>
		/// label_Name_0 and label_Name_1 are two fixed keys, not one key with an index. A caller
		/// that needs a further number needs another getter, because none of these properties takes
		/// a parameter.
		/// </summary>
		internal static string label_Name_0 {
			get {
				return ResourceManager.GetString("label_Name_0", resourceCulture);
			}
		}

		internal static string label_Name_1 {
			get {
				return ResourceManager.GetString("label_Name_1", resourceCulture);
			}
		}

		internal static string label_PosX {
			get {
				return ResourceManager.GetString("label_PosX", resourceCulture);
			}
		}

		internal static string label_PosY {
			get {
				return ResourceManager.GetString("label_PosY", resourceCulture);
			}
		}

		internal static string label_select {
			get {
				return ResourceManager.GetString("label_select", resourceCulture);
			}
		}

		internal static string label_Type {
			get {
				return ResourceManager.GetString("label_Type", resourceCulture);
			}
		}

		internal static string label_Width {
			get {
				return ResourceManager.GetString("label_Width", resourceCulture);
			}
		}

		/// <summary>
		/// This key has no underscore after "label", which makes it a different string from the
		/// label_ keys above even though they share a start.
		/// </summary>
		internal static string labelNumberOfCopies {
			get {
				return ResourceManager.GetString("labelNumberOfCopies", resourceCulture);
			}
		}

		/// <summary>
		/// The layer_ getters return the _desc and _label text for layer settings. layer_height_0
		/// and layer_height are separate keys, so the text for the first one can differ from the
		/// general one.
		/// </summary>
		internal static string layer_0_z_overlap_desc {
			get {
				return ResourceManager.GetString("layer_0_z_overlap_desc", resourceCulture);
			}
		}

		internal static string layer_0_z_overlap_label {
			get {
				return ResourceManager.GetString("layer_0_z_overlap_label", resourceCulture);
			}
		}

		internal static string layer_height_0_desc {
			get {
				return ResourceManager.GetString("layer_height_0_desc", resourceCulture);
			}
		}

		internal static string layer_height_0_label {
			get {
				return ResourceManager.GetString("layer_height_0_label", resourceCulture);
			}
		}

		internal static string layer_height_desc {
			get {
				return ResourceManager.GetString("layer_height_desc", resourceCulture);
			}
		}

		internal static string layer_height_label {
			get {
				return ResourceManager.GetString("layer_height_label", resourceCulture);
			}
		}

		/// <summary>
		/// The x and y layer-start pairs are four separate lookups, each keyed by its full literal
		/// name.
		/// </summary>
		internal static string layer_start_x_desc {
			get {
				return ResourceManager.GetString("layer_start_x_desc", resourceCulture);
			}
		}

		internal static string layer_start_x_label {
			get {
				return ResourceManager.GetString("layer_start_x_label", resourceCulture);
			}
		}

		internal static string layer_start_y_desc {
			get {
				return ResourceManager.GetString("layer_start_y_desc", resourceCulture);
			}
		}

		internal static string layer_start_y_label {
			get {
				return ResourceManager.GetString("layer_start_y_label", resourceCulture);
			}
		}

		/// <summary>
		/// The whole compound name is the key. It is sent in one call with resourceCulture, and its
		/// parts are not looked up separately.
		/// </summary>
		internal static string LayerControl_VisibleClippingUpperPartButton {
			get {
				return ResourceManager.GetString("LayerControl_VisibleClippingUpperPartButton", resourceCulture);
			}
		}

		/// <summary>
		/// This key has an lb prefix, not lbl. It is therefore a different string from the lbl keys
		/// that follow and from the SliceOption lblBuildTime key above.
		/// </summary>
		internal static string lbBuildTime {
			get {
				return ResourceManager.GetString("lbBuildTime", resourceCulture);
			}
		}

		/// <summary>
		/// The LBL_ keys are written in upper case. The literal sent to GetString must match the
		/// resource entry's name as written here.
		/// </summary>
		internal static string LBL_EXT_LOADNEWFILAMENT {
			get {
				return ResourceManager.GetString("LBL_EXT_LOADNEWFILAMENT", resourceCulture);
			}
		}

		/// <summary>
		/// LBL_EXT1_LOSTFILAMENT and LBL_EXT2_LOSTFILAMENT are two fixed keys. The digit is part of
		/// each string, so a caller picks the matching property rather than building the key from a
		/// number.
		/// </summary>
		internal static string LBL_EXT1_LOSTFILAMENT {
			get {
				return ResourceManager.GetString("LBL_EXT1_LOSTFILAMENT", resourceCulture);
			}
		}

		internal static string LBL_EXT2_LOSTFILAMENT {
			get {
				return ResourceManager.GetString("LBL_EXT2_LOSTFILAMENT", resourceCulture);
			}
		}

		/// <summary>
		/// The lbl getters start here. Each makes one GetString call per read with the
		/// resourceCulture value current at that moment.
		/// </summary>
		internal static string lblAutoUpdate {
			get {
				return ResourceManager.GetString("lblAutoUpdate", resourceCulture);
			}
		}

		internal static string lblBackfaceColor {
			get {
				return ResourceManager.GetString("lblBackfaceColor", resourceCulture);
			}
		}

		internal static string lblBaseHeight {
			get {
				return ResourceManager.GetString("lblBaseHeight", resourceCulture);
			}
		}

		/// <summary>
		/// The lblBasic_ keys group setting labels under Filament, Infill, Quality, Speed, Support
		/// and Temp. Each sub-entry, such as lblBasic_FilamentMaterial, is its own key, not a child
		/// looked up from its title key.
		/// </summary>
		internal static string lblBasic_FilamentMaterial {
			get {
				return ResourceManager.GetString("lblBasic_FilamentMaterial", resourceCulture);
			}
		}

		internal static string lblBasic_FilamentTitle {
			get {
				return ResourceManager.GetString("lblBasic_FilamentTitle", resourceCulture);
			}
		}

		internal static string lblBasic_InfillRate {
			get {
				return ResourceManager.GetString("lblBasic_InfillRate", resourceCulture);
			}
		}

		/// <summary>
		/// This key is taken exactly as spelled, "Tilte". Any edit to the spelling must be made to
		/// the property, the literal and the resource entry together, or the lookup names a
		/// different entry.
		/// </summary>
		internal static string lblBasic_InfillTilte {
			get {
				return ResourceManager.GetString("lblBasic_InfillTilte", resourceCulture);
			}
		}

		internal static string lblBasic_QualityLayer {
			get {
				return ResourceManager.GetString("lblBasic_QualityLayer", resourceCulture);
			}
		}

		internal static string lblBasic_QualityTitle {
			get {
				return ResourceManager.GetString("lblBasic_QualityTitle", resourceCulture);
			}
		}

		internal static string lblBasic_QualityWall {
			get {
				return ResourceManager.GetString("lblBasic_QualityWall", resourceCulture);
			}
		}

		internal static string lblBasic_SpeedPrint {
			get {
				return ResourceManager.GetString("lblBasic_SpeedPrint", resourceCulture);
			}
		}

		internal static string lblBasic_SpeedTitle {
			get {
				return ResourceManager.GetString("lblBasic_SpeedTitle", resourceCulture);
			}
		}

		internal static string lblBasic_SpeedTravel {
			get {
				return ResourceManager.GetString("lblBasic_SpeedTravel", resourceCulture);
			}
		}

		internal static string lblBasic_SupportTitle {
			get {
				return ResourceManager.GetString("lblBasic_SupportTitle", resourceCulture);
			}
		}

		internal static string lblBasic_TempBed {
			get {
				return ResourceManager.GetString("lblBasic_TempBed", resourceCulture);
			}
		}

		/// <summary>
		/// lblBasic_TempBedEndtime and lblBasic_TempBed share a start but are unrelated lookups.
		/// Reading one never returns the other's text.
		/// </summary>
		internal static string lblBasic_TempBedEndtime {
			get {
				return ResourceManager.GetString("lblBasic_TempBedEndtime", resourceCulture);
			}
		}

		internal static string lblBasic_TempChamber {
			get {
				return ResourceManager.GetString("lblBasic_TempChamber", resourceCulture);
			}
		}

		internal static string lblBasic_TempExt {
			get {
				return ResourceManager.GetString("lblBasic_TempExt", resourceCulture);
			}
		}

		internal static string lblBasic_TempTitle {
			get {
				return ResourceManager.GetString("lblBasic_TempTitle", resourceCulture);
			}
		}

		/// <summary>
		/// The lblBasicSetting keys have no underscore after "Basic", so they do not overlap with
		/// the lblBasic_ keys above. lblBasicSettingInfill and lblBasic_InfillRate, for example,
		/// are separate strings.
		/// </summary>
		internal static string lblBasicSettingAdhesion {
			get {
				return ResourceManager.GetString("lblBasicSettingAdhesion", resourceCulture);
			}
		}

		internal static string lblBasicSettingFilament {
			get {
				return ResourceManager.GetString("lblBasicSettingFilament", resourceCulture);
			}
		}

		internal static string lblBasicSettingInfill {
			get {
				return ResourceManager.GetString("lblBasicSettingInfill", resourceCulture);
			}
		}

		internal static string lblBasicSettingLayerHeight {
			get {
				return ResourceManager.GetString("lblBasicSettingLayerHeight", resourceCulture);
			}
		}

		internal static string lblBasicSettingQuality {
			get {
				return ResourceManager.GetString("lblBasicSettingQuality", resourceCulture);
			}
		}

		internal static string lblBasicSettingSeamType {
			get {
				return ResourceManager.GetString("lblBasicSettingSeamType", resourceCulture);
			}
		}

		internal static string lblBasicSettingSupport {
			get {
				return ResourceManager.GetString("lblBasicSettingSupport", resourceCulture);
			}
		}

		/// <summary>
		/// The three SupportAngle, SupportExpansion and SupportInterface keys extend
		/// lblBasicSettingSupport above. Each one is still resolved alone and does not depend on
		/// that shorter key.
		/// </summary>
		internal static string lblBasicSettingSupportAngle {
			get {
				return ResourceManager.GetString("lblBasicSettingSupportAngle", resourceCulture);
			}
		}

		internal static string lblBasicSettingSupportExpansion {
			get {
				return ResourceManager.GetString("lblBasicSettingSupportExpansion", resourceCulture);
			}
		}

		internal static string lblBasicSettingSupportInterface {
			get {
				return ResourceManager.GetString("lblBasicSettingSupportInterface", resourceCulture);
			}
		}

		/// <summary>
		/// lblCheckAll and lblComment are single-entry lookups with no partner key. They follow the
		/// same route: key and resourceCulture into GetString, with the result returned as is.
		/// </summary>
		internal static string lblCheckAll {
			get {
				return ResourceManager.GetString("lblCheckAll", resourceCulture);
			}
		}

		internal static string lblComment {
			get {
				return ResourceManager.GetString("lblComment", resourceCulture);
			}
		}

		/// <summary>
		/// The lblConvert keys begin here. They have no underscore, so every word after lblConvert
		/// is part of one continuous key string.
		/// </summary>
		internal static string lblConvertAdvancedOption {
			get {
				return ResourceManager.GetString("lblConvertAdvancedOption", resourceCulture);
			}
		}

		internal static string lblConvertBorder {
			get {
				return ResourceManager.GetString("lblConvertBorder", resourceCulture);
			}
		}

		/// <summary>
		/// lblConvertBorderAdd and lblConvertBorderDilate extend lblConvertBorder above. All three
		/// are exact keys that are looked up separately on every read.
		/// </summary>
		internal static string lblConvertBorderAdd {
			get {
				return ResourceManager.GetString("lblConvertBorderAdd", resourceCulture);
			}
		}

		/// <summary>
		/// This is the last getter here. Like every other one, it returns whatever
		/// ResourceManager.GetString gives for its literal key under resourceCulture, and it stores
		/// nothing between calls.
		/// </summary>
		internal static string lblConvertBorderDilate {
			get {
				return ResourceManager.GetString("lblConvertBorderDilate", resourceCulture);
			}
		}
	}
}
