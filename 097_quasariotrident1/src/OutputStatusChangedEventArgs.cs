using System;

namespace quasario_trident1
{
    /// <summary>
    /// The event arguments passed when the state changes
    /// on an output.
    /// </summary>
    public class OutputStatusChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Immutable snapshot: every field is set once in the constructor and only read afterwards.
        /// </summary>
        private int _outputBinding;
        private int _inputConnection;
        private int _volumeLevel;
        private int _trebleLevel;
        private int _bassLevel;
        private int _balanceValue;
        private bool _loudness;
        private bool _mute;

        /// <summary>
        /// Initializes a new instance of the <see cref="OutputStatusChangedEventArgs"/> class
        /// with all event arguments.
        /// </summary>
        /// <param name="outputBinding">Binding of the output.</param>
        /// <param name="inputConnection">Index of the input connection.</param>
        /// <param name="volumeLevel">Output's volume level [0-100].</param>
        /// <param name="trebleLevel">Output's treble level [0-100].</param>
        /// <param name="bassLevel">Output's bass level [0-100].</param>
        /// <param name="balanceValue">Output's balance value [0-100].</param>
        /// <param name="loudness"> true/false </param>
        /// <param name="mute"> true/false </param>
        public OutputStatusChangedEventArgs(int outputBinding, int inputConnection, int volumeLevel,
                                            int trebleLevel, int bassLevel, int balanceValue,
                                              bool loudness, bool mute)
        {
            _outputBinding = outputBinding;
            _inputConnection = inputConnection;
            _volumeLevel = volumeLevel;
            _trebleLevel = trebleLevel;
            _bassLevel = bassLevel;
            _balanceValue = balanceValue;
            _loudness = loudness;
            _mute = mute;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OutputStatusChangedEventArgs"/> class
        /// with the default values for all but the input and output connections.
        /// </summary>
        /// <param name="outputIndex">Index of the output.</param>
        /// <param name="inputConnection">Index of the input connection.</param>
        public OutputStatusChangedEventArgs(int outputIndex, int inputConnection)
            : this(outputIndex, inputConnection, -1,-1,-1,-1, false, false)
        {
        }

        /// <summary>
        /// Gets binding of the output.
        /// </summary>
        /// <value>Binding of the output.</value>
        public int OutputBinding
        {
            get
            {
                return _outputBinding;
            }
        }

        public int InputConnection
        {
            get
            {
                return _inputConnection;
            }
        }

        public int VolumeLevel
        {
            get
            {
                return _volumeLevel;
            }
        }

        public int TrebleLevel
        {
            get
            {
                return _trebleLevel;
            }
        }

        public int BassLevel
        {
            get
            {
                return _bassLevel;
            }
        }

        public int BalanceValue
        {
            get
            {
                return _balanceValue;
            }
        }

        public bool Loudness
        {
            get
            {
                return _loudness;
            }
        }

        public bool Mute
        {
            get
            {
                return _mute;
            }
        }

    }

}
