namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static ZalriVel.Runtime.Interrupts;

public static partial class SoTN_rno1
{
    /// <summary>
    /// Step 0 sets the effect up from the value at 0x30. Later calls move and animate it until the
    /// animation reports it has ended.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO1_EntityExplosion(CpuContext c, IMemory m)
    {
        var r = (PSMemory)m;

        c.SP -= 0x18;
        r.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        r.WriteU32(c.SP + 0x14, c.RA);
        c.V0 = r.ReadU16(c.S0 + 0x2C);
        if (c.V0 == 0) {
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x67C;
            c.RA = 0x801AE6C8;
            RNO1_InitializeEntity(c,m);
            c.V0 = 2;
            r.WriteU16(c.S0 + 0x54, (ushort)c.V0);
            c.V0 = r.ReadU16(c.S0 + 0x30);
            c.V1 = 0x30;
            r.WriteU16(c.S0 + 0x50, (ushort)0);
            r.WriteU16(c.S0 + 0x52, (ushort)0);
            // Bits 4–7 of 0x30 being nonzero replace the 0x30 written to 0x18 with 0x10 and set
            // 0x16 to 0x8195.
            c.V0 = c.V0 & 0xF0;
            if (c.V0 == 0) {
                r.WriteU8(c.S0 + 0x18, (byte)c.V1);
            } else {
                r.WriteU8(c.S0 + 0x18, (byte)c.V1);
                c.V0 = 0x8195;
                r.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                c.V0 = 0x10;
                r.WriteU8(c.S0 + 0x18, (byte)c.V0);
            }
            c.V0 = r.ReadU16(c.S0 + 0x30);
            // A nonzero high byte is copied to 0x24, so 0x0312 stores 3.
            c.V0 = c.V0 & 0xFF00;
            if (c.V0 == 0) {
                c.V0 = c.V0 >> 8;
            } else {
                c.V0 = c.V0 >> 8;
                r.WriteU16(c.S0 + 0x24, (ushort)c.V0);
            }
            c.V0 = r.ReadU16(c.S0 + 0x30);
            // The value is masked to its low four bits and stored back before use, so both tables
            // at 0x80181628 and 0x801816D4 are indexed 0–15; 0x0312 reads entry 2.
            c.V0 = c.V0 & 0xF;
            r.WriteU16(c.S0 + 0x30, (ushort)c.V0);
            c.V0 = r.ReadU16(c.S0 + 0x30);
            c.V0 = c.V0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = r.ReadU32(c.At + 0x1628);
            r.WriteU32(c.S0 + 0xC, c.V0);
        } else {
            c.V0 = r.ReadU32(c.S0 + 0x4);
            c.A0 = r.ReadU32(c.S0 + 0xC);
            c.V1 = r.ReadU16(c.S0 + 0x30);
            // Each call adds the word at 0xC, taken from the first table at setup, to the word at
            // 0x4.
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 << 2;
            r.WriteU32(c.S0 + 0x4, c.V0);
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            c.A0 = r.ReadU32(c.At + 0x16D4);
            c.A1 = c.S0;
            c.RA = 0x801AE770;
            RNO1_AnimateEntity(c,m);
            // A zero return from RNO1_AnimateEntity ends the effect.
            if (c.V0 == 0) {
                c.A0 = c.S0;
                c.RA = 0x801AE780;
                DestroyEntity_rno1(c,m);
            }
        }
        c.RA = r.ReadU32(c.SP + 0x14);
        c.S0 = r.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18;
        return;
    }
    /// <summary>
    /// Draws a 14-by-14 quad around the object into the record chosen by the word at 0x64. Bit 1 of
    /// A1 sets its brightness.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AE794_rno1(CpuContext c, IMemory m)
    {
        var r = (PSMemory)m;

        c.A2 = r.ReadU16(c.A0 + 0x2);
        c.V1 = r.ReadU32(c.A0 + 0x64);
        c.A3 = c.A2 - 0x7;
        c.A2 = c.A2 + 0x7;
        // The shifts and adds give index × 52 (3, 12, 13, then 52 times). With base 0x80086FEC,
        // index 3 starts at 0x80087088.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.T0 = c.V0 + c.V1;
        // The x/y pairs are at (8,10), (20,22), (32,34) and (44,46): a square 7 either side of the
        // position at 0x2/0x6. Values below 7 wrap in 16 bits.
        r.WriteU16(c.T0 + 32, (ushort)c.A3);
        r.WriteU16(c.T0 + 8, (ushort)c.A3);
        r.WriteU16(c.T0 + 44, (ushort)c.A2);
        r.WriteU16(c.T0 + 20, (ushort)c.A2);
        c.V0 = r.ReadU16(c.A0 + 0x6);
        c.A1 = c.A1 & 0x2;
        c.V1 = c.V0 - 0x7;
        c.V0 = c.V0 + 0x7;
        r.WriteU16(c.T0 + 22, (ushort)c.V1);
        r.WriteU16(c.T0 + 10, (ushort)c.V1);
        r.WriteU16(c.T0 + 46, (ushort)c.V0);
        // Bit 1 of A1 picks 255 over 128 for bytes 4–6 of each 12-byte vertex group. A counter
        // passed in therefore alternates every two calls.
        if (c.A1 == 0) {
            r.WriteU16(c.T0 + 34, (ushort)c.V0);
        } else {
            r.WriteU16(c.T0 + 34, (ushort)c.V0);
            c.V0 = 255;
            goto L0;
        }
        c.V0 = 128;
        L0: 
        r.WriteU8(c.T0 + 42, (byte)c.V0);
        r.WriteU8(c.T0 + 30, (byte)c.V0);
        r.WriteU8(c.T0 + 18, (byte)c.V0);
        r.WriteU8(c.T0 + 6, (byte)c.V0);
        r.WriteU8(c.T0 + 41, (byte)c.V0);
        r.WriteU8(c.T0 + 29, (byte)c.V0);
        r.WriteU8(c.T0 + 17, (byte)c.V0);
        r.WriteU8(c.T0 + 5, (byte)c.V0);
        r.WriteU8(c.T0 + 40, (byte)c.V0);
        r.WriteU8(c.T0 + 28, (byte)c.V0);
        r.WriteU8(c.T0 + 16, (byte)c.V0);
        r.WriteU8(c.T0 + 4, (byte)c.V0);
        return;
    }
#if false // Left out of the build (see README): needs RNO1_EntityPrizeDrop, which nothing defines
    /// <summary>
    /// Steps at 0x2C are 0 init, 1 take a slot and record, 2 fall until landing, 3 count down, 4
    /// flash and 5 pick up. Bit 15 of 0x30 is a flag and the low 15 bits are the item number.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RNO1_EntityEquipItemDrop(CpuContext c, IMemory m)
    {
        var r = (PSMemory)m;

        c.SP -= 0x60;
        r.WriteU32(c.SP + 0x40, c.S0);
        c.S0 = c.A0;
        r.WriteU32(c.SP + 0x58, c.RA);
        r.WriteU32(c.SP + 0x54, c.S5);
        r.WriteU32(c.SP + 0x50, c.S4);
        r.WriteU32(c.SP + 0x4C, c.S3);
        r.WriteU32(c.SP + 0x48, c.S2);
        r.WriteU32(c.SP + 0x44, c.S1);
        c.V1 = r.ReadU16(c.S0 + 0x30);
        c.V0 = r.ReadU16(c.S0 + 0x2C);
        // This is an unsigned compare, so only steps 2–4 pass. There, a nonzero byte at 0x48 moves
        // the object straight to step 5.
        c.V0 = c.V0 - 0x2;
        c.V0 = (uint)(c.V0 < 0x3 ? 1 : 0);
        if (c.V0 == 0) {
            c.S2 = c.V1 & 0x7FFF;
        } else {
            c.S2 = c.V1 & 0x7FFF;
            c.V0 = r.ReadU8(c.S0 + 0x48);
            if (c.V0 == 0) {
                c.V0 = 5;
            } else {
                c.V0 = 5;
                r.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            }
        }
        c.V1 = r.ReadU16(c.S0 + 0x2C);
        // Steps 6 and above skip the table and run only the shared tail.
        c.V0 = (uint)(c.V1 < 0x6 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000;
            c.At = c.At + c.V0;
            c.V0 = r.ReadU32(c.At + 0x5CEC);
            // The table at 0x801A5CEC holds one code address per step 0–5. Known addresses map to
            // the labels below, and any other goes through Dispatcher.
            switch (c.V0) {
            case 0x801AE8B8:
                goto L0;
            case 0x801AE910:
                goto L1;
            case 0x801AEB38:
                goto L5;
            case 0x801AEC1C:
                goto L7;
            case 0x801AEC88:
                goto L10;
            case 0x801AECF8:
                goto L11;
            default:
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            }
            L0: 
            c.V0 = 0x80040000;
            c.V0 = r.ReadU32(c.V0 - 0x3660);
            // A nonzero word at 0x8003C9A0 hands the object to RNO1_EntityPrizeDrop after new
            // values at 0x26, 0x28 and 0x30. The shared tail is skipped.
            if (c.V0 == 0) {
                c.A0 = 0;
            } else {
                c.A0 = 0;
                c.V0 = 0x801B0000;
                c.V0 = c.V0 - 0x21DC;
                r.WriteU32(c.S0 + 0x28, c.V0);
                c.V0 = 3;
                r.WriteU16(c.S0 + 0x30, (ushort)0);
                r.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                c.RA = 0x801AE8E8;
                func_801AD044(c,m);
                c.A0 = c.S0;
                c.RA = 0x801AE8F0;
                RNO1_EntityPrizeDrop(c,m);
                goto L15;
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x670;
            c.RA = 0x801AE908;
            RNO1_InitializeEntity(c,m);
            r.WriteU16(c.S0 + 0x7C, (ushort)0);
            goto L14;
            L1: 
            c.A2 = c.SP + 0x10;
            c.A0 = (uint)(short)r.ReadU16(c.S0 + 0x2);
            c.A1 = (uint)(short)r.ReadU16(c.S0 + 0x6);
            c.V0 = 0x80040000;
            c.V0 = r.ReadU32(c.V0 - 0x3844);
            c.A3 = 0;
            c.RA = 0x801AE930;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Any of the low three flag bits removes the object before it takes a slot.
            c.V0 = r.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 0x7;
            if (c.V0 != 0) {
                c.S1 = 0;
                goto L13;
            }
            c.S1 = 0;
            c.S5 = 0x801C0000;
            c.S5 = c.S5 - 0x7F60;
            // Looks for the first zero halfword among 32 at 0x801B80A0. S1 ends as that index, or
            // 32 when none is zero, and the object is then destroyed.
            c.V0 = c.S1 << 16;
            while (true) {
                Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = c.V0 + c.S5;
                c.V0 = r.ReadU16(c.V0);
                if (c.V0 == 0) {
                    c.V0 = c.S1 + 1;
                    goto L2;
                }
                c.V0 = c.S1 + 1;
                c.S1 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.V0 = c.S1 << 16;
            }
            c.V0 = c.S1 << 16;
            L2: 
            c.V0 = c.S1 << 16;
            c.S4 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.S4 < 32 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = (uint)(short)r.ReadU16(c.S0 + 0x94);
                if (c.V0 == 0) {
                    c.A0 = c.V0;
                } else {
                    c.A0 = c.V0;
                    c.A0 = c.A0 - 1;
                    // The 1-based number at 0x94 becomes a bit index: 10 sets bit 1 of the byte at
                    // 0x8003BF9D, and 0 sets nothing. This runs before the call at 0x8003C7B8, so
                    // the bit stays set even when that call returns -1.
                    c.A1 = c.A0 << 16;
                    c.A1 = (uint)((int)c.A1 >> 19);
                    c.A0 = c.A0 & 0x7;
                    c.V0 = 1;
                    c.At = 0x80040000;
                    c.At = c.At + c.A1;
                    c.V1 = r.ReadU8(c.At - 0x4064);
                    c.V0 = c.V0 << (int)c.A0;
                    c.V1 = c.V1 | c.V0;
                    c.At = 0x80040000;
                    c.At = c.At + c.A1;
                    r.WriteU8(c.At - 0x4064, (byte)c.V1);
                }
                c.A0 = 4;
                c.V0 = 0x80040000;
                c.V0 = r.ReadU32(c.V0 - 0x3848);
                c.A1 = 1;
                c.RA = 0x801AE9F0;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                // A -1 result, after sign extension from 16 bits, gives no record, and the object
                // is destroyed.
                c.V0 = 0xFFFFFFFF;
                if (c.S3 != c.V0) {
                    c.V1 = 0x800000;
                    goto L3;
                }
                c.V1 = 0x800000;
            }
            c.A0 = c.S0;
            c.RA = 0x801AEA0C;
            DestroyEntity_rno1(c,m);
            goto L15;
            L3: 
            c.V0 = r.ReadU32(c.S0 + 0x34);
            // S3 is kept at 0x64 for func_801AE794 and step 4, and the slot index S1 at 0x8C for
            // step 3.
            r.WriteU32(c.S0 + 0x64, c.S3);
            c.V0 = c.V0 | c.V1;
            r.WriteU32(c.S0 + 0x34, c.V0);
            c.V0 = c.S4 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 480;
            // A nonzero entry keeps later searches from reusing this slot.
            r.WriteU16(c.V0, (ushort)c.V1);
            // Items below 169 index 52-byte entries from the pointer at 0x8003C830. The rest
            // subtract 169 and index 32-byte entries from 0x8003C834, so item 170 reads offset 32.
            c.V1 = c.S2 & 0xFFFF;
            c.V0 = (uint)(c.V1 < 169 ? 1 : 0);
            if (c.V0 == 0) {
                r.WriteU16(c.S0 + 0x8C, (ushort)c.S1);
            } else {
                r.WriteU16(c.S0 + 0x8C, (ushort)c.S1);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V1 = 0x80040000;
                c.V1 = r.ReadU32(c.V1 - 0x37D0);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.A0 = r.ReadU16(c.V0 + 0x2C);
                c.A1 = r.ReadU16(c.V0 + 0x2E);
                goto L4;
            }
            c.S2 = c.S2 - 169;
            c.V0 = c.S2 & 0xFFFF;
            c.V1 = 0x80040000;
            c.V1 = r.ReadU32(c.V1 - 0x37CC);
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            c.A0 = r.ReadU16(c.V0 + 0x18);
            c.A1 = r.ReadU16(c.V0 + 0x1A);
            L4: 
            c.V0 = 0x80040000;
            c.V0 = r.ReadU32(c.V0 - 0x37D4);
            c.A2 = c.S4;
            c.RA = 0x801AEAA8;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.A3 = c.V0 + c.V1;
            c.V1 = c.S1;
            // The slot picks a 16-by-16 cell, 8 per row in 4 rows. For example, slot 10 gives u
            // 0x21–0x2F and v 0x91–0x9F.
            c.A0 = c.V1 & 0x7;
            c.A0 = c.A0 << 4;
            c.A1 = c.A0 | 1;
            c.A0 = c.A0 | 0xF;
            c.V1 = c.V1 & 0x18;
            c.V1 = c.V1 << 1;
            c.A2 = c.V1 | 0x81;
            c.V1 = c.V1 | 0x8F;
            c.V0 = 26;
            r.WriteU16(c.A3 + 26, (ushort)c.V0);
            c.V0 = c.S1 + 464;
            r.WriteU8(c.A3 + 49, (byte)c.V1);
            r.WriteU8(c.A3 + 37, (byte)c.V1);
            c.V1 = 128;
            r.WriteU16(c.A3 + 14, (ushort)c.V0);
            c.V0 = 6;
            r.WriteU8(c.A3 + 36, (byte)c.A1);
            r.WriteU8(c.A3 + 12, (byte)c.A1);
            r.WriteU8(c.A3 + 48, (byte)c.A0);
            r.WriteU8(c.A3 + 24, (byte)c.A0);
            r.WriteU8(c.A3 + 25, (byte)c.A2);
            r.WriteU8(c.A3 + 13, (byte)c.A2);
            r.WriteU16(c.A3 + 38, (ushort)c.V1);
            r.WriteU16(c.A3 + 50, (ushort)c.V0);
            c.V0 = r.ReadU16(c.S0 + 0x2C);
            r.WriteU16(c.S0 + 0x7C, (ushort)c.V1);
            goto L8;
            L5: 
            c.V0 = r.ReadU32(c.S0 + 0xC);
            // The point 7 above is probed only while the word at 0xC is negative. Flag bits 0 or 2
            // there zero that word.
            if ((int)c.V0 >= 0) {
                c.A2 = c.SP + 0x10;
            } else {
                c.A2 = c.SP + 0x10;
                c.A3 = 0;
                c.A0 = (uint)(short)r.ReadU16(c.S0 + 0x2);
                c.A1 = (uint)(short)r.ReadU16(c.S0 + 0x6);
                c.V0 = 0x80040000;
                c.V0 = r.ReadU32(c.V0 - 0x3844);
                c.A1 = c.A1 - 0x7;
                c.RA = 0x801AEB68;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = r.ReadU32(c.SP + 0x10);
                c.V0 = c.V0 & 0x5;
                if (c.V0 != 0) {
                    r.WriteU32(c.S0 + 0xC, 0);
                }
            }
            c.RA = 0x801AEB88;
            func_801AC7B8(c,m);
            c.A2 = c.SP + 0x10;
            c.A3 = 0;
            c.A0 = (uint)(short)r.ReadU16(c.S0 + 0x2);
            c.A1 = (uint)(short)r.ReadU16(c.S0 + 0x6);
            c.V0 = 0x80040000;
            c.V0 = r.ReadU32(c.V0 - 0x3844);
            c.A1 = c.A1 + 0x7;
            c.RA = 0x801AEBAC;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = r.ReadU32(c.SP + 0x10);
            c.V0 = c.V0 & 0x5;
            // Landing needs flag bits 0 or 2 below and a positive word at 0xC. The words at 0x8
            // and 0xC are cleared, y moves by the halfword at SP+0x28, the count at 0x80 starts at
            // 240, and the step advances.
            if (c.V0 != 0) {
                c.V0 = r.ReadU32(c.S0 + 0xC);
                if ((int)c.V0 <= 0) {
                    c.V0 = 0xF0;
                } else {
                    c.V0 = 0xF0;
                    r.WriteU32(c.S0 + 0x8, 0);
                    r.WriteU32(c.S0 + 0xC, 0);
                    c.A0 = r.ReadU16(c.SP + 0x28);
                    c.V1 = r.ReadU16(c.S0 + 0x2C);
                    r.WriteU8(c.S0 + 0x80, (byte)c.V0);
                    c.V0 = r.ReadU16(c.S0 + 0x6);
                    c.V1 = c.V1 + 1;
                    c.V0 = c.V0 + c.A0;
                    r.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                    r.WriteU16(c.S0 + 0x2C, (ushort)c.V1);
                    goto L6;
                }
            }
            c.RA = 0x801AEC04;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AC7E8);
            L6: 
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x161C;
            c.A1 = 2;
            c.RA = 0x801AEC14;
            RNO1_CheckFieldCollision(c,m);
            goto L14;
            L7: 
            c.A0 = 1;
            c.RA = 0x801AEC24;
            RNO1_PrizeDropFall2(c,m);
            // With bit 15 set, the object stays in step 3 and rewrites its slot entry to 0x10 each
            // call. Otherwise step 3 lasts 240 calls and step 4 starts at 80.
            c.V0 = r.ReadU16(c.S0 + 0x30);
            c.V0 = c.V0 & 0x8000;
            if (c.V0 != 0) {
                c.V1 = 0x10;
                goto L9;
            }
            c.V1 = 0x10;
            c.V0 = r.ReadU8(c.S0 + 0x80);
            c.V0 = c.V0 - 1;
            r.WriteU8(c.S0 + 0x80, (byte)c.V0);
            c.V0 = c.V0 & 0xFF;
            if (c.V0 != 0) {
                c.V1 = 0x50;
                goto L14;
            }
            c.V1 = 0x50;
            c.V0 = r.ReadU16(c.S0 + 0x2C);
            r.WriteU8(c.S0 + 0x80, (byte)c.V1);
            L8: 
            c.V0 = c.V0 + 1;
            r.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            goto L14;
            L9: 
            c.V0 = (uint)(short)r.ReadU16(c.S0 + 0x8C);
            c.V0 = c.V0 << 1;
            c.At = 0x801C0000;
            c.At = c.At + c.V0;
            r.WriteU16(c.At - 0x7F60, (ushort)c.V1);
            goto L14;
            L10: 
            c.A0 = 1;
            c.RA = 0x801AEC90;
            RNO1_PrizeDropFall2(c,m);
            c.V0 = r.ReadU8(c.S0 + 0x80);
            c.A0 = c.V0 + 0xFF;
            c.V0 = c.A0;
            r.WriteU8(c.S0 + 0x80, (byte)c.V0);
            c.V0 = c.V0 & 0xFF;
            if (c.V0 == 0) {
                goto L13;
            }
            c.V1 = r.ReadU32(c.S0 + 0x64);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.A3 = c.V0 + c.V1;
            // Bit 1 of the count switches the value at 50 between 8 and 2 every two calls: 79
            // gives 8, 77 gives 2. Reaching zero destroys the object.
            c.V0 = c.A0 & 0x2;
            if (c.V0 == 0) {
                c.V0 = 8;
            } else {
                c.V0 = 8;
                r.WriteU16(c.A3 + 50, (ushort)c.V0);
                goto L14;
            }
            c.V0 = 2;
            r.WriteU16(c.A3 + 50, (ushort)c.V0);
            goto L14;
            L11: 
            c.S1 = 0x80090000;
            c.S1 = c.S1 + 0x7410;
            c.V0 = r.ReadU32(c.S1);
            // A nonzero word at 0x80097410 runs the function at 0x8003C7B4 with the following
            // word. Clearing it means this happens once.
            if (c.V0 != 0) {
                c.A0 = 0x80090000;
                c.A0 = r.ReadU32(c.A0 + 0x7414);
                c.V0 = 0x80040000;
                c.V0 = r.ReadU32(c.V0 - 0x384C);
                c.RA = 0x801AED2C;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                r.WriteU32(c.S1, 0);
            }
            c.V0 = 0x80040000;
            c.V0 = r.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x67C;
            c.RA = 0x801AED44;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Same split as step 1, with A1 0 for the first table and 2 for the second. The
            // entry's first word is read before the call and later given to RNO1_BottomCornerText.
            c.A0 = c.S2 & 0xFFFF;
            c.V0 = (uint)(c.A0 < 169 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = c.A0 << 1;
            } else {
                c.V0 = c.A0 << 1;
                c.A1 = 0;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V1 = 0x80040000;
                c.V1 = r.ReadU32(c.V1 - 0x37D0);
                c.V0 = c.V0 << 2;
                goto L12;
            }
            c.S2 = c.S2 - 169;
            c.A0 = c.S2 & 0xFFFF;
            c.A1 = 2;
            c.V1 = 0x80040000;
            c.V1 = r.ReadU32(c.V1 - 0x37CC);
            c.V0 = c.A0 << 5;
            L12: 
            c.V0 = c.V0 + c.V1;
            c.V1 = 0x80040000;
            c.V1 = r.ReadU32(c.V1 - 0x37B4);
            c.S1 = r.ReadU32(c.V0);
            c.RA = 0x801AEDA4;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
            c.A0 = c.S1;
            c.A1 = 1;
            c.RA = 0x801AEDB0;
            RNO1_BottomCornerText(c,m);
            L13: 
            c.A0 = c.S0;
            c.RA = 0x801AEDB8;
            DestroyEntity_rno1(c,m);
        }
        L14: 
        c.V0 = r.ReadU16(c.S0 + 0x2C);
        // The tail runs from step 2 on, including the call that moves step 1 to 2. The count at
        // 0x7C starts at 128, stops at zero, and its bit 1 sets the quad brightness.
        c.V0 = (uint)(c.V0 < 0x2 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = r.ReadU16(c.S0 + 0x7C);
            if (c.V0 != 0) {
                c.V0 = r.ReadU16(c.S0 + 0x7C);
                c.V0 = c.V0 - 0x1;
                r.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
            }
            c.A1 = r.ReadU16(c.S0 + 0x7C);
            c.A0 = c.S0;
            c.RA = 0x801AEDF8;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AE794);
        }
        L15: 
        c.RA = r.ReadU32(c.SP + 0x58);
        c.S5 = r.ReadU32(c.SP + 0x54);
        c.S4 = r.ReadU32(c.SP + 0x50);
        c.S3 = r.ReadU32(c.SP + 0x4C);
        c.S2 = r.ReadU32(c.SP + 0x48);
        c.S1 = r.ReadU32(c.SP + 0x44);
        c.S0 = r.ReadU32(c.SP + 0x40);
        c.SP = c.SP + 0x60;
        return;
    }
#endif
}
