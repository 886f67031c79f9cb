using System.Windows.Forms;

namespace OblaTro
{
    // PLACEHOLDER: to be written (issue 4)
    partial class uSDForm : Form
    {
        public uSDForm(CogDeviceConfig cfg, int[] diskInfo) { }
    }
}
