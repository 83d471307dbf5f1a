using System.Numerics;
using System.Runtime.CompilerServices;

namespace ZalriVel.Runtime;

/// <summary>
/// The Geometry Transformation Engine (coprocessor 2) that the recompiled routines drive with
/// <c>Gte.Write</c>/<c>Gte.Read</c> (MTC2/MFC2, LWC2/SWC2), <c>Gte.WriteControl</c>/<c>Gte.ReadControl</c>
/// (CTC2/CFC2) and one method per command. The arithmetic follows the hardware: 44-bit MAC1-3
/// overflow checks after every addition, IR saturation (to 0..7FFFh when lm is set), the SZ, SXY
/// and colour FIFOs, the unsigned Newton-Raphson divide with its overflow flag (bit 17) and its
/// 1FFFFh clamp, and FLAG bit 31 as the OR of bits 30-23 and 18-13.
/// <para>
/// Every command takes the fraction shift first: 12 when the instruction's sf bit is set, 0 when
/// it is clear. The boolean is the instruction's lm bit.
/// </para>
/// </summary>
public static class Gte
{
    // Data registers 0-31 as stored (16-bit fields keep their raw bits) and control registers 0-31.
    private static readonly uint[] data = new uint[32];
    private static readonly uint[] ctrl = new uint[32];

    // FLAG bits.
    private const uint FlagMac1Pos = 1u << 30, FlagMac2Pos = 1u << 29, FlagMac3Pos = 1u << 28;
    private const uint FlagMac1Neg = 1u << 27, FlagMac2Neg = 1u << 26, FlagMac3Neg = 1u << 25;
    private const uint FlagIr1 = 1u << 24, FlagIr2 = 1u << 23, FlagIr3 = 1u << 22;
    private const uint FlagR = 1u << 21, FlagG = 1u << 20, FlagB = 1u << 19;
    private const uint FlagSz = 1u << 18, FlagDivide = 1u << 17;
    private const uint FlagMac0Pos = 1u << 16, FlagMac0Neg = 1u << 15;
    private const uint FlagSx = 1u << 14, FlagSy = 1u << 13, FlagIr0 = 1u << 12;
    private const uint FlagErrorMask = 0x7F87E000;

    private static uint flag;

    /// <summary>The UNR reciprocal table the divider seeds Newton-Raphson with (257 entries).</summary>
    private static readonly byte[] unrTable = BuildUnrTable();

    private static byte[] BuildUnrTable()
    {
        var t = new byte[0x101];
        for (int i = 0; i < t.Length; i++) t[i] = (byte)Math.Max(0, (0x40000 / (i + 0x100) + 1) / 2 - 0x101);
        return t;
    }

    /// <summary>Clears every register, as at power-on.</summary>
    public static void Reset()
    {
        Array.Clear(data);
        Array.Clear(ctrl);
        flag = 0;
    }

    // ---------------------------------------------------------------- register access

    /// <summary>MFC2/SWC2: reads data register <paramref name="reg"/> (0-31).</summary>
    public static uint Read(int reg)
    {
        switch (reg)
        {
            case 1: case 3: case 5: case 8: case 9: case 10: case 11:
                return (uint)(short)data[reg];          // VZ0-2, IR0-3: sign-extended
            case 7: case 16: case 17: case 18: case 19:
                return (ushort)data[reg];               // OTZ, SZ0-3: zero-extended
            case 15:
                return data[14];                        // SXYP mirrors SXY2
            case 28: case 29:
                return Orgb();                          // IRGB and ORGB both read the packed IR
            case 31:
                return Lzcr((int)data[30]);
            default:
                return data[reg & 31];
        }
    }

    /// <summary>MTC2/LWC2: writes data register <paramref name="reg"/> (0-31).</summary>
    public static void Write(int reg, uint value)
    {
        switch (reg)
        {
            case 15:                                    // SXYP pushes the screen XY FIFO
                data[12] = data[13]; data[13] = data[14]; data[14] = value;
                return;
            case 28:                                    // IRGB expands into IR1-3
                data[28] = value & 0x7FFF;
                data[9] = (value & 0x1F) << 7;
                data[10] = ((value >> 5) & 0x1F) << 7;
                data[11] = ((value >> 10) & 0x1F) << 7;
                return;
            case 29: case 31:                           // ORGB and LZCR are read-only
                return;
            default:
                data[reg & 31] = value;
                return;
        }
    }

    /// <summary>CFC2: reads control register <paramref name="reg"/> (0-31).</summary>
    public static uint ReadControl(int reg)
    {
        switch (reg)
        {
            case 4: case 12: case 20: case 26: case 27: case 29: case 30:
                return (uint)(short)ctrl[reg];          // RT33, L33, LB3, H (sic), DQA, ZSF3, ZSF4
            case 31:
                return Flag;
            default:
                return ctrl[reg & 31];
        }
    }

    /// <summary>CTC2: writes control register <paramref name="reg"/>; <paramref name="pc"/> is the writing instruction's address (unused).</summary>
    public static void WriteControl(int reg, uint value, uint pc = 0)
    {
        if (reg == 31) { flag = value & 0x7FFFF000; return; }
        ctrl[reg & 31] = value;
    }

    /// <summary>FLAG as CFC2 31 returns it, with bit 31 summarising the error bits.</summary>
    public static uint Flag => flag | ((flag & FlagErrorMask) != 0 ? 0x80000000u : 0);

    // ---------------------------------------------------------------- field views

    private static short Lo(uint v) => (short)v;
    private static short Hi(uint v) => (short)(v >> 16);

    private static short VX(int n) => Lo(data[n * 2]);
    private static short VY(int n) => Hi(data[n * 2]);
    private static short VZ(int n) => Lo(data[n * 2 + 1]);
    private static short IR0 => Lo(data[8]);
    private static short IR1 => Lo(data[9]);
    private static short IR2 => Lo(data[10]);
    private static short IR3 => Lo(data[11]);
    private static short SX(int n) => Lo(data[12 + n]);
    private static short SY(int n) => Hi(data[12 + n]);
    private static ushort SZ(int n) => (ushort)data[16 + n];
    private static byte R => (byte)data[6];
    private static byte G => (byte)(data[6] >> 8);
    private static byte B => (byte)(data[6] >> 16);

    /// <summary>Element (row, col) 0..2 of the rotation (0), light (1) or colour (2) matrix.</summary>
    private static short Matrix(int mx, int row, int col)
    {
        int i = row * 3 + col;
        uint word = ctrl[mx * 8 + i / 2];
        return (i & 1) == 0 ? Lo(word) : Hi(word);
    }

    private static int TR(int i) => (int)ctrl[5 + i];
    private static int BK(int i) => (int)ctrl[13 + i];
    private static int FC(int i) => (int)ctrl[21 + i];
    private static int OFX => (int)ctrl[24];
    private static int OFY => (int)ctrl[25];
    private static ushort H => (ushort)ctrl[26];
    private static short DQA => Lo(ctrl[27]);
    private static int DQB => (int)ctrl[28];
    private static short ZSF3 => Lo(ctrl[29]);
    private static short ZSF4 => Lo(ctrl[30]);

    private static void SetMac(int i, long v) => data[24 + i] = (uint)v;
    private static int Mac(int i) => (int)data[24 + i];
    private static void SetIr(int i, int v) => data[8 + i] = (uint)(ushort)v;

    // ---------------------------------------------------------------- saturation and flags

    /// <summary>Checks a MAC1-3 intermediate against 44 bits, flags it, and wraps it to 44 bits as the adder does.</summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private static long Check44(int i, long v)
    {
        if (v > 0x7FF_FFFF_FFFFL) flag |= FlagMac1Pos >> (i - 1);
        else if (v < -0x800_0000_0000L) flag |= FlagMac1Neg >> (i - 1);
        return (v << 20) >> 20;
    }

    /// <summary>Checks a 44-bit MAC1-3 result, shifts it down and stores it; returns the stored value.</summary>
    private static int StoreMac(int i, long v, int shift)
    {
        v = Check44(i, v) >> shift;
        SetMac(i, v);
        return (int)v;
    }

    /// <summary>Saturates to IR1-3 (-8000h..7FFFh, or 0..7FFFh with lm) and stores it.</summary>
    private static void StoreIr(int i, int v, bool lm)
    {
        int min = lm ? 0 : -0x8000;
        if (v < min) { v = min; flag |= FlagIr1 >> (i - 1); }
        else if (v > 0x7FFF) { v = 0x7FFF; flag |= FlagIr1 >> (i - 1); }
        SetIr(i, v);
    }

    /// <summary>Stores MAC1-3 from 44-bit sums and saturates them into IR1-3.</summary>
    private static void MacToIr(long m1, long m2, long m3, int shift, bool lm)
    {
        StoreIr(1, StoreMac(1, m1, shift), lm);
        StoreIr(2, StoreMac(2, m2, shift), lm);
        StoreIr(3, StoreMac(3, m3, shift), lm);
    }

    /// <summary>Checks MAC0 against 32 bits and stores it.</summary>
    private static long StoreMac0(long v)
    {
        if (v > int.MaxValue) flag |= FlagMac0Pos;
        else if (v < int.MinValue) flag |= FlagMac0Neg;
        data[24] = (uint)v;
        return v;
    }

    private static int Saturate(int v, int min, int max, uint bit)
    {
        if (v < min) { flag |= bit; return min; }
        if (v > max) { flag |= bit; return max; }
        return v;
    }

    private static void PushSz(long v)
    {
        int z = (int)Math.Clamp(v, -1L << 31, int.MaxValue);
        if (v < 0 || v > 0xFFFF) flag |= FlagSz;
        z = Math.Clamp(z, 0, 0xFFFF);
        data[16] = data[17]; data[17] = data[18]; data[18] = data[19]; data[19] = (uint)z;
    }

    private static void PushSxy(long sx, long sy)
    {
        int x = Saturate((int)Math.Clamp(sx, -0x10000, 0x10000), -0x400, 0x3FF, FlagSx);
        int y = Saturate((int)Math.Clamp(sy, -0x10000, 0x10000), -0x400, 0x3FF, FlagSy);
        data[12] = data[13]; data[13] = data[14];
        data[14] = (uint)(ushort)x | (uint)(ushort)y << 16;
    }

    /// <summary>Pushes MAC1-3 / 16 with RGBC's code byte onto the colour FIFO (RGB0-2).</summary>
    private static void PushColor()
    {
        uint r = (uint)Saturate(Mac(1) >> 4, 0, 0xFF, FlagR);
        uint g = (uint)Saturate(Mac(2) >> 4, 0, 0xFF, FlagG);
        uint b = (uint)Saturate(Mac(3) >> 4, 0, 0xFF, FlagB);
        data[20] = data[21]; data[21] = data[22];
        data[22] = r | g << 8 | b << 16 | (data[6] & 0xFF000000);
    }

    private static void SetIr0(long mac0)
    {
        SetIr(0, Saturate((int)Math.Clamp(mac0 >> 12, -0x10000, 0x10000), 0, 0x1000, FlagIr0));
    }

    private static uint Orgb()
    {
        uint r = (uint)Math.Clamp(IR1 >> 7, 0, 0x1F);
        uint g = (uint)Math.Clamp(IR2 >> 7, 0, 0x1F);
        uint b = (uint)Math.Clamp(IR3 >> 7, 0, 0x1F);
        return r | g << 5 | b << 10;
    }

    private static uint Lzcr(int v) => (uint)BitOperations.LeadingZeroCount((uint)(v < 0 ? ~v : v));

    // ---------------------------------------------------------------- division

    /// <summary>
    /// The perspective divide H / SZ3 as the hardware does it: an unsigned Newton-Raphson
    /// reciprocal seeded from the UNR table. When H is not below SZ3 * 2 the result is 1FFFFh
    /// and FLAG bit 17 is set; otherwise the quotient is clamped to 1FFFFh without a flag.
    /// </summary>
    public static uint Divide(uint h, uint sz3)
    {
        if (h >= sz3 * 2) { flag |= FlagDivide; return 0x1FFFF; }
        int z = BitOperations.LeadingZeroCount((ushort)sz3) - 16;
        ulong n = (ulong)h << z;
        uint d = sz3 << z;
        uint u = unrTable[(d - 0x7FC0) >> 7] + 0x101u;
        d = (uint)((0x2000080L - (long)d * u) >> 8);
        d = (uint)((0x0000080L + (long)d * u) >> 8);
        ulong q = (n * d + 0x8000) >> 16;
        if (q > 0x1FFFF) q = 0x1FFFF;
        return (uint)q;
    }

    // ---------------------------------------------------------------- commands

    /// <summary>RTPS: rotates, translates and projects V0.</summary>
    public static void Rtps(int shift, bool lm)
    {
        flag = 0;
        TransformProject(0, shift, lm, true);
    }

    /// <summary>RTPT: RTPS for V0, V1 and V2; IR0 comes from the last vertex.</summary>
    public static void Rtpt(int shift, bool lm)
    {
        flag = 0;
        TransformProject(0, shift, lm, false);
        TransformProject(1, shift, lm, false);
        TransformProject(2, shift, lm, true);
    }

    private static void TransformProject(int n, int shift, bool lm, bool depthCue)
    {
        long x = VX(n), y = VY(n), z = VZ(n);
        long m1 = Check44(1, Check44(1, Check44(1, ((long)TR(0) << 12) + Matrix(0, 0, 0) * x) + Matrix(0, 0, 1) * y) + Matrix(0, 0, 2) * z);
        long m2 = Check44(2, Check44(2, Check44(2, ((long)TR(1) << 12) + Matrix(0, 1, 0) * x) + Matrix(0, 1, 1) * y) + Matrix(0, 1, 2) * z);
        long m3 = Check44(3, Check44(3, Check44(3, ((long)TR(2) << 12) + Matrix(0, 2, 0) * x) + Matrix(0, 2, 1) * y) + Matrix(0, 2, 2) * z);
        StoreIr(1, StoreMac(1, m1, shift), lm);
        StoreIr(2, StoreMac(2, m2, shift), lm);
        int mac3 = StoreMac(3, m3, shift);
        // IR3 is clamped as usual, but its flag looks at MAC3 >> 12 whatever the shift.
        SetIr(3, Math.Clamp(mac3, lm ? 0 : -0x8000, 0x7FFF));
        int flagged = (int)(m3 >> 12);
        if (flagged < (lm ? 0 : -0x8000) || flagged > 0x7FFF) flag |= FlagIr3;

        PushSz(m3 >> 12);
        long q = Divide(H, SZ(3));
        long sx = StoreMac0(q * IR1 + OFX);
        long sy = StoreMac0(q * IR2 + OFY);
        PushSxy(sx >> 16, sy >> 16);
        if (depthCue)
        {
            SetIr0(StoreMac0(q * DQA + DQB));
        }
    }

    /// <summary>NCLIP: MAC0 = the signed area (times two) of the triangle SXY0, SXY1, SXY2.</summary>
    public static void Nclip()
    {
        flag = 0;
        long v = (long)SX(0) * SY(1) + (long)SX(1) * SY(2) + (long)SX(2) * SY(0)
               - (long)SX(0) * SY(2) - (long)SX(1) * SY(0) - (long)SX(2) * SY(1);
        StoreMac0(v);
    }

    /// <summary>AVSZ3: OTZ = ZSF3 * (SZ1 + SZ2 + SZ3) / 1000h.</summary>
    public static void Avsz3()
    {
        flag = 0;
        StoreOtz(StoreMac0((long)ZSF3 * (SZ(1) + SZ(2) + SZ(3))));
    }

    /// <summary>AVSZ4: OTZ = ZSF4 * (SZ0 + SZ1 + SZ2 + SZ3) / 1000h.</summary>
    public static void Avsz4()
    {
        flag = 0;
        StoreOtz(StoreMac0((long)ZSF4 * (SZ(0) + SZ(1) + SZ(2) + SZ(3))));
    }

    private static void StoreOtz(long mac0)
    {
        long v = mac0 >> 12;
        if (v < 0 || v > 0xFFFF) flag |= FlagSz;
        data[7] = (uint)Math.Clamp(v, 0, 0xFFFF);
    }

    /// <summary>
    /// MVMVA: MAC = (CV * 1000h + MX * V) >> shift, IR = MAC saturated. <paramref name="mx"/>: 0 rotation,
    /// 1 light, 2 colour, 3 the hardware's garbage matrix; <paramref name="v"/>: 0-2 V0-V2, 3 IR;
    /// <paramref name="cv"/>: 0 TR, 1 BK, 2 FC (with the hardware's bug), 3 none.
    /// </summary>
    public static void MvmvaOp(uint shift, bool lm, int mx, int v, int cv)
    {
        flag = 0;
        long x, y, z;
        if (v == 3) { x = IR1; y = IR2; z = IR3; }
        else { x = VX(v); y = VY(v); z = VZ(v); }
        int sh = (int)shift;
        long[] mac = new long[3];
        for (int row = 0; row < 3; row++)
        {
            int i = row + 1;
            long t = cv switch { 0 => TR(row), 1 => BK(row), 2 => FC(row), _ => 0 };
            long a = MvmvaElement(mx, row, 0), b = MvmvaElement(mx, row, 1), c = MvmvaElement(mx, row, 2);
            if (cv == 2)
            {
                // The far-colour column is evaluated only for its flags; the result drops it.
                long first = Check44(i, (t << 12) + a * x);
                StoreIr(i, (int)(first >> sh), false);
                mac[row] = Check44(i, Check44(i, b * y) + c * z);
            }
            else
            {
                mac[row] = Check44(i, Check44(i, Check44(i, (t << 12) + a * x) + b * y) + c * z);
            }
        }
        MacToIr(mac[0], mac[1], mac[2], sh, lm);
    }

    private static long MvmvaElement(int mx, int row, int col)
    {
        if (mx < 3) return Matrix(mx, row, col);
        // The reserved matrix reads as [-R<<4, R<<4, IR0; RT13 x3; RT22 x3].
        return row switch
        {
            0 => col switch { 0 => -(R << 4), 1 => R << 4, _ => IR0 },
            1 => Matrix(0, 0, 2),
            _ => Matrix(0, 1, 1),
        };
    }

    /// <summary>SQR: MAC = IR * IR >> shift, IR = MAC saturated.</summary>
    public static void Sqr(int shift, bool lm)
    {
        flag = 0;
        MacToIr((long)IR1 * IR1, (long)IR2 * IR2, (long)IR3 * IR3, shift, lm);
    }

    /// <summary>OP: the cross product of IR with the rotation matrix's diagonal (RT11, RT22, RT33).</summary>
    public static void Cross(int shift, bool lm)
    {
        flag = 0;
        long d1 = Matrix(0, 0, 0), d2 = Matrix(0, 1, 1), d3 = Matrix(0, 2, 2);
        MacToIr((long)IR3 * d2 - (long)IR2 * d3, (long)IR1 * d3 - (long)IR3 * d1, (long)IR2 * d1 - (long)IR1 * d2, shift, lm);
    }

    /// <summary>GPF: MAC = IR0 * IR >> shift, IR = MAC saturated, colour pushed.</summary>
    public static void Gpf(int shift, bool lm)
    {
        flag = 0;
        MacToIr((long)IR0 * IR1, (long)IR0 * IR2, (long)IR0 * IR3, shift, lm);
        PushColor();
    }

    /// <summary>DPCS: depth-cues RGBC toward the far colour by IR0.</summary>
    public static void Dpcs(int shift, bool lm)
    {
        flag = 0;
        DepthCue((long)R << 16, (long)G << 16, (long)B << 16, shift, lm);
    }

    /// <summary>NCS: normal colour (light matrix, then colour matrix plus BK) for V0.</summary>
    public static void NcsOp(int shift, bool lm) { flag = 0; NormalColor(0, shift, lm); }

    /// <summary>NCT: NCS for V0, V1 and V2.</summary>
    public static void NctOp(int shift, bool lm) { flag = 0; for (int n = 0; n < 3; n++) NormalColor(n, shift, lm); }

    /// <summary>NCCS: normal colour times RGBC for V0.</summary>
    public static void NccsOp(int shift, bool lm) { flag = 0; NormalColorColor(0, shift, lm); }

    /// <summary>NCCT: NCCS for V0, V1 and V2.</summary>
    public static void NcctOp(int shift, bool lm) { flag = 0; for (int n = 0; n < 3; n++) NormalColorColor(n, shift, lm); }

    /// <summary>NCDS: normal colour times RGBC, depth-cued, for V0.</summary>
    public static void NcdsOp(int shift, bool lm) { flag = 0; NormalColorDepth(0, shift, lm); }

    /// <summary>NCDT: NCDS for V0, V1 and V2.</summary>
    public static void NcdtOp(int shift, bool lm) { flag = 0; for (int n = 0; n < 3; n++) NormalColorDepth(n, shift, lm); }

    /// <summary>CC: colour matrix plus BK on IR, times RGBC.</summary>
    public static void Cc(int shift, bool lm)
    {
        flag = 0;
        ColorMatrix(shift, lm);
        MacToIr(((long)R * IR1) << 4, ((long)G * IR2) << 4, ((long)B * IR3) << 4, shift, lm);
        PushColor();
    }

    /// <summary>CDP: CC followed by the depth cue toward the far colour.</summary>
    public static void Cdp(int shift, bool lm)
    {
        flag = 0;
        ColorMatrix(shift, lm);
        DepthCue(((long)R * IR1) << 4, ((long)G * IR2) << 4, ((long)B * IR3) << 4, shift, lm);
    }

    /// <summary>IR = (LLM * Vn) >> shift.</summary>
    private static void LightMatrix(int n, int shift, bool lm)
    {
        long x = VX(n), y = VY(n), z = VZ(n);
        long m1 = Check44(1, Check44(1, Matrix(1, 0, 0) * x + Matrix(1, 0, 1) * y) + Matrix(1, 0, 2) * z);
        long m2 = Check44(2, Check44(2, Matrix(1, 1, 0) * x + Matrix(1, 1, 1) * y) + Matrix(1, 1, 2) * z);
        long m3 = Check44(3, Check44(3, Matrix(1, 2, 0) * x + Matrix(1, 2, 1) * y) + Matrix(1, 2, 2) * z);
        MacToIr(m1, m2, m3, shift, lm);
    }

    /// <summary>IR = (BK * 1000h + LCM * IR) >> shift.</summary>
    private static void ColorMatrix(int shift, bool lm)
    {
        long x = IR1, y = IR2, z = IR3;
        long m1 = Check44(1, Check44(1, Check44(1, ((long)BK(0) << 12) + Matrix(2, 0, 0) * x) + Matrix(2, 0, 1) * y) + Matrix(2, 0, 2) * z);
        long m2 = Check44(2, Check44(2, Check44(2, ((long)BK(1) << 12) + Matrix(2, 1, 0) * x) + Matrix(2, 1, 1) * y) + Matrix(2, 1, 2) * z);
        long m3 = Check44(3, Check44(3, Check44(3, ((long)BK(2) << 12) + Matrix(2, 2, 0) * x) + Matrix(2, 2, 1) * y) + Matrix(2, 2, 2) * z);
        MacToIr(m1, m2, m3, shift, lm);
    }

    private static void NormalColor(int n, int shift, bool lm)
    {
        LightMatrix(n, shift, lm);
        ColorMatrix(shift, lm);
        PushColor();
    }

    private static void NormalColorColor(int n, int shift, bool lm)
    {
        LightMatrix(n, shift, lm);
        ColorMatrix(shift, lm);
        MacToIr(((long)R * IR1) << 4, ((long)G * IR2) << 4, ((long)B * IR3) << 4, shift, lm);
        PushColor();
    }

    private static void NormalColorDepth(int n, int shift, bool lm)
    {
        LightMatrix(n, shift, lm);
        ColorMatrix(shift, lm);
        DepthCue(((long)R * IR1) << 4, ((long)G * IR2) << 4, ((long)B * IR3) << 4, shift, lm);
    }

    /// <summary>
    /// The interpolation shared by DPCS, NCD and CDP: IR = (FC * 1000h - MAC) >> shift (saturated
    /// without lm), MAC = (MAC + IR * IR0) >> shift, IR = MAC saturated, colour pushed.
    /// </summary>
    private static void DepthCue(long m1, long m2, long m3, int shift, bool lm)
    {
        long[] mac = [m1, m2, m3];
        for (int i = 1; i <= 3; i++)
        {
            StoreIr(i, StoreMac(i, ((long)FC(i - 1) << 12) - mac[i - 1], shift), false);
        }
        long ir0 = IR0;
        MacToIr(Check44(1, (long)IR1 * ir0 + mac[0]), Check44(2, (long)IR2 * ir0 + mac[1]), Check44(3, (long)IR3 * ir0 + mac[2]), shift, lm);
        PushColor();
    }
}
