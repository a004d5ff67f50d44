/*
 * Drives a USB data acquisition device through P/Invoke into USB3000.dll so that analog output
 * channel 0 plays a sine wave until Enter is pressed. Main fills a 1000-point float buffer and
 * opens device 0. It clears the channel's trigger and FIFO, sets sample mode, rate, trigger
 * source, conversion source and cycling, loads the buffer, and then fires a software trigger.
 * After Enter it clears the trigger and FIFO again and closes the device. Each native return code
 * is printed but never checked, so a failing step does not stop the steps after it.
 */
using System;
using System.Runtime.InteropServices;

class Program
{
    static void Main(string[] args)
    {
        int DevIndex = 0;
        byte AoChan_index = 0;
        byte AoSampleMode_UnLimited = 1;
        // Passed unchanged to SetUSB3AoSampleRate, whose native parameter is named SamplePeriod.
        uint AoSampleRate = 10000000; //AO最大输出频率为 10M
        byte AoTrigSource_SOFT = 0;
        byte AoConvSource_SOFT = 0;
        byte AoCycle_EN = 1;
        // AoLen sizes the buffer and is also the Len argument when the buffer is loaded, so the
        // count sent always matches the array length.
        uint AoLen = 1000;
        float[] AoVoltageArry = new float[AoLen];



        //生成正弦波数据
        for (int i = 0; i < AoLen; i++)
        {
            // Angle runs from -2π at i = 0 to -2π + 4π = 2π at i = 999, which gives two full sine
            // periods with values between -1 and 1. Dividing by AoLen - 1 puts the last sample
            // exactly on 2π, so both i = 0 and i = 999 give sin ≈ 0. AoLen must be at least 2,
            // otherwise the divisor is zero.
            double angle = -2 * Math.PI + i * (2 * Math.PI * 2) / (AoLen - 1);
            AoVoltageArry[i] = (float)Math.Sin(angle);
        }


        int ret;
        // Opening the device comes first because every later call addresses the device by
        // DevIndex.
        ret = USB3000DLL.USB3OpenDevice(DevIndex);
        Console.WriteLine(ret);

        // Clearing the trigger and FIFO before configuring drops any earlier trigger state and
        // buffered samples, so only the new buffer can be output.
        ret = USB3000DLL.SetUSB3ClrAoTrigger(DevIndex, AoChan_index);
        Console.WriteLine(ret);

        ret = USB3000DLL.SetUSB3ClrAoFifo(DevIndex, AoChan_index);
        Console.WriteLine(ret);

        // The mode, trigger, conversion and cycle bytes come from the locals declared at the top
        // of Main.
        ret = USB3000DLL.SetUSB3AoSampleMode(DevIndex, AoChan_index, AoSampleMode_UnLimited);
        Console.WriteLine(ret);

        ret = USB3000DLL.SetUSB3AoSampleRate(DevIndex, AoChan_index, AoSampleRate);
        Console.WriteLine(ret);

        // With a software trigger source, loading data does not start output. Output waits for the
        // SetUSB3AoSoftTrig call below.
        ret = USB3000DLL.SetUSB3AoTrigSource(DevIndex, AoChan_index, AoTrigSource_SOFT);
        Console.WriteLine(ret);

        ret = USB3000DLL.SetUSB3AoConvSource(DevIndex, AoChan_index, AoConvSource_SOFT);
        Console.WriteLine(ret);

        ret = USB3000DLL.SetUSB3AoCycle(DevIndex, AoChan_index, AoCycle_EN);
        Console.WriteLine(ret);

        // The buffer is loaded after all settings and before the trigger. Triggering first would
        // start the channel with an empty or stale FIFO.
        ret = USB3000DLL.SetUSB3AoDataFifo(DevIndex, AoChan_index, AoVoltageArry, AoLen);
        Console.WriteLine(ret);

        // Fires the software trigger for this channel only. From here on the device keeps
        // producing output without further calls from this program.
        ret = USB3000DLL.SetUSB3AoSoftTrig(DevIndex, AoChan_index);
        Console.WriteLine(ret);
        Console.WriteLine("Ao outputting sine wave.");

        Console.WriteLine("Press Enter to ends");
        // ReadLine blocks the program while the device keeps outputting. Teardown runs only after
        // Enter.
        Console.ReadLine();

        // Shutdown mirrors setup: the trigger is cleared, then the FIFO, then the device handle is
        // closed. Closing stays last because the clear calls still need the open device.
        ret = USB3000DLL.SetUSB3ClrAoTrigger(DevIndex, AoChan_index);
        Console.WriteLine(ret);

        ret = USB3000DLL.SetUSB3ClrAoFifo(DevIndex, AoChan_index);
        Console.WriteLine(ret);
        ret = USB3000DLL.USB3CloseDevice(DevIndex);
        Console.WriteLine(ret);
    }

    /// <summary>
    /// Each extern is bound by its method name to an export of USB3000.dll and returns an int
    /// status. Only the AO, open and close entries are called from Main.
    /// </summary>
    private class USB3000DLL
    {
        [DllImport("USB3000.dll")]
        public extern static int FindUSB3DAQ();

        [DllImport("USB3000.dll")]
        public extern static int USB3OpenDevice(int DevIndex);

        [DllImport("USB3000.dll")]
        public extern static int USB3CloseDevice(int DevIndex);

        [DllImport("USB3000.dll")]
        public extern static int USB3ReadDevcieSN(int DevIndex);

        [DllImport("USB3000.dll")]
        public extern static int USB3ReadDevcieModel(int DevIndex);

        //ADC AI

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3AiSampleRate(int DevIndex, uint SamplePeriod);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3AiSampleMode(int DevIndex, byte AiSampleMode);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3AiConnectType(int DevIndex, byte AiConnectType);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3AiRange(int DevIndex, byte Chan, float AiRange);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3AiChanSel(int DevIndex, byte Chan, byte Sel);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3AiTrigSource(int DevIndex, byte AiTrigSource);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3AiConvSource(int DevIndex, byte AiConvSource);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3AiPreTrigPoints(int DevIndex, uint AiPreTrigPoints);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3AiOneShotPoints(int DevIndex, uint AiOneShotPoints);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3ClrAiFifo(int DevIndex);

        //DI

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3DiSampleRate(int DevIndex, uint SamplePeriod);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3DiSampleMode(int DevIndex, byte DiSampleMode);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3DiTrigSource(int DevIndex, byte DiTrigSource);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3DiConvSource(int DevIndex, byte DiConvSource);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3DiPreTrigPoints(int DevIndex, uint DiPreTrigPoints);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3DiOneShotPoints(int DevIndex, uint DiOneShotPoints);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3ClrDiFifo(int DevIndex);

        //DO

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3DoSampleRate(int DevIndex, uint SamplePeriod);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3DoSampleMode(int DevIndex, byte DoSampleMode);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3DoTrigSource(int DevIndex, byte DoTrigSource);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3DoConvSource(int DevIndex, byte DoConvSource);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3DoCycle(int DevIndex, uint DoCycle);

        /// <summary>
        /// Marshals the array as a pointer to 32-bit unsigned values, with In so that data only
        /// flows into native code. Len tells the native side how many elements to read.
        /// </summary>
        [DllImport("USB3000.dll")]
        public extern static int SetUSB3DoDataFifo(int DevIndex, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.U4, SizeConst = 1024), In] UInt32[] Value, uint Len);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3ClrDoFifo(int DevIndex);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3DoWaveCtrl(int DevIndex, uint Chan);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3DoImmediately(int DevIndex, uint Chan, uint Value);

        //AO

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3AoSampleRate(int DevIndex, byte Chan, uint SamplePeriod);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3AoSampleMode(int DevIndex, byte Chan, byte AoSampleMode);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3AoTrigSource(int DevIndex, byte Chan, byte AoTrigSource);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3AoConvSource(int DevIndex, byte Chan, byte AoConvSource);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3AoCycle(int DevIndex, byte Chan, byte AoCycle);

        /// <summary>
        /// Marshals the sample buffer as a pointer to 4-byte floats, matching float[]. In means
        /// samples are passed to native code and nothing is copied back. Len carries the real point
        /// count.
        /// </summary>
        [DllImport("USB3000.dll")]
        public extern static int SetUSB3AoDataFifo(int DevIndex, byte Chan, [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.R4, SizeConst = 131072), In] float[] Voltage, uint Len);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3ClrAoFifo(int DevIndex, byte Chan);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3AoSync(int DevIndex, byte Chans);

        /// <summary>
        /// Sets one channel's output directly to a single voltage value, with no buffer involved.
        /// </summary>
        [DllImport("USB3000.dll")]
        public extern static int SetUSB3AoImmediately(int DevIndex, byte Chan, float Voltage);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3AoImmediately4Chans(int DevIndex, float Volt0, float Volt1, float Volt2, float Volt3);

        //Soft-Trigger

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3AiSoftTrig(int DevIndex);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3DiSoftTrig(int DevIndex);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3DoSoftTrig(int DevIndex);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3AoSoftTrig(int DevIndex, byte Chan);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3GlobalSoftTrig(int DevIndex);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3ClrTrigger(int DevIndex);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3ClrAiTrigger(int DevIndex);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3ClrDiTrigger(int DevIndex);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3ClrDoTrigger(int DevIndex);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3ClrAoTrigger(int DevIndex, byte Chan);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3ClrGlobalSoftTrig(int DevIndex);

        //EXT-Trigger output

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3ExtTrigOutSource(int DevIndex, byte Source);

        [DllImport("USB3000.dll")]
        public extern static int SetUSB3ExtConvOutSource(int DevIndex, byte Source);

        //Read Data

        [DllImport("USB3000.dll")]
        public extern static int USB3GetAi(int DevIndex, uint Points,
                [MarshalAs(UnmanagedType.LPArray, ArraySubType = UnmanagedType.R4, SizeConst = 65536), Out] float[] Ai, int TimeOut);

        /// <summary>
        /// A byte array is blittable and gets pinned, so values the native code writes into it are
        /// visible to the caller without an Out attribute.
        /// </summary>
        [DllImport("USB3000.dll")]
        public extern static int USB3GetDi(int DevIndex, uint Points, byte[] Di, int TimeOut);

    }
}
