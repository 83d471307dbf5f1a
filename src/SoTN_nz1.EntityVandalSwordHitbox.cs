/*
 * Per-frame update routines for several on-screen entities, written against an emulated register
 * set (`CpuContext`) and a flat emulated memory (`PSMemory`). Each routine receives an entity's
 * base address in A0 and treats the halfword at +44 as its state number, with 0 meaning not yet
 * set up. Each routine saves the registers it overwrites on the emulated stack, and on its normal
 * return path restores them in reverse order. Entities get slots through a dispatched search whose
 * result is zero when none is found, fill them with `CreateEntityFromEntity_nz1`, and leave the
 * world through `DestroyEntity_nz1`. Several routines read fields of a neighbouring entity record
 * at fixed distances of 188 bytes.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_nz1
    {
        /// <summary>
        /// Places a hitbox relative to the entity record 188 bytes earlier, and removes itself once
        /// that entity's halfword at +38 is no longer 65. Negative offsets reach into that record:
        /// −168 is its +20, −158 its +30, −186 its X at +2, −182 its Y at +6, and −150 its +38.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityVandalSwordHitbox(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
                // Opens a 32-byte frame and saves S1, RA and S0, because S1 holds the entity
                // pointer across every call below.
                c.SP = c.SP - 32u;
                mem.WriteU32(c.SP + 20u, c.S1);
                c.S1 = c.A0;
                mem.WriteU32(c.SP + 24u, c.RA);
                mem.WriteU32(c.SP + 16u, c.S0);
                c.V0 = mem.ReadU16(c.S1 + 44u);
                // State 0 runs the one-time setup: it calls InitializeEntity with a data block,
                // sets +60 to 1, sets both bytes +70 and +71 to 6, clears +86 and ORs bit 24
                // (16777216) into the flag word at +52. The state number itself is not written
                // here.
                if (c.V0 == 0u)
                {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 3120u;
                    c.RA = 2149312368u;
                    InitializeEntity_nz1(c, m);
                    c.V0 = 1u;
                    mem.WriteU16(c.S1 + 60u, (ushort)c.V0);
                    c.V0 = 6u;
                    mem.WriteU8(c.S1 + 71u, (byte)c.V0);
                    mem.WriteU8(c.S1 + 70u, (byte)c.V0);
                    c.V0 = mem.ReadU32(c.S1 + 52u);
                    c.V1 = 16777216u;
                    mem.WriteU16(c.S1 + 86u, (ushort)0);
                    c.V0 = c.V0 | c.V1;
                    mem.WriteU32(c.S1 + 52u, c.V0);
                }
                // The angle comes from the neighbour's +30. It is negated when the neighbour's +20
                // is nonzero, so the sword mirrors with that entity's facing.
                c.V0 = mem.ReadU16(c.S1 - 168u);
                c.S0 = mem.ReadU16(c.S1 - 158u);
                if (c.V0 != 0u)
                {
                    c.S0 = 0u - c.S0;
                }
                // The shift pair sign-extends the angle to 16 bits. For example, 0xFFFF becomes −1
                // before it is handed to rsin.
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 2149312444u;
                SoTN_main.rsin(c, m);
                // A0 still has to carry the angle for rcos, so it is copied back here, before S0
                // is reused for the X result.
                c.A0 = c.S0;
                // The sine is scaled by 24 through (v*2+v)*8 and then shifted right by 12. For
                // example, 2048 gives 2048*24>>12 = 12 pixels, which is added to the neighbour's
                // X.
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 3;
                c.S0 = (uint)(short)mem.ReadU16(c.S1 - 186u);
                c.V1 = (uint)((int)c.V1 >> 12);
                c.S0 = c.S0 + c.V1;
                c.RA = 2149312476u;
                SoTN_main.rcos(c, m);
                // The cosine gets the same ×24 >>12 scaling, but is subtracted from the
                // neighbour's Y, so a positive cosine moves the hitbox upward.
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 3;
                c.V0 = (uint)(short)mem.ReadU16(c.S1 - 182u);
                c.V1 = (uint)((int)c.V1 >> 12);
                c.V0 = c.V0 - c.V1;
                c.V1 = mem.ReadU16(c.S1 - 150u);
                // The X and Y results are written only after both trig calls, because S0 and V0
                // are scratch until then.
                mem.WriteU16(c.S1 + 2u, (ushort)c.S0);
                mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
                c.V0 = 65u;
                // The hitbox lives only while the neighbour's +38 equals 65. On any other value it
                // destroys itself, after its position has already been written this frame.
                if (c.V1 != c.V0)
                {
                    c.A0 = c.S1;
                    c.RA = 2149312532u;
                    DestroyEntity_nz1(c, m);
                }
                // The saved registers are restored from the same offsets they were stored at, then
                // the 32-byte frame is released.
                c.RA = mem.ReadU32(c.SP + 24u);
                c.S1 = mem.ReadU32(c.SP + 20u);
                c.S0 = mem.ReadU32(c.SP + 16u);
                c.SP = c.SP + 32u;
                return;
        }

        /// <summary>
        /// Runs a fading death effect. Each frame it lowers byte +108 by 4 and advances halfword
        /// +22 on every frame where the new value is a multiple of 8. Once +22 reaches 543 the
        /// entity is destroyed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityVandalSwordDeath(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
                // Uses a 24-byte frame, keeping the entity pointer in S0 across calls.
                c.SP = c.SP - 24u;
                mem.WriteU32(c.SP + 16u, c.S0);
                c.S0 = c.A0;
                mem.WriteU32(c.SP + 20u, c.RA);
                c.V0 = mem.ReadU16(c.S0 + 44u);
                // One-time setup in state 0. After InitializeEntity it sets +25 to 12, the fade
                // byte +108 to 128 and +24 to 48, clears +60 and bumps +22 once.
                if (c.V0 == 0u)
                {
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 3132u;
                    c.RA = 2149312604u;
                    InitializeEntity_nz1(c, m);
                    c.V0 = 12u;
                    mem.WriteU8(c.S0 + 25u, (byte)c.V0);
                    c.V0 = 128u;
                    mem.WriteU8(c.S0 + 108u, (byte)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 22u);
                    c.V1 = 48u;
                    mem.WriteU16(c.S0 + 60u, (ushort)0);
                    mem.WriteU8(c.S0 + 24u, (byte)c.V1);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                }
                c.V0 = mem.ReadU8(c.S0 + 108u);
                // Adding 252 and storing only a byte subtracts 4 modulo 256. For example, 128
                // becomes 124, then 120, and after 0 the value wraps to 252 and keeps cycling.
                c.V0 = c.V0 + 252u;
                mem.WriteU8(c.S0 + 108u, (byte)c.V0);
                // Because the byte steps by 4, its low three bits are 0 on every other frame. For
                // example, 124 gives 4 (no step) and 120 gives 0 (+22 increments), so +22 rises by
                // one every two frames.
                c.V0 = c.V0 & 7u;
                if (c.V0 == 0u)
                {
                    c.V0 = mem.ReadU16(c.S0 + 22u);
                    c.V0 = c.V0 + 1u;
                    mem.WriteU16(c.S0 + 22u, (ushort)c.V0);
                }
                c.V0 = mem.ReadU16(c.S0 + 22u);
                // This is an unsigned comparison. Any +22 of 543 or more, including values that
                // wrapped past 0xFFFF upward, ends the effect.
                c.V0 = (uint)(c.V0 < 543u ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.A0 = c.S0;
                    c.RA = 2149312716u;
                    DestroyEntity_nz1(c, m);
                }
                // Restores S0 and RA and releases the 24-byte frame, whether or not the entity was
                // destroyed this frame.
                c.RA = mem.ReadU32(c.SP + 20u);
                c.S0 = mem.ReadU32(c.SP + 16u);
                c.SP = c.SP + 24u;
                return;
        }

        /// <summary>
        /// A state machine driven by +44. While +68 is nonzero it re-aims toward a fixed address
        /// and jumps to state 2. When bit 8 of +52 is set it plays a sound, spawns entity type 2
        /// and removes itself. Otherwise it jumps through a 17-entry address table, and each case
        /// either sets up, accelerates along an angle, animates, or reacts to a global bit. The
        /// table cases from the one that spawns type 71 onward operate on the entity held in S1 and
        /// leave through RestoreFrame40.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityPhantomSkull(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
                c.SP = c.SP - 32u;
                mem.WriteU32(c.SP + 16u, c.S0);
                c.S0 = c.A0;
                mem.WriteU32(c.SP + 24u, c.RA);
                mem.WriteU32(c.SP + 20u, c.S1);
                c.V0 = mem.ReadU16(c.S0 + 68u);
                // S1 holds a fixed address that is passed as the second entity to the angle
                // helper, both here and in the aiming state.
                c.S1 = 2147942400u;
                c.S1 = c.S1 + 13272u;
                // A nonzero +68 overrides the current state. The angle toward S1, less 128, goes
                // to +124, acceleration +136 becomes 6144, the decelerate flag +132 is cleared,
                // and the state is forced to 2.
                if (c.V0 != 0u)
                {
                    c.A1 = c.S1;
                    c.RA = 2149312784u;
                    GetAngleBetweenEntitiesShifted_nz1(c, m);
                    c.V0 = c.V0 - 128u;
                    mem.WriteU16(c.S0 + 124u, (ushort)c.V0);
                    c.V0 = 6144u;
                    mem.WriteU16(c.S0 + 136u, (ushort)c.V0);
                    c.V0 = 2u;
                    mem.WriteU8(c.S0 + 132u, (byte)0);
                    mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                }
                // Bit 8 (256) of the flag word takes priority over every state. The sound 1849 is
                // played first, then a slot search runs over a fixed address range that ends 6016
                // bytes past its start.
                c.V0 = mem.ReadU32(c.S0 + 52u);
                c.V0 = c.V0 & 256u;
                if (c.V0 != 0u)
                {
                    c.A0 = 1849u;
                    c.RA = 2149312840u;
                    PlaySfxPositional_nz1(c, m);
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 10152u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 2149312856u;
                    Dispatcher.Call(c, m, 2149254028u);
                    c.S1 = c.V0;
                    // A zero result means no free slot. Nothing is spawned, but the entity is
                    // still destroyed below.
                    if (c.S1 == 0u)
                    {
                        c.A0 = 2u;
                    }
                    else
                    {
                        c.A0 = 2u;
                        c.A1 = c.S0;
                        c.A2 = c.S1;
                        c.RA = 2149312880u;
                        // The new entity is created as type 2 from this one, and its +48 is set to
                        // 2.
                        CreateEntityFromEntity_nz1(c, m);
                        c.V0 = 2u;
                        mem.WriteU16(c.S1 + 48u, (ushort)c.V0);
                    }
                    c.A0 = c.S0;
                    c.RA = 2149312896u;
                    DestroyEntity_nz1(c, m);
                }
                else
                {
                    c.V1 = mem.ReadU16(c.S0 + 44u);
                    // States of 17 or more skip the table entirely and fall through to the
                    // epilogue, so they do nothing.
                    c.V0 = (uint)(c.V1 < 17u ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.V1 << 2;
                    }
                    else
                    {
                        c.V0 = c.V1 << 2;
                        c.At = 2149187584u;
                        c.At = c.At + c.V0;
                        // Each state reads a 4-byte entry from the table, indexed by state*4. The
                        // switch then matches that entry against known code addresses.
                        c.V0 = mem.ReadU32(c.At + 23608u);
                        switch (c.V0)
                        {
                            // Initial state: runs InitializeEntity with its data block and ORs 48
                            // into byte +24. It does not advance the state here.
                            case 2149312948u:
                                c.A0 = 2149056512u;
                                c.A0 = c.A0 + 3144u;
                                c.RA = 2149312964u;
                                InitializeEntity_nz1(c, m);
                                c.V0 = mem.ReadU8(c.S0 + 24u);
                                c.V0 = c.V0 | 48u;
                                mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                                break;
                            case 2149312984u:
                                c.RA = 2149312992u;
                                // The low bit of the dispatched result, inverted, becomes the
                                // facing at +20. For example, 1 gives 0.
                                Dispatcher.Call(c, m, 2149252748u);
                                c.A0 = c.S0;
                                c.A1 = c.S1;
                                c.V0 = c.V0 & 1u;
                                c.V0 = c.V0 ^ 1u;
                                mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                c.RA = 2149313016u;
                                // The angle toward S1 is recomputed into +124, then jittered by
                                // −21 plus (r&3)*16, where r is the result of another dispatched
                                // call. For example, r&3 = 2 gives −21+32 = +11, so the offset
                                // always falls in −21…+27.
                                GetAngleBetweenEntitiesShifted_nz1(c, m);
                                mem.WriteU16(c.S0 + 124u, (ushort)c.V0);
                                c.RA = 2149313024u;
                                Dispatcher.Call(c, m, 2149238496u);
                                c.V0 = c.V0 & 3u;
                                c.V1 = mem.ReadU16(c.S0 + 124u);
                                c.V0 = c.V0 << 4;
                                c.V1 = c.V1 - 21u;
                                c.V1 = c.V1 + c.V0;
                                mem.WriteU16(c.S0 + 124u, (ushort)c.V1);
                                c.RA = 2149313052u;
                                Dispatcher.Call(c, m, 2149238496u);
                                // Another dispatched result picks one of four halfwords from a
                                // table. It becomes the acceleration at +136, the decelerate flag
                                // is cleared and the state advances by one.
                                c.V0 = c.V0 & 3u;
                                c.V0 = c.V0 << 1;
                                c.At = 2149056512u;
                                c.At = c.At + c.V0;
                                c.V1 = mem.ReadU16(c.At + 8536u);
                                c.V0 = mem.ReadU16(c.S0 + 44u);
                                mem.WriteU8(c.S0 + 132u, (byte)0);
                                c.V0 = c.V0 + 1u;
                                mem.WriteU16(c.S0 + 136u, (ushort)c.V1);
                                mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                break;
                            case 2149313096u:
                                c.RA = 2149313104u;
                                // MoveEntity runs first, so this frame's motion uses last frame's
                                // velocity. The velocity is then rebuilt from the angle at +124
                                // and the speed at +128 shifted right by 12.
                                MoveEntity_nz1(c, m);
                                c.A1 = mem.ReadU32(c.S0 + 128u);
                                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 124u);
                                c.A1 = (uint)((int)c.A1 >> 12);
                                c.RA = 2149313120u;
                                SetEntityVelocityFromAngle_nz1(c, m);
                                c.V0 = mem.ReadU8(c.S0 + 132u);
                                // The speed at +128 rises by the signed acceleration at +136 while
                                // flag +132 is clear, and falls by it once the flag is set.
                                if (c.V0 != 0u)
                                {
                                    c.V1 = (uint)(short)mem.ReadU16(c.S0 + 136u);
                                    c.V0 = mem.ReadU32(c.S0 + 128u);
                                    c.V0 = c.V0 - c.V1;
                                }
                                else
                                {
                                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 136u);
                                    c.V1 = mem.ReadU32(c.S0 + 128u);
                                    c.V0 = c.V0 + c.V1;
                                }
                                mem.WriteU32(c.S0 + 128u, c.V0);
                                c.V1 = 65536u;
                                c.V0 = mem.ReadU32(c.S0 + 128u);
                                c.V1 = c.V1 | 32768u;
                                // The speed is capped at 98304 (65536|32768). Going over clamps it
                                // and sets the flag, so the entity starts decelerating. With
                                // acceleration 6144 the cap is reached after 16 frames.
                                c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
                                if (c.V0 == 0u)
                                {
                                    c.V0 = 1u;
                                }
                                else
                                {
                                    c.V0 = 1u;
                                    mem.WriteU32(c.S0 + 128u, c.V1);
                                    mem.WriteU8(c.S0 + 132u, (byte)c.V0);
                                }
                                c.V0 = mem.ReadU32(c.S0 + 128u);
                                // When deceleration drives the speed below zero, the speed and
                                // flag are reset, the facing is refreshed from the dispatched
                                // call, and the state moves on.
                                if ((int)c.V0 < 0)
                                {
                                    mem.WriteU32(c.S0 + 128u, 0u);
                                    mem.WriteU8(c.S0 + 132u, (byte)0);
                                    c.RA = 2149313232u;
                                    Dispatcher.Call(c, m, 2149252748u);
                                    c.V0 = c.V0 & 1u;
                                    c.V1 = mem.ReadU16(c.S0 + 44u);
                                    c.V0 = c.V0 ^ 1u;
                                    mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                    c.V1 = c.V1 + 1u;
                                    mem.WriteU16(c.S0 + 44u, (ushort)c.V1);
                                }
                                // A byte counter at +133 counts up each frame in this state. It is
                                // tested before the increment, so the reads 0…4 only store 1…5,
                                // while a read of 5 resets it to 0 and tries to spawn a type-69
                                // trail. That gives one spawn every six frames.
                                c.V0 = mem.ReadU8(c.S0 + 133u);
                                c.V1 = c.V0 + 1u;
                                c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
                                if (c.V0 != 0u)
                                {
                                    mem.WriteU8(c.S0 + 133u, (byte)c.V1);
                                    break;
                                }
                                // The incremented value is stored and then immediately replaced by
                                // 0, so the counter restarts from zero.
                                mem.WriteU8(c.S0 + 133u, (byte)c.V1);
                                mem.WriteU8(c.S0 + 133u, (byte)0);
                                c.A0 = 2148007936u;
                                c.A0 = c.A0 - 10152u;
                                c.A1 = c.A0 + 6016u;
                                c.RA = 2149313300u;
                                Dispatcher.Call(c, m, 2149254028u);
                                c.S1 = c.V0;
                                if (c.S1 == 0u)
                                {
                                    c.A0 = 69u;
                                    break;
                                }
                                c.A0 = 69u;
                                c.A1 = c.S0;
                                c.A2 = c.S1;
                                c.RA = 2149313324u;
                                CreateEntityFromEntity_nz1(c, m);
                                // The trail copies this entity's facing at +20 so that it is drawn
                                // the same way round.
                                c.V0 = mem.ReadU16(c.S0 + 20u);
                                mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
                                break;
                            case 2149313336u:
                                c.A0 = 2149056512u;
                                c.A0 = c.A0 + 8500u;
                                c.A1 = c.S0;
                                c.RA = 2149313352u;
                                // When AnimateEntity returns 0 the state drops back to 1. The
                                // sound 1570 plays on frames where +82 is zero and the low two
                                // bits of +80 are zero.
                                AnimateEntity_nz1(c, m);
                                if (c.V0 != 0u)
                                {
                                    c.V0 = 1u;
                                }
                                else
                                {
                                    c.V0 = 1u;
                                    mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                }
                                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 82u);
                                if (c.V0 != 0u) break;
                                c.V0 = mem.ReadU16(c.S0 + 80u);
                                c.V0 = c.V0 & 3u;
                                if (c.V0 != 0u) break;
                                c.A0 = 1570u;
                                c.RA = 2149313408u;
                                PlaySfxPositional_nz1(c, m);
                                break;
                            case 2149313416u:
                                // Bit 128 of a global halfword is edge-detected through +48. While
                                // the bit is set, +86 is decremented once and +48 latches to 1,
                                // which blocks further decrements. When the bit clears, +48
                                // returns to 0.
                                c.V0 = 2148073472u;
                                c.V0 = mem.ReadU16(c.V0 + 29840u);
                                c.V0 = c.V0 & 128u;
                                if (c.V0 != 0u)
                                {
                                    c.V0 = mem.ReadU16(c.S0 + 48u);
                                    if (c.V0 == 0u)
                                    {
                                        c.V0 = mem.ReadU16(c.S0 + 86u);
                                        c.V1 = mem.ReadU16(c.S0 + 48u);
                                        c.V0 = c.V0 - 1u;
                                        c.V1 = c.V1 | 1u;
                                        mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
                                        mem.WriteU16(c.S0 + 48u, (ushort)c.V1);
                                    }
                                }
                                else
                                {
                                    mem.WriteU16(c.S0 + 48u, (ushort)0);
                                }
                                break;
                            // This table entry does nothing for the state.
                            case 2149313488u:
                                break;
                            case 2149313820u:
                                // Sets up the entity in S1: InitializeEntity, +18 set to 2, and
                                // facing from the dispatched bit. It then creates a type-71 entity
                                // in the slot 188 bytes after S1, sets +16 to 4 and ORs 16 into
                                // +24.
                                c.A0 = 2149056512u;
                                c.A0 = c.A0 + 3168u;
                                c.RA = 2149313836u;
                                InitializeEntity_nz1(c, m);
                                c.V0 = 2u;
                                mem.WriteU16(c.S1 + 18u, (ushort)c.V0);
                                c.RA = 2149313848u;
                                Dispatcher.Call(c, m, 2149252748u);
                                c.A0 = 71u;
                                c.A1 = c.S1;
                                c.A2 = c.S1 + 188u;
                                c.V0 = c.V0 & 1u;
                                c.V0 = c.V0 ^ 1u;
                                mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
                                c.RA = 2149313876u;
                                CreateEntityFromEntity_nz1(c, m);
                                c.V0 = mem.ReadU8(c.S1 + 24u);
                                c.V1 = 4u;
                                mem.WriteU16(c.S1 + 16u, (ushort)c.V1);
                                c.V0 = c.V0 | 16u;
                                mem.WriteU8(c.S1 + 24u, (byte)c.V0);
                                RestoreFrame40(c, mem);
                                return;
                            case 2149313900u:
                                c.A0 = 2149056512u;
                                c.A0 = c.A0 + 8676u;
                                c.RA = 2149313916u;
                                // When the horizontal distance from GetDistanceToPlayerX is below
                                // 80 (a signed comparison), the step counter +124 is cleared, the
                                // state becomes 2, and the direction byte +125 is copied from the
                                // facing byte at +20.
                                UnkCollisionFunc3_nz1(c, m);
                                c.RA = 2149313924u;
                                GetDistanceToPlayerX_nz1(c, m);
                                c.V0 = (uint)((int)c.V0 < 80 ? 1 : 0);
                                if (c.V0 == 0u)
                                {
                                    c.V0 = 2u;
                                }
                                else
                                {
                                    c.V0 = 2u;
                                    c.V1 = mem.ReadU8(c.S1 + 20u);
                                    mem.WriteU8(c.S1 + 124u, (byte)0);
                                    mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                                    mem.WriteU8(c.S1 + 125u, (byte)c.V1);
                                }
                                RestoreFrame40(c, mem);
                                return;
                            case 2149313956u:
                                c.A0 = 2149056512u;
                                c.A0 = c.A0 + 8616u;
                                c.A1 = c.S1;
                                c.RA = 2149313972u;
                                AnimateEntity_nz1(c, m);
                                // Each time AnimateEntity returns 0, the count at +124 goes up by
                                // one. On frames where +82 is zero, X at +2 moves 4 pixels,
                                // leftward when +125 is nonzero and rightward otherwise.
                                if (c.V0 == 0u)
                                {
                                    c.V0 = mem.ReadU8(c.S1 + 124u);
                                    c.V0 = c.V0 + 1u;
                                    mem.WriteU8(c.S1 + 124u, (byte)c.V0);
                                }
                                c.V0 = (uint)(short)mem.ReadU16(c.S1 + 82u);
                                if (c.V0 == 0u)
                                {
                                    c.V0 = mem.ReadU8(c.S1 + 125u);
                                    if (c.V0 != 0u)
                                    {
                                        c.V0 = mem.ReadU16(c.S1 + 2u);
                                        c.V0 = c.V0 - 4u;
                                    }
                                    else
                                    {
                                        c.V0 = mem.ReadU16(c.S1 + 2u);
                                        c.V0 = c.V0 + 4u;
                                    }
                                    mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
                                }
                                // After 4 counted cycles the counter and the animation fields
                                // +80/+82 are cleared, the state becomes 3 and the direction at
                                // +125 flips, so the walk reverses on the next pass.
                                c.V0 = mem.ReadU8(c.S1 + 124u);
                                c.V0 = (uint)(c.V0 < 4u ? 1 : 0);
                                if (c.V0 != 0u)
                                {
                                    c.V1 = 3u;
                                }
                                else
                                {
                                    c.V1 = 3u;
                                    c.V0 = mem.ReadU8(c.S1 + 125u);
                                    mem.WriteU8(c.S1 + 124u, (byte)0);
                                    mem.WriteU16(c.S1 + 80u, (ushort)0);
                                    mem.WriteU16(c.S1 + 82u, (ushort)0);
                                    mem.WriteU16(c.S1 + 44u, (ushort)c.V1);
                                    c.V0 = c.V0 ^ 1u;
                                    mem.WriteU8(c.S1 + 125u, (byte)c.V0);
                                }
                                RestoreFrame40(c, mem);
                                return;
                            case 2149314108u:
                                c.A0 = 2149056512u;
                                c.A0 = c.A0 + 8628u;
                                c.A1 = c.S1;
                                c.RA = 2149314124u;
                                // When the animation finishes, +80/+82 are cleared and the state
                                // returns to 2. The 32-bit word at +80 then selects a sound: 1
                                // plays 1736, and 3 plays 1722.
                                AnimateEntity_nz1(c, m);
                                if (c.V0 != 0u)
                                {
                                    c.V0 = 2u;
                                }
                                else
                                {
                                    c.V0 = 2u;
                                    mem.WriteU16(c.S1 + 80u, (ushort)0);
                                    mem.WriteU16(c.S1 + 82u, (ushort)0);
                                    mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                                }
                                c.V1 = mem.ReadU32(c.S1 + 80u);
                                c.V0 = 1u;
                                if (c.V1 != c.V0)
                                {
                                    c.V0 = 3u;
                                }
                                else
                                {
                                    c.V0 = 3u;
                                    c.A0 = 1736u;
                                    c.RA = 2149314168u;
                                    PlaySfxPositional_nz1(c, m);
                                    // The word is read again after the first sound call, because
                                    // V1 is not preserved across it.
                                    c.V1 = mem.ReadU32(c.S1 + 80u);
                                    c.V0 = 3u;
                                }
                                if (c.V1 == c.V0)
                                {
                                    c.A0 = 1722u;
                                    c.RA = 2149314192u;
                                    PlaySfxPositional_nz1(c, m);
                                }
                                RestoreFrame40(c, mem);
                                return;
                            case 2149314200u:
                                // S3 counts the pieces 0…7 and S2 steps by 8 through an
                                // 8-byte-per-piece velocity table. Interrupts are polled on each
                                // pass because the loop makes repeated dispatched calls.
                                c.S3 = 0u;
                                c.S4 = 2148007936u;
                                c.S4 = c.S4 - 10152u;
                                c.S2 = 0u;
                                while (true)
                                {
                                    Interrupts.Poll(c, m);
                                    c.A0 = c.S4;
                                    c.A1 = c.S4 + 6016u;
                                    c.RA = 2149314228u;
                                    Dispatcher.Call(c, m, 2149254028u);
                                    c.S0 = c.V0;
                                    if (c.S0 == 0u)
                                    {
                                        c.A0 = 70u;
                                    }
                                    else
                                    {
                                        c.A0 = 70u;
                                        c.A1 = c.S1;
                                        c.A2 = c.S0;
                                        c.RA = 2149314252u;
                                        // Each piece is created as type 70 with its index in +48.
                                        // It enters state 5, takes the flag bits from
                                        // 2149580800|8192 in +52, and gets its own byte from a
                                        // per-index table in +124.
                                        CreateEntityFromEntity_nz1(c, m);
                                        c.A0 = 2149580800u;
                                        c.A0 = c.A0 | 8192u;
                                        c.V1 = mem.ReadU32(c.S0 + 52u);
                                        c.V0 = 5u;
                                        mem.WriteU16(c.S0 + 48u, (ushort)c.S3);
                                        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                        c.V1 = c.V1 | c.A0;
                                        mem.WriteU32(c.S0 + 52u, c.V1);
                                        c.RA = 2149314288u;
                                        Dispatcher.Call(c, m, 2149252748u);
                                        c.V0 = c.V0 & 1u;
                                        // The X velocity is the table's first word, negated when
                                        // the dispatched facing bit is 0. The Y velocity is always
                                        // the negated second word.
                                        if (c.V0 == 0u)
                                        {
                                            c.At = 2149056512u;
                                            c.At = c.At + c.S2;
                                            c.V0 = mem.ReadU32(c.At + 8544u);
                                            c.V0 = 0u - c.V0;
                                        }
                                        else
                                        {
                                            c.At = 2149056512u;
                                            c.At = c.At + c.S2;
                                            c.V0 = mem.ReadU32(c.At + 8544u);
                                        }
                                        mem.WriteU32(c.S0 + 8u, c.V0);
                                        c.At = 2149056512u;
                                        c.At = c.At + c.S2;
                                        c.V0 = mem.ReadU32(c.At + 8548u);
                                        c.V0 = 0u - c.V0;
                                        mem.WriteU32(c.S0 + 12u, c.V0);
                                        c.At = 2149056512u;
                                        c.At = c.At + c.S3;
                                        c.V0 = mem.ReadU8(c.At + 8608u);
                                        mem.WriteU8(c.S0 + 124u, (byte)c.V0);
                                    }
                                    c.S3 = c.S3 + 1u;
                                    c.V0 = (uint)((int)c.S3 < 8 ? 1 : 0);
                                    // The loop stops after index 7. A slot search that fails only
                                    // skips that piece's setup, and the index still advances.
                                    if (c.V0 == 0u) break;
                                    c.S2 = c.S2 + 8u;
                                }
                                c.S2 = c.S2 + 8u;
                                c.A0 = 2148007936u;
                                c.A0 = c.A0 - 10152u;
                                c.A1 = c.A0 + 6016u;
                                c.RA = 2149314416u;
                                Dispatcher.Call(c, m, 2149254028u);
                                c.S0 = c.V0;
                                // After the pieces, one type-2 entity with +48 = 3 is spawned if a
                                // slot is free. Then the companion slot 188 bytes ahead and this
                                // entity are both destroyed.
                                if (c.S0 == 0u)
                                {
                                    c.A0 = 2u;
                                }
                                else
                                {
                                    c.A0 = 2u;
                                    c.A1 = c.S1;
                                    c.A2 = c.S0;
                                    c.RA = 2149314440u;
                                    CreateEntityFromEntity_nz1(c, m);
                                    c.V0 = 3u;
                                    mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
                                }
                                c.A0 = c.S1 + 188u;
                                c.RA = 2149314456u;
                                DestroyEntity_nz1(c, m);
                                c.A0 = c.S1;
                                c.RA = 2149314784u;
                                DestroyEntity_nz1(c, m);
                                RestoreFrame40(c, mem);
                                return;
                            case 2149314464u:
                                // Piece setup: state 6, +60 cleared, the same flag bits ORed into
                                // +52, and +86 set to the piece index plus 8. For example, index 3
                                // gives 11.
                                c.A0 = 2149056512u;
                                c.A0 = c.A0 + 3168u;
                                c.RA = 2149314480u;
                                InitializeEntity_nz1(c, m);
                                c.A0 = 2149580800u;
                                c.V0 = 6u;
                                mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                                c.V0 = mem.ReadU16(c.S1 + 48u);
                                c.V1 = mem.ReadU32(c.S1 + 52u);
                                c.A0 = c.A0 | 8192u;
                                mem.WriteU16(c.S1 + 60u, (ushort)0);
                                c.V0 = c.V0 + 8u;
                                c.V1 = c.V1 | c.A0;
                                mem.WriteU16(c.S1 + 86u, (ushort)c.V0);
                                mem.WriteU32(c.S1 + 52u, c.V1);
                                RestoreFrame40(c, mem);
                                return;
                            case 2149314528u:
                                c.RA = 2149314536u;
                                // Each frame the piece moves, adds 16384 to its Y velocity at +12,
                                // and decrements its byte timer at +124. When the timer wraps from
                                // 0 to 255 the piece expires.
                                MoveEntity_nz1(c, m);
                                c.V0 = mem.ReadU8(c.S1 + 124u);
                                c.V1 = mem.ReadU32(c.S1 + 12u);
                                c.V0 = c.V0 - 1u;
                                c.V1 = c.V1 + 16384u;
                                mem.WriteU8(c.S1 + 124u, (byte)c.V0);
                                c.V0 = c.V0 & 255u;
                                mem.WriteU32(c.S1 + 12u, c.V1);
                                c.V1 = 255u;
                                if (c.V0 == c.V1)
                                {
                                    c.A0 = 2148007936u;
                                    c.A0 = c.A0 - 10152u;
                                    c.A1 = c.A0 + 6016u;
                                    c.RA = 2149314592u;
                                    Dispatcher.Call(c, m, 2149254028u);
                                    c.S0 = c.V0;
                                    // On expiry, a type-2 entity with +48 = 1 is spawned at the
                                    // piece's position, offset by a pair of halfwords at index
                                    // (+86−8)*4. For example, +86 = 11 reads the pair 12 bytes in.
                                    // The X offset is subtracted when +20 is nonzero.
                                    if (c.S0 == 0u)
                                    {
                                        c.A0 = 2u;
                                    }
                                    else
                                    {
                                        c.A0 = 2u;
                                        c.A1 = c.S1;
                                        c.A2 = c.S0;
                                        c.RA = 2149314616u;
                                        CreateEntityFromEntity_nz1(c, m);
                                        c.V0 = 1u;
                                        mem.WriteU16(c.S0 + 48u, (ushort)c.V0);
                                        c.V0 = mem.ReadU16(c.S1 + 20u);
                                        if (c.V0 != 0u)
                                        {
                                            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86u);
                                            c.V1 = mem.ReadU16(c.S0 + 2u);
                                            c.V0 = c.V0 - 8u;
                                            c.V0 = c.V0 << 2;
                                            c.At = 2149056512u;
                                            c.At = c.At + c.V0;
                                            c.V0 = mem.ReadU16(c.At + 8644u);
                                            c.V1 = c.V1 - c.V0;
                                        }
                                        else
                                        {
                                            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86u);
                                            c.V1 = mem.ReadU16(c.S0 + 2u);
                                            c.V0 = c.V0 - 8u;
                                            c.V0 = c.V0 << 2;
                                            c.At = 2149056512u;
                                            c.At = c.At + c.V0;
                                            c.V0 = mem.ReadU16(c.At + 8644u);
                                            c.V1 = c.V1 + c.V0;
                                        }
                                        mem.WriteU16(c.S0 + 2u, (ushort)c.V1);
                                        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 86u);
                                        c.V1 = mem.ReadU16(c.S0 + 6u);
                                        c.V0 = c.V0 - 8u;
                                        c.V0 = c.V0 << 2;
                                        c.At = 2149056512u;
                                        c.At = c.At + c.V0;
                                        c.V0 = mem.ReadU16(c.At + 8646u);
                                        c.V1 = c.V1 + c.V0;
                                        mem.WriteU16(c.S0 + 6u, (ushort)c.V1);
                                    }
                                    // A code address is loaded from a global word and called with
                                    // A0 = 1621. The piece is then destroyed, whether or not the
                                    // spawn succeeded.
                                    c.V0 = 2147745792u;
                                    c.V0 = mem.ReadU32(c.V0 - 14372u);
                                    c.A0 = 1621u;
                                    c.RA = 2149314776u;
                                    Dispatcher.Call(c, m, c.V0);
                                    c.A0 = c.S1;
                                    c.RA = 2149314784u;
                                    DestroyEntity_nz1(c, m);
                                }
                                RestoreFrame40(c, mem);
                                return;
                            default:
                                // Any other table value is used as a code address and run through
                                // the dispatcher, and the method returns straight after it.
                                Dispatcher.Call(c, m, c.V0);
                                return;
                        }
                    }
                }
                c.RA = mem.ReadU32(c.SP + 24u);
                c.S1 = mem.ReadU32(c.SP + 20u);
                c.S0 = mem.ReadU32(c.SP + 16u);
                c.SP = c.SP + 32u;
                return;
        }

        /// <summary>
        /// Reloads RA and S0–S4 from a 40-byte stack frame at SP and then pops it. The table cases
        /// that save S2–S4 return through this.
        /// </summary>
        private static void RestoreFrame40(CpuContext c, PSMemory mem)
        {
                c.RA = mem.ReadU32(c.SP + 36u);
                c.S4 = mem.ReadU32(c.SP + 32u);
                c.S3 = mem.ReadU32(c.SP + 28u);
                c.S2 = mem.ReadU32(c.SP + 24u);
                c.S1 = mem.ReadU32(c.SP + 20u);
                c.S0 = mem.ReadU32(c.SP + 16u);
                c.SP = c.SP + 40u;
        }

        /// <summary>
        /// A short-lived trail sprite. In state 0 it is set up with +86 = 18 and fade byte +108 =
        /// 64. In state 1 the fade byte drops by 2 per frame, and the entity is destroyed once it
        /// falls below 5.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityPhantomSkullTrail(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
                c.SP = c.SP - 24u;
                mem.WriteU32(c.SP + 16u, c.S0);
                c.S0 = c.A0;
                mem.WriteU32(c.SP + 20u, c.RA);
                c.V1 = mem.ReadU16(c.S0 + 44u);
                // Setup also clears +60 and ORs 48 into byte +24 and 8 into byte +25. The state
                // number is not written here.
                if (c.V1 == 0u)
                {
                    c.V0 = 1u;
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 3156u;
                    c.RA = 2149313576u;
                    InitializeEntity_nz1(c, m);
                    c.V0 = 18u;
                    mem.WriteU16(c.S0 + 86u, (ushort)c.V0);
                    c.V0 = 64u;
                    mem.WriteU8(c.S0 + 108u, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.S0 + 24u);
                    c.V1 = mem.ReadU8(c.S0 + 25u);
                    mem.WriteU16(c.S0 + 60u, (ushort)0);
                    c.V0 = c.V0 | 48u;
                    c.V1 = c.V1 | 8u;
                    mem.WriteU8(c.S0 + 24u, (byte)c.V0);
                    mem.WriteU8(c.S0 + 25u, (byte)c.V1);
                }
                else
                {
                    c.V0 = 1u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = mem.ReadU8(c.S0 + 108u);
                        // Adding 254 to a byte subtracts 2 modulo 256. Starting from 64, the 30th
                        // frame gives 4, which is below 5 and destroys the trail. Any state other
                        // than 0 or 1 leaves the entity untouched.
                        c.V0 = c.V0 + 254u;
                        mem.WriteU8(c.S0 + 108u, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.S0 + 108u);
                        c.V0 = (uint)(c.V0 < 5u ? 1 : 0);
                        if (c.V0 != 0u)
                        {
                            c.A0 = c.S0;
                            c.RA = 2149313668u;
                            DestroyEntity_nz1(c, m);
                        }
                    }
                }
                // Restores S0 and RA and releases the 24-byte frame.
                c.RA = mem.ReadU32(c.SP + 20u);
                c.S0 = mem.ReadU32(c.SP + 16u);
                c.SP = c.SP + 24u;
                return;
        }
    }
}
