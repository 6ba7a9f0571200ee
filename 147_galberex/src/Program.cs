/*
 * Declares internal callback signatures for errors, notification send results, and changes to
 * templates, categories and severities.
 */
using System.Windows.Forms;

namespace galberex
{
    internal delegate void ErrorHandler(string error);
    internal delegate void NotificationSentHandler(bool success, string message);
    internal delegate void TemplateSelectionChangedHandler(object item);
    internal delegate void TemplateAddedHandler(NotificationTemplate nt);
    internal delegate void TemplateModifiedHandler(NotificationTemplate nt);
    /// <summary>
    /// Deletion passes only the id, not the NotificationTemplate that the added and modified
    /// handlers receive.
    /// </summary>
    internal delegate void TemplateDeletedHandler(int id);
    internal delegate void TemplateListChangedHandler();
    internal delegate void TemplateListEmptyHandler();
    internal delegate void CategoriesChangedHandler();
    internal delegate void SeveritiesChangedHandler();

}
