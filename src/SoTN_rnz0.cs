/*
 * Per-frame update routines for several entity types; each takes a CPU register context and
 * memory, with the entity's base address in A0 (moved to S0 or S1). Each routine branches on the
 * step halfword at entity+44. When it is zero, the routine calls InitializeEntity_rnz0 with a
 * per-type descriptor address, and most also seed entity fields from tables indexed by the
 * halfword parameter at entity+48. Nonzero steps run the routine's per-frame work. Two routines
 * request 52-byte records at 0x80080000+28652 from the routine pointed to by 0x80040000-14408,
 * treat a -1 index as failure, and then fill in the records' coordinates and flags. Every exit
 * path reaches one epilogue that restores the callee-saved registers and RA from the stack.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rnz0
{
    /// <summary>
    /// While the step at entity+44 is zero, initializes the entity from a 20-byte entry of the
    /// table at 0x80180000+2848 chosen by the parameter at entity+48, and animates it with that
    /// entry's pointer on every call. Example: parameter 3 gives 3*20 = 60, so the entry starts at
    /// 0x80180000+2908.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNZ0_EntityBackgroundBlock(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        // Reserves a 32-byte stack frame and saves S0, S1 and RA, which the calls below overwrite;
        // the epilogue restores them from the same slots.
        c.SP = c.SP - 32;
        ps.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 24, c.RA);
        ps.WriteU32(c.SP + 20, c.S1);
        c.V1 = ps.ReadU16(c.S0 + 48);
        c.A0 = ps.ReadU16(c.S0 + 44);
        // Multiplies the parameter by 20 through shifts: (p*4 + p)*4.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 2848;
        // S1 gets the entry address on both paths, so the animation call after the branch reads
        // the same entry whether or not initialization ran.
        if (c.A0 != 0)
        {
            c.S1 = c.V0 + c.V1;
        }
        else
        {
            c.S1 = c.V0 + c.V1;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 2520;
            c.RA = 0x801AAF9C;
            InitializeEntity_rnz0(c, m);
            // Halfwords at entry offsets 0, 2, 4 and 6 go to entity+84, +36, +90 and +22; bytes at
            // offsets 8 and 10 go to entity+25 and +24.
            c.V0 = ps.ReadU16(c.S1 + 0);
            ps.WriteU16(c.S0 + 84, unchecked((ushort)(c.V0)));
            c.V0 = ps.ReadU16(c.S1 + 2);
            ps.WriteU16(c.S0 + 36, unchecked((ushort)(c.V0)));
            c.V0 = ps.ReadU16(c.S1 + 4);
            ps.WriteU16(c.S0 + 90, unchecked((ushort)(c.V0)));
            c.V0 = ps.ReadU16(c.S1 + 6);
            ps.WriteU16(c.S0 + 22, unchecked((ushort)(c.V0)));
            c.V0 = ps.ReadU8(c.S1 + 8);
            ps.WriteU8(c.S0 + 25, unchecked((byte)(c.V0)));
            c.V0 = ps.ReadU8(c.S1 + 10);
            ps.WriteU8(c.S0 + 24, unchecked((byte)(c.V0)));
            // A zero word at entry offset 12 leaves entity+52 as InitializeEntity_rnz0 left it;
            // only a nonzero word replaces it.
            c.V0 = ps.ReadU32(c.S1 + 12);
            if (c.V0 != 0)
            {
                ps.WriteU32(c.S0 + 52, c.V0);
            }
            // Only parameter 1 gets 0x200 in the halfwords at entity+28 and +26; the value is
            // loaded on both paths but stored only here.
            c.V1 = ps.ReadU16(c.S0 + 48);
            c.V0 = 0x1;
            if (c.V1 != c.V0)
            {
                c.V0 = 0x200;
            }
            else
            {
                c.V0 = 0x200;
                ps.WriteU16(c.S0 + 28, unchecked((ushort)(c.V0)));
                ps.WriteU16(c.S0 + 26, unchecked((ushort)(c.V0)));
            }
        }
        // Runs on every call, including the initializing one: the word at entry offset 16 goes to
        // AnimateEntity_rnz0 with the entity as the second argument.
        c.A0 = ps.ReadU32(c.S1 + 16);
        c.A1 = c.S0;
        c.RA = 0x801AB01C;
        AnimateEntity_rnz0(c, m);
        c.RA = ps.ReadU32(c.SP + 24);
        c.S1 = ps.ReadU32(c.SP + 20);
        c.S0 = ps.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Sets the four words at 0x80070000+12480, +12484, +12488 and +12492 from a halfword table,
    /// chosen by the parameter at entity+48 and a bit of the result of the routine at 0x801B038C.
    /// Parameters 4, 5 and 6 get special gating. While the step is zero, the method instead
    /// initializes the entity and fills the bytes at entity+70 and +71.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RNZ0_EntityLockCamera(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP = c.SP - 32;
        ps.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 24, c.RA);
        ps.WriteU32(c.SP + 20, c.S1);
        // S1 holds the parameter for the whole method and is later reused as the halfword-table
        // index.
        c.S1 = ps.ReadU16(c.S0 + 48);
        c.V0 = ps.ReadU16(c.S0 + 44);
        if (c.V0 == 0)
        {
            // The byte at entity+109 is cleared on every call, on both the initialization and
            // per-frame paths.
            ps.WriteU8(c.S0 + 109, unchecked((byte)(0)));
        }
        else
        {
            ps.WriteU8(c.S0 + 109, unchecked((byte)(0)));
            // Parameters below 4 or above 6 go straight to the table update at L1. Parameters 4
            // and 5 skip it while the word at 0x80070000+12480 is nonzero. Parameter 6 goes to L0.
            c.V1 = c.S1 & 0xFFFF;
            c.V0 = (uint)((int)(c.V1) < 0x4 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = (uint)((int)(c.V1) < 0x6 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)(c.V1) < 0x6 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 0x6;
                }
                else
                {
                    c.V0 = 0x6;
                    if (c.V1 != c.V0) goto L1;
                    goto L0;
                }
                c.V0 = 0x80070000;
                c.V0 = ps.ReadU32(c.V0 + 12480);
                if (c.V0 != 0) goto L2;
                goto L1;
                // Parameter 6: if bit 0x10 of the halfword at 0x80090000+29840 is set, the first
                // word is cleared, the third is set to 0x500 and the step advances by one, ending
                // the call. Otherwise control falls through to the table update.
                L0:
                c.V0 = 0x80090000;
                c.V0 = ps.ReadU16(c.V0 + 29840);
                c.V0 = c.V0 & 0x10;
                if (c.V0 == 0)
                {
                    c.V0 = 0x500;
                }
                else
                {
                    c.V0 = 0x500;
                    c.At = 0x80070000;
                    ps.WriteU32(c.At + 12480, 0);
                    c.At = 0x80070000;
                    ps.WriteU32(c.At + 12488, c.V0);
                    c.V0 = ps.ReadU16(c.S0 + 44);
                    c.V0 = c.V0 + 0x1;
                    ps.WriteU16(c.S0 + 44, unchecked((ushort)(c.V0)));
                    goto L2;
                }
            }
            // The table update runs only while the halfword at entity+68 is nonzero.
            L1:
            c.V0 = ps.ReadU16(c.S0 + 68);
            if (c.V0 == 0) goto L2;
            c.RA = 0x801AB0F4;
            // The routine's result comes back in V0. The flag at entity+124 picks bit 1 shifted
            // left once, or bit 0 shifted left twice, so V1 is always 0 or 4.
            Dispatcher.Call(c, m, 0x801B038C);
            c.V1 = ps.ReadU16(c.S0 + 124);
            if (c.V1 != 0)
            {
                c.V0 = c.V0 & 0x2;
                c.V1 = c.V0 << 1;
            }
            else
            {
                c.V0 = c.V0 & 0x1;
                c.V1 = c.V0 << 2;
            }
            // Index = parameter*8 + (0 or 4), so each parameter owns eight halfwords in two groups
            // of four. Example: parameter 2 with the bit set gives 20, a byte offset of 40 from
            // 0x80180000+2952.
            c.V0 = c.S1 << 3;
            c.S1 = c.V1 + c.V0;
            c.V0 = c.S1 & 0xFFFF;
            c.V0 = c.V0 << 1;
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 2952;
            c.V0 = c.V0 + c.V1;
            // Copies four consecutive halfwords into the four words, zero-extended to 32 bits.
            c.V1 = ps.ReadU16(c.V0 + 0);
            c.V0 = c.V0 + 0x2;
            c.At = 0x80070000;
            ps.WriteU32(c.At + 12480, c.V1);
            c.V1 = ps.ReadU16(c.V0 + 0);
            c.V0 = c.V0 + 0x2;
            c.At = 0x80070000;
            ps.WriteU32(c.At + 12484, c.V1);
            c.V1 = ps.ReadU16(c.V0 + 0);
            c.At = 0x80070000;
            ps.WriteU32(c.At + 12488, c.V1);
            c.V0 = ps.ReadU16(c.V0 + 2);
            c.At = 0x80070000;
            ps.WriteU32(c.At + 12492, c.V0);
            goto L2;
        }
        // Step 0: after InitializeEntity_rnz0, the byte at 0x80180000+2944+parameter becomes the
        // flag at entity+124 that later picks which result bit is tested.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 2508;
        c.RA = 0x801AB184;
        InitializeEntity_rnz0(c, m);
        c.V1 = c.S1 & 0xFFFF;
        c.At = 0x80180000;
        c.At = c.At + c.V1;
        c.V0 = ps.ReadU8(c.At + 2944);
        // The flag also decides byte placement. When it is nonzero, entity+71 gets 0x10 and
        // entity+70 gets the byte at 0x80180000+2936+parameter; when it is zero, the two are
        // swapped.
        if (c.V0 == 0)
        {
            ps.WriteU16(c.S0 + 124, unchecked((ushort)(c.V0)));
        }
        else
        {
            ps.WriteU16(c.S0 + 124, unchecked((ushort)(c.V0)));
            c.At = 0x80180000;
            c.At = c.At + c.V1;
            c.V1 = ps.ReadU8(c.At + 2936);
            c.V0 = 0x10;
            ps.WriteU8(c.S0 + 71, unchecked((byte)(c.V0)));
            ps.WriteU8(c.S0 + 70, unchecked((byte)(c.V1)));
            goto L2;
        }
        c.V0 = 0x10;
        ps.WriteU8(c.S0 + 70, unchecked((byte)(c.V0)));
        c.At = 0x80180000;
        c.At = c.At + c.V1;
        c.V0 = ps.ReadU8(c.At + 2936);
        ps.WriteU8(c.S0 + 71, unchecked((byte)(c.V0)));
        L2: ;
        c.RA = ps.ReadU32(c.SP + 24);
        c.S1 = ps.ReadU32(c.SP + 20);
        c.S0 = ps.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Handles an object whose type is the top four bits of the parameter at entity+48. On step 0
    /// it fills fields from per-type tables and, for type 2, sets up a 52-byte record. Otherwise it
    /// animates on every call. Once the halfword at entity+68 is nonzero, it makes several calls,
    /// may create a child entity, and then calls ReplaceBreakableWithItemDrop_rnz0.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityBreakableNZ0_rnz0(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP = c.SP - 32;
        ps.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 28, c.RA);
        ps.WriteU32(c.SP + 24, c.S2);
        ps.WriteU32(c.SP + 16, c.S0);
        c.V0 = ps.ReadU16(c.S1 + 48);
        c.V1 = ps.ReadU16(c.S1 + 44);
        if (c.V1 == 0)
        {
            // Type = parameter >> 12, giving 0 to 15; the low twelve bits are unused here.
            // Example: 0x2005 gives type 2.
            c.S2 = c.V0 >> 12;
        }
        else
        {
            c.S2 = c.V0 >> 12;
            c.S0 = c.S2 & 0xFFFF;
            c.V0 = c.S0 << 2;
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            // The animation pointer comes from the word table at 0x80180000+3096, four bytes per
            // type.
            c.A0 = ps.ReadU32(c.At + 3096);
            c.A1 = c.S1;
            c.RA = 0x801AB238;
            AnimateEntity_rnz0(c, m);
            c.V0 = 0x2;
            if (c.S0 == c.V0)
            {
                // Type 2 recomputes its record address from the index at entity+100 as
                // 0x80080000+28652 + index*52, with the multiply done as ((i*3)*4 + i)*4.
                c.V1 = ps.ReadU32(c.S1 + 100);
                c.A0 = 0x80080000;
                c.A0 = c.A0 + 28652;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80040000;
                // Bit 1 of the word at 0x80040000-13928 selects 0x238 when set and 0x239 when
                // clear for the record's halfword at +14, so that halfword follows the bit on each
                // call.
                c.V1 = ps.ReadU32(c.V1 - 13928);
                c.V1 = c.V1 & 0x2;
                if (c.V1 == 0)
                {
                    c.A0 = c.V0 + c.A0;
                }
                else
                {
                    c.A0 = c.V0 + c.A0;
                    c.V0 = 0x238;
                    goto L0;
                }
                c.V0 = 0x239;
                L0: ;
                ps.WriteU16(c.A0 + 14, unchecked((ushort)(c.V0)));
            }
            // While the halfword at entity+68 stays zero, the call ends here after animating.
            c.V0 = ps.ReadU16(c.S1 + 68);
            if (c.V0 == 0)
            {
                c.S2 = c.S2 & 0xFFFF;
                goto L1;
            }
            c.S2 = c.S2 & 0xFFFF;
            // Type 0 clears the byte at entity+25 and the halfword at entity+30, which
            // initialization set to 4 and 0x800.
            if (c.S2 != 0)
            {
                c.V0 = 0x2;
            }
            else
            {
                c.V0 = 0x2;
                ps.WriteU8(c.S1 + 25, unchecked((byte)(0)));
                ps.WriteU16(c.S1 + 30, unchecked((ushort)(0)));
            }
            // Type 2 passes its record index to the routine pointed to by 0x80040000-14412, then
            // clears bit 23 of entity+52 (mask 0xFF7FFFFF), the bit initialization set.
            if (c.S2 == c.V0)
            {
                c.A0 = ps.ReadU32(c.S1 + 100);
                c.V0 = 0x80040000;
                c.V0 = ps.ReadU32(c.V0 - 14412);
                c.RA = 0x801AB2CC;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 0xFF7F0000;
                c.V0 = ps.ReadU32(c.S1 + 52);
                c.V1 = c.V1 | 0xFFFF;
                c.V0 = c.V0 & c.V1;
                ps.WriteU32(c.S1 + 52, c.V0);
            }
            // Every type then calls the routine pointed to by 0x80040000-14372 with 0x634. It next
            // calls the routine at 0x801B088C with 0x80080000-10152 and that address plus 0x1780,
            // and treats the result as an entity address or zero.
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 14372);
            c.A0 = 0x634;
            c.RA = 0x801AB2F4;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 0x1780;
            c.RA = 0x801AB304;
            Dispatcher.Call(c, m, 0x801B088C);
            c.S0 = c.V0;
            // Only on a nonzero result, CreateEntityFromCurrentEntity_rnz0 is called with 2 and
            // that address. The new entity's +48 is then set from the byte table at
            // 0x80180000+3136, indexed by type.
            if (c.S0 == 0)
            {
                c.A0 = 0x2;
            }
            else
            {
                c.A0 = 0x2;
                c.A1 = c.S0;
                c.RA = 0x801AB318;
                CreateEntityFromCurrentEntity_rnz0(c, m);
                c.At = 0x80180000;
                c.At = c.At + c.S2;
                c.V0 = ps.ReadU8(c.At + 3136);
                ps.WriteU16(c.S0 + 48, unchecked((ushort)(c.V0)));
            }
            // Runs for every type whether or not a child entity was made.
            c.A0 = c.S1;
            c.RA = 0x801AB334;
            ReplaceBreakableWithItemDrop_rnz0(c, m);
            goto L1;
        }
        // Step 0: entity+36 is set 20 below the halfword at 0x80090000+29704. Bytes at +24 and +71
        // and the halfword at +84 come from per-type tables at 0x80180000+3160, +3128 and +3144,
        // the last using two bytes per type.
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 2436;
        c.S0 = c.S2 & 0xFFFF;
        c.RA = 0x801AB34C;
        InitializeEntity_rnz0(c, m);
        c.V0 = 0x80090000;
        c.V0 = ps.ReadU16(c.V0 + 29704);
        c.V0 = c.V0 - 20;
        ps.WriteU16(c.S1 + 36, unchecked((ushort)(c.V0)));
        c.At = 0x80180000;
        c.At = c.At + c.S0;
        c.V0 = ps.ReadU8(c.At + 3160);
        ps.WriteU8(c.S1 + 24, unchecked((byte)(c.V0)));
        c.At = 0x80180000;
        c.At = c.At + c.S0;
        c.V0 = ps.ReadU8(c.At + 3128);
        ps.WriteU8(c.S1 + 71, unchecked((byte)(c.V0)));
        c.V0 = c.S0 << 1;
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.V0 = ps.ReadU16(c.At + 3144);
        // Type 0 also gets 4 in the byte at entity+25 and 0x800 in the halfword at entity+30.
        if (c.S0 != 0)
        {
            ps.WriteU16(c.S1 + 84, unchecked((ushort)(c.V0)));
        }
        else
        {
            ps.WriteU16(c.S1 + 84, unchecked((ushort)(c.V0)));
            c.V0 = 0x4;
            ps.WriteU8(c.S1 + 25, unchecked((byte)(c.V0)));
            c.V0 = 0x800;
            ps.WriteU16(c.S1 + 30, unchecked((ushort)(c.V0)));
        }
        // Type 2 asks the routine pointed to by 0x80040000-14408 for a record with arguments 4 and
        // 1. The low 16 bits of the result are sign-extended and stored at entity+100, even when
        // they equal -1.
        c.V0 = 0x2;
        if (c.S0 != c.V0)
        {
            c.A0 = 0x4;
        }
        else
        {
            c.A0 = 0x4;
            c.V0 = 0x4B;
            ps.WriteU16(c.S1 + 90, unchecked((ushort)(c.V0)));
            c.V0 = 0x236;
            ps.WriteU16(c.S1 + 22, unchecked((ushort)(c.V0)));
            c.V0 = 0x80040000;
            c.V0 = ps.ReadU32(c.V0 - 14408);
            c.A1 = 0x1;
            c.RA = 0x801AB3E0;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)(c.V0) >> 16);
            c.V1 = 0xFFFFFFFF;
            // On -1, the routine at 0x801B001C is called with the entity and nothing else is set
            // up.
            if (c.V0 != c.V1)
            {
                ps.WriteU32(c.S1 + 100, c.V0);
            }
            else
            {
                ps.WriteU32(c.S1 + 100, c.V0);
                c.A0 = c.S1;
                c.RA = 0x801AB3FC;
                Dispatcher.Call(c, m, 0x801B001C);
                goto L1;
            }
            // Record address = 0x80080000+28652 + index*52. Bit 23 of entity+52 is set here and
            // cleared again in the per-frame path for type 2.
            c.V1 = ps.ReadU32(c.S1 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.A0 = c.V0 + c.V1;
            c.V0 = ps.ReadU32(c.S1 + 52);
            c.V1 = 0x800000;
            c.V0 = c.V0 | c.V1;
            ps.WriteU32(c.S1 + 52, c.V0);
            // Fixed record fields: halfword +26 = 0x12 and halfword +14 = 0x238, which the
            // per-frame code later switches with 0x239, plus byte pairs at +12/+13, +24/+25,
            // +36/+37 and +48/+49.
            c.V0 = 0x12;
            ps.WriteU16(c.A0 + 26, unchecked((ushort)(c.V0)));
            c.V0 = 0x238;
            ps.WriteU16(c.A0 + 14, unchecked((ushort)(c.V0)));
            c.V0 = 0xC8;
            ps.WriteU8(c.A0 + 36, unchecked((byte)(c.V0)));
            ps.WriteU8(c.A0 + 12, unchecked((byte)(c.V0)));
            c.V0 = 0xF8;
            ps.WriteU8(c.A0 + 48, unchecked((byte)(c.V0)));
            ps.WriteU8(c.A0 + 24, unchecked((byte)(c.V0)));
            c.V0 = 0x80;
            ps.WriteU8(c.A0 + 25, unchecked((byte)(c.V0)));
            ps.WriteU8(c.A0 + 13, unchecked((byte)(c.V0)));
            c.V0 = 0xA0;
            ps.WriteU8(c.A0 + 49, unchecked((byte)(c.V0)));
            ps.WriteU8(c.A0 + 37, unchecked((byte)(c.V0)));
            // Corners come from the halfwords at entity+2 (x) and +6 (y): x+23 at +8 and +32, x-25
            // at +20 and +44, y+23 at +10 and +22, y-9 at +34 and +46, a 48 by 32 box. Example:
            // x=100, y=50 gives x values 123/75 and y values 73/41.
            c.V0 = ps.ReadU16(c.S1 + 2);
            c.V1 = c.V0 + 0x17;
            c.V0 = c.V0 - 25;
            ps.WriteU16(c.A0 + 32, unchecked((ushort)(c.V1)));
            ps.WriteU16(c.A0 + 8, unchecked((ushort)(c.V1)));
            ps.WriteU16(c.A0 + 44, unchecked((ushort)(c.V0)));
            ps.WriteU16(c.A0 + 20, unchecked((ushort)(c.V0)));
            c.V0 = ps.ReadU16(c.S1 + 6);
            c.V1 = c.V0 + 0x17;
            c.V0 = c.V0 - 9;
            ps.WriteU16(c.A0 + 22, unchecked((ushort)(c.V1)));
            ps.WriteU16(c.A0 + 10, unchecked((ushort)(c.V1)));
            ps.WriteU16(c.A0 + 46, unchecked((ushort)(c.V0)));
            ps.WriteU16(c.A0 + 34, unchecked((ushort)(c.V0)));
            // Halfword +38 copies entity+36 as set above, and +50 gets 0x73.
            c.V1 = ps.ReadU16(c.S1 + 36);
            c.V0 = 0x73;
            ps.WriteU16(c.A0 + 50, unchecked((ushort)(c.V0)));
            ps.WriteU16(c.A0 + 38, unchecked((ushort)(c.V1)));
        }
        L1: ;
        c.RA = ps.ReadU32(c.SP + 28);
        c.S2 = ps.ReadU32(c.SP + 24);
        c.S1 = ps.ReadU32(c.SP + 20);
        c.S0 = ps.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Changes a signed counter at entity+86 using bits 0x80 and 0x20 of the halfword at
    /// 0x80090000+29848, and passes it to FntPrint on each call. Step 0 initializes (counter 7,
    /// entity+36 = 0x70), step 2 does the per-call work, and other steps do nothing here.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityRedEyeBust_rnz0(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP = c.SP - 24;
        ps.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 20, c.RA);
        // Step 1 and any step above 2 go straight to the epilogue, step 0 falls to initialization,
        // and step 2 jumps to L0.
        c.V1 = ps.ReadU16(c.S0 + 44);
        c.V0 = 0x1;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)(c.V1) < 0x2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)(c.V1) < 0x2 ? 1 : 0);
            if (c.V0 != 0)
            {
                if (c.V1 != 0) goto L1;
            }
            else
            {
                c.V0 = 0x2;
                if (c.V1 != c.V0) goto L1;
                goto L0;
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 2676;
            c.RA = 0x801AB544;
            InitializeEntity_rnz0(c, m);
            c.V0 = 0x7;
            ps.WriteU16(c.S0 + 86, unchecked((ushort)(c.V0)));
            c.V0 = 0x70;
            ps.WriteU16(c.S0 + 36, unchecked((ushort)(c.V0)));
            goto L1;
            // The counter is read sign-extended, so values below zero print as negative; the
            // format string is at 0x801B0000-21524.
            L0:
            c.A1 = (uint)(short)ps.ReadU16(c.S0 + 86);
            c.A0 = 0x801B0000;
            c.A0 = c.A0 - 21524;
            c.RA = 0x801AB56C;
            SoTN_main.FntPrint(c, m);
            // Bit 0x80 adds one only when it changes from clear to set: entity+48 latches to 1
            // after the increment and is cleared only when the bit reads clear. While the latch is
            // set, the method returns before the 0x20 check.
            c.V0 = 0x80090000;
            c.V0 = ps.ReadU16(c.V0 + 29848);
            c.V0 = c.V0 & 0x80;
            if (c.V0 != 0)
            {
                c.V0 = ps.ReadU16(c.S0 + 48);
                if (c.V0 != 0) goto L1;
                c.V0 = ps.ReadU16(c.S0 + 86);
                c.V1 = ps.ReadU16(c.S0 + 48);
                c.V0 = c.V0 + 0x1;
                c.V1 = c.V1 | 0x1;
                ps.WriteU16(c.S0 + 86, unchecked((ushort)(c.V0)));
                ps.WriteU16(c.S0 + 48, unchecked((ushort)(c.V1)));
            }
            else
            {
                ps.WriteU16(c.S0 + 48, unchecked((ushort)(0)));
            }
            // Bit 0x20 subtracts one in the same way, latching through entity+46.
            c.V0 = 0x80090000;
            c.V0 = ps.ReadU16(c.V0 + 29848);
            c.V0 = c.V0 & 0x20;
            if (c.V0 != 0)
            {
                c.V0 = ps.ReadU16(c.S0 + 46);
                if (c.V0 == 0)
                {
                    c.V0 = ps.ReadU16(c.S0 + 86);
                    c.V1 = ps.ReadU16(c.S0 + 46);
                    c.V0 = c.V0 - 0x1;
                    c.V1 = c.V1 | 0x1;
                    ps.WriteU16(c.S0 + 86, unchecked((ushort)(c.V0)));
                    ps.WriteU16(c.S0 + 46, unchecked((ushort)(c.V1)));
                }
            }
            else
            {
                ps.WriteU16(c.S0 + 46, unchecked((ushort)(0)));
            }
        }
        L1: ;
        c.RA = ps.ReadU32(c.SP + 20);
        c.S0 = ps.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Positions a 3 by 5 grid of 128 by 64 rectangles across 15 chained 52-byte records, offset by
    /// the halfwords at entity+2 and +6 so the grid repeats every 128 and 64 units. Step 0 requests
    /// and styles the records and then positions them in the same call; step 1 only positions them.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityPurpleBrickScrollingBackground_rnz0(CpuContext c, IMemory m)
    {
        var ps = (PSMemory)m;
        c.SP = c.SP - 24;
        ps.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 20, c.RA);
        // Step 0 falls through to initialization, step 1 jumps to L0 with the row counter T3 at 0,
        // and any other step ends the call.
        c.V1 = ps.ReadU16(c.S0 + 44);
        if (c.V1 == 0)
        {
            c.V0 = 0x1;
        }
        else
        {
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.T3 = 0;
                goto L0;
            }
            c.T3 = 0;
            goto L1;
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 2484;
        c.RA = 0x801AB650;
        InitializeEntity_rnz0(c, m);
        c.A0 = 0x4;
        c.V0 = 0x80;
        // The offsets at entity+2 and +6 start at 0, and the halfword at entity+104 starts at
        // 0x80.
        ps.WriteU16(c.S0 + 2, unchecked((ushort)(0)));
        ps.WriteU16(c.S0 + 6, unchecked((ushort)(0)));
        ps.WriteU16(c.S0 + 104, unchecked((ushort)(c.V0)));
        // Requests 15 records (arguments 4 and 15). A sign-extended -1 calls the routine at
        // 0x801B001C with the entity and ends the call.
        c.V0 = 0x80040000;
        c.V0 = ps.ReadU32(c.V0 - 14408);
        c.A1 = 0xF;
        c.RA = 0x801AB678;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)(c.V0) >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.A1 != c.V0)
        {
            c.V0 = c.A1 << 1;
        }
        else
        {
            c.V0 = c.A1 << 1;
            c.A0 = c.S0;
            c.RA = 0x801AB694;
            Dispatcher.Call(c, m, 0x801B001C);
            goto L1;
        }
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        // First record address = 0x80080000+28652 + index*52. The index goes to entity+100, the
        // address to entity+124 for later calls, and bit 23 of entity+52 is set.
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 28652;
        c.A0 = c.V0 + c.V1;
        c.V0 = ps.ReadU32(c.S0 + 52);
        c.V1 = 0x800000;
        ps.WriteU32(c.S0 + 100, c.A1);
        ps.WriteU32(c.S0 + 124, c.A0);
        c.V0 = c.V0 | c.V1;
        // Styles each record in the chain, following the word at +0 until it reads zero: halfword
        // +26 = 0xF, +14 = 4, +38 = 0x20, +50 = 2, plus fixed byte pairs.
        if (c.A0 == 0)
        {
            ps.WriteU32(c.S0 + 52, c.V0);
        }
        else
        {
            ps.WriteU32(c.S0 + 52, c.V0);
            c.T1 = 0xF;
            c.T0 = 0x4;
            c.V0 = 0x80;
            c.A1 = 0xFF;
            c.V1 = 0xBF;
            c.A3 = 0x20;
            c.A2 = 0x2;
            do
            {
                Interrupts.Poll(c, m);
                ps.WriteU16(c.A0 + 26, unchecked((ushort)(c.T1)));
                ps.WriteU16(c.A0 + 14, unchecked((ushort)(c.T0)));
                ps.WriteU8(c.A0 + 36, unchecked((byte)(c.V0)));
                ps.WriteU8(c.A0 + 12, unchecked((byte)(c.V0)));
                ps.WriteU8(c.A0 + 48, unchecked((byte)(c.A1)));
                ps.WriteU8(c.A0 + 24, unchecked((byte)(c.A1)));
                ps.WriteU8(c.A0 + 25, unchecked((byte)(c.V0)));
                ps.WriteU8(c.A0 + 13, unchecked((byte)(c.V0)));
                ps.WriteU8(c.A0 + 49, unchecked((byte)(c.V1)));
                ps.WriteU8(c.A0 + 37, unchecked((byte)(c.V1)));
                ps.WriteU16(c.A0 + 38, unchecked((ushort)(c.A3)));
                ps.WriteU16(c.A0 + 50, unchecked((ushort)(c.A2)));
                c.A0 = ps.ReadU32(c.A0);
            } while (c.A0 != 0);
        }
        c.T3 = 0;
        L0:
        c.T2 = (uint)(short)ps.ReadU16(c.S0 + 2);
        c.V0 = (uint)(short)ps.ReadU16(c.S0 + 6);
        c.A0 = ps.ReadU32(c.S0 + 124);
        c.T2 = c.T2 & 0x7F;
        c.T2 = c.T2 - 0x80;
        c.V0 = c.V0 & 0x3F;
        c.V0 = c.V0 - 0x40;
        c.T1 = c.V0;
        // Five rows (T3 0..4) of three columns (A2 0..2) consume 15 records in chain order without
        // checking for a zero link, so the chain must hold at least 15 records.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A2 = 0;
            c.T0 = c.T1;
            c.A3 = c.T1 + 64;
            c.A1 = c.T2;
            do
            {
                Interrupts.Poll(c, m);
                // Each record gets left x at +8 and +32, right x = left+128 at +20 and +44, top y
                // at +10 and +22, bottom y = top+64 at +34 and +46, and 0 in +50.
                c.V1 = c.A1;
                c.V0 = c.A1 + 128;
                c.A1 = c.V0;
                c.A2 = c.A2 + 1;
                c.V0 = c.A1;
                ps.WriteU16(c.A0 + 44, unchecked((ushort)(c.V0)));
                ps.WriteU16(c.A0 + 20, unchecked((ushort)(c.V0)));
                c.V0 = (uint)((int)(c.A2) < 0x3 ? 1 : 0);
                ps.WriteU16(c.A0 + 32, unchecked((ushort)(c.V1)));
                ps.WriteU16(c.A0 + 8, unchecked((ushort)(c.V1)));
                ps.WriteU16(c.A0 + 22, unchecked((ushort)(c.T0)));
                ps.WriteU16(c.A0 + 10, unchecked((ushort)(c.T0)));
                ps.WriteU16(c.A0 + 46, unchecked((ushort)(c.A3)));
                ps.WriteU16(c.A0 + 34, unchecked((ushort)(c.A3)));
                ps.WriteU16(c.A0 + 50, unchecked((ushort)(0)));
                c.A0 = ps.ReadU32(c.A0);
            } while (c.V0 != 0);
            // After each row, the top moves down by 64 for the next row.
            c.T3 = c.T3 + 0x1;
            c.V0 = (uint)((int)(c.T3) < 0x5 ? 1 : 0);
            if (c.V0 == 0) break;
            c.T1 = c.T1 + 0x40;
        }
        c.T1 = c.T1 + 64;
        // Any records after the first 15 get 8 in halfword +50.
        if (c.A0 == 0)
        {
            c.V0 = 0x8;
        }
        else
        {
            c.V0 = 0x8;
            do
            {
                Interrupts.Poll(c, m);
                ps.WriteU16(c.A0 + 50, unchecked((ushort)(c.V0)));
                c.A0 = ps.ReadU32(c.A0);
            } while (c.A0 != 0);
        }
        L1: ;
        c.RA = ps.ReadU32(c.SP + 20);
        c.S0 = ps.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
}
