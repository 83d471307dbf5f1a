/*
 * Three update routines act on an entity record whose address comes in A0 and is kept in S0. They
 * read and write its fields at fixed byte offsets through PSMemory and save registers in a stack
 * frame on SP. EntityExplosion_mar sets the entity up from its +48 parameter on the first call.
 * After that, each call adds one 32-bit field into another and destroys the entity once a
 * dispatched routine returns zero. EntityEquipItemDrop_mar runs a step machine on the halfword at
 * +44: it claims one of 32 slots in a shared halfword table, fills a 52-byte record in a global
 * array, moves with collision probes, counts down, then makes several calls before destroying the
 * entity. From step 2 on it passes a countdown at +124 to BlinkItem_mar, which rewrites that same
 * 52-byte record around the entity.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_mar
{
    /// <summary>
    /// Runs one update of the entity in A0. A zero halfword at +44 selects one-time setup from the
    /// parameter at +48; any other value steps the record and may destroy it. S0 and RA are saved
    /// in a 24-byte frame and restored on both paths.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosion_mar(CpuContext c, IMemory m)
    {
        PSMemory psMemory = (PSMemory)m;

        c.SP = c.SP - 24;
        psMemory.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        psMemory.WriteU32(c.SP + 20, c.RA);
        // This method never writes +44 itself, so which path runs next time depends on the
        // routines it calls.
        c.V0 = psMemory.ReadU16(c.S0 + 44);
        if (c.V0 == 0)
        {
            // InitializeEntity_mar gets a fixed base address plus 0x3A8 in A0, while the entity
            // record stays in S0.
            c.A0 = 2149056512;
            c.A0 += 0x03A8;
            c.RA = 2149131852;
            InitializeEntity_mar(c, m);
            // Fixed setup: +84 gets 2, and the halfwords at +80 and +82 are cleared.
            c.V0 = 2;
            psMemory.WriteU16(c.S0 + 84, (ushort)c.V0);
            c.V0 = psMemory.ReadU16(c.S0 + 48);
            c.V1 = 48;
            psMemory.WriteU16(c.S0 + 80, (ushort)0);
            psMemory.WriteU16(c.S0 + 82, (ushort)0);
            // Bits 4-7 of the parameter decide the byte at +24. With all of them clear it stays
            // 48. With any of them set, it is written as 48, then +22 gets 33173 and +24 is
            // overwritten with 16.
            c.V0 = c.V0 & 240;
            if (c.V0 == 0)
            {
                psMemory.WriteU8(c.S0 + 24, (byte)c.V1);
            }
            else
            {
                psMemory.WriteU8(c.S0 + 24, (byte)c.V1);
                c.V0 = 33173;
                psMemory.WriteU16(c.S0 + 22, (ushort)c.V0);
                c.V0 = 16;
                psMemory.WriteU8(c.S0 + 24, (byte)c.V0);
            }

            c.V0 = psMemory.ReadU16(c.S0 + 48);
            // Bits 8-15, shifted down, are stored at +36 only when nonzero; otherwise +36 keeps
            // its old value. A parameter of 0x0213 writes 2.
            c.V0 = c.V0 & 65280;
            if (c.V0 == 0)
            {
                c.V0 = c.V0 >> 8;
            }
            else
            {
                c.V0 = c.V0 >> 8;
                psMemory.WriteU16(c.S0 + 36, (ushort)c.V0);
            }

            // The parameter is cut to its low four bits and written back, so later calls index
            // tables with 0..15; 0x0213 becomes 3.
            c.V0 = psMemory.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & 15;
            psMemory.WriteU16(c.S0 + 48, (ushort)c.V0);
            c.V0 = psMemory.ReadU16(c.S0 + 48);
            // The reduced parameter times 4 picks a 32-bit entry from a table at the base plus
            // 3992 (index 3 reads offset 4004), which is stored at +12.
            c.V0 = c.V0 << 2;
            c.At = 2149056512;
            c.At += c.V0;
            c.V0 = psMemory.ReadU32(c.At + 3992);
            psMemory.WriteU32(c.S0 + 12, c.V0);
        }
        else
        {
            // Later calls add the 32-bit value at +12 into the one at +4, so the value chosen
            // during setup is applied on every call.
            c.V0 = psMemory.ReadU32(c.S0 + 4);
            c.A0 = psMemory.ReadU32(c.S0 + 12);
            c.V1 = psMemory.ReadU16(c.S0 + 48);
            c.V0 = c.V0 + c.A0;
            // The same reduced parameter indexes a second table at the base plus 4164. That entry
            // goes in A0 and the entity in A1 for the routine dispatched at a fixed address.
            c.V1 = c.V1 << 2;
            psMemory.WriteU32(c.S0 + 4, c.V0);
            c.At = 2149056512;
            c.At += c.V1;
            c.A0 = psMemory.ReadU32(c.At + 4164);
            c.A1 = c.S0;
            c.RA = 2149132020;
            Dispatcher.Call(c, m, 2149123256);
            // A zero result ends the entity through DestroyEntity_mar; any nonzero result keeps
            // it.
            if (c.V0 == 0)
            {
                c.A0 = c.S0;
                c.RA = 2149132036;
                DestroyEntity_mar(c, m);
            }
        }

        c.RA = psMemory.ReadU32(c.SP + 20);
        c.S0 = psMemory.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Rewrites one 52-byte record in a global array, indexed by the 32-bit value at +100 of the
    /// entity in A0. Bit 1 of A1 picks a byte value. It uses no stack frame and calls nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void BlinkItem_mar(CpuContext c, IMemory m)
    {
        PSMemory psMemory = (PSMemory)m;

        c.A2 = psMemory.ReadU16(c.A0 + 2);
        c.V1 = psMemory.ReadU32(c.A0 + 100);
        c.A3 = c.A2 - 7;
        c.A2 = c.A2 + 7;
        // Shifts and adds form index*52 (3v, 12v, 13v, 52v) without a multiply; index 2 lands 104
        // bytes past the base plus 0x6FEC.
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936;
        c.V1 += 0x6FEC;
        c.T0 = c.V0 + c.V1;
        // The halfword at +2 minus and plus 7 goes to offsets 8/32 and 20/44, and the one at +6
        // minus and plus 7 to 10/22 and 34/46. The pairs at 8, 20, 32 and 44 thus form a 14-unit
        // square; with +2 = 100 and +6 = 50 they are (93,43), (107,43), (93,57), (107,57).
        psMemory.WriteU16(c.T0 + 32, (ushort)c.A3);
        psMemory.WriteU16(c.T0 + 8, (ushort)c.A3);
        psMemory.WriteU16(c.T0 + 44, (ushort)c.A2);
        psMemory.WriteU16(c.T0 + 20, (ushort)c.A2);
        c.V0 = psMemory.ReadU16(c.A0 + 6);
        // Only bit 1 of A1 counts: set gives 255, clear gives 128. A counter that drops by one per
        // call therefore switches every two calls: 3 and 2 give 255, 1 and 0 give 128.
        c.A1 = c.A1 & 2;
        c.V1 = c.V0 - 7;
        c.V0 = c.V0 + 7;
        psMemory.WriteU16(c.T0 + 22, (ushort)c.V1);
        psMemory.WriteU16(c.T0 + 10, (ushort)c.V1);
        psMemory.WriteU16(c.T0 + 46, (ushort)c.V0);
        if (c.A1 == 0)
        {
            psMemory.WriteU16(c.T0 + 34, (ushort)c.V0);
        }
        else
        {
            psMemory.WriteU16(c.T0 + 34, (ushort)c.V0);
            c.V0 = 255;
            goto L0;
        }

        c.V0 = 128;
        L0:
        ;
        // The value fills three bytes in each 12-byte group at offsets 4, 16, 28 and 40. Each
        // group sits four bytes before one of the coordinate pairs.
        psMemory.WriteU8(c.T0 + 42, (byte)c.V0);
        psMemory.WriteU8(c.T0 + 30, (byte)c.V0);
        psMemory.WriteU8(c.T0 + 18, (byte)c.V0);
        psMemory.WriteU8(c.T0 + 6, (byte)c.V0);
        psMemory.WriteU8(c.T0 + 41, (byte)c.V0);
        psMemory.WriteU8(c.T0 + 29, (byte)c.V0);
        psMemory.WriteU8(c.T0 + 17, (byte)c.V0);
        psMemory.WriteU8(c.T0 + 5, (byte)c.V0);
        psMemory.WriteU8(c.T0 + 40, (byte)c.V0);
        psMemory.WriteU8(c.T0 + 28, (byte)c.V0);
        psMemory.WriteU8(c.T0 + 16, (byte)c.V0);
        psMemory.WriteU8(c.T0 + 4, (byte)c.V0);
    }

    /// <summary>
    /// Runs one update of the item entity in A0 through the step halfword at +44, saving S0-S5 and
    /// RA in a 96-byte frame. S2 holds the low 15 bits of the parameter at +48, which choose the
    /// item table entry. Bit 15 is tested separately in step 3.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityEquipItemDrop_mar(CpuContext c, IMemory m)
    {
        PSMemory psMemory = (PSMemory)m;

        c.SP = c.SP - 96;
        psMemory.WriteU32(c.SP + 64, c.S0);
        c.S0 = c.A0;
        psMemory.WriteU32(c.SP + 88, c.RA);
        psMemory.WriteU32(c.SP + 84, c.S5);
        psMemory.WriteU32(c.SP + 80, c.S4);
        psMemory.WriteU32(c.SP + 76, c.S3);
        psMemory.WriteU32(c.SP + 72, c.S2);
        psMemory.WriteU32(c.SP + 68, c.S1);
        c.V1 = psMemory.ReadU16(c.S0 + 48);
        c.V0 = psMemory.ReadU16(c.S0 + 44);
        // Subtracting 2 and comparing unsigned against 3 accepts only steps 2, 3 and 4, since 0
        // and 1 wrap to huge values. In those steps, a nonzero byte at +72 forces step 5.
        c.V0 = c.V0 - 2;
        c.V0 = c.V0 < 3 ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.S2 = c.V1 & 32767;
        }
        else
        {
            c.S2 = c.V1 & 32767;
            c.V0 = psMemory.ReadU8(c.S0 + 72);
            if (c.V0 == 0)
            {
                c.V0 = 5;
            }
            else
            {
                c.V0 = 5;
                psMemory.WriteU16(c.S0 + 44, (ushort)c.V0);
            }
        }

        c.V1 = psMemory.ReadU16(c.S0 + 44);
        // Steps 0-5 jump through an address table at a fixed address minus 21704 plus step*4. Each
        // known address maps to a label, while an unknown one is called through Dispatcher and the
        // method returns at once. Steps 6 and up go straight to the tail.
        c.V0 = c.V1 < 6 ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 2149122048;
            c.At += c.V0;
            c.V0 = psMemory.ReadU32(c.At - 21704);
            switch (c.V0)
            {
                case 2149132348: goto L0;
                case 2149132436: goto L1;
                case 2149132988: goto L5;
                case 2149133216: goto L7;
                case 2149133324: goto L10;
                case 2149133436: goto L11;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }

            L0:
            ;
            // Step 0: a nonzero word at a fixed global address leads to a separate path. There +40
            // gets base+0x1D68, +48 is cleared, +38 becomes 3, SetStep_mar runs with A0 = 0, and
            // the entity goes to a dispatched routine, skipping the blink tail.
            c.V0 = 2147745792;
            c.V0 = psMemory.ReadU32(c.V0 - 13920);
            if (c.V0 == 0)
            {
                c.A0 = 0;
            }
            else
            {
                c.A0 = 0;
                c.V0 = 2149122048;
                c.V0 += 0x1D68;
                psMemory.WriteU32(c.S0 + 40, c.V0);
                c.V0 = 3;
                psMemory.WriteU16(c.S0 + 48, (ushort)0);
                psMemory.WriteU16(c.S0 + 38, (ushort)c.V0);
                c.RA = 2149132396;
                SetStep_mar(c, m);
                c.A0 = c.S0;
                c.RA = 2149132404;
                Dispatcher.Call(c, m, 2149129640);
                goto L15;
            }

            // Otherwise the entity is initialised with base+0x39C and the countdown at +124 starts
            // at 0.
            c.A0 = 2149056512;
            c.A0 += 0x039C;
            c.RA = 2149132428;
            InitializeEntity_mar(c, m);
            psMemory.WriteU16(c.S0 + 124, (ushort)0);
            goto L14;

            L1:
            ;
            // Step 1: a routine from a global pointer gets the sign-extended halfwords at +2 and
            // +6, a buffer at SP+16 and 0. Any of the low three bits set in the first result word
            // destroys the entity before any slot is claimed.
            c.A2 = c.SP + 16;
            c.A0 = (uint)(short)psMemory.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)psMemory.ReadU16(c.S0 + 6);
            c.V0 = 2147745792;
            c.V0 = psMemory.ReadU32(c.V0 - 14404);
            c.A3 = 0;
            c.RA = 2149132468;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = psMemory.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 7;
            if (c.V0 != 0)
            {
                c.S1 = 0;
                goto L13;
            }

            // Searches the 32 halfwords at S5 for the first zero entry. Shifting S1 left 16 and
            // then arithmetically right 15 gives S1*2 as a byte offset. S1 stops at the free
            // index, or reaches 32 if none is free. Interrupts.Poll runs once per pass.
            c.S1 = 0;
            c.S5 = 2149187584;
            c.S5 = c.S5 - 20688;
            c.V0 = c.S1 << 16;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = (uint)((int)c.V0 >> 15);
                c.V0 = c.V0 + c.S5;
                c.V0 = psMemory.ReadU16(c.V0);
                if (c.V0 == 0)
                {
                    c.V0 = c.S1 + 1;
                    goto L2;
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
            L2:
            ;
            c.V0 = c.S1 << 16;
            // S4 is the sign-extended slot index; 32 means the table is full and the entity is
            // destroyed below.
            c.S4 = (uint)((int)c.V0 >> 16);
            c.V0 = (int)c.S4 < 32 ? 1u : 0u;
            if (c.V0 != 0)
            {
                // A nonzero n at +148 sets bit (n-1)&7 of byte (n-1)>>3 in a global byte array; n
                // = 10 ORs 0x02 into byte 1. This happens even if the allocation below fails.
                c.V0 = (uint)(short)psMemory.ReadU16(c.S0 + 148);
                if (c.V0 == 0)
                {
                    c.A0 = c.V0;
                }
                else
                {
                    c.A0 = c.V0;
                    c.A0 = c.A0 - 1;
                    c.A1 = c.A0 << 16;
                    c.A1 = (uint)((int)c.A1 >> 19);
                    c.A0 = c.A0 & 7;
                    c.V0 = 1;
                    c.At = 2147745792;
                    c.At += c.A1;
                    c.V1 = psMemory.ReadU8(c.At - 16484);
                    c.V0 = c.V0 << ((int)c.A0 & 31);
                    c.V1 = c.V1 | c.V0;
                    c.At = 2147745792;
                    c.At += c.A1;
                    psMemory.WriteU8(c.At - 16484, (byte)c.V1);
                }

                // A routine from a global pointer, called with 4 and 1, returns a 16-bit record
                // index. A result of -1 destroys the entity before the slot entry is written.
                c.A0 = 4;
                c.V0 = 2147745792;
                c.V0 = psMemory.ReadU32(c.V0 - 14408);
                c.A1 = 1;
                c.RA = 2149132660;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = c.V0 << 16;
                c.S3 = (uint)((int)c.V0 >> 16);
                c.V0 = unchecked((uint)-1);
                if (c.S3 != c.V0)
                {
                    c.V1 = 8388608;
                    goto L3;
                }

                c.V1 = 8388608;
            }

            // Reached when the table is full or no record came back; this path skips the blink
            // tail.
            c.A0 = c.S0;
            c.RA = 2149132688;
            DestroyEntity_mar(c, m);
            goto L15;

            L3:
            ;
            // The record index goes to +100, where BlinkItem_mar reads it. Bit 23 is set in the
            // word at +52, and the slot entry becomes 480 so later searches see it as taken.
            c.V0 = psMemory.ReadU32(c.S0 + 52);
            psMemory.WriteU32(c.S0 + 100, c.S3);
            c.V0 = c.V0 | c.V1;
            psMemory.WriteU32(c.S0 + 52, c.V0);
            c.V0 = c.S4 << 1;
            c.V0 = c.V0 + c.S5;
            c.V1 = 480;
            psMemory.WriteU16(c.V0, (ushort)c.V1);
            // Items below 169 use the table at one global pointer with a 52-byte stride. The rest,
            // rebased by 169, use another with a 32-byte stride, so S2 = 170 reads entry 1 at byte
            // 32. +140 gets the slot index either way.
            c.V1 = c.S2 & 65535;
            c.V0 = c.V1 < 169 ? 1u : 0u;
            if (c.V0 == 0)
            {
                psMemory.WriteU16(c.S0 + 140, (ushort)c.S1);
            }
            else
            {
                psMemory.WriteU16(c.S0 + 140, (ushort)c.S1);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V1 = 2147745792;
                c.V1 = psMemory.ReadU32(c.V1 - 14288);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.A0 = psMemory.ReadU16(c.V0 + 44);
                c.A1 = psMemory.ReadU16(c.V0 + 46);
                goto L4;
            }

            c.S2 = c.S2 - 169;
            c.V0 = c.S2 & 65535;
            c.V1 = 2147745792;
            c.V1 = psMemory.ReadU32(c.V1 - 14284);
            c.V0 = c.V0 << 5;
            c.V0 = c.V0 + c.V1;
            c.A0 = psMemory.ReadU16(c.V0 + 24);
            c.A1 = psMemory.ReadU16(c.V0 + 26);

            L4:
            ;
            // The two halfwords from the chosen item entry and the slot index are passed to a
            // routine from a global pointer.
            c.V0 = 2147745792;
            c.V0 = psMemory.ReadU32(c.V0 - 14292);
            c.A2 = c.S4;
            c.RA = 2149132844;
            Dispatcher.Call(c, m, c.V0);
            // The same *52 sequence as in BlinkItem_mar locates the record just obtained.
            c.V0 = c.S3 << 1;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S3;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 += 0x6FEC;
            c.A3 = c.V0 + c.V1;
            // The slot picks a cell in an 8-by-4 grid of 16-unit cells: bits 0-2 give the column
            // times 16, bits 3-4 the row times 16. Slot 11 gives 0x31/0x3F for bytes 12/36 and
            // 24/48, and 0x91/0x9F for 13/25 and 37/49.
            c.V1 = c.S1;
            c.A0 = c.V1 & 7;
            c.A0 = c.A0 << 4;
            c.A1 = c.A0 | 1;
            c.A0 = c.A0 | 15;
            c.V1 = c.V1 & 24;
            c.V1 = c.V1 << 1;
            c.A2 = c.V1 | 129;
            c.V1 = c.V1 | 143;
            // Fixed values follow: +26 = 26, +14 = slot + 464, +38 = 128, +50 = 6. The entity's
            // countdown at +124 starts at 128, and the shared increment moves it to step 2.
            c.V0 = 26;
            psMemory.WriteU16(c.A3 + 26, (ushort)c.V0);
            c.V0 = c.S1 + 464;
            psMemory.WriteU8(c.A3 + 49, (byte)c.V1);
            psMemory.WriteU8(c.A3 + 37, (byte)c.V1);
            c.V1 = 128;
            psMemory.WriteU16(c.A3 + 14, (ushort)c.V0);
            c.V0 = 6;
            psMemory.WriteU8(c.A3 + 36, (byte)c.A1);
            psMemory.WriteU8(c.A3 + 12, (byte)c.A1);
            psMemory.WriteU8(c.A3 + 48, (byte)c.A0);
            psMemory.WriteU8(c.A3 + 24, (byte)c.A0);
            psMemory.WriteU8(c.A3 + 25, (byte)c.A2);
            psMemory.WriteU8(c.A3 + 13, (byte)c.A2);
            psMemory.WriteU16(c.A3 + 38, (ushort)c.V1);
            psMemory.WriteU16(c.A3 + 50, (ushort)c.V0);
            c.V0 = psMemory.ReadU16(c.S0 + 44);
            psMemory.WriteU16(c.S0 + 124, (ushort)c.V1);
            goto L8;

            L5:
            ;
            // Step 2: while the 32-bit value at +12 is negative, a probe at +6 minus 7 whose
            // result has bit 0 or 2 set clears +12.
            c.V0 = psMemory.ReadU32(c.S0 + 12);
            if ((int)c.V0 >= 0)
            {
                c.A2 = c.SP + 16;
            }
            else
            {
                c.A2 = c.SP + 16;
                c.A3 = 0;
                c.A0 = (uint)(short)psMemory.ReadU16(c.S0 + 2);
                c.A1 = (uint)(short)psMemory.ReadU16(c.S0 + 6);
                c.V0 = 2147745792;
                c.V0 = psMemory.ReadU32(c.V0 - 14404);
                c.A1 = c.A1 - 7;
                c.RA = 2149133036;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = psMemory.ReadU32(c.SP + 16);
                c.V0 = c.V0 & 5;
                if (c.V0 != 0)
                {
                    psMemory.WriteU32(c.S0 + 12, 0);
                }
            }

            // After MoveEntity_mar, a probe at +6 plus 7 runs. A hit while +12 is positive clears
            // +8 and +12, loads 240 into byte +128, adds the halfword at SP+40 to +6 and moves to
            // step 3. Otherwise FallEntity_mar runs.
            c.RA = 2149133068;
            MoveEntity_mar(c, m);
            c.A2 = c.SP + 16;
            c.A3 = 0;
            c.A0 = (uint)(short)psMemory.ReadU16(c.S0 + 2);
            c.A1 = (uint)(short)psMemory.ReadU16(c.S0 + 6);
            c.V0 = 2147745792;
            c.V0 = psMemory.ReadU32(c.V0 - 14404);
            c.A1 = c.A1 + 7;
            c.RA = 2149133104;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = psMemory.ReadU32(c.SP + 16);
            c.V0 = c.V0 & 5;
            if (c.V0 != 0)
            {
                c.V0 = psMemory.ReadU32(c.S0 + 12);
                if ((int)c.V0 <= 0)
                {
                    c.V0 = 240;
                }
                else
                {
                    c.V0 = 240;
                    psMemory.WriteU32(c.S0 + 8, 0);
                    psMemory.WriteU32(c.S0 + 12, 0);
                    c.A0 = psMemory.ReadU16(c.SP + 40);
                    c.V1 = psMemory.ReadU16(c.S0 + 44);
                    psMemory.WriteU8(c.S0 + 128, (byte)c.V0);
                    c.V0 = psMemory.ReadU16(c.S0 + 6);
                    c.V1 = c.V1 + 1;
                    c.V0 = c.V0 + c.A0;
                    psMemory.WriteU16(c.S0 + 6, (ushort)c.V0);
                    psMemory.WriteU16(c.S0 + 44, (ushort)c.V1);
                    goto L6;
                }
            }

            c.RA = 2149133192;
            FallEntity_mar(c, m);

            L6:
            ;
            // CheckFieldCollision_mar runs on every step 2 call with base+0xF8C and 2.
            c.A0 = 2149056512;
            c.A0 += 0x0F8C;
            c.A1 = 2;
            c.RA = 2149133208;
            CheckFieldCollision_mar(c, m);
            goto L14;

            L7:
            ;
            // Step 3: PrizeDropFall2_mar runs with A0 = 1. If parameter bit 15 is set, the slot
            // entry is written as 16 on each call and the timer is left alone, so the step never
            // ends that way.
            c.A0 = 1;
            c.RA = 2149133224;
            PrizeDropFall2_mar(c, m);
            c.V0 = psMemory.ReadU16(c.S0 + 48);
            c.V0 = c.V0 & 32768;
            if (c.V0 != 0)
            {
                c.V1 = 16;
                goto L9;
            }

            c.V1 = 16;
            // Otherwise byte +128 counts down; at zero it is reloaded with 80 for step 4 and the
            // step advances.
            c.V0 = psMemory.ReadU8(c.S0 + 128);
            c.V0 = c.V0 - 1;
            psMemory.WriteU8(c.S0 + 128, (byte)c.V0);
            c.V0 = c.V0 & 255;
            if (c.V0 != 0)
            {
                c.V1 = 80;
                goto L14;
            }

            c.V1 = 80;
            c.V0 = psMemory.ReadU16(c.S0 + 44);
            psMemory.WriteU8(c.S0 + 128, (byte)c.V1);

            L8:
            ;
            c.V0 = c.V0 + 1;
            psMemory.WriteU16(c.S0 + 44, (ushort)c.V0);
            goto L14;

            L9:
            ;
            c.V0 = (uint)(short)psMemory.ReadU16(c.S0 + 140);
            c.V0 = c.V0 << 1;
            c.At = 2149187584;
            c.At += c.V0;
            psMemory.WriteU16(c.At - 20688, (ushort)c.V1);
            goto L14;

            L10:
            ;
            // Step 4: adding 255 and masking to 8 bits decrements the timer at +128; at zero the
            // entity is destroyed.
            c.A0 = 1;
            c.RA = 2149133332;
            PrizeDropFall2_mar(c, m);
            c.V0 = psMemory.ReadU8(c.S0 + 128);
            c.A0 = c.V0 + 255;
            c.V0 = c.A0;
            psMemory.WriteU8(c.S0 + 128, (byte)c.V0);
            c.V0 = c.V0 & 255;
            if (c.V0 == 0)
            {
                goto L13;
            }

            c.V1 = psMemory.ReadU32(c.S0 + 100);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 2;
            c.V1 = 2148007936;
            c.V1 += 0x6FEC;
            c.A3 = c.V0 + c.V1;
            // Bit 1 of the count (the extra 256 in A0 does not touch it) sets record +50 to 8 or
            // 2. Counts 79 and 78 give 8; 77 and 76 give 2.
            c.V0 = c.A0 & 2;
            if (c.V0 == 0)
            {
                c.V0 = 8;
            }
            else
            {
                c.V0 = 8;
                psMemory.WriteU16(c.A3 + 50, (ushort)c.V0);
                goto L14;
            }

            c.V0 = 2;
            psMemory.WriteU16(c.A3 + 50, (ushort)c.V0);
            goto L14;

            L11:
            ;
            // Step 5: if the word at the fixed address in S1 is nonzero, the word four bytes after
            // it goes to a routine from a global pointer, and then the first word is cleared.
            c.S1 = 2148073472;
            c.S1 = c.S1 + 0x7410;
            c.V0 = psMemory.ReadU32(c.S1);
            if (c.V0 != 0)
            {
                c.A0 = 2148073472;
                c.A0 = psMemory.ReadU32(c.A0 + 29716);
                c.V0 = 2147745792;
                c.V0 = psMemory.ReadU32(c.V0 - 14412);
                c.RA = 2149133488;
                Dispatcher.Call(c, m, c.V0);
                psMemory.WriteU32(c.S1, 0);
            }

            // A routine from a global pointer is called with 1660, then the item entry is chosen
            // as in step 1, with A1 = 0 for the first table and 2 for the second.
            c.V0 = 2147745792;
            c.V0 = psMemory.ReadU32(c.V0 - 14372);
            c.A0 = 1660;
            c.RA = 2149133512;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.S2 & 65535;
            c.V0 = c.A0 < 169 ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.A0 << 1;
            }
            else
            {
                c.V0 = c.A0 << 1;
                c.A1 = 0;
                c.V0 = c.V0 + c.A0;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A0;
                c.V1 = 2147745792;
                c.V1 = psMemory.ReadU32(c.V1 - 14288);
                c.V0 = c.V0 << 2;
                goto L12;
            }

            c.S2 = c.S2 - 169;
            c.A0 = c.S2 & 65535;
            c.A1 = 2;
            c.V1 = 2147745792;
            c.V1 = psMemory.ReadU32(c.V1 - 14284);
            c.V0 = c.A0 << 5;

            L12:
            ;
            // The entry's first word is held in S1 across a call through another global pointer
            // and is then passed to BottomCornerText_mar with A1 = 1.
            c.V0 = c.V0 + c.V1;
            c.V1 = 2147745792;
            c.V1 = psMemory.ReadU32(c.V1 - 14260);
            c.S1 = psMemory.ReadU32(c.V0);
            c.RA = 2149133608;
            Dispatcher.Call(c, m, c.V1);
            c.A0 = c.S1;
            c.A1 = 1;
            c.RA = 2149133620;
            BottomCornerText_mar(c, m);

            // This destroy serves the failed step 1 probe, the expired step 4 timer and the end of
            // step 5, and it continues into the tail below.
            L13:
            ;
            c.A0 = c.S0;
            c.RA = 2149133628;
            DestroyEntity_mar(c, m);
        }

        L14:
        ;
        // Tail: for steps of 2 and up, as read after this call's changes, a nonzero +124 is
        // decremented, and BlinkItem_mar gets the entity and the count. At 0 the count stays 0, so
        // the value settles at 128.
        c.V0 = psMemory.ReadU16(c.S0 + 44);
        c.V0 = c.V0 < 2 ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = psMemory.ReadU16(c.S0 + 124);
            if (c.V0 != 0)
            {
                c.V0 = psMemory.ReadU16(c.S0 + 124);
                c.V0 = c.V0 - 1;
                psMemory.WriteU16(c.S0 + 124, (ushort)c.V0);
            }

            c.A1 = psMemory.ReadU16(c.S0 + 124);
            c.A0 = c.S0;
            c.RA = 2149133692;
            BlinkItem_mar(c, m);
        }

        L15:
        ;
        // Restores S0-S5 and RA from the frame and pops its 96 bytes.
        c.RA = psMemory.ReadU32(c.SP + 88);
        c.S5 = psMemory.ReadU32(c.SP + 84);
        c.S4 = psMemory.ReadU32(c.SP + 80);
        c.S3 = psMemory.ReadU32(c.SP + 76);
        c.S2 = psMemory.ReadU32(c.SP + 72);
        c.S1 = psMemory.ReadU32(c.SP + 68);
        c.S0 = psMemory.ReadU32(c.SP + 64);
        c.SP = c.SP + 96;
    }
}
