using System.Windows.Forms;

namespace OblaTro
{
    // PLACEHOLDER: to be written (issue 4)
    partial class CogConfigForm : Form
    {
        public bool RestartConf;
        public CogConfigForm(CogDeviceConfig cfg) { }
        public void FillConfigForm(CogDeviceConfig cfg, uint[] names, uint[] mask, int numEXT, bool acc, uint gain, uint inputMode, uint sampleRate,
            uint hiRes, uint impMode, uint maxChannelLimit, bool legacy, bool datamode, bool imp, bool AIMGENTwo) { }
    }
}
