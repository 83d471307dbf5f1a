/*
 * Runs two entity step machines that share global words: EntityBossDoorTrigger (entity pointer in
 * A0, held in S2) and EntityBossDoors_nz1 (entity in S1). Each advances the halfword step at
 * entity +44 and picks its handler from a word table in memory; any target that is not listed goes
 * to Dispatcher.Call. The trigger spawns type 78 entities 188 and 376 bytes past itself, with side
 * field +48 set to 0 and 1, sets the word at 2149056512+4404 to 1, and clears it later. The door
 * handlers wait for that word to become nonzero, slide, write four tile halfwords, then wait for
 * it to return to zero before clearing them.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using PSMemory = ZalriVel.Runtime.Memory.PSMemory;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;

namespace Recompiled {
    public static partial class SoTN_nz1 {
        /// <summary>
        /// Runs one call of the trigger's step machine: it looks up the handler for the step at +44
        /// and runs it, falling into later handlers wherever no goto Return intervenes. Several
        /// handlers park a deferred argument in the word at 2148073472+30992 and set the pending
        /// word at +31016 to 1. On a later call they wait for the pointer at 2147745792-14344 to
        /// return zero, then clear +31016 and pass that argument to the pointer at
        /// 2147745792-14372.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBossDoorTrigger(CpuContext c, IMemory m) {
            // The cast throws InvalidCastException if the IMemory passed in is not a PSMemory; the
            // halfword and word accessors below come from it.
            PSMemory a = (PSMemory)m;
            // Prologue builds a 32-byte frame with S0 at +16, S1 at +20, S2 at +24 and RA at +28;
            // S2 keeps the entity pointer across every call below.
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 28u, c.RA);
            a.WriteU32(c.SP + 20u, c.S1);
            a.WriteU32(c.SP + 16u, c.S0);
            c.V1 = a.ReadU16(c.S2 + 44u);
            // Bounds check for an 8-entry table. The word at 2149187584+22856+step*4 is read only
            // when the step is below 8; a step of 8 or more goes straight to the register restore
            // and does no work.
            c.V0 = (c.V1 < 8u ? 1u : 0u);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2149187584u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 22856u);
                // Each table entry is a code address. Listed addresses jump to the local handler
                // labels; any other address is run through Dispatcher.Call, and this method
                // returns right after it.
                switch (c.V0) {
                    case 2149229776u: goto L_801AA4D0;
                    case 2149229904u: goto L_801AA550;
                    case 2149229968u: goto L_801AA590;
                    case 2149230104u: goto L_801AA618;
                    case 2149230188u: goto L_801AA66C;
                    case 2149230264u: goto L_801AA6B8;
                    case 2149230380u: goto L_801AA72C;
                    case 2149230508u: goto L_801AA7AC;
                    case 2149230676u: goto L_801AA854;
                    case 2149230712u: goto L_801AA878;
                    case 2149230740u: goto L_801AA894;
                    case 2149230980u: goto L_801AA984;
                    case 2149231084u: goto L_801AA9EC;
                    case 2149231180u: goto L_801AAA4C;
                    default: Dispatcher.Call(c, m, c.V0); return;
                }
            // Initializes from the data at 2149056512+2904, then calls the pointer at
            // 2147745792-14272 with A0=10 and A1=0. A nonzero result destroys this entity and ends
            // the call.
            L_801AA4D0:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2904u;
                c.RA = 2149229792u;
                InitializeEntity_nz1(c, m);
                c.A0 = 10u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14272u); // -14272($v0)
                c.A1 = 0u;
                c.RA = 2149229816u;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0u) {
                    c.A0 = c.S2;
                    c.RA = 2149229832u;
                    DestroyEntity_nz1(c, m);
                    goto Return;
                }
                // Otherwise spawns type 79 into the fixed slot at 2147942400+28312 and places it.
                // Its +2 becomes 128 minus the global halfword at +12430, and its +6 becomes 176
                // minus the one at +12434; with 40 at +12430, for example, +2 is 88.
                c.A1 = 2147942400u;
                c.A1 = c.A1 + 28312u;
                c.A0 = 79u;
                c.RA = 2149229856u;
                CreateEntityFromCurrentEntity_nz1(c, m);
                c.V1 = 2147942400u;
                c.V1 = a.ReadU16(c.V1 + 12430u); // 12430($v1)
                c.V0 = 128u; // $v0 = 128
                c.V0 = c.V0 - c.V1;
                c.V1 = 2147942400u;
                c.V1 = a.ReadU16(c.V1 + 12434u); // 12434($v1)
                c.At = 2147942400u;
                a.WriteU16(c.At + 28314u, (ushort)c.V0);
                c.V0 = 176u; // $v0 = 176
                c.V0 = c.V0 - c.V1;
                c.At = 2147942400u;
                a.WriteU16(c.At + 28318u, (ushort)c.V0);
            // Reached also by falling through from the initializer with the step unchanged, so the
            // first call runs both handlers. While the word at 2147942400+12028 is nonzero it
            // returns and retries on the next call. Otherwise it sets bit 1 of the flags word at
            // 2149056512+4408, calls the -14272 pointer with A0=10 and A1=2, and advances the
            // step.
            L_801AA550:
                c.V0 = 2147942400u;
                c.V0 = a.ReadU32(c.V0 + 12028u); // 12028($v0)
                if (c.V0 != 0u) {
                    c.A0 = 10u;
                    goto Return;
                }
                c.A0 = 10u;
                c.V0 = 2149056512u;
                c.V0 = a.ReadU32(c.V0 + 4408u);
                c.V1 = 2147745792u;
                c.V1 = a.ReadU32(c.V1 - 14272u); // -14272($v1)
                c.V0 = c.V0 | 1u;
                c.At = 2149056512u;
                a.WriteU32(c.At + 4408u, c.V0);
                c.A1 = 2u; // $a1 = 2
                c.RA = 2149229960u;
                Dispatcher.Call(c, m, c.V1);
                goto IncrementStep;
            L_801AA590:
                c.A0 = 78u; // $a0 = 78
                c.A1 = c.S2 + 188u;
                c.RA = 2149229980u;
                CreateEntityFromCurrentEntity_nz1(c, m);
                c.A0 = 78u; // $a0 = 78
                c.S1 = 2147942400u;
                c.S1 = c.S1 + 12430u;
                c.V0 = 4294967288u;
                c.V1 = a.ReadU16(c.S1); // 0($s1)
                c.A1 = c.S2 + 376u;
                c.V0 = c.V0 - c.V1;
                a.WriteU16(c.S2 + 190u, (ushort)c.V0);
                c.V0 = 2147942400u;
                c.V0 = a.ReadU16(c.V0 + 12434u); // 12434($v0)
                c.S0 = 128u; // $s0 = 128
                a.WriteU16(c.S2 + 236u, (ushort)0);
                c.V0 = c.S0 - c.V0;
                a.WriteU16(c.S2 + 194u, (ushort)c.V0);
                c.RA = 2149230040u;
                CreateEntityFromCurrentEntity_nz1(c, m);
                // Raises the word that the door handlers wait on; it stays 1 until the handler at
                // L_801AA72C writes 0 to it.
                c.V0 = 1u; // $v0 = 1
                c.At = 2149056512u;
                a.WriteU32(c.At + 4404u, c.V0);
                c.V0 = 264u; // $v0 = 264
                c.A0 = a.ReadU16(c.S2 + 44u);
                c.V1 = a.ReadU16(c.S1); // 0($s1)
                c.A0 = c.A0 + 1u;
                c.V0 = c.V0 - c.V1;
                a.WriteU16(c.S2 + 378u, (ushort)c.V0);
                c.V1 = 2147942400u;
                c.V1 = a.ReadU16(c.V1 + 12434u); // 12434($v1)
                c.V0 = 1u; // $v0 = 1
                a.WriteU16(c.S2 + 424u, (ushort)c.V0);
                // The advanced step is stored here, yet control still falls into the next handler
                // within this same call.
                a.WriteU16(c.S2 + 44u, (ushort)c.A0);
                c.S0 = c.S0 - c.V1;
                a.WriteU16(c.S2 + 382u, (ushort)c.S0);
            // Arms a deferred call. If the pointer at -14344 returns nonzero, it calls -14372 with
            // A0=144 right away. Either way it sets the pending word at 2148073472+31016 to 1,
            // stores 797 in +30992 as the argument, and advances the step.
            L_801AA618:
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14344u); // -14344($v0)
                c.RA = 2149230124u;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 == 0u) {
                    c.V0 = 1u; // $v0 = 1
                } else {
                    c.V0 = 1u; // $v0 = 1
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14372u); // -14372($v0)
                    c.A0 = 144u; // $a0 = 144
                    c.RA = 2149230152u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = 1u; // $v0 = 1
                }
                c.At = 2148073472u;
                a.WriteU32(c.At + 31016u, c.V0);
                c.V0 = a.ReadU16(c.S2 + 44u);
                c.V1 = 797u; // $v1 = 797
                c.At = 2148073472u;
                a.WriteU32(c.At + 30992u, c.V1);
                c.V0 = c.V0 + 1u;
                goto StoreStep;
            // Polls the -14344 pointer. When it returns zero, the stored argument (797 if the
            // previous handler set it) goes to -14372, the pending word is cleared, and the step
            // advances. In both cases control falls into the next handler in the same call.
            L_801AA66C:
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14344u); // -14344($v0)
                c.RA = 2149230208u;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 == 0u) {
                    c.A0 = 2148073472u;
                    c.A0 = a.ReadU32(c.A0 + 30992u);
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14372u); // -14372($v0)
                    c.At = 2148073472u;
                    a.WriteU32(c.At + 31016u, 0u);
                    c.RA = 2149230248u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = a.ReadU16(c.S2 + 44u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S2 + 44u, (ushort)c.V0);
                }
            // Waits for bit 2 of the flags word at 2149056512+4408. Once it is set, calls -14272
            // with A0=10 and A1=1, calls -14372 with 144 if -14344 returns nonzero, stores 785 as
            // the next deferred argument, and advances.
            L_801AA6B8:
                c.V0 = 2149056512u;
                c.V0 = a.ReadU32(c.V0 + 4408u);
                c.V0 = c.V0 & 2u;
                if (c.V0 == 0u) {
                    c.A0 = 10u;
                    goto Return;
                }
                c.A0 = 10u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14272u); // -14272($v0)
                c.A1 = 1u; // $a1 = 1
                c.RA = 2149230308u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14344u); // -14344($v0)
                c.RA = 2149230328u;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0u) {
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14372u); // -14372($v0)
                    c.A0 = 144u; // $a0 = 144
                    c.RA = 2149230356u;
                    Dispatcher.Call(c, m, c.V0);
                }
                c.V0 = a.ReadU16(c.S2 + 44u);
                c.V1 = 785u; // $v1 = 785
                c.At = 2148073472u;
                a.WriteU32(c.At + 30992u, c.V1);
                c.V0 = c.V0 + 1u;
                goto StoreStep;
            // Waits for bit 4 of the same flags word, then asks the routine at 2149254028 for a
            // slot in the range from 2148007936-22184 to 6016 bytes past it. A zero result makes
            // the call return and retry on the next call.
            L_801AA72C:
                c.V0 = 2149056512u;
                c.V0 = a.ReadU32(c.V0 + 4408u);
                c.V0 = c.V0 & 4u;
                if (c.V0 == 0u) {
                    goto Return;
                }
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 22184u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149230420u;
                Dispatcher.Call(c, m, 2149254028u);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 85u; // $a0 = 85
                    goto Return;
                }
                c.A0 = 85u; // $a0 = 85
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 2149230444u;
                // Spawns type 85 from this entity into the returned slot and sets the slot's +2
                // and +6 to 128 and its +48 to 7. It then marks a deferred call pending with
                // argument 785 and clears the word at 2149056512+4404, which releases the door
                // handlers waiting to clear their tiles.
                CreateEntityFromEntity_nz1(c, m);
                c.V0 = 128u; // $v0 = 128
                a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.V0 = 7u; // $v0 = 7
                a.WriteU16(c.S0 + 48u, (ushort)c.V0);
                c.V0 = 1u; // $v0 = 1
                c.At = 2148073472u;
                a.WriteU32(c.At + 31016u, c.V0);
                c.V0 = a.ReadU16(c.S2 + 44u);
                c.V1 = 785u; // $v1 = 785
                c.At = 2149056512u;
                a.WriteU32(c.At + 4404u, 0u);
                c.At = 2148073472u;
                a.WriteU32(c.At + 30992u, c.V1);
                c.V0 = c.V0 + 1u;
                goto StoreStep;
            // Waits until -14344 returns zero, then issues the deferred -14372 call with the
            // stored argument, clears the pending word, and falls into the shared increment.
            L_801AA7AC:
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14344u); // -14344($v0)
                c.RA = 2149230528u;
                Dispatcher.Call(c, m, c.V0);
                if (c.V0 != 0u) {
                    goto Return;
                }
                c.A0 = 2148073472u;
                c.A0 = a.ReadU32(c.A0 + 30992u);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14372u); // -14372($v0)
                c.At = 2148073472u;
                a.WriteU32(c.At + 31016u, 0u);
                c.RA = 2149230568u;
                Dispatcher.Call(c, m, c.V0);
            // IncrementStep reloads the step and adds 1; StoreStep writes a value already computed
            // in V0. Both truncate to 16 bits, so a step of 65535 would become 0.
            IncrementStep:
                c.V0 = a.ReadU16(c.S2 + 44u);
                c.V0 = c.V0 + 1u;
            StoreStep:
                a.WriteU16(c.S2 + 44u, (ushort)c.V0);
            }
        // Undoes the prologue: RA from +28, then S2, S1 and S0, and releases the 32 bytes.
        Return:
            c.RA = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        // The handlers from here to DoorReturn repeat those of EntityBossDoors_nz1 and act on the
        // entity pointer in S1; the trigger's switch reaches them through the matching table
        // addresses.
        L_801AA854:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2964u;
            c.RA = 2149230692u;
            InitializeEntity_nz1(c, m);
            c.V0 = 7u; // $v0 = 7
            a.WriteU16(c.S1 + 86u, (ushort)c.V0);
            c.V0 = 120u; // $v0 = 120
            a.WriteU16(c.S1 + 36u, (ushort)c.V0);
            goto DoorReturn;
        L_801AA878:
            c.V0 = 2149056512u;
            c.V0 = a.ReadU32(c.V0 + 4404u);
            if (c.V0 != 0u) {
                goto DoorIncrementStep;
            }
            goto DoorReturn;
        L_801AA894:
            c.A0 = c.S1;
            c.A1 = 8u; // $a1 = 8
            c.A2 = 32u; // $a2 = 32
            c.A3 = 5u; // $a3 = 5
            c.RA = 2149230760u;
            Dispatcher.Call(c, m, 2149256144u);
            c.V0 = a.ReadU16(c.S1 + 48u);
            if (c.V0 != 0u) {
                c.V0 = 4294934528u;
            } else {
                c.V0 = 4294934528u;
                c.V0 = 32768u; // 0x8000
            }
            a.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149230788u;
            MoveEntity_nz1(c, m);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149230804u;
            Dispatcher.Call(c, m, 2149254028u);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 6u; // $a0 = 6
            } else {
                c.A0 = 6u; // $a0 = 6
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149230828u;
                CreateEntityFromEntity_nz1(c, m);
                c.V0 = a.ReadU16(c.S0 + 6u);
                c.V1 = 16u; // $v1 = 16
                a.WriteU16(c.S0 + 48u, (ushort)c.V1);
                c.V0 = c.V0 + 32u;
                a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.RA = 2149230852u;
                Dispatcher.Call(c, m, 2149238496u);
                c.V1 = a.ReadU16(c.S0 + 2u);
                c.V0 = c.V0 & 7u;
                c.V1 = c.V1 - c.V0;
                a.WriteU16(c.S0 + 2u, (ushort)c.V1);
            }
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 13928u); // -13928($v0)
            c.V0 = c.V0 & 15u;
            if (c.V0 == 0u) {
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14372u); // -14372($v0)
                c.A0 = 1544u; // $a0 = 1544
                c.RA = 2149230912u;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 2u);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 12430u);
            c.A0 = a.ReadU16(c.S1 + 48u);
            if (c.A0 == 0u) {
                c.V0 = c.V0 + c.V1;
            } else {
                c.V0 = c.V0 + c.V1;
                c.V0 = ((int)c.V0 < 238 ? 1u : 0u);
                if (c.V0 != 0u) {
                    goto DoorIncrementStep;
                }
                goto DoorReturn;
            }
            c.V0 = ((int)c.V0 < 19 ? 1u : 0u);
            if (c.V0 != 0u) {
                goto DoorReturn;
            }
            goto DoorIncrementStep;
        L_801AA984:
            c.V0 = a.ReadU16(c.S1 + 48u);
            c.A3 = 2149056512u;
            c.A3 = c.A3 + 4412u;
            if (c.V0 != 0u) {
                c.A1 = 110u; // $a1 = 110
                c.A3 = c.A3 + 8u;
            } else {
                c.A1 = 97u; // $a1 = 97
            }
            c.A2 = 0u; // $a2 = 0
        // Tile copy as in the door method: with side 0, entries 97, 113, 129 and 145 of the buffer
        // addressed by the word at 2147942400+12420 receive four halfwords from the table.
        CopyTiles:
            Interrupts.Poll(c, m);
            c.A2 = c.A2 + 1u;
            c.A0 = a.ReadU16(c.A3);
            c.A3 = c.A3 + 2u;
            c.V0 = c.A1 << 1;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 + 12420u);
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.V0, (ushort)c.A0);
            c.V0 = ((int)c.A2 < 4 ? 1u : 0u);
            if (c.V0 == 0u) {
                goto CopyTilesDone;
            }
            c.A1 = c.A1 + 16u;
            goto CopyTiles;
        CopyTilesDone:
            c.A1 = c.A1 + 16u;
            c.V0 = a.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 44u, (ushort)c.V0);
        L_801AA9EC:
            c.V0 = 2149056512u;
            c.V0 = a.ReadU32(c.V0 + 4404u);
            if (c.V0 != 0u) {
                goto DoorReturn;
            }
            c.V0 = a.ReadU16(c.S1 + 48u);
            if (c.V0 == 0u) {
                c.A1 = 97u; // $a1 = 97
            } else {
                c.A1 = 97u; // $a1 = 97
                c.A1 = 110u;
            }
            c.A2 = 3u; // $a2 = 3
        // Counts A2 from 3 down; the fourth zero is written after the loop exits at A2 = -1.
        ClearTiles:
            Interrupts.Poll(c, m);
            c.A2 = c.A2 - 1u;
            c.V0 = c.A1 << 1;
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 + 12420u);
            c.A1 = c.A1 + 16u;
            c.V0 = c.V0 + c.V1;
            if ((int)c.A2 < 0) {
                goto ClearTilesDone;
            }
            a.WriteU16(c.V0, (ushort)0);
            goto ClearTiles;
        ClearTilesDone:
            a.WriteU16(c.V0, (ushort)0);
        DoorIncrementStep:
            c.V0 = a.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            a.WriteU16(c.S1 + 44u, (ushort)c.V0);
            goto DoorReturn;
        L_801AAA4C:
            c.V0 = a.ReadU16(c.S1 + 48u);
            if (c.V0 != 0u) {
                c.V0 = 49152u; // $v0 = 49152
            } else {
                c.V0 = 49152u; // $v0 = 49152
                c.V0 = 4294901760u;
                c.V0 = c.V0 | 16384u;
            }
            a.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149231212u;
            MoveEntity_nz1(c, m);
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149231228u;
            Dispatcher.Call(c, m, 2149254028u);
            c.S0 = c.V0;
            if (c.S0 == 0u) {
                c.A0 = 6u; // $a0 = 6
            } else {
                c.A0 = 6u; // $a0 = 6
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149231252u;
                CreateEntityFromEntity_nz1(c, m);
                c.V0 = a.ReadU16(c.S0 + 6u);
                c.V1 = 16u; // $v1 = 16
                a.WriteU16(c.S0 + 48u, (ushort)c.V1);
                c.V0 = c.V0 + 32u;
                a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.RA = 2149231276u;
                Dispatcher.Call(c, m, 2149238496u);
                c.V1 = a.ReadU16(c.S0 + 2u);
                c.V0 = c.V0 & 7u;
                c.V1 = c.V1 - c.V0;
                a.WriteU16(c.S0 + 2u, (ushort)c.V1);
            }
            c.V0 = (uint)(short)a.ReadU16(c.S1 + 2u);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 12430u);
            c.A0 = a.ReadU16(c.S1 + 48u);
            if (c.A0 == 0u) {
                c.V0 = c.V0 + c.V1;
            } else {
                c.V0 = c.V0 + c.V1;
                c.V0 = ((int)c.V0 < 265 ? 1u : 0u);
                goto DoorCheckDestroy;
            }
            c.V0 = ((int)c.V0 < 8 ? 1u : 0u);
        DoorCheckDestroy:
            if (c.V0 == 0u) {
                c.A0 = c.S1;
                c.RA = 2149231348u;
                DestroyEntity_nz1(c, m);
            }
        DoorReturn:
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        }

        /// <summary>
        /// Runs one call of a door entity's step machine: entity in A0 (kept in S1), step at +44,
        /// six table entries starting at 2149187584+22888, and steps of 6 or more return without
        /// work. The side field +48 selects direction and tile column. Zero means a speed of
        /// +0x8000 and tile index 97; nonzero means -0x8000 and index 110.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBossDoors_nz1(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // Prologue with a 32-byte frame: S0 at +16, S1 at +20, RA at +24. S1 holds the entity
            // pointer through every handler.
            c.SP = c.SP - 32u;
            a.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24u, c.RA);
            a.WriteU32(c.SP + 16u, c.S0);
            c.V1 = a.ReadU16(c.S1 + 44u);
            // Bounds check for the 6-entry table; out-of-range steps skip the switch and reach
            // DoorReturn.
            c.V0 = (c.V1 < 6u ? 1u : 0u);
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            } else {
                c.V0 = c.V1 << 2;
                c.At = 2149187584u;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 22888u);
                switch (c.V0) {
                    case 2149230676u: goto L_801AA854;
                    case 2149230712u: goto L_801AA878;
                    case 2149230740u: goto L_801AA894;
                    case 2149230980u: goto L_801AA984;
                    case 2149231084u: goto L_801AA9EC;
                    case 2149231180u: goto L_801AAA4C;
                    default: Dispatcher.Call(c, m, c.V0); return;
                }
            // Initializes from the data at 2149056512+2964 and sets +86 to 7 and +36 to 120. This
            // handler itself does not touch the step at +44.
            L_801AA854:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2964u;
                c.RA = 2149230692u;
                InitializeEntity_nz1(c, m);
                c.V0 = 7u; // $v0 = 7
                a.WriteU16(c.S1 + 86u, (ushort)c.V0);
                c.V0 = 120u; // $v0 = 120
                a.WriteU16(c.S1 + 36u, (ushort)c.V0);
                goto DoorReturn;
            // Waits for the trigger's word at 2149056512+4404 to become nonzero before advancing.
            L_801AA878:
                c.V0 = 2149056512u;
                c.V0 = a.ReadU32(c.V0 + 4404u);
                if (c.V0 != 0u) {
                    goto DoorIncrementStep;
                }
                goto DoorReturn;
            // Calls the routine at 2149256144 with the entity and 8, 32, 5, then writes the word
            // at +8 and calls MoveEntity_nz1. Both branches load 0xFFFF8000 first and only the
            // zero-side branch replaces it with 0x8000, so side 0 gets +32768 and side 1 gets
            // -32768 as a signed value.
            L_801AA894:
                c.A0 = c.S1;
                c.A1 = 8u; // $a1 = 8
                c.A2 = 32u; // $a2 = 32
                c.A3 = 5u; // $a3 = 5
                c.RA = 2149230760u;
                Dispatcher.Call(c, m, 2149256144u);
                c.V0 = a.ReadU16(c.S1 + 48u);
                if (c.V0 != 0u) {
                    c.V0 = 4294934528u;
                } else {
                    c.V0 = 4294934528u;
                    c.V0 = 32768u; // 0x8000
                }
                a.WriteU32(c.S1 + 8u, c.V0);
                c.RA = 2149230788u;
                MoveEntity_nz1(c, m);
                // Asks for a slot in the range from 2148007936-10152 to 6016 bytes past it. If one
                // is returned, spawns type 6 into it, sets its +48 to 16, adds 32 to its +6, and
                // subtracts the low 3 bits of the value returned by 2149238496 from its +2, a
                // shift of 0 to 7. With no slot the handler goes on without a child.
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149230804u;
                Dispatcher.Call(c, m, 2149254028u);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 6u; // $a0 = 6
                } else {
                    c.A0 = 6u; // $a0 = 6
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149230828u;
                    CreateEntityFromEntity_nz1(c, m);
                    c.V0 = a.ReadU16(c.S0 + 6u);
                    c.V1 = 16u; // $v1 = 16
                    a.WriteU16(c.S0 + 48u, (ushort)c.V1);
                    c.V0 = c.V0 + 32u;
                    a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    c.RA = 2149230852u;
                    Dispatcher.Call(c, m, 2149238496u);
                    c.V1 = a.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 & 7u;
                    c.V1 = c.V1 - c.V0;
                    a.WriteU16(c.S0 + 2u, (ushort)c.V1);
                }
                // Calls -14372 with 1544 only when the low four bits of the word at
                // 2147745792-13928 are zero, which is once in every 16 consecutive values of that
                // word.
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 13928u); // -13928($v0)
                c.V0 = c.V0 & 15u;
                if (c.V0 == 0u) {
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14372u); // -14372($v0)
                    c.A0 = 1544u; // $a0 = 1544
                    c.RA = 2149230912u;
                    Dispatcher.Call(c, m, c.V0);
                }
                // Adds the signed halfwords at +2 and at global +12430, then tests the sum by
                // side. Side 1 advances once the sum drops below 238, and side 0 once it reaches
                // 19. An entity placed by the trigger's spawn handler starts at 264 or -8, so with
                // an unchanged global either side needs 27 units of travel.
                c.V0 = (uint)(short)a.ReadU16(c.S1 + 2u);
                c.V1 = 2147942400u;
                c.V1 = (uint)(short)a.ReadU16(c.V1 + 12430u);
                c.A0 = a.ReadU16(c.S1 + 48u);
                if (c.A0 == 0u) {
                    c.V0 = c.V0 + c.V1;
                } else {
                    c.V0 = c.V0 + c.V1;
                    c.V0 = ((int)c.V0 < 238 ? 1u : 0u);
                    if (c.V0 != 0u) {
                        goto DoorIncrementStep;
                    }
                    goto DoorReturn;
                }
                c.V0 = ((int)c.V0 < 19 ? 1u : 0u);
                if (c.V0 != 0u) {
                    goto DoorReturn;
                }
                goto DoorIncrementStep;
            // Writes four halfwords from the table at 2149056512+4412 (8 bytes further on for side
            // 1) into the buffer whose address is the word at 2147942400+12420. Indices start at
            // 97 or 110 and step by 16, so side 0 fills entries 97, 113, 129 and 145 (byte offsets
            // 194, 226, 258, 290). It then advances and falls straight into the next handler.
            L_801AA984:
                c.V0 = a.ReadU16(c.S1 + 48u);
                c.A3 = 2149056512u;
                c.A3 = c.A3 + 4412u;
                if (c.V0 != 0u) {
                    c.A1 = 110u; // $a1 = 110
                    c.A3 = c.A3 + 8u;
                } else {
                    c.A1 = 97u; // $a1 = 97
                }
                c.A2 = 0u; // $a2 = 0
            CopyTiles:
                Interrupts.Poll(c, m);
                c.A2 = c.A2 + 1u;
                c.A0 = a.ReadU16(c.A3);
                c.A3 = c.A3 + 2u;
                c.V0 = c.A1 << 1;
                c.V1 = 2147942400u;
                c.V1 = a.ReadU32(c.V1 + 12420u);
                c.V0 = c.V0 + c.V1;
                a.WriteU16(c.V0, (ushort)c.A0);
                c.V0 = ((int)c.A2 < 4 ? 1u : 0u);
                if (c.V0 == 0u) {
                    goto CopyTilesDone;
                }
                c.A1 = c.A1 + 16u;
                goto CopyTiles;
            CopyTilesDone:
                c.A1 = c.A1 + 16u;
                c.V0 = a.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 44u, (ushort)c.V0);
            // Keeps the tiles until the trigger clears the word at +4404, then zeroes the same
            // four entries the copy wrote.
            L_801AA9EC:
                c.V0 = 2149056512u;
                c.V0 = a.ReadU32(c.V0 + 4404u);
                if (c.V0 != 0u) {
                    goto DoorReturn;
                }
                c.V0 = a.ReadU16(c.S1 + 48u);
                if (c.V0 == 0u) {
                    c.A1 = 97u; // $a1 = 97
                } else {
                    c.A1 = 97u; // $a1 = 97
                    c.A1 = 110u;
                }
                // A2 runs 3, 2, 1, 0 while A1 advances, and the loop exits at A2 = -1 with V0
                // still holding the last address. For side 0, entries 97, 113 and 129 are zeroed
                // inside the loop and 145 after it.
                c.A2 = 3u; // $a2 = 3
            ClearTiles:
                Interrupts.Poll(c, m);
                c.A2 = c.A2 - 1u;
                c.V0 = c.A1 << 1;
                c.V1 = 2147942400u;
                c.V1 = a.ReadU32(c.V1 + 12420u);
                c.A1 = c.A1 + 16u;
                c.V0 = c.V0 + c.V1;
                if ((int)c.A2 < 0) {
                    goto ClearTilesDone;
                }
                a.WriteU16(c.V0, (ushort)0);
                goto ClearTiles;
            ClearTilesDone:
                a.WriteU16(c.V0, (ushort)0);
            // Shared advance for the handlers above; the step is truncated to 16 bits when stored.
            DoorIncrementStep:
                c.V0 = a.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 + 1u;
                a.WriteU16(c.S1 + 44u, (ushort)c.V0);
                goto DoorReturn;
            // Final slide at 0xC000, opposite in sense to the earlier one: +49152 for side 1 and
            // 0xFFFF4000 (-49152) for side 0. It spawns the same type 6 child as the slide
            // handler, but makes no -14372 call.
            L_801AAA4C:
                c.V0 = a.ReadU16(c.S1 + 48u);
                if (c.V0 != 0u) {
                    c.V0 = 49152u; // $v0 = 49152
                } else {
                    c.V0 = 49152u; // $v0 = 49152
                    c.V0 = 4294901760u;
                    c.V0 = c.V0 | 16384u;
                }
                a.WriteU32(c.S1 + 8u, c.V0);
                c.RA = 2149231212u;
                MoveEntity_nz1(c, m);
                c.A0 = 2148007936u;
                c.A0 = c.A0 - 10152u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149231228u;
                Dispatcher.Call(c, m, 2149254028u);
                c.S0 = c.V0;
                if (c.S0 == 0u) {
                    c.A0 = 6u; // $a0 = 6
                } else {
                    c.A0 = 6u; // $a0 = 6
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149231252u;
                    CreateEntityFromEntity_nz1(c, m);
                    c.V0 = a.ReadU16(c.S0 + 6u);
                    c.V1 = 16u; // $v1 = 16
                    a.WriteU16(c.S0 + 48u, (ushort)c.V1);
                    c.V0 = c.V0 + 32u;
                    a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    c.RA = 2149231276u;
                    Dispatcher.Call(c, m, 2149238496u);
                    c.V1 = a.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 & 7u;
                    c.V1 = c.V1 - c.V0;
                    a.WriteU16(c.S0 + 2u, (ushort)c.V1);
                }
                // Destroys the entity on the first call where the sum of its +2 and global +12430
                // is at least 265 for side 1, or at least 8 for side 0. Otherwise the step stays
                // here and the entity keeps moving on each call.
                c.V0 = (uint)(short)a.ReadU16(c.S1 + 2u);
                c.V1 = 2147942400u;
                c.V1 = (uint)(short)a.ReadU16(c.V1 + 12430u);
                c.A0 = a.ReadU16(c.S1 + 48u);
                if (c.A0 == 0u) {
                    c.V0 = c.V0 + c.V1;
                } else {
                    c.V0 = c.V0 + c.V1;
                    c.V0 = ((int)c.V0 < 265 ? 1u : 0u);
                    goto DoorCheckDestroy;
                }
                c.V0 = ((int)c.V0 < 8 ? 1u : 0u);
            DoorCheckDestroy:
                if (c.V0 == 0u) {
                    c.A0 = c.S1;
                    c.RA = 2149231348u;
                    DestroyEntity_nz1(c, m);
                }
            }
        // Restores RA, S1 and S0 from the layout saved at entry and releases the 32-byte frame.
        DoorReturn:
            c.RA = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
            return;
        }
    }
}
