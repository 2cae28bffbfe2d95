/*
 * Frees the string handle stored in this four-byte struct, then zeroes it so a repeated release
 * finds zero and frees nothing.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 4)]
internal struct _bstr_t
{
    [SpecialName]
    public static unsafe void ReleaseBstr(_bstr_t* _this)
    {
        uint data = *(uint*)_this;
        if (data != 0U)
        {
            Module1.SysFreeString(data);
            *(uint*)_this = 0U;
        }
    }
}
