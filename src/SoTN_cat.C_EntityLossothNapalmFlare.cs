/*
 * Four entity routines that work on a shared CpuContext register set and byte-addressed memory.
 * Each one reserves a stack frame, saves the callee-saved registers and RA, and restores them
 * before it returns. The napalm flare and the flames are step machines keyed on the halfword at
 * entity+44, and every teardown goes through a destroy flag into a single DestroyEntity_cat call
 * before the restore. The flare owns a linked list of primitives reached from entity+124 and
 * stores how many it drew in entity+165, which its step 2 reads on a later call to decide when to
 * go. The dust spawner and the last routine act on the entity whose pointer sits in a fixed global
 * word.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_cat
    {
        /// <summary>
        /// Runs one update of the flare entity passed in A0, which is kept in S2 for the whole call
        /// so every field offset below is relative to the flare.
        /// </summary>
        public static void C_EntityLossothNapalmFlare(CpuContext c, IMemory m)
        {
            var a = (PSMemory)(object)m;
            bool destroy = false;
            // Reserves a 40-byte frame and saves S0–S3 and RA. The restore at the end reads the
            // same slots, so any added path must leave through it.
            c.SP = c.SP - 40u;
            a.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 32u, c.RA);
            a.WriteU32(c.SP + 28u, c.S3);
            a.WriteU32(c.SP + 20u, c.S1);
            a.WriteU32(c.SP + 16u, c.S0);
            // Passes the current step from +44 in A1 and a fixed address in A0 to FntPrint.
            c.A1 = a.ReadU16(c.S2 + 44u);
            c.A0 = 2149253120u;
            c.A0 = c.A0 + 27748u;
            // Every call in these routines is preceded by loading RA with a fixed value; keep that
            // pairing when moving a call.
            c.RA = 2149387112u;
            SoTN_main.FntPrint(c, m);
            // Rereads the step from memory instead of relying on V1 across the call.
            c.V1 = a.ReadU16(c.S2 + 44u);
            c.V0 = 1u;
            // Step 1 is handled here: the flare travels and lays primitives. Step 0
            // (initialisation) and step 2 (waiting to vanish) are in the else branch.
            if (c.V1 == c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 9820u;
                c.RA = 2149387524u;
                // UnkCollisionFunc2_cat gets a data address in A0. Bit 7 of its result in V0 marks
                // a hit, which ends travelling below.
                UnkCollisionFunc2_cat(c, m);
                c.V0 = c.V0 & 128u;
                // The word at +160 is a distance budget. Each call subtracts the absolute
                // horizontal velocity at +8, so speed in either direction uses it up; for example,
                // a velocity of -131072 takes 131072 off.
                c.V1 = a.ReadU32(c.S2 + 8u);
                c.A0 = a.ReadU32(c.S2 + 160u);
                if ((int)c.V1 < 0)
                {
                    c.V1 = 0u - c.V1;
                }
                c.A0 = c.A0 - c.V1;
                a.WriteU32(c.S2 + 160u, c.A0);
                // On a hit the step becomes 2 and the budget is zeroed, so the run-out check below
                // also fires on this call and lays one last primitive.
                if (c.V0 != 0u)
                {
                    c.V0 = a.ReadU16(c.S2 + 44u);
                    a.WriteU32(c.S2 + 160u, 0u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU16(c.S2 + 44u, (ushort)c.V0);
                }
                // Reads the signed halfword at +162, which overlaps the budget word. Zero or a
                // negative value means the budget has run out and a new primitive is laid.
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 162u);
                if ((int)c.V0 <= 0)
                {
                    // The cursor primitive at +156 is pinned at the flare's current x/y (written
                    // to +44/+20 and +46/+22). Its byte +43 is set to 1, which the draw loop below
                    // uses to decide whether to draw and count it.
                    c.S0 = a.ReadU32(c.S2 + 156u);
                    c.V0 = a.ReadU16(c.S2 + 2u);
                    a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                    a.WriteU16(c.S0 + 20u, (ushort)c.V0);
                    c.V1 = a.ReadU16(c.S2 + 6u);
                    c.V0 = 1u;
                    a.WriteU8(c.S0 + 43u, (byte)c.V0);
                    a.WriteU16(c.S0 + 46u, (ushort)c.V1);
                    a.WriteU16(c.S0 + 22u, (ushort)c.V1);
                    // FindFirstUnkPrim_cat searches from the list head at +124 for the next
                    // primitive. A null result means the list is used up, and the flare is
                    // destroyed.
                    c.A0 = a.ReadU32(c.S2 + 124u);
                    c.RA = 2149387644u;
                    FindFirstUnkPrim_cat(c, m);
                    c.S0 = c.V0;
                    a.WriteU32(c.S2 + 156u, c.S0);
                    if (c.S0 == 0u)
                    {
                        destroy = true;
                    }
                    else
                    {
                        // The new cursor starts 8 away from the flare against its motion: x-8 when
                        // the velocity is positive, x+8 otherwise. The same x/y go to both
                        // coordinate pairs, +8/+10 and +32/+34.
                        c.V0 = a.ReadU32(c.S2 + 8u);
                        if ((int)c.V0 > 0)
                        {
                            c.V0 = a.ReadU16(c.S2 + 2u);
                            c.V0 = c.V0 - 8u;
                        }
                        else
                        {
                            c.V0 = a.ReadU16(c.S2 + 2u);
                            c.V0 = c.V0 + 8u;
                        }
                        a.WriteU16(c.S0 + 32u, (ushort)c.V0);
                        a.WriteU16(c.S0 + 8u, (ushort)c.V0);
                        c.V0 = a.ReadU16(c.S2 + 6u);
                        a.WriteU16(c.S0 + 34u, (ushort)c.V0);
                        a.WriteU16(c.S0 + 10u, (ushort)c.V0);
                        c.RA = 2149387724u;
                        // Refills the budget with 524288 plus Random_cat's result shifted left by
                        // 8, added to the leftover budget, which is zero or negative. For example,
                        // a leftover of -4096 and a random value of 3 give -4096 + 524288 + 768 =
                        // 520960.
                        Random_cat(c, m);
                        c.A0 = 524288u;
                        c.V1 = a.ReadU32(c.S2 + 160u);
                        c.V0 = c.V0 << 8;
                        c.V1 = c.V1 + c.A0;
                        c.V1 = c.V1 + c.V0;
                        a.WriteU32(c.S2 + 160u, c.V1);
                    }
                }
                if (!destroy)
                {
                    // Only when the low two bits of this global word are zero does the flare try
                    // to spawn a child, in the slot range from A0 to A0+6016.
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 13928u);
                    c.V0 = c.V0 & 3u;
                    if (c.V0 == 0u)
                    {
                        c.A0 = 2148007936u;
                        c.A0 = c.A0 - 10152u;
                        c.A1 = c.A0 + 6016u;
                        c.RA = 2149387788u;
                        // AllocEntity_cat returns null when no slot is free, and spawning is then
                        // skipped for this call with no other effect.
                        AllocEntity_cat(c, m);
                        c.S0 = c.V0;
                        c.A0 = 66u;
                        if (c.S0 != 0u)
                        {
                            // The dispatched routine gets 66 in A0, the flare in A1 and the child
                            // in A2. The child's +48 is then set to 1 and its +36 to the flare's
                            // +36 plus 2.
                            c.A1 = c.S2;
                            c.A2 = c.S0;
                            c.RA = 2149387812u;
                            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149309840u);
                            c.V0 = a.ReadU16(c.S2 + 36u);
                            c.V1 = 1u;
                            a.WriteU16(c.S0 + 48u, (ushort)c.V1);
                            c.V0 = c.V0 + 2u;
                            a.WriteU16(c.S0 + 36u, (ushort)c.V0);
                        }
                    }
                }
            }
            else
            {
                // Steps 0 and 1 pass the signed less-than-2 test, and step 1 was taken above, so
                // only step 0 acts here. Steps above 2 do nothing here and fall through to
                // drawing.
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 4704u;
                        c.RA = 2149387188u;
                        // Initialisation calls InitializeEntity_cat with a data address, then sets
                        // fixed fields on the flare.
                        InitializeEntity_cat(c, m);
                        c.A0 = 4u;
                        c.V0 = 12u;
                        a.WriteU8(c.S2 + 70u, (byte)c.V0);
                        c.V0 = 16u;
                        a.WriteU16(c.S2 + 16u, (ushort)c.V0);
                        c.V0 = 8u;
                        a.WriteU8(c.S2 + 71u, (byte)c.V0);
                        // 4294967288 truncates to the halfword 0xFFF8, so +18 holds -8 as a signed
                        // value.
                        c.V0 = 4294967288u;
                        a.WriteU16(c.S2 + 18u, (ushort)c.V0);
                        c.V0 = 1u;
                        a.WriteU16(c.S2 + 86u, (ushort)0);
                        a.WriteU16(c.S2 + 60u, (ushort)c.V0);
                        // Calls through a function pointer read from a global word, with A0=4 and
                        // A1=16. The low 16 bits of the result are sign-extended, and -1 means
                        // failure, which destroys the flare.
                        c.V0 = 2147745792u;
                        c.V0 = a.ReadU32(c.V0 - 14408u);
                        c.A1 = 16u;
                        c.RA = 2149387256u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.A0 = (uint)((int)c.V0 >> 16);
                        c.V0 = uint.MaxValue;
                        if (c.A0 == c.V0)
                        {
                            c.V0 = c.A0 << 1;
                            destroy = true;
                        }
                        else
                        {
                            // Turns the index into an address: ((i*2+i)*4+i)*4 = i*52, so entries
                            // are 52 bytes apart. For example, index 3 lands 156 bytes past the
                            // table base.
                            c.V0 = c.A0 << 1;
                            c.V0 = c.V0 + c.A0;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.A0;
                            c.V0 = c.V0 << 2;
                            c.V1 = 2148007936u;
                            c.V1 = c.V1 + 28652u;
                            c.S0 = c.V0 + c.V1;
                            c.V0 = a.ReadU32(c.S2 + 52u);
                            c.V1 = 8388608u;
                            // Stores the index at +100 and the first entry at +124 as the list
                            // head, and sets bit 23 (8388608) in the flag word at +52.
                            a.WriteU32(c.S2 + 100u, c.A0);
                            a.WriteU32(c.S2 + 124u, c.S0);
                            c.V0 = c.V0 | c.V1;
                            a.WriteU32(c.S2 + 52u, c.V0);
                            // A null head skips the walk, but the code after it still writes
                            // through the head.
                            if (c.S0 != 0u)
                            {
                                c.T0 = 20u;
                                c.A3 = 538u;
                                c.A1 = 128u;
                                c.A0 = 144u;
                                c.V1 = 88u;
                                c.A2 = 10u;
                                // Walks the list through the next pointer in each entry's first
                                // word until it reaches null. Every entry gets the same fixed
                                // values and a +38 of the flare's +36 plus 1, and +43 is cleared
                                // so no entry is drawn until step 1 lays it.
                                while (c.S0 != 0u)
                                {
                                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                                    a.WriteU16(c.S0 + 26u, (ushort)c.T0);
                                    a.WriteU16(c.S0 + 14u, (ushort)c.A3);
                                    a.WriteU8(c.S0 + 36u, (byte)c.A1);
                                    a.WriteU8(c.S0 + 12u, (byte)c.A1);
                                    a.WriteU8(c.S0 + 48u, (byte)c.A0);
                                    a.WriteU8(c.S0 + 24u, (byte)c.A0);
                                    a.WriteU8(c.S0 + 25u, (byte)c.V1);
                                    a.WriteU8(c.S0 + 13u, (byte)c.V1);
                                    a.WriteU8(c.S0 + 49u, (byte)c.V1);
                                    a.WriteU8(c.S0 + 37u, (byte)c.V1);
                                    c.V0 = a.ReadU16(c.S2 + 36u);
                                    a.WriteU16(c.S0 + 50u, (ushort)c.A2);
                                    a.WriteU8(c.S0 + 43u, (byte)0);
                                    c.V0 = c.V0 + 1u;
                                    a.WriteU16(c.S0 + 38u, (ushort)c.V0);
                                    c.S0 = a.ReadU32(c.S0);
                                }
                            }
                            // Initial velocity follows the facing at +20: nonzero gives 131072,
                            // and zero gives 4294836224, which is -131072 as a signed word.
                            c.V0 = a.ReadU16(c.S2 + 20u);
                            if (c.V0 != 0u)
                            {
                                c.V0 = 131072u;
                            }
                            else
                            {
                                c.V0 = 4294836224u;
                            }
                            a.WriteU32(c.S2 + 8u, c.V0);
                            // The cursor starts at the list head and the budget at 0, and the
                            // first entry is placed at the flare's x/y. With a budget of 0, the
                            // first step-1 call goes straight to laying it.
                            c.V0 = a.ReadU32(c.S2 + 124u);
                            a.WriteU32(c.S2 + 156u, c.V0);
                            c.S0 = a.ReadU32(c.S2 + 156u);
                            c.V0 = a.ReadU16(c.S2 + 2u);
                            a.WriteU32(c.S2 + 160u, 0u);
                            a.WriteU16(c.S0 + 32u, (ushort)c.V0);
                            a.WriteU16(c.S0 + 8u, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.S2 + 6u);
                            a.WriteU16(c.S0 + 34u, (ushort)c.V0);
                            a.WriteU16(c.S0 + 10u, (ushort)c.V0);
                        }
                    }
                }
                else
                {
                    // Step 2 clears +60 and keeps the flare alive while the last draw pass counted
                    // any drawn primitives at +165. It is destroyed once that count is zero.
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = a.ReadU8(c.S2 + 165u);
                        a.WriteU16(c.S2 + 60u, (ushort)0);
                        destroy = c.V0 == 0u;
                    }
                }
            }

            // All destroy paths join here. DestroyEntity_cat gets the flare in A0, and drawing is
            // skipped for this call.
            if (destroy)
            {
                c.A0 = c.S2;
                c.RA = 2149387860u;
                DestroyEntity_cat(c, m);
            }
            else
            {
                // Draw pass over every list entry. S1 starts at the phase stored at +164 and
                // cycles through 0..4, and each entry gets 538 + phase at +14; with phase 3,
                // entries get 541, 542, 538, 539 and so on. Only entries with +43 set are passed
                // to DrawNapalmEffect and counted in S3.
                c.S0 = a.ReadU32(c.S2 + 124u);
                c.S1 = a.ReadU8(c.S2 + 164u);
                c.S3 = 0u;
                while (c.S0 != 0u)
                {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V1 = a.ReadU8(c.S0 + 43u);
                    c.V0 = c.S1 + 538u;
                    a.WriteU16(c.S0 + 14u, (ushort)c.V0);
                    if (c.V1 != 0u)
                    {
                        c.A0 = c.S0;
                        c.RA = 2149387908u;
                        DrawNapalmEffect(c, m);
                        c.S3 = c.S3 + 1u;
                    }
                    c.S1 = c.S1 + 1u;
                    c.V0 = ((int)c.S1 < 5) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        c.S1 = 0u;
                    }
                    c.S0 = a.ReadU32(c.S0);
                }
                // The count is stored as a byte at +165 for step 2 to read.
                a.WriteU8(c.S2 + 165u, (byte)c.S3);
                // The phase at +164 advances only when the low two bits of the same global word
                // are zero, and it wraps from 5 back to 0.
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 13928u);
                c.V0 = c.V0 & 3u;
                if (c.V0 == 0u)
                {
                    c.V0 = a.ReadU8(c.S2 + 164u);
                    c.V0 = c.V0 + 1u;
                    a.WriteU8(c.S2 + 164u, (byte)c.V0);
                    c.V0 = a.ReadU8(c.S2 + 164u);
                    c.V0 = (c.V0 < 5u) ? 1u : 0u;
                    if (c.V0 == 0u)
                    {
                        a.WriteU8(c.S2 + 164u, (byte)0);
                    }
                }
            }

            // Restores the saved registers from the slots written at entry and releases the frame.
            c.RA = a.ReadU32(c.SP + 32u);
            c.S3 = a.ReadU32(c.SP + 28u);
            c.S2 = a.ReadU32(c.SP + 24u);
            c.S1 = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 40u;
        }

        /// <summary>
        /// Runs one update of the flame entity in A0, kept in S0. S1 holds the constant 1, which
        /// serves both the step test and the param test.
        /// </summary>
        public static void C_EntityLossothFlames(CpuContext c, IMemory m)
        {
            var a = (PSMemory)(object)m;
            bool destroy = false;
            c.SP = c.SP - 40u;
            a.WriteU32(c.SP + 24u, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 32u, c.RA);
            a.WriteU32(c.SP + 28u, c.S1);
            c.V1 = a.ReadU16(c.S0 + 44u);
            c.S1 = 1u;
            // Step 1 moves by the velocity at +8/+12 via MoveEntity_cat and counts down the timer
            // at +128. The flame is destroyed when the low 16 bits reach 0, so a timer of 0 on
            // entry wraps to 65535 instead of ending it.
            if (c.V1 == c.S1)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                c.RA = 2149388432u;
                MoveEntity_cat(c, m);
                c.V0 = a.ReadU16(c.S0 + 128u);
                c.V0 = c.V0 - 1u;
                a.WriteU16(c.S0 + 128u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                destroy = c.V0 == 0u;
            }
            else
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.V1 == 0u)
                    {
                        c.A0 = 2149056512u;
                        c.A0 = c.A0 + 4680u;
                        c.RA = 2149388144u;
                        // Initialisation sets bits 13 and 21 (8192 | 2097152) in the flag word at
                        // +52 and clears +60, then picks a motion from the param at +48.
                        InitializeEntity_cat(c, m);
                        c.V1 = 2097152u;
                        c.V0 = a.ReadU32(c.S0 + 52u);
                        c.A0 = a.ReadU16(c.S0 + 48u);
                        c.V1 = c.V1 | 8192u;
                        a.WriteU16(c.S0 + 60u, (ushort)0);
                        c.V0 = c.V0 | c.V1;
                        a.WriteU32(c.S0 + 52u, c.V0);
                        if (c.A0 == c.S1)
                        {
                            // Param 1 rises straight: x velocity 0, y velocity 0xFFFF4000 (-49152
                            // signed), timer 32, then step 1.
                            c.V1 = 4294901760u;
                            c.V1 = c.V1 | 16384u;
                            c.V0 = 45u;
                            a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                            c.V0 = 32u;
                            a.WriteU16(c.S0 + 128u, (ushort)c.V0);
                            c.V0 = 1u;
                            a.WriteU32(c.S0 + 8u, 0u);
                            a.WriteU32(c.S0 + 12u, c.V1);
                            a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        }
                        else
                        {
                            c.V0 = ((int)c.A0 < 2) ? 1u : 0u;
                            if (c.A0 == 0u)
                            {
                                c.V0 = 45u;
                                // Param 0 gets timer 16 and bit 2 set in byte +25. Its velocity
                                // comes from the angle at +30 through rcos and rsin, each result
                                // shifted left by 4.
                                c.A0 = (uint)(short)a.ReadU16(c.S0 + 30u);
                                a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                                c.V0 = a.ReadU8(c.S0 + 25u);
                                c.V1 = 16u;
                                a.WriteU16(c.S0 + 128u, (ushort)c.V1);
                                c.V0 = c.V0 | 4u;
                                a.WriteU8(c.S0 + 25u, (byte)c.V0);
                                c.RA = 2149388256u;
                                SoTN_main.rcos(c, m);
                                c.A0 = (uint)(short)a.ReadU16(c.S0 + 30u);
                                c.V0 = c.V0 << 4;
                                a.WriteU32(c.S0 + 8u, c.V0);
                                c.RA = 2149388272u;
                                SoTN_main.rsin(c, m);
                                c.V0 = c.V0 << 4;
                                a.WriteU32(c.S0 + 12u, c.V0);
                                c.V0 = 1u;
                                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                            }
                            else if (c.A0 == 6u)
                            {
                                c.V0 = 45u;
                                a.WriteU16(c.S0 + 86u, (ushort)c.V0);
                                c.RA = 2149388336u;
                                // Param 6 gets a timer of 16 + (Random & 31), so 16 to 47, and a y
                                // velocity of -16384 minus Random<<8. For example, a random value
                                // of 2 gives -16384 - 512 = -16896.
                                Random_cat(c, m);
                                c.V0 = c.V0 & 31u;
                                c.V0 = c.V0 + 16u;
                                a.WriteU16(c.S0 + 128u, (ushort)c.V0);
                                a.WriteU32(c.S0 + 8u, 0u);
                                c.RA = 2149388356u;
                                Random_cat(c, m);
                                c.V0 = c.V0 << 8;
                                c.V1 = 4294950912u;
                                c.V1 = c.V1 - c.V0;
                                c.V0 = 1u;
                                a.WriteU32(c.S0 + 12u, c.V1);
                                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                            }
                            else
                            {
                                // Any other param goes straight to step 2 with timer 64, +24=48,
                                // +25=3, and +26/+28 cleared.
                                c.V0 = 3u;
                                a.WriteU8(c.S0 + 25u, (byte)c.V0);
                                c.V0 = 48u;
                                a.WriteU8(c.S0 + 24u, (byte)c.V0);
                                c.V0 = 64u;
                                a.WriteU16(c.S0 + 128u, (ushort)c.V0);
                                c.V0 = 2u;
                                a.WriteU16(c.S0 + 26u, (ushort)0);
                                a.WriteU16(c.S0 + 28u, (ushort)0);
                                a.WriteU16(c.S0 + 44u, (ushort)c.V0);
                            }
                        }
                    }
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        // Step 2 first waits out the timer at +128. After that, each call grows
                        // +26 by 4 and copies it to +28, and once +26 exceeds 256 as a signed
                        // value, byte +25 is cleared; for example, 256 keeps it and 260 clears it.
                        c.V0 = (uint)(short)a.ReadU16(c.S0 + 128u);
                        c.V1 = c.V0;
                        if (c.V0 != 0u)
                        {
                            c.V0 = c.V1 - 1u;
                            a.WriteU16(c.S0 + 128u, (ushort)c.V0);
                        }
                        else
                        {
                            c.V1 = a.ReadU16(c.S0 + 26u);
                            c.V1 = c.V1 + 4u;
                            a.WriteU16(c.S0 + 26u, (ushort)c.V1);
                            c.V0 = (uint)(short)a.ReadU16(c.S0 + 26u);
                            c.V0 = ((int)c.V0 < 257) ? 1u : 0u;
                            a.WriteU16(c.S0 + 28u, (ushort)c.V1);
                            if (c.V0 == 0u)
                            {
                                a.WriteU8(c.S0 + 25u, (byte)0);
                            }
                            c.A0 = 2149056512u;
                            c.A0 = c.A0 + 9760u;
                            c.A1 = c.S0;
                            c.RA = 2149388552u;
                            // Animates from a data address, then follows the parent whose pointer
                            // is at +168. It copies the parent's x/y and adds an offset from a
                            // table with 4-byte entries indexed by param-2, x at +9904 and y at
                            // +9906 from the base. A nonzero +20 subtracts the x offset instead.
                            AnimateEntity_cat(c, m);
                            c.A1 = a.ReadU32(c.S0 + 168u);
                            c.V0 = a.ReadU16(c.A1 + 2u);
                            a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.A1 + 6u);
                            a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                            c.V0 = a.ReadU16(c.S0 + 48u);
                            c.V1 = a.ReadU16(c.S0 + 20u);
                            bool flipped = c.V1 != 0u;
                            c.A0 = c.V0 - 2u;
                            c.V0 = c.A0 << 2;
                            c.V1 = a.ReadU16(c.S0 + 2u);
                            c.At = 2149056512u;
                            c.At = c.At + c.V0;
                            c.V0 = a.ReadU16(c.At + 9904u);
                            if (flipped)
                            {
                                c.V1 = c.V1 - c.V0;
                            }
                            else
                            {
                                c.V1 = c.V1 + c.V0;
                            }
                            a.WriteU16(c.S0 + 2u, (ushort)c.V1);
                            c.V1 = c.A0 << 2;
                            c.V0 = a.ReadU16(c.S0 + 6u);
                            c.At = 2149056512u;
                            c.At = c.At + c.V1;
                            c.V1 = a.ReadU16(c.At + 9906u);
                            c.V0 = c.V0 + c.V1;
                            a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                            // If the parent's +86 is 35, 36 or 37 (the unsigned subtract makes
                            // smaller values wrap large), x shifts by 8 more, +8 when +20 is
                            // nonzero and -8 otherwise, and y by +4.
                            c.V0 = a.ReadU16(c.A1 + 86u);
                            c.V0 = c.V0 - 35u;
                            c.V0 = (c.V0 < 3u) ? 1u : 0u;
                            if (c.V0 != 0u)
                            {
                                c.V0 = a.ReadU16(c.S0 + 20u);
                                if (c.V0 != 0u)
                                {
                                    c.V0 = a.ReadU16(c.S0 + 2u);
                                    c.V0 = c.V0 + 8u;
                                }
                                else
                                {
                                    c.V0 = a.ReadU16(c.S0 + 2u);
                                    c.V0 = c.V0 - 8u;
                                }
                                a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                                c.V0 = a.ReadU16(c.S0 + 6u);
                                c.V0 = c.V0 + 4u;
                                a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                            }
                            // This check runs only on calls after the timer expired. The flame is
                            // destroyed as soon as the parent's +38 differs from 62.
                            c.V1 = a.ReadU16(c.A1 + 38u);
                            c.V0 = 62u;
                            destroy = c.V1 != c.V0;
                        }
                    }
                }
            }

            if (destroy)
            {
                c.A0 = c.S0;
                c.RA = 2149388804u;
                DestroyEntity_cat(c, m);
            }

            c.RA = a.ReadU32(c.SP + 32u);
            c.S1 = a.ReadU32(c.SP + 28u);
            c.S0 = a.ReadU32(c.SP + 24u);
            c.SP = c.SP + 40u;
        }

        /// <summary>
        /// Allocates one entity in the same slot range that the flare uses for children. When no
        /// slot is free it returns with nothing else done.
        /// </summary>
        public static void C_SpawnDustParticles_cat(CpuContext c, IMemory m)
        {
            var a = (PSMemory)(object)m;
            c.SP = c.SP - 24u;
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            a.WriteU32(c.SP + 20u, c.RA);
            a.WriteU32(c.SP + 16u, c.S0);
            c.RA = 2149388856u;
            AllocEntity_cat(c, m);
            c.S0 = c.V0;
            c.A0 = 6u;
            if (c.S0 != 0u)
            {
                // The dispatched routine gets 6, the entity from the global pointer, and the new
                // entity. The global pointer is reread after each call instead of being kept in a
                // register.
                c.A1 = 2147942400u;
                c.A1 = a.ReadU32(c.A1 - 15432u);
                c.A2 = c.S0;
                c.RA = 2149388884u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149309840u);
                // The new entity is moved +24 in y, and in x by -8 when the global entity's +20 is
                // nonzero and +8 otherwise.
                c.V0 = a.ReadU16(c.S0 + 6u);
                c.V1 = 2147942400u;
                c.V1 = a.ReadU32(c.V1 - 15432u);
                c.V0 = c.V0 + 24u;
                a.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.V1 + 20u);
                if (c.V0 != 0u)
                {
                    c.V0 = a.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 - 8u;
                }
                else
                {
                    c.V0 = a.ReadU16(c.S0 + 2u);
                    c.V0 = c.V0 + 8u;
                }
                a.WriteU16(c.S0 + 2u, (ushort)c.V0);
                // Sets bits 0–1 of byte +25, +26/+28 to 160, +48 to 16, and +36 to the global
                // entity's +36 plus 2.
                c.V0 = a.ReadU8(c.S0 + 25u);
                c.V0 = c.V0 | 3u;
                a.WriteU8(c.S0 + 25u, (byte)c.V0);
                c.V1 = 2147942400u;
                c.V1 = a.ReadU32(c.V1 - 15432u);
                c.V0 = 160u;
                a.WriteU16(c.S0 + 28u, (ushort)c.V0);
                a.WriteU16(c.S0 + 26u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.V1 + 36u);
                c.V1 = 16u;
                a.WriteU16(c.S0 + 48u, (ushort)c.V1);
                c.V0 = c.V0 + 2u;
                a.WriteU16(c.S0 + 36u, (ushort)c.V0);
            }
            c.RA = a.ReadU32(c.SP + 20u);
            c.S0 = a.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }

        /// <summary>
        /// Checks whether the entity at the global pointer should turn around, and if so calls
        /// SetStep_cat with 10. A0 on entry is a flag: nonzero forces the collision result to zero,
        /// so only the bounds check can turn the entity.
        /// </summary>
        public static void C_func_us_801D12E0_cat(CpuContext c, IMemory m)
        {
            var a = (PSMemory)(object)m;
            bool bounced;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432u);
            c.SP = c.SP - 72u;
            a.WriteU32(c.SP + 60u, c.S1);
            a.WriteU32(c.SP + 64u, c.RA);
            a.WriteU32(c.SP + 56u, c.S0);
            // x (+2) and y (+6) are read sign-extended. The probe point is x+16 when the velocity
            // at +8 is positive and x-16 otherwise.
            c.S0 = (uint)(short)a.ReadU16(c.V0 + 2u);
            c.V1 = a.ReadU32(c.V0 + 8u);
            c.A1 = (uint)(short)a.ReadU16(c.V0 + 6u);
            c.S1 = c.A0;
            if ((int)c.V1 > 0)
            {
                c.S0 = c.S0 + 16u;
                c.A0 = c.S0;
                c.A2 = c.SP + 16u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14404u);
                c.A3 = 0u;
                c.RA = 2149389100u;
                // Calls a function pointer from a global word with the probe x, y, a result buffer
                // at SP+16, and 0. Bit 0 of the buffer's first word marks a hit.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                if (c.S1 != 0u)
                {
                    a.WriteU32(c.SP + 16u, 0u);
                }
                c.V0 = a.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 1u;
                c.A0 = 10u;
                bounced = c.V0 != 0u;
                if (bounced)
                {
                    // On a hit, byte +133 becomes 1 and +130 is cleared. x is moved by a halfword
                    // from the buffer (SP+36, buffer offset 20, when moving right), and bit 0 of
                    // the facing at +20 is toggled.
                    c.A1 = 2147942400u;
                    c.A1 = a.ReadU32(c.A1 - 15432u);
                    c.A2 = a.ReadU16(c.SP + 36u);
                    c.V0 = 1u;
                    a.WriteU8(c.A1 + 133u, (byte)c.V0);
                    c.V0 = a.ReadU16(c.A1 + 2u);
                    c.V1 = a.ReadU16(c.A1 + 20u);
                    a.WriteU16(c.A1 + 130u, (ushort)0);
                    c.V0 = c.V0 + c.A2;
                    c.V1 = c.V1 ^ 1u;
                    a.WriteU16(c.A1 + 2u, (ushort)c.V0);
                    a.WriteU16(c.A1 + 20u, (ushort)c.V1);
                }
                else
                {
                    // Without a hit, the probe plus the signed halfword at a global address must
                    // not exceed the limit word at +12488. For example, with a limit of 512, a sum
                    // of 520 turns the entity.
                    c.V1 = 2147942400u;
                    c.V1 = (uint)(short)a.ReadU16(c.V1 + 12430u);
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32(c.V0 + 12488u);
                    c.S0 = c.S0 + c.V1;
                    c.V0 = ((int)c.V0 < (int)c.S0) ? 1u : 0u;
                }
            }
            else
            {
                c.S0 = c.S0 - 16u;
                c.A0 = c.S0;
                c.A2 = c.SP + 16u;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14404u);
                c.A3 = 0u;
                c.RA = 2149389244u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                if (c.S1 != 0u)
                {
                    a.WriteU32(c.SP + 16u, 0u);
                }
                c.V0 = a.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 1u;
                bounced = c.V0 != 0u;
                c.V0 = 1u;
                if (bounced)
                {
                    c.A1 = 2147942400u;
                    c.A1 = a.ReadU32(c.A1 - 15432u);
                    // The left-moving hit reads its x adjustment from SP+44, buffer offset 28.
                    c.A2 = a.ReadU16(c.SP + 44u);
                    a.WriteU8(c.A1 + 133u, (byte)c.V0);
                    c.V0 = a.ReadU16(c.A1 + 2u);
                    c.V1 = a.ReadU16(c.A1 + 20u);
                    c.A0 = 10u;
                    a.WriteU16(c.A1 + 130u, (ushort)0);
                    c.V0 = c.V0 + c.A2;
                    c.V1 = c.V1 ^ 1u;
                    a.WriteU16(c.A1 + 2u, (ushort)c.V0);
                    a.WriteU16(c.A1 + 20u, (ushort)c.V1);
                }
                else
                {
                    // Moving left, the sum must not fall below the limit word at +12480.
                    c.V1 = 2147942400u;
                    c.V1 = (uint)(short)a.ReadU16(c.V1 + 12430u);
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32(c.V0 + 12480u);
                    c.S0 = c.S0 + c.V1;
                    c.V0 = ((int)c.S0 < (int)c.V0) ? 1u : 0u;
                }
            }

            // Past a limit, the same flags and facing toggle as on a hit are applied, but x is
            // left unchanged.
            if (!bounced)
            {
                c.A0 = 10u;
                if (c.V0 != 0u)
                {
                    c.V0 = 2147942400u;
                    c.V0 = a.ReadU32(c.V0 - 15432u);
                    c.V1 = a.ReadU16(c.V0 + 20u);
                    c.A1 = 1u;
                    a.WriteU16(c.V0 + 130u, (ushort)0);
                    a.WriteU8(c.V0 + 133u, (byte)c.A1);
                    c.V1 = c.V1 ^ 1u;
                    a.WriteU16(c.V0 + 20u, (ushort)c.V1);
                    bounced = true;
                }
            }

            // A0 holds 10 on every path that turns the entity, so SetStep_cat always receives 10.
            if (bounced)
            {
                c.RA = 2149389404u;
                SetStep_cat(c, m);
            }

            c.RA = a.ReadU32(c.SP + 64u);
            c.S1 = a.ReadU32(c.SP + 60u);
            c.S0 = a.ReadU32(c.SP + 56u);
            c.SP = c.SP + 72u;
        }
    }
}
