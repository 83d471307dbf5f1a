/*
 * Per-frame update routines for four kinds of stage object. Each one takes the object's record
 * address in A0 and works on a register context and memory image. Each routine reserves a stack
 * frame in memory and spills the saved registers it uses, then reloads them at the end. A halfword
 * at offset 44 acts as a step value: on step 0 the object is set up, mostly from tables indexed by
 * its halfword parameter at offset 48, and later steps run the ongoing logic. Named routines are
 * called directly, while fixed addresses and function pointers read from memory go through
 * Dispatcher.Call, with RA loaded with a fixed value before every call.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_no2
{
    /// <summary>
    /// Sets the object up from a 20-byte record in the table at 0x80180998, chosen by the parameter
    /// at offset 48. On every call it then passes the record's word at +16, plus the object, to the
    /// routine at 0x801bbc5c.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void NO2_EntityBackgroundBlock(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        // Reserves 32 bytes of stack and spills S1, RA and S0; the reads at the end use the same
        // offsets, so both places must change together.
        c.SP -= 32;
        ps.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 24, c.RA);
        ps.WriteU32(c.SP + 16, c.S0);
        c.V1 = ps.ReadU16(c.S1 + 48);
        c.A0 = ps.ReadU16(c.S1 + 44);
        // Record address = 0x80180998 + parameter * 20, built as (p*4 + p)*4; for parameter 2 that
        // is 40, giving 0x801809C0.
        c.V0 = c.V1 << 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V1 = 0x80180000;
        c.V1 += 0x998;
        c.S0 = c.V0 + c.V1;
        // Only step 0 copies the record into the object; every call still reaches the shared call
        // below, which needs S0 to point at the record.
        if (c.A0 == 0) {
            c.A0 = 0x80180000;
            c.A0 += 0x874;
            c.RA = 0x801b3518;
            InitializeEntity_no2(c, m);
            c.V0 = ps.ReadU16(c.S0);
            ps.WriteU16(c.S1 + 84, (ushort)(c.V0 & 0xFFFF));
            c.V0 = ps.ReadU16(c.S0 + 2);
            ps.WriteU16(c.S1 + 36, (ushort)(c.V0 & 0xFFFF));
            c.V0 = ps.ReadU16(c.S0 + 4);
            ps.WriteU16(c.S1 + 90, (ushort)(c.V0 & 0xFFFF));
            c.V0 = ps.ReadU16(c.S0 + 6);
            ps.WriteU16(c.S1 + 22, (ushort)(c.V0 & 0xFFFF));
            // Bytes come from record offsets 8 and 10, so record bytes 9 and 11 are never read.
            c.V0 = ps.ReadU8(c.S0 + 8);
            ps.WriteU8(c.S1 + 25, (byte)(c.V0 & 0xFF));
            c.V0 = ps.ReadU8(c.S0 + 10);
            ps.WriteU8(c.S1 + 24, (byte)(c.V0 & 0xFF));
            // A zero word at +12 leaves offset 52 with whatever value the init call left there;
            // only a nonzero word replaces it.
            c.V0 = ps.ReadU32(c.S0 + 12);
            if (c.V0 != 0) {
                ps.WriteU32(c.S1 + 52, c.V0);
            }
        }
        // Runs on every call, including the set-up one, with A0 = the record word at +16 and A1 =
        // the object.
        c.A0 = ps.ReadU32(c.S0 + 16);
        c.A1 = c.S1;
        c.RA = 0x801b3580;
        Dispatcher.Call(c, m, 0x801bbc5c);
        c.RA = ps.ReadU32(c.SP + 24);
        c.S1 = ps.ReadU32(c.SP + 20);
        c.S0 = ps.ReadU32(c.SP + 16);
        c.SP += 32;
        return;
    }

    /// <summary>
    /// On step 0, fills bytes 70 and 71 and a flag at 124 from byte tables indexed by the
    /// parameter. On later calls, if that parameter's conditions pass, it copies four halfwords
    /// from a per-parameter table into the words at 0x800730C0 to 0x800730CC.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void NO2_EntityLockCamera(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        c.SP -= 32;
        ps.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 24, c.RA);
        ps.WriteU32(c.SP + 20, c.S1);
        c.S1 = ps.ReadU16(c.S0 + 48);
        c.V0 = ps.ReadU16(c.S0 + 44);
        // Byte 109 is cleared on every call, before either branch.
        ps.WriteU8(c.S0 + 109, (byte)0);
        if (c.V0 == 0) {
            c.A0 = 0x80180000;
            c.A0 += 0x868;
            c.RA = 0x801b36e8;
            InitializeEntity_no2(c, m);
            c.V1 = c.S1 & 0xFFFF;
            c.At = 0x80180000;
            c.At += c.V1;
            // The byte at 0x801809F4 + parameter is kept at offset 124 as a flag; it decides which
            // of bytes 70 and 71 gets the constant 16 and which gets the byte at 0x801809EC +
            // parameter.
            c.V0 = ps.ReadU8(c.At + 0x9f4);
            ps.WriteU16(c.S0 + 124, (ushort)(c.V0 & 0xFFFF));
            if (c.V0 == 0) {
                c.V0 = 16;
                ps.WriteU8(c.S0 + 70, (byte)(c.V0 & 0xFF));
                c.At = 0x80180000;
                c.At += c.V1;
                c.V0 = ps.ReadU8(c.At + 0x9ec);
                ps.WriteU8(c.S0 + 71, (byte)(c.V0 & 0xFF));
            } else {
                c.At = 0x80180000;
                c.At += c.V1;
                c.V1 = ps.ReadU8(c.At + 0x9ec);
                c.V0 = 16;
                ps.WriteU8(c.S0 + 71, (byte)(c.V0 & 0xFF));
                ps.WriteU8(c.S0 + 70, (byte)(c.V1 & 0xFF));
            }
        } else {
            c.V1 = c.S1 & 0xFFFF;
            // Parameters below 4 always go on to the table write; 4 and 5 do so only while the
            // word at 0x800730C0 is zero; parameters above 6 always do.
            c.V0 = (uint)((int)c.V1 < 4 ? 1 : 0);
            bool follow = true;
            if (c.V0 != 0) {
                c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 6;
                    c.V0 = 0x80070000;
                    c.V0 = ps.ReadU32(c.V0 + 0x30c0);
                    follow = c.V0 == 0;
                } else {
                    c.V0 = 6;
                    // For parameter 6, a set bit 0x10 in the halfword at 0x80097490 clears the
                    // word at 0x800730C0, stores 0x500 at 0x800730C8, advances the step and skips
                    // the table write; a clear bit lets the write proceed.
                    if (c.V1 == c.V0) {
                        c.V0 = 0x80090000;
                        c.V0 = ps.ReadU16(c.V0 + 0x7490);
                        c.V0 = c.V0 & 0x10;
                        if (c.V0 == 0) {
                            c.V0 = 0x500;
                        } else {
                            c.V0 = 0x500;
                            c.At = 0x80070000;
                            ps.WriteU32(c.At + 0x30c0, 0);
                            c.At = 0x80070000;
                            ps.WriteU32(c.At + 0x30c8, c.V0);
                            c.V0 = ps.ReadU16(c.S0 + 44);
                            c.V0 = c.V0 + 1;
                            ps.WriteU16(c.S0 + 44, (ushort)(c.V0 & 0xFFFF));
                            follow = false;
                        }
                    }
                }
            }
            if (follow) {
                c.V0 = ps.ReadU16(c.S0 + 68);
                // The table write also needs a nonzero halfword at offset 68.
                if (c.V0 != 0) {
                    c.RA = 0x801b3658;
                    GetSideToPlayer_no2(c, m);
                    // With the flag at 124 set, bit 1 of GetSideToPlayer_no2's result chooses the
                    // group, otherwise bit 0 does; either way V1 ends up 0 or 4.
                    c.V1 = ps.ReadU16(c.S0 + 124);
                    if (c.V1 != 0) {
                        c.V0 = c.V0 & 2;
                        c.V1 = c.V0 << 1;
                    } else {
                        c.V0 = c.V0 & 1;
                        c.V1 = c.V0 << 2;
                    }
                    // Index = parameter * 8 + 0 or 4, so each parameter owns eight halfwords at
                    // 0x801809FC in two groups of four; parameter 1 with the chosen bit set gives
                    // 12, byte offset 24, address 0x80180A14.
                    c.V0 = c.S1 << 3;
                    c.S1 = c.V1 + c.V0;
                    c.V0 = c.S1 & 0xFFFF;
                    c.V0 = c.V0 << 1;
                    c.V1 = 0x80180000;
                    c.V1 = c.V1 + 0x9fc;
                    c.V0 = c.V0 + c.V1;
                    // The four consecutive halfwords are zero-extended into the words at
                    // 0x800730C0, 0x800730C4, 0x800730C8 and 0x800730CC, in that order.
                    c.V1 = ps.ReadU16(c.V0);
                    c.V0 = c.V0 + 2;
                    c.At = 0x80070000;
                    ps.WriteU32(c.At + 0x30c0, c.V1);
                    c.V1 = ps.ReadU16(c.V0);
                    c.V0 = c.V0 + 2;
                    c.At = 0x80070000;
                    ps.WriteU32(c.At + 0x30c4, c.V1);
                    c.V1 = ps.ReadU16(c.V0);
                    c.At = 0x80070000;
                    ps.WriteU32(c.At + 0x30c8, c.V1);
                    c.V0 = ps.ReadU16(c.V0 + 2);
                    c.At = 0x80070000;
                    ps.WriteU32(c.At + 0x30cc, c.V0);
                }
            }
        }
        c.RA = ps.ReadU32(c.SP + 24);
        c.S1 = ps.ReadU32(c.SP + 20);
        c.S0 = ps.ReadU32(c.SP + 16);
        c.SP += 32;
        return;
    }

    /// <summary>
    /// On step 0, sets the object up from tables indexed by type, the top four bits of its
    /// parameter. Every call then runs the type's routine. When the halfword at 68 is nonzero, it
    /// also creates new objects and makes a pointer call, both chosen by type, and then replaces or
    /// destroys the object.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void NO2_EntityBreakable(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        // A 64-byte frame holds RA and S0 through S7, all of which the creation loop below uses.
        c.SP -= 64;
        ps.WriteU32(c.SP + 28, c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 56, c.RA);
        ps.WriteU32(c.SP + 52, c.S7);
        ps.WriteU32(c.SP + 48, c.S6);
        ps.WriteU32(c.SP + 44, c.S5);
        ps.WriteU32(c.SP + 40, c.S4);
        ps.WriteU32(c.SP + 36, c.S3);
        ps.WriteU32(c.SP + 32, c.S2);
        ps.WriteU32(c.SP + 24, c.S0);
        c.V0 = ps.ReadU16(c.S1 + 48);
        c.V1 = ps.ReadU16(c.S1 + 44);
        // Type = parameter >> 12, range 0 to 15; parameter 0x3005 gives type 3.
        c.S4 = c.V0 >> 12;
        if (c.V1 == 0) {
            c.A0 = 0x80180000;
            c.A0 += 0x820;
            c.RA = 0x801b37a4;
            InitializeEntity_no2(c, m);
            c.V0 = 0x80090000;
            c.V0 = ps.ReadU16(c.V0 + 0x7408);
            // Offset 36 is set to the halfword at 0x80097408 minus 20.
            c.V0 -= 20;
            ps.WriteU16(c.S1 + 36, (ushort)(c.V0 & 0xFFFF));
            // The byte tables at 0x80180B44 and 0x80180AF0 are indexed by type; the halfword
            // tables at 0x80180B1C, B30, B08 and B50 are indexed by type * 2.
            c.V0 = c.S4 & 0xFFFF;
            c.At = 0x80180000;
            c.At += c.V0;
            c.V1 = ps.ReadU8(c.At + 0xb44);
            ps.WriteU8(c.S1 + 24, (byte)(c.V1 & 0xFF));
            c.At = 0x80180000;
            c.At += c.V0;
            c.V1 = ps.ReadU8(c.At + 0xaf0);
            c.V0 = c.V0 << 1;
            ps.WriteU8(c.S1 + 71, (byte)(c.V1 & 0xFF));
            c.At = 0x80180000;
            c.At += c.V0;
            c.V1 = ps.ReadU16(c.At + 0xb1c);
            ps.WriteU16(c.S1 + 84, (ushort)(c.V1 & 0xFFFF));
            c.At = 0x80180000;
            c.At += c.V0;
            c.V1 = ps.ReadU16(c.At + 0xb30);
            ps.WriteU16(c.S1 + 90, (ushort)(c.V1 & 0xFFFF));
            c.At = 0x80180000;
            c.At += c.V0;
            c.V1 = ps.ReadU16(c.At + 0xb08);
            ps.WriteU16(c.S1 + 22, (ushort)(c.V1 & 0xFFFF));
            c.At = 0x80180000;
            c.At += c.V0;
            c.V0 = ps.ReadU16(c.At + 0xb50);
            ps.WriteU16(c.S1 + 18, (ushort)(c.V0 & 0xFFFF));
        }
        c.S2 = c.S4 & 0xFFFF;
        // Every call passes the word at 0x80180AC8 + type * 4, plus the object, to the routine at
        // 0x801bbc5c.
        c.V0 = c.S2 << 2;
        c.At = 0x80180000;
        c.At += c.V0;
        c.A0 = ps.ReadU32(c.At + 0xac8);
        c.A1 = c.S1;
        c.RA = 0x801b3850;
        Dispatcher.Call(c, m, 0x801bbc5c);
        // Nothing further happens while the halfword at 68 is zero.
        c.V0 = ps.ReadU16(c.S1 + 68);
        if (c.V0 != 0) {
            // The slot search at 0x801bc39c is given the range 0x8007D858 to 0x8007EFD8; a zero
            // result skips this creation, but the type handling below still runs.
            c.A0 = 0x80080000;
            c.A0 -= 0x27a8;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801b3870;
            Dispatcher.Call(c, m, 0x801bc39c);
            c.S0 = c.V0;
            c.A0 = 2;
            if (c.S0 != 0) {
                c.A1 = c.S0;
                c.RA = 0x801b3884;
                CreateEntityFromCurrentEntity_no2(c, m);
                c.At = 0x80180000;
                c.At += c.S2;
                // The new object's parameter is the byte at 0x80180AFC + type.
                c.V0 = ps.ReadU8(c.At + 0xafc);
                ps.WriteU16(c.S0 + 48, (ushort)(c.V0 & 0xFFFF));
            }
            // Unsigned compare: type - 2 < 8 holds only for types 2 to 9, which read their handler
            // address from the word table at 0x801B2E00 (type 5 reads 0x801B2E0C); types 0, 1 and
            // 10 to 15 wrap to large values and use 0x801b3a48.
            c.V1 = c.S2 - 2;
            c.V0 = (uint)(c.V1 < 8 ? 1 : 0);
            bool useTable = c.V0 != 0;
            c.V0 = c.V1 << 2;
            uint target = 0x801b3a48;
            if (useTable) {
                c.At = 0x801b0000;
                c.At += c.V0;
                c.V0 = ps.ReadU32(c.At + 0x2e00);
                target = c.V0;
            }
            // Every matched handler except 0x801b39e4 ends in the shared pointer call and
            // ReplaceBreakableWithItemDrop_no2 below, with V0 as the function and A0 as the code
            // it set.
            bool dropItem = true;
            switch (target)
            {
                case 0x801b38c0:
                    // Handler 0x801b38c0 creates objects in pairs: three rows, or four for type 2.
                    c.S5 = 3;
                    c.RA = 0x801b38c8;
                    GetSideToPlayer_no2(c, m);
                    c.V0 = c.V0 & 1;
                    c.V1 = ps.ReadU16(c.S1 + 6);
                    c.A0 = c.S4 & 0xFFFF;
                    ps.WriteU16(c.S1 + 20, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 2;
                    // S3 starts at halfword 6 minus 40 and rises by 16 per row; with 100 the rows
                    // get 60, 76 and 92.
                    c.S3 = c.V1 - 40;
                    if (c.A0 == c.V0) {
                        c.S5 = 4;
                    }
                    // The first object of each row takes its parameter from halfwords starting at
                    // 0x80180B68, or at 0x80180B72 (five halfwords on) for type 3, advancing by 2
                    // per row.
                    c.V1 = 0x80180000;
                    c.V1 += 0xb68;
                    c.V0 = 3;
                    c.S2 = 0;
                    if (c.A0 == c.V0) {
                        c.V1 += 0xa;
                    }
                    c.S4 = c.V1;
                    if (c.S5 != 0) {
                        c.S6 = 0x80080000;
                        c.S6 -= 0x27a8;
                        c.S7 = c.S6 + 0x1780;
                        while (true) {
                            // Interrupts.Poll runs once on each pass of this loop.
                            Interrupts.Poll(c, m);
                            c.A0 = c.S6;
                            c.A1 = c.S7;
                            c.RA = 0x801b3920;
                            Dispatcher.Call(c, m, 0x801bc39c);
                            c.S0 = c.V0;
                            // First of each pair: first argument 0x41, the row's table parameter,
                            // and offset 20 copied from this object.
                            c.A0 = 0x41;
                            if (c.S0 != 0) {
                                c.A1 = c.S1;
                                c.A2 = c.S0;
                                c.RA = 0x801b3938;
                                CreateEntityFromEntity_no2(c, m);
                                ps.WriteU16(c.S0 + 6, (ushort)(c.S3 & 0xFFFF));
                                c.V0 = ps.ReadU16(c.S4);
                                ps.WriteU16(c.S0 + 48, (ushort)(c.V0 & 0xFFFF));
                                c.V0 = ps.ReadU16(c.S1 + 20);
                                ps.WriteU16(c.S0 + 20, (ushort)(c.V0 & 0xFFFF));
                            }
                            c.A0 = c.S6;
                            c.A1 = c.S7;
                            c.RA = 0x801b3960;
                            Dispatcher.Call(c, m, 0x801bc39c);
                            c.S0 = c.V0;
                            c.S4 = c.S4 + 2;
                            if (c.S0 != 0) {
                                // Second of each pair: first argument 2, the same offset 6 value,
                                // and parameter 0.
                                c.A0 = 2;
                                c.A1 = c.S1;
                                c.A2 = c.S0;
                                c.RA = 0x801b397c;
                                CreateEntityFromEntity_no2(c, m);
                                ps.WriteU16(c.S0 + 6, (ushort)(c.S3 & 0xFFFF));
                                ps.WriteU16(c.S0 + 48, (ushort)0);
                            }
                            c.S2 += 1;
                            // A signed compare of the row count against S5 ends the loop; S3 still
                            // gets its final +16 after the break.
                            c.V0 = (uint)((int)(c.S2) < (int)(c.S5) ? 1 : 0);
                            if (c.V0 == 0) {
                                break;
                            }
                            c.S3 += 16;
                        }
                        c.S3 += 16;
                    }
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(c.V0 - 0x3824);
                    c.A0 = 0x67f;
                    break;
                case 0x801b39a4:
                    // Handler 0x801b39a4 takes a slot from the lower range 0x8007A958 to
                    // 0x8007C0D8 and creates an object with first argument 0x41 and parameter
                    // 0x100.
                    c.A0 = 0x80080000;
                    c.A0 -= 0x56a8;
                    c.A1 = c.A0 + 0x1780;
                    c.RA = 0x801b39b4;
                    Dispatcher.Call(c, m, 0x801bc39c);
                    c.S0 = c.V0;
                    if (c.S0 != 0) {
                        c.A0 = 0x41;
                        c.A1 = c.S0;
                        c.RA = 0x801b39cc;
                        CreateEntityFromCurrentEntity_no2(c, m);
                        c.V0 = 0x100;
                        ps.WriteU16(c.S0 + 48, (ushort)(c.V0 & 0xFFFF));
                    }
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(c.V0 - 0x3824);
                    c.A0 = 0x61d;
                    break;
                case 0x801b39e4:
                    // Handler 0x801b39e4 makes the pointer call itself with code 0x61D and creates
                    // an object with first argument 12, carrying the low nine bits of this
                    // parameter. It then removes this object without the replacement step.
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(c.V0 - 0x3824);
                    c.A0 = 0x61d;
                    c.RA = 0x801b39f8;
                    Dispatcher.Call(c, m, c.V0);
                    c.A0 = 0x80080000;
                    c.A0 -= 0x56a8;
                    c.A1 = c.A0 + 0x1780;
                    c.RA = 0x801b3a08;
                    Dispatcher.Call(c, m, 0x801bc39c);
                    c.S0 = c.V0;
                    c.A0 = 12;
                    if (c.S0 != 0) {
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 0x801b3a20;
                        CreateEntityFromEntity_no2(c, m);
                        c.V0 = ps.ReadU16(c.S1 + 48);
                        c.V0 = c.V0 & 0x1ff;
                        ps.WriteU16(c.S0 + 48, (ushort)(c.V0 & 0xFFFF));
                    }
                    c.A0 = c.S1;
                    c.RA = 0x801b3a38;
                    PreventEntityFromRespawning_no2(c, m);
                    c.A0 = c.S1;
                    c.RA = 0x801b3a40;
                    DestroyEntity_no2(c, m);
                    dropItem = false;
                    break;
                case 0x801b3a48:
                    c.V0 = 0x80040000;
                    c.V0 = ps.ReadU32(c.V0 - 0x3824);
                    c.A0 = 0x634;
                    break;
                // Any other table entry is called through the dispatcher with the current
                // registers, and the method returns at once, before the register restore below.
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
            if (dropItem) {
                c.RA = 0x801b3a5c;
                // The handler has set V0 and A0 for this call; the object is then handed to
                // ReplaceBreakableWithItemDrop_no2.
                Dispatcher.Call(c, m, c.V0);
                c.A0 = c.S1;
                c.RA = 0x801b3a64;
                ReplaceBreakableWithItemDrop_no2(c, m);
            }
        }
        c.RA = ps.ReadU32(c.SP + 56);
        c.S7 = ps.ReadU32(c.SP + 52);
        c.S6 = ps.ReadU32(c.SP + 48);
        c.S5 = ps.ReadU32(c.SP + 44);
        c.S4 = ps.ReadU32(c.SP + 40);
        c.S3 = ps.ReadU32(c.SP + 36);
        c.S2 = ps.ReadU32(c.SP + 32);
        c.S1 = ps.ReadU32(c.SP + 28);
        c.S0 = ps.ReadU32(c.SP + 24);
        c.SP += 64;
        return;
    }

    /// <summary>
    /// With parameter bit 0x100 set, step 0 gives the object fixed field values and no later
    /// motion. Otherwise step 0 attaches a 52-byte record and seeds the words at 8 and 12, and then
    /// each call moves the object and updates the record's pointed-to data. The object is destroyed
    /// when a probe call sets bit 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void NO2_EntityBreakableDebris(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        c.SP -= 72;
        ps.WriteU32(c.SP + 60, c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 64, c.RA);
        ps.WriteU32(c.SP + 56, c.S0);
        c.V1 = ps.ReadU16(c.S1 + 44);
        c.V0 = 1;
        // update and destroy select the two shared tails; V0 = 1 is the only step value that runs
        // the update on later calls.
        bool update = false;
        bool destroy = false;
        if (c.V1 == 0) {
            c.V0 = ps.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 0x100;
            // The bit-0x100 path writes fixed fields and sets step 0x100, which is neither 0 nor
            // 1, so later calls do nothing.
            if (c.V0 != 0) {
                c.A0 = 0x80180000;
                c.A0 += 0x850;
                c.RA = 0x801b3aec;
                InitializeEntity_no2(c, m);
                c.V0 = 0xffff8007;
                ps.WriteU16(c.S1 + 84, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 0x5b;
                ps.WriteU16(c.S1 + 90, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 0x251;
                ps.WriteU16(c.S1 + 22, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 0x15;
                ps.WriteU16(c.S1 + 86, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 0x6a;
                ps.WriteU16(c.S1 + 36, (ushort)(c.V0 & 0xFFFF));
                c.V0 = 0x100;
                ps.WriteU16(c.S1 + 44, (ushort)(c.V0 & 0xFFFF));
            } else {
                c.A0 = 0x80180000;
                c.A0 += 0x838;
                c.RA = 0x801b3b30;
                InitializeEntity_no2(c, m);
                // The pointer at 0x8003C7B8 is called with A0 = 4 and A1 = 2; its result,
                // sign-extended from 16 bits, is an index, and -1 sends the object straight to
                // destruction.
                c.A0 = 4;
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 0x3848);
                c.A1 = 2;
                c.RA = 0x801b3b48;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A1 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xffffffff;
                if (c.A1 == c.V0) {
                    c.V0 = c.A1 << 1;
                    destroy = true;
                } else {
                    // Record address = 0x80086FEC + index * 52, built as ((i*2 + i)*4 + i)*4;
                    // index 3 gives 156 and 0x80087088.
                    c.V0 = c.A1 << 1;
                    c.V0 += c.A1;
                    c.V0 <<= 2;
                    c.V0 += c.A1;
                    c.V0 <<= 2;
                    c.V1 = 0x80080000;
                    c.V1 += 0x6fec;
                    c.S0 = c.V0 + c.V1;
                    c.A0 = c.S0;
                    // The index goes to offset 100 and the record to offset 124, and bit 0x800000
                    // is ORed into the word at 52, keeping its other bits.
                    c.V0 = ps.ReadU32(c.S1 + 52);
                    c.V1 = 0x800000;
                    ps.WriteU32(c.S1 + 100, c.A1);
                    ps.WriteU32(c.S1 + 124, c.S0);
                    c.V0 = c.V0 | c.V1;
                    ps.WriteU32(c.S1 + 52, c.V0);
                    c.RA = 0x801b3b98;
                    UnkPolyFunc2_no2(c, m);
                    c.V0 = 0x16;
                    ps.WriteU16(c.S0 + 26, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 0x255;
                    ps.WriteU16(c.S0 + 14, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = 0x98;
                    ps.WriteU8(c.S0 + 36, (byte)(c.V0 & 0xFF));
                    ps.WriteU8(c.S0 + 12, (byte)(c.V0 & 0xFF));
                    c.V0 = 0xa7;
                    ps.WriteU8(c.S0 + 48, (byte)(c.V0 & 0xFF));
                    ps.WriteU8(c.S0 + 24, (byte)(c.V0 & 0xFF));
                    // V = parameter * 16 - 124 goes to record bytes 13 and 25, and V + 15 to bytes
                    // 37 and 49; parameter 8 gives 4 and 19.
                    c.V0 = ps.ReadU16(c.S1 + 48);
                    c.V0 <<= 4;
                    c.V0 -= 124;
                    c.V1 = c.V0 + 0xf;
                    ps.WriteU8(c.S0 + 49, (byte)(c.V1 & 0xFF));
                    ps.WriteU8(c.S0 + 37, (byte)(c.V1 & 0xFF));
                    // The word at record offset 0 is a pointer that is reread before each write
                    // through it; it receives the halfwords from offsets 2 and 6, 16 at +28 and
                    // +30, and 128 at byte +42.
                    c.V1 = ps.ReadU32(c.S0);
                    ps.WriteU8(c.S0 + 25, (byte)(c.V0 & 0xFF));
                    ps.WriteU8(c.S0 + 13, (byte)(c.V0 & 0xFF));
                    c.V0 = ps.ReadU16(c.S1 + 2);
                    ps.WriteU16(c.V1 + 20, (ushort)(c.V0 & 0xFFFF));
                    c.V1 = ps.ReadU32(c.S0);
                    c.V0 = ps.ReadU16(c.S1 + 6);
                    ps.WriteU16(c.V1 + 10, (ushort)(c.V0 & 0xFFFF));
                    c.V0 = ps.ReadU32(c.S0);
                    c.V1 = 0x10;
                    ps.WriteU16(c.V0 + 28, (ushort)(c.V1 & 0xFFFF));
                    c.V0 = ps.ReadU32(c.S0);
                    ps.WriteU16(c.V0 + 30, (ushort)(c.V1 & 0xFFFF));
                    c.V1 = ps.ReadU32(c.S0);
                    c.V0 = 128;
                    ps.WriteU8(c.V1 + 42, (byte)(c.V0 & 0xFF));
                    c.V1 = ps.ReadU16(c.S1 + 36);
                    c.V0 = 2;
                    ps.WriteU16(c.S0 + 50, (ushort)(c.V0 & 0xFFFF));
                    ps.WriteU16(c.S0 + 38, (ushort)(c.V1 & 0xFFFF));
                    c.RA = 0x801b3c3c;
                    // Word 8 = (result & 7) << 12 plus 0x8000, so 0x8000 to 0xF000, negated when
                    // offset 20 is zero; a result of 5 gives 0xD000.
                    Dispatcher.Call(c, m, 0x801b8714);
                    c.V0 = c.V0 & 7;
                    c.V0 <<= 12;
                    c.S0 = 0x8000;
                    c.V1 = ps.ReadU16(c.S1 + 20);
                    c.V0 = c.V0 + c.S0;
                    ps.WriteU32(c.S1 + 8, c.V0);
                    if (c.V1 == 0) {
                        c.V0 = 0u - c.V0;
                        ps.WriteU32(c.S1 + 8, c.V0);
                    }
                    c.RA = 0x801b3c68;
                    // Word 12 = (result & 7) << 12 minus 0x8000, so -0x8000 to -0x1000.
                    Dispatcher.Call(c, m, 0x801b8714);
                    c.V0 = c.V0 & 7;
                    c.V0 <<= 12;
                    c.V0 = c.V0 - c.S0;
                    ps.WriteU32(c.S1 + 12, c.V0);
                    update = true;
                }
            }
        } else {
            // On later calls only step 1 runs the update; step 0x100 and any other nonzero value
            // skip it.
            update = c.V1 == c.V0;
        }
        if (update) {
            c.RA = 0x801b3c80;
            MoveEntity_no2(c, m);
            c.V0 = ps.ReadU32(c.S1 + 12);
            c.S0 = ps.ReadU32(c.S1 + 124);
            // Word 12 gains 0x2000 after each MoveEntity_no2 call; starting at -0x8000 it reaches
            // 0 after four calls.
            c.V0 = c.V0 + 0x2000;
            ps.WriteU32(c.S1 + 12, c.V0);
            c.V1 = ps.ReadU32(c.S0);
            c.V0 = ps.ReadU16(c.S1 + 2);
            ps.WriteU16(c.V1 + 20, (ushort)(c.V0 & 0xFFFF));
            c.V1 = ps.ReadU32(c.S0);
            c.V0 = ps.ReadU16(c.S1 + 6);
            ps.WriteU16(c.V1 + 10, (ushort)(c.V0 & 0xFFFF));
            // The halfword at pointer +26 changes by 16 per call, up when offset 20 is nonzero and
            // down otherwise, wrapping in 16 bits.
            c.V0 = ps.ReadU16(c.S1 + 20);
            if (c.V0 != 0) {
                c.V1 = ps.ReadU32(c.S0);
                c.V0 = ps.ReadU16(c.V1 + 26);
                c.V0 = c.V0 + 16;
            } else {
                c.V1 = ps.ReadU32(c.S0);
                c.V0 = ps.ReadU16(c.V1 + 26);
                c.V0 = c.V0 - 16;
            }
            ps.WriteU16(c.V1 + 26, (ushort)(c.V0 & 0xFFFF));
            c.A0 = c.S0;
            c.RA = 0x801b3cf4;
            UnkPrimHelper_no2(c, m);
            // The pointer at 0x8003C7BC gets the sign-extended halfword at offset 2, the
            // sign-extended halfword at offset 6 plus 8, and an output buffer at SP+16 in this
            // frame; bit 0 of the buffer's first word ends the object.
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A1 = ps.ReadU16(c.S1 + 6);
            c.A0 = (uint)(short)ps.ReadU16(c.S1 + 2);
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 0x3844);
            c.A1 = c.A1 + 8;
            c.A1 <<= 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801b3d1c;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = ps.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1;
            if (c.V0 != 0) {
                // On that result, the pointer at 0x8003C7DC is called with 0x691, an object with
                // first argument 2 and parameter 0 is created if the 0x8007D858 range has a free
                // slot, and this object is destroyed.
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 0x3824);
                c.A0 = 0x691;
                c.RA = 0x801b3d44;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0x80080000;
                c.A0 -= 0x27a8;
                c.A1 = c.A0 + 0x1780;
                c.RA = 0x801b3d54;
                Dispatcher.Call(c, m, 0x801bc39c);
                c.S0 = c.V0;
                c.A0 = 2;
                if (c.S0 != 0) {
                    c.A1 = c.S0;
                    c.RA = 0x801b3d68;
                    CreateEntityFromCurrentEntity_no2(c, m);
                    ps.WriteU16(c.S0 + 48, (ushort)0);
                }
                destroy = true;
            }
        }
        if (destroy) {
            c.A0 = c.S1;
            c.RA = 0x801b3d74;
            DestroyEntity_no2(c, m);
        }
        c.RA = ps.ReadU32(c.SP + 64);
        c.S1 = ps.ReadU32(c.SP + 60);
        c.S0 = ps.ReadU32(c.SP + 56);
        c.SP += 72;
        return;
    }
}
