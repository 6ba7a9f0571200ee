/*
 * Declares two enums: the command names and the proximity-sensor conditions used for the glass
 * edge device.
 */
using Quasario.Common;

namespace uidevice_glassedge {
  enum Command {
    SET_SCREENSAVER_MODE,
    SET_SCREENSAVER_START_TIME,
    SCREENSAVER_ENTER,
    SCREENSAVER_EXIT,
    SET_ADAPTIVEBRIGHTNESS_ENABLED,
    SET_PROXIMITY_SENSOR_ENABLED
  }

  enum Conditional {
    PROXIMITY_SENSOR_IS_ENABLED,
    PROXIMITY_SENSOR_IS_DISABLED
  }
}
