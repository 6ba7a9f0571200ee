// The agent's event delegates, the service icons (in the order ViewControl lists them: its combo
// index is cast to ServiceIcon) and their names and images (blank placeholders).
using System.Drawing;

namespace evberia
{
    public delegate void SelectGuestServiceChangedEventHandler(GuestServiceBase service);
    public delegate void ServiceAddedEventHandler(GuestServiceBase service);
    public delegate void ServiceRemovedEventhandler(GuestServiceBase service);
    public delegate void ServiceChangedEventHandler(GuestServiceBase service);

    public enum ServiceIcon
    {
        HouseKeeping,
        Bellman,
        Linens,
        Valet,
        Turndown,
        Rollaway,
        Privacy,
        ServiceRoom
    }

    public static class ServiceIconHelper
    {
        private static readonly string[] s_texts =
        {
            "Housekeeping", "Bellman", "Linens", "Valet", "Turndown", "Rollaway", "Privacy", "Room Service"
        };

        public static string GetIconText(ServiceIcon icon)
        {
            int index = (int)icon;
            return index >= 0 && index < s_texts.Length ? s_texts[index] : icon.ToString();
        }

        /// <summary>
        /// The icon's picture: a blank placeholder of the picture box's size.
        /// </summary>
        public static Image GetIcon(ServiceIcon icon)
        {
            return new Bitmap(128, 128);
        }
    }
}
