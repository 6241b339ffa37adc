/*
 * Shows one camera station's device status and alert log in a dialog. The constructor builds
 * today's log path, fills the status panel from the station's drivers, loads the log into the
 * dataset and selects a filter. That selection filters the grid and bolds unread rows. The filter
 * combo box rewrites the binding source filter for this station. Archive all flags rows in memory,
 * and closing marks the station's unread rows read and saves the file only when it was read
 * successfully.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using FenriZo;

namespace MultiproductGui
{
    public class FormAlert : FormDialog
    {
        /// <summary>
        /// Supplies the drivers for the status panel and the name used in every row filter, so it
        /// is set before anything else in the constructor.
        /// </summary>
        CameraStation station;
        /// <summary>
        /// Built once in the constructor, so a dialog left open past midnight still saves to the
        /// file of the day it was opened.
        /// </summary>
        string logfile = "";
        /// <summary>
        /// Result of ReadData, kept so closing knows whether saving is allowed.
        /// </summary>
        bool logRead;

        private IContainer components = null;
        private FlowLayoutPanel flp1;
        private DataGridView dataGridView1;
        private BindingSource bsLogsTable;
        private Data.LogsDataSet dsLogs;
        private Label label1;
        private ComboBox cmbFilter;
        private LinkLabel lnkArchive;
        private DataGridViewTextBoxColumn idDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn timeDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn stationDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn deviceDataGridViewTextBoxColumn;
        private DataGridViewTextBoxColumn messageDataGridViewTextBoxColumn;
        private DataGridViewCheckBoxColumn archiveDataGridViewCheckBoxColumn;
        private DataGridViewCheckBoxColumn read;

        public FormAlert(CameraStation cam)
        {
            this.station = cam;
            // Must run before LoadFlp and ReadData, because flp1 and dsLogs are created here.
            InitializeComponent();
            // The log file is per day: app data folder + data folder + "yyyyMMdd_" + file name,
            // e.g. "..._20240105_" prefix for 5 January 2024.
            logfile = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + Properties.Settings.Default.DataFolder + DateTime.Now.ToString("yyyyMMdd_") + Properties.Settings.Default.LogsDataFile;
            LoadFlp();
            // Fills dsLogs.LogsTable, which the binding source and grid are bound to.
            logRead = dsLogs.ReadData(logfile);
            // Setting the index raises SelectedIndexChanged, so the grid starts filtered to unread
            // alerts.
            cmbFilter.SelectedIndex = 0;
        }
        private void LoadFlp()
        {
            // The first row holds the headers and each later row one distinct driver; every row
            // has four fields: name, connected, temperature and humidity.
            List<string[]> lst = new List<string[]>();
            lst.Add(new string[4] { "", "Connected", "Temp", "Hum" });
            // A temperature of -255 shows "-" and 255 shows "!"; a humidity of -255 shows "-".
            // Drivers named "none" in any case are left out.
            if (station.CameraDriver != null && station.CameraDriver.Name.ToLower() != "none") { string temp = station.CameraDriver.Temperature == -255 ? "-" : station.CameraDriver.Temperature == 255 ? "!" : station.CameraDriver.Temperature.ToString(); lst.Add(new string[4] { station.CameraDriver.Name, station.CameraDriver.Connected.ToString(), temp, station.CameraDriver.Humidity == -255 ? "-" : station.CameraDriver.Humidity.ToString() }); }
            // A driver shared with the camera driver is skipped so one device is listed once.
            if (station.PTDriver != null && station.PTDriver != station.CameraDriver && station.PTDriver.Name.ToLower() != "none") { string temp = station.PTDriver.Temperature == -255 ? "-" : station.PTDriver.Temperature == 255 ? "!" : station.PTDriver.Temperature.ToString(); lst.Add(new string[4] { station.PTDriver.Name, station.PTDriver.Connected.ToString(), temp, station.PTDriver.Humidity == -255 ? "-" : station.PTDriver.Humidity.ToString() }); }
            if (station.LampDriver != null && station.LampDriver != station.CameraDriver && station.LampDriver != station.PTDriver && station.LampDriver.Name.ToLower() != "none") { string temp = station.LampDriver.Temperature == -255 ? "-" : station.LampDriver.Temperature == 255 ? "!" : station.LampDriver.Temperature.ToString(); lst.Add(new string[4] { station.LampDriver.Name, station.LampDriver.Connected.ToString(), temp, station.LampDriver.Humidity == -255 ? "-" : station.LampDriver.Humidity.ToString() }); }

            // The red and green fonts are identical; only the colour passed with them tells the
            // glyphs apart.
            Font fRed = new Font(new FontFamily("Wingdings"), 15, FontStyle.Bold);
            Font fGreen = new Font(new FontFamily("Wingdings"), 15, FontStyle.Bold);
            Font fHeader = new Font(Font, FontStyle.Bold);

            // The column count comes from the header row, and each device row also has four
            // entries, so arr[i] stays in range.
            int ln = lst[0].Length;

            // Builds the panel column by column: the panel flows top-down, so each pass lays out
            // one field for the header and every device, then breaks to the next column.
            for (int i = 0; i < ln; i++)
            {
                Font f = fHeader;
                // j restarts in each column, so labels in different columns share names. For
                // example, with two devices each of the four passes adds lbl0, lbl1 and lbl2.
                int j = 0;
                foreach (string[] arr in lst)
                {
                    string val = arr[i];
                    // Cells show a check or cross glyph in place of "True"/"False"; the header row
                    // and names never equal bool.ToString(), so they fall through to plain text.
                    if (val == true.ToString()) AddLabelToFlp("lbl" + j.ToString(), 'ü'.ToString(), fGreen, Color.Green, 30);
                    else if (val == false.ToString()) AddLabelToFlp("lbl" + j.ToString(), 'û'.ToString(), fRed, Color.Red, 30);
                    else AddLabelToFlp("lbl" + j.ToString(), arr[i], f);
                    // Only the first entry of each column, the header from lst[0], gets the bold
                    // font; every device value after it uses the form font.
                    f = Font;
                    j++;
                }
                FlpLineBreak();
            }
        }
        /// <summary>
        /// A null font or colour falls back to the form's own. The right and bottom margins space
        /// the grid of labels, and leftPadding shifts the 30-pixel glyph cells.
        /// </summary>
        private void AddLabelToFlp(string strName, string strText, Font font = null, Color? color = null, int leftPadding = 0)
        {
            Label lbl = new Label();
            lbl.Name = strName;
            lbl.Text = strText;
            lbl.Margin = new Padding(leftPadding, 0, 20, 10);
            lbl.AutoSize = true;
            lbl.Font = font ?? Font;
            lbl.ForeColor = color ?? ForeColor;
            flp1.Controls.Add(lbl);
        }
        /// <summary>Only this station's rows are shown, marked read and archived.</summary>
        private string StationFilter => "station='" + station.Name.Replace("'", "''") + "'";

        /// <summary>
        /// In a top-down flow, a break after the last label makes the next label start a new
        /// column.
        /// </summary>
        private void FlpLineBreak()
        {
            // Assumes at least one label was added; lst always holds the header row, so each pass
            // adds one.
            flp1.SetFlowBreak(flp1.Controls[flp1.Controls.Count - 1], true);
        }

        private void FormAlert_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Commits any pending grid edit before the table is changed and saved.
            dataGridView1.EndEdit();
            // Marks read only when the dialog closes, so unread rows stay bold while it is open.
            foreach (DataRow row in dsLogs.LogsTable.Select(StationFilter + " AND read=false"))
                row["read"] = true;

            // A log that could not be read is not written over.
            if (logRead)
                dsLogs.SaveData(logfile);
        }

        private void FormAlert_Load(object sender, EventArgs e)
        {
            // The view is sorted by time descending, so this selects the newest alert.
            bsLogsTable.MoveFirst();
            format();
        }

        private void cmbFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A station named O'Hare gives "station='O''Hare' AND read=false" for New Alerts.
            string filter = StationFilter;
            switch (cmbFilter.SelectedIndex)
            {
                case 0: filter += " AND read=false"; break;
                // Index 2 ("All") shows every row of the station.
                case 1: filter += " AND archive=false"; break;
                default: break;
            }
            bsLogsTable.Filter = filter;
            // Filtering rebuilds the grid rows, so bolding is applied again.
            format();
        }

        /// <summary>
        /// The under-100 check counts unread rows of every station in the table, not only the
        /// filtered ones. Bolding uses the grid's column named "read", so that hidden column must
        /// keep its name.
        /// </summary>
        private void format()
        {
            // Bolding walks every grid row, so it runs only while fewer than 100 rows are unread;
            // at 100 or more unread, no row is bolded.
            if (dsLogs.LogsTable.Select("read=false").Length < 100)
            {
                // One bold font is shared by all unread rows.
                Font boldReadFont = new Font(dataGridView1.Font, FontStyle.Bold);
                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    // The cast assumes every bound row has a non-null read value.
                    if (!(bool)row.Cells["read"].Value)
                        row.DefaultCellStyle.Font = boldReadFont;
                }
            }
            // bold all unread
        }

        /// <summary>
        /// Archives every row of this station whatever filter is shown, after a Yes answer.
        /// </summary>
        private void lnkArchive_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (MessageBox.Show(this, "Are you sure you want to archive all messages?", "Archive all", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // Changes rows in memory only; they are written to the log file when the dialog
                // closes.
                foreach (DataRow row in dsLogs.LogsTable.Select(StationFilter))
                    row["archive"] = true;
            }
        }

        /// <summary>
        /// components owns the binding source; the dataset was not added to it.
        /// </summary>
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
            this.components = new Container();
            DataGridViewCellStyle timeCellStyle = new DataGridViewCellStyle();
            this.flp1 = new FlowLayoutPanel();
            this.dataGridView1 = new DataGridView();
            this.bsLogsTable = new BindingSource(this.components);
            this.dsLogs = new Data.LogsDataSet();
            this.label1 = new Label();
            this.cmbFilter = new ComboBox();
            this.lnkArchive = new LinkLabel();
            this.idDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.timeDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.stationDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.deviceDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.messageDataGridViewTextBoxColumn = new DataGridViewTextBoxColumn();
            this.archiveDataGridViewCheckBoxColumn = new DataGridViewCheckBoxColumn();
            this.read = new DataGridViewCheckBoxColumn();
            ((ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((ISupportInitialize)(this.bsLogsTable)).BeginInit();
            ((ISupportInitialize)(this.dsLogs)).BeginInit();
            this.SuspendLayout();
            // 
            // flp1
            // 
            this.flp1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.flp1.FlowDirection = FlowDirection.TopDown;
            this.flp1.Location = new Point(12, 12);
            this.flp1.Name = "flp1";
            this.flp1.Size = new Size(639, 104);
            this.flp1.TabIndex = 1;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new DataGridViewColumn[] {
                this.idDataGridViewTextBoxColumn,
                this.timeDataGridViewTextBoxColumn,
                this.stationDataGridViewTextBoxColumn,
                this.deviceDataGridViewTextBoxColumn,
                this.messageDataGridViewTextBoxColumn,
                this.archiveDataGridViewCheckBoxColumn,
                this.read});
            this.dataGridView1.DataSource = this.bsLogsTable;
            this.dataGridView1.Location = new Point(12, 154);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.Size = new Size(639, 198);
            this.dataGridView1.TabIndex = 2;
            // 
            // bsLogsTable
            // 
            this.bsLogsTable.DataMember = "LogsTable";
            this.bsLogsTable.DataSource = this.dsLogs;
            // 
            // dsLogs
            // 
            this.dsLogs.DataSetName = "DsLogs";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 125);
            this.label1.Name = "label1";
            this.label1.Size = new Size(46, 18);
            this.label1.TabIndex = 4;
            this.label1.Text = "Show";
            // 
            // cmbFilter
            // 
            this.cmbFilter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbFilter.FormattingEnabled = true;
            this.cmbFilter.Items.AddRange(new object[] {
                "New Alerts",
                "All Un-Archived",
                "All"});
            this.cmbFilter.Location = new Point(64, 122);
            this.cmbFilter.Name = "cmbFilter";
            this.cmbFilter.Size = new Size(132, 26);
            this.cmbFilter.TabIndex = 5;
            this.cmbFilter.SelectedIndexChanged += new EventHandler(this.cmbFilter_SelectedIndexChanged);
            // 
            // lnkArchive
            // 
            this.lnkArchive.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.lnkArchive.AutoSize = true;
            this.lnkArchive.Location = new Point(577, 130);
            this.lnkArchive.Name = "lnkArchive";
            this.lnkArchive.Size = new Size(74, 18);
            this.lnkArchive.TabIndex = 6;
            this.lnkArchive.TabStop = true;
            this.lnkArchive.Text = "Archive all";
            this.lnkArchive.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkArchive_LinkClicked);
            // 
            // idDataGridViewTextBoxColumn
            // 
            this.idDataGridViewTextBoxColumn.DataPropertyName = "id";
            this.idDataGridViewTextBoxColumn.HeaderText = "id";
            this.idDataGridViewTextBoxColumn.Name = "idDataGridViewTextBoxColumn";
            this.idDataGridViewTextBoxColumn.ReadOnly = true;
            this.idDataGridViewTextBoxColumn.Visible = false;
            // 
            // timeDataGridViewTextBoxColumn
            // 
            this.timeDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.timeDataGridViewTextBoxColumn.DataPropertyName = "time";
            timeCellStyle.Format = "G";
            timeCellStyle.NullValue = null;
            this.timeDataGridViewTextBoxColumn.DefaultCellStyle = timeCellStyle;
            this.timeDataGridViewTextBoxColumn.HeaderText = "Time";
            this.timeDataGridViewTextBoxColumn.Name = "timeDataGridViewTextBoxColumn";
            this.timeDataGridViewTextBoxColumn.ReadOnly = true;
            this.timeDataGridViewTextBoxColumn.Width = 66;
            // 
            // stationDataGridViewTextBoxColumn
            // 
            this.stationDataGridViewTextBoxColumn.DataPropertyName = "station";
            this.stationDataGridViewTextBoxColumn.HeaderText = "station";
            this.stationDataGridViewTextBoxColumn.Name = "stationDataGridViewTextBoxColumn";
            this.stationDataGridViewTextBoxColumn.ReadOnly = true;
            this.stationDataGridViewTextBoxColumn.Visible = false;
            // 
            // deviceDataGridViewTextBoxColumn
            // 
            this.deviceDataGridViewTextBoxColumn.DataPropertyName = "device";
            this.deviceDataGridViewTextBoxColumn.HeaderText = "Device";
            this.deviceDataGridViewTextBoxColumn.Name = "deviceDataGridViewTextBoxColumn";
            this.deviceDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // messageDataGridViewTextBoxColumn
            // 
            this.messageDataGridViewTextBoxColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.messageDataGridViewTextBoxColumn.DataPropertyName = "message";
            this.messageDataGridViewTextBoxColumn.HeaderText = "Message";
            this.messageDataGridViewTextBoxColumn.Name = "messageDataGridViewTextBoxColumn";
            this.messageDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // archiveDataGridViewCheckBoxColumn
            // 
            this.archiveDataGridViewCheckBoxColumn.DataPropertyName = "archive";
            this.archiveDataGridViewCheckBoxColumn.HeaderText = "Arch";
            this.archiveDataGridViewCheckBoxColumn.Name = "archiveDataGridViewCheckBoxColumn";
            this.archiveDataGridViewCheckBoxColumn.ReadOnly = true;
            this.archiveDataGridViewCheckBoxColumn.Width = 40;
            // 
            // read
            // 
            this.read.DataPropertyName = "read";
            this.read.HeaderText = "read";
            this.read.Name = "read";
            this.read.ReadOnly = true;
            this.read.Visible = false;
            // 
            // FormAlert
            // 
            this.AutoScaleDimensions = new SizeF(9F, 18F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(663, 364);
            this.Controls.Add(this.lnkArchive);
            this.Controls.Add(this.cmbFilter);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.flp1);
            this.Font = new Font("Microsoft Sans Serif", 15F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.MinimumSize = new Size(683, 414);
            this.Name = "FormAlert";
            this.Text = "Alerts";
            this.FormClosing += new FormClosingEventHandler(this.FormAlert_FormClosing);
            this.Load += new EventHandler(this.FormAlert_Load);
            ((ISupportInitialize)(this.dataGridView1)).EndInit();
            ((ISupportInitialize)(this.bsLogsTable)).EndInit();
            ((ISupportInitialize)(this.dsLogs)).EndInit();
            // Set once the source is bound, since Mono refuses a sort while the binding is initialising.
            this.bsLogsTable.Sort = "time DESC";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
