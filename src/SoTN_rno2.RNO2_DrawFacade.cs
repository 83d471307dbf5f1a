using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno2
{
    /// <summary>
    /// Draws the front as two primitives when the triangle from index bytes 0–2 faces the camera.
    /// The first primitive takes vertices 0–3. The second takes vertex 0, vertex 4, the midpoint of
    /// vertices 0 and 1, and vertex 1, so five index bytes are read. A2 points to a block whose u16
    /// at 0 goes to offset 0xe and whose byte at 2 fills all three colour bytes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO2_DrawFacade(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        c.SP -= 0x30;

        mem.WriteU32(c.SP + 0x10, c.S0);
        // The primitive pointer, index list and style block move to saved registers because
        // NormalClip may overwrite the argument registers.
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A1;
        mem.WriteU32(c.SP + 0x24, c.S5);
        c.S5 = c.A2;
        // S2 is then set to the vertex table base. Each index byte times 4 selects one packed
        // 32-bit vertex, so index 5 reads 0x1f800014 and index 255 reads 0x1f8003fc, which keeps
        // the table within 0x400 bytes.
        mem.WriteU32(c.SP + 0x18, c.S2);
        // lui S2, 0x1f80
        c.S2 = 0x1f800000;
        mem.WriteU32(c.SP + 0x2c, c.RA);
        mem.WriteU32(c.SP + 0x28, c.S6);
        mem.WriteU32(c.SP + 0x20, c.S4);
        mem.WriteU32(c.SP + 0x1c, c.S3);

        // lbu V0, 0(S1)
        c.V0 = mem.ReadU8(c.S1 + 0);
        // lbu A1, 1(S1)
        c.A1 = mem.ReadU8(c.S1 + 1);
        // lbu V1, 2(S1)
        c.V1 = mem.ReadU8(c.S1 + 2);
        // sll V0, V0, 2
        c.V0 = c.V0 << 2;
        // addu V0, V0, S2
        c.V0 = c.V0 + c.S2;
        // sll A1, A1, 2
        c.A1 = c.A1 << 2;
        // addu A1, A1, S2
        c.A1 = c.A1 + c.S2;
        // sll V1, V1, 2
        c.V1 = c.V1 << 2;
        // addu V1, V1, S2
        c.V1 = c.V1 + c.S2;
        // lw S4, 0(V0)
        c.S4 = mem.ReadU32(c.V0 + 0);
        // lw S3, 0(A1)
        c.S3 = mem.ReadU32(c.A1 + 0);
        // lw S6, 0(V1)
        c.S6 = mem.ReadU32(c.V1 + 0);
        // nop
        // move A0, S4
        c.A0 = c.S4;
        // move A1, S3
        c.A1 = c.S3;
        // move A2, S6
        c.A2 = c.S6;
        c.RA = 0x801b2fcc;
        SoTN_main.NormalClip(c, m);
        // A zero or negative result means the triangle faces away or is edge-on. Nothing is
        // written and no primitive is consumed.
        if ((int)c.V0 <= 0)
        {
            // addiu A1, R0, 0xf
            c.A1 = 15;
            // Returning the input pointer lets the caller pass the same unused primitives to the
            // next face.
            c.V0 = c.S0;
        }
        else
        {
            // addiu A1, R0, 0xf
            c.A1 = 15;
            // lbu V1, 3(S1)
            c.V1 = mem.ReadU8(c.S1 + 3);
            // lbu V0, 4(S1)
            c.V0 = mem.ReadU8(c.S1 + 4);
            // sll V1, V1, 2
            c.V1 = c.V1 << 2;
            // addu V1, V1, S2
            c.V1 = c.V1 + c.S2;
            // sll V0, V0, 2
            c.V0 = c.V0 << 2;
            // addu V0, V0, S2
            c.V0 = c.V0 + c.S2;
            // lw A0, 0(V1)
            c.A0 = mem.ReadU32(c.V1 + 0);
            // lw T0, 0(V0)
            c.T0 = mem.ReadU32(c.V0 + 0);
            // addiu A3, R0, 0x6
            c.A3 = 6;
            // sh A1, 0x1a(S0)
            mem.WriteU16(c.S0 + 0x1a, (ushort)c.A1);
            // lhu V1, 0(S5)
            c.V1 = mem.ReadU16(c.S5 + 0);
            // addiu V0, R0, 0x4
            c.V0 = 4;
            // sb V0, 0x24(S0)
            mem.WriteU8(c.S0 + 0x24, (byte)c.V0);
            // sb V0, 0xc(S0)
            mem.WriteU8(c.S0 + 0xc, (byte)c.V0);
            // addiu V0, R0, 0x7c
            c.V0 = 0x7c;
            // sb V0, 0x30(S0)
            mem.WriteU8(c.S0 + 0x30, (byte)c.V0);
            // sb V0, 0x18(S0)
            mem.WriteU8(c.S0 + 0x18, (byte)c.V0);
            // addiu V0, R0, 0x3
            c.V0 = 3;
            // sb V0, 0x19(S0)
            mem.WriteU8(c.S0 + 0x19, (byte)c.V0);
            // sb V0, 0xd(S0)
            mem.WriteU8(c.S0 + 0xd, (byte)c.V0);
            // addiu V0, R0, 0x9e
            c.V0 = 0x9e;
            // sb V0, 0x31(S0)
            mem.WriteU8(c.S0 + 0x31, (byte)c.V0);
            // sb V0, 0x25(S0)
            mem.WriteU8(c.S0 + 0x25, (byte)c.V0);
            // sw S4, 8(S0)
            mem.WriteU32(c.S0 + 0x8, c.S4);
            // sw S3, 0x14(S0)
            mem.WriteU32(c.S0 + 0x14, c.S3);
            // sw S6, 0x20(S0)
            mem.WriteU32(c.S0 + 0x20, c.S6);
            // sh A3, 0x32(S0)
            mem.WriteU16(c.S0 + 0x32, (ushort)c.A3);
            // sh V1, 0xe(S0)
            mem.WriteU16(c.S0 + 0xe, (ushort)c.V1);
            // sw A0, 0x2c(S0)
            mem.WriteU32(c.S0 + 0x2c, c.A0);
            // lbu V0, 2(S5)
            c.V0 = mem.ReadU8(c.S5 + 2);
            // nop
            // sb V0, 6(S0)
            mem.WriteU8(c.S0 + 0x6, (byte)c.V0);
            // sb V0, 5(S0)
            mem.WriteU8(c.S0 + 0x5, (byte)c.V0);
            // sb V0, 4(S0)
            mem.WriteU8(c.S0 + 0x4, (byte)c.V0);
            // lw V0, 4(S0)
            c.V0 = mem.ReadU32(c.S0 + 0x4);
            // lw V1, 4(S0)
            c.V1 = mem.ReadU32(c.S0 + 0x4);
            // lw A0, 4(S0)
            c.A0 = mem.ReadU32(c.S0 + 0x4);
            // sw V0, 0x10(S0)
            mem.WriteU32(c.S0 + 0x10, c.V0);
            // sw V1, 0x1c(S0)
            mem.WriteU32(c.S0 + 0x1c, c.V1);
            // sw A0, 0x28(S0)
            mem.WriteU32(c.S0 + 0x28, c.A0);
            // lw S0, 0(S0)
            c.S0 = mem.ReadU32(c.S0 + 0x0);
            // nop
            // sh A1, 0x1a(S0)
            mem.WriteU16(c.S0 + 0x1a, (ushort)c.A1);
            // lhu V0, 0(S5)
            c.V0 = mem.ReadU16(c.S5 + 0);
            // nop
            // sh V0, 0xe(S0)
            mem.WriteU16(c.S0 + 0xe, (ushort)c.V0);
            // lw V0, 0(S0)
            c.V0 = mem.ReadU32(c.S0 + 0);
            // addiu A0, R0, 0xfe
            c.A0 = 0xfe;
            // sb A0, 0xc(S0)
            mem.WriteU8(c.S0 + 0xc, (byte)c.A0);
            // sb A0, 0x30(S0)
            mem.WriteU8(c.S0 + 0x30, (byte)c.A0);
            // sw S4, 8(S0)
            mem.WriteU32(c.S0 + 0x8, c.S4);
            // lh A0, 8(S0)
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 8);
            // nop
            // sw S3, 0x2c(S0)
            mem.WriteU32(c.S0 + 0x2c, c.S3);
            // lh A2, 0x2c(S0)
            c.A2 = (uint)(short)mem.ReadU16(c.S0 + 0x2c);
            // addiu A1, R0, 0xac
            c.A1 = 0xac;
            // sb A1, 0xd(S0)
            mem.WriteU8(c.S0 + 0xd, (byte)c.A1);
            // sb A1, 0x25(S0)
            mem.WriteU8(c.S0 + 0x25, (byte)c.A1);
            // sb A1, 0x31(S0)
            mem.WriteU8(c.S0 + 0x31, (byte)c.A1);
            // lh A1, 0x2e(S0)
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0x2e);
            // addiu V1, R0, 0xc2
            c.V1 = 0xc2;
            // sb V1, 0x18(S0)
            mem.WriteU8(c.S0 + 0x18, (byte)c.V1);
            // sb V1, 0x24(S0)
            mem.WriteU8(c.S0 + 0x24, (byte)c.V1);
            // addiu V1, R0, 0x6c
            c.V1 = 0x6c;
            // sb V1, 0x19(S0)
            mem.WriteU8(c.S0 + 0x19, (byte)c.V1);
            // sw T0, 0x14(S0)
            mem.WriteU32(c.S0 + 0x14, c.T0);
            // sh A3, 0x32(S0)
            mem.WriteU16(c.S0 + 0x32, (ushort)c.A3);
            // addu A0, A0, A2
            c.A0 = c.A0 + c.A2;
            // srl V1, A0, 0x1f
            c.V1 = c.A0 >> 0x1f;
            // addu A0, A0, V1
            c.A0 = c.A0 + c.V1;
            // lh V1, 0xa(S0)
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 0xa);
            // sra A0, A0, 1
            c.A0 = (uint)((int)c.A0 >> 1);
            // sh A0, 0x20(S0)
            mem.WriteU16(c.S0 + 0x20, (ushort)c.A0);
            // addu V1, V1, A1
            c.V1 = c.V1 + c.A1;
            // srl A0, V1, 0x1f
            c.A0 = c.V1 >> 0x1f;
            // addu V1, V1, A0
            c.V1 = c.V1 + c.A0;
            // sra V1, V1, 1
            c.V1 = (uint)((int)c.V1 >> 1);
            // sh V1, 0x22(S0)
            mem.WriteU16(c.S0 + 0x22, (ushort)c.V1);
            // lbu V1, 2(S5)
            c.V1 = mem.ReadU8(c.S5 + 2);
            // nop
            // sb V1, 6(S0)
            mem.WriteU8(c.S0 + 0x6, (byte)c.V1);
            // sb V1, 5(S0)
            mem.WriteU8(c.S0 + 0x5, (byte)c.V1);
            // sb V1, 4(S0)
            mem.WriteU8(c.S0 + 0x4, (byte)c.V1);
            // lw V1, 4(S0)
            c.V1 = mem.ReadU32(c.S0 + 0x4);
            // lw A0, 4(S0)
            c.A0 = mem.ReadU32(c.S0 + 0x4);
            // lw A1, 4(S0)
            c.A1 = mem.ReadU32(c.S0 + 0x4);
            // sw V1, 0x10(S0)
            mem.WriteU32(c.S0 + 0x10, c.V1);
            // sw A0, 0x1c(S0)
            mem.WriteU32(c.S0 + 0x1c, c.A0);
            // sw A1, 0x28(S0)
            mem.WriteU32(c.S0 + 0x28, c.A1);
        }
        // S0 is restored from its slot, so the advanced primitive pointer leaves only through V0.
        c.RA = mem.ReadU32(c.SP + 0x2c);
        c.S6 = mem.ReadU32(c.SP + 0x28);
        c.S5 = mem.ReadU32(c.SP + 0x24);
        c.S4 = mem.ReadU32(c.SP + 0x20);
        c.S3 = mem.ReadU32(c.SP + 0x1c);
        c.S2 = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x30;
    }

    /// <summary>
    /// Draws one side as two primitives that split the quad from index bytes 0–3 at the midpoints
    /// of edge 0–1 and edge 2–3. The first primitive gets vertex 0, mid 0–1, vertex 2 and mid 2–3;
    /// the second gets mid 0–1, vertex 1, mid 2–3 and vertex 3. Both get the same UV bytes, so the
    /// texture appears once in each half.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO2_DrawSides(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        // The frame also holds the vertex words at SP+0x10, 0x14, 0x18 and 0x1c (the last only
        // when visible), so their 16-bit halves can be read back for the midpoints.
        c.SP -= 0x38;

        mem.WriteU32(c.SP + 0x20, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x24, c.S1);
        c.S1 = c.A1;
        mem.WriteU32(c.SP + 0x30, c.RA);
        mem.WriteU32(c.SP + 0x2c, c.S3);
        mem.WriteU32(c.SP + 0x28, c.S2);

        // lbu V0, 0(S1)
        c.V0 = mem.ReadU8(c.S1 + 0);
        // nop
        // sll V0, V0, 2
        c.V0 = c.V0 << 2;
        // lui S2, 0x1f80
        c.S2 = 0x1f800000;
        // addu V0, V0, S2
        c.V0 = c.V0 + c.S2;
        // lw A0, 0(V0)
        c.A0 = mem.ReadU32(c.V0 + 0);
        // nop
        // sw A0, 0x10(SP)
        mem.WriteU32(c.SP + 0x10, c.A0);
        // lbu V0, 1(S1)
        c.V0 = mem.ReadU8(c.S1 + 1);
        // sll V0, V0, 2
        c.V0 = c.V0 << 2;
        // addu V0, V0, S2
        c.V0 = c.V0 + c.S2;
        // lw A1, 0(V0)
        c.A1 = mem.ReadU32(c.V0 + 0);
        // nop
        // sw A1, 0x14(SP)
        mem.WriteU32(c.SP + 0x14, c.A1);
        // lbu V0, 2(S1)
        c.V0 = mem.ReadU8(c.S1 + 2);
        // move S3, A2
        c.S3 = c.A2;
        // sll V0, V0, 2
        c.V0 = c.V0 << 2;
        // addu V0, V0, S2
        c.V0 = c.V0 + c.S2;
        // lw A2, 0(V0)
        c.A2 = mem.ReadU32(c.V0 + 0);
        // nop
        // sw A2, 0x18(SP)
        mem.WriteU32(c.SP + 0x18, c.A2);
        c.RA = 0x801b31dc;
        SoTN_main.NormalClip(c, m);
        // Same cull rule as the front. The four vertex words are kept in the frame whether or not
        // the side is drawn.
        if ((int)c.V0 <= 0)
        {
            // addiu T6, R0, 0xf
            c.T6 = 15;
            // The primitive pointer comes back unchanged, so the caller can reuse the skipped
            // primitives.
            c.V0 = c.S0;
        }
        else
        {
            // addiu T6, R0, 0xf
            c.T6 = 15;
            // addiu T4, R0, 0x4
            c.T4 = 4;
            // lbu V0, 3(S1)
            c.V0 = mem.ReadU8(c.S1 + 3);
            // addiu T3, R0, 0x7c
            c.T3 = 0x7c;
            // sll V0, V0, 2
            c.V0 = c.V0 << 2;
            // addu V0, V0, S2
            c.V0 = c.V0 + c.S2;
            // lw V0, 0(V0)
            c.V0 = mem.ReadU32(c.V0 + 0);
            // addiu T2, R0, 0x3
            c.T2 = 3;
            // sh T6, 0x1a(S0)
            mem.WriteU16(c.S0 + 0x1a, (ushort)c.T6);
            // sw V0, 0x1c(SP)
            mem.WriteU32(c.SP + 0x1c, c.V0);
            // lhu V1, 0(S3)
            c.V1 = mem.ReadU16(c.S3 + 0);
            // addiu T1, R0, 0x9e
            c.T1 = 0x9e;
            // sb T4, 0x24(S0)
            mem.WriteU8(c.S0 + 0x24, (byte)c.T4);
            // sb T4, 0xc(S0)
            mem.WriteU8(c.S0 + 0xc, (byte)c.T4);
            // sb T3, 0x30(S0)
            mem.WriteU8(c.S0 + 0x30, (byte)c.T3);
            // sb T3, 0x18(S0)
            mem.WriteU8(c.S0 + 0x18, (byte)c.T3);
            // sb T2, 0x19(S0)
            mem.WriteU8(c.S0 + 0x19, (byte)c.T2);
            // sb T2, 0xd(S0)
            mem.WriteU8(c.S0 + 0xd, (byte)c.T2);
            // sb T1, 0x31(S0)
            mem.WriteU8(c.S0 + 0x31, (byte)c.T1);
            // sb T1, 0x25(S0)
            mem.WriteU8(c.S0 + 0x25, (byte)c.T1);
            // lw V0, 0x10(SP)
            c.V0 = mem.ReadU32(c.SP + 0x10);
            // nop
            // sw V0, 8(S0)
            mem.WriteU32(c.S0 + 0x8, c.V0);
            // lw V0, 0x18(SP)
            c.V0 = mem.ReadU32(c.SP + 0x18);
            // lh T0, 0x10(SP)
            c.T0 = (uint)(short)mem.ReadU16(c.SP + 0x10);
            // sw V0, 0x20(S0)
            mem.WriteU32(c.S0 + 0x20, c.V0);
            // lh V0, 0x14(SP)
            c.V0 = (uint)(short)mem.ReadU16(c.SP + 0x14);
            // sh V1, 0xe(S0)
            mem.WriteU16(c.S0 + 0xe, (ushort)c.V1);
            // lh A3, 0x18(SP)
            c.A3 = (uint)(short)mem.ReadU16(c.SP + 0x18);
            // addu T0, T0, V0
            c.T0 = c.T0 + c.V0;
            // srl V0, T0, 0x1f
            c.V0 = c.T0 >> 0x1f;
            // addu T0, T0, V0
            c.T0 = c.T0 + c.V0;
            // lh V0, 0x1c(SP)
            c.V0 = (uint)(short)mem.ReadU16(c.SP + 0x1c);
            // srl T0, T0, 1
            c.T0 = c.T0 >> 1;
            // sh T0, 0x14(S0)
            mem.WriteU16(c.S0 + 0x14, (ushort)c.T0);
            // addu A3, A3, V0
            c.A3 = c.A3 + c.V0;
            // srl V0, A3, 0x1f
            c.V0 = c.A3 >> 0x1f;
            // addu A3, A3, V0
            c.A3 = c.A3 + c.V0;
            // srl A3, A3, 1
            c.A3 = c.A3 >> 1;
            // sh A3, 0x2c(S0)
            mem.WriteU16(c.S0 + 0x2c, (ushort)c.A3);
            // lh A0, 0x12(SP)
            c.A0 = (uint)(short)mem.ReadU16(c.SP + 0x12);
            // lh V0, 0x16(SP)
            c.V0 = (uint)(short)mem.ReadU16(c.SP + 0x16);
            // addu A0, A0, V0
            c.A0 = c.A0 + c.V0;
            // srl V0, A0, 0x1f
            c.V0 = c.A0 >> 0x1f;
            // addu A0, A0, V0
            c.A0 = c.A0 + c.V0;
            // srl A0, A0, 1
            c.A0 = c.A0 >> 1;
            // sh A0, 0x16(S0)
            mem.WriteU16(c.S0 + 0x16, (ushort)c.A0);
            // lh V1, 0x1a(SP)
            c.V1 = (uint)(short)mem.ReadU16(c.SP + 0x1a);
            // lh V0, 0x1e(SP)
            c.V0 = (uint)(short)mem.ReadU16(c.SP + 0x1e);
            // ori T5, R0, 0x6
            c.T5 = 0x6;
            // sh T5, 0x32(S0)
            mem.WriteU16(c.S0 + 0x32, (ushort)c.T5);
            // addu V1, V1, V0
            c.V1 = c.V1 + c.V0;
            // srl V0, V1, 0x1f
            c.V0 = c.V1 >> 0x1f;
            // addu V1, V1, V0
            c.V1 = c.V1 + c.V0;
            // srl V1, V1, 1
            c.V1 = c.V1 >> 1;
            // sh V1, 0x2e(S0)
            mem.WriteU16(c.S0 + 0x2e, (ushort)c.V1);
            // lbu V0, 4(S3)
            c.V0 = mem.ReadU8(c.S3 + 4);
            // nop
            // sb V0, 6(S0)
            mem.WriteU8(c.S0 + 0x6, (byte)c.V0);
            // sb V0, 5(S0)
            mem.WriteU8(c.S0 + 0x5, (byte)c.V0);
            // sb V0, 4(S0)
            mem.WriteU8(c.S0 + 0x4, (byte)c.V0);
            // lw V0, 4(S0)
            c.V0 = mem.ReadU32(c.S0 + 0x4);
            // lw A1, 4(S0)
            c.A1 = mem.ReadU32(c.S0 + 0x4);
            // lw A2, 4(S0)
            c.A2 = mem.ReadU32(c.S0 + 0x4);
            // sw V0, 0x10(S0)
            mem.WriteU32(c.S0 + 0x10, c.V0);
            // sw A1, 0x1c(S0)
            mem.WriteU32(c.S0 + 0x1c, c.A1);
            // sw A2, 0x28(S0)
            mem.WriteU32(c.S0 + 0x28, c.A2);
            // lw S0, 0(S0)
            c.S0 = mem.ReadU32(c.S0 + 0x0);
            // nop
            // sh T6, 0x1a(S0)
            mem.WriteU16(c.S0 + 0x1a, (ushort)c.T6);
            // lhu A1, 0(S3)
            c.A1 = mem.ReadU16(c.S3 + 0);
            // nop
            // sb T4, 0x24(S0)
            mem.WriteU8(c.S0 + 0x24, (byte)c.T4);
            // sb T4, 0xc(S0)
            mem.WriteU8(c.S0 + 0xc, (byte)c.T4);
            // sb T3, 0x30(S0)
            mem.WriteU8(c.S0 + 0x30, (byte)c.T3);
            // sb T3, 0x18(S0)
            mem.WriteU8(c.S0 + 0x18, (byte)c.T3);
            // sb T2, 0x19(S0)
            mem.WriteU8(c.S0 + 0x19, (byte)c.T2);
            // sb T2, 0xd(S0)
            mem.WriteU8(c.S0 + 0xd, (byte)c.T2);
            // sb T1, 0x31(S0)
            mem.WriteU8(c.S0 + 0x31, (byte)c.T1);
            // sb T1, 0x25(S0)
            mem.WriteU8(c.S0 + 0x25, (byte)c.T1);
            // lw V0, 0x14(SP)
            c.V0 = mem.ReadU32(c.SP + 0x14);
            // nop
            // sw V0, 0x14(S0)
            mem.WriteU32(c.S0 + 0x14, c.V0);
            // lw V0, 0x1c(SP)
            c.V0 = mem.ReadU32(c.SP + 0x1c);
            // sh T0, 0x8(S0)
            mem.WriteU16(c.S0 + 0x8, (ushort)c.T0);
            // sh A3, 0x20(S0)
            mem.WriteU16(c.S0 + 0x20, (ushort)c.A3);
            // sh A0, 0xa(S0)
            mem.WriteU16(c.S0 + 0xa, (ushort)c.A0);
            // sh V1, 0x22(S0)
            mem.WriteU16(c.S0 + 0x22, (ushort)c.V1);
            // sh T5, 0x32(S0)
            mem.WriteU16(c.S0 + 0x32, (ushort)c.T5);
            // sh A1, 0xe(S0)
            mem.WriteU16(c.S0 + 0xe, (ushort)c.A1);
            // sw V0, 0x2c(S0)
            mem.WriteU32(c.S0 + 0x2c, c.V0);
            // lbu V0, 4(S3)
            c.V0 = mem.ReadU8(c.S3 + 4);
            // nop
            // sb V0, 6(S0)
            mem.WriteU8(c.S0 + 0x6, (byte)c.V0);
            // sb V0, 5(S0)
            mem.WriteU8(c.S0 + 0x5, (byte)c.V0);
            // sb V0, 4(S0)
            mem.WriteU8(c.S0 + 0x4, (byte)c.V0);
            // lw V0, 4(S0)
            c.V0 = mem.ReadU32(c.S0 + 0x4);
            // nop
            // sw V0, 0x10(S0)
            mem.WriteU32(c.S0 + 0x10, c.V0);
            // lw V1, 4(S0)
            c.V1 = mem.ReadU32(c.S0 + 0x4);
            // lw V0, 0(S0)
            c.V0 = mem.ReadU32(c.S0 + 0x0);
            // lw A0, 4(S0)
            c.A0 = mem.ReadU32(c.S0 + 0x4);
            // sw V1, 0x1c(S0)
            mem.WriteU32(c.S0 + 0x1c, c.V1);
            // sw A0, 0x28(S0)
            mem.WriteU32(c.S0 + 0x28, c.A0);
        }
        c.RA = mem.ReadU32(c.SP + 0x30);
        c.S3 = mem.ReadU32(c.SP + 0x2c);
        c.S2 = mem.ReadU32(c.SP + 0x28);
        c.S1 = mem.ReadU32(c.SP + 0x24);
        c.S0 = mem.ReadU32(c.SP + 0x20);
        c.SP += 0x38;
    }

    /// <summary>
    /// Draws four roof panels that are culled together by one triangle from index bytes 0–2. Byte 3
    /// is never read. Panel n uses bytes 4+4n to 7+4n, so the list is 20 bytes long. Every panel
    /// gets the same UV bytes, 15 at offset 0x1a and 6 at offset 0x32.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO2_DrawRoof(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        c.SP -= 0x20;

        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A1;
        mem.WriteU32(c.SP + 0x18, c.S2);
        c.S2 = c.A2;
        // lui A1, 0x1f80
        c.A1 = 0x1f800000;
        mem.WriteU32(c.SP + 0x1c, c.RA);

        // lbu A0, 0(S1)
        c.A0 = mem.ReadU8(c.S1 + 0);
        // lbu V1, 1(S1)
        c.V1 = mem.ReadU8(c.S1 + 1);
        // lbu V0, 2(S1)
        c.V0 = mem.ReadU8(c.S1 + 2);
        // sll A0, A0, 2
        c.A0 = c.A0 << 2;
        // addu A0, A0, A1
        c.A0 = c.A0 + c.A1;
        // sll V1, V1, 2
        c.V1 = c.V1 << 2;
        // addu V1, V1, A1
        c.V1 = c.V1 + c.A1;
        // sll V0, V0, 2
        c.V0 = c.V0 << 2;
        // addu V0, V0, A1
        c.V0 = c.V0 + c.A1;
        // lw A0, 0(A0)
        c.A0 = mem.ReadU32(c.A0 + 0);
        // lw A1, 0(V1)
        c.A1 = mem.ReadU32(c.V1 + 0);
        // lw A2, 0(V0)
        c.A2 = mem.ReadU32(c.V0 + 0);
        c.RA = 0x801b3408;
        SoTN_main.NormalClip(c, m);
        // A single test decides all four panels, so when it fails none of them is drawn.
        if ((int)c.V0 <= 0)
        {
            c.V0 = c.S0;
        }
        else
        {
            c.V0 = c.S0;
            // addiu S1, S1, 4
            c.S1 = c.S1 + 4;
            // move A3, R0
            c.A3 = 0;
            // ori T3, R0, 0x82
            c.T3 = 0x82;
            // ori T2, R0, 0xbe
            c.T2 = 0xbe;
            // ori T1, R0, 0x6c
            c.T1 = 0x6c;
            // ori T0, R0, 0xa4
            c.T0 = 0xa4;
            // lui A2, 0x1f80
            c.A2 = 0x1f800000;
            // addiu A1, S1, 3
            c.A1 = c.S1 + 3;
            // A3 counts panels 0 to 3. S1 points at a panel's first index byte and A1 at its last,
            // and both step by 4 per panel.
            while (true)
            {
                Interrupts.Poll(c, mem);
                // addiu V0, R0, 0xf
                c.V0 = 15;
                // sh V0, 0x1a(S0)
                mem.WriteU16(c.S0 + 0x1a, (ushort)c.V0);
                // lhu V0, 0(S2)
                c.V0 = mem.ReadU16(c.S2 + 0);
                // sb T3, 0x24(S0)
                mem.WriteU8(c.S0 + 0x24, (byte)c.T3);
                // sb T3, 0xc(S0)
                mem.WriteU8(c.S0 + 0xc, (byte)c.T3);
                // sb T2, 0x30(S0)
                mem.WriteU8(c.S0 + 0x30, (byte)c.T2);
                // sb T2, 0x18(S0)
                mem.WriteU8(c.S0 + 0x18, (byte)c.T2);
                // sb T1, 0x19(S0)
                mem.WriteU8(c.S0 + 0x19, (byte)c.T1);
                // sb T1, 0xd(S0)
                mem.WriteU8(c.S0 + 0xd, (byte)c.T1);
                // sb T0, 0x31(S0)
                mem.WriteU8(c.S0 + 0x31, (byte)c.T0);
                // sb T0, 0x25(S0)
                mem.WriteU8(c.S0 + 0x25, (byte)c.T0);
                // sh V0, 0xe(S0)
                mem.WriteU16(c.S0 + 0xe, (ushort)c.V0);
                // lbu V0, 0(S1)
                c.V0 = mem.ReadU8(c.S1 + 0);
                // nop
                // sll V0, V0, 2
                c.V0 = c.V0 << 2;
                // addu V0, V0, A2
                c.V0 = c.V0 + c.A2;
                // lw V0, 0(V0)
                c.V0 = mem.ReadU32(c.V0 + 0);
                // nop
                // sw V0, 8(S0)
                mem.WriteU32(c.S0 + 0x8, c.V0);
                // lbu V0, -2(A1)
                c.V0 = mem.ReadU8(c.A1 - 2);
                // nop
                // sll V0, V0, 2
                c.V0 = c.V0 << 2;
                // addu V0, V0, A2
                c.V0 = c.V0 + c.A2;
                // lw V0, 0(V0)
                c.V0 = mem.ReadU32(c.V0 + 0);
                // nop
                // sw V0, 0x14(S0)
                mem.WriteU32(c.S0 + 0x14, c.V0);
                // lbu V0, -1(A1)
                c.V0 = mem.ReadU8(c.A1 - 1);
                // nop
                // sll V0, V0, 2
                c.V0 = c.V0 << 2;
                // addu V0, V0, A2
                c.V0 = c.V0 + c.A2;
                // lw V0, 0(V0)
                c.V0 = mem.ReadU32(c.V0 + 0);
                // nop
                // sw V0, 0x20(S0)
                mem.WriteU32(c.S0 + 0x20, c.V0);
                // lbu V0, 0(A1)
                c.V0 = mem.ReadU8(c.A1 + 0);
                // addiu A3, A3, 1
                c.A3 = c.A3 + 1;
                // sll V0, V0, 2
                c.V0 = c.V0 << 2;
                // addu V0, V0, A2
                c.V0 = c.V0 + c.A2;
                // lw V1, 0(V0)
                c.V1 = mem.ReadU32(c.V0 + 0);
                // addiu V0, R0, 0x6
                c.V0 = 6;
                // sh V0, 0x32(S0)
                mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                // sw V1, 0x2c(S0)
                mem.WriteU32(c.S0 + 0x2c, c.V1);
                // lbu V0, 2(S2)
                c.V0 = mem.ReadU8(c.S2 + 2);
                // addiu S1, S1, 4
                c.S1 = c.S1 + 4;
                // sb V0, 6(S0)
                mem.WriteU8(c.S0 + 0x6, (byte)c.V0);
                // sb V0, 5(S0)
                mem.WriteU8(c.S0 + 0x5, (byte)c.V0);
                // sb V0, 4(S0)
                mem.WriteU8(c.S0 + 0x4, (byte)c.V0);
                // lw V0, 4(S0)
                c.V0 = mem.ReadU32(c.S0 + 0x4);
                // lw V1, 4(S0)
                c.V1 = mem.ReadU32(c.S0 + 0x4);
                // lw A0, 4(S0)
                c.A0 = mem.ReadU32(c.S0 + 0x4);
                // sw V0, 0x10(S0)
                mem.WriteU32(c.S0 + 0x10, c.V0);
                // sltiu V0, A3, 0x4
                c.V0 = (uint)((int)c.A3 < 4 ? 1 : 0);
                // sw V1, 0x1c(S0)
                mem.WriteU32(c.S0 + 0x1c, c.V1);
                // sw A0, 0x28(S0)
                mem.WriteU32(c.S0 + 0x28, c.A0);
                // lw S0, 0(S0)
                c.S0 = mem.ReadU32(c.S0 + 0x0);
                // The loop exits after the fourth panel. S0 has already followed that panel's link
                // word, so V0 returns the primitive after the four panels.
                if (c.V0 == 0)
                {
                    break;
                }
                // addiu A1, A1, 4
                c.A1 = c.A1 + 4;
            }
            // addiu A1, A1, 4
            c.A1 = c.A1 + 4;
            // move V0, S0
            c.V0 = c.S0;
        }
        c.RA = mem.ReadU32(c.SP + 0x1c);
        c.S2 = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x20;
    }

    /// <summary>
    /// Spawns this object's children at most once. The u16 at A0+0x2c acts as a guard: spawning
    /// happens only while it is zero, and it is then raised even if the table was empty or
    /// allocation ran out part way, so any unspawned entries are never retried.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNO2_Entity3DHouseSpawner(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        c.SP -= 0x28;

        mem.WriteU32(c.SP + 0x18, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 0x24, c.RA);
        mem.WriteU32(c.SP + 0x20, c.S4);
        mem.WriteU32(c.SP + 0x1c, c.S3);
        mem.WriteU32(c.SP + 0x14, c.S1);
        mem.WriteU32(c.SP + 0x10, c.S0);

        // Only spawn while the counter at 0x2c is still zero
        c.V0 = mem.ReadU16(c.S2 + 0x2c);
        // A non-zero guard skips everything and leaves the guard unchanged.
        if (c.V0 != 0)
        {
            c.V0 = 0xffffffff;
        }
        else
        {
            c.V0 = 0xffffffff;
            // Spawn table, terminated by -1
            c.S0 = 0x80180cec;
            // Each entry is 6 bytes: X, Y, and a u16 copied to offset 0x30 of the new entity. The
            // first field is read sign-extended, so only 0xffff ends the list and X can never take
            // that value.
            c.V1 = (uint)(short)mem.ReadU16(c.S0);
            if (c.V1 != c.V0)
            {
                // The range from S4 to S4+0x1780 is passed to RNO2_AllocEntity. S3 is the base of
                // the two values subtracted from X and Y.
                c.S4 = 0x8007d858;
                c.S3 = 0x8007308e;
                // A0 is reloaded with S4 before every allocation because the calls in the loop may
                // overwrite it.
                c.A0 = c.S4;
                while (true)
                {
                    Interrupts.Poll(c, mem);
                    c.A1 = c.S4 + 0x1780;
                    c.RA = 0x801b3594;
                    RNO2_AllocEntity(c, mem);
                    c.S1 = c.V0;
                    // A zero result means no entity was returned. The loop stops, and the
                    // remaining entries stay unspawned for good, since the guard is still raised
                    // below.
                    if (c.S1 == 0)
                    {
                        c.A0 = 0x1b;
                        break;
                    }
                    c.A0 = 0x1b;
                    c.A1 = c.S1;
                    c.RA = 0x801b35a8;
                    RNO2_CreateEntityFromCurrentEntity(c, mem);

                    // X from the table, relative to the value at 0x8007308e
                    c.V0 = mem.ReadU16(c.S0);
                    c.V1 = mem.ReadU16(c.S3);
                    c.S0 = c.S0 + 2;
                    // The subtraction wraps in 16 bits: 0x0100 minus 0x0180 stores 0xff80, which
                    // is -128.
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU16(c.S1 + 0x2, (ushort)c.V0);

                    // Y from the table, relative to the value at 0x80073092
                    c.V0 = mem.ReadU16(c.S0);
                    c.V1 = mem.ReadU16(c.S3 + 4);
                    c.S0 = c.S0 + 2;
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU16(c.S1 + 0x6, (ushort)c.V0);

                    // The third field is copied to offset 0x30 without any adjustment.
                    c.V0 = mem.ReadU16(c.S0);
                    c.S0 = c.S0 + 2;
                    mem.WriteU16(c.S1 + 0x30, (ushort)c.V0);

                    // S0 already points at the next entry, so its first field is checked here for
                    // the terminator.
                    c.V1 = (uint)(short)mem.ReadU16(c.S0);
                    c.V0 = 0xffffffff;
                    if (c.V1 == c.V0)
                    {
                        c.A0 = c.S4;
                        break;
                    }
                    c.A0 = c.S4;
                }
            }
            // The guard is incremented from zero, which leaves it non-zero for every later call.
            c.V0 = mem.ReadU16(c.S2 + 0x2c);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 0x24);
        c.S4 = mem.ReadU32(c.SP + 0x20);
        c.S3 = mem.ReadU32(c.SP + 0x1c);
        c.S2 = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP += 0x28;
    }
}
