#pragma warning disable CS1591

namespace SolviDex
{


    /// <summary>
    /// ComImport plus this GUID means the interface is never implemented in managed code. An object
    /// is obtained by casting a COM object, and that cast fails unless the GUID matches the
    /// unmanaged interface identifier.
    /// </summary>
    [global::System.Runtime.InteropServices.ComImport()]
    [global::System.Runtime.InteropServices.GuidAttribute("33013D4F-50DE-416F-A327-38F910A3CE33")]
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(((short)(4160)))]
    public interface IXlateHelper
    {
        
        /// <summary>
        /// InternalCall routes the call through the runtime's COM path. DispId 1 is the member
        /// number late-bound callers use.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(1)]
        void SetEnginePair([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPair);

        /// <summary>
        /// Without PreserveSig, a failing HRESULT from the COM side is thrown as an exception
        /// instead of being returned.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(2)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string SyncTranslate([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSrc);

        /// <summary>
        /// The method takes no input and returns nothing, so a failure shows up only as a thrown
        /// exception.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(3)]
        void EditCommonPreferences();

        /// <summary>
        /// The result is a raw int, not a bool, and is passed on exactly as the COM side returns
        /// it.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(4)]
        int IsEngineAvailable([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPair);

        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(5)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetEngineName([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrPair);

        /// <summary>
        /// The signature matches SyncTranslate, but DispId 6 keeps it a separate dispatch member.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        [global::System.Runtime.InteropServices.DispIdAttribute(6)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        string SyncTranslateForWord([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string bstrSrc);
    }

    /// <summary>
    /// The dictionary browser's lookup modes: symbols, terms or words.
    /// </summary>
    public enum LOOKUPMODETYPE
    {
        /// <summary>
        /// The values are explicit, so reordering the members leaves them unchanged.
        /// </summary>
        LOOKUPMODETYPE_ESYMBOL = 0,
        LOOKUPMODETYPE_KTERM = 1,
        LOOKUPMODETYPE_EWORD = 2,
    }
}
#pragma warning restore CS1591
