/*
 * Runs one frame of an entity whose step counter at entity+44 selects a stage, each stage updating
 * the halfwords at +30, +128, +130 and +132. Step 0 initializes the entity, gets an index from a
 * function pointer and prepares a linked list of 52-byte records reached through +124. Later steps
 * ramp those counters, calling a second function pointer with fixed arguments when a step ends.
 * Step 255 prints and edits +86. Every path that keeps a non-null list head then projects seven
 * records through the GTE using a Y rotation built from +30.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rbo0 {
    /// <summary>
    /// A0 holds the entity pointer, kept in S1 for the whole call. S0 to S7 and RA are saved in a
    /// 64-byte frame and restored at L12, so every exit must go through L12.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityCoffin_rbo0(CpuContext c, IMemory m) {
        PSMemory p = (PSMemory)m;
        c.SP -= 64; p.WriteU32(c.SP+28, c.S1); c.S1 = c.A0; p.WriteU32(c.SP+56, c.RA)
            ; p.WriteU32(c.SP+52, c.S7); p.WriteU32(c.SP+48, c.S6); p.WriteU32(c.SP+44, c.S5)
            ; p.WriteU32(c.SP+40, c.S4); p.WriteU32(c.SP+36, c.S3); p.WriteU32(c.SP+32, c.S2)
            ; p.WriteU32(c.SP+24, c.S0);
        // Step dispatch: 0 goes to L0, 1 to L2, 2 to L3, 3 to L4, 4 to L5, 5 to L9 and 255 to L10.
        // Any other value skips straight to rendering at L11.
        c.V1 = p.ReadU16(c.S1+44); c.V0 = 3;
        if (c.V1 == c.V0) { c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0); goto L4; }
        // A0 = 1 is still live on the step-2 path, where L3 stores it into +140.
        c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0); c.A0 = 1;
        if (c.V0 == 0) { goto L1; }
        if (c.V1 == c.A0) { c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0); goto L2; }
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        // Only V1 == 2 reaches L3 here; V1 is below 2 and not 1, so the branch to L11 cannot be
        // taken.
        if (c.V0 == 0) { goto L3; } if (c.V1 != 0) { goto L11; }
        goto L0;
    L1:
        c.V0 = 5;
        // V1 is at least 4 here, so the less-than-5 test picks out step 4.
        if (c.V1 == c.V0) { c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0); goto L9; }
        c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
        if (c.V0 != 0) { c.V0 = 255; goto L5; }
        c.V0 = 255;
        if (c.V1 != c.V0) { goto L11; }
        goto L10;
    L0:
        c.A0 = 2149056512; c.A0 = c.A0 + 1112; c.RA = 0x801a625c; InitializeEntity_rbo0(c, m);
        // The pointer loaded from a fixed address is called with A0 = 4 and A1 = 8. Its return
        // value is sign-extended from 16 bits, so 0xFFFF becomes -1.
        c.A0 = 4; c.V0 = 2147745792; c.V0 = p.ReadU32(c.V0 - 14408); c.A1 = 8;
        c.RA = 0x801a6274; Dispatcher.Call(c, m, c.V0); c.V0 <<= 16; c.A2 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        // A result of -1 clears the list head at +124 and returns without rendering.
        if (c.A2 == c.V0) { c.V0 = c.A2 << 1; p.WriteU32(c.S1+124, 0); goto L12; }
        c.V0 = c.A2 << 1;
        // This computes A2 * 52 by shifts and adds: ((A2*2 + A2) * 4 + A2) * 4. For A2 = 2, that
        // gives 104 bytes past the table base.
        c.V0 = c.V0 + c.A2; c.V0 = c.V0 << 2; c.V0 = c.V0 + c.A2; c.V0 = c.V0 << 2;
        c.V1 = 2148007936; c.V1 = c.V1 + 28652; c.S0 = c.V0 + c.V1; c.A1 = 2149056512;
        c.A1 = c.A1 + 6588; c.S2 = 0; c.T2 = 21; c.T1 = 512; c.T0 = 128; c.A3 = 8;
        // The index goes to +100 and the record address to +124, and bit 0x800000 is set in the
        // flags word at +52.
        c.A0 = c.A1 + 3; c.V0 = p.ReadU32(c.S1+52); c.V1 = 0x800000; p.WriteU32(c.S1+100, c.A2);
        p.WriteU32(c.S1+124, c.S0); c.V0 = c.V0 | c.V1; p.WriteU32(c.S1+52, c.V0);
        // Initializes seven records, following the link word at record+0. Each takes fixed
        // halfwords (21 at +26, 512 at +14, 128 at +38, 8 at +50) and copies four bytes from a
        // table that advances 4 bytes per record.
        while (true) {
            Interrupts.Poll(c, m); p.WriteU16(c.S0+26, (ushort)c.T2); p.WriteU16(c.S0+14, (ushort)c.T1);
            // Each source byte is written to two fields: byte 0 to +36 and +12, byte 1 to +25 and
            // +13, byte 2 to +48 and +24, and byte 3 to +49 and +37.
            c.V0 = p.ReadU8(c.A1); p.WriteU8(c.S0+36, (byte)c.V0); p.WriteU8(c.S0+12, (byte)c.V0);
            c.V0 = p.ReadU8(c.A0-2); c.S2 = c.S2+1; p.WriteU8(c.S0+25, (byte)c.V0); p.WriteU8(c.S0+13, (byte)c.V0);
            c.V0 = p.ReadU8(c.A0-1); c.A1 = c.A1+4; p.WriteU8(c.S0+48, (byte)c.V0); p.WriteU8(c.S0+24, (byte)c.V0);
            c.V0 = p.ReadU8(c.A0); p.WriteU16(c.S0+38, (ushort)c.T0); p.WriteU16(c.S0+50, (ushort)c.A3);
            p.WriteU8(c.S0+49, (byte)c.V0); p.WriteU8(c.S0+37, (byte)c.V0); c.V0 = (uint)((int)c.S2 < 7 ? 1 : 0);
            c.S0 = p.ReadU32(c.S0); if (c.V0 == 0) { break; } c.A0 = c.A0+4;
        }
        c.A0 = c.A0+4;
        // Records past the seventh, until a null link, get only the four fixed halfwords.
        // Execution then falls into L2 within the same frame.
        if (c.S0 == 0) {
            c.V1 = 128;
        } else {
            c.V1 = 128; c.A1 = 21; c.A0 = 512; c.V0 = 8;
            do {
                Interrupts.Poll(c, m); p.WriteU16(c.S0+26, (ushort)c.A1); p.WriteU16(c.S0+14, (ushort)c.A0);
                p.WriteU16(c.S0+38, (ushort)c.V1); p.WriteU16(c.S0+50, (ushort)c.V0); c.S0 = p.ReadU32(c.S0);
            } while (c.S0 != 0);
        }
    // Sets +130 to 768. The entity advances a step only when bit 0 of the word at a fixed address
    // is set, calling the second function pointer with 1602 first.
    L2:
        c.V0 = 2149056512; c.V0 = p.ReadU32(c.V0+1712); c.V1 = 768; c.V0 = c.V0 & 1;
        if (c.V0 == 0) { p.WriteU16(c.S1+130, (ushort)c.V1); goto L11; }
        p.WriteU16(c.S1+130, (ushort)c.V1); goto L6;
    // Step 2 lowers +130 by 32 per frame. Starting from 768, it reaches 0 after 24 frames and goes
    // negative on the 25th, which ends the step.
    L3:
        c.V0 = p.ReadU16(c.S1+130); c.V0 = c.V0 - 32; p.WriteU16(c.S1+130, (ushort)c.V0);
        c.V0 <<= 16; if ((int)c.V0 >= 0) { c.V1 = 192; goto L11; }
        // On ending, +140 takes 1, +130 is cleared and +128 becomes 192, the frame count for step
        // 3.
        c.V1 = 192; c.V0 = p.ReadU16(c.S1+44); p.WriteU32(c.S1+140, c.A0);
        p.WriteU16(c.S1+130, (ushort)0); p.WriteU16(c.S1+128, (ushort)c.V1); goto L8;
    // Step 3 raises the speed at +132 by one per frame until it reaches 128. The speed is added to
    // the angle at +30, which wraps at 4096.
    L4:
        c.V0 = (uint)(short)p.ReadU16(c.S1+132); c.V1 = c.V0; c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
        if (c.V0 == 0) { c.V0 = c.V1 + 1; } else { c.V0 = c.V1 + 1; p.WriteU16(c.S1+132, (ushort)c.V0); }
        c.V0 = p.ReadU16(c.S1+30); c.V1 = p.ReadU16(c.S1+132); c.V0 = c.V0 + c.V1; c.V0 = c.V0 & 4095;
        // A wrapped angle of 3905 or more calls the second function pointer with 1760.
        p.WriteU16(c.S1+30, (ushort)c.V0); c.V0 = (uint)((int)c.V0 < 3905 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = 2147745792; c.V0 = p.ReadU32(c.V0 - 14372); c.A0 = 1760;
            c.RA = 0x801a6418; Dispatcher.Call(c, m, c.V0);
        }
        // The step ends when the low 16 bits of +128 reach zero, after 192 frames.
        c.V0 = p.ReadU16(c.S1+128); c.V0 = c.V0 - 1; p.WriteU16(c.S1+128, (ushort)c.V0);
        c.V0 <<= 16; if (c.V0 != 0) { goto L11; } goto L7;
    // Step 4 keeps adding the speed without masking. Once the signed angle exceeds 4096, +140 and
    // +30 are cleared and the step ends through L6.
    L5:
        c.V0 = p.ReadU16(c.S1+30); c.V1 = p.ReadU16(c.S1+132); c.V0 = c.V0 + c.V1;
        p.WriteU16(c.S1+30, (ushort)c.V0); c.V0 <<= 16; c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V0 < 4097 ? 1 : 0); if (c.V0 != 0) { goto L11; } p.WriteU32(c.S1+140, 0);
        p.WriteU16(c.S1+30, (ushort)0);
    L6:
        c.V0 = 2147745792; c.V0 = p.ReadU32(c.V0 - 14372); c.A0 = 1602; c.RA = 0x801a6480;
        Dispatcher.Call(c, m, c.V0);
    L7:
        c.V0 = p.ReadU16(c.S1+44);
    // Shared step advance. Every stage transition stores step+1 and then renders.
    L8:
        c.V0 = c.V0 + 1; p.WriteU16(c.S1+44, (ushort)c.V0);
        goto L11;
    // Step 5 raises +130 by 16 per frame. It passes 768 on the 49th frame, which moves +36 down by
    // 16 and sets step 6, which only renders.
    L9:
        c.V0 = p.ReadU16(c.S1+130); c.V0 = c.V0 + 16; p.WriteU16(c.S1+130, (ushort)c.V0);
        c.V0 <<= 16; c.V0 = (uint)((int)c.V0 >> 16); c.V0 = (uint)((int)c.V0 < 769 ? 1 : 0);
        if (c.V0 != 0) { goto L11; } c.V1 = p.ReadU16(c.S1+44); c.V0 = p.ReadU16(c.S1+36);
        c.V1 = c.V1 + 1; c.V0 = c.V0 - 16; p.WriteU16(c.S1+36, (ushort)c.V0); p.WriteU16(c.S1+44, (ushort)c.V1);
        goto L11;
    // Step 255 prints the signed value at +86 with a format string at a fixed address.
    L10:
        c.A1 = (uint)(short)p.ReadU16(c.S1+86); c.A0 = 2149122048; c.A0 = c.A0 + 14332;
        // Bit 128 of a halfword at a fixed address increments +86 once per press; +48 latches the
        // press until the bit clears. While the latch is set, the bit-32 check below is skipped
        // for that frame.
        c.RA = 0x801a64e8; SoTN_main.FntPrint(c, m); c.V0 = 2148073472; c.V0 = p.ReadU16(c.V0+29848);
        c.V0 = c.V0 & 128;
        if (c.V0 != 0) {
            c.V0 = p.ReadU16(c.S1+48); if (c.V0 != 0) { goto L11; } c.V0 = p.ReadU16(c.S1+86);
            c.V1 = p.ReadU16(c.S1+48); c.V0 = c.V0 + 1; c.V1 = c.V1 | 1;
            p.WriteU16(c.S1+86, (ushort)c.V0); p.WriteU16(c.S1+48, (ushort)c.V1);
        } else {
            p.WriteU16(c.S1+48, (ushort)0);
        }
        // Bit 32 decrements +86 in the same way, latched in +46.
        c.V0 = 2148073472; c.V0 = p.ReadU16(c.V0+29848); c.V0 = c.V0 & 32;
        if (c.V0 != 0) {
            c.V0 = p.ReadU16(c.S1+46);
            if (c.V0 == 0) {
                c.V0 = p.ReadU16(c.S1+86); c.V1 = p.ReadU16(c.S1+46); c.V0 = c.V0 - 1; c.V1 = c.V1 | 1;
                p.WriteU16(c.S1+86, (ushort)c.V0); p.WriteU16(c.S1+46, (ushort)c.V1);
            }
        } else {
            p.WriteU16(c.S1+46, (ushort)0);
        }
    // Rendering needs the list head at +124; a null head returns at once. Scratchpad at 0x1F800000
    // holds an angle vector at +8, a matrix at +16, a translation at +40 and a depth word at +4.
    L11:
        c.V0 = p.ReadU32(c.S1+124); if (c.V0 == 0) { c.S6 = 0x1f800000; goto L12; } c.S6 = 0x1f800000;
        c.S6 = c.S6 | 0x10; c.S4 = 0x1f800000; c.A0 = 512; c.RA = 0x801a6598;
        SoTN_main.SetGeomScreen(c, m); c.A0 = (uint)(short)p.ReadU16(c.S1+2);
        c.A1 = (uint)(short)p.ReadU16(c.S1+6); c.S4 = c.S4 | 8; c.RA = 0x801a65a8;
        SoTN_main.SetGeomOffset(c, m); c.A0 = 0x1f800000; c.A0 = c.A0 | 8; c.A1 = 0x1f800000;
        // The rotation vector is (0, +30, 0), so only the Y axis turns.
        p.WriteU16(c.S4, (ushort)0); c.V0 = p.ReadU16(c.S1+30); c.At = 0x1f800000;
        p.WriteU16(c.At+12, (ushort)0); c.At = 0x1f800000; p.WriteU16(c.At+10, (ushort)c.V0);
        c.A1 = c.A1 | 16; c.RA = 0x801a65d4; SoTN_main.RotMatrix(c, m); c.A0 = 0x1f800000;
        c.A0 = c.A0 | 16; c.RA = 0x801a65e0; SoTN_main.SetRotMatrix(c, m); c.A0 = 0x1f800000;
        // The translation is (0, 0, signed +138 + 512), combined into the scratchpad matrix and
        // loaded with SetTransMatrix.
        c.A0 = c.A0 | 16; c.A1 = 0x1f800000; c.At = 0x1f800000; p.WriteU32(c.At+40, 0);
        c.At = 0x1f800000; p.WriteU32(c.At+44, 0); c.V0 = (uint)(short)p.ReadU16(c.S1+138);
        c.V0 = c.V0 + 512; c.At = 0x1f800000; p.WriteU32(c.At+48, c.V0); c.A1 = c.A1 | 40;
        c.RA = 0x801a6618; SoTN_main.TransMatrix(c, m); c.A0 = 0x1f800000; c.A0 = c.A0 | 16;
        c.RA = 0x801a6624; SoTN_main.SetTransMatrix(c, m); c.V0 = (uint)(short)p.ReadU16(c.S1+130);
        // A nonzero +130 switches to a second vertex table, 112 bytes further on.
        c.S5 = 2149056512; c.S5 = c.S5 + 6856;
        if (c.V0 == 0) {
            c.S7 = 0x1f800000;
        } else {
            c.S7 = 0x1f800000; c.S5 = 2149056512; c.S5 = c.S5 + 6968;
        }
        c.S0 = p.ReadU32(c.S1+124); c.S7 = c.S7 | 4; c.S2 = 0; c.S3 = c.S5 + 12;
        while (true) {
            // With +130 nonzero, records 0 and 1 use rotations of +30 plus and minus +130, loaded
            // straight into GTE control registers 0 to 4. Later records reload the plain +30
            // rotation.
            Interrupts.Poll(c, m); c.V0 = (uint)(short)p.ReadU16(c.S1+130);
            if (c.V0 == 0) {
                c.V0 = (uint)((int)c.S2 < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.S2 < 2 ? 1 : 0);
                if (c.V0 != 0) {
                    c.A1 = c.S6; c.V1 = p.ReadU16(c.S1+30);
                    if (c.S2 != 0) {
                        p.WriteU16(c.S4+2, (ushort)c.V1); c.V0 = p.ReadU16(c.S1+130); c.V0 = c.V1 - c.V0;
                    } else {
                        p.WriteU16(c.S4+2, (ushort)c.V1); c.V0 = p.ReadU16(c.S1+130); c.V0 = c.V1 + c.V0;
                    }
                    p.WriteU16(c.S4+2, (ushort)c.V0); c.A0 = c.S4; c.A1 = c.S6; c.RA = 0x801a669c;
                    SoTN_main.RotMatrix(c, m); c.T4 = p.ReadU32(c.S6); c.T5 = p.ReadU32(c.S6+4);
                    Gte.WriteControl(0, c.T4, 0x801a66a4);
                    Gte.WriteControl(1, c.T5, 0x801a66a8); c.T4 = p.ReadU32(c.S6+8);
                    c.T5 = p.ReadU32(c.S6+12); c.T6 = p.ReadU32(c.S6+16);
                    Gte.WriteControl(2, c.T4, 0x801a66b8); Gte.WriteControl(3, c.T5, 0x801a66bc);
                    Gte.WriteControl(4, c.T6, 0x801a66c0);
                } else {
                    c.A1 = c.S6;
                    c.A0 = c.S4; c.V0 = p.ReadU16(c.S1+30); p.WriteU16(c.S4+2, (ushort)c.V0);
                    c.RA = 0x801a66dc; SoTN_main.RotMatrix(c, m); c.T4 = p.ReadU32(c.S6);
                    c.T5 = p.ReadU32(c.S6+4); Gte.WriteControl(0, c.T4, 0x801a66e4);
                    Gte.WriteControl(1, c.T5, 0x801a66e8); c.T4 = p.ReadU32(c.S6+8);
                    c.T5 = p.ReadU32(c.S6+12); c.T6 = p.ReadU32(c.S6+16);
                    Gte.WriteControl(2, c.T4, 0x801a66f8); Gte.WriteControl(3, c.T5, 0x801a66fc);
                    Gte.WriteControl(4, c.T6, 0x801a6700);
                }
                c.V0 = 1;
                // The X translation register becomes -21 for record 0, 21 for record 1 and 0 after
                // that. The Y and Z translation keep their SetTransMatrix values.
                if (c.S2 == 0) {
                    c.T7 = 0xFFFFFFEB; Gte.WriteControl(5, c.T7, 0x801a6710);
                } else {
                    c.T3 = 0;
                    if (c.S2 == c.V0) {
                        c.T8 = 21; Gte.WriteControl(5, c.T8, 0x801a6728);
                    } else {
                        Gte.WriteControl(5, c.T3, 0x801a6734);
                    }
                }
            }
            // Each 16-byte table entry holds four pointers to 8-byte vertices. RTPT projects the
            // first three to record+8, +20 and +32, and RTPS projects the fourth to +44.
            c.T7 = p.ReadU32(c.S5); c.T8 = p.ReadU32(c.S3-8); c.T3 = p.ReadU32(c.S3-4);
            uint word = p.ReadU32(c.T7); Gte.Write(0, word);
            word = p.ReadU32(c.T7+4); Gte.Write(1, word); word = p.ReadU32(c.T8); Gte.Write(2, word);
            word = p.ReadU32(c.T8+4); Gte.Write(3, word); word = p.ReadU32(c.T3); Gte.Write(4, word);
            word = p.ReadU32(c.T3+4); Gte.Write(5, word); Gte.Rtpt(12, false);
            word = Gte.Read(12); p.WriteU32(c.S0+8, word); word = Gte.Read(13);
            p.WriteU32(c.S0+20, word); word = Gte.Read(14); p.WriteU32(c.S0+32, word);
            c.T7 = p.ReadU32(c.S3); word = p.ReadU32(c.T7); Gte.Write(0, word);
            word = p.ReadU32(c.T7+4); Gte.Write(1, word); Gte.Rtps(12, false); c.V0 = c.S0+44;
            // AVSZ4 averages the four depths, and the result is stored at scratchpad+4.
            word = Gte.Read(14); p.WriteU32(c.V0, word); Gte.Avsz4(); word = Gte.Read(7);
            p.WriteU32(c.S7, word); c.V0 = (uint)(short)p.ReadU16(c.S1+138); c.A1 = c.V0 + 512;
            // Adding 515 rather than 512 to a negative total makes the shift by 2 round toward
            // zero. For +138 = -601, this gives -86 >> 2 = -22 instead of -23.
            if ((int)c.A1 >= 0) { c.S3 = c.S3 + 16; } else { c.S3 = c.S3 + 16; c.A1 = c.V0 + 515; }
            c.S2 = c.S2 + 1; c.A0 = p.ReadU16(c.S7); c.V1 = p.ReadU16(c.S1+36); c.V0 = 2;
            p.WriteU16(c.S0+50, (ushort)c.V0); c.V0 = (uint)((int)c.A1 >> 2);
            // Record+38 gets +36 plus the scaled depth minus the averaged depth, and record+50
            // gets 2.
            c.V0 = c.V0 - c.A0; c.V1 = c.V1 + c.V0; c.V0 = (uint)((int)c.S2 < 7 ? 1 : 0);
            p.WriteU16(c.S0+38, (ushort)c.V1); c.S0 = p.ReadU32(c.S0); if (c.V0 == 0) { break; }
            c.S5 = c.S5 + 16;
        }
        c.S5 = c.S5 + 16;
    L12:
        c.RA = p.ReadU32(c.SP+56); c.S7 = p.ReadU32(c.SP+52); c.S6 = p.ReadU32(c.SP+48);
        c.S5 = p.ReadU32(c.SP+44); c.S4 = p.ReadU32(c.SP+40); c.S3 = p.ReadU32(c.SP+36);
        c.S2 = p.ReadU32(c.SP+32); c.S1 = p.ReadU32(c.SP+28); c.S0 = p.ReadU32(c.SP+24);
        c.SP = c.SP + 64; return;
    }
}
