/*
 * Hands records from two lists of 10-byte records to creation routines as a window moves across
 * them. A cursor at 0x801A0000 - 0x0688 walks the list by field 0, and one at 0x801A0000 - 0x0684
 * walks it by field 2. InitRoomEntities_rbo3_Impl picks the lists for an index, clears both
 * direction flags and creates every record whose field 0 lies in the window around the halfword at
 * 0x8007308E. UpdateRoomPosition_rbo3_Impl then extends the walk forward or backward on each axis,
 * by the sign of the words at 0x80097908 and 0x8009790C. Each cursor has a byte flag recording
 * which direction placed it last, so a change of direction re-seeks first. A record is skipped
 * when its bit is set in the table at 0x80097428.
 */
using System.Buffers.Binary;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
// Generated file.
namespace Recompiled;

public static partial class SoTN_rbo3
{
    /// <summary>
    /// Takes a record pointer in A0 and acts only when the record's signed field 0 lies in the
    /// inclusive range [X - 0x40 clamped to 0, X + 0x140], X being the halfword at 0x8007308E. The
    /// top three bits of the halfword at +4 pick the case. 0 calls CreateEntityFromLayout_rbo3 only
    /// if the slot's halfword at +0x26 is zero, 0xA000 calls it unconditionally, and every other
    /// value does nothing. The call gets A0 = slot and A1 = record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void CreateEntityWhenInHorizontalRange_rbo3_Impl(CpuContext c, IMemory m) { var p = (PSMemory)m;
        // RA is saved in the frame because setting c.RA for the call overwrites it.
        c.SP -= 24;
        c.V1 = 0x80070000;
        c.V1 = p.ReadU16(c.V1 + 0x308E);
        c.A1 = c.A0;
        p.WriteU32(c.SP + 0x0010, c.RA);
        c.V0 = c.V1 - 0x40;
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        // A negative 16-bit result means X < 0x40, so the lower bound becomes 0. For example, X =
        // 0x30 gives [0, 0x170] and X = 0x200 gives [0x1C0, 0x340].
        if ((int)c.V0 >= 0) {
            c.A2 = c.V1 + 0x140;
        } else {
            c.A2 = c.V1 + 0x140;
            c.A0 = 0;
        }
        // Field 0 is sign-extended, so the compares below are signed.
        c.V1 = (uint)(short)p.ReadU16(c.A1);
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0) {
            c.V0 = c.A2 << 16;
        } else {
            c.V0 = c.A2 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = p.ReadU16(c.A1 + 0x0004);
                c.V1 = c.V0 & 0xE000;
                c.V0 = 0x8000;
                // Exactly 0x8000 falls through with no call.
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                } else {
                    c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                    if (c.V0 == 0) {
                        // Of the values below 0x8000, only 0 goes on; 0x2000, 0x4000 and 0x6000 do
                        // nothing.
                        if (c.V1 == 0) {
                            c.V1 = p.ReadU8(c.A1 + 0x0006);
                            // Computes byte-at-+6 times 188 by shifts: ((i*3) << 4 - i) << 2. For
                            // example, index 3 gives 0x234, so the slot is 0x8007650C.
                            c.V0 = c.V1 << 1;
                            c.V0 += c.V1;
                            c.V0 = c.V0 << 4;
                            c.V0 -= c.V1;
                            c.V0 = c.V0 << 2;
                            c.V1 = 0x80070000;
                            c.V1 += 0x62D8;
                            c.A0 = c.V0 + c.V1;
                            c.V0 = p.ReadU16(c.A0 + 0x0026);
                            // A nonzero halfword at slot + 0x26 blocks creation in this case only.
                            if (c.V0 == 0) {
                                c.RA = 0x8019506C;
                                CreateEntityFromLayout_rbo3(c, m);
                            }
                        }
                    } else {
                        // Above 0x8000, only 0xA000 creates; 0xC000 and 0xE000 do nothing.
                        c.V0 = 0xA000;
                        if (c.V1 == c.V0) {
                            c.V0 = p.ReadU8(c.A1 + 0x0006);
                            c.A0 = c.V0 << 1;
                            c.A0 += c.V0;
                            c.A0 = c.A0 << 4;
                            c.A0 -= c.V0;
                            c.A0 = c.A0 << 2;
                            c.V0 = 0x80070000;
                            c.V0 += 0x62D8;
                            c.A0 = c.A0 + c.V0;
                            c.RA = 0x8019506C;
                            CreateEntityFromLayout_rbo3(c, m);
                        }
                    }
                }
            }
        }
        c.RA = p.ReadU32(c.SP + 0x0010);
        c.SP += 24;
        return;
    }

    /// <summary>
    /// Moves the field-0 cursor forward in 10-byte steps until it rests on the first record whose
    /// unsigned field 0 is not 0xFFFE and is at least the sign-extended threshold in A0. Records
    /// with 0xFFFE are stepped over. 0xFFFF, read as 65535, meets any 16-bit threshold, so it
    /// always stops the walk. The result is only the stored cursor.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void FindFirstEntityToTheRight_rbo3(CpuContext c, IMemory m) { var p = (PSMemory)m;
        c.A1 = 0xFFFE;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        while (true) {
            Interrupts.Poll(c, m);
            c.V1 = 0x801A0000;
            // The cursor is reread each pass because every step writes it back to memory.
            c.V1 = p.ReadU32(c.V1 - 0x0688);
            c.V0 = p.ReadU16(c.V1);
            if (c.V0 == c.A1) {
                c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
            }
            c.V0 = c.V1 + 0x000A;
            c.At = 0x801A0000;
            p.WriteU32(c.At - 0x0688, c.V0);
        }
        return;
    }

    /// <summary>
    /// Moves the field-0 cursor backward 10 bytes at a time, passing over records with 0xFFFF and
    /// those above the threshold. It stops on 0xFFFE or on the first field 0 at or below the
    /// threshold. For example, threshold 0x100 with fields 0x180, 0x120, 0x0F0 met going back stops
    /// on 0x0F0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void FindFirstEntityToTheLeft_rbo3(CpuContext c, IMemory m) { var p = (PSMemory)m;
        c.A3 = 0xFFFF;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A2 = 0xFFFE;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 0x801A0000;
            c.A1 = p.ReadU32(c.A1 - 0x0688);
            c.V1 = p.ReadU16(c.A1);
            if (c.V1 == c.A3) {
                c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                // 0xFFFE reads as 65534 and would exceed any threshold, so only this explicit test
                // stops on it.
                if (c.V0 == 0 || c.V1 == c.A2) {
                    break;
                }
            }
            c.V0 = c.A1 - 0x000A;
            c.At = 0x801A0000;
            p.WriteU32(c.At - 0x0688, c.V0);
        }
        return;
    }

    /// <summary>
    /// Walks the field-0 cursor forward from a signed edge in A0. Each record with field 0 at or
    /// below the edge goes to CreateEntityWhenInVerticalRange_rbo3, until field 0 passes the edge
    /// or equals 0xFFFF. The cursor is left on the first unprocessed record, so a later call with a
    /// larger edge continues from there without revisiting records.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void CreateEntitiesToTheRight_rbo3(CpuContext c, IMemory m) { var p = (PSMemory)m;
        c.V0 = 0x801A0000;
        c.V0 = p.ReadU8(c.V0 - 0x0680);
        c.SP -= 32;
        p.WriteU32(c.SP + 0x0010, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 0x0018, c.RA);
        // A nonzero flag at 0x801A0000 - 0x0680 means the leftward walk placed the cursor last.
        // The cursor is then re-seeked to edge minus the halfword at 0x80097908 and the flag is
        // cleared. For example, edge 0x348 with halfword 8 seeks to 0x340.
        if (c.V0 == 0) {
            p.WriteU32(c.SP + 0x0014, c.S1);
        } else {
            p.WriteU32(c.SP + 0x0014, c.S1);
            c.A0 = 0x80090000;
            c.A0 = p.ReadU16(c.A0 + 0x7908);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8019515C;
            FindFirstEntityToTheRight_rbo3(c, m);
            c.At = 0x801A0000;
            p.WriteU8(c.At - 0x0680, 0);
        }
        c.V0 = c.S0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 0x80090000;
        c.S1 += 0x7428;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 0x801A0000;
            c.A1 = p.ReadU32(c.A1 - 0x0688);
            c.V1 = p.ReadU16(c.A1);
            c.V0 = 0xFFFF;
            // 0xFFFF ends the forward walk before the edge compare.
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                break;
            }
            c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0) {
                break;
            }
            // The upper byte b of the halfword at +6 selects a bit. If b is 0, the record is
            // always handed on. Otherwise bit (b-1) & 31 of word ((b-1) & 0xFF) >> 5 in the table
            // at 0x80097428 is tested, and a set bit skips the record. Adding 0xFF and masking is
            // subtracting 1 mod 256. For example, b = 0x23 tests bit 2 of the word at 0x8009742C.
            c.V0 = p.ReadU16(c.A1 + 0x0006);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 0x00FF;
            c.V1 = c.A0 & 0xFF;
            c.V0 = 0xFF;
            bool spawn = true;
            if (c.V1 == c.V0) {
                c.V1 = c.V1 >> 5;
            } else {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 0x1F;
                c.V0 = 1;
                c.V1 = p.ReadU32(c.V1);
                c.V0 = c.V0 << (int)(c.A0 & 0x1F);
                c.V0 = c.V0 & c.V1;
                spawn = c.V0 == 0;
            }
            if (spawn) {
                c.A0 = c.A1;
                c.RA = 0x801951E4;
                CreateEntityWhenInVerticalRange_rbo3(c, m);
            }
            // The step uses the stored cursor rather than A1, since the called method shares the
            // CPU context.
            c.V0 = 0x801A0000;
            c.V0 = p.ReadU32(c.V0 - 0x0688);
            c.V0 = c.V0 + 0x000A;
            c.At = 0x801A0000;
            p.WriteU32(c.At - 0x0688, c.V0);
        }
        c.RA = p.ReadU32(c.SP + 0x0018);
        c.S1 = p.ReadU32(c.SP + 0x0014);
        c.S0 = p.ReadU32(c.SP + 0x0010);
        c.SP += 32;
        return;
    }

    /// <summary>
    /// Mirrors CreateEntitiesToTheRight_rbo3 going backward. A negative edge is clamped to 0.
    /// Records with field 0 at or above the edge go to CreateEntityWhenInVerticalRange_rbo3, and
    /// the walk stops at a field 0 below the edge or at 0xFFFE.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void CreateEntitiesToTheLeft_rbo3(CpuContext c, IMemory m) { var p = (PSMemory)m;
        c.SP -= 32;
        p.WriteU32(c.SP + 0x0010, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A0 << 16;
        p.WriteU32(c.SP + 0x0018, c.RA);
        if ((int)c.A0 >= 0) {
            p.WriteU32(c.SP + 0x0014, c.S1);
        } else {
            p.WriteU32(c.SP + 0x0014, c.S1);
            c.S0 = 0;
        }
        c.V0 = 0x801A0000;
        c.V0 = p.ReadU8(c.V0 - 0x0680);
        // Here a zero flag means the forward walk placed the cursor last. So it re-seeks with
        // FindFirstEntityToTheLeft_rbo3 and sets the flag to 1, and later leftward calls keep
        // their place. For example, edge 0x1B8 and halfword 0xFFF8 give 0x1B8 - 0xFFF8, which is
        // 0x01C0 after 16-bit sign extension.
        if (c.V0 != 0) {
            c.V0 = c.S0 << 16;
        } else {
            c.V0 = c.S0 << 16;
            c.A0 = 0x80090000;
            c.A0 = p.ReadU16(c.A0 + 0x7908);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x8019526C;
            FindFirstEntityToTheLeft_rbo3(c, m);
            c.V0 = 1;
            c.At = 0x801A0000;
            p.WriteU8(c.At - 0x0680, (byte)c.V0);
            c.V0 = c.S0 << 16;
        }
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 0x80090000;
        c.S1 += 0x7428;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 0x801A0000;
            c.A1 = p.ReadU32(c.A1 - 0x0688);
            c.V1 = p.ReadU16(c.A1);
            c.V0 = 0xFFFE;
            // 0xFFFE ends the backward walk before the edge compare.
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                break;
            }
            c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
            if (c.V0 != 0) {
                break;
            }
            // This is the same bit-table test as in the rightward walk.
            c.V0 = p.ReadU16(c.A1 + 0x0006);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 0x00FF;
            c.V1 = c.A0 & 0xFF;
            c.V0 = 0xFF;
            bool spawn = true;
            if (c.V1 == c.V0) {
                c.V1 = c.V1 >> 5;
            } else {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 0x1F;
                c.V0 = 1;
                c.V1 = p.ReadU32(c.V1);
                c.V0 = c.V0 << (int)(c.A0 & 0x1F);
                c.V0 = c.V0 & c.V1;
                spawn = c.V0 == 0;
            }
            if (spawn) {
                c.A0 = c.A1;
                c.RA = 0x801952F8;
                CreateEntityWhenInVerticalRange_rbo3(c, m);
            }
            // Steps back one 10-byte record.
            c.V0 = 0x801A0000;
            c.V0 = p.ReadU32(c.V0 - 0x0688);
            c.V0 = c.V0 - 0x000A;
            c.At = 0x801A0000;
            p.WriteU32(c.At - 0x0688, c.V0);
        }
        c.RA = p.ReadU32(c.SP + 0x0018);
        c.S1 = p.ReadU32(c.SP + 0x0014);
        c.S0 = p.ReadU32(c.SP + 0x0010);
        c.SP += 32;
        return;
    }

    /// <summary>
    /// Performs the same search as FindFirstEntityToTheRight_rbo3 but on field 2 (offset +2) and
    /// the cursor at 0x801A0000 - 0x0684. It stops on the first field 2 at or above the threshold,
    /// skips 0xFFFE and stops on 0xFFFF.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void FindFirstEntityAbove_rbo3(CpuContext c, IMemory m) { var p = (PSMemory)m;
        c.A1 = 0xFFFE;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        while (true) {
            Interrupts.Poll(c, m);
            c.V1 = 0x801A0000;
            c.V1 = p.ReadU32(c.V1 - 0x0684);
            c.V0 = p.ReadU16(c.V1 + 0x0002);
            if (c.V0 == c.A1) {
                c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V0 < (int)c.A0 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
            }
            c.V0 = c.V1 + 0x000A;
            c.At = 0x801A0000;
            p.WriteU32(c.At - 0x0684, c.V0);
        }
        return;
    }

    /// <summary>
    /// Searches backward on field 2: it skips 0xFFFF and stops on 0xFFFE or on the first field 2 at
    /// or below the threshold.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void FindFirstEntityBelow_rbo3(CpuContext c, IMemory m) { var p = (PSMemory)m;
        c.A3 = 0xFFFF;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A2 = 0xFFFE;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 0x801A0000;
            c.A1 = p.ReadU32(c.A1 - 0x0684);
            c.V1 = p.ReadU16(c.A1 + 0x0002);
            if (c.V1 == c.A3) {
                c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.A0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0 || c.V1 == c.A2) {
                    break;
                }
            }
            c.V0 = c.A1 - 0x000A;
            c.At = 0x801A0000;
            p.WriteU32(c.At - 0x0684, c.V0);
        }
        return;
    }

    /// <summary>
    /// Walks forward on field 2 up to the edge, handing each record to
    /// CreateEntityWhenInHorizontalRange_rbo3, so a record is also checked against the field-0
    /// range. The flag at 0x801A0000 - 0x067C and the halfword at 0x8009790C play the roles of the
    /// flag and delta in CreateEntitiesToTheRight_rbo3.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void CreateEntitiesAbove_rbo3(CpuContext c, IMemory m) { var p = (PSMemory)m;
        c.V0 = 0x801A0000;
        c.V0 = p.ReadU8(c.V0 - 0x067C);
        c.SP -= 32;
        p.WriteU32(c.SP + 0x0010, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 0x0018, c.RA);
        if (c.V0 == 0) {
            p.WriteU32(c.SP + 0x0014, c.S1);
        } else {
            p.WriteU32(c.SP + 0x0014, c.S1);
            c.A0 = 0x80090000;
            c.A0 = p.ReadU16(c.A0 + 0x790C);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x80195410;
            FindFirstEntityAbove_rbo3(c, m);
            c.At = 0x801A0000;
            p.WriteU8(c.At - 0x067C, 0);
        }
        c.V0 = c.S0 << 16;
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 0x80090000;
        c.S1 += 0x7428;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 0x801A0000;
            c.A1 = p.ReadU32(c.A1 - 0x0684);
            c.V1 = p.ReadU16(c.A1 + 0x0002);
            c.V0 = 0xFFFF;
            // 0xFFFF ends the forward field-2 walk.
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
                break;
            }
            c.V0 = (uint)((int)c.S0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0) {
                break;
            }
            // The same bit-table test decides whether the record is handed on.
            c.V0 = p.ReadU16(c.A1 + 0x0006);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 0x00FF;
            c.V1 = c.A0 & 0xFF;
            c.V0 = 0xFF;
            bool spawn = true;
            if (c.V1 == c.V0) {
                c.V1 = c.V1 >> 5;
            } else {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 0x1F;
                c.V0 = 1;
                c.V1 = p.ReadU32(c.V1);
                c.V0 = c.V0 << (int)(c.A0 & 0x1F);
                c.V0 = c.V0 & c.V1;
                spawn = c.V0 == 0;
            }
            if (spawn) {
                c.A0 = c.A1;
                c.RA = 0x80195498;
                CreateEntityWhenInHorizontalRange_rbo3(c, m);
            }
            c.V0 = 0x801A0000;
            c.V0 = p.ReadU32(c.V0 - 0x0684);
            c.V0 = c.V0 + 0x000A;
            c.At = 0x801A0000;
            p.WriteU32(c.At - 0x0684, c.V0);
        }
        c.RA = p.ReadU32(c.SP + 0x0018);
        c.S1 = p.ReadU32(c.SP + 0x0014);
        c.S0 = p.ReadU32(c.SP + 0x0010);
        c.SP += 32;
        return;
    }

    /// <summary>
    /// Walks backward on field 2 from an edge clamped to 0, handing on records at or above the edge
    /// until one falls below it or 0xFFFE is reached.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void CreateEntitiesBelow_rbo3(CpuContext c, IMemory m) { var p = (PSMemory)m;
        c.SP -= 32;
        p.WriteU32(c.SP + 0x0010, c.S0);
        c.S0 = c.A0;
        c.A0 = c.A0 << 16;
        p.WriteU32(c.SP + 0x0018, c.RA);
        if ((int)c.A0 >= 0) {
            p.WriteU32(c.SP + 0x0014, c.S1);
        } else {
            p.WriteU32(c.SP + 0x0014, c.S1);
            c.S0 = 0;
        }
        c.V0 = 0x801A0000;
        c.V0 = p.ReadU8(c.V0 - 0x067C);
        // A zero flag triggers a re-seek to edge minus the halfword at 0x8009790C, and the flag is
        // then set to 1.
        if (c.V0 != 0) {
            c.V0 = c.S0 << 16;
        } else {
            c.V0 = c.S0 << 16;
            c.A0 = 0x80090000;
            c.A0 = p.ReadU16(c.A0 + 0x790C);
            c.A0 = c.S0 - c.A0;
            c.A0 = c.A0 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x80195520;
            FindFirstEntityBelow_rbo3(c, m);
            c.V0 = 1;
            c.At = 0x801A0000;
            p.WriteU8(c.At - 0x067C, (byte)c.V0);
            c.V0 = c.S0 << 16;
        }
        c.S0 = (uint)((int)c.V0 >> 16);
        c.S1 = 0x80090000;
        c.S1 += 0x7428;
        while (true) {
            Interrupts.Poll(c, m);
            c.A1 = 0x801A0000;
            c.A1 = p.ReadU32(c.A1 - 0x0684);
            c.V1 = p.ReadU16(c.A1 + 0x0002);
            c.V0 = 0xFFFE;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
                break;
            }
            c.V0 = (uint)((int)c.V1 < (int)c.S0 ? 1 : 0);
            if (c.V0 != 0) {
                break;
            }
            c.V0 = p.ReadU16(c.A1 + 0x0006);
            c.V0 = c.V0 >> 8;
            c.A0 = c.V0 + 0x00FF;
            c.V1 = c.A0 & 0xFF;
            c.V0 = 0xFF;
            bool spawn = true;
            if (c.V1 == c.V0) {
                c.V1 = c.V1 >> 5;
            } else {
                c.V1 = c.V1 >> 5;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.S1;
                c.A0 = c.A0 & 0x1F;
                c.V0 = 1;
                c.V1 = p.ReadU32(c.V1);
                c.V0 = c.V0 << (int)(c.A0 & 0x1F);
                c.V0 = c.V0 & c.V1;
                spawn = c.V0 == 0;
            }
            if (spawn) {
                c.A0 = c.A1;
                c.RA = 0x801955AC;
                CreateEntityWhenInHorizontalRange_rbo3(c, m);
            }
            c.V0 = 0x801A0000;
            c.V0 = p.ReadU32(c.V0 - 0x0684);
            c.V0 = c.V0 - 0x000A;
            c.At = 0x801A0000;
            p.WriteU32(c.At - 0x0684, c.V0);
        }
        c.RA = p.ReadU32(c.SP + 0x0018);
        c.S1 = p.ReadU32(c.SP + 0x0014);
        c.S0 = p.ReadU32(c.SP + 0x0010);
        c.SP += 32;
        return;
    }

    /// <summary>
    /// Runs the list setup first, so WidescreenPatch.PostInitRoomEntities sees the cursors and
    /// flags as the Impl left them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void InitRoomEntities_rbo3(CpuContext c, IMemory m) { InitRoomEntities_rbo3_Impl(c, m); WidescreenPatch.PostInitRoomEntities(c, m); }

    /// <summary>
    /// A0 indexes two pointer tables, at 0x801801EC and 0x801802C0, which give the field-0 and
    /// field-2 lists. After the cursors are set, records in the field-0 window are created; the
    /// field-2 cursor is only seeked, not walked.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void InitRoomEntities_rbo3_Impl(CpuContext c, IMemory m) { var p = (PSMemory)m;
        c.SP -= 32;
        c.A0 = c.A0 << 2;
        p.WriteU32(c.SP + 0x0018, c.RA);
        p.WriteU32(c.SP + 0x0014, c.S1);
        p.WriteU32(c.SP + 0x0010, c.S0);
        c.At = 0x80180000;
        c.At += c.A0;
        c.A1 = p.ReadU32(c.At + 0x01EC);
        c.At = 0x80180000;
        c.At += c.A0;
        c.V0 = p.ReadU32(c.At + 0x02C0);
        c.S1 = 0x80070000;
        c.S1 += 0x3084;
        c.At = 0x801A0000;
        p.WriteU32(c.At - 0x0688, c.A1);
        c.At = 0x801A0000;
        p.WriteU32(c.At - 0x0684, c.V0);
        c.V1 = p.ReadU16(c.A1);
        c.V0 = 0xFFFE;
        // A leading 0xFFFE means both lists are used as given. Otherwise the field-0 list is a
        // halfword followed by 6-byte choices (weight, pointer low half, pointer high half), and a
        // random byte picks one of them.
        if (c.V1 == c.V0) {
            c.V0 = c.A1 + 0x0002;
        } else {
            c.V0 = c.A1 + 0x0002;
            c.At = 0x801A0000;
            p.WriteU32(c.At - 0x0688, c.V0);
            c.RA = 0x80195648;
            Random_rbo3(c, m);
            // Successive weights are subtracted from the drawn byte, and the first choice that
            // makes the 16-bit result negative is taken, with A1 counting the choices passed. For
            // example, draw 0x50 with weights 0x40, 0x40 takes the second, so A1 = 1. The loop has
            // no other exit.
            c.A0 = c.V0 & 0xFF;
            c.A1 = 0;
            while (true) {
                Interrupts.Poll(c, m);
                c.V1 = 0x801A0000;
                c.V1 = p.ReadU32(c.V1 - 0x0688);
                c.V0 = c.V1 + 0x0002;
                c.At = 0x801A0000;
                p.WriteU32(c.At - 0x0688, c.V0);
                c.V0 = p.ReadU16(c.V1);
                c.V0 = c.A0 - c.V0;
                c.A0 = c.V0;
                c.V0 = c.V0 << 16;
                if ((int)c.V0 < 0) {
                    c.V0 = c.V1 + 0x0006;
                    break;
                }
                c.V0 = c.V1 + 0x0006;
                c.At = 0x801A0000;
                p.WriteU32(c.At - 0x0688, c.V0);
                c.A1 = c.A1 + 0x0001;
            }
            // The chosen entry's two halfwords, low half first, form the new field-0 cursor.
            c.V0 = p.ReadU16(c.V1 + 0x0004);
            c.V1 = p.ReadU16(c.V1 + 0x0002);
            c.V0 = c.V0 << 16;
            c.V0 = c.V0 + c.V1;
            c.At = 0x801A0000;
            p.WriteU32(c.At - 0x0688, c.V0);
            // A1 * 4 + 4 indexes the field-2 list's pointer entries past its first word. For
            // example, A1 = 1 reads offset 8, assembled the same way.
            c.V0 = c.A1 << 16;
            c.V0 = (uint)((int)c.V0 >> 14);
            c.V1 = 0x801A0000;
            c.V1 = p.ReadU32(c.V1 - 0x0684);
            c.V0 = c.V0 + 0x0004;
            c.V0 = c.V0 + c.V1;
            c.V1 = p.ReadU16(c.V0 + 0x0002);
            c.At = 0x801A0000;
            p.WriteU32(c.At - 0x0684, c.V0);
            c.V0 = p.ReadU16(c.V0);
            c.V1 = c.V1 << 16;
            c.V1 = c.V1 + c.V0;
            c.At = 0x801A0000;
            p.WriteU32(c.At - 0x0684, c.V1);
        }
        // The window bounds match CreateEntityWhenInHorizontalRange_rbo3_Impl: the clamped lower
        // bound is in A1 and X + 0x140 is in S0.
        c.A0 = p.ReadU16(c.S1 + 0x000A);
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
        // Both flags are cleared before the walk so CreateEntitiesToTheRight_rbo3 keeps this seek
        // instead of re-seeking with the delta.
        c.At = 0x801A0000;
        p.WriteU8(c.At - 0x0680, 0);
        c.At = 0x801A0000;
        p.WriteU8(c.At - 0x067C, 0);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x80195720;
        FindFirstEntityToTheRight_rbo3(c, m);
        c.A0 = c.S0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x8019572C;
        CreateEntitiesToTheRight_rbo3(c, m);
        // Places the field-2 cursor at the first record at or past the halfword at 0x80073092 plus
        // 0x120, creating nothing.
        c.A0 = p.ReadU16(c.S1 + 0x000E);
        c.A0 = c.A0 + 0x0120;
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.RA = 0x80195744;
        FindFirstEntityAbove_rbo3(c, m);
        c.RA = p.ReadU32(c.SP + 0x0018);
        c.S1 = p.ReadU32(c.SP + 0x0014);
        c.S0 = p.ReadU32(c.SP + 0x0010);
        c.SP += 32;
        return;
    }

    /// <summary>
    /// When PreHook.Run returns false, the Impl is skipped for this call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void UpdateRoomPosition_rbo3(CpuContext c, IMemory m) {
        if (!PreHook.Run(WidescreenPatch.UpdateRoomPositionWide, c, m)) return;
        UpdateRoomPosition_rbo3_Impl(c, m);
    }

    /// <summary>
    /// Checks the signed words at 0x80097908 and 0x8009790C, and a zero word leaves that cursor
    /// untouched. When positive, the forward walk is extended to X + 0x140 or Y + 0x120. When
    /// negative, the backward walk is extended to X - 0x40 or Y - 0x40. X and Y are the halfwords
    /// at 0x8007308E and 0x80073092.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)] public static void UpdateRoomPosition_rbo3_Impl(CpuContext c, IMemory m) { var p = (PSMemory)m;
        c.V0 = 0x80090000;
        c.V0 = p.ReadU32(c.V0 + 0x7908);
        c.SP -= 24;
        p.WriteU32(c.SP + 0x0010, c.S0);
        c.S0 = 0x80070000;
        c.S0 += 0x3084;
        if (c.V0 == 0) {
            p.WriteU32(c.SP + 0x0014, c.RA);
        } else {
            p.WriteU32(c.SP + 0x0014, c.RA);
            c.A0 = 0x80070000;
            c.A0 = p.ReadU16(c.A0 + 0x308E);
            // These field-0 edges match the window built in InitRoomEntities_rbo3_Impl, so the
            // walks carry on from where setup left the cursor.
            if ((int)c.V0 > 0) {
                c.A0 = c.A0 + 0x0140;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x8019579C;
                CreateEntitiesToTheRight_rbo3(c, m);
            } else {
                c.A0 = c.A0 - 0x40;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801957B4;
                CreateEntitiesToTheLeft_rbo3(c, m);
            }
        }
        c.V0 = 0x80090000;
        c.V0 = p.ReadU32(c.V0 + 0x790C);
        if (c.V0 != 0) {
            c.A0 = p.ReadU16(c.S0 + 0x000E);
            // The field-2 edges are Y + 0x120 forward, matching the setup seek, and Y - 0x40
            // backward.
            if ((int)c.V0 > 0) {
                c.A0 = c.A0 + 0x0120;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801957E4;
                CreateEntitiesAbove_rbo3(c, m);
            } else {
                c.A0 = c.A0 - 0x40;
                c.A0 = c.A0 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 0x801957FC;
                CreateEntitiesBelow_rbo3(c, m);
            }
        }
        c.RA = p.ReadU32(c.SP + 0x0014);
        c.S0 = p.ReadU32(c.SP + 0x0010);
        c.SP += 24;
        return;
    }
}
