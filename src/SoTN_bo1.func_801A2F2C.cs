/*
 * Runs two per-call state machines for an entity whose pointer arrives in A0 and stays in S1, with
 * its step at offset 0x2C and its substep at 0x2E. Each method builds a 0x28-byte frame, branches
 * on the step and leaves through one shared epilogue. The first places the entity against a record
 * 940*(param+2) bytes below it, where param is the halfword at 0x30, and steers the angle at 0x1E.
 * The second follows the record 0xBC bytes below it. In later steps both allocate child entities
 * on a counter at 0x80, advance on bits of the flag word at 0x801C0CE4 and end by destroying the
 * entity.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo1
    {
        /// <summary>
        /// Steps 0 and 1 share the main body, but step 0 first initialises the entity and fills
        /// fields in the record at S1+0xBC before falling through. Step 2 jumps to L_0, whose
        /// substeps 0 to 3 seed a counter, allocate children on two timers and finally destroy the
        /// entity. Any other step exits at once.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A2F2C(CpuContext c, IMemory m)
        {
            var psm = (PSMemory)m;
            // --- prologue (ROM 0x801A2F2C) ---
            c.V0 = 0x801C0000u;
            // The flag word at 0x801C0CE4 is read before the frame is built. Bit 0 gates the early
            // call below, and bits 3 and 2 later gate substep advances.
            c.V0 = psm.ReadU32(c.V0 + 0xCE4u);
            // The frame holds S0 to S4 at SP+16 to SP+32 and RA at SP+36, and L_4 restores them
            // from the same slots.
            c.SP = c.SP - 0x28u;
            psm.WriteU32(c.SP + 20u, c.S1);
            // S1 keeps the entity pointer for the whole method because A0 is overwritten for every
            // call.
            c.S1 = c.A0;
            psm.WriteU32(c.SP + 36u, c.RA);
            psm.WriteU32(c.SP + 32u, c.S4);
            psm.WriteU32(c.SP + 28u, c.S3);
            psm.WriteU32(c.SP + 24u, c.S2);
            c.V0 = c.V0 & 0x1u;
            if (c.V0 == 0) { psm.WriteU32(c.SP + 16u, c.S0); }
            else
            {
                psm.WriteU32(c.SP + 16u, c.S0);
                c.V0 = psm.ReadU16(c.S1 + 0x2Cu);
                // The compare is unsigned, so with bit 0 set only steps 0 and 1 call 0x801A95F8
                // with A0 = 2.
                c.V0 = (c.V0 < 0x2u) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.A0 = 0x2u;
                    c.RA = 0x801A2F78u;
                    Dispatcher.Call(c, m, 0x801A95F8u);
                }
            }
            // The step is read as an unsigned halfword, so the signed < 2 test is true only for 0
            // and 1. Step 1 goes straight to the shared body, 0 runs the setup block first, 2
            // jumps to L_0, and any other value exits.
            c.S3 = psm.ReadU16(c.S1 + 0x2Cu);
            // S4 holds the constant 1 so the substep test at L_0 can compare against it.
            c.S4 = 0x1u;
            if (c.S3 == c.S4)
            {
                c.V0 = ((int)c.S3 < (int)0x2u) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.S3 < (int)0x2u) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.S3 != 0) { goto L_4; }
                }
                else
                {
                    c.V0 = 0x2u;
                    if (c.S3 != c.V0) { goto L_4; }
                    goto L_0;
                }
                c.A0 = 0x801C0000u;
                c.A0 = c.A0 + 0xB1Cu;
                c.RA = 0x801A2FC4u;
                // Step 0 setup starts with BO1_InitializeEntity, with A0 pointing at 0x801C0B1C.
                BO1_InitializeEntity(c, m);
                c.A0 = 0x1Au;
                c.A1 = c.S1;
                c.V0 = psm.ReadU16(c.S1 + 0x30u);
                c.V1 = 0x8u;
                // Byte 0x19 is set to 8 here and ORed with 4 below, so it ends as 0x0C.
                psm.WriteU8(c.S1 + 0x19u, (byte)c.V1);
                c.V0 = c.V0 << 1;
                c.At = 0x801C0000u;
                c.At = c.At + c.V0;
                // The byte table at 0x801C0DD0 is indexed with a stride of 2 by param (param 3
                // reads 0x801C0DD6), and the byte it returns is stored at 0x6C.
                c.V1 = psm.ReadU8(c.At + 0xDD0u);
                c.V0 = psm.ReadU8(c.S1 + 0x19u);
                c.A2 = c.S1 + 0xBCu;
                psm.WriteU16(c.S1 + 0x1Eu, (ushort)0u);
                c.V0 = c.V0 | 0x4u;
                psm.WriteU8(c.S1 + 0x19u, (byte)c.V0);
                psm.WriteU8(c.S1 + 0x6Cu, (byte)c.V1);
                c.RA = 0x801A3004u;
                // The call gets A0 = 0x1A, A1 = this entity and A2 = S1+0xBC. The writes to 0xE0
                // and 0xEC below land at offsets 0x24 and 0x30 of that record.
                Dispatcher.Call(c, m, 0x801A7C8Cu);
                c.V0 = psm.ReadU16(c.S1 + 0x24u);
                c.V1 = psm.ReadU16(c.S1 + 0x30u);
                c.V0 = c.V0 + 0x1u;
                psm.WriteU16(c.S1 + 0xE0u, (ushort)c.V0);
                psm.WriteU16(c.S1 + 0xECu, (ushort)c.V1);
            }
            // The shifts and subtracts build 15, 59, 235 and then 940 times param. Adding 0x758,
            // which is 1880 or 2*940, makes S0 = S1 - 940*(param+2); for param 1, S0 is 2820 bytes
            // below S1.
            c.S2 = psm.ReadU16(c.S1 + 0x30u);
            c.V0 = c.S2 << 4;
            c.V0 = c.V0 - c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + 0x758u;
            c.S0 = c.S1 - c.V0;
            // Position is that record's x at offset 2 and y at offset 6, plus the halfword pair at
            // 0x801C0D90 + 4*param (x at +0, y at +2). The sums are stored as 16 bits, so they
            // wrap.
            c.A1 = c.S2 << 2;
            c.V0 = psm.ReadU16(c.S0 + 2u);
            c.At = 0x801C0000u;
            c.At = c.At + c.A1;
            c.V1 = psm.ReadU16(c.At + 0xD90u);
            c.A0 = 0x801C0000u;
            c.A0 = c.A0 + 0xDF4u;
            c.V0 = c.V0 + c.V1;
            psm.WriteU16(c.S1 + 2u, (ushort)c.V0);
            c.V0 = psm.ReadU16(c.S0 + 6u);
            c.At = 0x801C0000u;
            c.At = c.At + c.A1;
            c.V1 = psm.ReadU16(c.At + 0xD92u);
            c.A1 = c.S1;
            c.V0 = c.V0 + c.V1;
            psm.WriteU16(c.S1 + 6u, (ushort)c.V0);
            // Byte 0x84 receives only bit param of the record's byte 0x84. For param 2 it
            // therefore becomes either 4 or 0, not 1.
            c.V0 = 0x1u;
            c.V1 = psm.ReadU8(c.S0 + 0x84u);
            c.V0 = c.V0 << ((int)c.S2 & 31);
            c.V1 = c.V1 & c.V0;
            psm.WriteU8(c.S1 + 0x84u, (byte)c.V1);
            c.RA = 0x801A309Cu;
            // AnimateEntity runs with A0 = 0x801C0DF4 and A1 = S1, both set above.
            BO1_AnimateEntity(c, m);
            // Halfword 0x56 grows by 7*param on every pass (param 3 adds 21) and wraps at 16 bits.
            // It is written before the exit test, so it changes even when the method returns
            // early.
            c.A0 = c.S2 << 3;
            c.A0 = c.A0 - c.S2;
            c.V0 = psm.ReadU16(c.S1 + 0x56u);
            c.V1 = 0x801C0000u;
            c.V1 = psm.ReadU32(c.V1 + 0xCD8u);
            c.V0 = c.V0 + c.A0;
            // If bit param of the word at 0x801C0CD8 is clear, the method exits without steering
            // the angle.
            c.V1 = (uint)((int)c.V1 >> ((int)c.S2 & 31));
            c.V1 = c.V1 & 0x1u;
            if (c.V1 == 0) { psm.WriteU16(c.S1 + 0x56u, (ushort)c.V0); goto L_4; }
            psm.WriteU16(c.S1 + 0x56u, (ushort)c.V0);
            c.V0 = psm.ReadU8(c.S1 + 0x84u);
            // When byte 0x84 is clear, the angle at 0x1E is eased with step 0x10 toward a target
            // driven by the phase at 0x82. The target (rcos << 11) >> 16 divides the result by 32,
            // so 4096 gives 128. The phase then advances by 0x30.
            if (c.V0 == 0)
            {
                c.V0 = psm.ReadU8(c.S1 + 0x19u);
                c.A0 = (uint)(short)psm.ReadU16(c.S1 + 0x82u);
                c.V0 = c.V0 | 0x4u;
                psm.WriteU8(c.S1 + 0x19u, (byte)c.V0);
                c.RA = 0x801A30E8u;
                SoTN_main.rcos(c, m);
                c.A0 = c.S1 + 0x1Eu;
                c.V0 = c.V0 << 11;
                c.A1 = (uint)((int)c.V0 >> 16);
                c.A2 = 0x10u;
                c.RA = 0x801A30FCu;
                BO1_ApproachTarget(c, m);
                c.V0 = psm.ReadU16(c.S1 + 0x82u);
                c.V0 = c.V0 + 0x30u;
                psm.WriteU16(c.S1 + 0x82u, (ushort)c.V0);
                goto L_4;
            }
            c.A1 = 0x80070000u;
            c.A1 = c.A1 + 0x33D8u;
            c.A0 = c.S0;
            c.RA = 0x801A3120u;
            // This is the angle from the record at S0 to the entity at 0x800733D8, minus the
            // per-param base angle at 0x801C0D00 + 2*param.
            BO1_GetAngleBetweenEntities(c, m);
            c.V1 = c.S2 << 1;
            c.At = 0x801C0000u;
            c.At = c.At + c.V1;
            c.V1 = psm.ReadU16(c.At + 0xD00u);
            c.V0 = c.V0 - c.V1;
            c.A1 = c.V0;
            // The difference is clamped to [-128, 128] as a signed 16-bit value: 300 becomes 128,
            // -500 becomes -128 and 50 stays 50. The upper clamp reloads V0 with 128, so the lower
            // test cannot also fire.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < 0x81) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = c.A1 << 16;
            }
            else
            {
                c.V0 = c.A1 << 16;
                c.A1 = 0x80u;
                c.V0 = c.A1 << 16;
            }
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = ((int)c.V0 < -128) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.A0 = c.S1 + 0x1Eu;
            }
            else
            {
                c.A0 = c.S1 + 0x1Eu;
                c.A1 = 0xFFFFFF80u;
            }
            c.A1 = c.A1 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            // The clamped target is approached with step 2, much slower than the 0x10 used in the
            // cosine case.
            c.A2 = 0x2u;
            c.RA = 0x801A317Cu;
            BO1_ApproachTarget(c, m);
            goto L_4;
            // Step 2 repositions from the same record and table as the shared body. It then eases
            // the angle with step 0x40 toward (5*rcos << 9) >> 16, which is 5*rcos/128 and gives
            // 160 for a cosine of 4096.
            L_0:;
            c.S2 = psm.ReadU16(c.S1 + 0x30u);
            c.V0 = c.S2 << 4;
            c.V0 = c.V0 - c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + 0x758u;
            c.S0 = c.S1 - c.V0;
            c.A0 = c.S2 << 2;
            c.V0 = psm.ReadU16(c.S0 + 2u);
            c.At = 0x801C0000u;
            c.At = c.At + c.A0;
            c.V1 = psm.ReadU16(c.At + 0xD90u);
            c.V0 = c.V0 + c.V1;
            psm.WriteU16(c.S1 + 2u, (ushort)c.V0);
            c.V0 = psm.ReadU16(c.S0 + 6u);
            c.At = 0x801C0000u;
            c.At = c.At + c.A0;
            c.V1 = psm.ReadU16(c.At + 0xD92u);
            c.A0 = (uint)(short)psm.ReadU16(c.S1 + 0x82u);
            c.V0 = c.V0 + c.V1;
            psm.WriteU16(c.S1 + 6u, (ushort)c.V0);
            c.RA = 0x801A31F0u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S1 + 0x1Eu;
            c.A1 = c.V0 << 2;
            c.A1 = c.A1 + c.V0;
            c.A1 = c.A1 << 9;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.A2 = 0x40u;
            c.RA = 0x801A320Cu;
            BO1_ApproachTarget(c, m);
            // The phase is advanced by 0x70 on every path. After that, the substep at 0x2E chooses
            // the branch, and S3 still holds 2, the step that led here.
            c.V0 = psm.ReadU16(c.S1 + 0x82u);
            c.V1 = psm.ReadU16(c.S1 + 0x2Eu);
            c.V0 = c.V0 + 0x70u;
            if (c.V1 == c.S4) { psm.WriteU16(c.S1 + 0x82u, (ushort)c.V0); }
            else
            {
                psm.WriteU16(c.S1 + 0x82u, (ushort)c.V0);
                // Substep 0 clears 0x3C, seeds the counter at 0x80 with param and advances.
                // Substep 2 goes to L_1, 3 goes to L_3, and other values exit.
                c.V0 = ((int)c.V1 < (int)0x2u) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.V1 != 0) { goto L_4; }
                }
                else
                {
                    if (c.V1 == c.S3) { c.V0 = 0x3u; goto L_1; }
                    c.V0 = 0x3u;
                    if (c.V1 != c.V0) { goto L_4; }
                    goto L_3;
                }
                c.V0 = psm.ReadU16(c.S1 + 0x2Eu);
                c.V1 = psm.ReadU16(c.S1 + 0x30u);
                psm.WriteU16(c.S1 + 0x3Cu, (ushort)0u);
                c.V0 = c.V0 + 0x1u;
                psm.WriteU16(c.S1 + 0x80u, (ushort)c.V1);
                psm.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
                goto L_4;
            }
            // In substep 1 the counter is incremented, and each time its low four bits become
            // zero, sound 0x7C6 plays and a child is allocated. Because the counter starts at
            // param, param 3 first fires at 16, 13 calls later.
            c.V0 = psm.ReadU16(c.S1 + 0x80u);
            c.V0 = c.V0 + 0x1u;
            psm.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
            c.V0 = c.V0 & 0xFu;
            if (c.V0 == 0)
            {
                c.A0 = 0x7C6u;
                c.RA = 0x801A3294u;
                BO1_PlaySfxPositional(c, m);
                c.A0 = 0x80070000u;
                c.A0 = c.A0 + 0x62D8u;
                c.A1 = 0x80080000u;
                c.A1 = c.A1 - 0x1028u;
                c.RA = 0x801A32ACu;
                // AllocEntity is given 0x800762D8 and 0x8007EFD8 (0x80080000 - 0x1028). A zero
                // result skips the child set-up.
                BO1_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 0x22u;
                }
                else
                {
                    c.A0 = 0x22u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801A32C4u;
                    // The new child is passed to 0x801A7C8C with 0x22 and this entity. It then
                    // gets 4 at 0x30, 0x70 at 0x24, and the base angle from 0x801C0D00 at 0x1E.
                    Dispatcher.Call(c, m, 0x801A7C8Cu);
                    c.V0 = 0x4u;
                    psm.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
                    c.V0 = psm.ReadU16(c.S1 + 0x30u);
                    c.V0 = c.V0 << 1;
                    c.At = 0x801C0000u;
                    c.At = c.At + c.V0;
                    c.V1 = psm.ReadU16(c.At + 0xD00u);
                    c.V0 = 0x70u;
                    psm.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
                    psm.WriteU16(c.S0 + 0x1Eu, (ushort)c.V1);
                }
            }
            // Bit 3 of the flag word ends substep 1: sound 0x662 plays and L_2 advances the
            // substep. Without that bit the method exits.
            c.V0 = 0x801C0000u;
            c.V0 = psm.ReadU32(c.V0 + 0xCE4u);
            c.V0 = c.V0 & 0x8u;
            if (c.V0 == 0) { goto L_4; }
            c.A0 = 0x662u;
            c.RA = 0x801A3310u;
            BO1_PlaySfxPositional(c, m);
            goto L_2;
            // Substep 2 clears 0x56 and advances the counter. It copies x and y from the record,
            // then adds 24/4096 of rcos and rsin of the angle (base angle + the record's 0x1E). A
            // cosine of 4096 therefore moves x by 24.
            L_1:;
            c.S2 = psm.ReadU16(c.S1 + 0x30u);
            c.V1 = psm.ReadU16(c.S1 + 0x80u);
            psm.WriteU16(c.S1 + 0x56u, (ushort)0u);
            c.V1 = c.V1 + 0x1u;
            c.V0 = c.S2 << 4;
            c.V0 = c.V0 - c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 - c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + 0x758u;
            c.S0 = c.S1 - c.V0;
            psm.WriteU16(c.S1 + 0x80u, (ushort)c.V1);
            c.V0 = psm.ReadU16(c.S0 + 2u);
            psm.WriteU16(c.S1 + 2u, (ushort)c.V0);
            c.V0 = psm.ReadU16(c.S0 + 6u);
            psm.WriteU16(c.S1 + 6u, (ushort)c.V0);
            c.V0 = c.S2 << 1;
            c.At = 0x801C0000u;
            c.At = c.At + c.V0;
            c.V1 = psm.ReadU16(c.At + 0xD00u);
            c.V0 = psm.ReadU16(c.S0 + 0x1Eu);
            // S2 keeps the raw sum for the child angle below, and S0 holds its sign-extended form
            // as the rcos and rsin argument.
            c.S2 = c.V1 + c.V0;
            c.S0 = c.S2 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801A3394u;
            SoTN_main.rcos(c, m);
            // A0 is reloaded from S0 because the rcos call may change A0, while S0 survives it.
            c.A0 = c.S0;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 3;
            c.V0 = psm.ReadU16(c.S1 + 2u);
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V0 = c.V0 + c.V1;
            psm.WriteU16(c.S1 + 2u, (ushort)c.V0);
            c.RA = 0x801A33B8u;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 3;
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V0 = psm.ReadU16(c.S1 + 6u);
            c.A0 = psm.ReadU16(c.S1 + 0x80u);
            c.V0 = c.V0 + c.V1;
            // Whenever the counter's low two bits are zero, a child is allocated and tagged 5 at
            // 0x30, with angle S2 + 0x200 and 0x70 at 0x24.
            c.A0 = c.A0 & 0x3u;
            if (c.A0 != 0) { psm.WriteU16(c.S1 + 6u, (ushort)c.V0); }
            else
            {
                psm.WriteU16(c.S1 + 6u, (ushort)c.V0);
                c.A0 = 0x80070000u;
                c.A0 = c.A0 + 0x62D8u;
                c.A1 = 0x80080000u;
                c.A1 = c.A1 - 0x1028u;
                c.RA = 0x801A33F8u;
                BO1_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 0x22u;
                }
                else
                {
                    c.A0 = 0x22u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801A3410u;
                    Dispatcher.Call(c, m, 0x801A7C8Cu);
                    c.V0 = 0x5u;
                    psm.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
                    c.V0 = c.S2 + 0x200u;
                    psm.WriteU16(c.S0 + 0x1Eu, (ushort)c.V0);
                    c.V0 = 0x70u;
                    psm.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
                }
            }
            // Here bit 2 of the flag word, not bit 3, advances out of substep 2.
            c.V0 = 0x801C0000u;
            c.V0 = psm.ReadU32(c.V0 + 0xCE4u);
            c.V0 = c.V0 & 0x4u;
            if (c.V0 == 0) { goto L_4; }
            // L_2 is the substep increment shared by both timed substeps.
            L_2:;
            c.V0 = psm.ReadU16(c.S1 + 0x2Eu);
            c.V0 = c.V0 + 0x1u;
            psm.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
            goto L_4;
            // Substep 3 destroys the entity.
            L_3:;
            c.A0 = c.S1;
            c.RA = 0x801A345Cu;
            DestroyEntity_bo1(c, m);
            // Every path ends here. RA and the saved registers are restored from their prologue
            // slots, and the frame is released.
            L_4:;
            c.RA = psm.ReadU32(c.SP + 36u);
            c.S4 = psm.ReadU32(c.SP + 32u);
            c.S3 = psm.ReadU32(c.SP + 28u);
            c.S2 = psm.ReadU32(c.SP + 24u);
            c.S1 = psm.ReadU32(c.SP + 20u);
            c.S0 = psm.ReadU32(c.SP + 16u);
            c.SP = c.SP + 0x28u;
        }

        /// <summary>
        /// This method uses the same frame and step layout as the one above, without S4. Steps 0
        /// and 1 place the entity by the record 0xBC bytes below it. Step 2 runs a four-substep
        /// sequence with the record at S1+0xBC and two animations. Step 3 allocates children on a
        /// counter and finally destroys the entity.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A3480(CpuContext c, IMemory m)
        {
            var psm = (PSMemory)m;
            // --- prologue (ROM 0x801A3480) ---
            c.V0 = 0x801C0000u;
            c.V0 = psm.ReadU32(c.V0 + 0xCE4u);
            c.SP = c.SP - 0x28u;
            psm.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            psm.WriteU32(c.SP + 32u, c.RA);
            psm.WriteU32(c.SP + 28u, c.S3);
            psm.WriteU32(c.SP + 24u, c.S2);
            c.V0 = c.V0 & 0x1u;
            if (c.V0 == 0) { psm.WriteU32(c.SP + 16u, c.S0); }
            else
            {
                psm.WriteU32(c.SP + 16u, c.S0);
                c.V0 = psm.ReadU16(c.S1 + 0x2Cu);
                // When bit 0 of the flag word is set, steps 0 to 2 call 0x801A95F8 with A0 = 3.
                c.V0 = (c.V0 < 0x3u) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.A0 = 0x3u;
                    c.RA = 0x801A34C8u;
                    Dispatcher.Call(c, m, 0x801A95F8u);
                }
            }
            // S2 = 1 and S3 = 2 are constants for the later substep tests. Step 0 goes to L_0, 1
            // to the body after this block, 2 to L_1, and 3 to L_4; anything else exits.
            c.V1 = psm.ReadU16(c.S1 + 0x2Cu);
            c.S2 = 0x1u;
            if (c.V1 == c.S2)
            {
                c.V0 = ((int)c.V1 < (int)0x2u) ? 1u : 0u;
            }
            else
            {
                c.V0 = ((int)c.V1 < (int)0x2u) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.S3 = 0x2u;
                }
                else
                {
                    c.S3 = 0x2u;
                    if (c.V1 != 0) { goto L_7; }
                    goto L_0;
                }
                if (c.V1 == c.S3) { c.V0 = 0x3u; goto L_1; }
                c.V0 = 0x3u;
                if (c.V1 != c.V0) { goto L_7; }
                goto L_4;
                L_0:;
                c.A0 = 0x801C0000u;
                c.A0 = c.A0 + 0xB1Cu;
                c.RA = 0x801A3518u;
                // Setup sets 0x56 to 0x3A, byte 0x19 to 0x0C and byte 0x6C from the table at
                // 0x801C0DD0. It sets 0x1E to the base angle at 0x801C0D00 minus 0x400, then falls
                // into step 1.
                BO1_InitializeEntity(c, m);
                c.V0 = 0x3Au;
                psm.WriteU16(c.S1 + 0x56u, (ushort)c.V0);
                c.V0 = psm.ReadU16(c.S1 + 0x30u);
                c.V1 = 0xCu;
                psm.WriteU8(c.S1 + 0x19u, (byte)c.V1);
                c.V0 = c.V0 << 1;
                c.At = 0x801C0000u;
                c.At = c.At + c.V0;
                c.V1 = psm.ReadU8(c.At + 0xDD0u);
                c.V0 = psm.ReadU16(c.S1 + 0x30u);
                c.V0 = c.V0 << 1;
                psm.WriteU8(c.S1 + 0x6Cu, (byte)c.V1);
                c.At = 0x801C0000u;
                c.At = c.At + c.V0;
                c.V0 = psm.ReadU16(c.At + 0xD00u);
                c.V0 = c.V0 - 0x400u;
                psm.WriteU16(c.S1 + 0x1Eu, (ushort)c.V0);
            }
            // Offsets -0xBA, -0xB6 and -0x9E are offsets 2, 6 and 0x1E of the record 0xBC bytes
            // below S1. So x and y are copied from that record, and the angle is the base angle
            // plus its 0x1E. The entity stores that angle minus 0x400, while S0 keeps the
            // sign-extended sum for rcos and rsin.
            c.V0 = psm.ReadU16(c.S1 + 0x30u);
            c.A0 = psm.ReadU16(c.S1 - 0xBAu);
            c.A1 = psm.ReadU16(c.S1 - 0x9Eu);
            c.V1 = psm.ReadU16(c.S1 - 0xB6u);
            c.V0 = c.V0 << 1;
            c.At = 0x801C0000u;
            c.At = c.At + c.V0;
            c.V0 = psm.ReadU16(c.At + 0xD00u);
            psm.WriteU16(c.S1 + 2u, (ushort)c.A0);
            psm.WriteU16(c.S1 + 6u, (ushort)c.V1);
            c.V0 = c.V0 + c.A1;
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.V0 = c.V0 - 0x400u;
            psm.WriteU16(c.S1 + 0x1Eu, (ushort)c.V0);
            c.RA = 0x801A35A8u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // The << 2, add and << 3 multiply by 40, so x gains rcos*40 >> 12; a cosine of 4096
            // gives 40.
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 3;
            c.V0 = psm.ReadU16(c.S1 + 2u);
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V0 = c.V0 + c.V1;
            psm.WriteU16(c.S1 + 2u, (ushort)c.V0);
            c.RA = 0x801A35CCu;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 3;
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V0 = psm.ReadU16(c.S1 + 6u);
            // The byte at S1-0x38 is byte 0x84 of the lower record, and when it is nonzero
            // 0x801A95F8 is called with 2.
            c.A0 = psm.ReadU8(c.S1 - 0x38u);
            c.V0 = c.V0 + c.V1;
            if (c.A0 == 0) { psm.WriteU16(c.S1 + 6u, (ushort)c.V0); goto L_7; }
            psm.WriteU16(c.S1 + 6u, (ushort)c.V0);
            c.A0 = 0x2u;
            c.RA = 0x801A35F8u;
            Dispatcher.Call(c, m, 0x801A95F8u);
            goto L_7;
            // Step 2 repositions exactly as above and then branches on the substep. Substep 0
            // animates with 0x801C0E10 and calls func_801A9618 with 1 once AnimateEntity returns
            // zero. Substep 1 does the set-up below, 2 waits at L_2, and 3 goes to L_3.
            L_1:;
            c.V0 = psm.ReadU16(c.S1 + 0x30u);
            c.A0 = psm.ReadU16(c.S1 - 0xBAu);
            c.A1 = psm.ReadU16(c.S1 - 0x9Eu);
            c.V1 = psm.ReadU16(c.S1 - 0xB6u);
            c.V0 = c.V0 << 1;
            c.At = 0x801C0000u;
            c.At = c.At + c.V0;
            c.V0 = psm.ReadU16(c.At + 0xD00u);
            psm.WriteU16(c.S1 + 2u, (ushort)c.A0);
            psm.WriteU16(c.S1 + 6u, (ushort)c.V1);
            c.V0 = c.V0 + c.A1;
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.V0 = c.V0 - 0x400u;
            psm.WriteU16(c.S1 + 0x1Eu, (ushort)c.V0);
            c.RA = 0x801A3644u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 3;
            c.V0 = psm.ReadU16(c.S1 + 2u);
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V0 = c.V0 + c.V1;
            psm.WriteU16(c.S1 + 2u, (ushort)c.V0);
            c.RA = 0x801A3668u;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 3;
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V0 = psm.ReadU16(c.S1 + 6u);
            c.A0 = psm.ReadU16(c.S1 + 0x2Eu);
            c.V0 = c.V0 + c.V1;
            if (c.A0 == c.S2) { psm.WriteU16(c.S1 + 6u, (ushort)c.V0); }
            else
            {
                psm.WriteU16(c.S1 + 6u, (ushort)c.V0);
                c.V0 = ((int)c.A0 < (int)0x2u) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.A0 != 0) { goto L_7; }
                }
                else
                {
                    if (c.A0 == c.S3) { c.V0 = 0x3u; goto L_2; }
                    c.V0 = 0x3u;
                    if (c.A0 != c.V0) { goto L_7; }
                    goto L_3;
                }
                c.A0 = 0x801C0000u;
                c.A0 = c.A0 + 0xE10u;
                c.A1 = c.S1;
                c.RA = 0x801A36D0u;
                BO1_AnimateEntity(c, m);
                if (c.V0 != 0) { goto L_7; }
                c.A0 = 0x1u;
                c.RA = 0x801A36E0u;
                func_801A9618(c, m);
                goto L_7;
            }
            // Substep 1 calls 0x801A7C8C with 0x1B, this entity and S1+0xBC. It sets the counter
            // at 0x80 to 0x100 and stores S1 at 0x158, this entity's angle at 0xDA and its 0x24 +
            // 1 at 0xE0, which are offsets 0x9C, 0x1E and 0x24 of that record. It then advances
            // the substep.
            c.A0 = 0x1Bu;
            c.A1 = c.S1;
            c.A2 = c.S1 + 0xBCu;
            c.RA = 0x801A36F8u;
            Dispatcher.Call(c, m, 0x801A7C8Cu);
            c.A0 = psm.ReadU16(c.S1 + 0x1Eu);
            c.V1 = psm.ReadU16(c.S1 + 0x2Eu);
            c.V0 = 0x100u;
            psm.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
            c.V0 = psm.ReadU16(c.S1 + 0x24u);
            psm.WriteU32(c.S1 + 0x158u, c.S1);
            c.V1 = c.V1 + 0x1u;
            c.V0 = c.V0 + 0x1u;
            psm.WriteU16(c.S1 + 0xDAu, (ushort)c.A0);
            psm.WriteU16(c.S1 + 0xE0u, (ushort)c.V0);
            psm.WriteU16(c.S1 + 0x2Eu, (ushort)c.V1);
            // Substep 1 falls through into this check in the same call. The substep advances again
            // as soon as the halfword at 0xE2 (offset 0x26 of the record at S1+0xBC) differs from
            // 0x1B.
            L_2:;
            c.V1 = psm.ReadU16(c.S1 + 0xE2u);
            c.V0 = 0x1Bu;
            if (c.V1 != c.V0) { goto L_5; }
            goto L_7;
            L_3:;
            // Substep 3 plays the animation at 0x801C0E18 and, once AnimateEntity returns zero,
            // calls 0x801A95F8 with 1. The substep itself is left at 3.
            c.A0 = 0x801C0000u;
            c.A0 = c.A0 + 0xE18u;
            c.A1 = c.S1;
            c.RA = 0x801A374Cu;
            BO1_AnimateEntity(c, m);
            if (c.V0 != 0) { goto L_7; }
            c.A0 = 0x1u;
            c.RA = 0x801A375Cu;
            Dispatcher.Call(c, m, 0x801A95F8u);
            goto L_7;
            // Step 3 repositions the same way. Substep 0 clears 0x3C, seeds the counter with param
            // and advances, 1 allocates children, and 2 destroys the entity at L_6.
            L_4:;
            c.V0 = psm.ReadU16(c.S1 + 0x30u);
            c.A0 = psm.ReadU16(c.S1 - 0xBAu);
            c.A1 = psm.ReadU16(c.S1 - 0x9Eu);
            c.V1 = psm.ReadU16(c.S1 - 0xB6u);
            c.V0 = c.V0 << 1;
            c.At = 0x801C0000u;
            c.At = c.At + c.V0;
            c.V0 = psm.ReadU16(c.At + 0xD00u);
            psm.WriteU16(c.S1 + 2u, (ushort)c.A0);
            psm.WriteU16(c.S1 + 6u, (ushort)c.V1);
            c.V0 = c.V0 + c.A1;
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.V0 = c.V0 - 0x400u;
            psm.WriteU16(c.S1 + 0x1Eu, (ushort)c.V0);
            c.RA = 0x801A37A8u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 3;
            c.V0 = psm.ReadU16(c.S1 + 2u);
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V0 = c.V0 + c.V1;
            psm.WriteU16(c.S1 + 2u, (ushort)c.V0);
            c.RA = 0x801A37CCu;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 3;
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V0 = psm.ReadU16(c.S1 + 6u);
            c.A0 = psm.ReadU16(c.S1 + 0x2Eu);
            c.V0 = c.V0 + c.V1;
            if (c.A0 == c.S2) { psm.WriteU16(c.S1 + 6u, (ushort)c.V0); }
            else
            {
                psm.WriteU16(c.S1 + 6u, (ushort)c.V0);
                c.V0 = ((int)c.A0 < (int)0x2u) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    if (c.A0 != 0) { goto L_7; }
                }
                else
                {
                    if (c.A0 != c.S3) { goto L_7; }
                    goto L_6;
                }
                c.V0 = psm.ReadU16(c.S1 + 0x2Eu);
                c.V1 = psm.ReadU16(c.S1 + 0x30u);
                psm.WriteU16(c.S1 + 0x3Cu, (ushort)0u);
                c.V0 = c.V0 + 0x1u;
                psm.WriteU16(c.S1 + 0x80u, (ushort)c.V1);
                psm.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
                goto L_7;
            }
            // The counter increments on each call, and every value with its low three bits clear
            // allocates a child tagged 3 at 0x30 with 0x70 at 0x24. Param 5 first allocates when
            // the counter reaches 8, three calls later.
            c.V0 = psm.ReadU16(c.S1 + 0x80u);
            c.V0 = c.V0 + 0x1u;
            psm.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
            c.V0 = c.V0 & 0x7u;
            if (c.V0 == 0)
            {
                c.A0 = 0x80070000u;
                c.A0 = c.A0 + 0x62D8u;
                c.A1 = 0x80080000u;
                c.A1 = c.A1 - 0x1028u;
                c.RA = 0x801A386Cu;
                BO1_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0)
                {
                    c.A0 = 0x22u;
                }
                else
                {
                    c.A0 = 0x22u;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801A3884u;
                    Dispatcher.Call(c, m, 0x801A7C8Cu);
                    c.V0 = 0x3u;
                    psm.WriteU16(c.S0 + 0x30u, (ushort)c.V0);
                    c.V0 = 0x70u;
                    psm.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
                }
            }
            // Bit 3 of the flag word moves on to substep 2 through L_5.
            c.V0 = 0x801C0000u;
            c.V0 = psm.ReadU32(c.V0 + 0xCE4u);
            c.V0 = c.V0 & 0x8u;
            if (c.V0 == 0) { goto L_7; }
            L_5:;
            c.V0 = psm.ReadU16(c.S1 + 0x2Eu);
            c.V0 = c.V0 + 0x1u;
            psm.WriteU16(c.S1 + 0x2Eu, (ushort)c.V0);
            goto L_7;
            // 0x56 is cleared before DestroyEntity_bo1 takes the entity in A0.
            L_6:;
            psm.WriteU16(c.S1 + 0x56u, (ushort)0u);
            c.A0 = c.S1;
            c.RA = 0x801A38CCu;
            DestroyEntity_bo1(c, m);
            // The shared epilogue restores RA, S0 to S3 and SP for every path.
            L_7:;
            c.RA = psm.ReadU32(c.SP + 32u);
            c.S3 = psm.ReadU32(c.SP + 28u);
            c.S2 = psm.ReadU32(c.SP + 24u);
            c.S1 = psm.ReadU32(c.SP + 20u);
            c.S0 = psm.ReadU32(c.SP + 16u);
            c.SP = c.SP + 0x28u;
        }
    }
}
