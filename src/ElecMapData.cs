using System.Drawing;
using System.Windows.Forms;

namespace OblaTro
{
    // PLACEHOLDER: to be written (issue 5)
    static class ElecMapData
    {
        public static string[] LabelName = new string[7000];
        public static void DrawMap(Panel panel, string[] names, Color[] colors, bool showNames, double[] impedance, double[] offset, double[] rms) { }
    }
}
