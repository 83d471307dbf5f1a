/*
 * Runs one step of a per-call state machine for the object whose address arrives in A0; the step
 * number is the halfword at +44 of that object. The step picks a handler through a table of code
 * addresses. The first handlers build a linked chain of records, swing three points around the
 * centre (96, 128), slide two records into place and hold on a countdown. A final handler fades
 * the records out and destroys the object. Later handlers run on a structure in S2 with a step
 * counter in S3 that is returned in V0. Those handlers animate lists of 16 and 48 records with
 * random tints. Flag words in shared memory tie this code to other callers.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;


using static Recompiled.SoTN_st0;
using static Recompiled.SoTN_main;

namespace Recompiled;

public static partial class SoTN_st0
{
    /// <summary>
    /// Each call runs only the handler for the current step and returns, so one call advances the
    /// effect by at most one step.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityStageTitleCard(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException when m is any other IMemory implementation, so
        // callers must pass the PSMemory instance.
        var mem = (PSMemory)m;

        // Reserves a 72-byte frame and saves S0 to S7 and RA, which are restored at branch22. S6
        // keeps the object address across every call below.
        c.SP -= 72;
        mem.WriteU32(c.SP + 56, c.S6);
        c.S6 = c.A0;
        mem.WriteU32(c.SP + 64, c.RA);
        mem.WriteU32(c.SP + 60, c.S7);
        mem.WriteU32(c.SP + 52, c.S5);
        mem.WriteU32(c.SP + 48, c.S4);
        mem.WriteU32(c.SP + 44, c.S3);
        mem.WriteU32(c.SP + 40, c.S2);
        mem.WriteU32(c.SP + 36, c.S1);
        mem.WriteU32(c.SP + 32, c.S0);
        c.V1 = mem.ReadU16(c.S6 + 44);
        // The compare is unsigned, so step values of 6 or more skip the table and take the common
        // exit at branch20.
        c.V0 = c.V1 < 6 ? 1u : 0;
        if (c.V0 != 0)
            goto branch0;
        c.V0 = c.V1 << 2;
        goto branch20;
        branch0:
        c.V0 = c.V1 << 2;
        // Table entries are 4 bytes each, stored from base plus 31488. For example, step 2 reads
        // the word at offset 31496.
        c.At = 2149187584;
        c.At = c.At + c.V0;
        c.V0 = mem.ReadU32(c.At + 31488);
        uint switchInt0 = c.V0;
        // Each known address maps to a local handler. Any other value is run as a code address
        // through Dispatcher.Call.
        switch (switchInt0)
        {
            case 2149234236: goto caseblock_0;
            case 2149234792: goto caseblock_1;
            case 2149235112: goto caseblock_2;
            case 2149235328: goto caseblock_3;
            case 2149235352: goto caseblock_4;
            case 2149235400: goto caseblock_5;
            case 2149235716: goto caseblock_6;
            case 2149235976: goto caseblock_7;
            case 2149236280: goto caseblock_8;
            case 2149236676: goto caseblock_9;
            case 2149237092: goto caseblock_10;
            case 2149237212: goto caseblock_11;
            case 2149237368: goto caseblock_12;
            case 2149237620: goto caseblock_13;
            case 2149237696: goto caseblock_14;
            case 2149237752: goto caseblock_15;
        }
        Dispatcher.Call(c, m, c.V0);
        return;
        caseblock_0:
        c.V0 = 2149056512;
        c.V0 = mem.ReadU32(c.V0 + 2312);
        if (c.V0 != 0)
            goto branch1;
        // The RA value written before each call is the return address handed to the callee.
        c.A0 = 2149056512;
        c.A0 = c.A0 + 1492;
        c.RA = 2149234272;
        InitializeEntity_st0(c, m);
        c.A0 = 4;
        // Calls a function pointer kept at a fixed global word, passing 4 and 8. Its result comes
        // back in V0 and becomes the record index.
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14408);
        c.A1 = 8;
        c.RA = 2149234296;
        Dispatcher.Call(c, m, c.V0);
        // The result is sign-extended from 16 bits. A value of -1 sets the flag at base plus 2312
        // and destroys the object instead of setting it up.
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295;
        if (c.A0 == c.V0)
            goto branch2;
        c.V0 = c.A0 << 1;
        goto branch3;
        branch2:
        c.V0 = c.A0 << 1;
        c.V0 = 1;
        c.At = 2149056512;
        mem.WriteU32(c.At + 2312, c.V0);
        branch1:
        c.A0 = c.S6;
        c.RA = 2149234336;
        DestroyEntity_st0(c, m);
        goto branch22;
        branch3:
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 = c.V1 + 28652;
        c.S1 = c.V0 + c.V1;
        c.V1 = 8388608;
        c.A1 = 16;
        c.V0 = mem.ReadU32(c.S6 + 52);
        c.A2 = 17;
        // Keeps the index at +100 and the record pointer at +124 for later steps, and sets bit 23
        // of the word at +52.
        mem.WriteU32(c.S6 + 100, c.A0);
        mem.WriteU32(c.S6 + 124, c.S1);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S6 + 52, c.V0);
        c.V0 = 5;
        mem.WriteU8(c.S1 + 7, (byte)c.V0);
        c.V0 = 26;
        mem.WriteU16(c.S1 + 26, (ushort)c.V0);
        c.V0 = 351;
        mem.WriteU16(c.S1 + 14, (ushort)c.V0);
        c.V0 = 24;
        mem.WriteU8(c.S1 + 48, (byte)c.V0);
        mem.WriteU8(c.S1 + 24, (byte)c.V0);
        mem.WriteU8(c.S1 + 49, (byte)c.V0);
        mem.WriteU8(c.S1 + 37, (byte)c.V0);
        c.V0 = 8;
        mem.WriteU8(c.S1 + 5, (byte)c.V0);
        mem.WriteU8(c.S1 + 4, (byte)c.V0);
        c.V0 = 96;
        mem.WriteU8(c.S1 + 6, (byte)c.V0);
        // Both reads happen after bytes 4 to 7 are written, so the copies at +28 and +16 carry the
        // values 8, 8, 96 and 5 just stored.
        c.V1 = mem.ReadU32(c.S1 + 4);
        c.A0 = mem.ReadU32(c.S1 + 4);
        c.V0 = 510;
        mem.WriteU16(c.S1 + 38, (ushort)c.V0);
        c.V0 = 4;
        mem.WriteU16(c.S1 + 50, (ushort)c.V0);
        c.V0 = 111;
        mem.WriteU8(c.S1 + 36, (byte)c.A1);
        mem.WriteU8(c.S1 + 12, (byte)c.A1);
        mem.WriteU8(c.S1 + 25, (byte)c.A1);
        mem.WriteU8(c.S1 + 13, (byte)c.A1);
        mem.WriteU32(c.S1 + 28, c.A0);
        c.A0 = 528;
        mem.WriteU32(c.S1 + 16, c.V1);
        c.S1 = mem.ReadU32(c.S1);
        c.V1 = 511;
        mem.WriteU8(c.S1 + 48, (byte)c.V0);
        mem.WriteU8(c.S1 + 24, (byte)c.V0);
        c.V0 = 15;
        mem.WriteU16(c.S1 + 26, (ushort)c.A2);
        mem.WriteU16(c.S1 + 14, (ushort)c.A0);
        mem.WriteU8(c.S1 + 36, (byte)0);
        mem.WriteU8(c.S1 + 12, (byte)0);
        mem.WriteU8(c.S1 + 25, (byte)0);
        mem.WriteU8(c.S1 + 13, (byte)0);
        mem.WriteU8(c.S1 + 49, (byte)c.V0);
        mem.WriteU8(c.S1 + 37, (byte)c.V0);
        // Writes -111 as a halfword to +8 and +32. Step 1 later keeps +44 equal to +8 plus 111,
        // and at this start that value is 0, matching the zeros written below.
        c.V0 = 4294967185;
        mem.WriteU16(c.S1 + 32, (ushort)c.V0);
        mem.WriteU16(c.S1 + 8, (ushort)c.V0);
        c.V0 = 112;
        mem.WriteU16(c.S1 + 22, (ushort)c.V0);
        mem.WriteU16(c.S1 + 10, (ushort)c.V0);
        c.V0 = 127;
        mem.WriteU16(c.S1 + 38, (ushort)c.V1);
        mem.WriteU16(c.S1 + 50, (ushort)0);
        mem.WriteU16(c.S1 + 44, (ushort)0);
        mem.WriteU16(c.S1 + 20, (ushort)0);
        mem.WriteU16(c.S1 + 46, (ushort)c.V0);
        mem.WriteU16(c.S1 + 34, (ushort)c.V0);
        // The third record starts at 256 in +8 and +32, with 383 at +44 and +20. That 127 gap is
        // the same offset step 1 keeps for this record.
        c.S1 = mem.ReadU32(c.S1);
        c.V0 = 127;
        mem.WriteU8(c.S1 + 48, (byte)c.V0);
        mem.WriteU8(c.S1 + 24, (byte)c.V0);
        c.V0 = 42;
        mem.WriteU8(c.S1 + 49, (byte)c.V0);
        mem.WriteU8(c.S1 + 37, (byte)c.V0);
        c.V0 = 256;
        mem.WriteU16(c.S1 + 32, (ushort)c.V0);
        mem.WriteU16(c.S1 + 8, (ushort)c.V0);
        c.V0 = 383;
        mem.WriteU16(c.S1 + 44, (ushort)c.V0);
        mem.WriteU16(c.S1 + 20, (ushort)c.V0);
        c.V0 = 128;
        mem.WriteU16(c.S1 + 22, (ushort)c.V0);
        mem.WriteU16(c.S1 + 10, (ushort)c.V0);
        c.V0 = 154;
        mem.WriteU16(c.S1 + 26, (ushort)c.A2);
        mem.WriteU16(c.S1 + 14, (ushort)c.A0);
        mem.WriteU8(c.S1 + 36, (byte)0);
        mem.WriteU8(c.S1 + 12, (byte)0);
        mem.WriteU8(c.S1 + 25, (byte)c.A1);
        mem.WriteU8(c.S1 + 13, (byte)c.A1);
        mem.WriteU16(c.S1 + 38, (ushort)c.V1);
        mem.WriteU16(c.S1 + 50, (ushort)0);
        mem.WriteU16(c.S1 + 46, (ushort)c.V0);
        mem.WriteU16(c.S1 + 34, (ushort)c.V0);
        // Every record after the third gets 8 in its halfword at +50, until a null link ends the
        // walk. If the third record's link is already null, the loop is skipped.
        c.S1 = mem.ReadU32(c.S1);
        if (c.S1 != 0)
            goto branch4;
        c.V0 = 8;
        goto branch5;
        branch4:
        c.V0 = 8;
        loop0_0:
        Interrupts.Poll(c, m);
        mem.WriteU16(c.S1 + 50, (ushort)c.V0);
        c.S1 = mem.ReadU32(c.S1);
        if (c.S1 != 0)
            goto loop0_0;
        branch5:
        c.V0 = 16;
        c.At = 2147745792;
        mem.WriteU32(c.At - 14152, 0);
        mem.WriteU16(c.S6 + 136, (ushort)c.V0);
        goto caseblock_4;
        caseblock_1:
        c.V0 = mem.ReadU16(c.S6 + 142);
        c.S1 = mem.ReadU32(c.S6 + 124);
        c.V0 = c.V0 + 6;
        mem.WriteU16(c.S6 + 142, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 33 ? 1u : 0;
        if (c.V0 == 0)
            goto branch6;
        c.S7 = 0;
        goto branch7;
        branch6:
        c.S7 = 0;
        c.V0 = 32;
        mem.WriteU16(c.S6 + 142, (ushort)c.V0);
        c.S7 = 1;
        branch7:
        c.S2 = c.S1 + 8;
        c.S4 = 0;
        c.V0 = mem.ReadU16(c.S6 + 140);
        c.S5 = (uint)(short)mem.ReadU16(c.S6 + 142);
        c.S3 = c.V0 + 1024;
        loop1_0:
        Interrupts.Poll(c, m);
        // The angle is truncated to a signed 16-bit value before rcos and rsin see it.
        c.S0 = c.S3 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 2149234876;
        SoTN_main.rcos(c, m);
        // rcos and rsin use 4096 both for a full turn and for 1.0, so shifting the product right
        // by 12 scales it back. For example, radius 32 at angle 1024 gives cos 0, so x is 96, and
        // sin 4096, so y is 32 plus 128, which is 160.
        long temp_0 = (long)(int)c.S5 * (long)(int)c.V0;
        c.LO = (uint)temp_0;
        c.HI = (uint)(temp_0 >> 32);
        c.A0 = c.S0;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V0 = c.V0 + 96;
        mem.WriteU16(c.S2, (ushort)c.V0);
        c.RA = 2149234904;
        SoTN_main.rsin(c, m);
        long temp_1 = (long)(int)c.S5 * (long)(int)c.V0;
        c.LO = (uint)temp_1;
        c.HI = (uint)(temp_1 >> 32);
        // 1365 is about a third of 4096, so the three points sit roughly 120 degrees apart.
        c.S3 = c.S3 + 1365;
        c.S4 = c.S4 + 1;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V0 = c.V0 + 128;
        mem.WriteU16(c.S2 + 2, (ushort)c.V0);
        c.V0 = (int)c.S4 < 3 ? 1u : 0;
        if (c.V0 == 0)
            goto breakLoop1;
        c.S2 = c.S2 + 12;
        goto loop1_0;
        breakLoop1:
        c.S2 = c.S2 + 12;
        // The second record's +8 climbs by 8 per call while it is below 64. The first call that
        // finds it at 64 or more clamps it to 64 and counts it. For example, 57 becomes 65, and
        // the next call sets 64.
        c.S1 = mem.ReadU32(c.S1);
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 8);
        c.V1 = c.V0;
        c.V0 = (int)c.V0 < 64 ? 1u : 0;
        if (c.V0 != 0)
            goto branch8;
        c.V0 = c.V1 + 8;
        c.V0 = 64;
        mem.WriteU16(c.S1 + 8, (ushort)c.V0);
        c.S7 = c.S7 + 1;
        goto branch9;
        branch8:
        c.V0 = c.V1 + 8;
        mem.WriteU16(c.S1 + 8, (ushort)c.V0);
        branch9:
        c.V0 = mem.ReadU16(c.S1 + 8);
        c.V1 = mem.ReadU16(c.S1 + 8);
        c.V0 = c.V0 + 111;
        mem.WriteU16(c.S1 + 32, (ushort)c.V1);
        mem.WriteU16(c.S1 + 44, (ushort)c.V0);
        mem.WriteU16(c.S1 + 20, (ushort)c.V0);
        c.S1 = mem.ReadU32(c.S1);
        // The third record's +8 falls by 6 per call while it is above 64. A call that finds it at
        // 64 or below snaps it to 64 and counts it. For example, 70 becomes 64, and the next call
        // counts it.
        c.V0 = (uint)(short)mem.ReadU16(c.S1 + 8);
        c.V1 = c.V0;
        c.V0 = (int)c.V0 < 65 ? 1u : 0;
        if (c.V0 == 0)
            goto branch10;
        c.V0 = 64;
        mem.WriteU16(c.S1 + 8, (ushort)c.V0);
        c.S7 = c.S7 + 1;
        goto branch11;
        branch10:
        c.V0 = 64;
        c.V0 = c.V1 - 6;
        mem.WriteU16(c.S1 + 8, (ushort)c.V0);
        branch11:
        c.V0 = mem.ReadU16(c.S1 + 8);
        c.V1 = mem.ReadU16(c.S1 + 8);
        c.V0 = c.V0 + 127;
        mem.WriteU16(c.S1 + 44, (ushort)c.V0);
        mem.WriteU16(c.S1 + 20, (ushort)c.V0);
        // Only when the radius and both records are all finished (S7 equals 3) does branch17
        // advance the step. Both paths first copy +8 into +32.
        c.V0 = 3;
        if (c.S7 == c.V0)
            goto branch12;
        mem.WriteU16(c.S1 + 32, (ushort)c.V1);
        goto branch20;
        branch12:
        mem.WriteU16(c.S1 + 32, (ushort)c.V1);
        goto branch17;
        caseblock_2:
        c.S1 = mem.ReadU32(c.S6 + 124);
        // Sets bits 0, 4 and 5 of the first record's +50 halfword, keeping its other bits.
        c.V0 = mem.ReadU16(c.S1 + 50);
        c.V0 = c.V0 | 49;
        mem.WriteU16(c.S1 + 50, (ushort)c.V0);
        c.S1 = mem.ReadU32(c.S1);
        c.V0 = 127;
        mem.WriteU8(c.S1 + 48, (byte)c.V0);
        mem.WriteU8(c.S1 + 24, (byte)c.V0);
        c.V0 = 42;
        mem.WriteU8(c.S1 + 49, (byte)c.V0);
        mem.WriteU8(c.S1 + 37, (byte)c.V0);
        c.V0 = 64;
        mem.WriteU16(c.S1 + 32, (ushort)c.V0);
        mem.WriteU16(c.S1 + 8, (ushort)c.V0);
        c.V0 = 191;
        mem.WriteU16(c.S1 + 44, (ushort)c.V0);
        mem.WriteU16(c.S1 + 20, (ushort)c.V0);
        c.V0 = 112;
        mem.WriteU16(c.S1 + 22, (ushort)c.V0);
        mem.WriteU16(c.S1 + 10, (ushort)c.V0);
        c.V0 = 154;
        mem.WriteU16(c.S1 + 46, (ushort)c.V0);
        mem.WriteU16(c.S1 + 34, (ushort)c.V0);
        c.V0 = 128;
        mem.WriteU8(c.S1 + 6, (byte)c.V0);
        mem.WriteU8(c.S1 + 5, (byte)c.V0);
        mem.WriteU8(c.S1 + 4, (byte)c.V0);
        // These reads come after bytes 4 to 6 are set to 128. They copy the whole word, including
        // byte 7 left from setup, into +16, +28 and +40.
        c.V1 = mem.ReadU32(c.S1 + 4);
        c.A0 = mem.ReadU32(c.S1 + 4);
        c.A1 = mem.ReadU32(c.S1 + 4);
        c.V0 = 53;
        mem.WriteU8(c.S1 + 36, (byte)0);
        mem.WriteU8(c.S1 + 12, (byte)0);
        mem.WriteU8(c.S1 + 25, (byte)0);
        mem.WriteU8(c.S1 + 13, (byte)0);
        mem.WriteU16(c.S1 + 50, (ushort)c.V0);
        mem.WriteU32(c.S1 + 16, c.V1);
        mem.WriteU32(c.S1 + 28, c.A0);
        mem.WriteU32(c.S1 + 40, c.A1);
        // Sets +50 to 8 on every record after the second, up to a null link, as during setup.
        c.S1 = mem.ReadU32(c.S1);
        if (c.S1 != 0)
            goto branch13;
        c.V0 = 8;
        goto branch14;
        branch13:
        c.V0 = 8;
        loop2_0:
        Interrupts.Poll(c, m);
        mem.WriteU16(c.S1 + 50, (ushort)c.V0);
        c.S1 = mem.ReadU32(c.S1);
        if (c.S1 != 0)
            goto loop2_0;
        branch14:
        c.V0 = mem.ReadU16(c.S6 + 44);
        c.V1 = 32;
        mem.WriteU16(c.S6 + 136, (ushort)c.V1);
        goto branch18;
        caseblock_3:
        c.V1 = (uint)(short)mem.ReadU16(c.S6 + 136);
        c.V0 = 16;
        if (c.V1 == c.V0)
            goto branch15;
        c.V0 = 1;
        goto caseblock_4;
        branch15:
        c.V0 = 1;
        c.At = 2149056512;
        mem.WriteU32(c.At + 2312, c.V0);
        caseblock_4:
        c.V0 = mem.ReadU16(c.S6 + 136);
        c.V0 = c.V0 - 1;
        mem.WriteU16(c.S6 + 136, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if (c.V0 == 0)
            goto branch16;
        c.V0 = 4;
        goto branch21;
        branch16:
        c.V0 = 4;
        branch17:
        c.V0 = mem.ReadU16(c.S6 + 44);
        branch18:
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S6 + 44, (ushort)c.V0);
        goto branch20;
        caseblock_5:
        c.S4 = 0;
        c.S1 = mem.ReadU32(c.S6 + 124);
        c.V0 = mem.ReadU16(c.S6 + 140);
        c.S5 = (uint)(short)mem.ReadU16(c.S6 + 142);
        c.S3 = c.V0 + 1024;
        c.S2 = c.S1 + 8;
        c.V0 = c.V0 - 4;
        mem.WriteU16(c.S6 + 140, (ushort)c.V0);
        loop3_0:
        Interrupts.Poll(c, m);
        c.S0 = c.S3 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        c.A0 = c.S0;
        c.RA = 2149235448;
        SoTN_main.rcos(c, m);
        long temp_2 = (long)(int)c.S5 * (long)(int)c.V0;
        c.LO = (uint)temp_2;
        c.HI = (uint)(temp_2 >> 32);
        c.A0 = c.S0;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V0 = c.V0 + 96;
        mem.WriteU16(c.S2, (ushort)c.V0);
        c.RA = 2149235476;
        SoTN_main.rsin(c, m);
        long temp_3 = (long)(int)c.S5 * (long)(int)c.V0;
        c.LO = (uint)temp_3;
        c.HI = (uint)(temp_3 >> 32);
        c.S3 = c.S3 + 1365;
        c.S4 = c.S4 + 1;
        c.V0 = c.LO;
        c.V0 = (uint)((int)c.V0 >> 12);
        c.V0 = c.V0 + 128;
        mem.WriteU16(c.S2 + 2, (ushort)c.V0);
        c.V0 = (int)c.S4 < 3 ? 1u : 0;
        if (c.V0 == 0)
            goto breakLoop3;
        c.S2 = c.S2 + 12;
        goto loop3_0;
        breakLoop3:
        c.S2 = c.S2 + 12;
        // Calls PrimDecreaseBrightness_st0 on the first record with 4, then on the second with 3.
        // Only the second call's V0 is tested, and a nonzero result keeps this step running on the
        // next call.
        c.A0 = c.S1;
        c.A1 = 4;
        c.RA = 2149235528;
        PrimDecreaseBrightness_st0(c, m);
        c.A0 = mem.ReadU32(c.S1);
        c.A1 = 3;
        c.RA = 2149235540;
        PrimDecreaseBrightness_st0(c, m);
        if (c.V0 == 0)
            goto branch19;
        c.V0 = 4;
        goto branch21;
        branch19:
        c.V0 = 4;
        // Once the fade reports zero, the object is marked so it does not respawn. The global word
        // cleared during setup is set to 1, and then the object is destroyed.
        c.A0 = c.S6;
        c.RA = 2149235556;
        PreventEntityFromRespawning_st0(c, m);
        c.V0 = 1;
        c.At = 2147745792;
        mem.WriteU32(c.At - 14152, c.V0);
        c.A0 = c.S6;
        c.RA = 2149235576;
        DestroyEntity_st0(c, m);
        // Common exit that writes V0, which is 4 unless a path chose otherwise, to one global word
        // and zero to another. Only step 0's early destroy path jumps past these writes.
        branch20:
        c.V0 = 4;
        branch21:
        c.At = 2147942400;
        mem.WriteU32(c.At + 12028, c.V0);
        c.At = 2147942400;
        mem.WriteU32(c.At + 12020, 0);
        branch22:
        c.RA = mem.ReadU32(c.SP + 64);
        c.S7 = mem.ReadU32(c.SP + 60);
        c.S6 = mem.ReadU32(c.SP + 56);
        c.S5 = mem.ReadU32(c.SP + 52);
        c.S4 = mem.ReadU32(c.SP + 48);
        c.S3 = mem.ReadU32(c.SP + 44);
        c.S2 = mem.ReadU32(c.SP + 40);
        c.S1 = mem.ReadU32(c.SP + 36);
        c.S0 = mem.ReadU32(c.SP + 32);
        c.SP = c.SP + 72;
        return;
        caseblock_6:
        c.S1 = 0;
        c.S0 = mem.ReadU32(c.S2 + 172);
        c.S4 = 112;
        mem.WriteU32(c.S2 + 128, c.S0);
        c.V0 = 18;
        loop4_0:
        Interrupts.Poll(c, m);
        // Sets byte +7 of each of 16 records to 18, except index 15, which gets 2.
        mem.WriteU8(c.S0 + 7, (byte)c.V0);
        c.V0 = 15;
        if (c.S1 == c.V0)
            goto branch23;
        c.V0 = c.S1 & 1;
        goto branch24;
        branch23:
        c.V0 = c.S1 & 1;
        c.V0 = 2;
        mem.WriteU8(c.S0 + 7, (byte)c.V0);
        c.V0 = c.S1 & 1;
        branch24:
        if (c.V0 == 0)
            goto branch25;
        // Adding S1 shifted right by 31 rounds a signed halving toward zero. Since S1 is never
        // negative, the offset is S1/2. Odd indices add it to the base at S2+2 and even indices
        // subtract it, so index 5 gives +2 and index 4 gives -2.
        c.V0 = c.S1 >> 31;
        c.V0 = c.S1 + c.V0;
        c.V1 = mem.ReadU16(c.S2 + 2);
        c.V0 = (uint)((int)c.V0 >> 1);
        c.V1 = c.V1 + c.V0;
        goto branch26;
        branch25:
        c.V0 = c.S1 >> 31;
        c.V0 = c.S1 + c.V0;
        c.V1 = mem.ReadU16(c.S2 + 2);
        c.V0 = (uint)((int)c.V0 >> 1);
        c.V1 = c.V1 - c.V0;
        branch26:
        mem.WriteU16(c.S0 + 20, (ushort)c.V1);
        mem.WriteU16(c.S0 + 8, (ushort)c.V1);
        mem.WriteU16(c.S0 + 22, (ushort)0);
        mem.WriteU16(c.S0 + 10, (ushort)0);
        mem.WriteU8(c.S0 + 6, (byte)c.S4);
        mem.WriteU8(c.S0 + 5, (byte)c.S4);
        mem.WriteU8(c.S0 + 4, (byte)c.S4);
        mem.WriteU8(c.S0 + 18, (byte)0);
        mem.WriteU8(c.S0 + 17, (byte)0);
        mem.WriteU8(c.S0 + 16, (byte)0);
        c.RA = 2149235852;
        // Bits 0, 1 and 2 of the random value each choose 16 or 32 for bytes 28, 29 and 30. For
        // example, a random value of 5 gives 32, 16 and 32.
        Random_st0(c, m);
        c.V1 = c.V0 & 1;
        c.V1 = c.V1 << 4;
        c.V1 = c.V1 + 16;
        mem.WriteU8(c.S0 + 28, (byte)c.V1);
        c.V1 = c.V0 << 3;
        c.V1 = c.V1 & 16;
        c.V1 = c.V1 + 16;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 & 16;
        c.V0 = c.V0 + 16;
        mem.WriteU8(c.S0 + 29, (byte)c.V1);
        mem.WriteU8(c.S0 + 30, (byte)c.V0);
        // Writes S2's +36 plus 2 into +38. Sets +50 to 51, except index 0, which gets 8.
        c.V1 = mem.ReadU16(c.S2 + 36);
        c.V0 = 51;
        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
        c.V1 = c.V1 + 2;
        if (c.S1 == 0)
            goto branch27;
        mem.WriteU16(c.S0 + 38, (ushort)c.V1);
        goto branch28;
        branch27:
        mem.WriteU16(c.S0 + 38, (ushort)c.V1);
        c.V0 = 8;
        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
        branch28:
        c.S0 = mem.ReadU32(c.S0);
        c.S1 = c.S1 + 1;
        c.V0 = (int)c.S1 < 16 ? 1u : 0;
        if (c.V0 == 0)
            goto breakLoop4;
        c.V0 = 18;
        goto loop4_0;
        breakLoop4:
        c.V0 = 18;
        // Advances S3 and sets the visible count at +144 to 1. Also clears the counters at +146
        // and +140 that the next handler uses.
        c.S3 = c.S3 + 1;
        c.V0 = 1;
        mem.WriteU8(c.S2 + 144, (byte)c.V0);
        mem.WriteU8(c.S2 + 146, (byte)0);
        mem.WriteU16(c.S2 + 140, (ushort)0);
        goto branch87;
        caseblock_7:
        c.V0 = mem.ReadU16(c.S2 + 140);
        c.V1 = c.V0 + 1;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 3 ? 1u : 0;
        if (c.V0 == 0)
            goto branch29;
        mem.WriteU16(c.S2 + 140, (ushort)c.V1);
        goto branch32;
        branch29:
        mem.WriteU16(c.S2 + 140, (ushort)c.V1);
        c.V0 = mem.ReadU8(c.S2 + 144);
        c.V0 = c.V0 + 2;
        mem.WriteU8(c.S2 + 144, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S2 + 144);
        c.V0 = c.V0 < 16 ? 1u : 0;
        if (c.V0 == 0)
            goto branch30;
        c.V0 = 16;
        goto branch31;
        branch30:
        c.V0 = 16;
        mem.WriteU8(c.S2 + 144, (byte)c.V0);
        branch31:
        mem.WriteU16(c.S2 + 140, (ushort)0);
        branch32:
        c.V0 = mem.ReadU8(c.S2 + 144);
        c.S0 = mem.ReadU32(c.S2 + 128);
        if ((int)c.V0 > 0)
            goto branch33;
        c.S1 = 0;
        goto branch40;
        branch33:
        c.S1 = 0;
        // +22 rises by 48 per call and is capped at 203, or at 171 when byte +161 of S2 is
        // nonzero.
        c.A3 = 171;
        c.A2 = 203;
        loop5_0:
        Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16(c.S0 + 22);
        c.V1 = c.V0 + 48;
        mem.WriteU16(c.S0 + 22, (ushort)c.V1);
        c.V0 = mem.ReadU8(c.S2 + 161);
        if (c.V0 != 0)
            goto branch34;
        c.V0 = c.V1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 203 ? 1u : 0;
        if (c.V0 == 0)
            goto branch35;
        c.A0 = c.S0 + 16;
        goto branch37;
        branch35:
        c.A0 = c.S0 + 16;
        mem.WriteU16(c.S0 + 22, (ushort)c.A2);
        goto branch37;
        branch34:
        c.V0 = c.V1 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V0 < 171 ? 1u : 0;
        if (c.V0 == 0)
            goto branch36;
        c.A0 = c.S0 + 16;
        goto branch37;
        branch36:
        c.A0 = c.S0 + 16;
        mem.WriteU16(c.S0 + 22, (ushort)c.A3);
        branch37:
        c.A1 = 0;
        // Adds tint bytes 28 to 30 to colour bytes 16 to 18, saturating at 255. A channel already
        // at 255 is left as it is.
        loop6_0:
        Interrupts.Poll(c, m);
        c.V1 = mem.ReadU8(c.A0);
        c.V0 = (int)c.V1 < 255 ? 1u : 0;
        if (c.V0 != 0)
            goto branch38;
        c.A1 = c.A1 + 1;
        goto branch39;
        branch38:
        c.A1 = c.A1 + 1;
        c.V0 = mem.ReadU8(c.A0 + 12);
        c.V1 = c.V1 + c.V0;
        c.V0 = (int)c.V1 < 256 ? 1u : 0;
        if (c.V0 != 0)
            goto branch39;
        c.V1 = 255;
        branch39:
        mem.WriteU8(c.A0, (byte)c.V1);
        c.V0 = (int)c.A1 < 3 ? 1u : 0;
        if (c.V0 == 0)
            goto breakLoop6;
        c.A0 = c.A0 + 1;
        goto loop6_0;
        breakLoop6:
        c.A0 = c.A0 + 1;
        c.S1 = c.S1 + 1;
        // The limit is read again for each record, so the loop follows the visible count at +144.
        c.V0 = mem.ReadU8(c.S2 + 144);
        c.S0 = mem.ReadU32(c.S0);
        c.V0 = (int)c.S1 < (int)c.V0 ? 1u : 0;
        if (c.V0 != 0)
            goto loop5_0;
        branch40:
        c.V0 = mem.ReadU8(c.S2 + 146);
        c.V1 = c.V0 + 1;
        c.V0 = c.V0 < 25 ? 1u : 0;
        if (c.V0 == 0)
            goto branch41;
        mem.WriteU8(c.S2 + 146, (byte)c.V1);
        goto branch87;
        branch41:
        mem.WriteU8(c.S2 + 146, (byte)c.V1);
        mem.WriteU8(c.S2 + 146, (byte)0);
        c.S3 = c.S3 + 1;
        goto branch87;
        caseblock_8:
        c.S0 = mem.ReadU32(c.S2 + 128);
        c.S1 = 15;
        loop7_0:
        Interrupts.Poll(c, m);
        c.S0 = mem.ReadU32(c.S0);
        c.S1 = c.S1 - 1;
        if ((int)c.S1 < 0)
            goto breakLoop7;
        c.V0 = 18;
        goto loop7_0;
        breakLoop7:
        c.V0 = 18;
        mem.WriteU32(c.S2 + 132, c.S0);
        c.S1 = 0;
        loop8_0:
        Interrupts.Poll(c, m);
        // Byte +7 of each of the 48 records gets 18, except index 47, which gets 2.
        mem.WriteU8(c.S0 + 7, (byte)c.V0);
        c.V0 = 47;
        if (c.S1 == c.V0)
            goto branch42;
        c.V0 = 112;
        goto branch43;
        branch42:
        c.V0 = 112;
        c.V0 = 2;
        mem.WriteU8(c.S0 + 7, (byte)c.V0);
        c.V0 = 112;
        branch43:
        mem.WriteU8(c.S0 + 6, (byte)c.V0);
        mem.WriteU8(c.S0 + 5, (byte)c.V0);
        mem.WriteU8(c.S0 + 4, (byte)c.V0);
        c.V0 = 32;
        mem.WriteU8(c.S0 + 18, (byte)c.V0);
        mem.WriteU8(c.S0 + 17, (byte)c.V0);
        mem.WriteU8(c.S0 + 16, (byte)c.V0);
        c.RA = 2149236372;
        // Bits 0, 1 and 2 of the random value each choose 4 or 8 for bytes 28, 30 and 29.
        Random_st0(c, m);
        c.V1 = c.V0 & 1;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + 4;
        mem.WriteU8(c.S0 + 28, (byte)c.V1);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 & 4;
        c.V1 = c.V1 + 4;
        c.V0 = c.V0 & 4;
        c.V0 = c.V0 + 4;
        mem.WriteU8(c.S0 + 30, (byte)c.V0);
        c.V0 = c.S1 & 1;
        if (c.V0 == 0)
            goto branch44;
        mem.WriteU8(c.S0 + 29, (byte)c.V1);
        c.V0 = c.S1 >> 31;
        c.V0 = c.S1 + c.V0;
        c.V1 = mem.ReadU16(c.S2 + 2);
        c.V0 = (uint)((int)c.V0 >> 1);
        c.V1 = c.V1 + c.V0;
        goto branch45;
        branch44:
        mem.WriteU8(c.S0 + 29, (byte)c.V1);
        c.V0 = c.S1 >> 31;
        c.V0 = c.S1 + c.V0;
        c.V1 = mem.ReadU16(c.S2 + 2);
        c.V0 = (uint)((int)c.V0 >> 1);
        c.V1 = c.V1 - c.V0;
        branch45:
        mem.WriteU16(c.S0 + 20, (ushort)c.V1);
        mem.WriteU16(c.S0 + 8, (ushort)c.V1);
        // The y halfwords at +22 and +10 become 203 when byte +161 is zero. Otherwise they become
        // 171, and records with index 34 or more are overwritten with -32.
        c.V0 = mem.ReadU8(c.S2 + 161);
        if (c.V0 != 0)
            goto branch46;
        c.V0 = 171;
        goto branch48;
        branch46:
        c.V0 = 171;
        mem.WriteU16(c.S0 + 22, (ushort)c.V0);
        mem.WriteU16(c.S0 + 10, (ushort)c.V0);
        c.V0 = (int)c.S1 < 34 ? 1u : 0;
        if (c.V0 == 0)
            goto branch47;
        c.V1 = (uint)((int)c.S1 >> 1);
        goto branch50;
        branch47:
        c.V1 = (uint)((int)c.S1 >> 1);
        c.V0 = 4294967264;
        goto branch49;
        branch48:
        c.V0 = 203;
        branch49:
        mem.WriteU16(c.S0 + 22, (ushort)c.V0);
        mem.WriteU16(c.S0 + 10, (ushort)c.V0);
        c.V1 = (uint)((int)c.S1 >> 1);
        branch50:
        long temp_4 = (long)(int)c.V1 * (long)(int)c.V1;
        c.LO = (uint)temp_4;
        c.HI = (uint)(temp_4 >> 32);
        c.V0 = c.LO;
        long temp_5 = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)temp_5;
        c.HI = (uint)(temp_5 >> 32);
        mem.WriteU16(c.S0 + 32, (ushort)0);
        c.V0 = mem.ReadU16(c.S0 + 22);
        c.V1 = 524288;
        mem.WriteU16(c.S0 + 34, (ushort)c.V0);
        c.V0 = c.LO;
        c.V0 = c.V0 << 8;
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S0 + 44, c.V0);
        // Writes S2's +36 plus 2 into +38. Sets +50 to 51, except record 0, which gets 8.
        c.V1 = mem.ReadU16(c.S2 + 36);
        c.V0 = 51;
        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
        c.V1 = c.V1 + 2;
        if (c.S1 == 0)
            goto branch51;
        mem.WriteU16(c.S0 + 38, (ushort)c.V1);
        goto branch52;
        branch51:
        mem.WriteU16(c.S0 + 38, (ushort)c.V1);
        c.V0 = 8;
        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
        branch52:
        c.S0 = mem.ReadU32(c.S0);
        c.S1 = c.S1 + 1;
        c.V0 = (int)c.S1 < 48 ? 1u : 0;
        if (c.V0 == 0)
            goto breakLoop8;
        c.V0 = 18;
        goto loop8_0;
        breakLoop8:
        c.V0 = 18;
        // Advances S3 and clears the call counter. Then calls a function pointer from a fixed
        // global word with 1590 in A0 and returns S3 in V0.
        c.S3 = c.S3 + 1;
        mem.WriteU16(c.S2 + 140, (ushort)0);
        c.V0 = 2147745792;
        c.V0 = mem.ReadU32(c.V0 - 14372);
        c.A0 = 1590;
        c.RA = 2149236668;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S3;
        goto branch88;
        caseblock_9:
        c.V0 = mem.ReadU8(c.S2 + 161);
        c.S0 = mem.ReadU32(c.S2 + 132);
        if (c.V0 != 0)
            goto branch53;
        c.A1 = 48;
        goto branch54;
        branch53:
        c.A1 = 48;
        c.A1 = 34;
        branch54:
        if ((int)c.A1 > 0)
            goto branch55;
        c.S1 = 0;
        goto branch58;
        branch55:
        c.S1 = 0;
        loop9_0:
        Interrupts.Poll(c, m);
        // Copies +22 into +34, making the word at +32 a value with a 16-bit fraction. Subtracting
        // the +44 word moves it down. For example, 203 in the upper half minus 556288 leaves 194
        // in the upper half. A negative result is clamped to 0.
        c.V0 = mem.ReadU16(c.S0 + 22);
        c.V1 = mem.ReadU32(c.S0 + 44);
        mem.WriteU16(c.S0 + 34, (ushort)c.V0);
        c.V0 = mem.ReadU32(c.S0 + 32);
        c.V0 = c.V0 - c.V1;
        mem.WriteU32(c.S0 + 32, c.V0);
        c.V0 = mem.ReadU16(c.S0 + 34);
        mem.WriteU16(c.S0 + 22, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if ((int)c.V0 < 0)
            goto branch56;
        c.S1 = c.S1 + 1;
        goto branch57;
        branch56:
        c.S1 = c.S1 + 1;
        mem.WriteU16(c.S0 + 22, (ushort)0);
        branch57:
        c.S0 = mem.ReadU32(c.S0);
        c.V0 = (int)c.S1 < (int)c.A1 ? 1u : 0;
        if (c.V0 != 0)
            goto loop9_0;
        branch58:
        c.V0 = mem.ReadU16(c.S2 + 140);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S2 + 140, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V1 = (uint)((int)c.V0 >> 16);
        c.V0 = (int)c.V1 < 9 ? 1u : 0;
        if (c.V0 != 0)
            goto branch59;
        c.V1 = c.V1 << 1;
        goto branch63;
        branch59:
        c.V1 = c.V1 << 1;
        c.S0 = mem.ReadU32(c.S2 + 128);
        c.V0 = 16;
        c.V0 = c.V0 - c.V1;
        if ((int)c.V0 > 0)
            goto branch60;
        c.S1 = 0;
        goto branch61;
        branch60:
        c.S1 = 0;
        c.V1 = c.V0;
        loop10_0:
        Interrupts.Poll(c, m);
        c.S0 = mem.ReadU32(c.S0);
        c.S1 = c.S1 + 1;
        c.V0 = (int)c.S1 < (int)c.V1 ? 1u : 0;
        if (c.V0 != 0)
            goto loop10_0;
        branch61:
        c.V0 = (int)c.S1 < 16 ? 1u : 0;
        if (c.V0 != 0)
            goto branch62;
        c.V1 = 8;
        goto branch63;
        branch62:
        c.V1 = 8;
        c.S1 = c.S1 + 1;
        loop11_0:
        Interrupts.Poll(c, m);
        c.V0 = (int)c.S1 < 16 ? 1u : 0;
        mem.WriteU16(c.S0 + 50, (ushort)c.V1);
        c.S0 = mem.ReadU32(c.S0);
        if (c.V0 == 0)
            goto breakLoop11;
        c.S1 = c.S1 + 1;
        goto loop11_0;
        breakLoop11:
        c.S1 = c.S1 + 1;
        branch63:
        c.S0 = mem.ReadU32(c.S2 + 132);
        c.S1 = 0;
        c.A1 = 255;
        c.A0 = 255;
        loop12_0:
        Interrupts.Poll(c, m);
        c.V1 = mem.ReadU8(c.S0 + 4);
        c.V1 = c.V1 + 4;
        c.V0 = (int)c.A0 < (int)c.V1 ? 1u : 0;
        if (c.V0 == 0)
            goto branch64;
        c.V1 = c.A0;
        branch64:
        mem.WriteU8(c.S0 + 4, (byte)c.V1);
        c.V0 = mem.ReadU8(c.S0 + 4);
        c.V0 = c.V0 < 255 ? 1u : 0;
        if (c.V0 == 0)
            goto branch65;
        c.A0 = c.A0 - 2;
        goto branch66;
        branch65:
        c.A0 = c.A0 - 2;
        mem.WriteU8(c.S0 + 4, (byte)c.A1);
        c.S3 = 4;
        branch66:
        c.V0 = mem.ReadU8(c.S0 + 4);
        c.S1 = c.S1 + 1;
        mem.WriteU8(c.S0 + 5, (byte)c.V0);
        mem.WriteU8(c.S0 + 6, (byte)c.V0);
        c.V0 = (int)c.S1 < 48 ? 1u : 0;
        c.S0 = mem.ReadU32(c.S0);
        if (c.V0 == 0)
            goto breakLoop12;
        c.A2 = 255;
        goto loop12_0;
        breakLoop12:
        c.A2 = 255;
        // Adds the tint bytes into colour bytes 16 to 18 with the same per-record cap, which falls
        // by 2 for each record.
        c.S0 = mem.ReadU32(c.S2 + 132);
        c.S1 = 0;
        loop13_0:
        Interrupts.Poll(c, m);
        c.A0 = c.S0 + 16;
        c.A1 = 0;
        loop14_0:
        Interrupts.Poll(c, m);
        c.V1 = mem.ReadU8(c.A0);
        c.V0 = mem.ReadU8(c.A0 + 12);
        c.V1 = c.V1 + c.V0;
        c.V0 = (int)c.A2 < (int)c.V1 ? 1u : 0;
        if (c.V0 != 0)
            goto branch67;
        c.A1 = c.A1 + 1;
        goto branch68;
        branch67:
        c.A1 = c.A1 + 1;
        c.V1 = c.A2;
        branch68:
        mem.WriteU8(c.A0, (byte)c.V1);
        c.V0 = (int)c.A1 < 3 ? 1u : 0;
        if (c.V0 == 0)
            goto breakLoop14;
        c.A0 = c.A0 + 1;
        goto loop14_0;
        breakLoop14:
        c.A0 = c.A0 + 1;
        c.S0 = mem.ReadU32(c.S0);
        c.S1 = c.S1 + 1;
        c.V0 = (int)c.S1 < 48 ? 1u : 0;
        if (c.V0 == 0)
            goto breakLoop13;
        c.A2 = c.A2 - 2;
        goto loop13_0;
        breakLoop13:
        c.A2 = c.A2 - 2;
        c.V0 = c.S3;
        goto branch88;
        caseblock_10:
        c.T0 = 1;
        c.S0 = mem.ReadU32(c.S2 + 132);
        c.S1 = 0;
        c.A3 = 255;
        loop15_0:
        Interrupts.Poll(c, m);
        c.A0 = c.S0 + 16;
        c.A1 = 0;
        c.A2 = c.A3;
        loop16_0:
        Interrupts.Poll(c, m);
        c.V1 = mem.ReadU8(c.A0);
        c.V1 = c.V1 + 24;
        c.V0 = (int)c.A2 < (int)c.V1 ? 1u : 0;
        if (c.V0 == 0)
            goto branch69;
        c.V1 = c.A2;
        goto branch70;
        branch69:
        c.T0 = 0;
        branch70:
        mem.WriteU8(c.A0, (byte)c.V1);
        c.A1 = c.A1 + 1;
        c.V0 = (int)c.A1 < 3 ? 1u : 0;
        if (c.V0 == 0)
            goto breakLoop16;
        c.A0 = c.A0 + 1;
        goto loop16_0;
        breakLoop16:
        c.A0 = c.A0 + 1;
        c.S0 = mem.ReadU32(c.S0);
        c.S1 = c.S1 + 1;
        c.V0 = (int)c.S1 < 48 ? 1u : 0;
        if (c.V0 == 0)
            goto breakLoop15;
        c.A3 = c.A3 - 2;
        goto loop15_0;
        breakLoop15:
        c.A3 = c.A3 - 2;
        if (c.T0 != 0)
            goto branch71;
        c.V0 = c.S3;
        goto branch88;
        branch71:
        c.V0 = c.S3;
        c.S3 = 5;
        goto branch87;
        caseblock_11:
        c.S0 = mem.ReadU32(c.S2 + 128);
        c.S1 = 0;
        c.V1 = 8;
        loop17_0:
        Interrupts.Poll(c, m);
        c.S1 = c.S1 + 1;
        c.V0 = (int)c.S1 < 16 ? 1u : 0;
        if (c.V0 == 0)
            goto breakLoop17;
        mem.WriteU16(c.S0 + 50, (ushort)c.V1);
        goto loop17_0;
        breakLoop17:
        mem.WriteU16(c.S0 + 50, (ushort)c.V1);
        // Resets the head record: byte 7 gets 1, bytes 4 to 6 get zero and +10 gets zero. Byte
        // +161 then chooses 48 and 204 with an x 24 left of S2+2, or 34 and 172 with an x 17 to
        // the left.
        c.S0 = mem.ReadU32(c.S2 + 128);
        c.V0 = 1;
        mem.WriteU8(c.S0 + 7, (byte)c.V0);
        mem.WriteU8(c.S0 + 6, (byte)0);
        mem.WriteU8(c.S0 + 5, (byte)0);
        mem.WriteU8(c.S0 + 4, (byte)0);
        mem.WriteU16(c.S0 + 10, (ushort)0);
        c.V0 = mem.ReadU8(c.S2 + 161);
        if (c.V0 != 0)
            goto branch72;
        c.V1 = 34;
        c.V0 = mem.ReadU16(c.S2 + 2);
        c.V1 = 48;
        mem.WriteU8(c.S0 + 12, (byte)c.V1);
        c.V1 = 204;
        mem.WriteU8(c.S0 + 13, (byte)c.V1);
        c.V0 = c.V0 - 24;
        goto branch73;
        branch72:
        c.V1 = 34;
        c.V0 = mem.ReadU16(c.S2 + 2);
        mem.WriteU8(c.S0 + 12, (byte)c.V1);
        c.V1 = 172;
        mem.WriteU8(c.S0 + 13, (byte)c.V1);
        c.V0 = c.V0 - 17;
        branch73:
        mem.WriteU16(c.S0 + 8, (ushort)c.V0);
        // Advances S3, sets +50 to 83, writes S2's +36 plus 1 into +38 and clears the call
        // counter.
        c.S3 = c.S3 + 1;
        c.V0 = mem.ReadU16(c.S2 + 36);
        c.V1 = 83;
        mem.WriteU16(c.S0 + 50, (ushort)c.V1);
        c.V0 = c.V0 + 1;
        mem.WriteU16(c.S0 + 38, (ushort)c.V0);
        mem.WriteU16(c.S2 + 140, (ushort)0);
        goto branch87;
        caseblock_12:
        c.T0 = 1;
        c.S0 = mem.ReadU32(c.S2 + 132);
        c.S1 = 0;
        loop18_0:
        Interrupts.Poll(c, m);
        c.A0 = c.S0 + 4;
        c.A1 = 0;
        c.A2 = c.S0 + 5;
        loop19_0:
        Interrupts.Poll(c, m);
        c.V1 = mem.ReadU8(c.A0);
        c.V1 = c.V1 - 10;
        if ((int)c.V1 >= 0)
            goto branch74;
        c.V1 = 0;
        goto branch75;
        branch74:
        c.T0 = 0;
        branch75:
        c.A1 = c.A1 + 1;
        c.V0 = c.V1;
        mem.WriteU8(c.A2 + 1, (byte)c.V0);
        mem.WriteU8(c.A2, (byte)c.V0);
        c.A2 = c.A2 + 12;
        mem.WriteU8(c.A0, (byte)c.V0);
        c.V0 = (int)c.A1 < 2 ? 1u : 0;
        if (c.V0 == 0)
            goto breakLoop19;
        c.A0 = c.A0 + 12;
        goto loop19_0;
        breakLoop19:
        c.A0 = c.A0 + 12;
        c.S0 = mem.ReadU32(c.S0);
        c.S1 = c.S1 + 1;
        c.V0 = (int)c.S1 < 48 ? 1u : 0;
        if (c.V0 != 0)
            goto loop18_0;
        // Raises head byte 4 by 7 and caps it at 224, copying it to bytes 5 and 6. A value still
        // below 225 after adding clears T0, so the step waits until the head is at 224 and the 48
        // records are dark.
        c.S0 = mem.ReadU32(c.S2 + 128);
        c.V0 = mem.ReadU8(c.S0 + 4);
        c.V0 = c.V0 + 7;
        mem.WriteU8(c.S0 + 4, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S0 + 4);
        c.V0 = c.V0 < 225 ? 1u : 0;
        if (c.V0 == 0)
            goto branch76;
        c.V0 = 224;
        c.T0 = 0;
        goto branch77;
        branch76:
        c.V0 = 224;
        mem.WriteU8(c.S0 + 4, (byte)c.V0);
        branch77:
        c.V0 = mem.ReadU8(c.S0 + 4);
        mem.WriteU8(c.S0 + 6, (byte)c.V0);
        if (c.T0 != 0)
            goto branch78;
        mem.WriteU8(c.S0 + 5, (byte)c.V0);
        goto branch87;
        branch78:
        mem.WriteU8(c.S0 + 5, (byte)c.V0);
        // When done, the loop sets +50 to 8 on all 48 records, counting S1 from 1 to 48. It then
        // advances S3 and sets bytes +25, +108 and +160 of S2 for the next handler.
        c.S0 = mem.ReadU32(c.S2 + 132);
        c.S1 = 0;
        c.V1 = 8;
        c.S1 = c.S1 + 1;
        loop20_0:
        Interrupts.Poll(c, m);
        c.V0 = (int)c.S1 < 48 ? 1u : 0;
        mem.WriteU16(c.S0 + 50, (ushort)c.V1);
        c.S0 = mem.ReadU32(c.S0);
        if (c.V0 == 0)
            goto breakLoop20;
        c.S1 = c.S1 + 1;
        goto loop20_0;
        breakLoop20:
        c.S1 = c.S1 + 1;
        c.S3 = c.S3 + 1;
        c.V0 = 8;
        mem.WriteU8(c.S2 + 25, (byte)c.V0);
        c.V0 = 1;
        mem.WriteU8(c.S2 + 108, (byte)0);
        mem.WriteU8(c.S2 + 160, (byte)c.V0);
        goto branch87;
        caseblock_13:
        c.S0 = mem.ReadU32(c.S2 + 128);
        c.V1 = mem.ReadU8(c.S0 + 4);
        c.V1 = c.V1 - 16;
        if ((int)c.V1 < 0)
            goto branch79;
        c.V0 = c.V1;
        goto branch80;
        branch79:
        c.V0 = c.V1;
        c.V1 = 0;
        c.V0 = c.V1;
        branch80:
        mem.WriteU8(c.S0 + 4, (byte)c.V0);
        c.V1 = mem.ReadU8(c.S0 + 4);
        mem.WriteU8(c.S0 + 6, (byte)c.V0);
        c.V1 = c.V1 < 16 ? 1u : 0;
        if (c.V1 != 0)
            goto branch81;
        mem.WriteU8(c.S0 + 5, (byte)c.V0);
        goto branch87;
        branch81:
        mem.WriteU8(c.S0 + 5, (byte)c.V0);
        c.V0 = 8;
        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
        c.S3 = c.S3 + 1;
        goto branch87;
        caseblock_14:
        c.V0 = mem.ReadU8(c.S2 + 108);
        c.V0 = c.V0 + 10;
        mem.WriteU8(c.S2 + 108, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S2 + 108);
        c.V0 = c.V0 < 128 ? 1u : 0;
        if (c.V0 == 0)
            goto branch82;
        c.V0 = c.S3;
        goto branch88;
        branch82:
        c.V0 = c.S3;
        c.S3 = c.S3 + 1;
        c.V0 = 128;
        mem.WriteU8(c.S2 + 108, (byte)c.V0);
        mem.WriteU8(c.S2 + 25, (byte)0);
        goto branch87;
        caseblock_15:
        c.S0 = mem.ReadU32(c.S2 + 172);
        if (c.S0 != 0)
            goto branch83;
        c.V0 = 8;
        goto branch84;
        branch83:
        c.V0 = 8;
        loop21_0:
        Interrupts.Poll(c, m);
        mem.WriteU16(c.S0 + 50, (ushort)c.V0);
        c.S0 = mem.ReadU32(c.S0);
        if (c.S0 != 0)
            goto loop21_0;
        branch84:
        c.V0 = mem.ReadU8(c.S2 + 161);
        if (c.V0 != 0)
            goto branch85;
        c.S3 = 255;
        goto branch87;
        branch85:
        c.S3 = 255;
        mem.WriteU8(c.S2 + 161, (byte)0);
        branch87:
        c.V0 = c.S3;
        branch88:
        c.RA = mem.ReadU32(c.SP + 60);
        c.S4 = mem.ReadU32(c.SP + 56);
        c.S3 = mem.ReadU32(c.SP + 52);
        c.S2 = mem.ReadU32(c.SP + 48);
        c.S1 = mem.ReadU32(c.SP + 44);
        c.S0 = mem.ReadU32(c.SP + 40);
        c.SP = c.SP + 64;
    }
}
