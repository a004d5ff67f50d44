/*
 * Drives one USB data-acquisition device through a native library. It finds devices, opens the one
 * at index 0 and sets up analog input channel 0 and counter channel 0. It then starts acquisition
 * with an analog-input software trigger and reads and prints ten rounds of 100 analog and 100
 * counter samples. Every native call returns an int status, which Main keeps in one reused
 * variable and writes to the console; only the first channel loop branches on it. The nested
 * USB3000DLL class holds the P/Invoke declarations, and Main calls them in a fixed order: find,
 * open, configure, clear buffers, trigger, read, clear, close.
 */
using System;
using System.Runtime.InteropServices;

namespace ai_ct_sync
{
    /// <summary>
    /// Holds only the entry point and the nested import class and has no fields, so the only value
    /// shared across the native calls is the device index passed to each.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Runs the whole session top to bottom and ignores its arguments. The locals below are
        /// fixed settings passed straight to the native calls, so changing a setting means editing
        /// its initial value here.
        /// </summary>
        static void Main(string[] args)
        {
            // Receives analog samples from USB3GetAi. The native call gets a pointer to this array
            // but not its length, so the array must hold at least as many elements as the Points
            // argument; 2400 covers the 100 requested.
            float[] data = new float[2400];
            // Receives counter samples from USB3GetCt under the same size rule: 1000 elements
            // against 100 requested points.
            UInt32[] ct = new UInt32[1000];

            // Counts read rounds; the loop below runs it from 0 to 9.
            int rcnt;

            // Holds each native status code in turn, and every call overwrites the previous value,
            // so a code has to be used before the next call.
            int number;

            // Device index passed to every call. The open below uses this index whatever
            // FindUSB3DAQ returned.
            int index = 0;
            //timeout period
            int time_out = 200;
            //ai range
            float Ai_Vol = 10.24F;

            // Counter channel used for configuration, reads and cleanup alike, so all counter
            // calls address the same channel.
            byte Ct_Channel = 0x0;
            // Number of points requested per read, cast to uint at each call. The two print loops
            // use a literal 100 rather than this value, so setting it above 100 prints only the
            // first 100, and setting it below 100 prints entries beyond the requested count.
            int average_num = 100;
            
            // trigger mode
            byte TrigSource = 0;
            
            // Passed unchanged to SetUSB3AiSampleRate as its SamplePeriod argument; the native
            // library defines the unit.
            uint InterSamplePeriod = 1000000;
            // Analog sample mode, passed to SetUSB3AiSampleMode.
            byte Ai_SampleMode = 0;

            //single-ended0 ,differential 1
            byte Ai_CH_Mode = 1;  

            //ConvSource
            byte AiConvSourceExtern = 0;//default
            // Goes to the counter channel's SetCtConvSource; the analog input takes
            // AiConvSourceExtern instead.
            byte AiConvSourceExtern0 = 2;

            // Counter sample mode, passed to SetCtSampleMode.
            byte Ct_SampleMode = 1;
            //32bit	hard reset, no dead time
            byte Ct_RunMode = 0x5;

            //software Soft trigger
            byte Ct_TriggerGateMode = 0x6;
            // Passed to SetCtZValue. ALev and BLev go to SetCtZPhase, and CtZEnable goes to
            // SetCtZEnable.
            uint CtZValue = 0;         
            //CT 90 mode
            byte ALev = 0;      
            byte BLev = 0;
            // Passed to SetCtZEnable, which runs after the Z-phase levels and value are set.
            byte CtZEnable = 0;

            // Loop counter for the eight-channel pass below.
            int chan;
            // Loop counter for the channels that get the chosen mode and range; its bound of 1
            // limits this to channel 0.
            int aichan;

            // The result is printed with a device-number label and then overwritten by the open
            // status.
            number = USB3000DLL.FindUSB3DAQ();
            System.Console.WriteLine(string.Format("Device_number: {0}", number));
            // Opens the device at index. Every later call passes the same index, and
            // USB3CloseDevice at the end pairs with this call.
            number = USB3000DLL.USB3OpenDevice(index);
            System.Console.WriteLine(number);
            
            // Serial number and model come back as plain ints and are only printed.
            int Device_SN = USB3000DLL.USB3ReadDevcieSN(index);
            int Device_Model = USB3000DLL.USB3ReadDevcieModel(index);

            System.Console.WriteLine(string.Format("Device_Index: {0} Device_SN: {1} Device_Model: {2}", index,Device_SN,Device_Model));

            //Advance
            for (chan = 0; chan < 8; chan++)
            {
                // Sets selection 0 on channels 0 through 7 before the next loop sets channel 0 to
                // Ai_CH_Mode, so channels 1 to 7 keep 0 and channel 0 ends at 1. Only this loop
                // checks the status, printing it when non-zero.
                number = USB3000DLL.SetUSB3AiChanSel(index, (byte)chan, 0);
                if (number != 0)
                {
                    System.Console.WriteLine(number);
                }
            }
            for (aichan = 0; aichan < 1; aichan++)
            {
                // Overwrites channel 0's selection with Ai_CH_Mode. This has to follow the
                // eight-channel pass, which would otherwise reset it back to 0.
                number = USB3000DLL.SetUSB3AiChanSel(index, (byte)aichan, Ai_CH_Mode);
                System.Console.WriteLine(number);
                // Range is set per channel, and only for the channels in this loop.
                number = USB3000DLL.SetUSB3AiRange(index, (byte)aichan, Ai_Vol);
                System.Console.WriteLine(number);
            }
            number = USB3000DLL.SetUSB3AiSampleMode(index, Ai_SampleMode);
            System.Console.WriteLine(number);
            // Connect type is passed as a literal 1 rather than a named setting.
            number = USB3000DLL.SetUSB3AiConnectType(index, 1);
            System.Console.WriteLine(number);
            number = USB3000DLL.SetUSB3AiSampleRate(index, InterSamplePeriod);
            System.Console.WriteLine(number);
            // Analog conversion source gets value 0, while the counter gets AiConvSourceExtern0.
            number = USB3000DLL.SetUSB3AiConvSource(index, AiConvSourceExtern);
            System.Console.WriteLine(number);
            // Clears the analog FIFO after the sample settings and before the soft trigger, so the
            // FIFO is emptied before the first read.
            number = USB3000DLL.SetUSB3ClrAiFifo(index);
            System.Console.WriteLine(number);

            number = USB3000DLL.SetUSB3AiTrigSource(index, TrigSource);
            System.Console.WriteLine(number);

            // Counter channel configuration follows, every call using Ct_Channel. It sets
            // conversion source, run mode, sample mode and trigger source, then the Z-phase
            // levels, value and enable.
            number = USB3000DLL.SetCtConvSource(index,Ct_Channel,AiConvSourceExtern0);
            System.Console.WriteLine(number);
            number = USB3000DLL.SetCtRunMode(index, Ct_Channel,Ct_RunMode);
            System.Console.WriteLine(number);
            number = USB3000DLL.SetCtSampleMode(index,Ct_Channel,Ct_SampleMode);
            System.Console.WriteLine(number);
            number = USB3000DLL.SetCtTrigSource(index, Ct_Channel, Ct_TriggerGateMode);
            System.Console.WriteLine(number);
            number = USB3000DLL.SetCtZPhase(index, Ct_Channel, ALev, BLev);
            System.Console.WriteLine(number);
            number = USB3000DLL.SetCtZValue(index, Ct_Channel, CtZValue);
            System.Console.WriteLine(number);
            number = USB3000DLL.SetCtZEnable(index, Ct_Channel, CtZEnable);
            System.Console.WriteLine(number);
            // The counter FIFO is cleared last among the counter settings, just before the soft
            // trigger.
            number = USB3000DLL.SetCtClrFifo(index,Ct_Channel);
            System.Console.WriteLine(number);

            // This is the only trigger call Main issues, and it targets analog input; no
            // SetCtSoftTrig call is made for the counter channel.
            number = USB3000DLL.SetUSB3AiSoftTrig(index);
            System.Console.WriteLine(number);

            // Ten rounds, each reading analog data and then counter data; both reads share
            // time_out and average_num.
            for (rcnt = 0; rcnt < 10; rcnt++)
            {
                // Requests average_num points into data with time_out as the limit; the native
                // side writes straight into the array. The return value is only printed as the
                // remaining-buffer count, and the print loop runs whatever it reports.
                int aircnt = USB3000DLL.USB3GetAi(index, (uint)average_num, data, time_out);
                System.Console.WriteLine(string.Format("ai_remain_buffer: {0}", aircnt));

                //Output an array of data
                System.Console.WriteLine("Ai0 100 data points£º");
                for (int j = 0; j < 100; j++)
                {
                    // Prints one value per line; the format's trailing space comes just before
                    // each newline.
                    System.Console.WriteLine(string.Format("{0} ", data[j]));
                }
                System.Console.WriteLine();

                // Same pattern for counter channel Ct_Channel: average_num points into ct, with
                // the return value only printed.
                int ctcnt = USB3000DLL.USB3GetCt(index, Ct_Channel, (uint)average_num, ct, time_out);
                System.Console.WriteLine(string.Format("ct_remain_buffer: {0}", ctcnt));

                //Output an array of data
                System.Console.WriteLine("ct0 100 data points£º");
                for (int j = 0; j < 100; j++)
                {
                    // The cast to int runs unchecked by default, so raw counts above int.MaxValue
                    // print negative: 4294967295 prints as -1 and 2147483648 as -2147483648.
                    System.Console.WriteLine(string.Format("{0} ", (int)ct[j]));
                }
                System.Console.WriteLine();
            }

            System.Console.WriteLine("Press Enter to continue...");
            // Blocks until a key is pressed, so the device stays open and configured until then.
            System.Console.ReadKey();

            // Cleanup order is to clear the trigger, then empty the analog and counter FIFOs, then
            // close.
            number = USB3000DLL.SetUSB3ClrTrigger(index);
            System.Console.WriteLine(number);
            number = USB3000DLL.SetUSB3ClrAiFifo(index);
            System.Console.WriteLine(number);
            number = USB3000DLL.SetCtClrFifo(index,Ct_Channel);
            System.Console.WriteLine(number);

            // Closes the device opened earlier at the same index. No try/finally wraps the
            // session, so an exception thrown earlier skips this close.
            number = USB3000DLL.USB3CloseDevice(index);
            System.Console.WriteLine(number);
        }

        /// <summary>
        /// Import table in which each extern method binds through EntryPoint to the export of that
        /// name in USB3000.dll. The binding is resolved at the first call, so a missing DLL or
        /// export surfaces there as DllNotFoundException or EntryPointNotFoundException rather than
        /// at startup. Every function returns an int status.
        /// </summary>
        class USB3000DLL
        {

            //base function   
            [DllImport("USB3000.dll", EntryPoint = "FindUSB3DAQ")]
            public static extern int FindUSB3DAQ();
            [DllImport("USB3000.dll", EntryPoint = "USB3OpenDevice")]
            public static extern int USB3OpenDevice(int DevIndex);
            [DllImport("USB3000.dll", EntryPoint = "USB3CloseDevice")]
            public static extern int USB3CloseDevice(int DevIndex);
            /// <summary>
            /// Only the EntryPoint string has to match the exported name exactly; the C# method
            /// name is free, but changing the string breaks the lookup.
            /// </summary>
            [DllImport("USB3000.dll", EntryPoint = "USB3ReadDevcieSN")]
            public static extern int USB3ReadDevcieSN(int DevIndex);
            [DllImport("USB3000.dll", EntryPoint = "USB3ReadDevcieModel")]
            public static extern int USB3ReadDevcieModel(int DevIndex);
            
            //Ai fucntion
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

            //Di function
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

            //Do fucntion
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
            /// The native side receives only a pointer to Value, so the array's size reaches it
            /// solely through Len.
            /// </summary>
            [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoDataFifo")]
            public static extern int SetUSB3DoDataFifo(int DevIndex, uint[] Value, uint Len);

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrDoFifo")]
            public static extern int SetUSB3ClrDoFifo(int DevIndex);

            //Du function
            [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoWaveCtrl")]
            public static extern int SetUSB3DoWaveCtrl(int DevIndex, uint Chan);

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoImmediately")]
            public static extern int SetUSB3DoImmediately(int DevIndex, uint Chan, uint Value);

            //Ao function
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
            /// As with the digital-output FIFO, Voltage arrives as a bare pointer and Len carries
            /// its size.
            /// </summary>
            [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoDataFifo")]
            public static extern int SetUSB3AoDataFifo(int DevIndex, byte Chan, float[] Voltage, uint Len);

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrAoFifo")]
            public static extern int SetUSB3ClrAoFifo(int DevIndex, byte Chan);

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoSync")]
            public static extern int SetUSB3AoSync(int DevIndex, byte Chans);

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoImmediately")]
            public static extern int SetUSB3AoImmediately(int DevIndex, byte Chan, float Voltage);

            //Counter Channel function
            [DllImport("USB3000.dll", EntryPoint = "SetCtRunMode")]
            public static extern int SetCtRunMode(int DevIndex, byte Chan, byte CtRunMode);

            /// <summary>
            /// Counter setters take a byte Chan after the device index, so one device index
            /// addresses several counter channels.
            /// </summary>
            [DllImport("USB3000.dll", EntryPoint = "SetCtSampleMode")]
            public static extern int SetCtSampleMode(int DevIndex, byte Chan, byte CtSampleMode);

            [DllImport("USB3000.dll", EntryPoint = "SetCtSampleRate")]
            public static extern int SetCtSampleRate(int DevIndex, byte Chan, uint SamplePeriod);

            [DllImport("USB3000.dll", EntryPoint = "SetCtTrigSource")]
            public static extern int SetCtTrigSource(int DevIndex, byte Chan, byte CtTrigSource);

            [DllImport("USB3000.dll", EntryPoint = "SetCtConvSource")]
            public static extern int SetCtConvSource(int DevIndex, byte Chan, byte CtConvSource);

            [DllImport("USB3000.dll", EntryPoint = "SetCtCountEdge")]
            public static extern int SetCtCountEdge(int DevIndex, byte Chan, byte CtCountEdge);

            [DllImport("USB3000.dll", EntryPoint = "SetCtValue")]
            public static extern int SetCtValue(int DevIndex, byte Chan, UInt32 Value);

            [DllImport("USB3000.dll", EntryPoint = "SetCtOverflowValueEdgeCount")]
            public static extern int SetCtOverflowValueEdgeCount(int DevIndex, byte Chan, UInt32 OverflowValue);

            [DllImport("USB3000.dll", EntryPoint = "SetCtFrontPartValueEdgeCount")]
            public static extern int SetCtFrontPartValueEdgeCount(int DevIndex, byte Chan, UInt32 FrontPartValue);

            [DllImport("USB3000.dll", EntryPoint = "SetCtReloadValueEdgeCount")]
            public static extern int SetCtReloadValueEdgeCount(int DevIndex, byte Chan, UInt32 ReloadValue);

            [DllImport("USB3000.dll", EntryPoint = "SetCtDirEdgeCount")]
            public static extern int SetCtDirEdgeCount(int DevIndex, byte Chan, byte Dir);

            [DllImport("USB3000.dll", EntryPoint = "SetCtPulseWidthStartEdge")]
            public static extern int SetCtPulseWidthStartEdge(int DevIndex, byte Chan, byte StartEdge);

            [DllImport("USB3000.dll", EntryPoint = "SetCtInternalSrcPeriod")]
            public static extern int SetCtInternalSrcPeriod(int DevIndex, byte Chan, UInt32 Period);

            [DllImport("USB3000.dll", EntryPoint = "SetCtSrcSel")]
            public static extern int SetCtSrcSel(int DevIndex, byte Chan, byte SrcSel);

            [DllImport("USB3000.dll", EntryPoint = "SetCtEncodeMode")]
            public static extern int SetCtEncodeMode(int DevIndex, byte Chan, byte EncodeMode);

            [DllImport("USB3000.dll", EntryPoint = "SetCtZPhase")]
            public static extern int SetCtZPhase(int DevIndex, byte Chan, byte ALev, byte BLev);

            [DllImport("USB3000.dll", EntryPoint = "SetCtZValue")]
            public static extern int SetCtZValue(int DevIndex, byte Chan, UInt32 Value);

            [DllImport("USB3000.dll", EntryPoint = "SetCtZEnable")]
            public static extern int SetCtZEnable(int DevIndex, byte Chan, byte Enable);

            [DllImport("USB3000.dll", EntryPoint = "SetCtSoftTrig")]
            public static extern int SetCtSoftTrig(int DevIndex, byte Chan);
            [DllImport("USB3000.dll", EntryPoint = "SetCtClrFifo")]
            public static extern int SetCtClrFifo(int DevIndex, byte Chan);

            //trigger function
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

            //trigger export function
            [DllImport("USB3000.dll", EntryPoint = "SetUSB3ExtTrigOutSource")]
            public static extern int SetUSB3ExtTrigOutSource(int DevIndex, byte Source);
            [DllImport("USB3000.dll", EntryPoint = "SetUSB3ExtConvOutSource")]
            public static extern int SetUSB3ExtConvOutSource(int DevIndex, byte Source);


            //read Ai function
            [DllImport("USB3000.dll", EntryPoint = "USB3GetAi")]
            public static extern int USB3GetAi(int DevIndex, uint Points, float[] Ai, int TimeOut);

            //read Di function
            [DllImport("USB3000.dll", EntryPoint = "USB3GetDi")]
            public static extern int USB3GetDi(int DevIndex, uint Points, byte[] Di, int TimeOut);

            //read Ct function
            [DllImport("USB3000.dll", EntryPoint = "USB3GetCt")]
            public static extern int USB3GetCt(int DevIndex, byte Chan, uint Points, UInt32[] Ct, int TimeOut);

            /// <summary>
            /// ref passes the address of one UInt32, so the native side writes the latest value
            /// directly into the caller's variable.
            /// </summary>
            [DllImport("USB3000.dll", EntryPoint = "GetLatestCtValue")]
            public static extern int GetLatestCtValue(int DevIndex, byte Chan, ref UInt32 Ct, int TimeOut);

        }

    }
}
