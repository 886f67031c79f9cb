/*
 * Holds a recording configuration: the EEG channel count, the sample rate, and whether
 * accelerometer and external channels are on. It is built either from values or from a text file
 * whose first line must match a fixed header. IsValid is the only sign of a rejected file, and
 * EEGNames is filled only by the file constructor.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace OblaTro
{
    class CogConf
    {
        public String[] EEGNames;
        public int ChannelsEEG;
        public double SampleRate;
        public bool Acc, Ext, IsValid;


        public CogConf(int chsEEG, Boolean acc, Boolean ext, double sr)
        {
            ChannelsEEG = chsEEG;
            Acc = acc;
            Ext = ext;
            SampleRate = sr;
            IsValid = true;
        }

        public CogConf(String fname)
        {
            StreamReader reader = new StreamReader(fname);

            IsValid = false;
            // On a wrong header the constructor returns with IsValid false and every other field
            // at its default.
            if (reader.ReadLine() != "Obvodor System Configuration")
            {
                reader.Close();
                return;
            }

            // The line order after the header is fixed: channel count, sample rate, the Acc line,
            // the Ext line, then one EEG name per channel.
            ChannelsEEG = Convert.ToInt32(reader.ReadLine());
            SampleRate = Convert.ToDouble(reader.ReadLine());

            // Only the exact text "Acc Yes" turns this on; any other line, including null at end
            // of file, means off.
            if (reader.ReadLine() == "Acc Yes")
                Acc = true;
            else
                Acc = false;

            if (reader.ReadLine() == "Ext Yes")
                Ext = true;
            else
                Ext = false;

            EEGNames = new String[ChannelsEEG];

            for (int i = 0; i < ChannelsEEG; i++)
            {
                EEGNames[i] = reader.ReadLine();
            }

            IsValid = true;
            reader.Close();
        }

    }
}
