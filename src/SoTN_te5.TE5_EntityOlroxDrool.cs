/*
 * Runs three per-frame entity routines against a register context and raw memory.
 * TE5_EntityOlroxDrool uses the halfword at entity +44 to choose between building a linked chain
 * of records at the entity's position and, on later frames, letting the chain follow the entity.
 * TE5_UnkCollisionFunc5 moves the entity whose pointer sits in a global word by its velocity and
 * bounces it on a floor hit. TE5_UnkCollisionFunc4 calls Func5, then probes one of four directions
 * and turns the velocity to follow whatever surface it finds. Each method saves the callee-saved
 * registers it uses in a stack frame, restores them on exit and returns results in V0. The probe
 * routines are reached through words read from a fixed table and fill a result buffer at SP+16.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_te5
    {
        /// <summary>
        /// Per-frame handler for the entity passed in A0, which is kept in S1 for the whole call.
        /// The halfword at +44 selects the work: 0 runs setup, 1 runs the update, and any other
        /// value only restores registers and returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE5_EntityOlroxDrool(CpuContext c, IMemory m)
        {
            // The cast means any IMemory other than PSMemory throws InvalidCastException here.
            PSMemory mem = (PSMemory)(object)m;
            // Reserves 56 bytes for S1, RA and S0 at +44, +48 and +40; every path ends at
            // loc_801C1A04, which reloads them.
            c.SP = c.SP - 56u;
            mem.WriteU32(c.SP + 44u, c.S1);
            c.S1 = c.A0;
            mem.WriteU32(c.SP + 48u, c.RA);
            mem.WriteU32(c.SP + 40u, c.S0);
            c.V1 = mem.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0)
                {
                    goto loc_801C1A04;
                }
                goto loc_801C1878;
            }
            // Setup initialises the entity from the data block at this constant address. It then
            // calls the routine in the table word at 2147745792 − 14668 with 2 and 1 to obtain a
            // slot index.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1916u;
            c.RA = 2149340720u;
            TE5_InitializeEntity(c, m);
            c.A0 = 2u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14668u);
            c.A1 = 1u;
            c.RA = 2149340744u;
            Dispatcher.Call(c, m, c.V0);
            // Keeps the low 16 bits of the returned value and sign-extends them. A return whose
            // low half is all ones reads as −1 and ends setup before any entity field below is
            // written.
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 == c.V0)
            {
                c.V0 = c.A0 << 1;
                goto loc_801C1A04;
            }
            // Scales the slot index by 52 using shifts and adds: for index 3, 3*2=6, +3=9, <<2=36,
            // +3=39, <<2=156. That byte offset added to the base address gives the first record,
            // held in S0.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 27292u;
            c.S0 = c.V0 + c.V1;
            // Saves the slot index at +100, which the update later passes to the routine at
            // −14672. Clears the halfword at +60, keeps the record pointer at +124 for the update,
            // and sets bit 23 of the flag word at +52.
            c.V0 = mem.ReadU32(c.S1 + 52u);
            c.V1 = 8388608u;
            mem.WriteU32(c.S1 + 100u, c.A0);
            mem.WriteU16(c.S1 + 60u, (ushort)0);
            mem.WriteU32(c.S1 + 124u, c.S0);
            c.V0 = c.V0 | c.V1;
            // The flag word is written on both paths; only a zero record pointer skips the chain
            // loop.
            if (c.S0 == 0u)
            {
                mem.WriteU32(c.S1 + 52u, c.V0);
                goto loc_801C1A04;
            }
            mem.WriteU32(c.S1 + 52u, c.V0);
            // Constants written into every record: 64 into bytes +4 and +5, 255 into +6, and 16
            // into +18.
            c.A0 = 64u;
            c.A2 = 255u;
            c.A1 = 16u;
            // Walks a singly linked chain whose next pointer is each record's first word, so the
            // chain must end in a zero link. Each record gets the entity's x halfword (+2) at +8
            // and +20 and its y (+6) at +10 and +22, so both ends start at the entity. It also
            // gets bits 0x37 ORed into +50 and the entity's +36 plus one at +38.
            do
            {
                // Pending interrupts are polled once for every record visited.
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S1 + 2u);
                mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 6u);
                mem.WriteU8(c.S0 + 4u, (byte)c.A0);
                mem.WriteU8(c.S0 + 16u, (byte)0);
                mem.WriteU8(c.S0 + 5u, (byte)c.A0);
                mem.WriteU8(c.S0 + 17u, (byte)0);
                mem.WriteU8(c.S0 + 6u, (byte)c.A2);
                mem.WriteU8(c.S0 + 18u, (byte)c.A1);
                mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 50u);
                c.V1 = mem.ReadU16(c.S1 + 36u);
                c.V0 = c.V0 | 55u;
                c.V1 = c.V1 + 1u;
                mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                mem.WriteU16(c.S0 + 38u, (ushort)c.V1);
                c.S0 = mem.ReadU32(c.S0);
            } while (c.S0 != 0u);
            goto loc_801C1A04;
        loc_801C1878:
            c.S0 = mem.ReadU32(c.S1 + 124u);
            // Tests the entity against the collider data at this constant address; only the low
            // byte of V0 is taken as the hit flag.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 5504u;
            c.A1 = 0u;
            c.RA = 2149340956u;
            TE5_CheckColliderOffsets(c, m);
            c.V0 = c.V0 & 255u;
            if (c.V0 != 0u)
            {
                // On a hit, the record's tail y at +22 grows by 2 each frame. The spawner runs
                // only once, because +46 is set to 1 after the first call and checked on later
                // frames.
                c.V0 = mem.ReadU16(c.S0 + 22u);
                c.V0 = c.V0 + 2u;
                mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S1 + 46u);
                if (c.V0 != 0u)
                {
                    c.A0 = c.S1;
                    goto loc_801C19E8;
                }
                // Spawner arguments are the entity in A0, then 1, 2 and 0 in A1–A3, and 0, 3 and 0
                // in the stack words at SP+16..+24.
                c.A0 = c.S1;
                c.A1 = 1u;
                c.V0 = 3u;
                c.A2 = 2u;
                c.A3 = 0u;
                mem.WriteU32(c.SP + 16u, 0u);
                mem.WriteU32(c.SP + 20u, c.V0);
                mem.WriteU32(c.SP + 24u, 0u);
                c.RA = 2149341032u;
                TE5_EntityExplosionVariantsSpawner(c, m);
                c.V0 = 1u;
                mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
                goto loc_801C19E8;
            }
            // With no hit, the word at +12 grows by 1024 each frame and is added to the word at
            // +4, so +4 moves faster each frame. Starting from 0, +12 becomes 1024, 2048, 3072 and
            // +4 moves by those amounts.
            c.V0 = mem.ReadU32(c.S1 + 12u);
            c.V1 = mem.ReadU32(c.S1 + 4u);
            c.V0 = c.V0 + 1024u;
            c.V1 = c.V1 + c.V0;
            mem.WriteU32(c.S1 + 12u, c.V0);
            mem.WriteU32(c.S1 + 4u, c.V1);
            // Keeps the tail (+22) within 8 of the head y (+10). When head − tail is 9 or more,
            // the tail becomes head − 8: head 100 and tail 90 give 10, so the tail becomes 92. The
            // head here is last frame's value, because loc_801C19E8 refreshes it afterwards.
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 10u);
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 22u);
            c.A0 = c.V0;
            c.V0 = c.V0 - c.V1;
            c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = c.A0 - 8u;
            }
            else
            {
                c.V0 = c.A0 - 8u;
                mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
            }
        // Both update paths meet here. The tail y is read before the head copies the entity's
        // current x and y, so the comparison uses the new head against the tail.
        loc_801C19E8:
            c.V0 = mem.ReadU16(c.S1 + 2u);
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 22u);
            mem.WriteU16(c.S0 + 8u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 2u);
            mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 6u);
            mem.WriteU16(c.S0 + 10u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            // When the entity's signed y is less than the tail y, the slot index from +100 goes to
            // the routine in the table word at −14672. The fixed routine at 2149324528 is then
            // called with the entity; otherwise the frame ends.
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.A0 = mem.ReadU32(c.S1 + 100u);
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14672u);
                c.RA = 2149341180u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = c.S1;
                c.RA = 2149341188u;
                Dispatcher.Call(c, m, 2149324528u);
            }
        // Common exit restores RA, S1 and S0 and releases the 56-byte frame.
        loc_801C1A04:
            c.RA = mem.ReadU32(c.SP + 48u);
            c.S1 = mem.ReadU32(c.SP + 44u);
            c.S0 = mem.ReadU32(c.SP + 40u);
            c.SP = c.SP + 56u;
        }

        /// <summary>
        /// Moves the entity held in the global word at 2147942400 − 15764 by its velocity and
        /// returns 1 or 0 in V0. A0 is passed unchanged to TE5_FallEntity. It is also read as two
        /// halfword offsets, x at +0 and y at +2, that are added to the probe point.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE5_UnkCollisionFunc5(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)(object)m;
            // Reserves a 64-byte frame with S0 at +56 and RA at +60. SP+16 is the query's result
            // buffer: a flag word first, with more data up to at least SP+40.
            c.SP = c.SP - 64u;
            mem.WriteU32(c.SP + 56u, c.S0);
            mem.WriteU32(c.SP + 60u, c.RA);
            c.S0 = c.A0;
            c.RA = 2149341232u;
            // S0 keeps the A0 pointer across this call, because the probe offsets are read from it
            // afterwards.
            TE5_FallEntity(c, m);
            c.A1 = 2147942400u;
            // The position words at +0 and +4 get the velocity words at +8 and +12 added. The
            // global pointer is re-read after each call rather than kept.
            c.A1 = mem.ReadU32(c.A1 - 15764u);
            c.V0 = mem.ReadU32(c.A1);
            c.V1 = mem.ReadU32(c.A1 + 8u);
            c.V0 = c.V0 + c.V1;
            mem.WriteU32(c.A1, c.V0);
            c.V0 = mem.ReadU32(c.A1 + 4u);
            c.V1 = mem.ReadU32(c.A1 + 12u);
            c.A0 = mem.ReadU32(c.A1 + 12u);
            c.V0 = c.V0 + c.V1;
            // When the y velocity at +12 is negative, the probe is skipped and the method returns
            // 0. Otherwise the query runs at the halfwords +2/+6 plus the A0 offsets.
            if ((int)c.A0 < 0)
            {
                mem.WriteU32(c.A1 + 4u, c.V0);
            }
            else
            {
                mem.WriteU32(c.A1 + 4u, c.V0);
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A0 = mem.ReadU16(c.A1 + 2u);
                c.A1 = mem.ReadU16(c.A1 + 6u);
                c.V0 = mem.ReadU16(c.S0);
                c.V1 = mem.ReadU16(c.S0 + 2u);
                c.A0 = c.A0 + c.V0;
                c.A1 = c.A1 + c.V1;
                // Shifting left and then arithmetic right by 16 sign-extends the 16-bit sums into
                // the signed coordinates the query takes in A0 and A1.
                c.A0 = c.A0 << 16;
                c.A1 = c.A1 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                c.V0 = 2147745792u;
                c.V0 = mem.ReadU32(c.V0 - 14664u);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149341352u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16u);
                // Bit 0 of the first result word marks a hit; without it V0 stays 0.
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    c.V0 = 0u;
                    goto loc_801C1AB8;
                }
                c.V0 = 0u;
                c.A0 = 2147942400u;
                c.A0 = mem.ReadU32(c.A0 - 15764u);
                // On a hit, y is corrected by the halfword at result offset 24 (SP+40). The y
                // velocity is negated and halved, and adding the sign bit before the arithmetic
                // shift rounds the halving toward zero.
                c.A1 = mem.ReadU16(c.SP + 40u);
                c.V0 = mem.ReadU16(c.A0 + 6u);
                c.V1 = mem.ReadU32(c.A0 + 12u);
                c.V0 = c.V0 + c.A1;
                c.V1 = 0u - c.V1;
                mem.WriteU16(c.A0 + 6u, (ushort)c.V0);
                c.V0 = c.V1 >> 31;
                c.V1 = c.V1 + c.V0;
                c.V1 = (uint)((int)c.V1 >> 1);
                // The new velocity is stored either way. V0 becomes 1 when it is above −65536,
                // else 0. A velocity of 98304 becomes −49152, giving 1; 196608 becomes −98304,
                // giving 0.
                c.V0 = 4294901760u;
                c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    mem.WriteU32(c.A0 + 12u, c.V1);
                }
                else
                {
                    mem.WriteU32(c.A0 + 12u, c.V1);
                    c.V0 = 1u;
                    goto loc_801C1AB8;
                }
            }
            // A negative velocity and the no-hit case both end with V0 = 0.
            c.V0 = 0u;
        loc_801C1AB8:
            c.RA = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP = c.SP + 64u;
        }

        /// <summary>
        /// Moves the global entity through TE5_UnkCollisionFunc5, then uses the low two bits of A0
        /// as a direction: 0 probes 3 units toward +y, 1 toward −y, 2 toward +x, 3 toward −x. The
        /// 3-unit nudge is written into the entity's position halfword, not only into the probe. V0
        /// returns a byte that packs the resulting direction (bits 0–1), 128 when the first probe
        /// found nothing or 64 when a second probe caused a turn, and terms taken from the first
        /// result's flag halfword.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE5_UnkCollisionFunc4(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)(object)m;
            c.SP = c.SP - 88u;
            mem.WriteU32(c.SP + 56u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 80u, c.RA);
            mem.WriteU32(c.SP + 76u, c.S5);
            mem.WriteU32(c.SP + 72u, c.S4);
            mem.WriteU32(c.SP + 68u, c.S3);
            mem.WriteU32(c.SP + 64u, c.S2);
            mem.WriteU32(c.SP + 60u, c.S1);
            c.RA = 2149341504u;
            TE5_UnkCollisionFunc5(c, m);
            c.S2 = 0u;
            c.S4 = 0u;
            c.S5 = 0u;
            // S0 was copied from A0 before the call, and Func5 restores S0, so this is the
            // caller's argument. S1, S2, S4 and S5 start at 0 so that unset terms add nothing at
            // loc_801C1E68.
            c.S0 = c.S0 & 3u;
            c.V1 = c.S0 & 255u;
            c.V0 = 1u;
            // Direction 1 goes to loc_801C1C98, 0 to loc_801C1B58, 2 to loc_801C1CE4 and 3 to
            // loc_801C1D50.
            if (c.V1 == c.V0)
            {
                c.S1 = 0u;
                goto loc_801C1C98;
            }
            c.S1 = 0u;
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.V1 == 0u)
                {
                    c.A2 = c.SP + 16u;
                    goto loc_801C1B58;
                }
                c.A2 = c.SP + 16u;
                c.V0 = c.S1 & 32768u;
                goto loc_801C1DDC;
            }
            c.V0 = 2u;
            if (c.V1 == c.V0)
            {
                c.V0 = 3u;
                goto loc_801C1CE4;
            }
            c.V0 = 3u;
            if (c.V1 == c.V0)
            {
                c.A2 = c.SP + 16u;
                goto loc_801C1D50;
            }
            c.A2 = c.SP + 16u;
            c.V0 = c.S1 & 32768u;
            goto loc_801C1DDC;
        // Direction 0 adds 3 to y and queries there. The query is the routine whose address is in
        // the table word at 2147745792 − 14664, held in S3, and it writes to the buffer at SP+16.
        loc_801C1B58:
            c.A3 = 0u;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15764u);
            c.S3 = 2147745792u;
            c.S3 = c.S3 - 14664u;
            c.A1 = mem.ReadU16(c.V0 + 6u);
            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2u);
            c.A1 = c.A1 + 3u;
            mem.WriteU16(c.V0 + 6u, (ushort)c.A1);
            c.A1 = c.A1 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149341648u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            // A zero first result word means nothing was found, and that case continues after this
            // block.
            if (c.V0 == 0u)
            {
                c.A2 = c.SP + 16u;
            }
            else
            {
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU32(c.V0 - 15764u);
                // On a find, S1 keeps the result flag halfword and y gets the correction at result
                // offset 24. A second probe is made 4 units back, and bit 1 of its result decides
                // whether to turn.
                c.S1 = mem.ReadU16(c.SP + 16u);
                c.V1 = mem.ReadU16(c.SP + 40u);
                c.A1 = mem.ReadU16(c.V0 + 6u);
                c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2u);
                c.A1 = c.A1 + c.V1;
                mem.WriteU16(c.V0 + 6u, (ushort)c.A1);
                c.A1 = c.A1 - 4u;
                c.A1 = c.A1 << 16;
                c.V0 = mem.ReadU32(c.S3);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149341724u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 2u;
                // Without bit 1 the direction stays as passed in and only the flag terms are
                // added.
                if (c.V0 == 0u)
                {
                    c.V0 = c.S1 & 32768u;
                    goto loc_801C1DDC;
                }
                c.V0 = c.S1 & 32768u;
                // The turn makes vy = −|vx| and vx = 0, with direction 2 when vx was positive,
                // else 3, plus 64. For vx = −5000, vx is negated to 5000, reloaded at
                // loc_801C1C40, and loc_801C1BD0 stores vy = −5000.
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU32(c.V1 - 15764u);
                c.V0 = mem.ReadU32(c.V1 + 8u);
                if ((int)c.V0 <= 0)
                {
                    c.S2 = 64u;
                }
                else
                {
                    c.S2 = 64u;
                    c.S0 = 2u;
                    goto loc_801C1BD0;
                }
                c.S0 = 3u;
                c.V0 = 0u - c.V0;
                mem.WriteU32(c.V1 + 8u, c.V0);
                goto loc_801C1C40;
            }
            // When nothing was found, the x step from Func5 is undone (x −= vx). loc_801C1BE8 then
            // gives vy = |vx| and vx = 0, with direction 3 for positive vx, else 2, plus 128.
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU32(c.A0 - 15764u);
            c.S2 = 128u;
            c.V0 = mem.ReadU32(c.A0);
            c.V1 = mem.ReadU32(c.A0 + 8u);
            c.A1 = mem.ReadU32(c.A0 + 8u);
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 <= 0)
            {
                mem.WriteU32(c.A0, c.V0);
            }
            else
            {
                mem.WriteU32(c.A0, c.V0);
                c.S0 = 3u;
                goto loc_801C1BE8;
            }
            c.S0 = 2u;
            c.V0 = 0u - c.A1;
            mem.WriteU32(c.A0 + 8u, c.V0);
            goto loc_801C1BE8;
        // Direction 1 mirrors direction 0 toward −y: it probes at y − 3, and on a find it adds the
        // correction at result offset 32 and probes again at +4.
        loc_801C1C98:
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15764u);
            c.S3 = 2147745792u;
            c.S3 = c.S3 - 14664u;
            c.A1 = mem.ReadU16(c.V0 + 6u);
            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2u);
            c.A1 = c.A1 - 3u;
            mem.WriteU16(c.V0 + 6u, (ushort)c.A1);
            c.A1 = c.A1 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149341916u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            // When nothing was found, loc_801C1AF0 undoes the x step and sets vy = −|vx|, with
            // direction 3 for positive vx, else 2.
            if (c.V0 == 0u)
            {
                c.A2 = c.SP + 16u;
                goto loc_801C1AF0;
            }
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15764u);
            c.S1 = mem.ReadU16(c.SP + 16u);
            c.V1 = mem.ReadU16(c.SP + 48u);
            c.A1 = mem.ReadU16(c.V0 + 6u);
            c.A0 = (uint)(short)mem.ReadU16(c.V0 + 2u);
            c.A1 = c.A1 + c.V1;
            mem.WriteU16(c.V0 + 6u, (ushort)c.A1);
            c.A1 = c.A1 + 4u;
            c.A1 = c.A1 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149341992u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 2u;
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 32768u;
                goto loc_801C1DDC;
            }
            c.V0 = c.S1 & 32768u;
            // The turn after a second hit with bit 1 gives vy = |vx| and vx = 0, with direction 2
            // for positive vx, else 3, plus 64.
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32(c.V1 - 15764u);
            c.V0 = mem.ReadU32(c.V1 + 8u);
            if ((int)c.V0 <= 0)
            {
                c.S2 = 64u;
            }
            else
            {
                c.S2 = 64u;
                c.S0 = 2u;
                goto loc_801C1BE8;
            }
            c.S0 = 3u;
            c.V0 = 0u - c.V0;
            mem.WriteU32(c.V1 + 8u, c.V0);
        // This shared tail copies vx into vy unchanged and zeroes vx; callers negate vx first
        // where the sign must flip.
        loc_801C1BE8:
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15764u);
            c.V1 = mem.ReadU32(c.V0 + 8u);
            mem.WriteU32(c.V0 + 8u, 0u);
            mem.WriteU32(c.V0 + 12u, c.V1);
            goto loc_801C1D98;
        loc_801C1AF0:
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU32(c.A0 - 15764u);
            c.S2 = 128u;
            c.V0 = mem.ReadU32(c.A0);
            c.V1 = mem.ReadU32(c.A0 + 8u);
            c.A1 = mem.ReadU32(c.A0 + 8u);
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 <= 0)
            {
                mem.WriteU32(c.A0, c.V0);
            }
            else
            {
                mem.WriteU32(c.A0, c.V0);
                c.S0 = 3u;
                goto loc_801C1C40;
            }
            c.S0 = 2u;
            c.V0 = 0u - c.A1;
            mem.WriteU32(c.A0 + 8u, c.V0);
        // loc_801C1C40 reloads vx, and loc_801C1BD0 zeroes it and stores its negation in vy.
        loc_801C1C40:
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32(c.V1 - 15764u);
            c.V0 = mem.ReadU32(c.V1 + 8u);
        loc_801C1BD0:
            mem.WriteU32(c.V1 + 8u, 0u);
            c.V0 = 0u - c.V0;
            mem.WriteU32(c.V1 + 12u, c.V0);
            goto loc_801C1D98;
        // Direction 2 repeats the scheme on the x axis. It probes at x + 3, adds the correction at
        // result offset 20, and probes again at x − 4. Bit 0 of the second result gates the turn,
        // which moves vy into vx.
        loc_801C1CE4:
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15764u);
            c.S3 = 2147745792u;
            c.S3 = c.S3 - 14664u;
            c.A0 = mem.ReadU16(c.V0 + 2u);
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6u);
            c.A0 = c.A0 + 3u;
            mem.WriteU16(c.V0 + 2u, (ushort)c.A0);
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149342236u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            if (c.V0 == 0u)
            {
                c.A2 = c.SP + 16u;
            }
            else
            {
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.V0 = 2147942400u;
                c.V0 = mem.ReadU32(c.V0 - 15764u);
                c.S1 = mem.ReadU16(c.SP + 16u);
                c.V1 = mem.ReadU16(c.SP + 36u);
                c.A0 = mem.ReadU16(c.V0 + 2u);
                c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6u);
                c.A0 = c.A0 + c.V1;
                mem.WriteU16(c.V0 + 2u, (ushort)c.A0);
                c.A0 = c.A0 - 4u;
                c.A0 = c.A0 << 16;
                c.V0 = mem.ReadU32(c.S3);
                c.A0 = (uint)((int)c.A0 >> 16);
                c.RA = 2149342312u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.S1 & 32768u;
                    goto loc_801C1DDC;
                }
                c.V0 = c.S1 & 32768u;
                c.V1 = 2147942400u;
                c.V1 = mem.ReadU32(c.V1 - 15764u);
                c.V0 = mem.ReadU32(c.V1 + 12u);
                // The second-hit turn gives vx = −|vy| and vy = 0, with direction 0 when vy was
                // positive, else 1, plus 64.
                if ((int)c.V0 <= 0)
                {
                    c.S2 = 64u;
                }
                else
                {
                    c.S2 = 64u;
                    c.S0 = 0u;
                    goto loc_801C1DC8;
                }
                c.S0 = 1u;
                c.V0 = 0u - c.V0;
                mem.WriteU32(c.V1 + 12u, c.V0);
                goto loc_801C1D40;
            }
            // When nothing was found, the y step is undone (y −= vy). loc_801C1D80 then gives vx =
            // |vy|, with direction 1 for positive vy, else 0, plus 128.
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU32(c.A0 - 15764u);
            c.S2 = 128u;
            c.V0 = mem.ReadU32(c.A0 + 4u);
            c.V1 = mem.ReadU32(c.A0 + 12u);
            c.A1 = mem.ReadU32(c.A0 + 12u);
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 <= 0)
            {
                mem.WriteU32(c.A0 + 4u, c.V0);
            }
            else
            {
                mem.WriteU32(c.A0 + 4u, c.V0);
                c.S0 = 1u;
                goto loc_801C1D80;
            }
            c.S0 = 0u;
            c.V0 = 0u - c.A1;
            mem.WriteU32(c.A0 + 12u, c.V0);
            goto loc_801C1D80;
        // Direction 3 mirrors direction 2 toward −x: it probes at x − 3, adds the correction at
        // result offset 28, and probes again at x + 4.
        loc_801C1D50:
            c.A3 = 0u;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15764u);
            c.S3 = 2147745792u;
            c.S3 = c.S3 - 14664u;
            c.A0 = mem.ReadU16(c.V0 + 2u);
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6u);
            c.A0 = c.A0 - 3u;
            mem.WriteU16(c.V0 + 2u, (ushort)c.A0);
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149342500u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            if (c.V0 == 0u)
            {
                c.A2 = c.SP + 16u;
                // When nothing was found, loc_801C1D10 undoes the y step and gives vx = −|vy|,
                // with direction 1 for positive vy, else 0.
                goto loc_801C1D10;
            }
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15764u);
            c.S1 = mem.ReadU16(c.SP + 16u);
            c.V1 = mem.ReadU16(c.SP + 44u);
            c.A0 = mem.ReadU16(c.V0 + 2u);
            c.A1 = (uint)(short)mem.ReadU16(c.V0 + 6u);
            c.A0 = c.A0 + c.V1;
            mem.WriteU16(c.V0 + 2u, (ushort)c.A0);
            c.A0 = c.A0 + 4u;
            c.A0 = c.A0 << 16;
            c.V0 = mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149342576u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 32768u;
                goto loc_801C1DDC;
            }
            c.V0 = c.S1 & 32768u;
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32(c.V1 - 15764u);
            c.V0 = mem.ReadU32(c.V1 + 12u);
            // The second-hit turn gives vx = |vy| and vy = 0, with direction 0 for positive vy,
            // else 1, plus 64.
            if ((int)c.V0 <= 0)
            {
                c.S2 = 64u;
            }
            else
            {
                c.S2 = 64u;
                c.S0 = 0u;
                goto loc_801C1D80;
            }
            c.S0 = 1u;
            c.V0 = 0u - c.V0;
            mem.WriteU32(c.V1 + 12u, c.V0);
        // Copies vy into vx unchanged and zeroes vy.
        loc_801C1D80:
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 - 15764u);
            c.V1 = mem.ReadU32(c.V0 + 12u);
            mem.WriteU32(c.V0 + 12u, 0u);
            mem.WriteU32(c.V0 + 8u, c.V1);
            goto loc_801C1D98;
        loc_801C1D10:
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU32(c.A0 - 15764u);
            c.S2 = 128u;
            c.V0 = mem.ReadU32(c.A0 + 4u);
            c.V1 = mem.ReadU32(c.A0 + 12u);
            c.A1 = mem.ReadU32(c.A0 + 12u);
            c.V0 = c.V0 - c.V1;
            if ((int)c.A1 <= 0)
            {
                mem.WriteU32(c.A0 + 4u, c.V0);
            }
            else
            {
                mem.WriteU32(c.A0 + 4u, c.V0);
                c.S0 = 1u;
                goto loc_801C1D40;
            }
            c.S0 = 0u;
            c.V0 = 0u - c.A1;
            mem.WriteU32(c.A0 + 12u, c.V0);
        // loc_801C1D40 reloads vy, and loc_801C1DC8 zeroes it and stores its negation in vx.
        loc_801C1D40:
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU32(c.V1 - 15764u);
            c.V0 = mem.ReadU32(c.V1 + 12u);
        loc_801C1DC8:
            mem.WriteU32(c.V1 + 12u, 0u);
            c.V0 = 0u - c.V0;
            mem.WriteU32(c.V1 + 8u, c.V0);
        // The flag terms come from S1, the first result's flag halfword, which is 0 when nothing
        // was found. Bits 0x8000, 0x1000 and 0x2000 give 4, 8 and 12 in S4, and bits 0x800 and
        // 0x4000 give 32 and 16 in S5. A later bit overrides an earlier one in the same term.
        loc_801C1D98:
            c.V0 = c.S1 & 32768u;
        loc_801C1DDC:
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 4096u;
                goto loc_801C1E08;
            }
            c.V0 = c.S1 & 4096u;
            c.S4 = 4u;
        loc_801C1E08:
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 8192u;
                goto loc_801C1E20;
            }
            c.V0 = c.S1 & 8192u;
            c.S4 = 8u;
        loc_801C1E20:
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 2048u;
                goto loc_801C1E38;
            }
            c.V0 = c.S1 & 2048u;
            c.S4 = 12u;
        loc_801C1E38:
            if (c.V0 == 0u)
            {
                c.V0 = c.S1 & 16384u;
                goto loc_801C1E50;
            }
            c.V0 = c.S1 & 16384u;
            c.S5 = 32u;
        loc_801C1E50:
            if (c.V0 == 0u)
            {
                c.V0 = c.S0 + c.S2;
                goto loc_801C1E68;
            }
            c.V0 = c.S0 + c.S2;
            c.S5 = 16u;
        // The result is direction + S2 + S4 + S5, with the low byte in V0. Direction 2 after a
        // second hit (64) with bits 0x8000 and 0x4000 set gives 2 + 64 + 4 + 16 = 86.
        loc_801C1E68:
            c.V0 = c.S4 + c.V0;
            c.S0 = c.S5 + c.V0;
            c.V0 = c.S0 & 255u;
            // Restores S0–S5 and RA and releases the 88-byte frame.
            c.RA = mem.ReadU32(c.SP + 80u);
            c.S5 = mem.ReadU32(c.SP + 76u);
            c.S4 = mem.ReadU32(c.SP + 72u);
            c.S3 = mem.ReadU32(c.SP + 68u);
            c.S2 = mem.ReadU32(c.SP + 64u);
            c.S1 = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP = c.SP + 88u;
        }
    }
}
