/*
 * Configures three counter channels of a data-acquisition device through the native library, reads
 * one packed sample from each of them 100 times, and turns each sample into a duty-cycle
 * percentage and two scaled widths. Control runs in a fixed order: open the device, configure and
 * trigger each channel, poll, clear the trigger and each channel's FIFO, then close. Device index
 * 0 and one buffer are shared by every call. Each native return value is printed and execution
 * continues whatever it is.
 */
using System;
using System.Runtime.InteropServices;

class Program
{
    static void Main(string[] args)
    {
        // One element, matching get_points. The array and the Points count are passed to native
        // code together, so they must change in step. The buffer is reused for every channel and
        // pass, so after a failed read it still holds the previous value.
        UInt32[] buffer_ct = new UInt32[1];
        // Every call in Main uses this index, from USB3OpenDevice through USB3CloseDevice.
        Int32 local_device_index = 0;
        // The mode values here and below are passed to the library as they stand; their meanings
        // come from the native side.
        byte ct_run_mode = 2;
        byte ct_sample_mode = 1;
        // The literal is one billion, which fits in UInt32 (maximum about 4.29 billion). It is
        // passed to SetCtSampleRate as that call's SamplePeriod argument.
        UInt32 ct_period = 1000000000;
        uint get_points = 1;
        const byte ct_trig_source = 0;
        const byte ct_conv_source = 0;
        // Used twice: once to configure each channel, and again as the factor that scales the raw
        // widths. Changing it here changes both, so the scaling stays tied to the configured
        // value.
        const UInt32 internal_src_period = 10000;
        // Passed as the TimeOut argument of each USB3GetCt call.
        const int default_timeout_for_USB3000 = 1000;
        // The returned code is only printed. The calls that follow run even if opening failed.
        Int32 ret = USB3000DLL.USB3OpenDevice(local_device_index);
        Console.WriteLine(ret);
        //CT configuration
        for (byte _ct_channel = 0; _ct_channel < 3; _ct_channel++)
        {
            // Each channel gets the same settings. Within a channel, all settings come first, then
            // its FIFO is cleared, then the software trigger is issued. New settings should go
            // before the clear and trigger to keep that order.
            ret = USB3000DLL.SetCtRunMode(local_device_index, _ct_channel, ct_run_mode);
            Console.WriteLine(ret);
            ret = USB3000DLL.SetCtSampleMode(local_device_index, _ct_channel, ct_sample_mode);
            Console.WriteLine(ret);
            ret = USB3000DLL.SetCtSampleRate(local_device_index, _ct_channel, ct_period);
            Console.WriteLine(ret);
            ret = USB3000DLL.SetCtInternalSrcPeriod(local_device_index, _ct_channel, internal_src_period);
            Console.WriteLine(ret);
            ret = USB3000DLL.SetCtTrigSource(local_device_index, _ct_channel, ct_trig_source);
            Console.WriteLine(ret);
            ret = USB3000DLL.SetCtConvSource(local_device_index, _ct_channel, ct_conv_source);
            Console.WriteLine(ret);
            ret = USB3000DLL.SetCtClrFifo(local_device_index, _ct_channel);
            Console.WriteLine(ret);
            ret = USB3000DLL.SetCtSoftTrig(local_device_index, _ct_channel);
            Console.WriteLine(ret);
        }

        // 100 passes over 3 channels gives 300 reads in all, taken in the order channel 0, 1, 2 on
        // each pass.
        for (int _outer_loop_time = 0; _outer_loop_time < 100; _outer_loop_time++)
        {
            for (byte _ct_channel = 0; _ct_channel < 3; _ct_channel++)
            {
                // Requests get_points values into buffer_ct. The return value is only printed and
                // tested for a negative sign.
                int retct = USB3000DLL.USB3GetCt(local_device_index, _ct_channel, get_points, buffer_ct, default_timeout_for_USB3000);
                Console.WriteLine(String.Format("{0} _ct_channel: ct_remain_buffer: {1}", _ct_channel, retct));
                // A negative result skips decoding for this channel only, so the stale buffer
                // contents are not reported as a new measurement.
                if (retct < 0) continue;
                // The cast runs unchecked by default, so a raw value at or above 0x80000000
                // becomes negative. The arithmetic right shift then fills with sign bits, but the
                // & 0xFFFF mask below still recovers the upper 16 bits exactly.
                int ct_value = (int)buffer_ct[0];
                // The sample packs two 16-bit counts: the high half is read as the positive width
                // and the low half as the negative width. For example, 0x00030001 gives 3 here and
                // 1 below.
                int Positive_width_value = (ct_value >> 16) & 0xFFFF;
                // Scaled in float. Continuing the example, 3 × 10000 gives 30000 and 1 × 10000
                // gives 10000. The largest count, 65535, gives 655350000, which is beyond float's
                // exact integer range, so the printed figure can be rounded.
                float positive_width_float_value = Positive_width_value * (float)internal_src_period;
                int negative_width_value = (ct_value >> 0) & 0xFFFF;
                float negative_width_float_value = negative_width_value * (float)internal_src_period;
                // Gives the positive share of the period as a percentage: 30000 / (30000 + 10000)
                // × 100 = 75. If both counts are zero, the float division yields NaN, which is
                // printed without an exception being thrown.
                float pwm = positive_width_float_value / (positive_width_float_value + negative_width_float_value) * 100;
                Console.WriteLine(String.Format("PWM: {0}% positive_width: {1} (s) negative_width: {2} (s)", pwm, positive_width_float_value, negative_width_float_value));
            }
        }
        // Teardown clears the trigger once for the whole device, then clears each counter FIFO,
        // then closes the device.
        ret = USB3000DLL.SetUSB3ClrTrigger(local_device_index);
        Console.WriteLine(ret);
        for (byte _ct_channel = 0; _ct_channel < 3; _ct_channel++)
        {
            ret = USB3000DLL.SetCtClrFifo(local_device_index, _ct_channel);
            Console.WriteLine(ret);
        }
        ret = USB3000DLL.USB3CloseDevice(local_device_index);
        Console.WriteLine(ret);
    }
    /// <summary>
    /// Holds P/Invoke declarations for the native library, each bound to the export named in its
    /// EntryPoint. Scalars are passed by value. A UInt32[] or float[] parameter is marshaled as a
    /// pointer to the array's first element for the duration of the call, so any count parameter
    /// beside it should not exceed the array length. Main calls only the device open and close
    /// functions, the counter setup, trigger and FIFO functions, SetUSB3ClrTrigger and USB3GetCt.
    /// </summary>
    class USB3000DLL
    {
        [DllImport("USB3000.dll", EntryPoint = "FindUSB3DAQ")]
        public static extern Int32 FindUSB3DAQ();
        [DllImport("USB3000.dll", EntryPoint = "USB3OpenDevice")]
        public static extern Int32 USB3OpenDevice(Int32 DevIndex);
        [DllImport("USB3000.dll", EntryPoint = "USB3CloseDevice")]
        public static extern Int32 USB3CloseDevice(Int32 DevIndex);
        [DllImport("USB3000.dll", EntryPoint = "USB3ReadDevcieSN")]
        public static extern Int32 USB3ReadDevcieSN(Int32 DevIndex);
        [DllImport("USB3000.dll", EntryPoint = "USB3ReadDevcieModel")]
        public static extern Int32 USB3ReadDevcieModel(Int32 DevIndex);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AiSampleRate")]
        public static extern Int32 SetUSB3AiSampleRate(Int32 DevIndex, UInt32 SamplePeriod);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AiSampleMode")]
        public static extern Int32 SetUSB3AiSampleMode(Int32 DevIndex, byte AiSampleMode);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AiConnectType")]
        public static extern Int32 SetUSB3AiConnectType(Int32 DevIndex, byte AiConnectType);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AiRange")]
        public static extern Int32 SetUSB3AiRange(Int32 DevIndex, byte Chan, float AiRange);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AiChanSel")]
        public static extern Int32 SetUSB3AiChanSel(Int32 DevIndex, byte Chan, byte Sel);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AiTrigSource")]
        public static extern Int32 SetUSB3AiTrigSource(Int32 DevIndex, byte AiTrigSource);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AiConvSource")]
        public static extern Int32 SetUSB3AiConvSource(Int32 DevIndex, byte AiConvSource);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AiPreTrigPoints")]
        public static extern Int32 SetUSB3AiPreTrigPoints(Int32 DevIndex, UInt32 AiPreTrigPoints);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AiOneShotPoints")]
        public static extern Int32 SetUSB3AiOneShotPoints(Int32 DevIndex, UInt32 AiOneShotPoints);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrAiFifo")]
        public static extern Int32 SetUSB3ClrAiFifo(Int32 DevIndex);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DiSampleRate")]
        public static extern Int32 SetUSB3DiSampleRate(Int32 DevIndex, UInt32 SamplePeriod);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DiSampleMode")]
        public static extern Int32 SetUSB3DiSampleMode(Int32 DevIndex, byte DiSampleMode);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DiTrigSource")]
        public static extern Int32 SetUSB3DiTrigSource(Int32 DevIndex, byte DiTrigSource);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DiConvSource")]
        public static extern Int32 SetUSB3DiConvSource(Int32 DevIndex, byte DiConvSource);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DiPreTrigPoints")]
        public static extern Int32 SetUSB3DiPreTrigPoints(Int32 DevIndex, UInt32 DiPreTrigPoints);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DiOneShotPoints")]
        public static extern Int32 SetUSB3DiOneShotPoints(Int32 DevIndex, UInt32 DiOneShotPoints);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrDiFifo")]
        public static extern Int32 SetUSB3ClrDiFifo(Int32 DevIndex);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoSampleRate")]
        public static extern Int32 SetUSB3DoSampleRate(Int32 DevIndex, UInt32 SamplePeriod);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoSampleMode")]
        public static extern Int32 SetUSB3DoSampleMode(Int32 DevIndex, byte DoSampleMode);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoTrigSource")]
        public static extern Int32 SetUSB3DoTrigSource(Int32 DevIndex, byte DoTrigSource);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoConvSource")]
        public static extern Int32 SetUSB3DoConvSource(Int32 DevIndex, byte DoConvSource);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoCycle")]
        public static extern Int32 SetUSB3DoCycle(Int32 DevIndex, UInt32 DoCycle);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoDataFifo")]
        public static extern Int32 SetUSB3DoDataFifo(Int32 DevIndex, UInt32[] Value, UInt32 Len);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrDoFifo")]
        public static extern Int32 SetUSB3ClrDoFifo(Int32 DevIndex);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoWaveCtrl")]
        public static extern Int32 SetUSB3DoWaveCtrl(Int32 DevIndex, UInt32 Chan);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoImmediately")]
        public static extern Int32 SetUSB3DoImmediately(Int32 DevIndex, UInt32 Chan, UInt32 Value);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoSampleRate")]
        public static extern Int32 SetUSB3AoSampleRate(Int32 DevIndex, byte Chan, UInt32 SamplePeriod);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoSampleMode")]
        public static extern Int32 SetUSB3AoSampleMode(Int32 DevIndex, byte Chan, byte AoSampleMode);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoTrigSource")]
        public static extern Int32 SetUSB3AoTrigSource(Int32 DevIndex, byte Chan, byte AoTrigSource);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoConvSource")]
        public static extern Int32 SetUSB3AoConvSource(Int32 DevIndex, byte Chan, byte AoConvSource);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoCycle")]
        public static extern Int32 SetUSB3AoCycle(Int32 DevIndex, byte Chan, byte AoCycle);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoDataFifo")]
        public static extern Int32 SetUSB3AoDataFifo(Int32 DevIndex, byte Chan, float[] Voltage, UInt32 Len);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrAoFifo")]
        public static extern Int32 SetUSB3ClrAoFifo(Int32 DevIndex, byte Chan);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoSync")]
        public static extern Int32 SetUSB3AoSync(Int32 DevIndex, byte Chans);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoImmediately")]
        public static extern Int32 SetUSB3AoImmediately(Int32 DevIndex, byte Chan, float Voltage);

        [DllImport("USB3000.dll", EntryPoint = "SetCtRunMode")]
        public static extern Int32 SetCtRunMode(Int32 DevIndex, byte Chan, byte CtRunMode);
        [DllImport("USB3000.dll", EntryPoint = "SetCtSampleMode")]
        public static extern Int32 SetCtSampleMode(Int32 DevIndex, byte Chan, byte CtSampleMode);
        [DllImport("USB3000.dll", EntryPoint = "SetCtSampleRate")]
        public static extern Int32 SetCtSampleRate(Int32 DevIndex, byte Chan, UInt32 SamplePeriod);
        [DllImport("USB3000.dll", EntryPoint = "SetCtTrigSource")]
        public static extern Int32 SetCtTrigSource(Int32 DevIndex, byte Chan, byte CtTrigSource);
        [DllImport("USB3000.dll", EntryPoint = "SetCtConvSource")]
        public static extern Int32 SetCtConvSource(Int32 DevIndex, byte Chan, byte CtConvSource);
        [DllImport("USB3000.dll", EntryPoint = "SetCtCountEdge")]
        public static extern Int32 SetCtCountEdge(Int32 DevIndex, byte Chan, byte CtCountEdge);
        [DllImport("USB3000.dll", EntryPoint = "SetCtValue")]
        public static extern Int32 SetCtValue(Int32 DevIndex, byte Chan, UInt32 Value);
        [DllImport("USB3000.dll", EntryPoint = "SetCtOverflowValueEdgeCount")]
        public static extern Int32 SetCtOverflowValueEdgeCount(Int32 DevIndex, byte Chan, UInt32 OverflowValue);
        [DllImport("USB3000.dll", EntryPoint = "SetCtFrontPartValueEdgeCount")]
        public static extern Int32 SetCtFrontPartValueEdgeCount(Int32 DevIndex, byte Chan, UInt32 FrontPartValue);
        [DllImport("USB3000.dll", EntryPoint = "SetCtReloadValueEdgeCount")]
        public static extern Int32 SetCtReloadValueEdgeCount(Int32 DevIndex, byte Chan, UInt32 ReloadValue);
        [DllImport("USB3000.dll", EntryPoint = "SetCtDirEdgeCount")]
        public static extern Int32 SetCtDirEdgeCount(Int32 DevIndex, byte Chan, byte Dir);
        [DllImport("USB3000.dll", EntryPoint = "SetCtPulseWidthStartEdge")]
        public static extern Int32 SetCtPulseWidthStartEdge(Int32 DevIndex, byte Chan, byte StartEdge);
        /// <summary>
        /// Main passes internal_src_period here, the same value it uses to scale the decoded
        /// widths.
        /// </summary>
        [DllImport("USB3000.dll", EntryPoint = "SetCtInternalSrcPeriod")]
        public static extern Int32 SetCtInternalSrcPeriod(Int32 DevIndex, byte Chan, UInt32 Period);
        [DllImport("USB3000.dll", EntryPoint = "SetCtSrcSel")]
        public static extern Int32 SetCtSrcSel(Int32 DevIndex, byte Chan, byte SrcSel);
        [DllImport("USB3000.dll", EntryPoint = "SetCtEncodeMode")]
        public static extern Int32 SetCtEncodeMode(Int32 DevIndex, byte Chan, byte EncodeMode);
        /// <summary>
        /// Takes one channel and two separate byte levels, ALev and BLev.
        /// </summary>
        [DllImport("USB3000.dll", EntryPoint = "SetCtZPhase")]
        public static extern Int32 SetCtZPhase(Int32 DevIndex, byte Chan, byte ALev, byte BLev);
        [DllImport("USB3000.dll", EntryPoint = "SetCtZValue")]
        public static extern Int32 SetCtZValue(Int32 DevIndex, byte Chan, UInt32 Value);
        [DllImport("USB3000.dll", EntryPoint = "SetCtZEnable")]
        public static extern Int32 SetCtZEnable(Int32 DevIndex, byte Chan, byte Enable);
        /// <summary>
        /// Main issues this per channel only after that channel's FIFO has been cleared.
        /// </summary>
        [DllImport("USB3000.dll", EntryPoint = "SetCtSoftTrig")]
        public static extern Int32 SetCtSoftTrig(Int32 DevIndex, byte Chan);
        [DllImport("USB3000.dll", EntryPoint = "SetCtClrFifo")]
        public static extern Int32 SetCtClrFifo(Int32 DevIndex, byte Chan);


        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AiSoftTrig")]
        public static extern Int32 SetUSB3AiSoftTrig(Int32 DevIndex);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DiSoftTrig")]
        public static extern Int32 SetUSB3DiSoftTrig(Int32 DevIndex);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoSoftTrig")]
        public static extern Int32 SetUSB3DoSoftTrig(Int32 DevIndex);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoSoftTrig")]
        public static extern Int32 SetUSB3AoSoftTrig(Int32 DevIndex, byte Chan);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3GlobalSoftTrig")]
        public static extern Int32 SetUSB3GlobalSoftTrig(Int32 DevIndex);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrTrigger")]
        public static extern Int32 SetUSB3ClrTrigger(Int32 DevIndex);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrAiTrigger")]
        public static extern Int32 SetUSB3ClrAiTrigger(Int32 DevIndex);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrDiTrigger")]
        public static extern Int32 SetUSB3ClrDiTrigger(Int32 DevIndex);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrDoTrigger")]
        public static extern Int32 SetUSB3ClrDoTrigger(Int32 DevIndex);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrAoTrigger")]
        public static extern Int32 SetUSB3ClrAoTrigger(Int32 DevIndex, byte Chan);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrGlobalSoftTrig")]
        public static extern Int32 SetUSB3ClrGlobalSoftTrig(Int32 DevIndex);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3ExtTrigOutSource")]
        public static extern Int32 SetUSB3ExtTrigOutSource(Int32 DevIndex, byte Source);
        [DllImport("USB3000.dll", EntryPoint = "SetUSB3ExtConvOutSource")]
        public static extern Int32 SetUSB3ExtConvOutSource(Int32 DevIndex, byte Source);

        [DllImport("USB3000.dll", EntryPoint = "USB3GetAi")]
        public static extern Int32 USB3GetAi(Int32 DevIndex, UInt32 Points, float[] Ai, Int32 TimeOut);
        [DllImport("USB3000.dll", EntryPoint = "USB3GetDi")]
        public static extern Int32 USB3GetDi(Int32 DevIndex, UInt32 Points, byte[] Di, Int32 TimeOut);
        /// <summary>
        /// Ct is filled in place by the native call through the array pointer. Main passes a
        /// one-element array with Points set to 1 and treats a negative return as a failed read.
        /// </summary>
        [DllImport("USB3000.dll", EntryPoint = "USB3GetCt")]
        public static extern Int32 USB3GetCt(Int32 DevIndex, byte Chan, UInt32 Points, UInt32[] Ct, Int32 TimeOut);
        /// <summary>
        /// Unlike USB3GetCt, this passes a single UInt32 by reference, so the native side writes
        /// one value directly into the caller's variable.
        /// </summary>
        [DllImport("USB3000.dll", EntryPoint = "GetLatestCtValue")]
        public static extern Int32 GetLatestCtValue(Int32 DevIndex, byte Chan, ref UInt32 Ct, Int32 TimeOut);
    }
}
