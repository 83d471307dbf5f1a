/*
 * Tries six times to create a record, all sharing one pair of random settings. Two Random_bo4
 * draws fix a value 0–3 and an offset before the loop. Each pass passes 0x8007D858 and that
 * address plus 6016 to the routine at 0x801ba644. A nonzero result is filled through 0x801b90a8
 * and then given the shared values and a per-pass countdown.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using static ZalriVel.Runtime.Interrupts;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo4
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void MakeExplosions_bo4(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 0x30;
            mem.WriteU32(c.SP + 40, c.RA);
            mem.WriteU32(c.SP + 36, c.S5);
            mem.WriteU32(c.SP + 32, c.S4);
            mem.WriteU32(c.SP + 28, c.S3);
            mem.WriteU32(c.SP + 24, c.S2);
            mem.WriteU32(c.SP + 20, c.S1);
            mem.WriteU32(c.SP + 16, c.S0);
            c.RA = 0x801bed48U;
            Random_bo4(c, m);
            c.S4 = c.V0 & 3;
            c.RA = 0x801bed50U;
            Random_bo4(c, m);
            c.V0 = c.V0 & 15;
            c.V0 = c.V0 << 8;
            // The offset is 256 × (0–15) − 2048, so it ranges from −2048 to 1792 in steps of 256.
            // A draw of 5 gives 1280 − 2048 = −768, stored as the halfword 0xFD00.
            c.S3 = c.V0 - 2048;
            c.S1 = 0;
            c.S2 = 0x80080000U;
            c.S2 = c.S2 - 10152;
            c.S5 = 6;
            c.A0 = c.S2;
        L_8001c8cc:
            Poll(c, m);
            c.A1 = c.S2 + 6016;
            c.RA = 0x801bed78U;
            Dispatcher.Call(c, m, 0x801ba644U);
            c.S0 = c.V0;
            // A zero result skips the fill but still counts as a pass, so fewer than six records
            // may be made.
            if (c.S0 == 0U) goto L_8001c903;
            c.A0 = 2;
            c.A1 = 0x80070000U;
            c.A1 = mem.ReadU32(c.A1 - 15432);
            c.A2 = c.S0;
            c.RA = 0x801bed94U;
            // The arguments are id 2, the pointer stored at 0x8006C3B8 as source and the new
            // record as destination, the same order MakeEntityFromId_bo4 takes.
            Dispatcher.Call(c, m, 0x801b90a8U);
            c.V0 = c.S5 - c.S1;
            // The byte at +133 counts down with the pass: 6 on the first and 1 on the sixth.
            mem.WriteU8(c.S0 + 133, (byte)c.V0);
            mem.WriteU16(c.S0 + 128, (ushort)c.S3);
            mem.WriteU8(c.S0 + 132, (byte)c.S4);
            goto L_8001c8fc;
        L_8001c903:
            c.A0 = 2;
        L_8001c8fc:
            c.S1 = c.S1 + 1;
            c.V0 = (uint)((int)c.S1 < 0x6 ? 1 : 0);
            if (c.V0 == 0U) goto L_8001c878;
            c.A0 = c.S2;
            goto L_8001c8cc;
        L_8001c878:
            c.A0 = c.S2;
            c.RA = mem.ReadU32(c.SP + 40);
            c.S5 = mem.ReadU32(c.SP + 36);
            c.S4 = mem.ReadU32(c.SP + 32);
            c.S3 = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 0x30;
        }
    }
}
