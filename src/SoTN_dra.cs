using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dra
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DebugShowWaitInfo_dra(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // Loads the display record pointer kept at 0x8006C37C (0x80070000 - 0x3C84).
        c.V0 = 0x80070000;
        c.V0 = mem.ReadU32((uint)(c.V0 + -0x3c84u));
        c.SP = (uint)(c.SP + -0x18u);
        mem.WriteU32(c.SP + 0x10, c.RA);
        // Replaces the global with the word at offset 0 of the current record, so each call moves
        // to the record that word links to; every later read of the global, here and in the
        // callers, sees the new one.
        c.V0 = mem.ReadU32(c.V0);
        c.At = 0x80070000;
        mem.WriteU32((uint)(c.At + -0x3c84u), c.V0);
        // FntPrint gets the caller's A0 unchanged, so the message passed in, the file name when
        // called from DebugInputWait_dra, is queued every frame.
        c.RA = 0x800e23bcu;
        SoTN_main.FntPrint(c, m);
        c.V0 = 0x80130000;
        // The counter at 0x80136300 is incremented every call, but the test uses the value from
        // before the increment. Bit 2 therefore shows the string at 0x800DB3B4 for four calls and
        // hides it for four: old values 4 to 7 print it, and 8 to 11 do not.
        c.V0 = mem.ReadU32(c.V0 + 0x6300);
        c.V1 = c.V0 + 1u;
        c.V0 = c.V0 & 4u;
        c.At = 0x80130000;
        mem.WriteU32(c.At + 0x6300, c.V1);
        if (c.V0 != 0)
        {
            c.A0 = 0x800e0000;
            c.A0 = (uint)(c.A0 + -0x4c4cu);
            c.RA = 0x800e23f0u;
            SoTN_main.FntPrint(c, m);
        }
        // DrawSync(0) waits for drawing to end and VSync(0) for the vertical blank, so the new
        // environments are installed between frames.
        c.A0 = 0x0u;
        c.RA = 0x800e23f8u;
        SoTN_main.DrawSync(c, m);
        c.A0 = 0x0u;
        c.RA = 0x800e2400u;
        SoTN_main.VSync(c, m);
        // Offset 4 of the record is passed as the drawing environment and offset 0x60 as the
        // display environment.
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32((uint)(c.A0 + -0x3c84u));
        c.A0 = c.A0 + 0x4u;
        c.RA = 0x800e2410u;
        SoTN_main.PutDrawEnv(c, m);
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32((uint)(c.A0 + -0x3c84u));
        c.A0 = c.A0 + 0x60u;
        c.RA = 0x800e2420u;
        SoTN_main.PutDispEnv(c, m);
        // FntFlush(-1) draws the text queued by the FntPrint calls above.
        c.A0 = 0xffffffffu;
        c.RA = 0x800e2428u;
        SoTN_main.FntFlush(c, m);
        c.RA = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18u;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DebugInputWait_dra(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // S0 keeps the message across the loops because every call overwrites A0.
        c.SP = (uint)(c.SP + -0x18u);
        mem.WriteU32(c.SP + 0x10, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 0x14, c.RA);
        // First loop: while PadRead(0) returns nonzero, redraw, so a button still held from the
        // triggering press cannot end the wait. If nothing is held on entry, it breaks at once
        // without drawing.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = 0x0u;
            c.RA = 0x800e2450u;
            SoTN_main.PadRead(c, m);
            if (c.V0 == 0) break;
            c.A0 = c.S0;
            c.RA = 0x800e2460u;
            DebugShowWaitInfo_dra(c, m);
        }
        // Second loop: redraw until PadRead returns nonzero, so only the next press after
        // everything was released ends the wait.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.A0 = 0x0u;
            c.RA = 0x800e2470u;
            SoTN_main.PadRead(c, m);
            if (c.V0 != 0) break;
            c.A0 = c.S0;
            c.RA = 0x800e2480u;
            DebugShowWaitInfo_dra(c, m);
        }
        c.RA = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x18u;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DebugCaptureScreen(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        c.V0 = 0x80090000;
        // Gate: bit 0x100 of the halfword at 0x8009749C and then bit 0x1000 of the halfword at
        // 0x80097498 must both be set. Otherwise the method only restores registers and returns.
        c.V0 = mem.ReadU16(c.V0 + 0x749c);
        // The 0x268-byte frame holds the 22-byte name at SP+0x10, the 54-byte BMP header at
        // SP+0x110, the 48-byte pixel batch at SP+0x210, and the saved registers from SP+0x248 up.
        c.SP = (uint)(c.SP + -0x268u);
        mem.WriteU32(c.SP + 0x264, c.RA);
        mem.WriteU32(c.SP + 0x260, c.S6);
        mem.WriteU32(c.SP + 0x25c, c.S5);
        mem.WriteU32(c.SP + 0x258, c.S4);
        mem.WriteU32(c.SP + 0x254, c.S3);
        mem.WriteU32(c.SP + 0x250, c.S2);
        mem.WriteU32(c.SP + 0x24c, c.S1);
        c.V0 = c.V0 & 256u;
        if (c.V0 == 0)
        {
            mem.WriteU32(c.SP + 0x248, c.S0);
        }
        else
        {
            mem.WriteU32(c.SP + 0x248, c.S0);
            c.V0 = 0x80090000;
            c.V0 = mem.ReadU16(c.V0 + 0x7498);
            c.V0 = c.V0 & 4096u;
            if (c.V0 == 0)
            {
                c.A1 = 0x80200000;
            }
            else
            {
                c.A1 = 0x80200000;
                c.S1 = 0x0u;
                c.A0 = 0x80070000;
                // StoreImage copies the rectangle at offset 0x60 of the current record into memory
                // at A1 = 0x80200000. DrawSync(0) then waits for that transfer before any pixel is
                // read.
                c.A0 = mem.ReadU32((uint)(c.A0 + -0x3c84u));
                c.S0 = c.SP + 0x10;
                c.A0 = c.A0 + 0x60u;
                c.RA = 0x800e2500u;
                SoTN_main.StoreImage(c, m);
                c.A0 = 0x0u;
                c.RA = 0x800e2508u;
                SoTN_main.DrawSync(c, m);
                c.V0 = 0x51eb0000;
                while (true)
                {
                    Interrupts.Poll(c, m);
                    // 0x51EB851F and 0x66666667 are reciprocal multipliers: the high word shifted
                    // right by 5 gives S1/100, and shifted right by 2 gives S1/10. A3 = S1>>31 is
                    // subtracted so both round toward zero.
                    c.V0 = c.V0 | 0x851f;
                    long hundreds = (long)(int)c.S1 * (long)(int)c.V0;
                    c.LO = (uint)hundreds;
                    c.HI = (uint)(hundreds >> 32);
                    c.V0 = 0x66660000;
                    c.V1 = c.HI;
                    c.V0 = c.V0 | 0x6667;
                    c.A3 = (uint)((int)c.S1 >> 31);
                    long tens = (long)(int)c.S1 * (long)(int)c.V0;
                    c.LO = (uint)tens;
                    c.HI = (uint)(tens >> 32);
                    // Copies the 22-byte name template at 0x800DB3B8 fresh on each pass, so digits
                    // added on earlier passes never pile up.
                    c.A2 = 0x800e0000;
                    c.A2 = (uint)(c.A2 + -0x4c48u);
                    c.V0 = mem.ReadU32(c.A2);
                    c.A0 = mem.ReadU32(c.A2 + 0x4);
                    c.A1 = mem.ReadU32(c.A2 + 0x8);
                    mem.WriteU32(c.SP + 0x10, c.V0);
                    mem.WriteU32(c.SP + 0x14, c.A0);
                    mem.WriteU32(c.SP + 0x18, c.A1);
                    c.V0 = mem.ReadU32(c.A2 + 0xc);
                    c.A0 = mem.ReadU32(c.A2 + 0x10);
                    c.A1 = (uint)(short)mem.ReadU16(c.A2 + 0x14);
                    mem.WriteU32(c.SP + 0x1c, c.V0);
                    mem.WriteU32(c.SP + 0x20, c.A0);
                    mem.WriteU16(c.SP + 0x24, (ushort)c.A1);
                    c.A0 = c.S0;
                    c.A1 = 0x1u;
                    // The three digits are added to the template bytes at name offsets 14, 15 and
                    // 16. For S1 = 123: hundreds 123/100 = 1, tens 12 - 1*10 = 2, ones 123 - 12*10
                    // = 3.
                    c.V1 = (uint)((int)c.V1 >> 0x5);
                    c.V0 = mem.ReadU8(c.SP + 0x1e);
                    c.V1 = c.V1 - c.A3;
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU8(c.SP + 0x1e, (byte)c.V0);
                    c.V0 = c.V1 << 2;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 1;
                    c.V1 = mem.ReadU8(c.SP + 0x1f);
                    c.A2 = c.HI;
                    c.A2 = (uint)((int)c.A2 >> 0x2);
                    c.A2 = c.A2 - c.A3;
                    c.V0 = c.A2 - c.V0;
                    c.V1 = c.V1 + c.V0;
                    c.V0 = c.A2 << 2;
                    c.V0 = c.V0 + c.A2;
                    c.V0 = c.V0 << 1;
                    mem.WriteU8(c.SP + 0x1f, (byte)c.V1);
                    c.V1 = mem.ReadU8(c.SP + 0x20);
                    c.V0 = c.S1 - c.V0;
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU8(c.SP + 0x20, (byte)c.V1);
                    c.RA = 0x800e25c4u;
                    // open(name, 1): a negative result means the name is free, so the loop stops
                    // with A0 still on the name. Otherwise the handle is closed and the next
                    // number is tried.
                    SoTN_main.open(c, m);
                    c.S4 = c.V0;
                    if ((int)c.S4 < 0)
                    {
                        c.A0 = c.S0;
                        break;
                    }
                    c.A0 = c.S0;
                    c.A0 = c.S4;
                    c.RA = 0x800e25d8u;
                    SoTN_main.close(c, m);
                    c.S1 = c.S1 + 0x1u;
                    // Past 999 the search stops and keeps the last name built, number 999, which
                    // is then opened below.
                    c.V0 = (uint)((int)c.S1 < 1000 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x51eb0000;
                        c.A0 = c.S0;
                        break;
                    }
                    c.V0 = 0x51eb0000;
                }
                // Opens the chosen name again with mode 0x200; S4 holds this handle for every
                // write and the final close.
                c.A1 = 0x200u;
                c.RA = 0x800e25f4u;
                SoTN_main.open(c, m);
                c.S4 = c.V0;
                if ((int)c.S4 < 0)
                {
                    // On open failure, the string at 0x800DB3D0 is printed with the name as its
                    // argument, and nothing is written.
                    c.S1 = 0x35u;
                    c.A0 = 0x800e0000;
                    c.A0 = (uint)(c.A0 + -0x4c30u);
                    c.A1 = c.S0;
                    c.RA = 0x800e2610u;
                    SoTN_main.FntPrint(c, m);
                }
                else
                {
                    c.S1 = 0x35u;
                    c.V0 = 0x80070000;
                    c.V0 = mem.ReadU32((uint)(c.V0 + -0x3c84u));
                    c.V1 = c.SP + 0x145;
                    // Width (S3) and height (S0) are read as signed halfwords at offsets 0x64 and
                    // 0x66, the size fields of the rectangle passed to StoreImage.
                    c.S3 = (uint)(short)mem.ReadU16(c.V0 + 0x64u);
                    c.S0 = (uint)(short)mem.ReadU16(c.V0 + 0x66u);
                    // Clears 54 bytes from SP+0x145 down to SP+0x110. S1 counts 53 down past 0 and
                    // writes once per value, so every header field not set below is zero.
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        mem.WriteU8(c.V1, (byte)0x0u);
                        c.S1 = c.S1 - 0x1u;
                        if ((int)c.S1 < 0) break;
                        c.V1 = c.V1 - 0x1u;
                    }
                    c.V1 = c.V1 - 0x1u;
                    c.A0 = c.S3;
                    c.V0 = 0x42u;
                    long pixelCount = (long)(int)c.S3 * (long)(int)c.S0;
                    c.LO = (uint)pixelCount;
                    c.HI = (uint)(pixelCount >> 32);
                    // Fills the BMP file and info headers: signature 0x42 0x4D, pixel data offset
                    // 0x36 at byte 10, header size 40 at byte 14, one plane at byte 26, and 24
                    // bits per pixel at byte 28.
                    mem.WriteU8(c.SP + 0x110, (byte)c.V0);
                    c.V0 = 0x4du;
                    mem.WriteU8(c.SP + 0x111, (byte)c.V0);
                    c.V0 = 0x36u;
                    mem.WriteU8(c.SP + 0x11a, (byte)c.V0);
                    c.V0 = 0x28u;
                    mem.WriteU8(c.SP + 0x11e, (byte)c.V0);
                    c.V0 = 0x1u;
                    mem.WriteU8(c.SP + 0x12a, (byte)c.V0);
                    c.V0 = 0x18u;
                    mem.WriteU8(c.SP + 0x12c, (byte)c.V0);
                    mem.WriteU8(c.SP + 0x122, (byte)c.S3);
                    // The file size at bytes 2 to 5 is width*height*3 + 0x36, stored
                    // little-endian; a 320x240 rectangle gives 230400 + 54 = 230454.
                    c.V1 = c.LO;
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 + 0x36u;
                    c.V1 = c.V0 >> 0x8;
                    mem.WriteU8(c.SP + 0x113, (byte)c.V1);
                    c.V1 = c.V0 >> 0x10;
                    mem.WriteU8(c.SP + 0x112, (byte)c.V0);
                    c.V0 = c.V0 >> 0x18;
                    mem.WriteU8(c.SP + 0x114, (byte)c.V1);
                    // Width (bytes 18 and 19) and height (bytes 22 and 23) each store the low byte
                    // and value>>8. For negative values 0xFF is added first, so the arithmetic
                    // shift rounds toward zero like a division by 256. Higher bytes keep the zero
                    // from the clear.
                    if ((int)c.S3 >= 0)
                    {
                        mem.WriteU8(c.SP + 0x115, (byte)c.V0);
                    }
                    else
                    {
                        mem.WriteU8(c.SP + 0x115, (byte)c.V0);
                        c.A0 = c.S3 + 0xffu;
                    }
                    c.V1 = c.S0;
                    c.V0 = (uint)((int)c.A0 >> 0x8);
                    mem.WriteU8(c.SP + 0x123, (byte)c.V0);
                    if ((int)c.S0 >= 0)
                    {
                        mem.WriteU8(c.SP + 0x126, (byte)c.S0);
                    }
                    else
                    {
                        mem.WriteU8(c.SP + 0x126, (byte)c.S0);
                        c.V1 = c.S0 + 0xffu;
                    }
                    c.V0 = (uint)((int)c.V1 >> 0x8);
                    mem.WriteU8(c.SP + 0x127, (byte)c.V0);
                    c.A0 = c.S4;
                    c.A1 = c.SP + 0x110;
                    c.A2 = 0x36u;
                    c.RA = 0x800e26dcu;
                    // Writes the 54-byte header; a negative result skips all pixels and ends at
                    // the write-failure message.
                    SoTN_main.write(c, m);
                    bool writeFailed = (int)c.V0 < 0;
                    if (writeFailed)
                    {
                        c.A3 = 0x0u;
                    }
                    else
                    {
                        // A3 counts pixels in the batch buffer and is not reset per row, so
                        // batches run across row boundaries.
                        c.A3 = 0x0u;
                        c.A1 = c.SP + 0x210;
                        // Rows go from height-1 down to 0 because BMP stores the bottom row first.
                        // S2 is the row's first pixel index, S1*width, and drops by width per row.
                        // A height of 0 or less skips every row.
                        c.S1 = c.S0 - 0x1u;
                        if ((int)c.S1 < 0)
                        {
                            c.S6 = 0x80200000;
                        }
                        else
                        {
                            c.S6 = 0x80200000;
                            long rowStart = (long)(int)c.S1 * (long)(int)c.S3;
                            c.LO = (uint)rowStart;
                            c.HI = (uint)(rowStart >> 32);
                            c.S5 = c.A1;
                            c.S2 = c.LO;
                            while (true)
                            {
                                Interrupts.Poll(c, m);
                                // A width of 0 or less adds nothing for the row.
                                if ((int)c.S3 <= 0)
                                {
                                    c.S0 = 0x0u;
                                }
                                else
                                {
                                    c.S0 = 0x0u;
                                    c.V0 = c.S0 + c.S2;
                                    while (true)
                                    {
                                        Interrupts.Poll(c, m);
                                        // Reads the 16-bit pixel at 0x80200000 + 2*(S2+S0).
                                        c.V0 = c.V0 << 1;
                                        c.V0 = c.V0 + c.S6;
                                        c.A0 = mem.ReadU16(c.V0);
                                        c.A3 = c.A3 + 0x1u;
                                        c.V1 = c.A0 & 0xffffu;
                                        // Expands the 5-bit fields at bits 10-14, 5-9 and 0-4 to
                                        // bytes by scaling each by 8, written in that order. For
                                        // example, 0x7FFF gives F8 F8 F8 and 0x001F gives 00 00
                                        // F8.
                                        c.V0 = c.V1 >> 0x7;
                                        c.V0 = c.V0 & 248u;
                                        mem.WriteU8(c.A1, (byte)c.V0);
                                        c.A1 = c.A1 + 0x1u;
                                        c.V1 = c.V1 >> 0x2;
                                        c.V1 = c.V1 & 248u;
                                        mem.WriteU8(c.A1, (byte)c.V1);
                                        c.A1 = c.A1 + 0x1u;
                                        c.A0 = c.A0 & 31u;
                                        c.A0 = c.A0 << 3;
                                        mem.WriteU8(c.A1, (byte)c.A0);
                                        c.V0 = 0x10u;
                                        // After 16 pixels the 48-byte batch is written to S4 and
                                        // A1 rewinds to SP+0x210. A negative result sets
                                        // writeFailed and leaves both loops.
                                        if (c.A3 != c.V0)
                                        {
                                            c.A1 = c.A1 + 0x1u;
                                        }
                                        else
                                        {
                                            c.A1 = c.A1 + 0x1u;
                                            c.A0 = c.S4;
                                            c.A1 = c.S5;
                                            c.A2 = 0x30u;
                                            c.RA = 0x800e2768u;
                                            SoTN_main.write(c, m);
                                            if ((int)c.V0 < 0)
                                            {
                                                c.A3 = 0x0u;
                                                writeFailed = true;
                                                break;
                                            }
                                            c.A3 = 0x0u;
                                            c.A1 = c.S5;
                                        }
                                        c.S0 = c.S0 + 0x1u;
                                        c.V0 = (uint)((int)c.S0 < (int)c.S3 ? 1 : 0);
                                        if (c.V0 == 0) break;
                                        c.V0 = c.S0 + c.S2;
                                    }
                                    if (writeFailed) break;
                                    c.V0 = c.S0 + c.S2;
                                }
                                c.S1 = c.S1 - 0x1u;
                                if ((int)c.S1 < 0) break;
                                c.S2 = c.S2 - c.S3;
                            }
                            if (!writeFailed)
                            {
                                c.S2 = c.S2 - c.S3;
                            }
                        }
                        // Writes whatever partial batch remains, A3*3 bytes; a 320x240 rectangle
                        // holds a multiple of 16 pixels and leaves none.
                        if (!writeFailed)
                        {
                            if (c.A3 == 0)
                            {
                                c.A0 = c.S4;
                            }
                            else
                            {
                                c.A0 = c.S4;
                                c.A1 = c.SP + 0x210;
                                c.A2 = c.A3 << 1;
                                c.A2 = c.A2 + c.A3;
                                c.RA = 0x800e27a8u;
                                SoTN_main.write(c, m);
                                writeFailed = (int)c.V0 < 0;
                            }
                        }
                        if (!writeFailed)
                        {
                            // Closes the file; only if close succeeds does DebugInputWait_dra show
                            // the name at SP+0x10 and block until a fresh press.
                            c.A0 = c.S4;
                            c.RA = 0x800e27b8u;
                            SoTN_main.close(c, m);
                            if ((int)c.V0 >= 0)
                            {
                                c.A0 = c.SP + 0x10;
                                c.RA = 0x800e27f8u;
                                DebugInputWait_dra(c, m);
                            }
                            else
                            {
                                // A failed close prints the string at 0x800DB3E4 instead.
                                c.A0 = 0x800e0000;
                                c.A0 = (uint)(c.A0 + -0x4c1cu);
                                c.RA = 0x800e27d0u;
                                SoTN_main.FntPrint(c, m);
                            }
                        }
                    }
                    // A failed header, batch or tail write ends here and prints the string at
                    // 0x800DB3DC.
                    if (writeFailed)
                    {
                        c.A0 = 0x800e0000;
                        c.A0 = (uint)(c.A0 + -0x4c24u);
                        c.RA = 0x800e27e8u;
                        SoTN_main.FntPrint(c, m);
                    }
                }
            }
        }
        // Restores RA and S0-S6 on every path, including the early return when the gate fails.
        c.RA = mem.ReadU32(c.SP + 0x264);
        c.S6 = mem.ReadU32(c.SP + 0x260);
        c.S5 = mem.ReadU32(c.SP + 0x25c);
        c.S4 = mem.ReadU32(c.SP + 0x258);
        c.S3 = mem.ReadU32(c.SP + 0x254);
        c.S2 = mem.ReadU32(c.SP + 0x250);
        c.S1 = mem.ReadU32(c.SP + 0x24c);
        c.S0 = mem.ReadU32(c.SP + 0x248);
        c.SP = c.SP + 0x268u;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void DebugCaptureVideo(CpuContext c, IMemory m)
    {
        PSMemory mem = (PSMemory)m;
        // The 0x248-byte frame holds the name at SP+0x10, the 32-byte pixel batch at SP+0x210, and
        // the saved registers from SP+0x230 up.
        c.SP = (uint)(c.SP + -0x248u);
        mem.WriteU32(c.SP + 0x234, c.S1);
        c.S1 = 0x0u;
        c.A1 = 0x3u;
        c.A0 = 0x80040000;
        c.A0 = (uint)(c.A0 + -0x3608u);
        mem.WriteU32(c.SP + 0x244, c.RA);
        mem.WriteU32(c.SP + 0x240, c.S4);
        mem.WriteU32(c.SP + 0x23c, c.S3);
        mem.WriteU32(c.SP + 0x238, c.S2);
        mem.WriteU32(c.SP + 0x230, c.S0);
        bool sequenceEntered = true;
        // Compares the four words from 0x8003C9F8 with A1 - S1, that is 3, 2, 1, 0. Any mismatch
        // clears sequenceEntered, and the method then only restores registers.
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V1 = mem.ReadU32(c.A0);
            c.V0 = c.A1 - c.S1;
            if (c.V1 != c.V0)
            {
                c.S1 = c.S1 + 0x1u;
                sequenceEntered = false;
                break;
            }
            c.S1 = c.S1 + 0x1u;
            c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
            if (c.V0 == 0) break;
            c.A0 = c.A0 + 0x4u;
        }
        if (sequenceEntered)
        {
            bool capture = false;
            bool printError = false;
            c.A0 = c.A0 + 0x4u;
            c.V0 = 0x80130000;
            // The word at 0x801362D8 is a recording flag: zero means no file is open, and nonzero
            // means the handle at 0x80136304 is in use.
            c.V0 = mem.ReadU32(c.V0 + 0x62d8);
            if (c.V0 == 0)
            {
                c.V0 = 0x80090000;
                c.V0 = mem.ReadU16(c.V0 + 0x7494);
                c.V0 = c.V0 & 16u;
                // While idle, bit 0x10 of the halfword at 0x80097494 starts a recording; if it is
                // clear, this call does nothing.
                if (c.V0 == 0)
                {
                    c.S1 = 0x0u;
                }
                else
                {
                    c.S1 = 0x0u;
                    c.S0 = c.SP + 0x10;
                    c.V0 = 0x51eb0000;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = c.V0 | 0x851f;
                        long hundreds = (long)(int)c.S1 * (long)(int)c.V0;
                        c.LO = (uint)hundreds;
                        c.HI = (uint)(hundreds >> 32);
                        c.V0 = 0x66660000;
                        c.V1 = c.HI;
                        c.V0 = c.V0 | 0x6667;
                        c.A3 = (uint)((int)c.S1 >> 31);
                        long tens = (long)(int)c.S1 * (long)(int)c.V0;
                        c.LO = (uint)tens;
                        c.HI = (uint)(tens >> 32);
                        // Same 0 to 999 name search as DebugCaptureScreen, but with the template
                        // at 0x800DB3F0. Each probe's open result is also stored in the handle
                        // global.
                        c.A2 = 0x800e0000;
                        c.A2 = (uint)(c.A2 + -0x4c10u);
                        c.V0 = mem.ReadU32(c.A2);
                        c.A0 = mem.ReadU32(c.A2 + 0x4);
                        c.A1 = mem.ReadU32(c.A2 + 0x8);
                        mem.WriteU32(c.SP + 0x10, c.V0);
                        mem.WriteU32(c.SP + 0x14, c.A0);
                        mem.WriteU32(c.SP + 0x18, c.A1);
                        c.V0 = mem.ReadU32(c.A2 + 0xc);
                        c.A0 = mem.ReadU32(c.A2 + 0x10);
                        c.A1 = (uint)(short)mem.ReadU16(c.A2 + 0x14);
                        mem.WriteU32(c.SP + 0x1c, c.V0);
                        mem.WriteU32(c.SP + 0x20, c.A0);
                        mem.WriteU16(c.SP + 0x24, (ushort)c.A1);
                        c.A0 = c.S0;
                        c.A1 = 0x1u;
                        c.V1 = (uint)((int)c.V1 >> 0x5);
                        c.V0 = mem.ReadU8(c.SP + 0x1e);
                        c.V1 = c.V1 - c.A3;
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU8(c.SP + 0x1e, (byte)c.V0);
                        c.V0 = c.V1 << 2;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 1;
                        c.V1 = mem.ReadU8(c.SP + 0x1f);
                        c.A2 = c.HI;
                        c.A2 = (uint)((int)c.A2 >> 0x2);
                        c.A2 = c.A2 - c.A3;
                        c.V0 = c.A2 - c.V0;
                        c.V1 = c.V1 + c.V0;
                        c.V0 = c.A2 << 2;
                        c.V0 = c.V0 + c.A2;
                        c.V0 = c.V0 << 1;
                        mem.WriteU8(c.SP + 0x1f, (byte)c.V1);
                        c.V1 = mem.ReadU8(c.SP + 0x20);
                        c.V0 = c.S1 - c.V0;
                        c.V1 = c.V1 + c.V0;
                        mem.WriteU8(c.SP + 0x20, (byte)c.V1);
                        c.RA = 0x800e2958u;
                        SoTN_main.open(c, m);
                        c.At = 0x80130000;
                        mem.WriteU32(c.At + 0x6304u, c.V0);
                        if ((int)c.V0 < 0)
                        {
                            c.A0 = c.S0;
                            break;
                        }
                        c.A0 = c.S0;
                        c.A0 = c.V0;
                        c.RA = 0x800e2970u;
                        SoTN_main.close(c, m);
                        c.S1 = c.S1 + 0x1u;
                        c.V0 = (uint)((int)c.S1 < 1000 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.V0 = 0x51eb0000;
                            c.A0 = c.S0;
                            break;
                        }
                        c.V0 = 0x51eb0000;
                    }
                    c.A1 = 0x200u;
                    c.RA = 0x800e298cu;
                    // Opens the chosen name with mode 0x200. On success the flag is set and the
                    // first frame is captured in this same call. On failure the name is printed
                    // with the string at 0x800DB3D0 and the flag stays zero.
                    SoTN_main.open(c, m);
                    c.At = 0x80130000;
                    mem.WriteU32(c.At + 0x6304u, c.V0);
                    if ((int)c.V0 >= 0)
                    {
                        c.V0 = 0x1u;
                        c.At = 0x80130000;
                        mem.WriteU32(c.At + 0x62d8u, c.V0);
                        c.A1 = 0x80200000;
                        capture = true;
                    }
                    else
                    {
                        c.V0 = 0x1u;
                        c.A0 = 0x800e0000;
                        c.A0 = (uint)(c.A0 + -0x4c30u);
                        c.A1 = c.S0;
                        c.RA = 0x800e29acu;
                        SoTN_main.FntPrint(c, m);
                    }
                }
            }
            else
            {
                c.V0 = 0x80090000;
                c.V0 = mem.ReadU16(c.V0 + 0x7494);
                c.V0 = c.V0 & 16u;
                // While recording, a clear bit 0x10 appends one frame. A set bit clears the flag
                // and closes the stored handle, printing the string at 0x800DB3E4 if close fails.
                if (c.V0 == 0)
                {
                    c.A1 = 0x80200000;
                    capture = true;
                }
                else
                {
                    c.A1 = 0x80200000;
                    c.A0 = 0x80130000;
                    c.A0 = mem.ReadU32(c.A0 + 0x6304u);
                    c.At = 0x80130000;
                    mem.WriteU32(c.At + 0x62d8u, (uint)0x0u);
                    c.RA = 0x800e29f4u;
                    SoTN_main.close(c, m);
                    if ((int)c.V0 < 0)
                    {
                        c.A0 = 0x800e0000;
                        c.A0 = (uint)(c.A0 + -0x4c1cu);
                        printError = true;
                    }
                }
            }
            if (capture)
            {
                c.S4 = 0x80200000;
                c.A0 = 0x80070000;
                c.A0 = mem.ReadU32((uint)(c.A0 + -0x3c84u));
                c.S1 = 0x0u;
                c.A0 = c.A0 + 0x60u;
                c.RA = 0x800e2a24u;
                // Copies the display rectangle to 0x80200000 and waits with DrawSync(0) before
                // reading it.
                SoTN_main.StoreImage(c, m);
                c.A0 = 0x0u;
                c.RA = 0x800e2a2cu;
                SoTN_main.DrawSync(c, m);
                c.A2 = 0x0u;
                c.V1 = c.SP + 0x210;
                c.S2 = c.V1;
                bool writeFailed = false;
                do
                {
                    Interrupts.Poll(c, m);
                    c.S0 = 0x0u;
                    // Reads a 64x64 block with a row stride of 256 pixels, at 0x80200000 +
                    // 2*(S1*256 + S0) + 0xC0C0. Since 0xC0C0/2 = 96*256 + 96, the block starts at
                    // row 96, column 96 of that layout.
                    c.S3 = c.S1 << 0x8;
                    c.V0 = c.S3 + c.S0;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = c.V0 << 1;
                        c.V0 = c.V0 + c.S4;
                        c.At = 0x10000u;
                        c.At = c.V0 + c.At;
                        c.V0 = mem.ReadU16((uint)(c.At + -0x3f40));
                        c.A2 = c.A2 + 0x1u;
                        // Pixels are copied raw as 16-bit values with no conversion, so each frame
                        // adds 8192 bytes to the file.
                        mem.WriteU16(c.V1, (ushort)c.V0);
                        c.V0 = 0x10u;
                        // Every 16 pixels, the 32-byte batch is written to the handle read from
                        // the global and V1 rewinds to SP+0x210. A negative result stops both
                        // loops.
                        if (c.A2 != c.V0)
                        {
                            c.V1 = c.V1 + 0x2u;
                        }
                        else
                        {
                            c.V1 = c.V1 + 0x2u;
                            c.A0 = 0x80130000;
                            c.A0 = mem.ReadU32(c.A0 + 0x6304u);
                            c.A1 = c.S2;
                            c.A2 = 0x20u;
                            c.RA = 0x800e2a80u;
                            SoTN_main.write(c, m);
                            if ((int)c.V0 < 0)
                            {
                                c.A2 = 0x0u;
                                writeFailed = true;
                                break;
                            }
                            c.A2 = 0x0u;
                            c.V1 = c.S2;
                        }
                        c.S0 = c.S0 + 0x1u;
                        c.V0 = (uint)((int)c.S0 < 64 ? 1 : 0);
                        if (c.V0 == 0) break;
                        c.V0 = c.S3 + c.S0;
                    }
                    if (writeFailed) break;
                    c.V0 = c.S3 + c.S0;
                    c.S1 = c.S1 + 0x1u;
                    c.V0 = (uint)((int)c.S1 < 64 ? 1 : 0);
                } while (c.V0 != 0);
                if (!writeFailed)
                {
                    // Writes any partial batch left over, A2*2 bytes.
                    if (c.A2 == 0)
                    {
                        c.A1 = c.SP + 0x210;
                    }
                    else
                    {
                        c.A1 = c.SP + 0x210;
                        c.A0 = 0x80130000;
                        c.A0 = mem.ReadU32(c.A0 + 0x6304u);
                        c.A2 = c.A2 << 1;
                        c.RA = 0x800e2ac4u;
                        SoTN_main.write(c, m);
                        writeFailed = (int)c.V0 < 0;
                    }
                }
                // Any failed write prints the string at 0x800DB3DC.
                if (writeFailed)
                {
                    c.A0 = 0x800e0000;
                    c.A0 = (uint)(c.A0 + -0x4c24u);
                    printError = true;
                }
            }
            // One FntPrint serves both error cases, using the A0 set by whichever branch raised
            // printError.
            if (printError)
            {
                c.RA = 0x800e2adcu;
                SoTN_main.FntPrint(c, m);
            }
        }
        // Restores RA and S0-S4 on every path, including when the word check fails.
        c.RA = mem.ReadU32(c.SP + 0x244);
        c.S4 = mem.ReadU32(c.SP + 0x240);
        c.S3 = mem.ReadU32(c.SP + 0x23c);
        c.S2 = mem.ReadU32(c.SP + 0x238);
        c.S1 = mem.ReadU32(c.SP + 0x234);
        c.S0 = mem.ReadU32(c.SP + 0x230);
        c.SP = c.SP + 0x248u;
    }
}
