/*
 * Settings file formats: binary is 0 and XML is 1.
 */
namespace CS_API {

public enum CS_SETTINGS_FORMAT {
  FORMAT_BINARY,
  FORMAT_XML
}

}
