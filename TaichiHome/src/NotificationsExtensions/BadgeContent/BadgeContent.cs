/*
 * Defines the badge glyph values, where None is 0 and therefore the default, and a badge contract
 * that adds creating a Windows.UI.Notifications.BadgeNotification.
 */
namespace NotificationsExtensions.BadgeContent
{
    public enum GlyphValue : int
    {
        None = 0,
        Activity = 1,
        Alert = 2,
        Available = 3,
        Away = 4,
        Busy = 5,
        NewMessage = 6,
        Paused = 7,
        Playing = 8,
        Unavailable = 9,
        Error = 10
    }

    public interface IBadgeNotificationContent : INotificationContent
    {
        Windows.UI.Notifications.BadgeNotification CreateNotification();
    }
}
