using System.Windows.Forms;

namespace OblaTro.Main_GUI
{
    // PLACEHOLDER: to be written (issue 5)
    public partial class ImpedanceDisplayWindow : Form
    {
        public Panel GetDisplayPanel() { return null; }
    }
}
