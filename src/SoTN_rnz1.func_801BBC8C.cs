/*
 * Two per-frame update routines for entity records, each taking the record's address in A0 and
 * keeping it in a saved register for its whole run. Each one reserves a stack frame, saves the
 * callee-saved registers and RA it changes, and restores them before returning. func_801BBC8C
 * places its entity once from a 12-byte table entry chosen by the u16 at +48, then each frame adds
 * a fixed downward step and a rotation step, and at intervals spawns a child or makes an indirect
 * call. func_801BBE58 is a step machine keyed on the u16 at +44 that spawns child entities, sets
 * the 32-bit value at +8 and can destroy itself. On every path that does not destroy the entity,
 * it ends by loading the fields at +16, +18, +70 and +71 from a record table indexed through +86.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
namespace Recompiled;
public static partial class SoTN_rnz1
{
    /// <summary>
    /// Per-frame update for one entity whose address is passed in A0 and kept in S0; S1 holds any
    /// spawned child.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801BBC8C(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // A 32-byte frame holds the saved S0, S1 and RA; the epilogue reads them back from the
        // same offsets.
        c.SP -= 32;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24, c.RA);
        a.WriteU32(c.SP + 20, c.S1);
        // A zero step at +44 means first run: the entity is initialised and placed once, and later
        // frames skip this block.
        c.V0 = a.ReadU16(c.S0 + 44);
        if (c.V0 == 0)
        {
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 3096;
            c.RA = 0x801BBCC0;
            RNZ1_InitializeEntity(c, m);
            // The table base plus 12 times the u16 at +48 gives a 12-byte entry; for example, a
            // value of 2 selects base+24. Its first word shifts +8, its second word shifts +12,
            // and its u16 at +8 is read again below.
            c.A1 = 0x80180000;
            c.A1 = c.A1 + 8324;
            c.V1 = a.ReadU16(c.S0 + 48);
            c.A0 = a.ReadU16(c.S0 + 48);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.A1 = c.V0 + c.A1;
            c.V0 = a.ReadU16(c.S0 + 48);
            // The value at +86 becomes the +48 value plus 18, and that value is also added to the
            // u16 at +36.
            c.V1 = a.ReadU16(c.S0 + 36);
            c.V0 = c.V0 + 18;
            a.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = a.ReadU32(c.S0 + 52);
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.S0 + 36, (ushort)c.V1);
            // Sets bit 30 of the flags at +52 and bit 2 of the byte at +25; the byte write is
            // repeated in both branches below, so it happens on either path.
            c.V1 = 0x40000000;
            c.V0 = c.V0 | c.V1;
            a.WriteU32(c.S0 + 52, c.V0);
            c.V0 = a.ReadU8(c.S0 + 25);
            c.V1 = a.ReadU16(c.S0 + 20);
            c.V0 = c.V0 | 4;
            // A zero at +20 adds the entry's first word to +8; any other value subtracts it.
            if (c.V1 == 0)
            {
                a.WriteU8(c.S0 + 25, (byte)(c.V0 & 0xFF));
            }
            else
            {
                a.WriteU8(c.S0 + 25, (byte)(c.V0 & 0xFF));
                c.V0 = a.ReadU32(c.S0 + 8);
                c.V1 = a.ReadU32(c.A1);
                c.V0 = c.V0 - c.V1;
                goto L0;
            }
            c.V0 = a.ReadU32(c.S0 + 8);
            c.V1 = a.ReadU32(c.A1);
            c.V0 = c.V0 + c.V1;
            L0:
            a.WriteU32(c.S0 + 8, c.V0);
            c.V0 = a.ReadU32(c.S0 + 12);
            c.V1 = a.ReadU32(c.A1 + 4);
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S0 + 12, c.V0);
        }
        // From here on the code runs every frame, including the first, after the block above.
        c.RA = 0x801BBD5C;
        func_801B066C(c, m);
        c.V0 = a.ReadU32(c.S0 + 12);
        c.V1 = a.ReadU16(c.S0 + 48);
        // Adds 4096 to the 32-bit value at +12 every frame.
        c.V0 = c.V0 + 4096;
        a.WriteU32(c.S0 + 12, c.V0);
        // Recomputes the same 12-byte entry offset to add the entry's u16 at +8 to the u16 at +30,
        // wrapping at 16 bits.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = a.ReadU16(c.S0 + 30);
        c.At = 0x80180000;
        c.At = c.At + c.V0;
        c.A0 = a.ReadU16(c.At + 8332);
        c.V0 = a.ReadU16(c.S0 + 48);
        c.V1 = c.V1 + c.A0;
        // Only entities whose +48 value is a multiple of 4 can spawn children.
        c.V0 = c.V0 & 3;
        if (c.V0 != 0)
        {
            a.WriteU16(c.S0 + 30, (ushort)(c.V1 & 0xFFFF));
        }
        else
        {
            a.WriteU16(c.S0 + 30, (ushort)(c.V1 & 0xFFFF));
            c.V1 = a.ReadU16(c.S0 + 48);
            // The global word at 0x80040000-13928 minus (+48 >> 2) must be a multiple of 8. For
            // example, with +48 = 4 a child is spawned on counts 1, 9, 17 and so on.
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 13928);
            c.V1 = c.V1 >> 2;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 & 7;
            if (c.V0 == 0)
            {
                c.A0 = 0x80080000;
                c.A0 = c.A0 - 10152;
                c.A1 = c.A0 + 6016;
                c.RA = 0x801BBDCC;
                RNZ1_AllocEntity(c, m);
                // A zero return from RNZ1_AllocEntity is treated as no free slot, and the spawn is
                // skipped.
                c.S1 = c.V0;
                if (c.S1 == 0)
                {
                    c.A0 = 2;
                }
                else
                {
                    c.A0 = 2;
                    c.A1 = c.S0;
                    c.A2 = c.S1;
                    c.RA = 0x801BBDE4;
                    RNZ1_CreateEntityFromEntity(c, m);
                    c.RA = 0x801BBDEC;
                    // The child's +48 gets the low bit of Random_rnz1's result, so it is 0 or 1.
                    Random_rnz1(c, m);
                    c.V0 = c.V0 & 1;
                    a.WriteU16(c.S1 + 48, (ushort)(c.V0 & 0xFFFF));
                    // The child's u16 at +36 is set to one more than the parent's.
                    c.V0 = a.ReadU16(c.S0 + 36);
                    c.V0 = c.V0 + 1;
                    a.WriteU16(c.S1 + 36, (ushort)(c.V0 & 0xFFFF));
                }
            }
        }
        // Only an entity with +48 = 0 makes this call, and only when the same global word is a
        // multiple of 8. The call goes through the function pointer stored at 0x80040000-14372,
        // with 1619 in A0.
        c.V0 = a.ReadU16(c.S0 + 48);
        if (c.V0 == 0)
        {
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 13928);
            c.V0 = c.V0 & 7;
            if (c.V0 == 0)
            {
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 14372);
                c.A0 = 1619;
                c.RA = 0x801BBE40;
                Dispatcher.Call(c, m, c.V0);
            }
        }
        c.RA = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 32;
    }

    /// <summary>
    /// Per-frame step machine for one entity held in S1. S5 is the low bit of +48 and selects
    /// between two variants, and S0 starts at 4 for use by both step 4 and step 6.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801BBE58(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // The 56-byte frame saves S0 through S5 and RA; step 8 jumps straight to the restore code
        // at L13.
        c.SP -= 56;
        a.WriteU32(c.SP + 28, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 48, c.RA);
        a.WriteU32(c.SP + 44, c.S5);
        a.WriteU32(c.SP + 40, c.S4);
        a.WriteU32(c.SP + 36, c.S3);
        a.WriteU32(c.SP + 32, c.S2);
        a.WriteU32(c.SP + 24, c.S0);
        c.V0 = a.ReadU32(c.S1 + 52);
        c.V0 = c.V0 & 256;
        if (c.V0 == 0)
        {
            c.S0 = 4;
        }
        else
        {
            c.S0 = 4;
            c.V0 = a.ReadU16(c.S1 + 44);
            c.V0 = (uint)((int)c.V0 < 8 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = 1885;
                c.RA = 0x801BBEAC;
                RNZ1_PlaySfxPositional(c, m);
                c.A0 = 8;
                c.RA = 0x801BBEB4;
                func_801B0EF8(c, m);
            }
        }
        // A1 points to one of two 20-byte tables of five words at base 8788, chosen by S5 (offset
        // 0 or 20). Steps 3 to 7 pass words 0 to 4 of that table to RNZ1_AnimateEntity.
        c.V0 = a.ReadU16(c.S1 + 48);
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 8788;
        c.S5 = c.V0 & 1;
        c.V0 = c.S5 << 2;
        c.V0 = c.V0 + c.S5;
        c.V0 = c.V0 << 2;
        c.A1 = c.V0 + c.V1;
        // The comparison chain sends steps 0, 1, 2, 3, 4, 5, 6, 7, 8 and 255 to their own code.
        // Any other value goes straight to L12. Because the step is read as an unsigned u16, the
        // "less than 2 but not 1" test can only match 0.
        c.V1 = a.ReadU16(c.S1 + 44);
        if (c.V1 == c.S0)
        {
            c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 5 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                    goto L1;
                }
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto L12;
                    }
                    goto L0;
                }
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3;
                    goto L2;
                }
                c.V0 = 3;
                if (c.V1 != c.V0)
                {
                    goto L12;
                }
                goto L3;
            }
            c.V0 = 7;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 8 ? 1 : 0);
                goto L9;
            }
            c.V0 = (uint)((int)c.V1 < 8 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 5;
            }
            else
            {
                c.V0 = 5;
                if (c.V1 == c.V0)
                {
                    c.V0 = 6;
                    goto L5;
                }
                c.V0 = 6;
                if (c.V1 != c.V0)
                {
                    goto L12;
                }
                goto L7;
            }
            c.V0 = 8;
            if (c.V1 == c.V0)
            {
                c.V0 = 255;
                goto L10;
            }
            c.V0 = 255;
            if (c.V1 != c.V0)
            {
                goto L12;
            }
            goto L11;
            // Step 0: initialises from one of two data addresses depending on whether +48 is zero,
            // and sets +86 to 1 or 41 to match.
            L0:
            c.V0 = a.ReadU16(c.S1 + 48);
            if (c.V0 == 0)
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 3132;
                c.RA = 0x801BBF90;
                RNZ1_InitializeEntity(c, m);
                c.V0 = 1;
            }
            else
            {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 3180;
                c.RA = 0x801BBFA8;
                RNZ1_InitializeEntity(c, m);
                c.V0 = 41;
            }
            a.WriteU16(c.S1 + 86, (ushort)(c.V0 & 0xFFFF));
            // The helper gets type 71 and the address S1+188. The write at +236 (188+48) copies
            // this entity's +48 into that record's +48.
            c.A0 = 71;
            c.A1 = c.S1 + 188;
            c.RA = 0x801BBFBC;
            RNZ1_CreateEntityFromCurrentEntity(c, m);
            c.V0 = a.ReadU16(c.S1 + 48);
            if (c.S5 != 0)
            {
                a.WriteU16(c.S1 + 236, (ushort)(c.V0 & 0xFFFF));
                goto L12;
            }
            a.WriteU16(c.S1 + 236, (ushort)(c.V0 & 0xFFFF));
            // Only the variant with S5 = 0 allocates a further child of type 68. That child stores
            // this entity's address at +136, and its +36 is set to this entity's +36 plus 1.
            c.A0 = 0x80080000;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801BBFD8;
            RNZ1_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 68;
                goto L12;
            }
            c.A0 = 68;
            c.A1 = c.S0;
            c.RA = 0x801BBFEC;
            RNZ1_CreateEntityFromCurrentEntity(c, m);
            a.WriteU32(c.S0 + 136, c.S1);
            c.V0 = a.ReadU16(c.S1 + 36);
            c.V0 = c.V0 + 1;
            a.WriteU16(c.S0 + 36, (ushort)(c.V0 & 0xFFFF));
            goto L12;
            // Step 1: calls 0x801B06C8 indirectly with a data address in A0, and passes 2 to
            // func_801B0EF8 only when bit 0 of the result is set.
            L1:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 8480;
            c.RA = 0x801BC014;
            Dispatcher.Call(c, m, 0x801B06C8);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                goto L12;
            }
            c.A0 = 2;
            c.RA = 0x801BC028;
            func_801B0EF8(c, m);
            goto L12;
            // Step 2: waits until RNZ1_GetDistanceToPlayerX returns a signed value below 128. It
            // then sets +20 to the inverted low bit of RNZ1_GetSideToPlayer and passes 3 to
            // func_801B0EF8.
            L2:
            c.RA = 0x801BC038;
            RNZ1_GetDistanceToPlayerX(c, m);
            c.V0 = (uint)((int)c.V0 < 128 ? 1 : 0);
            if (c.V0 == 0)
            {
                goto L12;
            }
            c.RA = 0x801BC04C;
            RNZ1_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            a.WriteU16(c.S1 + 20, (ushort)(c.V0 & 0xFFFF));
            c.A0 = 3;
            c.RA = 0x801BC060;
            func_801B0EF8(c, m);
            goto L12;
            L3:
            c.V0 = a.ReadU16(c.S1 + 46);
            if (c.V0 == 0)
            {
                c.A0 = a.ReadU16(c.S1 + 46);
                c.V1 = a.ReadU8(c.S1 + 133);
                c.V0 = a.ReadU8(c.S1 + 133);
                c.A0 = c.A0 + 1;
                c.V1 = c.V1 << 2;
                c.V0 = c.V0 + 1;
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.V1 = a.ReadU16(c.At + 9128);
                c.V0 = c.V0 & 7;
                a.WriteU8(c.S1 + 133, (byte)(c.V0 & 0xFF));
                a.WriteU16(c.S1 + 46, (ushort)(c.A0 & 0xFFFF));
                a.WriteU16(c.S1 + 130, (ushort)(c.V1 & 0xFFFF));
            }
            c.A0 = a.ReadU32(c.A1);
            c.A1 = c.S1;
            c.RA = 0x801BC0B8;
            RNZ1_AnimateEntity(c, m);
            // If +20 no longer equals the inverted side bit, the step ends by passing 4 to
            // func_801B0EF8.
            c.S0 = a.ReadU16(c.S1 + 20);
            c.RA = 0x801BC0C4;
            RNZ1_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            if (c.S0 != c.V0)
            {
                c.A0 = 4;
                c.RA = 0x801BC0DC;
                func_801B0EF8(c, m);
                goto L12;
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 8496;
            c.RA = 0x801BC0F4;
            RNZ1_UnkCollisionFunc2(c, m);
            // The value at +8 is set to -0x6000 when +20 equals the byte at +132 and to +0x6000
            // otherwise. Setting bit 8 of +48 overrides it to 0.
            c.V1 = a.ReadU16(c.S1 + 20);
            c.V0 = a.ReadU8(c.S1 + 132);
            if (c.V1 != c.V0)
            {
                c.V0 = 0x6000;
            }
            else
            {
                c.V0 = 0x6000;
                c.V0 = 0xFFFFA000;
            }
            a.WriteU32(c.S1 + 8, c.V0);
            c.V0 = a.ReadU16(c.S1 + 48);
            c.V0 = c.V0 & 256;
            if (c.V0 != 0)
            {
                a.WriteU32(c.S1 + 8, 0);
            }
            // The countdown is read sign-extended and decremented whenever it is nonzero, so
            // negative values keep counting down.
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 130);
            if (c.V0 == 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                a.WriteU16(c.S1 + 130, (ushort)(c.V0 & 0xFFFF));
            }
            // A distance below 64 sets +132 to 1, which flips the sign chosen above on the next
            // frame, and skips the attack check.
            c.RA = 0x801BC148;
            RNZ1_GetDistanceToPlayerX(c, m);
            c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                a.WriteU8(c.S1 + 132, (byte)(c.V0 & 0xFF));
                goto L4;
            }
            // A second distance query is made. At 113 or more, +132 is cleared. Between 64 and
            // 112, with the countdown at 0, it chooses 5 when the distance is below 80 and 6
            // otherwise; the S5 = 0 variant also plays sound 1884.
            c.RA = 0x801BC164;
            RNZ1_GetDistanceToPlayerX(c, m);
            c.V0 = (uint)((int)c.V0 < 113 ? 1 : 0);
            if (c.V0 == 0)
            {
                a.WriteU8(c.S1 + 132, 0);
            }
            else
            {
                c.V0 = (uint)(short)a.ReadU16(c.S1 + 130);
                if (c.V0 == 0)
                {
                    if (c.S5 == 0)
                    {
                        c.A0 = 1884;
                        c.RA = 0x801BC198;
                        RNZ1_PlaySfxPositional(c, m);
                    }
                    c.RA = 0x801BC1A0;
                    RNZ1_GetDistanceToPlayerX(c, m);
                    c.V0 = (uint)((int)c.V0 < 80 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.A0 = 6;
                    }
                    else
                    {
                        c.A0 = 6;
                        c.A0 = 5;
                    }
                    c.RA = 0x801BC1B8;
                    func_801B0EF8(c, m);
                }
            }
            L4:
            c.V0 = a.ReadU8(c.S1 + 72);
            c.V0 = c.V0 & 3;
            if (c.V0 == 0)
            {
                goto L12;
            }
            c.A0 = 7;
            c.RA = 0x801BC1D4;
            func_801B0EF8(c, m);
            goto L12;
        }
        // Step 4: waits until RNZ1_AnimateEntity returns zero, then sets +86 to 1, flips bit 0 of
        // +20 and passes 3 to func_801B0EF8.
        c.A0 = a.ReadU32(c.A1 + 4);
        c.A1 = c.S1;
        c.RA = 0x801BC1E8;
        RNZ1_AnimateEntity(c, m);
        if (c.V0 != 0)
        {
            c.A0 = 3;
            goto L12;
        }
        c.A0 = 3;
        c.V0 = a.ReadU16(c.S1 + 20);
        c.V1 = 1;
        a.WriteU16(c.S1 + 86, (ushort)(c.V1 & 0xFFFF));
        c.V0 = c.V0 ^ 1;
        a.WriteU16(c.S1 + 20, (ushort)(c.V0 & 0xFFFF));
        c.RA = 0x801BC208;
        func_801B0EF8(c, m);
        goto L12;
        // Step 5: passes 3 to func_801B0EF8 once the animation returns zero. A child is spawned
        // only on the frame when the 32-bit value at +80 equals 3.
        L5:
        c.A0 = a.ReadU32(c.A1 + 8);
        c.A1 = c.S1;
        c.RA = 0x801BC21C;
        RNZ1_AnimateEntity(c, m);
        if (c.V0 == 0)
        {
            c.A0 = 3;
            c.RA = 0x801BC22C;
            func_801B0EF8(c, m);
        }
        c.V1 = a.ReadU32(c.S1 + 80);
        c.V0 = 3;
        if (c.V1 != c.V0)
        {
            goto L12;
        }
        // This allocation uses a start address 0x80080000-22184 that differs from the other
        // allocations here, with the same 6016-byte span.
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 22184;
        c.A1 = c.A0 + 6016;
        c.RA = 0x801BC24C;
        RNZ1_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0)
        {
            goto L12;
        }
        // The S5 = 1 variant creates type 69 with sound 1882; the S5 = 0 variant creates type 66
        // with sound 1883. Both then go on to share the placement code.
        if (c.S5 == 0)
        {
            c.A0 = 69;
        }
        else
        {
            c.A0 = 69;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801BC26C;
            RNZ1_CreateEntityFromEntity(c, m);
            c.A0 = 1882;
            goto L6;
        }
        c.A0 = 66;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x801BC284;
        RNZ1_CreateEntityFromEntity(c, m);
        c.A0 = 1883;
        L6:
        c.RA = 0x801BC290;
        RNZ1_PlaySfxPositional(c, m);
        // The child is moved 8 units along x toward the side given by +20 (minus when +20 is
        // nonzero) and 40 units up. It takes this entity's +20 and gets +48 = 0.
        c.V0 = a.ReadU16(c.S1 + 20);
        if (c.V0 != 0)
        {
            c.V0 = a.ReadU16(c.S0 + 2);
            c.V0 = c.V0 - 8;
        }
        else
        {
            c.V0 = a.ReadU16(c.S0 + 2);
            c.V0 = c.V0 + 8;
        }
        a.WriteU16(c.S0 + 2, (ushort)(c.V0 & 0xFFFF));
        c.V0 = a.ReadU16(c.S0 + 6);
        c.V0 = c.V0 - 40;
        a.WriteU16(c.S0 + 6, (ushort)(c.V0 & 0xFFFF));
        c.V0 = a.ReadU16(c.S1 + 20);
        a.WriteU16(c.S0 + 48, 0);
        a.WriteU16(c.S0 + 20, (ushort)(c.V0 & 0xFFFF));
        goto L12;
        // Step 6 repeats step 5 using the fourth table word. It spawns when +80 equals S0, which
        // is still 4, and it sets the child's +48 to 1.
        L7:
        c.A0 = a.ReadU32(c.A1 + 12);
        c.A1 = c.S1;
        c.RA = 0x801BC2E8;
        RNZ1_AnimateEntity(c, m);
        if (c.V0 == 0)
        {
            c.A0 = 3;
            c.RA = 0x801BC2F8;
            func_801B0EF8(c, m);
        }
        c.V0 = a.ReadU32(c.S1 + 80);
        if (c.V0 != c.S0)
        {
            goto L12;
        }
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 22184;
        c.A1 = c.A0 + 6016;
        c.RA = 0x801BC318;
        RNZ1_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0)
        {
            goto L12;
        }
        if (c.S5 == 0)
        {
            c.A0 = 69;
        }
        else
        {
            c.A0 = 69;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801BC338;
            RNZ1_CreateEntityFromEntity(c, m);
            c.A0 = 1882;
            goto L8;
        }
        c.A0 = 66;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 0x801BC350;
        RNZ1_CreateEntityFromEntity(c, m);
        c.A0 = 1883;
        L8:
        c.RA = 0x801BC35C;
        RNZ1_PlaySfxPositional(c, m);
        c.V0 = a.ReadU16(c.S1 + 20);
        if (c.V0 != 0)
        {
            c.V0 = a.ReadU16(c.S0 + 2);
            c.V0 = c.V0 - 8;
        }
        else
        {
            c.V0 = a.ReadU16(c.S0 + 2);
            c.V0 = c.V0 + 8;
        }
        a.WriteU16(c.S0 + 2, (ushort)(c.V0 & 0xFFFF));
        c.V0 = a.ReadU16(c.S0 + 6);
        c.V0 = c.V0 - 40;
        a.WriteU16(c.S0 + 6, (ushort)(c.V0 & 0xFFFF));
        c.V1 = a.ReadU16(c.S1 + 20);
        c.V0 = 1;
        a.WriteU16(c.S0 + 48, (ushort)(c.V0 & 0xFFFF));
        a.WriteU16(c.S0 + 20, (ushort)(c.V1 & 0xFFFF));
        goto L12;
        // Step 7: after the same end-of-animation check, +8 is set to +0x3000 when +20 is 0 and to
        // -0x3000 otherwise.
        L9:
        c.A0 = a.ReadU32(c.A1 + 16);
        c.A1 = c.S1;
        c.RA = 0x801BC3B8;
        RNZ1_AnimateEntity(c, m);
        if (c.V0 == 0)
        {
            c.A0 = 3;
            c.RA = 0x801BC3C8;
            func_801B0EF8(c, m);
        }
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 8496;
        c.RA = 0x801BC3D8;
        RNZ1_UnkCollisionFunc2(c, m);
        c.V0 = a.ReadU16(c.S1 + 20);
        if (c.V0 == 0)
        {
            c.V0 = 0xFFFFD000;
        }
        else
        {
            c.V0 = 0xFFFFD000;
            a.WriteU32(c.S1 + 8, c.V0);
            goto L12;
        }
        c.V0 = 0x3000;
        a.WriteU32(c.S1 + 8, c.V0);
        goto L12;
        // Step 8: creates 11 children of type 67, with S2 running from 0 to 10. S3 walks a
        // 16-byte-stride offset table starting at 9172.
        L10:
        c.S3 = 0x80180000;
        c.S3 = c.S3 + 9172;
        c.S2 = 0;
        c.S4 = 0x80080000;
        c.S4 = c.S4 - 10152;
        while (true)
        {
            // Interrupts.Poll runs once per iteration of this bounded loop.
            Interrupts.Poll(c, m);
            c.A0 = c.S4;
            c.A1 = c.S4 + 6016;
            c.RA = 0x801BC41C;
            RNZ1_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 67;
            }
            else
            {
                c.A0 = 67;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801BC434;
                RNZ1_CreateEntityFromEntity(c, m);
                // Each child's +48 is its index, with bit 8 added in the S5 variant.
                if (c.S5 == 0)
                {
                    a.WriteU16(c.S0 + 48, (ushort)(c.S2 & 0xFFFF));
                }
                else
                {
                    a.WriteU16(c.S0 + 48, (ushort)(c.S2 & 0xFFFF));
                    c.V0 = c.S2 | 256;
                    a.WriteU16(c.S0 + 48, (ushort)(c.V0 & 0xFFFF));
                }
                c.V0 = a.ReadU16(c.S1 + 20);
                a.WriteU16(c.S0 + 20, (ushort)(c.V0 & 0xFFFF));
                // The child's x is shifted by the table's first u16, subtracted when +20 is
                // nonzero, and its y is shifted by the second u16.
                c.V0 = a.ReadU16(c.S1 + 20);
                if (c.V0 != 0)
                {
                    c.V0 = a.ReadU16(c.S0 + 2);
                    c.V1 = a.ReadU16(c.S3);
                    c.V0 = c.V0 - c.V1;
                }
                else
                {
                    c.V0 = a.ReadU16(c.S0 + 2);
                    c.V1 = a.ReadU16(c.S3);
                    c.V0 = c.V0 + c.V1;
                }
                a.WriteU16(c.S0 + 2, (ushort)(c.V0 & 0xFFFF));
                c.V0 = a.ReadU16(c.S0 + 6);
                c.V1 = a.ReadU16(c.S3 + 2);
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.S0 + 6, (ushort)(c.V0 & 0xFFFF));
            }
            // The index advances even when an allocation fails, so a failed slot leaves a gap in
            // the set instead of moving it.
            c.S2 = c.S2 + 1;
            c.V0 = (uint)((int)c.S2 < 11 ? 1 : 0);
            if (c.V0 == 0)
            {
                break;
            }
            c.S3 = c.S3 + 16;
        }
        c.S3 = c.S3 + 16;
        c.A0 = 0x80080000;
        c.A0 = c.A0 - 10152;
        c.A1 = c.A0 + 6016;
        c.RA = 0x801BC4B8;
        RNZ1_AllocEntity(c, m);
        c.S0 = c.V0;
        // One final child of type 2 gets +48 = 3 and its +36 set to this entity's +36 plus 4.
        if (c.S0 == 0)
        {
            c.A0 = 2;
        }
        else
        {
            c.A0 = 2;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 0x801BC4D0;
            RNZ1_CreateEntityFromEntity(c, m);
            c.V0 = 3;
            a.WriteU16(c.S0 + 48, (ushort)(c.V0 & 0xFFFF));
            c.V0 = a.ReadU16(c.S1 + 36);
            c.V0 = c.V0 + 4;
            a.WriteU16(c.S0 + 36, (ushort)(c.V0 & 0xFFFF));
        }
        // After playing sound 1627 the entity destroys itself and jumps to L13. This skips the
        // field update at L12, so nothing is written to the destroyed record.
        c.A0 = 1627;
        c.RA = 0x801BC4F0;
        RNZ1_PlaySfxPositional(c, m);
        c.A0 = c.S1;
        c.RA = 0x801BC4F8;
        DestroyEntity_rnz1(c, m);
        goto L13;
        // Step 255 prints the signed value at +86 using the string at 0x801A0000+25232. It then
        // adjusts +86 from bits of the u16 at 0x80090000+29848.
        L11:
        c.A1 = (uint)(short)a.ReadU16(c.S1 + 86);
        c.A0 = 0x801A0000;
        c.A0 = c.A0 + 25232;
        c.RA = 0x801BC514;
        SoTN_main.FntPrint(c, m);
        // Bit 128 adds 1 to +86 once per press, with +48 bit 0 as the latch; the latch is cleared
        // when the bit is clear. While the latch is set, the jump skips the bit 32 handling for
        // that frame.
        c.V0 = 0x80090000;
        c.V0 = a.ReadU16(c.V0 + 29848);
        c.V0 = c.V0 & 128;
        if (c.V0 != 0)
        {
            c.V0 = a.ReadU16(c.S1 + 48);
            if (c.V0 != 0)
            {
                goto L12;
            }
            c.V0 = a.ReadU16(c.S1 + 86);
            c.V1 = a.ReadU16(c.S1 + 48);
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 | 1;
            a.WriteU16(c.S1 + 86, (ushort)(c.V0 & 0xFFFF));
            a.WriteU16(c.S1 + 48, (ushort)(c.V1 & 0xFFFF));
        }
        else
        {
            a.WriteU16(c.S1 + 48, 0);
        }
        // Bit 32 likewise subtracts 1 from +86 once per press, using +46 as its latch.
        c.V0 = 0x80090000;
        c.V0 = a.ReadU16(c.V0 + 29848);
        c.V0 = c.V0 & 32;
        if (c.V0 != 0)
        {
            c.V0 = a.ReadU16(c.S1 + 46);
            if (c.V0 == 0)
            {
                c.V0 = a.ReadU16(c.S1 + 86);
                c.V1 = a.ReadU16(c.S1 + 46);
                c.V0 = c.V0 - 1;
                c.V1 = c.V1 | 1;
                a.WriteU16(c.S1 + 86, (ushort)(c.V0 & 0xFFFF));
                a.WriteU16(c.S1 + 46, (ushort)(c.V1 & 0xFFFF));
            }
        }
        else
        {
            a.WriteU16(c.S1 + 46, 0);
        }
        // Every step except 8 ends here. S5 chooses the byte table at 8844 or at 8884, indexed by
        // the signed +86. That byte times 4 selects a 4-byte record at 8828; for example, a byte
        // of 3 selects 8828+12.
        L12:
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 8828;
        if (c.S5 != 0)
        {
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 86);
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU8(c.At + 8844);
            c.V0 = c.V0 << 2;
        }
        else
        {
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 86);
            c.At = 0x80180000;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU8(c.At + 8884);
            c.V0 = c.V0 << 2;
        }
        c.V1 = c.V1 + c.V0;
        c.V0 = a.ReadU8(c.V1);
        c.V1 = c.V1 + 1;
        // The first two record bytes are sign-extended before being stored in +16 and +18, so 0xF8
        // is stored as -8 (0xFFF8).
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        a.WriteU16(c.S1 + 16, (ushort)(c.V0 & 0xFFFF));
        c.V0 = a.ReadU8(c.V1);
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        a.WriteU16(c.S1 + 18, (ushort)(c.V0 & 0xFFFF));
        // The last two record bytes are copied unchanged into the bytes at +70 and +71.
        c.V0 = a.ReadU8(c.V1);
        a.WriteU8(c.S1 + 70, (byte)(c.V0 & 0xFF));
        c.V0 = a.ReadU8(c.V1 + 1);
        a.WriteU8(c.S1 + 71, (byte)(c.V0 & 0xFF));
        // The saved registers are restored from the offsets used in the prologue; the early exit
        // from step 8 also arrives here.
        L13:
        c.RA = a.ReadU32(c.SP + 48);
        c.S5 = a.ReadU32(c.SP + 44);
        c.S4 = a.ReadU32(c.SP + 40);
        c.S3 = a.ReadU32(c.SP + 36);
        c.S2 = a.ReadU32(c.SP + 32);
        c.S1 = a.ReadU32(c.SP + 28);
        c.S0 = a.ReadU32(c.SP + 24);
        c.SP += 56;
    }
}
