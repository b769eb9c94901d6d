/*
 * COM-visible class that clients use to drive the display through text commands. InitPos splits a
 * comma-separated config and creates a ComPos; SendCommand and DisPrice split comma-separated
 * amounts and pass them on. The split config is kept in args, so a later call can create the
 * ComPos if the first open failed. Every IComObject method returns false instead of throwing.
 */
using System;
using System.Runtime.InteropServices;

namespace Pritalia.BSLineDis
{
    /// <summary>
    /// COM口仓库客显接口
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("2908BCAD-C3B0-4954-BF10-1469B8E58C50")]
    [ComVisible(true)]
    public class LineDisPosCom : IComObject, IObjectSafety
    {
        private ComPos comPos = null;
        private string argConfig = null;
        private string[] args = null;
        private const int INTERFACESAFE_FOR_UNTRUSTED_CALLER = 0x00000001;
        private const int INTERFACESAFE_FOR_UNTRUSTED_DATA = 0x00000002;
        private const int S_OK = 0;

        #region IComObject 成员

        #region InitPos 初始化命令
        /// <summary>
        /// 初始化
        /// COM1 9600,0
        /// </summary>
        /// <param name="argConfig">COM端口,波特率,延迟1秒</param>
        /// <returns></returns>
        public bool InitPos(string argConfig)
        {
            try
            {
                this.argConfig = argConfig;
                // For example "1,9600,1" opens port 1 at 9600 baud with a 1 s delay. args is set
                // before the open, so after a failed open it still holds this config.
                args = argConfig.Split(',');
                // Calling InitPos again replaces comPos with a newly created instance.
                comPos = new ComPos(args);
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region SendCommand 发送清屏,价格(命令)
        /// <summary>
        /// 清屏,价格
        /// 0 0.00,0.00,1.00
        /// </summary>
        /// <param name="argMoney">清屏,实价格,现金价格,找回价格</param>
        /// <returns></returns>
        public bool SendCommand(string argMoney)
        {
            try
            {
                string[] money = argMoney.Split(',');
                // Creates the ComPos on demand from the saved args; if InitPos was never called,
                // args is null, ComPos throws and the method returns false.
                if (comPos == null) comPos = new ComPos(args);
                // For example "12.50,20,7.50" shows total, cash and change in turn.
                return comPos.send(money);
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region DisPrice 显示价格
        /// <summary>
        /// 显示产品价格
        /// 1.00,2.00
        /// </summary>
        /// <param name="argMoney">价格,合计</param>
        /// <returns></returns>
        public bool DisPrice(string argMoney)
        {
            try
            {
                string[] money = argMoney.Split(',');
                if (comPos == null) comPos = new ComPos(args);
                return comPos.DisPrice(money);
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region Dispose 释放资源
        /// <summary>
        /// 释放资源
        /// </summary>
        /// <returns></returns>
        public bool Dispose()
        {
            try
            {
                // Throws when comPos is null, which the catch turns into false.
                comPos.close();
                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #endregion

        #region IObjectSafety 成员

        /// <summary>
        /// Reports the two option constants combined (value 3) as both supported and enabled,
        /// whatever riid is.
        /// </summary>
        public int GetInterfaceSafetyOptions(
        ref Guid riid,
        out int pdwSupportedOptions,
        out int pdwEnabledOptions)
        {
            // Return both flags in the supported and the enabled options.
            pdwSupportedOptions = INTERFACESAFE_FOR_UNTRUSTED_CALLER |
                INTERFACESAFE_FOR_UNTRUSTED_DATA;
            pdwEnabledOptions = INTERFACESAFE_FOR_UNTRUSTED_CALLER |
                INTERFACESAFE_FOR_UNTRUSTED_DATA;
            return S_OK;
        }

        public int SetInterfaceSafetyOptions(
            ref Guid riid,
            int dwOptionSetMask,
            int dwEnabledOptions)
        {
            // Returns success without checking or storing the requested options.
            return S_OK;
        }

        #endregion
    }
}
