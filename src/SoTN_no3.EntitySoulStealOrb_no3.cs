/*
 * Runs one frame of an entity that turns its heading at +124 using the angle
 * GetAngleBetweenEntities_no3 gives toward the entity at 0x800733D8. At step 0 (entity+44) it
 * reserves a slot through a function pointer, initializes the entity and picks a randomized
 * starting heading. At step 1 it updates its counters, turns, moves, and fills the slot's 52-byte
 * record at 0x80086FEC + 52 * index from a table picked by entity+86. The index stored at
 * entity+100 is the link between the two steps. Once the byte at entity+72 is nonzero, the entity
 * sets a global flag pair and goes to DestroyEntity_no3.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_no3 {
    // ------- FUNC -------

[MethodImpl(MethodImplOptions.NoInlining)]
public static void EntitySoulStealOrb_no3(CpuContext c, IMemory m) {
        var  r = (PSMemory)m;
        c.SP = c.SP - 32;
        r.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        r.WriteU32(c.SP + 24, c.RA);
        r.WriteU32(c.SP + 16, c.S0);
        c.V1 = r.ReadU16(c.S1 + 44);
        if (c.V1 == 0) {
            c.V0 = 1;
            c.A0 = 4;
            c.V0 = 0x80040000;
            // Calls the function pointer at 0x80040000 - 0x3848 with A0 = 4 and A1 = 1. The 16-bit
            // result, sign-extended, is -1 when no slot is given, and the entity is then
            // destroyed.
            c.V0 = r.ReadU32(c.V0 - 0x3848);
            c.A1 = 1;
            c.RA = 0x801CBCC0;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S0 = unchecked((uint)((int)c.V0 >> 16));
            c.V0 = 0xFFFFFFFF;
            if (c.S0 == c.V0) {
                c.A0 = c.S1;
                c.RA = 0x801CBE2C;
                Recompiled.SoTN_no3.DestroyEntity_no3(c, r);
            } else {
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0xAB8;
                c.RA = 0x801CBCE4;
                Recompiled.SoTN_no3.InitializeEntity_no3(c, r);
                c.A0 = c.S1;
                c.A1 = 0x80070000;
                c.A1 = c.A1 + 0x33D8;
                // Slot offset 52 * index via 3i, 12i, 13i, 52i. The halfword at 0x8008701E + 52 *
                // index gets 8; that address is record base 0x80086FEC + 50, which step 1 clears
                // every frame.
                c.V0 = c.S0 << 1;
                c.V0 = c.V0 + c.S0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S0;
                c.V0 = c.V0 << 2;
                c.V1 = 8;
                c.At = 0x80080000;
                c.At = c.At + c.V0;
                r.WriteU16(c.At + 0x701E, (UInt16)c.V1);
                c.V0 = r.ReadU32(c.S1 + 52);
                c.V1 = 0x800000;
                r.WriteU32(c.S1 + 100, c.S0);
                r.WriteU16(c.S1 + 84, (UInt16)0);
                c.V0 = c.V0 | c.V1;
                r.WriteU32(c.S1 + 52, c.V0);
                c.RA = 0x801CBD30;
                // Angle from this entity (A0) to the entity at 0x800733D8 (A1). The halfword at
                // 0x800733DA read next is that entity's +2, compared with this entity's +2.
                Recompiled.SoTN_no3.GetAngleBetweenEntities_no3(c, r);
                c.S0 = c.V0;
                c.V1 = unchecked((uint)(short)r.ReadU16(c.S1 + 6));
                c.A0 = 0x80070000;
                c.A0 = unchecked((uint)(short)r.ReadU16(c.A0 + 0x33DA));
                // A1 is 1 when "own +6 < 113" and "own +2 < other's +2" are both true or both
                // false. It starts as the inverse of the first test and takes the first test
                // itself when the second holds.
                c.A2 = (uint)((int)c.V1 < 113 ? 1 : 0);
                c.V1 = unchecked((uint)(short)r.ReadU16(c.S1 + 2));
                c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
                c.A1 = c.A2 ^ 1;
                if (c.V1 != 0) {
                    c.A1 = c.A2;
                }
                c.V0 = c.A1 & 0xFFFF;
                // In the first case, a random entry from eight halfwords at 0x801826D0 is
                // subtracted from the angle; otherwise it is added. The result is the starting
                // heading at +124.
                if (c.V0 != 0) {
                    c.RA = 0x801CBD70;
                    Recompiled.SoTN_no3.Random_no3(c, r);
                    c.V0 = c.V0 & 7;
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V0 = r.ReadU16(c.At + 0x26D0);
                    c.V0 = c.S0 - c.V0;
                } else {
                    c.RA = 0x801CBD94;
                    Recompiled.SoTN_no3.Random_no3(c, r);
                    c.V0 = c.V0 & 7;
                    c.V0 = c.V0 << 1;
                    c.At = 0x80180000;
                    c.At = c.At + c.V0;
                    c.V0 = r.ReadU16(c.At + 0x26D0);
                    c.V0 = c.V0 + c.S0;
                }
                // +128, later passed to UnkEntityFunc0_no3, starts at 0x400. +126, later the first
                // argument to GetNormalizedAngle_no3, starts at 0. +60 stays 0 until the 16th
                // step-1 frame.
                r.WriteU16(c.S1 + 124, (UInt16)c.V0);
                c.V0 = 0x400;
                r.WriteU16(c.S1 + 128, (UInt16)c.V0);
                r.WriteU16(c.S1 + 126, (UInt16)0);
                r.WriteU16(c.S1 + 60, (UInt16)0);
            }
        } else {
            c.V0 = 1;
            if (c.V1 == c.V0) {
                c.V1 = 16;
                // +130 counts step-1 frames. +60 is set to 1 only on the frame the count reaches
                // exactly 16.
                c.V0 = r.ReadU16(c.S1 + 130);
                c.V0 = c.V0 + 1;
                r.WriteU16(c.S1 + 130, (UInt16)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = unchecked((uint)((int)c.V0 >> 16));
                if (c.V0 != c.V1) {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    r.WriteU16(c.S1 + 60, (UInt16)c.V0);
                }
                // Once the byte at +72 is nonzero, the global at 0x80072F76 is set to 1, with 8 at
                // 0x80072F78, if it was 0. The entity is then destroyed in the same frame without
                // moving.
                c.V0 = r.ReadU8(c.S1 + 72);
                if (c.V0 != 0) {
                    c.V1 = 0x80070000;
                    c.V1 = c.V1 + 0x2F76;
                    c.V0 = r.ReadU16(c.V1);
                    if (c.V0 != 0) {
                        c.V0 = 1;
                    } else {
                        c.V0 = 1;
                        r.WriteU16(c.V1, (UInt16)c.V0);
                        c.V0 = 8;
                        c.At = 0x80070000;
                        r.WriteU16(c.At + 0x2F78, (UInt16)c.V0);
                    }
                    c.A0 = c.S1;
                    c.RA = 0x801CBE2C;
                    Recompiled.SoTN_no3.DestroyEntity_no3(c, r);
                } else {
                    // While the signed +26 is below 256, +28 grows by 16 and +26 is set to the new
                    // +28.
                    c.V0 = unchecked((uint)(short)r.ReadU16(c.S1 + 26));
                    c.V0 = (uint)((int)c.V0 < 256 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = r.ReadU16(c.S1 + 28);
                        c.V0 = c.V0 + 16;
                        r.WriteU16(c.S1 + 28, (UInt16)c.V0);
                        r.WriteU16(c.S1 + 26, (UInt16)c.V0);
                    }
                    // +126 grows by 2 per frame below 512, and +128 grows by 4 below 2048. From 0
                    // and 0x400, both reach their caps after 256 frames.
                    c.V0 = r.ReadU16(c.S1 + 126);
                    c.V0 = (uint)(c.V0 < 512 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = r.ReadU16(c.S1 + 126);
                        c.V0 = c.V0 + 2;
                        r.WriteU16(c.S1 + 126, (UInt16)c.V0);
                    }
                    c.V0 = r.ReadU16(c.S1 + 128);
                    c.V0 = (uint)(c.V0 < 2048 ? 1 : 0);
                    if (c.V0 != 0) {
                        c.V0 = r.ReadU16(c.S1 + 128);
                        c.V0 = c.V0 + 4;
                        r.WriteU16(c.S1 + 128, (UInt16)c.V0);
                    }
                    c.A1 = 0x80070000;
                    c.A1 = c.A1 + 0x33D8;
                    c.A0 = c.S1;
                    c.RA = 0x801CBEB4;
                    // GetNormalizedAngle_no3 receives +126, the current heading +124 and the fresh
                    // angle masked to 16 bits. Its result becomes the new heading.
                    Recompiled.SoTN_no3.GetAngleBetweenEntities_no3(c, r);
                    c.A0 = r.ReadU16(c.S1 + 126);
                    c.A1 = r.ReadU16(c.S1 + 124);
                    c.A2 = c.V0 & 0xFFFF;
                    c.RA = 0x801CBEC4;
                    Recompiled.SoTN_no3.GetNormalizedAngle_no3(c, r);
                    c.A1 = r.ReadU16(c.S1 + 128);
                    c.A0 = c.V0 & 0xFFFF;
                    r.WriteU16(c.S1 + 124, (UInt16)c.V0);
                    c.RA = 0x801CBED4;
                    // UnkEntityFunc0_no3 takes the new heading and +128, then MoveEntity_no3 moves
                    // the entity.
                    Recompiled.SoTN_no3.UnkEntityFunc0_no3(c, r);
                    c.A0 = c.S1;
                    c.RA = 0x801CBEDC;
                    Recompiled.SoTN_no3.MoveEntity_no3(c, r);
                    // Calls the routine at 0x801C4D94 with the table at 0x80182740 and the entity,
                    // the same routine EntityRoomForeground_no3 calls. S0 is computed first
                    // because it keeps its value across the call.
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 0x2740;
                    c.V1 = r.ReadU32(c.S1 + 100);
                    c.A1 = c.S1;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 0x6FEC;
                    c.S0 = c.V0 + c.V1;
                    c.RA = 0x801CBF10;
                    Dispatcher.Call(c, m, 0x801C4D94);
                    c.V0 = 0x18;
                    r.WriteU16(c.S0 + 26, (UInt16)c.V0);
                    c.V0 = 0x194;
                    r.WriteU16(c.S0 + 14, (UInt16)c.V0);
                    // Entry address = 0x801826E0 + ((((+86 << 3) - 8) & 0xFFFF) << 1), which is 16
                    // bytes per step of +86, counting from 1. +86 = 2 gives 0x801826F0.
                    c.V0 = r.ReadU16(c.S1 + 86);
                    c.V1 = 0x80180000;
                    c.V1 = c.V1 + 0x26E0;
                    c.V0 = c.V0 << 3;
                    c.V0 = c.V0 - 8;
                    c.V0 = c.V0 & 0xFFFF;
                    c.V0 = c.V0 << 1;
                    c.V0 = c.V0 + c.V1;
                    // x + h0 and y + h1 are each written to two record halfwords. h2 and h3 are
                    // then added to those results, so the entry's offsets chain from the entity's
                    // x and y.
                    c.V1 = r.ReadU16(c.S1 + 2);
                    c.A0 = r.ReadU16(c.V0);
                    c.V0 = c.V0 + 2;
                    c.V1 = c.V1 + c.A0;
                    r.WriteU16(c.S0 + 32, (UInt16)c.V1);
                    r.WriteU16(c.S0 + 8, (UInt16)c.V1);
                    c.V1 = r.ReadU16(c.S1 + 6);
                    c.A0 = r.ReadU16(c.V0);
                    c.V0 = c.V0 + 2;
                    c.V1 = c.V1 + c.A0;
                    r.WriteU16(c.S0 + 22, (UInt16)c.V1);
                    r.WriteU16(c.S0 + 10, (UInt16)c.V1);
                    c.V1 = r.ReadU16(c.S0 + 8);
                    c.A0 = r.ReadU16(c.V0);
                    c.V0 = c.V0 + 2;
                    c.V1 = c.V1 + c.A0;
                    r.WriteU16(c.S0 + 44, (UInt16)c.V1);
                    r.WriteU16(c.S0 + 20, (UInt16)c.V1);
                    c.V1 = r.ReadU16(c.S0 + 10);
                    c.A0 = r.ReadU16(c.V0);
                    c.V0 = c.V0 + 2;
                    c.V1 = c.V1 + c.A0;
                    r.WriteU16(c.S0 + 46, (UInt16)c.V1);
                    r.WriteU16(c.S0 + 34, (UInt16)c.V1);
                    // Bytes read from entry +8, +10, +12 and +14 are each written to two record
                    // bytes.
                    c.V1 = r.ReadU8(c.V0);
                    c.V0 = c.V0 + 2;
                    r.WriteU8(c.S0 + 36, (byte)c.V1);
                    r.WriteU8(c.S0 + 12, (byte)c.V1);
                    c.V1 = r.ReadU8(c.V0);
                    c.V0 = c.V0 + 2;
                    r.WriteU8(c.S0 + 25, (byte)c.V1);
                    r.WriteU8(c.S0 + 13, (byte)c.V1);
                    c.V1 = r.ReadU8(c.V0);
                    r.WriteU8(c.S0 + 48, (byte)c.V1);
                    r.WriteU8(c.S0 + 24, (byte)c.V1);
                    c.V0 = r.ReadU8(c.V0 + 2);
                    r.WriteU8(c.S0 + 49, (byte)c.V0);
                    r.WriteU8(c.S0 + 37, (byte)c.V0);
                    // Record +38 copies entity+36. +50 is cleared, replacing the 8 written at step
                    // 0.
                    c.V0 = r.ReadU16(c.S1 + 36);
                    r.WriteU16(c.S0 + 38, (UInt16)c.V0);
                    r.WriteU16(c.S0 + 50, (UInt16)0);
                }
            } else {
                c.V1 = 16;
            }
        }
        // Restores S0, S1 and RA and releases the 32-byte frame on every path.
        c.RA = r.ReadU32(c.SP + 24);
        c.S1 = r.ReadU32(c.SP + 20);
        c.S0 = r.ReadU32(c.SP + 16);
        c.SP = c.SP + 32;
}
}
