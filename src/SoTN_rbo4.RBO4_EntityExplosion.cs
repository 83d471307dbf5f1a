/*
 * Runs three per-frame entity routines. Each takes an entity record address in A0 and reads or
 * writes its fields through PSMemory at fixed offsets. Callee-saved registers are spilled to a
 * frame carved from c.SP and restored on the normal exit. RBO4_EntityExplosion initializes an
 * entity on its first step, then adds a per-frame 32-bit value and animates it until the animation
 * reports it is done. RBO4_EntityEquipItemDrop is a step machine keyed on the u16 at offset 44: it
 * claims one of 32 slots, fills a 52-byte-stride quad record, lets the item fall and land, counts
 * down, flashes and finally destroys it. From step 2 on it calls RBO4_BlinkItem, which recentres
 * that quad on the entity and sets its shade bytes from a countdown.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo4
{
    // Stack: 24 bytes
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_EntityExplosion(CpuContext c, IMemory m)
    {
        // The entity address arrives in A0 and stays in S0 for the whole call. S0 and RA go into a
        // 24-byte frame because the called routines are entered with RA set and may change both.
        var ps1 = (PSMemory)m;
        c.SP -= 24;
        ps1.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        ps1.WriteU32(c.SP + 20, c.RA);
        // The u16 at offset 44 acts as the step. Zero means the entity is not set up yet, so the
        // first call initializes it and every later call animates it.
        c.V0 = ps1.ReadU16(c.S0 + 44);

        if (c.V0 == 0)
        {
            c.A0 = 0x80180000u;
            c.A0 += 0x478;
            c.RA = 0x8019E4E8;
            RBO4_InitializeEntity(c, m);
            // Once RBO4_InitializeEntity has run, offset 84 is set to 2 and the u16s at offsets 80
            // and 82 are cleared.
            c.V0 = 2;
            ps1.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = ps1.ReadU16(c.S0 + 48);
            c.V1 = 48;
            ps1.WriteU16(c.S0 + 80, (ushort)0x0);
            ps1.WriteU16(c.S0 + 82, (ushort)0x0);
            // Bits 4-7 of the u16 parameter at offset 48 choose the variant. Zero leaves byte 24
            // at 48. Nonzero writes 0x8195 to offset 22 and overwrites byte 24 with 0x10.
            c.V0 = c.V0 & 0xF0;

            if (c.V0 == 0)
            {
                ps1.WriteU8(c.S0 + 24, (byte)c.V1);
            }
            else
            {
                ps1.WriteU8(c.S0 + 24, (byte)c.V1);
                c.V0 = 0x8195;
                ps1.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 0x10;
                ps1.WriteU8(c.S0 + 24, (byte)c.V0);
            }

            // The parameter's high byte, shifted down, is written to offset 36 only when nonzero,
            // so a zero high byte keeps whatever the init routine stored there.
            c.V0 = ps1.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & 0xFF00;

            if (c.V0 == 0)
            {
                c.V0 = (uint)((int)c.V0 >> 8);
            }
            else
            {
                c.V0 = (uint)((int)c.V0 >> 8);
                ps1.WriteU16(c.S0 + 36, (ushort)c.V0);
            }

            // Only the low four bits stay in offset 48. They index 32-bit tables at 0x80180000 +
            // 4240 and 0x80180000 + 4412. Example: parameter 0x0213 takes the 0x10 variant, writes
            // 2 to offset 36 and keeps index 3, so the word at 0x80180000 + 4240 + 12 goes into
            // offset 12.
            c.V0 = ps1.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & 15;
            ps1.WriteU16(c.S0 + 48, (ushort)c.V0);
            c.V0 = ps1.ReadU16(c.S0 + 48);
            c.V0 = c.V0 << 2;
            c.At = 0x80180000u;
            c.At += c.V0;
            c.V0 = ps1.ReadU32(c.At + 4240);
            ps1.WriteU32(c.S0 + 12, c.V0);
        }
        else
        {
            // Every later frame adds the 32-bit word at offset 12 to the one at offset 4, wrapping
            // on overflow. The word picked at init therefore acts as a fixed per-frame step.
            c.V0 = ps1.ReadU32(c.S0 + 4);
            c.A0 = ps1.ReadU32(c.S0 + 12);
            c.V1 = ps1.ReadU16(c.S0 + 48);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 << 2;
            ps1.WriteU32(c.S0 + 4, c.V0);
            c.At = 0x80180000u;
            c.At += c.V1;
            // The animation data comes from the second table, indexed by the same low nibble.
            // RBO4_AnimateEntity gets it in A0 and the entity in A1.
            c.A0 = ps1.ReadU32(c.At + 4412);
            c.A1 = c.S0;
            c.RA = 0x8019E590;
            RBO4_AnimateEntity(c, m);

            // A zero result in V0 from RBO4_AnimateEntity ends the entity through
            // DestroyEntity_rbo4.
            if (c.V0 == 0)
            {
                c.A0 = c.S0;
                c.RA = 0x8019E5A0;
                DestroyEntity_rbo4(c, m);
            }
        }

        c.RA = ps1.ReadU32(c.SP + 20);
        c.S0 = ps1.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    // Stack: 0 bytes
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_BlinkItem(CpuContext c, IMemory m)
    {
        // Takes the entity in A0 and a countdown value in A1. It calls nothing, so it needs no
        // stack frame. Offset 2 supplies the X coordinate.
        var ps1 = (PSMemory)m;
        c.A2 = ps1.ReadU16(c.A0 + 2);
        c.V1 = ps1.ReadU32(c.A0 + 100);
        c.A3 = c.A2 - 7;
        c.A2 = c.A2 + 7;
        // The 32-bit index at offset 100 is scaled by 52 through shifts and adds (13 times the
        // index, then times 4). Example: index 2 gives 104, so the record starts at 0x80086FEC +
        // 104.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 0x6FEC;
        c.T0 = c.V0 + c.V1;
        // The four coordinate pairs sit at offsets 8/10, 20/22, 32/34 and 44/46, 12 bytes apart,
        // and form a 14-unit square around the entity. Example: x = 100, y = 50 gives corners at
        // 93 and 107 across and 43 and 57 down.
        ps1.WriteU16(c.T0 + 32, (ushort)c.A3);
        ps1.WriteU16(c.T0 + 8, (ushort)c.A3);
        ps1.WriteU16(c.T0 + 44, (ushort)c.A2);
        ps1.WriteU16(c.T0 + 20, (ushort)c.A2);
        c.V0 = ps1.ReadU16(c.A0 + 6);
        // Only bit 1 of the countdown matters: set gives 0xFF, clear gives 0x80. While counting
        // down, the value switches every two counts, e.g. 7 and 6 give 0xFF, 5 and 4 give 0x80.
        // Zero settles at 0x80.
        c.A1 = c.A1 & 2;
        c.V1 = c.V0 - 7;
        c.V0 = c.V0 + 7;
        ps1.WriteU16(c.T0 + 22, (ushort)c.V1);
        ps1.WriteU16(c.T0 + 10, (ushort)c.V1);
        ps1.WriteU16(c.T0 + 46, (ushort)c.V0);

        if (c.A1 == 0)
        {
            ps1.WriteU16(c.T0 + 34, (ushort)c.V0);
            c.V0 = 0x80;
        }
        else
        {
            ps1.WriteU16(c.T0 + 34, (ushort)c.V0);
            c.V0 = 0xFF;
        }

        // One value fills the three bytes in front of each coordinate pair (4-6, 16-18, 28-30,
        // 40-42), so all four corners match.
        ps1.WriteU8(c.T0 + 42, (byte)c.V0);
        ps1.WriteU8(c.T0 + 30, (byte)c.V0);
        ps1.WriteU8(c.T0 + 18, (byte)c.V0);
        ps1.WriteU8(c.T0 + 6, (byte)c.V0);
        ps1.WriteU8(c.T0 + 41, (byte)c.V0);
        ps1.WriteU8(c.T0 + 29, (byte)c.V0);
        ps1.WriteU8(c.T0 + 17, (byte)c.V0);
        ps1.WriteU8(c.T0 + 5, (byte)c.V0);
        ps1.WriteU8(c.T0 + 40, (byte)c.V0);
        ps1.WriteU8(c.T0 + 28, (byte)c.V0);
        ps1.WriteU8(c.T0 + 16, (byte)c.V0);
        ps1.WriteU8(c.T0 + 4, (byte)c.V0);
    }

    // Stack: 96 bytes
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO4_EntityEquipItemDrop(CpuContext c, IMemory m)
    {
        var ps1 = (PSMemory)m;
        // These flags stand in for jumps. destroyItem destroys the entity after the switch;
        // finished skips the blink tail; slotFound marks a claimed slot; landed skips
        // RBO4_FallEntity.
        bool destroyItem = false;
        bool finished = false;
        bool slotFound = false;
        bool landed = false;
        // The 96-byte frame holds S0-S5 and RA, plus a result buffer at SP+16 that the probe
        // function pointer fills.
        c.SP -= 96;
        ps1.WriteU32(c.SP + 64, c.S0);
        c.S0 = c.A0;
        ps1.WriteU32(c.SP + 88, c.RA);
        ps1.WriteU32(c.SP + 84, c.S5);
        ps1.WriteU32(c.SP + 80, c.S4);
        ps1.WriteU32(c.SP + 76, c.S3);
        ps1.WriteU32(c.SP + 72, c.S2);
        ps1.WriteU32(c.SP + 68, c.S1);
        c.V1 = ps1.ReadU16(c.S0 + 48);
        c.V0 = ps1.ReadU16(c.S0 + 44);
        // In the unsigned compare, step minus 2 is below 3 only for steps 2, 3 and 4, since steps
        // 0 and 1 wrap to huge values. In those steps a nonzero byte at offset 72 forces the step
        // to 5.
        c.V0 = c.V0 - 2;
        c.V0 = (uint)(c.V0 < 3u ? 1 : 0);

        if (c.V0 == 0)
        {
            // S2 keeps the parameter without bit 15 as the item id. Bit 15 is tested separately in
            // one of the steps.
            c.S2 = c.V1 & 32767;
        }
        else
        {
            c.S2 = c.V1 & 32767;
            c.V0 = ps1.ReadU8(c.S0 + 72);

            if (c.V0 == 0)
            {
                c.V0 = 5;
            }
            else
            {
                c.V0 = 5;
                ps1.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
        }

        c.V1 = ps1.ReadU16(c.S0 + 44);
        // The step is a zero-extended u16, so only steps 0-5 reach the jump table. Higher steps go
        // straight to the blink tail.
        c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);

        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 0x80190000u;
            c.At += c.V0;
            // The jump table at 0x80190000 + 29892 maps step times 4 to a target address, and each
            // known target runs its block. Any other target goes to Dispatcher.Call, and the
            // method returns immediately after.
            c.V0 = ps1.ReadU32(c.At + 29892);

            switch (c.V0)
            {
                case 0x8019E6D8u:
                    c.V0 = 0x80040000u;
                    // When the word at 0x80040000 - 13920 is nonzero, the entity is reset instead.
                    // Offset 40 gets 0x801A0000 - 9148, the parameter is cleared, offset 38
                    // becomes 3, func_8019CE64 runs with A0 = 0, then RBO4_EntityPrizeDrop takes
                    // over the same entity. finished keeps the blink tail off it.
                    c.V0 = ps1.ReadU32(c.V0 - 13920);

                    if (c.V0 == 0)
                    {
                        c.A0 = 0;
                    }
                    else
                    {
                        c.A0 = 0;
                        c.V0 = 0x801A0000u;
                        c.V0 = c.V0 - 9148;
                        ps1.WriteU32(c.S0 + 40, c.V0);
                        c.V0 = 3;
                        ps1.WriteU16(c.S0 + 48, (ushort)0x0);
                        ps1.WriteU16(c.S0 + 38, (ushort)c.V0);
                        c.RA = 0x8019E708;
                        func_8019CE64(c, m);
                        c.A0 = c.S0;
                        c.RA = 0x8019E710;
                        RBO4_EntityPrizeDrop(c, m);
                        finished = true;
                        break;
                    }

                    // Normal setup runs RBO4_InitializeEntity and clears the blink countdown at
                    // offset 124.
                    c.A0 = 0x80180000u;
                    c.A0 += 0x46C;
                    c.RA = 0x8019E728;
                    RBO4_InitializeEntity(c, m);
                    ps1.WriteU16(c.S0 + 124, (ushort)0x0);
                    break;

                case 0x8019E730u:
                    // Probes the entity's own position through the function pointer at 0x80040000
                    // - 14404, with sign-extended x and y and the buffer at SP+16. Any of the low
                    // three bits in the first result word destroys the item before a slot is
                    // claimed.
                    c.A2 = c.SP + 16;
                    c.A0 = (uint)(short)ps1.ReadU16(c.S0 + 2);
                    c.A1 = (uint)(short)ps1.ReadU16(c.S0 + 6);
                    c.V0 = 0x80040000u;
                    c.V0 = ps1.ReadU32(c.V0 - 14404);
                    c.A3 = 0;
                    c.RA = 0x8019E750;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = ps1.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 7;

                    if (c.V0 != 0)
                    {
                        c.S1 = 0;
                        destroyItem = true;
                        break;
                    }

                    c.S1 = 0;
                    c.S5 = 0x801A0000u;
                    c.S5 = c.S5 + 23524;
                    // Scans 32 u16 slots starting at 0x801A0000 + 23524. The index is kept as a
                    // 16-bit value, and shifting it left 16 then arithmetically right 15 turns it
                    // into a byte offset (index times 2). The loop stops at the first zero entry
                    // with S1 as its index, or with S1 = 32 when all slots are taken.
                    c.V0 = c.S1 << 16;

                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = (uint)((int)c.V0 >> 15);
                        c.V0 = c.V0 + c.S5;
                        c.V0 = ps1.ReadU16(c.V0);

                        if (c.V0 == 0)
                        {
                            c.V0 = c.S1 + 1;
                            break;
                        }
                        c.V0 = c.S1 + 1;
                        c.S1 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);

                        if (c.V0 == 0)
                            break;
                        c.V0 = c.S1 << 16;
                    }

                    c.V0 = c.S1 << 16;
                    c.V0 = c.S1 << 16;
                    c.S4 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.S4 < 32 ? 1 : 0);

                    if (c.V0 != 0)
                    {
                        // A nonzero signed value n at offset 148 sets bit (n-1)&7 in byte (n-1)>>3
                        // of the byte array at 0x80040000 - 16484. Example: 11 gives byte 1, bit
                        // 2, ORed with 0x04. Zero skips this.
                        c.V0 = (uint)(short)ps1.ReadU16(c.S0 + 148);

                        if (c.V0 == 0)
                        {
                            c.A0 = c.V0;
                        }
                        else
                        {
                            c.A0 = c.V0;
                            c.A0 = c.A0 - 1;
                            c.A1 = c.A0 << 16;
                            c.A1 = (uint)((int)c.A1 >> 19);
                            c.A0 = c.A0 & 7;
                            c.V0 = 1;
                            c.At = 0x80040000u;
                            c.At += c.A1;
                            c.V1 = ps1.ReadU8(c.At - 16484);
                            c.V0 = c.V0 << (int)c.A0;
                            c.V1 = c.V1 | c.V0;
                            c.At = 0x80040000u;
                            c.At += c.A1;
                            ps1.WriteU8(c.At - 16484, (byte)c.V1);
                        }

                        // The function at 0x80040000 - 14408 is called with A0 = 4 and A1 = 1, and
                        // its result is sign-extended from 16 bits into S3. A result of -1, like a
                        // full slot table, destroys the entity and sets finished.
                        c.A0 = 4;
                        c.V0 = 0x80040000u;
                        c.V0 = ps1.ReadU32(c.V0 - 14408);
                        c.A1 = 1;
                        c.RA = 0x8019E810;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.S3 = (uint)((int)c.V0 >> 16);
                        c.V0 = 0xFFFFFFFFu;

                        if (c.S3 != c.V0)
                        {
                            c.V1 = 0x800000;
                            slotFound = true;
                        }
                        else
                        {
                            c.V1 = 0x800000;
                        }
                    }

                    if (!slotFound)
                    {
                        c.A0 = c.S0;
                        c.RA = 0x8019E82C;
                        DestroyEntity_rbo4(c, m);
                        finished = true;
                        break;
                    }

                    // S3 is stored at offset 100 so RBO4_BlinkItem and later steps can find the
                    // 52-byte record. Bit 23 is set in the word at offset 52. The slot gets 0x1E0,
                    // so later scans pass over it.
                    c.V0 = ps1.ReadU32(c.S0 + 52);
                    ps1.WriteU32(c.S0 + 100, c.S3);
                    c.V0 = c.V0 | c.V1;
                    ps1.WriteU32(c.S0 + 52, c.V0);
                    c.V0 = c.S4 << 1;
                    c.V0 = c.V0 + c.S5;
                    c.V1 = 0x1E0;
                    ps1.WriteU16(c.V0, (ushort)c.V1);
                    c.V1 = c.S2 & 65535;
                    // Ids below 169 use the table pointed to from 0x80040000 - 14288 at id times
                    // 52, reading the pair at +44/+46. Higher ids use the table pointed to from
                    // 0x80040000 - 14284 at (id - 169) times 32, reading +24/+26. Example: id 170
                    // reads entry 1 at byte 32. Both paths save the slot index at offset 140.
                    c.V0 = (uint)(c.V1 < 169 ? 1 : 0);

                    if (c.V0 == 0)
                    {
                        ps1.WriteU16(c.S0 + 140, (ushort)c.S1);
                        c.S2 = c.S2 - 169;
                        c.V0 = c.S2 & 65535;
                        c.V1 = 0x80040000u;
                        c.V1 = ps1.ReadU32(c.V1 - 14284);
                        c.V0 = c.V0 << 5;
                        c.V0 = c.V0 + c.V1;
                        c.A0 = ps1.ReadU16(c.V0 + 24);
                        c.A1 = ps1.ReadU16(c.V0 + 26);
                    }
                    else
                    {
                        ps1.WriteU16(c.S0 + 140, (ushort)c.S1);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V1 = 0x80040000u;
                        c.V1 = ps1.ReadU32(c.V1 - 14288);
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.A0 = ps1.ReadU16(c.V0 + 44);
                        c.A1 = ps1.ReadU16(c.V0 + 46);
                    }

                    c.V0 = 0x80040000u;
                    // The function at 0x80040000 - 14292 receives that pair in A0/A1 and the slot
                    // index in A2.
                    c.V0 = ps1.ReadU32(c.V0 - 14292);
                    c.A2 = c.S4;
                    c.RA = 0x8019E8C8;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.S3 << 1;
                    c.V0 = c.V0 + c.S3;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.S3;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000u;
                    c.V1 = c.V1 + 0x6FEC;
                    c.A3 = c.V0 + c.V1;
                    // The slot index places the quad on an 8-column grid of 16-unit cells. Bits
                    // 0-2 pick the column for the bytes at 12/36 (col*16+1) and 24/48 (col*16+15).
                    // Bits 3-4 pick the row for 13/25 (+0x81) and 37/49 (+0x8F). Example: slot 10
                    // gives 0x21, 0x2F, 0x91 and 0x9F.
                    c.V1 = c.S1;
                    c.A0 = c.V1 & 7;
                    c.A0 = c.A0 << 4;
                    c.A1 = c.A0 | 1;
                    c.A0 = c.A0 | 15;
                    c.V1 = c.V1 & 24;
                    c.V1 = c.V1 << 1;
                    c.A2 = c.V1 | 129;
                    c.V1 = c.V1 | 143;
                    // The record also gets 0x1A at +26, 464 plus the slot at +14, 0x80 at +38 and
                    // 6 at +50.
                    c.V0 = 0x1A;
                    ps1.WriteU16(c.A3 + 26, (ushort)c.V0);
                    c.V0 = c.S1 + 464;
                    ps1.WriteU8(c.A3 + 49, (byte)c.V1);
                    ps1.WriteU8(c.A3 + 37, (byte)c.V1);
                    c.V1 = 0x80;
                    ps1.WriteU16(c.A3 + 14, (ushort)c.V0);
                    c.V0 = 6;
                    ps1.WriteU8(c.A3 + 36, (byte)c.A1);
                    ps1.WriteU8(c.A3 + 12, (byte)c.A1);
                    ps1.WriteU8(c.A3 + 48, (byte)c.A0);
                    ps1.WriteU8(c.A3 + 24, (byte)c.A0);
                    ps1.WriteU8(c.A3 + 25, (byte)c.A2);
                    ps1.WriteU8(c.A3 + 13, (byte)c.A2);
                    ps1.WriteU16(c.A3 + 38, (ushort)c.V1);
                    ps1.WriteU16(c.A3 + 50, (ushort)c.V0);
                    c.V0 = ps1.ReadU16(c.S0 + 44);
                    // Offset 124 is loaded with 0x80, which the blink tail counts down one per
                    // frame. The step then advances.
                    ps1.WriteU16(c.S0 + 124, (ushort)c.V1);
                    c.V0 = c.V0 + 1;
                    ps1.WriteU16(c.S0 + 44, (ushort)c.V0);
                    break;

                case 0x8019E958u:
                    // While the 32-bit value at offset 12 is negative, a probe 7 units above the
                    // entity (y - 7) zeroes it when bit 0 or bit 2 of the result is set.
                    c.V0 = ps1.ReadU32(c.S0 + 12);

                    if ((int)c.V0 >= 0)
                    {
                        c.A2 = c.SP + 16;
                    }
                    else
                    {
                        c.A2 = c.SP + 16;
                        c.A3 = 0;
                        c.A0 = (uint)(short)ps1.ReadU16(c.S0 + 2);
                        c.A1 = (uint)(short)ps1.ReadU16(c.S0 + 6);
                        c.V0 = 0x80040000u;
                        c.V0 = ps1.ReadU32(c.V0 - 14404);
                        c.A1 = c.A1 - 7;
                        c.RA = 0x8019E988;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = ps1.ReadU32(c.SP + 16);
                        c.V0 = c.V0 & 5;

                        if (c.V0 != 0)
                        {
                            ps1.WriteU32(c.S0 + 12, 0);
                        }
                    }

                    c.RA = 0x8019E9A8;
                    // func_8019C5D8 runs on every frame of this step, followed by a probe 7 units
                    // below the entity.
                    func_8019C5D8(c, m);
                    c.A2 = c.SP + 16;
                    c.A3 = 0;
                    c.A0 = (uint)(short)ps1.ReadU16(c.S0 + 2);
                    c.A1 = (uint)(short)ps1.ReadU16(c.S0 + 6);
                    c.V0 = 0x80040000u;
                    c.V0 = ps1.ReadU32(c.V0 - 14404);
                    c.A1 = c.A1 + 7;
                    c.RA = 0x8019E9CC;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = ps1.ReadU32(c.SP + 16);
                    c.V0 = c.V0 & 5;

                    if (c.V0 != 0)
                    {
                        // A hit below counts as landing only while the value at offset 12 is
                        // positive. Landing clears offsets 8 and 12, sets the timer byte at offset
                        // 128 to 240, adds the u16 at SP+40 (buffer offset 24) to y and advances
                        // the step. RBO4_CheckFieldCollision runs whether or not the item landed.
                        c.V0 = ps1.ReadU32(c.S0 + 12);

                        if ((int)c.V0 <= 0)
                        {
                            c.V0 = 0xF0;
                        }
                        else
                        {
                            c.V0 = 0xF0;
                            ps1.WriteU32(c.S0 + 8, 0);
                            ps1.WriteU32(c.S0 + 12, 0);
                            c.A0 = ps1.ReadU16(c.SP + 40);
                            c.V1 = ps1.ReadU16(c.S0 + 44);
                            ps1.WriteU8(c.S0 + 128, (byte)c.V0);
                            c.V0 = ps1.ReadU16(c.S0 + 6);
                            c.V1 = c.V1 + 1;
                            c.V0 = c.V0 + c.A0;
                            ps1.WriteU16(c.S0 + 6, (ushort)c.V0);
                            ps1.WriteU16(c.S0 + 44, (ushort)c.V1);
                            landed = true;
                        }
                    }

                    if (!landed)
                    {
                        c.RA = 0x8019EA24;
                        RBO4_FallEntity(c, m);
                    }

                    c.A0 = 0x80180000u;
                    c.A0 += 0x1084;
                    c.A1 = 2;
                    c.RA = 0x8019EA34;
                    RBO4_CheckFieldCollision(c, m);
                    break;

                case 0x8019EA3Cu:
                    c.A0 = 1;
                    c.RA = 0x8019EA44;
                    RBO4_PrizeDropFall2(c, m);
                    c.V0 = ps1.ReadU16(c.S0 + 48);
                    // With bit 15 of the parameter set, the item writes 16 into its own slot entry
                    // (index at offset 140) on every frame and never touches the timer.
                    c.V0 = c.V0 & 32768;

                    if (c.V0 != 0)
                    {
                        c.V1 = 16;
                        c.V0 = (uint)(short)ps1.ReadU16(c.S0 + 140);
                        c.V0 = c.V0 << 1;
                        c.At = 0x801A0000u;
                        c.At += c.V0;
                        ps1.WriteU16(c.At + 23524, (ushort)c.V1);
                        break;
                    }

                    c.V1 = 16;
                    // Otherwise the timer byte at offset 128 counts down from 240. When it reaches
                    // zero it is reloaded with 80 and the step advances.
                    c.V0 = ps1.ReadU8(c.S0 + 128);
                    c.V0 = c.V0 - 1;
                    ps1.WriteU8(c.S0 + 128, (byte)c.V0);
                    c.V0 = c.V0 & 255;

                    if (c.V0 != 0)
                    {
                        c.V1 = 80;
                        break;
                    }

                    c.V1 = 80;
                    c.V0 = ps1.ReadU16(c.S0 + 44);
                    ps1.WriteU8(c.S0 + 128, (byte)c.V1);
                    c.V0 = c.V0 + 1;
                    ps1.WriteU16(c.S0 + 44, (ushort)c.V0);
                    break;

                case 0x8019EAA8u:
                    c.A0 = 1;
                    c.RA = 0x8019EAB0;
                    RBO4_PrizeDropFall2(c, m);
                    c.V0 = ps1.ReadU8(c.S0 + 128);
                    // Adding 255 to the byte is a decrement modulo 256, and the unmasked sum in A0
                    // keeps the same bit 1 as the new count. Zero destroys the item. Otherwise
                    // record offset 50 gets 8 when bit 1 is set and 2 when clear: counts 79 and 78
                    // give 8, 77 and 76 give 2.
                    c.A0 = c.V0 + 255;
                    c.V0 = c.A0;
                    ps1.WriteU8(c.S0 + 128, (byte)c.V0);
                    c.V0 = c.V0 & 255;

                    if (c.V0 == 0)
                    {
                        destroyItem = true;
                        break;
                    }
                    c.V1 = ps1.ReadU32(c.S0 + 100);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000u;
                    c.V1 = c.V1 + 0x6FEC;
                    c.A3 = c.V0 + c.V1;
                    c.V0 = c.A0 & 2;

                    if (c.V0 == 0)
                    {
                        c.V0 = 8;
                    }
                    else
                    {
                        c.V0 = 8;
                        ps1.WriteU16(c.A3 + 50, (ushort)c.V0);
                        break;
                    }

                    c.V0 = 2;
                    ps1.WriteU16(c.A3 + 50, (ushort)c.V0);
                    break;

                case 0x8019EB18u:
                    c.S1 = 0x80090000u;
                    c.S1 = c.S1 + 0x7410;
                    // A nonzero word at 0x80090000 + 0x7410 makes the word at 0x80090000 + 29716
                    // go to the function at 0x80040000 - 14412, and the first word is then
                    // cleared.
                    c.V0 = ps1.ReadU32(c.S1);

                    if (c.V0 != 0)
                    {
                        c.A0 = 0x80090000u;
                        c.A0 = ps1.ReadU32(c.A0 + 29716);
                        c.V0 = 0x80040000u;
                        c.V0 = ps1.ReadU32(c.V0 - 14412);
                        c.RA = 0x8019EB4C;
                        Dispatcher.Call(c, m, c.V0);
                        ps1.WriteU32(c.S1, 0);
                    }

                    c.V0 = 0x80040000u;
                    c.V0 = ps1.ReadU32(c.V0 - 14372);
                    c.A0 = 0x67C;
                    c.RA = 0x8019EB64;
                    Dispatcher.Call(c, m, c.V0);
                    // The id split matches slot setup. Below 169 it passes the id and A1 = 0 and
                    // uses the id*52 record. Otherwise it passes id - 169 and A1 = 2 and uses the
                    // (id - 169)*32 record. The record's first word is then handed to
                    // RBO4_BottomCornerText with A1 = 1.
                    c.A0 = c.S2 & 65535;
                    c.V0 = (uint)(c.A0 < 169 ? 1 : 0);

                    if (c.V0 == 0)
                    {
                        c.V0 = c.A0 << 1;
                        c.S2 = c.S2 - 169;
                        c.A0 = c.S2 & 65535;
                        c.A1 = 2;
                        c.V1 = 0x80040000u;
                        c.V1 = ps1.ReadU32(c.V1 - 14284);
                        c.V0 = c.A0 << 5;
                    }
                    else
                    {
                        c.V0 = c.A0 << 1;
                        c.A1 = 0;
                        c.V0 = c.V0 + c.A0;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A0;
                        c.V1 = 0x80040000u;
                        c.V1 = ps1.ReadU32(c.V1 - 14288);
                        c.V0 = c.V0 << 2;
                    }

                    c.V0 = c.V0 + c.V1;
                    c.V1 = 0x80040000u;
                    c.V1 = ps1.ReadU32(c.V1 - 14260);
                    c.S1 = ps1.ReadU32(c.V0);
                    c.RA = 0x8019EBC4;
                    Dispatcher.Call(c, m, c.V1);
                    c.A0 = c.S1;
                    c.A1 = 1;
                    c.RA = 0x8019EBD0;
                    RBO4_BottomCornerText(c, m);
                    destroyItem = true;
                    break;

                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }

            if (destroyItem)
            {
                c.A0 = c.S0;
                c.RA = 0x8019EBD8;
                DestroyEntity_rbo4(c, m);
            }
        }

        // Unless finished was set, steps 2 and above decrement offset 124 until it reaches zero.
        // Then RBO4_BlinkItem gets the entity and the current countdown.
        if (!finished)
        {
            c.V0 = ps1.ReadU16(c.S0 + 44);
            c.V0 = (uint)((int)c.V0 < 2 ? 1 : 0);

            if (c.V0 == 0)
            {
                c.V0 = ps1.ReadU16(c.S0 + 124);

                if (c.V0 != 0)
                {
                    c.V0 = ps1.ReadU16(c.S0 + 124);
                    c.V0 = c.V0 - 1;
                    ps1.WriteU16(c.S0 + 124, (ushort)c.V0);
                }

                c.A1 = ps1.ReadU16(c.S0 + 124);
                c.A0 = c.S0;
                c.RA = 0x8019EC18;
                RBO4_BlinkItem(c, m);
            }
        }

        // Restores S0-S5 and RA from the frame and pops the 96 bytes, in reverse of the prologue.
        c.RA = ps1.ReadU32(c.SP + 88);
        c.S5 = ps1.ReadU32(c.SP + 84);
        c.S4 = ps1.ReadU32(c.SP + 80);
        c.S3 = ps1.ReadU32(c.SP + 76);
        c.S2 = ps1.ReadU32(c.SP + 72);
        c.S1 = ps1.ReadU32(c.SP + 68);
        c.S0 = ps1.ReadU32(c.SP + 64);
        c.SP += 96;
    }
}
