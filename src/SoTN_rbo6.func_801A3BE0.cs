/*
 * Two per-frame entity state machines, each indexed by the 16-bit step at entity+44, that
 * coordinate through one shared 32-bit flag word at 2149253120 + 16380. func_801A3BE0 obtains a
 * slot index from a function pointer and addresses a 52-byte record in a table at 2148007936 +
 * 28652. It then counts twelve byte fields of that record down, then up, then alternates them for
 * a few calls before destroying itself. Each phase waits on a bit of the shared word and sets
 * other bits. func_801A4028 waits on bit 128, then moves its entity each call until bit 256
 * appears; func_801A3BE0 sets that bit once its count-up passes 192.
 */
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled;

public static partial class SoTN_rbo6
{
    /// <summary>
    /// One call runs one step of the state machine for the entity passed in A0, which is kept in
    /// S1. Steps above 3 do nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A3BE0(CpuContext c, IMemory m) 
    {
        PSMemory ps = (PSMemory)m;
        
        // The 32-byte frame saves S0, S1 and RA, and L4 restores them on every exit path.
        c.SP = c.SP - 32u;
        ps.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        ps.WriteU32(c.SP + 24u, c.RA);
        ps.WriteU32(c.SP + 16u, c.S0);
        c.V1 = ps.ReadU16(c.S1 + 44u);
        c.V0 = 1u;
        // Step 1 goes to L1, steps 2 and 3 go to L2 and L3, and step 0 falls to L0.
        if (c.V1 == c.V0) {
            c.V0 = ((c.V1 < 2) ? 1u : 0);
            goto L1;
        }
        c.V0 = ((c.V1 < 2) ? 1u : 0);
        if (c.V0 == 0u) {
            c.V0 = 2u;
            if (c.V1 == c.V0) {
                c.V0 = 3u;
                goto L2;
            }
            c.V0 = 3u;
            if (c.V1 == c.V0) {
                goto L3;
            }
            goto L4;
        }
        if (c.V1 == 0u) {
            c.A0 = 3u;
            goto L0;
        }
        c.A0 = 3u;
        goto L4;
        L0:
        c.V0 = 2147745792u;
        c.V0 = ps.ReadU32(c.V0 - 14408u);
        c.A1 = 1u;
        c.RA = 2149203020u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = (c.V0 << 16);
        c.S0 = (uint)(((int)(c.V0)) >> 16);
        c.V0 = 4294967295u;
        // An index of -1 makes the call return at once with nothing written.
        if (c.S0 == c.V0) {
            goto L4;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1272u;
        c.RA = 2149203056u;
        RBO6_InitializeEntity(c, m);
        // Index times 52: (i*3)*4 = 12i, plus i = 13i, times 4 = 52i. For example, index 2 gives
        // offset 104 into the table.
        c.V0 = c.S0 << 1;
        c.V0 = c.V0 + c.S0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S0;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A1 = c.V0 + c.V1;
        c.V0 = ps.ReadU32(c.S1 + 52u);
        c.V1 = 8388608u;
        // Keeps the slot index at entity+100 so later steps can find the same record. Bit 0x800000
        // is also set in the word at entity+52.
        ps.WriteU32(c.S1 + 100u, c.S0);
        c.V0 = c.V0 | c.V1;
        ps.WriteU32(c.S1 + 52u, c.V0);
        c.V0 = 96u;
        // Each 16-bit value goes to a pair of offsets in the record: 96 to +32 and +8, 160 to +44
        // and +20, 64 to +22 and +10, and 192 to +46 and +34.
        ps.WriteU16(c.A1 + 32u, (ushort)(c.V0));
        ps.WriteU16(c.A1 + 8u, (ushort)(c.V0));
        c.V0 = 160u;
        ps.WriteU16(c.A1 + 44u, (ushort)(c.V0));
        ps.WriteU16(c.A1 + 20u, (ushort)(c.V0));
        c.V0 = 64u;
        ps.WriteU16(c.A1 + 22u, (ushort)(c.V0));
        ps.WriteU16(c.A1 + 10u, (ushort)(c.V0));
        c.V0 = 192u;
        ps.WriteU16(c.A1 + 46u, (ushort)(c.V0));
        ps.WriteU16(c.A1 + 34u, (ushort)(c.V0));
        // All twelve byte fields start at 255, which gives step 1 the starting point for its
        // countdown.
        c.V0 = 255u;
        ps.WriteU8(c.A1 + 42u, (byte)(c.V0));
        ps.WriteU8(c.A1 + 30u, (byte)(c.V0));
        ps.WriteU8(c.A1 + 18u, (byte)(c.V0));
        ps.WriteU8(c.A1 + 6u, (byte)(c.V0));
        ps.WriteU8(c.A1 + 41u, (byte)(c.V0));
        ps.WriteU8(c.A1 + 29u, (byte)(c.V0));
        ps.WriteU8(c.A1 + 17u, (byte)(c.V0));
        ps.WriteU8(c.A1 + 5u, (byte)(c.V0));
        ps.WriteU8(c.A1 + 40u, (byte)(c.V0));
        ps.WriteU8(c.A1 + 28u, (byte)(c.V0));
        ps.WriteU8(c.A1 + 16u, (byte)(c.V0));
        ps.WriteU8(c.A1 + 4u, (byte)(c.V0));
        c.V0 = 85u;
        ps.WriteU16(c.A1 + 50u, (ushort)(c.V0));
        c.V0 = 130u;
        ps.WriteU16(c.A1 + 38u, (ushort)(c.V0));
        goto L4;
        L1:
        c.V1 = ps.ReadU32(c.S1 + 100u);
        c.A0 = 2148007936u;
        c.A0 = c.A0 + 28652u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2149253120u;
        c.V1 = ps.ReadU32(c.V1 + 16380u);
        // The step waits, with no change, until bit 4 of the shared flag word is set.
        c.V1 = c.V1 & 4u;
        if (c.V1 == 0u) {
            c.A1 = c.V0 + c.A0;
            goto L4;
        }
        c.A1 = c.V0 + c.A0;
        // Byte +42 minus 1 is written to all twelve fields, so they stay equal. Starting from 255,
        // the fields reach 0 after 255 calls made while bit 4 is set.
        c.V0 = ps.ReadU8(c.A1 + 42u);
        c.V0 = c.V0 - 1u;
        ps.WriteU8(c.A1 + 4u, (byte)(c.V0));
        // Reads back the truncated byte. If byte +42 was 0, the subtraction wraps to 255, so the
        // countdown does not stop.
        c.V1 = ps.ReadU8(c.A1 + 4u);
        ps.WriteU8(c.A1 + 42u, (byte)(c.V0));
        ps.WriteU8(c.A1 + 30u, (byte)(c.V0));
        ps.WriteU8(c.A1 + 18u, (byte)(c.V0));
        ps.WriteU8(c.A1 + 6u, (byte)(c.V0));
        ps.WriteU8(c.A1 + 41u, (byte)(c.V0));
        ps.WriteU8(c.A1 + 29u, (byte)(c.V0));
        ps.WriteU8(c.A1 + 17u, (byte)(c.V0));
        ps.WriteU8(c.A1 + 5u, (byte)(c.V0));
        ps.WriteU8(c.A1 + 40u, (byte)(c.V0));
        ps.WriteU8(c.A1 + 28u, (byte)(c.V0));
        if (c.V1 != 0u) {
            ps.WriteU8(c.A1 + 16u, (byte)(c.V0));
            goto L4;
        }
        ps.WriteU8(c.A1 + 16u, (byte)(c.V0));
        // Once the value reaches 0, the fields are cleared again. Bit 512 of the shared word is
        // set and the step advances to 2.
        ps.WriteU8(c.A1 + 42u, (byte)(0u));
        ps.WriteU8(c.A1 + 30u, (byte)(0u));
        ps.WriteU8(c.A1 + 18u, (byte)(0u));
        ps.WriteU8(c.A1 + 6u, (byte)(0u));
        ps.WriteU8(c.A1 + 41u, (byte)(0u));
        ps.WriteU8(c.A1 + 29u, (byte)(0u));
        ps.WriteU8(c.A1 + 17u, (byte)(0u));
        ps.WriteU8(c.A1 + 5u, (byte)(0u));
        ps.WriteU8(c.A1 + 40u, (byte)(0u));
        ps.WriteU8(c.A1 + 28u, (byte)(0u));
        ps.WriteU8(c.A1 + 16u, (byte)(0u));
        ps.WriteU8(c.A1 + 4u, (byte)(0u));
        c.V1 = ps.ReadU16(c.S1 + 44u);
        c.V0 = 2149253120u;
        c.V0 = ps.ReadU32(c.V0 + 16380u);
        c.V1 = c.V1 + 1u;
        c.V0 = c.V0 | 512u;
        c.At = 2149253120u;
        ps.WriteU32(c.At + 16380u, c.V0);
        ps.WriteU16(c.S1 + 44u, (ushort)(c.V1));
        goto L4;
        L2:
        c.V1 = ps.ReadU32(c.S1 + 100u);
        c.A0 = 2148007936u;
        c.A0 = c.A0 + 28652u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2149253120u;
        c.V1 = ps.ReadU32(c.V1 + 16380u);
        c.V1 = c.V1 & 128u;
        if (c.V1 == 0u) {
            c.A1 = c.V0 + c.A0;
            goto L4;
        }
        c.A1 = c.V0 + c.A0;
        // Byte +42 gets the old value plus 1, while the other eleven fields get the old value. So
        // they run one behind +42, and each call reads +42 to get the next count.
        c.V0 = ps.ReadU8(c.A1 + 42u);
        ps.WriteU8(c.A1 + 4u, (byte)(c.V0));
        c.A0 = ps.ReadU8(c.A1 + 4u);
        c.V1 = c.V0 + 1u;
        ps.WriteU8(c.A1 + 42u, (byte)(c.V1));
        ps.WriteU8(c.A1 + 30u, (byte)(c.V0));
        ps.WriteU8(c.A1 + 18u, (byte)(c.V0));
        ps.WriteU8(c.A1 + 6u, (byte)(c.V0));
        ps.WriteU8(c.A1 + 41u, (byte)(c.V0));
        ps.WriteU8(c.A1 + 29u, (byte)(c.V0));
        ps.WriteU8(c.A1 + 17u, (byte)(c.V0));
        ps.WriteU8(c.A1 + 5u, (byte)(c.V0));
        ps.WriteU8(c.A1 + 40u, (byte)(c.V0));
        ps.WriteU8(c.A1 + 28u, (byte)(c.V0));
        // When the old value is 193 or more, bit 256 of the shared word is set. func_801A4028
        // destroys its entity when it sees this bit.
        c.A0 = ((c.A0 < 193) ? 1u : 0);
        if (c.A0 == 0u) {
            ps.WriteU8(c.A1 + 16u, (byte)(c.V0));
            c.V0 = 2149253120u;
            c.V0 = ps.ReadU32(c.V0 + 16380u);
            c.V0 = c.V0 | 256u;
            c.At = 2149253120u;
            ps.WriteU32(c.At + 16380u, c.V0);
        }
        else {
            ps.WriteU8(c.A1 + 16u, (byte)(c.V0));
        }
        // Once the old value reaches 254, all twelve fields and the 16-bit value at +50 are
        // cleared. Then the routine at 2149225748 is called with A0 = 3, and the function pointer
        // at 2147745792 - 14372 is called with A0 = 1583. The step is not advanced here.
        c.V0 = ps.ReadU8(c.A1 + 4u);
        c.V0 = ((c.V0 < 254) ? 1u : 0);
        if (c.V0 == 0u) {
            c.A0 = 3u;
            ps.WriteU8(c.A1 + 42u, (byte)(0u));
            ps.WriteU8(c.A1 + 30u, (byte)(0u));
            ps.WriteU8(c.A1 + 18u, (byte)(0u));
            ps.WriteU8(c.A1 + 6u, (byte)(0u));
            ps.WriteU8(c.A1 + 41u, (byte)(0u));
            ps.WriteU8(c.A1 + 29u, (byte)(0u));
            ps.WriteU8(c.A1 + 17u, (byte)(0u));
            ps.WriteU8(c.A1 + 5u, (byte)(0u));
            ps.WriteU8(c.A1 + 40u, (byte)(0u));
            ps.WriteU8(c.A1 + 28u, (byte)(0u));
            ps.WriteU8(c.A1 + 16u, (byte)(0u));
            ps.WriteU8(c.A1 + 4u, (byte)(0u));
            ps.WriteU16(c.A1 + 50u, (ushort)(0u));
            c.RA = 2149203664u;
            Dispatcher.Call(c, m, 2149225748u);
            c.V0 = 2147745792u;
            c.V0 = ps.ReadU32(c.V0 - 14372u);
            c.A0 = 1583u;
            c.RA = 2149203684u;
            Dispatcher.Call(c, m, c.V0);
        }
        else {
            c.A0 = 3u;
        }
        goto L4;
        L3:
        c.V1 = ps.ReadU32(c.S1 + 100u);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.A1 = c.V0 + c.V1;
        c.V0 = 3u;
        ps.WriteU8(c.A1 + 7u, (byte)(c.V0));
        c.V0 = 256u;
        ps.WriteU16(c.A1 + 44u, (ushort)(c.V0));
        ps.WriteU16(c.A1 + 20u, (ushort)(c.V0));
        c.V0 = 16u;
        ps.WriteU16(c.A1 + 22u, (ushort)(c.V0));
        ps.WriteU16(c.A1 + 10u, (ushort)(c.V0));
        c.V0 = 240u;
        ps.WriteU16(c.A1 + 46u, (ushort)(c.V0));
        ps.WriteU16(c.A1 + 34u, (ushort)(c.V0));
        c.V0 = 127u;
        ps.WriteU16(c.A1 + 32u, (ushort)(0u));
        ps.WriteU16(c.A1 + 8u, (ushort)(0u));
        ps.WriteU16(c.A1 + 38u, (ushort)(c.V0));
        ps.WriteU16(c.A1 + 50u, (ushort)(0u));
        // Bit 0 of the counter at entity+82 picks the value: 0 when the bit is clear and 128 when
        // it is set. So the twelve fields alternate between 0 and 128 from one call to the next.
        c.V0 = ps.ReadU16(c.S1 + 82u);
        c.V0 = c.V0 & 1u;
        if (c.V0 == 0u) {
            c.V0 = 128u;
            ps.WriteU8(c.A1 + 4u, (byte)(0u));
            ps.WriteU8(c.A1 + 5u, (byte)(0u));
            ps.WriteU8(c.A1 + 6u, (byte)(0u));
            ps.WriteU8(c.A1 + 16u, (byte)(0u));
            ps.WriteU8(c.A1 + 17u, (byte)(0u));
            ps.WriteU8(c.A1 + 18u, (byte)(0u));
            ps.WriteU8(c.A1 + 28u, (byte)(0u));
            ps.WriteU8(c.A1 + 29u, (byte)(0u));
            ps.WriteU8(c.A1 + 30u, (byte)(0u));
            ps.WriteU8(c.A1 + 40u, (byte)(0u));
            ps.WriteU8(c.A1 + 41u, (byte)(0u));
            ps.WriteU8(c.A1 + 42u, (byte)(0u));
        }
        else {
            c.V0 = 128u;
            ps.WriteU8(c.A1 + 4u, (byte)(c.V0));
            ps.WriteU8(c.A1 + 5u, (byte)(c.V0));
            ps.WriteU8(c.A1 + 6u, (byte)(c.V0));
            ps.WriteU8(c.A1 + 16u, (byte)(c.V0));
            ps.WriteU8(c.A1 + 17u, (byte)(c.V0));
            ps.WriteU8(c.A1 + 18u, (byte)(c.V0));
            ps.WriteU8(c.A1 + 28u, (byte)(c.V0));
            ps.WriteU8(c.A1 + 29u, (byte)(c.V0));
            ps.WriteU8(c.A1 + 30u, (byte)(c.V0));
            ps.WriteU8(c.A1 + 40u, (byte)(c.V0));
            ps.WriteU8(c.A1 + 41u, (byte)(c.V0));
            ps.WriteU8(c.A1 + 42u, (byte)(c.V0));
        }
        // The counter is incremented and sign-extended. When it reaches 9 (the ninth call if it
        // started at 0), the entity is destroyed and bit 32 of the shared word is set.
        c.V0 = ps.ReadU16(c.S1 + 82u);
        c.V0 = c.V0 + 1u;
        ps.WriteU16(c.S1 + 82u, (ushort)(c.V0));
        c.V0 = (c.V0 << 16);
        c.V0 = (uint)(((int)(c.V0)) >> 16);
        c.V0 = ((((int)(c.V0)) < 9) ? 1u : 0);
        if (c.V0 == 0u) {
            c.A0 = c.S1;
            c.RA = 2149203960u;
            DestroyEntity_rbo6(c, m);
            c.V0 = 2149253120u;
            c.V0 = ps.ReadU32(c.V0 + 16380u);
            c.V0 = c.V0 | 32u;
            c.At = 2149253120u;
            ps.WriteU32(c.At + 16380u, c.V0);
        }
        L4:
        c.RA = ps.ReadU32(c.SP + 24u);
        c.S1 = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
        return;
    }
    
    /// <summary>
    /// One step per call for the entity in A0, which is kept in S0. Steps above 2 do nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_801A4028(CpuContext c, IMemory m) 
    {
        PSMemory ps = (PSMemory)m;
        
        c.SP = c.SP - 24u;
        ps.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        ps.WriteU32(c.SP + 20u, c.RA);
        c.V1 = ps.ReadU16(c.S0 + 44u);
        c.V0 = 1u;
        if (c.V1 == c.V0) {
            c.V0 = ((c.V1 < 2) ? 1u : 0);
            goto L2;
        }
        c.V0 = ((c.V1 < 2) ? 1u : 0);
        if (c.V0 == 0u) {
            c.V0 = 2u;
            if (c.V1 != c.V0) {
                goto L1;
            }
            goto L0;
        }
        else {
            if (c.V1 != 0u) {
                goto L1;
            }
        }
        // Step 0 initializes the entity with the same A0 argument as func_801A3BE0 step 0. It then
        // writes fixed values. Only the low 16 bits of 4294934529 reach +84. The step at +44 is
        // not changed here.
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1272u;
        c.RA = 2149204100u;
        RBO6_InitializeEntity(c, m);
        c.V0 = 4294934529u;
        ps.WriteU16(c.S0 + 84u, (ushort)(c.V0));
        c.V0 = 512u;
        ps.WriteU16(c.S0 + 22u, (ushort)(c.V0));
        c.V0 = 72u;
        ps.WriteU16(c.S0 + 90u, (ushort)(c.V0));
        c.V0 = 53u;
        ps.WriteU16(c.S0 + 86u, (ushort)(c.V0));
        c.V0 = 3u;
        ps.WriteU8(c.S0 + 25u, (byte)(c.V0));
        c.V0 = 256u;
        ps.WriteU16(c.S0 + 26u, (ushort)(c.V0));
        ps.WriteU16(c.S0 + 28u, (ushort)(c.V0));
        c.V0 = 129u;
        ps.WriteU16(c.S0 + 36u, (ushort)(c.V0));
        goto L1;
        L2:
        c.V0 = 2149253120u;
        c.V0 = ps.ReadU32(c.V0 + 16380u);
        c.V0 = c.V0 & 128u;
        if (c.V0 == 0u) {
            c.V1 = 32768u;
            goto L1;
        }
        c.V1 = 32768u;
        // Sets the word at +12 to 32768 and advances to step 2.
        c.V0 = ps.ReadU16(c.S0 + 44u);
        ps.WriteU32(c.S0 + 12u, c.V1);
        c.V0 = c.V0 + 1u;
        ps.WriteU16(c.S0 + 44u, (ushort)(c.V0));
        goto L1;
        L0:
        c.V0 = ps.ReadU32(c.S0 + 12u);
        c.V0 = c.V0 - 384u;
        ps.WriteU32(c.S0 + 12u, c.V0);
        c.RA = 2149204228u;
        func_801A8C88(c, m);
        c.V1 = ps.ReadU16(c.S0 + 26u);
        c.V0 = ps.ReadU16(c.S0 + 28u);
        c.A0 = 2149253120u;
        c.A0 = ps.ReadU32(c.A0 + 16380u);
        // The 16-bit values at +26 and +28 each drop by 1 per call. Starting from 256, they reach
        // 0 after 256 calls, and nothing here stops them from wrapping.
        c.V1 = c.V1 - 1u;
        c.V0 = c.V0 - 1u;
        c.A0 = c.A0 & 256u;
        ps.WriteU16(c.S0 + 26u, (ushort)(c.V1));
        // When bit 256 is set, the entity is destroyed in the same call, after the decrement.
        if (c.A0 == 0u) {
            ps.WriteU16(c.S0 + 28u, (ushort)(c.V0));
        }
        else {
            ps.WriteU16(c.S0 + 28u, (ushort)(c.V0));
            c.A0 = c.S0;
            c.RA = 2149204276u;
            DestroyEntity_rbo6(c, m);
        }
        L1:
        c.RA = ps.ReadU32(c.SP + 20u);
        c.S0 = ps.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        return;
    }
}
