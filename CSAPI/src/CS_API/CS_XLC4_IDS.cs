/*
 * XLC_BROADCAST is 0 and each XLC_ID_n equals n minus 1, so XLC_ID_15 is 14.
 */
namespace CS_API {

public enum CS_XLC4_IDS {
  XLC_BROADCAST,
  XLC_ID_2,
  XLC_ID_3,
  XLC_ID_4,
  XLC_ID_5,
  XLC_ID_6,
  XLC_ID_7,
  XLC_ID_8,
  XLC_ID_9,
  XLC_ID_10,
  XLC_ID_11,
  XLC_ID_12,
  XLC_ID_13,
  XLC_ID_14,
  XLC_ID_15
}

}
