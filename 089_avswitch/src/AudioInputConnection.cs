/*
 * Wraps an optional DriverConnection for one audio input and reads its name and ID through it.
 * With no connection set, InputName gives null and AudioBinding gives -1. The connection can be
 * passed to the constructor or set later through the property.
 */
using Quasario.Common.Driver;
using Quasario;

namespace avswitch
{
    public class AudioInputConnection
    {
        private DriverConnection _connection;

        public AudioInputConnection()
        {
            this._connection = null;
        }
        public AudioInputConnection(DriverConnection connection)
        {
            this._connection = connection;
        }
        public DriverConnection DriverConnection
        {
            get { return this._connection; }
            set { this._connection = value; }
        }
        public string InputName
        {
            get
            {
                if (this.DriverConnection == null)
                    return null;
                return this.DriverConnection.Name;
            }
        }
        /// <summary>
        /// Reads the connection's ID live on each call, so it follows any later change to
        /// DriverConnection; -1 marks an unbound input.
        /// </summary>
        public int AudioBinding
        {
            get
            {
                if (this.DriverConnection == null)
                    return -1;
                return this.DriverConnection.ID;
            }
        }
    }
}
