/*
 * Three routines that each advance a small state machine kept in a record passed in A0, reading
 * and writing that record at fixed offsets through PSMemory. Each call ends by dispatching through
 * a function pointer held in a global word, with A0 and A1 zero. func_us_801B84E4 and
 * func_us_801B8B00 pick a switch case from a table of code addresses indexed by the halfword at
 * +44, and they advance +44 once a case's wait condition holds. A shared byte at 2147745792 -
 * 16896 ties them together: it indexes several data tables, decides which of the two routines
 * parks at state 255 during setup, and is wrapped modulo 9 by one routine and cleared by the
 * other. A shared word at 2149056512 + 5000 is reset and counted up by func_us_801B84E4 to pace
 * repeated dispatches.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no1
{
    /// <summary>
    /// Sets up the record only while its +44 halfword is zero; any other value goes straight to the
    /// trailing dispatch. Setup calls InitializeEntity_no1 with a pointer 2480 bytes into the
    /// 2149056512 data region, then fills flags, fields and a table pointer chosen by the shared
    /// byte.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B8430(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // The 24-byte frame holds the caller's S0 at +16 and RA at +20, and both are restored from
        // the same slots before return. S0 is reloaded only at exit, so the record pointer it
        // carries relies on callees keeping S0 intact.
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        c.V0 = mem.ReadU16(c.S0 + 44);
        // A0 is zeroed on both paths because the trailing dispatch at the end takes A0 as its
        // first argument.
        if (c.V0 != 0)
        {
            c.A0 = 0;
        }
        else
        {
            c.A0 = 0;
            c.A0 = 2149056512;
            c.A0 = c.A0 + 2480;
            c.RA = 2149287008;
            InitializeEntity_no1(c, m);
            // The mask 1073676288 | 65535 = 1073741823, which is 2^30 - 1, so the AND clears the
            // top two bits of the 32-bit flags at +52 and keeps the rest.
            c.A0 = 1073676288;
            c.A0 = c.A0 | 65535;
            c.V0 = mem.ReadU32(c.S0 + 52);
            // Only the low 16 bits reach +84: 4294934529 truncated to ushort is 32769.
            c.V1 = 4294934529;
            mem.WriteU16(c.S0 + 84, (ushort)c.V1);
            c.V0 = c.V0 & c.A0;
            mem.WriteU32(c.S0 + 52, c.V0);
            c.V0 = 2147942400;
            c.V0 = mem.ReadU16(c.V0 + 13308);
            // Throughout this file, each time +76 gets a new pointer, +80 and +82 are cleared with
            // it.
            mem.WriteU16(c.S0 + 80, 0);
            mem.WriteU16(c.S0 + 82, 0);
            c.V0 = c.V0 + 4;
            // +36 becomes the global halfword at 2147942400 + 13308 plus 4; other setups use the
            // same global plus 0 or plus 8.
            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
            c.V0 = 2147745792;
            // The shared byte times 4 indexes a word table at 2149056512 + 4096; for byte 3 the
            // pointer stored at +76 comes from 2149056512 + 4108.
            c.V0 = mem.ReadU8(c.V0 - 16896);
            c.V0 = c.V0 << 2;
            c.At = 2149056512;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 4096);
            mem.WriteU32(c.S0 + 76, c.V0);
            c.A0 = 0;
        }
        // Trailing call: loads the routine address stored at 2147745792 - 14396 and runs it
        // through Dispatcher.Call with A0 and A1 zero, then restores S0, RA and SP.
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14396);
        c.A1 = 0;
        c.RA = 2149287120;
        Dispatcher.Call(c, m, c.V0);
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Prints the shared byte and the state with FntPrint, then runs one step of the state machine
    /// in +44. States 0 to 8 read a code address from the word table at 2149253120 + 18168 +
    /// state*4, and the switch maps each known address to a case. A state of 9 or more, including
    /// the 255 written during setup, only clears +84. The cases wait on a position, a countdown or
    /// the sign of +82 before advancing +44 and loading a new pointer into +76.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B84E4(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 32;
        mem.WriteU32(c.SP + 24, c.S0);
        c.S0 = c.A0;
        // The first FntPrint receives the format address 2149253120 + 18132 in A0 and the shared
        // byte in A1; the second uses 2149253120 + 18148 with the state halfword.
        c.A1 = 2147745792;
        c.A1 = mem.ReadU8(c.A1 - 16896);
        c.A0 = 2149253120;
        c.A0 = c.A0 + 18132;
        mem.WriteU32(c.SP + 28, c.RA);
        c.RA = 2149287180;
        SoTN_main.FntPrint(c, m);
        c.A1 = mem.ReadU16(c.S0 + 44);
        c.A0 = 2149253120;
        c.A0 = c.A0 + 18148;
        c.RA = 2149287200;
        SoTN_main.FntPrint(c, m);
        c.V1 = mem.ReadU16(c.S0 + 44);
        // The compare is unsigned, so only 0 to 8 index the table; for state 3 the entry is read
        // from 2149253120 + 18180.
        c.V0 = (c.V1 < 9) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            mem.WriteU16(c.S0 + 84, 0);
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149253120;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 18168);
            // Cases are keyed by the table entry rather than by the state number, so changing
            // either the table or these constants changes which step a state runs.
            switch (c.V0)
            {
                case 2149287244:
                {
                    // Setup case: the flags at +52 get bit 28 set first, then the mask 503250944 |
                    // 65535 = 503316479 clears bits 31, 30, 29 and 25 while keeping bit 28.
                    c.A0 = 2149056512;
                    c.A0 = c.A0 + 2480;
                    c.RA = 2149287260;
                    InitializeEntity_no1(c, m);
                    c.A0 = 503250944;
                    c.A0 = c.A0 | 65535;
                    c.V0 = mem.ReadU32(c.S0 + 52);
                    c.V1 = 268435456;
                    c.V0 = c.V0 | c.V1;
                    c.V0 = c.V0 & c.A0;
                    c.A0 = 2147745792;
                    c.A0 = c.A0 - 16896;
                    mem.WriteU32(c.S0 + 52, c.V0);
                    c.V1 = mem.ReadU8(c.A0);
                    c.V0 = 8;
                    // When the shared byte equals 8, this routine parks at state 255 and skips the
                    // rest of setup; the range check above then sends every later call to the
                    // branch that only clears +84.
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 255;
                    }
                    else
                    {
                        c.V0 = 255;
                        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                        break;
                    }
                    // +124 stores the halfword at +2 plus the global halfword at 2147942400 +
                    // 12430. When the shared byte is 5 or more it is raised by 9, so 100 + 20
                    // becomes 129.
                    c.V1 = mem.ReadU16(c.S0 + 2);
                    c.V0 = 2147942400;
                    c.V0 = mem.ReadU16(c.V0 + 12430);
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.S0 + 124, (ushort)c.V1);
                    c.V0 = mem.ReadU8(c.A0);
                    c.V0 = (c.V0 < 5) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.A0 = 0;
                    }
                    else
                    {
                        c.A0 = 0;
                        c.V0 = c.V1 + 9;
                        mem.WriteU16(c.S0 + 124, (ushort)c.V0);
                    }
                    // 4294836224 | 40960 = 4294877184, which is -90112 as a signed word; later
                    // cases add +8 to the word at +0 on each call.
                    c.V0 = 4294836224;
                    c.V0 = c.V0 | 40960;
                    mem.WriteU32(c.S0 + 8, c.V0);
                    c.V0 = 4294934529;
                    mem.WriteU16(c.S0 + 84, (ushort)c.V0);
                    // +126 = +124 + 32 becomes the limit checked by the case that applies +8, and
                    // +6 is lowered by 22.
                    c.V0 = mem.ReadU16(c.S0 + 124);
                    c.V1 = mem.ReadU16(c.S0 + 6);
                    c.V0 = c.V0 + 32;
                    c.V1 = c.V1 - 22;
                    mem.WriteU16(c.S0 + 126, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 6, (ushort)c.V1);
                    c.V1 = 2147942400;
                    c.V1 = mem.ReadU16(c.V1 + 13308);
                    c.V0 = 2149056512;
                    c.V0 = c.V0 + 4164;
                    mem.WriteU16(c.S0 + 80, 0);
                    mem.WriteU16(c.S0 + 82, 0);
                    mem.WriteU32(c.S0 + 76, c.V0);
                    mem.WriteU16(c.S0 + 36, (ushort)c.V1);
                    break;
                }
                case 2149287452:
                {
                    // Pins the halfword at +2 to 304, then holds the state until the signed global
                    // halfword at 2147942400 + 12434 reaches 72 or more.
                    c.V0 = 304;
                    mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                    c.V0 = 2147942400;
                    c.V0 = (uint)(short)mem.ReadU16(c.V0 + 12434);
                    c.V0 = ((int)c.V0 < 72) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.A0 = 0;
                        break;
                    }
                    c.A0 = 0;
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    break;
                }
                case 2149287492:
                {
                    // Adds the step at +8 to the word at +0, then compares +2 plus the global at
                    // 12430 against +126, both as signed 16-bit values via the shift-left-16,
                    // arithmetic-shift-right-16 pair.
                    c.V0 = mem.ReadU32(c.S0);
                    c.V1 = mem.ReadU32(c.S0 + 8);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU32(c.S0, c.V0);
                    c.V1 = mem.ReadU16(c.S0 + 2);
                    c.V0 = 2147942400;
                    c.V0 = mem.ReadU16(c.V0 + 12430);
                    c.V1 = c.V1 + c.V0;
                    c.V1 = c.V1 << 16;
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 126);
                    c.V1 = (uint)((int)c.V1 >> 16);
                    c.V0 = c.V1 - c.V0;
                    c.V0 = ((int)c.V0 < 40) ? 1u : 0u;
                    // Within 40 of the limit, the step is raised by 1536 per call; starting from
                    // -90112 it takes 59 such calls to stop being negative.
                    if (c.V0 != 0)
                    {
                        c.V0 = mem.ReadU32(c.S0 + 8);
                        c.V0 = c.V0 + 1536;
                        mem.WriteU32(c.S0 + 8, c.V0);
                    }
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 126);
                    c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
                    // The case finishes only once the adjusted value is at or below +126; until
                    // then each call just goes through the trailing dispatch.
                    if (c.V0 != 0)
                    {
                        c.A0 = 0;
                        break;
                    }
                    c.A0 = 0;
                    c.V0 = 2149056512;
                    c.V0 = c.V0 + 4192;
                    mem.WriteU32(c.S0 + 76, c.V0);
                    // +128 becomes a countdown of 144 for the next case.
                    c.V0 = 144;
                    mem.WriteU16(c.S0 + 80, 0);
                    mem.WriteU16(c.S0 + 82, 0);
                    mem.WriteU16(c.S0 + 128, (ushort)c.V0);
                    c.V1 = 2147745792;
                    c.V1 = mem.ReadU8(c.V1 - 16896);
                    c.V0 = 7;
                    // With the shared byte at 7, the offsets S0 - 112, -108 and -106 lie exactly
                    // 188 bytes below +76, +80 and +82. These writes therefore give the record 188
                    // bytes earlier a new pointer and clear its two halfwords; the countdown
                    // becomes 256, and the routine at 2147745792 - 14372 is dispatched with A0 =
                    // 1975.
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 2149056512;
                        c.V0 = c.V0 + 4064;
                        mem.WriteU32(c.S0 - 112, c.V0);
                        c.V0 = 256;
                        mem.WriteU16(c.S0 - 108, 0);
                        mem.WriteU16(c.S0 - 106, 0);
                        mem.WriteU16(c.S0 + 128, (ushort)c.V0);
                        c.V0 = 2147745792;
                        c.V0 = mem.ReadU32(c.V0 - 14372);
                        c.A0 = 1975;
                        c.RA = 2149287692;
                        Dispatcher.Call(c, m, c.V0);
                    }
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    break;
                }
                case 2149287700:
                {
                    // Counts +128 down by one per call. The shift by 16 tests only the low
                    // halfword, so the case waits until the stored halfword is zero, 144 calls
                    // after it was set to 144.
                    c.V0 = mem.ReadU16(c.S0 + 128);
                    c.V0 = c.V0 - 1;
                    mem.WriteU16(c.S0 + 128, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if (c.V0 != 0)
                    {
                        c.A0 = 0;
                        break;
                    }
                    c.A0 = 0;
                    // On expiry, +12 gets 10240, +8 gets -32768 (4294934528 as signed), and the
                    // state advances by one.
                    c.V0 = 10240;
                    c.V1 = 4294934528;
                    mem.WriteU32(c.S0 + 12, c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    c.A0 = 2147745792;
                    c.A0 = c.A0 - 16896;
                    mem.WriteU32(c.S0 + 8, c.V1);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    c.V1 = mem.ReadU8(c.A0);
                    c.V0 = 7;
                    // For any shared byte other than 7 the case ends here. With 7 it restores the
                    // -90112 step, jumps the state directly to 8, and loads pointers into this
                    // record and into the record 188 bytes earlier, from 4164 and from the table
                    // at 4128 + byte*4.
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 4294836224;
                        break;
                    }
                    c.V0 = 4294836224;
                    c.V0 = c.V0 | 40960;
                    mem.WriteU32(c.S0 + 8, c.V0);
                    c.V0 = 8;
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    c.V0 = 2149056512;
                    c.V0 = c.V0 + 4164;
                    mem.WriteU16(c.S0 + 80, 0);
                    mem.WriteU16(c.S0 + 82, 0);
                    mem.WriteU32(c.S0 + 76, c.V0);
                    c.V0 = 2147942400;
                    c.V0 = mem.ReadU16(c.V0 + 13308);
                    c.V0 = c.V0 + 8;
                    mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.A0);
                    c.V0 = c.V0 << 2;
                    c.At = 2149056512;
                    c.At = c.At + c.V0;
                    c.V0 = mem.ReadU32(c.At + 4128);
                    mem.WriteU32(c.S0 - 112, c.V0);
                    break;
                }
                case 2149287820:
                {
                    // Applies +8 to +0 and +12 to +4 together, then waits until the signed value
                    // of +2 plus the global at 12430 is at most +124.
                    c.V0 = mem.ReadU32(c.S0);
                    c.A0 = mem.ReadU32(c.S0 + 8);
                    c.V1 = mem.ReadU32(c.S0 + 4);
                    c.A1 = mem.ReadU32(c.S0 + 12);
                    c.V0 = c.V0 + c.A0;
                    mem.WriteU32(c.S0, c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 2);
                    c.V1 = c.V1 + c.A1;
                    mem.WriteU32(c.S0 + 4, c.V1);
                    c.V1 = 2147942400;
                    c.V1 = mem.ReadU16(c.V1 + 12430);
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 16;
                    c.V1 = (uint)(short)mem.ReadU16(c.S0 + 124);
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
                    if (c.V1 != 0)
                    {
                        c.A0 = 0;
                        break;
                    }
                    c.A0 = 0;
                    c.A0 = 2147745792;
                    c.A0 = c.A0 - 16896;
                    mem.WriteU16(c.S0 + 80, 0);
                    mem.WriteU16(c.S0 + 82, 0);
                    c.V0 = mem.ReadU8(c.A0);
                    // S0 - 182 is +6 of the record 188 bytes earlier, so this copies that record's
                    // +6 into this one.
                    c.V1 = mem.ReadU16(c.S0 - 182);
                    c.V0 = c.V0 << 2;
                    c.At = 2149056512;
                    c.At = c.At + c.V0;
                    c.V0 = mem.ReadU32(c.At + 4936);
                    mem.WriteU16(c.S0 + 6, (ushort)c.V1);
                    mem.WriteU32(c.S0 + 76, c.V0);
                    c.V0 = mem.ReadU8(c.A0);
                    // Byte minus 2, compared unsigned below 2, is true only for 2 and 3, since 0
                    // and 1 wrap to large values. Together with the explicit test for 4, bytes 2,
                    // 3 and 4 set +36 to the global at 13308 plus 8.
                    c.V0 = c.V0 - 2;
                    c.V0 = (c.V0 < 2) ? 1u : 0u;
                    var inLowerStages = c.V0 != 0;
                    c.V0 = 4;
                    if (!inLowerStages)
                    {
                        c.V1 = mem.ReadU8(c.A0);
                    }
                    if (inLowerStages || c.V1 == c.V0)
                    {
                        c.V0 = 2147942400;
                        c.V0 = mem.ReadU16(c.V0 + 13308);
                        c.V0 = c.V0 + 8;
                        mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                    }
                    c.V0 = 2147745792;
                    c.V0 = mem.ReadU8(c.V0 - 16896);
                    c.V0 = (c.V0 < 5) ? 1u : 0u;
                    // Bytes 5 and up lower +6 by a further 16.
                    if (c.V0 == 0)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 6);
                        c.V0 = c.V0 - 16;
                        mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                    }
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    break;
                }
                case 2149288048:
                case 2149288200:
                {
                    // This label first waits for +82 to turn negative, then advances the state and
                    // looks up the table at 2149056512 + 4968 by the shared byte. A nonzero entry
                    // becomes +76 and ends the case, setting +36 only when the byte is not 0. A
                    // zero entry drops into the block below, which sees the same negative +82 and
                    // advances the state again, so that path moves +44 forward by two in one call.
                    if (c.V0 == 2149288048)
                    {
                        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 82);
                        if ((int)c.V0 >= 0)
                        {
                            c.A0 = 0;
                            break;
                        }
                        c.A0 = 0;
                        c.V0 = mem.ReadU16(c.S0 + 44);
                        c.A0 = 2147745792;
                        c.A0 = c.A0 - 16896;
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                        c.V0 = mem.ReadU8(c.A0);
                        c.V0 = c.V0 << 2;
                        c.At = 2149056512;
                        c.At = c.At + c.V0;
                        c.V0 = mem.ReadU32(c.At + 4968);
                        c.V1 = 2149056512;
                        c.V1 = c.V1 + 4968;
                        if (c.V0 != 0)
                        {
                            mem.WriteU16(c.S0 + 80, 0);
                            mem.WriteU16(c.S0 + 82, 0);
                            c.V0 = mem.ReadU8(c.A0);
                            c.V0 = c.V0 << 2;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = mem.ReadU32(c.V0);
                            mem.WriteU32(c.S0 + 76, c.V0);
                            c.V0 = mem.ReadU8(c.A0);
                            if (c.V0 == 0)
                            {
                                c.A0 = 0;
                                break;
                            }
                            c.A0 = 0;
                            c.V0 = 2147942400;
                            c.V0 = mem.ReadU16(c.V0 + 13308);
                            c.V0 = c.V0 + 8;
                            mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                            break;
                        }
                    }
                    // Shared block: after the dispatch with A0 = 1676 it loads the 4360 pointer,
                    // advances the state and resets the shared counter at 2149056512 + 5000 to 0.
                    // It lowers +6 by 20, or only by 4 when the shared byte is 5 or more, so 100
                    // becomes 80 or 96.
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 82);
                    if ((int)c.V0 >= 0)
                    {
                        c.A0 = 0;
                        break;
                    }
                    c.A0 = 0;
                    c.V0 = 2147745792;
                    c.V0 = mem.ReadU32(c.V0 - 14372);
                    c.A0 = 1676;
                    c.RA = 2149288236;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = 2149056512;
                    c.V0 = c.V0 + 4360;
                    mem.WriteU32(c.S0 + 76, c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    c.V1 = mem.ReadU16(c.S0 + 6);
                    c.A0 = 2147745792;
                    c.A0 = c.A0 - 16896;
                    mem.WriteU16(c.S0 + 80, 0);
                    mem.WriteU16(c.S0 + 82, 0);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    c.V0 = c.V1 - 20;
                    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                    c.V0 = mem.ReadU8(c.A0);
                    c.At = 2149056512;
                    mem.WriteU32(c.At + 5000, 0);
                    c.V0 = (c.V0 < 5) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = c.V1 - 4;
                    }
                    else
                    {
                        c.V0 = c.V1 - 4;
                        mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                    }
                    c.V0 = 2147942400;
                    c.V0 = mem.ReadU16(c.V0 + 13308);
                    c.V0 = c.V0 + 8;
                    mem.WriteU16(c.S0 + 36, (ushort)c.V0);
                    // Same lookup as in the countdown case: the record 188 bytes earlier gets its
                    // +76 from the table at 4128 + byte*4.
                    c.V0 = mem.ReadU8(c.A0);
                    c.V0 = c.V0 << 2;
                    c.At = 2149056512;
                    c.At = c.At + c.V0;
                    c.V0 = mem.ReadU32(c.At + 4128);
                    mem.WriteU32(c.S0 - 112, c.V0);
                    break;
                }
                case 2149288368:
                {
                    // Increments the shared counter at 2149056512 + 5000. While the new value is
                    // below 49, it dispatches with A0 = 1676 whenever the low four bits are zero,
                    // which happens at counts 16, 32 and 48 after the reset.
                    c.V0 = 2149056512;
                    c.V0 = mem.ReadU32(c.V0 + 5000);
                    c.V1 = c.V0 + 1;
                    c.V0 = ((int)c.V1 < 49) ? 1u : 0u;
                    c.At = 2149056512;
                    mem.WriteU32(c.At + 5000, c.V1);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.V1 & 15;
                    }
                    else
                    {
                        c.V0 = c.V1 & 15;
                        if (c.V0 == 0)
                        {
                            c.V0 = 2147745792;
                            c.V0 = mem.ReadU32(c.V0 - 14372);
                            c.A0 = 1676;
                            c.RA = 2149288432;
                            Dispatcher.Call(c, m, c.V0);
                        }
                    }
                    // Independently of the counter, the case advances once +82 is negative,
                    // restoring the -90112 step and the 4164 pointer.
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 82);
                    if ((int)c.V0 >= 0)
                    {
                        c.A0 = 0;
                        break;
                    }
                    c.A0 = 0;
                    c.V0 = 4294836224;
                    c.V0 = c.V0 | 40960;
                    mem.WriteU32(c.S0 + 8, c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    c.V1 = 2149056512;
                    c.V1 = c.V1 + 4164;
                    mem.WriteU16(c.S0 + 80, 0);
                    mem.WriteU16(c.S0 + 82, 0);
                    mem.WriteU32(c.S0 + 76, c.V1);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    break;
                }
                case 2149288488:
                {
                    // Same counter pacing as the previous case; then the step at +8 moves +0 until
                    // the signed halfword at +2 drops below -40.
                    c.V0 = 2149056512;
                    c.V0 = mem.ReadU32(c.V0 + 5000);
                    c.V1 = c.V0 + 1;
                    c.V0 = ((int)c.V1 < 49) ? 1u : 0u;
                    c.At = 2149056512;
                    mem.WriteU32(c.At + 5000, c.V1);
                    if (c.V0 == 0)
                    {
                        c.V0 = c.V1 & 15;
                    }
                    else
                    {
                        c.V0 = c.V1 & 15;
                        if (c.V0 == 0)
                        {
                            c.V0 = 2147745792;
                            c.V0 = mem.ReadU32(c.V0 - 14372);
                            c.A0 = 1676;
                            c.RA = 2149288552;
                            Dispatcher.Call(c, m, c.V0);
                        }
                    }
                    c.V0 = mem.ReadU32(c.S0);
                    c.V1 = mem.ReadU32(c.S0 + 8);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU32(c.S0, c.V0);
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                    c.V0 = ((int)c.V0 < -40) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.A0 = 0;
                        break;
                    }
                    // On leaving, the shared byte is incremented and wrapped from 9 to 0, so it
                    // cycles through 0 to 8 across runs; +44 then advances.
                    c.A0 = 0;
                    c.A0 = 2147745792;
                    c.A0 = c.A0 - 16896;
                    c.V0 = mem.ReadU8(c.A0);
                    c.V0 = c.V0 + 1;
                    mem.WriteU8(c.A0, (byte)c.V0);
                    c.V1 = mem.ReadU8(c.A0);
                    c.V0 = 9;
                    if (c.V1 == c.V0)
                    {
                        mem.WriteU8(c.A0, 0);
                    }
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    break;
                }
                // A table entry that matches none of the cases is passed to Dispatcher.Call as a
                // code address, and the method returns right after that call.
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }
        // Every case that breaks leaves A0 at 0 for this call; cases zero A0 on both sides of
        // their branches because some of them load an address into A0 while working.
        c.A0 = 0;
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14396);
        c.A1 = 0;
        c.RA = 2149288684;
        Dispatcher.Call(c, m, c.V0);
        c.RA = mem.ReadU32(c.SP + 28);
        c.S0 = mem.ReadU32(c.SP + 24);
        c.SP = c.SP + 32;
    }

    /// <summary>
    /// Companion state machine with states 0 to 4, taken from the table at 2149253120 + 18208,
    /// whose setup proceeds only when the shared byte is 8. The halfword at +48 selects variants
    /// throughout: a shift of +2 by 6 or -6, +80 starting at 3 instead of 0, a countdown of 768
    /// instead of 512, and clearing the shared byte at the end.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B8B00(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        c.V1 = mem.ReadU16(c.S0 + 44);
        // The compare is unsigned, so states 5 and above, including 255, only clear +84.
        c.V0 = (c.V1 < 5) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            mem.WriteU16(c.S0 + 84, 0);
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149253120;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 18208);
            switch (c.V0)
            {
                case 2149288764:
                {
                    c.A0 = 2149056512;
                    c.A0 = c.A0 + 2480;
                    c.RA = 2149288780;
                    InitializeEntity_no1(c, m);
                    c.A0 = 503250944;
                    c.A0 = c.A0 | 65535;
                    c.V0 = mem.ReadU32(c.S0 + 52);
                    c.V1 = 268435456;
                    c.V0 = c.V0 | c.V1;
                    c.V0 = c.V0 & c.A0;
                    mem.WriteU32(c.S0 + 52, c.V0);
                    c.V1 = 2147745792;
                    c.V1 = mem.ReadU8(c.V1 - 16896);
                    c.V0 = 8;
                    // This is the opposite test to func_us_801B84E4: here any shared byte other
                    // than 8 parks the state at 255.
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 255;
                    }
                    else
                    {
                        c.V0 = 255;
                        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                        break;
                    }
                    // A0 starts at -6 (4294967290 as signed) and becomes 6 when +48 is nonzero; it
                    // is added to +2 below, so 200 becomes 194 or 206. +6 is lowered by 16 either
                    // way.
                    c.A0 = 4294967290;
                    c.V0 = mem.ReadU16(c.S0 + 6);
                    c.V1 = mem.ReadU16(c.S0 + 48);
                    c.V0 = c.V0 - 16;
                    if (c.V1 == 0)
                    {
                        mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                    }
                    else
                    {
                        mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                        c.A0 = 6;
                    }
                    c.V0 = mem.ReadU16(c.S0 + 2);
                    c.V1 = 4294934529;
                    mem.WriteU16(c.S0 + 84, (ushort)c.V1);
                    c.V1 = mem.ReadU16(c.S0 + 48);
                    c.V0 = c.A0 + c.V0;
                    mem.WriteU16(c.S0 + 2, (ushort)c.V0);
                    c.A0 = 2147942400;
                    c.A0 = mem.ReadU16(c.A0 + 13308);
                    c.V0 = 2149056512;
                    c.V0 = c.V0 + 4908;
                    mem.WriteU16(c.S0 + 80, 0);
                    mem.WriteU16(c.S0 + 82, 0);
                    mem.WriteU32(c.S0 + 76, c.V0);
                    // +36 copies the global halfword at 2147942400 + 13308 with no offset; when
                    // +48 is nonzero, the just-cleared +80 is set to 3.
                    if (c.V1 == 0)
                    {
                        mem.WriteU16(c.S0 + 36, (ushort)c.A0);
                    }
                    else
                    {
                        mem.WriteU16(c.S0 + 36, (ushort)c.A0);
                        c.V0 = 3;
                        mem.WriteU16(c.S0 + 80, (ushort)c.V0);
                    }
                    break;
                }
                case 2149288936:
                {
                    // Waits for the signed global halfword at 2147942400 + 12434 to reach 72, the
                    // same threshold func_us_801B84E4 uses, then loads the countdown into +124.
                    c.V0 = 2147942400;
                    c.V0 = (uint)(short)mem.ReadU16(c.V0 + 12434);
                    c.V0 = ((int)c.V0 < 72) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.A0 = 0;
                        break;
                    }
                    c.A0 = 0;
                    c.V0 = mem.ReadU16(c.S0 + 48);
                    if (c.V0 != 0)
                    {
                        c.V0 = 768;
                    }
                    else
                    {
                        c.V0 = 768;
                        c.V0 = 512;
                    }
                    mem.WriteU16(c.S0 + 124, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    break;
                }
                case 2149288988:
                {
                    // Same low-halfword countdown test as in func_us_801B84E4, but using +124. At
                    // zero, +6 drops by 4, the 4360 pointer is loaded, and the routine at
                    // 2147745792 - 14372 is dispatched with A0 = 1676.
                    c.V0 = mem.ReadU16(c.S0 + 124);
                    c.V0 = c.V0 - 1;
                    mem.WriteU16(c.S0 + 124, (ushort)c.V0);
                    c.V0 = c.V0 << 16;
                    if (c.V0 != 0)
                    {
                        c.A0 = 0;
                        break;
                    }
                    c.A0 = 0;
                    c.V0 = mem.ReadU16(c.S0 + 6);
                    c.V1 = 2149056512;
                    c.V1 = c.V1 + 4360;
                    mem.WriteU16(c.S0 + 80, 0);
                    mem.WriteU16(c.S0 + 82, 0);
                    mem.WriteU32(c.S0 + 76, c.V1);
                    c.V0 = c.V0 - 4;
                    mem.WriteU16(c.S0 + 6, (ushort)c.V0);
                    c.V0 = 2147745792;
                    c.V0 = mem.ReadU32(c.V0 - 14372);
                    c.A0 = 1676;
                    c.RA = 2149289068;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    break;
                }
                case 2149289076:
                {
                    // Waits for +82 to be negative, then sets the step at +8 to -90112 and loads
                    // the 4164 pointer.
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 82);
                    if ((int)c.V0 >= 0)
                    {
                        c.A0 = 0;
                        break;
                    }
                    c.A0 = 0;
                    c.V0 = 4294836224;
                    c.V0 = c.V0 | 40960;
                    mem.WriteU32(c.S0 + 8, c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    c.V1 = 2149056512;
                    c.V1 = c.V1 + 4164;
                    mem.WriteU16(c.S0 + 80, 0);
                    mem.WriteU16(c.S0 + 82, 0);
                    mem.WriteU32(c.S0 + 76, c.V1);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    break;
                }
                case 2149289132:
                {
                    // Moves +0 by the step until the signed halfword at +2 is below -40. With +48
                    // nonzero, the shared byte is reset to 0, the start of the 0 to 8 cycle that
                    // func_us_801B84E4 advances.
                    c.V0 = mem.ReadU32(c.S0);
                    c.V1 = mem.ReadU32(c.S0 + 8);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU32(c.S0, c.V0);
                    c.V0 = (uint)(short)mem.ReadU16(c.S0 + 2);
                    c.V0 = ((int)c.V0 < -40) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.A0 = 0;
                        break;
                    }
                    c.A0 = 0;
                    c.V0 = mem.ReadU16(c.S0 + 48);
                    if (c.V0 != 0)
                    {
                        c.At = 2147745792;
                        mem.WriteU8(c.At - 16896, 0);
                    }
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    break;
                }
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }
        // As in the other two routines, the trailing dispatch goes through the word at 2147745792
        // - 14396 with A0 and A1 zero before the frame is restored.
        c.A0 = 0;
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14396);
        c.A1 = 0;
        c.RA = 2149289244;
        Dispatcher.Call(c, m, c.V0);
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
}
