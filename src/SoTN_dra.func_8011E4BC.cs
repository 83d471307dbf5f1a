/*
 * Runs one call's worth of work for an entity whose address arrives in A0 and which owns a chain
 * of 52-byte records. While the entity's step halfword at +44 is 0 it sets the chain up; while it
 * is 1 it advances every record; any other step returns with nothing changed. The high byte of the
 * entity's halfword at +48 picks a descriptor pointer from a word table and, after subtracting 3,
 * entries in jump tables. Those entries choose a countdown rule for the entity and a motion rule
 * for each record. Setup stores a chain index from func_800EDB58 at entity+100, then walks the
 * chain through each record's link word at +0, seeding it before moving the step to 1. Update
 * walks the same chain and may destroy the entity through DestroyEntity_dra partway through.
 */
using System.Runtime.CompilerServices;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dra
{
    /// <summary>
    /// Returns nothing in registers; all results are memory writes. On the normal exits S0–S7, FP,
    /// RA and SP are reloaded from the frame at L41.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8011E4BC(CpuContext c, IMemory m)
    {
        // The explicit cast means any IMemory that is not a PSMemory throws InvalidCastException
        // before any state is touched.
        PSMemory mem = (PSMemory)m;
        // Reserves a 112-byte frame: offsets 72–108 hold the saved registers, and offset 56 keeps
        // one halfword that must survive the calls inside the setup loop.
        c.SP = c.SP - 112;
        mem.WriteU32(c.SP + 88, c.S4);
        c.S4 = c.A0;
        mem.WriteU32(c.SP + 108, c.RA);
        mem.WriteU32(c.SP + 104, c.FP);
        mem.WriteU32(c.SP + 100, c.S7);
        mem.WriteU32(c.SP + 96, c.S6);
        mem.WriteU32(c.SP + 92, c.S5);
        mem.WriteU32(c.SP + 84, c.S3);
        mem.WriteU32(c.SP + 80, c.S2);
        mem.WriteU32(c.SP + 76, c.S1);
        mem.WriteU32(c.SP + 72, c.S0);
        // Only the high byte of this halfword is used: 0x0503 gives S0 = 5, which selects the
        // descriptor and, as S0 − 3 = 2, the jump-table entries.
        c.V0 = mem.ReadU16(c.S4 + 48);
        c.T0 = 0x80070000;
        c.T0 = mem.ReadU16(c.T0 + 0x33DA);
        // The entity's halfwords +2 and +6 become the starting whole coordinates written to each
        // record's +18 and +22.
        c.S7 = mem.ReadU16(c.S4 + 2);
        c.S6 = mem.ReadU16(c.S4 + 6);
        c.S0 = c.V0 >> 8;
        c.V0 = c.S0 << 2;
        // Indexes a word table at 0x800ADB98 with four bytes per entry, so S0 = 5 reads
        // 0x800ADBAC. S5 then points at a descriptor whose bytes 0–5, halfwords 6, 8 and 10, and
        // word 12 are read below.
        c.At = 0x800B0000;
        c.At = c.At + c.V0;
        c.S5 = mem.ReadU32(c.At - 0x2468);
        // T0 is not preserved across calls, so its value is parked in the frame; L15 reloads it
        // from there.
        mem.WriteU16(c.SP + 56, (ushort)c.T0);
        c.V1 = mem.ReadU16(c.S4 + 44);
        c.FP = 0x80070000;
        // FP is callee-saved, so this halfword stays live through the whole setup loop for L15 to
        // use as the +22 coordinate.
        c.FP = mem.ReadU16(c.FP + 0x33DE);
        // Step 0 falls through to setup. Step 1 goes to the update rules at L22 with V1 = S0 − 3.
        // Any other step jumps to L41 and returns. V1 is set in both branches below because both
        // targets expect it.
        if (c.V1 == 0)
        {
            c.V0 = 1;
        }
        else {
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V1 = c.S0 - 3;
                goto L22;
            }
            else {
                c.V1 = c.S0 - 3;
                goto L41;
            }
        }
        // Calls func_800EDB58 with A0 = 0x11 and A1 = descriptor byte 0 plus 1. Its V0 result
        // serves as an index into the record array.
        c.A1 = mem.ReadU8(c.S5);
        c.A0 = 0x11;
        c.A1 = c.A1 + 1;
        c.RA = 0x8011E54C;
        func_800EDB58(c, m);
        // A result of 0xFFFFFFFF is still stored at entity+100, but the entity is then destroyed
        // at L33 and the step stays 0.
        c.V1 = 0xFFFFFFFF;
        if (c.V0 == c.V1)
        {
            mem.WriteU32(c.S4 + 100, c.V0);
            goto L33;
        }
        mem.WriteU32(c.S4 + 100, c.V0);
        c.V0 = mem.ReadU32(c.S5 + 12);
        c.V1 = c.S0 - 3;
        // Copies the descriptor's word at +12 into entity+52.
        mem.WriteU32(c.S4 + 52, c.V0);
        // The comparison is unsigned, so S0 values 0–2 wrap to huge numbers and, like S0 ≥ 15,
        // skip the table. Entity+124 is then left unchanged.
        c.V0 = (uint)((c.V1 < 12) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto L6;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x800E0000;
        c.At = c.At + c.V0;
        // Reads word entry V1 of the table at 0x800E1CB4. The comparison tree below turns that
        // value into a label.
        c.V0 = mem.ReadU32(c.At + 0x1CB4);
        uint target = c.V0;
        // Entries mapping to L0, L1, L2 or L4 set the entity countdown at +124 to 0x100, 0x3F,
        // 0x2F or 0x1F. An entry mapping to L6 leaves the countdown alone.
        if (target <= 0x8011E8BC)
        {
            if (target <= 0x8011E650)
            {
                if (target <= 0x8011E598)
                {
                    if (target == 0x8011E588)
                    {
                        goto L0;
                    }
                    if (target == 0x8011E590)
                    {
                        goto L1;
                    }
                    if (target == 0x8011E598)
                    {
                        goto L2;
                    }
                }
                else {
                    if (target == 0x8011E5BC)
                    {
                        goto L4;
                    }
                    if (target == 0x8011E5C4)
                    {
                        goto L6;
                    }
                    if (target == 0x8011E650)
                    {
                        goto L8;
                    }
                }
            }
            else if (target <= 0x8011E728)
            {
                if (target == 0x8011E68C)
                {
                    goto L9;
                }
                if (target == 0x8011E6BC)
                {
                    goto L10;
                }
                if (target == 0x8011E728)
                {
                    goto L11;
                }
            }
            else if (target <= 0x8011E82C)
            {
                if (target == 0x8011E7C0)
                {
                    goto L13;
                }
                if (target == 0x8011E82C)
                {
                    goto L14;
                }
            }
            else {
                if (target == 0x8011E88C)
                {
                    goto L15;
                }
                if (target == 0x8011E8BC)
                {
                    goto L17;
                }
            }
        }
        else if (target <= 0x8011EA70)
        {
            if (target <= 0x8011E9DC)
            {
                if (target == 0x8011E918)
                {
                    goto L19;
                }
                if (target == 0x8011E94C)
                {
                    goto L20;
                }
                if (target == 0x8011E9DC)
                {
                    goto L23;
                }
            }
            else {
                if (target == 0x8011E9F0)
                {
                    goto L24;
                }
                if (target == 0x8011EA0C)
                {
                    goto L25;
                }
                if (target == 0x8011EA70)
                {
                    goto L28;
                }
            }
        }
        else if (target <= 0x8011EB98)
        {
            if (target == 0x8011EAE4)
            {
                goto L30;
            }
            if (target == 0x8011EB2C)
            {
                goto L31;
            }
            if (target == 0x8011EB98)
            {
                goto L34;
            }
        }
        else if (target <= 0x8011EC20)
        {
            if (target == 0x8011EBF4)
            {
                goto L35;
            }
            if (target == 0x8011EC20)
            {
                goto L36;
            }
        }
        else {
            if (target == 0x8011EC9C)
            {
                goto L37;
            }
            if (target == 0x8011ED50)
            {
                goto L40;
            }
        }
        // A table value that matches none of the listed labels is run through Dispatcher.Call, and
        // the method returns straight after it.
        Dispatcher.Call(c, m, c.V0);
        return;
        L0:
        c.V0 = 0x100;
        goto L5;
        L1:
        c.V0 = 0x3F;
        goto L5;
        L2:
        c.V0 = 0x2F;
        goto L5;
        // Reached when the current record's link word is zero. That final record is not seeded:
        // byte +12 and halfwords +8 and +10 are zeroed and bit 0x8 of +50 is cleared. The step
        // then advances.
        L3:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16(c.S2 + 50);
        mem.WriteU8(c.S2 + 12, 0);
        mem.WriteU16(c.S2 + 8, 0);
        mem.WriteU16(c.S2 + 10, 0);
        c.V0 = c.V0 & 0xFFF7;
        mem.WriteU16(c.S2 + 50, (ushort)c.V0);
        goto L21;
        L4:
        c.V0 = 0x1F;
        L5:
        mem.WriteU16(c.S4 + 124, (ushort)c.V0);
        L6:
        c.V0 = mem.ReadU32(c.S4 + 100);
        // S3 numbers the records as they are walked, starting at 0. Several motion rules scale
        // their values by it.
        c.S3 = 0;
        // Builds the record address 0x80086FEC + 52 × index as ((i·2 + i)·4 + i)·4. Index 3 gives
        // 0x80087088.
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 = c.V0 + 0x6FEC;
        c.S2 = c.V1 + c.V0;
        // Every pass writes +50 and +38 before the link test, so even the terminating record
        // receives them. +38 is the halfword at 0x800733FC plus descriptor halfword +6.
        L7:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16(c.S5 + 8);
        mem.WriteU16(c.S2 + 50, (ushort)c.V0);
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16(c.V0 + 0x33FC);
        c.V1 = mem.ReadU16(c.S5 + 6);
        c.A0 = mem.ReadU32(c.S2);
        c.V0 = c.V0 + c.V1;
        if (c.A0 == 0)
        {
            mem.WriteU16(c.S2 + 38, (ushort)c.V0);
            goto L3;
        }
        mem.WriteU16(c.S2 + 38, (ushort)c.V0);
        // Bytes 18–19 lie inside the word at +16, and 22–23 inside the word at +20. These four
        // halfword stores therefore set both words completely before a motion rule adjusts them.
        mem.WriteU16(c.S2 + 18, (ushort)c.S7);
        mem.WriteU16(c.S2 + 22, (ushort)c.S6);
        mem.WriteU16(c.S2 + 20, 0);
        mem.WriteU16(c.S2 + 16, 0);
        // Descriptor +10 is sign-extended, then compared unsigned against 14. Negative values also
        // skip straight to L20, leaving +24 and +28 as they were.
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 10);
        c.V0 = (uint)((c.V1 < 14) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto L20;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x800E0000;
        c.At = c.At + c.V0;
        // Reads the motion-rule table at 0x800E1CE4, which has 14 word entries.
        c.V0 = mem.ReadU32(c.At + 0x1CE4);
        target = c.V0;
        if (target <= 0x8011E94C)
        {
            if (target <= 0x8011E7C0)
            {
                if (target <= 0x8011E68C)
                {
                    if (target == 0x8011E650)
                    {
                        goto L8;
                    }
                    if (target == 0x8011E68C)
                    {
                        goto L9;
                    }
                }
                else {
                    if (target == 0x8011E6BC)
                    {
                        goto L10;
                    }
                    if (target == 0x8011E728)
                    {
                        goto L11;
                    }
                    if (target == 0x8011E7C0)
                    {
                        goto L13;
                    }
                }
            }
            else if (target <= 0x8011E88C)
            {
                if (target == 0x8011E82C)
                {
                    goto L14;
                }
                if (target == 0x8011E88C)
                {
                    goto L15;
                }
            }
            else {
                if (target == 0x8011E8BC)
                {
                    goto L17;
                }
                if (target == 0x8011E918)
                {
                    goto L19;
                }
                if (target == 0x8011E94C)
                {
                    goto L20;
                }
            }
        }
        else if (target <= 0x8011EAE4)
        {
            if (target <= 0x8011E9F0)
            {
                if (target == 0x8011E9DC)
                {
                    goto L23;
                }
                if (target == 0x8011E9F0)
                {
                    goto L24;
                }
            }
            else {
                if (target == 0x8011EA0C)
                {
                    goto L25;
                }
                if (target == 0x8011EA70)
                {
                    goto L28;
                }
                if (target == 0x8011EAE4)
                {
                    goto L30;
                }
            }
        }
        else if (target <= 0x8011EBF4)
        {
            if (target == 0x8011EB2C)
            {
                goto L31;
            }
            if (target == 0x8011EB98)
            {
                goto L34;
            }
            if (target == 0x8011EBF4)
            {
                goto L35;
            }
        }
        else {
            if (target == 0x8011EC20)
            {
                goto L36;
            }
            if (target == 0x8011EC9C)
            {
                goto L37;
            }
            if (target == 0x8011ED50)
            {
                goto L40;
            }
        }
        Dispatcher.Call(c, m, c.V0);
        return;
        // The sign-extended low 16 bits of one rand result become the argument to both rcos and
        // rsin. Its low bit picks a shift of 2 or 3. The rcos result, shifted, goes to +24; the
        // rsin result, shifted and then negated at L16, goes to +28.
        L8:
        c.RA = 0x8011E658;
        SoTN_main.rand(c, m);
        c.S0 = c.V0;
        // For example, a rand result of 0x9234 gives S1 = 0xFFFF9234 and S0 = 2.
        c.S1 = c.S0 << 16;
        c.S1 = (uint)((int)c.S1 >> 16);
        c.A0 = c.S1;
        c.S0 = c.S0 & 1;
        c.S0 = c.S0 + 2;
        c.RA = 0x8011E674;
        SoTN_main.rcos(c, m);
        c.A0 = c.S1;
        c.V0 = c.V0 << ((int)c.S0 & 0x1F);
        mem.WriteU32(c.S2 + 24, c.V0);
        c.RA = 0x8011E684;
        SoTN_main.rsin(c, m);
        c.V0 = c.V0 << ((int)c.S0 & 0x1F);
        goto L16;
        // Each velocity word is ((rand & 0x1FF) − 0x100) << 8, ranging from −0x10000 to 0xFF00. A
        // masked value of 0x180 gives 0x8000.
        L9:
        c.RA = 0x8011E694;
        SoTN_main.rand(c, m);
        c.V0 = c.V0 & 0x1FF;
        c.V0 = c.V0 - 0x100;
        c.V0 = c.V0 << 8;
        mem.WriteU32(c.S2 + 24, c.V0);
        c.RA = 0x8011E6A8;
        SoTN_main.rand(c, m);
        c.V0 = c.V0 & 0x1FF;
        c.V0 = c.V0 - 0x100;
        c.V0 = c.V0 << 8;
        mem.WriteU32(c.S2 + 28, c.V0);
        goto L20;
        // +24 becomes (2r − 0x8000) shifted right arithmetically by 1, so r = 0x6000 gives 0x2000.
        // +28 becomes −(r & 0x3FFF).
        L10:
        c.RA = 0x8011E6C4;
        SoTN_main.rand(c, m);
        c.V0 = c.V0 << 1;
        c.V1 = 0xFFFF8000;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU32(c.S2 + 24, c.V0);
        c.RA = 0x8011E6DC;
        SoTN_main.rand(c, m);
        c.V0 = c.V0 & 0x3FFF;
        c.A0 = mem.ReadU32(c.S2 + 24);
        c.V1 = mem.ReadU32(c.S2 + 16);
        c.V0 = 0 - c.V0;
        mem.WriteU32(c.S2 + 28, c.V0);
        // Adds 19 × the new +24 value to the word at +16, computed as ((a·4) + a)·4 − a. a =
        // 0x2000 adds 0x26000, which moves the start point along the new velocity.
        c.V0 = c.A0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 - c.A0;
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S2 + 16, c.V0);
        c.RA = 0x8011E70C;
        SoTN_main.rand(c, m);
        // +22 becomes S6 + (r & 7) − 3, a range from S6 − 3 to S6 + 4.
        c.V0 = c.V0 & 7;
        c.V0 = c.S6 + c.V0;
        c.V0 = c.V0 - 3;
        mem.WriteU16(c.S2 + 22, (ushort)c.V0);
        c.RA = 0x8011E720;
        SoTN_main.rand(c, m);
        // Flows into L12, giving countdown +36 = (r & 0xF) + 16, from 16 to 31.
        c.V0 = c.V0 & 0xF;
        goto L12;
        // S0 becomes +12 when the halfword at 0x800733EC is nonzero, otherwise −12 (0xFFFFFFF4).
        // It is used below as a whole-unit offset.
        L11:
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU16(c.V0 + 0x33EC);
        if (c.V0 == 0)
        {
            c.S0 = 0xFFFFFFF4;
        }
        else {
            c.S0 = 0xFFFFFFF4;
            c.S0 = 0xC;
        }
        c.RA = 0x8011E748;
        SoTN_main.rand(c, m);
        // +24 becomes 4r − 0x10000.
        c.V0 = c.V0 << 2;
        c.V1 = 0xFFFF0000;
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S2 + 24, c.V0);
        c.RA = 0x8011E75C;
        SoTN_main.rand(c, m);
        c.V0 = c.V0 & 0x3FFF;
        c.V1 = mem.ReadU32(c.S2 + 24);
        c.A0 = mem.ReadU32(c.S2 + 16);
        c.V0 = 0 - c.V0;
        mem.WriteU32(c.S2 + 28, c.V0);
        // The word at +16 gains 35 × v, computed as ((v·8) + v)·4 − v, plus S0 << 16. Only after
        // that is +24 quartered. For v = 0x4000 and S0 = 12 this adds 0x14C000, and +24 becomes
        // 0x1000.
        c.V0 = c.V1 << 3;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 - c.V1;
        c.V1 = c.S0 << 16;
        c.V0 = c.V0 + c.V1;
        c.V1 = mem.ReadU32(c.S2 + 24);
        c.V0 = c.V0 + c.A0;
        mem.WriteU32(c.S2 + 16, c.V0);
        c.V1 = (uint)((int)c.V1 >> 2);
        mem.WriteU32(c.S2 + 24, c.V1);
        c.RA = 0x8011E7A0;
        SoTN_main.rand(c, m);
        // +22 is lowered by 0–31, and L12 then gives countdown +36 a value from 16 to 47.
        c.V0 = c.V0 & 0x1F;
        c.V0 = c.S6 - c.V0;
        mem.WriteU16(c.S2 + 22, (ushort)c.V0);
        c.RA = 0x8011E7B0;
        SoTN_main.rand(c, m);
        c.V0 = c.V0 & 0x1F;
        L12:
        c.V0 = c.V0 + 0x10;
        mem.WriteU16(c.S2 + 36, (ushort)c.V0);
        goto L20;
        // +18 becomes S7 − 7 to S7 + 8, and +22 becomes S6 − 31 to S6.
        L13:
        c.RA = 0x8011E7C8;
        SoTN_main.rand(c, m);
        c.V0 = c.V0 & 0xF;
        c.V0 = c.S7 + c.V0;
        c.V0 = c.V0 - 7;
        mem.WriteU16(c.S2 + 18, (ushort)c.V0);
        c.RA = 0x8011E7DC;
        SoTN_main.rand(c, m);
        c.V0 = c.V0 & 0x1F;
        c.V0 = c.S6 - c.V0;
        mem.WriteU16(c.S2 + 22, (ushort)c.V0);
        c.RA = 0x8011E7EC;
        SoTN_main.rand(c, m);
        // 0xFFFF4000 − (r & 0x7FFF) puts +28 between −0xC000 and −0x13FFF.
        c.V1 = 0xFFFF0000;
        c.V1 = c.V1 | 0x4000;
        c.V0 = c.V0 & 0x7FFF;
        c.V1 = c.V1 - c.V0;
        mem.WriteU32(c.S2 + 28, c.V1);
        // +24 is copied from offset 8 of the structure whose address sits at entity+140, but only
        // when that address is nonzero. Otherwise +24 keeps whatever it held.
        c.V0 = mem.ReadU32(c.S4 + 140);
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU32(c.V0 + 8);
            mem.WriteU32(c.S2 + 24, c.V0);
        }
        // Sets +36 = 2·S3 + 15, so later records count longer: record 0 gets 15 and record 4 gets
        // 23.
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + 0xF;
        mem.WriteU16(c.S2 + 36, (ushort)c.V0);
        goto L20;
        // +18 becomes S7 − 16 to S7 + 15, and +22 becomes S6 − 20 to S6 + 11.
        L14:
        c.RA = 0x8011E834;
        SoTN_main.rand(c, m);
        c.V0 = c.V0 & 0x1F;
        c.V0 = c.S7 + c.V0;
        c.V0 = c.V0 - 0x10;
        mem.WriteU16(c.S2 + 18, (ushort)c.V0);
        c.RA = 0x8011E848;
        SoTN_main.rand(c, m);
        c.V0 = c.V0 & 0x1F;
        c.V0 = c.S6 + c.V0;
        c.V0 = c.V0 - 0x14;
        mem.WriteU16(c.S2 + 22, (ushort)c.V0);
        c.RA = 0x8011E85C;
        SoTN_main.rand(c, m);
        // One random index from 0 to 31 reads paired entries from two 32-word tables 0x80 bytes
        // apart, at 0x801396F8 and 0x80139778. The same index sets both +24 and +28.
        c.V0 = c.V0 & 0x1F;
        c.V0 = c.V0 << 2;
        c.At = 0x80140000;
        c.At = c.At + c.V0;
        c.V1 = mem.ReadU32(c.At - 0x6908);
        mem.WriteU32(c.S2 + 24, c.V1);
        c.At = 0x80140000;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At - 0x6888);
        mem.WriteU32(c.S2 + 28, c.V0);
        goto L20;
        // Sets +28 = −((S3² << 12) + 0x4000), so S3 = 2 gives −0x8000. The coordinates come from
        // the saved halfword at SP+56 and from FP, and +36 is set to 0x3F. LO and HI are updated
        // as a side effect.
        L15:
        long square = (long)(int)c.S3 * (long)(int)c.S3;
        c.LO = (uint)square; c.HI = (uint)((ulong)square >> 32);
        c.T0 = mem.ReadU16(c.SP + 56);
        c.V0 = 0x3F;
        mem.WriteU16(c.S2 + 22, (ushort)c.FP);
        mem.WriteU16(c.S2 + 36, (ushort)c.V0);
        mem.WriteU16(c.S2 + 18, (ushort)c.T0);
        c.V0 = c.LO;
        c.V0 = c.V0 << 12;
        c.V0 = c.V0 + 0x4000;
        L16:
        c.V0 = 0 - c.V0;
        mem.WriteU32(c.S2 + 28, c.V0);
        goto L20;
        // Records 0–9 get +28 = −((3·S3² << 11) + 0x2000). Later records get +((3·(S3 − 10)² <<
        // 11) + 0x2000). S3 = 2 gives −0x8000 and S3 = 12 gives +0x8000.
        L17:
        c.V0 = (uint)(((int)c.S3 < 10) ? 1 : 0);
        mem.WriteU16(c.S2 + 18, (ushort)c.S7);
        long squareNear;
        if (c.V0 == 0)
        {
            mem.WriteU16(c.S2 + 22, (ushort)c.S6);
        }
        else {
            mem.WriteU16(c.S2 + 22, (ushort)c.S6);
            squareNear = (long)(int)c.S3 * (long)(int)c.S3;
            c.LO = (uint)squareNear; c.HI = (uint)((ulong)squareNear >> 32);
            c.V1 = c.LO;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 11;
            c.V0 = c.V0 + 0x2000;
            c.V0 = 0 - c.V0;
            goto L18;
        }
        c.V0 = c.S3 - 10;
        long squareFar = (long)(int)c.V0 * (long)(int)c.V0;
        c.LO = (uint)squareFar; c.HI = (uint)((ulong)squareFar >> 32);
        c.V1 = c.LO;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 11;
        c.V0 = c.V0 + 0x2000;
        L18:
        mem.WriteU32(c.S2 + 28, c.V0);
        c.V0 = 0x3F;
        mem.WriteU16(c.S2 + 36, (ushort)c.V0);
        goto L20;
        // +24 becomes (r − 0x4000) shifted right arithmetically by 1, and +28 becomes −((r &
        // 0x1FFF) + 0x6000). +48 = 4·S3 is a delay that L37 counts down, so record 3 waits 12
        // update calls.
        L19:
        mem.WriteU16(c.S2 + 18, (ushort)c.S7);
        mem.WriteU16(c.S2 + 22, (ushort)c.S6);
        c.RA = 0x8011E924;
        SoTN_main.rand(c, m);
        c.V0 = c.V0 - 0x4000;
        c.V0 = (uint)((int)c.V0 >> 1);
        mem.WriteU32(c.S2 + 24, c.V0);
        c.RA = 0x8011E934;
        SoTN_main.rand(c, m);
        c.V0 = c.V0 & 0x1FFF;
        c.V0 = c.V0 + 0x6000;
        c.V0 = 0 - c.V0;
        mem.WriteU32(c.S2 + 28, c.V0);
        c.V0 = c.S3 << 2;
        mem.WriteU16(c.S2 + 48, (ushort)c.V0);
        // Common setup tail. It saves +18 and +22 into +8 and +10, copies descriptor bytes 1–3
        // into +4..+6 and bytes 4–5 into +12 and +13, then follows the link and counts the record.
        L20:
        c.V0 = mem.ReadU16(c.S2 + 18);
        c.V1 = mem.ReadU16(c.S2 + 22);
        mem.WriteU16(c.S2 + 8, (ushort)c.V0);
        mem.WriteU16(c.S2 + 10, (ushort)c.V1);
        c.V0 = mem.ReadU8(c.S5 + 1);
        mem.WriteU8(c.S2 + 4, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S5 + 2);
        mem.WriteU8(c.S2 + 5, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S5 + 3);
        mem.WriteU8(c.S2 + 6, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S5 + 4);
        mem.WriteU8(c.S2 + 12, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S5 + 5);
        mem.WriteU8(c.S2 + 13, (byte)c.V0);
        c.S2 = mem.ReadU32(c.S2);
        c.S3 = c.S3 + 1;
        goto L7;
        // Moves the step to 1 so the next call takes the update path.
        L21:
        c.V0 = mem.ReadU16(c.S4 + 44);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S4 + 44, (ushort)c.V0);
        goto L41;
        // Update-path entity rule from the table at 0x800E1D1C. S0 outside 3–14 skips straight to
        // the record loop with no countdown.
        L22:
        c.V0 = (uint)((c.V1 < 12) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto L28;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x800E0000;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 0x1D1C);
        target = c.V0;
        if (target <= 0x8011EAE4)
        {
            if (target <= 0x8011E9F0)
            {
                if (target == 0x8011E9DC)
                {
                    goto L23;
                }
                if (target == 0x8011E9F0)
                {
                    goto L24;
                }
            }
            else {
                if (target == 0x8011EA0C)
                {
                    goto L25;
                }
                if (target == 0x8011EA70)
                {
                    goto L28;
                }
                if (target == 0x8011EAE4)
                {
                    goto L30;
                }
            }
        }
        else if (target <= 0x8011EBF4)
        {
            if (target == 0x8011EB2C)
            {
                goto L31;
            }
            if (target == 0x8011EB98)
            {
                goto L34;
            }
            if (target == 0x8011EBF4)
            {
                goto L35;
            }
        }
        else {
            if (target == 0x8011EC20)
            {
                goto L36;
            }
            if (target == 0x8011EC9C)
            {
                goto L37;
            }
            if (target == 0x8011ED50)
            {
                goto L40;
            }
        }
        Dispatcher.Call(c, m, c.V0);
        return;
        // Destroys the entity unless the halfword at 0x80073404 equals 0x22. Otherwise it falls
        // into L24.
        L23:
        c.V1 = 0x80070000;
        c.V1 = mem.ReadU16(c.V1 + 0x3404);
        c.V0 = 0x22;
        if (c.V1 != c.V0)
        {
            goto L33;
        }
        // Decrements +124 here and again at L25, so this rule counts by two per call. A count of 1
        // hits zero here. A count of 2 passes here at 1 and hits zero at L25. Either case destroys
        // the entity.
        L24:
        c.V0 = mem.ReadU16(c.S4 + 124);
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S4 + 124, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 == 0)
        {
            goto L33;
        }
        // After a nonzero decrement, A2 keeps the sign-extended new count. L27 and L36 read it.
        L25:
        c.V0 = mem.ReadU16(c.S4 + 124);
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S4 + 124, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        if (c.V0 != 0)
        {
            c.A2 = c.V0;
            goto L27;
        }
        else {
            c.A2 = c.V0;
            goto L33;
        }
        // Reached at the terminating record during update. It resets that record like L3, then
        // returns without changing the step or destroying the entity.
        L26:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16(c.S2 + 50);
        mem.WriteU8(c.S2 + 12, 0);
        mem.WriteU16(c.S2 + 8, 0);
        mem.WriteU16(c.S2 + 10, 0);
        c.V0 = c.V0 & 0xFFF7;
        mem.WriteU16(c.S2 + 50, (ushort)c.V0);
        goto L41;
        // Sets A3 to 3 for counts of 9 or more, 2 for 4–8 and 1 below 4. L36 writes A3 into bytes
        // +12 and +13.
        L27:
        c.V0 = (uint)(((int)c.A2 < 9) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.A3 = 3;
        }
        else {
            c.A3 = 3;
            c.A3 = 2;
        }
        c.V0 = (uint)(((int)c.A2 < 4) ? 1 : 0);
        if (c.V0 != 0)
        {
            c.A3 = c.A3 - 1;
        }
        // Recomputes the same 52-byte record address from entity+100 as L6 does.
        L28:
        c.V0 = mem.ReadU32(c.S4 + 100);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 0x80080000;
        c.V0 = c.V0 + 0x6FEC;
        c.S2 = c.V1 + c.V0;
        L29:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU32(c.S2);
        if (c.V0 == 0)
        {
            goto L26;
        }
        // Reloads the working coordinates +18 and +22 from +8 and +10, which were saved on the
        // previous pass; L40 writes them back after the rule runs.
        c.V0 = mem.ReadU16(c.S2 + 8);
        c.V1 = mem.ReadU16(c.S2 + 10);
        mem.WriteU16(c.S2 + 18, (ushort)c.V0);
        mem.WriteU16(c.S2 + 22, (ushort)c.V1);
        // Selects the same descriptor motion index as setup, this time through the table at
        // 0x800E1D4C. Out-of-range values only store the coordinates back.
        c.V1 = (uint)(short)mem.ReadU16(c.S5 + 10);
        c.V0 = (uint)((c.V1 < 14) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto L40;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x800E0000;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 0x1D4C);
        target = c.V0;
        if (target <= 0x8011EB98)
        {
            if (target == 0x8011EAE4)
            {
                goto L30;
            }
            if (target == 0x8011EB2C)
            {
                goto L31;
            }
            if (target == 0x8011EB98)
            {
                goto L34;
            }
        }
        else if (target <= 0x8011EC20)
        {
            if (target == 0x8011EBF4)
            {
                goto L35;
            }
            if (target == 0x8011EC20)
            {
                goto L36;
            }
        }
        else {
            if (target == 0x8011EC9C)
            {
                goto L37;
            }
            if (target == 0x8011ED50)
            {
                goto L40;
            }
        }
        Dispatcher.Call(c, m, c.V0);
        return;
        // Moves the record by one velocity step, then lowers each of bytes +4..+6 by 6 (adding
        // 0xFA modulo 256). The reread byte +4 is what L32 tests.
        L30:
        c.V0 = mem.ReadU32(c.S2 + 20);
        c.A0 = mem.ReadU32(c.S2 + 28);
        c.V1 = mem.ReadU32(c.S2 + 16);
        c.A1 = mem.ReadU32(c.S2 + 24);
        c.V0 = c.V0 + c.A0;
        mem.WriteU32(c.S2 + 20, c.V0);
        c.V0 = mem.ReadU8(c.S2 + 4);
        c.V1 = c.V1 + c.A1;
        mem.WriteU32(c.S2 + 16, c.V1);
        c.V1 = mem.ReadU8(c.S2 + 5);
        c.V0 = c.V0 + 0xFA;
        mem.WriteU8(c.S2 + 4, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S2 + 6);
        c.V1 = c.V1 + 0xFA;
        mem.WriteU8(c.S2 + 5, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S2 + 4);
        c.V0 = c.V0 + 0xFA;
        goto L32;
        // Same as L30, except +28 grows by 0x2800 after the move and each byte drops by 3.
        L31:
        c.V0 = mem.ReadU32(c.S2 + 20);
        c.V1 = mem.ReadU32(c.S2 + 28);
        c.A0 = mem.ReadU32(c.S2 + 24);
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S2 + 20, c.V0);
        c.V0 = mem.ReadU32(c.S2 + 16);
        c.V1 = mem.ReadU32(c.S2 + 28);
        c.V0 = c.V0 + c.A0;
        mem.WriteU32(c.S2 + 16, c.V0);
        c.V0 = mem.ReadU8(c.S2 + 4);
        c.V1 = c.V1 + 0x2800;
        mem.WriteU32(c.S2 + 28, c.V1);
        c.V1 = mem.ReadU8(c.S2 + 5);
        c.V0 = c.V0 + 0xFD;
        mem.WriteU8(c.S2 + 4, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S2 + 6);
        c.V1 = c.V1 + 0xFD;
        mem.WriteU8(c.S2 + 5, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S2 + 4);
        c.V0 = c.V0 + 0xFD;
        L32:
        c.V1 = (uint)((c.V1 < 8) ? 1 : 0);
        if (c.V1 == 0)
        {
            mem.WriteU8(c.S2 + 6, (byte)c.V0);
            goto L40;
        }
        mem.WriteU8(c.S2 + 6, (byte)c.V0);
        // Destroys the entity with A0 = its address. Every destroy path then leaves through L41.
        L33:
        c.A0 = c.S4;
        c.RA = 0x8011EB90;
        DestroyEntity_dra(c, m);
        goto L41;
        // The +36 countdown sets bit 0x8 of +50 only when it lands exactly on zero. The move uses
        // the old +28, and 0x1400 is added afterwards.
        L34:
        c.V0 = mem.ReadU16(c.S2 + 36);
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S2 + 36, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 == 0)
        {
            c.V0 = mem.ReadU16(c.S2 + 50);
            c.V0 = c.V0 | 8;
            mem.WriteU16(c.S2 + 50, (ushort)c.V0);
        }
        c.V0 = mem.ReadU32(c.S2 + 16);
        c.V1 = mem.ReadU32(c.S2 + 24);
        c.A0 = mem.ReadU32(c.S2 + 28);
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S2 + 16, c.V0);
        c.V0 = mem.ReadU32(c.S2 + 20);
        c.V1 = mem.ReadU32(c.S2 + 28);
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 + 0x1400;
        mem.WriteU32(c.S2 + 20, c.V0);
        mem.WriteU32(c.S2 + 28, c.V1);
        goto L40;
        // Moves vertically only. Once the countdown drops below zero as a signed 16-bit value (0
        // becomes 0xFFFF), bit 0x8 of +50 is set through L38.
        L35:
        c.V0 = mem.ReadU32(c.S2 + 20);
        c.A0 = mem.ReadU32(c.S2 + 28);
        c.V1 = mem.ReadU16(c.S2 + 36);
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 - 1;
        mem.WriteU16(c.S2 + 36, (ushort)c.V1);
        c.V1 = c.V1 << 16;
        if ((int)c.V1 >= 0)
        {
            mem.WriteU32(c.S2 + 20, c.V0);
            goto L40;
        }
        else {
            mem.WriteU32(c.S2 + 20, c.V0);
            goto L38;
        }
        // Moves the record, then +28 loses 1/32 of itself (0x8000 becomes 0x7C00). When the count
        // in A2 is a multiple of 8, +24 halves, and +28 is halved or, if A2 has bit 0x20,
        // quartered. A2 == 0x18 also sets all of +50 to 2.
        L36:
        c.V0 = mem.ReadU32(c.S2 + 16);
        c.V1 = mem.ReadU32(c.S2 + 24);
        c.A0 = mem.ReadU32(c.S2 + 28);
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S2 + 16, c.V0);
        c.V0 = mem.ReadU32(c.S2 + 20);
        c.V1 = mem.ReadU32(c.S2 + 28);
        c.V0 = c.V0 + c.A0;
        mem.WriteU32(c.S2 + 20, c.V0);
        c.V0 = (uint)((int)c.V1 >> 5);
        c.V1 = c.V1 - c.V0;
        c.V0 = c.A2 & 7;
        if (c.V0 != 0)
        {
            mem.WriteU32(c.S2 + 28, c.V1);
        }
        else {
            mem.WriteU32(c.S2 + 28, c.V1);
            c.V0 = mem.ReadU32(c.S2 + 24);
            c.V1 = mem.ReadU32(c.S2 + 28);
            c.V0 = (uint)((int)c.V0 >> 1);
            mem.WriteU32(c.S2 + 24, c.V0);
            c.V0 = (uint)((int)c.V1 >> 1);
            mem.WriteU32(c.S2 + 28, c.V0);
            c.V0 = c.A2 & 0x20;
            if (c.V0 == 0)
            {
                c.V0 = (uint)((int)c.V1 >> 2);
            }
            else {
                c.V0 = (uint)((int)c.V1 >> 2);
                mem.WriteU32(c.S2 + 28, c.V0);
            }
            c.V0 = 0x18;
            if (c.A2 != c.V0)
            {
                c.V0 = 2;
            }
            else {
                c.V0 = 2;
                mem.WriteU16(c.S2 + 50, (ushort)c.V0);
            }
        }
        mem.WriteU8(c.S2 + 13, (byte)c.A3);
        mem.WriteU8(c.S2 + 12, (byte)c.A3);
        goto L40;
        // While +48 is nonzero the record only counts down through L39. At zero it clears bit 0x8,
        // lowers bytes +4..+6 by one with wrap (0 becomes 0xFF), and moves.
        L37:
        c.V0 = (uint)(short)mem.ReadU16(c.S2 + 48);
        if (c.V0 != 0)
        {
            c.V1 = c.V0;
            goto L39;
        }
        c.V1 = c.V0;
        c.V0 = mem.ReadU16(c.S2 + 50);
        c.V1 = mem.ReadU8(c.S2 + 4);
        c.A0 = mem.ReadU32(c.S2 + 28);
        c.A1 = mem.ReadU32(c.S2 + 24);
        c.V0 = c.V0 & 0xFFF7;
        mem.WriteU16(c.S2 + 50, (ushort)c.V0);
        c.V0 = mem.ReadU8(c.S2 + 5);
        c.V1 = c.V1 + 0xFF;
        mem.WriteU8(c.S2 + 4, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S2 + 6);
        c.V0 = c.V0 + 0xFF;
        mem.WriteU8(c.S2 + 5, (byte)c.V0);
        c.V0 = mem.ReadU32(c.S2 + 20);
        c.V1 = c.V1 + 0xFF;
        mem.WriteU8(c.S2 + 6, (byte)c.V1);
        c.V1 = mem.ReadU32(c.S2 + 16);
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 + c.A1;
        mem.WriteU32(c.S2 + 20, c.V0);
        mem.WriteU32(c.S2 + 16, c.V1);
        // Bit 0x8 is set through L38 when the word at 0x80097448 is zero, or when (halfword at
        // 0x800733DE − that word + 0x19) is not below +22. For 100 − 80 + 25 = 45 against a +22 of
        // 50, the bit stays as it is.
        c.V1 = 0x80090000;
        c.V1 = mem.ReadU32(c.V1 + 0x7448);
        if (c.V1 != 0)
        {
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 0x33DE);
            c.V0 = c.V0 - c.V1;
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 22);
            c.V0 = c.V0 + 0x19;
            c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
            if (c.V0 != 0)
            {
                goto L40;
            }
        }
        L38:
        c.V0 = mem.ReadU16(c.S2 + 50);
        c.V0 = c.V0 | 8;
        mem.WriteU16(c.S2 + 50, (ushort)c.V0);
        goto L40;
        L39:
        c.V0 = c.V1 - 1;
        mem.WriteU16(c.S2 + 48, (ushort)c.V0);
        // Common update tail. It stores the working coordinates back to +8 and +10, follows the
        // link and loops. The loop ends only at a zero link (L26) or a destroy.
        L40:
        c.V0 = mem.ReadU16(c.S2 + 18);
        c.V1 = mem.ReadU16(c.S2 + 22);
        mem.WriteU16(c.S2 + 8, (ushort)c.V0);
        mem.WriteU16(c.S2 + 10, (ushort)c.V1);
        c.S2 = mem.ReadU32(c.S2);
        goto L29;
        // Reloads the saved registers and releases the 112-byte frame. The step-0 failure, the
        // other-step case, finished loops and destroy paths all exit here.
        L41:
        c.RA = mem.ReadU32(c.SP + 108);
        c.FP = mem.ReadU32(c.SP + 104);
        c.S7 = mem.ReadU32(c.SP + 100);
        c.S6 = mem.ReadU32(c.SP + 96);
        c.S5 = mem.ReadU32(c.SP + 92);
        c.S4 = mem.ReadU32(c.SP + 88);
        c.S3 = mem.ReadU32(c.SP + 84);
        c.S2 = mem.ReadU32(c.SP + 80);
        c.S1 = mem.ReadU32(c.SP + 76);
        c.S0 = mem.ReadU32(c.SP + 72);
        c.SP = c.SP + 112;
    }
}
