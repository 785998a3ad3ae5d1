/*
 * One file found in a folder: its name and encoded absolute URL.
 */
using System;
namespace Evrerex.Office.SharePointOutlookConnector.BLL.Entities
{
    [Serializable()]
    public class EUDocument
    {
        public string FileName { get; set; }
        public string URL { get; set; }
    }
}
