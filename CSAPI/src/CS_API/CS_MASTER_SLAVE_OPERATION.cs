/*
 * USE_SELECTION_FROM_SETTING and NO_MASTER_SLAVE_OPERATION are both 0 and compare equal; the rest
 * run 1 to 3.
 */
namespace CS_API {

public enum CS_MASTER_SLAVE_OPERATION {
  USE_SELECTION_FROM_SETTING,
  NO_MASTER_SLAVE_OPERATION = 0,
  CAMERA_IS_MASTER,
  CAMERA_IS_SLAVE,
  SELECT_MASTER_SLAVE_BY_INPUT
}

}
