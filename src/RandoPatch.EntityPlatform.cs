/*
 * Runs two per-frame entity routines in emulated CPU style: every value moves through the
 * registers of the CpuContext, every load and store goes through IMemory, and callee-saved
 * registers are kept in a stack frame for the whole call. EntityPlatform reads a state index from
 * the entity at offset 44 and jumps to one of several state blocks. The blocks share a word at
 * +12020 from a fixed base, a status word at +12028, and a flag word that later states test. Every
 * path that reaches the shared tail rebuilds a 52-byte record chosen by the index at entity+100.
 * func_us_801C8248 spawns a child entity when a called routine returns nonzero, and a fixed code
 * word switches it between two spawn variants.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class RandoPatch
    {
        /// <summary>
        /// Expects A0 to point at the entity. S2 and S3 hold two fixed structures, and S1 and A0
        /// hold sums of 16-bit fields. Together these four registers drive every state block.
        /// </summary>
        public static void EntityPlatform(CpuContext c, IMemory m)
        {
            // Opens a 40-byte frame and saves RA and S0–S3 at SP+16..32. The epilogue reloads them
            // from the same offsets, so changing the frame size means changing both ends.
            c.SP -= 40u;
            m.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            c.A1 = 32u;
            c.A2 = 17u;
            m.WriteU32(c.SP + 32, c.RA);
            m.WriteU32(c.SP + 28, c.S3);
            m.WriteU32(c.SP + 24, c.S2);
            m.WriteU32(c.SP + 20, c.S1);
            // Lowers the 16-bit field at +6 by 8 for the rest of the routine, and the shared tail
            // adds the 8 back. A path that reaches the tail must not skip either step, or the
            // field drifts by 8 on each frame.
            c.V0 = m.ReadU16(c.S0 + 6u);
            c.A3 = 4u;
            c.V0 -= 8u;
            m.WriteU16(c.S0 + 6u, (ushort)c.V0);
            c.RA = 2149120404u;
            // Takes the collision result in V0 and keeps it in A1. State L3 tests its low 16 bits
            // later.
            SoTN_cen.GetPlayerCollisionWith_cen(c, m);
            c.S3 = 2147942400u;
            c.S3 += 12420u;
            c.S2 = 2147942400u;
            c.S2 += 13272u;
            c.A1 = c.V0;
            c.V1 = 2147942400u;
            c.V1 = m.ReadU16(c.V1 + 13274u);
            c.A0 = 2147942400u;
            c.A0 = m.ReadU16(c.A0 + 12430u);
            c.V0 = m.ReadU16(c.S0 + 6u);
            // S1 is the sum of two unsigned 16-bit fields from the fixed base. States L1 and L3
            // compare it against 384 and 385.
            c.V1 += c.A0;
            c.S1 = c.V1;
            c.A0 = 2147942400u;
            c.A0 = m.ReadU16(c.A0 + 12434u);
            c.V1 = m.ReadU16(c.S0 + 44u);
            // A0 is the lowered +6 field plus another 16-bit field. States L10 and L13 compare it
            // against 497 and 592.
            c.V0 += c.A0;
            c.A0 = c.V0;
            // A state index of 10 or more skips the jump table and goes straight to the shared
            // tail at L18.
            c.V0 = c.V1 < 10u ? (uint)1 : 0;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 2149122048u;
                c.At += c.V0;
                // Reads a 4-byte entry indexed by state*4 from a table based at a fixed address
                // minus 11088. Example: state 3 reads the word 12 bytes past the table start.
                c.V0 = m.ReadU32(c.At - 11088u);
                uint origTarget = c.V0;
                // A chain of comparisons maps the known table entries onto local labels. The order
                // of the comparisons only narrows the search and does not change which label is
                // chosen.
                if (origTarget > 2149121436u)
                {
                    if (origTarget > 2149121736u)
                    {
                        if (origTarget == 2149121804u) goto L13;
                        else if (origTarget == 2149121984u) goto L16;
                        else if (origTarget == 2149122024u) goto L18;
                    }
                    else
                    {
                        if (origTarget == 2149121632u) goto L11;
                        else if (origTarget == 2149121736u) goto L12;
                    }
                }
                else if (origTarget > 2149120756u)
                {
                    if (origTarget == 2149121012u) goto L3;
                    else if (origTarget == 2149121212u) goto L6;
                    else if (origTarget == 2149121436u) goto L10;
                }
                else
                {
                    if (origTarget == 2149120508u) goto L0;
                    else if (origTarget == 2149120756u) goto L1;
                }
                // A table entry that matches no label is passed to Dispatcher.Call, and the method
                // returns right after that call.
                Dispatcher.Call(c, m, origTarget); 
                return;

L0:
                c.A0 = 4u;
                c.V0 = 2147745792u;
                // Calls the routine whose address is stored at a fixed location, with A0=4 and
                // A1=1. The result is sign-extended from 16 bits, and -1 skips all setup and goes
                // to the tail.
                c.V0 = m.ReadU32(c.V0 - 14408u);
                c.A1 = 1u;
                c.RA = 2149120532u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S1 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                if (c.S1 == c.V0)
                {
                    goto L18;
                }
                c.A0 = 2149056512u;
                c.A0 += 1076u;
                c.RA = 2149120568u;
                // Initializes the entity from the data at A0, then fills in three 16-bit fields.
                // The constant written at +84 is cut to 16 bits.
                SoTN_cen.InitializeEntity_cen(c, m);
                c.V0 = 4294934530u;
                c.V1 = 9u;
                m.WriteU16(c.S0 + 84u, (ushort)c.V0);
                c.V0 = 128u;
                m.WriteU16(c.S0 + 86u, (ushort)c.V1);
                m.WriteU16(c.S0 + 36u, (ushort)c.V0);
                c.V0 = 2147745792u;
                c.V0 = m.ReadU8(c.V0 - 16700u);
                // When the byte flag is nonzero, the state is set straight to 9, the value still
                // held in V1. Otherwise the state stays at its current value.
                if (c.V0 != 0u)
                {
                    m.WriteU16(c.S0 + 44u, (ushort)c.V1);
                }
                c.A0 = 0u;
                c.RA = 2149120624u;
                SoTN_cen.func_8018F8EC(c, m);
                // Computes S1*52 with shifts and adds. Example: with S1=2, 4, then 6, then 24,
                // then 26, then 104, so A1 points 104 bytes into the record table.
                c.V0 = c.S1 << 1;
                c.V0 += c.S1;
                c.V0 = c.V0 << 2;
                c.V0 += c.S1;
                c.V0 = c.V0 << 2;
                c.V1 = 2148007936u;
                c.V1 += 28652u;
                c.A1 = c.V0 + c.V1;
                c.V0 = m.ReadU32(c.S0 + 52u);
                c.V1 = 8388608u;
                // Stores the record index at +100 so the tail can find the same record on each
                // frame. It also sets the 8388608 bit in the flag word at +52.
                m.WriteU32(c.S0 + 100u, c.S1);
                c.V0 |= c.V1;
                m.WriteU32(c.S0 + 52u, c.V0);
                c.V0 = 15u;
                c.V1 = 2u;
                // Writes fixed bytes and halfwords into the new record. The tail later overwrites
                // the coordinate pairs at 8/10, 20/22, 32/34 and 44/46.
                m.WriteU16(c.A1 + 26u, (ushort)c.V0);
                c.V0 = 160u;
                m.WriteU8(c.A1 + 36u, (byte)c.V0);
                m.WriteU8(c.A1 + 12u, (byte)c.V0);
                c.V0 = 176u;
                m.WriteU8(c.A1 + 48u, (byte)c.V0);
                m.WriteU8(c.A1 + 24u, (byte)c.V0);
                c.V0 = 161u;
                m.WriteU8(c.A1 + 25u, (byte)c.V0);
                m.WriteU8(c.A1 + 13u, (byte)c.V0);
                c.V0 = 167u;
                m.WriteU8(c.A1 + 49u, (byte)c.V0);
                m.WriteU8(c.A1 + 37u, (byte)c.V0);
                c.V0 = 127u;
                m.WriteU16(c.A1 + 14u, (ushort)c.V1);
                m.WriteU16(c.A1 + 38u, (ushort)c.V0);
                m.WriteU16(c.A1 + 50u, (ushort)c.V1);
                goto L18;

L1:
                c.RA = 2149120764u;
                // Goes on only if the horizontal distance to the player is below 32, compared as a
                // signed value. Otherwise nothing changes this frame.
                SoTN_cen.GetDistanceToPlayerX_cen(c, m);
                c.V0 = (int)c.V0 < 32 ? (uint)1 : 0;
                if (c.V0 == 0u)
                {
                    goto L18;
                }
                c.V0 = m.ReadU16(c.S0 + 6u);
                c.V0 = (uint)(short)c.V0;
                c.V1 = m.ReadU16(c.S2 + 6u);
                c.V1 = (uint)(short)c.V1;
                // The entity's +6 field minus the +6 field of S2, both sign-extended, must be
                // below 80. Otherwise the method goes to the tail.
                c.V0 -= c.V1;
                c.V0 = (int)c.V0 < 80 ? (uint)1 : 0;
                if (c.V0 == 0u)
                {
                    c.V0 = 1u;
                    goto L18;
                }
                c.V0 = 1u;
                c.V1 = 2147942400u;
                c.V1 = m.ReadU32(c.V1 + 12076u);
                c.At = 2147745792u;
                // Clears the word at base-14152 and sets the word at base+29696 to 1. State L13
                // later undoes both.
                m.WriteU32(c.At - 14152u, 0u);
                c.At = 2148073472u;
                m.WriteU32(c.At + 29696u, c.V0);
                // Checks bits 1, 2 and 4 of the word at +12076 in that order, and the first set
                // bit chooses 8, 4 or 2 for +12020.
                c.V0 = c.V1 & 1u;
                if (c.V0 == 0u)
                {
                    c.V0 = 8u;
                }
                else
                {
                    c.V0 = 8u;
                    c.At = 2147942400u;
                    m.WriteU32(c.At + 12020u, c.V0);
                    c.V0 = 1u;
                    goto L2;
                }
                c.V0 = c.V1 & 2u;
                if (c.V0 == 0u)
                {
                    c.V0 = 4u;
                }
                else
                {
                    c.V0 = 4u;
                    c.At = 2147942400u;
                    m.WriteU32(c.At + 12020u, c.V0);
                    c.V0 = 1u;
                    goto L2;
                }
                c.V0 = c.V1 & 4u;
                if (c.V0 == 0u)
                {
                    c.V0 = 2u;
                }
                else
                {
                    c.V0 = 2u;
                    c.At = 2147942400u;
                    m.WriteU32(c.At + 12020u, c.V0);
                    c.V0 = 1u;
                    goto L2;
                }
                // If none of those bits is set, the sign-extended S1 chooses the value. Example:
                // S1=400 gives 32768, S1=100 gives 8192, and S1=384 exactly gives 0.
                c.V0 = c.S1 << 16;
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V1 < 385 ? (uint)1 : 0;
                if (c.V0 != 0u)
                {
                    c.V0 = (int)c.V1 < 384 ? (uint)1 : 0;
                }
                else
                {
                    c.V0 = (int)c.V1 < 384 ? (uint)1 : 0;
                    c.V0 = 32768u;
                    c.At = 2147942400u;
                    m.WriteU32(c.At + 12020u, c.V0);
                    c.V0 = 1u;
                    goto L2;
                }
                if (c.V0 == 0u)
                {
                    c.V0 = 8192u;
                }
                else
                {
                    c.V0 = 8192u;
                    c.At = 2147942400u;
                    m.WriteU32(c.At + 12020u, c.V0);
                    c.V0 = 1u;
                    goto L2;
                }
                c.At = 2147942400u;
                m.WriteU32(c.At + 12020u, 0u);
                c.V0 = 1u;
// Clears the byte at +13584 and stores 1 in the status word, then advances the state through L17.
L2:
                c.At = 2147942400u;
                m.WriteU8(c.At + 13584u, 0);
                c.At = 2147942400u;
                m.WriteU32(c.At + 12028u, c.V0);
                goto L17;

L3:
                c.V1 = 2147942400u;
                c.V1 = m.ReadU32(c.V1 + 12076u);
                c.A0 = 2147942400u;
                c.A0 += 12020u;
                c.V0 = c.V1 & 7u;
                if (c.V0 == 0u)
                {
                    m.WriteU32(c.A0, 0u);
                }
                else
                {
                    m.WriteU32(c.A0, 0u);
                    c.V0 = 2147745792u;
                    c.V0 = m.ReadU32(c.V0 - 13928u);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.V1 & 1u;
                        goto L8;
                    }
                    c.V0 = c.V1 & 1u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = 8u;
                    }
                    else
                    {
                        c.V0 = 8u;
                        m.WriteU32(c.A0, c.V0);
                        goto L8;
                    }
                    c.V0 = c.V1 & 2u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = 4u;
                    }
                    else
                    {
                        c.V0 = 4u;
                        m.WriteU32(c.A0, c.V0);
                        goto L8;
                    }
                    c.V0 = c.V1 & 4u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = 2u;
                        goto L8;
                    }
                    c.V0 = 2u;
                    m.WriteU32(c.A0, c.V0);
                    goto L8;
                }
                // When the low half of the collision result is zero and bit 0 of the word at
                // +12064 is also clear, the state waits at L8 without moving on.
                c.V0 = c.A1 & 65535u;
                if (c.V0 != 0u)
                {
                    c.V0 = c.S1 << 16;
                }
                else
                {
                    c.V0 = c.S1 << 16;
                    c.V0 = 2147942400u;
                    c.V0 = m.ReadU32(c.V0 + 12064u);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.S1 << 16;
                        goto L8;
                    }
                    c.V0 = c.S1 << 16;
                }
                // Uses the same S1 ranges as L1. At 385 or more it stores 32768, below 384 it
                // stores 8192, and at exactly 384 it stores nothing. All three cases then advance
                // the state.
                c.V1 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V1 < 385 ? (uint)1 : 0;
                if (c.V0 != 0u)
                {
                    c.V0 = (int)c.V1 < 384 ? (uint)1 : 0;
                }
                else
                {
                    c.V0 = (int)c.V1 < 384 ? (uint)1 : 0;
                    c.V0 = 32768u;
                    goto L4;
                }
                if (c.V0 == 0u)
                {
                    c.V0 = 8192u;
                    goto L5;
                }
                c.V0 = 8192u;
L4:
                m.WriteU32(c.A0, c.V0);
L5:
                c.V0 = m.ReadU16(c.S0 + 44u);
                c.V0 += 1u;
                m.WriteU16(c.S0 + 44u, (ushort)c.V0);
                goto L8;

L6:
                c.A0 = 2147942400u;
                c.A0 += 12020u;
                c.V1 = m.ReadU32(c.A0);
                c.V0 = 32768u;
                if (c.V1 != c.V0)
                {
                    c.V0 = 8192u;
                }
                else
                {
                    c.V0 = 8192u;
                    c.V0 = c.S1 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (int)c.V0 < 385 ? (uint)1 : 0;
                    if (c.V0 == 0u)
                    {
                        goto L7;
                    }
                    m.WriteU32(c.A0, 0u);
                    goto L7;
                }
                if (c.V1 != c.V0)
                {
                    c.V0 = c.S1 << 16;
                }
                else
                {
                    c.V0 = c.S1 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (int)c.V0 < 384 ? (uint)1 : 0;
                    if (c.V0 == 0u)
                    {
                        m.WriteU32(c.A0, 0u);
                    }
                }
// If +12020 is still nonzero, only the status word is set. Once it is zero, the code forces 32768
// and runs a one-time transition into the next state.
L7:
                c.V1 = 2147942400u;
                c.V1 = c.V1 + 12020u;
                c.V0 = m.ReadU32(c.V1);
                if (c.V0 != 0u)
                {
                    c.V0 = 1u;
                    goto L9;
                }

                c.V0 = 1u;
                c.V0 = 32768u;
                m.WriteU32(c.V1, c.V0);
                // Sets the +2 field of S2 to 384 minus the 16-bit field at S3+10. Example: 384-100
                // gives 284.
                c.V1 = m.ReadU16(c.S3 + 10u);
                c.V0 = 384u;
                c.V0 -= c.V1;
                m.WriteU16(c.S2 + 2u, (ushort)c.V0);
                c.V0 = m.ReadU16(c.S0 + 44u);
                c.V0 += 1u;
                m.WriteU16(c.S0 + 44u, (ushort)c.V0);
                c.V0 = 2147745792u;
                c.V0 = m.ReadU32(c.V0 - 14372u);
                c.A0 = 1549u;
                c.RA = 2149121376u;
                // Calls the routine stored at base-14372 with argument 1549. State L12 makes the
                // same call, and states L10 and L13 pass 1615 instead.
                Dispatcher.Call(c, m, c.V0);
                c.A0 = 0u;
                // Sets bit 0 of the flag word at a fixed address minus 11228. States L10, L11 and
                // L12 test bits 4, 8 and 2 of this same word.
                c.V0 = 2149187584u;
                c.V0 = m.ReadU32(c.V0 - 11228u);
                c.V1 = m.ReadU16(c.S3 + 14u);
                c.V1 = (uint)(short)c.V1;
                c.V0 |= 1u;
                c.V1 += 256u;
                c.At = 2149187584u;
                m.WriteU32(c.At - 11228u, c.V0);
                // Stores the sign-extended S3+14 field plus 256 at S3+72. State L16 waits until
                // that word reads 768.
                m.WriteU32(c.S3 + 72u, c.V1);
                c.RA = 2149121416u;
                SoTN_cen.func_8018F8EC(c, m);
// L8 and L9 write the status word and go to the tail without touching the state at +44.
L8:
                c.V0 = 1u;
L9:
                c.At = 2147942400u;
                m.WriteU32(c.At + 12028u, c.V0);
                goto L18;

L10:
                c.S1 = 2147942400u;
                c.S1 += 12020u;
                c.V0 = 1u;
                m.WriteU32(c.S1, 0u);
                c.At = 2147942400u;
                m.WriteU32(c.At + 12028u, c.V0);
                c.V1 = m.ReadU16(c.S3 + 10u);
                c.V0 = 384u;
                c.V0 -= c.V1;
                m.WriteU16(c.S2 + 2u, (ushort)c.V0);
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                // While A0 is 497 or more, the entity's +6 field, the +6 field of S2 and a fixed
                // 16-bit counter each go down by 1 on each frame. Example: a value of 500 takes
                // four frames to drop below 497.
                c.V0 = (int)c.V0 < 497 ? (uint)1 : 0;
                if (c.V0 == 0u)
                {
                    c.V0 = m.ReadU16(c.S0 + 6u);
                    c.A0 = 2148073472u;
                    c.A0 += 29838u;
                    c.V0 -= 1u;
                    m.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    c.V0 = m.ReadU16(c.S2 + 6u);
                    c.V1 = m.ReadU16(c.A0);
                    c.V0 -= 1u;
                    c.V1 -= 1u;
                    m.WriteU16(c.S2 + 6u, (ushort)c.V0);
                    m.WriteU16(c.A0, (ushort)c.V1);
                }
                else
                {
                    // Once A0 is below 497, the code calls with 1615, stores 32768 only if S2+20
                    // is zero, advances the state and sets bit 4 of the flag word.
                    c.V0 = 2147745792u;
                    c.V0 = m.ReadU32(c.V0 - 14372u);
                    c.A0 = 1615u;
                    c.RA = 2149121564u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = m.ReadU16(c.S2 + 20u);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 32768u;
                    }
                    else
                    {
                        c.V0 = 32768u;
                        m.WriteU32(c.S1, c.V0);
                    }
                    c.V1 = m.ReadU16(c.S0 + 44u);
                    c.V0 = 2149187584u;
                    c.V0 = m.ReadU32(c.V0 - 11228u);
                    c.V1 += 1u;
                    c.V0 |= 4u;
                    c.At = 2149187584u;
                    m.WriteU32(c.At - 11228u, c.V0);
                    m.WriteU16(c.S0 + 44u, (ushort)c.V1);
                }
                // Every path through L10 ends with a camera pan using argument 512.
                c.A0 = 512u;
                c.RA = 2149121624u;
                SoTN_cen.CEN_CutsceneCameraPan(c, m);
                goto L18;

L11:
                c.A0 = 512u;
                c.RA = 2149121640u;
                SoTN_cen.CEN_CutsceneCameraPan(c, m);
                c.V0 = 2149187584u;
                c.V0 = m.ReadU32(c.V0 - 11228u);
                c.V1 = 1u;
                c.At = 2147942400u;
                m.WriteU32(c.At + 12020u, 0u);
                c.At = 2147942400u;
                m.WriteU32(c.At + 12028u, c.V1);
                c.V0 = c.V0 & 8u;
                if (c.V0 == 0u)
                {
                    goto L18;
                }
                c.A1 = 2148007936u;
                c.A1 = c.A1 - 13912u;
                c.A0 = 10u;
                c.RA = 2149121696u;
                // The extra call and the three stores run only when the word at that fixed address
                // equals the expected value. Both outcomes advance the state through L17.
                if (m.ReadU32(2149121688u) != 201739569u)
                {
                    goto L17;
                }
                Dispatcher.Call(c, m, 2149135556u);
                c.V0 = 0u | m.ReadU16(2149121696u);
                c.At = 2148007936u;
                m.WriteU16(c.At - 13864u, (ushort)c.V0);
                c.V0 = 5u;
                c.At = 2148007936u;
                m.WriteU16(c.At - 13868u, (ushort)c.V0);
                c.At = 2148007936u;
                m.WriteU32(c.At - 13860u, 0u);
                goto L17;

L12:
                c.V0 = 2149187584u;
                c.V0 = m.ReadU32(c.V0 - 11228u);
                c.V0 = c.V0 & 2u;
                if (c.V0 == 0u)
                {
                    c.V0 = 1u;
                    goto L15;
                }
                c.V0 = 1u;
                c.V0 = m.ReadU16(c.S0 + 44u);
                c.V0 += 1u;
                m.WriteU16(c.S0 + 44u, (ushort)c.V0);
                c.V0 = 2147745792u;
                c.V0 = m.ReadU32(c.V0 - 14372u);
                c.A0 = 1549u;
                c.RA = 2149121796u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 1u;
                goto L15;

L13:
                c.V0 = c.A0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 592 ? (uint)1 : 0;
                if (c.V0 == 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    c.V0 = m.ReadU16(c.S0 + 6u);
                    c.A0 = 2148073472u;
                    c.A0 += 29834u;
                    c.V0 += 1u;
                    m.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    c.V0 = m.ReadU16(c.S2 + 6u);
                    c.V1 = m.ReadU16(c.A0);
                    c.V0 += 1u;
                    c.V1 += 1u;
                    m.WriteU16(c.S2 + 6u, (ushort)c.V0);
                    m.WriteU16(c.A0, (ushort)c.V1);
                    goto L14;
                }
                // At 592 or more, the code reverses L1's writes: it sets base-14152 to 1, clears
                // base+29696 if set, and sets the +13584 byte to 1. It then advances the state and
                // calls with 1615.
                c.A0 = 2148073472u;
                c.A0 += 29696u;
                c.V1 = m.ReadU32(c.A0);
                c.At = 2147745792u;
                m.WriteU32(c.At - 14152u, c.V0);
                if (c.V1 == 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    m.WriteU32(c.A0, 0u);
                }
                c.At = 2147942400u;
                m.WriteU8(c.At + 13584u, (byte)c.V0);
                c.V0 = m.ReadU16(c.S0 + 44u);
                c.V0 += 1u;
                m.WriteU16(c.S0 + 44u, (ushort)c.V0);
                c.V0 = 2147745792u;
                c.V0 = m.ReadU32(c.V0 - 14372u);
                c.A0 = 1615u;
                c.RA = 2149121948u;
                Dispatcher.Call(c, m, c.V0);
// Both L13 paths pan the camera with argument 768.
L14:
                c.A0 = 768u;
                c.RA = 2149121956u;
                SoTN_cen.CEN_CutsceneCameraPan(c, m);
                c.V0 = 1u;
// Clears +12020 and writes V0, which is 1 on every path that gets here, into the status word.
L15:
                c.At = 2147942400u;
                m.WriteU32(c.At + 12020u, 0u);
                c.At = 2147942400u;
                m.WriteU32(c.At + 12028u, c.V0);
                goto L18;

L16:
                c.A0 = 768u;
                c.RA = 2149121992u;
                SoTN_cen.CEN_CutsceneCameraPan(c, m);
                c.V1 = m.ReadU32(c.S3 + 72u);
                c.V0 = 768u;
                if (c.V1 != c.V0)
                {
                    goto L18;
                }
L17:
                c.V0 = m.ReadU16(c.S0 + 44u);
                c.V0 += 1u;
                m.WriteU16(c.S0 + 44u, (ushort)c.V0);
            }

L18:
            c.V1 = m.ReadU32(c.S0 + 100u);
            c.A0 = 2148007936u;
            c.A0 += 28652u;
            // Computes the same 52-byte step as L0. Example: index 1 gives 52, so A1 lands 52
            // bytes into the table.
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.V0 += c.V1;
            c.V0 = c.V0 << 2;
            c.A1 = c.V0 + c.A0;
            // Sets the points at 8 and 32 to the +2 field minus 8, and the points at 20 and 44 to
            // it plus 8. Example: 100 gives 92 and 108.
            c.V1 = m.ReadU16(c.S0 + 2u);
            c.V0 = m.ReadU16(c.S0 + 6u);
            c.A0 = c.V1 - 8u;
            c.V1 = c.V1 + 8u;
            c.V0 = c.V0 + 8u;
            m.WriteU16(c.S0 + 6u, (ushort)c.V0);
            m.WriteU16(c.A1 + 32u, (ushort)c.A0);
            m.WriteU16(c.A1 + 8u, (ushort)c.A0);
            m.WriteU16(c.A1 + 44u, (ushort)c.V1);
            m.WriteU16(c.A1 + 20u, (ushort)c.V1);
            // Restores the +6 field by adding back the 8 taken away on entry. The 10 and 22 slots
            // get that value plus 15, so 200 gives 215.
            c.V0 = m.ReadU16(c.S0 + 6u);
            c.V0 = c.V0 + 15u;
            m.WriteU16(c.A1 + 22u, (ushort)c.V0);
            m.WriteU16(c.A1 + 10u, (ushort)c.V0);
            // Sets the 34 and 46 slots to 616 minus the 16-bit field at S3+14.
            c.V1 = m.ReadU16(c.S3 + 14u);
            c.V0 = 616u;
            c.V0 -= c.V1;
            m.WriteU16(c.A1 + 46u, (ushort)c.V0);
            m.WriteU16(c.A1 + 34u, (ushort)c.V0);
            // Reloads the saved registers from the frame offsets used at entry and releases the 40
            // bytes.
            c.RA = m.ReadU32(c.SP + 32);
            c.S3 = m.ReadU32(c.SP + 28);
            c.S2 = m.ReadU32(c.SP + 24);
            c.S1 = m.ReadU32(c.SP + 20);
            c.S0 = m.ReadU32(c.SP + 16);
            c.SP += 40u;
        }

        /// <summary>
        /// Expects A0 to point at the entity. The constant word at a fixed address is read once per
        /// call and chooses between the two spawn variants.
        /// </summary>
        public static void func_us_801C8248(CpuContext c, IMemory m)
        {
            bool mode_destroy = false;
            if (m.ReadU32(2149369232u) == 0x08077AEDu)
            {
                mode_destroy = true;
            }
            
            // Opens a 32-byte frame and saves RA and S0–S2. The epilogue reloads them from the
            // same offsets.
            c.SP = c.SP - 32u;
            m.WriteU32(c.SP + 24u, c.S2);
            c.S2 = c.A0;
            c.A0 = 9u;
            c.V0 = 2147745792u;
            c.V0 = m.ReadU32(c.V0 - 0x37C0);
            c.A1 = 0u;
            m.WriteU32(c.SP + 28u, c.RA);
            m.WriteU32(c.SP + 20u, c.S1);
            m.WriteU32(c.SP + 16u, c.S0);
            c.RA = 2149352052u;
            // Calls the routine stored at base-0x37C0 with A0=9 and A1=0. A zero result ends the
            // call with no spawn.
            Dispatcher.Call(c, m, c.V0);
            if (c.V0 == 0u)
            {
                c.A0 = 12u;
            }
            else
            {
                c.A0 = 12u;
                if (mode_destroy)
                {
                    c.A0 = 11u;
                }
                // Saves the first two words of the entity. They are written back after the spawn
                // call, so whatever that call leaves there is replaced.
                c.S0 = m.ReadU32(c.S2);
                c.S1 = m.ReadU32(c.S2 + 4u);
                c.A1 = c.S2;
                c.RA = 2149352076u;
                // Spawns from the current entity with id 12, or 11 when the fixed word matched.
                SoTN_no4.CreateEntityFromCurrentEntity_no4(c, m);
                c.V0 = 0xAu;
                if (mode_destroy)
                {
                    // The +48 field gets 10 by default, or the byte at a fixed address when the
                    // word matched. Only the low 16 bits of V0 are stored.
                    c.V0 = m.ReadU8(2149073528u);
                }
                m.WriteU16(c.S2 + 48u, (ushort)c.V0);
                m.WriteU32(c.S2, c.S0);
                m.WriteU32(c.S2 + 4u, c.S1);
            }

            // Reloads RA and S0–S2 and releases the 32-byte frame.
            c.RA = m.ReadU32(c.SP + 28);
            c.S2 = m.ReadU32(c.SP + 24);
            c.S1 = m.ReadU32(c.SP + 20);
            c.S0 = m.ReadU32(c.SP + 16);
            c.SP += 32u;
        }
    }
}
