using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

/// <summary>
/// Recompiled from SLUS_011.67 Base/no1.rel.ovl
/// </summary>
public static partial class SoTN_no1 {
    //Update_no1
    // Update the entity array
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Update_no1_Impl(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 40;
        c.A0 = 0;
        c.A2 = 2149384192;
        c.A2 = c.A2 + 28708;
        c.A1 = 65535;
        a.WriteU32(c.SP + 32, c.RA);
        a.WriteU32(c.SP + 28, c.S1);
        a.WriteU32(c.SP + 24, c.S0);
    // Decrements each of 32 halfword timers that is nonzero, so they stop at zero. Adding 65535
    // and truncating to 16 bits subtracts 1.
    L_0003C:
        c.V0 = c.A0 << 16;
        Interrupts.Poll(c, m);
        c.V0 = (uint)(((int)c.V0) >> 15);
        c.V1 = c.V0 + c.A2;
        c.V0 = a.ReadU16(c.V1);
        if (c.V0 == 0) goto L_00060;
        c.V0 = c.A0 + 1;
        c.V0 = a.ReadU16(c.V1);
        c.V0 = c.V0 + c.A1;
        a.WriteU16(c.V1, (ushort)c.V0);
    L_00060:
        c.V0 = c.A0 + 1;
        c.A0 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)(((int)c.V0) >> 16);
        c.V0 = (uint)(((int)c.V0) < 32 ? 1 : 0);
        if (c.V0 != 0) goto L_0003C;
        // When this counter steps from 1 to 0, the callback stored in memory is called once with
        // the stored word as its argument.
        c.V0 = c.A0 << 16;
        c.V1 = 2148073472;
        c.V1 = c.V1 + 29712;
        c.V0 = a.ReadU32(c.V1);
        if (c.V0 == 0) goto L_000A8;
        c.V0 = c.V0 - 1;
        a.WriteU32(c.V1, c.V0);
        if (c.V0 != 0) goto L_000D8;
        c.A0 = 2148073472;
        c.A0 = a.ReadU32(c.A0 + 29716);
        c.V0 = 2147745792;
        c.V0 = a.ReadU32(c.V0 - 14412);
        c.RA = 2149325508;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        goto L_000D8;
    L_000A8:
        c.V0 = c.V0 - 1;
    L_000D8:
        c.S1 = 2147942400;
        c.S1 = c.S1 + 25304;
        c.V0 = 2148007936;
        c.V0 = c.V0 - 4136;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        c.S0 = c.S1 + 72;
        if (c.V0 == 0) goto L_001B8;
    // Walks fixed 188-byte entity slots. S0 points 72 bytes into the slot. A zero update pointer
    // marks an empty slot.
    L_00118:
        Interrupts.Poll(c, m);
        c.V0 = a.ReadU32(c.S0 - 32);
        if (c.V0 == 0) goto L_001A0;
        c.V0 = a.ReadU16(c.S0 - 28);
        if (c.V0 == 0) goto L_002E4;
        c.A1 = a.ReadU32(c.S0 - 20);
        if ((int)c.A1 >= 0) goto L_0017C;
        c.V0 = 33554432;
        // Sign bit of the flags word turns on off-screen culling. Bit 30 picks a 64-pixel margin,
        // otherwise 128. Masking to 16 bits makes negative positions huge, so one unsigned compare
        // checks both edges: x = -70 gives 65466 + 64 = 65530, not below 385, so the entity is
        // out.
        c.V0 = 1073741824;
        c.V0 = c.A1 & c.V0;
        c.A0 = a.ReadU16(c.S0 - 70);
        c.V1 = a.ReadU16(c.S0 - 66);
        if (c.V0 == 0) goto L_00168;
        c.V0 = c.A0 + 64;
        c.V0 = c.V0 & 65535;
        c.V0 = (uint)(c.V0 < 385 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 + 64;
            goto L_001F4;
        }
        c.V0 = c.V1 + 64;
        c.V0 = c.V0 & 65535;
        c.V0 = (uint)(c.V0 < 353 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = 33554432;
            goto L_001F4;
        }
        c.V0 = 33554432;
        goto L_00188;
    L_00168:
        c.V0 = c.A0 + 64;
        c.V0 = c.A0 + 128;
        c.V0 = c.V0 & 65535;
        c.V0 = (uint)(c.V0 < 513 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 + 128;
            goto L_001F4;
        }
        c.V0 = c.V1 + 128;
        c.V0 = c.V0 & 65535;
        c.V0 = (uint)(c.V0 < 481 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = 33554432;
            goto L_001F4;
        }
    L_0017C:
        c.V0 = 33554432;
    L_00188:
        c.V0 = c.A1 & c.V0;
        if (c.V0 == 0) {
            c.V0 = c.A1 & 15;
            goto L_00208;
        }
        // With bit 25 set, the entity is also destroyed when its y plus a global offset, as signed
        // 16-bit values, exceeds another global times 256 plus 128.
        c.V0 = c.A1 & 15;
        c.V0 = a.ReadU16(c.S0 - 66);
        c.A0 = 2147942400;
        c.A0 = a.ReadU16(c.A0 + 12434);
        c.V1 = 2147942400;
        c.V1 = a.ReadU16(c.V1 + 12456);
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 << 8;
        c.V1 = c.V1 + 128;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)(((int)c.V0) >> 16);
        c.V1 = c.V1 << 16;
        c.V1 = (uint)(((int)c.V1) >> 16);
        c.V1 = (uint)(((int)c.V1) < ((int)c.V0) ? 1 : 0);
        c.V0 = c.A1 & 15;
        if (c.V1 == 0) goto L_00208;
    // Culled entities are destroyed and their update never runs. S1 is advanced here because this
    // path jumps past the shared increment.
    L_001F4:
        c.A0 = c.S1;
        c.RA = 2149325764;
        DestroyEntity_no1(c, m);
        c.S1 = c.S1 + 188;
        goto L_001A4;
    // The low nibble of the flags counts down. It is nonzero here, so subtracting 1 from the whole
    // word never borrows into the flag bits.
    L_00208:
        c.V1 = c.A1 & 1;
        if (c.V0 == 0) goto L_00240;
        // Table index is (byte at S0+1 * 2 + flag bit 0) * 2, one halfword per entry.
        c.V0 = a.ReadU8(c.S0 + 1);
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 | c.V1;
        c.V0 = c.V0 << 1;
        c.V1 = a.ReadU32(c.S0 - 20);
        c.At = 2149056512;
        c.At = c.At + c.V0;
        c.V0 = a.ReadU16(c.At + 6748);
        c.V1 = c.V1 - 1;
        a.WriteU32(c.S0 - 20, c.V1);
        c.V1 = c.V1 & 15;
        a.WriteU16(c.S0 - 50, (ushort)c.V0);
        // When the nibble reaches zero, the halfword at S0+34 is moved into the same field and
        // then cleared.
        if (c.V1 != 0) goto L_00240;
        c.V0 = a.ReadU16(c.S0 + 34);
        a.WriteU16(c.S0 + 34, (ushort)0);
        a.WriteU16(c.S0 - 50, (ushort)c.V0);
    // With bit 29 set and bit 28 clear, an entity outside the 64-margin box is skipped this frame
    // but kept alive.
    L_00240:
        c.V0 = 536870912;
        c.V0 = c.A1 & c.V0;
        if (c.V0 == 0) {
            c.V0 = 268435456;
            goto L_00288;
        }
        c.V0 = 268435456;
        c.V0 = c.A1 & c.V0;
        if (c.V0 != 0) goto L_00288;
        c.V0 = a.ReadU16(c.S0 - 70);
        c.V0 = c.V0 + 64;
        c.V0 = c.V0 & 65535;
        c.V0 = (uint)(c.V0 < 385 ? 1 : 0);
        if (c.V0 == 0) goto L_001A0;
        c.V0 = a.ReadU16(c.S0 - 66);
        c.V0 = c.V0 + 64;
        c.V0 = c.V0 & 65535;
        c.V0 = (uint)(c.V0 < 353 ? 1 : 0);
        if (c.V0 == 0) goto L_001A0;
    L_00288:
        c.V0 = (uint)(short)a.ReadU16(c.S0 + 16);
        c.V1 = c.V0;
        if (c.V0 == 0) goto L_002A0;
        c.V0 = c.V1 - 1;
        a.WriteU16(c.S0 + 16, (ushort)c.V0);
        c.V0 = 1048576;
        c.V0 = c.A1 & c.V0;
        if (c.V0 == 0) goto L_001A0;
    // When this global is nonzero, only entities with bits 8 or 13 set update every pass. Bit 9
    // entities update only when the low two bits of another global are zero.
    L_002A0:
        c.V0 = 2148073472;
        c.V0 = a.ReadU32(c.V0 + 29692);
        if (c.V0 == 0) {
            c.V0 = c.A1 & 8448;
            goto L_002E4;
        }
        c.V0 = c.A1 & 8448;
        if (c.V0 != 0) {
            c.V0 = c.A1 & 512;
            goto L_002E4;
        }
        c.V0 = c.A1 & 512;
        if (c.V0 == 0) goto L_001A0;
        c.V0 = 2147745792;
        c.V0 = a.ReadU32(c.V0 - 14140);
        c.V0 = c.V0 & 3;
        if (c.V0 != 0) goto L_001A0;
    // The current entity is published globally before dispatch so the callee can find it. A0 also
    // carries it.
    L_002E4:
        c.V0 = a.ReadU32(c.S0 - 32);
        c.At = 2147942400;
        a.WriteU32(c.At - 15432, c.S1);
        c.A0 = c.S1;
        c.RA = 2149326052;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        a.WriteU16(c.S0 - 4, (ushort)0);
        a.WriteU8(c.S0, (byte)0);
    L_001A0:
        c.S1 = c.S1 + 188;
    L_001A4:
        c.V0 = 2148007936;
        c.V0 = c.V0 - 4136;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        c.S0 = c.S0 + 188;
        if (c.V0 != 0) goto L_00118;
    L_001B8:
        c.RA = a.ReadU32(c.SP + 32);
        c.S1 = a.ReadU32(c.SP + 28);
        c.S0 = a.ReadU32(c.SP + 24);
        c.SP = c.SP + 40;
    }

    //UpdateStageEntities_no1
    // Update the entity array
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UpdateStageEntities_no1(CpuContext c, IMemory m) {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 32;
        a.WriteU32(c.SP + 20, c.S1);
        c.S1 = 2147942400;
        c.S1 = c.S1 + 25304;
        c.V0 = 2148007936;
        c.V0 = c.V0 - 4136;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        a.WriteU32(c.SP + 28, c.RA);
        a.WriteU32(c.SP + 24, c.S2);
        a.WriteU32(c.SP + 16, c.S0);
        if (c.V0 == 0) goto L_00390;
        c.S2 = 2149056512;
        c.S2 = c.S2 + 6748;
        c.S0 = c.S1 + 72;
    L_0033C:
        Interrupts.Poll(c, m);
        c.V0 = a.ReadU32(c.S0 - 32);
        if (c.V0 == 0) goto L_00380;
        c.V0 = a.ReadU16(c.S0 - 28);
        // Without culling or timers. Bit 16 must be set for an entity to run, unless the halfword
        // at S0-28 is zero.
        if (c.V0 == 0) {
            c.V0 = 65536;
            goto L_00360;
        }
        c.V0 = 65536;
        c.V1 = a.ReadU32(c.S0 - 20);
        c.V0 = c.V1 & c.V0;
        if (c.V0 == 0) {
            c.V0 = c.V1 & 15;
            goto L_00380;
        }
        c.V0 = c.V1 & 15;
        if (c.V0 == 0) goto L_00360;
        c.V0 = a.ReadU8(c.S0 + 1);
        c.V1 = a.ReadU16(c.S0 - 20);
        c.V0 = c.V0 << 1;
        c.V1 = c.V1 & 1;
        c.V0 = c.V0 | c.V1;
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.S2;
        c.V1 = a.ReadU32(c.S0 - 20);
        c.V0 = a.ReadU16(c.V0);
        c.V1 = c.V1 - 1;
        a.WriteU32(c.S0 - 20, c.V1);
        c.V1 = c.V1 & 15;
        a.WriteU16(c.S0 - 50, (ushort)c.V0);
        if (c.V1 != 0) goto L_00360;
        c.V0 = a.ReadU16(c.S0 + 34);
        a.WriteU16(c.S0 + 34, (ushort)0);
        a.WriteU16(c.S0 - 50, (ushort)c.V0);
    L_00360:
        c.V0 = a.ReadU32(c.S0 - 32);
        c.At = 2147942400;
        a.WriteU32(c.At - 15432, c.S1);
        c.A0 = c.S1;
        c.RA = 2149326312;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        a.WriteU16(c.S0 - 4, (ushort)0);
        a.WriteU8(c.S0, (byte)0);
    L_00380:
        c.S1 = c.S1 + 188;
        c.V0 = 2148007936;
        c.V0 = c.V0 - 4136;
        c.V0 = (uint)(c.S1 < c.V0 ? 1 : 0);
        c.S0 = c.S0 + 188;
        if (c.V0 != 0) goto L_0033C;
    L_00390:
        c.RA = a.ReadU32(c.SP + 28);
        c.S2 = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
    }

#if false // Left out of the build (see README): needs HitDetection_no1_Impl, which nothing defines
    //HitDetection_no1
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HitDetection_no1(CpuContext c, IMemory m) {
        // The original routine is skipped when the hook returns false.
        if (!PreHook.Run(WidescreenPatch.HitDetectionWide, c, m)) {
            return;
        }
        HitDetection_no1_Impl(c, m);
    }
#endif
}
