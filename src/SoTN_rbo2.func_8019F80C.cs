/*
 * Runs per-call entity steps and cutscene setup against a memory image through a register context.
 * Each method takes arguments in A0–A3, returns in V0, and keeps S0, S1 and RA on its own stack
 * frame. func_8019F80C is a step machine keyed by the halfword at entity+44, which finished steps
 * advance by one. Its steps reserve a chain of 52-byte records and fill its nodes, move the entity
 * with a 32-bit velocity, and write halfwords into a table found through the word at
 * 2147942400+12420. func_8019FDC4_rbo2 reserves and fills a similar chain after RBO2_CutsceneUnk1
 * resets a block of globals, and RBO2_CutsceneUnk3 clears a 64-by-12 area; each public wrapper
 * runs its _Impl only when PreHook.Run returns true.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using Recompiled.Translation;
namespace Recompiled;
public static partial class SoTN_rbo2
{
    /// <summary>
    /// Runs one step of the entity passed in A0, chosen by the halfword at +44. The entity stays in
    /// S1 for the whole call, and S0, S1 and RA are saved in an 80-byte frame that L_801A04D0
    /// restores.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019F80C(CpuContext c, IMemory m)
    {
        // The IMemory is used as PSMemory for its typed reads and writes.
        PSMemory a = (PSMemory)m;
        c.SP -= 80u;
        a.WriteU32(c.SP + 68, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 72, c.RA);
        a.WriteU32(c.SP + 64, c.S0);
        c.V1 = a.ReadU16(c.S1 + 44);
        // Only steps 0 to 6 have table entries; a step of 7 or more changes nothing and falls
        // through to the restore.
        c.V0 = ((c.V1 < 7) ? 1u : 0u);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // The block address is read from a table of 4-byte entries at 2149187584 - 21016, so
            // step 2 reads the entry 8 bytes in, and is matched against the known block addresses
            // below.
            c.At = 2149187584u;
            c.At += c.V0;
            c.V0 = a.ReadU32(c.At - 21016);
            ulong ix = c.V0;
            // The range checks only narrow which equality tests run; each target address still
            // needs an exact match.
            if (ix <= 2149186148u)
            {
                if (ix == 2149185612u)
                {
                    goto L_8019F884;
                }
                if (ix == 2149186116u)
                {
                    goto L_8019F938;
                }
                if (ix == 2149186148u)
                {
                    goto L_8019F93C;
                }
            }
            else if (ix <= 2149186504u)
            {
                if (ix == 2149186436u)
                {
                    goto L_8019F9EC;
                }
                if (ix == 2149186504u)
                {
                    goto L_8019FA48;
                }
            }
            else
            {
                if (ix == 2149186536u)
                {
                    goto L_8019FA7C;
                }
                if (ix == 2149186764u)
                {
                    goto L_8019FB5C;
                }
            }
            // A table entry that matches none of the known blocks is called through the
            // dispatcher, and the method returns at once without the register restore at
            // L_801A04D0.
            Dispatcher.Call(c, m, c.V0);
            return;
        // Setup step: initializes the entity, picks a start index and x base from the flag at +48,
        // writes four table entries, then reserves a record chain.
        L_8019F884:
            c.A0 = 2149056512u;
            c.A0 += 1268;
            c.RA = 2149185628u;
            RBO2_InitializeEntity(c, m);
            c.V1 = a.ReadU16(c.S1 + 48);
            c.V0 = 106u;
            // With +48 nonzero the start index is 223, +86 gets 6 and the base is 506; with +48
            // zero they are 192, 5 and 6.
            if (c.V1 != 0)
            {
                a.WriteU16(c.S1 + 36, (ushort)c.V0);
                c.A1 = 223u;
                c.V0 = 6u;
                a.WriteU16(c.S1 + 86, (ushort)c.V0);
                c.V1 = 2147942400u;
                c.V1 = a.ReadU16(c.V1 + 12430);
                c.V0 = 506u;
                goto L_8019F8D0;
            }
            a.WriteU16(c.S1 + 36, (ushort)c.V0);
            c.A1 = 192u;
            c.V0 = 5u;
            a.WriteU16(c.S1 + 86, (ushort)c.V0);
            c.V1 = 2147942400u;
            c.V1 = a.ReadU16(c.V1 + 12430);
            c.V0 = 6u;
        // The x at +2 is the base minus the halfword at 2147942400+12430, so a base of 506 with
        // that value at 100 gives 406.
        L_8019F8D0:
            c.V0 -= c.V1;
            a.WriteU16(c.S1 + 2, (ushort)c.V0);
            c.A2 = 814u;
            c.A0 = 3u;
        // Writes A2 to four halfword entries at indexes A1, A1+32, A1+64 and A1+96 of the table.
        // A0 counts 3, 2, 1, 0, and the store after the final decrement covers the fourth entry;
        // with A1 = 192 the byte offsets are 384, 448, 512 and 576.
        L_8019F8E8:
            Interrupts.Poll(c, m);
            c.V0 = c.A1 << 1;
            c.A1 += 32u;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 + 12420);
            c.A0 -= 1u;
            c.V0 += c.V1;
            if ((int)c.A0 >= 0)
            {
                a.WriteU16(c.V0, (ushort)c.A2);
                goto L_8019F8E8;
            }
            a.WriteU16(c.V0, (ushort)c.A2);
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14408);
            c.A1 = 16u;
            c.RA = 2149185768u;
            // The routine whose pointer is at 2147745792-14408 is called with 4 and 16 and returns
            // a 16-bit index, sign-extended here, where -1 means none was available.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 4294967295u;
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                // On failure the step is reset to 0, so the setup runs again on the next call.
                a.WriteU16(c.S1 + 44, (ushort)0);
                goto L_801A04D0;
            }
            // Scales the index by 52 (i, 3i, 12i, 13i, 52i) and adds it to 2148007936+28652 to get
            // the record, so index 3 gives base + 156.
            c.V0 += c.A0;
            c.V0 = c.V0 << 2;
            c.V0 += c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 += 28652u;
            c.S0 = c.V0 + c.V1;
            c.V0 = a.ReadU32(c.S1 + 52);
            c.V1 = 8388608u;
            // The index goes to +100 and the record pointer to +124, which later steps read back,
            // and bit 0x800000 is set in the word at +52.
            a.WriteU32(c.S1 + 100, c.A0);
            a.WriteU32(c.S1 + 124, c.S0);
            c.V0 |= c.V1;
            a.WriteU32(c.S1 + 52, c.V0);
            c.V0 = 15u;
            a.WriteU16(c.S0 + 26, (ushort)c.V0);
            c.V0 = 27u;
            a.WriteU16(c.S0 + 14, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 48);
            // A nonzero flag at +48 writes 227 at +36/+12 and 211 at +48/+24; a zero flag writes
            // 212 and 228.
            if (c.V0 == 0)
            {
                c.V0 = 227u;
            }
            else
            {
                c.V0 = 227u;
                a.WriteU8(c.S0 + 36, (byte)c.V0);
                a.WriteU8(c.S0 + 12, (byte)c.V0);
                c.V0 = 211u;
                goto L_8019F984;
            }
            c.V0 = 212u;
            a.WriteU8(c.S0 + 36, (byte)c.V0);
            a.WriteU8(c.S0 + 12, (byte)c.V0);
            c.V0 = 228u;
        L_8019F984:
            a.WriteU8(c.S0 + 48, (byte)c.V0);
            a.WriteU8(c.S0 + 24, (byte)c.V0);
            c.V0 = 156u;
            a.WriteU8(c.S0 + 25, (byte)c.V0);
            a.WriteU8(c.S0 + 13, (byte)c.V0);
            c.V0 = 220u;
            a.WriteU8(c.S0 + 49, (byte)c.V0);
            a.WriteU8(c.S0 + 37, (byte)c.V0);
            c.V0 = a.ReadU16(c.S1 + 48);
            c.A0 = 2147942400u;
            c.A0 = a.ReadU16(c.A0 + 12430);
            c.V1 = 28u;
            a.WriteU16(c.S0 + 22, (ushort)c.V1);
            a.WriteU16(c.S0 + 10, (ushort)c.V1);
            c.V1 = 92u;
            a.WriteU16(c.S0 + 46, (ushort)c.V1);
            a.WriteU16(c.S0 + 34, (ushort)c.V1);
            c.V1 = 107u;
            a.WriteU16(c.S0 + 38, (ushort)c.V1);
            c.V1 = 2u;
            a.WriteU16(c.S0 + 50, (ushort)c.V1);
            // 0 minus (flag != 0) is all ones or zero, so the mask gives 496 when +48 is set and 0
            // otherwise. Subtracting the halfword at 2147942400+12430 gives A2 for +32/+8, and A2
            // + 16 goes to +44/+20; with the flag set and that halfword at 100, they are 396 and
            // 412.
            c.V0 = ((0u < c.V0) ? 1u : 0u);
            c.V0 = 0u - c.V0;
            c.V0 &= 496;
            c.V0 -= c.A0;
            c.A2 = c.V0;
            c.V0 += 16u;
            a.WriteU16(c.S0 + 32, (ushort)c.A2);
            a.WriteU16(c.S0 + 8, (ushort)c.A2);
            a.WriteU16(c.S0 + 44, (ushort)c.V0);
            a.WriteU16(c.S0 + 20, (ushort)c.V0);
            // The first word of each record links to the next node. Every node after the head gets
            // the same bytes and halfwords, and a zero link ends the walk.
            c.S0 = a.ReadU32(c.S0);
            if (c.S0 == 0)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                c.V1 = 32u;
                c.A2 = 64u;
                c.A1 = 108u;
                c.A0 = 8u;
            L_8019F9D0:
                Interrupts.Poll(c, m);
                a.WriteU8(c.S0 + 7, (byte)c.V0);
                a.WriteU8(c.S0 + 13, (byte)c.V0);
                a.WriteU8(c.S0 + 12, (byte)c.V0);
                a.WriteU8(c.S0 + 4, (byte)c.V1);
                a.WriteU8(c.S0 + 5, (byte)c.A2);
                a.WriteU8(c.S0 + 6, (byte)c.V1);
                a.WriteU16(c.S0 + 38, (ushort)c.A1);
                a.WriteU16(c.S0 + 50, (ushort)c.A0);
                c.S0 = a.ReadU32(c.S0);
                if (c.S0 != 0)
                {
                    goto L_8019F9D0;
                }
            }
        // Also reached directly from the table: advances the step once bit 0 of the word at
        // 2149056512+2908 is set, and otherwise waits.
        L_8019F938:
            c.V0 = 2149056512u;
            c.V0 = a.ReadU32(c.V0 + 2908);
            c.V0 &= 1u;
            if (c.V0 != 0)
            {
                goto L_8019FB64;
            }
            goto L_801A04D0;
        // Motion step: the velocity at +12 is added to the 32-bit value at +4 and then grows by
        // 32768 on each call. Nothing more happens until the signed halfword at +6, which lies
        // inside that word, reaches 97.
        L_8019F93C:
            c.V0 = a.ReadU32(c.S1 + 4);
            c.V1 = a.ReadU32(c.S1 + 12);
            c.A2 = a.ReadU16(c.S1 + 2);
            c.V0 = c.V0 + c.V1;
            c.V1 = a.ReadU32(c.S1 + 12);
            c.A0 = 32768u;
            a.WriteU32(c.S1 + 4, c.V0);
            c.V0 = a.ReadU16(c.S1 + 6);
            c.V1 = c.V1 + c.A0;
            // A1 is the old +6 plus 34. The sign-extended +2 and A1 are passed to the routine at
            // 2147745792-14404, and SP+16 is an output block whose first word is nonzero on a hit.
            c.A1 = c.V0 + 34u;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((((int)c.V0 < (int)97) ? 1u : 0u) != 0) ? 1u : 0u;
            if (c.V0 != 0)
            {
                a.WriteU32(c.S1 + 12, c.V1);
                goto L_801A04D0;
            }
            a.WriteU32(c.S1 + 12, c.V1);
            c.A0 = c.A2 << 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A2 = c.SP + 16u;
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14404);
            c.A3 = 0u;
            c.RA = 2149186248u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.SP + 16);
            if (c.V0 == 0)
            {
                goto L_801A04D0;
            }
            // On a hit, the halfword at SP+40 (offset 24 in the block) is added to +6. The
            // velocity is negated and divided by 4, rounding toward zero; the +3 before the
            // arithmetic shift does this for negative values, so 0x30000 becomes -0xC000.
            c.V0 = a.ReadU32(c.S1 + 12);
            c.V1 = a.ReadU16(c.S1 + 6);
            c.A0 = a.ReadU16(c.SP + 40);
            c.V0 = 0u - c.V0;
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.S1 + 6, (ushort)c.V1);
            if ((int)c.V0 >= 0)
            {
                a.WriteU32(c.S1 + 12, c.V0);
            }
            else
            {
                a.WriteU32(c.S1 + 12, c.V0);
                c.V0 = c.V0 + 3u;
            }
            c.V0 = (uint)((int)c.V0 >> 2);
            a.WriteU32(c.S1 + 12, c.V0);
            // Plays sound 1621, then asks RBO2_AllocEntity for a slot between 2148007936-10152 and
            // the end pointer 6016 bytes later.
            c.A0 = 1621u;
            c.RA = 2149186316u;
            RBO2_PlaySfxPositional(c, m);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149186332u;
            RBO2_AllocEntity(c, m);
            c.S0 = c.V0;
            // A slot of zero skips the spawn. Otherwise the new entity is created from this one
            // with 6 in A0, +6 is raised by 32, +48 is set to 16, and x becomes x - 8 plus an even
            // random 0 to 14 (random & 7, doubled).
            if (c.S0 == 0)
            {
                c.A0 = 6u;
            }
            else
            {
                c.A0 = 6u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149186356u;
                RBO2_CreateEntityFromEntity(c, m);
                c.RA = 2149186364u;
                Random_rbo2(c, m);
                c.V1 = 16u;
                c.V0 = c.V0 & 7u;
                c.A0 = a.ReadU16(c.S0 + 2);
                c.V0 = c.V0 << 1;
                a.WriteU16(c.S0 + 48, (ushort)c.V1);
                c.V1 = a.ReadU16(c.S0 + 6);
                c.A0 = c.A0 - 8u;
                c.A0 = c.A0 + c.V0;
                c.V1 = c.V1 + 32u;
                a.WriteU16(c.S0 + 2, (ushort)c.A0);
                a.WriteU16(c.S0 + 6, (ushort)c.V1);
            }
            // The step repeats while the rebound velocity is below -8191: -0xC000 keeps this step,
            // and -0x1800 advances it.
            c.V0 = a.ReadU32(c.S1 + 12);
            c.V0 = ((((int)c.V0 < -8191) ? 1u : 0u) != 0) ? 1u : 0u;
            if (c.V0 != 0)
            {
                goto L_801A04D0;
            }
            goto L_8019FB64;
        // Writes 929 into four table entries starting at index 223 or 192, chosen by +48, in the
        // same way the setup step writes 814, then advances.
        L_8019F9EC:
            c.V0 = a.ReadU16(c.S1 + 48);
            if (c.V0 == 0)
            {
                c.A1 = 192u;
            }
            else
            {
                c.A1 = 192u;
                c.A1 = 223u;
            }
            c.A2 = 929u;
            c.A0 = 3u;
        L_8019FA08:
            Interrupts.Poll(c, m);
            c.V0 = c.A1 << 1;
            c.A1 += 32u;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 + 12420);
            c.A0 -= 1u;
            c.V0 += c.V1;
            if ((int)c.A0 >= 0)
            {
                a.WriteU16(c.V0, (ushort)c.A2);
                goto L_8019FA08;
            }
            a.WriteU16(c.V0, (ushort)c.A2);
            goto L_8019FB64;
        // Waits for bit 7 (value 128) of the word whose bit 0 the L_8019F938 block tests.
        L_8019FA48:
            c.V0 = 2149056512u;
            c.V0 = a.ReadU32(c.V0 + 2908);
            c.V0 &= 128u;
            if (c.V0 != 0)
            {
                goto L_8019FB64;
            }
            goto L_801A04D0;
        // Upward step: subtracts 16384 from the 32-bit value at +4 on each call.
        L_8019FA7C:
            c.V0 = a.ReadU32(c.S1 + 4);
            c.V1 = 2147745792u;
            c.V1 = a.ReadU32(c.V1 - 13928);
            c.V0 = c.V0 - 16384u;
            c.V1 &= 1u;
            // When bit 0 of the word at 2147745792-13928 is set, the node that
            // RBO2_FindFirstUnkPrim returns from the chain at +124 is flagged at +43. That node
            // gets +10 = 92, +50 = 2, and x at +8 of the entity x - 8 plus a random 0 to 15.
            if (c.V1 == 0)
            {
                a.WriteU32(c.S1 + 4, c.V0);
            }
            else
            {
                a.WriteU32(c.S1 + 4, c.V0);
                c.S0 = a.ReadU32(c.S1 + 124);
                c.A0 = a.ReadU32(c.S0);
                c.RA = 2149186584u;
                RBO2_FindFirstUnkPrim(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    a.WriteU8(c.S0 + 43, (byte)c.V0);
                    c.RA = 2149186604u;
                    Random_rbo2(c, m);
                    c.A0 = a.ReadU16(c.S1 + 2);
                    c.V1 = 92u;
                    a.WriteU16(c.S0 + 10, (ushort)c.V1);
                    c.V1 = 2u;
                    c.V0 = c.V0 & 15u;
                    a.WriteU16(c.S0 + 50, (ushort)c.V1);
                    c.A0 = c.A0 + c.V0;
                    c.A2 = c.A0 - 8u;
                    a.WriteU16(c.S0 + 8, (ushort)c.A2);
                }
            }
            // Writes 814 into (122 - signed +6) >> 4 entries, starting at index 288 or 319 by +48
            // and stepping down by 32. At +6 = 58 that is 4 entries; at 122 or more it is none.
            c.A1 = 288u;
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 6);
            c.V1 = 122u;
            c.V1 = c.V1 - c.V0;
            c.V0 = a.ReadU16(c.S1 + 48);
            if (c.V0 == 0)
            {
                c.V1 = (uint)((int)c.V1 >> 4);
            }
            else
            {
                c.V1 = (uint)((int)c.V1 >> 4);
                c.A1 = 319u;
            }
            if ((int)c.V1 <= 0)
            {
                c.A0 = 0u;
            }
            else
            {
                c.A0 = 0u;
                c.A3 = 814u;
                c.A2 = c.V1;
            L_8019FB30:
                Interrupts.Poll(c, m);
                c.V0 = c.A1 << 1;
                c.V1 = 2147942400u;
                c.V1 = a.ReadU32(c.V1 + 12420);
                c.A0 = c.A0 + 1u;
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.V0, (ushort)c.A3);
                c.V0 = ((((int)c.A0 < (int)c.A2) ? 1u : 0u) != 0) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.A1 -= 32u;
                    goto L_8019FB30;
                }
                c.A1 -= 32u;
            }
            // +128 is set to 32 on each call, and the step advances once signed +6 drops below 58.
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 6);
            c.V1 = 32u;
            c.V0 = ((((int)c.V0 < 58) ? 1u : 0u) != 0) ? 1u : 0u;
            if (c.V0 == 0)
            {
                a.WriteU16(c.S1 + 128, (ushort)c.V1);
            }
            else
            {
                a.WriteU16(c.S1 + 128, (ushort)c.V1);
                c.V0 = a.ReadU16(c.S1 + 44);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 44, (ushort)c.V0);
            }
        // Also reached directly from the table: each chain node flagged at +43 gains 2 in +10 per
        // call. When +10 reaches 161, its +50 becomes 8 and the flag clears.
        L_8019FB5C:
            c.S0 = a.ReadU32(c.S1 + 124);
            if (c.S0 != 0)
            {
                c.V1 = 8u;
            L_8019FB68:
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU8(c.S0 + 43);
                if (c.V0 != 0)
                {
                    c.V0 = a.ReadU16(c.S0 + 10);
                    c.V0 = c.V0 + 2u;
                    a.WriteU16(c.S0 + 10, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = ((((int)c.V0 < 161) ? 1u : 0u) != 0) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        a.WriteU16(c.S0 + 50, (ushort)c.V1);
                        a.WriteU8(c.S0 + 43, (byte)0);
                    }
                }
                c.S0 = a.ReadU32(c.S0);
                if (c.S0 != 0)
                {
                    goto L_8019FB68;
                }
            }
            // Decrements the countdown at +128 and tests only its low 16 bits, so the step
            // advances on the call that takes it to 0. After the upward step stores 32, that is
            // the 32nd decrement.
            c.V0 = a.ReadU16(c.S1 + 128);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != 0)
            {
                goto L_801A04D0;
            }
        // Advances the step by one; each block that completes jumps here.
        L_8019FB64:
            c.V0 = a.ReadU16(c.S1 + 44);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 44, (ushort)c.V0);
        }
    // Restores RA, S1 and S0 and releases the 80-byte frame.
    L_801A04D0:
        c.RA = a.ReadU32(c.SP + 72);
        c.S1 = a.ReadU32(c.SP + 68);
        c.S0 = a.ReadU32(c.SP + 64);
        c.SP += 80u;
    }
    /// <summary>
    /// PreHook.Run receives the script entry and context first, and a false result skips the body.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_CutsceneUnk1(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(ScriptFunctions_rbo2.RBO2_CutsceneUnk1, c, m))
        {
            return;
        }
        RBO2_CutsceneUnk1_Impl(c, m);
    }

    /// <summary>
    /// Uses only V0, V1 and At and takes no arguments. Below 2149253120 it stores 2 at -6048 and
    /// -6050, zero halfwords at -6046 and -6042, bytes 0 and 8 at -6038 and -6037, and at -6054 the
    /// halfword from -6052 plus 20 (100 gives 120).
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_CutsceneUnk1_Impl(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.V0 = 2u;
        c.At = 2149253120u;
        a.WriteU16(c.At - 6048, (ushort)c.V0);
        c.At = 2149253120u;
        a.WriteU16(c.At - 6050, (ushort)c.V0);
        c.V0 = 2149253120u;
        c.V0 = a.ReadU16(c.V0 - 6052);
        c.V1 = 8u;
        c.At = 2149253120u;
        a.WriteU16(c.At - 6046, (ushort)0);
        c.At = 2149253120u;
        a.WriteU16(c.At - 6042, (ushort)0);
        c.At = 2149253120u;
        a.WriteU8(c.At - 6038, (byte)0);
        c.At = 2149253120u;
        a.WriteU8(c.At - 6037, (byte)c.V1);
        c.V0 += 20u;
        c.At = 2149253120u;
        a.WriteU16(c.At - 6054, (ushort)c.V0);
    }

    /// <summary>
    /// The body runs only when PreHook.Run returns true for this entry.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019FDC4_rbo2(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(ScriptFunctions_rbo2.func_8019FDC4_rbo2, c, m))
        {
            return;
        }
        func_8019FDC4_rbo2_Impl(c, m);
    }

    /// <summary>
    /// Reserves and fills a record chain for the value in A0, and returns 1 in V0 when an index is
    /// obtained and 0 otherwise.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_8019FDC4_rbo2_Impl(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 32u;
        a.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        c.A0 = 6u;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14408);
        c.A1 = 7u;
        a.WriteU32(c.SP + 24, c.RA);
        a.WriteU32(c.SP + 16, c.S0);
        c.RA = 2149187052u;
        // Calls the allocation routine used by the entity setup step, here with 6 and 7. The
        // sign-extended index is stored at 2149253120-6004; on -1, 0 is stored there instead and
        // the method returns.
        Dispatcher.Call(c, m, c.V0);
        c.S0 = 2149253120u;
        c.S0 = c.S0 - 6004;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 4294967295u;
        if (c.V0 != c.V1)
        {
            a.WriteU32(c.S0, c.V0);
        }
        else
        {
            a.WriteU32(c.S0, c.V0);
            a.WriteU32(c.S0, 0u);
            c.V0 = 0u;
            goto L_801A07BC;
        }
        // Before the globals reset, A0 is kept at -6060, the halfword at -6000 is cleared, and
        // -6008 and -6012 are set to -1.
        c.At = 2149253120u;
        a.WriteU32(c.At - 6060, c.S1);
        c.At = 2149253120u;
        a.WriteU16(c.At - 6000, (ushort)0);
        c.At = 2149253120u;
        a.WriteU32(c.At - 6008, c.V1);
        c.At = 2149253120u;
        a.WriteU32(c.At - 6012, c.V1);
        c.RA = 2149187132u;
        RBO2_CutsceneUnk1(c, m);
        // Converts the stored index into a record pointer with the same 52-byte scaling as the
        // entity setup. The head and the next five nodes are saved at -6036 through -6016 in chain
        // order, and each gets +50 = 8.
        c.V1 = a.ReadU32(c.S0);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 += 28652u;
        c.V0 = c.V0 + c.V1;
        c.At = 2149253120u;
        a.WriteU32(c.At - 6036, c.V0);
        c.V1 = a.ReadU32(c.V0);
        c.A2 = 8u;
        a.WriteU16(c.V0 + 50, (ushort)c.A2);
        c.At = 2149253120u;
        a.WriteU32(c.At - 6032, c.V1);
        c.V0 = a.ReadU32(c.V1);
        a.WriteU16(c.V1 + 50, (ushort)c.A2);
        c.At = 2149253120u;
        a.WriteU32(c.At - 6028, c.V0);
        c.V1 = a.ReadU32(c.V0);
        a.WriteU16(c.V0 + 50, (ushort)c.A2);
        c.At = 2149253120u;
        a.WriteU32(c.At - 6024, c.V1);
        c.A0 = a.ReadU32(c.V1);
        a.WriteU16(c.V1 + 50, (ushort)c.A2);
        c.At = 2149253120u;
        a.WriteU32(c.At - 6020, c.A0);
        c.A1 = a.ReadU32(c.A0);
        c.V0 = 1u;
        a.WriteU16(c.A0 + 50, (ushort)c.A2);
        c.At = 2149253120u;
        a.WriteU32(c.At - 6016, c.A1);
        // The sixth node gets +7 = 4. The seventh, reached through its link but not saved, gets +7
        // = 3, byte triples 255, 0, 0 at +4, +16, +28 and +40, halfwords 4 at +8/+32 and 248 at
        // +20/+44, and 509 at +38.
        c.V1 = a.ReadU32(c.A1);
        c.A0 = 4u;
        a.WriteU8(c.A1 + 7, (byte)c.A0);
        c.A0 = 3u;
        a.WriteU16(c.A1 + 50, (ushort)c.A2);
        c.A1 = 255u;
        a.WriteU8(c.V1 + 7, (byte)c.A0);
        c.A0 = 4u;
        a.WriteU8(c.V1 + 40, (byte)c.A1);
        a.WriteU8(c.V1 + 28, (byte)c.A1);
        a.WriteU8(c.V1 + 16, (byte)c.A1);
        a.WriteU8(c.V1 + 4, (byte)c.A1);
        a.WriteU8(c.V1 + 41, (byte)0);
        a.WriteU8(c.V1 + 29, (byte)0);
        a.WriteU8(c.V1 + 17, (byte)0);
        a.WriteU8(c.V1 + 5, (byte)0);
        a.WriteU8(c.V1 + 42, (byte)0);
        a.WriteU8(c.V1 + 30, (byte)0);
        a.WriteU8(c.V1 + 18, (byte)0);
        a.WriteU8(c.V1 + 6, (byte)0);
        a.WriteU16(c.V1 + 32, (ushort)c.A0);
        a.WriteU16(c.V1 + 8, (ushort)c.A0);
        c.A0 = 248u;
        a.WriteU16(c.V1 + 44, (ushort)c.A0);
        a.WriteU16(c.V1 + 20, (ushort)c.A0);
        c.A0 = 509u;
        a.WriteU16(c.V1 + 38, (ushort)c.A0);
        a.WriteU16(c.V1 + 50, (ushort)c.A2);
        // The eighth node gets +7 = 1, halfwords 3 and 47 at +8/+10, byte 74 at +13, 255 in +4
        // through +6, and 508 at +38. No link along this walk is tested for zero.
        c.V1 = a.ReadU32(c.V1);
        c.A0 = 1u;
        a.WriteU8(c.V1 + 7, (byte)c.A0);
        c.A0 = 3u;
        a.WriteU16(c.V1 + 8, (ushort)c.A0);
        c.A0 = 47u;
        a.WriteU16(c.V1 + 10, (ushort)c.A0);
        c.A0 = 74u;
        a.WriteU8(c.V1 + 13, (byte)c.A0);
        c.A0 = 508u;
        a.WriteU8(c.V1 + 6, (byte)c.A1);
        a.WriteU8(c.V1 + 5, (byte)c.A1);
        a.WriteU8(c.V1 + 4, (byte)c.A1);
        a.WriteU16(c.V1 + 38, (ushort)c.A0);
        a.WriteU16(c.V1 + 50, (ushort)c.A2);
    // Restores RA, S1, S0 and the 32-byte frame. V0 is 1 after the chain setup and 0 after the
    // failure branch.
    L_801A07BC:
        c.RA = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP += 32u;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_CutsceneUnk3(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(ScriptFunctions_rbo2.RBO2_CutsceneUnk3, c, m))
        {
            return;
        }
        RBO2_CutsceneUnk3_Impl(c, m);
    }
    
    /// <summary>
    /// Calls SoTN_main.ClearImage with A0 pointing at four halfwords at SP+16 (0, row * 12 + 384,
    /// 64 and 12) and 0 in the other three arguments. Row 2 gives 408, so consecutive rows give
    /// adjacent 12-high areas that do not overlap.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_CutsceneUnk3_Impl(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 32u;
        // The row in A0 is cut to a signed 16-bit value first, so 0xFFFF acts as -1 and gives 372.
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + 384;
        a.WriteU16(c.SP + 18, (ushort)c.V0);
        c.V0 = 64u;
        a.WriteU16(c.SP + 20, (ushort)c.V0);
        c.V0 = 12u;
        c.A0 = c.SP + 16u;
        c.A1 = 0u;
        c.A2 = 0u;
        c.A3 = 0u;
        a.WriteU32(c.SP + 24, c.RA);
        a.WriteU16(c.SP + 16, (ushort)0u);
        a.WriteU16(c.SP + 22, (ushort)c.V0);
        c.RA = 2149187540u;
        SoTN_main.ClearImage(c, m);
        c.RA = a.ReadU32(c.SP + 24);
        c.SP += 32u;
    }

    /// <summary>
    /// RBO2_CutsceneUnk4_Impl runs only when PreHook.Run returns true for this entry.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void RBO2_CutsceneUnk4(CpuContext c, IMemory m)
    {
        if (!PreHook.Run(ScriptFunctions_rbo2.RBO2_CutsceneUnk4, c, m))
        {
            return;
        }
        RBO2_CutsceneUnk4_Impl(c, m);
    }
}
