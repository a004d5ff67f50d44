/*
 * Drives a USB3000 data-acquisition device through native calls to capture one block of analog
 * input and print it. Main finds devices, opens index 0 and logs its serial and model. It then
 * switches off analog channels 0 to 7 and re-enables channel 0 with a range value. Next it sets
 * the point count, sample mode, connect type, sample period and conversion source, clears the AI
 * FIFO, sets the trigger source and fires a software trigger. It reads 100 samples into a float
 * buffer, prints them, waits three seconds, makes a zero-point read, clears the FIFO and closes
 * the device.
 */
using System;

class Program
{
    /// <summary>
    /// Holds the P/Invoke declarations for USB3000.dll. No EntryPoint is given, so each method name
    /// is the exported symbol looked up in the DLL. Names such as USB3ReadDevcieSN must therefore
    /// stay exactly as spelled, or binding fails when the method is first called.
    /// </summary>
    private class USB3000DLL
    {
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int FindUSB3DAQ();

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int USB3OpenDevice(int DevIndex);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int USB3CloseDevice(int DevIndex);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int USB3ReadDevcieSN(int DevIndex);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int USB3ReadDevcieModel(int DevIndex);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3AiSampleRate(int DevIndex, uint SamplePeriod);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3AiSampleMode(int DevIndex, byte AiSampleMode);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3AiConnectType(int DevIndex, byte AiConnectType);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3AiRange(int DevIndex, byte Chan, float AiRange);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3AiChanSel(int DevIndex, byte Chan, byte Sel);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3AiTrigSource(int DevIndex, byte AiTrigSource);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3AiConvSource(int DevIndex, byte AiConvSource);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3AiPreTrigPoints(int DevIndex, uint AiPreTrigPoints);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3AiOneShotPoints(int DevIndex, uint AiOneShotPoints);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3ClrAiFifo(int DevIndex);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3DiSampleRate(int DevIndex, uint SamplePeriod);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3DiSampleMode(int DevIndex, byte DiSampleMode);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3DiTrigSource(int DevIndex, byte DiTrigSource);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3DiConvSource(int DevIndex, byte DiConvSource);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3DiPreTrigPoints(int DevIndex, uint DiPreTrigPoints);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3DiOneShotPoints(int DevIndex, uint DiOneShotPoints);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3ClrDiFifo(int DevIndex);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3DoSampleRate(int DevIndex, uint SamplePeriod);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3DoSampleMode(int DevIndex, byte DoSampleMode);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3DoTrigSource(int DevIndex, byte DoTrigSource);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3DoConvSource(int DevIndex, byte DoConvSource);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3DoCycle(int DevIndex, uint DoCycle);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3DoDataFifo(int DevIndex, uint[] Value, uint Len);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3ClrDoFifo(int DevIndex);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3DoWaveCtrl(int DevIndex, uint Chan);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3DoImmediately(int DevIndex, uint Chan, uint Value);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3AoSampleRate(int DevIndex, byte Chan, uint SamplePeriod);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3AoSampleMode(int DevIndex, byte Chan, byte AoSampleMode);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3AoTrigSource(int DevIndex, byte Chan, byte AoTrigSource);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3AoConvSource(int DevIndex, byte Chan, byte AoConvSource);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3AoCycle(int DevIndex, byte Chan, byte AoCycle);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3AoDataFifo(int DevIndex, byte Chan, float[] Voltage, uint Len);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3ClrAoFifo(int DevIndex, byte Chan);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3AoSync(int DevIndex, byte Chans);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3AoImmediately(int DevIndex, byte Chan, float Voltage);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3AiSoftTrig(int DevIndex);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3DiSoftTrig(int DevIndex);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3DoSoftTrig(int DevIndex);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3AoSoftTrig(int DevIndex, byte Chan);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3GlobalSoftTrig(int DevIndex);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3ClrTrigger(int DevIndex);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3ClrAiTrigger(int DevIndex);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3ClrDiTrigger(int DevIndex);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3ClrDoTrigger(int DevIndex);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3ClrAoTrigger(int DevIndex, byte Chan);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3ClrGlobalSoftTrig(int DevIndex);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3ExtTrigOutSource(int DevIndex, byte Source);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int SetUSB3ExtConvOutSource(int DevIndex, byte Source);

        /// <summary>
        /// Main always passes a Points value no larger than the length of the float array it
        /// supplies, and logs the int return as remain_buffer.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int USB3GetAi(int DevIndex, uint Points, float[] Ai, int TimeOut);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int USB3GetDi(int DevIndex, uint Points, byte[] Di, int TimeOut);
    }

    static void Main(string[] args)
    {
        // Holds 2400 floats (4800 / 2), far more than the 100 points requested by either read, so
        // both USB3GetAi calls fit in this one array.
        float[] ai_buff = new float[4800 / 2];
        int devIndex = 0; // Open the first device
        float ai_range = 10.24f;
        byte ai_sample_mode = 1;
        byte ai_connect_type = 1;
        // Sets the points per shot on the device to 111, which is 11 more than the 100 that
        // oneshot_points reads back in the first USB3GetAi call.
        uint ai_points = 111;
        // A count of zero, used for the second USB3GetAi call. That call therefore asks for no
        // samples, and only its return value is logged.
        uint remain_points = 0;
        uint oneshot_points = 100; // AI oneshot points
        byte ai_chan_sel_1 = 1;
        byte ai_chan_sel_other = 0;
        // Passed unchanged to SetUSB3AiSampleRate, whose parameter is named SamplePeriod.
        uint ai_sample_period = 1000000;
        byte ai_conv_source = 0;
        byte ai_trig_source = 0;

        // Passed unchanged as the TimeOut argument of both USB3GetAi calls.
        int timeout = 1000;

        // The returned count is only printed. Index 0 is opened whether or not any device was
        // found.
        int result = USB3000DLL.FindUSB3DAQ();
        Console.WriteLine("Device_number: " + result);

        // Every later call addresses devIndex 0, so this open must come first. Its result is
        // printed but never checked.
        result = USB3000DLL.USB3OpenDevice(devIndex);
        Console.WriteLine(result);
        int device_sn = USB3000DLL.USB3ReadDevcieSN(devIndex);
        int device_model = USB3000DLL.USB3ReadDevcieModel(devIndex);
        Console.WriteLine("Device_Index: " + devIndex + " Device_SN: " + device_sn + " Device_Model: " + device_model);

        // Deselects all eight AI channels first, so that only the channels selected in the next
        // loop end up enabled. In this loop only nonzero results are printed.
        for (int chan = 0; chan < 8; chan++)
        {
            result = USB3000DLL.SetUSB3AiChanSel(devIndex, (byte)chan, ai_chan_sel_other);
            if (result != 0)
            {
                Console.WriteLine(result);
            }
        }

        // The loop bound of 1 selects and ranges channel 0 alone. Raising the bound would apply
        // the same selection and range to further channels.
        for (int chan = 0; chan < 1; chan++)
        {
            result = USB3000DLL.SetUSB3AiChanSel(devIndex, (byte)chan, ai_chan_sel_1);
            Console.WriteLine(result);
            result = USB3000DLL.SetUSB3AiRange(devIndex, (byte)chan, ai_range);
            Console.WriteLine(result);
        }
       
        // Each setter's result is printed, and execution continues whatever value it returns.
        result = USB3000DLL.SetUSB3AiOneShotPoints(devIndex, ai_points);
        Console.WriteLine(result);
        result = USB3000DLL.SetUSB3AiSampleMode(devIndex, ai_sample_mode);
        Console.WriteLine(result);
        result = USB3000DLL.SetUSB3AiConnectType(devIndex, ai_connect_type);
        Console.WriteLine(result);
        result = USB3000DLL.SetUSB3AiSampleRate(devIndex, ai_sample_period);
        Console.WriteLine(result);
        result = USB3000DLL.SetUSB3AiConvSource(devIndex, ai_conv_source);
        Console.WriteLine(result);
        // The FIFO is cleared after all AI settings and before the trigger source is set and the
        // software trigger fired, so the clear comes ahead of the acquisition that trigger starts.
        result = USB3000DLL.SetUSB3ClrAiFifo(devIndex);
        Console.WriteLine(result);
        result = USB3000DLL.SetUSB3AiTrigSource(devIndex, ai_trig_source);
        Console.WriteLine(result);
        result = USB3000DLL.SetUSB3AiSoftTrig(devIndex);
        Console.WriteLine(result);

        // Requests oneshot_points (100) samples into ai_buff, passing the 1000 timeout. The
        // returned int is logged as remain_buffer.
        int remain_buffer = USB3000DLL.USB3GetAi(devIndex, oneshot_points, ai_buff, timeout);
        Console.WriteLine("remain_buffer: " + remain_buffer);      
        Console.WriteLine("Ai0 100 data points£º\n");
        // Prints ai_buff[0] through ai_buff[99]. The hard-coded 100 matches oneshot_points and
        // must change with it; a larger bound would print zeros from the freshly allocated array.
        for (int i = 0; i < 100; i++)
        {
            Console.Write(ai_buff[i] + "\n");
        }
        Console.WriteLine();       
        // Pauses 3000 ms between the first read and the zero-point read.
        System.Threading.Thread.Sleep(3000);

        // With remain_points at 0 no samples are requested, and nothing from ai_buff is printed
        // afterwards. Only the return value is reported.
        remain_buffer = USB3000DLL.USB3GetAi(devIndex, remain_points, ai_buff, timeout);
        Console.WriteLine("Last_remain_buffer: " + remain_buffer);
        Console.WriteLine("Press Enter to continue...\n");
        // Clears the AI FIFO after the last read and before the device is closed.
        result = USB3000DLL.SetUSB3ClrAiFifo(devIndex);
        Console.WriteLine(result);
        result = USB3000DLL.USB3CloseDevice(devIndex);
        Console.WriteLine(result);
    }
}
