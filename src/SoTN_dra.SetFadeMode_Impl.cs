/*
 * Runs fade modes over a table of 52-byte entries in emulated memory. An entry is picked by
 * multiplying the word at 0x80130000+31132 by 52 and adding 0x80080000+28652, and each entry's
 * first word points to a second record that is given the same bytes 4 to 6 and the same halfword
 * at +50. SetFadeMode_Impl starts a mode through an address table and seeds the mode word at
 * 0x80130000+31140 or the one at +31144. UpdateFade then advances, one step per call, the mode in
 * +31140 and, when its argument is zero, the mode in +31144. Both modes use the entry's halfword
 * at +20 as a ramped value, +14 as a step counter and +22 as a countdown, and some modes end by
 * writing zero back to their mode word. Table targets the code does not list are passed to
 * Dispatcher.Call, and func_80102CD8 separately records an index and a word looked up by it.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime;
namespace Recompiled
{
    public static partial class SoTN_dra
    {
        /// <summary>
        /// Starts the fade mode chosen by A0 (0 to 7); A0 of 8 or more returns at once with A0*4 in
        /// V0. It finds the current entry and its first word A1, then jumps through an eight-slot
        /// address table at 0x800E0000-13300. The first three targets only seed state and return;
        /// the rest run the same per-mode steps as UpdateFade on the S0, S1 and S2 values present
        /// at entry, and leave by restoring four registers from the stack and adding 32 to SP.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetFadeMode_Impl(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V1 = 0x80130000;
            // Loads the index word; the next six steps scale it by 52 with shifts and adds:
            // ((v*2+v)*4+v)*4 = 52v, so index 2 gives byte offset 104.
            c.V1 = mem.ReadU32(c.V1 + 31132);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            // The entry address is this base plus the scaled offset; V1 keeps it for the cases
            // below.
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            c.V1 = c.V0 + c.V1;
            // Unsigned compare, so an A0 that would be negative as a signed value also takes the
            // early return.
            c.V0 = (uint)(((uint)c.A0 < 8) ? 1 : 0);
            // A1 is read before the range test is acted on, so it is set on both paths.
            c.A1 = mem.ReadU32(c.V1);
            if (c.V0 == 0)
            {
                c.V0 = c.A0 << 2;
                return;
            }
            c.V0 = c.A0 << 2;
            // Each slot holds four bytes, so A0 = 5 reads the word at 0x800E0000-13300+20.
            c.At = 0x800E0000;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 13300);
            // The slot holds a code address; the listed ones jump to local blocks, and any other
            // is run through Dispatcher.Call, after which this method returns.
            switch (c.V0)
            {
                case 0x80102818:
                    goto L141;
                case 0x80102840:
                    goto L143;
                case 0x8010285C:
                    goto L151;
                case 0x80102920:
                    goto L159;
                case 0x80102930:
                    goto L161;
                case 0x80102A20:
                    goto L173;
                case 0x80102AA0:
                    goto L167;
                case 0x80102AF8:
                    goto L209;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
            // Jumptable cases: 2148542488, 2148542528, 2148542556, 2148542752, 2148542768, 2148543008, 2148543136, 2148543224
            L141:
            c.V1 = mem.ReadU32(c.V1);
            // Together with the read above, follows two pointers from the entry and resets +20 and
            // +14 of that record, then stores A0+1 in the word at +31144, the second mode
            // UpdateFade runs when its argument is zero.
            c.V1 = mem.ReadU32(c.V1);
            c.V0 = c.A0 + 1;
            mem.WriteU16(c.V1 + 20, (ushort)0);
            mem.WriteU16(c.V1 + 14, (ushort)0);
            c.At = 0x80130000;
            // With A0 = 0 this stores mode 1.
            mem.WriteU32(c.At + 31144, c.V0);
            return;
            L143:
            c.V0 = c.A0 + 1;
            // Resets +20 and +14 of the entry itself and stores A0+1 as the mode word at +31140
            // that UpdateFade's table reads; A0 = 1 gives mode 2.
            mem.WriteU16(c.V1 + 20, (ushort)0);
            mem.WriteU16(c.V1 + 14, (ushort)0);
            c.At = 0x80130000;
            mem.WriteU32(c.At + 31140, c.V0);
            return;
            L151:
            c.V0 = 255;
            // Sets +20 to 255 and the step to 1, and stores mode 2 whatever A0 was.
            mem.WriteU16(c.V1 + 20, (ushort)c.V0);
            c.V0 = 1;
            mem.WriteU16(c.V1 + 14, (ushort)c.V0);
            c.V0 = 2;
            c.At = 0x80130000;
            mem.WriteU32(c.At + 31140, c.V0);
            // Reads back the low byte (255) and copies it into bytes 4, 5 and 6 of both the record
            // A1 points to and the entry, then gives both +50 the value 209.
            c.V0 = mem.ReadU8(c.V1 + 20);
            mem.WriteU8(c.A1 + 6, (byte)c.V0);
            mem.WriteU8(c.A1 + 5, (byte)c.V0);
            mem.WriteU8(c.A1 + 4, (byte)c.V0);
            mem.WriteU8(c.V1 + 6, (byte)c.V0);
            mem.WriteU8(c.V1 + 5, (byte)c.V0);
            mem.WriteU8(c.V1 + 4, (byte)c.V0);
            c.V0 = 209;
            mem.WriteU16(c.A1 + 50, (ushort)c.V0);
            mem.WriteU16(c.V1 + 50, (ushort)c.V0);
            return;
            L159:
            c.V0 = 8;
            // This and the following blocks repeat UpdateFade's handlers for the same target
            // addresses, but act on S0 and S1 as they were on entry and test A0 as passed in.
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            mem.WriteU16(c.S1 + 50, (ushort)c.V0);
            goto L209;
            L161:
            c.V0 = mem.ReadU8(c.S0 + 20);
            mem.WriteU8(c.S1 + 6, (byte)c.V0);
            mem.WriteU8(c.S1 + 5, (byte)c.V0);
            mem.WriteU8(c.S1 + 4, (byte)c.V0);
            mem.WriteU8(c.S0 + 6, (byte)c.V0);
            mem.WriteU8(c.S0 + 5, (byte)c.V0);
            if (c.A0 != 0)
            {
                mem.WriteU8(c.S0 + 4, (byte)c.V0);
                goto L195;
            }
            mem.WriteU8(c.S0 + 4, (byte)c.V0);
            c.V0 = 0x80130000;
            c.V0 = mem.ReadU32(c.V0 + 31140);
            c.V1 = c.V0 - 1;
            c.V0 = 1;
            if (c.V1 == c.V0)
            {
                c.V0 = mem.ReadU16(c.S0 + 20);
                c.V0 = c.V0 + 32;
            }
            else
            {
                c.V0 = 6;
                if (c.V1 == c.V0)
                {
                    c.V0 = mem.ReadU16(c.S0 + 20);
                    c.V0 = c.V0 + 8;
                }
                else
                {
                    c.V0 = mem.ReadU16(c.S0 + 20);
                    c.V0 = c.V0 + 2;
                }
            }
            mem.WriteU16(c.S0 + 20, (ushort)c.V0);
            c.V0 = 0x80130000;
            c.V0 = mem.ReadU32(c.V0 + 31140);
            c.V1 = 6;
            c.V0 = c.V0 - 1;
            if (c.V0 == c.V1)
            {
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 20);
                c.V0 = (uint)(((int)c.V0 < 64) ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V1 = 64;
                }
                else
                {
                    c.V1 = 64;
                    c.V0 = mem.ReadU16(c.S0 + 14);
                    mem.WriteU16(c.S0 + 20, (ushort)c.V1);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                }
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 20);
                c.RA = 0x801029EC;
                SetMapOpacity(c, m);
                c.V0 = 209;
                goto L196;
            }
            c.V0 = (uint)(short)mem.ReadU16(c.S0 + 20);
            L178:
            Interrupts.Poll(c, m);
            // Interrupts are polled before the 256 limit test, which uses V0 as it stands after
            // the poll.
            c.V0 = (uint)(((int)c.V0 < 256) ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = 209;
                goto L196;
            }
            c.V0 = 209;
            c.V0 = mem.ReadU16(c.S0 + 14);
            c.V1 = 255;
            mem.WriteU16(c.S0 + 20, (ushort)c.V1);
            c.V0 = c.V0 + 1;
            mem.WriteU16(c.S0 + 14, (ushort)c.V0);
            goto L195;
            L173:
            c.V0 = mem.ReadU8(c.S0 + 20);
            c.A1 = 64;
            // Bytes 4 to 6 take 64 minus the low byte of +20.
            c.V0 = c.A1 - c.V0;
            mem.WriteU8(c.S1 + 6, (byte)c.V0);
            mem.WriteU8(c.S1 + 5, (byte)c.V0);
            mem.WriteU8(c.S1 + 4, (byte)c.V0);
            mem.WriteU8(c.S0 + 6, (byte)c.V0);
            mem.WriteU8(c.S0 + 5, (byte)c.V0);
            if (c.A0 != 0)
            {
                mem.WriteU8(c.S0 + 4, (byte)c.V0);
            }
            else
            {
                mem.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 20);
                c.V0 = c.V0 + 8;
                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 64) ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V1 = 64;
                }
                else
                {
                    c.V1 = 64;
                    c.V0 = mem.ReadU16(c.S0 + 14);
                    mem.WriteU16(c.S0 + 20, (ushort)c.V1);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                }
                c.A0 = (uint)(short)mem.ReadU16(c.S0 + 20);
                c.A0 = c.A1 - c.A0;
                c.RA = 0x80102A88;
                SetMapOpacity(c, m);
                c.V0 = 209;
                goto L196;
            }
            // Reached when A0 is nonzero: SetMapOpacity gets 0, and the mode word is then cleared
            // at L183.
            c.A0 = 0;
            c.RA = 0x80102A98;
            SetMapOpacity(c, m);
            goto L183;
            L167:
            c.V0 = mem.ReadU8(c.S0 + 20);
            // A bitwise NOT, so the stored byte is 255 minus the low byte of +20.
            c.V0 = ~(0 | c.V0);
            mem.WriteU8(c.S1 + 6, (byte)c.V0);
            mem.WriteU8(c.S1 + 5, (byte)c.V0);
            mem.WriteU8(c.S1 + 4, (byte)c.V0);
            mem.WriteU8(c.S0 + 6, (byte)c.V0);
            mem.WriteU8(c.S0 + 5, (byte)c.V0);
            if (c.A0 != 0)
            {
                mem.WriteU8(c.S0 + 4, (byte)c.V0);
            }
            else
            {
                mem.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 20);
                c.V0 = c.V0 + 32;
                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                goto L178;
            }
            L183:
            c.At = 0x80130000;
            // Clearing the mode word at +31140 ends the mode before 209 is written to +50.
            mem.WriteU32(c.At + 31140, (uint)(0));
            L195:
            c.V0 = 209;
            L196:
            mem.WriteU16(c.S1 + 50, (ushort)c.V0);
            mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            // Second-mode section, matching UpdateFade's L31 block, run only when S2 is zero.
            L209:
            if (c.S2 == 0)
            {
                c.A1 = 0x80130000;
                c.A1 = c.A1 + 31144;
                c.V0 = mem.ReadU32(c.A1);
                c.S0 = mem.ReadU32(c.S1);
                c.V1 = c.V0 - 1;
                c.S1 = mem.ReadU32(c.S0);
                c.A0 = mem.ReadU16(c.S0 + 14);
                if (c.V1 != 0)
                {
                    if ((int)c.V1 > 0)
                    {
                        c.V0 = 3;
                    }
                    else
                    {
                        c.V0 = 3;
                        c.V0 = uint.MaxValue;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 8;
                            goto L220;
                        }
                        c.V0 = 8;
                        goto L226;
                    }
                    if (c.V1 != c.V0)
                    {
                        goto L226;
                    }
                    goto L221;
                    L220:
                    mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    mem.WriteU16(c.S1 + 50, (ushort)c.V0);
                    goto L226;
                }
                c.V0 = mem.ReadU8(c.S0 + 20);
                mem.WriteU8(c.S1 + 6, (byte)c.V0);
                mem.WriteU8(c.S1 + 5, (byte)c.V0);
                mem.WriteU8(c.S1 + 4, (byte)c.V0);
                mem.WriteU8(c.S0 + 6, (byte)c.V0);
                mem.WriteU8(c.S0 + 5, (byte)c.V0);
                if (c.A0 != 0)
                {
                    mem.WriteU8(c.S0 + 4, (byte)c.V0);
                }
                else
                {
                    mem.WriteU8(c.S0 + 4, (byte)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 20);
                    c.V0 = c.V0 + 8;
                    mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)(((int)c.V0 < 256) ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 4;
                    }
                    else
                    {
                        c.V0 = 4;
                        mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 14);
                        c.V1 = mem.ReadU16(c.S0 + 20);
                        c.V0 = c.V0 + 1;
                        c.V1 = c.V1 - 8;
                        mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 20, (ushort)c.V1);
                    }
                    c.V0 = 8241;
                    goto L227;
                }
                c.V0 = 1;
                if (c.A0 == c.V0)
                {
                    goto L229;
                }
                c.V0 = mem.ReadU16(c.S0 + 20);
                c.V0 = c.V0 - 4;
                goto L231;
                L221:
                mem.WriteU8(c.S1 + 6, (byte)0);
                c.V0 = mem.ReadU8(c.S0 + 20);
                mem.WriteU8(c.S0 + 6, (byte)0);
                mem.WriteU8(c.S1 + 5, (byte)c.V0);
                mem.WriteU8(c.S1 + 4, (byte)c.V0);
                mem.WriteU8(c.S0 + 5, (byte)c.V0);
                if (c.A0 != 0)
                {
                    mem.WriteU8(c.S0 + 4, (byte)c.V0);
                    goto L228;
                }
                mem.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = mem.ReadU16(c.S0 + 20);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 32) ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 8273;
                }
                else
                {
                    c.V0 = 8273;
                    c.V0 = 160;
                    mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 14);
                    c.V1 = mem.ReadU16(c.S0 + 20);
                    c.V0 = c.V0 + 1;
                    c.V1 = c.V1 - 1;
                    mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 20, (ushort)c.V1);
                    c.V0 = 8273;
                }
                L227:
                mem.WriteU16(c.S1 + 50, (ushort)c.V0);
                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                goto L226;
                L228:
                c.V0 = 1;
                if (c.A0 != c.V0)
                {
                    goto L230;
                }
                L229:
                c.V0 = mem.ReadU16(c.S0 + 22);
                c.V1 = uint.MaxValue;
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 != c.V1)
                {
                    goto L226;
                }
                c.V0 = mem.ReadU16(c.S0 + 14);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                goto L226;
                L230:
                c.V0 = mem.ReadU16(c.S0 + 20);
                c.V0 = c.V0 - 1;
                L231:
                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if ((int)c.V0 >= 0)
                {
                    c.V0 = 8;
                }
                else
                {
                    c.V0 = 8;
                    mem.WriteU16(c.S1 + 50, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    mem.WriteU32(c.A1, (uint)(0));
                }
            }
            L226:
            c.RA = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Advances the fade modes of the current entry by one step. A0 is kept in S2 and decides
        /// whether the second mode in the word at +31144 also runs, which happens only when A0 is
        /// zero. S0 holds the entry address and S1 the pointer in its first word; each handler
        /// writes matching values to both.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void UpdateFade(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.V1 = 0x80130000;
            c.V1 = mem.ReadU32(c.V1 + 31132);
            // Pushes a 32-byte frame and saves S2, RA, S1 and S0; every path that ends at L66
            // restores them from the same slots.
            c.SP = c.SP - 32;
            mem.WriteU32(c.SP + 24, c.S2);
            c.S2 = c.A0;
            mem.WriteU32(c.SP + 28, c.RA);
            mem.WriteU32(c.SP + 20, c.S1);
            mem.WriteU32(c.SP + 16, c.S0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 = c.V1 + 28652;
            // S0 = 0x80080000+28652 + 52*index, the same entry SetFadeMode_Impl picks.
            c.S0 = c.V0 + c.V1;
            c.S1 = mem.ReadU32(c.S0);
            c.V1 = 0x80130000;
            c.V1 = mem.ReadU32(c.V1 + 31140);
            // A0 now holds the entry's step counter at +14; each handler treats 0 as its first
            // phase and increments it when a limit is reached.
            c.A0 = mem.ReadU16(c.S0 + 14);
            // Modes 0 to 8 go through the table at 0x800E0000-13268, whose slots start 32 bytes
            // (eight slots) after SetFadeMode_Impl's table; larger mode values skip straight to
            // L31.
            c.V0 = (uint)((c.V1 < 9) ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.At = 0x800E0000;
                c.At = c.At + c.V0;
                c.V0 = mem.ReadU32(c.At - 13268);
                // The listed addresses jump to local blocks; any other slot value is run through
                // Dispatcher.Call and the method returns there without reaching L66.
                switch (c.V0)
                {
                    case 0x80102920:
                        goto L33;
                    case 0x80102930:
                        goto L40;
                    case 0x80102A20:
                        goto L48;
                    case 0x80102AA0:
                        goto L63;
                    case 0x80102AF8:
                        goto L31;
                    default:
                        Dispatcher.Call(c, m, c.V0);
                        return;
                }
                // Jumptable cases: 2148542752, 2148542768, 2148543008, 2148543136, 2148543224
                L33:
                c.V0 = 8;
                // Gives +50 of both records the value 8, then moves on to the second mode.
                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                mem.WriteU16(c.S1 + 50, (ushort)c.V0);
                goto L31;
                L40:
                c.V0 = mem.ReadU8(c.S0 + 20);
                mem.WriteU8(c.S1 + 6, (byte)c.V0);
                mem.WriteU8(c.S1 + 5, (byte)c.V0);
                mem.WriteU8(c.S1 + 4, (byte)c.V0);
                mem.WriteU8(c.S0 + 6, (byte)c.V0);
                mem.WriteU8(c.S0 + 5, (byte)c.V0);
                if (c.A0 != 0)
                {
                    mem.WriteU8(c.S0 + 4, (byte)c.V0);
                    goto L55;
                }
                mem.WriteU8(c.S0 + 4, (byte)c.V0);
                c.V0 = 0x80130000;
                c.V0 = mem.ReadU32(c.V0 + 31140);
                c.V1 = c.V0 - 1;
                c.V0 = 1;
                // Step 0 raises +20 at a rate taken from the mode word: 32 for mode 2, 8 for mode
                // 7, and 2 for any other mode that reaches this block.
                if (c.V1 == c.V0)
                {
                    c.V0 = mem.ReadU16(c.S0 + 20);
                    c.V0 = c.V0 + 32;
                }
                else
                {
                    c.V0 = 6;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 20);
                        c.V0 = c.V0 + 8;
                    }
                    else
                    {
                        c.V0 = mem.ReadU16(c.S0 + 20);
                        c.V0 = c.V0 + 2;
                    }
                }
                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.V0 = 0x80130000;
                c.V0 = mem.ReadU32(c.V0 + 31140);
                c.V1 = 6;
                c.V0 = c.V0 - 1;
                // Mode 7 stops at 64: once +20 reaches 64 or more it is set to 64 and the step
                // advances, and SetMapOpacity gets the signed +20 value on each call. Example: 60
                // becomes 68, is clamped to 64, the step goes from 0 to 1, and the opacity is 64.
                if (c.V0 == c.V1)
                {
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 20);
                    c.V0 = (uint)(((int)c.V0 < 64) ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V1 = 64;
                    }
                    else
                    {
                        c.V1 = 64;
                        c.V0 = mem.ReadU16(c.S0 + 14);
                        mem.WriteU16(c.S0 + 20, (ushort)c.V1);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                    }
                    c.A0 = (uint)(short)mem.ReadU16(c.S0 + 20);
                    c.RA = 0x801029EC;
                    SetMapOpacity(c, m);
                    c.V0 = 209;
                    goto L56;
                }
                // Other modes use the 256 limit below.
                c.V0 = (uint)(short)mem.ReadU16(c.S0 + 20);
                // Interrupts are polled before the limit test; the L63 block also jumps here, with
                // V0 holding its new signed +20 value.
                L38:
                Interrupts.Poll(c, m);
                // Below 256 the step stays; at 256 or more +20 becomes 255 and the step advances.
                // Example at rate 32: 224 goes to 256, is stored as 255, and the step becomes 1.
                c.V0 = (uint)(((int)c.V0 < 256) ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 209;
                    goto L56;
                }
                c.V0 = 209;
                c.V0 = mem.ReadU16(c.S0 + 14);
                c.V1 = 255;
                mem.WriteU16(c.S0 + 20, (ushort)c.V1);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                goto L55;
                L48:
                c.V0 = mem.ReadU8(c.S0 + 20);
                c.A1 = 64;
                c.V0 = c.A1 - c.V0;
                mem.WriteU8(c.S1 + 6, (byte)c.V0);
                mem.WriteU8(c.S1 + 5, (byte)c.V0);
                mem.WriteU8(c.S1 + 4, (byte)c.V0);
                mem.WriteU8(c.S0 + 6, (byte)c.V0);
                mem.WriteU8(c.S0 + 5, (byte)c.V0);
                // With a nonzero step the ramp is skipped, SetMapOpacity gets 0, and the mode word
                // is cleared at L43.
                if (c.A0 != 0)
                {
                    mem.WriteU8(c.S0 + 4, (byte)c.V0);
                }
                else
                {
                    mem.WriteU8(c.S0 + 4, (byte)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 20);
                    // Step 0 adds 8 to +20, clamps it at 64 and advances the step when the clamp
                    // applies, then passes 64 minus the result to SetMapOpacity: 16 becomes 24,
                    // which gives 40.
                    c.V0 = c.V0 + 8;
                    mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)(((int)c.V0 < 64) ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V1 = 64;
                    }
                    else
                    {
                        c.V1 = 64;
                        c.V0 = mem.ReadU16(c.S0 + 14);
                        mem.WriteU16(c.S0 + 20, (ushort)c.V1);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                    }
                    c.A0 = (uint)(short)mem.ReadU16(c.S0 + 20);
                    c.A0 = c.A1 - c.A0;
                    c.RA = 0x80102A88;
                    SetMapOpacity(c, m);
                    c.V0 = 209;
                    goto L56;
                }
                c.A0 = 0;
                c.RA = 0x80102A98;
                SetMapOpacity(c, m);
                goto L43;
                L63:
                c.V0 = mem.ReadU8(c.S0 + 20);
                c.V0 = ~(0 | c.V0);
                mem.WriteU8(c.S1 + 6, (byte)c.V0);
                mem.WriteU8(c.S1 + 5, (byte)c.V0);
                mem.WriteU8(c.S1 + 4, (byte)c.V0);
                mem.WriteU8(c.S0 + 6, (byte)c.V0);
                mem.WriteU8(c.S0 + 5, (byte)c.V0);
                // A nonzero step falls through to L43 and clears the mode; step 0 adds 32 to +20
                // and uses the 256 limit at L38.
                if (c.A0 != 0)
                {
                    mem.WriteU8(c.S0 + 4, (byte)c.V0);
                }
                else
                {
                    mem.WriteU8(c.S0 + 4, (byte)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 20);
                    c.V0 = c.V0 + 32;
                    mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    goto L38;
                }
                L43:
                c.At = 0x80130000;
                mem.WriteU32(c.At + 31140, (uint)(0));
                L55:
                c.V0 = 209;
                L56:
                mem.WriteU16(c.S1 + 50, (ushort)c.V0);
                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
            }
            // Runs only when the argument kept in S2 is zero. S0 becomes the word S1 points to and
            // S1 the word that new S0 points to, and A0 takes that record's step. A1 keeps the
            // address of the mode word at +31144: mode 1 and mode 4 ramp, mode 0 writes 8 to +50,
            // and any other value does nothing.
            L31:
            if (c.S2 == 0)
            {
                c.A1 = 0x80130000;
                c.A1 = c.A1 + 31144;
                c.V0 = mem.ReadU32(c.A1);
                c.S0 = mem.ReadU32(c.S1);
                c.V1 = c.V0 - 1;
                c.S1 = mem.ReadU32(c.S0);
                c.A0 = mem.ReadU16(c.S0 + 14);
                // V1 = mode - 1, so 0 means mode 1; the signed tests below send V1 = 3 (mode 4) to
                // L62 and V1 = uint.MaxValue (mode 0) to L61.
                if (c.V1 != 0)
                {
                    if ((int)c.V1 > 0)
                    {
                        c.V0 = 3;
                    }
                    else
                    {
                        c.V0 = 3;
                        c.V0 = uint.MaxValue;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 8;
                            goto L61;
                        }
                        c.V0 = 8;
                        goto L66;
                    }
                    if (c.V1 != c.V0)
                    {
                        goto L66;
                    }
                    goto L62;
                    L61:
                    mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    mem.WriteU16(c.S1 + 50, (ushort)c.V0);
                    goto L66;
                }
                // Mode 1 copies the low byte of +20 into bytes 4 to 6 of both records, then acts
                // on the step.
                c.V0 = mem.ReadU8(c.S0 + 20);
                mem.WriteU8(c.S1 + 6, (byte)c.V0);
                mem.WriteU8(c.S1 + 5, (byte)c.V0);
                mem.WriteU8(c.S1 + 4, (byte)c.V0);
                mem.WriteU8(c.S0 + 6, (byte)c.V0);
                mem.WriteU8(c.S0 + 5, (byte)c.V0);
                if (c.A0 != 0)
                {
                    mem.WriteU8(c.S0 + 4, (byte)c.V0);
                }
                else
                {
                    mem.WriteU8(c.S0 + 4, (byte)c.V0);
                    // Step 0 adds 8 until +20 reaches 256, then sets the countdown at +22 to 4,
                    // advances the step and takes 8 back off, so 248 goes to 256 and back to 248.
                    // Either way +50 gets 8241.
                    c.V0 = mem.ReadU16(c.S0 + 20);
                    c.V0 = c.V0 + 8;
                    mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)(((int)c.V0 < 256) ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 4;
                    }
                    else
                    {
                        c.V0 = 4;
                        mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 14);
                        c.V1 = mem.ReadU16(c.S0 + 20);
                        c.V0 = c.V0 + 1;
                        c.V1 = c.V1 - 8;
                        mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 20, (ushort)c.V1);
                    }
                    c.V0 = 8241;
                    goto L67;
                }
                // Step 1 runs the countdown at L69; any other nonzero step lowers +20 by 4 at L71.
                c.V0 = 1;
                if (c.A0 == c.V0)
                {
                    goto L69;
                }
                c.V0 = mem.ReadU16(c.S0 + 20);
                c.V0 = c.V0 - 4;
                goto L71;
                L62:
                mem.WriteU8(c.S1 + 6, (byte)0);
                c.V0 = mem.ReadU8(c.S0 + 20);
                mem.WriteU8(c.S0 + 6, (byte)0);
                mem.WriteU8(c.S1 + 5, (byte)c.V0);
                mem.WriteU8(c.S1 + 4, (byte)c.V0);
                mem.WriteU8(c.S0 + 5, (byte)c.V0);
                if (c.A0 != 0)
                {
                    mem.WriteU8(c.S0 + 4, (byte)c.V0);
                    goto L68;
                }
                mem.WriteU8(c.S0 + 4, (byte)c.V0);
                // Step 0 adds 1 until +20 reaches 32, then sets the countdown to 160, advances the
                // step and takes 1 back off; +50 gets 8273.
                c.V0 = mem.ReadU16(c.S0 + 20);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)(((int)c.V0 < 32) ? 1 : 0);
                if (c.V0 != 0)
                {
                    c.V0 = 8273;
                }
                else
                {
                    c.V0 = 8273;
                    c.V0 = 160;
                    mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 14);
                    c.V1 = mem.ReadU16(c.S0 + 20);
                    c.V0 = c.V0 + 1;
                    c.V1 = c.V1 - 1;
                    mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 20, (ushort)c.V1);
                    c.V0 = 8273;
                }
                L67:
                mem.WriteU16(c.S1 + 50, (ushort)c.V0);
                mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                goto L66;
                L68:
                c.V0 = 1;
                if (c.A0 != c.V0)
                {
                    goto L70;
                }
                L69:
                c.V0 = mem.ReadU16(c.S0 + 22);
                c.V1 = uint.MaxValue;
                c.V0 = c.V0 - 1;
                mem.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                if (c.V0 != c.V1)
                {
                    goto L66;
                }
                c.V0 = mem.ReadU16(c.S0 + 14);
                c.V0 = c.V0 + 1;
                mem.WriteU16(c.S0 + 14, (ushort)c.V0);
                goto L66;
                L70:
                c.V0 = mem.ReadU16(c.S0 + 20);
                c.V0 = c.V0 - 1;
                L71:
                mem.WriteU16(c.S0 + 20, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if ((int)c.V0 >= 0)
                {
                    c.V0 = 8;
                }
                else
                {
                    c.V0 = 8;
                    mem.WriteU16(c.S1 + 50, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 50, (ushort)c.V0);
                    mem.WriteU32(c.A1, (uint)(0));
                }
            }
            L66:
            c.RA = mem.ReadU32(c.SP + 28);
            c.S2 = mem.ReadU32(c.SP + 24);
            c.S1 = mem.ReadU32(c.SP + 20);
            c.S0 = mem.ReadU32(c.SP + 16);
            c.SP = c.SP + 32;
        }

        /// <summary>
        /// Stores the low 16 bits of A0 in the halfword at 0x80130000+31148, zeroes the halfword at
        /// +31150, and copies into the word at +31152 the slot that A0 selects from a four-byte
        /// table at 0x800a0000+12692; A0 = 3 reads 0x800a0000+12704.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_80102CD8(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            c.At = 0x80130000;
            mem.WriteU16(c.At + 31148, (ushort)c.A0);
            // A0 is scaled by 4 only after its halfword is stored, so +31148 holds the unscaled
            // index.
            c.A0 = c.A0 << 2;
            c.At = 0x80130000;
            mem.WriteU16(c.At + 31150, (ushort)0);
            c.At = 0x800a0000;
            c.At = c.At + c.A0;
            c.V0 = mem.ReadU32(c.At + 12692);
            c.At = 0x80130000;
            mem.WriteU32(c.At + 31152, c.V0);
        }
    }
}
