using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_chi {

#if false // Left out of the build (see README): needs EntityPrizeDrop_chi, itself left out
    // Dropped equipment item: spawning, falling, landing, blinking and pickup.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityEquipItemDrop_chi(CpuContext c, IMemory m) {
        // S0 holds the entity throughout. +44 is the step (0-5 via the table), and +48 carries the
        // item id in its low 15 bits. Paths that hand off or destroy the entity skip the blink
        // check.
        PSMemory r = (PSMemory)m;
        bool checkBlink = true;

        c.SP = c.SP - 96u;
        r.WriteU32(c.SP + 64u, c.S0);
        c.S0 = c.A0;
        r.WriteU32(c.SP + 88u, c.RA);
        r.WriteU32(c.SP + 84u, c.S5);
        r.WriteU32(c.SP + 80u, c.S4);
        r.WriteU32(c.SP + 76u, c.S3);
        r.WriteU32(c.SP + 72u, c.S2);
        r.WriteU32(c.SP + 68u, c.S1);
        c.V1 = r.ReadU16(c.S0 + 48u);
        c.V0 = r.ReadU16(c.S0 + 44u);
        // Steps 2-4 jump to step 5 when the byte at +72 is nonzero. Steps 0 and 1 wrap under the
        // unsigned subtraction, so they are excluded.
        c.V0 = c.V0 - 2u;
        c.V0 = (uint)((c.V0 < 3u) ? 1 : 0);
        // S2 keeps the id with bit 15 cleared. It is read before step 0 can zero +48.
        c.S2 = c.V1 & 32767u;
        if (c.V0 != 0u) {
            c.V0 = r.ReadU8(c.S0 + 72u);
            if (c.V0 != 0u) {
                c.V0 = 5u;
                r.WriteU16(c.S0 + 44u, (ushort)c.V0);
            } else {
                c.V0 = 5u;
            }
        }
        // The step is re-read because it may have just been forced to 5. Steps 6 and above skip
        // the table and go straight to the blink check.
        c.V1 = r.ReadU16(c.S0 + 44u);
        c.V0 = (uint)((c.V1 < 6u) ? 1 : 0);
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000u;
            c.At = c.At + c.V0;
            c.V0 = r.ReadU32(c.At - 19940u);
            switch (c.V0) {
                case 0x801A3740u:
                    c.V0 = 0x80040000u;
                    c.V0 = r.ReadU32(c.V0 - 13920u);
                    c.A0 = 0u;
                    // When this global word is nonzero, the entity is rewritten instead of
                    // initialised. It gets a new address at +40 and cleared params, and
                    // EntityPrizeDrop_chi runs in place of the blink step.
                    if (c.V0 != 0u) {
                        c.V0 = 0x801A0000u;
                        c.V0 = c.V0 + 11436u;
                        r.WriteU32(c.S0 + 40u, c.V0);
                        c.V0 = 3u;
                        r.WriteU16(c.S0 + 48u, (ushort)0);
                        r.WriteU16(c.S0 + 38u, (ushort)c.V0);
                        c.RA = 0x801A3770u;
                        SetStep_chi(c, m);
                        c.A0 = c.S0;
                        c.RA = 0x801A3778u;
                        EntityPrizeDrop_chi(c, m);
                        checkBlink = false;
                        break;
                    }
                    c.A0 = 0x80180000u;
                    c.A0 = c.A0 + 1564u;
                    c.RA = 0x801A3790u;
                    InitializeEntity_chi(c, m);
                    r.WriteU16(c.S0 + 124u, (ushort)0);
                    break;

                case 0x801A3798u:
                    c.A2 = c.SP + 16u;
                    c.A0 = (uint)(short)r.ReadU16(c.S0 + 2u);
                    c.A1 = (uint)(short)r.ReadU16(c.S0 + 6u);
                    c.V0 = 0x80040000u;
                    c.V0 = r.ReadU32(c.V0 - 14404u);
                    c.A3 = 0u;
                    c.RA = 0x801A37B8u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = r.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 7u;
                    c.S1 = 0u;
                    // Any of the low three result bits destroys the entity before a slot is taken.
                    if (c.V0 != 0u) {
                        c.A0 = c.S0;
                        c.RA = 0x801A3C40u;
                        DestroyEntity_chi(c, m);
                        break;
                    }
                    c.S5 = 0x801B0000u;
                    c.S5 = c.S5 - 3096u;
                    c.V0 = c.S1 << 16;
                    // Finds the first zero entry in the 32-entry halfword table. The shift pair
                    // turns S1 into a byte offset of twice the index. S1 ends as that index, or as
                    // 32 when every entry is taken.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = (uint)((int)c.V0 >> 15);
                        c.V0 = c.V0 + c.S5;
                        c.V0 = r.ReadU16(c.V0);
                        if (c.V0 == 0u) break;
                        c.V0 = c.S1 + 1u;
                        c.S1 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)(((int)c.V0 < 32) ? 1 : 0);
                        if (c.V0 == 0u) break;
                        c.V0 = c.S1 << 16;
                    }

                    c.V0 = c.S1 << 16;
                    c.S4 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)(((int)c.S4 < 32) ? 1 : 0);
                    bool allocated = false;
                    if (c.V0 != 0u) {
                        // A nonzero value n at +148 sets bit (n-1)&7 of byte (n-1)>>3 in the bit
                        // array, before allocation is tried. For example, 10 sets bit 1 of byte 1.
                        // Zero leaves the array alone.
                        c.V0 = (uint)(short)r.ReadU16(c.S0 + 148u);
                        c.A0 = c.V0;
                        if (c.V0 != 0u) {
                            c.A0 = c.A0 - 1u;
                            c.A1 = c.A0 << 16;
                            c.A1 = (uint)((int)c.A1 >> 19);
                            c.A0 = c.A0 & 7u;
                            c.V0 = 1u;
                            c.At = 0x80040000u;
                            c.At = c.At + c.A1;
                            c.V1 = r.ReadU8(c.At - 16484u);
                            c.V0 = c.V0 << ((int)c.A0 & 31);
                            c.V1 = c.V1 | c.V0;
                            c.At = 0x80040000u;
                            c.At = c.At + c.A1;
                            r.WriteU8(c.At - 16484u, (byte)c.V1);
                        }
                        c.A0 = 4u;
                        c.V0 = 0x80040000u;
                        c.V0 = r.ReadU32(c.V0 - 14408u);
                        c.A1 = 1u;
                        c.RA = 0x801A3878u;
                        Dispatcher.Call(c, m, c.V0);
                        // The result is read as a signed 16-bit index. -1 means the allocation
                        // failed, and the entity is then destroyed without blinking.
                        c.V0 = c.V0 << 16;
                        c.S3 = (uint)((int)c.V0 >> 16);
                        c.V0 = 0xFFFFFFFFu;
                        allocated = c.S3 != c.V0;
                        // This bit is loaded only on the allocation path. It is ORed into the word
                        // at +52 after the success check, so it has to stay inside this block.
                        c.V1 = 0x00800000u;
                    }
                    if (!allocated) {
                        c.A0 = c.S0;
                        c.RA = 0x801A3894u;
                        DestroyEntity_chi(c, m);
                        checkBlink = false;
                        break;
                    }

                    c.V0 = r.ReadU32(c.S0 + 52u);
                    r.WriteU32(c.S0 + 100u, c.S3);
                    c.V0 = c.V0 | c.V1;
                    r.WriteU32(c.S0 + 52u, c.V0);
                    c.V0 = c.S4 << 1;
                    c.V0 = c.V0 + c.S5;
                    // A nonzero entry marks the slot as taken, so later searches skip it. +140
                    // remembers which slot this entity holds.
                    c.V1 = 480u;
                    r.WriteU16(c.V0, (ushort)c.V1);
                    // Ids below 169 index 52-byte records in one table. Higher ids subtract 169
                    // and index 32-byte records in a second table. For example, id 5 reads offset
                    // 260 and id 200 reads offset 992.
                    c.V1 = c.S2 & 65535u;
                    c.V0 = (uint)((c.V1 < 169u) ? 1 : 0);
                    r.WriteU16(c.S0 + 140u, (ushort)c.S1);
                    if (c.V0 != 0u) {
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V1 = 0x80040000u;
                        c.V1 = r.ReadU32(c.V1 - 14288u);
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.A0 = r.ReadU16(c.V0 + 44u);
                        c.A1 = r.ReadU16(c.V0 + 46u);
                    } else {
                        c.S2 = c.S2 - 169u;
                        c.V0 = c.S2 & 65535u;
                        c.V1 = 0x80040000u;
                        c.V1 = r.ReadU32(c.V1 - 14284u);
                        c.V0 = c.V0 << 5;
                        c.V0 = c.V0 + c.V1;
                        c.A0 = r.ReadU16(c.V0 + 24u);
                        c.A1 = r.ReadU16(c.V0 + 26u);
                    }
                    c.V0 = 0x80040000u;
                    c.V0 = r.ReadU32(c.V0 - 14292u);
                    c.A2 = c.S4;
                    c.RA = 0x801A3930u;
                    Dispatcher.Call(c, m, c.V0);
                    // The index times 52 gives the record address from 0x80086FEC, so index 2 lies
                    // 104 bytes in. BlinkItem_chi uses the same formula with the index stored at
                    // +100.
                    c.V0 = c.S3 << 1;
                    c.V0 = c.V0 + c.S3;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.S3;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000u;
                    c.V1 = c.V1 + 28652u;
                    c.A3 = c.V0 + c.V1;
                    // The slot index sets the byte values written into the four 12-byte groups.
                    // Bits 0-2 pick a 16-step column and bits 3-4 pick a 16-step row above 128.
                    // For example, slot 9 gives 17 and 31 for the bytes at +12/+36 and +24/+48,
                    // and 145 and 159 for the bytes at +13/+25 and +37/+49. The search keeps the
                    // slot below 32, so the row bits fit.
                    c.V1 = c.S1;
                    c.A0 = c.V1 & 7u;
                    c.A0 = c.A0 << 4;
                    c.A1 = c.A0 | 1u;
                    c.A0 = c.A0 | 15u;
                    c.V1 = c.V1 & 24u;
                    c.V1 = c.V1 << 1;
                    c.A2 = c.V1 | 129u;
                    c.V1 = c.V1 | 143u;
                    c.V0 = 26u;
                    r.WriteU16(c.A3 + 26u, (ushort)c.V0);
                    c.V0 = c.S1 + 464u;
                    r.WriteU8(c.A3 + 49u, (byte)c.V1);
                    r.WriteU8(c.A3 + 37u, (byte)c.V1);
                    c.V1 = 128u;
                    r.WriteU16(c.A3 + 14u, (ushort)c.V0);
                    c.V0 = 6u;
                    r.WriteU8(c.A3 + 36u, (byte)c.A1);
                    r.WriteU8(c.A3 + 12u, (byte)c.A1);
                    r.WriteU8(c.A3 + 48u, (byte)c.A0);
                    r.WriteU8(c.A3 + 24u, (byte)c.A0);
                    r.WriteU8(c.A3 + 25u, (byte)c.A2);
                    r.WriteU8(c.A3 + 13u, (byte)c.A2);
                    r.WriteU16(c.A3 + 38u, (ushort)c.V1);
                    r.WriteU16(c.A3 + 50u, (ushort)c.V0);
                    c.V0 = r.ReadU16(c.S0 + 44u);
                    // V1 still holds 128 from the earlier load, so the blink countdown at +124
                    // starts at 128. The step then moves on to 2.
                    r.WriteU16(c.S0 + 124u, (ushort)c.V1);
                    c.V0 = c.V0 + 1u;
                    r.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    break;

                case 0x801A39C0u:
                    c.V0 = r.ReadU32(c.S0 + 12u);
                    c.A2 = c.SP + 16u;
                    // While the signed word at +12 is negative, a hit 7 above the position (result
                    // bits 0 or 2) clears that word before moving.
                    if ((int)c.V0 < 0) {
                        c.A3 = 0u;
                        c.A0 = (uint)(short)r.ReadU16(c.S0 + 2u);
                        c.A1 = (uint)(short)r.ReadU16(c.S0 + 6u);
                        c.V0 = 0x80040000u;
                        c.V0 = r.ReadU32(c.V0 - 14404u);
                        c.A1 = c.A1 - 7u;
                        c.RA = 0x801A39F0u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = r.ReadU32(c.SP + 16u);
                        c.V0 = c.V0 & 5u;
                        if (c.V0 != 0u) {
                            r.WriteU32(c.S0 + 12u, 0u);
                        }
                    }
                    c.RA = 0x801A3A10u;
                    MoveEntity_chi(c, m);
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    c.A0 = (uint)(short)r.ReadU16(c.S0 + 2u);
                    c.A1 = (uint)(short)r.ReadU16(c.S0 + 6u);
                    c.V0 = 0x80040000u;
                    c.V0 = r.ReadU32(c.V0 - 14404u);
                    c.A1 = c.A1 + 7u;
                    c.RA = 0x801A3A34u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = r.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 5u;
                    bool landed = false;
                    if (c.V0 != 0u) {
                        c.V0 = r.ReadU32(c.S0 + 12u);
                        // Landing needs a hit 7 below and a strictly positive +12. Zero or
                        // negative falls through to FallEntity_chi.
                        landed = (int)c.V0 > 0;
                        c.V0 = 240u;
                        if (landed) {
                            r.WriteU32(c.S0 + 8u, 0u);
                            r.WriteU32(c.S0 + 12u, 0u);
                            // The halfword at SP+40 lies 24 bytes into the result buffer and is
                            // added to +6. +128 gets 240 for the step 3 countdown.
                            c.A0 = r.ReadU16(c.SP + 40u);
                            c.V1 = r.ReadU16(c.S0 + 44u);
                            r.WriteU8(c.S0 + 128u, (byte)c.V0);
                            c.V0 = r.ReadU16(c.S0 + 6u);
                            c.V1 = c.V1 + 1u;
                            c.V0 = c.V0 + c.A0;
                            r.WriteU16(c.S0 + 6u, (ushort)c.V0);
                            r.WriteU16(c.S0 + 44u, (ushort)c.V1);
                        }
                    }
                    if (!landed) {
                        c.RA = 0x801A3A8Cu;
                        FallEntity_chi(c, m);
                    }
                    c.A0 = 0x80180000u;
                    c.A0 = c.A0 + 4680u;
                    c.A1 = 2u;
                    c.RA = 0x801A3A9Cu;
                    CheckFieldCollision_chi(c, m);
                    break;

                case 0x801A3AA4u:
                    c.A0 = 1u;
                    c.RA = 0x801A3AACu;
                    PrizeDropFall2_chi(c, m);
                    c.V0 = r.ReadU16(c.S0 + 48u);
                    c.V0 = c.V0 & 32768u;
                    c.V1 = 16u;
                    // While bit 15 of +48 is set, the slot entry is rewritten as 16 and the
                    // countdown is held, so the step never advances.
                    if (c.V0 != 0u) {
                        c.V0 = (uint)(short)r.ReadU16(c.S0 + 140u);
                        c.V0 = c.V0 << 1;
                        c.At = 0x801B0000u;
                        c.At = c.At + c.V0;
                        r.WriteU16(c.At - 3096u, (ushort)c.V1);
                        break;
                    }
                    // Byte countdown from 240. At zero it reloads 80 and advances to step 4.
                    c.V0 = r.ReadU8(c.S0 + 128u);
                    c.V0 = c.V0 - 1u;
                    r.WriteU8(c.S0 + 128u, (byte)c.V0);
                    c.V0 = c.V0 & 255u;
                    c.V1 = 80u;
                    if (c.V0 != 0u) break;
                    c.V0 = r.ReadU16(c.S0 + 44u);
                    r.WriteU8(c.S0 + 128u, (byte)c.V1);
                    c.V0 = c.V0 + 1u;
                    r.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    break;

                case 0x801A3B10u:
                    c.A0 = 1u;
                    c.RA = 0x801A3B18u;
                    PrizeDropFall2_chi(c, m);
                    // Adding 255 to the byte decrements it modulo 256. A0 keeps the unmasked sum,
                    // but only its bit 1 is used below, and that bit always matches the
                    // decremented count. For example, 79 has bit 1 set, so +50 gets 8; 77 has it
                    // clear, so +50 gets 2. The value switches every two calls.
                    c.V0 = r.ReadU8(c.S0 + 128u);
                    c.A0 = c.V0 + 255u;
                    c.V0 = c.A0;
                    r.WriteU8(c.S0 + 128u, (byte)c.V0);
                    c.V0 = c.V0 & 255u;
                    // The entity is destroyed once the 80 count runs out.
                    if (c.V0 == 0u) {
                        c.A0 = c.S0;
                        c.RA = 0x801A3C40u;
                        DestroyEntity_chi(c, m);
                        break;
                    }
                    c.V1 = r.ReadU32(c.S0 + 100u);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000u;
                    c.V1 = c.V1 + 28652u;
                    c.A3 = c.V0 + c.V1;
                    c.V0 = c.A0 & 2u;
                    if (c.V0 == 0u) {
                        c.V0 = 2u;
                    } else {
                        c.V0 = 8u;
                    }
                    r.WriteU16(c.A3 + 50u, (ushort)c.V0);
                    break;

                case 0x801A3B80u:
                    c.S1 = 0x80090000u;
                    c.S1 = c.S1 + 29712u;
                    c.V0 = r.ReadU32(c.S1);
                    // The call runs only while this word is nonzero. The word is then cleared, so
                    // the call happens once per nonzero value.
                    if (c.V0 != 0u) {
                        c.A0 = 0x80090000u;
                        c.A0 = r.ReadU32(c.A0 + 29716u);
                        c.V0 = 0x80040000u;
                        c.V0 = r.ReadU32(c.V0 - 14412u);
                        c.RA = 0x801A3BB4u;
                        Dispatcher.Call(c, m, c.V0);
                        r.WriteU32(c.S1, 0u);
                    }
                    c.V0 = 0x80040000u;
                    c.V0 = r.ReadU32(c.V0 - 14372u);
                    c.A0 = 1660u;
                    c.RA = 0x801A3BCCu;
                    Dispatcher.Call(c, m, c.V0);
                    // The same 169 split as in step 1. A0 becomes the index within the chosen
                    // table, and A1 is 0 or 2 to tell the tables apart.
                    c.A0 = c.S2 & 65535u;
                    c.V0 = (uint)((c.A0 < 169u) ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.V0 = c.A0 << 1;
                        c.A1 = 0u;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V1 = 0x80040000u;
                        c.V1 = r.ReadU32(c.V1 - 14288u);
                        c.V0 = c.V0 << 2;
                    } else {
                        c.S2 = c.S2 - 169u;
                        c.A0 = c.S2 & 65535u;
                        c.A1 = 2u;
                        c.V1 = 0x80040000u;
                        c.V1 = r.ReadU32(c.V1 - 14284u);
                        c.V0 = c.A0 << 5;
                    }
                    c.V0 = c.V0 + c.V1;
                    c.V1 = 0x80040000u;
                    c.V1 = r.ReadU32(c.V1 - 14260u);
                    // The record's first word goes into S1 so it survives the next call and is
                    // then passed to BottomCornerText_chi.
                    c.S1 = r.ReadU32(c.V0);
                    c.RA = 0x801A3C2Cu;
                    Dispatcher.Call(c, m, c.V1);
                    c.A0 = c.S1;
                    c.A1 = 1u;
                    c.RA = 0x801A3C38u;
                    BottomCornerText_chi(c, m);
                    c.A0 = c.S0;
                    c.RA = 0x801A3C40u;
                    DestroyEntity_chi(c, m);
                    break;

                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }

        // Only steps 2 and above blink. +124 counts down to 0 and stays there.
        if (checkBlink) {
            c.V0 = r.ReadU16(c.S0 + 44u);
            c.V0 = (uint)((c.V0 < 2u) ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = r.ReadU16(c.S0 + 124u);
                if (c.V0 != 0u) {
                    c.V0 = r.ReadU16(c.S0 + 124u);
                    c.V0 = c.V0 - 1u;
                    r.WriteU16(c.S0 + 124u, (ushort)c.V0);
                }
                c.A1 = r.ReadU16(c.S0 + 124u);
                c.A0 = c.S0;
                c.RA = 0x801A3C80u;
                BlinkItem_chi(c, m);
            }
        }

        c.RA = r.ReadU32(c.SP + 88u);
        c.S5 = r.ReadU32(c.SP + 84u);
        c.S4 = r.ReadU32(c.SP + 80u);
        c.S3 = r.ReadU32(c.SP + 76u);
        c.S2 = r.ReadU32(c.SP + 72u);
        c.S1 = r.ReadU32(c.SP + 68u);
        c.S0 = r.ReadU32(c.SP + 64u);
        c.SP = c.SP + 96u;
    }
#endif

    // Explosion.
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosion_chi(CpuContext c, IMemory m) {
        // Step 0 sets the entity up. Later calls add +12 to +4 and animate until AnimateEntity_chi
        // returns 0, and then the entity is destroyed.
        PSMemory r = (PSMemory)m;

        c.SP = c.SP - 24u;
        r.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        r.WriteU32(c.SP + 20u, c.RA);
        c.V0 = r.ReadU16(c.S0 + 44u);
        if (c.V0 == 0u) {
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 1576u;
            c.RA = 0x801A3550u;
            InitializeEntity_chi(c, m);
            c.V0 = 2u;
            r.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = r.ReadU16(c.S0 + 48u);
            c.V1 = 48u;
            r.WriteU16(c.S0 + 80u, (ushort)0);
            r.WriteU16(c.S0 + 82u, (ushort)0);
            // Any of bits 4-7 of +48 overrides +22 and replaces the 48 at +24 with 16.
            c.V0 = c.V0 & 240u;
            r.WriteU8(c.S0 + 24u, (byte)c.V1);
            if (c.V0 != 0u) {
                c.V0 = 33173u;
                r.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = 16u;
                r.WriteU8(c.S0 + 24u, (byte)c.V0);
            }

            c.V0 = r.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 & 65280u;
            c.V0 = c.V0 >> 8;
            if (c.V0 != 0u) {
                r.WriteU16(c.S0 + 36u, (ushort)c.V0);
            }

            // +48 is cut to its low 4 bits, which keeps both word-table lookups within 16 entries.
            // For example, 0x0321 stores 3 at +36, takes the override, and uses offset 4.
            c.V0 = r.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 & 15u;
            r.WriteU16(c.S0 + 48u, (ushort)c.V0);
            c.V0 = r.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 << 2;
            c.At = 0x80180000u;
            c.At = c.At + c.V0;
            c.V0 = r.ReadU32(c.At + 4692u);
            r.WriteU32(c.S0 + 12u, c.V0);
        } else {
            c.V0 = r.ReadU32(c.S0 + 4u);
            c.A0 = r.ReadU32(c.S0 + 12u);
            c.V1 = r.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 << 2;
            r.WriteU32(c.S0 + 4u, c.V0);
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.A0 = r.ReadU32(c.At + 4864u);
            c.A1 = c.S0;
            c.RA = 0x801A35F8u;
            AnimateEntity_chi(c, m);
            if (c.V0 == 0u) {
                c.A0 = c.S0;
                c.RA = 0x801A3608u;
                DestroyEntity_chi(c, m);
            }
        }

        c.RA = r.ReadU32(c.SP + 20u);
        c.S0 = r.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    // Puts the Blinking on items
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BlinkItem_chi(CpuContext c, IMemory m) {
        // A0 is the entity and A1 the blink timer. Writes ±7 around +2/+6 into the four 12-byte
        // groups of the record at +100, giving a 14-unit square. Bit 1 of A1 sets the three bytes
        // at +4 of each group to 255 or 128. For example, 127 gives 255, 125 gives 128, and 0
        // stays at 128.
        PSMemory r = (PSMemory)m;

        c.A2 = r.ReadU16(c.A0 + 2u);
        c.V1 = r.ReadU32(c.A0 + 100u);
        c.A3 = c.A2 - 7u;
        c.A2 = c.A2 + 7u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 28652u;
        c.T0 = c.V0 + c.V1;
        r.WriteU16(c.T0 + 32u, (ushort)c.A3);
        r.WriteU16(c.T0 + 8u, (ushort)c.A3);
        r.WriteU16(c.T0 + 44u, (ushort)c.A2);
        r.WriteU16(c.T0 + 20u, (ushort)c.A2);
        c.V0 = r.ReadU16(c.A0 + 6u);
        c.A1 = c.A1 & 2u;
        c.V1 = c.V0 - 7u;
        c.V0 = c.V0 + 7u;
        r.WriteU16(c.T0 + 22u, (ushort)c.V1);
        r.WriteU16(c.T0 + 10u, (ushort)c.V1);
        r.WriteU16(c.T0 + 46u, (ushort)c.V0);
        r.WriteU16(c.T0 + 34u, (ushort)c.V0);
        if (c.A1 == 0u) {
            c.V0 = 128u;
        } else {
            c.V0 = 255u;
        }

        r.WriteU8(c.T0 + 42u, (byte)c.V0);
        r.WriteU8(c.T0 + 30u, (byte)c.V0);
        r.WriteU8(c.T0 + 18u, (byte)c.V0);
        r.WriteU8(c.T0 + 6u, (byte)c.V0);
        r.WriteU8(c.T0 + 41u, (byte)c.V0);
        r.WriteU8(c.T0 + 29u, (byte)c.V0);
        r.WriteU8(c.T0 + 17u, (byte)c.V0);
        r.WriteU8(c.T0 + 5u, (byte)c.V0);
        r.WriteU8(c.T0 + 40u, (byte)c.V0);
        r.WriteU8(c.T0 + 28u, (byte)c.V0);
        r.WriteU8(c.T0 + 16u, (byte)c.V0);
        r.WriteU8(c.T0 + 4u, (byte)c.V0);
    }
}
