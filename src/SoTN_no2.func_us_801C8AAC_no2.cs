/*
 * Routines that update entities and lay out linked parts, all working on a shared register context
 * (arguments in A0–A3, result in V0) and emulated memory, with RA and any S registers a routine
 * uses saved on the emulated stack at SP and restored before it returns. One routine sets an
 * entity up from a 12-byte table record, moves it, and may spawn a child; another prints five
 * values and flips display buffers; a third waits on the pad while redrawing. Most of the rest
 * place parts at polar offsets, each part holding two position words at +0/+4, an angle at +156, a
 * signed length at +158, a linked-part pointer at +160, a computed angle at +164 and a flag byte
 * at +168. A global structure's halfword +20 negates angles (and the x difference) in every
 * placement. The last routine steps a 16-bit value toward a target.
 */
using System;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_no2 {
        /// <summary>
        /// Per-call update for the entity at A0 (kept in S0). Setup runs only when +44 is zero:
        /// InitializeEntity_no2, then seeding from a table record chosen by the index at +48. After
        /// that it always moves the entity, adds 4096 to +12 and advances +30, and on some calls
        /// spawns a child or calls a function pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801C8AAC_no2(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 16U, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24U, c.RA);
            a.WriteU32(c.SP + 20U, c.S1);
            c.V0 = a.ReadU16(c.S0 + 44U);
            if (c.V0 == 0U) {
                c.A0 = 2149056512U;
                c.A0 = c.A0 + 2308U;
                c.RA = 2149354208U;
                InitializeEntity_no2(c, m);
                c.A1 = 2149056512U;
                c.A1 = c.A1 + 8448U;
                c.V1 = a.ReadU16(c.S0 + 48U);
                c.A0 = a.ReadU16(c.S0 + 48U);
                // (V1<<1)+V1, shifted left 2, is index*12, the record size; index 3 gives byte
                // offset 36 into the table at A1.
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.A1 = c.V0 + c.A1;
                c.V0 = a.ReadU16(c.S0 + 48U);
                c.V1 = a.ReadU16(c.S0 + 36U);
                // +86 gets index+18, +36 is increased by the index, and bit 30 (0x40000000) of the
                // word at +52 is set.
                c.V0 = c.V0 + 18U;
                a.WriteU16(c.S0 + 86U, (UInt16)(c.V0));
                c.V0 = a.ReadU32(c.S0 + 52U);
                c.V1 = c.V1 + c.A0;
                a.WriteU16(c.S0 + 36U, (UInt16)(c.V1));
                c.V1 = 1073741824U;
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S0 + 52U, c.V0);
                c.V0 = a.ReadU8(c.S0 + 25U);
                c.V1 = a.ReadU16(c.S0 + 20U);
                // Bit 2 of byte +25 is set on both paths; the branch only chooses the sign applied
                // to the record's first word.
                c.V0 = c.V0 | 4U;
                // When +20 is zero the record's first word is added to +8; otherwise it is
                // subtracted.
                if (c.V1 == 0U) {
                    a.WriteU8(c.S0 + 25U, (Byte)(c.V0));
                    c.V0 = a.ReadU32(c.S0 + 8U);
                    c.V1 = a.ReadU32(c.A1);
                    c.V0 = c.V0 + c.V1;
                }

                else {
                    a.WriteU8(c.S0 + 25U, (Byte)(c.V0));
                    c.V0 = a.ReadU32(c.S0 + 8U);
                    c.V1 = a.ReadU32(c.A1);
                    c.V0 = c.V0 - c.V1;
                }

                a.WriteU32(c.S0 + 8U, c.V0);
                // The record's second word is added to +12 whatever +20 holds.
                c.V0 = a.ReadU32(c.S0 + 12U);
                c.V1 = a.ReadU32(c.A1 + 4U);
                c.V0 = c.V0 + c.V1;
                a.WriteU32(c.S0 + 12U, c.V0);
            }

            // Runs on every call, whether or not setup ran.
            c.RA = 2149354364U;
            MoveEntity_no2(c, m);
            c.V0 = a.ReadU32(c.S0 + 12U);
            c.V1 = a.ReadU16(c.S0 + 48U);
            c.V0 = c.V0 + 4096U;
            a.WriteU32(c.S0 + 12U, c.V0);
            // Same index*12 offset; reading at base+8456 rather than +8448 takes the halfword at
            // offset 8 of that record, which is added to +30.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = a.ReadU16(c.S0 + 30U);
            c.At = 2149056512U;
            c.At = c.At + c.V0;
            c.A0 = a.ReadU16(c.At + 8456U);
            c.V0 = a.ReadU16(c.S0 + 48U);
            c.V1 = c.V1 + c.A0;
            // Only indices that are multiples of 4 reach the spawn test; the +30 update is stored
            // on both paths.
            c.V0 = c.V0 & 3U;
            if (c.V0 != 0U) {
                a.WriteU16(c.S0 + 30U, (UInt16)(c.V1));
            }

            else {
                a.WriteU16(c.S0 + 30U, (UInt16)(c.V1));
                c.V1 = a.ReadU16(c.S0 + 48U);
                c.V0 = 2147745792U;
                c.V0 = a.ReadU32(c.V0 - 13928U);
                // The test is (global word - index/4) & 7 == 0, so it passes once per 8 values of
                // that word, and index groups pass on different values. Index 4 passes at 9, 17,
                // 25…; index 8 passes at 10, 18….
                c.V1 = c.V1 >> 2;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 & 7U;
                if (c.V0 == 0U) {
                    c.A0 = 2148007936U;
                    c.A0 = c.A0 - 10152U;
                    c.A1 = c.A0 + 6016U;
                    c.RA = 2149354476U;
                    // The value returned in V0 is used as the child's address, and zero skips
                    // creation.
                    Dispatcher.Call(c, m, 2149303196U);
                    c.S1 = c.V0;
                    if (c.S1 == 0U) {
                        c.A0 = 2U;
                    }

                    else {
                        c.A0 = 2U;
                        c.A1 = c.S0;
                        c.A2 = c.S1;
                        c.RA = 2149354500U;
                        // CreateEntityFromEntity_no2 gets 2 in A0, the parent in A1 and the child
                        // in A2. The child's +48 then gets bit 0 of the next call's result, and
                        // its +36 becomes the parent's +36 plus one.
                        CreateEntityFromEntity_no2(c, m);
                        c.RA = 2149354508U;
                        Dispatcher.Call(c, m, 2149287700U);
                        c.V0 = c.V0 & 1U;
                        a.WriteU16(c.S1 + 48U, (UInt16)(c.V0));
                        c.V0 = a.ReadU16(c.S0 + 36U);
                        c.V0 = c.V0 + 1U;
                        a.WriteU16(c.S1 + 36U, (UInt16)(c.V0));
                    }
                }
            }

            // Only index 0 can reach this call, and only when the global word's low three bits are
            // zero. The target is a function pointer read from memory and is called with 1619 in
            // A0.
            c.V0 = a.ReadU16(c.S0 + 48U);
            if (c.V0 == 0U) {
                c.V0 = 2147745792U;
                c.V0 = a.ReadU32(c.V0 - 13928U);
                c.V0 = c.V0 & 7U;
                if (c.V0 == 0U) {
                    c.V0 = 2147745792U;
                    c.V0 = a.ReadU32(c.V0 - 14372U);
                    c.A0 = 1619U;
                    c.RA = 2149354592U;
                    Dispatcher.Call(c, m, c.V0);
                }
            }

            c.RA = a.ReadU32(c.SP + 24U);
            c.S1 = a.ReadU32(c.SP + 20U);
            c.S0 = a.ReadU32(c.SP + 16U);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Prints five words with FntPrint, then advances a global buffer pointer. It waits for
        /// drawing and vertical sync, installs the draw environment at pointer+4 and the display
        /// environment at pointer+96, and flushes the font stream with -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CD658_no2(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            // The global is replaced by the word it points at, so the first word of each buffer
            // links to the next and each call steps one buffer along.
            c.V0 = 2147942400U;
            c.V0 = a.ReadU32(c.V0 - 15492U);
            c.A1 = 2149384192U;
            c.A1 = a.ReadU32(c.A1 - 768U);
            c.SP = c.SP - 24;
            a.WriteU32(c.SP + 16U, c.RA);
            c.V0 = a.ReadU32(c.V0);
            c.A0 = 2149253120U;
            c.A0 = c.A0 + 12772U;
            c.At = 2147942400U;
            a.WriteU32(c.At - 15492U, c.V0);
            c.RA = 2149354668U;
            SoTN_main.FntPrint(c, m);
            // The printed values come from five consecutive words (base-768 through base-752),
            // each paired with a format string 8 bytes beyond the previous one.
            c.A1 = 2149384192U;
            c.A1 = a.ReadU32(c.A1 - 764U);
            c.A0 = 2149253120U;
            c.A0 = c.A0 + 12780U;
            c.RA = 2149354692U;
            SoTN_main.FntPrint(c, m);
            c.A1 = 2149384192U;
            c.A1 = a.ReadU32(c.A1 - 760U);
            c.A0 = 2149253120U;
            c.A0 = c.A0 + 12788U;
            c.RA = 2149354716U;
            SoTN_main.FntPrint(c, m);
            c.A1 = 2149384192U;
            c.A1 = a.ReadU32(c.A1 - 756U);
            c.A0 = 2149253120U;
            c.A0 = c.A0 + 12796U;
            c.RA = 2149354740U;
            SoTN_main.FntPrint(c, m);
            c.A1 = 2149384192U;
            c.A1 = a.ReadU32(c.A1 - 752U);
            c.A0 = 2149253120U;
            c.A0 = c.A0 + 12804U;
            c.RA = 2149354764U;
            SoTN_main.FntPrint(c, m);
            c.A0 = 0U;
            c.RA = 2149354772U;
            // DrawSync(0) then VSync(0) come before PutDrawEnv and PutDispEnv, so the environments
            // change only after drawing finishes and at a vertical sync.
            SoTN_main.DrawSync(c, m);
            c.A0 = 0U;
            c.RA = 2149354780U;
            SoTN_main.VSync(c, m);
            // A0 is reloaded from the global, so the pointer advanced at the start is the one
            // whose +4 and +96 are used.
            c.A0 = 2147942400U;
            c.A0 = a.ReadU32(c.A0 - 15492U);
            c.A0 = c.A0 + 4U;
            c.RA = 2149354796U;
            SoTN_main.PutDrawEnv(c, m);
            c.A0 = 2147942400U;
            c.A0 = a.ReadU32(c.A0 - 15492U);
            c.A0 = c.A0 + 96U;
            c.RA = 2149354812U;
            SoTN_main.PutDispEnv(c, m);
            c.A0 = 4294967295U;
            c.RA = 2149354820U;
            SoTN_main.FntFlush(c, m);
            c.RA = a.ReadU32(c.SP + 16U);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Waits until every button is released (first loop, while PadRead(0) is nonzero) and then
        /// until one is pressed (second loop, while it is zero). func_801CD658 prints and flips on
        /// every pass, and Interrupts.Poll runs before each read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CD734_no2(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 24;
            a.WriteU32(c.SP + 16U, c.RA);
            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = 0U;
                c.RA = 2149354852U;
                SoTN_main.PadRead(c, m);
                if (c.V0 == 0U) {
                    break;
                }

                c.RA = 2149354868U;
                func_801CD658_no2(c, m);
            }

            while (true) {
                Interrupts.Poll(c, m);
                c.A0 = 0U;
                c.RA = 2149354884U;
                SoTN_main.PadRead(c, m);
                if (c.V0 != 0U) {
                    break;
                }

                c.RA = 2149354900U;
                func_801CD658_no2(c, m);
            }

            c.RA = a.ReadU32(c.SP + 16U);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Copies the two position words at A0 into A3, then subtracts (A1*rsin(A2))&lt;&lt;4 from
        /// the first and adds (A1*rcos(A2))&lt;&lt;4 to the second. A3 may be a part or a stack
        /// buffer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CD78C_no2(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32;
            c.V0 = 2147942400U;
            c.V0 = a.ReadU32(c.V0 - 15432U);
            c.T0 = c.A0;
            a.WriteU32(c.SP + 24U, c.S2);
            c.S2 = c.A1;
            a.WriteU32(c.SP + 20U, c.S1);
            c.S1 = c.A3;
            a.WriteU32(c.SP + 28U, c.RA);
            a.WriteU32(c.SP + 16U, c.S0);
            // When halfword +20 of the global structure is nonzero the angle is negated, mirroring
            // the offset.
            c.V0 = a.ReadU16(c.V0 + 20U);
            if (c.V0 == 0U) {
                c.S0 = c.A2;
            }

            else {
                c.S0 = c.A2;
                c.S0 = 0U - c.A2;
            }

            // Both words are read before either is written, so A0 and A3 may be the same address.
            c.V0 = a.ReadU32(c.T0);
            c.V1 = a.ReadU32(c.T0 + 4U);
            a.WriteU32(c.S1, c.V0);
            a.WriteU32(c.S1 + 4U, c.V1);
            // Shifting left then arithmetically right by 16 keeps the angle's low 16 bits as a
            // signed value; 0x0000FFFF becomes -1.
            c.S0 = c.S0 << 16;
            c.S0 = (UInt32)((Int32)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149355016U;
            SoTN_main.rsin(c, m);
            {
                // Signed 32x32 product into HI:LO; only LO is used, so products wider than 32 bits
                // wrap.
                Int64 _p = (Int64)((Int32)c.S2) * (Int64)((Int32)c.V0);
                c.LO = (UInt32)_p;
                c.HI = (UInt32)(_p >> 32);
            }

            c.A0 = c.S0;
            c.V1 = a.ReadU32(c.S1);
            c.V0 = c.LO;
            // For radius 2 and a sine result of 1000, the first word moves by -(2000<<4) = -32000.
            c.V0 = c.V0 << 4;
            c.V1 = c.V1 - c.V0;
            a.WriteU32(c.S1, c.V1);
            c.RA = 2149355048U;
            SoTN_main.rcos(c, m);
            {
                Int64 _p = (Int64)((Int32)c.S2) * (Int64)((Int32)c.V0);
                c.LO = (UInt32)_p;
                c.HI = (UInt32)(_p >> 32);
            }

            // A0 still holds the angle for rcos because it was reloaded from S0 after rsin.
            c.V1 = a.ReadU32(c.S1 + 4U);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S1 + 4U, c.V0);
            c.RA = a.ReadU32(c.SP + 28U);
            c.S2 = a.ReadU32(c.SP + 24U);
            c.S1 = a.ReadU32(c.SP + 20U);
            c.S0 = a.ReadU32(c.SP + 16U);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Places the part at A0 at the position of its +160 part, offset by its own length (+158)
        /// at its own angle (+156), with the same math as func_801CD78C. If byte +168 is nonzero it
        /// prints signed +86, and it always sets bit 0 of +168 on exit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void polarPlacePart_no2(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V0 = 2147942400U;
            c.V0 = a.ReadU32(c.V0 - 15432U);
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 20U, c.S1);
            c.S1 = c.A0;
            a.WriteU32(c.SP + 24U, c.RA);
            a.WriteU32(c.SP + 16U, c.S0);
            c.V0 = a.ReadU16(c.V0 + 20U);
            // The angle is read unsigned, negated if mirrored, then sign-extended by the shift
            // pair.
            c.S0 = a.ReadU16(c.S1 + 156U);
            if (c.V0 != 0U) {
                c.S0 = 0U - c.S0;
            }

            c.V1 = a.ReadU32(c.S1 + 160U);
            c.S0 = c.S0 << 16;
            c.V0 = a.ReadU32(c.V1);
            c.S0 = (UInt32)((Int32)c.S0 >> 16);
            a.WriteU32(c.S1, c.V0);
            c.V0 = a.ReadU32(c.V1 + 4U);
            c.A0 = c.S0;
            a.WriteU32(c.S1 + 4U, c.V0);
            c.RA = 2149355184U;
            SoTN_main.rsin(c, m);
            // The length is sign-extended from 16 bits, so a negative length puts the part on the
            // opposite side.
            c.V1 = ((UInt32)((Int16)(a.ReadU16(c.S1 + 158U))));
            {
                Int64 _p = (Int64)((Int32)c.V1) * (Int64)((Int32)c.V0);
                c.LO = (UInt32)_p;
                c.HI = (UInt32)(_p >> 32);
            }

            c.A0 = c.S0;
            c.V1 = a.ReadU32(c.S1);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V1 = c.V1 - c.V0;
            a.WriteU32(c.S1, c.V1);
            c.RA = 2149355224U;
            SoTN_main.rcos(c, m);
            c.V1 = ((UInt32)((Int16)(a.ReadU16(c.S1 + 158U))));
            {
                Int64 _p = (Int64)((Int32)c.V1) * (Int64)((Int32)c.V0);
                c.LO = (UInt32)_p;
                c.HI = (UInt32)(_p >> 32);
            }

            // Byte +168 is tested before bit 0 is set below, so a part whose byte was zero on
            // entry skips the print this call but takes it on the next.
            c.A0 = a.ReadU8(c.S1 + 168U);
            c.V1 = a.ReadU32(c.S1 + 4U);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 + c.V1;
            if (c.A0 == 0U) {
                a.WriteU32(c.S1 + 4U, c.V0);
            }

            else {
                a.WriteU32(c.S1 + 4U, c.V0);
                c.A1 = ((UInt32)((Int16)(a.ReadU16(c.S1 + 86U))));
                c.A0 = 2149253120U;
                c.A0 = c.A0 + 12812U;
                c.RA = 2149355284U;
                SoTN_main.FntPrint(c, m);
            }

            c.V0 = a.ReadU8(c.S1 + 168U);
            c.V0 = c.V0 | 1U;
            a.WriteU8(c.S1 + 168U, (Byte)(c.V0));
            c.RA = a.ReadU32(c.SP + 24U);
            c.S1 = a.ReadU32(c.SP + 20U);
            c.S0 = a.ReadU32(c.SP + 16U);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Reverse of polarPlacePart_no2: the part at A0 stays put and its +160 part moves. That
        /// part takes A0's position offset with the length negated, so the first word grows by
        /// (len*sin)&lt;&lt;4 and the second shrinks by (len*cos)&lt;&lt;4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CD91C_no2(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.V0 = 2147942400U;
            c.V0 = a.ReadU32(c.V0 - 15432U);
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 24U, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 28U, c.RA);
            a.WriteU32(c.SP + 20U, c.S1);
            a.WriteU32(c.SP + 16U, c.S0);
            c.V0 = a.ReadU16(c.V0 + 20U);
            c.S0 = a.ReadU16(c.S2 + 156U);
            if (c.V0 != 0U) {
                c.S0 = 0U - c.S0;
            }

            c.S0 = c.S0 << 16;
            c.S1 = a.ReadU32(c.S2 + 160U);
            c.V0 = a.ReadU32(c.S2);
            c.S0 = (UInt32)((Int32)c.S0 >> 16);
            a.WriteU32(c.S1, c.V0);
            c.V0 = a.ReadU32(c.S2 + 4U);
            c.A0 = c.S0;
            a.WriteU32(c.S1 + 4U, c.V0);
            c.RA = 2149355412U;
            SoTN_main.rsin(c, m);
            c.V1 = ((UInt32)((Int16)(a.ReadU16(c.S2 + 158U))));
            // Negating the sign-extended length before each product is the only change from the
            // forward case.
            c.V1 = 0U - c.V1;
            {
                Int64 _p = (Int64)((Int32)c.V1) * (Int64)((Int32)c.V0);
                c.LO = (UInt32)_p;
                c.HI = (UInt32)(_p >> 32);
            }

            c.A0 = c.S0;
            c.V1 = a.ReadU32(c.S1);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V1 = c.V1 - c.V0;
            a.WriteU32(c.S1, c.V1);
            c.RA = 2149355456U;
            SoTN_main.rcos(c, m);
            c.V1 = ((UInt32)((Int16)(a.ReadU16(c.S2 + 158U))));
            c.V1 = 0U - c.V1;
            {
                Int64 _p = (Int64)((Int32)c.V1) * (Int64)((Int32)c.V0);
                c.LO = (UInt32)_p;
                c.HI = (UInt32)(_p >> 32);
            }

            c.V1 = a.ReadU32(c.S1 + 4U);
            c.V0 = c.LO;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 + c.V1;
            a.WriteU32(c.S1 + 4U, c.V0);
            // Same print test and bit-0 update as polarPlacePart_no2, with a different format
            // string.
            c.V0 = a.ReadU8(c.S2 + 168U);
            if (c.V0 != 0U) {
                c.A1 = ((UInt32)((Int16)(a.ReadU16(c.S2 + 86U))));
                c.A0 = 2149253120U;
                c.A0 = c.A0 + 12840U;
                c.RA = 2149355528U;
                SoTN_main.FntPrint(c, m);
            }

            c.V0 = a.ReadU8(c.S2 + 168U);
            c.V0 = c.V0 | 1U;
            a.WriteU8(c.S2 + 168U, (Byte)(c.V0));
            c.RA = a.ReadU32(c.SP + 28U);
            c.S2 = a.ReadU32(c.SP + 24U);
            c.S1 = a.ReadU32(c.SP + 20U);
            c.S0 = a.ReadU32(c.SP + 16U);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// With T as A0's +160 part, A0 is first placed from T using T's length and angle. A1 is
        /// then placed from A0's new position using A1's own length and angle, so the order
        /// matters.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CDA14_no2(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 16U, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 24U, c.RA);
            a.WriteU32(c.SP + 20U, c.S1);
            c.A0 = a.ReadU32(c.S0 + 160U);
            c.S1 = c.A1;
            c.A1 = ((UInt32)((Int16)(a.ReadU16(c.A0 + 158U))));
            c.A2 = ((UInt32)((Int16)(a.ReadU16(c.A0 + 156U))));
            c.A3 = c.S0;
            c.RA = 2149355616U;
            func_801CD78C_no2(c, m);
            c.A0 = c.S0;
            c.A1 = ((UInt32)((Int16)(a.ReadU16(c.S1 + 158U))));
            c.A2 = ((UInt32)((Int16)(a.ReadU16(c.S1 + 156U))));
            c.A3 = c.S1;
            c.RA = 2149355636U;
            func_801CD78C_no2(c, m);
            c.RA = a.ReadU32(c.SP + 24U);
            c.S1 = a.ReadU32(c.SP + 20U);
            c.S0 = a.ReadU32(c.SP + 16U);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// With T as A0's +160 part, T is placed from A0 using A0's negated length and A0's angle.
        /// A1 is then placed from T's new position using T's negated length and T's angle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CDA6C_no2(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 20U, c.S1);
            c.S1 = c.A1;
            a.WriteU32(c.SP + 24U, c.RA);
            a.WriteU32(c.SP + 16U, c.S0);
            c.A2 = ((UInt32)((Int16)(a.ReadU16(c.A0 + 156U))));
            c.A1 = ((UInt32)((Int16)(a.ReadU16(c.A0 + 158U))));
            // T is kept in S0 because the call overwrites the argument registers.
            c.S0 = a.ReadU32(c.A0 + 160U);
            c.A1 = 0U - c.A1;
            c.A3 = c.S0;
            c.RA = 2149355704U;
            func_801CD78C_no2(c, m);
            c.A0 = c.S0;
            c.A3 = c.S1;
            c.A1 = ((UInt32)((Int16)(a.ReadU16(c.A0 + 158U))));
            c.A2 = ((UInt32)((Int16)(a.ReadU16(c.A0 + 156U))));
            c.A1 = 0U - c.A1;
            c.RA = 2149355728U;
            func_801CD78C_no2(c, m);
            c.RA = a.ReadU32(c.SP + 24U);
            c.S1 = a.ReadU32(c.SP + 20U);
            c.S0 = a.ReadU32(c.SP + 16U);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Two-link reach. From base B (A0's +160 part) and lengths L1 (A0's +158) and L2 (A1's
        /// +158), it aims at A1's position: it stores A0's angle at +164, places the joint in a
        /// stack buffer, and stores the joint-to-A1 angle at A1's +164.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CDAC8_no2(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 56;
            a.WriteU32(c.SP + 40U, c.S4);
            c.S4 = c.A0;
            a.WriteU32(c.SP + 36U, c.S3);
            c.S3 = c.A1;
            a.WriteU32(c.SP + 52U, c.RA);
            a.WriteU32(c.SP + 48U, c.S6);
            a.WriteU32(c.SP + 44U, c.S5);
            a.WriteU32(c.SP + 32U, c.S2);
            a.WriteU32(c.SP + 28U, c.S1);
            a.WriteU32(c.SP + 24U, c.S0);
            c.S5 = a.ReadU32(c.S4 + 160U);
            c.A0 = a.ReadU32(c.S3);
            c.V0 = 2147942400U;
            c.V0 = a.ReadU32(c.V0 - 15432U);
            c.V1 = a.ReadU32(c.S5);
            c.V0 = a.ReadU16(c.V0 + 20U);
            // dx = target.x - base.x, negated when mirrored; with dy = target.y - base.y,
            // ratan2(-dx, dy) gives the base-to-target angle, saved in S6.
            if (c.V0 == 0U) {
                c.S1 = c.A0 - c.V1;
            }

            else {
                c.S1 = c.A0 - c.V1;
                c.S1 = 0U - c.S1;
            }

            c.A0 = 0U - c.S1;
            c.V1 = a.ReadU32(c.S3 + 4U);
            c.V0 = a.ReadU32(c.S5 + 4U);
            // Both differences are shifted right by 8 before squaring so the sum of squares fits
            // in 32 bits; the root in S1 is the distance in those units.
            c.S1 = (UInt32)((Int32)c.S1 >> 8);
            c.S0 = c.V1 - c.V0;
            c.A1 = c.S0;
            c.RA = 2149355864U;
            SoTN_main.ratan2(c, m);
            {
                Int64 _p = (Int64)((Int32)c.S1) * (Int64)((Int32)c.S1);
                c.LO = (UInt32)_p;
                c.HI = (UInt32)(_p >> 32);
            }

            c.V1 = c.LO;
            c.S0 = (UInt32)((Int32)c.S0 >> 8);
            {
                Int64 _p = (Int64)((Int32)c.S0) * (Int64)((Int32)c.S0);
                c.LO = (UInt32)_p;
                c.HI = (UInt32)(_p >> 32);
            }

            c.S6 = c.V0;
            c.V0 = ((UInt32)((Int16)(a.ReadU16(c.S4 + 158U))));
            c.A0 = c.LO;
            c.A0 = c.V1 + c.A0;
            c.V1 = ((UInt32)((Int16)(a.ReadU16(c.S3 + 158U))));
            // Lengths are scaled by 256 into S2 and S0, and V1 = S2+S0 is the full reach, used
            // later as the divisor.
            c.S2 = c.V0 << 8;
            c.S0 = c.V1 << 8;
            c.RA = 2149355916U;
            SoTN_main.SquareRoot0(c, m);
            c.S1 = c.V0;
            c.V1 = c.S2 + c.S0;
            c.A0 = c.V1 << 8;
            // If A0 = reach<<8 is below the distance, the distance is replaced by A0; either
            // branch leaves distance*S2 in LO.
            c.V0 = (UInt32)(((Int32)c.A0 < (Int32)c.S1) ? 1 : 0);
            if (c.V0 == 0U) {
                {
                    Int64 _p = (Int64)((Int32)c.S1) * (Int64)((Int32)c.S2);
                    c.LO = (UInt32)_p;
                    c.HI = (UInt32)(_p >> 32);
                }
            }

            else {
                {
                    Int64 _p = (Int64)((Int32)c.S1) * (Int64)((Int32)c.S2);
                    c.LO = (UInt32)_p;
                    c.HI = (UInt32)(_p >> 32);
                }

                c.S1 = c.A0;
                {
                    Int64 _p = (Int64)((Int32)c.S1) * (Int64)((Int32)c.S2);
                    c.LO = (UInt32)_p;
                    c.HI = (UInt32)(_p >> 32);
                }
            }

            // Signed division: LO = distance*S2/reach, HI = remainder. A zero divisor leaves LO
            // unchanged and calls Bios.Break; 0x80000000 / -1 gives 0x80000000 and also calls
            // Bios.Break. For distance 100, L1=3, L2=1: S2=768, reach=1024, quotient 75.
            c.V0 = c.LO;
            if (c.V1 != 0U) {
                if ((c.V0 == 2147483648U) && (c.V1 == 4294967295U)) {
                    c.LO = 2147483648U;
                    c.HI = 0U;
                }

                else {
                    c.LO = (UInt32)((Int32)c.V0 / (Int32)c.V1);
                    c.HI = (UInt32)((Int32)c.V0 % (Int32)c.V1);
                }
            }

            if (c.V1 == 0U) {
                Bios.Break(c, m);
            }

            c.At = 4294967295U;
            if (c.V1 != c.At) {
                c.At = 2147483648U;
            }

            else {
                c.At = 2147483648U;
                if (c.V0 == c.At) {
                    Bios.Break(c, m);
                }
            }

            c.S1 = c.LO;
            {
                // SquareRoot0(S2² - S1²) is the perpendicular offset h, and ratan2(h, S1) is the
                // angle between the base-target line and the first link; 768² - 75² = 584199, root
                // about 764.
                Int64 _p = (Int64)((Int32)c.S2) * (Int64)((Int32)c.S2);
                c.LO = (UInt32)_p;
                c.HI = (UInt32)(_p >> 32);
            }

            c.V0 = c.LO;
            {
                Int64 _p = (Int64)((Int32)c.S1) * (Int64)((Int32)c.S1);
                c.LO = (UInt32)_p;
                c.HI = (UInt32)(_p >> 32);
            }

            c.A0 = c.LO;
            c.A0 = c.V0 - c.A0;
            c.RA = 2149356044U;
            SoTN_main.SquareRoot0(c, m);
            c.A0 = c.V0;
            c.A1 = c.S1;
            c.RA = 2149356056U;
            SoTN_main.ratan2(c, m);
            c.A0 = c.S5;
            // The first link's angle is the base-to-target angle plus that offset, stored as 16
            // bits at +164 and sign-extended for the placement.
            c.V0 = c.S6 + c.V0;
            a.WriteU16(c.S4 + 164U, (UInt16)(c.V0));
            c.V0 = c.V0 << 16;
            c.A2 = (UInt32)((Int32)c.V0 >> 16);
            c.A1 = ((UInt32)((Int16)(a.ReadU16(c.S4 + 158U))));
            // The joint is written into the 8-byte stack buffer at SP+16, computed from B with L1;
            // no part's position is written here.
            c.A3 = c.SP + 16U;
            c.RA = 2149356088U;
            func_801CD78C_no2(c, m);
            c.A0 = a.ReadU32(c.S3);
            c.V0 = 2147942400U;
            c.V0 = a.ReadU32(c.V0 - 15432U);
            c.V1 = a.ReadU32(c.SP + 16U);
            c.V0 = a.ReadU16(c.V0 + 20U);
            // Repeats the angle step with the joint in place of the base: ratan2(-dx, dy) from
            // joint to A1's position, mirrored the same way, stored at A1's +164.
            if (c.V0 == 0U) {
                c.S1 = c.A0 - c.V1;
            }

            else {
                c.S1 = c.A0 - c.V1;
                c.S1 = 0U - c.S1;
            }

            c.V0 = a.ReadU32(c.S3 + 4U);
            c.A1 = a.ReadU32(c.SP + 20U);
            c.A0 = 0U - c.S1;
            c.A1 = c.V0 - c.A1;
            c.RA = 2149356144U;
            SoTN_main.ratan2(c, m);
            a.WriteU16(c.S3 + 164U, (UInt16)(c.V0));
            c.RA = a.ReadU32(c.SP + 52U);
            c.S6 = a.ReadU32(c.SP + 48U);
            c.S5 = a.ReadU32(c.SP + 44U);
            c.S4 = a.ReadU32(c.SP + 40U);
            c.S3 = a.ReadU32(c.SP + 36U);
            c.S2 = a.ReadU32(c.SP + 32U);
            c.S1 = a.ReadU32(c.SP + 28U);
            c.S0 = a.ReadU32(c.SP + 24U);
            c.SP = c.SP + 56;
        }

        /// <summary>
        /// Steps the signed 16-bit value at A0 toward target A1 by step A2. If |value-target| &lt;
        /// step it stores the target and returns 1 in V0; otherwise it moves one step and returns
        /// 0. Value 10, target 3, step 4: it becomes 6 (returns 0), then 3 (returns 1).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CDC80_no2(CpuContext c, IMemory m) {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 16;
            c.A3 = ((UInt32)((Int16)(a.ReadU16(c.A0))));
            c.T1 = c.A1;
            // Target and step are sign-extended for the comparisons, but the unmodified A1 saved
            // in T1 is what gets stored.
            c.A1 = c.A1 << 16;
            c.A1 = (UInt32)((Int32)c.A1 >> 16);
            c.V0 = c.A2 << 16;
            c.V0 = (UInt32)((Int32)c.V0 >> 16);
            c.V1 = c.A3 - c.A1;
            if ((Int32)c.V1 < 0) {
                c.V1 = 0U - c.V1;
            }

            c.V1 = (UInt32)(((Int32)c.V1 < (Int32)c.V0) ? 1 : 0);
            if (c.V1 == 0U) {
                c.T0 = c.A3;
                // The value steps down when the target is below it; the up-step test then re-reads
                // memory, so it sees the updated value.
                c.V0 = (UInt32)(((Int32)c.A1 < (Int32)c.A3) ? 1 : 0);
                if (c.V0 == 0U) {
                    c.V0 = c.T0 - c.A2;
                }

                else {
                    c.V0 = c.T0 - c.A2;
                    a.WriteU16(c.A0, (UInt16)(c.V0));
                }

                c.V0 = ((UInt32)((Int16)(a.ReadU16(c.A0))));
                c.V1 = c.V0;
                c.V0 = (UInt32)(((Int32)c.V0 < (Int32)c.A1) ? 1 : 0);
                if (c.V0 == 0U) {
                    c.V0 = c.A2 + c.V1;
                }

                else {
                    c.V0 = c.A2 + c.V1;
                    a.WriteU16(c.A0, (UInt16)(c.V0));
                }

                c.V0 = 0U;
            }

            else {
                c.T0 = c.A3;
                a.WriteU16(c.A0, (UInt16)(c.T1));
                c.V0 = 1U;
            }

            c.SP = c.SP + 16;
        }
    }
}
