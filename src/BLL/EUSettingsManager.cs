using System;
using System.IO;
namespace Evrerex.Office.SharePointOutlookConnector.BLL
{
    public class EUSettingsManager
    {
        /// <summary>
        /// Creates a new, uniquely named, empty folder under the system temp path and returns its path.
        /// </summary>
        public static string CreateATempFolder()
        {
            string _path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(_path);
            return _path;
        }
    }
}
