using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime;
using R = ZalriVel.Runtime;

namespace Recompiled
{
    public static partial class SoTN_rbo3
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosion_rbo3(CpuContext c, IMemory m)
        {
            var j = (PSMemory)m;
            c.SP = c.SP - 24u;
            j.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            j.WriteU32(c.SP + 20u, c.RA);
            // A zero at +44 means the entity is new and runs the one-time setup. Every later call
            // moves and animates it.
            c.V0 = j.ReadU16(c.S0 + 44u);
            if (c.V0 == 0u)
            {
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 1068u;
                c.RA = 2149156980u; InitializeEntity_rbo3(c, m);
                c.V0 = 2u;
                j.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = j.ReadU16(c.S0 + 48u);
                c.V1 = 48u;
                j.WriteU16(c.S0 + 80u, (ushort)0);
                j.WriteU16(c.S0 + 82u, (ushort)0);
                // Any bit in 0xF0 of the parameter selects the alternate values at +22 and +24,
                // replacing the 48 stored first.
                c.V0 = c.V0 & 240u;
                if (c.V0 == 0u)
                {
                    j.WriteU8(c.S0 + 24u, (byte)c.V1);
                }
                else
                {
                    j.WriteU8(c.S0 + 24u, (byte)c.V1);
                    c.V0 = 33173u;
                    j.WriteU16(c.S0 + 22u, (ushort)c.V0);
                    c.V0 = 16u;
                    j.WriteU8(c.S0 + 24u, (byte)c.V0);
                }
                c.V0 = j.ReadU16(c.S0 + 48u);
                // A nonzero high byte of the parameter goes to +36. Parameter 0x0123 gives 1 here,
                // 16 at +24 and a kept index of 3.
                c.V0 = c.V0 & 65280u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.V0 >> 8;
                }
                else
                {
                    c.V0 = c.V0 >> 8;
                    j.WriteU16(c.S0 + 36u, (ushort)c.V0);
                }
                // Only the low four bits are kept. Setup and every later frame then index the
                // 4-byte tables with a value from 0 to 15.
                c.V0 = j.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 & 15u;
                j.WriteU16(c.S0 + 48u, (ushort)c.V0);
                c.V0 = j.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 << 2;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = j.ReadU32(c.At + 3972u);
                j.WriteU32(c.S0 + 12u, c.V0);
            }
            else
            {
                // Adds the 32-bit speed at +12 to the position word at +4 each frame, before
                // animating.
                c.V0 = j.ReadU32(c.S0 + 4u);
                c.A0 = j.ReadU32(c.S0 + 12u);
                c.V1 = j.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 << 2;
                j.WriteU32(c.S0 + 4u, c.V0);
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.A0 = j.ReadU32(c.At + 4144u);
                c.A1 = c.S0;
                c.RA = 2149157148u; AnimateEntity_rbo3(c, m);
                // A zero return from AnimateEntity_rbo3 ends the explosion and removes the entity.
                if (c.V0 == 0u)
                {
                    c.A0 = c.S0;
                    c.RA = 2149157164u; DestroyEntity_rbo3(c, m);
                }
            }
            c.RA = j.ReadU32(c.SP + 20u);
            c.S0 = j.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BlinkItem_rbo3(CpuContext c, IMemory m)
        {
            var j = (PSMemory)m;
            // Draws a 14-by-14 quad centred on x at +2 and y at +6, using the primitive whose
            // index is at +100. For x of 100, the corners are at 93 and 107.
            c.A2 = j.ReadU16(c.A0 + 2u);
            c.V1 = j.ReadU32(c.A0 + 100u);
            c.A3 = c.A2 - 7u;
            c.A2 = c.A2 + 7u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.T0 = c.V0 + c.V1;
            j.WriteU16(c.T0 + 32u, (ushort)c.A3);
            j.WriteU16(c.T0 + 8u, (ushort)c.A3);
            j.WriteU16(c.T0 + 44u, (ushort)c.A2);
            j.WriteU16(c.T0 + 20u, (ushort)c.A2);
            c.V0 = j.ReadU16(c.A0 + 6u);
            c.A1 = c.A1 & 2u;
            c.V1 = c.V0 - 7u;
            c.V0 = c.V0 + 7u;
            j.WriteU16(c.T0 + 22u, (ushort)c.V1);
            j.WriteU16(c.T0 + 10u, (ushort)c.V1);
            j.WriteU16(c.T0 + 46u, (ushort)c.V0);
            // Bit 1 of A1 switches all four vertex colours between 128 and 255, so the tint
            // changes every two counts.
            if (c.A1 == 0u)
            {
                j.WriteU16(c.T0 + 34u, (ushort)c.V0);
                c.V0 = 128u;
            }
            else
            {
                j.WriteU16(c.T0 + 34u, (ushort)c.V0);
                c.V0 = 255u;
            }
            j.WriteU8(c.T0 + 42u, (byte)c.V0);
            j.WriteU8(c.T0 + 30u, (byte)c.V0);
            j.WriteU8(c.T0 + 18u, (byte)c.V0);
            j.WriteU8(c.T0 + 6u, (byte)c.V0);
            j.WriteU8(c.T0 + 41u, (byte)c.V0);
            j.WriteU8(c.T0 + 29u, (byte)c.V0);
            j.WriteU8(c.T0 + 17u, (byte)c.V0);
            j.WriteU8(c.T0 + 5u, (byte)c.V0);
            j.WriteU8(c.T0 + 40u, (byte)c.V0);
            j.WriteU8(c.T0 + 28u, (byte)c.V0);
            j.WriteU8(c.T0 + 16u, (byte)c.V0);
            j.WriteU8(c.T0 + 4u, (byte)c.V0);
        }
#if false // Left out of the build (see README): needs EntityPrizeDrop_rbo3, itself left out
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityEquipItemDrop_rbo3(CpuContext c, IMemory m)
        {
            var j = (PSMemory)m;
            // S0 to S5 and RA are spilled because the calls below may overwrite them. They are
            // restored just before return.
            c.SP = c.SP - 96u;
            j.WriteU32(c.SP + 64u, c.S0);
            c.S0 = c.A0;
            j.WriteU32(c.SP + 88u, c.RA);
            j.WriteU32(c.SP + 84u, c.S5);
            j.WriteU32(c.SP + 80u, c.S4);
            j.WriteU32(c.SP + 76u, c.S3);
            j.WriteU32(c.SP + 72u, c.S2);
            j.WriteU32(c.SP + 68u, c.S1);
            c.V1 = j.ReadU16(c.S0 + 48u);
            c.V0 = j.ReadU16(c.S0 + 44u);
            // Step minus 2 compared unsigned against 3 is true only for steps 2, 3 and 4. Steps 0
            // and 1 wrap to large values.
            c.V0 = c.V0 - 2u;
            c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
            if (c.V0 == 0u)
            {
                // Bit 15 of the parameter is a flag read again later from +48. The low 15 bits are
                // the item number kept in S2.
                c.S2 = c.V1 & 32767u;
            }
            else
            {
                c.S2 = c.V1 & 32767u;
                // During steps 2 to 4, a nonzero byte at +72 switches straight to step 5.
                c.V0 = j.ReadU8(c.S0 + 72u);
                if (c.V0 == 0u)
                {
                    c.V0 = 5u;
                }
                else
                {
                    c.V0 = 5u;
                    j.WriteU16(c.S0 + 44u, (ushort)c.V0);
                }
            }
            c.V1 = j.ReadU16(c.S0 + 44u);
            // Steps 6 and above skip the jump table and only run the blink code at the end.
            c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
            bool skipBlink = false;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 2149122048u;
                c.At = c.At + c.V0;
                // Each step below 6 selects its handler by code address from a table of 4-byte
                // entries. The case labels are those addresses.
                c.V0 = j.ReadU32(c.At + 4036u);
                switch (c.V0)
                {
                    case 2149157476u:
                        c.V0 = 2147745792u;
                        c.V0 = j.ReadU32(c.V0 - 13920u);
                        // When this global word is nonzero, the entity is handed to
                        // EntityPrizeDrop_rbo3 with +48 cleared to 0, and the blink code is
                        // skipped.
                        if (c.V0 == 0u)
                        {
                            c.A0 = 0u;
                            c.A0 = 2149056512u;
                            c.A0 = c.A0 + 1056u;
                            c.RA = 2149157556u; InitializeEntity_rbo3(c, m);
                            j.WriteU16(c.S0 + 124u, (ushort)0);
                        }
                        else
                        {
                            c.A0 = 0u;
                            c.V0 = 2149122048u;
                            c.V0 = c.V0 + 32720u;
                            j.WriteU32(c.S0 + 40u, c.V0);
                            c.V0 = 3u;
                            j.WriteU16(c.S0 + 48u, (ushort)0);
                            j.WriteU16(c.S0 + 38u, (ushort)c.V0);
                            c.RA = 2149157524u; SetStep_rbo3(c, m);
                            c.A0 = c.S0;
                            c.RA = 2149157532u; EntityPrizeDrop_rbo3(c, m);
                            skipBlink = true;
                        }
                        break;
                    case 2149157564u:
                        {
                            c.A2 = c.SP + 16u;
                            c.A0 = (uint)(short)j.ReadU16(c.S0 + 2u);
                            c.A1 = (uint)(short)j.ReadU16(c.S0 + 6u);
                            c.V0 = 2147745792u;
                            c.V0 = j.ReadU32(c.V0 - 14404u);
                            c.A3 = 0u;
                            // Checks the spawn point. Any of the low three result bits destroys
                            // the drop before it claims a slot or primitive.
                            c.RA = 2149157596u; R.Dispatch.Dispatcher.Call(c, m, c.V0);
                            c.V0 = j.ReadU32(c.SP + 16u);
                            c.V0 = c.V0 & 7u;
                            if (c.V0 != 0u)
                            {
                                c.S1 = 0u;
                                c.A0 = c.S0;
                                c.RA = 2149158756u; DestroyEntity_rbo3(c, m);
                                break;
                            }
                            c.S1 = 0u;
                            c.S5 = 2149187584u;
                            c.S5 = c.S5 + 1520u;
                            // Scans the 32 halfword slots at 2149187584+1520 for the first zero
                            // entry. S1 ends at that index, or at 32 when every slot is taken.
                            c.V0 = c.S1 << 16;
                            while (true)
                            {
                                R.Interrupts.Poll(c, m);
                                // V0 holds the index in its upper half, so the arithmetic shift by
                                // 15 gives index times two, the byte offset of a halfword. For
                                // index 5, 0x50000 >> 15 is 10.
                                c.V0 = (uint)((int)c.V0 >> 15);
                                c.V0 = c.V0 + c.S5;
                                c.V0 = j.ReadU16(c.V0);
                                if (c.V0 == 0u)
                                {
                                    c.V0 = c.S1 + 1u;
                                    break;
                                }
                                c.V0 = c.S1 + 1u;
                                c.S1 = c.V0;
                                c.V0 = c.V0 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                                if (c.V0 == 0u)
                                {
                                    c.V0 = c.S1 << 16;
                                    break;
                                }
                                c.V0 = c.S1 << 16;
                            }
                            c.V0 = c.S1 << 16;
                            c.S4 = (uint)((int)c.V0 >> 16);
                            c.V0 = (uint)((int)c.S4 < 32 ? 1 : 0);
                            bool slotFound = false;
                            if (c.V0 != 0u)
                            {
                                c.V0 = (uint)(short)j.ReadU16(c.S0 + 148u);
                                if (c.V0 == 0u)
                                {
                                    c.A0 = c.V0;
                                }
                                else
                                {
                                    // The value at +148 counts from 1 and sets one bit in a byte
                                    // array. For value 10: 10 minus 1 is 9, 9 >> 3 is byte 1, 9 &
                                    // 7 is bit 1. A zero value leaves the array untouched.
                                    c.A0 = c.V0;
                                    c.A0 = c.A0 - 1u;
                                    c.A1 = c.A0 << 16;
                                    c.A1 = (uint)((int)c.A1 >> 19);
                                    c.A0 = c.A0 & 7u;
                                    c.V0 = 1u;
                                    c.At = 2147745792u;
                                    c.At = c.At + c.A1;
                                    c.V1 = j.ReadU8(c.At - 16484u);
                                    c.V0 = c.V0 << ((int)c.A0 & 31);
                                    c.V1 = c.V1 | c.V0;
                                    c.At = 2147745792u;
                                    c.At = c.At + c.A1;
                                    j.WriteU8(c.At - 16484u, (byte)c.V1);
                                }
                                // Requests one primitive, whose index is kept in S3 and stored at
                                // +100.
                                c.A0 = 4u;
                                c.V0 = 2147745792u;
                                c.V0 = j.ReadU32(c.V0 - 14408u);
                                c.A1 = 1u;
                                c.RA = 2149157788u; R.Dispatch.Dispatcher.Call(c, m, c.V0);
                                c.V0 = c.V0 << 16;
                                c.S3 = (uint)((int)c.V0 >> 16);
                                c.V0 = uint.MaxValue;
                                // A result of -1 means no primitive was handed out. Both this and
                                // a full slot table destroy the entity without running the blink
                                // code.
                                slotFound = c.S3 != c.V0;
                                c.V1 = 8388608u;
                            }
                            if (!slotFound)
                            {
                                c.A0 = c.S0;
                                c.RA = 2149157816u; DestroyEntity_rbo3(c, m);
                                skipBlink = true;
                                break;
                            }
                            c.V0 = j.ReadU32(c.S0 + 52u);
                            j.WriteU32(c.S0 + 100u, c.S3);
                            c.V0 = c.V0 | c.V1;
                            j.WriteU32(c.S0 + 52u, c.V0);
                            c.V0 = c.S4 << 1;
                            c.V0 = c.V0 + c.S5;
                            c.V1 = 480u;
                            // A nonzero entry marks the slot as taken, so the next scan passes
                            // over it.
                            j.WriteU16(c.V0, (ushort)c.V1);
                            c.V1 = c.S2 & 65535u;
                            // Item numbers below 169 index a table with 52-byte entries. The rest
                            // are rebased by 169 into a table with 32-byte entries, so item 170
                            // reads entry 1, 32 bytes in.
                            c.V0 = (uint)(c.V1 < 169u ? 1 : 0);
                            if (c.V0 == 0u)
                            {
                                j.WriteU16(c.S0 + 140u, (ushort)c.S1);
                                c.S2 = c.S2 - 169u;
                                c.V0 = c.S2 & 65535u;
                                c.V1 = 2147745792u;
                                c.V1 = j.ReadU32(c.V1 - 14284u);
                                c.V0 = c.V0 << 5;
                                c.V0 = c.V0 + c.V1;
                                c.A0 = j.ReadU16(c.V0 + 24u);
                                c.A1 = j.ReadU16(c.V0 + 26u);
                            }
                            else
                            {
                                j.WriteU16(c.S0 + 140u, (ushort)c.S1);
                                // ((v*3)*4 + v)*4 is v*52, so item 3 starts 156 bytes in.
                                c.V0 = c.V1 << 1;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 2;
                                c.V0 = c.V0 + c.V1;
                                c.V1 = 2147745792u;
                                c.V1 = j.ReadU32(c.V1 - 14288u);
                                c.V0 = c.V0 << 2;
                                c.V0 = c.V0 + c.V1;
                                c.A0 = j.ReadU16(c.V0 + 44u);
                                c.A1 = j.ReadU16(c.V0 + 46u);
                            }
                            c.V0 = 2147745792u;
                            c.V0 = j.ReadU32(c.V0 - 14292u);
                            c.A2 = c.S4;
                            c.RA = 2149157972u; R.Dispatch.Dispatcher.Call(c, m, c.V0);
                            // Same multiply by 52 for the primitive index: index 3 sits 156 bytes
                            // past the primitive base.
                            c.V0 = c.S3 << 1;
                            c.V0 = c.V0 + c.S3;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.S3;
                            c.V0 = c.V0 << 2;
                            c.V1 = 2148007936u;
                            c.V1 = c.V1 + 28652u;
                            c.A3 = c.V0 + c.V1;
                            c.V1 = c.S1;
                            // Slot S1 picks a cell in an 8-by-4 grid of 16-pixel cells. Bits 0 to
                            // 2 give the column and bits 3 and 4 the row. For slot 10, u runs 33
                            // to 47, v runs 145 to 159, and the halfword at +14 becomes 474.
                            c.A0 = c.V1 & 7u;
                            c.A0 = c.A0 << 4;
                            c.A1 = c.A0 | 1u;
                            c.A0 = c.A0 | 15u;
                            c.V1 = c.V1 & 24u;
                            c.V1 = c.V1 << 1;
                            c.A2 = c.V1 | 129u;
                            c.V1 = c.V1 | 143u;
                            c.V0 = 26u;
                            j.WriteU16(c.A3 + 26u, (ushort)c.V0);
                            c.V0 = c.S1 + 464u;
                            j.WriteU8(c.A3 + 49u, (byte)c.V1);
                            j.WriteU8(c.A3 + 37u, (byte)c.V1);
                            c.V1 = 128u;
                            j.WriteU16(c.A3 + 14u, (ushort)c.V0);
                            c.V0 = 6u;
                            j.WriteU8(c.A3 + 36u, (byte)c.A1);
                            j.WriteU8(c.A3 + 12u, (byte)c.A1);
                            j.WriteU8(c.A3 + 48u, (byte)c.A0);
                            j.WriteU8(c.A3 + 24u, (byte)c.A0);
                            j.WriteU8(c.A3 + 25u, (byte)c.A2);
                            j.WriteU8(c.A3 + 13u, (byte)c.A2);
                            j.WriteU16(c.A3 + 38u, (ushort)c.V1);
                            j.WriteU16(c.A3 + 50u, (ushort)c.V0);
                            c.V0 = j.ReadU16(c.S0 + 44u);
                            // +124 starts at 128 and is counted down by the blink code.
                            j.WriteU16(c.S0 + 124u, (ushort)c.V1);
                            c.V0 = c.V0 + 1u;
                            j.WriteU16(c.S0 + 44u, (ushort)c.V0);
                            break;
                        }
                    case 2149158116u:
                        {
                            c.V0 = j.ReadU32(c.S0 + 12u);
                            // While the speed at +12 is negative, a hit 7 above the centre (result
                            // bits 0 or 2) zeroes it before the move.
                            if ((int)c.V0 >= 0)
                            {
                                c.A2 = c.SP + 16u;
                            }
                            else
                            {
                                c.A2 = c.SP + 16u;
                                c.A3 = 0u;
                                c.A0 = (uint)(short)j.ReadU16(c.S0 + 2u);
                                c.A1 = (uint)(short)j.ReadU16(c.S0 + 6u);
                                c.V0 = 2147745792u;
                                c.V0 = j.ReadU32(c.V0 - 14404u);
                                c.A1 = c.A1 - 7u;
                                c.RA = 2149158164u; R.Dispatch.Dispatcher.Call(c, m, c.V0);
                                c.V0 = j.ReadU32(c.SP + 16u);
                                c.V0 = c.V0 & 5u;
                                if (c.V0 != 0u)
                                {
                                    j.WriteU32(c.S0 + 12u, 0u);
                                }
                            }
                            c.RA = 2149158196u; MoveEntity_rbo3(c, m);
                            c.A2 = c.SP + 16u;
                            c.A3 = 0u;
                            c.A0 = (uint)(short)j.ReadU16(c.S0 + 2u);
                            c.A1 = (uint)(short)j.ReadU16(c.S0 + 6u);
                            c.V0 = 2147745792u;
                            c.V0 = j.ReadU32(c.V0 - 14404u);
                            c.A1 = c.A1 + 7u;
                            c.RA = 2149158232u; R.Dispatch.Dispatcher.Call(c, m, c.V0);
                            c.V0 = j.ReadU32(c.SP + 16u);
                            c.V0 = c.V0 & 5u;
                            bool landed = false;
                            // Landing needs a hit 7 below and a positive speed. The speeds at +8
                            // and +12 are cleared, the wait at +128 is set to 240, y is corrected
                            // by the halfword at SP+40 (24 bytes into the check's result), and the
                            // step advances. Otherwise FallEntity_rbo3 runs.
                            if (c.V0 != 0u)
                            {
                                c.V0 = j.ReadU32(c.S0 + 12u);
                                if ((int)c.V0 <= 0)
                                {
                                    c.V0 = 240u;
                                }
                                else
                                {
                                    c.V0 = 240u;
                                    j.WriteU32(c.S0 + 8u, 0u);
                                    j.WriteU32(c.S0 + 12u, 0u);
                                    c.A0 = j.ReadU16(c.SP + 40u);
                                    c.V1 = j.ReadU16(c.S0 + 44u);
                                    j.WriteU8(c.S0 + 128u, (byte)c.V0);
                                    c.V0 = j.ReadU16(c.S0 + 6u);
                                    c.V1 = c.V1 + 1u;
                                    c.V0 = c.V0 + c.A0;
                                    j.WriteU16(c.S0 + 6u, (ushort)c.V0);
                                    j.WriteU16(c.S0 + 44u, (ushort)c.V1);
                                    landed = true;
                                }
                            }
                            if (!landed)
                            {
                                c.RA = 2149158320u; FallEntity_rbo3(c, m);
                            }
                            c.A0 = 2149056512u;
                            c.A0 = c.A0 + 3960u;
                            c.A1 = 2u;
                            c.RA = 2149158336u; CheckFieldCollision_rbo3(c, m);
                            break;
                        }
                    case 2149158344u:
                        c.A0 = 1u;
                        c.RA = 2149158352u; PrizeDropFall2_rbo3(c, m);
                        c.V0 = j.ReadU16(c.S0 + 48u);
                        // With bit 15 of the parameter set, the wait never runs down, and the slot
                        // entry at index +140 is rewritten to 16 each frame.
                        c.V0 = c.V0 & 32768u;
                        if (c.V0 != 0u)
                        {
                            c.V1 = 16u;
                            c.V0 = (uint)(short)j.ReadU16(c.S0 + 140u);
                            c.V0 = c.V0 << 1;
                            c.At = 2149187584u;
                            c.At = c.At + c.V0;
                            j.WriteU16(c.At + 1520u, (ushort)c.V1);
                            break;
                        }
                        c.V1 = 16u;
                        c.V0 = j.ReadU8(c.S0 + 128u);
                        // When the 240-frame wait runs out, it is reloaded with 80 for the next
                        // step.
                        c.V0 = c.V0 - 1u;
                        j.WriteU8(c.S0 + 128u, (byte)c.V0);
                        c.V0 = c.V0 & 255u;
                        if (c.V0 != 0u)
                        {
                            c.V1 = 80u;
                            break;
                        }
                        c.V1 = 80u;
                        c.V0 = j.ReadU16(c.S0 + 44u);
                        j.WriteU8(c.S0 + 128u, (byte)c.V1);
                        c.V0 = c.V0 + 1u;
                        j.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        break;
                    case 2149158452u:
                        c.A0 = 1u;
                        c.RA = 2149158460u; PrizeDropFall2_rbo3(c, m);
                        c.V0 = j.ReadU8(c.S0 + 128u);
                        // Adding 255 in a byte decrements the count, and at zero the drop is
                        // destroyed. Bit 1 of the unmasked sum equals bit 1 of the new count, so
                        // the halfword at +50 of the primitive alternates between 8 and 2 every
                        // two frames.
                        c.A0 = c.V0 + 255u;
                        c.V0 = c.A0;
                        j.WriteU8(c.S0 + 128u, (byte)c.V0);
                        c.V0 = c.V0 & 255u;
                        if (c.V0 == 0u)
                        {
                            c.A0 = c.S0;
                            c.RA = 2149158756u; DestroyEntity_rbo3(c, m);
                            break;
                        }
                        c.V1 = j.ReadU32(c.S0 + 100u);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 2;
                        c.V1 = 2148007936u;
                        c.V1 = c.V1 + 28652u;
                        c.A3 = c.V0 + c.V1;
                        c.V0 = c.A0 & 2u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = 8u;
                            c.V0 = 2u;
                            j.WriteU16(c.A3 + 50u, (ushort)c.V0);
                        }
                        else
                        {
                            c.V0 = 8u;
                            j.WriteU16(c.A3 + 50u, (ushort)c.V0);
                        }
                        break;
                    case 2149158564u:
                        c.S1 = 2148073472u;
                        c.S1 = c.S1 + 29712u;
                        // A nonzero word here is passed on, with the word after it as argument,
                        // and then cleared so the call happens only once.
                        c.V0 = j.ReadU32(c.S1);
                        if (c.V0 != 0u)
                        {
                            c.A0 = 2148073472u;
                            c.A0 = j.ReadU32(c.A0 + 29716u);
                            c.V0 = 2147745792u;
                            c.V0 = j.ReadU32(c.V0 - 14412u);
                            c.RA = 2149158616u; R.Dispatch.Dispatcher.Call(c, m, c.V0);
                            j.WriteU32(c.S1, 0u);
                        }
                        c.V0 = 2147745792u;
                        c.V0 = j.ReadU32(c.V0 - 14372u);
                        c.A0 = 1660u;
                        c.RA = 2149158640u; R.Dispatch.Dispatcher.Call(c, m, c.V0);
                        // Same split at 169 as in setup. A1 is 0 for the first table and 2 for the
                        // second, and the first word of the chosen entry goes to
                        // BottomCornerText_rbo3.
                        c.A0 = c.S2 & 65535u;
                        c.V0 = (uint)(c.A0 < 169u ? 1 : 0);
                        if (c.V0 == 0u)
                        {
                            c.V0 = c.A0 << 1;
                            c.S2 = c.S2 - 169u;
                            c.A0 = c.S2 & 65535u;
                            c.A1 = 2u;
                            c.V1 = 2147745792u;
                            c.V1 = j.ReadU32(c.V1 - 14284u);
                            c.V0 = c.A0 << 5;
                        }
                        else
                        {
                            c.V0 = c.A0 << 1;
                            c.A1 = 0u;
                            c.V0 = c.V0 + c.A0;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.A0;
                            c.V1 = 2147745792u;
                            c.V1 = j.ReadU32(c.V1 - 14288u);
                            c.V0 = c.V0 << 2;
                        }
                        c.V0 = c.V0 + c.V1;
                        c.V1 = 2147745792u;
                        c.V1 = j.ReadU32(c.V1 - 14260u);
                        c.S1 = j.ReadU32(c.V0);
                        c.RA = 2149158736u; R.Dispatch.Dispatcher.Call(c, m, c.V1);
                        c.A0 = c.S1;
                        c.A1 = 1u;
                        c.RA = 2149158748u; BottomCornerText_rbo3(c, m);
                        c.A0 = c.S0;
                        c.RA = 2149158756u; DestroyEntity_rbo3(c, m);
                        break;
                    default:
                        R.Dispatch.Dispatcher.Call(c, m, c.V0);
                        return;
                }
            }
            if (!skipBlink)
            {
                c.V0 = j.ReadU16(c.S0 + 44u);
                // The blink runs only from step 2 on. +124 stops at zero, so once it runs out the
                // value passed in A1 stays 0.
                c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = j.ReadU16(c.S0 + 124u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = j.ReadU16(c.S0 + 124u);
                        c.V0 = c.V0 - 1u;
                        j.WriteU16(c.S0 + 124u, (ushort)c.V0);
                    }
                    c.A1 = j.ReadU16(c.S0 + 124u);
                    c.A0 = c.S0;
                    c.RA = 2149158820u; R.Dispatch.Dispatcher.Call(c, m, 2149157184u);
                }
            }
            c.RA = j.ReadU32(c.SP + 88u);
            c.S5 = j.ReadU32(c.SP + 84u);
            c.S4 = j.ReadU32(c.SP + 80u);
            c.S3 = j.ReadU32(c.SP + 76u);
            c.S2 = j.ReadU32(c.SP + 72u);
            c.S1 = j.ReadU32(c.SP + 68u);
            c.S0 = j.ReadU32(c.SP + 64u);
            c.SP = c.SP + 96u;
        }
#endif
    }
}
