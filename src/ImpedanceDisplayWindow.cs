using System.Windows.Forms;

namespace OblaTro.Main_GUI
{
    /// <summary>
    /// The large view of the Channels tab's head map. While it is visible the form hands its panel
    /// to the handler, which draws the map there; once it is closed the map goes back to the tab.
    /// </summary>
    public partial class ImpedanceDisplayWindow : Form
    {
        public ImpedanceDisplayWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The panel the head map is drawn into.
        /// </summary>
        public Panel GetDisplayPanel()
        {
            return displayPanel;
        }
    }
}
