/*
 * Runs a single digital-input capture on device index 0 and prints every step's Int32 status. Main
 * opens the device, sets the one-shot point count, sample mode, rate and conversion source, clears
 * the DI FIFO, sets the trigger source and fires a software trigger. It then reads 100 points into
 * Di, prints them, waits three seconds, reads again with a count of 0, clears the FIFO and closes
 * the device. Status codes are printed but never checked, so the sequence runs to the end whatever
 * a call returns. The USB3000DLL nested class declares the P/Invoke entry points that Main calls.
 */
using System;

class Program
{
    static void Main(string[] args)
    {
        // Device index passed unchanged to every USB3000DLL call, so all of them address the
        // device opened below.
        Int32 index = 0;
        byte[] Di = new byte[1000];
        byte DiSampleMode = 1;
        // The one-shot count is 110 while DiReadPoints is 100, so the first read requests 10 fewer
        // points than are configured.
        UInt32 DiOneShotPoints = 110;
        // Never reassigned, so the second USB3GetDi call is made with a point count of 0.
        UInt32 Last_DiOneShotPoints = 0;
        UInt32 DiReadPoints = 100;
        UInt32 DiSampleRate = 1000000;       // sampling rate:1MHz
        byte DiTrigSource = 0;
        byte DiConvSource = 0;
        // Passed as the last argument to both USB3GetDi calls.
        int TimeOut = 200;
        int ret;
        // Holds the int returned by USB3GetDi and is reused for both reads; each value is printed
        // before it is overwritten.
        Int32 Last_remain;

        // The open comes first because every later call addresses the device through the same
        // index.
        ret = USB3000DLL.USB3OpenDevice(index);
        Console.WriteLine(ret);

        ret = USB3000DLL.SetUSB3DiOneShotPoints(index, DiOneShotPoints);
        Console.WriteLine(ret);

        ret = USB3000DLL.SetUSB3DiSampleMode(index, DiSampleMode);
        Console.WriteLine(ret);

        ret = USB3000DLL.SetUSB3DiSampleRate(index, DiSampleRate);
        Console.WriteLine(ret);

        // Sample count, mode, rate and conversion source are all set before the FIFO clear and
        // trigger setup that follow.
        ret = USB3000DLL.SetUSB3DiConvSource(index, DiConvSource);
        Console.WriteLine(ret);

        // The FIFO clear comes after the sampling settings and before the trigger source and soft
        // trigger. Moving it after SetUSB3DiSoftTrig would run it after the capture has been
        // started.
        ret = USB3000DLL.SetUSB3ClrDiFifo(index);
        Console.WriteLine(ret);

        ret = USB3000DLL.SetUSB3DiTrigSource(index, DiTrigSource);
        Console.WriteLine(ret);

        // The software trigger is the last setup call, issued only after trigger source 0 has been
        // set. The first read follows directly after it.
        ret = USB3000DLL.SetUSB3DiSoftTrig(index);
        Console.WriteLine(ret);

        // Di is marshaled as a pointer to its elements, so the native side gets no array length;
        // DiReadPoints (100) is the only size it sees against the 1000-byte buffer.
        Last_remain = USB3000DLL.USB3GetDi(index, DiReadPoints, Di, TimeOut);
        Console.WriteLine("remain_buffer: " + Last_remain);

        Console.WriteLine("Di_channel 100 data points\n");
        // The bound is a fixed 100 that matches DiReadPoints but does not follow it. Entries the
        // read does not write keep the zero they got when the array was allocated.
        for (int i = 0; i < 100; i++)
            Console.Write(Di[i] + " ");
        Console.WriteLine();

        // Blocks the thread for 3000 ms between the first and second reads.
        System.Threading.Thread.Sleep(3000);

        // Same buffer and timeout as the first read, but the count is Last_DiOneShotPoints, which
        // is 0. Only the returned value is printed, not the buffer.
        Last_remain = USB3000DLL.USB3GetDi(index, Last_DiOneShotPoints, Di, TimeOut);
        Console.WriteLine("Last_remain_buffer: " + Last_remain);

        // The FIFO is cleared a second time before the device is closed.
        ret = USB3000DLL.SetUSB3ClrDiFifo(index);
        Console.WriteLine(ret);

        ret = USB3000DLL.USB3CloseDevice(index);
        Console.WriteLine(ret);
    }
    /// <summary>
    /// P/Invoke declarations for USB3000.dll, each bound by name to the export of the same name and
    /// resolved on first call. No CallingConvention is given, so the platform default (Winapi)
    /// applies. Every function returns a 32-bit int.
    /// </summary>
    private class USB3000DLL
    {
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 FindUSB3DAQ();

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 USB3OpenDevice(Int32 DevIndex);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 USB3CloseDevice(Int32 DevIndex);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 USB3ReadDevcieSN(Int32 DevIndex);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 USB3ReadDevcieModel(Int32 DevIndex);

        /// <summary>
        /// Analog-input settings, each taking the device index first. Channel-specific ones add a
        /// Byte channel number.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3AiSampleRate(Int32 DevIndex, UInt32 SamplePeriod);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3AiSampleMode(Int32 DevIndex, Byte AiSampleMode);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3AiConnectType(Int32 DevIndex, Byte AiConnectType);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3AiRange(Int32 DevIndex, Byte Chan, float AiRange);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3AiChanSel(Int32 DevIndex, Byte Chan, Byte Sel);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3AiTrigSource(Int32 DevIndex, Byte AiTrigSource);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3AiConvSource(Int32 DevIndex, Byte AiConvSource);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3AiPreTrigPoints(Int32 DevIndex, UInt32 AiPreTrigPoints);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3AiOneShotPoints(Int32 DevIndex, UInt32 AiOneShotPoints);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3ClrAiFifo(Int32 DevIndex);


        /// <summary>
        /// Digital-input settings. Main uses the rate, mode, trigger source, conversion source,
        /// one-shot count and FIFO clear from this group.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3DiSampleRate(Int32 DevIndex, UInt32 SamplePeriod);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3DiSampleMode(Int32 DevIndex, Byte DiSampleMode);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3DiTrigSource(Int32 DevIndex, Byte DiTrigSource);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3DiConvSource(Int32 DevIndex, Byte DiConvSource);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3DiPreTrigPoints(Int32 DevIndex, UInt32 DiPreTrigPoints);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3DiOneShotPoints(Int32 DevIndex, UInt32 DiOneShotPoints);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3ClrDiFifo(Int32 DevIndex);


        /// <summary>
        /// Digital-output settings, following the same index-first pattern as the input groups.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3DoSampleRate(Int32 DevIndex, UInt32 SamplePeriod);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3DoSampleMode(Int32 DevIndex, Byte DoSampleMode);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3DoTrigSource(Int32 DevIndex, Byte DoTrigSource);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3DoConvSource(Int32 DevIndex, Byte DoConvSource);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3DoCycle(Int32 DevIndex, UInt32 DoCycle);

        /// <summary>
        /// The UInt32 array is passed as a pointer to its elements, so Len is the only count the
        /// native side receives.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3DoDataFifo(Int32 DevIndex, UInt32[] Value, UInt32 Len);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3ClrDoFifo(Int32 DevIndex);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3DoWaveCtrl(Int32 DevIndex, UInt32 Chan);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3DoImmediately(Int32 DevIndex, UInt32 Chan, UInt32 Value);



        /// <summary>
        /// Analog-output settings take a Byte channel after the device index. This differs from the
        /// digital groups, which act on the whole device.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3AoSampleRate(Int32 DevIndex, Byte Chan, UInt32 SamplePeriod);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3AoSampleMode(Int32 DevIndex, Byte Chan, Byte AoSampleMode);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3AoTrigSource(Int32 DevIndex, Byte Chan, Byte AoTrigSource);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3AoConvSource(Int32 DevIndex, Byte Chan, Byte AoConvSource);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3AoCycle(Int32 DevIndex, Byte Chan, Byte AoCycle);

        /// <summary>
        /// As with the DO FIFO call, the float array travels as a pointer and Len carries its
        /// count.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3AoDataFifo(Int32 DevIndex, Byte Chan, float[] Voltage, UInt32 Len);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3ClrAoFifo(Int32 DevIndex, Byte Chan);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3AoSync(Int32 DevIndex, Byte Chans);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3AoImmediately(Int32 DevIndex, Byte Chan, float Voltage);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3AoImmediately4Chans(Int32 DevIndex, float Volt0, float Volt1, float Volt2, float Volt3);



        /// <summary>
        /// Software triggers per subsystem and one global trigger. Main calls only
        /// SetUSB3DiSoftTrig.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3AiSoftTrig(Int32 DevIndex);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3DiSoftTrig(Int32 DevIndex);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3DoSoftTrig(Int32 DevIndex);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3AoSoftTrig(Int32 DevIndex, Byte Chan);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3GlobalSoftTrig(Int32 DevIndex);

        /// <summary>
        /// Trigger-clear calls mirror the soft-trigger set, including a per-channel form for analog
        /// output.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3ClrTrigger(Int32 DevIndex);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3ClrAiTrigger(Int32 DevIndex);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3ClrDiTrigger(Int32 DevIndex);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3ClrDoTrigger(Int32 DevIndex);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3ClrAoTrigger(Int32 DevIndex, Byte Chan);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3ClrGlobalSoftTrig(Int32 DevIndex);

        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3ExtTrigOutSource(Int32 DevIndex, Byte Source);
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern Int32 SetUSB3ExtConvOutSource(Int32 DevIndex, Byte Source);

        /// <summary>
        /// Fills the caller's float array with up to Points values. The array must be allocated by
        /// the caller because only a pointer is passed.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int USB3GetAi(Int32 DevIndex, UInt32 Points, float[] Ai, Int32 TimeOut);

        /// <summary>
        /// Byte-per-point counterpart used by Main. Its int return is what Main prints as the
        /// remaining buffer count.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("USB3000.dll")]
        public static extern int USB3GetDi(Int32 DevIndex, UInt32 Points, byte[] Di, Int32 TimeOut);
    }
}
