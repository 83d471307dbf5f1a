/*
 * Per-record update, buffer and geometry routines that all work on an emulated CPU state
 * (CpuContext) and memory, passing arguments in A0–A2 and keeping the record pointer in S0. The
 * three handlers that start with a check of the halfword at +44 run one-time setup through
 * RNZ1_InitializeEntity when it is zero. On later calls some of them step fields such as +8, +12
 * and +30, and they can end the record through DestroyEntity_rnz1. Two small loops clear or copy
 * 13 words. One routine advances two linked position/velocity pairs with rcos-scaled terms and
 * clamps them. The last one projects three points per node for two consecutive list nodes with the
 * geometry library.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;
public static partial class SoTN_rnz1
{
    /// <summary>
    /// Saves S0 and RA in a 24-byte stack frame and restores both before returning. When the
    /// halfword at +44 of the record in A0 is nonzero, it does nothing else.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AAEB4(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        c.V0 = mem.ReadU16(c.S0 + 44);
        if (c.V0 == 0) {
            // The table argument for RNZ1_InitializeEntity is built from a base constant plus an
            // offset, so A0 changes meaning here. S0 still holds the record across the call.
            c.A0 = 2149056512;
            c.A0 += 3012;
            c.RA = 2149232356;
            RNZ1_InitializeEntity(c, m);
            // The write to +86 comes after initialization, so whatever RNZ1_InitializeEntity put
            // in +86 is replaced by 6.
            c.V0 = 6;
            mem.WriteU16(c.S0 + 86, (ushort)(c.V0));
        }
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 24;
    }
    /// <summary>
    /// On the first call (+44 zero), it initializes the record and sets its starting fields. On
    /// each later call it counts frames in +82, steps +8 and +30, and ends the record once the
    /// counter reaches 37.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AAF00(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        c.V0 = mem.ReadU16(c.S0 + 44);
        if (c.V0 == 0) {
            // Same base constant as the other handlers but a different offset. The setup writes
            // below depend on the init call having run first.
            c.A0 = 2149056512;
            c.A0 += 2856;
            c.RA = 2149232432;
            RNZ1_InitializeEntity(c, m);
            c.V0 = 7;
            mem.WriteU8(c.S0 + 25, (byte)(c.V0));
            c.V0 = 33136;
            mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
            c.V0 = 5;
            mem.WriteU16(c.S0 + 84, (ushort)(c.V0));
            c.V0 = 1;
            mem.WriteU16(c.S0 + 86, (ushort)(c.V0));
            c.V0 = 33173;
            mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
            // Byte +24 gets 16 and the halfword at +36 is raised by 8 from its initialized value.
            c.V0 = mem.ReadU16(c.S0 + 36);
            c.V1 = 16;
            mem.WriteU8(c.S0 + 24, (byte)(c.V1));
            // +6 is shifted by (256 - signed +28) >> 4, using an arithmetic shift. For example,
            // +28 = 64 gives 192 >> 4 = 12, and +28 = 0 adds 16.
            c.V1 = 256;
            c.V0 += 8;
            mem.WriteU16(c.S0 + 36, (ushort)(c.V0));
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 28);
            c.A0 = mem.ReadU16(c.S0 + 20);
            c.V1 -= c.V0;
            c.V0 = mem.ReadU16(c.S0 + 6);
            c.V1 = (uint)((int)c.V1 >> 4);
            c.V0 += c.V1;
            // The halfword at +20 chooses the sign of the word at +8: 262144 when it is nonzero,
            // -262144 when it is zero. The nonzero path jumps straight to the epilogue.
            if (c.A0 == 0) {
                mem.WriteU16(c.S0 + 6, (ushort)(c.V0));
            }
            else {
                mem.WriteU16(c.S0 + 6, (ushort)(c.V0));
                c.V0 = 262144;
                mem.WriteU32(c.S0 + 8, c.V0);
                goto L0;
            }
            c.V0 = 4294705152;
            mem.WriteU32(c.S0 + 8, c.V0);
        }
        else {
            // Per-frame path: +82 is incremented before func_801B066C is called. A0 is still the
            // record pointer from entry here.
            c.V0 = mem.ReadU16(c.S0 + 82);
            c.V0 += 1;
            mem.WriteU16(c.S0 + 82, (ushort)(c.V0));
            c.RA = 2149232572;
            func_801B066C(c, m);
            c.V0 = mem.ReadU16(c.S0 + 20);
            // +8 moves 8192 toward zero from the start values set above: the +262144 case
            // subtracts and the -262144 case adds. That takes 32 calls to reach zero.
            if (c.V0 != 0) {
                c.V0 = mem.ReadU32(c.S0 + 8);
                c.V0 -= 8192;
            }
            else {
                c.V0 = mem.ReadU32(c.S0 + 8);
                c.V0 += 8192;
            }
            mem.WriteU32(c.S0 + 8, c.V0);
            // -131072 | 32768 gives -98304 as a signed word. +12 is reset to this on every update
            // rather than accumulated.
            c.V0 = 4294836224;
            c.V0 |= 32768;
            mem.WriteU32(c.S0 + 12, c.V0);
            // +30 drops by 64 each call. +86 is raised only when the just-incremented counter at
            // +82 is even, so it advances every second call.
            c.V0 = mem.ReadU16(c.S0 + 30);
            c.V1 = mem.ReadU16(c.S0 + 82);
            c.V0 -= 64;
            c.V1 &= 1;
            if (c.V1 != 0) {
                mem.WriteU16(c.S0 + 30, (ushort)(c.V0));
            }
            else {
                mem.WriteU16(c.S0 + 30, (ushort)(c.V0));
                c.V0 = mem.ReadU16(c.S0 + 86);
                c.V0 += 1;
                mem.WriteU16(c.S0 + 86, (ushort)(c.V0));
            }
            // The counter is compared as a signed halfword. The record is destroyed on the call
            // where +82 is no longer below 37.
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 82);
            c.V0 = ((int)c.V0 < 37) ? 1u : 0;
            if (c.V0 == 0) {
                c.A0 = c.S0;
                c.RA = 2149232696;
                DestroyEntity_rnz1(c, m);
            }
        }
        L0:
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 24;
    }
    /// <summary>
    /// Dispatches on the halfword at +44: zero runs setup and then falls through into the
    /// same-frame update, 1 runs only the update, and any other value returns at once. The update
    /// accelerates +12 by +156 and lowers byte +108 by 4, then destroys the record when
    /// RNZ1_AnimateEntity returns zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AB04C(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        // Both branches load 1 into V0. Only the comparison against V1 differs, which separates
        // state 1 from all other nonzero states.
        c.V1 = mem.ReadU16(c.S0 + 44);
        if (c.V1 == 0) {
            c.V0 = 1;
        }
        else {
            c.V0 = 1;
            if (c.V1 != c.V0) {
                goto L1;
            }
            goto L0;
        }
        c.A0 = 2149056512;
        c.A0 += 2856;
        c.RA = 2149232780;
        RNZ1_InitializeEntity(c, m);
        c.V0 = 14;
        mem.WriteU16(c.S0 + 84, (ushort)(c.V0));
        c.V0 = 121;
        mem.WriteU16(c.S0 + 90, (ushort)(c.V0));
        c.V0 = 8;
        mem.WriteU8(c.S0 + 25, (byte)(c.V0));
        c.V0 = 48;
        mem.WriteU8(c.S0 + 24, (byte)(c.V0));
        c.V0 = 740;
        mem.WriteU16(c.S0 + 22, (ushort)(c.V0));
        // The first random result picks the sign flag at +20 from its lowest bit only.
        c.RA = 2149232824;
        Random_rnz1(c, m);
        c.V0 &= 1;
        mem.WriteU16(c.S0 + 20, (ushort)(c.V0));
        c.RA = 2149232836;
        Random_rnz1(c, m);
        // +8 becomes (random << 8) - 32768. For example, a result of 128 gives 32768 - 32768 = 0.
        c.V0 <<= 8;
        c.V1 = 4294934528;
        c.V0 += c.V1;
        mem.WriteU32(c.S0 + 8, c.V0);
        // +12 starts at -131072 and is then changed by +156 on every update, including this first
        // frame.
        c.V0 = 4294836224;
        mem.WriteU32(c.S0 + 12, c.V0);
        c.RA = 2149232864;
        Random_rnz1(c, m);
        // +156 is -(random << 4) - 256, so it is never above -256 for a non-negative random
        // result. For example, 16 gives -256 - 256 = -512.
        c.V0 <<= 4;
        c.V0 = (0 - c.V0) & 0xFFFFFFFF;
        c.V0 -= 256;
        mem.WriteU32(c.S0 + 156, c.V0);
        // Shared per-frame part. The setup path reaches it with A0 already changed by the calls
        // above, while state 1 arrives with A0 still set to the record.
        L0:
        c.RA = 2149232888;
        func_801B066C(c, m);
        c.A0 = 2149056512;
        c.A0 += 4612;
        c.V0 = mem.ReadU32(c.S0 + 12);
        c.A1 = mem.ReadU32(c.S0 + 156);
        c.V1 = mem.ReadU8(c.S0 + 108);
        // The new +12 equals the old +12 plus +156.
        c.V0 += c.A1;
        // Adding 252 to the byte at +108 wraps modulo 256, so the stored byte drops by 4 each
        // frame. For example, 10 becomes 6 and 2 becomes 254.
        c.V1 += 252;
        c.A1 = c.S0;
        mem.WriteU32(c.S0 + 12, c.V0);
        mem.WriteU8(c.S0 + 108, (byte)(c.V1));
        c.RA = 2149232932;
        // RNZ1_AnimateEntity gets a table address in A0 and the record in A1. Its zero return in
        // V0 is the only trigger for DestroyEntity_rnz1 here.
        RNZ1_AnimateEntity(c, m);
        if (c.V0 == 0) {
            c.A0 = c.S0;
            c.RA = 2149232948;
            DestroyEntity_rnz1(c, m);
        }
        L1:
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 24;
    }
    /// <summary>
    /// Zeroes 13 consecutive words starting at A0 and polls interrupts once per word. The count is
    /// fixed and A1 is overwritten with it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AB148(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.A1 = 13;
        c.V1 = 0;
        while (true) {
            Interrupts.Poll(c, m);
            mem.WriteU32(c.A0, 0);
            c.V1 += 1;
            c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0;
            if (c.V0 == 0) {
                break;
            }
            c.A0 += 4;
        }
        // With this extra step, A0 ends 52 bytes past its starting value: 12 steps inside the loop
        // plus this one.
        c.A0 += 4;
    }
    /// <summary>
    /// Copies 13 words from A0 to A1 in ascending order and polls interrupts on each word. Both
    /// pointers end 52 bytes past their starting values, and A2 is overwritten with the count.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AB16C(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.A2 = 13;
        c.V1 = 0;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.A0);
            c.A0 += 4;
            c.V1 += 1;
            mem.WriteU32(c.A1, c.V0);
            c.V0 = ((int)c.V1 < (int)c.A2) ? 1u : 0;
            if (c.V0 == 0) {
                break;
            }
            c.A1 += 4;
        }
        c.A1 += 4;
    }
    /// <summary>
    /// Advances two linked pairs of fields. +16 is moved by velocity +8 toward target +0, and +40
    /// is moved by velocity +28 toward target +20. Each correction term mixes a velocity with rcos
    /// of an angle and is divided by 4096 as if rcos were 4096-scaled. The clamps then keep +16
    /// within -163840..229376 and +40 within -163840..327680 of +16.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AB198(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 40;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 32, c.RA);
        mem.WriteU32(c.SP + 28, c.S3);
        mem.WriteU32(c.SP + 24, c.S2);
        mem.WriteU32(c.SP + 20, c.S1);
        // Damping input from the old +8: (v * 80) / 256, using (v << 2) + v then << 4. The +255 on
        // negatives makes the shift round toward zero. For example, v = -100 gives -8000 / 256 =
        // -31 rather than -32.
        c.V1 = mem.ReadU32(c.S0 + 8);
        c.V0 = c.V1 << 2;
        c.V0 += c.V1;
        c.V0 <<= 4;
        if ((int)c.V0 < 0) {
            c.V0 += 255;
        }
        // rcos receives the signed halfword at +14 as its angle. The target at +0 is loaded before
        // the call so it survives in S3.
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 14);
        c.S3 = mem.ReadU32(c.S0 + 0);
        c.S1 = (uint)((int)c.V0 >> 8);
        c.RA = 2149233124;
        SoTN_main.rcos(c, m);
        // The angle at +40 is divided by 256 (rounded toward zero) before its cosine is taken.
        c.A0 = mem.ReadU32(c.S0 + 40);
        if ((int)c.A0 >= 0) {
            c.S2 = c.V0;
        }
        else {
            c.S2 = c.V0;
            c.A0 += 255;
        }
        c.A0 = (uint)((int)c.A0 >> 8);
        c.RA = 2149233152;
        SoTN_main.rcos(c, m);
        // Term A = (S1 * cos(+14)) / 4096. Only the low 32 bits of the product are used, and the
        // +4095 bias rounds negative products toward zero.
        long ML0 = (long)(int)c.S1 * (long)(int)c.S2;
        c.LO = (uint)ML0;
        c.HI = (uint)(ML0 >> 32);
        c.A0 = c.LO;
        if ((int)c.A0 >= 0) {
            c.V1 = c.V0;
        }
        else {
            c.V1 = c.V0;
            c.A0 += 4095;
        }
        // Term B = cos(+40 / 256) * (+24) / 4096. The following line scales it by 62 / 256 through
        // ((v << 5) - v) << 1.
        c.V0 = mem.ReadU32(c.S0 + 24);
        long ML1 = (long)(int)c.V1 * (long)(int)c.V0;
        c.LO = (uint)ML1;
        c.HI = (uint)(ML1 >> 32);
        c.V1 = c.LO;
        if ((int)c.V1 >= 0) {
            c.A0 = (uint)((int)c.A0 >> 12);
        }
        else {
            c.A0 = (uint)((int)c.A0 >> 12);
            c.V1 += 4095;
        }
        c.V1 = (uint)((int)c.V1 >> 12);
        c.V0 = c.V1 << 5;
        c.V0 -= c.V1;
        c.V0 <<= 1;
        if ((int)c.V0 < 0) {
            c.V0 += 255;
        }
        c.V0 = (uint)((int)c.V0 >> 8);
        // The sum of both terms is stored in +4. The first velocity +8 then grows by (+0 - sum)
        // and is added into +16, in that order, so +16 moves by the updated velocity.
        c.V0 += c.A0;
        c.A0 = mem.ReadU32(c.S0 + 8);
        c.V1 = c.S3 - c.V0;
        mem.WriteU32(c.S0 + 4, c.V0);
        c.V0 = mem.ReadU32(c.S0 + 16);
        c.A0 += c.V1;
        c.V1 = mem.ReadU32(c.S0 + 28);
        mem.WriteU32(c.S0 + 8, c.A0);
        c.A1 = mem.ReadU32(c.S0 + 8);
        // +16 is written here before the clamp below can overwrite it.
        c.V0 += c.A0;
        mem.WriteU32(c.S0 + 16, c.V0);
        // The second stage uses +28 plus the just-updated +8, scaled by 144 / 256 through ((v <<
        // 3) + v) << 4. It is then multiplied by cos(+36) / 4096 and written to +24.
        c.V1 += c.A1;
        c.V0 = c.V1 << 3;
        c.V0 += c.V1;
        c.V0 <<= 4;
        if ((int)c.V0 < 0) {
            c.V0 += 255;
        }
        c.A0 = mem.ReadU32(c.S0 + 36);
        c.S3 = mem.ReadU32(c.S0 + 20);
        c.S1 = (uint)((int)c.V0 >> 8);
        c.RA = 2149233320;
        SoTN_main.rcos(c, m);
        long ML2 = (long)(int)c.S1 * (long)(int)c.V0;
        c.LO = (uint)ML2;
        c.HI = (uint)(ML2 >> 32);
        c.V0 = c.LO;
        if ((int)c.V0 >= 0) {
            c.A1 = 196608;
        }
        else {
            c.A1 = 196608;
            c.V0 += 4095;
        }
        c.V0 = (uint)((int)c.V0 >> 12);
        // +28 grows by (+20 - the new +24) and the new +28 is added into +40. The +24 written here
        // is what the next call reads for term B.
        c.V1 = c.S3 - c.V0;
        c.A0 = mem.ReadU32(c.S0 + 28);
        // 196608 | 32768 = 229376 is the upper bound for +16. Exceeding it pins +16 there and
        // zeros the velocity at +8.
        c.A1 |= 32768;
        mem.WriteU32(c.S0 + 24, c.V0);
        c.V0 = mem.ReadU32(c.S0 + 40);
        c.A0 += c.V1;
        c.V1 = mem.ReadU32(c.S0 + 16);
        c.V0 += c.A0;
        mem.WriteU32(c.S0 + 28, c.A0);
        c.V1 = ((int)c.A1 < (int)c.V1) ? 1u : 0;
        if (c.V1 == 0) {
            mem.WriteU32(c.S0 + 40, c.V0);
        }
        else {
            mem.WriteU32(c.S0 + 40, c.V0);
            mem.WriteU32(c.S0 + 16, c.A1);
            mem.WriteU32(c.S0 + 8, 0);
        }
        // -196608 | 32768 = -163840 is the lower bound for +16, with the same zeroing of +8. A0
        // keeps this value for the second lower clamp below.
        c.A0 = 4294770688;
        c.V0 = mem.ReadU32(c.S0 + 16);
        c.A0 |= 32768;
        c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0;
        if (c.V0 == 0) {
            c.A1 = 327680;
        }
        else {
            c.A1 = 327680;
            mem.WriteU32(c.S0 + 16, c.A0);
            mem.WriteU32(c.S0 + 8, 0);
        }
        // +40 may sit at most 327680 above +16. Beyond that it is pulled back and its velocity at
        // +28 is zeroed.
        c.V0 = mem.ReadU32(c.S0 + 40);
        c.V1 = mem.ReadU32(c.S0 + 16);
        c.V0 -= c.V1;
        c.V0 = ((int)c.A1 < (int)c.V0) ? 1u : 0;
        if (c.V0 == 0) {
            c.V0 = c.V1 + c.A1;
        }
        else {
            c.V0 = c.V1 + c.A1;
            mem.WriteU32(c.S0 + 40, c.V0);
            mem.WriteU32(c.S0 + 28, 0);
        }
        // Lower bound for +40 is +16 - 163840, reusing A0. As above, +28 is zeroed when the clamp
        // applies.
        c.V0 = mem.ReadU32(c.S0 + 40);
        c.V1 = mem.ReadU32(c.S0 + 16);
        c.V0 -= c.V1;
        c.V0 = ((int)c.V0 < (int)c.A0) ? 1u : 0;
        if (c.V0 == 0) {
            c.V0 = c.V1 + c.A0;
        }
        else {
            c.V0 = c.V1 + c.A0;
            mem.WriteU32(c.S0 + 40, c.V0);
            mem.WriteU32(c.S0 + 28, 0);
        }
        c.RA = mem.ReadU32(c.SP + 32);
        c.S3 = mem.ReadU32(c.SP + 28);
        c.S2 = mem.ReadU32(c.SP + 24);
        c.S1 = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP += 40;
    }
    /// <summary>
    /// Projects three points for each of two nodes of a linked list. S4 is the source record, S2
    /// walks the nodes through their word at +0, and S3 walks an array of point arguments, three
    /// words per node. The first node's results set the screen offset, the depth translation and
    /// the angles used for the second node. V0 returns the node after the second one.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801AB380(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.SP -= 296;
        mem.WriteU32(c.SP + 272, c.S4);
        c.S4 = c.A0;
        mem.WriteU32(c.SP + 264, c.S2);
        c.S2 = c.A1;
        mem.WriteU32(c.SP + 268, c.S3);
        c.S3 = c.A2;
        mem.WriteU32(c.SP + 292, c.RA);
        mem.WriteU32(c.SP + 288, c.FP);
        mem.WriteU32(c.SP + 284, c.S7);
        mem.WriteU32(c.SP + 280, c.S6);
        mem.WriteU32(c.SP + 276, c.S5);
        mem.WriteU32(c.SP + 260, c.S1);
        mem.WriteU32(c.SP + 256, c.S0);
        // Eight bytes are read with unaligned left/right loads from a fixed address into a stack
        // buffer at SP+136. RotMatrix turns this buffer into both the base matrix at SP+72 and
        // each pass's work matrix.
        c.A2 = 2149187584;
        c.A2 += 24656;
        c.V0 = mem.ReadWordLeft(c.V0, c.A2 + 3);
        c.V0 = mem.ReadWordRight(c.V0, c.A2 + 0);
        c.A0 = mem.ReadWordLeft(c.A0, c.A2 + 7);
        c.A0 = mem.ReadWordRight(c.A0, c.A2 + 4);
        mem.WriteWordLeft(c.SP + 139, c.V0);
        mem.WriteWordRight(c.SP + 136, c.V0);
        mem.WriteWordLeft(c.SP + 143, c.A0);
        mem.WriteWordRight(c.SP + 140, c.A0);
        // The word at a fixed global address is a pointer to an object. Its halfwords at +132,
        // +134 and +136 supply the X, Y and Z angles applied to the base matrix in Y, X, Z order.
        c.V1 = 2147942400;
        c.V1 = mem.ReadU32(c.V1 - 15432);
        c.S1 = c.SP + 136;
        c.V0 = mem.ReadU16(c.V1 + 132);
        c.A0 = c.S1;
        mem.WriteU16(c.SP + 16, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.V1 + 134);
        c.S0 = c.SP + 72;
        mem.WriteU16(c.SP + 18, (ushort)(c.V0));
        c.V0 = mem.ReadU16(c.V1 + 136);
        c.A1 = c.S0;
        mem.WriteU16(c.SP + 20, (ushort)(c.V0));
        c.RA = 2149233684;
        SoTN_main.RotMatrix(c, m);
        c.A0 = (uint)(short)mem.ReadU16(c.SP + 18);
        c.A1 = c.S0;
        c.RA = 2149233696;
        SoTN_main.RotMatrixY(c, m);
        c.A0 = (uint)(short)mem.ReadU16(c.SP + 16);
        c.A1 = c.S0;
        c.RA = 2149233708;
        SoTN_main.RotMatrixX(c, m);
        c.A0 = (uint)(short)mem.ReadU16(c.SP + 20);
        c.A1 = c.S0;
        c.RA = 2149233720;
        SoTN_main.RotMatrixZ(c, m);
        // A nonzero halfword at -168 from the same pointer adds a further Y rotation of 2048 to
        // the base matrix.
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 - 15432);
        c.V0 = mem.ReadU16(c.V0 - 168);
        if (c.V0 == 0) {
            c.A0 = 2048;
        }
        else {
            c.A0 = 2048;
            c.A1 = c.S0;
            c.RA = 2149233756;
            SoTN_main.RotMatrixY(c, m);
        }
        // First-pass inputs: screen offset from +48/+50, angles from +12/+14, depth from the
        // global object's +138, and Z angle from +16 / 256.
        c.T0 = mem.ReadU16(c.S4 + 48);
        c.V0 = 2147942400;
        c.V0 = mem.ReadU32(c.V0 - 15432);
        mem.WriteU16(c.SP + 176, (ushort)(c.T0));
        c.T0 = mem.ReadU16(c.S4 + 50);
        mem.WriteU16(c.SP + 184, (ushort)(c.T0));
        c.T0 = mem.ReadU16(c.S4 + 12);
        mem.WriteU16(c.SP + 200, (ushort)(c.T0));
        c.T0 = mem.ReadU16(c.S4 + 14);
        mem.WriteU16(c.SP + 208, (ushort)(c.T0));
        c.V0 = mem.ReadU16(c.V0 + 138);
        c.V1 = mem.ReadU32(c.S4 + 16);
        if ((int)c.V1 >= 0) {
            mem.WriteU16(c.SP + 192, (ushort)(c.V0));
        }
        else {
            mem.WriteU16(c.SP + 192, (ushort)(c.V0));
            c.V1 += 255;
        }
        c.S5 = c.V1 >> 8;
        c.A0 = 384;
        c.RA = 2149233844;
        // The projection distance is set to 384 once, before both passes.
        SoTN_main.SetGeomScreen(c, m);
        // S6 counts passes and the loop exits after two. S7 is written at the end of each pass, so
        // the second pass can refer back to the first node.
        c.S6 = 0;
        mem.WriteU32(c.SP + 216, c.S1);
        c.S1 = c.SP + 40;
        c.T0 = c.SP + 156;
        c.FP = c.SP + 160;
        mem.WriteU32(c.SP + 224, c.S0);
        mem.WriteU32(c.SP + 248, c.T0);
        while (true) {
            Interrupts.Poll(c, m);
            c.T0 = mem.ReadU16(c.SP + 200);
            mem.WriteU16(c.SP + 16, (ushort)(c.T0));
            c.T0 = mem.ReadU16(c.SP + 208);
            mem.WriteU16(c.SP + 18, (ushort)(c.T0));
            // A nonzero byte at +44 negates the Y and Z angles. The X angle at SP+16 is never
            // negated.
            c.V0 = mem.ReadU8(c.S4 + 44);
            if (c.V0 == 0) {
                c.V0 = (0 - c.T0) & 0xFFFFFFFF;
            }
            else {
                c.V0 = (0 - c.T0) & 0xFFFFFFFF;
                mem.WriteU16(c.SP + 18, (ushort)(c.V0));
            }
            mem.WriteU16(c.SP + 20, (ushort)(c.S5));
            c.V0 = mem.ReadU8(c.S4 + 44);
            if (c.V0 == 0) {
                c.V0 = (0 - c.S5) & 0xFFFFFFFF;
            }
            else {
                c.V0 = (0 - c.S5) & 0xFFFFFFFF;
                mem.WriteU16(c.SP + 20, (ushort)(c.V0));
            }
            c.A0 = mem.ReadU32(c.SP + 216);
            c.A1 = c.S1;
            c.RA = 2149233952;
            SoTN_main.RotMatrix(c, m);
            c.A0 = (uint)(short)mem.ReadU16(c.SP + 18);
            c.A1 = c.S1;
            c.RA = 2149233964;
            SoTN_main.RotMatrixY(c, m);
            c.A0 = (uint)(short)mem.ReadU16(c.SP + 20);
            c.A1 = c.S1;
            c.RA = 2149233976;
            SoTN_main.RotMatrixZ(c, m);
            c.A0 = (uint)(short)mem.ReadU16(c.SP + 16);
            c.A1 = c.S1;
            c.RA = 2149233988;
            SoTN_main.RotMatrixX(c, m);
            c.A0 = mem.ReadU32(c.SP + 224);
            c.A1 = c.S1;
            c.RA = 2149234000;
            // Rotation order for the work matrix is Y, Z, X. SetMulMatrix combines it with the
            // base matrix before the translation (0, 0, depth) is applied and installed.
            SoTN_main.SetMulMatrix(c, m);
            c.A0 = c.S1;
            c.T0 = mem.ReadU16(c.SP + 192);
            c.A1 = c.SP + 24;
            mem.WriteU32(c.SP + 24, 0);
            mem.WriteU32(c.SP + 28, 0);
            c.V0 = c.T0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            mem.WriteU32(c.SP + 32, c.V0);
            c.RA = 2149234036;
            SoTN_main.TransMatrix(c, m);
            c.A0 = c.S1;
            c.RA = 2149234044;
            SoTN_main.SetTransMatrix(c, m);
            c.T0 = mem.ReadU16(c.SP + 176);
            c.A0 = c.T0 << 16;
            c.T0 = mem.ReadU16(c.SP + 184);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.A1 = c.T0 << 16;
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 2149234076;
            // The screen offset comes from SP+176/184. These hold the record's +48/+50 on the
            // first pass and the first node's projected point on the second.
            SoTN_main.SetGeomOffset(c, m);
            c.A1 = c.SP + 152;
            c.A3 = c.FP;
            c.A2 = mem.ReadU32(c.SP + 248);
            c.A0 = mem.ReadU32(c.S3);
            c.S3 += 4;
            c.RA = 2149234100;
            // Each RotTransPers call consumes the next word from S3 and writes a screen point to
            // SP+152, SP+164 or SP+168. The values they return for the first two points are
            // averaged.
            SoTN_main.RotTransPers(c, m);
            c.S0 = c.V0;
            c.A1 = c.SP + 164;
            c.A3 = c.FP;
            c.A2 = mem.ReadU32(c.SP + 248);
            c.A0 = mem.ReadU32(c.S3);
            c.S3 += 4;
            c.RA = 2149234128;
            SoTN_main.RotTransPers(c, m);
            c.S0 += c.V0;
            // Adding the sign bit before >> 1 rounds the average toward zero. For example, returns
            // of 5 and -8 give (-3 + 1) >> 1 = -1.
            c.V0 = c.S0 >> 31;
            c.T0 = mem.ReadU16(c.SP + 200);
            c.V0 = c.S0 + c.V0;
            mem.WriteU16(c.SP + 18, (ushort)(0));
            mem.WriteU16(c.SP + 20, (ushort)(c.S5));
            mem.WriteU16(c.SP + 16, (ushort)(c.T0));
            c.V1 = mem.ReadU8(c.S4 + 44);
            if (c.V1 == 0) {
                c.S0 = (uint)((int)c.V0 >> 1);
            }
            else {
                c.S0 = (uint)((int)c.V0 >> 1);
                c.V0 = (0 - c.S5) & 0xFFFFFFFF;
                mem.WriteU16(c.SP + 20, (ushort)(c.V0));
            }
            // The third point is projected with the Y angle forced to 0 while keeping X and the
            // possibly negated Z.
            c.A0 = mem.ReadU32(c.SP + 216);
            c.A1 = c.S1;
            c.RA = 2149234192;
            SoTN_main.RotMatrix(c, m);
            c.A0 = (uint)(short)mem.ReadU16(c.SP + 18);
            c.A1 = c.S1;
            c.RA = 2149234204;
            SoTN_main.RotMatrixY(c, m);
            c.A0 = (uint)(short)mem.ReadU16(c.SP + 20);
            c.A1 = c.S1;
            c.RA = 2149234216;
            SoTN_main.RotMatrixZ(c, m);
            c.A0 = (uint)(short)mem.ReadU16(c.SP + 16);
            c.A1 = c.S1;
            c.RA = 2149234228;
            SoTN_main.RotMatrixX(c, m);
            c.A0 = mem.ReadU32(c.SP + 224);
            c.A1 = c.S1;
            c.RA = 2149234240;
            SoTN_main.SetMulMatrix(c, m);
            c.A1 = c.SP + 168;
            c.A3 = c.FP;
            c.A2 = mem.ReadU32(c.SP + 248);
            c.A0 = mem.ReadU32(c.S3);
            c.S3 += 4;
            c.RA = 2149234264;
            SoTN_main.RotTransPers(c, m);
            if (c.S6 != 0) {
                c.T0 = c.S0 << 2;
                goto L0;
            }
            // First pass only: four times the averaged value becomes the second pass's depth, and
            // the first point becomes its screen offset. The node gets all three points, and the
            // next angles come from +32, +36 and +40 / 256.
            c.T0 = c.S0 << 2;
            c.V1 = mem.ReadU16(c.SP + 152);
            c.A0 = mem.ReadU16(c.SP + 154);
            c.V0 = mem.ReadU32(c.SP + 164);
            mem.WriteU16(c.SP + 192, (ushort)(c.T0));
            mem.WriteU16(c.SP + 176, (ushort)(c.V1));
            mem.WriteU32(c.S2 + 8, c.V0);
            c.V0 = mem.ReadU32(c.SP + 168);
            mem.WriteU16(c.SP + 184, (ushort)(c.A0));
            mem.WriteU16(c.S2 + 20, (ushort)(c.V1));
            mem.WriteU16(c.S2 + 22, (ushort)(c.A0));
            mem.WriteU32(c.S2 + 32, c.V0);
            c.T0 = mem.ReadU16(c.S4 + 32);
            mem.WriteU16(c.SP + 200, (ushort)(c.T0));
            c.T0 = mem.ReadU16(c.S4 + 36);
            c.V0 = mem.ReadU32(c.S4 + 40);
            if ((int)c.V0 >= 0) {
                mem.WriteU16(c.SP + 208, (ushort)(c.T0));
            }
            else {
                mem.WriteU16(c.SP + 208, (ushort)(c.T0));
                c.V0 += 255;
            }
            c.S5 = c.V0 >> 8;
            goto L1;
            // Second pass: the node's +8/+10 copy the first node's +20/+22, and the first node's
            // +44 takes this node's third point. This way the two nodes share vertices.
            L0:
            c.V0 = mem.ReadU32(c.SP + 152);
            mem.WriteU32(c.S2 + 20, c.V0);
            c.V0 = mem.ReadU16(c.S7 + 20);
            mem.WriteU16(c.S2 + 8, (ushort)(c.V0));
            c.V0 = mem.ReadU32(c.SP + 164);
            c.V1 = mem.ReadU16(c.S7 + 22);
            mem.WriteU32(c.S2 + 44, c.V0);
            c.V0 = mem.ReadU32(c.SP + 168);
            mem.WriteU16(c.S2 + 10, (ushort)(c.V1));
            mem.WriteU32(c.S2 + 32, c.V0);
            mem.WriteU32(c.S7 + 44, c.V0);
            L1:
            c.V0 = 2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15432);
            c.V1 = (uint)(short)mem.ReadU16(c.V0 + 138);
            if ((int)c.V1 >= 0) {
                c.S6 += 1;
            }
            else {
                c.S6 += 1;
                c.V1 += 3;
            }
            // +38 of each node gets the global object's +36 plus its +138 / 4 (rounded toward
            // zero), minus the averaged value.
            c.V1 = (uint)((int)c.V1 >> 2);
            c.V0 = mem.ReadU16(c.V0 + 36);
            c.S7 = c.S2;
            c.V0 += c.V1;
            c.V0 -= c.S0;
            mem.WriteU16(c.S2 + 38, (ushort)(c.V0));
            c.V0 = ((int)c.S6 < 2) ? 1u : 0;
            // S2 advances through the node's +0 link after the write, so the node processed last
            // is kept in S7.
            c.S2 = mem.ReadU32(c.S2 + 0);
            if (c.V0 == 0) {
                break;
            }
            c.V0 = c.S2;
        }
        // V0 carries the link read from the second node to the caller.
        c.V0 = c.S2;
        c.RA = mem.ReadU32(c.SP + 292);
        c.FP = mem.ReadU32(c.SP + 288);
        c.S7 = mem.ReadU32(c.SP + 284);
        c.S6 = mem.ReadU32(c.SP + 280);
        c.S5 = mem.ReadU32(c.SP + 276);
        c.S4 = mem.ReadU32(c.SP + 272);
        c.S3 = mem.ReadU32(c.SP + 268);
        c.S2 = mem.ReadU32(c.SP + 264);
        c.S1 = mem.ReadU32(c.SP + 260);
        c.S0 = mem.ReadU32(c.SP + 256);
        c.SP += 296;
    }
}
