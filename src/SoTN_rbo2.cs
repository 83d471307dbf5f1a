/*
 * These routines run on a shared CpuContext whose fields carry arguments (A0–A3), results (V0),
 * saved values (S0–S2), a return marker (RA) and a stack pointer (SP), with every load and store
 * going through the PSMemory cast of m. The object-handling routines take an object address in A0
 * and branch on its 16-bit word at +44: zero runs a setup path that calls RBO2_InitializeEntity
 * with a table address and copies per-variant values chosen by the word at +48, while nonzero runs
 * the recurring path. Calls into other routines go either directly by name or through
 * Dispatcher.Call with a target address. Two small helpers step a value toward a target by a fixed
 * amount and report the result in V0 or through memory.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo2
{
    /// <summary>
    /// Loads two sign-extended bytes into T8, the second replacing the first, then hands control to
    /// Dispatcher.Call with target 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80180A30(CpuContext c, IMemory m)
    {
        var g0 = (PSMemory)m;
        c.T8 = (uint)(sbyte)g0.ReadU8(2580u);
        c.T8 = (uint)(sbyte)g0.ReadU8(2596u);
        Dispatcher.Call(c, m, 0);
    }

    /// <summary>
    /// Forwards to whatever target address the caller placed in At; the four forwarding routines
    /// below have identical bodies.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801992EC(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, c.At);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80199318(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, c.At);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80199374(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, c.At);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801993A0(CpuContext c, IMemory m)
    {
        Dispatcher.Call(c, m, c.At);
    }

    /// <summary>
    /// Uses the word at +48 of the object in A0 as an index into 20-byte records starting at a
    /// fixed base plus 1296. On setup (word at +44 zero) it copies record fields into the object,
    /// then both paths pass the record's word at +16 and the object to RBO2_AnimateEntity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019B000(CpuContext c, IMemory m)
    {
        var g0 = (PSMemory)m;
        c.SP -= 32u;
        g0.WriteU32(unchecked((uint)((int)c.SP + 20)), c.S1);
        c.S1 = c.A0;
        g0.WriteU32(unchecked((uint)((int)c.SP + 24)), c.RA);
        g0.WriteU32(unchecked((uint)((int)c.SP + 16)), c.S0);
        c.V1 = g0.ReadU16(unchecked((uint)((int)c.S1 + 48)));
        c.A0 = g0.ReadU16(unchecked((uint)((int)c.S1 + 44)));
        // V0 = index * 20, built as ((index << 2) + index) << 2; index 3 gives 60, so the record
        // sits at base + 1296 + 60.
        c.V0 = unchecked((uint)((int)c.V1 << 2));
        c.V0 = unchecked(c.V0 + c.V1);
        c.V0 = unchecked((uint)((int)c.V0 << 2));
        c.V1 = 2149056512u;
        c.V1 = unchecked((uint)((int)c.V1 + 1296));
        if (c.A0 != 0u) {
            // S0 is set on both sides of the branch because the shared tail after block_5 reads
            // the record through it.
            c.S0 = unchecked((uint)((int)c.V0 + (int)c.V1));
            goto block_5;
        }
        c.S0 = unchecked((uint)((int)c.V0 + (int)c.V1));
        c.A0 = 2149056512u;
        c.A0 = unchecked((uint)((int)c.A0 + 1148));
        c.RA = 2149167176u;
        // S0 and S1 carry the record and the object across this call, which is why they were saved
        // in the frame first.
        RBO2_InitializeEntity(c, m);
        c.V0 = g0.ReadU16(unchecked((uint)((int)c.S0 + 0)));
        g0.WriteU16(unchecked((uint)((int)c.S1 + 84)), (ushort)c.V0);
        c.V0 = g0.ReadU16(unchecked((uint)((int)c.S0 + 2)));
        g0.WriteU16(unchecked((uint)((int)c.S1 + 36)), (ushort)c.V0);
        c.V0 = g0.ReadU16(unchecked((uint)((int)c.S0 + 4)));
        g0.WriteU16(unchecked((uint)((int)c.S1 + 90)), (ushort)c.V0);
        c.V0 = g0.ReadU16(unchecked((uint)((int)c.S0 + 6)));
        g0.WriteU16(unchecked((uint)((int)c.S1 + 22)), (ushort)c.V0);
        c.V0 = g0.ReadU8(unchecked((uint)((int)c.S0 + 8)));
        g0.WriteU8(unchecked((uint)((int)c.S1 + 25)), (byte)c.V0);
        c.V0 = g0.ReadU8(unchecked((uint)((int)c.S0 + 10)));
        g0.WriteU8(unchecked((uint)((int)c.S1 + 24)), (byte)c.V0);
        // The word at record +12 is copied to the object's +52 only when nonzero, so a zero entry
        // leaves any existing value there untouched.
        c.V0 = g0.ReadU32(unchecked((uint)((int)c.S0 + 12)));
        if (c.V0 == 0u) {
            goto block_5;
        }
        g0.WriteU32(unchecked((uint)((int)c.S1 + 52)), c.V0);
        
        block_5:
        c.A0 = g0.ReadU32(unchecked((uint)((int)c.S0 + 16)));
        c.A1 = c.S1;
        c.RA = 2149167280u;
        RBO2_AnimateEntity(c, m);
        c.RA = g0.ReadU32(unchecked((uint)((int)c.SP + 24)));
        c.S1 = g0.ReadU32(unchecked((uint)((int)c.SP + 20)));
        c.S0 = g0.ReadU32(unchecked((uint)((int)c.SP + 16)));
        c.SP = unchecked((uint)((int)c.SP + 32));
    }

    /// <summary>
    /// Uses the word at +48 as an index. On setup it picks two byte values from tables; later it
    /// either updates globals under index-specific conditions or copies a four-halfword row into
    /// four consecutive global words.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_EntityLockCamera(CpuContext c, IMemory m)
    {
        var g0 = (PSMemory)m;
        c.SP -= 32u;
        g0.WriteU32(unchecked((uint)((int)c.SP + 16)), c.S0);
        c.S0 = c.A0;
        g0.WriteU32(unchecked((uint)((int)c.SP + 24)), c.RA);
        g0.WriteU32(unchecked((uint)((int)c.SP + 20)), c.S1);
        c.S1 = g0.ReadU16(unchecked((uint)((int)c.S0 + 48)));
        c.V0 = g0.ReadU16(unchecked((uint)((int)c.S0 + 44)));
        if (c.V0 == 0) {
            // The byte at +109 is cleared on both paths, before the step word decides which branch
            // runs.
            g0.WriteU8(unchecked((uint)((int)c.S0 + 109)), 0);
            goto block_2;
        }
        g0.WriteU8(unchecked((uint)((int)c.S0 + 109)), 0);
        // Index below 4 goes straight to block_9; 4 or 5 first check the global word at 12480; 6
        // goes to block_11; 7 and above go to block_9.
        c.V1 = c.S1 & 0xFFFF;
        c.V0 = unchecked((uint)((int)c.V1 < (long)4 ? 1 : 0));
        if (c.V0 != 0) {
            c.V0 = unchecked((uint)((int)c.V1 < (long)6 ? 1 : 0));
            goto block_9;
        }
        c.V0 = unchecked((uint)((int)c.V1 < (long)6 ? 1 : 0));
        if (c.V0 != 0) {
            c.V0 = 6u;
            goto block_5;
        }
        c.V0 = 6u;
        if (c.V1 != c.V0) {
            goto block_9;
        }
        goto block_11;
        
        block_5:
        c.V0 = 2147942400u;
        c.V0 = g0.ReadU32(unchecked((uint)((int)c.V0 + 12480)));
        // For index 4 or 5, a nonzero global word at 12480 ends the routine without touching
        // anything else.
        if (c.V0 != 0u) {
            goto block_25;
        }
        goto block_9;
        
        block_11:
        c.V0 = 2148073472u;
        c.V0 = g0.ReadU16(unchecked((uint)((int)c.V0 + 29840)));
        // Only when bit 0x10 of that halfword is set does index 6 clear the word at 12480, store
        // 1280 at 12488, and advance the object's step word at +44 by one.
        c.V0 &= 0x10;
        if (c.V0 == 0) {
            c.V0 = 1280u;
            goto block_9;
        }
        c.V0 = 1280u;
        c.At = 2147942400u;
        g0.WriteU32(unchecked((uint)((int)c.At + 12480)), 0);
        c.At = 2147942400u;
        g0.WriteU32(unchecked((uint)((int)c.At + 12488)), c.V0);
        c.V0 = g0.ReadU16(unchecked((uint)((int)c.S0 + 44)));
        c.V0 = unchecked((uint)((int)c.V0 + (int)(long)1));
        g0.WriteU16(unchecked((uint)((int)c.S0 + 44)), (ushort)c.V0);
        goto block_25;
        
        block_9:
        c.V0 = g0.ReadU16(unchecked((uint)((int)c.S0 + 68)));
        if (c.V0 == 0u) {
            goto block_25;
        }
        c.RA = 2149167496u;
        // The value RBO2_GetSideToPlayer leaves in V0 is reduced to one bit: bit 0 when the
        // halfword at +124 is zero, bit 1 otherwise, each scaled so V1 becomes 0 or 4.
        RBO2_GetSideToPlayer(c, m);
        c.V1 = g0.ReadU16(unchecked((uint)((int)c.S0 + 124)));
        if (c.V1 != 0) {
            goto block_19;
        }
        c.V0 &= 1;
        c.V1 = unchecked((uint)((int)c.V0 << 2));
        goto block_20;
        
        block_19:
        c.V0 &= 2;
        c.V1 = unchecked((uint)((int)c.V0 << 1));
        
        block_20:
        c.V0 = unchecked((uint)((int)c.S1 << 3));
        c.S1 = unchecked((uint)((int)c.V1 + (int)c.V0));
        c.V0 = c.S1 & 0xFFFF;
        c.V0 = unchecked((uint)((int)c.V0 << 1));
        c.V1 = 2149056512u;
        c.V1 = unchecked((uint)((int)c.V1 + 1380));
        c.V0 = unchecked((uint)((int)c.V0 + (int)c.V1));
        c.V1 = g0.ReadU16(unchecked((uint)((int)c.V0 + 0)));
        c.V0 = unchecked((uint)((int)c.V0 + (int)(long)2));
        c.At = 2147942400u;
        // The four halfwords are widened to 32 bits and stored at global offsets 12480, 12484,
        // 12488 and 12492 in order.
        g0.WriteU32(unchecked((uint)((int)c.At + 12480)), c.V1);
        c.V1 = g0.ReadU16(unchecked((uint)((int)c.V0 + 0)));
        c.V0 = unchecked((uint)((int)c.V0 + (int)(long)2));
        c.At = 2147942400u;
        g0.WriteU32(unchecked((uint)((int)c.At + 12484)), c.V1);
        c.V1 = g0.ReadU16(unchecked((uint)((int)c.V0 + 0)));
        c.At = 2147942400u;
        g0.WriteU32(unchecked((uint)((int)c.At + 12488)), c.V1);
        c.V0 = g0.ReadU16(unchecked((uint)((int)c.V0 + 2)));
        c.At = 2147942400u;
        g0.WriteU32(unchecked((uint)((int)c.At + 12492)), c.V0);
        goto block_25;
        
        block_2:
        c.A0 = 2149056512u;
        c.A0 = unchecked((uint)((int)c.A0 + 1136));
        c.RA = 2149167640u;
        RBO2_InitializeEntity(c, m);
        c.V1 = c.S1 & 0xFFFF;
        c.At = 2149056512u;
        c.At = unchecked((uint)((int)c.At + (int)c.V1));
        // The byte at base + 1372 + index is kept at +124 and later selects which side bit block_9
        // uses.
        c.V0 = g0.ReadU8(unchecked((uint)((int)c.At + 1372)));
        if (c.V0 == 0u) {
            g0.WriteU16(unchecked((uint)((int)c.S0 + 124)), (ushort)c.V0);
            goto block_22;
        }
        g0.WriteU16(unchecked((uint)((int)c.S0 + 124)), (ushort)c.V0);
        c.At = 2149056512u;
        c.At = unchecked((uint)((int)c.At + (int)c.V1));
        c.V1 = g0.ReadU8(unchecked((uint)((int)c.At + 1364)));
        // Both setup branches read the same byte at base + 1364 + index; a nonzero +124 puts 16 at
        // +71 and that byte at +70, while a zero +124 swaps them.
        c.V0 = 16u;
        g0.WriteU8(unchecked((uint)((int)c.S0 + 71)), (byte)c.V0);
        g0.WriteU8(unchecked((uint)((int)c.S0 + 70)), (byte)c.V1);
        goto block_25;
        
        block_22:
        c.V0 = 16u;
        g0.WriteU8(unchecked((uint)((int)c.S0 + 70)), (byte)c.V0);
        c.At = 2149056512u;
        c.At = unchecked((uint)((int)c.At + (int)c.V1));
        c.V0 = g0.ReadU8(unchecked((uint)((int)c.At + 1364)));
        g0.WriteU8(unchecked((uint)((int)c.S0 + 71)), (byte)c.V0);
        
        block_25:
        c.RA = g0.ReadU32(unchecked((uint)((int)c.SP + 24)));
        c.S1 = g0.ReadU32(unchecked((uint)((int)c.SP + 20)));
        c.S0 = g0.ReadU32(unchecked((uint)((int)c.SP + 16)));
        c.SP += (uint)32;
    }

    /// <summary>
    /// The top four bits of the word at +48 select a variant (0–15) used to index several tables.
    /// Setup fills the object's fields from those tables; later calls animate it and, once the
    /// halfword at +68 is set, spawn one new object and call a fixed target with the original
    /// object.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_EntityBreakable(CpuContext c, IMemory m)
    {
        var g0 = (PSMemory)m;
        c.SP -= 32u;
        g0.WriteU32(unchecked((uint)((int)c.SP + 20)), c.S1);
        c.S1 = c.A0;
        g0.WriteU32(unchecked((uint)((int)c.SP + 28)), c.RA);
        g0.WriteU32(unchecked((uint)((int)c.SP + 24)), c.S2);
        g0.WriteU32(unchecked((uint)((int)c.SP + 16)), c.S0);
        c.V0 = g0.ReadU16(unchecked((uint)((int)c.S1 + 48)));
        c.V1 = g0.ReadU16(unchecked((uint)((int)c.S1 + 44)));
        if (c.V1 == 0) {
            // Shifting right by 12 keeps only the top nibble, so 0x3000 yields variant 3.
            c.S0 = unchecked((uint)((int)c.V0 >> 12));
            goto block_1;
        }
        c.S0 = unchecked((uint)((int)c.V0 >> 12));
        // S2 keeps the variant across the calls below, because S0 is reused for the newly
        // allocated object.
        c.S2 = c.S0 & 0xFFFF;
        c.V0 = unchecked((uint)((int)c.S2 << 2));
        c.At = 2149056512u;
        c.At = unchecked((uint)((int)c.At + (int)c.V0));
        // Animation data comes from a table of 32-bit words, hence the variant times 4 (variant 3
        // reads base + 1564 + 12).
        c.A0 = g0.ReadU32(unchecked((uint)((int)c.At + 1564)));
        c.A1 = c.S1;
        c.RA = 2149167820u;
        RBO2_AnimateEntity(c, m);
        c.V0 = g0.ReadU16(unchecked((uint)((int)c.S1 + 68)));
        if (c.V0 == 0u) {
            goto block_30;
        }
        c.V0 = 2147745792u;
        c.V0 = g0.ReadU32(unchecked((uint)((int)c.V0 - 14372)));
        c.A0 = 1588u;
        c.RA = 2149167856u;
        // The call target is read from a global word, with 1588 passed in A0.
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 2148007936u;
        c.A0 = unchecked((uint)((int)c.A0 - 10152));
        c.A1 = unchecked((uint)((int)c.A0 + 6016));
        c.RA = 2149167872u;
        RBO2_AllocEntity(c, m);
        c.S0 = c.V0;
        // When RBO2_AllocEntity returns zero, no object is created, but the fixed-target call at
        // block_29 still runs.
        if (c.S0 == 0u) {
            c.A0 = 2u;
            goto block_29;
        }
        c.A0 = 2u;
        c.A1 = c.S0;
        c.RA = 2149167892u;
        RBO2_CreateEntityFromCurrentEntity(c, m);
        c.At = 2149056512u;
        c.At = unchecked((uint)((int)c.At + (int)c.S2));
        c.V0 = g0.ReadU8(unchecked((uint)((int)c.At + 1604)));
        // The new object's +48 word gets a byte from base + 1604 + variant.
        g0.WriteU16(unchecked((uint)((int)c.S0 + 48)), (ushort)c.V0);
        
        block_29:
        c.A0 = c.S1;
        c.RA = 2149167920u;
        Dispatcher.Call(c, m, 2149212816u);
        goto block_30;
        
        block_1:
        c.A0 = 2149056512u;
        c.A0 = unchecked((uint)((int)c.A0 + 1064));
        c.RA = 2149167944u;
        RBO2_InitializeEntity(c, m);
        c.V0 = 2148073472u;
        c.V0 = g0.ReadU16(unchecked((uint)((int)c.V0 + 29704)));
        // The object's +36 halfword is set 20 below a global halfword.
        c.V0 = unchecked((uint)((int)c.V0 - (int)(long)20));
        g0.WriteU16(unchecked((uint)((int)c.S1 + 36)), (ushort)c.V0);
        c.V0 = c.S0 & 0xFFFF;
        c.At = 2149056512u;
        c.At = unchecked((uint)((int)c.At + (int)c.V0));
        c.V1 = g0.ReadU8(unchecked((uint)((int)c.At + 1628)));
        g0.WriteU8(unchecked((uint)((int)c.S1 + 24)), (byte)c.V1);
        c.At = 2149056512u;
        c.At = unchecked((uint)((int)c.At + (int)c.V0));
        c.V1 = g0.ReadU8(unchecked((uint)((int)c.At + 1596)));
        // The +84 value comes from a halfword table, so the variant is doubled before indexing
        // base + 1612.
        c.V0 = unchecked((uint)((int)c.V0 << 1));
        g0.WriteU8(unchecked((uint)((int)c.S1 + 71)), (byte)c.V1);
        c.At = 2149056512u;
        c.At = unchecked((uint)((int)c.At + (int)c.V0));
        c.V0 = g0.ReadU16(unchecked((uint)((int)c.At + 1612)));
        g0.WriteU16(unchecked((uint)((int)c.S1 + 84)), (ushort)c.V0);
        
        block_30:
        c.RA = g0.ReadU32(unchecked((uint)((int)c.SP + 28)));
        c.S2 = g0.ReadU32(unchecked((uint)((int)c.SP + 24)));
        c.S1 = g0.ReadU32(unchecked((uint)((int)c.SP + 20)));
        c.S0 = g0.ReadU32(unchecked((uint)((int)c.SP + 16)));
        c.SP += (uint)32;
    }

    /// <summary>
    /// Steps A1, masked to 0–4095, toward A2 by A0 and leaves the sign-extended result in V0. If A0
    /// is not smaller than the wrapped distance, V0 is A2 itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019B3B8(CpuContext c, IMemory m)
    {
        c.A1 = c.A1 & 0xFFF;
        c.A3 = unchecked(c.A2 - c.A1);
        // T0 is the raw difference sign-extended from 16 bits; it selects both the wrap adjustment
        // and the step direction.
        c.V0 = c.A3 << 16;
        c.T0 = (uint)((int)c.V0 >> 16);
        // Differences of 2049 or more have 0x1000 subtracted and those below -2048 have it added,
        // bringing the magnitude into the range compared against the step.
        c.V0 = unchecked((uint)((int)c.T0 < (long)0x801 ? 1 : 0));
        if (c.V0 != 0) {
            goto block_1;
        }
        c.V1 = c.A3;
        c.V1 = unchecked(c.A3 - 0x1000u);
        goto block_2;
        
        block_1:
        c.V1 = c.A3;
        
        block_2:
        c.V0 = unchecked((uint)((int)c.T0 < (long)(-2048) ? 1 : 0));
        if (c.V0 != 0) {
            goto block_3;
        }
        c.V1 = c.V1 << 16;
        goto block_5;
        
        block_3:
        c.V1 = c.V1 << 16;
        c.V1 = unchecked(c.A3 + 0x1000u);
        c.V1 = c.V1 << 16;
        
        block_5:
        c.V1 = (uint)((int)c.V1 >> 16);
        if ((int)c.V1 >= 0) {
            goto block_7;
        }
        // The wrapped difference is made non-negative before comparing with the sign-extended
        // step.
        c.V1 = 0u - c.V1;
        
        block_7:
        c.V0 = c.A0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = unchecked((uint)((int)c.V0 < (int)c.V1 ? 1 : 0));
        if (c.V0 != 0) {
            goto block_8;
        }
        c.V0 = c.A2 << 16;
        goto block_11;
        
        block_8:
        if ((int)c.T0 >= 0) {
            goto block_9;
        }
        c.V1 = c.A1 + c.A0;
        c.V1 = unchecked(c.A1 - c.A0);
        goto block_10;
        
        block_9:
        c.V1 = c.A1 + c.A0;
        
        block_10:
        c.V0 = c.V1 << 16;
        
        block_11:
        c.V0 = (uint)((int)c.V0 >> 16);
    }

    /// <summary>
    /// Acts only when the low four bits of a global word are zero, e.g. for one value in every
    /// sixteen.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019B430(CpuContext c, IMemory m)
    {
        var g0 = (PSMemory)m;
        c.V0 = 2147745792u;
        c.V0 = g0.ReadU32(unchecked((uint)((int)c.V0 - 13928)));
        c.SP -= 32u;
        g0.WriteU32(unchecked((uint)((int)c.SP + 24)), c.RA);
        g0.WriteU32(unchecked((uint)((int)c.SP + 20)), c.S1);
        c.V0 &= 15;
        if (c.V0 != 0) {
            goto block_1;
        }
        // S0 is stored on both paths because the shared exit restores it from the frame.
        g0.WriteU32(unchecked((uint)((int)c.SP + 16)), c.S0);
        c.A0 = 2148007936u;
        c.A0 = unchecked((uint)((int)c.A0 - 22184));
        c.A1 = unchecked((uint)((int)c.A0 + 1504));
        c.RA = 2149168224u;
        RBO2_AllocEntity(c, m);
        c.S1 = c.V0;
        if (c.S1 == 0u) {
            c.A0 = 23u;
            goto block_7;
        }
        c.A0 = 23u;
        c.A1 = c.S1;
        c.RA = 2149168244u;
        RBO2_CreateEntityFromCurrentEntity(c, m);
        c.RA = 2149168252u;
        SoTN_main.rand(c, m);
        // The first random value is masked to 0–255 and written to the new object's +2.
        c.S0 = c.V0 & 255;
        c.RA = 2149168260u;
        SoTN_main.rand(c, m);
        // The second random value becomes 32–95 ((rand & 63) + 32) and goes to the new object's
        // +6.
        c.V0 &= 63;
        c.V0 = unchecked((uint)((int)c.V0 + (int)(long)32));
        g0.WriteU16(unchecked((uint)((int)c.S1 + 2)), (ushort)c.S0);
        g0.WriteU16(unchecked((uint)((int)c.S1 + 6)), (ushort)c.V0);
        goto block_7;
        
        block_1:
        g0.WriteU32(unchecked((uint)((int)c.SP + 16)), c.S0);
        
        block_7:
        c.RA = g0.ReadU32(unchecked((uint)((int)c.SP + 24)));
        c.S1 = g0.ReadU32(unchecked((uint)((int)c.SP + 20)));
        c.S0 = g0.ReadU32(unchecked((uint)((int)c.SP + 16)));
        c.SP += (uint)32;
    }

    /// <summary>
    /// Moves the signed halfword at A0 toward target A1 by step A2. It returns V0 = 1 when it snaps
    /// exactly onto the target and V0 = 0 after a partial step.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_ApproachTarget(CpuContext c, IMemory m)
    {
        var g0 = (PSMemory)m;
        c.SP -= 16u;
        c.A3 = (uint)(short)g0.ReadU16(unchecked((uint)((int)c.A0 + 0)));
        c.T1 = c.A1;
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.V0 = c.A2 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = unchecked(c.A3 - c.A1);
        if ((int)c.V1 >= 0) {
            goto block_2;
        }
        c.V1 = 0u - c.V1;
        
        block_2:
        c.V1 = unchecked((uint)((int)c.V1 < (int)c.V0 ? 1 : 0));
        if (c.V1 == 0) {
            c.T0 = c.A3;
            goto block_4;
        }
        c.T0 = c.A3;
        g0.WriteU16(unchecked((uint)((int)c.A0 + 0)), (ushort)c.T1);
        c.V0 = 1u;
        goto block_17;
        
        block_4:
        c.V0 = unchecked((uint)((int)c.A1 < (int)c.A3 ? 1 : 0));
        if (c.V0 == 0) {
            goto block_6;
        }
        c.V0 = unchecked(c.T0 - c.A2);
        g0.WriteU16(unchecked((uint)((int)c.A0 + 0)), (ushort)c.V0);
        
        block_6:
        c.V0 = (uint)(short)g0.ReadU16(unchecked((uint)((int)c.A0 + 0)));
        c.V1 = c.V0;
        c.V0 = unchecked((uint)((int)c.V0 < (int)c.A1 ? 1 : 0));
        if (c.V0 == 0) {
            goto block_13;
        }
        // Current 10, target 30, step 8: the distance 20 is not below 8, 30 is not below 10, and
        // the reload finds 10 < 30, so 18 is stored and 0 returned.
        c.V0 = unchecked(c.A2 + c.V1);
        g0.WriteU16(unchecked((uint)((int)c.A0 + 0)), (ushort)c.V0);
        
        block_13:
        c.V0 = 0u;
        
        block_17:
        c.SP += (uint)16;
    }
}
