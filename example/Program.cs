using System;
using System.Windows.Forms;
using Evrerex.Office.SharePointOutlookConnector;
using Evrerex.Office.SharePointOutlookConnector.BLL.Entities;

// Does Outlook's part: opens the Attach Documents dialog on a folder, with the Outlook stand-in.
// Arguments: web URL, list name, folder path.
static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        ListItemFinderForm _form = new ListItemFinderForm();
        _form.Initialize(new Microsoft.Office.Interop.Outlook.OutlookStandIn(), new EUFolder { WebUrl = args[0], ListName = args[1], FolderPath = args[2] });
        Application.Run(_form);
    }
}
