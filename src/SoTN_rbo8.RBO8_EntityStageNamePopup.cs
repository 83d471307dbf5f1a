/*
 * Advances an entity record by one step per call, using a state machine kept in the record whose
 * address arrives in A0. The record holds a 16-bit step at +44, a sub-step at +46, a 32-bit
 * countdown at +128 and two 16-bit levels at +144 and +146. Step 0 takes a block of 52-byte
 * records and lays them out. Step 1 runs table-selected handlers that reshape one record and ramp
 * bytes in others, step 2 waits on the countdown, and step 3 animates the records and walks them
 * through RBO8_StageNamePopupDissolver until its last sub-step destroys the entity. Records are
 * reached from list heads stored at +124, +132, +136 and +140, and each record's first word links
 * to the next. The method saves the callee-saved registers in a 168-byte stack frame and ends by
 * calling either DestroyEntity_rbo8 or SoTN_main.FntPrint.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rbo8
    {
        /// <summary>
        /// The entity address comes in A0 and nothing is returned in a register. Every effect is a
        /// write to the entity, to the records linked from it or to one fixed byte, plus the calls
        /// made along the way.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO8_EntityStageNamePopup(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException if m is any other IMemory implementation,
            // because PSMemory is needed for its sized reads and writes.
            PSMemory pm = (PSMemory)m;
            // Reserves 168 bytes of stack. Only offsets 144 to 164 are used, for the six saved
            // registers, and the rest of the frame is never touched here.
            c.SP = (uint)((int)c.SP - 168);
            // S2 is stored before anything else because the next line overwrites it with the
            // entity address.
            pm.WriteU32(c.SP + 152u, c.S2);        // SW S2, 0x98(SP)
            // S2 holds the entity for the whole call, which leaves A0 free for scratch values and
            // call arguments.
            c.S2 = c.A0;                           // MOVE S2, A0
            pm.WriteU32(c.SP + 164u, c.RA);        // SW RA, 0xA4(SP)
            pm.WriteU32(c.SP + 160u, c.S4);        // SW S4, 0xA0(SP)
            pm.WriteU32(c.SP + 156u, c.S3);        // SW S3, 0x9C(SP)
            pm.WriteU32(c.SP + 148u, c.S1);        // SW S1, 0x94(SP)
            pm.WriteU32(c.SP + 144u, c.S0);        // SW S0, 0x90(SP)
            // ReadU16 zero-extends the step, so the signed "less than 2" test on the next lines is
            // true only for step 0 or step 1.
            c.A0 = pm.ReadU16(c.S2 + 44u);         // LHU A0, 0x2C(S2)
            c.A2 = 1u;
            c.V0 = (uint)(((int)c.A0 < 2) ? 1 : 0);
            // runStep1 and destroy collect the outcome of the branches. This lets the step-1 table
            // and the destroy-or-print tail run once after them, whichever branch was taken.
            bool runStep1 = false;
            bool destroy = false;
            // Step 1 is deferred to the shared block below because step 0 also falls into that
            // block on the same call once its setup succeeds.
            if (c.A0 == c.A2)
            {
                runStep1 = true;
            }
            else
            {
                c.A1 = 2u;
                // Covers steps 2 and above. A step of 4 or more matches none of the inner tests
                // and only reaches the print at the end.
                if (c.V0 == 0u)
                {
                    c.V0 = 3u;
                    if (c.A0 == c.A1)
                    {
                        // --- A0 == 2 ---
                        c.V0 = pm.ReadU32(c.S2 + 128u);
                        // Counts down +128 once per call. The last step-1 handler arms it with 64,
                        // so step 2 lasts 64 calls. A value of 0 on entry wraps to 0xFFFFFFFF
                        // instead of ending the step.
                        c.V0 = c.V0 - 1u;
                        pm.WriteU32(c.S2 + 128u, c.V0);
                        if (c.V0 == 0u)
                        {
                            c.V0 = 3u;
                            // The sub-step is cleared before the step becomes 3, so step 3 always
                            // begins at its sub-step 0.
                            pm.WriteU16(c.S2 + 46u, (ushort)0u);
                            pm.WriteU16(c.S2 + 44u, (ushort)c.V0);
                        }
                    }
                    else if (c.A0 == c.V0)
                    {
                        // --- A0 == 3 ---
                        c.V1 = pm.ReadU16(c.S2 + 46u);
                        // V0 is set for sub-steps below 2. The tests below check sub-step 1 first,
                        // then 0 through this flag, then 2 and 3 by equality.
                        c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
                        if (c.V1 == c.A2)
                        {
                            // Sub-step 1 marks the first four records of the +124 list, then sets
                            // up 80 records reached from +140 in four passes of 20.
                            c.S0 = pm.ReadU32(c.S2 + 124u);
                            c.S1 = 0u;
                            c.V1 = 8u;
                            c.S1 = c.S1 + 1u;
                            // S1 is already 1 when the loop starts, and each test uses S1 before
                            // its next increment. The body therefore runs for S1 = 1, 2, 3 and 4,
                            // four records in all, each getting 8 at +50.
                            while (true)
                            {
                                // Interrupts.Poll is called at the top of every pass of every loop
                                // in this method, before the pass does its work.
                                Interrupts.Poll(c, m);
                                c.V0 = (uint)(((int)c.S1 < 4) ? 1 : 0);
                                pm.WriteU16(c.S0 + 50u, (ushort)c.V1);
                                // Follows the link word in the first four bytes of the record, so
                                // each pass moves to the next record in the chain.
                                c.S0 = pm.ReadU32(c.S0);
                                if (c.V0 == 0u) break;
                                c.S1 = c.S1 + 1u;
                            }
                            c.S1 = c.S1 + 1u;
                            // The +140 chain is walked continuously through the four passes. Each
                            // pass starts where the previous one left S0.
                            c.S0 = pm.ReadU32(c.S2 + 140u);
                            c.S1 = 0u;
                            c.S3 = 128u;
                            c.S4 = 53u;
                            // A1 is the value for byte +19 in this pass. It is S1 times 4, taken
                            // before S1 is incremented, so the 20 records get 0, 4, 8 and so on up
                            // to 76.
                            c.A1 = c.S1 << 2;
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                // Bytes +4, +5 and +6 are set to 128. The 32-bit word at +4, these
                                // three bytes plus byte +7, is then read back and copied into the
                                // words at +16, +28 and +40.
                                pm.WriteU8(c.S0 + 4u, (byte)c.S3);
                                pm.WriteU8(c.S0 + 5u, (byte)c.S3);
                                pm.WriteU8(c.S0 + 6u, (byte)c.S3);
                                c.V0 = pm.ReadU32(c.S0 + 4u);
                                c.V1 = pm.ReadU32(c.S0 + 4u);
                                c.A0 = pm.ReadU32(c.S0 + 4u);
                                c.S1 = c.S1 + 1u;
                                pm.WriteU32(c.S0 + 16u, c.V0);
                                pm.WriteU32(c.S0 + 28u, c.V1);
                                pm.WriteU32(c.S0 + 40u, c.A0);
                                // Byte +19 is written after the word copy to +16, so it replaces
                                // the top byte just copied. Bytes +31 and +43 below follow the
                                // same order for the words at +28 and +40.
                                pm.WriteU8(c.S0 + 19u, (byte)c.A1);
                                c.RA = 2149203728u;
                                // Only the low two bits of the value Random_rbo8 leaves in V0 are
                                // kept, so byte +31 ends up between 0 and 3.
                                Random_rbo8(c, m);
                                c.V0 = c.V0 & 3u;
                                pm.WriteU8(c.S0 + 31u, (byte)c.V0);
                                // The test uses S1 after its increment, which gives exactly 20
                                // records per pass.
                                c.V0 = (uint)(((int)c.S1 < 20) ? 1 : 0);
                                pm.WriteU8(c.S0 + 43u, (byte)0u);
                                // Every record in this pass gets 53 at +50, and byte +43 is
                                // cleared.
                                pm.WriteU16(c.S0 + 50u, (ushort)c.S4);
                                c.S0 = pm.ReadU32(c.S0);
                                if (c.V0 == 0u) break;
                                c.A1 = c.S1 << 2;
                            }
                            c.A1 = c.S1 << 2;
                            c.S1 = 0u;
                            c.S3 = 128u;
                            c.V0 = 20u;
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                // For record index i, byte +19 gets the low byte of -(20 - i) * 4.
                                // For i = 0 that is -80, stored as 176, and for i = 19 it is -4,
                                // stored as 252. This is a descending counterpart to the ascending
                                // values of the previous pass.
                                c.V0 = c.V0 - c.S1;
                                c.S1 = c.S1 + 1u;
                                c.V0 = c.V0 << 2;
                                pm.WriteU8(c.S0 + 4u, (byte)c.S3);
                                pm.WriteU8(c.S0 + 5u, (byte)c.S3);
                                pm.WriteU8(c.S0 + 6u, (byte)c.S3);
                                c.V1 = pm.ReadU32(c.S0 + 4u);
                                c.A0 = pm.ReadU32(c.S0 + 4u);
                                c.A1 = pm.ReadU32(c.S0 + 4u);
                                // Negating after the shift keeps the arithmetic in 32 bits. Only
                                // the low byte reaches +19 because of the byte cast below.
                                c.V0 = 0u - c.V0;
                                pm.WriteU32(c.S0 + 16u, c.V1);
                                pm.WriteU32(c.S0 + 28u, c.A0);
                                pm.WriteU32(c.S0 + 40u, c.A1);
                                pm.WriteU8(c.S0 + 19u, (byte)c.V0);
                                c.RA = 2149203832u;
                                Random_rbo8(c, m);
                                c.V0 = c.V0 & 3u;
                                pm.WriteU8(c.S0 + 31u, (byte)c.V0);
                                c.V0 = 53u;
                                pm.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                c.V0 = (uint)(((int)c.S1 < 20) ? 1 : 0);
                                pm.WriteU8(c.S0 + 43u, (byte)0u);
                                c.S0 = pm.ReadU32(c.S0);
                                if (c.V0 == 0u) break;
                                c.V0 = 20u;
                            }
                            // The third and fourth passes repeat the first two on the next 40
                            // records. The 80 records from +140 therefore get the ascending and
                            // descending +19 patterns twice.
                            c.V0 = 20u;
                            c.S1 = 0u;
                            c.S3 = 128u;
                            c.S4 = 53u;
                            c.A1 = c.S1 << 2;
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                pm.WriteU8(c.S0 + 4u, (byte)c.S3);
                                pm.WriteU8(c.S0 + 5u, (byte)c.S3);
                                pm.WriteU8(c.S0 + 6u, (byte)c.S3);
                                c.V0 = pm.ReadU32(c.S0 + 4u);
                                c.V1 = pm.ReadU32(c.S0 + 4u);
                                c.A0 = pm.ReadU32(c.S0 + 4u);
                                c.S1 = c.S1 + 1u;
                                pm.WriteU32(c.S0 + 16u, c.V0);
                                pm.WriteU32(c.S0 + 28u, c.V1);
                                pm.WriteU32(c.S0 + 40u, c.A0);
                                pm.WriteU8(c.S0 + 19u, (byte)c.A1);
                                c.RA = 2149203932u;
                                Random_rbo8(c, m);
                                c.V0 = c.V0 & 3u;
                                pm.WriteU8(c.S0 + 31u, (byte)c.V0);
                                c.V0 = (uint)(((int)c.S1 < 20) ? 1 : 0);
                                pm.WriteU8(c.S0 + 43u, (byte)0u);
                                pm.WriteU16(c.S0 + 50u, (ushort)c.S4);
                                c.S0 = pm.ReadU32(c.S0);
                                if (c.V0 == 0u) break;
                                c.A1 = c.S1 << 2;
                            }
                            c.A1 = c.S1 << 2;
                            c.S1 = 0u;
                            c.S3 = 128u;
                            c.V0 = 20u;
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.V0 = c.V0 - c.S1;
                                c.S1 = c.S1 + 1u;
                                c.V0 = c.V0 << 2;
                                pm.WriteU8(c.S0 + 4u, (byte)c.S3);
                                pm.WriteU8(c.S0 + 5u, (byte)c.S3);
                                pm.WriteU8(c.S0 + 6u, (byte)c.S3);
                                c.V1 = pm.ReadU32(c.S0 + 4u);
                                c.A0 = pm.ReadU32(c.S0 + 4u);
                                c.A1 = pm.ReadU32(c.S0 + 4u);
                                c.V0 = 0u - c.V0;
                                pm.WriteU32(c.S0 + 16u, c.V1);
                                pm.WriteU32(c.S0 + 28u, c.A0);
                                pm.WriteU32(c.S0 + 40u, c.A1);
                                pm.WriteU8(c.S0 + 19u, (byte)c.V0);
                                c.RA = 2149204036u;
                                Random_rbo8(c, m);
                                c.V0 = c.V0 & 3u;
                                pm.WriteU8(c.S0 + 31u, (byte)c.V0);
                                c.V0 = 53u;
                                pm.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                c.V0 = (uint)(((int)c.S1 < 20) ? 1 : 0);
                                pm.WriteU8(c.S0 + 43u, (byte)0u);
                                c.S0 = pm.ReadU32(c.S0);
                                if (c.V0 == 0u) break;
                                c.V0 = 20u;
                            }
                            c.V0 = 20u;
                            // Once the 80 records are set, a 112-call countdown is armed and the
                            // sub-step moves to 2, which runs that countdown.
                            c.V0 = pm.ReadU16(c.S2 + 46u);
                            c.V1 = 112u;
                            pm.WriteU32(c.S2 + 128u, c.V1);
                            c.V0 = c.V0 + 1u;
                            pm.WriteU16(c.S2 + 46u, (ushort)c.V0);
                        }
                        else if (c.V0 != 0u)
                        {
                            // Sub-step 0. The inner test on V1 is always true here because V1 is a
                            // zero-extended value below 2 that is not 1.
                            c.S1 = 0u;
                            if (c.V1 == 0u)
                            {
                                // Takes two link hops from the +124 head, skipping the first two
                                // records, and updates the third and fourth. These are the records
                                // the step-1 ramp handler gives 21 at +50.
                                c.S0 = pm.ReadU32(c.S2 + 124u);
                                c.S0 = pm.ReadU32(c.S0);
                                c.V1 = 21u;
                                c.S0 = pm.ReadU32(c.S0);
                                do
                                {
                                    Interrupts.Poll(c, m);
                                    pm.WriteU16(c.S0 + 50u, (ushort)c.V1);
                                    // Only the low byte of the 16-bit level at +146 is copied,
                                    // into twelve bytes: +4 to +6, +16 to +18, +28 to +30 and +40
                                    // to +42 of each record.
                                    c.V0 = pm.ReadU8(c.S2 + 146u);
                                    c.S1 = c.S1 + 1u;
                                    pm.WriteU8(c.S0 + 42u, (byte)c.V0);
                                    pm.WriteU8(c.S0 + 41u, (byte)c.V0);
                                    pm.WriteU8(c.S0 + 40u, (byte)c.V0);
                                    pm.WriteU8(c.S0 + 30u, (byte)c.V0);
                                    pm.WriteU8(c.S0 + 29u, (byte)c.V0);
                                    pm.WriteU8(c.S0 + 28u, (byte)c.V0);
                                    pm.WriteU8(c.S0 + 18u, (byte)c.V0);
                                    pm.WriteU8(c.S0 + 17u, (byte)c.V0);
                                    pm.WriteU8(c.S0 + 16u, (byte)c.V0);
                                    pm.WriteU8(c.S0 + 6u, (byte)c.V0);
                                    pm.WriteU8(c.S0 + 5u, (byte)c.V0);
                                    pm.WriteU8(c.S0 + 4u, (byte)c.V0);
                                    c.V0 = (uint)(((int)c.S1 < 2) ? 1 : 0);
                                    c.S0 = pm.ReadU32(c.S0);
                                }
                                while (c.V0 != 0u);
                                // Lowers the level by 4 after the records got the old value. Once
                                // it drops below zero as a signed 16-bit number, it is pinned at 0
                                // and the sub-step advances. Starting from 128, the records see
                                // 128, 124 and so on down to 0, and the sub-step changes on the
                                // 33rd call.
                                c.V0 = pm.ReadU16(c.S2 + 146u);
                                c.V0 = c.V0 - 4u;
                                pm.WriteU16(c.S2 + 146u, (ushort)c.V0);
                                // Shifting left by 16 moves bit 15 into the sign bit, so the
                                // signed test below checks whether the 16-bit result went
                                // negative.
                                c.V0 <<= 16;
                                if ((int)c.V0 < 0)
                                {
                                    c.V0 = pm.ReadU16(c.S2 + 46u);
                                    pm.WriteU16(c.S2 + 146u, (ushort)0u);
                                    c.V0 = c.V0 + 1u;
                                    pm.WriteU16(c.S2 + 46u, (ushort)c.V0);
                                }
                            }
                        }
                        else if (c.V1 == c.A1)
                        {
                            // Sub-step 2 passes every record from the +140 head to
                            // RBO8_StageNamePopupDissolver, following link words until one is
                            // zero. It then counts down +128, which sub-step 1 set to 112.
                            c.S0 = pm.ReadU32(c.S2 + 140u);
                            while (c.S0 != 0u)
                            {
                                Interrupts.Poll(c, m);
                                c.A0 = c.S0;
                                // RA is loaded before each call. It is restored from the frame at
                                // the end, so on the normal return path these values do not
                                // outlive the method.
                                c.RA = 2149204112u;
                                RBO8_StageNamePopupDissolver(c, m);
                                c.S0 = pm.ReadU32(c.S0);
                            }
                            c.V0 = pm.ReadU32(c.S2 + 128u);
                            c.V0 = c.V0 - 1u;
                            pm.WriteU32(c.S2 + 128u, c.V0);
                            // The sub-step moves to 3 only on the call that takes the countdown to
                            // exactly zero.
                            if (c.V0 == 0u)
                            {
                                c.V0 = pm.ReadU16(c.S2 + 46u);
                                c.V0 = c.V0 + 1u;
                                pm.WriteU16(c.S2 + 46u, (ushort)c.V0);
                            }
                        }
                        else if (c.V1 == c.A0)
                        {
                            // Sub-step 3 repeats the sub-step 2 walk over the +140 records, then
                            // reshapes the +132 record by 2 per call.
                            c.S0 = pm.ReadU32(c.S2 + 140u);
                            while (c.S0 != 0u)
                            {
                                Interrupts.Poll(c, m);
                                c.A0 = c.S0;
                                c.RA = 2149204192u;
                                RBO8_StageNamePopupDissolver(c, m);
                                c.S0 = pm.ReadU32(c.S0);
                            }
                            // In the +132 record, +10/+22 rise by 2 and +34/+46 fall by 2, closing
                            // the second halves of the pairs. Meanwhile +8/+32 fall by 2 and
                            // +20/+44 rise by 2, spreading the first halves.
                            c.S0 = pm.ReadU32(c.S2 + 132u);
                            c.V0 = pm.ReadU16(c.S0 + 10u);
                            c.V1 = pm.ReadU16(c.S0 + 8u);
                            c.V0 = c.V0 + 2u;
                            pm.WriteU16(c.S0 + 10u, (ushort)c.V0);
                            pm.WriteU16(c.S0 + 22u, (ushort)c.V0);
                            c.V0 = pm.ReadU16(c.S0 + 34u);
                            c.V1 = c.V1 - 2u;
                            pm.WriteU16(c.S0 + 8u, (ushort)c.V1);
                            c.V1 = pm.ReadU16(c.S0 + 32u);
                            // +10 and +34 are read back as signed 16-bit values after they are
                            // written, so the comparison uses this call's results.
                            c.A0 = (uint)(short)pm.ReadU16(c.S0 + 10u);
                            c.V0 = c.V0 - 2u;
                            pm.WriteU16(c.S0 + 34u, (ushort)c.V0);
                            pm.WriteU16(c.S0 + 46u, (ushort)c.V0);
                            c.V0 = pm.ReadU16(c.S0 + 20u);
                            c.V1 = c.V1 - 2u;
                            pm.WriteU16(c.S0 + 32u, (ushort)c.V1);
                            c.V1 = (uint)(short)pm.ReadU16(c.S0 + 34u);
                            c.V0 = c.V0 + 2u;
                            pm.WriteU16(c.S0 + 20u, (ushort)c.V0);
                            c.V0 = pm.ReadU16(c.S0 + 44u);
                            // Destroys the entity once +34 is below +10. Suppose the record still
                            // holds 153 and 201 from the step-1 growth handler. The gap of 48
                            // shrinks by 4 per call, so after 12 calls both are 177, and the 13th
                            // call compares 175 with 179 and sets destroy.
                            c.V1 = (uint)(((int)c.V1 < (int)c.A0) ? 1 : 0);
                            c.V0 = c.V0 + 2u;
                            pm.WriteU16(c.S0 + 44u, (ushort)c.V0);
                            if (c.V1 != 0u)
                            {
                                destroy = true;
                            }
                        }
                    }
                }
                else if (c.A0 == 0u)
                {
                    // --- A0 == 0 ---
                    c.V0 = 0x80090000u;
                    // Step 0 destroys the entity at once if the word at this fixed address is
                    // nonzero or, failing that, the byte at the second fixed address is nonzero.
                    // That byte is the one the final step-1 handler sets to 1. While it stays set,
                    // a finished sequence keeps a new one from starting.
                    c.V0 = pm.ReadU32(c.V0 + 30996u);
                    if (c.V0 == 0u)
                    {
                        c.V0 = 0x80040000u;
                        c.V0 = pm.ReadU8(c.V0 - 16914u);
                    }
                    if (c.V0 != 0u)
                    {
                        destroy = true;
                    }
                    else
                    {
                        // A0 is set to a fixed address for RBO8_InitializeEntity. S2 still
                        // addresses the entity afterwards, and every access below goes through it.
                        c.A0 = 0x80180000u;
                        c.A0 = c.A0 + 2604u;
                        c.RA = 2149201352u;
                        RBO8_InitializeEntity(c, m);
                        c.A0 = 4u;
                        c.V0 = 0x80040000u;
                        // Calls through a function pointer read from a fixed address, with A0 = 4
                        // and A1 = 87. The low 16 bits of the result are sign-extended, and a
                        // result of -1 destroys the entity.
                        c.V0 = pm.ReadU32(c.V0 - 14408u);
                        c.A1 = 87u;
                        c.RA = 2149201376u;
                        Dispatcher.Call(c, m, c.V0);
                        c.V0 = c.V0 << 16;
                        c.A0 = (uint)((int)c.V0 >> 16);
                        c.V0 = 0xFFFFFFFFu;
                        if (c.A0 == c.V0)
                        {
                            c.V0 = c.A0 << 1;
                            destroy = true;
                        }
                        else
                        {
                            // Multiplies the result n by 52 using shifts and adds: ((n * 2 + n) *
                            // 4 + n) * 4 = 52n. For n = 2 this gives 104, so S0 points 104 bytes
                            // past the fixed table base. That stride matches records whose last
                            // field is the 16-bit value at +50.
                            c.V0 = c.A0 << 1;
                            c.V0 = c.V0 + c.A0;
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.A0;
                            c.V0 = c.V0 << 2;
                            c.V1 = 0x80080000u;
                            c.V1 = c.V1 + 28652u;
                            c.S0 = (uint)((int)c.V0 + (int)c.V1);
                            c.V0 = pm.ReadU32(c.S2 + 52u);
                            c.V1 = 8388608u;
                            // Stores n at +100 and the first record's address at +124, then sets
                            // bit 23 (0x800000) in the word at +52 without touching its other
                            // bits.
                            pm.WriteU32(c.S2 + 100u, c.A0);
                            pm.WriteU32(c.S2 + 124u, c.S0);
                            c.V0 = c.V0 | c.V1;
                            pm.WriteU32(c.S2 + 52u, c.V0);
                            // Walks the whole chain from the first record, setting +50 to 8 on
                            // each one, until a zero link word ends it.
                            if (c.S0 != 0u)
                            {
                                c.V0 = 8u;
                                do
                                {
                                    Interrupts.Poll(c, m);
                                    pm.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                    c.S0 = pm.ReadU32(c.S0);
                                }
                                while (c.S0 != 0u);
                            }
                            // Reloads the first record and fills records in pairs. Many values sit
                            // in temporaries because the second record of each pair, and the two
                            // records after the loop, reuse them.
                            c.S0 = pm.ReadU32(c.S2 + 124u);
                            c.S1 = 0u;
                            c.S3 = 17u;
                            c.T7 = 415u;
                            c.T2 = 4u;
                            c.T1 = 120u;
                            c.T0 = 40u;
                            c.A3 = 12u;
                            c.A2 = 157u;
                            c.A1 = 128u;
                            c.A0 = 197u;
                            c.V1 = 8u;
                            c.V0 = 192u;
                            // Runs twice, writing four records. +38 gets 192 minus the pass index,
                            // so it is 192 for both records of the first pass and 191 for both of
                            // the second.
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.V0 = (uint)((int)c.V0 - (int)c.S1);
                                c.S1 = c.S1 + 1u;
                                c.T4 = 124u;
                                c.T6 = 64u;
                                c.T3 = 104u;
                                // First record of the pair. The first halves of the pairs at +8,
                                // +20, +32 and +44 get 12, 128, 12 and 128. The second halves get
                                // 157, 157, 197 and 197. Bytes +12/+13, +24/+25, +36/+37 and
                                // +48/+49 get 4/0, 120/0, 4/40 and 120/40.
                                pm.WriteU16(c.S0 + 26u, (ushort)c.S3);
                                pm.WriteU16(c.S0 + 14u, (ushort)c.T7);
                                pm.WriteU8(c.S0 + 36u, (byte)c.T2);
                                pm.WriteU8(c.S0 + 12u, (byte)c.T2);
                                pm.WriteU8(c.S0 + 48u, (byte)c.T1);
                                pm.WriteU8(c.S0 + 24u, (byte)c.T1);
                                pm.WriteU8(c.S0 + 25u, (byte)0u);
                                pm.WriteU8(c.S0 + 13u, (byte)0u);
                                pm.WriteU8(c.S0 + 49u, (byte)c.T0);
                                pm.WriteU8(c.S0 + 37u, (byte)c.T0);
                                pm.WriteU16(c.S0 + 8u, (ushort)c.A3);
                                pm.WriteU16(c.S0 + 32u, (ushort)c.A3);
                                pm.WriteU16(c.S0 + 10u, (ushort)c.A2);
                                pm.WriteU16(c.S0 + 22u, (ushort)c.A2);
                                pm.WriteU16(c.S0 + 20u, (ushort)c.A1);
                                pm.WriteU16(c.S0 + 44u, (ushort)c.A1);
                                pm.WriteU16(c.S0 + 34u, (ushort)c.A0);
                                pm.WriteU16(c.S0 + 46u, (ushort)c.A0);
                                pm.WriteU16(c.S0 + 38u, (ushort)c.V0);
                                pm.WriteU16(c.S0 + 50u, (ushort)c.V1);
                                c.S0 = pm.ReadU32(c.S0);
                                c.T5 = 244u;
                                // Second record of the pair. The first halves get 128 and 244 and
                                // the second halves the same 157 and 197 as the first record. Its
                                // byte pairs get 8/64, 124/64, 8/104 and 124/104.
                                pm.WriteU16(c.S0 + 26u, (ushort)c.S3);
                                pm.WriteU16(c.S0 + 14u, (ushort)c.T7);
                                pm.WriteU8(c.S0 + 36u, (byte)c.V1);
                                pm.WriteU8(c.S0 + 12u, (byte)c.V1);
                                pm.WriteU8(c.S0 + 48u, (byte)c.T4);
                                pm.WriteU8(c.S0 + 24u, (byte)c.T4);
                                pm.WriteU8(c.S0 + 25u, (byte)c.T6);
                                pm.WriteU8(c.S0 + 13u, (byte)c.T6);
                                pm.WriteU8(c.S0 + 49u, (byte)c.T3);
                                pm.WriteU8(c.S0 + 37u, (byte)c.T3);
                                pm.WriteU16(c.S0 + 8u, (ushort)c.A1);
                                pm.WriteU16(c.S0 + 32u, (ushort)c.A1);
                                pm.WriteU16(c.S0 + 10u, (ushort)c.A2);
                                pm.WriteU16(c.S0 + 38u, (ushort)c.V0);
                                // The loop test uses S1 after its increment, so the loop stops
                                // after the second pass, with S0 on the fifth record of the chain.
                                c.V0 = (uint)(((int)c.S1 < 2) ? 1 : 0);
                                pm.WriteU16(c.S0 + 22u, (ushort)c.A2);
                                pm.WriteU16(c.S0 + 20u, (ushort)c.T5);
                                pm.WriteU16(c.S0 + 44u, (ushort)c.T5);
                                pm.WriteU16(c.S0 + 34u, (ushort)c.A0);
                                pm.WriteU16(c.S0 + 46u, (ushort)c.A0);
                                pm.WriteU16(c.S0 + 50u, (ushort)c.V1);
                                c.S0 = pm.ReadU32(c.S0);
                                if (c.V0 == 0u) break;
                                c.V0 = 192u;
                            }
                            // The fifth record becomes the +136 head. It and the sixth get the
                            // same layout as one pass of the loop above, except that +14 is 413
                            // instead of 415 and +38 is 191.
                            c.V0 = 192u;
                            c.S1 = 0u;
                            c.T8 = 17u;
                            c.S4 = 415u;
                            c.T2 = 17u;
                            c.A2 = 413u;
                            c.V0 = 4u;
                            pm.WriteU32(c.S2 + 136u, c.S0);
                            pm.WriteU8(c.S0 + 36u, (byte)c.V0);
                            pm.WriteU8(c.S0 + 12u, (byte)c.V0);
                            c.V0 = 120u;
                            c.T1 = 40u;
                            c.A1 = 12u;
                            c.A0 = 157u;
                            pm.WriteU8(c.S0 + 48u, (byte)c.V0);
                            pm.WriteU8(c.S0 + 24u, (byte)c.V0);
                            c.V0 = 128u;
                            c.V1 = 197u;
                            c.T0 = 191u;
                            c.A3 = 8u;
                            pm.WriteU16(c.S0 + 26u, (ushort)c.T2);
                            pm.WriteU16(c.S0 + 14u, (ushort)c.A2);
                            pm.WriteU8(c.S0 + 25u, (byte)0u);
                            pm.WriteU8(c.S0 + 13u, (byte)0u);
                            pm.WriteU8(c.S0 + 49u, (byte)c.T1);
                            pm.WriteU8(c.S0 + 37u, (byte)c.T1);
                            pm.WriteU16(c.S0 + 8u, (ushort)c.A1);
                            pm.WriteU16(c.S0 + 32u, (ushort)c.A1);
                            pm.WriteU16(c.S0 + 10u, (ushort)c.A0);
                            pm.WriteU16(c.S0 + 22u, (ushort)c.A0);
                            pm.WriteU16(c.S0 + 20u, (ushort)c.V0);
                            pm.WriteU16(c.S0 + 44u, (ushort)c.V0);
                            pm.WriteU16(c.S0 + 34u, (ushort)c.V1);
                            pm.WriteU16(c.S0 + 46u, (ushort)c.V1);
                            pm.WriteU16(c.S0 + 38u, (ushort)c.T0);
                            pm.WriteU16(c.S0 + 50u, (ushort)c.A3);
                            c.S0 = pm.ReadU32(c.S0);
                            c.T7 = 12u;
                            pm.WriteU16(c.S0 + 14u, (ushort)c.A2);
                            c.A2 = 8u;
                            pm.WriteU16(c.S0 + 26u, (ushort)c.T2);
                            pm.WriteU8(c.S0 + 36u, (byte)c.A2);
                            pm.WriteU8(c.S0 + 12u, (byte)c.A2);
                            // T4, T6, T3 and T5 still hold 124, 64, 104 and 244 from the last pass
                            // of the loop above, and this sixth record depends on that.
                            pm.WriteU8(c.S0 + 48u, (byte)c.T4);
                            pm.WriteU8(c.S0 + 24u, (byte)c.T4);
                            pm.WriteU8(c.S0 + 25u, (byte)c.T6);
                            pm.WriteU8(c.S0 + 13u, (byte)c.T6);
                            pm.WriteU8(c.S0 + 49u, (byte)c.T3);
                            pm.WriteU8(c.S0 + 37u, (byte)c.T3);
                            pm.WriteU16(c.S0 + 8u, (ushort)c.V0);
                            pm.WriteU16(c.S0 + 32u, (ushort)c.V0);
                            pm.WriteU16(c.S0 + 10u, (ushort)c.A0);
                            pm.WriteU16(c.S0 + 22u, (ushort)c.A0);
                            pm.WriteU16(c.S0 + 20u, (ushort)c.T5);
                            pm.WriteU16(c.S0 + 44u, (ushort)c.T5);
                            pm.WriteU16(c.S0 + 34u, (ushort)c.V1);
                            pm.WriteU16(c.S0 + 46u, (ushort)c.V1);
                            pm.WriteU16(c.S0 + 38u, (ushort)c.T0);
                            pm.WriteU16(c.S0 + 50u, (ushort)c.A3);
                            c.S0 = pm.ReadU32(c.S0);
                            c.S3 = 128u;
                            // The seventh record becomes the +132 head, the record that two step-1
                            // handlers and step-3 sub-step 3 reshape.
                            pm.WriteU32(c.S2 + 132u, c.S0);
                            // Bytes +12 and +24 are written and read straight back, so V1 = 0 and
                            // A0 = 64 feed bytes +36 and +48 below.
                            pm.WriteU8(c.S0 + 12u, (byte)0u);
                            c.V1 = pm.ReadU8(c.S0 + 12u);
                            c.A3 = 4u;
                            pm.WriteU8(c.S0 + 24u, (byte)c.T6);
                            c.A0 = pm.ReadU8(c.S0 + 24u);
                            c.V0 = 3u;
                            // Byte +7 = 3 is part of the word at +4 that is copied into +16 below,
                            // so byte +19 also ends up as 3.
                            pm.WriteU8(c.S0 + 7u, (byte)c.V0);
                            c.V0 = 26u;
                            pm.WriteU16(c.S0 + 26u, (ushort)c.V0);
                            c.V0 = 351u;
                            pm.WriteU16(c.S0 + 14u, (ushort)c.V0);
                            c.V0 = 192u;
                            pm.WriteU8(c.S0 + 13u, (byte)c.V0);
                            pm.WriteU8(c.S0 + 25u, (byte)c.V0);
                            c.V0 = 255u;
                            pm.WriteU8(c.S0 + 37u, (byte)c.V0);
                            pm.WriteU8(c.S0 + 49u, (byte)c.V0);
                            c.V0 = 155u;
                            pm.WriteU16(c.S0 + 10u, (ushort)c.V0);
                            pm.WriteU16(c.S0 + 22u, (ushort)c.V0);
                            c.V0 = 199u;
                            pm.WriteU16(c.S0 + 34u, (ushort)c.V0);
                            pm.WriteU16(c.S0 + 46u, (ushort)c.V0);
                            c.V0 = 16u;
                            pm.WriteU16(c.S0 + 8u, (ushort)c.A1);
                            pm.WriteU16(c.S0 + 32u, (ushort)c.A1);
                            pm.WriteU16(c.S0 + 20u, (ushort)c.T5);
                            pm.WriteU16(c.S0 + 44u, (ushort)c.T5);
                            pm.WriteU8(c.S0 + 4u, (byte)c.V0);
                            pm.WriteU8(c.S0 + 5u, (byte)c.T1);
                            pm.WriteU8(c.S0 + 36u, (byte)c.V1);
                            pm.WriteU8(c.S0 + 48u, (byte)c.A0);
                            pm.WriteU8(c.S0 + 6u, (byte)0u);
                            // The word at +4 is read only after bytes +4 to +6 are set, and the
                            // word at +28 only after bytes +28 to +30. The copies to +16 and +40
                            // therefore carry the new bytes: +4 becomes 16, 40, 0 and +28 becomes
                            // 8, 0, 56.
                            c.V1 = pm.ReadU32(c.S0 + 4u);
                            c.V0 = 56u;
                            pm.WriteU8(c.S0 + 28u, (byte)c.A2);
                            pm.WriteU8(c.S0 + 29u, (byte)0u);
                            pm.WriteU8(c.S0 + 30u, (byte)c.V0);
                            c.A0 = pm.ReadU32(c.S0 + 28u);
                            c.V0 = 176u;
                            pm.WriteU16(c.S0 + 38u, (ushort)c.V0);
                            c.V0 = 29u;
                            pm.WriteU16(c.S0 + 50u, (ushort)c.V0);
                            pm.WriteU32(c.S0 + 16u, c.V1);
                            pm.WriteU32(c.S0 + 40u, c.A0);
                            // The eighth record becomes the +140 head, used by step-3 sub-steps 1
                            // to 3 and filled by the two 40-pass loops below.
                            c.S0 = pm.ReadU32(c.S0);
                            c.A2 = 120u;
                            pm.WriteU32(c.S2 + 140u, c.S0);
                            c.V1 = c.S1 + 157u;
                            // Fills 40 records, one per pass with i = 0 to 39. The second halves
                            // get i + 157 and i + 158 and the first halves 12 and 128. Bytes
                            // +13/+25 get i and +37/+49 get i + 1, and +50 gets 12. For i = 5 the
                            // record spans 162 to 163 and gets 5 and 6 in those bytes.
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                // A0 and A1 hold the +34 value and the +13 value for this pass.
                                // They are written out before being reused to hold copies of the
                                // word at +4.
                                c.A0 = c.S1 + 158u;
                                c.A1 = c.S1;
                                c.V0 = c.S1 + 1u;
                                c.S1 = c.V0;
                                c.V0 = c.S1;
                                pm.WriteU8(c.S0 + 49u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 37u, (byte)c.V0);
                                c.V0 = 168u;
                                pm.WriteU16(c.S0 + 10u, (ushort)c.V1);
                                pm.WriteU16(c.S0 + 22u, (ushort)c.V1);
                                pm.WriteU8(c.S0 + 4u, (byte)c.A2);
                                pm.WriteU8(c.S0 + 5u, (byte)c.A2);
                                pm.WriteU8(c.S0 + 6u, (byte)c.V0);
                                // The word at +4 holds bytes 120, 120 and 168 once they are set.
                                // Its three copies are stored at +16, +28 and +40 near the end of
                                // the pass.
                                c.V1 = pm.ReadU32(c.S0 + 4u);
                                pm.WriteU16(c.S0 + 34u, (ushort)c.A0);
                                pm.WriteU16(c.S0 + 46u, (ushort)c.A0);
                                c.A0 = pm.ReadU32(c.S0 + 4u);
                                pm.WriteU8(c.S0 + 25u, (byte)c.A1);
                                pm.WriteU8(c.S0 + 13u, (byte)c.A1);
                                c.A1 = pm.ReadU32(c.S0 + 4u);
                                c.V0 = 192u;
                                pm.WriteU16(c.S0 + 38u, (ushort)c.V0);
                                c.V0 = (uint)(((int)c.S1 < 40) ? 1 : 0);
                                pm.WriteU16(c.S0 + 26u, (ushort)c.T8);
                                pm.WriteU16(c.S0 + 14u, (ushort)c.S4);
                                pm.WriteU16(c.S0 + 8u, (ushort)c.T7);
                                pm.WriteU16(c.S0 + 32u, (ushort)c.T7);
                                pm.WriteU16(c.S0 + 20u, (ushort)c.S3);
                                pm.WriteU16(c.S0 + 44u, (ushort)c.S3);
                                pm.WriteU8(c.S0 + 12u, (byte)c.A3);
                                pm.WriteU8(c.S0 + 36u, (byte)c.A3);
                                pm.WriteU8(c.S0 + 48u, (byte)c.A2);
                                pm.WriteU8(c.S0 + 24u, (byte)c.A2);
                                pm.WriteU16(c.S0 + 50u, (ushort)c.T7);
                                pm.WriteU32(c.S0 + 16u, c.V1);
                                pm.WriteU32(c.S0 + 28u, c.A0);
                                pm.WriteU32(c.S0 + 40u, c.A1);
                                c.S0 = pm.ReadU32(c.S0);
                                if (c.V0 == 0u) break;
                                c.V1 = c.S1 + 157u;
                            }
                            c.V1 = c.S1 + 157u;
                            c.S1 = 0u;
                            c.T4 = 17u;
                            c.T3 = 128u;
                            c.T2 = 244u;
                            c.T1 = 8u;
                            c.T0 = 124u;
                            c.A3 = 120u;
                            c.V1 = c.S1 + 157u;
                            // A second 40-record fill with the same shape. Here the first halves
                            // are 128 and 244, bytes +12/+36 are 8 and +24/+48 are 124, and bytes
                            // +13/+25 get i + 64 and +37/+49 get i + 65.
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.A0 = c.S1 + 158u;
                                c.A1 = c.S1 + 64u;
                                c.V0 = 415u;
                                pm.WriteU16(c.S0 + 14u, (ushort)c.V0);
                                c.V0 = 168u;
                                pm.WriteU16(c.S0 + 10u, (ushort)c.V1);
                                pm.WriteU16(c.S0 + 22u, (ushort)c.V1);
                                pm.WriteU8(c.S0 + 4u, (byte)c.A3);
                                pm.WriteU8(c.S0 + 5u, (byte)c.A3);
                                pm.WriteU8(c.S0 + 6u, (byte)c.V0);
                                c.V1 = pm.ReadU32(c.S0 + 4u);
                                c.A2 = c.S1 + 65u;
                                pm.WriteU16(c.S0 + 34u, (ushort)c.A0);
                                pm.WriteU16(c.S0 + 46u, (ushort)c.A0);
                                c.A0 = pm.ReadU32(c.S0 + 4u);
                                c.S1 = c.S1 + 1u;
                                pm.WriteU8(c.S0 + 25u, (byte)c.A1);
                                pm.WriteU8(c.S0 + 13u, (byte)c.A1);
                                c.A1 = pm.ReadU32(c.S0 + 4u);
                                c.V0 = 192u;
                                pm.WriteU16(c.S0 + 38u, (ushort)c.V0);
                                c.V0 = 12u;
                                pm.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                c.V0 = (uint)(((int)c.S1 < 40) ? 1 : 0);
                                pm.WriteU16(c.S0 + 26u, (ushort)c.T4);
                                pm.WriteU16(c.S0 + 8u, (ushort)c.T3);
                                pm.WriteU16(c.S0 + 32u, (ushort)c.T3);
                                pm.WriteU16(c.S0 + 20u, (ushort)c.T2);
                                pm.WriteU16(c.S0 + 44u, (ushort)c.T2);
                                pm.WriteU8(c.S0 + 12u, (byte)c.T1);
                                pm.WriteU8(c.S0 + 36u, (byte)c.T1);
                                pm.WriteU8(c.S0 + 48u, (byte)c.T0);
                                pm.WriteU8(c.S0 + 24u, (byte)c.T0);
                                pm.WriteU8(c.S0 + 49u, (byte)c.A2);
                                pm.WriteU8(c.S0 + 37u, (byte)c.A2);
                                pm.WriteU32(c.S0 + 16u, c.V1);
                                pm.WriteU32(c.S0 + 28u, c.A0);
                                pm.WriteU32(c.S0 + 40u, c.A1);
                                c.S0 = pm.ReadU32(c.S0);
                                if (c.V0 == 0u) break;
                                c.V1 = c.S1 + 157u;
                            }
                            c.V1 = c.S1 + 157u;
                            // Arms a 32-call countdown and goes straight into the step-1 code on
                            // this same call. Neither +44 nor +46 is written in this branch, so
                            // that code acts on whatever sub-step the entity already holds.
                            c.V0 = 32u;
                            pm.WriteU32(c.S2 + 128u, c.V0);
                            runStep1 = true;
                        }
                    }
                }
            }

            // The sub-step indexes a five-entry table of 32-bit words at a fixed address, and the
            // word read selects one of the cases below. A sub-step of 5 or more does nothing here.
            if (runStep1)
            {
                // --- A0 == 1 ---
                c.V1 = pm.ReadU16(c.S2 + 46u);
                c.V0 = (uint)(c.V1 < 5u ? 1u : 0u);
                c.V0 = c.V1 << 2;
                if (c.V1 < 5u)
                {
                    c.At = 0x80190000u;
                    c.At = c.At + c.V0;
                    c.V0 = pm.ReadU32(c.At + 20816u);
                    switch (c.V0)
                    {
                        // Waits while +128 is nonzero, taking one off per call. At zero it
                        // collapses the +132 record so every pair is (128, 177), sets +50 to 21
                        // and advances the sub-step.
                        case 2149202580u:
                            c.V0 = pm.ReadU32(c.S2 + 128u);
                            if (c.V0 != 0u)
                            {
                                c.V0 = c.V0 - 1u;
                                pm.WriteU32(c.S2 + 128u, c.V0);
                            }
                            else
                            {
                                c.V0 = c.V0 - 1u;
                                c.S0 = pm.ReadU32(c.S2 + 132u);
                                c.V0 = 128u;
                                pm.WriteU16(c.S0 + 32u, (ushort)c.V0);
                                pm.WriteU16(c.S0 + 8u, (ushort)c.V0);
                                pm.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                pm.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                c.V0 = 177u;
                                pm.WriteU16(c.S0 + 22u, (ushort)c.V0);
                                pm.WriteU16(c.S0 + 10u, (ushort)c.V0);
                                pm.WriteU16(c.S0 + 46u, (ushort)c.V0);
                                pm.WriteU16(c.S0 + 34u, (ushort)c.V0);
                                c.V0 = 21u;
                                pm.WriteU16(c.S0 + 50u, (ushort)c.V0);
                                c.V0 = pm.ReadU16(c.S2 + 46u);
                                c.V0 = c.V0 + 1u;
                                pm.WriteU16(c.S2 + 46u, (ushort)c.V0);
                            }
                            break;
                        // Grows the +132 record each call. While +10 is at least 156, +10/+22 drop
                        // by 4 and +34/+46 rise by 4. While +8 is at least 13, +8/+32 drop by 8
                        // and +20/+44 rise by 8. A0 records whether either change happened.
                        case 2149202660u:
                            c.S0 = pm.ReadU32(c.S2 + 132u);
                            c.V0 = (uint)(short)pm.ReadU16(c.S0 + 10u);
                            c.V1 = c.V0;
                            c.V0 = (uint)(((int)c.V0 < 156) ? 1 : 0);
                            c.A0 = 0u;
                            if (c.V0 == 0u)
                            {
                                c.A0 = 1u;
                                c.V0 = pm.ReadU16(c.S0 + 34u);
                                c.V1 = c.V1 - 4u;
                                pm.WriteU16(c.S0 + 10u, (ushort)c.V1);
                                pm.WriteU16(c.S0 + 22u, (ushort)c.V1);
                                c.V0 = c.V0 + 4u;
                                pm.WriteU16(c.S0 + 34u, (ushort)c.V0);
                                pm.WriteU16(c.S0 + 46u, (ushort)c.V0);
                            }
                            c.V0 = (uint)(short)pm.ReadU16(c.S0 + 8u);
                            c.V1 = c.V0;
                            c.V0 = (uint)(((int)c.V0 < 13) ? 1 : 0);
                            if (c.V0 != 0u)
                            {
                                c.V0 = c.A0 & 255u;
                            }
                            else
                            {
                                c.V0 = c.A0 & 255u;
                                c.A0 = c.A0 | 1u;
                                c.V0 = pm.ReadU16(c.S0 + 20u);
                                c.V1 = c.V1 - 8u;
                                pm.WriteU16(c.S0 + 8u, (ushort)c.V1);
                                pm.WriteU16(c.S0 + 32u, (ushort)c.V1);
                                c.V0 = c.V0 + 8u;
                                pm.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                pm.WriteU16(c.S0 + 44u, (ushort)c.V0);
                                c.V0 = c.A0 & 255u;
                            }
                            // When neither part changed, the handler clears +128, +144 and +146
                            // and advances. From 177 and 128, the second halves stop at 153 and
                            // 201 after 6 calls and the first halves at 8 and 248 after 15 calls,
                            // so the sub-step moves on at the 16th call.
                            if (c.V0 == 0u)
                            {
                                c.V0 = pm.ReadU16(c.S2 + 46u);
                                pm.WriteU32(c.S2 + 128u, 0u);
                                pm.WriteU16(c.S2 + 144u, (ushort)0u);
                                pm.WriteU16(c.S2 + 146u, (ushort)0u);
                                c.V0 = c.V0 + 1u;
                                pm.WriteU16(c.S2 + 46u, (ushort)c.V0);
                            }
                            break;
                        // Raises +144 by 3 each call and advances once it reaches 128 or more as a
                        // signed 16-bit value. From 0 that happens on the 43rd call, at 129. The
                        // value is still written to the records below because the test comes
                        // before the loop.
                        case 2149202812u:
                            c.V0 = pm.ReadU16(c.S2 + 144u);
                            c.V0 = c.V0 + 3u;
                            pm.WriteU16(c.S2 + 144u, (ushort)c.V0);
                            c.V0 = c.V0 << 16;
                            c.V0 = (uint)((int)c.V0 >> 16);
                            c.V0 = (uint)(((int)c.V0 < 128) ? 1 : 0);
                            c.S1 = 0u;
                            if (c.V0 == 0u)
                            {
                                c.V0 = pm.ReadU16(c.S2 + 46u);
                                c.V0 = c.V0 + 1u;
                                pm.WriteU16(c.S2 + 46u, (ushort)c.V0);
                            }
                            // Writes 117 at +50 and the low byte of +144 into the twelve bytes of
                            // the first two +136 records. +50 is set before the loop for the first
                            // record and inside it only before moving on, so both records get it
                            // and the third does not.
                            c.S0 = pm.ReadU32(c.S2 + 136u);
                            c.V1 = 117u;
                            pm.WriteU16(c.S0 + 50u, (ushort)c.V1);
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.V0 = pm.ReadU8(c.S2 + 144u);
                                c.S1 = c.S1 + 1u;
                                pm.WriteU8(c.S0 + 42u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 41u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 40u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 30u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 29u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 28u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 18u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 17u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 16u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 6u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 5u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 4u, (byte)c.V0);
                                c.V0 = (uint)(((int)c.S1 < 2) ? 1 : 0);
                                c.S0 = pm.ReadU32(c.S0);
                                if (c.V0 == 0u) break;
                                pm.WriteU16(c.S0 + 50u, (ushort)c.V1);
                            }
                            break;
                        // Lowers +144 by 2 per call, pinned at 0, and writes it into the first two
                        // +136 records with 53 at +50. It then raises +146: by 4 per call once
                        // +144 is 0, otherwise to 128 minus +144.
                        case 2149202956u:
                            c.V0 = pm.ReadU16(c.S2 + 144u);
                            c.V0 = c.V0 - 2u;
                            pm.WriteU16(c.S2 + 144u, (ushort)c.V0);
                            c.V0 <<= 16;
                            c.S1 = 0u;
                            if ((int)c.V0 < 0)
                            {
                                pm.WriteU16(c.S2 + 144u, (ushort)0u);
                            }
                            c.S0 = pm.ReadU32(c.S2 + 136u);
                            c.V1 = 53u;
                            do
                            {
                                Interrupts.Poll(c, m);
                                pm.WriteU16(c.S0 + 50u, (ushort)c.V1);
                                c.V0 = pm.ReadU8(c.S2 + 144u);
                                c.S1 = c.S1 + 1u;
                                pm.WriteU8(c.S0 + 42u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 41u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 40u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 30u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 29u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 28u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 18u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 17u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 16u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 6u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 5u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 4u, (byte)c.V0);
                                c.V0 = (uint)(((int)c.S1 < 2) ? 1 : 0);
                                c.S0 = pm.ReadU32(c.S0);
                            }
                            while (c.V0 != 0u);
                            c.V0 = (uint)(short)pm.ReadU16(c.S2 + 144u);
                            c.V1 = c.V0;
                            if (c.V0 == 0u)
                            {
                                c.V0 = pm.ReadU16(c.S2 + 146u);
                                c.V0 = c.V0 + 4u;
                            }
                            else
                            {
                                c.V0 = 128u;
                                c.V0 = c.V0 - c.V1;
                            }
                            // Once +146 reaches 128 or more, it is pinned at 128 and the sub-step
                            // advances. For example, entering with +144 = 129 gives 127 and +146 =
                            // 1, and +144 = 1 gives +146 = 127. The next call pins +144 to 0, adds
                            // 4 to make 131, then pins that to 128.
                            pm.WriteU16(c.S2 + 146u, (ushort)c.V0);
                            c.V0 = (uint)(short)pm.ReadU16(c.S2 + 146u);
                            c.V0 = (uint)(((int)c.V0 < 128) ? 1 : 0);
                            c.S1 = 0u;
                            if (c.V0 == 0u)
                            {
                                c.V0 = pm.ReadU16(c.S2 + 46u);
                                c.V1 = 128u;
                                pm.WriteU16(c.S2 + 146u, (ushort)c.V1);
                                c.V0 = c.V0 + 1u;
                                pm.WriteU16(c.S2 + 46u, (ushort)c.V0);
                            }
                            // Applies +146 to the first two +124 records with 53 at +50.
                            // Continuing from where S0 stopped, it then applies it to the next two
                            // with 21 at +50.
                            c.S0 = pm.ReadU32(c.S2 + 124u);
                            c.V1 = 53u;
                            do
                            {
                                Interrupts.Poll(c, m);
                                pm.WriteU16(c.S0 + 50u, (ushort)c.V1);
                                c.V0 = pm.ReadU8(c.S2 + 146u);
                                c.S1 = c.S1 + 1u;
                                pm.WriteU8(c.S0 + 42u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 41u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 40u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 30u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 29u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 28u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 18u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 17u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 16u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 6u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 5u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 4u, (byte)c.V0);
                                c.V0 = (uint)(((int)c.S1 < 2) ? 1 : 0);
                                c.S0 = pm.ReadU32(c.S0);
                            }
                            while (c.V0 != 0u);
                            c.S1 = 0u;
                            c.V1 = 21u;
                            pm.WriteU16(c.S0 + 50u, (ushort)c.V1);
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                c.V0 = pm.ReadU8(c.S2 + 146u);
                                c.S1 = c.S1 + 1u;
                                pm.WriteU8(c.S0 + 42u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 41u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 40u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 30u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 29u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 28u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 18u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 17u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 16u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 6u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 5u, (byte)c.V0);
                                pm.WriteU8(c.S0 + 4u, (byte)c.V0);
                                c.V0 = (uint)(((int)c.S1 < 2) ? 1 : 0);
                                c.S0 = pm.ReadU32(c.S0);
                                if (c.V0 == 0u) break;
                                pm.WriteU16(c.S0 + 50u, (ushort)c.V1);
                            }
                            break;
                        // Final handler. It sets +50 of the first +136 record to 8, arms a 64-call
                        // countdown, switches to step 2 with sub-step 0, and sets to 1 the fixed
                        // byte that step 0 checks.
                        case 2149203332u:
                            c.S0 = pm.ReadU32(c.S2 + 136u);
                            c.V0 = 8u;
                            pm.WriteU16(c.S0 + 50u, (ushort)c.V0);
                            c.V0 = 64u;
                            pm.WriteU32(c.S2 + 128u, c.V0);
                            c.V0 = 2u;
                            pm.WriteU16(c.S2 + 44u, (ushort)c.V0);
                            c.V0 = 1u;
                            pm.WriteU16(c.S2 + 46u, (ushort)0u);
                            c.At = 0x80040000u;
                            pm.WriteU8(c.At - 16914u, (byte)c.V0);
                            break;
                        // Any table word not matched above is passed to Dispatcher.Call as a
                        // target. The method then returns at once, skipping the destroy-or-print
                        // tail and the register restore below.
                        default:
                            Dispatcher.Call(c, m, c.V0);
                            return;
                    }
                }
            }

            // DestroyEntity_rbo8 receives the entity in A0, and the two FntPrint calls are skipped
            // on this path.
            if (destroy)
            {
                c.A0 = c.S2;
                c.RA = 2149204320u;
                DestroyEntity_rbo8(c, m);
            }
            else
            {
                // Otherwise SoTN_main.FntPrint is called twice, each time with a fixed address in
                // A0. A1 holds the step for the first call and the sub-step for the second, both
                // zero-extended.
                c.A1 = pm.ReadU16(c.S2 + 44u);
                c.A0 = 0x80190000u;
                c.A0 = c.A0 + 20784u;
                c.RA = 2149204348u;
                SoTN_main.FntPrint(c, m);
                c.A1 = pm.ReadU16(c.S2 + 46u);
                c.A0 = 0x80190000u;
                c.A0 = c.A0 + 20800u;
                c.RA = 2149204368u;
                SoTN_main.FntPrint(c, m);
            }

            // Restores RA and S0 to S4 from the frame and releases the 168 bytes. V0, A0 to A3 and
            // T0 to T8 keep whatever this call left in them.
            c.RA = pm.ReadU32(c.SP + 164u);
            c.S4 = pm.ReadU32(c.SP + 160u);
            c.S3 = pm.ReadU32(c.SP + 156u);
            c.S2 = pm.ReadU32(c.SP + 152u);
            c.S1 = pm.ReadU32(c.SP + 148u);
            c.S0 = pm.ReadU32(c.SP + 144u);
            c.SP = (uint)((int)c.SP + 168);
        }
    }
}
