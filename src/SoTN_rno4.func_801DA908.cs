/*
 * Two per-call entity routines run against a saved register context and emulated memory, each
 * taking the entity address in A0 and reading and writing its fields at fixed offsets.
 * func_801DA908 saves S0–S5 and RA in a 0x30-byte frame and calls func_801CE23C(8) when flag bit
 * 0x100 is set. It then uses the halfword at entity+0x2C as an index into a table of code
 * addresses and runs the matching case. Its cases initialize the entity, face the player, animate,
 * play positional sounds and spawn a child at entity+0xBC, and the last one spawns up to six
 * entities of type 0x59 and destroys itself. func_801DADF0 reads the fields that spawn loop writes
 * (+0x30, +0x83, +0x8, +0x14).
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_rno4 {
    /// <summary>
    /// State-machine step for one entity whose address stays in S1 for the whole call. Steps of 9
    /// or more skip every case and only run the epilogue.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801DA908(CpuContext c, IMemory m) {
        // The cast throws InvalidCastException if m is not a PSMemory.
        PSMemory ps = (PSMemory)m;
        // Frame slots are S0 at +0x10, S1 +0x14, S2 +0x18, S3 +0x1C, S4 +0x20, S5 +0x24 and RA
        // +0x28; the epilogue reads the same slots, so both must change together.
        c.SP -= 0x30;
        ps.WriteU32(c.SP + 0x14, c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 0x28, c.RA);
        ps.WriteU32(c.SP + 0x24, c.S5);
        ps.WriteU32(c.SP + 0x20, c.S4);
        ps.WriteU32(c.SP + 0x1C, c.S3);
        ps.WriteU32(c.SP + 0x18, c.S2);
        ps.WriteU32(c.SP + 0x10, c.S0);
        // The flag test and its func_801CE23C(8) call run before the step is read, so the dispatch
        // below sees any change that call makes to the entity.
        c.V0 = ps.ReadU32(c.S1 + 0x34);
        c.V0 = c.V0 & 0x100;
        if (c.V0 != 0) {
            c.A0 = 0x8;
            c.RA = 0x801DA948;
            func_801CE23C(c, m);
        }
        c.V1 = ps.ReadU16(c.S1 + 0x2C);
        // Unsigned compare, so only 0 to 8 reach the table.
        c.V0 = (uint)(c.V1 < 9 ? 1 : 0);
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            // Entries are four bytes wide, so step 3 reads the word at table base + 12. That word
            // is matched against the case labels, and any other value goes to Dispatcher.Call.
            c.V0 = c.V1 << 2;
            c.At = 2149318656;
            c.At = c.At + c.V0;
            c.V0 = ps.ReadU32(c.At + 0x4808);
            switch(c.V0) {
                case 0x801DA974:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 3092;
                c.RA = 0x801DA984;
                RNO4_InitializeEntity(c, m);
                c.A0 = 0x4;
                // +0x81 starts at 80 here; the spawn case later overwrites it from an eight-entry
                // byte table.
                c.V0 = 80;
                ps.WriteU8(c.S1 + 0x81, (byte)c.V0);
                // Calls through a function pointer loaded from memory, with A0 = 4 and A1 = 1.
                c.V0 = 2147745792;
                c.V0 = ps.ReadU32(c.V0 - 0x3848);
                c.A1 = 0x1;
                c.RA = 0x801DA9A4;
                Dispatcher.Call(c, m, c.V0);
                // Sign-extends the low 16 bits, so 0x0000FFFF becomes 0xFFFFFFFF. That value
                // matches -1 and destroys the entity instead of claiming a record.
                c.V0 = c.V0 << 16;
                c.A1 = (uint)((int)c.V0 >> 16);
                c.V0 = 0xFFFFFFFF;
                if (c.A1 == c.V0) {
                    c.V0 = c.A1 << 1;
                    c.A0 = c.S1;
                    c.RA = 0x801DADC8;
                    DestroyEntity_rno4(c, m);
                    break;
                }
                // The shifts and adds compute A1 × 52 as ((A1·2 + A1)·4 + A1)·4. For A1 = 2 this
                // gives 104, the byte offset of record 2 in an array of 52-byte records.
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936;
                c.V1 = c.V1 + 0x6FEC;
                c.S0 = c.V0 + c.V1;
                c.A0 = c.S0;
                c.V0 = ps.ReadU32(c.S1 + 0x34);
                c.V1 = 0x800000;
                // Stores the index at +0x64 and the record address at +0x7C, and ORs flag 0x800000
                // into +0x34. The dimming case later reaches the record through +0x7C.
                ps.WriteU32(c.S1 + 0x64, c.A1);
                ps.WriteU32(c.S1 + 0x7C, c.S0);
                c.V0 = c.V0 | c.V1;
                ps.WriteU32(c.S1 + 0x34, c.V0);
                c.RA = 0x801DA9F4;
                RNO4_UnkPolyFunc2(c, m);
                c.V0 = 0x12;
                // Writes fixed values into the record. Its +0x26 gets entity +0x24 plus one, so 5
                // becomes 6.
                ps.WriteU16(c.S0 + 0x1A, (ushort)c.V0);
                c.V0 = 0x216;
                ps.WriteU16(c.S0 + 0x0E, (ushort)c.V0);
                c.V0 = 0xC0;
                ps.WriteU8(c.S0 + 0x24, (byte)c.V0);
                ps.WriteU8(c.S0 + 0x0C, (byte)c.V0);
                c.V0 = 0xFF;
                ps.WriteU8(c.S0 + 0x30, (byte)c.V0);
                ps.WriteU8(c.S0 + 0x18, (byte)c.V0);
                c.V0 = 0x40;
                ps.WriteU8(c.S0 + 0x19, (byte)0);
                ps.WriteU8(c.S0 + 0x0D, (byte)0);
                ps.WriteU8(c.S0 + 0x31, (byte)c.V0);
                ps.WriteU8(c.S0 + 0x25, (byte)c.V0);
                c.V0 = ps.ReadU16(c.S1 + 0x24);
                c.V1 = 0x8;
                ps.WriteU16(c.S0 + 0x32, (ushort)c.V1);
                c.V0 = c.V0 + 0x1;
                ps.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                break;
                case 0x801DAA48:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 0x29F0;
                c.RA = 0x801DAA58;
                // A nonzero result from the collision check calls func_801CE23C(2); a zero result
                // leaves the step unchanged, so the check runs again on the next call.
                RNO4_UnkCollisionFunc3(c, m);
                if (c.V0 == 0) {
                    break;
                }
                c.A0 = 0x2;
                c.RA = 0x801DAA68;
                func_801CE23C(c, m);
                break;
                case 0x801DAA70:
                c.RA = 0x801DAA78;
                RNO4_GetSideToPlayer(c, m);
                // Inverts bit 0 of the side result before storing it as the facing halfword at
                // +0x14: a result of 0 stores 1, and a result of 1 stores 0.
                c.V0 = c.V0 & 1;
                c.V0 = c.V0 ^ 1;
                ps.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                c.A0 = 2149056512;
                c.A0 = c.A0 + 0x2A40;
                c.A1 = c.S1;
                c.RA = 0x801DAA94;
                RNO4_AnimateEntity(c, m);
                c.RA = 0x801DAA9C;
                RNO4_GetDistanceToPlayerX(c, m);
                // Signed compare: a horizontal distance below 0x70 (112) calls func_801CE23C(4),
                // and 112 or more stays in this case.
                c.V0 = (uint)((int)c.V0 < 0x70 ? 1 : 0);
                if (c.V0 == 0) {
                    break;
                }
                c.A0 = 0x4;
                c.RA = 0x801DAAB0;
                func_801CE23C(c, m);
                break;
                case 0x801DAAB8:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 0x2A08;
                c.A1 = c.S1;
                c.RA = 0x801DAAC8;
                RNO4_AnimateEntity(c, m);
                // Facing is refreshed only when RNO4_AnimateEntity returns 0.
                if (c.V0 == 0) {
                    c.RA = 0x801DAAD8;
                    RNO4_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 1;
                    c.V0 = c.V0 ^ 1;
                    ps.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                }
                // +0x80 copies the low byte of facing. +0x8 then gets 0x8000 when +0x80 is nonzero
                // and 0xFFFF8000 (−0x8000) otherwise.
                c.V0 = ps.ReadU8(c.S1 + 0x14);
                ps.WriteU8(c.S1 + 0x80, (byte)c.V0);
                c.V0 = ps.ReadU8(c.S1 + 0x80);
                if (c.V0 != 0) {
                    c.V0 = 0x8000;
                } else {
                    c.V0 = 0x8000;
                    c.V0 = 0xFFFF8000;
                }
                ps.WriteU32(c.S1 + 0x8, c.V0);
                c.RA = 0x801DAB0C;
                RNO4_GetDistanceToPlayerX(c, m);
                // A distance under 0x4C (76) writes 4 directly to the step at +0x2C; from 76
                // upward the step is left alone.
                c.V0 = (uint)((int)c.V0 < 0x4C ? 1 : 0);
                if (c.V0 == 0) {
                    c.V0 = 0x4;
                } else {
                    c.V0 = 0x4;
                    ps.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                }
                // func_801DA638 runs on every pass through this case, whether or not the step was
                // written.
                c.RA = 0x801DAB90;
                func_801DA638(c, m);
                break;
                case 0x801DAB20:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 0x2A18;
                c.A1 = c.S1;
                c.RA = 0x801DAB30;
                RNO4_AnimateEntity(c, m);
                if (c.V0 == 0) {
                    c.RA = 0x801DAB40;
                    RNO4_GetSideToPlayer(c, m);
                    c.V0 = c.V0 & 1;
                    c.V0 = c.V0 ^ 1;
                    ps.WriteU16(c.S1 + 0x14, (ushort)c.V0);
                }
                c.V0 = ps.ReadU8(c.S1 + 0x14);
                // +0x80 holds the inverted facing here, so for the same facing the sign of +0x8 is
                // the opposite of the previous case.
                c.V0 = c.V0 ^ 1;
                ps.WriteU8(c.S1 + 0x80, (byte)c.V0);
                c.V0 = ps.ReadU8(c.S1 + 0x80);
                if (c.V0 != 0) {
                    c.V0 = 0x8000;
                } else {
                    c.V0 = 0x8000;
                    c.V0 = 0xFFFF8000;
                }
                ps.WriteU32(c.S1 + 0x8, c.V0);
                c.RA = 0x801DAB78;
                RNO4_GetDistanceToPlayerX(c, m);
                // The test is reversed here: a distance of 0x5D (93) or more writes 3 to +0x2C,
                // and below 93 nothing changes.
                c.V0 = (uint)((int)c.V0 < 0x5D ? 1 : 0);
                if (c.V0 != 0) {
                    c.V0 = 0x3;
                } else {
                    c.V0 = 0x3;
                    ps.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
                }
                c.RA = 0x801DAB90;
                func_801DA638(c, m);
                break;
                case 0x801DAB98:
                c.A0 = 2149056512;
                c.A0 = c.A0 + 0x2A4C;
                c.A1 = c.S1;
                c.RA = 0x801DABA8;
                RNO4_AnimateEntity(c, m);
                // When the animation returns 0, this clears byte +0x88 and calls func_801CE23C(7).
                if (c.V0 == 0) {
                    ps.WriteU8(c.S1 + 0x88, (byte)0);
                    c.A0 = 0x7;
                    c.RA = 0x801DABBC;
                    func_801CE23C(c, m);
                }
                // Sound 0x614 plays on any call where the word at +0x50 equals 2, including a call
                // that just took the branch above.
                c.V1 = ps.ReadU32(c.S1 + 0x50);
                c.V0 = 0x2;
                if (c.V1 != c.V0) {
                    break;
                }
                c.A0 = 0x614;
                c.RA = 0x801DABD4;
                RNO4_PlaySfxPositional(c, m);
                break;
                case 0x801DABDC:
                // Sub-step at +0x2E: 0 spawns the child, 1 dims the record, and 2 or more does
                // neither.
                c.V1 = ps.ReadU16(c.S1 + 0x2E);
                if (c.V1 == 0) {
                    c.V0 = 0x1;
                    // S0 is entity+0xBC, so the write to +0xBE below is the child's +0x2. It
                    // shifts by +10 when facing is nonzero and by −10 otherwise, and the child's
                    // +0x6 drops by 4.
                    c.S0 = c.S1 + 0xBC;
                    c.A0 = 0x57;
                    c.A1 = c.S1;
                    c.A2 = c.S0;
                    c.RA = 0x801DAC10;
                    RNO4_CreateEntityFromEntity(c, m);
                    c.V0 = ps.ReadU16(c.S1 + 0x14);
                    if (c.V0 != 0) {
                        c.V0 = ps.ReadU16(c.S1 + 0xBE);
                        c.V0 = c.V0 + 0xA;
                    } else {
                        c.V0 = ps.ReadU16(c.S1 + 0xBE);
                        c.V0 = c.V0 - 0xA;
                    }
                    ps.WriteU16(c.S1 + 0xBE, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.S0 + 0x6);
                    c.V0 = c.V0 - 0x4;
                    ps.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.S1 + 0x14);
                    ps.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.S1 + 0x2E);
                    // Incrementing the sub-step means the spawn runs only once.
                    c.V0 = c.V0 + 0x1;
                    ps.WriteU16(c.S1 + 0x2E, (ushort)c.V0);
                } else {
                    c.V0 = 0x1;
                    if (c.V1 == c.V0) {
                        c.A0 = ps.ReadU32(c.S1 + 0x7C);
                        c.A1 = 0x5;
                        c.RA = 0x801DAC78;
                        // Each call with the sub-step at 1 dims the record at +0x7C by 5.
                        RNO4_PrimDecreaseBrightness(c, m);
                    }
                }
                c.RA = 0x801DAC80;
                func_801DA6D8(c, m);
                c.A0 = 2149056512;
                c.A0 = c.A0 + 0x2A90;
                c.A1 = c.S1;
                c.RA = 0x801DAC90;
                RNO4_AnimateEntity(c, m);
                // While the animation returns nonzero, the case ends here.
                if (c.V0 != 0) {
                    c.V0 = 0x8;
                    break;
                }
                c.V0 = 0x8;
                c.S0 = ps.ReadU32(c.S1 + 0x7C);
                ps.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                // Increments byte counter +0x82 and masks it to 0–7 to pick a byte for +0x81. For
                // example, 7 becomes 8 and picks index 0, and 255 wraps to 0, which keeps the
                // eight-step cycle.
                c.V0 = ps.ReadU8(c.S1 + 0x82);
                c.V0 = c.V0 + 0x1;
                ps.WriteU8(c.S1 + 0x82, (byte)c.V0);
                c.V0 = c.V0 & 0x7;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU8(c.At + 0x2B38);
                c.A0 = 0x4;
                ps.WriteU8(c.S1 + 0x81, (byte)c.V0);
                c.RA = 0x801DACD0;
                func_801CE23C(c, m);
                break;
                case 0x801DACD8:
                // S2 is the spawn index (0–5). S4 is a byte offset into one halfword table and S3
                // a pointer into another; both advance by 2 per spawn.
                c.S2 = 0x0;
                c.S5 = 2148007936;
                c.S5 = c.S5 - 0x27A8;
                c.S4 = 0x0;
                c.S3 = 2149056512;
                c.S3 = c.S3 + 0x2B18;
                while (true) {
                    // Polls interrupts once per iteration.
                    Interrupts.Poll(c, m);
                    c.A0 = c.S5;
                    c.A1 = c.S5 + 0x1780;
                    c.RA = 0x801DACFC;
                    // Asks for a free entity between S5 and S5+0x1780. A zero result stops
                    // spawning early, but the sound and self-destroy below still run.
                    RNO4_AllocEntity(c, m);
                    c.S0 = c.V0;
                    if (c.S0 == 0) {
                        c.A0 = 0x59;
                        break;
                    }
                    c.A0 = 0x59;
                    c.A1 = c.S0;
                    c.RA = 0x801DAD10;
                    RNO4_CreateEntityFromCurrentEntity(c, m);
                    // Each spawn gets its index at +0x30, the parent's facing at +0x14, and a
                    // countdown byte from a table at +0x83.
                    c.V0 = ps.ReadU16(c.S1 + 0x14);
                    ps.WriteU16(c.S0 + 0x30, (ushort)c.S2);
                    ps.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                    c.At = 2149056512;
                    c.At = c.At + c.S2;
                    c.V0 = ps.ReadU8(c.At + 0x2AD0);
                    ps.WriteU8(c.S0 + 0x83, (byte)c.V0);
                    c.V0 = ps.ReadU16(c.S1 + 0x14);
                    // The X offset from the table at S3 is subtracted when facing is nonzero and
                    // added otherwise.
                    if (c.V0 != 0) {
                        c.V0 = ps.ReadU16(c.S0 + 0x2);
                        c.V1 = ps.ReadU16(c.S3 + 0x0);
                        c.V0 = c.V0 - c.V1;
                    } else {
                        c.V0 = ps.ReadU16(c.S0 + 0x2);
                        c.V1 = ps.ReadU16(c.S3 + 0x0);
                        c.V0 = c.V0 + c.V1;
                    }
                    ps.WriteU16(c.S0 + 0x2, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.S0 + 0x6);
                    c.At = 2149056512;
                    c.At = c.At + c.S4;
                    c.V1 = ps.ReadU16(c.At + 0x2B28);
                    c.S4 = c.S4 + 2;
                    c.V0 = c.V0 + c.V1;
                    c.V1 = c.S2 << 2;
                    ps.WriteU16(c.S0 + 0x6, (ushort)c.V0);
                    c.At = 2149056512;
                    c.At = c.At + c.V1;
                    // Words from two tables indexed by S2·4 go to +0x8 and +0xC; index 3 reads
                    // offset 12.
                    c.V0 = ps.ReadU32(c.At + 0x2AD8);
                    ps.WriteU32(c.S0 + 0x8, c.V0);
                    c.At = 2149056512;
                    c.At = c.At + c.V1;
                    c.V0 = ps.ReadU32(c.At + 0x2AF8);
                    c.S2 = c.S2 + 1;
                    ps.WriteU32(c.S0 + 0xC, c.V0);
                    // The loop ends after index 5, so there are at most six spawns.
                    c.V0 = (uint)((int)c.S2 < 0x6 ? 1 : 0);
                    c.S3 = c.S3 + 2;
                    if (c.V0 == 0) {
                        break;
                    }
                }
                // Sound 0x62A and self-destroy follow no matter how many spawns succeeded.
                c.A0 = 0x62A;
                c.RA = 0x801DADC0;
                RNO4_PlaySfxPositional(c, m);
                c.A0 = c.S1;
                c.RA = 0x801DADC8;
                DestroyEntity_rno4(c, m);
                break;
                // A no-op case that falls through to the epilogue.
                case 0x801DADC8:
                break;
                default:
                    // Unmatched table words are called through the dispatcher, which then returns
                    // straight away without running the epilogue below.
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }
        // Restores the registers from the slots written at entry and pops the 0x30-byte frame.
        c.RA = ps.ReadU32(c.SP + 0x28);
        c.S5 = ps.ReadU32(c.SP + 0x24);
        c.S4 = ps.ReadU32(c.SP + 0x20);
        c.S3 = ps.ReadU32(c.SP + 0x1C);
        c.S2 = ps.ReadU32(c.SP + 0x18);
        c.S1 = ps.ReadU32(c.SP + 0x14);
        c.S0 = ps.ReadU32(c.SP + 0x10);
        c.SP = (uint)(c.SP + 0x30);
        return;
    }
    /// <summary>
    /// Per-call update keyed on the step at +0x2C: step 0 initializes, and any other step runs a
    /// countdown. A 0x18-byte frame holds S0 and RA.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801DADF0(CpuContext c, IMemory m) {
        PSMemory ps = (PSMemory)m;
        c.SP -= 0x18;
        ps.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 0x14, c.RA);
        c.V0 = ps.ReadU16(c.S0 + 0x2C);
        if (c.V0 != 0) {
            // Decrements the byte at +0x83 and masks it to eight bits. Reaching 0 (from 1) sets
            // +0x26 to 2, stores a fixed address at +0x28, and clears +0x30 and the step. A timer
            // already at 0 wraps to 255 and takes the other branch.
            c.V0 = ps.ReadU8(c.S0 + 0x83);
            c.V0 = c.V0 - 0x1;
            ps.WriteU8(c.S0 + 0x83, (byte)c.V0);
            c.V0 = c.V0 & 255;
            if (c.V0 == 0) {
                c.V0 = 0x2;
                ps.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                c.V0 = 2149384192;
                c.V0 = c.V0 - 0x770;
                ps.WriteU32(c.S0 + 0x28, c.V0);
                ps.WriteU16(c.S0 + 0x30, (ushort)0);
                ps.WriteU16(c.S0 + 0x2C, (ushort)0);
            } else {
                c.V0 = 0x2;
                // Otherwise +0x1E grows by a halfword picked by +0x30·2 (index 4 reads offset 8).
                // RNO4_FallEntity then runs, and a fixed address is called through the dispatcher.
                c.V0 = ps.ReadU16(c.S0 + 0x30);
                c.V1 = ps.ReadU16(c.S0 + 0x1E);
                c.V0 = c.V0 << 1;
                c.At = 2149056512;
                c.At = c.At + c.V0;
                c.V0 = ps.ReadU16(c.At + 0x2AC0);
                c.V1 = c.V1 + c.V0;
                ps.WriteU16(c.S0 + 0x1E, (ushort)c.V1);
                c.RA = 0x801DAE54;
                RNO4_FallEntity(c, m);
                c.RA = 0x801DAE5C;
                Dispatcher.Call(c, m, 2149374384);
            }
        } else {
            c.A0 = 2149056512;
            c.A0 = c.A0 + 3092;
            c.RA = 0x801DAE90;
            RNO4_InitializeEntity(c, m);
            // On the init path, flags 0xC0202000 are ORed into +0x34, +0x19 becomes 4, +0x3C is
            // cleared, and +0x56 gets the index + 0x1D (index 3 gives 0x20).
            c.A0 = 0xC0202000;
            c.V0 = ps.ReadU32(c.S0 + 0x34);
            c.V1 = 0x4;
            ps.WriteU8(c.S0 + 0x19, (byte)c.V1);
            c.V1 = ps.ReadU16(c.S0 + 0x14);
            c.V0 = c.V0 | c.A0;
            ps.WriteU32(c.S0 + 0x34, c.V0);
            c.V0 = ps.ReadU16(c.S0 + 0x30);
            ps.WriteU16(c.S0 + 0x3C, (ushort)0);
            c.V0 = c.V0 + 0x1D;
            // Both branches write +0x56; only a nonzero facing also negates +0x8, turning 0x8000
            // into 0xFFFF8000.
            if (c.V1 == 0) {
                ps.WriteU16(c.S0 + 0x56, (ushort)c.V0);
            } else {
                ps.WriteU16(c.S0 + 0x56, (ushort)c.V0);
                c.V0 = ps.ReadU32(c.S0 + 0x8);
                c.V0 = 0 - c.V0;
                ps.WriteU32(c.S0 + 0x8, c.V0);
            }
        }
        // Restores RA and S0 and pops the frame.
        c.RA = ps.ReadU32(c.SP + 0x14);
        c.S0 = ps.ReadU32(c.SP + 0x10);
        c.SP = (uint)(c.SP + 0x18);
        return;
    }
};
