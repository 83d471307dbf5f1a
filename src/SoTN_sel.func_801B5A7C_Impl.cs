using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_sel
{
#if false // Left out of the build (see README): needs func_801B4FFC, which nothing defines
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B5A7C_Impl(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;
        // This opens a 24-byte frame with RA saved at SP+16. The calls below overwrite RA, so
        // RestoreFrame reloads it before returning.
        c.SP -= 24;
        c.V1 = 2147942400;
        c.V1 = p.ReadU16(c.V1 + 14824);
        c.A0 = 2147942400;
        // A0+44 is 2147942400+14820, the sub-step halfword for stages 0 to 3. The stage index
        // itself is read from 14824.
        c.A0 = c.A0 + 14776;
        // Unsigned compare on a halfword. Any stage of 5 or more, including 65535, returns without
        // work. The bound must equal the number of entries in the table read below.
        c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
        p.WriteU32(c.SP + 16, c.RA);
        if (c.V0 == 0)
        {
            RestoreFrame();
            return;
        }
        // Entries are 4-byte code addresses, so stage 3 reads the entry at offset 12.
        c.V0 = c.V1 << 2;
        // The sub-step tables sit back to back after this 5-entry table: 31768 + 5*4 = 31788, and
        // the stage-0 table starts at 31792. Each bound check matches its table's entry count: 5,
        // 5, 6, 6, 7 and 6.
        c.At = 2149187584;
        c.At = c.At + c.V0;
        c.V0 = p.ReadU32(c.At + 31768);
        // Known table targets run as local blocks. Any other address goes to the runtime
        // dispatcher.
        switch (c.V0)
        {
            case 2149276344: at_801B5AB8(); return;
            case 2149276660: at_801B5BF4(); return;
            case 2149276988: at_801B5D3C(); return;
            case 2149277176: at_801B5DF8(); return;
            case 2149277544: at_801B5F68(); return;
        }
        Dispatcher.Call(c, m, c.V0);
        return;

        // This undoes the entry frame; every stage-0 to stage-3 path returns through it.
        void RestoreFrame()
        {
            c.RA = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        // Pops a 32-byte frame holding S0, S1 and RA at offsets 16, 20 and 24.
        void RestoreOuterFrame()
        {
            c.RA = p.ReadU32(c.SP + 24);
            c.S1 = p.ReadU32(c.SP + 20);
            c.S0 = p.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        // Stage 4 keeps its step counter in this global word, not in the halfword at A0+44 that
        // stages 0 to 3 use. Each stage-4 step that advances reads the counter, adds one and ends
        // here.
        void StoreCounter()
        {
            c.At = 2147745792;
            p.WriteU32(c.At - 13916, c.V0);
            RestoreOuterFrame();
        }

        void at_801B5AB8()
        {
            c.V1 = p.ReadU16(c.A0 + 44);
            c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                TailStage0();
                return;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149187584;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU32(c.At + 31792);
            switch (c.V0)
            {
                case 2149276388: at_801B5AE4(); return;
                case 2149276408: at_801B5AF8(); return;
                case 2149276444: at_801B5B1C(); return;
                case 2149276560: at_801B5B90(); return;
                case 2149276616: at_801B5BC8(); return;
            }
            Dispatcher.Call(c, m, c.V0);
        }

        void at_801B5AE4()
        {
            c.V0 = p.ReadU16(c.A0 + 44);
            c.At = 2149122048;
            // Each stage's first sub-step writes its own value to this byte: 0 here, then 1, 2, 3
            // and 2 in stages 1 to 4.
            p.WriteU8(c.At - 17334, 0);
            c.V0 = c.V0 + 1;
            StoreStep0();
        }

        void at_801B5AF8()
        {
            c.V0 = 1;
            c.At = 2149318656;
            p.WriteU32(c.At - 15388, c.V0);
            c.V0 = p.ReadU16(c.A0 + 44);
            // As a signed word this is -4194304. The following steps add 8192 or 16384 per call
            // until it reaches zero, which takes 512 calls at 8192 or 256 calls at 16384. Both
            // steps divide the start exactly, so the offset lands on zero; a start that was not a
            // multiple of the step would pass zero and keep growing.
            c.V1 = 4290772992;
            c.At = 2149384192;
            p.WriteU32(c.At + 27428, c.V1);
            c.V0 = c.V0 + 1;
            StoreStep0();
        }

        void at_801B5B1C()
        {
            c.V0 = 2149318656;
            c.V0 = p.ReadU32(c.V0 - 15388);
            // The handlers here only ever write 1 to the word at -15388. Bit 1 is therefore added
            // only after something else has cleared that word.
            if (c.V0 == 0)
            {
                c.V0 = 2149318656;
                c.V0 = p.ReadU32(c.V0 - 15384);
                c.V0 = c.V0 | 1;
                c.At = 2149318656;
                p.WriteU32(c.At - 15384, c.V0);
            }
            c.V0 = 2149384192;
            c.V0 = p.ReadU32(c.V0 + 27428);
            // Once the offset is zero the sum is still computed but never stored, so the offset
            // stays at zero.
            if (c.V0 == 0)
            {
                c.V0 = c.V0 + 8192;
            }
            else
            {
                c.V0 = c.V0 + 8192;
                c.At = 2149384192;
                p.WriteU32(c.At + 27428, c.V0);
            }
            c.V0 = 2149318656;
            c.V0 = p.ReadU32(c.V0 - 15384);
            // Bit value 2 is the exit condition. This method only ORs in 1 or 5, so that bit has
            // to be set by other code.
            c.V0 = c.V0 & 2;
            if (c.V0 == 0)
            {
                c.V1 = 1;
                TailStage0();
                return;
            }
            c.V1 = 1;
            c.V0 = p.ReadU16(c.A0 + 44);
            c.At = 2149318656;
            p.WriteU32(c.At - 15388, c.V1);
            c.V0 = c.V0 + 1;
            StoreStep0();
        }

        void at_801B5B90()
        {
            c.V0 = 2;
            c.At = 2147942400;
            p.WriteU16(c.At + 14256, (ushort)c.V0);
            c.At = 2147942400;
            p.WriteU16(c.At + 14292, 0);
            c.At = 2147942400;
            p.WriteU16(c.At + 14294, 0);
            c.V0 = p.ReadU16(c.A0 + 44);
            c.V1 = 1;
            c.At = 2147942400;
            p.WriteU16(c.At + 14232, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            StoreStep0();
        }

        void StoreStep0()
        {
            p.WriteU16(c.A0 + 44, (ushort)c.V0);
            TailStage0();
        }

        void at_801B5BC8()
        {
            c.V0 = 2149318656;
            c.V0 = p.ReadU32(c.V0 - 15388);
            // A 1 goes to -12240 only while the word at -15388 is zero. V0 ends as 1 either way,
            // and no path advances the sub-step, so the stage stays on this step.
            if (c.V0 != 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.At = 2149318656;
                p.WriteU32(c.At - 12240, c.V0);
            }
            TailStage0();
        }

        // Stage 0 runs func_801B5350 on every call, whatever the sub-step, including sub-steps of
        // 5 and above.
        void TailStage0()
        {
            c.RA = 2149276652;
            func_801B5350(c, m);
            RestoreFrame();
        }

        void at_801B5BF4()
        {
            c.V1 = p.ReadU16(c.A0 + 44);
            c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                TailStage1();
                return;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149187584;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU32(c.At + 31816);
            // Several targets are shared with stages 2 and 3. A shared block ends in the store and
            // tail of the stage it was written for, not of the stage that dispatched it.
            switch (c.V0)
            {
                case 2149276704: at_801B5C20(); return;
                case 2149276728: at_801B5C38(); return;
                case 2149276764: at_801B5C5C(); return;
                case 2149276852: at_801B5CB4(); return;
                case 2149276924: at_801B5CFC(); return;
                case 2149276944: at_801B5D10(); return;
                case 2149277032: at_801B5D68(); return;
                case 2149277068: at_801B5D8C(); return;
                case 2149277104: at_801B5DB0(); return;
                case 2149277220: at_801B5E24(); return;
                case 2149277244: at_801B5E3C(); return;
                case 2149277280: at_801B5E60(); return;
                case 2149277344: at_801B5EA0(); return;
                case 2149277396: at_801B5ED4(); return;
                case 2149277452: at_801B5F0C(); return;
                case 2149277500: at_801B5F3C(); return;
                case 2149277660: at_801B5FDC(); return;
                case 2149277820: at_801B607C(); return;
                case 2149277840: at_801B6090(); return;
            }
            Dispatcher.Call(c, m, c.V0);
        }

        void at_801B5C20()
        {
            c.V0 = p.ReadU16(c.A0 + 44);
            c.V1 = 1;
            c.At = 2149122048;
            p.WriteU8(c.At - 17334, (byte)c.V1);
            c.V0 = c.V0 + 1;
            StoreStep1();
        }

        void at_801B5C38()
        {
            c.V0 = 1;
            c.At = 2149318656;
            p.WriteU32(c.At - 15388, c.V0);
            c.V0 = p.ReadU16(c.A0 + 44);
            c.V1 = 4290772992;
            c.At = 2149384192;
            p.WriteU32(c.At + 27428, c.V1);
            c.V0 = c.V0 + 1;
            StoreStep1();
        }

        void at_801B5C5C()
        {
            c.V0 = 2149318656;
            c.V0 = p.ReadU32(c.V0 - 15388);
            if (c.V0 == 0)
            {
                // The sub-step advances here, but the offset is still stepped in this same call.
                c.V1 = p.ReadU16(c.A0 + 44);
                c.V0 = 2149318656;
                c.V0 = p.ReadU32(c.V0 - 15384);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 | 5;
                c.At = 2149318656;
                p.WriteU32(c.At - 15384, c.V0);
                p.WriteU16(c.A0 + 44, (ushort)c.V1);
            }
            c.V0 = 2149384192;
            c.V0 = p.ReadU32(c.V0 + 27428);
            if (c.V0 == 0)
            {
                c.V0 = c.V0 + 16384;
                TailStage1();
                return;
            }
            c.V0 = c.V0 + 16384;
            c.At = 2149384192;
            p.WriteU32(c.At + 27428, c.V0);
            TailStage1();
        }

        void at_801B5CB4()
        {
            c.V0 = 2149384192;
            c.V0 = p.ReadU32(c.V0 + 27428);
            if (c.V0 == 0)
            {
                c.V0 = c.V0 + 16384;
            }
            else
            {
                c.V0 = c.V0 + 16384;
                c.At = 2149384192;
                p.WriteU32(c.At + 27428, c.V0);
            }
            c.V0 = 2149318656;
            c.V0 = p.ReadU32(c.V0 - 15384);
            c.V0 = c.V0 & 2;
            if (c.V0 == 0)
            {
                c.V1 = 1;
                TailStage1();
                return;
            }
            c.V1 = 1;
            c.V0 = p.ReadU16(c.A0 + 44);
            c.At = 2149318656;
            p.WriteU32(c.At - 15388, c.V1);
            c.V0 = c.V0 + 1;
            StoreStep1();
        }

        void at_801B5CFC()
        {
            c.V0 = p.ReadU16(c.A0 + 44);
            c.V0 = c.V0 + 1;
            StoreStep1();
        }

        void StoreStep1()
        {
            p.WriteU16(c.A0 + 44, (ushort)c.V0);
            TailStage1();
        }

        void at_801B5D10()
        {
            c.V0 = 2149318656;
            c.V0 = p.ReadU32(c.V0 - 15388);
            if (c.V0 != 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.At = 2149318656;
                p.WriteU32(c.At - 12240, c.V0);
            }
            TailStage1();
        }

        void TailStage1()
        {
            // Stage 1 passes 1 to func_801B585C. The stage-2 tail passes 0 and also calls
            // func_801B54C8.
            c.A0 = 1;
            c.RA = 2149276980;
            func_801B585C(c, m);
            TailCommon();
        }

        void at_801B5D3C()
        {
            c.V1 = p.ReadU16(c.A0 + 44);
            c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                TailStage2();
                return;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149187584;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU32(c.At + 31840);
            switch (c.V0)
            {
                case 2149277032: at_801B5D68(); return;
                case 2149277068: at_801B5D8C(); return;
                case 2149277104: at_801B5DB0(); return;
                case 2149277220: at_801B5E24(); return;
                case 2149277244: at_801B5E3C(); return;
                case 2149277280: at_801B5E60(); return;
                case 2149277344: at_801B5EA0(); return;
                case 2149277396: at_801B5ED4(); return;
                case 2149277452: at_801B5F0C(); return;
                case 2149277500: at_801B5F3C(); return;
                case 2149277660: at_801B5FDC(); return;
                case 2149277820: at_801B607C(); return;
                case 2149277840: at_801B6090(); return;
            }
            Dispatcher.Call(c, m, c.V0);
        }

        void at_801B5D68()
        {
            c.V1 = p.ReadU16(c.A0 + 44);
            c.V0 = 2;
            c.At = 2149122048;
            p.WriteU8(c.At - 17334, (byte)c.V0);
            c.At = 2149122048;
            // Stage 2 clears the byte at -17328, while stage 4 sets it to 1.
            p.WriteU8(c.At - 17328, 0);
            c.V1 = c.V1 + 1;
            p.WriteU16(c.A0 + 44, (ushort)c.V1);
            TailStage2();
        }

        void at_801B5D8C()
        {
            c.V0 = 1;
            c.At = 2149318656;
            p.WriteU32(c.At - 15388, c.V0);
            c.V0 = p.ReadU16(c.A0 + 44);
            c.V1 = 4290772992;
            c.At = 2149384192;
            p.WriteU32(c.At + 27428, c.V1);
            c.V0 = c.V0 + 1;
            StoreStep2();
        }

        void at_801B5DB0()
        {
            c.V0 = 2149384192;
            c.V0 = p.ReadU32(c.V0 + 27428);
            if (c.V0 == 0)
            {
                c.V0 = c.V0 + 16384;
            }
            else
            {
                c.V0 = c.V0 + 16384;
                c.At = 2149384192;
                p.WriteU32(c.At + 27428, c.V0);
            }
            c.V0 = 2149318656;
            c.V0 = p.ReadU32(c.V0 - 15384);
            c.V0 = c.V0 & 2;
            if (c.V0 == 0)
            {
                c.V1 = 1;
                TailStage2();
                return;
            }
            c.V1 = 1;
            c.V0 = p.ReadU16(c.A0 + 44);
            c.At = 2149318656;
            p.WriteU32(c.At - 15388, c.V1);
            c.V0 = c.V0 + 1;
            StoreStep2();
        }

        void at_801B5DF8()
        {
            c.V1 = p.ReadU16(c.A0 + 44);
            c.V0 = (uint)(c.V1 < 7 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                TailStage3();
                return;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149187584;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU32(c.At + 31864);
            switch (c.V0)
            {
                case 2149277220: at_801B5E24(); return;
                case 2149277244: at_801B5E3C(); return;
                case 2149277280: at_801B5E60(); return;
                case 2149277344: at_801B5EA0(); return;
                case 2149277396: at_801B5ED4(); return;
                case 2149277452: at_801B5F0C(); return;
                case 2149277500: at_801B5F3C(); return;
            }
            Dispatcher.Call(c, m, c.V0);
        }

        void at_801B5E24()
        {
            c.V0 = p.ReadU16(c.A0 + 44);
            c.V1 = 3;
            c.At = 2149122048;
            p.WriteU8(c.At - 17334, (byte)c.V1);
            c.V0 = c.V0 + 1;
            StoreStep3();
        }

        void at_801B5E3C()
        {
            c.V0 = 1;
            c.At = 2149318656;
            p.WriteU32(c.At - 15388, c.V0);
            c.V0 = p.ReadU16(c.A0 + 44);
            c.V1 = 4290772992;
            c.At = 2149384192;
            p.WriteU32(c.At + 27428, c.V1);
            c.V0 = c.V0 + 1;
            StoreStep3();
        }

        void at_801B5E60()
        {
            c.V0 = 2149318656;
            c.V0 = p.ReadU32(c.V0 - 15388);
            if (c.V0 == 0)
            {
                c.V0 = p.ReadU16(c.A0 + 44);
                c.V0 = c.V0 + 1;
                p.WriteU16(c.A0 + 44, (ushort)c.V0);
            }
            c.V0 = 2149384192;
            c.V0 = p.ReadU32(c.V0 + 27428);
            if (c.V0 == 0)
            {
                c.V0 = c.V0 + 16384;
                TailStage3();
                return;
            }
            c.V0 = c.V0 + 16384;
            StoreOffset3();
        }

        void at_801B5EA0()
        {
            c.V0 = 2149384192;
            c.V0 = p.ReadU32(c.V0 + 27428);
            if (c.V0 == 0)
            {
                c.V0 = c.V0 + 16384;
                StartWait3();
                return;
            }
            c.V0 = c.V0 + 16384;
            StoreOffset3();
        }

        void StoreOffset3()
        {
            c.At = 2149384192;
            p.WriteU32(c.At + 27428, c.V0);
            TailStage3();
        }

        void StartWait3()
        {
            c.V0 = p.ReadU16(c.A0 + 44);
            // Loads a 128-call countdown for at_801B5ED4. V0 holds the sub-step, so AdvanceStep3
            // moves past this step.
            c.V1 = 128;
            p.WriteU32(c.A0 + 140, c.V1);
            AdvanceStep3();
        }

        void at_801B5ED4()
        {
            // StartWait3 must run first. Entered with 0, the decrement wraps to 4294967295 and the
            // wait becomes that long.
            c.V0 = p.ReadU32(c.A0 + 140);
            c.V0 = c.V0 - 1;
            if (c.V0 != 0)
            {
                p.WriteU32(c.A0 + 140, c.V0);
                TailStage3();
                return;
            }
            // The zero is written back so that the counter is left at 0.
            p.WriteU32(c.A0 + 140, c.V0);
            c.V1 = p.ReadU16(c.A0 + 44);
            c.V0 = 2149318656;
            c.V0 = p.ReadU32(c.V0 - 15384);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 | 1;
            c.At = 2149318656;
            p.WriteU32(c.At - 15384, c.V0);
            p.WriteU16(c.A0 + 44, (ushort)c.V1);
            TailStage3();
        }

        void at_801B5F0C()
        {
            c.V0 = 2149318656;
            c.V0 = p.ReadU32(c.V0 - 15384);
            c.V0 = c.V0 & 2;
            if (c.V0 == 0)
            {
                c.V1 = 1;
                TailStage3();
                return;
            }
            c.V1 = 1;
            c.V0 = p.ReadU16(c.A0 + 44);
            c.At = 2149318656;
            p.WriteU32(c.At - 15388, c.V1);
            AdvanceStep3();
        }

        void AdvanceStep3()
        {
            c.V0 = c.V0 + 1;
            StoreStep3();
        }

        void StoreStep3()
        {
            p.WriteU16(c.A0 + 44, (ushort)c.V0);
            TailStage3();
        }

        void at_801B5F3C()
        {
            c.V0 = 2149318656;
            c.V0 = p.ReadU32(c.V0 - 15388);
            if (c.V0 != 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.At = 2149318656;
                p.WriteU32(c.At - 12240, c.V0);
            }
            TailStage3();
        }

        void TailStage3()
        {
            c.RA = 2149277536;
            func_801B5548(c, m);
            RestoreFrame();
        }

        void at_801B5F68()
        {
            c.V1 = p.ReadU16(c.A0 + 44);
            c.V0 = (uint)(c.V1 < 6 ? 1 : 0);
            // Stage-4 sub-steps of 6 and above fall to the stage-2 tail.
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                TailStage2();
                return;
            }
            c.V0 = c.V1 << 2;
            c.At = 2149187584;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU32(c.At + 31896);
            switch (c.V0)
            {
                case 2149277588: at_801B5F94(); return;
                case 2149277624: at_801B5FB8(); return;
                case 2149277660: at_801B5FDC(); return;
                case 2149277748: at_801B6034(); return;
                case 2149277820: at_801B607C(); return;
                case 2149277840: at_801B6090(); return;
                case 2149277968: at_801B6110(); return;
                case 2149278040: at_801B6158(); return;
                case 2149278148: at_801B61C4(); return;
                case 2149278308: at_801B6264(); return;
                case 2149278520: at_801B6338(); return;
                case 2149278560: at_801B6360(); return;
                case 2149278584: at_801B6378(); return;
                case 2149278620: at_801B639C(); return;
                case 2149278688: at_801B63E0(); return;
            }
            Dispatcher.Call(c, m, c.V0);
        }

        void at_801B5F94()
        {
            c.V0 = 2;
            c.At = 2149122048;
            p.WriteU8(c.At - 17334, (byte)c.V0);
            c.V0 = p.ReadU16(c.A0 + 44);
            c.V1 = 1;
            c.At = 2149122048;
            p.WriteU8(c.At - 17328, (byte)c.V1);
            c.V0 = c.V0 + 1;
            StoreStep2();
        }

        void at_801B5FB8()
        {
            c.V0 = 1;
            c.At = 2149318656;
            p.WriteU32(c.At - 15388, c.V0);
            c.V0 = p.ReadU16(c.A0 + 44);
            c.V1 = 4290772992;
            c.At = 2149384192;
            p.WriteU32(c.At + 27428, c.V1);
            c.V0 = c.V0 + 1;
            StoreStep2();
        }

        void at_801B5FDC()
        {
            c.V0 = 2149318656;
            c.V0 = p.ReadU32(c.V0 - 15388);
            if (c.V0 == 0)
            {
                c.V1 = p.ReadU16(c.A0 + 44);
                c.V0 = 2149318656;
                c.V0 = p.ReadU32(c.V0 - 15384);
                c.V1 = c.V1 + 1;
                c.V0 = c.V0 | 5;
                c.At = 2149318656;
                p.WriteU32(c.At - 15384, c.V0);
                p.WriteU16(c.A0 + 44, (ushort)c.V1);
            }
            c.V0 = 2149384192;
            c.V0 = p.ReadU32(c.V0 + 27428);
            if (c.V0 == 0)
            {
                c.V0 = c.V0 + 16384;
                TailStage2();
                return;
            }
            c.V0 = c.V0 + 16384;
            c.At = 2149384192;
            p.WriteU32(c.At + 27428, c.V0);
            TailStage2();
        }

        void at_801B6034()
        {
            c.V0 = 2149384192;
            c.V0 = p.ReadU32(c.V0 + 27428);
            if (c.V0 == 0)
            {
                c.V0 = c.V0 + 16384;
            }
            else
            {
                c.V0 = c.V0 + 16384;
                c.At = 2149384192;
                p.WriteU32(c.At + 27428, c.V0);
            }
            c.V0 = 2149318656;
            c.V0 = p.ReadU32(c.V0 - 15384);
            c.V0 = c.V0 & 2;
            if (c.V0 == 0)
            {
                c.V1 = 1;
                TailStage2();
                return;
            }
            c.V1 = 1;
            c.V0 = p.ReadU16(c.A0 + 44);
            c.At = 2149318656;
            p.WriteU32(c.At - 15388, c.V1);
            c.V0 = c.V0 + 1;
            StoreStep2();
        }

        void at_801B607C()
        {
            c.V0 = p.ReadU16(c.A0 + 44);
            c.V0 = c.V0 + 1;
            StoreStep2();
        }

        void StoreStep2()
        {
            p.WriteU16(c.A0 + 44, (ushort)c.V0);
            TailStage2();
        }

        void at_801B6090()
        {
            c.V0 = 2149318656;
            c.V0 = p.ReadU32(c.V0 - 15388);
            if (c.V0 != 0)
            {
                c.V0 = 1;
            }
            else
            {
                c.V0 = 1;
                c.At = 2149318656;
                p.WriteU32(c.At - 12240, c.V0);
            }
            TailStage2();
        }

        void TailStage2()
        {
            c.A0 = 0;
            c.RA = 2149277876;
            func_801B585C(c, m);
            c.RA = 2149277884;
            func_801B54C8(c, m);
            TailCommon();
        }

        void TailCommon()
        {
            c.RA = 2149277892;
            func_801B55C8(c, m);
            RestoreFrame();
        }

        void at_801B6110()
        {
            c.V0 = 2147942400;
            c.V0 = p.ReadU32(c.V0 - 15440);
            // While the word at -15440 is nonzero the counter does not advance, so this step
            // repeats on the next call.
            if (c.V0 != 0)
            {
                c.V0 = 1;
                RestoreOuterFrame();
                return;
            }
            c.V0 = 1;
            c.V1 = 2148073472;
            c.V1 = p.ReadU32(c.V1 + 30900);
            c.At = 2147745792;
            p.WriteU32(c.At - 14552, c.V0);
            // The result is 3 when the word at 30900 is nonzero and 2 when it is zero.
            if (c.V1 != 0)
            {
                c.V0 = 3;
            }
            else
            {
                c.V0 = 3;
                c.V0 = 2;
            }
            c.At = 2147745792;
            p.WriteU32(c.At - 16128, c.V0);
            c.V0 = 2147745792;
            c.V0 = p.ReadU32(c.V0 - 13916);
            c.V0 = c.V0 + 1;
            StoreCounter();
        }

        void at_801B6158()
        {
            c.RA = 2149278048;
            func_801B9C80(c, m);
            c.V0 = 2147745792;
            c.V0 = p.ReadU32(c.V0 - 14552);
            // at_801B6110 sets this word to 1. The backbuffer is cleared only if the word reads
            // zero after func_801B9C80 returns.
            if (c.V0 == 0)
            {
                c.At = 2147745792;
                p.WriteU32(c.At - 16128, 0);
                c.RA = 2149278084;
                SEL_ClearBackbuffer(c, m);
            }
            c.V0 = 2148073472;
            c.V0 = p.ReadU32(c.V0 + 30900);
            // A nonzero word at 30900 increments the word at 12384; zero resets it to 256.
            if (c.V0 != 0)
            {
                c.V0 = 2147942400;
                c.V0 = p.ReadU32(c.V0 + 12384);
                c.V0 = c.V0 + 1;
            }
            else
            {
                c.V0 = 256;
            }
            c.At = 2147942400;
            p.WriteU32(c.At + 12384, c.V0);
            c.V0 = 2147745792;
            c.V0 = p.ReadU32(c.V0 - 13916);
            c.V0 = c.V0 + 1;
            StoreCounter();
        }

        void at_801B61C4()
        {
            c.S0 = 2147942400;
            c.S0 = c.S0 + 13272;
            c.S1 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 2149278168;
                Dispatcher.Call(c, m, 2149272368);
                c.S1 = c.S1 + 1;
                // This signed compare stops after nine calls, with S1 running from 0 to 8. Each
                // call gets A0 pointing at the next 188-byte entry.
                c.V0 = (uint)((int)c.S1 < 9 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S0 = c.S0 + 188;
            }
            c.S0 = c.S0 + 188;
            c.S0 = 2147745792;
            c.S0 = c.S0 - 14380;
            c.V0 = 2148073472;
            c.V0 = p.ReadU16(c.V0 + 30900);
            c.V1 = p.ReadU32(c.S0);
            c.At = 2149384192;
            p.WriteU32(c.At + 27428, 0);
            c.At = 2149318656;
            p.WriteU32(c.At - 12240, 0);
            c.V0 = c.V0 - 1;
            c.At = 2147942400;
            // The stage index becomes the halfword at 30900 minus one. If that halfword is 0, the
            // store wraps to 65535, which the entry check treats as out of range.
            p.WriteU16(c.At + 14824, (ushort)c.V0);
            c.A0 = 22;
            c.RA = 2149278240;
            Dispatcher.Call(c, m, c.V1);
            // The pointer is reloaded before each call because the called code may change V0 and
            // V1.
            c.V0 = p.ReadU32(c.S0);
            c.A0 = 0;
            c.RA = 2149278256;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = p.ReadU32(c.S0);
            c.A0 = 32773;
            c.RA = 2149278272;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 2147745792;
            c.V0 = p.ReadU32(c.V0 - 14376);
            c.A0 = 32768;
            c.RA = 2149278292;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 2147745792;
            c.V0 = p.ReadU32(c.V0 - 13916);
            c.V0 = c.V0 + 1;
            StoreCounter();
        }

        void at_801B6264()
        {
            c.S1 = 3;
            c.RA = 2149278316;
            func_801B5A7C(c, m);
            c.S0 = 2147942400;
            c.S0 = c.S0 + 14024;
            c.A0 = c.S0;
            c.RA = 2149278332;
            SEL_EntityCutscene(c, m);
            c.RA = 2149278340;
            func_801B4C68(c, m);
            c.RA = 2149278348;
            Dispatcher.Call(c, m, 2149274012);
            c.RA = 2149278356;
            func_801B4D78(c, m);
            c.RA = 2149278364;
            func_801B4DE0(c, m);
            c.A1 = 65535;
            // A0 starts at 2147942400+13838. That is 2 bytes into the fourth 188-byte entry
            // counted from 2147942400+13272 (13272 + 3*188 = 13836). S1 starts at 3 to match, so
            // entries 3 to 7 are written.
            c.A0 = c.S0 - 186;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V1 = 2149384192;
                c.V1 = p.ReadU32(c.V1 + 27428);
                // S1 is counted in both branches; only the negative branch adds the rounding bias.
                if ((int)c.V1 >= 0)
                {
                    c.S1 = c.S1 + 1;
                }
                else
                {
                    c.S1 = c.S1 + 1;
                    c.V1 = c.V1 + c.A1;
                }
                c.V0 = p.ReadU16(c.A0 + 128);
                // Adding 65535 before the arithmetic shift by 16 makes negative offsets round
                // toward zero instead of down. For example, -98304 gives -1 rather than -2, and
                // -4194304 gives exactly -64.
                c.V1 = (uint)((int)c.V1 >> 16);
                c.V1 = c.V1 + c.V0;
                p.WriteU16(c.A0, (ushort)c.V1);
                c.V0 = (uint)((int)c.S1 < 8 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.A0 = c.A0 + 188;
            }
            c.A0 = c.A0 + 188;
            c.V0 = 2149318656;
            c.V0 = p.ReadU32(c.V0 - 12240);
            // While the word at -12240 is zero, the step returns without advancing and repeats on
            // the next call.
            if (c.V0 == 0)
            {
                c.S1 = 0;
                RestoreOuterFrame();
                return;
            }
            c.S1 = 0;
            c.S0 = 2147942400;
            // The two 9-call passes cover 18 consecutive entries; the second pass continues where
            // the first stopped.
            c.S0 = c.S0 + 13272;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 2149278460;
                Dispatcher.Call(c, m, 2149272368);
                c.S1 = c.S1 + 1;
                c.V0 = (uint)((int)c.S1 < 9 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S0 = c.S0 + 188;
            }
            c.S0 = c.S0 + 188;
            c.S1 = 0;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.A0 = c.S0;
                c.RA = 2149278488;
                Dispatcher.Call(c, m, 2149272368);
                c.S1 = c.S1 + 1;
                c.V0 = (uint)((int)c.S1 < 9 ? 1 : 0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.S0 = c.S0 + 188;
            }
            c.S0 = c.S0 + 188;
            c.V0 = 2147745792;
            c.V0 = p.ReadU32(c.V0 - 13916);
            c.V0 = c.V0 + 1;
            StoreCounter();
        }

        void at_801B6338()
        {
            c.A0 = 2149056512;
            c.A0 = c.A0 + 9612;
            c.A1 = 0;
            c.A2 = 0;
            c.A3 = 0;
            c.RA = 2149278544;
            SoTN_main.ClearImage(c, m);
            c.V0 = 2147745792;
            c.V0 = p.ReadU32(c.V0 - 13916);
            c.V0 = c.V0 + 1;
            StoreCounter();
        }

        void at_801B6360()
        {
            c.RA = 2149278568;
            SetTitleDisplayBuffer256(c, m);
            c.V0 = 2147745792;
            c.V0 = p.ReadU32(c.V0 - 13916);
            c.V0 = c.V0 + 1;
            StoreCounter();
        }

        void at_801B6378()
        {
            c.V0 = 2147745792;
            c.V0 = p.ReadU32(c.V0 - 14380);
            c.A0 = 0;
            c.RA = 2149278604;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 2147745792;
            c.V0 = p.ReadU32(c.V0 - 13916);
            c.V0 = c.V0 + 1;
            StoreCounter();
        }

        void at_801B639C()
        {
            c.A0 = 2147942400;
            c.A0 = c.A0 + 14024;
            c.RA = 2149278636;
            func_801B79D4(c, m);
            // A zero result leaves the step in place. A nonzero result clears the halfword at
            // 13504, sets the word at -15388 and advances.
            if (c.V0 == 0)
            {
                c.V1 = 1;
                RestoreOuterFrame();
                return;
            }
            c.V1 = 1;
            c.V0 = 2147745792;
            c.V0 = p.ReadU32(c.V0 - 13916);
            c.At = 2147942400;
            p.WriteU16(c.At + 13504, 0);
            c.At = 2149318656;
            p.WriteU32(c.At - 15388, c.V1);
            c.V0 = c.V0 + 1;
            StoreCounter();
        }

        void at_801B63E0()
        {
            c.RA = 2149278696;
            func_801B4FFC(c, m);
            c.V0 = 2149318656;
            c.V0 = p.ReadU32(c.V0 - 15388);
            // While the word at -15388 is zero, the word at 12384 grows by one each call. No path
            // in this step advances the counter.
            if (c.V0 == 0)
            {
                c.V0 = 2147942400;
                c.V0 = p.ReadU32(c.V0 + 12384);
                c.V0 = c.V0 + 1;
                c.At = 2147942400;
                p.WriteU32(c.At + 12384, c.V0);
            }
            RestoreOuterFrame();
        }
    }
#endif
}
