using System;
using System.Windows.Forms;

namespace OblaTro
{
    /// <summary>
    /// microSD card recording form: shows the two figures the card query returned and starts a card
    /// recording with the file name, subject and comments given, keeping the stream going in dual mode.
    /// </summary>
    partial class uSDForm : Form
    {
        CogDeviceConfig devCfg;

        public uSDForm(CogDeviceConfig cfg, int[] diskInfo)
        {
            InitializeComponent();

            devCfg = cfg;
            textBoxDisk1.Text = diskInfo[0].ToString();
            textBoxDisk2.Text = diskInfo[1].ToString();
        }

        private void startButton_Click(object sender, EventArgs e)
        {
            // StartSDCard reports success or failure itself, and ends the program when not in dual mode.
            if (devCfg.StartSDCard(textBoxFileName.Text, textBoxSubject.Text, textBoxComments.Text, checkBoxDual.Checked))
            {
                Close();
            }
        }
    }
}
