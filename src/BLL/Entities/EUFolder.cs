/*
 * Picks the folder to list: site web URL, list name and folder path.
 */
using System;
namespace Evrerex.Office.SharePointOutlookConnector.BLL.Entities
{
    [Serializable()]
    public class EUFolder
    {
        public string WebUrl { get; set; }
        public string ListName { get; set; }
        public string FolderPath { get; set; }
    }
}
