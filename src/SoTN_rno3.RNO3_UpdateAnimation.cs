/*
 * Routines that work on an emulated CPU register context and emulated memory, taking arguments in
 * A0 and A1 and returning results in V0. Most of them walk or edit singly linked records. In these
 * records the 32-bit word at offset 0 points to the next record, offset 43 holds a flag byte and
 * offset 50 holds a 16-bit field. They search for records whose flag is zero, toggle flags over a
 * run, reset the following record, and set fields on top of that reset. RNO3_UpdateAnimation steps
 * a frame index and timer through a table of 5-byte entries, and RNO3_PrimDecreaseBrightness fades
 * four 3-byte groups. Every loop calls Interrupts.Poll on each pass.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;


namespace Recompiled
{
    public static partial class SoTN_rno3
    {

            /// <summary>
            /// Advances an animation for the record in A1 using the table at A0. Each 5-byte entry
            /// is a duration byte followed by two 16-bit values, each built from a low byte and a
            /// high byte. Byte +19 is the frame index and byte +31 is the remaining timer. While
            /// the timer is nonzero it is only decremented, and V0 is 1. At zero the entry at
            /// index*5 is examined. A first byte of 0 restarts from entry 0 and returns 0. A first
            /// byte of 255 changes nothing and returns 0. Any other value loads that entry,
            /// advances the index, decrements the new timer at once and returns 129.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void RNO3_UpdateAnimation(CpuContext c, IMemory m)
            {
                var mem = (PSMemory)m;
                // Reserves 8 bytes of stack as scratch: the second 16-bit value is stored there so
                // its two bytes can be read back one at a time.
                c.SP = c.SP - 8;
                c.T0 = c.A0;
                c.A3 = c.A1;
                c.V0 = mem.ReadU8( (uint)(c.A3 + 19));
                c.A2 = 0;
                // Entry offset is index*5 kept to 8 bits, so index 3 gives 15 while index 52 gives
                // 260 & 255 = 4.
                c.V1 = c.V0 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 & 255;
                c.V0 = mem.ReadU8( (uint)(c.A3 + 31));
                if (c.V0 != 0)
                {
                    c.A1 = c.T0 + c.V1;
                }
                else
                {
                    c.A1 = c.T0 + c.V1;
                    c.V1 = mem.ReadU8(c.A1);
                    if (c.V1 == 0)
                    {
                        // A first byte of 0 ends the table and falls through to the restart below,
                        // which overwrites V0.
                        c.V0 = 255;
                    }
                    else
                    {
                        c.V0 = 255;
                        if (c.V1 != c.V0)
                        {
                            c.A2 = 128;
                        }
                        else
                        {
                            c.A2 = 128;
                            c.V0 = 0;
                            // A first byte of 255 holds the animation: nothing is written and the
                            // timer stays 0, so every later call lands here again and returns 0.
                            goto L_RNO3__updateAnimation_L403B7C;
                        }
                        c.V0 = mem.ReadU8(c.A1);
                        c.A1 = c.A1 + 1;
                        // Entry byte 0 becomes the new timer.
                        mem.WriteU8(c.A3 + 31, (byte)c.V0);
                        c.V1 = mem.ReadU8(c.A1);
                        c.A0 = mem.ReadU8(c.A1 + 1);
                        c.A1 = c.A1 + 2;
                        c.V0 = mem.ReadU8(c.A1 + 1);
                        c.A1 = mem.ReadU8(c.A1);
                        c.V0 = c.V0 << 8;
                        c.A1 = c.A1 + c.V0;
                        c.A0 = c.A0 << 8;
                        // At this point A1 holds w1 = entry[3] + entry[4]*256 and V1 holds w0 =
                        // entry[1] + entry[2]*256.
                        c.V1 = c.V1 + c.A0;
                        // Four 16-bit fields follow from w0 and w1: +12 = w0, +24 = w0 plus the
                        // byte at SP, +36 = w0 plus the byte at SP+1 times 256, +48 = w0 + w1.
                        // With w0 = 0x100 and w1 = 0x0210 (bytes 0x10 then 0x02) these are 0x100,
                        // 0x110, 0x300 and 0x310.
                        mem.WriteU16(c.SP, (ushort)c.A1);
                        c.A1 = c.V1 + c.A1;
                        mem.WriteU16(c.A3 + 12, (ushort)c.V1);
                        c.V0 = mem.ReadU8(c.SP);
                        c.A0 = mem.ReadU8(c.A3 + 19);
                        c.V0 = c.V1 + c.V0;
                        mem.WriteU16(c.A3 + 24, (ushort)c.V0);
                        c.V0 = mem.ReadU8(c.SP + 1);
                        c.A0 = c.A0 + 1;
                        mem.WriteU16(c.A3 + 48, (ushort)c.A1);
                        // The index is advanced after the entry is used, so the next load reads
                        // the following entry.
                        mem.WriteU8(c.A3 + 19, (byte)c.A0);
                        c.V0 = c.V0 << 8;
                        c.V1 = c.V1 + c.V0;
                        mem.WriteU16(c.A3 + 36, (ushort)c.V1);
                        // Enters the shared tail with A2 = 128, so V0 becomes 129 and the freshly
                        // loaded timer is decremented once during this call.
                        goto L_RNO3__updateAnimation_L403AC4;
                    }
                    // Restart: index and timer are zeroed and entry 0 is loaded the same way as
                    // above, which leaves the index at 1.
                    mem.WriteU8( (uint)(c.A3 + 19), (byte)0);
                    mem.WriteU8( (uint)(c.A3 + 31), (byte)0);
                    c.V0 = mem.ReadU8( (uint)(c.T0 + 0));
                    mem.WriteU8( (uint)(c.A3 + 31), (byte)c.V0);
                    c.V0 = 0;
                    c.A1 = mem.ReadU8( (uint)(c.T0 + 4));
                    c.A0 = mem.ReadU8( (uint)(c.T0 + 1));
                    c.A2 = mem.ReadU8( (uint)(c.T0 + 3));
                    c.V1 = mem.ReadU8( (uint)(c.T0 + 2));
                    c.A1 = c.A1 << 8;
                    c.A2 = c.A2 + c.A1;
                    c.V1 = c.V1 << 8;
                    c.A0 = c.A0 + c.V1;
                    mem.WriteU16(c.SP, (ushort)c.A2);
                    c.A2 = c.A0 + c.A2;
                    mem.WriteU16(c.A3 + 12, (ushort)c.A0);
                    c.V1 = mem.ReadU8(c.SP);
                    c.A1 = mem.ReadU8(c.A3 + 19);
                    c.V1 = c.A0 + c.V1;
                    mem.WriteU16(c.A3 + 24, (ushort)c.V1);
                    c.V1 = mem.ReadU8(c.SP + 1);
                    c.A1 = c.A1 + 1;
                    mem.WriteU16(c.A3 + 48, (ushort)c.A2);
                    mem.WriteU8(c.A3 + 19, (byte)c.A1);
                    c.V1 = c.V1 << 8;
                    c.A0 = c.A0 + c.V1;
                    mem.WriteU16(c.A3 + 36, (ushort)c.A0);
                    // This path skips the tail, so the timer taken from entry 0 is not decremented
                    // this call and V0 stays 0.
                    goto L_RNO3__updateAnimation_L403B7C;
                }
                // Shared tail: V0 = A2 | 1, which is 1 on a plain tick and 129 after a new entry.
                // The timer is decremented as a byte.
                L_RNO3__updateAnimation_L403AC4:
                c.V0 = c.A2 | 1;
                c.V1 = mem.ReadU8( (uint)(c.A3 + 31));
                c.V0 = c.V0 & 255;
                c.V1 = c.V1 - 1;
                mem.WriteU8( (uint)(c.A3 + 31), (byte)c.V1);
                L_RNO3__updateAnimation_L403B7C:
                c.SP = c.SP + 8;
                return;
            }



            /// <summary>
            /// Walks the list from A0 and returns in V0 the first record, starting with A0 itself,
            /// whose byte at +43 is zero. It returns 0 if A0 is 0 or the list ends first.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void RNO3_FindFirstUnkPrim(CpuContext c, IMemory m)
            {
                var mem = (PSMemory)m;
                if(c.A0 == 0)
                {
                    c.V0 = 0;
                    return;
                }
                c.V0 = 0;
                L_RNO3__findFirstUnkPrim_L4CCB0:
                // Poll point: yield now if the emulator wants us to (e.g. lag frame budget). 
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8( (uint)(c.A0 + 43));
                if (c.V0 == 0) goto L_RNO3__findFirstUnkPrim_L4CCC0;
                c.V0 = c.A0;
                // Only reached for a nonzero flag; a null next pointer ends the search with 0.
                c.A0 = mem.ReadU32( (uint)(c.A0 + 0));
                if (c.A0 == 0) goto L_RNO3__findFirstUnkPrim_L4CCC4;
                c.V0 = 0;
                goto L_RNO3__findFirstUnkPrim_L4CCB0;
                L_RNO3__findFirstUnkPrim_L4CCC0:
                c.V0 = c.A0;
                return;
                L_RNO3__findFirstUnkPrim_L4CCC4:
                c.V0 = 0;
                return;
            }

            /// <summary>
            /// Returns in V0 the first record that starts a run of A1 (low 8 bits) consecutive
            /// records whose byte at +43 is zero. It returns 0 if A0 is 0 or the list ends before
            /// such a run. A count of 0 never matches, so the walk ends with 0, and a count of 1
            /// returns the first zero-flag record. Example with count 3 and flags 1,0,0,1,0,0,0:
            /// the run starting at the second record breaks at the fourth, so the fifth record is
            /// returned.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void RNO3_FindFirstUnkPrim2(CpuContext c, IMemory m)
            {
                var mem = (PSMemory)m;
                if(c.A0 == 0)
                {
                    c.V0 = 0;
                    return;
                }
                c.V0 = 0;
                c.T0 = c.A1 & 255;
                L_RNO3__findFirstUnkPrim2_L6EBE4:
                // Poll point: yield now if the emulator wants us to (e.g. lag frame budget). 
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8( (uint)(c.A0 + 43));
                // A nonzero flag skips this record without starting a run.
                if (c.V0 != 0)
                {
                    c.V1 = 1;
                    goto L_RNO3__findFirstUnkPrim2_L6EBFC;
                }
                c.V1 = 1;
                // A3 remembers where the current run started, and V1 counts its length, beginning
                // at 1 for this record.
                c.V0 = (uint)((int)c.V1 < (int)c.T0 ? 1 : 0);
                if (c.V0 == 0)
                {
                    c.A3 = c.A0;
                }
                else
                {
                    c.A3 = c.A0;
                    c.A2 = c.A1 & 255;
                    do {
                        // Poll point: yield now if the emulator wants us to (e.g. lag frame budget). 
                        Interrupts.Poll(c, m);
                        c.A0 = mem.ReadU32( (uint)(c.A0 + 0));
                        // Reaching the end of the list in the middle of a run fails the whole
                        // search, even if the run was nearly long enough.
                        if (c.A0 == 0) goto L_RNO3__findFirstUnkPrim2_L6EC18;
                        c.V0 = 0;
                        c.V0 = mem.ReadU8( (uint)(c.A0 + 43));
                        // A nonzero flag breaks the run with V1 short of the count, leaving A0 on
                        // that record so the step at L6EBFC moves past it.
                        if (c.V0 != 0) break;
                        c.V1 = c.V1 + 1;
                        c.V0 = (uint)((int)c.V1 < (int)c.A2 ? 1 : 0);
                    } while (c.V0 != 0);
                }
                // V1 equals T0 only when the run reached the full count, including a count of 1.
                if (c.V1 == c.T0) goto L_RNO3__findFirstUnkPrim2_L6EC14;
                c.V0 = c.A3;
                L_RNO3__findFirstUnkPrim2_L6EBFC:
                c.A0 = mem.ReadU32( (uint)(c.A0 + 0));
                if (c.A0 == 0) goto L_RNO3__findFirstUnkPrim2_L6EC18;
                c.V0 = 0;
                goto L_RNO3__findFirstUnkPrim2_L6EBE4;
                L_RNO3__findFirstUnkPrim2_L6EC14:
                c.V0 = c.A3;
                return;
                L_RNO3__findFirstUnkPrim2_L6EC18:
                c.V0 = 0;
                return;
            }



            /// <summary>
            /// Flips the byte at +43 of the record in A0, nonzero to 0 and zero to 1. Then, for A1
            /// records starting there, it sets bit 3 of the 16-bit field at +50 when the record's
            /// flag is zero and clears it otherwise. It also gives the next record a flag of 1
            /// after a zero flag and 0 after a nonzero one, so flags alternate down the list. V0
            /// returns the record after the last one handled, the first record if A1 &lt;= 0, or 0
            /// if the list ends early.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void RNO3_PrimToggleVisibility(CpuContext c, IMemory m)
            {
                var mem = (PSMemory)m;
                c.V0 = mem.ReadU8(c.A0 + 43);
                if (c.V0 == 0)
                {
                    c.SP = c.SP - 8;
                    goto L_RNO3__primToggleVisibility_L95134;
                }
                c.SP = c.SP - 8;
                mem.WriteU8(c.A0 + 43, (byte)0);
                goto L_RNO3__primToggleVisibility_L95370;
                L_RNO3__primToggleVisibility_L95134:
                c.V0 = 1;
                mem.WriteU8(c.A0 + 43, (byte)c.V0);
                L_RNO3__primToggleVisibility_L95370:
                if ((int)c.A1 <= 0)
                {
                    c.V1 = 0;
                    goto L_RNO3__primToggleVisibility_L953D8;
                }
                c.V1 = 0;
                // With count 2 and a first flag of 0, the flag becomes 1, bit 3 of the first
                // record is cleared and the second record's flag becomes 0. The second record then
                // gets bit 3 set, the third record's flag becomes 1, and the third record is
                // returned.
                L_RNO3__primToggleVisibility_L95374:
                // Poll point: yield now if the emulator wants us to (e.g. lag frame budget). 
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.A0 + 43);
                if (c.V0 == 0) goto L_RNO3__primToggleVisibility_L95390;
                c.A2 = 0;
                c.V0 = mem.ReadU16(c.A0 + 50);
                // 65527 is 0xFFF7, which clears bit 3 and keeps the other bits.
                c.V0 = c.V0 & 65527;
                goto L_RNO3__primToggleVisibility_L953B0;
                L_RNO3__primToggleVisibility_L95390:
                c.A2 = 0;
                c.V0 = mem.ReadU16( (uint)(c.A0 + 50));
                c.A2 = 1;
                c.V0 = c.V0 | 8;
                L_RNO3__primToggleVisibility_L953B0:
                mem.WriteU16(c.A0 + 50, (ushort)c.V0);
                c.A0 = mem.ReadU32( (uint)(c.A0 + 0));
                // At the end of the list V0 is 0 and no further flag is written.
                if (c.A0 == 0)
                {
                    c.V1 = c.V1 + 1;
                    // Poll point: yield now if the emulator wants us to (e.g. lag frame budget). 
                    Interrupts.Poll(c, m);
                    c.V0 = 0;
                    goto L_RNO3__primToggleVisibility_L953E0;
                }
                c.V1 = c.V1 + 1;
                c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
                if (c.V0 == 0) goto L_RNO3__primToggleVisibility_L953C8;
                // The successor's flag is overwritten before the next pass reads it, so its
                // earlier value never matters.
                mem.WriteU8( (uint)(c.A0 + 43), (byte)c.A2);
                goto L_RNO3__primToggleVisibility_L95374;
                L_RNO3__primToggleVisibility_L953C8:
                mem.WriteU8( (uint)(c.A0 + 43), (byte)c.A2);
                L_RNO3__primToggleVisibility_L953D8:
                c.V0 = c.A0;
                L_RNO3__primToggleVisibility_L953E0:
                c.SP = c.SP + 8;
                return;
            }



            /// <summary>
            /// Zeroes bytes +19, +31 and +43 of the record in A0. It then clears 16-bit values at
            /// +8 through +34 and bytes +36, +37, +40 and +42 of the record its +0 word points to.
            /// That word must hold a record address, since every later write goes through it. V0 is
            /// left holding that address.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void RNO3_PrimResetNext(CpuContext c, IMemory m)
            {
                var mem = (PSMemory)m;
                c.V0 = mem.ReadU32(c.A0 + 0);
                mem.WriteU8(c.A0 + 19, (byte)0);
                mem.WriteU8(c.A0 + 31, (byte)0);
                mem.WriteU8(c.A0 + 43, (byte)0);
                mem.WriteU16( (uint)(c.V0 + 20), (ushort)0);
                c.V0 = mem.ReadU32( (uint)(c.A0 + 0));
                mem.WriteU16( (uint)(c.V0 + 22), (ushort)0);
                c.V0 = mem.ReadU32( (uint)(c.A0 + 0));
                mem.WriteU16( (uint)(c.V0 + 10), (ushort)0);
                c.V0 = mem.ReadU32( (uint)(c.A0 + 0));
                mem.WriteU16( (uint)(c.V0 + 8), (ushort)0);
                c.V0 = mem.ReadU32( (uint)(c.A0 + 0));
                mem.WriteU16( (uint)(c.V0 + 14), (ushort)0);
                c.V0 = mem.ReadU32( (uint)(c.A0 + 0));
                mem.WriteU16( (uint)(c.V0 + 12), (ushort)0);
                c.V0 = mem.ReadU32( (uint)(c.A0 + 0));
                mem.WriteU16( (uint)(c.V0 + 18), (ushort)0);
                c.V0 = mem.ReadU32(c.A0 + 0);
                mem.WriteU16(c.V0 + 16, (ushort)0);
                c.V0 = mem.ReadU32(c.A0 + 0);
                mem.WriteU16(c.V0 + 24, (ushort)0);
                c.V0 = mem.ReadU32(c.A0 + 0);
                mem.WriteU16(c.V0 + 26, (ushort)0);
                c.V0 = mem.ReadU32(c.A0 + 0);
                mem.WriteU16(c.V0 + 28, (ushort)0);
                c.V0 = mem.ReadU32(c.A0 + 0);
                mem.WriteU16(c.V0 + 30, (ushort)0);
                c.V0 = mem.ReadU32(c.A0 + 0);
                mem.WriteU8(c.V0 + 36, (byte)0);
                c.V0 = mem.ReadU32(c.A0 + 0);
                mem.WriteU8(c.V0 + 37, (byte)0);
                c.V0 = mem.ReadU32(c.A0 + 0);
                mem.WriteU8(c.V0 + 40, (byte)0);
                c.V0 = mem.ReadU32(c.A0 + 0);
                mem.WriteU8(c.V0 + 42, (byte)0);
                c.V0 = mem.ReadU32(c.A0 + 0);
                mem.WriteU16(c.V0 + 32, (ushort)0);
                c.V0 = mem.ReadU32(c.A0 + 0);
                mem.WriteU16(c.V0 + 34, (ushort)0);
                return;
            }


            /// <summary>
            /// Resets the record in A0 and its successor through RNO3_PrimResetNext. It then sets
            /// A0's +43 to 8, and the successor's +43 to 1, +7 to 2 and +50 to 10. The reset must
            /// come first because it zeroes A0's +43, which would undo the value written here. None
            /// of the successor fields set afterwards are touched by the reset.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void RNO3_UnkPolyFunc2(CpuContext c, IMemory m)
            {
                var mem = (PSMemory)m;
                c.SP = c.SP - 24;
                // S0 and RA are saved in the 24-byte frame and restored before returning, since
                // both are changed around the call.
                mem.WriteU32( (uint)(c.SP + 16), c.S0);
                mem.WriteU32( (uint)(c.SP + 20), c.RA);
                // A0 is kept in S0 so the record is still at hand after the call.
                c.S0 = c.A0;
                c.RA = 2149357476;
                RNO3_PrimResetNext(c, m);
                c.V1 = mem.ReadU32( (uint)(c.S0 + 0));
                c.V0 = 8;
                mem.WriteU8( (uint)(c.S0 + 43), (byte)c.V0);
                c.V0 = 1;
                mem.WriteU8( (uint)(c.V1 + 43), (byte)c.V0);
                c.V1 = mem.ReadU32( (uint)(c.S0 + 0));
                c.V0 = 2;
                mem.WriteU8( (uint)(c.V1 + 7), (byte)c.V0);
                c.V1 = mem.ReadU32( (uint)(c.S0 + 0));
                c.V0 = 10;
                mem.WriteU16( (uint)(c.V1 + 50), (ushort)c.V0);
                c.RA = mem.ReadU32( (uint)(c.SP + 20));
                c.S0 = mem.ReadU32( (uint)(c.SP + 16));
                c.SP = c.SP + 24;
                return;
            }

            /// <summary>
            /// Clears the +43 flag of the record in A0 and of its successor, sets +50 of both to 8,
            /// and sets the successor's +7 to 4. Unlike RNO3_UnkPolyFunc2, it does not reset the
            /// successor's other fields first.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void func_801C97E4(CpuContext c, IMemory m)
            {
                var mem = (PSMemory)m;
                c.V0 = mem.ReadU32( (uint)(c.A0 + 0));
                // A1 holds the 8 used for both +50 writes.
                c.A1 = 8;
                mem.WriteU8( (uint)(c.A0 + 43), (byte)0);
                mem.WriteU16( (uint)(c.A0 + 50), (ushort)c.A1);
                mem.WriteU8( (uint)(c.V0 + 43), (byte)0);
                c.V1 = mem.ReadU32( (uint)(c.A0 + 0));
                c.V0 = 4;
                mem.WriteU8( (uint)(c.V1 + 7), (byte)c.V0);
                c.V0 = mem.ReadU32( (uint)(c.A0 + 0));
                mem.WriteU16( (uint)(c.V0 + 50), (ushort)c.A1);
            }

            /// <summary>
            /// Subtracts A1 (low 8 bits) from three consecutive bytes in each of four groups at
            /// A0+4, +16, +28 and +40, clamping negative results to 0. V0 is 1 if any byte was at
            /// least A1 before the subtraction, and 0 if every byte was clamped. Example with A1 =
            /// 16: 20 becomes 4 and sets V0, while 10 becomes 0 and does not. With A1 = 0, nothing
            /// changes and V0 is 1.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void RNO3_PrimDecreaseBrightness(CpuContext c, IMemory m)
            {
                var mem = (PSMemory)m;
                c.A2 = 0;
                c.A0 = c.A0 + 4;
                c.T0 = 0;
                c.A1 = c.A1 & 255;

                L_RNO3__primDecreaseBrightness_LDCD68:
                // Poll point: yield now if the emulator wants us to (e.g. lag frame budget). 
                Interrupts.Poll(c, m);
                c.V1 = c.A0;
                c.A3 = c.A0 + 3;
                
                L_RNO3__primDecreaseBrightness_LDCD78:
                // Poll point: yield now if the emulator wants us to (e.g. lag frame budget). 
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU8(c.V1);
                c.V0 = c.V0 - c.A1;
                // The byte is read unsigned and the amount is at most 255, so the signed test
                // catches every underflow.
                if ((int)c.V0 < 0)
                {
                    c.V0 = 0;
                    goto L_RNO3__primDecreaseBrightness_LDCD8C;
                }
                // A result of exactly 0 still sets the flag, since only negative results skip this
                // line.
                c.A2 = c.A2 | 1;
                L_RNO3__primDecreaseBrightness_LDCD8C:
                mem.WriteU8(c.V1, (byte)c.V0);
                c.V1 = c.V1 + 1;
                c.V0 = (uint)((int)c.V1 < (int)c.A3 ? 1 : 0);
                if (c.V0 != 0) goto L_RNO3__primDecreaseBrightness_LDCD78;
                c.T0 = c.T0 + 1;
                c.V0 = (uint)((int)c.T0 < 4 ? 1 : 0);
                if (c.V0 == 0) goto L_RNO3__primDecreaseBrightness_LDCDB4;
                // Groups are 12 bytes apart, and only the first 3 bytes of each are changed.
                c.A0 = c.A0 + 12;
                goto L_RNO3__primDecreaseBrightness_LDCD68;
                L_RNO3__primDecreaseBrightness_LDCDB4:
                c.A0 = c.A0 + 12;
                c.V0 = c.A2;
                return;

            }
    }
}
