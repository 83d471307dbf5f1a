/*
 * Two entity update routines work on byte records in memory. Each takes the entity address in A0
 * and reads a step number from the halfword at +44. It picks a handler by loading a code address
 * from a five-entry jump table and matching it against its own labels. The handlers call shared
 * helpers in a fixed order (animation, movement, a query through a function pointer read from
 * memory, and player-distance checks), then move on by writing the step field or calling
 * SetStep_no4. When bit 0x100 of the word at +52 is set, EntityBat_no4 spawns one entity and
 * destroys itself, while EntityKillerFish forces step 4, which spawns up to five entities before
 * destroying itself. The two func_ methods restore the 72-byte frame that EntityBat_no4 builds, so
 * they only work inside that frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled {
	public static partial class SoTN_no4 {
		/// <summary>
		/// Keeps the entity address from A0 in S1 for the whole call and builds a 72-byte frame,
		/// saving S0 at +56, S1 at +60 and RA at +64; the L_801C9118 restore and both func_ methods
		/// read that same layout.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBat_no4(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 72u;
            a.WriteU32(c.SP + 60u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 64u, c.RA);
            a.WriteU32(c.SP + 56u, c.S0);
            // Bit 0x100 of the word at +52 selects the spawn-and-destroy path instead of the step
            // machine.
            c.V0 = a.ReadU32(c.S1 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u) {
                // The routine at 2149376632 is called with a start address and that address plus
                // 6016; it returns either 0 or an address that the code then fills as a new
                // entity.
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149355140u;
                Dispatcher.Call(c, m, 2149376632u);
                c.S0 = c.V0;
                // When 0 comes back the spawn is skipped, but the pointer call with 1614 and
                // DestroyEntity_no4 still run, so the entity is removed either way.
                if (c.S0 == 0u) {
                    c.A0 = 2u;
                } else {
                    c.A0 = 2u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149355164u;
                    // CreateEntityFromEntity_no4 gets 2 in A0, this entity in A1 and the new one
                    // in A2; afterwards the new entity's halfword at +48 is set to 1.
                    CreateEntityFromEntity_no4(c, m);
                    c.V0 = 1u;
                    a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                }
                // The callee's address is read from a word at a fixed base minus 14372, so it is
                // whatever that word holds at run time; it receives 1614 in A0.
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14372u);
                c.A0 = 1614u;
                c.RA = 2149355192u;
                Dispatcher.Call(c, m, c.V0);
                c.A0 = c.S1;
                c.RA = 2149355200u;
                DestroyEntity_no4(c, m);
            } else {
                // Step number at +44; a value of 5 or more matches no table entry and falls
                // straight through to the restore with nothing changed.
                c.V1 = a.ReadU16(c.S1 + 44u);
                c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
                if (c.V0 == 0u) {
                    c.V0 = c.V1 << 2;
                } else {
                    c.V0 = c.V1 << 2;
                    // Each step has a 4-byte entry in a table at a fixed base plus 2632, so step 3
                    // reads base + 12 + 2632; the loaded code address is matched against the
                    // labels below.
                    c.At = 2149318656u;
                    c.At = c.At + c.V0;
                    c.V0 = a.ReadU32(c.At + 2632u);
                    switch (c.V0) {
                    case 0x801C8EF4u: goto L_801C8EF4;
                    case 0x801C8F10u: goto L_801C8F10;
                    case 0x801C8F6Cu: goto L_801C8F6C;
                    case 0x801C8FE0u: goto L_801C8FE0;
                    case 0x801C9084u: goto L_801C9084;
                    case 0x801C91A8u: goto L_801C91A8;
                    case 0x801C91C4u: goto L_801C91C4;
                    case 0x801C9204u: goto L_801C9204;
                    case 0x801C92ACu: goto L_801C92AC;
                    case 0x801C9340u: goto L_801C9340;
                    }
                    // An address not listed is run through Dispatcher.Call, and the method returns
                    // right after it without passing the L_801C9118 restore.
                    Dispatcher.Call(c, m, c.V0);
                    return;
                    L_801C8EF4:
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 3160u;
                    c.RA = 2149355268u;
                    InitializeEntity_no4(c, m);
                    c.V0 = 31u;
                    a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                    goto L_801C9118;
                    L_801C8F10:
                    c.RA = 2149355288u;
                    GetDistanceToPlayerX_no4(c, m);
                    c.S0 = c.V0;
                    c.RA = 2149355296u;
                    GetDistanceToPlayerY_no4(c, m);
                    c.S0 = c.S0 << 16;
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.S0 = (uint)((int)c.S0 < 96 ? 1 : 0);
                    if (c.S0 == 0u) {
                        c.V0 = c.V0 << 16;
                        goto L_801C9118;
                    }
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 112 ? 1 : 0);
                    if (c.V0 == 0u) {
                        goto L_801C9118;
                    }
                    // Only when X < 96 and Y < 112 does GetSideToPlayer_no4 run, and the step
                    // moves on only if bit 1 (value 2) of its result is clear; for example, X 80,
                    // Y 100 and side 1 turn step 1 into 2.
                    c.RA = 2149355340u;
                    GetSideToPlayer_no4(c, m);
                    c.V0 = c.V0 & 2u;
                    if (c.V0 != 0u) {
                        goto L_801C9118;
                    }
                    c.V0 = a.ReadU16(c.S1 + 44u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S1 + 44u, (ushort)c.V0);
                    goto L_801C9118;
                    L_801C8F6C:
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 6412u;
                    c.A1 = c.S1;
                    c.RA = 2149355388u;
                    AnimateEntity_no4(c, m);
                    if (c.V0 != 0u) {
                        goto L_801C9118;
                    }
                    c.RA = 2149355404u;
                    GetSideToPlayer_no4(c, m);
                    c.V0 = c.V0 & 1u;
                    c.V0 = c.V0 ^ 1u;
                    a.WriteU16(c.S1 + 20u, (ushort)c.V0);
                    c.V1 = a.ReadU16(c.S1 + 20u);
                    // The word at +8 becomes 16384 when +20 is nonzero, and 4294950912 (which is
                    // -16384 as a signed word) when it is 0.
                    c.V0 = 57344u;
                    if (c.V1 == 0u) {
                        a.WriteU32(c.S1 + 12u, c.V0);
                    } else {
                        a.WriteU32(c.S1 + 12u, c.V0);
                        c.V0 = 16384u;
                        goto L_801C8F6C_SetVelX;
                    }
                    c.V0 = 4294950912u;
                    L_801C8F6C_SetVelX:
                    a.WriteU32(c.S1 + 8u, c.V0);
                    c.RA = 2149355452u;
                    // The low two bits r of Random_no4 give 3*r at +80 (r = 2 gives 6), so +80 is
                    // 0, 3, 6 or 9; +82 is cleared and the step advances to 3.
                    Random_no4(c, m);
                    c.V0 = c.V0 & 3u;
                    c.V1 = c.V0 << 1;
                    c.A0 = a.ReadU16(c.S1 + 44u);
                    c.V1 = c.V1 + c.V0;
                    a.WriteU16(c.S1 + 80u, (ushort)c.V1);
                    a.WriteU16(c.S1 + 82u, (ushort)0);
                    c.A0 = c.A0 + 1u;
                    a.WriteU16(c.S1 + 44u, (ushort)c.A0);
                    goto L_801C9118;
                    L_801C8FE0:
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 6384u;
                    c.A1 = c.S1;
                    c.RA = 2149355504u;
                    AnimateEntity_no4(c, m);
                    c.S0 = 0u;
                    c.RA = 2149355512u;
                    MoveEntity_no4(c, m);
                    // The pointer call at base minus 14404 gets A0 = signed halfword at +2, A1 =
                    // signed halfword at +6 plus 32, A2 = SP+16 and A3 = 0; bits 0 and 3 (mask 9)
                    // of the word then read from SP+16 zero +12 and end the step.
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    c.A1 = (uint)(short)a.ReadU16(c.S1 + 6u);
                    c.A0 = (uint)(short)a.ReadU16(c.S1 + 2u);
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14404u);
                    c.A1 = c.A1 + 32u;
                    c.RA = 2149355548u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = a.ReadU32(c.SP + 16u);
                    c.V0 = c.V0 & 9u;
                    if (c.V0 != 0u) {
                        a.WriteU32(c.S1 + 12u, 0u);
                        c.S0 = 1u;
                    }
                    c.RA = 2149355584u;
                    // Here GetDistanceToPlayerY_no4 is compared as a full signed word, without the
                    // 16-bit cut used in step 1; a value below 32 also ends the step.
                    GetDistanceToPlayerY_no4(c, m);
                    c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
                    if (c.V0 != 0u) {
                        c.S0 = 1u;
                    }
                    if (c.S0 == 0u) {
                        goto L_801C9118;
                    }
                    // On leaving, +8 is set to 65536 when +20 is nonzero or to 4294901760 (-65536)
                    // when it is 0, +124 to 2048, and the step is written as 4 directly.
                    c.V0 = a.ReadU16(c.S1 + 20u);
                    if (c.V0 != 0u) {
                        c.V0 = 65536u;
                    } else {
                        c.V0 = 65536u;
                        c.V0 = 4294901760u;
                    }
                    a.WriteU32(c.S1 + 8u, c.V0);
                    c.V0 = 2048u;
                    a.WriteU32(c.S1 + 124u, c.V0);
                    c.V0 = 4u;
                    a.WriteU16(c.S1 + 44u, (ushort)c.V0);
                    goto L_801C9118;
                    L_801C9084:
                    c.A0 = 2149056512u;
                    c.A0 = c.A0 + 6384u;
                    c.A1 = c.S1;
                    c.RA = 2149355668u;
                    AnimateEntity_no4(c, m);
                    c.RA = 2149355676u;
                    MoveEntity_no4(c, m);
                    // Adding 65536 and comparing unsigned against 131072 tests whether +12 lies
                    // outside -65536..65536. For example, 70000 gives 135536 and -70000 wraps to a
                    // huge value, and both flip the sign of +124; 65536 gives exactly 131072 and
                    // does not flip it.
                    c.V0 = a.ReadU32(c.S1 + 12u);
                    c.V1 = 65536u;
                    c.V0 = c.V0 + c.V1;
                    c.V1 = 131072u;
                    c.V1 = (uint)(c.V1 < c.V0 ? 1 : 0);
                    if (c.V1 != 0u) {
                        c.V0 = a.ReadU32(c.S1 + 124u);
                        c.V0 = 0u - c.V0;
                        a.WriteU32(c.S1 + 124u, c.V0);
                    }
                    // +124 is added to +12; A0 and A1 are loaded before the branch, so the pointer
                    // call below sees the Y halfword plus 4.
                    c.V0 = a.ReadU32(c.S1 + 12u);
                    c.V1 = a.ReadU32(c.S1 + 124u);
                    c.A1 = (uint)(short)a.ReadU16(c.S1 + 6u);
                    c.A0 = (uint)(short)a.ReadU16(c.S1 + 2u);
                    c.V0 = c.V0 + c.V1;
                    // Only a positive result runs the same pointer query as step 3, with a Y
                    // offset of 4 instead of 32; mask 9 in the returned word zeroes +12. No write
                    // to +44 happens in step 4 here.
                    if ((int)c.V0 <= 0) {
                        a.WriteU32(c.S1 + 12u, c.V0);
                    } else {
                        a.WriteU32(c.S1 + 12u, c.V0);
                        c.A1 = c.A1 + 4u;
                        c.A2 = c.SP + 16u;
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 14404u);
                        c.A3 = 0u;
                        c.RA = 2149355776u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = a.ReadU32(c.SP + 16u);
                        c.V0 = c.V0 & 9u;
                        if (c.V0 != 0u) {
                            a.WriteU32(c.S1 + 12u, 0u);
                        }
                    }
                }
            }
            L_801C9118:
            c.RA = a.ReadU32(c.SP + 64u);
            c.S1 = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 72u;
            return;
            L_801C91A8:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3304u;
            c.RA = 2149355960u;
            InitializeEntity_no4(c, m);
            c.V0 = c.S0 & 1u;
            a.WriteU16(c.S2 + 20u, (ushort)c.V0);
            goto L_UpdateHitbox;
            L_801C91C4:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 6516u;
            c.A1 = c.S2;
            c.RA = 2149355988u;
            AnimateEntity_no4(c, m);
            if (c.V0 != 0u) {
                goto L_UpdateHitbox;
            }
            c.RA = 2149356004u;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 3u;
            if (c.V0 != 0u) {
                goto L_UpdateHitbox;
            }
            c.A0 = 2u;
            c.RA = 2149356024u;
            SetStep_no4(c, m);
            c.V0 = 256u;
            a.WriteU32(c.S2 + 124u, c.V0);
            goto L_UpdateHitbox;
            L_801C9204:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 6528u;
            c.A1 = c.S2;
            c.RA = 2149356052u;
            AnimateEntity_no4(c, m);
            c.V0 = c.V0 & 128u;
            if (c.V0 == 0u) {
                c.V0 = 3u;
            } else {
                c.V0 = 3u;
                c.V1 = a.ReadU16(c.S2 + 80u);
                if (c.V1 == c.V0) {
                    c.V0 = 7u;
                } else {
                    c.V0 = 7u;
                    if (c.V1 != c.V0) {
                        goto L_801C9204_Decel;
                    }
                }
                c.V0 = a.ReadU16(c.S2 + 20u);
                if (c.V0 != 0u) {
                    c.V0 = 65536u;
                } else {
                    c.V0 = 65536u;
                    c.V0 = 4294836224u;
                }
                c.V0 = c.V0 | 32768u;
                a.WriteU32(c.S2 + 8u, c.V0);
            }
            L_801C9204_Decel:
            c.V1 = a.ReadU32(c.S2 + 8u);
            if (c.V1 != 0u) {
                c.V0 = a.ReadU16(c.S2 + 20u);
                if (c.V0 != 0u) {
                    c.V0 = c.V1 - 1024u;
                } else {
                    c.V0 = c.V1 - 1024u;
                    c.V0 = c.V1 + 1024u;
                }
                a.WriteU32(c.S2 + 8u, c.V0);
            }
            c.RA = 2149356164u;
            MoveEntity_no4(c, m);
            c.V0 = a.ReadU32(c.S2 + 124u);
            c.V0 = c.V0 - 1u;
            if (c.V0 != 0u) {
                a.WriteU32(c.S2 + 124u, c.V0);
                goto L_UpdateHitbox;
            }
            a.WriteU32(c.S2 + 124u, c.V0);
            a.WriteU32(c.S2 + 8u, 0u);
            c.A0 = 3u;
            c.RA = 2149356196u;
            SetStep_no4(c, m);
            goto L_UpdateHitbox;
            L_801C92AC:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 6548u;
            c.A1 = c.S2;
            c.RA = 2149356220u;
            AnimateEntity_no4(c, m);
            if (c.V0 != 0u) {
                goto L_UpdateHitbox;
            }
            c.V0 = a.ReadU32(c.S2 + 128u);
            c.V1 = c.V0 + 1u;
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) {
                a.WriteU32(c.S2 + 128u, c.V1);
            } else {
                a.WriteU32(c.S2 + 128u, c.V1);
                c.A0 = 1u;
                goto L_801C92AC_SetStep;
            }
            c.V0 = 256u;
            a.WriteU32(c.S2 + 124u, c.V0);
            c.A0 = 2u;
            L_801C92AC_SetStep:
            c.RA = 2149356280u;
            SetStep_no4(c, m);
            c.V0 = a.ReadU16(c.S2 + 20u);
            c.V0 = c.V0 ^ 1u;
            a.WriteU16(c.S2 + 20u, (ushort)c.V0);
            c.V1 = a.ReadU16(c.S2 + 20u);
            c.V0 = 1u;
            if (c.V1 == 0u) {
                a.WriteU16(c.S2 + 86u, (ushort)c.V0);
            } else {
                a.WriteU16(c.S2 + 86u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S2 + 2u);
                c.V0 = c.V0 + 8u;
                a.WriteU16(c.S2 + 2u, (ushort)c.V0);
                goto L_UpdateHitbox;
            }
            c.V0 = a.ReadU16(c.S2 + 2u);
            c.V0 = c.V0 - 8u;
            a.WriteU16(c.S2 + 2u, (ushort)c.V0);
            goto L_UpdateHitbox;
            L_801C9340:
            c.A0 = 1621u;
            c.RA = 2149356360u;
            PlaySfxPositional_no4(c, m);
            c.S1 = 2149056512u;
            c.S1 = c.S1 + 6560u;
            c.S3 = 0u;
            c.S4 = 2148007936u;
            c.S4 = c.S4 - 10152u;
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = c.S4;
                c.A1 = c.S4 + 6016u;
                c.RA = 2149356392u;
                Dispatcher.Call(c, m, 2149376632u);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 90u;
                    goto L_801C9340_Destroy;
                }
                c.A0 = 90u;
                c.A1 = c.S0;
                c.RA = 2149356412u;
                CreateEntityFromCurrentEntity_no4(c, m);
                c.V0 = a.ReadU16(c.S2 + 20u);
                if (c.V0 != 0u) {
                    c.V0 = a.ReadU16(c.S0 + 2u);
                    c.V1 = a.ReadU16(c.S1);
                    c.S1 = c.S1 + 2u;
                    c.V0 = c.V0 + c.V1;
                } else {
                    c.V0 = a.ReadU16(c.S0 + 2u);
                    c.V1 = a.ReadU16(c.S1);
                    c.S1 = c.S1 + 2u;
                    c.V0 = c.V0 - c.V1;
                }
                a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S1);
                c.S1 = c.S1 + 2u;
                c.V1 = a.ReadU16(c.S0 + 6u);
                c.S3 = c.S3 + 1u;
                c.V1 = c.V1 + c.V0;
                c.V0 = (uint)((int)c.S3 < 5 ? 1 : 0);
                if (c.V0 == 0u) {
                    break;
                }
                a.WriteU16(c.S0 + 6u, (ushort)c.V1);
            }
            a.WriteU16(c.S0 + 6u, (ushort)c.V1);
            L_801C9340_Destroy:
            c.A0 = c.S2;
            c.RA = 2149356508u;
            DestroyEntity_no4(c, m);
            goto L_Epilogue;
            L_UpdateHitbox:
            c.S0 = a.ReadU16(c.S2 + 86u);
            c.V0 = 9u;
            c.V1 = c.S0 & 65535u;
            if (c.V1 != c.V0) {
                c.V0 = 6u;
            } else {
                c.V0 = 6u;
                a.WriteU8(c.S2 + 70u, (byte)c.V0);
                c.V0 = 4294967286u;
                goto L_UpdateHitbox_SetOffset;
            }
            c.V0 = 20u;
            a.WriteU8(c.S2 + 70u, (byte)c.V0);
            c.V0 = c.S0 - 10u;
            c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
            if (c.V0 == 0u) {
                a.WriteU16(c.S2 + 16u, (ushort)0);
                goto L_UpdateHitbox_SetSize;
            }
            a.WriteU16(c.S2 + 16u, (ushort)0);
            c.V0 = 16u;
            a.WriteU8(c.S2 + 70u, (byte)c.V0);
            c.V0 = 4u;
            L_UpdateHitbox_SetOffset:
            a.WriteU16(c.S2 + 16u, (ushort)c.V0);
            L_UpdateHitbox_SetSize:
            c.V0 = 2u;
            a.WriteU16(c.S2 + 18u, (ushort)c.V0);
            c.V0 = 8u;
            a.WriteU8(c.S2 + 71u, (byte)c.V0);
            L_Epilogue:
            c.RA = a.ReadU32(c.SP + 36u);
            c.S4 = a.ReadU32(c.SP + 32u);
            c.S3 = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
        }

		/// <summary>
		/// Repeats the tail of EntityBat_no4 step 2 for facing 0: it stores -16384 at +8, writes
		/// 3*r into +80, clears +82, advances the step and then restores the 72-byte frame. It
		/// reads the entity from S1 and pops SP, so S1 and the EntityBat_no4 frame must already be
		/// in place.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C8FB0(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V0 = 4294950912u;
            a.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149355452u;
            Random_no4(c, m);
            c.V0 = c.V0 & 3u;
            c.V1 = c.V0 << 1;
            c.A0 = a.ReadU16(c.S1 + 44u);
            c.V1 = c.V1 + c.V0;
            a.WriteU16(c.S1 + 80u, (ushort)c.V1);
            a.WriteU16(c.S1 + 82u, (ushort)0);
            c.A0 = c.A0 + 1u;
            a.WriteU16(c.S1 + 44u, (ushort)c.A0);
            c.RA = a.ReadU32(c.SP + 64u);
            c.S1 = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 72u;
        }

		/// <summary>
		/// Restores S0, S1 and RA from the 72-byte EntityBat_no4 frame and pops it, so it only
		/// works where that frame is on the stack.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C9118(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.RA = a.ReadU32(c.SP + 64u);
            c.S1 = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 72u;
        }

		/// <summary>
		/// Takes the entity address from A0 into S2 and builds a 40-byte frame saving S0 to S4 and
		/// RA; every path except an unmatched jump-table target ends at L_Epilogue, which restores
		/// them.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityKillerFish(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 40u;
            a.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 36u, c.RA);
            a.WriteU32(c.SP + 32u, c.S4);
            a.WriteU32(c.SP + 28u, c.S3);
            a.WriteU32(c.SP + 20u, c.S1);
            a.WriteU32(c.SP + 16u, c.S0);
            // When bit 0x100 of +52 is set, SetStep_no4 forces step 4 unless the step is already
            // 4, so a flagged entity runs the spawn-and-destroy step in this same call.
            c.V0 = a.ReadU32(c.S2 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 == 0u) {
                c.V0 = 4u;
            } else {
                c.V0 = 4u;
                c.V1 = a.ReadU16(c.S2 + 44u);
                if (c.V1 == c.V0) {
                    goto L_EntityKillerFish_L0;
                }
                c.A0 = 4u;
                c.RA = 2149355900u;
                SetStep_no4(c, m);
            }
            // The step is read again after SetStep_no4 so that the dispatch uses whatever that
            // call left at +44.
            c.V1 = a.ReadU16(c.S2 + 44u);
            L_EntityKillerFish_L0:
            c.S0 = a.ReadU16(c.S2 + 48u);
            // Steps 5 and above skip every handler and only refresh the fields in L_UpdateHitbox.
            c.V0 = (uint)(c.V1 < 5u ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                // This table sits at base plus 2652, which is 20 bytes (five entries) past the one
                // EntityBat_no4 reads, and is indexed by step times 4.
                c.At = 2149318656u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 2652u);
                switch (c.V0) {
                case 0x801C91A8u: goto L_801C91A8;
                case 0x801C91C4u: goto L_801C91C4;
                case 0x801C9204u: goto L_801C9204;
                case 0x801C92ACu: goto L_801C92AC;
                case 0x801C9340u: goto L_801C9340;
                }
                // An unmatched address is run through Dispatcher.Call and the method returns
                // without the L_Epilogue restore.
                Dispatcher.Call(c, m, c.V0);
                return;
                L_801C91A8:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3304u;
                c.RA = 2149355960u;
                InitializeEntity_no4(c, m);
                c.V0 = c.S0 & 1u;
                a.WriteU16(c.S2 + 20u, (ushort)c.V0);
                goto L_UpdateHitbox;
                L_801C91C4:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 6516u;
                c.A1 = c.S2;
                c.RA = 2149355988u;
                AnimateEntity_no4(c, m);
                if (c.V0 != 0u) {
                    goto L_UpdateHitbox;
                }
                c.RA = 2149356004u;
                SoTN_main.rand(c, m);
                c.V0 = c.V0 & 3u;
                if (c.V0 != 0u) {
                    goto L_UpdateHitbox;
                }
                c.A0 = 2u;
                c.RA = 2149356024u;
                SetStep_no4(c, m);
                c.V0 = 256u;
                a.WriteU32(c.S2 + 124u, c.V0);
                goto L_UpdateHitbox;
                L_801C9204:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 6528u;
                c.A1 = c.S2;
                c.RA = 2149356052u;
                AnimateEntity_no4(c, m);
                c.V0 = c.V0 & 128u;
                if (c.V0 == 0u) {
                    c.V0 = 3u;
                } else {
                    c.V0 = 3u;
                    c.V1 = a.ReadU16(c.S2 + 80u);
                    if (c.V1 == c.V0) {
                        c.V0 = 7u;
                    } else {
                        c.V0 = 7u;
                        if (c.V1 != c.V0) {
                            goto L_801C9204_Decel;
                        }
                    }
                    c.V0 = a.ReadU16(c.S2 + 20u);
                    if (c.V0 != 0u) {
                        c.V0 = 65536u;
                    } else {
                        c.V0 = 65536u;
                        c.V0 = 4294836224u;
                    }
                    c.V0 = c.V0 | 32768u;
                    a.WriteU32(c.S2 + 8u, c.V0);
                }
                L_801C9204_Decel:
                c.V1 = a.ReadU32(c.S2 + 8u);
                if (c.V1 != 0u) {
                    c.V0 = a.ReadU16(c.S2 + 20u);
                    if (c.V0 != 0u) {
                        c.V0 = c.V1 - 1024u;
                    } else {
                        c.V0 = c.V1 - 1024u;
                        c.V0 = c.V1 + 1024u;
                    }
                    a.WriteU32(c.S2 + 8u, c.V0);
                }
                c.RA = 2149356164u;
                MoveEntity_no4(c, m);
                // The +124 timer drops by one per pass; starting from 256 it hits 0 on the 256th
                // pass, which zeroes +124 and +8 and calls SetStep_no4 with 3.
                c.V0 = a.ReadU32(c.S2 + 124u);
                c.V0 = c.V0 - 1u;
                if (c.V0 != 0u) {
                    a.WriteU32(c.S2 + 124u, c.V0);
                    goto L_UpdateHitbox;
                }
                a.WriteU32(c.S2 + 124u, c.V0);
                a.WriteU32(c.S2 + 8u, 0u);
                c.A0 = 3u;
                c.RA = 2149356196u;
                SetStep_no4(c, m);
                goto L_UpdateHitbox;
                L_801C92AC:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 6548u;
                c.A1 = c.S2;
                c.RA = 2149356220u;
                AnimateEntity_no4(c, m);
                if (c.V0 != 0u) {
                    goto L_UpdateHitbox;
                }
                c.V0 = a.ReadU32(c.S2 + 128u);
                c.V1 = c.V0 + 1u;
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    a.WriteU32(c.S2 + 128u, c.V1);
                } else {
                    a.WriteU32(c.S2 + 128u, c.V1);
                    c.A0 = 1u;
                    goto L_801C92AC_SetStep;
                }
                c.V0 = 256u;
                a.WriteU32(c.S2 + 124u, c.V0);
                c.A0 = 2u;
                L_801C92AC_SetStep:
                c.RA = 2149356280u;
                SetStep_no4(c, m);
                // After SetStep_no4 the facing at +20 is flipped and +86 is set to 1; the halfword
                // at +2 then gains 8 when the new facing is nonzero, or loses 8 when it is 0.
                c.V0 = a.ReadU16(c.S2 + 20u);
                c.V0 = c.V0 ^ 1u;
                a.WriteU16(c.S2 + 20u, (ushort)c.V0);
                c.V1 = a.ReadU16(c.S2 + 20u);
                c.V0 = 1u;
                if (c.V1 == 0u) {
                    a.WriteU16(c.S2 + 86u, (ushort)c.V0);
                } else {
                    a.WriteU16(c.S2 + 86u, (ushort)c.V0);
                    c.V0 = a.ReadU16(c.S2 + 2u);
                    c.V0 = c.V0 + 8u;
                    a.WriteU16(c.S2 + 2u, (ushort)c.V0);
                    goto L_UpdateHitbox;
                }
                c.V0 = a.ReadU16(c.S2 + 2u);
                c.V0 = c.V0 - 8u;
                a.WriteU16(c.S2 + 2u, (ushort)c.V0);
                goto L_UpdateHitbox;
                L_801C9340:
                c.A0 = 1621u;
                c.RA = 2149356360u;
                PlaySfxPositional_no4(c, m);
                c.S1 = 2149056512u;
                c.S1 = c.S1 + 6560u;
                c.S3 = 0u;
                c.S4 = 2148007936u;
                c.S4 = c.S4 - 10152u;
                while (true) {
                    Interrupts.Poll(c, m);
                    // Each pass asks the routine at 2149376632 for an address; a 0 stops spawning
                    // early and goes straight to destroying this entity, so fewer than five may
                    // appear.
                    c.A0 = c.S4;
                    c.A1 = c.S4 + 6016u;
                    c.RA = 2149356392u;
                    Dispatcher.Call(c, m, 2149376632u);
                    c.S0 = c.V0;
                    if (c.S0 == 0u) {
                        c.A0 = 90u;
                        goto L_801C9340_Destroy;
                    }
                    // CreateEntityFromCurrentEntity_no4 gets 90 and the new address; then the
                    // pair's first halfword is added to the new entity's +2 when this entity's +20
                    // is nonzero, or subtracted when it is 0, which mirrors the offset.
                    c.A0 = 90u;
                    c.A1 = c.S0;
                    c.RA = 2149356412u;
                    CreateEntityFromCurrentEntity_no4(c, m);
                    c.V0 = a.ReadU16(c.S2 + 20u);
                    if (c.V0 != 0u) {
                        c.V0 = a.ReadU16(c.S0 + 2u);
                        c.V1 = a.ReadU16(c.S1);
                        c.S1 = c.S1 + 2u;
                        c.V0 = c.V0 + c.V1;
                    } else {
                        c.V0 = a.ReadU16(c.S0 + 2u);
                        c.V1 = a.ReadU16(c.S1);
                        c.S1 = c.S1 + 2u;
                        c.V0 = c.V0 - c.V1;
                    }
                    a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                    // The second halfword is added to +6, and S3 counts spawns; the loop breaks
                    // after the fifth spawn, whose +6 is written after the break, so 20 bytes of
                    // table are read in all.
                    c.V0 = a.ReadU16(c.S1);
                    c.S1 = c.S1 + 2u;
                    c.V1 = a.ReadU16(c.S0 + 6u);
                    c.S3 = c.S3 + 1u;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = (uint)((int)c.S3 < 5 ? 1 : 0);
                    if (c.V0 == 0u) {
                        break;
                    }
                    a.WriteU16(c.S0 + 6u, (ushort)c.V1);
                }
                a.WriteU16(c.S0 + 6u, (ushort)c.V1);
                L_801C9340_Destroy:
                c.A0 = c.S2;
                c.RA = 2149356508u;
                DestroyEntity_no4(c, m);
                goto L_Epilogue;
            }
            L_UpdateHitbox:
            c.S0 = a.ReadU16(c.S2 + 86u);
            c.V0 = 9u;
            c.V1 = c.S0 & 65535u;
            if (c.V1 != c.V0) {
                c.V0 = 6u;
            } else {
                c.V0 = 6u;
                a.WriteU8(c.S2 + 70u, (byte)c.V0);
                c.V0 = 4294967286u;
                goto L_UpdateHitbox_SetOffset;
            }
            c.V0 = 20u;
            a.WriteU8(c.S2 + 70u, (byte)c.V0);
            // Subtracting 10 and comparing unsigned against 3 accepts only 10 to 12: 11 gives 1,
            // while 5 wraps to a huge value and fails.
            c.V0 = c.S0 - 10u;
            c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
            if (c.V0 == 0u) {
                a.WriteU16(c.S2 + 16u, (ushort)0);
                goto L_UpdateHitbox_SetSize;
            }
            a.WriteU16(c.S2 + 16u, (ushort)0);
            c.V0 = 16u;
            a.WriteU8(c.S2 + 70u, (byte)c.V0);
            c.V0 = 4u;
            L_UpdateHitbox_SetOffset:
            a.WriteU16(c.S2 + 16u, (ushort)c.V0);
            L_UpdateHitbox_SetSize:
            c.V0 = 2u;
            a.WriteU16(c.S2 + 18u, (ushort)c.V0);
            c.V0 = 8u;
            a.WriteU8(c.S2 + 71u, (byte)c.V0);
            L_Epilogue:
            c.RA = a.ReadU32(c.SP + 36u);
            c.S4 = a.ReadU32(c.SP + 32u);
            c.S3 = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
        }
	}
}
