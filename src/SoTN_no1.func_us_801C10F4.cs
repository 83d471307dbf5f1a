/*
 * Runs one frame of an entity whose step halfword at +0x2C picks setup, reset, two timed stages or
 * a draw-only path, with the entity pointer held in S1. Setup gets an index through a function
 * pointer and turns it into an entry of a 0x34-byte table. It stores that entry in a global and
 * fills a chain of nodes linked through each node's first word; a failed call destroys the entity.
 * Ten globals from 0x801D6FFC to 0x801D7020 are shared state: stage 1 zeroes them, stages 2 and 3
 * pass their addresses to func_us_801C1090, and drawing copies their values into the nodes. Every
 * frame that does not destroy the entity ends by calling SetDrawEnv on a stack copy of a block and
 * then rewriting fields of the chained nodes, while a counter at +0x80 times stages 2 and 3.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_no1
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801C10F4(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;

        // Reserves 0x90 bytes of stack. 0x78–0x8B hold the saved S0–S3 and RA, 0x10–0x6B receive a
        // 92-byte copy during drawing, and 0x70–0x77 hold four scratch halfwords.
        c.SP = c.SP - 0x90;
        mem.WriteU32(c.SP + 0x7C, c.S1);
        // S1 keeps the entity pointer from A0 through every stage. It is replaced only near the
        // end of drawing, after the last entity field read, and the epilogue restores the caller's
        // value.
        c.S1 = c.A0;
        mem.WriteU32(c.SP + 0x88, c.RA);
        mem.WriteU32(c.SP + 0x84, c.S3);
        mem.WriteU32(c.SP + 0x80, c.S2);
        mem.WriteU32(c.SP + 0x78, c.S0);

        // The step value goes in A1 as FntPrint's second argument, with the format string at
        // 0x801B488C.
        c.A1 = mem.ReadU16(c.S1 + 0x2C);
        c.A0 = 0x801B0000;
        c.A0 = c.A0 + 0x488C;
        c.RA = 0x801C1124;
        SoTN_main.FntPrint(c, m);
        // Steps 0 to 3 each have their own code, and every value from 4 up goes straight to
        // loc_draw. The halfword is read unsigned, so the branch for values under 2 that are not 1
        // only ever sees 0.
        c.V1 = mem.ReadU16(c.S1 + 0x2C);
        c.V0 = 0x0001;
        if (c.V1 == c.V0)
        {
            c.V0 = ((int)c.V1 < 0x2) ? 1u : 0u;
            goto loc_step1;
        }
        c.V0 = ((int)c.V1 < 0x2) ? 1u : 0u;
        if (c.V0 != 0)
        {
            c.A3 = c.SP + 0x10;
            if (c.V1 == 0x0000) goto loc_step0;
            goto loc_draw;
        }
        c.V0 = 0x0002;
        if (c.V1 == c.V0)
        {
            c.V0 = 0x0003;
            goto loc_step2;
        }
        c.V0 = 0x0003;
        if (c.V1 == c.V0)
        {
            // Stage 3's first call to func_us_801C1090 takes its A1 from here, so this zero must
            // be set before the jump.
            c.A1 = 0x00000000;
            goto loc_step3;
        }
        // Steps 4 and above change no state and only redraw from the current shared values.
        c.A1 = 0x00000000;
        c.A3 = c.SP + 0x10;
        goto loc_draw;

    // Stage 0 passes the data at 0x80180968 to InitializeEntity_no1 and clears the +0x80 counter.
    // It then calls the function pointer stored at 0x8003C7B8 with A0 = 4 and A1 = 0x20.
    loc_step0:
        c.A0 = 0x80180000;
        c.A0 = c.A0 + 0x968;
        c.RA = 0x801C1178;
        InitializeEntity_no1(c, m);
        c.A0 = 0x00000004;
        mem.WriteU32(c.S1 + 0x0080, 0x00000000);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3848);
        c.A1 = 0x00000020;
        c.RA = 0x801C1194;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        // The result is sign-extended from 16 bits. A value of -1 (0xFFFF) destroys the entity
        // without drawing.
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xFFFFFFFF;
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;
            goto loc_destroy;
        }
        // The shifts and adds compute 13·a·4 = 52·a, so the index is scaled to a 0x34 stride and
        // added to 0x80086FEC. Example: index 2 gives 104 (0x68), so S3 = 0x80087054.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6FEC;
        c.S3 = c.V0 + c.V1;
        // The index is kept at +0x64 and bit 0x00800000 is set in the word at +0x34. The entry
        // address goes to the global at 0x801D6380, which the draw path reads back every frame.
        c.V0 = mem.ReadU32(c.S1 + 0x0034);
        c.V1 = 0x00800000;
        mem.WriteU32(c.S1 + 0x0064, c.A0);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S1 + 0x0034, c.V0);
        // The function pointer at 0x8003C7FC is called on the entry, and a zero result destroys
        // the entity. S0 = 7 is set before the branch so that both nodes can store it at +0x07.
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3804);
        c.At = 0x801D0000;
        mem.WriteU32(c.At + 0x6380, c.S3);
        c.A0 = c.S3;
        c.RA = 0x801C11F0;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        c.S0 = 0x00000007;
        if (c.V0 == 0) goto loc_destroy;
        c.V0 = 0x000000C5;
        mem.WriteU16(c.S3 + 0x0026, (ushort)c.V0);
        c.V0 = 0x00000008;
        mem.WriteU8(c.S3 + 0x0007, (byte)c.S0);
        mem.WriteU16(c.S3 + 0x0032, (ushort)c.V0);
        // The first word links to the next node. That node gets the same call and check, and on
        // success it receives 0xC7 and 0x800 where the first received 0xC5 and 8.
        c.S3 = mem.ReadU32(c.S3 + 0x0000);
        c.V0 = 0x80040000;
        c.V0 = mem.ReadU32(c.V0 - 0x3804);
        c.A0 = c.S3;
        c.RA = 0x801C1224;
        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        if (c.V0 == 0)
        {
            c.V0 = 0x000000C7;
            goto loc_destroy;
        }
        c.V0 = 0x000000C7;
        mem.WriteU16(c.S3 + 0x0026, (ushort)c.V0);
        c.V0 = 0x00000800;
        mem.WriteU8(c.S3 + 0x0007, (byte)c.S0);
        mem.WriteU16(c.S3 + 0x0032, (ushort)c.V0);
        // The third node is saved at +0x7C, where drawing starts from. The loop then writes 8 to
        // +0x32 on it and on every later node until a zero link ends the chain.
        c.S3 = mem.ReadU32(c.S3 + 0x0000);
        mem.WriteU32(c.S1 + 0x007C, c.S3);
        if (c.S3 != 0)
        {
            c.V0 = 0x00000008;
            do {
                Interrupts.Poll(c, m);
                mem.WriteU16(c.S3 + 0x0032, (ushort)c.V0);
                c.S3 = mem.ReadU32(c.S3 + 0x0000);
            } while (c.S3 != 0);
        }

    // Stage 1 zeroes the ten shared words and adds one to the step. Stage 0 falls into this code,
    // so the new step is whatever +0x2C held at that moment plus one, and stage 2's code runs in
    // the same frame.
    loc_step1:
        c.V0 = mem.ReadU16(c.S1 + 0x2C);
        c.At = 0x801D0000;
        mem.WriteU32(c.At + 0x7018, 0x00000000);
        c.At = 0x801D0000;
        mem.WriteU32(c.At + 0x7014, 0x00000000);
        c.At = 0x801D0000;
        mem.WriteU32(c.At + 0x7020, 0x00000000);
        c.At = 0x801D0000;
        mem.WriteU32(c.At + 0x701C, 0x00000000);
        c.At = 0x801D0000;
        mem.WriteU32(c.At + 0x7004, 0x00000000);
        c.At = 0x801D0000;
        mem.WriteU32(c.At + 0x7008, 0x00000000);
        c.At = 0x801D0000;
        mem.WriteU32(c.At + 0x6FFC, 0x00000000);
        c.At = 0x801D0000;
        mem.WriteU32(c.At + 0x7000, 0x00000000);
        c.At = 0x801D0000;
        mem.WriteU32(c.At + 0x700C, 0x00000000);
        c.At = 0x801D0000;
        mem.WriteU32(c.At + 0x7010, 0x00000000);
        c.V0 = c.V0 + 0x00000001;
        mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);

    // Stage 2 calls func_us_801C1090 with each shared word's address in A0, a value in A1 and 1 or
    // 2 in A2. The order matters: 0x801D7010 is given 0x801D700C plus 0x10 before 0x801D700C's own
    // call, while 0x801D700C and 0x801D7008 are given values read after the calls on 0x801D7000
    // and 0x801D700C.
    loc_step2:
        c.A0 = 0x801D0000;
        c.A0 = c.A0 + 0x7018;
        c.A1 = 0x00000080;
        c.A2 = 0x00000001;
        c.RA = 0x801C12D4;
        func_us_801C1090(c, m);
        c.A0 = 0x801D0000;
        c.A0 = c.A0 + 0x7014;
        c.A1 = 0x00000040;
        c.A2 = 0x00000001;
        c.RA = 0x801C12E8;
        func_us_801C1090(c, m);
        c.A0 = 0x801D0000;
        c.A0 = c.A0 + 0x7020;
        c.A1 = 0x00000080;
        c.A2 = 0x00000001;
        c.RA = 0x801C12FC;
        func_us_801C1090(c, m);
        c.A0 = 0x801D0000;
        c.A0 = c.A0 + 0x701C;
        c.A1 = 0x00000080;
        c.A2 = 0x00000001;
        c.RA = 0x801C1310;
        func_us_801C1090(c, m);
        c.A0 = 0x801D0000;
        c.A0 = c.A0 + 0x7000;
        c.A1 = 0x00000080;
        c.A2 = 0x00000002;
        c.RA = 0x801C1324;
        func_us_801C1090(c, m);
        c.A0 = 0x801D0000;
        c.A0 = c.A0 + 0x6FFC;
        c.A1 = 0x00000000;
        c.A2 = 0x00000001;
        c.RA = 0x801C1338;
        func_us_801C1090(c, m);
        c.A0 = 0x801D0000;
        c.A0 = c.A0 + 0x7010;
        c.A1 = 0x801D0000;
        c.A1 = mem.ReadU32(c.A1 + 0x700C);
        c.A2 = 0x00000002;
        c.A1 = c.A1 + 0x00000010;
        c.RA = 0x801C1354;
        func_us_801C1090(c, m);
        c.A0 = 0x801D0000;
        c.A0 = c.A0 + 0x700C;
        c.A1 = 0x801D0000;
        c.A1 = mem.ReadU32(c.A1 + 0x7000);
        c.A2 = 0x00000001;
        c.RA = 0x801C136C;
        func_us_801C1090(c, m);
        c.A0 = 0x801D0000;
        c.A0 = c.A0 + 0x7008;
        c.A1 = 0x801D0000;
        c.A1 = mem.ReadU32(c.A1 + 0x700C);
        c.A2 = 0x00000001;
        c.RA = 0x801C1384;
        func_us_801C1090(c, m);
        c.A0 = 0x801D0000;
        c.A0 = c.A0 + 0x7004;
        c.A1 = 0x00000000;
        c.A2 = 0x00000001;
        c.RA = 0x801C1398;
        func_us_801C1090(c, m);
        // The +0x80 counter is incremented and printed with the format at 0x801B489C. Below 0xE1
        // the stage continues. When the counter reaches 225 it is reset to 0 and the step
        // advances, so stage 3 counts from zero.
        c.A1 = mem.ReadU32(c.S1 + 0x80);
        c.A0 = 0x801B0000;
        c.A0 = c.A0 + 0x489C;
        c.A1 = c.A1 + 0x00000001;
        mem.WriteU32(c.S1 + 0x80, c.A1);
        c.RA = 0x801C13B0;
        SoTN_main.FntPrint(c, m);
        c.V0 = mem.ReadU32(c.S1 + 0x80);
        c.V0 = ((int)c.V0 < 0xE1) ? 1u : 0u;
        if (c.V0 != 0) goto loc_draw_setup;
        c.V0 = mem.ReadU16(c.S1 + 0x2C);
        mem.WriteU32(c.S1 + 0x80, 0x00000000);
        c.V0 = c.V0 + 0x00000001;
        mem.WriteU16(c.S1 + 0x2C, (ushort)c.V0);
        goto loc_draw_setup;

    // Stage 3 calls func_us_801C1090 on 0x801D7018, 0x801D7014, 0x801D7020 and 0x801D701C, each
    // with A1 = 0 and A2 = 1.
    loc_step3:
        c.A0 = 0x801D0000;
        c.A0 = c.A0 + 0x7018;
        c.A2 = 0x00000001;
        c.RA = 0x801C13E8;
        func_us_801C1090(c, m);
        c.A0 = 0x801D0000;
        c.A0 = c.A0 + 0x7014;
        c.A1 = 0x00000000;
        c.A2 = 0x00000001;
        c.RA = 0x801C13FC;
        func_us_801C1090(c, m);
        c.A0 = 0x801D0000;
        c.A0 = c.A0 + 0x7020;
        c.A1 = 0x00000000;
        c.A2 = 0x00000001;
        c.RA = 0x801C1410;
        func_us_801C1090(c, m);
        c.A0 = 0x801D0000;
        c.A0 = c.A0 + 0x701C;
        c.A1 = 0x00000000;
        c.A2 = 0x00000001;
        c.RA = 0x801C1424;
        func_us_801C1090(c, m);
        // The test uses the counter before the increment. Old values 0 through 256 draw, so after
        // 257 drawn frames the next pass sees 257 and falls through to destroy the entity.
        c.V0 = mem.ReadU32(c.S1 + 0x80);
        c.V1 = c.V0 + 0x00000001;
        c.V0 = ((int)c.V0 < 0x101) ? 1u : 0u;
        mem.WriteU32(c.S1 + 0x80, c.V1);
        if (c.V0 != 0) goto loc_draw_setup;

    // Destroying skips all drawing; the method only restores the saved registers and returns.
    loc_destroy:
        c.A0 = c.S1;
        c.RA = 0x801C1444;
        DestroyEntity_no1(c, m);
        goto loc_exit;

    // A3 is the destination at SP+0x10. The path for step 4 and above sets it itself and jumps
    // straight to loc_draw.
    loc_draw_setup:
        c.A3 = c.SP + 0x00000010;
    loc_draw:
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32(c.V0 - 0x3C84);
        c.S3 = 0x801D0000;
        c.S3 = mem.ReadU32(c.S3 + 0x6380);
        c.A2 = c.V0 + 0x00000004;
        c.T0 = c.V0 + 0x54;
        do {
            Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.A2 + 0x0000);
            c.V1 = mem.ReadU32(c.A2 + 0x0004);
            c.A0 = mem.ReadU32(c.A2 + 0x0008);
            c.A1 = mem.ReadU32(c.A2 + 0x000C);
            mem.WriteU32(c.A3 + 0x0000, c.V0);
            mem.WriteU32(c.A3 + 0x0004, c.V1);
            mem.WriteU32(c.A3 + 0x0008, c.A0);
            mem.WriteU32(c.A3 + 0x000C, c.A1);
            c.A2 = c.A2 + 0x00000010;
            if (c.A2 == c.T0) break;
            c.A3 = c.A3 + 0x00000010;
        } while (true);
        c.A3 = c.A3 + 0x00000010;
        c.V0 = mem.ReadU32(c.A2 + 0x0000);
        c.V1 = mem.ReadU32(c.A2 + 0x0004);
        c.A0 = mem.ReadU32(c.A2 + 0x0008);
        mem.WriteU32(c.A3 + 0x0000, c.V0);
        mem.WriteU32(c.A3 + 0x0004, c.V1);
        mem.WriteU32(c.A3 + 0x0008, c.A0);
        c.V0 = 0x00000001;
        c.V1 = 0x00000180;
        // The halfword at copy offset 8 is read before it is overwritten. S0 later becomes 1 when
        // it is nonzero; the test is unsigned, so negative values count too.
        c.S0 = (uint)(short)mem.ReadU16(c.SP + 0x0018);
        c.S2 = 0x00000100;
        mem.WriteU8(c.SP + 0x0026, (byte)c.V0);
        c.V0 = 0x00000080;    //128
        mem.WriteU16(c.SP + 0x0074, (ushort)c.V0);
        c.V0 = 0x00000018;
        mem.WriteU8(c.SP + 0x0028, (byte)0);
        mem.WriteU8(c.SP + 0x0029, (byte)0);
        mem.WriteU8(c.SP + 0x002A, (byte)0);
        mem.WriteU8(c.SP + 0x002B, (byte)0);
        mem.WriteU16(c.SP + 0x0070, (ushort)c.V1);
        mem.WriteU16(c.SP + 0x0072, (ushort)c.S2);
        mem.WriteU16(c.SP + 0x0076, (ushort)c.V0);
        // Each left/right pair moves one unaligned word, copying 0x180, 0x100, 0x80 and 0x18 from
        // SP+0x70 into the first 8 bytes of the copy. Copy offsets 8 and 0xA then get 0x180 and
        // 0x100, offset 0x16 gets 1, and offsets 0x18–0x1B are zeroed.
        c.V0 = mem.ReadWordLeft(c.V0, c.SP + 0x0073);
        c.V0 = mem.ReadWordRight(c.V0, c.SP + 0x0070);
        c.A0 = mem.ReadWordLeft(c.A0, c.SP + 0x0077);
        c.A0 = mem.ReadWordRight(c.A0, c.SP + 0x0074);
        mem.WriteWordLeft(c.SP + 0x0013, c.V0);
        mem.WriteWordRight(c.SP + 0x0010, c.V0);
        mem.WriteWordLeft(c.SP + 0x0017, c.A0);
        mem.WriteWordRight(c.SP + 0x0014, c.A0);
        c.A1 = c.SP + 0x00000010;
        mem.WriteU16(c.SP + 0x0018, (ushort)c.V1);
        mem.WriteU16(c.SP + 0x001A, (ushort)c.S2);
        // SetDrawEnv gets the word at +0x10 of the stage-0 entry as its first argument and the
        // edited stack copy as its second.
        c.A0 = mem.ReadU32(c.S3 + 0x10);
        c.S0 = (uint)((0u < c.S0) ? 1 : 0);
        c.RA = 0x801C1520;
        SoTN_main.SetDrawEnv(c, m);

        // The stage-0 entry then gets +0x32 = 0 and +0x26 = 0xC5, and work moves to the chain
        // starting at +0x7C. Each next node is reached through its first word with no zero check,
        // so that chain must hold at least eight nodes.
        c.V0 = 0x000000C5;
        c.T6 = 0x00000011;
        c.T3 = 0x00000004;
        c.T5 = 0x0000019F;
        mem.WriteU16(c.S3 + 0x0032, (ushort)0);
        mem.WriteU16(c.S3 + 0x0026, (ushort)c.V0);
        c.S3 = mem.ReadU32(c.S1 + 0x007C);
        c.A2 = 0x801D0000;
        c.A2 = c.A2 + 0x7004;
        // This node gets +0x1A = 0x11, +0x07 = 4 and +0x0E = 0x19F, and the low byte of 0x801D7004
        // goes to +0x0C and +0x24.
        mem.WriteU16(c.S3 + 0x001A, (ushort)c.T6);
        mem.WriteU8(c.S3 + 0x0007, (byte)c.T3);
        mem.WriteU16(c.S3 + 0x000E, (ushort)c.T5);
        c.V0 = mem.ReadU8(c.A2 + 0x0000);
        c.T1 = 0x00000018;
        mem.WriteU8(c.S3 + 0x0024, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x000C, (byte)c.V0);
        c.V0 = 0x801D0000;
        c.V0 = mem.ReadU32(c.V0 + 0x7008);
        c.V1 = 0x801D0000;
        c.V1 = mem.ReadU32(c.V1 + 0x7004);
        c.A0 = mem.ReadU8(c.A2 + 0x0000);
        c.T0 = 0x000000A0;
        mem.WriteU8(c.S3 + 0x0019, (byte)0);
        mem.WriteU8(c.S3 + 0x000D, (byte)0);
        mem.WriteU8(c.S3 + 0x0031, (byte)c.T1);
        mem.WriteU8(c.S3 + 0x0025, (byte)c.T1);
        // Half the difference 0x801D7008 − 0x801D7004 is rounded toward zero by adding the sign
        // bit before the arithmetic shift. Example: 0x31 − 0x10 = 33 gives 16, while a difference
        // of −3 becomes −2 and then −1.
        c.V0 = c.V0 - c.V1;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        c.A0 = c.A0 + c.V0;
        mem.WriteU8(c.S3 + 0x0030, (byte)c.A0);
        mem.WriteU8(c.S3 + 0x0018, (byte)c.A0);
        // The halfword fields use the same half difference. +0x08/+0x20 get 0x801D7004 plus 0x40
        // and +0x14/+0x2C get that plus the half difference. +0x0A/+0x16 are 0xA0 and +0x22/+0x2E
        // are 0xB8.
        c.A0 = mem.ReadU16(c.A2 + 0x0000);
        c.V0 = 0x801D0000;
        c.V0 = mem.ReadU32(c.V0 + 0x7008);
        c.V1 = 0x801D0000;
        c.V1 = mem.ReadU32(c.V1 + 0x7004);
        c.A3 = 0x000000B8;
        mem.WriteU16(c.S3 + 0x0016, (ushort)c.T0);
        mem.WriteU16(c.S3 + 0x000A, (ushort)c.T0);
        mem.WriteU16(c.S3 + 0x002E, (ushort)c.A3);
        mem.WriteU16(c.S3 + 0x0022, (ushort)c.A3);
        c.A1 = c.A0 + 0x40;
        c.V0 = c.V0 - c.V1;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        c.V0 = c.V0 + 0x40;
        c.A0 = c.A0 + c.V0;
        mem.WriteU16(c.S3 + 0x0020, (ushort)c.A1);
        mem.WriteU16(c.S3 + 0x0008, (ushort)c.A1);
        c.A1 = 0x801D0000;
        c.A1 = c.A1 + 0x701C;
        mem.WriteU16(c.S3 + 0x002C, (ushort)c.A0);
        mem.WriteU16(c.S3 + 0x0014, (ushort)c.A0);
        // Bytes +0x04–0x06, +0x10–0x12, +0x1C–0x1E and +0x28–0x2A all take the low byte of
        // 0x801D701C, then +0x26 = 0xC8 and +0x32 = 0x35.
        c.V0 = mem.ReadU8(c.A1 + 0x0000);
        c.T2 = 0x000000C8;
        mem.WriteU8(c.S3 + 0x001E, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x001D, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x001C, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x0006, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x0005, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x0004, (byte)c.V0);
        c.V0 = mem.ReadU8(c.A1 + 0x0000);
        c.T4 = 0x00000035;
        mem.WriteU16(c.S3 + 0x0026, (ushort)c.T2);
        mem.WriteU16(c.S3 + 0x0032, (ushort)c.T4);
        mem.WriteU8(c.S3 + 0x002A, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x0029, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x0028, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x0012, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x0011, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x0010, (byte)c.V0);
        // The next node runs from the half-difference point to 0x801D7008: its +0x0C/+0x24 and
        // +0x08/+0x20 get the values computed as the previous node's far ends, and its far ends
        // take 0x801D7008 itself (plus 0x40 for halfwords). T0–T6 still hold the constants set
        // earlier, so the shared fields repeat.
        c.S3 = mem.ReadU32(c.S3 + 0x0000);
        mem.WriteU8(c.S3 + 0x0007, (byte)c.T3);
        c.V0 = 0x801D0000;
        c.V0 = mem.ReadU32(c.V0 + 0x7008);
        c.V1 = 0x801D0000;
        c.V1 = mem.ReadU32(c.V1 + 0x7004);
        c.A0 = 0x801D0000;
        c.A0 = c.A0 + 0x7008;
        mem.WriteU16(c.S3 + 0x001A, (ushort)c.T6);
        mem.WriteU16(c.S3 + 0x000E, (ushort)c.T5);
        c.V0 = c.V0 - c.V1;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V1 = mem.ReadU8(c.A2 + 0x0000);
        c.V0 = (uint)((int)c.V0 >> 1);
        c.V1 = c.V1 + c.V0;
        mem.WriteU8(c.S3 + 0x0024, (byte)c.V1);
        mem.WriteU8(c.S3 + 0x000C, (byte)c.V1);
        c.V0 = mem.ReadU8(c.A0 + 0x0000);
        mem.WriteU8(c.S3 + 0x0019, (byte)0);
        mem.WriteU8(c.S3 + 0x000D, (byte)0);
        mem.WriteU8(c.S3 + 0x0031, (byte)c.T1);
        mem.WriteU8(c.S3 + 0x0025, (byte)c.T1);
        mem.WriteU8(c.S3 + 0x0030, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x0018, (byte)c.V0);
        c.V0 = 0x801D0000;
        c.V0 = mem.ReadU32(c.V0 + 0x7008);
        c.V1 = 0x801D0000;
        c.V1 = mem.ReadU32(c.V1 + 0x7004);
        c.V0 = c.V0 - c.V1;
        c.V1 = c.V0 >> 31;
        c.V0 = c.V0 + c.V1;
        c.V0 = (uint)((int)c.V0 >> 1);
        c.V1 = mem.ReadU16(c.A2 + 0x0000);
        c.V0 = c.V0 + 0x40;
        c.V1 = c.V1 + c.V0;
        mem.WriteU16(c.S3 + 0x0020, (ushort)c.V1);
        mem.WriteU16(c.S3 + 0x0008, (ushort)c.V1);
        c.V0 = mem.ReadU16(c.A0 + 0x0000);
        c.V0 = c.V0 + 0x40;
        mem.WriteU16(c.S3 + 0x002C, (ushort)c.V0);
        mem.WriteU16(c.S3 + 0x0014, (ushort)c.V0);
        mem.WriteU16(c.S3 + 0x0016, (ushort)c.T0);
        mem.WriteU16(c.S3 + 0x000A, (ushort)c.T0);
        mem.WriteU16(c.S3 + 0x002E, (ushort)c.A3);
        mem.WriteU16(c.S3 + 0x0022, (ushort)c.A3);
        c.V0 = mem.ReadU8(c.A1 + 0x0000);
        mem.WriteU8(c.S3 + 0x001E, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x001D, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x001C, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x0006, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x0005, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x0004, (byte)c.V0);
        // On this node, +0x10–0x12 and +0x28–0x2A take the byte at 0x801D7020 rather than
        // 0x801D701C, so its two sides can differ.
        c.V0 = 0x801D0000;
        c.V0 = mem.ReadU8(c.V0 + 0x7020);
        mem.WriteU16(c.S3 + 0x0026, (ushort)c.T2);
        mem.WriteU16(c.S3 + 0x0032, (ushort)c.T4);
        mem.WriteU8(c.S3 + 0x002A, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x0029, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x0028, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x0012, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x0011, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x0010, (byte)c.V0);
        // The next node uses only constants: +0x1A = 0x116, x-style halfwords 0x40 and 0xC0,
        // halfwords 0xA0 and 0xB8, and byte pairs 0/0x80 and 0/0x18.
        c.S3 = mem.ReadU32(c.S3 + 0x0000);
        c.V0 = 0x00000116;
        mem.WriteU16(c.S3 + 0x001A, (ushort)c.V0);
        c.V0 = 0x00000080; //128
        mem.WriteU8(c.S3 + 0x0030, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x0018, (byte)c.V0);
        c.V0 = 0x00000040; //64
        mem.WriteU8(c.S3 + 0x0007, (byte)c.T3);
        mem.WriteU8(c.S3 + 0x0024, (byte)0);
        mem.WriteU8(c.S3 + 0x000C, (byte)0);
        mem.WriteU8(c.S3 + 0x0019, (byte)0);
        mem.WriteU8(c.S3 + 0x000D, (byte)0);
        mem.WriteU8(c.S3 + 0x0031, (byte)c.T1);
        mem.WriteU8(c.S3 + 0x0025, (byte)c.T1);
        mem.WriteU16(c.S3 + 0x0020, (ushort)c.V0);
        mem.WriteU16(c.S3 + 0x0008, (ushort)c.V0);
        c.V0 = 0x000000C0;
        mem.WriteU16(c.S3 + 0x002C, (ushort)c.V0);
        mem.WriteU16(c.S3 + 0x0014, (ushort)c.V0);
        mem.WriteU16(c.S3 + 0x0016, (ushort)c.T0);
        mem.WriteU16(c.S3 + 0x000A, (ushort)c.T0);
        mem.WriteU16(c.S3 + 0x002E, (ushort)c.A3);
        mem.WriteU16(c.S3 + 0x0022, (ushort)c.A3);
        mem.WriteU16(c.S3 + 0x0026, (ushort)c.T2);
        mem.WriteU16(c.S3 + 0x0032, (ushort)0);
        // The sixth node's +0x1A follows S0 from the copied halfword: 0x100 when that halfword was
        // zero, 0x104 otherwise.
        c.S3 = mem.ReadU32(c.S3 + 0x0000);
        mem.WriteU8(c.S3 + 0x0007, (byte)c.T3);
        if (c.S0 == 0)
        {
            mem.WriteU16(c.S3 + 0x001A, (ushort)c.S2);
        }
        else
        {
            c.V0 = 0x00000104;
            mem.WriteU16(c.S3 + 0x001A, (ushort)c.V0);
        }

        c.V0 = 0x00000040;
        mem.WriteU8(c.S3 + 0x0024, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x000C, (byte)c.V0);
        c.V0 = 0x000000C0;
        mem.WriteU8(c.S3 + 0x0030, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x0018, (byte)c.V0);
        c.V0 = 0x000000A0;
        mem.WriteU8(c.S3 + 0x0019, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x000D, (byte)c.V0);
        c.V0 = 0x000000B8;
        mem.WriteU8(c.S3 + 0x0031, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x0025, (byte)c.V0);
        // S1 is reused for the constant 0xC6, so no entity field can be read after this point. S0
        // and S2 also become the constants 0x18 and 0x31.
        c.V0 = 0x00000080;
        c.S0 = 0x00000018;
        c.S1 = 0x000000C6;
        c.S2 = 0x00000031;
        mem.WriteU16(c.S3 + 0x0020, (ushort)0);
        mem.WriteU16(c.S3 + 0x0008, (ushort)0);
        mem.WriteU16(c.S3 + 0x002C, (ushort)c.V0);
        mem.WriteU16(c.S3 + 0x0014, (ushort)c.V0);
        mem.WriteU16(c.S3 + 0x0016, (ushort)0);
        mem.WriteU16(c.S3 + 0x000A, (ushort)0);
        mem.WriteU16(c.S3 + 0x002E, (ushort)c.S0);
        mem.WriteU16(c.S3 + 0x0022, (ushort)c.S0);
        mem.WriteU16(c.S3 + 0x0026, (ushort)c.S1);
        mem.WriteU16(c.S3 + 0x0032, (ushort)c.S2);
        // This node gets +0x07 = 3 and is passed to func_us_801C0E98 before its other fields are
        // set. The writes after the call use S0 and S1 as set before it. Its +0x08/+0x20 and
        // +0x14/+0x2C come from the halfwords at 0x801D700C and 0x801D7010.
        c.S3 = mem.ReadU32(c.S3 + 0x0000);
        c.V0 = 0x00000003;
        c.A0 = c.S3;
        mem.WriteU8(c.S3 + 0x0007, (byte)c.V0);
        c.RA = 0x801C1850;
        func_us_801C0E98(c, m);
        c.T0 = 0x00000001;
        c.A3 = 0x00000080;
        c.V0 = 0x801D0000;
        c.V0 = mem.ReadU16(c.V0 + 0x700C);
        c.V1 = 0x801D0000;
        c.V1 = mem.ReadU16(c.V1 + 0x7010);
        c.A2 = 0x00000018;
        mem.WriteU16(c.S3 + 0x0016, (ushort)0);
        mem.WriteU16(c.S3 + 0x000A, (ushort)0);
        mem.WriteU16(c.S3 + 0x002E, (ushort)c.S0);
        mem.WriteU16(c.S3 + 0x0022, (ushort)c.S0);
        mem.WriteU16(c.S3 + 0x0026, (ushort)c.S1);
        mem.WriteU16(c.S3 + 0x0032, (ushort)0);
        mem.WriteU16(c.S3 + 0x0020, (ushort)c.V0);
        mem.WriteU16(c.S3 + 0x0008, (ushort)c.V0);
        mem.WriteU16(c.S3 + 0x002C, (ushort)c.V1);
        mem.WriteU16(c.S3 + 0x0014, (ushort)c.V1);
        // This node gets +0x07 = 1, bytes 0x80 and 0x18 at +0x0C/+0x0D, zero at +0x08, +0x0A and
        // +0x04–0x06, and +0x26 = 0xC6.
        c.S3 = mem.ReadU32(c.S3 + 0x0000);
        c.V0 = 0x00000004;
        mem.WriteU8(c.S3 + 0x0007, (byte)c.T0);
        mem.WriteU8(c.S3 + 0x000C, (byte)c.A3);
        mem.WriteU8(c.S3 + 0x000D, (byte)c.A2);
        mem.WriteU16(c.S3 + 0x0008, (ushort)0);
        mem.WriteU16(c.S3 + 0x000A, (ushort)0);
        mem.WriteU8(c.S3 + 0x0006, (byte)0);
        mem.WriteU8(c.S3 + 0x0005, (byte)0);
        mem.WriteU8(c.S3 + 0x0004, (byte)0);
        mem.WriteU16(c.S3 + 0x0026, (ushort)c.S1);
        mem.WriteU16(c.S3 + 0x0032, (ushort)0);
        // This node runs from 0x801D6FFC to 0x801D7000, using their low halfword plus 0x40 and
        // their low byte, with +0x0E = 0x19C. Its byte groups take 0x801D7014 on one side and
        // 0x801D7018 on the other.
        c.S3 = mem.ReadU32(c.S3 + 0x0000);
        c.V1 = 0x801D0000;
        c.V1 = c.V1 + 0x6FFC;
        mem.WriteU8(c.S3 + 0x0007, (byte)c.V0);
        c.V0 = 0x00000011;
        mem.WriteU16(c.S3 + 0x001A, (ushort)c.V0);
        c.V0 = 0x0000019C;
        mem.WriteU16(c.S3 + 0x000E, (ushort)c.V0);
        c.V0 = mem.ReadU8(c.V1 + 0x0000);
        c.A0 = 0x801D0000;
        c.A0 = c.A0 + 0x7000;
        mem.WriteU8(c.S3 + 0x0024, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x000C, (byte)c.V0);
        c.V0 = mem.ReadU8(c.A0 + 0x0000);
        mem.WriteU8(c.S3 + 0x0030, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x0018, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x0019, (byte)0);
        mem.WriteU8(c.S3 + 0x000D, (byte)0);
        mem.WriteU8(c.S3 + 0x0031, (byte)c.A2);
        mem.WriteU8(c.S3 + 0x0025, (byte)c.A2);
        c.V0 = mem.ReadU16(c.V1 + 0x0000);
        c.A1 = 0x000000A0;
        c.V0 = c.V0 + 0x40;
        mem.WriteU16(c.S3 + 0x0020, (ushort)c.V0);
        mem.WriteU16(c.S3 + 0x0008, (ushort)c.V0);
        c.A0 = mem.ReadU16(c.A0 + 0x0000);
        c.V0 = 0x801D0000;
        c.V0 = mem.ReadU8(c.V0 + 0x7014);
        c.V1 = 0x000000B8;
        mem.WriteU16(c.S3 + 0x002E, (ushort)c.V1);
        mem.WriteU16(c.S3 + 0x0022, (ushort)c.V1);
        c.V1 = 0x000000C4;
        mem.WriteU16(c.S3 + 0x0016, (ushort)c.A1);
        mem.WriteU16(c.S3 + 0x000A, (ushort)c.A1);
        mem.WriteU16(c.S3 + 0x0026, (ushort)c.V1);
        mem.WriteU8(c.S3 + 0x001E, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x001D, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x001C, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x0006, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x0005, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x0004, (byte)c.V0);
        c.V0 = 0x00000055;
        mem.WriteU16(c.S3 + 0x0032, (ushort)c.V0);
        c.V0 = 0x801D0000;
        c.V0 = mem.ReadU8(c.V0 + 0x7018);
        c.A0 = c.A0 + 0x00000040;
        mem.WriteU16(c.S3 + 0x002C, (ushort)c.A0);
        mem.WriteU16(c.S3 + 0x0014, (ushort)c.A0);
        mem.WriteU8(c.S3 + 0x002A, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x0029, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x0028, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x0012, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x0011, (byte)c.V0);
        mem.WriteU8(c.S3 + 0x0010, (byte)c.V0);
        // The last node repeats the earlier +0x07 = 1 layout, but with +0x08 = 0x40, +0x0A = 0xA0,
        // +0x26 = 0xC4 and +0x32 = 0x31.
        c.S3 = mem.ReadU32(c.S3 + 0x0000);
        c.V0 = 0x00000040;
        mem.WriteU8(c.S3 + 0x0007, (byte)c.T0);
        mem.WriteU8(c.S3 + 0x000C, (byte)c.A3);
        mem.WriteU8(c.S3 + 0x000D, (byte)c.A2);
        mem.WriteU16(c.S3 + 0x0008, (ushort)c.V0);
        mem.WriteU16(c.S3 + 0x000A, (ushort)c.A1);
        mem.WriteU8(c.S3 + 0x0006, (byte)0);
        mem.WriteU8(c.S3 + 0x0005, (byte)0);
        mem.WriteU8(c.S3 + 0x0004, (byte)0);
        mem.WriteU16(c.S3 + 0x0026, (ushort)c.V1);
        mem.WriteU16(c.S3 + 0x0032, (ushort)c.S2);
    // Every path ends here: RA and S0–S3 are restored from the stack and the 0x90 bytes are
    // released.
    loc_exit:
        c.RA = mem.ReadU32(c.SP + 0x88);
        c.S3 = mem.ReadU32(c.SP + 0x84);
        c.S2 = mem.ReadU32(c.SP + 0x80);
        c.S1 = mem.ReadU32(c.SP + 0x7C);
        c.S0 = mem.ReadU32(c.SP + 0x78);
        c.SP = c.SP + 0x90;
    }
}
