/*
 * Runs one update of the entity whose pointer arrives in A0 and stays in S1 for the whole call.
 * The step halfword at +44 selects a 32-bit entry from a global table, but only for steps 0 to 5.
 * Entries matching one of the compared values jump to a local handler, and any other value is
 * called through Dispatcher.Call. Handlers call the TE1_ animation, collision, sound and spawn
 * helpers, keep a substep at +46 and counters at +124, +128 and +130, and call 0x801C4578 with a
 * small number in A0 when a phase ends. Control leaves through one of three register-restoring
 * exits.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_te1
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_801C9C64(CpuContext c, IMemory m)
        {
            // The explicit cast throws InvalidCastException if m is not a PSMemory, so every
            // caller must pass that concrete memory type.
            var mem = (PSMemory)m;
            // Opens a 40-byte frame and saves RA and S0–S3 at +16..+32, because the helpers called
            // below may use those registers and L_Return reloads them from these same slots.
            c.SP += unchecked((uint)(int)-40);  // addiu
            mem.WriteU32(c.SP + 20, c.S1);
            // S1 holds the entity for every handler below; each "+N" offset in these comments is
            // relative to it, while S0 usually holds a spawned child.
            c.S1 = c.A0; // addu
            mem.WriteU32(c.SP + 32, c.RA);
            mem.WriteU32(c.SP + 28, c.S3);
            mem.WriteU32(c.SP + 24, c.S2);
            mem.WriteU32(c.SP + 16, c.S0);
            // When bit 8 (value 256) of the word at +52 is set and the step is 0–4, 0x801C4578 is
            // called with A0 = 5; with step 5 or higher no call is made, e.g. step 2 calls and
            // step 5 does not.
            c.V0 = mem.ReadU32(c.S1 + 52);
            c.V0 = c.V0 & 256;  // andi
            if (c.V0 != 0) {
                c.V0 = mem.ReadU16(c.S1 + 44);
                c.V0 = (uint)(c.V0 < 5 ? 1 : 0); // sltiu
                if (c.V0 != 0) {
                    c.A0 = 5u;  // addiu
                    c.RA = 2149358768u;
                    Dispatcher.Call(c, m, 0x801C4578u);
                }
            }
            // The step is read again instead of reusing the earlier value, so any change the call
            // above made to +44 decides the handler.
            c.V1 = mem.ReadU16(c.S1 + 44);
            c.V0 = (uint)(c.V1 < 6 ? 1 : 0); // sltiu
            // Steps 6 and above set V0 and leave the if/else straight into L_Return, running no
            // handler.
            if (c.V0 == 0) {
                c.V0 = c.V1 << 2; // sll
            } else {
                c.V0 = c.V1 << 2; // sll
                // The table entry sits at 2149318656 - 5632 + step * 4, so step 3 reads the word
                // 12 bytes past the table start; the nested comparisons below are a range split
                // that ends in equality tests.
                c.At = 2149318656u; // lui
                c.At = unchecked(c.At + c.V0);  // addu
                c.V0 = mem.ReadU32(c.At - 5632u);
                var target = c.V0;
                if (target <= 2149360480u) {
                    if (target <= 2149359280u) {
                        if (target <= 2149358888u) {
                            if (target == 2149358812u) goto L_801C9CDC;
                            if (target == 2149358888u) goto L_801C9D28;
                        } else {
                            if (target == 2149358936u) goto L_801C9D58;
                            if (target == 2149359200u) goto L_801C9E60;
                            if (target == 2149359280u) goto L_801C9EB0;
                        }
                    } else if (target <= 2149360208u) {
                        if (target == 2149359464u) goto L_801C9F68;
                        if (target == 2149360208u) goto L_801CA250;
                    } else {
                        if (target == 2149360332u) goto L_801CA2CC;
                        if (target == 2149360376u) goto L_801CA2F8;
                        if (target == 2149360480u) goto L_801CA360;
                    }
                } else if (target <= 2149362272u) {
                    if (target <= 2149360820u) {
                        if (target == 2149360600u) goto L_801CA3D8;
                        if (target == 2149360820u) goto L_801CA4B4;
                    } else {
                        if (target == 2149361092u) goto L_801CA5C4;
                        if (target == 2149361424u) goto L_801CA710;
                        if (target == 2149362272u) goto L_801CAA60;
                    }
                } else if (target <= 2149362652u) {
                    if (target == 2149362348u) goto L_801CAAAC;
                    if (target == 2149362428u) goto L_801CAAFC;
                    if (target == 2149362652u) goto L_801CABDC;
                } else {
                    if (target == 2149363216u) goto L_801CAE10;
                    if (target == 2149363564u) goto L_801CAF6C;
                    if (target == 2149363620u) goto L_801CAFA4;
                }
                // No local label matched, so the entry is called through the dispatcher and the
                // method returns straight after it.
                Dispatcher.Call(c, m, c.V0);
                return;
            // Calls TE1_InitializeEntity with A0 = 2149056512 + 2540, then stores bit 0 of
            // TE1_GetSideToPlayer's result at +20, the flag that later picks the sign of +8.
            L_801C9CDC:
                c.A0 = 2149056512u; // lui
                c.A0 = unchecked(c.A0 + 2540u);  // addiu
                c.RA = 2149358828u;
                TE1_InitializeEntity(c, m);
                c.RA = 2149358836u;
                TE1_GetSideToPlayer(c, m);
                c.V1 = mem.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 1;  // andi
                // With bit 8 of +48 set, +86 becomes 9, step +44 becomes 4 and bit 2 of byte +25
                // is set; without it only the +20 flag is written and the step is left unchanged.
                c.V1 = c.V1 & 256;  // andi
                if (c.V1 == 0) {
                    mem.WriteU16(c.S1 + 20, (ushort)c.V0);
                    goto L_Return;
                }
                mem.WriteU16(c.S1 + 20, (ushort)c.V0);
                c.V0 = 9u;  // addiu
                mem.WriteU16(c.S1 + 86, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.S1 + 25);
                c.V1 = 4u;  // addiu
                mem.WriteU16(c.S1 + 44, (ushort)c.V1);
                c.V0 = c.V0 | 4;  // ori
                mem.WriteU8(c.S1 + 25, (byte)c.V0);
                goto L_Return;
            // The step goes up by one only when bit 0 of TE1_UnkCollisionFunc3's result (table
            // 2149056512 + 6508) is set; otherwise the same check runs again on the next call.
            L_801C9D28:
                c.A0 = 2149056512u; // lui
                c.A0 = unchecked(c.A0 + 6508u);  // addiu
                c.RA = 2149358904u;
                TE1_UnkCollisionFunc3(c, m);
                c.V0 = c.V0 & 1;  // andi
                if (c.V0 == 0) goto L_Return;
                c.V0 = mem.ReadU16(c.S1 + 44);
                c.V0 = unchecked(c.V0 + 1);  // addiu
                mem.WriteU16(c.S1 + 44, (ushort)c.V0);
                goto L_Return;
            // Animates with table 6524, then plays sound 1712 only on calls where the low three
            // bits of the global word at 2147745792 - 14252 are all zero.
            L_801C9D58:
                c.A0 = 2149056512u; // lui
                c.A0 = unchecked(c.A0 + 6524u);  // addiu
                c.A1 = c.S1;
                c.RA = 2149358952u;
                TE1_AnimateEntity(c, m);
                c.V0 = 2147745792u; // lui
                c.V0 = mem.ReadU32(c.V0 - 14252u);
                c.V0 = c.V0 & 7;  // andi
                if (c.V0 == 0) {
                    c.A0 = 1712u;  // addiu
                    c.RA = 2149358984u;
                    TE1_PlaySfxPositional(c, m);
                }
                c.A0 = 2149056512u; // lui
                c.A0 = unchecked(c.A0 + 6500u);  // addiu
                c.RA = 2149359000u;
                // The collision result is kept in V1 for two decisions: zero adds 16384 to +12 on
                // each call (0, 16384, 32768, ...), nonzero clears +12, and exactly 128 triggers
                // the check further down.
                TE1_UnkCollisionFunc2(c, m);
                c.V1 = c.V0; // addu
                if (c.V1 == 0) {
                    c.V0 = mem.ReadU32(c.S1 + 12);
                    c.V0 = unchecked(c.V0 + 16384u);  // addu
                    mem.WriteU32(c.S1 + 12, c.V0);
                } else {
                    mem.WriteU32(c.S1 + 12, 0u);
                }
                // +20 picks the speed written to +8: zero gives 49152, nonzero gives 4294901760 |
                // 16384, which is -49152 as a signed word.
                c.V0 = mem.ReadU16(c.S1 + 20);
                if (c.V0 == 0) {
                    c.V0 = 4294901760u; // lui
                } else {
                    c.V0 = 4294901760u; // lui
                    c.V0 = c.V0 | 16384;  // ori
                    goto L_StoreVelocityX;
                }
                c.V0 = 49152u;
            L_StoreVelocityX:
                mem.WriteU32(c.S1 + 8, c.V0);
                // A nonzero halfword at +132 doubles +8, turning ±49152 into ±98304; bit 0 of +132
                // is set at the end of this handler, so the doubling applies on every call after
                // that point.
                c.V0 = unchecked((uint)(int)(short)mem.ReadU16(c.S1 + 132));
                if (c.V0 == 0) {
                    c.V0 = 128u;
                } else {
                    c.V0 = 128u;
                    c.V0 = mem.ReadU32(c.S1 + 8);
                    c.V0 = c.V0 << 1; // sll
                    mem.WriteU32(c.S1 + 8, c.V0);
                    c.V0 = 128u;
                }
                // Only when the collision result is exactly 128 is +12 set to 4294705152 (-262144
                // signed) and 0x801C4578 called with A0 = 1.
                if (c.V1 != c.V0) {
                    c.V0 = 4294705152u; // lui
                } else {
                    c.V0 = 4294705152u; // lui
                    mem.WriteU32(c.S1 + 12, c.V0);
                    c.A0 = 1u;  // addiu
                    c.RA = 2149359124u;
                    Dispatcher.Call(c, m, 0x801C4578u);
                }
                c.RA = 2149359132u;
                // The result of 0x801C39E4 is compared as signed against 64; 64 or more returns
                // with no further change.
                Dispatcher.Call(c, m, 0x801C39E4u);
                c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0); // slti
                if (c.V0 == 0) goto L_Return;
                c.RA = 2149359152u;
                // The rest runs only when bit 0 of the side result equals the +20 flag: it sets
                // bit 0 of +132, calls 0x801C4578 with A0 = 3, and loads +128 with 32, the counter
                // the L_801C9E60 handler counts down.
                TE1_GetSideToPlayer(c, m);
                c.V1 = mem.ReadU16(c.S1 + 20);
                c.V0 = c.V0 & 1;  // andi
                if (c.V0 != c.V1) {
                    c.A0 = 3u;  // addiu
                    goto L_Return;
                }
                c.A0 = 3u;  // addiu
                c.V0 = mem.ReadU16(c.S1 + 132);
                c.V0 = c.V0 | 1;  // ori
                mem.WriteU16(c.S1 + 132, (ushort)c.V0);
                c.RA = 2149359188u;
                Dispatcher.Call(c, m, 0x801C4578u);
                c.V0 = 32u;  // addiu
                mem.WriteU16(c.S1 + 128, (ushort)c.V0);
                goto L_Return;
            // Animates with table 6540 and decrements +128; shifting left by 16 tests only the low
            // 16 bits, so 1 becomes 0 and fires, while 0 wraps to 0xFFFF and does not.
            L_801C9E60:
                c.A0 = 2149056512u; // lui
                c.A0 = unchecked(c.A0 + 6540u);  // addiu
                c.A1 = c.S1;
                c.RA = 2149359216u;
                TE1_AnimateEntity(c, m);
                c.V0 = mem.ReadU16(c.S1 + 128);
                c.V0 = unchecked(c.V0 - 1u);  // addiu
                mem.WriteU16(c.S1 + 128, (ushort)c.V0);
                c.V0 = c.V0 << 16; // sll
                if (c.V0 != 0) goto L_Return;
                c.RA = 2149359252u;
                // When the count runs out, +20 takes the inverted side bit, the opposite of what
                // L_801C9CDC stores, and 0x801C4578 is called with A0 = 2.
                TE1_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1;  // andi
                c.V0 = c.V0 ^ 1;  // xori
                mem.WriteU16(c.S1 + 20, (ushort)c.V0);
                c.A0 = 2u;  // addiu
                c.RA = 2149359272u;
                Dispatcher.Call(c, m, 0x801C4578u);
                goto L_Return;
            // func_801C3A98 runs first on every call; then substep +46 chooses the body: 0 raises
            // +12, 1 runs L_SwingStep, and any other value returns.
            L_801C9EB0:
                c.RA = 2149359288u;
                func_801C3A98(c, m);
                c.V1 = mem.ReadU16(c.S1 + 46);
                if (c.V1 == 0) {
                    c.V0 = 1u;  // addiu
                } else {
                    c.V0 = 1u;  // addiu
                    if (c.V1 != c.V0) goto L_Return;
                    goto L_SwingStep;
                }
                // Substep 0 adds 8192 to +12 each call until the signed sum is positive; then +12
                // is cleared, the top two bits of +52 (3221225472) are set and the substep becomes
                // 1. Starting from -16384, the values go -8192, 0, and advance on the third call.
                c.V0 = mem.ReadU32(c.S1 + 12);
                c.V0 = unchecked(c.V0 + 8192u);  // addu
                if ((int)c.V0 <= 0) {
                    mem.WriteU32(c.S1 + 12, c.V0);
                    goto L_Return;
                }
                mem.WriteU32(c.S1 + 12, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 46);
                c.V1 = mem.ReadU32(c.S1 + 52);
                c.A0 = 3221225472u; // lui
                mem.WriteU32(c.S1 + 12, 0u);
                c.V0 = unchecked(c.V0 + 1);  // addiu
                c.V1 = c.V1 | c.A0;  // or
                mem.WriteU32(c.S1 + 52, c.V1);
                mem.WriteU16(c.S1 + 46, (ushort)c.V0);
                goto L_Return;
            // Each call adds 1024 to +12 and stores the rsin result for the signed angle at +128,
            // shifted left by 4, into +8; the angle then advances by 32.
            L_SwingStep:
                c.V0 = mem.ReadU32(c.S1 + 12);
                c.A0 = unchecked((uint)(int)(short)mem.ReadU16(c.S1 + 128));
                c.V0 = unchecked(c.V0 + 1024u);  // addu
                mem.WriteU32(c.S1 + 12, c.V0);
                c.RA = 2149359396u;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 << 4; // sll
                mem.WriteU32(c.S1 + 8, c.V0);
                c.V0 = mem.ReadU16(c.S1 + 128);
                c.V1 = mem.ReadU32(c.S1 + 8);
                c.V0 = unchecked(c.V0 + 32);  // addiu
                // +30 moves against the sign of the new +8: a positive value lowers +30 by 64,
                // while zero or negative raises it by 64.
                if ((int)c.V1 <= 0) {
                    mem.WriteU16(c.S1 + 128, (ushort)c.V0);
                } else {
                    mem.WriteU16(c.S1 + 128, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 30);
                    c.V0 = unchecked(c.V0 - 64u);  // addiu
                    mem.WriteU16(c.S1 + 30, (ushort)c.V0);
                    goto L_Return;
                }
                c.V0 = mem.ReadU16(c.S1 + 30);
                c.V0 = unchecked(c.V0 + 64u);  // addiu
                mem.WriteU16(c.S1 + 30, (ushort)c.V0);
                goto L_Return;
            // Substep 0 starts a burst, 1 continues it, 2 spawns one child and destroys this
            // entity, and other values return; because the halfword is never negative, the "below
            // 2 but not 1" branch means exactly 0.
            L_801C9F68:
                c.V1 = mem.ReadU16(c.S1 + 46);
                c.V0 = 1u;  // addiu
                if (c.V1 == c.V0) {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0); // slti
                } else {
                    c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0); // slti
                    if (c.V0 != 0) {
                        if (c.V1 == 0) {
                            c.V0 = 16u;  // addiu
                            goto L_BeginBurst;
                        }
                        c.V0 = 16u;  // addiu
                        goto L_Return;
                    }
                    c.V0 = 2u;  // addiu
                    if (c.V1 != c.V0) goto L_Return;
                    goto L_SpawnAndDestroy;
                // Loads the burst counter +128 with 16, sets the substep to 1 and sets bit 2 of
                // byte +25, then falls into the substep-1 body in the same call.
                L_BeginBurst:
                    mem.WriteU16(c.S1 + 128, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S1 + 46);
                    c.V1 = mem.ReadU8(c.S1 + 25);
                    c.V0 = unchecked(c.V0 + 1);  // addiu
                    c.V1 = c.V1 | 4;  // ori
                    mem.WriteU16(c.S1 + 46, (ushort)c.V0);
                    mem.WriteU8(c.S1 + 25, (byte)c.V1);
                }
                c.A0 = 2149056512u; // lui
                c.A0 = unchecked(c.A0 + 6540u);  // addiu
                c.A1 = c.S1;
                c.RA = 2149359568u;
                TE1_AnimateEntity(c, m);
                // Each call lowers +30 by 128; a spawn burst runs when +128 & 3 is zero before the
                // decrement. Starting at 16, bursts fire at 16, 12, 8 and 4, and the sixteenth
                // call moves the substep to 2.
                c.V0 = mem.ReadU16(c.S1 + 30);
                c.V1 = mem.ReadU16(c.S1 + 128);
                c.V0 = unchecked(c.V0 - 128u);  // addiu
                c.V1 = c.V1 & 3;  // andi
                if (c.V1 != 0) {
                    mem.WriteU16(c.S1 + 30, (ushort)c.V0);
                } else {
                    mem.WriteU16(c.S1 + 30, (ushort)c.V0);
                    // S2 counts iterations 0–4 and S3 is the base passed to TE1_AllocEntity with
                    // S3 + 6016 as its second argument; a zero (failed) allocation still counts,
                    // so a burst makes at most five children.
                    c.S2 = 0u;  // addiu
                    c.S3 = 2148007936u; // lui
                    c.S3 = unchecked(c.S3 - 11512u);  // addiu
                    c.A0 = c.S3; // addu
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.A1 = unchecked(c.S3 + 6016u);  // addiu
                        c.RA = 2149359616u;
                        TE1_AllocEntity(c, m);
                        c.S0 = c.V0; // addu
                        if (c.S0 == 0) {
                            c.A0 = 22u;  // addiu
                        } else {
                            c.A0 = 22u;  // addiu
                            c.A1 = c.S1; // addu
                            c.A2 = c.S0; // addu
                            c.RA = 2149359640u;
                            // Each child is created from this entity with A0 = 22, and its +48 is
                            // set to 256.
                            TE1_CreateEntityFromEntity(c, m);
                            c.V0 = 256u;  // addiu
                            mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                            c.RA = 2149359652u;
                            Random_te1(c, m);
                            // The child's +8 is (random & 7) << 13, so 0 to 57344 in steps of
                            // 8192; only the first child (S2 = 0) keeps it positive, and the other
                            // four get it negated.
                            c.V0 = c.V0 & 7;  // andi
                            c.V0 = c.V0 << 13; // sll
                            if (c.S2 == 0) {
                                mem.WriteU32(c.S0 + 8, c.V0);
                            } else {
                                mem.WriteU32(c.S0 + 8, c.V0);
                                c.V0 = unchecked(0u - c.V0);  // subu
                                mem.WriteU32(c.S0 + 8, c.V0);
                            }
                            c.RA = 2149359684u;
                            Random_te1(c, m);
                            // The child's +12 is -(random & 63) << 12, ranging from 0 down to
                            // -258048 (63 * 4096).
                            c.V0 = c.V0 & 63;  // andi
                            c.V0 = unchecked(0u - c.V0);  // subu
                            c.V0 = c.V0 << 12; // sll
                            mem.WriteU32(c.S0 + 12, c.V0);
                            c.RA = 2149359704u;
                            Random_te1(c, m);
                            // The child's +2 moves by (random & 31) - 16, so -16..+15, and its
                            // +128 gets a random value shifted left by 4, truncated to 16 bits.
                            c.V1 = mem.ReadU16(c.S0 + 2);
                            c.V0 = c.V0 & 31;  // andi
                            c.V1 = unchecked(c.V1 - 16u);  // addiu
                            c.V1 = unchecked(c.V1 + c.V0);  // addu
                            mem.WriteU16(c.S0 + 2, (ushort)c.V1);
                            c.RA = 2149359728u;
                            Random_te1(c, m);
                            c.V0 = c.V0 << 4; // sll
                            mem.WriteU16(c.S0 + 128, (ushort)c.V0);
                        }
                        c.S2 = unchecked(c.S2 + 1);  // addiu
                        c.V0 = (uint)((int)c.S2 < 5 ? 1 : 0); // slti
                        if (c.V0 == 0) break;
                        c.A0 = c.S3; // addu
                    }
                    c.A0 = c.S3; // addu
                }
                // The same low-16-bit zero test as in L_801C9E60 decides when the burst phase
                // hands over to substep 2.
                c.V0 = mem.ReadU16(c.S1 + 128);
                c.V0 = unchecked(c.V0 - 1u);  // addiu
                mem.WriteU16(c.S1 + 128, (ushort)c.V0);
                c.V0 = c.V0 << 16; // sll
                if (c.V0 != 0) goto L_Return;
                c.V0 = mem.ReadU16(c.S1 + 46);
                c.V0 = unchecked(c.V0 + 1);  // addiu
                mem.WriteU16(c.S1 + 46, (ushort)c.V0);
                goto L_Return;
            // Makes one child with A0 = 2 and sets its +48 to 1 if allocation succeeds; this
            // entity is destroyed whether or not the child was made.
            L_SpawnAndDestroy:
                c.A0 = 2148007936u; // lui
                c.A0 = unchecked(c.A0 - 11512u);  // addiu
                c.A1 = unchecked(c.A0 + 6016u);  // addiu
                c.RA = 2149359816u;
                TE1_AllocEntity(c, m);
                c.S0 = c.V0; // addu
                if (c.S0 == 0) {
                    c.A0 = 2u;  // addiu
                } else {
                    c.A0 = 2u;  // addiu
                    c.A1 = c.S1; // addu
                    c.A2 = c.S0; // addu
                    c.RA = 2149359840u;
                    TE1_CreateEntityFromEntity(c, m);
                    c.V0 = 1u;  // addiu
                    mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                }
                c.A0 = c.S1; // addu
                c.RA = 2149359856u;
                TE1_DestroyEntity(c, m);
            }
        // Reloads RA and S0–S3 from the slots written at entry and pops the 40-byte frame.
        L_Return:
            c.RA = mem.ReadU32(c.SP + 32);
            c.S3 = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = unchecked(c.SP + 40);  // addiu
            return;
        // Initialises with table 2552; when +48 is nonzero, +22 gains +48, and +52 is ANDed with
        // 0x3FFFF3FF, which clears bits 10, 11, 30 and 31.
        L_801CA250:
            c.A0 = 2149056512u; // lui
            c.A0 = unchecked(c.A0 + 2552u);  // addiu
            c.RA = 2149360224u;
            TE1_InitializeEntity(c, m);
            c.V0 = mem.ReadU16(c.S1 + 48);
            if (c.V0 == 0) {
                c.A1 = 1073676288u; // lui
            } else {
                c.A1 = 1073676288u; // lui
                c.A1 = c.A1 | 62463u;  // ori
                c.V0 = mem.ReadU16(c.S1 + 22);
                c.A0 = mem.ReadU16(c.S1 + 48);
                c.V1 = mem.ReadU32(c.S1 + 52);
                c.V0 = unchecked(c.V0 + c.A0);  // addu
                c.V1 = c.V1 & c.A1;  // and
                mem.WriteU16(c.S1 + 22, (ushort)c.V0);
                mem.WriteU32(c.S1 + 52, c.V1);
                // +156 records the signed global halfword at 2147942400 + 11070 plus the signed
                // +2; L_801CA5C4 later measures distance from this value.
                c.V0 = 2147942400u; // lui
                c.V0 = unchecked((uint)(int)(short)mem.ReadU16(c.V0 + 11070));
                c.A0 = unchecked((uint)(int)(short)mem.ReadU16(c.S1 + 2));
                c.V1 = mem.ReadU16(c.S1 + 48);
                // If +48 shares any bit with the global word at 2149056512 + 6548, into which
                // L_SpawnChild ORs parameters, the entity is destroyed at once. For example, +48 =
                // 2 with the word already 3 is destroyed.
                c.A1 = 2149056512u; // lui
                c.A1 = mem.ReadU32(c.A1 + 6548);
                c.V0 = unchecked(c.V0 + c.A0);  // addu
                c.V1 = c.V1 & c.A1;  // and
                if (c.V1 != 0) {
                    mem.WriteU32(c.S1 + 156, c.V0);
                    goto L_Destroy;
                }
                mem.WriteU32(c.S1 + 156, c.V0);
            }
            // Byte +124 = 80 is the countdown that L_CheckTimer consumes before its distance
            // checks; bytes +128 and +132 start at zero.
            c.V0 = 80u;  // addiu
            mem.WriteU8(c.S1 + 124, (byte)c.V0);
            mem.WriteU8(c.S1 + 128, (byte)0);
            mem.WriteU8(c.S1 + 132, (byte)0);
            goto L_ReturnWithS4;
        // On a nonzero TE1_UnkCollisionFunc3 result (table 6756) the step advances, and V1 is
        // loaded with +48 for the test at L_CheckParams.
        L_801CA2CC:
            c.A0 = 2149056512u; // lui
            c.A0 = unchecked(c.A0 + 6756u);  // addiu
            c.RA = 2149360348u;
            TE1_UnkCollisionFunc3(c, m);
            if (c.V0 == 0) goto L_ReturnWithS4;
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V1 = mem.ReadU16(c.S1 + 48);
            c.V0 = unchecked(c.V0 + 1);  // addiu
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L_CheckParams;
        // Animates with table 6552, and when that returns zero refreshes +20 with the inverted
        // side bit. Byte +128 copies byte +20, and +8 becomes 32768 when it is nonzero or
        // 4294934528 (-32768) when it is zero.
        L_801CA2F8:
            c.A0 = 2149056512u; // lui
            c.A0 = unchecked(c.A0 + 6552u);  // addiu
            c.A1 = c.S1;
            c.RA = 2149360392u;
            TE1_AnimateEntity(c, m);
            if (c.V0 == 0) {
                c.RA = 2149360408u;
                TE1_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1;  // andi
                c.V0 = c.V0 ^ 1;  // xori
                mem.WriteU16(c.S1 + 20, (ushort)c.V0);
            }
            c.V0 = mem.ReadU8(c.S1 + 20);
            mem.WriteU8(c.S1 + 128, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 128);
            if (c.V0 != 0) {
                c.V0 = 32768u;
            } else {
                c.V0 = 32768u;
                c.V0 = 4294934528u;
            }
            mem.WriteU32(c.S1 + 8, c.V0);
            c.RA = 2149360460u;
            // A signed result below 76 sets step 3; in both cases the handler ends in
            // TE1_BoneScimitarAttackCheck.
            Dispatcher.Call(c, m, 0x801C39E4u);
            c.V0 = (uint)((int)c.V0 < 76 ? 1 : 0); // slti
            if (c.V0 == 0) {
                c.V0 = 3u;  // addiu
                goto L_AttackCheck;
            }
            c.V0 = 3u;  // addiu
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L_AttackCheck;
        // Like L_801CA2F8 with table 6568, but byte +128 takes the inverted +20, so +8 has the
        // opposite sign for the same flag. Here the step becomes 2 when the result is 93 or more,
        // so values 76..92 leave the step unchanged in either handler.
        L_801CA360:
            c.A0 = 2149056512u; // lui
            c.A0 = unchecked(c.A0 + 6568u);  // addiu
            c.A1 = c.S1;
            c.RA = 2149360496u;
            TE1_AnimateEntity(c, m);
            if (c.V0 == 0) {
                c.RA = 2149360512u;
                TE1_GetSideToPlayer(c, m);
                c.V0 = c.V0 & 1;  // andi
                c.V0 = c.V0 ^ 1;  // xori
                mem.WriteU16(c.S1 + 20, (ushort)c.V0);
            }
            c.V0 = mem.ReadU8(c.S1 + 20);
            c.V0 = c.V0 ^ 1;  // xori
            mem.WriteU8(c.S1 + 128, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S1 + 128);
            if (c.V0 != 0) {
                c.V0 = 32768u;
            } else {
                c.V0 = 32768u;
                c.V0 = 4294934528u;
            }
            mem.WriteU32(c.S1 + 8, c.V0);
            c.RA = 2149360568u;
            Dispatcher.Call(c, m, 0x801C39E4u);
            c.V0 = (uint)((int)c.V0 < 93 ? 1 : 0); // slti
            if (c.V0 != 0) {
                c.V0 = 2u;  // addiu
            } else {
                c.V0 = 2u;  // addiu
                mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            }
        L_AttackCheck:
            c.RA = 2149360592u;
            TE1_BoneScimitarAttackCheck(c, m);
            goto L_ReturnWithS4;
        // Animates with table 6584 and keeps the result in S0 for the frame test below. A signed
        // +86 of 12 selects bytes +70/+71 = 20/17 and halfwords +16/+18 = -11/-14; any other value
        // selects 8/18 and -1/0.
        L_801CA3D8:
            c.A0 = 2149056512u; // lui
            c.A0 = unchecked(c.A0 + 6584u);  // addiu
            c.A1 = c.S1;
            c.RA = 2149360616u;
            TE1_AnimateEntity(c, m);
            c.S0 = c.V0; // addu
            c.V1 = unchecked((uint)(int)(short)mem.ReadU16(c.S1 + 86));
            c.V0 = 12u;  // addiu
            if (c.V1 != c.V0) {
                c.V0 = 8u;  // addiu
            } else {
                c.V0 = 8u;  // addiu
                c.V0 = 20u;  // addiu
                mem.WriteU8(c.S1 + 70, (byte)c.V0);
                c.V0 = 17u;  // addiu
                mem.WriteU8(c.S1 + 71, (byte)c.V0);
                c.V0 = 4294967285u;  // addiu
                mem.WriteU16(c.S1 + 16, (ushort)c.V0);
                c.V0 = 4294967282u;  // addiu
                mem.WriteU16(c.S1 + 18, (ushort)c.V0);
                goto L_CheckAnimFrame;
            }
            mem.WriteU8(c.S1 + 70, (byte)c.V0);
            c.V0 = 18u;  // addiu
            mem.WriteU8(c.S1 + 71, (byte)c.V0);
            c.V0 = uint.MaxValue;  // addiu
            mem.WriteU16(c.S1 + 16, (ushort)c.V0);
            mem.WriteU16(c.S1 + 18, (ushort)0);
        // Sound 1641 plays when the word at +80 equals 7; then, if the low byte of the animation
        // result is zero, 0x801C4578 is called with A0 = 3 and a new byte +124 is chosen.
        L_CheckAnimFrame:
            c.V1 = mem.ReadU32(c.S1 + 80);
            c.V0 = 7u;  // addiu
            if (c.V1 != c.V0) {
                c.V0 = c.S0 & 255; // andi
            } else {
                c.V0 = c.S0 & 255; // andi
                c.A0 = 1641u;  // addiu
                c.RA = 2149360720u;
                TE1_PlaySfxPositional(c, m);
                c.V0 = c.S0 & 255; // andi
            }
            if (c.V0 != 0) goto L_ReturnWithS4;
            c.A0 = 3u;  // addiu
            c.RA = 2149360740u;
            Dispatcher.Call(c, m, 0x801C4578u);
            // Byte +132 is incremented and indexes a byte table at 2149056512 + 6748 laid out as
            // two rows of four: (+48 & 1) * 4 + (new +132 & 3). For +48 = 1 and +132 going from 2
            // to 3, the byte at 6748 + 7 is read.
            c.A0 = 2149056512u; // lui
            c.A0 = unchecked(c.A0 + 6748u);  // addiu
            c.V1 = mem.ReadU8(c.S1 + 132);
            c.V0 = mem.ReadU16(c.S1 + 48);
            c.V1 = unchecked(c.V1 + 1);  // addiu
            c.V0 = c.V0 & 1;  // andi
            c.V0 = c.V0 << 2; // sll
            c.V0 = unchecked(c.V0 + c.A0);  // addu
            mem.WriteU8(c.S1 + 132, (byte)c.V1);
            c.V1 = c.V1 & 3;  // andi
            c.V0 = unchecked(c.V0 + c.V1);  // addu
            c.V0 = mem.ReadU8(c.V0);
            c.V1 = mem.ReadU16(c.S1 + 48);
            mem.WriteU8(c.S1 + 124, (byte)c.V0);
        // Both entry paths arrive with V1 holding +48; a nonzero value calls 0x801C4578 with A0 =
        // 6.
        L_CheckParams:
            if (c.V1 == 0) goto L_ReturnWithS4;
            c.A0 = 6u;  // addiu
            c.RA = 2149360812u;
            Dispatcher.Call(c, m, 0x801C4578u);
            goto L_ReturnWithS4;
        // Substep 0 waits for bit 0 of the table-6612 animation result to clear, 1 checks
        // collision, 2 runs L_JumpLanding, and other values return.
        L_801CA4B4:
            c.V1 = mem.ReadU16(c.S1 + 46);
            c.V0 = 1u;  // addiu
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0); // slti
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0); // slti
                if (c.V0 != 0) {
                    if (c.V1 != 0) goto L_ReturnWithS4;
                } else {
                    c.V0 = 2u;  // addiu
                    if (c.V1 != c.V0) goto L_ReturnWithS4;
                    goto L_JumpLanding;
                }
                c.A0 = 2149056512u; // lui
                c.A0 = unchecked(c.A0 + 6612u);  // addiu
                c.A1 = c.S1;
                c.RA = 2149360896u;
                TE1_AnimateEntity(c, m);
                c.V0 = c.V0 & 1;  // andi
                if (c.V0 != 0) goto L_ReturnWithS4;
                // Direction comes from byte +128 and is flipped when the low two bits of
                // Random_te1 are both zero. Nonzero gives +8 = 131072, zero gives -131072; +12
                // becomes 4294770688 (-196608), +80/+82 are cleared and the substep becomes 1.
                c.S0 = mem.ReadU8(c.S1 + 128);
                c.RA = 2149360920u;
                Random_te1(c, m);
                c.V0 = c.V0 & 3;  // andi
                if (c.V0 != 0) {
                    c.V0 = c.S0 & 255; // andi
                } else {
                    c.V0 = c.S0 & 255; // andi
                    c.S0 = c.S0 ^ 1;  // xori
                    c.V0 = c.S0 & 255; // andi
                }
                if (c.V0 != 0) {
                    c.V0 = 131072u; // lui
                } else {
                    c.V0 = 131072u; // lui
                    c.V0 = 4294836224u; // lui
                }
                mem.WriteU32(c.S1 + 8, c.V0);
                c.V1 = mem.ReadU16(c.S1 + 46);
                c.V0 = 4294770688u; // lui
                mem.WriteU32(c.S1 + 12, c.V0);
                mem.WriteU16(c.S1 + 80, (ushort)0);
                mem.WriteU16(c.S1 + 82, (ushort)0);
                c.V1 = unchecked(c.V1 + 1);  // addiu
                mem.WriteU16(c.S1 + 46, (ushort)c.V1);
                goto L_ReturnWithS4;
            }
            // In substep 1, a nonzero TE1_UnkCollisionFunc3 result (table 6756) moves to substep
            // 2, and TE1_CheckFieldCollision with table 6780 and A1 = 2 runs on every call
            // regardless.
            c.A0 = 2149056512u; // lui
            c.A0 = unchecked(c.A0 + 6756u);  // addiu
            c.RA = 2149361004u;
            TE1_UnkCollisionFunc3(c, m);
            if (c.V0 != 0) {
                c.V0 = mem.ReadU16(c.S1 + 46);
                c.V0 = unchecked(c.V0 + 1);  // addiu
                mem.WriteU16(c.S1 + 46, (ushort)c.V0);
            }
            c.A0 = 2149056512u; // lui
            c.A0 = unchecked(c.A0 + 6780u);  // addiu
            c.A1 = 2u;  // addiu
            c.RA = 2149361044u;
            TE1_CheckFieldCollision(c, m);
            goto L_ReturnWithS4;
        // Waits until the table-6624 animation returns zero, then calls 0x801C4578 with A0 = 3.
        L_JumpLanding:
            c.A0 = 2149056512u; // lui
            c.A0 = unchecked(c.A0 + 6624u);  // addiu
            c.A1 = c.S1;
            c.RA = 2149361068u;
            TE1_AnimateEntity(c, m);
            if (c.V0 != 0) goto L_ReturnWithS4;
            c.A0 = 3u;  // addiu
            c.RA = 2149361084u;
            Dispatcher.Call(c, m, 0x801C4578u);
            goto L_ReturnWithS4;
        // +20 is refreshed with the inverted side bit before TE1_UnkCollisionFunc2 (table 6772);
        // then the sign bit of +8 XOR +20 picks the animation: nonzero uses 6552 and zero uses
        // 6568. For example, +8 = -32768 with +20 = 1 gives 0 and selects 6568.
        L_801CA5C4:
            c.RA = 2149361100u;
            TE1_GetSideToPlayer(c, m);
            c.A0 = 2149056512u; // lui
            c.A0 = unchecked(c.A0 + 6772u);  // addiu
            c.V0 = c.V0 & 1;  // andi
            c.V0 = c.V0 ^ 1;  // xori
            mem.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.RA = 2149361124u;
            TE1_UnkCollisionFunc2(c, m);
            c.V0 = mem.ReadU32(c.S1 + 8);
            c.V1 = mem.ReadU16(c.S1 + 20);
            c.V0 = c.V0 >> 31; // srl
            c.V0 = c.V0 ^ c.V1;  // xor
            c.A0 = 2149056512u; // lui
            c.A0 = unchecked(c.A0 + 6568u);  // addiu
            if (c.V0 != 0) {
                c.A0 = 2149056512u; // lui
                c.A0 = unchecked(c.A0 + 6552u);  // addiu
            }
            c.A1 = c.S1;
            c.RA = 2149361172u;
            TE1_AnimateEntity(c, m);
            c.V1 = mem.ReadU16(c.S1 + 46);
            // Substep 0 sets +8 to 32768 and moves to 1 once the offset reaches 33; substep 1 sets
            // +8 to -32768 and moves back to 0 once the offset is below -32. Other substeps skip
            // to L_CheckTimer without storing V0.
            if (c.V1 == 0) {
                c.V0 = 1u;  // addiu
            } else {
                c.V0 = 1u;  // addiu
                if (c.V1 == c.V0) {
                    c.V0 = 4294934528u;
                    goto L_MoveLeft;
                }
                c.V0 = 4294934528u;
                goto L_CheckTimer;
            }
            c.V0 = 32768u;
            mem.WriteU32(c.S1 + 8, c.V0);
            // The offset is the global halfword + +2 - +156, sign-extended from 16 bits by the
            // shift pair; with +156 = 500 and a sum of 533 it is 33, which switches to substep 1.
            c.V0 = 2147942400u; // lui
            c.V0 = mem.ReadU16(c.V0 + 11070);
            c.V1 = mem.ReadU16(c.S1 + 2);
            c.A0 = mem.ReadU16(c.S1 + 156);
            c.V0 = unchecked(c.V0 + c.V1);  // addu
            c.V0 = unchecked(c.V0 - c.A0);  // subu
            c.V0 = c.V0 << 16; // sll
            c.V0 = (uint)((int)c.V0 >> 16); // sra
            c.V0 = (uint)((int)c.V0 < 33 ? 1 : 0); // slti
            if (c.V0 != 0) goto L_CheckTimer;
            c.V0 = mem.ReadU16(c.S1 + 46);
            c.V0 = unchecked(c.V0 + 1);  // addiu
            goto L_StoreSubstep;
        L_MoveLeft:
            mem.WriteU32(c.S1 + 8, c.V0);
            c.V0 = 2147942400u; // lui
            c.V0 = mem.ReadU16(c.V0 + 11070);
            c.V1 = mem.ReadU16(c.S1 + 2);
            c.A0 = mem.ReadU16(c.S1 + 156);
            c.V0 = unchecked(c.V0 + c.V1);  // addu
            c.V0 = unchecked(c.V0 - c.A0);  // subu
            c.V0 = c.V0 << 16; // sll
            c.V0 = (uint)((int)c.V0 >> 16); // sra
            c.V0 = (uint)((int)c.V0 < -32 ? 1 : 0); // slti
            if (c.V0 == 0) goto L_CheckTimer;
            c.V0 = mem.ReadU16(c.S1 + 46);
            c.V0 = unchecked(c.V0 - 1u);  // addiu
        L_StoreSubstep:
            mem.WriteU16(c.S1 + 46, (ushort)c.V0);
        // While byte +124 is nonzero it is decremented and the call ends; at zero, both signed
        // results must be small (0x801C39E4 below 48 and func_801C3A20 below 32) before 0x801C4578
        // is called with A0 = 4.
        L_CheckTimer:
            c.V0 = mem.ReadU8(c.S1 + 124);
            if (c.V0 != 0) {
                c.V0 = mem.ReadU8(c.S1 + 124);
                c.V0 = unchecked(c.V0 - 1u);  // addiu
                mem.WriteU8(c.S1 + 124, (byte)c.V0);
                goto L_ReturnWithS4;
            }
            c.RA = 2149361376u;
            Dispatcher.Call(c, m, 0x801C39E4u);
            c.V0 = (uint)((int)c.V0 < 48 ? 1 : 0); // slti
            if (c.V0 == 0) goto L_ReturnWithS4;
            c.RA = 2149361396u;
            func_801C3A20(c, m);
            c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0); // slti
            if (c.V0 == 0) goto L_ReturnWithS4;
            c.A0 = 4u;  // addiu
            c.RA = 2149361416u;
            Dispatcher.Call(c, m, 0x801C4578u);
            goto L_ReturnWithS4;
        // Calls the function whose address is stored in the global word at 2147745792 - 14632 with
        // A0 = 1581, then spawns up to seven children; the first failed allocation leaves the loop
        // for L_SpawnChild.
        L_801CA710:
            c.A0 = 1581u;  // addiu
            c.S2 = 0u;  // addu
            c.V0 = 2147745792u; // lui
            c.V0 = mem.ReadU32(c.V0 - 14632u);
            c.S3 = 2149056512u; // lui
            c.S3 = unchecked(c.S3 + 6716u);  // addiu
            c.S4 = 0u;  // addu
            c.RA = 2149361456u;
            Dispatcher.Call(c, m, c.V0);
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A0 = 2148007936u; // lui
                c.A0 = unchecked(c.A0 - 11512u);  // addiu
                c.A1 = unchecked(c.A0 + 6016u);  // addiu
                c.RA = 2149361472u;
                TE1_AllocEntity(c, m);
                c.S0 = c.V0; // addu
                if (c.S0 == 0) {
                    c.A0 = 24u;  // addiu
                    goto L_SpawnChild;
                }
                c.A0 = 24u;  // addiu
                c.A1 = c.S0; // addu
                c.RA = 2149361492u;
                // Each child is built by TE1_CreateEntityFromCurrentEntity with A0 = 24; it gets
                // its index in +48, a copy of the parent's +20, and byte +136 from the byte table
                // at 6652 + index.
                TE1_CreateEntityFromCurrentEntity(c, m);
                c.V0 = mem.ReadU16(c.S1 + 20);
                mem.WriteU16(c.S0 + 48, (ushort)c.S2);
                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.At = 2149056512u; // lui
                c.At = unchecked(c.At + c.S2);  // addu
                c.V0 = mem.ReadU8(c.At + 6652);
                mem.WriteU8(c.S0 + 136, (byte)c.V0);
                // The child's +2 is offset by the halfword read through S3 (table 6716, 2 bytes
                // per child): subtracted when the parent's +20 is nonzero and added when it is
                // zero.
                c.V0 = mem.ReadU16(c.S1 + 20);
                if (c.V0 != 0) {
                    c.V0 = mem.ReadU16(c.S0 + 2);
                    c.V1 = mem.ReadU16(c.S3);
                    c.V0 = unchecked(c.V0 - c.V1);  // subu
                } else {
                    c.V0 = mem.ReadU16(c.S0 + 2);
                    c.V1 = mem.ReadU16(c.S3);
                    c.V0 = unchecked(c.V0 + c.V1);  // addu
                }
                mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                // The child's +6 gains the halfword at 6732 + 2 * index (via S4), and +8 and +12
                // take words from the tables at 6660 and 6688 at 4 * index.
                c.V0 = mem.ReadU16(c.S0 + 6);
                c.At = 2149056512u; // lui
                c.At = unchecked(c.At + c.S4);  // addu
                c.V1 = mem.ReadU16(c.At + 6732);
                c.S4 = unchecked(c.S4 + 2);  // addiu
                c.V0 = unchecked(c.V0 + c.V1);  // addu
                c.V1 = c.S2 << 2; // sll
                mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                c.At = 2149056512u; // lui
                c.At = unchecked(c.At + c.V1);  // addu
                c.V0 = mem.ReadU32(c.At + 6660);
                c.S3 = unchecked(c.S3 + 2);  // addiu
                mem.WriteU32(c.S0 + 8, c.V0);
                c.At = 2149056512u; // lui
                c.At = unchecked(c.At + c.V1);  // addu
                c.V0 = mem.ReadU32(c.At + 6688);
                c.S2 = unchecked(c.S2 + 1);  // addiu
                mem.WriteU32(c.S0 + 12, c.V0);
                // The child's final +48 is its index ORed with the parent's +48 shifted left by 8;
                // parent +48 = 1 and index 2 give 258. It is written inside the loop, or after the
                // break for the seventh child.
                c.V0 = mem.ReadU16(c.S1 + 48);
                c.V1 = mem.ReadU16(c.S0 + 48);
                c.V0 = c.V0 << 8; // sll
                c.V1 = c.V1 | c.V0;  // or
                c.V0 = (uint)((int)c.S2 < 7 ? 1 : 0); // slti
                if (c.V0 == 0) break;
                mem.WriteU16(c.S0 + 48, (ushort)c.V1);
            }
            mem.WriteU16(c.S0 + 48, (ushort)c.V1);
        // With a nonzero +48, an entity is created at S1 + 188 with A0 = 10; S1 + 236 is that
        // entity's +48, set to 19 for an odd parent +48 or 26 for an even one, then given bit 15,
        // so 32787 or 32794.
        L_SpawnChild:
            c.V0 = mem.ReadU16(c.S1 + 48);
            if (c.V0 == 0) {
                c.S0 = unchecked(c.S1 + 188u);  // addiu
            } else {
                c.S0 = unchecked(c.S1 + 188u);  // addiu
                c.A0 = 10u;  // addiu
                c.A1 = c.S1; // addu
                c.A2 = c.S0; // addu
                c.RA = 2149361708u;
                TE1_CreateEntityFromEntity(c, m);
                c.V0 = mem.ReadU16(c.S1 + 48);
                c.V0 = c.V0 & 1;  // andi
                if (c.V0 != 0) {
                    c.V0 = 19u;  // addiu
                } else {
                    c.V0 = 19u;  // addiu
                    c.V0 = 26u;  // addiu
                }
                mem.WriteU16(c.S1 + 236, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 48);
                c.V1 = 2149056512u; // lui
                c.V1 = mem.ReadU32(c.V1 + 6548u);
                c.V0 = c.V0 | 32768;  // ori
                mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                // The parent's +48 is ORed into the global word at 6548, the same word L_801CA250
                // tests to destroy a later entity with overlapping bits.
                c.V0 = mem.ReadU16(c.S1 + 48);
                c.V0 = c.V0 | c.V1;  // or
                c.At = 2149056512u; // lui
                mem.WriteU32(c.At + 6548u, c.V0);
            }
        // Destroys the entity in S1 and falls through to L_ReturnWithS4.
        L_Destroy:
            c.A0 = c.S1; // addu
            c.RA = 2149361784u;
            TE1_DestroyEntity(c, m);
        // Reloads RA from +36 and S0–S4 from +16..+32 of the current SP, then pops 40 bytes.
        L_ReturnWithS4:
            c.RA = mem.ReadU32(c.SP + 36);
            c.S4 = mem.ReadU32(c.SP + 32);
            c.S3 = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = unchecked(c.SP + 40);  // addiu
            return;
        // Initialises with table 2576; a zero +48 exits at once. Otherwise it sets byte +71 = 3,
        // +18 = -1, +62 = 32767, +60 = 1, step +44 = 6 and +86 = 0.
        L_801CAA60:
            c.A0 = 2149056512u; // lui
            c.A0 = unchecked(c.A0 + 2576u);  // addiu
            c.RA = 2149362288u;
            TE1_InitializeEntity(c, m);
            c.V0 = mem.ReadU16(c.S1 + 48);
            if (c.V0 == 0) {
                c.V0 = 3u;  // addiu
                goto L_801CAFA4;
            }
            c.V0 = 3u;  // addiu
            mem.WriteU8(c.S1 + 71, (byte)c.V0);
            c.V0 = uint.MaxValue;  // addiu
            mem.WriteU16(c.S1 + 18, (ushort)c.V0);
            c.V0 = 32767u;  // addiu
            mem.WriteU16(c.S1 + 62, (ushort)c.V0);
            c.V0 = 1u;  // addiu
            mem.WriteU16(c.S1 + 60, (ushort)c.V0);
            c.V0 = 6u;  // addiu
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            mem.WriteU16(c.S1 + 86, (ushort)0);
            goto L_801CAFA4;
        // When bit 0 of TE1_UnkCollisionFunc3 (table 6872) is set, +20 takes the inverted side
        // bit, +130 = 32, +128 = 64 and the step advances.
        L_801CAAAC:
            c.A0 = 2149056512u; // lui
            c.A0 = unchecked(c.A0 + 6872u);  // addiu
            c.RA = 2149362364u;
            TE1_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 1;  // andi
            if (c.V0 == 0) goto L_801CAFA4;
            c.RA = 2149362384u;
            TE1_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1;  // andi
            c.V0 = c.V0 ^ 1;  // xori
            mem.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.V0 = 32u;  // addiu
            mem.WriteU16(c.S1 + 130, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 44);
            c.V1 = 64u;  // addiu
            mem.WriteU16(c.S1 + 128, (ushort)c.V1);
            c.V0 = unchecked(c.V0 + 1);  // addiu
            mem.WriteU16(c.S1 + 44, (ushort)c.V0);
            goto L_801CAFA4;
        L_801CAAFC:
            c.V1 = mem.ReadU16(c.S1 + 46);
            if (c.V1 == 0) {
                c.V0 = 1u;  // addiu
            } else {
                c.V0 = 1u;  // addiu
                if (c.V1 != c.V0) goto L_801CAFA4;
                goto L_TurnAround;
            }
            // Substep 0 writes +86 = 1 on every call; only a Random_te1 result of exactly 0,
            // tested unmasked, clears +80/+82 and moves to substep 1.
            c.V0 = 1u;  // addiu
            mem.WriteU16(c.S1 + 86, (ushort)c.V0);
            c.RA = 2149362472u;
            Random_te1(c, m);
            if (c.V0 == 0) {
                c.V0 = mem.ReadU16(c.S1 + 46);
                mem.WriteU16(c.S1 + 82, (ushort)0);
                mem.WriteU16(c.S1 + 80, (ushort)0);
                c.V0 = unchecked(c.V0 + 1);  // addiu
                mem.WriteU16(c.S1 + 46, (ushort)c.V0);
            }
            // +130 is tested before +128. A zero +130 calls 0x801C4578 with A0 = 3; otherwise it
            // is decremented, then a zero +128 calls with A0 = 4, else +128 is decremented and
            // sound 1938 plays. Starting from 32/64 in substep 0, the 33rd call makes the A0 = 3
            // call.
            c.V0 = unchecked((uint)(int)(short)mem.ReadU16(c.S1 + 130));
            if (c.V0 != 0) {
                c.A0 = c.V0; // addu
            } else {
                c.A0 = c.V0; // addu
                c.A0 = 3u;  // addiu
                c.RA = 2149362524u;
                Dispatcher.Call(c, m, 0x801C4578u);
                goto L_801CAFA4;
            }
            c.V1 = unchecked((uint)(int)(short)mem.ReadU16(c.S1 + 128));
            c.V0 = unchecked(c.A0 - 1u);  // addiu
            mem.WriteU16(c.S1 + 130, (ushort)c.V0);
            if (c.V1 != 0) {
                c.V0 = c.V1; // addu
            } else {
                c.V0 = c.V1; // addu
                c.A0 = 4u;  // addiu
                c.RA = 2149362560u;
                Dispatcher.Call(c, m, 0x801C4578u);
                goto L_801CAFA4;
            }
            c.V0 = unchecked(c.V0 - 1u);  // addiu
            mem.WriteU16(c.S1 + 128, (ushort)c.V0);
            c.A0 = 1938u;  // addiu
            c.RA = 2149362584u;
            TE1_PlaySfxPositional(c, m);
            goto L_801CAFA4;
        // Waits for the table-6792 animation to return zero, then stores the inverted side bit at
        // +20 and steps the substep back by one.
        L_TurnAround:
            c.A0 = 2149056512u; // lui
            c.A0 = unchecked(c.A0 + 6792u);  // addiu
            c.A1 = c.S1;
            c.RA = 2149362608u;
            TE1_AnimateEntity(c, m);
            if (c.V0 != 0) goto L_801CAFA4;
            c.RA = 2149362624u;
            TE1_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1;  // andi
            c.V1 = mem.ReadU16(c.S1 + 46);
            c.V0 = c.V0 ^ 1;  // xori
            mem.WriteU16(c.S1 + 20, (ushort)c.V0);
            c.V1 = unchecked(c.V1 - 1u);  // addiu
            mem.WriteU16(c.S1 + 46, (ushort)c.V1);
            goto L_801CAFA4;
        // Substep 0 launches, 1 handles movement and probes, 2 runs L_Bounce, and other values
        // return; the A1 = S1 set on the 2 path is what L_Bounce's animation call uses.
        L_801CABDC:
            c.V1 = mem.ReadU16(c.S1 + 46);
            c.V0 = 1u;  // addiu
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0); // slti
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0); // slti
                if (c.V0 != 0) {
                    if (c.V1 != 0) goto L_801CAFA4;
                } else {
                    c.V0 = 2u;  // addiu
                    if (c.V1 == c.V0) {
                        c.A1 = c.S1; // addu
                        goto L_Bounce;
                    }
                    c.A1 = c.S1; // addu
                    goto L_801CAFA4;
                }
                c.A0 = 2149056512u; // lui
                c.A0 = unchecked(c.A0 + 6804u);  // addiu
                c.A1 = c.S1;
                c.RA = 2149362728u;
                TE1_AnimateEntity(c, m);
                if (c.V0 != 0) goto L_801CAFA4;
                // r = random & 3 picks an 8-byte entry at 6948 + 8r. Its first word goes to +8
                // (negated when +20 is zero) and its second (6952 + 8r) to +12; r = 2 reads 6964
                // and 6968. Box, sound 1713 and substep 1 follow.
                c.RA = 2149362744u;
                Random_te1(c, m);
                c.V0 = c.V0 & 3;  // andi
                c.V1 = c.V0 << 3; // sll
                c.At = 2149056512u; // lui
                c.At = unchecked(c.At + c.V1);  // addu
                c.A0 = mem.ReadU32(c.At + 6948);
                c.V0 = mem.ReadU16(c.S1 + 20);
                if (c.V0 != 0) {
                    mem.WriteU32(c.S1 + 8, c.A0);
                } else {
                    mem.WriteU32(c.S1 + 8, c.A0);
                    c.V0 = unchecked(0u - c.A0);  // subu
                    mem.WriteU32(c.S1 + 8, c.V0);
                }
                c.A0 = 1713u;  // addiu
                c.At = 2149056512u; // lui
                c.At = unchecked(c.At + c.V1);  // addu
                c.V1 = mem.ReadU32(c.At + 6952);
                c.V0 = 1u;  // addiu
                mem.WriteU16(c.S1 + 16, (ushort)c.V0);
                c.V0 = 4294967289u;  // addiu
                mem.WriteU16(c.S1 + 18, (ushort)c.V0);
                c.V0 = 7u;  // addiu
                mem.WriteU8(c.S1 + 70, (byte)c.V0);
                c.V0 = 12u;  // addiu
                mem.WriteU8(c.S1 + 71, (byte)c.V0);
                mem.WriteU32(c.S1 + 12, c.V1);
                c.RA = 2149362844u;
                TE1_PlaySfxPositional(c, m);
                c.V0 = mem.ReadU16(c.S1 + 46);
                c.V0 = unchecked(c.V0 + 1);  // addiu
                mem.WriteU16(c.S1 + 46, (ushort)c.V0);
                goto L_801CAFA4;
            }
            // The probe x is the signed +2 moved 16 toward the sign of +8, and left as is when +8
            // is zero; the probe y is the signed +6.
            c.V0 = mem.ReadU32(c.S1 + 8);
            c.S2 = unchecked((uint)(int)(short)mem.ReadU16(c.S1 + 2));
            if ((int)c.V0 > 0) {
                c.S2 = unchecked(c.S2 + 16);  // addiu
            }
            if ((int)c.V0 >= 0) {
                c.A2 = unchecked(c.SP + 16);  // addiu
            } else {
                c.A2 = unchecked(c.SP + 16);  // addiu
                c.S2 = unchecked(c.S2 - 16u);  // addiu
            }
            c.A0 = c.S2; // addu
            c.A3 = 0u;  // addu
            // Calls the function stored at 2147745792 - 14664 with (x, y, SP + 16, 0); bit 0 of
            // the word it leaves at SP + 16 zeroes +8. When +12 is negative, a second call at y -
            // 16 may zero +12 the same way.
            c.S3 = 2147745792u; // lui
            c.S3 = unchecked(c.S3 - 14664u);  // addiu
            c.S0 = unchecked((uint)(int)(short)mem.ReadU16(c.S1 + 6));
            c.V0 = mem.ReadU32(c.S3);
            c.A1 = c.S0; // addu
            c.RA = 2149362932u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 1;  // andi
            if (c.V0 != 0) {
                mem.WriteU32(c.S1 + 8, 0u);
            }
            c.V0 = mem.ReadU32(c.S1 + 12);
            if ((int)c.V0 >= 0) {
                c.A0 = c.S2; // addu
            } else {
                c.A0 = c.S2; // addu
                c.A1 = unchecked(c.S0 - 16u);  // addiu
                c.A2 = unchecked(c.SP + 16);  // addiu
                c.V0 = mem.ReadU32(c.S3);
                c.A3 = 0u;  // addu
                c.RA = 2149362996u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 1;  // andi
                if (c.V0 != 0) {
                    mem.WriteU32(c.S1 + 12, 0u);
                }
            }
            // When bit 0 of TE1_UnkCollisionFunc3 (table 6872) is set, func_801C4598 runs with A0
            // = 2.
            c.A0 = 2149056512u; // lui
            c.A0 = unchecked(c.A0 + 6872u);  // addiu
            c.RA = 2149363036u;
            TE1_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 1;  // andi
            if (c.V0 != 0) {
                c.A0 = 2u;  // addiu
                c.RA = 2149363056u;
                func_801C4598(c, m);
            }
            // The sign of +12 picks +86: negative stores only 4, and zero or positive stores 5
            // together with +16 = +18 = -4, +70 = 8 and +71 = 10.
            c.V0 = mem.ReadU32(c.S1 + 12);
            if ((int)c.V0 >= 0) {
                c.V0 = 5u;  // addiu
            } else {
                c.V0 = 5u;  // addiu
                c.V0 = 4u;  // addiu
                mem.WriteU16(c.S1 + 86, (ushort)c.V0);
                goto L_801CAFA4;
            }
            mem.WriteU16(c.S1 + 86, (ushort)c.V0);
            c.V0 = 4294967292u;  // addiu
            mem.WriteU16(c.S1 + 16, (ushort)c.V0);
            mem.WriteU16(c.S1 + 18, (ushort)c.V0);
            c.V0 = 8u;  // addiu
            mem.WriteU8(c.S1 + 70, (byte)c.V0);
            c.V0 = 10u;  // addiu
            mem.WriteU8(c.S1 + 71, (byte)c.V0);
            goto L_801CAFA4;
        // Each call rewrites +18 = 2, +16 = 0, +70 = 9 and +71 = 10 before animating with table
        // 6820. When that returns zero, +130 takes the halfword at 6916 + 2 * (random & 7) and
        // 0x801C4578 is called with A0 = 2.
        L_Bounce:
            c.A0 = 2149056512u; // lui
            c.A0 = unchecked(c.A0 + 6820u);  // addiu
            c.V0 = 2u;  // addiu
            mem.WriteU16(c.S1 + 18, (ushort)c.V0);
            c.V0 = 9u;  // addiu
            mem.WriteU8(c.S1 + 70, (byte)c.V0);
            c.V0 = 10u;  // addiu
            mem.WriteU16(c.S1 + 16, (ushort)0);
            mem.WriteU8(c.S1 + 71, (byte)c.V0);
            c.RA = 2149363160u;
            TE1_AnimateEntity(c, m);
            if (c.V0 != 0) goto L_801CAFA4;
            c.RA = 2149363176u;
            Random_te1(c, m);
            c.V0 = c.V0 & 7;  // andi
            c.V0 = c.V0 << 1; // sll
            c.At = 2149056512u; // lui
            c.At = unchecked(c.At + c.V0);  // addu
            c.V0 = mem.ReadU16(c.At + 6916);
            c.A0 = 2u;  // addiu
            mem.WriteU16(c.S1 + 130, (ushort)c.V0);
            c.RA = 2149363208u;
            Dispatcher.Call(c, m, 0x801C4578u);
            goto L_801CAFA4;
        // Substep 0 spawns, 1 animates, 2 waits on the child, 3 recovers, and other values return.
        L_801CAE10:
            c.V1 = mem.ReadU16(c.S1 + 46);
            c.V0 = 1u;  // addiu
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0); // slti
            } else {
                c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0); // slti
                if (c.V0 != 0) {
                    if (c.V1 != 0) goto L_801CAFA4;
                } else {
                    c.V0 = 2u;  // addiu
                    if (c.V1 == c.V0) {
                        c.V0 = 3u;  // addiu
                        goto L_WaitChild;
                    }
                    c.V0 = 3u;  // addiu
                    if (c.V1 != c.V0) goto L_801CAFA4;
                    goto L_Recover;
                }
                // The substep is advanced before allocating, so it moves on whether or not a child
                // is made; this allocation uses 2148007936 - 23544 as its base, not the - 11512
                // used elsewhere.
                c.A0 = 2148007936u; // lui
                c.A0 = unchecked(c.A0 - 23544u);  // addiu
                c.V0 = mem.ReadU16(c.S1 + 46);
                c.A1 = unchecked(c.A0 + 6016u);  // addiu
                c.V0 = unchecked(c.V0 + 1);  // addiu
                mem.WriteU16(c.S1 + 46, (ushort)c.V0);
                c.RA = 2149363312u;
                TE1_AllocEntity(c, m);
                // On success the child is created with A0 = 25, gets +48 = 1, a copy of +20 and
                // the parent's +36 plus one, and its pointer is kept at +136 for L_WaitChild. On
                // failure 0x801C4578 is called with A0 = 2 and +136 is cleared.
                c.S0 = c.V0; // addu
                if (c.S0 == 0) {
                    c.A0 = 25u;  // addiu
                } else {
                    c.A0 = 25u;  // addiu
                    c.A1 = c.S1; // addu
                    c.A2 = c.S0; // addu
                    c.RA = 2149363336u;
                    TE1_CreateEntityFromEntity(c, m);
                    c.V1 = mem.ReadU16(c.S1 + 20);
                    c.V0 = 1u;  // addiu
                    mem.WriteU16(c.S0 + 48, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 20, (ushort)c.V1);
                    c.V0 = mem.ReadU16(c.S1 + 36);
                    c.V0 = unchecked(c.V0 + 1);  // addiu
                    mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                    mem.WriteU32(c.S1 + 136, c.S0);
                    goto L_801CAFA4;
                }
                c.A0 = 2u;  // addiu
                c.RA = 2149363384u;
                Dispatcher.Call(c, m, 0x801C4578u);
                mem.WriteU32(c.S1 + 136, 0u);
                goto L_801CAFA4;
            }
            // Animates with table 6824; when that returns zero, sound 1647 plays and func_801C4598
            // runs with A0 = 2.
            c.A0 = 2149056512u; // lui
            c.A0 = unchecked(c.A0 + 6824u);  // addiu
            c.A1 = c.S1;
            c.RA = 2149363408u;
            TE1_AnimateEntity(c, m);
            if (c.V0 != 0) goto L_801CAFA4;
            c.A0 = 1647u;  // addiu
            c.RA = 2149363424u;
            TE1_PlaySfxPositional(c, m);
            c.A0 = 2u;  // addiu
            c.RA = 2149363432u;
            func_801C4598(c, m);
            goto L_801CAFA4;
        // Animates the child stored at +136, not this entity, with table 6844; when it finishes,
        // the child is destroyed, +136 is cleared and func_801C4598 runs with A0 = 3.
        L_WaitChild:
            c.S0 = mem.ReadU32(c.S1 + 136);
            c.A0 = 2149056512u; // lui
            c.A0 = unchecked(c.A0 + 6844u);  // addiu
            c.A1 = c.S0;
            c.RA = 2149363460u;
            TE1_AnimateEntity(c, m);
            if (c.V0 != 0) goto L_801CAFA4;
            c.A0 = c.S0; // addu
            c.RA = 2149363476u;
            TE1_DestroyEntity(c, m);
            mem.WriteU32(c.S1 + 136, 0u);
            c.A0 = 3u;  // addiu
            c.RA = 2149363488u;
            func_801C4598(c, m);
            goto L_801CAFA4;
        // Waits for the table-6836 animation to return zero, calls 0x801C4578 with A0 = 2, then
        // loads +128 with the halfword at 6932 + 2 * (random & 7).
        L_Recover:
            c.A0 = 2149056512u; // lui
            c.A0 = unchecked(c.A0 + 6836u);  // addiu
            c.A1 = c.S1;
            c.RA = 2149363512u;
            TE1_AnimateEntity(c, m);
            if (c.V0 != 0) goto L_801CAFA4;
            c.A0 = 2u;  // addiu
            c.RA = 2149363528u;
            Dispatcher.Call(c, m, 0x801C4578u);
            c.RA = 2149363536u;
            Random_te1(c, m);
            c.V0 = c.V0 & 7;  // andi
            c.V0 = c.V0 << 1; // sll
            c.At = 2149056512u; // lui
            c.At = unchecked(c.At + c.V0);  // addu
            c.V0 = mem.ReadU16(c.At + 6932);
            mem.WriteU16(c.S1 + 128, (ushort)c.V0);
            goto L_801CAFA4;
        // The index is the signed +86 minus 9 over 4-byte entries at 6888: the halfword goes to
        // +16 and the byte at +2 within the entry goes to byte +70. +86 = 9, as set in L_801C9CDC,
        // reads the first entry, and 10 reads 6892/6894.
        L_801CAF6C:
            c.V0 = unchecked((uint)(int)(short)mem.ReadU16(c.S1 + 86));
            c.V0 = unchecked(c.V0 - 9u);  // addiu
            c.V1 = c.V0 << 2; // sll
            c.At = 2149056512u; // lui
            c.At = unchecked(c.At + c.V1);  // addu
            c.V0 = mem.ReadU16(c.At + 6888);
            mem.WriteU16(c.S1 + 16, (ushort)c.V0);
            c.At = 2149056512u; // lui
            c.At = unchecked(c.At + c.V1);  // addu
            c.V0 = mem.ReadU8(c.At + 6890);
            mem.WriteU8(c.S1 + 70, (byte)c.V0);
        // Reloads RA and S0–S3 from +72..+88 of the current SP and pops 96 bytes; the SP + 16 word
        // used by the probes in L_801CABDC lies inside this span.
        L_801CAFA4:
            c.RA = mem.ReadU32(c.SP + 88);
            c.S3 = mem.ReadU32(c.SP + 84);
            c.S2 = mem.ReadU32(c.SP + 80);
            c.S1 = mem.ReadU32(c.SP + 76);
            c.S0 = mem.ReadU32(c.SP + 72);
            c.SP = unchecked(c.SP + 96);  // addiu
        }
    }
}
