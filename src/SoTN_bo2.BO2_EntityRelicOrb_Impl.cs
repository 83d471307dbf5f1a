/*
 * Runs one frame of a step-driven entity whose record arrives in A0. The step halfword at +44
 * picks a handler from an address table in memory, and each handler writes its progress back into
 * the record so the next call resumes there. The handlers get a linked chain of 52-byte primitives
 * from an allocator and keep its index at +100. They clear a staging buffer, render text into it
 * with BO2_BlitChar and upload it with LoadTPage. They then move the chain's corners and byte
 * groups over fixed frame counts, and finally pass the record to the routine at 0x801AAA88. The
 * handlers that address the record through S1 end in a shared tail that spawns and ages sparkle
 * quads from the same chain on every call.
 */
using System.Runtime.CompilerServices;

namespace Recompiled {
public static partial class SoTN_bo2 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO2_EntityRelicOrb_Impl(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m) {
        // Every read and write below goes through PSMemory, so the cast throws
        // InvalidCastException if any other IMemory implementation is passed.
        ZalriVel.Runtime.Memory.PSMemory mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Opens an 80-byte frame. Offsets 48–72 hold the saved S0–S5 and RA. Offsets 32–38 hold a
        // four-halfword rectangle for ClearImage, 40 holds the text cursor shared with
        // BO2_BlitChar, and 16–24 carry the extra LoadTPage arguments.
        c.SP = c.SP - 80;
        mem.WriteU32(c.SP + 52, c.S1);
        // S1 keeps the entity record for the first group of handlers, and every +N offset there is
        // relative to it.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 72, c.RA);
        mem.WriteU32(c.SP + 68, c.S5);
        mem.WriteU32(c.SP + 64, c.S4);
        mem.WriteU32(c.SP + 60, c.S3);
        mem.WriteU32(c.SP + 56, c.S2);
        mem.WriteU32(c.SP + 48, c.S0);
        // The low 15 bits of the halfword at +48 become S4. S4 indexes the per-item byte table at
        // 0x80097964 and the 16-byte descriptor table, and the top bit is dropped.
        c.V0 = mem.ReadU16(c.S1 + 48);
        c.V1 = mem.ReadU16(c.S1 + 44);
        // Step 0 goes straight to dispatch. For steps 1–4, a nonzero byte at +72 rewrites the step
        // to 5, which skips the remaining opening steps. Steps 5 and above are not redirected.
        if (c.V1 == 0) {
            c.S4 = c.V0 & 0x7FFF;
        } else {
            c.S4 = c.V0 & 0x7FFF;
            c.V0 = (c.V1 < 5) ? 1u : 0u;
            if (c.V0 == 0) {
                c.V0 = (c.V1 < 10) ? 1u : 0u;
                goto label_checkState;
            }
            c.V0 = (c.V1 < 10) ? 1u : 0u;
            // Reads the byte that decides whether a step below 5 is forced forward.
            c.V0 = mem.ReadU8(c.S1 + 72);
            if (c.V0 == 0) {
                c.V0 = 5;
            } else {
                c.V0 = 5;
                mem.WriteU16(c.S1 + 44, (ushort)c.V0);
                c.V1 = mem.ReadU16(c.S1 + 44);
            }
        }
        // Only steps 0–9 have table entries. A step of 10 or more runs only the shared sparkle
        // tail at label_0x801AE018.
        c.V0 = (c.V1 < 10) ? 1u : 0u;
        label_checkState:
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
            goto label_0x801AE018;
        }
        // Each table entry is a 4-byte address, so step 3 reads the word at 0x801A2108 + 12.
        c.V0 = c.V1 << 2;
        c.At = 0x801A0000;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 0x2108);
        // The loaded address is matched against the handler labels. Any other value is called
        // through the dispatcher, and this method then returns without running the shared tail.
        switch (c.V0) {
            case 0x801AD7D8: goto label_0x801AD7D8;
            case 0x801AD9A8: goto label_0x801AD9A8;
            case 0x801ADA08: goto label_0x801ADA08;
            case 0x801ADBC8: goto label_0x801ADBC8;
            case 0x801ADC90: goto label_0x801ADC90;
            case 0x801ADD40: goto label_0x801ADD40;
            case 0x801ADEB8: goto label_0x801ADEB8;
            case 0x801AE018: goto label_0x801AE018;
            case 0x801AE388: goto label_0x801AE388;
            case 0x801AE46C: goto label_0x801AE46C;
            case 0x801AE648: goto label_0x801AE648;
            case 0x801AE720: goto label_0x801AE720;
            case 0x801AE824: goto label_0x801AE824;
            default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0); return;
        }
        // Handler that claims resources. If bit 0 of the item's byte at 0x80097964 + S4 is set,
        // the entity removes itself at once instead of initialising.
        label_0x801AD7D8:
        c.V0 = c.S4 & 0xFFFF;
        c.At = 0x80090000;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU8(c.At + 0x7964);
        c.V0 = c.V0 & 1;
        if (c.V0 != 0) {
            goto label_destroy;
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x4C4;
        c.S0 = 0;
        c.RA = 0x801AD808;
        // BO2_InitializeEntity receives the fixed address in A0, while the record itself stays in
        // S1.
        BO2_InitializeEntity(c, m);
        // S5 points at an array of halfword slots in which a zero marks a free slot. The scan
        // covers indices 0 to 30.
        c.S5 = 0x801B0000;
        c.S5 = c.S5 + 0x68F4;
        // The shift pair sign-extends S0 and doubles it into a byte offset, so index 5 reads the
        // halfword at S5 + 10.
        c.V0 = (uint)((int)c.S0 << 16);
        for (;;) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 = c.V0 + c.S5;
            c.V0 = mem.ReadU16(c.V0);
            if (c.V0 == 0) {
                c.V0 = c.S0 + 1;
                goto label_slotFound;
            }
            c.V0 = c.S0 + 1;
            c.S0 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // Scanning stops after index 30. If no slot is free, S0 ends at 31 and the range check
            // below fails.
            c.V0 = (int)c.V0 < 31 ? 1u : 0u;
            if (c.V0 == 0) {
                break;
            }
            c.V0 = c.S0 << 16;
        }
        c.V0 = c.S0 << 16;
        label_slotFound:
        c.V0 = c.S0 << 16;
        c.S3 = (uint)((int)c.V0 >> 16);
        // When no slot is free, or when the allocator returns -1, the step is written back as 0,
        // so the whole claim runs again on the next call.
        c.V0 = ((int)c.S3 < 31) ? 1u : 0u;
        if (c.V0 == 0) {
            c.A0 = 4;
        } else {
            c.A0 = 4;
            c.V0 = 0x80040000;
            // Calls the function pointer stored at 0x8003C7B8 with A0 = 4 and A1 = 7. Its result,
            // truncated to a signed 16-bit value, is the index of the first primitive of a linked
            // chain.
            c.V0 = mem.ReadU32(c.V0 - 0x3848);
            c.A1 = 7;
            c.RA = 0x801AD86C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.S2 != c.V0) {
                c.V1 = 0x800000;
                goto label_primAllocated;
            }
            c.V1 = 0x800000;
        }
        mem.WriteU16(c.S1 + 44, (ushort)0);
        goto label_return;
        label_primAllocated:
        c.V0 = mem.ReadU32(c.S1 + 52);
        // Stores the chain index at +100 and the slot index at +140, and sets bit 0x800000 in the
        // flag word at +52. It then writes 0x10 into the slot so later scans see it as taken.
        mem.WriteU32(c.S1 + 100, c.S2);
        mem.WriteU16(c.S1 + 140, (ushort)c.S0);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S1 + 52, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S5;
        c.V1 = 0x10;
        mem.WriteU16(c.V0, (ushort)c.V1);
        c.V1 = 0x80040000;
        // The word at 0x8003C850 points to 16-byte descriptors. Entry S4 supplies the halfwords at
        // +8 and +10, which are passed with the slot index to the function pointer stored at
        // 0x8003C82C.
        c.V1 = mem.ReadU32(c.V1 - 0x37B0);
        c.V0 = c.S4 << 4;
        c.V0 = c.V0 + c.V1;
        c.A0 = mem.ReadU16(c.V0 + 8);
        c.A1 = mem.ReadU16(c.V0 + 0xA);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x37D4);
        c.A2 = c.S3;
        c.RA = 0x801AD8D8;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // The primitive address is index × 52 + 0x80086FEC: (i×2 + i) × 4 = 12i, plus i gives 13i,
        // × 4 gives 52i. Index 2 gives 0x80087054.
        c.V0 = c.S2 << 1;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A2 = c.V0 + c.V1;
        if (c.A2 == 0) {
            c.A3 = 0;
        } else {
            c.A3 = 0;
            // The slot index picks a 16-pixel cell in an eight-column grid, and +14 becomes 0x1D0
            // + slot. For slot 10, bits 0–2 give column 2, so the bytes at +12/+36 are 0x21 and at
            // +24/+48 are 0x2F. Bits 3–4 give row 1, so +13/+25 are 0x91 and +37/+49 are 0x9F.
            c.T3 = 8;
            c.T2 = 0x1A;
            c.T1 = c.S0 + 0x1D0;
            c.V1 = c.S0;
            c.V0 = c.V1 & 7;
            c.V0 = c.V0 << 4;
            c.T0 = c.V0 | 1;
            c.A1 = c.V0 | 0xF;
            c.V1 = c.V1 & 0x18;
            c.V1 = c.V1 << 1;
            c.A0 = c.V1 | 0x81;
            c.V1 = c.V1 | 0x8F;
            for (;;) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Only the first primitive of the chain gets the slot's cell and 6 at +50. Every
                // later one gets 8 at +50, the value the sparkle code treats as idle. Every
                // primitive gets 0x7E at +38.
                if (c.A3 == 0) {
                    c.V0 = 6;
                } else {
                    c.V0 = 6;
                    mem.WriteU16(c.A2 + 50, (ushort)c.T3);
                    goto label_primNext;
                }
                mem.WriteU16(c.A2 + 26, (ushort)c.T2);
                mem.WriteU16(c.A2 + 14, (ushort)c.T1);
                mem.WriteU8(c.A2 + 36, (byte)c.T0);
                mem.WriteU8(c.A2 + 12, (byte)c.T0);
                mem.WriteU8(c.A2 + 48, (byte)c.A1);
                mem.WriteU8(c.A2 + 24, (byte)c.A1);
                mem.WriteU8(c.A2 + 25, (byte)c.A0);
                mem.WriteU8(c.A2 + 13, (byte)c.A0);
                mem.WriteU8(c.A2 + 49, (byte)c.V1);
                mem.WriteU8(c.A2 + 37, (byte)c.V1);
                mem.WriteU16(c.A2 + 50, (ushort)c.V0);
                label_primNext:
                c.V0 = 0x7E;
                mem.WriteU16(c.A2 + 38, (ushort)c.V0);
                // Offset 0 of each primitive holds the next pointer, and a zero pointer ends the
                // chain.
                c.A2 = mem.ReadU32(c.A2);
                if (c.A2 == 0) {
                    break;
                }
                c.A3 = c.A3 + 1;
            }
            c.A3 = c.A3 + 1;
        }
        // Sets the starting motion state: 0x8000 at +4, 0x4000 at +12, a 0x40-frame counter at
        // +144, and a rate of −0x200 per frame at +148.
        c.V0 = 0xFFFF8000;
        mem.WriteU16(c.S1 + 4, (ushort)c.V0);
        c.V0 = 0x4000;
        mem.WriteU32(c.S1 + 12, c.V0);
        c.V0 = 0x40;
        mem.WriteU16(c.S1 + 144, (ushort)c.V0);
        c.V0 = 0xFFFFFE00;
        mem.WriteU32(c.S1 + 148, c.V0);
        goto label_0x801AE018;
        // Handler that bobs the entity by adding the rate at +148 to the word at +12 on each call.
        // When the counter at +144 reaches zero it is reloaded with 0x40 and the rate is negated.
        // The word therefore falls by 0x40 × 0x200 = 0x8000 and then climbs back by the same
        // amount.
        label_0x801AD9A8:
        c.V0 = mem.ReadU32(c.S1 + 12);
        c.V1 = mem.ReadU16(c.S1 + 144);
        c.A0 = mem.ReadU32(c.S1 + 148);
        c.V1 = c.V1 - 1;
        c.V0 = c.V0 + c.A0;
        mem.WriteU16(c.S1 + 144, (ushort)c.V1);
        c.V1 = c.V1 & 0xFFFF;
        if (c.V1 != 0) {
            mem.WriteU32(c.S1 + 12, c.V0);
        } else {
            mem.WriteU32(c.S1 + 12, c.V0);
            c.V0 = mem.ReadU32(c.S1 + 148);
            c.V1 = 0x40;
            mem.WriteU16(c.S1 + 144, (ushort)c.V1);
            c.V0 = 0 - c.V0;
            mem.WriteU32(c.S1 + 148, c.V0);
        }
        // After func_801AAE3C runs, the slot indexed by +140 is written with 0x10 again on every
        // call of this handler.
        c.RA = 0x801AD9E8;
        func_801AAE3C(c, m);
        // The slot index is read as a signed halfword and doubled into a byte offset into the slot
        // array at 0x801B68F4.
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 140);
        c.V1 = 0x10;
        c.V0 = c.V0 << 1;
        c.At = 0x801B0000;
        c.At = c.At + c.V0;
        mem.WriteU16(c.At + 0x68F4, (ushort)c.V1);
        goto label_0x801AE018;
        // Handler that prepares the text area. It first calls the function pointer at 0x8003C848
        // with the item index and 0x2000.
        label_0x801ADA08:
        c.S0 = c.S4 & 0xFFFF;
        c.A0 = c.S0;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x37B8);
        c.A1 = 0x2000;
        c.RA = 0x801ADA24;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = (c.S0 < 22) ? 1u : 0u;
        if (c.V0 != 0) {
            c.A0 = c.SP + 32;
        } else {
            c.A0 = c.SP + 32;
            c.V0 = (c.S0 < 20) ? 1u : 0u;
            if (c.V0 == 0) {
                c.A1 = 0;
                goto label_clearImage;
            }
            c.A1 = 0;
            c.At = 0x80090000;
            c.At = c.At + c.S0;
            c.V0 = mem.ReadU8(c.At + 0x7964);
            c.V0 = c.V0 ^ 2;
            c.At = 0x80090000;
            c.At = c.At + c.S0;
            mem.WriteU8(c.At + 0x7964, (byte)c.V0);
        }
        c.A1 = 0;
        label_clearImage:
        c.A2 = 0;
        c.A3 = 0;
        // Sets bit 0x10000 in the flags at +52. It then builds a RECT at SP+32 in x, y, w, h
        // order, (0, 0x100, 0x40, 0x10), and ClearImage fills it with colour 0, 0, 0.
        c.V0 = mem.ReadU32(c.S1 + 52);
        c.V1 = 0x10000;
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S1 + 52, c.V0);
        c.V0 = 0x100;
        mem.WriteU16(c.SP + 34, (ushort)c.V0);
        c.V0 = 0x40;
        mem.WriteU16(c.SP + 36, (ushort)c.V0);
        c.V0 = 0x10;
        mem.WriteU16(c.SP + 32, (ushort)0);
        mem.WriteU16(c.SP + 38, (ushort)c.V0);
        c.RA = 0x801ADA98;
        SoTN_main.ClearImage(c, m);
        // Sets up the first three primitives, with A3 counting them. A0 = 0x80 and A1 = 0xA7 are
        // the single point where all four corners of primitives 1 and 2 start, and T0 = 0x10 sizes
        // primitive 0.
        c.A3 = 0;
        c.T0 = 0x10;
        c.A0 = 0x80;
        c.V1 = mem.ReadU32(c.S1 + 100);
        c.A1 = 0xA7;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A2 = c.V0 + c.V1;
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // Primitive 0 gets 6 at +7, y 0xA0, x and width 0x10, 0x1A1 at +14, 0x1FE at +38 and
            // the idle value 8 at +50. Primitives 1 and 2 get 3 at +7, 0x1FD at +38 and 0x11 at
            // +50.
            if (c.A3 != 0) {
                c.V0 = 3;
            } else {
                c.V0 = 3;
                c.V0 = 6;
                mem.WriteU8(c.A2 + 7, (byte)c.V0);
                c.V0 = 0xA0;
                mem.WriteU16(c.A2 + 10, (ushort)c.V0);
                c.V0 = 0xF0;
                mem.WriteU8(c.A2 + 24, (byte)c.V0);
                c.V0 = 0x1A1;
                mem.WriteU16(c.A2 + 14, (ushort)c.V0);
                c.V0 = 0x1FE;
                mem.WriteU16(c.A2 + 38, (ushort)c.V0);
                c.V0 = 8;
                mem.WriteU16(c.A2 + 26, (ushort)c.T0);
                mem.WriteU16(c.A2 + 8, (ushort)c.T0);
                mem.WriteU8(c.A2 + 12, (byte)0);
                mem.WriteU8(c.A2 + 13, (byte)0);
                mem.WriteU8(c.A2 + 25, (byte)c.T0);
                goto label_primDrawMode;
            }
            mem.WriteU8(c.A2 + 7, (byte)c.V0);
            c.V0 = 1;
            mem.WriteU16(c.A2 + 44, (ushort)c.A0);
            mem.WriteU16(c.A2 + 32, (ushort)c.A0);
            mem.WriteU16(c.A2 + 20, (ushort)c.A0);
            mem.WriteU16(c.A2 + 8, (ushort)c.A0);
            mem.WriteU16(c.A2 + 46, (ushort)c.A1);
            mem.WriteU16(c.A2 + 34, (ushort)c.A1);
            mem.WriteU16(c.A2 + 22, (ushort)c.A1);
            mem.WriteU16(c.A2 + 10, (ushort)c.A1);
            mem.WriteU8(c.A2 + 40, (byte)0);
            mem.WriteU8(c.A2 + 28, (byte)0);
            mem.WriteU8(c.A2 + 16, (byte)0);
            mem.WriteU8(c.A2 + 4, (byte)0);
            mem.WriteU8(c.A2 + 41, (byte)0);
            mem.WriteU8(c.A2 + 29, (byte)0);
            mem.WriteU8(c.A2 + 17, (byte)0);
            mem.WriteU8(c.A2 + 5, (byte)0);
            mem.WriteU8(c.A2 + 42, (byte)0);
            mem.WriteU8(c.A2 + 30, (byte)0);
            mem.WriteU8(c.A2 + 18, (byte)0);
            // Primitive 1 gets 0x80 in the bytes at +6, +18, +30 and +42, and primitive 2 gets it
            // at +5, +17, +29 and +41. All other bytes in these groups start at 0, and the next
            // handlers lower the 0x80 bytes by 0x10 per frame.
            if (c.A3 != c.V0) {
                mem.WriteU8(c.A2 + 6, (byte)0);
            } else {
                mem.WriteU8(c.A2 + 6, (byte)0);
                mem.WriteU8(c.A2 + 42, (byte)c.A0);
                mem.WriteU8(c.A2 + 30, (byte)c.A0);
                mem.WriteU8(c.A2 + 18, (byte)c.A0);
                mem.WriteU8(c.A2 + 6, (byte)c.A0);
                goto label_primColorsSet;
            }
            mem.WriteU8(c.A2 + 41, (byte)c.A0);
            mem.WriteU8(c.A2 + 29, (byte)c.A0);
            mem.WriteU8(c.A2 + 17, (byte)c.A0);
            mem.WriteU8(c.A2 + 5, (byte)c.A0);
            label_primColorsSet:
            c.V0 = 0x1FD;
            mem.WriteU16(c.A2 + 38, (ushort)c.V0);
            c.V0 = 0x11;
            label_primDrawMode:
            mem.WriteU16(c.A2 + 50, (ushort)c.V0);
            c.A2 = mem.ReadU32(c.A2);
            c.A3 = c.A3 + 1;
            c.V0 = ((int)c.A3 < 3) ? 1u : 0u;
        } while (c.V0 != 0);
        // Advances the step once all three primitives are set.
        c.V0 = mem.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        goto label_storeStep;
        // Handler that renders text into the staging buffer at 0x8007EFE4. It first zeroes 0xC00
        // bytes, with A3 counting from 0xBFF down to −1 and one byte cleared per pass.
        label_0x801ADBC8:
        c.S0 = 0;
        c.S3 = 0x80080000;
        c.S3 = c.S3 - 0x101C;
        c.V0 = c.S3;
        c.A0 = 0x80180000;
        // A0 starts at the string pointer stored at 0x801815B8, and the cursor halfword at SP+40
        // starts at 0.
        c.A0 = mem.ReadU32(c.A0 + 0x15B8);
        c.A3 = 0xBFF;
        mem.WriteU16(c.SP + 40, (ushort)0);
        for (;;) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            mem.WriteU8(c.V0, (byte)0);
            c.A3 = c.A3 - 1;
            if ((int)c.A3 < 0) {
                break;
            }
            c.V0 = c.V0 + 1;
        }
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.SP + 40, (ushort)0);
        // S2 is the byte offset of this item's 16-byte descriptor, whose first word points to the
        // second string.
        c.S2 = c.S4 << 4;
        // Each nonzero byte goes to BO2_BlitChar together with the cursor, the buffer and a pitch
        // of 0xC0, and the returned V0 becomes the next read position. On the first zero byte S0
        // becomes 1 and reading continues at the descriptor's string. The second zero byte ends
        // the text.
        for (;;) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A0);
            if (c.V0 != 0) {
                c.A1 = c.SP + 40;
            } else {
                c.A1 = c.SP + 40;
                if (c.S0 != 0) {
                    c.S0 = 1;
                    break;
                }
                c.S0 = 1;
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x37B0);
                c.V0 = c.S2 + c.V0;
                c.A0 = mem.ReadU32(c.V0);
                continue;
            }
            // A pitch of 0xC0 bytes holds a 0x180-pixel row at two pixels per byte, and 0xC0 ×
            // 0x10 rows = 0xC00, the size just cleared.
            c.A2 = c.S3;
            c.A3 = 0xC0;
            c.RA = 0x801ADC40;
            BO2_BlitChar(c, m);
            c.A0 = c.V0;
        }
        // Uploads the buffer with LoadTPage, with A1–A3 set to 0 and the stack slots SP+16, +20
        // and +24 carrying 0x100, 0x180 and 0x10.
        c.A0 = c.S3;
        c.A1 = 0;
        c.A2 = 0;
        c.A3 = 0;
        c.V0 = 0x100;
        mem.WriteU32(c.SP + 16, c.V0);
        c.V0 = 0x180;
        mem.WriteU32(c.SP + 20, c.V0);
        c.V0 = 0x10;
        mem.WriteU32(c.SP + 24, c.V0);
        c.RA = 0x801ADC74;
        SoTN_main.LoadTPage(c, m);
        // Resets the frame timer at +124, keeps the final cursor from SP+40 at +126 as the text
        // width, and advances the step.
        c.V0 = mem.ReadU16(c.S1 + 44);
        mem.WriteU16(c.S1 + 124, (ushort)0);
        c.V1 = mem.ReadU16(c.SP + 40);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 126, (ushort)c.V1);
        mem.WriteU16(c.S1 + 44, (ushort)c.V0);
        goto label_0x801AE018;
        // Handler that stretches the two primitives after the first. The word loaded at the chain
        // address is the first primitive's next pointer. Each call moves their corners outward by
        // 3 horizontally and by 2 or 4 vertically, and after 8 calls the step advances.
        label_0x801ADC90:
        c.V1 = mem.ReadU32(c.S1 + 100);
        c.A3 = 0;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000;
        c.At = c.At + c.V0;
        c.A2 = mem.ReadU32(c.At + 0x6FEC);
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            if (c.A3 == 0) {
                c.A0 = mem.ReadU16(c.A2 + 22);
                c.A1 = mem.ReadU16(c.A2 + 46);
                c.V0 = mem.ReadU16(c.A2 + 32);
                c.V1 = mem.ReadU16(c.A2 + 44);
                c.A0 = c.A0 - 4;
                c.A1 = c.A1 + 2;
                c.V0 = c.V0 - 3;
                c.V1 = c.V1 + 3;
                mem.WriteU16(c.A2 + 32, (ushort)c.V0);
                mem.WriteU16(c.A2 + 44, (ushort)c.V1);
            } else {
                c.A0 = mem.ReadU16(c.A2 + 22);
                c.A1 = mem.ReadU16(c.A2 + 46);
                c.V0 = mem.ReadU16(c.A2 + 8);
                c.V1 = mem.ReadU16(c.A2 + 20);
                c.A0 = c.A0 - 2;
                c.A1 = c.A1 + 4;
                c.V0 = c.V0 - 3;
                c.V1 = c.V1 + 3;
                mem.WriteU16(c.A2 + 8, (ushort)c.V0);
                mem.WriteU16(c.A2 + 20, (ushort)c.V1);
            }
            // Both branches share these writes: +10 copies +22 and +34 copies +46, so each
            // vertical pair moves together.
            mem.WriteU16(c.A2 + 22, (ushort)c.A0);
            mem.WriteU16(c.A2 + 10, (ushort)c.A0);
            mem.WriteU16(c.A2 + 46, (ushort)c.A1);
            mem.WriteU16(c.A2 + 34, (ushort)c.A1);
            c.A2 = mem.ReadU32(c.A2);
            c.A3 = c.A3 + 1;
            c.V0 = ((int)c.A3 < 2) ? 1u : 0u;
        } while (c.V0 != 0);
        goto label_advanceTimer;
        // Handler that reshapes the same primitives over 8 frames with the timer t at +124. T1 =
        // 0x80 − 12(t+1) and T0 = 0x80 + 12(t+1) spread one pair of corners, and A0 = 120t / 7
        // moves the other pair. At t = 7, A0 = 120, so those corners reach 0x68 + 120 = 0xE0 and
        // 0x98 − 120 = 0x20.
        label_0x801ADD40:
        c.A3 = 0;
        c.A2 = 0x92490000;
        c.A1 = mem.ReadU16(c.S1 + 124);
        c.A2 = c.A2 | 0x2493;
        c.V0 = c.A1 + 1;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.A0 = c.A1 << 4;
        c.A0 = c.A0 - c.A1;
        c.A0 = c.A0 << 3;
        {
            // A signed multiply by 0x92492493, then (HI + x) >> 2 minus the sign bit, gives x / 7
            // rounded toward zero. For t = 3, x = 360 gives 51.
            long mul_result = (long)((int)c.A0) * (long)((int)c.A2);
            c.LO = (uint)(mul_result);
            c.HI = (uint)(mul_result >> 32);
        }
        c.V0 = 0x80;
        c.T1 = c.V0 - c.V1;
        c.T0 = c.V1 + 0x80;
        c.V1 = mem.ReadU32(c.S1 + 100);
        c.A1 = c.A1 << 1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000;
        c.At = c.At + c.V0;
        // A2 is again the primitive after the first, and the loop runs over three primitives from
        // there.
        c.A2 = mem.ReadU32(c.At + 0x6FEC);
        c.V0 = c.HI;
        c.V0 = c.V0 + c.A0;
        c.V0 = (uint)((int)c.V0 >> 2);
        c.A0 = (uint)((int)c.A0 >> 31);
        c.A0 = c.V0 - c.A0;
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // The first primitive takes its vertical coordinates from the halfword tables at
            // 0x801815CC and 0x801815BC, and the others from 0x801815DC and 0x801815EC. All are
            // indexed by 2t and offset by 0xA7. The 0x80 byte group loses 0x10 per frame and
            // reaches 0 after 8 frames.
            if (c.A3 != 0) {
                c.V0 = c.A0 + 0x68;
            } else {
                c.V0 = c.A0 + 0x68;
                mem.WriteU16(c.A2 + 32, (ushort)c.V0);
                c.V0 = 0x98;
                c.V0 = c.V0 - c.A0;
                mem.WriteU16(c.A2 + 20, (ushort)c.T1);
                mem.WriteU16(c.A2 + 8, (ushort)c.T0);
                mem.WriteU16(c.A2 + 44, (ushort)c.V0);
                c.At = 0x80180000;
                c.At = c.At + c.A1;
                c.V0 = mem.ReadU16(c.At + 0x15CC);
                c.V0 = c.V0 + 0xA7;
                mem.WriteU16(c.A2 + 22, (ushort)c.V0);
                mem.WriteU16(c.A2 + 10, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.A2 + 42);
                c.At = 0x80180000;
                c.At = c.At + c.A1;
                c.V1 = mem.ReadU16(c.At + 0x15BC);
                c.V0 = c.V0 - 0x10;
                c.V1 = c.V1 + 0xA7;
                mem.WriteU8(c.A2 + 42, (byte)c.V0);
                mem.WriteU8(c.A2 + 30, (byte)c.V0);
                goto label_primUvSet;
            }
            mem.WriteU16(c.A2 + 8, (ushort)c.V0);
            c.V0 = 0x98;
            c.V0 = c.V0 - c.A0;
            mem.WriteU16(c.A2 + 20, (ushort)c.V0);
            mem.WriteU16(c.A2 + 44, (ushort)c.T1);
            mem.WriteU16(c.A2 + 32, (ushort)c.T0);
            c.At = 0x80180000;
            c.At = c.At + c.A1;
            c.V0 = mem.ReadU16(c.At + 0x15DC);
            c.V0 = c.V0 + 0xA7;
            mem.WriteU16(c.A2 + 22, (ushort)c.V0);
            mem.WriteU16(c.A2 + 10, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.A2 + 17);
            c.At = 0x80180000;
            c.At = c.At + c.A1;
            c.V1 = mem.ReadU16(c.At + 0x15EC);
            c.V0 = c.V0 - 0x10;
            c.V1 = c.V1 + 0xA7;
            mem.WriteU8(c.A2 + 17, (byte)c.V0);
            mem.WriteU8(c.A2 + 5, (byte)c.V0);
            label_primUvSet:
            mem.WriteU16(c.A2 + 46, (ushort)c.V1);
            mem.WriteU16(c.A2 + 34, (ushort)c.V1);
            c.A2 = mem.ReadU32(c.A2);
            c.A3 = c.A3 + 1;
            c.V0 = ((int)c.A3 < 3) ? 1u : 0u;
        } while (c.V0 != 0);
        // Shared 8-frame timer: increments +124, and when it reaches 8 it resets the timer to 0
        // and advances the step.
        label_advanceTimer:
        c.V0 = mem.ReadU16(c.S1 + 124);
        c.V1 = 8;
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.V0 = c.V0 & 0xFFFF;
        if (c.V0 != c.V1) {
            goto label_0x801AE018;
        }
        c.V0 = mem.ReadU16(c.S1 + 44);
        mem.WriteU16(c.S1 + 124, (ushort)0);
        c.V0 = c.V0 + 1;
        label_storeStep:
        mem.WriteU16(c.S1 + 44, (ushort)c.V0);
        goto label_0x801AE018;
        // Handler that holds the result on screen. It clears +50 of the first primitive and sets
        // its +8 to 0x80 minus the text width at +126. The counter at +124, reset to 0 by the
        // previous step, reaches 97 on the 97th call, which then falls through to removal.
        label_0x801ADEB8:
        c.V1 = mem.ReadU32(c.S1 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A2 = c.V0 + c.V1;
        c.V1 = mem.ReadU16(c.S1 + 126);
        c.V0 = 0x80;
        mem.WriteU16(c.A2 + 50, (ushort)0);
        c.V0 = c.V0 - c.V1;
        mem.WriteU16(c.A2 + 8, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 124);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 124, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 124);
        c.V0 = (c.V0 < 97) ? 1u : 0u;
        if (c.V0 != 0) {
            goto label_0x801AE018;
        }
        // Passes the record in A0 to the routine at 0x801AAA88 and returns without running the
        // sparkle tail.
        label_destroy:
        c.A0 = c.S1;
        c.RA = 0x801ADF20;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AAA88);
        goto label_return;
        // Turns the idle primitive in A2 into a sparkle, a 12-unit square around the entity
        // position (+2, +6). An offset from the halfword tables at 0x801815FC and 0x8018160C is
        // added, chosen by the low three bits of +130. For x = 0x80 and a table offset of 4 the
        // square spans 0x7E to 0x8A.
        label_sparkle:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = 0x1A;
        mem.WriteU16(c.A2 + 26, (ushort)c.V0);
        c.V0 = 0x1B1;
        mem.WriteU16(c.A2 + 14, (ushort)c.V0);
        c.V0 = 0x10;
        mem.WriteU8(c.A2 + 48, (byte)c.V0);
        mem.WriteU8(c.A2 + 24, (byte)c.V0);
        c.V0 = 0x50;
        mem.WriteU8(c.A2 + 25, (byte)c.V0);
        mem.WriteU8(c.A2 + 13, (byte)c.V0);
        c.V0 = 0x60;
        mem.WriteU8(c.A2 + 36, (byte)0);
        mem.WriteU8(c.A2 + 12, (byte)0);
        mem.WriteU8(c.A2 + 49, (byte)c.V0);
        mem.WriteU8(c.A2 + 37, (byte)c.V0);
        c.V1 = mem.ReadU16(c.S1 + 130);
        c.S0 = mem.ReadU16(c.S1 + 2);
        c.V1 = c.V1 & 7;
        c.V1 = c.V1 << 1;
        c.At = 0x80180000;
        c.At = c.At + c.V1;
        c.V0 = mem.ReadU16(c.At + 0x15FC);
        c.V0 = c.S0 + c.V0;
        c.A0 = c.V0 - 6;
        c.V0 = c.V0 + 6;
        mem.WriteU16(c.A2 + 32, (ushort)c.A0);
        mem.WriteU16(c.A2 + 8, (ushort)c.A0);
        mem.WriteU16(c.A2 + 44, (ushort)c.V0);
        mem.WriteU16(c.A2 + 20, (ushort)c.V0);
        c.S0 = mem.ReadU16(c.S1 + 6);
        c.At = 0x80180000;
        c.At = c.At + c.V1;
        c.V1 = mem.ReadU16(c.At + 0x160C);
        // Every byte of the three groups starts at 0x80. The age byte at +19 starts at 0, and +50
        // becomes 0x37, so the idle search no longer picks this primitive.
        c.V0 = 0x80;
        mem.WriteU8(c.A2 + 40, (byte)c.V0);
        mem.WriteU8(c.A2 + 28, (byte)c.V0);
        mem.WriteU8(c.A2 + 16, (byte)c.V0);
        mem.WriteU8(c.A2 + 4, (byte)c.V0);
        mem.WriteU8(c.A2 + 41, (byte)c.V0);
        mem.WriteU8(c.A2 + 29, (byte)c.V0);
        mem.WriteU8(c.A2 + 17, (byte)c.V0);
        mem.WriteU8(c.A2 + 5, (byte)c.V0);
        mem.WriteU8(c.A2 + 42, (byte)c.V0);
        mem.WriteU8(c.A2 + 30, (byte)c.V0);
        c.V1 = c.S0 + c.V1;
        c.A0 = c.V1 - 6;
        c.V1 = c.V1 + 6;
        mem.WriteU16(c.A2 + 22, (ushort)c.A0);
        mem.WriteU16(c.A2 + 10, (ushort)c.A0);
        mem.WriteU16(c.A2 + 46, (ushort)c.V1);
        mem.WriteU16(c.A2 + 34, (ushort)c.V1);
        mem.WriteU8(c.A2 + 18, (byte)c.V0);
        mem.WriteU8(c.A2 + 6, (byte)c.V0);
        c.V0 = 0x7F;
        mem.WriteU16(c.A2 + 38, (ushort)c.V0);
        c.V0 = 0x37;
        mem.WriteU8(c.A2 + 19, (byte)0);
        mem.WriteU16(c.A2 + 50, (ushort)c.V0);
        goto label_nextSparkle;
        // Shared tail. While the step is below 2, BO2_BlinkItem receives the record and the
        // halfword at 0x8003C998.
        label_0x801AE018:
        c.V0 = mem.ReadU16(c.S1 + 44);
        c.V0 = (c.V0 < 2) ? 1u : 0u;
        if (c.V0 == 0) {
            goto label_updateSparkles;
        }
        c.A1 = 0x80040000;
        c.A1 = mem.ReadU16(c.A1 - 0x3668);
        c.A0 = c.S1;
        c.RA = 0x801AE03C;
        BO2_BlinkItem(c, m);
        // Three next-pointer hops, with A3 going 2, 1, 0, skip the primitives the handlers own.
        // The sparkle pool starts at the fourth primitive.
        c.V0 = mem.ReadU32(c.S1 + 100);
        c.A3 = 2;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 = c.V0 + 0x6FEC;
        c.A2 = c.V1 + c.V0;
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A2 = mem.ReadU32(c.A2);
            c.A3 = c.A3 - 1;
        } while ((int)c.A3 >= 0);
        // The delay at +128 counts down each call. Only at 0 does the code search the next four
        // primitives for an idle one (+50 == 8). Found or not, the delay is then set to 4 and +130
        // advances, so a spawn is tried on every fifth call.
        c.V0 = mem.ReadU16(c.S1 + 128);
        if (c.V0 != 0) {
            c.A3 = 0;
            goto label_sparkleDelay;
        }
        c.A3 = 0;
        c.V1 = 8;
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.A2 + 50);
            if (c.V0 == c.V1) {
                c.A3 = c.A3 + 1;
                goto label_sparkle;
            }
            c.A3 = c.A3 + 1;
            c.A2 = mem.ReadU32(c.A2);
            c.V0 = ((int)c.A3 < 4) ? 1u : 0u;
        } while (c.V0 != 0);
        // Advancing +130 moves the next sparkle to the next of the eight table offsets.
        label_nextSparkle:
        c.V0 = mem.ReadU16(c.S1 + 130);
        c.V1 = 4;
        mem.WriteU16(c.S1 + 128, (ushort)c.V1);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 130, (ushort)c.V0);
        goto label_updateSparkles;
        // Counts the spawn delay down by one.
        label_sparkleDelay:
        c.V0 = mem.ReadU16(c.S1 + 128);
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S1 + 128, (ushort)c.V0);
        // Ages every active sparkle from the fourth primitive to the end of the chain.
        label_updateSparkles:
        c.V0 = mem.ReadU32(c.S1 + 100);
        c.A3 = 2;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 = c.V0 + 0x6FEC;
        c.A2 = c.V1 + c.V0;
        do {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A2 = mem.ReadU32(c.A2);
            c.A3 = c.A3 - 1;
        } while ((int)c.A3 >= 0);
        if (c.A2 == 0) {
            c.A3 = 8;
        } else {
            c.A3 = 8;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.A2 + 50);
                // Primitives with +50 == 8 are idle and skipped. When the age byte's low two bits
                // are nonzero, +22 and +46 drop by 1 and +10 and +34 take their old values.
                // Otherwise +46 and +34 drop by 2, +32 and +44 move one unit toward each other,
                // and +8 and +20 take their old values.
                if (c.V0 != c.A3) {
                    c.V0 = mem.ReadU8(c.A2 + 19);
                    c.V0 = c.V0 & 3;
                    if (c.V0 != 0) {
                        c.V1 = mem.ReadU16(c.A2 + 22);
                        c.A0 = mem.ReadU16(c.A2 + 46);
                        c.V0 = c.V1 - 1;
                        mem.WriteU16(c.A2 + 22, (ushort)c.V0);
                        c.V0 = c.A0 - 1;
                        mem.WriteU16(c.A2 + 10, (ushort)c.V1);
                        mem.WriteU16(c.A2 + 46, (ushort)c.V0);
                        mem.WriteU16(c.A2 + 34, (ushort)c.A0);
                    } else {
                        c.V0 = mem.ReadU16(c.A2 + 46);
                        c.V1 = mem.ReadU16(c.A2 + 32);
                        c.A0 = mem.ReadU16(c.A2 + 44);
                        c.V0 = c.V0 - 2;
                        mem.WriteU16(c.A2 + 46, (ushort)c.V0);
                        mem.WriteU16(c.A2 + 34, (ushort)c.V0);
                        c.V0 = c.V1 + 1;
                        mem.WriteU16(c.A2 + 32, (ushort)c.V0);
                        c.V0 = c.A0 - 1;
                        mem.WriteU16(c.A2 + 8, (ushort)c.V1);
                        mem.WriteU16(c.A2 + 44, (ushort)c.V0);
                        mem.WriteU16(c.A2 + 20, (ushort)c.A0);
                    }
                    // The three bytes at +40, +41 and +42 each fall by 6 and are copied to all
                    // four groups. From 0x80, after 17 calls they are 0x80 − 102 = 26. The age
                    // byte then reaches 17 and +50 is set back to 8, returning the primitive to
                    // the pool.
                    c.V1 = mem.ReadU8(c.A2 + 40);
                    c.A0 = mem.ReadU8(c.A2 + 41);
                    c.V0 = mem.ReadU8(c.A2 + 19);
                    c.V1 = c.V1 - 6;
                    c.V0 = c.V0 + 1;
                    mem.WriteU8(c.A2 + 19, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.A2 + 42);
                    c.A1 = mem.ReadU8(c.A2 + 19);
                    c.A0 = c.A0 - 6;
                    mem.WriteU8(c.A2 + 40, (byte)c.V1);
                    mem.WriteU8(c.A2 + 28, (byte)c.V1);
                    mem.WriteU8(c.A2 + 16, (byte)c.V1);
                    mem.WriteU8(c.A2 + 4, (byte)c.V1);
                    mem.WriteU8(c.A2 + 41, (byte)c.A0);
                    mem.WriteU8(c.A2 + 29, (byte)c.A0);
                    mem.WriteU8(c.A2 + 17, (byte)c.A0);
                    mem.WriteU8(c.A2 + 5, (byte)c.A0);
                    c.V0 = c.V0 - 6;
                    c.A1 = (c.A1 < 17) ? 1u : 0u;
                    mem.WriteU8(c.A2 + 42, (byte)c.V0);
                    mem.WriteU8(c.A2 + 30, (byte)c.V0);
                    mem.WriteU8(c.A2 + 18, (byte)c.V0);
                    if (c.A1 != 0) {
                        mem.WriteU8(c.A2 + 6, (byte)c.V0);
                    } else {
                        mem.WriteU8(c.A2 + 6, (byte)c.V0);
                        mem.WriteU16(c.A2 + 50, (ushort)c.A3);
                    }
                }
                c.A2 = mem.ReadU32(c.A2);
            } while (c.A2 != 0);
        }
        // Restores the registers saved at entry and pops the 80-byte frame.
        label_return:
        c.RA = mem.ReadU32(c.SP + 72);
        c.S5 = mem.ReadU32(c.SP + 68);
        c.S4 = mem.ReadU32(c.SP + 64);
        c.S3 = mem.ReadU32(c.SP + 60);
        c.S2 = mem.ReadU32(c.SP + 56);
        c.S1 = mem.ReadU32(c.SP + 52);
        c.S0 = mem.ReadU32(c.SP + 48);
        c.SP = c.SP + 80;
        return;
        // Handler group that works on the record addressed by S0 and ends at label_returnAlt. This
        // handler initialises the record and sets bit 0x10000 in the flags at +52. It also toggles
        // bit 0x8000000 there, and a zero duration at +48 becomes 0x60.
        label_0x801AE388:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x4C4;
        c.RA = 0x801AE398;
        BO2_InitializeEntity(c, m);
        c.V1 = 0x10000;
        c.V0 = mem.ReadU32(c.S0 + 52);
        c.A0 = mem.ReadU16(c.S0 + 48);
        c.V0 = c.V0 | c.V1;
        c.V1 = 0x8000000;
        c.V0 = c.V0 ^ c.V1;
        if (c.A0 != 0) {
            mem.WriteU32(c.S0 + 52, c.V0);
        } else {
            mem.WriteU32(c.S0 + 52, c.V0);
            c.V0 = 0x60;
            mem.WriteU16(c.S0 + 48, (ushort)c.V0);
        }
        c.A0 = 4;
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3848);
        c.A1 = 3;
        c.RA = 0x801AE3D8;
        // Requests a chain from the allocator at 0x8003C7B8 with A0 = 4 and A1 = 3. A result of −1
        // resets the step to 0, so the request is retried on the next call.
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.A0 != c.V0) {
            c.V0 = c.A0 << 1;
        } else {
            c.V0 = c.A0 << 1;
            mem.WriteU16(c.S0 + 44, (ushort)0);
            goto label_returnAlt;
        }
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A1 = c.V0 + c.V1;
        // Stores the chain index at +100, sets flag bit 0x800000 and marks every primitive in the
        // chain idle with 8 at +50.
        c.V0 = mem.ReadU32(c.S0 + 52);
        c.V1 = 0x800000;
        mem.WriteU32(c.S0 + 100, c.A0);
        c.V0 = c.V0 | c.V1;
        if (c.A1 == 0) {
            mem.WriteU32(c.S0 + 52, c.V0);
        } else {
            mem.WriteU32(c.S0 + 52, c.V0);
            c.V0 = 8;
            do {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                mem.WriteU16(c.A1 + 50, (ushort)c.V0);
                c.A1 = mem.ReadU32(c.A1);
            } while (c.A1 != 0);
        }
        // The word at +124 points to a record whose first two bytes become +128 and +130, used
        // below as width w and height h. The pointer then moves past them to the text that
        // follows.
        c.A0 = mem.ReadU32(c.S0 + 124);
        c.V0 = mem.ReadU8(c.A0);
        mem.WriteU16(c.S0 + 128, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0 + 124);
        c.V1 = mem.ReadU8(c.A0 + 1);
        c.V0 = c.V0 + 2;
        mem.WriteU32(c.S0 + 124, c.V0);
        mem.WriteU16(c.S0 + 130, (ushort)c.V1);
        goto label_returnAlt;
        // Clears a 0x40-wide rectangle at (0, 0x180) whose height is h, then lays the chain out
        // around the entity position (+2, +6).
        label_0x801AE46C:
        c.A0 = c.SP + 32;
        c.A1 = 0;
        c.A2 = 0;
        c.V0 = 0x180;
        mem.WriteU16(c.SP + 34, (ushort)c.V0);
        c.V0 = 0x40;
        mem.WriteU16(c.SP + 32, (ushort)0);
        mem.WriteU16(c.SP + 36, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 130);
        c.A3 = 0;
        mem.WriteU16(c.SP + 38, (ushort)c.V0);
        c.RA = 0x801AE49C;
        SoTN_main.ClearImage(c, m);
        c.V1 = mem.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.A1 = c.V0 + c.V1;
        if (c.A1 == 0) {
            c.A2 = 0;
        } else {
            c.A2 = 0;
            c.A0 = 0x80;
            for (;;) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Primitive 0 spans w × h with its corner at the position minus half the size. It
                // gets 6 at +7, 0x1A1 at +14, 0x1FD at +38 and 8 at +50. For w = 0x40 at x = 0x80
                // its left edge is 0x60.
                if (c.A2 != 0) {
                    c.V0 = 3;
                } else {
                    c.V0 = 3;
                    c.V0 = 6;
                    mem.WriteU8(c.A1 + 7, (byte)c.V0);
                    c.V0 = 0x10;
                    mem.WriteU16(c.A1 + 26, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 128);
                    c.V1 = mem.ReadU16(c.S0 + 2);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    mem.WriteU16(c.A1 + 8, (ushort)c.V1);
                    c.V0 = mem.ReadU16(c.S0 + 130);
                    c.V1 = mem.ReadU16(c.S0 + 6);
                    mem.WriteU8(c.A1 + 12, (byte)0);
                    mem.WriteU8(c.A1 + 13, (byte)c.A0);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 - c.V0;
                    mem.WriteU16(c.A1 + 10, (ushort)c.V1);
                    c.V0 = mem.ReadU8(c.S0 + 128);
                    mem.WriteU8(c.A1 + 24, (byte)c.V0);
                    c.V1 = mem.ReadU8(c.S0 + 130);
                    c.V0 = 0x1A1;
                    mem.WriteU16(c.A1 + 14, (ushort)c.V0);
                    c.V0 = 0x1FD;
                    mem.WriteU16(c.A1 + 38, (ushort)c.V0);
                    c.V0 = 8;
                    mem.WriteU16(c.A1 + 50, (ushort)c.V0);
                    mem.WriteU8(c.A1 + 25, (byte)c.V1);
                    goto label_textPrimNext;
                }
                // Primitives 1 and 2 are flat bars from x − w/2 − 4 to x + w/2 + 4, with all four
                // y values equal. Primitive 1 sits at y − h/2 − 4 and primitive 2 at y + h/2 + 4,
                // so they are h + 8 apart, and for w = 0x40 at x = 0x80 a bar runs from 0x5C to
                // 0xA4.
                mem.WriteU8(c.A1 + 7, (byte)c.V0);
                c.V1 = mem.ReadU16(c.S0 + 128);
                c.V0 = mem.ReadU16(c.S0 + 2);
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 - 4;
                mem.WriteU16(c.A1 + 32, (ushort)c.V0);
                mem.WriteU16(c.A1 + 8, (ushort)c.V0);
                c.V1 = mem.ReadU16(c.S0 + 128);
                c.V0 = mem.ReadU16(c.S0 + 2);
                mem.WriteU8(c.A1 + 40, (byte)0);
                mem.WriteU8(c.A1 + 28, (byte)0);
                mem.WriteU8(c.A1 + 16, (byte)0);
                mem.WriteU8(c.A1 + 4, (byte)0);
                mem.WriteU8(c.A1 + 41, (byte)0);
                mem.WriteU8(c.A1 + 29, (byte)0);
                mem.WriteU8(c.A1 + 17, (byte)0);
                mem.WriteU8(c.A1 + 5, (byte)0);
                mem.WriteU8(c.A1 + 42, (byte)0);
                mem.WriteU8(c.A1 + 30, (byte)0);
                mem.WriteU8(c.A1 + 18, (byte)0);
                mem.WriteU8(c.A1 + 6, (byte)0);
                c.V1 = c.V1 >> 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 + 4;
                mem.WriteU16(c.A1 + 44, (ushort)c.V0);
                mem.WriteU16(c.A1 + 20, (ushort)c.V0);
                c.V0 = 1;
                if (c.A2 == c.V0) {
                    c.V1 = mem.ReadU16(c.S0 + 130);
                    c.V0 = mem.ReadU16(c.S0 + 6);
                    mem.WriteU8(c.A1 + 42, (byte)c.A0);
                    mem.WriteU8(c.A1 + 30, (byte)c.A0);
                    mem.WriteU8(c.A1 + 18, (byte)c.A0);
                    mem.WriteU8(c.A1 + 6, (byte)c.A0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 - 4;
                } else {
                    c.V1 = mem.ReadU16(c.S0 + 130);
                    c.V0 = mem.ReadU16(c.S0 + 6);
                    mem.WriteU8(c.A1 + 41, (byte)c.A0);
                    mem.WriteU8(c.A1 + 29, (byte)c.A0);
                    mem.WriteU8(c.A1 + 17, (byte)c.A0);
                    mem.WriteU8(c.A1 + 5, (byte)c.A0);
                    c.V1 = c.V1 >> 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 4;
                }
                mem.WriteU16(c.A1 + 46, (ushort)c.V0);
                mem.WriteU16(c.A1 + 34, (ushort)c.V0);
                mem.WriteU16(c.A1 + 22, (ushort)c.V0);
                mem.WriteU16(c.A1 + 10, (ushort)c.V0);
                c.V0 = 0x1FC;
                mem.WriteU16(c.A1 + 38, (ushort)c.V0);
                c.V0 = 0x11;
                mem.WriteU16(c.A1 + 50, (ushort)c.V0);
                label_textPrimNext:
                c.A1 = mem.ReadU32(c.A1);
                if (c.A1 == 0) {
                    break;
                }
                c.A2 = c.A2 + 1;
            }
            c.A2 = c.A2 + 1;
        }
        c.V0 = mem.ReadU16(c.S0 + 44);
        c.V0 = c.V0 + 1;
        goto label_storeTextStep;
        // Handler that draws the text. It zeroes (w/2) × h bytes of the staging buffer at
        // 0x8007EFE4, recomputing that product on every pass, and a product of 0 or less clears
        // nothing.
        label_0x801AE648:
        c.V0 = mem.ReadU16(c.S0 + 128);
        c.V1 = mem.ReadU16(c.S0 + 130);
        c.V0 = c.V0 >> 1;
        {
            long mul_result = (long)((int)c.V0) * (long)((int)c.V1);
            c.LO = (uint)(mul_result);
            c.HI = (uint)(mul_result >> 32);
        }
        c.S2 = 0x80080000;
        c.S2 = c.S2 - 0x101C;
        c.S1 = c.S2;
        c.A0 = mem.ReadU32(c.S0 + 124);
        c.A2 = 0;
        c.V0 = c.LO;
        if ((int)c.V0 <= 0) {
            mem.WriteU16(c.SP + 40, (ushort)0);
        } else {
            mem.WriteU16(c.SP + 40, (ushort)0);
            for (;;) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                mem.WriteU8(c.S1, (byte)0);
                c.V0 = mem.ReadU16(c.S0 + 128);
                c.V1 = mem.ReadU16(c.S0 + 130);
                c.V0 = c.V0 >> 1;
                {
                    long mul_result = (long)((int)c.V0) * (long)((int)c.V1);
                    c.LO = (uint)(mul_result);
                    c.HI = (uint)(mul_result >> 32);
                }
                c.A2 = c.A2 + 1;
                c.V0 = c.LO;
                c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
                if (c.V0 == 0) {
                    break;
                }
                c.S1 = c.S1 + 1;
            }
            c.S1 = c.S1 + 1;
            c.S1 = c.S2;
        }
        // A byte of 0 ends the text. A byte of 1 resets the cursor and restarts at buffer + w × 8,
        // which is 16 rows of w/2 bytes counted from the buffer start. Every other byte goes to
        // BO2_BlitChar with a pitch of w/2.
        c.S3 = 1;
        for (;;) {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU8(c.A0);
            if (c.V0 == 0) {
                c.A1 = 0;
                break;
            }
            c.A1 = 0;
            if (c.V0 != c.S3) {
                c.A1 = c.SP + 40;
            } else {
                c.A1 = c.SP + 40;
                c.V0 = mem.ReadU16(c.S0 + 128);
                c.A0 = c.A0 + 1;
                mem.WriteU16(c.SP + 40, (ushort)0);
                c.V0 = c.V0 << 3;
                c.S1 = c.S2 + c.V0;
                continue;
            }
            c.A3 = mem.ReadU16(c.S0 + 128);
            c.A2 = c.S1;
            c.A3 = c.A3 >> 1;
            c.RA = 0x801AE6E8;
            BO2_BlitChar(c, m);
            c.A0 = c.V0;
        }
        // Uploads the buffer with LoadTPage at y 0x180, taking width w and height h from the stack
        // argument slots, then moves to the next step.
        c.A0 = c.S2;
        c.V0 = 0x180;
        mem.WriteU32(c.SP + 16, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 128);
        c.A2 = 0;
        mem.WriteU32(c.SP + 20, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 130);
        c.A3 = 0;
        mem.WriteU32(c.SP + 24, c.V0);
        c.RA = 0x801AE718;
        SoTN_main.LoadTPage(c, m);
        goto label_nextStep;
        // Handler that opens the panel over 8 frames with the timer t at +134. Each frame d = (h +
        // 8) × t / 8, rounded toward zero, moves primitive 1's lower edge down and later
        // primitives' upper edges up. At t = 8, d = h + 8, so each bar reaches the other.
        label_0x801AE720:
        c.V0 = mem.ReadU16(c.S0 + 134);
        c.V1 = mem.ReadU32(c.S0 + 100);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S0 + 134, (ushort)c.V0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000;
        c.At = c.At + c.V0;
        c.A1 = mem.ReadU32(c.At + 0x6FEC);
        if (c.A1 == 0) {
            c.A2 = 0;
        } else {
            c.A2 = 0;
            for (;;) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                if (c.A2 == 0) {
                    c.V0 = mem.ReadU16(c.S0 + 130);
                    c.V1 = mem.ReadU16(c.S0 + 134);
                    c.V0 = c.V0 + 8;
                    {
                        long mul_result = (long)((int)c.V0) * (long)((int)c.V1);
                        c.LO = (uint)(mul_result);
                        c.HI = (uint)(mul_result >> 32);
                    }
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0) {
                        c.V0 = c.V0 + 7;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V1 = mem.ReadU16(c.A1 + 10);
                    c.A0 = mem.ReadU8(c.A1 + 18);
                    c.V1 = c.V1 + c.V0;
                    // The byte group set to 0x80 loses 0x10 per frame, reaching 0 at t = 8.
                    c.A0 = c.A0 - 0x10;
                    mem.WriteU16(c.A1 + 46, (ushort)c.V1);
                    mem.WriteU16(c.A1 + 34, (ushort)c.V1);
                    mem.WriteU8(c.A1 + 18, (byte)c.A0);
                    mem.WriteU8(c.A1 + 6, (byte)c.A0);
                } else {
                    c.V0 = mem.ReadU16(c.S0 + 130);
                    c.V1 = mem.ReadU16(c.S0 + 134);
                    c.V0 = c.V0 + 8;
                    {
                        long mul_result = (long)((int)c.V0) * (long)((int)c.V1);
                        c.LO = (uint)(mul_result);
                        c.HI = (uint)(mul_result >> 32);
                    }
                    c.V0 = c.LO;
                    if ((int)c.V0 < 0) {
                        c.V0 = c.V0 + 7;
                    }
                    c.V0 = (uint)((int)c.V0 >> 3);
                    c.V1 = mem.ReadU16(c.A1 + 34);
                    c.A0 = mem.ReadU8(c.A1 + 41);
                    c.V1 = c.V1 - c.V0;
                    c.A0 = c.A0 - 0x10;
                    mem.WriteU16(c.A1 + 22, (ushort)c.V1);
                    mem.WriteU16(c.A1 + 10, (ushort)c.V1);
                    mem.WriteU8(c.A1 + 41, (byte)c.A0);
                    mem.WriteU8(c.A1 + 29, (byte)c.A0);
                }
                c.A1 = mem.ReadU32(c.A1);
                if (c.A1 == 0) {
                    break;
                }
                c.A2 = c.A2 + 1;
            }
            c.A2 = c.A2 + 1;
        }
        // Stays in this step until the timer reaches 8.
        c.V1 = mem.ReadU16(c.S0 + 134);
        c.V0 = 8;
        if (c.V1 != c.V0) {
            goto label_returnAlt;
        }
        // Resets the timer at +134 and advances the step.
        label_nextStep:
        c.V0 = mem.ReadU16(c.S0 + 44);
        mem.WriteU16(c.S0 + 134, (ushort)0);
        c.V0 = c.V0 + 1;
        label_storeTextStep:
        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
        goto label_returnAlt;
        // Final handler. It clears the halfword at +50 of the first primitive (base + 52i + 0x32 =
        // 0x80086FEC + 52i + 50) and counts +134 up. Once the count exceeds the duration at +48 it
        // passes the record to 0x801AAA88, which with the default 0x60 happens on the 97th call.
        label_0x801AE824:
        c.V1 = mem.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.At = 0x80080000;
        c.At = c.At + c.V0;
        mem.WriteU16(c.At + 0x701E, (ushort)0);
        c.V0 = mem.ReadU16(c.S0 + 134);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S0 + 134, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.S0 + 134);
        c.V0 = mem.ReadU16(c.S0 + 48);
        c.V0 = (c.V0 < c.V1) ? 1u : 0u;
        if (c.V0 != 0) {
            c.A0 = c.S0;
            c.RA = 0x801AE87C;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 0x801AAA88);
        }
        // Reloads RA and S3, S2, S1, S0 from frame slots 72 and 68 down to 56, then pops the
        // 80-byte frame.
        label_returnAlt:
        c.RA = mem.ReadU32(c.SP + 72);
        c.S3 = mem.ReadU32(c.SP + 68);
        c.S2 = mem.ReadU32(c.SP + 64);
        c.S1 = mem.ReadU32(c.SP + 60);
        c.S0 = mem.ReadU32(c.SP + 56);
        c.SP = c.SP + 80;
    }
}
}
