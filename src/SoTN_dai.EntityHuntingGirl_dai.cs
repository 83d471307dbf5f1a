/*
 * Runs one frame of behaviour for the entity whose address arrives in A0, with all arguments and
 * results passed through the CpuContext registers and all entity state read and written through
 * memory. A prologue saves RA and S0–S5 on a 64-byte stack frame, then two checks may call
 * SetStep_dai before the 16-bit step at entity+44 is read. Steps 0–9 jump through a table of ten
 * handler addresses, and each handler uses the halfword at entity+46 as a sub-step that advances
 * across frames. Every handler that finishes normally reaches L_Done, which animates the entity,
 * places three child entities along an angle and fades the records in a linked list. The epilogue
 * then restores the saved registers.
 */
using System.Runtime.CompilerServices;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_dai {
        /// <summary>
        /// The entity pointer comes in A0. The helpers called below also take their arguments in
        /// A0–A3 and return in V0, so these registers are reloaded just before each call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityHuntingGirl_dai(CpuContext c, IMemory m) {
            // The cast throws InvalidCastException if the IMemory passed in is not a PSMemory.
            PSMemory memory = (PSMemory)m;
            // Reserves 64 bytes of stack. The slots at SP+32 through SP+56 hold the saved
            // registers, and the epilogue at L_Epilogue reads them back before releasing the same
            // 64 bytes.
            c.SP = c.SP - 64u;
            memory.WriteU32(c.SP + 36u, c.S1);
            // S1 keeps the entity base for the rest of the method. Every "+n" field named in these
            // comments is an offset from it.
            c.S1 = c.A0;
            // RA is saved because each call below overwrites c.RA with its own return address.
            memory.WriteU32(c.SP + 56u, c.RA);
            memory.WriteU32(c.SP + 52u, c.S5);
            memory.WriteU32(c.SP + 48u, c.S4);
            memory.WriteU32(c.SP + 44u, c.S3);
            memory.WriteU32(c.SP + 40u, c.S2);
            memory.WriteU32(c.SP + 32u, c.S0);
            // Only the low two bits of the byte at +72 matter. For example, 0x05 gives 1 and takes
            // the else branch, while 0x04 gives 0 and skips it.
            c.V0 = memory.ReadU8(c.S1 + 72u);
            c.V0 = c.V0 & 3u;
            if (c.V0 == 0u) {
                c.V0 = 8u;
            }
            else {
                // V0 = 8 is set in both branches, but only this branch uses it, as the step value
                // to compare against.
                c.V0 = 8u;
                c.V1 = memory.ReadU16(c.S1 + 44u);
                // When those bits are nonzero and the step is not already 8, this clears the byte
                // at +134 and passes 8 to SetStep_dai.
                if (c.V1 != c.V0) {
                    memory.WriteU8(c.S1 + 134u, 0);
                    c.A0 = 8u;
                    c.RA = 2149406536u;
                    SetStep_dai(c, m);
                }
            }
            // Tests bit 8 (0x100) of the flag word at +52. The same bit later decides whether the
            // tail repositions the three children.
            c.V0 = memory.ReadU32(c.S1 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u) {
                // The step is read again from memory instead of reusing the earlier value, so
                // whatever the SetStep_dai call above wrote is seen here. Steps 0–8 pass 9 to
                // SetStep_dai, and steps of 9 or more are left as they are.
                c.V0 = memory.ReadU16(c.S1 + 44u);
                c.V0 = c.V0 < 9u ? 1u : 0u;
                if (c.V0 != 0u) {
                    c.A0 = 9u;
                    c.RA = 2149406584u;
                    SetStep_dai(c, m);
                }
            }
            // This read is made after both possible SetStep_dai calls. Steps 10 and above skip the
            // whole jump table and go straight to L_Done.
            c.V1 = memory.ReadU16(c.S1 + 44u);
            c.V0 = c.V1 < 10u ? 1u : 0u;
            if (c.V0 == 0u) {
                c.V0 = c.V1 << 2;
            }
            else {
                c.V0 = c.V1 << 2;
                // The handler address is read from a table of 4-byte entries starting 572 bytes
                // past the fixed base. Step 3, for example, reads the entry 12 bytes into the
                // table.
                c.At = 2149318656u;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU32(c.At + 572u);
                // The loaded address is matched against the ten handler addresses in this method,
                // and a match jumps to the label of the same name.
                switch (c.V0) {
                    case 2149406628u:
                        goto L_801D57A4;
                    case 2149406964u:
                        goto L_801D58F4;
                    case 2149407048u:
                        goto L_801D5948;
                    case 2149407216u:
                        goto L_801D59F0;
                    case 2149407392u:
                        goto L_801D5AA0;
                    case 2149407596u:
                        goto L_801D5B6C;
                    case 2149407836u:
                        goto L_801D5C5C;
                    case 2149408124u:
                        goto L_801D5D7C;
                    case 2149408340u:
                        goto L_801D5E54;
                    case 2149408660u:
                        goto L_801D5F94;
                    default:
                        break;
                }
                // An address that is not one of the ten is run through Dispatcher.Call, and the
                // method returns right away without running the shared tail at L_Done.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                return;

                // Step 0. InitializeEntity_dai receives a fixed address in A0, and then the +70,
                // +71, +60, +36, +25 and +30 fields get their starting values. The halfword at +36
                // (176) is later copied into each linked record.
                L_801D57A4:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 2708u;
                c.RA = 2149406644u;
                InitializeEntity_dai(c, m);
                c.A0 = 4u;
                c.V0 = 10u;
                memory.WriteU8(c.S1 + 71u, (byte)c.V0);
                memory.WriteU8(c.S1 + 70u, (byte)c.V0);
                c.V0 = 2u;
                memory.WriteU16(c.S1 + 60u, (ushort)c.V0);
                c.V0 = 176u;
                memory.WriteU16(c.S1 + 36u, (ushort)c.V0);
                c.V0 = 4u;
                memory.WriteU8(c.S1 + 25u, (byte)c.V0);
                memory.WriteU16(c.S1 + 30u, (ushort)0u);
                // Calls a routine whose address is stored in a fixed global word, passing A0 = 4
                // and A1 = 32. Its 16-bit result is sign-extended, so 0xFFFF compares equal to
                // uint.MaxValue.
                c.V0 = 2147745792u;
                c.V0 = memory.ReadU32(c.V0 - 14408u);
                c.A1 = 32u;
                c.RA = 2149406708u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                // A result of -1 calls the fixed routine at 2149356448 with the entity in A0, then
                // jumps straight to the epilogue. That path skips AnimateEntity_dai and both tail
                // loops.
                if (c.A0 != c.V0) {
                    c.V0 = c.A0 << 1;
                }
                else {
                    c.V0 = c.A0 << 1;
                    c.A0 = c.S1;
                    c.RA = 2149406736u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149356448u);
                    goto L_Epilogue;
                }
                // Scales the index by 52 through shifts and adds: 2n, then 3n, then 12n, then 13n,
                // then 52n. Index 2 therefore selects the record 104 bytes past the fixed base.
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 = c.V1 + 28652u;
                c.A1 = c.V0 + c.V1;
                c.V0 = memory.ReadU32(c.S1 + 52u);
                c.V1 = 8388608u;
                // Stores the index at +100 and the record address at +124, and sets bit 23
                // (0x800000) of the flag word at +52.
                memory.WriteU32(c.S1 + 100u, c.A0);
                memory.WriteU32(c.S1 + 124u, c.A1);
                c.V0 = c.V0 | c.V1;
                memory.WriteU32(c.S1 + 52u, c.V0);
                c.V0 = 21u;
                memory.WriteU16(c.A1 + 26u, (ushort)c.V0);
                c.V0 = 561u;
                memory.WriteU16(c.A1 + 14u, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S1 + 36u);
                memory.WriteU16(c.A1 + 38u, (ushort)c.V0);
                c.V1 = memory.ReadU16(c.S1 + 36u);
                c.V0 = 8u;
                memory.WriteU16(c.A1 + 50u, (ushort)c.V0);
                memory.WriteU16(c.A1 + 38u, (ushort)c.V1);
                // The word at offset 0 of the record is the head of a singly linked list. The head
                // is stored at +148 and +152, and +148 is the list head that later steps and the
                // tail walk.
                c.A1 = memory.ReadU32(c.A1 + 0u);
                memory.WriteU32(c.S1 + 148u, c.A1);
                if (c.A1 == 0u) {
                    memory.WriteU32(c.S1 + 152u, c.A1);
                }
                else {
                    memory.WriteU32(c.S1 + 152u, c.A1);
                    c.A0 = 2u;
                    c.V1 = 8u;
                    // For every node: byte +7 becomes 2, byte +43 becomes 0, +50 becomes 8, and
                    // +38 becomes the entity's +36 plus one (177 after the 176 written above). The
                    // walk stops at a null link.
                    do {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        memory.WriteU8(c.A1 + 7u, (byte)c.A0);
                        memory.WriteU8(c.A1 + 43u, (byte)0u);
                        c.V0 = memory.ReadU16(c.S1 + 36u);
                        memory.WriteU16(c.A1 + 50u, (ushort)c.V1);
                        c.V0 = c.V0 + 1u;
                        memory.WriteU16(c.A1 + 38u, (ushort)c.V0);
                        c.A1 = memory.ReadU32(c.A1 + 0u);
                    } while (c.A1 != 0u);
                }
                // Creates three children at S1+188, S1+376 and S1+564, each made through
                // CreateEntityFromCurrentEntity_dai with A0 = 62. It writes 1, 2 and 3 into each
                // child's +48. The counter is incremented before the `< 3` test, so the loop runs
                // exactly three times.
                c.S2 = c.S1 + 188u;
                c.S0 = 0u;
                while (true) {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.A0 = 62u;
                    c.A1 = c.S2;
                    c.RA = 2149406928u;
                    CreateEntityFromCurrentEntity_dai(c, m);
                    c.V0 = c.S0 + 1u;
                    memory.WriteU16(c.S2 + 48u, (ushort)c.V0);
                    c.S0 = c.V0;
                    c.V0 = (int)c.S0 < 3 ? 1u : 0u;
                    if (c.V0 == 0u) break;
                    c.S2 = c.S2 + 188u;
                }
                c.S2 = c.S2 + 188u;
                c.V0 = 512u;
                // +142 starts at 512. Steps 4 and 5 count it down and reload it.
                memory.WriteU16(c.S1 + 142u, (ushort)c.V0);
                goto L_Done;

                // Step 1. Nothing happens until bit 0 of UnkCollisionFunc3_dai's result is set.
                L_801D58F4:
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8492u;
                c.RA = 2149406980u;
                UnkCollisionFunc3_dai(c, m);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) goto L_Done;
                c.RA = 2149407000u;
                GetSideToPlayer_dai(c, m);
                // The low bit from GetSideToPlayer_dai is inverted and stored as the facing at
                // +20. Steps 4, 5 and 7 compare against the value this expression produces.
                c.V0 = c.V0 & 1u;
                c.V0 = c.V0 ^ 1u;
                memory.WriteU16(c.S1 + 20u, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S1 + 6u);
                c.V1 = 2147942400u;
                c.V1 = memory.ReadU16(c.V1 + 12434u);
                c.A0 = 2u;
                // +144 stores the current +6 plus a global halfword offset. Step 7 later moves +6
                // back toward this value.
                c.V0 = c.V0 + c.V1;
                memory.WriteU16(c.S1 + 144u, (ushort)c.V0);
                c.RA = 2149407040u;
                // Passes A0 = 2 to the fixed routine at 2149406400. Other steps pass 3, 4, 5 and 7
                // to the same routine.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149406400u);
                goto L_Done;

                // Step 2, driven by sub-step +46. Sub-step 0 draws spirit 0 with phase 0, bumps
                // +46 to 1 and falls through to run sub-step 1 in the same frame. Sub-step 2 goes
                // to L_SpiritFinish. Any other value does nothing.
                L_801D5948:
                c.V1 = memory.ReadU16(c.S1 + 46u);
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                }
                else {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                    if (c.V0 != 0u) {
                        if (c.V1 == 0u) {
                            c.A0 = 0u;
                            goto L_801D5948_Start;
                        }
                        c.A0 = 0u;
                        goto L_Done;
                    }
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.A0 = 0u;
                        goto L_SpiritFinish;
                    }
                    c.A0 = 0u;
                    goto L_Done;
                    L_801D5948_Start:
                    c.A1 = 0u;
                    c.RA = 2149407116u;
                    HuntingGirlDrawSpirit_dai(c, m);
                    c.V0 = memory.ReadU16(c.S1 + 46u);
                    c.V0 = c.V0 + 1u;
                    memory.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
                c.A0 = 0u;
                c.A1 = 1u;
                c.RA = 2149407144u;
                HuntingGirlDrawSpirit_dai(c, m);
                c.RA = 2149407152u;
                // The result of the routine at 2149357216 is compared as a signed value. Sub-step
                // 2 is reached only when that result is below 80 and GetDistanceToPlayerY_dai is
                // below 48 in the same frame.
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149357216u);
                c.V0 = (int)c.V0 < 80 ? 1u : 0u;
                if (c.V0 == 0u) goto L_Done;
                c.RA = 2149407172u;
                GetDistanceToPlayerY_dai(c, m);
                c.V0 = (int)c.V0 < 48 ? 1u : 0u;
                if (c.V0 != 0u) goto L_NextSubStep;
                goto L_Done;

                // Shared by steps 2 and 3. It relies on A0 still holding the spirit index (0 or 1)
                // set before the jump, and draws that spirit with phase 2. A nonzero result goes
                // to L_Reset3.
                L_SpiritFinish:
                ZalriVel.Runtime.Interrupts.Poll(c, m);
                c.A1 = 2u;
                c.RA = 2149407200u;
                HuntingGirlDrawSpirit_dai(c, m);
                if (c.V0 != 0u) goto L_Reset3;
                goto L_Done;

                // Step 3 has the same sub-step layout as step 2, using spirit index 1. Sub-step 0
                // also loads +128 with 48.
                L_801D59F0:
                c.V1 = memory.ReadU16(c.S1 + 46u);
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                }
                else {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                    if (c.V0 != 0u) {
                        if (c.V1 == 0u) {
                            c.A0 = 1u;
                            goto L_801D59F0_Start;
                        }
                        c.A0 = 1u;
                        goto L_Done;
                    }
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.A0 = 1u;
                        goto L_SpiritFinish;
                    }
                    c.A0 = 1u;
                    goto L_Done;
                    L_801D59F0_Start:
                    c.A1 = 0u;
                    c.RA = 2149407284u;
                    HuntingGirlDrawSpirit_dai(c, m);
                    c.V0 = memory.ReadU16(c.S1 + 46u);
                    c.V1 = 48u;
                    memory.WriteU16(c.S1 + 128u, (ushort)c.V1);
                    c.V0 = c.V0 + 1u;
                    memory.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8648u;
                c.RA = 2149407320u;
                HuntingGirlDrawAttack_dai(c, m);
                c.A0 = 1u;
                c.A1 = 1u;
                c.RA = 2149407332u;
                HuntingGirlDrawSpirit_dai(c, m);
                c.V0 = memory.ReadU16(c.S1 + 128u);
                c.V0 = c.V0 - 1u;
                memory.WriteU16(c.S1 + 128u, (ushort)c.V0);
                // The shift keeps only the low 16 bits, matching the halfword store. Starting from
                // 48, +128 reaches zero on the 48th frame of sub-step 1, and +46 then advances so
                // L_SpiritFinish runs on the next frame.
                c.V0 = c.V0 << 16;
                if (c.V0 == 0u) {
                    c.V0 = memory.ReadU16(c.S1 + 46u);
                    c.V0 = c.V0 + 1u;
                    memory.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
                c.RA = 2149407384u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149357216u);
                // Sub-step 1 runs this check every frame, whatever the timer says. A result below
                // 64 passes 5 through L_SetStep5IfClose.
                c.V0 = (int)c.V0 < 64 ? 1u : 0u;
                goto L_SetStep5IfClose;

                // Step 4. The first frame loads +128 with 64 and sets sub-step 1. After that every
                // frame draws the attack and runs the checks below.
                L_801D5AA0:
                c.V0 = memory.ReadU16(c.S1 + 46u);
                if (c.V0 != 0u) {
                    c.V1 = 64u;
                }
                else {
                    c.V1 = 64u;
                    c.V0 = memory.ReadU16(c.S1 + 46u);
                    memory.WriteU16(c.S1 + 128u, (ushort)c.V1);
                    c.V0 = c.V0 + 1u;
                    memory.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8576u;
                c.RA = 2149407440u;
                HuntingGirlDrawAttack_dai(c, m);
                c.RA = 2149407448u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149357216u);
                // +142 counts only frames where the result is 81 or more. Starting from 512, the
                // 512th such frame finds zero, reloads 512 and passes 4 to the fixed routine.
                c.V0 = (int)c.V0 < 81 ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.V0 = memory.ReadU16(c.S1 + 142u);
                    c.V0 = c.V0 - 1u;
                    memory.WriteU16(c.S1 + 142u, (ushort)c.V0);
                }
                c.V0 = (uint)(short)memory.ReadU16(c.S1 + 142u);
                if (c.V0 != 0u) {
                    c.V0 = 512u;
                }
                else {
                    c.V0 = 512u;
                    memory.WriteU16(c.S1 + 142u, (ushort)c.V0);
                    c.A0 = 4u;
                    c.RA = 2149407504u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149406400u);
                }
                c.RA = 2149407512u;
                GetSideToPlayer_dai(c, m);
                c.V0 = c.V0 & 1u;
                // When the facing stored at +20 no longer matches the inverted side from
                // GetSideToPlayer_dai, the fixed routine gets 5.
                c.V1 = memory.ReadU16(c.S1 + 20u);
                c.V0 = c.V0 ^ 1u;
                if (c.V0 != c.V1) {
                    c.A0 = 5u;
                    c.RA = 2149407540u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149406400u);
                }
                // While +128 is nonzero it is decremented, and a result below 56 passes 7. Once
                // +128 is zero, the check at L_CheckRange80 runs instead and uses the threshold
                // 80.
                c.V0 = (uint)(short)memory.ReadU16(c.S1 + 128u);
                if (c.V0 == 0u) {
                    c.V1 = c.V0;
                    goto L_CheckRange80;
                }
                c.V1 = c.V0;
                c.V0 = c.V1 - 1u;
                memory.WriteU16(c.S1 + 128u, (ushort)c.V0);
                c.RA = 2149407568u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149357216u);
                c.V0 = (int)c.V0 < 56 ? 1u : 0u;
                if (c.V0 == 0u) goto L_Done;
                c.A0 = 7u;
                c.RA = 2149407588u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149406400u);
                goto L_Done;

                // Step 5 works like step 4, with a timer of 16, the same +142 countdown and side
                // check, and an extra rule: a result of 97 or more passes 3.
                L_801D5B6C:
                c.V0 = memory.ReadU16(c.S1 + 46u);
                if (c.V0 != 0u) {
                    c.V1 = 16u;
                }
                else {
                    c.V1 = 16u;
                    c.V0 = memory.ReadU16(c.S1 + 46u);
                    memory.WriteU16(c.S1 + 128u, (ushort)c.V1);
                    c.V0 = c.V0 + 1u;
                    memory.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8600u;
                c.RA = 2149407644u;
                HuntingGirlDrawAttack_dai(c, m);
                c.RA = 2149407652u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149357216u);
                c.V0 = (int)c.V0 < 81 ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.V0 = memory.ReadU16(c.S1 + 142u);
                    c.V0 = c.V0 - 1u;
                    memory.WriteU16(c.S1 + 142u, (ushort)c.V0);
                }
                c.V0 = (uint)(short)memory.ReadU16(c.S1 + 142u);
                if (c.V0 != 0u) {
                    c.V0 = 512u;
                }
                else {
                    c.V0 = 512u;
                    memory.WriteU16(c.S1 + 142u, (ushort)c.V0);
                    c.A0 = 4u;
                    c.RA = 2149407708u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149406400u);
                }
                c.RA = 2149407716u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149357216u);
                c.V0 = (int)c.V0 < 97 ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.A0 = 3u;
                    c.RA = 2149407736u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149406400u);
                }
                c.RA = 2149407744u;
                GetSideToPlayer_dai(c, m);
                c.V0 = c.V0 & 1u;
                c.V1 = memory.ReadU16(c.S1 + 20u);
                c.V0 = c.V0 ^ 1u;
                if (c.V0 != c.V1) {
                    c.A0 = 5u;
                    c.RA = 2149407772u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149406400u);
                }
                // A nonzero timer only counts down at L_CountDown. A zero timer runs the 80 check
                // shared with step 4.
                c.V0 = (uint)(short)memory.ReadU16(c.S1 + 128u);
                if (c.V0 != 0u) {
                    c.V1 = c.V0;
                    goto L_CountDown;
                }
                c.V1 = c.V0;
                // Reached from steps 4 and 5 when +128 is zero.
                L_CheckRange80:
                c.RA = 2149407796u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149357216u);
                c.V0 = (int)c.V0 < 80 ? 1u : 0u;
                // Step 3 also enters here, carrying its own `< 64` result in V0. A nonzero V0
                // passes 5 to the fixed routine.
                L_SetStep5IfClose:
                if (c.V0 == 0u) goto L_Done;
                c.A0 = 5u;
                c.RA = 2149407816u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149406400u);
                goto L_Done;
                L_CountDown:
                c.V0 = c.V1 - 1u;
                memory.WriteU16(c.S1 + 128u, (ushort)c.V0);
                goto L_Done;

                // Step 6 has four sub-steps. Sub-step 0 draws spirit 2 with phase 0 and falls into
                // sub-step 1, which draws phase 1 and the attack and advances once
                // HuntingGirlDrawAttack_dai returns nonzero. Sub-step 2 is L_801D5C5C_Spirit2 and
                // sub-step 3 is L_801D5C5C_Attack.
                L_801D5C5C:
                c.V1 = memory.ReadU16(c.S1 + 46u);
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                }
                else {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                    if (c.V0 != 0u) {
                        if (c.V1 == 0u) {
                            c.A0 = 2u;
                            goto L_801D5C5C_Start;
                        }
                        c.A0 = 2u;
                        goto L_Done;
                    }
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V0 = 3u;
                        goto L_801D5C5C_Spirit2;
                    }
                    c.V0 = 3u;
                    if (c.V1 != c.V0) goto L_Done;
                    goto L_801D5C5C_Attack;
                    L_801D5C5C_Start:
                    c.A1 = 0u;
                    c.RA = 2149407912u;
                    HuntingGirlDrawSpirit_dai(c, m);
                    c.V0 = memory.ReadU16(c.S1 + 46u);
                    c.V0 = c.V0 + 1u;
                    memory.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
                c.A0 = 2u;
                c.A1 = 1u;
                c.RA = 2149407940u;
                HuntingGirlDrawSpirit_dai(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 8624u;
                c.RA = 2149407956u;
                HuntingGirlDrawAttack_dai(c, m);
                if (c.V0 != 0u) goto L_NextSubStep;
                goto L_Done;

                L_801D5C5C_Spirit2:
                c.A0 = 2u;
                c.A1 = 2u;
                c.RA = 2149407984u;
                HuntingGirlDrawSpirit_dai(c, m);
                if (c.V0 == 0u) {
                    // A0 = 1834 is loaded on both paths, but only the path below uses it, as the
                    // PlaySfxPositional_dai argument.
                    c.A0 = 1834u;
                    goto L_Done;
                }
                c.A0 = 1834u;
                // Once phase 2 finishes, this sets +134 to 1, clears +156 and +158, copies the
                // list head at +148 into +152, plays the sound and moves to sub-step 3.
                c.V1 = memory.ReadU32(c.S1 + 148u);
                c.V0 = 1u;
                memory.WriteU8(c.S1 + 134u, (byte)c.V0);
                memory.WriteU16(c.S1 + 156u, (ushort)0u);
                memory.WriteU16(c.S1 + 158u, (ushort)0u);
                memory.WriteU32(c.S1 + 152u, c.V1);
                c.RA = 2149408020u;
                PlaySfxPositional_dai(c, m);
                goto L_NextSubStep;

                // The attack address comes from a 4-byte table indexed by the byte at +133. On
                // each finished attack, +133 goes up by one and wraps from 3 back to 0, so the
                // index cycles 0, 1, 2, 0, …
                L_801D5C5C_Attack:
                c.V0 = memory.ReadU8(c.S1 + 133u);
                c.V0 = c.V0 << 2;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.A0 = memory.ReadU32(c.At + 8840u);
                c.RA = 2149408060u;
                HuntingGirlDrawAttack_dai(c, m);
                if (c.V0 == 0u) goto L_Done;
                c.V0 = memory.ReadU8(c.S1 + 133u);
                c.V0 = c.V0 + 1u;
                memory.WriteU8(c.S1 + 133u, (byte)c.V0);
                c.V0 = memory.ReadU8(c.S1 + 133u);
                c.V0 = c.V0 < 3u ? 1u : 0u;
                if (c.V0 != 0u) {
                    memory.WriteU8(c.S1 + 134u, (byte)0);
                }
                else {
                    memory.WriteU8(c.S1 + 134u, (byte)0);
                    memory.WriteU8(c.S1 + 133u, (byte)0);
                }
                // Reached from step 6 and, through L_SpiritFinish, from steps 2 and 3. It passes 3
                // to the fixed routine.
                L_Reset3:
                c.A0 = 3u;
                c.RA = 2149408116u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149406400u);
                goto L_Done;

                // Step 7. Sub-step 0 moves +6 one unit per frame toward a target. Sub-step 1 is
                // L_801D5D7C_Turn. Any other sub-step does nothing.
                L_801D5D7C:
                c.V1 = memory.ReadU16(c.S1 + 46u);
                if (c.V1 == 0u) {
                    c.V0 = 1u;
                }
                else {
                    c.V0 = 1u;
                    if (c.V1 != c.V0) goto L_Done;
                    goto L_801D5D7C_Turn;
                }
                // S3 is the signed +6 plus the global offset. When bit 0 of a global flag word is
                // set, the target is another global halfword plus the same offset; otherwise the
                // target is +144.
                c.V1 = (uint)(short)memory.ReadU16(c.S1 + 6u);
                c.A0 = 2147942400u;
                c.A0 = (uint)(short)memory.ReadU16(c.A0 + 12434u);
                c.V0 = 2147942400u;
                c.V0 = memory.ReadU32(c.V0 + 12076u);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u) {
                    c.S3 = c.V1 + c.A0;
                }
                else {
                    c.S3 = c.V1 + c.A0;
                    c.V0 = 2147942400u;
                    c.V0 = (uint)(short)memory.ReadU16(c.V0 + 13278u);
                    c.V0 = c.V0 + c.A0;
                    goto L_Track;
                }
                c.V0 = (uint)(short)memory.ReadU16(c.S1 + 144u);
                L_Track:
                c.S3 = c.S3 - c.V0;
                if (c.S3 == 0u) goto L_NextSubStep;
                if ((int)c.S3 > 0) {
                    c.V0 = memory.ReadU16(c.S1 + 6u);
                    c.V0 = c.V0 - 1u;
                    memory.WriteU16(c.S1 + 6u, (ushort)c.V0);
                    goto L_Done;
                }
                c.V0 = memory.ReadU16(c.S1 + 6u);
                c.V0 = c.V0 + 1u;
                memory.WriteU16(c.S1 + 6u, (ushort)c.V0);
                goto L_Done;

                // When the facing changes, the angle at +30 is negated, and the new facing is
                // stored. SetStep_dai then receives the sign-extended +140.
                L_801D5D7C_Turn:
                c.RA = 2149408284u;
                GetSideToPlayer_dai(c, m);
                c.V0 = c.V0 & 1u;
                c.V1 = memory.ReadU16(c.S1 + 20u);
                c.A3 = c.V0 ^ 1u;
                if (c.A3 != c.V1) {
                    c.V0 = memory.ReadU16(c.S1 + 30u);
                    c.V0 = 0u - c.V0;
                    memory.WriteU16(c.S1 + 30u, (ushort)c.V0);
                }
                c.A0 = (uint)(short)memory.ReadU16(c.S1 + 140u);
                memory.WriteU16(c.S1 + 20u, (ushort)c.A3);
                c.RA = 2149408332u;
                SetStep_dai(c, m);
                goto L_Done;

                // Step 8. Sub-step 0 picks spirit 3 or 4 from the random bit stored at +135, and
                // sets +8 to +98304 or −98304 (0xFFFE8000) depending on the side. It sets +12 to
                // −196608, clears +134, writes 8 into every list node's +50, plays sound 1835 and
                // goes to sub-step 1.
                L_801D5E54:
                c.V1 = memory.ReadU16(c.S1 + 46u);
                c.V0 = 1u;
                if (c.V1 != c.V0) {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                    if (c.V0 != 0u) {
                        if (c.V1 != 0u) goto L_Done;
                    }
                    else {
                        c.V0 = 2u;
                        if (c.V1 == c.V0) {
                            c.A1 = 2u;
                            goto L_801D5E54_Spirit2;
                        }
                        c.A1 = 2u;
                        goto L_Done;
                    }
                    c.RA = 2149408412u;
                    Random_dai(c, m);
                    c.A3 = c.V0 & 1u;
                    memory.WriteU8(c.S1 + 135u, (byte)c.A3);
                    c.A0 = memory.ReadU8(c.S1 + 135u);
                    c.A1 = 0u;
                    c.A0 = c.A0 + 3u;
                    c.RA = 2149408436u;
                    HuntingGirlDrawSpirit_dai(c, m);
                    c.RA = 2149408444u;
                    GetSideToPlayer_dai(c, m);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 != 0u) {
                        c.V0 = 65536u;
                    }
                    else {
                        c.V0 = 65536u;
                        c.V0 = 4294836224u;
                    }
                    c.V0 = c.V0 | 32768u;
                    memory.WriteU32(c.S1 + 8u, c.V0);
                    c.A1 = memory.ReadU32(c.S1 + 148u);
                    c.V0 = 4294770688u;
                    memory.WriteU32(c.S1 + 12u, c.V0);
                    if (c.A1 == 0u) {
                        memory.WriteU8(c.S1 + 134u, (byte)0);
                    }
                    else {
                        memory.WriteU8(c.S1 + 134u, (byte)0);
                        c.V0 = 8u;
                        do {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            memory.WriteU16(c.A1 + 50u, (ushort)c.V0);
                            c.A1 = memory.ReadU32(c.A1 + 0u);
                        } while (c.A1 != 0u);
                    }
                    c.A0 = 1835u;
                    c.RA = 2149408520u;
                    PlaySfxPositional_dai(c, m);
                    c.V0 = memory.ReadU16(c.S1 + 46u);
                    c.V0 = c.V0 + 1u;
                    memory.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
                c.A0 = memory.ReadU8(c.S1 + 135u);
                c.A1 = 1u;
                c.A0 = c.A0 + 3u;
                c.RA = 2149408552u;
                HuntingGirlDrawSpirit_dai(c, m);
                c.RA = 2149408560u;
                MoveEntity_dai(c, m);
                // +8 shrinks by a thirty-second each frame. Adding 31 to a negative value makes
                // the arithmetic shift round toward zero, so 98304 becomes 95232 and −98304
                // becomes −95232.
                c.A0 = memory.ReadU32(c.S1 + 8u);
                if ((int)c.A0 >= 0) {
                    c.V0 = c.A0;
                }
                else {
                    c.V0 = c.A0;
                    c.V0 = c.A0 + 31u;
                }
                c.V0 = (uint)((int)c.V0 >> 5);
                c.V1 = memory.ReadU32(c.S1 + 12u);
                c.V0 = c.A0 - c.V0;
                memory.WriteU32(c.S1 + 8u, c.V0);
                c.V0 = 131072u;
                // +12 gains 8192 per frame, and the sub-step advances once it is above 131072.
                // From −196608 that happens on the 41st frame, because after 40 frames it equals
                // 131072 exactly.
                c.V1 = c.V1 + 8192u;
                c.V0 = (int)c.V0 < (int)c.V1 ? 1u : 0u;
                if (c.V0 == 0u) {
                    memory.WriteU32(c.S1 + 12u, c.V1);
                    goto L_Done;
                }
                memory.WriteU32(c.S1 + 12u, c.V1);
                goto L_NextSubStep;

                // A1 = 2 was set before the jump, and spirit +135+3 is drawn with phase 2. A
                // nonzero result passes 4 to the fixed routine.
                L_801D5E54_Spirit2:
                c.A0 = memory.ReadU8(c.S1 + 135u);
                c.A0 = c.A0 + 3u;
                c.RA = 2149408636u;
                HuntingGirlDrawSpirit_dai(c, m);
                if (c.V0 == 0u) goto L_Done;
                c.A0 = 4u;
                c.RA = 2149408652u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149406400u);
                goto L_Done;

                // Step 9. Sub-step 0 runs the routine at 2149356448 on each of the three children,
                // using the same stride-188 layout as step 0. It then clears +60 and +134, writes
                // 8 into every node's +50, picks a spirit, sets +8 to 0 and +12 to −196608, and
                // plays sound 1836.
                L_801D5F94:
                c.V1 = memory.ReadU16(c.S1 + 46u);
                c.V0 = 1u;
                if (c.V1 == c.V0) {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                }
                else {
                    c.V0 = (int)c.V1 < 2 ? 1u : 0u;
                    if (c.V0 != 0u) {
                        if (c.V1 == 0u) {
                            c.S2 = c.S1 + 188u;
                            goto L_801D5F94_Start;
                        }
                        c.S2 = c.S1 + 188u;
                        goto L_Done;
                    }
                    c.V0 = 2u;
                    if (c.V1 == c.V0) {
                        c.V0 = 3u;
                        goto L_801D5F94_Spirit2;
                    }
                    c.V0 = 3u;
                    if (c.V1 != c.V0) goto L_Done;
                    goto L_801D5F94_Fall;
                    L_801D5F94_Start:
                    c.S0 = 0u;
                    while (true) {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.A0 = c.S2;
                        c.RA = 2149408740u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149356448u);
                        c.S0 = c.S0 + 1u;
                        c.V0 = (int)c.S0 < 3 ? 1u : 0u;
                        if (c.V0 == 0u) break;
                        c.S2 = c.S2 + 188u;
                    }
                    c.S2 = c.S2 + 188u;
                    c.A1 = memory.ReadU32(c.S1 + 148u);
                    memory.WriteU16(c.S1 + 60u, (ushort)0u);
                    if (c.A1 == 0u) {
                        memory.WriteU8(c.S1 + 134u, (byte)0);
                    }
                    else {
                        memory.WriteU8(c.S1 + 134u, (byte)0);
                        c.V0 = 8u;
                        do {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            memory.WriteU16(c.A1 + 50u, (ushort)c.V0);
                            c.A1 = memory.ReadU32(c.A1 + 0u);
                        } while (c.A1 != 0u);
                    }
                    c.RA = 2149408804u;
                    Random_dai(c, m);
                    c.A3 = c.V0 & 1u;
                    memory.WriteU8(c.S1 + 135u, (byte)c.A3);
                    c.A0 = memory.ReadU8(c.S1 + 135u);
                    c.A1 = 0u;
                    c.A0 = c.A0 + 3u;
                    c.RA = 2149408828u;
                    HuntingGirlDrawSpirit_dai(c, m);
                    c.A0 = 1836u;
                    c.V0 = 4294770688u;
                    memory.WriteU32(c.S1 + 8u, 0u);
                    memory.WriteU32(c.S1 + 12u, c.V0);
                    c.RA = 2149408848u;
                    PlaySfxPositional_dai(c, m);
                    c.V0 = memory.ReadU16(c.S1 + 46u);
                    c.V0 = c.V0 + 1u;
                    memory.WriteU16(c.S1 + 46u, (ushort)c.V0);
                }
                c.A0 = memory.ReadU8(c.S1 + 135u);
                c.A1 = 1u;
                c.A0 = c.A0 + 3u;
                c.RA = 2149408880u;
                HuntingGirlDrawSpirit_dai(c, m);
                c.RA = 2149408888u;
                MoveEntity_dai(c, m);
                // +12 gains 8192 per frame, and the sub-step advances once it is positive. From
                // −196608 it is exactly 0 after 24 frames, so the advance happens on the 25th
                // frame.
                c.V0 = memory.ReadU32(c.S1 + 12u);
                c.V0 = c.V0 + 8192u;
                if ((int)c.V0 <= 0) {
                    memory.WriteU32(c.S1 + 12u, c.V0);
                    goto L_Done;
                }
                memory.WriteU32(c.S1 + 12u, c.V0);
                // A shared sub-step increment used by steps 2, 6, 7, 8 and 9.
                L_NextSubStep:
                c.V0 = memory.ReadU16(c.S1 + 46u);
                c.V0 = c.V0 + 1u;
                memory.WriteU16(c.S1 + 46u, (ushort)c.V0);
                goto L_Done;

                // When phase 2 of the spirit finishes, bit 31 of +52 is set and the sub-step moves
                // to 3. A0 holds 0x80000000 on both paths, but only this path uses it.
                L_801D5F94_Spirit2:
                c.A0 = memory.ReadU8(c.S1 + 135u);
                c.A1 = 2u;
                c.A0 = c.A0 + 3u;
                c.RA = 2149408944u;
                HuntingGirlDrawSpirit_dai(c, m);
                if (c.V0 == 0u) {
                    c.A0 = 2147483648u;
                    goto L_Done;
                }
                c.A0 = 2147483648u;
                c.V0 = memory.ReadU16(c.S1 + 46u);
                c.V1 = memory.ReadU32(c.S1 + 52u);
                c.V0 = c.V0 + 1u;
                c.V1 = c.V1 | c.A0;
                memory.WriteU32(c.S1 + 52u, c.V1);
                memory.WriteU16(c.S1 + 46u, (ushort)c.V0);
                goto L_Done;

                // Sub-step 3 moves the entity and adds 4096 to +12 every frame. Only when the low
                // three bits of a global counter word are zero, one frame in eight while that word
                // steps by one, does it play sound 1681 and try to allocate a new entity from a
                // fixed range.
                L_801D5F94_Fall:
                c.RA = 2149408988u;
                MoveEntity_dai(c, m);
                c.V0 = memory.ReadU32(c.S1 + 12u);
                c.V1 = 2147745792u;
                c.V1 = memory.ReadU32(c.V1 - 13928u);
                c.V0 = c.V0 + 4096u;
                c.V1 = c.V1 & 7u;
                if (c.V1 != 0u) {
                    memory.WriteU32(c.S1 + 12u, c.V0);
                }
                else {
                    memory.WriteU32(c.S1 + 12u, c.V0);
                    c.A0 = 1681u;
                    c.RA = 2149409024u;
                    PlaySfxPositional_dai(c, m);
                    c.A0 = 2148007936u;
                    c.A0 = c.A0 - 10152u;
                    c.A1 = c.A0 + 6016u;
                    c.RA = 2149409040u;
                    AllocEntity_dai(c, m);
                    c.S2 = c.V0;
                    // When AllocEntity_dai returns 0 nothing is spawned. Otherwise
                    // CreateEntityFromEntity_dai fills the new entity from this one with A0 = 6.
                    if (c.S2 == 0u) {
                        c.A0 = 6u;
                    }
                    else {
                        c.A0 = 6u;
                        c.A1 = c.S1;
                        c.A2 = c.S2;
                        c.RA = 2149409064u;
                        CreateEntityFromEntity_dai(c, m);
                        c.V0 = memory.ReadU16(c.S1 + 20u);
                        c.S0 = memory.ReadU16(c.S1 + 30u);
                        if (c.V0 != 0u) {
                            c.S0 = 0u - c.S0;
                        }
                        // The angle is +30, negated when +20 is nonzero, then sign-extended from
                        // 16 bits. Multiplying by 3 and shifting left by 4 scales the rsin and
                        // rcos results by 48, and the arithmetic shift right by 12 divides by
                        // 4096. S4 takes the negated sine.
                        c.S0 = c.S0 << 16;
                        c.S0 = (uint)((int)c.S0 >> 16);
                        c.A0 = c.S0;
                        c.RA = 2149409100u;
                        SoTN_main.rsin(c, m);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 4;
                        c.V1 = 0u - c.V1;
                        c.S4 = (uint)((int)c.V1 >> 12);
                        c.A0 = c.S0;
                        c.RA = 2149409128u;
                        SoTN_main.rcos(c, m);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 4;
                        c.S3 = (uint)((int)c.V1 >> 12);
                        c.RA = 2149409148u;
                        Random_dai(c, m);
                        c.A0 = c.V0 & 3u;
                        // r = Random & 3. S4·r is taken from LO before the S3·r product overwrites
                        // it, so the order of these steps matters.
                        long product = (long)(int)c.S4 * (long)(int)c.A0;
                        c.LO = (uint)product;
                        c.HI = (uint)(product >> 32);
                        c.V1 = c.LO;
                        if ((int)c.V1 >= 0) {
                            product = (long)(int)c.S3 * (long)(int)c.A0;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                        }
                        else {
                            product = (long)(int)c.S3 * (long)(int)c.A0;
                            c.LO = (uint)product;
                            c.HI = (uint)(product >> 32);
                            c.V1 = c.V1 + 3u;
                        }
                        // Each product is divided by 4 with the +3 bias for negatives and added to
                        // the new entity's +2 and +6. For example, r = 2 and S4 = −48 give −96,
                        // which becomes −93 >> 2 = −24.
                        c.V0 = memory.ReadU16(c.S2 + 2u);
                        c.V1 = (uint)((int)c.V1 >> 2);
                        c.V0 = c.V0 + c.V1;
                        c.V1 = c.LO;
                        if ((int)c.V1 >= 0) {
                            memory.WriteU16(c.S2 + 2u, (ushort)c.V0);
                        }
                        else {
                            memory.WriteU16(c.S2 + 2u, (ushort)c.V0);
                            c.V1 = c.V1 + 3u;
                        }
                        c.V0 = memory.ReadU16(c.S2 + 6u);
                        c.V1 = (uint)((int)c.V1 >> 2);
                        c.V0 = c.V0 + c.V1;
                        memory.WriteU16(c.S2 + 6u, (ushort)c.V0);
                    }
                }
            }

            // All handlers that finish normally meet here. AnimateEntity_dai gets a fixed address
            // in A0 and the entity in A1.
            L_Done:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 8476u;
            c.A1 = c.S1;
            c.RA = 2149409236u;
            AnimateEntity_dai(c, m);
            c.V0 = memory.ReadU32(c.S1 + 52u);
            c.V0 = c.V0 & 256u;
            // This runs only while bit 8 of +52 is clear. It uses the same angle and scale-by-48
            // computation as step 9.
            if (c.V0 == 0u) {
                c.S0 = memory.ReadU16(c.S1 + 30u);
                c.S5 = (uint)(short)memory.ReadU16(c.S1 + 2u);
                c.V0 = memory.ReadU16(c.S1 + 20u);
                c.S2 = (uint)(short)memory.ReadU16(c.S1 + 6u);
                if (c.V0 != 0u) {
                    c.S0 = 0u - c.S0;
                }
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 2149409300u;
                SoTN_main.rsin(c, m);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 4;
                c.V1 = (uint)(-c.V1);
                c.S4 = (uint)((int)c.V1 >> 12);
                c.A0 = c.S0;
                c.RA = 2149409328u;
                SoTN_main.rcos(c, m);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 4;
                c.S3 = (uint)((int)c.V1 >> 12);
                c.S0 = 1u;
                // A1 starts 6 bytes into the first child, so A1−4 is a child's +2 and A1 is its
                // +6. The counter runs 1, 2, 3, and child k gets X + k·S4/4 and Y + k·S3/4,
                // rounded toward zero. If rcos returns 4096 and rsin returns 0, the children sit
                // 12, 24 and 36 along Y.
                c.A1 = c.S1 + 194u;
                c.A0 = c.S3;
                c.V1 = c.S4;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    if ((int)c.V1 >= 0) {
                        c.V0 = c.V1;
                    }
                    else {
                        c.V0 = c.V1;
                        c.V0 = c.V1 + 3u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 2);
                    c.V0 = c.S5 + c.V0;
                    memory.WriteU16(c.A1 - 4u, (ushort)c.V0);
                    if ((int)c.A0 >= 0) {
                        c.V0 = c.A0;
                    }
                    else {
                        c.V0 = c.A0;
                        c.V0 = c.A0 + 3u;
                    }
                    c.V0 = (uint)((int)c.V0 >> 2);
                    c.V0 = c.S2 + c.V0;
                    memory.WriteU16(c.A1 + 0u, (ushort)c.V0);
                    c.A0 = c.A0 + c.S3;
                    c.V1 = c.V1 + c.S4;
                    c.S0 = c.S0 + 1u;
                    c.V0 = (int)c.S0 < 4 ? 1u : 0u;
                    if(c.V0 == 0u) break;
                    c.A1 = c.A1 + 188u;
                } while (true);
                c.A1 = c.A1 + 188u;
            }
            // Walks the list starting at +148. Only nodes whose byte +43 equals 2 are changed.
            c.A1 = memory.ReadU32(c.S1 + 148u);
            if (c.A1 == 0u) {
                c.T0 = 2u;
            }
            else {
                c.T0 = 2u;
                c.T1 = 8u;
                do {
                    ZalriVel.Runtime.Interrupts.Poll(c, m);
                    c.V0 = memory.ReadU8(c.A1 + 43u);
                    if (c.V0 != c.T0) {
                        c.A3 = 0u;
                    }
                    else {
                        c.A3 = 0u;
                        c.A2 = 0u;
                        // The word at +16 is copied to +4 and byte +7 is cleared before any
                        // fading, so the zero test below sees this frame's starting values.
                        c.V0 = memory.ReadU32(c.A1 + 16u);
                        c.V1 = c.A1 + 16u;
                        memory.WriteU32(c.A1 + 4u, c.V0);
                        memory.WriteU8(c.A1 + 7u, (byte)0);
                        // Each of the bytes +16..+18 drops by its entry in a 3-byte table and is
                        // clamped at 0. A3 becomes 1 if any channel ends up at 0 or above, so a
                        // channel whose table entry is zero keeps A3 set.
                        do {
                            ZalriVel.Runtime.Interrupts.Poll(c, m);
                            c.A0 = memory.ReadU8(c.V1 + 0u);
                            c.At = 2149056512u;
                            c.At = c.At + c.A2;
                            c.V0 = memory.ReadU8(c.At + 8508u);
                            c.A0 = c.A0 - c.V0;
                            if ((int)c.A0 < 0) {
                                c.A0 = 0u;
                            }
                            else {
                                c.A3 = 1u;
                            }
                            memory.WriteU8(c.V1 + 0u, (byte)c.A0);
                            c.A2 = c.A2 + 1u;
                            c.V0 = (int)c.A2 < 3 ? 1u : 0u;
                            if (c.V0 == 0u) break;
                            c.V1 = c.V1 + 1u;
                        } while (true);
                        c.V1 = c.V1 + 1u;
                        // A node is retired only when every channel went negative and the copied
                        // word is zero. In that case +50 becomes 8 and +43 becomes 0. With nonzero
                        // decrements, this happens on the frame after all channels have reached 0.
                        if (c.A3 == 0u) {
                            c.V0 = memory.ReadU32(c.A1 + 4u);
                            if (c.V0 == 0u) {
                                memory.WriteU16(c.A1 + 50u, (ushort)c.T1);
                                memory.WriteU8(c.A1 + 43u, (byte)0u);
                            }
                        }
                        // Byte +7 is set back to 2 after the zero test, so the test itself saw the
                        // cleared byte.
                        memory.WriteU8(c.A1 + 7u, (byte)c.T0);
                    }
                    c.A1 = memory.ReadU32(c.A1 + 0u);
                } while (c.A1 != 0u);
            }
            // Also reached directly from step 0 when its index call returns -1. The saved
            // registers are reloaded and the 64 bytes are released.
            L_Epilogue:
            c.RA = memory.ReadU32(c.SP + 56u);
            c.S5 = memory.ReadU32(c.SP + 52u);
            c.S4 = memory.ReadU32(c.SP + 48u);
            c.S3 = memory.ReadU32(c.SP + 44u);
            c.S2 = memory.ReadU32(c.SP + 40u);
            c.S1 = memory.ReadU32(c.SP + 36u);
            c.S0 = memory.ReadU32(c.SP + 32u);
            c.SP = c.SP + 64u;
        }
    }
}
