/*
 * Runs three routines against a CPU register context and a memory interface: an explosion entity
 * update, a helper that fills and shades one 52-byte record in a table at 0x80086FEC, and a
 * multi-step state machine for a dropped item entity. Each entity routine takes the entity's
 * address in A0 and keeps it in S0. It saves the registers it uses in a frame carved from SP and
 * restores them before leaving. The halfword at entity offset 0x2C is a step counter that selects
 * the work done, and zero means not yet set up. Calls go either straight to C# methods or through
 * Dispatcher.Call with a target address, with RA loaded first. The item drop routine calls
 * BlinkItem_rare with the entity in A0 and a countdown in A1.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

using AU16 = System.ReadOnlySpan<ushort>;
using AS16 = System.ReadOnlySpan<short>;
using AU8 = System.ReadOnlySpan<byte>;
using AS8 = System.ReadOnlySpan<sbyte>;
using AS32 = System.ReadOnlySpan<int>;
using AU32 = System.ReadOnlySpan<uint>;
using AU64 = System.ReadOnlySpan<ulong>;
using AR4 = System.ReadOnlySpan<float>;
using AR8 = System.ReadOnlySpan<double>;
using AB = System.ReadOnlySpan<bool>;

namespace Recompiled
{
#pragma warning disable
    public static partial class SoTN_rare
    {
        /// <summary>
        /// Updates one explosion entity per call. On step 0 it initializes from the data at
        /// 0x80180724 and decodes the parameter halfword at 0x30. On later steps it adds the word
        /// at 0x0C to the word at 0x04 and runs AnimateEntity_rare with a pointer from a table at
        /// 0x801813C0. When that call returns zero in V0, it passes the entity to the routine at
        /// 0x801A9F58.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosion_rare(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException for any IMemory that is not a PSMemory; the
            // same holds in each routine here.
            PSMemory mem = (PSMemory)m;
            // A 0x18-byte frame holds S0 at +0x10 and RA at +0x14. The call setup below overwrites
            // RA, so RA must be stored before it.
            c.SP -= 0x00000018u;
            mem.WriteU32(c.SP + 0x00000010, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x00000014, c.RA);
            c.V0 = mem.ReadU16(c.S0 + 0x0000002C);
            if (c.V0 == 0x00000000)
            {
                c.A0 = 0x80180000;
                c.A0 += 0x00000724;
                c.RA = 0x801AC21C;
                InitializeEntity_rare(c, m);
                // These three writes come after InitializeEntity_rare, so 0x54 ends as 2 and 0x50
                // and 0x52 end as zero, whatever the initializer left there.
                c.V0 = 0x00000002;
                mem.WriteU16(c.S0 + 0x00000054, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S0 + 0x00000030);
                c.V1 = 0x00000030;
                mem.WriteU16(c.S0 + 0x00000050, (ushort)(0x00000000));
                mem.WriteU16(c.S0 + 0x00000052, (ushort)(0x00000000));
                // Bits 4-7 of the parameter pick the setup. If any is set, 0x16 gets 0x8195 and
                // byte 0x18 gets 0x10; otherwise byte 0x18 gets 0x30. For a parameter of 0x0312,
                // 0x10 is set, so 0x16 becomes 0x8195 and 0x18 becomes 0x10.
                c.V0 &= 0x000000F0;
                if (c.V0 == 0x00000000)
                {
                    mem.WriteU8(c.S0 + 0x00000018, (byte)(c.V1));
                }
                else
                {
                    // The 0x30 stored here is replaced by 0x10 two writes later, so only 0x10
                    // remains on this path.
                    mem.WriteU8(c.S0 + 0x00000018, (byte)(c.V1));
                    c.V0 = 0x8195;
                    mem.WriteU16(c.S0 + 0x00000016, (ushort)(c.V0));
                    c.V0 = 0x00000010;
                    mem.WriteU8(c.S0 + 0x00000018, (byte)(c.V0));
                }

                // Bits 8-15, shifted down, go to 0x24 only when nonzero; otherwise 0x24 keeps what
                // the initializer wrote. For 0x0312 this stores 3.
                c.V0 = mem.ReadU16(c.S0 + 0x00000030);
                c.V0 &= 0x0000FF00;
                if (c.V0 == 0x00000000)
                {
                    c.V0 = (uint)((int)c.V0 >> 8);
                }
                else
                {
                    c.V0 = (uint)((int)c.V0 >> 8);
                    mem.WriteU16(c.S0 + 0x00000024, (ushort)(c.V0));
                }

                // The parameter is cut to its low 4 bits and written back, so every later call
                // indexes with a value from 0 to 15. For 0x0312 the index is 2, and the word at
                // 0x80181314 + 8 goes to 0x0C.
                c.V0 = mem.ReadU16(c.S0 + 0x00000030);
                c.V0 &= 0x0000000F;
                mem.WriteU16(c.S0 + 0x00000030, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S0 + 0x00000030);
                c.V0 = (uint)((int)c.V0 << 2);
                c.At = 0x80180000;
                c.At += c.V0;
                c.V0 = mem.ReadU32(c.At + 0x00001314);
                mem.WriteU32(c.S0 + 0x0000000C, (uint)(c.V0));
            }
            else
            {
                // The sum is a 32-bit add that wraps on overflow and is stored back into 0x04.
                c.V0 = mem.ReadU32(c.S0 + 0x00000004);
                c.A0 = mem.ReadU32(c.S0 + 0x0000000C);
                c.V1 = mem.ReadU16(c.S0 + 0x00000030);
                c.V0 = (uint)(c.V0 + c.A0);
                // The same low-nibble index, times 4, selects a word from the table at 0x801813C0.
                // An index of 2 reads 0x801813C8, and that word is passed in A0 with the entity in
                // A1.
                c.V1 = (uint)((int)c.V1 << 2);
                mem.WriteU32(c.S0 + 0x00000004, (uint)(c.V0));
                c.At = 0x80180000;
                c.At += c.V1;
                c.A0 = mem.ReadU32(c.At + 0x000013C0);
                c.A1 = c.S0;
                c.RA = 0x801AC2C4;
                AnimateEntity_rare(c, m);
                // A zero result in V0 hands the entity to 0x801A9F58. That is the target the drop
                // routine calls at its DestroyEntity label.
                if (c.V0 == 0x00000000)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801AC2D4;
                    Dispatcher.Call(c, m, 0x801A9F58);
                }
            }

            // Restores RA and S0 from the frame and releases the 0x18 bytes in reverse of the
            // prologue.
            c.RA = mem.ReadU32(c.SP + 0x00000014);
            c.S0 = mem.ReadU32(c.SP + 0x00000010);
            c.SP = (uint)(c.SP + 0x00000018);
        }

        /// <summary>
        /// Fills the 52-byte record selected by the entity word at 0x64 with the corners of a
        /// 14-unit square centered on the entity halfwords at 0x02 and 0x06. It then writes one
        /// shade byte into twelve bytes of the record. Bit 1 of A1 picks 0xFF, and otherwise 0x80
        /// is used. It makes no calls and uses no stack frame, and it changes only A1, A2, A3, V0,
        /// V1 and T0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BlinkItem_rare(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.A2 = mem.ReadU16(c.A0 + 0x00000002);
            c.V1 = mem.ReadU32(c.A0 + 0x00000064);
            // For a value of 100 at 0x02, 93 goes to 0x08 and 0x20, and 107 goes to 0x14 and 0x2C.
            c.A3 = (uint)(c.A2 - 0x00000007);
            c.A2 = (uint)(c.A2 + 0x00000007);
            // These shifts and adds form index*52: ((3v)<<2 + v)<<2. For index 3 that is 156
            // (0x9C) bytes past 0x80086FEC.
            c.V0 = (uint)((int)c.V1 << 1);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)((int)c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)((int)c.V0 << 2);
            c.V1 = 0x80080000;
            c.V1 += 0x00006FEC;
            c.T0 = (uint)(c.V0 + c.V1);
            mem.WriteU16(c.T0 + 0x00000020, (ushort)(c.A3));
            mem.WriteU16(c.T0 + 0x00000008, (ushort)(c.A3));
            mem.WriteU16(c.T0 + 0x0000002C, (ushort)(c.A2));
            mem.WriteU16(c.T0 + 0x00000014, (ushort)(c.A2));
            c.V0 = mem.ReadU16(c.A0 + 0x00000006);
            // Only bit 1 of the countdown matters, so the shade changes every two calls. Counts of
            // 3 and 2 give 0xFF, and counts of 1 and 0 give 0x80.
            c.A1 = (uint)(c.A1 & 0x00000002);
            c.V1 = (uint)(c.V0 - 0x00000007);
            c.V0 = (uint)(c.V0 + 0x00000007);
            mem.WriteU16(c.T0 + 0x00000016, (ushort)(c.V1));
            mem.WriteU16(c.T0 + 0x0000000A, (ushort)(c.V1));
            mem.WriteU16(c.T0 + 0x0000002E, (ushort)(c.V0));
            // Both branches store y+7 at 0x22; the bit only decides which shade value reaches
            // SetColor.
            if (c.A1 == 0x00000000)
            {
                mem.WriteU16(c.T0 + 0x00000022, (ushort)(c.V0));
            }
            else
            {
                mem.WriteU16(c.T0 + 0x00000022, (ushort)(c.V0));
                c.V0 = 0x000000FF;
                goto SetColor;
            }

            c.V0 = 0x00000080;
        // The twelve bytes form four 3-byte groups at 0x04, 0x10, 0x1C and 0x28, spaced 12 bytes
        // apart. Each byte receives the same value.
        SetColor:
            mem.WriteU8(c.T0 + 0x0000002A, (byte)(c.V0));
            mem.WriteU8(c.T0 + 0x0000001E, (byte)(c.V0));
            mem.WriteU8(c.T0 + 0x00000012, (byte)(c.V0));
            mem.WriteU8(c.T0 + 0x00000006, (byte)(c.V0));
            mem.WriteU8(c.T0 + 0x00000029, (byte)(c.V0));
            mem.WriteU8(c.T0 + 0x0000001D, (byte)(c.V0));
            mem.WriteU8(c.T0 + 0x00000011, (byte)(c.V0));
            mem.WriteU8(c.T0 + 0x00000005, (byte)(c.V0));
            mem.WriteU8(c.T0 + 0x00000028, (byte)(c.V0));
            mem.WriteU8(c.T0 + 0x0000001C, (byte)(c.V0));
            mem.WriteU8(c.T0 + 0x00000010, (byte)(c.V0));
            mem.WriteU8(c.T0 + 0x00000004, (byte)(c.V0));
        }

        /// <summary>
        /// Runs one step of a dropped item per call, picked by the halfword at 0x2C through a
        /// six-entry table at 0x801A5348. Step 0 sets up. Step 1 claims one of 32 slots and
        /// configures a record. Step 2 moves and probes below. Steps 3 and 4 count down timers.
        /// Step 5 passes the item's text to BottomCornerText_rare and removes the entity. The frame
        /// is 0x60 bytes: S0-S5 and RA sit at 0x40-0x58, and SP+0x10 to SP+0x3F is a result buffer
        /// for probe calls.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityEquipItemDrop_rare(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP -= 0x00000060u;
            mem.WriteU32(c.SP + 0x00000040, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x00000058, c.RA);
            mem.WriteU32(c.SP + 0x00000054, c.S5);
            mem.WriteU32(c.SP + 0x00000050, c.S4);
            mem.WriteU32(c.SP + 0x0000004C, c.S3);
            mem.WriteU32(c.SP + 0x00000048, c.S2);
            mem.WriteU32(c.SP + 0x00000044, c.S1);
            // S2 takes the low 15 bits of the parameter at 0x30 as an item id; bit 15 is tested
            // separately in step 3.
            c.V1 = mem.ReadU16(c.S0 + 0x00000030);
            c.V0 = mem.ReadU16(c.S0 + 0x0000002C);
            // The unsigned compare of step-2 against 3 is true only for steps 2, 3 and 4. Steps 0
            // and 1 wrap to values near 0xFFFFFFFF and fail it.
            c.V0 = (uint)(c.V0 - 0x00000002);
            c.V0 = (uint)(c.V0 < 0x00000003u ? 1 : 0);
            if (c.V0 == 0x00000000)
            {
                c.S2 = (uint)(c.V1 & 0x00007FFF);
            }
            else
            {
                c.S2 = (uint)(c.V1 & 0x00007FFF);
                // During steps 2-4, a nonzero byte at 0x48 forces the step to 5 before dispatch.
                c.V0 = mem.ReadU8(c.S0 + 0x00000048);
                if (c.V0 == 0x00000000)
                {
                    c.V0 = 0x00000005;
                }
                else
                {
                    c.V0 = 0x00000005;
                    mem.WriteU16(c.S0 + 0x0000002C, (ushort)(c.V0));
                }
            }

            c.V1 = mem.ReadU16(c.S0 + 0x0000002C);
            // Steps 6 and above skip the table and go straight to UpdateBlink.
            c.V0 = (uint)((int)c.V1 < 0x00000006 ? 1 : 0);
            if (c.V0 == 0x00000000)
            {
                c.V0 = (uint)((int)c.V1 << 2);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 << 2);
                c.At = 0x801A0000;
                c.At += c.V0;
                // Each table word is a code address; the known ones map to the labels below.
                c.V0 = mem.ReadU32(c.At + 0x00005348);
                switch (c.V0)
                {
                    case 0x801AC40C:
                        goto L_801AC40C;
                    case 0x801AC464:
                        goto L_801AC464;
                    case 0x801AC68C:
                        goto L_801AC68C;
                    case 0x801AC770:
                        goto L_801AC770;
                    case 0x801AC7DC:
                        goto L_801AC7DC;
                    case 0x801AC84C:
                        goto L_801AC84C;
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }

            L_801AC40C:
                c.V0 = 0x80040000;
                // A nonzero word at 0x8003C9A0 makes the entity do several things. It stores a
                // code address at 0x28, clears the parameter at 0x30 and sets 0x26 to 3. It then
                // calls SetStep_rare with A0 = 0 and EntityPrizeDrop_rare with the entity, and
                // leaves through Epilogue without the blink update.
                c.V0 = mem.ReadU32(c.V0 - 0x00003660);
                if (c.V0 == 0x00000000)
                {
                    c.A0 = 0x00000000;
                }
                else
                {
                    c.A0 = 0x00000000;
                    c.V0 = 0x801B0000;
                    c.V0 -= 0x00004688;
                    mem.WriteU32(c.S0 + 0x00000028, (uint)(c.V0));
                    c.V0 = 0x00000003;
                    mem.WriteU16(c.S0 + 0x00000030, (ushort)(0x00000000));
                    mem.WriteU16(c.S0 + 0x00000026, (ushort)(c.V0));
                    c.RA = 0x801AC43C;
                    SetStep_rare(c, m);
                    c.A0 = c.S0;
                    c.RA = 0x801AC444;
                    EntityPrizeDrop_rare(c, m);
                    goto Epilogue;
                }

                // When that word is zero, the entity initializes from 0x80180718 and clears its
                // blink countdown at 0x7C.
                c.A0 = 0x80180000;
                c.A0 += 0x00000718;
                c.RA = 0x801AC45C;
                InitializeEntity_rare(c, m);
                mem.WriteU16(c.S0 + 0x0000007C, (ushort)(0x00000000));
                goto UpdateBlink;
            L_801AC464:
                c.A2 = (uint)(c.SP + 0x00000010);
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0x00000002);
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0x00000006);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x00003844);
                c.A3 = 0x00000000;
                c.RA = 0x801AC484;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 0x00000010);
                c.V0 &= 0x00000007;
                if (c.V0 != 0x00000000)
                {
                    c.S1 = 0x00000000;
                    goto DestroyEntity;
                }

                c.S1 = 0x00000000;
                // The table at 0x801B9350 holds 32 halfwords, and a zero entry is free. S1 is the
                // search index, handled as a signed 16-bit value.
                c.S5 = 0x801C0000;
                c.S5 -= 0x00006CB0;
                c.V0 = (uint)((int)c.S1 << 16);
                do
                {
                    Interrupts.Poll(c, m);
                    // (i<<16)>>15 gives the sign-extended byte offset i*2, so index 5 reads offset
                    // 10.
                    c.V0 = (uint)((int)c.V0 >> 15);
                    c.V0 = (uint)(c.V0 + c.S5);
                    c.V0 = mem.ReadU16(c.V0 + 0x00000000);
                    if (c.V0 == 0x00000000)
                    {
                        c.V0 = (uint)(c.S1 + 0x00000001);
                        goto SlotSearchDone;
                    }

                    c.V0 = (uint)(c.S1 + 0x00000001);
                    c.S1 = (uint)(c.V0);
                    c.V0 = (uint)((int)c.V0 << 16);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 0x00000020 ? 1 : 0);
                    // After all 32 entries are nonzero, S1 is 32. The test below then fails, and
                    // the entity is handed to 0x801A9F58.
                    if (c.V0 == 0x00000000)
                    {
                        break;
                    }

                    c.V0 = (uint)((int)c.S1 << 16);
                } while (true);
                c.V0 = (uint)((int)c.S1 << 16);
            SlotSearchDone:
                c.V0 = (uint)((int)c.S1 << 16);
                c.S4 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.S4 < 0x00000020 ? 1 : 0);
                if (c.V0 != 0x00000000)
                {
                    // A nonzero halfword n at 0x94 sets bit (n-1)&7 in byte (n-1)>>3 of the bit
                    // array at 0x8003BF9C. For n = 10 that is byte 1, ORed with 0x02. A zero
                    // leaves the array untouched.
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x00000094);
                    if (c.V0 == 0x00000000)
                    {
                        c.A0 = (uint)(c.V0);
                    }
                    else
                    {
                        c.A0 = (uint)(c.V0);
                        c.A0 = (uint)(c.A0 - 0x00000001);
                        c.A1 = (uint)((int)c.A0 << 16);
                        c.A1 = (uint)((int)c.A1 >> 19);
                        c.A0 = (uint)(c.A0 & 0x00000007);
                        c.V0 = 0x00000001;
                        c.At = 0x80040000;
                        c.At += c.A1;
                        c.V1 = mem.ReadU8(c.At - 0x00004064);
                        c.V0 = (uint)((int)c.V0 << ((int)c.A0 & 31));
                        c.V1 = (uint)(c.V1 | c.V0);
                        c.At = 0x80040000;
                        c.At += c.A1;
                        mem.WriteU8(c.At - 0x00004064, (byte)(c.V1));
                    }

                    // The pointer at 0x8003C7B8 is called with A0 = 4 and A1 = 1. Its result,
                    // sign-extended from 16 bits, becomes the record index S3. A result of -1
                    // sends the entity to 0x801A9F58 and returns through Epilogue.
                    c.A0 = 0x00000004;
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x00003848);
                    c.A1 = 0x00000001;
                    c.RA = 0x801AC544;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = (uint)((int)c.V0 << 16);
                    c.S3 = (uint)((int)c.V0 >> 16);
                    c.V0 = 0xFFFFFFFF;
                    if (c.S3 != c.V0)
                    {
                        c.V1 = 0x00800000;
                        goto SlotAllocated;
                    }

                    c.V1 = 0x00800000;
                }

                c.A0 = (uint)(c.S0);
                c.RA = 0x801AC560;
                Dispatcher.Call(c, m, 0x801A9F58);
                goto Epilogue;
            SlotAllocated:
                c.V0 = mem.ReadU32(c.S0 + 0x00000034);
                mem.WriteU32(c.S0 + 0x00000064, (uint)(c.S3));
                c.V0 |= c.V1;
                mem.WriteU32(c.S0 + 0x00000034, (uint)(c.V0));
                c.V0 = (uint)((int)c.S4 << 1);
                c.V0 = (uint)(c.V0 + c.S5);
                c.V1 = 0x000001E0;
                mem.WriteU16(c.V0 + 0x00000000, (ushort)(c.V1));
                // Ids below 169 (0xA9) use 52-byte records from the table at the pointer stored at
                // 0x8003C830, reading halfwords +0x2C and +0x2E. Other ids subtract 169 and use
                // 32-byte records from the pointer at 0x8003C834, reading +0x18 and +0x1A. Id 200
                // becomes 31, at offset 992. Both paths store the slot at 0x8C.
                c.V1 = (uint)(c.S2 & 0x0000FFFF);
                c.V0 = (uint)((int)c.V1 < 0x000000A9 ? 1 : 0);
                if (c.V0 == 0x00000000)
                {
                    mem.WriteU16(c.S0 + 0x0000008C, (ushort)(c.S1));
                }
                else
                {
                    mem.WriteU16(c.S0 + 0x0000008C, (ushort)(c.S1));
                    c.V0 = (uint)((int)c.V1 << 1);
                    c.V0 = (uint)(c.V0 + c.V1);
                    c.V0 = (uint)((int)c.V0 << 2);
                    c.V0 = (uint)(c.V0 + c.V1);
                    c.V1 = 0x80040000;
                    c.V1 = mem.ReadU32(c.V1 - 0x000037D0);
                    c.V0 = (uint)((int)c.V0 << 2);
                    c.V0 = (uint)(c.V0 + c.V1);
                    c.A0 = mem.ReadU16(c.V0 + 0x0000002C);
                    c.A1 = mem.ReadU16(c.V0 + 0x0000002E);
                    goto LoadItemIcon;
                }

                c.S2 = (uint)(c.S2 - 0x000000A9);
                c.V0 = (uint)(c.S2 & 0x0000FFFF);
                c.V1 = 0x80040000;
                c.V1 = mem.ReadU32(c.V1 - 0x000037CC);
                c.V0 = (uint)((int)c.V0 << 5);
                c.V0 = (uint)(c.V0 + c.V1);
                c.A0 = mem.ReadU16(c.V0 + 0x00000018);
                c.A1 = mem.ReadU16(c.V0 + 0x0000001A);
            LoadItemIcon:
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x000037D4);
                c.A2 = (uint)(c.S4);
                c.RA = 0x801AC5FC;
                Dispatcher.Call(c, m, c.V0);
                // This is the same index*52 record address that BlinkItem_rare computes from 0x64.
                c.V0 = (uint)((int)c.S3 << 1);
                c.V0 = (uint)(c.V0 + c.S3);
                c.V0 = (uint)((int)c.V0 << 2);
                c.V0 = (uint)(c.V0 + c.S3);
                c.V0 = (uint)((int)c.V0 << 2);
                c.V1 = 0x80080000;
                c.V1 += 0x00006FEC;
                c.A3 = (uint)(c.V0 + c.V1);
                // The slot maps to a 16-unit cell in a grid of 8 columns and 4 rows. The low 3
                // bits give the column and bits 3-4 the row above a base of 0x80. For slot 10, the
                // pairs are 0x21/0x2F and 0x91/0x9F, and 0x0E gets 0x1DA.
                c.V1 = (uint)(c.S1);
                c.A0 = (uint)(c.V1 & 0x00000007);
                c.A0 = (uint)((int)c.A0 << 4);
                c.A1 = (uint)(c.A0 | 0x00000001);
                c.A0 = (uint)(c.A0 | 0x0000000F);
                c.V1 = (uint)(c.V1 & 0x00000018);
                c.V1 = (uint)((int)c.V1 << 1);
                c.A2 = (uint)(c.V1 | 0x00000081);
                c.V1 = (uint)(c.V1 | 0x0000008F);
                c.V0 = 0x0000001A;
                mem.WriteU16(c.A3 + 0x0000001A, (ushort)(c.V0));
                c.V0 = (uint)(c.S1 + 0x000001D0);
                mem.WriteU8(c.A3 + 0x00000031, (byte)(c.V1));
                mem.WriteU8(c.A3 + 0x00000025, (byte)(c.V1));
                c.V1 = 0x00000080;
                mem.WriteU16(c.A3 + 0x0000000E, (ushort)(c.V0));
                c.V0 = 0x00000006;
                mem.WriteU8(c.A3 + 0x00000024, (byte)(c.A1));
                mem.WriteU8(c.A3 + 0x0000000C, (byte)(c.A1));
                mem.WriteU8(c.A3 + 0x00000030, (byte)(c.A0));
                mem.WriteU8(c.A3 + 0x00000018, (byte)(c.A0));
                mem.WriteU8(c.A3 + 0x00000019, (byte)(c.A2));
                mem.WriteU8(c.A3 + 0x0000000D, (byte)(c.A2));
                mem.WriteU16(c.A3 + 0x00000026, (ushort)(c.V1));
                mem.WriteU16(c.A3 + 0x00000032, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S0 + 0x0000002C);
                // The blink countdown starts at 0x80, and V0 already holds the step for NextStep.
                mem.WriteU16(c.S0 + 0x0000007C, (ushort)(c.V1));
                goto NextStep;
            L_801AC68C:
                c.V0 = mem.ReadU32(c.S0 + 0x0000000C);
                if ((int)c.V0 >= 0)
                {
                    c.A2 = (uint)(c.SP + 0x00000010);
                }
                else
                {
                    c.A2 = (uint)(c.SP + 0x00000010);
                    c.A3 = 0x00000000;
                    c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0x00000002);
                    c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0x00000006);
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x00003844);
                    c.A1 = (uint)(c.A1 - 0x00000007);
                    c.RA = 0x801AC6BC;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU32(c.SP + 0x00000010);
                    c.V0 &= 0x00000005;
                    if (c.V0 != 0x00000000)
                    {
                        mem.WriteU32(c.S0 + 0x0000000C, (uint)(0x00000000));
                    }
                }
                // After MoveEntity_rare, a probe runs 7 units below.
                c.RA = 0x801AC6DC;
                MoveEntity_rare(c, m);
                c.A2 = (uint)(c.SP + 0x00000010);
                c.A3 = 0x00000000;
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 0x00000002);
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 0x00000006);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x00003844);
                c.A1 = (uint)(c.A1 + 0x00000007);
                c.RA = 0x801AC700;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 0x00000010);
                c.V0 &= 0x00000005;
                if (c.V0 != 0x00000000)
                {
                    c.V0 = mem.ReadU32(c.S0 + 0x0000000C);
                    // A hit while 0x0C is positive stops the item. It clears 0x08 and 0x0C, adds
                    // the buffer halfword at SP+0x28 (buffer offset 0x18) to 0x06, sets timer byte
                    // 0x80 to 240 and advances the step. Any other outcome calls 0x801AA33C
                    // instead.
                    if ((int)c.V0 <= 0x00000000)
                    {
                        c.V0 = 0x000000F0;
                    }
                    else
                    {
                        c.V0 = 0x000000F0;
                        mem.WriteU32(c.S0 + 0x00000008, (uint)(0x00000000));
                        mem.WriteU32(c.S0 + 0x0000000C, (uint)(0x00000000));
                        c.A0 = mem.ReadU16(c.SP + 0x00000028);
                        c.V1 = mem.ReadU16(c.S0 + 0x0000002C);
                        mem.WriteU8(c.S0 + 0x00000080, (byte)(c.V0));
                        c.V0 = mem.ReadU16(c.S0 + 0x00000006);
                        c.V1 = (uint)(c.V1 + 0x00000001);
                        c.V0 = (uint)(c.V0 + c.A0);
                        mem.WriteU16(c.S0 + 0x00000006, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 0x0000002C, (ushort)(c.V1));
                        goto AfterLanding;
                    }
                }
                c.RA = 0x801AC758;
                Dispatcher.Call(c, m, 0x801AA33C);
            AfterLanding:
                c.A0 = 0x80180000;
                c.A0 += 0x00001308;
                c.A1 = 0x00000002;
                c.RA = 0x801AC768;
                Dispatcher.Call(c, m, 0x801AAEB4);
                goto UpdateBlink;
            L_801AC770:
                c.A0 = 0x00000001;
                c.RA = 0x801AC778;
                Dispatcher.Call(c, m, 0x801AB48C);
                // If bit 15 of the parameter is set, each call writes 0x10 into this entity's slot
                // entry, and the step never advances. Otherwise timer byte 0x80 counts down from
                // 240, and at zero it is reloaded with 80 and the step advances.
                c.V0 = mem.ReadU16(c.S0 + 0x00000030);
                c.V0 &= 0x00008000;
                if (c.V0 != 0x00000000)
                {
                    c.V1 = 0x00000010;
                    goto ClearSlot;
                }

                c.V1 = 0x00000010;
                c.V0 = mem.ReadU8(c.S0 + 0x00000080);
                c.V0 = (uint)(c.V0 - 0x00000001);
                mem.WriteU8(c.S0 + 0x00000080, (byte)(c.V0));
                c.V0 = (uint)(c.V0 & 0x000000FF);
                if (c.V0 != 0x00000000)
                {
                    c.V1 = 0x00000050;
                    goto UpdateBlink;
                }

                c.V1 = 0x00000050;
                c.V0 = mem.ReadU16(c.S0 + 0x0000002C);
                mem.WriteU8(c.S0 + 0x00000080, (byte)(c.V1));
            // NextStep expects V0 to hold the step read from 0x2C; both jumps here load it first.
            NextStep:
                c.V0 = (uint)(c.V0 + 0x00000001);
                mem.WriteU16(c.S0 + 0x0000002C, (ushort)(c.V0));
                goto UpdateBlink;
            ClearSlot:
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 0x0000008C);
                c.V0 = (uint)((int)c.V0 << 1);
                c.At = 0x801C0000;
                c.At += c.V0;
                mem.WriteU16(c.At - 0x00006CB0, (ushort)(c.V1));
                goto UpdateBlink;
            L_801AC7DC:
                c.A0 = 0x00000001;
                c.RA = 0x801AC7E4;
                Dispatcher.Call(c, m, 0x801AB48C);
                c.V0 = mem.ReadU8(c.S0 + 0x00000080);
                // Adding 0xFF and storing the low byte decrements modulo 256. A0 keeps the full
                // sum, whose bit 1 matches the new byte's bit 1. From 80 the entity lasts 80 calls
                // before DestroyEntity.
                c.A0 = (uint)(c.V0 + 0x000000FF);
                c.V0 = (uint)(c.A0);
                mem.WriteU8(c.S0 + 0x00000080, (byte)(c.V0));
                c.V0 = (uint)(c.V0 & 0x000000FF);
                if (c.V0 == 0x00000000)
                {
                    goto DestroyEntity;
                }

                c.V1 = mem.ReadU32(c.S0 + 0x00000064);
                c.V0 = (uint)((int)c.V1 << 1);
                c.V0 = (uint)(c.V0 + c.V1);
                c.V0 = (uint)((int)c.V0 << 2);
                c.V0 = (uint)(c.V0 + c.V1);
                c.V0 = (uint)((int)c.V0 << 2);
                c.V1 = 0x80080000;
                c.V1 += 0x00006FEC;
                c.A3 = (uint)(c.V0 + c.V1);
                c.V0 = (uint)(c.A0 & 0x00000002);
                // Field 0x32 of the record alternates between 8 and 2 in pairs of calls. For
                // example, 0x4F has bit 1 set and gives 8, while 0x4D gives 2.
                if (c.V0 == 0x00000000)
                {
                    c.V0 = 0x00000008;
                }
                else
                {
                    c.V0 = 0x00000008;
                    mem.WriteU16(c.A3 + 0x00000032, (ushort)(c.V0));
                    goto UpdateBlink;
                }

                c.V0 = 0x00000002;
                mem.WriteU16(c.A3 + 0x00000032, (ushort)(c.V0));
                goto UpdateBlink;
            L_801AC84C:
                c.S1 = 0x80090000;
                c.S1 += 0x00007410;
                c.V0 = mem.ReadU32(c.S1 + 0x00000000);
                if (c.V0 != 0x00000000)
                {
                    c.A0 = 0x80090000;
                    c.A0 = mem.ReadU32(c.A0 + 0x00007414);
                    c.V0 = 0x80040000;
                    c.V0 = mem.ReadU32(c.V0 - 0x0000384C);
                    c.RA = 0x801AC880;
                    Dispatcher.Call(c, m, c.V0);
                    mem.WriteU32(c.S1 + 0x00000000, (uint)(0x00000000));
                }

                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 0x00003824);
                c.A0 = 0x67C;
                c.RA = 0x801AC898;
                Dispatcher.Call(c, m, c.V0);
                // The id is split at 169 as in step 1. A1 is 0 for low ids and 2 for high ids, and
                // A0 holds the id or id-169 for the pointer at 0x8003C84C.
                c.A0 = (uint)(c.S2 & 0x0000FFFF);
                c.V0 = (uint)((int)c.A0 < 0x000000A9 ? 1 : 0);
                if (c.V0 == 0x00000000)
                {
                    c.V0 = (uint)((int)c.A0 << 1);
                }
                else
                {
                    c.V0 = (uint)((int)c.A0 << 1);
                    c.A1 = 0x00000000;
                    c.V0 = (uint)(c.V0 + c.A0);
                    c.V0 = (uint)((int)c.V0 << 2);
                    c.V0 = (uint)(c.V0 + c.A0);
                    c.V1 = 0x80040000;
                    c.V1 = mem.ReadU32(c.V1 - 0x000037D0);
                    c.V0 = (uint)((int)c.V0 << 2);
                    goto ShowItemName;
                }

                c.S2 = (uint)(c.S2 - 0x000000A9);
                c.A0 = (uint)(c.S2 & 0x0000FFFF);
                c.A1 = 0x00000002;
                c.V1 = 0x80040000;
                c.V1 = mem.ReadU32(c.V1 - 0x000037CC);
                c.V0 = (uint)((int)c.A0 << 5);
            ShowItemName:
                c.V0 = (uint)(c.V0 + c.V1);
                c.V1 = 0x80040000;
                c.V1 = mem.ReadU32(c.V1 - 0x000037B4);
                // The first word of the item record is read into S1 before that call. S1 is
                // callee-saved here, so it can carry the word to BottomCornerText_rare with A1 =
                // 1.
                c.S1 = mem.ReadU32(c.V0 + 0x00000000);
                c.RA = 0x801AC8F8;
                Dispatcher.Call(c, m, c.V1);
                c.A0 = (uint)(c.S1);
                c.A1 = 0x00000001;
                c.RA = 0x801AC904;
                BottomCornerText_rare(c, m);
            DestroyEntity:
                c.A0 = (uint)(c.S0);
                c.RA = 0x801AC90C;
                Dispatcher.Call(c, m, 0x801A9F58);
            }

        UpdateBlink:
            c.V0 = mem.ReadU16(c.S0 + 0x0000002C);
            c.V0 = (uint)((int)c.V0 < 0x00000002 ? 1 : 0);
            if (c.V0 == 0x00000000)
            {
                c.V0 = mem.ReadU16(c.S0 + 0x0000007C);
                if (c.V0 != 0x00000000)
                {
                    c.V0 = mem.ReadU16(c.S0 + 0x0000007C);
                    c.V0 = (uint)(c.V0 - 0x00000001);
                    mem.WriteU16(c.S0 + 0x0000007C, (ushort)(c.V0));
                }

                c.A1 = mem.ReadU16(c.S0 + 0x0000007C);
                c.A0 = (uint)(c.S0);
                c.RA = 0x801AC94C;
                BlinkItem_rare(c, m);
            }

        Epilogue:
            c.RA = mem.ReadU32(c.SP + 0x00000058);
            c.S5 = mem.ReadU32(c.SP + 0x00000054);
            c.S4 = mem.ReadU32(c.SP + 0x00000050);
            c.S3 = mem.ReadU32(c.SP + 0x0000004C);
            c.S2 = mem.ReadU32(c.SP + 0x00000048);
            c.S1 = mem.ReadU32(c.SP + 0x00000044);
            c.S0 = mem.ReadU32(c.SP + 0x00000040);
            c.SP = (uint)(c.SP + 0x00000060);
        }
    }
}
#pragma warning restore
