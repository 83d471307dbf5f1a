/*
 * Picks and copies table records, and spawns and animates effect entities and their quads, all
 * through a CPU register context and emulated memory, with registers carrying arguments and
 * results. BO6_RicCheckSubweapon chooses a row of a 20-byte record table, either from two position
 * differences or from bits of a flag word, then copies a record into the buffer at A0 and returns
 * the row in V0. BO6_RicEntityHitByHoly first obtains a chain of linked records and seeds 16
 * random x,y slots around a point. On later calls it ages those records and passes each active one
 * with its slot to func_us_801BB5BC, which writes a square quad and steps its animation.
 * BO6_RicEntityHitByDark sets up one entity with random offsets and a rising velocity, then moves,
 * fades and grows it until a sign test destroys it.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

#pragma warning disable CS0649
#pragma warning disable CS0164
#pragma warning disable CS0219

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
        /// <summary>
        /// Fills the 20 bytes at A0 with one table record and returns in V0 the row number A3 that
        /// chose it. With A1 zero the row comes from distances between two pairs of halfwords and
        /// that row is copied; otherwise the row comes from flag bits and its byte at offset 16
        /// names the record to copy, so the copied record and the returned row can differ.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO6_RicCheckSubweapon(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Reserves 8 bytes of stack that the method never reads or writes, released again
            // before return.
            c.SP = c.SP - 8u;
            c.V0 = 2147942400u;
            // Signed difference of two sign-extended halfwords, made absolute just below so only
            // the distance matters.
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 25306u);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 13274u);
            c.V0 = c.V0 - c.V1;
            if ((int)(c.V0) < 0)
            {
                {
                    c.V0 = 0u - c.V0; goto skip_0;
                }
            }
            skip_0:;
            // A nonzero A1 selects the flag-driven path; T0 keeps the destination pointer on both
            // paths because A0 is overwritten while the record is loaded.
            if (c.A1 != 0u)
            {
                {
                    c.T0 = c.A0; goto branch_4769;
                }
            }
            c.T0 = c.A0;
            // A distance under 80 picks row 3, otherwise row 4; example: values 100 and 30 give
            // 70, so row 3.
            c.V0 = (uint)((int)(c.V0) < 80 ? 1 : 0);
            if (c.V0 != 0u)
            {
                {
                    goto branch_4722;
                }
            }
            c.A3 = 4u;
            goto skip_1;
        branch_4722:;
            c.A3 = 4u;
            c.A3 = 3u;
        skip_1:;
            c.V0 = 2147942400u;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 25310u);
            c.V1 = 2147942400u;
            c.V1 = (uint)(short)mem.ReadU16(c.V1 + 13278u);
            // Second difference, kept signed: 25 or more forces row 2, -25 or less forces row 3,
            // and anything in between keeps the row chosen from the distance.
            c.V1 = c.V0 - c.V1;
            c.V0 = (uint)((int)(c.V1) < 25 ? 1 : 0);
            if (c.V0 == 0u)
            {
                {
                    goto branch_4738;
                }
            }
            c.V0 = (uint)((int)(c.V1) < -24 ? 1 : 0);
            goto skip_2;
        branch_4738:;
            // On this path the difference is at least 25, so the test below is always false and
            // row 2 stands.
            c.V0 = (uint)((int)(c.V1) < -24 ? 1 : 0);
            c.A3 = 2u;
        skip_2:;
            if (c.V0 == 0u)
            {
                {
                    goto branch_4754;
                }
            }
            c.A3 = 3u;
        branch_4754:;
            // Bit 0 of this word overrides every earlier choice with row 2.
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU32(c.V0 + 12076u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                {
                    c.A3 = 2u;
                }
            }
            // A3*5 here, shifted left by 2 at the join, gives the 20-byte row offset; row 3 lands
            // at byte 60.
            c.V0 = c.A3 << 2;
            c.V0 = c.V0 + c.A3;
            goto branch_4775;
        branch_4769:;
            // Flag decoding: bit value 4 wins outright with row 2; otherwise start at 4, then bit
            // 1 sets 3, bit 2048 sets 9 and bit 256 sets 5, later tests overriding earlier ones.
            // Example: flags 2049 give row 9.
            c.V1 = 2149384192u;
            c.V1 = mem.ReadU32(c.V1 + 5600u);
            c.V0 = c.V1 & 4u;
            if (c.V0 != 0u)
            {
                {
                    goto branch_4784;
                }
            }
            c.A3 = 4u;
            goto skip_3;
        branch_4784:;
            c.A3 = 4u;
            c.A3 = 2u;
            goto branch_4818;
        skip_3:;
            c.V0 = c.V1 & 1u;
            if (c.V0 != 0u)
            {
                {
                    goto branch_4792;
                }
            }
            c.V0 = c.V1 & 2048u;
            goto skip_4;
        branch_4792:;
            c.V0 = c.V1 & 2048u;
            c.A3 = 3u;
        skip_4:;
            if (c.V0 != 0u)
            {
                {
                    goto branch_4798;
                }
            }
            c.V0 = c.V1 & 256u;
            goto skip_5;
        branch_4798:;
            c.V0 = c.V1 & 256u;
            c.A3 = 9u;
        skip_5:;
            if (c.V0 == 0u)
            {
                {
                    c.V0 = c.A3 << 2; goto skip_6;
                }
            }
            c.V0 = c.A3 << 2;
            c.A3 = 5u;
        branch_4818:;
            c.V0 = c.A3 << 2;
        skip_6:;
            // Reads the byte at offset 16 of the chosen row and times it by 5, so on this path the
            // row acts as an indirection to the record actually copied.
            c.V0 = c.V0 + c.A3;
            c.V0 = c.V0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadU8(c.At + 4828u);
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
        branch_4775:;
            // Join point: V0 holds a record index times 5, made times 20 here for the byte offset
            // into the table.
            c.V0 = c.V0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            // Each Left/Right pair at offsets +3 and +0 loads one 4-byte word without needing
            // alignment; these four pairs bring record bytes 0 to 15 into V1, A0, A1 and A2.
            c.V1 = mem.ReadWordLeft(c.V1, c.At + 4815u);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadWordRight(c.V1, c.At + 4812u);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = mem.ReadWordLeft(c.A0, c.At + 4819u);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = mem.ReadWordRight(c.A0, c.At + 4816u);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A1 = mem.ReadWordLeft(c.A1, c.At + 4823u);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A1 = mem.ReadWordRight(c.A1, c.At + 4820u);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A2 = mem.ReadWordLeft(c.A2, c.At + 4827u);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A2 = mem.ReadWordRight(c.A2, c.At + 4824u);
            // Stores the four words at T0 with the same paired form, so the destination need not
            // be word aligned either.
            mem.WriteWordLeft(c.T0 + 3u, c.V1);
            mem.WriteWordRight(c.T0, c.V1);
            mem.WriteWordLeft(c.T0 + 7u, c.A0);
            mem.WriteWordRight(c.T0 + 4u, c.A0);
            mem.WriteWordLeft(c.T0 + 11u, c.A1);
            mem.WriteWordRight(c.T0 + 8u, c.A1);
            mem.WriteWordLeft(c.T0 + 15u, c.A2);
            mem.WriteWordRight(c.T0 + 12u, c.A2);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            // Bytes 16 to 19 go through V1 only after the first four words are stored, since V1 is
            // reused.
            c.V1 = mem.ReadWordLeft(c.V1, c.At + 4831u);
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadWordRight(c.V1, c.At + 4828u);
            mem.WriteWordLeft(c.T0 + 19u, c.V1);
            mem.WriteWordRight(c.T0 + 16u, c.V1);
            // Returns the row A3, not the redirected index used on the flag path.
            c.V0 = c.A3;
            c.SP = c.SP + 8u;
        }

        /// <summary>
        /// Writes a square quad centred on (A1, A2) into the record at A0 and copies its texture
        /// bytes from an 8-byte row chosen by the frame byte at offset 6. Returns -1 in V0 when the
        /// frame had passed 5 and was reset to 0 on this call, else 0; the caller reads the sign to
        /// retire the record.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801BB5BC(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.T0 = c.A0;
            c.V0 = mem.ReadU8(c.T0 + 6u);
            c.A3 = 2149056512u;
            c.A3 = c.A3 + 5412u;
            // The frame is checked and wrapped before use, so only rows 0 to 5 are read; a frame
            // of 6 becomes 0 and marks the return value.
            c.V0 = (uint)(c.V0 < 6u ? 1 : 0);
            if (c.V0 != 0u)
            {
                {
                    c.T2 = 0u; goto skip_0;
                }
            }
            c.T2 = 0u;
            mem.WriteU8(c.T0 + 6u, (byte)0);
            c.T2 = uint.MaxValue;
        skip_0:;
            c.V0 = mem.ReadU8(c.T0 + 6u);
            c.T1 = 6u;
            // Half-size is 6 for frames 0 to 2 and 4 for frames 3 to 5, giving 12- or 8-wide
            // squares; A3 points at row frame*8.
            c.V1 = c.V0 << 3;
            c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
            if (c.V0 != 0u)
            {
                {
                    c.A3 = c.V1 + c.A3; goto skip_5;
                }
            }
            c.A3 = c.V1 + c.A3;
            c.T1 = 4u;
        skip_5:;
            // Corners are written as (x-h, y-h) at 8/10, (x+h, y-h) at 20/22, (x-h, y+h) at 32/34
            // and (x+h, y+h) at 44/46. Example: x 100, y 50, frame 1 give h 6 and corners 94/44,
            // 106/44, 94/56, 106/56.
            c.A0 = c.A1 - c.T1;
            c.V0 = c.A2 - c.T1;
            c.V1 = c.A1 + c.T1;
            mem.WriteU16(c.T0 + 10u, (ushort)(c.V0));
            mem.WriteU16(c.T0 + 22u, (ushort)(c.V0));
            c.V0 = c.A2 + c.T1;
            mem.WriteU16(c.T0 + 8u, (ushort)(c.A0));
            mem.WriteU16(c.T0 + 20u, (ushort)(c.V1));
            mem.WriteU16(c.T0 + 32u, (ushort)(c.A0));
            mem.WriteU16(c.T0 + 34u, (ushort)(c.V0));
            mem.WriteU16(c.T0 + 44u, (ushort)(c.V1));
            mem.WriteU16(c.T0 + 46u, (ushort)(c.V0));
            // Copies the 8 row bytes in pairs to offsets 12/13, 24/25, 36/37 and 48/49, each pair
            // placed after one corner's coordinates.
            c.V0 = mem.ReadU8(c.A3);
            c.A3 = c.A3 + 1u;
            mem.WriteU8(c.T0 + 12u, (byte)(c.V0));
            c.V0 = mem.ReadU8(c.A3);
            c.A3 = c.A3 + 1u;
            mem.WriteU8(c.T0 + 13u, (byte)(c.V0));
            c.V0 = mem.ReadU8(c.A3);
            c.A3 = c.A3 + 1u;
            mem.WriteU8(c.T0 + 24u, (byte)(c.V0));
            c.V0 = mem.ReadU8(c.A3);
            c.A3 = c.A3 + 1u;
            mem.WriteU8(c.T0 + 25u, (byte)(c.V0));
            c.V0 = mem.ReadU8(c.A3);
            c.A3 = c.A3 + 1u;
            mem.WriteU8(c.T0 + 36u, (byte)(c.V0));
            c.V0 = mem.ReadU8(c.A3);
            c.A3 = c.A3 + 1u;
            mem.WriteU8(c.T0 + 37u, (byte)(c.V0));
            c.V0 = mem.ReadU8(c.A3);
            mem.WriteU8(c.T0 + 48u, (byte)(c.V0));
            // The byte at 18 counts calls, and the frame advances only when the new count is even,
            // so each frame lasts two calls.
            c.V0 = mem.ReadU8(c.T0 + 18u);
            c.V1 = mem.ReadU8(c.A3 + 1u);
            c.V0 = c.V0 + 1u;
            mem.WriteU8(c.T0 + 18u, (byte)(c.V0));
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                {
                    mem.WriteU8(c.T0 + 49u, (byte)(c.V1)); goto skip_6;
                }
            }
            mem.WriteU8(c.T0 + 49u, (byte)(c.V1));
            c.V0 = mem.ReadU8(c.T0 + 6u);
            c.V0 = c.V0 + 1u;
            mem.WriteU8(c.T0 + 6u, (byte)(c.V0));
        skip_6:;
            c.V0 = c.T2;
        }
        /// <summary>
        /// Spreads 16 linked records in its first step and animates them on later calls. The
        /// halfword at +44 is the step: 0 runs the setup and then the update in the same call, 1
        /// updates only while bit 16 of a shared flag word is set and destroys the entity
        /// otherwise, and any other value just updates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO6_RicEntityHitByHoly(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Saves RA and S0 to S6 in a 48-byte frame; they are restored at the single exit.
            c.SP = c.SP - 48u;
            mem.WriteU32(c.SP + 28u, c.S3);
            c.S3 = c.A0;
            mem.WriteU32(c.SP + 44u, c.RA);
            mem.WriteU32(c.SP + 40u, c.S6);
            mem.WriteU32(c.SP + 36u, c.S5);
            mem.WriteU32(c.SP + 32u, c.S4);
            mem.WriteU32(c.SP + 24u, c.S2);
            mem.WriteU32(c.SP + 20u, c.S1);
            mem.WriteU32(c.SP + 16u, c.S0);
            c.V1 = mem.ReadU16(c.S3 + 44u);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    {
                        c.V1 = 65536u; goto branch_684;
                    }
                }
                c.V1 = 65536u;
                goto branch_698;
            }
            // Calls through a function pointer read from memory with A0 4 and A1 16; the low 16
            // bits of its result, sign-extended, become the first record's index stored at +100.
            c.A0 = 4u;
            c.V0 = 2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 16u;
            c.RA = 2149299988u;
            Dispatcher.Call(c, m, c.V0);

            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)(c.V0) >> 16);
            c.V1 = uint.MaxValue;
            // An index of -1 means no records were obtained, and the entity is destroyed at once.
            if (c.V0 == c.V1)
            {
                {
                    mem.WriteU32(c.S3 + 100u, c.V0); goto skip_9;
                }
            }
            mem.WriteU32(c.S3 + 100u, c.V0);
            // S6 is the multiply constant used below to take remainders of rand without a divide.
            c.S6 = 715784192u;
            c.S6 = c.S6 | 43691u;
            c.V0 = 142606336u;
            c.S2 = 0u;
            mem.WriteU32(c.S3 + 52u, c.V0);
            // S5 and S4 form the centre point: each is a halfword position plus a halfword offset,
            // read once before the loop.
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(c.V1 + 25306u);
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 25320u);
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU16(c.A0 + 25322u);
            c.V1 = c.V1 + c.V0;
            c.S5 = c.V1;
            c.V0 = 2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 25310u);
            c.V1 = mem.ReadU32(c.S3 + 100u);
            c.V0 = c.V0 + c.A0;
            c.S4 = c.V0;
            // Index*52 built from shifts and adds ((3v*4+v)*4), then added to the record array
            // base; example: index 2 gives byte 104.
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.S1 = c.V0 + c.V1;
        // Fills 16 slots: S2 steps by 4 through a shared array of x,y halfword pairs while S1
        // follows the records' link words.
        branch_1139:;
            Interrupts.Poll(c, m);

            c.RA = 2149300120u;
            SoTN_main.rand(c, m);
            c.S0 = c.V0;
            // The high word of rand*S6 shifted right 2, with the sign correction, is rand/24;
            // subtracting 24 times it leaves rand mod 24, so x falls from centre-12 to centre+11.
            // Example: rand 100 gives 4, so x is centre-8.
            long product1 = (long)((int)(c.S0)) * (long)((int)(c.S6));
            c.LO = (uint)product1;
            c.HI = (uint)(product1 >> 32);
            c.V0 = (uint)((int)(c.S0) >> 31);
            c.V1 = c.HI;
            c.V1 = (uint)((int)(c.V1) >> 2);
            c.V1 = c.V1 - c.V0;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 3;
            c.S0 = c.S0 - c.V0;
            c.S0 = c.S5 + c.S0;
            c.S0 = c.S0 - 12u;
            c.RA = 2149300172u;
            SoTN_main.rand(c, m);
            // Same method with a shift of 3 gives rand mod 48, placing y from centre-24 to
            // centre+23.
            long product2 = (long)((int)(c.V0)) * (long)((int)(c.S6));
            c.LO = (uint)product2;
            c.HI = (uint)(product2 >> 32);
            c.V1 = (uint)((int)(c.V0) >> 31);
            c.At = 2149384192u;
            c.At = c.At + c.S2;
            mem.WriteU16(c.At + 2060u, (ushort)(c.S0));
            c.A0 = c.HI;
            c.A0 = (uint)((int)(c.A0) >> 3);
            c.A0 = c.A0 - c.V1;
            c.V1 = c.A0 << 1;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.S4 + c.V0;
            c.V0 = c.V0 - 24u;
            c.At = 2149384192u;
            c.At = c.At + c.S2;
            mem.WriteU16(c.At + 2062u, (ushort)(c.V0));
            // Per-record setup: the state byte at +5 starts at 0, and the delay at +17 is 1 to 8
            // from the low three bits of rand, so the records start at different calls.
            c.V0 = 434u;
            mem.WriteU16(c.S1 + 14u, (ushort)(c.V0));
            c.V0 = 26u;
            mem.WriteU16(c.S1 + 26u, (ushort)(c.V0));
            mem.WriteU8(c.S1 + 6u, (byte)0);
            mem.WriteU8(c.S1 + 18u, (byte)0);
            mem.WriteU8(c.S1 + 5u, (byte)0);
            c.RA = 2149300272u;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 7u;
            c.V0 = c.V0 + 1u;
            mem.WriteU8(c.S1 + 17u, (byte)(c.V0));
            mem.WriteU8(c.S1 + 29u, (byte)0);
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(c.V1 + 25340u);
            c.V0 = 283u;
            mem.WriteU16(c.S1 + 50u, (ushort)(c.V0));
            c.V1 = c.V1 + 4u;
            mem.WriteU16(c.S1 + 38u, (ushort)(c.V1));
            // Bit 0 of rand decides whether 283 at +50 is replaced with 379.
            c.RA = 2149300316u;
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                {
                    c.S2 = c.S2 + 4u; goto skip_10;
                }
            }
            c.S2 = c.S2 + 4u;
            c.V0 = 379u;
            mem.WriteU16(c.S1 + 50u, (ushort)(c.V0));
        skip_10:;
            // The word at offset 0 of a record links to the next record.
            c.S1 = mem.ReadU32(c.S1);
            c.V0 = (uint)((int)(c.S2) < 64 ? 1 : 0);
            if (c.V0 != 0u)
            {
                {
                    goto branch_1139;
                }
            }
            // The step becomes 1 and the update below still runs in this same call.
            c.V0 = mem.ReadU16(c.S3 + 44u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S3 + 44u, (ushort)(c.V0));
            goto branch_698;
        // Step 1 keeps updating only while bit 16 of this word is set; once it is clear, the
        // entity is destroyed.
        branch_684:;
            c.V0 = 2149384192u;
            c.V0 = mem.ReadU32(c.V0 + 5668u);
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0u)
            {
                {
                    goto branch_698;
                }
            }
        skip_9:;
            c.A0 = c.S3;
            c.RA = 2149300404u;
            DestroyEntity_bo6(c, m);
            goto branch_1435;
        branch_698:;
            // S0 walks the y halfwords of the slot array, S2 the matching x offset and S1 the
            // record chain from +100; the loop ends when S0 reaches base+2126, after 16 slots.
            c.S0 = 2149384192u;
            c.S0 = c.S0 + 2062u;
            c.V0 = mem.ReadU32(c.S3 + 100u);
            c.S2 = 0u;
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 2148007936u;
            c.V0 = c.V0 + 28652u;
            c.S1 = c.V1 + c.V0;
        branch_1195:;
            Interrupts.Poll(c, m);

            // Per-record state at +5: 0 counts the delay at +17 down and moves to 1 when it
            // reaches 0; 1 draws and moves the record; other values are skipped.
            c.V1 = mem.ReadU8(c.S1 + 5u);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    {
                        goto branch_744;
                    }
                }
                goto branch_742;
            }
            // The record that reaches state 1 here is first drawn on the next call, since this
            // pass only switches its state.
            c.V0 = mem.ReadU8(c.S1 + 17u);
            c.V0 = c.V0 - 1u;
            mem.WriteU8(c.S1 + 17u, (byte)(c.V0));
            c.V0 = c.V0 & 255u;
            if (c.V0 != 0u)
            {
                {
                    goto branch_742;
                }
            }
            c.V0 = mem.ReadU8(c.S1 + 5u);
            c.V0 = c.V0 + 1u;
            mem.WriteU8(c.S1 + 5u, (byte)(c.V0));
            goto branch_742;
        branch_744:;
            c.At = 2149384192u;
            c.At = c.At + c.S2;
            // Passes the slot's signed x and y to func_us_801BB5BC, then raises the slot by
            // writing y-1 back; S0 and base+2062+S2 address the same halfword.
            c.A1 = (uint)(short)mem.ReadU16(c.At + 2060u);
            c.A2 = (uint)(short)mem.ReadU16(c.S0);
            c.A0 = c.S1;
            c.RA = 2149300564u;
            func_us_801BB5BC(c, m);
            c.V1 = mem.ReadU16(c.S0);
            c.V1 = c.V1 - 1u;
            c.At = 2149384192u;
            c.At = c.At + c.S2;
            mem.WriteU16(c.At + 2062u, (ushort)(c.V1));
            // A negative result means the animation wrapped: bit 3 of +50 is set and the state
            // moves from 1 to 2, which ends that record's updates. Otherwise mask 65527 clears the
            // bit.
            if ((int)(c.V0) < 0)
            {
                {
                    goto branch_809;
                }
            }
            c.V0 = mem.ReadU16(c.S1 + 50u);
            c.V0 = c.V0 & 65527u;
            mem.WriteU16(c.S1 + 50u, (ushort)(c.V0));
            goto skip_19;
        branch_809:;
            c.V1 = mem.ReadU8(c.S1 + 5u);
            c.V0 = mem.ReadU16(c.S1 + 50u);
            c.V1 = c.V1 + 1u;
            c.V0 = c.V0 | 8u;
            mem.WriteU16(c.S1 + 50u, (ushort)(c.V0));
            mem.WriteU8(c.S1 + 5u, (byte)(c.V1));
        skip_19:;
        branch_742:;
            c.S1 = mem.ReadU32(c.S1);
            c.S0 = c.S0 + 4u;
            c.V0 = 2149384192u;
            c.V0 = c.V0 + 2126u;
            c.V0 = (uint)((int)(c.S0) < (int)(c.V0) ? 1 : 0);
            if (c.V0 == 0u)
            {
                {
                    goto branch_824;
                }
            }
            c.S2 = c.S2 + 4u;
            goto branch_1195;
        branch_824:;
            c.S2 = c.S2 + 4u;
        branch_1435:;
            c.RA = mem.ReadU32(c.SP + 44u);
            c.S6 = mem.ReadU32(c.SP + 40u);
            c.S5 = mem.ReadU32(c.SP + 36u);
            c.S4 = mem.ReadU32(c.SP + 32u);
            c.S3 = mem.ReadU32(c.SP + 28u);
            c.S2 = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 48u;
        }
        /// <summary>
        /// Sets up one entity and then moves and fades it; the step at +44 is 0 for setup and 1 for
        /// update, and any other value does nothing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BO6_RicEntityHitByDark(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.SP = c.SP - 24u;
            mem.WriteU32(c.SP + 16u, c.S0);
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 20u, c.RA);
            c.V1 = mem.ReadU16(c.S0 + 44u);
            if (c.V1 == 0u)
            {
                c.V0 = 1u;
            }
            else
            {
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    goto branch_867;
                }
                goto skip_0;
            }
            c.V0 = 671088640u;
            mem.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = 121u;
            mem.WriteU16(c.S0 + 90u, (ushort)(c.V0));
            c.V0 = 14u;
            mem.WriteU16(c.S0 + 84u, (ushort)(c.V0));
            c.V1 = 2147942400u;
            c.V1 = mem.ReadU16(c.V1 + 25340u);
            c.V0 = 33183u;
            mem.WriteU16(c.S0 + 22u, (ushort)(c.V0));
            // Bit 0 of a shared counter picks 16 or 112 for the byte at +24; the counter is
            // incremented below, so successive setups alternate.
            c.V0 = 2149384192u;
            c.V0 = mem.ReadU32(c.V0 + 2124u);
            c.V1 = c.V1 + 2u;
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u)
            {
                {
                    mem.WriteU16(c.S0 + 36u, (ushort)(c.V1)); goto skip_16;
                }
            }
            mem.WriteU16(c.S0 + 36u, (ushort)(c.V1));
            c.V0 = 112u;
            goto branch_864;
        skip_16:;
            c.V0 = 16u;
        branch_864:;
            mem.WriteU8(c.S0 + 24u, (byte)(c.V0));
            c.V0 = 64u;
            mem.WriteU16(c.S0 + 28u, (ushort)(c.V0));
            mem.WriteU16(c.S0 + 26u, (ushort)(c.V0));
            c.V0 = 2149384192u;
            c.V0 = mem.ReadU32(c.V0 + 2124u);
            c.V1 = 2149056512u;
            c.V1 = c.V1 + 5460u;
            mem.WriteU32(c.S0 + 76u, c.V1);
            c.V0 = c.V0 + 1u;
            c.At = 2149384192u;
            mem.WriteU32(c.At + 2124u, c.V0);
            c.V0 = 255u;
            mem.WriteU8(c.S0 + 108u, (byte)(c.V0));
            c.V0 = 51u;
            mem.WriteU8(c.S0 + 25u, (byte)(c.V0));
            // HI plus rand, shifted right 5 with the sign correction, is rand/35, and rand-35q is
            // the remainder. The halfword at +6, the high half of the word at +4, moves by -15 to
            // +19; example: rand 100 gives 30, a shift of +15.
            c.RA = 2149300904u;
            SoTN_main.rand(c, m);
            c.V1 = 3926786048u;
            c.V1 = c.V1 | 41195u;
            long product1 = (long)((int)(c.V0)) * (long)((int)(c.V1));
            c.LO = (uint)product1;
            c.HI = (uint)(product1 >> 32);
            c.A1 = mem.ReadU16(c.S0 + 6u);
            c.V1 = (uint)((int)(c.V0) >> 31);
            c.A1 = c.A1 - 15u;
            c.A0 = c.HI;
            c.A0 = c.A0 + c.V0;
            c.A0 = (uint)((int)(c.A0) >> 5);
            c.A0 = c.A0 - c.V1;
            c.V1 = c.A0 << 3;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 - c.A0;
            c.V0 = c.V0 - c.V1;
            c.A1 = c.A1 + c.V0;
            mem.WriteU16(c.S0 + 6u, (ushort)(c.A1));
            c.RA = 2149300976u;
            // Likewise rand mod 20 shifts the halfword at +2 by -10 to +9; rand 100 gives 0, a
            // shift of -10.
            SoTN_main.rand(c, m);
            c.V1 = 1717960704u;
            c.V1 = c.V1 | 26215u;
            long product2 = (long)((int)(c.V0)) * (long)((int)(c.V1));
            c.LO = (uint)product2;
            c.HI = (uint)(product2 >> 32);
            c.A1 = mem.ReadU16(c.S0 + 2u);
            c.V1 = (uint)((int)(c.V0) >> 31);
            c.A1 = c.A1 - 10u;
            c.A0 = c.HI;
            c.A0 = (uint)((int)(c.A0) >> 3);
            c.A0 = c.A0 - c.V1;
            c.V1 = c.A0 << 2;
            c.V1 = c.V1 + c.A0;
            c.V1 = c.V1 << 2;
            c.V0 = c.V0 - c.V1;
            c.A1 = c.A1 + c.V0;
            mem.WriteU16(c.S0 + 2u, (ushort)(c.A1));
            c.RA = 2149301040u;
            // The velocity at +12 is -24576 minus the low 14 bits of rand, from -24576 down to
            // -40959. Adding it to the word at +4 each update lowers the halfword at +6 by about
            // 0.375 to 0.625 per call.
            SoTN_main.rand(c, m);
            c.V0 = c.V0 & 16383u;
            c.V1 = 4294942720u;
            c.A0 = mem.ReadU16(c.S0 + 44u);
            c.V1 = c.V1 - c.V0;
            mem.WriteU32(c.S0 + 12u, c.V1);
            c.A0 = c.A0 + 1u;
            mem.WriteU16(c.S0 + 44u, (ushort)(c.A0));
            goto skip_0;
        branch_867:;
            // The byte at +108 drops by 8 per call, since adding 248 wraps mod 256, until it is
            // under 17; from 255 it takes 30 calls to reach 15 and then stays there.
            c.V0 = mem.ReadU8(c.S0 + 108u);
            c.V0 = (uint)(c.V0 < 17u ? 1 : 0);
            if (c.V0 != 0u)
            {
                {
                    goto skip_21;
                }
            }
            c.V0 = mem.ReadU8(c.S0 + 108u);
            c.V0 = c.V0 + 248u;
            mem.WriteU8(c.S0 + 108u, (byte)(c.V0));
        skip_21:;
            c.V0 = mem.ReadU32(c.S0 + 4u);
            c.A0 = mem.ReadU32(c.S0 + 12u);
            // The halfwords at +26 and +28 grow by 8 per call from their starting value of 64.
            c.V1 = mem.ReadU16(c.S0 + 26u);
            c.V0 = c.V0 + c.A0;
            mem.WriteU32(c.S0 + 4u, c.V0);
            c.V0 = mem.ReadU16(c.S0 + 28u);
            c.V1 = c.V1 + 8u;
            mem.WriteU16(c.S0 + 26u, (ushort)(c.V1));
            // The entity is destroyed once the signed halfword at +82 is negative; otherwise it
            // keeps moving on later calls.
            c.V1 = (uint)(short)mem.ReadU16(c.S0 + 82u);
            c.V0 = c.V0 + 8u;
            if ((int)(c.V1) >= 0)
            {
                {
                    mem.WriteU16(c.S0 + 28u, (ushort)(c.V0)); goto skip_0;
                }
            }
            mem.WriteU16(c.S0 + 28u, (ushort)(c.V0));
            c.A0 = c.S0;
            c.RA = 2149301164u;
            DestroyEntity_bo6(c, m);
        skip_0:;
            c.RA = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 24u;
        }
        /// <summary>
        /// Has an empty body, so a call changes neither the context nor memory.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801BBBC0(CpuContext c, IMemory m)
        {
        }
        /// <summary>
        /// Also has an empty body and returns with the context and memory unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801BBBC8(CpuContext c, IMemory m)
        {
        }
    }
}
