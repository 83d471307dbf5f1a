/*
 * Looks up an 8-byte record by the signed 16-bit index in A0: in the table at 0x801814D8 when the
 * low 16 bits of A1 are nonzero, and at 0x801D4364 otherwise. It reads a kind from the record's
 * first halfword and a sub-index from its second. Kinds 0 to 6 go through a jump table to blocks
 * that locate a source record and call the routine whose address sits at 0x80040000 - 0x37D4;
 * kinds 7 and above skip that call. Each block then calls func_us_801B0C40 with the chosen word in
 * S0, and its V0 is left untouched on return.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_lib
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void func_us_801B4ED4(CpuContext c, IMemory m)
        {
            PSMemory rdram = (PSMemory)m;
            c.SP = c.SP - 0x20;
            c.A1 = c.A1 & 0xFFFF;
            rdram.WriteU32(c.SP + 0x1C, c.RA);
            rdram.WriteU32(c.SP + 0x18, c.S0);
            if (c.A1 == 0) goto code_2;
            // Shifting left 16 and then arithmetic right 13 sign-extends the index and multiplies
            // it by 8: index 3 gives offset 24, and 0xFFFF gives -8.
            c.V0 = c.A0 << 16;
            c.V1 = 0x80180000;
            c.V1 = unchecked(c.V1 + 0x14D8);
            c.V0 = unchecked((uint)((int)c.V0 >> 13));
            goto code_3;
        code_2:
            c.V0 = c.A0 << 16;
            c.V0 = unchecked((uint)((int)c.V0 >> 13));
            c.V1 = 0x801D0000;
            c.V1 = unchecked(c.V1 + 0x4364);
        code_3:
            c.V0 = c.V0 + c.V1;
            c.V1 = rdram.ReadU16(c.V0 + 0x0);
            c.A0 = rdram.ReadU16(c.V0 + 0x2);
            // Kinds of 7 or more go to lbl_248, which uses the word at 0x80181528 as S0 and makes
            // no lookup call.
            c.V0 = (c.V1 < 7) ? 1u : 0u;
            if (c.V0 == 0) goto lbl_248;
            c.V0 = c.V1 << 2;
            c.At = 0x801B0000;
            c.At = unchecked(c.At + c.V0);
            c.V0 = rdram.ReadU32(c.At - 0x2FB8);
            // Known table targets map to their blocks. Any other address is passed to
            // Dispatcher.Call, and the method returns from there.
            switch (c.V0)
            {
                case 0x801B4F3C:
                    goto lbl_E8;
                case 0x801B4F70:
                    goto lbl_150;
                case 0x801B4FA4:
                    goto lbl_190;
                case 0x801B4FEC:
                    goto lbl_1D4;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        lbl_E8:
            c.V1 = c.A0 & 0xFFFF;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V1 = 0x80040000;
            c.V1 = rdram.ReadU32(c.V1 - 0x37D0);
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.A0 = rdram.ReadU16(c.V0 + 0x2C);
            c.A1 = rdram.ReadU16(c.V0 + 0x2E);
            c.A2 = 0x1F;
            goto lbl_228;
        lbl_150:
            c.V0 = 0x80040000;
            c.V0 = rdram.ReadU32(c.V0 - 0x37CC);
            c.V1 = c.A0 << 5;
            c.V1 = c.V1 + c.V0;
            c.A0 = rdram.ReadU16(c.V1 + 0x18);
            c.A1 = rdram.ReadU16(c.V1 + 0x1A);
            c.V0 = 0x80040000;
            c.V0 = rdram.ReadU32(c.V0 - 0x37D4);
            c.S0 = rdram.ReadU32(c.V1 + 0x4);
            c.A2 = 0x1F;
            c.RA = 0x801B4F9C;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x7E;
            goto lbl_254;
        lbl_190:
            c.A2 = 0x1F;
            // Two-step lookup: the halfword at 0x801814D4 + 2 * sub-index picks a 16-byte record
            // in the array whose address is the word at 0x80040000 - 0x37B0. That record supplies
            // the arguments from +0x8 and +0xA.
            c.V0 = c.A0 << 1;
            c.At = 0x80180000;
            c.At = unchecked(c.At + c.V0);
            c.V0 = rdram.ReadU16(c.At + 0x14D4);
            c.V1 = 0x80040000;
            c.V1 = rdram.ReadU32(c.V1 - 0x37B0);
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 + c.V1;
            c.A0 = rdram.ReadU16(c.V0 + 0x8);
            c.A1 = rdram.ReadU16(c.V0 + 0xA);
        lbl_228:
            c.V1 = 0x80040000;
            c.V1 = rdram.ReadU32(c.V1 - 0x37D4);
            c.S0 = rdram.ReadU32(c.V0 + 0x4);
            c.RA = 0x801B4FE4;
            Dispatcher.Call(c, m, c.V1);
            c.V0 = 0x7E;
            goto lbl_254;
        lbl_1D4:
            c.V1 = c.A0 & 0xFFFF;
            c.V0 = c.V1 << 2;
            c.At = 0x80180000;
            c.At = unchecked(c.At + c.V0);
            c.S0 = rdram.ReadU32(c.At + 0x168C);
            if (c.V1 != 0) goto lbl_1FC;
            c.A0 = 0x111;
            goto lbl_200;
        lbl_1FC:
            c.A0 = 0x112;
        lbl_200:
            c.A1 = 0x118;
            c.V0 = 0x80040000;
            c.V0 = rdram.ReadU32(c.V0 - 0x37D4);
            c.A2 = 0x1F;
            c.RA = 0x801B5024;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = 0x7E;
            goto lbl_254;
        lbl_248:
            c.S0 = 0x80180000;
            c.S0 = rdram.ReadU32(c.S0 + 0x1528);
            c.V0 = 0x7E;
        lbl_254:
            rdram.WriteU32(c.SP + 0x10, c.V0);
            c.A0 = 0x80080000;
            c.A0 = unchecked(c.A0 - 0x81C);
            c.A1 = c.S0;
            c.A2 = 0x2;
            c.A3 = 0x184;
            c.RA = 0x801B5054;
            func_us_801B0C40(c, m);
            c.RA = rdram.ReadU32(c.SP + 0x1C);
            c.S0 = rdram.ReadU32(c.SP + 0x18);
            c.SP = c.SP + 0x20;
            return;
        }
    }
}
