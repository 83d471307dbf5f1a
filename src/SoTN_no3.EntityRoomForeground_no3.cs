/*
 * Runs one frame of an entity configured from a 20-byte table record chosen by the halfword at
 * entity+48. At step 0 (entity+44) it initializes the entity and copies the record's fields into
 * it. On every frame, step 0 included, it passes the record's last word and the entity to the
 * routine at 0x801C4D94.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_no3 {
    // ------- FUNC -------

[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntityRoomForeground_no3(CpuContext c, IMemory m) {
        var  r = (PSMemory)m;
        // A 32-byte frame saves S0, S1 and RA. S0 keeps the entity and S1 the record across the
        // calls.
        c.SP = c.SP - 32;
        r.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        r.WriteU32(c.SP + 24, c.RA);
        r.WriteU32(c.SP + 20, c.S1);
        c.V1 = r.ReadU16(c.S0 + 48);
        c.A0 = r.ReadU16(c.S0 + 44);
        // Record address = 0x80182764 + 20 * param, built as ((param << 2) + param) << 2. Param 3
        // gives 0x801827A0.
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80180000;
        c.V1 = c.V1 + 0x2764;
        c.S1 = c.V0 + c.V1;
        if (c.A0 == 0) {
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0xB00;
            c.RA = 0x801CC500;
            Recompiled.SoTN_no3.InitializeEntity_no3(c, r);
            c.V0 = r.ReadU16(c.S1);
            r.WriteU16(c.S0 + 84, (UInt16)c.V0);
            c.V0 = r.ReadU16(c.S1 + 2);
            r.WriteU16(c.S0 + 36, (UInt16)c.V0);
            c.V0 = r.ReadU16(c.S1 + 4);
            r.WriteU16(c.S0 + 90, (UInt16)c.V0);
            c.V0 = r.ReadU16(c.S1 + 6);
            r.WriteU16(c.S0 + 22, (UInt16)c.V0);
            c.V0 = r.ReadU8(c.S1 + 8);
            r.WriteU8(c.S0 + 25, (byte)c.V0);
            c.V0 = r.ReadU8(c.S1 + 10);
            r.WriteU8(c.S0 + 24, (byte)c.V0);
            // A zero word in the record leaves entity+52 unchanged.
            c.V0 = r.ReadU32(c.S1 + 12);
            if (c.V0 != 0) {
                r.WriteU32(c.S0 + 52, c.V0);
            }
            // Params of 5 and above also set +30 to 0x800 and OR bit 4 into the byte at +25, after
            // the record's value was copied there.
            c.V0 = r.ReadU16(c.S0 + 48);
            c.V0 = (uint)(c.V0 < 5 ? 1 : 0);
            c.V1 = 0x800;
            if (c.V0 == 0) {
                c.V0 = r.ReadU8(c.S0 + 25);
                r.WriteU16(c.S0 + 30, (UInt16)c.V1);
                c.V0 = c.V0 | 0x4;
                r.WriteU8(c.S0 + 25, (byte)c.V0);
            }
        }
        c.A0 = r.ReadU32(c.S1 + 16);
        c.A1 = c.S0;
        c.RA = 0x801CC58C;
        Dispatcher.Call(c, m, 0x801C4D94);
        c.RA = r.ReadU32(c.SP + 24);
        c.S1 = r.ReadU32(c.SP + 20);
        c.S0 = r.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
}
}
