/*
 * Updates one entity per call, driven by a state halfword at entity offset 44. State 0 runs a
 * one-time setup, a lookup binds the entity to a 52-byte record, a build step links thirteen
 * segments, and an animation step runs on every call. Each earlier stage bumps the state and falls
 * straight into the next, so one call can run from setup through animation. The animation keeps
 * the segments in a pointer table at S4 with a spare fourteenth slot, and wraps whichever end
 * leaves the position range. It also rocks each segment's angle, passes a ripple from segment to
 * segment, and projects every segment with the geometry helpers.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static unsafe partial class SoTN_rcat
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityLava_rcat(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // Reserves a 112-byte frame: offsets 80 to 108 keep the callee-saved registers and return
        // address, which the exit block restores, and lower offsets hold the rotation angles,
        // translation vector, matrix and projection outputs.
        c.SP -= 112;
        mem.WriteU32(c.SP + 88, c.S2);
        // S2 keeps the entity pointer passed in A0 for the whole call, since A0 is reused as an
        // argument to every helper.
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 108, c.RA);
        mem.WriteU32(c.SP + 104, c.S6);
        mem.WriteU32(c.SP + 100, c.S5);
        mem.WriteU32(c.SP + 96, c.S4);
        mem.WriteU32(c.SP + 92, c.S3);
        mem.WriteU32(c.SP + 84, c.S1);
        mem.WriteU32(c.SP + 80, c.S0);
        // Bit 2 of the flags at entity offset 48 selects which of two pointer tables S4 addresses;
        // every later stage reads and writes segment pointers through S4.
        c.V0 = mem.ReadU16(c.S2 + 48);
        c.S4 = 2149318656;
        c.S4 += 12676;
        c.V0 &= 2;
        if (c.V0 != 0) {
            c.S4 = 2149318656;
            c.S4 += 12732; // 0x31BC
        }
        // Dispatch on the state at 44: 0 runs setup, 1 skips to the record lookup, 2 jumps to the
        // segment build, 3 jumps to the animation, and any other value returns at once; the value
        // is an unsigned halfword, so the branch that is below 2 but not 1 can only mean 0.
        c.V1 = mem.ReadU16(c.S2 + 44);
        c.V0 = 1;
        if (c.V1 == c.V0) 
        {
            c.V0 = ((int)((int)c.V1) < (int)2) ? 1u : 0u;
        } else {
            c.V0 = ((int)((int)c.V1) < (int)2) ? 1u : 0u;
            if (c.V0 != 0) 
            {
                if (c.V1 != 0) {
                    goto l_0x800462F8;
                }
            } else {
                c.V0 = 2;
                if (c.V1 == c.V0) 
                {
                    c.V0 = 3;
                    goto l_0x80046240;
                } else {
                    c.V0 = 3;
                    if (c.V1 != c.V0) {
                        goto l_0x800462F8;
                    }
                }
                goto l_0x800463C0;
            }
            // Setup initializes the entity from a descriptor, then sets byte 137 to 1 and clears
            // the record pointer at 124 and the timer at 132 before any later stage reads them.
            c.A0 = 2149056512;
            c.A0 += 4060; // 0xFDC
            c.RA = 2149252660;
            InitializeEntity_rcat(c, m);
            c.V1 = mem.ReadU16(c.S2 + 48);
            c.V0 = 1;
            mem.WriteU8(c.S2 + 137, (byte)c.V0);
            c.V0 = 168;
            mem.WriteU32(c.S2 + 124, 0);
            mem.WriteU16(c.S2 + 132, (ushort)0);
            // Only an entity with all flags clear allocates a companion from the range starting at
            // A0 and spanning 6016 bytes, then creates it from this entity with 25 as the first
            // argument; when allocation returns 0 nothing is created and setup goes on.
            if (c.V1 != 0) 
            {
                mem.WriteU16(c.S2 + 36, (ushort)c.V0);
            } else {
                mem.WriteU16(c.S2 + 36, (ushort)c.V0);
                c.A0 = 2148007936;
                c.A0 -= 10152;
                c.A1 = c.A0 + 6016;
                c.RA = 2149252708;
                AllocEntity_rcat(c, m);
                if (c.V0 == 0) 
                {
                    c.A0 = 25;
                } else {
                    c.A0 = 25;
                    c.A1 = c.S2;
                    c.A2 = c.V0;
                    c.RA = 2149252728;
                    CreateEntityFromEntity_rcat(c, m);
                }
            }
            // With flag bit 2 the value at 36 drops from 168 to 160; the build step later gives
            // each segment this value minus one.
            c.V0 = mem.ReadU16(c.S2 + 48);
            c.V0 &= 2;
            if (c.V0 != 0) 
            {
                c.V0 = mem.ReadU16(c.S2 + 36);
                c.V0 -= 8;
                mem.WriteU16(c.S2 + 36, (ushort)c.V0);
            }
            // Flagged entities use 547 at offset 140 and set offset 6 to 68 minus a global
            // halfword, so a global of 20 gives 48; unflagged ones keep 548 and leave offset 6 as
            // it was.
            c.V1 = mem.ReadU16(c.S2 + 48);
            c.V0 = 548;
            if (c.V1 == 0) 
            {
                mem.WriteU16(c.S2 + 140, (ushort)c.V0);
            } else {
                mem.WriteU16(c.S2 + 140, (ushort)c.V0);
                c.V0 = 547;
                mem.WriteU16(c.S2 + 140, (ushort)c.V0);
                c.V1 = 2147942400;
                c.V1 = mem.ReadU16(c.V1 + 12434);
                c.V0 = 68;
                c.V0 -= c.V1;
                mem.WriteU16(c.S2 + 6, (ushort)c.V0);
            }
        }
        // Record lookup calls the function whose address is stored in a global word, with 4 and 26
        // as arguments; the low 16 bits of its result, sign-extended, are a record index, and -1
        // destroys the entity and returns.
        c.A0 = 4;
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14368);
        c.A1 = 26;
        c.RA = 2149252832;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = unchecked((uint)-1);
        if (c.A1 != c.V0) 
        {
            c.V0 = c.A1 << 1;
        } else {
            c.V0 = c.A1 << 1;
            c.A0 = c.S2;
            c.RA = 2149252860;
            DestroyEntity_rcat(c, m);
            goto l_0x800462F8;
        }
        // The shifts and adds compute index times 52 without a multiply: 2a+a is 3a, times 4 is
        // 12a, plus a is 13a, times 4 is 52a; index 2 gives offset 104 into the record array.
        c.V0 += c.A1;
        c.V0 = c.V0 << 2;
        c.V0 += c.A1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 += 28652; // 0x6FEC
        c.S1 = c.V0 + c.V1;
        c.A0 = mem.ReadU16(c.S2 + 44);
        c.V0 = mem.ReadU32(c.S2 + 52);
        c.V1 = 8388608; // 0x800000
        // Keeps the index at 100 and the record address at 124, sets bit 0x800000 in the word at
        // 52, and advances the state.
        mem.WriteU32(c.S2 + 100, c.A1);
        mem.WriteU32(c.S2 + 124, c.S1);
        c.A0 += 1;
        c.V0 |= c.V1;
        mem.WriteU32(c.S2 + 52, c.V0);
        mem.WriteU16(c.S2 + 44, (ushort)c.A0);
    // Segment build: S1 walks the chain starting at the record address, S3 counts segments 0 to
    // 12, and S0 steps through the pointer table, storing each segment's pointer before filling it
    // in.
    l_0x80046240:
        c.S1 = mem.ReadU32(c.S2 + 124);
        c.S3 = 0;
        c.S6 = 8;
        c.S5 = 64; // 0x40
        c.S0 = c.S4;
        c.A0 = c.S1;
    l_0x8004625C:
        Interrupts.Poll(c, m);
        mem.WriteU32(c.S0, c.S1);
        c.RA = 2149252964;
        UnkPolyFunc2_rcat(c, m);
        // Each segment's linked record is placed at position 32*S3 - 16, so segment 0 sits at -16
        // and segment 12 at 368, and takes the entity's offset 6 at its offset 10.
        c.V0 = c.S3 << 5;
        c.V1 = mem.ReadU32(c.S1);
        c.V0 -= 16;
        mem.WriteU16(c.V1 + 20, (ushort)c.V0);
        c.V1 = mem.ReadU32(c.S1);
        c.V0 = mem.ReadU16(c.S2 + 6);
        mem.WriteU16(c.V1 + 10, (ushort)c.V0);
        // Fixed bytes and halfwords for the segment itself; offset 14 takes the entity's value at
        // 140, and the byte pairs at 12/13, 24/25, 36/37 and 48/49 get their defaults.
        c.V0 = 21;
        mem.WriteU16(c.S1 + 26, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.S2 + 140);
        c.V0 = 39; // 0x27
        mem.WriteU8(c.S1 + 24, (byte)c.V0);
        mem.WriteU8(c.S1 + 48, (byte)c.V0);
        c.V0 = 24; // 0x18
        mem.WriteU8(c.S1 + 12, (byte)c.S6);
        mem.WriteU8(c.S1 + 36, (byte)c.S6);
        mem.WriteU8(c.S1 + 13, (byte)c.V0);
        mem.WriteU8(c.S1 + 25, (byte)c.V0);
        mem.WriteU8(c.S1 + 37, (byte)c.S5);
        mem.WriteU8(c.S1 + 49, (byte)c.S5);
        mem.WriteU16(c.S1 + 14, (ushort)c.V1);
        // Any nonzero flags override offset 14 with 547 and raise the second byte of each pair
        // from 24 to 40 and from 64 to 72.
        c.V0 = mem.ReadU16(c.S2 + 48);
        if (c.V0 == 0) 
        {
            c.V0 = 547;
        } else {
            c.V0 = 547;
            mem.WriteU16(c.S1 + 14, (ushort)c.V0);
            c.V0 = 40; // 0x28
            mem.WriteU8(c.S1 + 13, (byte)c.V0);
            mem.WriteU8(c.S1 + 25, (byte)c.V0);
            c.V0 = 72; // 0x48
            mem.WriteU8(c.S1 + 37, (byte)c.V0);
            mem.WriteU8(c.S1 + 49, (byte)c.V0);
        }
        c.V0 = 16448; // 0x4040
        mem.WriteU16(c.S1 + 4, (ushort)c.V0);
        mem.WriteU16(c.S1 + 16, (ushort)c.V0);
        c.V0 = 4294955216; // 0xFFFFD0D0
        mem.WriteU16(c.S1 + 28, (ushort)c.V0);
        mem.WriteU16(c.S1 + 40, (ushort)c.V0);
        c.V0 = 208; // 0xD0
        mem.WriteU8(c.S1 + 18, (byte)c.S5);
        mem.WriteU8(c.S1 + 6, (byte)c.S5);
        mem.WriteU8(c.S1 + 42, (byte)c.V0);
        mem.WriteU8(c.S1 + 30, (byte)c.V0);
        // Offset 38 gets the entity's value at 36 minus one, and offset 50 gets 6, or 55 when flag
        // bit 1 is set.
        c.V1 = mem.ReadU16(c.S2 + 36);
        c.V0 = 6;
        mem.WriteU16(c.S1 + 50, (ushort)c.V0);
        c.V1 -= 1;
        mem.WriteU16(c.S1 + 38, (ushort)c.V1);
        c.V0 = mem.ReadU16(c.S2 + 48);
        c.V0 &= 1;
        if (c.V0 == 0) 
        {
            c.S0 += 4;
        } else {
            c.S0 += 4;
            c.V0 = 55;
            mem.WriteU16(c.S1 + 50, (ushort)c.V0);
        }
        // Start values come from two tables indexed by S3: a byte for the direction flag at 38 and
        // a halfword for the angle at 26 of the linked record.
        c.V1 = mem.ReadU32(c.S1);
        c.At = 2149056512;
        c.At += c.S3;
        c.V0 = mem.ReadU8(c.At + 4820);
        mem.WriteU8(c.V1 + 38, (byte)c.V0);
        c.V0 = c.S3 << 1;
        c.V1 = mem.ReadU32(c.S1);
        c.At = 2149056512;
        c.At += c.V0;
        c.V0 = mem.ReadU16(c.At + 4836);
        c.S3 += 1;
        mem.WriteU16(c.V1 + 26, (ushort)c.V0);
        // The chain advances two links per segment: from the segment to its linked record, then
        // from that record to the next segment.
        c.S1 = mem.ReadU32(c.S1);
        c.V0 = ((int)((int)c.S3) < (int)13) ? 1u : 0u;
        c.S1 = mem.ReadU32(c.S1);
        if (c.V0 != 0) 
        {
            c.A0 = c.S1;
            goto l_0x8004625C;
        }
        // Segments left in the chain past the thirteenth get 8 at offset 50; an empty tail skips
        // the loop.
        c.A0 = c.S1;
        if (c.S1 == 0) 
        {
            c.V0 = 8;
        } else {
            c.V0 = 8;
        l_0x80046370:
            Interrupts.Poll(c, m);
            mem.WriteU16(c.S1 + 50, (ushort)c.V0);
            c.S1 = mem.ReadU32(c.S1);
            if (c.S1 != 0) 
            {
                goto l_0x80046370;
            }
        }
        // Bit 8 in offset 50 is set on the segment in table slot 0, and the wrap code below moves
        // it whenever slot 0 changes; the timer at 132 starts at 2 and the state advances again.
        c.V1 = mem.ReadU32(c.S4);
        c.V0 = mem.ReadU16(c.V1 + 50);
        c.V0 |= 8;
        mem.WriteU16(c.V1 + 50, (ushort)c.V0);
        c.V1 = mem.ReadU16(c.S2 + 44);
        c.V0 = 2;
        mem.WriteU16(c.S2 + 132, (ushort)c.V0);
        mem.WriteU16(c.S2 + 46, (ushort)0);
        c.V1 += 1;
        mem.WriteU16(c.S2 + 44, (ushort)c.V1);
    // Animation: the timer at 132 counts down each call; on reaching zero it restarts at 256. If
    // neither of the first two segments' linked records is moving (byte 40 clear), the first one
    // also starts moving with speed -32768 at offset 16.
    l_0x800463C0:
        c.V0 = mem.ReadU16(c.S2 + 132);
        if (c.V0 == 0) 
        {
            c.S1 = mem.ReadU32(c.S4);
            c.A0 = mem.ReadU32(c.S4 + 4);
            c.A1 = mem.ReadU32(c.S1);
            c.V0 = mem.ReadU32(c.A0);
            c.V1 = mem.ReadU8(c.A1 + 40);
            c.V0 = mem.ReadU8(c.V0 + 40);
            c.V1 |= c.V0;
            if (c.V1 != 0) 
            {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                mem.WriteU8(c.A1 + 40, (byte)c.V0);
                c.V1 = mem.ReadU32(c.S1);
                c.V0 = 4294934528;
                mem.WriteU32(c.V1 + 16, c.V0);
            }
            c.V0 = 256; // 0x100
        } else {
            c.V0 = mem.ReadU16(c.S2 + 132);
            c.V0 -= 1;
        }
        mem.WriteU16(c.S2 + 132, (ushort)c.V0);
        // Left wrap: once the first segment's position at 20 is below -80, it is placed 32 past
        // the segment in slot 12 (-81 with a last of 300 becomes 332). It is parked in spare slot
        // 13, and the loop shifts slots 1 to 13 down by one so it becomes last.
        c.V0 = mem.ReadU32(c.S4);
        c.V1 = mem.ReadU32(c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.V1 + 20);
        c.V0 = ((int)((int)c.V0) < (int)-80) ? 1u : 0u;
        if (c.V0 == 0) 
        {
            c.A0 = c.S4;
        } else {
            c.A0 = c.S4;
            c.V0 = mem.ReadU32(c.S4 + 48);
            c.V0 = mem.ReadU32(c.V0);
            c.V0 = mem.ReadU16(c.V0 + 20);
            c.V0 += 32; // 0x20
            mem.WriteU16(c.V1 + 20, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S4);
            c.A1 = 0;
            mem.WriteU32(c.S4 + 52, c.V1);
            c.V0 = mem.ReadU16(c.V1 + 50);
            c.V0 &= 65527; // 0xFFF7
            mem.WriteU16(c.V1 + 50, (ushort)c.V0);
        l_0x8004668C:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.A0 + 4);
            c.A1 += 1;
            mem.WriteU32(c.A0, c.V0);
            c.V0 = ((int)((int)c.A1) < (int)13) ? 1u : 0u;
            if (c.V0 != 0) 
            {
                c.A0 += 4;
                goto l_0x8004668C;
            }
            c.A0 += 4;
            c.V1 = mem.ReadU32(c.S4);
            c.V0 = mem.ReadU16(c.V1 + 50);
            c.V0 |= 8;
            mem.WriteU16(c.V1 + 50, (ushort)c.V0);
        }
        // Right wrap: once the last segment reaches 337 or more, it moves to 32 before the first.
        // The loop shifts slots 0 to 12 up into 1 to 13, leaving the old last segment in slot 13,
        // and slot 13 is copied back into slot 0.
        c.V0 = mem.ReadU32(c.S4 + 48);
        c.A0 = mem.ReadU32(c.V0);
        c.V0 = (uint)(short)mem.ReadU16(c.A0 + 20);
        c.V0 = ((int)((int)c.V0) < (int)337) ? 1u : 0u;
        if (c.V0 != 0) 
        {
            c.V0 = 2863267840; // 0xAAAA0000
        } else {
            c.V0 = 2863267840; // 0xAAAA0000
            c.V0 = mem.ReadU32(c.S4);
            c.V0 = mem.ReadU32(c.V0);
            c.A1 = 13; // 0xD
            c.V0 = mem.ReadU16(c.V0 + 20);
            c.V1 = c.S4 + 52;
            c.V0 -= 32; // 0x20
            mem.WriteU16(c.A0 + 20, (ushort)c.V0);
        l_0x8004675C:
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.V1 - 4);
            c.A1 -= 1;
            mem.WriteU32(c.V1, c.V0);
            if ((int)c.A1 > (int)0) 
            {
                c.V1 -= 4;
                goto l_0x8004675C;
            }
            c.V1 -= 4;
            // The new first segment takes the mark bit and has its motion byte and speed cleared.
            // Its halfword 8 becomes 0 and halfword 10 the entity's offset 6, and the old first
            // segment, now in slot 1, loses the mark.
            c.V1 = mem.ReadU32(c.S4 + 52);
            mem.WriteU32(c.S4, c.V1);
            c.V0 = mem.ReadU16(c.V1 + 50);
            c.V0 |= 8;
            mem.WriteU16(c.V1 + 50, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S4);
            c.V0 = mem.ReadU32(c.V0);
            mem.WriteU8(c.V0 + 40, (byte)0);
            c.V0 = mem.ReadU32(c.S4);
            c.V0 = mem.ReadU32(c.V0);
            mem.WriteU32(c.V0 + 16, 0);
            c.V0 = mem.ReadU32(c.S4);
            c.V1 = mem.ReadU32(c.V0);
            c.V0 = mem.ReadU16(c.S2 + 6);
            mem.WriteU16(c.V1 + 10, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S4);
            c.V0 = mem.ReadU32(c.V0);
            mem.WriteU16(c.V0 + 8, (ushort)0);
            c.V1 = mem.ReadU32(c.S4 + 4);
            c.V0 = mem.ReadU16(c.V1 + 50);
            c.V0 &= 65527; // 0xFFF7
            mem.WriteU16(c.V1 + 50, (ushort)c.V0);
            c.V0 = 2863267840; // 0xAAAA0000
        }
        // Multiplying the global counter by 0xAAAAAAAB and shifting HI right by one gives
        // counter/3, so the angle step runs only on multiples of 3: 9 passes, 7 does not. V0 holds
        // 0xAAAA0000 on every entry here, and only the low half is ORed in.
        c.A0 = 2147745792;
        c.A0 = mem.ReadU32(c.A0 - 13928);
        c.V0 |= 43691; // 0xAAAB
        { ulong _m = (ulong)c.A0 * (ulong)c.V0; c.LO = (uint)_m; c.HI = (uint)(_m >> 32); }
        c.S1 = mem.ReadU32(c.S4);
        c.V1 = c.HI;
        c.V1 = c.V1 >> 1;
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        if (c.A0 == c.V0) 
        {
            // The angle at 26 rises while byte 38 is set and falls otherwise; reaching 17 clears
            // the byte and reaching -17 sets it, so the angle swings between -17 and 17.
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = mem.ReadU8(c.V1 + 38);
            if (c.V0 != 0) 
            {
                c.V0 = mem.ReadU16(c.V1 + 26);
                c.V0 += 1;
            } else {
                c.V0 = mem.ReadU16(c.V1 + 26);
                c.V0 -= 1;
            }
            mem.WriteU16(c.V1 + 26, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = (uint)(short)mem.ReadU16(c.V1 + 26);
            c.V0 = ((int)((int)c.V0) < (int)17) ? 1u : 0u;
            if (c.V0 == 0) 
            {
                mem.WriteU8(c.V1 + 38, (byte)0);
                c.V1 = mem.ReadU32(c.S1);
            }
            c.V0 = (uint)(short)mem.ReadU16(c.V1 + 26);
            c.V0 = ((int)((int)c.V0) < (int)-16) ? 1u : 0u;
            if (c.V0 == 0) 
            {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                mem.WriteU8(c.V1 + 38, (byte)c.V0);
            }
        }
        // Sets projection distance 1024 and screen offset 128, entity offset 6 plus 64, shared by
        // every segment below.
        c.A0 = 1024; // 0x400
        c.RA = 2149253972;
        SoTN_main.SetGeomScreen(c, m);
        c.A1 = (uint)(short)mem.ReadU16(c.S2 + 6);
        c.A0 = 128; // 0x80
        c.A1 += 64; // 0x40
        c.RA = 2149253988;
        SoTN_main.SetGeomOffset(c, m);
        // The Y angle at SP+18 comes from the linked record, turned by 2048 more when flag bit 2
        // is set. RotMatrixY applies it after RotMatrix fills the matrix at SP+40 from a fixed
        // vector.
        mem.WriteU16(c.SP + 16, (ushort)0);
        c.V0 = mem.ReadU32(c.S1);
        c.V1 = mem.ReadU16(c.V0 + 26);
        mem.WriteU16(c.SP + 18, (ushort)c.V1);
        c.V0 = mem.ReadU16(c.S2 + 48);
        c.V0 &= 2;
        if (c.V0 == 0) 
        {
            c.S0 = c.SP + 40;
        } else {
            c.S0 = c.SP + 40;
            c.V0 = c.V1 + 2048;
            mem.WriteU16(c.SP + 18, (ushort)c.V0);
        }
        c.A0 = 2149056512;
        c.A0 += 4876;
        c.A1 = c.S0;
        mem.WriteU16(c.SP + 20, (ushort)0);
        c.RA = 2149254060;
        SoTN_main.RotMatrix(c, m);
        c.A0 = (uint)(short)mem.ReadU16(c.SP + 18);
        c.A1 = c.S0;
        c.RA = 2149254072;
        SoTN_main.RotMatrixY(c, m);
        c.A0 = c.S0;
        c.RA = 2149254080;
        SoTN_main.SetRotMatrix(c, m);
        // Translation is position at 20 minus 128, then -64 and 1024, stored at SP+24.
        c.A0 = c.S0;
        c.V0 = mem.ReadU32(c.S1);
        c.A1 = c.SP + 24;
        c.V1 = (uint)(short)mem.ReadU16(c.V0 + 20);
        c.V0 = 4294967232; // 0xFFFFFFC0
        mem.WriteU32(c.SP + 28, c.V0);
        c.V0 = 1024; // 0x400
        mem.WriteU32(c.SP + 32, c.V0);
        c.V1 -= 128;
        mem.WriteU32(c.SP + 24, c.V1);
        c.RA = 2149254124;
        SoTN_main.TransMatrix(c, m);
        c.A0 = c.S0;
        c.RA = 2149254132;
        SoTN_main.SetTransMatrix(c, m);
        // While a linked record is moving, its speed at 16 is subtracted from the word at 8 and
        // then grows by 1024 per call. From -32768 it reaches 0 after 32 calls, which starts the
        // next slot's record at -32768, and reaches 0x8400 after 33 more, which stops it.
        c.A0 = mem.ReadU32(c.S1);
        c.V0 = mem.ReadU8(c.A0 + 40);
        if (c.V0 != 0) 
        {
            c.V0 = mem.ReadU32(c.A0 + 8);
            c.V1 = mem.ReadU32(c.A0 + 16);
            c.V0 -= c.V1;
            mem.WriteU32(c.A0 + 8, c.V0);
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = mem.ReadU32(c.V1 + 16);
            c.V0 += 1024; // 0x400
            mem.WriteU32(c.V1 + 16, c.V0);
            c.A0 = mem.ReadU32(c.S1);
            c.V1 = mem.ReadU32(c.A0 + 16);
            c.V0 = 33792; // 0x8400
            if (c.V1 == c.V0) 
            {
                mem.WriteU8(c.A0 + 40, (byte)0);
            }
            c.V0 = mem.ReadU32(c.S1);
            c.V0 = mem.ReadU32(c.V0 + 16);
            if (c.V0 != 0) 
            {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                c.A0 = mem.ReadU32(c.S4 + 4);
                c.V1 = mem.ReadU32(c.A0);
                mem.WriteU8(c.V1 + 40, (byte)c.V0);
                c.V1 = mem.ReadU32(c.A0);
                c.V0 = 4294934528;
                mem.WriteU32(c.V1 + 16, c.V0);
            }
        }
        // Segment 0 copies its linked record's position at 20 and offset 10 into its own 20 and
        // 22, then projects the fixed vector into its offset 44; S0 keeps it as the previous
        // segment and S4 moves to slot 1.
        c.A0 = 2149056512;
        c.A0 += 4860; // 0x12FC
        c.A1 = c.S1 + 44;
        c.A2 = c.SP + 72;
        c.A3 = c.SP + 76;
        c.S0 = c.S1;
        c.S3 = 1;
        c.V0 = mem.ReadU32(c.S0);
        c.V1 = mem.ReadU32(c.S0);
        c.V0 = mem.ReadU16(c.V0 + 20);
        c.S5 = c.SP + 40;
        mem.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.V1 + 10);
        c.S4 += 4;
        mem.WriteU16(c.S0 + 22, (ushort)c.V0);
        c.RA = 2149254348;
        SoTN_main.RotTransPers(c, m);
        c.V0 = 2863267840; // 0xAAAA0000
    // Segments 1 to 12 repeat the angle step, transform and motion, except that only segments
    // below 9 start the next slot's record when their speed crosses zero.
    l_0x80046ABC:
        Interrupts.Poll(c, m);
        c.A0 = 2147745792;
        c.A0 = mem.ReadU32(c.A0 - 13928);
        c.V0 |= 43691; // 0xAAAB
        { ulong _m = (ulong)c.A0 * (ulong)c.V0; c.LO = (uint)_m; c.HI = (uint)(_m >> 32); }
        c.S1 = mem.ReadU32(c.S4);
        c.V1 = c.HI;
        c.V1 = c.V1 >> 1;
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        if (c.A0 == c.V0) 
        {
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = mem.ReadU8(c.V1 + 38);
            if (c.V0 != 0) 
            {
                c.V0 = mem.ReadU16(c.V1 + 26);
                c.V0 += 1;
            } else {
                c.V0 = mem.ReadU16(c.V1 + 26);
                c.V0 -= 1;
            }
            mem.WriteU16(c.V1 + 26, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = (uint)(short)mem.ReadU16(c.V1 + 26);
            c.V0 = ((int)((int)c.V0) < (int)17) ? 1u : 0u;
            if (c.V0 == 0) 
            {
                mem.WriteU8(c.V1 + 38, (byte)0);
                c.V1 = mem.ReadU32(c.S1);
            }
            c.V0 = (uint)(short)mem.ReadU16(c.V1 + 26);
            c.V0 = ((int)((int)c.V0) < (int)-16) ? 1u : 0u;
            if (c.V0 == 0) 
            {
                c.V0 = 1;
            } else {
                c.V0 = 1;
                mem.WriteU8(c.V1 + 38, (byte)c.V0);
            }
        }
        mem.WriteU16(c.SP + 16, (ushort)0);
        c.V0 = mem.ReadU32(c.S1);
        c.V1 = mem.ReadU16(c.V0 + 26);
        mem.WriteU16(c.SP + 18, (ushort)c.V1);
        c.V0 = mem.ReadU16(c.S2 + 48);
        c.V0 &= 2;
        if (c.V0 == 0) 
        {
            c.A1 = c.S5;
        } else {
            c.A1 = c.S5;
            c.V0 = c.V1 + 2048;
            mem.WriteU16(c.SP + 18, (ushort)c.V0);
        }
        c.A0 = 2149056512;
        c.A0 += 4876;
        mem.WriteU16(c.SP + 20, (ushort)0);
        c.RA = 2149254580;
        SoTN_main.RotMatrix(c, m);
        c.A0 = (uint)(short)mem.ReadU16(c.SP + 18);
        c.A1 = c.S5;
        c.RA = 2149254592;
        SoTN_main.RotMatrixY(c, m);
        c.A0 = c.S5;
        c.RA = 2149254600;
        SoTN_main.SetRotMatrix(c, m);
        c.A0 = c.S5;
        c.V0 = mem.ReadU32(c.S1);
        c.A1 = c.SP + 24;
        c.V1 = (uint)(short)mem.ReadU16(c.V0 + 20);
        c.V0 = 4294967232; // 0xFFFFFFC0
        mem.WriteU32(c.SP + 28, c.V0);
        c.V0 = 1024; // 0x400
        mem.WriteU32(c.SP + 32, c.V0);
        c.V1 -= 128;
        mem.WriteU32(c.SP + 24, c.V1);
        c.RA = 2149254644;
        SoTN_main.TransMatrix(c, m);
        c.A0 = c.S5;
        c.RA = 2149254652;
        SoTN_main.SetTransMatrix(c, m);
        c.A0 = mem.ReadU32(c.S1);
        c.V0 = mem.ReadU8(c.A0 + 40);
        if (c.V0 != 0) 
        {
            c.V0 = mem.ReadU32(c.A0 + 8);
            c.V1 = mem.ReadU32(c.A0 + 16);
            c.V0 -= c.V1;
            mem.WriteU32(c.A0 + 8, c.V0);
            c.V1 = mem.ReadU32(c.S1);
            c.V0 = mem.ReadU32(c.V1 + 16);
            c.V0 += 1024; // 0x400
            mem.WriteU32(c.V1 + 16, c.V0);
            c.A0 = mem.ReadU32(c.S1);
            c.V1 = mem.ReadU32(c.A0 + 16);
            c.V0 = 33792; // 0x8400
            if (c.V1 == c.V0) 
            {
                mem.WriteU8(c.A0 + 40, (byte)0);
            }
            c.V0 = mem.ReadU32(c.S1);
            c.V0 = mem.ReadU32(c.V0 + 16);
            if (c.V0 != 0) 
            {
                c.V0 = ((int)((int)c.S3) < (int)9) ? 1u : 0u;
            } else {
                c.V0 = ((int)((int)c.S3) < (int)9) ? 1u : 0u;
                if (c.V0 == 0) 
                {
                    c.V0 = 1;
                } else {
                    c.V0 = 1;
                    c.A0 = mem.ReadU32(c.S4 + 4);
                    c.V1 = mem.ReadU32(c.A0);
                    mem.WriteU8(c.V1 + 40, (byte)c.V0);
                    c.V1 = mem.ReadU32(c.A0);
                    c.V0 = 4294934528;
                    mem.WriteU32(c.V1 + 16, c.V0);
                }
            }
        }
        // Each segment copies the previous segment's points at 20/22 and 44/46 into its own 8/10
        // and 32/34, so neighbouring segments share an edge; it then stores its own position and
        // projects into 44.
        c.A0 = 2149056512;
        c.A0 += 4860; // 0x12FC
        c.V0 = mem.ReadU16(c.S0 + 20);
        c.V1 = mem.ReadU32(c.S1);
        c.A1 = c.S1 + 44;
        mem.WriteU16(c.S1 + 8, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 22);
        c.A2 = c.SP + 72;
        mem.WriteU16(c.S1 + 10, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 44);
        c.A3 = c.SP + 76;
        mem.WriteU16(c.S1 + 32, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 46);
        c.S4 += 4;
        mem.WriteU16(c.S1 + 34, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.V1 + 20);
        c.V1 = mem.ReadU32(c.S1);
        c.S3 += 1;
        mem.WriteU16(c.S1 + 20, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.V1 + 10);
        c.S0 = c.S1;
        mem.WriteU16(c.S0 + 22, (ushort)c.V0);
        c.RA = 2149254904;
        SoTN_main.RotTransPers(c, m);
        // V0 is reset to 0xAAAA0000 before jumping back, since the loop top only ORs in the low
        // half of the multiplier.
        c.V0 = ((int)((int)c.S3) < (int)13) ? 1u : 0u;
        if (c.V0 == 0) 
        {
            goto l_0x80046E44;
        }
        c.V0 = 2863267840; // 0xAAAA0000
        goto l_0x80046ABC;
    l_0x80046E44:
        c.V0 = 2863267840; // 0xAAAA0000
    // Single exit for every path: restores the saved registers and frees the 112-byte frame.
    l_0x800462F8:
        c.RA = mem.ReadU32(c.SP + 108);
        c.S6 = mem.ReadU32(c.SP + 104);
        c.S5 = mem.ReadU32(c.SP + 100);
        c.S4 = mem.ReadU32(c.SP + 96);
        c.S3 = mem.ReadU32(c.SP + 92);
        c.S2 = mem.ReadU32(c.SP + 88);
        c.S1 = mem.ReadU32(c.SP + 84);
        c.S0 = mem.ReadU32(c.SP + 80);
        c.SP += 112;
        return;
    }
}
