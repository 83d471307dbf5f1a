/*
 * Runs per-frame entity logic on an entity record whose base address arrives in A0. Arguments,
 * results and saved values move through the CPU context's registers, and stack frames live in
 * emulated memory. EntityExplosion_nz0 sets the record up while its halfword at +44 is zero; after
 * that it adds the value at +12 to +4 and animates the entity, destroying it when
 * AnimateEntity_nz0 leaves V0 zero. EntityEquipItemDrop_nz0 picks a handler from a jump table
 * indexed by that same +44 step, claims a slot in a shared 32-entry halfword table and a 52-byte
 * record, and from step 2 on calls BlinkItem_nz0 to rewrite that record's corners each frame. The
 * two larger routines save S registers and RA in their frame and restore them at their shared
 * exit.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_nz0
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityExplosion_nz0(CpuContext c, IMemory m)
    {
        // All reads and writes below go through the concrete PSMemory, so the passed IMemory has
        // to be that type or this cast throws.
        PSMemory memory = (PSMemory)m;

        // Reserves a 24-byte frame and keeps the caller's S0 and RA at SP+16 and SP+20, so S0 can
        // hold the entity pointer across the nested calls.
        c.SP = c.SP - 24u;
        memory.WriteU32((uint)(c.SP + 16u), c.S0);
        c.S0 = c.A0;
        memory.WriteU32((uint)(c.SP + 20u), c.RA);
        // The halfword at +44 picks the path: zero means first-time setup, and any other value
        // means a running entity.
        c.V0 = memory.ReadU16((uint)(c.S0 + 44u));
        if (c.V0 == 0)
        {
            // InitializeEntity_nz0 gets only a fixed address in A0 (base plus 3040) and no entity
            // pointer argument; RA is loaded by hand because the callee relies on the register
            // state it finds.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3040u;
            c.RA = 2149313456u;
            InitializeEntity_nz0(c, m);
            // Sets +84 to 2 and clears +80 and +82 before the parameter halfword at +48 is split
            // into three fields below.
            c.V0 = 2;
            memory.WriteU16((uint)(c.S0 + 84u), (ushort)c.V0);
            c.V0 = memory.ReadU16((uint)(c.S0 + 48u));
            c.V1 = 48;
            memory.WriteU16((uint)(c.S0 + 80u), (ushort)0);
            memory.WriteU16((uint)(c.S0 + 82u), (ushort)0);
            // Bits 4–7 of +48 pick the byte at +24: it is 48 when they are clear, and when any is
            // set +22 is written as 33173 and +24 ends up 16, because the 48 stored first is
            // overwritten.
            c.V0 = c.V0 & 240u;
            if (c.V0 == 0)
            {
                memory.WriteU8((uint)(c.S0 + 24u), (byte)c.V1);
            }
            else
            {
                memory.WriteU8((uint)(c.S0 + 24u), (byte)c.V1);
                c.V0 = 33173u;
                memory.WriteU16((uint)(c.S0 + 22u), (ushort)c.V0);
                c.V0 = 16;
                memory.WriteU8((uint)(c.S0 + 24u), (byte)c.V0);
            }
            // Bits 8–15 of +48, shifted down, go to +36 only when nonzero. For example, 0x0312
            // stores 3 there.
            c.V0 = memory.ReadU16((uint)(c.S0 + 48u));
            c.V0 = c.V0 & 65280u;
            if (c.V0 == 0)
            {
                c.V0 = (uint)(c.V0 >> 8);
            }
            else
            {
                c.V0 = (uint)(c.V0 >> 8);
                memory.WriteU16((uint)(c.S0 + 36u), (ushort)c.V0);
            }
            // Masks +48 down to its low four bits and writes it back, so the word table lookups
            // here and in later calls use an index from 0 to 15. With 0x0312 the index is 2, and
            // the word is read from base+7592+8.
            c.V0 = memory.ReadU16((uint)(c.S0 + 48u));
            c.V0 = c.V0 & 15u;
            memory.WriteU16((uint)(c.S0 + 48u), (ushort)c.V0);
            c.V0 = memory.ReadU16((uint)(c.S0 + 48u));
            c.V0 = c.V0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU32((uint)(c.At + 7592u));
            memory.WriteU32((uint)(c.S0 + 12u), c.V0);
        }
        else
        {
            // Later calls add the 32-bit word at +12 to +4 on every call, with no clamp and with
            // wrap-around on overflow.
            c.V0 = memory.ReadU32((uint)(c.S0 + 4u));
            c.A0 = memory.ReadU32((uint)(c.S0 + 12u));
            c.V1 = memory.ReadU16((uint)(c.S0 + 48u));
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 << 2;
            memory.WriteU32((uint)(c.S0 + 4u), c.V0);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            // The animation argument comes from a second word table at base+7764, indexed by the
            // same masked +48 value times 4. A1 carries the entity.
            c.A0 = memory.ReadU32((uint)(c.At + 7764u));
            c.A1 = c.S0;
            c.RA = 2149313624u;
            AnimateEntity_nz0(c, m);
            // A zero V0 from AnimateEntity_nz0 sends the entity to DestroyEntity_nz0; any other
            // value leaves it alive for the next call.
            if (c.V0 == 0)
            {
                c.A0 = c.S0;
                c.RA = 2149313640u;
                DestroyEntity_nz0(c, m);
            }
        }
        // Restores RA and S0 and releases the 24-byte frame on both paths.
        c.RA = memory.ReadU32((uint)(c.SP + 20u));
        c.S0 = memory.ReadU32((uint)(c.SP + 16u));
        c.SP = c.SP + 24u;
        return;
    }

    /// <summary>
    /// Takes the entity in A0 and a counter in A1. It writes the entity's position ±7 as four
    /// corner points into the 52-byte record indexed by the entity's +100 word, and sets three
    /// bytes per corner to 255 or 128 depending on bit 1 of A1.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void BlinkItem_nz0(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;

        // x comes from +2 and the record index from +100. The shift-and-add chain computes
        // index*52: index → 3× → 12× → 13× → 52×, so index 5 gives 260.
        c.A2 = memory.ReadU16((uint)(c.A0 + 2u));
        c.V1 = memory.ReadU32((uint)(c.A0 + 100u));
        c.A3 = c.A2 - 7u;
        c.A2 = c.A2 + 7u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.T0 = c.V0 + c.V1;
        // The record holds four 12-byte groups starting at +4, +16, +28 and +40, each with three
        // bytes followed by an x and y halfword. The corners are (x−7,y−7), (x+7,y−7), (x−7,y+7)
        // and (x+7,y+7). Values truncate to 16 bits, so x=3 stores 0xFFFC.
        memory.WriteU16((uint)(c.T0 + 32u), (ushort)c.A3);
        memory.WriteU16((uint)(c.T0 + 8u), (ushort)c.A3);
        memory.WriteU16((uint)(c.T0 + 44u), (ushort)c.A2);
        memory.WriteU16((uint)(c.T0 + 20u), (ushort)c.A2);
        c.V0 = memory.ReadU16((uint)(c.A0 + 6u));
        // Only bit 1 of A1 matters. As EntityEquipItemDrop_nz0's counter at +124 counts down (128,
        // 127, 126, 125, …), the bytes switch between 128 and 255 every two frames, and they stay
        // 128 once the counter sits at 0.
        c.A1 = c.A1 & 2u;
        c.V1 = c.V0 - 7u;
        c.V0 = c.V0 + 7u;
        memory.WriteU16((uint)(c.T0 + 22u), (ushort)c.V1);
        memory.WriteU16((uint)(c.T0 + 10u), (ushort)c.V1);
        memory.WriteU16((uint)(c.T0 + 46u), (ushort)c.V0);
        if (c.A1 == 0)
        {
            memory.WriteU16((uint)(c.T0 + 34u), (ushort)c.V0);
        }
        else
        {
            memory.WriteU16((uint)(c.T0 + 34u), (ushort)c.V0);
            c.V0 = 255u;
            goto L_nz0_1;
        }
        c.V0 = 128u;
    // The same value is stored into the three leading bytes of all four corner groups, twelve
    // bytes in all.
    L_nz0_1:
        memory.WriteU8((uint)(c.T0 + 42u), (byte)c.V0);
        memory.WriteU8((uint)(c.T0 + 30u), (byte)c.V0);
        memory.WriteU8((uint)(c.T0 + 18u), (byte)c.V0);
        memory.WriteU8((uint)(c.T0 + 6u), (byte)c.V0);
        memory.WriteU8((uint)(c.T0 + 41u), (byte)c.V0);
        memory.WriteU8((uint)(c.T0 + 29u), (byte)c.V0);
        memory.WriteU8((uint)(c.T0 + 17u), (byte)c.V0);
        memory.WriteU8((uint)(c.T0 + 5u), (byte)c.V0);
        memory.WriteU8((uint)(c.T0 + 40u), (byte)c.V0);
        memory.WriteU8((uint)(c.T0 + 28u), (byte)c.V0);
        memory.WriteU8((uint)(c.T0 + 16u), (byte)c.V0);
        memory.WriteU8((uint)(c.T0 + 4u), (byte)c.V0);
        return;
    }

    /// <summary>
    /// Runs one frame of an item-drop entity in A0. The step at +44 selects a handler: setup, slot
    /// and record claim, falling with floor probes, two timed countdowns, and a final pickup path.
    /// From step 2 on, each frame ends with the blink update.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void EntityEquipItemDrop_nz0(CpuContext c, IMemory m)
    {
        PSMemory memory = (PSMemory)m;

        // Uses a 96-byte frame: S0–S5 and RA are saved at SP+64..88. SP+16 is passed as A2 to the
        // probe calls, and its words are read back afterward.
        c.SP = c.SP - 96u;
        memory.WriteU32((uint)(c.SP + 64u), c.S0);
        c.S0 = c.A0;
        memory.WriteU32((uint)(c.SP + 88u), c.RA);
        memory.WriteU32((uint)(c.SP + 84u), c.S5);
        memory.WriteU32((uint)(c.SP + 80u), c.S4);
        memory.WriteU32((uint)(c.SP + 76u), c.S3);
        memory.WriteU32((uint)(c.SP + 72u), c.S2);
        memory.WriteU32((uint)(c.SP + 68u), c.S1);
        // S2 keeps the low 15 bits of +48 as the item number. Bit 15 is tested separately in the
        // step-4 handler.
        c.V1 = memory.ReadU16((uint)(c.S0 + 48u));
        c.V0 = memory.ReadU16((uint)(c.S0 + 44u));
        c.V0 = c.V0 - 2u;
        // Unsigned wrap makes this a 2..4 range test. Step 0 gives 0−2 = 0xFFFFFFFE, which fails;
        // steps 2, 3 and 4 give 0, 1 and 2, which pass. Inside that range a nonzero byte at +72
        // forces the step to 5.
        c.V0 = c.V0 < 3 ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.S2 = c.V1 & 32767u;
        }
        else
        {
            c.S2 = c.V1 & 32767u;
            c.V0 = memory.ReadU8((uint)(c.S0 + 72u));
            if (c.V0 == 0)
            {
                c.V0 = 5u;
            }
            else
            {
                c.V0 = 5u;
                memory.WriteU16((uint)(c.S0 + 44u), (ushort)c.V0);
            }
        }
        // Steps 0–5 read a handler address from the word table at base+1968+step*4. Steps of 6 or
        // more skip every handler and go straight to the blink update.
        c.V1 = memory.ReadU16((uint)(c.S0 + 44u));
        c.V0 = c.V1 < 6u ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            c.V0 = memory.ReadU32((uint)(c.At + 1968u));
            uint nz0_switch_value_9_nz0 = c.V0;
            // Each of the six listed table values jumps to its label.
            if (nz0_switch_value_9_nz0 <= 0x801BF020u) {
                if (nz0_switch_value_9_nz0 == 0x801BEDA0u) goto L_nz0_0;
                if (nz0_switch_value_9_nz0 == 0x801BEDF8u) goto L_nz0_1;
                if (nz0_switch_value_9_nz0 == 0x801BF020u) goto L_nz0_5;
            } else {
                if (nz0_switch_value_9_nz0 == 0x801BF104u) goto L_nz0_7;
                if (nz0_switch_value_9_nz0 == 0x801BF170u) goto L_nz0_10;
                if (nz0_switch_value_9_nz0 == 0x801BF1E0u) goto L_nz0_11;
            }
            // A table value matching none of the six is called through Dispatcher.Call, and the
            // method returns right after it.
            Dispatcher.Call(c, m, c.V0);
            return;
        L_nz0_0:
            c.V0 = 2147745792u;
            c.V0 = memory.ReadU32((uint)(c.V0 - 13920));
            if (c.V0 == 0)
            {
                c.A0 = 0u;
            }
            else
            {
                c.A0 = 0u;
                c.V0 = 2149318656u;
                c.V0 = c.V0 - 7412u;
                memory.WriteU32((uint)(c.S0 + 40u), c.V0);
                c.V0 = 3u;
                memory.WriteU16((uint)(c.S0 + 48u), (ushort)0);
                memory.WriteU16((uint)(c.S0 + 38u), (ushort)c.V0);
                c.RA = 2149314000u;
                SetStep_nz0(c, m);
                c.A0 = c.S0;
                c.RA = 2149314008u;
                EntityPrizeDrop_nz0(c, m);
                goto L_nz0_15;
            }
            // Otherwise InitializeEntity_nz0 runs with base+3028 and the blink counter at +124 is
            // cleared.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 3028u;
            c.RA = 2149314032u;
            InitializeEntity_nz0(c, m);
            memory.WriteU16((uint)(c.S0 + 124u), (ushort)0);
            goto L_nz0_14;
        L_nz0_1:
            c.A2 = c.SP + 16u;
            c.A0 = (uint)(short)memory.ReadU16((uint)(c.S0 + 2u));
            c.A1 = (uint)(short)memory.ReadU16((uint)(c.S0 + 6u));
            c.V0 = 2147745792u;
            c.V0 = memory.ReadU32((uint)(c.V0 - 14404));
            c.A3 = 0u;
            c.RA = 2149314072u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = memory.ReadU32((uint)(c.SP + 16u));
            c.V0 = c.V0 & 7u;
            if (c.V0 != 0)
            {
                c.S1 = 0u;
                goto L_nz0_13;
            }
            // S5 points at a shared table of 32 halfwords. The loop finds the first zero entry; S1
            // becomes its index, or 32 when every entry is in use.
            c.S1 = 0u;
            c.S5 = 2149384192u;
            c.S5 = c.S5 - 18624u;
            c.V0 = c.S1 << 16;
            while (true)
            {
                Interrupts.Poll(c, m);
                // Shifting left 16 and then arithmetic right 15 turns the index into a
                // sign-extended byte offset, so index 3 reads at S5+6.
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = c.V0 + c.S5;
                c.V0 = memory.ReadU16((uint)(c.V0));
                if (c.V0 == 0)
                {
                    c.V0 = c.S1 + 1u;
                    goto L_nz0_2;
                }
                c.V0 = c.S1 + 1u;
                c.S1 = c.V0;
                c.V0 = c.V0 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (int)c.V0 < 32 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.V0 = c.S1 << 16;
            }
            c.V0 = c.S1 << 16;
        L_nz0_2:
            c.V0 = c.S1 << 16;
            // S4 is the slot index sign-extended from 16 bits. Only an index below 32 continues; a
            // full table falls to DestroyEntity_nz0.
            c.S4 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.S4 < 32 ? 1u : 0u;
            if (c.V0 != 0)
            {
                // A nonzero halfword at +148 sets one bit in a global byte array: n = value−1
                // selects byte n>>3 and bit n&7. For example, 10 gives n=9, byte 1 and mask 2.
                c.V0 = (uint)(short)memory.ReadU16((uint)(c.S0 + 148u));
                if (c.V0 == 0)
                {
                    c.A0 = c.V0;
                }
                else
                {
                    c.A0 = c.V0;
                    c.A0 = c.A0 - 1u;
                    c.A1 = c.A0 << 16;
                    c.A1 = (uint)((int)c.A1 >> 19);
                    c.A0 = c.A0 & 7u;
                    c.V0 = 1u;
                    c.At = 2147745792u;
                    c.At = c.At + c.A1;
                    c.V1 = memory.ReadU8((uint)(c.At - 16484));
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V1 = c.V1 | c.V0;
                    c.At = 2147745792u;
                    c.At = c.At + c.A1;
                    memory.WriteU8((uint)(c.At - 16484), (byte)c.V1);
                }
                // This call (A0=4, A1=1) must return a record index other than −1 after sign
                // extension. A result of −1 destroys the item.
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = memory.ReadU32((uint)(c.V0 - 14408));
                c.A1 = 1u;
                c.RA = 2149314264u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                c.V0 = 4294967295u;
                if (c.S3 != c.V0)
                {
                    c.V1 = 8388608u;
                    goto L_nz0_3;
                }
                c.V1 = 8388608u;
            }
            c.A0 = c.S0;
            c.RA = 2149314292u;
            DestroyEntity_nz0(c, m);
            goto L_nz0_15;
        L_nz0_3:
            c.V0 = memory.ReadU32((uint)(c.S0 + 52u));
            memory.WriteU32((uint)(c.S0 + 100u), c.S3);
            c.V0 = c.V0 | c.V1;
            memory.WriteU32((uint)(c.S0 + 52u), c.V0);
            c.V0 = c.S4 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 480u;
            memory.WriteU16((uint)(c.V0), (ushort)c.V1);
            // Items 0–168 use the first global table with 52-byte entries and its halfwords at
            // +44/+46. Items from 169 up use the second table with 32-byte entries at item−169 and
            // its halfwords at +24/+26. For example, item 170 reads entry 1 at offset 32.
            c.V1 = c.S2 & 65535u;
            c.V0 = c.V1 < 169u ? 1u : 0u;
            if (c.V0 == 0)
            {
                memory.WriteU16((uint)(c.S0 + 140u), (ushort)c.S1);
            }
            else
            {
                memory.WriteU16((uint)(c.S0 + 140u), (ushort)c.S1);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V1 = 2147745792u;
                c.V1 = memory.ReadU32((uint)(c.V1 - 14288));
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.A0 = memory.ReadU16((uint)(c.V0 + 44u));
                c.A1 = memory.ReadU16((uint)(c.V0 + 46u));
                goto L_nz0_4;
            }
            c.S2 = c.S2 - 169u;
            c.V0 = c.S2 & 65535u;
            c.V1 = 2147745792u;
            c.V1 = memory.ReadU32((uint)(c.V1 - 14284));
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            c.A0 = memory.ReadU16((uint)(c.V0 + 24u));
            c.A1 = memory.ReadU16((uint)(c.V0 + 26u));
        L_nz0_4:
            c.V0 = 2147745792u;
            c.V0 = memory.ReadU32((uint)(c.V0 - 14292));
            c.A2 = c.S4;
            c.RA = 2149314448u;
            Dispatcher.Call(c, m, c.V0);
            // A3 is the same 52-byte record that BlinkItem_nz0 addresses, here reached from S3
            // rather than from +100, which holds the same value.
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            // Per-slot bytes come from the slot index. For slot 10: (10&7)<<4 = 32 gives 33 and
            // 47, and (10&24)<<1 = 16 gives 145 and 159. The halfword at +14 becomes 10+464 = 474.
            c.V1 = c.S1;
            c.A0 = c.V1 & 7u;
            c.A0 = c.A0 << 4;
            c.A1 = c.A0 | 1u;
            c.A0 = c.A0 | 15u;
            c.V1 = c.V1 & 24u;
            c.V1 = c.V1 << 1;
            c.A2 = c.V1 | 129u;
            c.V1 = c.V1 | 143u;
            c.V0 = 26u;
            memory.WriteU16((uint)(c.A3 + 26u), (ushort)c.V0);
            c.V0 = c.S1 + 464u;
            memory.WriteU8((uint)(c.A3 + 49u), (byte)c.V1);
            memory.WriteU8((uint)(c.A3 + 37u), (byte)c.V1);
            c.V1 = 128u;
            memory.WriteU16((uint)(c.A3 + 14u), (ushort)c.V0);
            c.V0 = 6u;
            memory.WriteU8((uint)(c.A3 + 36u), (byte)c.A1);
            memory.WriteU8((uint)(c.A3 + 12u), (byte)c.A1);
            memory.WriteU8((uint)(c.A3 + 48u), (byte)c.A0);
            memory.WriteU8((uint)(c.A3 + 24u), (byte)c.A0);
            memory.WriteU8((uint)(c.A3 + 25u), (byte)c.A2);
            memory.WriteU8((uint)(c.A3 + 13u), (byte)c.A2);
            memory.WriteU16((uint)(c.A3 + 38u), (ushort)c.V1);
            memory.WriteU16((uint)(c.A3 + 50u), (ushort)c.V0);
            // Record +38 gets 128 and the blink counter at +124 starts at 128 before the step
            // advances.
            c.V0 = memory.ReadU16((uint)(c.S0 + 44u));
            memory.WriteU16((uint)(c.S0 + 124u), (ushort)c.V1);
            goto L_nz0_8;
        L_nz0_5:
            c.V0 = memory.ReadU32((uint)(c.S0 + 12u));
            if ((int)c.V0 >= 0)
            {
                c.A2 = c.SP + 16u;
            }
            else
            {
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A0 = (uint)(short)memory.ReadU16((uint)(c.S0 + 2u));
                c.A1 = (uint)(short)memory.ReadU16((uint)(c.S0 + 6u));
                c.V0 = 2147745792u;
                c.V0 = memory.ReadU32((uint)(c.V0 - 14404));
                c.A1 = c.A1 - 7u;
                c.RA = 2149314640u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = memory.ReadU32((uint)(c.SP + 16u));
                c.V0 = c.V0 & 5u;
                if (c.V0 != 0)
                {
                    memory.WriteU32((uint)(c.S0 + 12u), (uint)0);
                }
            }
            // After moving, a probe 7 below y lands the item only when bits 0 or 2 are hit and +12
            // is positive. Otherwise FallEntity_nz0 runs.
            c.RA = 2149314672u;
            MoveEntity_nz0(c, m);
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            c.A0 = (uint)(short)memory.ReadU16((uint)(c.S0 + 2u));
            c.A1 = (uint)(short)memory.ReadU16((uint)(c.S0 + 6u));
            c.V0 = 2147745792u;
            c.V0 = memory.ReadU32((uint)(c.V0 - 14404));
            c.A1 = c.A1 + 7u;
            c.RA = 2149314708u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = memory.ReadU32((uint)(c.SP + 16u));
            c.V0 = c.V0 & 5u;
            if (c.V0 != 0)
            {
                c.V0 = memory.ReadU32((uint)(c.S0 + 12u));
                if ((int)c.V0 <= 0)
                {
                    c.V0 = 240u;
                }
                else
                {
                    c.V0 = 240u;
                    memory.WriteU32((uint)(c.S0 + 8u), (uint)0);
                    memory.WriteU32((uint)(c.S0 + 12u), (uint)0);
                    // On landing, both words at +8 and +12 are cleared, the byte at +128 is set to
                    // 240, y is adjusted by the halfword at SP+40 from the probe buffer, and the
                    // step advances.
                    c.A0 = memory.ReadU16((uint)(c.SP + 40u));
                    c.V1 = memory.ReadU16((uint)(c.S0 + 44u));
                    memory.WriteU8((uint)(c.S0 + 128u), (byte)c.V0);
                    c.V0 = memory.ReadU16((uint)(c.S0 + 6u));
                    c.V1 = c.V1 + 1u;
                    c.V0 = c.V0 + c.A0;
                    memory.WriteU16((uint)(c.S0 + 6u), (ushort)c.V0);
                    memory.WriteU16((uint)(c.S0 + 44u), (ushort)c.V1);
                    goto L_nz0_6;
                }
            }
            c.RA = 2149314796u;
            FallEntity_nz0(c, m);
        L_nz0_6:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 7580u;
            c.A1 = 2u;
            c.RA = 2149314812u;
            CheckFieldCollision_nz0(c, m);
            goto L_nz0_14;
        L_nz0_7:
            c.A0 = 1u;
            c.RA = 2149314828u;
            PrizeDropFall2_nz0(c, m);
            c.V0 = memory.ReadU16((uint)(c.S0 + 48u));
            c.V0 = c.V0 & 32768u;
            if (c.V0 != 0)
            {
                c.V1 = 16u;
                goto L_nz0_9;
            }
            c.V1 = 16u;
            // Otherwise the byte at +128 counts down from 240. When it reaches 0 it is reloaded
            // with 80 and the step advances.
            c.V0 = memory.ReadU8((uint)(c.S0 + 128u));
            c.V0 = c.V0 - 1u;
            memory.WriteU8((uint)(c.S0 + 128u), (byte)c.V0);
            c.V0 = c.V0 & 255u;
            if (c.V0 != 0)
            {
                c.V1 = 80u;
                goto L_nz0_14;
            }
            c.V1 = 80u;
            c.V0 = memory.ReadU16((uint)(c.S0 + 44u));
            memory.WriteU8((uint)(c.S0 + 128u), (byte)c.V1);
        L_nz0_8:
            c.V0 = c.V0 + 1u;
            memory.WriteU16((uint)(c.S0 + 44u), (ushort)c.V0);
            goto L_nz0_14;
        L_nz0_9:
            c.V0 = (uint)(short)memory.ReadU16((uint)(c.S0 + 140u));
            c.V0 = c.V0 << 1;
            c.At = 2149384192u;
            c.At = c.At + c.V0;
            memory.WriteU16((uint)(c.At - 18624), (ushort)c.V1);
            goto L_nz0_14;
        L_nz0_10:
            c.A0 = 1u;
            c.RA = 2149314936u;
            PrizeDropFall2_nz0(c, m);
            c.V0 = memory.ReadU8((uint)(c.S0 + 128u));
            c.A0 = c.V0 + 255u;
            c.V0 = c.A0;
            memory.WriteU8((uint)(c.S0 + 128u), (byte)c.V0);
            c.V0 = c.V0 & 255u;
            if (c.V0 == 0)
            {
                goto L_nz0_13;
            }
            // While the count runs, record +50 alternates every two frames: bit 1 set gives 8 and
            // clear gives 2. For example, 79 gives 8 and 77 gives 2.
            c.V1 = memory.ReadU32((uint)(c.S0 + 100u));
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            c.V0 = c.A0 & 2u;
            if (c.V0 == 0)
            {
                c.V0 = 8u;
            }
            else
            {
                c.V0 = 8u;
                memory.WriteU16((uint)(c.A3 + 50u), (ushort)c.V0);
                goto L_nz0_14;
            }
            c.V0 = 2u;
            memory.WriteU16((uint)(c.A3 + 50u), (ushort)c.V0);
            goto L_nz0_14;
        L_nz0_11:
            c.S1 = 2148073472u;
            c.S1 = c.S1 + 29712u;
            c.V0 = memory.ReadU32((uint)(c.S1));
            if (c.V0 != 0)
            {
                c.A0 = 2148073472u;
                c.A0 = memory.ReadU32((uint)(c.A0 + 29716u));
                c.V0 = 2147745792u;
                c.V0 = memory.ReadU32((uint)(c.V0 - 14412));
                c.RA = 2149315092u;
                Dispatcher.Call(c, m, c.V0);
                memory.WriteU32((uint)(c.S1), (uint)0);
            }
            c.V0 = 2147745792u;
            c.V0 = memory.ReadU32((uint)(c.V0 - 14372));
            c.A0 = 1660u;
            c.RA = 2149315116u;
            Dispatcher.Call(c, m, c.V0);
            // The item picks a table entry as in step 1, with A1 = 0 for the first table and 2 for
            // the second. The word at the start of the entry is passed to BottomCornerText_nz0
            // after the pointer call here.
            c.A0 = c.S2 & 65535u;
            c.V0 = c.A0 < 169u ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                c.A1 = 0u;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V1 = 2147745792u;
                c.V1 = memory.ReadU32((uint)(c.V1 - 14288));
                c.V0 = c.V0 << 2;
                goto L_nz0_12;
            }
            c.S2 = c.S2 - 169u;
            c.A0 = c.S2 & 65535u;
            c.A1 = 2u;
            c.V1 = 2147745792u;
            c.V1 = memory.ReadU32((uint)(c.V1 - 14284));
            c.V0 = c.A0 << 5;
        L_nz0_12:
            c.V0 = c.V0 + c.V1;
            c.V1 = 2147745792u;
            c.V1 = memory.ReadU32((uint)(c.V1 - 14260));
            c.S1 = memory.ReadU32((uint)(c.V0));
            c.RA = 2149315212u;
            Dispatcher.Call(c, m, c.V1);
            c.A0 = c.S1;
            c.A1 = 1u;
            c.RA = 2149315224u;
            BottomCornerText_nz0(c, m);
        L_nz0_13:
            c.A0 = c.S0;
            c.RA = 2149315232u;
            DestroyEntity_nz0(c, m);
        }
    L_nz0_14:
        c.V0 = memory.ReadU16((uint)(c.S0 + 44u));
        c.V0 = c.V0 < 2 ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = memory.ReadU16((uint)(c.S0 + 124u));
            if (c.V0 != 0)
            {
                c.V0 = memory.ReadU16((uint)(c.S0 + 124u));
                c.V0 = c.V0 - 1u;
                memory.WriteU16((uint)(c.S0 + 124u), (ushort)c.V0);
            }
            c.A1 = memory.ReadU16((uint)(c.S0 + 124u));
            c.A0 = c.S0;
            c.RA = 2149315296u;
            BlinkItem_nz0(c, m);
        }
    L_nz0_15:
        c.RA = memory.ReadU32((uint)(c.SP + 88u));
        c.S5 = memory.ReadU32((uint)(c.SP + 84u));
        c.S4 = memory.ReadU32((uint)(c.SP + 80u));
        c.S3 = memory.ReadU32((uint)(c.SP + 76u));
        c.S2 = memory.ReadU32((uint)(c.SP + 72u));
        c.S1 = memory.ReadU32((uint)(c.SP + 68u));
        c.S0 = memory.ReadU32((uint)(c.SP + 64u));
        c.SP = c.SP + 96u;
        return;
    }
}
