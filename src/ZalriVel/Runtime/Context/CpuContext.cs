namespace ZalriVel.Runtime.Context;

/// <summary>
/// The MIPS R3000A register file that recompiled routines read and write. Each register is a
/// field of its own; <see cref="Registers"/> reaches the same fields by their number.
/// </summary>
public sealed class CpuContext
{
    /// <summary>The value of register 0, which always reads zero.</summary>
    public const uint R0 = 0;

    public uint Zero, At, V0, V1, A0, A1, A2, A3;
    public uint T0, T1, T2, T3, T4, T5, T6, T7;
    public uint S0, S1, S2, S3, S4, S5, S6, S7;
    public uint T8, T9, K0, K1, GP, SP, FP, RA;
    public uint HI, LO;

    /// <summary>Coprocessor 0 status and cause registers.</summary>
    public uint SR, Cause;

    public ref uint ZERO => ref Zero;

    /// <summary>Sign-extends the low <paramref name="bits"/> bits of a value to 32 bits.</summary>
    public static uint SignExtend(uint value, int bits) => (uint)((int)(value << (32 - bits)) >> (32 - bits));

    /// <summary>The registers by number (0 = Zero … 31 = RA), aliasing the named fields.</summary>
    public RegisterFile Registers => new(this);

    public readonly struct RegisterFile(CpuContext c)
    {
        public ref uint this[int index]
        {
            get
            {
                switch (index)
                {
                    case 0: return ref c.Zero;  case 1: return ref c.At;  case 2: return ref c.V0;  case 3: return ref c.V1;
                    case 4: return ref c.A0;    case 5: return ref c.A1;  case 6: return ref c.A2;  case 7: return ref c.A3;
                    case 8: return ref c.T0;    case 9: return ref c.T1;  case 10: return ref c.T2; case 11: return ref c.T3;
                    case 12: return ref c.T4;   case 13: return ref c.T5; case 14: return ref c.T6; case 15: return ref c.T7;
                    case 16: return ref c.S0;   case 17: return ref c.S1; case 18: return ref c.S2; case 19: return ref c.S3;
                    case 20: return ref c.S4;   case 21: return ref c.S5; case 22: return ref c.S6; case 23: return ref c.S7;
                    case 24: return ref c.T8;   case 25: return ref c.T9; case 26: return ref c.K0; case 27: return ref c.K1;
                    case 28: return ref c.GP;   case 29: return ref c.SP; case 30: return ref c.FP; case 31: return ref c.RA;
                    default: throw new ArgumentOutOfRangeException(nameof(index), index, "MIPS has registers 0 to 31");
                }
            }
        }
    }

    /// <summary>Copies every register, HI/LO and the COP0 pair.</summary>
    public CpuSnapshot Snapshot()
    {
        var s = new CpuSnapshot { HI = HI, LO = LO, SR = SR, Cause = Cause };
        for (int i = 0; i < 32; i++) s.Gpr[i] = Registers[i];
        return s;
    }

    /// <summary>Puts back every register saved by <see cref="Snapshot"/>.</summary>
    public void Restore(ref CpuSnapshot s)
    {
        for (int i = 0; i < 32; i++) Registers[i] = s.Gpr[i];
        HI = s.HI; LO = s.LO; SR = s.SR; Cause = s.Cause;
    }
}

/// <summary>A saved copy of a <see cref="CpuContext"/>.</summary>
public struct CpuSnapshot
{
    public uint[] Gpr = new uint[32];
    public uint HI, LO, SR, Cause;

    public CpuSnapshot() { }
}
