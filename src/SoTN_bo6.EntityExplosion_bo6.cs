/*
 * Per-frame handlers for entities that work on a CpuContext register set and a PSMemory address
 * space. Each handler gets its entity address in A0 and reads and writes its fields at fixed byte
 * offsets. EntityExplosion_bo6 sets up the entity from the halfword at +48 on its first call. On
 * later calls it adds +12 to +4 and animates the entity until AnimateEntity_bo6 returns zero.
 * EntityEquipItemDrop_bo6 runs a step machine keyed by the halfword at +44: it reserves a slot and
 * a record, falls, lands, waits, flashes and is then destroyed or collected. From step 2 on, its
 * shared tail calls BlinkItem_bo6, which rewrites the record whose index the drop stored at +100.
 */
#pragma warning disable CS1591, CS0219

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_bo6
    {
        /// <summary>
        /// Handles the entity at A0. S0 and RA are saved in a 24-byte stack frame, because the
        /// calls below overwrite them. S0 holds the entity for the whole method.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityExplosion_bo6(CpuContext c, IMemory m)
        {
            PSMemory r = (PSMemory)m;
            c.SP -= 24;
            r.WriteU32(c.SP + 16, c.S0);
            c.S0 = c.A0;
            r.WriteU32(c.SP + 20, c.RA);
            c.V0 = r.ReadU16(c.S0 + 44);
            // A zero at +44 takes the setup branch. Any other value takes the per-frame branch.
            if (c.V0 == 0)
            {
                c.A0 = 0x80180000;
                c.A0 += 940;
                c.RA = 0x801AF230;
                InitializeEntity_bo6(c, m);
                c.V0 = 2;
                r.WriteU16(c.S0 + 84, (ushort)c.V0);
                c.V0 = r.ReadU16(c.S0 + 48);
                c.V1 = 48;
                r.WriteU16(c.S0 + 80, (ushort)0);
                r.WriteU16(c.S0 + 82, (ushort)0);
                // The halfword at +48 is split into three parts: bits 4..7, the high byte, and the
                // low nibble. For example, 0x0123 has 0x20 in bits 4..7, so +22 gets 33173 and +24
                // gets 16. It has 1 in the high byte, so +36 gets 1. Its low nibble is 3, so it
                // selects table entry 3.
                c.V0 = c.V0 & 240u;
                r.WriteU8(c.S0 + 24, (byte)c.V1);
                if (c.V0 != 0)
                {
                    c.V0 = 33173;
                    r.WriteU16(c.S0 + 22, (ushort)c.V0);
                    c.V0 = 16;
                    r.WriteU8(c.S0 + 24, (byte)c.V0);
                }
                c.V0 = r.ReadU16(c.S0 + 48);
                c.V0 = c.V0 & 65280u;
                if (c.V0 != 0)
                {
                    c.V0 = c.V0 >> 8;
                    r.WriteU16(c.S0 + 36, (ushort)c.V0);
                }
                c.V0 = r.ReadU16(c.S0 + 48);
                c.V0 = c.V0 & 15u;
                // Only the low nibble is kept at +48. The per-frame branch later uses it as the
                // index into a second table, so it must be masked here before that use.
                r.WriteU16(c.S0 + 48, (ushort)c.V0);
                c.V0 = r.ReadU16(c.S0 + 48);
                c.V0 = c.V0 << 2;
                c.At = 0x80180000;
                c.At = c.At + c.V0;
                // This is a word table at 0x80180000+3868 with a 4-byte stride. The entry picked
                // by the nibble is stored at +12.
                c.V0 = r.ReadU32(c.At + 3868);
                r.WriteU32(c.S0 + 12, c.V0);
            }
            else
            {
                c.V0 = r.ReadU32(c.S0 + 4);
                c.A0 = r.ReadU32(c.S0 + 12);
                c.V1 = r.ReadU16(c.S0 + 48);
                // The word at +12 is added to +4 on every frame. The animation script is then
                // fetched from a second table at 0x80180000+4040, using the same nibble.
                c.V0 = c.V0 + c.A0;
                c.V1 = c.V1 << 2;
                r.WriteU32(c.S0 + 4, c.V0);
                c.At = 0x80180000;
                c.At = c.At + c.V1;
                c.A0 = r.ReadU32(c.At + 4040);
                c.A1 = c.S0;
                c.RA = 0x801AF2D8;
                AnimateEntity_bo6(c, m);
                // A zero return from AnimateEntity_bo6 makes this call destroy the entity.
                if (c.V0 == 0)
                {
                    c.A0 = c.S0;
                    c.RA = 0x801AF2E8;
                    DestroyEntity_bo6(c, m);
                }
            }
            c.RA = r.ReadU32(c.SP + 20);
            c.S0 = r.ReadU32(c.SP + 16);
            c.SP = c.SP + 24;
        }

        /// <summary>
        /// Takes A0 as the entity and A1 as a counter. The record address is 0x80080000+28652 plus
        /// 52 times the word at +100. The shifts and adds compute 3n, then 12n, then 13n, then 52n.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void BlinkItem_bo6(CpuContext c, IMemory m)
        {
            PSMemory r = (PSMemory)m;
            c.A2 = r.ReadU16(c.A0 + 2);
            c.V1 = r.ReadU32(c.A0 + 100);
            c.A3 = c.A2 - 7;
            c.A2 = c.A2 + 7;
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 += 28652;
            c.T0 = c.V0 + c.V1;
            // Writes four corner pairs from the entity's x at +2 and y at +6. They are (x-7,y-7)
            // at +8/+10, (x+7,y-7) at +20/+22, (x-7,y+7) at +32/+34 and (x+7,y+7) at +44/+46. For
            // x=100 these give 93 and 107.
            r.WriteU16(c.T0 + 32, (ushort)c.A3);
            r.WriteU16(c.T0 + 8, (ushort)c.A3);
            r.WriteU16(c.T0 + 44, (ushort)c.A2);
            r.WriteU16(c.T0 + 20, (ushort)c.A2);
            c.V0 = r.ReadU16(c.A0 + 6);
            c.A1 = c.A1 & 2u;
            c.V1 = c.V0 - 7;
            c.V0 = c.V0 + 7;
            r.WriteU16(c.T0 + 22, (ushort)c.V1);
            r.WriteU16(c.T0 + 10, (ushort)c.V1);
            r.WriteU16(c.T0 + 46, (ushort)c.V0);
            r.WriteU16(c.T0 + 34, (ushort)c.V0);
            // Bit 1 of the counter picks 255 or 128. Because callers decrement the counter once
            // per frame, the value changes every two frames. For example, 127 and 126 give 255,
            // while 125 and 124 give 128. Once the counter reaches zero the value stays at 128.
            if (c.A1 != 0)
            {
                c.V0 = 255;
            }
            else
            {
                c.V0 = 128;
            }
            // Writes the same byte to offsets 4..6, 16..18, 28..30 and 40..42. These are three
            // consecutive bytes in each of four groups spaced 12 bytes apart.
            r.WriteU8(c.T0 + 42, (byte)c.V0);
            r.WriteU8(c.T0 + 30, (byte)c.V0);
            r.WriteU8(c.T0 + 18, (byte)c.V0);
            r.WriteU8(c.T0 + 6, (byte)c.V0);
            r.WriteU8(c.T0 + 41, (byte)c.V0);
            r.WriteU8(c.T0 + 29, (byte)c.V0);
            r.WriteU8(c.T0 + 17, (byte)c.V0);
            r.WriteU8(c.T0 + 5, (byte)c.V0);
            r.WriteU8(c.T0 + 40, (byte)c.V0);
            r.WriteU8(c.T0 + 28, (byte)c.V0);
            r.WriteU8(c.T0 + 16, (byte)c.V0);
            r.WriteU8(c.T0 + 4, (byte)c.V0);
        }

        /// <summary>
        /// Saves S0..S5 and RA in a 96-byte frame. The bytes at SP+16 upward serve as the output
        /// buffer for the probe calls below. S2 keeps the value at +48 with bit 15 cleared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntityEquipItemDrop_bo6(CpuContext c, IMemory m)
        {
            PSMemory r = (PSMemory)m;
            c.SP -= 96;
            r.WriteU32(c.SP + 64, c.S0);
            c.S0 = c.A0;
            r.WriteU32(c.SP + 88, c.RA);
            r.WriteU32(c.SP + 84, c.S5);
            r.WriteU32(c.SP + 80, c.S4);
            r.WriteU32(c.SP + 76, c.S3);
            r.WriteU32(c.SP + 72, c.S2);
            r.WriteU32(c.SP + 68, c.S1);
            c.V1 = r.ReadU16(c.S0 + 48);
            c.V0 = r.ReadU16(c.S0 + 44);
            c.V0 = c.V0 - 2;
            // The unsigned compare is true only when the step is 2, 3 or 4. In those steps, a
            // nonzero byte at +72 forces the step to 5.
            c.V0 = c.V0 < 3 ? 1u : 0u;
            c.S2 = c.V1 & 32767u;
            if (c.V0 != 0)
            {
                c.V0 = r.ReadU8(c.S0 + 72);
                if (c.V0 != 0)
                {
                    c.V0 = 5;
                    r.WriteU16(c.S0 + 44, (ushort)c.V0);
                }
            }
            c.V1 = r.ReadU16(c.S0 + 44);
            c.V0 = c.V1 < 6 ? 1u : 0u;
            // A step of 6 or more skips the table dispatch and runs only the shared tail.
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
                goto L_Blink;
            }
            c.V0 = c.V1 << 2;
            c.At = 0x801A0000;
            c.At = c.At + c.V0;
            // Reads a code address from the word table at 0x801A0000+25688, indexed by the step.
            // Six known addresses branch to the labels below. Any other address is passed to
            // Dispatcher.Call, and the method then returns immediately.
            c.V0 = r.ReadU32(c.At + 25688);
            uint target = c.V0;
            if (target <= 0x801AF6A0)
            {
                if (target == 0x801AF420) goto L_Init;
                if (target == 0x801AF478) goto L_Allocate;
                if (target == 0x801AF6A0) goto L_Fall;
            }
            else
            {
                if (target == 0x801AF784) goto L_Wait;
                if (target == 0x801AF7F0) goto L_Vanish;
                if (target == 0x801AF860) goto L_Collect;
            }
            Dispatcher.Call(c, m, c.V0);
            return;

            L_Init:
            c.V0 = 0x80040000;
            c.V0 = r.ReadU32(c.V0 - 13920);
            c.A0 = 0;
            // If the global word at 0x80040000-13920 is nonzero, the method sets +40, +48 and +38,
            // calls SetStep_bo6 with A0 zero, and then makes a dispatched call with the entity. It
            // then exits without running the tail.
            if (c.V0 != 0)
            {
                c.V0 = 0x801B0000;
                c.V0 -= 5748;
                r.WriteU32(c.S0 + 40, c.V0);
                c.V0 = 3;
                r.WriteU16(c.S0 + 48, (ushort)0);
                r.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.RA = 0x801AF450;
                SetStep_bo6(c, m);
                c.A0 = c.S0;
                c.RA = 0x801AF458;
                Dispatcher.Call(c, m, 0x801AE98Cu);
                goto L_Exit;
            }
            c.A0 = 0x80180000;
            c.A0 += 928;
            c.RA = 0x801AF470;
            // Otherwise the entity is set up from the table at 0x80180000+928. The counter at +124
            // is cleared so that BlinkItem_bo6 starts from zero.
            InitializeEntity_bo6(c, m);
            r.WriteU16(c.S0 + 124, (ushort)0);
            goto L_Blink;

            L_Allocate:
            c.A2 = c.SP + 16;
            c.A0 = (uint)(short)r.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)r.ReadU16(c.S0 + 6);
            c.V0 = 0x80040000;
            c.V0 = r.ReadU32(c.V0 - 14404);
            c.A3 = 0;
            c.RA = 0x801AF498;
            // Probes at the entity's sign-extended x and y, with the results written to SP+16. If
            // any of the low three result bits are set, the entity is destroyed before it takes a
            // slot.
            Dispatcher.Call(c, m, c.V0);
            c.V0 = r.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 7u;
            c.S1 = 0;
            if (c.V0 != 0)
            {
                goto L_Destroy;
            }
            c.S5 = 0x801D0000;
            c.S5 += 5800;
            c.V0 = c.S1 << 16;
            // Searches the halfword array at 0x801D0000+5800 for the first zero entry, checking at
            // most 32 entries. The shift left by 16 followed by an arithmetic shift right by 15
            // gives twice the sign-extended index. Interrupts are polled on each pass.
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = c.V0 + c.S5;
                c.V0 = r.ReadU16(c.V0);
                if (c.V0 == 0)
                {
                    break;
                }
                c.V0 = c.S1 + 1;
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
            c.S4 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.S4 < 32 ? 1u : 0u;
            // S4 below 32 means a free slot was found. Otherwise the method destroys the entity.
            if (c.V0 != 0)
            {
                c.V0 = (uint)(short)r.ReadU16(c.S0 + 148);
                c.A0 = c.V0;
                if (c.V0 != 0)
                {
                    // If +148 holds n, this sets bit (n-1)&7 of the byte at 0x80040000-16484 plus
                    // ((n-1)>>3). For n=10 that ORs 0x02 into the byte at offset 1.
                    c.A0 = c.A0 - 1;
                    c.A1 = c.A0 << 16;
                    c.A1 = (uint)((int)c.A1 >> 19);
                    c.A0 = c.A0 & 7u;
                    c.V0 = 1;
                    c.At = 0x80040000;
                    c.At = c.At + c.A1;
                    c.V1 = r.ReadU8(c.At - 16484);
                    c.V0 = c.V0 << (int)c.A0;
                    c.V1 = c.V1 | c.V0;
                    c.At = 0x80040000;
                    c.At = c.At + c.A1;
                    r.WriteU8(c.At - 16484, (byte)c.V1);
                }
                c.A0 = 4;
                c.V0 = 0x80040000;
                c.V0 = r.ReadU32(c.V0 - 14408);
                c.A1 = 1;
                c.RA = 0x801AF558;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                c.V0 = uint.MaxValue;
                c.V1 = 0x800000;
                // The function called with A0=4 and A1=1 returns a record index. A value of -1
                // after sign extension destroys the entity. Any other value is kept in S3 for the
                // placement step. V1 already holds the flag 0x800000 that placement ORs into +52.
                if (c.S3 != c.V0)
                {
                    goto L_Place;
                }
            }
            c.A0 = c.S0;
            c.RA = 0x801AF574;
            DestroyEntity_bo6(c, m);
            goto L_Exit;

            L_Place:
            c.V0 = r.ReadU32(c.S0 + 52);
            // S3 is stored at +100, where BlinkItem_bo6 and the vanish step read it. The chosen
            // slot is marked with 480 in the slot array, and the slot number is kept at +140.
            r.WriteU32(c.S0 + 100, c.S3);
            c.V0 = c.V0 | c.V1;
            r.WriteU32(c.S0 + 52, c.V0);
            c.V0 = c.S4 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 480;
            r.WriteU16(c.V0, (ushort)c.V1);
            c.V1 = c.S2 & 65535u;
            c.V0 = c.V1 < 169 ? 1u : 0u;
            r.WriteU16(c.S0 + 140, (ushort)c.S1);
            // Item ids below 169 read two halfwords at +44/+46 from a 52-byte-stride table. Higher
            // ids subtract 169 and read +24/+26 from a 32-byte-stride table. These values,
            // together with the slot, are passed to the function at 0x80040000-14292.
            if (c.V0 != 0)
            {
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V1 = 0x80040000;
                c.V1 = r.ReadU32(c.V1 - 14288);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.A0 = r.ReadU16(c.V0 + 44);
                c.A1 = r.ReadU16(c.V0 + 46);
            }
            else
            {
                c.S2 = c.S2 - 169;
                c.V0 = c.S2 & 65535u;
                c.V1 = 0x80040000;
                c.V1 = r.ReadU32(c.V1 - 14284);
                c.V0 = c.V0 << 5;
                c.V0 = c.V0 + c.V1;
                c.A0 = r.ReadU16(c.V0 + 24);
                c.A1 = r.ReadU16(c.V0 + 26);
            }
            c.V0 = 0x80040000;
            c.V0 = r.ReadU32(c.V0 - 14292);
            c.A2 = c.S4;
            c.RA = 0x801AF610;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 += 28652;
            c.A3 = c.V0 + c.V1;
            c.V1 = c.S1;
            // The slot number is laid out as an 8-column, 4-row grid of 16-unit cells. Slot 10,
            // for example, gives column byte bounds 33 and 47 and row bounds 145 and 159. These
            // values fill the byte pairs at +12/+13, +24/+25, +36/+37 and +48/+49.
            c.A0 = c.V1 & 7u;
            c.A0 = c.A0 << 4;
            c.A1 = c.A0 | 1u;
            c.A0 = c.A0 | 15u;
            c.V1 = c.V1 & 24u;
            c.V1 = c.V1 << 1;
            c.A2 = c.V1 | 129u;
            c.V1 = c.V1 | 143u;
            c.V0 = 26;
            r.WriteU16(c.A3 + 26, (ushort)c.V0);
            c.V0 = c.S1 + 464;
            r.WriteU8(c.A3 + 49, (byte)c.V1);
            r.WriteU8(c.A3 + 37, (byte)c.V1);
            c.V1 = 128;
            r.WriteU16(c.A3 + 14, (ushort)c.V0);
            c.V0 = 6;
            r.WriteU8(c.A3 + 36, (byte)c.A1);
            r.WriteU8(c.A3 + 12, (byte)c.A1);
            r.WriteU8(c.A3 + 48, (byte)c.A0);
            r.WriteU8(c.A3 + 24, (byte)c.A0);
            r.WriteU8(c.A3 + 25, (byte)c.A2);
            r.WriteU8(c.A3 + 13, (byte)c.A2);
            r.WriteU16(c.A3 + 38, (ushort)c.V1);
            r.WriteU16(c.A3 + 50, (ushort)c.V0);
            c.V0 = r.ReadU16(c.S0 + 44);
            // The counter at +124 is set to 128, so the drop flashes for 128 frames. The step that
            // V0 read above is then advanced by one.
            r.WriteU16(c.S0 + 124, (ushort)c.V1);
            goto L_NextStep;

            L_Fall:
            c.V0 = r.ReadU32(c.S0 + 12);
            c.A2 = c.SP + 16;
            // While the word at +12 is negative, a probe 7 units above the entity that sets bit 0
            // or bit 2 zeroes +12.
            if ((int)c.V0 < 0)
            {
                c.A3 = 0;
                c.A0 = (uint)(short)r.ReadU16(c.S0 + 2);
                c.A1 = (uint)(short)r.ReadU16(c.S0 + 6);
                c.V0 = 0x80040000;
                c.V0 = r.ReadU32(c.V0 - 14404);
                c.A1 = c.A1 - 7;
                c.RA = 0x801AF6D0;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = r.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 5u;
                if (c.V0 != 0)
                {
                    r.WriteU32(c.S0 + 12, 0);
                }
            }
            c.RA = 0x801AF6F0;
            Dispatcher.Call(c, m, 0x801AD320u);
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A0 = (uint)(short)r.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)r.ReadU16(c.S0 + 6);
            c.V0 = 0x80040000;
            c.V0 = r.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 + 7;
            c.RA = 0x801AF714;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = r.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5u;
            // A probe 7 units below that hits while +12 is positive counts as a landing. The
            // method clears +8 and +12, sets the wait timer at +128 to 240, adds the halfword at
            // SP+40 from the probe buffer to y, and advances the step without calling
            // FallEntity_bo6.
            if (c.V0 != 0)
            {
                c.V0 = r.ReadU32(c.S0 + 12);
                if ((int)c.V0 > 0)
                {
                    c.V0 = 240;
                    r.WriteU32(c.S0 + 8, 0);
                    r.WriteU32(c.S0 + 12, 0);
                    c.A0 = r.ReadU16(c.SP + 40);
                    c.V1 = r.ReadU16(c.S0 + 44);
                    r.WriteU8(c.S0 + 128, (byte)c.V0);
                    c.V0 = r.ReadU16(c.S0 + 6);
                    c.V1 = c.V1 + 1;
                    c.V0 = c.V0 + c.A0;
                    r.WriteU16(c.S0 + 6, (ushort)c.V0);
                    r.WriteU16(c.S0 + 44, (ushort)c.V1);
                    goto L_Collide;
                }
                c.V0 = 240;
            }
            c.RA = 0x801AF76C;
            FallEntity_bo6(c, m);
            L_Collide:
            c.A0 = 0x80180000;
            c.A0 += 3856;
            c.A1 = 2;
            c.RA = 0x801AF77C;
            CheckFieldCollision_bo6(c, m);
            goto L_Blink;

            L_Wait:
            c.A0 = 1;
            c.RA = 0x801AF78C;
            PrizeDropFall2_bo6(c, m);
            c.V0 = r.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & 32768u;
            c.V1 = 16;
            // If bit 15 of +48 is set, 16 is written into this entity's slot entry. The step does
            // not change on that path.
            if (c.V0 != 0)
            {
                goto L_ReleaseSlot;
            }
            c.V0 = r.ReadU8(c.S0 + 128);
            // The timer at +128 counts down once per frame. When it reaches zero it is reloaded
            // with 80 for the next step and the step advances.
            c.V0 = c.V0 - 1;
            r.WriteU8(c.S0 + 128, (byte)c.V0);
            c.V0 = c.V0 & 255u;
            c.V1 = 80;
            if (c.V0 != 0)
            {
                goto L_Blink;
            }
            c.V0 = r.ReadU16(c.S0 + 44);
            r.WriteU8(c.S0 + 128, (byte)c.V1);
            L_NextStep:
            c.V0 = c.V0 + 1;
            r.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L_Blink;
            L_ReleaseSlot:
            c.V0 = (uint)(short)r.ReadU16(c.S0 + 140);
            c.V0 = c.V0 << 1;
            c.At = 0x801D0000;
            c.At = c.At + c.V0;
            r.WriteU16(c.At + 5800, (ushort)c.V1);
            goto L_Blink;

            L_Vanish:
            c.A0 = 1;
            c.RA = 0x801AF7F8;
            PrizeDropFall2_bo6(c, m);
            c.V0 = r.ReadU8(c.S0 + 128);
            // Adding 255 and keeping the low byte subtracts one. A0 keeps the unmasked sum, but
            // its bit 1 equals that of the new count. For example, 5 becomes 4, and 4&2 is 0, so
            // +50 gets 2.
            c.A0 = c.V0 + 255;
            c.V0 = c.A0;
            r.WriteU8(c.S0 + 128, (byte)c.V0);
            c.V0 = c.V0 & 255u;
            if (c.V0 == 0)
            {
                goto L_Destroy;
            }
            c.V1 = r.ReadU32(c.S0 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 0x80080000;
            c.V1 += 28652;
            c.A3 = c.V0 + c.V1;
            // Every two frames +50 in the record switches between 8 and 2. When the count reaches
            // zero the entity is destroyed instead.
            c.V0 = c.A0 & 2u;
            if (c.V0 != 0)
            {
                c.V0 = 8;
                r.WriteU16(c.A3 + 50, (ushort)c.V0);
            }
            else
            {
                c.V0 = 2;
                r.WriteU16(c.A3 + 50, (ushort)c.V0);
            }
            goto L_Blink;

            L_Collect:
            c.S1 = 0x80090000;
            c.S1 += 29712;
            c.V0 = r.ReadU32(c.S1);
            // If the word at 0x80090000+29712 is set, it is passed through a call along with the
            // next word, and then it is cleared.
            if (c.V0 != 0)
            {
                c.A0 = 0x80090000;
                c.A0 = r.ReadU32(c.A0 + 29716);
                c.V0 = 0x80040000;
                c.V0 = r.ReadU32(c.V0 - 14412);
                c.RA = 0x801AF894;
                Dispatcher.Call(c, m, c.V0);
                r.WriteU32(c.S1, 0);
            }
            c.V0 = 0x80040000;
            c.V0 = r.ReadU32(c.V0 - 14372);
            c.A0 = 1660;
            c.RA = 0x801AF8AC;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.S2 & 65535u;
            c.V0 = c.A0 < 169 ? 1u : 0u;
            // The same split at 169 as in placement chooses the table and its stride. A1 gets 0
            // for the first table and 2 for the second. The first word of the chosen record is
            // kept in S1 for BottomCornerText_bo6.
            if (c.V0 != 0)
            {
                c.V0 = c.A0 << 1;
                c.A1 = 0;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V1 = 0x80040000;
                c.V1 = r.ReadU32(c.V1 - 14288);
                c.V0 = c.V0 << 2;
            }
            else
            {
                c.S2 = c.S2 - 169;
                c.A0 = c.S2 & 65535u;
                c.A1 = 2;
                c.V1 = 0x80040000;
                c.V1 = r.ReadU32(c.V1 - 14284);
                c.V0 = c.A0 << 5;
            }
            c.V0 = c.V0 + c.V1;
            c.V1 = 0x80040000;
            c.V1 = r.ReadU32(c.V1 - 14260);
            c.S1 = r.ReadU32(c.V0);
            c.RA = 0x801AF90C;
            Dispatcher.Call(c, m, c.V1);
            c.A0 = c.S1;
            c.A1 = 1;
            c.RA = 0x801AF918;
            BottomCornerText_bo6(c, m);
            // The collect path falls straight into destruction. After DestroyEntity_bo6, execution
            // continues into the tail, which reads +44 again.
            L_Destroy:
            c.A0 = c.S0;
            c.RA = 0x801AF920;
            DestroyEntity_bo6(c, m);

            L_Blink:
            c.V0 = r.ReadU16(c.S0 + 44);
            c.V0 = c.V0 < 2 ? 1u : 0u;
            // Steps 0 and 1 skip blinking. Later steps decrement +124 while it is nonzero and pass
            // the new value to BlinkItem_bo6.
            if (c.V0 == 0)
            {
                c.V0 = r.ReadU16(c.S0 + 124);
                if (c.V0 != 0)
                {
                    c.V0 = r.ReadU16(c.S0 + 124);
                    c.V0 = c.V0 - 1;
                    r.WriteU16(c.S0 + 124, (ushort)c.V0);
                }
                c.A1 = r.ReadU16(c.S0 + 124);
                c.A0 = c.S0;
                c.RA = 0x801AF960;
                BlinkItem_bo6(c, m);
            }
            // Restores RA and S0..S5 and frees the 96-byte frame. The setup exit and the destroy
            // path jump here directly.
            L_Exit:
            c.RA = r.ReadU32(c.SP + 88);
            c.S5 = r.ReadU32(c.SP + 84);
            c.S4 = r.ReadU32(c.SP + 80);
            c.S3 = r.ReadU32(c.SP + 76);
            c.S2 = r.ReadU32(c.SP + 72);
            c.S1 = r.ReadU32(c.SP + 68);
            c.S0 = r.ReadU32(c.SP + 64);
            c.SP = c.SP + 96;
        }
    }
}
