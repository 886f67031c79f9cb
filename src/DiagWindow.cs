using System.Windows.Forms;

namespace OblaTro.Main_GUI
{
    // PLACEHOLDER: to be written (issue 5)
    public partial class DiagWindow : Form
    {
        public ListView diagListView = new ListView();
        public NumericUpDown lpfValue = new NumericUpDown();
        public CheckBox dcCheck = new CheckBox();
        public NumericUpDown peakMinValue = new NumericUpDown();
        public NumericUpDown peakMaxValue = new NumericUpDown();
    }
}
