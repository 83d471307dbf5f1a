/*
 * Runs one update of an entity record whose address arrives in A0 and stays in S2 throughout. A
 * pre-pass reads bit 256 of the word at +52 and the low nibble of byte +72. Either can reset
 * fields and pass a step number to func_801C2584 before dispatch. The halfword at +44 then picks
 * one of thirteen handlers through a word table. Several handlers branch again on a sub-step at
 * +46, which they advance with func_801C25A4. Companion records at S2+188, S2+376 and S2+564 are
 * written as part of this state. Most paths end in a shared tail that copies one 16-byte table
 * row, chosen by +86, into +16, +18, +70 and +71.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Numerics;
using System.Runtime.CompilerServices;
namespace Recompiled
{
    public static partial class SoTN_te5
    {
        /// <summary>
        /// Works wholly through CpuContext fields and PSMemory. The caller supplies the record
        /// address in A0. S0–S5 and RA are saved below SP on entry and read back at Epilogue. Words
        /// at SP+16, +20 and +24 are filled before the spawner calls. SP+32 is passed in A2 to the
        /// probe calls and read back after them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801D4CA0(CpuContext c, IMemory m)
        {
            // The cast throws InvalidCastException if m is any other IMemory implementation.
            var a = (PSMemory)m;
            // Opens a 120-byte block. Slots 88 to 112 hold the saved values, and Epilogue reads
            // them from the same offsets, so the two lists must stay paired.
            c.SP = c.SP - 120u;
            a.WriteU32(c.SP + 96u, c.S2);
            // S2 is not reassigned again until Epilogue, so every S2 offset below refers to the
            // caller's record.
            c.S2 = c.A0;
            a.WriteU32(c.SP + 112u, c.RA);
            a.WriteU32(c.SP + 108u, c.S5);
            a.WriteU32(c.SP + 104u, c.S4);
            a.WriteU32(c.SP + 100u, c.S3);
            a.WriteU32(c.SP + 92u, c.S1);
            a.WriteU32(c.SP + 88u, c.S0);
            c.V0 = a.ReadU32(c.S2 + 52u);
            // S5 briefly holds the step from +44. Later it is reused for call results, animation
            // results and the +86 value.
            c.S5 = a.ReadU16(c.S2 + 44u);
            c.V0 = (uint)(c.V0 & 256u);
            // Bit 256 of +52 selects the reset pre-pass. Otherwise the byte +72 nibble check at
            // the bottom applies.
            if (c.V0 != 0u)
            {
                c.V0 = a.ReadU16(c.S2 + 48u);
                c.S4 = (uint)(c.S2 + 188u);
                // With +48 zero, a step already equal to 11 goes straight to dispatch. Any other
                // step clears the words at +8 and +12 and calls func_801C2584 at SetStep, with A0
                // still holding 11.
                if (c.V0 == 0u)
                {
                    c.V1 = (uint)(c.S5 & 65535u);
                    c.V0 = 11u;
                    c.A0 = 11u;
                    if (c.V1 == c.V0) goto StepDispatch;
                    a.WriteU32(c.S2 + 8u, 0u);
                    a.WriteU32(c.S2 + 12u, 0u);
                    goto SetStep;
                }
                c.A0 = 4278124544u;
                c.A0 = (uint)(c.A0 | 65279u);
                c.V0 = 148u;
                // 148 goes to the parent's +58 and to +246. Since S4 is S2+188, +246 is +58 of
                // that companion record.
                a.WriteU16(c.S2 + 246u, (ushort)c.V0);
                a.WriteU16(c.S2 + 58u, (ushort)c.V0);
                c.V0 = a.ReadU32(c.S2 + 52u);
                c.V1 = a.ReadU32(c.S2 + 240u);
                c.S3 = 0u;
                a.WriteU16(c.S2 + 48u, (ushort)0);
                c.V0 = (uint)(c.V0 & c.A0);
                c.V1 = (uint)(c.V1 & c.A0);
                a.WriteU32(c.S2 + 52u, c.V0);
                c.V0 = a.ReadU32(c.S2 + 52u);
                c.A0 = 4194304u;
                a.WriteU32(c.S2 + 240u, c.V1);
                // 4194304 is bit 22. It is ORed into +52 after bits 8 and 24 were cleared.
                c.V0 = (uint)(c.V0 | c.A0);
                a.WriteU32(c.S2 + 52u, c.V0);
                c.V0 = a.ReadU32(c.S2 + 240u);
                c.V1 = a.ReadU32(c.S2 + 52u);
                c.V0 = (uint)(c.V0 | c.A0);
                a.WriteU32(c.S2 + 240u, c.V0);
                a.WriteU32(c.S2 + 240u, c.V1);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14588u);
                c.V1 = a.ReadU16(c.S2 + 64u);
                c.A0 = a.ReadU16(c.V0 + 5924u);
                c.V0 = a.ReadU16(c.S2 + 64u);
                c.A1 = 16u;
                // S2+284 is +96 of the S2+188 record, so that record is pointed back at the
                // parent.
                a.WriteU32(c.S2 + 284u, c.S2);
                a.WriteU16(c.S2 + 252u, (ushort)c.V0);
                // Both stores hit +252, which is +64 of the S2+188 record. V1 and V0 were read
                // from the same parent +64, so the companion gets the parent's +64.
                a.WriteU16(c.S2 + 252u, (ushort)c.V1);
                a.WriteU16(c.S2 + 62u, (ushort)c.A0);
                while (true)
                {
                    // Interrupts are polled once per iteration, before that iteration's stores.
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = (uint)(c.S2 + c.S3);
                    c.V1 = (uint)(c.S4 + c.S3);
                    c.S3 = c.S3 + 1u;
                    a.WriteU8(c.V0 + 109u, (byte)c.A1);
                    c.V0 = ((int)c.S3 < 11) ? 1u : 0u;
                    if (c.V0 == 0u) break;
                    a.WriteU8(c.V1 + 109u, (byte)c.A1);
                }
                a.WriteU8(c.V1 + 109u, (byte)c.A1);
                c.V1 = (uint)(c.S5 & 65535u);
                c.V0 = 4u;
                // A step already equal to 4 skips the calls below. Otherwise func_801C2584 gets 4
                // and func_801C25A4 gets 1.
                if (c.V1 == c.V0) goto StepDispatch;
                c.A0 = 4u;
                c.RA = 2149404088u;
                func_801C2584(c, m);
                c.A0 = 1u;
                c.RA = 2149404096u;
                func_801C25A4(c, m);
                c.V1 = a.ReadU16(c.S2 + 20u);
                // +12 becomes 0xFFFB0000, which is -327680 as a signed word.
                c.V0 = 4294639616u;
                a.WriteU32(c.S2 + 12u, c.V0);
                c.V0 = 65536u;
                // +8 starts at 65536, or at 0xFFFE0000 when +20 is nonzero, and then gains 32768.
                // The result is 98304 or -98304.
                if (c.V1 != 0u) c.V0 = 4294836224u;
                c.V0 = (uint)(c.V0 | 32768u);
                a.WriteU32(c.S2 + 8u, c.V0);
                goto StepDispatch;
            }
            // Used only when bit 256 was clear. A zero low nibble in byte +72 goes straight to
            // dispatch.
            c.V0 = a.ReadU8(c.S2 + 72u);
            c.V0 = (uint)(c.V0 & 15u);
            if (c.V0 == 0u) goto StepDispatch;
            c.V0 = a.ReadU16(c.S2 + 134u);
            // Shifting left 16 and then arithmetic right 16 sign-extends the +134 halfword. For
            // example, 0xFFF0 becomes -16, which fails the ≥16 test.
            c.A0 = (uint)(c.V0 << 16);
            c.V1 = (uint)((int)c.A0 >> 16);
            c.V0 = ((int)c.V1 < 16) ? 1u : 0u;
            // Values of 16 or more are halved. Adding the sign bit before the shift rounds toward
            // zero, but the value here is non-negative, so it is a plain halving. Starting from
            // 128 on successive passes, the value goes 64, 32, 16, 8 and then stays.
            if (c.V0 == 0u)
            {
                c.V0 = (uint)(c.S5 - 2u);
                c.V0 = (uint)(c.A0 >> 31);
                c.V0 = (uint)(c.V1 + c.V0);
                c.V0 = (uint)((int)c.V0 >> 1);
                a.WriteU16(c.S2 + 134u, (ushort)c.V0);
            }
            // The step passes only when it is 2 or 3. Step 0 gives (0-2)&0xFFFF = 65534 and step 1
            // gives 65535, and both fail the <2 test.
            c.V0 = (uint)(c.S5 - 2u);
            c.V0 = (uint)(c.V0 & 65535u);
            c.V0 = (c.V0 < 2u) ? 1u : 0u;
            if (c.V0 == 0u) goto StepDispatch;
            c.V0 = a.ReadU16(c.S2 + 48u);
            c.A0 = 10u;
            // A0 is preset to 10, so with +48 zero the fall-through into SetStep calls
            // func_801C2584 with 10.
            if (c.V0 != 0u) goto StepDispatch;
        SetStep:
            c.RA = 2149404240u;
            func_801C2584(c, m);
        StepDispatch:
            c.V1 = a.ReadU16(c.S2 + 44u);
            c.V0 = (c.V1 < 13u) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = (uint)(c.V1 << 2);
                goto UpdateHitbox;
            }
            c.V0 = (uint)(c.V1 << 2);
            // The table word sits at 2149318656 - 13308 + step*4. For example, step 2 reads the
            // word 8 bytes after step 0's.
            c.At = 2149318656u;
            c.At = (uint)(c.At + c.V0);
            c.V0 = a.ReadU32(c.At - 13308u);
            uint target = c.V0;
            // Maps the fetched word to one of thirteen labels. Each case value is the address the
            // label is named after.
            switch (target)
            {
                case 2149404284u: goto L_801D4E7C;
                case 2149404468u: goto L_801D4F34;
                case 2149404512u: goto L_801D4F60;
                case 2149404600u: goto L_801D4FB8;
                case 2149405268u: goto L_801D5254;
                case 2149406072u: goto L_801D5578;
                case 2149406136u: goto L_801D55B8;
                case 2149406420u: goto L_801D56D4;
                case 2149406452u: goto L_801D56F4;
                case 2149406468u: goto L_801D5704;
                case 2149406716u: goto L_801D57FC;
                case 2149407148u: goto L_801D59AC;
                case 2149407516u: goto L_801D5B1C;
            }
            // A table word matching no case goes to Dispatcher.Call as a target address. The
            // method returns right after, skipping the shared tail and Epilogue.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            return;
        // Creates companion records. The first goes at S2+188; when +48 is nonzero, a second goes
        // at S2+376.
        L_801D4E7C:
            c.S4 = (uint)(c.S2 + 188u);
            c.A0 = 54u;
            c.A1 = c.S4;
            // The parent's +96 is set to the address of the S2+188 record before the create call,
            // which receives 54 in A0 and that address in A1.
            a.WriteU32(c.S2 + 96u, c.S4);
            c.RA = 2149404304u;
            TE5_CreateEntityFromCurrentEntity(c, m);
            c.V0 = a.ReadU16(c.S2 + 48u);
            // S2+280 is +92 of the S2+188 record and is set to the parent.
            a.WriteU32(c.S2 + 280u, c.S2);
            // TE5_InitializeEntity receives one of two fixed addresses: +2276 from the common base
            // when +48 is zero, +2288 otherwise.
            if (c.V0 == 0u)
            {
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 2276u);
                c.RA = 2149404392u;
                TE5_InitializeEntity(c, m);
            }
            else
            {
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 2288u);
                c.S3 = (uint)(c.S2 + 376u);
                c.RA = 2149404336u;
                TE5_InitializeEntity(c, m);
                c.S4 = c.S3;
                c.A0 = 55u;
                c.A1 = c.S4;
                c.V0 = 50u;
                // In this branch +86 starts at 50, and +284 (+96 of the first companion) points at
                // the second companion instead of the parent.
                a.WriteU16(c.S2 + 86u, (ushort)c.V0);
                a.WriteU32(c.S2 + 284u, c.S4);
                c.RA = 2149404364u;
                TE5_CreateEntityFromCurrentEntity(c, m);
                // S2+468 and S2+472 are +92 and +96 of the S2+376 record, and both receive the
                // parent address.
                a.WriteU32(c.S2 + 468u, c.S2);
                a.WriteU32(c.S2 + 472u, c.S2);
            }
            // S4+96 gets the parent. That is S2+284 on the +48-zero path and S2+472 on the other.
            a.WriteU32(c.S4 + 96u, c.S2);
            c.RA = 2149404400u;
            TE5_GetSideToPlayer(c, m);
            // Bit 0 of the TE5_GetSideToPlayer result is inverted and masked before it goes into
            // +20.
            c.V0 = (uint)(c.V0 ^ 1u);
            c.V0 = (uint)(c.V0 & 1u);
            a.WriteU16(c.S2 + 20u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 20u);
            // Shifts the +2 halfword 32 units: down when +20 is nonzero, up when it is zero. For
            // example, 200 becomes 168 or 232.
            if (c.V0 != 0u)
            {
                c.V0 = a.ReadU16(c.S2 + 2u);
                c.V0 = (uint)(c.V0 - 32u);
            }
            else
            {
                c.V0 = a.ReadU16(c.S2 + 2u);
                c.V0 = (uint)(c.V0 + 32u);
            }
            a.WriteU16(c.S2 + 2u, (ushort)c.V0);
            c.V0 = 128u;
            a.WriteU16(c.S2 + 134u, (ushort)c.V0);
            goto UpdateHitbox;
        // Passes the fixed address +7960 to TE5_UnkCollisionFunc3. When bit 0 of its result is
        // set, func_801C2584 gets 2.
        L_801D4F34:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7960u);
            c.RA = 2149404484u;
            TE5_UnkCollisionFunc3(c, m);
            c.V0 = (uint)(c.V0 & 1u);
            if (c.V0 == 0u) goto UpdateHitbox;
            c.A0 = 2u;
            c.RA = 2149404504u;
            func_801C2584(c, m);
            goto UpdateHitbox;
        // As in other handlers, +48 picks between two adjacent animation addresses: +7512 when
        // zero, +7520 otherwise.
        L_801D4F60:
            c.V0 = a.ReadU16(c.S2 + 48u);
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7512u);
            if (c.V0 != 0u)
            {
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 7520u);
            }
            c.A1 = c.S2;
            c.RA = 2149404548u;
            TE5_AnimateEntity(c, m);
            c.RA = 2149404556u;
            // Calls a fixed address. Its V0 result is compared as a signed value with 128.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149325296u);
            c.V0 = ((int)c.V0 < 128) ? 1u : 0u;
            // A result of 128 or more with byte +72 zero leaves the step unchanged. A lower
            // result, or a nonzero +72 byte, calls func_801C2584 with 3.
            if (c.V0 == 0u)
            {
                c.V0 = a.ReadU8(c.S2 + 72u);
                if (c.V0 == 0u) goto UpdateHitbox;
            }
            c.A0 = 3u;
            c.RA = 2149404592u;
            func_801C2584(c, m);
            goto UpdateHitbox;
        L_801D4FB8:
            c.A0 = c.S2;
            c.RA = 2149404608u;
            func_801D4C38(c, m);
            c.RA = 2149404616u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149325296u);
            c.V1 = (uint)(short)a.ReadU16(c.S2 + 128u);
            c.S5 = c.V0;
            c.V0 = c.V1;
            if (c.V1 != 0u)
            {
                c.V0 = (uint)(c.V0 - 1u);
                a.WriteU16(c.S2 + 128u, (ushort)c.V0);
                a.WriteU16(c.S2 + 82u, (ushort)0);
                goto UpdateHitbox;
            }
            c.V0 = a.ReadU8(c.S2 + 124u);
            if (c.V0 == 0u)
            {
                c.V0 = a.ReadU16(c.S2 + 48u);
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 7448u);
                if (c.V0 != 0u)
                {
                    c.A0 = 2149056512u;
                    c.A0 = (uint)(c.A0 + 7464u);
                }
                c.A1 = c.S2;
                c.RA = 2149404700u;
                TE5_AnimateEntity(c, m);
                c.S0 = c.V0;
                c.V0 = (uint)(c.S0 & 255u);
                if (c.V0 != 0u)
                {
                    c.V0 = (uint)(c.S0 & 128u);
                    if (c.V0 == 0u)
                    {
                        c.V0 = (uint)(c.S5 & 65535u);
                        goto CheckWalkDistance;
                    }
                    c.V0 = (uint)(c.S5 & 65535u);
                }
                else
                {
                    c.V0 = (uint)(c.S0 & 128u);
                }
                c.V0 = a.ReadU8(c.S2 + 80u);
                c.V1 = a.ReadU16(c.S2 + 20u);
                // Row index is (+80 - 1) & 255, times 4. For example, +80 = 3 reads base+7976+8.
                // +80 = 0 wraps to index 255 and reads base+7976+1020.
                c.S0 = (uint)(c.V0 - 1u);
                c.V0 = (uint)(c.S0 & 255u);
                c.V0 = (uint)(c.V0 << 2);
                c.At = 2149056512u;
                c.At = (uint)(c.At + c.V0);
                c.V0 = a.ReadU32(c.At + 7976u);
                if (c.V1 == 0u) c.V0 = 0u - c.V0;
                a.WriteU32(c.S2 + 8u, c.V0);
                c.V0 = (uint)(c.S5 & 65535u);
            CheckWalkDistance:
                c.V0 = (c.V0 < 80u) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = 1u;
                    goto WalkCollision;
                }
                c.V0 = 1u;
                c.V1 = a.ReadU16(c.S2 + 80u);
                a.WriteU8(c.S2 + 124u, (byte)c.V0);
                c.V0 = 16u;
                a.WriteU16(c.S2 + 128u, (ushort)c.V0);
                c.V0 = 7u;
            }
            else
            {
                c.V0 = a.ReadU16(c.S2 + 48u);
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 7480u);
                if (c.V0 != 0u)
                {
                    c.A0 = 2149056512u;
                    c.A0 = (uint)(c.A0 + 7496u);
                }
                c.A1 = c.S2;
                c.RA = 2149404880u;
                TE5_AnimateEntity(c, m);
                c.S0 = c.V0;
                c.V1 = (uint)(c.S0 & 255u);
                c.V0 = 1u;
                if (c.V1 != c.V0)
                {
                    c.V0 = a.ReadU8(c.S2 + 80u);
                    c.V1 = a.ReadU16(c.S2 + 20u);
                    c.S0 = (uint)(c.V0 - 1u);
                    c.V0 = (uint)(c.S0 & 255u);
                    c.V0 = (uint)(c.V0 << 2);
                    c.At = 2149056512u;
                    c.At = (uint)(c.At + c.V0);
                    c.V0 = a.ReadU32(c.At + 8000u);
                    if (c.V1 != 0u) c.V0 = 0u - c.V0;
                    a.WriteU32(c.S2 + 8u, c.V0);
                }
                c.V0 = (uint)(c.S5 & 65535u);
                // This mode switches back only at 121 or more, so a value such as 100 keeps
                // whichever mode is active.
                c.V0 = (c.V0 < 121u) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = 16u;
                    goto WalkCollision;
                }
                c.V0 = 16u;
                c.V1 = a.ReadU16(c.S2 + 80u);
                a.WriteU16(c.S2 + 128u, (ushort)c.V0);
                c.V0 = 7u;
                a.WriteU8(c.S2 + 124u, (byte)0);
            }
            // +80 becomes 7 minus its old value, so 2 becomes 5 and 5 becomes 2.
            c.V0 = (uint)(c.V0 - c.V1);
            a.WriteU16(c.S2 + 80u, (ushort)c.V0);
        // Passes +7952 to TE5_UnkCollisionFunc2 before the +130 countdown. A nonzero +130 is
        // decremented and ends the frame.
        WalkCollision:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7952u);
            c.RA = 2149405032u;
            TE5_UnkCollisionFunc2(c, m);
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 130u);
            c.V1 = c.V0;
            if (c.V0 != 0u)
            {
                c.V0 = (uint)(c.V1 - 1u);
                a.WriteU16(c.S2 + 130u, (ushort)c.V0);
                goto UpdateHitbox;
            }
            c.S0 = a.ReadU16(c.S2 + 20u);
            c.RA = 2149405072u;
            TE5_GetSideToPlayer(c, m);
            // S0 holds +20 from before the call. A match with the TE5_GetSideToPlayer result calls
            // func_801C2584 with 4 when +48 is nonzero, and with 5 when +48 is zero.
            if (c.S0 == c.V0)
            {
                c.V0 = (uint)(c.S5 & 65535u);
                c.V0 = a.ReadU16(c.S2 + 48u);
                if (c.V0 != 0u) goto SetStepFour;
                c.A0 = 5u;
                c.RA = 2149405104u;
                func_801C2584(c, m);
                goto UpdateHitbox;
            }
            c.V0 = (uint)(c.S5 & 65535u);
            // On a mismatch, an S5 below 72 also calls func_801C2584 with 4. Otherwise the probe
            // below runs.
            c.V0 = (c.V0 < 72u) ? 1u : 0u;
            if (c.V0 == 0u) goto ProbeAhead;
        SetStepFour:
            c.A0 = 4u;
            c.RA = 2149405132u;
            func_801C2584(c, m);
            goto UpdateHitbox;
        // Arguments for the probe: A0 is the signed +2 shifted 56 units (down when +20 is
        // nonzero), A1 is the signed +6, A2 is SP+32, and A3 is 0. The callee address is read from
        // a fixed word.
        ProbeAhead:
            c.V0 = a.ReadU16(c.S2 + 20u);
            c.A2 = c.SP + 32u;
            c.A3 = 0u;
            c.A1 = (uint)(short)a.ReadU16(c.S2 + 6u);
            c.A0 = (uint)(short)a.ReadU16(c.S2 + 2u);
            if (c.V0 != 0u)
            {
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14664u);
                c.A0 = (uint)(c.A0 - 56u);
                goto ProbeGround;
            }
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14664u);
            c.A0 = (uint)(c.A0 + 56u);
        ProbeGround:
            c.RA = 2149405216u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 134u);
            c.V1 = 3u;
            // When +134 is zero, func_801D4A2C runs regardless of the probe. When +134 is nonzero,
            // it runs only if the low two bits of the word written at SP+32 are both set.
            if (c.V0 != 0u)
            {
                c.V0 = a.ReadU32(c.SP + 32u);
                c.V0 = (uint)(c.V0 & 3u);
                if (c.V0 != c.V1) goto UpdateHitbox;
            }
            c.A0 = c.S2;
            c.RA = 2149405260u;
            func_801D4A2C(c, m);
            goto UpdateHitbox;
        L_801D5254:
            c.A0 = c.S2;
            c.RA = 2149405276u;
            func_801D4C38(c, m);
            c.V1 = a.ReadU16(c.S2 + 46u);
            c.V0 = 1u;
            if (c.V1 != c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u) goto UpdateHitbox;
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 != c.V0) goto UpdateHitbox;
                    goto SlideStop;
                }
                c.V0 = a.ReadU16(c.S2 + 48u);
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 7556u);
                if (c.V0 != 0u)
                {
                    c.A0 = 2149056512u;
                    c.A0 = (uint)(c.A0 + 7564u);
                }
                c.A1 = c.S2;
                c.RA = 2149405372u;
                TE5_AnimateEntity(c, m);
                c.S0 = c.V0;
                c.V0 = (uint)(c.S0 & 255u);
                // While the animation low byte is nonzero, the frame ends. At zero, func_801C25A4
                // gets 1, +12 becomes -327680, and +8 becomes -196608 when +20 is nonzero or
                // 196608 otherwise.
                if (c.V0 != 0u) goto UpdateHitbox;
                c.A0 = 1u;
                c.RA = 2149405396u;
                func_801C25A4(c, m);
                c.V1 = a.ReadU16(c.S2 + 20u);
                c.V0 = 4294639616u;
                a.WriteU32(c.S2 + 12u, c.V0);
                if (c.V1 != 0u)
                {
                    c.V0 = 4294770688u;
                    a.WriteU32(c.S2 + 8u, c.V0);
                    goto UpdateHitbox;
                }
                c.V0 = 196608u;
                a.WriteU32(c.S2 + 8u, c.V0);
                goto UpdateHitbox;
            }
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            c.V0 = a.ReadU16(c.S2 + 48u);
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7572u);
            if (c.V0 != 0u)
            {
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 7588u);
            }
            c.A1 = c.S2;
            c.RA = 2149405472u;
            TE5_AnimateEntity(c, m);
            // With +8 nonzero, the probe point is 48 units from +2 on the side given by the sign
            // of +8.
            c.V0 = a.ReadU32(c.S2 + 8u);
            if (c.V0 != 0u)
            {
                c.V0 = a.ReadU16(c.S2 + 2u);
                if ((int)a.ReadU32(c.S2 + 8u) < 0)
                {
                    c.S5 = (uint)(c.V0 - 48u);
                }
                else
                {
                    c.S5 = (uint)(c.V0 + 48u);
                }
                c.A0 = (uint)(c.S5 & 65535u);
                c.A2 = c.SP + 32u;
                c.A1 = (uint)(short)a.ReadU16(c.S2 + 6u);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14664u);
                c.A3 = 0u;
                c.RA = 2149405552u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU32(c.SP + 32u);
                c.V1 = 3u;
                c.V0 = (uint)(c.V0 & 3u);
                // If the low two bits of the probe word are 3, +8 is subtracted from the word at
                // +0 and +8 is cleared.
                if (c.V0 == c.V1)
                {
                    c.V0 = a.ReadU32(c.S2);
                    c.V1 = a.ReadU32(c.S2 + 8u);
                    a.WriteU32(c.S2 + 8u, 0u);
                    c.V0 = (uint)(c.V0 - c.V1);
                    a.WriteU32(c.S2, c.V0);
                }
            }
            c.S3 = a.ReadU32(c.S2 + 8u);
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7960u);
            c.RA = 2149405612u;
            TE5_UnkCollisionFunc3(c, m);
            c.V0 = (uint)(c.V0 & 1u);
            if (c.V0 == 0u) goto UpdateHitbox;
            a.WriteU32(c.S2 + 8u, c.S3);
            // A nonzero +8 goes straight to func_801C25A4 with 2. A zero +8 first makes two
            // func_801D48D8 calls.
            if (c.S3 != 0u) goto SetSubStepTwo;
            c.V0 = a.ReadU16(c.S2 + 20u);
            c.A0 = c.S2;
            if (c.V0 != 0u)
            {
                // For +20 nonzero, the two calls use A3 = -16 and then 2. For +20 zero, they use
                // -2 and then 16. Both calls put 38 and 1 at SP+16 and SP+20, with -4 and then 4
                // at SP+24.
                c.A1 = 4u;
                c.A2 = 1u;
                c.A3 = 4294967280u;
                c.S1 = 38u;
                c.S0 = 1u;
                c.V0 = 4294967292u;
                a.WriteU32(c.SP + 16u, c.S1);
                a.WriteU32(c.SP + 20u, c.S0);
                a.WriteU32(c.SP + 24u, c.V0);
                c.RA = 2149405688u;
                func_801D48D8(c, m);
                c.A0 = c.S2;
                c.A1 = 4u;
                c.A2 = 1u;
                c.A3 = 2u;
                goto SpawnLastDust;
            }
            c.A1 = 4u;
            c.A2 = 1u;
            c.A3 = 4294967294u;
            c.S1 = 38u;
            c.S0 = 1u;
            c.V0 = 4294967292u;
            a.WriteU32(c.SP + 16u, c.S1);
            a.WriteU32(c.SP + 20u, c.S0);
            a.WriteU32(c.SP + 24u, c.V0);
            c.RA = 2149405748u;
            func_801D48D8(c, m);
            c.A0 = c.S2;
            c.A1 = 4u;
            c.A2 = 1u;
            c.A3 = 16u;
        SpawnLastDust:
            c.V0 = 4u;
            a.WriteU32(c.SP + 16u, c.S1);
            a.WriteU32(c.SP + 20u, c.S0);
            a.WriteU32(c.SP + 24u, c.V0);
            c.RA = 2149405784u;
            func_801D48D8(c, m);
            goto SetSubStepTwo;
        // Moves +8 12288 toward zero per frame. For example, -49152 takes four frames to reach 0.
        // Each such frame makes two TE5_EntityExplosionVariantsSpawner calls.
        SlideStop:
            c.S3 = a.ReadU32(c.S2 + 8u);
            if (c.S3 != 0u)
            {
                if ((int)c.S3 < 0)
                {
                    c.S3 = c.S3 + 12288u;
                    c.RA = 2149405824u;
                    // A fresh Random_te5 result, masked with 3 and incremented, is stored at
                    // SP+20, so each spawner call gets a value from 1 to 4.
                    Random_te5(c, m);
                    c.A0 = c.S2;
                    c.A1 = 1u;
                    c.A2 = 1u;
                    c.A3 = 4294967280u;
                    c.S1 = 38u;
                    c.V0 = (uint)(c.V0 & 3u);
                    c.V0 = c.V0 + 1u;
                    c.S0 = 4294967292u;
                    a.WriteU32(c.SP + 16u, c.S1);
                    a.WriteU32(c.SP + 20u, c.V0);
                    a.WriteU32(c.SP + 24u, c.S0);
                    c.RA = 2149405872u;
                    TE5_EntityExplosionVariantsSpawner(c, m);
                    c.RA = 2149405880u;
                    Random_te5(c, m);
                    c.A0 = c.S2;
                    c.A1 = 1u;
                    c.A2 = 1u;
                    // The negative branch uses A3 -16 and then 10 with -4 at SP+24. The positive
                    // branch uses -10 and then 16 with 4.
                    c.A3 = 10u;
                }
                else
                {
                    c.S3 = c.S3 - 12288u;
                    c.RA = 2149405908u;
                    Random_te5(c, m);
                    c.A0 = c.S2;
                    c.A1 = 1u;
                    c.A2 = 1u;
                    c.A3 = 4294967286u;
                    c.S1 = 38u;
                    c.V0 = (uint)(c.V0 & 3u);
                    c.V0 = c.V0 + 1u;
                    c.S0 = 4u;
                    a.WriteU32(c.SP + 16u, c.S1);
                    a.WriteU32(c.SP + 20u, c.V0);
                    a.WriteU32(c.SP + 24u, c.S0);
                    c.RA = 2149405956u;
                    TE5_EntityExplosionVariantsSpawner(c, m);
                    c.RA = 2149405964u;
                    Random_te5(c, m);
                    c.A0 = c.S2;
                    c.A1 = 1u;
                    c.A2 = 1u;
                    c.A3 = 16u;
                }
                c.V0 = (uint)(c.V0 & 3u);
                c.V0 = c.V0 + 1u;
                a.WriteU32(c.SP + 16u, c.S1);
                a.WriteU32(c.SP + 20u, c.V0);
                a.WriteU32(c.SP + 24u, c.S0);
                c.RA = 2149406004u;
                TE5_EntityExplosionVariantsSpawner(c, m);
                // The updated speed is stored only after both spawner calls, since S3 carries it
                // through them.
                a.WriteU32(c.S2 + 8u, c.S3);
            }
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7952u);
            c.RA = 2149406024u;
            TE5_UnkCollisionFunc2(c, m);
            c.V0 = a.ReadU16(c.S2 + 48u);
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7604u);
            if (c.V0 != 0u)
            {
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 7616u);
            }
            c.A1 = c.S2;
            c.RA = 2149406060u;
            TE5_AnimateEntity(c, m);
            c.S0 = c.V0;
            c.V0 = (uint)(c.S0 & 255u);
            // V0 holds only the low byte of the animation result, and CheckAnimDone tests that
            // value for zero.
            goto CheckAnimDone;
        // When the +7628 animation returns zero, +86 becomes 14, bit 0 of +20 is toggled, and
        // func_801D4B4C runs on the record.
        L_801D5578:
            c.A0 = c.S2;
            c.RA = 2149406080u;
            func_801D4C38(c, m);
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7628u);
            c.A1 = c.S2;
            c.RA = 2149406096u;
            TE5_AnimateEntity(c, m);
            c.V1 = 14u;
            if (c.V0 != 0u) goto UpdateHitbox;
            c.A0 = c.S2;
            c.V0 = a.ReadU16(c.S2 + 20u);
            a.WriteU16(c.S2 + 86u, (ushort)c.V1);
            c.V0 = (uint)(c.V0 ^ 1u);
            a.WriteU16(c.S2 + 20u, (ushort)c.V0);
            c.RA = 2149406128u;
            func_801D4B4C(c, m);
            goto UpdateHitbox;
        // In sub-step 0, the +128 counter falls by one per frame and func_801C25A4 gets 1 when its
        // low 16 bits reach zero. Starting at 0, it wraps to 65535.
        L_801D55B8:
            c.V1 = a.ReadU16(c.S2 + 46u);
            c.V0 = 1u;
            if (c.V1 != 0u)
            {
                c.S4 = (uint)(c.S2 + 188u);
                if (c.V1 == c.V0) goto BackstepSubStep;
                goto UpdateHitbox;
            }
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7700u);
            c.A1 = c.S2;
            c.RA = 2149406184u;
            TE5_AnimateEntity(c, m);
            c.V0 = a.ReadU16(c.S2 + 128u);
            c.V0 = (uint)(c.V0 - 1u);
            a.WriteU16(c.S2 + 128u, (ushort)c.V0);
            c.V0 = (uint)(c.V0 << 16);
            if (c.V0 != 0u) goto UpdateHitbox;
            c.A0 = 1u;
            c.RA = 2149406220u;
            func_801C25A4(c, m);
            goto UpdateHitbox;
        BackstepSubStep:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7652u);
            c.A1 = c.S2;
            c.RA = 2149406244u;
            TE5_AnimateEntity(c, m);
            c.V1 = a.ReadU32(c.S2 + 8u);
            c.S0 = c.V0;
            if (c.V1 != 0u)
            {
                // Moves +8 32768 toward zero. From 524288 this takes sixteen frames.
                c.V0 = 4294934528u;
                if ((int)c.V1 < 0) c.V0 = 32768u;
                c.V0 = (uint)(c.V1 + c.V0);
                a.WriteU32(c.S2 + 8u, c.V0);
                goto CheckBackstepFrame;
            }
            // While +8 is zero, the parent's +66 and +64 are copied into +254 and +252, which are
            // the same fields of the S2+188 record.
            c.V0 = a.ReadU16(c.S2 + 66u);
            c.V1 = a.ReadU16(c.S2 + 64u);
            a.WriteU16(c.S2 + 254u, (ushort)c.V0);
            a.WriteU16(c.S2 + 252u, (ushort)c.V1);
        CheckBackstepFrame:
            c.V0 = (uint)(c.S0 & 128u);
            if (c.V0 == 0u)
            {
                c.V0 = 7u;
            }
            else
            {
                c.V0 = 7u;
                c.V1 = a.ReadU16(c.S2 + 80u);
                // Bit 128 of the animation result with +80 equal to 7 sets +8 to 524288 when +20
                // is nonzero, or to -524288 otherwise. It also loads the companion's +66 and +64
                // from offsets 5968 and 5966 of the pointed-to record.
                if (c.V1 == c.V0)
                {
                    c.V0 = a.ReadU16(c.S2 + 20u);
                    c.V0 = (c.V0 != 0u) ? 524288u : 4294443008u;
                    a.WriteU32(c.S2 + 8u, c.V0);
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14588u);
                    c.V1 = a.ReadU16(c.V0 + 5968u);
                    a.WriteU16(c.S4 + 66u, (ushort)c.V1);
                    c.V0 = a.ReadU16(c.V0 + 5966u);
                    a.WriteU16(c.S4 + 64u, (ushort)c.V0);
                }
            }
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7952u);
            c.RA = 2149406412u;
            TE5_UnkCollisionFunc2(c, m);
            c.V0 = (uint)(c.S0 & 255u);
            goto CheckAnimDone;
        // Only calls func_801D4C38 and steps the +7700 animation, with no step change.
        L_801D56D4:
            c.A0 = c.S2;
            c.RA = 2149406428u;
            func_801D4C38(c, m);
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7700u);
            c.A1 = c.S2;
            c.RA = 2149406444u;
            TE5_AnimateEntity(c, m);
            goto UpdateHitbox;
        // Shares AnimateSelf with RecoverAnim, and func_801D4B4C runs when the +7740 animation
        // returns zero.
        L_801D56F4:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7740u);
            goto AnimateSelf;
        L_801D5704:
            c.V1 = a.ReadU16(c.S2 + 46u);
            c.V0 = 1u;
            if (c.V1 != 0u)
            {
                if (c.V1 != c.V0) goto UpdateHitbox;
                goto AttackSubStep;
            }
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7780u);
            c.A1 = c.S2;
            c.RA = 2149406516u;
            TE5_AnimateEntity(c, m);
            if (c.V0 != 0u) goto UpdateHitbox;
            c.A0 = 1u;
            c.RA = 2149406532u;
            func_801C25A4(c, m);
            // Clearing +128 on entry to sub-step 1 arms the one-time spawn below.
            a.WriteU16(c.S2 + 128u, (ushort)0);
            goto UpdateHitbox;
        AttackSubStep:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7808u);
            c.A1 = c.S2;
            c.RA = 2149406556u;
            TE5_AnimateEntity(c, m);
            if (c.V0 == 0u)
            {
                c.V0 = 20u;
                goto FinishStep;
            }
            c.V0 = 20u;
            c.V1 = (uint)(short)a.ReadU16(c.S2 + 86u);
            if (c.V1 != c.V0) goto UpdateHitbox;
            c.V0 = (uint)(short)a.ReadU16(c.S2 + 128u);
            if (c.V0 == 0u)
            {
                // TE5_AllocEntity receives A0 and A0+6016. A zero result skips the create and
                // position code, but +128 is still incremented.
                c.A0 = 2148007936u;
                c.A0 = (uint)(c.A0 - 23544u);
                c.A1 = c.A0 + 6016u;
                c.RA = 2149406612u;
                TE5_AllocEntity(c, m);
                c.S4 = c.V0;
                c.A0 = 52u;
                if (c.S4 != 0u)
                {
                    c.A1 = c.S4;
                    c.RA = 2149406632u;
                    TE5_CreateEntityFromCurrentEntity(c, m);
                    // The new record gets the parent's +20. Its +6 is moved 40 units and its +2 64
                    // units: up when +20 is nonzero, down otherwise.
                    c.V1 = a.ReadU16(c.S4 + 6u);
                    c.V0 = a.ReadU16(c.S2 + 20u);
                    c.V1 = (uint)(c.V1 + 40u);
                    a.WriteU16(c.S4 + 20u, (ushort)c.V0);
                    a.WriteU16(c.S4 + 6u, (ushort)c.V1);
                    c.V0 = a.ReadU16(c.S2 + 20u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = a.ReadU16(c.S4 + 2u);
                        c.V0 = (uint)(c.V0 + 64u);
                    }
                    else
                    {
                        c.V0 = a.ReadU16(c.S4 + 2u);
                        c.V0 = (uint)(c.V0 - 64u);
                    }
                    a.WriteU16(c.S4 + 2u, (ushort)c.V0);
                }
            }
            c.V0 = a.ReadU16(c.S2 + 128u);
            c.V0 = (uint)(c.V0 + 1u);
            a.WriteU16(c.S2 + 128u, (ushort)c.V0);
            goto UpdateHitbox;
        L_801D57FC:
            c.A0 = c.S2;
            c.RA = 2149406724u;
            func_801D4C38(c, m);
            c.V1 = a.ReadU16(c.S2 + 46u);
            c.V0 = 1u;
            if (c.V1 != c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u) goto UpdateHitbox;
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 != c.V0) goto UpdateHitbox;
                    goto RecoverAnim;
                }
                // Sub-step 0 calls func_801C25A4 with 1 and sets +8 to -131072 when +20 is
                // nonzero, or to 131072 otherwise.
                c.A0 = 1u;
                c.RA = 2149406792u;
                func_801C25A4(c, m);
                c.V0 = a.ReadU16(c.S2 + 20u);
                if (c.V0 != 0u)
                {
                    c.V0 = 4294836224u;
                    a.WriteU32(c.S2 + 8u, c.V0);
                    goto UpdateHitbox;
                }
                c.V0 = 131072u;
                a.WriteU32(c.S2 + 8u, c.V0);
                goto UpdateHitbox;
            }
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7952u);
            c.RA = 2149406844u;
            TE5_UnkCollisionFunc2(c, m);
            // Sub-step 1 moves +8 8192 toward zero per frame, so ±131072 reaches 0 in sixteen
            // frames. Each of those frames makes two spawner calls.
            c.V1 = a.ReadU32(c.S2 + 8u);
            if (c.V1 != 0u)
            {
                c.V0 = a.ReadU16(c.S2 + 20u);
                if (c.V0 != 0u)
                {
                    c.V0 = (uint)(c.V1 + 8192u);
                    a.WriteU32(c.S2 + 8u, c.V0);
                    c.RA = 2149406884u;
                    Random_te5(c, m);
                    c.A0 = c.S2;
                    c.A1 = 1u;
                    c.A2 = 1u;
                    // The +20-nonzero side uses A3 -32 and then 2 with -4 at SP+24. The other side
                    // uses -2 and then 32 with 4.
                    c.A3 = 4294967264u;
                    c.S1 = 38u;
                    c.V0 = (uint)(c.V0 & 3u);
                    c.V0 = c.V0 + 1u;
                    c.S0 = 4294967292u;
                    a.WriteU32(c.SP + 16u, c.S1);
                    a.WriteU32(c.SP + 20u, c.V0);
                    a.WriteU32(c.SP + 24u, c.S0);
                    c.RA = 2149406932u;
                    TE5_EntityExplosionVariantsSpawner(c, m);
                    c.RA = 2149406940u;
                    Random_te5(c, m);
                    c.A0 = c.S2;
                    c.A1 = 1u;
                    c.A2 = 1u;
                    c.A3 = 2u;
                    goto SpawnSecondExplosion;
                }
                c.V0 = (uint)(c.V1 - 8192u);
                a.WriteU32(c.S2 + 8u, c.V0);
                c.RA = 2149406972u;
                Random_te5(c, m);
                c.A0 = c.S2;
                c.A1 = 1u;
                c.A2 = 1u;
                c.A3 = 4294967294u;
                c.S1 = 38u;
                c.V0 = (uint)(c.V0 & 3u);
                c.V0 = c.V0 + 1u;
                c.S0 = 4u;
                a.WriteU32(c.SP + 16u, c.S1);
                a.WriteU32(c.SP + 20u, c.V0);
                a.WriteU32(c.SP + 24u, c.S0);
                c.RA = 2149407020u;
                TE5_EntityExplosionVariantsSpawner(c, m);
                c.RA = 2149407028u;
                Random_te5(c, m);
                c.A0 = c.S2;
                c.A1 = 1u;
                c.A2 = 1u;
                c.A3 = 32u;
            SpawnSecondExplosion:
                c.V0 = (uint)(c.V0 & 3u);
                c.V0 = c.V0 + 1u;
                a.WriteU32(c.SP + 16u, c.S1);
                a.WriteU32(c.SP + 20u, c.V0);
                a.WriteU32(c.SP + 24u, c.S0);
                c.RA = 2149407068u;
                TE5_EntityExplosionVariantsSpawner(c, m);
            }
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7832u);
            c.A1 = c.S2;
            c.RA = 2149407084u;
            TE5_AnimateEntity(c, m);
            if (c.V0 != 0u) goto UpdateHitbox;
        SetSubStepTwo:
            c.A0 = 2u;
            c.RA = 2149407100u;
            func_801C25A4(c, m);
            goto UpdateHitbox;
        // Sub-step 2 plays the +7840 animation and then func_801D4B4C runs once it returns zero.
        RecoverAnim:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7840u);
        AnimateSelf:
            c.A1 = c.S2;
            c.RA = 2149407124u;
            TE5_AnimateEntity(c, m);
        // V0 is either the full animation result or its low byte, depending on the entry path.
        CheckAnimDone:
            if (c.V0 != 0u) goto UpdateHitbox;
        FinishStep:
            c.A0 = c.S2;
            c.RA = 2149407140u;
            func_801D4B4C(c, m);
            goto UpdateHitbox;
        // Sub-step 0 waits until bit 0 of the TE5_UnkCollisionFunc3 result is set, then writes
        // byte +25 = 8, byte +108 = 128 and +128 = 0.
        L_801D59AC:
            c.V1 = a.ReadU16(c.S2 + 46u);
            c.V0 = 1u;
            if (c.V1 != c.V0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u) goto UpdateHitbox;
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 != c.V0) goto UpdateHitbox;
                    goto FadeOut;
                }
                c.A0 = 2149056512u;
                c.A0 = (uint)(c.A0 + 7960u);
                c.RA = 2149407224u;
                TE5_UnkCollisionFunc3(c, m);
                c.V0 = (uint)(c.V0 & 1u);
                if (c.V0 == 0u)
                {
                    c.V0 = 8u;
                    goto UpdateHitbox;
                }
                c.V0 = 8u;
                c.A0 = 1u;
                a.WriteU8(c.S2 + 25u, (byte)c.V0);
                c.V0 = 128u;
                a.WriteU8(c.S2 + 108u, (byte)c.V0);
                a.WriteU16(c.S2 + 128u, (ushort)0);
                c.RA = 2149407260u;
                func_801C25A4(c, m);
                c.A0 = 2148007936u;
                c.A0 = (uint)(c.A0 - 11512u);
                c.A1 = c.A0 + 6016u;
                c.RA = 2149407276u;
                // The new record from TE5_AllocEntity (A0 and A0+6016) receives the parent's +90.
                // Its +22 comes from the parent's +106 when that is nonzero, otherwise from the
                // parent's +22.
                TE5_AllocEntity(c, m);
                c.S4 = c.V0;
                if (c.S4 == 0u) goto UpdateHitbox;
                c.A0 = 57u;
                c.A1 = c.S4;
                c.RA = 2149407300u;
                TE5_CreateEntityFromCurrentEntity(c, m);
                c.V0 = a.ReadU16(c.S2 + 90u);
                a.WriteU16(c.S4 + 90u, (ushort)c.V0);
                c.V0 = a.ReadU16(c.S2 + 106u);
                if (c.V0 != 0u)
                {
                    c.V0 = a.ReadU16(c.S2 + 106u);
                    a.WriteU16(c.S4 + 22u, (ushort)c.V0);
                    goto UpdateHitbox;
                }
                c.V0 = a.ReadU16(c.S2 + 22u);
                a.WriteU16(c.S4 + 22u, (ushort)c.V0);
                goto UpdateHitbox;
            }
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7740u);
            c.A1 = c.S2;
            c.RA = 2149407368u;
            TE5_AnimateEntity(c, m);
            // Adding 254 to byte +108 subtracts 2 modulo 256, so 128 reaches 0 after 64 frames.
            // Then +24 and +22 get new values, +108 returns to 128, and +46 advances.
            c.V0 = a.ReadU8(c.S2 + 108u);
            c.V0 = (uint)(c.V0 + 254u);
            a.WriteU8(c.S2 + 108u, (byte)c.V0);
            c.V0 = a.ReadU16(c.S2 + 128u);
            c.V1 = a.ReadU8(c.S2 + 108u);
            c.V0 = (uint)(c.V0 + 1u);
            a.WriteU16(c.S2 + 128u, (ushort)c.V0);
            if (c.V1 != 0u) goto UpdateHitbox;
            c.V0 = 80u;
            a.WriteU8(c.S2 + 24u, (byte)c.V0);
            c.V0 = 351u;
            a.WriteU16(c.S2 + 22u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 46u);
            c.V1 = 128u;
            a.WriteU8(c.S2 + 108u, (byte)c.V1);
            c.V0 = (uint)(c.V0 + 1u);
            a.WriteU16(c.S2 + 46u, (ushort)c.V0);
            goto UpdateHitbox;
        // The same 64-frame fade, after which the fixed routine at 2149324528 is called with the
        // parent and then with S2+188. Epilogue follows directly, skipping the shared tail.
        FadeOut:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7740u);
            c.A1 = c.S2;
            c.RA = 2149407460u;
            TE5_AnimateEntity(c, m);
            c.V0 = a.ReadU8(c.S2 + 108u);
            c.V0 = (uint)(c.V0 + 254u);
            a.WriteU8(c.S2 + 108u, (byte)c.V0);
            c.V0 = a.ReadU8(c.S2 + 108u);
            if (c.V0 != 0u) goto UpdateHitbox;
            c.A0 = c.S2;
            c.RA = 2149407500u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149324528u);
            c.A0 = (uint)(c.S2 + 188u);
            c.RA = 2149407508u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149324528u);
            goto Epilogue;
        // S4 is the S2+376 companion and S3 is the S2+564 companion. Sub-step 0 zeroes S4's +82
        // and +80 and sets its +124 to 1.
        L_801D5B1C:
            c.S4 = (uint)(c.S2 + 376u);
            c.V1 = a.ReadU16(c.S2 + 46u);
            c.A0 = 1u;
            c.S3 = (uint)(c.S2 + 564u);
            if (c.V1 != c.A0)
            {
                c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    if (c.V1 != 0u) goto UpdateHitbox;
                }
                else
                {
                    c.V0 = 2u;
                    if (c.V1 != c.V0) goto UpdateHitbox;
                    goto ComboSubStepTwo;
                }
                a.WriteU16(c.S2 + 458u, (ushort)0);
                a.WriteU16(c.S2 + 456u, (ushort)0);
                a.WriteU32(c.S2 + 500u, c.A0);
                c.RA = 2149407600u;
                Random_te5(c, m);
                // When the low three bits of the Random_te5 result are zero, +46 advances by 1
                // with the +7848/+7868 pair. Otherwise it advances by 2 with the +7884/+7920 pair.
                // Both set +86 to 50.
                c.V0 = (uint)(c.V0 & 7u);
                if (c.V0 == 0u)
                {
                    c.A0 = 2149056512u;
                    c.A0 = (uint)(c.A0 + 7848u);
                    c.A1 = c.S4;
                    c.RA = 2149407628u;
                    TE5_AnimateEntity(c, m);
                    c.A0 = 2149056512u;
                    c.A0 = (uint)(c.A0 + 7868u);
                    c.A1 = c.S2;
                    c.RA = 2149407644u;
                    TE5_AnimateEntity(c, m);
                    c.V0 = a.ReadU16(c.S2 + 46u);
                    c.V0 = (uint)(c.V0 + 1u);
                }
                else
                {
                    c.A0 = 2149056512u;
                    c.A0 = (uint)(c.A0 + 7884u);
                    c.A1 = c.S4;
                    c.RA = 2149407672u;
                    TE5_AnimateEntity(c, m);
                    c.A0 = 2149056512u;
                    c.A0 = (uint)(c.A0 + 7920u);
                    c.A1 = c.S2;
                    c.RA = 2149407688u;
                    TE5_AnimateEntity(c, m);
                    c.V0 = a.ReadU16(c.S2 + 46u);
                    c.V0 = (uint)(c.V0 + 2u);
                }
                a.WriteU16(c.S2 + 46u, (ushort)c.V0);
                c.V0 = 50u;
                a.WriteU16(c.S2 + 86u, (ushort)c.V0);
                goto UpdateHitbox;
            }
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7848u);
            c.A1 = c.S4;
            c.RA = 2149407732u;
            TE5_AnimateEntity(c, m);
            c.S5 = c.V0;
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7868u);
            c.A1 = c.S2;
            c.RA = 2149407752u;
            TE5_AnimateEntity(c, m);
            c.V1 = a.ReadU32(c.S2 + 8u);
            if (c.V1 != 0u)
            {
                // Moves +8 32768 toward zero with two debris spawns. The negative side uses A3 0
                // and then 26; the positive side uses -26 and then 0.
                c.V0 = 4294934528u;
                if ((int)c.V1 < 0)
                {
                    c.V0 = 32768u;
                    c.V0 = (uint)(c.V1 + c.V0);
                    a.WriteU32(c.S2 + 8u, c.V0);
                    c.RA = 2149407792u;
                    Random_te5(c, m);
                    c.A0 = c.S2;
                    c.A1 = 1u;
                    c.A2 = 1u;
                    c.A3 = 0u;
                    c.S1 = 38u;
                    c.V0 = (uint)(c.V0 & 3u);
                    c.V0 = c.V0 + 1u;
                    c.S0 = 4294967292u;
                    a.WriteU32(c.SP + 16u, c.S1);
                    a.WriteU32(c.SP + 20u, c.V0);
                    a.WriteU32(c.SP + 24u, c.S0);
                    c.RA = 2149407840u;
                    TE5_EntityExplosionVariantsSpawner(c, m);
                    c.RA = 2149407848u;
                    Random_te5(c, m);
                    c.A0 = c.S2;
                    c.A1 = 1u;
                    c.A2 = 1u;
                    c.A3 = 26u;
                    goto SpawnLastDebris;
                }
                c.V0 = (uint)(c.V1 + c.V0);
                a.WriteU32(c.S2 + 8u, c.V0);
                c.RA = 2149407880u;
                Random_te5(c, m);
                c.A0 = c.S2;
                c.A1 = 1u;
                c.A2 = 1u;
                c.A3 = 4294967270u;
                c.S1 = 38u;
                c.V0 = (uint)(c.V0 & 3u);
                c.V0 = c.V0 + 1u;
                c.S0 = 4u;
                a.WriteU32(c.SP + 16u, c.S1);
                a.WriteU32(c.SP + 20u, c.V0);
                a.WriteU32(c.SP + 24u, c.S0);
                c.RA = 2149407928u;
                TE5_EntityExplosionVariantsSpawner(c, m);
                c.RA = 2149407936u;
                Random_te5(c, m);
                c.A0 = c.S2;
                c.A1 = 1u;
                c.A2 = 1u;
                c.A3 = 0u;
            SpawnLastDebris:
                c.V0 = (uint)(c.V0 & 3u);
                c.V0 = c.V0 + 1u;
                a.WriteU32(c.SP + 16u, c.S1);
                a.WriteU32(c.SP + 20u, c.V0);
                a.WriteU32(c.SP + 24u, c.S0);
                c.RA = 2149407976u;
                TE5_EntityExplosionVariantsSpawner(c, m);
                c.V0 = (uint)(c.S5 & 128u);
            }
            else
            {
                c.V0 = a.ReadU16(c.S2 + 66u);
                c.V1 = a.ReadU16(c.S2 + 64u);
                // With +8 zero, S3's +60 is cleared and its +66 and +64 take the parent's values.
                a.WriteU16(c.S2 + 624u, (ushort)0);
                a.WriteU16(c.S2 + 630u, (ushort)c.V0);
                a.WriteU16(c.S2 + 628u, (ushort)c.V1);
                c.V0 = (uint)(c.S5 & 128u);
            }
            if (c.V0 == 0u)
            {
                c.V0 = 5u;
                goto ApplyCollision;
            }
            c.V0 = 5u;
            c.V1 = a.ReadU16(c.S4 + 80u);
            // Only frame 5 of the S4 record sets +8 to ±262144 and loads S3's +60 and +66 from
            // offsets 6092 and 6088 of the pointer record.
            if (c.V1 != c.V0) goto ApplyCollision;
            c.V0 = a.ReadU16(c.S2 + 20u);
            c.V0 = (c.V0 != 0u) ? 262144u : 4294705152u;
            a.WriteU32(c.S2 + 8u, c.V0);
            c.V1 = 2147745792u;
            c.V1 = a.ReadU32(c.V1 - 14588u);
            c.V0 = a.ReadU16(c.V1 + 6092u);
            a.WriteU16(c.S3 + 60u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.V1 + 6088u);
            a.WriteU16(c.S3 + 66u, (ushort)c.V0);
            c.V1 = (uint)(short)a.ReadU16(c.V1 + 6086u);
            // Computes 1.5 times the signed value at offset 6086, truncated toward zero by adding
            // the sign bit before the shift. For example, 10 gives 15 and -5 gives -7.
            c.V0 = (uint)(c.V1 << 1);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V1 = (uint)(c.V0 >> 31);
            c.V0 = (uint)(c.V0 + c.V1);
            c.V0 = (uint)((int)c.V0 >> 1);
            goto StoreHitboxY;
        ComboSubStepTwo:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7884u);
            c.A1 = c.S4;
            c.RA = 2149408148u;
            TE5_AnimateEntity(c, m);
            c.S5 = c.V0;
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7920u);
            c.A1 = c.S2;
            c.RA = 2149408168u;
            TE5_AnimateEntity(c, m);
            c.V1 = a.ReadU32(c.S2 + 8u);
            if (c.V1 != 0u)
            {
                c.V0 = 4294934528u;
                if ((int)c.V1 < 0)
                {
                    c.V0 = 32768u;
                    c.V0 = (uint)(c.V1 + c.V0);
                    a.WriteU32(c.S2 + 8u, c.V0);
                    c.RA = 2149408208u;
                    Random_te5(c, m);
                    c.A0 = c.S2;
                    c.A1 = 1u;
                    c.A2 = 1u;
                    c.A3 = 0u;
                    c.S1 = 38u;
                    c.V0 = (uint)(c.V0 & 3u);
                    c.V0 = c.V0 + 1u;
                    c.S0 = 4294967292u;
                    a.WriteU32(c.SP + 16u, c.S1);
                    a.WriteU32(c.SP + 20u, c.V0);
                    a.WriteU32(c.SP + 24u, c.S0);
                    c.RA = 2149408256u;
                    TE5_EntityExplosionVariantsSpawner(c, m);
                    c.RA = 2149408264u;
                    Random_te5(c, m);
                    c.A0 = c.S2;
                    c.A1 = 1u;
                    c.A2 = 1u;
                    c.A3 = 26u;
                    goto SpawnLastDebrisTwo;
                }
                c.V0 = (uint)(c.V1 + c.V0);
                a.WriteU32(c.S2 + 8u, c.V0);
                c.RA = 2149408296u;
                Random_te5(c, m);
                c.A0 = c.S2;
                c.A1 = 1u;
                c.A2 = 1u;
                c.A3 = 4294967270u;
                c.S1 = 38u;
                c.V0 = (uint)(c.V0 & 3u);
                c.V0 = c.V0 + 1u;
                c.S0 = 4u;
                a.WriteU32(c.SP + 16u, c.S1);
                a.WriteU32(c.SP + 20u, c.V0);
                a.WriteU32(c.SP + 24u, c.S0);
                c.RA = 2149408344u;
                TE5_EntityExplosionVariantsSpawner(c, m);
                c.RA = 2149408352u;
                Random_te5(c, m);
                c.A0 = c.S2;
                c.A1 = 1u;
                c.A2 = 1u;
                c.A3 = 0u;
            SpawnLastDebrisTwo:
                c.V0 = (uint)(c.V0 & 3u);
                c.V0 = c.V0 + 1u;
                a.WriteU32(c.SP + 16u, c.S1);
                a.WriteU32(c.SP + 20u, c.V0);
                a.WriteU32(c.SP + 24u, c.S0);
                c.RA = 2149408392u;
                TE5_EntityExplosionVariantsSpawner(c, m);
            }
            else
            {
                c.V0 = a.ReadU16(c.S2 + 66u);
                c.V1 = a.ReadU16(c.S2 + 64u);
                a.WriteU16(c.S2 + 624u, (ushort)0);
                a.WriteU16(c.S2 + 630u, (ushort)c.V0);
                a.WriteU16(c.S2 + 628u, (ushort)c.V1);
            }
            // In sub-step 2, S4 byte +80 values of 5, 9 or 13 trigger the same load, but +64 takes
            // offset 6086 unscaled.
            c.S0 = a.ReadU8(c.S4 + 80u);
            c.V0 = (uint)(c.S5 & 128u);
            c.V1 = (uint)(c.S0 & 255u);
            if (c.V0 == 0u) goto ApplyCollision;
            c.V0 = 5u;
            if (c.V1 != c.V0)
            {
                c.V0 = 9u;
                if (c.V1 != c.V0)
                {
                    c.V0 = 13u;
                    if (c.V1 != c.V0) goto ApplyCollision;
                }
            }
            c.V0 = a.ReadU16(c.S2 + 20u);
            c.V0 = (c.V0 != 0u) ? 262144u : 4294705152u;
            a.WriteU32(c.S2 + 8u, c.V0);
            c.V1 = 2147745792u;
            c.V1 = a.ReadU32(c.V1 - 14588u);
            c.V0 = a.ReadU16(c.V1 + 6092u);
            a.WriteU16(c.S3 + 60u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.V1 + 6088u);
            a.WriteU16(c.S3 + 66u, (ushort)c.V0);
            c.V0 = a.ReadU16(c.V1 + 6086u);
        StoreHitboxY:
            a.WriteU16(c.S3 + 64u, (ushort)c.V0);
        ApplyCollision:
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 7952u);
            c.RA = 2149408552u;
            TE5_UnkCollisionFunc2(c, m);
            c.V0 = (uint)(c.S5 & 65535u);
            if (c.V0 == 0u)
            {
                c.A0 = c.S2;
                c.RA = 2149408572u;
                func_801D4B4C(c, m);
                a.WriteU32(c.S4 + 124u, 0u);
            }
        // A zero +86 skips the row copy. Otherwise +86 is turned into a row index into a
        // 16-byte-per-row table.
        UpdateHitbox:
            c.S5 = a.ReadU16(c.S2 + 86u);
            c.V1 = (uint)(c.S5 & 65535u);
            if (c.V1 != 0u)
            {
                c.V0 = a.ReadU16(c.S2 + 48u);
                if (c.V0 == 0u)
                {
                    c.V0 = (c.V1 < 86u) ? 1u : 0u;
                }
                else
                {
                    c.V0 = (c.V1 < 86u) ? 1u : 0u;
                    // With +48 nonzero, values below 57 map to index 13 and all others to v-57.
                    // For example, 14 gives 13 and 60 gives 3.
                    c.S5 = c.S5 - 57u;
                    if (c.V0 != 0u)
                    {
                        c.V0 = (c.V1 < 57u) ? 1u : 0u;
                        if (c.V0 != 0u)
                        {
                            c.S5 = 13u;
                            goto HitboxIndexReady;
                        }
                    }
                    c.V0 = (uint)(c.S5 & 65535u);
                    goto LoadHitbox;
                }
                // With +48 zero, the index is v-1 below 96 and v-48 from 96 on. For example, 50
                // gives 49 and 100 gives 52.
                c.V0 = (c.V1 < 96u) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.S5 = c.S5 - 48u;
                }
                else
                {
                    c.S5 = c.S5 - 1u;
                }
            HitboxIndexReady:
                c.V0 = (uint)(c.S5 & 65535u);
            LoadHitbox:
                c.V0 = (uint)(c.V0 << 4);
                c.V1 = 2149056512u;
                c.V1 = (uint)(c.V1 + 8072u);
                c.V0 = (uint)(c.V0 + c.V1);
                c.V1 = a.ReadU16(c.V0);
                c.V0 = (uint)(c.V0 + 2u);
                a.WriteU16(c.S2 + 16u, (ushort)c.V1);
                c.V1 = a.ReadU16(c.V0);
                c.V0 = (uint)(c.V0 + 2u);
                a.WriteU16(c.S2 + 18u, (ushort)c.V1);
                c.V1 = a.ReadU8(c.V0);
                a.WriteU8(c.S2 + 70u, (byte)c.V1);
                c.V0 = a.ReadU8(c.V0 + 2u);
                a.WriteU8(c.S2 + 71u, (byte)c.V0);
            }
        // Reads the saved values from the slots written at entry and raises SP by the same 120.
        Epilogue:
            c.RA = a.ReadU32(c.SP + 112u);
            c.S5 = a.ReadU32(c.SP + 108u);
            c.S4 = a.ReadU32(c.SP + 104u);
            c.S3 = a.ReadU32(c.SP + 100u);
            c.S2 = a.ReadU32(c.SP + 96u);
            c.S1 = a.ReadU32(c.SP + 92u);
            c.S0 = a.ReadU32(c.SP + 88u);
            c.SP = c.SP + 120u;
        }
    }
}
