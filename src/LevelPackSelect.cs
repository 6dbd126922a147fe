/*
 * Dialog that lists the level packs (.ini files) in the working directory, shows details of the
 * chosen one, and hands the choice back through DialogResult and the public filename field. The
 * constructor loads every pack once and lists only those that load, keeping list rows and
 * packFiles at matching indices. Picking a row loads that pack again to fill the detail labels and
 * enable Load. A caller should read filename only after ShowDialog returns OK.
 */
namespace Vexed
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using Vexed.Lib;

    public class LevelPackSelect : Form
    {
        private IContainer components;
        private ListBox fileselectListBox;
        private Label label1;
        private Label filenameLabel;
        private Label authorLabel;
        private Label urlLabel;
        private Label titleLabel;
        private Label levelCountLabel;
        /// <summary>
        /// Pack file name with .ini, set only when a selected pack loads; a later failed pick
        /// leaves the last good value in place.
        /// </summary>
        public string filename;
        /// <summary>
        /// Base names without extension, one per list row, in the same order as the rows.
        /// </summary>
        private List<string> packFiles = new List<string>();
        private Button loadButton;
        private Button cancelButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.fileselectListBox = new ListBox();
            this.label1 = new Label();
            this.filenameLabel = new Label();
            this.authorLabel = new Label();
            this.urlLabel = new Label();
            this.titleLabel = new Label();
            this.loadButton = new Button();
            this.cancelButton = new Button();
            this.levelCountLabel = new Label();
            base.SuspendLayout();
            this.fileselectListBox.FormattingEnabled = true;
            this.fileselectListBox.Location = new Point(12, 0x19);
            this.fileselectListBox.Name = "fileselectListBox";
            this.fileselectListBox.Size = new Size(0x1d1, 173);
            this.fileselectListBox.TabIndex = 0;
            this.fileselectListBox.SelectedValueChanged += new EventHandler(this.fileselectListBox_SelectedValueChanged);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0xa9, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Please select a level pack to load:";
            this.filenameLabel.AutoSize = true;
            this.filenameLabel.Location = new Point(12, 0xcd);
            this.filenameLabel.Name = "filenameLabel";
            this.filenameLabel.Size = new Size(0x1a, 13);
            this.filenameLabel.TabIndex = 2;
            this.filenameLabel.Text = "File:";
            this.authorLabel.AutoSize = true;
            this.authorLabel.Location = new Point(12, 0xde);
            this.authorLabel.Name = "authorLabel";
            this.authorLabel.Size = new Size(0x29, 13);
            this.authorLabel.TabIndex = 3;
            this.authorLabel.Text = "Author:";
            this.urlLabel.AutoSize = true;
            this.urlLabel.Location = new Point(12, 0xef);
            this.urlLabel.Name = "urlLabel";
            this.urlLabel.Size = new Size(0x20, 13);
            this.urlLabel.TabIndex = 4;
            this.urlLabel.Text = "URL:";
            this.titleLabel.AutoSize = true;
            this.titleLabel.Location = new Point(12, 0x100);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new Size(0x26, 13);
            this.titleLabel.TabIndex = 5;
            this.titleLabel.Text = "Name:";
            this.loadButton.Enabled = false;
            this.loadButton.Location = new Point(12, 0x135);
            this.loadButton.Name = "loadButton";
            this.loadButton.Size = new Size(0x4b, 0x17);
            this.loadButton.TabIndex = 6;
            this.loadButton.Text = "Load";
            this.loadButton.UseVisualStyleBackColor = true;
            this.loadButton.Click += new EventHandler(this.loadButton_Click);
            this.cancelButton.Location = new Point(402, 309);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(0x4b, 0x17);
            this.cancelButton.TabIndex = 7;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new EventHandler(this.cancelButton_Click);
            this.levelCountLabel.AutoSize = true;
            this.levelCountLabel.Location = new Point(12, 0x111);
            this.levelCountLabel.Name = "levelCountLabel";
            this.levelCountLabel.Size = new Size(0x43, 13);
            this.levelCountLabel.TabIndex = 8;
            this.levelCountLabel.Text = "Level Count:";
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x1e9, 0x158);
            base.Controls.Add(this.levelCountLabel);
            base.Controls.Add(this.cancelButton);
            base.Controls.Add(this.loadButton);
            base.Controls.Add(this.titleLabel);
            base.Controls.Add(this.urlLabel);
            base.Controls.Add(this.authorLabel);
            base.Controls.Add(this.filenameLabel);
            base.Controls.Add(this.label1);
            base.Controls.Add(this.fileselectListBox);
            base.Name = "LevelPackSelect";
            this.Text = "Vexed - Load Level Pack";
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public LevelPackSelect()
        {
            this.InitializeComponent();
            // GetFiles on "." returns paths prefixed with ".\", which the Substring calls below
            // strip.
            string[] files = Directory.GetFiles(@".", @"*.ini");
            foreach (string f in files)
            {
                // Drops the two-character prefix and the four-character ".ini": ".\classic.ini"
                // (13 chars) gives Substring(2, 7) = "classic".
                string baseName = f.Substring(2, f.Length - 6);
                LevelPack lp = new LevelPack();
                lp.LoadFile(f.Substring(2));
                if (lp.fileLoaded)
                {
                    // The selection handler finds the base name in packFiles at the same index.
                    this.fileselectListBox.Items.Add(baseName + " - " + lp.name);
                    this.packFiles.Add(baseName);
                }
            }
        }

        private void loadButton_Click(System.Object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cancelButton_Click(System.Object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void fileselectListBox_SelectedValueChanged(System.Object sender, System.EventArgs e)
        {
            string pickedFile = this.packFiles[this.fileselectListBox.SelectedIndex];
            pickedFile = pickedFile + ".ini";

            LevelPack lp = new LevelPack();
            lp.LoadFile(pickedFile);
            if (lp.fileLoaded)
            {
                this.filenameLabel.Text = "File: " + lp.filename;
                this.authorLabel.Text = "Author: " + lp.author;
                this.urlLabel.Text = "URL: " + lp.url;
                this.titleLabel.Text = "Name: " + lp.name;
                this.levelCountLabel.Text = "Level Count: " + lp.levels.Count;
                // Load is enabled only in this branch, which also sets filename.
                this.loadButton.Enabled = true;
                this.filename = pickedFile;
            }
            else
            {
                this.filenameLabel.Text = "File: ";
                this.authorLabel.Text = "Author: ";
                this.urlLabel.Text = "URL: ";
                this.titleLabel.Text = "Name: ";
                this.levelCountLabel.Text = "Level Count: ";
                this.loadButton.Enabled = false;
            }
        }
    }
}
