/*
 * Advances one entity, passed in A0 and kept in S1, by a single update, branching on the halfword
 * at offset 44 as a step number. A bit in a global word can set flag 256 at offset 52, and that
 * flag moves the entity to step 3 with a sound and a func_801A5AD8 call. Step 0 initializes and
 * picks a random value for offset 20, then continues into step 1, which animates and, on a zero
 * result, writes new values and calls func_801A5AD8 with 2. Step 2 aims once at a jittered point,
 * then keeps updating and adding to offset 30, and step 3 animates with a second table. S0, S1, S2
 * and RA are saved in a 32-byte stack frame and restored at the single exit.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rbo2
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_8019C718(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.V0 = 2149056512;
        c.V0 = a.ReadU32((uint)((int)c.V0 + 2908));
        c.SP = (uint)((int)c.SP - 32);
        a.WriteU32((uint)((int)c.SP + 20), c.S1);
        c.S1 = c.A0;
        a.WriteU32((uint)((int)c.SP + 28), c.RA);
        a.WriteU32((uint)((int)c.SP + 24), c.S2);
        // Only bit 8 of the global word is tested; when it is set, flag 256 is OR-ed into offset
        // 52, and nothing here clears it.
        c.V0 = c.V0 & 8;
        if (c.V0 == 0)
        {
            a.WriteU32((uint)((int)c.SP + 16), c.S0);
        }
        else
        {
            a.WriteU32((uint)((int)c.SP + 16), c.S0);
            c.V0 = a.ReadU32((uint)((int)c.S1 + 52));
            c.V0 = c.V0 | 256;
            a.WriteU32((uint)((int)c.S1 + 52), c.V0);
        }
        c.V0 = a.ReadU32((uint)((int)c.S1 + 52));
        c.V0 = c.V0 & 256;
        if (c.V0 == 0)
        {
            c.V0 = 3;
        }
        else
        {
            c.V0 = 3;
            c.V1 = a.ReadU16((uint)((int)c.S1 + 44));
            // An entity already at step 3 skips the sound and the func_801A5AD8 call, so the
            // switch is done once; V1 already holds the step, so the jump also skips the reload
            // below.
            if (c.V1 == c.V0)
            {
                c.V0 = 1;
                goto L;
            }
            c.V0 = 1;
            c.A0 = 1551;
            c.RA = 2149173116;
            RBO2_PlaySfxPositional(c, m);
            a.WriteU16((uint)((int)c.S1 + 60), 0);
            c.A0 = 3;
            c.RA = 2149173128;
            func_801A5AD8(c, m);
        }
        c.V1 = a.ReadU16((uint)((int)c.S1 + 44));
        c.V0 = 1;
        // V1 holds the step: 1 runs here, 0 goes through the init block and then the step 1 code,
        // 2 goes to L1, 3 to L2, and any other value exits. The halfword is zero-extended, so the
        // signed test below 2 matches only 0 and 1.
        L:
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        }
        else
        {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            if (c.V0 != 0)
            {
                if (c.V1 != 0)
                {
                    goto L3;
                }
            }
            else
            {
                c.V0 = 2;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3;
                    goto L1;
                }
                c.V0 = 3;
                if (c.V1 != c.V0)
                {
                    goto L3;
                }
                goto L2;
            }
            c.A0 = 2149056512;
            c.A0 = c.A0 + 1184;
            c.RA = 2149173212;
            RBO2_InitializeEntity(c, m);
            c.RA = 2149173220;
            Random_rbo2(c, m);
            // The low bit of Random_rbo2 gives 0 or 1 for offset 20.
            c.V0 = c.V0 & 1;
            a.WriteU16((uint)((int)c.S1 + 20), (ushort)c.V0);
            a.WriteU16((uint)((int)c.S1 + 60), 0);
        }
        c.A0 = 2149056512;
        c.A0 = c.A0 + 1760;
        c.A1 = c.S1;
        c.RA = 2149173248;
        RBO2_AnimateEntity(c, m);
        // Only a zero result from RBO2_AnimateEntity runs the writes below; otherwise the entity
        // stays in this step.
        if (c.V0 != 0)
        {
            c.A0 = 2;
            goto L3;
        }
        c.A0 = 2;
        c.V0 = 3;
        a.WriteU16((uint)((int)c.S1 + 60), (ushort)c.V0);
        c.V0 = 79;
        a.WriteU16((uint)((int)c.S1 + 86), (ushort)c.V0);
        c.V0 = 4;
        a.WriteU8((uint)((int)c.S1 + 25), (byte)c.V0);
        c.RA = 2149173284;
        func_801A5AD8(c, m);
        goto L3;
        L1:
        c.V0 = a.ReadU16((uint)((int)c.S1 + 46));
        // Offset 46 counts aiming passes, so this block runs only while it is zero and increments
        // it at the end.
        if (c.V0 == 0)
        {
            c.S2 = 2147942400;
            c.S2 = (uint)(short)a.ReadU16((uint)((int)c.S2 + 13274));
            c.S0 = 2147942400;
            c.S0 = (uint)(short)a.ReadU16((uint)((int)c.S0 + 13278));
            c.RA = 2149173332;
            Random_rbo2(c, m);
            c.V0 = c.V0 & 63;
            // Each target coordinate is shifted by (Random & 63) - 32, a range of -32 to 31; a
            // read of 100 with random 5 gives 73.
            c.V1 = (uint)((int)c.S2 - 32);
            c.S2 = (uint)((int)c.V1 + (int)c.V0);
            c.RA = 2149173348;
            Random_rbo2(c, m);
            c.V1 = (uint)((int)c.S0 - 32);
            c.V0 = c.V0 & 63;
            c.S0 = (uint)((int)c.V1 + (int)c.V0);
            c.A0 = (uint)(short)a.ReadU16((uint)((int)c.S1 + 6));
            c.A1 = (uint)(short)a.ReadU16((uint)((int)c.S1 + 2));
            // ratan2 gets the y difference in A0 and the x difference in A1, taken against entity
            // offsets 6 and 2.
            c.A0 = (uint)((int)c.S0 - (int)c.A0);
            c.A1 = (uint)((int)c.S2 - (int)c.A1);
            c.RA = 2149173380;
            SoTN_main.ratan2(c, m);
            // The angle is sign-extended from 16 bits and kept in S0 so rcos and rsin use the same
            // value.
            c.S0 = c.V0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 2149173396;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            // The low 16 bits are sign-extended and multiplied by 16, so 4096 becomes 65536 and
            // -4096 becomes -65536; the rsin result is handled the same way for offset 12.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 12);
            a.WriteU32((uint)((int)c.S1 + 8), c.V0);
            c.RA = 2149173416;
            SoTN_main.rsin(c, m);
            c.A0 = 1673;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 12);
            a.WriteU32((uint)((int)c.S1 + 12), c.V0);
            c.RA = 2149173436;
            RBO2_PlaySfxPositional(c, m);
            c.V0 = a.ReadU16((uint)((int)c.S1 + 46));
            c.V0 = (uint)((int)c.V0 + 1);
            a.WriteU16((uint)((int)c.S1 + 46), (ushort)c.V0);
        }
        c.RA = 2149173460;
        // Runs on every step-2 update; offset 30 then grows by 192 each time and wraps at 16 bits.
        Dispatcher.Call(c, m, 2149208652);
        c.V0 = a.ReadU16((uint)((int)c.S1 + 30));
        c.V0 = (uint)((int)c.V0 + 192);
        a.WriteU16((uint)((int)c.S1 + 30), (ushort)c.V0);
        goto L3;
        L2:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 1784;
        c.A1 = c.S1;
        c.RA = 2149173496;
        RBO2_AnimateEntity(c, m);
        // The routine at 2149207704 gets the entity in A0 only when the animation call returns
        // zero.
        if (c.V0 == 0)
        {
            c.A0 = c.S1;
            c.RA = 2149173512;
            Dispatcher.Call(c, m, 2149207704);
        }
        L3:
        c.RA = a.ReadU32((uint)((int)c.SP + 28));
        c.S2 = a.ReadU32((uint)((int)c.SP + 24));
        c.S1 = a.ReadU32((uint)((int)c.SP + 20));
        c.S0 = a.ReadU32((uint)((int)c.SP + 16));
        c.SP = (uint)((int)c.SP + 32);
    }
}
