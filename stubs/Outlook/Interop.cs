// Stand-in for Outlook's interop assembly, which no registry here serves: only the types and members
// that the Attach Documents dialog calls.
namespace Microsoft.Office.Interop.Outlook
{
    public enum OlItemType { olMailItem = 0 }

    public enum OlAttachmentType { olByValue = 1 }

    public interface Application
    {
        object CreateItem(OlItemType ItemType);
    }

    public interface MailItem
    {
        Attachments Attachments { get; }
        void Display(object Modal);
    }

    public interface Attachments
    {
        Attachment Add(object Source, object Type, object Position, object DisplayName);
    }

    public interface Attachment
    {
    }
}
