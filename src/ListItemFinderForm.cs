/*
 * Windows form that lists the documents in one SharePoint folder and attaches the rows the user
 * selects to a new Outlook mail. Initialize must be called before the form is used. It stores the
 * Outlook application and folder, fetches the folder's documents through SharePointManager, and
 * binds them to the grid as a two-column table. The Attach handler reads file names and URLs back
 * from that grid. It downloads each file into a new temp folder using SharePointManager's
 * credentials, attaches it, shows the mail and closes the form.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Interop.Outlook;
using Evrerex.Office.SharePointOutlookConnector.BLL;
using Evrerex.Office.SharePointOutlookConnector.BLL.Entities;

namespace Evrerex.Office.SharePointOutlookConnector
{
    public class ListItemFinderForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.DataGridView ResultDataGridView;
        private System.Windows.Forms.Label SelectedListLabel;
        private System.Windows.Forms.Label SelectedListNameLabel;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button AttachButton;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// AttachButton_Click creates the mail through this field, so it must be set by Initialize
        /// first.
        /// </summary>
        public Outlook.Application Application = null;

        public ListItemFinderForm()
        {
           
            InitializeComponent();
        }
        EUFolder selectedFolder
        {
            get;
            set;
        }
        /// <summary>
        /// An empty document list leaves the grid with its two columns and no rows.
        /// </summary>
        public void Initialize(Outlook.Application application, EUFolder folder)
        {
            this.Application = application;
            this.selectedFolder = folder;
            SelectedListNameLabel.Text = folder.WebUrl + "/" + folder.FolderPath;
            List<EUDocument> _documents = SharePointManager.GetDocuments(folder.WebUrl, folder.ListName, folder.FolderPath);

            DataSet _dsDocuments = new DataSet();
            DataTable _documentTable = _dsDocuments.Tables.Add();
            _documentTable.Columns.Add("FileName");
            _documentTable.Columns.Add("URL");

            foreach (EUDocument _eDocument in _documents)
            {
                DataRow _dr = _documentTable.NewRow();
                _dr["FileName"] = _eDocument.FileName;
                _dr["URL"] = _eDocument.URL;
                _documentTable.Rows.Add(_dr);
            }

            ResultDataGridView.DataSource = _documentTable;
            // Columns 0 and 1 are FileName and URL because the table adds them in that order.
            ResultDataGridView.Columns[0].Width = 200;
            ResultDataGridView.Columns[1].Width = 400;
        }

        private void SearchButton_Click(object sender, EventArgs e)
        {

        }

        private void AttachButton_Click(object sender, EventArgs e)
        {

            string _tpath = EUSettingsManager.CreateATempFolder();

            Outlook.MailItem newMail = (Outlook.MailItem)Application.CreateItem(Outlook.OlItemType.olMailItem);
            // Full-row selection makes every selected cell select its row. With nothing selected,
            // the mail opens with no attachments.
            foreach (DataGridViewRow _dr in ResultDataGridView.SelectedRows)
            {
                string _path = _tpath + "\\" + _dr.Cells["FileName"].Value.ToString();
                string _fileName = _dr.Cells["FileName"].Value.ToString();
                string _fileUrl = _dr.Cells["URL"].Value.ToString();

                System.Net.WebClient _wc = new System.Net.WebClient();
                _wc.Credentials = SharePointManager.GetCredential();
                // The download blocks the UI thread. If it throws, the handler ends before the
                // mail is displayed.
                _wc.DownloadFile(_fileUrl, _path);

                int iPosition = 1;
                newMail.Attachments.Add(_path, Outlook.OlAttachmentType.olByValue, iPosition, _fileName);

            }
            // Passing true shows the mail modally, so the form closes only after the mail window
            // is dismissed.
            newMail.Display(true);
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ResultDataGridView = new System.Windows.Forms.DataGridView();
            SelectedListLabel = new System.Windows.Forms.Label();
            SelectedListNameLabel = new System.Windows.Forms.Label();
            AttachButton = new System.Windows.Forms.Button();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(ResultDataGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
            SuspendLayout();
            // 
            // ResultDataGridView
            // 
            ResultDataGridView.AllowUserToAddRows = false;
            ResultDataGridView.AllowUserToDeleteRows = false;
            ResultDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            ResultDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            ResultDataGridView.Location = new System.Drawing.Point(12, 105);
            ResultDataGridView.Name = "ResultDataGridView";
            ResultDataGridView.RowHeadersWidth = 40;
            ResultDataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            ResultDataGridView.Size = new System.Drawing.Size(645, 302);
            ResultDataGridView.TabIndex = 2;
            // 
            // SelectedListLabel
            // 
            SelectedListLabel.AutoSize = true;
            SelectedListLabel.Location = new System.Drawing.Point(9, 75);
            SelectedListLabel.Name = "SelectedListLabel";
            SelectedListLabel.Size = new System.Drawing.Size(96, 13);
            SelectedListLabel.TabIndex = 6;
            SelectedListLabel.Text = "Selected Location:";
            // 
            // SelectedListNameLabel
            // 
            SelectedListNameLabel.AutoSize = true;
            SelectedListNameLabel.Location = new System.Drawing.Point(111, 75);
            SelectedListNameLabel.Name = "SelectedListNameLabel";
            SelectedListNameLabel.Size = new System.Drawing.Size(35, 13);
            SelectedListNameLabel.TabIndex = 7;
            SelectedListNameLabel.Text = "label2";
            // 
            // AttachButton
            // 
            AttachButton.BackColor = System.Drawing.Color.Transparent;
            AttachButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            AttachButton.Image = global::Evrerex.Office.SharePointOutlookConnector.Properties.Resources.btn;
            AttachButton.Location = new System.Drawing.Point(592, 410);
            AttachButton.Name = "AttachButton";
            AttachButton.Size = new System.Drawing.Size(79, 35);
            AttachButton.TabIndex = 8;
            AttachButton.Text = "Attach";
            AttachButton.UseVisualStyleBackColor = false;
            AttachButton.Click += new System.EventHandler(AttachButton_Click);
            // 
            // pictureBox1
            // 
            pictureBox1.Image = global::Evrerex.Office.SharePointOutlookConnector.Properties.Resources.Head;
            pictureBox1.Location = new System.Drawing.Point(0, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(668, 72);
            pictureBox1.TabIndex = 9;
            pictureBox1.TabStop = false;
            // 
            // ListItemFinderForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(669, 439);
            Controls.Add(pictureBox1);
            Controls.Add(AttachButton);
            Controls.Add(SelectedListNameLabel);
            Controls.Add(SelectedListLabel);
            Controls.Add(ResultDataGridView);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            Name = "ListItemFinderForm";
            Text = "Attach Documents";
            ((System.ComponentModel.ISupportInitialize)(ResultDataGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }
    }
}
