using System;//provide fundamental classes and base classes(functions) that defining commonly-uesd value and references data type.
using System.Threading.Tasks; //support threading.
using System.Runtime.InteropServices; //support the call of non-.NET component.

namespace do_immediately
{
    class Program
    {
        /// <summary>
        /// Declares the native entry points of USB3000.dll for platform invoke. Each EntryPoint
        /// string must match the exported name exactly, so names such as "USB3ReadDevcieSN" have to
        /// keep their spelling. All functions return an int status, and the codes above are
        /// negative.
        /// </summary>
        private class USB3000DLL
        //Use DLLImport to encapsulate various functions of USB3000 into the C # of the application.
        {
            //   -2:parameter item invalid  -3:registration code error  -4: Write version not support   -5:USB device handle error
            [DllImport("USB3000.dll", EntryPoint = "FindUSB3DAQ")]//Find the total number of USB cards connected to the computer. 
            public static extern int FindUSB3DAQ();//The number of USB DAQ currently connected. The default maximum is 64.

            [DllImport("USB3000.dll", EntryPoint = "USB3OpenDevice")]//Open the data collection card to obtain the corresponding device handle. 
            public static extern int USB3OpenDevice(int DevIndex);//DevIndex ==> Hardware serial number.
    
    
            [DllImport("USB3000.dll", EntryPoint = "USB3CloseDevice")]//Close the data acquisition card and clean up resources. 
            public static extern int USB3CloseDevice(int DevIndex);//DevIndex ==> Enter the device handle, which is the value when you open the device. Generally, 0.

            /// <summary>
            /// The entry point is spelled "Devcie". Changing it to "Device" makes the first call
            /// throw EntryPointNotFoundException.
            /// </summary>
            [DllImport("USB3000.dll", EntryPoint = "USB3ReadDevcieSN")]//Read serial number of device
            public static extern int USB3ReadDevcieSN(int DevIndex);//Return device SN

            [DllImport("USB3000.dll", EntryPoint = "USB3ReadDevcieModel")]//Read device model
            public static extern int USB3ReadDevcieModel(int DevIndex);

            /// <summary>
            /// The sampling rate is 1e9 divided by SamplePeriod. A period of 1000 ns gives
            /// 1,000,000 samples per second, and the stated 100~250000 ns range spans 10 MHz down
            /// to 4 kHz.
            /// </summary>
            [DllImport("USB3000.dll", EntryPoint = "SetUSB3AiSampleRate")]//Set analog input sampling rate
            public static extern int SetUSB3AiSampleRate(int DevIndex, uint SamplePeriod);//SamplePeriod, 100~250000; unit --> ns

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3AiSampleMode")]//Set analog input sampling mode.
            public static extern int SetUSB3AiSampleMode(int DevIndex, byte AiSampleMode);//AiSampleMode, Scan: 0; Sync: 1

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3AiConnectType")]//设置模拟输入采集 USB30504 时，这个可以切换采集电压(0)/电流(1)/热电偶(2)
                                                                           //Set to switch the acquisition voltage (0)/current (1)/thermocouple (2) when the analog input collects USB30504
            public static extern int SetUSB3AiConnectType(int DevIndex, byte AiConnectType);//Relevant parameters:X30:0 fixed, ignored the X50:0:AI connection mode is voltage mode. 1:AI connection mode is current mode. 2: AI connection mode is thermocouple mode

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3AiRange")]//Set        channel         analog           input     range. 
            public static extern int SetUSB3AiRange(int DevIndex, byte Chan, float AiRange);//param: Chan, channel 0-------n-1.
                                                                                             //AiRange, page 8.

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3AiChanSel")]//Set analog input            channel           analog              acquisition.
            public static extern int SetUSB3AiChanSel(int DevIndex, byte Chan, byte Sel);//Chan, 0-7. Bit [0–7] selects channels 0–7; 0: not selected, 1: selected
                                                                                         //Sel: The N+Chan channel of the selected device. Select 1, unselect 0. param0-7

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3AiTrigSource")]//Set source of analog input collection..
            public static extern int SetUSB3AiTrigSource(int DevIndex, byte AiTrigSource);//X30：0: 1: 2:    X50:0: 1:

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3AiConvSource")]//Set the analog input acquisition conversion source.
            public static extern int SetUSB3AiConvSource(int DevIndex, byte AiConvSource);//0: 1: X30: 0: 1: X50 only for external conversion source support

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3AiPreTrigPoints")]//Set the trigger points before the analog input to be collected.  
            public static extern int SetUSB3AiPreTrigPoints(int DevIndex, uint AiPreTrigPoints);//Points before trigger. The size of the pre-trigger fifo storage depth.

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3AiOneShotPoints")]//Set the capacity of the analog input collection.
            public static extern int SetUSB3AiOneShotPoints(int DevIndex, uint AiOneShotPoints);//the number of points triggered. The depth of the storage of fifo after trigger

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrAiFifo")]//Clear the analog input fifo.
            public static extern int SetUSB3ClrAiFifo(int DevIndex);

            /// <summary>
            /// Uses the same period-to-rate rule as the analog input. A period of 250000 ns gives
            /// 4000 samples per second.
            /// </summary>
            [DllImport("USB3000.dll", EntryPoint = "SetUSB3DiSampleRate")]//Set digital input sampling rate(sampling frequency).
            public static extern int SetUSB3DiSampleRate(int DevIndex, uint SamplePeriod);//SamplePeriod, 100~250000; unit --> ns

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3DiSampleMode")]//Set digital input sampling mode.
            public static extern int SetUSB3DiSampleMode(int DevIndex, byte DiSampleMode);//DiSampleMode, Scan: 0; Sync: 1

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3DiTrigSource")]//Set digital input collection trigger source.
            public static extern int SetUSB3DiTrigSource(int DevIndex, byte DiTrigSource);//X30 can only select external trigger 0: 1:

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3DiConvSource")]//Set digital input collection conversion source.
            public static extern int SetUSB3DiConvSource(int DevIndex, byte DiConvSource);//X30: 0 :

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3DiPreTrigPoints")]//Set the trigger points before the digital input acquisition.
            public static extern int SetUSB3DiPreTrigPoints(int DevIndex, uint DiPreTrigPoints);//Points before trigger. The size of the pre-trigger fifo storage depth.

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3DiOneShotPoints")]//Set the collection points of the digital input collection.
            public static extern int SetUSB3DiOneShotPoints(int DevIndex, uint DiOneShotPoints);//the number of points triggered. The depth of the storage of fifo after trigger

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrDiFifo")]//Clear the digital input fifo.
            public static extern int SetUSB3ClrDiFifo(int DevIndex);

            /// <summary>
            /// The wider range here, 100~1000000000 ns, spans 10 MHz down to 1 Hz. A period of
            /// 1000000000 ns is one sample per second.
            /// </summary>
            [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoSampleRate")]//Set digital output waveform sampling rate.
            public static extern int SetUSB3DoSampleRate(int DevIndex, uint SamplePeriod);//SamplePeriod, 100~1000000000; unit --> ns

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoSampleMode")]//Set digital output waveform sampling mode.
            public static extern int SetUSB3DoSampleMode(int DevIndex, byte DoSampleMode);//DoSampleMode, only support Sync mode in cases.

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoTrigSource")]//Set the digital output waveform triggering source.
            public static extern int SetUSB3DoTrigSource(int DevIndex, byte DoTrigSource);

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoConvSource")]//Set digital output waveform conversion source.
            public static extern int SetUSB3DoConvSource(int DevIndex, byte DoConvSource);

            /// <summary>
            /// DoCycle is marshaled as a uint, not a bool, so the enable and disable states are
            /// passed as numbers.
            /// </summary>
            [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoCycle")]//Set digital output waveform loop enable.
            public static extern int SetUSB3DoCycle(int DevIndex, uint DoCycle);//Enable the loop (true) or disable the loop (false).

            /// <summary>
            /// Only a pointer to the first array element crosses to the native side. Len is the
            /// only size it receives, so Len must not exceed what Value holds.
            /// </summary>
            [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoDataFifo")]//Write data to the digital output waveform fifo.
            public static extern int SetUSB3DoDataFifo(int DevIndex, UInt32[] Value, UInt32 Len);//Value

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrDoFifo")]//Clear the digital output fifo.
            public static extern int SetUSB3ClrDoFifo(int DevIndex);

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoWaveCtrl")]//Set the channel where the output waveform is located.
            public static extern int SetUSB3DoWaveCtrl(int DevIndex, uint Chan);//Chan, channel, 0------7

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoImmediately")]// Set digital IO output (immediate update mode).
            public static extern int SetUSB3DoImmediately(int DevIndex, uint Chan, uint Value);//Immediately output digital quantity. Immediate digital output channel: 0 to 7, 8 to 15, 16 to 23, 24 to 31. Immediate update value: 0/1


            /// <summary>
            /// The minimum period of 1000 ns caps analog output at 1,000,000 samples per second.
            /// </summary>
            [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoSampleRate")]//Set  analog      output     waveform      sampling     rate.
            public static extern int SetUSB3AoSampleRate(int DevIndex, byte Chan, uint SamplePeriod);// Chan, channel value: 0 to n-1. This product is a single AO output. This channel value is invalid. Please use 0.
                                                                                                      //Sampling cycle value: 1000~1000000000; unit --> ns

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoSampleMode")]//Set analog output waveform sampling mode
            public static extern int SetUSB3AoSampleMode(int DevIndex, byte Chan, byte AoSampleMode);

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoTrigSource")]//Set the trigger source for the analog output waveform.
            public static extern int SetUSB3AoTrigSource(int DevIndex, byte Chan, byte AoTrigSource);

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoConvSource")]//Set analog output conversion source（XX30）
            public static extern int SetUSB3AoConvSource(int DevIndex, byte Chan, byte AoConvSource);

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoCycle")]//Set the enable of analog output waveform loop.
            public static extern int SetUSB3AoCycle(int DevIndex, byte Chan, byte AoCycle);

            /// <summary>
            /// The array is passed as a pointer, so Len is again the only length the native side
            /// sees.
            /// </summary>
            [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoDataFifo")]//Write data to the analog output waveform fifo.
            public static extern int SetUSB3AoDataFifo(int DevIndex, byte Chan, float[] Voltage, uint Len);

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrAoFifo")]//Clear the analog output waveform fifo.
            public static extern int SetUSB3ClrAoFifo(int DevIndex, byte Chan);

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoSync")]//Synchronous output on each analog output channel.
            public static extern int SetUSB3AoSync(int DevIndex, byte Chans);//Output the start analog output. Enabled channel is automatically synchronized output.

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoImmediately")]//Set analog output (immediate update mode).
            public static extern int SetUSB3AoImmediately(int DevIndex, byte Chan, float Voltage);

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoImmediately4Chans")]//Set analog output (XX50) for four channels (immediate update mode).
            public static extern int SetUSB3AoImmediately4Chans(int DevIndex, float Volt0, float Volt1, float Volt2, float Volt3);

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3AiSoftTrig")]//Set analog input source trigger.
            public static extern int SetUSB3AiSoftTrig(int DevIndex);

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3DiSoftTrig")]//Set digital input software trigger.
            public static extern int SetUSB3DiSoftTrig(int DevIndex);

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3DoSoftTrig")]//Set digital output software trigger.
            public static extern int SetUSB3DoSoftTrig(int DevIndex);

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3AoSoftTrig")]//Set the analog output software trigger for a specific channel ).
            public static extern int SetUSB3AoSoftTrig(int DevIndex, byte Chan);

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3GlobalSoftTrig")]//Set global software trigger (XX30)
            public static extern int SetUSB3GlobalSoftTrig(int DevIndex);

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrTrigger")]// Clear analog input / digital input / digital output / analog output software trigger (XX50)/global software trigger (XX30)
            public static extern int SetUSB3ClrTrigger(int DevIndex);

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrAiTrigger")]//Clear analog input software trigger.
            public static extern int SetUSB3ClrAiTrigger(int DevIndex);

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrDiTrigger")]//Clear digital input software trigger.
            public static extern int SetUSB3ClrDiTrigger(int DevIndex);

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrDoTrigger")]//Clear digital output software trigger.
            public static extern int SetUSB3ClrDoTrigger(int DevIndex);

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrAoTrigger")]//Clear the analog output software trigger for a specific channel (XX50)/Clear global software trigger (XX30)
            public static extern int SetUSB3ClrAoTrigger(int DevIndex, byte Chan);

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrGlobalSoftTrig")]//Clear global software trigger(XX30).
            public static extern int SetUSB3ClrGlobalSoftTrig(int DevIndex);

            [DllImport("USB3000.dll", EntryPoint = "SetUSB3ExtTrigOutSource")]// Set the control output source trigger output trigger source.
            public static extern int SetUSB3ExtTrigOutSource(int DevIndex, byte Source);
           
            [DllImport("USB3000.dll", EntryPoint = "SetUSB3ExtConvOutSource")]//Set the control output conversion output conversion source.
            public static extern int SetUSB3ExtConvOutSource(int DevIndex, byte Source);

            /// <summary>
            /// The float array is blittable, so it is pinned and filled in place by the native
            /// call. It must be allocated by the caller before the call.
            /// </summary>
            [DllImport("USB3000.dll", EntryPoint = "USB3GetAi")]//Get analog input.
            public static extern int USB3GetAi(int DevIndex, uint Points, float[] Ai, int TimeOut);

            /// <summary>
            /// Di is filled in place the same way, and its length is not passed, only Points.
            /// </summary>
            [DllImport("USB3000.dll", EntryPoint = "USB3GetDi")]//Get digital input
            public static extern int USB3GetDi(int DevIndex, uint Points, Byte[] Di, int TimeOut);

        }// class USB3000DLL

        /// <summary>
        /// Opens card 0, toggles digital outputs with one-second holds, then closes the card.
        /// FindUSB3DAQ is not called, so no check is made that a card is present.
        /// </summary>
        static void Main(string[] args)
        {
            // The same index is used for open, every write and close.
            int DevIndex = 0;
            // 0xff is 255, binary 11111111.
            uint Chan_All = 0xff;
            // 0x0f is 15, binary 00001111, so only the lowest four bits are 1.
            uint Value_DO3_0 = 0x0f;
            uint Chan = 0;
            uint Value_Write = 1;
            uint Value_Write_0 = 0;

            // If USB3000.dll cannot be loaded, this first native call throws DllNotFoundException
            // and nothing below runs. The returned value is only printed, and the writes below run
            // whatever it is.
            int status = USB3000DLL.USB3OpenDevice(DevIndex); //Open device
            Console.WriteLine(status);

            // Each pass holds the high pattern for 1 s and then 0 for 1 s, so three passes take
            // about 6 s.
            for (int i = 0; i < 3; i++)
            {
                // Passes Chan_All as the channel and 0x0f as the value. Each bit of 0x0f maps to
                // one output, so bits 0–3 are 1 and bits 4–7 are 0.
                status = USB3000DLL.SetUSB3DoImmediately(DevIndex, Chan_All, Value_DO3_0); // Channel 0 ~ 3 IO is set to the output high (0xff is 8-bit binary: 11111111)
                Console.WriteLine(status);
                // Only 0 is treated as success. Any other status is printed but the loop carries
                // on.
                if (status == 0)
                {
                    Console.WriteLine("Now Do3 - 0 is all HIGH");
                }
                // Thread.Sleep blocks the main thread, which is the only thread here, so nothing
                // else runs during the hold.
                System.Threading.Thread.Sleep(1000);

                // The literal 0 clears every bit of the pattern written above. It equals
                // Value_Write_0.
                status = USB3000DLL.SetUSB3DoImmediately(DevIndex, Chan_All, 0); // All of Channel 0 ~ Channel 3 IO are set to output low level (0x00 is binary: 00000000)
                Console.WriteLine(status);
                if (status == 0)
                {
                    Console.WriteLine("Now Do3 - 0 is all LOW");
                }
                System.Threading.Thread.Sleep(1000);

            }

            // Toggles only channel 0 this time, three times with 1 s per level, for about 6 more
            // seconds.
            for (int i = 0; i < 3; i++)
            {
                // Here Chan is a single channel number and the value is 0 or 1, not a bit pattern.
                status = USB3000DLL.SetUSB3DoImmediately(DevIndex, Chan, Value_Write);// Channel 0 IO is set to the output high (output 1)
                Console.WriteLine(status);
                if (status == 0)
                {
                    Console.WriteLine("Now DO {0} is {1}", Chan, Value_Write);
                }
                System.Threading.Thread.Sleep(1000);

                status = USB3000DLL.SetUSB3DoImmediately(DevIndex, Chan, Value_Write_0);// Channel 0 IO is set to the output low (output 0)
                Console.WriteLine(status);
                if (status == 0)
                {
                    Console.WriteLine("Now DO {0} is {1}", Chan, Value_Write_0);
                }
                System.Threading.Thread.Sleep(1000);
            }

            // Runs only after both loops finish, so the card stays open for about 12 s. It uses
            // DevIndex rather than the value returned by open.
            status = USB3000DLL.USB3CloseDevice(DevIndex); // Close device
            Console.WriteLine(status);

        }
    }
}
