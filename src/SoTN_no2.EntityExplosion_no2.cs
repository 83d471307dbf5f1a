/*
 * Three entity routines that work on a CpuContext register set and PSMemory, each taking the
 * entity address in A0, keeping it in S0, and saving registers in a frame carved from SP that is
 * restored before returning. EntityExplosion_no2 sets an entity up on its first call from a table
 * keyed by the low nibble of the halfword at +48. On later calls it adds the word at +12 to the
 * word at +4 and runs a per-parameter routine, destroying the entity when that routine returns
 * zero. EntityEquipItemDrop_no2 is a step machine on the halfword at +44 whose handlers reserve
 * one of 32 halfword slots and a 52-byte record, fall until a collision probe reports ground,
 * count the byte at +128 down, and destroy the entity. BlinkItem_no2 rewrites that same 52-byte
 * record, found through the index at +100, as a 14-unit square around the entity's +2/+6
 * halfwords.
 */
namespace Recompiled;

public static partial class SoTN_no2
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityExplosion_no2(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        // All reads and writes go through the concrete PSMemory; the cast throws if m is any other
        // IMemory.
        var memory = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Opens a 24-byte frame: S0 at SP+16 and RA at SP+20 are saved here and reloaded at the
        // end, so the calls below may clobber both.
        c.SP -= 24;
        memory.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 20u, c.RA);
        // A zero halfword at +44 marks an entity that has not been set up yet; any nonzero value
        // takes the per-call update branch instead.
        c.V0 = memory.ReadU16(c.S0 + 44u);
        if (c.V0 == 0u)
        {
            // InitializeEntity_no2 receives the fixed address 2149056512 + 2104 in A0; RA is
            // loaded with a return address before each call here.
            c.A0 = 2149056512u;
            c.A0 += 2104;
            c.RA = 2149309936u;

            InitializeEntity_no2(c, m);
            // These stores come after InitializeEntity_no2, so they overwrite anything it left at
            // +80, +82 and +84.
            c.V0 = 2u;
            memory.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S0 + 48u);
            c.V1 = 48u;
            memory.WriteU16(c.S0 + 80u, (ushort)0);
            memory.WriteU16(c.S0 + 82u, (ushort)0);
            // Bits 4–7 of the +48 halfword pick the byte at +24: zero leaves 48, nonzero writes
            // 33173 to +22 and replaces +24 with 16. Example: +48 = 0x0213 has bits 4–7 equal to
            // 1, giving +22 = 33173 and +24 = 16.
            c.V0 &= 240u;
            if (c.V0 == 0u)
            {
                memory.WriteU8(c.S0 + 24u, (byte)c.V1);
            }
            else
            {
                memory.WriteU8(c.S0 + 24u, (byte)c.V1);
                c.V0 = 33173u;
                memory.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = 16u;
                memory.WriteU8(c.S0 + 24u, (byte)c.V0);
            }
            c.V0 = memory.ReadU16(c.S0 + 48u);
            // A nonzero high byte of +48 is stored at +36 (2 for 0x0213); a zero high byte leaves
            // +36 untouched.
            c.V0 &= 65280u;
            if (c.V0 == 0u)
            {
                c.V0 >>= 8;
            }
            else
            {
                c.V0 >>= 8;
                memory.WriteU16(c.S0 + 36u, (ushort)c.V0);
            }
            // +48 is cut down to its low nibble, so the per-call branch later indexes its routine
            // table with 0–15 only.
            c.V0 = memory.ReadU16(c.S0 + 48u);
            c.V0 &= 15u;
            memory.WriteU16(c.S0 + 48u, (ushort)c.V0);
            c.V0 = memory.ReadU16(c.S0 + 48u);
            // The nibble times 4 selects a word from the table at 2149056512 + 6236; nibble 3
            // reads the word at offset 6248, which is copied to +12 and added to +4 on every later
            // call.
            c.V0 <<= 2;
            c.At = 2149056512u;
            c.At += c.V0;
            c.V0 = memory.ReadU32(c.At + 6236u);
            memory.WriteU32(c.S0 + 12u, c.V0);
        }
        else
        {
            // Per-call update: the word at +12 is added to the word at +4 with 32-bit wraparound,
            // then the nibble in +48 picks a routine address from the table at 2149056512 + 6408,
            // which is called with the entity in A1.
            c.V0 = memory.ReadU32(c.S0 + 4u);
            c.A0 = memory.ReadU32(c.S0 + 12u);
            c.V1 = memory.ReadU16(c.S0 + 48u);
            c.V0 += c.A0;
            c.V1 <<= 2;
            memory.WriteU32(c.S0 + 4u, c.V0);
            c.At = 2149056512u;
            c.At += c.V1;
            c.A0 = memory.ReadU32(c.At + 6408u);
            c.A1 = c.S0;
            c.RA = 2149310104u;
            ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149301340u);

            // A zero result from that routine ends the explosion through DestroyEntity_no2; any
            // nonzero result keeps the entity for the next call.
            if (c.V0 == 0u)
            {
                c.A0 = c.S0;
                c.RA = 2149310120u;
                DestroyEntity_no2(c, m);
            }
        }

        // Restores RA and S0 and releases the frame, so callers see S0 unchanged.
        c.RA = memory.ReadU32(c.SP + 20u);
        c.S0 = memory.ReadU32(c.SP + 16u);
        c.SP += 24;
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BlinkItem_no2(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var memory = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Expects the entity in A0 and flags in A1, of which only bit 1 is used. The halfwords at
        // +2 and +6 are read unsigned and the ±7 results are truncated to 16 bits on store, so 3 -
        // 7 is written as 65532.
        c.A2 = memory.ReadU16(c.A0 + 2u);
        c.V1 = memory.ReadU32(c.A0 + 100u);
        c.A3 = (uint)((int)c.A2 - 7);
        c.A2 = (uint)((int)c.A2 + 7);
        // The index at +100 is scaled by 52 with shifts and adds: ((i*3)<<2 + i)<<2 = 52i. Index 2
        // gives 104, so the record starts at 2148007936 + 28652 + 104.
        c.V0 = c.V1 << 1;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V0 += c.V1;
        c.V0 <<= 2;
        c.V1 = 2148007936u;
        c.V1 += 28652u;
        c.T0 = c.V0 + c.V1;
        // The record holds four 12-byte groups at +8, +20, +32 and +44, each starting with a
        // halfword pair: (a-7, b-7), (a+7, b-7), (a-7, b+7), (a+7, b+7), where a is +2 and b is
        // +6. With a = 100 and b = 50 the corners span 93..107 by 43..57.
        memory.WriteU16(c.T0 + 32u, (ushort)c.A3);
        memory.WriteU16(c.T0 + 8u, (ushort)c.A3);
        memory.WriteU16(c.T0 + 44u, (ushort)c.A2);
        memory.WriteU16(c.T0 + 20u, (ushort)c.A2);
        c.V0 = memory.ReadU16(c.A0 + 6u);
        c.A1 &= 2u;
        c.V1 = (uint)((int)c.V0 - 7);
        c.V0 = (uint)((int)c.V0 + 7);
        memory.WriteU16(c.T0 + 22u, (ushort)c.V1);
        memory.WriteU16(c.T0 + 10u, (ushort)c.V1);
        memory.WriteU16(c.T0 + 46u, (ushort)c.V0);
        // Bit 1 of A1 chooses the byte value: clear gives 128, set gives 255; +34 is stored on
        // both paths.
        if (c.A1 == 0u)
        {
            memory.WriteU16(c.T0 + 34u, (ushort)c.V0);
            c.V0 = 128u;
        }
        else
        {
            memory.WriteU16(c.T0 + 34u, (ushort)c.V0);
            c.V0 = 255u;
        }
        // The value fills three bytes at the start of each group (+4..+6, +16..+18, +28..+30,
        // +40..+42), so toggling bit 1 of A1 between calls flips all twelve bytes between 128 and
        // 255.
        memory.WriteU8(c.T0 + 42u, (byte)c.V0);
        memory.WriteU8(c.T0 + 30u, (byte)c.V0);
        memory.WriteU8(c.T0 + 18u, (byte)c.V0);
        memory.WriteU8(c.T0 + 6u, (byte)c.V0);
        memory.WriteU8(c.T0 + 41u, (byte)c.V0);
        memory.WriteU8(c.T0 + 29u, (byte)c.V0);
        memory.WriteU8(c.T0 + 17u, (byte)c.V0);
        memory.WriteU8(c.T0 + 5u, (byte)c.V0);
        memory.WriteU8(c.T0 + 40u, (byte)c.V0);
        memory.WriteU8(c.T0 + 28u, (byte)c.V0);
        memory.WriteU8(c.T0 + 16u, (byte)c.V0);
        memory.WriteU8(c.T0 + 4u, (byte)c.V0);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityEquipItemDrop_no2(ZalriVel.Runtime.Context.CpuContext c, ZalriVel.Runtime.Memory.IMemory m)
    {
        var memory = (ZalriVel.Runtime.Memory.PSMemory)m;
        // Opens a 96-byte frame saving S0–S5 and RA at SP+64..SP+88; SP+16 onward is scratch, used
        // as the output buffer of the probe calls below.
        c.SP -= 96;
        memory.WriteU32(c.SP + 64u, c.S0);
        c.S0 = c.A0;
        memory.WriteU32(c.SP + 88u, c.RA);
        memory.WriteU32(c.SP + 84u, c.S5);
        memory.WriteU32(c.SP + 80u, c.S4);
        memory.WriteU32(c.SP + 76u, c.S3);
        memory.WriteU32(c.SP + 72u, c.S2);
        memory.WriteU32(c.SP + 68u, c.S1);
        // S2 keeps the low 15 bits of +48 as the item number for the table lookups below; bit 15
        // is tested later on the raw halfword.
        c.V1 = memory.ReadU16(c.S0 + 48u);
        c.V0 = memory.ReadU16(c.S0 + 44u);
        // Subtracting 2 and comparing unsigned against 3 selects steps 2, 3 and 4 in one test,
        // since steps 0 and 1 wrap to large values. In that range a nonzero byte at +72 forces the
        // step to 5.
        c.V0 = (uint)((int)c.V0 - 2);
        c.V0 = c.V0 < 3u ? 1u : 0;
        if (c.V0 == 0u)
        {
            c.S2 = c.V1 & 32767u;
        }
        else
        {
            c.S2 = c.V1 & 32767u;
            c.V0 = memory.ReadU8(c.S0 + 72u);
            if (c.V0 == 0u)
            {
                c.V0 = 5u;
            }
            else
            {
                c.V0 = 5u;
                memory.WriteU16(c.S0 + 44u, (ushort)c.V0);
            }
        }
        // Steps 0–5 fetch a handler address from the word table at 2149253120 + 12132, indexed by
        // step * 4, and the switch matches that address; step 6 and above skip every handler and
        // only reach the timer block. The flags collect what to do after the handler.
        c.V1 = memory.ReadU16(c.S0 + 44u);
        c.V0 = c.V1 < 6u ? 1u : 0;
        var updateTimer = true;
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149253120u;
            c.At += c.V0;
            c.V0 = memory.ReadU32(c.At + 12132u);
            var handler = c.V0;
            var destroy = false;
            var advanceStep = false;
            switch (handler)
            {
                // A zero word at 2147745792 - 13920 runs InitializeEntity_no2 with 2149056512 +
                // 2092 and clears +124. A nonzero word instead stores an address at +40, clears
                // +48, writes 3 to +38, calls SetStep_no2 with A0 = 0 and then the routine at
                // 2149307724 with the entity, and skips the timer block.
                case 2149310432u:
                    c.V0 = 2147745792u;
                    c.V0 = memory.ReadU32(c.V0 - 13920u);
                    if (c.V0 == 0u)
                    {
                        c.A0 = 0u;
                        c.A0 = 2149056512u;
                        c.A0 += 2092;
                        c.RA = 2149310512u;
                        InitializeEntity_no2(c, m);
                        memory.WriteU16(c.S0 + 124u, (ushort)0);
                    }
                    else
                    {
                        c.A0 = 0u;
                        c.V0 = 2149318656u;
                        c.V0 -= 10932u;
                        memory.WriteU32(c.S0 + 40u, c.V0);
                        c.V0 = 3u;
                        memory.WriteU16(c.S0 + 48u, (ushort)0);
                        memory.WriteU16(c.S0 + 38u, (ushort)c.V0);
                        c.RA = 2149310480u;
                        SetStep_no2(c, m);
                        c.A0 = c.S0;
                        c.RA = 2149310488u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149307724u);
                        updateTimer = false;
                    }
                    break;

                case 2149310520u:
                {
                    // Probes through the function pointer stored at 2147745792 - 14404 with the
                    // signed halfwords at +2 and +6, A3 = 0 and the buffer at SP+16. Any of the
                    // low three bits set in the returned word destroys the entity before anything
                    // is reserved.
                    c.A2 = c.SP + 16u;
                    c.A0 = (uint)(short)memory.ReadU16(c.S0 + 2u);
                    c.A1 = (uint)(short)memory.ReadU16(c.S0 + 6u);
                    c.V0 = 2147745792u;
                    c.V0 = memory.ReadU32(c.V0 - 14404u);
                    c.A3 = 0u;
                    c.RA = 2149310552u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = memory.ReadU32(c.SP + 16u);
                    c.V0 &= 7u;
                    if (c.V0 != 0u)
                    {
                        c.S1 = 0u;
                        destroy = true;
                        break;
                    }
                    // Searches the 32-halfword slot table at 2149384192 - 644 (S5) for its first
                    // zero entry. The index in S1 is treated as signed 16-bit: shifting left 16
                    // then arithmetic right 15 yields index * 2 as the byte offset. Interrupts are
                    // polled on each pass.
                    c.S1 = 0u;
                    c.S5 = 2149384192u;
                    c.S5 -= 644u;
                    c.V0 = c.S1 << 16;
                    while (true)
                    {
                        ZalriVel.Runtime.Interrupts.Poll(c, m);
                        c.V0 = (uint)((int)c.V0 >> 15);
                        c.V0 += c.S5;
                        c.V0 = memory.ReadU16(c.V0);
                        if (c.V0 == 0u)
                        {
                            c.V0 = c.S1 + 1u;
                            break;
                        }
                        c.V0 = c.S1 + 1u;
                        c.S1 = c.V0;
                        c.V0 <<= 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V0 = (int)c.V0 < 32 ? 1u : 0;
                        if (c.V0 == 0u)
                        {
                            c.V0 = c.S1 << 16;
                            break;
                        }
                        c.V0 = c.S1 << 16;
                    }
                    // S4 is the index found, or 32 when every slot is taken; only 0–31 go on to
                    // reservation.
                    c.V0 = c.S1 << 16;
                    c.S4 = (uint)((int)c.V0 >> 16);
                    c.V0 = (int)c.S4 < 32 ? 1u : 0;
                    var allocated = false;
                    if (c.V0 != 0u)
                    {
                        // A nonzero signed halfword n at +148 sets bit (n-1) & 7 of the byte at
                        // 2147745792 - 16484 + ((n-1) >> 3); n = 10 sets bit 1 of the byte at
                        // offset 1. Zero leaves those bits alone.
                        c.V0 = (uint)(short)memory.ReadU16(c.S0 + 148u);
                        if (c.V0 == 0u)
                        {
                            c.A0 = c.V0;
                        }
                        else
                        {
                            c.A0 = c.V0;
                            c.A0--;
                            c.A1 = c.A0 << 16;
                            c.A1 = (uint)((int)c.A1 >> 19);
                            c.A0 &= 7u;
                            c.V0 = 1u;
                            c.At = 2147745792u;
                            c.At += c.A1;
                            c.V1 = memory.ReadU8(c.At - 16484u);
                            c.V0 = c.V0 << ((int)c.A0 & 31);
                            c.V1 |= c.V0;
                            c.At = 2147745792u;
                            c.At += c.A1;
                            memory.WriteU8(c.At - 16484u, (byte)c.V1);
                        }
                        // The routine whose address is stored at 2147745792 - 14408 is called with
                        // A0 = 4 and A1 = 1; its result is sign-extended from 16 bits into S3, and
                        // 0xFFFF (-1) counts as failure. V1 is preloaded with 0x800000 for +52.
                        c.A0 = 4u;
                        c.V0 = 2147745792u;
                        c.V0 = memory.ReadU32(c.V0 - 14408u);
                        c.A1 = 1u;
                        c.RA = 2149310744u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 <<= 16;
                        c.S3 = (uint)((int)c.V0 >> 16);
                        c.V0 = uint.MaxValue;
                        allocated = c.S3 != c.V0;
                        c.V1 = 8388608u;
                    }
                    // With no free slot or a -1 result, the entity is destroyed at once and the
                    // timer block is skipped.
                    if (!allocated)
                    {
                        c.A0 = c.S0;
                        c.RA = 2149310772u;
                        DestroyEntity_no2(c, m);
                        updateTimer = false;
                        break;
                    }
                    // On success the record index S3 goes to +100, where BlinkItem_no2 reads it,
                    // 0x800000 is ORed into +52, and the claimed slot is set to 480 so later
                    // searches pass over it.
                    c.V0 = memory.ReadU32(c.S0 + 52u);
                    memory.WriteU32(c.S0 + 100u, c.S3);
                    c.V0 |= c.V1;
                    memory.WriteU32(c.S0 + 52u, c.V0);
                    c.V0 = c.S4 << 1;
                    c.V0 += c.S5;
                    c.V1 = 480u;
                    memory.WriteU16(c.V0, (ushort)c.V1);
                    // Item numbers below 169 index the table whose address is at 2147745792 -
                    // 14288 with a 52-byte stride, reading halfwords +44/+46. Numbers of 169 and
                    // above subtract 169 and index the table at -14284 with a 32-byte stride,
                    // reading +24/+26; item 170 reads entry 1 at offset 32. Both paths store the
                    // slot index at +140.
                    c.V1 = c.S2 & 65535u;
                    c.V0 = c.V1 < 169u ? 1u : 0;
                    if (c.V0 == 0u)
                    {
                        memory.WriteU16(c.S0 + 140u, (ushort)c.S1);
                        c.S2 = c.S2 - 169u;
                        c.V0 = c.S2 & 65535u;
                        c.V1 = 2147745792u;
                        c.V1 = memory.ReadU32(c.V1 - 14284u);
                        c.V0 <<= 5;
                        c.V0 += c.V1;
                        c.A0 = memory.ReadU16(c.V0 + 24u);
                        c.A1 = memory.ReadU16(c.V0 + 26u);
                    }
                    else
                    {
                        memory.WriteU16(c.S0 + 140u, (ushort)c.S1);
                        c.V0 = c.V1 << 1;
                        c.V0 += c.V1;
                        c.V0 <<= 2;
                        c.V0 += c.V1;
                        c.V1 = 2147745792u;
                        c.V1 = memory.ReadU32(c.V1 - 14288u);
                        c.V0 <<= 2;
                        c.V0 += c.V1;
                        c.A0 = memory.ReadU16(c.V0 + 44u);
                        c.A1 = memory.ReadU16(c.V0 + 46u);
                    }
                    // The two halfwords go to the routine whose address is at 2147745792 - 14292,
                    // with the slot index in A2.
                    c.V0 = 2147745792u;
                    c.V0 = memory.ReadU32(c.V0 - 14292u);
                    c.A2 = c.S4;
                    c.RA = 2149310928u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    // S3 * 52 locates the record layout BlinkItem_no2 fills. The slot index picks
                    // a cell of an 8-by-4 grid: (S1 & 7) * 16 across and (S1 & 24) * 2 down, with
                    // the down values offset by 128. Slot 10 gives 33 and 47 across, 145 and 159
                    // down.
                    c.V0 = c.S3 << 1;
                    c.V0 += c.S3;
                    c.V0 <<= 2;
                    c.V0 += c.S3;
                    c.V0 <<= 2;
                    c.V1 = 2148007936u;
                    c.V1 += 28652u;
                    c.A3 = c.V0 + c.V1;
                    c.V1 = c.S1;
                    c.A0 = c.V1 & 7u;
                    c.A0 <<= 4;
                    c.A1 = c.A0 | 1u;
                    c.A0 |= 15u;
                    c.V1 &= 24u;
                    c.V1 <<= 1;
                    c.A2 = c.V1 | 129u;
                    c.V1 |= 143u;
                    c.V0 = 26u;
                    // The byte pairs go to +12/+13, +24/+25, +36/+37 and +48/+49, one per 12-byte
                    // group, giving the cell's four corners; +14 gets S1 + 464, and +26, +38 and
                    // +50 get 26, 128 and 6.
                    memory.WriteU16(c.A3 + 26u, (ushort)c.V0);
                    c.V0 = c.S1 + 464u;
                    memory.WriteU8(c.A3 + 49u, (byte)c.V1);
                    memory.WriteU8(c.A3 + 37u, (byte)c.V1);
                    c.V1 = 128u;
                    memory.WriteU16(c.A3 + 14u, (ushort)c.V0);
                    c.V0 = 6u;
                    memory.WriteU8(c.A3 + 36u, (byte)c.A1);
                    memory.WriteU8(c.A3 + 12u, (byte)c.A1);
                    memory.WriteU8(c.A3 + 48u, (byte)c.A0);
                    memory.WriteU8(c.A3 + 24u, (byte)c.A0);
                    memory.WriteU8(c.A3 + 25u, (byte)c.A2);
                    memory.WriteU8(c.A3 + 13u, (byte)c.A2);
                    memory.WriteU16(c.A3 + 38u, (ushort)c.V1);
                    memory.WriteU16(c.A3 + 50u, (ushort)c.V0);
                    // The timer at +124 starts at 128 and the step advances after the switch; if
                    // the new step is 2 or more, the timer block takes it to 127 in this same
                    // call.
                    c.V0 = memory.ReadU16(c.S0 + 44u);
                    memory.WriteU16(c.S0 + 124u, (ushort)c.V1);
                    advanceStep = true;
                    break;
                }

                case 2149311072u:
                {
                    // A negative word at +12 triggers a probe at +6 minus 7; a hit in bit 0 or 2
                    // of the result zeroes +12 before moving.
                    c.V0 = memory.ReadU32(c.S0 + 12u);
                    if (unchecked((int)c.V0) >= 0)
                    {
                        c.A2 = c.SP + 16u;
                    }
                    else
                    {
                        c.A2 = c.SP + 16u;
                        c.A3 = 0u;
                        c.A0 = (uint)(short)memory.ReadU16(c.S0 + 2u);
                        c.A1 = (uint)(short)memory.ReadU16(c.S0 + 6u);
                        c.V0 = 2147745792u;
                        c.V0 = memory.ReadU32(c.V0 - 14404u);
                        c.A1 = (uint)((int)c.A1 - 7);
                        c.RA = 2149311120u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        c.V0 = memory.ReadU32(c.SP + 16u);
                        c.V0 &= 5u;
                        if (c.V0 != 0u)
                        {
                            memory.WriteU32(c.S0 + 12u, 0u);
                        }
                    }
                    // MoveEntity_no2 runs, then a probe at +6 plus 7. Landing needs a hit in bit 0
                    // or 2 and a positive +12: then +8 and +12 are cleared, +6 is shifted by the
                    // halfword at SP+40 (offset 24 of the probe buffer), +128 gets 240 and the
                    // step advances. Otherwise FallEntity_no2 runs.
                    c.RA = 2149311152u;
                    MoveEntity_no2(c, m);
                    c.A2 = c.SP + 16u;
                    c.A3 = 0u;
                    c.A0 = (uint)(short)memory.ReadU16(c.S0 + 2u);
                    c.A1 = (uint)(short)memory.ReadU16(c.S0 + 6u);
                    c.V0 = 2147745792u;
                    c.V0 = memory.ReadU32(c.V0 - 14404u);
                    c.A1 = (uint)((int)c.A1 + 7);
                    c.RA = 2149311188u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    c.V0 = memory.ReadU32(c.SP + 16u);
                    c.V0 &= 5u;
                    var landed = false;
                    if (c.V0 != 0u)
                    {
                        c.V0 = memory.ReadU32(c.S0 + 12u);
                        if ((int)c.V0 <= 0)
                        {
                            c.V0 = 240u;
                        }
                        else
                        {
                            c.V0 = 240u;
                            memory.WriteU32(c.S0 + 8u, 0u);
                            memory.WriteU32(c.S0 + 12u, 0u);
                            c.A0 = memory.ReadU16(c.SP + 40u);
                            c.V1 = memory.ReadU16(c.S0 + 44u);
                            memory.WriteU8(c.S0 + 128u, (byte)c.V0);
                            c.V0 = memory.ReadU16(c.S0 + 6u);
                            c.V1 = (uint)((int)c.V1 + 1);
                            c.V0 += c.A0;
                            memory.WriteU16(c.S0 + 6u, (ushort)c.V0);
                            memory.WriteU16(c.S0 + 44u, (ushort)c.V1);
                            landed = true;
                        }
                    }
                    if (!landed)
                    {
                        c.RA = 2149311276u;
                        FallEntity_no2(c, m);
                    }
                    // CheckFieldCollision_no2 runs on every pass through this handler, landed or
                    // not, with 2149056512 + 6224 and A1 = 2.
                    c.A0 = 2149056512u;
                    c.A0 += 6224;
                    c.A1 = 2u;
                    c.RA = 2149311292u;
                    CheckFieldCollision_no2(c, m);
                    break;
                }

                case 2149311300u:
                    // With bit 15 of the raw +48 set, the slot whose index is at +140 is set to 16
                    // and +128 is left alone. Otherwise +128 drops by one per call; on reaching
                    // zero it is reloaded with 80 and the step advances, so 240 from landing ends
                    // on the 240th call.
                    c.A0 = 1u;
                    c.RA = 2149311308u;
                    PrizeDropFall2_no2(c, m);
                    c.V0 = memory.ReadU16(c.S0 + 48u);
                    c.V0 &= 32768u;
                    if (c.V0 != 0u)
                    {
                        c.V1 = 16u;
                        c.V0 = (uint)(short)memory.ReadU16(c.S0 + 140u);
                        c.V0 <<= 1;
                        c.At = 2149384192u;
                        c.At += c.V0;
                        memory.WriteU16(c.At - 644u, (ushort)c.V1);
                    }
                    else
                    {
                        c.V1 = 16u;
                        c.V0 = memory.ReadU8(c.S0 + 128u);
                        c.V0 = (uint)((int)c.V0 - 1);
                        memory.WriteU8(c.S0 + 128u, (byte)c.V0);
                        c.V0 &= 255u;
                        if (c.V0 != 0u)
                        {
                            c.V1 = 80u;
                        }
                        else
                        {
                            c.V1 = 80u;
                            c.V0 = memory.ReadU16(c.S0 + 44u);
                            memory.WriteU8(c.S0 + 128u, (byte)c.V1);
                            advanceStep = true;
                        }
                    }
                    break;

                case 2149311408u:
                    // Adding 255 decrements the low byte, and bit 1 of A0 equals bit 1 of count -
                    // 1. Zero destroys the entity; otherwise +50 of its record alternates every
                    // two calls between 8 (bit set) and 2 (bit clear). From 80: 79 and 78 give 8,
                    // 77 and 76 give 2.
                    c.A0 = 1u;
                    c.RA = 2149311416u;
                    PrizeDropFall2_no2(c, m);
                    c.V0 = memory.ReadU8(c.S0 + 128u);
                    c.A0 = (uint)((int)c.V0 + 255);
                    c.V0 = c.A0;
                    memory.WriteU8(c.S0 + 128u, (byte)c.V0);
                    c.V0 &= 255u;
                    if (c.V0 == 0u)
                    {
                        destroy = true;
                        break;
                    }
                    c.V1 = memory.ReadU32(c.S0 + 100u);
                    c.V0 = c.V1 << 1;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.V0 += c.V1;
                    c.V0 <<= 2;
                    c.V1 = 2148007936u;
                    c.V1 += 28652u;
                    c.A3 = c.V0 + c.V1;
                    c.V0 = c.A0 & 2u;
                    if (c.V0 == 0u)
                    {
                        c.V0 = 8u;
                        c.V0 = 2u;
                        memory.WriteU16(c.A3 + 50u, (ushort)c.V0);
                    }
                    else
                    {
                        c.V0 = 8u;
                        memory.WriteU16(c.A3 + 50u, (ushort)c.V0);
                    }
                    break;

                case 2149311520u:
                    // A nonzero word at 2148073472 + 29712 calls the routine whose address is at
                    // 2147745792 - 14412 with the following word as A0; the first word is then
                    // cleared, so this runs once per nonzero value stored there.
                    c.S1 = 2148073472u;
                    c.S1 += 29712u;
                    c.V0 = memory.ReadU32(c.S1);
                    if (c.V0 != 0u)
                    {
                        c.A0 = 2148073472u;
                        c.A0 = memory.ReadU32(c.A0 + 29716u);
                        c.V0 = 2147745792u;
                        c.V0 = memory.ReadU32(c.V0 - 14412u);
                        c.RA = 2149311572u;
                        ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                        memory.WriteU32(c.S1, 0u);
                    }
                    // The routine whose address is at 2147745792 - 14372 is called next with A0 =
                    // 1660.
                    c.V0 = 2147745792u;
                    c.V0 = memory.ReadU32(c.V0 - 14372u);
                    c.A0 = 1660u;
                    c.RA = 2149311596u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    // Below 169, entry S2 * 52 of the -14288 table is used with A1 = 0; otherwise
                    // entry (S2 - 169) * 32 of the -14284 table with A1 = 2 and A0 reduced by 169.
                    // The entry's first word is kept in S1.
                    c.A0 = c.S2 & 65535u;
                    c.V0 = c.A0 < 169u ? 1u : 0;
                    if (c.V0 == 0u)
                    {
                        c.V0 = c.A0 << 1;
                        c.S2 = c.S2 - 169u;
                        c.A0 = c.S2 & 65535u;
                        c.A1 = 2u;
                        c.V1 = 2147745792u;
                        c.V1 = memory.ReadU32(c.V1 - 14284u);
                        c.V0 = c.A0 << 5;
                    }
                    else
                    {
                        c.V0 = c.A0 << 1;
                        c.A1 = 0u;
                        c.V0 += c.A0;
                        c.V0 <<= 2;
                        c.V0 += c.A0;
                        c.V1 = 2147745792u;
                        c.V1 = memory.ReadU32(c.V1 - 14288u);
                        c.V0 <<= 2;
                    }
                    // The routine at -14260 gets that A0/A1 pair, then BottomCornerText_no2
                    // receives the entry's first word with A1 = 1, and the entity is destroyed.
                    c.V0 += c.V1;
                    c.V1 = 2147745792u;
                    c.V1 = memory.ReadU32(c.V1 - 14260u);
                    c.S1 = memory.ReadU32(c.V0);
                    c.RA = 2149311692u;
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V1);
                    c.A0 = c.S1;
                    c.A1 = 1u;
                    c.RA = 2149311704u;
                    BottomCornerText_no2(c, m);
                    destroy = true;
                    break;

                // Any other handler address is dispatched directly with A0 still holding the
                // entity, and the method returns at once, skipping the steps after the switch.
                default:
                    ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, c.V0);
                    return;
            }

            // V0 holds the step read inside the handler, so the stored step is one past the value
            // at that read.
            if (advanceStep)
            {
                c.V0 += 1u;
                memory.WriteU16(c.S0 + 44u, (ushort)c.V0);
            }
            if (destroy)
            {
                c.A0 = c.S0;
                c.RA = 2149311712u;
                DestroyEntity_no2(c, m);
            }
        }

        // For steps 2 and up, a nonzero +124 is decremented once per call and stops at zero; the
        // routine at 2149310140 then gets the entity and the new value. Handlers that set destroy
        // leave updateTimer set, so this also runs after DestroyEntity_no2.
        if (updateTimer)
        {
            c.V0 = memory.ReadU16(c.S0 + 44u);
            c.V0 = c.V0 < 2u ? 1u : 0;
            if (c.V0 == 0u)
            {
                c.V0 = memory.ReadU16(c.S0 + 124u);
                if (c.V0 != 0u)
                {
                    c.V0 = memory.ReadU16(c.S0 + 124u);
                    c.V0 = (uint)((int)c.V0 - 1);
                    memory.WriteU16(c.S0 + 124u, (ushort)c.V0);
                }
                c.A1 = memory.ReadU16(c.S0 + 124u);
                c.A0 = c.S0;
                c.RA = 2149311776u;
                ZalriVel.Runtime.Dispatch.Dispatcher.Call(c, m, 2149310140u);
            }
        }

        // Restores S0–S5 and RA from the frame and pops its 96 bytes.
        c.RA = memory.ReadU32(c.SP + 88u);
        c.S5 = memory.ReadU32(c.SP + 84u);
        c.S4 = memory.ReadU32(c.SP + 80u);
        c.S3 = memory.ReadU32(c.SP + 76u);
        c.S2 = memory.ReadU32(c.SP + 72u);
        c.S1 = memory.ReadU32(c.SP + 68u);
        c.S0 = memory.ReadU32(c.SP + 64u);
        c.SP += 96;
    }
}
