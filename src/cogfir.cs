namespace OblaTro
{
    /** Stores the data storage required for a biquad IIR filter or single value filter subtraction **/
    class CogFIR {

        protected double B0;
        protected double B1;
        protected double B2;
        protected double A1;
        protected double A2;
        protected readonly int A0 = 1;

        protected int Channels;

        private double[] xp1;
        private double[] xp2; //previous x values
        private double[] yp1;
        private double[] yp2; //previous y values

        private double[] hpf_comp; //composite value high pass filter cannot be done here

        /** initalize a multi channel biquad IIR filter **/

        public CogFIR(double b0, double b1, double b2, double a1, double a2, int chs) {
            B0 = b0;
            B1 = b1;
            B2 = b2;

            A1 = a1;
            A2 = a2;

            Channels = chs;
            xp1 = new double[Channels];
            xp2 = new double[Channels];
            yp1 = new double[Channels];
            yp2 = new double[Channels];
        }

        /** Set all coefficents to asked values **/
        public void UpdateCoefficents(double b0, double b1, double b2, double a1, double a2) {
            B0 = b0;
            B1 = b1;
            B2 = b2;

            A1 = a1;
            A2 = a2;
        }


        /** For a high pass filter We are computing a single pole subtraction filter, which has a constant sum of all the inputs for a 0hz signal
          * so we end up subtracting off the signal in time.  Same concept as the LPF but slightly different function **/

        public void SetHPFreq(double HPFreq, double SR) {
            // A cutoff of 0 turns the filter into a pass-through.
            if (HPFreq == 0)
            {
                B0 = 1;
                B1 = 0;
                B2 = 0;
                A1 = 0;
                A2 = 0;
                return;
            }
            double RC = 1.0 / SR;
            double LPFtime = 1.0 / (6.28 * HPFreq);//calclulate the LPF time of the LPF we want 

            // Single-pole high-pass: y = r·x - r·x₁ + r·y₁. At 2 Hz and 300 Hz, r ≈ 0.0796/0.0830
            // ≈ 0.96.
            double ratio = LPFtime / (LPFtime + RC);

            B0 = ratio;
            B1 = -ratio;
            B2 = 0;
            A1 = -ratio;
            A2 = 0;
        }

        public void SetLPFreq(double LPFreq, double SR) {

            double RC = 1.0 / SR;
            double LPFtime = 1.0 / (6.28 * LPFreq);//calclulate the LPF time of the LPF we want 

            // Single-pole low-pass. Because A1 is subtracted, y = r·x + (1-r)·y₁. At 1 Hz and 300
            // Hz, r ≈ 0.0033/0.1626 ≈ 0.0205.
            double ratio = (RC) / (LPFtime + RC);

            B0 = ratio;
            B1 = 0;
            B2 = 0;
            A1 = ratio - 1;
            A2 = 0;
        }


        /** This function updates the buffer of filtered values based on a new set of input values **/
        public void UpdateFilter(double[] xin, double[] yout) {

            
            // Only the first Channels entries are processed. xin and yout may be the same array,
            // since each entry is read before it is written.
            for (int i = 0; i < Channels; i++)
            {
                double cx = xin[i];
                // Once seeded, a fixed per-channel baseline is removed before filtering.
                if (hpf_comp != null) {
                    cx -= hpf_comp[i];
                }
                //IIR math equations
                yout[i] = B0 * cx +
                      B1 * xp1[i] +
                      B2 * xp2[i] -
                      A1 * yp1[i] -
                      A2 * yp2[i];

                xp2[i] = xp1[i];
                xp1[i] = cx;

                yp2[i] = yp1[i];
                yp1[i] = yout[i];
            }
        }

	/** set what HPF to run. Initial value is effectively calibrated **/
	public void seedHPFState(double[] xin_inital) {
		hpf_comp = new double[Channels];
		for (int i=0; i < Channels; i++) {
			hpf_comp[i] = xin_inital[i];
		}

	}

    }


}
