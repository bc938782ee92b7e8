/*
 * Trigger modes with values 0, 1 and 3; the value 2 names no member.
 */
namespace CS_API {

public enum CS_TRIGGER_MODE {
  FREE_RUNNING,
  START_CONDITION_ONLY = 1,
  START_STOP_CONDITION = 3
}

}
