/*
 * Declares the tile contracts. ITileNotificationContent adds validation, language, base URI,
 * branding and creation of a Windows.UI.Notifications.TileNotification to INotificationContent.
 * Each square template interface exposes its image and text slots as read-only properties, so
 * callers fill a template by setting Src, Alt, Text or Lang on the returned elements rather than
 * by replacing them.
 */
namespace NotificationsExtensions.TileContent
{
    internal interface ISquareTileInternal
    {
        /// <summary>
        /// Internal, so only this assembly can serialize a square binding; the caller passes in the
        /// global language, base URI and branding, so one binding can be serialized with the
        /// settings of whatever content encloses it.
        /// </summary>
        string SerializeBinding(string globalLang, string globalBaseUri, TileBranding globalBranding);
    }

    public interface ITileNotificationContent : INotificationContent
    {
        bool StrictValidation { get; set; }

        string Lang { get; set; }

        string BaseUri { get; set; }

        TileBranding Branding { get; set; }

        Windows.UI.Notifications.TileNotification CreateNotification();
    }

    public interface ITileSquareBlock : ISquareTileNotificationContent
    {
        INotificationContentText TextBlock { get; }

        INotificationContentText TextSubBlock { get; }
    }

    public interface ITileSquareImage : ISquareTileNotificationContent
    {
        INotificationContentImage Image { get; }
    }

    public interface ITileSquarePeekImageAndText01 : ISquareTileNotificationContent
    {
        INotificationContentImage Image { get; }

        INotificationContentText TextHeading { get; }

        INotificationContentText TextBody1 { get; }

        INotificationContentText TextBody2 { get; }

        INotificationContentText TextBody3 { get; }
    }

    public interface ITileSquarePeekImageAndText02 : ISquareTileNotificationContent
    {
        INotificationContentImage Image { get; }

        INotificationContentText TextHeading { get; }

        INotificationContentText TextBodyWrap { get; }
    }

    public interface ITileSquarePeekImageAndText03 : ISquareTileNotificationContent
    {
        INotificationContentImage Image { get; }

        INotificationContentText TextBody1 { get; }

        INotificationContentText TextBody2 { get; }

        INotificationContentText TextBody3 { get; }

        INotificationContentText TextBody4 { get; }
    }

    public interface ITileSquarePeekImageAndText04 : ISquareTileNotificationContent
    {
        INotificationContentImage Image { get; }

        INotificationContentText TextBodyWrap { get; }
    }
}
