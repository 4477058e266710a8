/*
 * Defines a two-member enum whose TRANSLATE member is explicitly zero.
 */
namespace valbeVex
{
    public enum WATCHCOMMAND
    {
        TRANSLATE = 0,
        /// <summary>
        /// LOOKUP gets the implicit value 1.
        /// </summary>
        LOOKUP
    };
}
