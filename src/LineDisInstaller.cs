/*
 * Installer class that installation tools find through RunInstaller. It registers the assembly for
 * COM on install and removes that registration on uninstall. The components container exists only
 * to be disposed with the installer.
 */
using System.Collections.Generic;
using System.Configuration.Install;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Reflection;

namespace Pritalia.BSLineDis
{
    /// <summary>
    /// 安装类
    /// </summary>
    [RunInstaller(true)]
    public class LineDisInstaller : Installer
    {
        private IContainer components = null;

        /// <summary>
        /// 释放资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// 初始化组件
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Installer 构造函数
        /// </summary>
        public LineDisInstaller()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 在安装过程中执行。
        /// </summary>
        /// <param name="stateSaver"></param>
        public override void Install(System.Collections.IDictionary stateSaver)
        {
            try
            {
                // The base install runs first. Registration uses SetCodeBase, so the registry
                // records the assembly's file location and COM can load it from there.
                base.Install(stateSaver);

                RegistrationServices registrationServices = new RegistrationServices();

                // Register the assembly with SetCodeBase
                registrationServices.RegisterAssembly(this.GetType().Assembly,
                    AssemblyRegistrationFlags.SetCodeBase);
            }
            catch
            {
                // Any failure, in the base install or in registration, is replaced by this
                // InstallException, and the original exception detail is not kept.
                throw new InstallException("Failed To Register for COM");
            }
        }

        /// <summary>
        /// 在卸载过程中执行。
        /// </summary>
        /// <param name="savedState"></param>
        public override void Uninstall(System.Collections.IDictionary savedState)
        {
            try
            {
                // Let base perform uninstalls.
                base.Uninstall(savedState);

                // Unregister the assembly
                RegistrationServices registrationServices = new RegistrationServices();
                // Unregistration runs after the base uninstall; an error from either step becomes
                // one InstallException.
                registrationServices.UnregisterAssembly(this.GetType().Assembly);
            }
            catch
            {
                throw new InstallException("Failed To UnRegister for COM");
            }
        }
    }
}
