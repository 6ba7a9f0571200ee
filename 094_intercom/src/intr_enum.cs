namespace intercom
{
    /// <summary>
    /// Only TRANS_RECV is numbered; the rest follow in declared order, so inserting a member
    /// renumbers those after it.
    /// </summary>
    public enum Media_Mode
    {
        /// <summary>
        /// send & recieve media
        /// </summary>
        TRANS_RECV = 0,
        /// <summary>
        /// send media only
        /// </summary>
        TRANS_ONLY,
        /// <summary>
        /// recieve media only
        /// </summary>
        RECV_ONLY,
        /// <summary>
        /// media is inactive
        /// </summary>
        INACTIVE,
        /// <summary>
        /// no media (a group call's receive side on devices that cannot receive)
        /// </summary>
        NONE
    }

    public delegate void GroupChanged(int group_id);
    public delegate void DeviceStateChanged(Device_State state);
    /// <summary>
    /// The session id tells apart several calls that share one state.
    /// </summary>
    public delegate void CallStateChanged(Call_State state, int session_id);
    public delegate string GetProperties();
    public delegate string[] GetDeviceTypes();
}
