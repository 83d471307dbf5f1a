/*
 * Builds a short chain of four-corner shapes whose corners sit to either side of pairs of end
 * points, writing halfword x/y values into linked records. func_801C7D20 does the geometry: at
 * each end point it multiplies rcos and rsin of an angle by two signed widths, shifts the product
 * right by 12, and adds or subtracts the result from copies of the point; a global flag flips the
 * sign of every x offset. func_801C7FE4, func_801C81BC and func_801C837C each build two or three
 * of these shapes in sequence. They pass stack buffers and their own second argument to
 * func_801C7C70 and then use them as shape end points. They also read successive angles from a
 * halfword array, set the halfword at +50 of each record to 2, follow the word at +0 of each
 * record to reach the next, and return the last record's link word in V0.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_te5 {
    // func_801C7D20 @ 0x801C7D20
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C7D20(CpuContext c, IMemory m) {
        // Register arguments: A0 and A3 point to the two end points, whose halfwords at +2 and +6
        // are taken as x and y; A1 is the angle at the A0 end; A2 points to two signed halfword
        // widths for that end. The caller's stack slots at its SP+16, +20 and +24 hold the angle
        // at the A3 end, the width pair for that end and the record to fill.
        PSMemory ps = (PSMemory)m;
        c.SP -= 48u;
        ps.WriteU32(c.SP + 20u, c.S1);
        // The caller's SP+24 slot is SP+72 here, because this frame took 48 bytes; SP+64 and SP+68
        // are read the same way further down.
        c.S1 = ps.ReadU32(c.SP + 72u);
        ps.WriteU32(c.SP + 44u, c.RA);
        ps.WriteU32(c.SP + 40u, c.S6);
        ps.WriteU32(c.SP + 36u, c.S5);
        ps.WriteU32(c.SP + 32u, c.S4);
        ps.WriteU32(c.SP + 28u, c.S3);
        ps.WriteU32(c.SP + 24u, c.S2);
        ps.WriteU32(c.SP + 16u, c.S0);
        // Each end's two corners start as copies of its end point: offsets 8/10 and 20/22 take the
        // A0 point, 32/34 and 44/46 take the A3 point. The offsets computed later are applied to
        // these copies.
        c.V0 = ps.ReadU16(c.A0 + 2u);
        ps.WriteU16(c.S1 + 20u, (ushort)(c.V0 + 0u));
        ps.WriteU16(c.S1 + 8u, (ushort)(c.V0 + 0u));
        c.V0 = ps.ReadU16(c.A0 + 6u);
        ps.WriteU16(c.S1 + 22u, (ushort)(c.V0 + 0u));
        ps.WriteU16(c.S1 + 10u, (ushort)(c.V0 + 0u));
        c.V0 = ps.ReadU16(c.A3 + 2u);
        c.S3 = c.A2;
        ps.WriteU16(c.S1 + 44u, (ushort)(c.V0 + 0u));
        ps.WriteU16(c.S1 + 32u, (ushort)(c.V0 + 0u));
        c.V0 = ps.ReadU16(c.A3 + 6u);
        c.S5 = c.A1;
        ps.WriteU16(c.S1 + 46u, (ushort)(c.V0 + 0u));
        ps.WriteU16(c.S1 + 34u, (ushort)(c.V0 + 0u));
        c.S2 = ps.ReadU32(c.SP + 64u);
        // Forms a fixed global address and loads a pointer from it; the halfword at +20 of the
        // pointed object selects the branch. The two branches differ only in the sign of each x
        // offset.
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU32(c.V0 - 15764u);
        c.S4 = ps.ReadU32(c.SP + 68u);
        c.V0 = ps.ReadU16(c.V0 + 20u);
        // Flag zero: corner 8 moves by minus cos times the first width and corner 20 by plus cos
        // times the second. The A3 end does the same with its own widths. The else branch swaps
        // every sign, mirroring the corners in x.
        if (c.V0 == 0u) {
            c.S6 = c.S2;
            // The angle is the low 16 bits of A1, sign-extended. A0 is reloaded from S0 before
            // every rcos call, so a call that changes A0 does not affect the next one.
            c.S0 = (uint)((int)c.A1 << 16);
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801C7E68u;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 0u);
            // Only the low 32 bits of the 64-bit signed product feed the arithmetic shift by 12.
            // Example: width 16 and a cosine of 4096 give 65536, which shifts to 16, so x at +8
            // drops by 16.
            long mult_result = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)(mult_result >> 0);
            c.HI = (uint)(mult_result >> 32);
            c.A0 = c.S0;
            c.V1 = ps.ReadU16(c.S1 + 8u);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 - c.V0;
            // The store keeps only 16 bits, so coordinates wrap modulo 65536.
            ps.WriteU16(c.S1 + 8u, (ushort)(c.V1 + 0u));
            c.RA = 0x801C7E90u;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 2u);
            long mult_result1 = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)(mult_result1 >> 0);
            c.HI = (uint)(mult_result1 >> 32);
            // The second angle, taken from the caller's stack slot, is sign-extended the same way
            // and is used for both corners at the A3 end.
            c.S0 = (uint)((int)c.S2 << 16);
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.V1 = ps.ReadU16(c.S1 + 20u);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 + c.V0;
            ps.WriteU16(c.S1 + 20u, (ushort)(c.V1 + 0u));
            c.RA = 0x801C7EC0u;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)(short)ps.ReadU16(c.S4 + 0u);
            long mult_result2 = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)(mult_result2 >> 0);
            c.HI = (uint)(mult_result2 >> 32);
            c.A0 = c.S0;
            c.V1 = ps.ReadU16(c.S1 + 32u);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 - c.V0;
            ps.WriteU16(c.S1 + 32u, (ushort)(c.V1 + 0u));
            c.RA = 0x801C7EE8u;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)(short)ps.ReadU16(c.S4 + 2u);
            long mult_result3 = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)(mult_result3 >> 0);
            c.HI = (uint)(mult_result3 >> 32);
            c.V1 = ps.ReadU16(c.S1 + 44u);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            // Corner 44's new x is left in V1 by both branches and is stored once after the
            // branch.
            c.V1 = c.V1 + c.V0;
        } else {
            // Same sequence with the opposite signs: with width 16 and cosine 4096, x at +8 rises
            // by 16 instead of falling.
            c.S6 = c.S2;
            c.S0 = (uint)((int)c.A1 << 16);
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801C7DB8u;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 0u);
            long mult_result = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)(mult_result >> 0);
            c.HI = (uint)(mult_result >> 32);
            c.A0 = c.S0;
            c.V1 = ps.ReadU16(c.S1 + 8u);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 + c.V0;
            ps.WriteU16(c.S1 + 8u, (ushort)(c.V1 + 0u));
            c.RA = 0x801C7DE0u;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)(short)ps.ReadU16(c.S3 + 2u);
            long mult_result1 = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)(mult_result1 >> 0);
            c.HI = (uint)(mult_result1 >> 32);
            c.S0 = (uint)((int)c.S2 << 16);
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.V1 = ps.ReadU16(c.S1 + 20u);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 - c.V0;
            ps.WriteU16(c.S1 + 20u, (ushort)(c.V1 + 0u));
            c.RA = 0x801C7E10u;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)(short)ps.ReadU16(c.S4 + 0u);
            long mult_result2 = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)(mult_result2 >> 0);
            c.HI = (uint)(mult_result2 >> 32);
            c.A0 = c.S0;
            c.V1 = ps.ReadU16(c.S1 + 32u);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 + c.V0;
            ps.WriteU16(c.S1 + 32u, (ushort)(c.V1 + 0u));
            c.RA = 0x801C7E38u;
            SoTN_main.rcos(c, m);
            c.V1 = (uint)(short)ps.ReadU16(c.S4 + 2u);
            long mult_result3 = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)(mult_result3 >> 0);
            c.HI = (uint)(mult_result3 >> 32);
            c.V1 = ps.ReadU16(c.S1 + 44u);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.V1 = c.V1 - c.V0;
        }
        ps.WriteU16(c.S1 + 44u, (ushort)(c.V1 + 0u));
        // Y offsets ignore the flag. At each end, the first corner moves by minus sin times the
        // first width and the second corner by plus sin times the second width, putting the two
        // corners on opposite sides of the end point.
        c.S0 = (uint)((int)c.S5 << 16);
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 0x801C7F18u;
        SoTN_main.rsin(c, m);
        c.V1 = (uint)(short)ps.ReadU16(c.S3 + 0u);
        long mult_result4 = (long)(int)c.V1 * (long)(int)c.V0;
        c.LO = (uint)(mult_result4 >> 0);
        c.HI = (uint)(mult_result4 >> 32);
        c.A0 = c.S0;
        c.V1 = ps.ReadU16(c.S1 + 10u);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.V1 - c.V0;
        ps.WriteU16(c.S1 + 10u, (ushort)(c.V1 + 0u));
        c.RA = 0x801C7F40u;
        SoTN_main.rsin(c, m);
        c.V1 = (uint)(short)ps.ReadU16(c.S3 + 2u);
        long mult_result5 = (long)(int)c.V1 * (long)(int)c.V0;
        c.LO = (uint)(mult_result5 >> 0);
        c.HI = (uint)(mult_result5 >> 32);
        // Switches to the second angle, kept in S6, for the A3-end corners at 34 and 46.
        c.S0 = (uint)((int)c.S6 << 16);
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.V1 = ps.ReadU16(c.S1 + 22u);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.V1 + c.V0;
        ps.WriteU16(c.S1 + 22u, (ushort)(c.V1 + 0u));
        c.RA = 0x801C7F70u;
        SoTN_main.rsin(c, m);
        c.V1 = (uint)(short)ps.ReadU16(c.S4 + 0u);
        long mult_result6 = (long)(int)c.V1 * (long)(int)c.V0;
        c.LO = (uint)(mult_result6 >> 0);
        c.HI = (uint)(mult_result6 >> 32);
        c.A0 = c.S0;
        c.V1 = ps.ReadU16(c.S1 + 34u);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.V1 - c.V0;
        ps.WriteU16(c.S1 + 34u, (ushort)(c.V1 + 0u));
        c.RA = 0x801C7F98u;
        SoTN_main.rsin(c, m);
        c.V1 = (uint)(short)ps.ReadU16(c.S4 + 2u);
        long mult_result7 = (long)(int)c.V1 * (long)(int)c.V0;
        c.LO = (uint)(mult_result7 >> 0);
        c.HI = (uint)(mult_result7 >> 32);
        c.V1 = ps.ReadU16(c.S1 + 46u);
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V1 = c.V1 + c.V0;
        ps.WriteU16(c.S1 + 46u, (ushort)(c.V1 + 0u));
        // Restores the saved registers and return address and releases the 48-byte frame.
        c.RA = ps.ReadU32(c.SP + 44u);
        c.S6 = ps.ReadU32(c.SP + 40u);
        c.S5 = ps.ReadU32(c.SP + 36u);
        c.S4 = ps.ReadU32(c.SP + 32u);
        c.S3 = ps.ReadU32(c.SP + 28u);
        c.S2 = ps.ReadU32(c.SP + 24u);
        c.S1 = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP = c.SP + 48u;
        return;
    }

    // func_801C7FE4 @ 0x801C7FE4
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C7FE4(CpuContext c, IMemory m) {
        // Register arguments: A0 is the start point; A1 is a location passed to func_801C7C70 and
        // then used as the last shape's first end point; A2 points at halfword angles, read from
        // the current entry toward lower addresses; A3 is the first of three linked records.
        PSMemory ps = (PSMemory)m;
        // Frame layout: SP+16..24 hold the outgoing stack arguments for func_801C7D20, SP+32/34
        // and SP+40/42 the two width pairs, SP+48 and SP+56 two 8-byte point buffers, and SP+64
        // upward the saved registers.
        c.SP -= 104u;
        ps.WriteU32(c.SP + 68u, c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 92u, c.S7);
        c.S7 = c.A1;
        ps.WriteU32(c.SP + 80u, c.S4);
        c.S4 = c.A2;
        ps.WriteU32(c.SP + 72u, c.S2);
        c.S2 = c.A3;
        ps.WriteU32(c.SP + 100u, c.RA);
        ps.WriteU32(c.SP + 96u, c.FP);
        ps.WriteU32(c.SP + 88u, c.S6);
        ps.WriteU32(c.SP + 84u, c.S5);
        ps.WriteU32(c.SP + 76u, c.S3);
        ps.WriteU32(c.SP + 64u, c.S0);
        // The first angle is read unsigned and sign-extended by the shift pair; S4 then steps back
        // 2 bytes to the previous entry.
        c.S0 = ps.ReadU16(c.S4 + 0u);
        c.S4 = c.S4 - 2;
        // A1 is -14. A0 still holds the start point because it has not been reassigned yet.
        c.A1 = (0u + 4294967282u);
        c.S5 = c.SP + 48u;
        c.A3 = c.S5;
        c.S0 = (uint)((int)c.S0 << 16);
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A2 = c.S0;
        c.RA = 0x801C8044u;
        func_801C7C70(c, m);
        c.A0 = c.S5;
        c.A1 = c.S0;
        c.A2 = c.SP + 32u;
        c.A3 = c.S1;
        // S3 and FP keep the widths 6 and 10 so the later shapes can reuse them.
        c.S3 = (0u + 6u);
        c.FP = (0u + 10u);
        c.V1 = (0u + 8u);
        // First shape runs from the SP+48 buffer (widths 6 and 6) to the start point (widths 10
        // and 8), with the same angle at both ends.
        ps.WriteU16(c.SP + 32u, (ushort)c.S3);
        ps.WriteU16(c.SP + 34u, (ushort)c.S3);
        ps.WriteU16(c.SP + 40u, (ushort)c.FP);
        ps.WriteU16(c.SP + 42u, (ushort)c.V1);
        c.V1 = (0u + 2u);
        c.S6 = c.SP + 40u;
        // Sets the record's +50 halfword to 2, then follows its +0 word so S2 addresses the next
        // record.
        ps.WriteU16(c.S2 + 50u, (ushort)c.V1);
        ps.WriteU32(c.SP + 16u, c.S0);
        ps.WriteU32(c.SP + 20u, c.S6);
        ps.WriteU32(c.SP + 24u, c.S2);
        c.RA = 0x801C808Cu;
        func_801C7D20(c, m);
        // func_801C7C70 is called on SP+48 with the same buffer as its fourth argument and A1 = 3.
        c.A0 = c.S5;
        c.A1 = (0u + 3u);
        c.A2 = c.S0;
        c.S2 = ps.ReadU32(c.S2 + 0);
        c.A3 = c.S5;
        c.RA = 0x801C80A4u;
        func_801C7C70(c, m);
        // Second angle, from the entry 2 bytes below the first; S4 steps back again.
        c.S0 = (uint)(short)ps.ReadU16(c.S4 + 0u);
        c.S4 = c.S4 - 2;
        c.A0 = c.S5;
        c.A1 = (0u + 4294967284u);
        // SP+56 becomes the second point buffer, passed with SP+48 and A1 = -12.
        c.S1 = c.SP + 56u;
        c.A3 = c.S1;
        c.S0 = (uint)((int)c.S0 << 16);
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A2 = c.S0;
        c.RA = 0x801C80CCu;
        func_801C7C70(c, m);
        c.A0 = c.S1;
        c.A1 = c.S0;
        c.A2 = c.SP + 32u;
        c.A3 = c.S5;
        // Second shape uses width 6 at all four corners and runs from SP+56 to SP+48.
        ps.WriteU16(c.SP + 32u, (ushort)c.S3);
        ps.WriteU16(c.SP + 34u, (ushort)c.S3);
        ps.WriteU16(c.SP + 40u, (ushort)c.S3);
        ps.WriteU16(c.SP + 42u, (ushort)c.S3);
        ps.WriteU32(c.SP + 16u, c.S0);
        ps.WriteU32(c.SP + 20u, c.S6);
        ps.WriteU32(c.SP + 24u, c.S2);
        c.RA = 0x801C80FCu;
        func_801C7D20(c, m);
        // SP+56 is adjusted in place with -4 using the second angle. The following calls with 5
        // and -22 use the third angle, which is read without stepping S4 again.
        c.A0 = c.S1;
        c.A1 = (0u + 4294967292u);
        c.A2 = c.S0;
        c.V1 = (0u + 2u);
        ps.WriteU16(c.S2 + 50u, (ushort)c.V1);
        c.S2 = ps.ReadU32(c.S2 + 0);
        c.A3 = c.S1;
        c.RA = 0x801C811Cu;
        func_801C7C70(c, m);
        c.A0 = c.S1;
        c.A1 = (0u + 5u);
        c.S0 = (uint)(short)ps.ReadU16(c.S4 + 0u);
        c.A3 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x801C8134u;
        func_801C7C70(c, m);
        c.A0 = c.S1;
        // This call's fourth argument is the caller's A1 location, which then serves as the third
        // shape's first end point.
        c.A1 = (0u + 4294967274u);
        c.A2 = c.S0;
        c.A3 = c.S7;
        c.RA = 0x801C8148u;
        func_801C7C70(c, m);
        c.A0 = c.S7;
        c.A1 = c.S0;
        c.A2 = c.SP + 32u;
        c.A3 = c.S1;
        // Third shape: widths 8 and 8 at the A1 location, widths 10 and 10 at SP+56.
        c.V1 = (0u + 8u);
        ps.WriteU16(c.SP + 32u, (ushort)c.V1);
        ps.WriteU16(c.SP + 34u, (ushort)c.V1);
        ps.WriteU16(c.SP + 40u, (ushort)c.FP);
        ps.WriteU16(c.SP + 42u, (ushort)c.FP);
        // A1 still equals the sign-extended angle in S0, so storing it gives the same angle at
        // both ends.
        ps.WriteU32(c.SP + 16u, c.A1);
        ps.WriteU32(c.SP + 20u, c.S6);
        ps.WriteU32(c.SP + 24u, c.S2);
        c.RA = 0x801C817Cu;
        func_801C7D20(c, m);
        // V0 returns the third record's link word; the +50 store that follows still targets the
        // third record.
        c.V0 = ps.ReadU32(c.S2 + 0);
        c.V1 = (0u + 2u);
        ps.WriteU16(c.S2 + 50u, (ushort)c.V1);
        c.RA = ps.ReadU32(c.SP + 100u);
        c.FP = ps.ReadU32(c.SP + 96u);
        c.S7 = ps.ReadU32(c.SP + 92u);
        c.S6 = ps.ReadU32(c.SP + 88u);
        c.S5 = ps.ReadU32(c.SP + 84u);
        c.S4 = ps.ReadU32(c.SP + 80u);
        c.S3 = ps.ReadU32(c.SP + 76u);
        c.S2 = ps.ReadU32(c.SP + 72u);
        c.S1 = ps.ReadU32(c.SP + 68u);
        c.S0 = ps.ReadU32(c.SP + 64u);
        c.SP = c.SP + 104u;
        return;
    }

    // func_801C81BC @ 0x801C81BC
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C81BC(CpuContext c, IMemory m) {
        // Builds the same three-shape chain in the other direction. It starts at the A0 point,
        // walks the angle array toward higher addresses, uses the steps 22, -5, 4, 12, -3 and 14,
        // and ends at the A1 location.
        PSMemory ps = (PSMemory)m;
        c.SP -= 104u;
        ps.WriteU32(c.SP + 76u, c.S3);
        c.S3 = c.A0;
        ps.WriteU32(c.SP + 92u, c.S7);
        c.S7 = c.A1;
        ps.WriteU32(c.SP + 80u, c.S4);
        c.S4 = c.A2;
        ps.WriteU32(c.SP + 72u, c.S2);
        c.S2 = c.A3;
        ps.WriteU32(c.SP + 100u, c.RA);
        ps.WriteU32(c.SP + 96u, c.FP);
        ps.WriteU32(c.SP + 88u, c.S6);
        ps.WriteU32(c.SP + 84u, c.S5);
        ps.WriteU32(c.SP + 68u, c.S1);
        ps.WriteU32(c.SP + 64u, c.S0);
        // Angles are read as signed halfwords. S4 advances 2 bytes after the first and second
        // reads only, so three consecutive entries are used.
        c.S0 = (uint)(short)ps.ReadU16(c.S4 + 0u);
        c.S4 = c.S4 + 2;
        c.A1 = (0u + 22u);
        c.S1 = c.SP + 48u;
        c.A3 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x801C8214u;
        func_801C7C70(c, m);
        // First shape: from the A0 point with widths 8 and 8 to SP+48 with widths 10 and 10.
        c.A0 = c.S3;
        c.A1 = c.S0;
        c.A2 = c.SP + 32u;
        c.A3 = c.S1;
        c.FP = (0u + 8u);
        c.V1 = (0u + 10u);
        ps.WriteU16(c.SP + 40u, (ushort)c.V1);
        c.S6 = c.SP + 40u;
        ps.WriteU16(c.SP + 32u, (ushort)c.FP);
        ps.WriteU16(c.SP + 34u, (ushort)c.FP);
        ps.WriteU16(c.SP + 42u, (ushort)c.V1);
        ps.WriteU32(c.SP + 16u, c.S0);
        ps.WriteU32(c.SP + 20u, c.S6);
        ps.WriteU32(c.SP + 24u, c.S2);
        c.RA = 0x801C8250u;
        func_801C7D20(c, m);
        c.A0 = c.S1;
        c.A1 = (0u + 4294967291u);
        c.A2 = c.S0;
        // S5 holds 2 for every +50 store in this method.
        c.S5 = (0u + 2u);
        ps.WriteU16(c.S2 + 50u, (ushort)c.S5);
        c.S2 = ps.ReadU32(c.S2 + 0);
        c.A3 = c.S1;
        c.RA = 0x801C8270u;
        func_801C7C70(c, m);
        c.S0 = (uint)(short)ps.ReadU16(c.S4 + 0u);
        c.S4 = c.S4 + 2;
        c.A0 = c.S1;
        c.A1 = (0u + 4u);
        c.A3 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x801C828Cu;
        func_801C7C70(c, m);
        c.A0 = c.S1;
        c.A1 = (0u + 12u);
        c.A2 = c.S0;
        c.S3 = c.SP + 56u;
        c.A3 = c.S3;
        c.RA = 0x801C82A4u;
        func_801C7C70(c, m);
        // A0 takes the SP+48 address from S1 before S1 is reused for the width 6; reversing these
        // two steps would pass 6 as a pointer.
        c.A0 = c.S1;
        c.A1 = c.S0;
        c.A2 = c.SP + 32u;
        c.S1 = (0u + 6u);
        ps.WriteU16(c.SP + 32u, (ushort)c.S1);
        ps.WriteU16(c.SP + 34u, (ushort)c.S1);
        ps.WriteU16(c.SP + 40u, (ushort)c.S1);
        ps.WriteU16(c.SP + 42u, (ushort)c.S1);
        c.A3 = c.S3;
        ps.WriteU32(c.SP + 16u, c.S0);
        ps.WriteU32(c.SP + 20u, c.S6);
        ps.WriteU32(c.SP + 24u, c.S2);
        c.RA = 0x801C82D8u;
        func_801C7D20(c, m);
        // The -3 and 14 calls use the third angle, read from the entry S4 now points at.
        c.A0 = c.S3;
        c.A1 = (0u + 4294967293u);
        c.A3 = c.S3;
        ps.WriteU16(c.S2 + 50u, (ushort)c.S5);
        c.S0 = (uint)(short)ps.ReadU16(c.S4 + 0u);
        c.S2 = ps.ReadU32(c.S2 + 0);
        c.A2 = c.S0;
        c.RA = 0x801C82F8u;
        func_801C7C70(c, m);
        c.A0 = c.S3;
        c.A1 = (0u + 14u);
        c.A2 = c.S0;
        c.A3 = c.S7;
        c.RA = 0x801C830Cu;
        func_801C7C70(c, m);
        // Third shape: SP+56 with widths 6 and 6 to the A1 location with widths 10 and 8, the same
        // widths func_801C7FE4 gives its start point.
        c.A0 = c.S3;
        c.A1 = c.S0;
        c.A2 = c.SP + 32u;
        c.A3 = c.S7;
        c.V1 = (0u + 10u);
        ps.WriteU16(c.SP + 32u, (ushort)c.S1);
        ps.WriteU16(c.SP + 34u, (ushort)c.S1);
        ps.WriteU16(c.SP + 40u, (ushort)c.V1);
        ps.WriteU16(c.SP + 42u, (ushort)c.FP);
        ps.WriteU32(c.SP + 16u, c.A1);
        ps.WriteU32(c.SP + 20u, c.S6);
        ps.WriteU32(c.SP + 24u, c.S2);
        c.RA = 0x801C8340u;
        func_801C7D20(c, m);
        // Returns the third record's link word in V0 and marks that record with 2.
        c.V0 = ps.ReadU32(c.S2 + 0);
        ps.WriteU16(c.S2 + 50u, (ushort)c.S5);
        c.RA = ps.ReadU32(c.SP + 100u);
        c.FP = ps.ReadU32(c.SP + 96u);
        c.S7 = ps.ReadU32(c.SP + 92u);
        c.S6 = ps.ReadU32(c.SP + 88u);
        c.S5 = ps.ReadU32(c.SP + 84u);
        c.S4 = ps.ReadU32(c.SP + 80u);
        c.S3 = ps.ReadU32(c.SP + 76u);
        c.S2 = ps.ReadU32(c.SP + 72u);
        c.S1 = ps.ReadU32(c.SP + 68u);
        c.S0 = ps.ReadU32(c.SP + 64u);
        c.SP = c.SP + 104u;
        return;
    }

    // func_801C837C @ 0x801C837C
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801C837C(CpuContext c, IMemory m) {
        // Builds a two-shape chain: from the A0 point to the SP+48 buffer, then from that buffer
        // to the A1 location. It uses two forward entries of the angle array and the record at A3
        // plus the one it links to.
        PSMemory ps = (PSMemory)m;
        c.SP -= 88u;
        ps.WriteU32(c.SP + 72u, c.S4);
        c.S4 = c.A0;
        ps.WriteU32(c.SP + 80u, c.S6);
        c.S6 = c.A1;
        ps.WriteU32(c.SP + 68u, c.S3);
        c.S3 = c.A2;
        ps.WriteU32(c.SP + 60u, c.S1);
        c.S1 = c.A3;
        ps.WriteU32(c.SP + 84u, c.RA);
        ps.WriteU32(c.SP + 76u, c.S5);
        ps.WriteU32(c.SP + 64u, c.S2);
        ps.WriteU32(c.SP + 56u, c.S0);
        // S3 advances once; the second angle is read later without another advance.
        c.S0 = (uint)(short)ps.ReadU16(c.S3 + 0u);
        c.S3 = c.S3 + 2;
        c.A1 = (0u + 18u);
        c.S2 = c.SP + 48u;
        c.A3 = c.S2;
        c.A2 = c.S0;
        c.RA = 0x801C83CCu;
        func_801C7C70(c, m);
        c.A0 = c.S4;
        c.A1 = c.S0;
        c.A2 = c.SP + 32u;
        c.A3 = c.S2;
        // Width 5 fills all four corners of the first shape, which runs from the A0 point to
        // SP+48.
        c.V0 = (0u + 5u);
        c.S5 = c.SP + 40u;
        ps.WriteU16(c.SP + 32u, (ushort)c.V0);
        ps.WriteU16(c.SP + 34u, (ushort)c.V0);
        ps.WriteU16(c.SP + 40u, (ushort)c.V0);
        ps.WriteU16(c.SP + 42u, (ushort)c.V0);
        ps.WriteU32(c.SP + 16u, c.S0);
        ps.WriteU32(c.SP + 20u, c.S5);
        ps.WriteU32(c.SP + 24u, c.S1);
        c.RA = 0x801C8404u;
        func_801C7D20(c, m);
        c.A0 = c.S2;
        c.A1 = (0u + 4294967292u);
        c.A2 = c.S0;
        // S4 is reused as the constant 2 once the start point it held has been passed on in A0.
        c.S4 = (0u + 2u);
        ps.WriteU16(c.S1 + 50u, (ushort)c.S4);
        c.S1 = ps.ReadU32(c.S1 + 0);
        c.A3 = c.S2;
        c.RA = 0x801C8424u;
        func_801C7C70(c, m);
        c.S0 = (uint)(short)ps.ReadU16(c.S3 + 0u);
        c.A0 = c.S2;
        // SP+48, already adjusted in place with -4 using the first angle, is passed with 17, the
        // second angle and the A1 location.
        c.A1 = (0u + 17u);
        c.A3 = c.S6;
        c.A2 = c.S0;
        c.RA = 0x801C843Cu;
        func_801C7C70(c, m);
        c.A0 = c.S2;
        c.A1 = c.S0;
        c.A2 = c.SP + 32u;
        c.A3 = c.S6;
        // Second shape has unequal widths: 7 and 9 at SP+48, 6 and 10 at the A1 location.
        c.V0 = (0u + 7u);
        ps.WriteU16(c.SP + 32u, (ushort)c.V0);
        c.V0 = (0u + 9u);
        ps.WriteU16(c.SP + 34u, (ushort)c.V0);
        c.V0 = (0u + 6u);
        ps.WriteU16(c.SP + 40u, (ushort)c.V0);
        c.V0 = (0u + 10u);
        ps.WriteU16(c.SP + 42u, (ushort)c.V0);
        ps.WriteU32(c.SP + 16u, c.A1);
        ps.WriteU32(c.SP + 20u, c.S5);
        ps.WriteU32(c.SP + 24u, c.S1);
        c.RA = 0x801C847Cu;
        func_801C7D20(c, m);
        // V0 returns the second record's link word, and that record's +50 is then set to 2.
        c.V0 = ps.ReadU32(c.S1 + 0);
        ps.WriteU16(c.S1 + 50u, (ushort)c.S4);
        c.RA = ps.ReadU32(c.SP + 84u);
        c.S6 = ps.ReadU32(c.SP + 80u);
        c.S5 = ps.ReadU32(c.SP + 76u);
        c.S4 = ps.ReadU32(c.SP + 72u);
        c.S3 = ps.ReadU32(c.SP + 68u);
        c.S2 = ps.ReadU32(c.SP + 64u);
        c.S1 = ps.ReadU32(c.SP + 60u);
        c.S0 = ps.ReadU32(c.SP + 56u);
        c.SP = c.SP + 88u;
        return;
    }
}
