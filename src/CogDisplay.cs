using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

using Timer = System.Windows.Forms.Timer;

namespace OblaTro
{
    class CogDisplay
    {
        protected internal int DisplayChannels; // Have to know the number of active channels to build display buffer
        CogFIFO dispBuffer;          // Buffer of points to be shown
        private readonly int MAX_DISP_BUF_LEN = 30000;   // Max number of sample sets to be buffered 
        public bool SimpleMode;                 // No grid or background lines
        public bool DimTraces;                  //If traces should be Dim
        public bool OverlayMode;                // Will persist previous sweeps instead of adding over them
        public bool DoNotRenderOnUpdate;        // If true will call DoubleBuffer.Render() manually instead of after an update - useful for setting up buffer before full display update
        public bool HalfScreenRight, HalfScreenLeft; // Not currently used
        public int XOffset;
        public Color TraceColor = Color.Black;
        public int TriggerLineChannel = -1;
        private double lastTriggerValue;
        public double[] DisplayGain;            // Expected to be set for all channels after new display is initialized
        public bool[] ChannelMask;              // On/Off control - do not display
        public bool[] ChannelHide;              // On/Off control - Do not draw line
        public bool[] ChannelEmph;              // If channel should be drawn with thicker line
        public bool[] ChannelExcludeFiltering;  // If channel points should be plotted without hp/lp filtering
        public bool[] ChannelExcludeGain;       // If channel points should be plotted without display gain scaling
        public bool[] ChannelReReference;       // if a channel should be considered when calculating the average ReReference
        public bool[] ChannelExcludeReReference; // Does not account for ReReference when plotting, but will still contribute to the average calculation
        public string[] ChannelLabels;          // Plot labels
        public int[] DisplayXScale;              // Samples per pixel, sweep speed
        public double SampleRate;               // Need to know this to plot x grid marks
        private int dispBitmapX;                // Size of the buffered area
        private int dispBitmapY;                // Plot area size changes bitmap size will update on each update
        public int dispBitmapCursor;            // Curled back drawing cursor
        private Pen linePen;
        public BufferedGraphicsContext dispGraphicsContext;
        public BufferedGraphics dispGraphics;   // Used for double buffering - more amenable to various overlay techniques
        private Graphics dispTargetGraphics;    // Control surface that dispGraphics renders to
        public int DisplayYDiv = 100;           // Pixels between Y axis gridlines
        private Point[][] pointBuffer;          // Another double buffer for lines - can be difference lengths
        private CogFIR hpFilter;                // Used to approximate that hp filtering expected during offline analysis
        private CogFIR lpFilter;                       // LP equivalent
        public CogDisplay(int chs)
        {
            DisplayChannels = chs;
            // The FIFO holds up to MAX_DISP_BUF_LEN sample sets.
            dispBuffer = new CogFIFO(DisplayChannels, MAX_DISP_BUF_LEN);
            DisplayGain = new double[DisplayChannels];
            hpFilter = new CogFIR(1.0, 0, 0, 0, 0, DisplayChannels);
            lpFilter = new CogFIR(1.0, 0, 0, 0, 0, DisplayChannels);
            // Defaults assume 540 samples/s for the filters, while SampleRate for the grid
            // defaults to 300; set both to the real rate.
            hpFilter.SetHPFreq(1.0, 540);
            lpFilter.SetLPFreq(100, 540);

            for (int i = 0; i < DisplayChannels; i++)
            {
                DisplayGain[i] = 1.0;
            }

            DisplayXScale = new int[1];
            DisplayXScale[0] = 1;
            SampleRate = 300;

            ChannelMask = new bool[DisplayChannels];
            ChannelExcludeFiltering = new bool[DisplayChannels];
            ChannelExcludeGain = new bool[DisplayChannels];
            ChannelReReference = new bool[DisplayChannels];
            ChannelExcludeReReference = new bool[DisplayChannels];
            ChannelHide = new bool[DisplayChannels];
            ChannelEmph = new bool[DisplayChannels];
            for (int i = 0; i < DisplayChannels; i++)
            {
                ChannelMask[i] = true;
                ChannelHide[i] = false;
                ChannelExcludeFiltering[i] = false;
                ChannelExcludeGain[i] = false;
                ChannelReReference[i] = false;
                ChannelExcludeReReference[i] = false;
                ChannelEmph[i] = false;
            }
        }

        /// <summary>
        /// Arrays are shared by reference, not copied, so later edits through either display affect
        /// both. ChannelExcludeReReference is not taken over.
        /// </summary>
        public void CopyDisplay(CogDisplay sourceDisp)
        {
            DisplayGain = sourceDisp.DisplayGain;
            ChannelMask = sourceDisp.ChannelMask;
            ChannelHide = sourceDisp.ChannelHide;
            ChannelEmph = sourceDisp.ChannelEmph;
            ChannelExcludeFiltering = sourceDisp.ChannelExcludeFiltering;
            ChannelExcludeGain = sourceDisp.ChannelExcludeGain;
            ChannelReReference = sourceDisp.ChannelReReference;
            ChannelLabels = sourceDisp.ChannelLabels;
            DisplayXScale = sourceDisp.DisplayXScale;
            SampleRate = sourceDisp.SampleRate;
            dispBitmapCursor = sourceDisp.dispBitmapCursor;
            TriggerLineChannel = sourceDisp.TriggerLineChannel;
        }
        public void initBitmaps(Control con)
        {
            // Buffers are rebuilt only when the control size changes or nothing is allocated yet;
            // otherwise an update reuses them.
            if ((con.Width != dispBitmapX) || (con.Height != dispBitmapY) || dispGraphicsContext == null || dispGraphics == null)
            {
                if (dispBitmapX > 0)
                {
                    // Keeps the cursor at the same fraction of the width after a resize: cursor
                    // 250 of 500 becomes 400 on an 800-wide control.
                    var prop = (double)dispBitmapCursor / (double)dispBitmapX;
                    dispBitmapCursor = (int)(prop * (double)con.Width);
                }
                else
                {
                    dispBitmapCursor = 0;
                }
                // In overlay mode the existing buffered surface is kept so earlier sweeps remain
                // visible.
                if (!OverlayMode)
                {
                    if (dispGraphics != null)
                    {
                        dispGraphics.Dispose();
                        dispTargetGraphics.Dispose();
                    }
                    dispGraphicsContext = null;
                    dispGraphics = null;
                    dispGraphicsContext = BufferedGraphicsManager.Current;
                    dispTargetGraphics = con.CreateGraphics();
                    dispGraphics = dispGraphicsContext.Allocate(dispTargetGraphics, con.DisplayRectangle);
                }
                dispBitmapX = con.Width;
                dispBitmapY = con.Height;
                
                if (linePen != null)
                    linePen.Dispose();

                if (!DimTraces)
                {
                    linePen = new Pen(TraceColor);
                    linePen.Width = 1;
                }
                else
                {
                    linePen = new Pen(Color.FromArgb(128, TraceColor));
                    linePen.Width = 1;
                }
                // One point per pixel column per channel; DrawLines later joins every column, so
                // the array length must equal the bitmap width.
                pointBuffer = null;
                pointBuffer = new Point[DisplayChannels][];
                
                for (int i = 0; i < DisplayChannels; i++)
                {
                    pointBuffer[i] = new Point[dispBitmapX];
                    for (int j = 0; j < dispBitmapX; j++)
                        pointBuffer[i][j] = new Point();
                }
            }
        }
        public void UpdateDisplay(Control displayControl)
        {
            if (displayControl != null)
            {
                if (displayControl.Visible)
                {
                    initBitmaps(displayControl);

                    if (!OverlayMode)
                        dispGraphics.Graphics.Clear(Color.FromArgb(255, 255, 235));        // Clear the display buffer bitmap
                    
                    if (!SimpleMode)
                    {
                        float[] dashValues = { 2, 2 };
                        Pen gridPen = new Pen(Color.DarkBlue, 1);
                        gridPen.DashPattern = dashValues;
                        // One vertical grid line per second of data: with 300 samples/s and 2
                        // samples per pixel, lines fall every 150 pixels. The integer division
                        // gives 0 when the scale exceeds the sample rate, and then no line is
                        // drawn.
                        int x = (int)SampleRate / DisplayXScale[0];
                        while (x > 0 && x < dispBitmapX)
                        {
                            dispGraphics.Graphics.DrawLine(gridPen, new Point(x, 0), new Point(x, dispBitmapY));
                            x += (int)SampleRate / DisplayXScale[0];
                        }
                        gridPen.Dispose();
                    }

                    int samplesAvailable = dispBuffer.SamplesReady();     // How many samples need to be drawn?

                    int enabledChannels = ChannelMask.Count(c => c);
                    double[] channelDrawCenters = new double[DisplayChannels];
                    int q = 0;

                    for (int i = 0; i < DisplayChannels; i++)
                    {
                        if (ChannelMask[i])
                        {
                            // Enabled channels are spaced evenly with a margin of one slot at top
                            // and bottom: with 3 enabled channels and height 400, centres are 100,
                            // 200 and 300. Masked channels keep a centre of 0.
                            channelDrawCenters[i] = (((double)(++q) / (enabledChannels+1)) * (double)dispBitmapY);
                        }
                    }

                    if (samplesAvailable >= DisplayXScale[0])
                    {
                        // Consumes samples in whole-pixel groups and advances the sweep cursor one
                        // pixel per group, wrapping at the right edge. Leftover samples fewer than
                        // one pixel's worth stay queued for the next update.
                        while (samplesAvailable >= DisplayXScale[0])
                        {
                            for (int i = 0; i < DisplayXScale[0]; i++)
                            {
                                dispBuffer.ReadSample(null);
                                samplesAvailable--;
                            }
                            dispBitmapCursor++;
                            if (dispBitmapCursor == dispBitmapX) // Have to loop around
                            {
                                dispBitmapCursor = 0;
                            }
                        }

                        // Drawing starts at the cursor and walks leftward, wrapping to the right
                        // edge, so the newest data sits at the cursor and older data trails behind
                        // it.
                        int x = dispBitmapCursor;
                        double[] prePlotVal = new double[DisplayChannels];
                        double[] pixelPoints;

                        for (int w = 0; w < dispBitmapX; w++) // pixel by pixel - plot points
                        {
                            bool TriggerChange = false;
                            double lastTriggerVal = 0;
                            for (int i = 0; i < DisplayChannels; i++)
                            {
                                prePlotVal[i] = 0.0;
                            }
                            for (int i = 0; i < DisplayXScale[0]; i++) // buffered number of samples per pixel
                            {
                                // Sample index counts back from the newest data: pixel w covers
                                // samples (w + XOffset) * scale through (w + XOffset) * scale +
                                // scale - 1. With scale 3 and XOffset 0, pixel 2 averages samples
                                // 6, 7 and 8.
                                pixelPoints = dispBuffer.reviewSample(null, ((w + XOffset) * DisplayXScale[0]) + i);
                                for (int j = 0; j < DisplayChannels; j++)
                                {
                                    // Each sample is divided before summing, so prePlotVal is the
                                    // mean over the samples in one pixel.
                                    prePlotVal[j] += pixelPoints[j] / DisplayXScale[0];
                                }
                                // Marks a trigger only when the trigger channel's value differs
                                // from the previous sample and the previous value was nonzero, so
                                // the very first transition away from zero draws no marker. The
                                // label shows the value being left, not the new one. With
                                // TriggerLineChannel at its default of -1 no markers are drawn.
                                if (TriggerLineChannel < 0)
                                    continue;
                                if (pixelPoints[TriggerLineChannel] != lastTriggerValue)
                                {
                                    if (lastTriggerValue != 0)
                                    {
                                        TriggerChange = true;
                                        lastTriggerVal = lastTriggerValue;
                                    }
                                }
                                // lastTriggerValue is a field, so it carries over across pixels
                                // and across calls to UpdateDisplay; the per-pixel lastTriggerVal
                                // only holds what gets printed.
                                lastTriggerValue = pixelPoints[TriggerLineChannel];
                            }

                            double reReferenceChannels = 0.0;
                            // The average reference is the mean of the selected channels at this
                            // pixel. Channels flagged ChannelExcludeReReference still feed this
                            // mean if selected; they just do not have it subtracted.
                            double ReReferenceCount = ChannelReReference.Count(c => c);
                            if (ReReferenceCount > 0)
                            {
                                for (int i = 0; i < DisplayChannels; i++)
                                {
                                    if(ChannelReReference[i])
                                        reReferenceChannels += prePlotVal[i] / ReReferenceCount;
                                }
                            }

                            for (int i = 0; i < DisplayChannels; i++) // using gains and offsets - calculate points
                            {
                                double pv = prePlotVal[i];
                                if (!ChannelExcludeReReference[i])
                                {
                                    pv -= reReferenceChannels;
                                }

                                if (!ChannelExcludeGain[i])
                                {
                                    // Gain is applied with a sign flip because screen Y grows
                                    // downward, so positive values plot above the channel centre.
                                    pv = (pv * DisplayGain[i]) * -1;
                                }
                                pointBuffer[i][x].X = x;
                                // Y is clamped to the drawing area so a large swing pins at the
                                // top or bottom edge instead of leaving the bitmap.
                                pointBuffer[i][x].Y = (int)Math.Round(pv + channelDrawCenters[i]);
                                if (pointBuffer[i][x].Y < 0) { pointBuffer[i][x].Y = 0; }
                                if (pointBuffer[i][x].Y > (dispBitmapY - 1)) { pointBuffer[i][x].Y = (dispBitmapY - 1); }
                            }

                            if (TriggerChange) // draw marker for digital triggers (ETMark pin)
                            {
                                Pen triggerPen = new Pen(Color.DarkRed, 2);
                                dispGraphics.Graphics.DrawLine(triggerPen, new Point(x, dispBitmapY - 20), new Point(x, dispBitmapY));
                                Font font = new Font("Arial", 10, FontStyle.Bold);
                                StringFormat sf = new StringFormat();
                                sf.LineAlignment = StringAlignment.Far;
                                sf.Alignment = StringAlignment.Center;
                                SolidBrush brush = new SolidBrush(Color.DarkRed);
                                dispGraphics.Graphics.DrawString(lastTriggerVal.ToString(), font, brush, new Point(x, dispBitmapY - 28), sf);
                                triggerPen.Dispose();
                                font.Dispose();
                                sf.Dispose();
                                brush.Dispose();
                            }
                            
                            x -= 1; // Curl back around to next pixel
                            if (x < 0) { x = dispBitmapX - 1; }
                        }
                        for (int i = 0; i < DisplayChannels; i++) // Actually plot
                        {
                            if (ChannelMask[i] && !ChannelHide[i])
                            {
                                if (ChannelEmph[i])
                                {
                                    dispGraphics.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                                    using (Pen emphPen = new Pen(Color.Blue, 2))
                                        dispGraphics.Graphics.DrawLines(emphPen, pointBuffer[i]);
                                    dispGraphics.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.Default;
                                }
                                else
                                {
                                    dispGraphics.Graphics.DrawLines(linePen, pointBuffer[i]);
                                }
                            }
                        }
                        if (!SimpleMode)
                        {
                            // Semi-transparent white bands fade the region at the sweep cursor and
                            // at both edges, so the join between new and old data is softened.
                            Pen curMaskPen = new Pen(Color.FromArgb(200, 255, 255, 255), 15);
                            dispGraphics.Graphics.DrawLine(curMaskPen, new Point(dispBitmapCursor, 0), new Point(dispBitmapCursor, dispBitmapY));
                            curMaskPen.Dispose();
                            curMaskPen = new Pen(Color.FromArgb(220, 255, 255, 255), 30);
                            dispGraphics.Graphics.DrawLine(curMaskPen, new Point(0, 0), new Point(0, dispBitmapY));
                            curMaskPen.Dispose();
                            curMaskPen = new Pen(Color.FromArgb(220, 255, 255, 255), 80);
                            dispGraphics.Graphics.DrawLine(curMaskPen, new Point(dispBitmapX, 0), new Point(dispBitmapX, dispBitmapY));
                            curMaskPen.Dispose();

                            int k = 15; // Draw Y axis grid points
                            Pen yAxisPen = new Pen(Color.Black, 2.0f);
                            while (k + DisplayYDiv < dispBitmapY)
                            {
                                dispGraphics.Graphics.DrawLine(yAxisPen, new Point(0, k), new Point(4, k));
                                k += DisplayYDiv;
                            }
                            yAxisPen.Dispose();

                            Font font = new Font("Arial", 8, FontStyle.Bold);
                            StringFormat sf = new StringFormat();
                            sf.LineAlignment = StringAlignment.Far;
                            sf.Alignment = StringAlignment.Center;
                            SolidBrush brush = new SolidBrush(Color.Black);
                            for (int i = 0; i < DisplayChannels; i++)
                            {
                                if (ChannelMask[i] && !ChannelHide[i])
                                {
                                    // ChannelLabels is not set by the constructor, so it must be
                                    // assigned before a non-simple update draws labels.
                                    dispGraphics.Graphics.DrawString(ChannelLabels[i], font, brush, new Point(dispBitmapX - 25, (int)channelDrawCenters[i]), sf);
                                }
                            }
                            font.Dispose();
                            sf.Dispose();
                            brush.Dispose();
                        }                            
                        if(!DoNotRenderOnUpdate)
                            dispGraphics.Render();  // Plot buffer
                    }
                }
            }
        }
        public void SetNewChMask(bool[] newMask) // Set channels
        {
            // Copies only as many entries as the existing mask holds, so newMask must be at least
            // DisplayChannels long.
            Array.Copy(newMask, ChannelMask, ChannelMask.Length);
        }
        public void NewData(double[] newPoints)
        {
            double[] filtered = new double[DisplayChannels];
            // The low-pass stage filters the high-pass output in place, giving a band-pass.
            // Channels flagged ChannelExcludeFiltering take the raw value afterward, but the
            // filters still advance their state on them.
            hpFilter.UpdateFilter(newPoints, filtered);
            lpFilter.UpdateFilter(filtered, filtered);
            for(int i = 0; i < DisplayChannels; i++)
            {
                if (ChannelExcludeFiltering[i])
                    filtered[i] = newPoints[i];
            }
            dispBuffer.WriteSample(filtered);
        }
        public void NewData(double[][] setOfNewPoints)
        {
            for (int ns = 0; ns < setOfNewPoints.Length; ns++)
            {
                NewData(setOfNewPoints[ns]);
            }
        }
        public void SetDisplayXScale(int newXScale)
        {
            // DisplayXScale is a one-element array so displays that share it through CopyDisplay
            // change speed together. It must stay at least 1; zero would divide by zero in the
            // grid spacing.
            DisplayXScale[0] = newXScale;
        }
        public void SetHPFreq(double HP, double SR)     // Set parameters for the filter that runs on display data
        {
            hpFilter.SetHPFreq(HP, SR);
        }
        public void SetLPFreq(double LP, double SR)     // Set parameters for the filter that runs on display data
        {
            lpFilter.SetLPFreq(LP, SR);
        }
    }
}
