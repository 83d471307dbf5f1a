/*
 * Advances one entity per call, using a step value at offset 44 of the record passed in A0. Step 0
 * initializes the record and then falls through to the step 1 work in the same call. Step 1 sets
 * field 60 from a global word and may call func_801AA75C. Step 2 runs a substep sequence at offset
 * 46 that spawns child entities on a countdown; other step values do nothing.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_bo3 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801A57A4(CpuContext c, IMemory m) {
            var ms = (PSMemory)m;
            // The 32-byte frame holds the caller's S0, S1 and RA at offsets 16, 20 and 24, because
            // the calls below overwrite those registers.
            c.SP = c.SP - 32;
            ms.WriteU32(c.SP + 16, c.S0);
            // S0 keeps the entity pointer for the whole routine, since A0 is reused for call
            // arguments.
            c.S0 = c.A0;
            ms.WriteU32(c.SP + 24, c.RA);
            ms.WriteU32(c.SP + 20, c.S1);
            c.V1 = ms.ReadU16((uint)(c.S0 + 44));
            // A0 stays 1 along the step 2 path, so the comparison there against A0 tests for
            // substep 1.
            c.A0 = 1;
            bool runActive = false;
            bool runCountdown = false;
            if (c.V1 == c.A0) {
                c.V0 = c.V1 < 2 ? 1u : 0u;
                runActive = true;
            }
            else {
                c.V0 = c.V1 < 2 ? 1u : 0u;
                if (c.V0 != 0) {
                    if (c.V1 == 0) {
                        // Step 0 only: after BO3_InitializeEntity the fields at 84, 86, 90 and 22
                        // are set, and runActive makes this same call go on into the step 1 work.
                        c.A0 = 2149056512;
                        c.A0 = c.A0 + 1536;
                        c.RA = 2149210116;
                        BO3_InitializeEntity(c, m);
                        c.V0 = 2;
                        ms.WriteU16((uint)(c.S0 + 84), (ushort)c.V0);
                        ms.WriteU16((uint)(c.S0 + 86), (ushort)0);
                        ms.WriteU16((uint)(c.S0 + 90), (ushort)0);
                        ms.WriteU16((uint)(c.S0 + 22), (ushort)0);
                        runActive = true;
                    }
                }
                else {
                    c.V0 = 2;
                    if (c.V1 == c.V0) {
                        runCountdown = true;
                    }
                }
            }
            if (runActive) {
                c.V0 = 2147745792;
                c.V0 = ms.ReadU32((uint)(c.V0 - 13928));
                c.V1 = ms.ReadU16((uint)(c.S0 + 48));
                // Field 60 is 3 when the low two bits of the global word equal field 48, and 0
                // otherwise; a word of 6 gives 2, which matches only a field 48 of 2.
                c.V0 = c.V0 & 3;
                if (c.V0 != c.V1) {
                    c.V0 = 3;
                    ms.WriteU16((uint)(c.S0 + 60), (ushort)0);
                }
                else {
                    c.V0 = 3;
                    ms.WriteU16((uint)(c.S0 + 60), (ushort)c.V0);
                }
                c.V0 = ms.ReadU8((uint)(c.S0 + 133));
                if (c.V0 != 0) {
                    c.A0 = 2;
                    c.RA = 2149210196;
                    func_801AA75C(c, m);
                }
            }
            else if (runCountdown) {
                c.V1 = ms.ReadU16((uint)(c.S0 + 46));
                bool proceed = true;
                // Substep 1 proceeds directly. Substep 0 arms the countdown and also proceeds in
                // this call. Substep 2 or higher skips all the work.
                if (c.V1 == c.A0) {
                    c.V0 = c.V1 < 2 ? 1u : 0u;
                }
                else {
                    c.V0 = c.V1 < 2 ? 1u : 0u;
                    if (c.V0 == 0) {
                        proceed = false;
                    }
                    else if (c.V1 != 0) {
                        c.V1 = 16;
                        proceed = false;
                    }
                    else {
                        // The counter at 128 starts at 16, and the substep moves from 0 to 1.
                        c.V1 = 16;
                        c.V0 = ms.ReadU16((uint)(c.S0 + 46));
                        ms.WriteU16((uint)(c.S0 + 60), (ushort)0);
                        ms.WriteU16((uint)(c.S0 + 128), (ushort)c.V1);
                        c.V0 = c.V0 + 1;
                        ms.WriteU16((uint)(c.S0 + 46), (ushort)c.V0);
                    }
                }
                if (proceed) {
                    c.V0 = 2147745792;
                    c.V0 = ms.ReadU32((uint)(c.V0 - 13928));
                    c.V0 = c.V0 & 15;
                    // Sound 1634 plays only when the low four bits of the global word are zero,
                    // which is one value in sixteen.
                    if (c.V0 == 0) {
                        c.A0 = 1634;
                        c.RA = 2149210288;
                        BO3_PlaySfxPositional(c, m);
                    }
                    c.V0 = ms.ReadU16((uint)(c.S0 + 128));
                    c.V0 = c.V0 & 3;
                    // A counter starting at 16 spawns at values 16, 12, 8 and 4, giving four
                    // children in all.
                    if (c.V0 == 0) {
                        c.A0 = 2148007936;
                        c.A0 = c.A0 - 10152;
                        c.A1 = c.A0 + 6016;
                        c.RA = 2149210324;
                        BO3_AllocEntity(c, m);
                        c.S1 = c.V0;
                        // If allocation returns 0, no child is set up and only the countdown
                        // advances.
                        if (c.S1 == 0) {
                            c.A0 = 61;
                        }
                        else {
                            c.A0 = 61;
                            c.A1 = c.S0;
                            c.A2 = c.S1;
                            c.RA = 2149210348;
                            Dispatcher.Call(c, m, 2149223920);
                            c.V1 = ms.ReadU16((uint)(c.S0 + 30));
                            c.V0 = 137;
                            ms.WriteU16((uint)(c.S1 + 48), (ushort)0);
                            ms.WriteU16((uint)(c.S1 + 36), (ushort)c.V0);
                            // The child's field 30 is the parent's field 30 minus 1024, truncated
                            // to 16 bits when written.
                            c.V1 = c.V1 - 1024;
                            ms.WriteU16((uint)(c.S1 + 30), (ushort)c.V1);
                        }
                    }
                    c.V0 = ms.ReadU16((uint)(c.S0 + 128));
                    c.V0 = c.V0 - 1;
                    ms.WriteU16((uint)(c.S0 + 128), (ushort)c.V0);
                    // Shifting left by 16 tests only the 16 bits that were stored. Reaching 0
                    // moves the substep on to 2, which ends the sequence.
                    c.V0 = c.V0 << 16;
                    if (c.V0 == 0) {
                        c.V0 = ms.ReadU16((uint)(c.S0 + 46));
                        c.V0 = c.V0 + 1;
                        ms.WriteU16((uint)(c.S0 + 46), (ushort)c.V0);
                    }
                }
            }
            // The saved registers are restored before the frame is released.
            c.RA = ms.ReadU32((uint)(c.SP + 24));
            c.S1 = ms.ReadU32((uint)(c.SP + 20));
            c.S0 = ms.ReadU32((uint)(c.SP + 16));
            c.SP = c.SP + 32;
            return;
        }
    }
}
