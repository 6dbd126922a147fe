/*
 * Tests that write temporary pack and save files, then drive the pack reader, the selection
 * dialog, the program's entry point and the main window. Window tests hook Application.Idle to act
 * once a message loop is running, then unhook before asserting.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Vexed;
using Vexed.Lib;
using Xunit;

// The tests change the working folder and the environment.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class VexedTests
{
    /// <summary>
    /// Each call makes a new folder under the system temp path, named by a GUID so cases never
    /// share files; nothing deletes it.
    /// </summary>
    private static string TempFolder()
    {
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
        Directory.CreateDirectory(dir);
        return dir;
    }

    [Fact]
    public void DialogListsPacksAndShowsTheSelectedOne()
    {
        string dir = TempFolder();
        File.WriteAllText(Path.Combine(dir, "a.ini"), "Name=Pack A\nAuthor=Ann\nURL=http://a\nLevel=1\nLevel=2\n");
        File.WriteAllText(Path.Combine(dir, "b.ini"), "Name=Pack B\nLevel=1\n");
        File.WriteAllText(Path.Combine(dir, "stray.ini"), "[Settings]\nSound=on\n");
        // The dialog is built only after the working folder is set, since the test expects its
        // list from this folder. stray.ini, with no name or level, is expected to be left out.
        Directory.SetCurrentDirectory(dir);
        using (LevelPackSelect dialog = new LevelPackSelect())
        {
            ListBox list = (ListBox)dialog.Controls["fileselectListBox"];
            // Sorted first, so the test does not depend on the order the dialog lists files.
            Assert.Equal(new[] { "a - Pack A", "b - Pack B" }, list.Items.Cast<string>().OrderBy(s => s));
            // Load is expected to stay disabled until an entry is selected.
            Assert.False(dialog.Controls["loadButton"].Enabled);
            list.SelectedIndex = list.Items.IndexOf("a - Pack A");
            Assert.Equal("File: a.ini", dialog.Controls["filenameLabel"].Text);
            Assert.Equal("Author: Ann", dialog.Controls["authorLabel"].Text);
            Assert.Equal("URL: http://a", dialog.Controls["urlLabel"].Text);
            Assert.Equal("Name: Pack A", dialog.Controls["titleLabel"].Text);
            Assert.Equal("Level Count: 2", dialog.Controls["levelCountLabel"].Text);
            Assert.True(dialog.Controls["loadButton"].Enabled);
            Assert.Equal("a.ini", dialog.filename);
        }
    }

    [Fact]
    public void LevelPackReadsKeysInAnyCaseAndSkipsOtherLines()
    {
        string file = Path.Combine(TempFolder(), "p.ini");
        // "[Pack]" and the blank line have no '=' and are skipped, and Colour is an unknown key.
        // "level=x = 1" splits at its first '=', giving "x = 1".
        File.WriteAllText(file, "[Pack]\n\nNAME=P\nauthor=Al\nUrl=u\nColour=red\nlevel=x = 1\nLevel=y\n");
        LevelPack lp = new LevelPack();
        lp.LoadFile(file);
        Assert.True(lp.fileLoaded);
        Assert.Equal(new[] { "P", "Al", "u" }, new[] { lp.name, lp.author, lp.url });
        Assert.Equal(new[] { "x = 1", "y" }, lp.levels);

        File.WriteAllText(file, "Name=No levels\n");
        lp = new LevelPack();
        lp.LoadFile(file);
        Assert.False(lp.fileLoaded);

        lp = new LevelPack();
        // The read throws on the missing path, the catch runs, and fileLoaded stays false.
        lp.LoadFile(file + ".missing");
        Assert.False(lp.fileLoaded);
    }

    [Theory]
    [InlineData(null, typeof(VexedUI))]
    [InlineData("one\ntwo\nDefault\n", typeof(VexedUI))]
    [InlineData("one\ntwo\nSmall\n", typeof(VexedUISmall))]
    public void StartOpensTheWindowTheSaveFileNames(string save, Type window)
    {
        // Each case gets its own empty config folder through XDG_CONFIG_HOME. In the null case no
        // save file exists, and the default window is expected. The other two cases differ only in
        // their third line.
        string config = TempFolder();
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", config);
        if (save != null)
        {
            Directory.CreateDirectory(Path.Combine(config, "Vexed"));
            File.WriteAllText(Path.Combine(config, "Vexed", "vexed.sav"), save);
        }
        Type opened = null;
        // Runs once the entry point's message loop is idle. It records the type of the first open
        // form and closes it, which the test relies on to end the run so Invoke returns.
        EventHandler idle = (s, e) =>
        {
            if (Application.OpenForms.Count > 0)
            {
                opened = Application.OpenForms[0].GetType();
                Application.OpenForms[0].Close();
            }
        };
        Application.Idle += idle;
        // Calls the program's static entry point directly, passing no arguments.
        typeof(LevelPackSelect).Assembly.EntryPoint.Invoke(null, null);
        Application.Idle -= idle;
        Assert.Equal(window, opened);
    }

    [Fact]
    public void WindowLoadsThePackChosenInTheDialog()
    {
        // The test output folder becomes the working folder, so the dialog is expected to list the
        // Starter pack from there.
        Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        using (VexedUI ui = new VexedUI())
        {
            EventHandler idle = (s, e) =>
            {
                // Idle fires while the dialog's modal loop runs. Selecting Starter, clicking Load
                // and closing are expected to end ShowDialog with OK, so the window loads the
                // pack.
                LevelPackSelect dialog = Application.OpenForms.OfType<LevelPackSelect>().FirstOrDefault();
                if (dialog != null)
                {
                    ListBox list = (ListBox)dialog.Controls["fileselectListBox"];
                    list.SelectedIndex = list.Items.IndexOf("Starter - Starter Pack");
                    ((Button)dialog.Controls["loadButton"]).PerformClick();
                    dialog.Close();
                }
            };
            Application.Idle += idle;
            ui.MainMenuStrip.Items["loadLevelPackMenuItem"].PerformClick();
            // Unhooked so the handler cannot act on dialogs in later tests.
            Application.Idle -= idle;
            Assert.Equal("Vexed - Starter Pack", ui.Text);
            Assert.Equal("Author: Vexed developers    Level Count: 3", ui.Controls["packLabel"].Text);
        }
    }
}
