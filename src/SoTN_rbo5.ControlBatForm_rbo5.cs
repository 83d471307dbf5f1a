/*
 * Runs one update of a step-driven state machine. The step is the 16-bit value at
 * 2147942400+25350, and all work goes through the register context c and the memory image m.
 * Unless BatFormFinished_rbo5 reports nonzero, it reads the input word at 2149384192+17160, keeps
 * its 0xF000 bits in S0 and bit 64 in S1, and lets CheckWingSmashInput_rbo5 move a nonzero step to
 * 3. Step 0 clears fields and can advance through L712. Steps 1 and 2 pick bounds and animation
 * bytes from the exact S0 pattern, and step 3 runs a countdown at 2149384192+13080. Many branches
 * finish in the tail at L729, which nudges the counter at 2149384192+16364 toward zero before the
 * saved registers are restored.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
// ReSharper disable All

namespace Recompiled
{
    public static partial class SoTN_rbo5
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ControlBatForm_rbo5(CpuContext c, IMemory m){
            // The cast throws InvalidCastException unless m is a PSMemory, so callers must pass
            // that implementation.
            var a = (PSMemory)m;
            // Opens a 32-byte stack frame in m. RA goes to +24, S1 to +20 and S0 to +16, and all
            // three are reloaded at L1753, so the heavy use of S0 and S1 below does not reach the
            // caller.
            c.SP = (UInt32)(c.SP-32);
            a.WriteU32((UInt32)(c.SP+24), c.RA);
            a.WriteU32((UInt32)(c.SP+20), c.S1);
            a.WriteU32((UInt32)(c.SP+16), c.S0);
            // RA is loaded with a fixed value before each call because callees see it as their
            // return-address register. The caller's own RA is already saved in the frame.
            c.RA = 2149349448;
            Recompiled.SoTN_rbo5.BatFormFinished_rbo5(c,m);
            // A nonzero V0 from BatFormFinished_rbo5 skips the whole update and unwinds the frame.
            // V0 is 4 on both branches, so the byte stored at +25329 just below is 4.
            if( c.V0 != 0) {
                c.V0 = 4;
                goto L1753;
            }
            else {
                c.V0 = 4;
            }
            // Loads the input word at 2149384192+17160 once. S0 and S1 are cut from it before any
            // call, so later calls cannot change what this update reacts to.
            c.V1 = 2149384192;
            c.V1 = a.ReadU32((UInt32)(c.V1+17160));
            c.At = 2147942400;
            a.WriteU8((UInt32)(c.At+25329), (byte)c.V0);
            c.At = 2147942400;
            a.WriteU16((UInt32)(c.At+25338), (ushort)(UInt16)(0));
            // 61440 is 0xF000, so S0 keeps only bits 12–15 and holds a multiple of 4096 from 0 to
            // 61440. S1 keeps bit 6 (value 64) and, when set, cancels the S0 bits at L619.
            c.S0 = (UInt32)((UInt32)((UInt32)(c.V1) & (UInt32)(61440)));
            c.S1 = (UInt32)((UInt32)((UInt32)(c.V1) & (UInt32)(64)));
            c.RA = 2149349492;
            Recompiled.SoTN_rbo5.CheckWingSmashInput_rbo5(c,m);
            // Runs only when the check returns nonzero and the step is not 0. It sets animation
            // 198 and speed 393216, spawns two factories from the pointer at 2147942400-15432 (A1
            // = 0x5C002C, then 67), forces the step to 3, and loads 64 into the countdown at
            // 2149384192+13080.
            if( c.V0 != 0) {
                c.V0 = 2147942400;
                c.V0 = a.ReadU16((UInt32)(c.V0+25350));
                if( c.V0 == 0) {
                    goto L585;
                }
                c.A0 = 198;
                c.RA = 2149349528;
                Recompiled.SoTN_rbo5.SetDopplegangerAnim_rbo5(c,m);
                c.A0 = 393216;
                c.RA = 2149349536;
                Recompiled.SoTN_rbo5.SetSpeedX_rbo5(c,m);
                c.A1 = 6029312;
                // 6029312 is 0x5C0000, so OR-ing 44 (0x2C) gives 0x5C002C.
                c.A1 = (UInt32)((UInt32)((UInt32)(c.A1) | (UInt32)(44)));
                c.A0 = 2147942400;
                c.A0 = a.ReadU32((UInt32)(c.A0-15432));
                c.V0 = 3;
                c.At = 2147942400;
                // The step is stored as 3 before the factory calls and the countdown store. The
                // same call then reaches L715 at the dispatch below.
                a.WriteU16((UInt32)(c.At+25350), (ushort)(UInt16)(c.V0));
                c.A2 = 0;
                c.RA = 2149349572;
                Recompiled.SoTN_rbo5.CreateEntFactoryFromEntity_rbo5(c,m);
                c.A1 = 67;
                c.A0 = 2147942400;
                c.A0 = a.ReadU32((UInt32)(c.A0-15432));
                c.A2 = 0;
                c.RA = 2149349592;
                Recompiled.SoTN_rbo5.CreateEntFactoryFromEntity_rbo5(c,m);
                c.V0 = 64;
                c.At = 2149384192;
                a.WriteU32((UInt32)(c.At+13080), c.V0);
            }
            L585: ;
            // A0 keeps the step's address until it is reassigned. L603 increments the step through
            // it, and L4846 adds 2962 to reach 2147942400+28312.
            c.A0 = 2147942400;
            c.A0 = (UInt32)((UInt32)((int)((Int32)c.A0)+(Int32)(25350)));
            c.V1 = a.ReadU16((UInt32)(c.A0));
            c.V0 = 1;
            // Dispatches on the step. 1 goes to L4842, 0 to L595, 2 to L619 and 3 to L715. Any
            // larger value goes straight to the tail at L729.
            if( c.V1 == c.V0) {
                c.V0 = (UInt32)((int)c.V1 < 2 ? 1 : 0);
                goto L4842;
            }
            c.V0 = (UInt32)((int)c.V1 < 2 ? 1 : 0);
            if( c.V0 != 0) {
                goto L595;
            }
            c.V0 = 2;
            if( c.V1 == c.V0) {
                c.V0 = 3;
                goto L619;
            }
            c.V0 = 3;
            if( c.V1 != c.V0) {
                goto L729;
            }
            goto L715;
            // Step 0 clears the u16 at 2147942400+25334 and the three u16 fields at
            // 2149384192+17284, +17286 and +17288. Any value other than 34 in the u16 at +28350
            // then continues at L844.
            L595: ;
            c.V0 = 0;
            if( c.V1 != c.V0) {
                c.V0 = 34;
                goto L729;
            }
            c.V0 = 34;
            c.V1 = 2147942400;
            c.V1 = a.ReadU16((UInt32)(c.V1+28350));
            c.At = 2147942400;
            a.WriteU16((UInt32)(c.At+25334), (ushort)(UInt16)(0));
            c.At = 2149384192;
            a.WriteU16((UInt32)(c.At+17288), (ushort)(UInt16)(0));
            c.At = 2149384192;
            a.WriteU16((UInt32)(c.At+17286), (ushort)(UInt16)(0));
            c.At = 2149384192;
            a.WriteU16((UInt32)(c.At+17284), (ushort)(UInt16)(0));
            if( c.V1 != c.V0) {
                c.V0 = 5;
                goto L844;
            }
            // With +28350 equal to 34, the u16 at +28356 decides. 5 goes to L4846, and 3 or more
            // (unsigned) returns at once. 0, 1 or 2 clears +17286 again, stores 3 into +28356 and
            // returns, so if nothing else changes it the next call takes the early return.
            c.V0 = 5;
            c.V1 = 2147942400;
            c.V1 = a.ReadU16((UInt32)(c.V1+28356));
            if( c.V1 == c.V0) {
                c.V0 = (UInt32)(c.V1 < 3 ? 1 : 0);
                goto L4846;
            }
            c.V0 = (UInt32)(c.V1 < 3 ? 1 : 0);
            if( c.V0 == 0) {
                c.V0 = 3;
                goto L1753;
            }
            c.V0 = 3;
            c.At = 2149384192;
            a.WriteU16((UInt32)(c.At+17286), (ushort)(UInt16)(0));
            c.At = 2147942400;
            a.WriteU16((UInt32)(c.At+28356), (ushort)(UInt16)(c.V0));
            goto L1753;
            // Passes 2147942400+28312 to DestroyEntity_rbo5, sets animation 195, then joins the
            // step advance at L712.
            L4846: ;
            c.A0 = (UInt32)((UInt32)((int)((Int32)c.A0)+(Int32)(2962)));
            c.RA = 2149349788;
            Recompiled.SoTN_rbo5.DestroyEntity_rbo5(c,m);
            c.A0 = 195;
            c.RA = 2149349796;
            Recompiled.SoTN_rbo5.SetDopplegangerAnim_rbo5(c,m);
            goto L712;
            // The one-time part runs only while the u16 at 2149384192+17318 is 0. It spawns
            // factory 0x20002C (2097152 | 44), calls func_8010FAF4_rbo5 and raises that counter to
            // 1.
            L844: ;
            c.V0 = 2149384192;
            c.V0 = a.ReadU16((UInt32)(c.V0+17318));
            if( c.V0 != 0) {
                c.A1 = 2097152;
                goto L639;
            }
            c.A1 = 2097152;
            c.A1 = (UInt32)((UInt32)((UInt32)(c.A1) | (UInt32)(44)));
            c.A0 = 2147942400;
            c.A0 = a.ReadU32((UInt32)(c.A0-15432));
            c.A2 = 0;
            c.RA = 2149349844;
            Recompiled.SoTN_rbo5.CreateEntFactoryFromEntity_rbo5(c,m);
            c.RA = 2149349852;
            Recompiled.SoTN_rbo5.func_8010FAF4_rbo5(c,m);
            c.V0 = 2149384192;
            c.V0 = a.ReadU16((UInt32)(c.V0+17318));
            c.V0 = (UInt32)((int)((Int32)c.V0)+(Int32)(1));
            c.At = 2149384192;
            a.WriteU16((UInt32)(c.At+17318), (ushort)(UInt16)(c.V0));
            // Both decelerations receive 1152 before the horizontal word at +25316 is limited.
            L639: ;
            c.A0 = 1152;
            c.RA = 2149349884;
            Recompiled.SoTN_rbo5.DecelerateX_rbo5(c,m);
            c.A0 = 1152;
            c.RA = 2149349892;
            Recompiled.SoTN_rbo5.DecelerateY_rbo5(c,m);
            // Limits the magnitude of the signed word at +25316 to 81920 (65536 | 16384). V0 takes
            // the absolute value, and only when it exceeds 81920 is the word replaced by 81920 or
            // -81920 according to sign. For example, -100000 becomes -81920, while 50000 stays.
            c.A0 = 65536;
            c.V1 = 2147942400;
            c.V1 = a.ReadU32((UInt32)(c.V1+25316));
            c.A0 = (UInt32)((UInt32)((UInt32)(c.A0) | (UInt32)(16384)));
            if( (int)c.V1 >= 0) {
                goto L673;
            }
            c.V0 = c.V1;
            c.V0 = (UInt32)((UInt32)(0) - (UInt32)(c.V0));
            goto L674;
            L673: ;
            c.V0 = c.V1;
            L674: ;
            c.V0 = (UInt32)((Int32)(c.A0) < (Int32)(c.V0) ? 1 : 0);
            if( c.V0 == 0) {
                goto L690;
            }
            if( (int)c.V1 <= 0) {
                goto L4847;
            }
            c.V0 = 4294836224;
            c.At = 2147942400;
            a.WriteU32((UInt32)(c.At+25316), c.A0);
            goto L690;
            L4847: ;
            // 4294836224 | 49152 is 0xFFFEC000, which is -81920 as a signed word.
            c.V0 = 4294836224;
            c.V0 = (UInt32)((UInt32)((UInt32)(c.V0) | (UInt32)(49152)));
            c.At = 2147942400;
            a.WriteU32((UInt32)(c.At+25316), c.V0);
            L690: ;
            c.A0 = 202;
            c.RA = 2149349976;
            Recompiled.SoTN_rbo5.SetDopplegangerAnim_rbo5(c,m);
            c.V0 = 33293;
            c.At = 2147942400;
            a.WriteU16((UInt32)(c.At+25326), (ushort)(UInt16)(c.V0));
            c.V0 = 2147942400;
            c.V0 = a.ReadU16((UInt32)(c.V0+25390));
            // A0 now holds 2149056512+15258 and receives the u16 copied from +25390. The store of
            // 6 at the "== 2" exit reuses this address, because no call runs in between.
            c.A0 = 2149056512;
            c.A0 = (UInt32)((UInt32)((int)((Int32)c.A0)+(Int32)(15258)));
            a.WriteU16((UInt32)(c.A0), (ushort)(UInt16)(c.V0));
            // The counter at 2149384192+17318 chooses the exit. 1 returns directly. 2 writes
            // 0x8002 (the low half of 4294934530) to +25388 and 6 to the A0 address, then returns.
            // Any other value continues to L712.
            c.V1 = 2149384192;
            c.V1 = a.ReadU16((UInt32)(c.V1+17318));
            c.V0 = 1;
            if( c.V1 == c.V0) {
                c.V0 = 2;
                goto L1753;
            }
            c.V0 = 2;
            if( c.V1 != c.V0) {
                c.V0 = 4294934530;
                goto L712;
            }
            c.V0 = 4294934530;
            c.At = 2147942400;
            a.WriteU16((UInt32)(c.At+25388), (ushort)(UInt16)(c.V0));
            c.V0 = 6;
            a.WriteU16((UInt32)(c.A0), (ushort)(UInt16)(c.V0));
            goto L1753;
            // Shared step advance. It sets animation 195, stores u16 1 at +25386 and 2 at +25384,
            // writes 0x8200 (33280) to +25326, calls CheckMoveDirection_rbo5 and increments the
            // step, so step 0 becomes 1.
            L712: ;
            c.A0 = 195;
            c.RA = 2149350064;
            Recompiled.SoTN_rbo5.SetDopplegangerAnim_rbo5(c,m);
            c.V0 = 1;
            c.At = 2147942400;
            a.WriteU16((UInt32)(c.At+25386), (ushort)(UInt16)(c.V0));
            c.V0 = 2;
            c.At = 2147942400;
            a.WriteU16((UInt32)(c.At+25384), (ushort)(UInt16)(c.V0));
            c.V0 = 33280;
            c.At = 2147942400;
            a.WriteU16((UInt32)(c.At+25326), (ushort)(UInt16)(c.V0));
            c.RA = 2149350108;
            Recompiled.SoTN_rbo5.CheckMoveDirection_rbo5(c,m);
            c.V0 = 2147942400;
            c.V0 = a.ReadU16((UInt32)(c.V0+25350));
            c.V0 = (UInt32)((int)((Int32)c.V0)+(Int32)(1));
            c.At = 2147942400;
            a.WriteU16((UInt32)(c.At+25350), (ushort)(UInt16)(c.V0));
            goto L729;
            // Step 1 with no S0 bits, or with S1 set, only calls func_8011690C_rbo5(0) and
            // decelerates at L4856, and the step stays 1. Otherwise, when the byte at +25476
            // equals 195, the u16 at +25384 is divided by 3. The step then becomes 2 before
            // falling into L619.
            L4842: ;
            if( c.S0 == 0) {
                goto L4858;
            }
            if( c.S1 != 0) {
                c.V0 = 195;
                goto L4858;
            }
            c.V0 = 195;
            c.V1 = 2147942400;
            c.V1 = a.ReadU8((UInt32)(c.V1+25476));
            if( c.V1 != c.V0) {
                // Divides by 3 without a divide instruction. It multiplies by 0xAAAAAAAB
                // (2863267840 | 43691) in 64 bits, keeps the high word and shifts it right by one.
                // For 9: 9 × 2863311531 = 25769803779, the high word is 6, and 6 >> 1 = 3. LO and
                // HI are left as the product sets them.
                c.V1 = 2863267840;
                goto L603;
            }
            c.V1 = 2863267840;
            c.V0 = 2147942400;
            c.V0 = a.ReadU16((UInt32)(c.V0+25384));
            c.V1 = (UInt32)((UInt32)((UInt32)(c.V1) | (UInt32)(43691)));
            ulong a0 = (ulong)((ulong)c.V0*(ulong)c.V1);
            c.LO = (uint)(a0);
            c.HI = (uint)((a0) >> 32);
            c.V0 = c.HI;
            c.V0 = (UInt32)((UInt32)(c.V0) >> 1);
            c.At = 2147942400;
            a.WriteU16((UInt32)(c.At+25384), (ushort)(UInt16)(c.V0));
            L603: ;
            c.V0 = a.ReadU16((UInt32)(c.A0));
            c.V0 = (UInt32)((int)((Int32)c.V0)+(Int32)(1));
            a.WriteU16((UInt32)(c.A0), (ushort)(UInt16)(c.V0));
            goto L619;
            L4858: ;
            c.A0 = 0;
            c.RA = 2149350236;
            Recompiled.SoTN_rbo5.func_8011690C_rbo5(c,m);
            goto L4856;
            // With S1 set, S0 is zeroed, which leads to L623. The tree below matches the exact S0
            // value: 4096 goes to L631, 8192 to L658, 12288 to L703, 16384 to L647, 24576 to
            // L4868, 32768 to L699, 36864 to L4876 and 49152 to L4865. Every other value,
            // including 0 and combinations such as 20480, falls to L623.
            L619: ;
            if( c.S1 != 0) {
                goto L4860;
            }
            c.V0 = 16384;
            goto L4861;
            L4860: ;
            c.V0 = 16384;
            c.S0 = 0;
            L4861: ;
            if( c.S0 == c.V0) {
                c.V0 = (UInt32)(c.S0 < 16385 ? 1 : 0);
                goto L647;
            }
            c.V0 = (UInt32)(c.S0 < 16385 ? 1 : 0);
            if( c.V0 == 0) {
                c.V0 = 4096;
                goto L4862;
            }
            c.V0 = 4096;
            if( c.S0 == c.V0) {
                c.V0 = (UInt32)(c.S0 < 4097 ? 1 : 0);
                goto L631;
            }
            c.V0 = (UInt32)(c.S0 < 4097 ? 1 : 0);
            if( c.V0 != 0) {
                c.V0 = 8192;
                goto L623;
            }
            c.V0 = 8192;
            if( c.S0 == c.V0) {
                c.V0 = 12288;
                goto L658;
            }
            c.V0 = 12288;
            if( c.S0 == c.V0) {
                c.V0 = 194;
                goto L703;
            }
            c.V0 = 194;
            goto L623;
            L4862: ;
            c.V0 = 32768;
            if( c.S0 == c.V0) {
                c.V0 = (UInt32)((UInt32)(c.V0) < (UInt32)(c.S0) ? 1 : 0);
                goto L699;
            }
            c.V0 = (UInt32)((UInt32)(c.V0) < (UInt32)(c.S0) ? 1 : 0);
            if( c.V0 == 0) {
                c.V0 = 36864;
                c.V0 = 24576;
                if( c.S0 != c.V0) {
                    goto L623;
                }
                goto L4868;
            }
            c.V0 = 36864;
            if( c.S0 == c.V0) {
                c.V0 = 49152;
                goto L4876;
            }
            c.V0 = 49152;
            if( c.S0 == c.V0) {
                goto L4865;
            }
            // Default for unmatched patterns. It sets animation 195 and puts the step back to 1,
            // so step 2 with no matching input returns to step 1.
            L623: ;
            c.A0 = 195;
            c.RA = 2149350376;
            Recompiled.SoTN_rbo5.SetDopplegangerAnim_rbo5(c,m);
            c.V0 = 1;
            c.At = 2147942400;
            a.WriteU16((UInt32)(c.At+25350), (ushort)(UInt16)(c.V0));
            goto L729;
            // Pattern 4096 sets the byte at +25476 to 194. The word at +25316 is forced to -81920
            // unless it is already lower, in which case DecelerateY_rbo5(4608) runs instead. L682
            // then calls func_8011690C_rbo5 with -128 (4294967168) and DecelerateX_rbo5(4608).
            L631: ;
            c.A0 = 4294836224;
            c.A0 = (UInt32)((UInt32)((UInt32)(c.A0) | (UInt32)(49152)));
            c.V0 = 2147942400;
            c.V0 = a.ReadU32((UInt32)(c.V0+25316));
            c.V1 = 194;
            c.At = 2147942400;
            a.WriteU8((UInt32)(c.At+25476), (byte)(c.V1));
            c.V0 = (UInt32)((Int32)(c.V0) < (Int32)(c.A0) ? 1 : 0);
            if( c.V0 != 0) {
                c.A0 = 4608;
                c.RA = 2149350444;
                Recompiled.SoTN_rbo5.DecelerateY_rbo5(c,m);
                c.A0 = 4294967168;
                goto L682;
            }
            c.At = 2147942400;
            a.WriteU32((UInt32)(c.At+25316), c.A0);
            c.A0 = 4294967168;
            goto L682;
            // Pattern 16384 picks byte 196 when bit 0 of the word at 2149384192+17216 is set, else
            // 197. The word at +25316 is raised to 81920 unless it is already above it, in which
            // case it decelerates, and func_8011690C_rbo5 receives 0.
            L647: ;
            c.V0 = 2149384192;
            c.V0 = a.ReadU32((UInt32)(c.V0+17216));
            c.V0 = (UInt32)((UInt32)((UInt32)(c.V0) & (UInt32)(1)));
            if( c.V0 != 0) {
                c.V0 = 196;
            }
            else {
                c.V0 = 196;
                c.V0 = 197;
            }
            c.At = 2147942400;
            a.WriteU8((UInt32)(c.At+25476), (byte)(c.V0));
            c.V1 = 65536;
            c.A0 = 2147942400;
            c.A0 = (UInt32)((UInt32)((int)((Int32)c.A0)+(Int32)(25316)));
            c.V0 = a.ReadU32((UInt32)(c.A0));
            c.V1 = (UInt32)((UInt32)((UInt32)(c.V1) | (UInt32)(16384)));
            c.V0 = (UInt32)((Int32)(c.V1) < (Int32)(c.V0) ? 1 : 0);
            if( c.V0 != 0) {
                c.A0 = 4608;
                c.RA = 2149350544;
                Recompiled.SoTN_rbo5.DecelerateY_rbo5(c,m);
                c.A0 = 0;
            }
            else {
                a.WriteU32((UInt32)(c.A0), c.V1);
                c.A0 = 0;
            }
            // Shared by the 4096 and 16384 patterns. A0 arrives as -128 or 0, and the horizontal
            // deceleration follows.
            L682: ;
            c.RA = 2149350568;
            Recompiled.SoTN_rbo5.func_8011690C_rbo5(c,m);
            c.A0 = 4608;
            c.RA = 2149350576;
            Recompiled.SoTN_rbo5.DecelerateX_rbo5(c,m);
            goto L729;
            // Pattern 8192 sets byte 194 and u16 +25324 = 0, then calls func_8011690C_rbo5(384).
            // The word at +25312 is set to 81920 unless it is above it, in which case both
            // decelerations run at L4856.
            L658: ;
            c.V0 = 194;
            c.At = 2147942400;
            a.WriteU8((UInt32)(c.At+25476), (byte)(c.V0));
            c.At = 2147942400;
            a.WriteU16((UInt32)(c.At+25324), (ushort)(UInt16)(0));
            c.A0 = 384;
            c.RA = 2149350612;
            Recompiled.SoTN_rbo5.func_8011690C_rbo5(c,m);
            c.V1 = 65536;
            c.V0 = 2147942400;
            c.V0 = a.ReadU32((UInt32)(c.V0+25312));
            c.V1 = (UInt32)((UInt32)((UInt32)(c.V1) | (UInt32)(16384)));
            c.V0 = (UInt32)((Int32)(c.V1) < (Int32)(c.V0) ? 1 : 0);
            if( c.V0 != 0) {
                goto L4856;
            }
            goto L4874;
            // Pattern 32768 mirrors 8192. It sets +25324 to 1, and the bound on +25312 is -81920,
            // applied unless the value is already lower.
            L699: ;
            c.V0 = 194;
            c.At = 2147942400;
            a.WriteU8((UInt32)(c.At+25476), (byte)(c.V0));
            c.V0 = 1;
            c.At = 2147942400;
            a.WriteU16((UInt32)(c.At+25324), (ushort)(UInt16)(c.V0));
            c.A0 = 384;
            c.RA = 2149350680;
            Recompiled.SoTN_rbo5.func_8011690C_rbo5(c,m);
            c.V1 = 4294836224;
            c.V0 = 2147942400;
            c.V0 = a.ReadU32((UInt32)(c.V0+25312));
            c.V1 = (UInt32)((UInt32)((UInt32)(c.V1) | (UInt32)(49152)));
            c.V0 = (UInt32)((Int32)(c.V0) < (Int32)(c.V1) ? 1 : 0);
            if( c.V0 == 0) {
                goto L4874;
            }
            // L4856 decelerates on both axes with 4608. L4874 stores the bound held in V1 to
            // +25312 and decelerates only vertically.
            L4856: ;
            c.A0 = 4608;
            c.RA = 2149350716;
            Recompiled.SoTN_rbo5.DecelerateX_rbo5(c,m);
            goto L4870;
            L4874: ;
            c.At = 2147942400;
            a.WriteU32((UInt32)(c.At+25312), c.V1);
            L4870: ;
            c.A0 = 4608;
            c.RA = 2149350740;
            Recompiled.SoTN_rbo5.DecelerateY_rbo5(c,m);
            goto L729;
            // Pattern 12288, where V0 still holds 194 from the dispatch test. It clears +25324 and
            // calls func_8011690C_rbo5(128). +25312 becomes 57344 (0xE000) unless it is above it,
            // in which case DecelerateX_rbo5(3072) runs. Both branches poll interrupts first.
            L703: ;
            c.At = 2147942400;
            a.WriteU8((UInt32)(c.At+25476), (byte)(c.V0));
            c.At = 2147942400;
            a.WriteU16((UInt32)(c.At+25324), (ushort)(UInt16)(0));
            c.A0 = 128;
            c.RA = 2149350772;
            Recompiled.SoTN_rbo5.func_8011690C_rbo5(c,m);
            c.V0 = 2147942400;
            c.V0 = a.ReadU32((UInt32)(c.V0+25312));
            c.V1 = 57344;
            c.V0 = (UInt32)((Int32)(c.V1) < (Int32)(c.V0) ? 1 : 0);
            if( c.V0 == 0) {
                goto L4871;
            }
            L4875: ;
            ZalriVel.Runtime.Interrupts.Poll(c,m);
            c.A0 = 3072;
            c.RA = 2149350804;
            Recompiled.SoTN_rbo5.DecelerateX_rbo5(c,m);
            c.V1 = 4294901760;
            goto L4872;
            L4871: ;
            ZalriVel.Runtime.Interrupts.Poll(c,m);
            c.At = 2147942400;
            a.WriteU32((UInt32)(c.At+25312), c.V1);
            c.V1 = 4294901760;
            // V1 becomes 0xFFFF2000, which is -57344. +25316 is set to it unless it is already
            // lower, in which case DecelerateY_rbo5(3072) runs at L4877.
            L4872: ;
            c.A0 = 2147942400;
            c.A0 = (UInt32)((UInt32)((int)((Int32)c.A0)+(Int32)(25316)));
            c.V0 = a.ReadU32((UInt32)(c.A0));
            c.V1 = (UInt32)((UInt32)((UInt32)(c.V1) | (UInt32)(8192)));
            c.V0 = (UInt32)((Int32)(c.V0) < (Int32)(c.V1) ? 1 : 0);
            if( c.V0 != 0) {
                goto L4877;
            }
            a.WriteU32((UInt32)(c.A0), c.V1);
            goto L729;
            // Pattern 36864 mirrors 12288 with +25324 = 1 and bound -57344 on +25312. It reuses
            // L4875 and L4871, whose store writes V1, here -57344.
            L4876: ;
            c.V0 = 194;
            c.At = 2147942400;
            a.WriteU8((UInt32)(c.At+25476), (byte)(c.V0));
            c.V0 = 1;
            c.At = 2147942400;
            a.WriteU16((UInt32)(c.At+25324), (ushort)(UInt16)(c.V0));
            c.A0 = 128;
            c.RA = 2149350892;
            Recompiled.SoTN_rbo5.func_8011690C_rbo5(c,m);
            c.V1 = 4294901760;
            c.V0 = 2147942400;
            c.V0 = a.ReadU32((UInt32)(c.V0+25312));
            c.V1 = (UInt32)((UInt32)((UInt32)(c.V1) | (UInt32)(8192)));
            c.V0 = (UInt32)((Int32)(c.V0) < (Int32)(c.V1) ? 1 : 0);
            if( c.V0 != 0) {
                goto L4875;
            }
            goto L4871;
            // Pattern 24576 picks byte 196 or 197 from bit 0 of +17216, clears +25324 and calls
            // func_8011690C_rbo5(0). +25312 rises to 57344 unless it is above it, and +25316 rises
            // to 114688 (65536 | 49152) unless it is above it. Either overshoot calls a
            // deceleration with 3072.
            L4868: ;
            c.V0 = 2149384192;
            c.V0 = a.ReadU32((UInt32)(c.V0+17216));
            c.V0 = (UInt32)((UInt32)((UInt32)(c.V0) & (UInt32)(1)));
            if( c.V0 != 0) {
                c.V0 = 196;
            }
            else {
                c.V0 = 196;
                c.V0 = 197;
            }
            c.At = 2147942400;
            a.WriteU8((UInt32)(c.At+25476), (byte)(c.V0));
            c.At = 2147942400;
            a.WriteU16((UInt32)(c.At+25324), (ushort)(UInt16)(0));
            c.A0 = 0;
            c.RA = 2149350980;
            Recompiled.SoTN_rbo5.func_8011690C_rbo5(c,m);
            c.V0 = 2147942400;
            c.V0 = a.ReadU32((UInt32)(c.V0+25312));
            c.V1 = 57344;
            c.V0 = (UInt32)((Int32)(c.V1) < (Int32)(c.V0) ? 1 : 0);
            if( c.V0 != 0) {
                c.A0 = 3072;
                c.RA = 2149351012;
                Recompiled.SoTN_rbo5.DecelerateX_rbo5(c,m);
                c.V1 = 65536;
            }
            else {
                c.At = 2147942400;
                a.WriteU32((UInt32)(c.At+25312), c.V1);
                c.V1 = 65536;
            }
            c.A0 = 2147942400;
            c.A0 = (UInt32)((UInt32)((int)((Int32)c.A0)+(Int32)(25316)));
            c.V0 = a.ReadU32((UInt32)(c.A0));
            c.V1 = (UInt32)((UInt32)((UInt32)(c.V1) | (UInt32)(49152)));
            c.V0 = (UInt32)((Int32)(c.V1) < (Int32)(c.V0) ? 1 : 0);
            if( c.V0 != 0) {
                goto L4877;
            }
            a.WriteU32((UInt32)(c.A0), c.V1);
            goto L729;
            // Pattern 49152 matches 24576 except that +25324 is 1 and +25312 is lowered to -57344
            // unless it is already below it. The +25316 bound of 114688 applies in the same way.
            L4865: ;
            c.V0 = 2149384192;
            c.V0 = a.ReadU32((UInt32)(c.V0+17216));
            c.V0 = (UInt32)((UInt32)((UInt32)(c.V0) & (UInt32)(1)));
            if( c.V0 != 0) {
                c.V0 = 196;
            }
            else {
                c.V0 = 196;
                c.V0 = 197;
            }
            c.At = 2147942400;
            a.WriteU8((UInt32)(c.At+25476), (byte)(c.V0));
            c.V0 = 1;
            c.At = 2147942400;
            a.WriteU16((UInt32)(c.At+25324), (ushort)(UInt16)(c.V0));
            c.A0 = 0;
            c.RA = 2149351124;
            Recompiled.SoTN_rbo5.func_8011690C_rbo5(c,m);
            c.V1 = 4294901760;
            c.V0 = 2147942400;
            c.V0 = a.ReadU32((UInt32)(c.V0+25312));
            c.V1 = (UInt32)((UInt32)((UInt32)(c.V1) | (UInt32)(8192)));
            c.V0 = (UInt32)((Int32)(c.V0) < (Int32)(c.V1) ? 1 : 0);
            if( c.V0 != 0) {
                c.A0 = 3072;
                c.RA = 2149351160;
                Recompiled.SoTN_rbo5.DecelerateX_rbo5(c,m);
                c.V1 = 65536;
            }
            else {
                c.At = 2147942400;
                a.WriteU32((UInt32)(c.At+25312), c.V1);
                c.V1 = 65536;
            }
            c.A0 = 2147942400;
            c.A0 = (UInt32)((UInt32)((int)((Int32)c.A0)+(Int32)(25316)));
            c.V0 = a.ReadU32((UInt32)(c.A0));
            c.V1 = (UInt32)((UInt32)((UInt32)(c.V1) | (UInt32)(49152)));
            c.V0 = (UInt32)((Int32)(c.V1) < (Int32)(c.V0) ? 1 : 0);
            if( c.V0 == 0) {
                goto L4878;
            }
            L4877: ;
            c.A0 = 3072;
            c.RA = 2149351216;
            Recompiled.SoTN_rbo5.DecelerateY_rbo5(c,m);
            goto L729;
            L4878: ;
            a.WriteU32((UInt32)(c.A0), c.V1);
            goto L729;
            // Step 3 ends early when a bit of the word at 2149384192+17216 is set: value 8 when
            // +25324 is nonzero, value 4 otherwise. V0 is 8 on both routes into L4849.
            L715: ;
            c.V0 = 2147942400;
            c.V0 = a.ReadU16((UInt32)(c.V0+25324));
            if( c.V0 != 0) {
                goto L4848;
            }
            c.V0 = 2149384192;
            c.V0 = a.ReadU32((UInt32)(c.V0+17216));
            c.V0 = (UInt32)((UInt32)((UInt32)(c.V0) & (UInt32)(4)));
            if( c.V0 != 0) {
                c.V0 = 8;
                goto L4849;
            }
            c.V0 = 8;
            goto L4850;
            L4848: ;
            c.V0 = 2149384192;
            c.V0 = a.ReadU32((UInt32)(c.V0+17216));
            c.V0 = (UInt32)((UInt32)((UInt32)(c.V0) & (UInt32)(8)));
            if( c.V0 != 0) {
                goto L4849;
            }
            c.V0 = 8;
            goto L4850;
            // Stores 8 at 17164 and calls BatFormFinished_rbo5. It then calls the two functions
            // whose addresses are read from 2147745792-14400 and -14372, with A0 = 2 and 1604, so
            // the words stored there decide what runs.
            L4849: ;
            c.At = 2149384192;
            a.WriteU32((UInt32)(c.At+17164), c.V0);
            c.RA = 2149351324;
            Recompiled.SoTN_rbo5.BatFormFinished_rbo5(c,m);
            c.V0 = 2147745792;
            c.V0 = a.ReadU32((UInt32)(c.V0-14400));
            c.A0 = 2;
            c.RA = 2149351344;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c,m,c.V0);
            c.V0 = 2147745792;
            c.V0 = a.ReadU32((UInt32)(c.V0-14372));
            c.A0 = 1604;
            c.RA = 2149351364;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c,m,c.V0);
            c.At = 2147942400;
            // Clears +25312, and L4851 then stores 32 at 17180 and clears 17172.
            a.WriteU32((UInt32)(c.At+25312), 0);
            c.V0 = 32;
            goto L4851;
            // Without the early-exit bit, the countdown at 2149384192+13080 is decremented. At 0
            // it stores 8 and 32 as above but skips the pointer calls. Otherwise steering runs at
            // L4853. From 64, the 64th decrement reaches 0.
            L4850: ;
            c.V0 = 2149384192;
            c.V0 = a.ReadU32((UInt32)(c.V0+13080));
            c.V0 = (UInt32)((int)((Int32)c.V0)-(Int32)(1));
            c.At = 2149384192;
            a.WriteU32((UInt32)(c.At+13080), c.V0);
            if( c.V0 != 0) {
                c.S1 = (UInt32)((UInt32)((UInt32)(c.S0) & (UInt32)(4096)));
                goto L4853;
            }
            c.S1 = (UInt32)((UInt32)((UInt32)(c.S0) & (UInt32)(4096)));
            c.V0 = 8;
            c.At = 2149384192;
            a.WriteU32((UInt32)(c.At+17164), c.V0);
            c.RA = 2149351432;
            Recompiled.SoTN_rbo5.BatFormFinished_rbo5(c,m);
            c.V0 = 32;
            L4851: ;
            c.At = 2149384192;
            a.WriteU32((UInt32)(c.At+17180), c.V0);
            c.At = 2149384192;
            a.WriteU32((UInt32)(c.At+17172), 0);
            goto L729;
            // S0 still holds the input bits, because the L619 zeroing is not on the step-3 path.
            // Bit 4096 subtracts 8192 from +25316 and bit 16384 adds 8192, so both together
            // cancel. Without bit 4096, func_8011690C_rbo5 gets 384 instead of 128. With neither
            // bit (mask 20480), DecelerateY_rbo5(8192) runs.
            L4853: ;
            if( c.S1 == 0) {
                c.A0 = 128;
            }
            else {
                c.A0 = 128;
                c.V1 = 2147942400;
                c.V1 = (UInt32)((UInt32)((UInt32)((UInt32)(c.V1))+((UInt32)(25316))));
                c.V0 = a.ReadU32((UInt32)(c.V1));
                c.V0 = (UInt32)((int)((Int32)c.V0)-(Int32)(8192));
                a.WriteU32((UInt32)(c.V1), c.V0);
                c.RA = 2149351496;
                Recompiled.SoTN_rbo5.func_8011690C_rbo5(c,m);
            }
            c.V0 = (UInt32)((UInt32)((UInt32)(c.S0) & (UInt32)(16384)));
            if( c.V0 != 0) {
                c.V1 = 2147942400;
                c.V1 = (UInt32)((UInt32)((UInt32)((UInt32)(c.V1))+((UInt32)(25316))));
                c.V0 = a.ReadU32((UInt32)(c.V1));
                c.V0 = (UInt32)((int)((Int32)c.V0)+(Int32)(8192));
                a.WriteU32((UInt32)(c.V1), c.V0);
            }
            if( c.S1 != 0) {
                c.V0 = (UInt32)((UInt32)((UInt32)(c.S0) & (UInt32)(20480)));
            }
            else {
                c.V0 = (UInt32)((UInt32)((UInt32)(c.S0) & (UInt32)(20480)));
                c.A0 = 384;
                c.RA = 2149351548;
                Recompiled.SoTN_rbo5.func_8011690C_rbo5(c,m);
                c.V0 = (UInt32)((UInt32)((UInt32)(c.S0) & (UInt32)(20480)));
            }
            if( c.V0 == 0) {
                c.A0 = 8192;
                c.RA = 2149351568;
                Recompiled.SoTN_rbo5.DecelerateY_rbo5(c,m);
            }
            // With bit 2048 of +17216 set, +25316 is written as 393216 exactly when "bit 1024 set"
            // matches "+25324 nonzero". For example, bit 1024 clear with +25324 = 0 writes, while
            // bit 1024 clear with +25324 = 1 skips.
            c.V1 = 2149384192;
            c.V1 = a.ReadU32((UInt32)(c.V1+17216));
            c.V0 = (UInt32)((UInt32)((UInt32)(c.V1) & (UInt32)(2048)));
            if( c.V0 == 0) {
                c.V0 = (UInt32)((UInt32)((UInt32)(c.V1) & (UInt32)(32768)));
                goto L4883;
            }
            c.V0 = (UInt32)((UInt32)((UInt32)(c.V1) & (UInt32)(32768)));
            c.V0 = 2147942400;
            c.V0 = a.ReadU16((UInt32)(c.V0+25324));
            if( c.V0 == 0) {
                c.V0 = (UInt32)((UInt32)((UInt32)(c.V1) & (UInt32)(1024)));
                goto L4887;
            }
            c.V0 = (UInt32)((UInt32)((UInt32)(c.V1) & (UInt32)(1024)));
            if( c.V0 != 0) {
                c.V0 = 393216;
                goto L4881;
            }
            c.V0 = 393216;
            c.V0 = (UInt32)((UInt32)((UInt32)(c.V1) & (UInt32)(32768)));
            goto L4883;
            L4887: ;
            if( c.V0 != 0) {
                c.V0 = 393216;
                goto L4882;
            }
            c.V0 = 393216;
            L4881: ;
            c.At = 2147942400;
            a.WriteU32((UInt32)(c.At+25316), c.V0);
            L4882: ;
            c.V1 = 2149384192;
            c.V1 = a.ReadU32((UInt32)(c.V1+17216));
            c.V0 = (UInt32)((UInt32)((UInt32)(c.V1) & (UInt32)(32768)));
            L4883: ;
            // Applies the same parity rule with bits 32768 and 16384, writing -393216 (4294574080)
            // to +25316.
            if( c.V0 == 0) {
                goto L4885;
            }
            c.V0 = 2147942400;
            c.V0 = a.ReadU16((UInt32)(c.V0+25324));
            if( c.V0 == 0) {
                c.V0 = (UInt32)((UInt32)((UInt32)(c.V1) & (UInt32)(16384)));
                goto L4888;
            }
            c.V0 = (UInt32)((UInt32)((UInt32)(c.V1) & (UInt32)(16384)));
            if( c.V0 != 0) {
                c.V0 = 4294574080;
                goto L4884;
            }
            c.V0 = 4294574080;
            goto L4885;
            L4888: ;
            if( c.V0 != 0) {
                c.V0 = 4294574080;
                goto L4885;
            }
            c.V0 = 4294574080;
            L4884: ;
            c.At = 2147942400;
            a.WriteU32((UInt32)(c.At+25316), c.V0);
            L4885: ;
            // Clamps +25316 to [-393216, 393216]. For example, 500000 becomes 393216, and -400000
            // becomes -393216.
            c.V1 = 2147942400;
            c.V1 = (UInt32)((UInt32)((UInt32)((UInt32)(c.V1))+((UInt32)(25316))));
            c.V0 = a.ReadU32((UInt32)(c.V1));
            c.A0 = 4294574080;
            c.V0 = (UInt32)((Int32)(c.V0) < (Int32)(c.A0) ? 1 : 0);
            if( c.V0 != 0) {
                a.WriteU32((UInt32)(c.V1), c.A0);
            }
            c.V0 = a.ReadU32((UInt32)(c.V1));
            c.A0 = 393216;
            c.V0 = (UInt32)((Int32)(c.A0) < (Int32)(c.V0) ? 1 : 0);
            if( c.V0 == 0) {
                c.V0 = 2863267840;
            }
            else {
                c.V0 = 2863267840;
                a.WriteU32((UInt32)(c.V1), c.A0);
            }
            // Tests whether the word at 2147745792-14140 is a multiple of 3. It divides by 3 as
            // above and compares 3 × quotient with the original. For 7: 2 × 3 = 6 ≠ 7, so it
            // skips. For 9 it continues and spawns factory 65.
            c.A0 = 2147745792;
            c.A0 = a.ReadU32((UInt32)(c.A0-14140));
            c.V0 = (UInt32)((UInt32)((UInt32)(c.V0) | (UInt32)(43691)));
            ulong b0 = (ulong)((ulong)c.A0*(ulong)c.V0);
            c.LO = (uint)(b0);
            c.HI = (uint)((b0) >> 32);
            c.V1 = c.HI;
            c.V1 = (UInt32)((UInt32)(c.V1) >> 1);
            c.V0 = (UInt32)((UInt32)(c.V1) << 1);
            c.V0 = (UInt32)(c.V0 + c.V1);
            if( c.A0 != c.V0) {
                c.A1 = 65;
                goto L729;
            }
            c.A1 = 65;
            c.A0 = 2147942400;
            c.A0 = a.ReadU32((UInt32)(c.A0-15432));
            c.A2 = 0;
            c.RA = 2149351832;
            Recompiled.SoTN_rbo5.CreateEntFactoryFromEntity_rbo5(c,m);
            // S0 becomes the address 2149384192+17216 so the flags can be re-read after each call.
            // Bit 1 adds factory 0x90045 (589824 | 69).
            c.S0 = 2149384192;
            c.S0 = (UInt32)((UInt32)((int)((Int32)c.S0)+(Int32)(17216)));
            c.V0 = a.ReadU32((UInt32)(c.S0));
            c.V0 = (UInt32)((UInt32)((UInt32)(c.V0) & (UInt32)(1)));
            if( c.V0 == 0) {
                c.A1 = 589824;
            }
            else {
                c.A1 = 589824;
                c.A0 = 2147942400;
                c.A0 = a.ReadU32((UInt32)(c.A0-15432));
                c.A1 = (UInt32)((UInt32)((UInt32)(c.A1) | (UInt32)(69)));
                c.A2 = 0;
                c.RA = 2149351880;
                Recompiled.SoTN_rbo5.CreateEntFactoryFromEntity_rbo5(c,m);
            }
            // Bit 2 adds factory 0x10004 while +25310 and +25306 are temporarily shifted. +25310
            // moves by -8, and +25306 moves by S0, which is 3 when +25324 is 0 and -3 (4294967293)
            // otherwise. Both are restored after the call; for example, 100 → 97 → 100 with S0 =
            // -3.
            c.V0 = a.ReadU32((UInt32)(c.S0));
            c.V0 = (UInt32)((UInt32)((UInt32)(c.V0) & (UInt32)(2)));
            if( c.V0 == 0) {
                goto L729;
            }
            c.V0 = 2147942400;
            c.V0 = a.ReadU16((UInt32)(c.V0+25324));
            if( c.V0 == 0) {
                c.S0 = 3;
            }
            else {
                c.S0 = 3;
                c.S0 = 4294967293;
            }
            c.A1 = 65536;
            c.A1 = (UInt32)((UInt32)((UInt32)(c.A1) | (UInt32)(4)));
            // The entity pointer is read before the shift, but the factory call runs while the
            // shifted values are in memory.
            c.A0 = 2147942400;
            c.A0 = a.ReadU32((UInt32)(c.A0-15432));
            c.V0 = 2147942400;
            c.V0 = a.ReadU16((UInt32)(c.V0+25310));
            c.V1 = 2147942400;
            c.V1 = a.ReadU16((UInt32)(c.V1+25306));
            c.V0 = (UInt32)((int)((Int32)c.V0)-(Int32)(8));
            c.V1 = (UInt32)(c.S0 + c.V1);
            c.At = 2147942400;
            a.WriteU16((UInt32)(c.At+25310), (ushort)(UInt16)(c.V0));
            c.At = 2147942400;
            a.WriteU16((UInt32)(c.At+25306), (ushort)(UInt16)(c.V1));
            c.A2 = 0;
            c.RA = 2149351988;
            Recompiled.SoTN_rbo5.CreateEntFactoryFromEntity_rbo5(c,m);
            c.V0 = 2147942400;
            c.V0 = a.ReadU16((UInt32)(c.V0+25310));
            c.V1 = 2147942400;
            c.V1 = a.ReadU16((UInt32)(c.V1+25306));
            c.V0 = (UInt32)((int)((Int32)c.V0)+(Int32)(8));
            c.V1 = (UInt32)(c.V1 - c.S0);
            c.At = 2147942400;
            a.WriteU16((UInt32)(c.At+25310), (ushort)(UInt16)(c.V0));
            c.At = 2147942400;
            a.WriteU16((UInt32)(c.At+25306), (ushort)(UInt16)(c.V1));
            // Tail. When the signed word at 2149384192+16364 is nonzero, +25312 is cleared if
            // positive. The counter then moves one toward zero while the u16 at offset 6 of the
            // pointer at 2147942400-15432 moves one the other way. Counter 3 with field 10 gives 2
            // and 11; counter -2 gives -1 and 9.
            L729: ;
            c.A0 = 2149384192;
            c.A0 = a.ReadU32((UInt32)(c.A0+16364));
            if( c.A0 == 0) {
                goto L1753;
            }
            c.V1 = 2147942400;
            c.V1 = (UInt32)((UInt32)((UInt32)((UInt32)(c.V1))+((UInt32)(25312))));
            c.V0 = a.ReadU32((UInt32)(c.V1));
            if( (int)c.V0 <= 0) {
                c.A1 = c.A0;
            }
            else {
                c.A1 = c.A0;
                a.WriteU32((UInt32)(c.V1), 0);
            }
            if( (int)c.A1 <= 0) {
                // Both branches compute A0 + 1. The positive branch replaces it with A1 - 1 before
                // storing.
                c.A0 = (UInt32)((int)((Int32)c.A0)+(Int32)(1));
            }
            else {
                c.A0 = (UInt32)((int)((Int32)c.A0)+(Int32)(1));
                c.V0 = 2147942400;
                c.V0 = a.ReadU32((UInt32)(c.V0-15432));
                c.V1 = a.ReadU16((UInt32)(c.V0+6));
                c.A0 = (UInt32)(c.A1 - 1);
                c.At = 2149384192;
                a.WriteU32((UInt32)(c.At+16364), c.A0);
                c.V1 = (UInt32)((int)((Int32)c.V1)+(Int32)(1));
                goto L4886;
            }
            c.V0 = 2147942400;
            c.V0 = a.ReadU32((UInt32)(c.V0-15432));
            c.V1 = a.ReadU16((UInt32)(c.V0+6));
            c.At = 2149384192;
            a.WriteU32((UInt32)(c.At+16364), c.A0);
            c.V1 = (UInt32)((int)((Int32)c.V1)-(Int32)(1));
            L4886: ;
            a.WriteU16((UInt32)(c.V0+6), (ushort)(UInt16)(c.V1));
            // Single exit reached by all paths. It reloads RA, S1 and S0 from the frame and
            // releases the 32 bytes; V0 keeps whatever the taken path left in it.
            L1753: ;
            c.RA = a.ReadU32((UInt32)(c.SP+24));
            c.S1 = a.ReadU32((UInt32)(c.SP+20));
            c.S0 = a.ReadU32((UInt32)(c.SP+16));
            c.SP = (UInt32)((UInt32)((int)((Int32)c.SP)+(Int32)(32)));
        }
    }
}
