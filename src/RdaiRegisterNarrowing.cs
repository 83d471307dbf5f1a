namespace Recompiled;

/// <summary>
/// The low byte and low halfword of a register value, as the stores in SoTN_rdai.func_801C5AA0.cs write them
/// (`c.A1._u8` is what an SB of A1 stores, `c.A1._u16` what an SH stores).
/// </summary>
internal static class RdaiRegisterNarrowing
{
    extension(uint value)
    {
        public byte _u8 => (byte)value;

        public ushort _u16 => (ushort)value;
    }
}
