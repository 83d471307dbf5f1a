/*
 * Helpers for a GPU library that work on a register context c and an emulated memory m: arguments
 * arrive in A0–A3 (a fifth at the caller's SP+0x10), results leave in V0, and methods that call
 * through Dispatcher or helpers save RA and any S0/S1 they use in a stack frame and restore them
 * before returning. Several methods first read a level word at 0x8002C268 (0x80030000 plus
 * 0xFFFFC268 wraps to that address). When the level is high enough, they call the function pointer
 * stored at 0x8002C264 with a fixed address and their own arguments. Device work goes either
 * straight to LibGpu or through a table whose address is stored at 0x8002C260, using fixed entry
 * offsets. SetTexWindow, SetDrawArea, SetDrawOffset, SetPriority and SetDrawMode fill a packet:
 * byte 3 gets 2, and the words at +4 and +8 get command words, mostly built by get_tw, get_cs,
 * get_ce, get_ofs or get_mode.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using LibGpu = ZalriVel.Runtime.Sdk.LibGpu;

namespace Recompiled
{
    public static partial class SoTN_main
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawSyncCallback(CpuContext c, IMemory m)
        {
            var psm = (PSMemory) m;

            c.V0 = 0x80030000;
            c.V0 = psm.ReadU32(c.V0 + 0xFFFFC268);
            // Adding 0xFFFFFFE8 wraps to subtracting 0x18, giving a 0x18-byte frame; S0 goes at
            // +0x10 and RA at +0x14 so both can be restored at the end.
            c.SP = (uint)(c.SP + 0xFFFFFFE8);
            psm.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            // The comparison is signed, so levels below 2, including any value that is negative as
            // an int, skip the report; 2 or more calls the reporter with the new callback in A1.
            c.V0 = (int)c.V0 < 2 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                // RA is stored on both paths because the epilogue reads SP+0x14 unconditionally.
                psm.WriteU32(c.SP + 0x14, c.RA);
            }
            else
            {
                psm.WriteU32(c.SP + 0x14, c.RA);
                c.V0 = 0x80030000;
                c.V0 = psm.ReadU32(c.V0 + 0xFFFFC264);
                c.A0 = 0x80010000;
                c.A0 = (uint)(c.A0 + 0x26C);
                c.A1 = c.S0;
                // RA is loaded with a fixed return address before the dispatched call, the same
                // pattern every Dispatcher.Call and helper call in this class follows.
                c.RA = 0x80012870;
                Dispatcher.Call(c, m, c.V0);
            }
            // The old word at 0x8002C278 is read into V0 before the new callback, kept in S0 from
            // A0, replaces it, so the caller gets the previous value back; e.g. a stored 0 and an
            // argument p leave p stored and return 0.
            c.V0 = 0x80030000;
            c.V0 = psm.ReadU32(c.V0 + 0xFFFFC278);
            c.At = 0x80030000;
            psm.WriteU32(c.At + 0xFFFFC278, c.S0);
            c.RA = psm.ReadU32(c.SP + 0x14);
            c.S0 = psm.ReadU32(c.SP + 0x10);
            c.SP = (uint)(c.SP + 0x18);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetDispMask(CpuContext c, IMemory m)
        {
            var psm = (PSMemory) m;

            c.V0 = 0x80030000;
            c.V0 = psm.ReadU32(c.V0 + 0xFFFFC268);
            c.SP = (uint)(c.SP + 0xFFFFFFE8);
            psm.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            c.V0 = (int)c.V0 < 2 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                psm.WriteU32(c.SP + 0x14, c.RA);
            }
            else
            {
                psm.WriteU32(c.SP + 0x14, c.RA);
                c.A0 = 0x80010000;
                c.A0 = (uint)(c.A0 + 0x288);
                c.V0 = 0x80030000;
                c.V0 = psm.ReadU32(c.V0 + 0xFFFFC264);
                c.A1 = c.S0;
                c.RA = 0x800128D0;
                Dispatcher.Call(c, m, c.V0);
            }
            // A0 becomes 0x03000001 when the argument is 0 and 0x03000000 for any nonzero value:
            // both branches set the low bit, and the nonzero branch then overwrites A0 with the
            // bare 0x03000000.
            c.A0 = 0x03000000;
            c.V0 = 0x80030000;
            c.V0 = psm.ReadU32(c.V0 + 0xFFFFC260);
            if (c.S0 == 0u)
            {
                c.A0 = c.A0 | 1u;
            }
            else
            {
                c.A0 = c.A0 | 1u;
                c.A0 = 0x03000000;
            }
            // Calls the entry at offset 0x10 of the table whose address is stored at 0x8002C260;
            // the table address was loaded before the branch, and neither branch touches V0.
            c.V0 = psm.ReadU32(c.V0 + 0x10);
            c.RA = 0x800128F8;
            Dispatcher.Call(c, m, c.V0);
            c.RA = psm.ReadU32(c.SP + 0x14);
            c.S0 = psm.ReadU32(c.SP + 0x10);
            c.SP = (uint)(c.SP + 0x18);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawSync(CpuContext c, IMemory m)
        {
            // Delegates to the runtime's LibGpu with the same context and memory; no work is done
            // here, and the methods below that consist of a single LibGpu call behave the same
            // way.
            global::ZalriVel.Runtime.Sdk.LibGpu.DrawSync(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void checkRECT(CpuContext c, IMemory m)
        {
            var psm = (PSMemory) m;

            // The 0x20-byte frame holds S0 at +0x18 and RA at +0x1C, and +0x10 serves as the
            // fifth-argument slot for the second report call. The caller's first argument is kept
            // in A3 because A0 is reused for the reports, and S0 holds the rectangle pointer from
            // A1.
            c.SP = (uint)(c.SP + 0xFFFFFFE0);
            c.A3 = c.A0;
            psm.WriteU32(c.SP + 0x18, c.S0);
            c.S0 = c.A1;
            c.V1 = 0x80030000;
            c.V1 = psm.ReadU32(c.V1 + 0xFFFFC268);
            c.V0 = 1u;
            bool report = false;
            // At level 1 the rectangle is reported only when invalid; at level 2 it is always
            // reported; at any other level nothing is checked or reported.
            if (c.V1 == c.V0)
            {
                psm.WriteU32(c.SP + 0x1C, c.RA);
                bool valid = false;
                // The rectangle's halfwords are read sign-extended: x at +0, y at +2, w at +4, h
                // at +6.
                c.A0 = (uint)(short)psm.ReadU16(c.S0 + 0x4);
                // Valid means w ≤ 1024, x+w ≤ 1024, y ≤ 1024 and y+h ≤ 1024, all compared as
                // signed ints. Example: x=1000, w=100 gives x+w=1100, which fails the second test
                // and leads to a report.
                c.V0 = (int)c.A0 < 0x401 ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.A2 = (uint)(short)psm.ReadU16(c.S0 + 0x0);
                    c.V0 = c.A0 + c.A2;
                    c.V0 = (int)c.V0 < 0x401 ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        c.V1 = (uint)(short)psm.ReadU16(c.S0 + 0x2);
                        c.V0 = (int)c.V1 < 0x401 ? 1u : 0u;
                        if (c.V0 != 0u)
                        {
                            c.A1 = (uint)(short)psm.ReadU16(c.S0 + 0x6);
                            c.V0 = (uint)(c.V1 + c.A1);
                            c.V0 = (int)c.V0 < 0x401 ? 1u : 0u;
                            // The sign tests come last: w and h must be above 0 and x and y at
                            // least 0, so a negative x whose sum with w passes still marks the
                            // rectangle invalid.
                            valid = c.V0 != 0u && (int)c.A0 > 0 && (int)c.A2 >= 0 && (int)c.V1 >= 0 && (int)c.A1 > 0;
                        }
                    }
                }
                if (!valid)
                {
                    // Picks the fixed address for the first report on the level-1 path; level 2
                    // uses 0x800102D0 instead.
                    c.A0 = 0x80010000;
                    c.A0 = (uint)(c.A0 + 0x2B0);
                    report = true;
                }
            }
            else
            {
                psm.WriteU32(c.SP + 0x1C, c.RA);
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.A0 = 0x80010000;
                    c.A0 = (uint)(c.A0 + 0x2D0);
                    report = true;
                }
            }
            if (report)
            {
                // Two reporter calls follow: first with the chosen fixed address and the caller's
                // first argument, then with 0x800102BC and the four rectangle fields in A1, A2, A3
                // and the stack slot at SP+0x10. The fields are reread after the first call
                // because it may change A1–A3 and V0.
                c.V0 = 0x80030000;
                c.V0 = psm.ReadU32(c.V0 + 0xFFFFC264);
                c.A1 = c.A3;
                c.RA = 0x80012A54;
                Dispatcher.Call(c, m, c.V0);
                c.A1 = (uint)(short)psm.ReadU16(c.S0 + 0x0);
                c.A2 = (uint)(short)psm.ReadU16(c.S0 + 0x2);
                c.A3 = (uint)(short)psm.ReadU16(c.S0 + 0x4);
                c.V0 = (uint)(short)psm.ReadU16(c.S0 + 0x6);
                c.V1 = 0x80030000;
                c.V1 = psm.ReadU32(c.V1 + 0xFFFFC264);
                c.A0 = 0x80010000;
                c.A0 = (uint)(c.A0 + 0x2BC);
                psm.WriteU32(c.SP + 0x10, c.V0);
                c.RA = 0x80012A7C;
                Dispatcher.Call(c, m, c.V1);
            }

            c.RA = psm.ReadU32(c.SP + 0x1C);
            c.S0 = psm.ReadU32(c.SP + 0x18);
            c.SP = (uint)(c.SP + 0x20);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClearImage(CpuContext c, IMemory m)
        {
            global::ZalriVel.Runtime.Sdk.LibGpu.ClearImage(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void LoadImage(CpuContext c, IMemory m)
        {
            global::ZalriVel.Runtime.Sdk.LibGpu.LoadImage(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void StoreImage(CpuContext c, IMemory m)
        {
            global::ZalriVel.Runtime.Sdk.LibGpu.StoreImage(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MoveImage(CpuContext c, IMemory m)
        {
            global::ZalriVel.Runtime.Sdk.LibGpu.MoveImage(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClearOTag(CpuContext c, IMemory m)
        {
            var psm = (PSMemory) m;

            c.V0 = 0x80030000;
            c.V0 = psm.ReadU32(c.V0 + 0xFFFFC268);
            // The 0x20-byte frame saves S0 at +0x10, S1 at +0x14 and RA at +0x18; S0 then holds
            // the table start and S1 the entry count, both kept across the report call.
            c.SP = (uint)(c.SP + 0xFFFFFFE0);
            psm.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            psm.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A1;
            c.V0 = (int)c.V0 < 2 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                psm.WriteU32(c.SP + 0x18, c.RA);
            }
            else
            {
                psm.WriteU32(c.SP + 0x18, c.RA);
                c.V0 = 0x80030000;
                c.V0 = psm.ReadU32(c.V0 + 0xFFFFC264);
                c.A0 = 0x80010000;
                c.A0 = (uint)(c.A0 + 0x304);
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 0x80012CD4;
                Dispatcher.Call(c, m, c.V0);
            }
            // One entry is kept back for the terminator, so count−1 entries are linked. With count
            // 1 the decrement gives 0, and only the terminator is written at the start address.
            c.S1 = c.S1 - 1;
            if (c.S1 == 0u)
            {
                c.V0 = 0x00FF0000;
            }
            else
            {
                c.V0 = 0x00FF0000;
                c.A1 = 0x00FF0000;
                c.A1 = c.A1 | 0xFFFF;
                c.A2 = 0xFF000000;
                // Each pass links the 4-byte entry at S0 to the next one. Byte 3 is zeroed, then
                // the low 24 bits take the next entry's address while the top byte, just set to 0,
                // is kept. Example: start 0x80100000 and count 3 write 0x00100004 at …00,
                // 0x00100008 at …04, and the terminator at …08.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.S1 = c.S1 - 1;
                    c.A0 = c.S0 + 0x04;
                    psm.WriteU8(c.S0 + 0x3, (byte)0);
                    c.V0 = psm.ReadU32(c.S0 + 0x0);
                    c.V1 = (uint)(c.A0 & c.A1);
                    c.V0 = (uint)(c.V0 & c.A2);
                    c.V0 = (uint)(c.V0 | c.V1);
                    psm.WriteU32(c.S0 + 0x0, c.V0);
                    if (c.S1 == 0u) break;
                    c.S0 = c.A0;
                }
                // At the break, S0 still points at the last linked entry, so it moves on to the
                // final slot that gets the terminator.
                c.S0 = c.A0;
                c.V0 = 0x00FF0000;
            }
            // The last entry gets 0x00FFFFFF, and its address, not the start, is returned in V0.
            c.V0 = c.V0 | 0xFFFF;
            psm.WriteU32(c.S0 + 0x0, c.V0);
            c.V0 = c.S0;
            c.RA = psm.ReadU32(c.SP + 0x18);
            c.S1 = psm.ReadU32(c.SP + 0x14);
            c.S0 = psm.ReadU32(c.SP + 0x10);
            c.SP = (uint)(c.SP + 0x20);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClearOTagR(CpuContext c, IMemory m)
        {
            var psm = (PSMemory) m;

            c.V0 = 0x80030000;
            c.V0 = psm.ReadU32(c.V0 + 0xFFFFC268);
            c.SP = (uint)(c.SP + 0xFFFFFFE0);
            psm.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            psm.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A1;
            c.V0 = (int)c.V0 < 2 ? 1u : 0u;
            if (c.V0 != 0u)
            {
                psm.WriteU32(c.SP + 0x18, c.RA);
            }
            else
            {
                psm.WriteU32(c.SP + 0x18, c.RA);
                c.A0 = 0x80010000;
                c.A0 = (uint)(c.A0 + 0x31C);
                c.A1 = c.S0;
                c.V0 = 0x80030000;
                c.V0 = psm.ReadU32(c.V0 + 0xFFFFC264);
                c.A2 = c.S1;
                c.RA = 0x80012D84;
                Dispatcher.Call(c, m, c.V0);
            }
            c.V0 = 0x80030000;
            c.V0 = psm.ReadU32(c.V0 + 0xFFFFC260);
            c.A0 = c.S0;
            // The entry at offset 0x2C of the table at 0x8002C260 does the clearing, with the
            // start in A0 and the count in A1; the method returns the start address, not that
            // call's result.
            c.V0 = psm.ReadU32(c.V0 + 0x2C);
            c.A1 = c.S1;
            c.RA = 0x80012DA0;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.S0;
            c.RA = psm.ReadU32(c.SP + 0x18);
            c.S1 = psm.ReadU32(c.SP + 0x14);
            c.S0 = psm.ReadU32(c.SP + 0x10);
            c.SP = (uint)(c.SP + 0x20);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawPrim(CpuContext c, IMemory m)
        {
            global::ZalriVel.Runtime.Sdk.LibGpu.DrawPrim(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void DrawOTag(CpuContext c, IMemory m)
        {
            global::ZalriVel.Runtime.Sdk.LibGpu.DrawOTag(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PutDrawEnv(CpuContext c, IMemory m)
        {
            global::ZalriVel.Runtime.Sdk.LibGpu.PutDrawEnv(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDrawEnv(CpuContext c, IMemory m)
        {
            var psm = (PSMemory) m;

            // Copies a fixed-size block from 0x80037E60 to the buffer in A0 and returns that
            // buffer in V0; no frame is needed because only Interrupts.Poll is called.
            c.T0 = c.A0;
            c.A3 = c.T0;
            c.A2 = 0x80030000;
            c.A2 = c.A2 + 0x7E60;
            c.T1 = c.A2 + 0x50;
            // Five 16-byte passes cover source offsets 0x00–0x4F, ending when A2 reaches
            // base+0x50. The destination advances only when another pass follows, which is why
            // 0x10 is added after the loop.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = psm.ReadU32(c.A2 + 0x0);
                c.V1 = psm.ReadU32(c.A2 + 0x4);
                c.A0 = psm.ReadU32(c.A2 + 0x8);
                c.A1 = psm.ReadU32(c.A2 + 0xC);
                psm.WriteU32(c.A3 + 0x0, c.V0);
                psm.WriteU32(c.A3 + 0x4, c.V1);
                psm.WriteU32(c.A3 + 0x8, c.A0);
                psm.WriteU32(c.A3 + 0xC, c.A1);
                c.A2 = (uint)(c.A2 + 0x10);
                if (c.A2 == c.T1) break;
                c.A3 = (uint)(c.A3 + 0x10);
            }
            c.A3 = (uint)(c.A3 + 0x10);
            // A final 12 bytes complete the copy, 0x5C bytes in all.
            c.V0 = psm.ReadU32(c.A2 + 0x0);
            c.V1 = psm.ReadU32(c.A2 + 0x4);
            c.A0 = psm.ReadU32(c.A2 + 0x8);
            psm.WriteU32(c.A3 + 0x0, c.V0);
            psm.WriteU32(c.A3 + 0x4, c.V1);
            psm.WriteU32(c.A3 + 0x8, c.A0);
            c.V0 = c.T0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PutDispEnv(CpuContext c, IMemory m)
        {
            global::ZalriVel.Runtime.Sdk.LibGpu.PutDispEnv(c, m);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetDispEnv(CpuContext c, IMemory m)
        {
            var psm = (PSMemory) m;

            // Copies 0x14 bytes from 0x80037EBC to the buffer in A0 and returns that buffer in V0.
            // Each word is moved as a Left/Right pair at its +3 and +0 byte offsets.
            c.V0 = c.A0;
            c.A2 = 0x80030000;
            c.A2 = c.A2 + 0x7EBC;
            c.V1 = psm.ReadWordLeft(c.V1, c.A2 + 0x3);
            c.V1 = psm.ReadWordRight(c.V1, c.A2 + 0x0);
            c.A0 = psm.ReadWordLeft(c.A0, c.A2 + 0x7);
            c.A0 = psm.ReadWordRight(c.A0, c.A2 + 0x4);
            c.A1 = psm.ReadWordLeft(c.A1, c.A2 + 0xB);
            c.A1 = psm.ReadWordRight(c.A1, c.A2 + 0x8);
            psm.WriteWordLeft(c.V0 + 0x3, c.V1);
            psm.WriteWordRight(c.V0 + 0x0, c.V1);
            psm.WriteWordLeft(c.V0 + 0x7, c.A0);
            psm.WriteWordRight(c.V0 + 0x4, c.A0);
            psm.WriteWordLeft(c.V0 + 0xB, c.A1);
            psm.WriteWordRight(c.V0 + 0x8, c.A1);
            // The five words go in two groups, three and then two, and each group is stored before
            // the next is read because V1, A0 and A1 are the only temporaries reused.
            c.V1 = psm.ReadWordLeft(c.V1, c.A2 + 0xF);
            c.V1 = psm.ReadWordRight(c.V1, c.A2 + 0xC);
            c.A0 = psm.ReadWordLeft(c.A0, c.A2 + 0x13);
            c.A0 = psm.ReadWordRight(c.A0, c.A2 + 0x10);
            psm.WriteWordLeft(c.V0 + 0xF, c.V1);
            psm.WriteWordRight(c.V0 + 0xC, c.V1);
            psm.WriteWordLeft(c.V0 + 0x13, c.A0);
            psm.WriteWordRight(c.V0 + 0x10, c.A0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void GetODE(CpuContext c, IMemory m)
        {
            var psm = (PSMemory) m;

            c.V0 = 0x80030000;
            c.V0 = psm.ReadU32(c.V0 + 0xFFFFC260);
            c.SP = (uint)(c.SP + 0xFFFFFFE8);
            psm.WriteU32(c.SP + 0x10, c.RA);
            // Calls the entry at offset 0x38 of the table at 0x8002C260 and keeps only bit 31 of
            // its result, so V0 is 0 or 1; e.g. 0x80000000 gives 1. Only RA is saved, in a
            // 0x18-byte frame.
            c.V0 = psm.ReadU32(c.V0 + 0x38);
            c.RA = 0x800134B0;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 >> 31;
            c.RA = psm.ReadU32(c.SP + 0x10);
            c.SP = (uint)(c.SP + 0x18);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetTexWindow(CpuContext c, IMemory m)
        {
            var psm = (PSMemory) m;

            // Fills the packet at A0: byte 3 gets 2, the word at +4 gets get_tw's result for the
            // pointer in A1, and +8 is cleared. S0 keeps the packet pointer across the helper
            // call.
            c.SP = (uint)(c.SP + 0xFFFFFFE8);
            psm.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            c.V0 = 2u;
            c.A0 = c.A1;
            psm.WriteU32(c.SP + 0x14, c.RA);
            psm.WriteU8(c.S0 + 0x3, (byte)c.V0);
            c.RA = 0x800134E4;
            get_tw(c, m);
            psm.WriteU32(c.S0 + 0x4, c.V0);
            psm.WriteU32(c.S0 + 0x8, 0u);
            c.RA = psm.ReadU32(c.SP + 0x14);
            c.S0 = psm.ReadU32(c.SP + 0x10);
            c.SP = (uint)(c.SP + 0x18);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetDrawArea(CpuContext c, IMemory m)
        {
            var psm = (PSMemory) m;

            c.SP = (uint)(c.SP + 0xFFFFFFE0);
            psm.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0;
            psm.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A1;
            c.V0 = 2u;
            psm.WriteU32(c.SP + 0x18, c.RA);
            psm.WriteU8(c.S1 + 0x3, (byte)c.V0);
            // The start corner goes to get_cs as sign-extended x and y from the rectangle pointed
            // to by A1 (now S0).
            c.A0 = (uint)(short)psm.ReadU16(c.S0 + 0x0);
            c.A1 = (uint)(short)psm.ReadU16(c.S0 + 0x2);
            c.RA = 0x80013530;
            get_cs(c, m);
            psm.WriteU32(c.S1 + 0x4, c.V0);
            // The end corner is x+w−1 and y+h−1, read unsigned and then cut to 16 bits and
            // sign-extended by each shift pair. Example: x=0, w=320 gives 319; x=0, w=0 gives
            // 0xFFFFFFFF, which the shifts turn into −1.
            c.A0 = psm.ReadU16(c.S0 + 0x0);
            c.V0 = psm.ReadU16(c.S0 + 0x4);
            c.A1 = psm.ReadU16(c.S0 + 0x2);
            c.A0 = (uint)(c.A0 + c.V0);
            c.A0 = (uint)(c.A0 - 1);
            c.A0 = (uint)((int) c.A0 << 16);
            c.V0 = psm.ReadU16(c.S0 + 0x6);
            c.A0 = (uint) ((int) c.A0 >> 16);
            c.A1 = (uint)(c.A1 + c.V0);
            c.A1 = (uint)(c.A1 - 1);
            c.A1 = (uint)((int) c.A1 << 16);
            c.A1 = (uint) ((int) c.A1 >> 16);
            c.RA = 0x80013568;
            get_ce(c, m);
            // get_cs's result is in +4 and get_ce's in +8 of the packet whose byte 3 was set to 2.
            psm.WriteU32(c.S1 + 0x8, c.V0);
            c.RA = psm.ReadU32(c.SP + 0x18);
            c.S1 = psm.ReadU32(c.SP + 0x14);
            c.S0 = psm.ReadU32(c.SP + 0x10);
            c.SP = (uint)(c.SP + 0x20);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_8001350C(CpuContext c, IMemory m)
        {
            var psm = (PSMemory) m;

            // Runs SetDrawArea's steps from the S0 save onward with the same return addresses, but
            // reserves no frame and takes the packet pointer from S1. The caller must already have
            // set S1 and a 0x20-byte frame at SP, which the epilogue pops.
            psm.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A1;
            c.V0 = 2u;
            psm.WriteU32(c.SP + 0x18, c.RA);
            psm.WriteU8(c.S1 + 0x3, (byte)c.V0);
            c.A0 = (uint)(short)psm.ReadU16(c.S0 + 0x0);
            c.A1 = (uint)(short)psm.ReadU16(c.S0 + 0x2);
            c.RA = 0x80013530;
            get_cs(c, m);
            psm.WriteU32(c.S1 + 0x4, c.V0);
            c.A0 = psm.ReadU16(c.S0 + 0x0);
            c.V0 = psm.ReadU16(c.S0 + 0x4);
            c.A1 = psm.ReadU16(c.S0 + 0x2);
            c.A0 = (uint)(c.A0 + c.V0);
            c.A0 = (uint)(c.A0 - 1);
            c.A0 = (uint)((int) c.A0 << 16);
            c.V0 = psm.ReadU16(c.S0 + 0x6);
            c.A0 = (uint) ((int) c.A0 >> 16);
            c.A1 = (uint)(c.A1 + c.V0);
            c.A1 = (uint)(c.A1 - 1);
            c.A1 = (uint)((int) c.A1 << 16);
            c.A1 = (uint) ((int) c.A1 >> 16);
            c.RA = 0x80013568;
            get_ce(c, m);
            psm.WriteU32(c.S1 + 0x8, c.V0);
            c.RA = psm.ReadU32(c.SP + 0x18);
            c.S1 = psm.ReadU32(c.SP + 0x14);
            c.S0 = psm.ReadU32(c.SP + 0x10);
            c.SP = (uint)(c.SP + 0x20);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetDrawOffset(CpuContext c, IMemory m)
        {
            var psm = (PSMemory) m;

            c.SP = (uint)(c.SP + 0xFFFFFFE8);
            psm.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            c.V0 = 2u;
            psm.WriteU32(c.SP + 0x14, c.RA);
            psm.WriteU8(c.S0 + 0x3, (byte)c.V0);
            // x is read through A1 before the next line replaces A1 with y; swapping these two
            // lines would read y through the wrong pointer.
            c.A0 = (uint)(short)psm.ReadU16(c.A1 + 0x0);
            c.A1 = (uint)(short)psm.ReadU16(c.A1 + 0x2);
            c.RA = 0x800135AC;
            get_ofs(c, m);
            // The word at +4 takes get_ofs's result and +8 is cleared.
            psm.WriteU32(c.S0 + 0x4, c.V0);
            psm.WriteU32(c.S0 + 0x8, 0u);
            c.RA = psm.ReadU32(c.SP + 0x14);
            c.S0 = psm.ReadU32(c.SP + 0x10);
            c.SP = (uint)(c.SP + 0x18);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetPriority(CpuContext c, IMemory m)
        {
            var psm = (PSMemory) m;

            // The word at +4 is 0xE6000000 with bit 1 set when A1 is nonzero and bit 0 set when A2
            // is nonzero (unsigned test, so any nonzero value counts). Example: A1=0, A2=5 gives
            // 0xE6000001. Byte 3 is 2 and +8 is 0.
            c.V0 = 2u;
            psm.WriteU8(c.A0 + 0x3, (byte)c.V0);
            if (c.A1 == 0u)
            {
                c.V1 = 0xE6000000;
            }
            else
            {
                c.V1 = 0xE6000000;
                c.V1 = c.V1 | 2;
            }
            c.V0 = (0u < c.A2) ? 1u : 0u;
            c.V0 = (uint)(c.V1 | c.V0);
            psm.WriteU32(c.A0 + 0x4, c.V0);
            psm.WriteU32(c.A0 + 0x8, 0u);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetDrawMode(CpuContext c, IMemory m)
        {
            var psm = (PSMemory) m;

            c.SP = (uint)(c.SP + 0xFFFFFFE0);
            psm.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            c.A0 = c.A1;
            c.V0 = 2u;
            c.A1 = c.A2;
            psm.WriteU32(c.SP + 0x14, c.S1);
            // With the 0x20-byte frame in place, SP+0x30 is the caller's SP+0x10, the fifth
            // argument, which is kept in S1 and later handed to get_tw.
            c.S1 = psm.ReadU32(c.SP + 0x30);
            // get_mode receives the second and third arguments in A0 and A1 and only the low 16
            // bits of the fourth in A2.
            c.A2 = c.A3 & 0xFFFF;
            psm.WriteU32(c.SP + 0x18, c.RA);
            psm.WriteU8(c.S0 + 0x3, (byte)c.V0);
            c.RA = 0x80013620;
            get_mode(c, m);
            // get_mode's result fills +4 and get_tw's fills +8; S0 keeps the packet pointer across
            // both calls.
            psm.WriteU32(c.S0 + 0x4, c.V0);
            c.A0 = c.S1;
            c.RA = 0x8001362C;
            get_tw(c, m);
            psm.WriteU32(c.S0 + 0x8, c.V0);
            c.RA = psm.ReadU32(c.SP + 0x18);
            c.S1 = psm.ReadU32(c.SP + 0x14);
            c.S0 = psm.ReadU32(c.SP + 0x10);
            c.SP = (uint)(c.SP + 0x20);
        }
    }
}
