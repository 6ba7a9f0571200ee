using Quasario;
using Quasario.Common;
using Quasario.Common.Driver;
using System.Collections.Generic;

public class UIDeviceButton
{
    protected uidevice.Driver m_Parent;
    private readonly int m_ButtonID;
    private readonly int m_PressEventID;
    private readonly int m_ReleaseEventID;
    protected string m_ButtonName;

    public UIDeviceButton(uidevice.Driver InParent, int InButtonID, int PressEventID, int ReleaseEventID)
    {
        m_Parent = InParent;
        m_ButtonID = InButtonID;
        m_PressEventID = PressEventID;
        m_ReleaseEventID = ReleaseEventID;
    }

    /// <summary>
    /// The finalizer drops this button's events, but runs only when the collector reclaims the
    /// object, and only for a button the driver never dropped (see Drop).
    /// </summary>
    ~UIDeviceButton()
    {
        RemoveFromEventsList();
    }

    /// <summary>
    /// The driver drops a button before it makes the new ones: its events go now, on the driver's
    /// thread, and its finalizer does not run later to remove by ID the events of a new button
    /// with the same IDs.
    /// </summary>
    public void Drop()
    {
        RemoveFromEventsList();
        System.GC.SuppressFinalize(this);
    }

    public int ButtonID
    {
        get { return m_ButtonID; }
    }

    public int PressEventID
    {
        get { return m_PressEventID; }
    }

    public int ReleaseEventID
    {
        get { return m_ReleaseEventID; }
    }

    public virtual string ButtonName
    {
        get { return m_ButtonName; }
        // The setter ignores its value so the base name stays fixed; VirtualButton overrides it to
        // allow renaming.
        set { }
    }
    
    public override string ToString()
    {
        return ButtonName;
    }

    /// <summary>
    /// Subclasses must set m_ButtonName before calling this, since the event names and descriptions
    /// are built from ButtonName.
    /// </summary>
    protected void AddToEventsList()
    {
        // Remove any events we have to prevent naming conflicts
        RemoveFromEventsList();

        // Add local events for this button
        m_Parent.Events.Add(new DriverEvent(PressEventID, ButtonName + " Pressed", "When " + ButtonName + " is Pressed on NAME" ));
        m_Parent.Events.Add(new DriverEvent(ReleaseEventID, ButtonName + " Released", "When " + ButtonName + " is Released on NAME"));
    }

    /// <summary>
    /// Events are removed by ID, so any other object that registered the same ID also loses its
    /// event.
    /// </summary>
    protected void RemoveFromEventsList()
    {
        // Remove events associated with this button
        m_Parent.Events.Remove(PressEventID);
        m_Parent.Events.Remove(ReleaseEventID);
    }
}
public class PhysicalButton : UIDeviceButton
{
    private static readonly string[] SideButtonNames;
    static PhysicalButton()
    {
        SideButtonNames = new string[] { "Lower Left", "Upper Left", "Upper Right", "Lower Right" };
    }

    /// <summary>
    /// Event IDs are offset from the button ID: button 3 gives press 1003 and release 2003.
    /// </summary>
    public PhysicalButton(uidevice.Driver InParent, int InButtonID, bool UseSideButtonNames)
        : base(InParent, InButtonID, InButtonID + 1000, InButtonID + 2000 )  // Press, Release
    {
        // Side names need InButtonID from 1 to 4; any other value throws IndexOutOfRangeException.
        m_ButtonName = UseSideButtonNames ? SideButtonNames[InButtonID - 1] : "Button " + InButtonID.ToString();

        // Add to local list of driver events
        AddToEventsList();
    }
}
public class VirtualButton : UIDeviceButton
{
    /// <summary>
    /// Virtual buttons use offsets 3000 and 4000, so button 5 gives press 3005 and release 4005.
    /// </summary>
    public VirtualButton( uidevice.Driver InParent, int InButtonID)
        : base(InParent, InButtonID, InButtonID + 3000, InButtonID + 4000)  // Press, Release
    {
        m_ButtonName = "Virtual Button " + InButtonID.ToString();

        // Add to local list of driver events
        AddToEventsList();
    }

    public VirtualButton( uidevice.Driver InParent, int InButtonID, string InButtonName, int InPressEventID, int InReleaseEventID )
        : base(InParent, InButtonID, InPressEventID, InReleaseEventID)
    {
        m_ButtonName = InButtonName;

        // Add to local list of driver events
        AddToEventsList();
    }
    
    /// <summary>
    /// Renaming sends the new name to the parent, but the registered event names keep the old name.
    /// </summary>
    public override string ButtonName
    {
        set
        {
            m_ButtonName = value;
            m_Parent.SendButtonNameCommand(this);
        }
    }
}
