/*
 * Declares the flat native entry points that the managed wrapper classes call to reach the camera
 * library. Each wrapped struct follows one lifecycle: a new_ call returns a raw IntPtr, the _set
 * and _get calls take that object as a HandleRef, and a delete_ call releases it. The
 * CLanvovioCameraIf calls use the same pattern on the native interface object returned by
 * InitCsCameraIf. Parameterless _get calls read library-wide constants, so the managed side keeps
 * no copy of those values. The class has no fields, so all state lives in the native objects that
 * the pointers address.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

/// <summary>
/// The SWIG intermediary class: one DllImport per native member of the camera library CS_API
/// (libCS_API.so; entry points CSharp_&lt;member&gt;). Enums pass as int, this-pointers as HandleRef.
/// </summary>
class CS_APIPINVOKE {
  /// <summary>
  /// Releases a native object made by new_CS_ANALOG_COARSE_GAIN_STRUCT. Once it returns, the
  /// address inside the HandleRef is dangling, so no accessor below may be called with it, and a
  /// second delete would free the same memory twice. Every struct in this class pairs its new_ and
  /// delete_ calls the same way.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_delete_CS_ANALOG_COARSE_GAIN_STRUCT")]
  public static extern void delete_CS_ANALOG_COARSE_GAIN_STRUCT(HandleRef jarg1);

  /// <summary>
  /// Passing the wrapper as a HandleRef rather than a bare IntPtr keeps the managed wrapper
  /// reachable until the call returns. Without it, the garbage collector could finalize the
  /// wrapper, and so delete the native object, while native code is still using it.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_ANALOG_COARSE_GAIN_STRUCT_no_of_valid_entries_set")]
  public static extern void CS_ANALOG_COARSE_GAIN_STRUCT_no_of_valid_entries_set(HandleRef jarg1, ushort jarg2);

  /// <summary>
  /// The count lives in its own unsigned 16-bit field, 0 to 65535, and these calls do not derive it
  /// from the array that get_value and set_value reach.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_ANALOG_COARSE_GAIN_STRUCT_no_of_valid_entries_get")]
  public static extern ushort CS_ANALOG_COARSE_GAIN_STRUCT_no_of_valid_entries_get(HandleRef jarg1);

  /// <summary>
  /// The array member is passed by address: this setter takes a second HandleRef naming the source
  /// storage rather than a list of element values.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_ANALOG_COARSE_GAIN_STRUCT_value_set")]
  public static extern void CS_ANALOG_COARSE_GAIN_STRUCT_value_set(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// Returns the address of the array member as a raw IntPtr; nothing in this signature hands
  /// ownership of that storage to the caller.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_ANALOG_COARSE_GAIN_STRUCT_value_get")]
  public static extern IntPtr CS_ANALOG_COARSE_GAIN_STRUCT_value_get(HandleRef jarg1);

  /// <summary>
  /// Allocates the native struct and returns its address for the wrapper to keep. An IntPtr.Zero
  /// result is not checked here, so it would reach every later accessor as a null this-pointer.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_new_CS_ANALOG_COARSE_GAIN_STRUCT")]
  public static extern IntPtr new_CS_ANALOG_COARSE_GAIN_STRUCT();

  /// <summary>
  /// Writes one element by int index. Nothing on this side checks the index against
  /// MAX_ANALOG_COARSE_GAIN_get or any other bound, so range handling is left to the native
  /// accessor.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_ANALOG_COARSE_GAIN_STRUCT_set_value")]
  public static extern void CS_ANALOG_COARSE_GAIN_STRUCT_set_value(HandleRef jarg1, int jarg2, short jarg3);

  /// <summary>
  /// Reads the element written by set_value. The element type is short here, ushort in
  /// CS_CHANNEL_STRUCT and double in CS_LINEAR_GAIN_STRUCT, so each import has to keep the width
  /// its native struct uses, because the marshaler does no conversion.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_ANALOG_COARSE_GAIN_STRUCT_get_value")]
  public static extern short CS_ANALOG_COARSE_GAIN_STRUCT_get_value(HandleRef jarg1, int jarg2);

  /// <summary>
  /// Constant reads take no this-pointer because they address library-wide values. Each call
  /// crosses into native code and returns whatever the loaded library holds, so a different library
  /// build can change the value without any managed change.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_MAX_CHANNELS_get")]
  public static extern short MAX_CHANNELS_get();

  /// <summary>
  /// Declared as short like MAX_CHANNELS_get; the managed return type has to match the native
  /// declaration exactly, or the value read back is wrong.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_MAX_ANALOG_COARSE_GAIN_get")]
  public static extern short MAX_ANALOG_COARSE_GAIN_get();

  [DllImport("CS_API", EntryPoint="CSharp_COLOR_CHANNELS_get")]
  public static extern short COLOR_CHANNELS_get();

  [DllImport("CS_API", EntryPoint="CSharp_MAX_CAM_CONNECTIONS_get")]
  public static extern short MAX_CAM_CONNECTIONS_get();

  [DllImport("CS_API", EntryPoint="CSharp_MAX_SENSOR_LINES_get")]
  public static extern short MAX_SENSOR_LINES_get();

  [DllImport("CS_API", EntryPoint="CSharp_MAX_ROIS_get")]
  public static extern short MAX_ROIS_get();

  /// <summary>
  /// Has the same short type as the struct fields that take small codes, such as
  /// CS_TRIGGER_STRUCT_trigger_input_set, so it can be stored there without a cast.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_PARAMETER_NOT_USED_get")]
  public static extern short PARAMETER_NOT_USED_get();

  /// <summary>
  /// These speed constants are the only double-typed values in the constant block. A native integer
  /// return read as double would produce an unrelated number, which is why their type has to stay
  /// matched.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_SPEED_2_HIGH_get")]
  public static extern double SPEED_2_HIGH_get();

  [DllImport("CS_API", EntryPoint="CSharp_SPEED_2_SLOW_get")]
  public static extern double SPEED_2_SLOW_get();

  [DllImport("CS_API", EntryPoint="CSharp_SPEED_NO_DATA_get")]
  public static extern double SPEED_NO_DATA_get();

  /// <summary>
  /// The odd and even colour selectors, and the REAR variants below, all share the short type of
  /// CS_INTERNAL_LIGHT_BARRIER_STRUCT_color_selection_for_edge_detection_set, so any of them can be
  /// stored there unchanged.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_RED_ODD_get")]
  public static extern short RED_ODD_get();

  [DllImport("CS_API", EntryPoint="CSharp_RED_EVEN_get")]
  public static extern short RED_EVEN_get();

  [DllImport("CS_API", EntryPoint="CSharp_GREEN_ODD_get")]
  public static extern short GREEN_ODD_get();

  [DllImport("CS_API", EntryPoint="CSharp_GREEN_EVEN_get")]
  public static extern short GREEN_EVEN_get();

  [DllImport("CS_API", EntryPoint="CSharp_BLUE_ODD_get")]
  public static extern short BLUE_ODD_get();

  [DllImport("CS_API", EntryPoint="CSharp_BLUE_EVEN_get")]
  public static extern short BLUE_EVEN_get();

  [DllImport("CS_API", EntryPoint="CSharp_RED_ODD_REAR_get")]
  public static extern short RED_ODD_REAR_get();

  [DllImport("CS_API", EntryPoint="CSharp_RED_EVEN_REAR_get")]
  public static extern short RED_EVEN_REAR_get();

  [DllImport("CS_API", EntryPoint="CSharp_GREEN_ODD_REAR_get")]
  public static extern short GREEN_ODD_REAR_get();

  [DllImport("CS_API", EntryPoint="CSharp_GREEN_EVEN_REAR_get")]
  public static extern short GREEN_EVEN_REAR_get();

  [DllImport("CS_API", EntryPoint="CSharp_BLUE_ODD_REAR_get")]
  public static extern short BLUE_ODD_REAR_get();

  [DllImport("CS_API", EntryPoint="CSharp_BLUE_EVEN_REAR_get")]
  public static extern short BLUE_EVEN_REAR_get();

  /// <summary>
  /// The plain colour selectors RED, GREEN, BLUE and WHITE and their REAR forms are short, like the
  /// odd and even selectors above.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_RED_get")]
  public static extern short RED_get();

  [DllImport("CS_API", EntryPoint="CSharp_GREEN_get")]
  public static extern short GREEN_get();

  [DllImport("CS_API", EntryPoint="CSharp_BLUE_get")]
  public static extern short BLUE_get();

  [DllImport("CS_API", EntryPoint="CSharp_WHITE_get")]
  public static extern short WHITE_get();

  [DllImport("CS_API", EntryPoint="CSharp_RED_REAR_get")]
  public static extern short RED_REAR_get();

  [DllImport("CS_API", EntryPoint="CSharp_GREEN_REAR_get")]
  public static extern short GREEN_REAR_get();

  [DllImport("CS_API", EntryPoint="CSharp_BLUE_REAR_get")]
  public static extern short BLUE_REAR_get();

  /// <summary>
  /// The baud-rate selectors are int, the type that CS_CONNECTION_STRUCT_baudRate_set takes, so a
  /// value from these getters can be passed there without a cast.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_BAUD_RATE_19K_get")]
  public static extern int BAUD_RATE_19K_get();

  [DllImport("CS_API", EntryPoint="CSharp_BAUD_RATE_38K_get")]
  public static extern int BAUD_RATE_38K_get();

  [DllImport("CS_API", EntryPoint="CSharp_BAUD_RATE_56K_get")]
  public static extern int BAUD_RATE_56K_get();

  [DllImport("CS_API", EntryPoint="CSharp_BAUD_RATE_115K_get")]
  public static extern int BAUD_RATE_115K_get();

  /// <summary>
  /// Has the int type of the fixed baud-rate selectors and of baudRate_set, so it can be passed in
  /// the same field.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_USE_MAX_BAUD_RATE_get")]
  public static extern int USE_MAX_BAUD_RATE_get();

  /// <summary>
  /// Returned as int, which matches CS_CONNECTION_STRUCT_ethPort_set.
  /// CS_CONNECTION_STRUCT_portNumber_set takes short, so storing this value there needs an explicit
  /// cast, and anything outside -32768 to 32767 would not survive it.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_USE_DEFAULT_PORT_get")]
  public static extern int USE_DEFAULT_PORT_get();

  /// <summary>
  /// For a string return, the marshaler copies the native char* as ANSI text into a new managed
  /// string and then releases the native pointer with the runtime's native allocator. Every
  /// string-returning import in this class relies on the native side returning memory that can be
  /// released that way.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_DEFAULT_IP_ADDRESS_get")]
  public static extern string DEFAULT_IP_ADDRESS_get();

  /// <summary>
  /// The connection-kind constant is short, unlike the int port and baud values.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_ETHERNET_CONNECTION_get")]
  public static extern short ETHERNET_CONNECTION_get();

  /// <summary>
  /// The setting-number bounds come as a pair of unsigned 16-bit values, so both lie in 0 to 65535.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_MAX_SETTING_NO_get")]
  public static extern ushort MAX_SETTING_NO_get();

  [DllImport("CS_API", EntryPoint="CSharp_MIN_SETTING_NO_get")]
  public static extern ushort MIN_SETTING_NO_get();

  /// <summary>
  /// The length constants use mixed widths: the setting-comment and port-description lengths are
  /// ushort, while the error-text, trace-text and IP lengths below are int. A change to one import
  /// does not carry over to the others.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_MAX_SETTING_COMMENT_LENGTH_get")]
  public static extern ushort MAX_SETTING_COMMENT_LENGTH_get();

  [DllImport("CS_API", EntryPoint="CSharp_MAX_PORT_DESCRIPTION_LENGTH_get")]
  public static extern ushort MAX_PORT_DESCRIPTION_LENGTH_get();

  /// <summary>
  /// Returned as int rather than ushort. Code sizing a buffer from it works with int arithmetic
  /// directly, with no widening.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_MAX_ERROR_TEXT_LENGTH_get")]
  public static extern int MAX_ERROR_TEXT_LENGTH_get();

  [DllImport("CS_API", EntryPoint="CSharp_MAX_TRACE_MESSAGE_TEXT_LENGTH_get")]
  public static extern int MAX_TRACE_MESSAGE_TEXT_LENGTH_get();

  [DllImport("CS_API", EntryPoint="CSharp_MAX_IP_CHARS_get")]
  public static extern int MAX_IP_CHARS_get();

  /// <summary>
  /// The status codes are short, the same type that the short-returning calls such as
  /// get_interface_description and get_camera_information return, so a result can be compared with
  /// these values without conversion.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_OK_get")]
  public static extern short CS_OK_get();

  [DllImport("CS_API", EntryPoint="CSharp_CS_GENERAL_ERROR_get")]
  public static extern short CS_GENERAL_ERROR_get();

  /// <summary>
  /// Like the other status getters, this one reads its number from the library at call time, so
  /// comparisons stay right even if the native numbering changes.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_POINTER_GIVEN_IS_ZERO_get")]
  public static extern short CS_POINTER_GIVEN_IS_ZERO_get();

  [DllImport("CS_API", EntryPoint="CSharp_CS_CAM_NOT_CONNECTED_get")]
  public static extern short CS_CAM_NOT_CONNECTED_get();

  [DllImport("CS_API", EntryPoint="CSharp_CS_HSI_INTERPRETER_NOT_PRESENT_get")]
  public static extern short CS_HSI_INTERPRETER_NOT_PRESENT_get();

  [DllImport("CS_API", EntryPoint="CSharp_CS_FILE_OPEN_ERROR_get")]
  public static extern short CS_FILE_OPEN_ERROR_get();

  [DllImport("CS_API", EntryPoint="CSharp_CS_BAUD_RATE_NOT_SUPPORTED_get")]
  public static extern short CS_BAUD_RATE_NOT_SUPPORTED_get();

  [DllImport("CS_API", EntryPoint="CSharp_CS_SERIAL_CONNECTION_OPEN_ERROR_get")]
  public static extern short CS_SERIAL_CONNECTION_OPEN_ERROR_get();

  [DllImport("CS_API", EntryPoint="CSharp_CS_CAMERA_INTERFACE_MISSING_get")]
  public static extern short CS_CAMERA_INTERFACE_MISSING_get();

  [DllImport("CS_API", EntryPoint="CSharp_CS_DATA_RECEPTION_FROM_CAM_FAILED_get")]
  public static extern short CS_DATA_RECEPTION_FROM_CAM_FAILED_get();

  [DllImport("CS_API", EntryPoint="CSharp_CS_CL_PORT_NOT_PRESENT_get")]
  public static extern short CS_CL_PORT_NOT_PRESENT_get();

  [DllImport("CS_API", EntryPoint="CSharp_CS_ERROR_PARAMETER_OUT_OF_RANGE_get")]
  public static extern short CS_ERROR_PARAMETER_OUT_OF_RANGE_get();

  [DllImport("CS_API", EntryPoint="CSharp_CS_TAG_NOT_SUPPORTED_get")]
  public static extern short CS_TAG_NOT_SUPPORTED_get();

  /// <summary>
  /// The method and the export keep the same spelling. The EntryPoint string has to match the
  /// native export name exactly, while the managed method name could differ from it.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_ERROR_COMMAND_UNKNOW_get")]
  public static extern short CS_ERROR_COMMAND_UNKNOW_get();

  [DllImport("CS_API", EntryPoint="CSharp_CS_NO_STORED_TAGS_PRESENT_get")]
  public static extern short CS_NO_STORED_TAGS_PRESENT_get();

  [DllImport("CS_API", EntryPoint="CSharp_CS_ERROR_RETRIEVING_VALUE_get")]
  public static extern short CS_ERROR_RETRIEVING_VALUE_get();

  [DllImport("CS_API", EntryPoint="CSharp_CS_ERROR_HSI_SEND_get")]
  public static extern short CS_ERROR_HSI_SEND_get();

  [DllImport("CS_API", EntryPoint="CSharp_CS_ERROR_INVALID_DATA_LENGTH_get")]
  public static extern short CS_ERROR_INVALID_DATA_LENGTH_get();

  [DllImport("CS_API", EntryPoint="CSharp_CS_ERROR_INVALID_COMMAND_TYPE_get")]
  public static extern short CS_ERROR_INVALID_COMMAND_TYPE_get();

  [DllImport("CS_API", EntryPoint="CSharp_CS_ERROR_SETTING_NO_OUT_OF_RANGE_get")]
  public static extern short CS_ERROR_SETTING_NO_OUT_OF_RANGE_get();

  [DllImport("CS_API", EntryPoint="CSharp_CS_ERROR_IN_CAMERA_RESPONSE_get")]
  public static extern short CS_ERROR_IN_CAMERA_RESPONSE_get();

  [DllImport("CS_API", EntryPoint="CSharp_CS_ERROR_SETTING_NOT_AVAILABLE_get")]
  public static extern short CS_ERROR_SETTING_NOT_AVAILABLE_get();

  [DllImport("CS_API", EntryPoint="CSharp_CS_ERROR_TAP_BALANCING_FAILED_get")]
  public static extern short CS_ERROR_TAP_BALANCING_FAILED_get();

  [DllImport("CS_API", EntryPoint="CSharp_CS_ERROR_WHITE_BALANCING_FAILED_get")]
  public static extern short CS_ERROR_WHITE_BALANCING_FAILED_get();

  [DllImport("CS_API", EntryPoint="CSharp_CS_ERROR_CREATING_REFERENCE_PARAMS_get")]
  public static extern short CS_ERROR_CREATING_REFERENCE_PARAMS_get();

  [DllImport("CS_API", EntryPoint="CSharp_CS_ERROR_SENDING_REFERENCE_PARAMS_get")]
  public static extern short CS_ERROR_SENDING_REFERENCE_PARAMS_get();

  [DllImport("CS_API", EntryPoint="CSharp_CS_ERROR_SAVING_REFERENCE_PARAMS_get")]
  public static extern short CS_ERROR_SAVING_REFERENCE_PARAMS_get();

  [DllImport("CS_API", EntryPoint="CSharp_CS_ERROR_REFERENCE_NO_OUT_OF_RANGE_get")]
  public static extern short CS_ERROR_REFERENCE_NO_OUT_OF_RANGE_get();

  [DllImport("CS_API", EntryPoint="CSharp_CS_ERROR_REFERENCE_MODE_INVALID_get")]
  public static extern short CS_ERROR_REFERENCE_MODE_INVALID_get();

  [DllImport("CS_API", EntryPoint="CSharp_CS_ERROR_SAVING_SETTING_2_DISK_get")]
  public static extern short CS_ERROR_SAVING_SETTING_2_DISK_get();

  [DllImport("CS_API", EntryPoint="CSharp_CS_ERROR_TRIGGER_INPUT_NO_OUT_OF_RANGE_get")]
  public static extern short CS_ERROR_TRIGGER_INPUT_NO_OUT_OF_RANGE_get();

  [DllImport("CS_API", EntryPoint="CSharp_CS_ERROR_XLC_NOT_FOUND_get")]
  public static extern short CS_ERROR_XLC_NOT_FOUND_get();

  /// <summary>
  /// The last status getter in the block. It is short like the rest, so it can be compared directly
  /// with the short returns.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_NOT_IMPLEMENTED_YET_get")]
  public static extern short CS_NOT_IMPLEMENTED_YET_get();

  /// <summary>
  /// The INSERT_ values are ushort. CS_VIDEO_OUTPUT_STRUCT_insert_mode_set takes short, so passing
  /// one there needs a cast, and values above 32767 become negative.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_INSERT_FIRST_LINE_INFO_BLOCK_get")]
  public static extern ushort INSERT_FIRST_LINE_INFO_BLOCK_get();

  [DllImport("CS_API", EntryPoint="CSharp_INSERT_TEST_RAMP_IN_LAST_LINE_get")]
  public static extern ushort INSERT_TEST_RAMP_IN_LAST_LINE_get();

  [DllImport("CS_API", EntryPoint="CSharp_INSERT_CHECKSUM_IN_LAST_LINE_get")]
  public static extern ushort INSERT_CHECKSUM_IN_LAST_LINE_get();

  [DllImport("CS_API", EntryPoint="CSharp_INSERT_INFO_EACH_LINE_get")]
  public static extern ushort INSERT_INFO_EACH_LINE_get();

  [DllImport("CS_API", EntryPoint="CSharp_INSERT_ACTIVATE_PIX_9_16_get")]
  public static extern ushort INSERT_ACTIVATE_PIX_9_16_get();

  [DllImport("CS_API", EntryPoint="CSharp_INSERT_CONTRAST_VALUE_SUM_get")]
  public static extern ushort INSERT_CONTRAST_VALUE_SUM_get();

  /// <summary>
  /// The TRACE_ constants are unsigned 16-bit values fetched one per call, like the other groups.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_TRACE_GENERAL_DEBUG_INFO_get")]
  public static extern ushort TRACE_GENERAL_DEBUG_INFO_get();

  [DllImport("CS_API", EntryPoint="CSharp_TRACE_TRANSPORT_LAYER_get")]
  public static extern ushort TRACE_TRANSPORT_LAYER_get();

  [DllImport("CS_API", EntryPoint="CSharp_TRACE_TRANSPORT_LAYER_DETAILS_get")]
  public static extern ushort TRACE_TRANSPORT_LAYER_DETAILS_get();

  [DllImport("CS_API", EntryPoint="CSharp_TRACE_WHITE_CONTROL_get")]
  public static extern ushort TRACE_WHITE_CONTROL_get();

  [DllImport("CS_API", EntryPoint="CSharp_TRACE_ENVIRONMENT_VALUES_get")]
  public static extern ushort TRACE_ENVIRONMENT_VALUES_get();

  [DllImport("CS_API", EntryPoint="CSharp_TRACE_IMAGE_COUNTER_get")]
  public static extern ushort TRACE_IMAGE_COUNTER_get();

  /// <summary>
  /// The ENCODER_ enable and scan-direction values share the ushort type of
  /// CS_IO_CONFIG_STRUCT_encoder_config_set, so they can be stored there without conversion.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_ENCODER_DISABLE_get")]
  public static extern ushort ENCODER_DISABLE_get();

  [DllImport("CS_API", EntryPoint="CSharp_ENCODER_ENABLE_get")]
  public static extern ushort ENCODER_ENABLE_get();

  [DllImport("CS_API", EntryPoint="CSharp_ENCODER_ENABLE_WITH_CC2_get")]
  public static extern ushort ENCODER_ENABLE_WITH_CC2_get();

  [DllImport("CS_API", EntryPoint="CSharp_ENCODER_ENABLE_WITH_CC4_get")]
  public static extern ushort ENCODER_ENABLE_WITH_CC4_get();

  [DllImport("CS_API", EntryPoint="CSharp_ENCODER_INVERT_SCAN_DIR_get")]
  public static extern ushort ENCODER_INVERT_SCAN_DIR_get();

  /// <summary>
  /// The ENCODER_INCR0_ values match the ushort of CS_IO_CONFIG_STRUCT_encoder_incr0_set, and the
  /// INCR1 group below matches encoder_incr1_set.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_ENCODER_INCR0_CC1_get")]
  public static extern ushort ENCODER_INCR0_CC1_get();

  [DllImport("CS_API", EntryPoint="CSharp_ENCODER_INCR0_GPIO_P0_N0_get")]
  public static extern ushort ENCODER_INCR0_GPIO_P0_N0_get();

  [DllImport("CS_API", EntryPoint="CSharp_ENCODER_INCR0_GPIO_P2_get")]
  public static extern ushort ENCODER_INCR0_GPIO_P2_get();

  [DllImport("CS_API", EntryPoint="CSharp_ENCODER_INCR0_LOW_get")]
  public static extern ushort ENCODER_INCR0_LOW_get();

  [DllImport("CS_API", EntryPoint="CSharp_ENCODER_INCR0_HIGH_get")]
  public static extern ushort ENCODER_INCR0_HIGH_get();

  [DllImport("CS_API", EntryPoint="CSharp_ENCODER_INCR1_CC2_get")]
  public static extern ushort ENCODER_INCR1_CC2_get();

  [DllImport("CS_API", EntryPoint="CSharp_ENCODER_INCR1_GPIO_P1_N1_get")]
  public static extern ushort ENCODER_INCR1_GPIO_P1_N1_get();

  [DllImport("CS_API", EntryPoint="CSharp_ENCODER_INCR1_GPIO_N2_get")]
  public static extern ushort ENCODER_INCR1_GPIO_N2_get();

  [DllImport("CS_API", EntryPoint="CSharp_ENCODER_INCR1_LOW_get")]
  public static extern ushort ENCODER_INCR1_LOW_get();

  [DllImport("CS_API", EntryPoint="CSharp_ENCODER_INCR1_HIGH_get")]
  public static extern ushort ENCODER_INCR1_HIGH_get();

  /// <summary>
  /// The LIGHTBARRIER_ values are ushort, the type of CS_IO_CONFIG_STRUCT_light_barrier_set.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_LIGHTBARRIER_CC3_get")]
  public static extern ushort LIGHTBARRIER_CC3_get();

  [DllImport("CS_API", EntryPoint="CSharp_LIGHTBARRIER_CC4_get")]
  public static extern ushort LIGHTBARRIER_CC4_get();

  [DllImport("CS_API", EntryPoint="CSharp_LIGHTBARRIER_GPIO_P0_N0_get")]
  public static extern ushort LIGHTBARRIER_GPIO_P0_N0_get();

  [DllImport("CS_API", EntryPoint="CSharp_LIGHTBARRIER_GPIO_P1_N1_get")]
  public static extern ushort LIGHTBARRIER_GPIO_P1_N1_get();

  [DllImport("CS_API", EntryPoint="CSharp_LIGHTBARRIER_INTERNAL_get")]
  public static extern ushort LIGHTBARRIER_INTERNAL_get();

  [DllImport("CS_API", EntryPoint="CSharp_LIGHTBARRIER_GPIO_P4_get")]
  public static extern ushort LIGHTBARRIER_GPIO_P4_get();

  /// <summary>
  /// The SELECT_SCAN_DIR_ and SELECT_MASTER_ values share the ushort type of select_scan_dir_set
  /// and select_master_set in CS_IO_CONFIG_STRUCT.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_SELECT_SCAN_DIR_CC2_get")]
  public static extern ushort SELECT_SCAN_DIR_CC2_get();

  [DllImport("CS_API", EntryPoint="CSharp_SELECT_SCAN_DIR_GPIO_P1_N1_get")]
  public static extern ushort SELECT_SCAN_DIR_GPIO_P1_N1_get();

  [DllImport("CS_API", EntryPoint="CSharp_SELECT_SCAN_DIR_GPIO_P2_get")]
  public static extern ushort SELECT_SCAN_DIR_GPIO_P2_get();

  [DllImport("CS_API", EntryPoint="CSharp_SELECT_MASTER_GPIO_4_get")]
  public static extern ushort SELECT_MASTER_GPIO_4_get();

  [DllImport("CS_API", EntryPoint="CSharp_SELECT_MASTER_CC4_get")]
  public static extern ushort SELECT_MASTER_CC4_get();

  /// <summary>
  /// The MASTER_SLAVE_IF_ values are ushort, the type of
  /// CS_IO_CONFIG_STRUCT_master_slave_interface_set.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_MASTER_SLAVE_IF_X5_4_12_get")]
  public static extern ushort MASTER_SLAVE_IF_X5_4_12_get();

  [DllImport("CS_API", EntryPoint="CSharp_MASTER_SLAVE_IF_X5_6_8_get")]
  public static extern ushort MASTER_SLAVE_IF_X5_6_8_get();

  [DllImport("CS_API", EntryPoint="CSharp_MASTER_SLAVE_IF_INTERNAL_X9_1_8_get")]
  public static extern ushort MASTER_SLAVE_IF_INTERNAL_X9_1_8_get();

  [DllImport("CS_API", EntryPoint="CSharp_MASTER_SLAVE_IF_INTERNAL_X12_2_4_get")]
  public static extern ushort MASTER_SLAVE_IF_INTERNAL_X12_2_4_get();

  [DllImport("CS_API", EntryPoint="CSharp_MASTER_SLAVE_IF_HUB_X5_get")]
  public static extern ushort MASTER_SLAVE_IF_HUB_X5_get();

  /// <summary>
  /// The GENERALFUNCTION_ values are ushort, the type of CS_IO_CONFIG_STRUCT_general_functions_set.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_GENERALFUNCTION_VSY_get")]
  public static extern ushort GENERALFUNCTION_VSY_get();

  [DllImport("CS_API", EntryPoint="CSharp_GENERALFUNCTION_HSY_get")]
  public static extern ushort GENERALFUNCTION_HSY_get();

  [DllImport("CS_API", EntryPoint="CSharp_GENERALFUNCTION_FVAL_WHILE_FLASHING_get")]
  public static extern ushort GENERALFUNCTION_FVAL_WHILE_FLASHING_get();

  /// <summary>
  /// The TAG_ constants are unsigned 16-bit values read from the library on each call.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_TAG_BIN0_get")]
  public static extern ushort TAG_BIN0_get();

  [DllImport("CS_API", EntryPoint="CSharp_TAG_BIN1_get")]
  public static extern ushort TAG_BIN1_get();

  [DllImport("CS_API", EntryPoint="CSharp_TAG_SHORT_get")]
  public static extern ushort TAG_SHORT_get();

  [DllImport("CS_API", EntryPoint="CSharp_TAG_LONG_get")]
  public static extern ushort TAG_LONG_get();

  [DllImport("CS_API", EntryPoint="CSharp_TAG_VAR_get")]
  public static extern ushort TAG_VAR_get();

  [DllImport("CS_API", EntryPoint="CSharp_TAG_CONT_get")]
  public static extern ushort TAG_CONT_get();

  /// <summary>
  /// Returns text, so the string-return rule noted at DEFAULT_IP_ADDRESS_get applies here as well.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_STD_HSICMD_TYPE_get")]
  public static extern string STD_HSICMD_TYPE_get();

  /// <summary>
  /// The string argument is copied into a temporary null-terminated ANSI buffer that exists only
  /// for the duration of this call, so native code that keeps the text has to copy it. The returned
  /// IntPtr is not checked here, so IntPtr.Zero passes through unchanged.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_InitCsCameraIf")]
  public static extern IntPtr InitCsCameraIf(string jarg1);

  /// <summary>
  /// Releases a header object made by new_t_BMPType; the pairing rule noted at the first delete_
  /// applies.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_delete_t_BMPType")]
  public static extern void delete_t_BMPType(HandleRef jarg1);

  /// <summary>
  /// The fields follow the BMP file header and then the info header. bfType is the two-byte
  /// signature, stored in an unsigned 16-bit field.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_bfType_set")]
  public static extern void t_BMPType_bfType_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_bfType_get")]
  public static extern ushort t_BMPType_bfType_get(HandleRef jarg1);

  /// <summary>
  /// In the BMP format this is the whole file size in bytes, and a 32-bit unsigned field caps it at
  /// 4294967295.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_bfSize_set")]
  public static extern void t_BMPType_bfSize_set(HandleRef jarg1, uint jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_bfSize_get")]
  public static extern uint t_BMPType_bfSize_get(HandleRef jarg1);

  /// <summary>
  /// Both reserved words are 16-bit in the BMP file header and take the same ushort type here.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_bfReserved1_set")]
  public static extern void t_BMPType_bfReserved1_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_bfReserved1_get")]
  public static extern ushort t_BMPType_bfReserved1_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_bfReserved2_set")]
  public static extern void t_BMPType_bfReserved2_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_bfReserved2_get")]
  public static extern ushort t_BMPType_bfReserved2_get(HandleRef jarg1);

  /// <summary>
  /// Offset of the pixel data from the start of the file. With the 14-byte file header, a 40-byte
  /// info header and no palette, it is 14 + 40 = 54.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_PixOffs_set")]
  public static extern void t_BMPType_PixOffs_set(HandleRef jarg1, uint jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_PixOffs_get")]
  public static extern uint t_BMPType_PixOffs_get(HandleRef jarg1);

  /// <summary>
  /// Size of the info header itself: 40 for the common header layout counted in the PixOffs
  /// example.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_biSize_set")]
  public static extern void t_BMPType_biSize_set(HandleRef jarg1, uint jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_biSize_get")]
  public static extern uint t_BMPType_biSize_get(HandleRef jarg1);

  /// <summary>
  /// Width and height are declared uint here, so a value read back is never negative on the managed
  /// side.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_biWidth_set")]
  public static extern void t_BMPType_biWidth_set(HandleRef jarg1, uint jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_biWidth_get")]
  public static extern uint t_BMPType_biWidth_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_biHeight_set")]
  public static extern void t_BMPType_biHeight_set(HandleRef jarg1, uint jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_biHeight_get")]
  public static extern uint t_BMPType_biHeight_get(HandleRef jarg1);

  /// <summary>
  /// In the BMP format the plane count is 1.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_biPlanes_set")]
  public static extern void t_BMPType_biPlanes_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_biPlanes_get")]
  public static extern ushort t_BMPType_biPlanes_get(HandleRef jarg1);

  /// <summary>
  /// Bits per pixel. At 24, each pixel takes 3 bytes, which drives the row size used by
  /// biSizeImage.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_biBitCount_set")]
  public static extern void t_BMPType_biBitCount_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_biBitCount_get")]
  public static extern ushort t_BMPType_biBitCount_get(HandleRef jarg1);

  /// <summary>
  /// Compression code, stored as an unsigned 32-bit value.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_biCompression_set")]
  public static extern void t_BMPType_biCompression_set(HandleRef jarg1, uint jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_biCompression_get")]
  public static extern uint t_BMPType_biCompression_get(HandleRef jarg1);

  /// <summary>
  /// For uncompressed data, BMP rows are padded to a multiple of 4 bytes. A 10-pixel row at 24 bits
  /// is 30 bytes, padded to 32, so 5 rows give 160.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_biSizeImage_set")]
  public static extern void t_BMPType_biSizeImage_set(HandleRef jarg1, uint jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_biSizeImage_get")]
  public static extern uint t_BMPType_biSizeImage_get(HandleRef jarg1);

  /// <summary>
  /// Resolution in pixels per metre: 300 dpi is 300 / 0.0254, about 11811.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_biXPelsPerMeter_set")]
  public static extern void t_BMPType_biXPelsPerMeter_set(HandleRef jarg1, uint jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_biXPelsPerMeter_get")]
  public static extern uint t_BMPType_biXPelsPerMeter_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_biYPelsPerMeter_set")]
  public static extern void t_BMPType_biYPelsPerMeter_set(HandleRef jarg1, uint jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_biYPelsPerMeter_get")]
  public static extern uint t_BMPType_biYPelsPerMeter_get(HandleRef jarg1);

  /// <summary>
  /// Palette counts, both unsigned 32-bit like the size fields.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_biClrUsed_set")]
  public static extern void t_BMPType_biClrUsed_set(HandleRef jarg1, uint jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_biClrUsed_get")]
  public static extern uint t_BMPType_biClrUsed_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_biClrImportant_set")]
  public static extern void t_BMPType_biClrImportant_set(HandleRef jarg1, uint jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_t_BMPType_biClrImportant_get")]
  public static extern uint t_BMPType_biClrImportant_get(HandleRef jarg1);

  /// <summary>
  /// Allocates an empty header; the struct offers no call that fills it from a file, so each field
  /// is set one at a time through the setters above.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_new_t_BMPType")]
  public static extern IntPtr new_t_BMPType();

  /// <summary>
  /// Releases a CS_CALCULATE_REFERENCE_STRUCT made by its new_ call below.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_delete_CS_CALCULATE_REFERENCE_STRUCT")]
  public static extern void delete_CS_CALCULATE_REFERENCE_STRUCT(HandleRef jarg1);

  /// <summary>
  /// Three fields of this struct are int-typed: referenceType, calculationMode and
  /// referenceVersion. The rest are unsigned, bool, string, byte[] or pointer.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_referenceType_set")]
  public static extern void CS_CALCULATE_REFERENCE_STRUCT_referenceType_set(HandleRef jarg1, int jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_referenceType_get")]
  public static extern int CS_CALCULATE_REFERENCE_STRUCT_referenceType_get(HandleRef jarg1);

  /// <summary>
  /// The reference number is ushort, the same type as nBlackLevelReferenceNo and
  /// nShadingReferenceNo in CS_REFERENCE_PARAMETER_STRUCT.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_referenceNo_set")]
  public static extern void CS_CALCULATE_REFERENCE_STRUCT_referenceNo_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_referenceNo_get")]
  public static extern ushort CS_CALCULATE_REFERENCE_STRUCT_referenceNo_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_calculationMode_set")]
  public static extern void CS_CALCULATE_REFERENCE_STRUCT_calculationMode_set(HandleRef jarg1, int jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_calculationMode_get")]
  public static extern int CS_CALCULATE_REFERENCE_STRUCT_calculationMode_get(HandleRef jarg1);

  /// <summary>
  /// A byte[] of a blittable type is pinned and its address passed only while this call runs;
  /// afterwards the garbage collector may move the array. Unlike the other members, pImage has no
  /// getter, so its value cannot be read back from the managed side.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_pImage_set")]
  public static extern void CS_CALCULATE_REFERENCE_STRUCT_pImage_set(HandleRef jarg1, byte[] jarg2);

  /// <summary>
  /// Image height and width are unsigned 32-bit, so negative sizes cannot be passed.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_height_set")]
  public static extern void CS_CALCULATE_REFERENCE_STRUCT_height_set(HandleRef jarg1, uint jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_height_get")]
  public static extern uint CS_CALCULATE_REFERENCE_STRUCT_height_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_width_set")]
  public static extern void CS_CALCULATE_REFERENCE_STRUCT_width_set(HandleRef jarg1, uint jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_width_get")]
  public static extern uint CS_CALCULATE_REFERENCE_STRUCT_width_get(HandleRef jarg1);

  /// <summary>
  /// The pixel format is a 16-bit unsigned code.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_pixelFormat_set")]
  public static extern void CS_CALCULATE_REFERENCE_STRUCT_pixelFormat_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_pixelFormat_get")]
  public static extern ushort CS_CALCULATE_REFERENCE_STRUCT_pixelFormat_get(HandleRef jarg1);

  /// <summary>
  /// pixelPitch is ushort, but linePitch below is a signed int, so only the line step can carry a
  /// negative value.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_pixelPitch_set")]
  public static extern void CS_CALCULATE_REFERENCE_STRUCT_pixelPitch_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_pixelPitch_get")]
  public static extern ushort CS_CALCULATE_REFERENCE_STRUCT_pixelPitch_get(HandleRef jarg1);

  /// <summary>
  /// As the only signed geometry field here, a negative line pitch reaches the native side
  /// unchanged.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_linePitch_set")]
  public static extern void CS_CALCULATE_REFERENCE_STRUCT_linePitch_set(HandleRef jarg1, int jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_linePitch_get")]
  public static extern int CS_CALCULATE_REFERENCE_STRUCT_linePitch_get(HandleRef jarg1);

  /// <summary>
  /// A bool parameter is marshaled by default as a 4-byte Win32 BOOL, zero for false and nonzero
  /// for true. Every bool import in this class crosses the boundary in that form.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_bSend2Camera_set")]
  public static extern void CS_CALCULATE_REFERENCE_STRUCT_bSend2Camera_set(HandleRef jarg1, bool jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_bSend2Camera_get")]
  public static extern bool CS_CALCULATE_REFERENCE_STRUCT_bSend2Camera_get(HandleRef jarg1);

  /// <summary>
  /// The file name is copied into a temporary ANSI buffer valid only for this call, so the native
  /// setter has to copy the text if it keeps it.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_pFileName_set")]
  public static extern void CS_CALCULATE_REFERENCE_STRUCT_pFileName_set(HandleRef jarg1, string jarg2);

  /// <summary>
  /// Reading the name back allocates a new managed string each time, under the string-return rule
  /// noted at DEFAULT_IP_ADDRESS_get.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_pFileName_get")]
  public static extern string CS_CALCULATE_REFERENCE_STRUCT_pFileName_get(HandleRef jarg1);

  /// <summary>
  /// topLine and numberOfLines are unsigned 16-bit, so each is limited to 0 to 65535.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_topLine_set")]
  public static extern void CS_CALCULATE_REFERENCE_STRUCT_topLine_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_topLine_get")]
  public static extern ushort CS_CALCULATE_REFERENCE_STRUCT_topLine_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_numberOfLines_set")]
  public static extern void CS_CALCULATE_REFERENCE_STRUCT_numberOfLines_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_numberOfLines_get")]
  public static extern ushort CS_CALCULATE_REFERENCE_STRUCT_numberOfLines_get(HandleRef jarg1);

  /// <summary>
  /// The target value is unsigned 16-bit, like the line fields above.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_targetValue_set")]
  public static extern void CS_CALCULATE_REFERENCE_STRUCT_targetValue_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_targetValue_get")]
  public static extern ushort CS_CALCULATE_REFERENCE_STRUCT_targetValue_get(HandleRef jarg1);

  /// <summary>
  /// Like bSend2Camera, this flag crosses as a 4-byte BOOL.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_doExtrapolation_set")]
  public static extern void CS_CALCULATE_REFERENCE_STRUCT_doExtrapolation_set(HandleRef jarg1, bool jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_doExtrapolation_get")]
  public static extern bool CS_CALCULATE_REFERENCE_STRUCT_doExtrapolation_get(HandleRef jarg1);

  /// <summary>
  /// The left and right start columns are independent ushort fields; nothing on this side relates
  /// them to width or to each other.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_leftExtrapolationStart_set")]
  public static extern void CS_CALCULATE_REFERENCE_STRUCT_leftExtrapolationStart_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_leftExtrapolationStart_get")]
  public static extern ushort CS_CALCULATE_REFERENCE_STRUCT_leftExtrapolationStart_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_rightExtrapolationStart_set")]
  public static extern void CS_CALCULATE_REFERENCE_STRUCT_rightExtrapolationStart_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_rightExtrapolationStart_get")]
  public static extern ushort CS_CALCULATE_REFERENCE_STRUCT_rightExtrapolationStart_get(HandleRef jarg1);

  /// <summary>
  /// Column count, also ushort, with no check against width here.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_numberOfColumnsForExtrapolation_set")]
  public static extern void CS_CALCULATE_REFERENCE_STRUCT_numberOfColumnsForExtrapolation_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_numberOfColumnsForExtrapolation_get")]
  public static extern ushort CS_CALCULATE_REFERENCE_STRUCT_numberOfColumnsForExtrapolation_get(HandleRef jarg1);

  /// <summary>
  /// The plane type is a 16-bit unsigned code.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_planeType_set")]
  public static extern void CS_CALCULATE_REFERENCE_STRUCT_planeType_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_planeType_get")]
  public static extern ushort CS_CALCULATE_REFERENCE_STRUCT_planeType_get(HandleRef jarg1);

  /// <summary>
  /// The version field is int, matching referenceType and calculationMode.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_referenceVersion_set")]
  public static extern void CS_CALCULATE_REFERENCE_STRUCT_referenceVersion_set(HandleRef jarg1, int jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_referenceVersion_get")]
  public static extern int CS_CALCULATE_REFERENCE_STRUCT_referenceVersion_get(HandleRef jarg1);

  /// <summary>
  /// The ROI member is passed by address, using the same pointer pattern as the array members: a
  /// HandleRef in, a raw IntPtr out.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_roiParameters_set")]
  public static extern void CS_CALCULATE_REFERENCE_STRUCT_roiParameters_set(HandleRef jarg1, HandleRef jarg2);

  /// <summary>
  /// Returns the address of the embedded ROI data; nothing in this signature hands ownership of
  /// that storage to the caller.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CALCULATE_REFERENCE_STRUCT_roiParameters_get")]
  public static extern IntPtr CS_CALCULATE_REFERENCE_STRUCT_roiParameters_get(HandleRef jarg1);

  /// <summary>
  /// Allocates the reference-calculation struct, which then receives the image buffer, geometry and
  /// options through the setters above.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_new_CS_CALCULATE_REFERENCE_STRUCT")]
  public static extern IntPtr new_CS_CALCULATE_REFERENCE_STRUCT();

  /// <summary>
  /// Releases a CS_CAMLINK_PROPERTIES object made by new_CS_CAMLINK_PROPERTIES.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_delete_CS_CAMLINK_PROPERTIES")]
  public static extern void delete_CS_CAMLINK_PROPERTIES(HandleRef jarg1);

  /// <summary>
  /// Mode and speed are both int-typed fields.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CAMLINK_PROPERTIES_camLinkMode_set")]
  public static extern void CS_CAMLINK_PROPERTIES_camLinkMode_set(HandleRef jarg1, int jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CAMLINK_PROPERTIES_camLinkMode_get")]
  public static extern int CS_CAMLINK_PROPERTIES_camLinkMode_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CAMLINK_PROPERTIES_camLinkSpeed_set")]
  public static extern void CS_CAMLINK_PROPERTIES_camLinkSpeed_set(HandleRef jarg1, int jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CAMLINK_PROPERTIES_camLinkSpeed_get")]
  public static extern int CS_CAMLINK_PROPERTIES_camLinkSpeed_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_new_CS_CAMLINK_PROPERTIES")]
  public static extern IntPtr new_CS_CAMLINK_PROPERTIES();

  /// <summary>
  /// Releases a CS_CHANNEL_STRUCT. The struct has the same layout pattern as the coarse-gain
  /// struct: a valid-entry count, an array member and indexed accessors.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_delete_CS_CHANNEL_STRUCT")]
  public static extern void delete_CS_CHANNEL_STRUCT(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CHANNEL_STRUCT_no_of_valid_entries_set")]
  public static extern void CS_CHANNEL_STRUCT_no_of_valid_entries_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CHANNEL_STRUCT_no_of_valid_entries_get")]
  public static extern ushort CS_CHANNEL_STRUCT_no_of_valid_entries_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CHANNEL_STRUCT_value_set")]
  public static extern void CS_CHANNEL_STRUCT_value_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CHANNEL_STRUCT_value_get")]
  public static extern IntPtr CS_CHANNEL_STRUCT_value_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_new_CS_CHANNEL_STRUCT")]
  public static extern IntPtr new_CS_CHANNEL_STRUCT();

  /// <summary>
  /// Writes one unsigned 16-bit element by int index, with no managed-side bounds check.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CHANNEL_STRUCT_set_value")]
  public static extern void CS_CHANNEL_STRUCT_set_value(HandleRef jarg1, int jarg2, ushort jarg3);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CHANNEL_STRUCT_get_value")]
  public static extern ushort CS_CHANNEL_STRUCT_get_value(HandleRef jarg1, int jarg2);

  /// <summary>
  /// Releases a CS_CONNECTION_STRUCT made by new_CS_CONNECTION_STRUCT.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_delete_CS_CONNECTION_STRUCT")]
  public static extern void delete_CS_CONNECTION_STRUCT(HandleRef jarg1);

  /// <summary>
  /// The port number is a signed 16-bit value, narrower than the int ethPort below.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CONNECTION_STRUCT_portNumber_set")]
  public static extern void CS_CONNECTION_STRUCT_portNumber_set(HandleRef jarg1, short jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CONNECTION_STRUCT_portNumber_get")]
  public static extern short CS_CONNECTION_STRUCT_portNumber_get(HandleRef jarg1);

  /// <summary>
  /// Takes int, the same type returned by the BAUD_RATE_ getters and USE_MAX_BAUD_RATE_get.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CONNECTION_STRUCT_baudRate_set")]
  public static extern void CS_CONNECTION_STRUCT_baudRate_set(HandleRef jarg1, int jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CONNECTION_STRUCT_baudRate_get")]
  public static extern int CS_CONNECTION_STRUCT_baudRate_get(HandleRef jarg1);

  /// <summary>
  /// The reset flag crosses as a 4-byte BOOL.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CONNECTION_STRUCT_doReset_set")]
  public static extern void CS_CONNECTION_STRUCT_doReset_set(HandleRef jarg1, bool jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CONNECTION_STRUCT_doReset_get")]
  public static extern bool CS_CONNECTION_STRUCT_doReset_get(HandleRef jarg1);

  /// <summary>
  /// The description is copied into a temporary ANSI buffer for the call only, so the native setter
  /// has to copy it to keep it.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CONNECTION_STRUCT_connectionDescription_set")]
  public static extern void CS_CONNECTION_STRUCT_connectionDescription_set(HandleRef jarg1, string jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CONNECTION_STRUCT_connectionDescription_get")]
  public static extern string CS_CONNECTION_STRUCT_connectionDescription_get(HandleRef jarg1);

  /// <summary>
  /// The address text is marshaled the same way as the description; MAX_IP_CHARS_get and
  /// MAX_CONNECTION_CHARS_get are the int constants read in this class for text lengths.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CONNECTION_STRUCT_ethAddress_set")]
  public static extern void CS_CONNECTION_STRUCT_ethAddress_set(HandleRef jarg1, string jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CONNECTION_STRUCT_ethAddress_get")]
  public static extern string CS_CONNECTION_STRUCT_ethAddress_get(HandleRef jarg1);

  /// <summary>
  /// The Ethernet port is a full 32-bit int, matching the type of USE_DEFAULT_PORT_get.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CONNECTION_STRUCT_ethPort_set")]
  public static extern void CS_CONNECTION_STRUCT_ethPort_set(HandleRef jarg1, int jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CONNECTION_STRUCT_ethPort_get")]
  public static extern int CS_CONNECTION_STRUCT_ethPort_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_new_CS_CONNECTION_STRUCT")]
  public static extern IntPtr new_CS_CONNECTION_STRUCT();

  /// <summary>
  /// A struct-level constant: it takes no this-pointer, so it can be read before any
  /// CS_CONNECTION_STRUCT exists.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CONNECTION_STRUCT_MAX_CONNECTION_CHARS_get")]
  public static extern int CS_CONNECTION_STRUCT_MAX_CONNECTION_CHARS_get();

  /// <summary>
  /// Releases a CS_ENCODER_STRUCT made by new_CS_ENCODER_STRUCT.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_delete_CS_ENCODER_STRUCT")]
  public static extern void delete_CS_ENCODER_STRUCT(HandleRef jarg1);

  /// <summary>
  /// The export keeps the spelling enable_ecoder, and the EntryPoint string has to match it
  /// exactly.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_ENCODER_STRUCT_enable_ecoder_set")]
  public static extern void CS_ENCODER_STRUCT_enable_ecoder_set(HandleRef jarg1, bool jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_ENCODER_STRUCT_enable_ecoder_get")]
  public static extern bool CS_ENCODER_STRUCT_enable_ecoder_get(HandleRef jarg1);

  /// <summary>
  /// Distance per encoder increment, passed as a 64-bit double.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_ENCODER_STRUCT_um_per_increment_set")]
  public static extern void CS_ENCODER_STRUCT_um_per_increment_set(HandleRef jarg1, double jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_ENCODER_STRUCT_um_per_increment_get")]
  public static extern double CS_ENCODER_STRUCT_um_per_increment_get(HandleRef jarg1);

  /// <summary>
  /// Vertical resolution is a separate double; nothing on this side computes it from
  /// um_per_increment.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_ENCODER_STRUCT_vertical_resolution_dpi_set")]
  public static extern void CS_ENCODER_STRUCT_vertical_resolution_dpi_set(HandleRef jarg1, double jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_ENCODER_STRUCT_vertical_resolution_dpi_get")]
  public static extern double CS_ENCODER_STRUCT_vertical_resolution_dpi_get(HandleRef jarg1);

  /// <summary>
  /// Synchronisation mode and encoder channels are unsigned 16-bit codes.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_ENCODER_STRUCT_synchronisation_mode_set")]
  public static extern void CS_ENCODER_STRUCT_synchronisation_mode_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_ENCODER_STRUCT_synchronisation_mode_get")]
  public static extern ushort CS_ENCODER_STRUCT_synchronisation_mode_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_ENCODER_STRUCT_encoder_channels_set")]
  public static extern void CS_ENCODER_STRUCT_encoder_channels_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_ENCODER_STRUCT_encoder_channels_get")]
  public static extern ushort CS_ENCODER_STRUCT_encoder_channels_get(HandleRef jarg1);

  /// <summary>
  /// The line-trigger reduction and averaging counts are ushort, 0 to 65535.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_ENCODER_STRUCT_line_trigger_reduction_set")]
  public static extern void CS_ENCODER_STRUCT_line_trigger_reduction_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_ENCODER_STRUCT_line_trigger_reduction_get")]
  public static extern ushort CS_ENCODER_STRUCT_line_trigger_reduction_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_ENCODER_STRUCT_averaging_set")]
  public static extern void CS_ENCODER_STRUCT_averaging_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_ENCODER_STRUCT_averaging_get")]
  public static extern ushort CS_ENCODER_STRUCT_averaging_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_new_CS_ENCODER_STRUCT")]
  public static extern IntPtr new_CS_ENCODER_STRUCT();

  /// <summary>
  /// Releases a CS_IMAGE_PROCESSING_PARAMETER_STRUCT made by its new_ call.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_delete_CS_IMAGE_PROCESSING_PARAMETER_STRUCT")]
  public static extern void delete_CS_IMAGE_PROCESSING_PARAMETER_STRUCT(HandleRef jarg1);

  /// <summary>
  /// The mirror, matrix, linearisation and keystone switches below are bool, each crossing as a
  /// 4-byte BOOL.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_IMAGE_PROCESSING_PARAMETER_STRUCT_mirror_image_horizontally_set")]
  public static extern void CS_IMAGE_PROCESSING_PARAMETER_STRUCT_mirror_image_horizontally_set(HandleRef jarg1, bool jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_IMAGE_PROCESSING_PARAMETER_STRUCT_mirror_image_horizontally_get")]
  public static extern bool CS_IMAGE_PROCESSING_PARAMETER_STRUCT_mirror_image_horizontally_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_IMAGE_PROCESSING_PARAMETER_STRUCT_use_color_conversion_matrix_set")]
  public static extern void CS_IMAGE_PROCESSING_PARAMETER_STRUCT_use_color_conversion_matrix_set(HandleRef jarg1, bool jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_IMAGE_PROCESSING_PARAMETER_STRUCT_use_color_conversion_matrix_get")]
  public static extern bool CS_IMAGE_PROCESSING_PARAMETER_STRUCT_use_color_conversion_matrix_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_IMAGE_PROCESSING_PARAMETER_STRUCT_use_linearisation_table_set")]
  public static extern void CS_IMAGE_PROCESSING_PARAMETER_STRUCT_use_linearisation_table_set(HandleRef jarg1, bool jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_IMAGE_PROCESSING_PARAMETER_STRUCT_use_linearisation_table_get")]
  public static extern bool CS_IMAGE_PROCESSING_PARAMETER_STRUCT_use_linearisation_table_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_IMAGE_PROCESSING_PARAMETER_STRUCT_use_keystone_correction_set")]
  public static extern void CS_IMAGE_PROCESSING_PARAMETER_STRUCT_use_keystone_correction_set(HandleRef jarg1, bool jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_IMAGE_PROCESSING_PARAMETER_STRUCT_use_keystone_correction_get")]
  public static extern bool CS_IMAGE_PROCESSING_PARAMETER_STRUCT_use_keystone_correction_get(HandleRef jarg1);

  /// <summary>
  /// The keystone shift is a double, so fractional pixel values pass unchanged.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_IMAGE_PROCESSING_PARAMETER_STRUCT_keystone_pixel_shift_set")]
  public static extern void CS_IMAGE_PROCESSING_PARAMETER_STRUCT_keystone_pixel_shift_set(HandleRef jarg1, double jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_IMAGE_PROCESSING_PARAMETER_STRUCT_keystone_pixel_shift_get")]
  public static extern double CS_IMAGE_PROCESSING_PARAMETER_STRUCT_keystone_pixel_shift_get(HandleRef jarg1);

  /// <summary>
  /// Keystone width is ushort, so it is limited to 65535.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_IMAGE_PROCESSING_PARAMETER_STRUCT_keystone_correction_width_set")]
  public static extern void CS_IMAGE_PROCESSING_PARAMETER_STRUCT_keystone_correction_width_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_IMAGE_PROCESSING_PARAMETER_STRUCT_keystone_correction_width_get")]
  public static extern ushort CS_IMAGE_PROCESSING_PARAMETER_STRUCT_keystone_correction_width_get(HandleRef jarg1);

  /// <summary>
  /// The matrix selector is an unsigned 16-bit code, kept separate from the
  /// use_color_conversion_matrix switch.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_IMAGE_PROCESSING_PARAMETER_STRUCT_select_color_conversion_matrix_set")]
  public static extern void CS_IMAGE_PROCESSING_PARAMETER_STRUCT_select_color_conversion_matrix_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_IMAGE_PROCESSING_PARAMETER_STRUCT_select_color_conversion_matrix_get")]
  public static extern ushort CS_IMAGE_PROCESSING_PARAMETER_STRUCT_select_color_conversion_matrix_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_new_CS_IMAGE_PROCESSING_PARAMETER_STRUCT")]
  public static extern IntPtr new_CS_IMAGE_PROCESSING_PARAMETER_STRUCT();

  /// <summary>
  /// Releases a CS_INTEGRATION_TIME_STRUCT made by its new_ call.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_delete_CS_INTEGRATION_TIME_STRUCT")]
  public static extern void delete_CS_INTEGRATION_TIME_STRUCT(HandleRef jarg1);

  /// <summary>
  /// Nanoseconds in an unsigned 32-bit field: 50 µs is 50000, and the largest value, 4294967295 ns,
  /// is about 4.29 s.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_INTEGRATION_TIME_STRUCT_integration_time_in_ns_set")]
  public static extern void CS_INTEGRATION_TIME_STRUCT_integration_time_in_ns_set(HandleRef jarg1, uint jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_INTEGRATION_TIME_STRUCT_integration_time_in_ns_get")]
  public static extern uint CS_INTEGRATION_TIME_STRUCT_integration_time_in_ns_get(HandleRef jarg1);

  /// <summary>
  /// Switches the line-period field on or off and crosses as a 4-byte BOOL.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_INTEGRATION_TIME_STRUCT_use_line_period_feature_set")]
  public static extern void CS_INTEGRATION_TIME_STRUCT_use_line_period_feature_set(HandleRef jarg1, bool jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_INTEGRATION_TIME_STRUCT_use_line_period_feature_get")]
  public static extern bool CS_INTEGRATION_TIME_STRUCT_use_line_period_feature_get(HandleRef jarg1);

  /// <summary>
  /// Uses the same nanosecond unit and uint range as the integration time.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_INTEGRATION_TIME_STRUCT_line_period_in_ns_set")]
  public static extern void CS_INTEGRATION_TIME_STRUCT_line_period_in_ns_set(HandleRef jarg1, uint jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_INTEGRATION_TIME_STRUCT_line_period_in_ns_get")]
  public static extern uint CS_INTEGRATION_TIME_STRUCT_line_period_in_ns_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_new_CS_INTEGRATION_TIME_STRUCT")]
  public static extern IntPtr new_CS_INTEGRATION_TIME_STRUCT();

  /// <summary>
  /// Releases a CS_INTERNAL_LIGHT_BARRIER_STRUCT made by its new_ call.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_delete_CS_INTERNAL_LIGHT_BARRIER_STRUCT")]
  public static extern void delete_CS_INTERNAL_LIGHT_BARRIER_STRUCT(HandleRef jarg1);

  /// <summary>
  /// Start and length are signed 16-bit values, so each lies in -32768 to 32767.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_INTERNAL_LIGHT_BARRIER_STRUCT_roi_start_set")]
  public static extern void CS_INTERNAL_LIGHT_BARRIER_STRUCT_roi_start_set(HandleRef jarg1, short jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_INTERNAL_LIGHT_BARRIER_STRUCT_roi_start_get")]
  public static extern short CS_INTERNAL_LIGHT_BARRIER_STRUCT_roi_start_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_INTERNAL_LIGHT_BARRIER_STRUCT_roi_length_set")]
  public static extern void CS_INTERNAL_LIGHT_BARRIER_STRUCT_roi_length_set(HandleRef jarg1, short jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_INTERNAL_LIGHT_BARRIER_STRUCT_roi_length_get")]
  public static extern short CS_INTERNAL_LIGHT_BARRIER_STRUCT_roi_length_get(HandleRef jarg1);

  /// <summary>
  /// The colour selection is short, like the RED_ and GREEN_ selector constants, so those values
  /// fit without a cast.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_INTERNAL_LIGHT_BARRIER_STRUCT_color_selection_for_edge_detection_set")]
  public static extern void CS_INTERNAL_LIGHT_BARRIER_STRUCT_color_selection_for_edge_detection_set(HandleRef jarg1, short jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_INTERNAL_LIGHT_BARRIER_STRUCT_color_selection_for_edge_detection_get")]
  public static extern short CS_INTERNAL_LIGHT_BARRIER_STRUCT_color_selection_for_edge_detection_get(HandleRef jarg1);

  /// <summary>
  /// This marker is declared short rather than bool, so it is passed as a plain 16-bit number.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_INTERNAL_LIGHT_BARRIER_STRUCT_mark_roi_in_image_set")]
  public static extern void CS_INTERNAL_LIGHT_BARRIER_STRUCT_mark_roi_in_image_set(HandleRef jarg1, short jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_INTERNAL_LIGHT_BARRIER_STRUCT_mark_roi_in_image_get")]
  public static extern short CS_INTERNAL_LIGHT_BARRIER_STRUCT_mark_roi_in_image_get(HandleRef jarg1);

  /// <summary>
  /// The rising and falling levels are separate short fields; nothing on this side orders them.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_INTERNAL_LIGHT_BARRIER_STRUCT_rising_edge_level_set")]
  public static extern void CS_INTERNAL_LIGHT_BARRIER_STRUCT_rising_edge_level_set(HandleRef jarg1, short jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_INTERNAL_LIGHT_BARRIER_STRUCT_rising_edge_level_get")]
  public static extern short CS_INTERNAL_LIGHT_BARRIER_STRUCT_rising_edge_level_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_INTERNAL_LIGHT_BARRIER_STRUCT_falling_edge_level_set")]
  public static extern void CS_INTERNAL_LIGHT_BARRIER_STRUCT_falling_edge_level_set(HandleRef jarg1, short jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_INTERNAL_LIGHT_BARRIER_STRUCT_falling_edge_level_get")]
  public static extern short CS_INTERNAL_LIGHT_BARRIER_STRUCT_falling_edge_level_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_new_CS_INTERNAL_LIGHT_BARRIER_STRUCT")]
  public static extern IntPtr new_CS_INTERNAL_LIGHT_BARRIER_STRUCT();

  /// <summary>
  /// Releases a CS_IO_CONFIG_STRUCT made by its new_ call.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_delete_CS_IO_CONFIG_STRUCT")]
  public static extern void delete_CS_IO_CONFIG_STRUCT(HandleRef jarg1);

  /// <summary>
  /// The field is ushort, the type of the ENCODER_ enable constants.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_IO_CONFIG_STRUCT_encoder_config_set")]
  public static extern void CS_IO_CONFIG_STRUCT_encoder_config_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_IO_CONFIG_STRUCT_encoder_config_get")]
  public static extern ushort CS_IO_CONFIG_STRUCT_encoder_config_get(HandleRef jarg1);

  /// <summary>
  /// Takes ushort values, the type of the ENCODER_INCR0_ constants.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_IO_CONFIG_STRUCT_encoder_incr0_set")]
  public static extern void CS_IO_CONFIG_STRUCT_encoder_incr0_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_IO_CONFIG_STRUCT_encoder_incr0_get")]
  public static extern ushort CS_IO_CONFIG_STRUCT_encoder_incr0_get(HandleRef jarg1);

  /// <summary>
  /// Takes ushort values, the type of the ENCODER_INCR1_ constants.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_IO_CONFIG_STRUCT_encoder_incr1_set")]
  public static extern void CS_IO_CONFIG_STRUCT_encoder_incr1_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_IO_CONFIG_STRUCT_encoder_incr1_get")]
  public static extern ushort CS_IO_CONFIG_STRUCT_encoder_incr1_get(HandleRef jarg1);

  /// <summary>
  /// The scan-direction field shares the ushort type of the SELECT_SCAN_DIR_ constants.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_IO_CONFIG_STRUCT_select_scan_dir_set")]
  public static extern void CS_IO_CONFIG_STRUCT_select_scan_dir_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_IO_CONFIG_STRUCT_select_scan_dir_get")]
  public static extern ushort CS_IO_CONFIG_STRUCT_select_scan_dir_get(HandleRef jarg1);

  /// <summary>
  /// The light-barrier field shares the ushort type of the LIGHTBARRIER_ constants.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_IO_CONFIG_STRUCT_light_barrier_set")]
  public static extern void CS_IO_CONFIG_STRUCT_light_barrier_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_IO_CONFIG_STRUCT_light_barrier_get")]
  public static extern ushort CS_IO_CONFIG_STRUCT_light_barrier_get(HandleRef jarg1);

  /// <summary>
  /// The master field shares the ushort type of the SELECT_MASTER_ constants.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_IO_CONFIG_STRUCT_select_master_set")]
  public static extern void CS_IO_CONFIG_STRUCT_select_master_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_IO_CONFIG_STRUCT_select_master_get")]
  public static extern ushort CS_IO_CONFIG_STRUCT_select_master_get(HandleRef jarg1);

  /// <summary>
  /// The interface field shares the ushort type of the MASTER_SLAVE_IF_ constants.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_IO_CONFIG_STRUCT_master_slave_interface_set")]
  public static extern void CS_IO_CONFIG_STRUCT_master_slave_interface_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_IO_CONFIG_STRUCT_master_slave_interface_get")]
  public static extern ushort CS_IO_CONFIG_STRUCT_master_slave_interface_get(HandleRef jarg1);

  /// <summary>
  /// The general-functions field shares the ushort type of the GENERALFUNCTION_ constants.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_IO_CONFIG_STRUCT_general_functions_set")]
  public static extern void CS_IO_CONFIG_STRUCT_general_functions_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_IO_CONFIG_STRUCT_general_functions_get")]
  public static extern ushort CS_IO_CONFIG_STRUCT_general_functions_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_new_CS_IO_CONFIG_STRUCT")]
  public static extern IntPtr new_CS_IO_CONFIG_STRUCT();

  /// <summary>
  /// Releases a CS_LED_FLASH_CONTROL_STRUCT made by its new_ call.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_delete_CS_LED_FLASH_CONTROL_STRUCT")]
  public static extern void delete_CS_LED_FLASH_CONTROL_STRUCT(HandleRef jarg1);

  /// <summary>
  /// This switch is a ushort, not a bool, so it passes as a 16-bit number.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_LED_FLASH_CONTROL_STRUCT_enableFlashControl_set")]
  public static extern void CS_LED_FLASH_CONTROL_STRUCT_enableFlashControl_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_LED_FLASH_CONTROL_STRUCT_enableFlashControl_get")]
  public static extern ushort CS_LED_FLASH_CONTROL_STRUCT_enableFlashControl_get(HandleRef jarg1);

  /// <summary>
  /// The pattern count is unsigned 16-bit; nothing on this side compares it with
  /// MAX_LED_FLASH_PATTERNS_get.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_LED_FLASH_CONTROL_STRUCT_numberOfLinePatterns_set")]
  public static extern void CS_LED_FLASH_CONTROL_STRUCT_numberOfLinePatterns_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_LED_FLASH_CONTROL_STRUCT_numberOfLinePatterns_get")]
  public static extern ushort CS_LED_FLASH_CONTROL_STRUCT_numberOfLinePatterns_get(HandleRef jarg1);

  /// <summary>
  /// The sequence time is a 64-bit double.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_LED_FLASH_CONTROL_STRUCT_flashSequenceTime_set")]
  public static extern void CS_LED_FLASH_CONTROL_STRUCT_flashSequenceTime_set(HandleRef jarg1, double jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_LED_FLASH_CONTROL_STRUCT_flashSequenceTime_get")]
  public static extern double CS_LED_FLASH_CONTROL_STRUCT_flashSequenceTime_get(HandleRef jarg1);

  /// <summary>
  /// Driver sync is a 16-bit unsigned code.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_LED_FLASH_CONTROL_STRUCT_ledDriverSync_set")]
  public static extern void CS_LED_FLASH_CONTROL_STRUCT_ledDriverSync_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_LED_FLASH_CONTROL_STRUCT_ledDriverSync_get")]
  public static extern ushort CS_LED_FLASH_CONTROL_STRUCT_ledDriverSync_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_new_CS_LED_FLASH_CONTROL_STRUCT")]
  public static extern IntPtr new_CS_LED_FLASH_CONTROL_STRUCT();

  /// <summary>
  /// Writes one element of a two-index table: two int indices and a double value. Neither index is
  /// checked on this side, so range handling is left to native code.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_LED_FLASH_CONTROL_STRUCT_set_flashDefinitions")]
  public static extern void CS_LED_FLASH_CONTROL_STRUCT_set_flashDefinitions(HandleRef jarg1, int jarg2, int jarg3, double jarg4);

  /// <summary>
  /// Reads back the double at the same pair of int indices used by set_flashDefinitions.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_LED_FLASH_CONTROL_STRUCT_get_flashDefinitions")]
  public static extern double CS_LED_FLASH_CONTROL_STRUCT_get_flashDefinitions(HandleRef jarg1, int jarg2, int jarg3);

  /// <summary>
  /// Both table limits, this one and MAX_OUTPUTS_get, are int struct-level constants that need no
  /// instance.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_LED_FLASH_CONTROL_STRUCT_MAX_LED_FLASH_PATTERNS_get")]
  public static extern int CS_LED_FLASH_CONTROL_STRUCT_MAX_LED_FLASH_PATTERNS_get();

  [DllImport("CS_API", EntryPoint="CSharp_CS_LED_FLASH_CONTROL_STRUCT_MAX_OUTPUTS_get")]
  public static extern int CS_LED_FLASH_CONTROL_STRUCT_MAX_OUTPUTS_get();

  /// <summary>
  /// Releases a CS_LINEAR_GAIN_STRUCT; it has the same count, array and indexed-accessor pattern as
  /// CS_CHANNEL_STRUCT.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_delete_CS_LINEAR_GAIN_STRUCT")]
  public static extern void delete_CS_LINEAR_GAIN_STRUCT(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_LINEAR_GAIN_STRUCT_no_of_valid_entries_set")]
  public static extern void CS_LINEAR_GAIN_STRUCT_no_of_valid_entries_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_LINEAR_GAIN_STRUCT_no_of_valid_entries_get")]
  public static extern ushort CS_LINEAR_GAIN_STRUCT_no_of_valid_entries_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_LINEAR_GAIN_STRUCT_value_set")]
  public static extern void CS_LINEAR_GAIN_STRUCT_value_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_LINEAR_GAIN_STRUCT_value_get")]
  public static extern IntPtr CS_LINEAR_GAIN_STRUCT_value_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_new_CS_LINEAR_GAIN_STRUCT")]
  public static extern IntPtr new_CS_LINEAR_GAIN_STRUCT();

  /// <summary>
  /// Writes one double element by int index; the gain value is not rounded to an integer.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_LINEAR_GAIN_STRUCT_set_value")]
  public static extern void CS_LINEAR_GAIN_STRUCT_set_value(HandleRef jarg1, int jarg2, double jarg3);

  [DllImport("CS_API", EntryPoint="CSharp_CS_LINEAR_GAIN_STRUCT_get_value")]
  public static extern double CS_LINEAR_GAIN_STRUCT_get_value(HandleRef jarg1, int jarg2);

  /// <summary>
  /// Releases a CS_PHYSICAL_SETUP_STRUCT made by its new_ call.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_delete_CS_PHYSICAL_SETUP_STRUCT")]
  public static extern void delete_CS_PHYSICAL_SETUP_STRUCT(HandleRef jarg1);

  /// <summary>
  /// The line distance is a double, so fractional values pass unchanged.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_PHYSICAL_SETUP_STRUCT_rgb_line_distance_set")]
  public static extern void CS_PHYSICAL_SETUP_STRUCT_rgb_line_distance_set(HandleRef jarg1, double jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_PHYSICAL_SETUP_STRUCT_rgb_line_distance_get")]
  public static extern double CS_PHYSICAL_SETUP_STRUCT_rgb_line_distance_get(HandleRef jarg1);

  /// <summary>
  /// Scan direction is a 16-bit unsigned code.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_PHYSICAL_SETUP_STRUCT_scan_direction_set")]
  public static extern void CS_PHYSICAL_SETUP_STRUCT_scan_direction_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_PHYSICAL_SETUP_STRUCT_scan_direction_get")]
  public static extern ushort CS_PHYSICAL_SETUP_STRUCT_scan_direction_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_new_CS_PHYSICAL_SETUP_STRUCT")]
  public static extern IntPtr new_CS_PHYSICAL_SETUP_STRUCT();

  /// <summary>
  /// Releases a CS_REFERENCE_PARAMETER_STRUCT made by its new_ call.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_delete_CS_REFERENCE_PARAMETER_STRUCT")]
  public static extern void delete_CS_REFERENCE_PARAMETER_STRUCT(HandleRef jarg1);

  /// <summary>
  /// The two correction switches each cross as a 4-byte BOOL.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_REFERENCE_PARAMETER_STRUCT_bUseBlackLevelCorrection_set")]
  public static extern void CS_REFERENCE_PARAMETER_STRUCT_bUseBlackLevelCorrection_set(HandleRef jarg1, bool jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_REFERENCE_PARAMETER_STRUCT_bUseBlackLevelCorrection_get")]
  public static extern bool CS_REFERENCE_PARAMETER_STRUCT_bUseBlackLevelCorrection_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_REFERENCE_PARAMETER_STRUCT_bUseShadingCorrection_set")]
  public static extern void CS_REFERENCE_PARAMETER_STRUCT_bUseShadingCorrection_set(HandleRef jarg1, bool jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_REFERENCE_PARAMETER_STRUCT_bUseShadingCorrection_get")]
  public static extern bool CS_REFERENCE_PARAMETER_STRUCT_bUseShadingCorrection_get(HandleRef jarg1);

  /// <summary>
  /// The reference numbers are ushort, matching CS_CALCULATE_REFERENCE_STRUCT_referenceNo.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_REFERENCE_PARAMETER_STRUCT_nBlackLevelReferenceNo_set")]
  public static extern void CS_REFERENCE_PARAMETER_STRUCT_nBlackLevelReferenceNo_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_REFERENCE_PARAMETER_STRUCT_nBlackLevelReferenceNo_get")]
  public static extern ushort CS_REFERENCE_PARAMETER_STRUCT_nBlackLevelReferenceNo_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_REFERENCE_PARAMETER_STRUCT_nShadingReferenceNo_set")]
  public static extern void CS_REFERENCE_PARAMETER_STRUCT_nShadingReferenceNo_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_REFERENCE_PARAMETER_STRUCT_nShadingReferenceNo_get")]
  public static extern ushort CS_REFERENCE_PARAMETER_STRUCT_nShadingReferenceNo_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_new_CS_REFERENCE_PARAMETER_STRUCT")]
  public static extern IntPtr new_CS_REFERENCE_PARAMETER_STRUCT();

  /// <summary>
  /// Releases a CS_SENSOR_SENSITIVITY_STRUCT made by its new_ call.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_delete_CS_SENSOR_SENSITIVITY_STRUCT")]
  public static extern void delete_CS_SENSOR_SENSITIVITY_STRUCT(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_SENSOR_SENSITIVITY_STRUCT_no_of_valid_entries_set")]
  public static extern void CS_SENSOR_SENSITIVITY_STRUCT_no_of_valid_entries_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_SENSOR_SENSITIVITY_STRUCT_no_of_valid_entries_get")]
  public static extern ushort CS_SENSOR_SENSITIVITY_STRUCT_no_of_valid_entries_get(HandleRef jarg1);

  /// <summary>
  /// This struct has two array members, cds_gain and sensitivity, both passed by address; the
  /// valid-entry count above is a single field next to them.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_SENSOR_SENSITIVITY_STRUCT_cds_gain_set")]
  public static extern void CS_SENSOR_SENSITIVITY_STRUCT_cds_gain_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_SENSOR_SENSITIVITY_STRUCT_cds_gain_get")]
  public static extern IntPtr CS_SENSOR_SENSITIVITY_STRUCT_cds_gain_get(HandleRef jarg1);

  /// <summary>
  /// Uses the same pointer pattern as cds_gain: HandleRef in, raw IntPtr out.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_SENSOR_SENSITIVITY_STRUCT_sensitivity_set")]
  public static extern void CS_SENSOR_SENSITIVITY_STRUCT_sensitivity_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_SENSOR_SENSITIVITY_STRUCT_sensitivity_get")]
  public static extern IntPtr CS_SENSOR_SENSITIVITY_STRUCT_sensitivity_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_new_CS_SENSOR_SENSITIVITY_STRUCT")]
  public static extern IntPtr new_CS_SENSOR_SENSITIVITY_STRUCT();

  /// <summary>
  /// Releases a CS_TEST_PATTERN_STRUCT; its pattern and level fields below are both ushort.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_delete_CS_TEST_PATTERN_STRUCT")]
  public static extern void delete_CS_TEST_PATTERN_STRUCT(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_TEST_PATTERN_STRUCT_nTestPattern_set")]
  public static extern void CS_TEST_PATTERN_STRUCT_nTestPattern_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_TEST_PATTERN_STRUCT_nTestPattern_get")]
  public static extern ushort CS_TEST_PATTERN_STRUCT_nTestPattern_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_TEST_PATTERN_STRUCT_nTestPatternLevel_set")]
  public static extern void CS_TEST_PATTERN_STRUCT_nTestPatternLevel_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_TEST_PATTERN_STRUCT_nTestPatternLevel_get")]
  public static extern ushort CS_TEST_PATTERN_STRUCT_nTestPatternLevel_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_new_CS_TEST_PATTERN_STRUCT")]
  public static extern IntPtr new_CS_TEST_PATTERN_STRUCT();

  /// <summary>
  /// Releases a CS_TRIGGER_STRUCT made by its new_ call.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_delete_CS_TRIGGER_STRUCT")]
  public static extern void delete_CS_TRIGGER_STRUCT(HandleRef jarg1);

  /// <summary>
  /// The trigger mode is a signed 16-bit code.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_TRIGGER_STRUCT_trigger_mode_set")]
  public static extern void CS_TRIGGER_STRUCT_trigger_mode_set(HandleRef jarg1, short jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_TRIGGER_STRUCT_trigger_mode_get")]
  public static extern short CS_TRIGGER_STRUCT_trigger_mode_get(HandleRef jarg1);

  /// <summary>
  /// Lines after stop is ushort, 0 to 65535.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_TRIGGER_STRUCT_scan_lines_after_stop_set")]
  public static extern void CS_TRIGGER_STRUCT_scan_lines_after_stop_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_TRIGGER_STRUCT_scan_lines_after_stop_get")]
  public static extern ushort CS_TRIGGER_STRUCT_scan_lines_after_stop_get(HandleRef jarg1);

  /// <summary>
  /// The stop-after-max switch crosses as a 4-byte BOOL; its line limit is set separately below.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_TRIGGER_STRUCT_stop_after_max_no_of_scan_lines_set")]
  public static extern void CS_TRIGGER_STRUCT_stop_after_max_no_of_scan_lines_set(HandleRef jarg1, bool jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_TRIGGER_STRUCT_stop_after_max_no_of_scan_lines_get")]
  public static extern bool CS_TRIGGER_STRUCT_stop_after_max_no_of_scan_lines_get(HandleRef jarg1);

  /// <summary>
  /// The limit is unsigned 16-bit, so at most 65535 lines can be requested through this field.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_TRIGGER_STRUCT_max_no_of_scan_lines_set")]
  public static extern void CS_TRIGGER_STRUCT_max_no_of_scan_lines_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_TRIGGER_STRUCT_max_no_of_scan_lines_get")]
  public static extern ushort CS_TRIGGER_STRUCT_max_no_of_scan_lines_get(HandleRef jarg1);

  /// <summary>
  /// The suppressed-line count is ushort like the other line counts here.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_TRIGGER_STRUCT_no_of_suppressed_lines_set")]
  public static extern void CS_TRIGGER_STRUCT_no_of_suppressed_lines_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_TRIGGER_STRUCT_no_of_suppressed_lines_get")]
  public static extern ushort CS_TRIGGER_STRUCT_no_of_suppressed_lines_get(HandleRef jarg1);

  /// <summary>
  /// The input number is short, the same type as CS_ERROR_TRIGGER_INPUT_NO_OUT_OF_RANGE_get.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_TRIGGER_STRUCT_trigger_input_set")]
  public static extern void CS_TRIGGER_STRUCT_trigger_input_set(HandleRef jarg1, short jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_TRIGGER_STRUCT_trigger_input_get")]
  public static extern short CS_TRIGGER_STRUCT_trigger_input_get(HandleRef jarg1);

  /// <summary>
  /// Start and stop conditions are independent short codes.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_TRIGGER_STRUCT_start_condition_set")]
  public static extern void CS_TRIGGER_STRUCT_start_condition_set(HandleRef jarg1, short jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_TRIGGER_STRUCT_start_condition_get")]
  public static extern short CS_TRIGGER_STRUCT_start_condition_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_TRIGGER_STRUCT_stop_condition_set")]
  public static extern void CS_TRIGGER_STRUCT_stop_condition_set(HandleRef jarg1, short jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_TRIGGER_STRUCT_stop_condition_get")]
  public static extern short CS_TRIGGER_STRUCT_stop_condition_get(HandleRef jarg1);

  /// <summary>
  /// Master-slave operation is a signed 16-bit code, unlike the ushort interface codes in
  /// CS_IO_CONFIG_STRUCT.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_TRIGGER_STRUCT_master_slave_operation_set")]
  public static extern void CS_TRIGGER_STRUCT_master_slave_operation_set(HandleRef jarg1, short jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_TRIGGER_STRUCT_master_slave_operation_get")]
  public static extern short CS_TRIGGER_STRUCT_master_slave_operation_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_new_CS_TRIGGER_STRUCT")]
  public static extern IntPtr new_CS_TRIGGER_STRUCT();

  /// <summary>
  /// Releases a CS_VIDEO_OUTPUT_STRUCT made by its new_ call.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_delete_CS_VIDEO_OUTPUT_STRUCT")]
  public static extern void delete_CS_VIDEO_OUTPUT_STRUCT(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_VIDEO_OUTPUT_STRUCT_video_output_mode_set")]
  public static extern void CS_VIDEO_OUTPUT_STRUCT_video_output_mode_set(HandleRef jarg1, short jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_VIDEO_OUTPUT_STRUCT_video_output_mode_get")]
  public static extern short CS_VIDEO_OUTPUT_STRUCT_video_output_mode_get(HandleRef jarg1);

  /// <summary>
  /// The colour weights are 32-bit float, so a double argument has to be narrowed, and digits
  /// beyond about 7 significant places are lost.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_VIDEO_OUTPUT_STRUCT_color_weight_red_set")]
  public static extern void CS_VIDEO_OUTPUT_STRUCT_color_weight_red_set(HandleRef jarg1, float jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_VIDEO_OUTPUT_STRUCT_color_weight_red_get")]
  public static extern float CS_VIDEO_OUTPUT_STRUCT_color_weight_red_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_VIDEO_OUTPUT_STRUCT_color_weight_green_set")]
  public static extern void CS_VIDEO_OUTPUT_STRUCT_color_weight_green_set(HandleRef jarg1, float jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_VIDEO_OUTPUT_STRUCT_color_weight_green_get")]
  public static extern float CS_VIDEO_OUTPUT_STRUCT_color_weight_green_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_VIDEO_OUTPUT_STRUCT_color_weight_blue_set")]
  public static extern void CS_VIDEO_OUTPUT_STRUCT_color_weight_blue_set(HandleRef jarg1, float jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_VIDEO_OUTPUT_STRUCT_color_weight_blue_get")]
  public static extern float CS_VIDEO_OUTPUT_STRUCT_color_weight_blue_get(HandleRef jarg1);

  /// <summary>
  /// The red/blue swap crosses as a 4-byte BOOL.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_VIDEO_OUTPUT_STRUCT_swap_color_channels_red_blue_set")]
  public static extern void CS_VIDEO_OUTPUT_STRUCT_swap_color_channels_red_blue_set(HandleRef jarg1, bool jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_VIDEO_OUTPUT_STRUCT_swap_color_channels_red_blue_get")]
  public static extern bool CS_VIDEO_OUTPUT_STRUCT_swap_color_channels_red_blue_get(HandleRef jarg1);

  /// <summary>
  /// Insert mode is short, while the INSERT_ constants are ushort. An unchecked cast of 40000
  /// yields 40000 - 65536 = -25536.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_VIDEO_OUTPUT_STRUCT_insert_mode_set")]
  public static extern void CS_VIDEO_OUTPUT_STRUCT_insert_mode_set(HandleRef jarg1, short jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_VIDEO_OUTPUT_STRUCT_insert_mode_get")]
  public static extern short CS_VIDEO_OUTPUT_STRUCT_insert_mode_get(HandleRef jarg1);

  /// <summary>
  /// The data position is another signed 16-bit field.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_VIDEO_OUTPUT_STRUCT_position_eachline_data_set")]
  public static extern void CS_VIDEO_OUTPUT_STRUCT_position_eachline_data_set(HandleRef jarg1, short jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_VIDEO_OUTPUT_STRUCT_position_eachline_data_get")]
  public static extern short CS_VIDEO_OUTPUT_STRUCT_position_eachline_data_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_new_CS_VIDEO_OUTPUT_STRUCT")]
  public static extern IntPtr new_CS_VIDEO_OUTPUT_STRUCT();

  /// <summary>
  /// Releases a CS_WHITE_BALANCE_STRUCT made by its new_ call.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_delete_CS_WHITE_BALANCE_STRUCT")]
  public static extern void delete_CS_WHITE_BALANCE_STRUCT(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_WHITE_BALANCE_STRUCT_enable_white_balancing_set")]
  public static extern void CS_WHITE_BALANCE_STRUCT_enable_white_balancing_set(HandleRef jarg1, bool jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_WHITE_BALANCE_STRUCT_enable_white_balancing_get")]
  public static extern bool CS_WHITE_BALANCE_STRUCT_enable_white_balancing_get(HandleRef jarg1);

  /// <summary>
  /// The reference area is an embedded member passed by address, like the ROI and array members.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_WHITE_BALANCE_STRUCT_white_reference_area_set")]
  public static extern void CS_WHITE_BALANCE_STRUCT_white_reference_area_set(HandleRef jarg1, HandleRef jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_WHITE_BALANCE_STRUCT_white_reference_area_get")]
  public static extern IntPtr CS_WHITE_BALANCE_STRUCT_white_reference_area_get(HandleRef jarg1);

  /// <summary>
  /// The frame count for averaging is signed 16-bit.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_WHITE_BALANCE_STRUCT_frames_for_average_set")]
  public static extern void CS_WHITE_BALANCE_STRUCT_frames_for_average_set(HandleRef jarg1, short jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_WHITE_BALANCE_STRUCT_frames_for_average_get")]
  public static extern short CS_WHITE_BALANCE_STRUCT_frames_for_average_get(HandleRef jarg1);

  /// <summary>
  /// The balancing mode is a short code.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_WHITE_BALANCE_STRUCT_white_balancing_mode_set")]
  public static extern void CS_WHITE_BALANCE_STRUCT_white_balancing_mode_set(HandleRef jarg1, short jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_WHITE_BALANCE_STRUCT_white_balancing_mode_get")]
  public static extern short CS_WHITE_BALANCE_STRUCT_white_balancing_mode_get(HandleRef jarg1);

  /// <summary>
  /// Frame synchronisation and stopGainControl below each cross as a 4-byte BOOL.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_WHITE_BALANCE_STRUCT_synchronizeWithFrame_set")]
  public static extern void CS_WHITE_BALANCE_STRUCT_synchronizeWithFrame_set(HandleRef jarg1, bool jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_WHITE_BALANCE_STRUCT_synchronizeWithFrame_get")]
  public static extern bool CS_WHITE_BALANCE_STRUCT_synchronizeWithFrame_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_WHITE_BALANCE_STRUCT_stopGainControl_set")]
  public static extern void CS_WHITE_BALANCE_STRUCT_stopGainControl_set(HandleRef jarg1, bool jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_WHITE_BALANCE_STRUCT_stopGainControl_get")]
  public static extern bool CS_WHITE_BALANCE_STRUCT_stopGainControl_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_WHITE_BALANCE_STRUCT_multi_tap_mode_set")]
  public static extern void CS_WHITE_BALANCE_STRUCT_multi_tap_mode_set(HandleRef jarg1, short jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_WHITE_BALANCE_STRUCT_multi_tap_mode_get")]
  public static extern short CS_WHITE_BALANCE_STRUCT_multi_tap_mode_get(HandleRef jarg1);

  /// <summary>
  /// The stop factor is a 32-bit float, like the video colour weights.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_WHITE_BALANCE_STRUCT_gain_control_stop_factor_set")]
  public static extern void CS_WHITE_BALANCE_STRUCT_gain_control_stop_factor_set(HandleRef jarg1, float jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_WHITE_BALANCE_STRUCT_gain_control_stop_factor_get")]
  public static extern float CS_WHITE_BALANCE_STRUCT_gain_control_stop_factor_get(HandleRef jarg1);

  /// <summary>
  /// The red, green, blue and white targets are separate short fields.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_WHITE_BALANCE_STRUCT_red_target_value_set")]
  public static extern void CS_WHITE_BALANCE_STRUCT_red_target_value_set(HandleRef jarg1, short jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_WHITE_BALANCE_STRUCT_red_target_value_get")]
  public static extern short CS_WHITE_BALANCE_STRUCT_red_target_value_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_WHITE_BALANCE_STRUCT_green_target_value_set")]
  public static extern void CS_WHITE_BALANCE_STRUCT_green_target_value_set(HandleRef jarg1, short jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_WHITE_BALANCE_STRUCT_green_target_value_get")]
  public static extern short CS_WHITE_BALANCE_STRUCT_green_target_value_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_WHITE_BALANCE_STRUCT_blue_target_value_set")]
  public static extern void CS_WHITE_BALANCE_STRUCT_blue_target_value_set(HandleRef jarg1, short jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_WHITE_BALANCE_STRUCT_blue_target_value_get")]
  public static extern short CS_WHITE_BALANCE_STRUCT_blue_target_value_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_WHITE_BALANCE_STRUCT_white_target_value_set")]
  public static extern void CS_WHITE_BALANCE_STRUCT_white_target_value_set(HandleRef jarg1, short jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_WHITE_BALANCE_STRUCT_white_target_value_get")]
  public static extern short CS_WHITE_BALANCE_STRUCT_white_target_value_get(HandleRef jarg1);

  /// <summary>
  /// The border display switch crosses as a 4-byte BOOL.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_WHITE_BALANCE_STRUCT_showWhiteReferenceBorders_set")]
  public static extern void CS_WHITE_BALANCE_STRUCT_showWhiteReferenceBorders_set(HandleRef jarg1, bool jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_WHITE_BALANCE_STRUCT_showWhiteReferenceBorders_get")]
  public static extern bool CS_WHITE_BALANCE_STRUCT_showWhiteReferenceBorders_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_new_CS_WHITE_BALANCE_STRUCT")]
  public static extern IntPtr new_CS_WHITE_BALANCE_STRUCT();

  /// <summary>
  /// Releases a CS_XLC_PARAMETER_STRUCT made by its new_ call.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_delete_CS_XLC_PARAMETER_STRUCT")]
  public static extern void delete_CS_XLC_PARAMETER_STRUCT(HandleRef jarg1);

  /// <summary>
  /// Current and channel selection are unsigned 16-bit values.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_XLC_PARAMETER_STRUCT_current_set")]
  public static extern void CS_XLC_PARAMETER_STRUCT_current_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_XLC_PARAMETER_STRUCT_current_get")]
  public static extern ushort CS_XLC_PARAMETER_STRUCT_current_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_XLC_PARAMETER_STRUCT_channelSelection4Current_set")]
  public static extern void CS_XLC_PARAMETER_STRUCT_channelSelection4Current_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_XLC_PARAMETER_STRUCT_channelSelection4Current_get")]
  public static extern ushort CS_XLC_PARAMETER_STRUCT_channelSelection4Current_get(HandleRef jarg1);

  /// <summary>
  /// Channel activity is a ushort, not a bool, so it passes as a 16-bit number.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_XLC_PARAMETER_STRUCT_channelActive_set")]
  public static extern void CS_XLC_PARAMETER_STRUCT_channelActive_set(HandleRef jarg1, ushort jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_XLC_PARAMETER_STRUCT_channelActive_get")]
  public static extern ushort CS_XLC_PARAMETER_STRUCT_channelActive_get(HandleRef jarg1);

  /// <summary>
  /// The serial number is unsigned 32-bit, unlike the string serial in
  /// CS_CAMERA_INFORMATION_STRUCT.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_XLC_PARAMETER_STRUCT_serialNumber_set")]
  public static extern void CS_XLC_PARAMETER_STRUCT_serialNumber_set(HandleRef jarg1, uint jarg2);

  [DllImport("CS_API", EntryPoint="CSharp_CS_XLC_PARAMETER_STRUCT_serialNumber_get")]
  public static extern uint CS_XLC_PARAMETER_STRUCT_serialNumber_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_new_CS_XLC_PARAMETER_STRUCT")]
  public static extern IntPtr new_CS_XLC_PARAMETER_STRUCT();

  /// <summary>
  /// The three interface counts have getters only, so the managed side can read these native fields
  /// but cannot change them.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CLanvovioCameraIf_number_of_available_interfaces_get")]
  public static extern short CLanvovioCameraIf_number_of_available_interfaces_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CLanvovioCameraIf_no_of_cameraLink_ports_get")]
  public static extern short CLanvovioCameraIf_no_of_cameraLink_ports_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CLanvovioCameraIf_no_of_rs232_ports_get")]
  public static extern short CLanvovioCameraIf_no_of_rs232_ports_get(HandleRef jarg1);

  /// <summary>
  /// A StringBuilder is marshaled as a native ANSI buffer sized from its Capacity; the text the
  /// native side writes is copied back into it after the call. The buffer is only as large as that
  /// Capacity.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CLanvovioCameraIf_get_interface_description")]
  public static extern short CLanvovioCameraIf_get_interface_description(HandleRef jarg1, short jarg2, StringBuilder jarg3);

  /// <summary>
  /// Both port-kind switches cross as 4-byte BOOL values.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CLanvovioCameraIf_autodetect_cameras")]
  public static extern short CLanvovioCameraIf_autodetect_cameras(HandleRef jarg1, bool jarg2, bool jarg3);

  /// <summary>
  /// The camera index is uint here, while get_interface_description takes a short index. The info
  /// struct goes in as a HandleRef for native code to fill.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CLanvovioCameraIf_get_camera_information")]
  public static extern short CLanvovioCameraIf_get_camera_information(HandleRef jarg1, uint jarg2, HandleRef jarg3);

  /// <summary>
  /// Allocates an information struct for get_camera_information to fill; here new_ is declared
  /// before delete_, the reverse of the other structs, with no effect on behaviour.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_new_CS_CAMERA_INFORMATION_STRUCT")]
  public static extern IntPtr new_CS_CAMERA_INFORMATION_STRUCT();

  [DllImport("CS_API", EntryPoint="CSharp_delete_CS_CAMERA_INFORMATION_STRUCT")]
  public static extern void delete_CS_CAMERA_INFORMATION_STRUCT(HandleRef jarg1);

  /// <summary>
  /// This struct has getters only, so its fields can be filled from native code, as
  /// get_camera_information takes it, but never from managed code.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CAMERA_INFORMATION_STRUCT_serialPortNo_get")]
  public static extern int CS_CAMERA_INFORMATION_STRUCT_serialPortNo_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CAMERA_INFORMATION_STRUCT_camLinkPortNo_get")]
  public static extern int CS_CAMERA_INFORMATION_STRUCT_camLinkPortNo_get(HandleRef jarg1);

  /// <summary>
  /// The serial number, product type and interface description come back as strings, so each read
  /// allocates a new managed string under the rule noted at DEFAULT_IP_ADDRESS_get.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CAMERA_INFORMATION_STRUCT_cameraSerialNumber_get")]
  public static extern string CS_CAMERA_INFORMATION_STRUCT_cameraSerialNumber_get(HandleRef jarg1);

  /// <summary>
  /// The numeric product id is an int, read alongside the product type text.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CAMERA_INFORMATION_STRUCT_productTypeId_get")]
  public static extern int CS_CAMERA_INFORMATION_STRUCT_productTypeId_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CAMERA_INFORMATION_STRUCT_productType_get")]
  public static extern string CS_CAMERA_INFORMATION_STRUCT_productType_get(HandleRef jarg1);

  [DllImport("CS_API", EntryPoint="CSharp_CS_CAMERA_INFORMATION_STRUCT_fullInterfaceDescription_get")]
  public static extern string CS_CAMERA_INFORMATION_STRUCT_fullInterfaceDescription_get(HandleRef jarg1);

  /// <summary>
  /// An indexed getter: the int argument picks one entry and an int is returned, with no
  /// managed-side bounds check.
  /// </summary>
  [DllImport("CS_API", EntryPoint="CSharp_CS_CAMERA_INFORMATION_STRUCT_get_firmwareVersion")]
  public static extern int CS_CAMERA_INFORMATION_STRUCT_get_firmwareVersion(HandleRef jarg1, int jarg2);
}
