/*
 * Opens the first USB3000 acquisition card, sets up its three counter channels the same way, and
 * starts them with a software trigger. It then reads counter samples ten times and prints a
 * frequency figure worked out from the first sample of channel 0. USB3000DLL only declares the
 * native entry points; all device state lives behind those calls, and the one thing the program
 * shares between calls is the device index. The order matters: the device is opened first, each
 * channel is configured and its FIFO cleared before any trigger, reads follow the triggers, and
 * the trigger is cleared before the device is closed.
 */
using System;

namespace ct_count_edge_sample_clocked
{
    /// <summary>
    /// Holds the single entry point. All hardware access goes through the static P/Invoke members
    /// of USB3000DLL, and no state is kept between runs.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Runs the whole measurement in one straight pass: open and identify the device, configure
        /// the counters, trigger them, read and print ten times, then release the device. The only
        /// early exit is when opening fails. After that, no return value stops the sequence,
        /// because every later result is stored in iRetVal and then replaced by the next call
        /// without being checked.
        /// </summary>
        static void Main(string[] args)
        {
            // Scratch holder for the integer result of each native call. Every call in Main
            // assigns to it, so at any point it holds only the result of the most recent call.
            int iRetVal;
            // Index of the card to use, here the first one. The same value is passed to every
            // native call, so the device that is opened, configured, read and closed is always the
            // same one.
            int nDeviceIndex=0;
            // One receive buffer per counter channel, each sized 1000 to match the Points argument
            // passed to USB3GetCt. The native side writes up to Points values into the array it is
            // given, so the Points argument must never be larger than the array length. The
            // buffers are allocated once and reused on every pass of the read loop.
            uint[] Ct0=new uint[1000], Ct1=new uint[1000], Ct2=new uint[1000]; 
            
            // Opening must happen before any other call that takes nDeviceIndex, because all later
            // configuration, reads and the close act on the device this call opens.
            iRetVal = USB3000DLL.USB3OpenDevice(nDeviceIndex);
            // Only a negative result is treated as failure here. Any zero or positive result lets
            // the program go on to read the serial number and configure the counters.
            if (iRetVal < 0)
            {
                // Prints the failure message followed by the raw integer code returned by the open
                // call, so the code can be checked against the driver's error values.
                Console.WriteLine("打开设备失败：" + iRetVal);
                // Returns at once without calling USB3CloseDevice or SetUSB3ClrTrigger, because no
                // device was opened and no trigger was armed.
                return;
            }
            // The serial number comes back as the call's integer return value, not through an
            // output parameter. That is why it is stored in iRetVal and printed straight away,
            // before the next call overwrites it.
            iRetVal = USB3000DLL.USB3ReadDevcieSN(nDeviceIndex);
            // Appends the integer to the label using default string concatenation, so the serial
            // is shown in decimal with no padding or formatting.
            Console.WriteLine("SN码："+iRetVal);
            // Like the serial number, the model code is the integer return value itself. It is
            // read right after the serial number and overwrites that value in iRetVal.
            iRetVal=USB3000DLL.USB3ReadDevcieModel(nDeviceIndex);
            // The returned code is placed after the "USB-" prefix exactly as it came back, with no
            // translation to a model name.
            Console.WriteLine("型号为USB-" + iRetVal);

            // Configures counter channels 0, 1 and 2 with the same seven calls each. The loop
            // variable is a byte because the native Chan parameter is an unsigned char. All seven
            // calls must finish for a channel before the trigger loop starts any channel.
            for (byte Chan=0;Chan<3;Chan++)
            {
                // Mode 4 is passed separately for each of the three channels. The other modes in
                // the driver's list range from independent timed or edge counting (0 to 2) to
                // direction counting split into counters of other widths (3, 5, 6).
                iRetVal = USB3000DLL.SetCtRunMode(nDeviceIndex, Chan, 4); // set the corresponding counter runs in 22 bit direction count mode
                // Per the driver's list, 0 refreshes the value continuously and 2 latches it and
                // restarts counting from zero after a reset. Value 1 holds the count steady at the
                // moment it is taken.
                iRetVal = USB3000DLL.SetCtSampleMode(nDeviceIndex, Chan, 1); // set sample mode to lastvalue
                // Selects how sample instants are produced for the channel. Value 0 is picked from
                // a list that also offers gating (1), an external clock (2), and the internal or
                // external clocks of CT1 and CT2 (3 to 6).
                iRetVal = USB3000DLL.SetCtConvSource(nDeviceIndex, Chan, 0); // set conversion source to internal
                // The driver accepts 6 to 2147483647 units here, and 100000 is well inside that
                // range. The same number is hard-coded as T in the read loop, so both must be
                // changed together or the printed frequency stops matching the sampling set here.
                iRetVal = USB3000DLL.SetCtSampleRate(nDeviceIndex, Chan, 100000); // set sample period to 100000 * unit
                // Value 0 is chosen from the driver's trigger choices of internal (0), software
                // (1) and external CT signal (2).
                iRetVal = USB3000DLL.SetCtTrigSource(nDeviceIndex, Chan, 0); // set trig source to internal
                // When the counting source is the internal clock, the driver treats this value as
                // a clock division factor rather than a plain period. Here that factor is 10 for
                // each channel.
                iRetVal = USB3000DLL.SetCtInternalSrcPeriod(nDeviceIndex, Chan, 10); // set clock period to 10 * unit
                // Emptying the FIFO is the last configuration step for each channel. It runs
                // before any trigger, so data already in the FIFO is discarded before the reads
                // start.
                iRetVal = USB3000DLL.SetCtClrFifo(nDeviceIndex, Chan);       // clear ct  fifo
                
            }
            
            // Triggering is kept in a separate loop after configuration, so no channel is started
            // while another one still has old settings. The triggers are sent one channel at a
            // time in order 0, 1, 2, so the channels do not start at exactly the same moment.
            for (byte Chan = 0; Chan < 3; Chan++)
            {
                // Sends one software trigger per channel. As with the configuration calls, the
                // result is stored and not checked.
                iRetVal = USB3000DLL.SetCtSoftTrig(nDeviceIndex, Chan); // perform a soft trigger 
            }
            
       

            // Reads all three channels ten times in a row with no delay between passes. Each
            // USB3GetCt call asks for up to 1000 samples and can wait up to 1000 ms. A timeout of
            // 0 would mean the driver default of 2 s, and -1 would block until data arrives.
            for (int k = 0; k < 10; k++)
            {
                //回读数据，读取缓冲区的数据
                iRetVal = USB3000DLL.USB3GetCt(nDeviceIndex, 0, 1000, Ct0, 1000);         // 回读Chan0的计数
                // Same read as channel 0 but into Ct1. The driver returns a negative value on
                // failure and otherwise the number of samples actually read, which can be fewer
                // than 1000.
                iRetVal = USB3000DLL.USB3GetCt(nDeviceIndex, 1, 1000, Ct1, 1000);         // 回读Chan1的计数
                // Reads channel 2 into Ct2. Because it is the last read in the pass, its return
                // value is the one still held in iRetVal when the count line is printed.
                iRetVal = USB3000DLL.USB3GetCt(nDeviceIndex, 2, 1000, Ct2, 1000);         // 回读Chan2的计数
                // Declared as uint, but the frequency expression promotes it to double because the
                // other operand is the double literal 1000000.0. This means the division below is
                // floating point and never truncates.
                uint T = 100000;//取样周期，单位ns，与SetCtSampleRate所设相同
                // Only the first element of Ct0 feeds this calculation. The multiplication is done
                // in double, so even a count near the uint maximum cannot overflow. Worked
                // example: with Ct0[0] = 500 and T = 100000, the result is 500 × 1000000.0 /
                // 100000 = 5000. Each sample counted per period of T adds 10 to the printed
                // figure, so the smallest non-zero reading is 10.
                double freq = Ct0[0]*1000000.0/T;//取样周期内的计数除以取样周期，换算成精确的频率单位khz
                
                // Prints the result of the channel 2 read, since each USB3GetCt call overwrote
                // iRetVal in turn. A negative value here means that read failed. The channel 0 and
                // channel 1 results have already been lost by this point.
                Console.WriteLine("缓冲区剩余数据个数" + iRetVal);
                // The double is converted with default formatting, so its decimal separator
                // follows the current culture. A whole-number result such as 5000 prints without a
                // fractional part.
                Console.WriteLine("通道0频率： "+freq +"khz");  //频率单位khz
                
            }

            // Runs once after the loop, before closing. The driver requires this call whenever a
            // trigger has been used, and the three soft triggers above mean it always applies in
            // this sequence.
            iRetVal = USB3000DLL.SetUSB3ClrTrigger(nDeviceIndex);// 清除通道内部触发
            // Closing is the final step. Its result is assigned but not checked, and nothing
            // touches nDeviceIndex afterwards.
            iRetVal = USB3000DLL.USB3CloseDevice(nDeviceIndex);
        }
    }

    /// <summary>
    /// Declares the native entry points exported by USB3000.dll as static extern methods, each
    /// bound to an export with the same name through DllImport. Nearly every method takes the
    /// device index first and returns an int. Array parameters are passed as managed arrays, and
    /// the caller must size them to at least the Points or Len value it passes. GetLatestCtValue
    /// instead returns one value through a ref uint. Main calls fourteen of these members. The rest
    /// cover analog input, digital input, digital output, analog output, and the remaining trigger
    /// and counter settings.
    /// </summary>
    class USB3000DLL
    {
        //*************************************************************************
        //
        // 功能：寻找USB3000采集卡
        // 参数：无
        // 返回值：int,设备数目，0，没有找到；>=1，成功；<0 出错。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "FindUSB3DAQ")]
        public static extern int FindUSB3DAQ();

        //*************************************************************************
        //
        // 功能：打开USB3000采集卡
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // 返回值：int，0，失败；>0，成功
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "USB3OpenDevice")]
        public static extern int USB3OpenDevice(int DevIndex);

        //*************************************************************************
        //
        // 功能：关闭USB3000采集卡
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // 返回值：int，0，失败；>0，成功；
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "USB3CloseDevice")]
        public static extern int USB3CloseDevice(int DevIndex);

        //*************************************************************************
        //
        // 功能：读USB序列号
        // 参数：int, DevIndex:设备号，0~3；
        // 返回值：int, 0,表示失败；>0表示成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "USB3ReadDevcieSN")]
        public static extern int USB3ReadDevcieSN(int DevIndex);

        //*************************************************************************
        //
        // 功能：读USB型号
        // 参数：int DevIndex:设备号，1~255;
        // 返回值：int, 0,表示失败；1，USB-3101；3，USB-3103；4，USB-3104；5，USB-3105。
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "USB3ReadDevcieModel")]
        public static extern int USB3ReadDevcieModel(int DevIndex);

        //*************************************************************************
        //
        // 功能：设置模拟输入采样周期
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned int,SamplePeriod：采样周期，单位75ns；最小采样周期6个单位，最大2147483647个单位。
        // 返回值：int，0，失败；>0，成功。
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3AiSampleRate")]
        public static extern int SetUSB3AiSampleRate(int DevIndex, uint SamplePeriod);

        //*************************************************************************
        //
        // 功能：设置模拟输入工作模式
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,AiSampleMode : 模拟输入工作模式，详细定义如下：
        // 0-连续采集，1-触发前采集一帧，2-触发后采集一帧，
        // 3-触发前触发后各采集一帧，4-只触发一次连续采集。
        // 返回值：int，0，失败；>0，成功。
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3AiSampleMode")]
        public static extern int SetUSB3AiSampleMode(int DevIndex, byte AiSampleMode);

        //*************************************************************************
        //
        // 功能：设置模拟输入电气连接方式。
        // 参数：
        // int, DevIndex : 设备号，0~3；
        // unsigned char, AiConnectType : 连接方式，详细定义如下：
        // 0, 单端输入接地参考，共16个通道；
        // 1, 单端输入浮地参考，共16个通道；
        // 2, 普通差分输入，共8个通道；
        // AiConnectType取0,1时，DI7用做模拟输入限制范围，不能做数字输入用。
        // 返回值：int，0，失败；>0，成功。
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3AiConnectType")]
        public static extern int SetUSB3AiConnectType(int DevIndex, byte AiConnectType);

        //*************************************************************************
        //
        // 功能：设置模拟输入电压范围。
        // 参数：
        // int,DevIndex : 设备号，1~255；
        // unsigned char,Chan : 模拟输入通道，0~15；
        // float,AiRange : 模拟输入范围，β版只支持10.0伏，输入最大电压范围为-10V~10V。
        // 返回值：int，0，失败；>0，成功。
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3AiRange")]
        public static extern int SetUSB3AiRange(int DevIndex, byte Chan, float AiRange);

        //*************************************************************************
        //
        // 功能：设置模拟输入通道选择，设置为Sel=1时Chan才有效。
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // char,Chan : 模拟输入通道，0~15；
        // char,Sel : 通道选择，1-该通道采集，0-该通道不采集。
        // 返回值：int，0，失败；>0，成功。
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3AiChanSel")]
        public static extern int SetUSB3AiChanSel(int DevIndex, byte Chan, byte Sel);

        //*************************************************************************
        //
        // 功能：设置模拟输入触发源选择
        // 参数：
        // int, DevIndex : 设备号，0~3；
        // unsigned char, AiTrigSource : 模拟输入触发源：
        // 0，内部触发；1，软件触发；2，CT通道触发；4，外部模拟量输入触发。
        // 返回值：int，0，失败；>0，成功。
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3AiTrigSource")]
        public static extern int SetUSB3AiTrigSource(int DevIndex, byte AiTrigSource);

        //*************************************************************************
        //
        // 功能：模拟输入转换源选择
        // 参数：
        // int, DevIndex : 设备号，0~3；
        // unsigned char, AiConvSource : 模拟输入转换源：
        // 0，内部时钟；1，软件触发；2，CT通道转换时钟；4，外部模拟量输入转换时钟。
        // 返回值：int，0，失败；>0，成功。
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3AiConvSource")]
        public static extern int SetUSB3AiConvSource(int DevIndex, byte AiConvSource);

        //*************************************************************************
        //
        // 功能：设置触发前模拟量输入个数，触发前有效。
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned int, AiPreTrigPoints : 触发前AI采集的个数，范围0-2147483647。
        // 返回值：int，0，失败；>0，成功。
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3AiPreTrigPoints")]
        public static extern int SetUSB3AiPreTrigPoints(int DevIndex, uint AiPreTrigPoints);

        //*************************************************************************
        //
        // 功能：设置单次采集模拟量输入个数。
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned int, AiOneShotPoints: 单次采集AI的个数，单次采集一帧数据时有效，范围0-2147483647。
        // 返回值：int，0，失败；>0，成功。
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3AiOneShotPoints")]
        public static extern int SetUSB3AiOneShotPoints(int DevIndex, uint AiOneShotPoints);

        //*************************************************************************
        //
        // 功能：清除FIFO。
        // 参数：
        // int,DevIndex : 设备号，0~3。
        // 返回值：int，0，失败；>0，成功。
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrAiFifo")]
        public static extern int SetUSB3ClrAiFifo(int DevIndex);

        //*************************************************************************
        //
        // 功能：设置数字量输入采样周期
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned int,SamplePeriod：采样周期，单位75ns；最小采样周期6个单位，最大2147483647个单位。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3DiSampleRate")]
        public static extern int SetUSB3DiSampleRate(int DevIndex, uint SamplePeriod);

        //*************************************************************************
        //
        // 功能：设置数字量输入工作模式
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,DiSampleMode : 数字量输入工作模式，详细定义如下：
        // 0-连续采集，1-触发前采集一帧，2-触发后采集一帧，
        // 3-触发前触发后各采集一帧，4-只触发一次连续采集
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3DiSampleMode")]
        public static extern int SetUSB3DiSampleMode(int DevIndex, byte DiSampleMode);

        //*************************************************************************
        //
        // 功能：设置数字量输入触发源选择
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,DiTrigSource : 数字量输入触发源：0，内部触发；1，软件触发；2，CT通道触发；3，外部数字量脉冲输入触发。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3DiTrigSource")]
        public static extern int SetUSB3DiTrigSource(int DevIndex, byte DiTrigSource);

        //*************************************************************************
        //
        // 功能：数字量输入转换源选择
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,DiConvSource : 数字量输入转换源：0，内部时钟；1，软件触发；2，CT通道转换时钟；3，外部数字量脉冲输入转换时钟。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3DiConvSource")]
        public static extern int SetUSB3DiConvSource(int DevIndex, byte DiConvSource);

        //*************************************************************************
        //
        // 功能：设置触发前数字量输入个数，所有工作模式下除了连续方式外均有效。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned int, DiPreTrigPoints : 触发前DI采集的个数，范围0-2147483647。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3DiPreTrigPoints")]
        public static extern int SetUSB3DiPreTrigPoints(int DevIndex, uint DiPreTrigPoints);

        //*************************************************************************
        //
        // 功能：设置单次采集数字量输入个数。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned int, DiOneShotPoints : 单次采集DI的个数，单次采集一帧数据时有效，范围0-2147483647。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3DiOneShotPoints")]
        public static extern int SetUSB3DiOneShotPoints(int DevIndex, uint DiOneShotPoints);

        //*************************************************************************
        //
        // 功能：清除数字量输入FIFO。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrDiFifo")]
        public static extern int SetUSB3ClrDiFifo(int DevIndex);

        //*************************************************************************
        //
        // 功能：设置数字量输出更新周期
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned int,SamplePeriod：更新周期，单位75ns；最小采样周期6个单位，最大2147483647个单位。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3DoSampleRate")]
        public static extern int SetUSB3DoSampleRate(int DevIndex, uint SamplePeriod);

        //*************************************************************************
        //
        // 功能：设置数字量输出工作模式
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,DiSampleMode : 数字量输出工作模式，详细定义如下：
        // 0-连续输出，1-触发后输出FIFO中包含的数据，
        // 2-触发后输出FIFO中包含的Cycle个数据，Cycle数量由SetUSB3DoCycle设置
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3DoSampleMode")]
        public static extern int SetUSB3DoSampleMode(int DevIndex, byte DoSampleMode);
        //*************************************************************************
        //
        // 功能：设置数字量输出触发源选择
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,DiTrigSource : 数字量输出触发源：0，内部触发；1，软件触发；2，CT通道触发；3，外部数字量脉冲输出触发。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3DoTrigSource")]
        public static extern int SetUSB3DoTrigSource(int DevIndex, byte DoTrigSource);

        //*************************************************************************
        //
        // 功能：数字量输出转换源选择
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,DiConvSource : 数字量输出转换源：0，内部时钟；1，软件触发；2，CT通道转换时钟；3，外部数字量脉冲输出转换时钟。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3DoConvSource")]
        public static extern int SetUSB3DoConvSource(int DevIndex, byte DoConvSource);

        //*************************************************************************
        //
        // 功能：数字输出模式2时，设置CYCLE个数，即：依次往FIFO写入CYCLE个数据后直接下载到输出锁存器。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned int, DoCycle : 输出CYCLE个数，范围0-255。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3DoCycle")]
        public static extern int SetUSB3DoCycle(int DevIndex, uint DoCycle);

        //*************************************************************************
        //
        // 功能：数字输出数据下载，数据下载到数字输出FIFO中。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned int, value[] : 数字输出数据；
        // unsigned int, len : 数字输出数据长度。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3DoDataFifo")]
        public static extern int SetUSB3DoDataFifo(int DevIndex, uint[] Value, uint Len);

        //*************************************************************************
        //
        // 功能：清除数字输出缓冲区。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrDoFifo")]
        public static extern int SetUSB3ClrDoFifo(int DevIndex);

        //*************************************************************************
        //
        // 功能：把DO通道设置为常输出模式。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned int, Chan : DO通道；
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3DoWaveCtrl")]
        public static extern int SetUSB3DoWaveCtrl(int DevIndex, uint Chan);

        //*************************************************************************
        //
        // 功能：数字输出立即更新，该函数会把来源FIFO的数据直接下载
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,Chan : DO通道，0~22；
        // unsigned int,Value : 数字输出数据。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3DoImmediately")]
        public static extern int SetUSB3DoImmediately(int DevIndex, uint Chan, uint Value);

        //*************************************************************************
        //
        // 功能：模拟输出采样周期
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,Chan : AO通道，0~15；
        // unsigned int,SamplePeriod : 模拟输出采样周期，单位75ns；最小采样周期6个单位，最大2147483647个单位。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3AoSampleRate")]
        public static extern int SetUSB3AoSampleRate(int DevIndex, byte Chan, uint SamplePeriod);

        //*************************************************************************
        //
        // 功能：设置模拟输出工作模式
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,Chan : AO通道，0~15；
        // unsigned char,AoSampleMode : 模拟输出工作模式，详细定义如下：
        // 0-经过单次触发后连续模式，1-触发后输出FIFO中包含的数据
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3AoSampleMode")]
        public static extern int SetUSB3AoSampleMode(int DevIndex, byte Chan, byte AoSampleMode);

        //*************************************************************************
        //
        // 功能：设置模拟输出触发源选择
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,Chan : AO通道，0~15；
        // unsigned char,AoTrigSource : 模拟输出触发源：0，内部触发；1，软件触发；2，CT通道触发；3，外部模拟量输出触发。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3AoTrigSource")]
        public static extern int SetUSB3AoTrigSource(int DevIndex, byte Chan, byte AoTrigSource);

        //*************************************************************************
        //
        // 功能：模拟数字输出转换源选择
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,Chan:AO通道，0~15；
        // unsigned char,AoConvSource : 模拟输出转换源：0，内部时钟；1，软件触发；2，CT通道转换时钟；3，外部数字量脉冲输出转换时钟。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3AoConvSource")]
        public static extern int SetUSB3AoConvSource(int DevIndex, byte Chan, byte AoConvSource);

        //*************************************************************************
        //
        // 功能：模拟输出循环方式设置
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,Chan:AO通道，0~15；
        // unsigned char,AoCycle : 0，继续循环输出FIFO中数据，
        //                      1，FIFO数据下载一次后后续数据保持不变。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3AoCycle")]
        public static extern int SetUSB3AoCycle(int DevIndex, byte Chan, byte AoCycle);

        //*************************************************************************
        //
        // 功能：模拟输出数据下载，数据下载到模拟输出FIFO中。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,Chan:AO通道，0~15；
        // unsigned int, value[] : 模拟输出数据；
        // unsigned int, len : 模拟输出数据长度。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3AoDataFifo")]
        public static extern int SetUSB3AoDataFifo(int DevIndex, byte Chan, float[] Voltage, uint Len);

        //*************************************************************************
        //
        // 功能：清除模拟输出通道数据缓冲区。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3。
        // unsigned char,Chan:AO通道，0~15。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrAoFifo")]
        public static extern int SetUSB3ClrAoFifo(int DevIndex, byte Chan);

        //*************************************************************************
        //
        // 功能：多路模拟输出同步更新设置。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,Chans:AO通道同步设置，AO通道模式设置为3时，该通道更新才与其它通道同步，否则立即更新，
        // 与更新周期无关，Chans与AO通道一一对应，1-AO通道与其他通道同步更新，0-立即更新.
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3AoSync")]
        public static extern int SetUSB3AoSync(int DevIndex, byte Chans);

        //*************************************************************************
        //
        // 功能：设置模拟数字输出立即更新，该函数会把来源FIFO的数据直接下载。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,Chan:AO通道，0~15；
        // float,Voltage : 对应AO通道的输出电压。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3AoImmediately")]
        public static extern int SetUSB3AoImmediately(int DevIndex, byte Chan, float Voltage);


        //*************************************************************************
        //
        // 功能：设置CT通道工作模式
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,Chan : CT通道，0~2；
        // unsigned char,CtRunMode : 通道工作模式，详细定义如下：
        // 0-内部定时计数模式，四个计数器相互独立运行，
        // 1-外部边沿计数模式，四个计数器相互独立运行，
        // 2-脉冲宽度/周期测量模式，四个计数器相互独立运行，
        // 3-方向计数模式，组成两个32位计数器
        // 4-方向计数模式，组成两个22位计数器
        // 5-方向计数模式，组成两个16位计数器
        // 6-方向计数模式，组成四个8位计数器
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetCtRunMode")]
        public static extern int SetCtRunMode(int DevIndex, byte Chan, byte CtRunMode);

        //*************************************************************************
        //
        // 功能：设置CT通道取数据工作模式
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,Chan : CT通道，0~1；
        // unsigned char,CtSampleMode : 通道取数据工作模式，详细定义如下：
        // 0-连续刷新数据，1-取数时锁定数据，2-复位后所取数据锁定且计数器从0开始计数
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetCtSampleMode")]
        public static extern int SetCtSampleMode(int DevIndex, byte Chan, byte CtSampleMode);

        //*************************************************************************
        //
        // 功能：计数源为内部触发信号时设置触发信号的周期，计数源为内部时钟信号时设置分频后的时钟周期。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,Chan : CT通道，0~2；
        // unsigned int, Period : 内部触发信号的周期，计数源为内部时钟信号时wPeriod表示分频系数。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetCtInternalSrcPeriod")]
        public static extern int SetCtInternalSrcPeriod(int DevIndex, byte Chan, uint Period);

        //*************************************************************************
        //
        // 功能：设置取数据周期
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,Chan : CT通道，0~2；
        // unsigned int,SamplePeriod : 取样保持周期，单位75ns；最小采样周期6个单位，最大2147483647个单位。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetCtSampleRate")]
        public static extern int SetCtSampleRate(int DevIndex, byte Chan, uint SamplePeriod);

        //*************************************************************************
        //
        // 功能：设置CT通道触发源选择
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,Chan : CT通道，0~2；
        // unsigned char,CtTrigSource : CT通道计数触发选择：0-内部触发，1-软件触发，2-外部CT信号触发。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetCtTrigSource")]
        public static extern int SetCtTrigSource(int DevIndex, byte Chan, byte CtTrigSource);

        //*************************************************************************
        //
        // 功能：设置CT通道转换源选择，即取样保持时钟
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,Chan : CT通道，0~2；
        // unsigned char,CtConvSource : CT通道取样保持时钟选择：
        // 0-内部时钟，1-内部/外部门控，2-外部取样保持时钟，3-CT1内部时钟，4-CT1外部时钟，5-CT2内部时钟，6-CT2外部时钟。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetCtConvSource")]
        public static extern int SetCtConvSource(int DevIndex, byte Chan, byte CtConvSource);

        //*************************************************************************
        //
        // 功能：设置外部边沿计数模式计数有效边沿。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,Chan : CT通道，0～2；
        // unsigned char,CtCountEdge : 计数有效边沿，0-脉冲输入正沿有效，1-脉冲输入负沿有效。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetCtCountEdge")]
        public static extern int SetCtCountEdge(int DevIndex, byte Chan, byte CtCountEdge);

        //*************************************************************************
        //
        // 功能：外部边沿计数设置初始值，设置计数器初值。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,Chan : CT通道，0～2；
        // unsigned int, Value : 计数器初值。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetCtValue")]
        public static extern int SetCtValue(int DevIndex, byte Chan, uint Value);

        //*************************************************************************
        //
        // 功能：方向计数模式通道上溢值设置。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,Chan : CT通道，0～2；
        // unsigned int, OverflowValue : 上溢值设置，设置两个计数器的计数上限。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetCtOverflowValueEdgeCount")]
        public static extern int SetCtOverflowValueEdgeCount(int DevIndex, byte Chan, uint OverflowValue);

        //*************************************************************************
        //
        // 功能：方向计数模式通道前项值设置。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,Chan : CT通道，0～2；
        // unsigned int, FrontPartValue : 前项值设置，设置两个计数器的计数下限。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetCtFrontPartValueEdgeCount")]
        public static extern int SetCtFrontPartValueEdgeCount(int DevIndex, byte Chan, uint FrontPartValue);

        //*************************************************************************
        //
        // 功能：方向计数模式通道重载值设置，设置上下限对应的重载值。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,Chan : CT通道，0～2；
        // unsigned int, ReloadValue : 重载值设置。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetCtReloadValueEdgeCount")]
        public static extern int SetCtReloadValueEdgeCount(int DevIndex, byte Chan, uint ReloadValue);

        //*************************************************************************
        //
        // 功能：设置通道方向计数模式的起始计数方向。
        //
        // 参数：
        // int,DevIndex : 设备号，1~255；
        // unsigned char,Chan : CT通道，0～2；
        // unsigned char,Dir : 方向计数模式的起始计数方向，0-向上计数，1-向下计数。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetCtDirEdgeCount")]
        public static extern int SetCtDirEdgeCount(int DevIndex, byte Chan, byte Dir);

        //*************************************************************************
        //
        // 功能：脉冲宽度方式设置通道的起始计数边沿，脉冲宽度方式的计数器只对一种边沿计数。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,Chan : CT通道，0～2；
        // unsigned char,StartEdge : 计数器起始边沿，0-正沿开始计数，1-负沿开始计数。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetCtPulseWidthStartEdge")]
        public static extern int SetCtPulseWidthStartEdge(int DevIndex, byte Chan, byte StartEdge);

        //*************************************************************************
        //
        // 功能：CT通道的计数时钟源选择。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,Chan : CT通道，0～2；
        // unsigned char,SrcSel : 计数器时钟源选择，0-75nS，1-定时器的时钟源。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetCtSrcSel")]
        public static extern int SetCtSrcSel(int DevIndex, byte Chan, byte SrcSel);

        //*************************************************************************
        //
        // 功能：设置四倍频8位计数器的输入信号类型
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,Chan : CT通道，0～2；
        // unsigned char,EncodeMode : 四倍频信号类型选择，可选1-倍频，2-2倍频，4-4倍频。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetCtEncodeMode")]
        public static extern int SetCtEncodeMode(int DevIndex, byte Chan, byte EncodeMode);

        //*************************************************************************
        //
        // 功能：设置Z相计数时A相和B相脉冲的状态
        //
        // 参数：
        // int,DevIndex : 设备号，0～3；
        // unsigned char,Chan : CT通道，0～2；
        // unsigned char,ALev : A相脉冲状态，0－低电平，1－高电平，2－不关心；
        // unsigned char,BLev : B相脉冲状态，0－低电平，1－高电平，2－不关心。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetCtZPhase")]
        public static extern int SetCtZPhase(int DevIndex, byte Chan, byte ALev, byte BLev);

        //*************************************************************************
        //
        // 功能：设置Z相计数器的初始值
        //
        // 参数：
        // int,DevIndex : 设备号，0～3；
        // unsigned char,Chan : CT通道，0～2；
        // unsigned int, Value : Z相计数器的初始值。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetCtZValue")]
        public static extern int SetCtZValue(int DevIndex, byte Chan, uint Value);

        //*************************************************************************
        //
        // 功能：设置Z相计数器的计数使能
        //
        // 参数：
        // int,DevIndex : 设备号，0～3；
        // unsigned char,Chan : CT通道，0～2；
        // unsigned char, Enable : Z相计数器使能，1-使能计数器，0-不使能计数器。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetCtZEnable")]
        public static extern int SetCtZEnable(int DevIndex, byte Chan, byte Enable);

        //*************************************************************************
        //
        // 功能：产生一个CT软件触发。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,Chan:触发CT通道。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetCtSoftTrig")]
        public static extern int SetCtSoftTrig(int DevIndex, byte Chan);

        //*************************************************************************
        //
        // 功能：清除FIFO。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3。
        // unsigned char,Chan:CT通道。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetCtClrFifo")]
        public static extern int SetCtClrFifo(int DevIndex, byte Chan);

        //*************************************************************************
        //
        // 功能：产生模拟输入软件触发。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3AiSoftTrig")]
        public static extern int SetUSB3AiSoftTrig(int DevIndex);

        //*************************************************************************
        //
        // 功能：产生数字量输入软件触发。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3DiSoftTrig")]
        public static extern int SetUSB3DiSoftTrig(int DevIndex);

        //*************************************************************************
        //
        // 功能：产生数字量输出软件触发。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3DoSoftTrig")]
        public static extern int SetUSB3DoSoftTrig(int DevIndex);

        //*************************************************************************
        //
        // 功能：产生模拟输出软件触发。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3。
        // unsigned char, Chan : 模拟输出通道
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3AoSoftTrig")]
        public static extern int SetUSB3AoSoftTrig(int DevIndex, byte Chan);

        //*************************************************************************
        //
        // 功能：产生全局软件触发。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3GlobalSoftTrig")]
        public static extern int SetUSB3GlobalSoftTrig(int DevIndex);

        //*************************************************************************
        //
        // 功能：清除相应通道的内部触发，有触发时必须调用。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrTrigger")]
        public static extern int SetUSB3ClrTrigger(int DevIndex);

        //*************************************************************************
        //
        // 功能：清除模拟输入内部触发有。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrAiTrigger")]
        public static extern int SetUSB3ClrAiTrigger(int DevIndex);

        //*************************************************************************
        //
        // 功能：清除数字量输入内部触发。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrDiTrigger")]
        public static extern int SetUSB3ClrDiTrigger(int DevIndex);

        //*************************************************************************
        //
        // 功能：清除数字量输出内部触发。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrDoTrigger")]
        public static extern int SetUSB3ClrDoTrigger(int DevIndex);

        //*************************************************************************
        //
        // 功能：清除模拟输出触发。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3。
        // unsigned char, Chan : 模拟输出通道
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrAoTrigger")]
        public static extern int SetUSB3ClrAoTrigger(int DevIndex, byte Chan);

        //*************************************************************************
        //
        // 功能：清除全局软件触发。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3ClrGlobalSoftTrig")]
        public static extern int SetUSB3ClrGlobalSoftTrig(int DevIndex);


        //*************************************************************************
        //
        // 功能：选择外部数字量脉冲输出的触发信号源。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3。
        // unsigned char,Source：外部数字量脉冲输出触发信号的选择，0-软件触发，1-模拟输入触发，2-外部模拟量输入触发，
        //3-数字输入触发，4-外部数字量脉冲输入触发，5-数字输出软件触发，6-CT0触发。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3ExtTrigOutSource")]
        public static extern int SetUSB3ExtTrigOutSource(int DevIndex, byte Source);

        //*************************************************************************
        //
        // 功能：选择外部数字量脉冲输出转换信号源。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3。
        // unsigned char,Source：外部数字量脉冲输出转换信号的选择，0-软件转换，1-内部模拟输入转换，2-外部模拟量输入转换，
        //3-内部数字输入转换，4-外部数字量脉冲输入转换，
        //5-内部数字输出转换，6-CT0转换时钟。
        //
        // 返回值：int，0，失败；>0，成功。
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "SetUSB3ExtConvOutSource")]
        public static extern int SetUSB3ExtConvOutSource(int DevIndex, byte Source);

        //*************************************************************************
        //
        // 功能：回读模拟输入，触发采集方式控制下，完成控制工作后调用一次。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned int,Points : 要回读的数据个数。
        // float Ai[] : 回读数据的指针，指向回读数据的存储位置，该指针要够大才能容下数据个数。
        // int, TimeOut : 函数超时返回时间，单位ms，0-用缺省时间2s超时返回，-1-等待直到有相应数据时才返回。
        //
        // 返回值：int，<0读取失败；RetVal>=0,读取成功，返回值表示实际回读的数据个数；
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "USB3GetAi")]
        public static extern int USB3GetAi(int DevIndex, uint Points, float[] Ai, int TimeOut);

        //*************************************************************************
        //
        // 功能：回读数字量输入，触发采集方式控制下，完成控制工作后调用一次。
        //
        // 参数：
        // int, DevIndex : 设备号，0~3；
        // unsigned int,Points : 要回读的数据个数。
        // unsigned char*, Di : 回读数据的指针，指向回读数据的存储位置，该指针要够大才能容下数据个数。
        // int, TimeOut : 函数超时返回时间，单位ms，0-用缺省时间2s超时返回，-1-等待直到有相应数据时才返回。
        //
        // 返回值：int，<0读取失败；>=0,读取成功，返回值表示实际回读的数据个数；
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "USB3GetDi")]
        public static extern int USB3GetDi(int DevIndex, uint Points, byte[] Di, int TimeOut);

        //*************************************************************************
        //
        // 功能：回读CT通道计数值。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,Chan : CT通道，0~2(或0~7)；
        // unsigned int,Points : 要回读的数据个数；
        // unsigned int, Ct[] : 回读数据的指针，指向回读数据的存储位置，该指针要够大才能容下数据个数；
        // int, TimeOut : 函数超时返回时间，单位ms，0-用缺省时间2s超时返回，-1-等待直到有相应数据时才返回。
        //
        // 返回值：int，<0读取失败；>=0,读取成功，返回值表示实际回读的数据个数；
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "USB3GetCt")]
        public static extern int USB3GetCt(int DevIndex, byte Chan, uint Points, uint[] Ct, int TimeOut);

        //*************************************************************************
        //
        // 功能：读最新的计数值，该函数用于方向方式和脉冲宽度/周期测量方式，在调用该函数读取数据时计数器不计数。
        //
        // 参数：
        // int,DevIndex : 设备号，0~3；
        // unsigned char,Chan : CT通道，0~2；
        // unsigned int*, Ct : 回读数据的指针，指向回读数据的存储位置；
        // int, TimeOut : 函数超时返回时间，单位ms，0-用缺省时间2s超时返回，-1-等待直到有相应数据时才返回。
        //
        // 返回值：int，0，读取失败；1，读取成功；
        //
        //*************************************************************************
        [System.Runtime.InteropServices.DllImport("USB3000.dll", EntryPoint = "GetLatestCtValue")]
        public static extern int GetLatestCtValue(int DevIndex, byte Chan, ref uint Ct, int TimeOut);

    }
}
