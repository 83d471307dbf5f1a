/*
 * These routines act on the entity whose pointer is stored at 0x8006C3B8, and each ends by either
 * setting that entity up or passing it to DestroyEntity_no3. Every method keeps a stack-based
 * calling convention: it lowers SP by 0x18, saves RA (and S0 when it uses it), and restores both
 * before returning. Indirect calls go through Dispatcher.Call to a routine address read from
 * memory, mostly 0x8003C7DC and 0x8003C848. Before each call, RA is set to the address the call
 * should return to.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no3 {
    /// <summary>
    /// S0 keeps the masked argument across the first call. Its doubled value indexes a halfword
    /// table at 0x801823F4, and the result replaces the word at 0x80097BFC.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CollectSubweapon_no3(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 0x18;
        a.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 0x3824);
        a.WriteU32(c.SP + 0x14, c.RA);
        c.A0 = 0x67C;
        c.RA = 0x801C6470;
        Dispatcher.Call(c, m, c.V0);
        c.V1 = 0x80090000;
        c.V1 += 0x7BFC;
        // For example, A0 = 3 makes S0 = 6, so the entry read is the halfword at 0x801823FA.
        c.S0 &= 0xFFFF;
        c.S0 <<= 1;
        c.A0 = a.ReadU16(c.V1);
        c.At = 0x80180000;
        c.At += c.S0;
        c.V0 = a.ReadU16(c.At + 0x23F4);
        c.S0 = 0x80070000;
        c.S0 += 0x33D8;
        // A0 already holds the previous halfword from 0x80097BFC, so the comparison below uses the
        // value from before this write.
        a.WriteU32(c.V1, c.V0);
        c.V1 = c.A0 & 0xFFFF;
        // If the values differ, the previous value indexes a second table at 0x80182424 for A0,
        // and 0x60 is later written to offset 0x6D. If they are equal, A0 = 1 and 0x10 is written
        // there instead.
        if (c.V1 != c.V0) {
            c.V0 = c.V1 << 1;
            c.At = 0x80180000;
            c.At += c.V0;
            c.A0 = a.ReadU16(c.At + 0x2424);
            c.V1 = 0x80070000;
            c.V1 = a.ReadU32(c.V1 - 0x3C48);
            c.V0 = 0x60;
        } else {
            c.V0 = c.V1 << 1;
            c.A0 = 1;
            c.V1 = 0x80070000;
            c.V1 = a.ReadU32(c.V1 - 0x3C48);
            c.V0 = 0x10;
        }
        // Only a zero entry from the second table reaches this branch, which destroys the entity
        // instead of setting it up.
        if (c.A0 == 0) {
            a.WriteU8(c.V1 + 0x6D, (byte)c.V0);
            c.A0 = 0x80070000;
            c.A0 = a.ReadU32(c.A0 - 0x3C48);
            c.RA = 0x801C6554;
            DestroyEntity_no3(c, m);
        } else {
            a.WriteU8(c.V1 + 0x6D, (byte)c.V0);
            c.V1 = 0x80070000;
            c.V1 = a.ReadU32(c.V1 - 0x3C48);
            a.WriteU16(c.V1 + 0x30, (ushort)(uint)c.A0);
            // Offset 0x6 becomes the halfword at 0x800733DE plus 0xC.
            c.V0 = a.ReadU16(c.S0 + 0x6);
            c.A0 = 7;
            c.V0 += 0xC;
            a.WriteU16(c.V1 + 0x6, (ushort)c.V0);
            c.RA = 0x801C6500;
            SetStep_no3(c, m);
            c.V0 = 0xFFFD0000;
            c.A0 = 0x80070000;
            // The entity pointer is read again after SetStep_no3 instead of reusing a register
            // value from before the call.
            c.A0 = a.ReadU32(c.A0 - 0x3C48);
            c.V0 |= 0x8000;
            // Read as signed, 0xFFFD8000 is -0x28000.
            a.WriteU32(c.A0 + 0xC, c.V0);
            c.V0 = 5;
            a.WriteU16(c.A0 + 0x56, (ushort)(int)0);
            a.WriteU16(c.A0 + 0x8A, (ushort)c.V0);
            c.V1 = a.ReadU16(c.S0 + 0x14);
            c.V0 = 1;
            // When the halfword at 0x800733EC is 1, offset 0x8 gets 0x20000. Otherwise it gets
            // 0xFFFE0000, which is -0x20000.
            if (c.V1 == c.V0) {
                c.V0 = 0xFFFE0000;
                c.V0 = 0x20000;
                a.WriteU32(c.A0 + 0x8, c.V0);
            } else {
                c.V0 = 0xFFFE0000;
                a.WriteU32(c.A0 + 0x8, c.V0);
            }
        }
        c.RA = a.ReadU32(c.SP + 0x14);
        c.S0 = a.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }

    /// <summary>
    /// The word at 0x8003C9A0 chooses the path. When it is zero, the routine at 0x8003C848 is
    /// called with A0 = 5 and A1 = 0x4000. When it is nonzero, the counter at 0x80097BA8 grows
    /// instead.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CollectHeartVessel_no3(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 0x3660);
        c.SP -= 0x18;
        if (c.V0 == 0) {
            a.WriteU32(c.SP + 0x10, c.RA);
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x67A;
            c.RA = 0x801C65D4;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 5;
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 0x37B8);
            c.A1 = 0x4000;
            c.RA = 0x801C65EC;
            Dispatcher.Call(c, m, c.V0);
        } else {
            a.WriteU32(c.SP + 0x10, c.RA);
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 - 0x3824);
            c.A0 = 0x67A;
            c.RA = 0x801C6590;
            Dispatcher.Call(c, m, c.V0);
            c.V1 = 0x80090000;
            c.V1 += 0x7BA8;
            c.V0 = a.ReadU32(c.V1);
            c.A0 = 0x80090000;
            c.A0 = a.ReadU32(c.A0 + 0x7BAC);
            // The counter is raised by 0x1E and then capped by the word at 0x80097BAC using a
            // signed compare. For example, 90 with a cap of 100 is first stored as 120, then
            // replaced by 100.
            c.V0 += 0x1E;
            a.WriteU32(c.V1, c.V0);
            c.V0 = (int)c.A0 < (int)c.V0 ? 1u : 0u;
            if (c.V0 != 0) {
                a.WriteU32(c.V1, c.A0);
            }
        }
        c.A0 = 0x80070000;
        c.A0 = a.ReadU32(c.A0 - 0x3C48);
        c.RA = 0x801C65FC;
        DestroyEntity_no3(c, m);
        c.RA = a.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }

    /// <summary>
    /// This matches the zero path of CollectHeartVessel_no3, except that A1 is 0x8000.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CollectLifeVessel_no3(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP -= 0x18;
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 0x3824);
        a.WriteU32(c.SP + 0x10, c.RA);
        c.A0 = 0x67A;
        c.RA = 0x801C6624;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 5;
        c.V0 = 0x80040000;
        c.V0 = a.ReadU32(c.V0 - 0x37B8);
        c.A1 = 0x8000;
        c.RA = 0x801C663C;
        Dispatcher.Call(c, m, c.V0);
        c.A0 = 0x80070000;
        c.A0 = a.ReadU32(c.A0 - 0x3C48);
        c.RA = 0x801C664C;
        DestroyEntity_no3(c, m);
        c.RA = a.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }

    /// <summary>
    /// Only destroys the current entity.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void CollectDummy_no3(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.A0 = 0x80070000;
        c.A0 = a.ReadU32(c.A0 - 0x3C48);
        c.SP -= 0x18;
        a.WriteU32(c.SP + 0x10, c.RA);
        c.RA = 0x801C6674;
        DestroyEntity_no3(c, m);
        c.RA = a.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }
}
