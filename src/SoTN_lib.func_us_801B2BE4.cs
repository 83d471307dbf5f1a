/*
 * Runs one update of a menu-style entity. The entity pointer arrives in A0 and stays in S2, and
 * the step halfword at entity+44 picks one of nine cases through a jump table. Before that, debug
 * lines are printed through FntPrint. Steps 0–2 set up a chain of 52-byte records, fill a 64-word
 * count array (0x801D0000+16732) and a limit array (+16988), then slide the chain in. Steps 3 and
 * 5 move a cursor (+128) and an offset (+130) and change the word at 0x80090000+31728. Steps 4 and
 * 6 wait on a helper, and steps 7 and 8 slide the chain out and destroy the entity.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;
using static System.Runtime.Intrinsics.X86.Sse2;
using static System.Runtime.Intrinsics.X86.Ssse3;
using static System.Runtime.Intrinsics.X86.Sse41;
using static System.Runtime.Intrinsics.X86.Sse42;
using static System.Runtime.Intrinsics.X86.Avx;
using static System.Runtime.Intrinsics.X86.Avx2;
using static Recompiled.SoTN_lib;
using static Recompiled.SoTN_main;

namespace Recompiled;

public static partial class SoTN_lib {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B2BE4 (CpuContext c, IMemory m) {
    // Every memory access goes through the PSMemory view; the C# cast throws InvalidCastException
    // if m is some other IMemory.
    PSMemory a = (PSMemory) m;
    c.V0 = 2147745792u;
    c.V0 = a.ReadU8(c.V0 - 16818);
    // Reserves an 80-byte frame. RA and S0–S6 are stored at SP+48..76 and restored at the common
    // exit, and SP+16..24 carry the three extra arguments that steps 2 and 8 pass to
    // func_us_801B245C.
    c.SP -= 80u;
    a.WriteU32(c.SP + 56, c.S2);
    // S2 keeps the entity pointer for the whole call, so every entity field below is S2 plus an
    // offset.
    c.S2 = c.A0;
    a.WriteU32(c.SP + 76, c.RA);
    a.WriteU32(c.SP + 72, c.S6);
    a.WriteU32(c.SP + 68, c.S5);
    a.WriteU32(c.SP + 64, c.S4);
    a.WriteU32(c.SP + 60, c.S3);
    a.WriteU32(c.SP + 52, c.S1);
    if (c.V0 == 0u) {
            // The S0 save appears on both sides of the branch, so it happens whichever way the
            // flag test goes.
            a.WriteU32(c.SP + 48, c.S0);
            goto L_801B2C44;
        }
    a.WriteU32(c.SP + 48, c.S0);
    // Each nonzero debug byte prints a different string. The string addresses are 0x801B0000 minus
    // offsets 8 apart (12680, 12672, 12664, and so on).
    c.A0 = 2149253120u;
    c.A0 -= 12680;
    c.RA = 2149264424u;
    SoTN_main.FntPrint(c, m);
        L_801B2C44:
    c.V0 = 2147745792u;
    c.V0 = a.ReadU8(c.V0 - 16736);
    if (c.V0 == 0u) {
            goto L_801B2C60;
        }
    c.A0 = 2149253120u;
    c.A0 -= 12672;
    c.RA = 2149264460u;
    SoTN_main.FntPrint(c, m);
        L_801B2C60:
    c.V0 = 2148073472u;
    c.V0 = a.ReadU8(c.V0 + 31076);
    // Only bit 0 of this byte gates the line, while the other flags test the whole byte.
    c.V0 &= 1u;
    if (c.V0 == 0u) {
            goto L_801B2C84;
        }
    c.A0 = 2149253120u;
    c.A0 -= 12664;
    c.RA = 2149264500u;
    SoTN_main.FntPrint(c, m);
        L_801B2C84:
    c.V0 = 2147745792u;
    c.V0 = a.ReadU8(c.V0 - 16700);
    if (c.V0 == 0u) {
            goto L_801B2CA0;
        }
    c.A0 = 2149253120u;
    c.A0 -= 12656;
    c.RA = 2149264536u;
    SoTN_main.FntPrint(c, m);
        L_801B2CA0:
    c.V0 = 2147745792u;
    c.V0 = a.ReadU8(c.V0 - 16766);
    if (c.V0 == 0u) {
            goto L_801B2CBC;
        }
    c.A0 = 2149253120u;
    c.A0 -= 12648;
    c.RA = 2149264572u;
    SoTN_main.FntPrint(c, m);
        L_801B2CBC:
    c.V0 = 2147745792u;
    c.V0 = a.ReadU8(c.V0 - 16696);
    if (c.V0 == 0u) {
            c.A0 = 21u;
            goto L_801B2CF4;
        }
    // A0 = 21 is the argument for the helper called at the join. It has to be set again after
    // FntPrint, because that call's string argument replaced it.
    c.A0 = 21u;
    c.A0 = 2149253120u;
    c.A0 -= 12640;
    c.RA = 2149264608u;
    SoTN_main.FntPrint(c, m);
    c.A0 = 21u;
        L_801B2CF4:
    c.V0 = 2147745792u;
    c.V0 = a.ReadU32(c.V0 - 14272);
    c.A1 = 0u;
    c.RA = 2149264632u;
    // Calls the routine whose address is stored at 0x80040000-14272, with A0 = 21 and A1 = 0. A
    // nonzero result in V0 prints one more line.
    Dispatcher.Call(c, m, c.V0);
    if (c.V0 == 0u) {
            goto L_801B2D34;
        }
    c.A0 = 2149253120u;
    c.A0 -= 12632;
    c.RA = 2149264656u;
    SoTN_main.FntPrint(c, m);
        L_801B2D34:
    c.A0 = 2149253120u;
    c.A0 -= 12624;
    c.RA = 2149264672u;
    SoTN_main.FntPrint(c, m);
    // A step of 9 or more goes straight to the exit. Otherwise the word at 0x801B0000-12608+step*4
    // is a code address that is matched to one of the case labels below.
    c.V1 = a.ReadU16(c.S2 + 44);
    c.V0 = (c.V1 < 9u) ? 1u : 0u;
    if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
            goto L_801B3588;
        }
    c.V0 = c.V1 << 2;
    c.At = 2149253120u;
    c.At += c.V0;
    c.V0 = a.ReadU32(c.At - 12608);
    switch (c.V0) {
        case 2149264716u: goto L_801B2D90;
        case 2149265368u: goto L_801B2E94;
        case 2149265940u: goto L_801B306C;
        case 2149266088u: goto L_801B30E4;
        case 2149267708u: goto L_801B3418;
        case 2149267812u: goto L_801B3478;
        case 2149268644u: goto L_801B34A0;
        case 2149268824u: goto L_801B3508;
        case 2149268976u: goto L_801B3568;
    }
    // A table value that matches no label is passed to the dispatcher as a call. The method then
    // returns at once, without the register restore at the end.
    Dispatcher.Call(c, m, c.V0);
    return;
        // Step 0 asks the routine at 0x80040000-14408 (A0 = 3, A1 = 13) for a record index. The
        // result is sign-extended from 16 bits, so 0xFFFF means none; the method then exits with
        // +44 unchanged, and the next call tries again.
        L_801B2D90:
    c.A0 = 3u;
    c.V0 = 2147745792u;
    c.V0 = a.ReadU32(c.V0 - 14408);
    c.A1 = 13u;
    c.RA = 2149264740u;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = c.V0 << 16;
    c.S0 = (uint)((int)c.V0 >> 16);
    c.V0 = uint.MaxValue;
    if (c.S0 == c.V0) {
            goto L_801B3588;
        }
    // InitializeEntity_lib gets the data at 0x80180000+2132. S1 is cleared first because it is the
    // row index of the fill loop.
    c.A0 = 2149056512u;
    c.A0 += 2132u;
    c.S1 = 0u;
    c.RA = 2149264776u;
    InitializeEntity_lib(c, m);
    // index*52 is built from shifts and adds: ((S0*3)*4+S0)*4. For example, index 5 gives 260, so
    // the first record is at 0x80080000+28652+260.
    c.V0 = c.S0 << 1;
    c.V0 += c.S0;
    c.V0 <<= 2;
    c.V0 += c.S0;
    c.V0 <<= 2;
    c.V1 = 2148007936u;
    c.V1 += 28652;
    c.A0 = c.V0 + c.V1;
    // The index is kept at entity+100 for every later step. Bit 0x800000 is set in the word at
    // entity+52 on both paths of the zero-address test that follows.
    c.V0 = a.ReadU32(c.S2 + 52);
    c.V1 = 8388608u;
    a.WriteU32(c.S2 + 100, c.S0);
    c.V0 |= c.V1;
    if (c.A0 == 0u) {
            a.WriteU32(c.S2 + 52, c.V0);
            goto L_801B3588;
        }
    a.WriteU32(c.S2 + 52, c.V0);
    // Constants for the fill loop. T0–T5 start as two's-complement negatives (T4 = -1036, T5 =
    // -1028, T2 = -88, T1 = -748, T0 = -856). They rise by a fixed step after every record,
    // whichever branch filled it, so at row i each one holds start + i*step.
    c.S0 = 508u;
    c.A3 = 8u;
    c.A1 = 128u;
    c.S2 = 4u;
    c.T7 = 30u;
    c.A2 = 16u;
    c.T6 = 120u;
    c.T5 = 4294966268u;
    c.T4 = 4294966260u;
    c.T3 = 24u;
    c.T2 = 4294967208u;
    c.T1 = 4294966548u;
    c.T0 = 4294966440u;
    // Follows the chain from the computed record, using each record's first word as the next
    // pointer until it is zero. Rows 0–5, 6–7, 8–9, 10 and 11+ get different layouts. Every row
    // ends with +50 = 8 and +38 set to 508, 507 or 506.
    do {
            Interrupts.Poll(c, m);
        c.V0 = ((int)c.S1 < 6) ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = 2u;
        } else {
            c.V0 = 2u;
            // Rows 0–5: byte +7 = 2, and the bytes +4..+6 and +16..+18 are all 128. The shared
            // tail then sets +38 = 508.
            a.WriteU8(c.A0 + 7, (byte)c.V0);
            a.WriteU8(c.A0 + 16, (byte)c.A1);
            a.WriteU8(c.A0 + 4, (byte)c.A1);
            a.WriteU8(c.A0 + 17, (byte)c.A1);
            a.WriteU8(c.A0 + 5, (byte)c.A1);
            a.WriteU8(c.A0 + 18, (byte)c.A1);
            a.WriteU8(c.A0 + 6, (byte)c.A1);
            goto L_801B2DB8;
        }
        c.V0 = ((int)c.S1 < 8) ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = 24u;
        } else {
            c.V0 = 24u;
            // Rows 6 and 7: the halfword pairs at +8/+10, +20/+22, +32/+34 and +44/+46 (12 bytes
            // apart) become (128,24), (128,24), (128,120), (128,120), and +38 = 506.
            a.WriteU16(c.A0 + 22, (ushort)c.V0);
            a.WriteU16(c.A0 + 10, (ushort)c.V0);
            c.V0 = 506u;
            a.WriteU16(c.A0 + 44, (ushort)c.A1);
            a.WriteU16(c.A0 + 32, (ushort)c.A1);
            a.WriteU16(c.A0 + 20, (ushort)c.A1);
            a.WriteU16(c.A0 + 8, (ushort)c.A1);
            a.WriteU16(c.A0 + 46, (ushort)c.T6);
            a.WriteU16(c.A0 + 34, (ushort)c.T6);
            a.WriteU16(c.A0 + 38, (ushort)c.V0);
            goto L_801B2DCC;
        }
        c.V0 = ((int)c.S1 < 10) ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = 276u;
        } else {
            c.V0 = 276u;
            // Rows 8 and 9 take bytes from T0 and T1, which grow 108 per row: row 8 gets 8 and
            // 116, row 9 gets 116 and 224. Their second halfwords are 30 at +10/+22 and, through
            // the shared tail, 114 at +34/+46.
            a.WriteU16(c.A0 + 26, (ushort)c.V0);
            c.V0 = c.T0;
            a.WriteU8(c.A0 + 36, (byte)c.V0);
            a.WriteU8(c.A0 + 12, (byte)c.V0);
            c.V0 = c.T1;
            a.WriteU8(c.A0 + 48, (byte)c.V0);
            a.WriteU8(c.A0 + 24, (byte)c.V0);
            c.V0 = 13u;
            a.WriteU8(c.A0 + 25, (byte)c.V0);
            a.WriteU8(c.A0 + 13, (byte)c.V0);
            c.V0 = 97u;
            a.WriteU8(c.A0 + 49, (byte)c.V0);
            a.WriteU8(c.A0 + 37, (byte)c.V0);
            c.V0 = 114u;
            a.WriteU8(c.A0 + 7, (byte)c.S2);
            a.WriteU16(c.A0 + 44, (ushort)c.A1);
            a.WriteU16(c.A0 + 32, (ushort)c.A1);
            a.WriteU16(c.A0 + 20, (ushort)c.A1);
            a.WriteU16(c.A0 + 8, (ushort)c.A1);
            a.WriteU16(c.A0 + 22, (ushort)c.T7);
            a.WriteU16(c.A0 + 10, (ushort)c.T7);
            goto L_801B2E8C;
        }
        c.V0 = 10u;
        if (c.S1 != c.V0) {
            c.V1 = c.T6 - c.T2;
        } else {
            c.V1 = c.T6 - c.T2;
            // Row 10 gets fixed values: first halfwords 17 and 239, second halfwords 43 and 55,
            // and +38 = 507. Steps 3 and 5 later rewrite its second halfwords from the cursor.
            c.V0 = 17u;
            a.WriteU16(c.A0 + 32, (ushort)c.V0);
            a.WriteU16(c.A0 + 8, (ushort)c.V0);
            c.V0 = 239u;
            a.WriteU16(c.A0 + 44, (ushort)c.V0);
            a.WriteU16(c.A0 + 20, (ushort)c.V0);
            c.V0 = 43u;
            a.WriteU16(c.A0 + 22, (ushort)c.V0);
            a.WriteU16(c.A0 + 10, (ushort)c.V0);
            c.V0 = 55u;
            a.WriteU16(c.A0 + 46, (ushort)c.V0);
            a.WriteU16(c.A0 + 34, (ushort)c.V0);
            c.V0 = 64u;
            a.WriteU8(c.A0 + 40, (byte)c.V0);
            a.WriteU8(c.A0 + 28, (byte)c.V0);
            a.WriteU8(c.A0 + 16, (byte)c.V0);
            a.WriteU8(c.A0 + 4, (byte)c.V0);
            c.V0 = 507u;
            a.WriteU8(c.A0 + 41, (byte)c.A2);
            a.WriteU8(c.A0 + 29, (byte)c.A2);
            a.WriteU8(c.A0 + 17, (byte)c.A2);
            a.WriteU8(c.A0 + 5, (byte)c.A2);
            a.WriteU8(c.A0 + 42, (byte)c.A2);
            a.WriteU8(c.A0 + 30, (byte)c.A2);
            a.WriteU8(c.A0 + 18, (byte)c.A2);
            a.WriteU8(c.A0 + 6, (byte)c.A2);
            a.WriteU16(c.A0 + 38, (ushort)c.V0);
            goto L_801B2DCC;
        }
        c.V0 = 383u;
        // Row 11 and later use the running registers. At row 11, T4 = -1036+1056 = 20, T5 = 28, T3
        // = 24+88 = 112 and V1 = T6-T2 = 120-0 = 120. Each further row shifts the halfwords by 96
        // and the bytes by 8.
        a.WriteU16(c.A0 + 14, (ushort)c.V0);
        c.V0 = 88u;
        a.WriteU8(c.A0 + 36, (byte)c.V0);
        a.WriteU8(c.A0 + 12, (byte)c.V0);
        c.V0 = 96u;
        a.WriteU8(c.A0 + 48, (byte)c.V0);
        a.WriteU8(c.A0 + 24, (byte)c.V0);
        c.V0 = c.T3;
        a.WriteU8(c.A0 + 25, (byte)c.V0);
        a.WriteU8(c.A0 + 13, (byte)c.V0);
        c.V0 = 124u;
        a.WriteU16(c.A0 + 32, (ushort)c.V0);
        a.WriteU16(c.A0 + 8, (ushort)c.V0);
        c.V0 = 132u;
        a.WriteU16(c.A0 + 44, (ushort)c.V0);
        a.WriteU16(c.A0 + 20, (ushort)c.V0);
        c.V0 = c.T4;
        a.WriteU16(c.A0 + 22, (ushort)c.V0);
        a.WriteU16(c.A0 + 10, (ushort)c.V0);
        c.V0 = c.T5;
        a.WriteU8(c.A0 + 7, (byte)c.S2);
        a.WriteU16(c.A0 + 26, (ushort)c.T7);
        a.WriteU8(c.A0 + 49, (byte)c.V1);
        a.WriteU8(c.A0 + 37, (byte)c.V1);
        L_801B2E8C:
        a.WriteU16(c.A0 + 46, (ushort)c.V0);
        a.WriteU16(c.A0 + 34, (ushort)c.V0);
        L_801B2DB8:
        a.WriteU16(c.A0 + 38, (ushort)c.S0);
        L_801B2DCC:
        a.WriteU16(c.A0 + 50, (ushort)c.A3);
        // The register steps below run for every record, so rows past 11 see values that have kept
        // rising.
        c.A0 = a.ReadU32(c.A0);
        c.T5 += 96u;
        c.T4 += 96u;
        c.T3 += 8u;
        c.T2 += 8u;
        c.T1 += 108u;
        c.T0 += 108u;
        if (c.A0 == 0u) {
            break;
        }
        c.S1 += 1u;
    } while (true);
    c.S1 += 1u;
    goto L_801B3588;
        // Step 1 waits until bit 0x400 of the word at 0x801D0000+21124 is set. It then calls
        // SetStep_lib with 2 and fills the 64 rows.
        L_801B2E94:
    c.V0 = 2149384192u;
    c.V0 = a.ReadU32(c.V0 + 21124);
    c.V0 &= 1024u;
    if (c.V0 == 0u) {
            goto L_801B3588;
        }
    c.A0 = 2u;
    c.RA = 2149265400u;
    SetStep_lib(c, m);
    // A nonzero entity+48 selects the 8-byte row records at 0x80180000+5336. Otherwise
    // func_us_801B29C4 runs, its result goes to entity+136 (later the upper bound of +130), and
    // the records at 0x801D0000+17252 are used.
    c.V0 = a.ReadU16(c.S2 + 48);
    if (c.V0 == 0u) {
            c.A3 = 99u;
        } else {
            c.A3 = 99u;
            c.A1 = 2149056512u;
            c.A1 += 5336;
            goto L_801B2F04;
        }
    c.RA = 2149265440u;
    func_us_801B29C4(c, m);
    a.WriteU16(c.S2 + 136, (ushort)c.V0);
    c.A1 = 2149384192u;
    c.A1 += 17252;
    c.A3 = 99u;
        L_801B2F04:
    c.T1 = 2148073472u;
    c.T1 += 31744;
    c.T2 = c.T1 + 20u;
    c.T0 = 1u;
    c.T3 = 2149384192u;
    c.T3 += 16988;
    c.A0 = c.T3;
    c.A2 = 0u;
    // Each row record holds a kind halfword at +0 and an id halfword at +2. Kinds 0–5 are routed
    // through the table at 0x801B0000-12568; kind 6 and up store a limit of 1.
    do {
            Interrupts.Poll(c, m);
        c.V1 = a.ReadU16(c.A1);
        c.S3 = a.ReadU16(c.A1 + 2);
        c.V0 = (c.V1 < 6u) ? 1u : 0u;
        if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 2149253120u;
            c.At += c.V0;
            c.V0 = a.ReadU32(c.At - 12568);
            switch (c.V0) {
                case 2149265532u: goto L_801B2F38;
                case 2149265580u: goto L_801B2F88;
                case 2149265616u: goto L_801B2FC4;
                case 2149265652u: goto L_801B3000;
                case 2149265688u: goto L_801B303C;
                case 2149265788u: goto L_801B30F0;
                case 2149267044u: goto L_801B343C;
                case 2149267052u: goto L_801B34D0;
                case 2149267060u: goto L_801B3538;
                case 2149267068u: goto L_801B35A0;
                case 2149267076u: goto L_801B3608;
            }
            Dispatcher.Call(c, m, c.V0);
            return;
            L_801B2F38:
            c.V0 = c.S3 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = a.ReadU32(c.T1);
            c.At = 2148073472u;
            c.At += c.V1;
            c.S0 = a.ReadU8(c.At + 31114);
            if (c.V0 == c.V1) {
                c.S0 += 1u;
            }
            c.V0 = a.ReadU32(c.T1 + 4);
            goto L_801B2FE8;
            L_801B2F88:
            c.V0 = c.S3 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 2148073472u;
            c.V1 = a.ReadU32(c.V1 + 31752);
            c.At = 2148073472u;
            c.At += c.V0;
            c.S0 = a.ReadU8(c.At + 31283);
            goto L_801B2FE8;
            L_801B2FC4:
            c.V0 = c.S3 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 2148073472u;
            c.V1 = a.ReadU32(c.V1 + 31756);
            c.At = 2148073472u;
            c.At += c.V0;
            c.S0 = a.ReadU8(c.At + 31283);
            goto L_801B2FE8;
            L_801B3000:
            c.V0 = c.S3 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = 2148073472u;
            c.V1 = a.ReadU32(c.V1 + 31760);
            c.At = 2148073472u;
            c.At += c.V0;
            c.S0 = a.ReadU8(c.At + 31283);
            goto L_801B2FE8;
            L_801B303C:
            c.V0 = c.S3 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = a.ReadU16(c.S2 + 48);
            c.At = 2148073472u;
            c.At += c.V1;
            c.S0 = a.ReadU8(c.At + 31283);
            if (c.V0 != 0u) {
                a.WriteU32(c.A0, c.S0);
                goto L_801B3084;
            }
            c.V0 = a.ReadU32(c.T2);
            if (c.V0 == c.V1) {
                c.S0 += 1u;
            }
            c.V0 = a.ReadU32(c.T2 + 4);
            L_801B2FE8:
            if (c.V0 != c.V1) {
                c.V0 = c.S0 << 16;
            } else {
                c.V0 = c.S0 << 16;
                c.S0 += 1u;
                c.V0 = c.S0 << 16;
            }
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = c.A3 - c.V0;
            a.WriteU32(c.A0, c.V0);
            goto L_801B3084;
            L_801B30F0:
            c.V0 = c.S3 << 16;
            c.V0 = (uint)((int)c.V0 >> 15);
            c.At = 2149056512u;
            c.At += c.V0;
            c.V0 = (uint)(short)a.ReadU16(c.At + 5332);
            c.At = 2148073472u;
            c.At += c.V0;
            c.V0 = a.ReadU8(c.At + 31076);
            c.V0 &= 1u;
            if (c.V0 != 0u) {
                a.WriteU32(c.A0, 0u);
                goto L_801B3084;
            }
        }
        a.WriteU32(c.A0, c.T0);
        L_801B3084:
        c.V0 = a.ReadU32(c.A0);
        if (c.V0 != 0u) {
            c.At = 2149384192u;
            c.At += c.A2;
            a.WriteU32(c.At + 16732, c.T0);
            c.A1 += 8u;
        } else {
            c.At = 2149384192u;
            c.At += c.A2;
            a.WriteU32(c.At + 16732, 0u);
            c.A1 += 8u;
        }
        // There are exactly 64 rows: A0 stops at T3+256.
        c.A0 += 4u;
        c.V0 = c.T3 + 256u;
        c.V0 = ((int)c.A0 < (int)c.V0) ? 1u : 0u;
        if (c.V0 == 0u) {
            break;
        }
        c.A2 += 4u;
    } while (true);
    c.A2 += 4u;
    // Clears +124 and +126 (slide counters), +128 (cursor) and +130 (offset) before step 2 starts.
    a.WriteU16(c.S2 + 124, 0);
    a.WriteU16(c.S2 + 126, 0);
    a.WriteU16(c.S2 + 128, 0);
    a.WriteU16(c.S2 + 130, 0);
    goto L_801B3588;
        // Step 2 slides the chain in. +124 rises from 0 to 16 and +126 by 64 per call, so it
        // reaches 1024 at the 16th call. func_us_801B245C gets the first record, +126, twice +124
        // masked to 16 bits, 116, and 32/8/1 on the stack.
        L_801B306C:
    c.A3 = 116u;
    c.V1 = 2148007936u;
    c.V1 += 28652;
    c.A1 = a.ReadU16(c.S2 + 124);
    c.V0 = a.ReadU32(c.S2 + 100);
    c.A1 += 1u;
    c.A0 = c.V0 << 1;
    c.A0 += c.V0;
    c.A0 <<= 2;
    c.A0 += c.V0;
    c.A0 <<= 2;
    c.V0 = a.ReadU16(c.S2 + 126);
    c.A0 += c.V1;
    a.WriteU16(c.S2 + 124, (ushort)c.A1);
    c.A2 = a.ReadU16(c.S2 + 124);
    c.V0 += 64;
    a.WriteU16(c.S2 + 126, (ushort)c.V0);
    c.A1 = a.ReadU16(c.S2 + 126);
    c.V0 = 32u;
    a.WriteU32(c.SP + 16, c.V0);
    c.V0 = 8u;
    a.WriteU32(c.SP + 20, c.V0);
    c.V0 = 1u;
    c.A2 <<= 1;
    c.A2 &= 65534u;
    a.WriteU32(c.SP + 24, c.V0);
    c.RA = 2149266048u;
    func_us_801B245C(c, m);
    c.V1 = a.ReadU16(c.S2 + 124);
    // At the 16th call, SetStep_lib moves to step 5 if entity+48 is nonzero and to step 3
    // otherwise.
    c.V0 = 16u;
    if (c.V1 != c.V0) {
            goto L_801B3588;
        }
    c.V0 = a.ReadU16(c.S2 + 48);
    if (c.V0 != 0u) {
            goto L_801B3600;
        }
    goto L_801B31E4;
        // Step 3 prints +130 and reads the bit halfword at 0x80090000+29846. Only the first set
        // bit in the order 0x4000, 0x1000, 0x000A, 0x0005 takes effect. Each move also calls the
        // routine at 0x80040000-14372 with 1659.
        L_801B30E4:
    c.A0 = 2149253120u;
    c.A0 -= 12620;
    c.A1 = a.ReadU16(c.S2 + 130);
    c.S0 = 2148073472u;
    c.S0 = a.ReadU16(c.S0 + 29846);
    c.RA = 2149266116u;
    SoTN_main.FntPrint(c, m);
    c.V0 = c.S0 & 16384u;
    if (c.V0 == 0u) {
            c.V0 = c.S0 & 4096u;
        } else {
            // Bit 0x4000 raises the cursor up to 6. Once the cursor is at 6, it raises the offset
            // by one while the offset is below +136.
            c.V0 = c.S0 & 4096u;
            c.V0 = a.ReadU16(c.S2 + 128);
            c.V0 = (c.V0 < 6u) ? 1u : 0u;
            if (c.V0 != 0u) {
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14372);
                c.A0 = 1659u;
                c.RA = 2149266168u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU16(c.S2 + 128);
                c.V0 += 1u;
                a.WriteU16(c.S2 + 128, (ushort)c.V0);
                goto L_801B3510;
            }
            c.V0 = a.ReadU16(c.S2 + 130);
            c.V1 = a.ReadU16(c.S2 + 136);
            c.V0 = (c.V0 < c.V1) ? 1u : 0u;
            if (c.V0 == 0u) {
                goto L_801B3510;
            }
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372);
            c.A0 = 1659u;
            c.RA = 2149266232u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU16(c.S2 + 130);
            c.V0 += 1u;
            a.WriteU16(c.S2 + 130, (ushort)c.V0);
            goto L_801B3510;
        }
    if (c.V0 == 0u) {
            c.V0 = c.S0 & 10u;
        } else {
            // Bit 0x1000 lowers the cursor down to 0, then lowers the offset down to 0.
            c.V0 = c.S0 & 10u;
            c.V0 = a.ReadU16(c.S2 + 128);
            if (c.V0 != 0u) {
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14372);
                c.A0 = 1659u;
                c.RA = 2149266296u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU16(c.S2 + 128);
                c.V0 -= 1u;
                a.WriteU16(c.S2 + 128, (ushort)c.V0);
                goto L_801B3510;
            }
            c.V0 = a.ReadU16(c.S2 + 130);
            if (c.V0 == 0u) {
                goto L_801B3510;
            }
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372);
            c.A0 = 1659u;
            c.RA = 2149266352u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU16(c.S2 + 130);
            c.V0 -= 1u;
            a.WriteU16(c.S2 + 130, (ushort)c.V0);
            goto L_801B3510;
        }
    if (c.V0 == 0u) {
            c.V0 = c.S0 & 5u;
        } else {
            // Bits 0x000A jump the cursor to 6. If it is already 6, the offset grows by 7 and is
            // clamped to +136; for example, 10 with a bound of 12 becomes 17, then 12.
            c.V0 = c.S0 & 5u;
            c.V0 = a.ReadU16(c.S2 + 128);
            c.V0 = (c.V0 < 6u) ? 1u : 0u;
            if (c.V0 != 0u) {
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14372);
                c.A0 = 1659u;
                c.RA = 2149266420u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 6u;
                a.WriteU16(c.S2 + 128, (ushort)c.V0);
                goto L_801B3510;
            }
            c.V0 = a.ReadU16(c.S2 + 130);
            c.V1 = a.ReadU16(c.S2 + 136);
            c.V0 = (c.V0 < c.V1) ? 1u : 0u;
            if (c.V0 == 0u) {
                goto L_801B3510;
            }
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372);
            c.A0 = 1659u;
            c.RA = 2149266476u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU16(c.S2 + 130);
            c.V0 += 7u;
            a.WriteU16(c.S2 + 130, (ushort)c.V0);
            c.V1 = a.ReadU16(c.S2 + 130);
            c.V0 = a.ReadU16(c.S2 + 136);
            c.V0 = (c.V0 < c.V1) ? 1u : 0u;
            if (c.V0 == 0u) {
                goto L_801B3510;
            }
            c.V0 = a.ReadU16(c.S2 + 136);
            a.WriteU16(c.S2 + 130, (ushort)c.V0);
            goto L_801B3510;
        }
    // Bits 0x0005 jump the cursor to 0. If it is already 0, the offset drops by 7, or goes to 0
    // when it is below 8: 5 becomes 0, and 9 becomes 2.
    if (c.V0 != 0u) {
            c.V0 = a.ReadU16(c.S2 + 128);
            if (c.V0 != 0u) {
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14372);
                c.A0 = 1659u;
                c.RA = 2149266572u;
                Dispatcher.Call(c, m, c.V0);
                a.WriteU16(c.S2 + 128, 0);
            } else {
                c.V0 = a.ReadU16(c.S2 + 130);
                if (c.V0 != 0u) {
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14372);
                    c.A0 = 1659u;
                    c.RA = 2149266616u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = a.ReadU16(c.S2 + 130);
                    c.V0 = (c.V0 < 8u) ? 1u : 0u;
                    if (c.V0 == 0u) {
                        c.V0 = a.ReadU16(c.S2 + 130);
                        c.V0 -= 7u;
                        a.WriteU16(c.S2 + 130, (ushort)c.V0);
                    } else {
                        a.WriteU16(c.S2 + 130, 0);
                    }
                }
            }
        }
        L_801B3510:
    c.V0 = a.ReadU16(c.S2 + 130);
    c.V1 = a.ReadU16(c.S2 + 128);
    c.V1 = c.V0 + c.V1;
    c.V0 = c.S0 & 8192u;
    if (c.V0 == 0u) {
            c.S3 = c.V1;
        } else {
            c.S3 = c.V1;
            c.V1 = c.V1 << 16;
            c.V0 = 2149384192u;
            c.V0 += 16732;
            c.V1 = (uint)((int)c.V1 >> 14);
            c.S0 = c.V1 + c.V0;
            c.V0 = a.ReadU32(c.S0);
            c.At = 2149384192u;
            c.At += c.V1;
            c.V1 = a.ReadU32(c.At + 16988);
            c.V0 = (c.V0 < c.V1) ? 1u : 0u;
            if (c.V0 == 0u) {
                goto L_801B30B0;
            }
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372);
            c.A0 = 1659u;
            c.RA = 2149266760u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.S0);
            c.V0 += 1u;
            goto L_801B33A0;
        }
    c.V0 = c.S0 & 32768u;
    if (c.V0 == 0u) {
            c.V0 = c.V1 << 16;
            goto L_801B30B0;
        }
    c.V0 = c.V1 << 16;
    c.V1 = 2149384192u;
    c.V1 += 16732;
    c.V0 = (uint)((int)c.V0 >> 14);
    c.S0 = c.V0 + c.V1;
    c.V0 = a.ReadU32(c.S0);
    c.V0 = (c.V0 < 2u) ? 1u : 0u;
    if (c.V0 != 0u) {
            goto L_801B30B0;
        }
    c.V0 = 2147745792u;
    c.V0 = a.ReadU32(c.V0 - 14372);
    c.A0 = 1659u;
    c.RA = 2149266840u;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = a.ReadU32(c.S0);
    c.V0 -= 1u;
        L_801B33A0:
    a.WriteU32(c.S0, c.V0);
        L_801B30B0:
    c.S0 = 2148073472u;
    c.S0 = a.ReadU16(c.S0 + 29844);
    c.V0 = c.S0 & 64u;
    if (c.V0 == 0u) {
            c.V0 = c.S3 << 16;
            goto L_801B3270;
        }
    c.V0 = c.S3 << 16;
    c.V0 = (uint)((int)c.V0 >> 16);
    c.V1 = c.V0 << 2;
    c.A2 = c.V0 << 3;
    c.At = 2149384192u;
    c.At += c.V1;
    c.A1 = a.ReadU32(c.At + 16732);
    c.At = 2149384192u;
    c.At += c.A2;
    c.V0 = a.ReadU32(c.At + 17256);
    // The signed 64-bit product of count and the record's word at 0x801D0000+17256+row*8 is split
    // into LO and HI. Only LO is used afterwards.
    long product = (long)(int)c.A1 * (long)(int)c.V0;
    c.LO = (uint)product;
    c.HI = (uint)(product >> 32);
    c.A3 = 2148073472u;
    c.A3 += 31728;
    c.A0 = a.ReadU32(c.A3);
    c.V1 = c.LO;
    // If the word at 0x80090000+31728 is below the product (unsigned) or the count is 0, the
    // method calls the routine at 0x80040000-14372 with 1670 and skips the rest. Otherwise the
    // product is subtracted: a count of 3 times 200 taken from 1000 leaves 400.
    c.V0 = (c.A0 < c.V1) ? 1u : 0u;
    if (c.V0 == 0u) {
            if (c.A1 != 0u) {
                c.V0 = c.A0 - c.V1;
                goto L_801B31A0;
            }
            c.V0 = c.A0 - c.V1;
        }
    c.V0 = 2147745792u;
    c.V0 = a.ReadU32(c.V0 - 14372);
    c.A0 = 1670u;
    c.RA = 2149266980u;
    Dispatcher.Call(c, m, c.V0);
    goto L_801B3298;
        L_801B31A0:
    a.WriteU32(c.A3, c.V0);
    // The record's kind picks the handler. Kinds 0–4 pass through the table at 0x801B0000-12544
    // only to set S0 to the kind; kinds 5 and up take the path after the loop.
    c.At = 2149384192u;
    c.At += c.A2;
    c.V1 = a.ReadU16(c.At + 17252);
    c.V0 = (c.V1 < 5u) ? 1u : 0u;
    if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
            goto L_801B31D4;
        }
    c.V0 = c.V1 << 2;
    c.At = 2149253120u;
    c.At += c.V0;
    c.V0 = a.ReadU32(c.At - 12544);
    switch (c.V0) {
        case 2149267044u: goto L_801B343C;
        case 2149267052u: goto L_801B34D0;
        case 2149267060u: goto L_801B3538;
        case 2149267068u: goto L_801B35A0;
        case 2149267076u: goto L_801B3608;
    }
    Dispatcher.Call(c, m, c.V0);
    return;
        L_801B343C:
    c.S0 = 0u;
    goto L_801B3488;
        L_801B34D0:
    c.S0 = 1u;
    goto L_801B3488;
        L_801B3538:
    c.S0 = 2u;
    goto L_801B3488;
        L_801B35A0:
    c.S0 = 3u;
    goto L_801B3488;
        L_801B3608:
    c.S0 = 4u;
        L_801B3488:
    c.S4 = c.S3 << 16;
    c.V1 = (uint)((int)c.S4 >> 16);
    c.V0 = c.V1 << 3;
    c.At = 2149384192u;
    c.At += c.V0;
    c.V0 = a.ReadU16(c.At + 17252);
    c.V0 = (c.V0 < 5u) ? 1u : 0u;
    if (c.V0 == 0u) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 2149384192u;
            c.At += c.V0;
            c.V0 = a.ReadU32(c.At + 16732);
            c.V1 = 2149384192u;
            c.V1 += 16732;
            if (c.V0 == 0u) {
                c.S1 = 0u;
                goto L_801B3244;
            }
            c.S1 = 0u;
            c.S5 = c.S0 << 16;
            c.S6 = c.V1;
            c.S0 = (uint)((int)c.S4 >> 16);
            do {
                    Interrupts.Poll(c, m);
                c.V0 = c.S0 << 3;
                c.At = 2149384192u;
                c.At += c.V0;
                c.A0 = a.ReadU16(c.At + 17254);
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14260);
                c.A1 = (uint)((int)c.S5 >> 16);
                c.RA = 2149267196u;
                Dispatcher.Call(c, m, c.V0);
                c.S0 <<= 2;
                c.S0 += c.S6;
                c.V0 = a.ReadU32(c.S0);
                c.S1 += 1u;
                c.V0 = (c.S1 < c.V0) ? 1u : 0u;
                if (c.V0 == 0u) {
                    break;
                }
                c.S0 = (uint)((int)c.S4 >> 16);
            } while (true);
            c.S0 = (uint)((int)c.S4 >> 16);
            c.V0 = c.S3 << 16;
            goto L_801B3248;
        }
        L_801B31D4:
    c.V0 = c.S3 << 16;
    c.A0 = (uint)((int)c.V0 >> 13);
    c.At = 2149384192u;
    c.At += c.A0;
    c.V1 = a.ReadU16(c.At + 17252);
    c.V0 = 5u;
    if (c.V1 == c.V0) {
            c.At = 2149384192u;
            c.At += c.A0;
            c.V0 = a.ReadU16(c.At + 17254);
            c.V0 <<= 1;
            c.At = 2149056512u;
            c.At += c.V0;
            c.A0 = a.ReadU16(c.At + 5332);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14264);
            c.A1 = 8192u;
            c.RA = 2149267316u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.S3 << 16;
            goto L_801B3248;
        }
    // For other kinds, a nonzero id indexes the table at 0x80180000+5390 and calls the routine at
    // 0x80040000-14184. An id of 0 instead calls the routine at -14224 with A0 = 0 and sets the
    // byte at 0x80040000-16801 to 1.
    c.At = 2149384192u;
    c.At += c.A0;
    c.V0 = a.ReadU16(c.At + 17254);
    if (c.V0 == 0u) {
            c.V0 <<= 1;
        } else {
            c.V0 <<= 1;
            c.At = 2149056512u;
            c.At += c.V0;
            c.A0 = a.ReadU16(c.At + 5390);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14184);
            c.RA = 2149267380u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.S3 << 16;
            goto L_801B3248;
        }
    c.V0 = 2147745792u;
    c.V0 = a.ReadU32(c.V0 - 14224);
    c.A0 = 0u;
    c.RA = 2149267408u;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = 1u;
    c.At = 2147745792u;
    a.WriteU8(c.At - 16801, (byte)c.V0);
        L_801B3244:
    c.V0 = c.S3 << 16;
        L_801B3248:
    c.A0 = 2149384192u;
    c.A0 += 16988;
    c.V0 = (uint)((int)c.V0 >> 14);
    c.A0 = c.V0 + c.A0;
    c.V1 = 2149384192u;
    c.V1 += 16732;
    c.A1 = c.V0 + c.V1;
    c.V0 = a.ReadU32(c.A0);
    c.V1 = a.ReadU32(c.A1);
    c.V0 -= c.V1;
    if (c.V0 == 0u) {
            a.WriteU32(c.A0, c.V0);
        } else {
            a.WriteU32(c.A0, c.V0);
            c.V0 = 1u;
            a.WriteU32(c.A1, c.V0);
            goto L_801B3264;
        }
    a.WriteU32(c.A1, 0u);
        L_801B3264:
    c.A0 = 4u;
    c.RA = 2149267500u;
    SetStep_lib(c, m);
    c.V0 = 2147745792u;
    c.V0 = a.ReadU32(c.V0 - 14372);
    c.A0 = 1587u;
    c.RA = 2149267520u;
    Dispatcher.Call(c, m, c.V0);
    goto L_801B3298;
        L_801B3270:
    c.V0 = c.S0 & 16u;
    if (c.V0 != 0u) {
            c.A0 = 7u;
            c.RA = 2149267548u;
            SetStep_lib(c, m);
        }
        L_801B3298:
    c.V0 = a.ReadU32(c.S2 + 100);
    c.S1 = 9u;
    c.V1 = c.V0 << 1;
    c.V1 += c.V0;
    c.V1 <<= 2;
    c.V1 += c.V0;
    c.V1 <<= 2;
    c.V0 = 2148007936u;
    c.V0 += 28652;
    c.A0 = c.V1 + c.V0;
    do {
            Interrupts.Poll(c, m);
        c.A0 = a.ReadU32(c.A0);
        c.S1 -= 1u;
        if ((int)c.S1 < 0) {
            break;
        }
        c.V0 = 4u;
    } while (true);
    c.V0 = 4u;
    c.V1 = a.ReadU16(c.S2 + 128);
    a.WriteU16(c.A0 + 50, (ushort)c.V0);
    c.V0 = c.V1 << 1;
    c.V0 += c.V1;
    c.V0 <<= 2;
    c.V1 = c.V0 + 31u;
    c.V0 += 43u;
    a.WriteU16(c.A0 + 22, (ushort)c.V1);
    a.WriteU16(c.A0 + 10, (ushort)c.V1);
    a.WriteU16(c.A0 + 46, (ushort)c.V0);
    a.WriteU16(c.A0 + 34, (ushort)c.V0);
    c.V0 = a.ReadU16(c.S2 + 130);
    // Record 11's +50 becomes 0 when the offset is nonzero and 8 otherwise. Record 12's +50
    // becomes 0 while the offset is below +136, and 8 once it reaches it.
    c.A0 = a.ReadU32(c.A0);
    if (c.V0 == 0u) {
            c.V0 = 8u;
        } else {
            c.V0 = 8u;
            a.WriteU16(c.A0 + 50, 0);
            goto L_801B33F0;
        }
    a.WriteU16(c.A0 + 50, (ushort)c.V0);
        L_801B33F0:
    c.V0 = a.ReadU16(c.S2 + 130);
    c.V1 = a.ReadU16(c.S2 + 136);
    c.A0 = a.ReadU32(c.A0);
    c.V0 = (c.V0 < c.V1) ? 1u : 0u;
    if (c.V0 == 0u) {
            c.V0 = 8u;
            goto L_801B3624;
        }
    c.V0 = 8u;
    a.WriteU16(c.A0 + 50, 0);
    goto L_801B3588;
        // Step 4 uses +46 as a sub-step; values other than 0 and 1 do nothing. At 1, it waits for
        // the routine at 0x80040000-14344 to return 0, then sets bit 0x800 at 0x801D0000+21124,
        // calls the routine at -14372 with 941 and calls SetStep_lib with 3.
        L_801B3418:
    c.V1 = a.ReadU16(c.S2 + 46);
    if (c.V1 == 0u) {
            c.V0 = 1u;
            goto L_801B34B4;
        }
    c.V0 = 1u;
    if (c.V1 != c.V0) {
            goto L_801B3588;
        }
    c.V0 = 2147745792u;
    c.V0 = a.ReadU32(c.V0 - 14344);
    c.RA = 2149267752u;
    Dispatcher.Call(c, m, c.V0);
    if (c.V0 != 0u) {
            goto L_801B3588;
        }
    c.V0 = 2149384192u;
    c.V0 = a.ReadU32(c.V0 + 21124);
    c.V1 = 2147745792u;
    c.V1 = a.ReadU32(c.V1 - 14372);
    c.V0 |= 2048u;
    c.At = 2149384192u;
    a.WriteU32(c.At + 21124, c.V0);
    c.A0 = 941u;
    c.RA = 2149267796u;
    Dispatcher.Call(c, m, c.V1);
        L_801B31E4:
    c.A0 = 3u;
    c.RA = 2149267804u;
    SetStep_lib(c, m);
    goto L_801B3588;
        // Step 5 handles only bits 0x4000 and 0x1000, and with the cursor at 6, bit 0x4000 does
        // nothing here. The count change on bits 0x2000/0x8000 works as in step 3.
        L_801B3478:
    c.S0 = 2148073472u;
    c.S0 = a.ReadU16(c.S0 + 29846);
    c.V0 = c.S0 & 16384u;
    if (c.V0 == 0u) {
            c.V0 = c.S0 & 4096u;
        } else {
            c.V0 = c.S0 & 4096u;
            c.V0 = a.ReadU16(c.S2 + 128);
            c.V0 = (c.V0 < 6u) ? 1u : 0u;
            if (c.V0 == 0u) {
                goto L_801B3610;
            }
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372);
            c.A0 = 1659u;
            c.RA = 2149267876u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU16(c.S2 + 128);
            c.V0 += 1u;
            a.WriteU16(c.S2 + 128, (ushort)c.V0);
            goto L_801B3610;
        }
    if (c.V0 != 0u) {
            c.V0 = a.ReadU16(c.S2 + 128);
            if (c.V0 != 0u) {
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14372);
                c.A0 = 1659u;
                c.RA = 2149267940u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = a.ReadU16(c.S2 + 128);
                c.V0 -= 1u;
                a.WriteU16(c.S2 + 128, (ushort)c.V0);
            } else {
                c.V0 = a.ReadU16(c.S2 + 130);
                if (c.V0 != 0u) {
                    c.V0 = 2147745792u;
                    c.V0 = a.ReadU32(c.V0 - 14372);
                    c.A0 = 1659u;
                    c.RA = 2149267996u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = a.ReadU16(c.S2 + 130);
                    c.V0 -= 1u;
                    a.WriteU16(c.S2 + 130, (ushort)c.V0);
                }
            }
        }
        L_801B3610:
    c.V0 = a.ReadU16(c.S2 + 130);
    c.V1 = a.ReadU16(c.S2 + 128);
    c.V1 = c.V0 + c.V1;
    c.V0 = c.S0 & 8192u;
    if (c.V0 == 0u) {
            c.S3 = c.V1;
        } else {
            c.S3 = c.V1;
            c.V1 = c.V1 << 16;
            c.V0 = 2149384192u;
            c.V0 += 16732;
            c.V1 = (uint)((int)c.V1 >> 14);
            c.S0 = c.V1 + c.V0;
            c.V0 = a.ReadU32(c.S0);
            c.At = 2149384192u;
            c.At += c.V1;
            c.V1 = a.ReadU32(c.At + 16988);
            c.V0 = (c.V0 < c.V1) ? 1u : 0u;
            if (c.V0 == 0u) {
                goto L_801B3618;
            }
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372);
            c.A0 = 1659u;
            c.RA = 2149268112u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = a.ReadU32(c.S0);
            c.V0 += 1u;
            goto L_801B3614;
        }
    c.V0 = c.S0 & 32768u;
    if (c.V0 == 0u) {
            c.V0 = c.V1 << 16;
            goto L_801B3618;
        }
    c.V0 = c.V1 << 16;
    c.V1 = 2149384192u;
    c.V1 += 16732;
    c.V0 = (uint)((int)c.V0 >> 14);
    c.S0 = c.V0 + c.V1;
    c.V0 = a.ReadU32(c.S0);
    c.V0 = (c.V0 < 2u) ? 1u : 0u;
    if (c.V0 != 0u) {
            goto L_801B3618;
        }
    c.V0 = 2147745792u;
    c.V0 = a.ReadU32(c.V0 - 14372);
    c.A0 = 1659u;
    c.RA = 2149268192u;
    Dispatcher.Call(c, m, c.V0);
    c.V0 = a.ReadU32(c.S0);
    c.V0 -= 1u;
        L_801B3614:
    a.WriteU32(c.S0, c.V0);
        L_801B3618:
    c.S0 = 2148073472u;
    c.S0 = a.ReadU16(c.S0 + 29844);
    c.V0 = c.S0 & 64u;
    if (c.V0 == 0u) {
            c.V0 = c.S3 << 16;
        } else {
            // Bit 0x40 adds instead of subtracting. A count of 0 calls the routine at
            // 0x80040000-14372 with 1670 and stops. Otherwise, count times the word at
            // 0x80180000+5340+row*8 is added to 0x80090000+31728, clamped at 983040|16959 =
            // 999999.
            c.V0 = c.S3 << 16;
            c.A0 = (uint)((int)c.V0 >> 16);
            c.V0 = 2149384192u;
            c.V0 += 16732;
            c.T0 = c.A0 << 2;
            c.A2 = c.T0 + c.V0;
            c.V1 = a.ReadU32(c.A2);
            if (c.V1 != 0u) {
                c.A3 = c.A0 << 3;
            } else {
                c.A3 = c.A0 << 3;
                c.V0 = 2147745792u;
                c.V0 = a.ReadU32(c.V0 - 14372);
                c.A0 = 1670u;
                c.RA = 2149268288u;
                Dispatcher.Call(c, m, c.V0);
                goto L_801B361C;
            }
            c.At = 2149056512u;
            c.At += c.A3;
            c.V0 = a.ReadU32(c.At + 5340);
            long product2 = (long)(int)c.V1 * (long)(int)c.V0;
            c.LO = (uint)product2;
            c.HI = (uint)(product2 >> 32);
            c.A1 = 983040u;
            c.A1 |= 16959u;
            c.A0 = 2148073472u;
            c.A0 += 31728;
            c.V1 = a.ReadU32(c.A0);
            c.V0 = c.LO;
            c.V0 += c.V1;
            a.WriteU32(c.A0, c.V0);
            c.V0 = ((int)c.A1 < (int)c.V0) ? 1u : 0u;
            if (c.V0 != 0u) {
                a.WriteU32(c.A0, c.A1);
            }
            // The record's halfword at 0x80180000+5338+row*8 picks a byte at 0x80090000+31283,
            // which is lowered by the count's low byte. The limit drops by the count, the count
            // becomes 0, the step becomes 6, and the routine at -14372 gets 1587.
            c.At = 2149056512u;
            c.At += c.A3;
            c.A0 = a.ReadU16(c.At + 5338);
            c.V1 = a.ReadU8(c.A2);
            c.At = 2148073472u;
            c.At += c.A0;
            c.V0 = a.ReadU8(c.At + 31283);
            c.V0 -= c.V1;
            c.V1 = 2149384192u;
            c.V1 += 16988;
            c.V1 = c.T0 + c.V1;
            c.At = 2148073472u;
            c.At += c.A0;
            a.WriteU8(c.At + 31283, (byte)c.V0);
            c.V0 = a.ReadU32(c.V1);
            c.A1 = a.ReadU32(c.A2);
            c.A0 = 6u;
            c.V0 -= c.A1;
            a.WriteU32(c.V1, c.V0);
            a.WriteU32(c.A2, 0u);
            c.RA = 2149268452u;
            SetStep_lib(c, m);
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372);
            c.A0 = 1587u;
            c.RA = 2149268472u;
            Dispatcher.Call(c, m, c.V0);
            goto L_801B361C;
        }
    c.V0 = c.S0 & 16u;
    if (c.V0 != 0u) {
            c.A0 = 7u;
            c.RA = 2149268500u;
            SetStep_lib(c, m);
        }
        L_801B361C:
    c.V0 = a.ReadU32(c.S2 + 100);
    c.S1 = 9u;
    c.V1 = c.V0 << 1;
    c.V1 += c.V0;
    c.V1 <<= 2;
    c.V1 += c.V0;
    c.V1 <<= 2;
    c.V0 = 2148007936u;
    c.V0 += 28652;
    c.A0 = c.V1 + c.V0;
    do {
            Interrupts.Poll(c, m);
        c.A0 = a.ReadU32(c.A0);
        c.S1 -= 1u;
        if ((int)c.S1 < 0) {
            break;
        }
        c.V0 = 4u;
    } while (true);
    c.V0 = 4u;
    c.V1 = a.ReadU16(c.S2 + 128);
    a.WriteU16(c.A0 + 50, (ushort)c.V0);
    c.V0 = c.V1 << 1;
    c.V0 += c.V1;
    c.V0 <<= 2;
    c.V1 = c.V0 + 31u;
    c.V0 += 43u;
    a.WriteU16(c.A0 + 22, (ushort)c.V1);
    a.WriteU16(c.A0 + 10, (ushort)c.V1);
    a.WriteU16(c.A0 + 46, (ushort)c.V0);
    a.WriteU16(c.A0 + 34, (ushort)c.V0);
    c.V0 = a.ReadU16(c.S2 + 130);
    c.A0 = a.ReadU32(c.A0);
    if (c.V0 == 0u) {
            c.V0 = 8u;
        } else {
            c.V0 = 8u;
            a.WriteU16(c.A0 + 50, 0);
            goto L_801B3620;
        }
    a.WriteU16(c.A0 + 50, (ushort)c.V0);
        L_801B3620:
    c.A0 = a.ReadU32(c.A0);
    c.V0 = 8u;
        L_801B3624:
    a.WriteU16(c.A0 + 50, (ushort)c.V0);
    goto L_801B3588;
        // Step 6: sub-step 0 shares code with step 4, while sub-step 1 waits as step 4 does but
        // then returns to step 5.
        L_801B34A0:
    c.V1 = a.ReadU16(c.S2 + 46);
    if (c.V1 == 0u) {
            c.V0 = 1u;
        } else {
            c.V0 = 1u;
            if (c.V1 != c.V0) {
                goto L_801B3588;
            }
            goto L_801B34CC;
        }
        // Sub-step 0 of steps 4 and 6 calls the routine at 0x80040000-14344. If that returns
        // nonzero, it calls the routine at -14372 with 10. +46 is incremented either way.
        L_801B34B4:
    c.V0 = 2147745792u;
    c.V0 = a.ReadU32(c.V0 - 14344);
    c.RA = 2149268696u;
    Dispatcher.Call(c, m, c.V0);
    if (c.V0 != 0u) {
            c.V0 = 2147745792u;
            c.V0 = a.ReadU32(c.V0 - 14372);
            c.A0 = 10u;
            c.RA = 2149268724u;
            Dispatcher.Call(c, m, c.V0);
        }
    c.V0 = a.ReadU16(c.S2 + 46);
    c.V0 += 1u;
    a.WriteU16(c.S2 + 46, (ushort)c.V0);
    goto L_801B3588;
        L_801B34CC:
    c.V0 = 2147745792u;
    c.V0 = a.ReadU32(c.V0 - 14344);
    c.RA = 2149268764u;
    Dispatcher.Call(c, m, c.V0);
    if (c.V0 != 0u) {
            goto L_801B3588;
        }
    c.V0 = 2149384192u;
    c.V0 = a.ReadU32(c.V0 + 21124);
    c.V1 = 2147745792u;
    c.V1 = a.ReadU32(c.V1 - 14372);
    c.V0 |= 2048u;
    c.At = 2149384192u;
    a.WriteU32(c.At + 21124, c.V0);
    c.A0 = 941u;
    c.RA = 2149268808u;
    Dispatcher.Call(c, m, c.V1);
        L_801B3600:
    c.A0 = 5u;
    c.RA = 2149268816u;
    SetStep_lib(c, m);
    goto L_801B3588;
        // Step 7 does nothing while bit 0x200 at 0x801D0000+21124 is set. Once it is clear, the
        // step sets +50 = 8 on records 10–12 and sets bit 0x200. It then sets +126 = 1024 and +124
        // = 16, and raises +44 to 8 without SetStep_lib.
        L_801B3508:
    c.V0 = 2149384192u;
    c.V0 = a.ReadU32(c.V0 + 21124);
    c.V0 &= 512u;
    if (c.V0 != 0u) {
            c.S1 = 9u;
            goto L_801B3588;
        }
    c.S1 = 9u;
    c.V0 = a.ReadU32(c.S2 + 100);
    c.V1 = c.V0 << 1;
    c.V1 += c.V0;
    c.V1 <<= 2;
    c.V1 += c.V0;
    c.V1 <<= 2;
    c.V0 = 2148007936u;
    c.V0 += 28652;
    c.A0 = c.V1 + c.V0;
    do {
            Interrupts.Poll(c, m);
        c.A0 = a.ReadU32(c.A0);
        c.S1 -= 1u;
        if ((int)c.S1 < 0) {
            break;
        }
        c.V1 = 8u;
    } while (true);
    c.V1 = 8u;
    a.WriteU16(c.A0 + 50, (ushort)c.V1);
    c.A0 = a.ReadU32(c.A0);
    c.V0 = 2149384192u;
    c.V0 = a.ReadU32(c.V0 + 21124);
    a.WriteU16(c.A0 + 50, (ushort)c.V1);
    c.A0 = a.ReadU32(c.A0);
    c.V0 |= 512u;
    c.At = 2149384192u;
    a.WriteU32(c.At + 21124, c.V0);
    c.V0 = 1024u;
    a.WriteU16(c.A0 + 50, (ushort)c.V1);
    a.WriteU16(c.S2 + 126, (ushort)c.V0);
    c.V0 = a.ReadU16(c.S2 + 44);
    c.V1 = 16u;
    a.WriteU16(c.S2 + 124, (ushort)c.V1);
    c.V0 += 1u;
    a.WriteU16(c.S2 + 44, (ushort)c.V0);
    goto L_801B3588;
        // Step 8 runs step 2 backwards: +124 counts down from 16 and +126 drops 64 per call, with
        // the same func_us_801B245C arguments. At +124 = 1, bit 0x400 is cleared (mask
        // 0xFFFFFBFF); at 0, the entity goes to DestroyEntity_lib.
        L_801B3568:
    c.A3 = 116u;
    c.V1 = 2148007936u;
    c.V1 += 28652;
    c.S0 = 1u;
    c.A1 = a.ReadU16(c.S2 + 124);
    c.V0 = a.ReadU32(c.S2 + 100);
    c.A1 -= 1u;
    c.A0 = c.V0 << 1;
    c.A0 += c.V0;
    c.A0 <<= 2;
    c.A0 += c.V0;
    c.A0 <<= 2;
    c.V0 = a.ReadU16(c.S2 + 126);
    c.A0 += c.V1;
    a.WriteU16(c.S2 + 124, (ushort)c.A1);
    c.A2 = a.ReadU16(c.S2 + 124);
    c.V0 -= 64;
    a.WriteU16(c.S2 + 126, (ushort)c.V0);
    c.A1 = a.ReadU16(c.S2 + 126);
    c.V0 = 32u;
    a.WriteU32(c.SP + 16, c.V0);
    c.V0 = 8u;
    c.A2 <<= 1;
    c.A2 &= 65534u;
    a.WriteU32(c.SP + 20, c.V0);
    a.WriteU32(c.SP + 24, c.S0);
    c.RA = 2149269084u;
    func_us_801B245C(c, m);
    c.V0 = a.ReadU16(c.S2 + 124);
    if (c.V0 != c.S0) {
            c.V1 = 4294966271u;
        } else {
            c.V1 = 4294966271u;
            c.V0 = 2149384192u;
            c.V0 = a.ReadU32(c.V0 + 21124);
            c.V0 &= c.V1;
            c.At = 2149384192u;
            a.WriteU32(c.At + 21124, c.V0);
            c.V0 = a.ReadU16(c.S2 + 124);
        }
    if (c.V0 == 0u) {
            c.A0 = c.S2;
            c.RA = 2149269148u;
            DestroyEntity_lib(c, m);
        }
        // Common exit: restores RA and S0–S6 and releases the 80-byte frame. The unmatched
        // jump-table fallbacks return without reaching it.
        L_801B3588:
    c.RA = a.ReadU32(c.SP + 76);
    c.S6 = a.ReadU32(c.SP + 72);
    c.S5 = a.ReadU32(c.SP + 68);
    c.S4 = a.ReadU32(c.SP + 64);
    c.S3 = a.ReadU32(c.SP + 60);
    c.S2 = a.ReadU32(c.SP + 56);
    c.S1 = a.ReadU32(c.SP + 52);
    c.S0 = a.ReadU32(c.SP + 48);
    c.SP += 80u;
}
}
