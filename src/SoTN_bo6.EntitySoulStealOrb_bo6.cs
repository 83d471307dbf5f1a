/*
 * Three per-frame handlers for records passed by address in A0, each picking its work from the
 * state halfword at +0x2C. State 0 runs setup, and in two of the handlers a later state runs the
 * per-frame update. The orb and blood handlers claim an index from a routine reached through a
 * function-pointer word and give up by calling DestroyEntity_bo6 when it returns -1. They use that
 * index to address 52-byte slots in a table based at 0x80086FEC, and the orb also sets fields in
 * its slot. The orb and blood updates share the halfwords at 0x80072F76 and 0x80072F78; the blood
 * update also counts into the word at 0x80072F30. The foreground handler copies one 20-byte row of
 * a table at 0x8018118C into the record, then calls AnimateEntity_bo6 with that row's last word.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
        /// <summary>
        /// Orb handler. State 0 claims a slot and sets a starting heading. State 1 counts frames,
        /// destroys the record once byte +0x48 is set, and otherwise steers the heading toward the
        /// record at 0x800733D8 and rewrites the slot's fields from table data. Any other state
        /// only restores registers.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void EntitySoulStealOrb_bo6(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            // Opens a 0x20-byte stack frame and saves S0, S1 and RA. Every path ends at
            // L_000000F8_bo6, which restores them in the same slots.
            c.SP = c.SP - 0x20u;
            memory.WriteU32(c.SP + 0x14u, c.S1);
            c.S1 = c.A0;
            memory.WriteU32(c.SP + 0x18u, c.RA);
            memory.WriteU32(c.SP + 0x10u, c.S0);
            // Halfword +0x2C selects the path: 0 falls into setup, 1 goes to the update with V1 =
            // 0x10 kept as the frame target, and any other value goes straight to the exit.
            c.V1 = memory.ReadU16(c.S1 + 0x2cu);
            if (c.V1 == 0)
            {
                c.V0 = 0x1u;
            }
            else
            {
                c.V0 = 0x1u;
                if (c.V1 == c.V0)
                {
                    c.V1 = 0x10u;
                    goto L_00000054_bo6;
                }
                c.V1 = 0x10u;
                goto L_000000F8_bo6;
            }
            // Calls through the function pointer stored at 0x802AC7B8 with A0 = 4 and A1 = 1, and
            // reads the result as a 16-bit index.
            c.A0 = 0x4u;
            c.V0 = 0x802B0000u;
            c.V0 = memory.ReadU32(c.V0 - 0x3848u);
            c.A1 = 0x1u;
            c.RA = 0x801B3FBCu;
            Dispatcher.Call(c, m, c.V0);
            // Shifting left 16 and then arithmetic right 16 sign-extends the low halfword, so a
            // result of 0xFFFF becomes -1 and sends the record to DestroyEntity_bo6.
            c.V0 = c.V0 << 0x10;
            c.S0 = (uint)((int)c.V0 >> 0x10);
            c.V0 = 0xFFFFFFFFu;
            if (c.S0 == c.V0)
            {
                goto L_000000B8_bo6;
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x3a0u;
            c.RA = 0x801B3FE0u;
            InitializeEntity_bo6(c, m);
            c.A0 = c.S1;
            c.A1 = 0x80070000u;
            c.A1 = c.A1 + 0x33d8u;
            // The shifts and adds give S0 * 52 (3S0, 12S0, 13S0, 52S0). For index 2 that is 104,
            // so 8 lands at 0x8008701E + 104, which is +0x32 of the 52-byte slot at 0x80086FEC +
            // 104.
            c.V0 = c.S0 << 1;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S0;
            c.V0 = c.V0 << 2;
            c.V1 = 0x8u;
            c.At = 0x80080000u;
            c.At = c.At + c.V0;
            memory.WriteU16(c.At + 0x701eu, (ushort)c.V1);
            // Stores the index at +0x64 for the update path, clears +0x54, and ORs bit 0x800000
            // into the word at +0x34 without touching its other bits.
            c.V0 = memory.ReadU32(c.S1 + 0x34u);
            c.V1 = 0x800000u;
            memory.WriteU32(c.S1 + 0x64u, c.S0);
            memory.WriteU16(c.S1 + 0x54u, (ushort)0);
            c.V0 = c.V0 | c.V1;
            memory.WriteU32(c.S1 + 0x34u, c.V0);
            c.RA = 0x801B402Cu;
            // Passes A0 = the record and A1 = 0x800733D8. The returned angle is kept in S0 until
            // the heading is computed.
            GetAngleBetweenEntities_bo6(c, m);
            c.S0 = c.V0;
            // A2 is 1 when signed +0x6 is below 0x71. V1 is 1 when signed +0x2 is below the +0x2
            // halfword of the record at 0x800733D8, which is at 0x800733DA.
            c.V1 = (uint)(short)memory.ReadU16(c.S1 + 0x6u);
            c.A0 = 0x80070000u;
            c.A0 = (uint)(short)memory.ReadU16(c.A0 + 0x33dau);
            c.A2 = (uint)((int)c.V1 < 0x71 ? 1 : 0);
            c.V1 = (uint)(short)memory.ReadU16(c.S1 + 0x2u);
            c.V1 = (uint)((int)c.V1 < (int)c.A0 ? 1 : 0);
            // The net result is A1 = A2 when V1 is 1 and A1 = !A2 when V1 is 0. For example, a
            // lower +0x2 with +0x6 = 0x50 gives A1 = 1, which takes the subtract branch.
            if (c.V1 == 0)
            {
                c.A1 = c.A2 ^ 1;
            }
            else
            {
                c.A1 = c.A2 ^ 1;
                c.A1 = c.A2;
            }
            c.V0 = c.A1 & 0xFFFFu;
            if (c.V0 != 0)
            {
                c.RA = 0x801B406Cu;
                // The value returned by the routine at 0x801A9B54 is masked to 0..7 and doubled to
                // index eight halfwords at 0x801810F8. That table value is subtracted from or
                // added to the angle in S0.
                Dispatcher.Call(c, m, 0x801A9B54u);
                c.V0 = c.V0 & 0x7u;
                c.V0 = c.V0 << 1;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU16(c.At + 0x10f8u);
                c.V0 = c.S0 - c.V0;
            }
            else
            {
                c.RA = 0x801B4090u;
                Dispatcher.Call(c, m, 0x801A9B54u);
                c.V0 = c.V0 & 0x7u;
                c.V0 = c.V0 << 1;
                c.At = 0x80180000u;
                c.At = c.At + c.V0;
                c.V0 = memory.ReadU16(c.At + 0x10f8u);
                c.V0 = c.V0 + c.S0;
            }
            // The starting heading goes to +0x7C. +0x80 starts at 0x400 and +0x7E at 0, and the
            // update ramps both. +0x3C starts cleared.
            memory.WriteU16(c.S1 + 0x7cu, (ushort)c.V0);
            c.V0 = 0x400u;
            memory.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
            memory.WriteU16(c.S1 + 0x7eu, (ushort)0);
            memory.WriteU16(c.S1 + 0x3cu, (ushort)0);
            goto L_000000F8_bo6;
        // The update counts frames in +0x82. Only the frame where the sign-extended count equals
        // exactly 0x10 sets +0x3C to 1; earlier and later counts leave it as is.
        L_00000054_bo6:
            c.V0 = memory.ReadU16(c.S1 + 0x82u);
            c.V0 = c.V0 + 0x1u;
            memory.WriteU16(c.S1 + 0x82u, (ushort)c.V0);
            c.V0 = c.V0 << 0x10;
            c.V0 = (uint)((int)c.V0 >> 0x10);
            if (c.V0 != c.V1)
            {
                c.V0 = 0x1u;
            }
            else
            {
                c.V0 = 0x1u;
                memory.WriteU16(c.S1 + 0x3cu, (ushort)c.V0);
            }
            // A nonzero byte at +0x48 ends the orb. Before DestroyEntity_bo6, the flag at
            // 0x80072F76 is set to 1 and 8 is written to 0x80072F78, but only if the flag was
            // still 0.
            c.V0 = memory.ReadU8(c.S1 + 0x48u);
            if (c.V0 == 0)
            {
                goto L__000000D0_bo6;
            }
            c.V1 = 0x80070000u;
            c.V1 = c.V1 + 0x2f76u;
            c.V0 = memory.ReadU16(c.V1);
            if (c.V0 != 0)
            {
                c.V0 = 0x1u;
            }
            else
            {
                c.V0 = 0x1u;
                memory.WriteU16(c.V1, (ushort)c.V0);
                c.V0 = 0x8u;
                c.At = 0x80070000u;
                memory.WriteU16(c.At + 0x2f78u, (ushort)c.V0);
            }
        // Reached both from a failed index claim during setup and from the +0x48 exit above.
        // DestroyEntity_bo6 gets the record in A0.
        L_000000B8_bo6:
            c.A0 = c.S1;
            c.RA = 0x801B4128u;
            DestroyEntity_bo6(c, m);
            goto L_000000F8_bo6;
        L__000000D0_bo6:
            c.V0 = (uint)(short)memory.ReadU16(c.S1 + 0x1au);
            c.V0 = (uint)((int)c.V0 < 0x100 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = memory.ReadU16(c.S1 + 0x1cu);
                c.V0 = c.V0 + 0x10u;
                memory.WriteU16(c.S1 + 0x1cu, (ushort)c.V0);
                memory.WriteU16(c.S1 + 0x1au, (ushort)c.V0);
            }
            // Unsigned ramps: +0x7E rises by 2 until 0x200 and +0x80 rises by 4 from 0x400 until
            // 0x800. From their setup values each takes 256 calls to reach its cap.
            c.V0 = memory.ReadU16(c.S1 + 0x7eu);
            c.V0 = (uint)(c.V0 < 0x200 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = memory.ReadU16(c.S1 + 0x7eu);
                c.V0 = c.V0 + 0x2u;
                memory.WriteU16(c.S1 + 0x7eu, (ushort)c.V0);
            }
            c.V0 = memory.ReadU16(c.S1 + 0x80u);
            c.V0 = (uint)(c.V0 < 0x800 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = memory.ReadU16(c.S1 + 0x80u);
                c.V0 = c.V0 + 0x4u;
                memory.WriteU16(c.S1 + 0x80u, (ushort)c.V0);
            }
            c.A1 = 0x80070000u;
            c.A1 = c.A1 + 0x33d8u;
            c.A0 = c.S1;
            c.RA = 0x801B41B0u;
            // A fresh angle to the record at 0x800733D8 is passed, along with +0x7E and the
            // current heading +0x7C, to GetNormalizedAngle_bo6. Its result becomes the new +0x7C.
            GetAngleBetweenEntities_bo6(c, m);
            c.A0 = memory.ReadU16(c.S1 + 0x7eu);
            c.A1 = memory.ReadU16(c.S1 + 0x7cu);
            c.A2 = c.V0 & 0xFFFFu;
            c.RA = 0x801B41C0u;
            GetNormalizedAngle_bo6(c, m);
            c.A1 = memory.ReadU16(c.S1 + 0x80u);
            c.A0 = c.V0 & 0xFFFFu;
            memory.WriteU16(c.S1 + 0x7cu, (ushort)c.V0);
            c.RA = 0x801B41D0u;
            // UnkEntityFunc0_bo6 gets the new heading in A0 and +0x80 in A1. The routine at
            // 0x801AD320 is then called with the record.
            UnkEntityFunc0_bo6(c, m);
            c.A0 = c.S1;
            c.RA = 0x801B41D8u;
            Dispatcher.Call(c, m, 0x801AD320u);
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x1168u;
            // Rebuilds the slot address 0x80086FEC + 52 * index from the index saved at +0x64. S0
            // is loaded before AnimateEntity_bo6 because the slot writes below follow that call.
            c.V1 = memory.ReadU32(c.S1 + 0x64u);
            c.A1 = c.S1;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000u;
            c.V1 = c.V1 + 0x6fecu;
            c.S0 = c.V0 + c.V1;
            c.RA = 0x801B420Cu;
            AnimateEntity_bo6(c, m);
            c.V0 = 0x18u;
            memory.WriteU16(c.S0 + 0x1au, (ushort)c.V0);
            c.V0 = 0x194u;
            memory.WriteU16(c.S0 + 0xeu, (ushort)c.V0);
            // Each row of the table at 0x80181108 holds eight halfwords, and row (+0x56 - 1) is
            // used: +0x56 = 3 gives halfword 16, which is address 0x80181128. A zero in +0x56
            // wraps to 0xFFF8 through the & 0xFFFF instead of going negative.
            c.V0 = memory.ReadU16(c.S1 + 0x56u);
            c.V1 = 0x80180000u;
            c.V1 = c.V1 + 0x1108u;
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 - 0x8u;
            c.V0 = c.V0 & 0xFFFFu;
            c.V0 = c.V0 << 1;
            c.V0 = c.V0 + c.V1;
            // Each row value is added to a base and written to two slot offsets. The first pair
            // uses +0x2 and +0x6, and the second pair builds on the slot values just written at
            // +0x8 and +0xA.
            c.V1 = memory.ReadU16(c.S1 + 0x2u);
            c.A0 = memory.ReadU16(c.V0);
            c.V0 = c.V0 + 0x2u;
            c.V1 = c.V1 + c.A0;
            memory.WriteU16(c.S0 + 0x20u, (ushort)c.V1);
            memory.WriteU16(c.S0 + 0x8u, (ushort)c.V1);
            c.V1 = memory.ReadU16(c.S1 + 0x6u);
            c.A0 = memory.ReadU16(c.V0);
            c.V0 = c.V0 + 0x2u;
            c.V1 = c.V1 + c.A0;
            memory.WriteU16(c.S0 + 0x16u, (ushort)c.V1);
            memory.WriteU16(c.S0 + 0xau, (ushort)c.V1);
            c.V1 = memory.ReadU16(c.S0 + 0x8u);
            c.A0 = memory.ReadU16(c.V0);
            c.V0 = c.V0 + 0x2u;
            c.V1 = c.V1 + c.A0;
            memory.WriteU16(c.S0 + 0x2cu, (ushort)c.V1);
            memory.WriteU16(c.S0 + 0x14u, (ushort)c.V1);
            c.V1 = memory.ReadU16(c.S0 + 0xau);
            c.A0 = memory.ReadU16(c.V0);
            c.V0 = c.V0 + 0x2u;
            c.V1 = c.V1 + c.A0;
            memory.WriteU16(c.S0 + 0x2eu, (ushort)c.V1);
            memory.WriteU16(c.S0 + 0x22u, (ushort)c.V1);
            // The last four row entries are read as single bytes at halfword spacing, and each is
            // copied to two byte fields of the slot.
            c.V1 = memory.ReadU8(c.V0);
            c.V0 = c.V0 + 0x2u;
            memory.WriteU8(c.S0 + 0x24u, (byte)c.V1);
            memory.WriteU8(c.S0 + 0xcu, (byte)c.V1);
            c.V1 = memory.ReadU8(c.V0);
            c.V0 = c.V0 + 0x2u;
            memory.WriteU8(c.S0 + 0x19u, (byte)c.V1);
            memory.WriteU8(c.S0 + 0xdu, (byte)c.V1);
            c.V1 = memory.ReadU8(c.V0);
            memory.WriteU8(c.S0 + 0x30u, (byte)c.V1);
            memory.WriteU8(c.S0 + 0x18u, (byte)c.V1);
            c.V0 = memory.ReadU8(c.V0 + 0x2u);
            memory.WriteU8(c.S0 + 0x31u, (byte)c.V0);
            memory.WriteU8(c.S0 + 0x25u, (byte)c.V0);
            // Copies +0x24 into the slot and clears slot +0x32, which setup had set to 8.
            c.V0 = memory.ReadU16(c.S1 + 0x24u);
            memory.WriteU16(c.S0 + 0x26u, (ushort)c.V0);
            memory.WriteU16(c.S0 + 0x32u, (ushort)0);
        L_000000F8_bo6:
            c.RA = memory.ReadU32(c.SP + 0x18u);
            c.S1 = memory.ReadU32(c.SP + 0x14u);
            c.S0 = memory.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x20u;
            return;
        }

        /// <summary>
        /// Blood handler. State 0 claims a run of 12 slots and fills each one with an offset
        /// position, timers and a velocity derived from UnkEntityFunc0_bo6. State 1 counts +0x7C
        /// down to destroy the record, may move it while +0x3C is set, and advances all 12 slots
        /// each frame.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void EntityEnemyBlood_bo6(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            // 0x28-byte frame saving S0 through S4 and RA. Every path ends at L__00000150_bo6,
            // which restores them.
            c.SP = c.SP - 0x28u;
            memory.WriteU32(c.SP + 0x14u, c.S1);
            c.S1 = c.A0;
            memory.WriteU32(c.SP + 0x24u, c.RA);
            memory.WriteU32(c.SP + 0x20u, c.S4);
            memory.WriteU32(c.SP + 0x1cu, c.S3);
            memory.WriteU32(c.SP + 0x18u, c.S2);
            memory.WriteU32(c.SP + 0x10u, c.S0);
            // Halfword +0x2C: 0 runs setup, 1 runs the update at L__00000098_bo6, and any other
            // value exits.
            c.V1 = memory.ReadU16(c.S1 + 0x2cu);
            if (c.V1 == 0)
            {
                c.V0 = 0x1u;
            }
            else
            {
                c.V0 = 0x1u;
                if (c.V1 != c.V0)
                {
                    goto L__00000150_bo6;
                }
                goto L__00000098_bo6;
            }
            // Calls through the pointer at 0x802AC7E0 with A0 = 0x11 and A1 = 0xC, the same 12
            // used as the loop count below. A sign-extended result of -1 means destroy.
            c.A0 = 0x11u;
            c.V0 = 0x802B0000u;
            c.V0 = memory.ReadU32(c.V0 - 0x3820u);
            c.A1 = 0xCu;
            c.RA = 0x801B435Cu;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 0x10;
            c.S2 = (uint)((int)c.V0 >> 0x10);
            c.V0 = 0xFFFFFFFFu;
            if (c.S2 == c.V0)
            {
                goto L_0000010C_bo6;
            }
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x3a0u;
            // S3 starts at 0x300 and drops by 0x40 per slot, so over the 12 passes it runs 0x300,
            // 0x2C0, down to 0x40.
            c.S3 = 0x300u;
            c.RA = 0x801B4380u;
            InitializeEntity_bo6(c, m);
            // S0 = 0x8008701E + 52 * index sits 0x32 into the first slot. The negative offsets
            // below therefore reach back into that slot, and S0 advances by 0x34 for each of the
            // 12 slots.
            c.A0 = 0x80080000u;
            c.A0 = c.A0 + 0x701eu;
            c.V0 = c.S2 << 1;
            c.V0 = c.V0 + c.S2;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S2;
            memory.WriteU32(c.S1 + 0x64u, c.S2);
            c.S2 = 0xCu;
            c.V0 = c.V0 << 2;
            c.S0 = c.V0 + c.A0;
            // The +0x30 halfword is kept in S4. It chooses the angle formula in each pass and the
            // sign of the final velocity.
            c.S4 = memory.ReadU16(c.S1 + 0x30u);
            c.V0 = 0x1u;
            // Setup marks +0x3C, starts the life counter +0x7C at 0x30 (48 updates), and sets
            // +0x47 = 8, +0x24 = 0xC0, +0x54 = 0, +0x46 = 0 and bit 0x800000 of +0x34.
            memory.WriteU16(c.S1 + 0x3cu, (ushort)c.V0);
            c.V0 = 0x30u;
            memory.WriteU16(c.S1 + 0x7cu, (ushort)c.V0);
            c.V0 = 0x8u;
            memory.WriteU8(c.S1 + 0x47u, (byte)c.V0);
            c.V0 = 0xC0u;
            memory.WriteU16(c.S1 + 0x24u, (ushort)c.V0);
            c.V0 = memory.ReadU32(c.S1 + 0x34u);
            c.V1 = 0x800000u;
            memory.WriteU16(c.S1 + 0x54u, (ushort)0);
            memory.WriteU8(c.S1 + 0x46u, (byte)0);
            c.V0 = c.V0 | c.V1;
            memory.WriteU32(c.S1 + 0x34u, c.V0);
        L__000001E0_bo6:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.RA = 0x801B43ECu;
            // The routine's value masked to 0..7 minus 5 gives an offset of -5..+2. It is added to
            // +0x2 for slot +0x8, and a second call does the same for +0x6 into slot +0xA.
            Dispatcher.Call(c, m, 0x801A9B54u);
            c.V0 = c.V0 & 0x7u;
            c.V1 = memory.ReadU16(c.S1 + 0x2u);
            c.V0 = c.V0 - 0x5u;
            c.V1 = c.V1 + c.V0;
            memory.WriteU16(c.S0 - 0x2au, (ushort)c.V1);
            c.RA = 0x801B4404u;
            Dispatcher.Call(c, m, 0x801A9B54u);
            c.V1 = 0x4u;
            c.V0 = c.V0 & 0x7u;
            c.A0 = memory.ReadU16(c.S1 + 0x6u);
            c.V0 = c.V0 - 0x5u;
            // Zeroes the two 32-bit accumulators at slot +0x10 and +0x14. Both countdown bytes at
            // slot +0xC and +0xD start at 4.
            memory.WriteU32(c.S0 - 0x22u, 0x0u);
            memory.WriteU32(c.S0 - 0x1eu, 0x0u);
            memory.WriteU8(c.S0 - 0x26u, (byte)c.V1);
            memory.WriteU8(c.S0 - 0x25u, (byte)c.V1);
            c.A0 = c.A0 + c.V0;
            // The angle for UnkEntityFunc0_bo6 is S3 + 0xCC0 when S4 is nonzero and 0xB40 - S3
            // otherwise. For the first pass, with S3 = 0x300, that gives 0xFC0 or 0x840.
            if (c.S4 == 0)
            {
                memory.WriteU16(c.S0 - 0x28u, (ushort)c.A0);
            }
            else
            {
                memory.WriteU16(c.S0 - 0x28u, (ushort)c.A0);
                c.RA = 0x801B4438u;
                Dispatcher.Call(c, m, 0x801A9B54u);
                c.A0 = c.S3 + 0xCC0u;
                goto L__0000019C_bo6;
            }
            c.RA = 0x801B4448u;
            Dispatcher.Call(c, m, 0x801A9B54u);
            c.A0 = 0xB40u;
            c.A0 = c.A0 - c.S3;
        L__0000019C_bo6:
            c.V0 = c.V0 & 0xFu;
            c.V0 = c.V0 << 0x4;
            c.A1 = c.V0 + 0x180u;
            c.RA = 0x801B4460u;
            UnkEntityFunc0_bo6(c, m);
            // The words UnkEntityFunc0_bo6 leaves at record +0x8 and +0xC are copied into slot
            // +0x18 and +0x1C as the slot's starting velocity.
            c.V0 = memory.ReadU32(c.S1 + 0x8u);
            memory.WriteU32(c.S0 - 0x1au, c.V0);
            c.V0 = memory.ReadU32(c.S1 + 0xcu);
            c.A0 = memory.ReadU32(c.S0 - 0x1au);
            // Adding 0x3F before the arithmetic shift makes it a truncating signed divide by 64.
            // For example, -0x4000 gives -0x100, which is negated to 0x100 and stored at slot
            // +0x28.
            if ((int)c.A0 < 0)
            {
                c.A0 = c.A0 + 0x3Fu;
            }
            memory.WriteU32(c.S0 - 0x16u, c.V0);
            // The high word of the product with 0x2AAAAAAB, shifted right 3 and minus the sign
            // bit, is a truncating signed divide by 48. For example, 0x3000 gives 0x100, so slot
            // +0x2C receives 0xC00 - 0x100 = 0xB00.
            c.V0 = 0x2AAA0000u;
            c.V1 = memory.ReadU32(c.S0 - 0x16u);
            c.V0 = c.V0 | 0xAAABu;
            long b = (long)(int)(c.V1) * (long)(int)c.V0;
            c.LO = (uint)b;
            c.HI = (uint)(b >> 32);
            c.S3 = c.S3 - 0x40u;
            c.S2 = c.S2 - 0x1u;
            c.V0 = (uint)((int)c.A0 >> 0x6);
            c.V0 = 0x0u - c.V0;
            c.V1 = (uint)((int)c.V1 >> 31);
            memory.WriteU32(c.S0 - 0xau, c.V0);
            c.V0 = c.HI;
            c.V0 = (uint)((int)c.V0 >> 3);
            c.V0 = c.V0 - c.V1;
            c.V0 = 0x0u - c.V0;
            c.V0 = c.V0 + 0xC00u;
            memory.WriteU32(c.S0 - 0x6u, c.V0);
            // The step timer is the masked routine value plus 7, so 7..14. It is written both as
            // the running count at slot +0x22 and as the reload value at slot +0x20.
            c.RA = 0x801B44C8u;
            Dispatcher.Call(c, m, 0x801A9B54u);
            c.V0 = c.V0 & 0x7u;
            c.V0 = c.V0 + 0x7u;
            memory.WriteU16(c.S0 - 0x10u, (ushort)c.V0);
            memory.WriteU16(c.S0 - 0x12u, (ushort)c.V0);
            c.V0 = 0x80u;
            memory.WriteU8(c.S0 - 0x2eu, (byte)c.V0);
            c.V0 = 0x10u;
            memory.WriteU8(c.S0 - 0x2cu, (byte)c.V0);
            memory.WriteU8(c.S0 - 0x2du, (byte)0);
            // Fills the remaining fields: 0x80, 0 and 0x10 in bytes +0x4 to +0x6, +0x24 copied to
            // slot +0x26, and 2 at slot +0x32.
            c.V1 = memory.ReadU16(c.S1 + 0x24u);
            c.V0 = 0x2u;
            memory.WriteU16(c.S0 + 0x0u, (ushort)c.V0);
            // S2 counts the passes down from 12. Only on the last one does control move to the
            // velocity setup instead of looping with S0 moved to the next slot.
            if (c.S2 == 0)
            {
                memory.WriteU16(c.S0 - 0xcu, (ushort)c.V1);
                goto L__0000024C_bo6;
            }
            memory.WriteU16(c.S0 - 0xcu, (ushort)c.V1);
            c.S0 = c.S0 + 0x34u;
            goto L__000001E0_bo6;
        // Sets the record's own motion. With +0x30 nonzero, +0x8 becomes 0x14000 and +0x80 becomes
        // -0x200; otherwise they are 0xFFFEC000 and +0x200. +0xC is cleared.
        L__0000024C_bo6:
            if (c.S4 == 0)
            {
                c.V0 = 0x10000u;
            }
            else
            {
                c.V0 = 0x10000u;
                c.V0 = c.V0 | 0x4000u;
                memory.WriteU32(c.S1 + 0x8u, c.V0);
                c.V0 = 0xFFFFFE00u;
                goto L__00000274_bo6;
            }
            c.V0 = 0xFFFE0000u;
            c.V0 = c.V0 | 0xC000u;
            memory.WriteU32(c.S1 + 0x8u, c.V0);
            c.V0 = 0x200u;
        L__00000274_bo6:
            memory.WriteU32(c.S1 + 0x80u, c.V0);
            memory.WriteU32(c.S1 + 0xcu, 0x0u);
            goto L__00000150_bo6;
        // Each update decrements +0x7C. When it reaches 0, which happens 48 updates after setup,
        // the record is destroyed instead of being advanced.
        L__00000098_bo6:
            c.V0 = memory.ReadU16(c.S1 + 0x7cu);
            c.V0 = c.V0 - 0x1u;
            memory.WriteU16(c.S1 + 0x7cu, (ushort)c.V0);
            c.V0 = c.V0 & 0xFFFFu;
            if (c.V0 != 0)
            {
                goto L_000002B8_bo6;
            }
        L_0000010C_bo6:
            c.A0 = c.S1;
            c.RA = 0x801B4560u;
            DestroyEntity_bo6(c, m);
            goto L__00000150_bo6;
        // While +0x3C is set, the record moves only if bit 0x2000000 is set in the word at
        // 0x80072F2C. If the bit is clear, +0x3C is cleared and the record does not move.
        L_000002B8_bo6:
            c.V0 = memory.ReadU16(c.S1 + 0x3cu);
            if (c.V0 == 0)
            {
                c.V1 = 0x2000000u;
            }
            else
            {
                c.V1 = 0x2000000u;
                c.V0 = 0x80070000u;
                c.V0 = memory.ReadU32(c.V0 + 0x2f2cu);
                c.V0 = c.V0 & c.V1;
                if (c.V0 == 0)
                {
                    c.A0 = c.S1;
                }
                else
                {
                    c.A0 = c.S1;
                    // +0x80 is added to +0x8 before calling 0x801AD320 with the record. The +0x2
                    // halfword saved in S0 beforehand lets the change in +0x2 be measured
                    // afterwards.
                    c.V0 = memory.ReadU32(c.S1 + 0x8u);
                    c.V1 = memory.ReadU32(c.S1 + 0x80u);
                    c.S0 = memory.ReadU16(c.S1 + 0x2u);
                    c.V0 = c.V0 + c.V1;
                    memory.WriteU32(c.S1 + 0x8u, c.V0);
                    c.RA = 0x801B45A8u;
                    Dispatcher.Call(c, m, 0x801AD320u);
                    c.V0 = memory.ReadU16(c.S1 + 0x2u);
                    // The sign bit of the 16-bit difference chooses whether it is negated, so S0
                    // receives its absolute value.
                    c.V1 = c.S0 - c.V0;
                    c.V0 = c.V1 << 0x10;
                    if ((int)c.V0 >= 0)
                    {
                        c.S0 = c.V1;
                    }
                    else
                    {
                        c.S0 = c.V1;
                        c.S0 = 0x0u - c.V1;
                    }
                    // While +0x7C is at least 0x11, the distance moved accumulates in +0x7E, which
                    // sets +0x46 = +0x7E / 2 and +0x47 = +0x7E / 4 + 8. Below that, +0x3C is
                    // cleared so movement stops.
                    c.V0 = memory.ReadU16(c.S1 + 0x7cu);
                    c.V0 = (uint)(c.V0 < 0x11 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = memory.ReadU16(c.S1 + 0x7eu);
                        c.V0 = c.S0 + c.V0;
                        memory.WriteU16(c.S1 + 0x7eu, (ushort)c.V0);
                        c.V0 = memory.ReadU16(c.S1 + 0x7eu);
                        c.V1 = memory.ReadU16(c.S1 + 0x7eu);
                        c.V0 = c.V0 >> 0x1;
                        c.V1 = c.V1 >> 0x2;
                        c.V1 = c.V1 + 0x8u;
                        memory.WriteU8(c.S1 + 0x46u, (byte)c.V0);
                        memory.WriteU8(c.S1 + 0x47u, (byte)c.V1);
                    }
                    else
                    {
                        memory.WriteU16(c.S1 + 0x3cu, (ushort)0);
                    }
                    // A zero byte at +0x48 jumps straight to the slot update, which skips the
                    // shared counter and leaves +0x3C as it is.
                    c.V0 = memory.ReadU8(c.S1 + 0x48u);
                    if (c.V0 == 0)
                    {
                        goto L__0000020C_bo6;
                    }
                    c.V1 = 0x80070000u;
                    c.V1 = c.V1 + 0x2f76u;
                    c.V0 = memory.ReadU16(c.V1);
                    // Only when the flag at 0x80072F76 is still 0 are the flag and 8 in 0x80072F78
                    // written, and the pointer at 0x802AC864 called with A0 = 0x3C and A1 = 4. A
                    // nonzero return from that call doubles 0x80072F78 from 8 to 16.
                    if (c.V0 != 0)
                    {
                        c.A0 = 0x3cu;
                    }
                    else
                    {
                        c.A0 = 0x3cu;
                        c.V0 = 0x1u;
                        memory.WriteU16(c.V1, (ushort)c.V0);
                        c.V1 = 0x802B0000u;
                        c.V1 = memory.ReadU32(c.V1 - 0x379cu);
                        c.V0 = 0x8u;
                        c.At = 0x80070000u;
                        memory.WriteU16(c.At + 0x2f78u, (ushort)c.V0);
                        c.A1 = 0x4u;
                        c.RA = 0x801B4658u;
                        Dispatcher.Call(c, m, c.V1);
                        if (c.V0 != 0)
                        {
                            c.V0 = 0x80070000u;
                            c.V0 = memory.ReadU16(c.V0 + 0x2f78u);
                            c.V0 = c.V0 << 1;
                            c.At = 0x80070000u;
                            memory.WriteU16(c.At + 0x2f78u, (ushort)c.V0);
                        }
                    }
                    // The word at 0x80072F30 is incremented on every frame that reaches this point
                    // with +0x48 set, whether or not the flag was already set.
                    c.V1 = 0x80070000u;
                    c.V1 = c.V1 + 0x2f30u;
                    c.V0 = memory.ReadU32(c.V1);
                    c.V0 = c.V0 + 0x1u;
                    memory.WriteU32(c.V1, c.V0);
                }
                memory.WriteU16(c.S1 + 0x3cu, (ushort)0);
            }
        // A2 = 0x8008700C + 52 * index points 0x20 into the first of the 12 slots that setup
        // filled. It steps by 0x34 for each slot.
        L__0000020C_bo6:
            c.A0 = 0x80080000u;
            c.A0 = c.A0 + 0x700cu;
            c.V1 = memory.ReadU32(c.S1 + 0x64u);
            c.S2 = 0xCu;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.A2 = c.V0 + c.A0;
        L__000002F0_bo6:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // For each slot, velocity (+0x18, +0x1C) gains the per-slot step (+0x28, +0x2C), and
            // the accumulators (+0x10, +0x14) then gain that velocity.
            c.V0 = memory.ReadU16(c.A2 - 0x18u);
            c.V1 = memory.ReadU16(c.A2 - 0x16u);
            c.A0 = memory.ReadU32(c.A2 + 0x8u);
            c.A1 = memory.ReadU32(c.A2 + 0xcu);
            memory.WriteU16(c.A2 - 0xeu, (ushort)c.V0);
            c.V0 = memory.ReadU32(c.A2 - 0x8u);
            memory.WriteU16(c.A2 - 0xau, (ushort)c.V1);
            c.V1 = memory.ReadU32(c.A2 - 0x4u);
            c.V0 = c.V0 + c.A0;
            memory.WriteU32(c.A2 - 0x8u, c.V0);
            c.V0 = memory.ReadU32(c.A2 - 0x10u);
            c.A0 = memory.ReadU32(c.A2 - 0x8u);
            c.V1 = c.V1 + c.A1;
            memory.WriteU32(c.A2 - 0x4u, c.V1);
            c.V1 = memory.ReadU32(c.A2 - 0xcu);
            c.A1 = memory.ReadU32(c.A2 - 0x4u);
            c.V0 = c.V0 + c.A0;
            memory.WriteU32(c.A2 - 0x10u, c.V0);
            // The halfword at A2-0xE lies inside the 32-bit accumulator just written at A2-0x10,
            // as does A2-0xA inside A2-0xC. These become the new +0x8 and +0xA values.
            c.A0 = memory.ReadU16(c.A2 - 0xeu);
            c.V0 = memory.ReadU16(c.A2 + 0x0u);
            c.V1 = c.V1 + c.A1;
            memory.WriteU32(c.A2 - 0xcu, c.V1);
            c.V1 = memory.ReadU16(c.A2 - 0xau);
            // The timer at slot +0x20 is decremented, and only a result of 0 in its low 16 bits
            // continues to the step logic below.
            c.V0 = c.V0 - 0x1u;
            memory.WriteU16(c.A2 + 0x0u, (ushort)c.V0);
            c.V0 = c.V0 << 0x10;
            memory.WriteU16(c.A2 - 0x18u, (ushort)c.A0);
            if (c.V0 != 0)
            {
                memory.WriteU16(c.A2 - 0x16u, (ushort)c.V1);
            }
            else
            {
                memory.WriteU16(c.A2 - 0x16u, (ushort)c.V1);
                // With the count at slot +0xC still nonzero, both count bytes drop by 1. When the
                // new count is even, +0x8 and +0xA each grow by 1, so starting at 4 this happens
                // on the steps to 2 and to 0. The timer then reloads from slot +0x22.
                c.V0 = memory.ReadU8(c.A2 - 0x14u);
                if (c.V0 != 0)
                {
                    c.V0 = memory.ReadU8(c.A2 - 0x13u);
                    c.V1 = memory.ReadU8(c.A2 - 0x14u);
                    c.V0 = c.V0 - 0x1u;
                    c.V1 = c.V1 + 0xFFu;
                    memory.WriteU8(c.A2 - 0x14u, (byte)c.V1);
                    c.V1 = c.V1 & 0x1u;
                    if (c.V1 != 0)
                    {
                        memory.WriteU8(c.A2 - 0x13u, (byte)c.V0);
                    }
                    else
                    {
                        memory.WriteU8(c.A2 - 0x13u, (byte)c.V0);
                        c.V0 = memory.ReadU16(c.A2 - 0x18u);
                        c.V1 = memory.ReadU16(c.A2 - 0x16u);
                        c.V0 = c.V0 + 0x1u;
                        c.V1 = c.V1 + 0x1u;
                        memory.WriteU16(c.A2 - 0x18u, (ushort)c.V0);
                        memory.WriteU16(c.A2 - 0x16u, (ushort)c.V1);
                    }
                    c.V0 = memory.ReadU16(c.A2 + 0x2u);
                    memory.WriteU16(c.A2 + 0x0u, (ushort)c.V0);
                }
            }
            c.S2 = c.S2 - 0x1u;
            if (c.S2 == 0)
            {
                goto L__0000033C_bo6;
            }
            c.A2 = c.A2 + 0x34u;
            goto L__000002F0_bo6;
        L__0000033C_bo6:
            c.A2 = c.A2 + 0x34u;
        L__00000150_bo6:
            c.RA = memory.ReadU32(c.SP + 0x24u);
            c.S4 = memory.ReadU32(c.SP + 0x20u);
            c.S3 = memory.ReadU32(c.SP + 0x1cu);
            c.S2 = memory.ReadU32(c.SP + 0x18u);
            c.S1 = memory.ReadU32(c.SP + 0x14u);
            c.S0 = memory.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x28u;
            return;
        }

        /// <summary>
        /// Foreground handler. In state 0 it copies fields from the table row selected by +0x30
        /// and, for row 5 or higher, sets +0x1E and a bit in +0x19. In every state it then calls
        /// AnimateEntity_bo6 with the row's last word.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public static void EntityRoomForeground_bo6(CpuContext c, IMemory m)
        {
            var memory = (PSMemory)m;
            c.SP = c.SP - 0x20u;
            memory.WriteU32(c.SP + 0x10u, c.S0);
            c.S0 = c.A0;
            memory.WriteU32(c.SP + 0x18u, c.RA);
            memory.WriteU32(c.SP + 0x14u, c.S1);
            // The row address is 0x8018118C + 20 * (+0x30): (v * 4 + v) * 4. For example, +0x30 =
            // 3 gives 0x801811C8.
            c.V1 = memory.ReadU16(c.S0 + 0x30u);
            c.A0 = memory.ReadU16(c.S0 + 0x2cu);
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80180000u;
            c.V1 = c.V1 + 0x118cu;
            // Setup runs only while +0x2C is 0. It calls InitializeEntity_bo6 with 0x801803E8 and
            // then copies row halfwords +0 through +6 and bytes +8 and +0xA into the record.
            if (c.A0 != 0)
            {
                c.S1 = c.V0 + c.V1;
            }
            else
            {
                c.S1 = c.V0 + c.V1;
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x3e8u;
                c.RA = 0x801B47FCu;
                InitializeEntity_bo6(c, m);
                c.V0 = memory.ReadU16(c.S1 + 0x0u);
                memory.WriteU16(c.S0 + 0x54u, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S1 + 0x2u);
                memory.WriteU16(c.S0 + 0x24u, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S1 + 0x4u);
                memory.WriteU16(c.S0 + 0x5au, (ushort)c.V0);
                c.V0 = memory.ReadU16(c.S1 + 0x6u);
                memory.WriteU16(c.S0 + 0x16u, (ushort)c.V0);
                c.V0 = memory.ReadU8(c.S1 + 0x8u);
                memory.WriteU8(c.S0 + 0x19u, (byte)c.V0);
                c.V0 = memory.ReadU8(c.S1 + 0xau);
                memory.WriteU8(c.S0 + 0x18u, (byte)c.V0);
                // The row word at +0xC replaces +0x34 only when nonzero, so a zero leaves the
                // value +0x34 already holds.
                c.V0 = memory.ReadU32(c.S1 + 0xcu);
                if (c.V0 != 0)
                {
                    memory.WriteU32(c.S0 + 0x34u, c.V0);
                }
                // For +0x30 of 5 or more, +0x1E becomes 0x800 and bit 0x4 is ORed into byte +0x19
                // after the row's value was copied there.
                c.V0 = memory.ReadU16(c.S0 + 0x30u);
                c.V0 = (uint)(c.V0 < 0x5 ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V1 = 0x800u;
                }
                else
                {
                    c.V1 = 0x800u;
                    c.V0 = memory.ReadU8(c.S0 + 0x19u);
                    memory.WriteU16(c.S0 + 0x1eu, (ushort)c.V1);
                    c.V0 = c.V0 | 0x4u;
                    memory.WriteU8(c.S0 + 0x19u, (byte)c.V0);
                }
            }
            // The row word at +0x10 is read again on every call, so the animation data always
            // follows the current +0x30.
            c.A0 = memory.ReadU32(c.S1 + 0x10u);
            c.A1 = c.S0;
            c.RA = 0x801B4888u;
            AnimateEntity_bo6(c, m);
            c.RA = memory.ReadU32(c.SP + 0x18u);
            c.S1 = memory.ReadU32(c.SP + 0x14u);
            c.S0 = memory.ReadU32(c.SP + 0x10u);
            c.SP = c.SP + 0x20u;
            return;
        }

    }
}
