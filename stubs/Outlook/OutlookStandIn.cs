// A plain stand-in for Outlook itself, which can't run here: it creates mails that keep the bytes of
// the files attached to them, and showing a mail prints its attachments.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Office.Interop.Outlook
{
    public class OutlookStandIn : Application
    {
        public List<StandInMail> Mails = new List<StandInMail>();

        public object CreateItem(OlItemType ItemType)
        {
            StandInMail _mail = new StandInMail();
            Mails.Add(_mail);
            return _mail;
        }
    }

    public class StandInMail : MailItem, Attachments
    {
        public List<StandInAttachment> Files = new List<StandInAttachment>();
        public bool Shown;

        Attachments MailItem.Attachments { get { return this; } }

        public Attachment Add(object Source, object Type, object Position, object DisplayName)
        {
            StandInAttachment _attachment = new StandInAttachment { Name = (string)DisplayName, Bytes = File.ReadAllBytes((string)Source) };
            Files.Add(_attachment);
            return _attachment;
        }

        public void Display(object Modal)
        {
            if (Files.Count == 0)
                Console.WriteLine("Mail shown with no attachment");
            foreach (StandInAttachment _attachment in Files)
                Console.WriteLine("Attachment: " + _attachment.Name + " (" + _attachment.Bytes.Length + " bytes)");
            Shown = true;
        }
    }

    public class StandInAttachment : Attachment
    {
        public string Name;
        public byte[] Bytes;
    }
}
