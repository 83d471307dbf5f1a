/*
 * Three recompiled routines, each taking an entity pointer in A0 and working on emulated registers
 * in CpuContext and on memory through PSMemory. func_us_801923DC runs a step counter at
 * entity+0x2C. Step 0 sets up a linked list of 13 records and a 14-slot position history. Step 1
 * steers toward the entity at 0x800733D8 for up to 64 calls, and step 2 keeps moving until the
 * entity leaves a window. On each call that does not destroy the entity, the history is turned
 * into record edges that narrow from head to tail. func_us_80192998 sets itself up from a 12-byte
 * table entry chosen by its params, then on step 1 takes random velocities and destroys itself
 * when AnimateEntity returns zero; func_us_80192B38 hands all its work to RandoPatch.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
using System.Runtime.CompilerServices;
namespace Recompiled;
public static partial class SoTN_rbo3 {
    /// <summary>
    /// S0-S7, FP and RA are saved in a 0x40-byte frame and restored at epilogue, and S6 holds the
    /// entity pointer for the whole call, so every exit path must pass through epilogue to undo the
    /// SP adjustment.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801923DC(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;

        c.SP -= 0x40u;
        memory.WriteU32(c.SP + 0x30u, c.S6);
        c.S6 = c.A0;
        memory.WriteU32(c.SP + 0x3Cu, c.RA);
        memory.WriteU32(c.SP + 0x38u, c.FP);
        memory.WriteU32(c.SP + 0x34u, c.S7);
        memory.WriteU32(c.SP + 0x2Cu, c.S5);
        memory.WriteU32(c.SP + 0x28u, c.S4);
        memory.WriteU32(c.SP + 0x24u, c.S3);
        memory.WriteU32(c.SP + 0x20u, c.S2);
        memory.WriteU32(c.SP + 0x1Cu, c.S1);
        memory.WriteU32(c.SP + 0x18u, c.S0);
        // Step dispatch: 1 goes straight to steering; 0 initializes and then falls into the same
        // steering code in the same call; 2 goes to state_2; any other value only updates the
        // segments.
        c.V1 = memory.ReadU16(c.S6 + 0x2Cu);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
        } else {
            c.V0 = (int)c.V1 < 2 ? 1u : 0u;
            if (c.V0 != 0u) {
                if (c.V1 != 0u) {
                    goto update_segments;
                }
            } else {
                c.V0 = 2u;
                if (c.V1 != c.V0) {
                    goto update_segments;
                }
                goto state_2;
            }
            c.A0 = 0x8018u << 16;
            c.A0 += 0x4A4u;
            c.RA = 0x80192458u;
            InitializeEntity_rbo3(c, m);
            c.A0 = 4u;
            c.V0 = 0x8004u << 16;
            // 0x80040000 - 0x3848 = 0x8003C7B8; the word stored there is called as a function with
            // A0 = 4 and A1 = 13, and its result is sign-extended from 16 bits to use as an index.
            c.V0 = memory.ReadU32(c.V0 - 0x3848u);
            c.A1 = 13u;
            c.RA = 0x80192470u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A0 = (uint)((int)(c.V0) >> (int)16);
            c.V0 = 0xFFFFFFFFu;
            // A result of -1 sends the entity straight to destroy, before any record is touched.
            if (c.A0 == c.V0) {
                c.V0 = c.A0 << 1;
                goto destroy;
            }
            // V0 = index * 52 through ((i*3)<<2 + i)<<2, e.g. index 2 gives 104, so S2 points at
            // 0x80086FEC + 52*index; the index and this head pointer are kept at +0x64 and +0x7C
            // for later calls.
            c.V0 = c.A0 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x8008u << 16;
            c.V1 = c.V1 + 0x6FECu;
            c.S2 = c.V0 + c.V1;
            c.S4 = 0u;
            // T0 and A3 start at 0xFFFFFF94 and 0xFFFFFF90 and each rises by 4 per record, so only
            // their low bytes (0x94/0x90, then 0x98/0x94, and so on) reach the byte fields.
            c.T4 = 26u;
            c.T3 = 404u;
            c.T2 = 208u;
            c.T1 = 192u;
            c.T0 = 0xFFFFu << 16;
            c.T0 += 0xFF94u;
            c.A3 = 0xFFFFu << 16;
            c.A3 += 0xFF90u;
            c.V0 = memory.ReadU32(c.S6 + 0x34u);
            c.V1 = 0x80u << 16;
            memory.WriteU32(c.S6 + 0x64u, c.A0);
            memory.WriteU32(c.S6 + 0x7Cu, c.S2);
            // Sets bit 0x800000 in the flags word at +0x34 and keeps its other bits.
            c.V0 = c.V0 | c.V1;
            memory.WriteU32(c.S6 + 0x34u, c.V0);
            // Walks exactly 13 records by following each record's next pointer at offset 0, with
            // no null check, so the list must hold at least 13 entries.
            while (true) {
                Interrupts.Poll(c, m);
                // Byte value 0xFFC0 - 16*i, truncated: 0xC0 for the first record, 0xB0 for the
                // second, down to 0x00 for the 13th, written to the bytes at +4, +5 and +6.
                c.V1 = c.S4 << 4;
                c.V0 = 0xFFFFu << 16;
                c.V0 += 0xFFC0u;
                c.V0 = c.V0 - c.V1;
                c.A0 = c.T0;
                c.T0 = c.T0 + 4u;
                c.V1 = c.A3;
                memory.WriteU8(c.S2 + 0x6u, (byte)(c.V0));
                memory.WriteU8(c.S2 + 0x5u, (byte)(c.V0));
                memory.WriteU8(c.S2 + 0x4u, (byte)(c.V0));
                // The word at +4 is read back after the byte writes, so the copies at +0x10, +0x1C
                // and +0x28 carry the new bytes.
                c.V0 = memory.ReadU32(c.S2 + 0x4u);
                c.A1 = memory.ReadU32(c.S2 + 0x4u);
                c.A2 = memory.ReadU32(c.S2 + 0x4u);
                c.S4 = c.S4 + 1u;
                memory.WriteU16(c.S2 + 0x1Au, (ushort)(c.T4));
                memory.WriteU16(c.S2 + 0xEu, (ushort)(c.T3));
                memory.WriteU8(c.S2 + 0x18u, (byte)(c.V1));
                memory.WriteU8(c.S2 + 0xCu, (byte)(c.V1));
                memory.WriteU8(c.S2 + 0x30u, (byte)(c.A0));
                memory.WriteU8(c.S2 + 0x24u, (byte)(c.A0));
                memory.WriteU8(c.S2 + 0x25u, (byte)(c.T2));
                memory.WriteU8(c.S2 + 0xDu, (byte)(c.T2));
                memory.WriteU8(c.S2 + 0x31u, (byte)(c.T1));
                memory.WriteU8(c.S2 + 0x19u, (byte)(c.T1));
                memory.WriteU32(c.S2 + 0x10u, c.V0);
                memory.WriteU32(c.S2 + 0x1Cu, c.A1);
                memory.WriteU32(c.S2 + 0x28u, c.A2);
                // Each record's +0x26 gets the entity's halfword at +0x24 plus one; +0x32 gets 55.
                c.V1 = memory.ReadU16(c.S6 + 0x24u);
                c.V0 = 55u;
                memory.WriteU16(c.S2 + 0x32u, (ushort)(c.V0));
                c.V0 = (int)c.S4 < 13 ? 1u : 0u;
                c.V1 = c.V1 + 1u;
                memory.WriteU16(c.S2 + 0x26u, (ushort)(c.V1));
                c.S2 = memory.ReadU32(c.S2);
                if (c.V0 == 0u) {
                    break;
                }
                c.A3 = c.A3 + 4u;
            }
            c.A3 = c.A3 + 4u;
            // Fills 14 four-byte slots from +0x84 to +0xB8 with the entity's current halfwords at
            // +2 and +6, so the history starts collapsed on the entity.
            c.S5 = c.S6 + 0x84u;
            c.S4 = 0u;
            while (true) {
                Interrupts.Poll(c, m);
                c.V0 = memory.ReadU16(c.S6 + 0x2u);
                memory.WriteU16(c.S5 + 0x0u, (ushort)(c.V0));
                c.V0 = memory.ReadU16(c.S6 + 0x6u);
                c.S4 = c.S4 + 1u;
                memory.WriteU16(c.S5 + 0x2u, (ushort)(c.V0));
                c.V0 = (int)c.S4 < 14 ? 1u : 0u;
                if (c.V0 == 0u) {
                    break;
                }
                c.S5 = c.S5 + 4u;
            }
            c.S5 = c.S5 + 4u;
            // The signed angle at +0x1E goes through rcos and rsin, and each result is multiplied
            // by 160 (v*5<<5) and stored at +8 and +0xC; the angle is kept at +0x82 and a
            // countdown of 64 at +0x80.
            c.S0 = (uint)(short)memory.ReadU16(c.S6 + 0x1Eu);
            c.S1 = c.S0;
            c.A0 = c.S0;
            c.RA = 0x801925A0u;
            SoTN_main.rcos(c, m);
            c.A0 = c.S0;
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 5;
            memory.WriteU32(c.S6 + 0x8u, c.V1);
            c.RA = 0x801925B8u;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 5;
            c.V0 = 64u;
            memory.WriteU32(c.S6 + 0xCu, c.V1);
            memory.WriteU16(c.S6 + 0x82u, (ushort)(c.S1));
            memory.WriteU16(c.S6 + 0x80u, (ushort)(c.V0));
        }
        // Steering, reached on step 1 and directly after init: move, then take the angle from this
        // entity to the one at 0x800733D8.
        c.RA = 0x801925DCu;
        MoveEntity_rbo3(c, m);
        c.A1 = 0x8007u << 16;
        c.A1 = c.A1 + 0x33D8u;
        c.A0 = c.S6;
        c.RA = 0x801925ECu;
        GetAngleBetweenEntities_rbo3(c, m);
        // GetNormalizedAngle gets A0 = 96 - countdown, A1 = current angle and A2 = target angle;
        // with the countdown at 64 the first call passes 32, and the value grows by one per call
        // as the countdown falls.
        c.A0 = 96u;
        c.V0 = c.V0 << 16;
        c.A2 = (uint)((int)(c.V0) >> (int)16);
        c.V1 = (uint)(short)memory.ReadU16(c.S6 + 0x80u);
        c.A1 = (uint)(short)memory.ReadU16(c.S6 + 0x82u);
        c.A0 = c.A0 - c.V1;
        c.RA = 0x80192608u;
        GetNormalizedAngle_rbo3(c, m);
        // The returned angle, sign-extended from 16 bits, rebuilds the velocity as 160 times
        // rcos/rsin, as in init, and becomes the new stored angle.
        c.S0 = c.V0;
        c.S1 = c.S0;
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)(c.S0) >> (int)16);
        c.A0 = c.S0;
        c.RA = 0x80192620u;
        SoTN_main.rcos(c, m);
        c.A0 = c.S0;
        c.V1 = c.V0 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 5;
        memory.WriteU32(c.S6 + 0x8u, c.V1);
        c.RA = 0x80192638u;
        SoTN_main.rsin(c, m);
        c.V1 = c.V0 << 2;
        c.V1 = c.V1 + c.V0;
        c.V0 = memory.ReadU16(c.S6 + 0x80u);
        c.V1 = c.V1 << 5;
        memory.WriteU32(c.S6 + 0xCu, c.V1);
        memory.WriteU16(c.S6 + 0x82u, (ushort)(c.S1));
        // Step advances to 2 when the decremented countdown's low 16 bits reach zero or when bit
        // 0x80 of the byte at +0x48 is set; otherwise the step stays and only the segments update.
        c.V0 = c.V0 - 1u;
        memory.WriteU16(c.S6 + 0x80u, (ushort)(c.V0));
        c.V0 = c.V0 << 16;
        if (c.V0 != 0u) {
            c.V0 = memory.ReadU8(c.S6 + 0x48u);
            c.V0 = c.V0 & 128u;
            if (c.V0 == 0u) {
                goto update_segments;
            }
        }
        c.V0 = memory.ReadU16(c.S6 + 0x2Cu);
        c.V0 = c.V0 + 1u;
        memory.WriteU16(c.S6 + 0x2Cu, (ushort)(c.V0));
        goto update_segments;
    // Step 2: move, then add the signed halfwords at 0x8007308E and 0x80073092 to the entity's +2
    // and +6 to get the point tested below.
    state_2:
        c.RA = 0x80192694u;
        MoveEntity_rbo3(c, m);
        c.A1 = (uint)(short)memory.ReadU16(c.S6 + 0x2u);
        c.V1 = 0x8007u << 16;
        c.V1 = (uint)(short)memory.ReadU16(c.V1 + 0x308Eu);
        c.A0 = (uint)(short)memory.ReadU16(c.S6 + 0x6u);
        c.V0 = 0x8007u << 16;
        c.V0 = (uint)(short)memory.ReadU16(c.V0 + 0x3092u);
        c.S1 = c.A1 + c.V1;
        c.A0 = c.A0 + c.V0;
        // Any of x < -64, y < -64, x >= 577 or y >= 321 falls through to destroy; only a point
        // inside all four bounds jumps to update_segments. For example, x = 600 fails x < 577 and
        // the entity is destroyed.
        c.V0 = (int)c.S1 < -64 ? 1u : 0u;
        if (c.V0 != 0u) {
            c.V0 = (int)c.A0 < -64 ? 1u : 0u;
        } else {
            c.V0 = (int)c.A0 < -64 ? 1u : 0u;
            if (c.V0 != 0u) {
                c.V0 = (int)c.S1 < 577 ? 1u : 0u;
            } else {
                c.V0 = (int)c.S1 < 577 ? 1u : 0u;
                if (c.V0 == 0u) {
                    c.V0 = (int)c.A0 < 321 ? 1u : 0u;
                } else {
                    c.V0 = (int)c.A0 < 321 ? 1u : 0u;
                    if (c.V0 != 0u) {
                        goto update_segments;
                    }
                }
            }
        }
    // After DestroyEntity no segment update runs; control jumps straight to the register restore.
    destroy:
        c.A0 = c.S6;
        c.RA = 0x801926E0u;
        DestroyEntity_rbo3(c, m);
        goto epilogue;
    update_segments:
        c.V0 = 0x8004u << 16;
        c.V0 = memory.ReadU32(c.V0 - 0x3668u);
        c.V0 = c.V0 & 0x7u;
        if (c.V0 != 0u) {
            c.S5 = c.S6 + 0xB8u;
        } else {
            c.S5 = c.S6 + 0xB8u;
            c.A0 = 0x614u;
            c.RA = 0x80192708u;
            PlaySfxPositional_rbo3(c, m);
        }
        // Shifts the history back one slot, from slot 13 down to slot 1. Each slot takes the
        // previous slot's two halfwords minus the halfwords at 0x80097908 and 0x8009790C. Going
        // downward reads each source before it is overwritten.
        c.S4 = 0u;
        c.A2 = 0x8009u << 16;
        c.A2 = c.A2 + 0x7908u;
        c.A1 = 0x8009u << 16;
        c.A1 = c.A1 + 0x790Cu;
        c.A0 = c.S6 + 0xBAu;
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = memory.ReadU16(c.A0 - 0x6u);
            c.V1 = memory.ReadU16(c.A2 + 0x0u);
            c.S4 = c.S4 + 1u;
            c.V0 = c.V0 - c.V1;
            memory.WriteU16(c.S5 + 0x0u, (ushort)(c.V0));
            c.V0 = memory.ReadU16(c.A0 - 0x4u);
            c.V1 = memory.ReadU16(c.A1 + 0x0u);
            c.S5 = c.S5 - 4u;
            c.V0 = c.V0 - c.V1;
            memory.WriteU16(c.A0 + 0x0u, (ushort)(c.V0));
            c.V0 = (int)c.S4 < 13 ? 1u : 0u;
            if (c.V0 == 0u) {
                break;
            }
            c.A0 = c.A0 - 4u;
        }
        c.A0 = c.A0 - 4u;
        // Slot 0 then takes the entity's current +2 and +6, and S3/S7 hold it sign-extended as the
        // previous point.
        c.S5 = c.S6 + 0x88u;
        c.S4 = 0u;
        c.A2 = memory.ReadU16(c.S6 + 0x6u);
        c.S2 = memory.ReadU32(c.S6 + 0x7Cu);
        c.V1 = memory.ReadU16(c.S6 + 0x2u);
        c.A0 = (uint)(short)memory.ReadU16(c.S6 + 0x8Au);
        c.A1 = (uint)(short)memory.ReadU16(c.S6 + 0x88u);
        c.V0 = c.A2 << 16;
        c.S7 = (uint)((int)(c.V0) >> (int)16);
        memory.WriteU16(c.S6 + 0x84u, (ushort)(c.V1));
        c.S3 = (uint)(short)memory.ReadU16(c.S6 + 0x84u);
        // Head edge: ratan2 of the vector from slot 0 to slot 1, minus 1024 (a quarter of
        // rcos/rsin's 4096 per turn), gives a perpendicular. cos*5>>12 and sin*5>>12 give an
        // offset about 5 units long, placed on either side of slot 0 at +8/+0xA and +0x14/+0x16.
        c.A0 = c.A0 - c.S7;
        memory.WriteU16(c.S6 + 0x86u, (ushort)(c.A2));
        c.A1 = c.A1 - c.S3;
        c.RA = 0x80192790u;
        SoTN_main.ratan2(c, m);
        c.S0 = c.V0 - 1024u;
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)(c.S0) >> (int)16);
        c.A0 = c.S0;
        c.RA = 0x801927A4u;
        SoTN_main.rcos(c, m);
        c.V1 = c.V0 << 2;
        c.V1 = c.V1 + c.V0;
        c.S1 = (uint)((int)(c.V1) >> (int)12);
        c.A0 = c.S0;
        c.RA = 0x801927B8u;
        SoTN_main.rsin(c, m);
        c.V1 = c.V0 << 2;
        c.V1 = c.V1 + c.V0;
        c.A0 = (uint)((int)(c.V1) >> (int)12);
        c.V0 = c.S3 + c.S1;
        memory.WriteU16(c.S2 + 0x8u, (ushort)(c.V0));
        c.V0 = c.S7 + c.A0;
        memory.WriteU16(c.S2 + 0xAu, (ushort)(c.V0));
        c.V0 = c.S3 - c.S1;
        memory.WriteU16(c.S2 + 0x14u, (ushort)(c.V0));
        c.V0 = c.S7 - c.A0;
        memory.WriteU16(c.S2 + 0x16u, (ushort)(c.V0));
        c.V0 = memory.ReadU16(c.S6 + 0x24u);
        c.FP = c.S6 + 0x8Au;
        memory.WriteU16(c.S2 + 0x26u, (ushort)(c.V0));
        // Builds 11 segments. For segment i, the midpoint of the previous point and slot i+1 is
        // halved toward zero by adding the sign bit before the shift. That midpoint is offset
        // across by (12 - i) times rcos/rsin >> 12, so the half-width falls from 12 at i = 0 to 2
        // at i = 10.
        while (true) {
            Interrupts.Poll(c, m);
            c.A0 = (uint)(short)memory.ReadU16(c.FP + 0x0u);
            c.A1 = (uint)(short)memory.ReadU16(c.S5 + 0x0u);
            c.A0 = c.A0 - c.S7;
            c.A1 = c.A1 - c.S3;
            c.RA = 0x80192804u;
            SoTN_main.ratan2(c, m);
            c.S1 = c.V0 - 1024u;
            c.S1 = c.S1 << 16;
            c.S1 = (uint)((int)(c.S1) >> (int)16);
            c.V1 = (uint)(short)memory.ReadU16(c.S5 + 0x0u);
            c.A0 = c.S1;
            c.V1 = c.V1 + c.S3;
            c.V0 = c.V1 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V0 = (uint)(short)memory.ReadU16(c.FP + 0x0u);
            c.S3 = (uint)((int)(c.V1) >> (int)1);
            c.V0 = c.V0 + c.S7;
            c.V1 = c.V0 >> 31;
            c.V0 = c.V0 + c.V1;
            c.S7 = (uint)((int)(c.V0) >> (int)1);
            c.RA = 0x80192840u;
            SoTN_main.rcos(c, m);
            c.S0 = 12u;
            c.S0 = c.S0 - c.S4;
            long b = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = (uint)(b);
            c.HI = (uint)((ulong)b >> 32);
            c.A0 = c.S1;
            c.V0 = c.LO;
            c.S1 = (uint)((int)(c.V0) >> (int)12);
            c.RA = 0x8019285Cu;
            SoTN_main.rsin(c, m);
            long b0 = (long)(int)c.S0 * (long)(int)c.V0;
            c.LO = (uint)(b0);
            c.HI = (uint)((ulong)b0 >> 32);
            c.A1 = c.S3 + c.S1;
            c.A2 = c.S3 - c.S1;
            // The far edge goes to +0x20/+0x22 and +0x2C/+0x2E of this record. After the next
            // pointer is followed, it also goes to +8/+0xA and +0x14/+0x16 of the next record, so
            // neighbouring records share an edge.
            memory.WriteU16(c.S2 + 0x20u, (ushort)(c.A1));
            memory.WriteU16(c.S2 + 0x2Cu, (ushort)(c.A2));
            c.V0 = c.LO;
            c.A0 = (uint)((int)(c.V0) >> (int)12);
            c.V1 = c.S7 + c.A0;
            c.A0 = c.S7 - c.A0;
            memory.WriteU16(c.S2 + 0x22u, (ushort)(c.V1));
            memory.WriteU16(c.S2 + 0x2Eu, (ushort)(c.A0));
            c.V0 = memory.ReadU16(c.S6 + 0x24u);
            c.S4 = c.S4 + 1u;
            memory.WriteU16(c.S2 + 0x26u, (ushort)(c.V0));
            c.S2 = memory.ReadU32(c.S2);
            c.V0 = (int)c.S4 < 11 ? 1u : 0u;
            memory.WriteU16(c.S2 + 0x8u, (ushort)(c.A1));
            memory.WriteU16(c.S2 + 0xAu, (ushort)(c.V1));
            memory.WriteU16(c.S2 + 0x14u, (ushort)(c.A2));
            memory.WriteU16(c.S2 + 0x16u, (ushort)(c.A0));
            // The raw slot, not the midpoint, becomes the previous point for the next angle.
            c.S7 = (uint)(short)memory.ReadU16(c.FP + 0x0u);
            c.FP = c.FP + 4u;
            c.S3 = (uint)(short)memory.ReadU16(c.S5 + 0x0u);
            if (c.V0 == 0u) {
                break;
            }
            c.S5 = c.S5 + 4u;
        }
        // S5 now points at slot 12; the last built record's far edge collapses onto that single
        // point, giving a pointed tail.
        c.S5 = c.S5 + 4u;
        c.V0 = memory.ReadU16(c.S5 + 0x0u);
        memory.WriteU16(c.S2 + 0x20u, (ushort)(c.V0));
        memory.WriteU16(c.S2 + 0x14u, (ushort)(c.V0));
        c.V0 = memory.ReadU16(c.S5 + 0x2u);
        memory.WriteU16(c.S2 + 0x2Eu, (ushort)(c.V0));
        memory.WriteU16(c.S2 + 0x22u, (ushort)(c.V0));
        c.V0 = memory.ReadU16(c.S6 + 0x24u);
        // From that record to the end of the list, marked by a null next pointer, +0x32 is set to
        // 8; earlier records keep the 55 from init.
        if (c.S2 == 0u) {
            memory.WriteU16(c.S2 + 0x26u, (ushort)(c.V0));
        } else {
            memory.WriteU16(c.S2 + 0x26u, (ushort)(c.V0));
            c.V0 = 8u;
            do {
                Interrupts.Poll(c, m);
                memory.WriteU16(c.S2 + 0x32u, (ushort)(c.V0));
                c.S2 = memory.ReadU32(c.S2);
            } while (c.S2 != 0u);
        }
        // Every record's byte pairs +0x25/+0xD and +0x31/+0x19 swap between 208 and 192 according
        // to bit 0 of the word at 0x8003C998.
        c.S2 = memory.ReadU32(c.S6 + 0x7Cu);
        if (c.S2 == 0u) {
            c.A0 = 208u;
        } else {
            c.A0 = 208u;
            c.V1 = 192u;
            do {
                Interrupts.Poll(c, m);
                c.V0 = 0x8004u << 16;
                c.V0 = memory.ReadU32(c.V0 - 0x3668u);
                c.V0 = c.V0 & 1u;
                if (c.V0 != 0u) {
                    memory.WriteU8(c.S2 + 0x25u, (byte)(c.A0));
                    memory.WriteU8(c.S2 + 0xDu, (byte)(c.A0));
                    memory.WriteU8(c.S2 + 0x31u, (byte)(c.V1));
                    memory.WriteU8(c.S2 + 0x19u, (byte)(c.V1));
                } else {
                    memory.WriteU8(c.S2 + 0x25u, (byte)(c.V1));
                    memory.WriteU8(c.S2 + 0xDu, (byte)(c.V1));
                    memory.WriteU8(c.S2 + 0x31u, (byte)(c.A0));
                    memory.WriteU8(c.S2 + 0x19u, (byte)(c.A0));
                }
                c.S2 = memory.ReadU32(c.S2);
            } while (c.S2 != 0u);
        }
    // Restores the saved registers and the frame; every path, destroy included, ends here.
    epilogue:
        c.RA = memory.ReadU32(c.SP + 0x3Cu);
        c.FP = memory.ReadU32(c.SP + 0x38u);
        c.S7 = memory.ReadU32(c.SP + 0x34u);
        c.S6 = memory.ReadU32(c.SP + 0x30u);
        c.S5 = memory.ReadU32(c.SP + 0x2Cu);
        c.S4 = memory.ReadU32(c.SP + 0x28u);
        c.S3 = memory.ReadU32(c.SP + 0x24u);
        c.S2 = memory.ReadU32(c.SP + 0x20u);
        c.S1 = memory.ReadU32(c.SP + 0x1Cu);
        c.S0 = memory.ReadU32(c.SP + 0x18u);
        c.SP = c.SP + 0x40u;
    }
    /// <summary>
    /// S0 holds the entity pointer for the whole call. Step at +0x2C: 0 initializes, 1 runs the
    /// motion code, and any other value returns at once.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_80192998(CpuContext c, IMemory m) {
        var memory = (PSMemory)m;

        c.SP -= 0x18u;
        memory.WriteU32(c.SP + 0x10u, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 0x14u, c.RA);
        c.V1 = memory.ReadU16(c.S0 + 0x2Cu);
        if (c.V1 == 0u) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            if (c.V1 != c.V0) {
                goto skip_0;
            }
            goto state_1;
        }
        c.A0 = 0x8018u << 16;
        c.A0 = c.A0 + 0x42Cu;
        c.RA = 0x801929D8u;
        InitializeEntity_rbo3(c, m);
        // The low four bits of the halfword at +0x30 pick a 12-byte entry at 0x8018071C + 12*i
        // (i*3<<2), e.g. i = 3 gives offset 36.
        c.A0 = memory.ReadU16(c.S0 + 0x30u);
        c.V0 = 0x8018u << 16;
        c.V0 = c.V0 + 0x71Cu;
        c.A0 = c.A0 & 15u;
        c.V1 = c.A0 << 1;
        c.V1 = c.V1 + c.A0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        // Entry fields as used: the +4 halfword plus 0x2E0 goes to +0x16, the +6 byte to +0x18,
        // the +0 and +2 halfwords to +0x54 and +0x5A, and the +8 word to +0x80, later passed to
        // AnimateEntity.
        c.V0 = memory.ReadU16(c.V1 + 0x4u);
        c.V0 = c.V0 + 0x2E0u;
        memory.WriteU16(c.S0 + 0x16u, (ushort)(c.V0));
        c.V0 = memory.ReadU8(c.V1 + 0x6u);
        memory.WriteU8(c.S0 + 0x18u, (byte)(c.V0));
        c.V0 = memory.ReadU16(c.V1 + 0x0u);
        memory.WriteU16(c.S0 + 0x54u, (ushort)(c.V0));
        c.V0 = memory.ReadU16(c.V1 + 0x2u);
        memory.WriteU16(c.S0 + 0x5Au, (ushort)(c.V0));
        c.V0 = memory.ReadU32(c.V1 + 0x8u);
        c.V1 = memory.ReadU16(c.S0 + 0x30u);
        // Step becomes the table index plus one, so only index 0 reaches state 1 on later calls;
        // any other index gives a step that returns at once.
        c.A0 = c.A0 + 1u;
        memory.WriteU16(c.S0 + 0x2Cu, (ushort)(c.A0));
        memory.WriteU32(c.S0 + 0x80u, c.V0);
        // A nonzero high byte of +0x30 is stored at +0x24; a zero high byte leaves +0x24
        // unchanged.
        c.V0 = c.V1 & 0xFF00u;
        if (c.V0 == 0u) {
            c.V0 = c.V0 >> 8;
        } else {
            c.V0 = c.V0 >> 8;
            memory.WriteU16(c.S0 + 0x24u, (ushort)(c.V0));
        }
        // If bits 4-7 of +0x30 are nonzero, the table values at +0x16 and +0x18 are replaced by
        // 33183 and 16, and +0x14 is set to 1.
        c.V0 = memory.ReadU16(c.S0 + 0x30u);
        c.V0 = c.V0 & 0xF0u;
        if (c.V0 == 0u) {
            c.V0 = 33183u;
            goto skip_0;
        }
        c.V0 = 33183u;
        memory.WriteU16(c.S0 + 0x16u, (ushort)(c.V0));
        c.V0 = 16u;
        memory.WriteU8(c.S0 + 0x18u, (byte)(c.V0));
        c.V0 = 1u;
        memory.WriteU16(c.S0 + 0x14u, (ushort)(c.V0));
        goto skip_0;
    state_1:
        c.V0 = memory.ReadU16(c.S0 + 0x2Eu);
        if (c.V0 != 0u) {
            c.V0 = 8u;
        } else {
            c.V0 = 8u;
            memory.WriteU8(c.S0 + 0x19u, (byte)(c.V0));
            c.V0 = 192u;
            memory.WriteU8(c.S0 + 0x6Cu, (byte)(c.V0));
            c.RA = 0x80192A9Cu;
            // +0x14 becomes a random 0 or 1; the word at +8 becomes (Random << 8) - 0x8000, e.g.
            // 0x40 gives -0x4000; +0xC starts at 0xFFFF4000.
            Random_rbo3(c, m);
            c.V0 = c.V0 & 1u;
            memory.WriteU16(c.S0 + 0x14u, (ushort)(c.V0));
            c.RA = 0x80192AA8u;
            Random_rbo3(c, m);
            c.A0 = 0xFFFFu << 16;
            c.A0 = c.A0 | 0x4000u;
            c.V0 = c.V0 << 8;
            c.V1 = 0xFFFFu << 16;
            c.V1 += 0x8000u;
            c.V0 = c.V0 + c.V1;
            memory.WriteU32(c.S0 + 0x8u, c.V0);
            memory.WriteU32(c.S0 + 0xCu, c.A0);
            c.RA = 0x80192AC8u;
            // +0x8C gets -(Random << 4) - 0x4000, and this value is added to +0xC on every call in
            // state 1.
            Random_rbo3(c, m);
            c.V0 = c.V0 << 4;
            c.V0 = 0u - c.V0;
            c.V1 = memory.ReadU16(c.S0 + 0x2Eu);
            c.V0 = c.V0 - 0x4000u;
            memory.WriteU32(c.S0 + 0x8Cu, c.V0);
            c.V1 = c.V1 + 1u;
            memory.WriteU16(c.S0 + 0x2Eu, (ushort)(c.V1));
        }
        c.RA = 0x80192AECu;
        MoveEntity_rbo3(c, m);
        c.A0 = memory.ReadU32(c.S0 + 0x80u);
        c.V0 = memory.ReadU32(c.S0 + 0xCu);
        c.A1 = memory.ReadU32(c.S0 + 0x8Cu);
        c.V1 = memory.ReadU8(c.S0 + 0x6Cu);
        c.V0 = c.V0 + c.A1;
        // Adding 255 to the byte at +0x6C decrements it by one modulo 256, so 192 becomes 191 on
        // the first call.
        c.V1 = c.V1 + 255u;
        c.A1 = c.S0;
        memory.WriteU32(c.S0 + 0xCu, c.V0);
        memory.WriteU8(c.S0 + 0x6Cu, (byte)(c.V1));
        c.RA = 0x80192B14u;
        // AnimateEntity gets the word at +0x80 in A0 and the entity in A1; a zero result destroys
        // the entity.
        AnimateEntity_rbo3(c, m);
        if (c.V0 == 0u) {
            c.A0 = c.S0;
            c.RA = 0x80192B24u;
            DestroyEntity_rbo3(c, m);
        }
    skip_0:
        c.RA = memory.ReadU32(c.SP + 20u);
        c.S0 = memory.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_80192B38(CpuContext c, IMemory m) {
        // Passes the same context and memory to RandoPatch, which does all of this routine's work.
        RandoPatch.func_us_80192B38(c, m);
   }
}
