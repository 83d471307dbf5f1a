/*
 * Entity routines that work on 188-byte objects passed in A0, using position halfwords at +2 and
 * +6, a facing halfword at +20, a step at +44 and a subtype at +48. func_80176F84 is a step
 * machine. Step 0 gets a chain of 52-byte records through a function pointer, keeps its index at
 * +100 and fills three records; later steps advance position and rewrite the records' coordinates
 * on every call until the entity is destroyed. DestroyEntity_tt_006 passes that index back through
 * another pointer when flag bit 23 is set, then zeroes the object. The remaining methods search
 * slots by id, step frame lists, and compute or turn toward values on a 4096-unit circle.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_tt_006
{
    // func_80176F84
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80176F84(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // S0 holds the entity pointer for the whole call; it and RA are saved here and restored at
        // L6.
        c.SP -= 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        
        // Dispatch on the step halfword at +44: 1 goes to L3, 2 goes to L7, and 0 falls through to
        // setup. Any value of 3 or more jumps straight to L4, which only refreshes record
        // coordinates.
        c.V1 = mem.ReadU16(c.S0 + 44);
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            goto L3;
        }
        c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = 2;
            if (c.V1 == c.V0) goto L7;
            goto L4;
        }
        if (c.V1 != 0) goto L4;

        // Subtype 0 saves the two words containing the position halfwords +2 and +6 into a pair of
        // globals. Any other subtype copies those globals back into the entity, so it starts where
        // the last subtype-0 entity was set up.
        c.V0 = mem.ReadU16(c.S0 + 48);
        if (c.V0 != 0) goto L11;
        c.A0 = 4;
        c.V0 = mem.ReadU32(c.S0);
        c.V1 = mem.ReadU32(c.S0 + 4);
        c.At = 2149056512;  // 0x80180000
        mem.WriteU32(c.At - 31652, c.V0);
        c.At = 2149056512;  // 0x80180000
        mem.WriteU32(c.At - 31648, c.V1);
        goto L0;
    L11:
        c.A0 = 4;
        c.V0 = 2149056512;  // 0x80180000
        c.V0 = mem.ReadU32(c.V0 - 31652);
        c.V1 = 2149056512;  // 0x80180000
        c.V1 = mem.ReadU32(c.V1 - 31648);
        mem.WriteU32(c.S0, c.V0);
        mem.WriteU32(c.S0 + 4, c.V1);
    L0:
        c.V0 = 2147745792;  // 0x80040000
        c.V0 = mem.ReadU32(c.V0 - 14408);
        c.A1 = 3;
        c.RA = 2149019692;
        Dispatcher.Call(c, m, c.V0);
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = 0xFFFFFFFF;
        mem.WriteU32(c.S0 + 100, c.V0);
        if (c.V0 == c.V1) goto L5;

        // The halfword at +10 becomes 16 when facing (+20) is zero, and -16 (0xFFF0) otherwise.
        // The flags word gets 0xC800000, which includes bit 23 tested by DestroyEntity_tt_006.
        c.A0 = 16;
        c.V1 = mem.ReadU16(c.S0 + 20);
        c.V0 = 0xC800000;
        mem.WriteU32(c.S0 + 52, c.V0);
        if (c.V1 == 0) goto L12;
        c.A0 = 0xFFFFFFF0;
    L12:
        c.V1 = mem.ReadU16(c.S0 + 48);
        mem.WriteU16(c.S0 + 10, (ushort)c.A0);
        c.V0 = 1;
        if (c.V1 == c.V0) goto L8;
        c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
        c.A1 = 0;
        if (c.V0 != 0)
        {
            if (c.V1 == 0) goto L1;
            goto L2;
        }
        c.V0 = 2;
        if (c.V1 != c.V0) goto L2;
        c.V0 = mem.ReadU16(c.S0 + 6);
        c.V0 += 8;
        mem.WriteU16(c.S0 + 6, (ushort)c.V0);
    L8:
        c.V0 = mem.ReadU16(c.S0 + 6);
        c.V0 += 8;
        mem.WriteU16(c.S0 + 6, (ushort)c.V0);
    L1:
        c.V0 = mem.ReadU16(c.S0 + 20);
        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 2);
        if (c.V0 != 0)
        {
            c.V0 = c.V1 - 32;
        }
        else
        {
            c.V0 = c.V1 + 32;
        }
        mem.WriteU16(c.S0 + 2, (ushort)c.V0);
        c.A1 = 0;
    L2:
        c.T3 = 26;
        c.T2 = 327;
        c.A2 = 53;
        c.T1 = 11;
        c.T0 = 203;
        c.A3 = 245;
        c.V0 = mem.ReadU32(c.S0 + 100);
        c.A0 = 128;
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V0 = 2148007936;  // 0x80080000
        c.V0 = c.V0 + 28652;
        c.V1 += c.V0;
        do
        {
            Interrupts.Poll(c, m);
            // Besides fixed halfwords and bytes, twelve bytes in four groups of three (offsets
            // 4-6, 16-18, 28-30, 40-42) start at 128; L4 rewrites them on every call.
            mem.WriteU16(c.V1 + 26, (ushort)c.T3);
            mem.WriteU16(c.V1 + 14, (ushort)c.T2);
            // Record offset +38 receives the entity's +36 halfword plus one.
            c.V0 = mem.ReadU16(c.S0 + 36);
            c.A1++;
            mem.WriteU16(c.V1 + 50, (ushort)c.A2);
            mem.WriteU8(c.V1 + 36, (byte)c.T1);
            mem.WriteU8(c.V1 + 12, (byte)c.T1);
            mem.WriteU8(c.V1 + 48, (byte)c.A2);
            mem.WriteU8(c.V1 + 24, (byte)c.A2);
            mem.WriteU8(c.V1 + 25, (byte)c.T0);
            mem.WriteU8(c.V1 + 13, (byte)c.T0);
            mem.WriteU8(c.V1 + 49, (byte)c.A3);
            mem.WriteU8(c.V1 + 37, (byte)c.A3);
            mem.WriteU8(c.V1 + 42, (byte)c.A0);
            mem.WriteU8(c.V1 + 30, (byte)c.A0);
            mem.WriteU8(c.V1 + 18, (byte)c.A0);
            mem.WriteU8(c.V1 + 6, (byte)c.A0);
            mem.WriteU8(c.V1 + 41, (byte)c.A0);
            mem.WriteU8(c.V1 + 29, (byte)c.A0);
            mem.WriteU8(c.V1 + 17, (byte)c.A0);
            mem.WriteU8(c.V1 + 5, (byte)c.A0);
            mem.WriteU8(c.V1 + 40, (byte)c.A0);
            mem.WriteU8(c.V1 + 28, (byte)c.A0);
            mem.WriteU8(c.V1 + 16, (byte)c.A0);
            mem.WriteU8(c.V1 + 4, (byte)c.A0);
            c.V0++;
            mem.WriteU16(c.V1 + 38, (ushort)c.V0);
            c.V0 = ((int)c.A1 < 3) ? 1u : 0u;
            c.V1 = mem.ReadU32(c.V1);
        } while (c.V0 != 0);
        
        // The pointer at 0x80040000-14220 receives the entity, 27, 1 and the global address
        // 0x80180000-31640 in A0 to A3.
        c.A0 = c.S0;
        c.A1 = 27;
        c.V0 = 2147745792;  // 0x80040000
        c.V0 = mem.ReadU32(c.V0 - 14220);
        c.A3 = 2149056512;  // 0x80180000
        c.A3 = c.A3 - 31640;
        c.A2 = 1;
        c.RA = 2149020072;
        Dispatcher.Call(c, m, c.V0);
        
        // Sets +16 to -4, +18 to 0, +70 to 28 and +71 to 4, then advances the step. Subtypes 0 and
        // 1 go to step 1; subtype 2 or more add 2 and land on step 2, skipping the timed step 1.
        c.A0 = mem.ReadU16(c.S0 + 44);
        c.V0 = 0xFFFFFFFC;
        mem.WriteU16(c.S0 + 16, (ushort)c.V0);
        c.V0 = 28;
        mem.WriteU8(c.S0 + 70, (byte)c.V0);
        c.V0 = 4;
        mem.WriteU8(c.S0 + 71, (byte)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 48);
        mem.WriteU16(c.S0 + 18, 0);
        c.V1 = c.A0 + 1;
        c.V0 = (c.V0 < 2) ? 1u : 0u;
        mem.WriteU16(c.S0 + 44, (ushort)c.V1);
        if (c.V0 != 0) goto L4;
        c.V0 = c.A0 + 2;
        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
        goto L4;
    L3:
        c.V0 = mem.ReadU16(c.S0 + 124);
        c.A0 = mem.ReadU32(c.S0 + 8);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S0 + 124, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0 + 0);
        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 124);
        c.V0 += c.A0;
        c.V1 = ((int)c.V1 < 3) ? 1u : 0u;
        mem.WriteU32(c.S0 + 0, c.V0);
        if (c.V1 != 0) goto L4;
        c.A0 = c.S0;
        c.A2 = mem.ReadU16(c.S0 + 48);
        c.A1 = 222;
        c.A2 = c.A2 + 1;
        c.RA = 2149020196;
        func_80177EA4(c, m);
        c.V0 = mem.ReadU16(c.S0 + 44);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
        goto L4;
    L7:
        c.V0 = mem.ReadU32(c.S0 + 0);
        c.V1 = mem.ReadU32(c.S0 + 8);
        c.V0 = c.V0 + c.V1;
        c.V1 = mem.ReadU16(c.S0 + 124);
        mem.WriteU32(c.S0 + 0, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 2);
        c.V1 = c.V1 + 1;
        c.V0 = c.V0 + 32;
        c.V0 &= 0xFFFF;
        c.V0 = (c.V0 < 321) ? 1u : 0u;
        mem.WriteU16(c.S0 + 124, (ushort)c.V1);
        if (c.V0 != 0) goto L4;
    L5:
        c.A0 = c.S0;
        c.RA = 2149020276;
        DestroyEntity_tt_006(c, m);
        goto L6;
    L4:
        c.A2 = 2148990976;  // 0x80170000
        c.A2 = c.A2 + 6394;
        c.T5 = c.A2 - 2;
        c.T4 = c.A2 - 4;
        c.T3 = c.A2 - 6;
        c.T2 = c.A2 - 8;
        c.T1 = c.A2 - 10;
        c.T0 = c.A2 - 12;
        c.A3 = c.A2 - 14;
        // A1 and A0 hold signed x and y; the record chain is found from +100 exactly as in the
        // fill loop.
        c.A1 = (uint)(short)mem.ReadU16(c.S0 + 2);
        c.V0 = mem.ReadU32(c.S0 + 100);
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 6);
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V0 = 2148007936;  // 0x80080000
        c.V0 = c.V0 + 28652;
        c.V1 += c.V0;
        while (true)
        {
            Interrupts.Poll(c, m);
            // When +20 is nonzero, both offsets of each pair are subtracted from the position;
            // otherwise they are added. This mirrors the points at record offsets 8/10, 20/22,
            // 32/34 and 44/46 through the entity position.
            c.V0 = mem.ReadU16(c.S0 + 20);
            if (c.V0 == 0) goto L9;
            
            c.V0 = mem.ReadU16(c.A3);
            c.V0 = c.A1 - c.V0;
            mem.WriteU16(c.V1 + 8, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.T0);
            c.V0 = c.A0 - c.V0;
            mem.WriteU16(c.V1 + 10, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.T1);
            c.V0 = c.A1 - c.V0;
            mem.WriteU16(c.V1 + 20, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.T2);
            c.V0 = c.A0 - c.V0;
            mem.WriteU16(c.V1 + 22, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.T3);
            c.V0 = c.A1 - c.V0;
            mem.WriteU16(c.V1 + 32, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.T4);
            c.V0 = c.A0 - c.V0;
            mem.WriteU16(c.V1 + 34, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.T5);
            c.V0 = c.A1 - c.V0;
            mem.WriteU16(c.V1 + 44, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.A2);
            c.V0 = c.A0 - c.V0;
            goto L10;
            
        L9:
            c.V0 = mem.ReadU16(c.A3);
            c.V0 = c.A1 + c.V0;
            mem.WriteU16(c.V1 + 8, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.T0);
            c.V0 = c.A0 + c.V0;
            mem.WriteU16(c.V1 + 10, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.T1);
            c.V0 = c.A1 + c.V0;
            mem.WriteU16(c.V1 + 20, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.T2);
            c.V0 = c.A0 + c.V0;
            mem.WriteU16(c.V1 + 22, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.T3);
            c.V0 = c.A1 + c.V0;
            mem.WriteU16(c.V1 + 32, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.T4);
            c.V0 = c.A0 + c.V0;
            mem.WriteU16(c.V1 + 34, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.T5);
            c.V0 = c.A1 + c.V0;
            mem.WriteU16(c.V1 + 44, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.A2);
            c.V0 = c.A0 + c.V0;
        L10:
            mem.WriteU16(c.V1 + 46, (ushort)c.V0);
            
            c.A2 += 16;
            c.T5 += 16;
            c.T4 += 16;
            c.T3 += 16;
            c.T2 += 16;
            c.T1 += 16;
            c.T0 += 16;
            // Bit 0 of the +124 counter gives (bit<<6)+64, so the twelve bytes are 64 on even
            // counts and 128 on odd counts.
            c.V0 = mem.ReadU16(c.S0 + 124);
            c.V0 &= 0x0001;
            c.V0 <<= 6;
            c.V0 += 64;
            mem.WriteU8(c.V1 + 42, (byte)c.V0);
            mem.WriteU8(c.V1 + 30, (byte)c.V0);
            mem.WriteU8(c.V1 + 18, (byte)c.V0);
            mem.WriteU8(c.V1 + 6, (byte)c.V0);
            mem.WriteU8(c.V1 + 41, (byte)c.V0);
            mem.WriteU8(c.V1 + 29, (byte)c.V0);
            mem.WriteU8(c.V1 + 17, (byte)c.V0);
            mem.WriteU8(c.V1 + 5, (byte)c.V0);
            mem.WriteU8(c.V1 + 40, (byte)c.V0);
            mem.WriteU8(c.V1 + 28, (byte)c.V0);
            mem.WriteU8(c.V1 + 16, (byte)c.V0);
            mem.WriteU8(c.V1 + 4, (byte)c.V0);
            // A2 starts at 6394 and takes the values 6410, 6426 and 6442, stopping at 6442. That
            // writes exactly three records, matching the fill loop.
            c.V0 = 2148990976;  // 0x80170000
            c.V0 = c.V0 + 6442;
            c.V0 = ((int)c.A2 < (int)c.V0) ? 1u : 0u;
            c.V1 = mem.ReadU32(c.V1);
            if (c.V0 == 0) break;
            c.A3 = c.A3 + 16;
        } // while (true)
        
        c.A3 = c.A3 + 16;
        
    L6:
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    // func_80177464
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80177464(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        // Subtype 1 stores 2 in the global at 0x80180000-31580, and 15 stores 1 in the global at
        // 0x80180000-31576. Subtype 0 stores 1 at -31580 and searches for an object; any other
        // value skips straight ahead. Every path ends by destroying this entity.
        c.V1 = mem.ReadU16(c.S0 + 48);
        c.A0 = 1;
        c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
        if (c.V1 == c.A0) goto L2;
        if (c.V0 == 0)
        {
            c.V0 = 15;
            if (c.V1 == c.V0) goto L0;
            goto L1;
        }
        if (c.V1 != 0) goto L1;
        
        c.At = 2149056512;  // 0x80180000
        mem.WriteU32(c.At - 31580, c.A0);
        c.A0 = 0;
        // Searches range entry 0 for an object whose +38 halfword is 217. If one is found and its
        // +44 halfword is below 5, it is set to 8; values of 5 or more are left alone.
        c.A1 = 217;
        c.RA = 2149020868;
        func_80177770(c, m);
        
        c.V1 = c.V0;
        if (c.V1 == 0) goto L1;
        
        c.V0 = mem.ReadU16(c.V1 + 44);
        c.V0 = (c.V0 < 5) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = 8;
            goto L1;
        }
        c.V0 = 8;
        mem.WriteU16(c.V1 + 44, (ushort)c.V0);
        goto L1;
        
    L2:
        c.V0 = 2;
        c.At = 2149056512;  // 0x80180000
        mem.WriteU32(c.At - 31580, c.V0);
        goto L1;
    L0:
        c.At = 2149056512;  // 0x80180000
        mem.WriteU32(c.At - 31576, c.A0);
    L1:
        c.A0 = c.S0;
        c.RA = 2149020944;
        DestroyEntity_tt_006(c, m);
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
        
    // func_80177524
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80177524(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 8;
        // The word at +76 points to 4-byte entries, each a duration halfword followed by a data
        // halfword; +80 is the entry index and +82 a signed countdown. V0 returns 0 normally, -1
        // while holding at an end marker, and -2 after a list switch. A countdown of -1 advances
        // nothing. A countdown of 0 loads the current entry's duration without moving the index.
        c.A3 = (uint)(short)mem.ReadU16(c.A0 + 82);
        c.T1 = 0;
        c.V0 = 0xFFFFFFFF;
        c.V1 = c.A3;
        if (c.A3 != c.V0) goto L0;
        c.T1 = 0xFFFFFFFF;
        goto L1;
    L0:
        c.V0 = c.V1 - 1;
        if (c.A3 != 0) goto L2;
        c.V0 = mem.ReadU16(c.A0 + 80);
        c.V1 = mem.ReadU32(c.A0 + 76);
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 = mem.ReadU16(c.V0);
        mem.WriteU16(c.A0 + 82, (ushort)c.V0);
        goto L1;
    // The countdown drops by one, and only on reaching 0 does the index move on. The next entry's
    // duration then decides: 0 jumps to the index in its data halfword, 0xFFFF steps back and
    // holds, 0xFFFE switches lists, and any other value becomes the countdown.
    L2:
        mem.WriteU16(c.A0 + 82, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 != 0) goto L1;
        c.V0 = mem.ReadU16(c.A0 + 80);
        c.T0 = c.V0 + 1;
        mem.WriteU16(c.A0 + 80, (ushort)c.T0);
        c.V0 = mem.ReadU16(c.A0 + 80);
        c.V1 = mem.ReadU32(c.A0 + 76);
        c.V0 <<= 2;
        c.A3 = c.V0 + c.V1;
        c.V1 = mem.ReadU16(c.A3);
        c.V0 = 0xFFFF;
        if (c.V1 != 0) goto L4;
        c.V0 = mem.ReadU16(c.A3 + 2);
        mem.WriteU16(c.A0 + 80, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.A0 + 80);
        c.V1 = mem.ReadU32(c.A0 + 76);
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 = mem.ReadU16(c.V0);
        mem.WriteU16(c.A0 + 82, (ushort)c.V0);
        goto L1;
    L4:
        if (c.V1 != c.V0) goto L5;
        c.V0 = c.T0 + c.V1;
        c.T1 = 0xFFFFFFFF;
        mem.WriteU16(c.A0 + 80, (ushort)c.V0);
        c.V0 = 0xFFFFFFFF;
        goto L6;
    L5:
        c.V0 = 0xFFFE;
        if (c.V1 != c.V0) goto L7;
        c.V0 = mem.ReadU16(c.A3 + 2);
        c.V0 <<= 2;
        c.V0 += c.A2;
        c.V0 = mem.ReadU32(c.V0);
        mem.WriteU32(c.A0 + 76, c.V0);
        c.V0 = mem.ReadU32(c.A0 + 76);
        mem.WriteU16(c.A0 + 80, 0);
        c.V0 = mem.ReadU16(c.V0);
        c.T1 = 0xFFFFFFFE;
        goto L6;
    L7:
        c.V0 = mem.ReadU16(c.A3);
    L6:
        mem.WriteU16(c.A0 + 82, (ushort)c.V0);
    L1:
        if (c.A1 == 0) goto L3;
        c.V0 = mem.ReadU16(c.A0 + 80);
        c.V1 = mem.ReadU32(c.A0 + 76);
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = mem.ReadU16(c.V0 + 2);
        c.V0 = c.V0 >> 9;
        c.V0 = c.V0 << 2;
        c.A1 = c.A1 + c.V0;
        c.V0 = mem.ReadU8(c.A1);
        c.A1 = c.A1 + 1;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        mem.WriteU16(c.A0 + 16, (ushort)c.V0);
        c.V0 = mem.ReadU8(c.A1);
        c.A1 = c.A1 + 1;
        c.V0 = c.V0 << 24;
        c.V0 = (uint)((int)c.V0 >> 24);
        mem.WriteU16(c.A0 + 18, (ushort)c.V0);
        c.V0 = mem.ReadU8(c.A1);
        mem.WriteU8(c.A0 + 70, (byte)c.V0);
        c.V0 = mem.ReadU8(c.A1 + 1);
        mem.WriteU8(c.A0 + 71, (byte)c.V0);
    L3:
        c.V0 = mem.ReadU16(c.A0 + 80);
        c.V1 = mem.ReadU32(c.A0 + 76);
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = mem.ReadU16(c.V0 + 2);
        c.V0 = c.V0 & 0x01FF;
        mem.WriteU16(c.A0 + 86, (ushort)c.V0);
        c.V0 = c.T1;
        c.SP = c.SP + 8;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DestroyEntity_tt_006(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        
        // When bit 23 of +52 is set, the index at +100 goes to the pointer at 0x80040000-14412
        // first, because the clear below also wipes +100.
        c.V0 = mem.ReadU32(c.S0 + 52);
        c.V1 = 0x800000;  // Bit 23
        c.V0 = c.V0 & c.V1;
        if (c.V0 == 0) goto L0;
        
        c.V0 = 2147745792;  // 0x80040000
        c.V0 = mem.ReadU32(c.V0 - 14412);
        c.A0 = mem.ReadU32(c.S0 + 100);
        c.RA = 2149021444;
        Dispatcher.Call(c, m, c.V0);
        
    L0:
        c.A0 = c.S0;
        c.A1 = 47;  // Clear 0x2F words (0xBC bytes)
        c.V1 = 0;  // Counter
    // 47 words are 188 bytes, the slot stride func_80177770 uses, so every field including +44,
    // +52 and +100 reads zero afterward.
    L1:
        Interrupts.Poll(c, m);
        mem.WriteU32(c.A0, 0);  // Clear each word
        c.V1 = c.V1 + 1;
        c.V0 = ((int)c.V1 < (int)c.A1) ? 1u : 0u;
        if (c.V0 == 0) goto L2;
        c.A0 = c.A0 + 4;
        goto L1;
    L2:
        c.A0 = c.A0 + 4;
        
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
    
    // func_80177738
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80177738(CpuContext c, IMemory m)
    {
        // Moves A0 toward zero by A1 without crossing zero. For example, -5 with 3 gives -2, -2
        // with 3 gives 0, and 10 with 4 gives 6.
        c.V0 = c.A0;
        if ((int)c.V0 < 0)
        {
            c.V0 = c.V0 + c.A1;
            if ((int)c.V0 > 0)
            {
                c.V0 = 0;
            }
            return;
        }
        c.V0 = c.V0 - c.A1;
        if ((int)c.V0 < 0)
        {
            c.V0 = 0;
        }
    }

    // func_80177770
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80177770(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // Returns in V0 the first slot, from start to end inclusive, whose +38 halfword equals A1;
        // it returns 0 if none matches or if end is below start. Start and end are the two signed
        // halfwords of 4-byte range entry A0 at 0x80170000+10136.
        c.A2 = c.A1;
        c.A0 <<= 2;
        c.V1 = 2147942400;  // 0x80070000
        c.V1 = c.V1 + 13272;
        
        c.At = 2148990976;  // 0x80170000
        c.At = c.At + c.A0;
        c.A1 = (uint)(short)mem.ReadU16(c.At+10136);
        c.At = 2148990976;  // 0x80170000
        c.At = c.At + c.A0;
        c.A0 = (uint)(short)mem.ReadU16(c.At+10138);
        // The shifts build 3n, 48n, 47n and then 188n, so slot n sits at 0x80070000+13272+188n;
        // start 2 begins 376 bytes past the base.
        c.V0 = c.A1 << 1;
        c.V0 += c.A1;
        c.V0 <<= 4;
        c.V0 -= c.A1;
        c.V0 <<= 2;
        c.V1 = c.V0 + c.V1;
        c.V0 = ((int)c.A0 < (int)c.A1) ? 1u : 0u;
        c.SP = c.SP - 8;
        if (c.V0 != 0) goto L0;
        
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.V1 + 38);
            if (c.V0 != c.A2) goto L1;
            c.A1 = c.A1 + 1;
            c.V0 = c.V1;
            goto L2;
        L1:
            c.A1 = c.A1 + 1;
            c.V0 = ((int)c.A0 < (int)c.A1) ? 1u : 0u;
            if (c.V0 != 0) goto L3;
            c.V1 = c.V1 + 188;
        } // while (true)
    L3:
        c.V1 = c.V1 + 188;
    L0:
        c.V0 = 0;
    L2:
        c.SP = c.SP + 8;
    }

    // func_801777F0
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801777F0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP -= 24;
        mem.WriteU32(c.SP + 16, c.RA);
        // The differences point-minus-+2 and point-minus-+6 are cut to signed 16 bits. ratan2
        // receives the negated y difference first and the x difference second.
        c.V0 = mem.ReadU16(c.A0 + 2);
        c.V1 = mem.ReadU16(c.A0 + 6);
        c.A1 -= c.V0;
        c.A0 = c.A2 - c.V1;
        c.A0 <<= 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 <<= 16;
        c.A0 = 0u - c.A0;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149021728;
        SoTN_main.ratan2(c, m);
        // Keeping the low 12 bits gives a result in 0..4095.
        c.V0 &= 0xFFF;
        c.RA = mem.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    // func_80177834
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_80177834(CpuContext c, IMemory m)
    {
        // Moves A1 toward A0 on a wrap-around range of 4096 by at most A2, stepping by the smaller
        // of |A1-A0| and A2. When the two are under 2048 apart it moves straight toward A0;
        // otherwise it moves the other way around.
        c.A3 = c.A2;
        c.V0 = c.A1 << 16;
        c.T1 = (uint)((int)c.V0 >> 16);
        c.A0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.V0 = c.T1 - c.A0;
        if ((int)c.V0 < 0)
        {
            c.V0 = 0 - c.V0;
        }
        c.T0 = c.V0;
        c.A2 = c.A2 << 16;
        c.A2 = (uint)((int)c.A2 >> 16);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.A2 = (uint)((int)c.V1 < (int)c.A2 ? 1 : 0);
        c.V0 = ((int)c.T1 < (int)c.A0) ? 1u : 0u;
        if (c.A2 != 0)
        {
            c.A3 = c.T0;
        }
        // With A0=1000, A1=900 and A2=64, the result is 964, while A1=980 lands exactly on 1000.
        // With A0=100 and A1=4000, the gap of 3900 gives 4064, heading past 4095 toward 100.
        if (c.V0 == 0) goto L0;
        c.V0 = ((int)c.V1 < 2048) ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.V0 = c.A3 + c.A1;
            goto L1;
        }
        c.V0 = c.A1 - c.A3;
        goto L1;
    L0:
        c.V0 = ((int)c.V1 < 2048) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.A3 + c.A1;
        }
        else
        {
            c.V0 = c.A1 - c.A3;
        }
    L1:
        c.V0 = c.V0 & 0xFFF;
    }
}
