/*
 * Runs one call of a five-step sequence for the object passed in A1. The low byte of A0 is the
 * current step, and the possibly advanced step comes back in V0. One step fills the object's
 * fields and the record its first word points to, plays sound 1650, and then falls straight into
 * the next step. The later steps raise the halfword at +32 of that record by a fixed amount on
 * each call and advance when it passes a limit. The last steps also count down the byte at +42 of
 * that record. Every path that reaches the shared tail calls UnkPrimHelper_nz1 on the object
 * before returning.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;

namespace Recompiled
{
    public static partial class SoTN_nz1
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void func_us_801CF57C_nz1(CpuContext c, IMemory m)
        {
            PSMemory mem = (PSMemory)m;
            // Reserves 32 bytes; S0 at +16, S1 at +20 and RA at +24 are restored from these slots
            // in the tail.
            c.SP -= 32u;
            mem.WriteU32(c.SP + 16u, c.S0);
            // S0 keeps the object pointer and S1 the step, both kept across the calls below
            // because they were saved.
            c.S0 = c.A1;
            mem.WriteU32(c.SP + 20u, c.S1);
            c.S1 = c.A0;
            c.V1 = c.S1 & 255u;
            // Steps 5 and above skip the table and go straight to the tail, so the step is
            // returned unchanged.
            c.V0 = (uint)(c.V1 < (uint)((byte)5u) ? 1 : 0);
            if (c.V0 == 0u) goto L_8010B240;
            mem.WriteU32(c.SP + 24u, c.RA);
            // Table entries are four bytes each, so step 3 reads the word at table base + 12.
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At + 23468u);
            // jump_table switch dispatch
            switch (c.V0)
            {
                case 2149304828u: goto L_8010B4BC;
                case 2149305052u: goto L_8010B4E4;
                case 2149305148u: goto L_8010B564;
                case 2149305300u: goto L_8010B604;
                case 2149305356u: goto L_8010B62C;
            }
            // jump_table unmatched - dynamic dispatch
            Dispatcher.Call(c, m, c.V0);
            return;
        L_8010B240:
            mem.WriteU32(c.SP + 24u, c.RA);
            goto L_8010B644;
        L_8010B4BC:
            c.A0 = c.S0;
            c.RA = 2149304836u;
            UnkPolyFunc2_nz1(c, m);
            c.V0 = 26u;
            mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
            c.V0 = 413u;
            mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
            c.V0 = 63u;
            mem.WriteU8(c.S0 + 48u, (byte)c.V0);
            mem.WriteU8(c.S0 + 24u, (byte)c.V0);
            c.V0 = 192u;
            mem.WriteU8(c.S0 + 25u, (byte)c.V0);
            mem.WriteU8(c.S0 + 13u, (byte)c.V0);
            c.V0 = 255u;
            mem.WriteU8(c.S0 + 36u, (byte)0);
            mem.WriteU8(c.S0 + 12u, (byte)0);
            mem.WriteU8(c.S0 + 49u, (byte)c.V0);
            mem.WriteU8(c.S0 + 37u, (byte)c.V0);
            // The word loaded here points to another record; its halfwords at +2 and +6 are copied
            // into the object's record below.
            c.A0 = 2147942400u;
            c.A0 = mem.ReadU32(c.A0 - 15432u);
            // The object's first word points to a second record, which holds the growing value at
            // +32 and the count byte at +42.
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.A0 + 2u);
            mem.WriteU16(c.V1 + 20u, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.A0 + 6u);
            mem.WriteU16(c.V1 + 10u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V1 = 64u;
            mem.WriteU16(c.V0 + 28u, (ushort)c.V1);
            c.V0 = mem.ReadU32(c.S0);
            mem.WriteU16(c.V0 + 30u, (ushort)c.V1);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = 128u;
            mem.WriteU8(c.V1 + 42u, (byte)c.V0);
            c.V0 = mem.ReadU8(c.S0 + 43u);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = c.V0 | 16u;
            mem.WriteU8(c.S0 + 43u, (byte)c.V0);
            mem.WriteU16(c.V1 + 32u, (ushort)0);
            c.V0 = mem.ReadU32(c.S0);
            c.A1 = 2147942400u;
            c.A1 = mem.ReadU32(c.A1 - 15432u);
            c.V1 = mem.ReadU16(c.V0 + 32u);
            // The step advances here, so the returned step moves on even though this path keeps
            // running into the next step.
            c.S1 = c.S1 + 1u;
            mem.WriteU16(c.V0 + 34u, (ushort)c.V1);
            c.V0 = mem.ReadU16(c.A1 + 36u);
            c.A0 = c.S0;
            c.V0 = c.V0 + 3u;
            mem.WriteU16(c.S0 + 38u, (ushort)c.V0);
            c.V0 = 55u;
            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
            c.RA = 2149305044u;
            UnkPrimHelper_nz1(c, m);
            c.A0 = 1650u;
            c.RA = 2149305052u;
            // No goto follows, so this call continues into the next step and adds its first 768 to
            // the value just set to zero.
            PlaySfxPositional_nz1(c, m);
        L_8010B4E4:
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V1 + 32u);
            c.V0 = c.V0 + 768u;
            mem.WriteU16(c.V1 + 32u, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V1 + 32u);
            mem.WriteU16(c.V1 + 34u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 32u);
            // The value is read as signed 16-bit, and below 6145 means stay. From 0 it goes 768,
            // 1536 … 6144, and the ninth add gives 6912, which advances.
            c.V0 = (uint)((long)(int)c.V0 < 6145L ? 1 : 0);
            if (c.V0 != 0u) { c.V0 = 412u; goto L_8010B644; }
            c.V0 = 412u;
            c.S1 = c.S1 + 1u;
            c.V1 = mem.ReadU32(c.S0);
            mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
            c.V0 = 40u;
            mem.WriteU8(c.V1 + 42u, (byte)c.V0);
            goto L_8010B644;
        L_8010B564:
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V1 + 32u);
            c.V0 = c.V0 + 384u;
            mem.WriteU16(c.V1 + 32u, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V1 + 32u);
            mem.WriteU16(c.V1 + 34u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 32u);
            // From 6912, three adds reach 8064 and stay; the fourth gives 8448, which advances.
            c.V0 = (uint)((long)(int)c.V0 < 8193L ? 1 : 0);
            if (c.V0 != 0u) { c.V0 = 414u; goto L_8010B644; }
            c.V0 = 414u;
            c.S1 = c.S1 + 1u;
            mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
            c.V0 = 127u;
            mem.WriteU8(c.S0 + 48u, (byte)c.V0);
            mem.WriteU8(c.S0 + 24u, (byte)c.V0);
            c.V0 = 192u;
            mem.WriteU8(c.S0 + 25u, (byte)c.V0);
            mem.WriteU8(c.S0 + 13u, (byte)c.V0);
            c.V0 = 255u;
            mem.WriteU8(c.S0 + 49u, (byte)c.V0);
            mem.WriteU8(c.S0 + 37u, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 50u);
            c.V1 = mem.ReadU32(c.S0);
            c.A0 = 64u;
            mem.WriteU8(c.S0 + 36u, (byte)c.A0);
            mem.WriteU8(c.S0 + 12u, (byte)c.A0);
            // Sets bit 1024 of the halfword at +50 and keeps its other bits.
            c.V0 = c.V0 | 1024u;
            mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
            // The count byte at +42 becomes 64, which the last steps decrement.
            mem.WriteU8(c.V1 + 42u, (byte)c.A0);
            goto L_8010B644;
        L_8010B604:
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V1 + 32u);
            c.V0 = c.V0 + 64u;
            mem.WriteU16(c.V1 + 32u, (ushort)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = (uint)(short)mem.ReadU16(c.V0 + 32u);
            c.V0 = (uint)((long)(int)c.V0 < 10241L ? 1 : 0);
            // Below 10241 the step does not advance here; in both cases the next label adds
            // another 64, so this step gains 128 per call.
            if (c.V0 != 0u) goto L_8010B62C;
            c.S1 = c.S1 + 1u;
        L_8010B62C:
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V1 + 32u);
            c.V0 = c.V0 + 64u;
            mem.WriteU16(c.V1 + 32u, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU16(c.V1 + 32u);
            mem.WriteU16(c.V1 + 34u, (ushort)c.V0);
            c.V1 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU8(c.V1 + 42u);
            // Adding 255 to a byte subtracts one modulo 256, so a count starting at 64 reaches
            // zero on the 64th call.
            c.V0 = c.V0 + 255u;
            mem.WriteU8(c.V1 + 42u, (byte)c.V0);
            c.V0 = mem.ReadU32(c.S0);
            c.V0 = mem.ReadU8(c.V0 + 42u);
            // The step advances only when the count has reached zero.
            if (c.V0 != 0u) goto L_8010B644;
            c.S1 = c.S1 + 1u;
        L_8010B644:
            c.A0 = c.S0;
            c.RA = 2149305460u;
            UnkPrimHelper_nz1(c, m);
            // Only the low byte of the step is returned, so increments wrap at 256.
            c.V0 = c.S1 & 255u;
            c.RA = mem.ReadU32(c.SP + 24u);
            c.S1 = mem.ReadU32(c.SP + 20u);
            c.S0 = mem.ReadU32(c.SP + 16u);
            c.SP = c.SP + 32u;
        }
    }
}
