/*
 * Talks to a CogDAQ over its byte stream to read and write a device's configuration block and to
 * start SD-card recording. Every exchange begins with enterConfigMode. It stops the keep-alive
 * reader thread, discards buffered bytes, sends a command byte and scans for a four-byte start
 * marker. After that, 32-bit words travel most significant byte first through readWord and
 * writeWord. ReadConfigSequenceInitDAQ downloads the block and shows a CogConfigForm, repeating
 * while the form asks for a restart. It then downloads once more and pushes that last download
 * into the CogDAQ through configAndInitCogDAQ. downloadConfig parses either a fixed-offset layout
 * or a layout whose offsets come from sizes in the block header, and fills the dl* fields that
 * every later step reads.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Linq;

namespace OblaTro
{
    /// <summary>
    /// Keeps the last downloaded configuration in its dl* and loc_vb_* fields. These are valid only
    /// after downloadConfig has run, and WriteConfig's new-format branch sizes its mask from the
    /// buffer sizes that download left behind.
    /// </summary>
    class CogDeviceConfig
    {
        //Constants
        private const byte READ_CONFIG_CMD_BYTE = 0x14;
        private const byte WRITE_CONFIG_CMD_BYTE = 0x13;

        private const uint CRC_DUMMY = 0x00;

        /// <summary>
        /// Word that ends a download loop in downloadConfig; StartSDCard also sends it as the last
        /// word of its parameter stream.
        /// </summary>
        private const uint DEVICE_DL_FINISHED = 1234567890;
        
        /// <summary>
        /// Last word of every write sequence in WriteConfig and WriteRemap, sent right after a zero
        /// word.
        /// </summary>
        private const uint DEVICE_DL_EEPROM = 1234567891;

        /// <summary>
        /// Upper bound on bytes enterConfigMode reads while hunting for CONFIG_START; after 256 *
        /// 1024 = 262144 reads without a match it reports failure.
        /// </summary>
        private const int MAX_BYTES_FLUSH = 256 * 1024; //ideally, configure from CogDAQ layer

        /// <summary>
        /// Number of bytes preFlush reads and discards before each command, 64 * 1024 = 65536.
        /// </summary>
        private const int MAX_BYTES_PREFLUSH = 64 * 1024; //ideally, configure from CogDAQ layer
        //Temp download variables        
        private uint[] deviceWordArray;
        /// <summary>
        /// Count of words stored by the last download, including the terminating DEVICE_DL_FINISHED
        /// word when it arrived.
        /// </summary>
        private int numDLWords;
        /// <summary>
        /// Capacity of deviceWordArray; a download stops after this many words even if the
        /// terminator never arrives.
        /// </summary>
        private const int MAX_DL_WORD = 100000;

        /// <summary>
        /// Polled by the keepAlive loop; clearing it lets the thread leave its read loop.
        /// </summary>
        private bool keepAliveOn;
        /// <summary>
        /// Started after the first download so incoming bytes keep being read and discarded while
        /// the form is open; enterConfigMode stops it before issuing a command.
        /// </summary>
        private Thread aliveThread;

        //IMPGEN 2 Variables
        public bool IMPGENTwo;
        /// <summary>
        /// Read from the new-format block by reinterpreting a word's bits as a float. IMPGENTwo is
        /// set only when this and ALPHA_PHASE are both non-zero and impedance mode is 1.
        /// </summary>
        public double ALPHA_MAG;
        public double ALPHA_PHASE;
        public bool AIMGENTwo;
        /// <summary>
        /// True when the block's auto-gain word equals 1, in which case the fixed gains come from
        /// device calibration values instead of the built-in table.
        /// </summary>
        public bool AIMGENTwo_AUTOGain;
        /// <summary>
        /// Set only from WriteConfig's aimTetherCheck argument; when true, configAndInitCogDAQ
        /// forces 13 extra channels after the EEG channels.
        /// </summary>
        public bool AIMGENTwo_tethered;
        /// <summary>
        /// One float per settings-array slot, read from word 5 * settings_arrays_size onward when
        /// auto gain is on, and indexed by channel label / 100.
        /// </summary>
        public double[] AIMGENTWO_Gain;
        /// <summary>
        /// Parallel to AIMGENTWO_FixedChannelLabels: entry k is the gain of the channel whose label
        /// sits at entry k, and configAndInitCogDAQ copies both in that order.
        /// </summary>
        public double[] AIMGENTWO_FixedGain;
        public uint[] AIMGENTWO_FixedChannelLabels;
        /// <summary>
        /// Number of valid entries in the two fixed-channel arrays; 13 with the built-in table,
        /// otherwise the count of matching enabled channels.
        /// </summary>
        public int AIMGENTWO_CHCount;

        /// <summary>
        /// Every byte read and written by this class goes through this object, and
        /// configAndInitCogDAQ writes its channel and gain settings into it.
        /// </summary>
        public CogDAQ confDAQ;

        //Config Block Definitions from firmware.
        private const int LOC_CONFIG_FORMAT = 7;
        //Config Block Format 2016
        private const int LOC_CUR_CHS = 40;
        /// <summary>
        /// Word indices used only when the block's format word is 0; the newer layout computes its
        /// indices at download time instead.
        /// </summary>
        private const int LOC_EXT_CHS = 12;
        private const int LOC_ACC_CHS = 13;
        private const int LOC_NUM_ADS = 10;
        private const int LOC_NUM_ADSCH = 11;
        private const int LOC_MAX_CONFIG_CHS = 4;
        /// <summary>
        /// The legacy block stores one mask word per ADS input from index 160 and one label word
        /// per input from index 240, so 80 inputs fit before the mask region reaches the labels.
        /// </summary>
        private const int LOC_CH_MASK_START = 160;
        private const int LOC_CH_NAME_START = 240;
        /// <summary>
        /// Read at this same fixed index in both layouts.
        /// </summary>
        private const int LOC_CH_COUNT_LIMIT = 6;
        private const int LOC_INPUT_MODE=14;
        private const int LOC_GAIN=15;
        private const int LOC_HIRES_MODE=16;
        private const int LOC_SAMPLE_RATE=17;
        private const int LOC_IMP_MODE=18;
        private const int LOC_DATA_MODE=20;
        private const int LOC_NRF_EN=21;

        //New Config Block Format 2018
        //Size Blocks per parameter set
        private const int ARRAY_NUM_CH_MASK = 11;
        //Parameter Index Table (locations to subsets of wsw)
        private const int ARRAY_NUM_ADS_MODE = 1;
        /// <summary>
        /// WriteConfig sends each setting as three words: array number, index within that array,
        /// value. Mode, gain, hi-res, sample rate and impedance mode share array 1 at indices 4 to
        /// 8. downloadConfig reads them back at settings_arrays_size plus the same index.
        /// </summary>
        private const int ARRAY_INDEX_ADS_MODE = 4;
        private const int ARRAY_NUM_ADS_GAIN = 1;
        private const int ARRAY_INDEX_ADS_GAIN = 5;
        private const int ARRAY_NUM_ADS_HIRES = 1;
        private const int ARRAY_INDEX_ADS_HIRES = 6;
        private const int ARRAY_NUM_ADS_SR = 1;
        private const int ARRAY_INDEX_ADS_SR = 7;
        private const int ARRAY_NUM_ADS_IMP = 1;
        private const int ARRAY_INDEX_ADS_IMP = 8;
        private const int ARRAY_NUM_EXT = 1;
        private const int ARRAY_INDEX_EXT = 2;
        private const int ARRAY_NUM_ACC = 1;
        private const int ARRAY_INDEX_ACC = 3;
        /// <summary>
        /// Data mode, trigger flag and startup impedance default share array 2 at indices 0, 1 and
        /// 2; downloadConfig reads them at 2 * settings_arrays_size plus those indices.
        /// </summary>
        private const int ARRAY_NUM_DATA_MODE = 2;
        private const int ARRAY_INDEX_DATA_MODE = 0;
        private const int ARRAY_NUM_NRFEN = 2;
        private const int ARRAY_INDEX_NRFEN = 1;
        private const int ARRAY_NUM_IMPDEFAULT=2;
        private const int ARRAY_INDEX_IMPDEFAULT=2;
        /// <summary>
        /// Array numbers WriteRemap puts in front of each remap and position entry, with the
        /// element's position in the input array as the index word.
        /// </summary>
        private const int ARRAY_NUM_REMAP = 10;
        private const int ARRAY_NUM_POS = 12;
        //Device parameters
        public int dlEEGChannels;
        bool dlExt;
        bool dlAcc;
        int dlNumEXT;
        /// <summary>
        /// Sizes of the EEG, EXT and ACC regions in the new-format mask and label arrays.
        /// WriteConfig places EXT right after EEG and ACC after both, using these sizes.
        /// </summary>
        int dlEEGBufferSize;
        int dlEXTBufferSize;
        int dlACCBufferSize;
        int dlNumADS;
        int dlNumADSChs;
        /// <summary>
        /// Read from LOC_CH_COUNT_LIMIT in either layout and handed to the form.
        /// </summary>
        uint dlMaxChannelLimit;
        uint[] dlChannelMask;
        uint[] dlChannelNames;
        uint dlInputMode;
        uint dlGain;
        uint dlHiResMode;
        uint dlSampleRate;
        uint dlImpMode;
        uint dlDataMode;
        uint dlNrfEn;
        uint dlImpedanceDefaultOn;
        /// <summary>
        /// Rate in Hz passed to CogInit: ADS_SAMPLE_RATES[dlSampleRate], halved when dlHiResMode is
        /// 0. For example, index 5 with hi-res off gives 1000 / 2 = 500.
        /// </summary>
        double effectiveSampleRate;

        /// <summary>
        /// Cleared when the block's format word is non-zero; WriteConfig uses it to choose which
        /// write sequence to send.
        /// </summary>
        public bool configLegacyMode = true;
        /// <summary>
        /// Copied to CogDAQ.legacyFormat; it is false only when the downloaded data mode is 0.
        /// </summary>
        public bool dataLegacyMode = true;

        
        /// <summary>
        /// Four-byte start marker enterConfigMode waits for after sending a command.
        /// </summary>
        byte[] CONFIG_START = new byte[] { 0xFF, 0xFF, 0xFF, 0xFF };
        /// <summary>
        /// Indexed directly by the downloaded sample-rate code, so codes 0 to 6 map to 32000 down
        /// to 500.
        /// </summary>
        private double[] ADS_SAMPLE_RATES = new double[] { 32000, 16000, 8000, 4000, 2000, 1000, 500 };
        /// <summary>
        /// Indexed by dlGain in configAndInitCogDAQ; code 0 maps to 6, code 1 to 1 and code 6 to
        /// 12.
        /// </summary>
        private int[] ADS_GAINS = new int[] { 6, 1, 2, 3, 4, 8, 12 };
        /// <summary>
        /// Size of the fixed AIM GEN 2 label and gain tables; also forced into NumEXT when
        /// tethered.
        /// </summary>
        int AIMTWO_TETHERED_CH = 13;
        /// <summary>
        /// Header word indices of the new-format block that hold the counts and sizes from which
        /// every loc_vb_* offset is computed.
        /// </summary>
        int LOC_SETTINGS_ARRAYS_COUNT = 1;
        int LOC_SETTINGS_ARRAYS_SIZE = 2;
        int LOC_CHANNELS_ARRAYS_COUNT = 3;
        int LOC_CHANNELS_ARRAYS_SIZE = 4;
        int settings_arrays_count;
        int settings_arrays_size;
        int channels_arrays_count;
        int channels_arrays_size;

        /// <summary>
        /// Word offsets into deviceWordArray for the new format, recomputed on every new-format
        /// download from settings_arrays_size and related header values.
        /// </summary>
        int loc_vb_num_ads;
        int loc_vb_num_adsch;
        int loc_vb_cur_chs;
        int loc_vb_eeg_buffer_size;
        int loc_vb_ext_chs;
        int loc_vb_ext_buffer_size;
        int loc_vb_acc_chs;
        int loc_vb_acc_buffer_size;

        
        int loc_vb_input_mode;
        int loc_vb_gain;
        int loc_vb_hires_mode;
        int loc_vb_sample_rate;
        int loc_vb_imp_mode;
        int loc_vb_data_mode;
        int loc_vb_nrf_en;
        int loc_vb_startup_imp_check;

        int loc_vb_ch_mask_start;
        int loc_vb_ch_name_start;

        int loc_vb_ALPHAMAG;
        int loc_vb_ALPHAPhase;

        //IMPGEN2 and AIMGEN2 Parameters
        int loc_vb_AIMGENTwo;
        int loc_vb_AIMGENTwo_AUTOGain;
        int loc_vb_AIMGENTwo_GainArray;
        int loc_vb_AIMGENTwo_LabelsArray;
        
        /// <summary>
        /// dlNumADS * dlNumADSChs; in the legacy layout it also sets how many mask and label words
        /// are copied.
        /// </summary>
        public int l_numADSInputs;
        /// <summary>
        /// Number of leading entries of dlChannelMask and dlChannelNames that configAndInitCogDAQ
        /// walks. The legacy layout uses every ADS input; the new layout counts non-zero labels
        /// below 2000.
        /// </summary>
        public int TotalEEGPositions;

        /// <summary>
        /// Only stores the CogDAQ; nothing is exchanged with the device until a public method is
        /// called.
        /// </summary>
        public CogDeviceConfig(CogDAQ daq)
        {
            this.confDAQ = daq;
        }

        /// <summary>
        /// Starts a command exchange and returns true once the last four bytes read match
        /// CONFIG_START, or false after MAX_BYTES_FLUSH bytes without a match. Every public device
        /// operation calls it before sending or receiving words.
        /// </summary>
        private bool enterConfigMode(byte cfg_cmd)
        {
            // The keep-alive thread also reads from the interface, so it is stopped before any
            // command. The pause gives its loop time to see the cleared flag before Abort is
            // called.
            if (keepAliveOn == true)
            {
                keepAliveOn = false;
                Thread.Sleep(250); //make sure we have finished
                aliveThread.Abort();
            }
            // Old bytes are discarded before the command so the marker search starts on a drained
            // stream.
            preFlush();
            confDAQ.DAQWriteByte(cfg_cmd);
            int count = MAX_BYTES_FLUSH;
            int read_count =0;
            // Starts as all zeros, so it cannot match the marker until four bytes have been read.
            byte[] tempBytes = new byte[this.CONFIG_START.Length];

            while (count > 0 && !tempBytes.SequenceEqual(this.CONFIG_START))
            {
                // read_count % 4 cycles through the four slots, overwriting the oldest byte.
                // Because every marker byte is 0xFF, four consecutive 0xFF bytes match whatever
                // slot the ring has reached.
                tempBytes[read_count++ % this.CONFIG_START.Length] = confDAQ.DAQReadByte();
                count--;
            }
            if (count > 0)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Runs the interactive configuration: download, show the form modally, and repeat both
        /// while the form asks for a restart. It then downloads a final time and configures the
        /// CogDAQ from that last download. Returns false only when the first enterConfigMode fails.
        /// </summary>
        public bool ReadConfigSequenceInitDAQ()
        {
            bool isConfigMode;

            isConfigMode = enterConfigMode(READ_CONFIG_CMD_BYTE);
            if (isConfigMode == true)
            {
                // Fills the dl* fields the form is populated from.
                downloadConfig();
                //re-establish keep-alive
                System.Threading.Thread.Sleep(500);
                // Restarts the background reader that drains the interface while the modal form is
                // open; the next enterConfigMode call stops it again.
                aliveThread = new Thread(new ThreadStart(this.keepAlive));
                aliveThread.Priority = ThreadPriority.AboveNormal;
                aliveThread.IsBackground = true;
                keepAliveOn = true;
                aliveThread.Start();

                
                //dlDataMode 0 is impedance, dlDataMode 1 is legacy
                bool legacy = false;
                bool datamode = false;
                bool imp = false;
                // Converts the downloaded words to form flags; any value other than exactly 1
                // counts as false.
                if (dlNrfEn == 1)
                {
                    legacy = true;
                }
                if (dlDataMode == 1)
                {
                    datamode = true;
                }
                if (dlImpedanceDefaultOn == 1)
                {
                    imp = true;
                }
                else
                {
                    imp = false;
                }

                CogConfigForm cf;
                cf = new CogConfigForm(this);
                cf.FillConfigForm(this, dlChannelNames, dlChannelMask, dlNumEXT, dlAcc, dlGain, dlInputMode, dlSampleRate, dlHiResMode,
                    dlImpMode, dlMaxChannelLimit, legacy, datamode, imp, this.AIMGENTwo);
                // ShowDialog blocks until the form closes; the form's RestartConf property then
                // decides whether the loop below runs.
                cf.ShowDialog();

                // Each restart re-enters config mode and downloads afresh, so the new form shows
                // what the device currently holds.
                while (cf.RestartConf == true)
                {
                    enterConfigMode(READ_CONFIG_CMD_BYTE);
                    downloadConfig();
                    legacy = (dlNrfEn == 1);
                    datamode = (dlDataMode == 1);
                    imp = (dlImpedanceDefaultOn == 1);
                
                    cf = new CogConfigForm(this);
                    cf.FillConfigForm(this, dlChannelNames, dlChannelMask, dlNumEXT, dlAcc, dlGain, dlInputMode, dlSampleRate, dlHiResMode,
                        dlImpMode, dlMaxChannelLimit, legacy, datamode, imp,this.AIMGENTwo);

                    cf.ShowDialog();
                }
                // A last download after the dialogs means configAndInitCogDAQ works from the
                // device's current block, not from values read before the form closed.
                enterConfigMode(READ_CONFIG_CMD_BYTE);
                downloadConfig();
                configAndInitCogDAQ();

                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Read config block over serial interface from already configured device and store the device parameters
        /// </summary>
        private void downloadConfig()
        {
            // A fresh zero-filled buffer is allocated on each call, so words past the new
            // download's end read as 0.
            deviceWordArray = new uint[MAX_DL_WORD];
            numDLWords = 0;

            uint temp = 0;
            // Reads big-endian words until DEVICE_DL_FINISHED arrives or the buffer is full; the
            // terminator itself is stored too.
            while (temp != CogDeviceConfig.DEVICE_DL_FINISHED && numDLWords < MAX_DL_WORD) //
            {
                temp = readWord();
                deviceWordArray[numDLWords++] = temp;
            }

            if (deviceWordArray[LOC_CONFIG_FORMAT] == 0) // Config Format field exists to differentiate legacy (2016) cfg block (0 = legacy, 1 = new block)
            {
                configLegacyMode = true;
                // Legacy layout: every value sits at a fixed LOC_* index.
                dlNumADS = (int)deviceWordArray[LOC_NUM_ADS];
                dlNumADSChs = (int)deviceWordArray[LOC_NUM_ADSCH];
                dlEEGChannels = (int)deviceWordArray[LOC_CUR_CHS];
                
                dlExt = false;
                dlNumEXT = 0;
                dlAcc = false;
                if (deviceWordArray[LOC_EXT_CHS] > 0)
                {
                    dlExt = true;
                    dlNumEXT = (int)deviceWordArray[LOC_EXT_CHS];
                }
                if (deviceWordArray[LOC_ACC_CHS] > 0)
                {
                    dlAcc = true;
                }

                // Legacy channel limit comes from the same fixed index the new layout also uses.
                dlMaxChannelLimit = deviceWordArray[LOC_CH_COUNT_LIMIT];

                dlInputMode = deviceWordArray[LOC_INPUT_MODE];

                dlGain = deviceWordArray[LOC_GAIN];
                dlHiResMode = deviceWordArray[LOC_HIRES_MODE];

                
                dlSampleRate = deviceWordArray[LOC_SAMPLE_RATE];


                //Set the effective device sample rate in Hz
                effectiveSampleRate = this.ADS_SAMPLE_RATES[dlSampleRate];
                // A hi-res value of exactly 0 halves the tabulated rate; any other value keeps it.
                if (dlHiResMode == 0x00)
                    effectiveSampleRate = effectiveSampleRate / 2.0;

                dlImpMode = deviceWordArray[LOC_IMP_MODE];
                
                dlDataMode = deviceWordArray[LOC_DATA_MODE];
                dlNrfEn = deviceWordArray[LOC_NRF_EN];
                // The legacy block carries no startup-impedance word, so this is always treated as
                // on.
                dlImpedanceDefaultOn = 1;

                // dataLegacyMode is later copied to CogDAQ.legacyFormat, so data mode 0 clears it
                // and any other value sets it.
                if (dlDataMode == 0) //0 is Impedance, 1 is Data, legacy to name it
                    dataLegacyMode = false;
                else
                    dataLegacyMode = true;

                //Setup Channel Mask etc
                l_numADSInputs = dlNumADS * dlNumADSChs;

                // For example, 4 ADS chips with 8 channels each give 32 inputs, so 32 mask words
                // from index 160 and 32 label words from index 240 are copied.
                dlChannelMask = new uint[l_numADSInputs];
                dlChannelNames = new uint[l_numADSInputs];
                
                //Copy from downloaded uint array to smaller channelmask/channel button arrays
                Array.Copy(deviceWordArray, LOC_CH_MASK_START, dlChannelMask, 0, l_numADSInputs);
                Array.Copy(deviceWordArray, LOC_CH_NAME_START, dlChannelNames, 0, l_numADSInputs);

                // Same value as l_numADSInputs, so configAndInitCogDAQ considers every legacy ADS
                // input.
                TotalEEGPositions = dlNumADS * dlNumADSChs;

            }
            else // New Config Format, field exists but is ignored by legacy firmware
            {
                configLegacyMode = false;
                // Header words 1 to 4 give the number and size of the settings arrays and of the
                // channel arrays. Array n, index k of the settings area lives at word n *
                // settings_arrays_size + k, which is how every offset below is built.
                settings_arrays_count = (int)deviceWordArray[LOC_SETTINGS_ARRAYS_COUNT];
                settings_arrays_size = (int)deviceWordArray[LOC_SETTINGS_ARRAYS_SIZE];
                channels_arrays_count = (int)deviceWordArray[LOC_CHANNELS_ARRAYS_COUNT];
                channels_arrays_size = (int)deviceWordArray[LOC_CHANNELS_ARRAYS_SIZE];
                                                                                        
                // For example, with settings_arrays_size 64 the ADS count is read from word 64,
                // the channels per ADS from 65, and the EEG, EXT and ACC counts and buffer sizes
                // from words 384 to 389.
                loc_vb_num_ads = settings_arrays_size;
                loc_vb_num_adsch = settings_arrays_size+1;

                loc_vb_cur_chs = 6 * settings_arrays_size; //0x080904
                loc_vb_eeg_buffer_size = 6 * settings_arrays_size+1; //0x080908 (loc_vb_max_ads_chs+1)
                loc_vb_ext_chs = 6 * settings_arrays_size + 2; //0x08090C (loc_vb_max_ads_chs+2)
                loc_vb_ext_buffer_size = 6 * settings_arrays_size + 3; //0x080910 (loc_vb_max_ads_chs+3)
                loc_vb_acc_chs = 6 * settings_arrays_size + 4; //0x080914 (loc_vb_max_ads_chs+4)
                loc_vb_acc_buffer_size = 6 * settings_arrays_size + 5; //0x080918 (loc_vb_max_ads_chs+5)

                //Parameter Index Table (locations to subsets of configuration settings array)
                loc_vb_input_mode = settings_arrays_size+4; //0x080814(settings_arrays_size+4)
                // Array 1 starts at word settings_arrays_size, so these offsets line up with the
                // ARRAY_INDEX_ADS_* slots 4 to 8 that WriteConfig writes.
                loc_vb_gain = settings_arrays_size+5; //0x080818 (settings_arrays_size+5)
                loc_vb_hires_mode = settings_arrays_size + 6; //0x08081C (loc_vb_hires_mode = settings_arrays_size+6)
                loc_vb_sample_rate = settings_arrays_size+7; //0x080820 (loc_vb_sample_rate = settings_arrays_size+7)
                loc_vb_imp_mode = settings_arrays_size+8; //0x080824 (loc_vb_imp_mode = settings_arrays_size+8)

                //0x08082C (loc_vb_data_mode = 2*settings_arrays_size)
                loc_vb_data_mode = 2 * settings_arrays_size;
                //0x080830 (loc_vb_nrf_en = 2*settings_arrays_size+1)
                loc_vb_nrf_en = 2 * settings_arrays_size + 1;

                //startup imp check
                loc_vb_startup_imp_check = (2 * settings_arrays_size + 2); //0x080834 (loc_vb_startup_imp_check = 2*settings_arrays_size+2)

                // Channel arrays follow all settings arrays: the mask starts one channel-array
                // size past them and the labels one more after that. For example, 10 settings
                // arrays of 64 words and channel arrays of 100 put the mask at 740 and the labels
                // at 840.
                loc_vb_ch_mask_start = (settings_arrays_count*settings_arrays_size + channels_arrays_size);
                loc_vb_ch_name_start = (settings_arrays_count * settings_arrays_size + 2 * channels_arrays_size);

                // Alpha magnitude and phase sit in array 3 at slots 0 and 1.
                loc_vb_ALPHAMAG = 3 * settings_arrays_size;
                loc_vb_ALPHAPhase = 3 * settings_arrays_size+1;

                byte[] temp_vb;
                {

                    // BitConverter reinterprets the word's bits as a single-precision float; the
                    // integer value is not converted numerically.
                    temp_vb = BitConverter.GetBytes(deviceWordArray[loc_vb_ALPHAMAG]);
                    this.ALPHA_MAG = BitConverter.ToSingle(temp_vb, 0);
                    Console.WriteLine("ALPHA MAG: " + this.ALPHA_MAG);

                    temp_vb = BitConverter.GetBytes(deviceWordArray[loc_vb_ALPHAPhase]);
                    this.ALPHA_PHASE = BitConverter.ToSingle(temp_vb, 0);
                    Console.WriteLine("ALPHA Phase: " + this.ALPHA_PHASE);

                    // IMP-GEN 2 needs both alpha values non-zero and impedance mode 1; a zero in
                    // either value leaves it off.
                    if (this.ALPHA_MAG != 0 && this.ALPHA_PHASE != 0 && dlImpMode == 1)
                    {
                        this.IMPGENTwo = true;
                    }
                    else //Set IMP-GEN 2 flag to false since there are no alpha parameters saved in the CFG block
                    {
                        this.IMPGENTwo = false;
                    }

                    // Array 7, slot 6 holds the flag that selects the AIM GEN 2 channel layout.
                    this.loc_vb_AIMGENTwo = 7 * settings_arrays_size + 6; //check if it set - then we will use new GEN2 ch config
                    if (deviceWordArray[this.loc_vb_AIMGENTwo] == 0x01 + 0x30) //for some reason it comes back as 49
                    {
                        this.AIMGENTwo = true;
                    }else
                    {
                        this.AIMGENTwo = false;
                    }
                    // Calibration gains live in array 5, one per slot, for settings_arrays_size
                    // slots.
                    this.loc_vb_AIMGENTwo_GainArray = 5 * settings_arrays_size;
                    this.AIMGENTWO_Gain = new double[settings_arrays_size];

                    // Sized to the channel-array size, so at most that many fixed channels can be
                    // collected in the auto-gain path.
                    this.AIMGENTWO_FixedGain = new double[channels_arrays_size];
                    this.AIMGENTWO_FixedChannelLabels = new uint[channels_arrays_size];
                    this.AIMGENTWO_CHCount = 0; //default

                    //check if auto gain is set
                    this.loc_vb_AIMGENTwo_AUTOGain = 8 * settings_arrays_size;
                    // Array 8, slot 0 equal to 1 makes the gains come from the device; any other
                    // value uses the built-in 13-channel table.
                    if (deviceWordArray[this.loc_vb_AIMGENTwo_AUTOGain] == 0x01)
                    {
                        this.AIMGENTwo_AUTOGain = true; //auto gain is set, get calibration values from device
                        for (int i = 0; i < settings_arrays_size; i++)
                        {
                            // Each calibration word is reinterpreted as a float in the same way as
                            // the alpha values.
                            temp_vb = BitConverter.GetBytes(deviceWordArray[this.loc_vb_AIMGENTwo_GainArray + i]);
                            this.AIMGENTWO_Gain[i] = BitConverter.ToSingle(temp_vb, 0);
                        }

                        //now get all the names of the active channels to fetch appropriate calibration constant
                        //AIM GEN 2 limits channel configuration to a static channel config, determined at compile time
                        for (int i = 0; i < channels_arrays_size; i++)
                        {
                            // Keeps only channels whose mask word is exactly 1 and whose label
                            // lies outside 7000 to 7999. Each kept channel gets 256 times the
                            // calibration gain at index label / 100. For example, label 2003 uses
                            // AIMGENTWO_Gain[20], so a stored 0.5 gives a fixed gain of 128.
                            if (deviceWordArray[loc_vb_ch_mask_start + i] == 1)
                            {
                                if (deviceWordArray[loc_vb_ch_name_start + i] < 7000 || deviceWordArray[loc_vb_ch_name_start + i] >= 8000)
                                {
                                    this.AIMGENTWO_FixedChannelLabels[this.AIMGENTWO_CHCount] = deviceWordArray[loc_vb_ch_name_start + i];
                                    this.AIMGENTWO_FixedGain[this.AIMGENTWO_CHCount] = 256 * (this.AIMGENTWO_Gain[this.AIMGENTWO_FixedChannelLabels[this.AIMGENTWO_CHCount] / 100]);
                                    this.AIMGENTWO_CHCount++;
                                }
                            }
                        }
                    }
                    else
                    {
                        //AIM GEN2 gain is manually set here
                        //AIM GEN 2 limits channel configuration to a static channel config, determined at compile time
                        this.AIMGENTwo_AUTOGain = false;

                        // Manual gain writes indices 0 to 12 of arrays sized by
                        // channels_arrays_size, so it relies on that size being at least 13.
                        this.AIMGENTWO_FixedChannelLabels[0] = 2001; //fixed ch names
                        this.AIMGENTWO_FixedChannelLabels[1] = 2002; //fixed ch names
                        this.AIMGENTWO_FixedChannelLabels[2] = 2003; //fixed ch names
                        this.AIMGENTWO_FixedChannelLabels[3] = 2004; //fixed ch names
                        this.AIMGENTWO_FixedChannelLabels[4] = 2901; //fixed ch names
                        this.AIMGENTWO_FixedChannelLabels[5] = 3001; //fixed ch names
                        this.AIMGENTWO_FixedChannelLabels[6] = 4001; //fixed ch names
                        this.AIMGENTWO_FixedChannelLabels[7] = 4101;//fixed ch names
                        this.AIMGENTWO_FixedChannelLabels[8] = 4201; //fixed ch names
                        this.AIMGENTWO_FixedChannelLabels[9] = 3101; //fixed ch names
                        this.AIMGENTWO_FixedChannelLabels[10] = 5001; //fixed ch names
                        this.AIMGENTWO_FixedChannelLabels[11] = 6001; //fixed ch names
                        this.AIMGENTWO_FixedChannelLabels[12] = 6002; //fixed ch names

                        //value approximations from measured gain at gain setting 256 units and 3000uV pulse
                        this.AIMGENTWO_FixedGain[0] = 9.934107462565105e-08;
                        this.AIMGENTWO_FixedGain[1] = 9.934107462565105e-08;
                        this.AIMGENTWO_FixedGain[2] = 9.934107462565105e-08;
                        this.AIMGENTWO_FixedGain[3] = 9.934107462565105e-08;
                        this.AIMGENTWO_FixedGain[4] = 2.483526865641276e-08;
                        this.AIMGENTWO_FixedGain[5] = 2.8656079218937802e-06;
                        this.AIMGENTWO_FixedGain[6] = 3.90625e-09;
                        this.AIMGENTWO_FixedGain[7] = 0.00390625;
                        this.AIMGENTWO_FixedGain[8] = 0.00390625;
                        this.AIMGENTWO_FixedGain[9] = 0.0002207579436125579;
                        this.AIMGENTWO_FixedGain[10] = 1.52587890625e-05;
                        this.AIMGENTWO_FixedGain[11] = 2.980232238769531e-07;
                        this.AIMGENTWO_FixedGain[12] = 2.980232238769531e-07;

                        // The count matches the 13 entries just written.
                        this.AIMGENTWO_CHCount = AIMTWO_TETHERED_CH;

                    }
                }
                
                //IMPORTANT FW Must report active #ADS and #adsChs
                dlNumADS = (int)deviceWordArray[loc_vb_num_ads];
                dlNumADSChs = (int)deviceWordArray[loc_vb_num_adsch];

                //Max channel send Limit
                dlMaxChannelLimit = deviceWordArray[LOC_CH_COUNT_LIMIT];

                //Range Setup variables, Adj as needed
                //dlEEG_Buffer from firmware
                dlEEGChannels = (int)deviceWordArray[loc_vb_cur_chs];
                // Reset before the optional counts so a previous download's EXT and ACC state does
                // not carry over.
                dlExt = false;
                dlNumEXT = 0;
                dlAcc = false;

                //EEG Channels
                dlEEGBufferSize = (int)deviceWordArray[loc_vb_eeg_buffer_size];
                //EXT Channels
                if (deviceWordArray[loc_vb_ext_chs] > 0)
                {
                    dlExt = true;
                    dlNumEXT = (int)deviceWordArray[loc_vb_ext_chs];
                }
                dlEXTBufferSize = (int)deviceWordArray[loc_vb_ext_buffer_size];
                //ACC Channels
                if (deviceWordArray[loc_vb_acc_chs] > 0)
                {
                    dlAcc = true;
                }
                dlACCBufferSize = (int)deviceWordArray[loc_vb_acc_buffer_size];
                //Max channel send Limit
                dlMaxChannelLimit = deviceWordArray[LOC_CH_COUNT_LIMIT]; //6 = val of loc_vb_max_ads_chs
                
                dlInputMode = deviceWordArray[loc_vb_input_mode];

                dlGain = deviceWordArray[loc_vb_gain];
                dlHiResMode = deviceWordArray[loc_vb_hires_mode];

                dlSampleRate = deviceWordArray[loc_vb_sample_rate];

                //Set the effective device sample rate in Hz
                effectiveSampleRate = this.ADS_SAMPLE_RATES[dlSampleRate];
                // Same effective-rate rule as the legacy path: hi-res 0 halves the tabulated rate.
                if (dlHiResMode == 0x00)
                    effectiveSampleRate = effectiveSampleRate / 2.0;

                dlImpMode = deviceWordArray[loc_vb_imp_mode];

                dlDataMode = deviceWordArray[loc_vb_data_mode];
                dlNrfEn = deviceWordArray[loc_vb_nrf_en];
                // Unlike the legacy path, the startup impedance default is read from the block.
                dlImpedanceDefaultOn = deviceWordArray[loc_vb_startup_imp_check];
                
                if (dlDataMode == 0) //0 is Impedance, 1 is Data, legacy to name it
                    dataLegacyMode = false;
                else
                    dataLegacyMode = true;

                //Setup Channel Mask etc
                l_numADSInputs = dlNumADS * dlNumADSChs;

                // Mask and label copies cover the EEG, EXT and ACC regions together. For example,
                // buffer sizes 64, 8 and 3 give 75 entries each, copied from loc_vb_ch_mask_start
                // and loc_vb_ch_name_start.
                dlChannelMask = new uint[(dlEEGBufferSize + dlEXTBufferSize + dlACCBufferSize)];
                dlChannelNames = new uint[(dlEEGBufferSize + dlEXTBufferSize + dlACCBufferSize)];

                //Copy from downloaded uint array to smaller channelmask/channel button arrays
                Array.Copy(deviceWordArray, loc_vb_ch_mask_start, dlChannelMask, 0, (dlEEGBufferSize + dlEXTBufferSize + dlACCBufferSize));
                Array.Copy(deviceWordArray, loc_vb_ch_name_start, dlChannelNames, 0, (dlEEGBufferSize + dlEXTBufferSize + dlACCBufferSize));

                // Counts labels that are non-zero and below 2000; configAndInitCogDAQ walks only
                // that many leading mask entries when naming channels.
                TotalEEGPositions = 0;
                for (int i = 0; i < dlChannelNames.Length; i++)
                {
                    if (dlChannelNames[i] < 2000 && dlChannelNames[i] != 0)
                    {
                        TotalEEGPositions = TotalEEGPositions + 1;
                    }
                }

            }
        }

        /// <summary>
        /// Initializes the CogDAQ based on the downloaded device configuration
        /// </summary>
        private void configAndInitCogDAQ()
        {
            // CogInit runs first, with the channel counts and effective rate from the final
            // download; the per-channel arrays are filled afterwards.
            confDAQ.CogInit(dlEEGChannels, dlAcc, dlExt, dlNumEXT, effectiveSampleRate);

            // Impedance mode 0 selects passive current, 2 or 3 selects power-supply modulation,
            // and any other value, including 1, selects active current.
            if (dlImpMode == 0)
                confDAQ.SetPassiveCurrent();
            else if (dlImpMode == 2 || dlImpMode == 3)
            {
                confDAQ.SetPowerSupplyModCurrent();
            }
            else
                confDAQ.SetActiveCurrent();

            //dataLegacyMode false is impedance, true is legacy
            confDAQ.legacyFormat = dataLegacyMode;

            // dlGain indexes ADS_GAINS directly; for example, code 5 passes a gain of 8.
            confDAQ.SetADSGain(ADS_GAINS[dlGain]);

            //Set IMPGEN 2 parameters
            confDAQ.IMPGENTwo = this.IMPGENTwo;
            confDAQ.ALPHA_MAG = this.ALPHA_MAG;
            confDAQ.ALPHA_PHASE = this.ALPHA_PHASE;
            Console.WriteLine("IMPGENTwo status: " + this.IMPGENTwo.ToString());

            // The raw impedance mode code is also passed on as an integer.
            confDAQ.IMPGenCode = (int)dlImpMode;


            // ChannelNames is filled compactly: only positions whose mask is exactly 1 get a slot,
            // so chCount can lag currCh. For example, masks 1, 0, 1 put the names of positions 0
            // and 2 into slots 0 and 1.
            int chCount = 0;
            for (int currCh = 0; currCh < TotalEEGPositions; currCh++)
            {
                if (dlChannelMask[currCh] == 0x01)
                {

                    // Each label word is used directly as a key into ElecMapData.LabelName.
                    confDAQ.ChannelNames[chCount++] = ElecMapData.LabelName[dlChannelNames[currCh]];
                }
            }

            // The tether flag comes from the last WriteConfig call; the AIM GEN 2 flag comes from
            // the last download.
            confDAQ.DAQhasAIM2Attached = this.AIMGENTwo_tethered;
            confDAQ.DAQisAIM2 = this.AIMGENTwo;

            // For an AIM GEN 2 device, the first AIMGENTWO_CHCount names and gains are replaced by
            // the fixed tables, and units are set for slots 0 to 12.
            if (this.AIMGENTwo)
            {
                for (int ch = 0; ch < this.AIMGENTWO_CHCount; ch++)
                {
                    confDAQ.ChannelNames[ch] = ElecMapData.LabelName[this.AIMGENTWO_FixedChannelLabels[ch]];
                    confDAQ.ChannelGain[ch] = this.AIMGENTWO_FixedGain[ch];
                }

                // Units and conversion factors for the 13 fixed channels, in the same order as the
                // label table.
                confDAQ.ChannelUnits[0] = "uV";
                confDAQ.UnitConversion[0] = 1e6;
                confDAQ.ChannelUnits[1] = "uV";
                confDAQ.UnitConversion[1] = 1e6;
                confDAQ.ChannelUnits[2] = "uV";
                confDAQ.UnitConversion[2] = 1e6;
                confDAQ.ChannelUnits[3] = "uV";
                confDAQ.UnitConversion[3] = 1e6;
                confDAQ.ChannelUnits[4] = "uV";
                confDAQ.UnitConversion[4] = 1e6;
                confDAQ.ChannelUnits[4] = "uV";
                confDAQ.UnitConversion[4] = 1e6;
                confDAQ.ChannelUnits[5] = "Ω";
                confDAQ.UnitConversion[5] = 1000;
                confDAQ.ChannelUnits[6] = "ADU";
                confDAQ.UnitConversion[6] = 1e6;
                confDAQ.ChannelUnits[7] = "%";
                confDAQ.UnitConversion[7] = 1;
                confDAQ.ChannelUnits[8] = "BPM";
                confDAQ.UnitConversion[8] = 1;
                confDAQ.ChannelUnits[9] = "Ω";
                confDAQ.UnitConversion[9] = 1000;
                confDAQ.ChannelUnits[10] = "C";
                confDAQ.UnitConversion[10] = 1;
                confDAQ.ChannelUnits[11] = "uV";
                confDAQ.UnitConversion[11] = 1e6;
                confDAQ.ChannelUnits[12] = "uV";
                confDAQ.UnitConversion[12] = 1e6;

            }

            // Tethered mode places the 13 fixed channels right after the EEG channels, starting at
            // slot NumEEG.
            if (this.AIMGENTwo_tethered)
            {
                // NumEXT is overwritten after CogInit has already run with the downloaded EXT
                // count.
                confDAQ.NumEXT = AIMTWO_TETHERED_CH; //always use the same number of extra channels

                // ch - NumEEG indexes the 13-entry tables, so ch runs from NumEEG to NumEEG + 12;
                // the tables are rebuilt at the start of every pass.
                for (int ch = confDAQ.NumEEG; ch < confDAQ.NumEEG + confDAQ.NumEXT; ch++)
                {
                    this.AIMGENTWO_FixedChannelLabels = new uint[AIMTWO_TETHERED_CH];

                    this.AIMGENTWO_FixedChannelLabels[0] = 2001; //fixed ch names
                    this.AIMGENTWO_FixedChannelLabels[1] = 2002; //fixed ch names
                    this.AIMGENTWO_FixedChannelLabels[2] = 2003; //fixed ch names
                    this.AIMGENTWO_FixedChannelLabels[3] = 2004; //fixed ch names
                    this.AIMGENTWO_FixedChannelLabels[4] = 2901; //fixed ch names
                    this.AIMGENTWO_FixedChannelLabels[5] = 3001; //fixed ch names
                    this.AIMGENTWO_FixedChannelLabels[6] = 4001; //fixed ch names
                    this.AIMGENTWO_FixedChannelLabels[7] = 4101;//fixed ch names
                    this.AIMGENTWO_FixedChannelLabels[8] = 4201; //fixed ch names
                    this.AIMGENTWO_FixedChannelLabels[9] = 3101; //fixed ch names
                    this.AIMGENTWO_FixedChannelLabels[10] = 5001; //fixed ch names
                    this.AIMGENTWO_FixedChannelLabels[11] = 6001; //fixed ch names
                    this.AIMGENTWO_FixedChannelLabels[12] = 6002; //fixed ch names
                    
                    //number of external channels in fixed  (same as used by AIM GEN 2)!!! 
                    this.AIMGENTWO_FixedGain = new double[AIMTWO_TETHERED_CH];

                    //value approximations from measured gain at gain setting 256 units and 3000uV pulse
                    this.AIMGENTWO_FixedGain[0] = 9.934107462565105e-08;
                    this.AIMGENTWO_FixedGain[1] = 9.934107462565105e-08;
                    this.AIMGENTWO_FixedGain[2] = 9.934107462565105e-08;
                    this.AIMGENTWO_FixedGain[3] = 9.934107462565105e-08; 
                    this.AIMGENTWO_FixedGain[4] = 2.483526865641276e-08;
                    this.AIMGENTWO_FixedGain[5] = 2.8656079218937802e-06; 
                    this.AIMGENTWO_FixedGain[6] = 3.90625e-09;
                    this.AIMGENTWO_FixedGain[7] = 0.00390625;
                    this.AIMGENTWO_FixedGain[8] = 0.00390625;
                    this.AIMGENTWO_FixedGain[9] = 0.0002207579436125579;
                    this.AIMGENTWO_FixedGain[10] = 1.52587890625e-05;
                    this.AIMGENTWO_FixedGain[11] = 2.980232238769531e-07;
                    this.AIMGENTWO_FixedGain[12] = 2.980232238769531e-07;
                    

                    //assign channel names and gains
                    confDAQ.ChannelNames[ch] = ElecMapData.LabelName[this.AIMGENTWO_FixedChannelLabels[ch - confDAQ.NumEEG]];

                    // Table entries 6, 7, 8 and 10 keep their gain as is; every other entry is
                    // multiplied by 1/16. For example, entry 0 becomes 9.934107462565105e-08 / 16,
                    // about 6.2088e-09.
                    if ((ch - confDAQ.NumEEG) == 6 || (ch - confDAQ.NumEEG) == 7 || (ch - confDAQ.NumEEG) == 8 || (ch - confDAQ.NumEEG) == 10)
                    {
                        confDAQ.ChannelGain[ch] = this.AIMGENTWO_FixedGain[ch - confDAQ.NumEEG];
                    }
                    else
                    {
                        confDAQ.ChannelGain[ch] = (0x01/16.0) * this.AIMGENTWO_FixedGain[ch - confDAQ.NumEEG]; //ADC is set to Gain2 (factor 16) to compensate for the higher res adc
                    }

                    //this is during tethering, the number of external channels
                    //must be set to 13
                    confDAQ.ChannelUnits[confDAQ.NumEEG] = "uV";
                    // Units for the tethered block use the same per-entry order as the
                    // non-tethered AIM GEN 2 case, offset by NumEEG.
                    confDAQ.UnitConversion[confDAQ.NumEEG] = 1e6;
                    confDAQ.ChannelUnits[confDAQ.NumEEG + 1] = "uV";
                    confDAQ.UnitConversion[confDAQ.NumEEG + 1] = 1e6;
                    confDAQ.ChannelUnits[confDAQ.NumEEG + 2] = "uV";
                    confDAQ.UnitConversion[confDAQ.NumEEG + 2] = 1e6;
                    confDAQ.ChannelUnits[confDAQ.NumEEG + 3] = "uV";
                    confDAQ.UnitConversion[confDAQ.NumEEG + 3] = 1e6;
                    confDAQ.ChannelUnits[confDAQ.NumEEG + 4] = "uV";
                    confDAQ.UnitConversion[confDAQ.NumEEG + 4] = 1e6;
                    confDAQ.ChannelUnits[confDAQ.NumEEG + 4] = "uV";
                    confDAQ.UnitConversion[confDAQ.NumEEG + 4] = 1e6;
                    confDAQ.ChannelUnits[confDAQ.NumEEG + 5] = "Ω";
                    confDAQ.UnitConversion[confDAQ.NumEEG + 5] = 1000;
                    confDAQ.ChannelUnits[confDAQ.NumEEG + 6] = "ADU";
                    confDAQ.UnitConversion[confDAQ.NumEEG + 6] = 1e6;
                    confDAQ.ChannelUnits[confDAQ.NumEEG + 7] = "%";
                    confDAQ.UnitConversion[confDAQ.NumEEG + 7] = 1;
                    confDAQ.ChannelUnits[confDAQ.NumEEG + 8] = "BPM";
                    confDAQ.UnitConversion[confDAQ.NumEEG + 8] = 1;
                    confDAQ.ChannelUnits[confDAQ.NumEEG + 9] = "Ω";
                    confDAQ.UnitConversion[confDAQ.NumEEG + 9] = 1000;
                    confDAQ.ChannelUnits[confDAQ.NumEEG + 10] = "C";
                    confDAQ.UnitConversion[confDAQ.NumEEG + 10] = 1;
                    confDAQ.ChannelUnits[confDAQ.NumEEG + 11] = "uV";
                    confDAQ.UnitConversion[confDAQ.NumEEG + 11] = 1e6;
                    confDAQ.ChannelUnits[confDAQ.NumEEG + 12] = "uV";
                    confDAQ.UnitConversion[confDAQ.NumEEG + 12] = 1e6;
                }
            }

        }

        /// <summary>
        /// Loops while keepAliveOn, reading into a 128-byte scratch buffer and discarding the data.
        /// It ends when the flag clears or a read throws IOException.
        /// </summary>
        private void keepAlive()
        {
            byte[] junk = new byte[128];
            try
            {
                while (keepAliveOn == true)
                {
                    confDAQ.byteInterface.ReadBytes(junk);
                }
            }
            catch (System.IO.IOException)
            {
                // A failed read (the device is gone) ends the keep-alive, not the program.
            }
        }

        /// <summary>
        /// Get rid of old junk in the data buffer that happened during configuration changes
        /// </summary>
        private void preFlush()
        {
            // Reads and discards exactly MAX_BYTES_PREFLUSH bytes, one DAQReadByte call at a time.
            for (int flush = 0; flush < MAX_BYTES_PREFLUSH; flush++)
            {
                confDAQ.DAQReadByte();
            }
        }

        /// <summary>
        /// Write current list of configuration to device, CogDeviceConfig should track these internally and interface to init via public variables
        /// </summary>
        /// <returns>True if successfully programmed configuration to device, false otherwise</returns>
        public bool WriteConfig(uint[] newMask, uint adsGain, uint adsMode, uint adsSR, uint adsHiRes, uint impMode, uint extNum, 
            bool acc_enable, bool trigger, bool compressed, bool impedanceDefault, bool aimTetherCheck)
        {
            // Every setting goes out as an array-number, index, value triple of words. The
            // sequence ends with a zero word and DEVICE_DL_EEPROM, and the call returns true only
            // when the device replies with 0x7E. Returns false if the handshake fails.
            if (enterConfigMode(WRITE_CONFIG_CMD_BYTE) == true)
            {
                //EEG Config
                //newMask - EGG Config array
                if (this.configLegacyMode == true) //Legacy Firmware (Impedance, Ext only)
                {
                    // Legacy firmware gets one mask triple per newMask entry, then gain, mode,
                    // sample rate, hi-res, impedance mode and EXT count. ACC, data mode, trigger
                    // and startup impedance are not sent on this path.
                    this.AIMGENTwo_tethered = aimTetherCheck;
                    //Channel Configuration EEG and Ext, (not ACC)
                    for (int i = 0; i < newMask.Length; i++)
                    {
                        writeWord(ARRAY_NUM_CH_MASK);
                        writeWord((uint)i);
                        writeWord(newMask[i]);
                    }
                    //ADS Gain
                    writeWord(ARRAY_NUM_ADS_GAIN);
                    writeWord(ARRAY_INDEX_ADS_GAIN);
                    writeWord(adsGain);
                    //ADS Mode
                    writeWord(ARRAY_NUM_ADS_MODE);
                    writeWord(ARRAY_INDEX_ADS_MODE);
                    writeWord(adsMode);
                    //ADS Sample Rate
                    writeWord(ARRAY_NUM_ADS_SR);
                    writeWord(ARRAY_INDEX_ADS_SR);
                    writeWord(adsSR);
                    //ADS Hi-Res Mode
                    writeWord(ARRAY_NUM_ADS_HIRES);
                    writeWord(ARRAY_INDEX_ADS_HIRES);
                    writeWord(adsHiRes);
                    //ADS Imp Mode
                    writeWord(ARRAY_NUM_ADS_IMP);
                    writeWord(ARRAY_INDEX_ADS_IMP);
                    writeWord(impMode);
                    writeWord(ARRAY_NUM_EXT);
                    writeWord(ARRAY_INDEX_EXT);
                    writeWord(extNum);
                    writeWord(0);
                    writeWord(DEVICE_DL_EEPROM);

                    // Any reply byte other than 0x7E is reported as failure.
                    if (confDAQ.DAQReadByte() != 0x7E)
                        return false;

                    return true;
                }
                else //New Block Format
                {
                    this.AIMGENTwo_tethered = aimTetherCheck;
                    // newMask is resized to the EEG + EXT + ACC buffer sizes from the last
                    // download; any slots added by the resize start at 0.
                    Array.Resize(ref newMask, dlEXTBufferSize+dlEEGBufferSize+dlACCBufferSize);

                    // EXT slots follow the EEG region: the first extNum get 1 and the rest get 2.
                    // For example, an EXT buffer of 8 with extNum 3 gives 1,1,1,2,2,2,2,2. The EXT
                    // count word is sent before extNum is counted down.
                    if (dlExt == true) //NOT LEGACY!! CHANGED WITH BLOCK FORMAT REV 2
                    {
                        //Configure # external channels 
                        writeWord(ARRAY_NUM_EXT);
                        writeWord(ARRAY_INDEX_EXT);
                        writeWord(extNum);

                        //enable the requested channels and mask additional ones as 2
                        for (int forExt = dlEEGBufferSize; forExt < dlEEGBufferSize+dlEXTBufferSize;forExt++)
                        {
                            if(extNum>0)
                            {
                                //should be only three channels on aimgen2
                                newMask[forExt] = 1;
                                extNum--;
                            }else
                            {
                                newMask[forExt] = 2;
                            }
                        }
                    }
                    // Fixed at three ACC channels. With ACC on, the ACC slots after EEG and EXT
                    // get 1 for the first three and 0 for the rest, and the count sent is 3.
                    uint accEEGnum = 3;

                    if (acc_enable == true) //NOT LEGACY!! CHANGED WITH BLOCK FORMAT REV 2
                    {
                        //Configure acc config Value
                        //and InputState Mask = 1 if enabled (value is 0 (N/A) otherwise) 
                        writeWord(ARRAY_NUM_ACC);
                        writeWord(ARRAY_INDEX_ACC);
                        writeWord(accEEGnum);

                        //fill in acc channels
                        for (int forAcc= (dlEEGBufferSize+dlEXTBufferSize); forAcc < (dlEEGBufferSize + dlEXTBufferSize + dlACCBufferSize); forAcc++)
                        {
                            if (accEEGnum > 0)
                            {
                                //should be only 3 channels for aimgen2
                                newMask[forAcc] = 1;
                                accEEGnum--;
                            }else
                            {
                                newMask[forAcc] = 0;
                            }
                        }
                    }else //ACC is disabled, set up parameters that makes ACC to be masked (not visible to app)
                    {
                        //Do not modify this part
                        //Configure ACC config Value, Count
                        writeWord(ARRAY_NUM_ACC);
                        writeWord(ARRAY_INDEX_ACC);
                        writeWord(0);
                        // With ACC off the count written is 0, the first three ACC slots are
                        // marked 2 instead of 1, and the rest are marked 0.
                        for (int forAcc = (dlEEGBufferSize + dlEXTBufferSize); forAcc < (dlEEGBufferSize + dlEXTBufferSize + dlACCBufferSize); forAcc++)
                        {
                            if (accEEGnum > 0)
                            {
                                //should be only 3 channels for aimgen2
                                newMask[forAcc] = 2;
                                accEEGnum--;
                            }
                            else
                            {
                                newMask[forAcc] = 0;
                            }
                        }
                    }

                    //EEG Config
                    //block format rev2 has array_num_ch_mask constant now
                    //newMask - EGG Config array

                    for (int i = 0; i < newMask.Length; i++)
                    {
                        // Mask triples are sent only after the EXT and ACC adjustments, one for
                        // each entry of the resized mask.
                        writeWord(ARRAY_NUM_CH_MASK);
                        writeWord((uint)i);
                        writeWord(newMask[i]);
                    }

                    //ADS Gain
                    writeWord(ARRAY_NUM_ADS_GAIN);
                    writeWord(ARRAY_INDEX_ADS_GAIN);
                    writeWord(adsGain);
                    //ADS Mode
                    writeWord(ARRAY_NUM_ADS_MODE);
                    writeWord(ARRAY_INDEX_ADS_MODE);
                    writeWord(adsMode);
                    //ADS Sample Rate
                    writeWord(ARRAY_NUM_ADS_SR);
                    writeWord(ARRAY_INDEX_ADS_SR);
                    writeWord(adsSR);
                    //ADS Hi-Res Mode
                    writeWord(ARRAY_NUM_ADS_HIRES);
                    writeWord(ARRAY_INDEX_ADS_HIRES);
                    writeWord(adsHiRes);
                    //ADS Imp Mode
                    writeWord(ARRAY_NUM_ADS_IMP);
                    writeWord(ARRAY_INDEX_ADS_IMP);
                    writeWord(impMode);

                    //Data/Imp Mode
                    writeWord(ARRAY_NUM_DATA_MODE);
                    writeWord(ARRAY_INDEX_DATA_MODE);
                    //0 is Impedance, 1 is Data, legacy to this name it
                    if (compressed == false)
                    {
                        writeWord(0x01); //no compression from UI is written as 1
                    }
                    else
                    {
                        writeWord(0); //compression from UI is written as 0
                    }
                    //CP Mode
                    writeWord(ARRAY_NUM_NRFEN);
                    writeWord(ARRAY_INDEX_NRFEN);

                    // The trigger flag goes to the NRFEN slot that downloadConfig reads back as
                    // dlNrfEn.
                    if (trigger == true)
                    {
                        writeWord(0x01);
                    }else
                    {
                        writeWord(0x00);
                    }

                    //Configure startup Imp Default
                    writeWord(ARRAY_NUM_IMPDEFAULT);
                    writeWord(ARRAY_INDEX_IMPDEFAULT);
                    // Read back by downloadConfig as dlImpedanceDefaultOn.
                    if (impedanceDefault == true)
                    {
                        writeWord(0x01);
                    }else
                    {
                        writeWord(0x00);
                    }
                    
                    // Same zero word plus DEVICE_DL_EEPROM terminator as the legacy path.
                    writeWord(0);
                    writeWord(DEVICE_DL_EEPROM);

                    if (confDAQ.DAQReadByte() != 0x7E)
                        return false;

                    return true;
                }
            }
            else
                return false;
        }
        /// <summary>
        /// Read 4 bytes off the serial interface and concatenate together in MSB to LSB order to form an int
        /// </summary>
        /// <returns>int</returns>
        private uint readWord()
        {
            // Reads four bytes, highest first; for example, 0x12, 0x34, 0x56, 0x78 give
            // 0x12345678. r1 is shifted as an int and then cast to uint, so a first byte of 0x80
            // or more still lands in the top eight bits.
            byte r1 = confDAQ.DAQReadByte();
            uint u1 = confDAQ.DAQReadByte();
            uint u2 = confDAQ.DAQReadByte();
            uint u3 = confDAQ.DAQReadByte();
            return ((uint)(r1 << 24) | (u1 << 16) | (u2 << 8) | u3);
        }
        
        /// <summary>
        /// Write to serial interface in MSB to LSB byte order
        /// </summary>
        /// <param name="dat"></param>
        private void writeWord(uint dat)
        {
            // Exact inverse of readWord: 0x12345678 goes out as 0x12, 0x34, 0x56, 0x78.
            confDAQ.DAQWriteByte((byte)((dat >> 24) & 0xFF));
            confDAQ.DAQWriteByte((byte)((dat >> 16) & 0xFF));
            confDAQ.DAQWriteByte((byte)((dat >> 8) & 0xFF));
            confDAQ.DAQWriteByte((byte)((dat >> 0) & 0xFF));
        }

        /// <summary>
        /// Sends command 0x30 through the usual handshake, then reads two words into diskSpace[0]
        /// and diskSpace[1], so the caller's array needs at least two entries. Returns false when
        /// the handshake fails or the first word is 0. DAQWait is set for the whole call and
        /// cleared on every return path.
        /// </summary>
        public bool QuerySDCard(int[] diskSpace)
        {
            confDAQ.DAQWait = true;
            if (enterConfigMode(0x30))
            {
                diskSpace[0] = (int)(readWord());
                diskSpace[1] = (int)(readWord());

                if (diskSpace[0] == 0)
                {
                    confDAQ.DAQWait = false;
                    return false;
                }
                else
                {
                    confDAQ.DAQWait = false;
                    return true;
                }
            }
            else
            {
                confDAQ.DAQWait = false;
                return false;
            }
        }

        /// <summary>
        /// Sends mode byte 0x32 for dual mode and 0x31 otherwise. It then streams the file name,
        /// the local date and time as six words, the subject name and the comments, and ends with
        /// DEVICE_DL_FINISHED.
        /// </summary>
        public bool StartSDCard(string fileName, string subjectName, string fileComments, bool modeDual)
        {
            confDAQ.DAQWait = true;
            byte mode;
            if (modeDual == true)
            {
                mode = 0x32; //50
            }
            else
            {
                mode = 0x31; //49
            }

            if (enterConfigMode(mode))
            {
                writeStringToWord(fileName);

                DateTime dt = DateTime.Now;
                writeWord((uint)dt.Year);
                writeWord((uint)dt.Month);
                writeWord((uint)dt.Day);
                writeWord((uint)dt.Hour);
                writeWord((uint)dt.Minute);
                writeWord((uint)dt.Second);

                writeStringToWord(subjectName);
                writeStringToWord(fileComments);


                writeWord(DEVICE_DL_FINISHED);

                // A reply of 0x57 counts as success. In single mode the process then exits with
                // code 1 after the second message box, so the success return below is reached only
                // in dual mode.
                if (confDAQ.DAQReadByte() == 0x57)
                {
                    MessageBox.Show("Data Recording Started Successfully!", "SD Card Started", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    if (modeDual == false)
                    {
                        MessageBox.Show("Acqusition Software Will Now Terminate!", "SD Card Started", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Environment.Exit(1);
                    } 

                    confDAQ.DAQWait = false;
                    return true;
                }
                else
                {
                    MessageBox.Show("Failed to Start SD Card Recording", "SD Card Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    confDAQ.DAQWait = false;
                    return false;
                }
            }
            else
            {
                confDAQ.DAQWait = false;
                return false;
            }
        }

        /// <summary>
        /// Sends each UTF-16 code unit of the string as its own 32-bit word, followed by a zero
        /// word. For example, "AB" becomes words 65, 66, 0, and an empty string sends only the zero
        /// word.
        /// </summary>
        private void writeStringToWord(string str)
        {
            char[] convert;
            convert = str.ToCharArray();

            for (int i = 0; i < convert.Length; i++)
            {
                writeWord(convert[i]);
            }

            writeWord(0);
        }

        /// <summary>
        /// Show opens the form without blocking, so this method returns immediately.
        /// </summary>
        public void LoadSDCardForm(int[] diskInfo)
        {
            uSDForm usd = new uSDForm(this, diskInfo);
            usd.Show();
        }

        /// <summary>
        /// Uses the write-command handshake. Each remap entry is sent under array 10 and each
        /// position under array 12, indexed by its place in the input array, followed by the zero
        /// and DEVICE_DL_EEPROM words. Negative ints go out as their two's-complement uint, and a
        /// 0x7E reply means success.
        /// </summary>
        public bool WriteRemap(int[] remap, int[] pos)
        {
            if (enterConfigMode(WRITE_CONFIG_CMD_BYTE) == true)
            {
                //Remap variables
                for (int t = 0; t < remap.Length; t++)
                {
                    writeWord(ARRAY_NUM_REMAP);
                    writeWord((uint)t);
                    writeWord((uint)remap[t]);
                }

                for (int t = 0; t < pos.Length; t++)
                {
                    writeWord(ARRAY_NUM_POS);
                    writeWord((uint)t);
                    writeWord((uint)pos[t]);
                }

                writeWord(0);
                writeWord(DEVICE_DL_EEPROM);

                if (confDAQ.DAQReadByte() != 0x7E)
                    return false;

                return true;
            }
            else
                return false;
        }
    }
}
