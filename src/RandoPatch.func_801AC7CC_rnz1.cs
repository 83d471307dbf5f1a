/*
 * Advances a per-entity state machine whose step counter is the 16-bit field at offset 44 of the
 * entity passed in A0. Steps 0 to 7 pick a target from an eight-entry table of addresses in
 * memory. Each target label either leaves the step unchanged, so the same step runs again on the
 * next call, or stores step+1 through the shared tail labels L8 and L9. The steps spawn companion
 * entities, set and test bits in a flags word at 2149056512+4872, and call function pointers read
 * from fixed words near 2147745792.
 */
using static Recompiled.SoTN_rnz1;

namespace Recompiled
{
    public static partial class RandoPatch
    {
        /// <summary>
        /// Expects A0 to point at the entity. S3 keeps that pointer for the whole call, because the
        /// helper calls overwrite A0.
        /// </summary>
        public static void func_801AC7CC_rnz1(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // Reserves 40 bytes. Slots 16 to 32 hold S0, S1, S2, S3 and RA so they can be restored
            // at L10 after the helper calls change them.
            c.SP = c.SP - 40u;
            m.WriteU32(c.SP + 28u, c.S3);
            c.S3 = c.A0;
            m.WriteU32(c.SP + 32u, c.RA);
            m.WriteU32(c.SP + 24u, c.S2);
            m.WriteU32(c.SP + 20u, c.S1);
            m.WriteU32(c.SP + 16u, c.S0);
            c.V1 = m.ReadU16(c.S3 + 44u);
            // A step of 8 or more skips the table and falls straight to L10, leaving the entity
            // untouched.
            c.V0 = (uint)(c.V1 < 8u ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                // The table entry is the 4-byte word at 2149187584 + 24720 + step*4. For step 3
                // that is offset 24732.
                c.At = 2149187584u;
                c.At = c.At + c.V0;
                c.V0 = m.ReadU32(c.At + 24720u);
                uint jumpTarget = c.V0;
                // The nested comparisons are a binary search over the eight known targets, each
                // mapped to one label. The labels follow the same ascending order as their
                // addresses.
                if (jumpTarget <= 2149239240u)
                {
                    if (jumpTarget <= 2149239020u)
                    {
                        if (jumpTarget == 2149238804u)
                        {
                            goto L0;
                        }
                        if (jumpTarget == 2149239020u)
                        {
                            goto L1;
                        }
                    }
                    else
                    {
                        if (jumpTarget == 2149239104u)
                        {
                            goto L2;
                        }
                        if (jumpTarget == 2149239240u)
                        {
                            goto L3;
                        }
                    }
                }
                else if (jumpTarget <= 2149239400u)
                {
                    if (jumpTarget == 2149239324u)
                    {
                        goto L4;
                    }
                    if (jumpTarget == 2149239400u)
                    {
                        goto L5;
                    }
                }
                else
                {
                    if (jumpTarget == 2149239488u)
                    {
                        goto L6;
                    }
                    if (jumpTarget == 2149239616u)
                    {
                        goto L7;
                    }
                }
                // A table word that matches none of the eight addresses is passed to the
                // dispatcher as a call target, and the method returns right after that call.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;
            L0:;
                // Initialises the entity with the data at 2149056512+2880, then calls the pointer
                // stored at 2147745792-14272 with A0=20 and A1=0, and branches on its V0 result.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2880u;
                c.RA = 2149238820u;
                RNZ1_InitializeEntity(c, m);
                c.A0 = 20u;
                c.V0 = 2147745792u;
                c.V0 = m.ReadU32(c.V0 - 14272u);
                c.A1 = 0u;
                c.RA = 2149238844u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                if (c.V0 == 0u)
                {
                    c.V0 = 11u;
                }
                else
                {
                    // On a nonzero result, fields 38, 40, 48 and 109 are filled from halfwords
                    // read at fixed code-area addresses, and fields 80 and 82 are zeroed. The step
                    // field is then written as 0, and the call exits.
                    c.V0 = m.ReadU16(2149238848u);
                    m.WriteU16(c.S3 + 38u, (ushort)c.V0);
                    c.V0 = m.ReadU16(2149238856u);
                    c.V0 = c.V0 << 16;
                    c.V0 = c.V0 + m.ReadU16(2149238860u);
                    m.WriteU32(c.S3 + 40u, c.V0);
                    c.V0 = 16u;
                    m.WriteU8(c.S3 + 109u, (byte)c.V0);
                    c.V0 = 0u | m.ReadU16(2149238876u);
                    m.WriteU16(c.S3 + 82u, (ushort)0);
                    m.WriteU16(c.S3 + 80u, (ushort)0);
                    m.WriteU16(c.S3 + 48u, (ushort)c.V0);
                    m.WriteU16(c.S3 + 44u, (ushort)0);
                    goto L10;
                }
                // On a zero result, entities of types 47 and 46 are created in consecutive
                // 188-byte slots starting at 2147942400+28124. Once the first slot address is
                // used, S0 and S1 are reused to hold the constants 120 and 128.
                c.S0 = 2147942400u;
                c.S0 = c.S0 + 28124u;
                c.A0 = 47u;
                c.A1 = c.S0;
                c.RA = 2149238920u;
                RNZ1_CreateEntityFromCurrentEntity(c, m);
                // A1 is set to the second slot before the field writes. Those writes go straight
                // to memory, so A1 still holds the slot for the second create call.
                c.A1 = c.S0 + 188u;
                c.S2 = 2147942400u;
                c.S2 = c.S2 + 12430u;
                c.V0 = m.ReadU16(c.S2);
                c.S1 = 128u;
                // The field at offset 2 of each slot becomes 128 minus the halfword at
                // 2147942400+12430. The field at offset 6 becomes 120 minus the halfword at
                // +12434. For example, with 40 stored at +12430, the first slot gets 88.
                c.V0 = c.S1 - c.V0;
                c.At = 2147942400u;
                m.WriteU16(c.At + 28126u, (ushort)c.V0);
                c.V0 = 2147942400u;
                c.V0 = m.ReadU16(c.V0 + 12434u);
                c.S0 = 120u;
                c.V0 = c.S0 - c.V0;
                c.At = 2147942400u;
                m.WriteU16(c.At + 28130u, (ushort)c.V0);
                c.A0 = 46u;
                c.RA = 2149238984u;
                RNZ1_CreateEntityFromCurrentEntity(c, m);
                c.V0 = m.ReadU16(c.S2);
                c.V1 = 2147942400u;
                c.V1 = m.ReadU16(c.V1 + 12434u);
                c.S1 = c.S1 - c.V0;
                c.S0 = c.S0 - c.V1;
                c.At = 2147942400u;
                m.WriteU16(c.At + 28314u, (ushort)c.S1);
                c.At = 2147942400u;
                m.WriteU16(c.At + 28318u, (ushort)c.S0);
            // The spawning path falls into this code and runs the range check in the same call.
            L1:;
                c.V0 = 2147942400u;
                c.V0 = (uint)(short)m.ReadU16(c.V0 + 13274u);
                c.V1 = 2147942400u;
                c.V1 = (uint)(short)m.ReadU16(c.V1 + 12430u);
                // Adds the signed halfwords at 2147942400+13274 and +12430 and subtracts 49. The
                // unsigned test below passes only for sums from 49 to 207. A sum of 100 gives 51
                // and passes. A sum of 30 wraps to a huge value and fails, and 208 fails too.
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 - 49u;
                c.V0 = (uint)(c.V0 < 159u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    // If out of range, leaves without advancing, so the check repeats on the next
                    // call.
                    c.A0 = 20u;
                    goto L10;
                }
                c.A0 = 20u;
                c.V0 = 2149056512u;
                c.V0 = m.ReadU32(c.V0 + 4872u);
                c.V1 = 2147745792u;
                c.V1 = m.ReadU32(c.V1 - 14272u);
                // If in range, sets bit value 1 in the flags word, calls the -14272 pointer with
                // A0=20 and A1=2, and advances through L8.
                c.V0 = c.V0 | 1u;
                c.At = 2149056512u;
                m.WriteU32(c.At + 4872u, c.V0);
                c.A1 = 2u;
                c.RA = 2149239096u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                goto L8;
            L2:;
                // Spawns two type-52 entities into the slots 188 and 376 bytes after this one. The
                // first gets offset 2 = -8 minus the +12430 halfword, wrapped to 16 bits, and
                // offset 6 = 128 minus the +12434 halfword. Its field 48 (236-188) is zeroed.
                c.A0 = 52u;
                c.A1 = c.S3 + 188u;
                c.RA = 2149239116u;
                RNZ1_CreateEntityFromCurrentEntity(c, m);
                c.A0 = 52u;
                c.S1 = 2147942400u;
                c.S1 = c.S1 + 12430u;
                c.V0 = 4294967288u;
                c.V1 = m.ReadU16(c.S1);
                c.A1 = c.S3 + 376u;
                c.V0 = c.V0 - c.V1;
                m.WriteU16(c.S3 + 190u, (ushort)c.V0);
                c.V0 = 2147942400u;
                c.V0 = m.ReadU16(c.V0 + 12434u);
                c.S0 = 128u;
                m.WriteU16(c.S3 + 236u, (ushort)0);
                c.V0 = c.S0 - c.V0;
                m.WriteU16(c.S3 + 194u, (ushort)c.V0);
                c.RA = 2149239176u;
                RNZ1_CreateEntityFromCurrentEntity(c, m);
                // Sets word 2149056512+4868 to 1. The L6 step clears it later.
                c.V0 = 1u;
                c.At = 2149056512u;
                m.WriteU32(c.At + 4868u, c.V0);
                c.V0 = 264u;
                // For the second entity, offset 2 = 264 minus the +12430 halfword, offset 6 = 128
                // minus the +12434 halfword, and field 48 = 1.
                c.A0 = m.ReadU16(c.S3 + 44u);
                c.V1 = m.ReadU16(c.S1);
                c.A0 = c.A0 + 1u;
                c.V0 = c.V0 - c.V1;
                m.WriteU16(c.S3 + 378u, (ushort)c.V0);
                c.V1 = 2147942400u;
                c.V1 = m.ReadU16(c.V1 + 12434u);
                c.V0 = 1u;
                m.WriteU16(c.S3 + 424u, (ushort)c.V0);
                // Stores step+1, then runs straight into the next label's code. That code rereads
                // the step and adds one more at L9, so a step of s ends this call as s+2.
                m.WriteU16(c.S3 + 44u, (ushort)c.A0);
                c.S0 = c.S0 - c.V1;
                m.WriteU16(c.S3 + 382u, (ushort)c.S0);
            L3:;
                // Calls the -14344 pointer. If it returns nonzero, the -14372 pointer is also
                // called with A0=144. V0 ends as 1 on both paths.
                c.V0 = 2147745792u;
                c.V0 = m.ReadU32(c.V0 - 14344u);
                c.RA = 2149239260u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                if (c.V0 == 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    c.V0 = 2147745792u;
                    c.V0 = m.ReadU32(c.V0 - 14372u);
                    c.A0 = 144u;
                    c.RA = 2149239288u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = 1u;
                }
                // Sets word 2148073472+31016 to 1 and saves a code-area halfword in word +30992.
                // L4 and L7 later pass that saved value to the -14372 pointer.
                c.At = 2148073472u;
                m.WriteU32(c.At + 31016u, c.V0);
                c.V0 = m.ReadU16(c.S3 + 44u);
                c.V1 = 0u | m.ReadU16(2149239304u);
                c.At = 2148073472u;
                m.WriteU32(c.At + 30992u, c.V1);
                c.V0 = c.V0 + 1u;
                goto L9;
            L4:;
                // Polls the -14344 pointer. Only a zero result calls -14372 with the saved +30992
                // value, clears +31016 and advances the step. Either way, control then continues
                // into the L5 code.
                c.V0 = 2147745792u;
                c.V0 = m.ReadU32(c.V0 - 14344u);
                c.RA = 2149239344u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                if (c.V0 == 0u)
                {
                    c.A0 = 2148073472u;
                    c.A0 = m.ReadU32(c.A0 + 30992u);
                    c.V0 = 2147745792u;
                    c.V0 = m.ReadU32(c.V0 - 14372u);
                    c.At = 2148073472u;
                    m.WriteU32(c.At + 31016u, 0u);
                    c.RA = 2149239384u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = m.ReadU16(c.S3 + 44u);
                    c.V0 = c.V0 + 1u;
                    m.WriteU16(c.S3 + 44u, (ushort)c.V0);
                }
            L5:;
                // Waits until bit value 2 is set in the flags word. Until then, each call ends
                // with the step unchanged.
                c.V0 = 2149056512u;
                c.V0 = m.ReadU32(c.V0 + 4872u);
                c.V0 = c.V0 & 2u;
                if (c.V0 == 0u)
                {
                    c.A0 = 20u;
                    goto L10;
                }
                // Once the bit is set, calls -14272 with A0=20 and A1=1, then -14372 with A0=144.
                // It then saves a new code-area halfword at +30992 and advances.
                c.A0 = 20u;
                c.V0 = 2147745792u;
                c.V0 = m.ReadU32(c.V0 - 14272u);
                c.A1 = 1u;
                c.RA = 2149239444u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = 2147745792u;
                c.V0 = m.ReadU32(c.V0 - 14372u);
                c.A0 = 144u;
                c.RA = 2149239464u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = m.ReadU16(c.S3 + 44u);
                c.V1 = 0u | m.ReadU16(2149239468u);
                c.At = 2148073472u;
                m.WriteU32(c.At + 30992u, c.V1);
                c.V0 = c.V0 + 1u;
                goto L9;
            L6:;
                // Waits on bit value 4 of the flags word. Then it asks RNZ1_AllocEntity for an
                // entity from the range that starts at 2148007936-22184 and ends 6016 bytes later.
                // A zero result leaves the step unchanged, so the allocation is retried on the
                // next call.
                c.V0 = 2149056512u;
                c.V0 = m.ReadU32(c.V0 + 4872u);
                c.V0 = c.V0 & 4u;
                if (c.V0 == 0u)
                {
                    goto L10;
                }
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 22184u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149239528u;
                RNZ1_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0u)
                {
                    c.A0 = 53u;
                    goto L10;
                }
                c.A0 = 53u;
                c.A1 = c.S3;
                c.A2 = c.S0;
                c.RA = 2149239552u;
                // Builds the new entity as type 53 from this one, then writes 128 at its offsets 2
                // and 6 and a code-area halfword at offset 48.
                RNZ1_CreateEntityFromEntity(c, m);
                c.V0 = 128u;
                m.WriteU16(c.S0 + 2u, (ushort)c.V0);
                m.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.V0 = 0u | m.ReadU16(2149239564u);
                m.WriteU16(c.S0 + 48u, (ushort)c.V0);
                // Sets +31016 to 1, clears word 2149056512+4868 (set by L2), stores another
                // halfword at +30992 and advances.
                c.V0 = 1u;
                c.At = 2148073472u;
                m.WriteU32(c.At + 31016u, c.V0);
                c.V0 = m.ReadU16(c.S3 + 44u);
                c.V1 = 0u | m.ReadU16(2149239588u);
                c.At = 2149056512u;
                m.WriteU32(c.At + 4868u, 0u);
                c.At = 2148073472u;
                m.WriteU32(c.At + 30992u, c.V1);
                c.V0 = c.V0 + 1u;
                goto L9;
            L7:;
                // Runs the same poll as L4, but a nonzero result ends the call without advancing.
                // A zero result calls -14372 with the saved +30992 value, clears +31016 and
                // advances through L8.
                c.V0 = 2147745792u;
                c.V0 = m.ReadU32(c.V0 - 14344u);
                c.RA = 2149239636u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0u)
                {
                    goto L10;
                }
                c.A0 = 2148073472u;
                c.A0 = m.ReadU32(c.A0 + 30992u);
                c.V0 = 2147745792u;
                c.V0 = m.ReadU32(c.V0 - 14372u);
                c.At = 2148073472u;
                m.WriteU32(c.At + 31016u, 0u);
                c.RA = 2149239676u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // L8 rereads the step before adding one. L9 expects V0 to hold the new step already,
            // which L3, L5 and L6 compute from an earlier read.
            L8:;
                c.V0 = m.ReadU16(c.S3 + 44u);
                c.V0 = c.V0 + 1u;
            L9:;
                m.WriteU16(c.S3 + 44u, (ushort)c.V0);
            }
        L10:;
            // Restores the registers saved on entry and releases the 40-byte frame. Every labeled
            // path ends here.
            c.RA = m.ReadU32(c.SP + 32u);
            c.S3 = m.ReadU32(c.SP + 28u);
            c.S2 = m.ReadU32(c.SP + 24u);
            c.S1 = m.ReadU32(c.SP + 20u);
            c.S0 = m.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
        }
    }
}
