/*
 * Updates three kinds of per-frame entities as state machines keyed on the halfword at entity
 * +0x2c. Register state lives in CpuContext and entity fields in PSMemory. func_us_801C488C and
 * BO6_RicEntitySubwpnCrashCrossParticles first call a routine through a pointer read from memory
 * to get an index. They store that index at +0x64, turn it into a record address of 0x80086FEC +
 * 52 × index, and destroy the entity when the result is −1. BO6_RicEntitySubwpnCrossTrail instead
 * follows another entity through the pointer at +0x8c and replays a 64-entry coordinate ring read
 * through +0x84. Each method builds its own stack frame, saves the callee-saved registers it uses
 * and restores them before returning, including on the destroy paths.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime;
namespace Recompiled
{
    public static partial class SoTN_bo6
    {
        /// <summary>
        /// Two-step update for the entity passed in A0 and kept in S0 across calls. Step 0 obtains
        /// a record index and places the entity and the record. Every later step adds the 32-bit
        /// value at +0xc to the one at +0x4, and a nonzero V0 from func_us_801BB5BC destroys the
        /// entity. The entity pointer survives the calls only because S0 is saved on entry and
        /// restored at exit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C488C(CpuContext c, IMemory m)
        {
            // The cast requires the memory passed in to be a PSMemory; any other IMemory throws
            // InvalidCastException.
            PSMemory mem = (PSMemory)m;
            // Reserves a 0x18-byte frame: S0 goes to +0x10 and RA to +0x14, and both are restored
            // from there at the end.
            c.SP = c.SP - 0x18u;
            mem.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x14u, c.RA);
            c.V0 = mem.ReadU16(c.S0 + 0x2cu);
            bool destroy;
            // Step 0 is the first call for this entity; any nonzero step takes the per-frame
            // branch.
            if (c.V0 == 0u)
            {
                // A0 = 4 and A1 = 1 are the arguments for the routine whose address is stored in
                // the word at 0x80040000 − 0x3848; its result comes back in V0.
                c.A0 = 0x4u;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3848u);
                c.A1 = 0x1u;
                c.RA = 0x801C48C4u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                // The shift pair sign-extends the low 16 bits, so a returned 0xFFFF becomes −1 and
                // compares equal to V1.
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = uint.MaxValue;
                // On −1 no record was obtained: the −1 is still stored at +0x64 and the entity is
                // destroyed below.
                if (c.V0 == c.V1)
                {
                    mem.WriteU32(c.S0 + 0x64u, c.V0);
                    destroy = true;
                }
                else
                {
                    mem.WriteU32(c.S0 + 0x64u, c.V0);
                    c.V0 = 0x8800000u;
                    // Fixed starting values for +0x34 and +0xc; +0xc is the amount the later steps
                    // add to +0x4 on every call.
                    mem.WriteU32(c.S0 + 0x34u, c.V0);
                    c.V0 = 0x8000u;
                    mem.WriteU32(c.S0 + 0xcu, c.V0);
                    c.RA = 0x801C48ECu;
                    // rand returns in V0, and rand & 0xF is 0..15, so the halfword at +0x2 moves
                    // by −8..+7; for example, a draw of 0x1235 gives 5 and an offset of −3.
                    SoTN_main.rand(c, m);
                    c.V1 = mem.ReadU16(c.S0 + 0x2u);
                    c.V0 = c.V0 & 0xfu;
                    c.V1 = c.V1 - 0x8u;
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.S0 + 0x2u, (ushort)(c.V1));
                    c.RA = 0x801C4904u;
                    // The second draw moves +0x6 by −4..+11, so this offset is not centred like
                    // the first.
                    SoTN_main.rand(c, m);
                    c.V0 = c.V0 & 0xfu;
                    c.V1 = mem.ReadU16(c.S0 + 0x6u);
                    c.A0 = mem.ReadU32(c.S0 + 0x64u);
                    c.V1 = c.V1 - 0x4u;
                    c.V1 = c.V1 + c.V0;
                    // The shifts compute index × 52 as ((i·2 + i)·4 + i)·4; for i = 3 the steps
                    // give 9, 36, 39 and 156. Adding 0x80086FEC then gives the record address in
                    // A0.
                    c.V0 = c.A0 << 1;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    mem.WriteU16(c.S0 + 0x6u, (ushort)(c.V1));
                    c.V1 = 0x80080000u;
                    c.V1 = c.V1 + 0x6fecu;
                    c.A0 = c.V0 + c.V1;
                    // Fills fixed halfword and byte fields of the record and sets its +0x26 to the
                    // entity's +0x24 plus 4.
                    c.V0 = 0x1b0u;
                    mem.WriteU16(c.A0 + 0xeu, (ushort)(c.V0));
                    c.V0 = 0x1au;
                    mem.WriteU16(c.A0 + 0x1au, (ushort)(c.V0));
                    mem.WriteU8(c.A0 + 0x6u, (byte)(0));
                    mem.WriteU8(c.A0 + 0x12u, (byte)(0));
                    c.V0 = mem.ReadU16(c.S0 + 0x24u);
                    c.V1 = 0x31u;
                    mem.WriteU16(c.A0 + 0x32u, (ushort)(c.V1));
                    c.V0 = c.V0 + 0x4u;
                    mem.WriteU16(c.A0 + 0x26u, (ushort)(c.V0));
                    // func_us_801BB5BC receives the record in A0 and the entity's +0x2 and +0x6 as
                    // sign-extended 16-bit values in A1 and A2; on this first step its return
                    // value is ignored.
                    c.A1 = (uint)((short)mem.ReadU16(c.S0 + 0x2u));
                    c.A2 = (uint)((short)mem.ReadU16(c.S0 + 0x6u));
                    c.RA = 0x801C4978u;
                    func_us_801BB5BC(c, m);
                    // Advances to step 1 so the next call takes the per-frame branch.
                    c.V0 = mem.ReadU16(c.S0 + 0x2cu);
                    c.V0 = c.V0 + 0x1u;
                    mem.WriteU16(c.S0 + 0x2cu, (ushort)(c.V0));
                    destroy = false;
                }
            }
            else
            {
                // Per-frame motion: the 32-bit +0x4 grows by the 32-bit +0xc, which is 0x8000 per
                // call with the value set in step 0.
                c.V0 = mem.ReadU32(c.S0 + 0x4u);
                c.V1 = mem.ReadU32(c.S0 + 0xcu);
                c.A1 = (uint)((short)mem.ReadU16(c.S0 + 0x2u));
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.S0 + 0x4u, c.V0);
                c.V0 = mem.ReadU32(c.S0 + 0x64u);
                c.A2 = (uint)((short)mem.ReadU16(c.S0 + 0x6u));
                // Same index × 52 + 0x80086FEC computation as in step 0, rebuilt from the stored
                // +0x64 on every call.
                c.A0 = c.V0 << 1;
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 << 2;
                c.A0 = c.A0 + c.V0;
                c.A0 = c.A0 << 2;
                c.V0 = 0x80080000u;
                c.V0 = c.V0 + 0x6fecu;
                c.A0 = c.A0 + c.V0;
                c.RA = 0x801C49CCu;
                func_us_801BB5BC(c, m);
                // A nonzero result from func_us_801BB5BC ends the entity.
                destroy = c.V0 != 0u;
            }
            if (destroy)
            {
                // DestroyEntity_bo6 takes the entity in A0; S0 still holds it on both destroy
                // paths.
                c.A0 = c.S0;
                c.RA = 0x801C49DCu;
                SoTN_bo6.DestroyEntity_bo6(c, m);
            }
            c.RA = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x18u;
        }

        /// <summary>
        /// Three-step update for the entity in A0, which is copied to A2 and used from there
        /// because no callee-saved register is kept. Step 0 copies setup from the entity referenced
        /// at +0x8c, and step 1 waits for that entity's step to reach 6 or 7. Step 2 counts +0x7c
        /// down and destroys the entity at zero. Every call that does not destroy it ends by
        /// placing +0x2/+0x6 from the next entry of the ring at +0x84.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO6_RicEntitySubwpnCrossTrail(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Only RA is saved in this 0x18-byte frame; A2 is not preserved across
            // DestroyEntity_bo6, so that call is made right before returning.
            c.SP = c.SP - 0x18u;
            c.A2 = c.A0;
            mem.WriteU32(c.SP + 0x10u, c.RA);
            c.V1 = mem.ReadU16(c.A2 + 0x2cu);
            c.V0 = 0x1u;
            if (c.V1 == c.V0)
            {
                c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
                // Step 1 spins the halfword at +0x1e down by 0x80 on each call, wrapping as a
                // 16-bit value.
                c.V0 = mem.ReadU16(c.A2 + 0x1eu);
                // The pointer at +0x8c names another entity; the unsigned test (its step − 6) < 2
                // is true only for steps 6 and 7, since smaller steps wrap to large unsigned
                // values.
                c.V1 = mem.ReadU32(c.A2 + 0x8cu);
                c.V0 = c.V0 - 0x80u;
                mem.WriteU16(c.A2 + 0x1eu, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.V1 + 0x2cu);
                c.V0 = c.V0 - 0x6u;
                c.V0 = c.V0 < 0x2u ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    // Moving to step 2 loads the countdown +0x7c with (+0x30 + 1) × 4; for
                    // example, +0x30 = 3 gives 16 calls.
                    c.V0 = mem.ReadU16(c.A2 + 0x2cu);
                    c.V1 = mem.ReadU16(c.A2 + 0x30u);
                    c.V0 = c.V0 + 0x1u;
                    c.V1 = c.V1 + 0x1u;
                    c.V1 = c.V1 << 2;
                    mem.WriteU16(c.A2 + 0x2cu, (ushort)(c.V0));
                    mem.WriteU16(c.A2 + 0x7cu, (ushort)(c.V1));
                }
            }
            else
            {
                // Step 1 is handled above, so of the remaining values this signed test passes only
                // for step 0; steps 3 and higher skip both branches and run only the ring update
                // below.
                c.V0 = (int)c.V1 < 0x2 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = 0x18000000u;
                    if (c.V1 == 0u)
                    {
                        // Step 0 takes the ring pointer at +0x84 from the entity at +0x8c, so both
                        // entities read the same coordinate table.
                        c.V1 = mem.ReadU32(c.A2 + 0x8cu);
                        mem.WriteU32(c.A2 + 0x34u, c.V0);
                        c.A0 = mem.ReadU32(c.V1 + 0x84u);
                        // +0x30 selects a halfword from the table at 0x80182994 (index × 2), which
                        // is stored at +0x56.
                        c.V1 = mem.ReadU16(c.A2 + 0x30u);
                        // Only the low 16 bits, 0x8004, reach +0x54.
                        c.V0 = 0xFFFF8004u;
                        mem.WriteU16(c.A2 + 0x54u, (ushort)(c.V0));
                        c.V1 = c.V1 << 1;
                        mem.WriteU32(c.A2 + 0x84u, c.A0);
                        c.At = 0x80180000u;
                        c.At = c.At + c.V1;
                        c.V1 = mem.ReadU16(c.At + 0x2994u);
                        c.V0 = 0x44u;
                        mem.WriteU16(c.A2 + 0x5au, (ushort)(c.V0));
                        c.V0 = 0x81b0u;
                        mem.WriteU16(c.A2 + 0x16u, (ushort)(c.V0));
                        c.V0 = 0x10u;
                        mem.WriteU8(c.A2 + 0x18u, (byte)(c.V0));
                        mem.WriteU16(c.A2 + 0x56u, (ushort)(c.V1));
                        c.V1 = mem.ReadU16(c.A2 + 0x2cu);
                        // +0x14 and +0x24 are copied from the halfwords at 0x800762EC and
                        // 0x800762FC, and they are read only at setup.
                        c.V0 = 0x80070000u;
                        c.V0 = mem.ReadU16(c.V0 + 0x62ecu);
                        c.V1 = c.V1 + 0x1u;
                        mem.WriteU16(c.A2 + 0x14u, (ushort)(c.V0));
                        c.A0 = 0x80070000u;
                        c.A0 = mem.ReadU16(c.A0 + 0x62fcu);
                        c.V0 = 0x4u;
                        mem.WriteU8(c.A2 + 0x19u, (byte)(c.V0));
                        c.V0 = 0xc00u;
                        mem.WriteU16(c.A2 + 0x1eu, (ushort)(c.V0));
                        // The incremented step, 1, is written here, after the other setup fields.
                        mem.WriteU16(c.A2 + 0x2cu, (ushort)(c.V1));
                        mem.WriteU16(c.A2 + 0x24u, (ushort)(c.A0));
                    }
                }
                else
                {
                    c.V0 = 0x2u;
                    if (c.V1 == c.V0)
                    {
                        // Step 2 keeps spinning +0x1e by 0x80 and decrements the countdown.
                        c.V0 = mem.ReadU16(c.A2 + 0x1eu);
                        c.V1 = mem.ReadU16(c.A2 + 0x7cu);
                        c.V0 = c.V0 - 0x80u;
                        c.V1 = c.V1 - 0x1u;
                        mem.WriteU16(c.A2 + 0x7cu, (ushort)(c.V1));
                        // Only the low 16 bits of the new count are tested, so a stored count of 1
                        // reaches zero and destroys the entity on that call.
                        c.V1 = c.V1 << 16;
                        if (c.V1 != 0u)
                        {
                            mem.WriteU16(c.A2 + 0x1eu, (ushort)(c.V0));
                        }
                        else
                        {
                            // The early return skips the ring update below.
                            mem.WriteU16(c.A2 + 0x1eu, (ushort)(c.V0));
                            c.A0 = c.A2;
                            c.RA = 0x801C4B28u;
                            SoTN_bo6.DestroyEntity_bo6(c, m);
                            c.RA = mem.ReadU32(c.SP + 0x10u);
                            c.SP = c.SP + 0x18u;
                            return;
                        }
                    }
                }
            }
            // Ring update: entry +0x80 of the 4-byte pairs at +0x84 gives x and y. The halfwords
            // at 0x8007308E and 0x80073092 are subtracted from them, and the results are written
            // to +0x2 and +0x6.
            c.V0 = mem.ReadU16(c.A2 + 0x80u);
            c.A0 = mem.ReadU32(c.A2 + 0x84u);
            c.A1 = 0x80070000u;
            c.A1 = mem.ReadU16(c.A1 + 0x308eu);
            c.V1 = mem.ReadU16(c.A2 + 0x80u);
            c.V0 = c.V0 << 2;
            c.A0 = c.A0 + c.V0;
            c.V0 = mem.ReadU16(c.A0);
            c.V1 = c.V1 + 0x1u;
            c.V0 = c.V0 - c.A1;
            mem.WriteU16(c.A2 + 0x2u, (ushort)(c.V0));
            c.V0 = mem.ReadU16(c.A0 + 0x2u);
            c.A0 = 0x80070000u;
            c.A0 = mem.ReadU16(c.A0 + 0x3092u);
            // The index wraps with & 0x3F, so after the first update it stays in 0..63 and 63
            // becomes 0; the reads therefore span 64 entries, or 256 bytes.
            c.V1 = c.V1 & 0x3fu;
            mem.WriteU16(c.A2 + 0x80u, (ushort)(c.V1));
            c.V0 = c.V0 - c.A0;
            mem.WriteU16(c.A2 + 0x6u, (ushort)(c.V0));
            c.RA = mem.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x18u;
        }

        /// <summary>
        /// Particle emitter for the entity in A0, kept in S0. Step 0 gets a record index as
        /// func_us_801C488C does, but with A1 = 0x20, and starts a 0xC0-call countdown at +0x7c.
        /// Later steps decrement the count and switch on a free record every fourth call while it
        /// is at least 9. They then update and lay out every active record on the list, and destroy
        /// the entity when the count reaches zero.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO6_RicEntitySubwpnCrashCrossParticles(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // 0x20-byte frame holding S0 at +0x10, S1 at +0x14 and RA at +0x18; S1 walks the
            // record list.
            c.SP = c.SP - 0x20u;
            mem.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 0x18u, c.RA);
            mem.WriteU32(c.SP + 0x14u, c.S1);
            c.V0 = mem.ReadU16(c.S0 + 0x2cu);
            bool destroy = false;
            if (c.V0 != 0u)
            {
                c.A0 = 0x4u;
                // The decremented count is sign-extended before the tests; at zero it is stored
                // and the entity is destroyed without touching the records.
                c.V0 = mem.ReadU16(c.S0 + 0x7cu);
                c.V1 = c.V0 - 0x1u;
                c.V0 = c.V1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 == 0u)
                {
                    mem.WriteU16(c.S0 + 0x7cu, (ushort)(c.V1));
                    destroy = true;
                }
                else
                {
                    mem.WriteU16(c.S0 + 0x7cu, (ushort)(c.V1));
                    // Below 9 no record is switched on, so the last calls only animate records
                    // that are already active.
                    c.V0 = (int)c.V0 < 0x9 ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = c.V1 & 0x3u;
                    }
                    else
                    {
                        // A record is switched on when the new count is a multiple of 4; starting
                        // from 0xC0, the counts 188, 184, … 12 each try once, which is at most 45
                        // records over the entity's life.
                        c.V0 = c.V1 & 0x3u;
                        if (c.V0 == 0u)
                        {
                            c.V0 = mem.ReadU32(c.S0 + 0x64u);
                            c.V1 = c.V0 << 1;
                            c.V1 = c.V1 + c.V0;
                            c.V1 = c.V1 << 2;
                            c.V1 = c.V1 + c.V0;
                            c.V1 = c.V1 << 2;
                            c.V0 = 0x80080000u;
                            c.V0 = c.V0 + 0x6fecu;
                            // The list head is 0x80086FEC + 52 × index, the same record address
                            // the other routines use; each record's first word links to the next,
                            // and 0 ends the list.
                            c.S1 = c.V1 + c.V0;
                            if (c.S1 != 0u)
                            {
                                do
                                {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    // The first record whose byte +0x4 is 0 is marked active and
                                    // its +0x10 is cleared so it gets set up below; at most one
                                    // record is switched on per call, and a fully active list
                                    // changes nothing.
                                    c.V0 = mem.ReadU8(c.S1 + 0x4u);
                                    if (c.V0 == 0u)
                                    {
                                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                                        c.V0 = 0x1u;
                                        mem.WriteU8(c.S1 + 0x4u, (byte)(c.V0));
                                        mem.WriteU8(c.S1 + 0x10u, (byte)(0));
                                        break;
                                    }
                                    c.S1 = mem.ReadU32(c.S1 + 0x0u);
                                } while (c.S1 != 0u);
                            }
                        }
                    }

                    c.V0 = mem.ReadU32(c.S0 + 0x64u);
                    c.V1 = c.V0 << 1;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 2;
                    c.V0 = 0x80080000u;
                    c.V0 = c.V0 + 0x6fecu;
                    // Second pass over the whole list from the same head, touching only records
                    // whose +0x4 is nonzero.
                    c.S1 = c.V1 + c.V0;
                    if (c.S1 != 0u)
                    {
                        do
                        {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.V0 = mem.ReadU8(c.S1 + 0x4u);
                            if (c.V0 != 0u)
                            {
                                c.V0 = mem.ReadU8(c.S1 + 0x10u);
                                // A +0x10 of 0 means the record was just switched on and still
                                // needs its starting values.
                                if (c.V0 == 0u)
                                {
                                    c.RA = 0x801C4CECu;
                                    SoTN_main.rand(c, m);
                                    // S0 is reused as scratch from here and holds rand & 0x3F
                                    // (0..63) instead of the entity; it is not read as the entity
                                    // again before it is restored at exit.
                                    c.S0 = c.V0 & 0x3fu;
                                    c.RA = 0x801C4CF4u;
                                    SoTN_main.rand(c, m);
                                    // The multiply by 0x8A42F871 keeps the high word, then adds
                                    // the dividend, shifts right 7 and subtracts the sign bit to
                                    // form the quotient q of the draw ÷ 237. The shifts that
                                    // follow rebuild 237·q, so the subtraction leaves the
                                    // remainder; for example, a draw of 500 gives q = 2 and 500 −
                                    // 474 = 26.
                                    c.V1 = 0x8A420000u;
                                    c.V1 = c.V1 | 0xF871u;
                                    long product = (long)(int)c.V0 * (long)(int)c.V1;
                                    c.LO = (uint)product;
                                    c.HI = (uint)(product >> 32);
                                    c.V1 = (uint)((int)c.V0 >> 31);
                                    c.A0 = c.HI;
                                    c.A0 = c.A0 + c.V0;
                                    c.A0 = (uint)((int)c.A0 >> 7);
                                    c.A0 = c.A0 - c.V1;
                                    c.V1 = c.A0 << 4;
                                    c.V1 = c.V1 - c.A0;
                                    c.V1 = c.V1 << 2;
                                    c.V1 = c.V1 - c.A0;
                                    c.V1 = c.V1 << 2;
                                    c.V1 = c.V1 + c.A0;
                                    c.V0 = c.V0 - c.V1;
                                    // Byte +0x5 is therefore 9..245 for a non-negative draw, and
                                    // 26 + 9 = 35 in that example.
                                    c.V0 = c.V0 + 0x9u;
                                    mem.WriteU8(c.S1 + 0x5u, (byte)(c.V0));
                                    c.RA = 0x801C4D3Cu;
                                    SoTN_main.rand(c, m);
                                    // rand & 0x20 is 0 or 32, so byte +0x11 starts at −16 or −48
                                    // truncated to a byte, which is 240 or 208.
                                    c.V0 = c.V0 & 0x20u;
                                    c.V1 = 0xFFFFFFF0u;
                                    c.V1 = c.V1 - c.V0;
                                    c.V0 = 0x1b0u;
                                    mem.WriteU16(c.S1 + 0xeu, (ushort)(c.V0));
                                    c.V0 = 0x1au;
                                    mem.WriteU8(c.S1 + 0x11u, (byte)(c.V1));
                                    mem.WriteU16(c.S1 + 0x1au, (ushort)(c.V0));
                                    mem.WriteU8(c.S1 + 0x6u, (byte)(0));
                                    c.A0 = 0x80070000u;
                                    c.A0 = mem.ReadU16(c.A0 + 0x62fcu);
                                    c.V0 = 0x31u;
                                    mem.WriteU16(c.S1 + 0x32u, (ushort)(c.V0));
                                    // +0x29 is (first draw >> 2) + 4, giving 4..19, and is
                                    // subtracted from +0x11 on every later call. +0x26 gets the
                                    // first draw plus the halfword at 0x800762FC minus 0x20, an
                                    // offset of −32..31.
                                    c.V0 = c.S0;
                                    c.V0 = c.V0 >> 2;
                                    c.V1 = mem.ReadU8(c.S1 + 0x10u);
                                    c.V0 = c.V0 + 0x4u;
                                    mem.WriteU8(c.S1 + 0x29u, (byte)(c.V0));
                                    // +0x10 goes from 0 to 1, so this setup runs once per
                                    // activation.
                                    c.V1 = c.V1 + 0x1u;
                                    c.S0 = c.S0 + c.A0;
                                    c.S0 = c.S0 - 0x20u;
                                    mem.WriteU16(c.S1 + 0x26u, (ushort)(c.S0));
                                    mem.WriteU8(c.S1 + 0x10u, (byte)(c.V1));
                                }
                                else
                                {
                                    // For running records, +0x11 drops by +0x29 per call as an
                                    // 8-bit value; for example, 240 − 7 = 233.
                                    c.V0 = mem.ReadU8(c.S1 + 0x11u);
                                    c.A0 = mem.ReadU8(c.S1 + 0x29u);
                                    c.V1 = mem.ReadU8(c.S1 + 0x6u);
                                    c.V0 = c.V0 - c.A0;
                                    // A record whose frame byte +0x6 has reached 6 is switched
                                    // off; otherwise it is switched off once the stored +0x11
                                    // falls below 24. Switching off writes 8 to +0x32 and clears
                                    // +0x4, so the record can be claimed again.
                                    c.V1 = c.V1 < 0x6u ? 1u : 0u;
                                    if (c.V1 == 0u)
                                    {
                                        mem.WriteU8(c.S1 + 0x11u, (byte)(c.V0));
                                        c.V0 = 0x8u;
                                        mem.WriteU16(c.S1 + 0x32u, (ushort)(c.V0));
                                        mem.WriteU8(c.S1 + 0x4u, (byte)(0));
                                    }
                                    else
                                    {
                                        mem.WriteU8(c.S1 + 0x11u, (byte)(c.V0));
                                        // The re-read compares the byte as stored after
                                        // truncation, not the 32-bit difference.
                                        c.V0 = mem.ReadU8(c.S1 + 0x11u);
                                        c.V0 = c.V0 < 0x18u ? 1u : 0u;
                                        if (c.V0 != 0u)
                                        {
                                            c.V0 = 0x8u;
                                            mem.WriteU16(c.S1 + 0x32u, (ushort)(c.V0));
                                            mem.WriteU8(c.S1 + 0x4u, (byte)(0));
                                        }
                                    }
                                }

                                // Records switched off above skip the layout; A2 is set to 8 on
                                // both arms.
                                c.V0 = mem.ReadU8(c.S1 + 0x4u);
                                if (c.V0 == 0u)
                                {
                                    c.A2 = 0x8u;
                                }
                                else
                                {
                                    // The half size A2 is 8 for frames 0..2 and 4 from frame 3 on,
                                    // and A1 points at the frame's 8 bytes in the table at
                                    // 0x80181524 (frame × 8). A record at frame 6 is switched off
                                    // before reaching this point, so the laid-out frames stay in
                                    // 0..5.
                                    c.A2 = 0x8u;
                                    c.A1 = 0x80180000u;
                                    c.A1 = c.A1 + 0x1524u;
                                    c.V1 = mem.ReadU8(c.S1 + 0x6u);
                                    c.A3 = mem.ReadU8(c.S1 + 0x5u);
                                    c.T0 = mem.ReadU8(c.S1 + 0x11u);
                                    c.V0 = c.V1 << 3;
                                    c.V1 = c.V1 < 0x3u ? 1u : 0u;
                                    if (c.V1 != 0u)
                                    {
                                        c.A1 = c.V0 + c.A1;
                                    }
                                    else
                                    {
                                        c.A1 = c.V0 + c.A1;
                                        c.A2 = 0x4u;
                                    }
                                    // Four corners around the centre (+0x5, +0x11): (x−a, y−a) at
                                    // +0x8/+0xa, (x+a, y−a) at +0x14/+0x16, (x−a, y+a) at
                                    // +0x20/+0x22 and (x+a, y+a) at +0x2c/+0x2e. For example,
                                    // centre (35, 200) with a = 8 spans 27..43 by 192..208.
                                    c.A0 = c.A3 - c.A2;
                                    c.V0 = c.T0 - c.A2;
                                    c.V1 = c.A3 + c.A2;
                                    mem.WriteU16(c.S1 + 0xau, (ushort)(c.V0));
                                    mem.WriteU16(c.S1 + 0x16u, (ushort)(c.V0));
                                    c.V0 = c.T0 + c.A2;
                                    mem.WriteU16(c.S1 + 0x8u, (ushort)(c.A0));
                                    mem.WriteU16(c.S1 + 0x14u, (ushort)(c.V1));
                                    mem.WriteU16(c.S1 + 0x20u, (ushort)(c.A0));
                                    mem.WriteU16(c.S1 + 0x22u, (ushort)(c.V0));
                                    mem.WriteU16(c.S1 + 0x2cu, (ushort)(c.V1));
                                    mem.WriteU16(c.S1 + 0x2eu, (ushort)(c.V0));
                                    // The frame's 8 table bytes are copied as a byte pair right
                                    // after each corner: +0xc/+0xd, +0x18/+0x19, +0x24/+0x25 and
                                    // +0x30/+0x31.
                                    c.V0 = mem.ReadU8(c.A1);
                                    c.A1 = c.A1 + 0x1u;
                                    mem.WriteU8(c.S1 + 0xcu, (byte)(c.V0));
                                    c.V0 = mem.ReadU8(c.A1);
                                    c.A1 = c.A1 + 0x1u;
                                    mem.WriteU8(c.S1 + 0xdu, (byte)(c.V0));
                                    c.V0 = mem.ReadU8(c.A1);
                                    c.A1 = c.A1 + 0x1u;
                                    mem.WriteU8(c.S1 + 0x18u, (byte)(c.V0));
                                    c.V0 = mem.ReadU8(c.A1);
                                    c.A1 = c.A1 + 0x1u;
                                    mem.WriteU8(c.S1 + 0x19u, (byte)(c.V0));
                                    c.V0 = mem.ReadU8(c.A1);
                                    c.A1 = c.A1 + 0x1u;
                                    mem.WriteU8(c.S1 + 0x24u, (byte)(c.V0));
                                    c.V0 = mem.ReadU8(c.A1);
                                    c.A1 = c.A1 + 0x1u;
                                    mem.WriteU8(c.S1 + 0x25u, (byte)(c.V0));
                                    c.V0 = mem.ReadU8(c.A1);
                                    mem.WriteU8(c.S1 + 0x30u, (byte)(c.V0));
                                    c.V0 = mem.ReadU8(c.A1 + 0x1u);
                                    mem.WriteU8(c.S1 + 0x31u, (byte)(c.V0));
                                    // The frame byte +0x6 advances only when bit 0 of the word at
                                    // 0x80040000 − 0x373C is clear, so how fast frames advance
                                    // depends on that word.
                                    c.V0 = 0x80040000u;
                                    c.V0 = mem.ReadU32(c.V0 - 0x373Cu);
                                    c.V0 = c.V0 & 0x1u;
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = mem.ReadU8(c.S1 + 0x6u);
                                        c.V0 = c.V0 + 0x1u;
                                        mem.WriteU8(c.S1 + 0x6u, (byte)(c.V0));
                                    }
                                }
                            }
                            // Moves to the next record through the link word; the loop ends at a 0
                            // link.
                            c.S1 = mem.ReadU32(c.S1 + 0x0u);
                        } while (c.S1 != 0u);
                    }
                }
            }
            else
            {
                // Step 0 makes the same call as func_us_801C488C but with A1 = 0x20; a −1 result
                // after sign extension stores −1 at +0x64 and destroys the entity.
                c.A0 = 0x4u;
                c.V0 = 0x80040000u;
                c.V0 = mem.ReadU32(c.V0 - 0x3848u);
                c.A1 = 0x20u;
                c.RA = 0x801C4BC0u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = uint.MaxValue;
                if (c.V0 == c.V1)
                {
                    mem.WriteU32(c.S0 + 0x64u, c.V0);
                    destroy = true;
                }
                else
                {
                    mem.WriteU32(c.S0 + 0x64u, c.V0);
                    c.V0 = 0x10800000u;
                    mem.WriteU32(c.S0 + 0x34u, c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 0x2cu);
                    c.V1 = 0xc0u;
                    // The countdown starts at 0xC0 (192) and the step becomes 1.
                    mem.WriteU16(c.S0 + 0x7cu, (ushort)(c.V1));
                    c.V0 = c.V0 + 0x1u;
                    mem.WriteU16(c.S0 + 0x2cu, (ushort)(c.V0));
                }
            }
            if (destroy)
            {
                // Reached only from the zero-count and failed-call paths, where S0 still holds the
                // entity.
                c.A0 = c.S0;
                c.RA = 0x801C4C18u;
                SoTN_bo6.DestroyEntity_bo6(c, m);
            }
            c.RA = mem.ReadU32(c.SP + 0x18u);
            c.S1 = mem.ReadU32(c.SP + 0x14u);
            c.S0 = mem.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x20u;
        }
    }
}
