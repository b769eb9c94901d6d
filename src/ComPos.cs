/*
 * Drives a customer display over a serial port. The argument constructor reads a port number, a
 * baud rate and a delay in seconds from an argument array, then opens the port through ComPosDrv.
 * The display methods parse amounts, format them to two decimals and send them as control strings.
 * Each display write goes through Dsp_Text, which first sends an indicator command chosen by index
 * and then the text. Public methods return false on any exception; only the argument constructor
 * throws.
 */
using System;
using System.Threading;

namespace Pritalia.BSLineDis
{
    /// <summary>
    /// COM口客显
    /// </summary>
    public class ComPos
    {
        #region init comm param
        private int comNum;
        private int baudRate;

        private string PDStr = string.Empty;

        private ComPosDrv comPosDrv = null;

        private int delayMilliseconds = 0; //延迟时间

        private object[] objAgs = null;
        #endregion

        #region object comPosDrv命令
        /// <summary>
        /// Command strings are built from raw control characters and sent to the driver as given,
        /// so their contents must match what the display expects.
        /// </summary>
        private string OPEN_CASH = Convert.ToChar(0x02).ToString() + Convert.ToChar(0x4D).ToString();
        private string LED_INIT = Convert.ToChar(0x1B).ToString() + Convert.ToChar(0x40).ToString();
        private string LED_CLEAR = Convert.ToChar(0x0c).ToString();
        private string LED_DATAOUT = Convert.ToChar(0x1B).ToString() + Convert.ToChar(0x51).ToString() + Convert.ToChar(0x41).ToString();
        private string LED_ENTER = Convert.ToChar(0x0d).ToString();
        /// <summary>
        /// The indicator commands share a two-character prefix and differ only in the trailing
        /// digit; Dsp_Light maps indexes 0 to 3 onto the digits 1 to 4.
        /// </summary>
        private string LED_ST_NONE = Convert.ToChar(0x1b).ToString() + Convert.ToChar(0x73).ToString() + "0";
        private string LED_ST_PRICE = Convert.ToChar(0x1b).ToString() + Convert.ToChar(0x73).ToString() + "1";
        private string LED_ST_SUM = Convert.ToChar(0x1b).ToString() + Convert.ToChar(0x73).ToString() + "2";
        private string LED_ST_CASH = Convert.ToChar(0x1b).ToString() + Convert.ToChar(0x73).ToString() + "3";
        private string LED_ST_CHANGE = Convert.ToChar(0x1b).ToString() + Convert.ToChar(0x73).ToString() + "4";
        #endregion

        #region ComPos 构造函数

        /// <summary>
        /// Leaves comPosDrv null, so every later call fails inside its try block and returns false.
        /// </summary>
        public ComPos() { }

        public ComPos(object[] objAgs)
        {
            this.objAgs = objAgs;
            comPosDrv = new ComPosDrv();
            // Expects at least three elements that Convert.ToInt32 can parse; a shorter array or
            // non-numeric text throws here, before the port is opened.
            comNum = Convert.ToInt32(objAgs[0]);
            baudRate = Convert.ToInt32(objAgs[1]);
            // The delay is given in whole seconds: the elements "1", "9600", "2" give port 1, 9600
            // baud and a 2000 ms pause.
            delayMilliseconds = Convert.ToInt32(objAgs[2]) * 1000;
            // A failed open becomes an exception, so a ComPos whose port did not open is never
            // handed back to the caller.
            if (!InitParam()) throw new InvalidOperationException("Failed To Open COM" + comNum);
        }

        #endregion

        #region InitParam 初始化命令接收
        /// <summary>
        /// 初始化命令接收
        /// </summary>
        public bool InitParam()
        {
            try
            {
                // The driver catches its own errors; this catch also covers comPosDrv being null.
                return comPosDrv.pos_com_init(comNum, baudRate);
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region send 从命令从接收数据

        /// <summary>
        /// 从命令从接收数据
        /// </summary>
        /// <param name="argmoney">命令,价格</param>
        /// <returns></returns>
        public bool send(object[] argmoney)
        {
            try
            {
                // All three amounts are parsed with the current culture before anything is sent,
                // so a short array or unparsable value returns false and leaves the display
                // untouched.
                double total = Convert.ToDouble(argmoney[0]);
                double cash = Convert.ToDouble(argmoney[1]);
                double change = Convert.ToDouble(argmoney[2]);

                // One clear, then three lines spaced by the delay, so the call blocks for twice
                // delayMilliseconds: total with indicator 1, cash with 2, change with 3. For
                // example "12.5","20","7.5" sends 12.50, 20.00 and 7.50.
                comPosDrv.pos_com_send(LED_CLEAR);
                PDStr = LED_DATAOUT + total.ToString("0.00") + LED_ENTER;
                Dsp_Text(PDStr, 1);
                Thread.Sleep(delayMilliseconds);

                PDStr = LED_DATAOUT + cash.ToString("0.00") + LED_ENTER;
                Dsp_Text(PDStr, 2);
                Thread.Sleep(delayMilliseconds);

                PDStr = LED_DATAOUT + change.ToString("0.00") + LED_ENTER;
                Dsp_Text(PDStr, 3);

                // The result reflects only whether something threw; a false returned by the driver
                // does not change it.
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region 显示产品价格
        /// <summary>
        /// 价格显示
        /// </summary>
        public bool DisPrice(object[] argmoney)
        {
            try
            {
                // Shows the unit price with indicator 0 and waits a fixed 500 ms. It then passes
                // argmoney[1] to DisTotalPrice, which clears the display and writes the total. A
                // one-element array fails only after the price is already shown.
                double price = Convert.ToDouble(argmoney[0]);

                comPosDrv.pos_com_send(LED_CLEAR);
                PDStr = LED_DATAOUT + price.ToString("0.00") + LED_ENTER;
                Dsp_Text(PDStr, 0);

                //显示合计
                Thread.Sleep(500);
                return DisTotalPrice(argmoney[1]);
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// 显示合计
        /// </summary>
        public bool DisTotalPrice(object obj)
        {
            try
            {
                double sum = Convert.ToDouble(obj);

                // The display is cleared first, so only the sum remains on it.
                comPosDrv.pos_com_send(LED_CLEAR);
                PDStr = LED_DATAOUT + sum.ToString("0.00") + LED_ENTER;
                Dsp_Text(PDStr, 1);
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region Dsp_Light 灯光控制命令
        /// <summary>
        /// 显示灯光(命令)
        /// </summary>
        public bool Dsp_Light(int index)
        {
            try
            {
                string str = string.Empty;
                // Indexes outside 0 to 3 leave str empty, and that empty string is still passed to
                // the driver.
                switch (index)
                {
                    case 0:
                        str = LED_ST_PRICE;
                        break;
                    case 1:
                        str = LED_ST_SUM;
                        break;
                    case 2:
                        str = LED_ST_CASH;
                        break;
                    case 3:
                        str = LED_ST_CHANGE;
                        break;
                }
                comPosDrv.pos_com_send(str);
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region Dsp_Text 显示数据
        /// <summary>
        /// 显示数据
        /// </summary>
        public bool Dsp_Text(string PDStr, int lightIndex)
        {
            try
            {
                // The indicator is sent first and the text second. The parameter PDStr shadows the
                // field of the same name, so the field is not touched here.
                Dsp_Light(lightIndex);
                comPosDrv.pos_com_send(PDStr);
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region close关闭串口
        /// <summary>
        /// 关闭当前端口
        /// </summary>
        public bool close()
        {
            try
            {
                // Closes through the driver's reset call; InitParam can later reopen the port with
                // the stored port number and baud rate.
                comPosDrv.pos_com_rest();
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion
    }
}
