/*
 * Connection ids as enums; 1 and 5001 equal the connection ids the Driver constructor registers.
 */
namespace avswitch_232_extronMAV
{
    using Quasario.Common.Driver;
    

    internal enum ControlConnection
    {
        
        RS_232 = 1,
        
    }
    internal enum ProxyConnection
    {
        
        AVSWITCH = 5001,
        
    }
    
}
