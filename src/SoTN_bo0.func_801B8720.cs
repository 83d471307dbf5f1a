/*
 * Routines that act on a MIPS-style CpuContext and a PSMemory, where each record is reached
 * through a base register and fixed byte offsets. The first four restore RA and S0–S4 from a
 * 48-byte stack frame and release it; before that, one stores a halfword, one adds 1 to V0 and
 * then stores it, and one calls DestroyEntity_bo0 on S2. The next two drive a record by a step
 * byte at +19: step 0 fills the record once, and step 1 changes offsets +10 and +22 on each call
 * until a threshold is met. The last two follow the pointer at +0 to a second record stepped by
 * its byte +36, seed it with values from Random_bo0, and then count its +32 down. Once +32 falls
 * below 256 they call func_801CD654; until then they call BO0_UnkPrimHelper and adjust colour-like
 * bytes of the first record.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

// ReSharper disable UnusedVariable
public static partial class SoTN_bo0 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B8720(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // V0 is raised before the store, so the halfword written is V0+1 truncated to 16 bits; for
        // example V0 = 0xFFFF writes 0.
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S2 + 44, ((ushort)(c.V0)));
        // Restores RA and S4 down to S0 from SP+44 down to SP+24 and then frees the 48 bytes, so
        // the stack must hold a frame saved at exactly these offsets.
        c.RA = mem.ReadU32(c.SP + 44);
        c.S4 = mem.ReadU32(c.SP + 40);
        c.S3 = mem.ReadU32(c.SP + 36);
        c.S2 = mem.ReadU32(c.SP + 32);
        c.S1 = mem.ReadU32(c.SP + 28);
        c.S0 = mem.ReadU32(c.SP + 24);
        c.SP = c.SP + 48;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B8724(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // Identical to the routine above except that V0 is stored as it is, without the increment.
        mem.WriteU16(c.S2 + 44, ((ushort)(c.V0)));
        c.RA = mem.ReadU32(c.SP + 44);
        c.S4 = mem.ReadU32(c.SP + 40);
        c.S3 = mem.ReadU32(c.SP + 36);
        c.S2 = mem.ReadU32(c.SP + 32);
        c.S1 = mem.ReadU32(c.SP + 28);
        c.S0 = mem.ReadU32(c.SP + 24);
        c.SP = c.SP + 48;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B8768(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // S2 still names the record here because the saved registers are restored only after the
        // call.
        c.A0 = c.S2;
        // RA is loaded with the address the call returns to, as a MIPS jal does, and is then
        // overwritten by the restore below.
        c.RA = 2149287792;
        DestroyEntity_bo0(c, m);
        c.RA = mem.ReadU32(c.SP + 44);
        c.S4 = mem.ReadU32(c.SP + 40);
        c.S3 = mem.ReadU32(c.SP + 36);
        c.S2 = mem.ReadU32(c.SP + 32);
        c.S1 = mem.ReadU32(c.SP + 28);
        c.S0 = mem.ReadU32(c.SP + 24);
        c.SP = c.SP + 48;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B8770(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // Only the 48-byte frame restore, with no work before it.
        c.RA = mem.ReadU32(c.SP + 44);
        c.S4 = mem.ReadU32(c.SP + 40);
        c.S3 = mem.ReadU32(c.SP + 36);
        c.S2 = mem.ReadU32(c.SP + 32);
        c.S1 = mem.ReadU32(c.SP + 28);
        c.S0 = mem.ReadU32(c.SP + 24);
        c.SP = c.SP + 48;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B8794_bo0(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // A 24-byte frame keeps S0 and RA, because each Random_bo0 call replaces RA and S0 must
        // keep the record pointer across those calls.
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        // The byte at +19 is the step; only values 0 and 1 do any work, and any other value just
        // restores and returns.
        c.V1 = mem.ReadU8(c.S0 + 19);
        c.V0 = 1;
        if (c.V1 == 0 || c.V1 == c.V0) {
            if (c.V1 == 0) {
                // One-time setup on step 0. Each Random_bo0 result in V0 is masked, giving +20 and
                // +8 in 0..63, +22 in 288..319 and +34 in 16..31.
                c.V0 = 2;
                mem.WriteU8(c.S0 + 7, ((byte)(c.V0)));
                c.RA = 2149287888;
                Random_bo0(c, m);
                c.V0 = c.V0 & 63;
                mem.WriteU16(c.S0 + 20, ((ushort)(c.V0)));
                mem.WriteU16(c.S0 + 8, ((ushort)(c.V0)));
                c.V0 = 256;
                mem.WriteU16(c.S0 + 10, ((ushort)(c.V0)));
                c.RA = 2149287912;
                Random_bo0(c, m);
                c.V0 = c.V0 & 31;
                c.V0 = c.V0 + 288;
                mem.WriteU16(c.S0 + 22, ((ushort)(c.V0)));
                c.RA = 2149287928;
                Random_bo0(c, m);
                c.V0 = c.V0 & 15;
                c.V0 = c.V0 + 16;
                mem.WriteU16(c.S0 + 34, ((ushort)(c.V0)));
                c.V0 = 255;
                mem.WriteU8(c.S0 + 5, ((byte)(c.V0)));
                mem.WriteU8(c.S0 + 6, ((byte)(c.V0)));
                mem.WriteU8(c.S0 + 17, ((byte)(c.V0)));
                mem.WriteU8(c.S0 + 18, ((byte)(c.V0)));
                c.V0 = 200;
                mem.WriteU16(c.S0 + 38, ((ushort)(c.V0)));
                c.V0 = mem.ReadU8(c.S0 + 19);
                c.V1 = 81;
                mem.WriteU8(c.S0 + 4, ((byte)(0)));
                mem.WriteU8(c.S0 + 16, ((byte)(0)));
                mem.WriteU16(c.S0 + 50, ((ushort)(c.V1)));
                // Moving the step to 1 makes sure the setup never runs again for this record.
                c.V0 = c.V0 + 1;
                mem.WriteU8(c.S0 + 19, ((byte)(c.V0)));
            }
            // This runs on the setup call as well. Both +10 and +22 drop by the amount held at +34
            // on each call.
            c.V1 = mem.ReadU16(c.S0 + 10);
            c.A0 = mem.ReadU16(c.S0 + 34);
            c.V0 = mem.ReadU16(c.S0 + 22);
            c.A1 = mem.ReadU16(c.S0 + 34);
            c.V1 = c.V1 - c.A0;
            c.V0 = c.V0 - c.A1;
            mem.WriteU16(c.S0 + 22, ((ushort)(c.V0)));
            // Shifting left and then arithmetically right by 16 sign-extends the new +22, so
            // values past 0x7FFF compare as negative.
            c.V0 = c.V0 << 16;
            c.V0 = ((uint)(((int)(c.V0)) >> 16));
            c.V0 = (((int)(c.V0)) < (64) ? 1u : 0u);
            // Example: +22 = 300 with +34 = 20 drops below 64 on the 12th call, at 60. From then
            // on each call (while the value stays below 64) also clears +43 and writes 8 to +50.
            if (c.V0 == 0) {
                mem.WriteU16(c.S0 + 10, ((ushort)(c.V1)));
            } else {
                mem.WriteU16(c.S0 + 10, ((ushort)(c.V1)));
                c.V0 = 8;
                mem.WriteU8(c.S0 + 43, ((byte)(0)));
                mem.WriteU16(c.S0 + 50, ((ushort)(c.V0)));
            }
        }
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B888C(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        // A leaf routine with no stack frame; it works on A0 directly and returns with V0 = 1 when
        // the step at +19 is neither 0 nor 1.
        c.V1 = mem.ReadU8(c.A0 + 19);
        c.V0 = 1;
        if (c.V1 != 0 && c.V1 != c.V0) {
            return;
        }
        if (c.V1 == 0) {
            // Step 0 setup writes fixed values only, including 256 to +22, +10, +46 and +34, and
            // then raises the step to 1.
            c.V0 = 4;
            mem.WriteU8(c.A0 + 7, ((byte)(c.V0)));
            c.V0 = 26;
            mem.WriteU16(c.A0 + 26, ((ushort)(c.V0)));
            c.V0 = 404;
            mem.WriteU16(c.A0 + 14, ((ushort)(c.V0)));
            c.V0 = 32;
            mem.WriteU8(c.A0 + 48, ((byte)(c.V0)));
            mem.WriteU8(c.A0 + 24, ((byte)(c.V0)));
            c.V0 = 96;
            mem.WriteU8(c.A0 + 25, ((byte)(c.V0)));
            mem.WriteU8(c.A0 + 13, ((byte)(c.V0)));
            c.V0 = 128;
            mem.WriteU8(c.A0 + 49, ((byte)(c.V0)));
            mem.WriteU8(c.A0 + 37, ((byte)(c.V0)));
            c.V0 = 64;
            mem.WriteU16(c.A0 + 44, ((ushort)(c.V0)));
            mem.WriteU16(c.A0 + 20, ((ushort)(c.V0)));
            c.V0 = 256;
            mem.WriteU16(c.A0 + 22, ((ushort)(c.V0)));
            mem.WriteU16(c.A0 + 10, ((ushort)(c.V0)));
            mem.WriteU16(c.A0 + 46, ((ushort)(c.V0)));
            mem.WriteU16(c.A0 + 34, ((ushort)(c.V0)));
            c.V0 = 200;
            mem.WriteU16(c.A0 + 38, ((ushort)(c.V0)));
            c.V0 = mem.ReadU8(c.A0 + 19);
            c.V1 = 113;
            mem.WriteU8(c.A0 + 36, ((byte)(0)));
            mem.WriteU8(c.A0 + 12, ((byte)(0)));
            mem.WriteU16(c.A0 + 32, ((ushort)(0)));
            mem.WriteU16(c.A0 + 8, ((ushort)(0)));
            mem.WriteU16(c.A0 + 50, ((ushort)(c.V1)));
            c.V0 = c.V0 + 1;
            mem.WriteU8(c.A0 + 19, ((byte)(c.V0)));
        }
        // On each call, including the setup call, +22 drops by 16 and the same value is copied to
        // +10.
        c.V0 = mem.ReadU16(c.A0 + 22);
        c.V0 = c.V0 - 16;
        c.V1 = c.V0;
        c.V0 = c.V0 << 16;
        c.V0 = ((uint)(((int)(c.V0)) >> 16));
        mem.WriteU16(c.A0 + 22, ((ushort)(c.V1)));
        mem.WriteU16(c.A0 + 10, ((ushort)(c.V1)));
        c.V1 = 64;
        // The test is exact equality with the sign-extended value. Starting from 256, the 12th
        // call lands on 64, which clears +43 and writes 8 to +50; later calls pass 64 and never
        // match again. V0 is 8 on both exits.
        if (c.V0 != c.V1) {
            c.V0 = 8;
            return;
        }
        c.V0 = 8;
        mem.WriteU8(c.A0 + 43, ((byte)(0)));
        mem.WriteU16(c.A0 + 50, ((ushort)(c.V0)));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B8970(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        // Offset +0 holds a pointer to a second record, and that record's byte +36 serves as the
        // step here. The pointer is read again before each access instead of being kept in a
        // register.
        c.V0 = mem.ReadU32(c.S0 + 0);
        c.V1 = mem.ReadU8(c.V0 + 36);
        c.V0 = 1;
        var handled = false;
        if (c.V1 == 0) {
            c.V0 = 3;
            mem.WriteU8(c.S0 + 7, ((byte)(c.V0)));
            c.V0 = 206;
            mem.WriteU16(c.S0 + 38, ((ushort)(c.V0)));
            c.V0 = mem.ReadU8(c.S0 + 43);
            c.V1 = 2;
            mem.WriteU16(c.S0 + 50, ((ushort)(c.V1)));
            // The OR sets the bits worth 48 in +43 and keeps all its other bits.
            c.V0 = c.V0 | 48;
            mem.WriteU8(c.S0 + 43, ((byte)(c.V0)));
            c.RA = 2149288400;
            Random_bo0(c, m);
            // Worked example: a random value of 3 gives -(3<<13) - 8192 = -32768. The full range
            // is -8192 to -131072, stored as a 32-bit word at +16 of the second record.
            c.V0 = c.V0 & 15;
            c.V0 = c.V0 << 13;
            c.V0 = 0 - c.V0;
            c.V1 = mem.ReadU32(c.S0 + 0);
            c.V0 = c.V0 - 8192;
            mem.WriteU32(c.V1 + 16, c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0);
            mem.WriteU8(c.V0 + 42, ((byte)(0)));
            c.RA = 2149288436;
            Random_bo0(c, m);
            // Offsets +28 and +30 of the second record each get 4..11.
            c.V0 = c.V0 & 7;
            c.V1 = mem.ReadU32(c.S0 + 0);
            c.V0 = c.V0 + 4;
            mem.WriteU16(c.V1 + 28, ((ushort)(c.V0)));
            c.RA = 2149288456;
            Random_bo0(c, m);
            c.V0 = c.V0 & 7;
            c.V1 = mem.ReadU32(c.S0 + 0);
            c.V0 = c.V0 + 4;
            mem.WriteU16(c.V1 + 30, ((ushort)(c.V0)));
            c.V0 = mem.ReadU32(c.S0 + 0);
            c.V1 = 4096;
            mem.WriteU16(c.V0 + 32, ((ushort)(c.V1)));
            c.V0 = mem.ReadU32(c.S0 + 0);
            mem.WriteU16(c.V0 + 34, ((ushort)(c.V1)));
            c.V0 = mem.ReadU32(c.S0 + 0);
            mem.WriteU16(c.V0 + 26, ((ushort)(0)));
            c.V0 = mem.ReadU32(c.S0 + 0);
            mem.WriteU16(c.V0 + 44, ((ushort)(0)));
            c.V0 = mem.ReadU32(c.S0 + 0);
            mem.WriteU16(c.V0 + 46, ((ushort)(0)));
            c.V1 = mem.ReadU32(c.S0 + 0);
            c.V0 = 1;
            // The step becomes 1. Because handled stays false, the setup call still goes on to
            // BO0_UnkPrimHelper below.
            mem.WriteU8(c.V1 + 36, ((byte)(c.V0)));
        } else if (c.V1 == c.V0) {
            // On each step-1 call, +46 grows by 128..320 ((r+2)<<6), +44 and +26 grow by 64, and
            // +32 falls by 32 and is copied to +34.
            c.RA = 2149288556;
            Random_bo0(c, m);
            c.V0 = c.V0 & 3;
            c.A0 = mem.ReadU32(c.S0 + 0);
            c.V0 = c.V0 + 2;
            c.V1 = mem.ReadU16(c.A0 + 46);
            c.V0 = c.V0 << 6;
            c.V1 = c.V1 + c.V0;
            mem.WriteU16(c.A0 + 46, ((ushort)(c.V1)));
            c.V1 = mem.ReadU32(c.S0 + 0);
            c.V0 = mem.ReadU16(c.V1 + 44);
            c.V0 = c.V0 + 64;
            mem.WriteU16(c.V1 + 44, ((ushort)(c.V0)));
            c.V1 = mem.ReadU32(c.S0 + 0);
            c.V0 = mem.ReadU16(c.V1 + 26);
            c.V0 = c.V0 + 64;
            mem.WriteU16(c.V1 + 26, ((ushort)(c.V0)));
            c.V1 = mem.ReadU32(c.S0 + 0);
            c.V0 = mem.ReadU16(c.V1 + 32);
            c.V0 = c.V0 - 32;
            mem.WriteU16(c.V1 + 32, ((ushort)(c.V0)));
            c.V1 = mem.ReadU32(c.S0 + 0);
            c.V0 = mem.ReadU16(c.V1 + 32);
            mem.WriteU16(c.V1 + 34, ((ushort)(c.V0)));
            c.A0 = mem.ReadU32(c.S0 + 0);
            // Once the sign-extended +32 is below 3072, byte +42 becomes (4095 - v) >> 4; for
            // example v = 2048 gives 127. Starting from 4096, this first happens on the 33rd
            // step-1 call, at 3040.
            c.V1 = (uint)((short)mem.ReadU16(c.A0 + 32));
            c.V0 = (((int)(c.V1)) < (3072) ? 1u : 0u);
            if (c.V0 == 0) {
                c.V0 = 4095;
            } else {
                c.V0 = 4095;
                c.V0 = c.V0 - c.V1;
                c.V0 = ((uint)(((int)(c.V0)) >> 4));
                mem.WriteU8(c.A0 + 42, ((byte)(c.V0)));
            }
            c.V0 = mem.ReadU32(c.S0 + 0);
            c.V0 = (uint)((short)mem.ReadU16(c.V0 + 32));
            // Below 256 (the 121st step-1 call, at 224), S0 is passed to func_801CD654, and the
            // helper call and byte clears are skipped.
            c.V0 = (((int)(c.V0)) < (256) ? 1u : 0u);
            if (c.V0 != 0) {
                c.A0 = c.S0;
                c.RA = 2149288752;
                func_801CD654(c, m);
                handled = true;
            }
        }
        // Reached after setup, on each step-1 call while +32 is still at least 256, and for any
        // other step value. It clears bytes +42, +30, +18 and +6 of the first record.
        if (!handled) {
            c.A0 = c.S0;
            c.RA = 2149288768;
            BO0_UnkPrimHelper(c, m);
            mem.WriteU8(c.S0 + 42, ((byte)(0)));
            mem.WriteU8(c.S0 + 30, ((byte)(0)));
            mem.WriteU8(c.S0 + 18, ((byte)(0)));
            mem.WriteU8(c.S0 + 6, ((byte)(0)));
        }
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801B8B64(CpuContext c, IMemory m) {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        c.V1 = mem.ReadU32(c.S0 + 0);
        c.A0 = mem.ReadU8(c.V1 + 36);
        c.V0 = 1;
        var handled = false;
        if (c.A0 == 0) {
            c.V0 = 3;
            mem.WriteU8(c.S0 + 7, ((byte)(c.V0)));
            c.V0 = 174;
            mem.WriteU16(c.S0 + 38, ((ushort)(c.V0)));
            c.V0 = mem.ReadU8(c.S0 + 43);
            c.V1 = 2;
            mem.WriteU16(c.S0 + 50, ((ushort)(c.V1)));
            c.V0 = c.V0 | 48;
            mem.WriteU8(c.S0 + 43, ((byte)(c.V0)));
            c.RA = 2149288900;
            Random_bo0(c, m);
            // The shift by 14 doubles the spread compared with the routine above, giving -8192 to
            // -253952; for example a random value of 1 gives -24576.
            c.V0 = c.V0 & 15;
            c.V0 = c.V0 << 14;
            c.V0 = 0 - c.V0;
            c.V1 = mem.ReadU32(c.S0 + 0);
            c.V0 = c.V0 - 8192;
            mem.WriteU32(c.V1 + 16, c.V0);
            c.V0 = mem.ReadU32(c.S0 + 0);
            mem.WriteU8(c.V0 + 42, ((byte)(0)));
            c.RA = 2149288936;
            Random_bo0(c, m);
            // Offsets +28 and +30 of the second record each get 6..13 here instead of 4..11.
            c.V0 = c.V0 & 7;
            c.V1 = mem.ReadU32(c.S0 + 0);
            c.V0 = c.V0 + 6;
            mem.WriteU16(c.V1 + 28, ((ushort)(c.V0)));
            c.RA = 2149288956;
            Random_bo0(c, m);
            c.V0 = c.V0 & 7;
            c.V1 = mem.ReadU32(c.S0 + 0);
            c.V0 = c.V0 + 6;
            mem.WriteU16(c.V1 + 30, ((ushort)(c.V0)));
            c.V0 = mem.ReadU32(c.S0 + 0);
            c.V1 = 4096;
            mem.WriteU16(c.V0 + 32, ((ushort)(c.V1)));
            c.V0 = mem.ReadU32(c.S0 + 0);
            mem.WriteU16(c.V0 + 34, ((ushort)(c.V1)));
            c.V0 = mem.ReadU32(c.S0 + 0);
            mem.WriteU16(c.V0 + 26, ((ushort)(0)));
            c.V0 = mem.ReadU32(c.S0 + 0);
            mem.WriteU16(c.V0 + 44, ((ushort)(0)));
            c.V0 = mem.ReadU32(c.S0 + 0);
            mem.WriteU16(c.V0 + 46, ((ushort)(0)));
            c.V1 = mem.ReadU32(c.S0 + 0);
            c.V0 = 1;
            mem.WriteU8(c.V1 + 36, ((byte)(c.V0)));
        } else if (c.A0 == c.V0) {
            // V1 still holds the second record's pointer read at the start, so its word at +16
            // drops by 16384 on each step-1 call.
            c.V0 = mem.ReadU32(c.V1 + 16);
            c.V0 = c.V0 - 16384;
            mem.WriteU32(c.V1 + 16, c.V0);
            c.RA = 2149289068;
            Random_bo0(c, m);
            c.V0 = c.V0 & 3;
            c.A0 = mem.ReadU32(c.S0 + 0);
            c.V0 = c.V0 + 2;
            c.V1 = mem.ReadU16(c.A0 + 46);
            c.V0 = c.V0 << 6;
            c.V1 = c.V1 + c.V0;
            mem.WriteU16(c.A0 + 46, ((ushort)(c.V1)));
            c.V1 = mem.ReadU32(c.S0 + 0);
            c.V0 = mem.ReadU16(c.V1 + 44);
            c.V0 = c.V0 + 64;
            mem.WriteU16(c.V1 + 44, ((ushort)(c.V0)));
            c.V1 = mem.ReadU32(c.S0 + 0);
            c.V0 = mem.ReadU16(c.V1 + 26);
            c.V0 = c.V0 + 64;
            mem.WriteU16(c.V1 + 26, ((ushort)(c.V0)));
            c.V1 = mem.ReadU32(c.S0 + 0);
            c.V0 = mem.ReadU16(c.V1 + 32);
            // Here +32 falls by 64 per call instead of 32.
            c.V0 = c.V0 - 64;
            mem.WriteU16(c.V1 + 32, ((ushort)(c.V0)));
            c.V1 = mem.ReadU32(c.S0 + 0);
            c.V0 = mem.ReadU16(c.V1 + 32);
            mem.WriteU16(c.V1 + 34, ((ushort)(c.V0)));
            c.A0 = mem.ReadU32(c.S0 + 0);
            // Takes the sign-extended +32 shifted right by 4 and then halves it, rounding toward
            // zero by adding the sign bit before the shift. For example 4032 gives 252 and then
            // 126, and that low byte goes to +42.
            c.V0 = mem.ReadU16(c.A0 + 32);
            c.V0 = c.V0 << 16;
            c.V0 = ((uint)(((int)(c.V0)) >> 20));
            c.V0 = c.V0 << 16;
            c.V1 = ((uint)(((int)(c.V0)) >> 16));
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 >> 1;
            mem.WriteU8(c.A0 + 42, ((byte)(c.V1)));
            c.V0 = mem.ReadU32(c.S0 + 0);
            c.V0 = (uint)((short)mem.ReadU16(c.V0 + 32));
            // Starting from 4096 in steps of 64, the 61st step-1 call reaches 192, below 256, and
            // hands off to func_801CD654.
            c.V0 = (((int)(c.V0)) < (256) ? 1u : 0u);
            if (c.V0 != 0) {
                c.A0 = c.S0;
                c.RA = 2149289272;
                func_801CD654(c, m);
                handled = true;
            }
        }
        if (!handled) {
            c.A0 = c.S0;
            c.RA = 2149289288;
            BO0_UnkPrimHelper(c, m);
            // After the helper, bytes +28, +29 and +30 are halved and each result is written to
            // two places; for example 200 at +28 puts 100 at both +16 and +4.
            c.V0 = mem.ReadU8(c.S0 + 28);
            c.V1 = mem.ReadU8(c.S0 + 29);
            c.A0 = mem.ReadU8(c.S0 + 30);
            c.V0 = c.V0 >> 1;
            c.V1 = c.V1 >> 1;
            c.A0 = c.A0 >> 1;
            mem.WriteU8(c.S0 + 16, ((byte)(c.V0)));
            mem.WriteU8(c.S0 + 4, ((byte)(c.V0)));
            mem.WriteU8(c.S0 + 17, ((byte)(c.V1)));
            mem.WriteU8(c.S0 + 5, ((byte)(c.V1)));
            mem.WriteU8(c.S0 + 18, ((byte)(c.A0)));
            mem.WriteU8(c.S0 + 6, ((byte)(c.A0)));
        }
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
}
