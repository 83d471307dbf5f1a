/*
 * Three per-call entity update routines, each taking an entity pointer in A0 and holding it in a
 * callee-saved register while it drives a u16 step counter at +44 through set-up, motion and
 * child-spawning phases. The second routine also uses a sub-step at +46. All three read the same
 * global word at a fixed address and test its bit 0: the first two OR 256 into the entity's flags
 * at +52, and the third destroys the entity outright. Calls pass arguments in A0–A3 and return
 * results in V0, with RA loaded before each call. Every path ends at a shared epilogue that
 * restores saved registers and the stack frame, some after DestroyEntity_bo1.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_bo1
{
    /// <summary>
    /// Updates one entity held in S1. Step 0 initializes it and may set a velocity from a table
    /// angle. Step 1 adds 4096 to +12 each call until flag 256 at +52 is seen. Step 2 runs a
    /// 64-call countdown at +128 that spawns a child every eighth call. Steps other than 2 finish
    /// with a range test on +6 that may destroy the entity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A4394(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        c.V0 = 2149056512;
        c.V0 = ram.ReadU32(c.V0 + 3300);
        // The frame is 32 bytes, with S0 at SP+16, S1 at SP+20 and RA at SP+24; all are restored
        // at l_801A47E0.
        c.SP = c.SP - 32;
        ram.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        ram.WriteU32(c.SP + 24, c.RA);
        // When bit 0 of the global word is set, flag 256 is forced on at +52, so step 1 ends on
        // this call if it runs.
        c.V0 = c.V0 & 1;
        if (c.V0 == 0)
        {
            ram.WriteU32(c.SP + 16, c.S0);
        }
        else
        {
            ram.WriteU32(c.SP + 16, c.S0);
            c.V0 = ram.ReadU32(c.S1 + 52);
            c.V0 = c.V0 | 256;
            ram.WriteU32(c.S1 + 52, c.V0);
        }
        // Dispatch on the step at +44: 0 goes to l_801A4424, 1 to l_801A4148, 2 to l_801A4444, and
        // any other value straight to the range test. The signed < 2 test is exact because the
        // value is zero-extended from 16 bits.
        c.V1 = ram.ReadU16(c.S1 + 44);
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
            goto l_801A4148;
        }
        c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
        if (c.V0 != 0)
        {
            if (c.V1 != 0)
            {
                goto l_801A45C4;
            }
            goto l_801A4424;
        }
        c.V0 = 2;
        if (c.V1 != c.V0)
        {
            goto l_801A45C4;
        }
        goto l_801A4444;
    l_801A4424:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 2904;
        c.RA = 0x801A4414;
        BO1_InitializeEntity(c, m);
        c.V1 = ram.ReadU16(c.S1 + 48);
        c.V0 = 8;
        // A parameter of 8 at +48 skips the angle-based velocity, leaving +8 and +12 as
        // initialization set them.
        if (c.V1 == c.V0)
        {
            c.V0 = c.V1 << 1;
            goto l_801A44B8;
        }
        c.V0 = c.V1 << 1;
        c.At = 2149056512;
        c.At = c.At + c.V0;
        // The angle is the u16 table entry indexed by +48, minus 128, plus a random value.
        // Shifting left, then arithmetic right by 16, folds it into a signed 16-bit angle for rcos
        // and rsin.
        c.S0 = ram.ReadU16(c.At + 3328);
        c.S0 = c.S0 - 128;
        c.RA = 0x801A4438;
        global::Recompiled.SoTN_bo1.Random_bo1(c, m);
        c.S0 = c.S0 + c.V0;
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)(c.S0) >> 16);
        c.A0 = c.S0;
        c.RA = 0x801A444C;
        global::Recompiled.SoTN_main.rcos(c, m);
        c.A0 = c.S0;
        // Shifting left by 15, then arithmetic right by 12, multiplies by 8 and keeps the sign.
        // For example, a cosine of 4096 stores 32768 and -4096 stores -32768 at +8.
        c.V0 = c.V0 << 15;
        c.V0 = (uint)((int)(c.V0) >> 12);
        ram.WriteU32(c.S1 + 8, c.V0);
        c.RA = 0x801A4460;
        global::Recompiled.SoTN_main.rsin(c, m);
        c.V0 = c.V0 << 15;
        c.V0 = (uint)((int)(c.V0) >> 12);
        ram.WriteU32(c.S1 + 12, c.V0);
    l_801A44B8:
        c.RA = 0x801A4474;
        global::Recompiled.SoTN_bo1.Random_bo1(c, m);
        // Random & 3 gives 0..3, and 3 is remapped to 0, so S0 is 0, 1 or 2, with 0 twice as
        // likely.
        c.S0 = c.V0 & 3;
        c.V0 = 3;
        if (c.S0 == c.V0)
        {
            c.S0 = 0;
        }
        c.RA = 0x801A4490;
        global::Recompiled.SoTN_bo1.Random_bo1(c, m);
        c.V0 = c.V0 & 1;
        ram.WriteU16(c.S1 + 20, (ushort)c.V0);
        c.V0 = 4;
        ram.WriteU8(c.S1 + 25, (byte)c.V0);
        // +86 becomes 115, 117 or 119 for S0 = 0, 1, 2. Step 1 adds one more when it ends.
        c.V0 = c.S0 << 1;
        c.V0 = c.V0 + 115;
        ram.WriteU16(c.S1 + 86, (ushort)c.V0);
    // Step 1 body, also reached directly from step 0 in the same call.
    l_801A4148:
        c.RA = 0x801A44B4;
        Dispatcher.Call(c, m, 0x801A8D6C);
        c.V0 = ram.ReadU32(c.S1 + 12);
        // The flags at +52 are read after the 0x801A8D6C call and after the global-bit check at
        // the top. Meanwhile +12 gains 4096 and the u16 at +30 gains 24 on every call.
        c.V1 = ram.ReadU32(c.S1 + 52);
        c.V0 = c.V0 + 4096;
        ram.WriteU32(c.S1 + 12, c.V0);
        c.V0 = ram.ReadU16(c.S1 + 30);
        c.V1 = c.V1 & 256;
        c.V0 = c.V0 + 24;
        if (c.V1 == 0)
        {
            ram.WriteU16(c.S1 + 30, (ushort)c.V0);
            goto l_801A45C4;
        }
        // Ending step 1: +12 and +60 are zeroed, the countdown at +128 is set to 64, and +86 goes
        // up by one. A sound is then played with 1681 in A0, and the step becomes 2.
        ram.WriteU16(c.S1 + 30, (ushort)c.V0);
        c.A0 = 1681;
        c.V0 = ram.ReadU16(c.S1 + 86);
        c.V1 = 64;
        ram.WriteU32(c.S1 + 12, 0);
        ram.WriteU16(c.S1 + 60, (ushort)0);
        ram.WriteU16(c.S1 + 128, (ushort)c.V1);
        c.V0 = c.V0 + 1;
        ram.WriteU16(c.S1 + 86, (ushort)c.V0);
        c.RA = 0x801A44FC;
        global::Recompiled.SoTN_bo1.BO1_PlaySfxPositional(c, m);
        c.V0 = ram.ReadU16(c.S1 + 44);
        c.V0 = c.V0 + 1;
        ram.WriteU16(c.S1 + 44, (ushort)c.V0);
        goto l_801A45C4;
    l_801A4444:
        c.RA = 0x801A4518;
        // Step 2 adds 2048 per call to +12, half the step-1 amount.
        Dispatcher.Call(c, m, 0x801A8D6C);
        c.V0 = ram.ReadU32(c.S1 + 12);
        c.V1 = ram.ReadU16(c.S1 + 128);
        c.V0 = c.V0 + 2048;
        // A child is tried only when the low three bits of +128 are zero. Starting from 64, that
        // happens at 64, 56, ..., 8: eight attempts over 64 calls.
        c.V1 = c.V1 & 7;
        if (c.V1 != 0)
        {
            ram.WriteU32(c.S1 + 12, c.V0);
        }
        else
        {
            ram.WriteU32(c.S1 + 12, c.V0);
            // A0 and A1 (a base and base + 6016) are passed to BO1_AllocEntity. A zero result in
            // V0 means no child, and the set-up is skipped.
            c.A0 = 2148007936;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801A4540;
            global::Recompiled.SoTN_bo1.BO1_AllocEntity(c, m);
            c.S0 = c.V0;
            if (c.S0 == 0)
            {
                c.A0 = 34;
            }
            else
            {
                c.A0 = 34;
                c.A1 = c.S1;
                c.A2 = c.S0;
                c.RA = 0x801A4558;
                // The routine at 0x801A7C8C receives 34, this entity and the new one. Afterwards
                // the child gets +48 = 0, +36 one less than this entity's, and its +6 raised by
                // 20.
                Dispatcher.Call(c, m, 0x801A7C8C);
                ram.WriteU16(c.S0 + 48, (ushort)0);
                c.V0 = ram.ReadU16(c.S1 + 36);
                c.V1 = ram.ReadU16(c.S0 + 6);
                c.V0 = c.V0 - 1;
                c.V1 = c.V1 + 20;
                ram.WriteU16(c.S0 + 36, (ushort)c.V0);
                ram.WriteU16(c.S0 + 6, (ushort)c.V1);
            }
        }
        // The counter is decremented as 16 bits, and the shift by 16 tests only those bits.
        // Reaching 0 destroys the entity without the range test.
        c.V0 = ram.ReadU16(c.S1 + 128);
        c.V0 = c.V0 - 1;
        ram.WriteU16(c.S1 + 128, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 == 0)
        {
            goto l_801A4814;
        }
    l_801A45C4:
        c.V0 = (uint)(short)ram.ReadU16(c.S1 + 6);
        c.V1 = 2147942400;
        c.V1 = (uint)(short)ram.ReadU16(c.V1 + 12434);
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)(c.V0) < 457 ? 1 : 0);
        if (c.V0 != 0)
        {
            goto l_801A47E0;
        }
    l_801A4814:
        c.A0 = c.S1;
        c.RA = 0x801A45B8;
        global::Recompiled.SoTN_bo1.DestroyEntity_bo1(c, m);
    l_801A47E0:
        c.RA = ram.ReadU32(c.SP + 24);
        c.S1 = ram.ReadU32(c.SP + 20);
        c.S0 = ram.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
        return;
    }


    /// <summary>
    /// Updates one entity held in S0, in a 72-byte frame that holds S0, S1, RA and a 16-byte-offset
    /// result buffer at SP+16. Step 0 initializes, step 1 probes for contact, step 2 moves at a
    /// fixed speed while animating, and step 4 runs a timed spawn sequence through sub-steps at
    /// +46. Step 3 and values above 4 just return.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A45D0(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        c.V0 = 2149056512;
        c.V0 = ram.ReadU32(c.V0 + 3300);
        c.SP = c.SP - 72;
        ram.WriteU32(c.SP + 56, c.S0);
        c.S0 = c.A0;
        ram.WriteU32(c.SP + 64, c.RA);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0)
        {
            ram.WriteU32(c.SP + 60, c.S1);
        }
        else
        {
            ram.WriteU32(c.SP + 60, c.S1);
            c.V0 = ram.ReadU32(c.S0 + 52);
            c.V0 = c.V0 | 256;
            ram.WriteU32(c.S0 + 52, c.V0);
        }
        // While flag 256 is set and the step is 0..3, the routine at 0x801A95F8 is called with 4
        // in A0 on every call.
        c.V0 = ram.ReadU32(c.S0 + 52);
        c.V0 = c.V0 & 256;
        if (c.V0 != 0)
        {
            c.V0 = ram.ReadU16(c.S0 + 44);
            c.V0 = (uint)(c.V0 < 4 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = 4;
                c.RA = 0x801A4634;
                Dispatcher.Call(c, m, 0x801A95F8);
            }
        }
        // Dispatch on +44: 0 goes to l_801A46F0, 1 to l_801A473C, 2 to l_801A47AC, 4 to
        // l_801A4838, and others return. A0 = 1 and A1 = 2 stay loaded and serve as compare
        // constants in steps 2 and 4.
        c.V1 = ram.ReadU16(c.S0 + 44);
        c.A0 = 1;
        if (c.V1 == c.A0)
        {
            c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
            goto l_801A473C;
        }
        c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.A1 = 2;
        }
        else
        {
            c.A1 = 2;
            if (c.V1 != 0)
            {
                goto l_801A481C;
            }
            goto l_801A46F0;
        }
        if (c.V1 == c.A1)
        {
            c.V0 = 4;
            goto l_801A47AC;
        }
        c.V0 = 4;
        if (c.V1 != c.V0)
        {
            goto l_801A481C;
        }
        goto l_801A4838;
    l_801A46F0:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 2904;
        c.RA = 0x801A4684;
        BO1_InitializeEntity(c, m);
        // Initial values: +86 = 105, byte +70 = 8, byte +71 = 18, and a random 0 or 1 at +20.
        // Execution continues into step 1 in the same call.
        c.V0 = 105;
        ram.WriteU16(c.S0 + 86, (ushort)c.V0);
        c.V0 = 8;
        ram.WriteU8(c.S0 + 70, (byte)c.V0);
        c.V0 = 18;
        ram.WriteU8(c.S0 + 71, (byte)c.V0);
        c.RA = 0x801A46A0;
        global::Recompiled.SoTN_bo1.Random_bo1(c, m);
        c.V0 = c.V0 & 1;
        ram.WriteU16(c.S0 + 20, (ushort)c.V0);
    l_801A473C:
        c.RA = 0x801A46B0;
        Dispatcher.Call(c, m, 0x801A8D6C);
        // After the 0x801A8D6C call, +12 gains 6144. A function pointer read from a fixed global
        // address is then called with signed x at +2, signed y at +6 plus 18, the buffer at SP+16,
        // and A3 = 0.
        c.A2 = c.SP + 16;
        c.A3 = 0;
        c.A0 = (uint)(short)ram.ReadU16(c.S0 + 2);
        c.V0 = ram.ReadU32(c.S0 + 12);
        c.A1 = (uint)(short)ram.ReadU16(c.S0 + 6);
        c.V0 = c.V0 + 6144;
        ram.WriteU32(c.S0 + 12, c.V0);
        c.V0 = 2147745792;
        c.V0 = ram.ReadU32(c.V0 - 14404);
        c.A1 = c.A1 + 18;
        c.RA = 0x801A46E0;
        Dispatcher.Call(c, m, c.V0);
        // If bit 0 of the first buffer word is set, the u16 at SP+40 (buffer offset 24) is added
        // to +6 and the step advances to 2. Otherwise the entity stays in step 1.
        c.V0 = ram.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0)
        {
            goto l_801A481C;
        }
        c.V0 = ram.ReadU16(c.S0 + 6);
        c.V1 = ram.ReadU16(c.S0 + 44);
        c.A0 = ram.ReadU16(c.SP + 40);
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 + c.A0;
        ram.WriteU16(c.S0 + 6, (ushort)c.V0);
        ram.WriteU16(c.S0 + 44, (ushort)c.V1);
        goto l_801A481C;
    l_801A47AC:
        c.V0 = ram.ReadU16(c.S0 + 46);
        if (c.V0 != 0)
        {
            if (c.V0 != c.A0)
            {
                goto l_801A481C;
            }
        }
        else
        {
            c.RA = 0x801A473C;
            BO1_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1;
            c.V1 = ram.ReadU16(c.S0 + 46);
            c.V0 = c.V0 ^ 1;
            ram.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V1 = c.V1 + 1;
            ram.WriteU16(c.S0 + 46, (ushort)c.V1);
        }
        // A nonzero +20 gives +8 = 24576, and zero gives -24576 (the 32-bit pattern 4294942720).
        c.V0 = ram.ReadU16(c.S0 + 20);
        if (c.V0 != 0)
        {
            c.V0 = 24576;
        }
        else
        {
            c.V0 = 24576;
            c.V0 = 4294942720;
        }
        ram.WriteU32(c.S0 + 8, c.V0);
        c.A0 = 2149056512;
        c.A0 = c.A0 + 3552;
        c.A1 = c.S0;
        c.RA = 0x801A477C;
        global::Recompiled.SoTN_bo1.BO1_AnimateEntity(c, m);
        c.A0 = 2149056512;
        c.A0 = c.A0 + 3304;
        c.RA = 0x801A478C;
        // BO1_UnkCollisionFunc2 receives a data block in A0. Bit 128 of its result destroys the
        // entity; otherwise the routine returns.
        global::Recompiled.SoTN_bo1.BO1_UnkCollisionFunc2(c, m);
        c.V0 = c.V0 & 128;
        if (c.V0 != 0)
        {
            goto l_801A4824;
        }
        goto l_801A481C;
    l_801A4838:
        c.V1 = ram.ReadU16(c.S0 + 46);
        if (c.V1 == c.A0)
        {
            c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
            goto l_801A4940;
        }
        c.V0 = (uint)((int)(c.V1) < 2 ? 1 : 0);
        if (c.V0 != 0)
        {
            if (c.V1 != 0)
            {
                goto l_801A481C;
            }
            goto l_801A48E8;
        }
        if (c.V1 != c.A1)
        {
            goto l_801A481C;
        }
        goto l_801A4C2C;
    l_801A48E8:
        ram.WriteU16(c.S0 + 60, (ushort)0);
        c.RA = 0x801A47E0;
        Random_bo1(c, m);
        c.A0 = 1681;
        c.V0 = c.V0 & 15;
        c.V0 = c.V0 + 16;
        ram.WriteU16(c.S0 + 128, (ushort)c.V0);
        c.V0 = 113;
        ram.WriteU16(c.S0 + 86, (ushort)c.V0);
        c.RA = 0x801A47FC;
        BO1_PlaySfxPositional(c, m);
        c.V0 = ram.ReadU16(c.S0 + 46);
        c.V0 = c.V0 + 1;
        ram.WriteU16(c.S0 + 46, (ushort)c.V0);
    l_801A4940:
        c.V0 = ram.ReadU16(c.S0 + 128);
        c.V0 = c.V0 & 15;
        if (c.V0 == 0)
        {
            c.A0 = 2148007936;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801A4830;
            BO1_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0)
            {
                c.A0 = 34;
            }
            else
            {
                c.A0 = 34;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 0x801A4848;
                Dispatcher.Call(c, m, 0x801A7C8C);
                // Sub-step 1 children get +6 raised by 24, +48 = 1, and +36 one more than this
                // entity's.
                c.V0 = ram.ReadU16(c.S1 + 6);
                c.V0 = c.V0 + 24;
                ram.WriteU16(c.S1 + 6, (ushort)c.V0);
                c.V0 = ram.ReadU16(c.S0 + 36);
                c.V1 = 1;
                ram.WriteU16(c.S1 + 48, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                ram.WriteU16(c.S1 + 36, (ushort)c.V0);
            }
        }
        c.V0 = ram.ReadU16(c.S0 + 128);
        c.V0 = c.V0 - 1;
        ram.WriteU16(c.S0 + 128, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0)
        {
            c.V0 = 16;
            goto l_801A481C;
        }
        c.V0 = 16;
        ram.WriteU16(c.S0 + 128, (ushort)c.V0);
        c.V0 = ram.ReadU16(c.S0 + 46);
        c.V1 = 114;
        ram.WriteU16(c.S0 + 86, (ushort)c.V1);
        c.V0 = c.V0 + 1;
        ram.WriteU16(c.S0 + 46, (ushort)c.V0);
        goto l_801A481C;
    l_801A4C2C:
        c.V0 = ram.ReadU16(c.S0 + 128);
        c.V0 = c.V0 & 7;
        if (c.V0 == 0)
        {
            c.A0 = 2148007936;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 0x801A48C8;
            global::Recompiled.SoTN_bo1.BO1_AllocEntity(c, m);
            c.S1 = c.V0;
            if (c.S1 == 0)
            {
                c.A0 = 34;
            }
            else
            {
                c.A0 = 34;
                c.A1 = c.S0;
                c.A2 = c.S1;
                c.RA = 0x801A48E0;
                Dispatcher.Call(c, m, 0x801A7C8C);
                // These children get +6 raised by 24 and +36 one less than this entity's; +48 is
                // left as the call set it.
                c.V0 = ram.ReadU16(c.S1 + 6);
                c.V0 = c.V0 + 24;
                ram.WriteU16(c.S1 + 6, (ushort)c.V0);
                c.V0 = ram.ReadU16(c.S0 + 36);
                c.V0 = c.V0 - 1;
                ram.WriteU16(c.S1 + 36, (ushort)c.V0);
            }
        }
        c.V0 = ram.ReadU16(c.S0 + 128);
        c.V0 = c.V0 - 1;
        ram.WriteU16(c.S0 + 128, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0)
        {
            goto l_801A481C;
        }
    l_801A4824:
        c.A0 = c.S0;
        c.RA = 0x801A4924;
        global::Recompiled.SoTN_bo1.DestroyEntity_bo1(c, m);
    l_801A481C:
        c.RA = ram.ReadU32(c.SP + 64);
        c.S1 = ram.ReadU32(c.SP + 60);
        c.S0 = ram.ReadU32(c.SP + 56);
        c.SP = c.SP + 72;
        return;
    }


    /// <summary>
    /// Updates one entity held in S1, saving S0–S3 and RA in an 80-byte frame. If bit 0 of the
    /// global word is set, the entity is destroyed at once. Otherwise step 0 sets a velocity from
    /// the angle at +30. Step 1 probes for contact, spawns at most one child on the first contact,
    /// and destroys the entity once a coordinate leaves 0..512.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A493C(CpuContext c, IMemory m)
    {
        var ram = (PSMemory)m;
        c.V0 = 2149056512;
        c.V0 = ram.ReadU32(c.V0 + 3300);
        c.SP = c.SP - 80;
        ram.WriteU32(c.SP + 60, c.S1);
        c.S1 = c.A0;
        ram.WriteU32(c.SP + 72, c.RA);
        ram.WriteU32(c.SP + 68, c.S3);
        ram.WriteU32(c.SP + 64, c.S2);
        c.V0 = c.V0 & 1;
        if (c.V0 != 0)
        {
            ram.WriteU32(c.SP + 56, c.S0);
            goto l_801A4B54;
        }
        else
        {
            ram.WriteU32(c.SP + 56, c.S0);
            // Step 0 goes to l_801A49B8 and 1 to l_801A49F4; other values return with no change.
            c.V1 = ram.ReadU16(c.S1 + 44);
            if (c.V1 == 0)
            {
                c.V0 = 1;
                goto l_801A49B8;
            }
            c.V0 = 1;
            if (c.V1 != c.V0)
            {
                goto l_801A4124;
            }
            goto l_801A49F4;
        }
    l_801A49B8:
        c.A0 = 2149056512;
        c.A0 = c.A0 + 2868;
        c.RA = 0x801A4998;
        BO1_InitializeEntity(c, m);
        // The angle is the signed 16-bit value at +30. Each velocity part is the rcos or rsin
        // result times 96, built as ((v << 1) + v) << 5; for example, 4096 gives 393216.
        c.S0 = (uint)(short)ram.ReadU16(c.S1 + 30);
        c.V0 = 8;
        ram.WriteU8(c.S1 + 70, (byte)c.V0);
        ram.WriteU8(c.S1 + 71, (byte)c.V0);
        c.A0 = c.S0;
        c.RA = 0x801A49B0;
        global::Recompiled.SoTN_main.rcos(c, m);
        c.A0 = c.S0;
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 5;
        ram.WriteU32(c.S1 + 8, c.V1);
        c.RA = 0x801A49C8;
        global::Recompiled.SoTN_main.rsin(c, m);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 5;
        ram.WriteU32(c.S1 + 12, c.V1);
    l_801A49F4:
        c.RA = 0x801A49E0;
        Dispatcher.Call(c, m, 0x801A8D6C);
        // S3 and S2 start as x and y, each plus a signed global value read here.
        c.A1 = (uint)(short)ram.ReadU16(c.S1 + 2);
        c.V0 = 2147942400;
        c.V0 = (uint)(short)ram.ReadU16(c.V0 + 12430);
        c.A0 = (uint)(short)ram.ReadU16(c.S1 + 6);
        c.S3 = c.A1 + c.V0;
        c.V0 = 2147942400;
        c.V0 = (uint)(short)ram.ReadU16(c.V0 + 12434);
        // A nonzero byte at +160 marks a contact already handled. Once it is set, the probe is
        // skipped and only the range test runs.
        c.V1 = ram.ReadU8(c.S1 + 160);
        if (c.V1 != 0)
        {
            c.S2 = c.A0 + c.V0;
            goto l_801A4B04;
        }
        c.S2 = c.A0 + c.V0;
        // Until contact is marked, S3 and S2 are replaced by the raw x and y. The probe receives
        // these values, and the range test uses them too.
        c.S3 = c.A1;
        c.S2 = c.A0;
        c.A0 = c.S3;
        c.A1 = c.S2;
        c.A2 = c.SP + 16;
        // The function pointer is read from a fixed global address and called with x, y, the
        // buffer at SP+16 and A3 = 0. Bit 0 of the first buffer word signals contact.
        c.V0 = 2147745792;
        c.V0 = ram.ReadU32(c.V0 - 14404);
        c.A3 = 0;
        c.RA = 0x801A4A34;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = ram.ReadU32(c.SP + 16);
        c.V0 = c.V0 & 1;
        if (c.V0 == 0)
        {
            c.V0 = 1;
            goto l_801A4B04;
        }
        c.V0 = 1;
        // On contact, +160 is set so the spawn happens only once, then one child allocation is
        // tried.
        ram.WriteU8(c.S1 + 160, (byte)c.V0);
        c.A0 = 2148007936;
        c.A0 = c.A0 - 10152;
        c.A1 = c.A0 + 6016;
        c.RA = 0x801A4A5C;
        BO1_AllocEntity(c, m);
        c.S0 = c.V0;
        if (c.S0 == 0)
        {
            c.A0 = 34;
        }
        else
        {
            c.A0 = 34;
            c.A1 = c.S0;
            c.RA = 0x801A4A70;
            // The child is created with 34 in A0 and the child in A1. Then its +2 and +6 each gain
            // a random 0..15, +36 is set to 112, and +48 to 2.
            BO1_CreateEntityFromCurrentEntity(c, m);
            c.RA = 0x801A4A78;
            Random_bo1(c, m);
            c.V1 = ram.ReadU16(c.S0 + 2);
            c.V0 = c.V0 & 15;
            c.V1 = c.V1 + c.V0;
            ram.WriteU16(c.S0 + 2, (ushort)c.V1);
            c.RA = 0x801A4A8C;
            Random_bo1(c, m);
            c.V1 = 112;
            ram.WriteU16(c.S0 + 36, (ushort)c.V1);
            c.V1 = 2;
            ram.WriteU16(c.S0 + 48, (ushort)c.V1);
            c.V1 = ram.ReadU16(c.S0 + 6);
            c.V0 = c.V0 & 15;
            c.V1 = c.V1 + c.V0;
            ram.WriteU16(c.S0 + 6, (ushort)c.V1);
        }
    l_801A4B04:
        if ((int)(c.S3) < 0)
        {
            c.A0 = c.S1;
            goto l_801A4B54;
        }
        c.A0 = c.S1;
        if ((int)(c.S2) < 0)
        {
            c.V0 = (uint)((int)(c.S3) < 513 ? 1 : 0);
            goto l_801A4B54;
        }
        c.V0 = (uint)((int)(c.S3) < 513 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = (uint)((int)(c.S2) < 513 ? 1 : 0);
            goto l_801A4B54;
        }
        c.V0 = (uint)((int)(c.S2) < 513 ? 1 : 0);
        if (c.V0 != 0)
        {
            goto l_801A4124;
        }
    l_801A4B54:
        c.RA = 0x801A4AD4;
        global::Recompiled.SoTN_bo1.DestroyEntity_bo1(c, m);
    l_801A4124:
        c.RA = ram.ReadU32(c.SP + 72);
        c.S3 = ram.ReadU32(c.SP + 68);
        c.S2 = ram.ReadU32(c.SP + 64);
        c.S1 = ram.ReadU32(c.SP + 60);
        c.S0 = ram.ReadU32(c.SP + 56);
        c.SP = c.SP + 80;
        return;
    }
}
