/*
 * Three step machines run on an emulated CPU context. Each one reads a step byte, does that step's
 * work through memory reads, writes and calls, and then moves the step on. PunchAttack and
 * ChargingFireball keep their step at +132 of the structure whose pointer sits at 0x8006C3B8.
 * Their step 0 gets an index from the function pointer at 0x8003C7B8 and sets up a 52-byte entry
 * in a table at 0x80086FEC; step 1 updates that entry on each call, and step 2 passes the index to
 * the function pointer at 0x8003C7B4. fireballHelper instead keeps its step and countdown inside
 * the entry passed in A0, spawns copies of that entry, steers with ratan2 and lowers two groups of
 * three bytes. Every method saves RA and the S registers it uses on the emulated stack and
 * restores them on every path.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_rnz0 {
/// <summary>
/// Step byte +132 moves 0, 1, 2, 3 on the success path. Step 1 repeats until the block's halfword
/// at +28 reaches 57.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void PunchAttack(CpuContext c, IMemory m) {
var a = (PSMemory)m;

// 0x80070000 plus 0xFFFFC3B8 wraps in 32 bits to 0x8006C3B8. The word there points to the
// structure holding the step at +132, the index at +100, the entry pointer at +124 and a flags
// word at +52.
c.V1 = 0x80070000;
c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
// Reserves a 24-byte frame. RA is saved because the calls below overwrite it, and S0 is saved
// because it holds the entry pointer across those calls.
c.SP -= 24;
a.WriteU32(c.SP + 20, c.RA);
a.WriteU32(c.SP + 16, c.S0);
c.A1 = a.ReadU8(c.V1 + 132);
c.V0 = 1;
if (c.A1 == c.V0) {
    c.V0 = (int)c.A1 < 2 ? (uint)1 : (uint)0;
    // Step 1: S0 is reloaded from +124, the entry address stored by step 0.
    c.S0 = a.ReadU32(c.V1 + 124);
    // The entry's first word points to a second block. Its byte at +40 is flipped with XOR 1 on
    // every call, so entry+14 alternates between 566 and 558 from one call to the next.
    c.V0 = a.ReadU32(c.S0);
    c.V0 = a.ReadU8(c.V0 + 40);
    if (c.V0 != 0) {
        c.V0 = 566;
    } else {
        c.V0 = 566;
        c.V0 = 558;
    }
    a.WriteU16(c.S0 + 14, (ushort)c.V0);
    c.V1 = a.ReadU32(c.S0);
    c.V0 = a.ReadU8(c.V1 + 40);
    c.A0 = c.S0;
    c.V0 = c.V0 ^ 1;
    a.WriteU8(c.V1 + 40, (byte)c.V0);
    c.RA = 0x801BD064;
    // A0 holds the entry for the call to 0x801C36C0. The code afterwards relies on S0 still
    // holding the entry.
    Dispatcher.Call(c, m, 0x801C36C0);

    // On each call the block's +28 grows by 2, +30 drops by 1 and byte +42 drops by 4 (adding 252
    // wraps in a byte). Starting from the 40, 16 and 128 set in step 0, the ninth call leaves 58,
    // 7 and 92.
    c.V1 = a.ReadU32(c.S0);
    c.V0 = a.ReadU16(c.V1 + 28);
    c.V0 = c.V0 + 2;
    a.WriteU16(c.V1 + 28, (ushort)c.V0);
    c.V1 = a.ReadU32(c.S0);
    c.V0 = a.ReadU16(c.V1 + 30);
    c.V0 = c.V0 - 1;
    a.WriteU16(c.V1 + 30, (ushort)c.V0);
    c.V1 = a.ReadU32(c.S0);
    c.V0 = a.ReadU8(c.V1 + 42);
    c.V0 = c.V0 + 252;
    a.WriteU8(c.V1 + 42, (byte)c.V0);
    c.V0 = a.ReadU32(c.S0);
    // +28 is read as signed. Once it is 57 or more, the step moves to 2; counting up by 2 from 40,
    // that first happens at 58.
    c.V0 = (uint)(short)a.ReadU16(c.V0 + 28);
    c.V0 = (int)c.V0 < 57 ? (uint)1 : (uint)0;
    if (c.V0 == 0) {
        c.V1 = 0x80070000;
        c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
        c.V0 = a.ReadU8(c.V1 + 132);
        c.V0 = c.V0 + 1;
        a.WriteU8(c.V1 + 132, (byte)c.V0);
    }
} else {
    c.V0 = (int)c.A1 < 2 ? (uint)1 : (uint)0;
    if (c.V0 != 0) {
        if (c.A1 == 0) {
            // Step 0: calls the function pointer stored at 0x8003C7B8 with A0 = 4 and A1 = 2, and
            // treats V0 as the index.
            c.A0 = 4;
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 + 0xFFFFC7B8);
            c.A1 = 2;
            c.RA = 0x801BCEB0;
            Dispatcher.Call(c, m, c.V0);

            // Shifting left and then arithmetic-right by 16 sign-extends the low halfword. A
            // returned 0xFFFF therefore compares equal to -1 and skips the entry setup.
            c.V0 = c.V0 << 16;
            c.A2 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A2 == c.V0) {
                c.V0 = c.A2 << 1;
                c.V1 = 0x80070000;
                c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
                // Writes step 3 here, and the shared increment below raises it to 4, so steps 1
                // and 2 never run on this path.
                c.V0 = 3;
                a.WriteU8(c.V1 + 132, (byte)c.V0);
            } else {
                // Multiplies the index by 52 without a multiply: 2a + a = 3a, shifted by 2 gives
                // 12a, plus a gives 13a, shifted by 2 gives 52a. Index 3 lands 156 bytes past
                // 0x80086FEC.
                c.V0 = c.A2 << 1;
                c.V0 = c.V0 + c.A2;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A2;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.S0 = c.V0 + c.V1;
                c.A1 = 0x80070000;
                c.A1 = a.ReadU32(c.A1 + 0xFFFFC3B8);
                c.A0 = c.S0;
                // Stores the index at +100 and the entry address at +124 for the later steps, and
                // sets bit 0x800000 in the flags word at +52; step 2 clears that bit.
                c.V0 = a.ReadU32(c.A1 + 52);
                c.V1 = 0x800000;
                a.WriteU32(c.A1 + 100, c.A2);
                a.WriteU32(c.A1 + 124, c.S0);
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.A1 + 52, c.V0);
                c.RA = 0x801BCF08;
                // UnkPolyFunc2_rnz0 gets the entry in A0, and the field writes below all come
                // after it returns.
                UnkPolyFunc2_rnz0(c, m);

                c.V0 = 19;
                a.WriteU16(c.S0 + 26, (ushort)c.V0);
                c.V0 = 112;
                a.WriteU8(c.S0 + 13, (byte)c.V0);
                a.WriteU8(c.S0 + 25, (byte)c.V0);
                c.V0 = 127;
                a.WriteU8(c.S0 + 37, (byte)c.V0);
                a.WriteU8(c.S0 + 49, (byte)c.V0);
                c.V1 = 0x80070000;
                c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
                c.V0 = 558;
                a.WriteU16(c.S0 + 14, (ushort)c.V0);
                c.V0 = a.ReadU16(c.V1 + 20);
                // The structure's halfword at +20 picks the side. Zero gives the block's +20 =
                // structure+2 minus 4, block +14 = 0xFFFE (-2), and bytes 12/24 = 0/47. Nonzero
                // gives plus 4, block +14 = 2, and the 0/47 bytes swapped.
                if (c.V0 == 0) {
                    c.V0 = 47;
                    a.WriteU8(c.S0 + 12, (byte)0);
                    a.WriteU8(c.S0 + 24, (byte)c.V0);
                    c.V0 = 0x80070000;
                    c.V0 = a.ReadU32(c.V0 + 0xFFFFC3B8);
                    c.V0 = a.ReadU16(c.V0 + 2);
                    c.V1 = a.ReadU32(c.S0);
                    c.V0 = c.V0 - 4;
                    a.WriteU16(c.V1 + 20, (ushort)c.V0);
                    c.V1 = a.ReadU32(c.S0);
                    c.V0 = 4294967294u;
                    a.WriteU16(c.V1 + 14, (ushort)c.V0);
                } else {
                    c.V0 = 47;
                    c.V0 = a.ReadU16(c.V1 + 2);
                    c.V1 = a.ReadU32(c.S0);
                    c.V0 = c.V0 + 4;
                    a.WriteU16(c.V1 + 20, (ushort)c.V0);
                    c.V1 = a.ReadU32(c.S0);
                    c.V0 = 2;
                    a.WriteU16(c.V1 + 14, (ushort)c.V0);
                    c.V0 = 47;
                    a.WriteU8(c.S0 + 12, (byte)c.V0);
                    a.WriteU8(c.S0 + 24, (byte)0);
                }

                // Copies bytes 12 and 24 to 36 and 48, so both pairs carry the same 0/47 choice.
                c.V0 = a.ReadU8(c.S0 + 12);
                c.V1 = a.ReadU8(c.S0 + 24);
                a.WriteU8(c.S0 + 36, (byte)c.V0);
                a.WriteU8(c.S0 + 48, (byte)c.V1);
                c.A0 = 0x80070000;
                c.A0 = a.ReadU32(c.A0 + 0xFFFFC3B8);
                // The block's +10 becomes structure+6 plus 1, and entry+38 becomes structure+36
                // plus 2. The block values +42 = 128, +28 = 40 and +30 = 16 are the starting
                // points that step 1 counts from.
                c.V0 = a.ReadU16(c.A0 + 6);
                c.V1 = a.ReadU32(c.S0);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.V1 + 10, (ushort)c.V0);
                c.V0 = a.ReadU16(c.A0 + 36);
                c.V1 = 51;
                a.WriteU16(c.S0 + 50, (ushort)c.V1);
                c.V1 = a.ReadU32(c.S0);
                c.V0 = c.V0 + 2;
                a.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.V0 = 128;
                a.WriteU8(c.V1 + 42, (byte)c.V0);
                c.V1 = a.ReadU32(c.S0);
                c.V0 = 40;
                a.WriteU16(c.V1 + 28, (ushort)c.V0);
                c.V1 = a.ReadU32(c.S0);
                c.V0 = 16;
                a.WriteU16(c.V1 + 30, (ushort)c.V0);
            }

            // Runs after both outcomes of the index request, moving step 0 to 1 on success and the
            // 3 written above to 4.
            c.V1 = 0x80070000;
            c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
            c.V0 = a.ReadU8(c.V1 + 132);
            c.V0 = c.V0 + 1;
            a.WriteU8(c.V1 + 132, (byte)c.V0);
        } else {
            c.A0 = 4;
        }
    } else {
        c.V0 = 2;
        if (c.A1 == c.V0) {
            // Step 2: passes the index stored at +100 to the function pointer at 0x8003C7B4. At
            // step 3 or 4 no branch in this method does anything.
            c.A0 = a.ReadU32(c.V1 + 100);
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 + 0xFFFFC7B4);
            c.RA = 0x801BD100;
            Dispatcher.Call(c, m, c.V0);

            // 4286513152 is 0xFF7F0000, and ORing 65535 gives the mask 0xFF7FFFFF, which clears
            // only bit 0x800000.
            c.A1 = 4286513152;
            c.A0 = 0x80070000;
            c.A0 = a.ReadU32(c.A0 + 0xFFFFC3B8);
            c.A1 = c.A1 | 65535;
            c.V1 = a.ReadU8(c.A0 + 132);
            c.V0 = a.ReadU32(c.A0 + 52);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 & c.A1;
            a.WriteU32(c.A0 + 52, c.V0);
            a.WriteU8(c.A0 + 132, (byte)c.V1);
        }
    }
}

// Restores RA and S0 and pops the frame on every path, including calls where no step matched.
c.RA = a.ReadU32(c.SP + 20);
c.S0 = a.ReadU32(c.SP + 16);
c.SP += 24;
}

/// <summary>
/// Uses the same step byte, index request and step 2 as PunchAttack, with different entry values
/// and a PlaySfxPositional_rnz0 call in step 0. Nothing in this method moves the step on from 1.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void ChargingFireball(CpuContext c, IMemory m) {
var a = (PSMemory)m;

c.V1 = 0x80070000;
c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
c.SP -= 24;
a.WriteU32(c.SP + 20, c.RA);
a.WriteU32(c.SP + 16, c.S0);
c.A1 = a.ReadU8(c.V1 + 132);
c.V0 = 1;
if (c.A1 == c.V0) {
    c.V0 = (int)c.A1 < 2 ? (uint)1 : (uint)0;
    c.S0 = a.ReadU32(c.V1 + 124);
    // Each call adds 64 to the block's +26 and +32 and copies +32 into +34. From the 256 set in
    // step 0, the first call leaves both +32 and +34 at 320.
    c.V1 = a.ReadU32(c.S0);
    c.V0 = a.ReadU16(c.V1 + 26);
    c.V0 = c.V0 + 64;
    a.WriteU16(c.V1 + 26, (ushort)c.V0);
    c.V1 = a.ReadU32(c.S0);
    c.V0 = a.ReadU16(c.V1 + 32);
    c.V0 = c.V0 + 64;
    a.WriteU16(c.V1 + 32, (ushort)c.V0);
    c.V0 = a.ReadU32(c.S0);
    c.V1 = a.ReadU16(c.V0 + 32);
    c.A0 = c.S0;
    a.WriteU16(c.V0 + 34, (ushort)c.V1);
    c.RA = 0x801BD378;
    Dispatcher.Call(c, m, 0x801C36C0);
} else {
    c.V0 = (int)c.A1 < 2 ? (uint)1 : (uint)0;
    if (c.V0 != 0) {
        if (c.A1 == 0) {
            c.A0 = 4;
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 + 0xFFFFC7B8);
            c.A1 = 2;
            c.RA = 0x801BD1A0;
            Dispatcher.Call(c, m, c.V0);

            c.V0 = c.V0 << 16;
            c.A2 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            // As in PunchAttack, an index of -1 writes 3 here, and the increment below makes it 4.
            if (c.A2 == c.V0) {
                c.V0 = c.A2 << 1;
                c.V1 = 0x80070000;
                c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
                c.V0 = 3;
                a.WriteU8(c.V1 + 132, (byte)c.V0);
            } else {
                c.V0 = c.A2 << 1;
                c.V0 = c.V0 + c.A2;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A2;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 0x6FEC;
                c.S0 = c.V0 + c.V1;
                c.A1 = 0x80070000;
                c.A1 = a.ReadU32(c.A1 + 0xFFFFC3B8);
                c.A0 = c.S0;
                c.V0 = a.ReadU32(c.A1 + 52);
                c.V1 = 0x800000;
                a.WriteU32(c.A1 + 100, c.A2);
                a.WriteU32(c.A1 + 124, c.S0);
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.A1 + 52, c.V0);
                c.RA = 0x801BD1F8;
                UnkPolyFunc2_rnz0(c, m);

                // Sets byte pairs to equal values (12 and 36 = 224, 24 and 48 = 255, 13 and 25 =
                // 64, 37 and 49 = 95), entry+26 to 26 and entry+14 to 361.
                c.V0 = 26;
                a.WriteU16(c.S0 + 26, (ushort)c.V0);
                c.V0 = 224;
                a.WriteU8(c.S0 + 36, (byte)c.V0);
                a.WriteU8(c.S0 + 12, (byte)c.V0);
                c.V0 = 255;
                a.WriteU8(c.S0 + 48, (byte)c.V0);
                a.WriteU8(c.S0 + 24, (byte)c.V0);
                c.V0 = 64;
                a.WriteU8(c.S0 + 25, (byte)c.V0);
                a.WriteU8(c.S0 + 13, (byte)c.V0);
                c.V0 = 95;
                a.WriteU8(c.S0 + 49, (byte)c.V0);
                a.WriteU8(c.S0 + 37, (byte)c.V0);
                c.V1 = 0x80070000;
                c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
                c.V0 = 361;
                a.WriteU16(c.S0 + 14, (ushort)c.V0);
                c.V0 = a.ReadU16(c.V1 + 20);
                // The side flag at structure+20 is reversed from PunchAttack, and the distance is
                // 20. Nonzero places the block's +20 at structure+2 minus 20; zero places it at
                // plus 20.
                if (c.V0 != 0) {
                    c.V0 = a.ReadU16(c.V1 + 2);
                    c.V1 = a.ReadU32(c.S0);
                    c.V0 = c.V0 - 20;
                } else {
                    c.V0 = a.ReadU16(c.V1 + 2);
                    c.V1 = a.ReadU32(c.S0);
                    c.V0 = c.V0 + 20;
                }
                a.WriteU16(c.V1 + 20, (ushort)c.V0);
                c.A0 = 0x80070000;
                c.A0 = a.ReadU32(c.A0 + 0xFFFFC3B8);
                c.V0 = a.ReadU16(c.A0 + 6);
                c.V1 = a.ReadU32(c.S0);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.V1 + 10, (ushort)c.V0);
                c.V1 = a.ReadU16(c.A0 + 36);
                c.V0 = 51;
                a.WriteU16(c.S0 + 50, (ushort)c.V0);
                // ORs bit 16 into entry byte 43, keeping its other bits.
                c.V0 = a.ReadU8(c.S0 + 43);
                c.V0 = c.V0 | 16;
                a.WriteU8(c.S0 + 43, (byte)c.V0);
                c.V0 = a.ReadU32(c.S0);
                c.V1 = c.V1 + 2;
                a.WriteU16(c.S0 + 38, (ushort)c.V1);
                // Sets +28 and +30 to 16 and +32 and +34 to 256; step 1 then grows +32 and +34 by
                // 64 per call.
                c.V1 = 16;
                a.WriteU16(c.V0 + 28, (ushort)c.V1);
                c.V0 = a.ReadU32(c.S0);
                a.WriteU16(c.V0 + 30, (ushort)c.V1);
                c.V0 = a.ReadU32(c.S0);
                c.V1 = 256;
                a.WriteU16(c.V0 + 32, (ushort)c.V1);
                c.V0 = a.ReadU32(c.S0);
                a.WriteU16(c.V0 + 34, (ushort)c.V1);
                c.V1 = a.ReadU32(c.S0);
                c.V0 = 128;
                a.WriteU8(c.V1 + 42, (byte)c.V0);
            }

            // This call sits after both outcomes of the index request, so it happens even when the
            // index was -1.
            c.A0 = 1556;
            c.RA = 0x801BD308;
            PlaySfxPositional_rnz0(c, m);

            c.V1 = 0x80070000;
            c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
            c.V0 = a.ReadU8(c.V1 + 132);
            c.V0 = c.V0 + 1;
            a.WriteU8(c.V1 + 132, (byte)c.V0);
        } else {
            c.A0 = 4;
        }
    } else {
        c.V0 = 2;
        if (c.A1 == c.V0) {
            c.A0 = a.ReadU32(c.V1 + 100);
            c.V0 = 0x80040000;
            c.V0 = a.ReadU32(c.V0 + 0xFFFFC7B4);
            c.RA = 0x801BD398;
            Dispatcher.Call(c, m, c.V0);

            c.A1 = 4286513152;
            c.A0 = 0x80070000;
            c.A0 = a.ReadU32(c.A0 + 0xFFFFC3B8);
            c.A1 = c.A1 | 65535;
            c.V1 = a.ReadU8(c.A0 + 132);
            c.V0 = a.ReadU32(c.A0 + 52);
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 & c.A1;
            a.WriteU32(c.A0 + 52, c.V0);
            a.WriteU8(c.A0 + 132, (byte)c.V1);
        }
    }
}

c.RA = a.ReadU32(c.SP + 20);
c.S0 = a.ReadU32(c.SP + 16);
c.SP += 24;
}

/// <summary>
/// Step machine for the table entry passed in A0 and kept in S2. Byte +12 is its step and byte +13
/// a countdown; the steps cycle 0, 1, 2, 0.
/// </summary>
[MethodImpl(MethodImplOptions.NoInlining)]
public static void fireballHelper(CpuContext c, IMemory m) {
var a = (PSMemory)m;

// A 56-byte frame saves RA and S0 to S3. SP+16 to SP+31 also serve as scratch for the position
// arithmetic in step 0.
c.SP -= 56;
a.WriteU32(c.SP + 40, c.S2);
c.S2 = c.A0;
a.WriteU32(c.SP + 48, c.RA);
a.WriteU32(c.SP + 44, c.S3);
a.WriteU32(c.SP + 36, c.S1);
a.WriteU32(c.SP + 32, c.S0);
c.V1 = a.ReadU8(c.S2 + 12);
c.V0 = 1;
if (c.V1 == c.V0) {
    c.V0 = (int)c.V1 < 2 ? (uint)1 : (uint)0;
    // Step 1: counts byte +13 down. Step 0 leaves it at 1, so the first step-1 call already
    // reaches zero.
    c.V0 = a.ReadU8(c.S2 + 13);
    c.V0 = c.V0 - 1;
    a.WriteU8(c.S2 + 13, (byte)c.V0);
    c.V0 = c.V0 & 255;
    if (c.V0 == 0) {
        c.V0 = 0x80070000;
        c.V0 = a.ReadU32(c.V0 + 0xFFFFC3B8);
        // FindFirstUnkPrim_rnz0 is given the entry stored at structure+124. If it returns zero,
        // the step and timer stay as they are, so the next call wraps the timer from 0 to 255.
        c.A0 = a.ReadU32(c.V0 + 124);
        c.RA = 0x801BD628;
        FindFirstUnkPrim_rnz0(c, m);

        c.A0 = c.V0;
        if (c.A0 != 0) {
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32(c.V0 + 0xFFFFC3B8);
            c.V0 = a.ReadU16(c.V0 + 20);
            // The copy's +8 is this entry's +20 plus 1 when structure+20 is nonzero, or minus 1
            // when it is zero. The copy also receives +22, +14, +26 and the angle fields +44 and
            // +46.
            if (c.V0 != 0) {
                c.V0 = a.ReadU16(c.S2 + 20);
                c.V0 = c.V0 + 1;
            } else {
                c.V0 = a.ReadU16(c.S2 + 20);
                c.V0 = c.V0 - 1;
            }
            a.WriteU16(c.A0 + 8, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 22);
            a.WriteU16(c.A0 + 10, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 14);
            a.WriteU16(c.A0 + 14, (ushort)c.V0);
            c.V1 = a.ReadU16(c.S2 + 26);
            c.V0 = 2;
            a.WriteU8(c.A0 + 43, (byte)c.V0);
            a.WriteU16(c.A0 + 26, (ushort)c.V1);
            c.V0 = a.ReadU16(c.S2 + 44);
            a.WriteU16(c.A0 + 44, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S2 + 46);
            a.WriteU16(c.A0 + 46, (ushort)c.V0);
            // The copy's byte +36 is this entry's value minus 1 (adding 255 wraps in a byte), so
            // an entry holding 1 makes a copy holding 0. Such a copy runs the steering block below
            // on its step 0.
            c.V0 = a.ReadU8(c.S2 + 36);
            c.V0 = c.V0 + 255;
            a.WriteU8(c.A0 + 36, (byte)c.V0);
            c.V0 = a.ReadU8(c.S2 + 12);
            c.V1 = 8;

            // Resets the timer to 8 and moves the step to 2, giving eight calls of the lowering
            // step.
            a.WriteU8(c.S2 + 13, (byte)c.V1);
            c.V0 = c.V0 + 1;
            a.WriteU8(c.S2 + 12, (byte)c.V0);
        }
    }
} else {
    c.V0 = (int)c.V1 < 2 ? (uint)1 : (uint)0;
    if (c.V0 != 0) {
        c.V0 = 128;
        // Step 0: sets the three bytes from +4 and from +16 to 128, the level that step 2 lowers
        // from.
        if (c.V1 == 0) {
            c.S0 = a.ReadU16(c.S2 + 44);
            c.V1 = a.ReadU16(c.S2 + 46);
            a.WriteU8(c.S2 + 16, (byte)c.V0);
            a.WriteU8(c.S2 + 4, (byte)c.V0);
            a.WriteU8(c.S2 + 17, (byte)c.V0);
            a.WriteU8(c.S2 + 5, (byte)c.V0);
            a.WriteU8(c.S2 + 18, (byte)c.V0);
            a.WriteU8(c.S2 + 6, (byte)c.V0);
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32(c.V0 + 0xFFFFC3B8);
            // The angle is +44 plus +46, masked to 0 through 4095 and stored back to +44. rcos and
            // rsin take 4096 per full turn.
            c.S0 = c.S0 + c.V1;
            c.S0 = c.S0 & 4095;
            c.A0 = c.S0;
            c.V1 = a.ReadU16(c.V0 + 36);
            c.V0 = 55;
            a.WriteU16(c.S2 + 50, (ushort)c.V0);
            a.WriteU16(c.S2 + 44, (ushort)c.S0);
            c.V1 = c.V1 + 2;
            a.WriteU16(c.S2 + 38, (ushort)c.V1);
            c.RA = 0x801BD47C;
            SoTN_main.rcos(c, m);

            c.A0 = c.S0;
            // The rcos result shifted left by 7 becomes the x step, and the negated rsin result
            // shifted by 7 becomes the y step. A full 4096 becomes 0x80000, which is 8 in the high
            // half once added below.
            c.V0 = c.V0 << 7;
            a.WriteU32(c.SP + 24, c.V0);
            c.RA = 0x801BD48C;
            SoTN_main.rsin(c, m);

            c.V0 = c.V0 << 7;
            c.V0 = 0 - c.V0;
            a.WriteU32(c.SP + 28, c.V0);
            // Builds a little-endian word at SP+16 with +14 as the low half and +8 as the high
            // half, so adding the x step carries the low half's overflow upward. The new high half
            // goes to +20 and the low half back to +14.
            c.V1 = a.ReadU16(c.S2 + 8);
            c.A0 = a.ReadU32(c.SP + 24);
            a.WriteU16(c.SP + 18, (ushort)c.V1);
            c.V1 = a.ReadU16(c.S2 + 14);
            a.WriteU16(c.SP + 16, (ushort)c.V1);
            // Does the same for y with +26 as the low half and +10 as the high half. The high half
            // goes to +22 and the low half back to +26.
            c.V1 = a.ReadU16(c.S2 + 10);
            a.WriteU16(c.SP + 22, (ushort)c.V1);
            c.V1 = a.ReadU32(c.SP + 16);
            c.A1 = a.ReadU16(c.S2 + 26);
            c.V1 = c.V1 + c.A0;
            a.WriteU32(c.SP + 16, c.V1);
            a.WriteU16(c.SP + 20, (ushort)c.A1);
            c.V1 = a.ReadU32(c.SP + 20);
            c.A0 = a.ReadU16(c.SP + 18);
            c.V1 = c.V1 + c.V0;
            a.WriteU32(c.SP + 20, c.V1);
            a.WriteU16(c.S2 + 20, (ushort)c.A0);
            c.V0 = a.ReadU16(c.SP + 16);
            c.V1 = a.ReadU8(c.S2 + 36);
            a.WriteU16(c.S2 + 14, (ushort)c.V0);
            c.V0 = a.ReadU16(c.SP + 22);
            a.WriteU16(c.S2 + 22, (ushort)c.V0);
            c.V0 = a.ReadU16(c.SP + 20);
            // A zero in byte +36 selects a new heading. Setting it to 5 first makes later step-0
            // passes of this entry skip that branch.
            if (c.V1 != 0) {
                a.WriteU16(c.S2 + 26, (ushort)c.V0);
            } else {
                a.WriteU16(c.S2 + 26, (ushort)c.V0);
                c.V0 = 5;
                a.WriteU8(c.S2 + 36, (byte)c.V0);
                c.RA = 0x801BD514;
                // The target is structure+2, read as signed, moved by 0 or 16 at random. The
                // amount is added when structure+20 is nonzero and subtracted when it is zero.
                Random_rnz0(c, m);

                c.A0 = 0x80070000;
                c.A0 = a.ReadU32(c.A0 + 0xFFFFC3B8);
                c.V1 = a.ReadU16(c.A0 + 20);
                if (c.V1 != 0) {
                    c.V0 = c.V0 & 1;
                    c.V1 = (uint)(short)a.ReadU16(c.A0 + 2);
                    c.V0 = c.V0 << 4;
                    c.S0 = c.V1 + c.V0;
                } else {
                    c.V0 = c.V0 & 1;
                    c.V1 = (uint)(short)a.ReadU16(c.A0 + 2);
                    c.V0 = c.V0 << 4;
                    c.S0 = c.V1 - c.V0;
                }

                c.RA = 0x801BD554;
                // A second random value picks 0, 8, 16 or 24. A1 becomes target minus this entry's
                // +20, and A0 becomes this entry's +22 minus (structure+6 plus that value minus
                // 12); ratan2 turns the pair into an angle.
                Random_rnz0(c, m);

                c.V0 = c.V0 & 3;
                c.V0 = c.V0 << 3;
                c.V1 = 0x80070000;
                c.V1 = a.ReadU32(c.V1 + 0xFFFFC3B8);
                c.A1 = (uint)(short)a.ReadU16(c.S2 + 20);
                c.A0 = (uint)(short)a.ReadU16(c.V1 + 6);
                c.A1 = c.S0 - c.A1;
                c.A0 = c.A0 + c.V0;
                c.V0 = (uint)(short)a.ReadU16(c.S2 + 22);
                c.A0 = c.A0 - 12;
                c.A0 = c.V0 - c.A0;
                c.RA = 0x801BD584;
                SoTN_main.ratan2(c, m);

                // Takes the difference from the current angle at +44 as signed 16 bits. A
                // difference of 2049 or more is replaced by 4096 minus it, and one below -2048 has
                // 4096 added.
                c.V1 = a.ReadU16(c.S2 + 44);
                c.A0 = c.V0 - c.V1;
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 2049 ? (uint)1 : (uint)0;
                if (c.V0 != 0) {
                    c.V1 = c.A0;
                } else {
                    c.V1 = c.A0;
                    c.V0 = 4096;
                    c.V1 = c.V0 - c.A0;
                }
                c.V0 = c.V1 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < -2048 ? (uint)1 : (uint)0;
                if (c.V0 == 0) {
                    c.A0 = 1717960704;
                } else {
                    c.A0 = 1717960704;
                    c.V1 = c.V1 + 4096;
                }
                // 1717960704 OR 26215 is 0x66666667. Taking the high word of the signed product,
                // shifting it right by 1 and subtracting the sign divides by 5, rounding toward
                // zero. Example: 100 gives 40, then 20; -100 gives -41, -21, then -20.
                c.A0 = c.A0 | 26215;
                c.V1 = c.V1 << 16;
                c.V0 = (uint)((int)c.V1 >> 16);
                long b = (long)(int)c.V0 * (long)(int)c.A0;
                c.LO = (uint)b;
                c.HI = (uint)(b >> 32);
                c.V1 = (uint)((int)c.V1 >> 31);
                c.V0 = c.HI;
                c.V0 = (uint)((int)c.V0 >> 1);
                c.V1 = c.V0 - c.V1;
                // The fifth of the difference goes to +46. This entry's next step-0 pass adds it
                // to +44, and copies made in step 1 inherit it.
                a.WriteU16(c.S2 + 46, (ushort)c.V1);
            }

            c.V0 = a.ReadU8(c.S2 + 12);
            c.V1 = 1;

            // Sets the timer to 1 and the step to 1, so the next call already tries to spawn a
            // copy.
            a.WriteU8(c.S2 + 13, (byte)c.V1);
            c.V0 = c.V0 + 1;
            a.WriteU8(c.S2 + 12, (byte)c.V0);
        }
    } else {
        c.V0 = 2;
        // Step 2: S3 addresses the three bytes from +16, and later the three bytes from +4.
        c.S3 = c.S2 + 16;
        if (c.V1 == c.V0) {
            c.S1 = 0;
            do {
                Interrupts.Poll(c, m);
                c.S0 = c.S3 + c.S1;
                c.RA = 0x801BD6E0;
                Random_rnz0(c, m);

                // Each byte drops by 24 or 12 at random (adding 232 or 244 wraps in a byte). A
                // result of 193 or more, such as 8 minus 12 wrapping to 252, is set to 0.
                c.V0 = c.V0 & 1;
                if (c.V0 != 0) {
                    c.V0 = a.ReadU8(c.S0);
                    c.V0 = c.V0 + 232;
                } else {
                    c.V0 = a.ReadU8(c.S0);
                    c.V0 = c.V0 + 244;
                }
                a.WriteU8(c.S0, (byte)c.V0);
                c.V0 = a.ReadU8(c.S0);
                c.V0 = c.V0 < 193 ? (uint)1 : (uint)0;
                if (c.V0 != 0) {
                    c.S1 = c.S1 + 1;
                } else {
                    c.S1 = c.S1 + 1;
                    a.WriteU8(c.S0, (byte)0);
                }
                c.V0 = (uint)((int)c.S1 < 3 ? (uint)1 : (uint)0);
            } while (c.V0 != 0);

            c.S3 = c.S2 + 4;
            c.S1 = 0;
            do {
                Interrupts.Poll(c, m);
                c.S0 = c.S3 + c.S1;
                c.RA = 0x801BD73C;
                Random_rnz0(c, m);

                // The bytes from +4 drop by 16 or 8 instead, with the same clearing to 0.
                c.V0 = c.V0 & 1;
                if (c.V0 != 0) {
                    c.V0 = a.ReadU8(c.S0);
                    c.V0 = c.V0 + 240;
                } else {
                    c.V0 = a.ReadU8(c.S0);
                    c.V0 = c.V0 + 248;
                }
                a.WriteU8(c.S0, (byte)c.V0);
                c.V0 = a.ReadU8(c.S0);
                c.V0 = c.V0 < 193 ? (uint)1 : (uint)0;
                if (c.V0 != 0) {
                    c.S1 = c.S1 + 1;
                } else {
                    c.S1 = c.S1 + 1;
                    a.WriteU8(c.S0, (byte)0);
                }
                c.V0 = (uint)((int)c.S1 < 3 ? (uint)1 : (uint)0);
            } while (c.V0 != 0);

            // When the countdown of 8 runs out, the step returns to 0, byte +43 is cleared and +50
            // is set to 8. The next call then resets the bytes to 128 and moves the entry again.
            c.V0 = a.ReadU8(c.S2 + 13);
            c.V0 = c.V0 - 1;
            a.WriteU8(c.S2 + 13, (byte)c.V0);
            c.V0 = c.V0 & 255;
            if (c.V0 != 0) {
                c.V0 = 8;
            } else {
                c.V0 = 8;
                a.WriteU8(c.S2 + 12, (byte)0);
                a.WriteU8(c.S2 + 43, (byte)0);
                a.WriteU16(c.S2 + 50, (ushort)c.V0);
            }
        }
    }
}

// Restores RA and S0 to S3 and pops the 56-byte frame.
c.RA = a.ReadU32(c.SP + 48);
c.S3 = a.ReadU32(c.SP + 44);
c.S2 = a.ReadU32(c.SP + 40);
c.S1 = a.ReadU32(c.SP + 36);
c.S0 = a.ReadU32(c.SP + 32);
c.SP += 56;
}
}
