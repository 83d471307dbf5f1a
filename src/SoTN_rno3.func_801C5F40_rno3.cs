/*
 * Two per-frame update routines, each taking a record pointer in A0 and driving it by the step
 * halfword at +44, using CpuContext registers and PSMemory reads and writes. func_801C5F40 looks
 * up a 32-bit value for steps 0 to 8 in a table and runs the matching case inline. Any value it
 * does not recognise goes through the Dispatcher instead, and every inline case except the
 * spawning one finishes by refreshing the fields at +16, +18, +70 and +71 from two tables.
 * RNO3_EntityVenusWeedDart moves a record along the angle at +30 with a growing speed and tests
 * collision through a function pointer. It pins the record to a global position after a hit flag,
 * counts down timers at +140, and spawns a new record once bit 256 of +52 is set. Both routines
 * save and restore S0, S1 (and S2), RA and SP around their work, so callers see them unchanged.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rno3
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801C5F40_rno3(CpuContext c, IMemory m)
        {
            // The IMemory passed in must be a PSMemory; the cast throws otherwise.
            PSMemory psmemory = (PSMemory)m;
            // Opens a 32-byte stack frame holding S1, RA and S0, which are restored at Done before
            // returning.
            c.SP -= 32U;
            psmemory.WriteU32(c.SP + 20U, c.S1);
            // S1 keeps the record pointer for the whole routine, because A0 is reused as the
            // argument register for every call below.
            c.S1 = c.A0;
            psmemory.WriteU32(c.SP + 24U, c.RA);
            psmemory.WriteU32(c.SP + 16U, c.S0);
            // Bit 256 of the word at +52 is the same flag RNO3_EntityVenusWeedDart sets to trigger
            // its spawn. Here, while the step is below 8, it makes a Dispatcher call with A0 = 8.
            c.V0 = psmemory.ReadU32(c.S1 + 52U);
            c.V0 &= 256U;
            if (c.V0 != 0U)
            {
                c.V0 = psmemory.ReadU16(c.S1 + 44U);
                c.V0 = ((c.V0 < 8U) ? 1U : 0U);
                if (c.V0 != 0U)
                {
                    c.A0 = 8U;
                    c.RA = 2149343108U;
                    Dispatcher.Call(c, m, 2149285640U);
                }
            }
            // Steps 9 and above skip the table and only refresh the hitbox fields.
            c.V1 = psmemory.ReadU16(c.S1 + 44U);
            c.V0 = ((c.V1 < 9U) ? 1U : 0U);
            if (c.V0 == 0U)
            {
                c.V0 = c.V1 << 2;
                goto SetHitbox;
            }
            else
            {
                // Each table entry is 4 bytes, found 628 bytes past the fixed base. For example,
                // step 2 reads the word at base + 636.
                c.V0 = c.V1 << 2;
                c.At = 2149253120U;
                c.At += c.V0;
                c.V0 = psmemory.ReadU32(c.At + 628U);
                uint jumpTarget = c.V0;
                // The value read is compared against known addresses, grouped by range. Each match
                // runs an inline case, and a value matching none is passed to DefaultStep.
                if (jumpTarget <= 2149343220U)
                {
                    if (jumpTarget != 2149343152U)
                    {
                        if (jumpTarget == 2149343176U)
                            goto Step_801C5FC8;
                        if (jumpTarget != 2149343220U)
                            goto DefaultStep;
                        goto Step_801C5FF4;
                    }
                    else
                    {
                        // Initialisation case: it sets up the record from the descriptor at base +
                        // 2588, then clears the hitbox index at +86, so SetHitbox uses table slot
                        // 0.
                        c.A0 = 2149056512U;
                        c.A0 += 2588U;
                        c.RA = 2149343168U;
                        RNO3_InitializeEntity(c, m);
                        psmemory.WriteU16(c.S1 + 86U, 0);
                        goto SetHitbox;
                    }
                }
                else if (jumpTarget <= 2149343616U)
                {
                    if (jumpTarget != 2149343564U)
                    {
                        if (jumpTarget != 2149343616U)
                            goto DefaultStep;
                        goto Step_801C6180;
                    }
                    else
                    {
                        c.A0 = 2149056512U;
                        c.A0 += 10568U;
                        c.A1 = c.S1;
                        c.RA = 2149343580U;
                        // RNO3_AnimateEntity returns 0 in V0 when the sequence ends. At that point
                        // the code makes a Dispatcher call with A0 = 3, sets the sub-step at +46
                        // to 1 and writes 8 to +80.
                        RNO3_AnimateEntity(c, m);
                        if (c.V0 == 0U)
                        {
                            c.A0 = 3U;
                            c.RA = 2149343596U;
                            Dispatcher.Call(c, m, 2149285640U);
                            c.V0 = 1U;
                            psmemory.WriteU16(c.S1 + 46U, (ushort)c.V0);
                            c.V0 = 8U;
                            psmemory.WriteU16(c.S1 + 80U, (ushort)c.V0);
                            goto SetHitbox;
                        }
                        goto SetHitbox;
                    }
                }
                else
                {
                    if (jumpTarget != 2149343900U)
                    {
                        if (jumpTarget == 2149344056U)
                            goto SetHitbox;
                        goto DefaultStep;
                    }
                    else
                    {
                        // On the first pass (sub-step 0) the timer at +140 is loaded with +48 × 8
                        // + 1 and the sub-step becomes 1. For example, +48 = 2 gives 17, so the
                        // spawn happens on the 17th call.
                        c.V0 = psmemory.ReadU16(c.S1 + 46U);
                        if (c.V0 == 0U)
                        {
                            c.V1 = psmemory.ReadU16(c.S1 + 46U);
                            c.V0 = psmemory.ReadU16(c.S1 + 48U);
                            c.V1 += 1U;
                            c.V0 = c.V0 << 3;
                            c.V0 += 1U;
                            psmemory.WriteU16(c.S1 + 140U, (ushort)c.V0);
                            psmemory.WriteU16(c.S1 + 46U, (ushort)c.V1);
                        }
                        c.V0 = psmemory.ReadU16(c.S1 + 140U);
                        c.V0 -= 1U;
                        psmemory.WriteU16(c.S1 + 140U, (ushort)c.V0);
                        // Shifting left by 16 tests only the low halfword, matching the 16-bit
                        // store above, so a timer of 0 wraps to 0xFFFF instead of triggering.
                        c.V0 = c.V0 << 16;
                        if (c.V0 == 0U)
                        {
                            c.A0 = 2148007936U;
                            c.A0 -= 10152U;
                            c.A1 = c.A0 + 6016U;
                            c.RA = 2149343988U;
                            // Asks for a free record in the range given by A0 and A1. V0 is 0 when
                            // none is available, and then only the sound and final call run.
                            RNO3_AllocEntity(c, m);
                            c.S0 = c.V0;
                            if (c.S0 == 0U)
                            {
                                c.A0 = 2U;
                            }
                            else
                            {
                                c.A0 = 2U;
                                c.A1 = c.S1;
                                c.A2 = c.S0;
                                c.RA = 2149344012U;
                                // Passes the current record in A1 and the new one in A2. The new
                                // record gets 2 at +48 and is moved up by 12 at +6.
                                Dispatcher.Call(c, m, 2149279132U);
                                c.V0 = psmemory.ReadU16(c.S0 + 6U);
                                c.V1 = 2U;
                                psmemory.WriteU16(c.S0 + 48U, (ushort)c.V1);
                                c.V0 -= 12U;
                                psmemory.WriteU16(c.S0 + 6U, (ushort)c.V0);
                            }
                            c.A0 = 1621U;
                            c.RA = 2149344040U;
                            RNO3_PlaySfxPositional(c, m);
                            c.A0 = c.S1;
                            c.RA = 2149344048U;
                            // After the call with A0 set to this record, the routine jumps to Done
                            // and skips the hitbox refresh.
                            Dispatcher.Call(c, m, 2149282504U);
                            goto Done;
                        }
                        goto SetHitbox;
                    }
                }
            }
            DefaultStep:
            Dispatcher.Call(c, m, c.V0);
            return;
            Step_801C5FC8:
            c.A0 = 2149056512U;
            c.A0 += 10420U;
            c.RA = 2149343192U;
            // Only bit 0 of the returned V0 is tested; when it is set, a Dispatcher call is made
            // with A0 = 2.
            Dispatcher.Call(c, m, 2149283544U);
            c.V0 &= 1U;
            if (c.V0 == 0U)
                goto SetHitbox;
            c.A0 = 2U;
            c.RA = 2149343212U;
            Dispatcher.Call(c, m, 2149285640U);
            goto SetHitbox;
            Step_801C5FF4:
            c.V0 = psmemory.ReadU16(c.S1 + 46U);
            if (c.V0 == 0U)
            {
                c.V0 = psmemory.ReadU16(c.S1 + 48U);
                c.V0 = c.V0 << 5;
                c.S0 = c.V0 - 112U;
                if ((int)c.S0 <= 0)
                {
                    c.S0 = c.V0 - 88U;
                    c.S0 = c.V0 - 136U;
                }
                else
                    c.S0 = c.V0 - 88U;
                c.RA = 2149343272U;
                Random_rno3(c, m);
                // Random_rno3's low 6 bits (0–63) are added to base − 31, so the target lies in
                // [base − 31, base + 32]. For example, +48 = 3 gives base −40 and a range of −71
                // to −8.
                c.A0 = c.S0 - 31U;
                c.V0 &= 63U;
                c.V1 = psmemory.ReadU16(c.S1 + 46U);
                c.S0 = c.A0 + c.V0;
                psmemory.WriteU16(c.S1 + 148U, (ushort)c.S0);
                c.V1 += 1U;
                psmemory.WriteU16(c.S1 + 46U, (ushort)c.V1);
            }
            c.A0 = 2149056512U;
            c.A0 += 10696U;
            c.A1 = c.S1;
            c.RA = 2149343316U;
            RNO3_AnimateEntity(c, m);
            c.A0 = 2149056512U;
            c.A0 += 10436U;
            c.RA = 2149343332U;
            RNO3_UnkCollisionFunc2(c, m);
            c.V0 = 2147942400U;
            // S0 becomes the signed distance from this record's x at +2 to the global halfword at
            // +13274. It is used as is only when its magnitude is under 25.
            c.V0 = (uint)(short)psmemory.ReadU16(c.V0 + 13274U);
            c.A0 = (uint)(short)psmemory.ReadU16(c.S1 + 2U);
            c.S0 = c.V0 - c.A0;
            if ((int)c.S0 >= 0)
                c.V0 = c.S0;
            else
            {
                c.V0 = c.S0;
                c.V0 = 0U - c.V0;
            }
            c.V0 = (((int)c.V0 < 25) ? 1U : 0U);
            if (c.V0 == 0U)
            {
                // Otherwise the target is taken from another record. 188 × +48 is built from
                // shifts and adds (3n, 48n, 47n, 188n). The halfword at −186 from there is the +2
                // field of the record 188 × (+48 + 1) bytes before this one; the +148 offset is
                // added and x is subtracted.
                c.V1 = psmemory.ReadU16(c.S1 + 48U);
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 = c.V0 << 4;
                c.V0 -= c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S1 - c.V0;
                c.V1 = (uint)(short)psmemory.ReadU16(c.S0 - 186U);
                c.V0 = (uint)(short)psmemory.ReadU16(c.S1 + 148U);
                c.S0 = c.V1 + c.V0;
                c.S0 -= c.A0;
            }
            if ((int)c.S0 >= 0)
                c.V1 = c.S0;
            else
            {
                c.V1 = c.S0;
                c.V1 = 0U - c.V1;
            }
            // Within 1 unit of the target, a Dispatcher call is made with A0 = 5. Otherwise the
            // 32-bit value at +8 is set to the distance × 4096, keeping its sign. For example, a
            // distance of −10 stores −40960.
            c.V0 = (((int)c.V1 < 2) ? 1U : 0U);
            if (c.V0 != 0U)
            {
                c.A0 = 5U;
                c.RA = 2149343460U;
                Dispatcher.Call(c, m, 2149285640U);
            }
            else
            {
                if ((int)c.S0 <= 0)
                {
                    c.V0 = c.V1 << 12;
                    c.V0 = 0U - c.V0;
                }
                else
                    c.V0 = c.V1 << 12;
                psmemory.WriteU32(c.S1 + 8U, c.V0);
            }
            // A nonzero byte at +147 is consumed here. It is cleared, the +147 byte of the record
            // 188 × (+48 + 1) bytes earlier is incremented, and a Dispatcher call is made with A0
            // = 3.
            c.V0 = psmemory.ReadU8(c.S1 + 147U);
            if (c.V0 == 0U)
            {
                c.A0 = 3U;
            }
            else
            {
                c.A0 = 3U;
                c.V0 = psmemory.ReadU16(c.S1 + 48U);
                psmemory.WriteU8(c.S1 + 147U, 0);
                c.V1 = c.V0 << 1;
                c.V1 += c.V0;
                c.V1 = c.V1 << 4;
                c.V1 -= c.V0;
                c.V1 = c.V1 << 2;
                c.V1 += 188U;
                c.S0 = c.S1 - c.V1;
                c.V0 = psmemory.ReadU8(c.S0 + 147U);
                c.V0 += 1U;
                psmemory.WriteU8(c.S0 + 147U, (byte)c.V0);
                c.RA = 2149343556U;
                Dispatcher.Call(c, m, 2149285640U);
            }
            goto SetHitbox;
            Step_801C6180:
            c.V1 = psmemory.ReadU16(c.S1 + 46U);
            c.V0 = 1U;//0x1
            if (c.V1 == c.V0)
            {
                c.V0 = ((c.V1 < 2U) ? 1U : 0U);
            }
            else
            {
                c.V0 = ((c.V1 < 2U) ? 1U : 0U);
                if (c.V0 != 0U)
                {
                    if (c.V1 != 0U)
                        goto CheckHitFlag;
                }
                else
                {
                    c.V0 = 2U;//0x2
                    if (c.V1 != c.V0)
                        goto CheckHitFlag;
                    goto SubStepTwo;
                }
                c.A0 = 2149056512U;
                c.A0 += 10696U;
                c.A1 = c.S1;
                c.RA = 2149343692U;
                RNO3_AnimateEntity(c, m);
                c.V0 = psmemory.ReadU8(c.S1 + 144U);
                if (c.V0 == 0U)
                    goto CheckHitFlag;
                psmemory.WriteU8(c.S1 + 144U, 0);
                c.A0 = 1U;
                c.RA = 2149343720U;
                func_801B7F28(c, m);
                goto CheckHitFlag;
            }
            c.A0 = 2149056512U;
            c.A0 += 10596U;
            c.A1 = c.S1;
            c.RA = 2149343744U;
            RNO3_AnimateEntity(c, m);
            // When the animation ends, func_801B7F28 is called with 2. Separately, a 32-bit value
            // of 10 at +80 plays sound 1746.
            if (c.V0 == 0U)
            {
                c.A0 = 2U;
                c.RA = 2149343760U;
                func_801B7F28(c, m);
            }
            c.V1 = psmemory.ReadU32(c.S1 + 80U);
            c.V0 = 10U;
            if (c.V1 == c.V0)
            {
                c.A0 = 1746U;
                c.RA = 2149343784U;
                RNO3_PlaySfxPositional(c, m);
                goto CheckHitFlag;
            }
            goto CheckHitFlag;
            SubStepTwo:
            c.A0 = 2149056512U;
            c.A0 += 10664U;
            c.A1 = c.S1;
            c.RA = 2149343808U;
            RNO3_AnimateEntity(c, m);
            // When this animation ends, a Dispatcher call is made with A0 = 2. The code then falls
            // through into CheckHitFlag.
            if (c.V0 == 0U)
            {
                c.A0 = 2U;
                c.RA = 2149343824U;
                Dispatcher.Call(c, m, 2149285640U);
            }
            CheckHitFlag:
            c.V0 = psmemory.ReadU8(c.S1 + 72U);
            c.V0 &= 128U;
            if (c.V0 == 0U)
                goto SetHitbox;
            c.V0 = psmemory.ReadU16(c.S1 + 48U);
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 = c.V1 << 4;
            c.V1 -= c.V0;
            c.V1 = c.V1 << 2;
            c.V1 += 188U;
            c.S0 = c.S1 - c.V1;
            c.V0 = psmemory.ReadU8(c.S0 + 145U);
            c.V0 += 1U;
            psmemory.WriteU8(c.S0 + 145U, (byte)c.V0);
            SetHitbox:
            c.V0 = (uint)(short)psmemory.ReadU16(c.S1 + 86U);
            c.At = 2149056512U;
            c.At += c.V0;
            c.V0 = psmemory.ReadU8(c.At + 10730U);
            c.V1 = 2149056512U;
            c.V1 += 10748U;
            c.V0 = c.V0 << 2;
            c.V1 = c.V0 + c.V1;
            c.V0 = psmemory.ReadU8(c.V1);
            c.V1 += 1U;
            // The first two entry bytes are sign-extended through the shift pair, so 0xF8 is
            // stored as −8 in the halfwords at +16 and +18. The last two bytes are copied
            // unchanged to +70 and +71.
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            psmemory.WriteU16(c.S1 + 16U, (ushort)c.V0);
            c.V0 = psmemory.ReadU8(c.V1);
            c.V1 += 1U;
            c.V0 = c.V0 << 24;
            c.V0 = (uint)((int)c.V0 >> 24);
            psmemory.WriteU16(c.S1 + 18U, (ushort)c.V0);
            c.V0 = psmemory.ReadU8(c.V1);
            psmemory.WriteU8(c.S1 + 70U, (byte)c.V0);
            c.V0 = psmemory.ReadU8(c.V1 + 1U);
            psmemory.WriteU8(c.S1 + 71U, (byte)c.V0);
            Done:
            c.RA = psmemory.ReadU32(c.SP + 24U);
            c.S1 = psmemory.ReadU32(c.SP + 20U);
            c.S0 = psmemory.ReadU32(c.SP + 16U);
            c.SP += 32U;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO3_EntityVenusWeedDart(CpuContext c, IMemory m)
        {
            PSMemory psmemory = (PSMemory)m;
            // Opens a 72-byte frame. Bytes 16 and up serve as the result buffer for the collision
            // call, and the saved S0, S1, S2 and RA sit at 56–68.
            c.SP -= 72U;
            psmemory.WriteU32(c.SP + 64U, c.S2);
            c.S2 = c.A0;
            psmemory.WriteU32(c.SP + 68U, c.RA);
            psmemory.WriteU32(c.SP + 60U, c.S1);
            psmemory.WriteU32(c.SP + 56U, c.S0);
            // Step 0 initialises and then falls into the step 1 flight code, step 2 goes to
            // StepTwo, step 3 goes to StepThree, and any other value goes only to CheckDestroyed.
            c.V1 = psmemory.ReadU16(c.S2 + 44U);
            c.V0 = 1U;//0x1
            if (c.V1 == c.V0)
            {
                c.V0 = ((c.V1 < 2U) ? 1U : 0U);
            }
            else
            {
                c.V0 = ((c.V1 < 2U) ? 1U : 0U);
                if (c.V0 != 0U)
                {
                    if (c.V1 != 0U)
                        goto CheckDestroyed;
                }
                else
                {
                    c.V0 = 2U;//0x2
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3U;//0x3
                        goto StepTwo;
                    }
                    c.V0 = 3U;//0x3
                    if (c.V1 != c.V0)
                        goto CheckDestroyed;
                    goto StepThree;
                }
                c.A0 = 2149056512U;
                c.A0 += 2600U;
                c.RA = 2149344284U;
                RNO3_InitializeEntity(c, m);
                // The signed halfword at +30 is the angle for rcos and rsin, whose results use
                // 4096 as 1.0. At angle 0 this stores 6 at +16, 0 at +18, 8 at +148 and 0 at +150.
                c.S0 = (uint)(short)psmemory.ReadU16(c.S2 + 30U);
                c.V0 = 55U;
                psmemory.WriteU16(c.S2 + 86U, (ushort)c.V0);
                c.V0 = 4U;
                psmemory.WriteU8(c.S2 + 25U, (byte)c.V0);
                c.A0 = c.S0;
                c.RA = 2149344312U;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                c.V1 = c.V0 << 1;
                c.V1 += c.V0;
                // The shift works on an unsigned value, but only bits 11–26 reach the 16-bit
                // store, so negative cosines still give the correctly signed halfword.
                c.V1 = c.V1 >> 11;
                psmemory.WriteU16(c.S2 + 16U, (ushort)c.V1);
                c.RA = 2149344336U;
                SoTN_main.rsin(c, m);
                c.A0 = c.S0;
                c.V1 = c.V0 << 1;
                c.V1 += c.V0;
                c.V1 = c.V1 >> 11;
                psmemory.WriteU16(c.S2 + 18U, (ushort)c.V1);
                c.RA = 2149344360U;
                SoTN_main.rcos(c, m);
                c.A0 = c.S0;
                c.V0 = c.V0 >> 9;
                psmemory.WriteU16(c.S2 + 148U, (ushort)c.V0);
                c.RA = 2149344376U;
                SoTN_main.rsin(c, m);
                c.V0 = c.V0 >> 9;
                psmemory.WriteU16(c.S2 + 150U, (ushort)c.V0);
                c.V0 = 32768U;
                // The speed at +152 starts at 32768. Each flight call feeds it into the velocity
                // and then adds +156 to it.
                psmemory.WriteU32(c.S2 + 152U, c.V0);
            }
            c.RA = 2149344400U;
            func_801B767C(c, m);
            c.S0 = (uint)(short)psmemory.ReadU16(c.S2 + 30U);
            c.S1 = psmemory.ReadU32(c.S2 + 152U);
            c.A0 = c.S0;
            c.RA = 2149344416U;
            SoTN_main.rcos(c, m);
            // The velocities at +8 and +12 are speed × cos and speed × sin on the 64-bit product,
            // arithmetic-shifted right by 12. HI is filled as well, but only LO is used.
            long product = (long)(int)c.S1 * (long)(int)c.V0;
            c.LO = (uint)product;
            c.HI = (uint)(product >> 32);
            c.A0 = c.S0;
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            psmemory.WriteU32(c.S2 + 8U, c.V0);
            c.RA = 2149344440U;
            SoTN_main.rsin(c, m);
            long product2 = (long)(int)c.S1 * (long)(int)c.V0;
            c.LO = (uint)product2;
            c.HI = (uint)(product2 >> 32);
            c.V0 = psmemory.ReadU32(c.S2 + 152U);
            c.A0 = psmemory.ReadU32(c.S2 + 156U);
            c.V1 = psmemory.ReadU16(c.S2 + 48U);
            // The speed grows by the old value at +156, and then +156 itself grows by (+48 + 1) ×
            // 2048. For example, +48 = 1 adds 4096 per call.
            c.V0 += c.A0;
            c.V1 += 1U;
            psmemory.WriteU32(c.S2 + 152U, c.V0);
            c.V0 = psmemory.ReadU32(c.S2 + 156U);
            c.V1 = c.V1 << 11;
            c.V1 += c.V0;
            psmemory.WriteU32(c.S2 + 156U, c.V1);
            c.V0 = c.LO;
            c.V0 = (uint)((int)c.V0 >> 12);
            psmemory.WriteU32(c.S2 + 12U, c.V0);
            c.V0 = 65536U;
            // Signed clamps cap the acceleration at 65536 and the speed at 393216.
            c.V1 = (((int)c.V0 < (int)c.V1) ? 1U : 0U);
            if (c.V1 != 0U)
                psmemory.WriteU32(c.S2 + 156U, c.V0);
            c.V0 = psmemory.ReadU32(c.S2 + 152U);
            c.V1 = 393216U;
            c.V0 = (((int)c.V1 < (int)c.V0) ? 1U : 0U);
            if (c.V0 == 0U)
                c.A2 = c.SP + 16U;
            else
            {
                c.A2 = c.SP + 16U;
                psmemory.WriteU32(c.S2 + 152U, c.V1);
            }
            c.A3 = 0U;
            // The collision routine is called through a pointer read from a fixed word. It
            // receives the point (x + signed +148, y + signed +150) in A0/A1, the stack buffer in
            // A2 and 0 in A3.
            c.V1 = (uint)(short)psmemory.ReadU16(c.S2 + 2U);
            c.V0 = (uint)(short)psmemory.ReadU16(c.S2 + 6U);
            c.A1 = (uint)(short)psmemory.ReadU16(c.S2 + 150U);
            c.A0 = (uint)(short)psmemory.ReadU16(c.S2 + 148U);
            c.A1 = c.V0 + c.A1;
            c.V0 = 2147745792U;
            c.V0 = psmemory.ReadU32(c.V0 - 14404U);
            c.A0 = c.V1 + c.A0;
            c.RA = 2149344584U;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = psmemory.ReadU32(c.SP + 16U);
            c.V0 &= 1U;
            // Bit 0 of the buffer's first word marks a hit. Sound 1610 then plays, and y at +6 is
            // corrected by the buffer halfword at byte 24 when +12 is positive, or at byte 32 when
            // it is negative.
            if (c.V0 != 0U)
            {
                c.A0 = 1610U;
                c.RA = 2149344612U;
                RNO3_PlaySfxPositional(c, m);
                c.V0 = psmemory.ReadU32(c.S2 + 12U);
                if ((int)c.V0 > 0)
                {
                    c.V0 = psmemory.ReadU16(c.S2 + 6U);
                    c.V1 = psmemory.ReadU16(c.SP + 40U);
                    c.V0 += c.V1;
                    psmemory.WriteU16(c.S2 + 6U, (ushort)c.V0);
                    c.V0 = psmemory.ReadU32(c.S2 + 12U);
                }
                if ((int)c.V0 >= 0)
                {
                    c.A0 = 3U;
                }
                else
                {
                    c.A0 = 3U;
                    c.V0 = psmemory.ReadU16(c.S2 + 6U);
                    c.V1 = psmemory.ReadU16(c.SP + 48U);
                    c.V0 += c.V1;
                    psmemory.WriteU16(c.S2 + 6U, (ushort)c.V0);
                }
                c.V0 = 32U;
                // The hit path clears +60, sets the timer at +140 to 32 for step 3 and makes a
                // Dispatcher call with A0 = 3.
                psmemory.WriteU16(c.S2 + 60U, (ushort)0U);
                psmemory.WriteU16(c.S2 + 140U, (ushort)c.V0);
                c.RA = 2149344700U;
                Dispatcher.Call(c, m, 2149285640U);
            }
            // This hit flag is checked after the collision test, so one call can make both
            // Dispatcher calls, first with 3 and then with 2.
            c.V0 = psmemory.ReadU8(c.S2 + 72U);
            c.V0 &= 128U;
            if (c.V0 == 0U)
            {
                c.A0 = 2U;
            }
            else
            {
                c.A0 = 2U;
                c.V0 = 2147942400U;
                c.V0 = psmemory.ReadU16(c.V0 + 13274U);
                c.V1 = psmemory.ReadU16(c.S2 + 2U);
                c.V0 -= c.V1;
                // Records this record's offset from the global position at +13274/+13278 into
                // +148/+150. StepTwo keeps that offset fixed, and +140 is cleared so it can count
                // up.
                psmemory.WriteU16(c.S2 + 148U, (ushort)c.V0);
                c.V0 = 2147942400U;
                c.V0 = psmemory.ReadU16(c.V0 + 13278U);
                c.V1 = psmemory.ReadU16(c.S2 + 6U);
                psmemory.WriteU16(c.S2 + 140U, 0);
                psmemory.WriteU16(c.S2 + 60U, 0);
                c.V0 -= c.V1;
                psmemory.WriteU16(c.S2 + 150U, (ushort)c.V0);
                c.RA = 2149344776U;
                Dispatcher.Call(c, m, 2149285640U);
            }
            goto CheckDestroyed;
            StepTwo:
            c.V0 = psmemory.ReadU16(c.S2 + 22U);
            c.V0 &= 32768U;
            // While bit 15 of +22 is clear, +22 follows +140 + 577 and is capped at 591. For
            // example, +140 = 20 gives 597, which is stored as 591.
            if (c.V0 == 0U)
            {
                c.V0 = psmemory.ReadU16(c.S2 + 140U);
                c.V1 = c.V0 + 577U;
                psmemory.WriteU16(c.S2 + 22U, (ushort)c.V1);
                c.V1 = psmemory.ReadU16(c.S2 + 22U);
                c.V0 = c.V0 + 1U;
                c.V1 = ((c.V1 < 592U) ? 1U : 0U);
                if (c.V1 != 0U)
                    psmemory.WriteU16(c.S2 + 140U, (ushort)c.V0);
                else
                {
                    psmemory.WriteU16(c.S2 + 140U, (ushort)c.V0);
                    c.V0 = 591U;
                    psmemory.WriteU16(c.S2 + 22U, (ushort)c.V0);
                }
            }
            c.V0 = (uint)(short)psmemory.ReadU16(c.S2 + 140U);
            // Counting up from the 0 written on the hit, the 49th call in this step sets bit 256
            // of +52.
            c.V0 = (((int)c.V0 < 49) ? 1U : 0U);
            if (c.V0 == 0U)
            {
                c.V0 = psmemory.ReadU32(c.S2 + 52U);
                c.V0 |= 256U;
                psmemory.WriteU32(c.S2 + 52U, c.V0);
            }
            // Re-positions the record each call at the global position minus the stored offset, so
            // it moves with that position.
            c.V0 = 2147942400U;
            c.V0 = psmemory.ReadU16(c.V0 + 13274U);
            c.V1 = psmemory.ReadU16(c.S2 + 148U);
            c.V0 -= c.V1;
            psmemory.WriteU16(c.S2 + 2U, (ushort)c.V0);
            c.V0 = 2147942400U;
            c.V0 = psmemory.ReadU16(c.V0 + 13278U);
            c.V1 = psmemory.ReadU16(c.S2 + 150U);
            c.V0 -= c.V1;
            psmemory.WriteU16(c.S2 + 6U, (ushort)c.V0);
            goto CheckDestroyed;
            StepThree:
            c.V0 = psmemory.ReadU16(c.S2 + 140U);
            c.V0 -= 1U;
            psmemory.WriteU16(c.S2 + 140U, (ushort)c.V0);
            // From the 32 written on the collision hit, the low halfword reaches 0 on the 32nd
            // call, which sets bit 256 of +52.
            c.V0 = c.V0 << 16;
            if (c.V0 == 0U)
            {
                c.V0 = psmemory.ReadU32(c.S2 + 52U);
                c.V0 |= 256U;
                psmemory.WriteU32(c.S2 + 52U, c.V0);
            }
            CheckDestroyed:
            c.V0 = psmemory.ReadU32(c.S2 + 52U);
            c.V0 &= 256U;
            // Once bit 256 of +52 is set, a new record is requested. If one is obtained, it is
            // passed with this record to the Dispatcher target and its +48 is cleared. The final
            // call with A0 = this record is made whether or not a record was obtained.
            if (c.V0 != 0U)
            {
                c.A0 = 2148007936U;
                c.A0 -= 10152U;
                c.A1 = c.A0 + 6016U;
                c.RA = 2149345016U;
                RNO3_AllocEntity(c, m);
                c.S0 = c.V0;
                if (c.S0 == 0U)
                {
                    c.A0 = 2U;
                }
                else
                {
                    c.A0 = 2U;
                    c.A1 = c.S2;
                    c.A2 = c.S0;
                    c.RA = 2149345040U;
                    Dispatcher.Call(c, m, 2149279132U);
                    psmemory.WriteU16(c.S0 + 48U, (ushort)0U);
                }
                c.A0 = c.S2;
                c.RA = 2149345052U;
                Dispatcher.Call(c, m, 2149282504U);
            }
            // Restores the four saved registers and releases the 72-byte frame.
            c.RA = psmemory.ReadU32(c.SP + 68U);
            c.S2 = psmemory.ReadU32(c.SP + 64U);
            c.S1 = psmemory.ReadU32(c.SP + 60U);
            c.S0 = psmemory.ReadU32(c.SP + 56U);
            c.SP += 72U;
        }
    }
}
