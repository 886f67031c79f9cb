using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace OblaTro
{
    /// <summary>
    /// Names of the position and label codes a device reports for its channels, and the head map
    /// of the EEG channels shown on the Channels tab and in the large impedance window.
    /// </summary>
    static class ElecMapData
    {
        /// <summary>
        /// One EEG position: its code, its 10-20/10-10 name and where it sits on the head map.
        /// </summary>
        private struct Electrode
        {
            public uint Code;
            public string Name;
            public float X;
            public float Y;

            public Electrode(uint code, string name, float x, float y)
            {
                Code = code;
                Name = name;
                X = x;
                Y = y;
            }
        }

        /// <summary>
        /// The EEG position codes (below 2000). Codes 1 to 19 are the 10-20 positions, then Fpz and
        /// Oz, the rest of the 10-10 positions row by row, the lower ring, and the ears. X runs
        /// from left to right and Y from back to front, seen from above with the nose up; the
        /// circle through Fpz, T8, Oz and T7 has radius 1, and the distance from Cz is the angle
        /// from Cz over 90 degrees, so the lower ring (F9, T9, Nz, Iz...) lies outside it.
        /// </summary>
        private static readonly Electrode[] electrodes = new Electrode[]
        {
            new Electrode(1, "Fp1", -0.31f, 0.95f),
            new Electrode(2, "Fp2", 0.31f, 0.95f),
            new Electrode(3, "F7", -0.81f, 0.59f),
            new Electrode(4, "F3", -0.41f, 0.60f),
            new Electrode(5, "Fz", 0.00f, 0.60f),
            new Electrode(6, "F4", 0.41f, 0.60f),
            new Electrode(7, "F8", 0.81f, 0.59f),
            new Electrode(8, "T7", -1.00f, 0.00f),
            new Electrode(9, "C3", -0.50f, 0.00f),
            new Electrode(10, "Cz", 0.00f, 0.00f),
            new Electrode(11, "C4", 0.50f, 0.00f),
            new Electrode(12, "T8", 1.00f, 0.00f),
            new Electrode(13, "P7", -0.81f, -0.59f),
            new Electrode(14, "P3", -0.41f, -0.60f),
            new Electrode(15, "Pz", 0.00f, -0.60f),
            new Electrode(16, "P4", 0.41f, -0.60f),
            new Electrode(17, "P8", 0.81f, -0.59f),
            new Electrode(18, "O1", -0.31f, -0.95f),
            new Electrode(19, "O2", 0.31f, -0.95f),
            new Electrode(20, "Fpz", 0.00f, 1.00f),
            new Electrode(21, "Oz", 0.00f, -1.00f),
            new Electrode(22, "AF7", -0.59f, 0.81f),
            new Electrode(23, "AF3", -0.30f, 0.80f),
            new Electrode(24, "AFz", 0.00f, 0.80f),
            new Electrode(25, "AF4", 0.30f, 0.80f),
            new Electrode(26, "AF8", 0.59f, 0.81f),
            new Electrode(27, "F5", -0.61f, 0.59f),
            new Electrode(28, "F1", -0.20f, 0.60f),
            new Electrode(29, "F2", 0.20f, 0.60f),
            new Electrode(30, "F6", 0.61f, 0.59f),
            new Electrode(31, "FT7", -0.95f, 0.31f),
            new Electrode(32, "FC5", -0.71f, 0.35f),
            new Electrode(33, "FC3", -0.48f, 0.38f),
            new Electrode(34, "FC1", -0.24f, 0.39f),
            new Electrode(35, "FCz", 0.00f, 0.40f),
            new Electrode(36, "FC2", 0.24f, 0.39f),
            new Electrode(37, "FC4", 0.48f, 0.38f),
            new Electrode(38, "FC6", 0.71f, 0.35f),
            new Electrode(39, "FT8", 0.95f, 0.31f),
            new Electrode(40, "C5", -0.75f, 0.00f),
            new Electrode(41, "C1", -0.25f, 0.00f),
            new Electrode(42, "C2", 0.25f, 0.00f),
            new Electrode(43, "C6", 0.75f, 0.00f),
            new Electrode(44, "TP7", -0.95f, -0.31f),
            new Electrode(45, "CP5", -0.71f, -0.35f),
            new Electrode(46, "CP3", -0.48f, -0.38f),
            new Electrode(47, "CP1", -0.24f, -0.39f),
            new Electrode(48, "CPz", 0.00f, -0.40f),
            new Electrode(49, "CP2", 0.24f, -0.39f),
            new Electrode(50, "CP4", 0.48f, -0.38f),
            new Electrode(51, "CP6", 0.71f, -0.35f),
            new Electrode(52, "TP8", 0.95f, -0.31f),
            new Electrode(53, "P5", -0.61f, -0.59f),
            new Electrode(54, "P1", -0.20f, -0.60f),
            new Electrode(55, "P2", 0.20f, -0.60f),
            new Electrode(56, "P6", 0.61f, -0.59f),
            new Electrode(57, "PO7", -0.59f, -0.81f),
            new Electrode(58, "PO3", -0.30f, -0.80f),
            new Electrode(59, "POz", 0.00f, -0.80f),
            new Electrode(60, "PO4", 0.30f, -0.80f),
            new Electrode(61, "PO8", 0.59f, -0.81f),
            new Electrode(62, "F9", -0.97f, 0.71f),
            new Electrode(63, "F10", 0.97f, 0.71f),
            new Electrode(64, "FT9", -1.14f, 0.37f),
            new Electrode(65, "FT10", 1.14f, 0.37f),
            new Electrode(66, "T9", -1.20f, 0.00f),
            new Electrode(67, "T10", 1.20f, 0.00f),
            new Electrode(68, "TP9", -1.14f, -0.37f),
            new Electrode(69, "TP10", 1.14f, -0.37f),
            new Electrode(70, "P9", -0.97f, -0.71f),
            new Electrode(71, "P10", 0.97f, -0.71f),
            new Electrode(72, "PO9", -0.71f, -0.97f),
            new Electrode(73, "PO10", 0.71f, -0.97f),
            new Electrode(74, "Nz", 0.00f, 1.20f),
            new Electrode(75, "Iz", 0.00f, -1.20f),
            new Electrode(76, "A1", -1.30f, 0.00f),
            new Electrode(77, "A2", 1.30f, 0.00f)
        };

        /// <summary>
        /// Name of each position or label code. EEG codes come from the table above; the AIM
        /// codes name the signals the code gives units to (ExG in uV, respiration and GSR in
        /// ohms, PPG in ADU, SpO2 in %, heart rate in BPM, temperature in C, AUX in uV).
        /// Codes not named here are null.
        /// </summary>
        public static string[] LabelName = new string[7000];

        static ElecMapData()
        {
            foreach (Electrode e in electrodes)
            {
                LabelName[e.Code] = e.Name;
            }
            LabelName[2001] = "ExG1";
            LabelName[2002] = "ExG2";
            LabelName[2003] = "ExG3";
            LabelName[2004] = "ExG4";
            LabelName[2901] = "ExG5";
            LabelName[3001] = "Resp";
            LabelName[3101] = "GSR";
            LabelName[4001] = "PPG";
            LabelName[4101] = "SpO2";
            LabelName[4201] = "HR";
            LabelName[5001] = "Temp";
            LabelName[6001] = "AUX1";
            LabelName[6002] = "AUX2";
        }

        /// <summary>
        /// Draws the head and, at its place, every channel whose name is an EEG position, filled
        /// with its colour from the channel list. Where the colour is not light grey (impedance
        /// check on) the impedance is written in kOhm under the name; text on dark fills is white.
        /// showNames chooses whether the names are written. Offset and RMS are not drawn. The map
        /// is drawn into a bitmap that becomes the panel's background, so the panel repaints
        /// without flicker.
        /// </summary>
        public static void DrawMap(Panel panel, string[] names, Color[] colors, bool showNames, double[] impedance, double[] offset, double[] rms)
        {
            int width = panel.ClientSize.Width;
            int height = panel.ClientSize.Height;
            if (width < 1 || height < 1)
            {
                return;
            }

            Bitmap map = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(map))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.Clear(Color.White);

                // Radius 1 in the table is r pixels; the ears at 1.3 and a margin still fit.
                float cx = width / 2f;
                float cy = height / 2f;
                float r = Math.Min(width, height) / 2f / 1.42f;
                float d = 0.24f * r;

                g.DrawEllipse(Pens.Black, cx - r, cy - r, 2 * r, 2 * r);
                g.DrawLines(Pens.Black, new PointF[] { new PointF(cx - 0.12f * r, cy - 0.99f * r), new PointF(cx, cy - 1.12f * r), new PointF(cx + 0.12f * r, cy - 0.99f * r) });
                g.DrawArc(Pens.Black, cx - 1.07f * r, cy - 0.18f * r, 0.14f * r, 0.36f * r, 90, 180);
                g.DrawArc(Pens.Black, cx + 0.93f * r, cy - 0.18f * r, 0.14f * r, 0.36f * r, 270, 180);

                StringFormat centred = new StringFormat();
                centred.Alignment = StringAlignment.Center;
                centred.LineAlignment = StringAlignment.Center;
                using (Font font = new Font(FontFamily.GenericSansSerif, 0.085f * r, GraphicsUnit.Pixel))
                {
                    for (int ch = 0; ch < names.Length && ch < colors.Length; ch++)
                    {
                        int e = Array.FindIndex(electrodes, el => el.Name == names[ch]);
                        if (e < 0)
                        {
                            continue;
                        }
                        float x = cx + electrodes[e].X * r;
                        float y = cy - electrodes[e].Y * r;
                        using (SolidBrush fill = new SolidBrush(colors[ch]))
                        {
                            g.FillEllipse(fill, x - d / 2, y - d / 2, d, d);
                        }
                        g.DrawEllipse(Pens.Black, x - d / 2, y - d / 2, d, d);

                        string text = showNames ? names[ch] : "";
                        if (colors[ch] != Color.LightGray && ch < impedance.Length)
                        {
                            text = text + "\n" + (int)(impedance[ch] / 1000) + "k";
                        }
                        Brush ink = colors[ch].GetBrightness() < 0.4f ? Brushes.White : Brushes.Black;
                        g.DrawString(text, font, ink, new RectangleF(x - d, y - d / 2, 2 * d, d), centred);
                    }
                }
            }

            Image old = panel.BackgroundImage;
            panel.BackgroundImageLayout = ImageLayout.None;
            panel.BackgroundImage = map;
            if (old != null)
            {
                old.Dispose();
            }
        }
    }
}
