/*
 * Three entity update routines run against emulated CPU registers (`c`) and guest memory (`p`),
 * with arguments in A0/A1 and the entity base held in S0. Each routine decides what to do from the
 * halfword step counter at entity +44. `func_801AC260` sets up an entity on step 0 and afterwards
 * advances and animates it. `BO5_EntityEquipItemDrop` takes an entity through six steps: a
 * screen-slot search, falling, two countdowns and a final call that ends in destruction. On most
 * paths it finishes by calling `BO5_BlinkItem`, which rewrites a four-vertex primitive around the
 * entity.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Collections.Concurrent;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

namespace Recompiled
{
public static partial class SoTN_bo5
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static unsafe void func_801AC260(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        // Opens a 24-byte frame and saves S0 and RA in it; the epilogue reloads both from the same
        // offsets, so the two must stay in step.
        c.SP = c.SP - 0x18u;
        p.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 20u, c.RA);
        c.V0 = p.ReadU16(c.S0 + 44u);
        // A zero step means first run: initialize the entity and its fields. Any other step only
        // advances and animates it.
        if (c.V0 == 0u)
        {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1132u;
            c.RA = 0x801AC290u;
            BO5_InitializeEntity(c, m);
            c.V0 = 2u;
            p.WriteU16(c.S0 + 84u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 48u);
            c.V1 = 48u;
            p.WriteU16(c.S0 + 80u, (ushort)0);
            p.WriteU16(c.S0 + 82u, (ushort)0);
            c.V0 = c.V0 & 240u;
            // When the nibble at 0xF0 of the +48 halfword is set, byte +24 gets 16 and +22 gets
            // 33173. Otherwise +24 gets 48. The first write of 48 in the else branch is always
            // overwritten.
            if (c.V0 == 0u)
            {
                p.WriteU8(c.S0 + 24u, (byte)c.V1);
            }
            else
            {
                p.WriteU8(c.S0 + 24u, (byte)c.V1);
                c.V0 = 33173u;
                p.WriteU16(c.S0 + 22u, (ushort)c.V0);
                c.V0 = 16u;
                p.WriteU8(c.S0 + 24u, (byte)c.V0);
            }
            c.V0 = p.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 & 65280u;
            // A nonzero high byte of +48 is shifted down and stored at +36, so 0x0305 stores 3
            // there.
            if (c.V0 == 0u)
            {
                c.V0 = c.V0 >> 8;
            }
            else
            {
                c.V0 = c.V0 >> 8;
                p.WriteU16(c.S0 + 36u, (ushort)c.V0);
            }
            // Only the low nibble of +48 is kept, and it is used as a word index into a table
            // whose entry goes to +12. Index 5 reads the word 20 bytes into that table.
            c.V0 = p.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 & 15u;
            p.WriteU16(c.S0 + 48u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 << 2;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU32(c.At + 5524u);
            p.WriteU32(c.S0 + 12u, c.V0);
        }
        else
        {
            // The word at +12 is added to the word at +4 each call. +48 (shifted by 2) then picks
            // the animation data word passed in A0.
            c.V0 = p.ReadU32(c.S0 + 4u);
            c.A0 = p.ReadU32(c.S0 + 12u);
            c.V1 = p.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 + c.A0;
            c.V1 = c.V1 << 2;
            p.WriteU32(c.S0 + 4u, c.V0);
            c.At = 2149056512u;
            c.At = c.At + c.V1;
            c.A0 = p.ReadU32(c.At + 5696u);
            c.A1 = c.S0;
            c.RA = 0x801AC338u;
            BO5_AnimateEntity(c, m);
            // A zero result in V0 from `BO5_AnimateEntity` ends the entity.
            if (c.V0 == 0u)
            {
                c.A0 = c.S0;
                c.RA = 0x801AC348u;
                DestroyEntity_bo5(c, m);
            }
        }
        c.RA = p.ReadU32(c.SP + 20u);
        c.S0 = p.ReadU32(c.SP + 16u);
        c.SP = c.SP + 24u;
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static unsafe void BO5_BlinkItem(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        // A0 is the entity and A1 a counter. The primitive index at +100 is turned into an address
        // as index*52, built from shifts: (v*3*4 + v)*4. Index 3 gives 156.
        c.A2 = p.ReadU16(c.A0 + 2u);
        c.V1 = p.ReadU32(c.A0 + 100u);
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
        // Writes x-7 to the halfwords at +8 and +32 and x+7 to +20 and +44, where x is the entity
        // halfword at +2. This makes a box 14 units wide.
        p.WriteU16(c.T0 + 32u, (ushort)c.A3);
        p.WriteU16(c.T0 + 8u, (ushort)c.A3);
        p.WriteU16(c.T0 + 44u, (ushort)c.A2);
        p.WriteU16(c.T0 + 20u, (ushort)c.A2);
        c.V0 = p.ReadU16(c.A0 + 6u);
        c.A1 = c.A1 & 2u;
        // Uses the same ±7 around the halfword at +6: minus 7 goes to +10 and +22, plus 7 goes to
        // +34 and +46.
        c.V1 = c.V0 - 7u;
        c.V0 = c.V0 + 7u;
        p.WriteU16(c.T0 + 22u, (ushort)c.V1);
        p.WriteU16(c.T0 + 10u, (ushort)c.V1);
        p.WriteU16(c.T0 + 46u, (ushort)c.V0);
        // Bit 1 of the counter picks 255 or 128 for the twelve bytes below, so the value flips
        // every two counts. Counters 2 and 3 give 255, and 4 and 5 give 128. A zero counter always
        // gives 128.
        if (c.A1 == 0u)
        {
            p.WriteU16(c.T0 + 34u, (ushort)c.V0);
            c.V0 = 128u;
        }
        else
        {
            p.WriteU16(c.T0 + 34u, (ushort)c.V0);
            c.V0 = 255u;
        }
        // These are three consecutive bytes in each of four 12-byte groups (offsets 4–6, 16–18,
        // 28–30, 40–42), all set to the same value.
        p.WriteU8(c.T0 + 42u, (byte)c.V0);
        p.WriteU8(c.T0 + 30u, (byte)c.V0);
        p.WriteU8(c.T0 + 18u, (byte)c.V0);
        p.WriteU8(c.T0 + 6u, (byte)c.V0);
        p.WriteU8(c.T0 + 41u, (byte)c.V0);
        p.WriteU8(c.T0 + 29u, (byte)c.V0);
        p.WriteU8(c.T0 + 17u, (byte)c.V0);
        p.WriteU8(c.T0 + 5u, (byte)c.V0);
        p.WriteU8(c.T0 + 40u, (byte)c.V0);
        p.WriteU8(c.T0 + 28u, (byte)c.V0);
        p.WriteU8(c.T0 + 16u, (byte)c.V0);
        p.WriteU8(c.T0 + 4u, (byte)c.V0);
        return;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static unsafe void BO5_EntityEquipItemDrop(CpuContext c, IMemory m)
    {
        PSMemory p = (PSMemory)m;
        // Opens a 96-byte frame and saves RA and S0–S5. Every path that reaches `L_Exit` restores
        // them.
        c.SP = c.SP - 0x60u;
        p.WriteU32(c.SP + 64u, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 88u, c.RA);
        p.WriteU32(c.SP + 84u, c.S5);
        p.WriteU32(c.SP + 80u, c.S4);
        p.WriteU32(c.SP + 76u, c.S3);
        p.WriteU32(c.SP + 72u, c.S2);
        p.WriteU32(c.SP + 68u, c.S1);
        // S2 keeps the item number from +48 with bit 15 masked off. The switch and several steps
        // read bit 15 on its own.
        c.V1 = p.ReadU16(c.S0 + 48u);
        c.V0 = p.ReadU16(c.S0 + 44u);
        c.V0 = c.V0 - 2u;
        // The unsigned subtract-and-compare tests for steps 2, 3 or 4. In those steps a nonzero
        // byte at +72 jumps the entity straight to step 5.
        c.V0 = (uint)(c.V0 < 3u ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.S2 = c.V1 & 32767u;
        }
        else
        {
            c.S2 = c.V1 & 32767u;
            c.V0 = p.ReadU8(c.S0 + 72u);
            if (c.V0 == 0u)
            {
                c.V0 = 5u;
            }
            else
            {
                c.V0 = 5u;
                p.WriteU16(c.S0 + 44u, (ushort)c.V0);
            }
        }
        c.V1 = p.ReadU16(c.S0 + 44u);
        // Steps 0–5 are dispatched through a table of six code addresses. Step 6 or higher skips
        // the switch and goes straight to the blink handling.
        c.V0 = (uint)(c.V1 < 6u ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149187584u;
            c.At = c.At + c.V0;
            c.V0 = p.ReadU32(c.At - 1552u);
            switch (c.V0)
            {
                case 0x801AC480u: goto L_801AC480;
                case 0x801AC4D8u: goto L_801AC4D8;
                case 0x801AC700u: goto L_801AC700;
                case 0x801AC7E4u: goto L_801AC7E4;
                case 0x801AC850u: goto L_801AC850;
                case 0x801AC8C0u: goto L_801AC8C0;
                default: Dispatcher.Call(c, m, c.V0); return;
            }

        // Step 0. If a global word is nonzero, the entity is reconfigured (+40, +48 cleared, +38 =
        // 3), two routines are called, and the function returns without blinking. Otherwise it is
        // initialized with its blink counter at +124 cleared.
        L_801AC480:
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 13920u);
            if (c.V0 == 0u)
            {
                c.A0 = 0u;
            }
            else
            {
                c.A0 = 0u;
                c.V0 = 2149253120u;
                c.V0 = c.V0 - 17940u;
                p.WriteU32(c.S0 + 40u, c.V0);
                c.V0 = 3u;
                p.WriteU16(c.S0 + 48u, (ushort)0);
                p.WriteU16(c.S0 + 38u, (ushort)c.V0);
                c.RA = 0x801AC4B0u;
                func_801AAC0C(c, m);
                c.A0 = c.S0;
                c.RA = 0x801AC4B8u;
                Dispatcher.Call(c, m, 2149235180u);
                goto L_Exit;
            }
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1120u;
            c.RA = 0x801AC4D0u;
            BO5_InitializeEntity(c, m);
            p.WriteU16(c.S0 + 124u, (ushort)0);
            goto L_Blink;

        L_801AC4D8:
            c.A2 = c.SP + 16u;
            c.A0 = (uint)(short)p.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)p.ReadU16(c.S0 + 6u);
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14404u);
            c.A3 = 0u;
            c.RA = 0x801AC4F8u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = p.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 7u;
            if (c.V0 != 0u)
            {
                c.S1 = 0u;
                goto L_Destroy;
            }
            c.S1 = 0u;
            c.S5 = 2149253120u;
            c.S5 = c.S5 + 22000u;
            // Searches a table of 32 halfword slots for the first zero entry. The index is shifted
            // left 16 and arithmetically right 15, giving index*2 as a byte offset, so slot 5
            // reads offset 10.
            c.V0 = c.S1 << 16;
        L_ScanSlot:
            Interrupts.Poll(c, m);
            c.V0 = (uint)((int)c.V0 >> 15);
            c.V0 = c.V0 + c.S5;
            c.V0 = p.ReadU16(c.V0);
            if (c.V0 == 0u)
            {
                // A zero entry leaves S1 at the free slot. This V0 value is not used, because
                // `L_SlotSearchDone` recomputes from S1.
                c.V0 = c.S1 + 1u;
                goto L_SlotSearchDone;
            }
            c.V0 = c.S1 + 1u;
            c.S1 = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 32 ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = c.S1 << 16;
                goto L_ScanSlot;
            }
            c.V0 = c.S1 << 16;
        L_SlotSearchDone:
            c.V0 = c.S1 << 16;
            // S4 is the slot index sign-extended to 16 bits. A value of 32 means every slot was
            // taken, and the entity is destroyed.
            c.S4 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.S4 < 32 ? 1 : 0);
            if (c.V0 != 0u)
            {
                // A nonzero id at +148 sets one bit in a global byte array. Id minus 1 gives the
                // byte (shifted right by 3) and the bit (low 3 bits), so id 10 sets bit 1 of byte
                // 1.
                c.V0 = (uint)(short)p.ReadU16(c.S0 + 148u);
                if (c.V0 == 0u)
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
                    c.V1 = p.ReadU8(c.At - 16484u);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V1 = c.V1 | c.V0;
                    c.At = 2147745792u;
                    c.At = c.At + c.A1;
                    p.WriteU8(c.At - 16484u, (byte)c.V1);
                }
                // The call with arguments (4, 1) returns a 16-bit index, sign-extended into S3. A
                // result of -1 means none was available, and the entity is destroyed.
                c.A0 = 4u;
                c.V0 = 2147745792u;
                c.V0 = p.ReadU32(c.V0 - 14408u);
                c.A1 = 1u;
                c.RA = 0x801AC5B8u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                if (c.S3 != c.V0)
                {
                    c.V1 = 8388608u;
                    goto L_StoreSlot;
                }
                c.V1 = 8388608u;
            }
            c.A0 = c.S0;
            c.RA = 0x801AC5D4u;
            DestroyEntity_bo5(c, m);
            goto L_Exit;

        L_StoreSlot:
            c.V0 = p.ReadU32(c.S0 + 52u);
            p.WriteU32(c.S0 + 100u, c.S3);
            c.V0 = c.V0 | c.V1;
            p.WriteU32(c.S0 + 52u, c.V0);
            c.V0 = c.S4 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 480u;
            p.WriteU16(c.V0, (ushort)c.V1);
            c.V1 = c.S2 & 65535u;
            // Item numbers below 169 index a table of 52-byte entries and read halfwords +44/+46.
            // Higher numbers subtract 169 and index 32-byte entries at +24/+26. Item 170 reads
            // entry 1 of the second table.
            c.V0 = (uint)(c.V1 < 169u ? 1 : 0);
            if (c.V0 == 0u)
            {
                p.WriteU16(c.S0 + 140u, (ushort)c.S1);
            }
            else
            {
                p.WriteU16(c.S0 + 140u, (ushort)c.S1);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V1 = 2147745792u;
                c.V1 = p.ReadU32(c.V1 - 14288u);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.A0 = p.ReadU16(c.V0 + 44u);
                c.A1 = p.ReadU16(c.V0 + 46u);
                goto L_HaveIcon;
            }
            c.S2 = c.S2 - 169u;
            c.V0 = c.S2 & 65535u;
            c.V1 = 2147745792u;
            c.V1 = p.ReadU32(c.V1 - 14284u);
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            c.A0 = p.ReadU16(c.V0 + 24u);
            c.A1 = p.ReadU16(c.V0 + 26u);
        L_HaveIcon:
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14292u);
            c.A2 = c.S4;
            c.RA = 0x801AC670u;
            // The two halfwords from the entry are passed with the slot index in A2 to a function
            // pointer.
            Dispatcher.Call(c, m, c.V0);
            // The primitive address is base + S3*52, the same formula `BO5_BlinkItem` uses.
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            c.V1 = c.S1;
            // Derives per-slot texture coordinates. (slot&7)<<4 gives the base of the bytes at
            // +12/+36 (base|1) and +24/+48 (base|15). (slot&24)<<1 gives the base of +13/+25
            // (|129) and +37/+49 (|143). For slot 9 these are 17, 31, 145 and 159.
            c.A0 = c.V1 & 7u;
            c.A0 = c.A0 << 4;
            c.A1 = c.A0 | 1u;
            c.A0 = c.A0 | 15u;
            c.V1 = c.V1 & 24u;
            c.V1 = c.V1 << 1;
            c.A2 = c.V1 | 129u;
            c.V1 = c.V1 | 143u;
            c.V0 = 26u;
            p.WriteU16(c.A3 + 26u, (ushort)c.V0);
            // Halfword +14 gets 464 plus the slot number, so each slot gets its own value.
            c.V0 = c.S1 + 464u;
            p.WriteU8(c.A3 + 49u, (byte)c.V1);
            p.WriteU8(c.A3 + 37u, (byte)c.V1);
            c.V1 = 128u;
            p.WriteU16(c.A3 + 14u, (ushort)c.V0);
            c.V0 = 6u;
            p.WriteU8(c.A3 + 36u, (byte)c.A1);
            p.WriteU8(c.A3 + 12u, (byte)c.A1);
            p.WriteU8(c.A3 + 48u, (byte)c.A0);
            p.WriteU8(c.A3 + 24u, (byte)c.A0);
            p.WriteU8(c.A3 + 25u, (byte)c.A2);
            p.WriteU8(c.A3 + 13u, (byte)c.A2);
            p.WriteU16(c.A3 + 38u, (ushort)c.V1);
            p.WriteU16(c.A3 + 50u, (ushort)c.V0);
            c.V0 = p.ReadU16(c.S0 + 44u);
            // The blink counter at +124 starts at 128, and the step moves to 2 through
            // `L_NextStep` using the step read just above.
            p.WriteU16(c.S0 + 124u, (ushort)c.V1);
            goto L_NextStep;

        L_801AC700:
            c.V0 = p.ReadU32(c.S0 + 12u);
            if ((int)c.V0 >= 0)
            {
                c.A2 = c.SP + 16u;
            }
            else
            {
                c.A2 = c.SP + 16u;
                c.A3 = 0u;
                c.A0 = (uint)(short)p.ReadU16(c.S0 + 2u);
                c.A1 = (uint)(short)p.ReadU16(c.S0 + 6u);
                c.V0 = 2147745792u;
                c.V0 = p.ReadU32(c.V0 - 14404u);
                c.A1 = c.A1 - 7u;
                c.RA = 0x801AC730u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = p.ReadU32(c.SP + 16u);
                c.V0 = c.V0 & 5u;
                if (c.V0 != 0u)
                {
                    p.WriteU32(c.S0 + 12u, 0u);
                }
            }
            c.RA = 0x801AC750u;
            func_801AA380(c, m);
            c.A2 = c.SP + 16u;
            c.A3 = 0u;
            // After `func_801AA380`, probes 7 units below. A hit while +12 is positive clears +8
            // and +12 and sets the countdown byte at +128 to 240. It also adds the probe's
            // halfword at SP+40 to +6 and moves to step 3.
            c.A0 = (uint)(short)p.ReadU16(c.S0 + 2u);
            c.A1 = (uint)(short)p.ReadU16(c.S0 + 6u);
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14404u);
            c.A1 = c.A1 + 7u;
            c.RA = 0x801AC774u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = p.ReadU32(c.SP + 16u);
            c.V0 = c.V0 & 5u;
            if (c.V0 != 0u)
            {
                c.V0 = p.ReadU32(c.S0 + 12u);
                if ((int)c.V0 <= 0)
                {
                    c.V0 = 240u;
                }
                else
                {
                    c.V0 = 240u;
                    p.WriteU32(c.S0 + 8u, 0u);
                    p.WriteU32(c.S0 + 12u, 0u);
                    c.A0 = p.ReadU16(c.SP + 40u);
                    c.V1 = p.ReadU16(c.S0 + 44u);
                    p.WriteU8(c.S0 + 128u, (byte)c.V0);
                    c.V0 = p.ReadU16(c.S0 + 6u);
                    c.V1 = c.V1 + 1u;
                    c.V0 = c.V0 + c.A0;
                    p.WriteU16(c.S0 + 6u, (ushort)c.V0);
                    p.WriteU16(c.S0 + 44u, (ushort)c.V1);
                    goto L_CheckCollision;
                }
            }
            // When there is no hit, or +12 is not positive, a fixed routine is called before the
            // shared collision check.
            c.RA = 0x801AC7CCu;
            Dispatcher.Call(c, m, 2149229488u);
        L_CheckCollision:
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 5512u;
            c.A1 = 2u;
            c.RA = 0x801AC7DCu;
            BO5_CheckFieldCollision(c, m);
            goto L_Blink;

        L_801AC7E4:
            c.A0 = 1u;
            c.RA = 0x801AC7ECu;
            BO5_PrizeDropFall2(c, m);
            c.V0 = p.ReadU16(c.S0 + 48u);
            c.V0 = c.V0 & 32768u;
            if (c.V0 != 0u)
            {
                c.V1 = 16u;
                goto L_ReleaseSlot;
            }
            c.V1 = 16u;
            c.V0 = p.ReadU8(c.S0 + 128u);
            c.V0 = c.V0 - 1u;
            p.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.V0 = c.V0 & 255u;
            // A countdown set to 240 on landing keeps step 3 running for 240 calls. When it
            // reaches zero it is reloaded with 80 and the step advances to 4.
            if (c.V0 != 0u)
            {
                c.V1 = 80u;
                goto L_Blink;
            }
            c.V1 = 80u;
            c.V0 = p.ReadU16(c.S0 + 44u);
            p.WriteU8(c.S0 + 128u, (byte)c.V1);
        L_NextStep:
            c.V0 = c.V0 + 1u;
            p.WriteU16(c.S0 + 44u, (ushort)c.V0);
            goto L_Blink;
        L_ReleaseSlot:
            c.V0 = (uint)(short)p.ReadU16(c.S0 + 140u);
            c.V0 = c.V0 << 1;
            c.At = 2149253120u;
            c.At = c.At + c.V0;
            p.WriteU16(c.At + 22000u, (ushort)c.V1);
            goto L_Blink;

        L_801AC850:
            c.A0 = 1u;
            c.RA = 0x801AC858u;
            BO5_PrizeDropFall2(c, m);
            c.V0 = p.ReadU8(c.S0 + 128u);
            // Step 4. Adding 255 to the byte decrements it modulo 256, and reaching zero destroys
            // the entity. Starting from 80, that takes 80 calls.
            c.A0 = c.V0 + 255u;
            c.V0 = c.A0;
            p.WriteU8(c.S0 + 128u, (byte)c.V0);
            c.V0 = c.V0 & 255u;
            if (c.V0 == 0u)
            {
                goto L_Destroy;
            }
            c.V1 = p.ReadU32(c.S0 + 100u);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936u;
            c.V1 = c.V1 + 28652u;
            c.A3 = c.V0 + c.V1;
            // Bit 1 of the decremented count picks 8 or 2 for the primitive halfword at +50, so
            // the value alternates every two calls. A count of 79 gives 8.
            c.V0 = c.A0 & 2u;
            if (c.V0 == 0u)
            {
                c.V0 = 8u;
            }
            else
            {
                c.V0 = 8u;
                p.WriteU16(c.A3 + 50u, (ushort)c.V0);
                goto L_Blink;
            }
            c.V0 = 2u;
            p.WriteU16(c.A3 + 50u, (ushort)c.V0);
            goto L_Blink;

        L_801AC8C0:
            c.S1 = 2148073472u;
            c.S1 = c.S1 + 29712u;
            c.V0 = p.ReadU32(c.S1);
            if (c.V0 != 0u)
            {
                c.A0 = 2148073472u;
                c.A0 = p.ReadU32(c.A0 + 29716u);
                c.V0 = 2147745792u;
                c.V0 = p.ReadU32(c.V0 - 14412u);
                c.RA = 0x801AC8F4u;
                Dispatcher.Call(c, m, c.V0);
                p.WriteU32(c.S1, 0u);
            }
            c.V0 = 2147745792u;
            c.V0 = p.ReadU32(c.V0 - 14372u);
            c.A0 = 1660u;
            c.RA = 0x801AC90Cu;
            Dispatcher.Call(c, m, c.V0);
            // The same two-table lookup as in step 1, but it loads the entry's first word into S1.
            // A1 is 0 for the first table and 2 for the second, and both are passed along with the
            // masked number.
            c.A0 = c.S2 & 65535u;
            c.V0 = (uint)(c.A0 < 169u ? 1 : 0);
            if (c.V0 == 0u)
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
                c.V1 = p.ReadU32(c.V1 - 14288u);
                c.V0 = c.V0 << 2;
                goto L_HaveItemEntry;
            }
            c.S2 = c.S2 - 169u;
            c.A0 = c.S2 & 65535u;
            c.A1 = 2u;
            c.V1 = 2147745792u;
            c.V1 = p.ReadU32(c.V1 - 14284u);
            c.V0 = c.A0 << 5;
        L_HaveItemEntry:
            c.V0 = c.V0 + c.V1;
            c.V1 = 2147745792u;
            c.V1 = p.ReadU32(c.V1 - 14260u);
            c.S1 = p.ReadU32(c.V0);
            c.RA = 0x801AC96Cu;
            Dispatcher.Call(c, m, c.V1);
            // The loaded word is shown via `BO5_BottomCornerText` with argument 1, and then the
            // entity is destroyed.
            c.A0 = c.S1;
            c.A1 = 1u;
            c.RA = 0x801AC978u;
            BO5_BottomCornerText(c, m);
        L_Destroy:
            c.A0 = c.S0;
            c.RA = 0x801AC980u;
            DestroyEntity_bo5(c, m);
        }
    L_Blink:
        c.V0 = p.ReadU16(c.S0 + 44u);
        c.V0 = (uint)(c.V0 < 2u ? 1 : 0);
        if (c.V0 == 0u)
        {
            c.V0 = p.ReadU16(c.S0 + 124u);
            if (c.V0 != 0u)
            {
                c.V0 = p.ReadU16(c.S0 + 124u);
                c.V0 = c.V0 - 1u;
                p.WriteU16(c.S0 + 124u, (ushort)c.V0);
            }
            c.A1 = p.ReadU16(c.S0 + 124u);
            c.A0 = c.S0;
            c.RA = 0x801AC9C0u;
            BO5_BlinkItem(c, m);
        }
    L_Exit:
        c.RA = p.ReadU32(c.SP + 88u);
        c.S5 = p.ReadU32(c.SP + 84u);
        c.S4 = p.ReadU32(c.SP + 80u);
        c.S3 = p.ReadU32(c.SP + 76u);
        c.S2 = p.ReadU32(c.SP + 72u);
        c.S1 = p.ReadU32(c.SP + 68u);
        c.S0 = p.ReadU32(c.SP + 64u);
        c.SP = c.SP + 96u;
        return;
    }
}
}
