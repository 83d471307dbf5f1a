/*
 * Runs state machines over entities laid out 188 bytes apart, where an index n inside a group
 * means the entity at base + 188·n. RNO0_EntityGurkhaWeapon takes the entity in A0 (kept in S2)
 * and picks a case from a table by its step halfword at +44. Its cases set the entity up, swing or
 * launch it, or spawn child parts from a zero-terminated table. The last case works on a part list
 * chosen by byte +132, reaches func_801CCCEC through the dispatcher, calls func_801CCE2C and
 * passes on a code from func_801CCE64. Those three helpers resolve indices against the entity
 * pointer stored at 0x8006C3B8. func_801CC990 is a register-restoring tail that expects S1 to hold
 * an entity and a 136-byte frame already on the stack.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled
{
    public static partial class SoTN_rno0
    {
        /// <summary>
        /// Walks a list of signed halfword indices starting at 0x80182748 and ending at the first
        /// zero. For each index n it copies the halfword at S1+20 into +20 of the entity at S1 +
        /// 188·n and clears that entity's byte at +168. It then copies halfwords +176 and +180 of
        /// S1 into the words at 0x8006C388 and 0x8006C390 and pops the frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CC990(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.S2 = 0x80180000;
            c.S2 = c.S2 + 0x2748;
            goto L_801CC9C4;
        L_801CC994:
            Interrupts.Poll(c, m);
            // Sign-extends the index and multiplies it by 188 with shifts, ((n·2+n)<<4 − n)<<2;
            // for n = 2 this gives 6, 96, 94 and finally 376.
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.S0 = c.S1 + c.V0;
            c.V0 = a.ReadU16(c.S1 + 20);
            c.S2 = c.S2 + 2;
            a.WriteU8(c.S0 + 168, 0x0);
            a.WriteU16(c.S0 + 20, (ushort)(c.V0));
        L_801CC9C4:
            c.V0 = (uint)(short)a.ReadU16(c.S2);
            c.V1 = a.ReadU16(c.S2);
            if (c.V0 != 0)
            {
                goto L_801CC994;
            }
            // The 32-bit globals receive zero-extended copies of the 16-bit fields.
            c.V0 = a.ReadU16(c.S1 + 176);
            c.At = 0x80070000;
            a.WriteU32(c.At - 15480, c.V0);
            c.V0 = a.ReadU16(c.S1 + 180);
            c.At = 0x80070000;
            a.WriteU32(c.At - 15472, c.V0);
            // Restores S0–S4 and RA from a 136-byte frame that this method never pushed, so it
            // must only be entered with that frame in place and S1 already set.
            c.RA = a.ReadU32(c.SP + 132);
            c.S4 = a.ReadU32(c.SP + 128);
            c.S3 = a.ReadU32(c.SP + 124);
            c.S2 = a.ReadU32(c.SP + 120);
            c.S1 = a.ReadU32(c.SP + 116);
            c.S0 = a.ReadU32(c.SP + 112);
            c.SP = c.SP + 136;
        }

        /// <summary>
        /// Updates the entity in A0, which stays in S2 for the whole call, by dispatching on its
        /// step halfword at +44. The cases that end at L_801CCCD0 restore the 32-byte frame saved
        /// here. The cases from L_801CD134 on finish by calling func_801CDE24 instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void RNO0_EntityGurkhaWeapon(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A0;
            a.WriteU32(c.SP + 28, c.RA);
            a.WriteU32(c.SP + 20, c.S1);
            a.WriteU32(c.SP + 16, c.S0);
            c.V1 = a.ReadU16(c.S2 + 44);
            // Unsigned compare, so only steps 0..24 use the table at 0x801B5F64 (4 bytes per
            // step). Any larger step skips straight to the register restore.
            c.V0 = ((uint)(c.V1) < 25) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x801B0000;
                c.At = c.At + c.V0;
                c.V0 = a.ReadU32(c.At + 24420);
                // Known addresses become local jumps. Any other table entry is run through
                // Dispatcher.Call, and this method then returns without restoring its own frame.
                switch (c.V0)
                {
                    case 0x801CCA60: goto L_801CCA60;
                    case 0x801CCA8C: goto L_801CCA8C;
                    case 0x801CCAE4: goto L_801CCAE4;
                    case 0x801CCB0C: goto L_801CCB0C;
                    case 0x801CCBC8: goto L_801CCBC8;
                    case 0x801CCCD0: goto L_801CCCD0;
                    case 0x801CD100: goto L_801CD100;
                    case 0x801CD134: goto L_801CD134;
                    case 0x801CD174: goto L_801CD174;
                    case 0x801CD298: goto L_801CD298;
                }
                Dispatcher.Call(c, m, c.V0);
                return;
            // Initial case. RNO0_InitializeEntity runs first with A0 = 0x80180B94, and only
            // afterwards are bytes +70/+71 set to 8 and bit 2 of +25 set, so these values sit on
            // top of whatever that call wrote.
            L_801CCA60:
                c.A0 = 0x80180000;
                c.A0 = c.A0 + 2964;
                c.RA = 0x801CCA70;
                RNO0_InitializeEntity(c, m);
                c.V0 = a.ReadU8(c.S2 + 25);
                c.V1 = 8;
                a.WriteU8(c.S2 + 70, (byte)(c.V1));
                a.WriteU8(c.S2 + 71, (byte)(c.V1));
                c.V0 = c.V0 | 4;
                a.WriteU8(c.S2 + 25, (byte)(c.V0));
                goto L_801CCCD0;
            // Turns the angle at +156 into a velocity pair: +30 gets the angle, +16 gets rsin>>8
            // and +18 gets −(rcos·16)>>12.
            L_801CCA8C:
                c.V0 = a.ReadU16(c.S2 + 156);
                c.S0 = c.V0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                a.WriteU16(c.S2 + 30, (ushort)(c.V0));
                c.RA = 0x801CCAA8;
                SoTN_main.rsin(c, m);
                c.A0 = c.S0;
                // The shift is logical on a 32-bit value, but only the low 16 bits are stored, so
                // a negative sine still comes out right: −4096 becomes 0x00FFFFF0 and is stored as
                // 0xFFF0, which is −16.
                c.V0 = c.V0 >> 8;
                a.WriteU16(c.S2 + 16, (ushort)(c.V0));
                c.RA = 0x801CCAB8;
                SoTN_main.rcos(c, m);
                // Arithmetic shift after negation: a cosine of 4096 gives 65536, then −65536, then
                // −16.
                c.V0 = c.V0 << 4;
                c.V0 = 0 - c.V0;
                c.V1 = a.ReadU8(c.S2 + 140);
                c.V0 = (uint)((int)c.V0 >> 12);
                // The step advances only when byte +140 is nonzero; otherwise this case runs again
                // on the next call.
                if (c.V1 == 0)
                {
                    a.WriteU16(c.S2 + 18, (ushort)(c.V0));
                    goto L_801CCCD0;
                }
                a.WriteU16(c.S2 + 18, (ushort)(c.V0));
                c.V0 = a.ReadU16(c.S2 + 44);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S2 + 44, (ushort)(c.V0));
                goto L_801CCCD0;
            // Starts a swing. +8 becomes +0x80000 when +20 is nonzero and −0x80000 (0xFFF80000)
            // when it is zero. The step then advances and control falls straight into the swing
            // case below on this same call.
            L_801CCAE4:
                c.V0 = a.ReadU16(c.S2 + 20);
                if (c.V0 != 0)
                {
                    c.V0 = 0x80000;
                }
                else
                {
                    c.V0 = 0x80000;
                    c.V0 = 0xFFF80000;
                }
                a.WriteU32(c.S2 + 8, c.V0);
                c.V0 = a.ReadU16(c.S2 + 44);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.S2 + 44, (ushort)(c.V0));
            // Swing case. After func_801BAAF0, the angle at +30 drops by 256 per call and +166 is
            // set to −192 (0xFF40). +156 mirrors the new angle before the velocity is recomputed
            // as in the case above.
            L_801CCB0C:
                c.RA = 0x801CCB14;
                func_801BAAF0(c, m);
                c.V1 = a.ReadU16(c.S2 + 30);
                c.V1 = c.V1 - 256;
                a.WriteU16(c.S2 + 30, (ushort)(c.V1));
                c.S0 = (uint)(short)a.ReadU16(c.S2 + 30);
                c.V0 = 0xFFFFFF40;
                a.WriteU16(c.S2 + 166, (ushort)(c.V0));
                a.WriteU16(c.S2 + 156, (ushort)(c.V1));
                c.A0 = c.S0;
                c.RA = 0x801CCB3C;
                SoTN_main.rsin(c, m);
                c.A0 = c.S0;
                c.V0 = c.V0 >> 8;
                a.WriteU16(c.S2 + 16, (ushort)(c.V0));
                c.RA = 0x801CCB4C;
                SoTN_main.rcos(c, m);
                c.V0 = c.V0 << 4;
                c.V0 = 0 - c.V0;
                c.V1 = a.ReadU16(c.S2 + 20);
                c.V0 = (uint)((int)c.V0 >> 12);
                // With +20 unchanged, +8 moves by 16384 per call toward the opposite sign. From
                // +0x80000 it falls by 0x4000 each call and reaches −0x80000 after 64 calls, while
                // the angle drops by 64·256 = 16384.
                if (c.V1 == 0)
                {
                    a.WriteU16(c.S2 + 18, (ushort)(c.V0));
                }
                else
                {
                    a.WriteU16(c.S2 + 18, (ushort)(c.V0));
                    c.V0 = a.ReadU32(c.S2 + 8);
                    c.V0 = c.V0 - 16384;
                    goto L_801CCB6C;
                }
                c.V0 = a.ReadU32(c.S2 + 8);
                c.V0 = c.V0 + 16384;
            L_801CCB6C:
                a.WriteU32(c.S2 + 8, c.V0);
                // Plays sound 0x625 through RNO0_PlaySfxPositional whenever the low four bits of
                // the word at 0x8003C998 are all zero.
                c.V0 = 0x80040000;
                c.V0 = a.ReadU32(c.V0 - 13928);
                c.V0 = c.V0 & 0xF;
                if (c.V0 == 0)
                {
                    c.A0 = 0x625;
                    c.RA = 0x801CCBA0;
                    RNO0_PlaySfxPositional(c, m);
                }
                // Ends the swing once |+8| equals 0x80000 exactly: byte +140 is cleared and the
                // step returns to 1. The first swing call has already moved +8 off ±0x80000 before
                // this test, so the match only comes at the far end.
                c.V0 = a.ReadU32(c.S2 + 8);
                c.V1 = 0x80000;
                if ((int)c.V0 < 0)
                {
                    c.V0 = 0 - c.V0;
                }
                if (c.V0 != c.V1)
                {
                    c.V0 = 1;
                    goto L_801CCCD0;
                }
                c.V0 = 1;
                a.WriteU8(c.S2 + 140, (byte)0);
                a.WriteU16(c.S2 + 44, (ushort)(c.V0));
                goto L_801CCCD0;
            // Sub-step at +46: 0 sets up a launch, 1 runs the flight at L_801CCC7C, and any other
            // value does nothing.
            L_801CCBC8:
                c.V1 = a.ReadU16(c.S2 + 46);
                if (c.V1 == 0)
                {
                    c.V0 = 1;
                }
                else
                {
                    c.V0 = 1;
                    if (c.V1 != c.V0)
                    {
                        goto L_801CCCD0;
                    }
                    goto L_801CCC7C;
                }
                // S1 = (Random & 31) + 16 is a multiplier from 16 to 47. S0 = Random·6 + 2304,
                // truncated and sign-extended to 16 bits, is the angle fed to rcos and rsin; a
                // random value of 5 gives 2334.
                c.RA = 0x801CCBF0;
                Random_rno0(c, m);
                c.S1 = c.V0 & 31;
                c.S1 = c.S1 + 16;
                c.RA = 0x801CCBFC;
                Random_rno0(c, m);
                c.S0 = c.V0 << 1;
                c.S0 = c.S0 + c.V0;
                c.S0 = c.S0 << 1;
                c.S0 = c.S0 + 2304;
                c.S0 = c.S0 << 16;
                c.S0 = (uint)((int)c.S0 >> 16);
                c.A0 = c.S0;
                c.RA = 0x801CCC1C;
                SoTN_main.rcos(c, m);
                {
                    long __shift_tmp = (long)(int)c.S1 * (long)(int)c.V0;
                    c.LO = (uint)__shift_tmp; c.HI = (uint)(__shift_tmp >> 32);
                }
                c.A0 = c.S0;
                c.V0 = c.LO;
                // Adds the sign bit before the shift so that halving rounds toward zero: a product
                // of −7 becomes −6 and then −3, where a plain shift would give −4. Only +8 is
                // halved; +12 takes the full sine product.
                c.V1 = c.V0 >> 31;
                c.V0 = c.V0 + c.V1;
                c.V0 = (uint)((int)c.V0 >> 1);
                a.WriteU32(c.S2 + 8, c.V0);
                c.RA = 0x801CCC3C;
                SoTN_main.rsin(c, m);
                {
                    long __shift_tmp = (long)(int)c.S1 * (long)(int)c.V0;
                    c.LO = (uint)__shift_tmp; c.HI = (uint)(__shift_tmp >> 32);
                }
                c.V0 = c.LO;
                a.WriteU32(c.S2 + 12, c.V0);
                c.RA = 0x801CCC4C;
                // +128 gets a countdown of 32..63 from (Random & 31) + 32. +60 is cleared, bit 31
                // of +52 is set and the sub-step moves to 1.
                Random_rno0(c, m);
                c.V0 = c.V0 & 31;
                c.A0 = a.ReadU16(c.S2 + 46);
                c.V0 = c.V0 + 32;
                a.WriteU16(c.S2 + 128, (ushort)(c.V0));
                c.V0 = a.ReadU32(c.S2 + 52);
                c.V1 = 0x80000000;
                a.WriteU16(c.S2 + 60, (ushort)0);
                c.A0 = c.A0 + 1;
                c.V0 = c.V0 | c.V1;
                a.WriteU32(c.S2 + 52, c.V0);
                a.WriteU16(c.S2 + 46, (ushort)(c.A0));
                goto L_801CCCD0;
            // Flight: after func_801BAAF0, +12 grows by 8192 per call and the angle at +30 moves
            // by the signed amount at +166.
            L_801CCC7C:
                c.RA = 0x801CCC84;
                func_801BAAF0(c, m);
                c.V0 = a.ReadU32(c.S2 + 12);
                c.V1 = a.ReadU16(c.S2 + 30);
                c.A0 = a.ReadU16(c.S2 + 166);
                c.V0 = c.V0 + 8192;
                a.WriteU32(c.S2 + 12, c.V0);
                c.V0 = a.ReadU16(c.S2 + 128);
                c.V1 = c.V1 + c.A0;
                a.WriteU16(c.S2 + 30, (ushort)(c.V1));
                c.V0 = c.V0 - 1;
                a.WriteU16(c.S2 + 128, (ushort)(c.V0));
                // Only the low 16 bits of the countdown matter. It ends when the decrement reaches
                // zero, and a countdown already at zero wraps to 0xFFFF and keeps going.
                c.V0 = c.V0 << 16;
                if (c.V0 == 0)
                {
                    // On expiry the step and +48 return to zero, flag byte +25 is cleared, and
                    // 0x801BC9D0 (0x801C0000 − 13872) is written to +40.
                    c.V0 = 0x801C0000;
                    c.V0 = c.V0 - 13872;
                    a.WriteU16(c.S2 + 44, (ushort)0);
                    a.WriteU32(c.S2 + 40, c.V0);
                    a.WriteU16(c.S2 + 48, (ushort)0);
                    a.WriteU8(c.S2 + 25, (byte)0);
                }
            }
        // Shared exit for the cases above: restores S0–S2 and RA and releases the 32-byte frame.
        L_801CCCD0:
            c.RA = a.ReadU32(c.SP + 28);
            c.S2 = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
            return;
        // Parent set-up. RNO0_InitializeEntity runs with A0 = 0x80180BA0, then +86 is cleared,
        // bytes +70/+71 are set to 6, +20 is copied from +48 and +36 is raised by 8. Control then
        // falls into the next case.
        L_801CD100:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 2976;
            c.RA = 0x801CD110;
            RNO0_InitializeEntity(c, m);
            c.A0 = a.ReadU16(c.S2 + 48);
            c.V1 = a.ReadU16(c.S2 + 36);
            c.V0 = 6;
            a.WriteU16(c.S2 + 86, (ushort)0);
            a.WriteU8(c.S2 + 70, (byte)(c.V0));
            a.WriteU8(c.S2 + 71, (byte)(c.V0));
            c.V1 = c.V1 + 8;
            a.WriteU16(c.S2 + 20, (ushort)(c.A0));
            a.WriteU16(c.S2 + 36, (ushort)(c.V1));
        // Waits on RNO0_UnkCollisionFunc3 with A0 = 0x80182B90; nothing changes while bit 0 of its
        // result is clear. Once it is set, +20 takes the inverted low bit of RNO0_GetSideToPlayer
        // and the step advances.
        L_801CD134:
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 11152;
            c.RA = 0x801CD144;
            RNO0_UnkCollisionFunc3(c, m);
            c.V0 = c.V0 & 1;
            if (c.V0 == 0)
            {
                func_801CDE24(c, m);
                return;
            }
            c.RA = 0x801CD158;
            RNO0_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1;
            c.V1 = a.ReadU16(c.S2 + 44);
            c.V0 = c.V0 ^ 1;
            a.WriteU16(c.S2 + 20, (ushort)(c.V0));
            c.V1 = c.V1 + 1;
            a.WriteU16(c.S2 + 44, (ushort)(c.V1));
            func_801CDE24(c, m);
            return;
        // Spawns parts from 10-byte records at 0x80182BA0, ending at a record whose first halfword
        // is zero. Offsets 0 and 2 hold entity indices, offset 4 goes to +158, offset 6 plus 512
        // goes to +48, and offset 8 is added to the parent's +36.
        L_801CD174:
            c.S4 = 0x80180000;
            c.S4 = c.S4 + 11168;
            c.V0 = (uint)(short)a.ReadU16(c.S4);
            c.V1 = a.ReadU16(c.S4);
            if (c.V0 == 0)
            {
                c.S3 = c.S2;
            }
            else
            {
                c.S3 = c.S2;
                // S1 points at offset 8 of the current record, so S1−6, S1−4 and S1−2 read offsets
                // 2, 4 and 6. Both pointers move by 10 per record.
                c.S1 = c.S4 + 8;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V1 = c.V1 << 16;
                    c.V1 = (uint)((int)c.V1 >> 16);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    // Child n sits at S2 + 188·n and is created there by
                    // RNO0_CreateEntityFromCurrentEntity with A0 = 0x33.
                    c.S0 = c.S2 + c.V0;
                    c.A0 = 0x33;
                    c.A1 = c.S0;
                    c.RA = 0x801CD1BC;
                    RNO0_CreateEntityFromCurrentEntity(c, m);
                    c.V0 = a.ReadU16(c.S1 - 4);
                    a.WriteU16(c.S0 + 158, (ushort)(c.V0));
                    c.V1 = (uint)(short)a.ReadU16(c.S1 - 6);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    // The child's +160 points at another member of the group, again 188 bytes per
                    // index.
                    c.V0 = c.S2 + c.V0;
                    a.WriteU32(c.S0 + 160, c.V0);
                    c.V0 = a.ReadU16(c.S1 - 2);
                    c.V0 = c.V0 + 512;
                    a.WriteU16(c.S0 + 48, (ushort)(c.V0));
                    c.V0 = a.ReadU16(c.S2 + 36);
                    c.V1 = a.ReadU16(c.S1);
                    c.S4 = c.S4 + 10;
                    // Builds a chain through +96: each child points back at the one made before
                    // it, and the first child points at the parent. +92 of every child holds the
                    // parent.
                    a.WriteU32(c.S0 + 96, c.S3);
                    c.S3 = c.S0;
                    a.WriteU32(c.S3 + 92, c.S2);
                    c.V0 = c.V0 + c.V1;
                    a.WriteU16(c.S3 + 36, (ushort)(c.V0));
                    c.V0 = (uint)(short)a.ReadU16(c.S4);
                    c.V1 = a.ReadU16(c.S4);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.S1 = c.S1 + 10;
                }
                c.S1 = c.S1 + 10;
            }
            c.A0 = 0x38;
            c.A1 = c.S2 + 2820;
            // Closes the chain. The parent's +96 takes the last child, so following +96 from the
            // parent visits the children from last to first and comes back to the parent. With an
            // empty table the parent points at itself. The parent's +92 is zeroed.
            a.WriteU32(c.S2 + 96, c.S3);
            a.WriteU32(c.S2 + 92, 0);
            c.RA = 0x801CD240;
            RNO0_CreateEntityFromCurrentEntity(c, m);
            // Two more parts with A0 = 0x38 go at indices 15 (offset 2820) and 16 (offset 3008),
            // and each one's fields are written after its own create call. +160 points at index 5
            // or 8 (offsets 940 and 1504), +158 = 12, +48 = 0x13, and +36 is the parent's +36 plus
            // 3 or minus 4.
            c.A0 = 0x38;
            c.A1 = c.S2 + 3008;
            c.S1 = 0xC;
            c.V0 = c.S2 + 940;
            a.WriteU32(c.S2 + 2980, c.V0);
            c.V0 = a.ReadU16(c.S2 + 36);
            c.S0 = 0x13;
            a.WriteU16(c.S2 + 2978, (ushort)(c.S1));
            a.WriteU16(c.S2 + 2868, (ushort)(c.S0));
            c.V0 = c.V0 + 3;
            a.WriteU16(c.S2 + 2856, (ushort)(c.V0));
            c.RA = 0x801CD270;
            RNO0_CreateEntityFromCurrentEntity(c, m);
            c.V1 = a.ReadU16(c.S2 + 44);
            c.V0 = c.S2 + 1504;
            a.WriteU32(c.S2 + 3168, c.V0);
            c.V0 = a.ReadU16(c.S2 + 36);
            a.WriteU16(c.S2 + 3166, (ushort)(c.S1));
            a.WriteU16(c.S2 + 3056, (ushort)(c.S0));
            c.V1 = c.V1 + 1;
            c.V0 = c.V0 - 4;
            a.WriteU16(c.S2 + 3044, (ushort)(c.V0));
            a.WriteU16(c.S2 + 44, (ushort)(c.V1));
        // Reached straight after the spawn case and on later calls from the step table. Byte +132
        // picks the part list: 0x80182CDC when it equals 1, otherwise 0x80182CF4. That list goes
        // to func_801CA1F0 with 0x80182DAC and 0, to func_801CA0E4, and through the dispatcher to
        // the routine at 0x801CCCEC.
        L_801CD298:
            c.RA = 0x801CD2A0;
            func_801CA4FC(c, m);
            // func_801CA4BC gets 5 here; later in this case it may also get the nonzero code from
            // func_801CCE64.
            c.A0 = 0x5;
            c.RA = 0x801CD2A8;
            func_801CA4BC(c, m);
            c.S1 = 0x80180000;
            c.S1 = c.S1 + 11508;
            c.V1 = a.ReadU8(c.S2 + 132);
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.S1 = 0x80180000;
                c.S1 = c.S1 + 11484;
            }
            c.A0 = c.S1;
            c.A1 = 0x80180000;
            c.A1 = c.A1 + 11692;
            c.A2 = 0;
            c.RA = 0x801CD2DC;
            func_801CA1F0(c, m);
            c.A0 = c.S1;
            c.RA = 0x801CD2E4;
            func_801CA0E4(c, m);
            c.A0 = c.S1;
            c.RA = 0x801CD2EC;
            Dispatcher.Call(c, m, 0x801CCCEC);
            c.RA = 0x801CD2F4;
            func_801CCE2C(c, m);
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 11328;
            c.RA = 0x801CD304;
            // RNO0_polarPlacePartsList runs on 0x80182C40 before the count at +176 is checked;
            // below 2 the call ends here.
            RNO0_polarPlacePartsList(c, m);
            c.V0 = a.ReadU16(c.S2 + 176);
            c.V0 = ((uint)(c.V0) < 2) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = 9;
                func_801CDE24(c, m);
                return;
            }
            // 9 is stored in the frame at SP+40 and read back below as a halfword, as the amount
            // added to +6. SP+16 is passed to func_801CA320 in A1.
            c.V0 = 9;
            a.WriteU32(c.SP + 40, c.V0);
            // The entity named at offset 6 of the chosen list (index·188 from S2) is the one
            // func_801CA320 works on. Its +136 decides whether the list switches.
            c.V1 = (uint)(short)a.ReadU16(c.S1 + 6);
            c.A1 = c.SP + 16;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.S0 = c.S2 + c.V0;
            c.A0 = c.S0;
            c.RA = 0x801CD344;
            func_801CA320(c, m);
            c.V0 = a.ReadU16(c.S0 + 136);
            if (c.V0 == 0)
            {
                func_801CDE24(c, m);
                return;
            }
            c.V0 = a.ReadU16(c.S0 + 6);
            c.V1 = a.ReadU16(c.SP + 40);
            c.V0 = c.V0 + c.V1;
            a.WriteU16(c.S0 + 6, (ushort)(c.V0));
            // Flipping bit 0 of +132 makes the next call use the other list.
            c.V0 = a.ReadU8(c.S2 + 132);
            c.V0 = c.V0 ^ 1;
            a.WriteU8(c.S2 + 132, (byte)(c.V0));
            c.RA = 0x801CD37C;
            func_801CA4FC(c, m);
            c.A1 = a.ReadU16(c.S2 + 20);
            c.A0 = c.S0;
            c.RA = 0x801CD388;
            // The parent's +136 takes func_801CA3F4's result for that entity, computed with the
            // parent's +20.
            func_801CA3F4(c, m);
            c.A0 = c.S0;
            a.WriteU16(c.S2 + 136, (ushort)(c.V0));
            c.RA = 0x801CD394;
            // A zero code from func_801CCE64 skips the second func_801CA4BC call.
            func_801CCE64(c, m);
            if (c.V0 == 0)
            {
                func_801CDE24(c, m);
                return;
            }
            c.A0 = c.V0;
            c.RA = 0x801CDB78;
            func_801CA4BC(c, m);
            func_801CDE24(c, m);
        }

        /// <summary>
        /// Places the parts named by a halfword index list in A0, resolving each index n to base +
        /// 188·n, where base is the word at 0x8006C3B8. Entries 1 and 0 go to func_801C9BF0 in that
        /// order, followed by index 18 (offset 0xD38 = 3384). Entries 2 and 3 go to
        /// RNO0_polarPlacePart, as does every later entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CCCEC(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 48;
            a.WriteU32(c.SP + 32, c.S0);
            c.S0 = c.A0;
            a.WriteU32(c.SP + 40, c.RA);
            a.WriteU32(c.SP + 36, c.S1);
            // Same 188 scaling as elsewhere: index 3 gives 6, 9, 144, 141, then 564.
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 2);
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.V0 = 0x80070000;
            // The base pointer is reloaded from memory before each lookup, so every index uses its
            // value at that moment.
            c.V0 = a.ReadU32(c.V0 - 15432);
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.V0;
            c.RA = 0x801CCD2C;
            func_801C9BF0(c, m);
            c.V0 = (uint)(short)a.ReadU16(c.S0);
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32(c.V0 - 15432);
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.V0;
            c.RA = 0x801CCD58;
            func_801C9BF0(c, m);
            c.A0 = 0x80070000;
            c.A0 = a.ReadU32(c.A0 - 15432);
            c.A0 = c.A0 + 0xD38;
            c.RA = 0x801CCD68;
            func_801C9BF0(c, m);
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 4);
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32(c.V0 - 15432);
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.V0;
            c.RA = 0x801CCD94;
            RNO0_polarPlacePart(c, m);
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 6);
            c.S0 = c.S0 + 8;
            c.A0 = c.V0 << 1;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 << 4;
            c.A0 = c.A0 - c.V0;
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32(c.V0 - 15432);
            c.A0 = c.A0 << 2;
            c.A0 = c.A0 + c.V0;
            c.RA = 0x801CCDC0;
            RNO0_polarPlacePart(c, m);
            // From offset 8 on, a zero halfword ends the list even though index 0 is accepted in
            // the four fixed slots above. Entries equal to 0xFF are skipped; the test is on the
            // sign-extended value, so only 255 matches and 0xFFFF does not.
            c.V0 = (uint)(short)a.ReadU16(c.S0);
            c.V1 = a.ReadU16(c.S0);
            if (c.V0 == 0)
            {
                c.S1 = 0xFF;
            }
            else
            {
                c.S1 = 0xFF;
                c.V0 = c.V1 << 16;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    if (c.V0 == c.S1)
                    {
                        c.S0 = c.S0 + 2;
                    }
                    else
                    {
                        c.S0 = c.S0 + 2;
                        c.A0 = c.V0 << 1;
                        c.A0 = c.A0 + c.V0;
                        c.A0 = c.A0 << 4;
                        c.A0 = c.A0 - c.V0;
                        c.V0 = 0x80070000;
                        c.V0 = a.ReadU32(c.V0 - 15432);
                        c.A0 = c.A0 << 2;
                        c.A0 = c.A0 + c.V0;
                        c.RA = 0x801CCE04;
                        RNO0_polarPlacePart(c, m);
                    }
                    c.V0 = (uint)(short)a.ReadU16(c.S0);
                    c.V1 = a.ReadU16(c.S0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.V0 = c.V1 << 16;
                }
                c.V0 = c.V1 << 16;
            }
            c.RA = a.ReadU32(c.SP + 40);
            c.S1 = a.ReadU32(c.SP + 36);
            c.S0 = a.ReadU32(c.SP + 32);
            c.SP = c.SP + 48;
        }

        /// <summary>
        /// Takes the entities at offsets 2820 and 3008 from the base at 0x8006C3B8 (indices 15 and
        /// 16). Each one's +156 is set to the +156 of the entity its +160 points at, minus 1536; a
        /// target value of 2048 gives 512.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CCE2C(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.V1 = 0x80070000;
            c.V1 = a.ReadU32(c.V1 - 15432);
            c.A0 = a.ReadU32(c.V1 + 2980);
            c.V0 = a.ReadU16(c.A0 + 156);
            c.A0 = a.ReadU32(c.V1 + 3168);
            c.V0 = c.V0 - 1536;
            a.WriteU16(c.V1 + 2976, (ushort)(c.V0));
            c.V0 = a.ReadU16(c.A0 + 156);
            c.V0 = c.V0 - 1536;
            a.WriteU16(c.V1 + 3164, (ushort)(c.V0));
        }

        /// <summary>
        /// Chooses a code for the entity at 0x8006C3B8 from its step at +44 and returns it in V0,
        /// with 0 meaning none. Each step path compares the result of RNO0_GetDistanceToPlayerX
        /// against fixed signed thresholds, and later tests overwrite earlier ones. Last, a
        /// mismatch between +20 and the inverted low bit of RNO0_GetSideToPlayer forces 12.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_801CCE64(CpuContext c, IMemory m)
        {
            PSMemory a = (PSMemory)m;
            c.SP = c.SP - 32;
            a.WriteU32(c.SP + 24, c.RA);
            a.WriteU32(c.SP + 20, c.S1);
            a.WriteU32(c.SP + 16, c.S0);
            c.A0 = 0x80070000;
            c.A0 = a.ReadU32(c.A0 - 15432);
            c.V1 = a.ReadU16(c.A0 + 44);
            c.V0 = 8;
            // Step 8 uses the block right below, steps 10, 12 and 6 have their own blocks, and
            // every other step uses L_801CCF28.
            if (c.V1 == c.V0)
            {
                c.S1 = 0;
            }
            else
            {
                c.S1 = 0;
                c.V0 = ((int)c.V1 < 9) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = 6;
                }
                else
                {
                    c.V0 = 6;
                    if (c.V1 != c.V0)
                    {
                        goto L_801CCF28;
                    }
                    goto L_801CCF80;
                }
                c.V0 = 0xA;
                if (c.V1 == c.V0)
                {
                    c.V0 = 0xC;
                    goto L_801CCEB8;
                }
                c.V0 = 0xC;
                if (c.V1 != c.V0)
                {
                    goto L_801CCF28;
                }
                goto L_801CCF08;
            }
            // Step 8: a distance under 64 gives 10, then L_801CCEDC turns 81 or more into 6. A
            // distance of 70 leaves 0, so the call returns 0 unless +136 or the side test changes
            // it.
            c.RA = 0x801CCED0;
            RNO0_GetDistanceToPlayerX(c, m);
            c.V0 = ((int)c.V0 < 64) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.S1 = 0xA;
            }
        L_801CCEDC:
            Interrupts.Poll(c, m);
            c.RA = 0x801CCEE8;
            RNO0_GetDistanceToPlayerX(c, m);
            c.V0 = ((int)c.V0 < 81) ? 1u : 0u;
            if (c.V0 != 0)
            {
                goto L_801CCFC4;
            }
            c.S1 = 0x6;
            goto L_801CCFC4;
        // Step 10: under 88 gives 8, under 56 overrides that with 7, then 81 or more becomes 6 at
        // L_801CCEDC. A distance of 85 ends as 6 even though the first test chose 8.
        L_801CCEB8:
            c.RA = 0x801CCF04;
            RNO0_GetDistanceToPlayerX(c, m);
            c.V0 = ((int)c.V0 < 88) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.S1 = 0x8;
            }
            c.RA = 0x801CCF1C;
            RNO0_GetDistanceToPlayerX(c, m);
            c.V0 = ((int)c.V0 < 56) ? 1u : 0u;
            if (c.V0 == 0)
            {
                goto L_801CCEDC;
            }
            c.S1 = 0x7;
            goto L_801CCEDC;
        // Step 12: under 64 gives 10. This path skips the +136 check and goes straight to the side
        // test.
        L_801CCF08:
            c.RA = 0x801CCF38;
            RNO0_GetDistanceToPlayerX(c, m);
            c.V0 = ((int)c.V0 < 64) ? 1u : 0u;
            if (c.V0 == 0)
            {
                goto L_801CCF74;
            }
            c.S1 = 0xA;
            goto L_801CCF74;
        // Step 6: a nonzero +136 gives 7 first, then under 48 gives 10 and under 80 gives 8, each
        // later test overriding the earlier. A distance of 40 passes both tests and ends as 8.
        L_801CCF80:
            c.V0 = a.ReadU16(c.A0 + 136);
            if (c.V0 != 0)
            {
                c.S1 = 0x7;
            }
            c.RA = 0x801CCF68;
            RNO0_GetDistanceToPlayerX(c, m);
            c.V0 = ((int)c.V0 < 48) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.S1 = 0xA;
            }
            c.RA = 0x801CCF80;
            RNO0_GetDistanceToPlayerX(c, m);
            c.V0 = ((int)c.V0 < 80) ? 1u : 0u;
            if (c.V0 == 0)
            {
                goto L_801CCF74;
            }
            c.S1 = 0x8;
            goto L_801CCF74;
        // Remaining steps: 81 or more gives 6 and under 64 gives 10, then +136 is checked at
        // L_801CCFC4.
        L_801CCF28:
            c.RA = 0x801CCF9C;
            RNO0_GetDistanceToPlayerX(c, m);
            c.V0 = ((int)c.V0 < 81) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.S1 = 0x6;
            }
            c.RA = 0x801CCFB4;
            RNO0_GetDistanceToPlayerX(c, m);
            c.V0 = ((int)c.V0 < 64) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.S1 = 0xA;
            }
        L_801CCFC4:
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32(c.V0 - 15432);
            c.V0 = a.ReadU16(c.V0 + 136);
            if (c.V0 != 0)
            {
                c.S1 = 0x7;
            }
        // Side test, reached from every path. When +20 differs from the inverted low bit of
        // RNO0_GetSideToPlayer, the result becomes 12 whatever was chosen before.
        L_801CCF74:
            c.V0 = 0x80070000;
            c.V0 = a.ReadU32(c.V0 - 15432);
            c.S0 = a.ReadU16(c.V0 + 20);
            c.RA = 0x801CCFFC;
            RNO0_GetSideToPlayer(c, m);
            c.V0 = c.V0 & 1;
            c.V0 = c.V0 ^ 1;
            if (c.S0 == c.V0)
            {
                c.V0 = c.S1;
            }
            else
            {
                c.V0 = c.S1;
                c.S1 = 0xC;
                c.V0 = c.S1;
            }
            c.RA = a.ReadU32(c.SP + 24);
            c.S1 = a.ReadU32(c.SP + 20);
            c.S0 = a.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }
    }
}
