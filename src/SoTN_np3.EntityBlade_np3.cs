/*
 * Runs one pass of a step-driven state machine over a block of memory whose base comes in through
 * A0 and is kept in S2. The halfword at offset 44 selects a top-level step through a jump table,
 * and the halfword at offset 46 selects a sub-step inside several steps. Step handlers create
 * child records in 188-byte slots relative to S2, run them through a shared chain of helper calls
 * using tables picked by the byte at offset 132, and then either advance 44/46 or pass a value to
 * func_801CE1E8_np3. Most paths finish at L33, which copies offset 20 to every slot in the
 * halfword list at base+13460 and stores offsets 176 and 180 into two global words. The last
 * countdown path skips L33 and can end with DestroyEntity_np3.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_np3
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityBlade_np3(CpuContext c, IMemory m)
        {
            // All field reads and writes go through the PSMemory view, while the helper calls are
            // still given the IMemory parameter.
            PSMemory _m = (PSMemory)m;
            // Reserves 144 bytes at SP. S0–S4 and RA are saved at offsets 120–140 and restored in
            // the same layout at L36.
            c.SP = c.SP - 144u;
            // S2 is stored before the next line overwrites it with A0. That makes the caller's S2,
            // not the base pointer, the value L36 restores.
            _m.WriteU32(c.SP + 128u, c.S2);
            // From here on S2 is the base for every field offset, and for slot addresses of the
            // form S2 + 188 × index.
            c.S2 = c.A0;
            _m.WriteU32(c.SP + 140u, c.RA);
            _m.WriteU32(c.SP + 136u, c.S4);
            _m.WriteU32(c.SP + 132u, c.S3);
            _m.WriteU32(c.SP + 124u, c.S1);
            _m.WriteU32(c.SP + 120u, c.S0);
            // Tests bit 0 of the step halfword at 44, so this check passes only on odd steps.
            c.V0 = _m.ReadU16(c.S2 + 44u);
            c.V0 = c.V0 & 1u;
            if (c.V0 != 0u)
            {
                // For an odd step, any nonzero value in the low two bits of byte 72 calls
                // func_801CE1E8_np3 with 14 before the step dispatch.
                c.V0 = _m.ReadU8(c.S2 + 72u);
                c.V0 = c.V0 & 3u;
                if (c.V0 != 0u)
                {
                    {
                        // RA is loaded with a fixed value before every helper call in this method.
                        // The helpers receive it as part of the context.
                        c.A0 = 14u;
                        c.RA = 2149387664u;
                        func_801CE1E8_np3(c, m);
                    }
                }
            }
            // The second pre-check runs only when bit 256 of the word at offset 52 is set.
            c.V0 = _m.ReadU32(c.S2 + 52u);
            c.V0 = c.V0 & 256u;
            if (c.V0 != 0u)
            {
                c.V0 = _m.ReadU16(c.S2 + 44u);
                // Steps 24 and above skip this check. Int-to-uint comparison is done in long, and
                // a 16-bit read is never negative, so it is a plain unsigned test.
                c.V0 = ((int)c.V0 < 24u) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    // 2580 is 13 × 188 + 136 and 2016 is 10 × 188 + 136, so these read field 136
                    // of slots 13 and 10. Either one being nonzero triggers the calls below. Both
                    // zero jumps to L0.
                    c.V0 = _m.ReadU16(c.S2 + 2580u);
                    if (c.V0 == 0u)
                    {
                        c.V0 = _m.ReadU16(c.S2 + 2016u);
                        if (c.V0 == 0u)
                        {
                            goto L0;
                        }
                    }
                    // The sound call with 1872 comes before func_801CE1E8_np3 with 24. Both run in
                    // the same pass, and the step dispatch below still reads offset 44 afterwards.
                    c.A0 = 1872u;
                    c.RA = 2149387744u;
                    PlaySfxPositional_np3(c, m);
                    c.A0 = 24u;
                    c.RA = 2149387752u;
                    func_801CE1E8_np3(c, m);
                }
            }
L0: ;
            // Top-level dispatch on the step at 44. Steps 25 and above fail the range check and
            // fall straight through to L33.
            c.V1 = _m.ReadU16(c.S2 + 44u);
            c.V0 = ((int)c.V1 < 25u) ? 1u : 0u;
            if (c.V0 == 0u)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                // The jump-table word sits at a fixed table address + 9188 + step × 4. For
                // example, step 3 reads the entry 12 bytes past the table start.
                c.V0 = c.V1 << 2;
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                c.V0 = _m.ReadU32(c.At + 9188u);
                // The comparisons are arranged as a two-level range split. Each exact match jumps
                // to its handler label, and several labels are entry points partway into a shared
                // sequence.
                uint or0_s = c.V0;
                if (or0_s <= 2149388460u)
                {
                    if (or0_s <= 2149387900u)
                    {
                        if (or0_s == 2149387796u)
                        {
                            goto L1;
                        }
                        if (or0_s == 2149387836u)
                        {
                            goto L2;
                        }
                        if (or0_s == 2149387900u)
                        {
                            goto L3;
                        }
                    }
                    else
                    {
                        if (or0_s == 2149388192u)
                        {
                            goto L4;
                        }
                        if (or0_s == 2149388208u)
                        {
                            goto L5;
                        }
                        if (or0_s == 2149388460u)
                        {
                            goto L6;
                        }
                    }
                }
                else
                {
                    if (or0_s <= 2149389912u)
                    {
                        if (or0_s == 2149388776u)
                        {
                            goto L7;
                        }
                        if (or0_s == 2149389404u)
                        {
                            goto L12;
                        }
                        if (or0_s == 2149389912u)
                        {
                            goto L17;
                        }
                    }
                    else
                    {
                        if (or0_s == 2149390156u)
                        {
                            goto L18;
                        }
                        if (or0_s == 2149390284u)
                        {
                            goto L19;
                        }
                        if (or0_s == 2149390488u)
                        {
                            goto L22;
                        }
                        if (or0_s == 2149391148u)
                        {
                            goto L33;
                        }
                    }
                }
                // An entry that matches no label is passed to Dispatcher.Call, and the method
                // returns at once, without running L33 or the L36 register restore.
                Dispatcher.Call(c, m, c.V0);
                return;
// L1, the first step, calls InitializeEntity_np3 with a table pointer, clears offset 86, writes 6
// into bytes 70 and 71, and copies offset 48 into 20. It then falls into L2 in the same pass.
L1: ;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 3004u;
                c.RA = 2149387812u;
                InitializeEntity_np3(c, m);
                c.V1 = _m.ReadU16(c.S2 + 48u);
                c.V0 = 6u;
                _m.WriteU16(c.S2 + 86u, (ushort)0);
                _m.WriteU8(c.S2 + 70u, (byte)c.V0);
                _m.WriteU8(c.S2 + 71u, (byte)c.V0);
                _m.WriteU16(c.S2 + 20u, (ushort)c.V1);
// L2 waits on UnkCollisionFunc3_np3. While bit 0 of its result is clear, the step stays unchanged
// and the pass ends at L33.
L2: ;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 13284u;
                c.RA = 2149387852u;
                UnkCollisionFunc3_np3(c, m);
                c.V0 = c.V0 & 1u;
                if (c.V0 == 0u)
                {
                    goto L33;
                }
                c.RA = 2149387872u;
                // Once the collision bit is set, bit 0 of GetSideToPlayer_np3's result is inverted
                // and stored at offset 20, and the step advances by one. For example, a result of
                // 1 stores 0.
                GetSideToPlayer_np3(c, m);
                c.V0 = c.V0 & 1u;
                c.V1 = _m.ReadU16(c.S2 + 44u);
                c.V0 = c.V0 ^ 1u;
                _m.WriteU16(c.S2 + 20u, (ushort)c.V0);
                c.V1 = c.V1 + 1u;
                _m.WriteU16(c.S2 + 44u, (ushort)c.V1);
                goto L33;
// L3 walks a list of 10-byte records at base+13300 that ends when the first halfword is 0. If the
// list is empty, no children are created and S3 stays S2.
L3: ;
                c.S4 = 2149056512u;
                c.S4 = c.S4 + 13300u;
                c.V0 = (uint)(short)_m.ReadU16(c.S4);
                c.V1 = _m.ReadU16(c.S4);
                if (c.V0 == 0u)
                {
                    c.S3 = c.S2;
                }
                else
                {
                    c.S3 = c.S2;
                    c.S1 = c.S4 + 8u;
                    while (true)
                    {
                        // Interrupts.Poll runs once per loop iteration, before each record is
                        // processed.
                        Interrupts.Poll(c, m);
                        // The slot index is sign-extended from 16 bits, then multiplied by 188
                        // through shifts: ((3i) << 4 − i) << 2 = 188i. For example, index 2 gives
                        // S2 + 376.
                        c.V1 = c.V1 << 16;
                        c.V1 = (uint)((int)c.V1 >> 16);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.S0 = c.S2 + c.V0;
                        c.A0 = 86u;
                        c.A1 = c.S0;
                        c.RA = 2149387972u;
                        // Creates a record of kind 86 into the slot computed above, passed as A1.
                        CreateEntityFromCurrentEntity_np3(c, m);
                        // S1 runs 8 bytes ahead of the record start S4, so S1−6, S1−4, S1−2 and S1
                        // read the record halfwords at +2, +4, +6 and +8.
                        c.V0 = _m.ReadU16(c.S1 - 4u);
                        _m.WriteU16(c.S0 + 158u, (ushort)c.V0);
                        // The record's +2 halfword is another slot index. Its address, S2 + 188 ×
                        // index, is stored at offset 160 of the new slot.
                        c.V1 = (uint)(short)_m.ReadU16(c.S1 - 6u);
                        c.V0 = c.V1 << 1;
                        c.V0 = c.V0 + c.V1;
                        c.V0 = c.V0 << 4;
                        c.V0 = c.V0 - c.V1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.S2 + c.V0;
                        _m.WriteU32(c.S0 + 160u, c.V0);
                        c.V0 = _m.ReadU16(c.S1 - 2u);
                        // The new slot's offset 48 is the record's +6 halfword plus 512. For
                        // example, 100 becomes 612.
                        c.V0 = c.V0 + 512u;
                        _m.WriteU16(c.S0 + 48u, (ushort)c.V0);
                        c.V0 = _m.ReadU16(c.S2 + 36u);
                        c.V1 = _m.ReadU16(c.S1);
                        // S4 advances by the 10-byte record size before the terminator check,
                        // while S1 advances only when the loop continues.
                        c.S4 = c.S4 + 10u;
                        // Each new slot's offset 96 points at the previously created slot, or at
                        // S2 for the first one. S3 then moves to the new slot, forming a backward
                        // chain, and offset 92 of each child points back at S2.
                        _m.WriteU32(c.S0 + 96u, c.S3);
                        c.S3 = c.S0;
                        _m.WriteU32(c.S3 + 92u, c.S2);
                        // The child's offset 36 is S2's offset 36 plus the record's +8 halfword.
                        c.V0 = c.V0 + c.V1;
                        _m.WriteU16(c.S3 + 36u, (ushort)c.V0);
                        c.V0 = (uint)(short)_m.ReadU16(c.S4);
                        c.V1 = _m.ReadU16(c.S4);
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.S1 = c.S1 + 10u;
                    }
                    c.S1 = c.S1 + 10u;
                }
                // After the loop, S2's offset 96 holds the last child created (or S2 itself for an
                // empty list), and S2's offset 92 is cleared.
                c.A0 = 91u;
                // 2820 is 15 × 188, so this creates a kind-91 record in slot 15.
                c.A1 = c.S2 + 2820u;
                _m.WriteU32(c.S2 + 96u, c.S3);
                _m.WriteU32(c.S2 + 92u, 0u);
                c.RA = 2149388104u;
                CreateEntityFromCurrentEntity_np3(c, m);
                c.A0 = 91u;
                c.A1 = c.S2 + 3008u;
                c.S1 = 12u;
                // 940 is slot 5 and 2980 is 2820 + 160, so slot 15's offset 160 points at slot 5.
                c.V0 = c.S2 + 940u;
                _m.WriteU32(c.S2 + 2980u, c.V0);
                c.V0 = _m.ReadU16(c.S2 + 36u);
                c.S0 = 19u;
                // 2978, 2868 and 2856 are slot 15's offsets 158, 48 and 36. They are set to 12, 19
                // and S2's offset 36 + 3, matching the fields the record loop fills.
                _m.WriteU16(c.S2 + 2978u, (ushort)c.S1);
                _m.WriteU16(c.S2 + 2868u, (ushort)c.S0);
                c.V0 = c.V0 + 3u;
                _m.WriteU16(c.S2 + 2856u, (ushort)c.V0);
                c.RA = 2149388152u;
                // 3008 is slot 16. The same fields are filled for it: offset 160 points at slot 8
                // (1504), 158 = 12, 48 = 19, and 36 = S2's offset 36 − 4.
                CreateEntityFromCurrentEntity_np3(c, m);
                c.V1 = _m.ReadU16(c.S2 + 44u);
                c.V0 = c.S2 + 1504u;
                _m.WriteU32(c.S2 + 3168u, c.V0);
                c.V0 = _m.ReadU16(c.S2 + 36u);
                _m.WriteU16(c.S2 + 3166u, (ushort)c.S1);
                _m.WriteU16(c.S2 + 3056u, (ushort)c.S0);
                // The step advances by one, and control falls through L4 into L5 in the same pass.
                c.V1 = c.V1 + 1u;
                c.V0 = c.V0 - 4u;
                _m.WriteU16(c.S2 + 3044u, (ushort)c.V0);
                _m.WriteU16(c.S2 + 44u, (ushort)c.V1);
// L4 makes a Dispatcher.Call to a fixed target, then calls func_801CE1E8_np3 with 5, and falls
// into L5.
L4: ;
                c.RA = 2149388200u;
                Dispatcher.Call(c, m, 2149376552u);
                c.A0 = 5u;
                c.RA = 2149388208u;
                func_801CE1E8_np3(c, m);
// Byte 132 equal to 1 selects the table at base+13616, and any other value selects base+13640.
// Toggling byte 132 later therefore switches tables on the next pass.
L5: ;
                c.S1 = 2149056512u;
                c.S1 = c.S1 + 13640u;
                c.V1 = _m.ReadU8(c.S2 + 132u);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.S1 = 2149056512u;
                    c.S1 = c.S1 + 13616u;
                }
                c.A0 = c.S1;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 13824u;
                c.A2 = 0u;
                c.RA = 2149388260u;
                // The helpers run in a fixed order on the same S1 table: func_801CDF1C_np3 with a
                // second table and 0, then func_801CDE10_np3, then func_801D0A00_np3. Several
                // later steps repeat this pattern with other table pairs.
                func_801CDF1C_np3(c, m);
                c.A0 = c.S1;
                c.RA = 2149388268u;
                func_801CDE10_np3(c, m);
                c.A0 = c.S1;
                c.RA = 2149388276u;
                func_801D0A00_np3(c, m);
                c.RA = 2149388284u;
                Dispatcher.Call(c, m, 2149387072u);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 13460u;
                c.RA = 2149388300u;
                // polarPlacePartsList_np3 is given the same zero-terminated slot list at
                // base+13460 that L33 walks.
                polarPlacePartsList_np3(c, m);
                // While offset 176 is below 2, the pass ends here at L33.
                c.V0 = _m.ReadU16(c.S2 + 176u);
                c.V0 = ((int)c.V0 < 2u) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = 9u;
                    goto L33;
                }
                c.V0 = 9u;
                // The 9 stored at SP+40 is read back as a halfword after func_801CE04C_np3 has
                // been given SP+16, rather than reused from a register.
                _m.WriteU32(c.SP + 40u, c.V0);
                // The selected table's +6 halfword names the slot that S0 addresses (S2 + 188 ×
                // index) for the following calls.
                c.V1 = (uint)(short)_m.ReadU16(c.S1 + 6u);
                c.A1 = c.SP + 16u;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S2 + c.V0;
                c.A0 = c.S0;
                c.RA = 2149388364u;
                func_801CE04C_np3(c, m);
                // When that slot's offset 136 is zero, the pass ends at L33.
                c.V0 = _m.ReadU16(c.S0 + 136u);
                if (c.V0 == 0u)
                {
                    goto L33;
                }
                c.V0 = _m.ReadU16(c.S0 + 6u);
                c.V1 = _m.ReadU16(c.SP + 40u);
                c.V0 = c.V0 + c.V1;
                // The slot's offset 6 is increased by the halfword at SP+40. Then bit 0 of byte
                // 132 is flipped, so the L5 table choice alternates from one pass to the next.
                _m.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.V0 = _m.ReadU8(c.S2 + 132u);
                c.V0 = c.V0 ^ 1u;
                _m.WriteU8(c.S2 + 132u, (byte)c.V0);
                c.RA = 2149388420u;
                Dispatcher.Call(c, m, 2149376552u);
                c.A1 = _m.ReadU16(c.S2 + 20u);
                c.A0 = c.S0;
                c.RA = 2149388432u;
                // func_801CE120_np3 gets the slot and S2's offset 20, and its result is stored at
                // S2's offset 136.
                func_801CE120_np3(c, m);
                c.A0 = c.S0;
                _m.WriteU16(c.S2 + 136u, (ushort)c.V0);
                c.RA = 2149388444u;
                // A nonzero result from func_801D0B78_np3 on the slot is passed to
                // func_801CE1E8_np3 through L20. A zero result ends at L33.
                func_801D0B78_np3(c, m);
                if (c.V0 != 0u)
                {
                    goto L20;
                }
                goto L33;
// L6 handles its first pass when sub-step 46 is 0. It sets offset 176 to 1 and advances 46 to 1,
// so this setup runs only once.
L6: ;
                c.V0 = _m.ReadU16(c.S2 + 46u);
                if (c.V0 != 0u)
                {
                    c.V1 = 1u;
                }
                else
                {
                    c.V1 = 1u;
                    c.V0 = _m.ReadU16(c.S2 + 46u);
                    _m.WriteU16(c.S2 + 176u, (ushort)c.V1);
                    c.V0 = c.V0 + 1u;
                    _m.WriteU16(c.S2 + 46u, (ushort)c.V0);
                }
                // Byte 132 equal to 1 selects base+13664, and any other value selects base+13680.
                // The paired table for func_801CDF1C_np3 is base+13880.
                c.S1 = 2149056512u;
                c.S1 = c.S1 + 13680u;
                c.V1 = _m.ReadU8(c.S2 + 132u);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.S1 = 2149056512u;
                    c.S1 = c.S1 + 13664u;
                }
                c.A0 = c.S1;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 13880u;
                c.A2 = 0u;
                c.RA = 2149388544u;
                func_801CDF1C_np3(c, m);
                c.A0 = c.S1;
                c.RA = 2149388552u;
                func_801CDE10_np3(c, m);
                c.A0 = c.S1;
                c.RA = 2149388560u;
                func_801D0A00_np3(c, m);
                c.RA = 2149388568u;
                Dispatcher.Call(c, m, 2149387072u);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 13460u;
                c.RA = 2149388584u;
                polarPlacePartsList_np3(c, m);
                c.V0 = _m.ReadU16(c.S2 + 176u);
                c.V0 = ((int)c.V0 < 2u) ? 1u : 0u;
                if (c.V0 != 0u)
                {
                    c.V0 = 9u;
                    goto L33;
                }
                c.V0 = 9u;
                _m.WriteU32(c.SP + 40u, c.V0);
                c.V1 = (uint)(short)_m.ReadU16(c.S1 + 6u);
                c.A1 = c.SP + 16u;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S2 + c.V0;
                c.A0 = c.S0;
                c.RA = 2149388648u;
                func_801CE04C_np3(c, m);
                c.V0 = _m.ReadU16(c.S0 + 136u);
                if (c.V0 == 0u)
                {
                    goto L33;
                }
                c.V0 = _m.ReadU16(c.S0 + 6u);
                c.V1 = _m.ReadU16(c.SP + 40u);
                c.V0 = c.V0 + c.V1;
                _m.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.V0 = _m.ReadU8(c.S2 + 132u);
                c.V0 = c.V0 ^ 1u;
                _m.WriteU8(c.S2 + 132u, (byte)c.V0);
                c.RA = 2149388704u;
                Dispatcher.Call(c, m, 2149376552u);
                c.A1 = _m.ReadU16(c.S2 + 20u);
                c.A0 = c.S0;
                // Here func_801CE120_np3 is first called with offset 20 inverted. A nonzero result
                // calls func_801CE1E8_np3 with 6 before the normal-side call below.
                c.A1 = c.A1 ^ 1u;
                c.RA = 2149388720u;
                func_801CE120_np3(c, m);
                if (c.V0 != 0u)
                {
                    {
                        c.A0 = 6u;
                        c.RA = 2149388736u;
                        func_801CE1E8_np3(c, m);
                    }
                }
                c.A1 = _m.ReadU16(c.S2 + 20u);
                c.A0 = c.S0;
                c.RA = 2149388748u;
                func_801CE120_np3(c, m);
                // Unlike L5, func_801D0B78_np3 is given S2 here, not the slot in S0.
                c.A0 = c.S2;
                _m.WriteU16(c.S2 + 136u, (ushort)c.V0);
                c.RA = 2149388760u;
                func_801D0B78_np3(c, m);
                if (c.V0 != 0u)
                {
                    goto L20;
                }
                goto L33;
// L7 chooses between base+13616 and base+13640 by byte 132, then branches on sub-step 46: 0, 1, 2
// (L8), 3 (L9), and any other value only runs L11.
L7: ;
                c.S1 = 2149056512u;
                c.S1 = c.S1 + 13640u;
                c.A1 = _m.ReadU8(c.S2 + 132u);
                c.A0 = 1u;
                if (c.A1 == c.A0)
                {
                    c.S1 = 2149056512u;
                    c.S1 = c.S1 + 13616u;
                }
                c.V1 = _m.ReadU16(c.S2 + 46u);
                // 46 is a 16-bit read, so "below 2 and not 1" leaves only 0. The nonzero branch at
                // 471 is never taken on that path.
                if (c.V1 == c.A0)
                {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                }
                else
                {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        if (c.V1 != 0u)
                        {
                            goto L11;
                        }
                    }
                    else
                    {
                        c.V0 = 2u;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = 3u;
                            goto L8;
                        }
                        c.V0 = 3u;
                        if (c.V1 != c.V0)
                        {
                            goto L11;
                        }
                        goto L9;
                    }
                    // Sub-step 0 switches S1 to the base+13496 or base+13528 pair, using the same
                    // byte-132 test, with base+14532 as the second table.
                    c.S1 = 2149056512u;
                    c.S1 = c.S1 + 13528u;
                    if (c.A1 == c.A0)
                    {
                        c.S1 = 2149056512u;
                        c.S1 = c.S1 + 13496u;
                    }
                    c.A0 = c.S1;
                    c.A1 = 2149056512u;
                    c.A1 = c.A1 + 14532u;
                    c.A2 = 0u;
                    c.RA = 2149388920u;
                    func_801CDF1C_np3(c, m);
                    c.A0 = c.S1;
                    c.RA = 2149388928u;
                    func_801CDE10_np3(c, m);
                    c.A0 = c.S1;
                    c.RA = 2149388936u;
                    func_801D0A00_np3(c, m);
                    c.RA = 2149388944u;
                    Dispatcher.Call(c, m, 2149387072u);
                    // When offsets 176 and 180 are both zero, 46 is incremented here and again at
                    // L10, so it goes from 0 to 2 in one pass. Otherwise it goes from 0 to 1.
                    c.V0 = _m.ReadU16(c.S2 + 176u);
                    if (c.V0 == 0u)
                    {
                        c.V0 = _m.ReadU16(c.S2 + 180u);
                        if (c.V0 == 0u)
                        {
                            c.V0 = _m.ReadU16(c.S2 + 46u);
                            c.V0 = c.V0 + 1u;
                            _m.WriteU16(c.S2 + 46u, (ushort)c.V0);
                        }
                    }
                    c.V0 = _m.ReadU16(c.S2 + 46u);
                    c.V0 = c.V0 + 1u;
                    goto L10;
                }
                // Sub-step 1 runs the helper chain with base+14080. It advances to 2 only once
                // both 176 and 180 read zero.
                c.A0 = c.S1;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 14080u;
                c.A2 = 0u;
                c.RA = 2149389024u;
                func_801CDF1C_np3(c, m);
                c.A0 = c.S1;
                c.RA = 2149389032u;
                func_801CDE10_np3(c, m);
                c.A0 = c.S1;
                c.RA = 2149389040u;
                func_801D0A00_np3(c, m);
                c.RA = 2149389048u;
                Dispatcher.Call(c, m, 2149387072u);
                c.V0 = _m.ReadU16(c.S2 + 180u);
                if (c.V0 != 0u)
                {
                    goto L11;
                }
                c.V0 = _m.ReadU16(c.S2 + 176u);
                if (c.V0 != 0u)
                {
                    goto L11;
                }
                c.V0 = _m.ReadU16(c.S2 + 46u);
                c.V0 = c.V0 + 1u;
                goto L10;
// L8, sub-step 2, sets the words at offsets 8 and 12 once, then falls into L9 in the same pass.
L8: ;
                c.V0 = _m.ReadU16(c.S2 + 20u);
                if (c.V0 != 0u)
                {
                    c.V0 = 131072u;
                }
                else
                {
                    c.V0 = 131072u;
                    c.V0 = 4294770688u;
                }
                // Offset 20 nonzero gives 131072 | 32768 = 163840. Offset 20 zero gives 4294770688
                // | 32768 = 4294803456, which is −163840 as a signed word.
                c.V0 = c.V0 | 32768u;
                _m.WriteU32(c.S2 + 8u, c.V0);
                c.V0 = 4294901760u;
                // Offset 12 starts at 4294901760, which is −65536 signed, before sub-step 46 is
                // advanced to 3.
                _m.WriteU32(c.S2 + 12u, c.V0);
                c.RA = 2149389132u;
                Dispatcher.Call(c, m, 2149376552u);
                c.V0 = _m.ReadU16(c.S2 + 46u);
                c.V0 = c.V0 + 1u;
                _m.WriteU16(c.S2 + 46u, (ushort)c.V0);
// L9, sub-step 3, calls MoveEntity_np3, then adds 5632 to offset 12 on each pass. From −65536, it
// first becomes positive on the 12th pass (−65536 + 12 × 5632 = 2048).
L9: ;
                c.RA = 2149389156u;
                MoveEntity_np3(c, m);
                c.A0 = c.S1;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 14112u;
                c.V0 = _m.ReadU32(c.S2 + 12u);
                c.A2 = 0u;
                c.V0 = c.V0 + 5632u;
                _m.WriteU32(c.S2 + 12u, c.V0);
                c.RA = 2149389188u;
                func_801CDF1C_np3(c, m);
                c.A0 = c.S1;
                c.RA = 2149389196u;
                func_801CDE10_np3(c, m);
                c.A0 = c.S1;
                c.RA = 2149389204u;
                // This path calls func_801CE3FC_np3 where the other chains call func_801D0A00_np3.
                func_801CE3FC_np3(c, m);
                c.RA = 2149389212u;
                Dispatcher.Call(c, m, 2149387072u);
                c.A1 = c.SP + 16u;
                c.V1 = (uint)(short)_m.ReadU16(c.S1 + 6u);
                c.V0 = 9u;
                _m.WriteU32(c.SP + 40u, c.V0);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S2 + c.V0;
                c.A0 = c.S0;
                c.RA = 2149389260u;
                func_801CE04C_np3(c, m);
                // As in L5, the slot named by the table's +6 halfword must have a nonzero offset
                // 136 before the sound, the offset-6 increase and the byte-132 toggle happen.
                c.V0 = _m.ReadU16(c.S0 + 136u);
                if (c.V0 == 0u)
                {
                    goto L11;
                }
                c.A0 = 1608u;
                c.RA = 2149389284u;
                PlaySfxPositional_np3(c, m);
                c.V0 = _m.ReadU16(c.S0 + 6u);
                c.V1 = _m.ReadU16(c.SP + 40u);
                c.V0 = c.V0 + c.V1;
                _m.WriteU16(c.S0 + 6u, (ushort)c.V0);
                c.V0 = _m.ReadU8(c.S2 + 132u);
                c.V0 = c.V0 ^ 1u;
                _m.WriteU8(c.S2 + 132u, (byte)c.V0);
                c.RA = 2149389324u;
                Dispatcher.Call(c, m, 2149376552u);
                c.A1 = _m.ReadU16(c.S2 + 20u);
                c.A0 = c.S0;
                c.RA = 2149389336u;
                func_801CE120_np3(c, m);
                c.A0 = c.S0;
                _m.WriteU16(c.S2 + 136u, (ushort)c.V0);
                c.RA = 2149389348u;
                func_801D0B78_np3(c, m);
                // A nonzero result goes to func_801CE1E8_np3 and 46 is left at 3. A zero result
                // stores 1 in 46 through L10, which sends the next pass back to sub-step 1.
                if (c.V0 != 0u)
                {
                    {
                        c.A0 = c.V0;
                        c.RA = 2149389364u;
                        func_801CE1E8_np3(c, m);
                    }
                    goto L11;
                }
                c.V0 = 1u;
// L10 is the shared store of the new sub-step value in V0 into offset 46.
L10: ;
                _m.WriteU16(c.S2 + 46u, (ushort)c.V0);
// L11 runs polarPlacePartsList_np3 on the base+13460 list, then ends at L33.
L11: ;
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 13460u;
                c.RA = 2149389396u;
                polarPlacePartsList_np3(c, m);
                goto L33;
// L12 chooses between base+13496 and base+13528, with S0 = 1 used as a constant for the
// comparisons below. Sub-steps 0, 1, 2 and 3 are handled, and any other value ends at L33.
L12: ;
                c.S1 = 2149056512u;
                c.S1 = c.S1 + 13528u;
                c.V0 = _m.ReadU8(c.S2 + 132u);
                c.S0 = 1u;
                if (c.V0 == c.S0)
                {
                    c.S1 = 2149056512u;
                    c.S1 = c.S1 + 13496u;
                }
                c.V1 = _m.ReadU16(c.S2 + 46u);
                if (c.V1 == c.S0)
                {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                }
                else
                {
                    c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
                    if (c.V0 != 0u)
                    {
                        if (c.V1 == 0u)
                        {
                            c.V0 = 1u;
                            goto L13;
                        }
                        c.V0 = 1u;
                        goto L33;
                    }
                    c.V0 = 2u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 3u;
                        goto L14;
                    }
                    c.V0 = 3u;
                    if (c.V1 == c.V0)
                    {
                        c.A0 = c.S1;
                        goto L15;
                    }
                    c.A0 = c.S1;
                    goto L33;
// L13, sub-step 0, sets byte 141 of slots 15 and 16 (2961 = 2820 + 141, 3149 = 3008 + 141) to 1,
// clears S2's byte 141, advances 46 to 1, and continues into the sub-step-1 chain.
L13: ;
                    c.V1 = _m.ReadU16(c.S2 + 46u);
                    _m.WriteU8(c.S2 + 2961u, (byte)c.V0);
                    _m.WriteU8(c.S2 + 3149u, (byte)c.V0);
                    _m.WriteU8(c.S2 + 141u, (byte)0);
                    c.V1 = c.V1 + 1u;
                    _m.WriteU16(c.S2 + 46u, (ushort)c.V1);
                }
                // This chain uses base+14444 and has no Dispatcher.Call between func_801D0A00_np3
                // and the parts placement.
                c.A0 = c.S1;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 14444u;
                c.A2 = 0u;
                c.RA = 2149389548u;
                func_801CDF1C_np3(c, m);
                c.A0 = c.S1;
                c.RA = 2149389556u;
                func_801CDE10_np3(c, m);
                c.A0 = c.S1;
                c.RA = 2149389564u;
                func_801D0A00_np3(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 13460u;
                c.RA = 2149389580u;
                polarPlacePartsList_np3(c, m);
                // 3080 is slot 16's byte 72. If it is nonzero, S2's byte 141 is set, and that flag
                // later chooses the next sub-step.
                c.V0 = _m.ReadU8(c.S2 + 3080u);
                if (c.V0 == 0u)
                {
                    c.V0 = 1u;
                }
                else
                {
                    c.V0 = 1u;
                    _m.WriteU8(c.S2 + 141u, (byte)c.V0);
                }
                c.V0 = _m.ReadU16(c.S2 + 176u);
                if (c.V0 != 0u)
                {
                    goto L33;
                }
                c.V0 = _m.ReadU16(c.S2 + 180u);
                if (c.V0 != 0u)
                {
                    goto L33;
                }
                // Once 176 and 180 are both zero, 46 becomes 3 if byte 141 is set and 2 otherwise.
                c.V0 = _m.ReadU8(c.S2 + 141u);
                if (c.V0 == 0u)
                {
                    c.V0 = 3u;
                }
                else
                {
                    c.V0 = 3u;
                    _m.WriteU16(c.S2 + 46u, (ushort)c.V0);
                    goto L33;
                }
                c.V0 = 2u;
                _m.WriteU16(c.S2 + 46u, (ushort)c.V0);
                goto L33;
// L14, sub-step 2, uses base+14492. The sound with 1646 plays only on a pass where 176 equals 1
// and 180 is 0.
L14: ;
                c.A0 = c.S1;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 14492u;
                c.A2 = 0u;
                c.RA = 2149389688u;
                func_801CDF1C_np3(c, m);
                c.A0 = c.S1;
                c.RA = 2149389696u;
                func_801CDE10_np3(c, m);
                c.A0 = c.S1;
                c.RA = 2149389704u;
                func_801D0A00_np3(c, m);
                c.V0 = _m.ReadU16(c.S2 + 176u);
                if (c.V0 == c.S0)
                {
                    c.V0 = _m.ReadU16(c.S2 + 180u);
                    if (c.V0 == 0u)
                    {
                        c.A0 = 1646u;
                        c.RA = 2149389744u;
                        PlaySfxPositional_np3(c, m);
                    }
                }
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 13460u;
                c.RA = 2149389760u;
                polarPlacePartsList_np3(c, m);
                c.V0 = _m.ReadU16(c.S2 + 176u);
                if (c.V0 != 0u)
                {
                    goto L33;
                }
                c.V0 = _m.ReadU16(c.S2 + 180u);
                if (c.V0 != 0u)
                {
                    goto L33;
                }
                // When both counters are zero, byte 141 of slots 15 and 16 is cleared, and L30
                // advances 46 from 2 to 3.
                c.V0 = _m.ReadU16(c.S2 + 46u);
                _m.WriteU8(c.S2 + 2961u, (byte)0);
                _m.WriteU8(c.S2 + 3149u, (byte)0);
                goto L30;
// L15 relies on A0 having been set to S1 before the jump. It uses base+13736 as the second table.
L15: ;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 13736u;
                c.A2 = 0u;
                c.RA = 2149389824u;
                func_801CDF1C_np3(c, m);
                c.A0 = c.S1;
                c.RA = 2149389832u;
                func_801CDE10_np3(c, m);
                c.A0 = c.S1;
                c.RA = 2149389840u;
                func_801D0A00_np3(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 13460u;
                c.RA = 2149389856u;
                polarPlacePartsList_np3(c, m);
                c.V0 = _m.ReadU16(c.S2 + 176u);
                if (c.V0 != 0u)
                {
                    goto L33;
                }
                c.V0 = _m.ReadU16(c.S2 + 180u);
                if (c.V0 != 0u)
                {
                    c.A0 = c.S2;
                    goto L33;
                }
                c.A0 = c.S2;
// L16 is the shared ending: func_801D0B78_np3 on S2. A nonzero result goes through L20, and zero
// calls func_801CE1E8_np3 with 5 through L21.
L16: ;
                Interrupts.Poll(c, m);
                c.RA = 2149389896u;
                func_801D0B78_np3(c, m);
                if (c.V0 != 0u)
                {
                    goto L20;
                }
                goto L21;
// L17 plays sound 1870 and advances 46 only while 46 is 0. The table pair is base+13560 /
// base+13588, with base+14644.
L17: ;
                c.V0 = _m.ReadU16(c.S2 + 46u);
                if (c.V0 == 0u)
                {
                    c.A0 = 1870u;
                    c.RA = 2149389936u;
                    PlaySfxPositional_np3(c, m);
                    c.V0 = _m.ReadU16(c.S2 + 46u);
                    c.V0 = c.V0 + 1u;
                    _m.WriteU16(c.S2 + 46u, (ushort)c.V0);
                }
                c.S1 = 2149056512u;
                c.S1 = c.S1 + 13588u;
                c.V1 = _m.ReadU8(c.S2 + 132u);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.S1 = 2149056512u;
                    c.S1 = c.S1 + 13560u;
                }
                c.A0 = c.S1;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 14644u;
                c.A2 = 0u;
                c.RA = 2149390004u;
                func_801CDF1C_np3(c, m);
                c.A0 = c.S1;
                c.RA = 2149390012u;
                func_801CDE10_np3(c, m);
                c.A0 = c.S1;
                c.RA = 2149390020u;
                func_801D0A00_np3(c, m);
                c.RA = 2149390028u;
                Dispatcher.Call(c, m, 2149387072u);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 13460u;
                c.RA = 2149390044u;
                polarPlacePartsList_np3(c, m);
                // The table's +10 halfword names a slot whose byte 141 is set to 1 on every pass,
                // then cleared again before L16 once both counters are zero.
                c.V1 = (uint)(short)_m.ReadU16(c.S1 + 10u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S2 + c.V0;
                c.V0 = 1u;
                _m.WriteU8(c.S0 + 141u, (byte)c.V0);
                c.V0 = _m.ReadU16(c.S2 + 176u);
                if (c.V0 != 0u)
                {
                    goto L33;
                }
                c.V0 = _m.ReadU16(c.S2 + 180u);
                if (c.V0 != 0u)
                {
                    c.A0 = c.S2;
                    goto L33;
                }
                c.A0 = c.S2;
                c.V1 = (uint)(short)_m.ReadU16(c.S1 + 10u);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 4;
                c.V0 = c.V0 - c.V1;
                c.V0 = c.V0 << 2;
                c.S0 = c.S2 + c.V0;
                _m.WriteU8(c.S0 + 141u, (byte)0);
                goto L16;
// L18 uses base+13616 / base+13640 with base+14176, and checks only offset 180 before finishing.
L18: ;
                c.S1 = 2149056512u;
                c.S1 = c.S1 + 13640u;
                c.V1 = _m.ReadU8(c.S2 + 132u);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.S1 = 2149056512u;
                    c.S1 = c.S1 + 13616u;
                }
                c.A0 = c.S1;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 14176u;
                c.A2 = 0u;
                c.RA = 2149390208u;
                func_801CDF1C_np3(c, m);
                c.A0 = c.S1;
                c.RA = 2149390216u;
                func_801CDE10_np3(c, m);
                c.A0 = c.S1;
                c.RA = 2149390224u;
                func_801D0A00_np3(c, m);
                c.RA = 2149390232u;
                Dispatcher.Call(c, m, 2149387072u);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 13460u;
                c.RA = 2149390248u;
                polarPlacePartsList_np3(c, m);
                c.V0 = _m.ReadU16(c.S2 + 180u);
                if (c.V0 != 0u)
                {
                    c.A0 = c.S2;
                    goto L33;
                }
                c.A0 = c.S2;
                // Before L16, S2's offset 136 is cleared and bit 0 of offset 20 is flipped.
                c.V0 = _m.ReadU16(c.S2 + 20u);
                _m.WriteU16(c.S2 + 136u, (ushort)0);
                c.V0 = c.V0 ^ 1u;
                _m.WriteU16(c.S2 + 20u, (ushort)c.V0);
                goto L16;
// L19 mirrors L17's first-pass sound (1871 here), with the table pair base+13496 / base+13528 and
// base+14736. Both counters zero leads to func_801D0B78_np3 on S2.
L19: ;
                c.V0 = _m.ReadU16(c.S2 + 46u);
                if (c.V0 == 0u)
                {
                    c.A0 = 1871u;
                    c.RA = 2149390308u;
                    PlaySfxPositional_np3(c, m);
                    c.V0 = _m.ReadU16(c.S2 + 46u);
                    c.V0 = c.V0 + 1u;
                    _m.WriteU16(c.S2 + 46u, (ushort)c.V0);
                }
                c.S1 = 2149056512u;
                c.S1 = c.S1 + 13528u;
                c.V1 = _m.ReadU8(c.S2 + 132u);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.S1 = 2149056512u;
                    c.S1 = c.S1 + 13496u;
                }
                c.A0 = c.S1;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 14736u;
                c.A2 = 0u;
                c.RA = 2149390376u;
                func_801CDF1C_np3(c, m);
                c.A0 = c.S1;
                c.RA = 2149390384u;
                func_801CDE10_np3(c, m);
                c.A0 = c.S1;
                c.RA = 2149390392u;
                func_801D0A00_np3(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 13460u;
                c.RA = 2149390408u;
                polarPlacePartsList_np3(c, m);
                c.V0 = _m.ReadU16(c.S2 + 176u);
                if (c.V0 != 0u)
                {
                    goto L33;
                }
                c.V0 = _m.ReadU16(c.S2 + 180u);
                if (c.V0 != 0u)
                {
                    goto L33;
                }
                c.A0 = c.S2;
                c.RA = 2149390448u;
                func_801D0B78_np3(c, m);
                if (c.V0 == 0u)
                {
                    goto L21;
                }
// L20 passes the preceding helper result in V0 unchanged to func_801CE1E8_np3.
L20: ;
                c.A0 = c.V0;
                c.RA = 2149390464u;
                func_801CE1E8_np3(c, m);
                goto L33;
// L21 is the fixed fallback that calls func_801CE1E8_np3 with 5.
L21: ;
                c.A0 = 5u;
                c.RA = 2149390480u;
                func_801CE1E8_np3(c, m);
                goto L33;
// L22 dispatches a second time on sub-step 46. Values 6 and above go straight to L33.
L22: ;
                c.V1 = _m.ReadU16(c.S2 + 46u);
                c.V0 = ((int)c.V1 < 6u) ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 << 2;
                    goto L33;
                }
                c.V0 = c.V1 << 2;
                c.At = 2149253120u;
                c.At = c.At + c.V0;
                // The sub-step table entry is read from the same table base + 9292 + 46 × 4. For
                // example, sub-step 2 reads the entry 8 bytes past 9292.
                c.V0 = _m.ReadU32(c.At + 9292u);
                or0_s = c.V0;
                if (or0_s <= 2149390768u)
                {
                    if (or0_s == 2149390532u)
                    {
                        goto L23;
                    }
                    if (or0_s == 2149390616u)
                    {
                        goto L26;
                    }
                    if (or0_s == 2149390768u)
                    {
                        goto L27;
                    }
                }
                else
                {
                    if (or0_s == 2149390896u)
                    {
                        goto L28;
                    }
                    if (or0_s == 2149390944u)
                    {
                        goto L31;
                    }
                    if (or0_s == 2149391048u)
                    {
                        goto L32;
                    }
                }
                // A sub-step entry matching no label is passed to Dispatcher.Call, and the method
                // returns without L33 or L36, as in the top-level dispatch.
                Dispatcher.Call(c, m, c.V0);
                return;
// L23 walks the base+13460 list of halfword slot indices (2 bytes each, ending at 0) and clears
// offset 60 of every listed slot.
L23: ;
                c.S1 = 2149056512u;
                c.S1 = c.S1 + 13460u;
                goto L25;
L24: ;
                Interrupts.Poll(c, m);
                // The index sits in the upper half of V0 from the previous shift, so the
                // arithmetic shift right by 16 gives the sign-extended index before the multiply
                // by 188.
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 4;
                c.V1 = c.V1 - c.V0;
                c.V1 = c.V1 << 2;
                c.S0 = c.S2 + c.V1;
                c.S1 = c.S1 + 2u;
                _m.WriteU16(c.S0 + 60u, (ushort)0);
L25: ;
                c.V0 = (uint)(short)_m.ReadU16(c.S1);
                c.V1 = _m.ReadU16(c.S1);
                if (c.V0 != 0u)
                {
                    c.V0 = c.V1 << 16;
                    goto L24;
                }
                // S2's own offset 60 is cleared too, 46 advances, and control falls into L26 in
                // the same pass.
                c.V0 = c.V1 << 16;
                c.V0 = _m.ReadU16(c.S2 + 46u);
                _m.WriteU16(c.S2 + 60u, (ushort)0);
                c.V0 = c.V0 + 1u;
                _m.WriteU16(c.S2 + 46u, (ushort)c.V0);
// L26 uses base+13496 / base+13528 with base+14884. The sound with 1606 plays on a pass where 176
// equals 3 and 180 is 0.
L26: ;
                c.S1 = 2149056512u;
                c.S1 = c.S1 + 13528u;
                c.V1 = _m.ReadU8(c.S2 + 132u);
                c.V0 = 1u;
                if (c.V1 == c.V0)
                {
                    c.S1 = 2149056512u;
                    c.S1 = c.S1 + 13496u;
                }
                c.A0 = c.S1;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 14884u;
                c.A2 = 0u;
                c.RA = 2149390668u;
                func_801CDF1C_np3(c, m);
                c.A0 = c.S1;
                c.RA = 2149390676u;
                func_801CDE10_np3(c, m);
                c.A0 = c.S1;
                c.RA = 2149390684u;
                func_801D0A00_np3(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 13460u;
                c.RA = 2149390700u;
                polarPlacePartsList_np3(c, m);
                c.V1 = _m.ReadU16(c.S2 + 176u);
                c.V0 = 3u;
                if (c.V1 == c.V0)
                {
                    c.V0 = _m.ReadU16(c.S2 + 180u);
                    if (c.V0 == 0u)
                    {
                        c.A0 = 1606u;
                        c.RA = 2149390740u;
                        PlaySfxPositional_np3(c, m);
                    }
                }
                // 46 advances only once 176 and 180 are both zero, with the check on 180 made at
                // L29.
                c.V0 = _m.ReadU16(c.S2 + 176u);
                if (c.V0 != 0u)
                {
                    goto L33;
                }
                c.V0 = _m.ReadU16(c.S2 + 180u);
                goto L29;
// L27 uses a fixed table at base+13696 with base+14924, and calls polarPlacePartsWithAngvel_np3 in
// place of the func_801CDE10_np3 / func_801D0A00_np3 pair.
L27: ;
                c.S1 = 2149056512u;
                c.S1 = c.S1 + 13696u;
                c.A0 = c.S1;
                c.A1 = 2149056512u;
                c.A1 = c.A1 + 14924u;
                c.A2 = 0u;
                c.RA = 2149390796u;
                func_801CDF1C_np3(c, m);
                c.A0 = c.S1;
                c.RA = 2149390804u;
                polarPlacePartsWithAngvel_np3(c, m);
                c.A0 = 2149056512u;
                c.A0 = c.A0 + 13460u;
                c.RA = 2149390820u;
                polarPlacePartsList_np3(c, m);
                c.V0 = _m.ReadU16(c.S2 + 176u);
                if (c.V0 != 0u)
                {
                    goto L33;
                }
                c.V0 = _m.ReadU16(c.S2 + 180u);
                if (c.V0 != 0u)
                {
                    goto L33;
                }
                c.A0 = 1573u;
                c.RA = 2149390860u;
                PlaySfxPositional_np3(c, m);
                c.V0 = 1u;
                // These offsets are slot 15's byte 140 (2960 = 2820 + 140) and its offsets 156 and
                // 30. The byte is set to 1 and both halfwords to 1024.
                _m.WriteU8(c.S2 + 2960u, (byte)c.V0);
                c.V0 = 1024u;
                _m.WriteU16(c.S2 + 2976u, (ushort)c.V0);
                _m.WriteU16(c.S2 + 2850u, (ushort)c.V0);
                c.V0 = _m.ReadU16(c.S2 + 46u);
                c.V1 = 32u;
                // Offset 128 is loaded with 32 for the countdown in L28, and L30 advances 46.
                _m.WriteU16(c.S2 + 128u, (ushort)c.V1);
                goto L30;
// L28 decrements offset 128 and tests only its low 16 bits. Starting from 32, it reaches 0 on the
// 32nd pass, and only then does 46 advance.
L28: ;
                c.V0 = _m.ReadU16(c.S2 + 128u);
                c.V0 = c.V0 - 1u;
                _m.WriteU16(c.S2 + 128u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
// L29 is shared: a nonzero V0 ends the pass at L33, and zero reloads 46 for L30.
L29: ;
                if (c.V0 != 0u)
                {
                    goto L33;
                }
                c.V0 = _m.ReadU16(c.S2 + 46u);
// L30 writes 46 + 1 back to offset 46, then finishes at L33.
L30: ;
                c.V0 = c.V0 + 1u;
                _m.WriteU16(c.S2 + 46u, (ushort)c.V0);
                goto L33;
// L31 sets offset 44 to 24 and offset 46 to 0 in every slot listed at base+13460, then starts a
// 64-pass countdown in offset 128.
L31: ;
                c.S1 = 2149056512u;
                c.S1 = c.S1 + 13460u;
                c.V0 = (uint)(short)_m.ReadU16(c.S1);
                c.V1 = _m.ReadU16(c.S1);
                if (c.V0 == 0u)
                {
                    c.V0 = c.V1 << 16;
                }
                else
                {
                    c.V0 = c.V1 << 16;
                    c.A0 = 24u;
                    while (true)
                    {
                        Interrupts.Poll(c, m);
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 4;
                        c.V1 = c.V1 - c.V0;
                        c.V1 = c.V1 << 2;
                        c.S0 = c.S2 + c.V1;
                        c.S1 = c.S1 + 2u;
                        _m.WriteU16(c.S0 + 44u, (ushort)c.A0);
                        _m.WriteU16(c.S0 + 46u, (ushort)0);
                        c.V0 = (uint)(short)_m.ReadU16(c.S1);
                        c.V1 = _m.ReadU16(c.S1);
                        if (c.V0 == 0u)
                        {
                            break;
                        }
                        c.V0 = c.V1 << 16;
                    }
                    c.V0 = c.V1 << 16;
                }
                c.V0 = _m.ReadU16(c.S2 + 46u);
                c.V1 = 64u;
                _m.WriteU16(c.S2 + 128u, (ushort)c.V1);
                c.V0 = c.V0 + 1u;
                _m.WriteU16(c.S2 + 46u, (ushort)c.V0);
// L32 is the only path that never reaches L33, so on these passes the list slots are not updated
// and the two global words are not written.
L32: ;
                // Sound runs only when the low three bits of a global word are all zero. For a
                // word that increases by one each pass, that is one pass in eight.
                c.V0 = 2147745792u;
                c.V0 = _m.ReadU32(c.V0 - 13928u);
                c.V0 = c.V0 & 7u;
                if (c.V0 == 0u)
                {
                    c.RA = 2149391080u;
                    // Bit 0 of the fixed Dispatcher.Call target's result picks the sound: 1627
                    // when it is set, 1623 when it is clear.
                    Dispatcher.Call(c, m, 2149290172u);
                    c.V0 = c.V0 & 1u;
                    if (c.V0 == 0u)
                    {
                        c.A0 = 1623u;
                    }
                    else
                    {
                        c.A0 = 1623u;
                        c.A0 = 1627u;
                    }
                    c.RA = 2149391104u;
                    PlaySfxPositional_np3(c, m);
                }
                // Offset 128 is decremented with a 16-bit zero test. From 64, the 64th pass
                // reaches 0 and calls DestroyEntity_np3 on S2. Earlier passes jump directly to
                // L36.
                c.V0 = _m.ReadU16(c.S2 + 128u);
                c.V0 = c.V0 - 1u;
                _m.WriteU16(c.S2 + 128u, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0u)
                {
                    goto L36;
                }
                c.A0 = c.S2;
                c.RA = 2149391140u;
                DestroyEntity_np3(c, m);
                goto L36;
            }
// L33 walks the base+13460 slot list. For each slot it clears byte 168 and copies S2's offset 20
// into the slot's offset 20.
L33: ;
            c.S1 = 2149056512u;
            c.S1 = c.S1 + 13460u;
            goto L35;
L34: ;
            Interrupts.Poll(c, m);
            // The list halfword is sign-extended before the 188-byte slot multiply. For example,
            // index 4 addresses S2 + 752.
            c.V1 = c.V1 << 16;
            c.V1 = (uint)((int)c.V1 >> 16);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 4;
            c.V0 = c.V0 - c.V1;
            c.V0 = c.V0 << 2;
            c.S0 = c.S2 + c.V0;
            c.V0 = _m.ReadU16(c.S2 + 20u);
            c.S1 = c.S1 + 2u;
            _m.WriteU8(c.S0 + 168u, (byte)0);
            _m.WriteU16(c.S0 + 20u, (ushort)c.V0);
L35: ;
            c.V0 = (uint)(short)_m.ReadU16(c.S1);
            c.V1 = _m.ReadU16(c.S1);
            if (c.V0 != 0u)
            {
                goto L34;
            }
            // Offsets 176 and 180 are zero-extended and stored as full words at two fixed global
            // addresses, 8 bytes apart.
            c.V0 = _m.ReadU16(c.S2 + 176u);
            c.At = 2147942400u;
            _m.WriteU32(c.At - 15480u, c.V0);
            c.V0 = _m.ReadU16(c.S2 + 180u);
            c.At = 2147942400u;
            _m.WriteU32(c.At - 15472u, c.V0);
// L36 restores RA and S0–S4 from the frame saved at entry and releases the 144 bytes.
L36: ;
            c.RA = _m.ReadU32(c.SP + 140u);
            c.S4 = _m.ReadU32(c.SP + 136u);
            c.S3 = _m.ReadU32(c.SP + 132u);
            c.S2 = _m.ReadU32(c.SP + 128u);
            c.S1 = _m.ReadU32(c.SP + 124u);
            c.S0 = _m.ReadU32(c.SP + 120u);
            c.SP = c.SP + 144u;
        }
    }
}
