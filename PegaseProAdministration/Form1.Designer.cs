using System;
using System.Windows.Forms;

namespace PegaseProAdministration
{
    partial class Form1 : Form
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.label2 = new System.Windows.Forms.Label();
            this.textBriefcasePath = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textSharedFolderPath = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textAcquisitionFolderPath = new System.Windows.Forms.TextBox();
            this.cmdBriefcaseOpen = new System.Windows.Forms.Button();
            this.cmdOpenSharedFolder = new System.Windows.Forms.Button();
            this.cmdOpenAcquisitionFolder = new System.Windows.Forms.Button();
            this.cmdModifySharedFolder = new System.Windows.Forms.Button();
            this.cmdModifyAcquisitionFolder = new System.Windows.Forms.Button();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.process1 = new System.Diagnostics.Process();
            this.cmdSave = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.backgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.cmdSharedFolderBrowse = new System.Windows.Forms.Button();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 13);
            this.label2.TabIndex = 1;
            this.label2.Text = "Briefcase folder path";
            // 
            // textBriefcasePath
            // 
            this.textBriefcasePath.Location = new System.Drawing.Point(12, 30);
            this.textBriefcasePath.Name = "textBriefcasePath";
            this.textBriefcasePath.ReadOnly = true;
            this.textBriefcasePath.Size = new System.Drawing.Size(318, 20);
            this.textBriefcasePath.TabIndex = 2;
            this.textBriefcasePath.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(9, 72);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(94, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Shared folder path";
            // 
            // textSharedFolderPath
            // 
            this.textSharedFolderPath.Enabled = false;
            this.textSharedFolderPath.Location = new System.Drawing.Point(12, 89);
            this.textSharedFolderPath.Name = "textSharedFolderPath";
            this.textSharedFolderPath.Size = new System.Drawing.Size(318, 20);
            this.textSharedFolderPath.TabIndex = 5;
            this.textSharedFolderPath.TabStop = false;
            this.textSharedFolderPath.TextChanged += new System.EventHandler(this.textSharedFolderPath_TextChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(9, 128);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(111, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Acquisition folder path";
            // 
            // textAcquisitionFolderPath
            // 
            this.textAcquisitionFolderPath.Location = new System.Drawing.Point(13, 144);
            this.textAcquisitionFolderPath.Name = "textAcquisitionFolderPath";
            this.textAcquisitionFolderPath.Size = new System.Drawing.Size(317, 20);
            this.textAcquisitionFolderPath.TabIndex = 9;
            this.textAcquisitionFolderPath.TabStop = false;
            // 
            // cmdBriefcaseOpen
            // 
            this.cmdBriefcaseOpen.Location = new System.Drawing.Point(336, 30);
            this.cmdBriefcaseOpen.Name = "cmdBriefcaseOpen";
            this.cmdBriefcaseOpen.Size = new System.Drawing.Size(50, 23);
            this.cmdBriefcaseOpen.TabIndex = 3;
            this.cmdBriefcaseOpen.Text = "Open";
            this.cmdBriefcaseOpen.UseVisualStyleBackColor = true;
            this.cmdBriefcaseOpen.Click += new System.EventHandler(this.CmdBriefcaseOpenClick);
            // 
            // cmdOpenSharedFolder
            // 
            this.cmdOpenSharedFolder.Location = new System.Drawing.Point(380, 89);
            this.cmdOpenSharedFolder.Name = "cmdOpenSharedFolder";
            this.cmdOpenSharedFolder.Size = new System.Drawing.Size(50, 23);
            this.cmdOpenSharedFolder.TabIndex = 6;
            this.cmdOpenSharedFolder.Text = "Open";
            this.cmdOpenSharedFolder.UseVisualStyleBackColor = true;
            this.cmdOpenSharedFolder.Click += new System.EventHandler(this.CmdOpenSharedFolderClick);
            // 
            // cmdOpenAcquisitionFolder
            // 
            this.cmdOpenAcquisitionFolder.Location = new System.Drawing.Point(380, 142);
            this.cmdOpenAcquisitionFolder.Name = "cmdOpenAcquisitionFolder";
            this.cmdOpenAcquisitionFolder.Size = new System.Drawing.Size(50, 23);
            this.cmdOpenAcquisitionFolder.TabIndex = 10;
            this.cmdOpenAcquisitionFolder.Text = "Open";
            this.cmdOpenAcquisitionFolder.UseVisualStyleBackColor = true;
            this.cmdOpenAcquisitionFolder.Click += new System.EventHandler(this.CmdOpenAcquisitionFolderClick);
            // 
            // cmdModifySharedFolder
            // 
            this.cmdModifySharedFolder.Location = new System.Drawing.Point(432, 89);
            this.cmdModifySharedFolder.Name = "cmdModifySharedFolder";
            this.cmdModifySharedFolder.Size = new System.Drawing.Size(55, 23);
            this.cmdModifySharedFolder.TabIndex = 7;
            this.cmdModifySharedFolder.Text = "Modify";
            this.cmdModifySharedFolder.UseVisualStyleBackColor = true;
            this.cmdModifySharedFolder.Click += new System.EventHandler(this.CmdModifySharedFolderClick);
            // 
            // cmdModifyAcquisitionFolder
            // 
            this.cmdModifyAcquisitionFolder.Location = new System.Drawing.Point(336, 144);
            this.cmdModifyAcquisitionFolder.Name = "cmdModifyAcquisitionFolder";
            this.cmdModifyAcquisitionFolder.Size = new System.Drawing.Size(25, 23);
            this.cmdModifyAcquisitionFolder.TabIndex = 11;
            this.cmdModifyAcquisitionFolder.Text = "....";
            this.cmdModifyAcquisitionFolder.UseVisualStyleBackColor = true;
            this.cmdModifyAcquisitionFolder.Click += new System.EventHandler(this.CmdModifyAcquisitionFolderClick);
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.RootFolder = System.Environment.SpecialFolder.Personal;
            // 
            // process1
            // 
            this.process1.StartInfo.Domain = "";
            this.process1.StartInfo.LoadUserProfile = false;
            this.process1.StartInfo.Password = null;
            this.process1.StartInfo.StandardErrorEncoding = null;
            this.process1.StartInfo.StandardOutputEncoding = null;
            this.process1.StartInfo.UserName = "";
            this.process1.SynchronizingObject = this;
            // 
            // cmdSave
            // 
            this.cmdSave.Location = new System.Drawing.Point(295, 192);
            this.cmdSave.Name = "cmdSave";
            this.cmdSave.Size = new System.Drawing.Size(114, 23);
            this.cmdSave.TabIndex = 12;
            this.cmdSave.Text = "Save the changes";
            this.cmdSave.UseVisualStyleBackColor = true;
            this.cmdSave.Click += new System.EventHandler(this.CmdSaveClick);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(415, 192);
            this.cmdClose.Name = "cmdClose";
            this.cmdClose.Size = new System.Drawing.Size(75, 23);
            this.cmdClose.TabIndex = 0;
            this.cmdClose.Text = "Close";
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.CmdCloseClick);
            // 
            // backgroundWorker
            // 
            this.backgroundWorker.WorkerReportsProgress = true;
            this.backgroundWorker.WorkerSupportsCancellation = true;
            this.backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker1DoWork);
            this.backgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundWorker1ProgressChanged);
            this.backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundWorker1RunWorkerCompleted);
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel,
            this.toolStripProgressBar});
            this.statusStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.statusStrip1.Location = new System.Drawing.Point(0, 228);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(500, 25);
            this.statusStrip1.TabIndex = 13;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel
            // 
            this.toolStripStatusLabel.Name = "toolStripStatusLabel";
            this.toolStripStatusLabel.Size = new System.Drawing.Size(118, 20);
            this.toolStripStatusLabel.Text = "toolStripStatusLabel1";
            // 
            // toolStripProgressBar
            // 
            this.toolStripProgressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.toolStripProgressBar.Name = "toolStripProgressBar";
            this.toolStripProgressBar.Size = new System.Drawing.Size(100, 19);
            // 
            // cmdSharedFolderBrowse
            // 
            this.cmdSharedFolderBrowse.Enabled = false;
            this.cmdSharedFolderBrowse.Location = new System.Drawing.Point(334, 89);
            this.cmdSharedFolderBrowse.Name = "cmdSharedFolderBrowse";
            this.cmdSharedFolderBrowse.Size = new System.Drawing.Size(25, 23);
            this.cmdSharedFolderBrowse.TabIndex = 14;
            this.cmdSharedFolderBrowse.Text = "....";
            this.cmdSharedFolderBrowse.UseVisualStyleBackColor = true;
            this.cmdSharedFolderBrowse.Click += new System.EventHandler(this.cmdSharedFolderBrowse_Click);
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 253);
            this.Controls.Add(this.cmdSharedFolderBrowse);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.cmdSave);
            this.Controls.Add(this.cmdModifyAcquisitionFolder);
            this.Controls.Add(this.cmdModifySharedFolder);
            this.Controls.Add(this.cmdOpenAcquisitionFolder);
            this.Controls.Add(this.cmdOpenSharedFolder);
            this.Controls.Add(this.cmdBriefcaseOpen);
            this.Controls.Add(this.textAcquisitionFolderPath);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textSharedFolderPath);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBriefcasePath);
            this.Controls.Add(this.label2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GarsaRex Pegase Pro Cloud Administration";
            this.Load += new System.EventHandler(this.Form1Load);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox textBriefcasePath;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox textSharedFolderPath;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox textAcquisitionFolderPath;
        private System.Windows.Forms.Button cmdBriefcaseOpen;
        private System.Windows.Forms.Button cmdOpenSharedFolder;
        private System.Windows.Forms.Button cmdOpenAcquisitionFolder;
        private System.Windows.Forms.Button cmdModifySharedFolder;
        private System.Windows.Forms.Button cmdModifyAcquisitionFolder;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Diagnostics.Process process1;
        private System.Windows.Forms.Button cmdSave;
        private System.Windows.Forms.Button cmdClose;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel;
        private ToolStripProgressBar toolStripProgressBar;
        private Button cmdSharedFolderBrowse;
    }
}
