/*
 * Runs box-overlap hit detection between two arrays of 188-byte records in PSMemory and applies
 * the results. A first loop turns the 48 records from 2147942400+13272 into two tables. One is a
 * flag table at 528482304 with one word per record. The other follows at +192 as 16-byte slots of
 * x, x size, y and y size, and the second loop reads both tables through A2 and S4 in lockstep.
 * The second loop walks 128 records from 2147942400+25304, ticks their cooldown bytes and finds
 * the first overlapping box, then resolves damage or healing, side records, a kill bitfield,
 * defeat and an item drop for the struck record or the record it points to. A final walk over a
 * linked list steps the nodes the hit code claimed, and locals plus callee-saved registers live in
 * a 96-byte frame restored at the end.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_rbo1
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void RBO1_HitDetection_Impl(CpuContext c, IMemory m)
        {
            // The cast requires the PSMemory implementation; any other IMemory makes it throw
            // InvalidCastException.
            var mem = (PSMemory)m;

            // Frame layout: callee-saved registers at 56..92. Locals: SP+16 the tested record's y
            // (16 bits), SP+24 a 16-bit scratch that later keeps the hit kind, SP+32 its x size
            // minus one, SP+40 the current record pointer, SP+48 the hit result byte.
            c.SP = c.SP - 96u;
            // A2 is the flag-table cursor and S4 the slot cursor; S4 starts 192 bytes later
            // because 48 records take 4 bytes each.
            c.A2 = (uint)528482304u;
            mem.WriteU32(c.SP + 72u, c.S4);
            c.S4 = 528482304u;
            c.S4 = c.S4 | 192u;
            // A3 walks the source records; the loop bound at base+22296 gives (22296 − 13272) /
            // 188 = 48 records.
            c.A3 = (uint)2147942400u;
            c.A3 = c.A3 + 13272u;
            c.V0 = 1u;
            mem.WriteU32(c.SP + 92u, c.RA);
            mem.WriteU32(c.SP + 88u, c.FP);
            mem.WriteU32(c.SP + 84u, c.S7);
            mem.WriteU32(c.SP + 80u, c.S6);
            mem.WriteU32(c.SP + 76u, c.S5);
            mem.WriteU32(c.SP + 68u, c.S3);
            mem.WriteU32(c.SP + 64u, c.S2);
            mem.WriteU32(c.SP + 60u, c.S1);
            mem.WriteU32(c.SP + 56u, c.S0);
            if (c.V0 == 0u) goto L_801089EC;
            // The record pointer is kept in SP+40 across the loop, and A1 is record+71, so A1−11
            // is +60, A1−69 is +2, A1−51 is +20 and so on.
            mem.WriteU32(c.SP + 40u, c.A3);
            c.A1 = c.A3 + 71u;
        L_80108A68:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // A zero 16-bit flag word at +60 means no box: the table entry becomes 0 and the slot
            // is skipped.
            c.V0 = mem.ReadU16(c.A1 - 11u);
            if (c.V0 == 0u) goto L_80108B14;
            mem.WriteU32(c.A2, c.V0);
            // Records with 128 in their flags keep a nonzero table entry but get no slot contents;
            // the hit scan treats them as an immediate hit without an overlap test.
            c.V0 = c.V0 & 128u;
            if (c.V0 != 0u) goto L_80108B18;
            // Box x is the signed x at +2 adjusted by the signed offset at +16, subtracted when
            // the 16-bit field at +20 is nonzero and added otherwise; the raw x stored first is
            // overwritten.
            c.V1 = (uint)(short)mem.ReadU16(c.A1 - 69u);
            mem.WriteU32(c.S4, c.V1);
            c.V0 = mem.ReadU16(c.A1 - 51u);
            if (c.V0 != 0u) goto L_80108ACC;
            c.V0 = (uint)(short)mem.ReadU16(c.A1 - 55u);
            c.V0 = c.V1 + c.V0;
            goto L_80108ADC;
        L_80108ACC:
            c.V0 = (uint)(short)mem.ReadU16(c.A1 - 55u);
            c.V0 = c.V1 - c.V0;
        L_80108ADC:
            mem.WriteU32(c.S4, c.V0);
            c.A0 = (uint)(short)mem.ReadU16(c.A1 - 65u);
            c.V1 = (uint)(short)mem.ReadU16(c.A1 - 53u);
            c.V0 = mem.ReadU32(c.S4);
            // An unsigned compare of x+32 against 321 accepts x from −32 to 288: x = 288 gives 320
            // and passes, x = −33 wraps to a huge value and fails.
            c.V0 = c.V0 + 32u;
            c.V0 = ((c.V0 < 321u) ? 1u : 0u);
            if (c.V0 != 0u) goto L_80108B5C;
            c.S3 = c.A0 + c.V1;
            goto L_80108B14;
        L_80108B5C:
            c.S3 = c.A0 + c.V1;
            c.V0 = c.S3 + 32u;
            c.V0 = ((c.V0 < 289u) ? 1u : 0u);
            if (c.V0 == 0u) goto L_80108B14;
            // The bytes at +70 and +71 are the x and y sizes; a zero in either drops the box.
            c.V1 = mem.ReadU8(c.A1 - 1u);
            if (c.V1 == 0u) goto L_80108B14;
            c.V0 = mem.ReadU8(c.A1);
            if (c.V0 == 0u) goto L_80108B14;
            // x already sits at slot offset 0, so the three stores fill offsets 4, 8 and 12 and
            // leave S4 at the next slot.
            c.S4 = c.S4 + 4u;
            mem.WriteU32(c.S4, c.V1);
            c.S4 = c.S4 + 4u;
            mem.WriteU32(c.S4, c.S3);
            c.V0 = mem.ReadU8(c.A1);
            c.S4 = c.S4 + 4u;
            mem.WriteU32(c.S4, c.V0);
            c.S4 = c.S4 + 4u;
            goto L_80108B20;
        L_80108B14:
            mem.WriteU32(c.A2, 0u);
        L_80108B18:
            c.S4 = c.S4 + 16u;
        L_80108B20:
            c.A2 = c.A2 + 4u;
            c.A1 = c.A1 + 188u;
            c.A3 = mem.ReadU32(c.SP + 40u);
            c.V0 = (uint)2147942400u;
            c.V0 = c.V0 + 22296u;
            c.A3 = c.A3 + 188u;
            c.V0 = ((c.A3 < c.V0) ? 1u : 0u);
            if (c.V0 == 0u) goto L_801089EC;
            mem.WriteU32(c.SP + 40u, c.A3);
            goto L_80108A68;
        L_801089EC:
            mem.WriteU32(c.SP + 40u, c.A3);

            // Second loop: 128 records of 188 bytes, from base+25304 up to 2148007936−16168, a
            // span of 24064 bytes.
            c.A3 = (uint)2147942400u;
            c.A3 = c.A3 + 25304u;
            c.V0 = 1u;
            if (c.V0 == 0u) goto L_HitLoopDone;
            mem.WriteU32(c.SP + 40u, c.A3);
            // S7 is record+62, so S7−2 is +60, S7+8 is +70, S7−10 is +52 and S7−60 is +2.
            c.S7 = c.A3 + 62u;
        L_80108EAC:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // S5 holds the target's 16-bit flags. 1 enables the test against box record 0, the
            // values 2..32 select which box flags it reacts to, and 8 and 32 choose reaction
            // values later.
            c.S5 = mem.ReadU16(c.S7 - 2u);
            if (c.S5 == 0u) goto L_NextEntity;
            c.V0 = mem.ReadU8(c.S7 + 8u);
            if (c.V0 == 0u) goto L_NextEntity;
            c.V0 = mem.ReadU8(c.S7 + 9u);
            if (c.V0 == 0u) goto L_NextEntity;
            // A target with 256 in its +52 word is skipped entirely, cooldowns included; the
            // defeat path sets this bit.
            c.V0 = mem.ReadU32(c.S7 - 10u);
            c.V0 = c.V0 & 256u;
            c.S0 = 0u;
            if (c.V0 != 0u) goto L_NextEntity;
        // Counts down the eleven cooldown bytes at +109..+119 by one per call, stopping at zero. A
        // box whose +58 index selects a nonzero byte cannot hit this target.
        L_80108ED8:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A3 = mem.ReadU32(c.SP + 40u);
            c.V0 = c.S0 & 65535u;
            c.V1 = c.A3 + c.V0;
            c.V0 = mem.ReadU8(c.V1 + 109u);
            c.S0 = c.S0 + 1u;
            if (c.V0 == 0u) goto L_80108F10;
            c.V0 = mem.ReadU8(c.V1 + 109u);
            c.V0 = c.V0 - 1u;
            mem.WriteU8(c.V1 + 109u, (byte)c.V0);
        L_80108F10:
            c.V0 = c.S0 & 65535u;
            c.V0 = ((c.V0 < 11u) ? 1u : 0u);
            if (c.V0 != 0u) goto L_80108ED8;
            // S6 becomes the target's box x, built from +2, +16 and +20 as in the first loop but
            // kept to 16 bits.
            c.V0 = mem.ReadU16(c.S7 - 42u);
            c.S6 = mem.ReadU16(c.S7 - 60u);
            if (c.V0 == 0u) goto L_80108F48;
            c.V0 = mem.ReadU16(c.S7 - 46u);
            c.V0 = c.S6 - c.V0;
            goto L_80108F54;
        L_80108F48:
            c.V0 = mem.ReadU16(c.S7 - 46u);
            c.V0 = c.S6 + c.V0;
        L_80108F54:
            c.S6 = c.V0;
            // These tests use 31: (x+31)&65535 < 319 accepts x from −31 to 287, and the y test
            // accepts −31 to 255.
            c.V0 = c.S6 + 31u;
            c.V0 = c.V0 & 65535u;
            c.A0 = mem.ReadU16(c.S7 - 56u);
            c.V1 = mem.ReadU16(c.S7 - 44u);
            c.V0 = ((c.V0 < 319u) ? 1u : 0u);
            c.A0 = c.A0 + c.V1;
            mem.WriteU16(c.SP + 16u, (ushort)c.A0);
            if (c.V0 == 0u) goto L_NextEntity;
            c.V0 = c.A0 + 31u;
            c.V0 = c.V0 & 65535u;
            c.V0 = ((c.V0 < 287u) ? 1u : 0u);
            // S2 keeps only the flag values 2 through 32 for matching against box flags.
            c.S2 = c.S5 & 62u;
            if (c.V0 == 0u) goto L_NextEntity;
            // The hit result starts at 0; every path that records a hit stores a nonzero value
            // here.
            mem.WriteU8(c.SP + 48u, (byte)0u);
            c.V0 = mem.ReadU8(c.S7 + 9u);
            c.V1 = mem.ReadU8(c.S7 + 8u);
            // Both sizes are kept minus one, so the overlap sum is box size + own size − 1.
            c.S3 = c.V0 - 1u;
            c.V1 = c.V1 - 1u;
            mem.WriteU32(c.SP + 32u, c.V1);
            if (c.S2 == 0u) goto L_80109DA0;
            // The scan starts at table entry 1 (A2 = base+4, S4 = base+208, FP = record 1, S1 =
            // FP+72) and covers records 1 to 47. Record 0 is tested only through the S5 & 1 branch
            // further on.
            c.A2 = (uint)528482304u;
            c.A2 = c.A2 | 4u;
            c.S4 = (uint)528482304u;
            c.FP = (uint)2147942400u;
            c.FP = c.FP + 13460u;
            c.V0 = 1u;
            c.S4 = c.S4 | 208u;
            if (c.V0 == 0u) goto L_80109DA0;
            c.S1 = c.FP + 72u;
        L_80109084:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            // A box counts only if its flag word shares a bit with S2 and the target's cooldown
            // byte at the box's +58 index is zero.
            c.V1 = mem.ReadU32(c.A2);
            c.V0 = c.S2 & 65535u;
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0u) goto L_BoxNext;
            c.V0 = mem.ReadU16(c.S1 - 14u);
            c.A3 = mem.ReadU32(c.SP + 40u);
            c.V0 = c.A3 + c.V0;
            c.V0 = mem.ReadU8(c.V0 + 109u);
            if (c.V0 != 0u) goto L_BoxNext;
            // A box flagged 128 hits without an overlap test: the result is 255 and the kind (+106
            // & 127) goes straight into the target's +68.
            c.V0 = c.V1 & 128u;
            c.A3 = 255u;
            if (c.V0 != 0u) goto L_80190000;
            // x overlap: (boxX − myX + sum) cut to 16 bits by the store and reload at SP+24 must
            // not exceed 2·sum. With sizes 8 and 5, sum = 12: dx = −12 gives 0 (hit), dx = 13
            // gives 25 (miss), and dx = −13 wraps to 65535 (miss).
            c.V0 = mem.ReadU16(c.S4);
            c.S4 = c.S4 + 4u;
            c.V1 = mem.ReadU32(c.S4);
            c.A3 = mem.ReadU32(c.SP + 32u);
            c.V1 = c.A3 + c.V1;
            c.V0 = c.V0 - c.S6;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.SP + 24u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.SP + 24u);
            c.V1 = c.V1 << 1;
            c.V0 = ((c.V1 < c.V0) ? 1u : 0u);
            c.S4 = c.S4 + 4u;
            // On an x miss S4 has moved 8 of the slot's 16 bytes; the exit label adds the other 8.
            if (c.V0 != 0u) goto L_BoxNextAfterX;
            c.V0 = mem.ReadU16(c.S4);
            c.S4 = c.S4 + 4u;
            c.V1 = mem.ReadU32(c.S4);
            c.A3 = mem.ReadU16(c.SP + 16u);
            c.V1 = c.S3 + c.V1;
            c.V0 = c.V0 - c.A3;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.SP + 24u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.SP + 24u);
            c.V1 = c.V1 << 1;
            c.V0 = ((c.V1 < c.V0) ? 1u : 0u);
            c.S4 = c.S4 + 4u;
            // On a y miss all 16 bytes have been consumed, so that exit only advances A2.
            if (c.V0 != 0u) goto L_BoxNextAfterY;
            // S0 takes the hit kind, the low 7 bits of the box's +106. If both the box's and the
            // target's +52 words carry 1048576, the target only records the kind and gets no
            // reaction byte.
            c.A0 = mem.ReadU16(c.S1 + 34u);
            c.V0 = mem.ReadU32(c.S1 - 20u);
            c.V1 = mem.ReadU32(c.S7 - 10u);
            c.V0 = c.V0 & c.V1;
            c.V1 = 1048576u;
            c.V0 = c.V0 & c.V1;
            c.S0 = c.A0 & 127u;
            if (c.V0 != 0u) goto L_HitNoReaction;
            c.A3 = mem.ReadU32(c.SP + 40u);
            c.V0 = c.S5 & 8u;
            // The box record stores this target's pointer at its +184. Its byte at +72 becomes 3
            // when the target flags have 8, else 1.
            mem.WriteU32(c.S1 + 112u, c.A3);
            if (c.V0 == 0u) goto L_80109148;
            c.A3 = 3u;
            mem.WriteU8(c.S1, (byte)c.A3);
            goto L_8010915A;
        L_80109148:
            c.V0 = 1u;
            mem.WriteU8(c.S1, (byte)c.V0);
        L_8010915A:
            c.V0 = c.S0 & 65535u;
            c.A3 = 3u;
            c.V1 = c.S0 & 65535u;
            // Kind 3 against a target with 32768 in +52, or kind 4 with 16384, calls the routine
            // held at 2147745792−14372 with argument 1553 and overrides the reaction byte with 2.
            if (c.V0 != c.A3) goto L_CheckKind4;
            c.V0 = mem.ReadU32(c.S7 - 10u);
            c.V0 = c.V0 & 32768u;
            if (c.V0 == 0u) goto L_CheckKind4;
            c.V0 = (uint)2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = 1553u;
            c.RA = 2149144884u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 2u;
            mem.WriteU8(c.S1, (byte)c.V0);
            // V1 is recomputed because the dispatched call may change it.
            c.V1 = c.S0 & 65535u;
        L_CheckKind4:
            c.V0 = 4u;
            c.A3 = 255u;
            if (c.V1 != c.V0) goto L_80109178;
            c.V0 = mem.ReadU32(c.S7 - 10u);
            c.V0 = c.V0 & 16384u;
            if (c.V0 == 0u) goto L_80109178;
            c.V0 = (uint)2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = 1553u;
            c.RA = 2149144948u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V0 = 2u;
            mem.WriteU8(c.S1, (byte)c.V0);
        L_HitNoReaction:
            c.A3 = 255u;
        L_80109178:
            mem.WriteU16(c.S7 + 6u, (ushort)c.S0);
            mem.WriteU8(c.SP + 48u, (byte)c.A3);
            goto L_80109DA0;
        L_80190000:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.FP + 106u);
            mem.WriteU8(c.SP + 48u, (byte)c.A3);
            c.V0 = c.V0 & 127u;
            mem.WriteU16(c.S7 + 6u, (ushort)c.V0);
            goto L_80109DA0;
        L_BoxNextAfterY:
            c.A2 = c.A2 + 4u;
            goto L_BoxAdvance;
        L_BoxNextAfterX:
            c.A2 = c.A2 + 4u;
            c.S4 = c.S4 + 8u;
            goto L_BoxAdvance;
        L_BoxNext:
            c.A2 = c.A2 + 4u;
            c.S4 = c.S4 + 16u;
        L_BoxAdvance:
            c.FP = c.FP + 188u;
            c.V0 = (uint)2147942400u;
            c.V0 = c.V0 + 22296u;
            c.V0 = ((c.FP < c.V0) ? 1u : 0u);
            c.S1 = c.S1 + 188u;
            if (c.V0 != 0u) goto L_80109084;
        L_80109DA0:
            c.V0 = c.S5 & 1u;
            if (c.V0 == 0u) goto L_CheckHitResult;
            c.V0 = mem.ReadU8(c.SP + 48u);
            c.A2 = (uint)528482304u;
            if (c.V0 != 0u) goto L_ApplyHit;
            c.FP = (uint)2147942400u;
            c.FP = c.FP + 13272u;
            c.V0 = (uint)2147942400u;
            c.V0 = mem.ReadU16(c.V0 + 13330u);
            c.A3 = mem.ReadU32(c.SP + 40u);
            c.S4 = (uint)528482304u;
            c.V0 = c.A3 + c.V0;
            c.V0 = mem.ReadU8(c.V0 + 109u);
            c.S4 = c.S4 | 192u;
            if (c.V0 != 0u) goto L_CheckHitResult;
            c.V0 = mem.ReadU32(c.A2);
            c.V0 = c.V0 & 1u;
            if (c.V0 == 0u) goto L_CheckHitResult;
            c.V0 = mem.ReadU16(c.S4);
            c.S4 = (uint)528482304u;
            c.V1 = (uint)528482304u;
            c.V1 = mem.ReadU32(c.V1 + 196u);
            c.A3 = mem.ReadU32(c.SP + 32u);
            c.V1 = c.A3 + c.V1;
            c.V0 = c.V0 - c.S6;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.SP + 24u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.SP + 24u);
            c.V1 = c.V1 << 1;
            c.V0 = ((c.V1 < c.V0) ? 1u : 0u);
            c.S4 = c.S4 | 200u;
            if (c.V0 != 0u) goto L_CheckHitResult;
            c.V0 = mem.ReadU16(c.S4);
            c.S4 = (uint)528482304u;
            c.V1 = (uint)528482304u;
            c.V1 = mem.ReadU32(c.V1 + 204u);
            c.A3 = mem.ReadU16(c.SP + 16u);
            c.V1 = c.S3 + c.V1;
            c.V0 = c.V0 - c.A3;
            c.V0 = c.V0 + c.V1;
            mem.WriteU16(c.SP + 24u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.SP + 24u);
            c.V1 = c.V1 << 1;
            c.V0 = ((c.V1 < c.V0) ? 1u : 0u);
            c.S4 = c.S4 | 208u;
            if (c.V0 != 0u) goto L_CheckHitResult;
            // If the target's signed +64 is nonzero and larger than record 0's signed +62, record
            // 0 takes the target pointer at +184. It also gets a reaction byte (3 or 1 by S5 & 8)
            // and copies of the target's +66 and +64 into its +68 and +62.
            c.V1 = (uint)(short)mem.ReadU16(c.S7 + 2u);
            if (c.V1 == 0u) goto L_PlayerHitDone;
            c.V0 = (uint)2147942400u;
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 13334u);
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 == 0u) goto L_PlayerHitDone;
            c.V0 = c.S5 & 8u;
            c.A3 = mem.ReadU32(c.SP + 40u);
            c.At = (uint)2147942400u;
            mem.WriteU32(c.At + 13456u, c.A3);
            c.A3 = 3u;
            if (c.V0 == 0u) goto L_PlayerReact1;
            c.At = (uint)2147942400u;
            mem.WriteU8(c.At + 13344u, (byte)c.A3);
            goto L_PlayerReactSet;
        L_PlayerReact1:
            c.V0 = 1u;
            c.At = (uint)2147942400u;
            mem.WriteU8(c.At + 13344u, (byte)c.V0);
        L_PlayerReactSet:
            c.V0 = mem.ReadU16(c.S7 + 4u);
            mem.WriteU16(c.FP + 68u, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S7 + 2u);
            mem.WriteU16(c.FP + 62u, (ushort)c.V0);
        L_PlayerHitDone:
            c.A3 = 255u;
            mem.WriteU8(c.SP + 48u, (byte)c.A3);
            c.V1 = mem.ReadU16(c.FP + 106u);
            c.V0 = 128u;
            mem.WriteU8(c.S7 + 10u, (byte)c.V0);
            c.V1 = c.V1 & 127u;
            mem.WriteU16(c.S7 + 6u, (ushort)c.V1);
        L_CheckHitResult:
            c.V0 = mem.ReadU8(c.SP + 48u);
            if (c.V0 == 0u) goto L_NextEntity;
        L_ApplyHit:
            c.A0 = mem.ReadU32(c.S7 + 30u);
            c.S3 = c.A0;
            if (c.A0 == 0u) goto L_800FEB28;
            c.V0 = mem.ReadU16(c.S7 + 6u);
            mem.WriteU16(c.S3 + 68u, (ushort)c.V0);
            c.V0 = mem.ReadU8(c.S7 + 10u);
            mem.WriteU8(c.S3 + 72u, (byte)c.V0);
            goto L_800FEB30;
        L_800FEB28:
            c.S3 = mem.ReadU32(c.SP + 40u);
        L_800FEB30:
            c.V0 = mem.ReadU32(c.S3 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u) goto L_NextEntity;
            c.V0 = mem.ReadU8(c.SP + 48u);
            if (c.V0 == 0u) goto L_NextEntity;
            // The kind stays in SP+24; the drop code later tests it for 5.
            c.V0 = mem.ReadU16(c.FP + 106u);
            c.V0 = c.V0 & 127u;
            mem.WriteU16(c.SP + 24u, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.SP + 24u);
            c.V0 = 2u;
            // Kind 2, or kind 6 with 32 in the target flags, asks RBO1_AllocEntity for a record
            // between the bounds in A0 and A1. If one is returned, RBO1_CreateEntityFromEntity
            // fills it with argument 7 from the target.
            if (c.V1 == c.V0) goto L_SpawnHitEffect;
            c.V0 = 6u;
            if (c.V1 != c.V0) goto L_RecordKill;
            c.V0 = c.S5 & 32u;
            if (c.V0 == 0u) goto L_RecordKill;
        L_SpawnHitEffect:
            c.A0 = (uint)2148007936u;
            c.A0 = c.A0 - 22184u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149145536u;
            RBO1_AllocEntity(c, m);
            c.S1 = c.V0;
            // A0 is set before the null test so the argument is ready for the call.
            c.A0 = 7u;
            if (c.S1 == 0u) goto L_RecordKill;
            c.A1 = mem.ReadU32(c.SP + 40u);
            c.A2 = c.S1;
            c.RA = 2149145560u;
            RBO1_CreateEntityFromEntity(c, m);
        L_RecordKill:
            c.V0 = mem.ReadU16(c.S3 + 58u);
            c.V0 = c.V0 << 1;
            c.At = (uint)2149056512u;
            c.At = c.At + c.V0;
            c.S5 = mem.ReadU16(c.At + 2588u);
            c.V0 = 65535u;
            if (c.S5 == 0u) goto L_800FECB4;
            // Adding 65535 subtracts one in the low 16 bits; the masks drop the carry.
            c.V0 = c.S5 + c.V0;
            c.A1 = c.V0 & 7u;
            c.A0 = 1u;
            c.V0 = c.V0 & 65535u;
            c.V0 = c.V0 >> 3;
            c.At = (uint)2147745792u;
            c.At = c.At + c.V0;
            c.V1 = mem.ReadU8(c.At - 16516u);
            c.A0 = c.A0 << ((int)c.A1 & 31);
            c.V1 = c.V1 | c.A0;
            c.At = (uint)2147745792u;
            c.At = c.At + c.V0;
            mem.WriteU8(c.At - 16516u, (byte)c.V1);
        L_800FECB4:
            c.V0 = (uint)2148073472u;
            c.V0 = mem.ReadU8(c.V0 + 31091u);
            c.V0 = c.V0 & 2u;
            c.S1 = 16777216u;
            if (c.V0 == 0u) goto L_800FECD8;
            c.V0 = mem.ReadU32(c.S3 + 52u);
            c.V0 = c.V0 & c.S1;
            if (c.V0 != 0u) goto L_800FECD8;
            c.S0 = (uint)2148073472u;
            c.S0 = c.S0 + 29712u;
            c.V0 = mem.ReadU32(c.S0);
            if (c.V0 == 0u) goto L_ShowName;
            c.A0 = (uint)2148073472u;
            c.A0 = mem.ReadU32(c.A0 + 29716u);
            c.V0 = (uint)2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14412u);
            c.RA = 2149145744u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            mem.WriteU32(c.S0, 0u);
        L_ShowName:
            c.V1 = mem.ReadU16(c.S3 + 58u);
            // The entry offset is id × 40, built as ((id << 2) + id) << 3; id 3 gives 120. The
            // entry's first word goes to RBO1_BottomCornerText.
            c.V0 = c.V1 << 2;
            c.V0 = c.V0 + c.V1;
            c.V1 = (uint)2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 14328u);
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 + c.V1;
            c.A0 = mem.ReadU32(c.V0);
            c.A1 = 0u;
            c.RA = 2149145792u;
            RBO1_BottomCornerText(c, m);
            c.V0 = mem.ReadU32(c.S3 + 52u);
            c.V0 = c.V0 | c.S1;
            mem.WriteU32(c.S3 + 52u, c.V0);
        L_800FECD8:
            c.V0 = mem.ReadU16(c.S7 - 2u);
            c.V0 = c.V0 & 8u;
            // The result byte restarts at 0 and from here is the value copied into each part's
            // +73.
            mem.WriteU8(c.SP + 48u, (byte)0u);
            // A target flagged 8 dies at once when the box's +60 has 4. A chosen record whose
            // signed +62 is 0 also goes to defeat.
            if (c.V0 == 0u) goto L_CheckHp;
            c.V0 = mem.ReadU16(c.FP + 60u);
            c.V0 = c.V0 & 4u;
            if (c.V0 != 0u) goto L_EnemyDefeated;
        L_CheckHp:
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62u);
            if (c.V0 == 0u) goto L_EnemyDefeated;
            // A zero signed +64 on the box means no amount, so S5 stays 0.
            c.V0 = (uint)(short)mem.ReadU16(c.FP + 64u);
            c.S5 = 0u;
            if (c.V0 == 0u) goto L_800FE43C;
            // Unless the box is flagged 128 (no slot), the effect point becomes the midpoint of
            // the target box and the hit slot. S4 sits just past that slot, so −16 is its x and −8
            // its y. Halving adds the sign bit first, rounding toward zero: 100 and 61 give 80, −3
            // and 0 give −1.
            c.V0 = mem.ReadU16(c.FP + 60u);
            c.V0 = c.V0 & 128u;
            if (c.V0 != 0u) goto L_800FE4D0;
            c.S4 = c.S4 - 16u;
            c.V0 = mem.ReadU16(c.S4);
            c.S4 = c.S4 + 8u;
            c.A3 = mem.ReadU16(c.SP + 16u);
            c.V0 = c.S6 + c.V0;
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V0 = mem.ReadU16(c.S4);
            c.S6 = c.V1 >> 1;
            c.V0 = c.A3 + c.V0;
            c.V0 = c.V0 << 16;
            c.V1 = (uint)((int)c.V0 >> 16);
            c.V0 = c.V0 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 >> 1;
            mem.WriteU16(c.SP + 16u, (ushort)c.V1);
        L_800FE4D0:
            c.V0 = (uint)2148073472u;
            c.V0 = mem.ReadU32(c.V0 + 29688u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = (uint)2148007936u;
            c.V0 = c.V0 + 28652u;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0u) goto L_800FE574;
        // The first node whose +50 is 8 is claimed: +14 gets 409, its corners go around the effect
        // point, the step counter at +19 is cleared, +38 is set and +50 becomes 2. The post-loop
        // walk later returns it to 8.
        L_800FE528:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = mem.ReadU16(c.S0 + 50u);
            c.V0 = 8u;
            if (c.V1 != c.V0) goto L_800FE470;
            c.V0 = 409u;
            mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
            c.RA = 2149146048u;
            // The routine at 2149142852 returns a value kept to 0..7 and shifted by −13. The left
            // edge x−3 (stored at +8 and +32) lands 16 to 9 units left of the point, and x+29 (at
            // +20 and +44) spans 32 units.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149142852u);
            c.V0 = c.V0 & 7u;
            c.V0 = c.V0 - 13u;
            c.V0 = c.S6 + c.V0;
            c.V1 = c.V0 - 3u;
            c.V0 = c.V0 + 29u;
            mem.WriteU16(c.S0 + 32u, (ushort)c.V1);
            mem.WriteU16(c.S0 + 8u, (ushort)c.V1);
            mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
            c.RA = 2149146088u;
            // Same for y with −10: y−3 goes to +10 and +22, and y+29 to +34 and +46.
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149142852u);
            c.V0 = c.V0 & 7u;
            c.A3 = mem.ReadU16(c.SP + 16u);
            c.V0 = c.V0 - 10u;
            mem.WriteU8(c.S0 + 19u, (byte)0u);
            c.V0 = c.A3 + c.V0;
            c.V1 = c.V0 - 3u;
            c.V0 = c.V0 + 29u;
            mem.WriteU16(c.S0 + 22u, (ushort)c.V1);
            mem.WriteU16(c.S0 + 10u, (ushort)c.V1);
            mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
            mem.WriteU16(c.S0 + 34u, (ushort)c.V0);
            // +38 gets one more than the larger of the box's +36 and the target's +36.
            c.V1 = mem.ReadU16(c.FP + 36u);
            c.V0 = mem.ReadU16(c.S7 - 26u);
            c.V0 = ((c.V0 < c.V1) ? 1u : 0u);
            if (c.V0 == 0u) goto L_800FE530;
            c.V0 = mem.ReadU16(c.FP + 36u);
            c.V0 = c.V0 + 1u;
            goto L_SparkStore;
        L_800FE530:
            c.V0 = mem.ReadU16(c.S7 - 26u);
            c.V0 = c.V0 + 1u;
        L_SparkStore:
            mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.V0 = 2u;
            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
            goto L_800FE574;
        L_800FE470:
            c.S0 = mem.ReadU32(c.S0);
            if (c.S0 != 0u) goto L_800FE528;
        L_800FE574:
            c.V0 = (uint)(short)mem.ReadU16(c.FP + 64u);
            c.A3 = 32767u;
            if (c.V0 == 0u) goto L_800FE40C;
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62u);
            c.S5 = 0u;
            if (c.V0 == c.A3) goto L_800FE43C;
            c.A0 = mem.ReadU32(c.SP + 40u);
            c.V0 = (uint)2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14296u);
            c.A1 = c.FP;
            c.RA = 2149146268u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.S5 = c.V0;
            c.V1 = mem.ReadU16(c.FP + 60u);
            c.V0 = 4u;
            if (c.V1 != c.V0) goto L_800FE44C;
            c.S5 = 0u;
        L_800FE44C:
            c.V0 = (uint)2148073472u;
            c.V0 = mem.ReadU8(c.V0 + 31087u);
            c.V0 = c.V0 & 2u;
            c.V1 = 67108864u;
            if (c.V0 == 0u) goto L_800FE43C;
            c.V0 = mem.ReadU32(c.S3 + 52u);
            c.V0 = c.V0 & c.V1;
            if (c.V0 != 0u) goto L_800FE43C;
            c.V0 = c.S5 & 65535u;
            c.V1 = c.S5 & 65535u;
            if (c.V0 == 0u) goto L_800FE440;
            c.A0 = (uint)2148007936u;
            c.A0 = c.A0 - 10152u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149146360u;
            RBO1_AllocEntity(c, m);
            c.S1 = c.V0;
            c.V1 = c.S5 & 65535u;
            if (c.S1 == 0u) goto L_800FE440;
            c.A0 = c.S1;
            c.RA = 2149146380u;
            DestroyEntity_rbo1(c, m);
            c.V0 = 4u;
            mem.WriteU16(c.S1 + 38u, (ushort)c.V0);
            c.V0 = (uint)2149122048u;
            c.V0 = c.V0 + 26256u;
            mem.WriteU32(c.S1 + 40u, c.V0);
            mem.WriteU16(c.S1 + 2u, (ushort)c.S6);
            c.A3 = mem.ReadU16(c.SP + 16u);
            mem.WriteU16(c.S1 + 48u, (ushort)c.S5);
            mem.WriteU16(c.S1 + 6u, (ushort)c.A3);
            goto L_800FE43C;
        L_800FE40C:
            c.S5 = 0u;
        L_800FE43C:
            c.V1 = c.S5 & 65535u;
        L_800FE440:
            c.V0 = 49152u;
            if (c.V1 == c.V0) goto L_800FE564;
            c.V0 = c.S5 & 32768u;
            c.A3 = 9u;
            if (c.V0 == 0u) goto L_800FE69C;
            mem.WriteU8(c.SP + 48u, (byte)c.A3);
            goto L_800FEABC;
        L_800FE69C:
            c.S2 = mem.ReadU16(c.FP + 66u);
            c.V0 = c.S2 & 65472u;
            c.S0 = 0u;
            if (c.V0 == 0u) goto L_800FEABC;
            c.A0 = (uint)2149056512u;
            c.A0 = c.A0 + 3408u;
            c.V1 = c.S0 & 65535u;
        L_800FE6D8:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.A0;
            c.V0 = mem.ReadU16(c.V0);
            c.V0 = c.S2 & c.V0;
            c.S0 = c.S0 + 1u;
            if (c.V0 != 0u) goto L_800FE708;
            c.V0 = c.S0 & 65535u;
            c.V0 = ((c.V0 < 10u) ? 1u : 0u);
            c.V1 = c.S0 & 65535u;
            if (c.V0 != 0u) goto L_800FE6D8;
            c.V0 = c.S5 & 65535u;
            goto L_800FE734;
        L_800FE708:
            c.At = (uint)2149056512u;
            c.At = c.At + c.V1;
            c.V1 = mem.ReadU8(c.At + 3428u);
            mem.WriteU8(c.SP + 48u, (byte)c.V1);
            goto L_800FEABC;
        L_800FE564:
            c.V0 = mem.ReadU8(c.S3 + 72u);
            c.S5 = 0u;
            c.V0 = c.V0 | 32u;
            mem.WriteU8(c.S3 + 72u, (byte)c.V0);
        L_800FEABC:
            c.V0 = c.S5 & 65535u;
        L_800FE734:
            if (c.V0 == 0u) goto L_NoDamage;
            c.V0 = c.S5 & 32768u;
            if (c.V0 == 0u) goto L_800FEAF0;
            // Heal adds the low 14 bits to +62 and caps the sum at the value at +4 of the 40-byte
            // entry. Amount 32788 heals 20: 90 becomes 110, cut to a maximum of 100.
            c.V0 = c.S5 & 16383u;
            c.V1 = mem.ReadU16(c.S3 + 62u);
            c.A0 = mem.ReadU16(c.S3 + 58u);
            c.V1 = c.V1 + c.V0;
            c.V0 = c.A0 << 2;
            c.V0 = c.V0 + c.A0;
            c.V0 = c.V0 << 3;
            mem.WriteU16(c.S3 + 62u, (ushort)c.V1);
            c.A0 = (uint)2147745792u;
            c.A0 = mem.ReadU32(c.A0 - 14328u);
            c.V1 = c.V1 << 16;
            c.V0 = c.V0 + c.A0;
            c.S2 = mem.ReadU16(c.V0 + 4u);
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V1 = (uint)((int)c.S2 < (int)c.V1 ? 1u : 0u);
            if (c.V1 == 0u) goto L_800FEA3C;
            mem.WriteU16(c.S3 + 62u, (ushort)c.S2);
            goto L_800FEA3C;
        L_800FEAF0:
            c.V0 = mem.ReadU32(c.S3 + 52u);
            c.V0 = c.V0 & 16u;
            c.S5 = c.S5 & 16383u;
            if (c.V0 == 0u) goto L_800FEB84;
            c.V0 = (uint)2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 13920u);
            c.A0 = 1797u;
            if (c.V0 != 0u) goto L_LoadSfxFunc;
            c.V0 = mem.ReadU16(c.FP + 106u);
            c.V0 = c.V0 & 128u;
            c.A0 = 1582u;
            if (c.V0 != 0u) goto L_LoadSfxFunc;
            c.A0 = 1656u;
        L_LoadSfxFunc:
            c.V0 = (uint)2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.RA = 2149146780u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        L_800FEB84:
            c.V1 = (uint)(short)mem.ReadU16(c.S3 + 62u);
            c.V0 = 32766u;
            c.A0 = c.S5 & 65535u;
            if (c.V1 == c.V0) goto L_CheckLifeSteal;
            c.V0 = c.A0 << 1;
            c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
            if (c.V0 != 0u) goto L_800FEC28;
            c.V0 = c.A0 << 2;
            c.V0 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
            if (c.V0 != 0u) goto L_800FEBE8;
            c.V0 = mem.ReadU8(c.S3 + 72u);
            c.V0 = c.V0 | 1u;
            goto L_800FEC3C;
        L_800FEBE8:
            c.V0 = mem.ReadU8(c.S3 + 72u);
            c.V0 = c.V0 | 2u;
            goto L_800FEC3C;
        L_800FEC28:
            c.V0 = mem.ReadU8(c.S3 + 72u);
            c.V0 = c.V0 | 3u;
        L_800FEC3C:
            mem.WriteU8(c.S3 + 72u, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S3 + 62u);
            c.V0 = c.V0 - c.S5;
            mem.WriteU16(c.S3 + 62u, (ushort)c.V0);
        L_CheckLifeSteal:
            c.V0 = mem.ReadU16(c.FP + 66u);
            c.V0 = c.V0 & 64u;
            if (c.V0 == 0u) goto L_800FEA3C;
            c.V0 = mem.ReadU16(c.S3 + 60u);
            c.V0 = c.V0 & 16u;
            if (c.V0 == 0u) goto L_800FEA3C;
            c.A0 = (uint)2148007936u;
            c.A0 = c.A0 - 22184u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149146940u;
            RBO1_AllocEntity(c, m);
            c.S1 = c.V0;
            c.A0 = 13u;
            if (c.S1 == 0u) goto L_800FEA3C;
            c.A1 = mem.ReadU32(c.SP + 40u);
            c.A2 = c.S1;
            c.RA = 2149146964u;
            RBO1_CreateEntityFromEntity(c, m);
            c.V0 = c.S6 << 16;
            c.V1 = (uint)(short)mem.ReadU16(c.S7 - 60u);
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V1 = (uint)((int)c.V1 < (int)c.V0 ? 1u : 0u);
            c.V0 = 1u;
            if (c.V1 == 0u) goto L_PlaceEffect;
            mem.WriteU16(c.S1 + 48u, (ushort)c.V0);
        L_PlaceEffect:
            mem.WriteU16(c.S1 + 2u, (ushort)c.S6);
            c.A3 = mem.ReadU16(c.SP + 16u);
            c.V0 = 192u;
            mem.WriteU16(c.S1 + 6u, (ushort)c.A3);
            mem.WriteU16(c.S1 + 36u, (ushort)c.V0);
        L_800FEA3C:
            c.V0 = (uint)(short)mem.ReadU16(c.S3 + 62u);
            c.S1 = c.S3;
            if ((int)c.V0 <= 0) goto L_EnemyDefeated;
            c.A1 = mem.ReadU16(c.FP + 58u);
            c.A2 = (uint)4194304u;
            c.V1 = c.S1 + c.A1;
        L_800FEF00:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.A0 = mem.ReadU8(c.FP + 73u);
            c.V0 = ((c.S3 < c.S1) ? 1u : 0u);
            mem.WriteU8(c.V1 + 109u, (byte)c.A0);
            if (c.V0 == 0u) goto L_800FEF60;
            c.V0 = c.A0 + 1u;
            mem.WriteU8(c.V1 + 109u, (byte)c.V0);
        L_800FEF60:
            c.V0 = mem.ReadU32(c.S7 - 10u);
            c.V0 = c.V0 & c.A2;
            if (c.V0 != 0u) goto L_800FEF7C;
            c.V0 = mem.ReadU16(c.FP + 88u);
            mem.WriteU16(c.S1 + 88u, (ushort)c.V0);
        L_800FEF7C:
            c.V0 = mem.ReadU16(c.S1 + 106u);
            if (c.V0 != 0u) goto L_800FEF98;
            c.V0 = mem.ReadU32(c.S1 + 52u);
            c.V0 = c.V0 & 15u;
            if (c.V0 != 0u) goto L_800FEF98;
            c.V0 = mem.ReadU16(c.S1 + 22u);
            mem.WriteU16(c.S1 + 106u, (ushort)c.V0);
        L_800FEF98:
            c.V0 = mem.ReadU32(c.S1 + 52u);
            c.A3 = mem.ReadU8(c.SP + 48u);
            c.V0 = c.V0 | 15u;
            mem.WriteU8(c.S1 + 73u, (byte)c.A3);
            mem.WriteU32(c.S1 + 52u, c.V0);
            // The walk ends at a null link or when it returns to the chosen record; the second
            // exit advances S7 itself.
            c.S1 = mem.ReadU32(c.S1 + 96u);
            if (c.S1 == 0u) goto L_NextEntity;
            c.V1 = c.S1 + c.A1;
            if (c.S1 != c.S3) goto L_800FEF00;
            c.S7 = c.S7 + 188u;
            goto L_AdvanceEntity;
        L_EnemyDefeated:
            c.A0 = c.S3;
            c.RA = 2149147204u;
            RBO1_PreventEntityFromRespawning(c, m);
            c.V0 = mem.ReadU16(c.S3 + 58u);
            c.A0 = (uint)2147745792u;
            c.A0 = mem.ReadU32(c.A0 - 14328u);
            c.V1 = c.V0 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 3;
            c.V0 = mem.ReadU8(c.S3 + 72u);
            c.V0 = c.V0 & 128u;
            c.S6 = c.V1 + c.A0;
            if (c.V0 != 0u) goto L_RollDrop;
            c.A0 = mem.ReadU16(c.S6 + 24u);
            c.A1 = mem.ReadU16(c.S6 + 22u);
            c.V0 = (uint)2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14264u);
            c.RA = 2149147276u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            // With 4096 in +52, the counter at 2148073472+31732 rises by one but never past
            // 999999: 983040|16958 is 999998, so 999998 still increments and 999999 stops.
            c.V0 = mem.ReadU32(c.S3 + 52u);
            c.V0 = c.V0 & 4096u;
            if (c.V0 == 0u) goto L_RollDrop;
            c.V0 = 983040u;
            c.A0 = (uint)2148073472u;
            c.A0 = c.A0 + 31732u;
            c.V1 = mem.ReadU32(c.A0);
            c.V0 = c.V0 | 16958u;
            c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
            if (c.V0 != 0u) goto L_RollDrop;
            c.V0 = c.V1 + 1u;
            mem.WriteU32(c.A0, c.V0);
        L_RollDrop:
            c.V0 = mem.ReadU16(c.S3 + 52u);
            c.S0 = c.V0 & 3072u;
            c.S1 = c.S3;
            if (c.S0 == 0u) goto L_ClearHitFlags;
            c.RA = 2149147356u;
            SoTN_main.rand(c, m);
            c.V1 = c.S0 >> 10;
            c.At = (uint)2149056512u;
            c.At = c.At + c.V1;
            c.A0 = mem.ReadU8(c.At + 3388u);
            c.V1 = (uint)2147745792u;
            c.V1 = mem.ReadU32(c.V1 - 14216u);
            c.S0 = c.V0 & 255u;
            c.RA = 2149147392u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
            c.S0 = (uint)((int)c.S0 < (int)c.V0 ? 1u : 0u);
            c.S1 = c.S3;
            if (c.S0 == 0u) goto L_ClearHitFlags;
            c.A0 = (uint)2148007936u;
            c.A0 = c.A0 - 22184u;
            c.A1 = c.A0 + 6016u;
            c.RA = 2149147420u;
            RBO1_AllocEntity(c, m);
            c.S1 = c.V0;
            c.S5 = 0u;
            // With no free record the drop is abandoned. Kind 5 scans word pairs at
            // 2149056512+3504; the first pair whose first word is not below rand & 4095 supplies
            // its second word as the item.
            if (c.S1 == 0u) goto L_DropDone;
            c.V1 = mem.ReadU16(c.SP + 24u);
            c.V0 = 5u;
            if (c.V1 != c.V0) goto L_DropByTable;
            c.S0 = (uint)2149056512u;
            c.S0 = c.S0 + 3504u;
            c.RA = 2149147464u;
            SoTN_main.rand(c, m);
            c.V1 = c.V0 & 4095u;
        L_RareDropLoop:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.S0);
            c.V0 = ((c.V0 < c.V1) ? 1u : 0u);
            c.S0 = c.S0 + 2u;
            if (c.V0 == 0u) goto L_RareDropFound;
            c.S0 = c.S0 + 2u;
            goto L_RareDropLoop;
        L_RareDropFound:
            c.S2 = mem.ReadU16(c.S0);
            c.V0 = c.S2 & 65535u;
            goto L_CheckDropKind;
        L_DropByTable:
            c.V0 = (uint)2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14212u);
            c.A0 = c.S6;
            c.RA = 2149147516u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
            c.V1 = c.V0;
            c.V0 = c.V1 & 64u;
            c.S2 = c.V1;
            if (c.V0 == 0u) goto L_CheckSecondDrop;
            c.S2 = mem.ReadU16(c.S6 + 26u);
            c.V0 = 371u;
            c.V1 = c.S2 & 65535u;
            if (c.V1 != c.V0) goto L_DropFromEnemy;
            c.V0 = (uint)2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 16928u);
            if (c.V0 != 0u) goto L_DropFromEnemy;
            c.S2 = 362u;
            goto L_DropItemId;
        L_DropFromEnemy:
            c.V0 = mem.ReadU16(c.S3 + 58u);
            c.V0 = c.V0 << 1;
            c.At = (uint)2149056512u;
            c.At = c.At + c.V0;
            c.S5 = mem.ReadU16(c.At + 2588u);
            c.V0 = c.S2 & 65535u;
            goto L_CheckDropKind;
        L_CheckSecondDrop:
            c.V0 = c.V1 & 32u;
            if (c.V0 == 0u) goto L_CommonDrop;
            c.S2 = mem.ReadU16(c.S6 + 28u);
            c.V0 = c.S2 & 65535u;
            goto L_CheckDropKind;
        L_CommonDrop:
            c.V0 = c.S2 & 65535u;
            c.V0 = c.V0 << 1;
            c.At = (uint)2149056512u;
            c.At = c.At + c.V0;
            c.S2 = mem.ReadU16(c.At + 3440u);
        L_DropItemId:
            c.V0 = c.S2 & 65535u;
        L_CheckDropKind:
            c.V0 = ((c.V0 < 128u) ? 1u : 0u);
            c.A0 = 3u;
            if (c.V0 != 0u) goto L_CreateDrop;
            c.S2 = c.S2 - 128u;
            c.A0 = 10u;
        L_CreateDrop:
            c.A1 = mem.ReadU32(c.SP + 40u);
            c.A2 = c.S1;
            c.RA = 2149147704u;
            RBO1_CreateEntityFromEntity(c, m);
            c.V1 = 4294705152u;
            c.V1 = c.V1 | 32768u;
            c.V0 = c.S5 & 65535u;
            mem.WriteU32(c.S1 + 148u, c.V0);
            mem.WriteU16(c.S1 + 48u, (ushort)c.S2);
            mem.WriteU32(c.S1 + 12u, c.V1);
        L_DropDone:
            c.S1 = c.S3;
        L_ClearHitFlags:
            c.A1 = 1048576u;
            c.A1 = c.A1 | 49408u;
            c.A0 = 3758030848u;
            c.A0 = c.A0 | 65535u;
        L_ClearHitFlagsLoop:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU32(c.S1 + 52u);
            c.V1 = mem.ReadU16(c.S1 + 106u);
            c.V0 = c.V0 | c.A1;
            c.V0 = c.V0 & c.A0;
            mem.WriteU32(c.S1 + 52u, c.V0);
            // +106, the low +52 bits and +73 are then updated as on the surviving path.
            if (c.V1 != 0u) goto L_ClearHitFlagsNext;
            c.V0 = mem.ReadU16(c.S1 + 22u);
            mem.WriteU16(c.S1 + 106u, (ushort)c.V0);
        L_ClearHitFlagsNext:
            c.V0 = mem.ReadU32(c.S1 + 52u);
            c.A3 = mem.ReadU8(c.SP + 48u);
            c.V0 = c.V0 | 15u;
            mem.WriteU8(c.S1 + 73u, (byte)c.A3);
            mem.WriteU32(c.S1 + 52u, c.V0);
            c.S1 = mem.ReadU32(c.S1 + 96u);
            if (c.S1 == 0u) goto L_NextEntity;
            if (c.S1 != c.S3) goto L_ClearHitFlagsLoop;
            c.S7 = c.S7 + 188u;
            goto L_AdvanceEntity;
        L_NoDamage:
            c.V1 = mem.ReadU8(c.S3 + 72u);
            c.V0 = c.V1 & 15u;
            if (c.V0 != 0u) goto L_GuardSound;
            c.V0 = c.V1 | 16u;
            mem.WriteU8(c.S3 + 72u, (byte)c.V0);
        L_GuardSound:
            c.V0 = mem.ReadU32(c.S3 + 52u);
            c.V0 = c.V0 & 16u;
            c.S1 = c.S3;
            if (c.V0 == 0u) goto L_MarkParts;
            c.V0 = (uint)(short)mem.ReadU16(c.FP + 64u);
            if (c.V0 == 0u) goto L_MarkParts;
            c.V0 = (uint)2147745792u;
            c.V0 = mem.ReadU32(c.V0 - 14372u);
            c.A0 = 1553u;
            c.RA = 2149147916u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
        L_MarkParts:
            c.A1 = mem.ReadU16(c.FP + 58u);
        L_MarkPartsLoop:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V1 = (uint)(short)mem.ReadU16(c.S7);
            c.A3 = 32767u;
            if (c.V1 != c.A3) goto L_MarkPart;
            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 62u);
            if (c.V0 != c.V1) goto L_MarkPartsNext;
        L_MarkPart:
            c.V1 = c.S1 + c.A1;
            c.A0 = mem.ReadU8(c.FP + 73u);
            c.V0 = ((c.S3 < c.S1) ? 1u : 0u);
            mem.WriteU8(c.V1 + 109u, (byte)c.A0);
            if (c.V0 == 0u) goto L_MarkPartsNext;
            c.V0 = c.A0 + 1u;
            mem.WriteU8(c.V1 + 109u, (byte)c.V0);
        L_MarkPartsNext:
            c.S1 = mem.ReadU32(c.S1 + 96u);
            if (c.S1 == 0u) goto L_NextEntity;
            if (c.S1 != c.S3) goto L_MarkPartsLoop;
        L_NextEntity:
            c.S7 = c.S7 + 188u;
        L_AdvanceEntity:
            c.A3 = mem.ReadU32(c.SP + 40u);
            c.V0 = (uint)2148007936u;
            c.V0 = c.V0 - 16168u;
            c.A3 = c.A3 + 188u;
            c.V0 = ((c.A3 < c.V0) ? 1u : 0u);
            if (c.V0 == 0u) goto L_HitLoopDone;
            mem.WriteU32(c.SP + 40u, c.A3);
            goto L_80108EAC;
        L_HitLoopDone:
            mem.WriteU32(c.SP + 40u, c.A3);

            // The same list is walked again. Each node whose +50 is not 8 reads its counter k from
            // +19 and writes the bytes at 2149056512+3392+k (to +12/+36, plus 32 to +24/+48) and
            // 3400+k (to +13/+25, plus 32 to +37/+49). It then stores k+1; when k+1 reaches 7, +50
            // returns to 8 instead, so a claimed node steps through k = 0 to 6.
            c.V0 = (uint)2148073472u;
            c.V0 = mem.ReadU32(c.V0 + 29688u);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = (uint)2148007936u;
            c.V0 = c.V0 + 28652u;
            c.S0 = c.V1 + c.V0;
            c.A1 = 8u;
            if (c.S0 == 0u) goto L_800FFEFC;
        L_800FFE00:
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = mem.ReadU16(c.S0 + 50u);
            if (c.V0 == c.A1) goto L_800FFE18;
            c.A3 = mem.ReadU8(c.S0 + 19u);
            // SP+48 is only a byte scratch in this walk.
            mem.WriteU8(c.SP + 48u, (byte)c.A3);
            c.A0 = mem.ReadU8(c.SP + 48u);
            c.At = (uint)2149056512u;
            c.At = c.At + c.A0;
            c.V0 = mem.ReadU8(c.At + 3392u);
            c.V1 = c.V0 + 32u;
            mem.WriteU8(c.S0 + 36u, (byte)c.V0);
            mem.WriteU8(c.S0 + 12u, (byte)c.V0);
            mem.WriteU8(c.S0 + 48u, (byte)c.V1);
            mem.WriteU8(c.S0 + 24u, (byte)c.V1);
            c.At = (uint)2149056512u;
            c.At = c.At + c.A0;
            c.V0 = mem.ReadU8(c.At + 3400u);
            c.A3 = c.A3 + 1u;
            mem.WriteU8(c.SP + 48u, (byte)c.A3);
            c.V1 = c.V0 + 32u;
            mem.WriteU8(c.S0 + 25u, (byte)c.V0);
            mem.WriteU8(c.S0 + 13u, (byte)c.V0);
            mem.WriteU8(c.S0 + 49u, (byte)c.V1);
            mem.WriteU8(c.S0 + 37u, (byte)c.V1);
            c.V0 = mem.ReadU8(c.SP + 48u);
            c.V0 = ((c.V0 < 7u) ? 1u : 0u);
            if (c.V0 != 0u) goto L_800FFE80;
            mem.WriteU16(c.S0 + 50u, (ushort)c.A1);
            goto L_800FFE18;
        L_800FFE80:
            c.A3 = mem.ReadU8(c.SP + 48u);
            mem.WriteU8(c.S0 + 19u, (byte)c.A3);
        L_800FFE18:
            c.S0 = mem.ReadU32(c.S0);
            if (c.S0 != 0u) goto L_800FFE00;

        L_800FFEFC:
            c.RA = mem.ReadU32(c.SP + 92u);
            c.FP = mem.ReadU32(c.SP + 88u);
            c.S7 = mem.ReadU32(c.SP + 84u);
            c.S6 = mem.ReadU32(c.SP + 80u);
            c.S5 = mem.ReadU32(c.SP + 76u);
            c.S4 = mem.ReadU32(c.SP + 72u);
            c.S3 = mem.ReadU32(c.SP + 68u);
            c.S2 = mem.ReadU32(c.SP + 64u);
            c.S1 = mem.ReadU32(c.SP + 60u);
            c.S0 = mem.ReadU32(c.SP + 56u);
            c.SP = c.SP + 96u;
        }
    }
}
