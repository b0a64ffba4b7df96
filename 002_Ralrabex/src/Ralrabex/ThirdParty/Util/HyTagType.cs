/*
 * Gives each tag of a tagged data layout its numeric code, grouped by leading hex digit: 0x1xxx
 * header and settings, 0x2xxx print monitoring, 0x3xxx sliced polygons, 0x4xxx print options,
 * 0x5xxx G-code and 0x6xxx slice images, with 0xE000 and 0xE001 outside them all. Most regions
 * open with a START code and close with an END code near the top of their range. Declaration order
 * does not follow numeric order, so only the assigned values count.
 */
namespace Ralrabex.ThirdParty.Util
{
        public enum HyTagType
        {
            /// <summary>
            /// HY_TAG_START pairs with HY_TAG_END (0xE001) as the outermost markers.
            /// </summary>
            HY_TAG_START = 0xE000,

            // 헤더(settings) 영역
            HY_TAG_VERSION = 0x1000,
            HY_TAG_FW_VERSION = 0x1001,
            HY_TAG_SW_VERSION = 0x1002,
            HY_TAG_DEVICE_NAME = 0x1003,
            HY_TAG_DATA_HEADER = 0x1004,
            HY_TAG_COMMENT = 0x1005,

            /// <summary>
            /// Width, height, format and length describe the thumbnail carried under
            /// HY_TAG_THUMB_IMAGE_DATA.
            /// </summary>
            HY_TAG_THUMB_IMAGE = 0x1010,
            HY_TAG_THUMB_IMAGE_WIDTH = 0x1011,
            HY_TAG_THUMB_IMAGE_HEIGHT = 0x1012,
            HY_TAG_THUMB_IMAGE_FORMAT = 0x1013,
            HY_TAG_THUMB_IMAGE_LENGTH = 0x1014,
            HY_TAG_THUMB_IMAGE_DATA = 0x1015,
            /// <summary>
            /// There is one location tag each for the G-code, slice image table, sliced polygon,
            /// STL, pedestal and support data.
            /// </summary>
            HY_TAG_GCODE_DATA_LOCATION = 0x1016,
            HY_TAG_SLICE_IMAGE_TABLE_LOCATION = 0x1017,
            HY_TAG_SLICED_POLYGON_DATA_LOCATION = 0x1018,
            HY_TAG_STL_DATA_LOCATION = 0x1019,
            HY_TAG_PEDESTAL_DATA_LOCATION = 0x101A,
            HY_TAG_SUPPORT_DATA_LOCATION = 0x101B,
            HY_TAG_FILE_LENGTH = 0x101C,

            // 헤더(settings) > 슬라이스 정보(slice)
            HY_TAG_SLICE_INFORMATION_START = 0X1200,
            /// <summary>
            /// Slice information nests inside the header, with fields 0x1201 to 0x120D between
            /// START 0x1200 and END 0x12F0.
            /// </summary>
            HY_TAG_SLICE_INFORMATION_NAME = 0X1201,
            HY_TAG_SLICE_INFORMATION_MATERIAL = 0X1202,
            HY_TAG_SLICE_INFORMATION_ESTIMATE_TIME = 0X1203,
            HY_TAG_SLICE_INFORMATION_MATERIAL_COST = 0X1204,
            HY_TAG_SLICE_INFORMATION_LAYER_COUNT = 0X1205,
            HY_TAG_SLICE_INFORMATION_INITIALIZE_LAYER_COUNT = 0X1206,
            HY_TAG_SLICE_INFORMATION_INITIALIZE_THICKNESS = 0X1207,
            HY_TAG_SLICE_INFORMATION_THICKNESS = 0X1208,
            HY_TAG_SLICE_INFORMATION_GCODE_COUNT = 0X1209,
            HY_TAG_SLICE_INFORMATION_TEMPERATURE_EXT1 = 0X120A,
            HY_TAG_SLICE_INFORMATION_TEMPERATURE_EXT2 = 0X120B,
            HY_TAG_SLICE_INFORMATION_TEMPERATURE_BED = 0X120C,
            HY_TAG_SLICE_INFORMATION_TEMPERATURE_CHAMBER = 0X120D,
            HY_TAG_SLICE_INFORMATION_END = 0X12F0,

            //헤더(settings) > 추가 정보(extra)
            HY_TAG_EXTRA_START = 0X1300,
            /// <summary>
            /// The extra block follows the same pattern, with fields 0x1301 to 0x1305 between
            /// 0x1300 and 0x13F0. HY_TAG_EXTRA_RESERVED takes 0x13EF, the last code before that
            /// END.
            /// </summary>
            HY_TAG_EXTRA_AUTHOR_NAME = 0X1301,
            HY_TAG_EXTRA_COMPANY_NAME = 0X1302,
            HY_TAG_EXTRA_PASSWORD = 0X1303,
            HY_TAG_EXTRA_SECURITY_KEY = 0X1304,
            HY_TAG_EXTRA_GENERATE_TIME = 0X1305,
            HY_TAG_EXTRA_RESERVED = 0X13ef,
            HY_TAG_EXTRA_END = 0X13F0,

            /// <summary>
            /// Declared after both sub-blocks, but its value 0x1006 comes right after
            /// HY_TAG_COMMENT (0x1005).
            /// </summary>
            HY_TAG_HEADER_END = 0x1006,

            //CRC
            HY_TAG_CRC = 0x1100,


            // 출력 모니터링 정보(print_monitor_data) 영역
            HY_TAG_PRINT_MONITOR_DATA = 0x2000,
            /// <summary>
            /// Monitoring values 0x2001 to 0x2008 follow HY_TAG_PRINT_MONITOR_DATA; this region has
            /// no END code.
            /// </summary>
            HY_TAG_Z_AXIS_VALUE = 0x2001,
            HY_TAG_EXTRUDE_TEMPERATURE = 0x2002,
            HY_TAG_BED_TEMPERATURE = 0x2003,
            HY_TAG_EXTRUDE_SET_TEMPERATURE = 0x2004,
            HY_TAG_BED_SET_TEMPERATURE = 0x2005,
            HY_TAG_EXTRUDE_PWM = 0x2006,
            HY_TAG_BED_PWM = 0x2007,
            HY_TAG_ELAPSED_TIME = 0x2008,

            // 슬라이스 폴리곤 정보(sliced_data) 영역
            HY_TAG_SLICED_POLYGON_DATA_START = 0x3000,
            /// <summary>
            /// Polygon data comes as SIZE/DATA pairs for layers, part groups, parts and raw
            /// polygons.
            /// </summary>
            HY_TAG_LAYER_SIZE = 0x3001,
            HY_TAG_LAYER_DATA = 0x3002,
            HY_TAG_LAYER_Z_VALUE = 0x3003,
            HY_TAG_LAYER_THICKNESS = 0x3004,
            HY_TAG_PART_GROUP_SIZE = 0x3005,
            HY_TAG_PART_GROUP_DATA = 0x3006,
            HY_TAG_PART_SIZE = 0x3007,
            HY_TAG_PART_DATA = 0x3008,
            HY_TAG_RAW_POLYGON_SIZE = 0x3009,
            HY_TAG_RAW_POLYGON_DATA = 0x300A,
            HY_TAG_SLICED_POLYGON_DATA_END = 0x3F00,
            /// <summary>
            /// Declared after its END, yet 0x3100 lies inside the 0x3000–0x3F00 range.
            /// </summary>
            HY_TAG_SLICED_POLYGON_DATA_COMPRESSED_START = 0x3100,

            // 출력 옵션(option) 영역
            HY_TAG_PRINT_OPTION = 0x4000,
            /// <summary>
            /// The normal and compressed stream tags sit inside the 0x4000–0x4F00 option range.
            /// </summary>
            HY_TAG_PRINT_OPTION_STREAM_NORMAL = 0x4600,
            HY_TAG_PRINT_OPTION_STREAM_COMPRESSED = 0x4601,
            HY_TAG_PRINT_OPTION_END = 0x4F00,

            // G-Code 정보(gcode_data) 영역
            HY_TAG_GCODE_DATA_START = 0X5000,
            /// <summary>
            /// Each G-code entry spans HY_TAG_GCODE_START to HY_TAG_GCODE_END (0x5010–0x502F)
            /// within the 0x5000–0x5F00 block. Parameters get one tag per letter; 0x5012 is
            /// unassigned.
            /// </summary>
            HY_TAG_GCODE_START = 0X5010,
            HY_TAG_GCODE_CODE = 0X5011,
            HY_TAG_GCODE_PARAM_X = 0X5013,
            HY_TAG_GCODE_PARAM_Y = 0X5014,
            HY_TAG_GCODE_PARAM_Z = 0X5015,
            HY_TAG_GCODE_PARAM_E = 0X5016,
            HY_TAG_GCODE_PARAM_F = 0X5017,
            HY_TAG_GCODE_PARAM_S = 0X5018,
            HY_TAG_GCODE_PARAM_T = 0X5019,
            HY_TAG_GCODE_PARAM_I = 0X501A,
            HY_TAG_GCODE_PARAM_COMMENT = 0X501B,
            HY_TAG_GCODE_PARAM_STRING = 0X501C,
            HY_TAG_GCODE_PREVIOUS_POSITION = 0X501D,
            HY_TAG_GCODE_NEXT_POSITION = 0X501E,
            HY_TAG_GCODE_END = 0X502F,
            HY_TAG_GCODE_DATA_END = 0X5F00,

            // 슬라이스 이미지 테이블(slic e_image_table) 영역
            HY_TAG_SLICE_IMAGE_TABLE_START = 0X6001,
            HY_TAG_SLICE_IMAGE_TOTAL_SIZE = 0X6002,
            /// <summary>
            /// Per-image information runs from 0x6010 to 0x601F inside a table spanning 0x6001 to
            /// 0x6F00.
            /// </summary>
            HY_TAG_SLICE_IMAGE_INFO_START = 0X6010,
            HY_TAG_SLICE_IMAGE_WIDTH = 0X6011,
            HY_TAG_SLICE_IMAGE_HEIGHT = 0X6012,
            HY_TAG_SLICE_IMAGE_FORMAT = 0X6014,
            HY_TAG_SLICE_IMAGE_INDEX = 0X6015,
            HY_TAG_SLICE_IMAGE_LOCATION = 0X6016,
            HY_TAG_SLICE_IMAGE_SIZE = 0X6017,
            HY_TAG_SLICE_OUTLINE_LOCATION = 0X6018,
            HY_TAG_SLICE_OUTLINE_SIZE = 0X6019,
            HY_TAG_SLICE_IMAGE_INFO_END = 0X601F,
            HY_TAG_SLICE_IMAGE_TABLE_END = 0X6F00,

            // 슬라이스 데이터(slice_image_data) 영역
            HY_TAG_SLICE_IMAGE_DATA_START = 0X6020,
            HY_TAG_SLICE_IMAGE_DATA = 0X6021,
            HY_TAG_SLICE_OUTLINE_DATA = 0X6022,
            HY_TAG_SLICE_IMAGE_DATA_END = 0X602F,

            HY_TAG_END = 0xE001,
        }
}
