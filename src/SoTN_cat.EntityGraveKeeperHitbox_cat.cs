/*
 * Three per-frame entity update routines that work on a CpuContext register file and PSMemory.
 * Each takes an entity address in A0, keeps it in a saved register, and reads and writes fields at
 * fixed byte offsets from it. EntityTombstone_cat and EntityGremlin_cat branch on the step
 * halfword at +44 and the substep at +46. EntityGraveKeeperHitbox_cat instead mirrors the entity
 * 188 bytes below it. Every routine builds a stack frame, saves RA and the S registers it uses,
 * sets RA before each call, and restores them on its one exit path so callers see S registers
 * unchanged. Spawning pairs AllocEntity_cat with a call through Dispatcher.Call to a fixed
 * address, and removal uses DestroyEntity_cat.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using static Recompiled. SoTN_main;

namespace Recompiled;

public static partial class SoTN_cat
{
    /// <summary>
    /// Runs once per frame. It copies the +2, +6 and +20 halfwords of the entity 188 bytes below
    /// this one, picks one of four 8-byte table records from that entity's signed +86 value, and
    /// destroys itself once that entity's +38 halfword is no longer 68.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute (global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityGraveKeeperHitbox_cat (CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        // Uses a 24-byte frame. S0 and RA are saved at +16 and +20 because S0 is reused for the
        // entity pointer and the calls below overwrite RA.
        c.SP = c.SP - 24u;
        a.WriteU32(((uint)(c.SP + 16u)), (c.S0));
        c.S0 = c.A0;
        a.WriteU32(((uint)(c.SP + 20u)), (c.RA));
        // A zero substep at +46 marks the first run, which passes a fixed data address to
        // InitializeEntity_cat; later frames skip the call.
        c.V0 = a.ReadU16(((uint)(c.S0 + 46u)));
        if (c.V0 == 0u) {
            c.A0 = 2149056512u;
            c.A0 = ((uint)(c.A0 + 4728u));
            c.RA = 2149392280u;
            InitializeEntity_cat(c, m);
        }
        // Negative offsets reach into the preceding slot: -186 is its +2, -182 its +6 and -168 its
        // +20. Because this runs every frame, this entity follows that slot's values.
        c.V1 = a.ReadU16(((uint)(c.S0 - 182u)));
        c.V0 = a.ReadU16(((uint)(c.S0 - 186u)));
        c.A0 = a.ReadU16(((uint)(c.S0 - 168u)));
        a.WriteU16(((uint)(c.S0 + 6u)), ((ushort)c.V1));
        // Reads the preceding slot's +86 as a signed value (-188 + 86 = -102), which selects the
        // record below.
        c.V1 = ((uint)(short)a.ReadU16(((uint)(c.S0 - 102u))));
        a.WriteU16(((uint)(c.S0 + 20u)), ((ushort)c.A0));
        a.WriteU16(((uint)(c.S0 + 2u)), ((ushort)c.V0));
        // Maps the value to a halfword index: 9 gives 8, 5 gives 4 and 10 gives 12. Anything else
        // gives 0, including negatives, which take the "less than 10" path. Indexes step by 4, so
        // each record is four halfwords long.
        c.V0 = 9u;
        if (c.V1 == c.V0) {
            // A0 keeps the preceding slot's base for the +38 test at the end, and it is set on
            // both paths.
            c.A0 = ((uint)(c.S0 - 188u));
        } else {
            c.A0 = ((uint)(c.S0 - 188u));
            c.V0 = ((int)c.V1<10) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = 5u;
            } else {
                c.V0 = 5u;
                if (c.V1 == c.V0) {
                    c.V0 = 4u;
                    goto L0;
                }
                c.V0 = 4u;
                c.V0 = 0u;
                goto L0;
            }
            c.V0 = 10u;
            if (c.V1 == c.V0) {
                c.V0 = 12u;
                goto L0;
            }
            c.V0 = 12u;
            c.V0 = 0u;
            goto L0;
        }
        c.V0 = 8u;
        L0:
        c.V0 = c.V0<<1;
        c.V1 = 2149056512u;
        c.V1 = ((uint)(c.V1 + 10064u));
        c.V0 = ((uint)(c.V0 + c.V1));
        // The record's first two halfwords go to +16 and +18. The bytes at record offsets 4 and 6
        // then go to +70 and +71.
        c.V1 = a.ReadU16((c.V0));
        c.V0 = ((uint)(c.V0 + 2u));
        a.WriteU16(((uint)(c.S0 + 16u)), ((ushort)c.V1));
        c.V1 = a.ReadU16((c.V0));
        c.V0 = ((uint)(c.V0 + 2u));
        a.WriteU16(((uint)(c.S0 + 18u)), ((ushort)c.V1));
        c.V1 = a.ReadU8((c.V0));
        a.WriteU8(((uint)(c.S0 + 70u)), ((byte)c.V1));
        c.V0 = a.ReadU8(((uint)(c.V0 + 2u)));
        a.WriteU8(((uint)(c.S0 + 71u)), ((byte)c.V0));
        // If the preceding slot's +38 is anything but 68, this entity is destroyed after this
        // frame's copying has already happened.
        c.V1 = a.ReadU16(((uint)(c.A0 + 38u)));
        c.V0 = 68u;
        if (c.V1 != c.V0) {
            c.A0 = c.S0;
            c.RA = 2149392460u;
            DestroyEntity_cat(c, m);
        }
        // Restores the registers in reverse order of the prologue before returning.
        c.RA = a.ReadU32(((uint)(c.SP + 20u)));
        c.S0 = a.ReadU32(((uint)(c.SP + 16u)));
        c.SP = ((uint)(c.SP + 24u));
        return;
    }

    /// <summary>
    /// A bit of 256 in +52 overrides every step: the routine spawns an entity and destroys itself.
    /// Otherwise the steps are: 0 initializes, 1 waits for UnkCollisionFunc3_cat, 2 counts down and
    /// waits for nearness in X, and 3 wobbles, launches and then drops back to step 2.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute (global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityTombstone_cat (CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        // Uses a 40-byte frame. S1 is saved as well because it holds the spawned entity across the
        // Dispatcher.Call.
        c.SP = c.SP - 40u;
        a.WriteU32(((uint)(c.SP + 24u)), (c.S0));
        c.S0 = c.A0;
        a.WriteU32(((uint)(c.SP + 32u)), (c.RA));
        a.WriteU32(((uint)(c.SP + 28u)), (c.S1));
        // This flag is tested before the step switch, so it wins over every step.
        c.V0 = a.ReadU32(((uint)(c.S0 + 52u)));
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            c.A0 = 2148007936u;
            c.A0 = ((uint)(c.A0 - 10152u));
            c.A1 = ((uint)(c.A0 + 6016u));
            c.RA = 2149392536u;
            // AllocEntity_cat gets a range start in A0 and that start plus 6016 in A1. A zero
            // result skips the setup of the new entity, but self-destruction still follows.
            AllocEntity_cat(c, m);
            c.S1 = (c.V0);
            if (c.S1 == 0u) {
                c.A0 = 2u;
            } else {
                c.A0 = 2u;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 2149392560u;
                // Calls the fixed routine with A0 = 2, A1 = this entity and A2 = the new entity,
                // then sets the new entity's +48 to 2.
                Dispatcher.Call (c, m, 2149309840u);
                c.V0 = 2u;
                a.WriteU16(((uint)(c.S1 + 48u)), ((ushort)c.V0));
            }
            c.A0 = c.S0;
            c.RA = 2149392576u;
            DestroyEntity_cat(c, m);
            goto L2;
        }
        // Dispatches on step +44: 1 goes to the collision wait, 0 to initialization, 2 to L0 and 3
        // to L1, and any other value does nothing. The step is an unsigned halfword, so "below 2
        // and not 1" can only be 0.
        c.V1 = a.ReadU16(((uint)(c.S0 + 44u)));
        if (c.V1 == c.V0) {
            c.V0 = ((int)c.V1<2) ? 1u : 0u;
        } else {
            c.V0 = ((int)c.V1<2) ? 1u : 0u;
            if (c.V0 != 0u) {
                if (c.V1 != 0u) {
                    goto L2;
                }
            } else {
                c.V0 = 2u;
                if (c.V1 == c.V0) {
                    c.V0 = 3u;
                    goto L0;
                }
                c.V0 = 3u;
                if (c.V1 != c.V0) {
                    goto L2;
                }
                goto L1;
            }
            // Step 0 calls InitializeEntity_cat, then stores 0xFFFA (signed -6) at +18 and 21 at
            // +86, and sets bit 4 of byte +25. The step itself is not changed here.
            c.A0 = 2149056512u;
            c.A0 = ((uint)(c.A0 + 4740u));
            c.RA = 2149392668u;
            InitializeEntity_cat(c, m);
            c.V0 = 4294967290u;
            a.WriteU16(((uint)(c.S0 + 18u)), ((ushort)c.V0));
            c.V0 = a.ReadU8(((uint)(c.S0 + 25u)));
            c.V1 = 21u;
            a.WriteU16(((uint)(c.S0 + 86u)), ((ushort)c.V1));
            c.V0 = c.V0 | 4u;
            a.WriteU8(((uint)(c.S0 + 25u)), ((byte)c.V0));
            goto L2;
        }
        // Step 1 advances to step 2 only when bit 0 of UnkCollisionFunc3_cat's result is set. It
        // uses the same data address as the call in step 3.
        c.A0 = 2149056512u;
        c.A0 = ((uint)(c.A0 + 10096u));
        c.RA = 2149392716u;
        UnkCollisionFunc3_cat(c, m);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u) {
            goto L2;
        }
        c.V0 = a.ReadU16(((uint)(c.S0 + 44u)));
        c.V0 = ((uint)(c.V0 + 1u));
        a.WriteU16(((uint)(c.S0 + 44u)), ((ushort)c.V0));
        goto L2;
        L0:
        c.V0 = ((uint)(short)a.ReadU16(((uint)(c.S0 + 128u))));
        if (c.V0 == 0u) {
            c.V1 = (c.V0);
        } else {
            c.V1 = (c.V0);
            c.V0 = ((uint)(c.V1 - 1u));
            a.WriteU16(((uint)(c.S0 + 128u)), ((ushort)c.V0));
            goto L2;
        }
        c.RA = 2149392784u;
        // Continues only when GetDistanceToPlayerX_cat returns a signed value below 64.
        GetDistanceToPlayerX_cat(c, m);
        c.V0 = ((int)c.V0<64) ? 1u : 0u;
        if (c.V0 == 0u) {
            goto L2;
        }
        c.RA = 2149392804u;
        // Stores the inverted low bit of GetSideToPlayer_cat at +20 (0 becomes 1, 1 becomes 0),
        // then sets the timer to 24 and +30 to 4032. It plays sound 1743, whose A0 was loaded
        // before the stores, and enters step 3.
        GetSideToPlayer_cat(c, m);
        c.A0 = 1743u;
        c.V0 = c.V0 & 1u;
        c.V0 = c.V0 ^ 1u;
        a.WriteU16(((uint)(c.S0 + 20u)), ((ushort)c.V0));
        c.V0 = 24u;
        a.WriteU16(((uint)(c.S0 + 128u)), ((ushort)c.V0));
        c.V0 = 4032u;
        a.WriteU16(((uint)(c.S0 + 30u)), ((ushort)c.V0));
        c.RA = 2149392840u;
        PlaySfxPositional_cat(c, m);
        c.A0 = 3u;
        c.RA = 2149392848u;
        SetStep_cat(c, m);
        goto L2;
        L1:
        c.V0 = a.ReadU16(((uint)(c.S0 + 46u)));
        if (c.V0 != 0u) {
            c.V1 = 65536u;
        } else {
            c.V1 = 65536u;
            c.V0 = a.ReadU16(((uint)(c.S0 + 128u)));
            c.V1 = ((uint)(c.V0 - 1u));
            // Shifting left by 16 tests only the low halfword. A timer that is 0 on entry wraps to
            // 65535 and keeps wobbling.
            c.V0 = c.V1<<16;
            if (c.V0 != 0u) {
                a.WriteU16(((uint)(c.S0 + 128u)), ((ushort)c.V1));
            } else {
                a.WriteU16(((uint)(c.S0 + 128u)), ((ushort)c.V1));
                // When the count reaches zero, +8 becomes 131072 if +20 is nonzero and -131072
                // otherwise. +12 becomes -262144 and the substep moves to 1.
                c.V0 = a.ReadU16(((uint)(c.S0 + 20u)));
                if (c.V0 != 0u) {
                    c.V0 = 131072u;
                } else {
                    c.V0 = 131072u;
                    c.V0 = 4294836224u;
                }
                a.WriteU32(((uint)(c.S0 + 8u)), (c.V0));
                c.V0 = a.ReadU16(((uint)(c.S0 + 46u)));
                c.V1 = 4294705152u;
                a.WriteU32(((uint)(c.S0 + 12u)), (c.V1));
                c.V0 = ((uint)(c.V0 + 1u));
                a.WriteU16(((uint)(c.S0 + 46u)), ((ushort)c.V0));
                goto L2;
            }
            c.V0 = ((uint)(c.V1 & 4u));
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(((uint)(c.S0 + 30u)));
                c.V0 = ((uint)(c.V0 + 32u));
                a.WriteU16(((uint)(c.S0 + 30u)), ((ushort)c.V0));
                goto L2;
            }
            c.V0 = a.ReadU16(((uint)(c.S0 + 30u)));
            c.V0 = ((uint)(c.V0 - 32u));
            a.WriteU16(((uint)(c.S0 + 30u)), ((ushort)c.V0));
            goto L2;
        }
        // Once the substep is nonzero, V1 becomes 131071. +86 is set to 22 when the absolute value
        // of +12 exceeds that, and to 23 otherwise; for example, -262144 gives 22.
        c.V0 = a.ReadU32(((uint)(c.S0 + 12u)));
        c.V1 = c.V1 | 65535u;
        if ((int)c.V0 < 0) {
            c.V0 = ((uint)(0u-c.V0));
        }
        c.V1 = ((int)c.V1<(int)c.V0) ? 1u : 0u;
        if (c.V1 != 0u) {
            c.V0 = 22u;
        } else {
            c.V0 = 22u;
            c.V0 = 23u;
        }
        c.A0 = 2149056512u;
        c.A0 = ((uint)(c.A0 + 10096u));
        a.WriteU16(((uint)(c.S0 + 86u)), ((ushort)c.V0));
        c.RA = 2149393048u;
        // When bit 0 of the collision result is set, it plays sound 1627, sets +86 to 21, the
        // timer to 128 and +30 to 0. It then steps directly from 3 back to 2 without calling
        // SetStep_cat, so +46 is not touched here.
        UnkCollisionFunc3_cat(c, m);
        c.V0 = ((uint)(c.V0 & 1u));
        if (c.V0 != 0u) {
            c.A0 = 1627u;
            c.RA = 2149393068u;
            PlaySfxPositional_cat(c, m);
            c.V1 = a.ReadU16(((uint)(c.S0 + 44u)));
            c.V0 = 21u;
            a.WriteU16(((uint)(c.S0 + 86u)), ((ushort)c.V0));
            c.V0 = 128u;
            a.WriteU16(((uint)(c.S0 + 128u)), ((ushort)c.V0));
            a.WriteU16(((uint)(c.S0 + 30u)), 0);
            c.V1 = ((uint)(c.V1 - 1u));
            a.WriteU16(((uint)(c.S0 + 44u)), ((ushort)c.V1));
        }
        L2:
        c.RA = a.ReadU32(((uint)(c.SP + 32u)));
        c.S1 = a.ReadU32(((uint)(c.SP + 28u)));
        c.S0 = a.ReadU32(((uint)(c.SP + 24u)));
        c.SP = ((uint)(c.SP + 40u));
        return;
    }

    /// <summary>
    /// In step 0 the routine initializes and creates two entities in the next two slots, then falls
    /// into step 1 in the same frame. Step 1 drifts and bounces off collision hits and stored
    /// bounds. Step 2 slows for 32 frames and then returns to step 1 or is destroyed. Step 255
    /// prints +86 and adjusts it by bits of a global halfword.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute (global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityGremlin_cat (CpuContext c, IMemory m)
    {
        var a = (PSMemory)m;
        // Uses an 80-byte frame with S0–S2 and RA saved at +64 to +76. The space from SP+16 upward
        // is the result buffer filled by the collision routine calls.
        c.SP = c.SP - 80u;
        a.WriteU32(((uint)(c.SP + 68u)), (c.S1));
        c.S1 = c.A0;
        a.WriteU32(((uint)(c.SP + 76u)), (c.RA));
        a.WriteU32(((uint)(c.SP + 72u)), (c.S2));
        a.WriteU32(((uint)(c.SP + 64u)), (c.S0));
        // A nonzero value in the low two bits of byte +72 forces step 2 with sound 1832, unless
        // step 2 is already current, so the sound is not replayed each frame.
        c.V0 = a.ReadU8(((uint)(c.S1 + 72u)));
        c.V0 = c.V0 & 3u;
        if (c.V0 == 0u) {
            c.V0 = 2u;
        } else {
            c.V0 = 2u;
            c.V1 = a.ReadU16(((uint)(c.S1 + 44u)));
            if (c.V1 != c.V0) {
                c.A0 = 1832u;
                c.RA = 2149393192u;
                PlaySfxPositional_cat(c, m);
                c.A0 = 2u;
                c.RA = 2149393200u;
                SetStep_cat(c, m);
            }
        }
        // When bit 256 of +52 is set and the step is already 2, control jumps into the switch with
        // V1 = 2. Otherwise +60 is cleared and SetStep_cat(2) runs, and the step is re-read
        // afterwards.
        c.V0 = a.ReadU32(((uint)(c.S1 + 52u)));
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u) {
            c.V0 = 2u;
        } else {
            c.V0 = 2u;
            c.V1 = a.ReadU16(((uint)(c.S1 + 44u)));
            if (c.V1 == c.V0) {
                c.V0 = 1u;
                goto L0;
            }
            c.V0 = 1u;
            a.WriteU16(((uint)(c.S1 + 60u)), 0);
            c.A0 = 2u;
            c.RA = 2149393248u;
            SetStep_cat(c, m);
        }
        c.V1 = a.ReadU16(((uint)(c.S1 + 44u)));
        c.V0 = 1u;
        L0:
        if (c.V1 == c.V0) {
            c.V0 = ((int)c.V1<2) ? 1u : 0u;
        } else {
            c.V0 = ((int)c.V1<2) ? 1u : 0u;
            if (c.V0 != 0u) {
                if (c.V1 != 0u) {
                    goto L10;
                }
            } else {
                c.V0 = 2u;
                if (c.V1 == c.V0) {
                    c.V0 = 255u;
                    goto L8;
                }
                c.V0 = 255u;
                if (c.V1 != c.V0) {
                    goto L10;
                }
                goto L9;
            }
            // S0 = 1 survives the calls as a constant. After initialization, +86 = 1, +16 = 6 and
            // +20 copies +48.
            c.A0 = 2149056512u;
            c.A0 = ((uint)(c.A0 + 4752u));
            c.S0 = 1u;
            c.RA = 2149393332u;
            InitializeEntity_cat(c, m);
            c.A0 = 72u;
            c.A1 = ((uint)(c.S1 + 188u));
            c.V1 = a.ReadU16(((uint)(c.S1 + 48u)));
            c.V0 = 6u;
            a.WriteU16(((uint)(c.S1 + 86u)), ((ushort)c.S0));
            a.WriteU16(((uint)(c.S1 + 16u)), ((ushort)c.V0));
            a.WriteU16(((uint)(c.S1 + 20u)), ((ushort)c.V1));
            c.RA = 2149393364u;
            // With A0 = 72, CreateEntityFromCurrentEntity_cat fills the slot 188 bytes up, which
            // then gets +48 = 0 and +36 = the parent's +36 minus 2. The slot after that gets +48 =
            // 1 and the parent's +36 minus 1; for example, a parent +36 of 10 gives 8 and 9.
            CreateEntityFromCurrentEntity_cat(c, m);
            c.A0 = 72u;
            c.V0 = a.ReadU16(((uint)(c.S1 + 36u)));
            c.A1 = ((uint)(c.S1 + 376u));
            a.WriteU16(((uint)(c.S1 + 236u)), 0);
            c.V0 = ((uint)(c.V0 - 2u));
            a.WriteU16(((uint)(c.S1 + 224u)), ((ushort)c.V0));
            c.RA = 2149393392u;
            CreateEntityFromCurrentEntity_cat(c, m);
            c.V0 = a.ReadU16(((uint)(c.S1 + 36u)));
            a.WriteU16(((uint)(c.S1 + 424u)), ((ushort)c.S0));
            c.V0 = ((uint)(c.V0 - 1u));
            a.WriteU16(((uint)(c.S1 + 412u)), ((ushort)c.V0));
        }
        // Runs once per substep 0: +8 is set to 65536 or -65536 depending on +20, +12 is set to
        // 65536, and the substep moves to 1.
        c.V0 = a.ReadU16(((uint)(c.S1 + 46u)));
        if (c.V0 == 0u) {
            c.V0 = a.ReadU16(((uint)(c.S1 + 20u)));
            if (c.V0 != 0u) {
                c.V0 = 65536u;
            } else {
                c.V0 = 65536u;
                c.V0 = 4294901760u;
            }
            a.WriteU32(((uint)(c.S1 + 8u)), (c.V0));
            c.V0 = a.ReadU16(((uint)(c.S1 + 46u)));
            c.V1 = 65536u;
            a.WriteU32(((uint)(c.S1 + 12u)), (c.V1));
            c.V0 = ((uint)(c.V0 + 1u));
            a.WriteU16(((uint)(c.S1 + 46u)), ((ushort)c.V0));
        }
        c.A0 = 2149056512u;
        c.A0 = ((uint)(c.A0 + 10124u));
        c.A1 = c.S1;
        c.RA = 2149393484u;
        // After animating and moving, +20 is set to 1 when +8 is positive and to 0 otherwise, so
        // it follows the horizontal sign.
        AnimateEntity_cat(c, m);
        c.RA = 2149393492u;
        MoveEntity_cat(c, m);
        c.V0 = a.ReadU32(((uint)(c.S1 + 8u)));
        if ((int)c.V0 <= 0) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            a.WriteU16(((uint)(c.S1 + 20u)), ((ushort)c.V0));
            goto L1;
        }
        a.WriteU16(((uint)(c.S1 + 20u)), 0);
        L1:
        c.S2 = ((uint)((short)a.ReadU16(((uint)(c.S1 + 2u)))));
        c.V0 = a.ReadU32(((uint)(c.S1 + 8u)));
        c.S0 = ((uint)((short)a.ReadU16(((uint)(c.S1 + 6u)))));
        if ((int)c.V0 <= 0) {
            c.A1 = c.S0;
        } else {
            c.A1 = c.S0;
            c.S2 = ((uint)(c.S2 + 16u));
            c.A0 = c.S2;
            c.A2 = ((uint)(c.SP + 16u));
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(((uint)(c.V0 - 14404u)));
            c.A3 = 0u;
            c.RA = 2149393572u;
            Dispatcher.Call (c, m, c.V0);
            // When bit 0 of the buffer's first word is set, +8 flips to -65536 and +2 is shifted
            // by the halfword at SP+36.
            c.V0 = a.ReadU32(((uint)(c.SP + 16u)));
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                c.V1 = 4294901760u;
            } else {
                c.V1 = 4294901760u;
                c.V0 = a.ReadU16(((uint)(c.S1 + 2u)));
                c.A0 = a.ReadU16(((uint)(c.SP + 36u)));
                a.WriteU32(((uint)(c.S1 + 8u)), (c.V1));
                goto L2;
            }
            // Without a hit, the probe X plus a global signed halfword is compared with a global
            // word. +8 flips only when the sum is strictly greater than that word.
            c.V1 = 2147942400u;
            c.V1 = ((uint)(short)a.ReadU16(((uint)(c.V1 + 12430u))));
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(((uint)(c.V0 + 12488u)));
            c.S2 = ((uint)(c.S2 + c.V1));
            c.V0 = ((int)c.V0<(int)c.S2) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = 4294901760u;
                goto L4;
            }
            c.V0 = 4294901760u;
            a.WriteU32(((uint)(c.S1 + 8u)), (c.V0));
            goto L4;
        }
        // When +8 is zero or negative, the probe is placed 16 units on the other side. A hit sets
        // +8 to 65536 and applies the SP+44 halfword.
        c.S2 = ((uint)(c.S2 - 16u));
        c.A0 = c.S2;
        c.A2 = ((uint)(c.SP + 16u));
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(((uint)(c.V0 - 14404u)));
        c.A3 = 0u;
        c.RA = 2149393680u;
        Dispatcher.Call (c, m, c.V0);
        c.V0 = a.ReadU32(((uint)(c.SP + 16u)));
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u) {
            c.V1 = 65536u;
            goto L3;
        }
        c.V1 = 65536u;
        c.V0 = a.ReadU16(((uint)(c.S1 + 2u)));
        c.A0 = a.ReadU16(((uint)(c.SP + 44u)));
        a.WriteU32(((uint)(c.S1 + 8u)), (c.V1));
        L2:
        c.V0 = ((uint)(c.V0 + c.A0));
        a.WriteU16(((uint)(c.S1 + 2u)), ((ushort)c.V0));
        goto L4;
        L3:
        c.V1 = 2147942400u;
        c.V1 = ((uint)(short)a.ReadU16(((uint)(c.V1 + 12430u))));
        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(((uint)(c.V0 + 12480u)));
        c.S2 = ((uint)(c.S2 + c.V1));
        c.V0 = ((int)c.S2<(int)c.V0) ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = 65536u;
        } else {
            c.V0 = 65536u;
            a.WriteU32(((uint)(c.S1 + 8u)), (c.V0));
        }
        L4:
        c.S2 = ((uint)((short)a.ReadU16(((uint)(c.S1 + 2u)))));
        c.V0 = a.ReadU32(((uint)(c.S1 + 12u)));
        c.S0 = ((uint)((short)a.ReadU16(((uint)(c.S1 + 6u)))));
        if ((int)c.V0 <= 0) {
            c.A0 = c.S2;
        } else {
            c.A0 = c.S2;
            c.S0 = ((uint)(c.S0 + 16u));
            c.A1 = c.S0;
            c.A2 = ((uint)(c.SP + 16u));
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(((uint)(c.V0 - 14404u)));
            c.A3 = 0u;
            c.RA = 2149393812u;
            Dispatcher.Call (c, m, c.V0);
            c.V0 = a.ReadU32(((uint)(c.SP + 16u)));
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                c.V1 = 4294901760u;
            } else {
                c.V1 = 4294901760u;
                c.V0 = a.ReadU16(((uint)(c.S1 + 2u)));
                c.A0 = a.ReadU16(((uint)(c.SP + 40u)));
                a.WriteU32(((uint)(c.S1 + 12u)), (c.V1));
                goto L5;
            }
            c.V1 = 2147942400u;
            c.V1 = ((uint)(short)a.ReadU16(((uint)(c.V1 + 12434u))));
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(((uint)(c.V0 + 12492u)));
            c.S0 = ((uint)(c.S0 + c.V1));
            c.V0 = ((int)c.V0<(int)c.S0) ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = 4294901760u;
                goto L7;
            }
            c.V0 = 4294901760u;
            a.WriteU32(((uint)(c.S1 + 12u)), (c.V0));
            goto L7;
        }
        c.S0 = ((uint)(c.S0 - 16u));
        c.A1 = c.S0;
        c.A2 = ((uint)(c.SP + 16u));
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(((uint)(c.V0 - 14404u)));
        c.A3 = 0u;
        c.RA = 2149393920u;
        Dispatcher.Call (c, m, c.V0);
        c.V0 = a.ReadU32(((uint)(c.SP + 16u)));
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u) {
            c.V1 = 65536u;
            goto L6;
        }
        c.V1 = 65536u;
        c.V0 = a.ReadU16(((uint)(c.S1 + 2u)));
        c.A0 = a.ReadU16(((uint)(c.SP + 48u)));
        a.WriteU32(((uint)(c.S1 + 12u)), (c.V1));
        L5:
        c.V0 = ((uint)(c.V0 + c.A0));
        a.WriteU16(((uint)(c.S1 + 2u)), ((ushort)c.V0));
        goto L7;
        L6:
        c.V1 = 2147942400u;
        c.V1 = ((uint)(short)a.ReadU16(((uint)(c.V1 + 12434u))));
        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(((uint)(c.V0 + 12484u)));
        c.S0 = ((uint)(c.S0 + c.V1));
        c.V0 = ((int)c.S0<(int)c.V0) ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = 65536u;
        } else {
            c.V0 = 65536u;
            a.WriteU32(((uint)(c.S1 + 12u)), (c.V0));
        }
        L7:
        c.V0 = ((uint)(short)a.ReadU16(((uint)(c.S1 + 128u))));
        if (c.V0 != 0u) {
            c.V1 = c.V0;
        } else {
            c.V1 = c.V0;
            c.A0 = 1681u;
            c.RA = 2149394024u;
            PlaySfxPositional_cat(c, m);
            c.RA = 2149394032u;
            Random_cat(c, m);
            c.V0 = c.V0 & 31u;
            c.V0 = ((uint)(c.V0 + 40u));
            a.WriteU16(((uint)(c.S1 + 128u)), ((ushort)c.V0));
            c.A0 = 2148007936u;
            c.A0 = ((uint)(c.A0 - 22184u));
            c.A1 = ((uint)(c.A0 + 6016u));
            c.RA = 2149394060u;
            AllocEntity_cat(c, m);
            c.S0 = (c.V0);
            if (c.S0 == 0u) {
                c.A0 = 73u;
                goto L10;
            }
            c.A0 = 73u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149394084u;
            Dispatcher.Call (c, m, 2149309840u);
            goto L10;
        }
        c.V0 = ((uint)(c.V1 - 1u));
        a.WriteU16(((uint)(c.S1 + 128u)), ((ushort)c.V0));
        goto L10;
        L8:
        c.V0 = a.ReadU16(((uint)(c.S1 + 46u)));
        if (c.V0 != 0u) {
            c.V1 = 32u;
        } else {
            c.V1 = 32u;
            c.V0 = a.ReadU16(((uint)(c.S1 + 46u)));
            a.WriteU16(((uint)(c.S1 + 128u)), ((ushort)c.V1));
            c.V0 = ((uint)(c.V0 + 1u));
            a.WriteU16(((uint)(c.S1 + 46u)), ((ushort)c.V0));
        }
        c.V0 = 19u;
        a.WriteU16(((uint)(c.S1 + 86u)), ((ushort)c.V0));
        c.RA = 2149394148u;
        MoveEntity_cat(c, m);
        c.V1 = a.ReadU32(((uint)(c.S1 + 8u)));
        // Adding 15 to negatives makes the arithmetic shift round toward zero. For example, -65536
        // becomes -61440, -17 becomes -16, and 65536 becomes 61440.
        if ((int)c.V1 >= 0) {
            c.V0 = c.V1;
        } else {
            c.V0 = c.V1;
            c.V0 = ((uint)(c.V1 + 15u));
        }
        c.V0 = ((uint)((int)c.V0>>4));
        c.A0 = a.ReadU32(((uint)(c.S1 + 12u)));
        c.V0 = ((uint)(c.V1 - c.V0));
        a.WriteU32(((uint)(c.S1 + 8u)), (c.V0));
        if ((int)c.A0 >= 0) {
            c.V0 = c.A0;
        } else {
            c.V0 = c.A0;
            c.V0 = ((uint)(c.A0 + 15u));
        }
        c.V0 = ((uint)((int)c.V0>>4));
        c.V1 = a.ReadU16(((uint)(c.S1 + 128u)));
        c.V0 = ((uint)(c.A0 - c.V0));
        a.WriteU32(((uint)(c.S1 + 12u)), (c.V0));
        // When the low halfword reaches zero, SetStep_cat(1) runs. If bit 256 of +52 is set, it
        // plays sound 1833, spawns an entity with A0 = 2 whose +48 is set to 1, and destroys
        // itself.
        c.V1 = ((uint)(c.V1 - 1u));
        a.WriteU16(((uint)(c.S1 + 128u)), ((ushort)c.V1));
        c.V1 = c.V1<<16;
        if (c.V1 != 0u) {
            goto L10;
        }
        c.A0 = 1u;
        c.RA = 2149394240u;
        SetStep_cat(c, m);
        c.V0 = a.ReadU32(((uint)(c.S1 + 52u)));
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u) {
            goto L10;
        }
        c.A0 = 1833u;
        c.RA = 2149394268u;
        PlaySfxPositional_cat(c, m);
        c.A0 = 2148007936u;
        c.A0 = ((uint)(c.A0 - 10152u));
        c.A1 = ((uint)(c.A0 + 6016u));
        c.RA = 2149394284u;
        AllocEntity_cat(c, m);
        c.S0 = (c.V0);
        if (c.S0 == 0u) {
            c.A0 = 2u;
        } else {
            c.A0 = 2u;
            c.A1 = c.S1;
            c.A2 = c.S0;
            c.RA = 2149394308u;
            Dispatcher.Call (c, m, 2149309840u);
            c.V0 = 1u;
            a.WriteU16(((uint)(c.S0 + 48u)), ((ushort)c.V0));
        }
        c.A0 = c.S1;
        c.RA = 2149394324u;
        DestroyEntity_cat(c, m);
        goto L10;
        L9:
        c.A1 = ((uint)((short)a.ReadU16(((uint)(c.S1 + 86u)))));
        c.A0 = 2149253120u;
        c.A0 = ((uint)(c.A0 + 27816u));
        c.RA = 2149394352u;
        SoTN_main.FntPrint(c, m);
        c.V0 = 2148073472u;
        // While bit 128 of a global halfword is set, +86 increases once, because bit 0 of +48
        // latches until the bit clears. Bit 32 decreases +86 in the same way, using +46 as its
        // latch.
        c.V0 = a.ReadU16(((uint)(c.V0 + 29848u)));
        c.V0 = c.V0 & 128u;
        if (c.V0 != 0u) {
            c.V0 = a.ReadU16(((uint)(c.S1 + 48u)));
            if (c.V0 != 0u) {
                goto L10;
            }
            c.V0 = a.ReadU16(((uint)(c.S1 + 86u)));
            c.V1 = a.ReadU16(((uint)(c.S1 + 48u)));
            c.V0 = ((uint)(c.V0 + 1u));
            c.V1 = c.V1 | 1u;
            a.WriteU16(((uint)(c.S1 + 86u)), ((ushort)c.V0));
            a.WriteU16(((uint)(c.S1 + 48u)), ((ushort)c.V1));
        } else {
            a.WriteU16(((uint)(c.S1 + 48u)), 0);
        }
        c.V0 = 2148073472u;
        c.V0 = a.ReadU16(((uint)(c.V0 + 29848u)));
        c.V0 = c.V0 & 32u;
        if (c.V0 != 0u) {
            c.V0 = a.ReadU16(((uint)(c.S1 + 46u)));
            if (c.V0 == 0u) {
                c.V0 = a.ReadU16(((uint)(c.S1 + 86u)));
                c.V1 = a.ReadU16(((uint)(c.S1 + 46u)));
                c.V0 = ((uint)(c.V0 - 1u));
                c.V1 = c.V1 | 1u;
                a.WriteU16(((uint)(c.S1 + 86u)), ((ushort)c.V0));
                a.WriteU16(((uint)(c.S1 + 46u)), ((ushort)c.V1));
            }
        } else {
            a.WriteU16(((uint)(c.S1 + 46u)), 0);
        }
        L10:
        c.RA = a.ReadU32(((uint)(c.SP + 76u)));
        c.S2 = a.ReadU32(((uint)(c.SP + 72u)));
        c.S1 = a.ReadU32(((uint)(c.SP + 68u)));
        c.S0 = a.ReadU32(((uint)(c.SP + 64u)));
        c.SP = ((uint)(c.SP + 80u));
        return;
    }
}
