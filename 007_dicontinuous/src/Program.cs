/*
 * Reads digital-input samples from a data-acquisition device through native functions in
 * USB3000.dll. The nested class declares the native entry points, and Main uses a subset of them
 * in a fixed order. It opens device 0, sets the digital-input sample mode, rate and conversion
 * source, clears the input FIFO, sets the trigger source and fires a software trigger. It then
 * pulls ten blocks of 100 samples and prints them, and finally clears the trigger and FIFO and
 * closes the device. Every native call returns an int that is printed but never tested, so the
 * sequence continues even when a step reports failure.
 */
using System;
using System.Runtime.InteropServices;

class Program
{
    /// <summary>
    /// Holds declarations only. Each static extern method binds to the export named in its
    /// EntryPoint, which must match the DLL's exported name exactly, so these names must keep their
    /// spelling. No CallingConvention or CharSet is given, so the platform defaults apply, and each
    /// method returns the native int unchanged.
    /// </summary>
    private class USB3000DLL
    {
        [DllImport("USB3000.dll", EntryPoint = "FindUSB3DAQ")]
        public static extern int FindUSB3DAQ();

        [DllImport("USB3000.dll", EntryPoint = "USB3OpenDevice")]
        public static extern int USB3OpenDevice(int DevIndex);

        [DllImport("USB3000.dll", EntryPoint = "USB3CloseDevice")]
        public static extern int USB3CloseDevice(int DevIndex);

        [DllImport("USB3000.dll", EntryPoint = "USB3ReadDevcieSN")]
        public static extern int USB3ReadDevcieSN(int DevIndex);

        [DllImport("USB3000.dll", EntryPoint = "USB3ReadDevcieModel")]
        public static extern int USB3ReadDevcieModel(int DevIndex);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AiSampleRate")]
        public static extern int SetUSB3AiSampleRate(int DevIndex, uint SamplePeriod);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AiSampleMode")]
        public static extern int SetUSB3AiSampleMode(int DevIndex, byte AiSampleMode);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AiConnectType")]
        public static extern int SetUSB3AiConnectType(int DevIndex, byte AiConnectType);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AiRange")]
        public static extern int SetUSB3AiRange(int DevIndex, byte Chan, float AiRange);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AiChanSel")]
        public static extern int SetUSB3AiChanSel(int DevIndex, byte Chan, byte Sel);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AiTrigSource")]
        public static extern int SetUSB3AiTrigSource(int DevIndex, byte AiTrigSource);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AiConvSource")]
        public static extern int SetUSB3AiConvSource(int DevIndex, byte AiConvSource);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AiPreTrigPoints")]
        public static extern int SetUSB3AiPreTrigPoints(int DevIndex, uint AiPreTrigPoints);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AiOneShotPoints")]
        public static extern int SetUSB3AiOneShotPoints(int DevIndex, uint AiOneShotPoints);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrAiFifo")]
        public static extern int SetUSB3ClrAiFifo(int DevIndex);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DiSampleRate")]
        public static extern int SetUSB3DiSampleRate(int DevIndex, uint SamplePeriod);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DiSampleMode")]
        public static extern int SetUSB3DiSampleMode(int DevIndex, byte DiSampleMode);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DiTrigSource")]
        public static extern int SetUSB3DiTrigSource(int DevIndex, byte DiTrigSource);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DiConvSource")]
        public static extern int SetUSB3DiConvSource(int DevIndex, byte DiConvSource);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DiPreTrigPoints")]
        public static extern int SetUSB3DiPreTrigPoints(int DevIndex, uint DiPreTrigPoints);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DiOneShotPoints")]
        public static extern int SetUSB3DiOneShotPoints(int DevIndex, uint DiOneShotPoints);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrDiFifo")]
        public static extern int SetUSB3ClrDiFifo(int DevIndex);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoSampleRate")]
        public static extern int SetUSB3DoSampleRate(int DevIndex, uint SamplePeriod);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoSampleMode")]
        public static extern int SetUSB3DoSampleMode(int DevIndex, byte DoSampleMode);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoTrigSource")]
        public static extern int SetUSB3DoTrigSource(int DevIndex, byte DoTrigSource);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoConvSource")]
        public static extern int SetUSB3DoConvSource(int DevIndex, byte DoConvSource);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoCycle")]
        public static extern int SetUSB3DoCycle(int DevIndex, uint DoCycle);

        /// <summary>
        /// The array is marshaled as a pointer to its first element, so the native side cannot see
        /// its length; Len carries the count and must not exceed Value.Length.
        /// </summary>
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoDataFifo")]
        public static extern int SetUSB3DoDataFifo(int DevIndex, uint[] Value, uint Len);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrDoFifo")]
        public static extern int SetUSB3ClrDoFifo(int DevIndex);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoWaveCtrl")]
        public static extern int SetUSB3DoWaveCtrl(int DevIndex, uint Chan);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoImmediately")]
        public static extern int SetUSB3DoImmediately(int DevIndex, uint Chan, uint Value);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoSampleRate")]
        public static extern int SetUSB3AoSampleRate(int DevIndex, byte Chan, uint SamplePeriod);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoSampleMode")]
        public static extern int SetUSB3AoSampleMode(int DevIndex, byte Chan, byte AoSampleMode);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoTrigSource")]
        public static extern int SetUSB3AoTrigSource(int DevIndex, byte Chan, byte AoTrigSource);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoConvSource")]
        public static extern int SetUSB3AoConvSource(int DevIndex, byte Chan, byte AoConvSource);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoCycle")]
        public static extern int SetUSB3AoCycle(int DevIndex, byte Chan, byte AoCycle);

        /// <summary>
        /// As with the digital-output data call, Voltage reaches the native side as a bare pointer
        /// and Len supplies its count.
        /// </summary>
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoDataFifo")]
        public static extern int SetUSB3AoDataFifo(int DevIndex, byte Chan, float[] Voltage, uint Len);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrAoFifo")]
        public static extern int SetUSB3ClrAoFifo(int DevIndex, byte Chan);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoSync")]
        public static extern int SetUSB3AoSync(int DevIndex, byte Chans);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoImmediately")]
        public static extern int SetUSB3AoImmediately(int DevIndex, byte Chan, float Voltage);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoImmediately4Chans")]
        public static extern int SetUSB3AoImmediately4Chans(int DevIndex, float Volt0, float Volt1, float Volt2, float Volt3);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AiSoftTrig")]
        public static extern int SetUSB3AiSoftTrig(int DevIndex);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DiSoftTrig")]
        public static extern int SetUSB3DiSoftTrig(int DevIndex);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoSoftTrig")]
        public static extern int SetUSB3DoSoftTrig(int DevIndex);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoSoftTrig")]
        public static extern int SetUSB3AoSoftTrig(int DevIndex, byte Chan);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3GlobalSoftTrig")]
        public static extern int SetUSB3GlobalSoftTrig(int DevIndex);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrTrigger")]
        public static extern int SetUSB3ClrTrigger(int DevIndex);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrAiTrigger")]
        public static extern int SetUSB3ClrAiTrigger(int DevIndex);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrDiTrigger")]
        public static extern int SetUSB3ClrDiTrigger(int DevIndex);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrDoTrigger")]
        public static extern int SetUSB3ClrDoTrigger(int DevIndex);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrAoTrigger")]
        public static extern int SetUSB3ClrAoTrigger(int DevIndex, byte Chan);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrGlobalSoftTrig")]
        public static extern int SetUSB3ClrGlobalSoftTrig(int DevIndex);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3ExtTrigOutSource")]
        public static extern int SetUSB3ExtTrigOutSource(int DevIndex, byte Source);

        [DllImport("USB3000.dll", EntryPoint = "SetUSB3ExtConvOutSource")]
        public static extern int SetUSB3ExtConvOutSource(int DevIndex, byte Source);

        /// <summary>
        /// A blittable array is pinned and passed by pointer for the duration of the call, so
        /// whatever the native code writes appears in Ai afterward; the caller must size it for the
        /// data the call writes.
        /// </summary>
        [DllImport("USB3000.dll", EntryPoint = "USB3GetAi")]
        public static extern int USB3GetAi(int DevIndex, uint Points, float[] Ai, int TimeOut);

        /// <summary>
        /// Di is filled in place in the same way; Main sizes Di to match the Points it requests.
        /// </summary>
        [DllImport("USB3000.dll", EntryPoint = "USB3GetDi")]
        public static extern int USB3GetDi(int DevIndex, uint Points, byte[] Di, int TimeOut);
    }

    static void Main(string[] args)
    {
        // The same index goes to every call, so one device is opened, configured, read and closed.
        int DevIndex = 0;
        // The buffer size, Points and the printing loop's bound of 100 are linked: each read asks
        // for Points samples into Di and then prints the first 100 bytes, so changing one means
        // changing the others.
        byte[] Di = new byte[100];
        byte DiSampleMode = 0;
        uint Points = 100;
        // This value is passed unchanged to the parameter named SamplePeriod of
        // SetUSB3DiSampleRate.
        uint SampleRate = 1000000;
        byte DiTrigSource = 0;
        byte DiConvSource = 0;
        // Passed unchanged to each USB3GetDi call in the loop.
        int TimeOut = 200;

        // Opening comes first, and every later call refers to the device by the same index;
        // because the result is only printed, a failed open does not stop the configuration calls
        // that follow.
        int ret = USB3000DLL.USB3OpenDevice(DevIndex);
        Console.WriteLine(ret);

        // Mode, rate and conversion source are all set before the FIFO clear and the software
        // trigger, so the configuration is in place when the trigger call is made.
        ret = USB3000DLL.SetUSB3DiSampleMode(DevIndex, DiSampleMode);
        Console.WriteLine(ret);

        ret = USB3000DLL.SetUSB3DiSampleRate(DevIndex, SampleRate);
        Console.WriteLine(ret);

        ret = USB3000DLL.SetUSB3DiConvSource(DevIndex, DiConvSource);
        Console.WriteLine(ret);

        // Clearing the digital-input FIFO comes after setup and before triggering, so anything
        // queued earlier is dropped before the reads below begin.
        ret = USB3000DLL.SetUSB3ClrDiFifo(DevIndex);
        Console.WriteLine(ret);

        // The trigger source is set immediately before the software trigger fires; the value 0 is
        // passed as is.
        ret = USB3000DLL.SetUSB3DiTrigSource(DevIndex, DiTrigSource);
        Console.WriteLine(ret);

        // The loop below reads only after this call, which must follow all the configuration calls
        // above.
        ret = USB3000DLL.SetUSB3DiSoftTrig(DevIndex);
        Console.WriteLine(ret);

        // Runs ten reads in a row, each overwriting the same Di buffer, so an iteration prints
        // only what its own read left there.
        for (int i = 0; i < 10; i++)
        {
            // The int returned is printed under the remain_buffer label and not otherwise used. A
            // read that writes nothing still prints whatever Di holds: zeros before the first
            // successful read, and the previous block afterward.
            int remain_buffer = USB3000DLL.USB3GetDi(DevIndex, Points, Di, TimeOut);
            Console.WriteLine("remain_buffer: " + remain_buffer);
            Console.WriteLine("Di_channel 100 data points£º\n");
            // Prints a fixed 100 values separated by spaces with no line break, so the next
            // iteration's remain_buffer line is appended to the end of this data line.
            for (int j = 0; j < 100; j++)
            {
                Console.Write(Di[j] + " ");
            }
        }
        // Ends the last line of sample output before the shutdown results are printed.
        Console.WriteLine();

        // Shutdown mirrors setup: the trigger is cleared, then the FIFO, and the device is closed
        // last, so no call refers to the device after USB3CloseDevice.
        ret = USB3000DLL.SetUSB3ClrDiTrigger(DevIndex);
        Console.WriteLine(ret);

        ret = USB3000DLL.SetUSB3ClrDiFifo(DevIndex);
        Console.WriteLine(ret);

        // Closing runs even when earlier calls returned error codes, since none of the results is
        // checked.
        ret = USB3000DLL.USB3CloseDevice(DevIndex);
        Console.WriteLine(ret);
    }
}
