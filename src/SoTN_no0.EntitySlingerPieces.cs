/*
 * Four entity update routines that work on emulated CPU registers and memory. Each takes an entity
 * pointer in A0, keeps it in S0 across calls, and reads the halfword at entity +44 to pick a
 * first-call setup branch or a per-call update branch. EntitySlingerPieces and EntitySlingerRib
 * change fields of their own entity, call the shared fall, move, destroy and explosion routines,
 * and reset or destroy themselves when a counter runs out or a position limit is reached.
 * spawnSeed and func_us_801D7DAC get new entities through a function pointer stored at
 * 0x80040000-14388, called with Dispatcher.Call, and copy position, the halfword at +20 and the
 * pointer at +140 into each new entity. Every routine saves RA and the S registers it uses in a
 * stack frame and restores them before returning.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_no0
    {
        // ================================================================
        // EntitySlingerPieces — Slinger Armor body piece
        // ================================================================

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntitySlingerPieces(CpuContext c, IMemory m)
        {
            // The cast lets the method use the byte, halfword and word accessors directly; the
            // same IMemory object is still passed to every callee.
            PSMemory p = (PSMemory)m;

            // Reserves a 24-byte frame; S0 is saved at +16 and RA at +20, and the epilogue reads
            // them back from the same slots.
            c.SP = c.SP - 24u;
            p.WriteU32(c.SP + 16u, c.S0);
            // A0 is reused as an argument register for later calls, so the entity pointer is kept
            // in S0 for the rest of the method.
            c.S0 = c.A0;
            p.WriteU32(c.SP + 20u, c.RA);

            // A zero halfword at +44 means setup has not run yet; this method never sets it to
            // nonzero itself.
            c.V0 = (uint)p.ReadU16(c.S0 + 44u);
            if (c.V0 != 0u)
            {
                // ---- Initialized ----
                c.V0 = (uint)p.ReadU8(c.S0 + 136u);
                // The byte at +136 counts down by one on each update; only the low 8 bits are
                // kept, so a count of 0 becomes 255 and gives 255 more updates instead of ending.
                c.V0 = c.V0 - 1u;
                p.WriteU8(c.S0 + 136u, (byte)c.V0);
                c.V0 = c.V0 & 0xFFu;

                if (c.V0 != 0u)
                {
                    c.V0 = 2u;
                    // The 2 placed in V0 just above is replaced here before it is used.
                    c.V0 = (uint)p.ReadU16(c.S0 + 48u);
                    c.V1 = (uint)p.ReadU16(c.S0 + 30u);
                    // The halfword at +48 indexes a table of halfwords at 0x80180000+8668, hence
                    // the doubling; for example, index 3 reads offset 8674.
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000u;
                    c.At = c.At + c.V0;
                    c.V0 = (uint)p.ReadU16(c.At + 8668);
                    // The table value is added to +30 on every update, and the sum wraps at 16
                    // bits when it is written back.
                    c.V1 = c.V1 + c.V0;
                    p.WriteU16(c.S0 + 30u, (ushort)c.V1);
                    c.RA = 2149415844u;
                    // The fall step runs before the move step, so the move uses whatever
                    // FallEntity_no0 has just changed.
                    FallEntity_no0(c, m);
                    c.RA = 2149415852u;
                    MoveEntity_no0(c, m);
                }
                else
                {
                    // Counter ran out
                    c.V0 = 2u;
                    // When the counter reaches zero, +38 is set to 2 and +40 to the word address
                    // computed on the next lines.
                    p.WriteU16(c.S0 + 38u, (ushort)c.V0);
                    c.V0 = 2149384192u;
                    c.V0 = c.V0 - 25964u;
                    p.WriteU32(c.S0 + 40u, c.V0);
                    p.WriteU16(c.S0 + 48u, (ushort)0u);
                    // Clearing +44 sends the next call back through the setup branch, which runs
                    // InitializeEntity_no0 again.
                    p.WriteU16(c.S0 + 44u, (ushort)0u);
                }
            }
            else
            {
                // ---- Not yet initialized ----
                c.A0 = 0x80180000u;
                // The argument is the address 0x80180000+3008; the entity itself stays in S0.
                c.A0 = c.A0 + 3008u;
                c.RA = 2149415904u;
                InitializeEntity_no0(c, m);

                c.V0 = 4u;
                // The byte at +25 is set to 4 here, which EntitySlingerRib also does in its setup.
                p.WriteU8(c.S0 + 25u, (byte)c.V0);
                c.V0 = (uint)p.ReadU16(c.S0 + 48u);
                c.V1 = (uint)p.ReadU16(c.S0 + 20u);
                // +86 gets +48 plus 15 in both branches; for example, +48 = 2 gives 17.
                c.V0 = c.V0 + 15u;

                if (c.V1 != 0u)
                {
                    p.WriteU16(c.S0 + 86u, (ushort)c.V0);
                    c.V0 = p.ReadU32(c.S0 + 8u);
                    // When the halfword at +20 is nonzero, the word at +8 is negated (two's
                    // complement), so 0x8000 becomes 0xFFFF8000.
                    c.V0 = 0u - c.V0;
                    p.WriteU32(c.S0 + 8u, c.V0);
                }
                else
                {
                    p.WriteU16(c.S0 + 86u, (ushort)c.V0);
                }
            }

            // RA and S0 are restored from the slots written in the prologue, and then the frame is
            // released.
            c.RA = p.ReadU32(c.SP + 20u);
            c.S0 = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        // ================================================================
        // EntitySlingerRib — Slinger Armor rib blade projectile
        // ================================================================
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntitySlingerRib(CpuContext c, IMemory m)
        {
            // Same frame layout as EntitySlingerPieces: 24 bytes, with S0 at +16 and RA at +20.
            PSMemory p = (PSMemory)m;

            c.SP = c.SP - 24u;
            p.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 20u, c.RA);

            // A zero at +44 selects the setup branch; otherwise bit 0x100 of the word at +52
            // chooses between moving and the explosion call.
            c.V0 = (uint)p.ReadU16(c.S0 + 44u);
            if (c.V0 != 0u)
            {
                // ---- Initialized ----
                c.V0 = p.ReadU32(c.S0 + 52u);
                // Only bit 0x100 of the word at +52 is tested; if it is set, this update calls
                // EntityExplosionSpawn_no0 and nothing else.
                c.V0 = c.V0 & 256u;

                if (c.V0 == 0u)
                {
                    c.A0 = 0u;

                    c.V0 = (uint)p.ReadU16(c.S0 + 30u);
                    // Each update adds 128 to the halfword at +30, wrapping at 16 bits, before
                    // MoveEntity_no0 runs.
                    c.V0 = c.V0 + 128u;
                    p.WriteU16(c.S0 + 30u, (ushort)c.V0);

                    c.RA = 2149416056u;
                    MoveEntity_no0(c, m);

                    // Below the screen — destroy
                    c.V0 = (uint)(short)p.ReadU16(c.S0 + 6u);
                    // The signed halfword at +6 is compared against 241: a value of 240 keeps the
                    // entity, while 241 or more destroys it with DestroyEntity_no0.
                    c.V0 = (uint)(((int)c.V0) < 241 ? 1 : 0);
                    if (c.V0 == 0u)
                    {
                        c.A0 = c.S0;
                        c.RA = 2149416084u;
                        DestroyEntity_no0(c, m);
                    }
                }
                else
                {
                    c.A0 = 0u;
                    c.A1 = 0u;
                    c.RA = 2149416028u;
                    EntityExplosionSpawn_no0(c, m);
                }
            }
            else
            {
                // ---- Not yet initialized ----
                c.A0 = 0x80180000u;
                // The setup table address for this entity is 0x80180000+3020, twelve bytes after
                // the one EntitySlingerPieces uses.
                c.A0 = c.A0 + 3020u;
                c.RA = 2149416108u;
                InitializeEntity_no0(c, m);

                c.V0 = p.ReadU32(c.S0 + 4u);
                // 4096 (0x1000) is subtracted from the word at +4 once, during setup.
                c.V0 = c.V0 - 4096u;
                p.WriteU32(c.S0 + 4u, c.V0);

                // Determine facing direction
                c.RA = 2149416128u;
                GetDistanceToPlayerX_no0(c, m);

                c.V1 = 0xFFFEu;
                c.V1 = c.V1 << 16;
                // V0 is loaded from +20 here, so the value GetDistanceToPlayerX_no0 left in V0 is
                // not the one tested.
                c.V0 = (uint)p.ReadU16(c.S0 + 20u);
                if (c.V0 == 0u)
                {
                    // When +20 is zero, V1 becomes 0xFFFE4000, which is -0x1C000 as a signed word.
                    c.V1 = c.V1 | 0x4000u;
                }
                else
                {
                    c.V1 = c.V1 | 0x4000u;
                    c.V1 = 0x10000u;
                    // When +20 is nonzero, V1 becomes 0x0001C000, so +8 gets the same magnitude
                    // with a positive sign.
                    c.V1 = c.V1 | 0xC000u;
                }

                c.V0 = 4u;
                // +8 receives the signed value chosen above, +12 is cleared, and the byte at +25
                // is set to 4.
                p.WriteU32(c.S0 + 8u, c.V1);
                p.WriteU32(c.S0 + 12u, 0u);
                p.WriteU8(c.S0 + 25u, (byte)c.V0);
            }

            c.RA = p.ReadU32(c.SP + 20u);
            c.S0 = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        // ================================================================
        // spawnSeed — seed projectile
        // ================================================================
        // Spawns an entity that takes over position and facing from a tracked entity.
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void spawnSeed(CpuContext c, IMemory m)
        {
            // Returns in V0 either zero, when no entity was obtained, or the pointer to the new
            // entity.
            PSMemory p = (PSMemory)m;

            c.SP = c.SP - 32u;
            // The 32-byte frame holds S0 at +16, S1 at +20 and RA at +24; S1 keeps the caller's A0
            // so it can be stored in the new entity later.
            p.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            c.A0 = 160u;
            c.V0 = 0x80040000u;
            // The word at 0x80040000-14388 is a function address that is called with A0 = 160 and
            // A1 = 192, and its V0 result is taken as the new entity pointer.
            c.V0 = p.ReadU32(c.V0 - 14388);
            c.A1 = 192u;
            p.WriteU32(c.SP + 24u, c.RA);
            p.WriteU32(c.SP + 16u, c.S0);
            c.RA = 2149416232u;
            Dispatcher.Call(c, m, c.V0);
            c.S0 = c.V0;

            if (c.S0 == 0u)
            {
                // When the call returns zero, V0 stays zero and no entity fields are written.
                c.V0 = 0u;
            }
            else
            {
                c.V0 = 0u;
                c.A0 = c.S0;
                c.RA = 2149416252u;
                // DestroyEntity_no0 runs on the new entity before any of its fields are written,
                // so the writes below are not affected by that call.
                DestroyEntity_no0(c, m);

                c.V0 = 65u;
                p.WriteU16(c.S0 + 38u, (ushort)c.V0);

                c.V0 = 2149056512u;
                c.V0 = p.ReadU32(c.V0 + 2592u);
                c.V1 = 0x80070000u;
                c.V1 = p.ReadU32(c.V1 - 15432);
                // Only the low 16 bits of the caller's A0 are kept, stored at +48 of the new
                // entity.
                p.WriteU16(c.S0 + 48u, (ushort)c.S1);
                p.WriteU32(c.S0 + 40u, c.V0);
                // The word at 0x80070000-15432 is taken as the source entity; its pointer goes to
                // +140, and the words at +0 and +4 and the halfword at +20 are copied from it.
                p.WriteU32(c.S0 + 140u, c.V1);
                c.V0 = p.ReadU32(c.V1);
                p.WriteU32(c.S0, c.V0);
                c.V0 = p.ReadU32(c.V1 + 4u);
                p.WriteU32(c.S0 + 4u, c.V0);
                c.V0 = p.ReadU16(c.V1 + 20u);
                p.WriteU16(c.S0 + 20u, (ushort)c.V0);
                c.V1 = p.ReadU32(c.V1 + 52u);
                c.V0 = c.S0;
                // Of the source entity's +52 word, only the bits in 8448 (0x2100) are passed on to
                // the new entity.
                c.V1 = c.V1 & 8448u;
                p.WriteU32(c.V0 + 52u, c.V1);
            }

            c.RA = p.ReadU32(c.SP + 24u);
            c.S1 = p.ReadU32(c.SP + 20u);
            c.S0 = p.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        // ================================================================
        // func_us_801D7DAC
        // ================================================================
        //   - Copies spawn parameters from a template table on the first frame
        //   - Spawns groups of sub-entities on a countdown timer

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801D7DAC(CpuContext c, IMemory m)
        {
            // Spawns groups of child entities: the number per group comes from +30, the delay
            // between groups from +32 and +66, and the total count is kept in +34.
            PSMemory p = (PSMemory)m;
            // These flags stand for the branch paths: copyPosition refreshes position from +140,
            // timerRunning skips spawning, stopped skips the timer reload, and destroySelf removes
            // this entity.
            bool copyPosition = false;
            bool timerRunning = false;
            bool stopped = false;
            bool destroySelf = false;

            // The 48-byte frame saves S0 through S4 and RA, because the spawn loop keeps the child
            // pointer, group index, group size and the constant 1 in S1 to S4.
            c.SP = c.SP - 48u;
            p.WriteU32(c.SP + 24u, c.S0);
            c.S0 = c.A0;
            p.WriteU32(c.SP + 44u, c.RA);
            p.WriteU32(c.SP + 40u, c.S4);
            p.WriteU32(c.SP + 36u, c.S3);
            p.WriteU32(c.SP + 32u, c.S2);
            p.WriteU32(c.SP + 28u, c.S1);

            c.V0 = (uint)p.ReadU16(c.S0 + 44u);
            c.V1 = (uint)p.ReadU16(c.S0 + 48u);

            // In the update branch, only a value of 2 in the halfword at +68 has an effect: it
            // copies position from the entity at +140.
            if (c.V0 != 0u)
            {
                // ---- Already initialized ----
                c.V1 = c.V1 << 3;

                c.V1 = (uint)p.ReadU16(c.S0 + 68u);
                c.V0 = (uint)(((int)c.V1) < 2 ? 1 : 0);
                if (((int)c.V1) >= 0)
                {
                    c.V0 = 2u;
                    copyPosition = c.V1 == c.V0;
                }
            }
            else
            {
                // ---- First frame: copy template data to entity ----
                c.V1 = c.V1 << 3;
                // Each template entry is 8 bytes at 0x80180000+8808+index*8, where the index is
                // the halfword at +48; for example, index 2 reads entry 8824 to 8831.
                c.At = 0x80180000u;
                c.At = c.At + c.V1;
                c.V0 = (uint)p.ReadU8(c.At + 8808);
                p.WriteU16(c.S0 + 26u, (ushort)c.V0);

                c.At = 0x80180000u;
                c.At = c.At + c.V1;
                c.V0 = (uint)p.ReadU8(c.At + 8810);
                p.WriteU16(c.S0 + 28u, (ushort)c.V0);

                c.At = 0x80180000u;
                c.At = c.At + c.V1;
                c.V0 = (uint)p.ReadU16(c.At + 8812);
                c.V0 = c.V0 & 127u;
                // The low 7 bits of the template halfword at +8812 set the group size at +30, from
                // 0 to 127.
                p.WriteU16(c.S0 + 30u, (ushort)c.V0);

                c.At = 0x80180000u;
                c.At = c.At + c.V1;
                c.V0 = (uint)p.ReadU16(c.At + 8814);
                c.A0 = c.V0 & 127u;
                // The low 7 bits of the halfword at +8814 set the reload value for the spawn timer
                // at +32.
                p.WriteU16(c.S0 + 32u, (ushort)c.A0);

                // Check spawn-immediate flag
                c.At = 0x80180000u;
                c.At = c.At + c.V1;
                c.V0 = (uint)p.ReadU16(c.At + 8814);
                c.V0 = c.V0 & 128u;
                // If bit 0x80 is set, the timer at +66 starts at the reload value, so the first
                // group waits; if it is clear and +66 is still zero, a group spawns on the first
                // call.
                if (c.V0 != 0u)
                {
                    p.WriteU16(c.S0 + 66u, (ushort)c.A0);
                }

                c.At = 0x80180000u;
                c.At = c.At + c.V1;
                c.V0 = (uint)p.ReadU16(c.At + 8814);
                c.V0 = c.V0 << 16;
                // Shifting left by 16 and then arithmetic right by 24 takes the high byte as a
                // signed value; for example, 0xFF05 gives -1 and 0x0205 gives 2.
                c.V0 = (uint)((int)c.V0 >> 24);
                p.WriteU16(c.S0 + 62u, (ushort)c.V0);

                c.At = 0x80180000u;
                c.At = c.At + c.V1;
                c.V0 = (uint)p.ReadU16(c.At + 8812);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 24);
                // The signed high byte of +8812 goes to +68, the mode tested below and in the
                // update branch.
                p.WriteU16(c.S0 + 68u, (ushort)c.V0);

                c.At = 0x80180000u;
                c.At = c.At + c.V1;
                c.V0 = (uint)p.ReadU16(c.At + 8812);
                c.V0 = c.V0 >> 7;
                c.V0 = c.V0 & 1u;
                // Bit 7 of +8812 goes to +50 and decides whether child offsets use the running
                // total at +34 or the index within the group.
                p.WriteU16(c.S0 + 50u, (ushort)c.V0);

                c.At = 0x80180000u;
                c.At = c.At + c.V1;
                c.V0 = (uint)p.ReadU16(c.At + 8808);
                c.V0 = c.V0 & 65280u;
                // +106 keeps the high byte of the halfword at +8808 in place (the & 0xFF00 mask),
                // and this becomes the base value of each child's +48.
                p.WriteU16(c.S0 + 106u, (ushort)c.V0);

                c.V0 = (uint)p.ReadU16(c.S0 + 44u);
                c.At = 0x80180000u;
                c.At = c.At + c.V1;
                c.V1 = (uint)p.ReadU16(c.At + 8810);
                p.WriteU16(c.S0 + 34u, (ushort)0u);
                c.V1 = c.V1 << 16;
                c.V1 = (uint)((int)c.V1 >> 24);
                // +34, the running spawn total, starts at zero, and +16 gets the signed high byte
                // of +8810, which is tested when spawning fails.
                p.WriteU16(c.S0 + 16u, (ushort)c.V1);
                c.V1 = (uint)p.ReadU16(c.S0 + 68u);
                c.V0 = c.V0 + 1u;
                p.WriteU16(c.S0 + 44u, (ushort)c.V0);
                c.V0 = 1u;

                // By mode: 1 does nothing, 0 sets bit 0x08000000 in the word at +52, and 2 copies
                // position. Any other value, including a negative byte re-read as 0xFFxx, matches
                // none of these.
                if (c.V1 == c.V0)
                {
                    c.V0 = (uint)(((int)c.V1) < 2 ? 1 : 0);
                }
                else
                {
                    c.V0 = (uint)(((int)c.V1) < 2 ? 1 : 0);
                    if (c.V0 != 0u)
                    {
                        if (c.V1 == 0u)
                        {
                            c.V1 = 0x08000000u;
                            c.V0 = p.ReadU32(c.S0 + 52u);
                            c.V0 = c.V0 | c.V1;
                            p.WriteU32(c.S0 + 52u, c.V0);
                        }
                        else
                        {
                            c.V1 = 0x08000000u;
                        }
                    }
                    else
                    {
                        c.V0 = 2u;
                        copyPosition = c.V1 == c.V0;
                    }
                }
            }

            if (copyPosition)
            {
                // Restore position state
                c.S1 = p.ReadU32(c.S0 + 140u);
                // The words at +0 and +4 are taken from the entity whose pointer is at +140.
                c.V0 = p.ReadU32(c.S1);
                p.WriteU32(c.S0, c.V0);
                c.V0 = p.ReadU32(c.S1 + 4u);
                p.WriteU32(c.S0 + 4u, c.V0);
            }

            // ---- Timer-based spawn ----
            c.V0 = (uint)p.ReadU16(c.S0 + 66u);

            // A zero timer means this call spawns a group straight away.
            if (c.V0 == 0u)
            {
                c.S2 = 0u;
            }
            else
            {
                c.S2 = 0u; // offset accumulator
                c.V0 = (uint)p.ReadU16(c.S0 + 66u);
                c.V0 = c.V0 - 1u;
                p.WriteU16(c.S0 + 66u, (ushort)c.V0);
                // The timer counts down modulo 16 bits; for example, with a reload of 3, three
                // calls pass between groups, and on reaching zero the timer is reloaded and a
                // group spawns.
                c.V0 = c.V0 & 0xFFFFu;
                timerRunning = c.V0 != 0u;

                if (!timerRunning)
                {
                    // Timer expired — reload from template
                    c.V0 = (uint)p.ReadU16(c.S0 + 32u);
                    p.WriteU16(c.S0 + 66u, (ushort)c.V0);
                }
            }

            if (!timerRunning)
            {
                // The signed group size from +30 controls the loop; 0 spawns nothing, and the
                // timer is still reloaded below.
                c.S3 = (uint)(short)p.ReadU16(c.S0 + 30u);

                // ---- Main spawn loop ----
                if (((int)c.S3) > 0)
                {
                    c.S4 = 1u;

                    do
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = (uint)(short)p.ReadU16(c.S0 + 62u);

                        // The signed byte at +62 chooses the call: 0 passes A0/A1 = 160/192 and 1
                        // passes 224/256. For other values, neither call is made in this
                        // iteration.
                        if (c.V0 != 0u)
                        {
                            c.A0 = 160u;
                        }
                        else
                        {
                            c.A0 = 160u;
                            c.V0 = 0x80040000u;
                            c.V0 = p.ReadU32(c.V0 - 14388);
                            c.A1 = 192u;
                            c.RA = 2149416936u;
                            Dispatcher.Call(c, m, c.V0);
                            c.S1 = c.V0;
                            c.V0 = (uint)(short)p.ReadU16(c.S0 + 62u);
                        }

                        if (c.V0 != c.S4)
                        {
                            c.A0 = 224u;
                        }
                        else
                        {
                            c.A0 = 224u;
                            c.V0 = 0x80040000u;
                            c.V0 = p.ReadU32(c.V0 - 14388);
                            c.A1 = 256u;
                            c.RA = 2149416976u;
                            Dispatcher.Call(c, m, c.V0);
                            c.S1 = c.V0;
                        }

                        // If no entity came back, the loop stops without reloading the timer; this
                        // entity destroys itself only if +16 is 1.
                        if (c.S1 == 0u)
                        {
                            c.V0 = (uint)(short)p.ReadU16(c.S0 + 16u);
                            destroySelf = c.V0 == c.S4;
                            stopped = true;
                            break;
                        }

                        c.A0 = c.S1;
                        c.RA = 2149417028u;
                        // Each child goes through DestroyEntity_no0 before its fields are set, as
                        // in spawnSeed.
                        DestroyEntity_no0(c, m);
                        c.V0 = (uint)p.ReadU16(c.S0 + 26u);
                        p.WriteU16(c.S1 + 38u, (ushort)c.V0);
                        c.V0 = (uint)(short)p.ReadU16(c.S0 + 26u);

                        if (c.V0 == 0u)
                        {
                            while (true)
                                Interrupts.Poll(c, m);
                        }

                        c.V0 = (uint)p.ReadU16(c.S1 + 38u);
                        c.V0 = c.V0 << 2;
                        c.At = 0x80180000u;
                        c.At = c.At + c.V0;
                        // The child's +40 word comes from a table of words at 0x80180000+2332,
                        // indexed by the child's +38 times 4.
                        c.V0 = p.ReadU32(c.At + 2332);
                        p.WriteU32(c.S1 + 40u, c.V0);
                        c.V0 = (uint)p.ReadU16(c.S0 + 106u);
                        p.WriteU16(c.S1 + 48u, (ushort)c.V0);
                        c.V0 = p.ReadU32(c.S0 + 140u);
                        p.WriteU32(c.S1 + 140u, c.V0);
                        c.V0 = p.ReadU32(c.S0);
                        p.WriteU32(c.S1, c.V0);
                        c.V0 = p.ReadU32(c.S0 + 4u);
                        p.WriteU32(c.S1 + 4u, c.V0);
                        c.V0 = p.ReadU16(c.S0 + 20u);
                        p.WriteU16(c.S1 + 20u, (ushort)c.V0);
                        c.V0 = (uint)p.ReadU16(c.S0 + 50u);

                        // With +50 set, the child's +48 adds the running total at +34; otherwise
                        // it adds the index within this group at S2.
                        if (c.V0 != 0u)
                        {
                            c.V0 = (uint)p.ReadU16(c.S1 + 48u);
                            c.V1 = (uint)p.ReadU16(c.S0 + 34u);
                            c.V0 = c.V0 + c.V1;
                        }
                        else
                        {
                            c.V0 = (uint)p.ReadU16(c.S1 + 48u);
                            c.V0 = c.V0 + c.S2;
                        }

                        p.WriteU16(c.S1 + 48u, (ushort)c.V0);
                        c.V0 = (uint)p.ReadU16(c.S0 + 34u);
                        c.V1 = (uint)(short)p.ReadU16(c.S0 + 28u);
                        c.V0 = c.V0 + 1u;
                        p.WriteU16(c.S0 + 34u, (ushort)c.V0);
                        c.V0 = c.V0 << 16;
                        // The count is compared as a signed 16-bit value against the byte limit at
                        // +28. A limit of 0 never matches until the count wraps around 65536.
                        c.V0 = (uint)((int)c.V0 >> 16);

                        // Reaching the limit destroys this entity after the loop. Example: with a
                        // group size of 3, a limit of 5 and +50 clear, children get offsets 0,1,2
                        // in the first group and then 0,1 in the second.
                        if (c.V0 == c.V1)
                        {
                            c.S2 = c.S2 + 1u;
                            destroySelf = true;
                            stopped = true;
                            break;
                        }

                        c.S2 = c.S2 + 1u;
                        c.V0 = (uint)(((int)c.S2) < ((int)c.S3) ? 1 : 0);
                    }
                    while (c.V0 != 0u);
                }

                if (destroySelf)
                {
                    Interrupts.Poll(c, m);
                    c.A0 = c.S0;
                    c.RA = 2149417012u;
                    DestroyEntity_no0(c, m);
                }

                // The timer at +66 is reloaded only when the loop was not stopped, which covers
                // the case where it started at zero; a failed spawn leaves +66 as it is.
                if (!stopped)
                {
                    c.V0 = (uint)p.ReadU16(c.S0 + 32u);
                    p.WriteU16(c.S0 + 66u, (ushort)c.V0);
                }
            }

            // The saved registers are restored from their frame slots, and then the 48-byte frame
            // is released.
            c.RA = p.ReadU32(c.SP + 44u);
            c.S4 = p.ReadU32(c.SP + 40u);
            c.S3 = p.ReadU32(c.SP + 36u);
            c.S2 = p.ReadU32(c.SP + 32u);
            c.S1 = p.ReadU32(c.SP + 28u);
            c.S0 = p.ReadU32(c.SP + 24u);
            c.SP = c.SP + 48u;
        }
    }
}
