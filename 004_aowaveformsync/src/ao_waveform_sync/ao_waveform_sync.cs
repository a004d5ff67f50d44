/*
 * Plays one sine waveform on four analog output channels of a USB3000 device at the same time, by
 * calling into USB3000.dll through P/Invoke. Main fills a 1000-sample buffer, opens device 0, and
 * gives channels 0 to 3 the same settings and the same samples. It then sets channel sync and
 * starts output with one global software trigger. After Enter is pressed it clears the trigger,
 * sets each channel to VoltageBias, clears each FIFO and closes the device. Each native call
 * returns an int, which is printed and not otherwise examined.
 */
using System;
using System.Runtime.InteropServices;  // 用于DLL调用的.NET特性类/方法

class Program
{
    static void Main(string[] args)
    {
        // The 1000 elements must match both Len and the fixed 1000-iteration loop in
        // SetAoTestBuffer; a shorter array makes that loop throw IndexOutOfRangeException.
        float[] AoBuffer = new float[1000];
        // The same index is passed to every call from open to close, so all configuration targets
        // the one opened device.
        int DevIndex = 0;
        // Written to every channel once output stops; 0.0F agrees with the "is 0V" text printed
        // after each write.
        float VoltageBias = 0.0F;  // 偏置电压
        byte AoSampleMode = 1;
        uint AoSampleRate = 10000000;  // 采样率
        byte AoTrigSource = 0xFF;
        byte AoConvSource = 0;
        byte AoCycle = 0;  //循环输出
        uint Len = 1000;  //AO缓存区长度
        byte ChSync = 15; //四通道同步
        // The buffer is pure managed data, so it can be filled before the device is opened.
        SetAoTestBuffer(AoBuffer);  // 将Ao波刷新为-1～1V的sin波
        // The result is only printed, so the configuration loop below runs whatever the open
        // returned.
        int BRet = USB3000DLL.USB3OpenDevice(DevIndex);
        Console.WriteLine(BRet);

        // 配置各通道
        for (int i = 0; i < 4; i++)
        {
            // In each pass the channel's trigger and FIFO are cleared first, then its mode, rate,
            // trigger, conversion source and cycle are set, and loading data is the last step.
            BRet = USB3000DLL.SetUSB3ClrAoTrigger(DevIndex, (byte)i);
            Console.WriteLine(BRet);

            // 清除AO的FIFO
            BRet = USB3000DLL.SetUSB3ClrAoFifo(DevIndex, (byte)i);
            Console.WriteLine(BRet);

            // 设置AO采样模式
            BRet = USB3000DLL.SetUSB3AoSampleMode(DevIndex, (byte)i, AoSampleMode);  //设置采样模式
            Console.WriteLine(BRet);

            // 设置AO采样率
            BRet = USB3000DLL.SetUSB3AoSampleRate(DevIndex, (byte)i, AoSampleRate);
            Console.WriteLine(BRet);

            BRet = USB3000DLL.SetUSB3AoTrigSource(DevIndex, (byte)i, AoTrigSource);   //设置触发方式
            Console.WriteLine(BRet);

            // 设置AO转换源
            BRet = USB3000DLL.SetUSB3AoConvSource(DevIndex, (byte)i, AoConvSource);
            Console.WriteLine(BRet);

            // 设置输出周期
            BRet = USB3000DLL.SetUSB3AoCycle(DevIndex, (byte)i, AoCycle);   //设置缓冲区循环输出
            Console.WriteLine(BRet);

            // 写入缓冲数据
            BRet = USB3000DLL.SetUSB3AoDataFifo(DevIndex, (byte)i, AoBuffer, Len);   //输出缓冲区
            Console.WriteLine(BRet);

        }
        // 设置AO四通道同步
        BRet = USB3000DLL.SetUSB3AoSync(DevIndex, ChSync);
        Console.WriteLine(BRet);

        // AO将缓冲区的数据循环输出
        BRet = USB3000DLL.SetUSB3GlobalSoftTrig(DevIndex);
        Console.WriteLine(BRet);

        Console.WriteLine("Ao all channel sync outputting -1V and 1V sine wave, Please Enter to stop.");
        // ReadLine blocks the main thread; the device keeps outputting while the program waits.
        Console.ReadLine();

        // 清除全局软件触发
        BRet = USB3000DLL.SetUSB3ClrGlobalSoftTrig(DevIndex);
        Console.WriteLine(BRet);

        // 通道输出偏置电压
        for (int i = 0; i < 4; i++)
        {
            // Each channel is set with its own call; the four-value SetUSB3AoImmediately4Chans
            // entry point declared below is not used for this.
            BRet = USB3000DLL.SetUSB3AoImmediately(DevIndex, (byte)i, VoltageBias);   // 设置AO输出
            Console.WriteLine(BRet.ToString() + " " + i.ToString() + "_AoChannel is 0V");

            // The FIFO is cleared after the immediate write, so the channel ends with no queued
            // samples.
            BRet = USB3000DLL.SetUSB3ClrAoFifo(DevIndex, (byte)i);   //清除AO FIFO
            Console.WriteLine(BRet);
        }

        // Closing comes last because every earlier call depends on DevIndex being open.
        BRet = USB3000DLL.USB3CloseDevice(DevIndex);
        Console.WriteLine(BRet);
    }

    /// <summary>
    /// Fills indexes 0 to 999 of the array with two full periods of a sine wave, so values lie in
    /// -1 to 1. The array's length is not read, so it needs at least 1000 elements.
    /// </summary>
    static void SetAoTestBuffer(float[] array)
    {
        for (int i = 0; i < 1000; i++)
        {
            // The angle rises in equal steps from -2π to 2π. For example, i = 0 gives -2π and i =
            // 999 gives -2π + 4π·999/999 = 2π. Dividing by 999.0 instead of 1000 makes both end
            // points land exactly on the range ends, and it keeps the division in floating point.
            double angle = -2 * Math.PI + (2 * 2 * Math.PI) * i / 999.0;
            // The sine is computed in double and narrowed to float, the element type that
            // SetUSB3AoDataFifo marshals.
            array[i] = (float)Math.Sin(angle);
        }
    }

    /// <summary>
    /// Holds static extern declarations only. The DLL is resolved when the first of them is called,
    /// so a missing USB3000.dll shows up as an exception at the USB3OpenDevice call.
    /// </summary>
    private class USB3000DLL
    {
        /// <summary>
        /// With no CallingConvention set, these imports use the platform default; FindUSB3DAQ is
        /// the only one that takes no arguments at all.
        /// </summary>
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
        //////AI configure and control function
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

        //////DI configure and control function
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

        //////DO configure and control function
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
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoDataFifo")]
        public static extern int SetUSB3DoDataFifo(int DevIndex, uint[] Value, uint Len);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrDoFifo")]
        public static extern int SetUSB3ClrDoFifo(int DevIndex);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoWaveCtrl")]
        public static extern int SetUSB3DoWaveCtrl(int DevIndex, uint Chan);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoImmediately")]
        public static extern int SetUSB3DoImmediately(int DevIndex, uint Chan, uint Value);
        //////AO configure and control function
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
        //TriggerSet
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
        //ExtTrigOutSet
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3ExtTrigOutSource")]
        public static extern int SetUSB3ExtTrigOutSource(int DevIndex, byte Source);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3ExtConvOutSource")]
        public static extern int SetUSB3ExtConvOutSource(int DevIndex, byte Source);
        //IOAIDI
        [DllImport("USB3000.dll", EntryPoint = "USB3GetAi")]
        public static extern int USB3GetAi(int DevIndex, uint Points, float[] Ai, int TimeOut);
        [DllImport("USB3000.dll", EntryPoint = "USB3GetDi")]
        public static extern int USB3GetDi(int DevIndex, uint Points, byte[] Di, int TimeOut);
    }
}
