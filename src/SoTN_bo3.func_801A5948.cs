/*
 * Runs one update of a state-driven object whose base address arrives in A0. RA and S0–S2 are
 * saved in a 32-byte stack frame, S1 holds the object, and the 16-bit step at offset 44 chooses
 * what happens. Steps below 7 fetch a word from a table and branch on it in the switch, and the
 * steps reached that way move, animate, spawn or destroy objects. Several steps hand the next step
 * to func_801AA75C. The main steps end in a shared tail that stores an angle at offset 30, while
 * the blocks after the first return restore their own frames.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo3 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A5948(CpuContext c, IMemory m) {
        // The helpers receive the original m; this cast is used only for the reads and writes in
        // this body.
        var memory = (PSMemory)m;
        // Slots 16, 20, 24 and 28 of the new frame hold S0, S1, S2 and RA, and L_801A6398 reloads
        // them from there.
        c.SP -= 32;
        memory.WriteU32(c.SP + 20, c.S1);
        // S1 keeps the object's base address for the whole routine, since A0 is reused as an
        // argument for each helper call.
        c.S1 = c.A0;
        memory.WriteU32(c.SP + 28, c.RA);
        memory.WriteU32(c.SP + 24, c.S2);
        memory.WriteU32(c.SP + 16, c.S0);
        // With a nonzero parameter at offset 48, bit 2 of a global word latches flag 256 into the
        // flags at offset 52. It is OR-ed in and nothing in this routine clears it, so it persists
        // across calls.
        c.V0 = memory.ReadU16((uint)(c.S1 + 48));
        if (c.V0 != 0) {
            c.V0 = 2149056512;
            c.V0 = memory.ReadU32((uint)(c.V0 + 3400));
            c.V0 = c.V0 & 2;
            if (c.V0 != 0) {
                c.V0 = memory.ReadU32((uint)(c.S1 + 52));
                c.V0 = c.V0 | 256;
                memory.WriteU32((uint)(c.S1 + 52), c.V0);
            }
        }
        // When flag 256 is set and the step is below 6, func_801AA75C is called with A0 = 6.
        // Offset 44 is read again afterward, so any change that call makes to the step takes
        // effect on this same pass.
        c.V0 = memory.ReadU32((uint)(c.S1 + 52));
        c.V0 = c.V0 & 256;
        if (c.V0 != 0) {
            c.V0 = memory.ReadU16((uint)(c.S1 + 44));
            c.V0 = (uint)(c.V0 < 6 ? 1 : 0);
            if (c.V0 != 0) {
                c.A0 = 6;
                c.RA = 2149210568;
                func_801AA75C(c, m);
            }
        }
        // The step is read as an unsigned 16-bit value, so values 7 and up fail the bound check
        // and go straight to the tail at L_801A6398.
        c.V1 = memory.ReadU16((uint)(c.S1 + 44));
        c.V0 = (uint)(c.V1 < 7 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            // Table entries are 4 bytes wide, so the step is shifted left by 2 to form a byte
            // offset; step 3 reads the word 12 bytes in.
            c.V0 = c.V1 << 2;
            c.At = 2149187584;
            c.At += c.V0;
            c.V0 = memory.ReadU32((uint)(c.At - 13624));
            // A fetched word that matches none of these values is passed to Dispatcher.Call as a
            // call target, and the routine returns right after.
            switch (c.V0) {
                case 2149210612: goto L_801A59F4;
                case 2149210660: goto L_801A5A44;
                case 2149210680: goto L_801A5A78;
                case 2149210812: goto L_801A5ADC;
                case 2149211128: goto L_801A5B88;
                case 2149211168: goto L_801A5BA0;
                case 2149211380: goto L_801A5BE4;
                case 2149211980: goto L_801A5C9C;
                case 2149212160: goto L_801A5D34;
                case 2149212268: goto L_801A5D9C;
                case 2149212364: goto L_801A5DFC;
                case 2149212460: goto L_801A5E5C;
                case 2149213100: goto L_801A5F94;
                case 2149213184: goto L_801A6000;
                case 2149213236: goto L_801A6148;
                case 2149213312: goto L_801A61B0;
                case 2149213392: goto L_801A623C;
                case 2149213448: goto L_801A62DC;
                case 2149213604: goto L_801A65A4;
                case 2149213656: goto L_801A65D8;
                case 2149213712: goto L_801A635C;
                case 2149213788: goto L_801A665C;
                case 2149213860: goto L_801A66A4;
                default: Dispatcher.Call(c, m, c.V0);
return;
            }
            // BO3_InitializeEntity runs with a fixed table address, then offset 86 becomes 73 and
            // byte 25 becomes 4. Offset 20 is set to 1 only when the parameter at 48 is zero, and
            // execution falls through into the next block.
            L_801A59F4:
            c.A0 = 2149056512;
            c.A0 += 1536;
            c.RA = 2149210628;
            BO3_InitializeEntity(c, m);
            c.V1 = memory.ReadU16((uint)(c.S1 + 48));
            c.V0 = 73;
            memory.WriteU16((uint)(c.S1 + 86), (ushort)c.V0);
            c.V0 = 4;
            if (c.V1 != 0) {
                memory.WriteU8((uint)(c.S1 + 25), (byte)c.V0);
            } else {
                memory.WriteU8((uint)(c.S1 + 25), (byte)c.V0);
                c.V0 = 1;
                memory.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
            }
            L_801A5A44:
            c.V0 = memory.ReadU8((uint)(c.S1 - 2122));
            if (c.V0 != 0) {
                c.V0 = 2;
                goto L_801A6398;
            }
            c.V0 = 2;
            memory.WriteU16((uint)(c.S1 + 44), (ushort)c.V0);
            // While BO3_AnimateEntity returns nonzero the object stays here; a zero result makes
            // it aim at a point held in two fixed global words.
            L_801A5A78:
            c.A0 = 2149056512;
            c.A0 += 4044;
            c.A1 = c.S1;
            c.RA = 2149210696;
            BO3_AnimateEntity(c, m);
            if (c.V0 != 0) {
                goto L_801A6398;
            }
            c.V1 = 2147942400;
            c.V1 = memory.ReadU32((uint)(c.V1 + 13272));
            c.V0 = 2147942400;
            c.V0 = memory.ReadU32((uint)(c.V0 + 13276));
            // A1 receives the difference on the offset-0 word and A0 the difference on the
            // offset-4 word, each taken as that global point minus the object.
            c.A0 = memory.ReadU32((uint)(c.S1 + 4));
            c.A1 = memory.ReadU32((uint)(c.S1 + 0));
            c.A0 = c.V0 - c.A0;
            c.A1 = c.V1 - c.A1;
            c.RA = 2149210740;
            SoTN_main.ratan2(c, m);
            // Shifting left and then arithmetically right by 16 sign-extends the low half of the
            // angle, so 65535 in the low half becomes -1.
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149210756;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // The velocity at offset 8 is the cosine times 32, so a cosine of 4096 gives 131072;
            // offset 12 gets the sine scaled the same way.
            c.V0 = c.V0 << 5;
            memory.WriteU32((uint)(c.S1 + 8), c.V0);
            c.RA = 2149210772;
            SoTN_main.rsin(c, m);
            // A0 = 3 is set after rsin has consumed A0, and it survives the stores below to reach
            // func_801AA75C.
            c.A0 = 3;
            c.V0 = c.V0 << 5;
            memory.WriteU32((uint)(c.S1 + 12), c.V0);
            c.V0 = 64;
            // Offset 128 is loaded with 64 as the countdown that the L_801A5ADC block decrements.
            memory.WriteU16((uint)(c.S1 + 128), (ushort)c.V0);
            c.V0 = 73;
            memory.WriteU16((uint)(c.S1 + 86), (ushort)c.V0);
            c.RA = 2149210804;
            func_801AA75C(c, m);
            goto L_801A6398;
            L_801A5ADC:
            c.V0 = memory.ReadU16((uint)(c.S1 + 46));
            if (c.V0 == 0) {
                c.V0 = memory.ReadU16((uint)(c.S1 + 48));
                if (c.V0 == 0) {
                    c.V0 = 2147745792;
                    c.V0 = memory.ReadU32((uint)(c.V0 - 14372));
                    c.A0 = 2058;
                    c.RA = 2149210864;
                    Dispatcher.Call(c, m, c.V0);
                }
                c.V0 = memory.ReadU16((uint)(c.S1 + 46));
                c.V0 += 1;
                memory.WriteU16((uint)(c.S1 + 46), (ushort)c.V0);
            }
            c.RA = 2149210888;
            func_801A9ED0(c, m);
            c.RA = 2149210896;
            // The signed result from BO3_GetDistanceToPlayerX is tested against 56. Within that
            // range the object animates, and when the word at offset 80 equals 2,
            // BO3_PlaySfxPositional gets 2057.
            BO3_GetDistanceToPlayerX(c, m);
            c.V0 = (uint)((int)c.V0 < 56 ? 1 : 0);
            if (c.V0 != 0) {
                c.A0 = 2149056512;
                c.A0 += 4056;
                c.A1 = c.S1;
                c.RA = 2149210924;
                BO3_AnimateEntity(c, m);
                c.V1 = memory.ReadU32((uint)(c.S1 + 80));
                c.V0 = 2;
                if (c.V1 == c.V0) {
                    c.A0 = 2057;
                    c.RA = 2149210948;
                    BO3_PlaySfxPositional(c, m);
                }
            }
            // The countdown at 128 is decremented and the shift tests only its low 16 bits.
            // Starting from 64 it reaches zero on the 64th pass, and func_801AA75C then gets 4; a
            // zero countdown wraps to 65535 instead.
            c.V0 = memory.ReadU16((uint)(c.S1 + 128));
            c.V0 -= 1;
            memory.WriteU16((uint)(c.S1 + 128), (ushort)c.V0);
            c.V0 = (uint)c.V0 << 16;
            if (c.V0 == 0) {
                c.A0 = 4;
                c.RA = 2149210984;
                func_801AA75C(c, m);
            }
            // A child is spawned only when the parameter is zero and the low 3 bits of a global
            // word are zero, which is one value in eight of those bits.
            c.V0 = memory.ReadU16((uint)(c.S1 + 48));
            if (c.V0 != 0) {
                goto L_801A6398;
            }
            c.V0 = 2147745792;
            c.V0 = memory.ReadU32((uint)(c.V0 - 13928));
            c.V0 &= 7;
            if (c.V0 != 0) {
                goto L_801A6398;
            }
            // BO3_AllocEntity gets a start address and an end 6016 bytes further. A zero result
            // skips the spawn and goes to the tail.
            c.A0 = 2148007936;
            c.A0 -= 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 2149211040;
            BO3_AllocEntity(c, m);
            c.S2 = c.V0;
            if (c.S2 == 0) {
                c.A0 = 63;
                goto L_801A6398;
            }
            c.A0 = 63;
            c.A1 = c.S2;
            c.RA = 2149211060;
            // A fixed target is called with 63 and the new object. The new object then gets 224 at
            // offset 2 and 36 at offset 6.
            Dispatcher.Call(c, m, 2149223804);
            c.V0 = 224;
            memory.WriteU16((uint)(c.S2 + 2), (ushort)c.V0);
            c.V0 = 36;
            memory.WriteU16((uint)(c.S2 + 6), (ushort)c.V0);
            c.RA = 2149211080;
            Random_bo3(c, m);
            // The random angle is (r & 63) * 16 OR 1024, which ranges from 1024 to 2032 because
            // the masked part never reaches bit 10. For r = 5 it is 1104.
            c.S0 = c.V0 & 63;
            c.S0 = c.S0 << 4;
            c.S0 = c.S0 | 1024;
            c.A0 = c.S0;
            c.RA = 2149211100;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // The child's velocities at its offsets 8 and 12 are the cosine and sine times 16.
            c.V0 = c.V0 << 4;
            memory.WriteU32((uint)(c.S2 + 8), c.V0);
            c.RA = 2149211116;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 4;
            memory.WriteU32((uint)(c.S2 + 12), c.V0);
            goto L_801A6398;
            L_801A5B88:
            c.A0 = 2149056512;
            c.A0 += 4064;
            c.A1 = c.S1;
            c.RA = 2149211144;
            BO3_AnimateEntity(c, m);
            if (c.V0 != 0) {
                goto L_801A6398;
            }
            c.A0 = 5;
            c.RA = 2149211160;
            func_801AA75C(c, m);
            goto L_801A6398;
            L_801A5BA0:
            c.A1 = memory.ReadU32((uint)(c.S1 - 2256));
            c.V0 = memory.ReadU32((uint)(c.S1 + 0));
            c.V1 = memory.ReadU32((uint)(c.S1 - 2252));
            c.A0 = memory.ReadU32((uint)(c.S1 + 4));
            c.S2 = c.A1 - c.V0;
            c.A0 = c.V1 - c.A0;
            c.A1 = c.S2;
            c.RA = 2149211200;
            SoTN_main.ratan2(c, m);
            // The heading wobbles by the sine of the phase at offset 130, scaled by 512/4096. A
            // sine of 4096 adds 512 to the angle and a sine of -4096 subtracts 512.
            c.A0 = (uint)(short)memory.ReadU16((uint)(c.S1 + 130));
            c.S0 = c.V0;
            c.RA = 2149211212;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 9;
            c.V0 = (uint)((int)c.V0 >> 12);
            c.S0 = c.S0 + c.V0;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149211240;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0 << 5;
            memory.WriteU32((uint)(c.S1 + 8), c.V0);
            c.RA = 2149211256;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 5;
            memory.WriteU32((uint)(c.S1 + 12), c.V0);
            c.RA = 2149211268;
            func_801A9ED0(c, m);
            c.V0 = memory.ReadU16((uint)(c.S1 + 130));
            c.V1 = 73;
            memory.WriteU16((uint)(c.S1 + 86), (ushort)c.V1);
            c.V1 = memory.ReadU32((uint)(c.S1 + 12));
            // The phase at 130 advances by 128 on each pass of this block.
            c.V0 += 128;
            memory.WriteU16((uint)(c.S1 + 130), (ushort)c.V0);
            // Both comparisons are signed. Offset 86 ends at 74 when the velocity at 12 exceeds
            // 32768, at 75 when it is 32767 or less, and stays 73 only when it equals 32768
            // exactly.
            c.V0 = 32768;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0) {
                c.V0 = 74;
            } else {
                c.V0 = 74;
                memory.WriteU16((uint)(c.S1 + 86), (ushort)c.V0);
            }
            c.V1 = memory.ReadU32((uint)(c.S1 + 12));
            c.V0 = 32767;
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 != 0) {
                // S2 is shifted arithmetically right by 16 on both paths, so only its upper half
                // is compared below.
                c.S2 = (uint)((int)c.S2 >> 16);
            } else {
                c.S2 = (uint)((int)c.S2 >> 16);
                c.V0 = 75;
                memory.WriteU16((uint)(c.S1 + 86), (ushort)c.V0);
            }
            // When the absolute value of that upper half is below 64, func_801AA75C gets 2. For
            // example, -40 ends the steering, while 70 keeps it going.
            if ((int)c.S2 >= 0) {
                c.V0 = c.S2;
            } else {
                c.V0 = c.S2;
                c.V0 = 0 - c.V0;
            }
            c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
            if (c.V0 == 0) {
                goto L_801A6398;
            }
            c.A0 = 2;
            c.RA = 2149211372;
            func_801AA75C(c, m);
            goto L_801A6398;
            L_801A5BE4:
            c.V1 = memory.ReadU16((uint)(c.S1 + 46));
            if (c.V1 == 0) {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                if (c.V1 != c.V0) {
                    goto L_801A6398;
                }
                goto L_801A5C28;
            }
            c.A0 = 2148007936;
            c.A0 -= 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 2149211428;
            BO3_AllocEntity(c, m);
            c.S2 = c.V0;
            // The new child is set up through a fixed call with 2, this object and the child. Its
            // parameter at 48 becomes 3, and its offset 36 is set to one above this object's.
            if (c.S2 != 0) {
                c.A0 = 2;
                c.A1 = c.S1;
                c.A2 = c.S2;
                c.RA = 2149211456;
                Dispatcher.Call(c, m, 2149223920);
                c.V0 = 3;
                memory.WriteU16((uint)(c.S2 + 48), (ushort)c.V0);
                c.V0 = memory.ReadU16((uint)(c.S1 + 36));
                c.V0 += 1;
                memory.WriteU16((uint)(c.S2 + 36), (ushort)c.V0);
            }
            c.V1 = memory.ReadU32((uint)(c.S1 - 2256));
            c.V0 = memory.ReadU32((uint)(c.S1 - 2252));
            c.A0 = memory.ReadU32((uint)(c.S1 + 4));
            c.A1 = memory.ReadU32((uint)(c.S1 + 0));
            // Offsets 86 and 60 are cleared before aiming at the same point that the L_801A5BA0
            // block steers toward.
            memory.WriteU16((uint)(c.S1 + 86), 0);
            memory.WriteU16((uint)(c.S1 + 60), 0);
            c.A0 = c.V0 - c.A0;
            c.A1 = c.V1 - c.A1;
            c.RA = 2149211516;
            SoTN_main.ratan2(c, m);
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149211532;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // (v * 2 + v) * 4 makes each velocity the cosine or sine times 12, so 4096 gives
            // 49152.
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            memory.WriteU32((uint)(c.S1 + 8), c.V1);
            c.RA = 2149211556;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V0 = memory.ReadU16((uint)(c.S1 + 46));
            c.V1 = c.V1 << 2;
            memory.WriteU32((uint)(c.S1 + 12), c.V1);
            // The substep becomes 1 so this setup runs only once.
            c.V0 += 1;
            memory.WriteU16((uint)(c.S1 + 46), (ushort)c.V0);
            // Here the raw offset-0 distance is tested, not its upper half. Under 64 in absolute
            // value, both velocities are zeroed and the object stops.
            L_801A5C28:
            c.RA = 2149211592;
            func_801A9ED0(c, m);
            c.V1 = memory.ReadU32((uint)(c.S1 - 2256));
            c.V0 = memory.ReadU32((uint)(c.S1 + 0));
            c.S2 = c.V1 - c.V0;
            if ((int)c.S2 >= 0) {
                c.V0 = c.S2;
            } else {
                c.V0 = c.S2;
                c.V0 = 0 - c.V0;
            }
            c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
            if (c.V0 != 0) {
                memory.WriteU32((uint)(c.S1 + 8), 0);
                memory.WriteU32((uint)(c.S1 + 12), 0);
            }
        }
        // The angle runs from the point 188 and 184 bytes before the object to the object itself.
        // With a zero parameter, 2048 minus the angle overwrites the first store, so 512 becomes
        // 1536.
        L_801A6398:
        c.V1 = memory.ReadU32((uint)(c.S1 + 0));
        c.V0 = memory.ReadU32((uint)(c.S1 + 4));
        c.A0 = memory.ReadU32((uint)(c.S1 - 184));
        c.A1 = memory.ReadU32((uint)(c.S1 - 188));
        c.A0 = c.V0 - c.A0;
        c.A1 = c.V1 - c.A1;
        c.RA = 2149211668;
        SoTN_main.ratan2(c, m);
        c.V1 = memory.ReadU16((uint)(c.S1 + 48));
        c.A0 = c.V0;
        if (c.V1 != 0) {
            memory.WriteU16((uint)(c.S1 + 30), (ushort)c.A0);
        } else {
            memory.WriteU16((uint)(c.S1 + 30), (ushort)c.A0);
            c.V0 = 2048;
            c.V0 = c.V0 - c.A0;
            memory.WriteU16((uint)(c.S1 + 30), (ushort)c.V0);
        }
        // Each register comes back from the slot it was saved to, and the 32-byte frame is
        // released.
        c.RA = memory.ReadU32((uint)(c.SP + 28));
        c.S2 = memory.ReadU32((uint)(c.SP + 24));
        c.S1 = memory.ReadU32((uint)(c.SP + 20));
        c.S0 = memory.ReadU32((uint)(c.SP + 16));
        c.SP = c.SP + 32;
return;
        // This block is reached only through the switch. It initializes with another table and
        // then copies fields from a 12-byte record picked by the low 4 bits of the parameter.
        L_801A5C9C:
        c.A0 = 2149056512;
        c.A0 += 1356;
        c.RA = 2149211996;
        BO3_InitializeEntity(c, m);
        c.A0 = memory.ReadU16((uint)(c.S1 + 48));
        c.V0 = 2149056512;
        c.V0 += 4188;
        c.A0 &= 15;
        // (i * 2 + i) * 4 is i * 12, so index 3 starts 36 bytes into the records.
        c.V1 = c.A0 << 1;
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        // Offset 22 gets the record's halfword 4 plus 736, byte 24 gets its byte 6, offsets 84 and
        // 90 get its halfwords 0 and 2, and offset 128 gets its word 8. The step becomes index +
        // 1.
        c.V0 = memory.ReadU16((uint)(c.V1 + 4));
        c.V0 += 736;
        memory.WriteU16((uint)(c.S1 + 22), (ushort)c.V0);
        c.V0 = memory.ReadU8((uint)(c.V1 + 6));
        memory.WriteU8((uint)(c.S1 + 24), (byte)c.V0);
        c.V0 = memory.ReadU16((uint)(c.V1 + 0));
        memory.WriteU16((uint)(c.S1 + 84), (ushort)c.V0);
        c.V0 = memory.ReadU16((uint)(c.V1 + 2));
        memory.WriteU16((uint)(c.S1 + 90), (ushort)c.V0);
        c.V0 = memory.ReadU32((uint)(c.V1 + 8));
        c.V1 = memory.ReadU16((uint)(c.S1 + 48));
        c.A0 += 1;
        memory.WriteU16((uint)(c.S1 + 44), (ushort)c.A0);
        memory.WriteU32((uint)(c.S1 + 128), c.V0);
        // A nonzero high byte of the parameter is stored at offset 36; a zero high byte leaves
        // that offset unchanged.
        c.V0 = c.V1 & 65280;
        if (c.V0 == 0) {
            c.V0 = (uint)c.V0 >> 8;
        } else {
            c.V0 = (uint)c.V0 >> 8;
            memory.WriteU16((uint)(c.S1 + 36), (ushort)c.V0);
        }
        // If any of parameter bits 4–7 are set, offset 22 is overridden with 33183, byte 24 with
        // 16 and offset 20 with 1.
        c.V0 = memory.ReadU16((uint)(c.S1 + 48));
        c.V0 &= 240;
        if (c.V0 == 0) {
            c.V0 = 33183;
            goto L_801A6460;
        }
        c.V0 = 33183;
        memory.WriteU16((uint)(c.S1 + 22), (ushort)c.V0);
        c.V0 = 16;
        memory.WriteU8((uint)(c.S1 + 24), (byte)c.V0);
        c.V0 = 1;
        memory.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
        goto L_801A6460;
        L_801A5D34:
        c.V1 = memory.ReadU16((uint)(c.S1 + 46));
        if (c.V1 == 0) {
            c.V0 = 1;
        } else {
            c.V0 = 1;
            if (c.V1 != c.V0) {
                goto L_801A6460;
            }
            goto L_801A5D64;
        }
        c.S0 = (uint)(short)memory.ReadU16((uint)(c.S1 + 30));
        c.V0 = 4;
        memory.WriteU8((uint)(c.S1 + 25), (byte)c.V0);
        c.A0 = c.S0;
        c.RA = 2149212212;
        SoTN_main.rcos(c, m);
        c.A0 = c.S0;
        c.V0 = c.V0 << 4;
        memory.WriteU32((uint)(c.S1 + 8), c.V0);
        c.RA = 2149212228;
        SoTN_main.rsin(c, m);
        c.V1 = memory.ReadU16((uint)(c.S1 + 46));
        c.V0 = c.V0 << 4;
        memory.WriteU32((uint)(c.S1 + 12), c.V0);
        c.V1 += 1;
        memory.WriteU16((uint)(c.S1 + 46), (ushort)c.V1);
        L_801A5D64:
        c.RA = 2149212256;
        func_801A9ED0(c, m);
        c.A0 = memory.ReadU32((uint)(c.S1 + 128));
        c.A1 = c.S1;
        goto L_801A5DD8;
        L_801A5D9C:
        c.V0 = memory.ReadU16((uint)(c.S1 + 46));
        if (c.V0 != 0) {
            c.V0 = 8;
            goto L_801A5E24;
        }
        c.V0 = 8;
        memory.WriteU8((uint)(c.S1 + 25), (byte)c.V0);
        c.V0 = 192;
        memory.WriteU8((uint)(c.S1 + 108), (byte)c.V0);
        c.RA = 2149212300;
        Random_bo3(c, m);
        c.V0 = c.V0 & 1;
        memory.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
        c.RA = 2149212312;
        Random_bo3(c, m);
        // As a signed value A0 is -65536 OR 16384, which is -49152, the starting value at offset
        // 12. The value at offset 8 is r * 256 - 32768.
        c.A0 = 4294901760;
        c.A0 = c.A0 | 16384;
        c.V0 = c.V0 << 8;
        c.V1 = 4294934528;
        c.V0 = c.V0 + c.V1;
        memory.WriteU32((uint)(c.S1 + 8), c.V0);
        memory.WriteU32((uint)(c.S1 + 12), c.A0);
        c.RA = 2149212344;
        Random_bo3(c, m);
        // The per-pass step stored at 140 is -(r * 16) - 16384, so r = 2 gives -16416.
        c.V0 = c.V0 << 4;
        c.V0 = 0 - c.V0;
        c.V1 = memory.ReadU16((uint)(c.S1 + 46));
        c.V0 -= 16384;
        goto L_801A5E14;
        L_801A5DFC:
        c.V0 = memory.ReadU16((uint)(c.S1 + 46));
        if (c.V0 != 0) {
            c.V0 = 8;
            goto L_801A5E24;
        }
        c.V0 = 8;
        memory.WriteU8((uint)(c.S1 + 25), (byte)c.V0);
        c.V0 = 128;
        memory.WriteU8((uint)(c.S1 + 108), (byte)c.V0);
        c.RA = 2149212396;
        Random_bo3(c, m);
        c.V0 = c.V0 & 1;
        memory.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
        c.RA = 2149212408;
        Random_bo3(c, m);
        // In this block offset 12 starts at -147456 and offset 8 at r * 1024 - 131072, while the
        // step at 140 is -(r * 16) - 8192.
        c.A0 = 4294770688;
        c.A0 = c.A0 | 49152;
        c.V0 = c.V0 << 10;
        c.V1 = 4294836224;
        c.V0 = c.V0 + c.V1;
        memory.WriteU32((uint)(c.S1 + 8), c.V0);
        memory.WriteU32((uint)(c.S1 + 12), c.A0);
        c.RA = 2149212440;
        Random_bo3(c, m);
        c.V0 = c.V0 << 4;
        c.V0 = 0 - c.V0;
        c.V1 = memory.ReadU16((uint)(c.S1 + 46));
        c.V0 -= 8192;
        goto L_801A5E14;
        L_801A5E5C:
        c.V0 = memory.ReadU16((uint)(c.S1 + 46));
        if (c.V0 != 0) {
            c.V0 = 8;
            goto L_801A5E24;
        }
        c.V0 = 8;
        memory.WriteU8((uint)(c.S1 + 25), (byte)c.V0);
        c.V0 = 128;
        memory.WriteU8((uint)(c.S1 + 108), (byte)c.V0);
        c.RA = 2149212492;
        Random_bo3(c, m);
        c.V0 = c.V0 & 1;
        memory.WriteU16((uint)(c.S1 + 20), (ushort)c.V0);
        c.RA = 2149212504;
        Random_bo3(c, m);
        // In this block offset 12 starts at -163840 and offset 8 at r * 512 - 65536, while the
        // step at 140 is -(r * 16) - 4096.
        c.A0 = 4294770688;
        c.A0 = c.A0 | 32768;
        c.V0 = c.V0 << 9;
        c.V1 = 4294901760;
        c.V0 = c.V0 + c.V1;
        memory.WriteU32((uint)(c.S1 + 8), c.V0);
        memory.WriteU32((uint)(c.S1 + 12), c.A0);
        c.RA = 2149212536;
        Random_bo3(c, m);
        c.V0 = c.V0 << 4;
        c.V0 = 0 - c.V0;
        c.V1 = memory.ReadU16((uint)(c.S1 + 46));
        c.V0 -= 4096;
        L_801A5E14:
        memory.WriteU32((uint)(c.S1 + 140), c.V0);
        c.V1 += 1;
        memory.WriteU16((uint)(c.S1 + 46), (ushort)c.V1);
        // Every pass adds the word at 140 to the velocity at 12. Adding 255 to byte 108 equals
        // subtracting 1 in 8 bits, so 192 reaches 0 after 192 passes.
        L_801A5E24:
        c.RA = 2149212572;
        func_801A9ED0(c, m);
        c.A1 = c.S1;
        c.A0 = memory.ReadU32((uint)(c.S1 + 128));
        c.V0 = memory.ReadU32((uint)(c.S1 + 12));
        c.A2 = memory.ReadU32((uint)(c.S1 + 140));
        c.V1 = memory.ReadU8((uint)(c.S1 + 108));
        c.V0 = c.V0 + c.A2;
        c.V1 = c.V1 + 255;
        memory.WriteU32((uint)(c.S1 + 12), c.V0);
        memory.WriteU8((uint)(c.S1 + 108), (byte)c.V1);
        // A zero result from BO3_AnimateEntity destroys this object through DestroyEntity_bo3.
        L_801A5DD8:
        c.RA = 2149212616;
        BO3_AnimateEntity(c, m);
        if (c.V0 == 0) {
            c.A0 = c.S1;
            c.RA = 2149212632;
            DestroyEntity_bo3(c, m);
        }
        // RA, S1 and S0 are reloaded from slots 24, 20 and 16, and the stack pointer rises by 32.
        L_801A6460:
        c.RA = memory.ReadU32((uint)(c.SP + 24));
        c.S1 = memory.ReadU32((uint)(c.SP + 20));
        c.S0 = memory.ReadU32((uint)(c.SP + 16));
        c.SP = c.SP + 32;
return;
        // These blocks read and advance the step at S0 + 44 rather than at S1. A function read
        // from a fixed address is called with 5 and 0, and a nonzero result destroys the S0
        // object.
        L_801A5F94:
        c.A0 = 2149056512;
        c.A0 += 1380;
        c.RA = 2149213116;
        BO3_InitializeEntity(c, m);
        c.A0 = 5;
        c.V0 = 2147745792;
        c.V0 = memory.ReadU32((uint)(c.V0 - 14272));
        c.A1 = 0;
        c.RA = 2149213140;
        Dispatcher.Call(c, m, c.V0);
        if (c.V0 != 0) {
            c.A0 = c.S0;
            c.RA = 2149213156;
            DestroyEntity_bo3(c, m);
            goto L_801A615C;
        }
        c.V0 = 2147745792;
        c.V0 = memory.ReadU32((uint)(c.V0 - 14372));
        c.A0 = 144;
        c.RA = 2149213184;
        Dispatcher.Call(c, m, c.V0);
        // Bit 0 of the global flag word gates this block. When it is set, one global word is
        // cleared, 797 is stored in the other and the step advances.
        L_801A6000:
        c.V0 = 2149056512;
        c.V0 = memory.ReadU32((uint)(c.V0 + 3400));
        c.V0 = c.V0 & 1;
        if (c.V0 == 0) {
            c.V1 = 797;
            goto L_801A615C;
        }
        c.V1 = 797;
        c.V0 = memory.ReadU16((uint)(c.S0 + 44));
        c.At = 2148073472;
        memory.WriteU32((uint)(c.At + 31016), 0);
        c.At = 2148073472;
        memory.WriteU32((uint)(c.At + 30992), c.V1);
        c.V0 += 1;
        goto L_801A6158;
        L_801A6148:
        c.V0 = 2147745792;
        c.V0 = memory.ReadU32((uint)(c.V0 - 14344));
        c.RA = 2149213256;
        Dispatcher.Call(c, m, c.V0);
        if (c.V0 == 0) {
            c.A0 = 2148073472;
            c.A0 = memory.ReadU32((uint)(c.A0 + 30992));
            c.V0 = 2147745792;
            c.V0 = memory.ReadU32((uint)(c.V0 - 14372));
            c.At = 2148073472;
            memory.WriteU32((uint)(c.At + 31016), 0);
            c.RA = 2149213296;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = memory.ReadU16((uint)(c.S0 + 44));
            c.V0 += 1;
            memory.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
        }
        L_801A61B0:
        c.V0 = 2149056512;
        c.V0 = memory.ReadU32((uint)(c.V0 + 3400));
        c.V0 = c.V0 & 2;
        if (c.V0 == 0) {
            goto L_801A615C;
        }
        c.V0 = 2147745792;
        c.V0 = memory.ReadU32((uint)(c.V0 - 14372));
        c.A0 = 145;
        c.RA = 2149213356;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = memory.ReadU16((uint)(c.S0 + 44));
        c.V0 = 779;
        c.At = 2148073472;
        memory.WriteU32((uint)(c.At + 30992), c.V0);
        c.At = 2148073472;
        memory.WriteU32((uint)(c.At + 31016), 0);
        c.V1 += 1;
        memory.WriteU16((uint)(c.S0 + 44), (ushort)c.V1);
        goto L_801A615C;
        L_801A623C:
        c.V0 = 2149056512;
        c.V0 = memory.ReadU32((uint)(c.V0 + 3400));
        c.V0 = c.V0 & 4;
        if (c.V0 == 0) {
            c.V0 = 1;
            goto L_801A615C;
        }
        c.V0 = 1;
        c.At = 2148073472;
        memory.WriteU32((uint)(c.At + 31016), c.V0);
        c.V0 = memory.ReadU16((uint)(c.S0 + 44));
        c.V1 = 779;
        c.At = 2148073472;
        memory.WriteU32((uint)(c.At + 30992), c.V1);
        c.V0 += 1;
        goto L_801A6158;
        L_801A62DC:
        c.V0 = 2147745792;
        c.V0 = memory.ReadU32((uint)(c.V0 - 14344));
        c.RA = 2149213468;
        Dispatcher.Call(c, m, c.V0);
        if (c.V0 != 0) {
            goto L_801A615C;
        }
        c.A0 = 2148073472;
        c.A0 = memory.ReadU32((uint)(c.A0 + 30992));
        c.V0 = 2147745792;
        c.V0 = memory.ReadU32((uint)(c.V0 - 14372));
        c.At = 2148073472;
        memory.WriteU32((uint)(c.At + 31016), 0);
        c.RA = 2149213508;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = memory.ReadU16((uint)(c.S0 + 44));
        c.V0 += 1;
        // Each path of this chain that advances stores the incremented step here, then restores RA
        // from slot 20 and S0 from slot 16 and releases 24 bytes.
        L_801A6158:
        memory.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
        L_801A615C:
        c.RA = memory.ReadU32((uint)(c.SP + 20));
        c.S0 = memory.ReadU32((uint)(c.SP + 16));
        c.SP = c.SP + 24;
return;
        L_801A65A4:
        c.A0 = 2149056512;
        c.A0 += 1380;
        c.RA = 2149213620;
        BO3_InitializeEntity(c, m);
        c.V0 = 2147745792;
        c.V0 = memory.ReadU8((uint)(c.V0 - 16719));
        if (c.V0 != 0) {
            c.A0 = c.S0;
            c.RA = 2149213648;
            DestroyEntity_bo3(c, m);
            goto L_801A61EC;
        }
        L_801A65D8:
        c.V0 = 2149056512;
        c.V0 = memory.ReadU16((uint)(c.V0 + 3174));
        c.V0 = c.V0 & 2;
        if (c.V0 == 0) {
            c.V0 = 1;
            goto L_801A61EC;
        }
        c.V0 = 1;
        c.At = 2148073472;
        memory.WriteU32((uint)(c.At + 31016), c.V0);
        c.V0 = memory.ReadU16((uint)(c.S0 + 44));
        c.V1 = 797;
        c.At = 2148073472;
        memory.WriteU32((uint)(c.At + 30992), c.V1);
        c.V0 += 1;
        goto L_801A61E8;
        L_801A635C:
        c.V0 = 2147745792;
        c.V0 = memory.ReadU32((uint)(c.V0 - 14344));
        c.RA = 2149213732;
        Dispatcher.Call(c, m, c.V0);
        if (c.V0 == 0) {
            c.A0 = 2148073472;
            c.A0 = memory.ReadU32((uint)(c.A0 + 30992));
            c.V0 = 2147745792;
            c.V0 = memory.ReadU32((uint)(c.V0 - 14372));
            c.At = 2148073472;
            memory.WriteU32((uint)(c.At + 31016), 0);
            c.RA = 2149213772;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = memory.ReadU16((uint)(c.S0 + 44));
            c.V0 += 1;
            memory.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
        }
        L_801A665C:
        c.V0 = 2147745792;
        c.V0 = memory.ReadU8((uint)(c.V0 - 16719));
        if (c.V0 == 0) {
            goto L_801A61EC;
        }
        c.V0 = 2147745792;
        c.V0 = memory.ReadU32((uint)(c.V0 - 14372));
        c.A0 = 144;
        c.RA = 2149213828;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = 1;
        c.At = 2148073472;
        memory.WriteU32((uint)(c.At + 31016), c.V0);
        c.V0 = 779;
        c.At = 2148073472;
        memory.WriteU32((uint)(c.At + 30992), c.V0);
        c.V0 = 4;
        goto L_801A61E8;
        L_801A66A4:
        c.V0 = 2147745792;
        c.V0 = memory.ReadU32((uint)(c.V0 - 14344));
        c.RA = 2149213880;
        Dispatcher.Call(c, m, c.V0);
        if (c.V0 != 0) {
            goto L_801A61EC;
        }
        c.A0 = 2148073472;
        c.A0 = memory.ReadU32((uint)(c.A0 + 30992));
        c.V0 = 2147745792;
        c.V0 = memory.ReadU32((uint)(c.V0 - 14372));
        c.At = 2148073472;
        memory.WriteU32((uint)(c.At + 31016), 0);
        c.RA = 2149213920;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = memory.ReadU16((uint)(c.S0 + 44));
        c.V0 += 1;
        L_801A61E8:
        memory.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
        L_801A61EC:
        c.RA = memory.ReadU32((uint)(c.SP + 20));
        c.S0 = memory.ReadU32((uint)(c.SP + 16));
        c.SP = c.SP + 24;
    }
}
