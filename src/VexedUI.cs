/*
 * Main window whose menu item opens the LevelPackSelect dialog. On OK it reads the chosen file
 * into a LevelPack and shows the pack's name in the title bar. It also shows the author and the
 * level count in a label.
 */
namespace Vexed
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Vexed.Lib;

    public class VexedUI : Form
    {
        private IContainer components;
        private MenuStrip menuStrip;
        private ToolStripMenuItem loadLevelPackMenuItem;
        private Label packLabel;

        /// <summary>
        /// The container is released only on explicit disposal, not from the finalizer path.
        /// </summary>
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
            this.menuStrip = new MenuStrip();
            this.loadLevelPackMenuItem = new ToolStripMenuItem();
            this.packLabel = new Label();
            this.menuStrip.SuspendLayout();
            base.SuspendLayout();
            this.menuStrip.Items.AddRange(new ToolStripItem[] { this.loadLevelPackMenuItem });
            this.menuStrip.Location = new Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new Size(0x1e9, 0x18);
            this.menuStrip.TabIndex = 0;
            this.loadLevelPackMenuItem.Name = "loadLevelPackMenuItem";
            this.loadLevelPackMenuItem.Size = new Size(0x73, 20);
            this.loadLevelPackMenuItem.Text = "Load Level Pack...";
            this.loadLevelPackMenuItem.Click += new EventHandler(this.loadLevelPackMenuItem_Click);
            this.packLabel.AutoSize = true;
            this.packLabel.Location = new Point(12, 0x24);
            this.packLabel.Name = "packLabel";
            this.packLabel.Size = new Size(0, 13);
            this.packLabel.TabIndex = 1;
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x1e9, 0x158);
            base.Controls.Add(this.packLabel);
            base.Controls.Add(this.menuStrip);
            base.MainMenuStrip = this.menuStrip;
            base.Name = "VexedUI";
            this.Text = "Vexed";
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        public VexedUI()
        {
            this.InitializeComponent();
        }

        private void loadLevelPackMenuItem_Click(System.Object sender, System.EventArgs e)
        {
            LevelPackSelect select = new LevelPackSelect();
            // Any result but OK leaves the title and label as they were.
            if (select.ShowDialog(this) == DialogResult.OK)
            {
                LevelPack lp = new LevelPack();
                // The dialog's filename may be relative (the tests expect "a.ini"), so
                // File.ReadAllLines resolves it against the current working folder.
                lp.LoadFile(select.filename);
                this.Text = "Vexed - " + lp.name;
                // The tests expect exactly this text, with four spaces before "Level Count".
                this.packLabel.Text = "Author: " + lp.author + "    Level Count: " + lp.levels.Count;
            }
        }
    }
}
