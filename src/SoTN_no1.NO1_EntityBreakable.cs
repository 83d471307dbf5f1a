/*
 * Runs one update of a breakable entity record whose address arrives in A0, on a CpuContext that
 * holds the registers and a PSMemory that holds the RAM. On the first update (halfword +44 still
 * zero) the record is filled from per-variant tables chosen by the top four bits of its +48
 * halfword. Every update then calls AnimateEntity_no1 with a per-variant pointer. When the
 * halfword at +68 is nonzero, a jump table keyed on the variant picks how debris records are
 * spawned, and the breakable is either destroyed or passed to ReplaceBreakableWithItemDrop_no1.
 * Further labelled blocks walk a linked list of nodes through each node's word at +0 and write
 * positions and paired bytes into them.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;

namespace Recompiled;

public static partial class SoTN_no1
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    static public void NO1_EntityBreakable(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        // Opens a 64-byte frame. S0–S7 and RA are saved at offsets 24–56 and reloaded from the
        // same slots at bb_38 before SP is restored. S1 is saved first because the next line
        // overwrites it with the record address from A0, and S1 keeps that address for the rest of
        // the method.
        c.SP -= 64;
        ram.WriteU32(c.SP + 28, c.S1);
        c.S1 = c.A0;
        ram.WriteU32(c.SP + 56, c.RA);
        ram.WriteU32(c.SP + 52, c.S7);
        ram.WriteU32(c.SP + 48, c.S6);
        ram.WriteU32(c.SP + 44, c.S5);
        ram.WriteU32(c.SP + 40, c.S4);
        ram.WriteU32(c.SP + 36, c.S3);
        ram.WriteU32(c.SP + 32, c.S2);
        ram.WriteU32(c.SP + 24, c.S0);
        // Bits 12–15 of the halfword at +48 give the variant, 0–15, which S4 carries into the
        // per-variant table reads below. For example, 12293 >> 12 = 3. A zero halfword at +44
        // sends the record through the set-up block first.
        c.V0 = ram.ReadU16(c.S1 + 48);
        c.V1 = ram.ReadU16(c.S1 + 44);
        if (c.V1 != 0)
        {
            c.S4 = c.V0 >> 12;
        }
        else
        {
            c.S4 = c.V0 >> 12;
            // Set-up: InitializeEntity_no1 receives 2149056512 + 2360 in A0, with the record still
            // in S1. Before each call to a named routine, RA is set to the address where execution
            // resumes.
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2360;
            c.RA = 2149277296;
            InitializeEntity_no1(c, m);
            // The halfword at 2148073472 + 29704, minus 20, becomes the record's +36 halfword, so
            // 100 stores 80.
            c.V0 = 2148073472;
            c.V0 = ram.ReadU16(c.V0 + 29704);
            c.V0 = c.V0 - 20;
            ram.WriteU16(c.S1 + 36, (ushort)c.V0);
            // The variant is used directly as a byte offset into the byte tables at +3668 and
            // +3584. It is then doubled, so the four halfword tables at +3628, +3648, +3608 and
            // +3680 are read at 2 × variant. For variant 3 that means byte offset 3, then offset
            // 6.
            c.V0 = c.S4 & 65535;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V1 = ram.ReadU8(c.At + 3668);
            ram.WriteU8(c.S1 + 24, (byte)c.V1);
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V1 = ram.ReadU8(c.At + 3584);
            c.V0 = c.V0 << 1;
            ram.WriteU8(c.S1 + 71, (byte)c.V1);
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V1 = ram.ReadU16(c.At + 3628);
            ram.WriteU16(c.S1 + 84, (ushort)c.V1);
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V1 = ram.ReadU16(c.At + 3648);
            ram.WriteU16(c.S1 + 90, (ushort)c.V1);
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V1 = ram.ReadU16(c.At + 3608);
            ram.WriteU16(c.S1 + 22, (ushort)c.V1);
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V0 = ram.ReadU16(c.At + 3680);
            ram.WriteU16(c.S1 + 18, (ushort)c.V0);
        }
        // From here S2 holds the variant. The word table at +3544 is indexed by 4 × variant, and
        // the word it yields goes to AnimateEntity_no1 in A0 with the record in A1. This happens
        // on every update, whether or not set-up just ran.
        c.S2 = c.S4 & 65535;
        c.V0 = c.S2 << 2;
        c.At = 2149056512;
        c.At = c.At + c.V0;
        c.A0 = ram.ReadU32(c.At + 3544);
        c.A1 = c.S1;
        c.RA = 2149277468;
        AnimateEntity_no1(c, m);
        // Only a nonzero halfword at +68 leads into the spawning code below. Otherwise control
        // falls straight to the register reload and return at bb_38.
        c.V0 = ram.ReadU16(c.S1 + 68);
        if (c.V0 != 0)
        {
            // AllocEntity_no1 receives a start address in A0 and an end 6016 bytes further in A1.
            // V0 = 0 means nothing was allocated. Each spawn below checks this and, on failure,
            // skips only the set-up of the new record.
            c.A0 = 2148007936;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 2149277500;
            AllocEntity_no1(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 2;
            }
            else
            {
                c.A0 = 2;
                c.A1 = c.S0;
                c.RA = 2149277520;
                // The new record is set up by CreateEntityFromCurrentEntity_no1 with 2 in A0 and
                // the new record in A1. Its +48 halfword then takes a byte from the per-variant
                // table at +3596.
                CreateEntityFromCurrentEntity_no1(c, m);
                c.At = 2149056512;
                c.At = c.At + c.S2;
                c.V0 = ram.ReadU8(c.At + 3596);
                ram.WriteU16(c.S0 + 48, (ushort)c.V0);
            }
            // Variants 2–9 go through a jump table. V1 = variant − 2 is compared unsigned, so
            // variants 0 and 1 wrap to huge values and fail along with 10–15, and all failing
            // variants go to bb_36. Variant 5, for example, loads the word at 2149253120 + 18056 +
            // 12.
            c.V1 = c.S2 - 2;
            c.V0 = c.V1 < 8 ? 1 : (uint)0;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 2149253120;
                c.At = c.At + c.V0;
                c.V0 = ram.ReadU32(c.At + 18056);
                // The loaded word is a code address, and the switch maps the known addresses onto
                // the labelled blocks in this method. Any other address is run through
                // Dispatcher.Call, and the method returns right after it.
                switch (c.V0)
                {
                case 2149277580: goto bb_14;
                case 2149277800: goto bb_20;
                case 2149277864: goto bb_26;
                case 2149277936: goto bb_30;
                case 2149278028: goto bb_36;
                case 2149279596: goto bb_86;
                case 2149279744: goto bb_98;
                case 2149279832: goto bb_103;
                case 2149279884: goto bb_108;
                }
                Dispatcher.Call(c, m, c.V0);
                return;
            // Spawns pieces in pairs. S5 is the pair count (3, or 4 when the variant is 2) and S3
            // the first offset, which is the breakable's +6 halfword minus 40. The routine at
            // 2149336264 returns a value whose bit 0 is stored at the breakable's +20 and later
            // copied into each first piece.
            bb_14:
                c.S5 = 3;
                c.RA = 2149277588;
                Dispatcher.Call(c, m, (uint)2149336264);
                c.V0 = c.V0 & 1;
                c.V1 = ram.ReadU16(c.S1 + 6);
                c.A0 = c.S4 & 65535;
                ram.WriteU16(c.S1 + 20, (ushort)c.V0);
                c.V0 = 2;
                if (c.A0 != c.V0)
                {
                    c.S3 = c.V1 - 40;
                }
                else
                {
                    c.S3 = c.V1 - 40;
                    c.S5 = 4;
                }
                // S4 now points at a halfword table at 2149056512 + 3704 that supplies each first
                // piece's +48 value. For variant 3 it starts 10 bytes (five entries) further in.
                c.V1 = 2149056512;
                c.V1 = c.V1 + 3704;
                c.V0 = 3;
                if (c.A0 != c.V0)
                {
                    c.S2 = 0;
                }
                else
                {
                    c.S2 = 0;
                    c.V1 = c.V1 + 10;
                }
                if (c.S5 == 0)
                {
                    c.S4 = c.V1;
                    goto bb_36;
                }
                c.S4 = c.V1;
                // S6 and S7 hold the allocation range so that both calls in every pass reuse it.
                c.S6 = 2148007936;
                c.S6 = c.S6 - 10152;
                c.S7 = c.S6 + 6016;
                // Each pass spawns two records from the breakable. The first is made with 92 in A0
                // and gets +6 = S3, +48 = the current table halfword, and +20 copied from the
                // breakable. The second is made with 2 and gets the same +6 and +48 = 0. S4
                // advances two bytes per pass even when allocation fails, so later pieces stay on
                // their own table entries.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S6;
                    c.A1 = c.S7;
                    c.RA = 2149277676;
                    AllocEntity_no1(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        c.A0 = 92;
                    }
                    else
                    {
                        c.A0 = 92;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149277700;
                        CreateEntityFromEntity_no1(c, m);
                        ram.WriteU16(c.S0 + 6, (ushort)c.S3);
                        c.V0 = ram.ReadU16(c.S4);
                        ram.WriteU16(c.S0 + 48, (ushort)c.V0);
                        c.V0 = ram.ReadU16(c.S1 + 20);
                        ram.WriteU16(c.S0 + 20, (ushort)c.V0);
                    }
                    c.A0 = c.S6;
                    c.A1 = c.S7;
                    c.RA = 2149277740;
                    AllocEntity_no1(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        c.S4 = c.S4 + 2;
                    }
                    else
                    {
                        c.S4 = c.S4 + 2;
                        c.A0 = 2;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149277768;
                        CreateEntityFromEntity_no1(c, m);
                        ram.WriteU16(c.S0 + 6, (ushort)c.S3);
                        ram.WriteU16(c.S0 + 48, (ushort)0);
                    }
                    // The count test is signed. S3 steps by 16 per pair, so with +6 = 100 the
                    // pairs sit at 60, 76 and 92, plus 108 when there are four. The extra step
                    // after the loop leaves S3 at 16 × S5 past its start.
                    c.S2 = c.S2 + 1;
                    c.V0 = (int)c.S2 < (int)c.S5 ? 1 : (uint)0;
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S3 = c.S3 + 16;
                }
                c.S3 = c.S3 + 16;
                goto bb_36;
            // Allocates from a range starting at 2148007936 − 22184 and makes the new record with
            // 92, setting its +48 to 256. It then reaches bb_37 with 1565 in A0 instead of the
            // 1588 used by bb_36.
            bb_20:
                c.A0 = 2148007936;
                c.A0 = c.A0 - 22184;
                c.A1 = c.A0 + 6016;
                c.RA = 2149277816;
                AllocEntity_no1(c, m);
                c.S0 = c.V0;
                if (c.S0 != 0)
                {
                    c.A0 = 92;
                    c.A1 = c.S0;
                    c.RA = 2149277840;
                    CreateEntityFromCurrentEntity_no1(c, m);
                    c.V0 = 256;
                    ram.WriteU16(c.S0 + 48, (ushort)c.V0);
                }
                // The word at 2147745792 − 14372 holds the address called through Dispatcher.Call
                // at bb_37, with A0 as its only argument.
                c.V0 = 2147745792;
                c.V0 = ram.ReadU32(c.V0 - 14372);
                c.A0 = 1565;
                goto bb_37;
            // bb_26 and bb_30 call the same stored address with 1565 first and spawn one record
            // made with 12. They end with PreventEntityFromRespawning_no1 and DestroyEntity_no1 on
            // the breakable instead of the item-drop call. They differ only in the new record's
            // +48: here it is the breakable's +48 masked to 9 bits (12293 & 511 = 5), in bb_30 it
            // is 3.
            bb_26:
                c.V0 = 2147745792;
                c.V0 = ram.ReadU32(c.V0 - 14372);
                c.A0 = 1565;
                c.RA = 2149277884;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 2148007936;
                c.A0 = c.A0 - 22184;
                c.A1 = c.A0 + 6016;
                c.RA = 2149277900;
                AllocEntity_no1(c, m);
                c.S0 = c.V0;
                // A failed allocation skips the +48 write, but the breakable is still destroyed at
                // bb_35.
                if (c.S0 == 0)
                {
                    c.A0 = 12;
                    goto bb_35;
                }
                c.A0 = 12;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149277924;
                CreateEntityFromEntity_no1(c, m);
                c.V0 = ram.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 511;
                goto bb_34;
            bb_30:
                c.V0 = 2147745792;
                c.V0 = ram.ReadU32(c.V0 - 14372);
                c.A0 = 1565;
                c.RA = 2149277956;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 2148007936;
                c.A0 = c.A0 - 22184;
                c.A1 = c.A0 + 6016;
                c.RA = 2149277972;
                AllocEntity_no1(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 12;
                    goto bb_35;
                }
                c.A0 = 12;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149277996;
                CreateEntityFromEntity_no1(c, m);
                c.V0 = 3;
            // Shared tail of bb_26 and bb_30: stores V0 into the new record's +48, then passes the
            // breakable to PreventEntityFromRespawning_no1 and DestroyEntity_no1, and leaves
            // through the register reload.
            bb_34:
                ram.WriteU16(c.S0 + 48, (ushort)c.V0);
            bb_35:
                c.A0 = c.S1;
                c.RA = 2149278012;
                PreventEntityFromRespawning_no1(c, m);
                c.A0 = c.S1;
                c.RA = 2149278020;
                DestroyEntity_no1(c, m);
                goto bb_38;
            }
        // Ending for variants outside 2–9 and for the pair-spawning block. It calls the stored
        // address with 1588 (bb_20 enters at bb_37 with 1565 instead), then calls
        // ReplaceBreakableWithItemDrop_no1 with the breakable in A0.
        bb_36:
            c.V0 = 2147745792;
            c.V0 = ram.ReadU32(c.V0 - 14372);
            c.A0 = 1588;
        bb_37:
            c.RA = 2149278048;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.S1;
            c.RA = 2149278056;
            ReplaceBreakableWithItemDrop_no1(c, m);
        }
    // Reloads the registers saved at entry from the same slots and releases the 64-byte frame.
    bb_38:
        c.RA = ram.ReadU32(c.SP + 56);
        c.S7 = ram.ReadU32(c.SP + 52);
        c.S6 = ram.ReadU32(c.SP + 48);
        c.S5 = ram.ReadU32(c.SP + 44);
        c.S4 = ram.ReadU32(c.SP + 40);
        c.S3 = ram.ReadU32(c.SP + 36);
        c.S2 = ram.ReadU32(c.SP + 32);
        c.S1 = ram.ReadU32(c.SP + 28);
        c.S0 = ram.ReadU32(c.SP + 24);
        c.SP = c.SP + 64;
        return;
    // Loop head over a linked list: S0 is the current node, and each node's word at +0 is the
    // address of the next node. V0 arrives holding S2 < 5. Nodes 0–4 take a fixed layout from a
    // jump table at 2149253120 + 18088 indexed by 4 × S2, and later nodes use the computed layout
    // at bb_59.
    bb_42:
        Interrupts.Poll(c, m);
        if (c.V0 == 0)
        {
            c.V0 = c.S2 << 2;
            goto bb_59;
        }
        c.V0 = c.S2 << 2;
        c.At = 2149253120;
        c.At = c.At + c.V0;
        c.V0 = ram.ReadU32(c.At + 18088);
        switch (c.V0)
        {
        case 2149279596: goto bb_86;
        case 2149279744: goto bb_98;
        case 2149279832: goto bb_103;
        case 2149279884: goto bb_108;
        }
        Dispatcher.Call(c, m, c.V0);
        return;
    // Two layouts, chosen by whether the word at 2149056512 + 3820 equals T5 as it stands in the
    // context. Both set +10, +34 and the bytes at +12, +13, +24, +36 and +48 from constants or
    // from T2–T4. They meet at bb_91 with the +37 byte in V0: 252 on a match, 254 otherwise.
    bb_86:
        c.V0 = 2149056512;
        c.V0 = ram.ReadU32(c.V0 + 3820);
        if (c.V0 != c.T5)
        {
            c.V0 = 142;
        }
        else
        {
            c.V0 = 142;
            c.V0 = 79;
            ram.WriteU16(c.S0 + 34, (ushort)c.V0);
            c.V0 = 69;
            ram.WriteU16(c.S0 + 14, (ushort)c.V0);
            c.V0 = 241;
            ram.WriteU8(c.S0 + 36, (byte)c.V0);
            ram.WriteU8(c.S0 + 12, (byte)c.V0);
            c.V0 = 246;
            ram.WriteU8(c.S0 + 24, (byte)c.V0);
            ram.WriteU8(c.S0 + 48, (byte)c.V0);
            c.V0 = 202;
            ram.WriteU8(c.S0 + 13, (byte)c.V0);
            c.V0 = 252;
            ram.WriteU16(c.S0 + 10, (ushort)c.T4);
            goto bb_91;
        }
        ram.WriteU16(c.S0 + 10, (ushort)c.V0);
        c.V0 = 249;
        ram.WriteU8(c.S0 + 12, (byte)c.V0);
        ram.WriteU8(c.S0 + 36, (byte)c.V0);
        c.V0 = 253;
        ram.WriteU8(c.S0 + 24, (byte)c.V0);
        ram.WriteU8(c.S0 + 48, (byte)c.V0);
        c.V0 = 217;
        ram.WriteU8(c.S0 + 13, (byte)c.V0);
        c.V0 = 254;
        ram.WriteU16(c.S0 + 34, (ushort)c.T3);
        ram.WriteU16(c.S0 + 14, (ushort)c.T2);
    bb_91:
        ram.WriteU8(c.S0 + 37, (byte)c.V0);
        c.V0 = 14;
        ram.WriteU16(c.S0 + 38, (ushort)c.T1);
        ram.WriteU16(c.S0 + 26, (ushort)c.V0);
        goto bb_95;
    // Fixed layout: fills the three-byte groups at +4, +16, +28 and +40 with 48, 8 and 136, sets
    // +34 to 188 and +7 to 3, and takes +10 from T3 and +38 from T1.
    bb_98:
        c.V0 = 48;
        ram.WriteU8(c.S0 + 40, (byte)c.V0);
        ram.WriteU8(c.S0 + 28, (byte)c.V0);
        ram.WriteU8(c.S0 + 16, (byte)c.V0);
        ram.WriteU8(c.S0 + 4, (byte)c.V0);
        c.V0 = 8;
        ram.WriteU8(c.S0 + 41, (byte)c.V0);
        ram.WriteU8(c.S0 + 29, (byte)c.V0);
        ram.WriteU8(c.S0 + 17, (byte)c.V0);
        ram.WriteU8(c.S0 + 5, (byte)c.V0);
        c.V0 = 136;
        ram.WriteU8(c.S0 + 42, (byte)c.V0);
        ram.WriteU8(c.S0 + 30, (byte)c.V0);
        ram.WriteU8(c.S0 + 18, (byte)c.V0);
        ram.WriteU8(c.S0 + 6, (byte)c.V0);
        c.V0 = 188;
        ram.WriteU16(c.S0 + 34, (ushort)c.V0);
        c.V0 = 3;
        ram.WriteU16(c.S0 + 10, (ushort)c.T3);
        ram.WriteU8(c.S0 + 7, (byte)c.V0);
        ram.WriteU16(c.S0 + 38, (ushort)c.T1);
        goto bb_95;
    // Fixed layout: +10 = 181, +34 = 227, bytes +37 and +49 = 47, bytes +13 and +25 cleared, +26
    // from T0 and +38 = 66.
    bb_103:
        c.V0 = 181;
        ram.WriteU16(c.S0 + 10, (ushort)c.V0);
        c.V0 = 227;
        ram.WriteU16(c.S0 + 34, (ushort)c.V0);
        c.V0 = 47;
        ram.WriteU8(c.S0 + 49, (byte)c.V0);
        ram.WriteU8(c.S0 + 37, (byte)c.V0);
        c.V0 = 66;
        ram.WriteU8(c.S0 + 25, 0);
        ram.WriteU8(c.S0 + 13, 0);
        ram.WriteU16(c.S0 + 26, (ushort)c.T0);
        ram.WriteU16(c.S0 + 38, (ushort)c.V0);
        goto bb_95;
    // Fixed layout: +34 = 116, +37 = 95, +14 = 58, +10 from T4, +13 cleared, +26 from T0, +38 =
    // 68, and the six bytes at +28–30 and +40–42 all taken from A3.
    bb_108:
        c.V0 = 116;
        ram.WriteU16(c.S0 + 34, (ushort)c.V0);
        c.V0 = 95;
        ram.WriteU8(c.S0 + 37, (byte)c.V0);
        c.V0 = 58;
        ram.WriteU16(c.S0 + 14, (ushort)c.V0);
        c.V0 = 68;
        ram.WriteU16(c.S0 + 10, (ushort)c.T4);
        ram.WriteU8(c.S0 + 13, 0);
        ram.WriteU16(c.S0 + 26, (ushort)c.T0);
        ram.WriteU16(c.S0 + 38, (ushort)c.V0);
        ram.WriteU8(c.S0 + 42, (byte)c.A3);
        ram.WriteU8(c.S0 + 41, (byte)c.A3);
        ram.WriteU8(c.S0 + 40, (byte)c.A3);
        ram.WriteU8(c.S0 + 30, (byte)c.A3);
        ram.WriteU8(c.S0 + 29, (byte)c.A3);
        ram.WriteU8(c.S0 + 28, (byte)c.A3);
        goto bb_95;
    // Computed layout for nodes after the fifth. A zero word at 2149056512 + 3820 gives S6 = 0 and
    // +14 = 254. A word equal to T5, checked afterwards, gives S6 = 80 and +14 = 59 and so
    // overrides the zero case when both hold.
    bb_59:
        c.V0 = 2149056512;
        c.V0 = ram.ReadU32(c.V0 + 3820);
        if (c.V0 == 0)
        {
            c.S6 = 0;
            c.V0 = 254;
            ram.WriteU16(c.S0 + 14, (ushort)c.V0);
            c.V0 = 2149056512;
            c.V0 = ram.ReadU32(c.V0 + 3820);
        }
        if (c.V0 != c.T5)
        {
            c.V0 = 1321467904;
        }
        else
        {
            c.V0 = 1321467904;
            c.S6 = 80;
            c.V0 = 59;
            ram.WriteU16(c.S0 + 14, (ushort)c.V0);
            c.V0 = 1321467904;
        }
        // Takes A2 mod 13 without a divide. Multiplying by 1321467904 | 60495, shifting the high
        // word right 2 and subtracting the sign bit yields a quotient q, and the shifts and adds
        // below rebuild 13 × q to subtract from A2. For A2 = 27: q = 2, and 27 − 26 = 1.
        c.V0 = c.V0 | 60495;
        long product = (long)(int)c.A2 * (long)(int)c.V0;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V0 = (uint)((int)c.A2 >> 31);
        ram.WriteU16(c.S0 + 26, (ushort)c.T0);
        ram.WriteU16(c.S0 + 38, (ushort)c.T2);
        c.V1 = c.HI;
        c.V1 = (uint)((int)c.V1 >> 2);
        c.V1 = c.V1 - c.V0;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.A2 - c.V0;
        // A2 steps for the next node. With r the remainder, 8r sets +10 = S6 + 8r, +34 = 8 more,
        // byte +13 = 8r − 104 and byte +37 = 8r − 97. With r = 1 and S6 = 0 these are 8, 16, 160
        // and 167.
        c.A2 = c.A2 + 1;
        c.V0 = c.V0 << 3;
        c.V1 = c.S6 + c.V0;
        ram.WriteU16(c.S0 + 10, (ushort)c.V1);
        c.V1 = c.V1 + 8;
        ram.WriteU16(c.S0 + 34, (ushort)c.V1);
        c.V1 = c.V0 - 104;
        c.V0 = c.V0 - 97;
        ram.WriteU8(c.S0 + 13, (byte)c.V1);
        ram.WriteU8(c.S0 + 37, (byte)c.V0);
    // Every layout ends here. +10, +34, +13 and +37 are copied to +22, +46, +25 and +49, the node
    // counter steps, and the list advances through the word at +0. The loop continues while S2 is
    // below the signed count at S5 + 8.
    bb_95:
        c.V0 = ram.ReadU16(c.S0 + 10);
        c.V1 = ram.ReadU16(c.S0 + 34);
        c.A0 = ram.ReadU8(c.S0 + 13);
        c.A1 = ram.ReadU8(c.S0 + 37);
        c.S2 = c.S2 + 1;
        ram.WriteU16(c.S0 + 22, (ushort)c.V0);
        ram.WriteU16(c.S0 + 46, (ushort)c.V1);
        ram.WriteU8(c.S0 + 25, (byte)c.A0);
        ram.WriteU8(c.S0 + 49, (byte)c.A1);
        c.V0 = ram.ReadU32(c.S5 + 8);
        c.S0 = ram.ReadU32(c.S0);
        c.V0 = (int)c.S2 < (int)c.V0 ? 1 : (uint)0;
        if (c.V0 != 0)
        {
            c.V0 = c.S2 < 5 ? 1 : (uint)0;
            goto bb_42;
        }
        // Once the per-node layouts are done, the address stored at 2147745792 − 14396 is called
        // with A0 = A1 = 0.
        c.V0 = c.S2 < 5 ? 1 : (uint)0;
        c.A0 = 0;
        c.V0 = 2147745792;
        c.V0 = ram.ReadU32(c.V0 - 14396);
        c.A1 = 0;
        c.RA = 2149280196;
        Dispatcher.Call(c, m, c.V0);
        c.S2 = 0;
        // The list restarts at 2148007936 + 28652 plus 52 × the word at S1 + 100, computed as
        // ((3v) × 4 + v) × 4, so v = 2 gives 104. It is walked for the same count: every node gets
        // +50 = 8, and nodes 2 and 3 also get +14 from the byte at S1 + 86. A count of zero or
        // less skips the walk.
        c.V1 = ram.ReadU32(c.S1 + 100);
        c.A0 = ram.ReadU32(c.S5 + 8);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        if ((int)c.A0 <= 0)
        {
            c.S0 = c.V0 + c.V1;
        }
        else
        {
            c.S0 = c.V0 + c.V1;
            c.V1 = 8;
            c.V0 = c.S2 - 2;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = c.V0 < 2 ? 1 : (uint)0;
                if (c.V0 == 0)
                {
                    c.S2 = c.S2 + 1;
                }
                else
                {
                    c.S2 = c.S2 + 1;
                    c.V0 = ram.ReadU8(c.S1 + 86);
                    ram.WriteU16(c.S0 + 14, (ushort)c.V0);
                }
                ram.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.V0 = ram.ReadU32(c.S5 + 8);
                c.S0 = ram.ReadU32(c.S0);
                c.V0 = (int)c.S2 < (int)c.V0 ? 1 : (uint)0;
                if (c.V0 == 0)
                {
                    break;
                }
                c.V0 = c.S2 - 2;
            }
            c.V0 = c.S2 - 2;
        }
        // The first node is recomputed the same way before S4 and S3, read as signed 16-bit
        // values, are written into the first nodes.
        c.V1 = ram.ReadU32(c.S1 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.S0 = c.V0 + c.V1;
        // If S4 is below 256, the first node gets +8/+32 = S4, +20/+44 = S3 and +50 = 0. The
        // second node gets the same with +50 = 4, unless the word at 2149056512 + 3820 is 1. In
        // both cases S0 is on the second node when bb_106 advances it to the third.
        c.V0 = c.S4 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 256 ? 1 : (uint)0;
        if (c.V0 == 0)
        {
            c.V0 = 1;
        }
        else
        {
            c.V0 = 1;
            c.V1 = 2149056512;
            c.V1 = ram.ReadU32(c.V1 + 3820);
            ram.WriteU16(c.S0 + 32, (ushort)c.S4);
            ram.WriteU16(c.S0 + 8, (ushort)c.S4);
            ram.WriteU16(c.S0 + 44, (ushort)c.S3);
            ram.WriteU16(c.S0 + 20, (ushort)c.S3);
            ram.WriteU16(c.S0 + 50, (ushort)0);
            c.S0 = ram.ReadU32(c.S0);
            if (c.V1 == c.V0)
            {
                c.V0 = 4;
                goto bb_106;
            }
            c.V0 = 4;
            ram.WriteU16(c.S0 + 32, (ushort)c.S4);
            ram.WriteU16(c.S0 + 8, (ushort)c.S4);
            ram.WriteU16(c.S0 + 44, (ushort)c.S3);
            ram.WriteU16(c.S0 + 20, (ushort)c.S3);
            ram.WriteU16(c.S0 + 50, (ushort)c.V0);
            goto bb_106;
        }
        c.S0 = ram.ReadU32(c.S0);
    bb_106:
        c.S0 = ram.ReadU32(c.S0);
        // If S4 is below 128 and S3 is too, the third node takes S4, S3 and both values masked
        // with 127. If S3 is 128 or more the span is split: this node ends at 128 with byte 127,
        // and the next starts at 128 with byte 0 and runs to S3 and S3 & 127 (200 gives 72). If S4
        // is 128–255 one node takes the full span; if 256 or more it is left alone. Every route
        // reaches the fifth node at bb_114.
        c.V0 = c.S4 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V1 < 128 ? 1 : (uint)0;
        if (c.V0 == 0)
        {
            c.V0 = c.S4 & 127;
        }
        else
        {
            c.V0 = c.S4 & 127;
            ram.WriteU8(c.S0 + 36, (byte)c.V0);
            ram.WriteU8(c.S0 + 12, (byte)c.V0);
            c.V0 = c.S3 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 128 ? 1 : (uint)0;
            ram.WriteU16(c.S0 + 50, (ushort)0);
            ram.WriteU16(c.S0 + 32, (ushort)c.S4);
            if (c.V0 == 0)
            {
                ram.WriteU16(c.S0 + 8, (ushort)c.S4);
            }
            else
            {
                ram.WriteU16(c.S0 + 8, (ushort)c.S4);
                c.V0 = c.S3 & 127;
                ram.WriteU16(c.S0 + 44, (ushort)c.S3);
                ram.WriteU16(c.S0 + 20, (ushort)c.S3);
                ram.WriteU8(c.S0 + 48, (byte)c.V0);
                ram.WriteU8(c.S0 + 24, (byte)c.V0);
                goto bb_113;
            }
            c.V0 = 128;
            c.V1 = 127;
            ram.WriteU16(c.S0 + 44, (ushort)c.V0);
            ram.WriteU16(c.S0 + 20, (ushort)c.V0);
            ram.WriteU8(c.S0 + 48, (byte)c.V1);
            ram.WriteU8(c.S0 + 24, (byte)c.V1);
            c.S0 = ram.ReadU32(c.S0);
            c.V1 = c.S3 & 127;
            ram.WriteU16(c.S0 + 32, (ushort)c.V0);
            ram.WriteU16(c.S0 + 8, (ushort)c.V0);
            ram.WriteU8(c.S0 + 36, 0);
            ram.WriteU8(c.S0 + 12, 0);
            ram.WriteU16(c.S0 + 44, (ushort)c.S3);
            ram.WriteU16(c.S0 + 20, (ushort)c.S3);
            ram.WriteU8(c.S0 + 48, (byte)c.V1);
            ram.WriteU8(c.S0 + 24, (byte)c.V1);
            ram.WriteU16(c.S0 + 50, (ushort)0);
            goto bb_114;
        }
        c.V0 = (int)c.V1 < 256 ? 1 : (uint)0;
        if (c.V0 == 0)
        {
            c.V0 = c.S4 & 127;
        }
        else
        {
            c.V0 = c.S4 & 127;
            c.V1 = c.S3 & 127;
            ram.WriteU16(c.S0 + 32, (ushort)c.S4);
            ram.WriteU16(c.S0 + 8, (ushort)c.S4);
            ram.WriteU16(c.S0 + 44, (ushort)c.S3);
            ram.WriteU16(c.S0 + 20, (ushort)c.S3);
            ram.WriteU8(c.S0 + 36, (byte)c.V0);
            ram.WriteU8(c.S0 + 12, (byte)c.V0);
            ram.WriteU8(c.S0 + 48, (byte)c.V1);
            ram.WriteU8(c.S0 + 24, (byte)c.V1);
            ram.WriteU16(c.S0 + 50, (ushort)0);
        }
    bb_113:
        c.S0 = ram.ReadU32(c.S0);
    bb_114:
        c.S0 = ram.ReadU32(c.S0);
        // Only when the word at 2149056512 + 3820 is 1 does this node get a bounded rectangle. The
        // start A2 is S4 unless the signed halfword at 2147942400 + 12430 is 193 or more. In that
        // case A2 is the halfword at 2149056512 + 3796 + 4 × (breakable's +48) minus that value,
        // and if the +48 is 4, the signed halfword at +12434 adds 80 when under 608 and a further
        // 16 when under 128.
        c.V1 = 2149056512;
        c.V1 = ram.ReadU32(c.V1 + 3820);
        c.V0 = 1;
        if (c.V1 != c.V0)
        {
            c.V0 = 2;
        }
        else
        {
            c.V0 = 2;
            c.V0 = 2147942400;
            c.V0 = (uint)(short)ram.ReadU16(c.V0 + 12430);
            c.A0 = c.V0;
            c.V0 = (int)c.V0 < 193 ? 1 : (uint)0;
            if (c.V0 != 0)
            {
                c.A2 = c.S4;
            }
            else
            {
                c.A2 = c.S4;
                c.V1 = ram.ReadU16(c.S1 + 48);
                c.V0 = c.V1 << 2;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = ram.ReadU16(c.At + 3796);
                c.A0 = c.V0 - c.A0;
                c.V0 = 4;
                if (c.V1 != c.V0)
                {
                    c.A2 = c.A0;
                }
                else
                {
                    c.A2 = c.A0;
                    c.V1 = 2147942400;
                    c.V1 = (uint)(short)ram.ReadU16(c.V1 + 12434);
                    c.V0 = (int)c.V1 < 608 ? 1 : (uint)0;
                    if (c.V0 == 0)
                    {
                        c.V0 = (int)c.V1 < 128 ? 1 : (uint)0;
                    }
                    else
                    {
                        c.V0 = (int)c.V1 < 128 ? 1 : (uint)0;
                        c.A2 = c.A0 + 80;
                    }
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S3 << 16;
                        goto bb_118;
                    }
                    c.V0 = c.S3 << 16;
                    c.A2 = c.A2 + 16;
                }
            }
            c.V0 = c.S3 << 16;
        // Nothing is written unless S3 is at least 161 and A2 is below 249. An A2 below 161 is
        // raised to 160 with +12 = 167; otherwise +8 = A2 and +12 = A2 + 7, so 200 gives 200 and
        // 207. An S3 of 249 or more is cut to 248 with +24 = 255; otherwise +20 = S3 and +24 = S3
        // + 7.
        bb_118:
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 161 ? 1 : (uint)0;
            if (c.V0 != 0)
            {
                c.V0 = 2;
            }
            else
            {
                c.V0 = 2;
                c.V0 = c.A2 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V1 < 249 ? 1 : (uint)0;
                if (c.V0 == 0)
                {
                    c.V0 = (int)c.V1 < 161 ? 1 : (uint)0;
                }
                else
                {
                    c.V0 = (int)c.V1 < 161 ? 1 : (uint)0;
                    if (c.V0 != 0)
                    {
                        c.V0 = 160;
                    }
                    else
                    {
                        c.V0 = 160;
                        c.V0 = c.A2 + 7;
                        ram.WriteU16(c.S0 + 8, (ushort)c.A2);
                        goto bb_121;
                    }
                    ram.WriteU16(c.S0 + 8, (ushort)c.V0);
                    c.V0 = 167;
                bb_121:
                    ram.WriteU8(c.S0 + 12, (byte)c.V0);
                    c.V0 = c.S3 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (int)c.V0 < 249 ? 1 : (uint)0;
                    if (c.V0 != 0)
                    {
                        c.V0 = 248;
                    }
                    else
                    {
                        c.V0 = 248;
                        ram.WriteU16(c.S0 + 20, (ushort)c.V0);
                        c.V0 = 255;
                        goto bb_122;
                    }
                    c.V0 = c.S3 + 7;
                    ram.WriteU16(c.S0 + 20, (ushort)c.S3);
                bb_122:
                    ram.WriteU8(c.S0 + 24, (byte)c.V0);
                    // The second corner copies the first (+24→+48, +12→+36, +20→+44, +8→+32) and
                    // +50 becomes 4. Bit 0 of the byte at 2147745792 − 14140 picks 48 or 64 for
                    // the six bytes at +4–6 and +16–18.
                    c.V0 = ram.ReadU8(c.S0 + 24);
                    c.V1 = ram.ReadU8(c.S0 + 12);
                    c.A0 = ram.ReadU16(c.S0 + 20);
                    c.A1 = ram.ReadU16(c.S0 + 8);
                    ram.WriteU8(c.S0 + 48, (byte)c.V0);
                    ram.WriteU8(c.S0 + 36, (byte)c.V1);
                    c.V0 = 2147745792;
                    c.V0 = ram.ReadU8(c.V0 - 14140);
                    c.V1 = 4;
                    ram.WriteU16(c.S0 + 50, (ushort)c.V1);
                    ram.WriteU16(c.S0 + 44, (ushort)c.A0);
                    ram.WriteU16(c.S0 + 32, (ushort)c.A1);
                    c.V0 = c.V0 & 1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 + 48;
                    ram.WriteU8(c.S0 + 18, (byte)c.V0);
                    ram.WriteU8(c.S0 + 17, (byte)c.V0);
                    ram.WriteU8(c.S0 + 16, (byte)c.V0);
                    ram.WriteU8(c.S0 + 6, (byte)c.V0);
                    ram.WriteU8(c.S0 + 5, (byte)c.V0);
                    ram.WriteU8(c.S0 + 4, (byte)c.V0);
                }
                c.V0 = 2;
            }
            // Every path arrives with V0 = 2 and V1 = the word at 2149056512 + 3820, and S0 moves
            // to the next node. Only a value other than 2 runs the wave code below; a value of 2
            // goes straight to bb_140.
            c.V1 = 2149056512;
            c.V1 = ram.ReadU32(c.V1 + 3820);
        }
        c.S0 = ram.ReadU32(c.S0);
        if (c.V1 != c.V0)
        {
            c.S2 = 0;
            // Fourteen phase halfwords start at 2149384192 + 25408, and fourteen outputs follow
            // directly at +25436, 28 bytes later. Each pass adds 16 to a phase, passes it
            // sign-extended to SoTN_main.rsin and shifts the V0 result right by 10. It multiplies
            // that by the halfword at 2149056512 + 3880 + 2i and stores the product's low 16 bits,
            // sign-extended and shifted right 3. For example, 4096 becomes 4, times 20 is 80,
            // stored as 10.
            c.S1 = 2149384192;
            c.S1 = c.S1 + 25408;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = ram.ReadU16(c.S1);
                c.V0 = c.V0 + 16;
                c.A0 = c.V0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                ram.WriteU16(c.S1, (ushort)c.V0);
                c.RA = 2149281048;
                SoTN_main.rsin(c, m);
                c.A0 = c.S2 << 1;
                c.At = 2149056512;
                c.At = c.At + c.A0;
                c.V1 = ram.ReadU16(c.At + 3880);
                c.V0 = (uint)((int)c.V0 >> 10);
                long sinProduct = (long)(int)c.V0 * (long)(int)c.V1;
                c.LO = (uint)sinProduct;
                c.HI = (uint)(sinProduct >> 32);
                c.S2 = c.S2 + 1;
                c.V1 = 2149384192;
                c.V1 = c.V1 + 25436;
                c.V0 = c.LO;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 19);
                c.At = 2149384192;
                c.At = c.At + c.A0;
                ram.WriteU16(c.At + 25436, (ushort)c.V0);
                c.V0 = (int)c.S2 < 14 ? 1 : (uint)0;
                if (c.V0 == 0)
                {
                    break;
                }
                c.S1 = c.S1 + 2;
            }
            c.S1 = c.S1 + 2;
            // Set-up for the 39-node pass. T1 is the output array and T4 that array plus one
            // entry. A1 and A3 are S4 and S3 sign-extended, and T3 and T2 flag S3 below 112 and
            // below 240. A2 = 128 is the floor for the clipped bytes.
            c.S2 = 0;
            c.A2 = 128;
            c.T1 = c.V1;
            c.T4 = c.T1 + 2;
            c.V0 = c.S4 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.T0 = c.S3;
            c.V0 = c.S3 << 16;
            c.A3 = (uint)((int)c.V0 >> 16);
            c.T3 = (int)c.A3 < 112 ? 1 : (uint)0;
            c.T2 = (int)c.A3 < 240 ? 1 : (uint)0;
            c.V0 = (int)c.S2 < 13 ? 1 : (uint)0;
            // S2 runs from 0 to 38 in three bands of 13. The base offset A0 is −16 for 0–12, 111
            // for 13–25 and 238 for 26–38.
            while (true)
            {
                Interrupts.Poll(c, m);
                if (c.V0 == 0)
                {
                    c.V0 = (int)c.S2 < 26 ? 1 : (uint)0;
                }
                else
                {
                    c.V0 = (int)c.S2 < 26 ? 1 : (uint)0;
                    c.A0 = 4294967280;
                    goto bb_124;
                }
                if (c.V0 == 0)
                {
                    c.A0 = 238;
                }
                else
                {
                    c.A0 = 238;
                    c.A0 = 111;
                }
            bb_124:
                c.V0 = 1321467904;
                c.V0 = c.V0 | 60495;
                long divProduct = (long)(int)c.S2 * (long)(int)c.V0;
                c.LO = (uint)divProduct;
                c.HI = (uint)(divProduct >> 32);
                c.V0 = 255;
                c.V1 = (uint)((int)c.S2 >> 31);
                ram.WriteU8(c.S0 + 36, (byte)c.A2);
                ram.WriteU8(c.S0 + 12, (byte)c.A2);
                ram.WriteU8(c.S0 + 48, (byte)c.V0);
                ram.WriteU8(c.S0 + 24, (byte)c.V0);
                c.V0 = c.HI;
                c.V0 = (uint)((int)c.V0 >> 2);
                c.V0 = c.V0 - c.V1;
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.S2 - c.V1;
                c.V1 = c.V1 << 1;
                c.V0 = c.V1 + c.T1;
                c.V0 = ram.ReadU16(c.V0);
                c.V1 = c.V1 + c.T4;
                c.V0 = c.A0 + c.V0;
                ram.WriteU16(c.S0 + 8, (ushort)c.V0);
                c.V0 = ram.ReadU16(c.V1);
                c.V0 = c.A0 + c.V0;
                ram.WriteU16(c.S0 + 32, (ushort)c.V0);
                c.V0 = ram.ReadU16(c.S0 + 8);
                c.V1 = ram.ReadU16(c.S0 + 32);
                c.V0 = c.V0 + 128;
                c.V1 = c.V1 + 128;
                ram.WriteU16(c.S0 + 20, (ushort)c.V0);
                // First band, only while S4 is below 112. If a node's left edge is at or below S4,
                // it is moved to S4 and its byte becomes the bitwise NOT of the low-byte
                // difference, raised to 128 if lower. If its right edge passes S3, it is cut back
                // the same way. For example, bytes 120 and 100 differ by 20, giving 235; a
                // difference of 200 gives 55, raised to 128.
                c.V0 = (int)c.S2 < 13 ? 1 : (uint)0;
                if (c.V0 == 0)
                {
                    ram.WriteU16(c.S0 + 44, (ushort)c.V1);
                }
                else
                {
                    ram.WriteU16(c.S0 + 44, (ushort)c.V1);
                    c.V0 = (int)c.A1 < 112 ? 1 : (uint)0;
                    if (c.V0 == 0)
                    {
                        goto bb_137;
                    }
                    c.V0 = (uint)(short)ram.ReadU16(c.S0 + 20);
                    c.V0 = c.V0 - 128;
                    c.V0 = (int)c.A1 < (int)c.V0 ? 1 : (uint)0;
                    if (c.V0 != 0)
                    {
                        ram.WriteU16(c.S0 + 50, (ushort)0);
                    }
                    else
                    {
                        ram.WriteU16(c.S0 + 50, (ushort)0);
                        c.V0 = ram.ReadU8(c.S0 + 20);
                        ram.WriteU16(c.S0 + 8, (ushort)c.S4);
                        c.V1 = ram.ReadU8(c.S0 + 8);
                        c.V0 = c.V0 - c.V1;
                        c.V0 = ~(0u | c.V0);
                        ram.WriteU8(c.S0 + 12, (byte)c.V0);
                        c.V0 = ram.ReadU8(c.S0 + 12);
                        c.V0 = c.V0 < 128 ? 1 : (uint)0;
                        if (c.V0 != 0)
                        {
                            ram.WriteU8(c.S0 + 12, (byte)c.A2);
                        }
                    }
                    c.V0 = (uint)(short)ram.ReadU16(c.S0 + 20);
                    c.V0 = (int)c.A3 < (int)c.V0 ? 1 : (uint)0;
                    if (c.V0 != 0)
                    {
                        c.V0 = ram.ReadU8(c.S0 + 20);
                        c.V0 = c.V0 - c.T0;
                        c.V0 = ~(0u | c.V0);
                        ram.WriteU8(c.S0 + 24, (byte)c.V0);
                        c.V0 = ram.ReadU8(c.S0 + 24);
                        c.V0 = c.V0 < 128 ? 1 : (uint)0;
                        if (c.V0 != 0)
                        {
                            ram.WriteU8(c.S0 + 24, (byte)c.A2);
                        }
                        ram.WriteU16(c.S0 + 20, (ushort)c.S3);
                    }
                    c.V0 = (uint)(short)ram.ReadU16(c.S0 + 44);
                    c.V0 = c.V0 - 128;
                    c.V0 = (int)c.A1 < (int)c.V0 ? 1 : (uint)0;
                    if (c.V0 != 0)
                    {
                        goto bb_128;
                    }
                    c.V0 = ram.ReadU8(c.S0 + 44);
                    ram.WriteU16(c.S0 + 32, (ushort)c.S4);
                    c.V1 = ram.ReadU8(c.S0 + 32);
                    c.V0 = c.V0 - c.V1;
                    c.V1 = ram.ReadU8(c.S0 + 12);
                    c.V0 = ~(0u | c.V0);
                    c.V1 = c.V1 < 128 ? 1 : (uint)0;
                    if (c.V1 == 0)
                    {
                        ram.WriteU8(c.S0 + 36, (byte)c.V0);
                        goto bb_128;
                    }
                    ram.WriteU8(c.S0 + 36, (byte)c.V0);
                    ram.WriteU8(c.S0 + 12, (byte)c.A2);
                    goto bb_128;
                }
                // Second band: if S3 is below 112, the whole pass stops at bb_140. Otherwise,
                // while S4 is below 240, the same edge clipping applies to both halves, and the
                // +44 edge is checked at bb_128.
                c.V0 = (int)c.S2 < 26 ? 1 : (uint)0;
                if (c.V0 == 0)
                {
                    goto bb_133;
                }
                if (c.T3 != 0)
                {
                    c.V0 = (int)c.A1 < 240 ? 1 : (uint)0;
                    goto bb_140;
                }
                c.V0 = (int)c.A1 < 240 ? 1 : (uint)0;
                if (c.V0 == 0)
                {
                    goto bb_137;
                }
                c.V0 = (uint)(short)ram.ReadU16(c.S0 + 20);
                c.V0 = c.V0 - 128;
                c.V0 = (int)c.A1 < (int)c.V0 ? 1 : (uint)0;
                if (c.V0 != 0)
                {
                    ram.WriteU16(c.S0 + 50, (ushort)0);
                }
                else
                {
                    ram.WriteU16(c.S0 + 50, (ushort)0);
                    c.V0 = ram.ReadU8(c.S0 + 20);
                    ram.WriteU16(c.S0 + 8, (ushort)c.S4);
                    c.V1 = ram.ReadU8(c.S0 + 8);
                    c.V0 = c.V0 - c.V1;
                    c.V0 = ~(0u | c.V0);
                    ram.WriteU8(c.S0 + 12, (byte)c.V0);
                    c.V0 = ram.ReadU8(c.S0 + 12);
                    c.V0 = c.V0 < 128 ? 1 : (uint)0;
                    if (c.V0 != 0)
                    {
                        ram.WriteU8(c.S0 + 12, (byte)c.A2);
                    }
                }
                c.V0 = (uint)(short)ram.ReadU16(c.S0 + 20);
                c.V0 = (int)c.A3 < (int)c.V0 ? 1 : (uint)0;
                if (c.V0 != 0)
                {
                    c.V0 = ram.ReadU8(c.S0 + 20);
                    c.V0 = c.V0 - c.T0;
                    c.V0 = ~(0u | c.V0);
                    ram.WriteU8(c.S0 + 24, (byte)c.V0);
                    c.V0 = ram.ReadU8(c.S0 + 24);
                    c.V0 = c.V0 < 128 ? 1 : (uint)0;
                    if (c.V0 != 0)
                    {
                        ram.WriteU8(c.S0 + 24, (byte)c.A2);
                    }
                    ram.WriteU16(c.S0 + 20, (ushort)c.S3);
                }
                c.V0 = (uint)(short)ram.ReadU16(c.S0 + 44);
                c.V0 = c.V0 - 128;
                c.V0 = (int)c.A1 < (int)c.V0 ? 1 : (uint)0;
                if (c.V0 == 0)
                {
                    c.V0 = ram.ReadU8(c.S0 + 44);
                    ram.WriteU16(c.S0 + 32, (ushort)c.S4);
                    c.V1 = ram.ReadU8(c.S0 + 32);
                    c.V0 = c.V0 - c.V1;
                    c.V0 = ~(0u | c.V0);
                    ram.WriteU8(c.S0 + 36, (byte)c.V0);
                    c.V0 = ram.ReadU8(c.S0 + 36);
                    c.V0 = c.V0 < 128 ? 1 : (uint)0;
                    if (c.V0 != 0)
                    {
                        ram.WriteU8(c.S0 + 36, (byte)c.A2);
                    }
                }
            // Shared S3 check for the +44 edge: if it lies above S3 it is cut back to S3, and +48
            // takes the NOT-of-difference byte, raised to 128 if lower.
            bb_128:
                c.V0 = (uint)(short)ram.ReadU16(c.S0 + 44);
                c.V0 = (int)c.A3 < (int)c.V0 ? 1 : (uint)0;
                if (c.V0 == 0)
                {
                    goto bb_137;
                }
                c.V0 = ram.ReadU8(c.S0 + 44);
                c.V0 = c.V0 - c.T0;
                c.V0 = ~(0u | c.V0);
                ram.WriteU8(c.S0 + 48, (byte)c.V0);
                c.V0 = ram.ReadU8(c.S0 + 48);
                c.V0 = c.V0 < 128 ? 1 : (uint)0;
                if (c.V0 != 0)
                {
                    ram.WriteU8(c.S0 + 48, (byte)c.A2);
                }
                ram.WriteU16(c.S0 + 44, (ushort)c.S3);
                goto bb_137;
            // Third band: if S4 is below 256 and S3 is below 240, the pass stops at bb_140.
            // Otherwise, while S4 is below 256, the +8 and +32 edges are clipped against S4, and
            // the S3 edges are not checked.
            bb_133:
                c.V0 = (int)c.A1 < 256 ? 1 : (uint)0;
                if (c.V0 != 0)
                {
                    if (c.T2 != 0)
                    {
                        goto bb_140;
                    }
                    c.V0 = (uint)(short)ram.ReadU16(c.S0 + 20);
                    c.V0 = c.V0 - 128;
                    c.V0 = (int)c.A1 < (int)c.V0 ? 1 : (uint)0;
                    if (c.V0 != 0)
                    {
                        ram.WriteU16(c.S0 + 50, (ushort)0);
                    }
                    else
                    {
                        ram.WriteU16(c.S0 + 50, (ushort)0);
                        c.V0 = ram.ReadU8(c.S0 + 20);
                        ram.WriteU16(c.S0 + 8, (ushort)c.S4);
                        c.V1 = ram.ReadU8(c.S0 + 8);
                        c.V0 = c.V0 - c.V1;
                        c.V0 = ~(0u | c.V0);
                        ram.WriteU8(c.S0 + 12, (byte)c.V0);
                        c.V0 = ram.ReadU8(c.S0 + 12);
                        c.V0 = c.V0 < 128 ? 1 : (uint)0;
                        if (c.V0 != 0)
                        {
                            ram.WriteU8(c.S0 + 12, (byte)c.A2);
                        }
                    }
                    c.V0 = (uint)(short)ram.ReadU16(c.S0 + 44);
                    c.V0 = c.V0 - 128;
                    c.V0 = (int)c.A1 < (int)c.V0 ? 1 : (uint)0;
                    if (c.V0 == 0)
                    {
                        c.V0 = ram.ReadU8(c.S0 + 44);
                        ram.WriteU16(c.S0 + 32, (ushort)c.S4);
                        c.V1 = ram.ReadU8(c.S0 + 32);
                        c.V0 = c.V0 - c.V1;
                        c.V1 = ram.ReadU8(c.S0 + 12);
                        c.V0 = ~(0u | c.V0);
                        c.V1 = c.V1 < 128 ? 1 : (uint)0;
                        if (c.V1 == 0)
                        {
                            ram.WriteU8(c.S0 + 36, (byte)c.V0);
                        }
                        else
                        {
                            ram.WriteU8(c.S0 + 36, (byte)c.V0);
                            ram.WriteU8(c.S0 + 12, (byte)c.A2);
                        }
                    }
                }
            // Advances to the next node; the pass ends after 39 nodes.
            bb_137:
                c.S0 = ram.ReadU32(c.S0);
                c.S2 = c.S2 + 1;
                c.V0 = (int)c.S2 < 39 ? 1 : (uint)0;
                if (c.V0 == 0)
                {
                    break;
                }
                c.V0 = (int)c.S2 < 13 ? 1 : (uint)0;
            }
            c.V0 = (int)c.S2 < 13 ? 1 : (uint)0;
        }
    // Copies the three bytes at S5 + 12 to 14 into two global byte triples, at 2147745792 − 13531
    // and at 2147811328 + 17177.
    bb_140:
        c.V0 = ram.ReadU8(c.S5 + 12);
        c.At = 2147745792;
        ram.WriteU8(c.At - 13531, (byte)c.V0);
        c.V0 = ram.ReadU8(c.S5 + 13);
        c.At = 2147745792;
        ram.WriteU8(c.At - 13530, (byte)c.V0);
        c.V0 = ram.ReadU8(c.S5 + 14);
        c.At = 2147745792;
        ram.WriteU8(c.At - 13529, (byte)c.V0);
        c.V0 = ram.ReadU8(c.S5 + 12);
        c.At = 2147811328;
        ram.WriteU8(c.At + 17177, (byte)c.V0);
        c.V0 = ram.ReadU8(c.S5 + 13);
        c.At = 2147811328;
        ram.WriteU8(c.At + 17178, (byte)c.V0);
        c.V0 = ram.ReadU8(c.S5 + 14);
        c.At = 2147811328;
        ram.WriteU8(c.At + 17179, (byte)c.V0);
        c.RA = ram.ReadU32(c.SP + 84);
        c.S6 = ram.ReadU32(c.SP + 80);
        c.S5 = ram.ReadU32(c.SP + 76);
        c.S4 = ram.ReadU32(c.SP + 72);
        c.S3 = ram.ReadU32(c.SP + 68);
        c.S2 = ram.ReadU32(c.SP + 64);
        c.S1 = ram.ReadU32(c.SP + 60);
        c.S0 = ram.ReadU32(c.SP + 56);
        c.SP = c.SP + 88;
    }
}
