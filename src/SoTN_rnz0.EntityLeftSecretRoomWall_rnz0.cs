/*
 * Four per-entity update routines work on a register-style CpuContext and on PSMemory. Each one
 * takes the entity address in A0, saves RA and the callee-saved registers in a stack frame,
 * branches on the 16-bit state at entity offset 44, and restores the frame at one shared exit
 * label. The wall and floor routines copy rows of 16-bit values from a table into a buffer reached
 * through a global pointer, moving one row further on each hit. On the third hit they set a global
 * flag byte, call a global function pointer, and call a shared routine with the entity. The debris
 * routine launches a piece along a random angle, adds to the value at +12 on every call, and on
 * contact either bounces or spawns and ends. The table routine animates, and on a hit plays a
 * sound, spawns one child and moves to state 2.
 */
using System;
using System.Numerics;
using System.Collections.Concurrent;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rnz0
    {
        /// <summary>
        /// Runs the left wall by its state at +44. State 0 initializes and falls into state 1.
        /// State 1 waits for a nonzero byte at +72. State 2 shows the next damage row. State 3
        /// counts down the timer at +128 and then returns to state 1. The entity address stays in
        /// S2 for the whole call because A0 is reused for call arguments.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

        public static void EntityLeftSecretRoomWall_rnz0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            // The explicit cast throws if a different IMemory implementation is passed. PSMemory
            // supplies the typed reads and writes used below.
            var psmem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // The 40-byte frame holds RA and S0 to S3. Every path leaves through L_rnz0_00000594,
            // which reloads them, so any new early exit must jump there instead of returning.
            c.SP = c.SP - 40u;
            psmem.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A0;
            psmem.WriteU32(c.SP + 32u, c.RA);
            psmem.WriteU32(c.SP + 28u, c.S3);
            psmem.WriteU32(c.SP + 20u, c.S1);
            psmem.WriteU32(c.SP + 16u, c.S0);
            c.V1 = psmem.ReadU16(c.S2 + 44u);
            c.V0 = 1u;
            // The state is read as an unsigned halfword, so the signed test for values below 2
            // passes only for 0 and 1. State 1 skips initialization and lands on the hit check.
            if (c.V1 == c.V0) { c.V0 = ((int)(uint)(c.V1) < 2) ? 1u : 0u; }
            else
            {
                c.V0 = ((int)(uint)(c.V1) < 2) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.V1 != 0u) { goto L_rnz0_00000594; }
                }
                else
                {
                    c.V0 = 2u;
                    // State 2 jumps to the row-advance code and state 3 to the countdown. Any
                    // other state returns without changes.
                    if (c.V1 == c.V0) { c.V0 = 3u; goto L_rnz0_000002D0; }
                    c.V0 = 3u;
                    if (c.V1 != c.V0) { goto L_rnz0_00000594; }
                    goto L_rnz0_00000364;
                }
                // This is state 0. S1 is cleared here because it is the pass counter for the row
                // copy below.
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2484u;
                c.S1 = 0u;
                c.RA = 2149234780u;
                InitializeEntity_rnz0(c, m);
                // A2 = 159 is the first destination halfword index. Each pass writes indices A2
                // and A2 - 1 and then lowers A2 by 16. Four passes therefore touch 159/158,
                // 143/142, 127/126 and 111/110.
                c.A2 = 159u;
                c.V0 = 16u;
                psmem.WriteU8(c.S2 + 70u, (byte)c.V0);
                c.V0 = 32u;
                psmem.WriteU8(c.S2 + 71u, (byte)c.V0);
                c.V0 = 2u;
                psmem.WriteU16(c.S2 + 60u, (ushort)c.V0);
                // If the shared flag byte is nonzero, 0 - 1 gives an all-ones mask that keeps 48,
                // so the copy starts at row 3. Rows are 16 bytes: four passes of two halfwords.
                // Row 3 is the row a third hit shows. With the flag clear, the copy starts at row
                // 0.
                c.V0 = 2147745792u;
                c.V0 = psmem.ReadU8(c.V0 + 4294950516u);
                c.V1 = 2149056512u;
                c.V1 = c.V1 + 3176u;
                c.V0 = (0u < c.V0) ? 1u : 0u;
                c.V0 = 0u - c.V0;
                c.V0 = c.V0 & 48u;
                c.A1 = c.V0 + c.V1;
                // The destination pointer is reloaded from the global before each store. The
                // second halfword of each pair is written at A0 - 2 after the counter test, which
                // is why that store is repeated once after the break.
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = c.A2 << 1;
                    c.A2 = c.A2 - 16u;
                    c.S1 = c.S1 + 1u;
                    c.V0 = 2147942400u;
                    c.V0 = psmem.ReadU32(c.V0 + 12420u);
                    c.V1 = psmem.ReadU16(c.A1 + 0);
                    c.V0 = c.A0 + c.V0;
                    psmem.WriteU16(c.V0 + 0, (ushort)c.V1);
                    c.V0 = 2147942400u;
                    c.V0 = psmem.ReadU32(c.V0 + 12420u);
                    c.V1 = psmem.ReadU16(c.A1 + 2u);
                    c.A1 = c.A1 + 4u;
                    c.A0 = c.A0 + c.V0;
                    c.V0 = ((int)(uint)(c.S1) < 4) ? 1u : 0u;
                    if (c.V0 == 0u) { break; }
                    psmem.WriteU16(c.A0 + 4294967294u, (ushort)c.V1);
                }
                psmem.WriteU16(c.A0 + 4294967294u, (ushort)c.V1);
                // If the flag is already set, the wall shows its last row and goes straight to the
                // shared routine call at L_rnz0_00000250. If the flag is clear, initialization
                // falls into the state 1 code in the same call.
                c.V0 = 2147745792u;
                c.V0 = psmem.ReadU8(c.V0 + 4294950516u);
                if (c.V0 != 0u) { goto L_rnz0_00000250; }
            }
            // In state 1, a zero byte at +72 returns at once. A nonzero byte calls the function
            // pointer stored at a global address with A0 = 1604, then stores the state plus one,
            // which is 2.
            c.V0 = psmem.ReadU8(c.S2 + 72u);
            if (c.V0 == 0u) { goto L_rnz0_00000594; }
            c.V0 = 2147745792u;
            c.V0 = psmem.ReadU32(c.V0 + 4294952924u);
            c.A0 = 1604u;
            c.RA = 2149234960u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = psmem.ReadU16(c.S2 + 44u);
            c.V0 = c.V0 + 1u;
            goto L_rnz0_0000034C;
        // In state 2, the hit counter at +132 is incremented and stored. The source row becomes
        // the table plus counter * 16, so hits 1, 2 and 3 show rows 1, 2 and 3.
        L_rnz0_000002D0:
            c.A2 = 159u;
            c.S1 = 0u;
            c.V0 = psmem.ReadU32(c.S2 + 132u);
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 3176u;
            c.V0 = c.V0 + 1u;
            c.A0 = c.V0 << 4;
            c.A1 = c.A0 + c.V1;
            psmem.WriteU32(c.S2 + 132u, c.V0);
        L_rnz0_000002F4:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = c.A2 << 1;
            c.A2 = c.A2 - 16u;
            c.S1 = c.S1 + 1u;
            c.V0 = 2147942400u;
            c.V0 = psmem.ReadU32(c.V0 + 12420u);
            c.V1 = psmem.ReadU16(c.A1 + 0);
            c.V0 = c.A0 + c.V0;
            psmem.WriteU16(c.V0 + 0, (ushort)c.V1);
            c.V0 = 2147942400u;
            c.V0 = psmem.ReadU32(c.V0 + 12420u);
            c.V1 = psmem.ReadU16(c.A1 + 2u);
            c.A1 = c.A1 + 4u;
            c.A0 = c.A0 + c.V0;
            c.V0 = ((int)(uint)(c.S1) < 4) ? 1u : 0u;
            if (c.V0 == 0u) { goto L_rnz0_00000344; }
            psmem.WriteU16(c.A0 + 4294967294u, (ushort)c.V1);
            goto L_rnz0_000002F4;
        L_rnz0_00000344:
            psmem.WriteU16(c.A0 + 4294967294u, (ushort)c.V1);
            // S3 is set here and kept because the burst loop below reuses it. S3 and S3 + 6016 are
            // passed as A0 and A1 to the routine at 2149255308. A zero result skips the spawn.
            // Otherwise the returned address becomes a child through CreateEntityFromEntity with
            // A0 = 2, and 19 is written at its offset 48.
            c.S3 = 2148007936u;
            c.S3 = c.S3 + 4294957144u;
            c.A0 = c.S3;
            c.A1 = c.S3 + 6016u;
            c.RA = 2149235092u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149255308u);
            c.S0 = c.V0;
            if (c.S0 == 0u) { c.A0 = 2u; }
            else
            {
                c.A0 = 2u;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 2149235116u;
                CreateEntityFromEntity_rnz0(c, m);
                c.V0 = 19u;
                psmem.WriteU16(c.S0 + 48u, (ushort)c.V0);
            }
            // The state becomes 3 and the timer at +128 becomes 16 before the counter is tested,
            // so hits 1 and 2 both end in the countdown. The A0 = 136 set in each branch is used
            // only by the third-hit pointer call.
            c.V0 = psmem.ReadU16(c.S2 + 44u);
            c.V1 = 16u;
            psmem.WriteU32(c.S2 + 128u, c.V1);
            c.V1 = psmem.ReadU32(c.S2 + 132u);
            c.V0 = c.V0 + 1u;
            psmem.WriteU16(c.S2 + 44u, (ushort)c.V0);
            c.V0 = 3u;
            if (c.V1 != c.V0) { c.A0 = 136u; goto L_rnz0_00000594; }
            c.A0 = 136u;
            // On the third hit, the shared flag byte is set to 1, so any later initialization of a
            // wall starts on the last row. The function pointer at another global address is then
            // called with A0 = 136.
            c.V1 = 2147745792u;
            c.V1 = psmem.ReadU32(c.V1 + 4294953068u);
            c.V0 = 1u;
            c.At = 2147745792u;
            psmem.WriteU8(c.At + 4294950516u, (byte)c.V0);
            c.S1 = 0u;
            c.RA = 2149235188u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
            c.A0 = c.S3;
        // This loop makes eight attempts, with S1 running from 0 to 7. Each successful attempt
        // spawns a type 25 child, adds Random & 15 (0 to 15) to its halfword at +2, and adds
        // (Random & 63) - 32 (-32 to 31) to its halfword at +6. A failed attempt still counts, so
        // fewer than eight children can appear.
        L_rnz0_000003C4:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A1 = c.S3 + 6016u;
            c.RA = 2149235200u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149255308u);
            c.S0 = c.V0;
            if (c.S0 == 0u) { c.S1 = c.S1 + 1u; }
            else
            {
                c.S1 = c.S1 + 1u;
                c.A0 = 25u;
                c.A1 = c.S2;
                c.A2 = c.S0;
                c.RA = 2149235228u;
                CreateEntityFromEntity_rnz0(c, m);
                c.RA = 2149235236u;
                Random_rnz0(c, m);
                c.V1 = psmem.ReadU16(c.S0 + 2u);
                c.V0 = c.V0 & 15u;
                c.V1 = c.V1 + c.V0;
                psmem.WriteU16(c.S0 + 2u, (ushort)c.V1);
                c.RA = 2149235256u;
                Random_rnz0(c, m);
                c.V1 = psmem.ReadU16(c.S0 + 6u);
                c.V0 = c.V0 & 63u;
                // 4294967264 is -32 in 32-bit wrap-around; it centers the 0 to 63 random offset
                // around zero.
                c.V1 = c.V1 + 4294967264u;
                c.V1 = c.V1 + c.V0;
                psmem.WriteU16(c.S0 + 6u, (ushort)c.V1);
            }
            c.V0 = ((int)(uint)(c.S1) < 8) ? 1u : 0u;
            if (c.V0 == 0u) { goto L_rnz0_00000238; }
            c.A0 = c.S3;
            goto L_rnz0_000003C4;
        L_rnz0_00000238:
            c.A0 = c.S3;
        // Both the finished third hit and the flagged initialization end by calling the routine at
        // 2149253148 with the entity address in A0.
        L_rnz0_00000250:
            c.A0 = c.S2;
            c.RA = 2149235296u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149253148u);
            goto L_rnz0_00000594;
        // In state 3, the timer at +128 is decremented and stored, and while it is nonzero the
        // call returns. After a hit sets it to 16, the 16th call reaches 0 and the state is set
        // back to 1.
        L_rnz0_00000364:
            c.V0 = psmem.ReadU32(c.S2 + 128u);
            c.V0 = c.V0 + 4294967295u;
            if (c.V0 != 0u) { psmem.WriteU32(c.S2 + 128u, c.V0); goto L_rnz0_00000594; }
            psmem.WriteU32(c.S2 + 128u, c.V0);
            c.V0 = 1u;
        // The new state is stored here. State 1 arrives with the old state plus one, and state 3
        // arrives with 1.
        L_rnz0_0000034C:
            psmem.WriteU16(c.S2 + 44u, (ushort)c.V0);
        L_rnz0_00000594:
            c.RA = psmem.ReadU32(c.SP + 32u);
            c.S3 = psmem.ReadU32(c.SP + 28u);
            c.S2 = psmem.ReadU32(c.SP + 24u);
            c.S1 = psmem.ReadU32(c.SP + 20u);
            c.S0 = psmem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
        }

        /// <summary>
        /// Runs the same state machine as the left wall, but keeps the entity in S1 and differs in
        /// several ways. It uses a 16 by 16 size at +70/+71, copies two passes per row, and reads
        /// its own flag byte one address past the wall's. Its child gets 17 at offset 48, and the
        /// third-hit pointer call uses A0 = 137. There is no burst of type 25 children.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityBottomSecretRoomFloor_rnz0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var psmem = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP = c.SP - 32u;
            psmem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            psmem.WriteU32(c.SP + 24u, c.RA);
            psmem.WriteU32(c.SP + 16u, c.S0);
            c.V1 = psmem.ReadU16(c.S1 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0) { c.V0 = ((int)(uint)(c.V1) < 2) ? 1u : 0u; }
            else
            {
                c.V0 = ((int)(uint)(c.V1) < 2) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.V1 != 0u) { goto L_rnz0_00000594; }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 == c.V0) { c.V0 = 3u; goto L_rnz0_00000214; }
                    c.V0 = 3u;
                    if (c.V1 != c.V0) { goto L_rnz0_00000594; }
                    goto L_rnz0_000002A4;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2484u;
                c.RA = 2149235468u;
                InitializeEntity_rnz0(c, m);
                // A3 = 24 is the first destination halfword index and A2 counts passes. Two passes
                // write indices 24/23 and then 8/7, so each row is 8 bytes and the flagged start
                // offset of 24 is row 3.
                c.A3 = 24u;
                c.V0 = 16u;
                psmem.WriteU8(c.S1 + 70u, (byte)c.V0);
                psmem.WriteU8(c.S1 + 71u, (byte)c.V0);
                c.V0 = 2u;
                c.A2 = 0u;
                psmem.WriteU16(c.S1 + 60u, (ushort)c.V0);
                c.V0 = 2147745792u;
                c.V0 = psmem.ReadU8(c.V0 + 4294950517u);
                c.V1 = 2149056512u;
                c.V1 = c.V1 + 3240u;
                c.V0 = (0u < c.V0) ? 1u : 0u;
                c.V0 = 0u - c.V0;
                c.V0 = c.V0 & 24u;
                c.A1 = c.V0 + c.V1;
                while (true)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = c.A3 << 1;
                    c.A3 = c.A3 - 16u;
                    c.A2 = c.A2 + 1u;
                    c.V0 = 2147942400u;
                    c.V0 = psmem.ReadU32(c.V0 + 12420u);
                    c.V1 = psmem.ReadU16(c.A1 + 0);
                    c.V0 = c.A0 + c.V0;
                    psmem.WriteU16(c.V0 + 0, (ushort)c.V1);
                    c.V0 = 2147942400u;
                    c.V0 = psmem.ReadU32(c.V0 + 12420u);
                    c.V1 = psmem.ReadU16(c.A1 + 2u);
                    c.A1 = c.A1 + 4u;
                    c.A0 = c.A0 + c.V0;
                    // The copy stops after two passes instead of four.
                    c.V0 = ((int)(uint)(c.A2) < 2) ? 1u : 0u;
                    if (c.V0 == 0u) { break; }
                    psmem.WriteU16(c.A0 + 4294967294u, (ushort)c.V1);
                }
                psmem.WriteU16(c.A0 + 4294967294u, (ushort)c.V1);
                c.V0 = 2147745792u;
                c.V0 = psmem.ReadU8(c.V0 + 4294950517u);
                // With this entity's flag set, the floor shows row 3 and goes straight to the
                // shared routine call at L_rnz0_000001A0.
                if (c.V0 != 0u) { goto L_rnz0_000001A0; }
            }
            c.V0 = psmem.ReadU8(c.S1 + 72u);
            if (c.V0 == 0u) { goto L_rnz0_00000594; }
            c.V0 = 2147745792u;
            c.V0 = psmem.ReadU32(c.V0 + 4294952924u);
            c.A0 = 1604u;
            c.RA = 2149235648u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = psmem.ReadU16(c.S1 + 44u);
            c.V0 = c.V0 + 1u;
            goto L_rnz0_0000028C;
        // The row address is the table plus counter << 3, matching the 8-byte rows. For example,
        // counter 2 selects bytes 16 to 23.
        L_rnz0_00000214:
            c.A3 = 24u;
            c.A2 = 0u;
            c.V0 = psmem.ReadU32(c.S1 + 132u);
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 3240u;
            c.V0 = c.V0 + 1u;
            c.A0 = c.V0 << 3;
            c.A1 = c.A0 + c.V1;
            psmem.WriteU32(c.S1 + 132u, c.V0);
        L_rnz0_00000238:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = c.A3 << 1;
            c.A3 = c.A3 - 16u;
            c.A2 = c.A2 + 1u;
            c.V0 = 2147942400u;
            c.V0 = psmem.ReadU32(c.V0 + 12420u);
            c.V1 = psmem.ReadU16(c.A1 + 0);
            c.V0 = c.A0 + c.V0;
            psmem.WriteU16(c.V0 + 0, (ushort)c.V1);
            c.V0 = 2147942400u;
            c.V0 = psmem.ReadU32(c.V0 + 12420u);
            c.V1 = psmem.ReadU16(c.A1 + 2u);
            c.A1 = c.A1 + 4u;
            c.A0 = c.A0 + c.V0;
            c.V0 = ((int)(uint)(c.A2) < 2) ? 1u : 0u;
            if (c.V0 == 0u) { goto L_rnz0_00000288; }
            psmem.WriteU16(c.A0 + 4294967294u, (ushort)c.V1);
            goto L_rnz0_00000238;
        L_rnz0_00000288:
            psmem.WriteU16(c.A0 + 4294967294u, (ushort)c.V1);
            c.A0 = 2148007936u;
            c.A0 = c.A0 + 4294957144u;
            // The routine at 2149255308 receives the same A0/A1 pair as in the wall. A zero result
            // skips creating the type 2 child.
            c.A1 = c.A0 + 6016u;
            c.RA = 2149235776u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149255308u);
            c.S0 = c.V0;
            if (c.S0 == 0u) { c.A0 = 2u; }
            else
            {
                c.A0 = 2u;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 2149235800u;
                CreateEntityFromEntity_rnz0(c, m);
                c.V0 = 17u;
                psmem.WriteU16(c.S0 + 48u, (ushort)c.V0);
            }
            // As in the wall, the state becomes 3 and the timer 16 before the counter is checked.
            // On hits 1 and 2 the call returns in state 3.
            c.V0 = psmem.ReadU16(c.S1 + 44u);
            c.V1 = 16u;
            psmem.WriteU32(c.S1 + 128u, c.V1);
            c.V1 = psmem.ReadU32(c.S1 + 132u);
            c.V0 = c.V0 + 1u;
            psmem.WriteU16(c.S1 + 44u, (ushort)c.V0);
            c.V0 = 3u;
            if (c.V1 != c.V0) { c.V0 = 1u; goto L_rnz0_00000594; }
            // On the third hit, this entity's flag byte is set, the global function pointer is
            // called with A0 = 137, and execution falls into the shared routine call.
            c.V0 = 1u;
            c.V1 = 2147745792u;
            c.V1 = psmem.ReadU32(c.V1 + 4294953068u);
            c.At = 2147745792u;
            psmem.WriteU8(c.At + 4294950517u, (byte)c.V0);
            c.A0 = 137u;
            c.RA = 2149235868u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
        L_rnz0_000001A0:
            c.A0 = c.S1;
            c.RA = 2149235876u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149253148u);
            goto L_rnz0_00000594;
        // The countdown is the same as the wall's: 16 calls after a hit, the state returns to 1.
        L_rnz0_000002A4:
            c.V0 = psmem.ReadU32(c.S1 + 128u);
            c.V0 = c.V0 + 4294967295u;
            if (c.V0 != 0u) { psmem.WriteU32(c.S1 + 128u, c.V0); goto L_rnz0_00000594; }
            psmem.WriteU32(c.S1 + 128u, c.V0);
            c.V0 = 1u;
        L_rnz0_0000028C:
            psmem.WriteU16(c.S1 + 44u, (ushort)c.V0);
        L_rnz0_00000594:
            c.RA = psmem.ReadU32(c.SP + 24u);
            c.S1 = psmem.ReadU32(c.SP + 20u);
            c.S0 = psmem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }

        /// <summary>
        /// Runs the debris state machine on the entity in S1. State 0 picks a speed and angle and
        /// falls into state 1. State 1 moves the piece, adds 8192 to the 32-bit value at +12, and
        /// calls a global function pointer with the piece's position. Any other state returns. The
        /// halfword at +48 separates the first piece (0) from the pieces it spawns (nonzero).
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntitySecretWallDebris_rnz0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var psmem = (ZalriVel.Runtime.Memory.PSMemory)m;
            // The 80-byte frame also holds a result buffer at SP+16 for the pointer call in state
            // 1. Its first word and the halfword at SP+40 are read back afterwards.
            c.SP = c.SP - 80u;
            psmem.WriteU32(c.SP + 60u, c.S1);
            c.S1 = c.A0;
            psmem.WriteU32(c.SP + 76u, c.RA);
            psmem.WriteU32(c.SP + 72u, c.S4);
            psmem.WriteU32(c.SP + 68u, c.S3);
            psmem.WriteU32(c.SP + 64u, c.S2);
            psmem.WriteU32(c.SP + 56u, c.S0);
            c.V1 = psmem.ReadU16(c.S1 + 44u);
            if (c.V1 == 0u) { c.V0 = 1u; }
            else
            {
                c.V0 = 1u;
                if (c.V1 != c.V0) { goto L_rnz0_00000738; }
                goto L_rnz0_000004E0;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2664u;
            c.RA = 2149236016u;
            InitializeEntity_rnz0(c, m);
            c.V0 = 4u;
            psmem.WriteU8(c.S1 + 25u, (byte)c.V0);
            c.RA = 2149236028u;
            Random_rnz0(c, m);
            // An odd random value stores 1 at +86, and an even one stores 2.
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u) { c.V0 = 1u; }
            else
            {
                c.V0 = 2u;
            }
            psmem.WriteU16(c.S1 + 86u, (ushort)c.V0);
            c.RA = 2149236060u;
            Random_rnz0(c, m);
            // S2 = (Random & 31) + 16 gives a speed from 16 to 47. The angle is (Random & 63) << 4
            // with bit 1024 set, which gives 1024 to 2032 in steps of 16, because the shifted
            // value never exceeds 1008.
            c.V0 = c.V0 & 31u;
            c.S2 = c.V0 + 16u;
            c.RA = 2149236072u;
            Random_rnz0(c, m);
            c.V0 = c.V0 & 63u;
            c.V0 = c.V0 << 4;
            c.V1 = psmem.ReadU16(c.S1 + 48u);
            if (c.V1 == 0u) { c.V0 = c.V0 | 1024u; }
            else
            {
                c.V0 = c.V0 | 1024u;
                c.V0 = 3u;
                psmem.WriteU16(c.S1 + 86u, (ushort)c.V0);
                c.RA = 2149236108u;
                Random_rnz0(c, m);
                c.V0 = c.V0 & 31u;
                c.S2 = c.V0 + 16u;
                c.RA = 2149236120u;
                Random_rnz0(c, m);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 1;
                c.V0 = c.V1 + 2304u;
            }
            // The shift pair keeps only the low 16 bits as a signed value, so an angle above 32767
            // wraps negative before rcos and rsin.
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149236152u;
            SoTN_main.rcos(c, m);
            { long em = (long)(int)c.S2 * (int)c.V0; c.LO = (uint)em; c.HI = (uint)(em >> 32); }
            c.A0 = c.S0;
            c.V0 = c.LO;
            psmem.WriteU32(c.S1 + 8u, c.V0);
            c.RA = 2149236172u;
            SoTN_main.rsin(c, m);
            { long em = (long)(int)c.S2 * (int)c.V0; c.LO = (uint)em; c.HI = (uint)(em >> 32); }
            c.V1 = psmem.ReadU32(c.S1 + 8u);
            c.V0 = c.LO;
            if ((int)c.V1 >= 0) { psmem.WriteU32(c.S1 + 12u, c.V0); }
            else
            {
                psmem.WriteU32(c.S1 + 12u, c.V0);
                c.V0 = 1u;
                psmem.WriteU16(c.S1 + 20u, (ushort)c.V0);
            }
        // State 1 runs on every call after MoveEntity. The halfword at +30 grows by 32 for the
        // first piece and by 64 for spawned pieces.
        L_rnz0_000004E0:
            c.RA = 2149236208u;
            MoveEntity_rnz0(c, m);
            c.A0 = psmem.ReadU16(c.S1 + 30u);
            c.V1 = psmem.ReadU16(c.S1 + 48u);
            c.V0 = c.A0 + 32u;
            if (c.V1 == 0u) { psmem.WriteU16(c.S1 + 30u, (ushort)c.V0); }
            else
            {
                psmem.WriteU16(c.S1 + 30u, (ushort)c.V0);
                c.V0 = c.A0 + 64u;
                psmem.WriteU16(c.S1 + 30u, (ushort)c.V0);
            }
            // The pointer call receives the sign-extended halfwords at +2 and +6 (plus 6) in A0
            // and A1, the buffer address in A2, and 0 in A3. When bit 0 of the buffer's first word
            // is clear, the call simply returns.
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)((short)psmem.ReadU16(c.S1 + 2u));
            c.V0 = psmem.ReadU32(c.S1 + 12u);
            c.A1 = (uint)((short)psmem.ReadU16(c.S1 + 6u));
            c.V0 = c.V0 + 8192u;
            psmem.WriteU32(c.S1 + 12u, c.V0);
            c.V0 = 2147745792u;
            c.V0 = psmem.ReadU32(c.V0 + 4294952892u);
            c.A1 = c.A1 + 6u;
            c.RA = 2149236284u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = psmem.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                // On contact, the halfword at SP+40, which is offset 24 in the buffer, is added to
                // +6. After that the two kinds of piece take separate paths.
                c.V0 = psmem.ReadU16(c.S1 + 6u);
                c.V1 = psmem.ReadU16(c.SP + 40u);
                c.A0 = psmem.ReadU16(c.S1 + 48u);
                c.V0 = c.V0 + c.V1;
                if (c.A0 != 0u) { psmem.WriteU16(c.S1 + 6u, (ushort)c.V0); }
                else
                {
                    psmem.WriteU16(c.S1 + 6u, (ushort)c.V0);
                    // For the first piece, the global pointer is called with A0 = 1604, the same
                    // value the wall uses on a hit. Two spawn attempts follow; each created child
                    // gets type 25 and 1 at +48, and the piece then ends through the shared
                    // routine at L_rnz0_00000724.
                    c.A0 = 1604u;
                    c.S2 = 0u;
                    c.S3 = 2148007936u;
                    c.S3 = c.S3 + 4294957144u;
                    c.V0 = 2147745792u;
                    c.V0 = psmem.ReadU32(c.V0 + 4294952924u);
                    c.S4 = 1u;
                    c.RA = 2149236364u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.A0 = c.S3;
                L_rnz0_000005F4:
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A1 = c.S3 + 6016u;
                    c.RA = 2149236376u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149255308u);
                    c.S0 = c.V0;
                    if (c.S0 == 0u) { c.S2 = c.S2 + 1u; }
                    else
                    {
                        c.S2 = c.S2 + 1u;
                        c.A0 = 25u;
                        c.A1 = c.S1;
                        c.A2 = c.S0;
                        c.RA = 2149236404u;
                        CreateEntityFromEntity_rnz0(c, m);
                        psmem.WriteU16(c.S0 + 48u, (ushort)c.S4);
                    }
                    c.V0 = ((int)(uint)(c.S2) < 2) ? 1u : 0u;
                    if (c.V0 == 0u) { c.A0 = c.S3; goto L_rnz0_00000724; }
                    c.A0 = c.S3;
                    goto L_rnz0_000005F4;
                }
                // A spawned piece compares the value at +12, as signed, against 32767 and bounces
                // if it is above. Otherwise it spawns a type 6 child with 16 at +48 and ends
                // through the shared routine.
                c.V1 = psmem.ReadU32(c.S1 + 12u);
                c.V0 = 32767u;
                c.V0 = ((int)(uint)(c.V0) < (int)(uint)(c.V1)) ? 1u : 0u;
                if (c.V0 != 0u) { c.V0 = 1431633920u; goto L_rnz0_00000714; }
                c.V0 = 1431633920u;
                c.A0 = 2148007936u;
                c.A0 = c.A0 + 4294957144u;
                c.A1 = c.A0 + 6016u;
                c.RA = 2149236464u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149255308u);
                c.S0 = c.V0;
                if (c.S0 == 0u) { c.A0 = 6u; }
                else
                {
                    c.A0 = 6u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 2149236488u;
                    CreateEntityFromEntity_rnz0(c, m);
                    c.V0 = 16u;
                    psmem.WriteU16(c.S0 + 48u, (ushort)c.V0);
                }
            L_rnz0_00000724:
                c.A0 = c.S1;
                c.RA = 2149236504u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149253148u);
                goto L_rnz0_00000738;
            L_rnz0_00000714:
                c.V0 = c.V0 | 21846u;
                c.V1 = 0u - c.V1;
                c.V1 = c.V1 << 1;
                { long em = (long)(int)c.V1 * (int)c.V0; c.LO = (uint)em; c.HI = (uint)(em >> 32); }
                c.V1 = (uint)((int)c.V1 >> 31);
                c.V0 = c.HI;
                c.V0 = c.V0 - c.V1;
                psmem.WriteU32(c.S1 + 12u, c.V0);
            }
        L_rnz0_00000738:
            c.RA = psmem.ReadU32(c.SP + 76u);
            c.S4 = psmem.ReadU32(c.SP + 72u);
            c.S3 = psmem.ReadU32(c.SP + 68u);
            c.S2 = psmem.ReadU32(c.SP + 64u);
            c.S1 = psmem.ReadU32(c.SP + 60u);
            c.S0 = psmem.ReadU32(c.SP + 56u);
            c.SP = c.SP + 80u;
        }

        /// <summary>
        /// State 0 initializes: table address, +36 = 106, 8 by 12 at +70/+71, +18 = 10, +16 = 0 and
        /// +60 = 2. It then falls into state 1. State 1 animates with one table and reacts to a
        /// nonzero byte at +72. State 2 only animates, using another table.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void EntityTableWithGlobe_rnz0(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
        {
            var psmem = (ZalriVel.Runtime.Memory.PSMemory)m;
            c.SP = c.SP - 24u;
            psmem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            psmem.WriteU32(c.SP + 20u, c.RA);
            c.V1 = psmem.ReadU16(c.S0 + 44u);
            c.V0 = 1u;
            if (c.V1 == c.V0) { c.V0 = ((int)(uint)(c.V1) < 2) ? 1u : 0u; }
            else
            {
                c.V0 = ((int)(uint)(c.V1) < 2) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.V1 != 0u) { goto L_rnz0_00000C0C; }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 != c.V0) { goto L_rnz0_00000C0C; }
                    goto L_rnz0_00000C90;
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2688u;
                c.RA = 2149236672u;
                InitializeEntity_rnz0(c, m);
                c.V0 = 106u;
                psmem.WriteU16(c.S0 + 36u, (ushort)c.V0);
                c.V0 = 8u;
                psmem.WriteU8(c.S0 + 70u, (byte)c.V0);
                c.V0 = 12u;
                psmem.WriteU8(c.S0 + 71u, (byte)c.V0);
                c.V0 = 10u;
                psmem.WriteU16(c.S0 + 18u, (ushort)c.V0);
                c.V0 = 2u;
                psmem.WriteU16(c.S0 + 16u, 0);
                psmem.WriteU16(c.S0 + 60u, (ushort)c.V0);
            }
            // State 1 animates on every call before the +72 test, so the animation advances even
            // without a hit.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3304u;
            c.A1 = c.S0;
            c.RA = 2149236732u;
            AnimateEntity_rnz0(c, m);
            c.V0 = psmem.ReadU8(c.S0 + 72u);
            if (c.V0 == 0u) { goto L_rnz0_00000C0C; }
            // On a hit, positional sound 1565 plays, +60 is cleared, and a type 12 child is
            // created at S0 + 188. Offset 236 is that child's +48 (188 + 48), which receives the
            // parent's +48 value. SetStep is then called with 2.
            c.A0 = 1565u;
            c.RA = 2149236756u;
            PlaySfxPositional_rnz0(c, m);
            c.A0 = 12u;
            c.A1 = c.S0;
            c.A2 = c.S0 + 188u;
            psmem.WriteU16(c.S0 + 60u, (ushort)0);
            c.RA = 2149236776u;
            CreateEntityFromEntity_rnz0(c, m);
            c.V0 = psmem.ReadU16(c.S0 + 48u);
            c.A0 = 2u;
            psmem.WriteU16(c.S0 + 236u, (ushort)c.V0);
            c.RA = 2149236792u;
            SetStep_rnz0(c, m);
            goto L_rnz0_00000C0C;
        // State 2 keeps animating with the table at +3312, and this routine never moves it out of
        // that state.
        L_rnz0_00000C90:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3312u;
            c.A1 = c.S0;
            c.RA = 2149236816u;
            AnimateEntity_rnz0(c, m);
        L_rnz0_00000C0C:
            c.RA = psmem.ReadU32(c.SP + 20u);
            c.S0 = psmem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
    }
}
