/*
 * Pairs a display label with a duration in seconds, and builds a fixed menu of such pairs whose
 * entries depend on a list type. The list also holds a selected entry, which is set to the first
 * item on construction and can be changed afterwards. Both classes format as their label, so the
 * list formats as its current selection.
 */
using System.Collections.Generic;

public class UIDevTimeInterval
{
    private readonly int m_UIIntervalTimeSeconds;
    private readonly string m_UIIntervalText = "";

    public UIDevTimeInterval( string UIIntervalText, int UIIntervalTime )
    {
        m_UIIntervalText = UIIntervalText;
        m_UIIntervalTimeSeconds = UIIntervalTime;
    }

    public override string ToString()
    {
        return m_UIIntervalText;
    }

    public int UIIntervalTimeSeconds
    {
        get { return m_UIIntervalTimeSeconds; }
    }
};

public class UIDevTimeIntervalList
{
    /// <summary>
    /// FULL_SUSPEND puts Never (0 s) first; SHUFFLE_INTERVAL adds 20 s and stops at 2 min, giving
    /// 15, 20, 30, 45, 60, 120; NEVER_NEVER gets neither, running from 15 s to 1 hr.
    /// </summary>
    public enum IntervalListTypes { FULL_SUSPEND, NEVER_NEVER, SHUFFLE_INTERVAL };
    private List<UIDevTimeInterval> m_EntryList;
    private UIDevTimeInterval m_CurrentEntry;

    public UIDevTimeIntervalList()
        : this(IntervalListTypes.FULL_SUSPEND)
    {

    }

    public UIDevTimeIntervalList(IntervalListTypes WhichListType)
    {
        m_EntryList = new List<UIDevTimeInterval>();

        if( WhichListType == IntervalListTypes.FULL_SUSPEND )
        {
            m_EntryList.Add(new UIDevTimeInterval("Never", 0));
        }

        m_EntryList.Add(new UIDevTimeInterval("After 15 sec.", 15));

        if( WhichListType == IntervalListTypes.SHUFFLE_INTERVAL )
        {
            m_EntryList.Add(new UIDevTimeInterval("After 20 sec.", 20));
        }

        m_EntryList.Add(new UIDevTimeInterval("After 30 sec.", 30));
        m_EntryList.Add(new UIDevTimeInterval("After 45 sec.", 45));
        m_EntryList.Add(new UIDevTimeInterval("After 1 min.", 60));
        m_EntryList.Add(new UIDevTimeInterval("After 2 min.", 120));

        if( WhichListType != IntervalListTypes.SHUFFLE_INTERVAL )
        {
            m_EntryList.Add(new UIDevTimeInterval("After 3 min.", 180));
            m_EntryList.Add(new UIDevTimeInterval("After 5 min.", 300));
            m_EntryList.Add(new UIDevTimeInterval("After 10 min.", 600));
            m_EntryList.Add(new UIDevTimeInterval("After 15 min.", 900));
            m_EntryList.Add(new UIDevTimeInterval("After 20 min.", 1200));
            m_EntryList.Add(new UIDevTimeInterval("After 25 min.", 1500));
            m_EntryList.Add(new UIDevTimeInterval("After 30 min.", 1800));
            m_EntryList.Add(new UIDevTimeInterval("After 45 min.", 2700));
            m_EntryList.Add(new UIDevTimeInterval("After 1 hr.", 3600));
        }

        // The 15 s entry is added for every type, so index 0 always exists: the selection starts
        // at 0 s for FULL_SUSPEND and at 15 s otherwise.
        m_CurrentEntry = m_EntryList[0];
    }

    public List<UIDevTimeInterval> EntryList
    {
        get { return m_EntryList; }
    }

    public UIDevTimeInterval CurrentEntry
    {
        // Nothing checks that the value is in EntryList; a null value makes ToString throw a
        // NullReferenceException.
        set { m_CurrentEntry = value; }
        get { return m_CurrentEntry; }
    }

    public override string ToString()
    {
        return m_CurrentEntry.ToString();
    }
};
