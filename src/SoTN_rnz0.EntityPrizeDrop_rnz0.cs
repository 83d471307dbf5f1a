using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rnz0
{
#if false // Left out of the build (see README): needs CollectSubweapon_rnz0, which nothing defines
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityPrizeDrop_rnz0(CpuContext c, IMemory m)
    {
        PSMemory ram = (PSMemory)m;
        // Entity pointer arrives in A0 and is kept in S0 for the whole routine. S0, S1 and RA are
        // saved in an 88-byte frame and restored at L_Return.
        c.SP = c.SP - 88u;
        ram.WriteU32(c.SP + 72u, c.S0);
        c.S0 = c.A0;
        ram.WriteU32(c.SP + 80u, c.RA);
        ram.WriteU32(c.SP + 76u, c.S1);
        // The halfword at +48 is the prize kind. Its top bit is a flag, so S1 keeps only bits
        // 0..14 (0..32767) and every later kind test sees the masked value.
        c.V0 = ram.ReadU16(c.S0 + 48u);
        c.V1 = ram.ReadU16(c.S0 + 44u);
        // Both arms set S1. Only a nonzero step at +44 runs AnimateEntity, with an animation
        // pointer taken from a table indexed by kind*4.
        if (c.V1 == 0)
        {
            c.S1 = c.V0 & 32767;
        }
        else
        {
            c.S1 = c.V0 & 32767;
            c.V0 = c.S1 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = ram.ReadU32(c.At + 5512u);
            c.A1 = c.S0;
            c.RA = 2149259900u;
            AnimateEntity_rnz0(c, m);
        }
        c.V0 = ram.ReadU16(c.S0 + 44u);
        // Unsigned range test: step-2 < 3 holds only for steps 2, 3 and 4. Step 0 or 1 wraps to a
        // huge value and fails. When the byte at +72 is set in that range, the step is forced to
        // 5.
        c.V0 = c.V0 - 2;
        c.V0 = c.V0 < 3 ? 1u : 0;
        if (c.V0 != 0)
        {
            c.V0 = ram.ReadU8(c.S0 + 72u);
            if (c.V0 == 0)
            {
                c.V0 = 5;
            }
            else
            {
                c.V0 = 5;
                ram.WriteU16(c.S0 + 44u, (ushort)(c.V0));
            }
        }
        // The halfword at +22 is cleared every call. It becomes 33119 only when the byte at +109
        // is 24 or more, bit 1 of the global word is clear, and the kind at +48 is not 1.
        c.V0 = ram.ReadU8(c.S0 + 109u);
        c.V0 = c.V0 < 24 ? 1u : 0;
        if (c.V0 != 0)
        {
            ram.WriteU16(c.S0 + 22u, (ushort)(0));
        }
        else
        {
            ram.WriteU16(c.S0 + 22u, (ushort)(0));
            c.V0 = 2147745792u;
            c.V0 = ram.ReadU32(c.V0 - 14140);
            c.V0 = c.V0 & 2;
            if (c.V0 != 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.V1 = ram.ReadU16(c.S0 + 48u);
                if (c.V1 == c.V0)
                {
                    c.V0 = 33119u;
                }
                else
                {
                    c.V0 = 33119u;
                    ram.WriteU16(c.S0 + 22u, (ushort)(c.V0));
                }
            }
        }
        // Steps 8 and above skip all handlers and only restore the frame. Steps 0..7 index a table
        // of handler addresses by step*4.
        c.V1 = ram.ReadU16(c.S0 + 44u);
        c.V0 = c.V1 < 8 ? 1u : 0;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.V0 = ram.ReadU32(c.At - 21396);
            uint switch_r_1 = c.V0;
            if (switch_r_1 <= 2149260828u)
            {
                if (switch_r_1 <= 2149260368u)
                {
                    if (switch_r_1 == 2149260052u)
                    {
                        goto L_801B1B14;
                    }
                    if (switch_r_1 == 2149260200u)
                    {
                        goto L_801B1BA8;
                    }
                    if (switch_r_1 == 2149260368u)
                    {
                        goto L_801B1C50;
                    }
                }
                else
                {
                    if (switch_r_1 == 2149260676u)
                    {
                        goto L_801B1D84;
                    }
                    if (switch_r_1 == 2149260772u)
                    {
                        goto L_801B1DE4;
                    }
                    if (switch_r_1 == 2149260828u)
                    {
                        goto L_801B1E1C;
                    }
                }
            }
            else if (switch_r_1 <= 2149262632u)
            {
                if (switch_r_1 == 2149260996u)
                {
                    goto L_801B1EC4;
                }
                if (switch_r_1 == 2149262544u)
                {
                    goto L_801B24D0;
                }
                if (switch_r_1 == 2149262632u)
                {
                    goto L_801B2528;
                }
            }
            else if (switch_r_1 <= 2149263412u)
            {
                if (switch_r_1 == 2149263184u)
                {
                    goto L_801B2750;
                }
                if (switch_r_1 == 2149263412u)
                {
                    goto L_801B2834;
                }
            }
            else
            {
                if (switch_r_1 == 2149263520u)
                {
                    goto L_801B28A0;
                }
                if (switch_r_1 == 2149263632u)
                {
                    goto L_801B2910;
                }
            }
            // A table entry matching none of the known handlers is run through the dispatcher
            // instead.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
        L_801B1B14:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2448u;
            c.RA = 2149260068u;
            InitializeEntity_rnz0(c, m);
            // The byte at +24 is cleared and +36 gets a global halfword minus 20.
            c.V0 = 2148073472u;
            c.V0 = ram.ReadU16(c.V0 + 29704u);
            ram.WriteU8(c.S0 + 24u, (byte)(0));
            c.V0 = c.V0 - 20;
            ram.WriteU16(c.S0 + 36u, (ushort)(c.V0));
            // Kinds 24 and up are replaced by 0, both in S1 and at +48. Then S1-14 wraps to a huge
            // value and the table check below is skipped.
            c.V0 = c.S1 < 24 ? 1u : 0;
            if (c.V0 != 0)
            {
                c.V0 = c.S1 - 14;
            }
            else
            {
                c.V0 = c.S1 - 14;
                ram.WriteU16(c.S0 + 48u, (ushort)(0));
                c.S1 = 0;
                c.V0 = c.S1 - 14;
            }
            // Unsigned test for kinds 14..22. Such a kind equal to the table entry picked by the
            // global index (times 2) is turned into kind 1.
            c.V0 = c.V0 < 9 ? 1u : 0;
            if (c.V0 == 0)
            {
                c.A0 = c.S1 & 65535;
            }
            else
            {
                c.A0 = c.S1 & 65535;
                c.V0 = 2148073472u;
                c.V0 = ram.ReadU32(c.V0 + 31740u);
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = ram.ReadU16(c.At + 5412u);
                if (c.S1 != c.V0)
                {
                    c.S1 = 1;
                }
                else
                {
                    c.S1 = 1;
                    ram.WriteU16(c.S0 + 48u, (ushort)(c.S1));
                    c.A0 = c.S1 & 65535;
                }
            }
            // Only kinds 0 and 2, as seen after the substitution above, get 4 in the byte at +70.
            // Example: incoming kind 30 becomes 0 and gets 4.
            if (c.A0 == 0)
            {
                c.V0 = 2;
            }
            else
            {
                c.V0 = 2;
                if (c.A0 != c.V0)
                {
                    goto L_Return;
                }
            }
            c.V0 = 4;
            ram.WriteU8(c.S0 + 70u, (byte)(c.V0));
            goto L_Return;
        L_801B1BA8:
            c.A2 = c.SP + 16u;
            // Probes at the signed position (+2, +6). The callee fills the 16-byte-aligned buffer
            // at SP+16, and the first word's low three bits test for a hit here.
            c.A0 = (uint)(short)ram.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)ram.ReadU16(c.S0 + 6u);
            c.V0 = 2147745792u;
            c.V0 = ram.ReadU32(c.V0 - 14404);
            c.A3 = 0;
            c.RA = 2149260232u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = ram.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 7;
            // On a hit the entity goes through the same routine used at L_FreeEntity. The kind
            // check below still runs after that call.
            if (c.V0 != 0)
            {
                c.A0 = c.S0;
                c.RA = 2149260260u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149253148u);
            }
            else
            {
                c.V0 = ram.ReadU16(c.S0 + 44u);
                c.V1 = (uint)(short)ram.ReadU16(c.S0 + 148u);
                c.V0 = c.V0 + 1;
                c.A2 = c.V1;
                // A nonzero +148 is a 1-based bit number n in a global byte array: byte (n-1)>>3,
                // bit (n-1)&7. Example: n=10 sets bit 1 (mask 2) of byte 1. Zero marks nothing.
                if (c.V1 == 0)
                {
                    ram.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                }
                else
                {
                    ram.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                    c.A0 = c.A2 - 1;
                    c.A1 = c.A0 << 16;
                    c.A1 = (uint)((int)c.A1 >> 19);
                    c.A0 = c.A0 & 7;
                    c.V0 = 1;
                    c.At = 2147745792u;
                    c.At = c.At + c.A1;
                    c.V1 = ram.ReadU8(c.At - 16484);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V1 = c.V1 | c.V0;
                    c.At = 2147745792u;
                    c.At = c.At + c.A1;
                    ram.WriteU8(c.At - 16484, (byte)(c.V1));
                }
            }
            // Only kind 0 gets +132 set to 0xFFFF0000 and +136 set to 2048.
            if (c.S1 != 0)
            {
                c.V0 = 4294901760u;
                goto L_Return;
            }
            c.V0 = 4294901760u;
            ram.WriteU32(c.S0 + 132u, c.V0);
            c.V0 = 2048;
            ram.WriteU16(c.S0 + 136u, (ushort)(c.V0));
            goto L_Return;
        L_801B1C50:
            c.V0 = ram.ReadU32(c.S0 + 12u);
            if ((int)c.V0 >= 0)
            {
                c.A2 = c.SP + 16u;
            }
            else
            {
                c.A2 = c.SP + 16u;
                c.A3 = 0;
                c.A0 = (uint)(short)ram.ReadU16(c.S0 + 2u);
                c.A1 = (uint)(short)ram.ReadU16(c.S0 + 6u);
                c.V0 = 2147745792u;
                c.V0 = ram.ReadU32(c.V0 - 14404);
                c.A1 = c.A1 - 7;
                c.RA = 2149260416u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = ram.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5;
                if (c.V0 != 0)
                {
                    ram.WriteU32(c.S0 + 12u, (uint)(0));
                }
            }
            c.RA = 2149260448u;
            MoveEntity_rnz0(c, m);
            c.A2 = c.SP + 16u;
            c.A3 = 0;
            c.A0 = (uint)(short)ram.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)ram.ReadU16(c.S0 + 6u);
            c.V0 = 2147745792u;
            c.V0 = ram.ReadU32(c.V0 - 14404);
            // After moving, the probe looks 7 units below, and its result decides landing or
            // falling.
            c.A1 = c.A1 + 7;
            c.RA = 2149260484u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // Nonzero kinds land only when the hit coincides with a positive +12. Landing zeroes
            // +8 and +12, loads 240 into the byte at +128, adds the probe's halfword at SP+40 to
            // the Y at +6, and advances the step.
            if (c.S1 != 0)
            {
                c.V0 = ram.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5;
                if (c.V0 != 0)
                {
                    c.V0 = ram.ReadU32(c.S0 + 12u);
                    if ((int)c.V0 <= 0)
                    {
                        c.V0 = 240;
                    }
                    else
                    {
                        c.V0 = 240;
                        ram.WriteU32(c.S0 + 8u, (uint)(0));
                        ram.WriteU32(c.S0 + 12u, (uint)(0));
                        c.A0 = ram.ReadU16(c.SP + 40u);
                        c.V1 = ram.ReadU16(c.S0 + 44u);
                        ram.WriteU8(c.S0 + 128u, (byte)(c.V0));
                        c.V0 = ram.ReadU16(c.S0 + 6u);
                        c.V1 = c.V1 + 1;
                        c.V0 = c.V0 + c.A0;
                        ram.WriteU16(c.S0 + 6u, (ushort)(c.V0));
                        ram.WriteU16(c.S0 + 44u, (ushort)(c.V1));
                        goto L_CheckCollisionA;
                    }
                }
                c.RA = 2149260580u;
                FallEntity_rnz0(c, m);
            L_CheckCollisionA:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 5608u;
                c.A1 = 2;
                c.RA = 2149260596u;
                CheckFieldCollision_rnz0(c, m);
                goto L_Return;
            }
            // Kind 0 lands on any hit, with a count of 96 and no velocity reset. Otherwise it uses
            // PrizeDropFall instead of FallEntity.
            c.V0 = ram.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5;
            if (c.V0 == 0)
            {
                c.V0 = 96;
            }
            else
            {
                c.V0 = 96;
                c.A0 = ram.ReadU16(c.SP + 40u);
                c.V1 = ram.ReadU16(c.S0 + 44u);
                ram.WriteU8(c.S0 + 128u, (byte)(c.V0));
                c.V0 = ram.ReadU16(c.S0 + 6u);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 + c.A0;
                ram.WriteU16(c.S0 + 6u, (ushort)(c.V0));
                ram.WriteU16(c.S0 + 44u, (ushort)(c.V1));
                goto L_Return;
            }
            c.RA = 2149260668u;
            PrizeDropFall_rnz0(c, m);
            goto L_Return;
        L_801B1D84:
            c.S1 = c.S1 & 65535;
            c.A0 = c.S1;
            c.RA = 2149260688u;
            PrizeDropFall2_rnz0(c, m);
            // While bit 15 of +48 is set, the count at +128 is frozen.
            c.V0 = ram.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 & 32768;
            if (c.V0 != 0)
            {
                goto L_Return;
            }
            c.V0 = ram.ReadU8(c.S0 + 128u);
            c.V0 = c.V0 - 1;
            ram.WriteU8(c.S0 + 128u, (byte)(c.V0));
            c.V0 = c.V0 & 255;
            if (c.V0 != 0)
            {
                goto L_Return;
            }
            // When the count reaches 0 it is reloaded with 80, or 64 for kind 0, and the step
            // advances.
            if (c.S1 != 0)
            {
                c.V0 = 80;
            }
            else
            {
                c.V0 = 80;
                c.V0 = 64;
            }
            ram.WriteU8(c.S0 + 128u, (byte)(c.V0));
            c.V0 = ram.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 + 1;
            ram.WriteU16(c.S0 + 44u, (ushort)(c.V0));
            goto L_Return;
        L_801B1DE4:
            c.A0 = c.S1;
            c.RA = 2149260780u;
            PrizeDropFall2_rnz0(c, m);
            c.V0 = ram.ReadU8(c.S0 + 128u);
            // Adding 255 and truncating to a byte decrements the count. At 0 the entity is
            // released.
            c.V1 = c.V0 + 255;
            c.V0 = c.V1;
            ram.WriteU8(c.S0 + 128u, (byte)(c.V0));
            c.V0 = c.V0 & 255;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 & 2;
                goto L_FreeEntity;
            }
            // Bit 1 of the new count decides whether +86 is cleared. Example: 7->6 clears it, 6->5
            // does not.
            c.V0 = c.V1 & 2;
            if (c.V0 == 0)
            {
                goto L_Return;
            }
            ram.WriteU16(c.S0 + 86u, (ushort)(0));
            goto L_Return;
        L_801B1E1C:
            c.A0 = c.S1 & 65535;
            c.V0 = c.A0 < 2 ? 1u : 0;
            if (c.V0 == 0)
            {
                c.V0 = c.A0 < 12 ? 1u : 0;
            }
            else
            {
                c.V0 = c.A0 < 12 ? 1u : 0;
                c.RA = 2149260852u;
                CollectHeart_rnz0(c, m);
                goto L_Return;
            }
            if (c.V0 == 0)
            {
                c.V0 = 12;
            }
            else
            {
                c.V0 = 12;
                c.RA = 2149260876u;
                CollectGold_rnz0(c, m);
                goto L_Return;
            }
            if (c.A0 != c.V0)
            {
                c.V0 = c.A0 < 14 ? 1u : 0;
            }
            else
            {
                c.V0 = c.A0 < 14 ? 1u : 0;
                c.RA = 2149260900u;
                CollectHeartVessel_rnz0(c, m);
                goto L_Return;
            }
            if (c.V0 == 0)
            {
                c.V0 = c.A0 < 23 ? 1u : 0;
            }
            else
            {
                c.V0 = c.A0 < 23 ? 1u : 0;
                c.RA = 2149260924u;
                CollectDummy_rnz0(c, m);
                goto L_Return;
            }
            if (c.V0 == 0)
            {
                c.V0 = 23;
            }
            else
            {
                c.V0 = 23;
                c.RA = 2149260948u;
                CollectSubweapon_rnz0(c, m);
                goto L_Return;
            }
            if (c.A0 == c.V0)
            {
                c.RA = 2149260972u;
                CollectLifeVessel_rnz0(c, m);
                goto L_Return;
            }
        L_FreeEntity:
            c.A0 = c.S0;
            c.RA = 2149260988u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149253148u);
            goto L_Return;
        L_801B1EC4:
            c.V1 = ram.ReadU16(c.S0 + 46u);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = (int)c.V1 < 2 ? 1u : 0;
            }
            else
            {
                c.V0 = (int)c.V1 < 2 ? 1u : 0;
                if (c.V0 != 0)
                {
                    if (c.V1 == 0)
                    {
                        c.V0 = c.S1 - 14;
                        goto L_ClassifyPrize;
                    }
                    c.V0 = c.S1 - 14;
                    goto L_Return;
                }
                c.V0 = 2;
                if (c.V1 != c.V0)
                {
                    goto L_Return;
                }
                goto L_Expand;
            L_ClassifyPrize:
                c.V0 = c.V0 < 9 ? 1u : 0;
                if (c.V0 == 0)
                {
                    ram.WriteU16(c.S0 + 86u, (ushort)(0));
                }
                else
                {
                    ram.WriteU16(c.S0 + 86u, (ushort)(0));
                    c.V0 = 2148073472u;
                    c.V0 = ram.ReadU32(c.V0 + 31740u);
                    c.V0 = c.V0 << 1;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = ram.ReadU16(c.At + 5412u);
                    if (c.S1 != c.V0)
                    {
                        c.A0 = 4;
                        goto L_AllocPrim;
                    }
                    c.A0 = 4;
                    c.S1 = 1;
                    ram.WriteU16(c.S0 + 48u, (ushort)(c.S1));
                }
                c.A0 = 4;
            L_AllocPrim:
                c.V0 = 2147745792u;
                c.V0 = ram.ReadU32(c.V0 - 14408);
                c.A1 = 1;
                c.RA = 2149261140u;
                // The allocator's result is sign-extended from 16 bits. -1 means none was
                // available: the call returns with +46 still 0, so the next call retries.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.A0 == c.V0)
                {
                    c.V0 = c.A0 << 1;
                    goto L_Return;
                }
                // ((i*2+i)*4+i)*4 = 52*i, so records are 52 bytes apart. Example: index 3 -> byte
                // 156.
                c.V0 = c.A0 << 1;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A1 = c.V0 + c.V1;
                c.V0 = ram.ReadU32(c.S0 + 52u);
                c.V1 = 8388608u;
                // The record index is kept at +100 and bit 23 is set in the flags at +52. The
                // expand sub-step clears that bit again when it releases the record.
                ram.WriteU32(c.S0 + 100u, c.A0);
                c.V0 = c.V0 | c.V1;
                ram.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 26;
                ram.WriteU16(c.A1 + 26u, (ushort)(c.V0));
                c.V0 = 368;
                ram.WriteU16(c.A1 + 14u, (ushort)(c.V0));
                c.V0 = 32;
                ram.WriteU8(c.A1 + 49u, (byte)(c.V0));
                ram.WriteU8(c.A1 + 37u, (byte)(c.V0));
                ram.WriteU8(c.A1 + 48u, (byte)(c.V0));
                ram.WriteU8(c.A1 + 24u, (byte)(c.V0));
                // All four colour triples (offsets 4/16/28/40 and so on) start at 128. The expand
                // sub-step fades them by 8 per call.
                c.V0 = 128;
                ram.WriteU8(c.A1 + 42u, (byte)(c.V0));
                ram.WriteU8(c.A1 + 30u, (byte)(c.V0));
                ram.WriteU8(c.A1 + 18u, (byte)(c.V0));
                ram.WriteU8(c.A1 + 6u, (byte)(c.V0));
                ram.WriteU8(c.A1 + 41u, (byte)(c.V0));
                ram.WriteU8(c.A1 + 29u, (byte)(c.V0));
                ram.WriteU8(c.A1 + 17u, (byte)(c.V0));
                ram.WriteU8(c.A1 + 5u, (byte)(c.V0));
                ram.WriteU8(c.A1 + 40u, (byte)(c.V0));
                ram.WriteU8(c.A1 + 28u, (byte)(c.V0));
                ram.WriteU8(c.A1 + 16u, (byte)(c.V0));
                ram.WriteU8(c.A1 + 4u, (byte)(c.V0));
                c.V0 = 8;
                ram.WriteU8(c.A1 + 25u, (byte)(0));
                ram.WriteU8(c.A1 + 13u, (byte)(0));
                ram.WriteU8(c.A1 + 36u, (byte)(0));
                ram.WriteU8(c.A1 + 12u, (byte)(0));
                ram.WriteU16(c.A1 + 50u, (ushort)(c.V0));
                c.V0 = ram.ReadU16(c.S0 + 36u);
                c.V0 = c.V0 + 1;
                ram.WriteU16(c.A1 + 38u, (ushort)(c.V0));
                c.V0 = ram.ReadU16(c.S0 + 46u);
                c.V0 = c.V0 + 1;
                ram.WriteU16(c.S0 + 46u, (ushort)(c.V0));
                goto L_Return;
            }
            c.RA = 2149261364u;
            MoveEntity_rnz0(c, m);
            c.A2 = c.SP + 16u;
            c.A3 = 0;
            c.A0 = (uint)(short)ram.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)ram.ReadU16(c.S0 + 6u);
            c.V0 = 2147745792u;
            c.V0 = ram.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 + 7;
            c.RA = 2149261400u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = ram.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5;
            if (c.V0 != 0)
            {
                c.V0 = ram.ReadU32(c.S0 + 12u);
                if ((int)c.V0 > 0)
                {
                    c.V0 = ram.ReadU16(c.S0 + 6u);
                    c.V1 = ram.ReadU16(c.S0 + 46u);
                    ram.WriteU32(c.S0 + 8u, (uint)(0));
                    ram.WriteU32(c.S0 + 12u, (uint)(0));
                    c.A0 = ram.ReadU16(c.SP + 40u);
                    c.V1 = c.V1 + 1;
                    c.V0 = c.V0 + c.A0;
                    ram.WriteU16(c.S0 + 6u, (ushort)(c.V0));
                    ram.WriteU16(c.S0 + 46u, (ushort)(c.V1));
                    goto L_CheckCollisionB;
                }
            }
            c.RA = 2149261484u;
            FallEntity_rnz0(c, m);
        L_CheckCollisionB:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 5608u;
            c.A1 = 2;
            c.RA = 2149261500u;
            CheckFieldCollision_rnz0(c, m);
            c.V0 = (uint)(short)ram.ReadU16(c.S0 + 138u);
            ram.WriteU16(c.S0 + 86u, (ushort)(0));
            // A nonzero countdown at +138 is only decremented. The quad is placed only once it
            // reaches 0.
            if (c.V0 == 0)
            {
                c.V1 = c.V0;
            }
            else
            {
                c.V1 = c.V0;
                c.V0 = c.V1 - 1;
                ram.WriteU16(c.S0 + 138u, (ushort)(c.V0));
                goto L_Return;
            }
            c.V1 = ram.ReadU32(c.S0 + 100u);
            c.A0 = 2148007936u;
            c.A0 = c.A0 + 28652u;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = ram.ReadU16(c.S0 + 2u);
            c.A1 = c.V0 + c.A0;
            c.V1 = c.V1 - 1;
            // Corners are set at X±1 and Y±1 around the position, a 2-unit box.
            ram.WriteU16(c.A1 + 32u, (ushort)(c.V1));
            ram.WriteU16(c.A1 + 8u, (ushort)(c.V1));
            c.V0 = ram.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 + 1;
            ram.WriteU16(c.A1 + 44u, (ushort)(c.V0));
            ram.WriteU16(c.A1 + 20u, (ushort)(c.V0));
            c.V0 = ram.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 - 1;
            ram.WriteU16(c.A1 + 22u, (ushort)(c.V0));
            ram.WriteU16(c.A1 + 10u, (ushort)(c.V0));
            c.V0 = ram.ReadU16(c.S0 + 6u);
            c.V1 = 55;
            ram.WriteU16(c.A1 + 50u, (ushort)(c.V1));
            c.V0 = c.V0 + 1;
            ram.WriteU16(c.A1 + 46u, (ushort)(c.V0));
            ram.WriteU16(c.A1 + 34u, (ushort)(c.V0));
            goto L_Return;
        L_Expand:
            c.A0 = c.S1;
            c.RA = 2149261656u;
            PrizeDropFall2_rnz0(c, m);
            c.V1 = ram.ReadU32(c.S0 + 100u);
            c.A0 = ram.ReadU16(c.S0 + 138u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A1 = c.V0 + c.V1;
            // The counter at +138 rises each call. Up to 16 the half-size equals it; after that
            // the half-size is 32-count and the colours drop by 8. Example: count 20 -> half-size
            // 12. At 32 the colour is 128-16*8 = 0.
            c.A0 = c.A0 + 1;
            c.V1 = c.A0;
            c.V0 = c.A0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 17 ? 1u : 0;
            if (c.V0 == 0)
            {
                ram.WriteU16(c.S0 + 138u, (ushort)(c.V1));
            }
            else
            {
                ram.WriteU16(c.S0 + 138u, (ushort)(c.V1));
                c.A2 = c.V1;
                ram.WriteU16(c.S0 + 86u, (ushort)(0));
                goto L_UpdateQuad;
            }
            c.V1 = 32;
            c.A2 = c.V1 - c.A0;
            c.V0 = ram.ReadU8(c.A1 + 40u);
            c.V1 = ram.ReadU8(c.A1 + 41u);
            c.A0 = ram.ReadU8(c.A1 + 42u);
            c.V0 = c.V0 - 8;
            c.V1 = c.V1 - 8;
            c.A0 = c.A0 - 8;
            ram.WriteU8(c.A1 + 40u, (byte)(c.V0));
            ram.WriteU8(c.A1 + 28u, (byte)(c.V0));
            ram.WriteU8(c.A1 + 16u, (byte)(c.V0));
            ram.WriteU8(c.A1 + 4u, (byte)(c.V0));
            ram.WriteU8(c.A1 + 41u, (byte)(c.V1));
            ram.WriteU8(c.A1 + 29u, (byte)(c.V1));
            ram.WriteU8(c.A1 + 17u, (byte)(c.V1));
            ram.WriteU8(c.A1 + 5u, (byte)(c.V1));
            ram.WriteU8(c.A1 + 42u, (byte)(c.A0));
            ram.WriteU8(c.A1 + 30u, (byte)(c.A0));
            ram.WriteU8(c.A1 + 18u, (byte)(c.A0));
            ram.WriteU8(c.A1 + 6u, (byte)(c.A0));
        L_UpdateQuad:
            c.V0 = ram.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 - c.A2;
            ram.WriteU16(c.A1 + 32u, (ushort)(c.V0));
            ram.WriteU16(c.A1 + 8u, (ushort)(c.V0));
            c.V0 = ram.ReadU16(c.S0 + 2u);
            c.V0 = c.A2 + c.V0;
            ram.WriteU16(c.A1 + 44u, (ushort)(c.V0));
            ram.WriteU16(c.A1 + 20u, (ushort)(c.V0));
            c.V0 = ram.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 - c.A2;
            ram.WriteU16(c.A1 + 22u, (ushort)(c.V0));
            ram.WriteU16(c.A1 + 10u, (ushort)(c.V0));
            c.V0 = ram.ReadU16(c.S0 + 6u);
            c.V0 = c.A2 + c.V0;
            ram.WriteU16(c.A1 + 46u, (ushort)(c.V0));
            ram.WriteU16(c.A1 + 34u, (ushort)(c.V0));
            c.V1 = (uint)(short)ram.ReadU16(c.S0 + 138u);
            c.V0 = 32;
            // At count 32 the record is released with its index. 0xFF7FFFFF clears the bit 23 set
            // at allocation. The count at +128 becomes 208, the step 3 and the sub-step 0.
            if (c.V1 == c.V0)
            {
                c.A0 = ram.ReadU32(c.S0 + 100u);
                c.V0 = 2147745792u;
                c.V0 = ram.ReadU32(c.V0 - 14412);
                c.RA = 2149261936u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.A0 = 4286513152u;
                c.A0 = c.A0 | 65535;
                c.V1 = ram.ReadU32(c.S0 + 52u);
                c.V0 = 208;
                ram.WriteU8(c.S0 + 128u, (byte)(c.V0));
                c.V0 = 3;
                ram.WriteU16(c.S0 + 44u, (ushort)(c.V0));
                ram.WriteU16(c.S0 + 46u, (ushort)(0));
                c.V1 = c.V1 & c.A0;
                ram.WriteU32(c.S0 + 52u, c.V1);
            }
        }
    L_Return:
        c.RA = ram.ReadU32(c.SP + 80u);
        c.S1 = ram.ReadU32(c.SP + 76u);
        c.S0 = ram.ReadU32(c.SP + 72u);
        c.SP = c.SP + 88u;
        return;
    L_801B24D0:
        c.V0 = 2147745792u;
        // When the global word is nonzero, the entity is re-pointed, kind and +48 zeroed, step
        // reset, and this routine re-entered at once, so the new step runs in the same call.
        c.V0 = ram.ReadU32(c.V0 - 13920);
        if (c.V0 == 0)
        {
            c.A0 = 0;
        }
        else
        {
            c.A0 = 0;
            c.V0 = 2149253120u;
            c.V0 = c.V0 + 6716u;
            ram.WriteU32(c.S0 + 40u, c.V0);
            c.V0 = 3;
            ram.WriteU16(c.S0 + 48u, (ushort)(0));
            ram.WriteU16(c.S0 + 38u, (ushort)(c.V0));
            c.RA = 2149262592u;
            SetStep_rnz0(c, m);
            c.A0 = c.S0;
            c.RA = 2149262600u;
            EntityPrizeDrop_rnz0(c, m);
            goto L_ReturnWide;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2448u;
        c.RA = 2149262624u;
        InitializeEntity_rnz0(c, m);
        ram.WriteU16(c.S0 + 124u, (ushort)(0));
        goto L_Blink;
    L_801B2528:
        c.A2 = c.SP + 16u;
        c.A0 = (uint)(short)ram.ReadU16(c.S0 + 2u);
        c.A1 = (uint)(short)ram.ReadU16(c.S0 + 6u);
        c.V0 = 2147745792u;
        c.V0 = ram.ReadU32(c.V0 - 14404);
        c.A3 = 0;
        c.RA = 2149262664u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = ram.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 7;
        if (c.V0 != 0)
        {
            c.S1 = 0;
            goto L_Free;
        }
        c.S1 = 0;
        c.S5 = 2149318656u;
        c.S5 = c.S5 + 19304u;
        // Linear search of 32 halfword slots for the first zero. The slot index is taken back
        // through a 16-bit sign extension on each pass.
        c.V0 = c.S1 << 16;
        while (true)
        {
            // Polled on every pass, since the loop can run up to 32 times.
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 = c.V0 + c.S5;
            c.V0 = ram.ReadU16(c.V0);
            if (c.V0 == 0)
            {
                c.V0 = c.S1 + 1;
                goto L_SlotFound;
            }
            c.V0 = c.S1 + 1;
            c.S1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.V0 < 32 ? 1u : 0;
            if (c.V0 == 0)
            {
                break;
            }
            c.V0 = c.S1 << 16;
        }
        c.V0 = c.S1 << 16;
    L_SlotFound:
        c.V0 = c.S1 << 16;
        c.S4 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.S4 < 32 ? 1u : 0;
        // With no free slot, or when allocation returns -1, the entity is released and nothing is
        // marked.
        if (c.V0 != 0)
        {
            c.V0 = (uint)(short)ram.ReadU16(c.S0 + 148u);
            if (c.V0 == 0)
            {
                c.A0 = c.V0;
            }
            else
            {
                c.A0 = c.V0;
                c.A0 = c.A0 - 1;
                c.A1 = c.A0 << 16;
                c.A1 = (uint)((int)c.A1 >> 19);
                c.A0 = c.A0 & 7;
                c.V0 = 1;
                c.At = 2147745792u;
                c.At = c.At + c.A1;
                c.V1 = ram.ReadU8(c.At - 16484);
                c.V0 = c.V0 << ((int)c.A0 & 31);
                c.V1 = c.V1 | c.V0;
                c.At = 2147745792u;
                c.At = c.At + c.A1;
                ram.WriteU8(c.At - 16484, (byte)(c.V1));
            }
            c.A0 = 4;
            c.V0 = 2147745792u;
            c.V0 = ram.ReadU32(c.V0 - 14408);
            c.A1 = 1;
            c.RA = 2149262856u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S3 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.S3 != c.V0)
            {
                c.V1 = 8388608u;
                goto L_SetupPrim;
            }
            c.V1 = 8388608u;
        }
        c.A0 = c.S0;
        c.RA = 2149262884u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149253148u);
        goto L_ReturnWide;
    L_SetupPrim:
        c.V0 = ram.ReadU32(c.S0 + 52u);
        ram.WriteU32(c.S0 + 100u, c.S3);
        c.V0 = c.V0 | c.V1;
        ram.WriteU32(c.S0 + 52u, c.V0);
        c.V0 = c.S4 << 1;
        c.V0 = c.V0 + c.S5;
        c.V1 = 480;
        // Marking the found slot with 480 keeps the next search from taking it. Its index is saved
        // at +140 for later writes.
        ram.WriteU16(c.V0, (ushort)(c.V1));
        // Below 169 the low 16 bits of S2 index a 52-byte table and read +44/+46. Otherwise
        // (S2-169) indexes a 32-byte table and reads +24/+26.
        c.V1 = c.S2 & 65535;
        c.V0 = c.V1 < 169 ? 1u : 0;
        if (c.V0 == 0)
        {
            ram.WriteU16(c.S0 + 140u, (ushort)(c.S1));
        }
        else
        {
            ram.WriteU16(c.S0 + 140u, (ushort)(c.S1));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V1 = 2147745792u;
            c.V1 = ram.ReadU32(c.V1 - 14288);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.A0 = ram.ReadU16(c.V0 + 44u);
            c.A1 = ram.ReadU16(c.V0 + 46u);
            goto L_LoadPosition;
        }
        c.S2 = c.S2 - 169;
        c.V0 = c.S2 & 65535;
        c.V1 = 2147745792u;
        c.V1 = ram.ReadU32(c.V1 - 14284);
        c.V0 = c.V0 << 5;
        c.V0 = c.V0 + c.V1;
        c.A0 = ram.ReadU16(c.V0 + 24u);
        c.A1 = ram.ReadU16(c.V0 + 26u);
    L_LoadPosition:
        c.V0 = 2147745792u;
        c.V0 = ram.ReadU32(c.V0 - 14292);
        c.A2 = c.S4;
        c.RA = 2149263040u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A3 = c.V0 + c.V1;
        c.V1 = c.S1;
        // Texture coords come from the slot. u = (slot&7)*16 with +1 and +15, v = (slot&24)*2 with
        // |129 and |143. Example: slot 9 gives u 17..31 and v 145..159.
        c.A0 = c.V1 & 7;
        c.A0 = c.A0 << 4;
        c.A1 = c.A0 | 1;
        c.A0 = c.A0 | 15;
        c.V1 = c.V1 & 24;
        c.V1 = c.V1 << 1;
        c.A2 = c.V1 | 129;
        c.V1 = c.V1 | 143;
        c.V0 = 26;
        ram.WriteU16(c.A3 + 26u, (ushort)(c.V0));
        c.V0 = c.S1 + 464;
        ram.WriteU8(c.A3 + 49u, (byte)(c.V1));
        ram.WriteU8(c.A3 + 37u, (byte)(c.V1));
        c.V1 = 128;
        ram.WriteU16(c.A3 + 14u, (ushort)(c.V0));
        c.V0 = 6;
        ram.WriteU8(c.A3 + 36u, (byte)(c.A1));
        ram.WriteU8(c.A3 + 12u, (byte)(c.A1));
        ram.WriteU8(c.A3 + 48u, (byte)(c.A0));
        ram.WriteU8(c.A3 + 24u, (byte)(c.A0));
        ram.WriteU8(c.A3 + 25u, (byte)(c.A2));
        ram.WriteU8(c.A3 + 13u, (byte)(c.A2));
        ram.WriteU16(c.A3 + 38u, (ushort)(c.V1));
        ram.WriteU16(c.A3 + 50u, (ushort)(c.V0));
        // The step is read here and incremented at L_NextStep. +124 starts at 128 and feeds the
        // blink countdown.
        c.V0 = ram.ReadU16(c.S0 + 44u);
        ram.WriteU16(c.S0 + 124u, (ushort)(c.V1));
        goto L_NextStep;
    L_801B2750:
        c.V0 = ram.ReadU32(c.S0 + 12u);
        if ((int)c.V0 >= 0)
        {
            c.A2 = c.SP + 16u;
        }
        else
        {
            c.A2 = c.SP + 16u;
            c.A3 = 0;
            c.A0 = (uint)(short)ram.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)ram.ReadU16(c.S0 + 6u);
            c.V0 = 2147745792u;
            c.V0 = ram.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 - 7;
            c.RA = 2149263232u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = ram.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5;
            if (c.V0 != 0)
            {
                ram.WriteU32(c.S0 + 12u, (uint)(0));
            }
        }
        c.RA = 2149263264u;
        MoveEntity_rnz0(c, m);
        c.A2 = c.SP + 16u;
        c.A3 = 0;
        c.A0 = (uint)(short)ram.ReadU16(c.S0 + 2u);
        c.A1 = (uint)(short)ram.ReadU16(c.S0 + 6u);
        c.V0 = 2147745792u;
        c.V0 = ram.ReadU32(c.V0 - 14404);
        c.A1 = c.A1 + 7;
        c.RA = 2149263300u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.V0 = ram.ReadU32(c.SP + 16u);
        c.V0 = c.V0 & 5;
        if (c.V0 != 0)
        {
            c.V0 = ram.ReadU32(c.S0 + 12u);
            if ((int)c.V0 <= 0)
            {
                c.V0 = 240;
            }
            else
            {
                c.V0 = 240;
                ram.WriteU32(c.S0 + 8u, (uint)(0));
                ram.WriteU32(c.S0 + 12u, (uint)(0));
                c.A0 = ram.ReadU16(c.SP + 40u);
                c.V1 = ram.ReadU16(c.S0 + 44u);
                ram.WriteU8(c.S0 + 128u, (byte)(c.V0));
                c.V0 = ram.ReadU16(c.S0 + 6u);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 + c.A0;
                ram.WriteU16(c.S0 + 6u, (ushort)(c.V0));
                ram.WriteU16(c.S0 + 44u, (ushort)(c.V1));
                goto L_CheckCollisionC;
            }
        }
        c.RA = 2149263388u;
        FallEntity_rnz0(c, m);
    L_CheckCollisionC:
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 5608u;
        c.A1 = 2;
        c.RA = 2149263404u;
        CheckFieldCollision_rnz0(c, m);
        goto L_Blink;
    L_801B2834:
        c.A0 = 1;
        c.RA = 2149263420u;
        PrizeDropFall2_rnz0(c, m);
        c.V0 = ram.ReadU16(c.S0 + 48u);
        c.V0 = c.V0 & 32768;
        if (c.V0 != 0)
        {
            c.V1 = 16;
            goto L_StoreSlot;
        }
        c.V1 = 16;
        c.V0 = ram.ReadU8(c.S0 + 128u);
        c.V0 = c.V0 - 1;
        ram.WriteU8(c.S0 + 128u, (byte)(c.V0));
        c.V0 = c.V0 & 255;
        if (c.V0 != 0)
        {
            c.V1 = 80;
            goto L_Blink;
        }
        c.V1 = 80;
        // When the count expires it reloads with 80 and the step advances.
        c.V0 = ram.ReadU16(c.S0 + 44u);
        ram.WriteU8(c.S0 + 128u, (byte)(c.V1));
    L_NextStep:
        c.V0 = c.V0 + 1;
        ram.WriteU16(c.S0 + 44u, (ushort)(c.V0));
        goto L_Blink;
    L_StoreSlot:
        c.V0 = (uint)(short)ram.ReadU16(c.S0 + 140u);
        c.V0 = c.V0 << 1;
        c.At = 2149318656u;
        c.At = c.At + c.V0;
        ram.WriteU16(c.At + 19304u, (ushort)(c.V1));
        goto L_Blink;
    L_801B28A0:
        c.A0 = 1;
        c.RA = 2149263528u;
        PrizeDropFall2_rnz0(c, m);
        c.V0 = ram.ReadU8(c.S0 + 128u);
        // Decrement by adding 255. Bit 1 of the new count alternates the record's +50 between 8
        // and 2.
        c.A0 = c.V0 + 255;
        c.V0 = c.A0;
        ram.WriteU8(c.S0 + 128u, (byte)(c.V0));
        c.V0 = c.V0 & 255;
        if (c.V0 == 0)
        {
            goto L_Free;
        }
        c.V1 = ram.ReadU32(c.S0 + 100u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A3 = c.V0 + c.V1;
        c.V0 = c.A0 & 2;
        if (c.V0 == 0)
        {
            c.V0 = 8;
        }
        else
        {
            c.V0 = 8;
            ram.WriteU16(c.A3 + 50u, (ushort)(c.V0));
            goto L_Blink;
        }
        c.V0 = 2;
        ram.WriteU16(c.A3 + 50u, (ushort)(c.V0));
        goto L_Blink;
    L_801B2910:
        c.S1 = 2148073472u;
        c.S1 = c.S1 + 29712u;
        c.V0 = ram.ReadU32(c.S1);
        // A nonzero global word is passed to a release call together with its paired word, then
        // zeroed so it is handled once.
        if (c.V0 != 0)
        {
            c.A0 = 2148073472u;
            c.A0 = ram.ReadU32(c.A0 + 29716u);
            c.V0 = 2147745792u;
            c.V0 = ram.ReadU32(c.V0 - 14412);
            c.RA = 2149263684u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            ram.WriteU32(c.S1, (uint)(0));
        }
        c.V0 = 2147745792u;
        c.V0 = ram.ReadU32(c.V0 - 14372);
        c.A0 = 1660;
        c.RA = 2149263708u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // The name pointer is the first word of the entry from the same two tables as above. A1 is
        // 0 for the first table and 2 for the second.
        c.A0 = c.S2 & 65535;
        c.V0 = c.A0 < 169 ? 1u : 0;
        if (c.V0 == 0)
        {
            c.V0 = c.A0 << 1;
        }
        else
        {
            c.V0 = c.A0 << 1;
            c.A1 = 0;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V1 = 2147745792u;
            c.V1 = ram.ReadU32(c.V1 - 14288);
            c.V0 = c.V0 << 2;
            goto L_ShowName;
        }
        c.S2 = c.S2 - 169;
        c.A0 = c.S2 & 65535;
        c.A1 = 2;
        c.V1 = 2147745792u;
        c.V1 = ram.ReadU32(c.V1 - 14284);
        c.V0 = c.A0 << 5;
    L_ShowName:
        c.V0 = c.V0 + c.V1;
        c.V1 = 2147745792u;
        c.V1 = ram.ReadU32(c.V1 - 14260);
        c.S1 = ram.ReadU32(c.V0);
        c.RA = 2149263804u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
        c.A0 = c.S1;
        c.A1 = 1;
        c.RA = 2149263816u;
        BottomCornerText_rnz0(c, m);
    L_Free:
        c.A0 = c.S0;
        c.RA = 2149263824u;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149253148u);
    L_Blink:
        c.V0 = ram.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 < 2 ? 1u : 0;
        if (c.V0 == 0)
        {
            c.V0 = ram.ReadU16(c.S0 + 124u);
            if (c.V0 != 0)
            {
                c.V0 = ram.ReadU16(c.S0 + 124u);
                c.V0 = c.V0 - 1;
                ram.WriteU16(c.S0 + 124u, (ushort)(c.V0));
            }
            c.A1 = ram.ReadU16(c.S0 + 124u);
            c.A0 = c.S0;
            c.RA = 2149263888u;
            BlinkItem_rnz0(c, m);
        }
    L_ReturnWide:
        c.RA = ram.ReadU32(c.SP + 88u);
        c.S5 = ram.ReadU32(c.SP + 84u);
        c.S4 = ram.ReadU32(c.SP + 80u);
        c.S3 = ram.ReadU32(c.SP + 76u);
        c.S2 = ram.ReadU32(c.SP + 72u);
        c.S1 = ram.ReadU32(c.SP + 68u);
        c.S0 = ram.ReadU32(c.SP + 64u);
        c.SP = c.SP + 96u;
    }
#endif
}
