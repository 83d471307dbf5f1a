/*
 * Holds two groups of routines that work on a CpuContext and PSMemory. The first four methods each
 * finish a caller's 0x90-byte frame. Each one walks a zero-terminated list of 16-bit indexes at
 * 0x80183494, clears a byte and copies a halfword in the record that many 188-byte steps from S2,
 * stores two halfwords of S2's record into words at 0x8006C388 and 0x8006C390, and restores RA and
 * S0–S4. They differ only in what runs before the walk: a call to func_801CE1E8_np3, or an update
 * of S2's halfword at 0x2E. EntityBladeWeapon_np3 takes a record in A0 and runs a step chosen by
 * its halfword at 0x2C. It then derives offsets and two points from an angle and shifts a chain of
 * linked nodes so the last node reached takes the new points.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_np3 {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D1878(CpuContext c, IMemory m) {
        var localMemory = (PSMemory)m;
        // A0 takes the value the caller left in V0, and func_801CE1E8_np3 runs before any listed
        // record is touched.
        c.A0 = c.V0;
        c.RA = 0x801D1880;
        func_801CE1E8_np3(c, m);
        // S1 points at 0x80183494 (0x80180000 plus 13460), the start of a list of 16-bit indexes
        // ended by a zero entry; if the first entry is zero, no record is touched and only the
        // stores after the loop run.
        c.S1 = 0x80180000;
        c.S1 += 13460;
        goto L_801D18B8;

    L_801D189C:
        Interrupts.Poll(c, m);
        // V1 holds the entry read at the loop test, and sign-extending it lets a negative index
        // reach records before S2. The shifts and adds build 188 times the index (3x, 48x, 47x,
        // then 188x), so index 2 gives 376.
        c.V1 <<= 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 4;
        c.V0 -= c.V1;
        c.V0 <<= 2;
        c.S0 = c.S2 + c.V0;
        // Each listed record gets S2's halfword at 0x14 and has its byte at 0xA8 cleared; S1
        // advances one 2-byte entry per pass.
        c.V0 = localMemory.ReadU16(c.S2 + 0x0014);
        c.S1 += 2;
        localMemory.WriteU8(c.S0 + 0x00A8, 0x0000);
        localMemory.WriteU16(c.S0 + 0x0014, (ushort)c.V0);
    L_801D18B8:
        c.V0 = (uint)(short)localMemory.ReadU16(c.S1 + 0x0000);
        c.V1 = localMemory.ReadU16(c.S1 + 0x0000);
        if (c.V0 != 0) {
            goto L_801D189C;
        }
        // Halfwords at 0xB0 and 0xB4 of S2's record are zero-extended into the 32-bit words at
        // 0x8006C388 and 0x8006C390.
        c.V0 = localMemory.ReadU16(c.S2 + 0x00B0);
        c.At = 0x80070000;
        localMemory.WriteU32(c.At - 0x3C78, (uint)c.V0);
        c.V0 = localMemory.ReadU16(c.S2 + 0x00B4);
        c.At = 0x80070000;
        localMemory.WriteU32(c.At - 0x3C70, (uint)c.V0);
        // Restores RA and S0–S4 from slots 0x78 to 0x8C and drops a 0x90-byte frame this method
        // never built, so it must be entered with the caller's frame still on the stack and S2
        // already set.
        c.RA = localMemory.ReadU32(c.SP + 0x008C);
        c.S4 = localMemory.ReadU32(c.SP + 0x0088);
        c.S3 = localMemory.ReadU32(c.SP + 0x0084);
        c.S2 = localMemory.ReadU32(c.SP + 0x0080);
        c.S1 = localMemory.ReadU32(c.SP + 0x007C);
        c.S0 = localMemory.ReadU32(c.SP + 0x0078);
        c.SP += 0x0090;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D1888(CpuContext c, IMemory m) {
        var localMemory = (PSMemory)m;
        // Same walk and epilogue as func_801D1878, except func_801CE1E8_np3 gets the fixed
        // argument 5 instead of V0.
        c.A0 = 0x00000005;
        c.RA = 0x801D1890;
        func_801CE1E8_np3(c, m);
        c.S1 = 0x80180000;
        c.S1 += 13460;
        goto L_801D18C8;

    L_801D18AC:
        Interrupts.Poll(c, m);
        c.V1 <<= 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 4;
        c.V0 -= c.V1;
        c.V0 <<= 2;
        c.S0 = c.S2 + c.V0;
        c.V0 = localMemory.ReadU16(c.S2 + 0x0014);
        c.S1 += 2;
        localMemory.WriteU8(c.S0 + 0x00A8, 0x0000);
        localMemory.WriteU16(c.S0 + 0x0014, (ushort)c.V0);
    L_801D18C8:
        c.V0 = (uint)(short)localMemory.ReadU16(c.S1 + 0x0000);
        c.V1 = localMemory.ReadU16(c.S1 + 0x0000);
        if (c.V0 != 0) {
            goto L_801D18AC;
        }
        c.V0 = localMemory.ReadU16(c.S2 + 0x00B0);
        c.At = 0x80070000;
        localMemory.WriteU32(c.At - 0x3C78, (uint)c.V0);
        c.V0 = localMemory.ReadU16(c.S2 + 0x00B4);
        c.At = 0x80070000;
        localMemory.WriteU32(c.At - 0x3C70, (uint)c.V0);
        c.RA = localMemory.ReadU32(c.SP + 0x008C);
        c.S4 = localMemory.ReadU32(c.SP + 0x0088);
        c.S3 = localMemory.ReadU32(c.SP + 0x0084);
        c.S2 = localMemory.ReadU32(c.SP + 0x0080);
        c.S1 = localMemory.ReadU32(c.SP + 0x007C);
        c.S0 = localMemory.ReadU32(c.SP + 0x0078);
        c.SP += 0x0090;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D1A44(CpuContext c, IMemory m) {
        var localMemory = (PSMemory)m;
        // When V0 is zero, S2's halfword at 0x2E is incremented, and 0xFFFF wraps to 0 in the
        // 16-bit store. Otherwise it is left alone, and the walk and epilogue match func_801D1878.
        if (c.V0 == 0) {
            c.V0 = localMemory.ReadU16(c.S2 + 0x002E);
            c.V0 += 1;
            localMemory.WriteU16(c.S2 + 0x002E, (ushort)c.V0);
        }
        c.S1 = 0x80180000;
        c.S1 += 13460;
        goto L_801D1AB0;

    L_801D1A94:
        Interrupts.Poll(c, m);
        c.V1 <<= 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 4;
        c.V0 -= c.V1;
        c.V0 <<= 2;
        c.S0 = c.S2 + c.V0;
        c.V0 = localMemory.ReadU16(c.S2 + 0x0014);
        c.S1 += 2;
        localMemory.WriteU8(c.S0 + 0x00A8, 0x0000);
        localMemory.WriteU16(c.S0 + 0x0014, (ushort)c.V0);
    L_801D1AB0:
        c.V0 = (uint)(short)localMemory.ReadU16(c.S1 + 0x0000);
        c.V1 = localMemory.ReadU16(c.S1 + 0x0000);
        if (c.V0 != 0) {
            goto L_801D1A94;
        }
        c.V0 = localMemory.ReadU16(c.S2 + 0x00B0);
        c.At = 0x80070000;
        localMemory.WriteU32(c.At - 0x3C78, (uint)c.V0);
        c.V0 = localMemory.ReadU16(c.S2 + 0x00B4);
        c.At = 0x80070000;
        localMemory.WriteU32(c.At - 0x3C70, (uint)c.V0);
        c.RA = localMemory.ReadU32(c.SP + 0x008C);
        c.S4 = localMemory.ReadU32(c.SP + 0x0088);
        c.S3 = localMemory.ReadU32(c.SP + 0x0084);
        c.S2 = localMemory.ReadU32(c.SP + 0x0080);
        c.S1 = localMemory.ReadU32(c.SP + 0x007C);
        c.S0 = localMemory.ReadU32(c.SP + 0x0078);
        c.SP += 0x0090;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D1A50(CpuContext c, IMemory m) {
        var localMemory = (PSMemory)m;
        // Stores V0 plus one into S2's halfword at 0x2E without reading it first, so V0 must
        // already hold the current count.
        c.V0 += 1;
        localMemory.WriteU16(c.S2 + 0x002E, (ushort)c.V0);
        c.S1 = 0x80180000;
        c.S1 += 13460;
        goto L_801D1AB0;

    L_801D1A94:
        Interrupts.Poll(c, m);
        c.V1 <<= 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 4;
        c.V0 -= c.V1;
        c.V0 <<= 2;
        c.S0 = c.S2 + c.V0;
        c.V0 = localMemory.ReadU16(c.S2 + 0x0014);
        c.S1 += 2;
        localMemory.WriteU8(c.S0 + 0x00A8, 0x0000);
        localMemory.WriteU16(c.S0 + 0x0014, (ushort)c.V0);
    L_801D1AB0:
        c.V0 = (uint)(short)localMemory.ReadU16(c.S1 + 0x0000);
        c.V1 = localMemory.ReadU16(c.S1 + 0x0000);
        if (c.V0 != 0) {
            goto L_801D1A94;
        }
        c.V0 = localMemory.ReadU16(c.S2 + 0x00B0);
        c.At = 0x80070000;
        localMemory.WriteU32(c.At - 0x3C78, (uint)c.V0);
        c.V0 = localMemory.ReadU16(c.S2 + 0x00B4);
        c.At = 0x80070000;
        localMemory.WriteU32(c.At - 0x3C70, (uint)c.V0);
        c.RA = localMemory.ReadU32(c.SP + 0x008C);
        c.S4 = localMemory.ReadU32(c.SP + 0x0088);
        c.S3 = localMemory.ReadU32(c.SP + 0x0084);
        c.S2 = localMemory.ReadU32(c.SP + 0x0080);
        c.S1 = localMemory.ReadU32(c.SP + 0x007C);
        c.S0 = localMemory.ReadU32(c.SP + 0x0078);
        c.SP += 0x0090;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801D1B2C(CpuContext c, IMemory m) {
        var localMemory = (PSMemory)m;
        // Runs only the shared list walk, the global stores and the epilogue, with nothing before
        // them.
        c.S1 = 0x80180000;
        c.S1 += 13460;
        goto L_801D1B60;

    L_801D1B44:
        Interrupts.Poll(c, m);
        c.V1 <<= 16;
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 4;
        c.V0 -= c.V1;
        c.V0 <<= 2;
        c.S0 = c.S2 + c.V0;
        c.V0 = localMemory.ReadU16(c.S2 + 0x0014);
        c.S1 += 2;
        localMemory.WriteU8(c.S0 + 0x00A8, 0x0000);
        localMemory.WriteU16(c.S0 + 0x0014, (ushort)c.V0);
    L_801D1B60:
        c.V0 = (uint)(short)localMemory.ReadU16(c.S1 + 0x0000);
        c.V1 = localMemory.ReadU16(c.S1 + 0x0000);
        if (c.V0 != 0) {
            goto L_801D1B44;
        }
        c.V0 = localMemory.ReadU16(c.S2 + 0x00B0);
        c.At = 0x80070000;
        localMemory.WriteU32(c.At - 0x3C78, (uint)c.V0);
        c.V0 = localMemory.ReadU16(c.S2 + 0x00B4);
        c.At = 0x80070000;
        localMemory.WriteU32(c.At - 0x3C70, (uint)c.V0);
        c.RA = localMemory.ReadU32(c.SP + 0x008C);
        c.S4 = localMemory.ReadU32(c.SP + 0x0088);
        c.S3 = localMemory.ReadU32(c.SP + 0x0084);
        c.S2 = localMemory.ReadU32(c.SP + 0x0080);
        c.S1 = localMemory.ReadU32(c.SP + 0x007C);
        c.S0 = localMemory.ReadU32(c.SP + 0x0078);
        c.SP += 0x0090;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityBladeWeapon_np3(CpuContext c, IMemory m) {
        var localMemory = (PSMemory)m;
        // Saves S0–S4 and RA in a 0x28-byte frame; S4 holds the record passed in A0 for the whole
        // method.
        c.SP -= 0x28;
        localMemory.WriteU32(c.SP + 0x0020, c.S4);
        c.S4 = c.A0;
        localMemory.WriteU32(c.SP + 0x0024, c.RA);
        localMemory.WriteU32(c.SP + 0x001C, c.S3);
        localMemory.WriteU32(c.SP + 0x0018, c.S2);
        localMemory.WriteU32(c.SP + 0x0014, c.S1);
        localMemory.WriteU32(c.SP + 0x0010, c.S0);
        // A nonzero byte at 0x8C forces the step halfword at 0x2C to 8 on every call, so steps 0
        // and 1 are reached only while that byte is zero.
        c.V0 = localMemory.ReadU8(c.S4 + 0x008C);
        if (c.V0 == 0) {
            c.V0 = 0x0008;
        } else {
            c.V0 = 0x0008;
            localMemory.WriteU16(c.S4 + 0x002C, (ushort)c.V0);
        }
        // The step halfword at 0x2C picks the path. Step 1 copies 0x9C into 0x1E, step 0 runs the
        // setup below, steps 8 and 0x18 branch at L_801D1BA8, and any other value goes to the
        // shared update at L_801D1F00. The halfword is read unsigned, so a value below 2 that is
        // not 1 is 0.
        c.V1 = localMemory.ReadU16(c.S4 + 0x002C);
        c.V0 = 0x0001;
        if (c.V1 == c.V0) {
            c.V0 = (uint)((int)c.V1 < 2 ? 1 : 0);
            goto L_801D1D20;
        }
        if ((int)c.V1 < 2) {
            c.V0 = 1;
        } else {
            c.V0 = 0;
        }
        if (c.V0 == 0) {
            goto L_801D1BA8;
        }
        if (c.V1 != 0) {
            goto L_801D1F00;
        }
        // Setup passes 0x80180BC8 to InitializeEntity_np3, then sets bytes 0x46 and 0x47 to 6 and
        // sets bit 4 in the byte at 0x19.
        c.A0 = 0x80180000;
        c.A0 += 0x0BC8;
        c.RA = 0x801D1C40;
        InitializeEntity_np3(c, m);
        c.A0 = 3;
        c.V0 = localMemory.ReadU8(c.S4 + 0x0019);
        c.V1 = 6;
        localMemory.WriteU8(c.S4 + 0x0046, (byte)c.V1);
        localMemory.WriteU8(c.S4 + 0x0047, (byte)c.V1);
        c.V0 |= 4;
        localMemory.WriteU8(c.S4 + 0x0019, (byte)c.V0);
        // Calls through the function pointer stored at 0x8003C7B8 with A0 = 3 and A1 = 6. The low
        // 16 bits of the result, sign-extended, form the index used below. A result of -1 zeroes
        // the chain pointer at 0x7C and skips the rest of setup.
        c.V0 = 0x80040000;
        c.V0 = localMemory.ReadU32(c.V0 - 0x3848);
        c.A1 = 6;
        c.RA = 0x801D1C70;
        Dispatcher.Call(c, m, c.V0);
        c.V0 <<= 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.A0 != c.V0) {
            goto L_801D1C20;
        }
        c.V0 = c.A0 << 1;
        localMemory.WriteU32(c.S4 + 0x007C, 0x00000000);
        goto L_801D1F00;

    L_801D1C20:
        c.V0 = c.A0 << 1;
        c.V0 += c.A0;
        c.V0 <<= 2;
        c.V0 += c.A0;
        c.V0 <<= 2;
        c.V1 = 0x80080000;
        c.V1 += 0x6FEC;
        c.S3 = c.V0 + c.V1;
        c.A1 = 0x00000000;
        c.V0 = 
            localMemory.ReadU32(c.S4 + 0x0034);
        c.V1 = 0x00800000;
        localMemory.WriteU32(c.S4 + 0x0064, c.A0);
        localMemory.WriteU32(c.S4 + 0x007C, c.S3);
        c.V0 |= c.V1;
        localMemory.WriteU32(c.S4 + 0x0034, c.V0);
        if (c.S3 == 0) {
            goto L_801D1D20;
        }
        // Walks the chain through the link word at offset 0 until it is zero. A1 starts at 0 and
        // rises by 10 per node, so the first node gets 0 at bytes 4–6 and 10 at 0x1C–0x1E, the
        // second gets 10 and 20, and the byte stores wrap past 255.
        c.A2 = 0x33;
    L_801D1C80:
        Interrupts.Poll(c, m);
        localMemory.WriteU8(c.S3 + 0x0004, (byte)c.A1);
        localMemory.WriteU8(c.S3 + 0x0005, (byte)c.A1);
        localMemory.WriteU8(c.S3 + 0x0006, (byte)c.A1);
        // Word copies carry the three bytes just written, plus the byte after them, from 4 into
        // 0x10 and from 0x1C into 0x28.
        c.V0 = localMemory.ReadU32(c.S3 + 0x0004);
        c.A1 += 0xA;
        localMemory.WriteU8(c.S3 + 0x001C, (byte)c.A1);
        localMemory.WriteU8(c.S3 + 0x001D, (byte)c.A1);
        localMemory.WriteU8(c.S3 + 0x001E, (byte)c.A1);
        c.V1 = localMemory.ReadU32(c.S3 + 0x001C);
        localMemory.WriteU32(c.S3 + 0x0010, c.V0);
        localMemory.WriteU32(c.S3 + 0x0028, c.V1);
        // The record's halfwords at 2 and 6 go into the node's word at 8, which is then copied
        // into 0x14, 0x20 and 0x2C, so every position slot starts at the record's point. The
        // node's 0x26 takes the record's 0x24, and 0x32 gets 0x33.
        c.V0 = localMemory.ReadU16(c.S4 + 0x0002);
        localMemory.WriteU16(c.S3 + 0x0008, (ushort)c.V0);
        c.V0 = localMemory.ReadU16(c.S4 + 0x0006);
        localMemory.WriteU16(c.S3 + 0x000A, (ushort)c.V0);
        c.V0 = localMemory.ReadU32(c.S3 + 0x0008);
        c.V1 = localMemory.ReadU32(c.S3 + 0x0008);
        c.A0 = localMemory.ReadU32(c.S3 + 0x0008);
        localMemory.WriteU32(c.S3 + 0x0014, c.V0);
        localMemory.WriteU32(c.S3 + 0x0020, c.V1);
        localMemory.WriteU32(c.S3 + 0x002C, c.A0);
        c.V0 = localMemory.ReadU16(c.S4 + 0x0024);
        localMemory.WriteU16(c.S3 + 0x0032, (ushort)c.A2);
        localMemory.WriteU16(c.S3 + 0x0026, (ushort)c.V0);
        c.S3 = localMemory.ReadU32(c.S3 + 0x0000);
        if (c.S3 != 0) {
            goto L_801D1C80;
        }

    // Step 1, and step 0 once its chain is built, copy the halfword at 0x9C into 0x1E, the angle
    // read by the shared update.
    L_801D1D20:
        c.V0 = localMemory.ReadU16(c.S4 + 0x009C);
        localMemory.WriteU16(c.S4 + 0x001E, (ushort)c.V0);
        goto L_801D1F00;

    L_801D1BA8:
        c.V0 = 0x0008;
        if (c.V1 == c.V0) {
            c.V0 = 0x0018;
            goto L_801D1DF8;
        }
        c.V0 = 0x0018;
        if (c.V1 == c.V0) {
            c.V1 = 0x40000000;
            goto L_801D1DE4;
        }
        c.V1 = 0x40000000;
        goto L_801D1F00;

    L_801D1DE4:
        c.V0 = 
            localMemory.ReadU32(c.S4 + 0x0034);
        localMemory.WriteU16(c.S4 + 0x003C, (ushort)0x0000);
        goto L_801D1E18;

    L_801D1DF8:
        c.V0 = localMemory.ReadU16(c.S4 + 0x0014);
        if (c.V0 != 0) {
            c.V0 = 0x00080000;
            goto L_801D1E0C;
        }
        c.V0 = 0x00080000;
        c.V0 = 0xFFF80000;
    L_801D1E0C:
        localMemory.WriteU32(c.S4 + 0x0008, c.V0);
        c.RA = 0x801D1D78;
        MoveEntity_np3(c, m);
        c.V0 = 
            localMemory.ReadU32(c.S4 + 0x0034);
        c.V1 = 0x80000000;
    L_801D1E18:
        c.V0 |= c.V1;
        localMemory.WriteU32(c.S4 + 0x0034, c.V0);
    L_801D1F00:
        c.S0 = (uint)(short)localMemory.ReadU16(c.S4 + 0x001E);
        c.A0 = c.S0;
        c.RA = 0x801D1D94;
        SoTN_main.rsin(c, m);
        c.A0 = c.S0;
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V1 += c.V0;
        c.V1 = 0 - c.V1;
        c.V1 = (uint)((int)c.V1 >> 12);
        localMemory.WriteU16(c.S4 + 0x0010, (ushort)c.V1);
        c.RA = 0x801D1DB8;
        SoTN_main.rcos(c, m);
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V1 += c.V0;
        c.S3 = localMemory.ReadU32(c.S4 + 0x007C);
        c.V1 = (uint)((int)c.V1 >> 12);
        // A zero chain pointer at 0x7C skips the shifting loop.
        if (c.S3 == 0) {
            localMemory.WriteU16(c.S4 + 0x0012, (ushort)c.V1);
            goto L_801D1F98;
        }
        localMemory.WriteU16(c.S4 + 0x0012, (ushort)c.V1);
        // Shifts the chain by one. For five nodes, each copies the position words at 8, 0x14, 0x20
        // and 0x2C from the node after it, so older points move toward the head. Links are
        // followed without a zero check, so the chain needs at least six nodes, and S3 ends on the
        // sixth.
        c.A1 = 0x00000000;
        c.A2 = 0x33;
        c.A0 = 0xA;
    L_801D1EBC:
        Interrupts.Poll(c, m);
        c.V1 = localMemory.ReadU32(c.S3 + 0x0000);
        c.V0 = localMemory.ReadU32(c.V1 + 0x0008);
        localMemory.WriteU32(c.S3 + 0x0008, c.V0);
        c.V0 = localMemory.ReadU32(c.V1 + 0x0014);
        localMemory.WriteU32(c.S3 + 0x0014, c.V0);
        c.V0 = localMemory.ReadU32(c.V1 + 0x0020);
        localMemory.WriteU32(c.S3 + 0x0020, c.V0);
        c.V0 = localMemory.ReadU32(c.V1 + 0x002C);
        localMemory.WriteU32(c.S3 + 0x002C, c.V0);
        // A nonzero byte at 0x8D sets 0x32 to 0x33, otherwise to 10; the last node gets the same
        // choice below.
        c.V0 = localMemory.ReadU8(c.S4 + 0x008D);
        if (c.V0 != 0) {
            localMemory.WriteU16(c.S3 + 0x0032, (ushort)c.A2);
        } else {
            localMemory.WriteU16(c.S3 + 0x0032, (ushort)c.A0);
        }
        c.A1 += 0x00000001;
        c.V0 = (uint)((int)c.A1 < 5 ? 1 : 0);
        if (c.V0 == 0) {
            goto L_801D1F90;
        }
        c.S3 = c.V1;
        goto L_801D1EBC;

    L_801D1F90:
        c.S3 = c.V1;
    L_801D1F98:
        c.V0 = localMemory.ReadU16(c.S4 + 0x0014);
        c.S2 = localMemory.ReadU16(c.S4 + 0x001E);
        if (c.V0 != 0) {
            c.S2 = 0 - c.S2;
        }
        c.S2 <<= 16;
        c.S2 = (uint)((int)c.S2 >> 16);
        c.A0 = c.S2;
        c.RA = 0x801D1E6C;
        SoTN_main.rsin(c, m);
        c.A0 = c.S2;
        // Builds two points around the record's position at halfwords 2 and 6. One lies at
        // distance 20 toward (-sin, +cos), the other at distance 4 the opposite way. With angle 0
        // and position (100, 50) they are (100, 70) and (100, 46).
        c.S1 = c.V0 << 2;
        c.S1 += c.V0;
        c.S1 <<= 2;
        c.S1 = 0 - c.S1;
        c.V0 = (uint)(short)localMemory.ReadU16(c.S4 + 0x0002);
        c.S1 = (uint)((int)c.S1 >> 12);
        c.S1 += c.V0;
        c.RA = 0x801D1E90;
        SoTN_main.rcos(c, m);
        c.A0 = c.S2;
        c.S0 = c.V0 << 2;
        c.S0 += c.V0;
        c.S0 <<= 2;
        c.V0 = (uint)(short)localMemory.ReadU16(c.S4 + 0x0006);
        c.S0 = (uint)((int)c.S0 >> 12);
        c.S0 += c.V0;
        c.RA = 0x801D1EB0;
        SoTN_main.rsin(c, m);
        c.A0 = c.S2;
        c.S2 = c.V0 << 2;
        c.V0 = (uint)(short)localMemory.ReadU16(c.S4 + 0x0002);
        c.S2 = (uint)((int)c.S2 >> 12);
        c.S2 += c.V0;
        c.RA = 0x801D1EC8;
        SoTN_main.rcos(c, m);
        c.V0 = c.V0 << 2;
        c.V0 = 0 - c.V0;
        c.A1 = (uint)(short)localMemory.ReadU16(c.S4 + 0x0006);
        // The node's old words at 8 and 0x14 are read before the new points overwrite them and are
        // then moved into 0x20 and 0x2C, so the node keeps both the new pair and the pair it held
        // before.
        c.V1 = localMemory.ReadU32(c.S3 + 0x0008);
        c.A0 = localMemory.ReadU32(c.S3 + 0x0014);
        c.V0 = (uint)((int)c.V0 >> 12);
        localMemory.WriteU16(c.S3 + 0x0008, (ushort)c.S1);
        localMemory.WriteU16(c.S3 + 0x000A, (ushort)c.S0);
        localMemory.WriteU16(c.S3 + 0x0014, (ushort)c.S2);
        c.V0 += c.A1;
        localMemory.WriteU32(c.S3 + 0x0020, c.V1);
        localMemory.WriteU32(c.S3 + 0x002C, c.A0);
        localMemory.WriteU16(c.S3 + 0x0016, (ushort)c.V0);
        c.V0 = localMemory.ReadU8(c.S4 + 0x008D);
        if (c.V0 != 0) {
            c.V0 = 0x33;
            goto L_801D2150;
        }
        c.V0 = 0x00000033;
        c.V0 = 0x0000000A;
    L_801D2150:
        localMemory.WriteU16(c.S3 + 0x0032, (ushort)c.V0);
        // Restores S0–S4 and RA and releases the 0x28-byte frame built at entry.
        c.RA = localMemory.ReadU32(c.SP + 0x0024);
        c.S4 = localMemory.ReadU32(c.SP + 0x0020);
        c.S3 = localMemory.ReadU32(c.SP + 0x001C);
        c.S2 = localMemory.ReadU32(c.SP + 0x0018);
        c.S1 = localMemory.ReadU32(c.SP + 0x0014);
        c.S0 = localMemory.ReadU32(c.SP + 0x0010);
        c.SP += 0x0028;
    }
}
