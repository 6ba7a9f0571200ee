/*
 * Numeric id for the serial link, matching the connection id 1 that Driver registers.
 */
namespace pool_232_jandy_aqualink {
    enum ControlConnection {
      RS_232 = 1
   }
}
