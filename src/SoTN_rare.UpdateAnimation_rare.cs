using System.Buffers.Binary;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using Unsafe = System.Runtime.CompilerServices.Unsafe;

namespace Recompiled
{
    public static partial class SoTN_rare
    {
        /// <summary>
        /// Steps the frame timer of the object in A1 through the frame table in A0. Each table
        /// entry is 5 bytes: a duration byte, then two little-endian 16-bit values. V0 is 129 after
        /// loading a new frame, 1 while a frame holds, and 0 on a 255 marker or on a restart at
        /// entry 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateAnimation_rare(CpuContext c, IMemory m) { PSMemory ram = (PSMemory)m;
    c.SP -= 8;
    c.T0 = c.A0;
    c.A3 = c.A1;
    c.V0 = ram.ReadU8(c.A3 + 19u);
    c.A2 = 0;
    // Byte +19 is the index of the next entry. Times 5 it gives the table offset, cut to 8 bits:
    // index 3 gives 15, index 52 gives 260, kept as 4.
    c.V1 = c.V0 << 2;
    c.V1 = c.V1 + c.V0;
    c.V1 = c.V1 << 24;
    c.V1 = c.V1 >> 24;
    c.V0 = ram.ReadU8(c.A3 + 31u);
    c.A1 = c.T0 + c.V1;
    // A nonzero timer at +31 skips loading, and the method only counts the timer down.
    if (c.V0 == 0) {
        c.V1 = ram.ReadU8(c.A1);
        c.V0 = 255;
        // A duration of 0 restarts at entry 0 and leaves +19 at 1. This path returns 0 and does
        // not decrement the timer.
        if (c.V1 == 0) {
            ram.WriteU8(c.A3 + 19u, (byte)0);
            ram.WriteU8(c.A3 + 31u, (byte)0);
            c.V0 = ram.ReadU8(c.T0);
            ram.WriteU8(c.A3 + 31u, (byte)(c.V0));
            c.V0 = 0;
            c.A1 = ram.ReadU8(c.T0 + 4u);
            c.A0 = ram.ReadU8(c.T0 + 1u);
            c.A2 = ram.ReadU8(c.T0 + 3u);
            c.V1 = ram.ReadU8(c.T0 + 2u);
            c.A1 = c.A1 << 8;
            c.A2 = c.A2 + c.A1;
            c.V1 = c.V1 << 8;
            c.A0 = c.A0 + c.V1;
            // The second value goes through the stack slot so its low and high bytes can be read
            // separately.
            ram.WriteU16(c.SP, (ushort)(c.A2));
            c.A2 = c.A0 + c.A2;
            ram.WriteU16(c.A3 + 12u, (ushort)(c.A0));
            c.V1 = ram.ReadU8(c.SP);
            c.A1 = ram.ReadU8(c.A3 + 19u);
            c.V1 = c.A0 + c.V1;
            // Example: first value 0x0010 and second 0x0203 give +24 = 0x0013, +36 = 0x0210 and
            // +48 = 0x0213.
            ram.WriteU16(c.A3 + 24u, (ushort)(c.V1));
            c.V1 = ram.ReadU8(c.SP + 1u);
            c.A1 = c.A1 + 1;
            ram.WriteU16(c.A3 + 48u, (ushort)(c.A2));
            ram.WriteU8(c.A3 + 19u, (byte)(c.A1));
            c.V1 = c.V1 << 8;
            c.A0 = c.A0 + c.V1;
            ram.WriteU16(c.A3 + 36u, (ushort)(c.A0));
            c.SP += 8;
            return;
        }
        c.A2 = 128;
        // A duration of 255 writes nothing and leaves the timer at 0, so every later call returns
        // here with 0.
        if (c.V1 == c.V0) {
            c.V0 = 0;
            c.SP += 8;
            return;
        }
        c.V0 = ram.ReadU8(c.A1);
        c.A1 = c.A1 + 1;
        ram.WriteU8(c.A3 + 31u, (byte)(c.V0));
        c.V1 = ram.ReadU8(c.A1);
        c.A0 = ram.ReadU8(c.A1 + 1u);
        c.A1 = c.A1 + 2;
        c.V0 = ram.ReadU8(c.A1 + 1u);
        c.A1 = ram.ReadU8(c.A1);
        c.V0 = c.V0 << 8;
        c.A1 = c.A1 + c.V0;
        c.A0 = c.A0 << 8;
        c.V1 = c.V1 + c.A0;
        ram.WriteU16(c.SP, (ushort)(c.A1));
        c.A1 = c.V1 + c.A1;
        ram.WriteU16(c.A3 + 12u, (ushort)(c.V1));
        c.V0 = ram.ReadU8(c.SP);
        c.A0 = ram.ReadU8(c.A3 + 19u);
        c.V0 = c.V1 + c.V0;
        ram.WriteU16(c.A3 + 24u, (ushort)(c.V0));
        c.V0 = ram.ReadU8(c.SP + 1u);
        c.A0 = c.A0 + 1;
        ram.WriteU16(c.A3 + 48u, (ushort)(c.A1));
        ram.WriteU8(c.A3 + 19u, (byte)(c.A0));
        c.V0 = c.V0 << 8;
        c.V1 = c.V1 + c.V0;
        ram.WriteU16(c.A3 + 36u, (ushort)(c.V1));
    }
    // A2 is 0 on the hold path and 128 after a load, so V0 is 1 or 129.
    c.V0 = c.A2 | 1;
    c.V1 = ram.ReadU8(c.A3 + 31u);
    c.V0 = c.V0 & 0xFF;
    c.V1 = c.V1 - 1u;
    ram.WriteU8(c.A3 + 31u, (byte)(c.V1));
    c.SP += 8;
    return;
}

        /// <summary>
        /// Follows the links at +0 and returns the first node whose byte +43 is 0. Returns 0 for a
        /// null head or when no node matches.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstUnkPrim_rare(CpuContext c, IMemory m) { PSMemory ram = (PSMemory)m;
    if (c.A0 == 0) {
        c.V0 = 0;
        return;
    }
    c.V0 = 0;
    while (true) {
        Interrupts.Poll(c, m);
        c.V0 = ram.ReadU8(c.A0 + 43u);
        if (c.V0 == 0) {
            c.V0 = c.A0;
            return;
        }
        c.V0 = c.A0;
        c.A0 = ram.ReadU32(c.A0);
        if (c.A0 == 0) {
            break;
        }
        c.V0 = 0;
    }
    c.V0 = 0;
}

        /// <summary>
        /// Returns the first node that starts a run of A1 (low byte) consecutive nodes with byte
        /// +43 equal to 0, or 0 if there is none. A count of 0 never matches, so it gives 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void FindFirstUnkPrim2_rare(CpuContext c, IMemory m) { PSMemory ram = (PSMemory)m;
    if (c.A0 == 0) {
        c.V0 = 0;
        return;
    }
    c.V0 = 0;
    c.T0 = c.A1 & 0xFF;
    while (true) {
        Interrupts.Poll(c, m);
        c.V0 = ram.ReadU8(c.A0 + 43u);
        c.V1 = 1;
        if (c.V0 == 0) {
            c.V0 = (uint)((int)c.V1 < (int)c.T0 ? 1 : 0);
            c.A3 = c.A0;
            if (c.V0 != 0) {
                c.A2 = c.A1 & 0xFF;
                do {
                    Interrupts.Poll(c, m);
                    c.A0 = ram.ReadU32(c.A0);
                    // The list ended inside a run, so no later run can exist and 0 is returned at
                    // once.
                    if (c.A0 == 0) {
                        c.V0 = 0;
                        return;
                    }
                    c.V0 = ram.ReadU8(c.A0 + 43u);
                    // The run is broken. The outer loop goes on from this node's successor.
                    if (c.V0 != 0) {
                        break;
                    }
                    c.V1 = c.V1 + 1;
                    c.V0 = (uint)((int)c.V1 < (int)c.A2 ? 1 : 0);
                } while (c.V0 != 0);
            }
            if (c.V1 == c.T0) {
                c.V0 = c.A3;
                return;
            }
            c.V0 = c.A3;
        }
        c.A0 = ram.ReadU32(c.A0);
        if (c.A0 == 0) {
            break;
        }
        c.V0 = 0;
    }
    c.V0 = 0;
}

        /// <summary>
        /// Flips byte +43 of the first node between 0 and 1. Then, for A1 nodes, sets bit 3 (value
        /// 8) of the halfword at +50 when the node's +43 is 0, clears it otherwise, and writes the
        /// opposite flag into the next node's +43, so flags alternate. Returns the node after the
        /// last one handled, 0 if the list ends first, or A0 when A1 is 0 or negative.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimToggleVisibility_rare(CpuContext c, IMemory m) { PSMemory ram = (PSMemory)m;
    c.V0 = ram.ReadU8(c.A0 + 43u);
    c.SP -= 8;
    if (c.V0 == 0) {
        c.V0 = 1;
        ram.WriteU8(c.A0 + 43u, (byte)(c.V0));
    } else {
        ram.WriteU8(c.A0 + 43u, (byte)0);
    }
    c.V1 = 0;
    if ((int)c.A1 > 0) {
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = ram.ReadU8(c.A0 + 43u);
            if (c.V0 == 0) {
                c.V0 = ram.ReadU16(c.A0 + 50u);
                c.A2 = 1;
                c.V0 = c.V0 | 8u;
            } else {
                c.A2 = 0;
                c.V0 = ram.ReadU16(c.A0 + 50u);
                c.V0 = c.V0 & 0xFFF7u;
            }
            ram.WriteU16(c.A0 + 50u, (ushort)(c.V0));
            c.A0 = ram.ReadU32(c.A0);
            c.V1 = c.V1 + 1;
            if (c.A0 == 0) {
                Interrupts.Poll(c, m);
                c.V0 = 0;
                c.SP += 8;
                return;
            }
            c.V0 = (uint)((int)c.V1 < (int)c.A1 ? 1 : 0);
            if (c.V0 == 0) {
                break;
            }
            ram.WriteU8(c.A0 + 43u, (byte)(c.A2));
        }
        ram.WriteU8(c.A0 + 43u, (byte)(c.A2));
    }
    c.V0 = c.A0;
    c.SP += 8;
    return;
}

        /// <summary>
        /// Clears bytes +19, +31 and +43 of node A0 and zeroes fields of its successor. The
        /// successor's link at +0 and its +43 stay as they are. A0 must hold a non-null next
        /// pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimResetNext_rare(CpuContext c, IMemory m) { PSMemory ram = (PSMemory)m;
    // 0x8004C178: lw         $v0, 0x0($a0)
    c.V0 = ram.ReadU32(c.A0);
    // 0x8004C17C: sb         $zero, 0x13($a0)
    ram.WriteU8(c.A0 + 19u, (byte)0);
    // 0x8004C180: sb         $zero, 0x1F($a0)
    ram.WriteU8(c.A0 + 31u, (byte)0);
    // 0x8004C184: sb         $zero, 0x2B($a0)
    ram.WriteU8(c.A0 + 43u, (byte)0);
    // 0x8004C188: sh         $zero, 0x14($v0)
    ram.WriteU16(c.V0 + 20u, (ushort)0);
    // 0x8004C18C: lw         $v0, 0x0($a0)
    c.V0 = ram.ReadU32(c.A0);
    // 0x8004C194: sh         $zero, 0x16($v0)
    ram.WriteU16(c.V0 + 22u, (ushort)0);
    // 0x8004C198: lw         $v0, 0x0($a0)
    c.V0 = ram.ReadU32(c.A0);
    // 0x8004C1A0: sh         $zero, 0xA($v0)
    ram.WriteU16(c.V0 + 10u, (ushort)0);
    // 0x8004C1A4: lw         $v0, 0x0($a0)
    c.V0 = ram.ReadU32(c.A0);
    // 0x8004C1AC: sh         $zero, 0x8($v0)
    ram.WriteU16(c.V0 + 8u, (ushort)0);
    // 0x8004C1B0: lw         $v0, 0x0($a0)
    c.V0 = ram.ReadU32(c.A0);
    // 0x8004C1B8: sh         $zero, 0xE($v0)
    ram.WriteU16(c.V0 + 14u, (ushort)0);
    // 0x8004C1BC: lw         $v0, 0x0($a0)
    c.V0 = ram.ReadU32(c.A0);
    // 0x8004C1C4: sh         $zero, 0xC($v0)
    ram.WriteU16(c.V0 + 12u, (ushort)0);
    // 0x8004C1C8: lw         $v0, 0x0($a0)
    c.V0 = ram.ReadU32(c.A0);
    // 0x8004C1D0: sh         $zero, 0x12($v0)
    ram.WriteU16(c.V0 + 18u, (ushort)0);
    // 0x8004C1D4: lw         $v0, 0x0($a0)
    c.V0 = ram.ReadU32(c.A0);
    // 0x8004C1DC: sh         $zero, 0x10($v0)
    ram.WriteU16(c.V0 + 16u, (ushort)0);
    // 0x8004C1E0: lw         $v0, 0x0($a0)
    c.V0 = ram.ReadU32(c.A0);
    // 0x8004C1E8: sh         $zero, 0x18($v0)
    ram.WriteU16(c.V0 + 24u, (ushort)0);
    // 0x8004C1EC: lw         $v0, 0x0($a0)
    c.V0 = ram.ReadU32(c.A0);
    // 0x8004C1F4: sh         $zero, 0x1A($v0)
    ram.WriteU16(c.V0 + 26u, (ushort)0);
    // 0x8004C1F8: lw         $v0, 0x0($a0)
    c.V0 = ram.ReadU32(c.A0);
    // 0x8004C200: sh         $zero, 0x1C($v0)
    ram.WriteU16(c.V0 + 28u, (ushort)0);
    // 0x8004C204: lw         $v0, 0x0($a0)
    c.V0 = ram.ReadU32(c.A0);
    // 0x8004C20C: sh         $zero, 0x1E($v0)
    ram.WriteU16(c.V0 + 30u, (ushort)0);
    // 0x8004C210: lw         $v0, 0x0($a0)
    c.V0 = ram.ReadU32(c.A0);
    // 0x8004C218: sb         $zero, 0x24($v0)
    ram.WriteU8(c.V0 + 36u, (byte)0);
    // 0x8004C21C: lw         $v0, 0x0($a0)
    c.V0 = ram.ReadU32(c.A0);
    // 0x8004C224: sb         $zero, 0x25($v0)
    ram.WriteU8(c.V0 + 37u, (byte)0);
    // 0x8004C228: lw         $v0, 0x0($a0)
    c.V0 = ram.ReadU32(c.A0);
    // 0x8004C230: sb         $zero, 0x28($v0)
    ram.WriteU8(c.V0 + 40u, (byte)0);
    // 0x8004C234: lw         $v0, 0x0($a0)
    c.V0 = ram.ReadU32(c.A0);
    // 0x8004C23C: sb         $zero, 0x2A($v0)
    ram.WriteU8(c.V0 + 42u, (byte)0);
    // 0x8004C240: lw         $v0, 0x0($a0)
    c.V0 = ram.ReadU32(c.A0);
    // 0x8004C248: sh         $zero, 0x20($v0)
    ram.WriteU16(c.V0 + 32u, (ushort)0);
    // 0x8004C24C: lw         $v0, 0x0($a0)
    c.V0 = ram.ReadU32(c.A0);
    // 0x8004C254: sh         $zero, 0x22($v0)
    ram.WriteU16(c.V0 + 34u, (ushort)0);
    return;
}

        /// <summary>
        /// After the reset, sets the node's +43 to 8 and the successor's +43 to 1, +7 to 2 and +50
        /// to 10.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPolyFunc2_rare(CpuContext c, IMemory m) { PSMemory ram = (PSMemory)m;
    // S0 keeps A0 across the call and is callee-saved, so it and RA are stored in the frame and
    // restored before return.
    c.SP -= 24;
    // 0x8004C26C: sw         $s0, 0x10($sp)
    ram.WriteU32(c.SP + 16u, c.S0);
    // 0x8004C270: sw         $ra, 0x14($sp)
    ram.WriteU32(c.SP + 20u, c.RA);
    c.S0 = c.A0;
    // 0x8004C278: jal        0x8004C178
    // 0x8004C27C: move       $s0, $a0
    c.RA = 0x8004C280u;
    PrimResetNext_rare(c, m);
    // 0x8004C280: lw         $v1, 0x0($s0)
    c.V1 = ram.ReadU32(c.S0);
    // 0x8004C284: ori        $v0, $zero, 0x8
    c.V0 = 8u;
    // 0x8004C288: sb         $v0, 0x2B($s0)
    ram.WriteU8(c.S0 + 43u, (byte)(c.V0));
    // 0x8004C28C: ori        $v0, $zero, 0x1
    c.V0 = 1u;
    // 0x8004C290: sb         $v0, 0x2B($v1)
    ram.WriteU8(c.V1 + 43u, (byte)(c.V0));
    // 0x8004C294: lw         $v1, 0x0($s0)
    c.V1 = ram.ReadU32(c.S0);
    // 0x8004C298: ori        $v0, $zero, 0x2
    c.V0 = 2u;
    // 0x8004C29C: sb         $v0, 0x7($v1)
    ram.WriteU8(c.V1 + 7u, (byte)(c.V0));
    // 0x8004C2A0: lw         $v1, 0x0($s0)
    c.V1 = ram.ReadU32(c.S0);
    // 0x8004C2A4: ori        $v0, $zero, 0xA
    c.V0 = 10u;
    // 0x8004C2A8: sh         $v0, 0x32($v1)
    ram.WriteU16(c.V1 + 50u, (ushort)(c.V0));
    // 0x8004C2AC: lw         $ra, 0x14($sp)
    c.RA = ram.ReadU32(c.SP + 20u);
    // 0x8004C2B0: lw         $s0, 0x10($sp)
    c.S0 = ram.ReadU32(c.SP + 16u);
    // 0x8004C2B4: jr         $ra
    // 0x8004C2B8: addiu      $sp, $sp, 0x18
    c.SP += 24;
    return;
}

        /// <summary>
        /// Sets the node's +43 to 0 and +50 to 8, and the successor's +43 to 0, +7 to 4 and +50 to
        /// 8. A0 must have a successor.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UnkPolyFunc0_rare(CpuContext c, IMemory m) { PSMemory ram = (PSMemory)m;
    c.V0 = ram.ReadU32(c.A0);
    c.A1 = 8u;
    ram.WriteU8(c.A0 + 43u, (byte)0);
    ram.WriteU16(c.A0 + 50u, (ushort)(c.A1));
    ram.WriteU8(c.V0 + 43u, (byte)0);
    c.V1 = ram.ReadU32(c.A0);
    c.V0 = 4u;
    ram.WriteU8(c.V1 + 7u, (byte)(c.V0));
    c.V0 = ram.ReadU32(c.A0);
    ram.WriteU16(c.V0 + 50u, (ushort)(c.A1));
    return;
}

        /// <summary>
        /// Lowers by A1 (low byte) three consecutive bytes at +4, +16, +28 and +40, clamping each
        /// at 0. Returns 1 if any byte was at least the amount. Returns 0 when every byte was below
        /// it, and always 1 for an amount of 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void PrimDecreaseBrightness_rare(CpuContext c, IMemory m) { PSMemory ram = (PSMemory)m;
    c.A2 = 0;
    c.A0 = c.A0 + 4u;
    c.T0 = 0;
    c.A1 = c.A1 & 0xFF;
    while (true) {
        Interrupts.Poll(c, m);
        c.V1 = c.A0;
        c.A3 = c.A0 + 3u;
        do {
            Interrupts.Poll(c, m);
            c.V0 = ram.ReadU8(c.V1);
            c.V0 = c.V0 - (c.A1);
            // Example: 20 minus 8 stores 12 and counts; 5 minus 8 stores 0 and does not. A byte
            // equal to the amount drops to 0 but still counts.
            if ((int)(c.V0) < 0) {
                c.V0 = 0;
            } else {
                c.A2 = c.A2 | 1u;
            }
            ram.WriteU8(c.V1, (byte)(c.V0));
            c.V1 = c.V1 + 1u;
            c.V0 = (uint)((int)c.V1 < (int)c.A3 ? 1 : 0);
        } while (c.V0 != 0);
        c.T0 = c.T0 + 1u;
        c.V0 = (uint)((int)c.T0 < 4 ? 1 : 0);
        if (c.V0 == 0) {
            break;
        }
        c.A0 = c.A0 + 12u;
    }
    c.A0 = c.A0 + 12u;
    c.V0 = c.A2;
    return;
}
    }
}
