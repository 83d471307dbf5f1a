/*
 * Creates entities from two lists of 10-byte layout entries as the position values change. One
 * list is keyed by the halfword at offset 0 of each entry and the other by the halfword at offset
 * 2, and the walks treat both lists as ordered. Each list has a cursor pointer in memory at
 * 0x801da6fc and 0x801da700. The Find routines move that cursor, and the Create routines walk it
 * forward or backward, passing each qualifying entry to a per-entry range check that ends in
 * CreateEntityFromLayout_dai. A flag byte per axis, at 0x801da704 and 0x801da708, records whether
 * the last walk on that axis went backward, so a change of direction first repositions the cursor.
 * InitRoomEntities_dai_Impl loads both cursors from per-room tables, and
 * UpdateRoomPosition_dai_Impl then picks a walk for each axis from the signed words at 0x80097908
 * and 0x8009790c.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
    // Room entity management: creates entities as the camera moves.
    public static partial class SoTN_dai {
        /// <summary>
        /// Creates the entity for the layout entry at A0 only if its offset-0 halfword lies inside
        /// the window built from the value at 0x8007308e. Both the value and the bounds are
        /// compared as signed 16-bit numbers. Example: a value of 100 gives the window 36..420, so
        /// an entry at 500 is skipped; a value of 20 gives -44, which is clamped to 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntityWhenInHorizontalRange_dai_Impl(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
    
            // Prologue
            c.SP = c.SP - 0x18;
            c.V1 = 0x80070000;
            c.V1 = mem.ReadU16(c.V1 + 0x308e);
            c.A1 = c.A0;                        // $a1 = param ($a0 preserved)
            // RA goes into the 0x18-byte frame because the call to CreateEntityFromLayout_dai
            // overwrites it, and it is restored at end on every path.
            mem.WriteU32(c.SP + 0x0010, c.RA);
    
            // Left boundary: V1 - 64, clamped to 0 on underflow
            c.V0 = c.V1 - 0x40;
            c.A0 = c.V0;
            // Shifting left by 16 tests the sign of the low 16 bits only, so the subtraction
            // behaves as a 16-bit result even though the register is 32 bits wide.
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) {
                // Both branches set A2 to the same value; only the clamping of A0 differs.
                c.A2 = c.V1 + 0x140;   // right boundary: V1 + 320
            } else {
                c.A2 = c.V1 + 0x140;   // right boundary: V1 + 320
                c.A0 = 0;
            }
    
            // The entry's position is sign-extended so that the signed comparisons below work with
            // negative positions.
            c.V1 = (uint)(short)mem.ReadU16(c.A1);  // sign-extended entity X
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);         // sign-extend left boundary
            c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
            // An entry before the left bound ends the method without creating anything.
            if (c.V0 != 0) {
                c.V0 = c.A2 << 16;
                goto end;
            }
    
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);         // sign-extend right boundary
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 != 0) goto end;
    
            // The top three bits of the halfword at offset 4 select the case. 0 creates only when
            // the target slot is free, 0xA000 creates without checking the slot, and every other
            // value (0x2000, 0x4000, 0x6000, 0x8000, 0xC000, 0xE000) skips the entry.
            c.V0 = mem.ReadU16(c.A1 + 4);
            c.V1 = c.V0 & 0xE000;
            c.V0 = 0x8000;
            if (c.V1 == c.V0) {
                c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                goto end;
            }
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 != 0) {
                c.V0 = 0xA000;
                if (c.V1 != c.V0) goto end;
                goto alt_flags;
            }
            if (c.V1 != 0) goto end;
    
            // The slot address is 0x800762d8 plus 188 times the byte at offset 6, computed as 3x,
            // then times 16 (48x), minus x (47x), then times 4 (188x). Example: index 2 gives
            // 0x800762d8 + 0x178 = 0x80076450.
            c.V1 = mem.ReadU8(c.A1 + 6);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80070000;         // layout base
            c.V1 = c.V1 + 0x62d8;
            c.A0 = c.V0 + c.V1;
            // A nonzero halfword at offset 0x26 of the slot counts as occupied, so nothing is
            // created over it.
            c.V0 = mem.ReadU16(c.A0 + 0x26);
            if (c.V0 != 0) goto end;
            goto call_create;
    
            // Computes the same slot address as above but skips the occupancy test.
            alt_flags:
            c.V0 = mem.ReadU8(c.A1 + 6);
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 2;
            c.V0 = 0x80070000;         // layout base
            c.V0 = c.V0 + 0x62d8;
            c.A0 = c.A0 + c.V0;
    
            // CreateEntityFromLayout_dai receives the slot address in A0 and the layout entry in
            // A1.
            call_create:
            c.RA = 0x801c7e5c;
            CreateEntityFromLayout_dai(c, m);
    
            end:
            c.RA = mem.ReadU32(c.SP + 0x0010);
            c.SP = c.SP + 0x18;
        }
        
        /// <summary>
        /// Advances the X cursor in 10-byte steps until it reaches an entry whose offset-0 halfword
        /// is at least A0, compared as signed 16-bit. Entries of 0xfffe are always stepped over. An
        /// entry of 0xffff is read zero-extended as 65535, which is never below a sign-extended
        /// bound, so it always stops the walk. Example: with A0 = 36 and entries 0xfffe, 10, 50,
        /// the cursor stops on 50.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityToTheRight_dai(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
        
            c.A1 = 0xfffe;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
        
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = 0x801e0000;
                c.V1 = mem.ReadU32(c.V1 - 0x5904);
                c.V0 = mem.ReadU16(c.V1);
                // For 0xfffe the comparison result is ignored, and the loop steps past the entry
                // regardless.
                if (c.V0 == c.A1) {
                    c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
                } else {
                    c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
                    if (c.V0 == 0) break;
                }
                // The cursor is written back to memory on each step because the Create routines
                // read it from there.
                c.V0 = c.V1 + 0xa;
                c.At = 0x801e0000;
                mem.WriteU32(c.At - 0x5904, c.V0);
            }
        }
        
        /// <summary>
        /// Moves the X cursor backward 10 bytes at a time while the entry's offset-0 halfword
        /// exceeds A0. It stops on the first entry at or below A0, or on 0xfffe, and steps over
        /// entries of 0xffff. Example: with A0 = 100 and entries 300, then 150, then 80 going back,
        /// the cursor stops on 80.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityToTheLeft_dai(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
        
            c.A3 = 0xffff;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 0xfffe;
        
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 0x801e0000;
                c.A1 = mem.ReadU32(c.A1 - 0x5904);
                c.V1 = mem.ReadU16(c.A1);
                if (c.V1 == c.A3) {
                    c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
                } else {
                    c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
                    // The explicit 0xfffe test is what ends the backward walk there, since 65534
                    // is larger than any sign-extended bound and would otherwise keep the loop
                    // going.
                    if (c.V0 == 0 || c.V1 == c.A2) break;
                }
                c.V0 = c.A1 - 0xa;
                c.At = 0x801e0000;
                mem.WriteU32(c.At - 0x5904, c.V0);
            }
        }
        
        /// <summary>
        /// Walks the X cursor forward and handles every entry whose offset-0 halfword is at most
        /// A0, compared as signed 16-bit. The walk stops at 0xffff or at the first larger entry. If
        /// the flag byte at 0x801da704 is set (set by CreateEntitiesToTheLeft_dai), the cursor is
        /// first repositioned with FindFirstEntityToTheRight_dai and the flag is cleared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesToTheRight_dai(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
        
            c.V0 = 0x801e0000;
            c.V0 = mem.ReadU8(c.V0 - 0x58fc);
            c.SP = c.SP - 0x20;
            // S0 and S1 are kept across the calls in the loop, so their previous values are saved
            // here and restored before returning.
            mem.WriteU32(c.SP + 0x0010, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x0018, c.RA);
            if (c.V0 == 0) {
                mem.WriteU32(c.SP + 0x0014, c.S1);
            } else {
                mem.WriteU32(c.SP + 0x0014, c.S1);
                c.A0 = 0x80090000;
                c.A0 = mem.ReadU16(c.A0 + 0x7908);
                // The repositioning bound is A0 minus the low halfword of the word at 0x80097908.
                // Example: A0 = 420 with 16 stored there gives 404.
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801c7f4c;
                FindFirstEntityToTheRight_dai(c, m);
                c.At = 0x801e0000;
                mem.WriteU8(c.At - 0x58fc, (byte)0);
            }
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 0x80090000;
            // S1 holds 0x80097428, the base of a table of 32-bit words used as a bitmap to filter
            // entries.
            c.S1 = c.S1 + 0x7428;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 0x801e0000;
                c.A1 = mem.ReadU32(c.A1 - 0x5904);
                c.V1 = mem.ReadU16(c.A1);
                c.V0 = 0xffff;
                if (c.V1 == c.V0) {
                    c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
                    break;
                }
                c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 != 0) break;
                // The high byte n of the halfword at offset 6 selects a bitmap bit. For n = 0 the
                // value wraps to 0xff and the entry always goes through. Otherwise n-1 selects
                // word (n-1)/32 and bit (n-1)%32, and a set bit skips the entry. Example: n = 40
                // gives 39, which is word 1 at 0x8009742c, bit 7.
                c.V0 = mem.ReadU16(c.A1 + 6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 0xff;
                c.V1 = c.A0 & 0xff;
                c.V0 = 0xff;
                if (c.V1 == c.V0) {
                    c.V1 = c.V1 >> 5;
                } else {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 0x1f;
                    c.V0 = 1;
                    c.V1 = mem.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0) goto continue_loop;
                }
                c.A0 = c.A1;
                c.RA = 0x801c7fd4;
                // The entry pointer goes to CreateEntityWhenInVerticalRange_dai in A0.
                CreateEntityWhenInVerticalRange_dai(c, m);
                continue_loop:
                c.V0 = 0x801e0000;
                c.V0 = mem.ReadU32(c.V0 - 0x5904);
                c.V0 = c.V0 + 0xa;
                c.At = 0x801e0000;
                mem.WriteU32(c.At - 0x5904, c.V0);
            }
            c.RA = mem.ReadU32(c.SP + 0x0018);
            c.S1 = mem.ReadU32(c.SP + 0x0014);
            c.S0 = mem.ReadU32(c.SP + 0x0010);
            c.SP = c.SP + 0x20;
        }
        
        /// <summary>
        /// Backward counterpart of CreateEntitiesToTheRight_dai. A0 is clamped to 0 when it is
        /// negative as a 16-bit value. The loop then steps the X cursor back and handles each entry
        /// whose offset-0 halfword is at least that bound. When the flag at 0x801da704 is clear,
        /// the cursor is first repositioned with FindFirstEntityToTheLeft_dai and the flag is set,
        /// so consecutive leftward calls reposition only once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesToTheLeft_dai(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
        
            c.SP = c.SP - 0x20;
            mem.WriteU32(c.SP + 0x0010, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            mem.WriteU32(c.SP + 0x0018, c.RA);
            if ((int)c.A0 >= 0) {
                mem.WriteU32(c.SP + 0x0014, c.S1);
            } else {
                mem.WriteU32(c.SP + 0x0014, c.S1);
                c.S0 = 0;
            }
            c.V0 = 0x801e0000;
            c.V0 = mem.ReadU8(c.V0 - 0x58fc);
            if (c.V0 != 0) {
                c.V0 = c.S0 << 16;
            } else {
                c.V0 = c.S0 << 16;
                c.A0 = 0x80090000;
                c.A0 = mem.ReadU16(c.A0 + 0x7908);
                // The subtraction is truncated to 16 bits. Example: a bound of 0 with a delta word
                // of -16 (low halfword 0xfff0) gives 0 - 0xfff0, which truncates to 16.
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801c805c;
                FindFirstEntityToTheLeft_dai(c, m);
                c.V0 = 1;
                c.At = 0x801e0000;
                mem.WriteU8(c.At - 0x58fc, (byte)c.V0);
                c.V0 = c.S0 << 16;
            }
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 0x80090000;
            c.S1 = c.S1 + 0x7428;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 0x801e0000;
                c.A1 = mem.ReadU32(c.A1 - 0x5904);
                c.V1 = mem.ReadU16(c.A1);
                c.V0 = 0xfffe;
                // The 0xfffe entry ends the backward walk, and so does the first entry below the
                // bound.
                if (c.V1 == c.V0) {
                    c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
                    break;
                }
                c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
                if (c.V0 != 0) break;
                c.V0 = mem.ReadU16(c.A1 + 6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 0xff;
                c.V1 = c.A0 & 0xff;
                c.V0 = 0xff;
                if (c.V1 == c.V0) {
                    c.V1 = c.V1 >> 5;
                } else {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 0x1f;
                    c.V0 = 1;
                    c.V1 = mem.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0) goto continue_loop;
                }
                c.A0 = c.A1;
                c.RA = 0x801c80e8;
                CreateEntityWhenInVerticalRange_dai(c, m);
                continue_loop:
                c.V0 = 0x801e0000;
                c.V0 = mem.ReadU32(c.V0 - 0x5904);
                // The cursor steps back one 10-byte entry for the next pass.
                c.V0 = c.V0 - 0xa;
                c.At = 0x801e0000;
                mem.WriteU32(c.At - 0x5904, c.V0);
            }
            c.RA = mem.ReadU32(c.SP + 0x0018);
            c.S1 = mem.ReadU32(c.SP + 0x0014);
            c.S0 = mem.ReadU32(c.SP + 0x0010);
            c.SP = c.SP + 0x20;
        }
        
        /// <summary>
        /// Same forward search as FindFirstEntityToTheRight_dai, but on the Y cursor at 0x801da700,
        /// comparing the halfword at offset 2 of each entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityAbove_dai(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
        
            c.A1 = 0xfffe;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
        
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = 0x801e0000;
                c.V1 = mem.ReadU32(c.V1 - 0x5900);
                c.V0 = mem.ReadU16(c.V1 + 2);
                if (c.V0 == c.A1) {
                    c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
                } else {
                    c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0u;
                    if (c.V0 == 0) break;
                }
                c.V0 = c.V1 + 0xa;
                c.At = 0x801e0000;
                mem.WriteU32(c.At - 0x5900, c.V0);
            }
        }
        
        /// <summary>
        /// Same backward search as FindFirstEntityToTheLeft_dai, but on the Y cursor, comparing the
        /// halfword at offset 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstEntityBelow_dai(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
        
            c.A3 = 0xffff;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A2 = 0xfffe;
        
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 0x801e0000;
                c.A1 = mem.ReadU32(c.A1 - 0x5900);
                c.V1 = mem.ReadU16(c.A1 + 2);
                if (c.V1 == c.A3) {
                    c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
                } else {
                    c.V0 = ((int)c.A0 < (int)c.V1) ? 1u : 0u;
                    if (c.V0 == 0 || c.V1 == c.A2) break;
                }
                c.V0 = c.A1 - 0xa;
                c.At = 0x801e0000;
                mem.WriteU32(c.At - 0x5900, c.V0);
            }
        }
        
        /// <summary>
        /// Forward walk on the Y cursor, using the flag byte at 0x801da708 and the low halfword at
        /// 0x8009790c when repositioning. It uses the same bitmap filter as the X walks. Each entry
        /// that passes goes to CreateEntityWhenInHorizontalRange_dai, so it is also checked against
        /// the horizontal window.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesAbove_dai(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
        
            c.V0 = 0x801e0000;
            c.V0 = mem.ReadU8(c.V0 - 0x58f8);
            c.SP = c.SP - 0x20;
            mem.WriteU32(c.SP + 0x0010, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x0018, c.RA);
            if (c.V0 == 0) {
                mem.WriteU32(c.SP + 0x0014, c.S1);
            } else {
                mem.WriteU32(c.SP + 0x0014, c.S1);
                c.A0 = 0x80090000;
                c.A0 = mem.ReadU16(c.A0 + 0x790c);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801c8200;
                FindFirstEntityAbove_dai(c, m);
                c.At = 0x801e0000;
                // The flag is cleared only after the cursor has been repositioned.
                mem.WriteU8(c.At - 0x58f8, (byte)0);
            }
            c.V0 = c.S0 << 16;
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 0x80090000;
            c.S1 = c.S1 + 0x7428;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 0x801e0000;
                c.A1 = mem.ReadU32(c.A1 - 0x5900);
                c.V1 = mem.ReadU16(c.A1 + 2);
                c.V0 = 0xffff;
                if (c.V1 == c.V0) {
                    c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
                    break;
                }
                c.V0 = ((int)c.S0 < (int)c.V1) ? 1u : 0u;
                if (c.V0 != 0) break;
                c.V0 = mem.ReadU16(c.A1 + 6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 0xff;
                c.V1 = c.A0 & 0xff;
                c.V0 = 0xff;
                if (c.V1 == c.V0) {
                    c.V1 = c.V1 >> 5;
                } else {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 0x1f;
                    c.V0 = 1;
                    c.V1 = mem.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0) goto continue_loop;
                }
                c.A0 = c.A1;
                c.RA = 0x801c8288;
                CreateEntityWhenInHorizontalRange_dai(c, m);
                continue_loop:
                c.V0 = 0x801e0000;
                c.V0 = mem.ReadU32(c.V0 - 0x5900);
                c.V0 = c.V0 + 0xa;
                c.At = 0x801e0000;
                mem.WriteU32(c.At - 0x5900, c.V0);
            }
            c.RA = mem.ReadU32(c.SP + 0x0018);
            c.S1 = mem.ReadU32(c.SP + 0x0014);
            c.S0 = mem.ReadU32(c.SP + 0x0010);
            c.SP = c.SP + 0x20;
        }
        
        /// <summary>
        /// Backward walk on the Y cursor, clamping A0 to 0 like CreateEntitiesToTheLeft_dai and
        /// using the flag at 0x801da708. Repositioning goes through Dispatcher.Call to the routine
        /// at address 0x801c816c instead of a direct method call. A0 holds the bound minus the low
        /// halfword at 0x8009790c.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CreateEntitiesBelow_dai(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
        
            c.SP = c.SP - 0x20;
            mem.WriteU32(c.SP + 0x0010, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A0 << 16;
            mem.WriteU32(c.SP + 0x0018, c.RA);
            if ((int)c.A0 >= 0) {
                mem.WriteU32(c.SP + 0x0014, c.S1);
            } else {
                mem.WriteU32(c.SP + 0x0014, c.S1);
                c.S0 = 0;
            }
            c.V0 = 0x801e0000;
            c.V0 = mem.ReadU8(c.V0 - 0x58f8);
            if (c.V0 != 0) {
                c.V0 = c.S0 << 16;
            } else {
                c.V0 = c.S0 << 16;
                c.A0 = 0x80090000;
                c.A0 = mem.ReadU16(c.A0 + 0x790c);
                c.A0 = c.S0 - c.A0;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801c8310;
                Dispatcher.Call(c, m, 0x801c816c);
                c.V0 = 1;
                c.At = 0x801e0000;
                mem.WriteU8(c.At - 0x58f8, (byte)c.V0);
                c.V0 = c.S0 << 16;
            }
            c.S0 = (uint)((int)c.V0 >> 16);
            c.S1 = 0x80090000;
            c.S1 = c.S1 + 0x7428;
            while (true) {
                Interrupts.Poll(c, m);
                c.A1 = 0x801e0000;
                c.A1 = mem.ReadU32(c.A1 - 0x5900);
                c.V1 = mem.ReadU16(c.A1 + 2);
                c.V0 = 0xfffe;
                // The 0xfffe entry ends the walk, as does the first entry whose offset-2 halfword
                // is below the bound.
                if (c.V1 == c.V0) {
                    c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
                    break;
                }
                c.V0 = ((int)c.V1 < (int)c.S0) ? 1u : 0u;
                if (c.V0 != 0) break;
                c.V0 = mem.ReadU16(c.A1 + 6);
                c.V0 = c.V0 >> 8;
                c.A0 = c.V0 + 0xff;
                c.V1 = c.A0 & 0xff;
                c.V0 = 0xff;
                if (c.V1 == c.V0) {
                    c.V1 = c.V1 >> 5;
                } else {
                    c.V1 = c.V1 >> 5;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.S1;
                    c.A0 = c.A0 & 0x1f;
                    c.V0 = 1;
                    c.V1 = mem.ReadU32(c.V1);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V0 = c.V0 & c.V1;
                    if (c.V0 != 0) goto continue_loop;
                }
                c.A0 = c.A1;
                c.RA = 0x801c839c;
                // Each remaining entry gets the horizontal window check before any entity is
                // created.
                CreateEntityWhenInHorizontalRange_dai(c, m);
                continue_loop:
                c.V0 = 0x801e0000;
                c.V0 = mem.ReadU32(c.V0 - 0x5900);
                // The cursor steps back one entry for the next pass.
                c.V0 = c.V0 - 0xa;
                c.At = 0x801e0000;
                mem.WriteU32(c.At - 0x5900, c.V0);
            }
            c.RA = mem.ReadU32(c.SP + 0x0018);
            c.S1 = mem.ReadU32(c.SP + 0x0014);
            c.S0 = mem.ReadU32(c.SP + 0x0010);
            c.SP = c.SP + 0x20;
        }
        
        /// <summary>
        /// Runs the room setup below, then WidescreenPatch.PostInitRoomEntities with the same
        /// context and memory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitRoomEntities_dai(CpuContext c, IMemory m) {
            InitRoomEntities_dai_Impl(c, m);
            WidescreenPatch.PostInitRoomEntities(c, m);
        }
        
        /// <summary>
        /// Loads the X and Y list pointers for room index A0 from the tables at 0x80180670 and
        /// 0x80180744, which hold 4 bytes per room. It then positions the X cursor at the left edge
        /// of the window and creates entities up to the right bound. Finally it places the Y cursor
        /// at the value at 0x80073092 plus 288, without creating anything along Y.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void InitRoomEntities_dai_Impl(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
        
            c.SP = c.SP - 0x20;
            c.A0 = c.A0 << 2;
            mem.WriteU32(c.SP + 0x0018, c.RA);
            mem.WriteU32(c.SP + 0x0014, c.S1);
            mem.WriteU32(c.SP + 0x0010, c.S0);
            c.At = 0x80180000;
            c.At = c.At + c.A0;
            c.A1 = mem.ReadU32(c.At + 0x670);
            c.At = 0x80180000;
            c.At = c.At + c.A0;
            c.V0 = mem.ReadU32(c.At + 0x744);
            c.S1 = 0x80070000;
            c.S1 = c.S1 + 0x3084;
            c.At = 0x801e0000;
            mem.WriteU32(c.At - 0x5904, c.A1);
            c.At = 0x801e0000;
            mem.WriteU32(c.At - 0x5900, c.V0);
            c.V1 = mem.ReadU16(c.A1);
            c.V0 = 0xfffe;
            // An X list that begins with 0xfffe is used directly. Any other start is read as a
            // table of weighted choices between layouts.
            if (c.V1 == c.V0) {
                c.V0 = c.A1 + 0x2;
            } else {
                c.V0 = c.A1 + 0x2;
                c.At = 0x801e0000;
                mem.WriteU32(c.At - 0x5904, c.V0);
                c.RA = 0x801c8438;
                Random_dai(c, m);
                c.A0 = c.V0 & 0xff;
                c.A1 = 0;
    
                // Each 6-byte record is a halfword weight followed by a pointer stored as low and
                // high halfwords. The loop subtracts weights from the low byte of Random_dai's
                // result until it goes negative, and A1 counts the records passed over. Example: a
                // roll of 50 with weights 30 and 40 gives 20, with A1 = 1, then -20, so the second
                // record is picked.
                while (true) {
                    Interrupts.Poll(c, m);
                    c.V1 = 0x801e0000;
                    c.V1 = mem.ReadU32(c.V1 - 0x5904);
                    c.V0 = c.V1 + 2;
                    c.At = 0x801e0000;
                    mem.WriteU32(c.At - 0x5904, c.V0);
                    c.V0 = mem.ReadU16(c.V1);
                    c.V0 = c.A0 - c.V0;
                    c.A0 = c.V0;
                    c.V0 = c.V0 << 16;
                    if ((int)c.V0 < 0) {
                        c.V0 = c.V1 + 0x6;
                        break;
                    }
                    c.V0 = c.V1 + 0x6;
                    c.At = 0x801e0000;
                    mem.WriteU32(c.At - 0x5904, c.V0);
                    c.A1 = c.A1 + 0x1;
                }
                c.V0 = mem.ReadU16(c.V1 + 4);
                c.V1 = mem.ReadU16(c.V1 + 2);
                // The chosen X list pointer is assembled from the high halfword at +4 and the low
                // halfword at +2.
                c.V0 = c.V0 << 16;
                c.V0 = c.V0 + c.V1;
                c.At = 0x801e0000;
                mem.WriteU32(c.At - 0x5904, c.V0);
                // The Y list is picked with the same index. A1*4 (from the sign-extending shift by
                // 14) plus 4 skips the first word of the Y list. Example: A1 = 1 reads the low
                // halfword at Ylist+8 and the high halfword at Ylist+10.
                c.V0 = c.A1 << 16;
                c.V0 = (uint)((int)c.V0 >> 14);
                c.V1 = 0x801e0000;
                c.V1 = mem.ReadU32(c.V1 - 0x5900);
                c.V0 = c.V0 + 0x4;
                c.V0 = c.V0 + c.V1;
                c.V1 = mem.ReadU16(c.V0 + 2);
                c.At = 0x801e0000;
                mem.WriteU32(c.At - 0x5900, c.V0);
                c.V0 = mem.ReadU16(c.V0);
                c.V1 = c.V1 << 16;
                c.V1 = c.V1 + c.V0;
                c.At = 0x801e0000;
                mem.WriteU32(c.At - 0x5900, c.V1);
            }
            // S1+0xa is 0x8007308e, the same value the horizontal check uses, so the starting
            // window matches it. Example: a value of 100 moves the cursor to the first entry at or
            // above 36 and creates entries up to 420.
            c.A0 = mem.ReadU16(c.S1 + 0xa);
            c.V0 = c.A0 - 0x40;
            c.A1 = c.V0;
            c.V0 = c.V0 << 16;
            if ((int)c.V0 >= 0) {
                c.S0 = c.A0 + 0x140;
            } else {
                c.S0 = c.A0 + 0x140;
                c.A1 = 0;
            }
            c.A0 = c.A1 << 16;
            c.At = 0x801e0000;
            // Both direction flags are cleared so the rightward walk below does not reposition the
            // cursor, and a later leftward walk will.
            mem.WriteU8(c.At - 0x58fc, (byte)0);
            c.At = 0x801e0000;
            mem.WriteU8(c.At - 0x58f8, (byte)0);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801c8510;
            FindFirstEntityToTheRight_dai(c, m);
            c.A0 = c.S0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801c851c;
            CreateEntitiesToTheRight_dai(c, m);
            c.A0 = mem.ReadU16(c.S1 + 0xe);
            c.A0 = c.A0 + 0x120;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801c8534;
            FindFirstEntityAbove_dai(c, m);
            c.RA = mem.ReadU32(c.SP + 0x0018);
            c.S1 = mem.ReadU32(c.SP + 0x0014);
            c.S0 = mem.ReadU32(c.SP + 0x0010);
            c.SP = c.SP + 0x20;
        }
        
        /// <summary>
        /// When PreHook.Run returns false, the method returns without running
        /// UpdateRoomPosition_dai_Impl.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRoomPosition_dai(CpuContext c, IMemory m) {
            if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m)) return;
            UpdateRoomPosition_dai_Impl(c, m);
        }

        /// <summary>
        /// Handles the X axis and then the Y axis, each only when its signed word (0x80097908 or
        /// 0x8009790c) is nonzero. A positive value walks forward and a negative value walks
        /// backward. X uses the value at 0x8007308e plus 320 or minus 64, and Y uses the value at
        /// 0x80073092 plus 288 or minus 64.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateRoomPosition_dai_Impl(CpuContext c, IMemory m) {
            PSMemory mem = (PSMemory)m;
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU32(c.V0 + 0x7908);
            c.SP = c.SP - 0x18;
            mem.WriteU32(c.SP + 0x0010, c.S0);
            c.S0 = 0x80070000;
            c.S0 = c.S0 + 0x3084;
            if (c.V0 == 0) {
                mem.WriteU32(c.SP + 0x0014, c.RA);
            } else {
                mem.WriteU32(c.SP + 0x0014, c.RA);
                c.A0 = 0x80070000;
                c.A0 = mem.ReadU16(c.A0 + 0x308e);
                // The sign of the full 32-bit word picks the direction, while the walks read only
                // its low halfword when they reposition.
                if ((int)c.V0 > 0) {
                    c.A0 = c.A0 + 0x140;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801c858c;
                    CreateEntitiesToTheRight_dai(c, m);
                } else {
                    c.A0 = c.A0 - 0x40;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801c85a4;
                    CreateEntitiesToTheLeft_dai(c, m);
                }
            }
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU32(c.V0 + 0x790c);
            if (c.V0 != 0) {
                c.A0 = mem.ReadU16(c.S0 + 0xe);
                // Example: a Y value of 50 gives a bound of 338 for CreateEntitiesAbove_dai when
                // the word is positive, or -14 for CreateEntitiesBelow_dai, which that method
                // clamps to 0.
                if ((int)c.V0 > 0) {
                    c.A0 = c.A0 + 0x120;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801c85d4;
                    CreateEntitiesAbove_dai(c, m);
                } else {
                    c.A0 = c.A0 - 0x40;
                    c.A0 = c.A0 << 16;
                    c.A0 = (uint)((int)c.A0 >> 16);
                    c.RA = 0x801c85ec;
                    CreateEntitiesBelow_dai(c, m);
                }
            }
            c.RA = mem.ReadU32(c.SP + 0x0014);
            c.S0 = mem.ReadU32(c.SP + 0x0010);
            c.SP = c.SP + 0x18;
        }
    }
}
