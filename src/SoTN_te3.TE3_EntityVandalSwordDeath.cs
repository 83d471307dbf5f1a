using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_te3
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void TE3_EntityVandalSwordDeath(CpuContext c, IMemory m)
    {
        var mem = (PSMemory) m;
        c.SP -= 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        c.V0 = mem.ReadU16(c.S0 + 44);
        if (c.V0 == 0u) {
        c.A0 = 2149056512;
        c.A0 = c.A0 + 2432;
        c.RA = 2149371552;
        TE3_InitializeEntity(c, m);
        c.V0 = 12;
        mem.WriteU8(c.S0 + 25, (byte) c.V0);
        c.V0 = 128;
        mem.WriteU8(c.S0 + 108, (byte) c.V0);
        c.V0 = mem.ReadU16(c.S0 + 22);
        c.V1 = 48;
        mem.WriteU16(c.S0 + 60, (ushort) 0);
        mem.WriteU8(c.S0 + 24, (byte) c.V1);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S0 + 22, (ushort) c.V0);
        }
        c.V0 = mem.ReadU8(c.S0 + 108);
        // Adding 252 to a byte subtracts 4 mod 256. The & 7 test sees the unwrapped sum, which
        // agrees because 256 is a multiple of 8. From 128 the byte runs 124, 120, 116 and so on,
        // so +22 rises every other frame.
        c.V0 = c.V0 + 252;
        mem.WriteU8(c.S0 + 108, (byte) c.V0);
        c.V0 = c.V0 & 7;
        if (c.V0 == 0u) {
        c.V0 = mem.ReadU16(c.S0 + 22);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S0 + 22, (ushort) c.V0);
        }
        c.V0 = mem.ReadU16(c.S0 + 22);
        // Unsigned compare: once +22 reaches 549 the entity is destroyed. From a value V this
        // takes about 2*(549-V) frames.
        c.V0 = (uint)(c.V0 < 549 ? 1 : 0);
        if (c.V0 == 0u) {
        c.A0 = c.S0;
        c.RA = 2149371664;
        TE3_DestroyEntity(c, m);
        }
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 24;
return;
    }

#if false // Left out of the build (see README): needs TE3_CreateEntityFromCurrentEntity, which nothing defines
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801CCF24(CpuContext c, IMemory m)
    {
        var mem = (PSMemory) m;
        c.SP -= 40;
        mem.WriteU32(c.SP + 28, c.S1);
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 32, c.RA);
        mem.WriteU32(c.SP + 24, c.S0);
        c.RA = 2149371708;
        TE3_GetDistanceToPlayerX(c, m);
        // +134 is 1 only when the x distance is under 80 and func_801BDFE0 returns under 64. Every
        // other case clears it.
        c.V0 = (uint)((int)c.V0 < 80 ? 1 : 0);
        if (c.V0 != 0u) {
        c.RA = 2149371728;
        func_801BDFE0(c, m);
        c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
        if (c.V0 == 0u) {
        c.V0 = 1;
        } else {
        c.V0 = 1;
        mem.WriteU8(c.S1 + 134, (byte) c.V0);
        goto L0;
        }
        }
        mem.WriteU8(c.S1 + 134, (byte) 0);
        L0:
        c.V0 = 3;
        mem.WriteU16(c.S1 + 60, (ushort) c.V0);
        c.RA = 2149371764;
        TE3_GetSideToPlayer(c, m);
        c.V0 = c.V0 & 1u;
        c.V1 = mem.ReadU16(c.S1 + 20);
        c.V0 = c.V0 ^ 1u;
        // +60 becomes 1 only when +20 equals the inverted low bit of TE3_GetSideToPlayer and +134
        // is set; otherwise it stays 3.
        if (c.V0 == c.V1) {
        c.V0 = mem.ReadU8(c.S1 + 134);
        if (c.V0 == 0u) {
        c.V0 = 1;
        } else {
        c.V0 = 1;
        mem.WriteU16(c.S1 + 60, (ushort) c.V0);
        }
        }
        c.V0 = mem.ReadU8(c.S1 + 72);
        c.V0 = c.V0 & 3;
        if (c.V0 != 0u) {
        c.A0 = 1985;
        c.RA = 2149371832;
        Dispatcher.Call(c, m, 0x801C3A04);
        }
        // Flag 256 at +52 makes the call with 8 each frame, but only while +44 is below 8, so
        // steps 8 and 255 are not re-entered.
        c.V0 = mem.ReadU32(c.S1 + 52);
        c.V0 = c.V0 & 256;
        if (c.V0 == 0u) {
        c.S0 = 5;
        } else {
        c.S0 = 5;
        c.V0 = mem.ReadU16(c.S1 + 44);
        c.V0 = (uint)(c.V0 < 8 ? 1 : 0);
        if (c.V0 != 0u) {
        c.A0 = 8;
        c.RA = 2149371880;
        func_801BEB38(c, m);
        }
        }
        // Dispatch on +44: 0 goes to L1, 2 to L2, 4 to L3, 5 to L13, 6 to L7, 8 to L9 and 255 to
        // L11. 1, 3, 7 and other values do nothing.
        c.V1 = mem.ReadU16(c.S1 + 44);
        if (c.V1 == c.S0) {
        c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
        goto L13;
        }
        c.V0 = (uint)((int)c.V1 < 6 ? 1 : 0);
        if (c.V0 == 0u) {
        c.V0 = 2;
        } else {
        c.V0 = 2;
        if (c.V1 == c.V0) {
        c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
        goto L2;
        }
        c.V0 = (uint)((int)c.V1 < 3 ? 1 : 0);
        if (c.V0 != 0u) {
        if (c.V1 != 0u) {
        goto L12;
        } else {
        goto L1;
        }
        }
        c.V0 = 4;
        if (c.V1 != c.V0) {
        goto L12;
        } else {
        goto L3;
        }
        }
        c.V0 = 8;
        if (c.V1 == c.V0) {
        c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
        goto L9;
        }
        c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
        if (c.V0 == 0u) {
        c.V0 = 6;
        } else {
        c.V0 = 6;
        if (c.V1 == c.V0) {
        c.V0 = 1;
        goto L7;
        }
        c.V0 = 1;
        goto L12;
        }
        c.V0 = 255;
        if (c.V1 != c.V0) {
        goto L12;
        } else {
        goto L11;
        }
        L1:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 2444;
        c.RA = 2149372028;
        TE3_InitializeEntity(c, m);
        c.RA = 2149372036;
        TE3_GetSideToPlayer(c, m);
        c.V0 = c.V0 & 1u;
        c.V0 = c.V0 ^ 1u;
        mem.WriteU16(c.S1 + 20, (ushort) c.V0);
        c.RA = 2149372052;
        Random_te3(c, m);
        c.A0 = 46;
        // S1+188 and S1+376 are the two 188-byte slots after this one. Offsets 224/236 and 412/424
        // are their +36 and +48. The first gets our +36 plus one and +48 = 0; the second gets +36
        // minus one and +48 = 1.
        c.A1 = c.S1 + 188;
        c.V0 = c.V0 & 1u;
        mem.WriteU8(c.S1 + 133, (byte) c.V0);
        c.V0 = 48;
        mem.WriteU16(c.S1 + 136, (ushort) c.V0);
        c.RA = 2149372080;
        TE3_CreateEntityFromCurrentEntity(c, m);
        c.A0 = 46;
        c.V0 = mem.ReadU16(c.S1 + 36);
        c.A1 = c.S1 + 376;
        mem.WriteU16(c.S1 + 236, (ushort) 0);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 224, (ushort) c.V0);
        c.RA = 2149372108;
        TE3_CreateEntityFromCurrentEntity(c, m);
        c.A0 = 2;
        c.V0 = mem.ReadU16(c.S1 + 36);
        c.V1 = 1;
        mem.WriteU16(c.S1 + 424, (ushort) c.V1);
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S1 + 412, (ushort) c.V0);
        c.RA = 2149372136;
        func_801BEB38(c, m);
        goto L12;
        L2:
        c.V1 = mem.ReadU16(c.S1 + 46);
        if (c.V1 == 0u) {
        c.V0 = 1;
        } else {
        c.V0 = 1;
        if (c.V1 != c.V0) {
        goto L12;
        } else {
        goto L8;
        }
        }
        c.V0 = 1;
        mem.WriteU16(c.S1 + 86, (ushort) c.V0);
        c.RA = 2149372188;
        func_801BE058(c, m);
        c.V0 = mem.ReadU16(c.S1 + 130);
        // Step 2, substep 0. +8 is cleared and +12 follows rsin of the phase at +130, times 8, so
        // up to ±32768. The phase advances 32 per frame, giving a period of 128 frames. Only the
        // argument is masked to 12 bits; the stored u16 wraps at 65536, a multiple of 4096, so the
        // wave stays continuous.
        mem.WriteU32(c.S1 + 8, 0u);
        c.V0 = c.V0 + 32;
        c.A0 = c.V0 & 4095u;
        mem.WriteU16(c.S1 + 130, (ushort) c.V0);
        c.RA = 2149372212;
        SoTN_main.rsin(c, m);
        c.V0 = c.V0 << 3;
        mem.WriteU32(c.S1 + 12, c.V0);
        c.RA = 2149372224;
        TE3_GetDistanceToPlayerX(c, m);
        c.V0 = (uint)((int)c.V0 < 96 ? 1 : 0);
        if (c.V0 == 0u) {
        goto L12;
        }
        c.V0 = mem.ReadU16(c.S1 + 46);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 46, (ushort) c.V0);
        goto L12;
        L3:
        c.V0 = mem.ReadU16(c.S1 + 46);
        if (c.V0 == 0u) {
        c.V0 = mem.ReadU16(c.S1 + 46);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 46, (ushort) c.V0);
        }
        c.A0 = 2149056512;
        c.A0 = c.A0 + 8236;
        c.A1 = c.S1;
        c.RA = 2149372304;
        TE3_AnimateEntity(c, m);
        c.RA = 2149372312;
        func_801BE058(c, m);
        c.V1 = mem.ReadU16(c.S1 + 20);
        c.V0 = mem.ReadU8(c.S1 + 132);
        if (c.V1 == c.V0) {
        c.V1 = 65536;
        } else {
        // Otherwise +8 rises 3072 per frame, and anything above 81919 is pinned to 81920.
        c.V1 = 65536;
        c.V0 = mem.ReadU32(c.S1 + 8);
        c.V1 = c.V1 | 16383;
        c.V0 = c.V0 + 3072;
        c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V1 == 0u) {
        mem.WriteU32(c.S1 + 8, c.V0);
        goto L4;
        }
        mem.WriteU32(c.S1 + 8, c.V0);
        c.V0 = 65536;
        c.V0 = c.V0 | 16384;
        mem.WriteU32(c.S1 + 8, c.V0);
        goto L4;
        }
        // When +20 equals +132, +8 falls 3072 per frame, floored at -81920. From 0 the floor is
        // reached after 27 frames.
        c.V1 = 4294836224;
        c.V0 = mem.ReadU32(c.S1 + 8);
        c.V1 = c.V1 | 49152;
        c.V0 = c.V0 - 3072;
        mem.WriteU32(c.S1 + 8, c.V0);
        c.V0 = (uint)((int)c.V1 < (int)c.V0 ? 1 : 0);
        if (c.V0 == 0u) {
        mem.WriteU32(c.S1 + 8, c.V1);
        }
        L4:
        c.V0 = (uint)(short) mem.ReadU16(c.S1 + 6);
        c.V1 = 2147942400;
        c.V1 = (uint)(short) mem.ReadU16(c.V1 + 11918);
        c.V0 = c.V0 + 72;
        c.V1 = c.V1 - c.V0;
        c.V0 = (uint)((int)c.V1 < -8 ? 1 : 0);
        if (c.V0 == 0u) {
        c.A0 = 4294901760;
        } else {
        c.A0 = 4294901760;
        c.V0 = mem.ReadU32(c.S1 + 12);
        c.A0 = c.A0 | 24576;
        c.V0 = c.V0 - 1536;
        mem.WriteU32(c.S1 + 12, c.V0);
        c.V0 = (uint)((int)c.A0 < (int)c.V0 ? 1 : 0);
        if (c.V0 != 0u) {
        c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
        goto L5;
        }
        c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
        mem.WriteU32(c.S1 + 12, c.A0);
        }
        c.V0 = (uint)((int)c.V1 < 9 ? 1 : 0);
        L5:
        if (c.V0 != 0u) {
        c.V0 = 40959;
        } else {
        c.V0 = 40959;
        c.V1 = mem.ReadU32(c.S1 + 12);
        c.V1 = c.V1 + 3072;
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 == 0u) {
        mem.WriteU32(c.S1 + 12, c.V1);
        } else {
        mem.WriteU32(c.S1 + 12, c.V1);
        c.V0 = 40960;
        mem.WriteU32(c.S1 + 12, c.V0);
        }
        }
        // Signed countdown at +136. While it is nonzero it is only decremented. At zero one action
        // fires and it is rearmed to 48, so actions come every 49 frames.
        c.V0 = (uint)(short) mem.ReadU16(c.S1 + 136);
        if (c.V0 != 0u) {
        c.V1 = c.V0;
        } else {
        c.V1 = c.V0;
        c.RA = 2149372540;
        TE3_GetDistanceToPlayerX(c, m);
        c.V0 = (uint)((int)c.V0 < 65 ? 1 : 0);
        // The call with 6 does not end this frame. The side check at the end still runs and can
        // make the call with 5 afterwards.
        if (c.V0 == 0u) {
        c.A0 = 6;
        c.RA = 2149372560;
        func_801BEB38(c, m);
        c.V0 = 48;
        goto L6;
        }
        c.A0 = 1719;
        c.RA = 2149372576;
        Dispatcher.Call(c, m, 0x801C3A04);
        c.A0 = 2148007936;
        c.A0 = c.A0 - 23544;
        c.A1 = c.A0 + 6016;
        c.RA = 2149372592;
        Dispatcher.Call(c, m, 0x801BE768);
        c.S0 = c.V0;
        // A zero result skips the spawn, but the counter is still rearmed to 48.
        if (c.S0 == 0u) {
        c.A0 = 47;
        } else {
        c.A0 = 47;
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 2149372616;
        TE3_CreateEntityFromEntity(c, m);
        c.V0 = mem.ReadU16(c.S1 + 20);
        if (c.V0 != 0u) {
        c.V0 = mem.ReadU16(c.S0 + 2);
        c.V0 = c.V0 + 28;
        } else {
        c.V0 = mem.ReadU16(c.S0 + 2);
        c.V0 = c.V0 - 28;
        }
        mem.WriteU16(c.S0 + 2, (ushort) c.V0);
        c.V0 = mem.ReadU16(c.S0 + 6);
        c.V0 = c.V0 + 4;
        mem.WriteU16(c.S0 + 6, (ushort) c.V0);
        }
        c.V0 = 48;
        goto L6;
        }
        c.V0 = c.V1 - 1;
        L6:
        mem.WriteU16(c.S1 + 136, (ushort) c.V0);
        c.RA = 2149372696;
        // This is the same comparison. Once +20 no longer matches, the call with 5 is made; step 5
        // is handled at L13.
        TE3_GetSideToPlayer(c, m);
        c.V0 = c.V0 & 1u;
        c.V1 = mem.ReadU16(c.S1 + 20);
        c.V0 = c.V0 ^ 1u;
        if (c.V1 == c.V0) {
        goto L12;
        }
        c.A0 = 5;
        c.RA = 2149372724;
        func_801BEB38(c, m);
        goto L12;
        L13:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 8248;
        c.A1 = c.S1;
        c.RA = 2149372748;
        TE3_AnimateEntity(c, m);
        // When the animation returns 0, +20 is flipped, +86 is set to 4 and the call with 4 is
        // made. The decay below runs either way.
        if (c.V0 != 0u) {
        c.A0 = 4;
        } else {
        c.A0 = 4;
        c.V0 = mem.ReadU16(c.S1 + 20);
        c.V1 = 4;
        mem.WriteU16(c.S1 + 86, (ushort) c.V1);
        c.V0 = c.V0 ^ 1u;
        mem.WriteU16(c.S1 + 20, (ushort) c.V0);
        c.RA = 2149372780;
        func_801BEB38(c, m);
        }
        c.RA = 2149372788;
        func_801BE058(c, m);
        c.V1 = mem.ReadU32(c.S1 + 8);
        if ((int)c.V1 >= 0) {
        c.V0 = c.V1;
        } else {
        c.V0 = c.V1;
        c.V0 = c.V1 + 31;
        }
        // Divides +8 by 32 with truncation toward zero; the +31 bias on negatives makes the shift
        // round like a division. Each pass removes 1/32: 81920 becomes 79360, -100 becomes -97.
        // Values from -31 to 31 never change.
        c.V0 = (uint)((int)c.V0 >> 5);
        c.A0 = mem.ReadU32(c.S1 + 12);
        c.V0 = c.V1 - c.V0;
        mem.WriteU32(c.S1 + 8, c.V0);
        if ((int)c.A0 >= 0) {
        c.V0 = c.A0;
        } else {
        c.V0 = c.A0;
        c.V0 = c.A0 + 31;
        }
        c.V0 = (uint)((int)c.V0 >> 5);
        c.V0 = c.A0 - c.V0;
        mem.WriteU32(c.S1 + 12, c.V0);
        goto L12;
        L7:
        c.V1 = mem.ReadU16(c.S1 + 46);
        if (c.V1 == c.V0) {
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        } else {
        c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
        if (c.V0 != 0u) {
        if (c.V1 != 0u) {
        goto L12;
        }
        } else {
        c.V0 = 2;
        if (c.V1 != c.V0) {
        goto L12;
        } else {
        goto L8;
        }
        }
        c.RA = 2149372920;
        func_801BE058(c, m);
        c.V1 = mem.ReadU32(c.S1 + 8);
        if ((int)c.V1 >= 0) {
        c.V0 = c.V1;
        } else {
        c.V0 = c.V1;
        c.V0 = c.V1 + 3;
        }
        // The same decay, by a quarter: 1000 becomes 750 and -1000 becomes -750. Values from -3 to
        // 3 stay put.
        c.V0 = (uint)((int)c.V0 >> 2);
        c.A0 = mem.ReadU32(c.S1 + 12);
        c.V0 = c.V1 - c.V0;
        mem.WriteU32(c.S1 + 8, c.V0);
        if ((int)c.A0 >= 0) {
        c.V0 = c.A0;
        } else {
        c.V0 = c.A0;
        c.V0 = c.A0 + 3;
        }
        c.V0 = (uint)((int)c.V0 >> 2);
        c.V0 = c.A0 - c.V0;
        mem.WriteU32(c.S1 + 12, c.V0);
        c.A0 = 2149056512;
        c.A0 = c.A0 + 8228;
        c.A1 = c.S1;
        c.RA = 2149372996;
        TE3_AnimateEntity(c, m);
        if (c.V0 != 0u) {
        goto L12;
        }
        c.A0 = 1;
        c.RA = 2149373012;
        Dispatcher.Call(c, m, 0x801BEB58);
        goto L12;
        }
        c.A0 = 2149056512;
        c.A0 = c.A0 + 8264;
        c.A1 = c.S1;
        c.RA = 2149373036;
        TE3_AnimateEntity(c, m);
        if (c.V0 == 0u) {
        c.A0 = 2;
        c.RA = 2149373052;
        Dispatcher.Call(c, m, 0x801BEB58);
        }
        c.V0 = mem.ReadU32(c.S1 + 80);
        // S0 is callee-saved under the MIPS convention, so it still holds 5 from the +52 check. A
        // spawn happens only on frames where the word at +80 equals 5.
        if (c.V0 != c.S0) {
        goto L12;
        }
        c.A0 = 2148007936;
        c.A0 = c.A0 - 23544;
        // +133 flips before the slot search, so a failed search still changes whether 49/1986 or
        // 48/1984 comes next. The alternation starts from the random bit written at step 0.
        c.V0 = mem.ReadU8(c.S1 + 133);
        c.A1 = c.A0 + 6016;
        c.V0 = c.V0 ^ 1u;
        mem.WriteU8(c.S1 + 133, (byte) c.V0);
        c.RA = 2149373096;
        Dispatcher.Call(c, m, 0x801BE768);
        c.S0 = c.V0;
        if (c.S0 == 0u) {
        goto L12;
        }
        c.V0 = mem.ReadU8(c.S1 + 133);
        if (c.V0 != 0u) {
        c.A0 = 1986;
        c.RA = 2149373132;
        Dispatcher.Call(c, m, 0x801C3A04);
        c.A0 = 49;
        } else {
        c.A0 = 1984;
        c.RA = 2149373148;
        Dispatcher.Call(c, m, 0x801C3A04);
        c.A0 = 48;
        }
        c.A1 = c.S1;
        c.A2 = c.S0;
        c.RA = 2149373164;
        TE3_CreateEntityFromEntity(c, m);
        c.V0 = mem.ReadU16(c.S1 + 20);
        mem.WriteU16(c.S0 + 20, (ushort) c.V0);
        c.V0 = mem.ReadU16(c.S1 + 20);
        if (c.V0 != 0u) {
        c.V0 = mem.ReadU16(c.S0 + 2);
        c.V0 = c.V0 + 20;
        } else {
        c.V0 = mem.ReadU16(c.S0 + 2);
        c.V0 = c.V0 - 20;
        }
        mem.WriteU16(c.S0 + 2, (ushort) c.V0);
        c.V0 = mem.ReadU16(c.S0 + 6);
        c.V0 = c.V0 - 4;
        mem.WriteU16(c.S0 + 6, (ushort) c.V0);
        goto L12;
        L8:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 8220;
        c.A1 = c.S1;
        c.RA = 2149373256;
        TE3_AnimateEntity(c, m);
        if (c.V0 != 0u) {
        goto L12;
        }
        c.A0 = 4;
        c.RA = 2149373272;
        func_801BEB38(c, m);
        goto L12;
        L9:
        c.V1 = mem.ReadU16(c.S1 + 46);
        if (c.V1 == 0u) {
        c.V0 = 1;
        } else {
        c.V0 = 1;
        if (c.V1 != c.V0) {
        goto L12;
        } else {
        goto L10;
        }
        }
        // Step 8, substep 0 destroys the slot 188 ahead and writes 8 to +44 of the slot 376 ahead.
        // It then falls into L10 in the same frame.
        c.A0 = c.S1 + 188;
        mem.WriteU16(c.S1 + 60, (ushort) 0);
        c.RA = 2149373324;
        TE3_DestroyEntity(c, m);
        c.V0 = 8;
        mem.WriteU16(c.S1 + 420, (ushort) c.V0);
        c.V0 = 11;
        mem.WriteU8(c.S1 + 25, (byte) c.V0);
        c.V0 = 256;
        mem.WriteU16(c.S1 + 28, (ushort) c.V0);
        mem.WriteU16(c.S1 + 26, (ushort) c.V0);
        c.V0 = mem.ReadU16(c.S1 + 46);
        c.V1 = 128;
        mem.WriteU8(c.S1 + 24, (byte) 0);
        mem.WriteU8(c.S1 + 108, (byte) c.V1);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S1 + 46, (ushort) c.V0);
        L10:
        c.V0 = mem.ReadU16(c.S1 + 28);
        c.V1 = mem.ReadU8(c.S1 + 108);
        c.V0 = c.V0 - 8;
        mem.WriteU16(c.S1 + 28, (ushort) c.V0);
        if (c.V1 == 0u) {
        mem.WriteU16(c.S1 + 26, (ushort) c.V0);
        } else {
        mem.WriteU16(c.S1 + 26, (ushort) c.V0);
        c.V0 = mem.ReadU8(c.S1 + 108);
        c.V0 = c.V0 + 252;
        mem.WriteU8(c.S1 + 108, (byte) c.V0);
        }
        c.V0 = (uint)(short) mem.ReadU16(c.S1 + 26);
        // +24 becomes 48 once +26 is below 64, which is from 56 on (the 25th pass).
        c.V0 = (uint)((int)c.V0 < 64 ? 1 : 0);
        if (c.V0 == 0u) {
        c.V0 = 48;
        } else {
        c.V0 = 48;
        mem.WriteU8(c.S1 + 24, (byte) c.V0);
        }
        c.V0 = (uint)(short) mem.ReadU16(c.S1 + 26);
        if (c.V0 != 0u) {
        goto L12;
        }
        // At zero, the slot 376 ahead gets +38 = 49, an address at +40, +44 and +46 cleared and
        // +158 = 1, before this entity is destroyed.
        c.A0 = 1987;
        c.RA = 2149373464;
        Dispatcher.Call(c, m, 0x801C3A04);
        c.A0 = c.S1;
        c.V0 = 49;
        mem.WriteU16(c.A0 + 414, (ushort) c.V0);
        c.V0 = 2149384192;
        c.V0 = c.V0 - 9080;
        mem.WriteU32(c.A0 + 416, c.V0);
        c.V0 = 1;
        mem.WriteU16(c.A0 + 420, (ushort) 0);
        mem.WriteU16(c.A0 + 422, (ushort) 0);
        mem.WriteU8(c.A0 + 534, (byte) c.V0);
        c.RA = 2149373508;
        TE3_DestroyEntity(c, m);
        goto L12;
        L11:
        c.A1 = (uint)(short) mem.ReadU16(c.S1 + 86);
        c.A0 = 2149318656;
        c.A0 = c.A0 - 27892;
        c.RA = 2149373536;
        SoTN_main.FntPrint(c, m);
        c.V0 = 2148073472;
        c.V0 = mem.ReadU16(c.V0 + 28488);
        c.V0 = c.V0 & 128;
        if (c.V0 != 0u) {
        c.V0 = mem.ReadU16(c.S1 + 48);
        if (c.V0 != 0u) {
        goto L12;
        }
        c.V0 = mem.ReadU16(c.S1 + 86);
        c.V1 = mem.ReadU16(c.S1 + 48);
        c.V0 = c.V0 + 1;
        c.V1 = c.V1 | 1;
        mem.WriteU16(c.S1 + 86, (ushort) c.V0);
        mem.WriteU16(c.S1 + 48, (ushort) c.V1);
        } else {
        mem.WriteU16(c.S1 + 48, (ushort) 0);
        }
        c.V0 = 2148073472;
        c.V0 = mem.ReadU16(c.V0 + 28488);
        c.V0 = c.V0 & 32;
        if (c.V0 != 0u) {
        c.V0 = mem.ReadU16(c.S1 + 46);
        if (c.V0 == 0u) {
        c.V0 = mem.ReadU16(c.S1 + 86);
        c.V1 = mem.ReadU16(c.S1 + 46);
        c.V0 = c.V0 - 1;
        c.V1 = c.V1 | 1;
        mem.WriteU16(c.S1 + 86, (ushort) c.V0);
        mem.WriteU16(c.S1 + 46, (ushort) c.V1);
        }
        } else {
        mem.WriteU16(c.S1 + 46, (ushort) 0);
        }
        L12:
        c.RA = mem.ReadU32(c.SP + 32);
        c.S1 = mem.ReadU32(c.SP + 28);
        c.S0 = mem.ReadU32(c.SP + 24);
        c.SP += 40;
return;
    }
#endif
}
