using System.Runtime.CompilerServices;
using System;
using ZalriVel;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
namespace Recompiled;
public static partial class SoTN_st0
{
#if false // Left out of the build (see README): needs CollectHeart_st0, which nothing defines
    /// <summary>
    /// Per-call update of one drop entity, whose pointer arrives in A0 and stays in S0. The
    /// halfword at +48 holds the kind in its low 15 bits and a flag in bit 15. The halfword at +44
    /// is the step, and it picks a handler through an address table.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityPrizeDrop_st0(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException for any IMemory that is not PSMemory, and every
        // access below goes through mem.
        var mem = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Reserves an 80-byte frame and saves S0, S1 and RA at +64, +68 and +72. L_801B6B48 reads
        // them back from the same offsets, so the two places must keep matching offsets.
        c.SP = c.SP - 80;
        mem.WriteU32(c.SP + 64, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 72, c.RA);
        mem.WriteU32(c.SP + 68, c.S1);
        c.V0 = mem.ReadU16(c.S0 + 48);
        c.V1 = mem.ReadU16(c.S0 + 44);
        if (c.V1 == 0)
        {
            // Bit 15 is masked off so kind tests only see 0 to 32767. The flag is read again from
            // +48 by the countdown handlers, which freeze while it is set.
            c.S1 = c.V0 & 32767;
        }
        else
        {
            // Animation runs only once the step is nonzero. The table has one 4-byte entry per
            // kind, so kind 3 reads the word at table + 12.
            c.S1 = c.V0 & 32767;
            c.V0 = c.S1 << 2;
            c.At = 2149056512U;
            c.At = c.At + c.V0;
            c.A0 = mem.ReadU32(c.At + 7448);
            c.A1 = c.S0;
            c.RA = 2149278616U;
            AnimateEntity_st0(c, m);
            c.V0 = mem.ReadU16(c.S0 + 44);
            if (c.V0 == 0)
            {
                c.V0 = (uint)((c.V0 < 5) ? 1 : 0);
            }
            else
            {
                // Steps 1 to 4 jump straight to step 5 whenever the byte at +72 is nonzero. Step 0
                // and steps 5 and up are left alone.
                c.V0 = (uint)((c.V0 < 5) ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU8(c.S0 + 72);
                    if (c.V0 == 0)
                    {
                        c.V0 = 5U;
                    }
                    else
                    {
                        c.V0 = 5U;
                        mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
                    }
                }
            }
        }
        // +22 is reset to 256 on every call. It becomes 33119 only when the byte at +109 is 24 or
        // more, bit 1 of the global word is clear, and the whole halfword at +48 (flag bit
        // included) is not 1.
        c.V0 = mem.ReadU8(c.S0 + 109);
        c.V1 = 256U;
        c.V0 = (uint)((c.V0 < 24U) ? 1 : 0);
        if (c.V0 != 0)
        {
            mem.WriteU16(c.S0 + 22, (ushort)(c.V1));
        }
        else
        {
            mem.WriteU16(c.S0 + 22, (ushort)(c.V1));
            c.V0 = (uint)(2147745792 - 14140);
            c.V0 = mem.ReadU32(c.V0);
            c.V0 = c.V0 & 2;
            if (c.V0 != 0)
            {
                c.V0 = 1U;
            }
            else
            {
                c.V0 = 1U;
                c.V1 = mem.ReadU16(c.S0 + 48);
                if (c.V1 == c.V0)
                {
                    c.V0 = 33119U;
                }
                else
                {
                    c.V0 = 33119U;
                    mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
                }
            }
        }
        // Steps 8 and above skip the table, so no handler runs and the method returns.
        c.V1 = mem.ReadU16(c.S0 + 44);
        c.V0 = (uint)((c.V1 < 8U) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            // The step times 4 indexes a table of handler addresses, so step 5 reads the entry at
            // table + 20.
            c.V0 = c.V1 << 2;
            c.At = 2149187584U;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 31884);
            // Each known handler address is matched to its label here. An entry that matches none
            // is called through the dispatcher instead.
            uint op = c.V0;
            if (op <= 0x801B6774U)
            {
                if (op <= 0x801B6530U)
                {
                    if (op == 0x801B6430U)
                    {
                        goto L_801B6430;
                    }
                    if (op == 0x801B64C4U)
                    {
                        goto L_801B64C4;
                    }
                    if (op == 0x801B6530U)
                    {
                        goto L_801B6530;
                    }
                }
                else if (op <= 0x801B66C4U)
                {
                    if (op == 0x801B6664U)
                    {
                        goto L_801B6664;
                    }
                    if (op == 0x801B66C4U)
                    {
                        goto L_801B66C4;
                    }
                }
                else
                {
                    if (op == 0x801B66FCU)
                    {
                        goto L_801B66FC;
                    }
                    if (op == 0x801B6774U)
                    {
                        goto L_801B6774;
                    }
                }
            }
            else if (op <= 0x801B6DD0U)
            {
                if (op == 0x801B6B48U)
                {
                    goto L_801B6B48;
                }
                if (op == 0x801B6DB8U)
                {
                    goto L_801B6DB8;
                }
                if (op == 0x801B6DD0U)
                {
                    goto L_801B6DD0;
                }
            }
            else if (op <= 0x801B7090U)
            {
                if (op == 0x801B6FACU)
                {
                    goto L_801B6FAC;
                }
                if (op == 0x801B7090U)
                {
                    goto L_801B7090;
                }
            }
            else
            {
                if (op == 0x801B70DCU)
                {
                    goto L_801B70DC;
                }
                if (op == 0x801B714CU)
                {
                    goto L_801B714C;
                }
            }
            Dispatcher.Call(c, m, c.V0);
            return;
        L_801B6430:
            c.A0 = (uint)(2149056512 + 1408);
            c.RA = 2149278784U;
            InitializeEntity_st0(c, m);
            c.V0 = mem.ReadU16((uint)(2148073472 + 29704));
            mem.WriteU8(c.S0 + 24, (byte)(0));
            c.V0 = c.V0 - 20;
            mem.WriteU16(c.S0 + 36, (ushort)(c.V0));
            c.V0 = (uint)((c.S1 < 23U) ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = c.S1 - 14;
            }
            else
            {
                c.V0 = c.S1 - 14;
                mem.WriteU16(c.S0 + 48, (ushort)(0));
                c.S1 = 0U;
                c.V0 = c.S1 - 14;
            }
            // S1 - 14 is unsigned, so the < 9 test admits only kinds 14 to 22; kind 5 gives
            // 0xFFFFFFF7 and fails. A kind equal to the table halfword chosen by the global word
            // (at index * 2) becomes kind 1 in +48.
            c.V0 = (uint)((c.V0 < 9U) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = c.S1 & 65535;
            }
            else
            {
                c.A0 = c.S1 & 65535;
                c.V0 = mem.ReadU32((uint)(2148073472 + 31740));
                c.V0 = c.V0 << 1;
                c.At = 2149056512U;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU16(c.At + 7388);
                if (c.S1 != c.V0)
                {
                    c.S1 = 1U;
                }
                else
                {
                    c.S1 = 1U;
                    mem.WriteU16(c.S0 + 48, (ushort)(c.S1));
                    c.A0 = c.S1 & 65535;
                }
            }
            // After the rewrite above, kinds 0 and 2 get the byte at +70 set to 4.
            if (c.A0 == 0)
            {
                c.V0 = 2U;
            }
            else
            {
                c.V0 = 2U;
                if (c.A0 != c.V0)
                {
                    goto L_801B6B48;
                }
            }
            c.V0 = 4U;
            mem.WriteU8(c.S0 + 70, (byte)(c.V0));
            goto L_801B6B48;
        L_801B64C4:
            c.A2 = c.SP + 16;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
            c.V0 = (uint)(2147745792 - 14404);
            c.V0 = mem.ReadU32(c.V0);
            c.A3 = 0U;
            c.RA = 2149278948U;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 7;
            if (c.V0 != 0)
            {
                c.A0 = c.S0;
                c.RA = 2149278976U;
                DestroyEntity_st0(c, m);
            }
            else
            {
                c.V0 = mem.ReadU16(c.S0 + 44);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
            }
            // Kind 0 gets +132 = 0xFFFF0000 (-65536 as a signed word) and +136 = 2048, even when
            // it was destroyed just above.
            if (c.S1 != 0)
            {
                c.V0 = 4294901760U;
                goto L_801B6B48;
            }
            c.V0 = 4294901760U;
            mem.WriteU32(c.S0 + 132, c.V0);
            c.V0 = 2048U;
            mem.WriteU16(c.S0 + 136, (ushort)(c.V0));
            goto L_801B6B48;
        L_801B6530:
            c.V0 = mem.ReadU32(c.S0 + 8);
            if ((int)c.V0 >= 0)
            {
                c.A2 = c.SP + 16;
            }
            else
            {
                c.A2 = c.SP + 16;
                c.A3 = 0U;
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
                c.V0 = (uint)(2147745792 - 14404);
                c.V0 = mem.ReadU32(c.V0);
                c.A1 = c.A1 - 7;
                c.RA = 2149279072U;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 5;
                if (c.V0 != 0)
                {
                    mem.WriteU32(c.S0 + 12, (uint)(0));
                }
            }
            c.RA = 2149279104U;
            MoveEntity_st0(c, m);
            // The second probe is at y + 7, after the move.
            c.A2 = c.SP + 16;
            c.A3 = 0U;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
            c.V0 = (uint)(2147745792 - 14404);
            c.V0 = mem.ReadU32(c.V0);
            c.A1 = c.A1 + 7;
            c.RA = 2149279140U;
            Dispatcher.Call(c, m, c.V0);
            // Kinds other than 0 land only when the probe hits in bit 0 or 2 and +12 is positive.
            // Landing zeroes +8 and +12, loads 240 into the byte timer at +128, adds the halfword
            // at SP+40 (offset 24 of the probe result) to y, and advances the step. Without a
            // landing the entity falls; both paths then run the field collision.
            if (c.S1 != 0)
            {
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 5;
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU32(c.S0 + 12);
                    if ((int)c.V0 <= 0)
                    {
                        c.V0 = 240U;
                    }
                    else
                    {
                        c.V0 = 240U;
                        mem.WriteU32(c.S0 + 8, (uint)(0));
                        mem.WriteU32(c.S0 + 12, (uint)(0));
                        c.A0 = mem.ReadU16(c.SP + 40);
                        c.V1 = mem.ReadU16(c.S0 + 44);
                        mem.WriteU8(c.S0 + 128, (byte)(c.V0));
                        c.V0 = mem.ReadU16(c.S0 + 6);
                        c.V1 = c.V1 + 1;
                        c.V0 = c.V0 + c.A0;
                        mem.WriteU16(c.S0 + 6, (ushort)(c.V0));
                        mem.WriteU16(c.S0 + 44, (ushort)(c.V1));
                        goto L_CheckCollision;
                    }
                }
                c.RA = 2149279236U;
                FallEntity_st0(c, m);
            L_CheckCollision:
                c.A0 = (uint)(2149056512 + 7540);
                c.A1 = 2U;
                c.RA = 2149279252U;
                CheckFieldCollision_st0(c, m);
                goto L_801B6B48;
            }
            // Kind 0 lands on any hit in bit 0 or 2, whatever the sign of +12, and gets a timer of
            // 96. It uses PrizeDropFall_st0 in place of the fall and collision pair.
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 == 0)
            {
                c.V0 = 96U;
            }
            else
            {
                c.V0 = 96U;
                c.A0 = mem.ReadU16(c.SP + 40);
                c.V1 = mem.ReadU16(c.S0 + 44);
                mem.WriteU8(c.S0 + 128, (byte)(c.V0));
                c.V0 = mem.ReadU16(c.S0 + 6);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 + c.A0;
                mem.WriteU16(c.S0 + 6, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 44, (ushort)(c.V1));
                goto L_801B6B48;
            }
            c.RA = 2149279324U;
            PrizeDropFall_st0(c, m);
            goto L_801B6B48;
        L_801B6664:
            c.S1 = c.S1 & 65535;
            c.A0 = c.S1;
            c.RA = 2149279344U;
            PrizeDropFall2_st0(c, m);
            c.V0 = mem.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & 32768;
            if (c.V0 != 0)
            {
                goto L_801B6B48;
            }
            c.V0 = mem.ReadU8(c.S0 + 128);
            c.V0 = c.V0 - 1;
            mem.WriteU8(c.S0 + 128, (byte)(c.V0));
            c.V0 = c.V0 & 255;
            if (c.V0 != 0)
            {
                goto L_801B6B48;
            }
            if (c.S1 != 0)
            {
                c.V0 = 80U;
            }
            else
            {
                c.V0 = 80U;
                c.V0 = 64U;
            }
            mem.WriteU8(c.S0 + 128, (byte)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
            goto L_801B6B48;
        L_801B66C4:
            c.A0 = c.S1;
            c.RA = 2149279436U;
            PrizeDropFall2_st0(c, m);
            c.V0 = mem.ReadU8(c.S0 + 128);
            c.V1 = c.V0 + 255;
            c.V0 = c.V1;
            mem.WriteU8(c.S0 + 128, (byte)(c.V0));
            c.V0 = c.V0 & 255;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 & 2;
                goto L_DestroyPrize;
            }
            c.V0 = c.V1 & 2;
            if (c.V0 == 0)
            {
                goto L_801B6B48;
            }
            mem.WriteU16(c.S0 + 86, (ushort)(0));
            goto L_801B6B48;
        L_801B66FC:
            c.A0 = c.S1 & 65535;
            c.V0 = (uint)((c.A0 < 2U) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = (uint)((c.A0 < 12U) ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((c.A0 < 12U) ? 1 : 0);
                c.RA = 2149279508U;
                CollectHeart_st0(c, m);
                goto L_801B6B48;
            }
            if (c.V0 == 0)
            {
                c.V0 = (uint)((c.A0 < 14U) ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((c.A0 < 14U) ? 1 : 0);
                c.RA = 2149279532U;
                CollectGold_st0(c, m);
                goto L_801B6B48;
            }
            if (c.V0 == 0)
            {
                c.V0 = (uint)((c.A0 < 23U) ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((c.A0 < 23U) ? 1 : 0);
                c.RA = 2149279556U;
                CollectDummy_st0(c, m);
                goto L_801B6B48;
            }
            if (c.V0 != 0)
            {
                c.RA = 2149279580U;
                CollectSubweapon_st0(c, m);
                goto L_801B6B48;
            }
        L_DestroyPrize:
            c.A0 = c.S0;
            c.RA = 2149279596U;
            DestroyEntity_st0(c, m);
            goto L_801B6B48;
        L_801B6774:
            c.V1 = mem.ReadU16(c.S0 + 46);
            c.V0 = 1U;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.V0 = c.S1 - 14;
                        goto L_SparkleInit;
                    }
                    c.V0 = c.S1 - 14;
                    goto L_801B6B48;
                }
                c.V0 = 2U;
                if (c.V1 != c.V0)
                {
                    goto L_801B6B48;
                }
                goto L_SparkleGrow;
            L_SparkleInit:
                c.V0 = (uint)((c.V0 < 9U) ? 1 : 0);
                if (c.V0 == 0)
                {
                    mem.WriteU16(c.S0 + 86, (ushort)(0));
                }
                else
                {
                    mem.WriteU16(c.S0 + 86, (ushort)(0));
                    c.V0 = mem.ReadU32((uint)(2148073472 + 31740));
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512U;
                    c.At = c.At + c.V0;
                    c.V0 = mem.ReadU16(c.At + 7388);
                    if (c.S1 != c.V0)
                    {
                        c.A0 = 4U;
                        goto L_SparkleAllocPrim;
                    }
                    c.A0 = 4U;
                    c.S1 = 1U;
                    mem.WriteU16(c.S0 + 48, (ushort)(c.S1));
                }
                c.A0 = 4U;
            L_SparkleAllocPrim:
                c.V0 = (uint)(2147745792 - 14408);
                c.V0 = mem.ReadU32(c.V0);
                c.A1 = 1U;
                c.RA = 2149279748U;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.A0 == c.V0)
                {
                    c.V0 = c.A0 << 1;
                    goto L_801B6B48;
                }
                // Computes index * 52 with shifts and adds, as ((i*2 + i)*4 + i)*4; index 3 gives
                // 156 bytes past the fixed base. The same pattern recurs wherever the index is
                // read back from +100.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936U;
                c.V1 = c.V1 + 28652;
                c.A1 = c.V0 + c.V1;
                // +100 keeps the index for later calls, and bit 23 (8388608) of the word at +52 is
                // set while the quad is held. The grow step clears it when the quad is handed
                // back.
                c.V0 = mem.ReadU32(c.S0 + 52);
                c.V1 = 8388608U;
                mem.WriteU32(c.S0 + 100, c.A0);
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S0 + 52, c.V0);
                c.V0 = 26U;
                mem.WriteU16(c.A1 + 26, (ushort)(c.V0));
                c.V0 = 368U;
                mem.WriteU16(c.A1 + 14, (ushort)(c.V0));
                c.V0 = 32U;
                mem.WriteU8(c.A1 + 48, (byte)(c.V0));
                mem.WriteU8(c.A1 + 24, (byte)(c.V0));
                mem.WriteU8(c.A1 + 49, (byte)(c.V0));
                mem.WriteU8(c.A1 + 37, (byte)(c.V0));
                // All four vertices start with each byte of their triples at 128. The grow step
                // lowers them by 8 per call.
                c.V0 = 128U;
                mem.WriteU8(c.A1 + 40, (byte)(c.V0));
                mem.WriteU8(c.A1 + 28, (byte)(c.V0));
                mem.WriteU8(c.A1 + 16, (byte)(c.V0));
                mem.WriteU8(c.A1 + 4, (byte)(c.V0));
                mem.WriteU8(c.A1 + 41, (byte)(c.V0));
                mem.WriteU8(c.A1 + 29, (byte)(c.V0));
                mem.WriteU8(c.A1 + 17, (byte)(c.V0));
                mem.WriteU8(c.A1 + 5, (byte)(c.V0));
                mem.WriteU8(c.A1 + 42, (byte)(c.V0));
                mem.WriteU8(c.A1 + 30, (byte)(c.V0));
                mem.WriteU8(c.A1 + 18, (byte)(c.V0));
                mem.WriteU8(c.A1 + 6, (byte)(c.V0));
                c.V0 = 8U;
                mem.WriteU8(c.A1 + 36, (byte)(0));
                mem.WriteU8(c.A1 + 12, (byte)(0));
                mem.WriteU8(c.A1 + 25, (byte)(0));
                mem.WriteU8(c.A1 + 13, (byte)(0));
                mem.WriteU16(c.A1 + 50, (ushort)(c.V0));
                // The quad's +38 is set one above the entity's +36.
                c.V0 = mem.ReadU16(c.S0 + 36);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.A1 + 38, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S0 + 46);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 46, (ushort)(c.V0));
                goto L_801B6B48;
            }
            // Sub-step 1 lands by the same rule as the falling handler above, but advances +46
            // instead of the step.
            c.RA = 2149279972U;
            MoveEntity_st0(c, m);
            c.A2 = c.SP + 16;
            c.A3 = 0U;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
            c.V0 = (uint)(2147745792 - 14404);
            c.V0 = mem.ReadU32(c.V0);
            c.A1 = c.A1 + 7;
            c.RA = 2149280008U;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU32(c.S0 + 12);
                if ((int)c.V0 > 0)
                {
                    c.V0 = mem.ReadU16(c.S0 + 6);
                    c.V1 = mem.ReadU16(c.S0 + 46);
                    mem.WriteU32(c.S0 + 8, (uint)(0));
                    mem.WriteU32(c.S0 + 12, (uint)(0));
                    c.A0 = mem.ReadU16(c.SP + 40);
                    c.V1 = c.V1 + 1;
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU16(c.S0 + 6, (ushort)(c.V0));
                    mem.WriteU16(c.S0 + 46, (ushort)(c.V1));
                    goto L_SparkleCollision;
                }
            }
            c.RA = 2149280092U;
            FallEntity_st0(c, m);
        L_SparkleCollision:
            c.A0 = (uint)(2149056512 + 7540);
            c.A1 = 2U;
            c.RA = 2149280108U;
            CheckFieldCollision_st0(c, m);
            // After this, while the halfword at +138 is nonzero, it counts down and the quad is
            // not moved. At zero the quad is set to a 2-by-2 square around the entity and +50
            // becomes 55.
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 138);
            mem.WriteU16(c.S0 + 86, (ushort)(0));
            if (c.V0 == 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                mem.WriteU16(c.S0 + 138, (ushort)(c.V0));
                goto L_801B6B48;
            }
            c.V1 = mem.ReadU32(c.S0 + 100);
            c.A0 = 2148007936U;
            c.A0 = c.A0 + 28652;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = mem.ReadU16(c.S0 + 2);
            c.A1 = c.V0 + c.A0;
            c.V1 = c.V1 - 1;
            mem.WriteU16(c.A1 + 32, (ushort)(c.V1));
            mem.WriteU16(c.A1 + 8, (ushort)(c.V1));
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.A1 + 44, (ushort)(c.V0));
            mem.WriteU16(c.A1 + 20, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V0 = c.V0 - 1;
            mem.WriteU16(c.A1 + 22, (ushort)(c.V0));
            mem.WriteU16(c.A1 + 10, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V1 = 55U;
            mem.WriteU16(c.A1 + 50, (ushort)(c.V1));
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.A1 + 46, (ushort)(c.V0));
            mem.WriteU16(c.A1 + 34, (ushort)(c.V0));
            goto L_801B6B48;

        // Growth: +138 counts up on each call. Up to 16 the half-size equals the count; from 17 on
        // it is 32 minus the count, and the vertex bytes drop by 8. Sixteen drops from 128 bring
        // the bytes to 0 at count 32, the same call on which the half-size reaches 0.
        L_SparkleGrow:
            c.A0 = c.S1;
            c.RA = 2149280264U;
            PrizeDropFall2_st0(c, m);
            c.V1 = mem.ReadU32(c.S0 + 100);
            c.A0 = mem.ReadU16(c.S0 + 138);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936U;
            c.V1 = c.V1 + 28652;
            c.A1 = c.V0 + c.V1;
            c.A0 = c.A0 + 1;
            c.V1 = c.A0;
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V0 < 17) ? 1 : 0);
            if (c.V0 == 0)
            {
                mem.WriteU16(c.S0 + 138, (ushort)(c.V1));
            }
            else
            {
                mem.WriteU16(c.S0 + 138, (ushort)(c.V1));
                c.A2 = c.V1;
                mem.WriteU16(c.S0 + 86, (ushort)(0));
                goto L_SparkleUpdateQuad;
            }
            c.V1 = 32U;
            c.A2 = c.V1 - c.A0;
            c.V0 = mem.ReadU8(c.A1 + 40);
            c.V1 = mem.ReadU8(c.A1 + 41);
            c.A0 = mem.ReadU8(c.A1 + 42);
            c.V0 = c.V0 - 8;
            c.V1 = c.V1 - 8;
            c.A0 = c.A0 - 8;
            mem.WriteU8(c.A1 + 40, (byte)(c.V0));
            mem.WriteU8(c.A1 + 28, (byte)(c.V0));
            mem.WriteU8(c.A1 + 16, (byte)(c.V0));
            mem.WriteU8(c.A1 + 4, (byte)(c.V0));
            mem.WriteU8(c.A1 + 41, (byte)(c.V1));
            mem.WriteU8(c.A1 + 29, (byte)(c.V1));
            mem.WriteU8(c.A1 + 17, (byte)(c.V1));
            mem.WriteU8(c.A1 + 5, (byte)(c.V1));
            mem.WriteU8(c.A1 + 42, (byte)(c.A0));
            mem.WriteU8(c.A1 + 30, (byte)(c.A0));
            mem.WriteU8(c.A1 + 18, (byte)(c.A0));
            mem.WriteU8(c.A1 + 6, (byte)(c.A0));
        L_SparkleUpdateQuad:
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 = c.V0 - c.A2;
            mem.WriteU16(c.A1 + 32, (ushort)(c.V0));
            mem.WriteU16(c.A1 + 8, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 2);
            c.V0 = c.A2 + c.V0;
            mem.WriteU16(c.A1 + 44, (ushort)(c.V0));
            mem.WriteU16(c.A1 + 20, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V0 = c.V0 - c.A2;
            mem.WriteU16(c.A1 + 22, (ushort)(c.V0));
            mem.WriteU16(c.A1 + 10, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V0 = c.A2 + c.V0;
            mem.WriteU16(c.A1 + 46, (ushort)(c.V0));
            mem.WriteU16(c.A1 + 34, (ushort)(c.V0));
            // At count 32 the quad index from +100 is passed to the global function and bit 23 of
            // +52 is cleared with mask 0xFF7FFFFF. The byte timer then gets 208, and the entity
            // goes back to step 3 with sub-step 0.
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 138);
            c.V0 = 32U;
            if (c.V1 == c.V0)
            {
                c.A0 = mem.ReadU32(c.S0 + 100);
                c.V0 = (uint)(2147745792 - 14412);
                c.V0 = mem.ReadU32(c.V0);
                c.RA = 2149280544U;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 4286513152U;
                c.A0 = c.A0 | 65535;
                c.V1 = mem.ReadU32(c.S0 + 52);
                c.V0 = 208U;
                mem.WriteU8(c.S0 + 128, (byte)(c.V0));
                c.V0 = 3U;
                mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 46, (ushort)(0));
                c.V1 = c.V1 & c.A0;
                mem.WriteU32(c.S0 + 52, c.V1);
            }
        }
    // Shared exit for the handlers above; restores what the prologue saved.
    L_801B6B48:
        c.RA = mem.ReadU32(c.SP + 72);
        c.S1 = mem.ReadU32(c.SP + 68);
        c.S0 = mem.ReadU32(c.SP + 64);
        c.SP = c.SP + 80;
        return;

    L_801B6DB8:
        c.A0 = (uint)(2149056512 + 1408);
        c.RA = 2149281224U;
        InitializeEntity_st0(c, m);
        mem.WriteU16(c.S0 + 124, (ushort)(0));
        goto L_ItemUpdateQuad;

    L_801B6DD0:
        c.A2 = c.SP + 16;
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
        c.V0 = (uint)(2147745792 - 14404);
        c.V0 = mem.ReadU32(c.V0);
        c.A3 = 0U;
        c.RA = 2149281264U;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 7;
        if (c.V0 != 0)
        {
            c.S1 = 0U;
            goto L_ItemDestroy;
        }
        c.S1 = 0U;
        c.S5 = 2149318656U;
        c.S5 = c.S5 + 9604;
        c.V0 = c.S1 << 16;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 = c.V0 + c.S5;
            c.V0 = mem.ReadU16(c.V0);
            if (c.V0 == 0)
            {
                c.V0 = c.S1 + 1;
                goto L_SlotSearchDone;
            }
            c.V0 = c.S1 + 1;
            c.S1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V0 < 32) ? 1 : 0);
            if (c.V0 == 0)
            {
                break;
            }
            c.V0 = c.S1 << 16;
        }
        c.V0 = c.S1 << 16;
    L_SlotSearchDone:
        c.V0 = c.S1 << 16;
        c.S4 = (uint)((int)c.V0 >> 16);
        // With no free slot (index reaches 32), or no quad (-1), the item is destroyed instead.
        c.V0 = (uint)(((int)c.S4 < 32) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.A0 = 4U;
        }
        else
        {
            c.A0 = 4U;
            c.V0 = (uint)(2147745792 - 14408);
            c.V0 = mem.ReadU32(c.V0);
            c.A1 = 1U;
            c.RA = 2149281384U;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.S3 != c.V0)
            {
                c.V1 = 8388608U;
                goto L_ItemSetupPrim;
            }
            c.V1 = 8388608U;
        }
        c.A0 = c.S0;
        c.RA = 2149281412U;
        DestroyEntity_st0(c, m);
        goto L_ItemReturn;
    L_ItemSetupPrim:
        c.V0 = mem.ReadU32(c.S0 + 52);
        // Writing 480 marks the slot as taken. The same slot index later picks the icon area.
        mem.WriteU32(c.S0 + 100, c.S3);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S0 + 52, c.V0);
        c.V0 = c.S4 << 1;
        c.V0 = c.V0 + c.S5;
        c.V1 = 480U;
        mem.WriteU16(c.V0, (ushort)(c.V1));
        // Ids below 169 read the icon pair from +44/+46 of a 52-byte entry. Ids from 169 on read
        // +24/+26 of a 32-byte entry in a second table at id - 169, so id 170 reads entry 1, 32
        // bytes in.
        c.V1 = c.S2 & 65535;
        c.V0 = (uint)((c.V1 < 169U) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 1;
        }
        else
        {
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V1 = (uint)(2147745792 - 14288);
            c.V1 = mem.ReadU32(c.V1);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.A0 = mem.ReadU16(c.V0 + 44);
            c.A1 = mem.ReadU16(c.V0 + 46);
            goto L_ItemLoadIcon;
        }
        c.S2 = c.S2 - 169;
        c.V0 = c.S2 & 65535;
        c.V1 = (uint)(2147745792 - 14284);
        c.V1 = mem.ReadU32(c.V1);
        c.V0 = c.V0 << 5;
        c.V0 = c.V0 + c.V1;
        c.A0 = mem.ReadU16(c.V0 + 24);
        c.A1 = mem.ReadU16(c.V0 + 26);
    L_ItemLoadIcon:
        c.V0 = (uint)(2147745792 - 14292);
        c.V0 = mem.ReadU32(c.V0);
        c.A2 = c.S4;
        c.RA = 2149281564U;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936U;
        c.V1 = c.V1 + 28652;
        c.A3 = c.V0 + c.V1;
        c.V1 = c.S1;
        // Each slot owns a 16-by-16 cell, with u = (slot & 7) * 16 and v = 128 + (slot & 24) * 2.
        // The quad is inset to u+1..u+15 and v+1..v+15, so slot 10 gives u 33..47 and v 145..159.
        c.A0 = c.V1 & 7;
        c.A0 = c.A0 << 4;
        c.A1 = c.A0 | 1;
        c.A0 = c.A0 | 15;
        c.V1 = c.V1 & 24;
        c.V1 = c.V1 << 1;
        c.A2 = c.V1 | 129;
        c.V1 = c.V1 | 143;
        c.V0 = 26U;
        mem.WriteU16(c.A3 + 26, (ushort)(c.V0));
        // +14 = 464 + slot, a different value for each slot. +124 = 128 starts the flash counter
        // used by the quad update.
        c.V0 = c.S1 + 464;
        mem.WriteU8(c.A3 + 49, (byte)(c.V1));
        mem.WriteU8(c.A3 + 37, (byte)(c.V1));
        c.V1 = 128U;
        mem.WriteU16(c.A3 + 14, (ushort)(c.V0));
        c.V0 = 6U;
        mem.WriteU8(c.A3 + 36, (byte)(c.A1));
        mem.WriteU8(c.A3 + 12, (byte)(c.A1));
        mem.WriteU8(c.A3 + 48, (byte)(c.A0));
        mem.WriteU8(c.A3 + 24, (byte)(c.A0));
        mem.WriteU8(c.A3 + 25, (byte)(c.A2));
        mem.WriteU8(c.A3 + 13, (byte)(c.A2));
        mem.WriteU16(c.A3 + 38, (ushort)(c.V1));
        mem.WriteU16(c.A3 + 50, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.S0 + 44);
        mem.WriteU16(c.S0 + 124, (ushort)(c.V1));
        goto L_ItemNextStep;

    L_801B6FAC:
        c.V0 = mem.ReadU32(c.S0 + 8);
        if ((int)c.V0 >= 0)
        {
            c.A2 = c.SP + 16;
        }
        else
        {
            c.A2 = c.SP + 16;
            c.A3 = 0U;
            c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
            c.V0 = (uint)(2147745792 - 14404);
            c.V0 = mem.ReadU32(c.V0);
            c.A1 = c.A1 - 7;
            c.RA = 2149281756U;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 != 0)
            {
                mem.WriteU32(c.S0 + 12, (uint)(0));
            }
        }
        c.RA = 2149281788U;
        MoveEntity_st0(c, m);
        c.A2 = c.SP + 16;
        c.A3 = 0U;
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 2);
        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 6);
        c.V0 = (uint)(2147745792 - 14404);
        c.V0 = mem.ReadU32(c.V0);
        c.A1 = c.A1 + 7;
        c.RA = 2149281824U;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = mem.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 5;
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU32(c.S0 + 12);
            if ((int)c.V0 <= 0)
            {
                c.V0 = 240U;
            }
            else
            {
                c.V0 = 240U;
                mem.WriteU32(c.S0 + 8, (uint)(0));
                mem.WriteU32(c.S0 + 12, (uint)(0));
                c.A0 = mem.ReadU16(c.SP + 40);
                c.V1 = mem.ReadU16(c.S0 + 44);
                mem.WriteU8(c.S0 + 128, (byte)(c.V0));
                c.V0 = mem.ReadU16(c.S0 + 6);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 + c.A0;
                mem.WriteU16(c.S0 + 6, (ushort)(c.V0));
                mem.WriteU16(c.S0 + 44, (ushort)(c.V1));
                goto L_ItemCheckCollision;
            }
        }
        c.RA = 2149281912U;
        FallEntity_st0(c, m);
    L_ItemCheckCollision:
        c.A0 = (uint)(2149056512 + 7540);
        c.A1 = 2U;
        c.RA = 2149281928U;
        CheckFieldCollision_st0(c, m);
        goto L_ItemUpdateQuad;

    L_801B7090:
        c.A0 = 1U;
        c.RA = 2149281944U;
        PrizeDropFall2_st0(c, m);
        c.V0 = mem.ReadU16(c.S0 + 48);
        c.V0 = c.V0 & 32768;
        if (c.V0 != 0)
        {
            goto L_ItemUpdateQuad;
        }
        c.V0 = mem.ReadU8(c.S0 + 128);
        c.V0 = c.V0 - 1;
        mem.WriteU8(c.S0 + 128, (byte)(c.V0));
        c.V0 = c.V0 & 255;
        if (c.V0 != 0)
        {
            c.V1 = 80U;
            goto L_ItemUpdateQuad;
        }
        c.V1 = 80U;
        c.V0 = mem.ReadU16(c.S0 + 44);
        mem.WriteU8(c.S0 + 128, (byte)(c.V1));
    L_ItemNextStep:
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S0 + 44, (ushort)(c.V0));
        goto L_ItemUpdateQuad;

    L_801B70DC:
        c.A0 = 1U;
        c.RA = 2149282020U;
        PrizeDropFall2_st0(c, m);
        c.V0 = mem.ReadU8(c.S0 + 128);
        c.A0 = c.V0 + 255;
        c.V0 = c.A0;
        mem.WriteU8(c.S0 + 128, (byte)(c.V0));
        c.V0 = c.V0 & 255;
        if (c.V0 == 0)
        {
            goto L_ItemDestroy;
        }
        c.V1 = mem.ReadU32(c.S0 + 100);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936U;
        c.V1 = c.V1 + 28652;
        c.A3 = c.V0 + c.V1;
        c.V0 = c.A0 & 2;
        if (c.V0 == 0)
        {
            c.V0 = 8U;
        }
        else
        {
            c.V0 = 8U;
            mem.WriteU16(c.A3 + 50, (ushort)(c.V0));
            goto L_ItemUpdateQuad;
        }
        c.V0 = 2U;
        mem.WriteU16(c.A3 + 50, (ushort)(c.V0));
        goto L_ItemUpdateQuad;

    L_801B714C:
        c.S1 = (uint)(2148073472 + 29712);
        c.V0 = mem.ReadU32(c.S1);
        if (c.V0 != 0)
        {
            c.A0 = mem.ReadU32((uint)(2148073472 + 29716));
            c.V0 = (uint)(2147745792 - 14412);
            c.V0 = mem.ReadU32(c.V0);
            c.RA = 2149282176U;
            Dispatcher.Call(c, m, c.V0);
            mem.WriteU32(c.S1, (uint)(0));
        }
        c.V0 = (uint)(2147745792 - 14372);
        c.V0 = mem.ReadU32(c.V0);
        c.A0 = 1660U;
        c.RA = 2149282200U;
        Dispatcher.Call(c, m, c.V0);
        // Ids below 169 are passed unchanged with category 0, and others as id - 169 with category
        // 2. The entry's first word is read into S1 before the call so it is kept across it, then
        // passed with 1 to the fixed-address routine.
        c.A0 = c.S2 & 65535;
        c.V0 = (uint)((c.A0 < 169U) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.A0 << 1;
        }
        else
        {
            c.V0 = c.A0 << 1;
            c.A1 = 0U;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V1 = (uint)(2147745792 - 14288);
            c.V1 = mem.ReadU32(c.V1);
            c.V0 = c.V0 << 2;
            goto L_ItemCollect;
        }
        c.S2 = c.S2 - 169;
        c.A0 = c.S2 & 65535;
        c.A1 = 2U;
        c.V1 = (uint)(2147745792 - 14284);
        c.V1 = mem.ReadU32(c.V1);
        c.V0 = c.A0 << 5;
    L_ItemCollect:
        c.V0 = c.V0 + c.V1;
        c.V1 = (uint)(2147745792 - 14260);
        c.V1 = mem.ReadU32(c.V1);
        c.S1 = mem.ReadU32(c.V0);
        c.RA = 2149282296U;
        Dispatcher.Call(c, m, c.V1);
        c.A0 = c.S1;
        c.A1 = 1U;
        c.RA = 2149282308U;
        Dispatcher.Call(c, m, 2149296088U);
    // Collection falls through into destruction and then into the quad update.
    L_ItemDestroy:
        c.A0 = c.S0;
        c.RA = 2149282316U;
        DestroyEntity_st0(c, m);
    L_ItemUpdateQuad:
        c.V0 = mem.ReadU16(c.S0 + 44);
        c.V0 = (uint)((c.V0 < 2U) ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V1 = mem.ReadU32(c.S0 + 100);
            c.A0 = 2148007936U;
            c.A0 = c.A0 + 28652;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = mem.ReadU16(c.S0 + 2);
            c.A3 = c.V0 + c.A0;
            c.V0 = c.V1 - 7;
            c.V1 = c.V1 + 7;
            mem.WriteU16(c.A3 + 32, (ushort)(c.V0));
            mem.WriteU16(c.A3 + 8, (ushort)(c.V0));
            mem.WriteU16(c.A3 + 44, (ushort)(c.V1));
            mem.WriteU16(c.A3 + 20, (ushort)(c.V1));
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V1 = c.V0 - 7;
            c.V0 = c.V0 + 7;
            mem.WriteU16(c.A3 + 22, (ushort)(c.V1));
            mem.WriteU16(c.A3 + 10, (ushort)(c.V1));
            mem.WriteU16(c.A3 + 46, (ushort)(c.V0));
            mem.WriteU16(c.A3 + 34, (ushort)(c.V0));
            // While +124 is nonzero it counts down, and all twelve vertex bytes switch between 255
            // and 128 on bit 1 of the new count. Counts 127 and 126 give 255; 125 and 124 give
            // 128.
            c.V0 = mem.ReadU16(c.S0 + 124);
            if (c.V0 == 0)
            {
                c.V1 = 65535U;
            }
            else
            {
                c.V1 = 65535U;
                c.V0 = mem.ReadU16(c.S0 + 124);
                c.V0 = c.V0 + c.V1;
                mem.WriteU16(c.S0 + 124, (ushort)(c.V0));
                c.V0 = c.V0 & 2;
                if (c.V0 != 0)
                {
                    c.V0 = 255U;
                }
                else
                {
                    c.V0 = 255U;
                    c.V0 = 128U;
                }
                mem.WriteU8(c.A3 + 42, (byte)(c.V0));
                mem.WriteU8(c.A3 + 30, (byte)(c.V0));
                mem.WriteU8(c.A3 + 18, (byte)(c.V0));
                mem.WriteU8(c.A3 + 6, (byte)(c.V0));
                mem.WriteU8(c.A3 + 41, (byte)(c.V0));
                mem.WriteU8(c.A3 + 29, (byte)(c.V0));
                mem.WriteU8(c.A3 + 17, (byte)(c.V0));
                mem.WriteU8(c.A3 + 5, (byte)(c.V0));
                mem.WriteU8(c.A3 + 40, (byte)(c.V0));
                mem.WriteU8(c.A3 + 28, (byte)(c.V0));
                mem.WriteU8(c.A3 + 16, (byte)(c.V0));
                mem.WriteU8(c.A3 + 4, (byte)(c.V0));
            }
        }
    L_ItemReturn:
        c.RA = mem.ReadU32(c.SP + 80);
        c.S5 = mem.ReadU32(c.SP + 76);
        c.S4 = mem.ReadU32(c.SP + 72);
        c.S3 = mem.ReadU32(c.SP + 68);
        c.S2 = mem.ReadU32(c.SP + 64);
        c.S1 = mem.ReadU32(c.SP + 60);
        c.S0 = mem.ReadU32(c.SP + 56);
        c.SP = c.SP + 88;
    }
#endif
}
