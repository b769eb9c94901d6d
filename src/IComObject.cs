/*
 * Declares the dual COM interface that LineDisPosCom exposes. Fixed DispIds give IDispatch callers
 * stable member ids, and string arguments marshal as BSTR.
 */
using System;
using System.Runtime.InteropServices;

namespace Pritalia.BSLineDis
{
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    [Guid("75D52CCF-026C-4f83-B278-FA9C6F8C2652")]
    public interface IComObject
    {
        [DispId(0x10000001)]
        bool InitPos([In, MarshalAs(UnmanagedType.BStr)] string argConfig);

        [DispId(0x10000002)]
        bool SendCommand([In, MarshalAs(UnmanagedType.BStr)] string argMoney);

        [DispId(0x10000003)]
        bool DisPrice(string price);

        [DispId(0x10000004)]
        bool Dispose();
    }
}
