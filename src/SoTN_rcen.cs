/*
 * Runs entity routines written against a shared MIPS-style register context and PS memory:
 * arguments arrive in A0 to A3, results leave in V0, and entity fields are byte offsets from the
 * entity pointer passed in A0. Routines that call others carve a 32- or 24-byte frame from SP,
 * save RA and any S registers they use, set RA to the resume address before each call, and restore
 * everything in reverse before returning. Calls go either straight to other methods of this
 * partial class or through Dispatcher.Call with a target address. State is shared only through
 * memory: entity records, lookup tables based at 0x80180000, and a global block at
 * 0x80070000+12420 that the camera routine writes.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using Dispatch = ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rcen
    {
        /// <summary>
        /// On the first call, when the halfword at +44 is zero, fills entity fields from a 20-byte
        /// table record chosen by the parameter halfword at +48. On every call it then animates the
        /// entity using the pointer stored at record+16.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_EntityBackgroundBlock(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            // Opens a 32-byte frame and saves S0, RA and S1. From here on, S0 holds the entity
            // pointer, because A0 is reused as an argument.
            c.SP = c.SP - 32;
            ram.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ram.WriteU32(c.SP + 24, c.RA);
            ram.WriteU32(c.SP + 20, c.S1);
            c.V1 = ram.ReadU16(c.S0 + 48);
            c.A0 = ram.ReadU16(c.S0 + 44);
            // Multiplies the parameter by 20 as ((p<<2)+p)<<2. For example, p = 3 gives 60, so the
            // record starts at 0x801805bc+60.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 0x05bc;
            // Both branches compute the same record pointer in S1. Only the branch taken when +44
            // is zero runs the one-time setup.
            if (c.A0 != 0)
            {
                c.S1 = (uint)((int)c.V0 + (int)c.V1);
            }
            else
            {
                c.S1 = (uint)((int)c.V0 + (int)c.V1);
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x054c;
                c.RA = 0x8019a2f4;
                // Calls the routine at 0x801a4594 with A0 pointing at 0x8018054c. S0 and S1 are
                // callee-saved, so the entity and record pointers survive the call.
                Dispatch.Dispatcher.Call(c, m, 0x801a4594);
                // Copies the record's halfwords 0, 2, 4 and 6 to entity +84, +36, +90 and +22, and
                // its bytes 8 and 10 to +25 and +24. Bytes 9 and 11 are not copied.
                c.V0 = ram.ReadU16(c.S1);
                ram.WriteU16(c.S0 + 84, unchecked((ushort)c.V0));
                c.V0 = ram.ReadU16(c.S1 + 2);
                ram.WriteU16(c.S0 + 36, unchecked((ushort)c.V0));
                c.V0 = ram.ReadU16(c.S1 + 4);
                ram.WriteU16(c.S0 + 90, unchecked((ushort)c.V0));
                c.V0 = ram.ReadU16(c.S1 + 6);
                ram.WriteU16(c.S0 + 22, unchecked((ushort)c.V0));
                c.V0 = ram.ReadU8(c.S1 + 8);
                ram.WriteU8(c.S0 + 25, unchecked((byte)c.V0));
                c.V0 = ram.ReadU8(c.S1 + 10);
                ram.WriteU8(c.S0 + 24, unchecked((byte)c.V0));
                // The word at record+12 is stored at +52 only when it is nonzero. A zero leaves
                // whatever +52 already held.
                c.V0 = ram.ReadU32(c.S1 + 12);
                if (c.V0 != 0)
                {
                    ram.WriteU32(c.S0 + 52, c.V0);
                }
                // Writes 512 to both +28 and +26 only when the parameter equals 1. For any other
                // parameter, V0 is set to 512 but nothing is written.
                c.V1 = ram.ReadU16(c.S0 + 48);
                c.V0 = 1;
                if (c.V1 != c.V0)
                {
                    c.V0 = 512;
                }
                else
                {
                    c.V0 = 512;
                    ram.WriteU16(c.S0 + 28, unchecked((ushort)c.V0));
                    ram.WriteU16(c.S0 + 26, unchecked((ushort)c.V0));
                }
            }
            // Runs on both paths, so the entity is animated on the setup call as well. A0 is the
            // record's word at +16 and A1 is the entity.
            c.A0 = ram.ReadU32(c.S1 + 16);
            c.A1 = c.S0;
            c.RA = 0x8019a374;
            RCEN_AnimateEntity(c, m);
            c.RA = ram.ReadU32(c.SP + 24);
            c.S1 = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Returns 1 in V0 when the distances between two global halfwords (0x80070000+13274 and
        /// +13278) and the entity's halfwords at +2 and +6 are no larger than the entity's byte
        /// extents at +70 and +71. Otherwise it returns 0. It uses no stack and calls nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_PlayerIsWithinHitbox(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = ram.ReadU16(c.V0 + 13274);
            c.V1 = ram.ReadU16(c.A0 + 2);
            c.V0 = c.V0 - c.V1;
            // Shifting left then arithmetically right by 16 keeps the difference as a signed
            // 16-bit value. For example, 100 - 300 becomes -200, and the negation below turns it
            // into 200.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            if ((int)c.V0 < 0)
            {
                c.V0 = 0 - c.V0;
            }
            c.V0 = c.V0 << 16;
            c.V1 = ram.ReadU8(c.A0 + 70);
            c.V0 = (uint)((int)c.V0 >> 16);
            // V1 becomes 1 when the extent at +70 is strictly smaller than the distance. In that
            // case the routine returns 0 at once without checking the second axis.
            c.V1 = (uint)(((int)c.V1 < (int)c.V0) ? 1 : 0);
            if (c.V1 != 0)
            {
                c.V0 = 0;
                return;
            }
            c.V0 = 0;
            c.V1 = 0x80070000;
            c.V1 = ram.ReadU16(c.V1 + 13278);
            c.V0 = ram.ReadU16(c.A0 + 6);
            c.V1 = c.V1 - c.V0;
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            if ((int)c.V1 < 0)
            {
                c.V1 = 0 - c.V1;
            }
            c.V1 = c.V1 << 16;
            c.V0 = ram.ReadU8(c.A0 + 71);
            c.V1 = (uint)((int)c.V1 >> 16);
            // The slt result is flipped with xor 1, so V0 is 1 when the distance is at most the
            // extent at +71. For example, an extent of 16 and a distance of 16 gives 16<16 = 0,
            // then xor 1 gives 1, so equality counts as inside.
            c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
            c.V0 = c.V0 ^ 1;
        }

        /// <summary>
        /// On the first call (+44 zero), sets up the trigger's extents and flags. After that, each
        /// call tests whether the global point is inside the trigger. When the side reported by
        /// RCEN_GetSideToPlayer changes, it loads four target halfwords from the table at
        /// 0x8018061c into the four words at globals+60 to +72. Words are either written directly
        /// or marked in the mask at +126. While the mask is nonzero, marked words move toward their
        /// targets by 2 per call, and all words snap to their targets when the counter at +138
        /// reaches zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_EntityLockCamera(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            c.SP = c.SP - 32;
            ram.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            ram.WriteU32(c.SP + 24, c.S2);
            // S2 is the base of the global block. This routine reads halfwords at +10 and +14 and
            // writes words at +60, +64, +68 and +72.
            c.S2 = 0x80070000;
            c.S2 = c.S2 + 12420;
            ram.WriteU32(c.SP + 28, c.RA);
            ram.WriteU32(c.SP + 20, c.S1);
            c.V0 = ram.ReadU16(c.S0 + 44);
            c.S1 = ram.ReadU16(c.S0 + 48);
            if (c.V0 == 0)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x0540;
                c.RA = 0x8019a450;
                Dispatch.Dispatcher.Call(c, m, 0x801a4594);
                c.V0 = 1;
                // The parameter indexes two byte tables, flags at 0x80180000+1560 and sizes at
                // +1556. A zero flag gives +124 = 0, +70 = 20 and +71 = size. A nonzero flag
                // stores the flag in +124 and sets +71 = 20 and +70 = size.
                c.V1 = c.S1 & 65535;
                ram.WriteU16(c.S0 + 60, unchecked((ushort)c.V0));
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.V0 = ram.ReadU8(c.At + 1560);
                if (c.V0 == 0)
                {
                    ram.WriteU16(c.S0 + 124, unchecked((ushort)c.V0));
                    c.V0 = 20;
                    ram.WriteU8(c.S0 + 70, unchecked((byte)c.V0));
                    c.At = 0x80180000;
                    c.At = c.At + c.V1;
                    c.V0 = ram.ReadU8(c.At + 1556);
                    ram.WriteU8(c.S0 + 71, unchecked((byte)c.V0));
                }
                else
                {
                    ram.WriteU16(c.S0 + 124, unchecked((ushort)c.V0));
                    c.At = 0x80180000;
                    c.At = c.At + c.V1;
                    c.V1 = ram.ReadU8(c.At + 1556);
                    c.V0 = 20;
                    ram.WriteU8(c.S0 + 71, unchecked((byte)c.V0));
                    ram.WriteU8(c.S0 + 70, unchecked((byte)c.V1));
                }
                // Starts the stored side at 2. The side codes computed below are only 0 or 4, so
                // the first call inside the trigger always counts as a change.
                c.V0 = 2;
                ram.WriteU16(c.S0 + 136, unchecked((ushort)c.V0));
            }
            c.A0 = c.S0;
            c.RA = 0x8019a4bc;
            RCEN_PlayerIsWithinHitbox(c, m);
            if (c.V0 == 0)
            {
                // Leaving the trigger resets the stored side to 2, so re-entering reloads the
                // targets even when the side is the same.
                c.V0 = 2;
                ram.WriteU16(c.S0 + 136, unchecked((ushort)c.V0));
            }
            else
            {
                c.V0 = 2;
                c.RA = 0x8019a4cc;
                RCEN_GetSideToPlayer(c, m);
                c.V1 = ram.ReadU16(c.S0 + 124);
                if (c.V1 != 0)
                {
                    // Both branches produce A0 = 0 or 4. When +124 is set, bit 1 of the side
                    // result is shifted left once. Otherwise bit 0 is shifted left twice.
                    c.V0 = c.V0 & 2;
                    c.A0 = c.V0 << 1;
                }
                else
                {
                    c.V0 = c.V0 & 1;
                    c.A0 = c.V0 << 2;
                }
                c.V1 = ram.ReadU16(c.S0 + 136);
                c.V0 = c.A0 & 65535;
                // When the side matches the stored +136, nothing is reloaded and only the stepping
                // below runs.
                if (c.V0 == c.V1)
                {
                    c.V0 = c.S1 << 3;
                }
                else
                {
                    // Record address = 0x8018061c + (param*8 + side)*2. Each parameter owns two
                    // 4-halfword records, one for side 0 and one for side 4. For example, param 1
                    // with side 4 gives (8+4)*2 = 24.
                    c.V0 = c.S1 << 3;
                    c.S1 = (uint)((int)c.A0 + (int)c.V0);
                    c.V0 = c.S1 & 65535;
                    c.V0 = c.V0 << 1;
                    c.V1 = 0x80180000;
                    c.V1 = c.V1 + 0x061c;
                    c.V1 = (uint)((int)c.V0 + (int)c.V1);
                    c.V0 = 16;
                    // Stores the new side, clears the interpolation mask and sets the frame
                    // counter to 16.
                    ram.WriteU16(c.S0 + 136, unchecked((ushort)c.A0));
                    ram.WriteU16(c.S0 + 126, unchecked((ushort)0));
                    ram.WriteU16(c.S0 + 138, unchecked((ushort)c.V0));
                    // Slot 0 compares the global halfword +10 with record[0]. If they differ and
                    // +124 is set, the current global value is written and mask bit 0 is set, so
                    // the word is stepped later. Otherwise record[0] is written immediately.
                    c.S1 = ram.ReadU16(c.S2 + 10);
                    c.V0 = ram.ReadU16(c.V1);
                    c.A0 = c.S1 & 65535;
                    if (c.A0 != c.V0)
                    {
                        c.V0 = ram.ReadU16(c.S0 + 124);
                        if (c.V0 == 0)
                        {
                            c.V0 = 1;
                            c.V0 = ram.ReadU16(c.V1);
                            ram.WriteU32(c.S2 + 60, c.V0);
                        }
                        else
                        {
                            c.V0 = 1;
                            ram.WriteU16(c.S0 + 126, unchecked((ushort)c.V0));
                            ram.WriteU32(c.S2 + 60, c.A0);
                        }
                    }
                    else
                    {
                        ram.WriteU32(c.S2 + 60, c.V0);
                    }
                    // The record values are saved as targets at +128, +130, +132 and +134, one per
                    // slot, for the stepping code to use.
                    c.V0 = ram.ReadU16(c.V1);
                    ram.WriteU16(c.S0 + 128, unchecked((ushort)c.V0));
                    // Slot 1 uses global halfword +14 minus 4. Slots 2 and 3 use slot 0's and slot
                    // 1's values plus 256. With +124 clear, slots 1 and 3 are marked (bits 2 and
                    // 8). With +124 set, slots 0 and 2 are marked (bits 1 and 4).
                    c.V0 = ram.ReadU16(c.S2 + 14);
                    c.V1 = c.V1 + 2;
                    c.A0 = unchecked(c.V0 - 4);
                    c.V0 = ram.ReadU16(c.V1);
                    c.A1 = c.A0 & 65535;
                    if (c.A1 != c.V0)
                    {
                        c.V0 = ram.ReadU16(c.S0 + 124);
                        if (c.V0 == 0)
                        {
                            c.V0 = ram.ReadU16(c.S0 + 126);
                            c.V0 = c.V0 | 2;
                            ram.WriteU16(c.S0 + 126, unchecked((ushort)c.V0));
                            ram.WriteU32(c.S2 + 64, c.A1);
                        }
                        else
                        {
                            c.V0 = ram.ReadU16(c.V1);
                            ram.WriteU32(c.S2 + 64, c.V0);
                        }
                    }
                    else
                    {
                        ram.WriteU32(c.S2 + 64, c.V0);
                    }
                    c.V0 = ram.ReadU16(c.V1);
                    c.V1 = c.V1 + 2;
                    c.S1 = unchecked(c.S1 + 256);
                    ram.WriteU16(c.S0 + 130, unchecked((ushort)c.V0));
                    c.V0 = ram.ReadU16(c.V1);
                    c.A1 = c.S1 & 65535;
                    if (c.A1 != c.V0)
                    {
                        c.V0 = ram.ReadU16(c.S0 + 124);
                        if (c.V0 != 0)
                        {
                            c.V0 = ram.ReadU16(c.S0 + 126);
                            c.V0 = c.V0 | 4;
                            ram.WriteU16(c.S0 + 126, unchecked((ushort)c.V0));
                            ram.WriteU32(c.S2 + 68, c.A1);
                        }
                        else
                        {
                            c.V0 = ram.ReadU16(c.V1);
                            ram.WriteU32(c.S2 + 68, c.V0);
                        }
                    }
                    else
                    {
                        ram.WriteU32(c.S2 + 68, c.V0);
                    }
                    c.V0 = ram.ReadU16(c.V1);
                    c.V1 = c.V1 + 2;
                    c.A0 = unchecked(c.A0 + 256);
                    ram.WriteU16(c.S0 + 132, unchecked((ushort)c.V0));
                    c.V0 = ram.ReadU16(c.V1);
                    c.A0 = c.A0 & 65535;
                    if (c.A0 != c.V0)
                    {
                        c.V0 = ram.ReadU16(c.S0 + 124);
                        if (c.V0 == 0)
                        {
                            c.V0 = ram.ReadU16(c.S0 + 126);
                            c.V0 = c.V0 | 8;
                            ram.WriteU16(c.S0 + 126, unchecked((ushort)c.V0));
                            ram.WriteU32(c.S2 + 72, c.A0);
                        }
                        else
                        {
                            c.V0 = ram.ReadU16(c.V1);
                            ram.WriteU32(c.S2 + 72, c.V0);
                        }
                    }
                    else
                    {
                        ram.WriteU32(c.S2 + 72, c.V0);
                    }
                    c.V0 = ram.ReadU16(c.V1);
                    ram.WriteU16(c.S0 + 134, unchecked((ushort)c.V0));
                }
            }
            // Any nonzero mask decrements the counter. On a change, the counter drops from 16 to
            // 15 in the same call, so words step for 15 calls and snap on the 16th.
            c.V0 = ram.ReadU16(c.S0 + 126);
            if (c.V0 != 0)
            {
                c.V0 = ram.ReadU16(c.S0 + 138);
                c.V0 = c.V0 - 1;
                ram.WriteU16(c.S0 + 138, unchecked((ushort)c.V0));
                c.V0 = c.V0 & 65535;
                if (c.V0 == 0)
                {
                    // Snaps all four words to their sign-extended targets and clears the whole
                    // mask.
                    c.V0 = (uint)(int)(short)ram.ReadU16(c.S0 + 128);
                    ram.WriteU32(c.S2 + 60, c.V0);
                    c.V0 = (uint)(int)(short)ram.ReadU16(c.S0 + 130);
                    ram.WriteU32(c.S2 + 64, c.V0);
                    c.V0 = (uint)(int)(short)ram.ReadU16(c.S0 + 132);
                    ram.WriteU32(c.S2 + 68, c.V0);
                    c.V0 = (uint)(int)(short)ram.ReadU16(c.S0 + 134);
                    ram.WriteU32(c.S2 + 72, c.V0);
                    ram.WriteU16(c.S0 + 126, unchecked((ushort)0));
                }
                else
                {
                    c.A1 = (uint)(int)(short)ram.ReadU16(c.S0 + 128);
                    c.A0 = ram.ReadU32(c.S2 + 60);
                    // Computes (diff + sign)/2 truncated to 16 bits. Only whether the result is
                    // zero and its sign matter: diffs of -1, 0 and 1 give 0. For example, diff 3
                    // gives 1, so the word moves up by 2, and diff -5 gives -2, so it moves down
                    // by 2.
                    c.V0 = c.A1 - c.A0;
                    c.V1 = c.V0 >> 31;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 15;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // All four slots are processed whenever any mask bit is set. A slot within 1
                    // of its target is set exactly to that target and its bit is cleared, here bit
                    // 0 with 65534.
                    if (c.V0 != 0)
                    {
                        if ((int)c.V0 <= 0)
                        {
                            c.V0 = c.A0 + 2;
                            c.V0 = c.A0 - 2;
                            ram.WriteU32(c.S2 + 60, c.V0);
                        }
                        else
                        {
                            c.V0 = c.A0 + 2;
                            ram.WriteU32(c.S2 + 60, c.V0);
                        }
                    }
                    else
                    {
                        ram.WriteU32(c.S2 + 60, c.A1);
                        c.V0 = ram.ReadU16(c.S0 + 126);
                        c.V0 = c.V0 & 65534;
                        ram.WriteU16(c.S0 + 126, unchecked((ushort)c.V0));
                    }
                    c.A1 = (uint)(int)(short)ram.ReadU16(c.S0 + 130);
                    c.A0 = ram.ReadU32(c.S2 + 64);
                    c.V0 = c.A1 - c.A0;
                    c.V1 = c.V0 >> 31;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 15;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 != 0)
                    {
                        if ((int)c.V0 <= 0)
                        {
                            c.V0 = c.A0 + 2;
                            c.V0 = c.A0 - 2;
                            ram.WriteU32(c.S2 + 64, c.V0);
                        }
                        else
                        {
                            c.V0 = c.A0 + 2;
                            ram.WriteU32(c.S2 + 64, c.V0);
                        }
                    }
                    else
                    {
                        ram.WriteU32(c.S2 + 64, c.A1);
                        c.V0 = ram.ReadU16(c.S0 + 126);
                        // Clears bit 1 of the mask once slot 1 reaches its target.
                        c.V0 = c.V0 & 65533;
                        ram.WriteU16(c.S0 + 126, unchecked((ushort)c.V0));
                    }
                    c.A1 = (uint)(int)(short)ram.ReadU16(c.S0 + 132);
                    c.A0 = ram.ReadU32(c.S2 + 68);
                    c.V0 = c.A1 - c.A0;
                    c.V1 = c.V0 >> 31;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 15;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 != 0)
                    {
                        if ((int)c.V0 <= 0)
                        {
                            c.V0 = c.A0 + 2;
                            c.V0 = c.A0 - 2;
                            ram.WriteU32(c.S2 + 68, c.V0);
                        }
                        else
                        {
                            c.V0 = c.A0 + 2;
                            ram.WriteU32(c.S2 + 68, c.V0);
                        }
                    }
                    else
                    {
                        ram.WriteU32(c.S2 + 68, c.A1);
                        c.V0 = ram.ReadU16(c.S0 + 126);
                        // Clears bit 2 of the mask once slot 2 reaches its target.
                        c.V0 = c.V0 & 65531;
                        ram.WriteU16(c.S0 + 126, unchecked((ushort)c.V0));
                    }
                    c.A1 = (uint)(int)(short)ram.ReadU16(c.S0 + 134);
                    c.A0 = ram.ReadU32(c.S2 + 72);
                    c.V0 = c.A1 - c.A0;
                    c.V1 = c.V0 >> 31;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 15;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 != 0)
                    {
                        if ((int)c.V0 <= 0)
                        {
                            c.V0 = c.A0 + 2;
                            c.V0 = c.A0 - 2;
                            ram.WriteU32(c.S2 + 72, c.V0);
                        }
                        else
                        {
                            c.V0 = c.A0 + 2;
                            ram.WriteU32(c.S2 + 72, c.V0);
                        }
                    }
                    else
                    {
                        ram.WriteU32(c.S2 + 72, c.A1);
                        c.V0 = ram.ReadU16(c.S0 + 126);
                        // Clears bit 3 once slot 3 settles. When all four bits are clear, later
                        // calls skip stepping until the next side change.
                        c.V0 = c.V0 & 65527;
                        ram.WriteU16(c.S0 + 126, unchecked((ushort)c.V0));
                    }
                }
            }
            c.RA = ram.ReadU32(c.SP + 28);
            c.S2 = ram.ReadU32(c.SP + 24);
            c.S1 = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Uses the top four bits of the parameter at +48 as a type index. The first call (+44
        /// zero) sets fields from per-type tables and does not animate. Later calls animate with a
        /// per-type pointer. Once the halfword at +68 is nonzero, they make an indirect call, try
        /// to allocate and spawn a second entity, and then call RCEN_ReplaceBreakableWithItemDrop
        /// on this one.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_EntityBreakable(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            c.SP = c.SP - 32;
            ram.WriteU32(c.SP + 20, c.S1);
            c.S1 = c.A0;
            ram.WriteU32(c.SP + 28, c.RA);
            ram.WriteU32(c.SP + 24, c.S2);
            ram.WriteU32(c.SP + 16, c.S0);
            c.V0 = ram.ReadU16(c.S1 + 48);
            c.V1 = ram.ReadU16(c.S1 + 44);
            if (c.V1 == 0)
            {
                // Type = param >> 12. For example, 0x2005 gives type 2.
                c.S0 = c.V0 >> 12;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x4f8;
                c.RA = 0x8019a91c;
                Dispatch.Dispatcher.Call(c, m, 0x801a4594);
                c.V0 = 0x80090000;
                // Stores a global halfword minus 20 in +36. The subtraction is unchecked and keeps
                // only the low 16 bits.
                c.V0 = ram.ReadU16(c.V0 + 29704);
                c.V0 = unchecked(c.V0 - 20);
                ram.WriteU16(c.S1 + 36, unchecked((ushort)c.V0));
                c.V0 = c.S0 & 65535;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                // Byte tables at +1660 and +1628 fill +24 and +71. The index is then doubled for
                // the halfword table at +1644, so type 2 reads offset 4.
                c.V1 = ram.ReadU8(c.At + 1660);
                ram.WriteU8(c.S1 + 24, unchecked((byte)c.V1));
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V1 = ram.ReadU8(c.At + 1628);
                c.V0 = c.V0 << 1;
                ram.WriteU8(c.S1 + 71, unchecked((byte)c.V1));
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = ram.ReadU16(c.At + 1644);
                ram.WriteU16(c.S1 + 84, unchecked((ushort)c.V0));
            }
            else
            {
                c.S0 = c.V0 >> 12;
                // The index is scaled by 4 for the word table of animation pointers at
                // 0x80180000+1596. Type 2 reads offset 8.
                c.S2 = (uint)((int)c.S0 & 65535);
                c.V0 = c.S2 << 2;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.A0 = ram.ReadU32(c.At + 1596);
                c.A1 = c.S1;
                c.RA = 0x8019a8a0;
                RCEN_AnimateEntity(c, m);
                c.V0 = ram.ReadU16(c.S1 + 68);
                if (c.V0 != 0)
                {
                    // Calls through a function pointer stored at 0x80040000-14372, with A0 =
                    // 0x634.
                    c.V0 = 0x80040000;
                    c.V0 = ram.ReadU32(c.V0 - 14372);
                    c.A0 = 0x634;
                    c.RA = 0x8019a8c4;
                    Dispatch.Dispatcher.Call(c, m, c.V0);
                    // Passes RCEN_AllocEntity a pair of addresses 6016 bytes apart, starting at
                    // 0x80080000-10152. A zero result skips creating the new entity.
                    c.A0 = 0x80080000;
                    c.A0 = unchecked(c.A0 - 10152);
                    c.A1 = unchecked(c.A0 + 6016);
                    c.RA = 0x8019a8d4;
                    RCEN_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0)
                    {
                        c.A0 = 2;
                    }
                    else
                    {
                        // Calls RCEN_CreateEntityFromCurrentEntity with A0 = 2 and the new entity
                        // in A1. The new entity's +48 is then set from the byte table at +1636,
                        // indexed by the unscaled type in S2.
                        c.A0 = 2;
                        c.A1 = c.S0;
                        c.RA = 0x8019a8e8;
                        RCEN_CreateEntityFromCurrentEntity(c, m);
                        c.At = 0x80180000;
                        c.At = c.At + c.S2;
                        c.V0 = ram.ReadU8(c.At + 1636);
                        ram.WriteU16(c.S0 + 48, unchecked((ushort)c.V0));
                    }
                    c.A0 = c.S1;
                    c.RA = 0x8019a904;
                    // Runs whether or not the allocation succeeded.
                    RCEN_ReplaceBreakableWithItemDrop(c, m);
                }
            }
            c.RA = ram.ReadU32(c.SP + 28);
            c.S2 = ram.ReadU32(c.SP + 24);
            c.S1 = ram.ReadU32(c.SP + 20);
            c.S0 = ram.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Moves a current value A1 toward a target A2 by at most a step A0 on a 4096-unit wrap,
        /// returning the result in V0 as a sign-extended 16-bit value. First A1 is masked to 12
        /// bits. For example, current 100, target 300 and step 16 return 116, while a step of 300
        /// returns 300.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8019A98C(CpuContext c, IMemory m)
        {
            c.A1 = c.A1 & 4095;
            c.A3 = unchecked(c.A2 - c.A1);
            c.V0 = c.A3 << 16;
            c.T0 = (uint)((int)c.V0 >> 16);
            // A difference above 2048 has 4096 subtracted, and one below -2048 has 4096 added.
            // This gives the distance that is compared against the step.
            c.V0 = (uint)(((int)c.T0 < 0x00000801) ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V1 = c.A3;
            }
            else
            {
                c.V1 = c.A3;
                c.V1 = unchecked(c.A3 - 4096);
            }
            c.V0 = (uint)(((int)c.T0 < -2048) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V1 = c.V1 << 16;
            }
            else
            {
                c.V1 = c.V1 << 16;
                c.V1 = unchecked(c.A3 + 4096);
                c.V1 = c.V1 << 16;
            }
            c.V1 = (uint)((int)c.V1 >> 16);
            if ((int)c.V1 < 0)
            {
                c.V1 = 0 - c.V1;
            }
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // The step is used only when it is strictly smaller than the wrapped distance.
            // Otherwise the target is returned unchanged.
            c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
            if (c.V0 != 0)
            {
                // The direction follows the sign of the unwrapped 16-bit difference T0. Zero or
                // positive adds the step, and negative subtracts it.
                if ((int)c.T0 >= 0)
                {
                    c.V1 = unchecked(c.A1 + c.A0);
                }
                else
                {
                    c.V1 = unchecked(c.A1 + c.A0);
                    c.V1 = unchecked(c.A1 - c.A0);
                }
                c.V0 = c.V1 << 16;
            }
            else
            {
                c.V0 = c.A2 << 16;
            }
            c.V0 = (uint)((int)c.V0 >> 16);
        }

        /// <summary>
        /// Reads a pointer from 0x80070000-15432, takes the signed halfwords at +2 and +6 as a
        /// point, and measures its offsets from 128. From these it derives A2 in -8..8 and a level
        /// A1. It then calls through the function pointer at 0x80040000-14248 with A0, A1 and A2,
        /// but only when A1 is positive.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RCEN_PlaySfxPositional(CpuContext c, IMemory m)
        {
            var ram = (PSMemory)m;
            c.V0 = 0x80070000;
            c.V0 = ram.ReadU32(c.V0 - 15432);
            c.SP = c.SP - 24;
            ram.WriteU32(c.SP + 16, c.RA);
            c.V0 = (uint)(int)(short)ram.ReadU16(c.V0 + 2);
            c.A1 = unchecked(c.V0 - 128);
            if ((int)c.A1 >= 0)
            {
                c.V0 = c.A1;
            }
            else
            {
                c.V0 = c.A1;
                c.V0 = 0 - c.V0;
            }
            // A2 = (|dx| - 32) >> 5, clamped to 8 when 9 or more and to 0 when negative, then
            // negated when dx < 0. For example, x = 20 gives dx = -108, so (108-32)>>5 = 2, and A2
            // = -2.
            c.V0 = unchecked(c.V0 - 32);
            c.V0 = (uint)((int)c.V0 >> 5);
            c.A2 = c.V0;
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V1 < 0x00000009) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A2 = 0x8;
            }
            else if ((int)c.V1 < 0)
            {
                c.A2 = 0x0;
            }
            if ((int)c.A1 < 0)
            {
                c.A2 = 0 - c.A2;
            }
            if ((int)c.A1 >= 0)
            {
                c.V0 = c.A1;
            }
            else
            {
                c.V0 = c.A1;
                c.V0 = 0 - c.V0;
            }
            c.V1 = 0x80070000;
            c.V1 = ram.ReadU32(c.V1 - 15432);
            // Starts the distance as |dx| - 96. The y offset adds |dy| - 112 only when that amount
            // is positive.
            c.A1 = unchecked(c.V0 - 96);
            c.V0 = (uint)(int)(short)ram.ReadU16(c.V1 + 6);
            c.V0 = unchecked(c.V0 - 128);
            if ((int)c.V0 < 0)
            {
                c.V0 = 0 - c.V0;
            }
            c.V0 = unchecked(c.V0 - 112);
            if ((int)c.V0 <= 0)
            {
                c.V1 = c.A1;
            }
            else
            {
                c.V1 = c.A1;
                c.V1 = unchecked(c.A1 + c.V0);
            }
            // Halves the 16-bit sign-extended distance and clamps a negative value to 0. For
            // example, x = 128 gives -96, which clamps to 0.
            c.V0 = c.V1 << 16;
            if ((int)c.V0 >= 0)
            {
                c.V0 = (uint)((int)c.V0 >> 17);
            }
            else
            {
                c.V0 = (uint)((int)c.V0 >> 17);
                c.V1 = 0x0000;
                c.V0 = c.V1 << 16;
                c.V0 = (uint)((int)c.V0 >> 17);
            }
            c.V1 = 0x40;
            // Level = 64 - halved distance. For example, x = 20 and y = 128 give 108-96 = 12,
            // halved to 6, so the level is 58. A distance of 128 or more gives a level of 0 or
            // less, and the call is skipped.
            c.A1 = unchecked(c.V1 - c.V0);
            if ((int)c.A1 <= 0)
            {
                c.A0 = c.A0 << 16;
            }
            else
            {
                c.A0 = c.A0 << 16;
                c.A2 = c.A2 << 16;
                c.V0 = 0x80040000;
                c.V0 = ram.ReadU32(c.V0 - 14248);
                // Only the call path sign-extends A0 and A2 to 16 bits, so the callee gets the
                // caller's A0 truncated to a short.
                c.A0 = (uint)((int)c.A0 >> 16);
                c.A2 = (uint)((int)c.A2 >> 16);
                c.RA = 0x8019aaec;
                Dispatch.Dispatcher.Call(c, m, c.V0);
            }
            c.RA = ram.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }
    }
}
