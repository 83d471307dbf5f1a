/*
 * Runs one update of a popup entity whose record address arrives in A0 and stays in S2 for the
 * whole call. The halfword at +0x2C picks the step and the halfword at +0x2E picks the substep.
 * Step 0 builds a chain of 87 linked records, and step 1 opens a box and fades in a title. Step 2
 * waits on the countdown at +0x80, and step 3 fades the box, scatters and dissolves 80 strips,
 * then collapses the box and destroys the entity. The code reaches later records only through the
 * addresses it cached at +0x7C, +0x84, +0x88 and +0x8C. Apart from destruction, every path ends by
 * printing the step and substep with FntPrint.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_bo4
{

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityStageNamePopup_bo4(CpuContext c, IMemory m)
    {
        // The memory is cast to PSMemory for its typed reads and writes, so any other IMemory
        // implementation throws here.
        var ms = (PSMemory)m;
        // This reserves 0xA8 bytes of stack and saves RA and S0–S4, because the body uses S0–S4 as
        // scratch. L_Return restores them in the same slots.
        c.SP -= 0xA8u;
        ms.WriteU32(c.SP+0x98, c.S2);
        c.S2 = c.A0;
        ms.WriteU32(c.SP+0xA4, c.RA);
        ms.WriteU32(c.SP+0xA0, c.S4);
        ms.WriteU32(c.SP+0x9C, c.S3);
        ms.WriteU32(c.SP+0x94, c.S1);
        ms.WriteU32(c.SP+0x90, c.S0);
        // This dispatches on the step: 0 goes to init, 1 to L_Step1, 2 to L_Step2, 3 to L_Step3,
        // and any other value only prints. A1=2 and A2=1 are still live when L_Step3 compares the
        // substep against them.
        c.A0 = ms.ReadU16(c.S2+0x2C);
        c.A2 = 1;
        c.V0 = (uint)((int) c.A0 < 2 ? 1:0);
        if (c.A0 == c.A2) goto L_Step1;
        c.A1 = 2;
        if (c.V0 == 0) goto L_StepAbove1;
        if (c.A0 != 0) goto L_Print;
        goto L_Init;
L_StepAbove1:
        c.V0 = 3;
        if (c.A0 == c.A1) goto L_Step2;
        if (c.A0 != c.V0) goto L_Print;
        goto L_Step3;
L_Init:
        c.V0 = 0x80090000;
        c.V0 = ms.ReadU32(c.V0+0x7914);
        if (c.V0 != 0) goto L_Destroy;
        c.V0 = 0x80040000;
        c.V0 = ms.ReadU8(c.V0-0x4212);
        if (c.V0 != 0) goto L_Destroy;
        c.A0 = 0x80180000;
        c.A0 = c.A0+0x3d4;
        c.RA = 0x801C01EC;
        InitializeEntity_bo4(c, m);
        // The function pointer read from 0x80040000-0x3848 is called with A0=4 and A1=0x57. 0x57
        // is 87, which matches the records filled below: 4 + 2 + 1 + 80.
        c.A0 = 4;
        c.V0 = 0x80040000;
        c.V0 = ms.ReadU32(c.V0-0x3848);
        c.A1 = 0x57;
        c.RA = 0x801C0204;
        Dispatcher.Call(c, m, c.V0);
        // The result is sign-extended from its low 16 bits, and 0xFFFF (-1) sends the entity to
        // L_Destroy.
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int) c.V0 >> 16);
        c.V0 = uint.MaxValue;
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;
            goto L_Destroy;
        }
        // The shift-and-add chain computes index × 52 (0x34). For example, with index 2: 2<<1=4,
        // +2=6, <<2=24, +2=26, <<2=52, then ×2 gives 104. The result is added to base 0x80086FEC
        // to get the first record's address.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000;
        c.V1 = c.V1 + 0x6fec;
        c.S0 = c.V0 + c.V1;
        // The index goes to +0x64 and the first record address to +0x7C, and bit 0x800000 is ORed
        // into the flags word at +0x34 without disturbing the other bits.
        c.V0 = ms.ReadU32(c.S2+0x34);
        c.V1 = 0x800000;
        ms.WriteU32(c.S2+0x64, c.A0);
        ms.WriteU32(c.S2+0x7C, c.S0);
        c.V0 = c.V0 | c.V1;
        ms.WriteU32(c.S2+0x34, c.V0);
        if (c.S0 == 0) goto L_PrimsMarked;
        c.V0 = 8;
// Every record in the chain, found by following the next-address word at offset 0, gets 8 at
// +0x32. The steps below overwrite that value for the records they use.
L_MarkPrims:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        ms.WriteU16(c.S0+0x32, (ushort)c.V0);
        c.S0 = ms.ReadU32(c.S0);
        if (c.S0 != 0) goto L_MarkPrims;
L_PrimsMarked:
        c.S0 = ms.ReadU32(c.S2+0x7c);
        // T3–T7 hold constants that the code after this loop reuses without reloading: T5=0xF4,
        // T4=0x7C, T6=0x40 and T3=0x68. Any change to them here changes those later records too.
        c.S1 = 0;
        c.S3 = 0x11;
        c.T7 = 0x19f;
        c.T2 = 4;
        c.T1 = 0x78;
        c.T0 = 0x28;
        c.A3 = 0xc;
        c.A2 = 0x9d;
        c.A1 = 0x80;
        c.A0 = 0xc5;
        c.V1 = 8;
        c.V0 = 0xc0;
L_FrameLoop:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        // V0 is reset to 0xC0 before each pass, so +0x26 gets 0xC0 on the first pass and 0xBF on
        // the second.
        c.V0 = c.V0 - c.S1;
        c.S1 = c.S1 + 1;
        c.T4 = 0x7c;
        c.T6 = 0x40;
        c.T3 = 0x68;
        // Each pass fills two records, and two passes fill the first four records. The first
        // record of a pass spans 0x0C–0x80 at +0x8/+0x20 and +0x14/+0x2C. The second spans
        // 0x80–0xF4. Both use 0x9D at +0xA/+0x16 and 0xC5 at +0x22/+0x2E.
        ms.WriteU16(c.S0+0x1a, (ushort)c.S3);
        ms.WriteU16(c.S0+0xe, (ushort)c.T7);
        ms.WriteU8(c.S0+0x24, (byte)c.T2);
        ms.WriteU8(c.S0+0xc, (byte)c.T2);
        ms.WriteU8(c.S0+0x30, (byte)c.T1);
        ms.WriteU8(c.S0+0x18, (byte)c.T1);
        ms.WriteU8(c.S0+0x19, (byte)0);
        ms.WriteU8(c.S0+0xd, (byte)0);
        ms.WriteU8(c.S0+0x31, (byte)c.T0);
        ms.WriteU8(c.S0+0x25, (byte)c.T0);
        ms.WriteU16(c.S0+0x8, (ushort)c.A3);
        ms.WriteU16(c.S0+0x20, (ushort)c.A3);
        ms.WriteU16(c.S0+0xa, (ushort)c.A2);
        ms.WriteU16(c.S0+0x16, (ushort)c.A2);
        ms.WriteU16(c.S0+0x14, (ushort)c.A1);
        ms.WriteU16(c.S0+0x2c, (ushort)c.A1);
        ms.WriteU16(c.S0+0x22, (ushort)c.A0);
        ms.WriteU16(c.S0+0x2e, (ushort)c.A0);
        ms.WriteU16(c.S0+0x26, (ushort)c.V0);
        ms.WriteU16(c.S0+0x32, (ushort)c.V1);
        c.S0 = ms.ReadU32(c.S0);
        c.T5 = 0xf4;
        ms.WriteU16(c.S0+0x1a, (ushort)c.S3);
        ms.WriteU16(c.S0+0xe, (ushort)c.T7);
        ms.WriteU8(c.S0+0x24, (byte)c.V1);
        ms.WriteU8(c.S0+0xc, (byte)c.V1);
        ms.WriteU8(c.S0+0x30, (byte)c.T4);
        ms.WriteU8(c.S0+0x18, (byte)c.T4);
        ms.WriteU8(c.S0+0x19, (byte)c.T6);
        ms.WriteU8(c.S0+0xd, (byte)c.T6);
        ms.WriteU8(c.S0+0x31, (byte)c.T3);
        ms.WriteU8(c.S0+0x25, (byte)c.T3);
        ms.WriteU16(c.S0+0x8, (ushort)c.A1);
        ms.WriteU16(c.S0+0x20, (ushort)c.A1);
        ms.WriteU16(c.S0+0xa, (ushort)c.A2);
        ms.WriteU16(c.S0+0x26, (ushort)c.V0);
        // The loop test happens before the second record's remaining fields are written, but the
        // branch comes only after those writes, so both records are always complete.
        c.V0 = (uint)((int) c.S1 < 2 ? 1:0);
        ms.WriteU16(c.S0+0x16, (ushort)c.A2);
        ms.WriteU16(c.S0+0x14, (ushort)c.T5);
        ms.WriteU16(c.S0+0x2c, (ushort)c.T5);
        ms.WriteU16(c.S0+0x22, (ushort)c.A0);
        ms.WriteU16(c.S0+0x2e, (ushort)c.A0);
        ms.WriteU16(c.S0+0x32, (ushort)c.V1);
        c.S0 = ms.ReadU32(c.S0);
        if (c.V0 == 0) goto L_FrameDone;
        c.V0 = 0xc0;
        goto L_FrameLoop;
L_FrameDone:
        c.V0 = 0xc0;
        c.S1 = 0;
        c.T8 = 0x11;
        c.S4 = 0x19f;
        c.T2 = 0x11;
        c.A2 = 0x19d;
        c.V0 = 4;
        // The fifth record's address is cached at +0x88. The fifth and sixth records are later
        // faded as a pair in L_SubStep2, L_SubStep3 and L_SubStep4.
        ms.WriteU32(c.S2+0x88, c.S0);
        ms.WriteU8(c.S0+0x24, (byte)c.V0);
        ms.WriteU8(c.S0+0xc, (byte)c.V0);
        c.V0 = 0x78;
        c.T1 = 0x28;
        c.A1 = 0xc;
        c.A0 = 0x9d;
        ms.WriteU8(c.S0+0x30, (byte)c.V0);
        ms.WriteU8(c.S0+0x18, (byte)c.V0);
        c.V0 = 0x80;
        c.V1 = 0xc5;
        c.T0 = 0xbf;
        c.A3 = 8;
        ms.WriteU16(c.S0+0x1a, (ushort)c.T2);
        ms.WriteU16(c.S0+0xe, (ushort)c.A2);
        ms.WriteU8(c.S0+0x19, (byte)0);
        ms.WriteU8(c.S0+0xd, (byte)0);
        ms.WriteU8(c.S0+0x31, (byte)c.T1);
        ms.WriteU8(c.S0+0x25, (byte)c.T1);
        ms.WriteU16(c.S0+0x8, (ushort)c.A1);
        ms.WriteU16(c.S0+0x20, (ushort)c.A1);
        ms.WriteU16(c.S0+0xa, (ushort)c.A0);
        ms.WriteU16(c.S0+0x16, (ushort)c.A0);
        ms.WriteU16(c.S0+0x14, (ushort)c.V0);
        ms.WriteU16(c.S0+0x2c, (ushort)c.V0);
        ms.WriteU16(c.S0+0x22, (ushort)c.V1);
        ms.WriteU16(c.S0+0x2e, (ushort)c.V1);
        ms.WriteU16(c.S0+0x26, (ushort)c.T0);
        ms.WriteU16(c.S0+0x32, (ushort)c.A3);
        c.S0 = ms.ReadU32(c.S0);
        c.T7 = 0xc;
        ms.WriteU16(c.S0+0xe, (ushort)c.A2);
        c.A2 = 8;
        ms.WriteU16(c.S0+0x1a, (ushort)c.T2);
        ms.WriteU8(c.S0+0x24, (byte)c.A2);
        ms.WriteU8(c.S0+0xc, (byte)c.A2);
        // The sixth record takes T4, T6 and T3 as they were left by the frame loop.
        ms.WriteU8(c.S0+0x30, (byte)c.T4);
        ms.WriteU8(c.S0+0x18, (byte)c.T4);
        ms.WriteU8(c.S0+0x19, (byte)c.T6);
        ms.WriteU8(c.S0+0xd, (byte)c.T6);
        ms.WriteU8(c.S0+0x31, (byte)c.T3);
        ms.WriteU8(c.S0+0x25, (byte)c.T3);
        ms.WriteU16(c.S0+0x8, (ushort)c.V0);
        ms.WriteU16(c.S0+0x20, (ushort)c.V0);
        ms.WriteU16(c.S0+0xa, (ushort)c.A0);
        ms.WriteU16(c.S0+0x16, (ushort)c.A0);
        ms.WriteU16(c.S0+0x14, (ushort)c.T5);
        ms.WriteU16(c.S0+0x2c, (ushort)c.T5);
        ms.WriteU16(c.S0+0x22, (ushort)c.V1);
        ms.WriteU16(c.S0+0x2e, (ushort)c.V1);
        ms.WriteU16(c.S0+0x26, (ushort)c.T0);
        ms.WriteU16(c.S0+0x32, (ushort)c.A3);
        c.S0 = ms.ReadU32(c.S0);
        c.S3 = 0x80;
        // The seventh record's address is cached at +0x84. L_SubStep0, L_SubStep1 and L_Step3Sub3
        // move its values at +0x8 through +0x2E.
        ms.WriteU32(c.S2+0x84, c.S0);
        ms.WriteU8(c.S0+0xc, (byte)0);
        // V1 and A0 read back the bytes just written (0 and 0x40), which are then copied to +0x24
        // and +0x30.
        c.V1 = ms.ReadU8(c.S0+0xc);
        c.A3 = 4;
        ms.WriteU8(c.S0+0x18, (byte)c.T6);
        c.A0 = ms.ReadU8(c.S0+0x18);
        c.V0 = 3;
        ms.WriteU8(c.S0+0x7, (byte)c.V0);
        c.V0 = 0x1a;
        ms.WriteU16(c.S0+0x1a, (ushort)c.V0);
        c.V0 = 0x15f;
        ms.WriteU16(c.S0+0xe, (ushort)c.V0);
        c.V0 = 0xc0;
        ms.WriteU8(c.S0+0xd, (byte)c.V0);
        ms.WriteU8(c.S0+0x19, (byte)c.V0);
        c.V0 = 0xff;
        ms.WriteU8(c.S0+0x25, (byte)c.V0);
        ms.WriteU8(c.S0+0x31, (byte)c.V0);
        c.V0 = 0x9b;
        ms.WriteU16(c.S0+0xa, (ushort)c.V0);
        ms.WriteU16(c.S0+0x16, (ushort)c.V0);
        c.V0 = 0xc7;
        ms.WriteU16(c.S0+0x22, (ushort)c.V0);
        ms.WriteU16(c.S0+0x2e, (ushort)c.V0);
        c.V0 = 0x10;
        ms.WriteU16(c.S0+0x8, (ushort)c.A1);
        ms.WriteU16(c.S0+0x20, (ushort)c.A1);
        ms.WriteU16(c.S0+0x14, (ushort)c.T5);
        ms.WriteU16(c.S0+0x2c, (ushort)c.T5);
        ms.WriteU8(c.S0+0x4, (byte)c.V0);
        ms.WriteU8(c.S0+0x5, (byte)c.T1);
        ms.WriteU8(c.S0+0x24, (byte)c.V1);
        ms.WriteU8(c.S0+0x30, (byte)c.A0);
        ms.WriteU8(c.S0+0x6, (byte)0);
        // The bytes at +0x4..+0x6 are assembled first, and then the whole word at +0x4, including
        // the 3 written to +0x7, is copied to +0x10. The same approach builds the word copied from
        // +0x1C to +0x28.
        c.V1 = ms.ReadU32(c.S0+0x4);
        c.V0 = 0x38;
        ms.WriteU8(c.S0+0x1c, (byte)c.A2);
        ms.WriteU8(c.S0+0x1d, (byte)0);
        ms.WriteU8(c.S0+0x1e, (byte)c.V0);
        c.A0 = ms.ReadU32(c.S0+0x1c);
        c.V0 = 0xb0;
        ms.WriteU16(c.S0+0x26, (ushort)c.V0);
        c.V0 = 0x1d;
        ms.WriteU16(c.S0+0x32, (ushort)c.V0);
        ms.WriteU32(c.S0+0x10, c.V1);
        ms.WriteU32(c.S0+0x28, c.A0);
        c.S0 = ms.ReadU32(c.S0);
        c.A2 = 0x78;
        // The eighth record's address is cached at +0x8C, and it starts a run of 80 records: 40 in
        // the top-strip loop and 40 in the bottom-strip loop.
        ms.WriteU32(c.S2+0x8c, c.S0);
        c.V1 = c.S1 + 0x9d;
L_TopStripLoop:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        // Each strip is one unit tall. For strip n, +0xA/+0x16 get 0x9D+n, +0x22/+0x2E get 0x9E+n,
        // +0xD/+0x19 get n and +0x25/+0x31 get n+1. For example, strip 5 spans 0xA2 to 0xA3.
        c.A0 = c.S1 + 0x9e;
        c.A1 = c.S1;
        c.V0 = c.S1 + 1;
        c.S1 = c.V0;
        c.V0 = c.S1;
        ms.WriteU8(c.S0+0x31, (byte)c.V0);
        ms.WriteU8(c.S0+0x25, (byte)c.V0);
        c.V0 = 0xa8;
        ms.WriteU16(c.S0+0xa, (ushort)c.V1);
        ms.WriteU16(c.S0+0x16, (ushort)c.V1);
        ms.WriteU8(c.S0+0x4, (byte)c.A2);
        ms.WriteU8(c.S0+0x5, (byte)c.A2);
        ms.WriteU8(c.S0+0x6, (byte)c.V0);
        // The word at +0x4 is read three times, after 0x78, 0x78 and 0xA8 are written, and copied
        // to +0x10, +0x1C and +0x28 so that all three words carry the same bytes.
        c.V1 = ms.ReadU32(c.S0+0x4);
        ms.WriteU16(c.S0+0x22, (ushort)c.A0);
        ms.WriteU16(c.S0+0x2e, (ushort)c.A0);
        c.A0 = ms.ReadU32(c.S0+0x4);
        ms.WriteU8(c.S0+0x19, (byte)c.A1);
        ms.WriteU8(c.S0+0xd, (byte)c.A1);
        c.A1 = ms.ReadU32(c.S0+0x4);
        c.V0 = 0xc0;
        ms.WriteU16(c.S0+0x26, (ushort)c.V0);
        // The loop exits when S1 reaches 0x28, so it runs 40 times with n from 0 to 39.
        c.V0 = (uint)((int) c.S1 < 0x28 ? 1:0);
        ms.WriteU16(c.S0+0x1a, (ushort)c.T8);
        ms.WriteU16(c.S0+0xe, (ushort)c.S4);
        ms.WriteU16(c.S0+0x8, (ushort)c.T7);
        ms.WriteU16(c.S0+0x20, (ushort)c.T7);
        ms.WriteU16(c.S0+0x14, (ushort)c.S3);
        ms.WriteU16(c.S0+0x2c, (ushort)c.S3);
        ms.WriteU8(c.S0+0xc, (byte)c.A3);
        ms.WriteU8(c.S0+0x24, (byte)c.A3);
        ms.WriteU8(c.S0+0x30, (byte)c.A2);
        ms.WriteU8(c.S0+0x18, (byte)c.A2);
        ms.WriteU16(c.S0+0x32, (ushort)c.T7);
        ms.WriteU32(c.S0+0x10, c.V1);
        ms.WriteU32(c.S0+0x1c, c.A0);
        ms.WriteU32(c.S0+0x28, c.A1);
        c.S0 = ms.ReadU32(c.S0);
        if (c.V0 == 0) goto L_TopStripDone;
        c.V1 = c.S1 + 0x9d;
        goto L_TopStripLoop;
L_TopStripDone:
        c.V1 = c.S1 + 0x9d;
        c.S1 = 0;
        c.T4 = 0x11;
        c.T3 = 0x80;
        c.T2 = 0xf4;
        c.T1 = 8;
        c.T0 = 0x7c;
        c.A3 = 0x78;
        c.V1 = c.S1 + 0x9d;
L_BottomStripLoop:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        // The bottom strips cover 0x80–0xF4 across and use n+0x40 and n+0x41 at +0xD/+0x19 and
        // +0x25/+0x31, so they follow the top strips' 0–0x28 range.
        c.A0 = c.S1 + 0x9e;
        c.A1 = c.S1 + 0x40;
        c.V0 = 0x19f;
        ms.WriteU16(c.S0+0xe, (ushort)c.V0);
        c.V0 = 0xa8;
        ms.WriteU16(c.S0+0xa, (ushort)c.V1);
        ms.WriteU16(c.S0+0x16, (ushort)c.V1);
        ms.WriteU8(c.S0+0x4, (byte)c.A3);
        ms.WriteU8(c.S0+0x5, (byte)c.A3);
        ms.WriteU8(c.S0+0x6, (byte)c.V0);
        c.V1 = ms.ReadU32(c.S0+0x4);
        c.A2 = c.S1 + 0x41;
        ms.WriteU16(c.S0+0x22, (ushort)c.A0);
        ms.WriteU16(c.S0+0x2e, (ushort)c.A0);
        c.A0 = ms.ReadU32(c.S0+0x4);
        c.S1 = c.S1 + 1;
        ms.WriteU8(c.S0+0x19, (byte)c.A1);
        ms.WriteU8(c.S0+0xd, (byte)c.A1);
        c.A1 = ms.ReadU32(c.S0+0x4);
        c.V0 = 0xc0;
        ms.WriteU16(c.S0+0x26, (ushort)c.V0);
        c.V0 = 0xc;
        ms.WriteU16(c.S0+0x32, (ushort)c.V0);
        c.V0 = (uint)((int) c.S1 < 0x28 ? 1:0);
        ms.WriteU16(c.S0+0x1a, (ushort)c.T4);
        ms.WriteU16(c.S0+0x8, (ushort)c.T3);
        ms.WriteU16(c.S0+0x20, (ushort)c.T3);
        ms.WriteU16(c.S0+0x14, (ushort)c.T2);
        ms.WriteU16(c.S0+0x2c, (ushort)c.T2);
        ms.WriteU8(c.S0+0xc, (byte)c.T1);
        ms.WriteU8(c.S0+0x24, (byte)c.T1);
        ms.WriteU8(c.S0+0x30, (byte)c.T0);
        ms.WriteU8(c.S0+0x18, (byte)c.T0);
        ms.WriteU8(c.S0+0x31, (byte)c.A2);
        ms.WriteU8(c.S0+0x25, (byte)c.A2);
        ms.WriteU32(c.S0+0x10, c.V1);
        ms.WriteU32(c.S0+0x1c, c.A0);
        ms.WriteU32(c.S0+0x28, c.A1);
        c.S0 = ms.ReadU32(c.S0);
        if (c.V0 == 0) goto L_BottomStripDone;
        c.V1 = c.S1 + 0x9d;
        goto L_BottomStripLoop;
L_BottomStripDone:
        c.V1 = c.S1 + 0x9d;
        c.V0 = 0x20;
        // The countdown at +0x80 starts at 0x20, and control falls straight into L_Step1 so that
        // substep handling also runs on this call.
        ms.WriteU32(c.S2+0x80, c.V0);

L_Step1:
        c.V1 = ms.ReadU16(c.S2+0x2E);
        c.V0 = (uint)(c.V1 < 5 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
            goto L_Print;
        }
        c.V0 = c.V1 << 2;
        c.At = 0x801B0000;
        c.At = c.At+c.V0;
        c.V0 = ms.ReadU32(c.At+0x42B4);
        // Each known table entry maps to a local label. Any other value is handed to the
        // dispatcher, and the method returns right after that call.
        switch (c.V0) {
            case 0x801C06B8: goto L_SubStep0;
            case 0x801C0708: goto L_SubStep1;
            case 0x801C07A0: goto L_SubStep2;
            case 0x801C0830: goto L_SubStep3;
            case 0x801C09A8: goto L_SubStep4;
        }
        Dispatcher.Call(c, m, c.V0);
        return;

L_SubStep0:
        c.V0 = ms.ReadU32(c.S2+0x80);
        if (c.V0 != 0)
        {
            c.V0 = c.V0 - 1;
            ms.WriteU32(c.S2+0x80, c.V0);
            goto L_Print;
        }
        c.V0 = c.V0 - 1;
        c.S0 = ms.ReadU32(c.S2+0x84);
        // The seventh record's values collapse to 0x80 at +0x8/+0x14/+0x20/+0x2C and 0xB1 at
        // +0xA/+0x16/+0x22/+0x2E, and 0x15 goes to +0x32. L_SubStep1 then opens it outward from
        // there.
        c.V0 = 0x80;
        ms.WriteU16(c.S0+0x20, (ushort)c.V0);
        ms.WriteU16(c.S0+0x8, (ushort)c.V0);
        ms.WriteU16(c.S0+0x2c, (ushort)c.V0);
        ms.WriteU16(c.S0+0x14, (ushort)c.V0);
        c.V0 = 0xb1;
        ms.WriteU16(c.S0+0x16, (ushort)c.V0);
        ms.WriteU16(c.S0+0xa, (ushort)c.V0);
        ms.WriteU16(c.S0+0x2e, (ushort)c.V0);
        ms.WriteU16(c.S0+0x22, (ushort)c.V0);
        c.V0 = 0x15;
        ms.WriteU16(c.S0+0x32, (ushort)c.V0);
        goto L_NextSubStep;

L_SubStep1:
        c.S0 = ms.ReadU32(c.S2+0x84);
        // A0 records whether either side moved this call. While signed +0xA is at least 0x9C,
        // +0xA/+0x16 drop by 4 and +0x22/+0x2E rise by 4. Starting from 0xB1, this runs 6 times,
        // leaving 0x99 and 0xC9.
        c.V0 = (uint)(short)ms.ReadU16(c.S0+0xa);
        c.V1 = c.V0;
        c.V0 = (uint)((int) c.V0 < 0x9c ? 1:0);
        c.A0 = 0;
        if (c.V0 != 0) goto L_ShrinkWidth;
        c.A0 = 1;
        c.V0 = ms.ReadU16(c.S0+0x22);
        c.V1 = c.V1 - 4;
        ms.WriteU16(c.S0+0xa, (ushort)c.V1);
        ms.WriteU16(c.S0+0x16, (ushort)c.V1);
        c.V0 = c.V0 + 4;
        ms.WriteU16(c.S0+0x22, (ushort)c.V0);
        ms.WriteU16(c.S0+0x2e, (ushort)c.V0);
L_ShrinkWidth:
        c.V0 = (uint)(short)ms.ReadU16(c.S0+0x8);
        c.V1 = c.V0;
        c.V0 = (uint)((int) c.V0 < 0xd ? 1:0);
        if (c.V0 != 0) goto L_ShrinkDone;
        c.A0 = c.A0 | 1;
        c.V0 = ms.ReadU16(c.S0+0x14);
        c.V1 = c.V1 - 8;
        ms.WriteU16(c.S0+0x8, (ushort)c.V1);
        ms.WriteU16(c.S0+0x20, (ushort)c.V1);
        c.V0 = c.V0 + 8;
        ms.WriteU16(c.S0+0x14, (ushort)c.V0);
        ms.WriteU16(c.S0+0x2c, (ushort)c.V0);
L_ShrinkDone:
        c.V0 = c.A0 & 0xff;
        if (c.V0 != 0) goto L_Print;
        // Once neither side moves, the countdown and both fade levels at +0x90 and +0x92 are
        // cleared before the substep advances. L_SubStep2 and L_SubStep3 need those levels to
        // start from 0.
        c.V0 = ms.ReadU16(c.S2+0x2e);
        ms.WriteU32(c.S2+0x80, 0);
        ms.WriteU16(c.S2+0x90, (ushort)0);
        ms.WriteU16(c.S2+0x92, (ushort)0);
        goto L_IncSubStep;

L_SubStep2:
        c.V0 = ms.ReadU16(c.S2+0x90);
        c.V0 = c.V0 + 3;
        ms.WriteU16(c.S2+0x90, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int) c.V0 >> 16);
        c.V0 = (uint)((int) c.V0 < 0x80 ? 1:0);
        c.S1 = 0;
        if (c.V0 != 0) goto L_FadeInTitle;
        c.V0 = ms.ReadU16(c.S2+0x2E);
        c.V0 = c.V0 + 1;
        ms.WriteU16(c.S2+0x2E, (ushort)c.V0);
L_FadeInTitle:
        c.S0 = ms.ReadU32(c.S2+0x88);
        c.V1 = 0x75;
        ms.WriteU16(c.S0+0x32, (ushort)c.V1);
L_FadeInTitleLoop:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = ms.ReadU8(c.S2+0x90);
        c.S1 = c.S1 + 1;
        ms.WriteU8(c.S0+0x2a, (byte)c.V0);
        ms.WriteU8(c.S0+0x29, (byte)c.V0);
        ms.WriteU8(c.S0+0x28, (byte)c.V0);
        ms.WriteU8(c.S0+0x1e, (byte)c.V0);
        ms.WriteU8(c.S0+0x1d, (byte)c.V0);
        ms.WriteU8(c.S0+0x1c, (byte)c.V0);
        ms.WriteU8(c.S0+0x12, (byte)c.V0);
        ms.WriteU8(c.S0+0x11, (byte)c.V0);
        ms.WriteU8(c.S0+0x10, (byte)c.V0);
        ms.WriteU8(c.S0+0x6, (byte)c.V0);
        ms.WriteU8(c.S0+0x5, (byte)c.V0);
        ms.WriteU8(c.S0+0x4, (byte)c.V0);
        // Only two records are written. When S1 reaches 2, the branch leaves before +0x32 of a
        // third record is touched.
        c.V0 = (uint)((int) c.S1 < 2 ? 1:0);
        c.S0 = ms.ReadU32(c.S0);
        if (c.V0 == 0) goto L_Print;
        ms.WriteU16(c.S0+0x32, (ushort)c.V1);
        goto L_FadeInTitleLoop;

L_SubStep3:
        c.V0 = ms.ReadU16(c.S2+0x90);
        c.V0 = c.V0 - 2;
        ms.WriteU16(c.S2+0x90, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        c.S1 = 0;
        if ((int) c.V0 >= 0) goto L_FadeOutTitle;
        ms.WriteU16(c.S2+0x90, (ushort)0);
L_FadeOutTitle:
        c.S0 = ms.ReadU32(c.S2+0x88);
        c.V1 = 0x35;
L_FadeOutTitleLoop:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        ms.WriteU16(c.S0+0x32, (ushort)c.V1);
        c.V0 = ms.ReadU8(c.S2+0x90);
        c.S1 = c.S1 + 1;
        ms.WriteU8(c.S0+0x2a, (byte)c.V0);
        ms.WriteU8(c.S0+0x29, (byte)c.V0);
        ms.WriteU8(c.S0+0x28, (byte)c.V0);
        ms.WriteU8(c.S0+0x1e, (byte)c.V0);
        ms.WriteU8(c.S0+0x1d, (byte)c.V0);
        ms.WriteU8(c.S0+0x1c, (byte)c.V0);
        ms.WriteU8(c.S0+0x12, (byte)c.V0);
        ms.WriteU8(c.S0+0x11, (byte)c.V0);
        ms.WriteU8(c.S0+0x10, (byte)c.V0);
        ms.WriteU8(c.S0+0x6, (byte)c.V0);
        ms.WriteU8(c.S0+0x5, (byte)c.V0);
        ms.WriteU8(c.S0+0x4, (byte)c.V0);
        c.V0 = (uint)((int) c.S1 < 2 ? 1:0);
        c.S0 = ms.ReadU32(c.S0);
        if (c.V0 != 0) goto L_FadeOutTitleLoop;
        // While +0x90 is nonzero, +0x92 is set to 0x80 minus +0x90, so the second level rises as
        // the title level falls. For example, 127 gives 1. Once +0x90 is 0, +0x92 grows by 4
        // instead.
        c.V0 = (uint)(short)ms.ReadU16(c.S2+0x90);
        c.V1 = c.V0;
        if (c.V0 == 0) goto L_StepBackgroundFade;
        c.V0 = 0x80;
        c.V0 = c.V0 - c.V1;
        goto L_StoreBackgroundFade;
L_StepBackgroundFade:
        c.V0 = ms.ReadU16(c.S2+0x92);
        c.V0 = c.V0 + 4;
L_StoreBackgroundFade:
        ms.WriteU16(c.S2+0x92, (ushort)c.V0);
        // When +0x92 reaches 0x80 or more (127+4=131 on the call after +0x90 hits 0), it is
        // clamped to 0x80 and the substep advances.
        c.V0 = (uint)(short)ms.ReadU16(c.S2+0x92);
        c.V0 = (uint)((int) c.V0 < 0x80 ? 1:0);
        c.S1 = 0;
        if (c.V0 != 0) goto L_FadeBackground;
        c.V0 = ms.ReadU16(c.S2+0x2e);
        c.V1 = 0x80;
        ms.WriteU16(c.S2+0x92, (ushort)c.V1);
        c.V0 = c.V0 + 1;
        ms.WriteU16(c.S2+0x2e, (ushort)c.V0);
L_FadeBackground:
        c.S0 = ms.ReadU32(c.S2+0x7c);
        c.V1 = 0x35;
L_FadeBackgroundLoop:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        ms.WriteU16(c.S0+0x32, (ushort)c.V1);
        c.V0 = ms.ReadU8(c.S2+0x92);
        c.S1 = c.S1 + 1;
        ms.WriteU8(c.S0+0x2a, (byte)c.V0);
        ms.WriteU8(c.S0+0x29, (byte)c.V0);
        ms.WriteU8(c.S0+0x28, (byte)c.V0);
        ms.WriteU8(c.S0+0x1e, (byte)c.V0);
        ms.WriteU8(c.S0+0x1d, (byte)c.V0);
        ms.WriteU8(c.S0+0x1c, (byte)c.V0);
        ms.WriteU8(c.S0+0x12, (byte)c.V0);
        ms.WriteU8(c.S0+0x11, (byte)c.V0);
        ms.WriteU8(c.S0+0x10, (byte)c.V0);
        ms.WriteU8(c.S0+0x6, (byte)c.V0);
        ms.WriteU8(c.S0+0x5, (byte)c.V0);
        ms.WriteU8(c.S0+0x4, (byte)c.V0);
        c.V0 = (uint)((int) c.S1 < 2 ? 1:0);
        c.S0 = ms.ReadU32(c.S0);
        if (c.V0 != 0) goto L_FadeBackgroundLoop;
        c.S1 = 0;
        c.V1 = 0x15;
        ms.WriteU16(c.S0+0x32, (ushort)c.V1);
L_FadeFrameLoop:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = ms.ReadU8(c.S2+0x92);
        c.S1 = c.S1 + 1;
        ms.WriteU8(c.S0+0x2a, (byte)c.V0);
        ms.WriteU8(c.S0+0x29, (byte)c.V0);
        ms.WriteU8(c.S0+0x28, (byte)c.V0);
        ms.WriteU8(c.S0+0x1e, (byte)c.V0);
        ms.WriteU8(c.S0+0x1d, (byte)c.V0);
        ms.WriteU8(c.S0+0x1c, (byte)c.V0);
        ms.WriteU8(c.S0+0x12, (byte)c.V0);
        ms.WriteU8(c.S0+0x11, (byte)c.V0);
        ms.WriteU8(c.S0+0x10, (byte)c.V0);
        ms.WriteU8(c.S0+0x6, (byte)c.V0);
        ms.WriteU8(c.S0+0x5, (byte)c.V0);
        ms.WriteU8(c.S0+0x4, (byte)c.V0);
        c.V0 = (uint)((int) c.S1 < 2 ? 1:0);
        c.S0 = ms.ReadU32(c.S0);
        if (c.V0 == 0) goto L_Print;
        ms.WriteU16(c.S0+0x32, (ushort)c.V1);
        goto L_FadeFrameLoop;

L_SubStep4:
        c.S0 = ms.ReadU32(c.S2+0x88);
        c.V0 = 8;
        ms.WriteU16(c.S0+0x32, (ushort)c.V0);
        c.V0 = 0x40;
        ms.WriteU32(c.S2+0x80, c.V0);
        c.V0 = 2;
        ms.WriteU16(c.S2+0x2c, (ushort)c.V0);
        c.V0 = 1;
        ms.WriteU16(c.S2+0x2e, (ushort)0);
        c.At = 0x80040000;
        ms.WriteU8(c.At-0x4212, (byte)c.V0);
        goto L_Print;

L_Step2:
        c.V0 = ms.ReadU32(c.S2+0x80);
        c.V0 = c.V0 - 1;
        ms.WriteU32(c.S2+0x80, c.V0);
        if (c.V0 != 0) goto L_Print;
        c.V0 = 3;
        ms.WriteU16(c.S2+0x2E, (ushort)0);
        ms.WriteU16(c.S2+0x2C, (ushort)c.V0);
        goto L_Print;

L_Step3:
        c.V1 = ms.ReadU16(c.S2+0x2E);
        c.V0 = (uint)((int) c.V1 < 2 ? 1:0);
        if (c.V1 == c.A2) goto L_Step3Sub1;
        if (c.V0 == 0) goto L_Step3Above1;
        c.S1 = 0;
        if (c.V1 == 0) goto L_Step3Sub0;
        goto L_Print;
L_Step3Above1:
        if (c.V1 == c.A1) goto L_Step3Sub2;
        if (c.V1 != c.A0) goto L_Print;
        goto L_Step3Sub3;

L_Step3Sub0:
        c.S0 = ms.ReadU32(c.S2+0x7C);
        c.S0 = ms.ReadU32(c.S0);
        c.V1 = 0x15;
        c.S0 = ms.ReadU32(c.S0);
L_FadeOutFrameLoop:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        ms.WriteU16(c.S0+0x32, (ushort)c.V1);
        c.V0 = ms.ReadU8(c.S2+0x92);
        c.S1 = c.S1 + 1;
        ms.WriteU8(c.S0+0x2a, (byte)c.V0);
        ms.WriteU8(c.S0+0x29, (byte)c.V0);
        ms.WriteU8(c.S0+0x28, (byte)c.V0);
        ms.WriteU8(c.S0+0x1e, (byte)c.V0);
        ms.WriteU8(c.S0+0x1d, (byte)c.V0);
        ms.WriteU8(c.S0+0x1c, (byte)c.V0);
        ms.WriteU8(c.S0+0x12, (byte)c.V0);
        ms.WriteU8(c.S0+0x11, (byte)c.V0);
        ms.WriteU8(c.S0+0x10, (byte)c.V0);
        ms.WriteU8(c.S0+0x6, (byte)c.V0);
        ms.WriteU8(c.S0+0x5, (byte)c.V0);
        ms.WriteU8(c.S0+0x4, (byte)c.V0);
        c.V0 = (uint)((int) c.S1 < 2 ? 1:0);
        c.S0 = ms.ReadU32(c.S0);
        if (c.V0 != 0) goto L_FadeOutFrameLoop;
        // +0x92 drops by 4 after being written. From 0x80 it reaches 0 on the 32nd call, and the
        // 33rd call goes negative, is clamped to 0 and advances the substep.
        c.V0 = ms.ReadU16(c.S2+0x92);
        c.V0 = c.V0 - 4;
        ms.WriteU16(c.S2+0x92, (ushort)c.V0);
        c.V0 = c.V0 << 16;
        if ((int) c.V0 >= 0) goto L_Print;
        c.V0 = ms.ReadU16(c.S2+0x2E);
        ms.WriteU16(c.S2+0x92, (ushort)0);
        goto L_IncSubStep;

L_Step3Sub1:
        c.S0 = ms.ReadU32(c.S2+0x7C);
        c.S1 = 0;
        c.V1 = 8;
        c.S1 = c.S1 + 1;
L_HideBackgroundLoop:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = (uint)((int) c.S1 < 4 ? 1:0);
        ms.WriteU16(c.S0+0x32, (ushort)c.V1);
        c.S0 = ms.ReadU32(c.S0);
        if (c.V0 == 0) goto L_HideBackgroundDone;
        c.S1 = c.S1 + 1;
        goto L_HideBackgroundLoop;
L_HideBackgroundDone:
        c.S1 = c.S1 + 1;
        // The 80 strip records from +0x8C are processed in four loops of 20, alternating the
        // top-style and bottom-style value at +0x13.
        c.S0 = ms.ReadU32(c.S2+0x8C);
        c.S1 = 0;
        c.S3 = 0x80;
        c.S4 = 0x35;
        c.A1 = c.S1 << 2;
L_ScatterTopLoop:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        ms.WriteU8(c.S0+0x4, (byte)c.S3);
        ms.WriteU8(c.S0+0x5, (byte)c.S3);
        ms.WriteU8(c.S0+0x6, (byte)c.S3);
        // The three color words are copied before +0x13, +0x1F and +0x2B are written. Reversing
        // that order would let the copies overwrite those high bytes.
        c.V0 = ms.ReadU32(c.S0+0x4);
        c.V1 = ms.ReadU32(c.S0+0x4);
        c.A0 = ms.ReadU32(c.S0+0x4);
        c.S1 = c.S1 + 1;
        ms.WriteU32(c.S0+0x10, c.V0);
        ms.WriteU32(c.S0+0x1C, c.V1);
        ms.WriteU32(c.S0+0x28, c.A0);
        // In top-style loops, +0x13 gets 4n for n from 0 to 19 (0, 4, …, 76), and +0x1F gets a
        // Random_bo4 result masked to 0–3.
        ms.WriteU8(c.S0+0x13, (byte)c.A1);
        c.RA = 0x801C0B34;
        Random_bo4(c, m);
        c.V0 = c.V0 & 3;
        ms.WriteU8(c.S0+0x1F, (byte)c.V0);
        c.V0 = (uint)((int) c.S1 < 0x14 ? 1:0);
        ms.WriteU8(c.S0+0x2B, (byte)0);
        ms.WriteU16(c.S0+0x32, (ushort)c.S4);
        c.S0 = ms.ReadU32(c.S0);
        if (c.V0 == 0) goto L_ScatterTopDone;
        c.A1 = c.S1 << 2;
        goto L_ScatterTopLoop;
L_ScatterTopDone:
        c.A1 = c.S1 << 2;
        c.S1 = 0;
        c.S3 = 0x80;
        c.V0 = 0x14;
L_ScatterBottomLoop:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        // In bottom-style loops, +0x13 gets -(4 × (20 − n)) as a byte. For example, n=0 gives -80
        // (0xB0) and n=19 gives -4 (0xFC).
        c.V0 = c.V0 - c.S1;
        c.S1 = c.S1 + 1;
        c.V0 = c.V0 << 2;
        ms.WriteU8(c.S0+0x4, (byte)c.S3);
        ms.WriteU8(c.S0+0x5, (byte)c.S3);
        ms.WriteU8(c.S0+0x6, (byte)c.S3);
        c.V1 = ms.ReadU32(c.S0+0x4);
        c.A0 = ms.ReadU32(c.S0+0x4);
        c.A1 = ms.ReadU32(c.S0+0x4);
        c.V0 = 0u - c.V0;
        ms.WriteU32(c.S0+0x10, c.V1);
        ms.WriteU32(c.S0+0x1C, c.A0);
        ms.WriteU32(c.S0+0x28, c.A1);
        ms.WriteU8(c.S0+0x13, (byte)c.V0);
        c.RA = 0x801C0B9C;
        Random_bo4(c, m);
        c.V0 = c.V0 & 3;
        ms.WriteU8(c.S0+0x1F, (byte)c.V0);
        c.V0 = 0x35;
        ms.WriteU16(c.S0+0x32, (ushort)c.V0);
        c.V0 = (uint)((int) c.S1 < 0x14 ? 1:0);
        ms.WriteU8(c.S0+0x2B, (byte)0);
        c.S0 = ms.ReadU32(c.S0);
        if (c.V0 == 0) goto L_ScatterBottomDone;
        c.V0 = 0x14;
        goto L_ScatterBottomLoop;
L_ScatterBottomDone:
        c.V0 = 0x14;
        c.S1 = 0;
        c.S3 = 0x80;
        c.S4 = 0x35;
        c.A1 = c.S1 << 2;
L_ScatterTopLoop2:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        ms.WriteU8(c.S0+0x4, (byte)c.S3);
        ms.WriteU8(c.S0+0x5, (byte)c.S3);
        ms.WriteU8(c.S0+0x6, (byte)c.S3);
        c.V0 = ms.ReadU32(c.S0+0x4);
        c.V1 = ms.ReadU32(c.S0+0x4);
        c.A0 = ms.ReadU32(c.S0+0x4);
        c.S1 = c.S1 + 1;
        ms.WriteU32(c.S0+0x10, c.V0);
        ms.WriteU32(c.S0+0x1C, c.V1);
        ms.WriteU32(c.S0+0x28, c.A0);
        ms.WriteU8(c.S0+0x13, (byte)c.A1);
        c.RA = 0x801C0C00;
        Random_bo4(c, m);
        c.V0 = c.V0 & 3;
        ms.WriteU8(c.S0+0x1F, (byte)c.V0);
        c.V0 = (uint)((int) c.S1 < 0x14 ? 1:0);
        ms.WriteU8(c.S0+0x2B, (byte)0);
        ms.WriteU16(c.S0+0x32, (ushort)c.S4);
        c.S0 = ms.ReadU32(c.S0);
        if (c.V0 == 0) goto L_ScatterTopDone2;
        c.A1 = c.S1 << 2;
        goto L_ScatterTopLoop2;
L_ScatterTopDone2:
        c.A1 = c.S1 << 2;
        c.S1 = 0;
        c.S3 = 0x80;
        c.V0 = 0x14;
L_ScatterBottomLoop2:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = c.V0 - c.S1;
        c.S1 = c.S1 + 1;
        c.V0 = c.V0 << 2;
        ms.WriteU8(c.S0+0x4, (byte)c.S3);
        ms.WriteU8(c.S0+0x5, (byte)c.S3);
        ms.WriteU8(c.S0+0x6, (byte)c.S3);
        c.V1 = ms.ReadU32(c.S0+0x4);
        c.A0 = ms.ReadU32(c.S0+0x4);
        c.A1 = ms.ReadU32(c.S0+0x4);
        c.V0 = 0u - c.V0;
        ms.WriteU32(c.S0+0x10, c.V1);
        ms.WriteU32(c.S0+0x1C, c.A0);
        ms.WriteU32(c.S0+0x28, c.A1);
        ms.WriteU8(c.S0+0x13, (byte)c.V0);
        c.RA = 0x801C0C68;
        Random_bo4(c, m);
        c.V0 = c.V0 & 3;
        ms.WriteU8(c.S0+0x1F, (byte)c.V0);
        c.V0 = 0x35;
        ms.WriteU16(c.S0+0x32, (ushort)c.V0);
        c.V0 = (uint)((int) c.S1 < 0x14 ? 1:0);
        ms.WriteU8(c.S0+0x2B, (byte)0);
        c.S0 = ms.ReadU32(c.S0);
        if (c.V0 == 0) goto L_ScatterBottomDone2;
        c.V0 = 0x14;
        goto L_ScatterBottomLoop2;
L_ScatterBottomDone2:
        c.V0 = 0x14;
        // The countdown is set to 0x70, so L_Step3Sub2 runs the dissolver for 112 calls before
        // advancing.
        c.V0 = ms.ReadU16(c.S2+0x2E);
        c.V1 = 0x70;
        ms.WriteU32(c.S2+0x80, c.V1);
        goto L_IncSubStep;

L_Step3Sub2:
        c.S0 = ms.ReadU32(c.S2+0x8C);
        if (c.S0 == 0) goto L_DissolveDone;
L_DissolveLoop:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A0 = c.S0;
        c.RA = 0x801C0CB4;
        StageNamePopupDissolver_bo4(c, m);
        c.S0 = ms.ReadU32(c.S0);
        if (c.S0 != 0) goto L_DissolveLoop;
L_DissolveDone:
        c.V0 = ms.ReadU32(c.S2+0x80);
        c.V0 = c.V0 - 1;
        ms.WriteU32(c.S2+0x80, c.V0);
        if (c.V0 != 0) goto L_Print;
L_NextSubStep:
        c.V0 = ms.ReadU16(c.S2+0x2E);
L_IncSubStep:
        c.V0 = c.V0 + 1;
        ms.WriteU16(c.S2+0x2E, (ushort)c.V0);
        goto L_Print;

L_Step3Sub3:
        c.S0 = ms.ReadU32(c.S2+0x8C);
        if (c.S0 == 0) goto L_CloseDissolveDone;
L_CloseDissolveLoop:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A0 = c.S0;
        c.RA = 0x801C0D04;
        StageNamePopupDissolver_bo4(c, m);
        c.S0 = ms.ReadU32(c.S0);
        if (c.S0 != 0) goto L_CloseDissolveLoop;
L_CloseDissolveDone:
        c.S0 = ms.ReadU32(c.S2+0x84);
        c.V0 = ms.ReadU16(c.S0+0xA);
        c.V1 = ms.ReadU16(c.S0+0x8);
        c.V0 = c.V0 + 2;
        ms.WriteU16(c.S0+0xA, (ushort)c.V0);
        ms.WriteU16(c.S0+0x16, (ushort)c.V0);
        c.V0 = ms.ReadU16(c.S0+0x22);
        c.V1 = c.V1 - 2;
        ms.WriteU16(c.S0+0x8, (ushort)c.V1);
        c.V1 = ms.ReadU16(c.S0+0x20);
        c.A0 = (uint)(short)ms.ReadU16(c.S0+0xA);
        c.V0 = c.V0 - 2;
        ms.WriteU16(c.S0+0x22, (ushort)c.V0);
        ms.WriteU16(c.S0+0x2E, (ushort)c.V0);
        c.V0 = ms.ReadU16(c.S0+0x14);
        c.V1 = c.V1 - 2;
        ms.WriteU16(c.S0+0x20, (ushort)c.V1);
        // Both values are read back signed after their updates. From 0x99 and 0xC9, the gap closes
        // by 4 per call: the 12th call makes them equal, and the 13th makes +0x22 smaller and
        // destroys the entity.
        c.V1 = (uint)(short)ms.ReadU16(c.S0+0x22);
        c.V0 = c.V0 + 2;
        ms.WriteU16(c.S0+0x14, (ushort)c.V0);
        c.V0 = ms.ReadU16(c.S0+0x2C);
        c.V1 = (uint)((int) c.V1 < (int) c.A0 ? 1:0);
        c.V0 = c.V0 + 2;
        ms.WriteU16(c.S0+0x2C, (ushort)c.V0);
        if (c.V1 == 0) goto L_Print;

L_Destroy:
        c.A0 = c.S2;
        c.RA = 0x801C0D84;
        Dispatcher.Call(c, m, 0x801B9DD4);
        goto L_Return;

L_Print:
        c.A1 = ms.ReadU16(c.S2+0x2C);
        c.A0 = 0x801B0000;
        c.A0 = c.A0+0x4294;
        c.RA = 0x801C0DA8;
        SoTN_main.FntPrint(c, m);
        c.A1 = ms.ReadU16(c.S2+0x2E);
        c.A0 = 0x801B0000;
        c.A0 = c.A0+0x42A4;
        c.RA = 0x801C0DBC;
        SoTN_main.FntPrint(c, m);

L_Return:
        c.RA = ms.ReadU32(c.SP+0xA4);
        c.S4 = ms.ReadU32(c.SP+0xA0);
        c.S3 = ms.ReadU32(c.SP+0x9C);
        c.S2 = ms.ReadU32(c.SP+0x98);
        c.S1 = ms.ReadU32(c.SP+0x94);
        c.S0 = ms.ReadU32(c.SP+0x90);
        c.SP += 0xA8u;
    }
}
