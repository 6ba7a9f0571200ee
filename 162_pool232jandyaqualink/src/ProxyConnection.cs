/*
 * Numeric id of the POOL proxy connection registered by the Driver constructor.
 */
namespace pool_232_jandy_aqualink {
    enum ProxyConnection {
                POOL = 5001
      }
}
