/*
 * Runs one update of a state machine for the object passed in A0: the 16-bit step at its offset 44
 * (values 0 to 7) picks a handler through a jump table. The setup handler gets a record index from
 * a function pointer and stores it at offset 100. It then fills the first seven 52-byte records of
 * a chain linked through each record's first word. Later handlers count down a timer at offset
 * 124, advance an angle at offset 126, and write rcos/rsin-derived coordinates into chain
 * positions 4 to 6, calling SetStep_lib to move on and DestroyEntity_lib at the end. A second
 * object 376 bytes below supplies halfwords at its offsets 48, 128 and 130.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_lib
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_801B5068(CpuContext c, IMemory m)
    {
        PSMemory ps = (PSMemory)m;  // For raw memory access
        // Original PS1 Assembly:
        // addiu       $sp, $sp, -0x28
        // sw          $s2, 0x18($sp)
        // or          $s2, $a0, $zero
        // sw          $ra, 0x24($sp)
        // sw          $s4, 0x20($sp)
        // sw          $s3, 0x1C($sp)
        // sw          $s1, 0x14($sp)
        // sw          $s0, 0x10($sp)
        c.SP -= 40u;
        // RA and S0 to S4 are stored in the 40-byte frame and reloaded at L_801B56C0, so every
        // handler that ends there may use these registers freely.
        ps.WriteU32(c.SP + 24u, c.S2);
        // S2 holds the object pointer for all handlers, but the setup handler overwrites it with a
        // constant once its record loop starts.
        c.S2 = c.A0;
        ps.WriteU32(c.SP + 36u, c.RA);
        ps.WriteU32(c.SP + 32u, c.S4);
        ps.WriteU32(c.SP + 28u, c.S3);
        ps.WriteU32(c.SP + 20u, c.S1);
        ps.WriteU32(c.SP + 16u, c.S0);
        c.V1 = ps.ReadU16(c.S2 + 44u); // 0x0000002C
        // The compare is unsigned, so any step of 8 or more, including values that would be
        // negative as signed, goes straight to the epilogue.
        c.V0 = (uint)(c.V1 < 8u ? 1 : 0);  // 0x00000008
        if (c.V0 == 0) {
            // A1 is set on both paths because handlers later read offsets 48, 128 and 130 of the
            // object 376 bytes below this one.
            c.A1 = c.S2 - 376u;  // 0xFFFFFE88
            goto L_801B56C0;
        }
        c.A1 = c.S2 - 376u;  // 0xFFFFFE88
        // The table entry address is 0x801B0000 − 12184 + 4 × step = 0x801AD068 + 4 × step; for
        // example, step 3 reads the word at 0x801AD074.
        c.V0 = c.V1 << 2;
        c.At = 2149253120u;  // 0x801B0000
        c.At = c.At + c.V0;
        c.V0 = ps.ReadU32(c.At - 12184u);  // 0xFFFFD068
        uint target = c.V0;
        switch (target)
        {
            case 2149273784u:
                goto L_801B50B8;
            case 2149274280u:
                goto L_801B52A8;
            case 2149274376u:
                goto L_801B5308;
            case 2149274428u:
                goto L_801B533C;
            case 2149274740u:
                goto L_801B5474;
            case 2149275008u:
                goto L_801B5580;
            case 2149275328u:
                goto L_801B56C0;
        }
        // A table word that matches none of the seven handler addresses is handed to
        // Dispatcher.Call, and the method returns right after.
        Dispatcher.Call(c, m, c.V0);
        return;
    L_801B50B8:
        c.A0 = 4u;  // 0x00000004
        c.V0 = 2147745792u;  // 0x80040000
        c.V0 = ps.ReadU32(c.V0 - 14408u);
        c.A1 = 7u;  // 0x00000007
        c.RA = 2149273808u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        // The shift pair sign-extends the low 16 bits, so a result of 0xFFFF becomes −1 and the
        // handler exits with no records set up.
        c.S3 = (uint)((int)c.V0 >> 16);
        c.V0 = uint.MaxValue;  // 0xFFFFFFFF
        if (c.S3 == c.V0) goto L_801B56C0;
        // S1 is cleared here as the chain position counter for the loop below.
        // InitializeEntity_lib is given A0 = 0x80140854.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 2132u;  // 0x00000854
        c.S1 = 0u;  // 0x00000000
        c.RA = 2149273844u;
        InitializeEntity_lib(c, m);
        // The shifts compute ((3 × S3) × 4 + S3) × 4 = 52 × S3, the byte offset of that record
        // from base 0x80076FEC; index 2 gives 0x80077054.
        c.V0 = c.S3 << 1;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S3;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.S0 = c.V0 + c.V1;
        c.V0 = ps.ReadU32(c.S2 + 52u);  // 0x00000034
        c.V1 = 8388608u;  // 0x00800000
        // The index is kept at offset 100 so that later handlers can recompute the chain head the
        // same way.
        ps.WriteU32(c.S2 + 100u, c.S3);  // 0x00000064
        // Bit 0x800000 is set in the word at offset 52, and this is written on both branches that
        // follow.
        c.V0 = c.V0 | c.V1;
        if (c.S0 == 0x0) {
            ps.WriteU32(c.S2 + 52u, c.V0);  // 0x00000034
            goto L_801B56C0;
        }
        ps.WriteU32(c.S2 + 52u, c.V0);  // 0x00000034
        // From here S2 is no longer the object pointer; S2, S4 and S3 hold the constants 128, 8
        // and 150 used by the fills.
        c.S2 = 128u;  // 0x00000080
        c.S4 = 8u;  // 0x00000008
        c.S3 = 150u;  // 0x00000096
        // S1 is the position in the chain. Positions 0–3, 4, 5 and 6 each get their own fill, and
        // positions 7 and beyond are only followed to their next link.
        while (true) {
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.S1 < 4 ? 1 : 0);
            if (c.V0 == 0u) {
                c.V0 = 2u;
            } else {
                c.V0 = 2u;
                // Positions 0–3 get byte 7 = 2 and bytes 4–6 and 16–18 = 128, then the shared tail
                // writes 190 to offset 38 and 8 to offset 50.
                ps.WriteU8(c.S0 + 7u, (byte)c.V0);
                c.V0 = 190u;
                ps.WriteU8(c.S0 + 16u, (byte)c.S2);
                ps.WriteU8(c.S0 + 4u, (byte)c.S2);
                ps.WriteU8(c.S0 + 17u, (byte)c.S2);
                ps.WriteU8(c.S0 + 5u, (byte)c.S2);
                ps.WriteU8(c.S0 + 18u, (byte)c.S2);
                ps.WriteU8(c.S0 + 6u, (byte)c.S2);
                goto L_801B532C;
            }
            c.V0 = 4u;
            if (c.S1 != c.V0) {
                c.V0 = 5u;
            } else {
                c.V0 = 5u;
                // Position 4 first calls func_us_801B11A0(0, 384, 240, 22), then sets halfwords 14
                // and 26 and several bytes; the tail writes 190 and 8.
                c.A0 = 0u;
                c.A1 = 384u;  // 0x00000180
                c.A2 = 240u;  // 0x000000F0
                c.A3 = 22u;  // 0x00000016
                c.RA = 2149273992u;
                func_us_801B11A0(c, m);
                c.V0 = 417u;  // 0x000001A1
                ps.WriteU16(c.S0 + 14u, (ushort)c.V0);
                c.V0 = 16u;
                ps.WriteU16(c.S0 + 26u, (ushort)c.V0);
                c.V0 = 240u;
                ps.WriteU8(c.S0 + 48u, (byte)c.V0);
                ps.WriteU8(c.S0 + 24u, (byte)c.V0);
                c.V0 = 190u;
                ps.WriteU8(c.S0 + 36u, (byte)0);
                ps.WriteU8(c.S0 + 12u, (byte)0);
                ps.WriteU8(c.S0 + 25u, (byte)c.S2);
                ps.WriteU8(c.S0 + 13u, (byte)c.S2);
                ps.WriteU8(c.S0 + 49u, (byte)c.S3);
                ps.WriteU8(c.S0 + 37u, (byte)c.S3);
                goto L_801B532C;
            }
            if (c.S1 != c.V0) {
                c.V0 = 6u;
            } else {
                c.V0 = 6u;
                // Position 5 gets byte 7 = 3, bytes 5/17 = 32 and 29/41 = 64, and zeroes the other
                // colour bytes. The tail writes 189 to offset 38.
                c.V0 = 3u;
                ps.WriteU8(c.S0 + 7u, (byte)c.V0);
                c.V0 = 32u;
                ps.WriteU8(c.S0 + 17u, (byte)c.V0);
                ps.WriteU8(c.S0 + 5u, (byte)c.V0);
                c.V0 = 64u;
                ps.WriteU8(c.S0 + 41u, (byte)c.V0);
                ps.WriteU8(c.S0 + 29u, (byte)c.V0);
                c.V0 = 189u;
                ps.WriteU8(c.S0 + 40u, (byte)0);
                ps.WriteU8(c.S0 + 28u, (byte)0);
                ps.WriteU8(c.S0 + 16u, (byte)0);
                ps.WriteU8(c.S0 + 4u, (byte)0);
                ps.WriteU8(c.S0 + 18u, (byte)0);
                ps.WriteU8(c.S0 + 6u, (byte)0);
                ps.WriteU8(c.S0 + 42u, (byte)0);
                ps.WriteU8(c.S0 + 30u, (byte)0);
                goto L_801B532C;
            }
            if (c.S1 != c.V0) {
                c.V0 = 26u;
                goto L_801B5338;
            }
            c.V0 = 26u;
            // Position 6 gets fixed halfword coordinates and 150 (from S3) at offsets 10 and 22;
            // the tail writes 192 to offset 38.
            ps.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.V0 = 495u;  // 0x000001EF
            ps.WriteU16(c.S0 + 14u, (ushort)c.V0);
            c.V0 = 73u;
            ps.WriteU16(c.S0 + 32u, (ushort)c.V0);
            ps.WriteU16(c.S0 + 8u, (ushort)c.V0);
            c.V0 = 87u;
            ps.WriteU16(c.S0 + 44u, (ushort)c.V0);
            ps.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.V0 = 164u;
            ps.WriteU16(c.S0 + 46u, (ushort)c.V0);
            ps.WriteU16(c.S0 + 34u, (ushort)c.V0);
            c.V0 = 113u;
            ps.WriteU8(c.S0 + 36u, (byte)c.V0);
            ps.WriteU8(c.S0 + 12u, (byte)c.V0);
            c.V0 = 127u;
            ps.WriteU8(c.S0 + 48u, (byte)c.V0);
            ps.WriteU8(c.S0 + 24u, (byte)c.V0);
            c.V0 = 177u;
            ps.WriteU8(c.S0 + 25u, (byte)c.V0);
            ps.WriteU8(c.S0 + 13u, (byte)c.V0);
            c.V0 = 191u;
            ps.WriteU8(c.S0 + 49u, (byte)c.V0);
            ps.WriteU8(c.S0 + 37u, (byte)c.V0);
            c.V0 = 192u;
            ps.WriteU16(c.S0 + 22u, (ushort)c.S3);
            ps.WriteU16(c.S0 + 10u, (ushort)c.S3);
        L_801B532C:
            ps.WriteU16(c.S0 + 38u, (ushort)c.V0);  // 0x00000026
            ps.WriteU16(c.S0 + 50u, (ushort)c.S4);  // 0x00000032
        L_801B5338:
            c.S0 = ps.ReadU32(c.S0);  // 0x00000000
            if (c.S0 == 0x0) {
                break;
            }
            c.S1 = c.S1 + 1u;  // 0x00000001
        }
        // This increment has no lasting effect, because S1 is reloaded from the frame in the
        // epilogue.
        c.S1 = c.S1 + 1u;  // 0x00000001
        goto L_801B56C0;
    L_801B52A8:
        c.V0 = ps.ReadU16(c.S2 + 46u);  // 0x0000002E
        if (c.V0 == 0u) {
            ps.WriteU16(c.S2 + 128u, (ushort)0);  // 0x00000080
            c.A1 = ps.ReadU16(c.A1 + 48u);  // 0x00000030
            c.A0 = 0u;  // 0x00000000
            c.RA = 2149274312u;
            func_us_801B4ED4(c, m);
            c.V0 = ps.ReadU16(c.S2 + 46u);  // 0x0000002E
            c.V0 = c.V0 + 1u;  // 0x00000001
            ps.WriteU16(c.S2 + 46u, (ushort)c.V0);  // 0x0000002E
            goto L_801B56C0;
        }
        c.V0 = 2149384192u;  // 0x801D0000
        c.V0 = ps.ReadU32(c.V0 + 21124u);  // 0x00005284
        c.V0 = c.V0 & 1024u;  // 0x00000400
        if (c.V0 == 0u) goto L_801B56C0;
        c.A0 = 2u;  // 0x00000002
        c.RA = 2149274364u;
        // Once the bit is set, SetStep_lib(2) runs and the countdown at offset 124 is loaded with
        // 24.
        SetStep_lib(c, m);
        c.V0 = 24u;  // 0x00000018
        ps.WriteU16(c.S2 + 124u, (ushort)c.V0);  // 0x0000007C
        goto L_801B56C0;
    L_801B5308:
        c.V0 = ps.ReadU16(c.S2 + 124u);  // 0x0000007C
        // The counter is tested after masking to 16 bits. A counter already at 0 wraps to 0xFFFF
        // and waits 65535 more calls. From 24 it reaches zero on the 24th call, then
        // SetStep_lib(3) runs and the timer and angle are reset to 16 and 0.
        c.V0 = c.V0 - 1u;
        ps.WriteU16(c.S2 + 124u, (ushort)c.V0);  // 0x0000007C
        c.V0 = c.V0 & 65535u;  // 0x0000FFFF
        if (c.V0 != 0u) goto L_801B56C0;
        c.A0 = 3u;  // 0x00000003
        c.RA = 2149274412u;
        SetStep_lib(c, m);
        c.V0 = 16u;  // 0x00000010
        ps.WriteU16(c.S2 + 124u, (ushort)c.V0);  // 0x0000007C
        ps.WriteU16(c.S2 + 126u, (ushort)0);  // 0x0000007E
        goto L_801B56C0;
    L_801B533C:
        c.S1 = 3u;  // 0x00000003
        c.A0 = ps.ReadU16(c.S2 + 124u);  // 0x0000007C
        c.V1 = ps.ReadU32(c.S2 + 100u);  // 0x00000064
        c.A0 = c.A0 - 1u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.S0 = (uint)((int)c.V0 + (int)c.V1);
        c.V0 = ps.ReadU16(c.S2 + 126u);  // 0x0000007E
        c.S3 = c.S0;
        // Each call lowers the timer by 1 and raises the angle by 64. Starting from 16 and 0, the
        // sixteenth call leaves the timer at 0 and the angle at 1024.
        ps.WriteU16(c.S2 + 124u, (ushort)c.A0);  // 0x0000007C
        c.V0 = c.V0 + 64u;  // 0x00000040
        ps.WriteU16(c.S2 + 126u, (ushort)c.V0);  // 0x0000007E
        // The loop runs for S1 = 3, 2, 1, 0, following four links, so S0 ends on chain position 4.
        do {
            Interrupts.Poll(c, m);
            c.S0 = ps.ReadU32(c.S0);  // 0x00000000
            c.S1 = c.S1 - 1u;
        } while ((int)c.S1 >= 0);
        c.S1 = 0u;  // 0x00000000
        // This loop runs twice, updating positions 4 and 5 from the same angle.
        do {
            Interrupts.Poll(c, m);
            c.A0 = ps.ReadU16(c.S2 + 126u);  // 0x0000007E
            c.RA = 2149274528u;
            SoTN_main.rcos(c, m);
            // Adding 255 before the arithmetic shift makes negative results round toward zero. For
            // example, −300 gives (−45) >> 8 = −1, where a plain shift would give −2.
            if ((int)c.V0 >= 0) {
                c.V1 = (uint)((int)c.V0 >> 8);
            } else {
                c.V1 = (uint)((int)c.V0 >> 8);
                c.V0 = c.V0 + 255u;
                c.V1 = (uint)((int)c.V0 >> 8);
            }
            // The four x halfwords are 8 ± d and 248 ± d. For example, d = 16 gives 24, 0xFFF8
            // (−8), 232 and 264.
            c.V0 = c.V1 + 8u;  // 0x00000008
            ps.WriteU16(c.S0 + 8u, (ushort)c.V0);  // 0x00000008
            c.V0 = 8u;  // 0x00000008
            c.V0 = c.V0 - c.V1;
            ps.WriteU16(c.S0 + 32u, (ushort)c.V0);  // 0x00000020
            c.V0 = 248u;  // 0x000000F8
            c.V0 = c.V0 - c.V1;
            c.V1 = c.V1 + 248u;  // 0x000000F8
            ps.WriteU16(c.S0 + 20u, (ushort)c.V0);  // 0x00000014
            ps.WriteU16(c.S0 + 44u, (ushort)c.V1);  // 0x0000002C
            c.A0 = ps.ReadU16(c.S2 + 126u);  // 0x0000007E
            c.RA = 2149274596u;
            SoTN_main.rsin(c, m);
            // The shifts compute 12 × s − s = 11 × s. The bias of 4095 then makes the divide by
            // 4096 round toward zero. For example, s = 4096 gives 11, so the y halfwords become
            // 201 and 223.
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 - c.V0;
            if ((int)c.V1 >= 0) {
                c.V0 = 212u;  // 0x000000D4
            } else {
                c.V0 = 212u;  // 0x000000D4
                c.V1 = c.V1 + 4095u;  // 0x00000FFF
            }
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V0 = c.V0 - c.V1;
            c.V1 = c.V1 + 212u;  // 0x000000D4
            ps.WriteU16(c.S0 + 22u, (ushort)c.V0);  // 0x00000016
            ps.WriteU16(c.S0 + 10u, (ushort)c.V0);  // 0x0000000A
            ps.WriteU16(c.S0 + 46u, (ushort)c.V1);  // 0x0000002E
            // The first of the two records gets 0 at offset 50. The second gets 1045 and is
            // passed, together with the chain head, to func_us_801B1200.
            if (c.S1 == 0u) {
                ps.WriteU16(c.S0 + 34u, (ushort)c.V1);  // 0x00000022
                ps.WriteU16(c.S0 + 50u, (ushort)0);  // 0x00000032
            } else {
                ps.WriteU16(c.S0 + 34u, (ushort)c.V1);  // 0x00000022
                c.V0 = 1045u;  // 0x00000415
                ps.WriteU16(c.S0 + 50u, (ushort)c.V0);  // 0x00000032
                c.A0 = c.S3;
                c.A1 = c.S0;
                c.RA = 2149274676u;
                func_us_801B1200(c, m);
            }
            c.S0 = ps.ReadU32(c.S0);
            c.S1 = c.S1 + 1u;  // 0x00000001
            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
        } while (c.V0 != 0u);
        c.V0 = ps.ReadU16(c.S2 + 124u);  // 0x0000007C
        // The step advances only on the call where the timer reaches zero; that call runs
        // SetStep_lib(4).
        if (c.V0 != 0u) {
            goto L_801B56C0;
        }
        c.A0 = 4u;  // 0x00000004
        c.RA = 2149274732u;
        SetStep_lib(c, m);
        goto L_801B56C0;
    L_801B5474:
        c.V0 = ps.ReadU32(c.S2 + 100u);  // 0x00000064
        c.S1 = 5u;  // 0x00000005
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652u;
        c.S0 = c.V1 + c.V0;
        do {
            Interrupts.Poll(c, m);
            c.S0 = ps.ReadU32(c.S0);  // 0x00000000
            c.S1 = c.S1 - 1u;
        } while ((int)c.S1 >= 0);
        // The halfword at offset 128 indexes a word table at 0x801D425C. A zero entry sets offset
        // 50 of the record to 8; a nonzero entry sets it to 0.
        c.V0 = ps.ReadU16(c.S2 + 128u);  // 0x00000080
        c.V0 = c.V0 << 2;
        c.At = 2149384192u;  // 0x801D0000
        c.At = c.At + c.V0;
        c.V0 = ps.ReadU32(c.At + 16988u);  // 0x0000425C
        if (c.V0 == 0u) {
            c.V0 = 8u;  // 0x00000008
            ps.WriteU16(c.S0 + 50u, (ushort)c.V0);  // 0x00000032
        } else {
            c.V0 = 8u;  // 0x00000008
            ps.WriteU16(c.S0 + 50u, (ushort)0);  // 0x00000032
        }
        // Offset 46 works as a two-call toggle. At 0, a mismatch with the object below calls
        // func_us_801B11A0 and sets it to 1. At 1, the next call refreshes the value and clears
        // it.
        c.V0 = ps.ReadU16(c.S2 + 46u);  // 0x0000002E
        if (c.V0 == 0u) {
            c.V0 = ps.ReadU16(c.A1 + 128u);  // 0x00000080
            c.V1 = ps.ReadU16(c.A1 + 130u);  // 0x00000082
            c.A0 = ps.ReadU16(c.S2 + 128u);  // 0x00000080
            c.V0 = c.V0 + c.V1;
            // If offset 128 already equals the sum of halfwords 128 and 130 of the object below,
            // nothing else happens on this call.
            if (c.A0 == c.V0) {
                c.A1 = 384u;  // 0x00000180
            } else {
                c.A1 = 384u;  // 0x00000180
                c.A0 = 0u;  // 0x00000000
                c.A2 = 240u;  // 0x000000F0
                c.A3 = 22u;  // 0x00000016
                c.RA = 2149274900u;
                func_us_801B11A0(c, m);
                c.V0 = 8u;  // 0x00000008
                ps.WriteU16(c.S0 + 50u, (ushort)c.V0);  // 0x00000032
                c.V0 = 1u;  // 0x00000001
                ps.WriteU16(c.S2 + 46u, (ushort)c.V0);  // 0x0000002E
            }
        } else {
            // The 16-bit sum is stored at offset 128 and passed sign-extended; for example, a sum
            // of 0x8000 passes A0 = 0xFFFF8000.
            c.A0 = ps.ReadU16(c.A1 + 128u);  // 0x00000080
            c.V0 = ps.ReadU16(c.A1 + 130u);  // 0x00000082
            c.A0 = c.A0 + c.V0;
            ps.WriteU16(c.S2 + 128u, (ushort)c.A0);  // 0x00000080
            c.A0 = c.A0 << 16;
            c.A1 = ps.ReadU16(c.A1 + 48u);  // 0x00000030
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 2149274956u;
            func_us_801B4ED4(c, m);
            ps.WriteU16(c.S2 + 46u, (ushort)0);  // 0x0000002E
        }
        c.V0 = 2149384192u;  // 0x801D0000
        c.V0 = ps.ReadU32(c.V0 + 21124u);  // 0x00005284
        c.V0 = c.V0 & 1024u;  // 0x00000400
        // Unlike the earlier wait, this step stays while bit 0x400 is set. When the bit is clear,
        // it sets offset 50 to 8, runs SetStep_lib(7) and reloads the timer with 16.
        if (c.V0 != 0u) {
            c.A0 = 7u;  // 0x00000007
            goto L_801B56C0;
        }
        c.A0 = 7u;  // 0x00000007
        c.V0 = 8u;  // 0x00000008
        ps.WriteU16(c.S0 + 50u, (ushort)c.V0);  // 0x00000032
        c.RA = 2149274996u;
        SetStep_lib(c, m);
        c.V0 = 16u;  // 0x00000010
        ps.WriteU16(c.S2 + 124u, (ushort)c.V0);  // 0x0000007C
        goto L_801B56C0;
    L_801B5580:
        c.S1 = 3u;  // 0x00000003
        c.A0 = ps.ReadU16(c.S2 + 124u);  // 0x0000007C
        c.V1 = ps.ReadU32(c.S2 + 100u);  // 0x00000064
        c.A0 = c.A0 - 1u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.S0 = (uint)((int)c.V0 + (int)c.V1);
        c.V0 = ps.ReadU16(c.S2 + 126u);  // 0x0000007E
        c.S3 = c.S0;
        ps.WriteU16(c.S2 + 124u, (ushort)c.A0);  // 0x0000007C
        c.V0 = c.V0 + 64u;  // 0x00000040
        ps.WriteU16(c.S2 + 126u, (ushort)c.V0);  // 0x0000007E
        do {
            Interrupts.Poll(c, m);
            c.S0 = ps.ReadU32(c.S0);  // 0x00000000
            c.S1 = c.S1 - 1u;
        } while ((int)c.S1 >= 0);
        c.S1 = 0u;  // 0x00000000
        do {
            Interrupts.Poll(c, m);
            c.A0 = ps.ReadU16(c.S2 + 126u);  // 0x0000007E
            c.RA = 2149275108u;
            SoTN_main.rcos(c, m);
            if ((int)c.V0 >= 0) {
                c.V1 = (uint)((int)c.V0 >> 8);
            } else {
                c.V1 = (uint)((int)c.V0 >> 8);
                c.V0 = c.V0 + 255u;
                c.V1 = (uint)((int)c.V0 >> 8);
            }
            c.V0 = c.V1 + 8u;  // 0x00000008
            ps.WriteU16(c.S0 + 8u, (ushort)c.V0);  // 0x00000008
            c.V0 = 8u;  // 0x00000008
            c.V0 = c.V0 - c.V1;
            ps.WriteU16(c.S0 + 32u, (ushort)c.V0);  // 0x00000020
            c.V0 = 248u;  // 0x000000F8
            c.V0 = c.V0 - c.V1;
            c.V1 = c.V1 + 248u;  // 0x000000F8
            ps.WriteU16(c.S0 + 20u, (ushort)c.V0);  // 0x00000014
            ps.WriteU16(c.S0 + 44u, (ushort)c.V1);  // 0x0000002C
            c.A0 = ps.ReadU16(c.S2 + 126u);  // 0x0000007E
            c.RA = 2149275176u;
            SoTN_main.rsin(c, m);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 - c.V0;
            if ((int)c.V1 >= 0) {
                c.V0 = 212u;  // 0x000000D4
            } else {
                c.V0 = 212u;  // 0x000000D4
                c.V1 = c.V1 + 4095u;  // 0x00000FFF
            }
            c.V1 = (uint)((int)c.V1 >> 12);
            c.V0 = c.V0 - c.V1;
            c.V1 = c.V1 + 212u;  // 0x000000D4
            ps.WriteU16(c.S0 + 22u, (ushort)c.V0);  // 0x00000016
            ps.WriteU16(c.S0 + 10u, (ushort)c.V0);  // 0x0000000A
            ps.WriteU16(c.S0 + 46u, (ushort)c.V1);  // 0x0000002E
            if (c.S1 == 0u) {
                ps.WriteU16(c.S0 + 34u, (ushort)c.V1);  // 0x00000022
                ps.WriteU16(c.S0 + 50u, (ushort)0);  // 0x00000032
            } else {
                ps.WriteU16(c.S0 + 34u, (ushort)c.V1);  // 0x00000022
                c.V0 = 1045u;  // 0x00000415
                ps.WriteU16(c.S0 + 50u, (ushort)c.V0);  // 0x00000032
                c.A0 = c.S3;
                c.A1 = c.S0;
                c.RA = 2149275256u;
                func_us_801B1200(c, m);
            }
            c.S0 = ps.ReadU32(c.S0);
            c.S1 = c.S1 + 1u;  // 0x00000001
            c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
        } while (c.V0 != 0u);
        c.V0 = ps.ReadU16(c.S2 + 124u);  // 0x0000007C
        if (c.V0 != 0u) {
            c.A0 = 0u;  // 0x00000000
        } else {
            // On the call where the timer reaches zero, func_us_801B11A0(0, 384, 240, 22) runs and
            // then DestroyEntity_lib is given the object in S2.
            c.A0 = 0u;  // 0x00000000
            c.A1 = 384u;  // 0x00000180
            c.A2 = 240u;  // 0x000000F0
            c.A3 = 22u;  // 0x00000016
            c.RA = 2149275320u;
            func_us_801B11A0(c, m);
            c.A0 = c.S2;
            c.RA = 2149275328u;
            DestroyEntity_lib(c, m);
        }
    // Every handler ends here, reloading RA and S0 to S4 and releasing the 40-byte frame. This
    // also restores S2 after the setup loop's reuse of it.
    L_801B56C0:
        // lw       $ra, 0x24($sp)
        c.RA = ps.ReadU32(c.SP + 36u);  // 0x00000024
        // lw       $s4, 0x20($sp)
        c.S4 = ps.ReadU32(c.SP + 32u);  // 0x00000020
        // lw       $s3, 0x1C($sp)
        c.S3 = ps.ReadU32(c.SP + 28u);  // 0x0000001C
        // lw       $s2, 0x18($sp)
        c.S2 = ps.ReadU32(c.SP + 24u);  // 0x00000018
        // lw       $s1, 0x14($sp)
        c.S1 = ps.ReadU32(c.SP + 20u);  // 0x00000014
        // lw       $s0, 0x10($sp)
        c.S0 = ps.ReadU32(c.SP + 16u);  // 0x00000010
        // addiu    $sp, $sp, 0x28
        c.SP = c.SP + 40u;  // 0x00000028
        // jr       $ra
        // nop
        return;
    }
}
