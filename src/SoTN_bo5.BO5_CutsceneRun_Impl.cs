/*
 * Advances a timed command stream and adjusts a five-slot set of records in shared memory, reading
 * and writing fixed addresses through PSMemory with the CPU registers kept in CpuContext.
 * BO5_CutsceneRun_Impl bumps a 16-bit tick, then executes each record whose 16-bit time is at or
 * below it: setting up an entity, calling DestroyEntity_bo5 on one, or setting, testing and
 * clearing bits of a 32-bit flag word. It stores the stream position back after every read, so a
 * later call resumes where this one stopped. BO5_ScaleCutsceneAvatar_Impl moves an amount between
 * two byte fields of one chosen slot and subtracts it from a field of the other slots. The public
 * wrappers run PreHook first and skip their _Impl when it returns false.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo5
    {
        /// <summary>
        /// Saves RA and S0–S3 in a 40-byte frame and restores them at L6. They must survive the
        /// DestroyEntity_bo5 calls, because S1 holds the stream pointer's address, S2 the constant
        /// 1 used for bit masks, and S3 the tick's address.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_CutsceneRun_Impl(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 40u;
            // A0 points at the 16-bit tick, and the 32-bit stream pointer sits 2 bytes after it.
            c.A0 = 2149253120u;
            c.A0 = c.A0 + 21882u;
            a.WriteU32(c.SP + 32u, c.RA);
            a.WriteU32(c.SP + 28u, c.S3);
            a.WriteU32(c.SP + 24u, c.S2);
            a.WriteU32(c.SP + 20u, c.S1);
            a.WriteU32(c.SP + 16u, c.S0);
            c.V0 = a.ReadU16(c.A0);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.A0, (ushort)c.V0);
            c.V1 = a.ReadU16(c.A0);
            // The incremented tick is compared against 65534, so only a tick of 65535 takes this
            // branch. That branch zeroes the halfword two bytes below the tick and returns without
            // running any record.
            c.V0 = 65534u;
            c.V0 = (uint)((c.V0 < c.V1) ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.S1 = c.A0 + 2u;
                goto L2;
            }
            c.S1 = c.A0 + 2u;
            c.At = 2149253120u;
            a.WriteU16(c.At + 21880u, (ushort)0);
            goto L6;
            // Reached when the record's time is above the tick. The pointer is reset to the
            // record's first byte, so the same record is read again on a later call.
            L0:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            a.WriteU32(c.S1, c.A1);
            goto L6;
            // Reached when a waited-on flag is still clear. The record is rewound and the tick is
            // taken back by one, so the tick does not advance while waiting.
            L1:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = a.ReadU16(c.S3);
            a.WriteU32(c.S1, c.A1);
            c.V0 = c.V0 - 1u;
            a.WriteU16(c.S3, (ushort)c.V0);
            goto L6;
            L2:
            c.S3 = c.A0;
            c.S2 = 1u;
            while (true)
            {
                // Polls between records, so pending interrupts are handled even when many records
                // are due in one call.
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Each record starts with a big-endian 16-bit time; for example, bytes 0x01 and
                // 0x2C give 300. The pointer is stored after each byte, so it always marks the
                // next unread byte.
                c.A1 = a.ReadU32(c.S1);
                c.V1 = a.ReadU16(c.S1 - 2u);
                c.V0 = c.A1 + 1u;
                a.WriteU32(c.S1, c.V0);
                c.A0 = a.ReadU8(c.A1);
                c.V0 = c.A1 + 2u;
                a.WriteU32(c.S1, c.V0);
                c.V0 = a.ReadU8(c.A1 + 1u);
                c.A0 = c.A0 << 8;
                c.V0 = c.V0 | c.A0;
                // The record runs only when its time is at or below the tick, and the first later
                // record ends this call.
                c.V1 = (uint)((c.V1 < c.V0) ? 1 : 0);
                if (c.V1 != 0u)
                {
                    c.V0 = c.A1 + 3u;
                    goto L0;
                }
                c.V0 = c.A1 + 3u;
                a.WriteU32(c.S1, c.V0);
                c.V1 = a.ReadU8(c.A1 + 2u);
                // The byte after the time selects the command: 0 sets up an entity (L3), 1 calls
                // DestroyEntity_bo5 on one, 2 waits on a flag bit (L4), and 3 sets a flag bit
                // (L5).
                if (c.V1 == c.S2)
                {
                    c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        if (c.V1 == 0u)
                        {
                            c.V0 = c.A1 + 4u;
                            goto L3;
                        }
                        c.V0 = c.A1 + 4u;
                        continue;
                    }
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3u;
                        goto L4;
                    }
                    c.V0 = 3u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = c.A1 + 4u;
                        goto L5;
                    }
                    c.V0 = c.A1 + 4u;
                    continue;
                    // Command 0 reads six bytes after the command byte's predecessor: an entity
                    // index, a value stored at +38, and two byte pairs for +2 and +6.
                    L3:
                    a.WriteU32(c.S1, c.V0);
                    c.V1 = a.ReadU8(c.A1 + 3u);
                    // Multiplies the index by 188 (3x, then 48x, then 47x, then 188x), so entity
                    // slots are 188 bytes apart; index 2 gives an offset of 376 from the base.
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 2147942400u;
                    c.V1 = c.V1 + 25304u;
                    c.S0 = c.V0 + c.V1;
                    c.A0 = c.S0;
                    c.RA = 2149206944u;
                    // Calls DestroyEntity_bo5 on the slot before the field writes below, so those
                    // writes land after whatever that call does.
                    DestroyEntity_bo5(c, m);
                    c.V1 = a.ReadU32(c.S1);
                    c.V0 = c.V1 + 1u;
                    a.WriteU32(c.S1, c.V0);
                    c.V0 = a.ReadU8(c.V1);
                    // The stored byte also indexes a table of 32-bit words at offset 920 from
                    // another fixed base, and the word found is copied to +40.
                    a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S0 + 38u);
                    c.V0 = c.V0 << 2;
                    c.At = 2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = a.ReadU32(c.At + 920u);
                    a.WriteU32(c.S0 + 40u, c.V0);
                    c.V1 = a.ReadU32(c.S1);
                    c.V0 = c.V1 + 1u;
                    a.WriteU32(c.S1, c.V0);
                    c.V0 = a.ReadU8(c.V1);
                    // Combines two bytes as (first << 4) | second; bytes 0x12 and 0x05 give 0x125.
                    // The halfword at +6 is built the same way.
                    c.V0 = c.V0 << 4;
                    a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    c.V1 = a.ReadU32(c.S1);
                    c.V0 = c.V1 + 1u;
                    a.WriteU32(c.S1, c.V0);
                    c.V0 = a.ReadU8(c.V1);
                    c.V1 = a.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 | c.V1;
                    a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    c.V1 = a.ReadU32(c.S1);
                    c.V0 = c.V1 + 1u;
                    a.WriteU32(c.S1, c.V0);
                    c.V0 = a.ReadU8(c.V1);
                    c.V0 = c.V0 << 4;
                    a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    c.V1 = a.ReadU32(c.S1);
                    c.V0 = c.V1 + 1u;
                    a.WriteU32(c.S1, c.V0);
                    c.V0 = a.ReadU8(c.V1);
                    c.V1 = a.ReadU16(c.S0 + 6u);
                    c.V0 = c.V0 | c.V1;
                    a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    continue;
                }
                // Command 1 reads one byte, the entity index, and only calls DestroyEntity_bo5 on
                // that 188-byte slot.
                c.V0 = c.A1 + 4u;
                a.WriteU32(c.S1, c.V0);
                c.V0 = a.ReadU8(c.A1 + 3u);
                c.A0 = c.V0 << 1;
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 << 4;
                c.A0 = c.A0 - c.V0;
                c.A0 = c.A0 << 2;
                c.V0 = 2147942400u;
                c.V0 = c.V0 + 25304u;
                c.A0 = c.A0 + c.V0;
                c.RA = 2149207196u;
                DestroyEntity_bo5(c, m);
                continue;
                // The stream pointer read back here already points at the operand byte, which
                // selects a bit of the 32-bit flag word.
                L4:
                c.V0 = 2149253120u;
                c.V0 = a.ReadU32(c.V0 + 21884u);
                c.V1 = 2149253120u;
                c.V1 = a.ReadU32(c.V1 + 21992u);
                c.V0 = a.ReadU8(c.V0);
                c.V0 = c.V1 >> ((int)(c.V0) & 31);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.A1 + 4u;
                    goto L1;
                }
                c.V0 = c.A1 + 4u;
                a.WriteU32(c.S1, c.V0);
                c.V0 = a.ReadU8(c.A1 + 3u);
                // When the bit is set, the wait ends: the bit is cleared and the stream moves past
                // the four-byte record. Each set made by command 3 therefore satisfies one wait.
                c.V0 = c.S2 << ((int)(c.V0) & 31);
                c.V0 = ~(0u | c.V0);
                c.V0 = c.V0 & c.V1;
                c.At = 2149253120u;
                a.WriteU32(c.At + 21992u, c.V0);
                continue;
                // Command 3 ORs bit (operand & 31) into the flag word; for example, operand 5 sets
                // 0x20.
                L5:
                a.WriteU32(c.S1, c.V0);
                c.V0 = a.ReadU8(c.A1 + 3u);
                c.V1 = 2149253120u;
                c.V1 = a.ReadU32(c.V1 + 21992u);
                c.V0 = c.S2 << ((int)(c.V0) & 31);
                c.V0 = c.V0 | c.V1;
                c.At = 2149253120u;
                a.WriteU32(c.At + 21992u, c.V0);
            }
            // Every exit path comes here to restore the saved registers and release the frame.
            L6:
            c.RA = a.ReadU32(c.SP + 32u);
            c.S3 = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
            return;
        }

        /// <summary>
        /// Runs the PreHook registered for this function and calls BO5_ScaleCutsceneAvatar_Impl
        /// only when it returns true, passing the same context and memory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_ScaleCutsceneAvatar(CpuContext c, IMemory m)
        {
            if (!ZalriVel.Runtime.Context.PreHook.Run(Recompiled.Translation.ScriptFunctions_bo5.BO5_ScaleCutsceneAvatar, c, m))
            {
                return;
            }
            BO5_ScaleCutsceneAvatar_Impl(c, m);
        }

        /// <summary>
        /// A0 carries the amount to move. The chosen slot is (signed halfword + 1) reduced by
        /// repeated subtraction of 5; for example, 7 gives 8, then 3.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO5_ScaleCutsceneAvatar_Impl(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V0 = 2149253120u;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 21834u);
            c.A3 = c.V0 + 1u;
            c.V0 = (uint)(((int)c.A3 < 5) ? 1 : 0);
            if (c.V0 == 0u)
            {
                c.A3 = c.A3 - 5u;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = (uint)(((int)c.A3 < 5) ? 1 : 0);
                    if (c.V0 != 0u) break;
                    c.A3 = c.A3 - 5u;
                }
                c.A3 = c.A3 - 5u;
                c.A3 = c.A3 + 5u;
            }
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.V0 = a.ReadU16(c.V0 + 46u);
            // The halfword at +46 of the structure behind this pointer gates the transfer below.
            // Once it is nonzero, only the subtraction loop runs.
            if (c.V0 != 0u)
            {
                c.V1 = 0u;
            }
            else
            {
                c.V1 = 0u;
                c.V0 = c.A3 << 2;
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.A1 = a.ReadU32(c.At + 21844u);
                // Takes A0 from the byte at +25 and adds it to the byte at +13, each kept to 8
                // bits. If A0 exceeds the byte at +25, that byte wraps below zero.
                c.V0 = a.ReadU8(c.A1 + 25u);
                c.V0 = c.V0 - c.A0;
                a.WriteU8(c.A1 + 25u, (byte)c.V0);
                c.V0 = a.ReadU8(c.A1 + 13u);
                c.V1 = a.ReadU8(c.A1 + 25u);
                c.V0 = c.A0 + c.V0;
                // When +25 reaches exactly zero, the gate halfword is incremented and 8 is written
                // to +50 of the slot, which stops the transfer on later calls.
                if (c.V1 != 0u)
                {
                    a.WriteU8(c.A1 + 13u, (byte)c.V0);
                }
                else
                {
                    a.WriteU8(c.A1 + 13u, (byte)c.V0);
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32(c.V0 - 15432u);
                    c.V1 = a.ReadU16(c.V0 + 46u);
                    c.V1 = c.V1 + 1u;
                    a.WriteU16(c.V0 + 46u, (ushort)c.V1);
                    c.V0 = 8u;
                    a.WriteU16(c.A1 + 50u, (ushort)c.V0);
                }
                c.V1 = 0u;
            }
            // The loop uses only the low byte of A0.
            c.A0 = c.A0 & 255u;
            c.A2 = 2149253120u;
            c.A2 = c.A2 + 21844u;
            while (true)
            {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                // Walks all five table entries and subtracts the amount from the halfword at +10
                // of every entry except the chosen slot. The subtraction wraps at 16 bits.
                if (c.V1 != c.A3)
                {
                    c.A1 = a.ReadU32(c.A2);
                    c.V0 = a.ReadU16(c.A1 + 10u);
                    c.V0 = c.V0 - c.A0;
                    a.WriteU16(c.A1 + 10u, (ushort)c.V0);
                }
                c.V1 = c.V1 + 1u;
                c.V0 = (uint)(((int)c.V1 < 5) ? 1 : 0);
                if (c.V0 == 0u) break;
                c.A2 = c.A2 + 4u;
            }
            c.A2 = c.A2 + 4u;
            c.V1 = 2149253120u;
            c.V1 = c.V1 + 21836u;
            // Counts each call in the halfword at this address.
            c.V0 = a.ReadU16(c.V1);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.V1, (ushort)c.V0);
            return;
        }

        /// <summary>
        /// Runs this function's PreHook and calls func_801A4E40_Impl only when the hook returns
        /// true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A4E40(CpuContext c, IMemory m)
        {
            if (!ZalriVel.Runtime.Context.PreHook.Run(Recompiled.Translation.ScriptFunctions_bo5.func_801A4E40, c, m))
            {
                return;
            }
            func_801A4E40_Impl(c, m);
        }

    }

}
