/*
 * Per-frame update for the entity whose pointer arrives in A0. It copies two global halfwords into
 * the entity at +0x2 and +0x6 (the second less 8), then branches on the step counter at +0x2C.
 * Step 0 gets a record index from a function pointer read at 0x8003C7B8, fills that 0x34-byte
 * record in the table at 0x80086FEC and moves to step 1; an index of -1 destroys the entity
 * instead. Step 1 grows the halfwords at +0x7C and +0x7E each frame until a limit destroys the
 * entity, and every surviving frame rewrites the record's corners and fades twelve of its bytes.
 */
namespace Recompiled;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

public static partial class SoTN_ric {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801641A0(CpuContext c, IMemory m) {
        var t = (PSMemory)m;
        // Set when step 0 gets index -1 or when step 1 runs out; it skips the record refresh at
        // the end, so a destroyed entity never writes its record again.
        bool destroy = false;
        c.V0 = 0x80070000;
        c.V0 = t.ReadU16(c.V0 + 0x33DA);
        // Reserves a 0x18-byte frame to keep S0 and RA across the calls; both are restored at the
        // end.
        c.SP -= 0x18;
        t.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        t.WriteU32(c.SP + 0x14, c.RA);
        t.WriteU16(c.S0 + 0x2, (ushort)c.V0);
        c.V0 = 0x80070000;
        c.V0 = t.ReadU16(c.V0 + 0x33DE);
        c.V1 = t.ReadU16(c.S0 + 0x2C);
        c.V0 -= 8;
        if (c.V1 == 0) {
            t.WriteU16(c.S0 + 0x6, (ushort)c.V0);
            // Arguments 4 and 1 go in A0/A1 for the dispatched call, and RA holds the address it
            // returns to.
            c.A0 = 4;
            c.V0 = 0x80040000;
            c.V0 = t.ReadU32(c.V0 - 0x3848);
            c.A1 = 1;
            c.RA = 0x80164200;
            Dispatcher.Call(c, m, c.V0);
            // Shifting left then arithmetic-right by 16 sign-extends the low halfword, so 0xFFFF
            // becomes -1 and matches V1.
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 0xFFFFFFFF;
            if (c.V0 == c.V1) {
                t.WriteU32(c.S0 + 0x64, c.V0);
                destroy = true;
            } else {
                t.WriteU32(c.S0 + 0x64, c.V0);
                c.V1 = t.ReadU32(c.S0 + 0x64);
                c.V0 = 0x10;
                t.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
                c.V0 = 0xC;
                t.WriteU16(c.S0 + 0x7E, (ushort)c.V0);
                // Computes index*0x34 with shifts and adds: ((3i<<2)+i)<<2 = 52i, so index 2 gives
                // 0x68 and a record at 0x80087054.
                c.V0 = c.V1 << 1;
                c.V0 += c.V1;
                c.V0 = c.V0 << 2;
                c.V0 += c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 += 0x6FEC;
                c.A1 = c.V0 + c.V1;
                c.V0 = 0x40;
                t.WriteU8(c.A1 + 0x24, (byte)c.V0);
                t.WriteU8(c.A1 + 0xC, (byte)c.V0);
                c.V0 = 0xC0;
                t.WriteU8(c.A1 + 0x19, (byte)c.V0);
                t.WriteU8(c.A1 + 0xD, (byte)c.V0);
                c.V0 = 0x7F;
                t.WriteU8(c.A1 + 0x30, (byte)c.V0);
                t.WriteU8(c.A1 + 0x18, (byte)c.V0);
                c.V0 = 0xFF;
                t.WriteU8(c.A1 + 0x31, (byte)c.V0);
                t.WriteU8(c.A1 + 0x25, (byte)c.V0);
                // 0x80 fills twelve bytes in four triples; the refresh below lowers +0x2A and
                // copies it into these same twelve.
                c.V0 = 0x80;
                t.WriteU8(c.A1 + 0x2A, (byte)c.V0);
                t.WriteU8(c.A1 + 0x29, (byte)c.V0);
                t.WriteU8(c.A1 + 0x28, (byte)c.V0);
                t.WriteU8(c.A1 + 0x1E, (byte)c.V0);
                t.WriteU8(c.A1 + 0x1D, (byte)c.V0);
                t.WriteU8(c.A1 + 0x1C, (byte)c.V0);
                t.WriteU8(c.A1 + 0x12, (byte)c.V0);
                t.WriteU8(c.A1 + 0x11, (byte)c.V0);
                t.WriteU8(c.A1 + 0x10, (byte)c.V0);
                t.WriteU8(c.A1 + 0x6, (byte)c.V0);
                t.WriteU8(c.A1 + 0x5, (byte)c.V0);
                t.WriteU8(c.A1 + 0x4, (byte)c.V0);
                c.V0 = 0x1A;
                t.WriteU16(c.A1 + 0x1A, (ushort)c.V0);
                c.V0 = 0x160;
                t.WriteU16(c.A1 + 0xE, (ushort)c.V0);
                c.V0 = 0x80070000;
                c.V0 = t.ReadU16(c.V0 + 0x33FC);
                c.V1 = 0x35;
                t.WriteU16(c.A1 + 0x32, (ushort)c.V1);
                c.V0 += 8;
                t.WriteU16(c.A1 + 0x26, (ushort)c.V0);
                c.V0 = t.ReadU16(c.S0 + 0x2C);
                c.V1 = 0x04840000;
                t.WriteU32(c.S0 + 0x34, c.V1);
                // The next frame enters step 1, but the refresh below still runs this frame with
                // +0x7C=0x10 and +0x7E=0xC.
                c.V0 = c.V0 + 1;
                t.WriteU16(c.S0 + 0x2C, (ushort)c.V0);
            }
        } else {
            t.WriteU16(c.S0 + 0x6, (ushort)c.V0);
            c.V0 = 1;
            if (c.V1 == c.V0) {
                // Both values grow by 2 per frame; the signed test fails on the 21st step-1 frame,
                // when +0x7C reaches 0x3A and +0x7E has reached 0x36.
                c.V0 = t.ReadU16(c.S0 + 0x7C);
                c.V0 = c.V0 + 2;
                t.WriteU16(c.S0 + 0x7C, (ushort)c.V0);
                c.V0 = t.ReadU16(c.S0 + 0x7E);
                c.V1 = (uint)(short)t.ReadU16(c.S0 + 0x7C);
                c.V0 += 2;
                c.V1 = (uint)((int)c.V1 < 0x39 ? 1 : 0);
                if (c.V1 != 0) {
                    t.WriteU16(c.S0 + 0x7E, (ushort)c.V0);
                } else {
                    // +0x7E is stored on both branches, so the final size is kept even when the
                    // entity is destroyed.
                    t.WriteU16(c.S0 + 0x7E, (ushort)c.V0);
                    destroy = true;
                }
            }
        }
        if (destroy) {
            c.A0 = c.S0;
            c.RA = 0x8016431C;
            DestroyEntity_ric(c, m);
        } else {
            // Rebuilds the same 52*index record address as step 0 from the index saved at +0x64.
            c.A1 = 0x80080000;
            c.A1 += 0x6FEC;
            c.V1 = t.ReadU32(c.S0 + 0x64);
            c.A0 = t.ReadU16(c.S0 + 0x7C);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = t.ReadU16(c.S0 + 0x2);
            c.A1 += c.V0;
            // Corners are (+0x2 ∓ +0x7C, +0x6 ∓ +0x7E): (-,-) at +0x8/+0xA, (+,-) at +0x14/+0x16,
            // (-,+) at +0x20/+0x22, (+,+) at +0x2C/+0x2E; with +0x2=100 and +0x7C=16 the pair is
            // 84 and 116.
            c.V1 -= c.A0;
            t.WriteU16(c.A1 + 0x8, (ushort)c.V1);
            c.V0 = t.ReadU16(c.S0 + 0x6);
            c.V1 = t.ReadU16(c.S0 + 0x7E);
            c.V0 -= c.V1;
            t.WriteU16(c.A1 + 0xA, (ushort)c.V0);
            c.V0 = t.ReadU16(c.S0 + 0x2);
            c.V1 = t.ReadU16(c.S0 + 0x7C);
            c.V0 += c.V1;
            t.WriteU16(c.A1 + 0x14, (ushort)c.V0);
            c.V0 = t.ReadU16(c.S0 + 0x6);
            c.V1 = t.ReadU16(c.S0 + 0x7E);
            c.V0 -= c.V1;
            t.WriteU16(c.A1 + 0x16, (ushort)c.V0);
            c.V0 = t.ReadU16(c.S0 + 0x2);
            c.V1 = t.ReadU16(c.S0 + 0x7C);
            c.V0 -= c.V1;
            t.WriteU16(c.A1 + 0x20, (ushort)c.V0);
            c.V0 = t.ReadU16(c.S0 + 0x6);
            c.V1 = t.ReadU16(c.S0 + 0x7E);
            c.V0 += c.V1;
            t.WriteU16(c.A1 + 0x22, (ushort)c.V0);
            c.V0 = t.ReadU16(c.S0 + 0x2);
            c.V1 = t.ReadU16(c.S0 + 0x7C);
            c.V0 += c.V1;
            t.WriteU16(c.A1 + 0x2C, (ushort)c.V0);
            c.V0 = t.ReadU16(c.S0 + 0x6);
            c.A0 = t.ReadU16(c.S0 + 0x7E);
            c.V1 = t.ReadU8(c.A1 + 0x2A);
            c.V0 += c.A0;
            // Unsigned test: 12 and above drop by 12 (adding 0xF4 wraps in a byte) and smaller
            // values stay, so from 0x80 it falls 0x74, 0x68 and so on down to 8.
            c.V1 = (uint)(c.V1 < 0xCu ? 1 : 0);
            if (c.V1 != 0) {
                t.WriteU16(c.A1 + 0x2E, (ushort)c.V0);
            } else {
                t.WriteU16(c.A1 + 0x2E, (ushort)c.V0);
                c.V0 = t.ReadU8(c.A1 + 0x2A);
                c.V0 += 0xF4;
                t.WriteU8(c.A1 + 0x2A, (byte)c.V0);
            }
            // The updated byte is copied into the other eleven so all twelve stay equal.
            c.V0 = t.ReadU8(c.A1 + 0x2A);
            t.WriteU8(c.A1 + 0x29, (byte)c.V0);
            t.WriteU8(c.A1 + 0x28, (byte)c.V0);
            t.WriteU8(c.A1 + 0x1E, (byte)c.V0);
            t.WriteU8(c.A1 + 0x1D, (byte)c.V0);
            t.WriteU8(c.A1 + 0x1C, (byte)c.V0);
            t.WriteU8(c.A1 + 0x12, (byte)c.V0);
            t.WriteU8(c.A1 + 0x11, (byte)c.V0);
            t.WriteU8(c.A1 + 0x10, (byte)c.V0);
            t.WriteU8(c.A1 + 0x6, (byte)c.V0);
            t.WriteU8(c.A1 + 0x5, (byte)c.V0);
            t.WriteU8(c.A1 + 0x4, (byte)c.V0);
        }
        // Restores RA and S0 from the frame and pops it.
        c.RA = t.ReadU32(c.SP + 0x14);
        c.S0 = t.ReadU32(c.SP + 0x10);
        c.SP += 0x18;
    }
}
