/*
 * Four update routines for gear entities. Each takes an entity pointer in A0 and keeps it in S0 or
 * S1. The halfword at entity+44 selects a step: 0 runs setup and then falls into the per-frame
 * code, and 1 is the per-frame step. EntityGearVertical also has steps 2 and 3; any other value
 * skips the body. Each routine builds a stack frame on c.SP through PSMemory, and every exit path
 * goes through one epilogue that restores the saved registers. The background routine lays out a
 * 3x3 grid of list nodes. The other three call the routine at 0x801B0BD0 and, depending on its
 * returned flags, add displacements to global words at 0x80070000+13272/13276 and
 * 0x80097488/0x8009748C.
 */
using System.Runtime.CompilerServices;
using static ZalriVel.Runtime.Dispatch.Dispatcher;
using ZalriVel.Runtime;

namespace Recompiled;

public static partial class SoTN_nz1
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBackgroundGears(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        // All memory access below needs the concrete PSMemory, so the cast assumes m is always
        // one.
        var ps = (ZalriVel.Runtime.Memory.PSMemory)m;
        // The 24-byte frame holds S0 at +16 and RA at +20; the epilogue reloads both before
        // returning.
        c.SP = c.SP - 24;
        ps.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 20, c.RA);
        // Step 0 falls through to setup, step 1 jumps straight to the per-frame code, and any
        // other step leaves at once.
        c.V1 = ps.ReadU16(c.S0 + 44);
        if (c.V1 == 0)
        {
            c.V0 = 0x1;
        }
        else
        {
            c.V0 = 0x1;
            if (c.V1 != c.V0) goto L_nz1_801848C4;
            else goto L_nz1_8018469C;
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0xB58;
        // RA is set before each call to the value the callee would receive as its return address.
        c.RA = 0x801A7E04;
        InitializeEntity_nz1(c, m);
        c.A0 = 0x4;
        c.V0 = 0x80;
        ps.WriteU16(c.S0 + 84, 0);
        ps.WriteU16(c.S0 + 2, 0);
        ps.WriteU16(c.S0 + 6, 0);
        ps.WriteU16(c.S0 + 104, (ushort)c.V0);
        // The routine pointer is read from a fixed global word and called with A0=4, A1=9; its low
        // 16 bits are taken as a signed index.
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(c.V0 -14408);
        c.A1 = 0x9;
        c.RA = 0x801A7E30;
        Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        // A result of -1 ends setup by destroying the entity, so the per-frame code never runs for
        // it.
        if (c.A0 != c.V0)
        {
            c.V0 = c.A0 << 1;
        }
        else
        {
            c.V0 = c.A0 << 1;
            c.A0 = c.S0;
            c.RA = 0x801A7E4C;
            DestroyEntity_nz1(c, m);
            goto L_nz1_801848C4;
        }
        // The shift-and-add steps give index*52, e.g. index 2 gives 104, so A1 = 0x80086FEC +
        // 52*index; the index goes to +100 and that node address to +124.
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A1 = c.V0 + c.V1;
        c.V0 = ps.ReadU32(c.S0 + 52);
        c.V1 = 0x800000;
        ps.WriteU32(c.S0 + 100, c.A0);
        ps.WriteU32(c.S0 + 124, c.A1);
        // Bit 0x800000 is set in the flags word at +52 whether or not the node address is zero.
        c.V0 = c.V0 | c.V1;
        if (c.A1 == 0)
        {
            ps.WriteU32(c.S0 + 52, c.V0);
        }
        else
        {
            ps.WriteU32(c.S0 + 52, c.V0);
            c.A2 = 0xF;
            c.A0 = 0x8;
            c.V1 = 0x20;
            c.V0 = 0x2;
            // Walks the chain through the word at each node's offset 0 until it reads 0, writing
            // the same four setup halfwords into every node.
            do
            {
                Interrupts.Poll(c, m);
                ps.WriteU16(c.A1 + 26, (ushort)c.A2);
                ps.WriteU16(c.A1 + 14, (ushort)c.A0);
                ps.WriteU16(c.A1 + 38, (ushort)c.V1);
                ps.WriteU16(c.A1 + 50, (ushort)c.V0);
                c.A1 = ps.ReadU32(c.A1);
            } while (c.A1 != 0);
        }
        // Per-frame step, also reached directly after setup on the first frame.
        L_nz1_8018469C:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0xFB0;
        c.A1 = c.S0;
        c.RA = 0x801A7ECC;
        AnimateEntity_nz1(c, m);
        c.T7 = 0;
        c.T6 = (uint)(short)ps.ReadU16(c.S0 + 2);
        c.A0 = (uint)(short)ps.ReadU16(c.S0 + 6);
        c.A1 = ps.ReadU32(c.S0 + 124);
        c.V1 = c.S0 + 86;
        c.V1 = (uint)(short)ps.ReadU16(c.V1);
        // Only the low 7 bits of +2 and +6 are kept and then 0x80 is subtracted, so each start
        // lies in -128..-1; e.g. +2 = 0x135 gives 0x35-0x80 = -75.
        c.T6 = c.T6 & 0x7F;
        c.T6 = c.T6 - 0x80;
        c.A0 = c.A0 & 0x7F;
        c.A0 = c.A0 - 0x80;
        // T5 is 0x80 only when +86 equals 2, and T4 = T5|0x7F; T3 is 0x80 only when +86 equals 3,
        // and S0 = T3+0x7F. Each pair is therefore 0/0x7F, or 0x80/0xFF when selected.
        c.V0 = c.V1 ^ 0x2;
        c.V0 = (uint)(c.V0 < 1 ? 1 : 0);
        c.V0 = c.V0 << 7;
        c.T5 = c.V0;
        c.T4 = c.V0 | 0x7F;
        c.V1 = c.V1 ^ 0x3;
        c.V1 = (uint)(c.V1 < 1 ? 1 : 0);
        c.V1 = c.V1 << 7;
        c.T3 = c.V1;
        c.S0 = c.V1 + 0x7F;
        // Outer loop over three rows; A0 is the row's top edge and grows by 0x80 per row.
        L_nz1_80184768:
        Interrupts.Poll(c, m);
        c.A3 = 0;
        c.T2 = c.A0;
        c.T1 = c.A0 + 0x80;
        c.T0 = c.S0;
        c.A2 = c.T6;
        // Inner loop over three columns takes the next node from the chain each time, so nine
        // nodes are filled in row-major order.
        do
        {
            Interrupts.Poll(c, m);
            c.V1 = c.A2;
            c.V0 = c.A2 + 0x80;
            c.A2 = c.V0;
            c.A3 = c.A3 + 1;
            c.V0 = c.A2;
            // Corners sit at a 12-byte stride: (+8,+10) left/top, (+20,+22) right/top, (+32,+34)
            // left/bottom, (+44,+46) right/bottom. With a start of -75, the columns span -75..53,
            // 53..181 and 181..309.
            ps.WriteU16(c.A1 + 44, (ushort)c.V0);
            ps.WriteU16(c.A1 + 20, (ushort)c.V0);
            c.V0 = (int)c.A3 < 0x3 ? 1u : 0u;
            ps.WriteU16(c.A1 + 32, (ushort)c.V1);
            ps.WriteU16(c.A1 + 8, (ushort)c.V1);
            ps.WriteU16(c.A1 + 22, (ushort)c.T2);
            ps.WriteU16(c.A1 + 10, (ushort)c.T2);
            ps.WriteU16(c.A1 + 46, (ushort)c.T1);
            ps.WriteU16(c.A1 + 34, (ushort)c.T1);
            // Each corner gets a byte pair after its coordinates: (T5,T3), (T4,T3), (T5,S0),
            // (T4,S0). Unflipped this gives (0,0), (0x7F,0), (0,0x7F) and (0x7F,0x7F).
            ps.WriteU8(c.A1 + 36, (byte)c.T5);
            ps.WriteU8(c.A1 + 12, (byte)c.T5);
            ps.WriteU8(c.A1 + 48, (byte)c.T4);
            ps.WriteU8(c.A1 + 24, (byte)c.T4);
            ps.WriteU8(c.A1 + 25, (byte)c.T3);
            ps.WriteU8(c.A1 + 13, (byte)c.T3);
            ps.WriteU8(c.A1 + 49, (byte)c.T0);
            ps.WriteU8(c.A1 + 37, (byte)c.T0);
            // Grid nodes get 0 at +50, while setup wrote 2 there.
            ps.WriteU16(c.A1 + 50, 0);
            c.A1 = ps.ReadU32(c.A1);
        } while (c.V0 != 0);
        c.T7 = c.T7 + 1;
        c.V0 = (int)c.T7 < 0x3 ? 1u : 0u;
        if (c.V0 == 0) goto L_nz1_80184844;
        c.A0 = c.A0 + 0x80;
        goto L_nz1_80184768;
        // Any nodes left in the chain after the nine grid nodes get 8 at +50.
        L_nz1_80184844:
        c.A0 = c.A0 + 0x80;
        if (c.A1 == 0)
        {
            c.V0 = 0x8;
        }
        else
        {
            c.V0 = 0x8;
            do
            {
                Interrupts.Poll(c, m);
                ps.WriteU16(c.A1 + 50, (ushort)c.V0);
                c.A1 = ps.ReadU32(c.A1);
            } while (c.A1 != 0);
        }
        // Shared exit for every path, including the destroy path and the unknown-step path.
        L_nz1_801848C4:
        c.RA = ps.ReadU32(c.SP + 20);
        c.S0 = ps.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityGearSidewaysLarge(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var ps = (ZalriVel.Runtime.Memory.PSMemory)m;
        // 48-byte frame saving S0 through S5 and RA; the entity pointer lives in S1.
        c.SP = c.SP - 48;
        ps.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 40, c.RA);
        ps.WriteU32(c.SP + 36, c.S5);
        ps.WriteU32(c.SP + 32, c.S4);
        ps.WriteU32(c.SP + 28, c.S3);
        ps.WriteU32(c.SP + 24, c.S2);
        ps.WriteU32(c.SP + 16, c.S0);
        c.V1 = ps.ReadU16(c.S1 + 44);
        if (c.V1 == 0)
        {
            c.V0 = 0x1;
        }
        else
        {
            c.V0 = 0x1;
            if (c.V1 != c.V0) goto L_nz1_80184B54;
            else goto L_nz1_80184930;
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0xB94;
        c.RA = 0x801A8028;
        InitializeEntity_nz1(c, m);
        // Setup values: +36=0x6C, +60=1, bytes +70=8 and +71=3, +86=3, byte +25=4, and the +128
        // countdown starts at 0x80.
        c.V0 = 0x6C;
        ps.WriteU16(c.S1 + 36, (ushort)c.V0);
        c.V0 = 0x1;
        ps.WriteU16(c.S1 + 60, (ushort)c.V0);
        c.V0 = 0x8;
        ps.WriteU8(c.S1 + 70, (byte)c.V0);
        c.V0 = 0x3;
        ps.WriteU8(c.S1 + 71, (byte)c.V0);
        c.V0 = 0x3;
        ps.WriteU16(c.S1 + 86, (ushort)c.V0);
        c.V0 = 0x4;
        ps.WriteU8(c.S1 + 25, (byte)c.V0);
        c.V0 = 0x80;
        ps.WriteU16(c.S1 + 128, (ushort)c.V0);
        // Every frame +30 grows by 8 and the +128 countdown drops by one.
        L_nz1_80184930:
        c.V0 = ps.ReadU16(c.S1 + 30);
        c.V1 = ps.ReadU16(c.S1 + 128);
        c.V0 = c.V0 + 0x8;
        c.V1 = c.V1 - 0x1;
        ps.WriteU16(c.S1 + 128, (ushort)c.V1);
        c.V1 = c.V1 << 16;
        // Starting from 0x80, the countdown reaches 0 on the 128th frame; it is then reset to 0x80
        // and sound 0x7C1 plays, so the sound repeats every 128 frames.
        if (c.V1 != 0)
        {
            ps.WriteU16(c.S1 + 30, (ushort)c.V0);
        }
        else
        {
            ps.WriteU16(c.S1 + 30, (ushort)c.V0);
            c.V0 = 0x80;
            ps.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.A0 = 0x7C1;
            c.RA = 0x801A8090;
            PlaySfxPositional_nz1(c, m);
        }
        // Reads the signed halfwords at 13278 and 13274; they lie two bytes into the words at
        // 13276 and 13272 that are updated further down.
        c.V0 = 0x80070000;
        c.V0 = (uint)(short)ps.ReadU16(c.V0 + 13278);
        c.S3 = 0x80070000;
        c.S3 = (uint)(short)ps.ReadU16(c.S3 + 13274);
        c.A0 = c.S1 + 6;
        c.A0 = (uint)(short)ps.ReadU16(c.A0);
        c.A1 = c.S1 + 2;
        c.A1 = (uint)(short)ps.ReadU16(c.A1);
        c.S2 = c.V0 + 0x1A;
        c.A0 = c.S2 - c.A0;
        c.A1 = c.S3 - c.A1;
        c.RA = 0x801A80B8;
        // ratan2 gets dy = (value at 13278 + 0x1A) - entity +6 and dx = value at 13274 - entity
        // +2; the angle is kept in S5, and S0 holds it sign-extended.
        SoTN_main.ratan2(c, m);
        c.S5 = c.V0;
        c.V0 = c.V0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        // A positive angle leaves right away, so +132 keeps its old value that frame.
        if ((int)c.S0 > 0)
        {
            goto L_nz1_80184B54;
        }
        c.A0 = c.S0;
        c.RA = 0x801A80D4;
        SoTN_main.rcos(c, m);
        // The shifts and subtractions give 864*rcos(angle). For angle 0, rcos is 4096, which gives
        // 0x360000, so +16 becomes 0x36 (54).
        c.V1 = c.V0 << 3;
        c.V1 = c.V1 - c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 - c.V0;
        c.S3 = c.V1 << 5;
        c.A0 = c.S0;
        c.RA = 0x801A80F0;
        SoTN_main.rsin(c, m);
        c.V1 = c.V0 << 3;
        c.V1 = c.V1 - c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 - c.V0;
        c.S2 = c.V1 << 5;
        // The high halves become +16 and +18; +18 is reduced by one, so angle 0 (rsin 0) stores -1
        // there.
        c.V0 = (uint)((int)c.S3 >> 16);
        ps.WriteU16(c.S1 + 16, (ushort)c.V0);
        c.V0 = (uint)((int)c.S2 >> 16);
        c.V0 = c.V0 - 1;
        ps.WriteU16(c.S1 + 18, (ushort)c.V0);
        c.V0 = 0x80070000;
        // The check at 0x801B0BD0 runs only when the low two bits of the word at 12076 are clear;
        // otherwise the result S4 stays 0.
        c.V0 = ps.ReadU32(c.V0 + 12076);
        c.V0 = c.V0 & 0x3;
        if (c.V0 != 0)
        {
            c.S4 = 0;
        }
        else
        {
            c.S4 = 0;
            c.A0 = c.S1;
            c.A1 = 0x8;
            c.A2 = 0x3;
            c.A3 = 0x4;
            c.RA = 0x801A8144;
            Call(c, m, 0x801B0BD0);
            c.S4 = c.V0;
        }
        c.V0 = c.S4 & 0x4;
        // Bit 4 of the result starts the push: the angle advances by 8 and the difference between
        // the new and old scaled cos/sin values is computed.
        if (c.V0 != 0)
        {
            c.S0 = c.S5 + 8;
            c.S5 = c.S0;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801A816C;
            SoTN_main.rcos(c, m);
            c.V1 = c.V0 << 3;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 5;
            c.S3 = c.V1 - c.S3;
            c.A0 = c.S0;
            c.RA = 0x801A818C;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 3;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 5;
            c.S2 = c.V1 - c.S2;
            c.V0 = 0x80070000;
            c.V0 = ps.ReadU32(c.V0 + 12064);
            c.A1 = 0x80070000;
            c.A1 = c.A1 + 13272;
            c.At = 0x80070000;
            // The vertical difference S2 is stored to a global word even when the horizontal push
            // below is skipped.
            ps.WriteU32(c.At -15476, c.S2);
            c.V0 = c.V0 & 0x4;
            // Bit 4 of the word at 12064 blocks only the horizontal push; otherwise S3 is added to
            // both the word at 13272 and the word at 0x80097488.
            if (c.V0 != 0)
            {
                c.A0 = 0x30000;
            }
            else
            {
                c.A0 = 0x30000;
                c.V0 = 0x80090000;
                c.V0 = c.V0 + 0x7488;
                c.V1 = ps.ReadU32(c.A1);
                c.A0 = ps.ReadU32(c.V0);
                c.V1 = c.S3 + c.V1;
                c.A0 = c.S3 + c.A0;
                ps.WriteU32(c.A1, c.V1);
                ps.WriteU32(c.V0, c.A0);
                c.A0 = 0x30000;
            }
            // The vertical push always adds 0x30000 plus S2 to both the word at 13276 and the word
            // at 0x8009748C; the advanced angle is kept at +140.
            c.A1 = 0x80090000;
            c.A1 = c.A1 + 0x748C;
            c.V1 = 0x80070000;
            c.V1 = ps.ReadU32(c.V1 + 13276);
            c.V0 = ps.ReadU32(c.A1);
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 + c.S2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 + c.S2;
            c.At = 0x80070000;
            ps.WriteU32(c.At + 13276, c.V1);
            ps.WriteU32(c.A1, c.V0);
            ps.WriteU16(c.S1 + 140, (ushort)c.S5);
        }
        // The flags returned by the check are stored at +132 on every path that reaches here.
        ps.WriteU8(c.S1 + 132, (byte)c.S4);
        L_nz1_80184B54:
        c.RA = ps.ReadU32(c.SP + 40);
        c.S5 = ps.ReadU32(c.SP + 36);
        c.S4 = ps.ReadU32(c.SP + 32);
        c.S3 = ps.ReadU32(c.SP + 28);
        c.S2 = ps.ReadU32(c.SP + 24);
        c.S1 = ps.ReadU32(c.SP + 20);
        c.S0 = ps.ReadU32(c.SP + 16);
        c.SP = c.SP + 48;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityGearHorizontal(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var ps = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.SP = c.SP - 24;
        ps.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 20, c.RA);
        // Same step dispatch as above: 0 sets up and falls through, 1 updates, others exit.
        c.V1 = ps.ReadU16(c.S0 + 44);
        if (c.V1 == 0)
        {
            c.V0 = 0x1;
        }
        else
        {
            c.V0 = 0x1;
            if (c.V1 != c.V0) goto L_nz1_80184C7C;
            else goto L_nz1_80184BC0;
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0xB94;
        c.RA = 0x801A828C;
        InitializeEntity_nz1(c, m);
        c.V0 = 0x6C;
        ps.WriteU16(c.S0 + 36, (ushort)c.V0);
        L_nz1_80184BC0:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0xFB8;
        c.A1 = c.S0;
        c.RA = 0x801A82A4;
        AnimateEntity_nz1(c, m);
        c.A0 = c.S0;
        c.A1 = 0x20;
        c.A2 = 0x8;
        c.A3 = 0x4;
        c.RA = 0x801A82B8;
        // The check gets sizes 0x20 and 8 with mode 4; a zero result leaves the globals untouched.
        Call(c, m, 0x801B0BD0);
        if (c.V0 == 0)
        {
        }
        else
        {
            c.V0 = ps.ReadU16(c.S0 + 48);
            c.A1 = 0x80070000;
            c.A1 = c.A1 + 13272;
            // The halfword at +48 picks the direction: zero adds 0x4000 to both words, nonzero
            // subtracts 0x4000.
            if (c.V0 == 0)
            {
                // Each direction has its own blocking bit in the word at 12064, 4 for adding and 8
                // for subtracting; when that bit is set, nothing is written.
                c.V0 = 0x80070000;
                c.V0 = ps.ReadU32(c.V0 + 12064);
                c.V0 = c.V0 & 0x4;
                if (c.V0 != 0)
                {
                    goto L_nz1_80184C7C;
                }
                c.V0 = 0x80090000;
                c.V0 = c.V0 + 0x7488;
                c.V1 = ps.ReadU32(c.A1);
                c.A0 = ps.ReadU32(c.V0);
                c.V1 = c.V1 + 0x4000;
                c.A0 = c.A0 + 0x4000;
            }
            else
            {
                c.V0 = 0x80070000;
                c.V0 = ps.ReadU32(c.V0 + 12064);
                c.V0 = c.V0 & 0x8;
                if (c.V0 != 0)
                {
                    goto L_nz1_80184C7C;
                }
                c.V0 = 0x80090000;
                c.V0 = c.V0 + 0x7488;
                c.V1 = ps.ReadU32(c.A1);
                c.A0 = ps.ReadU32(c.V0);
                c.V1 = c.V1 - 0x4000;
                c.A0 = c.A0 - 0x4000;
            }
            // V0 holds 0x80097488 on both branches, so the same pair of words is updated either
            // way.
            ps.WriteU32(c.A1, c.V1);
            ps.WriteU32(c.V0, c.A0);
        }
        L_nz1_80184C7C:
        c.RA = ps.ReadU32(c.SP + 20);
        c.S0 = ps.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityGearVertical(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var ps = (ZalriVel.Runtime.Memory.PSMemory)m;
        c.SP = c.SP - 24;
        ps.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 20, c.RA);
        // Steps 0 and 1 both reach the step-1 code (0 after setup), 2 goes to the countdown and 3
        // to the wait; other values run only the shared tail.
        c.V1 = ps.ReadU16(c.S0 + 44);
        c.V0 = 0x1;
        if (c.V1 == c.V0)
        {
            c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
        }
        else
        {
            c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
            if (c.V0 != 0)
            {
                if (c.V1 != 0)
                {
                    goto L_nz1_80184F44;
                }
            }
            else
            {
                c.V0 = 0x2;
                if (c.V1 == c.V0)
                {
                    c.V0 = 0x3;
                    goto L_nz1_80184D90;
                }
                c.V0 = 0x3;
                if (c.V1 != c.V0)
                {
                    goto L_nz1_80184F44;
                }
                goto L_nz1_80184DFC;
            }
            // Setup: +36=0x6C, byte +25=4, +30=0x400.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xB94;
            c.RA = 0x801A83B8;
            InitializeEntity_nz1(c, m);
            c.V0 = 0x6C;
            ps.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V0 = 0x4;
            ps.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = 0x400;
            ps.WriteU16(c.S0 + 30, (ushort)c.V0);
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0xFC0;
        c.A1 = c.S0;
        c.RA = 0x801A83E0;
        AnimateEntity_nz1(c, m);
        c.V0 = 0x80070000;
        c.V0 = ps.ReadU32(c.V0 + 12064);
        // The mode passed to the check is 5, or 4 when either bit of 0xC in the word at 12064 is
        // set, and is always ORed with 8.
        c.V0 = c.V0 & 0xC;
        if (c.V0 == 0)
        {
            c.A3 = 0x5;
        }
        else
        {
            c.A3 = 0x5;
            c.A3 = 0x4;
        }
        c.A0 = c.S0;
        c.A1 = 0x8;
        c.A2 = 0x20;
        c.A3 = c.A3 | 0x8;
        c.RA = 0x801A8410;
        Call(c, m, 0x801B0BD0);
        c.A3 = c.V0;
        c.V0 = 0x20;
        // +128 is reset to 0x20 on every step-1 frame, so step 2 always starts its countdown from
        // 32.
        ps.WriteU16(c.S0 + 128, (ushort)c.V0);
        c.V0 = c.A3 & 0x4;
        if (c.V0 == 0)
        {
            goto L_nz1_80184F44;
        }
        // Bit 4 in the result advances the step from 1 to 2.
        c.V0 = c.S0 + 44;
        c.V0 = ps.ReadU16(c.V0);
        c.V0 = c.V0 + 0x1;
        goto L_nz1_80184F40;
        // Step 2 counts +128 down by one per frame. On reaching 0 it sets a 0x20-frame wait in
        // +130, moves to step 3 and stores 0 at +132.
        L_nz1_80184D90:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0xFC0;
        c.A1 = c.S0;
        c.RA = 0x801A8444;
        AnimateEntity_nz1(c, m);
        c.V0 = ps.ReadU16(c.S0 + 128);
        c.V0 = c.V0 - 0x1;
        ps.WriteU16(c.S0 + 128, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        if (c.A0 != 0)
        {
            c.A3 = 0;
        }
        else
        {
            c.A3 = 0;
            c.V0 = 0x20;
            ps.WriteU16(c.S0 + 130, (ushort)c.V0);
            c.V0 = 0x3;
            goto L_nz1_80184F40;
        }
        // The push applies only if the previous frame's flags at +132 had bit 4 set.
        c.V0 = ps.ReadU8(c.S0 + 132);
        c.V0 = c.V0 & 0x4;
        if (c.V0 == 0)
        {
            c.A3 = 0x5;
        }
        else
        {
            c.A3 = 0x5;
            c.V0 = c.S0 + 6;
            c.V0 = (uint)(short)ps.ReadU16(c.V0);
            c.V1 = 0x80070000;
            c.V1 = (uint)(short)ps.ReadU16(c.V1 + 12434);
            c.A1 = 0x80090000;
            c.A1 = c.A1 + 0x748C;
            c.V0 = c.V0 + c.V1;
            c.V1 = c.S0 + 142;
            c.V1 = (uint)(short)ps.ReadU16(c.V1);
            // The push is the change in +6 + the halfword at 12434 - +128 since +142 was last
            // stored. E.g. +6=100 with the global at 0: +142 was 100-32=68, now 100-31=69, so 1 is
            // added at 13278 and to the word at 0x8009748C.
            c.V0 = c.V0 - c.A0;
            c.V0 = c.V0 - c.V1;
            c.V1 = 0x80070000;
            c.V1 = ps.ReadU16(c.V1 + 13278);
            c.A0 = ps.ReadU32(c.A1);
            c.V1 = c.V1 + c.V0;
            c.V0 = c.V0 + c.A0;
            c.At = 0x80070000;
            ps.WriteU16(c.At + 13278, (ushort)c.V1);
            ps.WriteU32(c.A1, c.V0);
        }
        c.V0 = 0x80070000;
        c.V0 = ps.ReadU32(c.V0 + 12064);
        c.V0 = c.V0 & 0xC;
        if (c.V0 == 0)
        {
            c.A0 = c.S0;
        }
        else
        {
            c.A0 = c.S0;
            c.A3 = 0x4;
        }
        // The shrinking +128 is passed as the check's second size, so the checked height falls
        // each frame.
        c.A1 = 0x8;
        c.A2 = c.S0 + 128;
        c.A2 = (uint)(short)ps.ReadU16(c.A2);
        c.A3 = c.A3 | 0x8;
        c.RA = 0x801A84F8;
        Call(c, m, 0x801B0BD0);
        c.A3 = c.V0;
        c.V0 = c.A3 & 0x4;
        // While bit 4 stays set, step 2 continues; once it is lost, a 16-frame wait goes into +130
        // and step 3 begins.
        if (c.V0 != 0)
        {
            c.V0 = 0x10;
            goto L_nz1_80184F44;
        }
        c.V0 = 0x10;
        ps.WriteU16(c.S0 + 130, (ushort)c.V0);
        c.V0 = 0x3;
        goto L_nz1_80184F40;
        // Step 3 counts +130 down to 0, then returns to step 1; it stores 0 at +132 on every
        // frame.
        L_nz1_80184DFC:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0xFC0;
        c.A1 = c.S0;
        c.RA = 0x801A8524;
        AnimateEntity_nz1(c, m);
        c.V0 = ps.ReadU16(c.S0 + 130);
        c.V0 = c.V0 - 0x1;
        ps.WriteU16(c.S0 + 130, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0)
        {
            c.A3 = 0;
            goto L_nz1_80184F44;
        }
        c.A3 = 0;
        c.V0 = 0x1;
        // Shared store of the new step value, reached from steps 1, 2 and 3.
        L_nz1_80184F40:
        ps.WriteU16(c.S0 + 44, (ushort)c.V0);
        // The tail runs for every step value and saves A3 at +132 for the next frame's bit-4 test.
        L_nz1_80184F44:
        c.V0 = c.S0 + 6;
        c.V0 = ps.ReadU16(c.V0);
        ps.WriteU8(c.S0 + 132, (byte)c.A3);
        c.V1 = 0x80070000;
        c.V1 = ps.ReadU16(c.V1 + 12434);
        c.A0 = c.S0 + 128;
        c.A0 = ps.ReadU16(c.A0);
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 - c.A0;
        // +142 records +6 + the halfword at 12434 - +128, the base that step 2 compares against on
        // the next frame.
        ps.WriteU16(c.S0 + 142, (ushort)c.V0);
        c.RA = ps.ReadU32(c.SP + 20);
        c.S0 = ps.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
}
