/*
 * Runs per-call updates for two kinds of entity, each addressed by A0, with register state held in
 * a CpuContext and memory reached through PSMemory. func_us_801AABA4 is a step machine. Step 0
 * binds a 52-byte record from a shared array. Step 1 waits for a contact result from
 * GetPlayerCollisionWith_top, plays three timed table-copy passes and then calls SetStep_top. Step
 * 2 moves the entity with MoveEntity_top and carries other halfwords along by the distance it
 * moved. Every path that doesn't destroy the entity ends by advancing a 0–8 counter and rewriting
 * the record's four positions; EntityLionLamp_top animates and toggles a halfword, or in step 255
 * prints and adjusts a value from two bits of a global halfword.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_top {
    /// <summary>
    /// Updates the entity whose address arrives in A0 and stays in S0 for the whole call; the
    /// halfword at +44 picks the step and the one at +46 the substep. A 48-byte stack frame holds
    /// S0–S3 and RA, so every exit has to pass through the shared epilogue that reloads them.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_us_801AABA4(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
            c.SP = c.SP - 48u;
            a.WriteU32(c.SP + 24u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 40u, c.RA);
            a.WriteU32(c.SP + 36u, c.S3);
            a.WriteU32(c.SP + 32u, c.S2);
            a.WriteU32(c.SP + 28u, c.S1);
            // Before the step switch a global word is refreshed on every call: 1024 while the step
            // is still 0, otherwise the sign-extended halfword at +134, which the previous call's
            // tail set to the +6 position plus a global halfword. Example: +134 holding 300 writes
            // 300.
            c.V0 = a.ReadU16(c.S0 + 44u);
            if (c.V0 == (uint)0) {
                c.V0 = (uint)1024;
            }
            else {
                c.V0 = (uint)1024;
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 134u);
            }
            c.At = (uint)2149318656u;
            a.WriteU32(c.At - 15084u, c.V0);
            // Step dispatch: 1 goes to the contact wait below this block, 0 runs initialization, 2
            // jumps to the movement code, and any other value goes straight to the common tail.
            // The step is read as an unsigned halfword, so the "below 2 but not 0" branch can't be
            // taken.
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.S1 = (uint)1;
            if (c.V1 == c.S1) {
                c.V0 = (uint)((int)c.V1 < (int)2 ? 1 : 0);
            }
            else {
                c.V0 = (uint)((int)c.V1 < (int)2 ? 1 : 0);
                if (c.V0 != (uint)0) {
                    if (c.V1 != (uint)0) {
                        goto L12;
                    }
                }
                else {
                    c.V0 = (uint)2;
                    if (c.V1 != c.V0) {
                        goto L12;
                    }
                    goto L4;
                }
                // Step 0: InitializeEntity_top gets a table address in A0, then fields are seeded:
                // +86 = 12, +60 = 1, +136 = 0. The byte at +126 takes bit 0 of the byte at +48.
                c.A0 = (uint)2149056512u;
                c.A0 = c.A0 + (uint)2560u;
                c.RA = (uint)2149231656u;
                InitializeEntity_top(c, m);
                c.V0 = (uint)12;
                a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                c.V0 = a.ReadU8(c.S0 + 48u);
                c.A3 = (uint)1;
                a.WriteU16(c.S0 + 60u, (ushort)c.A3);
                a.WriteU16(c.S0 + 136u, (ushort)0);
                c.V0 = c.V0 & (uint)1;
                a.WriteU8(c.S0 + 126u, (byte)c.V0);
                // The +6 position starts at 431 minus a global halfword, and the tail adds that
                // same global back when it rebuilds +134. Example: global 100 gives +6 = 331 and
                // +134 = 431.
                c.V1 = (uint)2147942400u;
                c.V1 = (uint)a.ReadU16(c.V1 + 12434u);
                c.V0 = (uint)431;
                c.V0 = c.V0 - c.V1;
                a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                // Step 1's finishing code writes 1 into this global byte. An entity initialized
                // after that starts directly in step 2, substep 1, with the final table state
                // already applied; otherwise it starts in step 1.
                c.V0 = (uint)2147745792u;
                c.V0 = (uint)a.ReadU8(c.V0 - 16769u);
                c.V0 = c.V0 & (uint)1;
                if (c.V0 == (uint)0) {
                    c.A1 = (uint)0;
                }
                else {
                    c.A1 = (uint)0;
                    c.A0 = (uint)2149056512u;
                    c.A0 = c.A0 + (uint)3288u;
                    c.A2 = (uint)2147745792u;
                    c.A2 = c.A2 - (uint)16124u;
                    c.V0 = (uint)2;
                    a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    a.WriteU16(c.S0 + 46u, (ushort)c.A3);
                    // Runs exactly 8 times over 3-byte records from the table at +3288. Each pass
                    // copies the halfword slot named by the record's third byte into the slot
                    // named by its first byte, both indexed from A2. This matches the state step 1
                    // reaches after its last timed pass.
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V1 = a.ReadU8(c.A0);
                        c.V0 = a.ReadU8(c.A0 + 2u);
                        c.A1 = c.A1 + 1u;
                        c.V1 = c.V1 << 1;
                        c.V0 = c.V0 << 1;
                        c.V0 = c.V0 + c.A2;
                        c.V0 = (uint)a.ReadU16(c.V0);
                        c.V1 = c.V1 + c.A2;
                        a.WriteU16(c.V1, (ushort)c.V0);
                        c.V0 = (uint)((int)c.A1 < (int)8 ? 1 : 0);
                        if (c.V0 == (uint)0) {
                            break;
                        }
                        c.A0 = c.A0 + 3u;
                    }
                    c.A0 = c.A0 + (uint)3;
                    c.A0 = (uint)4;
                    goto L0;
                }
                // Only the step is set to 1 here; the substep is not written.
                a.WriteU16(c.S0 + 44u, (ushort)c.A3);
                c.A0 = (uint)4;
        L0:
                a.WriteU8(c.S0 + 124u, (byte)0);
                c.V0 = (uint)2147745792u;
                // Calls a function pointer held in a global slot with A0 = 4 and A1 = 1. Its
                // result is sign-extended from 16 bits and used as a record index. A result of -1
                // makes the entity call DestroyEntity_top and return without touching any record.
                c.V0 = (uint)a.ReadU32(c.V0 - 14408u);
                c.A1 = (uint)1;
                c.RA = (uint)2149231848u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)4294967295;
                if (c.A0 != c.V0) {
                    c.V0 = c.A0 << 1;
                }
                else {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S0;
                    c.RA = (uint)2149231876u;
                    DestroyEntity_top(c, m);
                    goto L15;
                }
                // The shifts and adds scale the index by 52: 2i+i = 3i, times 4 = 12i, plus i =
                // 13i, times 4 = 52i. Index 3 lands 156 bytes past the array base.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = (uint)2148007936u;
                c.V1 = c.V1 + (uint)28652u;
                c.A1 = c.V0 + c.V1;
                // The index is kept at +100 and the record address at +156, which the tail uses on
                // every call. Bit 23 (value 8388608) is set in the word at +52.
                c.V0 = a.ReadU32(c.S0 + 52u);
                c.V1 = (uint)8388608;
                a.WriteU32(c.S0 + 100u, c.A0);
                a.WriteU32(c.S0 + 156u, c.A1);
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S0 + 52u, c.V0);
                // Fills the record with constants. Four 12-byte entries at +8, +20, +32 and +44
                // each get a byte pair right after their halfword pair: (64,112), (95,112),
                // (64,127) and (95,127). Halfwords at +14, +26, +38 and +50 get 210, 14, 109 and
                // 19. The entries' halfword pairs are written by the tail.
                c.V0 = (uint)14;
                a.WriteU16(c.A1 + 26u, (ushort)c.V0);
                c.V0 = (uint)210;
                a.WriteU16(c.A1 + 14u, (ushort)c.V0);
                c.V0 = (uint)64;
                a.WriteU8(c.A1 + 36u, (byte)c.V0);
                a.WriteU8(c.A1 + 12u, (byte)c.V0);
                c.V0 = (uint)95;
                a.WriteU8(c.A1 + 48u, (byte)c.V0);
                a.WriteU8(c.A1 + 24u, (byte)c.V0);
                c.V0 = (uint)112;
                a.WriteU8(c.A1 + 25u, (byte)c.V0);
                a.WriteU8(c.A1 + 13u, (byte)c.V0);
                c.V0 = (uint)127;
                a.WriteU8(c.A1 + 49u, (byte)c.V0);
                a.WriteU8(c.A1 + 37u, (byte)c.V0);
                c.V0 = (uint)109;
                a.WriteU16(c.A1 + 38u, (ushort)c.V0);
                c.V0 = (uint)19;
                a.WriteU16(c.A1 + 50u, (ushort)c.V0);
                goto L12;
            }
            // Step 1: GetPlayerCollisionWith_top is called with the entity, 16, 7 and 4. Its
            // result stays in S2 for the rest of the call and also feeds the tail's pacing.
            c.A0 = c.S0;
            c.A1 = (uint)16;
            c.A2 = (uint)7;
            c.A3 = (uint)4;
            c.RA = (uint)2149232040u;
            GetPlayerCollisionWith_top(c, m);
            // Substep 1 goes straight to the timed copy, substep 0 to the contact check and
            // substep 2 to the finishing code. Any other substep runs only the tail.
            c.V1 = a.ReadU16(c.S0 + 46u);
            if (c.V1 == c.S1) {
                c.S2 = c.V0;
            }
            else {
                c.S2 = c.V0;
                c.V0 = (uint)((int)c.V1 < (int)2 ? 1 : 0);
                if (c.V0 != (uint)0) {
                    if (c.V1 == (uint)0) {
                        c.V0 = c.S2 & (uint)4;
                        goto L1;
                    }
                    c.V0 = c.S2 & (uint)4;
                    goto L12;
                }
                c.V0 = (uint)2;
                if (c.V1 == c.V0) {
                    c.A0 = (uint)2;
                    goto L3;
                }
                c.A0 = (uint)2;
                goto L12;
        // Substep 0 resets the pass index at +80 to 0 and the delay at +82 to 1 on every call. It
        // advances to substep 1 only when the contact result has bit value 4. Either way it falls
        // into the timed copy, whose pass at index 0 leaves the table unchanged.
        L1:
                if (c.V0 == (uint)0) {
                    c.V0 = (uint)1;
                }
                else {
                    c.V0 = (uint)1;
                    c.V1 = a.ReadU16(c.S0 + 46u);
                    a.WriteU16(c.S0 + 82u, (ushort)c.V0);
                    a.WriteU16(c.S0 + 80u, (ushort)0);
                    c.V1 = c.V1 + (uint)1;
                    a.WriteU16(c.S0 + 46u, (ushort)c.V1);
                    goto L2;
                }
                a.WriteU16(c.S0 + 80u, (ushort)0);
                a.WriteU16(c.S0 + 82u, (ushort)c.V0);
            }
        // +82 is a delay that is decremented each call. Only when its low 16 bits reach 0 does a
        // pass run and the delay reload to 6.
        L2:
            c.V0 = a.ReadU16(c.S0 + 82u);
            c.V0 = c.V0 - (uint)1;
            a.WriteU16(c.S0 + 82u, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 != (uint)0) {
                c.V0 = (uint)6;
                goto L12;
            }
            c.V0 = (uint)6;
            a.WriteU16(c.S0 + 82u, (ushort)c.V0);
            c.A0 = (uint)2149056512u;
            c.A0 = c.A0 + (uint)3288u;
            c.A1 = (uint)0;
            c.A2 = (uint)2147745792u;
            c.A2 = c.A2 - (uint)16124u;
            // Each of the 8 iterations reads a 3-byte record. The destination slot comes from byte
            // 0 and the source slot from the byte at the current pass index in +80. So pass 0
            // copies each slot onto itself, while passes 1 and 2 bring in the second and third
            // columns.
            while (true) {
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = c.A1 + 1u;
                c.V0 = (uint)a.ReadU16(c.S0 + 80u);
                c.V1 = a.ReadU8(c.A0);
                c.V0 = c.A0 + c.V0;
                c.V0 = a.ReadU8(c.V0);
                c.V1 = c.V1 << 1;
                c.V0 = c.V0 << 1;
                c.V0 = c.V0 + c.A2;
                c.V0 = (uint)a.ReadU16(c.V0);
                c.V1 = c.V1 + c.A2;
                a.WriteU16(c.V1, (ushort)c.V0);
                c.V0 = (uint)((int)c.A1 < (int)8 ? 1 : 0);
                if (c.V0 == (uint)0) {
                    break;
                }
                c.A0 = c.A0 + 3u;
            }
            c.A0 = c.A0 + (uint)3;
            // After a pass the index grows by one; once it reaches 3 the substep advances. Passes
            // 0, 1 and 2 therefore run 6 calls apart, and substep 2 follows the third pass.
            c.V0 = (uint)a.ReadU16(c.S0 + 80u);
            c.V0 = c.V0 + (uint)1;
            a.WriteU16(c.S0 + 80u, (ushort)c.V0);
            c.V0 = (uint)a.ReadU16(c.S0 + 80u);
            c.V0 = (uint)(c.V0 < (uint)3 ? 1 : 0);
            if (c.V0 != (uint)0) {
                goto L12;
            }
            c.V0 = (uint)a.ReadU16(c.S0 + 46u);
            c.V0 = c.V0 + (uint)1;
            a.WriteU16(c.S0 + 46u, (ushort)c.V0);
            goto L12;
        // Substep 2 sets the global byte that initialization tests, stores 4294934528 in the word
        // at +12 and 40 in the word at +140. It then calls SetStep_top with 2 in A0.
        L3:
            c.V0 = (uint)1;
            c.At = (uint)2147745792u;
            a.WriteU8(c.At - 16769u, (byte)c.V0);
            c.V0 = (uint)4294934528u;
            a.WriteU32(c.S0 + 12u, c.V0);
            c.V0 = (uint)40;
            a.WriteU32(c.S0 + 140u, c.V0);
            c.RA = (uint)2149232340u;
            SetStep_top(c, m);
            goto L12;
        // Step 2: S3 points at a global block whose halfword at +6 is moved along with this entity
        // further down. Substep 0 watches signed +134. At 432 or more it sets +126 to 1, clears
        // the word at +12 and advances to substep 1. Below 175 it clears +126, +12 and the global
        // word refreshed at the top, then sets substep 1. Between those values it stays in substep
        // 0. The global cleared here is rewritten at the top of the next call.
        L4:
            c.A0 = (uint)a.ReadU16(c.S0 + 46u);
            c.S3 = (uint)2147942400u;
            c.S3 = c.S3 + (uint)13272u;
            if (c.A0 != (uint)0) {
                if (c.A0 != c.S1) {
                    goto L6;
                }
            }
            else {
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 134u);
                c.V0 = (uint)((int)c.V0 < (int)432 ? 1 : 0);
                if (c.V0 != (uint)0) {
                    c.V0 = (uint)1;
                }
                else {
                    c.V0 = (uint)1;
                    c.V1 = (uint)a.ReadU16(c.S0 + 46u);
                    a.WriteU8(c.S0 + 126u, (byte)c.V0);
                    a.WriteU32(c.S0 + 12u, (uint)0);
                    c.V1 = c.V1 + (uint)1;
                    a.WriteU16(c.S0 + 46u, (ushort)c.V1);
                }
                c.V0 = (uint)(short)a.ReadU16(c.S0 + 134u);
                c.V0 = (uint)((int)c.V0 < (int)175 ? 1 : 0);
                if (c.V0 == (uint)0) {
                    c.V0 = (uint)1;
                    goto L6;
                }
                c.V0 = (uint)1;
                a.WriteU8(c.S0 + 126u, (byte)0);
                a.WriteU32(c.S0 + 12u, (uint)0);
                c.At = (uint)2149318656u;
                a.WriteU32(c.At - 15084u, (uint)0);
                a.WriteU16(c.S0 + 46u, (ushort)c.V0);
                goto L6;
            }
            // Substep 1: A1 becomes 1 when the sum of two signed global halfwords is 256 or more.
            // The +140 counter counts down only while a global word equals 1 and A1 differs from
            // the byte at +126; in every other case it reloads with 64. Example: +126 = 0, sum
            // 300, global word 1 gives A1 = 1, so the counter drops from 64 to 63.
            c.V0 = (uint)2147942400u;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 13278u);
            c.V1 = (uint)2147942400u;
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 12434u);
            c.V0 = c.V0 + c.V1;
            c.V0 = (uint)((int)c.V0 < (int)256 ? 1 : 0);
            c.V1 = (uint)2147942400u;
            c.V1 = a.ReadU32(c.V1 + 12064u);
            if (c.V1 != c.A0) {
                c.A1 = c.V0 ^ (uint)1;
            }
            else {
                c.A1 = c.V0 ^ (uint)1;
                c.V0 = (uint)a.ReadU8(c.S0 + 126u);
                if (c.A1 != c.V0) {
                    c.V0 = a.ReadU32(c.S0 + 140u);
                    c.V0 = c.V0 - (uint)1;
                    goto L5;
                }
            }
            c.V0 = (uint)64;
L5:
            a.WriteU32(c.S0 + 140u, c.V0);
            c.V0 = a.ReadU32(c.S0 + 140u);
            if (c.V0 != (uint)0) {
                c.V0 = (uint)a.ReadU8(c.S0 + 124u);
                c.V0 = c.V0 & (uint)4;
                if (c.V0 == (uint)0) {
                    goto L6;
                }
            }
            c.V0 = (uint)a.ReadU8(c.S0 + 126u);
            if (c.V0 != (uint)0) {
                c.V0 = (uint)4294934528u;
            }
            else {
                c.V0 = (uint)4294934528u;
                c.V0 = (uint)32768;
            }
            a.WriteU32(c.S0 + 12u, c.V0);
            a.WriteU16(c.S0 + 46u, (ushort)0);
    L6:
            a.WriteU32(c.S0 + 8u, (uint)0);
            c.RA = (uint)2149232624u;
            MoveEntity_top(c, m);
            // +136 counts calls made in step 2. When the remembered contact has bit value 4, the
            // code takes the current +6 position plus the global halfword, minus the previous
            // +134. It adds that difference to S3's halfword at +6 and to another global halfword.
            // Example: +134 was 300 and the sum is now 304, so both grow by 4. A zero change is
            // skipped; a negative change is skipped when bit value 2 of the global word at +12064
            // is set.
            c.V0 = (uint)a.ReadU16(c.S0 + 136u);
            c.V1 = (uint)a.ReadU8(c.S0 + 124u);
            c.V0 = c.V0 + (uint)1;
            c.V1 = c.V1 & (uint)4;
            if (c.V1 == (uint)0) {
                a.WriteU16(c.S0 + 136u, (ushort)c.V0);
            }
            else {
                a.WriteU16(c.S0 + 136u, (ushort)c.V0);
                c.V0 = (uint)a.ReadU16(c.S0 + 6u);
                c.V1 = (uint)2147942400u;
                c.V1 = (uint)a.ReadU16(c.V1 + 12434u);
                c.A0 = (uint)a.ReadU16(c.S0 + 134u);
                c.V0 = c.V0 + c.V1;
                c.A1 = c.V0 - c.A0;
                c.V0 = c.A1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                if ((int)c.V0 <= (int)0) {
                    if ((int)c.V0 >= (int)0) {
                        goto L7;
                    }
                    c.V0 = (uint)2147942400u;
                    c.V0 = (uint)a.ReadU32(c.V0 + 12064u);
                    c.V0 = c.V0 ^ (uint)2;
                    c.V0 = c.V0 & (uint)2;
                    if (c.V0 == (uint)0) {
                        goto L7;
                    }
                }
                c.V0 = (uint)2148073472u;
                c.V0 = c.V0 + (uint)29838u;
                c.V1 = (uint)a.ReadU16(c.S3 + 6u);
                c.A0 = (uint)a.ReadU16(c.V0);
                c.V1 = c.A1 + c.V1;
                c.A0 = c.A1 + c.A0;
                a.WriteU16(c.S3 + 6u, (ushort)c.V1);
                a.WriteU16(c.V0, (ushort)c.A0);
            }
    L7:
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 138u);
            c.A3 = (uint)4;
            if (c.V0 == (uint)0) {
                c.V1 = c.V0;
            }
            else {
                c.V1 = c.V0;
                c.V0 = c.V1 - (uint)1;
                a.WriteU16(c.S0 + 138u, (ushort)c.V0);
                c.A3 = (uint)0;
            }
            c.V1 = (uint)a.ReadU16(c.S0 + 128u);
            c.V0 = c.V1 & (uint)15;
            if (c.V0 == (uint)0) {
                c.A0 = c.S0;
            }
            else {
                c.A0 = c.S0;
                c.V0 = c.V1 & (uint)240;
                if (c.V0 == (uint)0) {
                    c.A1 = (uint)16;
                    goto L8;
                }
                c.A1 = (uint)16;
                c.A3 = c.A3 | 16u;
            }
            c.A1 = (uint)16;
    L8:
            c.A2 = (uint)7;
            c.A3 = c.A3 & (uint)65535u;
            c.RA = (uint)2149232836u;
            GetPlayerCollisionWith_top(c, m);
            // While the low nibble of +128 is nonzero, a halfword is read from the table at +3270,
            // indexed by twice the value. It is added to the +6 position, or subtracted when the
            // second nibble is set, and then +128 is decremented. Example: 24 has nibble 8 and
            // second nibble 1, so the entry 16 bytes in is subtracted. The next call uses 23,
            // which is nibble 7. At 16 the nibble is 0, so the run stops after 8 calls.
            c.V1 = (uint)a.ReadU16(c.S0 + 128u);
            c.A0 = c.V1 & (uint)15;
            if (c.A0 == (uint)0) {
                c.S2 = c.V0;
            }
            else {
                c.S2 = c.V0;
                c.V0 = c.V1 & (uint)240;
                if (c.V0 == (uint)0) {
                    c.V0 = c.A0 << 1;
                }
                else {
                    c.V0 = c.A0 << 1;
                    c.At = (uint)2149056512u;
                    c.At = c.At + c.V0;
                    c.V0 = (uint)a.ReadU16(c.At + 3270u);
                    c.A1 = (uint)0 - c.V0;
                    goto L9;
                }
                c.V0 = c.V1 << 16;
                c.V0 = (uint)((int)c.V0 >> 15);
                c.At = (uint)2149056512u;
                c.At = c.At + c.V0;
                c.A1 = (uint)a.ReadU16(c.At + 3270u);
    L9:
                c.V0 = (uint)a.ReadU16(c.S0 + 6u);
                c.V0 = c.A1 + c.V0;
                a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                // When the new result has bit value 4, the same offset is also applied to S3's +6
                // halfword and to the other global halfword.
                c.V0 = c.S2 & (uint)4;
                if (c.V0 != (uint)0) {
                    c.V0 = (uint)2148073472u;
                    c.V0 = c.V0 + (uint)29838u;
                    c.V1 = (uint)a.ReadU16(c.S3 + 6u);
                    c.A0 = (uint)a.ReadU16(c.V0);
                    c.V1 = c.A1 + c.V1;
                    c.A0 = c.A1 + c.A0;
                    a.WriteU16(c.S3 + 6u, (ushort)c.V1);
                    a.WriteU16(c.V0, (ushort)c.A0);
                }
                c.V0 = (uint)a.ReadU16(c.S0 + 128u);
                c.V0 = c.V0 - (uint)1;
                a.WriteU16(c.S0 + 128u, (ushort)c.V0);
            }
            // Without bit value 4, a remembered result with that bit arms the +138 countdown at 8.
            // With it, a function pointer from another global slot is called with A0 = 0 and A1 =
            // 1. +128 is then set to 8 only if three things hold: the previous result in +124 was
            // not exactly 4, the low nibble of +128 is 0, and the signed halfword at S3+14 is
            // positive.
            c.V0 = c.S2 & (uint)4;
            if (c.V0 == (uint)0) {
                c.A0 = (uint)0;
            }
            else {
                c.A0 = (uint)0;
                c.V0 = (uint)2147745792u;
                c.V0 = (uint)a.ReadU32(c.V0 - 14300u);
                c.A1 = (uint)1;
                c.RA = (uint)2149233016u;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = (uint)a.ReadU8(c.S0 + 124u);
                c.V0 = (uint)4;
                if (c.V1 == c.V0) {
                    c.V0 = c.S2 & (uint)2;
                    goto L11;
                }
                c.V0 = c.S2 & (uint)2;
                c.V0 = (uint)a.ReadU16(c.S0 + 128u);
                c.V0 = c.V0 & (uint)15;
                if (c.V0 != (uint)0) {
                    c.V0 = c.S2 & (uint)2;
                    goto L11;
                }
                c.V0 = c.S2 & (uint)2;
                c.V0 = (uint)(short)a.ReadU16(c.S3 + 14u);
                if ((int)c.V0 <= (int)0) {
                    c.V0 = (uint)8;
                    goto L10;
                }
                c.V0 = (uint)8;
                a.WriteU16(c.S0 + 128u, (ushort)c.V0);
                goto L10;
            }
            c.V0 = (uint)a.ReadU8(c.S0 + 124u);
            c.V0 = c.V0 & (uint)4;
            if (c.V0 == (uint)0) {
                c.V0 = (uint)8;
            }
            else {
                c.V0 = (uint)8;
                a.WriteU16(c.S0 + 138u, (ushort)c.V0);
            }
    L10:
            c.V0 = c.S2 & (uint)2;
    L11:
            if (c.V0 != (uint)0) {
                c.V0 = (uint)a.ReadU16(c.S0 + 128u);
                c.V0 = c.V0 & (uint)15;
                if (c.V0 != (uint)0) {
                    c.V0 = (uint)24;
                }
                else {
                    c.V0 = (uint)24;
                    a.WriteU16(c.S0 + 128u, (ushort)c.V0);
                }
            }
            // The result is stored as a byte in +124 so the next call can compare against it.
            a.WriteU8(c.S0 + 124u, (byte)c.S2);
    L12:
            if (c.S2 == (uint)0) {
                c.V0 = (uint)2863267840u;
            }
            else {
                c.V0 = (uint)2863267840u;
                c.A0 = (uint)2147745792u;
                c.A0 = (uint)a.ReadU32(c.A0 - 13928u);
                c.V0 = c.V0 | (uint)43691;
                {
                    // The high word of the product with 2863311531, shifted right by 2, is the
                    // counter divided by 6 and rounded down. Multiplying back by 6 and comparing
                    // tests divisibility. Example: 13 gives 2, and 12 is not 13, so skip; 12 gives
                    // 2, and 12 matches, so increment.
                    ulong _recomp_tmp_multu = (ulong)c.A0 * (ulong)c.V0;
                    c.LO = (uint)_recomp_tmp_multu;
                    c.HI = (uint)(_recomp_tmp_multu >> 32);
                };
                c.V1 = (uint)c.HI;
                c.V1 = c.V1 >> 2;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 1;
                if (c.A0 != c.V0) {
                    goto L14;
                }
                goto L13;
            }
            c.V0 = (uint)2147745792u;
            c.V0 = (uint)a.ReadU32(c.V0 - 13928u);
            c.V0 = c.V0 & (uint)7;
            if (c.V0 != (uint)0) {
                goto L14;
            }
    L13:
            c.V0 = (uint)a.ReadU16(c.S0 + 22u);
            c.V0 = c.V0 + (uint)1;
            a.WriteU16(c.S0 + 22u, (ushort)c.V0);
    L14:
            c.V0 = (uint)a.ReadU16(c.S0 + 22u);
            c.V0 = (uint)(c.V0 < (uint)9 ? 1 : 0);
            if (c.V0 == (uint)0) {
                a.WriteU16(c.S0 + 22u, (ushort)0);
            }
            // +132 and +134 are rebuilt as the entity's +2 and +6 halfwords plus two global
            // halfwords. +134 is what the next call's top, thresholds and movement delta read.
            c.V0 = (uint)a.ReadU16(c.S0 + 2u);
            c.V1 = (uint)2147942400u;
            c.V1 = (uint)a.ReadU16(c.V1 + 12430u);
            c.A1 = (uint)a.ReadU32(c.S0 + 156u);
            c.V0 = c.V0 + c.V1;
            c.V1 = (uint)a.ReadU16(c.S0 + 6u);
            a.WriteU16(c.S0 + 132u, (ushort)c.V0);
            c.V0 = (uint)a.ReadU16(c.S0 + 2u);
            c.A0 = (uint)2147942400u;
            c.A0 = (uint)a.ReadU16(c.A0 + 12434u);
            c.V0 = c.V0 - (uint)16;
            c.V1 = c.V1 + c.A0;
            a.WriteU16(c.S0 + 134u, (ushort)c.V1);
            // The bound record gets its four positions from the entity's own +2 and +6, without
            // the globals. Across they are +2 − 16 and +2 + 16; down they are +6 + 8 and +6 + 24.
            // Example: +2 = 100 and +6 = 50 give (84,58), (116,58), (84,74) and (116,74) at
            // entries +8, +20, +32 and +44.
            a.WriteU16(c.A1 + 32u, (ushort)c.V0);
            a.WriteU16(c.A1 + 8u, (ushort)c.V0);
            c.V0 = (uint)a.ReadU16(c.S0 + 2u);
            c.V0 = c.V0 + (uint)16;
            a.WriteU16(c.A1 + 44u, (ushort)c.V0);
            a.WriteU16(c.A1 + 20u, (ushort)c.V0);
            c.V0 = (uint)a.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 + (uint)8;
            a.WriteU16(c.A1 + 22u, (ushort)c.V0);
            a.WriteU16(c.A1 + 10u, (ushort)c.V0);
            c.V0 = (uint)a.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 + (uint)24;
            a.WriteU16(c.A1 + 46u, (ushort)c.V0);
            a.WriteU16(c.A1 + 34u, (ushort)c.V0);
    L15:
            c.RA = a.ReadU32(c.SP + 40u);
            c.S3 = a.ReadU32(c.SP + 36u);
            c.S2 = a.ReadU32(c.SP + 32u);
            c.S1 = a.ReadU32(c.SP + 28u);
            c.S0 = a.ReadU32(c.SP + 24u);
            c.SP = c.SP + (uint)48;
    }

    /// <summary>
    /// Updates the entity passed in A0, using a 24-byte frame that saves S0 and RA. Step 0
    /// initializes, sets +36 to 88 and then falls into the step 1 work in the same call. Step 255
    /// skips animation and runs the adjustment code. Any other step returns at once.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityLionLamp_top(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24u;
            a.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 20u, c.RA);
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.V0 = (uint)1;
            if (c.V1 == c.V0) {
                c.V0 = (uint)((int)c.V1 < (int)2 ? 1 : 0);
            }
            else {
                c.V0 = (uint)((int)c.V1 < (int)2 ? 1 : 0);
                if (c.V0 != (uint)0) {
                    if (c.V1 != (uint)0) {
                        goto L1;
                    }
                }
                else {
                    c.V0 = (uint)255;
                    if (c.V1 != c.V0) {
                        goto L1;
                    }
                    goto L0;
                }
                c.A0 = (uint)2149056512u;
                c.A0 = c.A0 + (uint)2560u;
                c.RA = (uint)2149233508u;
                InitializeEntity_top(c, m);
                c.V0 = (uint)88;
                a.WriteU16(c.S0 + 36u, (ushort)c.V0);
            }
            // AnimateEntity_top receives a table address and the entity. +22 is then set to 1 when
            // bit 0 of the shared global counter word is clear, and to 0 when it is set, so it
            // flips each time that word steps by one.
            c.A0 = (uint)2149056512u;
            c.A0 = c.A0 + (uint)3312u;
            c.A1 = c.S0;
            c.RA = (uint)2149233532u;
            AnimateEntity_top(c, m);
            c.V0 = (uint)2147745792u;
            c.V0 = (uint)a.ReadU32(c.V0 - 13928u);
            c.V0 = c.V0 & (uint)1;
            if (c.V0 == (uint)0) {
                c.V0 = (uint)1;
            }
            else {
                c.V0 = (uint)1;
                a.WriteU16(c.S0 + 22u, (ushort)0);
                goto L1;
            }
            a.WriteU16(c.S0 + 22u, (ushort)c.V0);
            goto L1;
    L0:
            c.A1 = (uint)(short)a.ReadU16(c.S0 + 86u);
            c.A0 = (uint)2149253120u;
            c.A0 = c.A0 - (uint)30344u;
            c.RA = (uint)2149233592u;
            SoTN_main.FntPrint(c, m);
            c.V0 = (uint)2148073472u;
            c.V0 = (uint)a.ReadU16(c.V0 + 29848u);
            c.V0 = c.V0 & (uint)128;
            if (c.V0 != (uint)0) {
                c.V0 = (uint)a.ReadU16(c.S0 + 48u);
                // While bit value 128 stays set after its first call, the function returns here
                // without looking at bit value 32.
                if (c.V0 != (uint)0) {
                    goto L1;
                }
                c.V0 = (uint)a.ReadU16(c.S0 + 86u);
                c.V1 = (uint)a.ReadU16(c.S0 + 48u);
                c.V0 = c.V0 + (uint)1;
                c.V1 = c.V1 | (uint)1;
                a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                a.WriteU16(c.S0 + 48u, (ushort)c.V1);
            }
            else {
                a.WriteU16(c.S0 + 48u, (ushort)0);
            }
            c.V0 = (uint)2148073472u;
            c.V0 = (uint)a.ReadU16(c.V0 + 29848u);
            c.V0 = c.V0 & (uint)32;
            if (c.V0 != (uint)0) {
                c.V0 = (uint)a.ReadU16(c.S0 + 46u);
                if (c.V0 == (uint)0) {
                    c.V0 = (uint)a.ReadU16(c.S0 + 86u);
                    c.V1 = (uint)a.ReadU16(c.S0 + 46u);
                    c.V0 = c.V0 - (uint)1;
                    c.V1 = c.V1 | (uint)1;
                    a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                    a.WriteU16(c.S0 + 46u, (ushort)c.V1);
                }
            }
            else {
                a.WriteU16(c.S0 + 46u, (ushort)0);
            }
    L1:
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + (uint)24;
    }
}
