using System.Windows.Forms;

namespace OblaTro.Main_GUI
{
    /// <summary>
    /// Tools > Channel Diagnostics. CogGUIHandler fills diagListView on every display tick, and
    /// reads the diagnostic low-pass, the DC removal and the peak-to-peak pass band from the
    /// controls below it.
    /// </summary>
    public partial class DiagWindow : Form
    {
        public DiagWindow()
        {
            InitializeComponent();
        }
    }
}
