/*
 * Runs one frame of an entity whose record is passed in A0, branching on the 16-bit step at +44.
 * On step 0 it calls InitializeEntity_lib, stores a random value at +86, and writes the cosine and
 * sine of a randomized angle, each shifted left by 5, to +8 and +12. On step 1 it calls
 * MoveEntity_lib, then adds 0x2000 to +12. Other steps do nothing.
 */
using System.Runtime.CompilerServices;

using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_lib
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801D2CE0(CpuContext c, IMemory m)
    {
        PSMemory pm = (PSMemory) m;
        
        c.SP -= 32;
        pm.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        pm.WriteU32(c.SP + 24, c.RA);
        pm.WriteU32(c.SP + 16, c.S0);
        c.V1 = pm.ReadU16(c.S1 + 44);
        if (c.V1 == 0)
        {
            c.A0 = 0x80180000;
            c.A0 += 0x908;
            c.RA = 0x801D2D28;
            InitializeEntity_lib(c, m);
            c.RA = 0x801D2D30;
            Random_lib(c, m);
            // Masking to 0..15 and adding one keeps the stored value in 1..16.
            c.V0 = c.V0 & 0xF;
            c.S0 = pm.ReadU16(c.S1 + 30);
            c.V0 = c.V0 + 1;
            pm.WriteU16(c.S1 + 86, (ushort)c.V0);
            c.RA = 0x801D2D44;
            Random_lib(c, m);
            c.V0 = c.V0 << 1;
            // The angle is the +30 field minus 256 plus twice a random value, sign-extended from
            // 16 bits. For example, 1024 and random 5 give 778.
            c.S0 = c.S0 - 256;
            c.S0 = c.S0 + c.V0;
            c.S0 = c.S0 << 16;
            c.S0 = (uint)((int)c.S0 >> 16);
            c.A0 = c.S0;
            c.RA = 0x801D2D60;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V0 = c.V0 << 5;
            pm.WriteU32(c.S1 + 8, c.V0);
            c.RA = 0x801D2D70;
            SoTN_main.rsin(c, m);
            c.V0 = c.V0 << 5;
            pm.WriteU32(c.S1 + 12, c.V0);
        }
        else
        {
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.RA = 0x801D2D80;
                MoveEntity_lib(c, m);
                c.V0 = pm.ReadU32(c.S1 + 12);
                // The 0x2000 is added after the move, so it first affects the next frame's move.
                c.V0 = c.V0 + 0x2000;
                pm.WriteU32(c.S1 + 12, c.V0);
            }
        }
        
        // Every path ends here, restoring RA, S1 and S0 and releasing the 32-byte frame.
        c.RA = pm.ReadU32(c.SP + 24);
        c.S1 = pm.ReadU32(c.SP + 20);
        c.S0 = pm.ReadU32(c.SP + 16);
        c.SP += 32;
        return;
    }
}
