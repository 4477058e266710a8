/*
 * Two interop enums marked with TypeIdentifier, so the runtime treats them as the same types as
 * the same-named enums in the COM type library.
 */
using System.Runtime.InteropServices;

namespace SolviDex {
#pragma warning disable 1591

    /// <summary>
    /// Type equivalence holds only while this GUID, name and the numeric values match the type
    /// library.
    /// </summary>
    [TypeIdentifier("fdeb96a7-8951-4ffd-b2ea-49dc0e7b2c52", "SolviDex.UILANGUAGETYPE")]
    public enum UILANGUAGETYPE {

        UILANGUAGE_LANGUAGE_ONLY = 0,

        UILANGUAGE_LANGUAGE_FROM = 1,

        UILANGUAGE_LANGUAGE_TO = 2,
    }

    [TypeIdentifier("fdeb96a7-8951-4ffd-b2ea-49dc0e7b2c52", "SolviDex.UILANGUAGESHORTCUT")]
    public enum UILANGUAGESHORTCUT {

        UILANGUAGE_SHORTCUT_FALSE = 0,

        UILANGUAGE_SHORTCUT_TRUE = 1,
    }
}
