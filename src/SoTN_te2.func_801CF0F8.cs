/*
 * Runs one step of an eight-step sequence for the object whose pointer is stored at 0x80070000 −
 * 15764, using the 16-bit step index at that object's offset 46 to choose a branch from a jump
 * table. Step 0 sets a side flag at offset 20 from the helper's result and fills eight records,
 * linked through their first word, that start at the object's pointer at offset 124. Steps 1 to 4
 * move the top coordinates of the records at offsets 156 and 124, counting frames in byte 153 and
 * calling 0x801CE194 after each move. Steps 5 and 6 swap the value at offset 22 out and back
 * around a countdown in byte 152. Each call does at most one step's work and then either returns
 * or adds one to the step.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
namespace Recompiled {
    public static partial class SoTN_te2 {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CF0F8(CpuContext c, IMemory m) {
            // The same memory object is used through its PSMemory view for every read and write
            // below, including the emulated stack.
            var vram = (PSMemory)m;
            c.V0 = 0x80070000u;
            // Loads the object pointer; later code reads this slot again rather than keeping the
            // value, including after each call.
            c.V0 = vram.ReadU32((uint)(c.V0 + -15764));
            // Reserves 24 bytes of emulated stack and saves RA and S0 there; the shared exit at
            // L_801CF664 restores them.
            c.SP = (uint)((c.SP + -24u));
            vram.WriteU32(c.SP + 20u, c.RA);
            vram.WriteU32(c.SP + 16u, c.S0);
            c.V1 = vram.ReadU16(c.V0 + 46u);
            // The compare is unsigned, so any step of 8 or more skips the table and exits without
            // changing anything.
            c.V0 = ((c.V1 < 8u) ? 1u : 0u);
            if (c.V0 == 0u) {
                c.V0 = (c.V1 << 2);
                goto L_801CF664;
            } else {
                c.V0 = (c.V1 << 2);
                c.At = 0x801C0000u;
                c.At = (c.At + c.V0);
                // Each table word is 4 bytes, so step 3 reads the entry at 0x801C0F78 + 12 =
                // 0x801C0F84.
                c.V0 = vram.ReadU32(c.At + 3960);
                switch (c.V0) {
                    case 0x801CF138u: goto L_801CF138;
                    case 0x801CF318u: goto L_801CF318;
                    case 0x801CF388u: goto L_801CF388;
                    case 0x801CF428u: goto L_801CF428;
                    case 0x801CF4FCu: goto L_801CF4FC;
                    case 0x801CF5B8u: goto L_801CF5B8;
                    case 0x801CF618u: goto L_801CF618;
                    case 0x801CF664u: goto L_801CF664;
                    // A table value that matches none of the labels is passed to the dispatcher,
                    // and the method returns straight after that call.
                    default: {
                        Dispatcher.Call(c, m, c.V0);
                        return;
                    }
                }
            }
        L_801CF138:
            c.V0 = 0x80070000u;
            c.V0 = vram.ReadU32((uint)(c.V0 + -15764));
            // Keeps the old side byte so the code can tell below whether the helper changed it.
            c.S0 = vram.ReadU8(c.V0 + 20u);
            c.RA = 0x801CF150u;
            TE2_GetSideToPlayer(c, m);
            c.V0 = (c.V0 & 1u);
            c.V1 = 0x80070000u;
            c.V1 = vram.ReadU32((uint)(c.V1 + -15764));
            // The new side is the inverse of bit 0 of the helper's result, so the flag at offset
            // 20 is always 0 or 1.
            c.V0 = (c.V0 ^ 1u);
            vram.WriteU16(c.V1 + 20u, (ushort)(c.V0));
            c.V0 = vram.ReadU16(c.V1 + 20u);
            if (c.S0 == c.V0) {
                c.T0 = 0u;
            } else {
                c.T0 = 0u;
                // When the side changes, offset 2 shifts by 24 toward the new side: 100 becomes
                // 124 for side 1 and 76 for side 0.
                if (c.V0 != 0u) {
                    c.V0 = vram.ReadU16(c.V1 + 2u);
                    c.V0 = (c.V0 + 24u);
                } else {
                    c.V0 = vram.ReadU16(c.V1 + 2u);
                    c.V0 = (c.V0 - 24u);
                }
                vram.WriteU16(c.V1 + 2u, (ushort)(c.V0));
                c.T0 = 0u;
            }
            // T1 and A1 are constants written into every record; T0 counts the records, and A2 and
            // A3 are byte values that go up by 2 per record.
            c.T1 = 64u;
            c.A1 = 128u;
            // Only the low byte of A3 and A2 is stored, so the first record gets 182 and 181 and
            // the eighth gets 196 and 195.
            c.A3 = 4294967222u;
            c.V0 = 0x80070000u;
            c.V0 = vram.ReadU32((uint)(c.V0 + -15764));
            c.A2 = 4294967221u;
            // The list starts from the record pointer at offset 124 and must hold at least eight
            // linked records, because the loop follows offset 0 eight times with no null check.
            c.S0 = vram.ReadU32(c.V0 + 124u);
        L_Loop:
            Interrupts.Poll(c, m);
            c.V1 = 0x80070000u;
            c.V1 = vram.ReadU32((uint)(c.V1 + -15764));
            c.V0 = 18u;
            vram.WriteU16(c.S0 + 26u, (ushort)(c.V0));
            c.V0 = 356u;
            vram.WriteU16(c.S0 + 14u, (ushort)(c.V0));
            c.V0 = vram.ReadU16(c.V1 + 20u);
            // The side flag decides which pair of offsets gets 64 and which gets 0: side 1 puts 64
            // at 12 and 36, side 0 puts it at 24 and 48.
            if (c.V0 != 0u) {
                vram.WriteU8(c.S0 + 12u, (byte)(c.T1));
                vram.WriteU8(c.S0 + 24u, (byte)(0u));
                vram.WriteU8(c.S0 + 36u, (byte)(c.T1));
                vram.WriteU8(c.S0 + 48u, (byte)(0u));
            } else {
                vram.WriteU8(c.S0 + 12u, (byte)(0u));
                vram.WriteU8(c.S0 + 24u, (byte)(c.T1));
                vram.WriteU8(c.S0 + 36u, (byte)(0u));
                vram.WriteU8(c.S0 + 48u, (byte)(c.T1));
            }
            vram.WriteU8(c.S0 + 13u, (byte)(c.A2));
            vram.WriteU8(c.S0 + 25u, (byte)(c.A2));
            vram.WriteU8(c.S0 + 37u, (byte)(c.A3));
            vram.WriteU8(c.S0 + 49u, (byte)(c.A3));
            // All twelve bytes at 4–6, 16–18, 28–30 and 40–42 get the same value, 128.
            vram.WriteU8(c.S0 + 6u, (byte)(c.A1));
            vram.WriteU8(c.S0 + 5u, (byte)(c.A1));
            vram.WriteU8(c.S0 + 4u, (byte)(c.A1));
            vram.WriteU8(c.S0 + 18u, (byte)(c.A1));
            vram.WriteU8(c.S0 + 17u, (byte)(c.A1));
            vram.WriteU8(c.S0 + 16u, (byte)(c.A1));
            vram.WriteU8(c.S0 + 30u, (byte)(c.A1));
            vram.WriteU8(c.S0 + 29u, (byte)(c.A1));
            vram.WriteU8(c.S0 + 28u, (byte)(c.A1));
            vram.WriteU8(c.S0 + 42u, (byte)(c.A1));
            vram.WriteU8(c.S0 + 41u, (byte)(c.A1));
            vram.WriteU8(c.S0 + 40u, (byte)(c.A1));
            c.V1 = 0x80070000u;
            c.V1 = vram.ReadU32((uint)(c.V1 + -15764));
            c.V0 = vram.ReadU16(c.V1 + 20u);
            // With the object's offset 2 at 100, side 1 gives a left edge of 52 and side 0 gives
            // 84; the right edge stored at 20 is always 64 further.
            if (c.V0 != 0u) {
                c.V0 = vram.ReadU16(c.V1 + 2u);
                c.V0 = (c.V0 - 48u);
            } else {
                c.V0 = vram.ReadU16(c.V1 + 2u);
                c.V0 = (c.V0 - 16u);
            }
            vram.WriteU16(c.S0 + 8u, (ushort)(c.V0));
            c.V0 = vram.ReadU16(c.S0 + 8u);
            c.A0 = 0x80070000u;
            c.A0 = vram.ReadU32((uint)(c.A0 + -15764));
            c.V0 = (c.V0 + 64u);
            vram.WriteU16(c.S0 + 20u, (ushort)(c.V0));
            c.V0 = vram.ReadU16(c.S0 + 8u);
            c.V1 = vram.ReadU16(c.S0 + 20u);
            // A3 goes up here after its bytes are written, and A2 goes up at the bottom of the
            // loop, so both keep 2 apart per record.
            c.A3 = (c.A3 + 2u);
            vram.WriteU16(c.S0 + 32u, (ushort)(c.V0));
            vram.WriteU16(c.S0 + 44u, (ushort)(c.V1));
            c.V0 = vram.ReadU16(c.A0 + 6u);
            c.V0 = (c.V0 + 8u);
            // All four coordinates at 10, 22, 34 and 46 start at the object's offset 6 plus 8;
            // later steps move only 10 and 22.
            vram.WriteU16(c.S0 + 10u, (ushort)(c.V0));
            c.V1 = vram.ReadU16(c.S0 + 10u);
            c.T0 = (c.T0 + 1u);
            vram.WriteU16(c.S0 + 22u, (ushort)(c.V0));
            vram.WriteU16(c.S0 + 34u, (ushort)(c.V1));
            vram.WriteU16(c.S0 + 46u, (ushort)(c.V1));
            c.V1 = vram.ReadU16(c.A0 + 36u);
            c.V0 = 2u;
            vram.WriteU16(c.S0 + 50u, (ushort)(c.V0));
            // The signed count check comes after T0 is incremented, so the body runs for T0 from 0
            // through 7.
            c.V0 = (((int)c.T0 < 8) ? 1u : 0u);
            c.V1 = (c.V1 + 2u);
            vram.WriteU16(c.S0 + 38u, (ushort)(c.V1));
            // Moves to the next record through the link in its first word before the loop test.
            c.S0 = vram.ReadU32(c.S0 + 0u);
            if (c.V0 == 0u) goto L_LoopDone;
            c.A2 = (c.A2 + 2u);
            goto L_Loop;
        L_LoopDone:
            c.A2 = (c.A2 + 2u);
            c.RA = 0x801CF2F4u;
            Dispatcher.Call(c, m, 0x801CE194u);
            c.V0 = 0x80070000u;
            c.V0 = vram.ReadU32((uint)(c.V0 + -15764));
            c.V1 = vram.ReadU16(c.V0 + 46u);
            c.A0 = 8u;
            // Starts an 8-call countdown in byte 153 for step 1 and moves the step on, so the
            // records are filled only once.
            vram.WriteU8(c.V0 + 153u, (byte)(c.A0));
            c.V1 = (c.V1 + 1u);
            vram.WriteU16(c.V0 + 46u, (ushort)(c.V1));
            goto L_801CF664;
        L_801CF318:
            c.A0 = 0x80070000u;
            c.A0 = vram.ReadU32((uint)(c.A0 + -15764));
            // Step 1 lowers the 10 and 22 values of the record at offset 156 by 2 on each call;
            // after 8 calls the total change is 16.
            c.S0 = vram.ReadU32(c.A0 + 156u);
            c.V0 = vram.ReadU16(c.S0 + 10u);
            c.V1 = vram.ReadU16(c.S0 + 22u);
            c.V0 = (c.V0 - 2u);
            c.V1 = (c.V1 - 2u);
            vram.WriteU16(c.S0 + 10u, (ushort)(c.V0));
            vram.WriteU16(c.S0 + 22u, (ushort)(c.V1));
            c.V0 = vram.ReadU8(c.A0 + 153u);
            c.V0 = (c.V0 - 1u);
            vram.WriteU8(c.A0 + 153u, (byte)(c.V0));
            c.V0 = (c.V0 & 255u);
            // The byte wraps, so a countdown that reaches 0 is reloaded with 16 for the next step
            // just before the step index goes up.
            if (c.V0 != 0u) {
                c.V0 = 16u;
                goto L_801CF664;
            }
            c.V0 = 16u;
            c.V1 = 0x80070000u;
            c.V1 = vram.ReadU32((uint)(c.V1 + -15764));
            vram.WriteU8(c.V1 + 153u, (byte)(c.V0));
            c.V1 = 0x80070000u;
            c.V1 = vram.ReadU32((uint)(c.V1 + -15764));
            c.V0 = vram.ReadU16(c.V1 + 46u);
            c.V0 = (c.V0 + 1u);
            goto L_801CF660;
        L_801CF388:
            c.A0 = 0x80070000u;
            c.A0 = vram.ReadU32((uint)(c.A0 + -15764));
            // Step 2 moves the record at 156 by 1 and the record at 124 by 4 on each call, for 16
            // calls.
            c.S0 = vram.ReadU32(c.A0 + 156u);
            c.V0 = vram.ReadU16(c.S0 + 10u);
            c.V1 = vram.ReadU16(c.S0 + 22u);
            c.V0 = (c.V0 - 1u);
            c.V1 = (c.V1 - 1u);
            vram.WriteU16(c.S0 + 10u, (ushort)(c.V0));
            vram.WriteU16(c.S0 + 22u, (ushort)(c.V1));
            c.S0 = vram.ReadU32(c.A0 + 124u);
            c.V0 = vram.ReadU16(c.S0 + 10u);
            c.V1 = vram.ReadU16(c.S0 + 22u);
            c.V0 = (c.V0 - 4u);
            c.V1 = (c.V1 - 4u);
            vram.WriteU16(c.S0 + 10u, (ushort)(c.V0));
            vram.WriteU16(c.S0 + 22u, (ushort)(c.V1));
            c.RA = 0x801CF3D8u;
            Dispatcher.Call(c, m, 0x801CE194u);
            c.V1 = 0x80070000u;
            c.V1 = vram.ReadU32((uint)(c.V1 + -15764));
            c.V0 = vram.ReadU8(c.V1 + 153u);
            c.V0 = (c.V0 - 1u);
            vram.WriteU8(c.V1 + 153u, (byte)(c.V0));
            c.V0 = (c.V0 & 255u);
            if (c.V0 != 0u) {
                c.V0 = 15u;
                goto L_801CF664;
            }
            // Reloads the countdown with 15 for step 3 before the step advances.
            c.V0 = 15u;
            c.V1 = 0x80070000u;
            c.V1 = vram.ReadU32((uint)(c.V1 + -15764));
            vram.WriteU8(c.V1 + 153u, (byte)(c.V0));
            c.V1 = 0x80070000u;
            c.V1 = vram.ReadU32((uint)(c.V1 + -15764));
            c.V0 = vram.ReadU16(c.V1 + 46u);
            c.V0 = (c.V0 + 1u);
            goto L_801CF660;
        L_801CF428:
            c.A0 = 0x80070000u;
            c.A0 = vram.ReadU32((uint)(c.A0 + -15764));
            c.S0 = vram.ReadU32(c.A0 + 156u);
            c.V0 = vram.ReadU16(c.S0 + 10u);
            c.V1 = vram.ReadU16(c.S0 + 22u);
            c.V0 = (c.V0 + 2u);
            c.V1 = (c.V1 + 2u);
            vram.WriteU16(c.S0 + 10u, (ushort)(c.V0));
            vram.WriteU16(c.S0 + 22u, (ushort)(c.V1));
            // Both values are read as signed 16-bit numbers; once the record's coordinate passes
            // the object's offset 6, bit 3 of offset 50 is set and stays set.
            c.V1 = (uint)(short)(vram.ReadU16(c.S0 + 10u));
            c.V0 = (uint)(short)(vram.ReadU16(c.A0 + 6u));
            c.V0 = (((int)c.V0 < (int)c.V1) ? 1u : 0u);
            if (c.V0 != 0u) {
                c.V0 = vram.ReadU16(c.S0 + 50u);
                c.V0 = (c.V0 | 8u);
                vram.WriteU16(c.S0 + 50u, (ushort)(c.V0));
            }
            c.V0 = 0x80070000u;
            c.V0 = vram.ReadU32((uint)(c.V0 + -15764));
            // In step 3 the record at 124 moves by −2 while the record at 156 moves by +2.
            c.S0 = vram.ReadU32(c.V0 + 124u);
            c.V0 = vram.ReadU16(c.S0 + 10u);
            c.V1 = vram.ReadU16(c.S0 + 22u);
            c.V0 = (c.V0 - 2u);
            c.V1 = (c.V1 - 2u);
            vram.WriteU16(c.S0 + 10u, (ushort)(c.V0));
            vram.WriteU16(c.S0 + 22u, (ushort)(c.V1));
            c.RA = 0x801CF4ACu;
            Dispatcher.Call(c, m, 0x801CE194u);
            c.V1 = 0x80070000u;
            c.V1 = vram.ReadU32((uint)(c.V1 + -15764));
            c.V0 = vram.ReadU8(c.V1 + 153u);
            c.V0 = (c.V0 - 1u);
            vram.WriteU8(c.V1 + 153u, (byte)(c.V0));
            c.V0 = (c.V0 & 255u);
            if (c.V0 != 0u) {
                c.V0 = 15u;
                goto L_801CF664;
            }
            c.V0 = 15u;
            c.V1 = 0x80070000u;
            c.V1 = vram.ReadU32((uint)(c.V1 + -15764));
            vram.WriteU8(c.V1 + 153u, (byte)(c.V0));
            c.V1 = 0x80070000u;
            c.V1 = vram.ReadU32((uint)(c.V1 + -15764));
            c.V0 = vram.ReadU16(c.V1 + 46u);
            c.V0 = (c.V0 + 1u);
            goto L_801CF660;
        L_801CF4FC:
            c.A0 = 0x80070000u;
            c.A0 = vram.ReadU32((uint)(c.A0 + -15764));
            c.S0 = vram.ReadU32(c.A0 + 156u);
            c.V0 = vram.ReadU16(c.S0 + 10u);
            c.V1 = vram.ReadU16(c.S0 + 22u);
            c.V0 = (c.V0 + 2u);
            c.V1 = (c.V1 + 2u);
            vram.WriteU16(c.S0 + 10u, (ushort)(c.V0));
            vram.WriteU16(c.S0 + 22u, (ushort)(c.V1));
            c.V1 = (uint)(short)(vram.ReadU16(c.S0 + 10u));
            c.V0 = (uint)(short)(vram.ReadU16(c.A0 + 6u));
            c.V0 = (((int)c.V0 < (int)c.V1) ? 1u : 0u);
            if (c.V0 != 0u) {
                c.V0 = vram.ReadU16(c.S0 + 50u);
                c.V0 = (c.V0 | 8u);
                vram.WriteU16(c.S0 + 50u, (ushort)(c.V0));
            }
            c.V0 = 0x80070000u;
            c.V0 = vram.ReadU32((uint)(c.V0 + -15764));
            // Step 4 moves both records by +2 on each call and has no frame countdown.
            c.S0 = vram.ReadU32(c.V0 + 124u);
            c.V0 = vram.ReadU16(c.S0 + 10u);
            c.V1 = vram.ReadU16(c.S0 + 22u);
            c.V0 = (c.V0 + 2u);
            c.V1 = (c.V1 + 2u);
            vram.WriteU16(c.S0 + 10u, (ushort)(c.V0));
            vram.WriteU16(c.S0 + 22u, (ushort)(c.V1));
            c.RA = 0x801CF580u;
            Dispatcher.Call(c, m, 0x801CE194u);
            c.A0 = 0x80070000u;
            c.A0 = vram.ReadU32((uint)(c.A0 + -15764));
            // The step advances only when the record at 124 has passed the object's offset 6 minus
            // 6: with offset 6 at 100 that means a value of 95 or more.
            c.V0 = (uint)(short)(vram.ReadU16(c.A0 + 6u));
            c.V1 = (uint)(short)(vram.ReadU16(c.S0 + 10u));
            c.V0 = (c.V0 - 6u);
            c.V0 = (((int)c.V0 < (int)c.V1) ? 1u : 0u);
            if (c.V0 == 0u) goto L_801CF664;
            c.V0 = vram.ReadU16(c.A0 + 46u);
            c.V0 = (c.V0 + 1u);
            vram.WriteU16(c.A0 + 46u, (ushort)(c.V0));
            goto L_801CF664;
        L_801CF5B8:
            c.V1 = 0x80070000u;
            c.V1 = vram.ReadU32((uint)(c.V1 + -15764));
            // Step 5 saves offset 22 into offset 106 so that step 6 can put it back.
            c.A0 = vram.ReadU16(c.V1 + 22u);
            c.V0 = 1u;
            vram.WriteU16(c.V1 + 86u, (ushort)(c.V0));
            c.V0 = 33124u;
            vram.WriteU16(c.V1 + 22u, (ushort)(c.V0));
            c.V0 = 24u;
            // Starts a 24-call countdown in byte 152 for step 6.
            vram.WriteU8(c.V1 + 152u, (byte)(c.V0));
            c.V0 = 0x80070000u;
            c.V0 = vram.ReadU32((uint)(c.V0 + -15764));
            vram.WriteU16(c.V1 + 106u, (ushort)(c.A0));
            c.V1 = 0x80040000u;
            // Calls through a function pointer read from 0x80040000 − 14672, with A0 set to the
            // object's word at offset 100.
            c.V1 = vram.ReadU32((uint)(c.V1 + -14672));
            c.A0 = vram.ReadU32(c.V0 + 100u);
            c.RA = 0x801CF600u;
            Dispatcher.Call(c, m, c.V1);
            c.V1 = 0x80070000u;
            c.V1 = vram.ReadU32((uint)(c.V1 + -15764));
            c.V0 = vram.ReadU16(c.V1 + 46u);
            c.V0 = (c.V0 + 1u);
            goto L_801CF660;
        L_801CF618:
            c.V1 = 0x80070000u;
            c.V1 = vram.ReadU32((uint)(c.V1 + -15764));
            // Step 6 waits for byte 152 to wrap to 0, then writes 3 to offset 60 and restores
            // offset 22 from offset 106.
            c.V0 = vram.ReadU8(c.V1 + 152u);
            c.V0 = (c.V0 - 1u);
            vram.WriteU8(c.V1 + 152u, (byte)(c.V0));
            c.V0 = (c.V0 & 255u);
            if (c.V0 != 0u) {
                c.V0 = 3u;
                goto L_801CF664;
            }
            c.V0 = 3u;
            c.V1 = 0x80070000u;
            c.V1 = vram.ReadU32((uint)(c.V1 + -15764));
            vram.WriteU16(c.V1 + 60u, (ushort)(c.V0));
            c.V0 = vram.ReadU16(c.V1 + 46u);
            c.A0 = vram.ReadU16(c.V1 + 106u);
            c.V0 = (c.V0 + 1u);
            vram.WriteU16(c.V1 + 22u, (ushort)(c.A0));
        L_801CF660:
            vram.WriteU16(c.V1 + 46u, (ushort)(c.V0));
        L_801CF664:
            c.RA = vram.ReadU32(c.SP + 20u);
            c.S0 = vram.ReadU32(c.SP + 16u);
            c.SP = (c.SP + 24u);
        }
    }
}
