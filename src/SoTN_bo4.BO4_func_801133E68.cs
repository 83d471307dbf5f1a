/*
 * Operates on a MIPS-style register context and a PSMemory view: arguments travel in A0 and A1,
 * results come back in V0, and each non-leaf routine saves RA and the S registers it uses in a
 * frame cut from SP. One routine turns a random number into two small remainders. The damage
 * handler picks a branch from a halfword state through a jump table held in memory. On one branch
 * it first calls the reset routine and then the comparison routine, whose flag at 2147942400 +
 * 25354 it reads later; it then makes factory calls chosen by a kind word and by flag bits in the
 * record A0 points to. Table targets with no local label go through Dispatcher.Call.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo4
{
    /// <summary>
    /// Draws a value through SoTN_main.rand and takes the low 16 bits. Their remainder by 3, plus
    /// 46, goes to the byte at 2147942400 + 25476. Their signed remainder by 16 is left in V0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BO4_func_801133E68(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // A 24-byte frame keeps RA at SP+16 across the rand call.
        c.SP = c.SP - 24u;
        mem.WriteU32(c.SP + 16u, c.RA);
        c.RA = 2149347924u;
        SoTN_main.rand(c, mem);
        c.V1 = 1431633920u;
        c.V1 = c.V1 | 21846u;
        // Shifting left and then arithmetically right by 16 sign-extends the low 16 bits of rand's
        // result into A0.
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        // The high word of A0 times 1431655766 (V1 after the OR) is A0 divided by 3. Subtracting
        // the sign bit (V0 after the shift by 31) rounds that quotient toward zero for negative
        // A0. Example: A0 = 7 gives 10021590362, whose high word is 2.
        long product = (long)(int)c.A0 * (long)(int)c.V1;
        c.LO = (uint)product;
        c.HI = (uint)(product >> 32);
        c.V0 = (uint)((int)c.V0 >> 31);
        c.V1 = c.HI;
        c.V1 = c.V1 - c.V0;
        // V0 becomes 3 times the quotient, so A0 minus it is a remainder from -2 to 2. For A0 = 7
        // that is 1, so 47 is stored.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.A0 - c.V0;
        c.V0 = c.V0 + 46u;
        c.At = 2147942400u;
        mem.WriteU8(c.At + 25476u, (byte)c.V0);
        // For negative A0, adding 15 before the arithmetic shift makes the division by 16 round
        // toward zero, so the remainder keeps A0's sign.
        if ((int)c.A0 >= 0)
        {
            c.A1 = c.A0;
        }
        else
        {
            c.A1 = c.A0;
            c.A1 = c.A0 + 15u;
        }
        // Clearing the low four bits and subtracting leaves the remainder. A0 = 37 gives 5, and A0
        // = -37 gives -5 (A1 = -22, shifted to -2, times 16 is -32).
        c.V0 = (uint)((int)c.A1 >> 4);
        c.V0 = c.V0 << 4;
        c.V0 = c.A0 - c.V0;
        // Sign extension leaves V0 between -15 and 15.
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.RA = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Zeroes several fields: the halfwords at offsets 25334, 25384 and 25386 of the 2147942400
    /// block, the byte at offset 25328, and two halfwords at 2149384192 + 19892/19894. It also
    /// stores 32769 at offset 25388 and clears bits 4 and 8 of the byte at offset 25329.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801C72BC(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 24u;
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU8(c.V1 + 25329u);
        // Only the low 16 bits of 4294934529 are written, which is 32769.
        c.V0 = 4294934529u;
        c.At = 2147942400u;
        mem.WriteU16(c.At + 25388u, (ushort)c.V0);
        c.V1 = c.V1 & 243u;
        c.At = 2147942400u;
        mem.WriteU8(c.At + 25329u, (byte)c.V1);
        c.V1 = 2147942400u;
        // The halfword at offset 28350 is read before the zeroing writes but tested after them.
        // BO4_func_8010FAF4 runs only when it equals 34, and it then sees the reset fields.
        c.V1 = mem.ReadU16(c.V1 + 28350u);
        c.V0 = 34u;
        // RA is saved because the conditional call overwrites it.
        mem.WriteU32(c.SP + 16u, c.RA);
        c.At = 2147942400u;
        mem.WriteU16(c.At + 25386u, (ushort)0);
        c.At = 2147942400u;
        mem.WriteU16(c.At + 25384u, (ushort)0);
        c.At = 2147942400u;
        mem.WriteU8(c.At + 25328u, (byte)0);
        c.At = 2149384192u;
        mem.WriteU16(c.At + 19892u, (ushort)0);
        c.At = 2149384192u;
        mem.WriteU16(c.At + 19894u, (ushort)0);
        c.At = 2147942400u;
        mem.WriteU16(c.At + 25334u, (ushort)0);
        if (c.V1 == c.V0)
        {
            c.RA = 2149348144u;
            BO4_func_8010FAF4(c, mem);
        }
        c.RA = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Leaf routine with no frame. It writes 1 to the halfword at offset 25354 when the signed
    /// halfword at offset 13274 is less than the one at offset 25306, and 0 otherwise. Example:
    /// values 3 and 5 give 1, equal values give 0. V0 ends as 1 on both paths.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801C7340(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V1 = 2147942400u;
        c.V1 = (uint)(short)mem.ReadU16(c.V1 + 25306u);
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13274u);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0u)
        {
            c.V0 = 1u;
            c.At = 2147942400u;
            mem.WriteU16(c.At + 25354u, (ushort)c.V0);
        }
        else
        {
            c.V0 = 1u;
            c.At = 2147942400u;
            mem.WriteU16(c.At + 25354u, (ushort)0);
        }
    }

    /// <summary>
    /// The state halfword at offset 25350 indexes a word table at 2149253120 + 17664. A0 points to
    /// a record whose word at +4 is a kind and whose word at +0 holds flag bits. A1 indexes a
    /// second table on the kind-2 path.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DopplegangerHandleDamage_bo4(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU16(c.V1 + 25350u);
        // The 40-byte frame holds S0–S3 and RA, which are restored at L_80109E08. S3 and S0 keep
        // the two arguments across the many calls.
        c.SP = c.SP - 40u;
        mem.WriteU32(c.SP + 28u, c.S3);
        c.S3 = c.A0;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A1;
        mem.WriteU32(c.SP + 32u, c.RA);
        mem.WriteU32(c.SP + 24u, c.S2);
        // The compare is unsigned, so only states 0 to 8 index the table; 9 and above go straight
        // to the exit. Entries are 4 bytes wide, hence the shift by 2.
        c.V0 = (uint)(c.V1 < 9u ? 1 : 0);
        mem.WriteU32(c.SP + 20u, c.S1);
        if (c.V0 == 0u) goto L_80109E08;
        c.V0 = c.V1 << 2;
        c.At = 2149253120u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 17664u);
        // An address with no local label is passed to Dispatcher.Call, and the method returns at
        // once without running the epilogue.
        switch (c.V0)
        {
            case 2149348300u: goto L_80109B14;
            case 2149349356u: goto L_80109C40;
            case 2149349440u: goto L_80109CAC;
            case 2149349452u: goto L_80109CC0;
            case 2149349564u: goto L_80109E08;
            default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, c.V0); return;
        }
        // S2 selects the halfword passed to the indirect call at L_80109E90. It stays 0 when the
        // kind is neither 2 nor 3.
        L_80109B14:
        c.S2 = 0u;
        c.RA = 2149348308u;
        func_us_801C72BC(c, mem);
        c.RA = 2149348316u;
        func_us_801C7340(c, mem);
        c.A1 = mem.ReadU32(c.S3 + 4u);
        c.V0 = 2u;
        if (c.A1 == c.V0)
        {
            c.V0 = 3u;
        }
        else
        {
            c.V0 = 3u;
            if (c.A1 != c.V0) goto L_80109B8C;
            c.RA = 2149348348u;
            // Kind 3: S2 becomes 3 or 4 from rand's low bit. The word 4294705152 goes to offset
            // 25316, and A0 = 4294901760 | 10923 is passed to the routine at 2149340704.
            SoTN_main.rand(c, mem);
            c.V0 = c.V0 & 1u;
            c.S2 = c.V0 + 3u;
            c.A0 = 4294901760u;
            c.V0 = 4294705152u;
            c.At = 2147942400u;
            mem.WriteU32(c.At + 25316u, c.V0);
            c.A0 = c.A0 | 10923u;
            c.RA = 2149348380u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, 2149340704u);
            // State becomes 1. If the routine at 2149347908 then returns 0 in V0, the byte at
            // offset 25476 is set to 64.
            c.V0 = 1u;
            c.At = 2147942400u;
            mem.WriteU16(c.At + 25350u, (ushort)c.V0);
            c.RA = 2149348400u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, 2149347908u);
            if (c.V0 != 0u) goto L_80109E90;
            c.V0 = 64u;
            c.At = 2147942400u;
            mem.WriteU8(c.At + 25476u, (byte)c.V0);
            goto L_80109E90;
        }
        // Kind 2: S2 becomes 5 or 6 from rand's low bit.
        c.RA = 2149348432u;
        SoTN_main.rand(c, mem);
        c.V0 = c.V0 & 1u;
        c.S2 = c.V0 + 5u;
        // The low 16 bits of S0 minus 1 index a 5-entry table at 2149253120 + 17704. S0 = 0 yields
        // -1, which fails the unsigned compare and goes to L_80109BF0, as does any index of 5 or
        // more.
        c.V0 = c.S0 - 1u;
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
        if (c.V0 == 0u) goto L_80109BF0;
        c.V0 = c.V1 << 2;
        c.At = 2149253120u;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 17704u);
        switch (c.V0)
        {
            case 2149348488u: goto L_80109BC8;
            case 2149348592u: goto L_80109BD8;
            case 2149348664u: goto L_80109BF0;
            default: ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, c.V0); return;
        }
        // Clears the word at offset 25316, then calls the routine at 2149340704 with A0 =
        // 4294836224 | 21846.
        L_80109BC8:
        c.A0 = 4294836224u;
        c.At = 2147942400u;
        mem.WriteU32(c.At + 25316u, 0u);
        c.A0 = c.A0 | 21846u;
        c.RA = 2149348508u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, 2149340704u);
        c.A0 = 2147942400u;
        // Sets state 6. Compares the flag from func_us_801C7340 with the halfword at offset 25324:
        // the byte at 25476 gets 49 when they match and 51 when they differ.
        c.A0 = mem.ReadU16(c.A0 + 25354u);
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU16(c.V1 + 25324u);
        c.V0 = 6u;
        c.At = 2147942400u;
        mem.WriteU16(c.At + 25350u, (ushort)c.V0);
        c.V0 = 49u;
        c.At = 2147942400u;
        mem.WriteU8(c.At + 25476u, (byte)c.V0);
        if (c.A0 == c.V1)
        {
            c.A1 = 393216u;
        }
        else
        {
            c.A1 = 393216u;
            c.V0 = 51u;
            c.At = 2147942400u;
            mem.WriteU8(c.At + 25476u, (byte)c.V0);
        }
        // Calls BO4_CreateEntFactoryFromEntity with A1 = 393216 and A2 = 0. Every factory call
        // here takes A0 from the word at 2147942400 - 15432.
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        c.A2 = 0u;
        c.RA = 2149348584u;
        BO4_CreateEntFactoryFromEntity(c, mem);
        goto L_80109E90;
        // Same clear of offset 25316, but with 49152 in A0's low half. Continues at L_80109BFC
        // with A1 = 0.
        L_80109BD8:
        c.A0 = 4294836224u;
        c.At = 2147942400u;
        mem.WriteU32(c.At + 25316u, 0u);
        c.A0 = c.A0 | 49152u;
        c.RA = 2149348612u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, 2149340704u);
        c.A1 = 0u;
        goto L_80109BFC;
        // Fallback for an out-of-range index: stores 4294836224 at offset 25316, sets state 1 and
        // calls the routine at 2149347908. Its result is not tested.
        L_80109BF0:
        c.A0 = 4294836224u;
        c.V0 = 4294836224u;
        c.At = 2147942400u;
        mem.WriteU32(c.At + 25316u, c.V0);
        c.A0 = c.A0 | 49152u;
        c.RA = 2149348688u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, 2149340704u);
        c.V0 = 1u;
        c.At = 2147942400u;
        mem.WriteU16(c.At + 25350u, (ushort)c.V0);
        c.RA = 2149348708u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, 2149347908u);
        goto L_80109E90;
        // State 7, byte 35 at offset 25476, and a factory call with A1 = 0.
        L_80109BFC:
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        c.V0 = 7u;
        c.At = 2147942400u;
        mem.WriteU16(c.At + 25350u, (ushort)c.V0);
        c.V0 = 35u;
        c.At = 2147942400u;
        mem.WriteU8(c.At + 25476u, (byte)c.V0);
        c.A2 = 0u;
        c.RA = 2149348656u;
        BO4_CreateEntFactoryFromEntity(c, mem);
        goto L_80109E90;
        // An unknown kind prints the string at 2149253120 + 17644 and falls through with S2 = 0.
        L_80109B8C:
        c.A0 = 2149253120u;
        c.A0 = c.A0 + 17644u;
        c.RA = 2149348732u;
        SoTN_main.FntPrint(c, mem);
        // S1 keeps the address 2149384192 + 19888 so later branches can overwrite it. It starts at
        // 33126, and offset 19796 starts at 6.
        L_80109E90:
        c.S1 = 2149384192u;
        c.S1 = c.S1 + 19888u;
        c.V0 = 33126u;
        mem.WriteU16(c.S1, (ushort)c.V0);
        c.V0 = 6u;
        c.At = 2149384192u;
        mem.WriteU16(c.At + 19796u, (ushort)c.V0);
        // S2 indexes halfwords at 2149056512 + 4924, 2 bytes apart (S2 = 5 reads offset 4934). The
        // signed entry goes in A0 to the function whose address is stored at S0.
        c.V0 = c.S2 << 1;
        c.S0 = 2147745792u;
        c.S0 = c.S0 - 14372u;
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.A0 = (uint)(short)mem.ReadU16(c.At + 4924u);
        c.V0 = mem.ReadU32(c.S0);
        c.RA = 2149348800u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, c.V0);
        // The flag word is tested in a fixed order: 32768, 256, 128, 16384, 8192, 4096, then 2048.
        // The first set bit chooses the factory calls and the values for S1 and offset 19796.
        c.A0 = mem.ReadU32(c.S3);
        c.V0 = c.A0 & 32768u;
        if (c.V0 == 0u) goto L_80109D90;
        // Bit 32768: calls the stored function again with 1680, then makes factory calls with
        // 4521984 | 44, 65553 and 18. It writes 33120 to S1 between the first two calls and 16 to
        // offset 19796.
        c.V0 = mem.ReadU32(c.S0);
        c.A0 = 1680u;
        c.RA = 2149348836u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, c.V0);
        c.A1 = 4521984u;
        c.A1 = c.A1 | 44u;
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        c.A2 = 0u;
        c.RA = 2149348860u;
        BO4_CreateEntFactoryFromEntity(c, mem);
        c.A1 = 65536u;
        c.A1 = c.A1 | 17u;
        c.A2 = 0u;
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        c.V0 = 33120u;
        mem.WriteU16(c.S1, (ushort)c.V0);
        c.RA = 2149348892u;
        BO4_CreateEntFactoryFromEntity(c, mem);
        c.A1 = 18u;
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        c.A2 = 0u;
        c.RA = 2149348912u;
        BO4_CreateEntFactoryFromEntity(c, mem);
        c.V0 = 16u;
        c.At = 2149384192u;
        mem.WriteU16(c.At + 19796u, (ushort)c.V0);
        goto L_80109E08;
        L_80109D90:
        c.V0 = c.A0 & 256u;
        if (c.V0 != 0u) goto L_80109D9C;
        {
            // Every later path that makes a factory call loads its own A1, so this value is
            // replaced.
            c.A1 = 1507328u;
            goto L_80109E00;
        }
        L_80109D9C:
        c.A1 = 1507328u;
        c.A1 = c.A1 | 44u;
        c.A2 = 0u;
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        c.V0 = 1024u;
        c.At = 2149384192u;
        mem.WriteU16(c.At + 19794u, (ushort)c.V0);
        c.V0 = 33125u;
        goto L_80109DFC;
        L_80109E00:
        c.V0 = c.A0 & 128u;
        if (c.V0 == 0u) goto L_80109E28;
        c.A1 = 1441792u;
        c.A1 = c.A1 | 44u;
        c.A2 = 0u;
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        c.V0 = 1024u;
        c.At = 2149384192u;
        mem.WriteU16(c.At + 19792u, (ushort)c.V0);
        c.V0 = 33124u;
        L_80109DFC:
        mem.WriteU16(c.S1, (ushort)c.V0);
        c.RA = 2149349028u;
        BO4_CreateEntFactoryFromEntity(c, mem);
        goto L_80109E08;
        L_80109E28:
        c.V0 = c.A0 & 16384u;
        if (c.V0 == 0u) goto L_80109E48;
        c.A1 = 45u;
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        c.A2 = 0u;
        c.RA = 2149349064u;
        BO4_CreateEntFactoryFromEntity(c, mem);
        c.A1 = 4587520u;
        c.A1 = c.A1 | 44u;
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        c.A2 = 0u;
        c.RA = 2149349088u;
        BO4_CreateEntFactoryFromEntity(c, mem);
        c.V0 = 24u;
        c.At = 2149384192u;
        mem.WriteU16(c.At + 19796u, (ushort)c.V0);
        c.V0 = 33282u;
        mem.WriteU16(c.S1, (ushort)c.V0);
        goto L_80109E08;
        L_80109E48:
        c.V0 = c.A0 & 8192u;
        if (c.V0 == 0u) goto L_80109E68;
        c.A1 = 46u;
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        c.A2 = 0u;
        c.RA = 2149349140u;
        BO4_CreateEntFactoryFromEntity(c, mem);
        c.V0 = 12u;
        c.At = 2149384192u;
        mem.WriteU16(c.At + 19796u, (ushort)c.V0);
        c.V0 = 33129u;
        mem.WriteU16(c.S1, (ushort)c.V0);
        c.V0 = 46u;
        c.At = 2147942400u;
        mem.WriteU8(c.At + 25476u, (byte)c.V0);
        goto L_80109E08;
        L_80109E68:
        c.V0 = c.A0 & 4096u;
        if (c.V0 == 0u) goto L_80109E88;
        c.A1 = 114u;
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        c.A2 = 0u;
        c.RA = 2149349208u;
        BO4_CreateEntFactoryFromEntity(c, mem);
        c.A1 = 6488064u;
        c.A1 = c.A1 | 44u;
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        c.A2 = 0u;
        c.RA = 2149349232u;
        BO4_CreateEntFactoryFromEntity(c, mem);
        c.V0 = 8u;
        goto L_80109EC0;
        L_80109E88:
        c.V0 = c.A0 & 2048u;
        if (c.V0 == 0u) goto L_80109EC8;
        c.A1 = 113u;
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        c.A2 = 0u;
        c.RA = 2149349268u;
        BO4_CreateEntFactoryFromEntity(c, mem);
        c.A1 = 6422528u;
        c.A1 = c.A1 | 44u;
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        c.A2 = 0u;
        c.RA = 2149349292u;
        BO4_CreateEntFactoryFromEntity(c, mem);
        c.V0 = 16u;
        L_80109EC0:
        c.At = 2149384192u;
        mem.WriteU16(c.At + 19796u, (ushort)c.V0);
        c.V0 = 33124u;
        mem.WriteU16(c.S1, (ushort)c.V0);
        goto L_80109E08;
        L_80109EC8:
        c.V0 = c.A0 & 64192u;
        if (c.V0 != 0u)
        {
            c.A1 = 5767168u;
            goto L_80109E08;
        }
        c.A1 = 5767168u;
        c.A1 = c.A1 | 44u;
        c.A0 = 2147942400u;
        c.A0 = mem.ReadU32(c.A0 - 15432u);
        c.A2 = 0u;
        c.RA = 2149349348u;
        BO4_CreateEntFactoryFromEntity(c, mem);
        goto L_80109E08;
        // Calls the routine at 2149343296 with A0 = 131712. Only when it returns 0 and the signed
        // halfword at offset 25386 is negative are SetDopplegangerAnim_bo4(28) and the toggle run.
        L_80109C40:
        c.A0 = 131072u;
        c.A0 = c.A0 | 640u;
        c.RA = 2149349368u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, mem, 2149343296u);
        if (c.V0 != 0u) goto L_80109E08;
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 25386u);
        if ((int)c.V0 >= 0) goto L_80109E08;
        c.A0 = 28u;
        c.RA = 2149349404u;
        SetDopplegangerAnim_bo4(c, mem);
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU16(c.V0 + 25324u);
        // (v + 1) & 1 inverts the low bit and drops the rest: 0 becomes 1, 1 becomes 0, 6 becomes
        // 1.
        c.V0 = c.V0 + 1u;
        c.V0 = c.V0 & 1u;
        c.At = 2147942400u;
        mem.WriteU16(c.At + 25324u, (ushort)c.V0);
        goto L_80109E08;
        L_80109CAC:
        c.V0 = 33280u;
        c.At = 2147942400u;
        mem.WriteU16(c.At + 25326u, (ushort)c.V0);
        L_80109CC0:
        c.A0 = 8192u;
        c.RA = 2149349460u;
        DecelerateX_bo4(c, mem);
        c.V0 = 2149384192u;
        c.V0 = mem.ReadU32(c.V0 + 19824u);
        c.V0 = c.V0 & 1u;
        if (c.V0 != 0u) goto L_80109D04;
        c.RA = 2149349492u;
        func_us_801C59DC(c, mem);
        L_80109D04:
        c.V0 = 2147942400u;
        c.V0 = (uint)(short)mem.ReadU16(c.V0 + 25386u);
        // A non-negative halfword at offset 25386 ends the step. The V0 = 6 loads only feed the
        // state comparison on the negative path.
        if ((int)c.V0 >= 0)
        {
            c.V0 = 6u;
            goto L_80109E08;
        }
        c.V0 = 6u;
        c.V1 = 2147942400u;
        c.V1 = mem.ReadU16(c.V1 + 25350u);
        // State 6 calls BO4_func_8010E570 with A0 = 0. Any other state calls BO4_func_8010E470
        // with A0 = 0 and A1 = the word at offset 25312.
        if (c.V1 == c.V0)
        {
            c.A0 = 0u;
            c.RA = 2149349540u;
            BO4_func_8010E570(c, mem);
        }
        else
        {
            c.A1 = 2147942400u;
            c.A1 = mem.ReadU32(c.A1 + 25312u);
            c.A0 = 0u;
            c.RA = 2149349564u;
            BO4_func_8010E470(c, mem);
        }
        // Shared exit that restores RA and S0–S3 and releases the 40-byte frame.
        L_80109E08:
        c.RA = mem.ReadU32(c.SP + 32u);
        c.S3 = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
    }
}
