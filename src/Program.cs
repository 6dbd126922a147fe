/*
 * Launches the game, picking the full or the small UI form from the third line of the user's saved
 * vexed.sav file.
 */
namespace Vexed {
    using System;
    using System.IO;
    using System.Windows.Forms;

    internal static class Program {

        [STAThread]
        private static void Main() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            string UIType;
            try {
                TextReader reader = new StreamReader(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Vexed\vexed.sav");
                reader.ReadLine();
                reader.ReadLine();
                UIType = reader.ReadLine();
                reader.Close();
            } catch {
                UIType = "Default";
            }


            // Any other value, including null from a file under three lines, starts the small UI.
            if (UIType == "Default") {
                Application.Run(new VexedUI());
            } else {
                Application.Run(new VexedUISmall());
            }
        }
    }
}
