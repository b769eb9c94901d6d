/*
 * Wraps three entry points of the native api_com.dll, for serial init, send and reset. Each one
 * sits behind an instance method that turns any exception, such as a missing library or entry
 * point, into false. The class has no fields, so all instances call the same static imports.
 */
using System.Runtime.InteropServices;

namespace Pritalia.BSLineDis
{
    /// <summary>
    /// 加载动态库
    /// </summary>
    public class ComPosDrv
    {
        private const string _fileDll = "api_com.dll";

        /// <summary>
        /// These imports use default marshalling, so strings reach the library as ANSI text.
        /// </summary>
        [DllImport(_fileDll, EntryPoint = "com_init")]
        public static extern bool com_init(int com, int baud);

        [DllImport(_fileDll, EntryPoint = "com_send")]
        public static extern bool com_send(string buf, long lens);

        [DllImport(_fileDll, EntryPoint = "com_rest")]
        public static extern bool com_rest();

        #region com_init 串口初始化

        /// <summary>
        /// 串口初始化
        /// </summary>
        /// <param name="comNum">com1,com2...</param>
        /// <param name="baudRate">9600,38400...</param>
        /// <returns></returns>
        public bool pos_com_init(int comNum, int baudRate)
        {
            try
            {
                return com_init(comNum, baudRate);
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region pos_com_send 发送数据

        /// <summary>
        /// 发送客显字符串
        /// </summary>
        /// <param name="strSend">发送的字符串</param>
        /// <returns>成功/失败</returns>
        public bool pos_com_send(string strSend)
        {
            try
            {
                // The length passed is the count of UTF-16 chars in the string; a null string
                // throws here and yields false.
                return com_send(strSend, strSend.Length);
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region com_rest 关闭串口

        /// <summary>
        /// 关闭串口
        /// </summary>
        /// <returns>成功/失败</returns>
        public bool pos_com_rest()
        {
            try
            {
                return com_rest();
            }
            catch
            {
                return false;
            }
        }
        #endregion
    }
}
