/*
 * Imports the existing COM interface with this GUID so LineDisPosCom can implement it; PreserveSig
 * keeps each method returning its raw HRESULT int rather than mapping failures to exceptions.
 */
using System;
using System.Runtime.InteropServices;

namespace Pritalia.BSLineDis
{
    [ComImport, Guid("5B8E82E7-AE2D-4241-82F8-4CD366740A6D"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    interface IObjectSafety
    {
        [PreserveSig]
        int GetInterfaceSafetyOptions(ref Guid riid,
            out int pdwSupportedOptions,
            out int pdwEnabledOptions);

        [PreserveSig]
        int SetInterfaceSafetyOptions(ref Guid riid,
            int dwOptionSetMask,
            int dwEnabledOptions);
    }
}
