/*
 * Drives the Attach Documents form end to end against a server process started from a Python
 * script over a temp folder that holds two files and a sub-folder. Each test gets a fresh folder,
 * server and form from the constructor, and Dispose kills the server and deletes the folder. The
 * tests check that only files are listed, with their encoded URLs, that attaching opens one shown
 * mail carrying the files' bytes and closes the form, and that with nothing selected an empty mail
 * still opens.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Evrerex.Office.SharePointOutlookConnector;
using Evrerex.Office.SharePointOutlookConnector.BLL.Entities;
using Microsoft.Office.Interop.Outlook;
using Xunit;

public class ListItemFinderFormTests : IDisposable
{
    readonly string site = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
    readonly Process server;
    readonly string webUrl;
    readonly OutlookStandIn outlook = new OutlookStandIn();
    readonly ListItemFinderForm form = new ListItemFinderForm();
    readonly DataGridView grid;

    public ListItemFinderFormTests()
    {
        // The Sub folder must stay out of the grid, and the space in "a b.txt" checks URL
        // encoding.
        Directory.CreateDirectory(Path.Combine(site, "web", "Docs", "Sub"));
        File.WriteAllText(Path.Combine(site, "web", "Docs", "a b.txt"), "alpha");
        File.WriteAllText(Path.Combine(site, "web", "Docs", "c.bin"), "gamma!");
        string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", "..", "stubs", "sharepoint.py");
        server = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" \"" + site + "\" 0") { UseShellExecute = false, RedirectStandardOutput = true });
        // The server's first output line is taken as the base address, and the folder's web lives
        // under /web.
        webUrl = server.StandardOutput.ReadLine() + "/web";
        form.Initialize(outlook, new EUFolder { WebUrl = webUrl, ListName = "Documents", FolderPath = "Docs" });
        form.Show();
        grid = (DataGridView)form.Controls["ResultDataGridView"];
    }

    public void Dispose()
    {
        server.Kill();
        form.Dispose();
        Directory.Delete(site, true);
    }

    [Fact]
    public void ListsTheDocumentsOfTheFolder()
    {
        Assert.Equal(webUrl + "/Docs", form.Controls["SelectedListNameLabel"].Text);
        // The expected rows are a b.txt then c.bin, and the URL carries the space as %20.
        Assert.Equal(new[] { "a b.txt|" + webUrl + "/Docs/a%20b.txt", "c.bin|" + webUrl + "/Docs/c.bin" },
            grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["FileName"].Value + "|" + r.Cells["URL"].Value));
    }

    [Fact]
    public void AttachesTheSelectedFilesToAShownMail()
    {
        grid.SelectAll();
        ((Button)form.Controls["AttachButton"]).PerformClick();
        StandInMail mail = Assert.Single(outlook.Mails);
        Assert.True(mail.Shown);
        // Names are sorted before comparing, so the order in which the form attaches the files
        // doesn't matter.
        Assert.Equal(new[] { "a b.txt=alpha", "c.bin=gamma!" },
            mail.Files.Select(f => f.Name + "=" + System.Text.Encoding.ASCII.GetString(f.Bytes)).OrderBy(s => s));
        Assert.True(form.IsDisposed);
    }

    [Fact]
    public void WithNoRowSelectedAnEmptyMailStillOpens()
    {
        grid.ClearSelection();
        ((Button)form.Controls["AttachButton"]).PerformClick();
        StandInMail mail = Assert.Single(outlook.Mails);
        Assert.True(mail.Shown);
        Assert.Empty(mail.Files);
    }
}
