/*
 * Checks the static GTE model in two ways: through the game's library routines, which take their
 * arguments in A0–A3 and the stack, and through direct register writes and commands. Data
 * registers use Gte.Write and Gte.Read; control registers use WriteControl and ReadControl, and
 * control register 31 holds the flag bits. Fixed-point values use 0x1000 as 1.0. Each test starts
 * with Gte.Reset, directly or inside Camera, so no state carries over between tests.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled.Tests.Core;

[Collection(RuntimeStatics.Name)]
public class GteTests
{
    /// <summary>
    /// RAM locations for the matrix, the vertex array, the result words and the stack pointer.
    /// </summary>
    private const uint MatrixAt = 0x80100000, VertexAt = 0x80100100, OutAt = 0x80100200, Stack = 0x801FFF00;

    /// <summary>
    /// Bits of control register 31: IR1 saturation, colour R saturation, divide overflow, SX2
    /// saturation and the error summary in bit 31.
    /// </summary>
    private const uint FlagIr1 = 1u << 24, FlagColorR = 1u << 21, FlagDivide = 1u << 17, FlagSx = 1u << 14, FlagError = 1u << 31;

    /// <summary>Identity rotation, translation (0, 0, tz), screen distance H, offset (160, 120), through the library routines.</summary>
    private static (CpuContext, PSMemory) Camera(int tz, uint h = 1000)
    {
        Gte.Reset();
        var m = new PSMemory();
        var c = new CpuContext { SP = Stack };
        // Words 0–4 pack nine 16-bit rotation entries plus a padding half, two to a word, so the
        // low halves of words 0, 2 and 4 are RT11, RT22 and RT33. Words 5–7 are the translation
        // TX, TY, TZ.
        uint[] matrix = [0x1000, 0, 0x1000, 0, 0x1000, 0, 0, (uint)tz];
        for (uint i = 0; i < matrix.Length; i++) m.WriteU32(MatrixAt + i * 4, matrix[i]);
        c.A0 = MatrixAt;
        SoTN_main.SetRotMatrix(c, m);
        // SetTransMatrix reads the same A0 pointer and takes words 5–7.
        SoTN_main.SetTransMatrix(c, m);
        c.A0 = 160; c.A1 = 120;
        SoTN_main.SetGeomOffset(c, m);
        c.A0 = h;
        SoTN_main.SetGeomScreen(c, m);
        return (c, m);
    }

    private static uint Vertex(PSMemory m, int n, short x, short y, short z)
    {
        // Each vertex takes 8 bytes: x and y packed into one word, then z in the low half of the
        // next word.
        uint at = VertexAt + (uint)n * 8;
        m.WriteU32(at, (ushort)x | (uint)(ushort)y << 16);
        m.WriteU32(at + 4, (ushort)z);
        return at;
    }

    /// <summary>
    /// Splits a packed screen-coordinate word into its signed low half (x) and high half (y).
    /// </summary>
    private static (short X, short Y) Sxy(uint v) => ((short)v, (short)(v >> 16));

    [Fact]
    public void RotAverage3ProjectsThreeVerticesAndAveragesTheirDepth()
    {
        var (c, m) = Camera(tz: 1000);
        Gte.WriteControl(29, 0x155);             // ZSF3 = 1/3 in 4.12
        c.A0 = Vertex(m, 0, 100, 50, 0);
        c.A1 = Vertex(m, 1, -100, 0, 0);
        c.A2 = Vertex(m, 2, 0, -60, 1000);
        c.A3 = OutAt;
        // The four words at SP+16 onward are the routine's stack arguments. They point to OutAt+4,
        // +8, +12 and +16, and the word at +16 receives the flag.
        for (uint i = 0; i < 4; i++) m.WriteU32(c.SP + 16 + i * 4, OutAt + 4 + i * 4);

        SoTN_main.RotAverage3(c, m);

        // At z = 1000 and H = 1000 the scale is 1, so x = 100 + 160 = 260 and y = 50 + 120 = 170.
        Assert.Equal(((short)260, (short)170), Sxy(m.ReadU32(OutAt)));
        Assert.Equal(((short)60, (short)120), Sxy(m.ReadU32(OutAt + 4)));
        Assert.Equal(((short)160, (short)90), Sxy(m.ReadU32(OutAt + 8)));    // z = 2000: -60 / 2 = -30
        Assert.Equal(0u, m.ReadU32(OutAt + 16));                              // no flag
        // OTZ = 0x155 * (1000 + 1000 + 2000) >> 12 = 333
        Assert.Equal(333u, c.V0);
        // Data register 19 (SZ3) holds the last vertex's depth of 2000, and register 17 holds the
        // first vertex's depth of 1000.
        Assert.Equal(2000u, Gte.Read(19));
        Assert.Equal(1000u, Gte.Read(17));
    }

    [Fact]
    public void RotTransPersProjectsAVertexLeftOfAndAboveTheCentre()
    {
        var (c, m) = Camera(tz: 1000);
        c.A0 = Vertex(m, 0, -100, -50, 0);
        c.A1 = OutAt; c.A2 = OutAt + 4; c.A3 = OutAt + 8;

        SoTN_main.RotTransPers(c, m);

        // -100 + 160 = 60 and -50 + 120 = 70.
        Assert.Equal(((short)60, (short)70), Sxy(m.ReadU32(OutAt)));
        Assert.Equal(0u, m.ReadU32(OutAt + 8));                               // no flag: IR1, IR2 keep their sign
        Assert.Equal(250u, c.V0);                                             // SZ3 / 4
    }

    [Fact]
    public void RotTransAppliesTheMatrixAndTranslation()
    {
        var (c, m) = Camera(tz: 500);
        // Overwrites only the rotation words, so the translation of (0, 0, 500) set by Camera
        // stays in place. 0xF000 as a signed half is -4096, which is -1.0.
        uint[] rotation = [0x0800, 0, 0x2000, 0, 0xF000];            // RT11 = 0.5, RT22 = 2, RT33 = -1
        for (uint i = 0; i < rotation.Length; i++) m.WriteU32(MatrixAt + i * 4, rotation[i]);
        c.A0 = MatrixAt;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = Vertex(m, 0, 100, -30, 40);
        c.A1 = OutAt;
        c.A2 = OutAt + 12;

        SoTN_main.RotTrans(c, m);

        // 100 * 0.5 = 50, -30 * 2 = -60, and 40 * -1 + 500 = 460.
        Assert.Equal(50u, m.ReadU32(OutAt));
        Assert.Equal(unchecked((uint)-60), m.ReadU32(OutAt + 4));
        Assert.Equal(460u, m.ReadU32(OutAt + 8));
        Assert.Equal(0u, c.V0);
        // Register 10 (IR2) holds -60, sign-extended to 32 bits.
        Assert.Equal(0xFFFFFFC4u, Gte.Read(10));
        Assert.Equal(0xFFFFF000u, Gte.ReadControl(4));   // RT33 reads sign-extended
    }

    [Fact]
    public void ANearVertexOverflowsTheDivideAndClampsTheQuotient()
    {
        var (c, m) = Camera(tz: 0);
        // Each depth of 10 is less than H / 2, so the divide overflows and its quotient is
        // clamped.
        c.A0 = Vertex(m, 0, 100, 0, 10);                 // SZ3 = 10, H = 1000 >= 2 * 10
        c.A1 = Vertex(m, 1, 0, 0, 10);
        c.A2 = Vertex(m, 2, 0, 0, 10);
        c.A3 = OutAt;
        for (uint i = 0; i < 4; i++) m.WriteU32(c.SP + 16 + i * 4, OutAt + 4 + i * 4);

        SoTN_main.RotAverage3(c, m);

        uint flag = m.ReadU32(OutAt + 16);
        Assert.NotEqual(0u, flag & FlagDivide);
        Assert.NotEqual(0u, flag & FlagError);
        // The quotient is 1FFFFh: 100 * 1FFFFh >> 16 = 199, + 160.
        Assert.Equal(((short)359, (short)120), Sxy(m.ReadU32(OutAt)));
    }

    [Fact]
    public void ScreenCoordinatesSaturateTo11BitsWithTheirFlag()
    {
        var (c, m) = Camera(tz: 1000, h: 1000);
        Gte.Write(0, 0x7000);                            // x = 28672 at z = 1000
        Gte.Write(1, 0);
        // 28672 * 1000 / 1000 + 160 = 28832, far above the 11-bit limit, so SX2 saturates to 0x3FF
        // while y stays at the 120 offset.
        Gte.Rtps(12, false);
        Assert.Equal(((short)0x3FF, (short)120), Sxy(Gte.Read(14)));
        // The flag holds exactly these two bits.
        Assert.Equal(FlagSx | FlagError, Gte.ReadControl(31));
    }

    [Fact]
    public void IrSaturatesToSigned16BitsOrToPositiveWithLm()
    {
        Gte.Reset();
        Gte.WriteControl(0, 0x7FFF);                     // RT11 ~ 8.0
        Gte.Write(0, 0x7FFF);
        Gte.Write(1, 0);
        // 0x7FFF * 0x7FFF >> 12 = 0x3FFE0, which exceeds 0x7FFF. IR1 saturates, while MAC1
        // (register 25) keeps the full value.
        Gte.MvmvaOp(12, false, 0, 0, 3);
        Assert.Equal(0x7FFFu, Gte.Read(9));
        Assert.Equal((0x7FFFu * 0x7FFF) >> 12, Gte.Read(25));
        Assert.Equal(FlagIr1 | FlagError, Gte.ReadControl(31));

        Gte.Write(0, 0x8000);                            // x = -32768
        Gte.MvmvaOp(12, false, 0, 0, 3);
        // -32768 * 0x7FFF >> 12 falls below -32768, so IR1 clamps to 0xFFFF8000. With lm set, the
        // same result clamps to 0 and still raises the flag.
        Assert.Equal(0xFFFF8000u, Gte.Read(9));
        Gte.MvmvaOp(12, true, 0, 0, 3);
        Assert.Equal(0u, Gte.Read(9));
        Assert.NotEqual(0u, Gte.ReadControl(31) & FlagIr1);

        Gte.Write(0, 0x0010);                            // in range: no flag
        Gte.MvmvaOp(12, false, 0, 0, 3);
        // The flag reads zero after an in-range command, so each command clears the bits set by
        // the previous one.
        Assert.Equal(0u, Gte.ReadControl(31));
    }

    [Fact]
    public void TheMac1OverflowFlagTracks44Bits()
    {
        Gte.Reset();
        // 0x7FFFFFFF << 12 lies just below 2^43. Adding the product 0x7FFF * 0x7FFF (about 2^30)
        // pushes MAC1 past its signed 44-bit range, which sets bit 30.
        Gte.WriteControl(5, 0x7FFFFFFF);                 // TRX << 12 is 43 bits
        Gte.WriteControl(0, 0x7FFF);
        Gte.Write(0, 0x7FFF);
        Gte.MvmvaOp(0, false, 0, 0, 0);
        Assert.NotEqual(0u, Gte.ReadControl(31) & (1u << 30));
    }

    [Fact]
    public void ColoursSaturateTo8BitsInTheFifo()
    {
        Gte.Reset();
        Gte.Write(6, 0x30000000);                        // RGBC code byte
        Gte.Write(8, 0x1000);                            // IR0 = 1.0
        Gte.Write(9, 0x7FFF);
        Gte.Write(10, 0x0800);
        Gte.Write(11, 0xFFFFFF00);                       // -256
        // With IR0 = 1.0 each IR passes unchanged, and a colour is MAC >> 4. 0x7FFF >> 4 = 0x7FF
        // clamps to 0xFF, 0x800 >> 4 = 0x80, and -256 >> 4 = -16 clamps to 0, which sets bit 21
        // for R and bit 19 for B.
        Gte.Gpf(12, false);
        Assert.Equal(0x3000_80FFu, Gte.Read(22));        // R clamped to FF, G = 800h >> 4, B clamped to 0
        Assert.NotEqual(0u, Gte.ReadControl(31) & FlagColorR);
        Assert.NotEqual(0u, Gte.ReadControl(31) & (1u << 19));
    }

    [Fact]
    public void NclipGivesTheWindingOfTheScreenTriangle()
    {
        Gte.Reset();
        // The screen points are (0,0), (10,0) and (0,10). The cross-product sum gives 10 * 10 =
        // 100 in MAC0 (register 24).
        Gte.Write(12, 0);
        Gte.Write(13, 10);
        Gte.Write(14, 10u << 16);
        Gte.Nclip();
        Assert.Equal(100u, Gte.Read(24));
        // Swapping the second and third points reverses the winding and the sign.
        Gte.Write(13, 10u << 16);
        Gte.Write(14, 10);
        Gte.Nclip();
        Assert.Equal(unchecked((uint)-100), Gte.Read(24));
    }

    [Fact]
    public void OtzSaturatesWithTheSzFlag()
    {
        Gte.Reset();
        Gte.WriteControl(30, 0x1000);                    // ZSF4 = 1.0
        // SZ0–SZ3 all hold 0xFFFF; their sum of 262140 at a scale of 1.0 exceeds 0xFFFF, so OTZ
        // (register 7) clamps and sets bit 18.
        for (int i = 16; i < 20; i++) Gte.Write(i, 0xFFFF);
        Gte.Avsz4();
        Assert.Equal(0xFFFFu, Gte.Read(7));
        Assert.Equal((1u << 18) | FlagError, Gte.ReadControl(31));
    }
}
