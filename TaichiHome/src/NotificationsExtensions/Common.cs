/*
 * Declares the shared notification contracts: content as a string or a
 * Windows.Data.Xml.Dom.XmlDocument, plus image and text elements that carry a language.
 */
namespace NotificationsExtensions
{
    public interface INotificationContent
    {
        string GetContent();

        Windows.Data.Xml.Dom.XmlDocument GetXml();
    }

    public interface INotificationContentImage
    {
        string Src { get; set; }

        string Alt { get; set; }
    }

    public interface INotificationContentText
    {
        string Text { get; set; }

        string Lang { get; set; }
    }
}
