using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using StandIn;
using Xunit;

// Tests that set STANDIN_AMPLIFIER share one process-wide setting, so none run in parallel.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace OblaTro.Tests
{
    /// <summary>
    /// Starts the stand-in amplifier on a free loopback port and points both transports at it
    /// through STANDIN_AMPLIFIER; Dispose stops it and clears the setting. The amplifier keeps its
    /// configuration between tests: a test that changes it calls Amplifier.Load first.
    /// </summary>
    public class AmplifierFixture : IDisposable
    {
        public const string Name = "Stand-in Amp";
        /// <summary>Indexes in CogGetDevList: Bluetooth names come first, then FTDI names.</summary>
        public const int Bluetooth = 0, Ftdi = 1;

        public readonly Amplifier Amplifier = new Amplifier(false);

        public AmplifierFixture()
        {
            Amplifier.Start(0);
            Environment.SetEnvironmentVariable("STANDIN_AMPLIFIER", Name + "@127.0.0.1:" + Amplifier.Port);
        }

        /// <summary>A new CogDAQ connected to the amplifier through the given transport.</summary>
        internal CogDAQ Connect(int device)
        {
            CogDAQ daq = new CogDAQ();
            Assert.Equal(new[] { Name, Name }, daq.CogGetDevList());
            Assert.True(daq.CogConnect(device));
            return daq;
        }

        /// <summary>
        /// Runs job with each form it shows (dialogs, message boxes) closed as soon as it is up;
        /// forms open before it are left. answer gets the form first, on the form's own thread as
        /// a click would. Gives the captions of the forms closed.
        /// </summary>
        internal static List<string> Unattended(Action job, Action<Form> answer = null)
        {
            List<string> captions = new List<string>();
            HashSet<Form> seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            EventHandler idle = (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !seen.Contains(f));
                if (form != null)
                {
                    seen.Add(form);
                    captions.Add(form.Text);
                    answer?.Invoke(form);
                    form.Close();
                }
            };
            Application.Idle += idle;
            try
            {
                job();
            }
            finally
            {
                Application.Idle -= idle;
            }
            return captions;
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("STANDIN_AMPLIFIER", null);
            Amplifier.Stop();
        }
    }
}
