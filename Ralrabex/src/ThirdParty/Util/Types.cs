/*
 * Declares numeric code sets for XML property categories, XML edit errors, image pixel formats,
 * license policies, printing methods and the tag identifiers of a tagged data layout. Every member
 * here has an explicit value, so its number does not change if members are reordered or inserted.
 * HyTagType groups its tags into hex ranges for header, slice information, extra, print
 * monitoring, sliced polygon, print option, G-code and slice image data. Many of these ranges are
 * bracketed by START and END tags.
 */
using System;

namespace Ralrabex.ThirdParty.Util
{
    /// <summary>
    /// Categories are numbered 0 to 5. Any stored numeric value keeps its meaning only while these
    /// explicit numbers stay unchanged.
    /// </summary>
    [Serializable]
    public enum XmlBasePropertyType
    {
        HyDeviceBase = 0,
        HyMaterialBase = 1,
        HyPrintOptionBase = 2,
        HyTemperatureOptionBase = 3,
        HySpeedOptionBase = 4,
        HyVersionInfo = 5,
    };

    /// <summary>
    /// Reasons an XML key edit is rejected: the key already exists, the key name is empty, or the
    /// value is empty.
    /// </summary>
    [Serializable]
    public enum XmlEditErrorReason
    {
        AlreadyKeyExist = 0,
        EmptyKeyName = 1,
        EmptyValue = 2
    };

    /// <summary>
    /// Formats come in pairs per bit depth, with the normal variant even and the compressed variant
    /// odd. The value is twice the depth index plus one when compressed, so 24-bit compressed is
    /// 2*2+1 = 5, and value &amp; 1 tells compressed from normal.
    /// </summary>
    [Serializable]
    public enum HyImageFormat
    {
        HY_IMAGE_FORMAT_1BIT_NORMAL = 0,
        HY_IMAGE_FORMAT_1BIT_COMPRESS = 1,
        HY_IMAGE_FORMAT_8BIT_NORMAL = 2,
        HY_IMAGE_FORMAT_8BIT_COMPRESS = 3,
        HY_IMAGE_FORMAT_24BIT_NORMAL = 4,
        HY_IMAGE_FORMAT_24BIT_COMPRESS = 5,
        HY_IMAGE_FORMAT_32BIT_NORMAL = 6,
        HY_IMAGE_FORMAT_32BIT_COMPRESS = 7,
    };

    /// <summary>
    /// Unlike the neighbouring enums, this one has no Serializable attribute.
    /// </summary>
    public enum HyLicensePolicyType
    {
        LT_NONE = 0,
        LT_UNLIMITED = 1,
        LT_EVALUATION = 2,
    };

    /// <summary>
    /// Printing technologies, fixed at 0 to 2.
    /// </summary>
    [Serializable]
    public enum HyPrintingMethod
    {
        FDM = 0,
        DLP = 1,
        SLA = 2,
    };

    /// <summary>
    /// Tag values do not follow declaration order: HY_TAG_HEADER_END and HY_TAG_CRC are declared
    /// after the extra group but lie numerically among the header tags. Comparisons must use the
    /// values, not positions.
    /// </summary>
    public enum HyTagType
    {
        /// <summary>
        /// The overall start and end tags use 0xE000 and 0xE001, above every section range, so they
        /// cannot collide with any section tag.
        /// </summary>
        HY_TAG_START = 0xE000,

        /// <summary>
        /// Header tags run from 0x1000 upward. 0x1006 is not used in this run because it belongs to
        /// HY_TAG_HEADER_END, declared further down.
        /// </summary>
        HY_TAG_VERSION = 0x1000,
        HY_TAG_FW_VERSION = 0x1001,
        HY_TAG_SW_VERSION = 0x1002,
        HY_TAG_DEVICE_NAME = 0x1003,
        HY_TAG_DATA_HEADER = 0x1004,
        HY_TAG_COMMENT = 0x1005,
        HY_TAG_HOST_VERSION = 0x1007,

        HY_TAG_THUMB_IMAGE = 0x1010,
        HY_TAG_THUMB_IMAGE_WIDTH = 0x1011,
        HY_TAG_THUMB_IMAGE_HEIGHT = 0x1012,
        HY_TAG_THUMB_IMAGE_FORMAT = 0x1013,
        HY_TAG_THUMB_IMAGE_LENGTH = 0x1014,
        HY_TAG_THUMB_IMAGE_DATA = 0x1015,

        HY_TAG_GCODE_DATA_LOCATION = 0x1016,
        HY_TAG_SLICE_IMAGE_TABLE_LOCATION = 0x1017,
        HY_TAG_SLICED_POLYGON_DATA_LOCATION = 0x1018,
        HY_TAG_STL_DATA_LOCATION = 0x1019,
        HY_TAG_PEDESTAL_DATA_LOCATION = 0x101A,
        HY_TAG_SUPPORT_DATA_LOCATION = 0x101B,
        HY_TAG_FILE_LENGTH = 0x101C,
        HY_TAG_GCODE_DATA_LENGTH = 0x101D,

        /// <summary>
        /// Slice information tags lie between 0x1200 and the end marker 0x12F0. The fields in use
        /// occupy 0x1201 to 0x1214.
        /// </summary>
        HY_TAG_SLICE_INFORMATION_START = 0x1200,
        HY_TAG_SLICE_INFORMATION_NAME = 0x1201,
        HY_TAG_SLICE_INFORMATION_MATERIAL = 0x1202,
        HY_TAG_SLICE_INFORMATION_ESTIMATE_TIME = 0x1203,
        HY_TAG_SLICE_INFORMATION_MATERIAL_COST = 0x1204,
        HY_TAG_SLICE_INFORMATION_LAYER_COUNT = 0x1205,
        HY_TAG_SLICE_INFORMATION_INITIALIZE_LAYER_COUNT = 0x1206,
        HY_TAG_SLICE_INFORMATION_INITIALIZE_THICKNESS = 0x1207,
        HY_TAG_SLICE_INFORMATION_THICKNESS = 0x1208,
        HY_TAG_SLICE_INFORMATION_GCODE_COUNT = 0x1209,
        HY_TAG_SLICE_INFORMATION_TEMPERATURE_EXT1 = 0x120A,
        HY_TAG_SLICE_INFORMATION_TEMPERATURE_EXT2 = 0x120B,
        HY_TAG_SLICE_INFORMATION_TEMPERATURE_BED = 0x120C,
        HY_TAG_SLICE_INFORMATION_TEMPERATURE_CHAMBER = 0x120D,
        HY_TAG_SLICE_INFORMATION_MATERIAL2 = 0x120E,
        HY_TAG_SLICE_INFORMATION_MATERIAL2_COST = 0x120F,
        HY_TAG_SLICE_INFORMATION_MATERIAL_DIAMETER = 0x1210,
        HY_TAG_SLICE_INFORMATION_MATERIAL_DENSITY = 0x1211,
        HY_TAG_SLICE_INFORMATION_MATERIAL2_DIAMETER = 0x1212,
        HY_TAG_SLICE_INFORMATION_MATERIAL2_DENSITY = 0x1213,
        HY_TAG_SLICE_INFORMATION_TOTAL_HEIGHT = 0x1214,
        HY_TAG_SLICE_INFORMATION_END = 0x12F0,

        /// <summary>
        /// Extra tags lie between 0x1300 and 0x13F0, with 0x13EF named as reserved just below the
        /// end.
        /// </summary>
        HY_TAG_EXTRA_START = 0x1300,
        HY_TAG_EXTRA_AUTHOR_NAME = 0x1301,
        HY_TAG_EXTRA_COMPANY_NAME = 0x1302,
        HY_TAG_EXTRA_PASSWORD = 0x1303,
        HY_TAG_EXTRA_SECURITY_KEY = 0x1304,
        HY_TAG_EXTRA_GENERATE_TIME = 0x1305,
        HY_TAG_EXTRA_RESERVED = 0x13EF,
        HY_TAG_EXTRA_END = 0x13F0,

        HY_TAG_HEADER_END = 0x1006,
        HY_TAG_CRC = 0x1100,

        HY_TAG_PRINT_MONITOR_DATA = 0x2000,
        HY_TAG_Z_AXIS_VALUE = 0x2001,
        HY_TAG_EXTRUDE_TEMPERATURE = 0x2002,
        HY_TAG_BED_TEMPERATURE = 0x2003,
        HY_TAG_EXTRUDE_SET_TEMPERATURE = 0x2004,
        HY_TAG_BED_SET_TEMPERATURE = 0x2005,
        HY_TAG_EXTRUDE_PWM = 0x2006,
        HY_TAG_BED_PWM = 0x2007,
        HY_TAG_ELAPSED_TIME = 0x2008,
        HY_TAG_CHAMBER_TEMPERATURE = 0x2009,
        HY_TAG_EXTRUDE2_TEMPERATURE = 0x200A,
        HY_TAG_EXTRUDE2_SET_TEMPERATURE = 0x200B,

        /// <summary>
        /// Sliced polygon tags span 0x3000 to 0x3F00. The compressed start tag 0x3100 falls inside
        /// that span, so a range test alone does not separate compressed data from the other
        /// polygon tags.
        /// </summary>
        HY_TAG_SLICED_POLYGON_DATA_START = 0x3000,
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
        HY_TAG_SLICED_POLYGON_DATA_COMPRESSED_START = 0x3100,

        /// <summary>
        /// Print option tags span 0x4000 to 0x4F00, with the normal and compressed stream variants
        /// at 0x4600 and 0x4601.
        /// </summary>
        HY_TAG_PRINT_OPTION = 0x4000,
        HY_TAG_PRINT_OPTION_STREAM_NORMAL = 0x4600,
        HY_TAG_PRINT_OPTION_STREAM_COMPRESSED = 0x4601,
        HY_TAG_PRINT_OPTION_END = 0x4F00,

        /// <summary>
        /// G-code data spans 0x5000 to 0x5F00. Each command sits inside the nested range 0x5010 to
        /// 0x502F, with its parameter tags in between.
        /// </summary>
        HY_TAG_GCODE_DATA_START = 0x5000,
        HY_TAG_GCODE_START = 0x5010,
        HY_TAG_GCODE_CODE = 0x5011,
        HY_TAG_GCODE_PARAM_X = 0x5013,
        HY_TAG_GCODE_PARAM_Y = 0x5014,
        HY_TAG_GCODE_PARAM_Z = 0x5015,
        HY_TAG_GCODE_PARAM_E = 0x5016,
        HY_TAG_GCODE_PARAM_F = 0x5017,
        HY_TAG_GCODE_PARAM_S = 0x5018,
        HY_TAG_GCODE_PARAM_T = 0x5019,
        HY_TAG_GCODE_PARAM_I = 0x501A,
        HY_TAG_GCODE_PARAM_COMMENT = 0x501B,
        HY_TAG_GCODE_PARAM_STRING = 0x501C,
        HY_TAG_GCODE_PREVIOUS_POSITION = 0x501D,
        HY_TAG_GCODE_NEXT_POSITION = 0x501E,
        HY_TAG_GCODE_END = 0x502F,
        HY_TAG_GCODE_DATA_END = 0x5F00,

        /// <summary>
        /// The image table spans 0x6001 to 0x6F00, and each image's info block spans 0x6010 to
        /// 0x601F.
        /// </summary>
        HY_TAG_SLICE_IMAGE_TABLE_START = 0x6001,
        HY_TAG_SLICE_IMAGE_TOTAL_SIZE = 0x6002,
        HY_TAG_SLICE_IMAGE_INFO_START = 0x6010,
        HY_TAG_SLICE_IMAGE_WIDTH = 0x6011,
        HY_TAG_SLICE_IMAGE_HEIGHT = 0x6012,
        HY_TAG_SLICE_IMAGE_FORMAT = 0x6014,
        HY_TAG_SLICE_IMAGE_INDEX = 0x6015,
        HY_TAG_SLICE_IMAGE_LOCATION = 0x6016,
        HY_TAG_SLICE_IMAGE_SIZE = 0x6017,
        HY_TAG_SLICE_OUTLINE_LOCATION = 0x6018,
        HY_TAG_SLICE_OUTLINE_SIZE = 0x6019,
        HY_TAG_SLICE_IMAGE_INFO_END = 0x601F,
        HY_TAG_SLICE_IMAGE_TABLE_END = 0x6F00,

        /// <summary>
        /// Image data tags 0x6020 to 0x602F lie numerically inside the image table range 0x6001 to
        /// 0x6F00 even though they are a separate group.
        /// </summary>
        HY_TAG_SLICE_IMAGE_DATA_START = 0x6020,
        HY_TAG_SLICE_IMAGE_DATA = 0x6021,
        HY_TAG_SLICE_OUTLINE_DATA = 0x6022,
        HY_TAG_SLICE_IMAGE_DATA_END = 0x602F,

        HY_TAG_END = 0xE001,
    };
}
