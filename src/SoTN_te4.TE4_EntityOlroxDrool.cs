/*
 * Per-call routines for an entity and the object behind a global pointer, written against a
 * register-style CPU context. Each routine moves its arguments from A0–A3 into S registers, saves
 * those and RA in a frame it carves below SP, and restores them before returning, with any result
 * left in V0. TE4_EntityOlroxDrool drives one entity through two steps: setup gets a slot index
 * from a function pointer and seeds a chain of 52-byte records, and the running step moves the
 * entity and its first record each call until a boundary test ends it. The two collision routines
 * work on the object reached through a pointer at a fixed address. They move it, call a probe
 * through a function pointer that fills a stack buffer, adjust or swap its 32-bit speed words, and
 * return an outcome in V0. Each function pointer is loaded from memory just before its
 * Dispatcher.Call, so the callee is whatever that slot holds at that moment.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled {
    public static partial class SoTN_te4 {
        /// <summary>
        /// Handles one entity whose pointer arrives in A0 and is kept in S1. The halfword at +44
        /// selects the step: 0 runs setup, 1 runs the update, and any other value returns at once
        /// with nothing changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE4_EntityOlroxDrool(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // Reserves a 56-byte frame with S0, S1 and RA at +40, +44 and +48. BB_29 is the single
            // exit that reloads them, so every path must end there.
            c.SP = (uint)(c.SP - 56);
            mem.WriteU32((uint)(c.SP + 44), c.S1);
            c.S1 = c.A0;
            mem.WriteU32((uint)(c.SP + 48), c.RA);
            mem.WriteU32((uint)(c.SP + 40), c.S0);
            c.V1 = mem.ReadU16((uint)(c.S1 + 44));
            c.V0 = (uint)1;
            if (c.V1 == (uint)0) goto BB_3;
            if (c.V1 == c.V0) goto BB_11;
            goto BB_29;
            // Setup step. The base-plus-offset address is the table argument for
            // TE4_InitializeEntity. Before each call RA is set to a return address, matching the
            // frame convention used throughout.
            BB_3:
            c.A0 = (uint)2149056512;
            c.A0 = (uint)(c.A0 + 2228);
            c.RA = (uint)2149345020;
            TE4_InitializeEntity(c, m);
            // Calls the routine stored in the fixed slot with A0 = 2 and A1 = 1, and treats its V0
            // as a signed 16-bit index.
            c.A0 = (uint)2;
            c.V0 = (uint)2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14668);
            c.A1 = (uint)1;
            c.RA = (uint)2149345044;
            Dispatcher.Call(c, m, c.V0);
            // Shifting left and then arithmetic-right by 16 sign-extends the low halfword, so
            // 0xFFFF becomes -1. The next test treats -1 as no slot and ends setup without
            // touching the entity.
            c.V0 = (uint)(c.V0 << 16);
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = uint.MaxValue;
            if (c.A0 != c.V0) goto BB_4;
            c.V0 = (uint)(c.A0 << 1);
            goto BB_29;
            // Multiplies the index by 52 using shifts and adds: i*2, +i = 3i, <<2 = 12i, +i = 13i,
            // <<2 = 52i. For i = 3 the record sits 156 bytes past the table base formed next.
            BB_4:
            c.V0 = (uint)(c.A0 << 1);
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = (uint)(c.V0 << 2);
            c.V0 = (uint)(c.V0 + c.A0);
            c.V0 = (uint)(c.V0 << 2);
            c.V1 = (uint)2148007936;
            c.V1 = (uint)(c.V1 + 27292);
            c.S0 = (uint)(c.V0 + c.V1);
            c.V0 = mem.ReadU32((uint)(c.S1 + 52));
            c.V1 = (uint)8388608;
            // Keeps the index at +100 so the running step can pass it on at destruction, and
            // clears the halfword at +60. It also stores the record pointer at +124 and ORs
            // 0x800000 into the flags word at +52, keeping its other bits.
            mem.WriteU32((uint)(c.S1 + 100), c.A0);
            mem.WriteU16((uint)(c.S1 + 60), (ushort)0);
            mem.WriteU32((uint)(c.S1 + 124), c.S0);
            c.V0 = (uint)(c.V0 | c.V1);
            mem.WriteU32((uint)(c.S1 + 52), c.V0);
            // Walks a chain that starts at that record. Each record's first word links to the
            // next, and a zero link ends the walk. The constants 64, 255 and 16 stay in A0, A2 and
            // A1 for the whole loop.
            if (c.S0 == 0) goto BB_29;
            c.A0 = (uint)64;
            c.A2 = (uint)255;
            c.A1 = (uint)16;
            BB_14:
            Interrupts.Poll(c, m);
            // Copies the entity's +2 halfword into each record's +8 and +20, and its +6 halfword
            // into +10 and +22, so both pairs start equal.
            c.V0 = mem.ReadU16((uint)(c.S1 + 2));
            mem.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
            mem.WriteU16((uint)(c.S0 + 8), (ushort)c.V0);
            c.V0 = mem.ReadU16((uint)(c.S1 + 6));
            // Record bytes +4 and +5 get 64, +16 and +17 get 0, +6 gets 255 and +18 gets 16.
            mem.WriteU8((uint)(c.S0 + 4), (byte)c.A0);
            mem.WriteU8((uint)(c.S0 + 16), (byte)0);
            mem.WriteU8((uint)(c.S0 + 5), (byte)c.A0);
            mem.WriteU8((uint)(c.S0 + 17), (byte)0);
            mem.WriteU8((uint)(c.S0 + 6), (byte)c.A2);
            mem.WriteU8((uint)(c.S0 + 18), (byte)c.A1);
            mem.WriteU16((uint)(c.S0 + 22), (ushort)c.V0);
            mem.WriteU16((uint)(c.S0 + 10), (ushort)c.V0);
            // ORs 55 into the record's +50 halfword and sets +38 to the entity's +36 plus one. The
            // 16-bit store wraps 0xFFFF plus one to 0.
            c.V0 = mem.ReadU16((uint)(c.S0 + 50));
            c.V1 = mem.ReadU16((uint)(c.S1 + 36));
            c.V0 = (uint)(c.V0 | 55);
            c.V1 = (uint)(c.V1 + 1);
            mem.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
            mem.WriteU16((uint)(c.S0 + 38), (ushort)c.V1);
            c.S0 = mem.ReadU32((uint)c.S0);
            if (c.S0 != 0) goto BB_14;
            goto BB_29;
            // Running step. It reloads the first record from +124, and only that record is updated
            // from here on.
            BB_11:
            c.S0 = mem.ReadU32((uint)(c.S1 + 124));
            // TE4_CheckColliderOffsets receives a second table address and A1 = 0. Only the low
            // byte of its V0 is tested.
            c.A0 = (uint)2149056512;
            c.A0 = (uint)(c.A0 + 5984);
            c.A1 = (uint)0;
            c.RA = (uint)2149345256;
            TE4_CheckColliderOffsets(c, m);
            c.V0 = (uint)(c.V0 & 255);
            if (c.V0 == 0) goto BB_17;
            // Nonzero result: adds 2 to the record's +22. If the +46 halfword is still 0, BB_21
            // spawns explosions and sets it to 1; otherwise control goes straight to BB_5.
            c.V0 = mem.ReadU16((uint)(c.S0 + 22));
            c.V0 = (uint)(c.V0 + 2);
            mem.WriteU16((uint)(c.S0 + 22), (ushort)c.V0);
            c.V0 = mem.ReadU16((uint)(c.S1 + 46));
            if (c.V0 == 0) goto BB_21;
            c.A0 = (uint)c.S1;
            goto BB_5;
            // Zero result: adds 1024 to the word at +12, then adds the new value to the word at
            // +4, which contains the +6 halfword. Starting from 0, three calls leave +12 at 3072
            // and +4 grown by 1024+2048+3072 = 6144.
            BB_17:
            c.V0 = mem.ReadU32((uint)(c.S1 + 12));
            c.V1 = mem.ReadU32((uint)(c.S1 + 4));
            c.V0 = (uint)(c.V0 + 1024);
            c.V1 = (uint)(c.V1 + c.V0);
            mem.WriteU32((uint)(c.S1 + 12), c.V0);
            mem.WriteU32((uint)(c.S1 + 4), c.V1);
            // Compares the signed record +10 with +22. When +10 minus +22 is 9 or more, +22 is
            // raised to +10 minus 8. So +10 = 100 with +22 = 80 gives a difference of 20 and sets
            // +22 to 92, while +22 = 95 is left alone.
            c.V0 = (uint)(short)mem.ReadU16((uint)(c.S0 + 10));
            c.V1 = (uint)(short)mem.ReadU16((uint)(c.S0 + 22));
            c.A0 = (uint)c.V0;
            c.V0 = (uint)(c.V0 - c.V1);
            c.V0 = (uint)(((int)c.V0 < (int)(uint)(9)) ? 1 : 0);
            if (c.V0 != 0) goto BB_24;
            c.V0 = (uint)(c.A0 - 8);
            mem.WriteU16((uint)(c.S0 + 22), (ushort)c.V0);
            goto BB_5;
            BB_24:
            c.V0 = (uint)(c.A0 - 8);
            goto BB_5;
            // A0 is the entity, A1 = 1, A2 = 2, A3 = 0, and the fifth to seventh arguments 0, 3
            // and 0 go to SP+16, +20 and +24. Writing 1 to +46 afterwards keeps later calls from
            // spawning again.
            BB_21:
            c.A0 = (uint)c.S1;
            c.A1 = (uint)1;
            c.V0 = (uint)3;
            c.A2 = (uint)2;
            c.A3 = (uint)0;
            mem.WriteU32((uint)(c.SP + 16), (uint)0);
            mem.WriteU32((uint)(c.SP + 20), c.V0);
            mem.WriteU32((uint)(c.SP + 24), (uint)0);
            c.RA = (uint)2149345332;
            TE4_EntityExplosionVariantsSpawner(c, m);
            c.V0 = (uint)1;
            mem.WriteU16((uint)(c.S1 + 46), (ushort)c.V0);
            // Refreshes the record's +8 and +20 from the entity's +2 and its +10 from the entity's
            // +6. +22 is read but not written here, so it trails behind while +10 follows the
            // entity.
            BB_5:
            c.V0 = mem.ReadU16((uint)(c.S1 + 2));
            c.V1 = (uint)(short)mem.ReadU16((uint)(c.S0 + 22));
            mem.WriteU16((uint)(c.S0 + 8), (ushort)c.V0);
            c.V0 = mem.ReadU16((uint)(c.S1 + 2));
            mem.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
            c.V0 = mem.ReadU16((uint)(c.S1 + 6));
            mem.WriteU16((uint)(c.S0 + 10), (ushort)c.V0);
            // If the entity's signed +6 is now below the record's +22, the index at +100 goes to
            // the routine one slot below the setup slot, and then the entity is destroyed. The
            // index is read before TE4_DestroyEntity runs; otherwise the entity survives to the
            // next call.
            c.V0 = (uint)(c.V0 << 16);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
            if (c.V0 == 0) goto BB_29;
            c.A0 = mem.ReadU32((uint)(c.S1 + 100));
            c.V0 = (uint)2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14672);
            c.RA = (uint)2149345480;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = (uint)c.S1;
            c.RA = (uint)2149345488;
            TE4_DestroyEntity(c, m);
            // Single exit: reloads RA, S1 and S0 and releases the 56-byte frame.
            BB_29:
            c.RA = mem.ReadU32((uint)(c.SP + 48));
            c.S1 = mem.ReadU32((uint)(c.SP + 44));
            c.S0 = mem.ReadU32((uint)(c.SP + 40));
            c.SP = (uint)(c.SP + 56);
            return;
        }

        /// <summary>
        /// Runs TE4_FallEntity with A0 unchanged, moves the global object by its speed words, and
        /// probes once. V0 is 1 only when a hit leaves a halved rebound smaller than 65536 in
        /// magnitude, and 0 otherwise. A0 points to two halfword offsets and is kept in S0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE4_UnkCollisionFunc5(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // 64-byte frame with S0 and RA at +56 and +60. The probe's output buffer starts at
            // SP+16.
            c.SP = (uint)(c.SP - 64);
            mem.WriteU32((uint)(c.SP + 56), c.S0);
            mem.WriteU32((uint)(c.SP + 60), c.RA);
            c.S0 = c.A0;
            c.RA = (uint)2149345532;
            TE4_FallEntity(c, m);
            // Adds the word at +8 to the word at +0, and the word at +12 to the word at +4. The
            // halfwords at +2 and +6 read later lie inside these words, so they see the moved
            // position.
            c.A1 = (uint)2147942400;
            c.A1 = mem.ReadU32(c.A1 - 15764);
            c.V0 = mem.ReadU32((uint)(c.A1 + 0));
            c.V1 = mem.ReadU32((uint)(c.A1 + 8));
            c.V0 = (uint)(c.V0 + c.V1);
            mem.WriteU32((uint)(c.A1 + 0), c.V0);
            c.V0 = mem.ReadU32((uint)(c.A1 + 4));
            c.V1 = mem.ReadU32((uint)(c.A1 + 12));
            c.A0 = mem.ReadU32((uint)(c.A1 + 12));
            c.V0 = (uint)(c.V0 + c.V1);
            // A negative +12 skips the probe: BB_32 stores the same moved +4 and returns 0.
            if ((int)c.A0 < 0) goto BB_32;
            mem.WriteU32((uint)(c.A1 + 4), c.V0);
            // The probe point is the object's +2 and +6 halfwords plus the offsets at S0 and S0+2,
            // each sign-extended to 16 bits by the shift pair. A2 points at the buffer and A3 is
            // 0.
            c.A2 = (uint)(c.SP + 16);
            c.A3 = (uint)0;
            c.A0 = mem.ReadU16((uint)(c.A1 + 2));
            c.A1 = mem.ReadU16((uint)(c.A1 + 6));
            c.V0 = (uint)mem.ReadU16((uint)c.S0);
            c.V1 = (uint)mem.ReadU16((uint)(c.S0 + 2));
            c.A0 = (uint)(c.A0 + c.V0);
            c.A1 = (uint)(c.A1 + c.V1);
            c.A0 = (uint)(c.A0 << 16);
            c.A1 = (uint)(c.A1 << 16);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = (uint)2147745792;
            c.V0 = mem.ReadU32(c.V0 - 14664);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = (uint)2149345652;
            Dispatcher.Call(c, m, c.V0);
            // Bit 0 of the buffer's first word marks a hit; without it the result is 0.
            c.V0 = mem.ReadU32((uint)(c.SP + 16));
            c.V0 = (uint)(c.V0 & 1);
            if (c.V0 == 0) goto BB_34;
            c.V0 = (uint)0;
            // Reloads the pointer because A1 was reused as an argument. The buffer halfword at
            // SP+40 is added to +6.
            c.A0 = (uint)2147942400;
            c.A0 = mem.ReadU32(c.A0 - 15764);
            c.A1 = mem.ReadU16((uint)(c.SP + 40));
            c.V0 = mem.ReadU16((uint)(c.A0 + 6));
            c.V1 = mem.ReadU32((uint)(c.A0 + 12));
            c.V0 = (uint)(c.V0 + c.A1);
            // Negates +12 and halves it rounding toward zero: adding the sign bit before the
            // arithmetic shift turns -3 into -1, not -2. The halved value is stored on both paths.
            c.V1 = (uint)(0 - c.V1);
            mem.WriteU16((uint)(c.A0 + 6), (ushort)c.V0);
            c.V0 = (uint)(c.V1 >> 31);
            c.V1 = (uint)(c.V1 + c.V0);
            c.V1 = (uint)((int)c.V1 >> 1);
            // Compares against -65536 (0xFFFF0000). For example, +12 = 98304 halves to -49152 and
            // returns 1, while 196608 gives -98304 and returns 0.
            c.V0 = (uint)4294901760;
            c.V0 = (uint)(((int)c.V0 < (int)c.V1) ? 1 : 0);
            if (c.V0 == 0) goto BB_37;
            mem.WriteU32((uint)(c.A0 + 12), c.V1);
            c.V0 = (uint)1;
            goto BB_39;
            BB_32:
            mem.WriteU32((uint)(c.A1 + 4), c.V0);
            c.V0 = (uint)0;
            goto BB_39;
            BB_34:
            c.V0 = (uint)0;
            goto BB_39;
            BB_37:
            mem.WriteU32((uint)(c.A0 + 12), c.V1);
            c.V0 = (uint)0;
            // Single exit restoring RA and S0 and the 64-byte frame.
            BB_39:
            c.RA = mem.ReadU32((uint)(c.SP + 60));
            c.S0 = mem.ReadU32((uint)(c.SP + 56));
            c.SP = (uint)(c.SP + 64);
            return;
        }

        /// <summary>
        /// Steps the global object 3 units along one of four directions picked by the low two bits
        /// of A0, and probes there. On a hit it snaps by the returned amount and probes again 4
        /// units against the step. It then swaps the speed words +8 and +12 and returns a byte: a
        /// code 0–3, plus 128 after a miss or 64 after a confirmed hit, plus values decoded from
        /// the first probe's flags.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void TE4_UnkCollisionFunc4(CpuContext c, IMemory m) {
            var mem = (PSMemory)m;
            // 88-byte frame with S0–S5 and RA at +56 to +80. The probe buffer starts at SP+16 and
            // is read up to SP+48.
            c.SP = (uint)(c.SP - 88);
            mem.WriteU32((uint)(c.SP + 56), c.S0);
            c.S0 = c.A0;
            mem.WriteU32((uint)(c.SP + 80), c.RA);
            mem.WriteU32((uint)(c.SP + 76), c.S5);
            mem.WriteU32((uint)(c.SP + 72), c.S4);
            mem.WriteU32((uint)(c.SP + 68), c.S3);
            mem.WriteU32((uint)(c.SP + 64), c.S2);
            mem.WriteU32((uint)(c.SP + 60), c.S1);
            c.RA = (uint)2149345804;
            // A0 was copied to S0 before this call, so the direction bits survive it.
            func_801C2B70(c, m);
            // S2, S4 and S5 are the added parts of the result, and S1 holds the first probe's
            // flags. All start at 0, so a miss returns only the code plus 128.
            c.S2 = (uint)0;
            c.S4 = (uint)0;
            c.S5 = (uint)0;
            // A0 & 3 routes 0 to BB_52, 1 to BB_43, 2 to BB_48 and 3 to BB_50.
            c.S0 = (uint)(c.S0 & 3);
            c.V1 = (uint)(c.S0 & 255);
            c.V0 = (uint)1;
            c.S1 = (uint)0;
            if (c.V1 == c.V0) goto BB_43;
            c.V0 = (uint)(((int)c.V1 < (int)(uint)(2)) ? 1 : 0);
            if (c.V0 != 0) goto BB_46;
            c.V0 = (uint)2;
            if (c.V1 == c.V0) goto BB_48;
            c.V0 = (uint)3;
            if (c.V1 == c.V0) goto BB_50;
            c.A2 = (uint)(c.SP + 16);
            c.V0 = (uint)(c.S1 & 32768);
            goto BB_30;
            BB_46:
            if (c.V1 == 0) goto BB_52;
            c.A2 = (uint)(c.SP + 16);
            c.V0 = (uint)(c.S1 & 32768);
            goto BB_30;
            // Case 0 adds 3 to +6 and probes at (+2, new +6). S3 keeps the slot address so the
            // second probe reloads the same slot.
            BB_52:
            c.A2 = (uint)(c.SP + 16);
            c.A3 = (uint)0;
            c.V0 = (uint)2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15764);
            c.S3 = (uint)2147745792;
            c.S3 = (uint)(c.S3 - 14664);
            c.A1 = mem.ReadU16((uint)(c.V0 + 6));
            c.A0 = (uint)(short)mem.ReadU16((uint)(c.V0 + 2));
            c.A1 = (uint)(c.A1 + 3);
            mem.WriteU16((uint)(c.V0 + 6), (ushort)c.A1);
            c.A1 = (uint)(c.A1 << 16);
            c.V0 = mem.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = (uint)2149345948;
            Dispatcher.Call(c, m, c.V0);
            // A zero first buffer word is a miss and goes to BB_57.
            c.V0 = mem.ReadU32((uint)(c.SP + 16));
            if (c.V0 != 0) goto BB_54;
            c.A2 = (uint)(c.SP + 16);
            goto BB_57;
            // Hit: S1 takes the buffer's low halfword as flags, the halfword at SP+40 is added to
            // +6, and the second probe runs at +6 minus 4.
            BB_54:
            c.A2 = (uint)(c.SP + 16);
            c.A3 = (uint)0;
            c.V0 = (uint)2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15764);
            c.S1 = mem.ReadU16((uint)(c.SP + 16));
            c.V1 = mem.ReadU16((uint)(c.SP + 40));
            c.A1 = mem.ReadU16((uint)(c.V0 + 6));
            c.A0 = (uint)(short)mem.ReadU16((uint)(c.V0 + 2));
            c.A1 = (uint)(c.A1 + c.V1);
            mem.WriteU16((uint)(c.V0 + 6), (ushort)c.A1);
            c.A1 = (uint)(c.A1 - 4);
            c.A1 = (uint)(c.A1 << 16);
            c.V0 = mem.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = (uint)2149346024;
            Dispatcher.Call(c, m, c.V0);
            // Bit value 2 in the second result confirms. Without it the code stays at the input
            // value and only S1's flags are added.
            c.V0 = mem.ReadU32((uint)(c.SP + 16));
            c.V0 = (uint)(c.V0 & 2);
            if (c.V0 == 0) goto BB_56;
            // Confirmed: S2 = 64 and the code is 2 for a positive +8, else 3 with +8 negated
            // first. BB_40 then clears +8 and stores minus its magnitude in +12, so +8 of 0x8000
            // or -0x8000 both leave +12 = -0x8000.
            c.V0 = (uint)(c.S1 & 32768);
            c.V1 = (uint)2147942400;
            c.V1 = mem.ReadU32(c.V1 - 15764);
            c.V0 = mem.ReadU32((uint)(c.V1 + 8));
            c.S2 = (uint)64;
            if ((int)c.V0 <= 0) goto BB_58;
            c.S0 = (uint)2;
            goto BB_40;
            BB_58:
            c.S0 = (uint)3;
            c.V0 = (uint)(0 - c.V0);
            mem.WriteU32((uint)(c.V1 + 8), c.V0);
            goto BB_59;
            // Miss: S2 = 128 and word +0 steps back by +8. A positive +8 gives code 3, else code 2
            // with +8 negated. BB_41 then moves the non-negative magnitude into +12 and clears +8.
            BB_57:
            c.A0 = (uint)2147942400;
            c.A0 = mem.ReadU32(c.A0 - 15764);
            c.S2 = (uint)128;
            c.V0 = mem.ReadU32((uint)(c.A0 + 0));
            c.V1 = mem.ReadU32((uint)(c.A0 + 8));
            c.A1 = mem.ReadU32((uint)(c.A0 + 8));
            c.V0 = (uint)(c.V0 - c.V1);
            mem.WriteU32((uint)(c.A0 + 0), c.V0);
            if ((int)c.A1 <= 0) goto BB_88;
            c.S0 = (uint)3;
            goto BB_41;
            BB_88:
            c.S0 = (uint)2;
            c.V0 = (uint)(0 - c.A1);
            mem.WriteU32((uint)(c.A0 + 8), c.V0);
            goto BB_41;
            // Case 1 mirrors case 0 with the step reversed: +6 drops by 3. A hit adds the halfword
            // at SP+48 and re-probes at +6 plus 4.
            BB_43:
            c.A2 = (uint)(c.SP + 16);
            c.A3 = (uint)0;
            c.V0 = (uint)2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15764);
            c.S3 = (uint)2147745792;
            c.S3 = (uint)(c.S3 - 14664);
            c.A1 = mem.ReadU16((uint)(c.V0 + 6));
            c.A0 = (uint)(short)mem.ReadU16((uint)(c.V0 + 2));
            c.A1 = (uint)(c.A1 - 3);
            mem.WriteU16((uint)(c.V0 + 6), (ushort)c.A1);
            c.A1 = (uint)(c.A1 << 16);
            c.V0 = mem.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = (uint)2149346216;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32((uint)(c.SP + 16));
            if (c.V0 == 0) goto BB_63;
            c.A2 = (uint)(c.SP + 16);
            c.A3 = (uint)0;
            c.V0 = (uint)2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15764);
            c.S1 = mem.ReadU16((uint)(c.SP + 16));
            c.V1 = mem.ReadU16((uint)(c.SP + 48));
            c.A1 = mem.ReadU16((uint)(c.V0 + 6));
            c.A0 = (uint)(short)mem.ReadU16((uint)(c.V0 + 2));
            c.A1 = (uint)(c.A1 + c.V1);
            mem.WriteU16((uint)(c.V0 + 6), (ushort)c.A1);
            c.A1 = (uint)(c.A1 + 4);
            c.A1 = (uint)(c.A1 << 16);
            c.V0 = mem.ReadU32(c.S3);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = (uint)2149346292;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32((uint)(c.SP + 16));
            c.V0 = (uint)(c.V0 & 2);
            if (c.V0 == 0) goto BB_65;
            // Confirmed: codes as in case 0, but BB_41 leaves +12 holding the positive magnitude
            // of +8.
            c.V0 = (uint)(c.S1 & 32768);
            c.V1 = (uint)2147942400;
            c.V1 = mem.ReadU32(c.V1 - 15764);
            c.V0 = mem.ReadU32((uint)(c.V1 + 8));
            c.S2 = (uint)64;
            if ((int)c.V0 <= 0) goto BB_67;
            c.S0 = (uint)2;
            goto BB_41;
            BB_67:
            c.S0 = (uint)3;
            c.V0 = (uint)(0 - c.V0);
            mem.WriteU32((uint)(c.V1 + 8), c.V0);
            goto BB_41;
            // Miss: +0 steps back by +8, and BB_59 with BB_40 leave +12 at minus the magnitude,
            // the reverse of case 0's miss.
            BB_63:
            c.A2 = (uint)(c.SP + 16);
            c.A0 = (uint)2147942400;
            c.A0 = mem.ReadU32(c.A0 - 15764);
            c.S2 = (uint)128;
            c.V0 = mem.ReadU32((uint)(c.A0 + 0));
            c.V1 = mem.ReadU32((uint)(c.A0 + 8));
            c.A1 = mem.ReadU32((uint)(c.A0 + 8));
            c.V0 = (uint)(c.V0 - c.V1);
            mem.WriteU32((uint)(c.A0 + 0), c.V0);
            if ((int)c.A1 <= 0) goto BB_89;
            c.S0 = (uint)3;
            goto BB_59;
            BB_89:
            c.S0 = (uint)2;
            c.V0 = (uint)(0 - c.A1);
            mem.WriteU32((uint)(c.A0 + 8), c.V0);
            goto BB_59;
            // Case 2 uses the other axis: +2 grows by 3 and +6 is passed signed. A hit adds the
            // halfword at SP+36 and re-probes at +2 minus 4, and here bit value 1 confirms.
            BB_48:
            c.A2 = (uint)(c.SP + 16);
            c.A3 = (uint)0;
            c.V0 = (uint)2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15764);
            c.S3 = (uint)2147745792;
            c.S3 = (uint)(c.S3 - 14664);
            c.A0 = mem.ReadU16((uint)(c.V0 + 2));
            c.A1 = (uint)(short)mem.ReadU16((uint)(c.V0 + 6));
            c.A0 = (uint)(c.A0 + 3);
            mem.WriteU16((uint)(c.V0 + 2), (ushort)c.A0);
            c.A0 = (uint)(c.A0 << 16);
            c.V0 = mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = (uint)2149346536;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32((uint)(c.SP + 16));
            if (c.V0 == 0) goto BB_72;
            c.A2 = (uint)(c.SP + 16);
            c.A3 = (uint)0;
            c.V0 = (uint)2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15764);
            c.S1 = mem.ReadU16((uint)(c.SP + 16));
            c.V1 = mem.ReadU16((uint)(c.SP + 36));
            c.A0 = mem.ReadU16((uint)(c.V0 + 2));
            c.A1 = (uint)(short)mem.ReadU16((uint)(c.V0 + 6));
            c.A0 = (uint)(c.A0 + c.V1);
            mem.WriteU16((uint)(c.V0 + 2), (ushort)c.A0);
            c.A0 = (uint)(c.A0 - 4);
            c.A0 = (uint)(c.A0 << 16);
            c.V0 = mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = (uint)2149346612;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32((uint)(c.SP + 16));
            c.V0 = (uint)(c.V0 & 1);
            if (c.V0 == 0) goto BB_74;
            // Confirmed: S2 = 64, with code 0 for a positive +12 and 1 otherwise. BB_69 or BB_71
            // clear +12 and store minus its magnitude in +8.
            c.V0 = (uint)(c.S1 & 32768);
            c.V1 = (uint)2147942400;
            c.V1 = mem.ReadU32(c.V1 - 15764);
            c.V0 = mem.ReadU32((uint)(c.V1 + 12));
            c.S2 = (uint)64;
            if ((int)c.V0 <= 0) goto BB_76;
            c.S0 = (uint)0;
            goto BB_69;
            BB_76:
            c.S0 = (uint)1;
            c.V0 = (uint)(0 - c.V0);
            mem.WriteU32((uint)(c.V1 + 12), c.V0);
            goto BB_71;
            // Miss: word +4 steps back by +12. Code 1 for a positive +12, else 0 with +12 negated,
            // and BB_77 moves the magnitude into +8.
            BB_72:
            c.A2 = (uint)(c.SP + 16);
            c.A0 = (uint)2147942400;
            c.A0 = mem.ReadU32(c.A0 - 15764);
            c.S2 = (uint)128;
            c.V0 = mem.ReadU32((uint)(c.A0 + 4));
            c.V1 = mem.ReadU32((uint)(c.A0 + 12));
            c.A1 = mem.ReadU32((uint)(c.A0 + 12));
            c.V0 = (uint)(c.V0 - c.V1);
            mem.WriteU32((uint)(c.A0 + 4), c.V0);
            if ((int)c.A1 <= 0) goto BB_90;
            c.S0 = (uint)1;
            goto BB_77;
            BB_90:
            c.S0 = (uint)0;
            c.V0 = (uint)(0 - c.A1);
            mem.WriteU32((uint)(c.A0 + 12), c.V0);
            goto BB_77;
            // Case 3 mirrors case 2: +2 drops by 3, and a hit adds the halfword at SP+44 and
            // re-probes at +2 plus 4. A confirmed hit gives +8 the positive magnitude and a miss
            // gives it minus the magnitude.
            BB_50:
            c.A2 = (uint)(c.SP + 16);
            c.A3 = (uint)0;
            c.V0 = (uint)2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15764);
            c.S3 = (uint)2147745792;
            c.S3 = (uint)(c.S3 - 14664);
            c.A0 = mem.ReadU16((uint)(c.V0 + 2));
            c.A1 = (uint)(short)mem.ReadU16((uint)(c.V0 + 6));
            c.A0 = (uint)(c.A0 - 3);
            mem.WriteU16((uint)(c.V0 + 2), (ushort)c.A0);
            c.A0 = (uint)(c.A0 << 16);
            c.V0 = mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = (uint)2149346800;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32((uint)(c.SP + 16));
            if (c.V0 != 0) goto BB_82;
            c.A2 = (uint)(c.SP + 16);
            goto BB_84;
            BB_82:
            c.A2 = (uint)(c.SP + 16);
            c.A3 = (uint)0;
            c.V0 = (uint)2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15764);
            c.S1 = mem.ReadU16((uint)(c.SP + 16));
            c.V1 = mem.ReadU16((uint)(c.SP + 44));
            c.A0 = mem.ReadU16((uint)(c.V0 + 2));
            c.A1 = (uint)(short)mem.ReadU16((uint)(c.V0 + 6));
            c.A0 = (uint)(c.A0 + c.V1);
            mem.WriteU16((uint)(c.V0 + 2), (ushort)c.A0);
            c.A0 = (uint)(c.A0 + 4);
            c.A0 = (uint)(c.A0 << 16);
            c.V0 = mem.ReadU32(c.S3);
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = (uint)2149346876;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = mem.ReadU32((uint)(c.SP + 16));
            c.V0 = (uint)(c.V0 & 1);
            if (c.V0 == 0) goto BB_80;
            c.V0 = (uint)(c.S1 & 32768);
            c.V1 = (uint)2147942400;
            c.V1 = mem.ReadU32(c.V1 - 15764);
            c.V0 = mem.ReadU32((uint)(c.V1 + 12));
            c.S2 = (uint)64;
            if ((int)c.V0 <= 0) goto BB_86;
            c.S0 = (uint)0;
            goto BB_77;
            BB_86:
            c.S0 = (uint)1;
            c.V0 = (uint)(0 - c.V0);
            mem.WriteU32((uint)(c.V1 + 12), c.V0);
            goto BB_77;
            // Unconfirmed second probes join here with S2 = 0 and the input code unchanged.
            BB_56:
            c.V0 = (uint)(c.S1 & 32768);
            goto BB_30;
            BB_65:
            c.V0 = (uint)(c.S1 & 32768);
            goto BB_30;
            BB_74:
            c.V0 = (uint)(c.S1 & 32768);
            goto BB_30;
            BB_80:
            c.V0 = (uint)(c.S1 & 32768);
            goto BB_30;
            // BB_41, BB_40, BB_77 and BB_69 perform the swap. The source speed word is cleared and
            // its value moves to the other word, negated at BB_40 and BB_69 only.
            BB_41:
            c.V0 = (uint)2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15764);
            c.V1 = mem.ReadU32((uint)(c.V0 + 8));
            mem.WriteU32((uint)(c.V0 + 8), (uint)0);
            mem.WriteU32((uint)(c.V0 + 12), c.V1);
            goto BB_75;
            BB_59:
            c.V1 = (uint)2147942400;
            c.V1 = mem.ReadU32(c.V1 - 15764);
            c.V0 = mem.ReadU32((uint)(c.V1 + 8));
            BB_40:
            mem.WriteU32((uint)(c.V1 + 8), (uint)0);
            c.V0 = (uint)(0 - c.V0);
            mem.WriteU32((uint)(c.V1 + 12), c.V0);
            goto BB_75;
            BB_77:
            c.V0 = (uint)2147942400;
            c.V0 = mem.ReadU32(c.V0 - 15764);
            c.V1 = mem.ReadU32((uint)(c.V0 + 12));
            mem.WriteU32((uint)(c.V0 + 12), (uint)0);
            mem.WriteU32((uint)(c.V0 + 8), c.V1);
            goto BB_75;
            BB_84:
            c.A0 = (uint)2147942400;
            c.A0 = mem.ReadU32(c.A0 - 15764);
            c.S2 = (uint)128;
            c.V0 = mem.ReadU32((uint)(c.A0 + 4));
            c.V1 = mem.ReadU32((uint)(c.A0 + 12));
            c.A1 = mem.ReadU32((uint)(c.A0 + 12));
            c.V0 = (uint)(c.V0 - c.V1);
            mem.WriteU32((uint)(c.A0 + 4), c.V0);
            if ((int)c.A1 <= 0) goto BB_92;
            c.S0 = (uint)1;
            goto BB_71;
            BB_92:
            c.S0 = (uint)0;
            c.V0 = (uint)(0 - c.A1);
            mem.WriteU32((uint)(c.A0 + 12), c.V0);
            BB_71:
            c.V1 = (uint)2147942400;
            c.V1 = mem.ReadU32(c.V1 - 15764);
            c.V0 = mem.ReadU32((uint)(c.V1 + 12));
            BB_69:
            mem.WriteU32((uint)(c.V1 + 12), (uint)0);
            c.V0 = (uint)(0 - c.V0);
            mem.WriteU32((uint)(c.V1 + 8), c.V0);
            // Only hit paths set S1, so after a miss every flag test below fails.
            BB_75:
            c.V0 = (uint)(c.S1 & 32768);
            BB_30:
            if (c.V0 != 0) goto BB_95;
            c.V0 = (uint)(c.S1 & 4096);
            goto BB_96;
            BB_95:
            c.V0 = (uint)(c.S1 & 4096);
            c.S4 = (uint)4;
            BB_96:
            if (c.V0 != 0) goto BB_97;
            c.V0 = (uint)(c.S1 & 8192);
            goto BB_98;
            BB_97:
            c.V0 = (uint)(c.S1 & 8192);
            c.S4 = (uint)8;
            BB_98:
            if (c.V0 != 0) goto BB_99;
            c.V0 = (uint)(c.S1 & 2048);
            goto BB_100;
            BB_99:
            c.V0 = (uint)(c.S1 & 2048);
            c.S4 = (uint)12;
            BB_100:
            if (c.V0 != 0) goto BB_101;
            c.V0 = (uint)(c.S1 & 16384);
            goto BB_102;
            BB_101:
            c.V0 = (uint)(c.S1 & 16384);
            c.S5 = (uint)32;
            BB_102:
            if (c.V0 != 0) goto BB_103;
            c.V0 = (uint)(c.S0 + c.S2);
            goto BB_104;
            BB_103:
            c.V0 = (uint)(c.S0 + c.S2);
            c.S5 = (uint)16;
            // Sums the code, S2, S4 and S5 and keeps the low byte. For example, code 2 with S2 =
            // 64 and flags 0x9000 gives S4 = 8 and V0 = 74.
            BB_104:
            c.V0 = (uint)(c.S4 + c.V0);
            c.S0 = (uint)(c.S5 + c.V0);
            c.V0 = (uint)(c.S0 & 255);
            // S0 is reloaded only after the result has been taken from it into V0.
            c.RA = mem.ReadU32((uint)(c.SP + 80));
            c.S5 = mem.ReadU32((uint)(c.SP + 76));
            c.S4 = mem.ReadU32((uint)(c.SP + 72));
            c.S3 = mem.ReadU32((uint)(c.SP + 68));
            c.S2 = mem.ReadU32((uint)(c.SP + 64));
            c.S1 = mem.ReadU32((uint)(c.SP + 60));
            c.S0 = mem.ReadU32((uint)(c.SP + 56));
            c.SP = (uint)(c.SP + 88);
            return;
        }
    }
}
