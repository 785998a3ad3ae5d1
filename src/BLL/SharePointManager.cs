/*
 * Lists the files in one folder of a SharePoint list by posting a GetListItems SOAP request to the
 * site's Lists.asmx with the current user's default credentials. The XML reply's rows are filtered
 * to files, and each becomes an EUDocument carrying the file's name and its encoded absolute URL.
 */
using System.Collections.Generic;
using System.Net;
using System.Security;
using System.Text;
using System.Xml;
using Evrerex.Office.SharePointOutlookConnector.BLL.Entities;

namespace Evrerex.Office.SharePointOutlookConnector.BLL
{
    public class SharePointManager
    {
        /// <summary>
        /// Asks the Lists web service of the site for the items of the folder; sub-folders are left out.
        /// </summary>
        public static List<EUDocument> GetDocuments(string webUrl, string listName, string folderPath)
        {
            // Both values are XML-escaped so characters such as < or & in a name can't break the
            // envelope; the Folder query option limits the rows to that folder.
            string _request = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + "<GetListItems xmlns=\"http://schemas.microsoft.com/sharepoint/soap/\"><listName>" + SecurityElement.Escape(listName)
                + "</listName><queryOptions><QueryOptions><Folder>" + SecurityElement.Escape(folderPath)
                + "</Folder></QueryOptions></queryOptions></GetListItems></soap:Body></soap:Envelope>";
            WebClient _wc = new WebClient();
            _wc.Credentials = GetCredential();
            _wc.Encoding = Encoding.UTF8;
            _wc.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
            // The service picks the operation from this header, whose value is a quoted URI.
            _wc.Headers["SOAPAction"] = "\"http://schemas.microsoft.com/sharepoint/soap/GetListItems\"";
            XmlDocument _response = new XmlDocument();
            // UploadString sends a POST; a failing request or a reply that isn't valid XML throws
            // out of this method.
            _response.LoadXml(_wc.UploadString(webUrl + "/_vti_bin/Lists.asmx", _request));

            List<EUDocument> _documents = new List<EUDocument>();
            // Rows come back as elements named row in the #RowsetSchema namespace, and they are
            // added in the order the service returns them.
            foreach (XmlElement _row in _response.GetElementsByTagName("row", "#RowsetSchema"))
            {
                // ows_FSObjType is 0 for a file and 1 for a folder.
                if (GetLookupValue(_row, "ows_FSObjType") == "0")
                    _documents.Add(new EUDocument { FileName = GetLookupValue(_row, "ows_FileLeafRef"), URL = _row.GetAttribute("ows_EncodedAbsUrl") });
            }
            return _documents;
        }

        // Strips the "ID;#" prefix of a lookup field's value.
        private static string GetLookupValue(XmlElement row, string field)
        {
            string _value = row.GetAttribute(field);
            // For "1;#a b.txt", IndexOf gives 1, so the substring starts at 3 and returns "a
            // b.txt".
            return _value.Substring(_value.IndexOf(";#") + 2);
        }

        public static ICredentials GetCredential()
        {
            return CredentialCache.DefaultCredentials;
        }
    }
}
