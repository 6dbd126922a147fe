/*
 * Same window, but this client size replaces the one InitializeComponent set.
 */
namespace Vexed
{
    using System.Drawing;

    public class VexedUISmall : VexedUI
    {
        public VexedUISmall()
        {
            base.ClientSize = new Size(0x140, 0xc8);
        }
    }
}
