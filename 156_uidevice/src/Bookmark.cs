/// <summary>
/// Holds an integer ID and a name, both fixed at construction; ToString returns the name, so
/// formatting a bookmark shows its name.
/// </summary>
public class Bookmark
{
    private readonly int m_BookmarkID;
    private readonly string m_BookmarkName;
    public Bookmark(int InBookmarkID, string InBookmarkName)
    {
        m_BookmarkID = InBookmarkID;
        m_BookmarkName = InBookmarkName;
    }

    public int BookmarkID
    {
        get { return m_BookmarkID; }
    }

    public string BookmarkName
    {
        get { return m_BookmarkName; }
    }

    public override string ToString()
    {
        return BookmarkName;
    }
}
