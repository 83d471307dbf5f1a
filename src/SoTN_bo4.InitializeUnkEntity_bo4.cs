/*
 * Runs one frame for the record in A0 in two phases keyed on the halfword at +44. With +44 at zero
 * it calls InitializeEntity_bo4, fills several fields and adds 16 to +36. It then sets +22 from
 * +48, or to 33120 when +48 is zero, and increments +44 so this setup runs once. Later frames call
 * MoveEntity_bo4 and then AnimateEntity_bo4 with 0x8018106C and the record. When AnimateEntity_bo4
 * returns zero, the record is passed to the routine at 0x801b9dd4.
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
        public static void InitializeUnkEntity_bo4(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 0x18;
            mem.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20, c.RA);
            c.V0 = mem.ReadU16(c.S0 + 44);
            if (c.V0 != 0U) goto L_8001ca88;
            c.A0 = 0x80180000U;
            c.A0 = c.A0 + 956;
            c.RA = 0x801bebc0U;
            InitializeEntity_bo4(c, m);
            c.V0 = 240;
            // The byte at +108 gets 240, and +26 and +28 both get 416.
            mem.WriteU8(c.S0 + 108, (byte)c.V0);
            c.V0 = 416;
            mem.WriteU16(c.S0 + 26, (ushort)c.V0);
            mem.WriteU16(c.S0 + 28, (ushort)c.V0);
            c.V0 = 8;
            mem.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = 1;
            mem.WriteU16(c.S0 + 86, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 36);
            c.V1 = mem.ReadU16(c.S0 + 48);
            // The +16 sum is formed before the branch, so both paths store the same new +36.
            c.V0 = c.V0 + 16;
            if (c.V1 != 0U) goto L_8001cb0c;
            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
            goto L_8001cb28;
        L_8001ca88:
            c.RA = 0x801bec28U;
            MoveEntity_bo4(c, m);
            c.A0 = 0x80180000U;
            c.A0 = c.A0 + 4204;
            c.A1 = c.S0;
            c.RA = 0x801bec38U;
            AnimateEntity_bo4(c, m);
            // A nonzero return from AnimateEntity_bo4 skips the 0x801b9dd4 call for this frame.
            if (c.V0 != 0U) goto L_return;
            c.A0 = c.S0;
            c.RA = 0x801bec48U;
            Dispatcher.Call(c, m, 0x801b9dd4U);
            goto L_return;
        L_8001cb0c:
            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 48);
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
            goto L_8001cb30;
        L_8001cb28:
            c.V0 = 33120;
            mem.WriteU16(c.S0 + 22, (ushort)c.V0);
        L_8001cb30:
            c.V0 = mem.ReadU16(c.S0 + 44);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 44, (ushort)c.V0);
        L_return:
            c.RA = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 0x18;
        }
    }
}
