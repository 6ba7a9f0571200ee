using Quasario;
using Quasario.Common;
using Quasario.Common.Driver;
using System.Collections.Generic;

/// <summary>
/// Registers a start-sensing and an end-sensing event with the parent as soon as it is constructed.
/// </summary>
public class UIDeviceSensor
{
    private uidevice.Driver m_Parent;
    private readonly string m_SensorName;
    private readonly int m_SensorID;
    private readonly int m_StartSenseID;
    private readonly int m_EndSenseID;

    public UIDeviceSensor(uidevice.Driver Parent, string InSensorName, int InSensorID, int InStartSenseID, int InEndSenseID)
    {
        m_Parent = Parent;
        m_SensorName = InSensorName;
        m_SensorID = InSensorID;
        m_StartSenseID = InStartSenseID;
        m_EndSenseID = InEndSenseID;

        AddToEventsList();
    }

    /// <summary>
    /// The finalizer runs at collection time, not on disposal, and only for a sensor the driver
    /// never dropped (see Drop).
    /// </summary>
    ~UIDeviceSensor()
    {
        RemoveFromEventsList();
    }

    /// <summary>
    /// The driver drops a sensor before it makes the new ones: its events go now, on the driver's
    /// thread, and its finalizer does not run later to remove by ID the events of a new sensor
    /// with the same IDs.
    /// </summary>
    public void Drop()
    {
        RemoveFromEventsList();
        System.GC.SuppressFinalize(this);
    }

    public string SensorName
    {
        get { return m_SensorName; }
    }

    public int SensorID
    {
        get { return m_SensorID; }
    }

    public int StartSenseID
    {
        get { return m_StartSenseID; }
    }

    public int EndSenseID
    {
        get { return m_EndSenseID; }
    }

    public override string ToString()
    {
        return SensorName;
    }

    /// <summary>
    /// Removing first keeps a repeated call from registering these IDs twice.
    /// </summary>
    protected void AddToEventsList()
    {
        // Remove any events we have to prevent naming conflicts
        RemoveFromEventsList();

        // Add local events for this sensor
        m_Parent.Events.Add(new DriverEvent(m_StartSenseID, SensorName + " Starts Sensing", "When " + SensorName + " Starts Sensing on NAME"));
        m_Parent.Events.Add(new DriverEvent(m_EndSenseID, SensorName + " Ends Sensing", "When " + SensorName + " is Ends Sensing on NAME"));
    }

    /// <summary>
    /// Removal goes by ID alone, so it also drops any other event that shares these IDs.
    /// </summary>
    protected void RemoveFromEventsList()
    {
        // Remove events associated with this sensor
        m_Parent.Events.Remove(m_StartSenseID);
        m_Parent.Events.Remove(m_EndSenseID);
    }
};
