/*
 * Runs per-frame updates for three kinds of entities held in emulated memory, working through the
 * CpuContext registers: A0 carries the entity address in, V0 carries results back from called
 * routines, and each method saves its S registers and RA on the emulated stack and restores them
 * at its end. The orb and blood routines treat the halfword at entity +0x2C as a phase, setting up
 * on 0 and updating on 1. Both get an index from a routine reached through a function pointer,
 * store it at +0x64, and fill 52-byte records at 0x80086FEC + 52 * index. Both write the halfwords
 * at 0x80072F76 and 0x80072F78 when the entity's byte +0x48 is nonzero, and both end through the
 * routine at 0x801A4E98. The foreground routine copies a 20-byte parameter entry into the entity
 * once and animates it every frame.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_rbo2 {
        // Soul steal orb
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO2_EntitySoulStealOrb(CpuContext c, IMemory m) {
            // Reserves a 0x20-byte frame on the emulated stack and saves S0, S1 and RA in it, and
            // Exit restores them. S1 keeps the entity pointer from A0 for the whole routine
            // because A0 is reloaded with other arguments before the calls.
            PSMemory memory = (PSMemory) m;
            c.SP -= 0x20;
            memory.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0;
            memory.WriteU32(c.SP + 0x18, c.RA);
            memory.WriteU32(c.SP + 0x10, c.S0);
            // The halfword at +0x2C selects the phase: 0 runs the setup below, 1 runs Active with
            // V1 = 16 as the tick count to compare against, and any other value returns without
            // changes.
            c.V1 = memory.ReadU16(c.S1 + 0x2C);
            if (c.V1 == 0) {
                c.V0 = 0x1;
            } else {
                c.V0 = 0x1;
                if (c.V1 == c.V0) {
                    c.V1 = 0x10;
                    goto Active;
                }
                c.V1 = 0x10;
                goto Exit;
            }
            // Setup calls the routine whose address is stored at 0x8003C7B8, with A0 = 4 and A1 =
            // 1. The low 16 bits of V0, sign-extended, become a record index, and -1 (0xFFFF)
            // sends the entity straight to Destroy.
            c.A0 = 0x4;
            c.V0 = 0x80040000;
            c.V0 = memory.ReadU32(c.V0 - 0x3848);
            c.A1 = 0x1;
            c.RA = 0x801ABEE8;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S0 = (uint)((int) c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.S0 == c.V0) {
                goto Destroy;
            }
            // RBO2_InitializeEntity receives the descriptor address 0x80180434 in A0, the same one
            // EntityEnemyBlood passes.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x434;
            c.RA = 0x801ABF0C;
            RBO2_InitializeEntity(c, m);
            c.A0 = c.S1;
            c.A1 = 0x80070000;
            c.A1 = c.A1 + 0x33D8;
            // V0 = index * 52, built as ((2i + i) * 4 + i) * 4; for index 3 that is 9, 39, 156.
            // 0x8008701E + 52*i is offset 0x32 of record i in the array at 0x80086FEC that Move
            // fills, and it gets 8 here.
            c.V0 = c.S0 << 1;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x8;
            c.At = 0x80080000;
            c.At = c.At + c.V0;
            memory.WriteU16(c.At + 0x701E, (ushort) c.V1);
            // Stores the index at +0x64 so later frames find the same record, clears +0x54 and
            // sets bit 0x800000 in the flag word at +0x34.
            c.V0 = memory.ReadU32(c.S1 + 0x34);
            c.V1 = 0x800000;
            memory.WriteU32(c.S1 + 0x64, c.S0);
            memory.WriteU16(c.S1 + 0x54, (ushort) 0);
            c.V0 = c.V0 | c.V1;
            memory.WriteU32(c.S1 + 0x34, c.V0);
            c.RA = 0x801ABF58;
            // A0 still holds the entity and A1 the address 0x800733D8 loaded before the index
            // math; the returned angle is kept in S0.
            RBO2_GetAngleBetweenEntities(c, m);
            c.S0 = c.V0;
            // A2 is 1 when the entity's signed +0x6 is below 113, and V1 is 1 when its signed +0x2
            // is below the signed halfword at 0x800733DA. A1 takes A2 when V1 is 1 and the inverse
            // of A2 otherwise, so A1 is 1 exactly when both tests agree: +0x2 = 50 against 100
            // with +0x6 = 80 gives A1 = 1.
            c.V1 = (uint)(short) memory.ReadU16(c.S1 + 0x6);
            c.A0 = 0x80070000;
            c.A0 = (uint)(short) memory.ReadU16(c.A0 + 0x33DA);
            c.A2 = (uint)((int) c.V1 < 113 ? 1 : 0);
            c.V1 = (uint)(short) memory.ReadU16(c.S1 + 0x2);
            c.V1 = (uint)((int) c.V1 < (int) c.A0 ? 1 : 0);
            if (c.V1 == 0) {
                c.A1 = c.A2 ^ 1;
            } else {
                c.A1 = c.A2 ^ 1;
                c.A1 = c.A2;
            }
            // A nonzero A1 subtracts a random entry of the eight-halfword table at 0x80181640 from
            // the angle, otherwise it adds it; rand & 7 picks the entry and << 1 makes it a byte
            // offset, so 5 reads 0x8018164A.
            c.V0 = c.A1 & 0xFFFF;
            if (c.V0 != 0) {
                c.RA = 0x801ABF98;
                Random_rbo2(c, m);
                c.V0 = c.V0 & 0x7;
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU16(c.At + 0x1640);
                c.V0 = c.S0 - c.V0;
            } else {
                c.RA = 0x801ABFBC;
                Random_rbo2(c, m);
                c.V0 = c.V0 & 0x7;
                c.V0 = c.V0 << 1;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU16(c.At + 0x1640);
                c.V0 = c.V0 + c.S0;
            }
            // +0x7C gets the starting angle, +0x80 the start value 0x400 that Move raises, +0x7E
            // starts at 0 and +0x3C is cleared; +0x2C is not written here.
            memory.WriteU16(c.S1 + 0x7C, (ushort) c.V0);
            c.V0 = 0x400;
            memory.WriteU16(c.S1 + 0x80, (ushort) c.V0);
            memory.WriteU16(c.S1 + 0x7E, (ushort) 0);
            memory.WriteU16(c.S1 + 0x3C, (ushort) 0);
            goto Exit;
        // Active: the counter at +0x82 is incremented and compared, sign-extended, with 16; +0x3C
        // is set to 1 only on the frame it equals 16.
        Active:
            c.V0 = memory.ReadU16(c.S1 + 0x82);
            c.V0 = c.V0 + 1;
            memory.WriteU16(c.S1 + 0x82, (ushort) c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int) c.V0 >> 16);
            if (c.V0 != c.V1) {
                c.V0 = 0x1;
            } else {
                c.V0 = 0x1;
                memory.WriteU16(c.S1 + 0x3C, (ushort) c.V0);
            }
            // A nonzero byte at +0x48 ends the orb: if the halfword at 0x80072F76 is still 0 it
            // becomes 1 and 0x80072F78 gets 8, and control falls into Destroy either way. A zero
            // byte goes on to Move.
            c.V0 = memory.ReadU8(c.S1 + 0x48);
            if (c.V0 == 0) {
                goto Move;
            }
            c.V1 = 0x80070000;
            c.V1 = c.V1 + 0x2F76;
            c.V0 = memory.ReadU16(c.V1);
            if (c.V0 != 0) {
                c.V0 = 0x1;
            } else {
                c.V0 = 0x1;
                memory.WriteU16(c.V1, (ushort) c.V0);
                c.V0 = 0x8;
                c.At = 0x80070000;
                memory.WriteU16(c.At + 0x2F78, (ushort) c.V0);
            }
        // Destroy passes the entity in A0 to the routine at 0x801A4E98; the failed-index path of
        // setup also ends here.
        Destroy:
            c.A0 = c.S1;
            c.RA = 0x801AC054;
            Dispatcher.Call(c, m, 0x801A4E98);
            goto Exit;
        // Three capped ramps, each checked before adding. While signed +0x1A is below 256, both
        // +0x1C and +0x1A get +0x1C plus 16. +0x7E rises by 2 from 0 and stops at exactly 512
        // after 256 frames. +0x80 rises by 4 from 0x400 and stops at exactly 2048, also after 256
        // frames.
        Move:
            c.V0 = (uint)(short) memory.ReadU16(c.S1 + 0x1A);
            c.V0 = (uint)((int) c.V0 < 256 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = memory.ReadU16(c.S1 + 0x1C);
                c.V0 = c.V0 + 16;
                memory.WriteU16(c.S1 + 0x1C, (ushort) c.V0);
                memory.WriteU16(c.S1 + 0x1A, (ushort) c.V0);
            }
            c.V0 = memory.ReadU16(c.S1 + 0x7E);
            c.V0 = (uint)(c.V0 < 512 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = memory.ReadU16(c.S1 + 0x7E);
                c.V0 = c.V0 + 2;
                memory.WriteU16(c.S1 + 0x7E, (ushort) c.V0);
            }
            c.V0 = memory.ReadU16(c.S1 + 0x80);
            c.V0 = (uint)(c.V0 < 2048 ? 1 : 0);
            if (c.V0 != 0) {
                c.V0 = memory.ReadU16(c.S1 + 0x80);
                c.V0 = c.V0 + 4;
                memory.WriteU16(c.S1 + 0x80, (ushort) c.V0);
            }
            // The angle toward 0x800733D8 is recomputed each frame and passed in A2 to
            // RBO2_GetNormalizedAngle, with +0x7E in A0 and the current +0x7C in A1; its 16-bit
            // result becomes the new +0x7C.
            c.A1 = 0x80070000;
            c.A1 = c.A1 + 0x33D8;
            c.A0 = c.S1;
            c.RA = 0x801AC0DC;
            RBO2_GetAngleBetweenEntities(c, m);
            c.A0 = memory.ReadU16(c.S1 + 0x7E);
            c.A1 = memory.ReadU16(c.S1 + 0x7C);
            c.A2 = c.V0 & 0xFFFF;
            c.RA = 0x801AC0EC;
            RBO2_GetNormalizedAngle(c, m);
            c.A1 = memory.ReadU16(c.S1 + 0x80);
            c.A0 = c.V0 & 0xFFFF;
            memory.WriteU16(c.S1 + 0x7C, (ushort) c.V0);
            // The new angle and +0x80 go in A0 and A1 to the routine at 0x801A593C, then the
            // entity alone to 0x801A524C, in that order.
            c.RA = 0x801AC0FC;
            Dispatcher.Call(c, m, 0x801A593C);
            c.A0 = c.S1;
            c.RA = 0x801AC104;
            Dispatcher.Call(c, m, 0x801A524C);
            // S0 is set to record 0x80086FEC + 52 * (+0x64) before RBO2_AnimateEntity runs with
            // 0x801816B0 and the entity, and it keeps that address for the writes after the call.
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x16B0;
            c.V1 = memory.ReadU32(c.S1 + 0x64);
            c.A1 = c.S1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 0x6FEC;
            c.S0 = c.V0 + c.V1;
            c.RA = 0x801AC138;
            RBO2_AnimateEntity(c, m);
            // Fixed values: 0x18 at record +0x1A and 0x194 at record +0xE.
            c.V0 = 0x18;
            memory.WriteU16(c.S0 + 0x1A, (ushort) c.V0);
            c.V0 = 0x194;
            memory.WriteU16(c.S0 + 0xE, (ushort) c.V0);
            // +0x56 selects a 16-byte entry of the table at 0x80181650 as ((v*8 - 8) & 0xFFFF) *
            // 2. v = 1 gives the first entry and v = 3 gives offset 32 (0x80181670).
            c.V0 = memory.ReadU16(c.S1 + 0x56);
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 0x1650;
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 - 0x8;
            c.V0 = c.V0 & 0xFFFF;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            // The first four halfwords of the entry are offsets: x0 = +0x2 + e0, y0 = +0x6 + e1,
            // x1 = x0 + e2, y1 = y0 + e3, so +0x2 = 100 with e0 = -4 gives x0 = 96. The pairs
            // (+0x8,+0xA), (+0x14,+0x16), (+0x20,+0x22) and (+0x2C,+0x2E) receive (x0,y0),
            // (x1,y0), (x0,y1) and (x1,y1).
            c.V1 = memory.ReadU16(c.S1 + 0x2);
            c.A0 = memory.ReadU16(c.V0);
            c.V0 = c.V0 + 0x2;
            c.V1 = c.V1 + c.A0;
            memory.WriteU16(c.S0 + 0x20, (ushort) c.V1);
            memory.WriteU16(c.S0 + 0x8, (ushort) c.V1);
            c.V1 = memory.ReadU16(c.S1 + 0x6);
            c.A0 = memory.ReadU16(c.V0);
            c.V0 = c.V0 + 0x2;
            c.V1 = c.V1 + c.A0;
            memory.WriteU16(c.S0 + 0x16, (ushort) c.V1);
            memory.WriteU16(c.S0 + 0xA, (ushort) c.V1);
            c.V1 = memory.ReadU16(c.S0 + 0x8);
            c.A0 = memory.ReadU16(c.V0);
            c.V0 = c.V0 + 0x2;
            c.V1 = c.V1 + c.A0;
            memory.WriteU16(c.S0 + 0x2C, (ushort) c.V1);
            memory.WriteU16(c.S0 + 0x14, (ushort) c.V1);
            c.V1 = memory.ReadU16(c.S0 + 0xA);
            c.A0 = memory.ReadU16(c.V0);
            c.V0 = c.V0 + 0x2;
            c.V1 = c.V1 + c.A0;
            memory.WriteU16(c.S0 + 0x2E, (ushort) c.V1);
            memory.WriteU16(c.S0 + 0x22, (ushort) c.V1);
            // The next four halfwords are each read as a single byte at their start. b0 and b1
            // fill (+0xC,+0xD), b2 with b1 fill (+0x18,+0x19), b0 with b3 fill (+0x24,+0x25), and
            // b2 with b3 fill (+0x30,+0x31), matching the corner order above.
            c.V1 = memory.ReadU8(c.V0);
            c.V0 = c.V0 + 0x2;
            memory.WriteU8(c.S0 + 0x24, (byte) c.V1);
            memory.WriteU8(c.S0 + 0xC, (byte) c.V1);
            c.V1 = memory.ReadU8(c.V0);
            c.V0 = c.V0 + 0x2;
            memory.WriteU8(c.S0 + 0x19, (byte) c.V1);
            memory.WriteU8(c.S0 + 0xD, (byte) c.V1);
            c.V1 = memory.ReadU8(c.V0);
            memory.WriteU8(c.S0 + 0x30, (byte) c.V1);
            memory.WriteU8(c.S0 + 0x18, (byte) c.V1);
            c.V0 = memory.ReadU8(c.V0 + 0x2);
            memory.WriteU8(c.S0 + 0x31, (byte) c.V0);
            memory.WriteU8(c.S0 + 0x25, (byte) c.V0);
            // The entity's +0x24 is copied to record +0x26, and record +0x32, which setup set to
            // 8, is cleared on every Move frame.
            c.V0 = memory.ReadU16(c.S1 + 0x24);
            memory.WriteU16(c.S0 + 0x26, (ushort) c.V0);
            memory.WriteU16(c.S0 + 0x32, (ushort) 0);
        // Reloads RA, S1 and S0 and releases the 0x20 bytes; every path, Destroy included, leaves
        // through here.
        Exit:
            c.RA = memory.ReadU32(c.SP + 0x18);
            c.S1 = memory.ReadU32(c.SP + 0x14);
            c.S0 = memory.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
        }


        // Enemy blood
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO2_EntityEnemyBlood(CpuContext c, IMemory m) {
            // Same frame pattern as the orb, but 0x28 bytes, saving S0 to S4 and RA because setup
            // keeps its loop state in S0, S2, S3 and S4.
            PSMemory memory = (PSMemory) m;
            c.SP -= 0x28;
            memory.WriteU32(c.SP + 0x14, c.S1);
            c.S1 = c.A0;
            memory.WriteU32(c.SP + 0x24, c.RA);
            memory.WriteU32(c.SP + 0x20, c.S4);
            memory.WriteU32(c.SP + 0x1C, c.S3);
            memory.WriteU32(c.SP + 0x18, c.S2);
            memory.WriteU32(c.SP + 0x10, c.S0);
            // Phase at +0x2C: 0 runs setup, 1 runs Countdown, and any other value returns
            // unchanged.
            c.V1 = memory.ReadU16(c.S1 + 0x2C);
            if (c.V1 == 0) {
                c.V0 = 0x1;
            } else {
                c.V0 = 0x1;
                if (c.V1 != c.V0) {
                    goto Exit;
                }
                goto Countdown;
            }
            // Setup gets a record index from the routine whose address is stored at 0x8003C7E0,
            // with A0 = 0x11 and A1 = 0xC; a sign-extended -1 goes to Destroy.
            c.A0 = 0x11;
            c.V0 = 0x80040000;
            c.V0 = memory.ReadU32(c.V0 - 0x3820);
            c.A1 = 0xC;
            c.RA = 0x801AC288;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.S2 = (uint)((int) c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.S2 == c.V0) {
                goto Destroy;
            }
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 0x434;
            // S3 = 0x300 is the angle offset for the first record and drops by 0x40 per record; S2
            // becomes the record count 12 once the index is stored.
            c.S3 = 0x300;
            c.RA = 0x801AC2AC;
            RBO2_InitializeEntity(c, m);
            // S0 = 0x8008701E + 52 * index points at offset 0x32 of the first record, so S0 - 0x2A
            // addresses record +0x8, S0 - 0x1A record +0x18, and so on.
            c.A0 = 0x80080000;
            c.A0 = c.A0 + 0x701E;
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S2;
            memory.WriteU32(c.S1 + 0x64, c.S2);
            c.S2 = 0xC;
            c.V0 = c.V0 << 2;
            c.S0 = c.V0 + c.A0;
            // S4 keeps +0x30, which picks one of two angle ranges and velocity signs. +0x3C = 1
            // arms the Update pass, +0x7C = 48 is the number of Countdown frames before Destroy,
            // and +0x46 and +0x47 start at 0 and 8.
            c.S4 = memory.ReadU16(c.S1 + 0x30);
            c.V0 = 0x1;
            memory.WriteU16(c.S1 + 0x3C, (ushort) c.V0);
            c.V0 = 0x30;
            memory.WriteU16(c.S1 + 0x7C, (ushort) c.V0);
            c.V0 = 0x8;
            memory.WriteU8(c.S1 + 0x47, (byte) c.V0);
            c.V0 = 0xC0;
            memory.WriteU16(c.S1 + 0x24, (ushort) c.V0);
            c.V0 = memory.ReadU32(c.S1 + 0x34);
            c.V1 = 0x800000;
            memory.WriteU16(c.S1 + 0x54, (ushort) 0);
            memory.WriteU8(c.S1 + 0x46, (byte) 0);
            c.V0 = c.V0 | c.V1;
            memory.WriteU32(c.S1 + 0x34, c.V0);
            // Each of the twelve passes fills one 52-byte record. Its +0x8 and +0xA are the
            // entity's +0x2 and +0x6 plus (rand & 7) - 5, a spread of -5 to +2; its 32-bit +0x10
            // and +0x14 are cleared, and bytes +0xC and +0xD start at 4.
            while (true) {
                Interrupts.Poll(c, m);
                c.RA = 0x801AC318;
                Random_rbo2(c, m);
                c.V0 = c.V0 & 0x7;
                c.V1 = memory.ReadU16(c.S1 + 0x2);
                c.V0 = c.V0 - 5;
                c.V1 = c.V1 + c.V0;
                memory.WriteU16(c.S0 - 0x2A, (ushort) c.V1);
                c.RA = 0x801AC330;
                Random_rbo2(c, m);
                c.V1 = 0x4;
                c.V0 = c.V0 & 0x7;
                c.A0 = memory.ReadU16(c.S1 + 0x6);
                c.V0 = c.V0 - 5;
                memory.WriteU32(c.S0 - 0x22, 0);
                memory.WriteU32(c.S0 - 0x1E, 0);
                memory.WriteU8(c.S0 - 0x26, (byte) c.V1);
                memory.WriteU8(c.S0 - 0x25, (byte) c.V1);
                c.A0 = c.A0 + c.V0;
                // With S4 nonzero the angle is S3 + 0xCC0, running from 0xFC0 for the first record
                // down to 0xD00 for the twelfth; otherwise it is 0xB40 - S3, running from 0x840 up
                // to 0xB00. Both branches call Random so V0 holds a fresh value for the speed.
                if (c.S4 == 0x0) {
                    memory.WriteU16(c.S0 - 0x28, (ushort) c.A0);
                } else {
                    memory.WriteU16(c.S0 - 0x28, (ushort) c.A0);
                    c.RA = 0x801AC364;
                    Random_rbo2(c, m);
                    c.A0 = c.S3 + 0xCC0;
                    goto SetVelocity;
                }
                c.RA = 0x801AC374;
                Random_rbo2(c, m);
                c.A0 = 0xB40;
                c.A0 = c.A0 - c.S3;
            // Speed A1 = ((rand & 0xF) << 4) + 0x180, so 0x180 to 0x270, is passed with the angle
            // to the routine at 0x801A593C. Afterwards the entity's 32-bit +0x8 and +0xC are
            // copied into record +0x18 and +0x1C.
            SetVelocity:
                c.V0 = c.V0 & 0xF;
                c.V0 = c.V0 << 4;
                c.A1 = c.V0 + 0x180;
                c.RA = 0x801AC38C;
                Dispatcher.Call(c, m, 0x801A593C);
                c.V0 = memory.ReadU32(c.S1 + 0x8);
                memory.WriteU32(c.S0 - 0x1A, c.V0);
                c.V0 = memory.ReadU32(c.S1 + 0xC);
                c.A0 = memory.ReadU32(c.S0 - 0x1A);
                // Adding 63 to a negative value before the arithmetic shift makes the division by
                // 64 round toward zero: -100 gives -1, not -2. Record +0x28 gets the negated
                // quotient.
                if ((int) c.A0 < 0) {
                    memory.WriteU32(c.S0 - 0x16, c.V0);
                    c.A0 = c.A0 + 0x3F;
                } else {
                    memory.WriteU32(c.S0 - 0x16, c.V0);
                }
                // Keeping HI of the product with 0x2AAAAAAB divides by 6, and the extra shift by 3
                // makes it 48; subtracting the dividend's sign bit rounds toward zero. Record
                // +0x2C becomes 0xC00 minus (+0x1C / 48), so 0x300 gives 0xC00 - 16 = 0xBF0.
                c.V0 = 0x2AAA0000;
                c.V1 = memory.ReadU32(c.S0 - 0x16);
                c.V0 = c.V0 | 0xAAAB;
                long product = (long) (int) c.V1 * (long) (int) c.V0;
                c.LO = (uint) product;
                c.HI = (uint)(product >> 32);
                c.S3 = c.S3 - 0x40;
                c.S2 = c.S2 - 0x1;
                c.V0 = (uint)((int) c.A0 >> 6);
                c.V0 = 0x0 - c.V0;
                c.V1 = (uint)((int) c.V1 >> 31);
                memory.WriteU32(c.S0 - 0xA, c.V0);
                c.V0 = c.HI;
                c.V0 = (uint)((int) c.V0 >> 3);
                c.V0 = c.V0 - c.V1;
                c.V0 = 0x0 - c.V0;
                c.V0 = c.V0 + 0xC00;
                memory.WriteU32(c.S0 - 0x6, c.V0);
                c.RA = 0x801AC3F4;
                // Record +0x20 and +0x22 both get (rand & 7) + 7, from 7 to 14: +0x20 is the
                // running counter and +0x22 the reload value used by UpdateParticles.
                Random_rbo2(c, m);
                c.V0 = c.V0 & 0x7;
                c.V0 = c.V0 + 0x7;
                memory.WriteU16(c.S0 - 0x10, (ushort) c.V0);
                memory.WriteU16(c.S0 - 0x12, (ushort) c.V0);
                // Fixed bytes 0x80, 0 and 0x10 go to +0x4, +0x5 and +0x6, and +0x32 is set to 2.
                // +0x26 copies the entity's +0x24, which setup has just set to 0xC0.
                c.V0 = 0x80;
                memory.WriteU8(c.S0 - 0x2E, (byte) c.V0);
                c.V0 = 0x10;
                memory.WriteU8(c.S0 - 0x2C, (byte) c.V0);
                memory.WriteU8(c.S0 - 0x2D, (byte) 0);
                c.V1 = memory.ReadU16(c.S1 + 0x24);
                c.V0 = 0x2;
                memory.WriteU16(c.S0, (ushort) c.V0);
                // The loop stops after the twelfth record; only the earlier passes advance S0 by
                // 52.
                if (c.S2 == 0x0) {
                    memory.WriteU16(c.S0 - 0xC, (ushort) c.V1);
                    break;
                }
                memory.WriteU16(c.S0 - 0xC, (ushort) c.V1);
                c.S0 = c.S0 + 0x34;
            }
            // With S4 nonzero, entity +0x8 starts at 0x14000 and +0x80 at -0x200; otherwise +0x8
            // starts at -0x14000 and +0x80 at 0x200. Each Update pass adds +0x80 to +0x8, moving
            // it toward zero, and +0xC is cleared.
            if (c.S4 == 0x0) {
                c.V0 = 0x10000;
            } else {
                c.V0 = 0x10000;
                c.V0 = c.V0 | 0x4000;
                memory.WriteU32(c.S1 + 0x8, c.V0);
                c.V0 = 0xFFFFFE00;
                goto StoreSpeed;
            }
            c.V0 = 0xFFFE0000;
            c.V0 = c.V0 | 0xC000;
            memory.WriteU32(c.S1 + 0x8, c.V0);
            c.V0 = 0x200;
        StoreSpeed:
            memory.WriteU32(c.S1 + 0x80, c.V0);
            memory.WriteU32(c.S1 + 0xC, 0);
            goto Exit;
        // Countdown: +0x7C drops by one per frame. The frame that brings it to 0, the 48th after
        // setup, destroys the entity; any other frame goes to Update.
        Countdown:
            c.V0 = memory.ReadU16(c.S1 + 0x7C);
            c.V0 = c.V0 - 0x1;
            memory.WriteU16(c.S1 + 0x7C, (ushort) c.V0);
            c.V0 = c.V0 & 0xFFFF;
            if (c.V0 != 0) {
                goto Update;
            }
        // Destroy hands the entity to the routine at 0x801A4E98; setup also lands here when it
        // gets index -1.
        Destroy:
            c.A0 = c.S1;
            c.RA = 0x801AC48C;
            Dispatcher.Call(c, m, 0x801A4E98);
            goto Exit;
        // The full pass needs both a nonzero +0x3C and bit 0x2000000 set in the word at
        // 0x80072F2C. If +0x3C is set but the bit is clear, +0x3C is just cleared; if +0x3C is
        // zero, only the records are advanced.
        Update:
            c.V0 = memory.ReadU16(c.S1 + 0x3C);
            if (c.V0 == 0) {
                c.V1 = 0x2000000;
            } else {
                c.V1 = 0x2000000;
                c.V0 = 0x80070000;
                c.V0 = memory.ReadU32(c.V0 + 0x2F2C);
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0) {
                    c.A0 = c.S1;
                } else {
                    c.A0 = c.S1;
                    // Adds +0x80 to the 32-bit +0x8, calls 0x801A524C with the entity, and takes
                    // the absolute change of +0x2 across that call, testing the sign on the low 16
                    // bits only.
                    c.V0 = memory.ReadU32(c.S1 + 0x8);
                    c.V1 = memory.ReadU32(c.S1 + 0x80);
                    c.S0 = memory.ReadU16(c.S1 + 0x2);
                    c.V0 = c.V0 + c.V1;
                    memory.WriteU32(c.S1 + 0x8, c.V0);
                    c.RA = 0x801AC4D4;
                    Dispatcher.Call(c, m, 0x801A524C);
                    c.V0 = memory.ReadU16(c.S1 + 0x2);
                    c.V1 = c.S0 - c.V0;
                    c.V0 = c.V1 << 16;
                    if ((int) c.V0 >= 0) {
                        c.S0 = c.V1;
                    } else {
                        c.S0 = c.V1;
                        c.S0 = 0x0 - c.V1;
                    }
                    // While more than 16 frames remain, the change accumulates in +0x7E, and +0x46
                    // = +0x7E / 2 and +0x47 = +0x7E / 4 + 8 are stored as bytes; +0x7E = 40 gives
                    // 20 and 18. From 16 frames left on, +0x3C is cleared instead.
                    c.V0 = memory.ReadU16(c.S1 + 0x7C);
                    c.V0 = (uint)(c.V0 < 17 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V0 = memory.ReadU16(c.S1 + 0x7E);
                        c.V0 = c.S0 + c.V0;
                        memory.WriteU16(c.S1 + 0x7E, (ushort) c.V0);
                        c.V0 = memory.ReadU16(c.S1 + 0x7E);
                        c.V1 = memory.ReadU16(c.S1 + 0x7E);
                        c.V0 = c.V0 >> 1;
                        c.V1 = c.V1 >> 2;
                        c.V1 = c.V1 + 8;
                        memory.WriteU8(c.S1 + 0x46, (byte) c.V0);
                        memory.WriteU8(c.S1 + 0x47, (byte) c.V1);
                    } else {
                        memory.WriteU16(c.S1 + 0x3C, (ushort) 0);
                    }
                    // A zero byte at +0x48 skips straight to the records. Otherwise, while the
                    // halfword at 0x80072F76 is 0 it becomes 1, 0x80072F78 gets 8, and the routine
                    // stored at 0x8003C864 is called with A0 = 0x3C and A1 = 4; a nonzero result
                    // doubles 0x80072F78 to 16. The word at 0x80072F30 is incremented in both
                    // cases.
                    c.V0 = memory.ReadU8(c.S1 + 0x48);
                    if (c.V0 == 0) {
                        goto UpdateParticles;
                    }
                    c.V1 = 0x80070000;
                    c.V1 = c.V1 + 0x2F76;
                    c.V0 = memory.ReadU16(c.V1);
                    if (c.V0 != 0) {
                        c.A0 = 0x3C;
                    } else {
                        c.A0 = 0x3C;
                        c.V0 = 0x1;
                        memory.WriteU16(c.V1, (ushort) c.V0);
                        c.V1 = 0x80040000;
                        c.V1 = memory.ReadU32(c.V1 - 0x379C);
                        c.V0 = 0x8;
                        c.At = 0x80070000;
                        memory.WriteU16(c.At + 0x2F78, (ushort) c.V0);
                        c.A1 = 0x4;
                        c.RA = 0x801AC584;
                        Dispatcher.Call(c, m, c.V1);
                        if (c.V0 != 0) {
                            c.V0 = 0x80070000;
                            c.V0 = memory.ReadU16(c.V0 + 0x2F78);
                            c.V0 = c.V0 << 1;
                            c.At = 0x80070000;
                            memory.WriteU16(c.At + 0x2F78, (ushort) c.V0);
                        }
                    }
                    c.V1 = 0x80070000;
                    c.V1 = c.V1 + 0x2F30;
                    c.V0 = memory.ReadU32(c.V1);
                    c.V0 = c.V0 + 0x1;
                    memory.WriteU32(c.V1, c.V0);
                }
                // Skipped only when +0x48 is zero, so +0x3C stays set and the pass repeats only
                // while +0x48 is zero and more than 16 frames remain.
                memory.WriteU16(c.S1 + 0x3C, (ushort) 0);
            }
        // A2 = 0x8008700C + 52 * index is offset 0x20 of the first record; each of the twelve
        // passes updates one record and then moves 52 bytes on.
        UpdateParticles:
            c.A0 = 0x80080000;
            c.A0 = c.A0 + 0x700C;
            c.V1 = memory.ReadU32(c.S1 + 0x64);
            c.S2 = 0xC;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.A2 = c.V0 + c.A0;
            while (true) {
                Interrupts.Poll(c, m);
                // Velocity +0x18/+0x1C first gains +0x28/+0x2C. Writing +0x8/+0xA into +0x12/+0x16
                // makes the 32-bit +0x10/+0x14 a 16.16 position whose integer half is the current
                // +0x8/+0xA. After the velocity is added, the integer halves are read back into
                // +0x8/+0xA, so 100 plus 0x18000 gives 101 with fraction 0x8000.
                c.V0 = memory.ReadU16(c.A2 - 0x18);
                c.V1 = memory.ReadU16(c.A2 - 0x16);
                c.A0 = memory.ReadU32(c.A2 + 0x8);
                c.A1 = memory.ReadU32(c.A2 + 0xC);
                memory.WriteU16(c.A2 - 0xE, (ushort) c.V0);
                c.V0 = memory.ReadU32(c.A2 - 0x8);
                memory.WriteU16(c.A2 - 0xA, (ushort) c.V1);
                c.V1 = memory.ReadU32(c.A2 - 0x4);
                c.V0 = c.V0 + c.A0;
                memory.WriteU32(c.A2 - 0x8, c.V0);
                c.V0 = memory.ReadU32(c.A2 - 0x10);
                c.A0 = memory.ReadU32(c.A2 - 0x8);
                c.V1 = c.V1 + c.A1;
                memory.WriteU32(c.A2 - 0x4, c.V1);
                c.V1 = memory.ReadU32(c.A2 - 0xC);
                c.A1 = memory.ReadU32(c.A2 - 0x4);
                c.V0 = c.V0 + c.A0;
                memory.WriteU32(c.A2 - 0x10, c.V0);
                c.A0 = memory.ReadU16(c.A2 - 0xE);
                c.V0 = memory.ReadU16(c.A2);
                c.V1 = c.V1 + c.A1;
                memory.WriteU32(c.A2 - 0xC, c.V1);
                c.V1 = memory.ReadU16(c.A2 - 0xA);
                // The halfword +0x20 counts down. When it hits 0 and byte +0xC is nonzero, +0xC
                // and +0xD each drop by 1, and the counter reloads from +0x22. Each time +0xC
                // becomes even, +0x8 and +0xA both move by +1, so from 4 the position shifts at 2
                // and at 0.
                c.V0 = c.V0 - 0x1;
                memory.WriteU16(c.A2, (ushort) c.V0);
                c.V0 = c.V0 << 16;
                memory.WriteU16(c.A2 - 0x18, (ushort) c.A0);
                if (c.V0 != 0) {
                    memory.WriteU16(c.A2 - 0x16, (ushort) c.V1);
                } else {
                    memory.WriteU16(c.A2 - 0x16, (ushort) c.V1);
                    c.V0 = memory.ReadU8(c.A2 - 0x14);
                    if (c.V0 != 0) {
                        c.V0 = memory.ReadU8(c.A2 - 0x13);
                        c.V1 = memory.ReadU8(c.A2 - 0x14);
                        c.V0 = c.V0 - 0x1;
                        c.V1 = c.V1 + 0xFF;
                        memory.WriteU8(c.A2 - 0x14, (byte) c.V1);
                        c.V1 = c.V1 & 0x1;
                        if (c.V1 != 0) {
                            memory.WriteU8(c.A2 - 0x13, (byte) c.V0);
                        } else {
                            memory.WriteU8(c.A2 - 0x13, (byte) c.V0);
                            c.V0 = memory.ReadU16(c.A2 - 0x18);
                            c.V1 = memory.ReadU16(c.A2 - 0x16);
                            c.V0 = c.V0 + 0x1;
                            c.V1 = c.V1 + 0x1;
                            memory.WriteU16(c.A2 - 0x18, (ushort) c.V0);
                            memory.WriteU16(c.A2 - 0x16, (ushort) c.V1);
                        }
                        c.V0 = memory.ReadU16(c.A2 + 0x2);
                        memory.WriteU16(c.A2, (ushort) c.V0);
                    }
                }
                // S2 ends the loop after the twelfth record.
                c.S2 = c.S2 - 0x1;
                if (c.S2 == 0) {
                    break;
                }
                c.A2 = c.A2 + 0x34;
            }
            c.A2 = c.A2 + 0x34;
        // Restores RA and S0 to S4 and releases the 0x28-byte frame.
        Exit:
            c.RA = memory.ReadU32(c.SP + 0x24);
            c.S4 = memory.ReadU32(c.SP + 0x20);
            c.S3 = memory.ReadU32(c.SP + 0x1C);
            c.S2 = memory.ReadU32(c.SP + 0x18);
            c.S1 = memory.ReadU32(c.SP + 0x14);
            c.S0 = memory.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x28;
        }


        // Room foreground
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RBO2_EntityRoomForeground(CpuContext c, IMemory m) {
            // Sets up a 0x20-byte frame with S0 holding the entity and S1 its parameter entry.
            PSMemory memory = (PSMemory) m;
            c.SP -= 0x20;
            memory.WriteU32(c.SP + 0x10, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 0x18, c.RA);
            memory.WriteU32(c.SP + 0x14, c.S1);
            // S1 = 0x801816D4 + 20 * (+0x30), computed as (v*4 + v) * 4, so parameter 3 selects
            // 0x80181710. It is computed before the phase test because both phases read the entry.
            c.V1 = memory.ReadU16(c.S0 + 0x30);
            c.A0 = memory.ReadU16(c.S0 + 0x2C);
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80180000;
            c.V1 = c.V1 + 0x16D4;
            // Only when +0x2C is 0, after RBO2_InitializeEntity with descriptor 0x8018047C, the
            // entry is copied in. Halfwords 0, 2, 4 and 6 go to +0x54, +0x24, +0x5A and +0x16, the
            // bytes at 8 and 0xA to +0x19 and +0x18, and the word at 0xC replaces +0x34 only if it
            // is nonzero.
            if (c.A0 != 0) {
                c.S1 = c.V0 + c.V1;
            } else {
                c.S1 = c.V0 + c.V1;
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 0x47C;
                c.RA = 0x801AC728;
                RBO2_InitializeEntity(c, m);
                c.V0 = memory.ReadU16(c.S1);
                memory.WriteU16(c.S0 + 0x54, (ushort) c.V0);
                c.V0 = memory.ReadU16(c.S1 + 0x2);
                memory.WriteU16(c.S0 + 0x24, (ushort) c.V0);
                c.V0 = memory.ReadU16(c.S1 + 0x4);
                memory.WriteU16(c.S0 + 0x5A, (ushort) c.V0);
                c.V0 = memory.ReadU16(c.S1 + 0x6);
                memory.WriteU16(c.S0 + 0x16, (ushort) c.V0);
                c.V0 = memory.ReadU8(c.S1 + 0x8);
                memory.WriteU8(c.S0 + 0x19, (byte) c.V0);
                c.V0 = memory.ReadU8(c.S1 + 0xA);
                memory.WriteU8(c.S0 + 0x18, (byte) c.V0);
                c.V0 = memory.ReadU32(c.S1 + 0xC);
                if (c.V0 != 0) {
                    memory.WriteU32(c.S0 + 0x34, c.V0);
                }
                // For +0x30 of 5 or more, +0x1E is set to 0x800 and bit 4 is set on top of the
                // +0x19 byte just copied.
                c.V0 = memory.ReadU16(c.S0 + 0x30);
                c.V0 = (uint)(c.V0 < 5 ? 1 : 0);
                if (c.V0 != 0) {
                    c.V1 = 0x800;
                } else {
                    c.V1 = 0x800;
                    c.V0 = memory.ReadU8(c.S0 + 0x19);
                    memory.WriteU16(c.S0 + 0x1E, (ushort) c.V1);
                    c.V0 = c.V0 | 0x4;
                    memory.WriteU8(c.S0 + 0x19, (byte) c.V0);
                }
            }
            // On every frame the word at entry offset 0x10 and the entity go to
            // RBO2_AnimateEntity.
            c.A0 = memory.ReadU32(c.S1 + 0x10);
            c.A1 = c.S0;
            c.RA = 0x801AC7B4;
            RBO2_AnimateEntity(c, m);
            // Restores RA, S1 and S0 and releases the frame.
            c.RA = memory.ReadU32(c.SP + 0x18);
            c.S1 = memory.ReadU32(c.SP + 0x14);
            c.S0 = memory.ReadU32(c.SP + 0x10);
            c.SP = c.SP + 0x20;
        }


    }
}
