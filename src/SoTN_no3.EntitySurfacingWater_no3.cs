/*
 * Updates two kinds of water-effect entities once per frame, each given an entity address in A0
 * and a chain of 52-byte records linked through the word at record offset 0. Each routine branches
 * on the halfword at entity+44: 0 runs setup, 1 runs a step-specific update, and other values go
 * straight to the shared per-frame work. Setup calls InitializeEntity_no3 and then a function read
 * from a fixed memory slot to get a record index. If that index is -1 the entity is destroyed at
 * once; otherwise the index is kept at entity+100 for later frames. Later frames rewrite the
 * record fields from the entity's halfwords and lower byte fields until a threshold or a bounds
 * test calls DestroyEntity_no3.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_no3 {

    /// <summary>
    /// Surfacing variant: the entity stays in S0 for the whole call. Step 1 lowers entity+132
    /// before joining the common path. The common path calls MoveEntity_no3, may destroy the entity
    /// on a bounds test, and otherwise shifts and fades exactly two records.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySurfacingWater_no3(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // Reserves a 56-byte frame; S0-S4 and RA are saved here and restored only at Return, so
        // every exit path must end there.
        c.SP -= 56u;
        mem.WriteU32(c.SP + 32u, c.S0); c.S0 = c.A0;
        mem.WriteU32(c.SP + 52u, c.RA);
        mem.WriteU32(c.SP + 48u, c.S4);
        mem.WriteU32(c.SP + 44u, c.S3);
        mem.WriteU32(c.SP + 40u, c.S2);
        mem.WriteU32(c.SP + 36u, c.S1);
        c.V1 = mem.ReadU16(c.S0 + 44u);
        // S4 holds a fixed base for the whole call. S4+10 feeds the bounds test and S4+14 feeds
        // the vertical tracking; 12420+14 = 12434, so S4+14 is the same address setup reads
        // directly.
        c.S4 = 2147942400u;
        c.S4 += 12420u;
        // phase check
        c.V0 = 1u;
        // No other step value has its own branch; any value besides 0 and 1 skips setup and runs
        // Fx only.
        if (c.V1 == 0) {
            goto Init;
        }
        else if (c.V1 == c.V0) {
            goto Rise;
        }
        else {
            goto Fx;
        }
        Init:
        c.A0 = 2149056512u;
        c.A0 += 2816u;
        c.RA = 2149392404u;
        InitializeEntity_no3(c, m);
        // Calls the function stored at 2147745792-14408 with A0=4, A1=2. The low 16 bits of its
        // result, sign-extended, become the record index in S1. A result of -1 goes to Fx_kill.
        c.A0 = 4;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14408);
        c.A1 = 2;
        c.RA = 2149392428u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S1 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295u;
        // A0 is loaded before the branch because Init_cont ORs this mask (0x800000) into the word
        // at entity+52.
        c.A0 = 8388608u;
        if ((int)c.S1 == (int)c.V0) {
            goto Fx_kill;
        }
        else {
            goto Init_cont;
        }
        Init_cont:
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
        c.V1 = mem.ReadU32(c.S0 + 52u);
        // The index is saved so Fx_tail can rebuild the record address on later frames.
        mem.WriteU32(c.S0 + 100u, c.S1);
        // S2 = (signed entity+2 - 120) >> 4, using an arithmetic shift, and is then clamped to
        // -8..8. For example, 40 gives -80>>4 = -5, 0 gives -120>>4 = -8, and 300 gives 180>>4 =
        // 11, which is lowered to 8.
        c.V0 -= 120u;
        c.V0 = (uint)((int)c.V0 >> 4);
        c.S2 = c.V0;
        c.V1 |= c.A0;
        // Both branches store the ORed word; only the clamp path replaces S2 with -8 (4294967288).
        c.V0 = ((int)c.V0 < -8) ? 1u : 0u;
        if (c.V0 == 0) {
            goto Init_store;
        }
        else {
            goto Init_clamp;
        }
        Init_store:
        mem.WriteU32(c.S0 + 52u, c.V1);
        goto Init_cont2;
        Init_clamp:
        mem.WriteU32(c.S0 + 52u, c.V1);
        c.S2 = 4294967288u;
        Init_cont2:
        c.V0 = c.S2 << 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V0 = ((int)c.V0 < 9) ? 1u : 0u;
        if (c.V0 == 0) {
            goto Init_max;
        }
        else {
            goto Init_cont3;
        }
        Init_max:
        c.S2 = 8u;
        Init_cont3:
        c.S3 = mem.ReadU16(c.S0 + 48u);
        c.V0 = c.S3 & 32768u;
        if (c.V0 != 0) {
            c.V0 = c.S3 >> 8;
            goto Init_cont4;
        }
        else {
            goto Init_rng;
        }
        Init_rng:
        c.V0 = c.S3 >> 8;
        // Calls the function at 2147745792-14248 with A0 = halfword at 2149056512+5034, A1 = 127,
        // and A2 = clamped S2 sign-extended. Its return value is dropped, because V0 is recomputed
        // from S3 right after.
        c.A1 = 127u;
        c.A2 = c.S2 << 16;
        c.A0 = 2149056512u;
        c.A0 = mem.ReadU16(c.A0 + 5034u);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14248);
        c.A2 = (uint)((int)c.A2 >> 16);
        c.RA = 2149392572u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S3 >> 8;
        goto Init_cont4;
        Init_cont4:
        c.S3 = c.V0 & 127u;
        // Computes S1*52 by shifts and adds (3*S1, 12*S1, 13*S1, 52*S1), so records lie 52 bytes
        // apart from 2148007936+28652; for example, index 2 lands at offset 104.
        c.V0 = c.S1 << 1;
        c.V0 += c.S1;
        c.V0 <<= 2;
        c.V0 += c.S1;
        c.V0 <<= 2;
        c.V1 = 2148007936u;
        c.V1 += 28652u;
        c.A1 = c.V0 + c.V1;
        c.A3 = 0u;
        c.S1 = 30u;
        c.T7 = 96u;
        c.T6 = 124u;
        // T8 addresses halfword S3 of the table at 2149056512+14424. It is read only when S3 is
        // nonzero, which is exactly when T4 is nonzero, since S3 is at most 127.
        c.T4 = c.S3 & 65535u;
        c.V1 = 2149056512u;
        c.V1 += 14424u;
        c.V0 = c.T4 << 1;
        c.T8 = c.V0 + c.V1;
        c.T1 = 255u;
        c.T0 = 128u;
        c.T5 = 119u;
        c.A2 = mem.ReadU16(c.S0 + 2u);
        c.T2 = mem.ReadU16(c.S0 + 6u);
        // entity+130 caches entity+6 plus halfword S4+14. Fx_tail subtracts the fresh sum from it
        // each frame to get the shift for the records.
        c.V0 = 2147942400u;
        c.V0 = mem.ReadU16(c.V0 + 12434);
        c.T3 = c.A2 - 9u;
        c.A2 = c.A2 + 9u;
        c.V0 = c.T2 + c.V0;
        mem.WriteU16(c.S0 + 130u, (ushort)c.V0);
        // Fills two records (A3 = 0 and 1), following each record's link word. Both get entity+2
        // minus 9 at offsets 8 and 32, entity+2 plus 9 at 20 and 44, and entity+6 at 34 and 46.
        SurfaceMask0_Loop:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        mem.WriteU8(c.A1 + 36u, 0);
        mem.WriteU8(c.A1 + 12u, 0);
        mem.WriteU8(c.A1 + 48u, (byte)c.S1);
        mem.WriteU8(c.A1 + 24u, (byte)c.S1);
        mem.WriteU8(c.A1 + 25u, (byte)c.T7);
        mem.WriteU8(c.A1 + 13u, (byte)c.T7);
        mem.WriteU8(c.A1 + 49u, (byte)c.T6);
        mem.WriteU8(c.A1 + 37u, (byte)c.T6);
        mem.WriteU16(c.A1 + 46u, (ushort)c.T2);
        mem.WriteU16(c.A1 + 34u, (ushort)c.T2);
        mem.WriteU16(c.A1 + 8u, (ushort)c.T3);
        mem.WriteU16(c.A1 + 32u, (ushort)c.T3);
        mem.WriteU16(c.A1 + 20u, (ushort)c.A2);
        mem.WriteU16(c.A1 + 44u, (ushort)c.A2);
        // With nonzero S3 the pair at 34/46 is spread: the quotient 9 / table value is added at 34
        // and subtracted at 46. For example, a table value of 3 gives +3 and -3, and any value
        // above 9 gives 0.
        if (c.T4 == 0) {
            goto SurfaceMask0_end;
        }
        else {
            goto SurfaceMask0_lum;
        }
        SurfaceMask0_lum:
        c.V0 = (uint)(short)mem.ReadU16(c.T8);
        c.A0 = 9u;
        // Signed divide with LO = quotient and HI = remainder. A zero divisor leaves LO and HI
        // unchanged and calls Bios.Break; INT_MIN / -1 yields LO = 2147483648.
        if ((int)c.V0 != 0) {
            if ((int)c.A0 == -2147483648 && (int)c.V0 == -1) {
                c.LO = 2147483648u;
                c.HI = 0u;
            }
            else {
                c.LO = (uint)((int)c.A0 / (int)c.V0);
                c.HI = (uint)((int)c.A0 % (int)c.V0);
            }
        }
        if (c.V0 == 0) {
            Bios.Break(c, m);
        }
        c.At = 4294967295u;
        if (c.V0 != c.At) {
            goto SurfaceMask0_r0;
        }
        else {
            goto SurfaceMask0_d1c;
        }
        SurfaceMask0_r0:
        c.At = 2147483648u;
        goto SurfaceMask0_c;
        SurfaceMask0_d1c:
        c.At = 2147483648u;
        if (c.A0 == c.At) {
            goto SurfaceMask0_ovfl1;
        }
        else {
            goto SurfaceMask0_c;
        }
        SurfaceMask0_ovfl1:
        Bios.Break(c, m);
        SurfaceMask0_c:
        c.A0 = c.LO;
        // S2 is overwritten with the table value here, so when S3 is nonzero the divide at
        // Spawn_offset uses this value rather than the clamped one.
        c.S2 = c.V0;
        c.V0 = mem.ReadU16(c.A1 + 34u);
        c.V1 = mem.ReadU16(c.A1 + 46u);
        c.V0 = c.V0 + c.A0;
        c.V1 = c.V1 - c.A0;
        mem.WriteU16(c.A1 + 34u, (ushort)c.V0);
        mem.WriteU16(c.A1 + 46u, (ushort)c.V1);
        goto SurfaceMask0_end;
        SurfaceMask0_end:
        c.V0 = 354u;
        mem.WriteU16(c.A1 + 14u, (ushort)c.V0);
        c.V0 = 26u;
        mem.WriteU8(c.A1 + 18u, (byte)c.T1);
        mem.WriteU8(c.A1 + 17u, (byte)c.T1);
        mem.WriteU8(c.A1 + 16u, (byte)c.T1);
        mem.WriteU8(c.A1 + 6u, (byte)c.T1);
        mem.WriteU8(c.A1 + 5u, (byte)c.T1);
        mem.WriteU8(c.A1 + 4u, (byte)c.T1);
        mem.WriteU8(c.A1 + 42u, (byte)c.T0);
        mem.WriteU8(c.A1 + 41u, (byte)c.T0);
        mem.WriteU8(c.A1 + 40u, (byte)c.T0);
        mem.WriteU8(c.A1 + 30u, (byte)c.T0);
        mem.WriteU8(c.A1 + 29u, (byte)c.T0);
        mem.WriteU8(c.A1 + 28u, (byte)c.T0);
        mem.WriteU16(c.A1 + 26u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 36u);
        mem.WriteU16(c.A1 + 50u, (ushort)c.T5);
        c.V0 = c.V0 + 2u;
        // The first record gets entity+36 plus 2 at offset 38. The second record's first write to
        // 38 is replaced by entity+36 plus 4, and it gets 353 at offset 14.
        if (c.A3 == 0) {
            goto SurfaceMask0_top;
        }
        else {
            goto SurfaceMask0_bot;
        }
        SurfaceMask0_top:
        mem.WriteU16(c.A1 + 38u, (ushort)c.V0);
        goto SurfaceMask0_next;
        SurfaceMask0_bot:
        mem.WriteU16(c.A1 + 38u, (ushort)c.V0);
        c.V0 = 353u;
        mem.WriteU16(c.A1 + 14u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S0 + 36u);
        mem.WriteU16(c.A1 + 50u, (ushort)c.T5);
        c.V0 = c.V0 + 4u;
        mem.WriteU16(c.A1 + 38u, (ushort)c.V0);
        goto SurfaceMask0_next;
        SurfaceMask0_next:
        c.A1 = mem.ReadU32(c.A1);
        c.A3 = c.A3 + 1;
        c.V0 = ((int)c.A3 < 2) ? 1u : 0u;
        if (c.V0 != 0) {
            goto SurfaceMask0_Loop;
        }
        // The low bit of rand picks 12 or 13, which is added to the halfword that byte entity+48
        // selects from the table at 2149056512+14488. The sum goes to entity+134, which
        // Surface_Loop subtracts from offsets 34 and 46 when writing 10 and 22.
        c.RA = 2149392968u;
        SoTN_main.rand(c, m);
        c.V0 = c.V0 & 1u;
        c.V0 = c.V0 + 12u;
        c.V1 = mem.ReadU8(c.S0 + 48u);
        c.A0 = (uint)(short)mem.ReadU16(c.S0 + 138u);
        c.V1 = c.V1 << 1;
        c.At = 2149056512u;
        c.At = c.At + c.V1;
        c.V1 = mem.ReadU16(c.At + 14488u);
        // entity+8 gets signed entity+138 times 16. Its sign later selects which bound Fx_life
        // tests, and zero skips the test.
        c.A0 = c.A0 << 4;
        mem.WriteU32(c.S0 + 8u, c.A0);
        c.V1 = c.V1 + c.V0;
        // With S3 zero, entity+12 is not written. Otherwise entity+12 = |(entity+138*16) / S2|;
        // for example, 80 / 4 = 20, and 80 / -4 = -20 is stored as 20.
        if (c.S3 == 0) {
            goto Spawn_main;
        }
        else {
            goto Spawn_offset;
        }
        Spawn_offset:
        mem.WriteU16(c.S0 + 134u, (ushort)c.V1);
        c.V0 = (uint)(short)c.S2;
        if (c.V0 != 0) {
            if ((int)c.A0 == -2147483648 && (int)c.V0 == -1) {
                c.LO = 2147483648u;
                c.HI = 0u;
            }
            else {
                c.LO = (uint)((int)c.A0 / (int)c.V0);
                c.HI = (uint)((int)c.A0 % (int)c.V0);
            }
        }
        if (c.V0 == 0) {
            Bios.Break(c, m);
        }
        c.At = 4294967295u;
        if (c.V0 != c.At) {
            goto Spawn_off_r0;
        }
        else {
            goto Spawn_off_d1c;
        }
        Spawn_off_r0:
        c.At = 2147483648u;
        goto Spawn_off_c;
        Spawn_off_d1c:
        c.At = 2147483648u;
        if (c.A0 == c.At) {
            goto Spawn_off_ovfl1;
        }
        else {
            goto Spawn_off_c;
        }
        Spawn_off_ovfl1:
        Bios.Break(c, m);
        Spawn_off_c:
        c.A0 = c.LO;
        if ((int)c.A0 >= 0) {
            goto Spawn_pos;
        }
        else {
            goto Spawn_negate;
        }
        Spawn_pos:
        mem.WriteU32(c.S0 + 12u, c.A0);
        goto Fx;
        Spawn_negate:
        mem.WriteU32(c.S0 + 12u, c.A0);
        c.V0 = 0u - c.A0;
        mem.WriteU32(c.S0 + 12u, c.V0);
        goto Fx;
        Spawn_main:
        mem.WriteU16(c.S0 + 134u, (ushort)c.V1);
        goto Fx;
        Rise:
        c.V0 = mem.ReadU32(c.S0 + 132u);
        c.V0 = c.V0 - 16384u;
        mem.WriteU32(c.S0 + 132u, c.V0);
        Fx:
        c.A0 = c.S0;
        c.RA = 2149393120u;
        MoveEntity_no3(c, m);
        c.A3 = mem.ReadU32(c.S0 + 8u);
        if (c.A3 == 0) {
            goto Fx_move;
        }
        else {
            goto Fx_life;
        }
        Fx_life:
        c.V0 = mem.ReadU16(c.S0 + 136u);
        c.V1 = c.V0 << 1;
        c.V0 = 2149056512u;
        c.V0 = c.V0 + 5036u;
        c.At = 2149056512u;
        c.At = c.At + c.V1;
        c.A2 = mem.ReadU16(c.At + 5036u);
        if ((int)c.A3 >= 0) {
            goto Fx_life_pos;
        }
        else {
            goto Fx_life_neg;
        }
        // For a negative entity+8 the limit is A2 + 6 - halfword S4+10, sign-extended to 16 bits,
        // and entity+2 below it destroys the entity. For example, A2 = 100 and S4+10 = 40 give 66,
        // so 65 is destroyed and 66 survives.
        Fx_life_neg:
        c.V0 = c.V0 + c.V1;
        c.V0 = mem.ReadU16(c.S4 + 10u);
        c.V1 = c.A2 + 6u;
        c.V1 = c.V1 - c.V0;
        c.V1 = c.V1 << 16;
        c.V0 = (uint)(short)mem.ReadU16(c.S0 + 2u);
        c.V1 = (uint)((int)c.V1 >> 16);
        c.V0 = ((int)c.V0 < (int)c.V1) ? 1u : 0u;
        if (c.V0 != 0) {
            // A3 is cleared on every branch because Fx_tail uses it as the record counter.
            c.A3 = 0u;
            goto Fx_kill;
        }
        else {
            c.A3 = 0u;
            goto Fx_tail;
        }
        Fx_life_pos:
        c.V0 = c.V0 + c.V1;
        c.V1 = mem.ReadU16(c.S4 + 10u);
        c.V0 = mem.ReadU16(c.V0 + 2u);
        c.V1 = c.V1 + 6u;
        c.V0 = c.V0 - c.V1;
        c.V0 = c.A2 + c.V0;
        c.V0 = c.V0 << 16;
        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 2u);
        c.V0 = (uint)((int)c.V0 >> 16);
        c.V1 = ((int)c.V1 < (int)c.V0) ? 1u : 0u;
        if (c.V1 != 0) {
            c.A3 = 0u;
            goto Fx_tail;
        }
        else {
            c.A3 = 0u;
            goto Fx_kill;
        }
        Fx_kill:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A0 = c.S0;
        c.RA = 2149393272u;
        DestroyEntity_no3(c, m);
        goto Return;
        Fx_move:
        c.A3 = 0u;
        Fx_tail:
        c.V0 = mem.ReadU16(c.S0 + 130u);
        c.V1 = mem.ReadU16(c.S0 + 6u);
        c.A2 = mem.ReadU16(c.S0 + 2u);
        c.A0 = mem.ReadU16(c.S4 + 14u);
        c.V0 = c.V0 - c.V1;
        c.T2 = c.V0 - c.A0;
        c.T0 = c.A2 - 9u;
        c.V1 = mem.ReadU32(c.S0 + 100u);
        c.A2 = c.A2 + 9u;
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V1 = 2148007936u;
        c.V1 += 28652u;
        c.A1 = c.V0 + c.V1;
        // For each record: shift 34/46 by T2, write them minus entity+134 to 10/22, and refresh
        // 8/32 and 20/44 from entity+2. The bytes at 4-6/16-18 fall by 8 (adding 248) and those at
        // 28-30/40-42 by 4 (adding 252).
        Surface_Loop:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.V0 = mem.ReadU16(c.A1 + 34u);
        c.V1 = mem.ReadU16(c.A1 + 46u);
        c.V0 = c.V0 - c.T2;
        mem.WriteU16(c.A1 + 34u, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.A1 + 34u);
        c.V1 = c.V1 - c.T2;
        mem.WriteU16(c.A1 + 46u, (ushort)c.V1);
        c.V1 = mem.ReadU16(c.S0 + 134u);
        c.V0 = c.V0 - c.V1;
        mem.WriteU16(c.A1 + 10u, (ushort)c.V0);
        c.A0 = mem.ReadU16(c.S0 + 134u);
        c.V0 = mem.ReadU8(c.A1 + 18u);
        c.V1 = mem.ReadU8(c.A1 + 42u);
        mem.WriteU16(c.A1 + 8u, (ushort)c.T0);
        mem.WriteU16(c.A1 + 32u, (ushort)c.T0);
        mem.WriteU16(c.A1 + 20u, (ushort)c.A2);
        mem.WriteU16(c.A1 + 44u, (ushort)c.A2);
        c.V0 = c.V0 + 248u;
        mem.WriteU8(c.A1 + 18u, (byte)c.V0);
        mem.WriteU8(c.A1 + 17u, (byte)c.V0);
        mem.WriteU8(c.A1 + 16u, (byte)c.V0);
        mem.WriteU8(c.A1 + 6u, (byte)c.V0);
        mem.WriteU8(c.A1 + 5u, (byte)c.V0);
        mem.WriteU8(c.A1 + 4u, (byte)c.V0);
        c.V0 = mem.ReadU16(c.A1 + 46u);
        c.V1 = c.V1 + 252u;
        mem.WriteU8(c.A1 + 42u, (byte)c.V1);
        mem.WriteU8(c.A1 + 41u, (byte)c.V1);
        mem.WriteU8(c.A1 + 40u, (byte)c.V1);
        mem.WriteU8(c.A1 + 30u, (byte)c.V1);
        mem.WriteU8(c.A1 + 29u, (byte)c.V1);
        mem.WriteU8(c.A1 + 28u, (byte)c.V1);
        c.V1 = mem.ReadU8(c.A1 + 4u);
        c.V0 = c.V0 - c.A0;
        // Byte 4 is tested after its decrease. From 255 it goes 247, 239, ..., 15, 7, so the 31st
        // pass destroys the entity, and the first record reaches this before the second is
        // processed.
        c.V1 = (c.V1 < 9u) ? 1u : 0u;
        if (c.V1 != 0) {
            goto Surf_clamp;
        }
        else {
            goto Surf_drift;
        }
        Surf_clamp:
        mem.WriteU16(c.A1 + 22u, (ushort)c.V0);
        goto Fx_kill;
        Surf_drift:
        mem.WriteU16(c.A1 + 22u, (ushort)c.V0);
        c.A1 = mem.ReadU32(c.A1);
        c.A3 = c.A3 + 1;
        c.V0 = ((int)c.A3 < 2) ? 1u : 0u;
        if (c.V0 != 0) {
            goto Surface_Loop;
        }
        // After both records, entity+130 is refreshed with entity+6 plus S4+14 for the next
        // frame's T2.
        c.V0 = mem.ReadU16(c.S0 + 6u);
        c.V1 = mem.ReadU16(c.S4 + 14u);
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.S0 + 130u, (ushort)c.V0);
        Return:
        c.RA = mem.ReadU32(c.SP + 52u);
        c.S4 = mem.ReadU32(c.SP + 48u);
        c.S3 = mem.ReadU32(c.SP + 44u);
        c.S2 = mem.ReadU32(c.SP + 40u);
        c.S1 = mem.ReadU32(c.SP + 36u);
        c.S0 = mem.ReadU32(c.SP + 32u);
        c.SP += 56u;
        return;
    }

    /// <summary>
    /// Side-splash variant: the entity stays in S4. Setup fills every linked record and derives
    /// entity+8 and entity+12 from an angle table. Step 1 moves the entity and adds entity+124 to
    /// entity+12. Every path except the destroy paths ends in the record refresh, which grows and
    /// fades each record.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySideWaterSplash_no3(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // 48-byte frame holding S0-S5 and RA; S4 is saved first because it is immediately replaced
        // by the entity pointer.
        c.SP -= 48;
        mem.WriteU32(c.SP + 32u, c.S4);
        c.S4 = c.A0;
        mem.WriteU32(c.SP + 40u, c.RA);
        mem.WriteU32(c.SP + 36u, c.S5);
        mem.WriteU32(c.SP + 28u, c.S3);
        mem.WriteU32(c.SP + 24u, c.S2);
        mem.WriteU32(c.SP + 20u, c.S1);
        mem.WriteU32(c.SP + 16u, c.S0);
        c.V1 = mem.ReadU16(c.S4 + 44u);
        c.V0 = 1u;
        // Step 0 runs setup, 1 runs Fx_move, and any other value only refreshes records at
        // Init_return.
        if (c.V1 == 0) {
            goto Init;
        }
        else if (c.V1 == c.V0) {
            goto Fx_move;
        }
        else {
            goto Init_return;
        }
        Init:
        c.A0 = 2149056512u;
        c.A0 += 2816u;
        c.RA = 2149393664u;
        InitializeEntity_no3(c, m);
        // Same record request as the surfacing variant but with A1 = 1. A sign-extended -1
        // destroys the entity via Fx_die.
        c.A0 = 4;
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14408);
        c.A1 = 1;
        c.RA = 2149393688u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295u;
        if (c.A0 != c.V0) {
            goto Init_cont;
        }
        else {
            c.V0 = c.A0 << 1;
            goto Fx_die;
        }
        // Record address = 2148007936+28652 + index*52 by the same shift-and-add multiply; the
        // index goes to entity+100 and 0x800000 is ORed into entity+52.
        Init_cont:
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A3 = c.V0 + c.V1;
        c.V0 = mem.ReadU32(c.S4 + 52u);
        c.V1 = 8388608u;
        mem.WriteU32(c.S4 + 100u, c.A0);
        c.V0 = c.V0 | c.V1;
        mem.WriteU32(c.S4 + 52u, c.V0);
        if (c.A3 == 0) {
            goto SideSplash0_1_end;
        }
        else {
            goto SideSplash0_1_cont;
        }
        // Unlike the surfacing loop, this loop has no count: it fills records until a link word is
        // zero.
        SideSplash0_1_cont:
        c.T0 = 240u;
        c.A2 = 255u;
        c.A1 = 15u;
        c.T2 = 353u;
        c.T1 = 26u;
        c.A0 = 128u;
        SideSplash0_1:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        // Each record gets bytes 240, 255, 0 and 15 in the pairs 36/12, 48/24, 25/13 and 49/37. It
        // also gets 353 at 14, 26 at 26, 128 in all twelve bytes 4-6, 16-18, 28-30 and 40-42, and
        // 55 at 50.
        mem.WriteU8(c.A3 + 36u, (byte)c.T0);
        mem.WriteU8(c.A3 + 12u, (byte)c.T0);
        mem.WriteU8(c.A3 + 48u, (byte)c.A2);
        mem.WriteU8(c.A3 + 24u, (byte)c.A2);
        mem.WriteU8(c.A3 + 25u, 0);
        mem.WriteU8(c.A3 + 13u, 0);
        mem.WriteU8(c.A3 + 49u, (byte)c.A1);
        mem.WriteU8(c.A3 + 37u, (byte)c.A1);
        mem.WriteU16(c.A3 + 14u, (ushort)c.T2);
        mem.WriteU16(c.A3 + 26u, (ushort)c.T1);
        mem.WriteU8(c.A3 + 18u, (byte)c.A0);
        mem.WriteU8(c.A3 + 17u, (byte)c.A0);
        mem.WriteU8(c.A3 + 16u, (byte)c.A0);
        mem.WriteU8(c.A3 + 6u, (byte)c.A0);
        mem.WriteU8(c.A3 + 5u, (byte)c.A0);
        mem.WriteU8(c.A3 + 4u, (byte)c.A0);
        mem.WriteU8(c.A3 + 42u, (byte)c.A0);
        mem.WriteU8(c.A3 + 41u, (byte)c.A0);
        mem.WriteU8(c.A3 + 40u, (byte)c.A0);
        mem.WriteU8(c.A3 + 30u, (byte)c.A0);
        mem.WriteU8(c.A3 + 29u, (byte)c.A0);
        mem.WriteU8(c.A3 + 28u, (byte)c.A0);
        // Byte 19 starts at 0; the refresh uses half of it as extra box size and adds 1 each pass.
        mem.WriteU8(c.A3 + 19u, 0);
        c.V1 = mem.ReadU16(c.S4 + 36u);
        c.V0 = 55u;
        mem.WriteU16(c.A3 + 50u, (ushort)c.V0);
        c.V1 = c.V1 + 2u;
        mem.WriteU16(c.A3 + 38u, (ushort)c.V1);
        c.A3 = mem.ReadU32(c.A3);
        if (c.A3 != 0) {
            goto SideSplash0_1;
        }
        // angle for direction
        SideSplash0_1_end:
        c.S5 = mem.ReadU16(c.S4 + 48u);
        // The low nibble of entity+48 selects a pair of words. Only when it is zero is the
        // function at 2147745792-14372 called, with A0 = halfword at 2149056512+5032, and its
        // result is discarded.
        c.S0 = c.S5 & 15u;
        if (c.S0 != 0) {
            c.V0 = c.S5 >> 3;
            goto SideSplash0_1_0;
        }
        else {
            goto SideSplash0_1_0_rand;
        }
        SideSplash0_1_0_rand:
        c.V0 = c.S5 >> 3;
        c.A0 = 2149056512u;
        c.A0 = mem.ReadU16(c.A0 + 5032u);
        c.V0 = 2147745792u;
        c.V0 = mem.ReadU32(c.V0 - 14372);
        c.RA = 2149393960u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.S5 >> 3;
        goto SideSplash0_1_0;
        SideSplash0_1_0:
        c.V0 = c.V0 & 30u;
        c.S0 = c.S0 << 3;
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 14500u;
        c.At = 2149056512u;
        c.At = c.At + c.V0;
        c.S2 = (uint)(short)mem.ReadU16(c.At + 14564u);
        c.S0 = c.S0 + c.V1;
        c.A0 = c.S2;
        // vel
        c.RA = 2149394004u;
        SoTN_main.rcos(c, m);
        // Only LO, the low 32 bits of each signed product, is kept. S1 = rcos(a)*w0 + rsin(a)*w1
        // and S3 = rsin(a+2048)*w0 + rcos(a)*w1, where a is the table angle and w0, w1 are the
        // words at S0 and S0+4.
        c.V1 = mem.ReadU32(c.S0);
        long i = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)i;
        c.HI = (uint)((ulong)i >> 32);
        c.S1 = c.LO;
        c.A0 = c.S2 + 2048u;
        c.RA = 2149394028u;
        SoTN_main.rsin(c, m);
        c.V1 = mem.ReadU32(c.S0);
        long j = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)j;
        c.HI = (uint)((ulong)j >> 32);
        c.S0 = c.S0 + 4u;
        c.S3 = c.LO;
        c.A0 = c.S2;
        c.RA = 2149394056u;
        SoTN_main.rsin(c, m);
        c.V1 = mem.ReadU32(c.S0);
        long k = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)k;
        c.HI = (uint)((ulong)k >> 32);
        c.A0 = c.S2;
        c.V0 = c.LO;
        c.S1 = c.S1 + c.V0;
        c.RA = 2149394084u;
        SoTN_main.rcos(c, m);
        c.V1 = mem.ReadU32(c.S0);
        long l = (long)(int)c.V0 * (long)(int)c.V1;
        c.LO = (uint)l;
        c.HI = (uint)((ulong)l >> 32);
        // The high byte of entity+48 is sign-extended and scaled by 1024 (shift left 16,
        // arithmetic shift right 14) before it is added to S1. For example, 0x03xx adds 3072 and
        // 0xFFxx subtracts 1024.
        c.V0 = c.S5 & 65280u;
        c.V0 = c.V0 << 16;
        c.V0 = (uint)((int)c.V0 >> 14);
        c.S1 = c.S1 + c.V0;
        c.V0 = 11264u;
        mem.WriteU32(c.S4 + 8u, c.S1);
        // 11264 is the per-frame increment that step 1 later adds to entity+12.
        mem.WriteU32(c.S4 + 124u, c.V0);
        c.V0 = c.LO;
        c.S3 = c.S3 + c.V0;
        mem.WriteU32(c.S4 + 12u, c.S3);
        goto Init_return;
        Fx_die:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        c.A0 = c.S4;
        c.RA = 2149394148u;
        DestroyEntity_no3(c, m);
        goto Return;
        // move entity
        Fx_move:
        c.A0 = c.S4;
        c.RA = 2149394164u;
        MoveEntity_no3(c, m);
        // entity+12 grows by entity+124 each frame (from 0: 11264, then 22528), then control falls
        // into the record refresh.
        c.V0 = mem.ReadU32(c.S4 + 12u);
        c.V1 = mem.ReadU32(c.S4 + 124u);
        c.V0 = c.V0 + c.V1;
        mem.WriteU32(c.S4 + 12u, c.V0);
        Init_return:
        c.V0 = mem.ReadU32(c.S4 + 100u);
        c.T1 = mem.ReadU16(c.S4 + 2u);
        c.T0 = mem.ReadU16(c.S4 + 6u);
        c.V1 = c.V0 << 1;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.V0;
        c.V1 = c.V1 << 2;
        c.V0 = 2148007936u;
        c.V0 = c.V0 + 28652u;
        c.A3 = c.V1 + c.V0;
        if (c.A3 != 0) {
            goto SideSplash0_2;
        }
        else {
            goto SideSplash0_2_end;
        }
        SideSplash0_2:
        ZalriVel.Runtime.Interrupts.Poll(c, m);
        // Builds a box around entity+2/entity+6 with half-size (byte 19 >> 1) + 4. Left/right go
        // to 32,8 and 44,20, top/bottom to 22,10 and 46,34; for example, entity+2 = 100 and byte
        // 19 = 10 give 91 and 109.
        c.A1 = mem.ReadU8(c.A3 + 19u);
        c.A0 = mem.ReadU8(c.A3 + 19u);
        c.V1 = mem.ReadU8(c.A3 + 19u);
        c.V0 = mem.ReadU8(c.A3 + 19u);
        c.A2 = mem.ReadU8(c.A3 + 18u);
        c.A1 = c.A1 >> 1;
        c.A1 = c.T1 - c.A1;
        c.A1 = c.A1 - 4u;
        c.A0 = c.A0 >> 1;
        c.A0 = c.T1 + c.A0;
        c.A0 = c.A0 + 4u;
        c.V1 = c.V1 >> 1;
        c.V1 = c.T0 - c.V1;
        c.V1 = c.V1 - 4u;
        c.V0 = c.V0 >> 1;
        c.V0 = c.T0 + c.V0;
        c.V0 = c.V0 + 4u;
        // Byte 18 is tested before this pass lowers it. From 128 it falls by 3 to 2 after 42
        // passes, so the 43rd pass destroys the entity and leaves any later records untouched.
        c.A2 = (c.A2 < 3u) ? 1u : 0u;
        mem.WriteU16(c.A3 + 32u, (ushort)c.A1);
        mem.WriteU16(c.A3 + 8u, (ushort)c.A1);
        mem.WriteU16(c.A3 + 44u, (ushort)c.A0);
        mem.WriteU16(c.A3 + 20u, (ushort)c.A0);
        mem.WriteU16(c.A3 + 22u, (ushort)c.V1);
        mem.WriteU16(c.A3 + 10u, (ushort)c.V1);
        mem.WriteU16(c.A3 + 46u, (ushort)c.V0);
        mem.WriteU16(c.A3 + 34u, (ushort)c.V0);
        if (c.A2 != 0) {
            goto Fx_die;
        }
        else {
            goto rgbAdjust;
        }
        rgbAdjust:
        c.V0 = mem.ReadU8(c.A3 + 18u);
        c.V1 = mem.ReadU8(c.A3 + 42u);
        c.V0 = c.V0 + 253u;
        mem.WriteU8(c.A3 + 18u, (byte)c.V0);
        // Byte 42 falls by 4 only while it is 4 or more, so from 128 it reaches 0 after 32 passes
        // and stays there instead of wrapping.
        c.V1 = (c.V1 < 4u) ? 1u : 0u;
        mem.WriteU8(c.A3 + 17u, (byte)c.V0);
        mem.WriteU8(c.A3 + 16u, (byte)c.V0);
        mem.WriteU8(c.A3 + 6u, (byte)c.V0);
        mem.WriteU8(c.A3 + 5u, (byte)c.V0);
        mem.WriteU8(c.A3 + 4u, (byte)c.V0);
        if (c.V1 != 0) {
            goto SideSplash0_2_1;
        }
        else {
            goto SideSplash0_2_0;
        }
        SideSplash0_2_0:
        c.V0 = mem.ReadU8(c.A3 + 42u);
        c.V0 = c.V0 + 252u;
        mem.WriteU8(c.A3 + 42u, (byte)c.V0);
        goto SideSplash0_2_1;
        SideSplash0_2_1:
        c.V1 = mem.ReadU8(c.A3 + 19u);
        c.V0 = mem.ReadU8(c.A3 + 42u);
        // Byte 42 is copied to 28-30 and 40-41, and byte 19 grows by 1, which widens the box by
        // one on each side every second pass.
        c.V1 = c.V1 + 1u;
        mem.WriteU8(c.A3 + 41u, (byte)c.V0);
        mem.WriteU8(c.A3 + 40u, (byte)c.V0);
        mem.WriteU8(c.A3 + 30u, (byte)c.V0);
        mem.WriteU8(c.A3 + 29u, (byte)c.V0);
        mem.WriteU8(c.A3 + 28u, (byte)c.V0);
        mem.WriteU8(c.A3 + 19u, (byte)c.V1);
        c.A3 = mem.ReadU32(c.A3);
        if (c.A3 != 0) {
            goto SideSplash0_2;
        }
        else {
            goto SideSplash0_2_end;
        }
        SideSplash0_2_end:
        Return:
        c.RA = mem.ReadU32(c.SP + 40u);
        c.S5 = mem.ReadU32(c.SP + 36u);
        c.S4 = mem.ReadU32(c.SP + 32u);
        c.S3 = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP += 48;
        return;
    }
}
