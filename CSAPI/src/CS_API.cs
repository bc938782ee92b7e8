/*
 * Exposes the native camera layer's constants as read-only static properties and provides one
 * method that builds a camera interface object from a configuration path. Every getter calls a
 * matching CS_APIPINVOKE method on each read and returns that value unchanged, so nothing is
 * cached here and the numbers are defined only by that layer. The properties fall into size
 * limits, speed values, color selectors, connection settings, result codes, and ushort option
 * groups for insertion, tracing, encoder, light barrier, master/slave and tag types.
 * InitCsCameraIf turns the returned native pointer into a CLanvovioCameraIf, or into null when the
 * pointer is zero.
 */
using System;

namespace CS_API {

/// <summary>
/// The class has only static members and no instance state, so creating an instance of it gives
/// nothing.
/// </summary>
public class CS_API {
  /// <summary>
  /// Limits such as MAX_CHANNELS, MAX_CAM_CONNECTIONS, MAX_SENSOR_LINES and MAX_ROIS are shorts
  /// fetched by a call on every access. Read one into a local before using it as a loop bound, as
  /// in short n = CS_API.MAX_ROIS; for (short i = 0; i &lt; n; i++), so the call runs once instead
  /// of once per iteration. These are properties and not compile-time constants, so none of them
  /// can be a switch case label or a default parameter value.
  /// </summary>
  public static short MAX_CHANNELS { get { short ret = CS_APIPINVOKE.MAX_CHANNELS_get(); return ret; } }
  public static short MAX_ANALOG_COARSE_GAIN { get { short ret = CS_APIPINVOKE.MAX_ANALOG_COARSE_GAIN_get(); return ret; } }
  public static short COLOR_CHANNELS { get { short ret = CS_APIPINVOKE.COLOR_CHANNELS_get(); return ret; } }
  public static short MAX_CAM_CONNECTIONS { get { short ret = CS_APIPINVOKE.MAX_CAM_CONNECTIONS_get(); return ret; } }
  public static short MAX_SENSOR_LINES { get { short ret = CS_APIPINVOKE.MAX_SENSOR_LINES_get(); return ret; } }
  public static short MAX_ROIS { get { short ret = CS_APIPINVOKE.MAX_ROIS_get(); return ret; } }
  /// <summary>
  /// Pass or compare PARAMETER_NOT_USED itself rather than a literal copied from it, because its
  /// number comes only from CS_APIPINVOKE.
  /// </summary>
  public static short PARAMETER_NOT_USED { get { short ret = CS_APIPINVOKE.PARAMETER_NOT_USED_get(); return ret; } }
  /// <summary>
  /// The three SPEED_ values are doubles, unlike the short limits around them. An exact == test
  /// against one of them only holds for a value that came from the same source, since doubles
  /// computed separately seldom compare equal.
  /// </summary>
  public static double SPEED_2_HIGH { get { double ret = CS_APIPINVOKE.SPEED_2_HIGH_get(); return ret; } }
  public static double SPEED_2_SLOW { get { double ret = CS_APIPINVOKE.SPEED_2_SLOW_get(); return ret; } }
  public static double SPEED_NO_DATA { get { double ret = CS_APIPINVOKE.SPEED_NO_DATA_get(); return ret; } }
  /// <summary>
  /// The color selectors come in odd/even pairs per color, and each pair has a _REAR twin. That
  /// makes twelve separate shorts, so code that maps between them needs a branch for each one; an
  /// if-chain is needed because properties can't be case labels.
  /// </summary>
  public static short RED_ODD { get { short ret = CS_APIPINVOKE.RED_ODD_get(); return ret; } }
  public static short RED_EVEN { get { short ret = CS_APIPINVOKE.RED_EVEN_get(); return ret; } }
  public static short GREEN_ODD { get { short ret = CS_APIPINVOKE.GREEN_ODD_get(); return ret; } }
  public static short GREEN_EVEN { get { short ret = CS_APIPINVOKE.GREEN_EVEN_get(); return ret; } }
  public static short BLUE_ODD { get { short ret = CS_APIPINVOKE.BLUE_ODD_get(); return ret; } }
  public static short BLUE_EVEN { get { short ret = CS_APIPINVOKE.BLUE_EVEN_get(); return ret; } }
  public static short RED_ODD_REAR { get { short ret = CS_APIPINVOKE.RED_ODD_REAR_get(); return ret; } }
  public static short RED_EVEN_REAR { get { short ret = CS_APIPINVOKE.RED_EVEN_REAR_get(); return ret; } }
  public static short GREEN_ODD_REAR { get { short ret = CS_APIPINVOKE.GREEN_ODD_REAR_get(); return ret; } }
  public static short GREEN_EVEN_REAR { get { short ret = CS_APIPINVOKE.GREEN_EVEN_REAR_get(); return ret; } }
  public static short BLUE_ODD_REAR { get { short ret = CS_APIPINVOKE.BLUE_ODD_REAR_get(); return ret; } }
  public static short BLUE_EVEN_REAR { get { short ret = CS_APIPINVOKE.BLUE_EVEN_REAR_get(); return ret; } }
  /// <summary>
  /// RED, GREEN, BLUE and WHITE, plus the three _REAR variants, form a second set of shorts beside
  /// the odd/even ones above. Nothing in this class links a value in one set to a value in the
  /// other.
  /// </summary>
  public static short RED { get { short ret = CS_APIPINVOKE.RED_get(); return ret; } }
  public static short GREEN { get { short ret = CS_APIPINVOKE.GREEN_get(); return ret; } }
  public static short BLUE { get { short ret = CS_APIPINVOKE.BLUE_get(); return ret; } }
  public static short WHITE { get { short ret = CS_APIPINVOKE.WHITE_get(); return ret; } }
  public static short RED_REAR { get { short ret = CS_APIPINVOKE.RED_REAR_get(); return ret; } }
  public static short GREEN_REAR { get { short ret = CS_APIPINVOKE.GREEN_REAR_get(); return ret; } }
  public static short BLUE_REAR { get { short ret = CS_APIPINVOKE.BLUE_REAR_get(); return ret; } }
  /// <summary>
  /// Baud rates are ints, and USE_MAX_BAUD_RATE sits beside the fixed rates as another value of the
  /// same type. So a single int argument can carry either a fixed rate or that option.
  /// </summary>
  public static int BAUD_RATE_19K { get { int ret = CS_APIPINVOKE.BAUD_RATE_19K_get(); return ret; } }
  public static int BAUD_RATE_38K { get { int ret = CS_APIPINVOKE.BAUD_RATE_38K_get(); return ret; } }
  public static int BAUD_RATE_56K { get { int ret = CS_APIPINVOKE.BAUD_RATE_56K_get(); return ret; } }
  public static int BAUD_RATE_115K { get { int ret = CS_APIPINVOKE.BAUD_RATE_115K_get(); return ret; } }
  public static int USE_MAX_BAUD_RATE { get { int ret = CS_APIPINVOKE.USE_MAX_BAUD_RATE_get(); return ret; } }
  /// <summary>
  /// USE_DEFAULT_PORT is an int, while DEFAULT_IP_ADDRESS is a string that is returned exactly as
  /// CS_APIPINVOKE gives it. A null or empty result is passed through and not replaced here.
  /// </summary>
  public static int USE_DEFAULT_PORT { get { int ret = CS_APIPINVOKE.USE_DEFAULT_PORT_get(); return ret; } }
  public static string DEFAULT_IP_ADDRESS { get { string ret = CS_APIPINVOKE.DEFAULT_IP_ADDRESS_get(); return ret; } }
  /// <summary>
  /// ETHERNET_CONNECTION is a short, unlike the int port and baud values above, so a cast may be
  /// needed when storing it next to them.
  /// </summary>
  public static short ETHERNET_CONNECTION { get { short ret = CS_APIPINVOKE.ETHERNET_CONNECTION_get(); return ret; } }
  /// <summary>
  /// MIN_SETTING_NO and MAX_SETTING_NO are ushorts bounding setting numbers. A caller-side check
  /// such as min &lt;= n &amp;&amp; n &lt;= max should read both once, because each access makes
  /// its own call.
  /// </summary>
  public static ushort MAX_SETTING_NO { get { ushort ret = CS_APIPINVOKE.MAX_SETTING_NO_get(); return ret; } }
  public static ushort MIN_SETTING_NO { get { ushort ret = CS_APIPINVOKE.MIN_SETTING_NO_get(); return ret; } }
  /// <summary>
  /// The comment and port description limits are ushort. The error text, trace message and IP
  /// limits that follow are int, so sizing code that mixes them may need a cast.
  /// </summary>
  public static ushort MAX_SETTING_COMMENT_LENGTH { get { ushort ret = CS_APIPINVOKE.MAX_SETTING_COMMENT_LENGTH_get(); return ret; } }
  public static ushort MAX_PORT_DESCRIPTION_LENGTH { get { ushort ret = CS_APIPINVOKE.MAX_PORT_DESCRIPTION_LENGTH_get(); return ret; } }
  /// <summary>
  /// Buffer sizes for error text, trace messages and IP strings are read as ints, matching the
  /// usual int length and capacity parameters of .NET buffers and StringBuilder.
  /// </summary>
  public static int MAX_ERROR_TEXT_LENGTH { get { int ret = CS_APIPINVOKE.MAX_ERROR_TEXT_LENGTH_get(); return ret; } }
  public static int MAX_TRACE_MESSAGE_TEXT_LENGTH { get { int ret = CS_APIPINVOKE.MAX_TRACE_MESSAGE_TEXT_LENGTH_get(); return ret; } }
  public static int MAX_IP_CHARS { get { int ret = CS_APIPINVOKE.MAX_IP_CHARS_get(); return ret; } }
  /// <summary>
  /// The shorts from CS_OK through CS_NOT_IMPLEMENTED_YET read as result codes, each fetched
  /// separately. Test a returned short against them with == in an if-chain rather than with
  /// hard-coded numbers, since their values are known only through CS_APIPINVOKE.
  /// </summary>
  public static short CS_OK { get { short ret = CS_APIPINVOKE.CS_OK_get(); return ret; } }
  public static short CS_GENERAL_ERROR { get { short ret = CS_APIPINVOKE.CS_GENERAL_ERROR_get(); return ret; } }
  public static short CS_POINTER_GIVEN_IS_ZERO { get { short ret = CS_APIPINVOKE.CS_POINTER_GIVEN_IS_ZERO_get(); return ret; } }
  public static short CS_CAM_NOT_CONNECTED { get { short ret = CS_APIPINVOKE.CS_CAM_NOT_CONNECTED_get(); return ret; } }
  public static short CS_HSI_INTERPRETER_NOT_PRESENT { get { short ret = CS_APIPINVOKE.CS_HSI_INTERPRETER_NOT_PRESENT_get(); return ret; } }
  public static short CS_FILE_OPEN_ERROR { get { short ret = CS_APIPINVOKE.CS_FILE_OPEN_ERROR_get(); return ret; } }
  public static short CS_BAUD_RATE_NOT_SUPPORTED { get { short ret = CS_APIPINVOKE.CS_BAUD_RATE_NOT_SUPPORTED_get(); return ret; } }
  public static short CS_SERIAL_CONNECTION_OPEN_ERROR { get { short ret = CS_APIPINVOKE.CS_SERIAL_CONNECTION_OPEN_ERROR_get(); return ret; } }
  public static short CS_CAMERA_INTERFACE_MISSING { get { short ret = CS_APIPINVOKE.CS_CAMERA_INTERFACE_MISSING_get(); return ret; } }
  public static short CS_DATA_RECEPTION_FROM_CAM_FAILED { get { short ret = CS_APIPINVOKE.CS_DATA_RECEPTION_FROM_CAM_FAILED_get(); return ret; } }
  public static short CS_CL_PORT_NOT_PRESENT { get { short ret = CS_APIPINVOKE.CS_CL_PORT_NOT_PRESENT_get(); return ret; } }
  public static short CS_ERROR_PARAMETER_OUT_OF_RANGE { get { short ret = CS_APIPINVOKE.CS_ERROR_PARAMETER_OUT_OF_RANGE_get(); return ret; } }
  public static short CS_TAG_NOT_SUPPORTED { get { short ret = CS_APIPINVOKE.CS_TAG_NOT_SUPPORTED_get(); return ret; } }
  public static short CS_ERROR_COMMAND_UNKNOW { get { short ret = CS_APIPINVOKE.CS_ERROR_COMMAND_UNKNOW_get(); return ret; } }
  public static short CS_NO_STORED_TAGS_PRESENT { get { short ret = CS_APIPINVOKE.CS_NO_STORED_TAGS_PRESENT_get(); return ret; } }
  public static short CS_ERROR_RETRIEVING_VALUE { get { short ret = CS_APIPINVOKE.CS_ERROR_RETRIEVING_VALUE_get(); return ret; } }
  public static short CS_ERROR_HSI_SEND { get { short ret = CS_APIPINVOKE.CS_ERROR_HSI_SEND_get(); return ret; } }
  public static short CS_ERROR_INVALID_DATA_LENGTH { get { short ret = CS_APIPINVOKE.CS_ERROR_INVALID_DATA_LENGTH_get(); return ret; } }
  public static short CS_ERROR_INVALID_COMMAND_TYPE { get { short ret = CS_APIPINVOKE.CS_ERROR_INVALID_COMMAND_TYPE_get(); return ret; } }
  public static short CS_ERROR_SETTING_NO_OUT_OF_RANGE { get { short ret = CS_APIPINVOKE.CS_ERROR_SETTING_NO_OUT_OF_RANGE_get(); return ret; } }
  public static short CS_ERROR_IN_CAMERA_RESPONSE { get { short ret = CS_APIPINVOKE.CS_ERROR_IN_CAMERA_RESPONSE_get(); return ret; } }
  public static short CS_ERROR_SETTING_NOT_AVAILABLE { get { short ret = CS_APIPINVOKE.CS_ERROR_SETTING_NOT_AVAILABLE_get(); return ret; } }
  public static short CS_ERROR_TAP_BALANCING_FAILED { get { short ret = CS_APIPINVOKE.CS_ERROR_TAP_BALANCING_FAILED_get(); return ret; } }
  public static short CS_ERROR_WHITE_BALANCING_FAILED { get { short ret = CS_APIPINVOKE.CS_ERROR_WHITE_BALANCING_FAILED_get(); return ret; } }
  public static short CS_ERROR_CREATING_REFERENCE_PARAMS { get { short ret = CS_APIPINVOKE.CS_ERROR_CREATING_REFERENCE_PARAMS_get(); return ret; } }
  public static short CS_ERROR_SENDING_REFERENCE_PARAMS { get { short ret = CS_APIPINVOKE.CS_ERROR_SENDING_REFERENCE_PARAMS_get(); return ret; } }
  public static short CS_ERROR_SAVING_REFERENCE_PARAMS { get { short ret = CS_APIPINVOKE.CS_ERROR_SAVING_REFERENCE_PARAMS_get(); return ret; } }
  public static short CS_ERROR_REFERENCE_NO_OUT_OF_RANGE { get { short ret = CS_APIPINVOKE.CS_ERROR_REFERENCE_NO_OUT_OF_RANGE_get(); return ret; } }
  public static short CS_ERROR_REFERENCE_MODE_INVALID { get { short ret = CS_APIPINVOKE.CS_ERROR_REFERENCE_MODE_INVALID_get(); return ret; } }
  public static short CS_ERROR_SAVING_SETTING_2_DISK { get { short ret = CS_APIPINVOKE.CS_ERROR_SAVING_SETTING_2_DISK_get(); return ret; } }
  public static short CS_ERROR_TRIGGER_INPUT_NO_OUT_OF_RANGE { get { short ret = CS_APIPINVOKE.CS_ERROR_TRIGGER_INPUT_NO_OUT_OF_RANGE_get(); return ret; } }
  public static short CS_ERROR_XLC_NOT_FOUND { get { short ret = CS_APIPINVOKE.CS_ERROR_XLC_NOT_FOUND_get(); return ret; } }
  public static short CS_NOT_IMPLEMENTED_YET { get { short ret = CS_APIPINVOKE.CS_NOT_IMPLEMENTED_YET_get(); return ret; } }
  /// <summary>
  /// INSERT_ options are ushorts, with one property per option and no combined value offered here.
  /// </summary>
  public static ushort INSERT_FIRST_LINE_INFO_BLOCK { get { ushort ret = CS_APIPINVOKE.INSERT_FIRST_LINE_INFO_BLOCK_get(); return ret; } }
  public static ushort INSERT_TEST_RAMP_IN_LAST_LINE { get { ushort ret = CS_APIPINVOKE.INSERT_TEST_RAMP_IN_LAST_LINE_get(); return ret; } }
  public static ushort INSERT_CHECKSUM_IN_LAST_LINE { get { ushort ret = CS_APIPINVOKE.INSERT_CHECKSUM_IN_LAST_LINE_get(); return ret; } }
  public static ushort INSERT_INFO_EACH_LINE { get { ushort ret = CS_APIPINVOKE.INSERT_INFO_EACH_LINE_get(); return ret; } }
  public static ushort INSERT_ACTIVATE_PIX_9_16 { get { ushort ret = CS_APIPINVOKE.INSERT_ACTIVATE_PIX_9_16_get(); return ret; } }
  public static ushort INSERT_CONTRAST_VALUE_SUM { get { ushort ret = CS_APIPINVOKE.INSERT_CONTRAST_VALUE_SUM_get(); return ret; } }
  /// <summary>
  /// TRACE_ options are likewise ushorts with one property each; no grouping or default is built
  /// from them in this class.
  /// </summary>
  public static ushort TRACE_GENERAL_DEBUG_INFO { get { ushort ret = CS_APIPINVOKE.TRACE_GENERAL_DEBUG_INFO_get(); return ret; } }
  public static ushort TRACE_TRANSPORT_LAYER { get { ushort ret = CS_APIPINVOKE.TRACE_TRANSPORT_LAYER_get(); return ret; } }
  public static ushort TRACE_TRANSPORT_LAYER_DETAILS { get { ushort ret = CS_APIPINVOKE.TRACE_TRANSPORT_LAYER_DETAILS_get(); return ret; } }
  public static ushort TRACE_WHITE_CONTROL { get { ushort ret = CS_APIPINVOKE.TRACE_WHITE_CONTROL_get(); return ret; } }
  public static ushort TRACE_ENVIRONMENT_VALUES { get { ushort ret = CS_APIPINVOKE.TRACE_ENVIRONMENT_VALUES_get(); return ret; } }
  public static ushort TRACE_IMAGE_COUNTER { get { ushort ret = CS_APIPINVOKE.TRACE_IMAGE_COUNTER_get(); return ret; } }
  /// <summary>
  /// ENCODER_ values cover the enable variants (plain, WITH_CC2 and WITH_CC4), scan direction
  /// inversion, and separate input choices for INCR0 and INCR1. Each is a separate ushort read.
  /// </summary>
  public static ushort ENCODER_DISABLE { get { ushort ret = CS_APIPINVOKE.ENCODER_DISABLE_get(); return ret; } }
  public static ushort ENCODER_ENABLE { get { ushort ret = CS_APIPINVOKE.ENCODER_ENABLE_get(); return ret; } }
  public static ushort ENCODER_ENABLE_WITH_CC2 { get { ushort ret = CS_APIPINVOKE.ENCODER_ENABLE_WITH_CC2_get(); return ret; } }
  public static ushort ENCODER_ENABLE_WITH_CC4 { get { ushort ret = CS_APIPINVOKE.ENCODER_ENABLE_WITH_CC4_get(); return ret; } }
  public static ushort ENCODER_INVERT_SCAN_DIR { get { ushort ret = CS_APIPINVOKE.ENCODER_INVERT_SCAN_DIR_get(); return ret; } }
  public static ushort ENCODER_INCR0_CC1 { get { ushort ret = CS_APIPINVOKE.ENCODER_INCR0_CC1_get(); return ret; } }
  public static ushort ENCODER_INCR0_GPIO_P0_N0 { get { ushort ret = CS_APIPINVOKE.ENCODER_INCR0_GPIO_P0_N0_get(); return ret; } }
  public static ushort ENCODER_INCR0_GPIO_P2 { get { ushort ret = CS_APIPINVOKE.ENCODER_INCR0_GPIO_P2_get(); return ret; } }
  public static ushort ENCODER_INCR0_LOW { get { ushort ret = CS_APIPINVOKE.ENCODER_INCR0_LOW_get(); return ret; } }
  public static ushort ENCODER_INCR0_HIGH { get { ushort ret = CS_APIPINVOKE.ENCODER_INCR0_HIGH_get(); return ret; } }
  public static ushort ENCODER_INCR1_CC2 { get { ushort ret = CS_APIPINVOKE.ENCODER_INCR1_CC2_get(); return ret; } }
  public static ushort ENCODER_INCR1_GPIO_P1_N1 { get { ushort ret = CS_APIPINVOKE.ENCODER_INCR1_GPIO_P1_N1_get(); return ret; } }
  public static ushort ENCODER_INCR1_GPIO_N2 { get { ushort ret = CS_APIPINVOKE.ENCODER_INCR1_GPIO_N2_get(); return ret; } }
  public static ushort ENCODER_INCR1_LOW { get { ushort ret = CS_APIPINVOKE.ENCODER_INCR1_LOW_get(); return ret; } }
  public static ushort ENCODER_INCR1_HIGH { get { ushort ret = CS_APIPINVOKE.ENCODER_INCR1_HIGH_get(); return ret; } }
  /// <summary>
  /// The LIGHTBARRIER_ and SELECT_ values name alternative inputs and outputs and use the same
  /// ushort type as the encoder group. Caching applies to them as well: read a value once when it
  /// is used repeatedly.
  /// </summary>
  public static ushort LIGHTBARRIER_CC3 { get { ushort ret = CS_APIPINVOKE.LIGHTBARRIER_CC3_get(); return ret; } }
  public static ushort LIGHTBARRIER_CC4 { get { ushort ret = CS_APIPINVOKE.LIGHTBARRIER_CC4_get(); return ret; } }
  public static ushort LIGHTBARRIER_GPIO_P0_N0 { get { ushort ret = CS_APIPINVOKE.LIGHTBARRIER_GPIO_P0_N0_get(); return ret; } }
  public static ushort LIGHTBARRIER_GPIO_P1_N1 { get { ushort ret = CS_APIPINVOKE.LIGHTBARRIER_GPIO_P1_N1_get(); return ret; } }
  public static ushort LIGHTBARRIER_INTERNAL { get { ushort ret = CS_APIPINVOKE.LIGHTBARRIER_INTERNAL_get(); return ret; } }
  public static ushort LIGHTBARRIER_GPIO_P4 { get { ushort ret = CS_APIPINVOKE.LIGHTBARRIER_GPIO_P4_get(); return ret; } }
  public static ushort SELECT_SCAN_DIR_CC2 { get { ushort ret = CS_APIPINVOKE.SELECT_SCAN_DIR_CC2_get(); return ret; } }
  public static ushort SELECT_SCAN_DIR_GPIO_P1_N1 { get { ushort ret = CS_APIPINVOKE.SELECT_SCAN_DIR_GPIO_P1_N1_get(); return ret; } }
  public static ushort SELECT_SCAN_DIR_GPIO_P2 { get { ushort ret = CS_APIPINVOKE.SELECT_SCAN_DIR_GPIO_P2_get(); return ret; } }
  public static ushort SELECT_MASTER_GPIO_4 { get { ushort ret = CS_APIPINVOKE.SELECT_MASTER_GPIO_4_get(); return ret; } }
  public static ushort SELECT_MASTER_CC4 { get { ushort ret = CS_APIPINVOKE.SELECT_MASTER_CC4_get(); return ret; } }
  /// <summary>
  /// The MASTER_SLAVE_IF_ values are ushorts, one for each interface variant they name.
  /// </summary>
  public static ushort MASTER_SLAVE_IF_X5_4_12 { get { ushort ret = CS_APIPINVOKE.MASTER_SLAVE_IF_X5_4_12_get(); return ret; } }
  public static ushort MASTER_SLAVE_IF_X5_6_8 { get { ushort ret = CS_APIPINVOKE.MASTER_SLAVE_IF_X5_6_8_get(); return ret; } }
  public static ushort MASTER_SLAVE_IF_INTERNAL_X9_1_8 { get { ushort ret = CS_APIPINVOKE.MASTER_SLAVE_IF_INTERNAL_X9_1_8_get(); return ret; } }
  public static ushort MASTER_SLAVE_IF_INTERNAL_X12_2_4 { get { ushort ret = CS_APIPINVOKE.MASTER_SLAVE_IF_INTERNAL_X12_2_4_get(); return ret; } }
  public static ushort MASTER_SLAVE_IF_HUB_X5 { get { ushort ret = CS_APIPINVOKE.MASTER_SLAVE_IF_HUB_X5_get(); return ret; } }
  /// <summary>
  /// The GENERALFUNCTION_ values are ushorts too.
  /// </summary>
  public static ushort GENERALFUNCTION_VSY { get { ushort ret = CS_APIPINVOKE.GENERALFUNCTION_VSY_get(); return ret; } }
  public static ushort GENERALFUNCTION_HSY { get { ushort ret = CS_APIPINVOKE.GENERALFUNCTION_HSY_get(); return ret; } }
  public static ushort GENERALFUNCTION_FVAL_WHILE_FLASHING { get { ushort ret = CS_APIPINVOKE.GENERALFUNCTION_FVAL_WHILE_FLASHING_get(); return ret; } }
  /// <summary>
  /// The TAG_ values are ushorts. STD_HSICMD_TYPE below is the only string among these option
  /// properties.
  /// </summary>
  public static ushort TAG_BIN0 { get { ushort ret = CS_APIPINVOKE.TAG_BIN0_get(); return ret; } }
  public static ushort TAG_BIN1 { get { ushort ret = CS_APIPINVOKE.TAG_BIN1_get(); return ret; } }
  public static ushort TAG_SHORT { get { ushort ret = CS_APIPINVOKE.TAG_SHORT_get(); return ret; } }
  public static ushort TAG_LONG { get { ushort ret = CS_APIPINVOKE.TAG_LONG_get(); return ret; } }
  public static ushort TAG_VAR { get { ushort ret = CS_APIPINVOKE.TAG_VAR_get(); return ret; } }
  public static ushort TAG_CONT { get { ushort ret = CS_APIPINVOKE.TAG_CONT_get(); return ret; } }
  public static string STD_HSICMD_TYPE { get { string ret = CS_APIPINVOKE.STD_HSICMD_TYPE_get(); return ret; } }

  /// <summary>
  /// Passes pConfigPath straight to CS_APIPINVOKE.InitCsCameraIf and wraps the native pointer it
  /// returns. A zero pointer yields null rather than an exception, so callers must check the result
  /// before using it.
  /// </summary>
  public static CLanvovioCameraIf InitCsCameraIf(string pConfigPath) {
    IntPtr cPtr = CS_APIPINVOKE.InitCsCameraIf(pConfigPath);
    // IntPtr.Zero is tested first, so a wrapper is never built around a zero pointer. Any non-zero
    // pointer goes to the CLanvovioCameraIf constructor with false as its second argument.
    CLanvovioCameraIf ret = (cPtr == IntPtr.Zero) ? null : new CLanvovioCameraIf(cPtr, false);
    return ret;
  }
}

}
