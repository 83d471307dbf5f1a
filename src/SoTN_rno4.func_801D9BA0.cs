/*
 * Four per-frame routines, each taking an entity's address in A0 and reading and writing halfword,
 * byte and word fields at fixed offsets from it, with results of helper calls coming back in V0.
 * func_801D9D68 runs a state machine on the halfword at +44 through a jump table, calls
 * func_801D9CC4 from two of its states, and spawns entities through RNO4_AllocEntity and
 * RNO4_CreateEntityFromCurrentEntity. func_801D9BA0 copies position fields from the object 188
 * bytes below its own entity, picks offsets from a byte table, and destroys itself once that
 * object's +38 is no longer 72. func_801DA278 initializes on its first call, then counts the byte
 * at +136 down, applying a per-index adjustment each frame until the count reaches zero. Each
 * method saves the callee-saved registers it uses and RA in a stack frame and restores them before
 * returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rno4 {
    /// <summary>
    /// Runs once per call for the entity in A0, initializing it on the first call, when +44 is
    /// zero, and then syncing it to the object 188 bytes below it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D9BA0(CpuContext c, IMemory m) {
        // The cast needs m to be a PSMemory; any other IMemory throws InvalidCastException here.
        PSMemory a = (PSMemory)m;
        // Reserves 24 bytes of stack and saves S0 and RA so both can be restored at the end,
        // because S0 holds the entity across the calls below.
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16u, (uint)(c.S0));
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20u, (uint)(c.RA));
        c.V0 = a.ReadU16(c.S0 + 44u);
        if (c.V0 == 0u) {
            // Initialization branch: RNO4_InitializeEntity gets a base-plus-offset address in A0,
            // then the routine clears +84 and +86 and stores the address S0-188 in both +92 and
            // +96.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2996u;
            c.RA = 2149424080u;
            RNO4_InitializeEntity(c, m);
            // 2097152 | 8192 gives 2105344, which is ORed into the flag word at +52 without
            // clearing any bit already set.
            c.V0 = 2097152u;
            c.V0 = c.V0 | 8192u;
            c.V1 = a.ReadU32(c.S0 + 52u);
            c.A0 = c.S0 - 188u;
            a.WriteU16(c.S0 + 84u, (ushort)(0u));
            a.WriteU16(c.S0 + 86u, (ushort)(0u));
            a.WriteU32(c.S0 + 92u, (uint)(c.A0));
            a.WriteU32(c.S0 + 96u, (uint)(c.A0));
            c.V1 = c.V1 | c.V0;
            a.WriteU32(c.S0 + 52u, (uint)(c.V1));
        }
        // S0-168, S0-186 and S0-182 are offsets +20, +2 and +6 of the object at S0-188, so these
        // copy that object's +20, +2 and +6 into the same offsets of this entity.
        c.V0 = a.ReadU16(c.S0 - 168u);
        c.V1 = a.ReadU16(c.S0 - 186u);
        c.A0 = a.ReadU16(c.S0 - 182u);
        a.WriteU16(c.S0 + 20u, (ushort)(c.V0));
        c.V0 = a.ReadU16(c.S0 + 48u);
        c.A1 = 2149056512u;
        c.A1 = c.A1 + 10012u;
        a.WriteU16(c.S0 + 2u, (ushort)(c.V1));
        c.V1 = c.S0 - 188u;
        // The nonzero test on +48 only chooses which byte table is indexed, base+10144 or
        // base+10156. Either way the index is the signed halfword at +86 of the object at S0-188.
        if (c.V0 == 0u) {
            a.WriteU16(c.S0 + 6u, (ushort)(c.A0));
        } else {
            a.WriteU16(c.S0 + 6u, (ushort)(c.A0));
            c.V0 = (uint)(short)a.ReadU16(c.S0 - 102u);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU8(c.At + 10144u);
            // The table byte times 4 selects a 4-byte record after base+10012; a table byte of 3,
            // for example, gives the record at base+10024.
            c.V0 = c.V0 << 2;
            goto l0;
        }
        c.V0 = (uint)(short)a.ReadU16(c.S0 - 102u);
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU8(c.At + 10156u);
        c.V0 = c.V0 << 2;
        l0:
        c.A1 = c.A1 + c.V0;
        c.V0 = a.ReadU8(c.A1);
        c.A1 = c.A1 + 1u;
        // Shifting left 24 and then arithmetic-shifting right 24 sign-extends the byte, so 0xF8
        // becomes -8 and is stored as the halfword 0xFFF8.
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)(c.V0) >> 24);
        a.WriteU16(c.S0 + 16u, (ushort)(c.V0));
        c.V0 = a.ReadU8(c.A1);
        c.A1 = c.A1 + 1u;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)(c.V0) >> 24);
        a.WriteU16(c.S0 + 18u, (ushort)(c.V0));
        // The last two record bytes are copied to +70 and +71 unchanged, with no sign extension.
        c.V0 = a.ReadU8(c.A1);
        a.WriteU8(c.S0 + 70u, (byte)(c.V0));
        c.V0 = a.ReadU8(c.A1 + 1u);
        a.WriteU8(c.S0 + 71u, (byte)(c.V0));
        // V1 still holds S0-188, so this reads that object's +38. Any value other than 72 destroys
        // this entity.
        c.V1 = a.ReadU16(c.V1 + 38u);
        c.V0 = 72u;
        if (c.V1 != c.V0) {
            c.A0 = c.S0;
            c.RA = 2149424304u;
            DestroyEntity_rno4(c, m);
        }
        // Epilogue: restores RA and S0 and releases the 24-byte frame, the reverse of the
        // prologue.
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
    
    /// <summary>
    /// Runs two collision queries, then moves to a new state through func_801CE23C or decrements a
    /// byte counter; func_801D9D68 calls it from two of its states.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D9CC4(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 24u;
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 10716u;
        a.WriteU32(c.SP + 20u, (uint)(c.RA));
        a.WriteU32(c.SP + 16u, (uint)(c.S0));
        c.RA = 2149424348u;
        // The result of RNO4_UnkCollisionFunc2 is kept in S0 because the next call overwrites V0.
        RNO4_UnkCollisionFunc2(c, m);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 10724u;
        c.S0 = c.V0;
        c.A1 = 3u;
        c.RA = 2149424368u;
        RNO4_UnkCollisionFunc(c, m);
        c.V1 = c.V0;
        c.V0 = 128u;
        // Takes the argument-5 path when the first result equals exactly 128 or when bit 2 of the
        // second result is set; the value 128 counts only as an exact match, not as a bit test.
        if (c.S0 == c.V0) {
            c.V0 = c.V1 & 2u;
        } else {
            c.V0 = c.V1 & 2u;
            if (c.V0 == 0u) {
                goto l0;
            }
        }
        c.A0 = 5u;
        c.RA = 2149424400u;
        func_801CE23C(c, m);
        goto l1;
        l0:
        c.V1 = 2147942400u;
        c.V1 = a.ReadU32(c.V1 - 15432u);
        c.V0 = a.ReadU8(c.V1 + 124u);
        // A counter of zero calls func_801CE23C with 4; any other value is decremented by one. A
        // counter of 3 therefore allows three more calls before the zero case is reached.
        if (c.V0 == 0u) {
            c.A0 = 4u;
            c.RA = 2149424444u;
            func_801CE23C(c, m);
        } else {
            c.V0 = a.ReadU8(c.V1 + 124u);
            c.V0 = c.V0 - 1u;
            a.WriteU8(c.V1 + 124u, (byte)(c.V0));
        }
        l1:
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
    
    /// <summary>
    /// Per-frame state machine for the entity in A0, kept in S1. The halfword at +44 selects the
    /// behaviour, and several states also use the sub-step at +46 and the counters at +124, +128
    /// and +132.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D9D68(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 40u;
        a.WriteU32(c.SP + 20u, (uint)(c.S1));
        c.S1 = c.A0;
        a.WriteU32(c.SP + 36u, (uint)(c.RA));
        a.WriteU32(c.SP + 32u, (uint)(c.S4));
        a.WriteU32(c.SP + 28u, (uint)(c.S3));
        a.WriteU32(c.SP + 24u, (uint)(c.S2));
        a.WriteU32(c.SP + 16u, (uint)(c.S0));
        // When bit 256 of the flag word at +52 is set, +44 is forced to 6 before dispatch. V0
        // holds 6 on both paths, but only this branch stores it.
        c.V0 = a.ReadU32(c.S1 + 52u);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0u) {
            c.V0 = 6u;
        } else {
            c.V0 = 6u;
            a.WriteU16(c.S1 + 44u, (ushort)(c.V0));
        }
        c.V1 = a.ReadU16(c.S1 + 44u);
        // States 7 and above skip the table and go straight to the epilogue. Smaller states load a
        // target word from a 4-byte-per-state table, and the switch maps each known target to its
        // block; an unknown target is handed to Dispatcher.Call.
        c.V0 = c.V1 < 7u ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 2149318656u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU32(c.At + 18404u);
            switch (c.V0) {
                case 2149424588u: goto l0;
                case 2149424676u: goto l1;
                case 2149424720u: goto l2;
                case 2149424824u: goto l3;
                case 2149424944u: goto l5;
                case 2149425220u: goto l6;
                case 2149425492u: goto l8;
                default: Dispatcher.Call(c, m, c.V0); return;
            }
            // Initialization block: sets facing at +20 to the inverse of bit 0 of
            // RNO4_GetSideToPlayer's result, sets +124 to 80 and clears +128 and +132. When +48 is
            // nonzero, +22 is also incremented.
            l0:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3056u;
            c.RA = 2149424604u;
            RNO4_InitializeEntity(c, m);
            c.V0 = a.ReadU16(c.S1 + 48u);
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S1 + 22u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 22u, (ushort)(c.V0));
            }
            c.RA = 2149424644u;
            RNO4_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1u;
            c.V0 = c.V0 ^ 1u;
            a.WriteU16(c.S1 + 20u, (ushort)(c.V0));
            c.V0 = 80u;
            a.WriteU8(c.S1 + 124u, (byte)(c.V0));
            a.WriteU8(c.S1 + 128u, (byte)(0u));
            a.WriteU8(c.S1 + 132u, (byte)(0u));
            goto l10;
            // Advances +44 by one only on a frame where RNO4_UnkCollisionFunc3 returns nonzero;
            // otherwise the state is retried on the next call.
            l1:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10700u;
            c.RA = 2149424692u;
            RNO4_UnkCollisionFunc3(c, m);
            if (c.V0 == 0u) {
                goto l10;
            }
            c.V0 = a.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 44u, (ushort)(c.V0));
            goto l10;
            l2:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10500u;
            c.A1 = c.S1;
            c.RA = 2149424736u;
            // A zero result from RNO4_AnimateEntity refreshes facing from the player side. +128 is
            // then set to +20's low byte, and +8 becomes 32768 when it is nonzero or -32768
            // (4294934528) when it is zero.
            RNO4_AnimateEntity(c, m);
            if (c.V0 == 0u) {
                c.RA = 2149424752u;
                RNO4_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                a.WriteU16(c.S1 + 20u, (ushort)(c.V0));
            }
            c.V0 = a.ReadU8(c.S1 + 20u);
            a.WriteU8(c.S1 + 128u, (byte)(c.V0));
            c.V0 = a.ReadU8(c.S1 + 128u);
            if (c.V0 != 0u) {
                c.V0 = 32768u;
            } else {
                c.V0 = 32768u;
                c.V0 = 4294934528u;
            }
            a.WriteU32(c.S1 + 8u, (uint)(c.V0));
            c.RA = 2149424804u;
            RNO4_GetDistanceToPlayerX(c, m);
            // The signed distance test switches +44 to 3 below 76. Block l3 switches to 2 only at
            // 93 or above, so a distance from 76 to 92, such as 80, leaves either state unchanged.
            c.V0 = (uint)((int)(c.V0) < 76 ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = 3u;
                goto l4;
            }
            c.V0 = 3u;
            a.WriteU16(c.S1 + 44u, (ushort)(c.V0));
            goto l4;
            l3:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10516u;
            c.A1 = c.S1;
            c.RA = 2149424840u;
            RNO4_AnimateEntity(c, m);
            if (c.V0 == 0u) {
                c.RA = 2149424856u;
                RNO4_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                a.WriteU16(c.S1 + 20u, (ushort)(c.V0));
            }
            // Same as the block above, except +128 takes the inverted facing, so the sign of +8 is
            // flipped relative to that block.
            c.V0 = a.ReadU8(c.S1 + 20u);
            c.V0 = c.V0 ^ 1u;
            a.WriteU8(c.S1 + 128u, (byte)(c.V0));
            c.V0 = a.ReadU8(c.S1 + 128u);
            if (c.V0 != 0u) {
                c.V0 = 32768u;
            } else {
                c.V0 = 32768u;
                c.V0 = 4294934528u;
            }
            a.WriteU32(c.S1 + 8u, (uint)(c.V0));
            c.RA = 2149424912u;
            RNO4_GetDistanceToPlayerX(c, m);
            c.V0 = (uint)((int)(c.V0) < 93 ? 1 : 0);
            if (c.V0 != 0u) {
                c.V0 = 2u;
            } else {
                c.V0 = 2u;
                a.WriteU16(c.S1 + 44u, (ushort)(c.V0));
            }
            // Both of the blocks above finish here by running the collision check in
            // func_801D9CC4.
            l4:
            c.RA = 2149424936u;
            func_801D9CC4(c, m);
            goto l10;
            l5:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10532u;
            c.A1 = c.S1;
            c.RA = 2149424960u;
            // The animation result is kept in S0 and V1. A zero low byte calls func_801CE23C(3)
            // and reloads +124 from a byte table; otherwise bit 128 and +86 decide whether to
            // spawn.
            RNO4_AnimateEntity(c, m);
            c.V1 = c.V0;
            c.S0 = c.V1;
            c.V0 = c.S0 & 255u;
            if (c.V0 != 0u) {
                c.V0 = c.V1 & 128u;
            } else {
                c.V0 = c.V1 & 128u;
                c.A0 = 3u;
                c.RA = 2149424988u;
                func_801CE23C(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 10692u;
                c.V1 = a.ReadU8(c.S1 + 132u);
                c.V0 = a.ReadU16(c.S1 + 48u);
                // The +132 counter is incremented and stored, and its new value is masked to 0..3.
                // The index is ((+48 & 1) << 2) + that value. For example, with +48 odd and +132
                // going from 2 to 3, byte 7 of the table at base+10692 is read.
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                a.WriteU8(c.S1 + 132u, (byte)(c.V1));
                c.V1 = c.V1 & 3u;
                c.V0 = c.V0 + c.V1;
                c.V0 = a.ReadU8(c.V0);
                a.WriteU8(c.S1 + 124u, (byte)(c.V0));
                goto l10;
            }
            if (c.V0 == 0u) {
                c.V0 = 11u;
                goto l10;
            }
            c.V0 = 11u;
            // Spawns only when bit 128 of the animation result is set and the signed halfword +86
            // equals 11; if allocation in the searched range returns zero, nothing is spawned.
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 86u);
            if (c.V1 != c.V0) {
                goto l10;
            }
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 22184u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149425084u;
            RNO4_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                goto l10;
            }
            c.A0 = 1736u;
            c.RA = 2149425104u;
            RNO4_PlaySfxPositional(c, m);
            c.A0 = 85u;
            c.A1 = c.S0;
            c.RA = 2149425116u;
            RNO4_CreateEntityFromCurrentEntity(c, m);
            // The horizontal offset is 8 when +48 is zero and -16 (4294967280) otherwise. It is
            // subtracted from the child's +2 when facing is nonzero and added otherwise, so +48 =
            // 0 with facing 1 moves the child 8 lower in +2.
            c.V0 = a.ReadU16(c.S1 + 48u);
            if (c.V0 == 0u) {
                c.V1 = 8u;
            } else {
                c.V1 = 8u;
                c.V1 = 4294967280u;
            }
            c.V0 = a.ReadU16(c.S1 + 20u);
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S0 + 2u);
                c.V0 = c.V0 - c.V1;
            } else {
                c.V0 = a.ReadU16(c.S0 + 2u);
                c.V0 = c.V0 + c.V1;
            }
            a.WriteU16(c.S0 + 2u, (ushort)(c.V0));
            // The child's +6 is lowered by 16, and the child inherits +48 and +20 from this
            // entity.
            c.V0 = a.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 - 16u;
            a.WriteU16(c.S0 + 6u, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S1 + 48u);
            a.WriteU16(c.S0 + 48u, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.S1 + 20u);
            a.WriteU16(c.S0 + 20u, (ushort)(c.V0));
            goto l10;
            l6:
            c.V1 = a.ReadU16(c.S1 + 46u);
            c.V0 = 1u;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
            } else {
                c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
                if (c.V0 != 0u) {
                    if (c.V1 != 0u) {
                        goto l10;
                    }
                } else {
                    c.V0 = 2u;
                    if (c.V1 != c.V0) {
                        goto l10;
                    }
                    goto l7;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 10556u;
                c.A1 = c.S1;
                c.RA = 2149425296u;
                RNO4_AnimateEntity(c, m);
                // The launch goes ahead only on a frame where bit 0 of the animation result is
                // clear.
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u) {
                    goto l10;
                }
                c.S0 = a.ReadU8(c.S1 + 128u);
                c.RA = 2149425320u;
                Random_rno4(c, m);
                // When the low two bits of Random_rno4's result are zero, the direction taken from
                // +128 is inverted. +8 then becomes 131072 or -131072 (4294836224), and +12
                // becomes -196608 (4294770688).
                c.V0 = c.V0 & 3u;
                if (c.V0 != 0u) {
                    c.V0 = c.S0 & 255u;
                } else {
                    c.V0 = c.S0 & 255u;
                    c.S0 = c.S0 ^ 1u;
                    c.V0 = c.S0 & 255u;
                }
                if (c.V0 != 0u) {
                    c.V0 = 131072u;
                } else {
                    c.V0 = 131072u;
                    c.V0 = 4294836224u;
                }
                a.WriteU32(c.S1 + 8u, (uint)(c.V0));
                // +80 and +82 are cleared and +46 advances to 1, so the launch runs only once.
                c.V1 = a.ReadU16(c.S1 + 46u);
                c.V0 = 4294770688u;
                a.WriteU32(c.S1 + 12u, (uint)(c.V0));
                a.WriteU16(c.S1 + 80u, (ushort)(0u));
                a.WriteU16(c.S1 + 82u, (ushort)(0u));
                c.V1 = c.V1 + 1u;
                a.WriteU16(c.S1 + 46u, (ushort)(c.V1));
                goto l10;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10700u;
            c.RA = 2149425404u;
            RNO4_UnkCollisionFunc3(c, m);
            if (c.V0 != 0u) {
                c.V0 = a.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 46u, (ushort)(c.V0));
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10724u;
            c.A1 = 2u;
            c.RA = 2149425444u;
            RNO4_CheckFieldCollision(c, m);
            goto l10;
            l7:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 10568u;
            c.A1 = c.S1;
            c.RA = 2149425468u;
            RNO4_AnimateEntity(c, m);
            if (c.V0 != 0u) {
                goto l10;
            }
            c.A0 = 3u;
            c.RA = 2149425484u;
            func_801CE23C(c, m);
            goto l10;
            l8:
            c.A0 = 1578u;
            c.RA = 2149425500u;
            RNO4_PlaySfxPositional(c, m);
            c.S2 = 0u;
            c.S4 = 0u;
            c.S3 = 2149056512u;
            c.S3 = c.S3 + 10660u;
            while (true) {
                // Interrupts.Poll runs on every iteration of the loop.
                Interrupts.Poll(c, m);
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149425532u;
                RNO4_AllocEntity(c, m);
                c.S0 = c.V0;
                // If any allocation fails, the remaining children are skipped, but this entity is
                // still destroyed at l9.
                if (c.S0 == 0u) {
                    c.A0 = 84u;
                    goto l9;
                }
                c.A0 = 84u;
                c.A1 = c.S0;
                c.RA = 2149425552u;
                RNO4_CreateEntityFromCurrentEntity(c, m);
                c.V0 = a.ReadU16(c.S1 + 20u);
                a.WriteU16(c.S0 + 48u, (ushort)(c.S2));
                a.WriteU16(c.S0 + 20u, (ushort)(c.V0));
                // The child's +48 packs the child index in the low byte and this entity's +48 in
                // the high byte. Index 3 with a parent +48 of 1 gives 259.
                c.V0 = a.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 << 8;
                c.V0 = c.S2 | c.V0;
                a.WriteU16(c.S0 + 48u, (ushort)(c.V0));
                c.At = 2149056512u;
                c.At = c.At + c.S2;
                // The child's +136 comes from a byte table indexed by S2. The child's +8 and +12
                // come from two word tables indexed by S2 times 4.
                c.V0 = a.ReadU8(c.At + 10596u);
                a.WriteU8(c.S0 + 136u, (byte)(c.V0));
                c.V0 = a.ReadU16(c.S1 + 20u);
                // The horizontal offset from the S3 table is subtracted when facing is nonzero and
                // added otherwise, mirroring the spawn pattern.
                if (c.V0 != 0u) {
                    c.V0 = a.ReadU16(c.S0 + 2u);
                    c.V1 = a.ReadU16(c.S3);
                    c.V0 = c.V0 - c.V1;
                } else {
                    c.V0 = a.ReadU16(c.S0 + 2u);
                    c.V1 = a.ReadU16(c.S3);
                    c.V0 = c.V0 + c.V1;
                }
                a.WriteU16(c.S0 + 2u, (ushort)(c.V0));
                c.V0 = a.ReadU16(c.S0 + 6u);
                c.At = 2149056512u;
                c.At = c.At + c.S4;
                c.V1 = a.ReadU16(c.At + 10676u);
                c.S4 = c.S4 + 2u;
                c.V0 = c.V0 + c.V1;
                c.V1 = c.S2 << 2;
                a.WriteU16(c.S0 + 6u, (ushort)(c.V0));
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V0 = a.ReadU32(c.At + 10604u);
                a.WriteU32(c.S0 + 8u, (uint)(c.V0));
                c.At = 2149056512u;
                c.At = c.At + c.V1;
                c.V0 = a.ReadU32(c.At + 10632u);
                c.S2 = c.S2 + 1u;
                a.WriteU32(c.S0 + 12u, (uint)(c.V0));
                c.V0 = (uint)((int)(c.S2) < 6 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                c.S3 = c.S3 + 2u;
            }
            c.S3 = c.S3 + 2u;
            l9:
            c.A0 = c.S1;
            c.RA = 2149425748u;
            DestroyEntity_rno4(c, m);
        }
        l10:
        c.RA = a.ReadU32(c.SP + 36u);
        c.S4 = a.ReadU32(c.SP + 32u);
        c.S3 = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
    }
    
    /// <summary>
    /// On its first call, when +44 is zero, initializes the entity in A0; after that it decrements
    /// the byte at +136 on each call and resets the entity once that count reaches zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801DA278(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16u, (uint)(c.S0));
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20u, (uint)(c.RA));
        c.V0 = a.ReadU16(c.S0 + 44u);
        if (c.V0 != 0u) {
            // The byte counter is decremented and stored, then tested through its low 8 bits; a
            // counter of 1 reaches zero on this call and takes the reset path.
            c.V0 = a.ReadU8(c.S0 + 136u);
            c.V0 = c.V0 - 1u;
            a.WriteU8(c.S0 + 136u, (byte)(c.V0));
            c.V0 = c.V0 & 255u;
            if (c.V0 == 0u) {
                c.V0 = 2u;
            } else {
                c.V0 = 2u;
                // While the counter is still nonzero, a halfword from a table indexed by +48 times
                // 2 is added to +30. Then RNO4_FallEntity runs, followed by a dispatched call to a
                // fixed target.
                c.V0 = a.ReadU16(c.S0 + 48u);
                c.V1 = a.ReadU16(c.S0 + 30u);
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU16(c.At + 10580u);
                c.V1 = c.V1 + c.V0;
                a.WriteU16(c.S0 + 30u, (ushort)(c.V1));
                c.RA = 2149425884u;
                RNO4_FallEntity(c, m);
                c.RA = 2149425892u;
                Dispatcher.Call(c, m, 2149374384u);
                goto l0;
            }
            // Reset path: sets +38 to 2 and stores a fixed word at +40, then clears +48 and +44.
            // The +44 value of zero is the same one the initialization branch checks for.
            a.WriteU16(c.S0 + 38u, (ushort)(c.V0));
            c.V0 = 2149384192u;
            c.V0 = c.V0 - 1904u;
            a.WriteU32(c.S0 + 40u, (uint)(c.V0));
            a.WriteU16(c.S0 + 48u, (ushort)(0u));
            a.WriteU16(c.S0 + 44u, (ushort)(0u));
        } else {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3068u;
            c.RA = 2149425944u;
            RNO4_InitializeEntity(c, m);
            // ReadU8 at +48 gets its low byte, so the +86 field is that byte plus 15; for +48 =
            // 0x0103, +86 becomes 18. Because bit 256 is set in that value, +22 is also
            // incremented.
            c.V0 = a.ReadU8(c.S0 + 48u);
            c.V1 = a.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 + 15u;
            c.V1 = c.V1 & 256u;
            if (c.V1 == 0u) {
                a.WriteU16(c.S0 + 86u, (ushort)(c.V0));
            } else {
                a.WriteU16(c.S0 + 86u, (ushort)(c.V0));
                c.V0 = a.ReadU16(c.S0 + 22u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S0 + 22u, (ushort)(c.V0));
            }
            // Sets +25 to 4 on both paths. When +20 is nonzero, the word at +8 is negated in two's
            // complement, so 32768 becomes -32768.
            c.V1 = a.ReadU16(c.S0 + 20u);
            c.V0 = 4u;
            if (c.V1 == 0u) {
                a.WriteU8(c.S0 + 25u, (byte)(c.V0));
            } else {
                a.WriteU8(c.S0 + 25u, (byte)(c.V0));
                c.V0 = a.ReadU32(c.S0 + 8u);
                c.V0 = 0u - c.V0;
                a.WriteU32(c.S0 + 8u, (uint)(c.V0));
            }
        }
        l0:
        c.RA = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
}
