/*
 * Runs one update of an entity whose record address arrives in A0 and stays in S1. A state
 * halfword at offset 0x2C below 6 selects one of six handlers through a jump table. Those handlers
 * move an angle at offset 0x84, set the shared words at 0x80072EF4 and 0x80072EFC, and advance the
 * state. Most paths then reach a shared tail that walks a linked chain of 52-byte records,
 * starting at 0x80086FEC plus 52 times the index at offset 0x64, and reshapes each unmasked record
 * from rcos and rsin of the angle. The tail ends by writing four halfwords from a table into a
 * grid addressed through the word at 0x80073084. Bit 0x100 of the halfword at offset 0x30 mirrors
 * most steps, swapping step signs, clamp targets and which record is masked.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rcat
{
    /// <summary>
    /// Expects the entity record address in A0. Every path that reaches the epilogue returns with
    /// S0 to S7, FP, RA and SP restored, while V0, V1 and the argument registers come back changed.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void RCAT_EntityRedDoor(CpuContext c, IMemory m)
    {
        // The cast throws InvalidCastException if m is another IMemory implementation; r and m
        // name the same object, and callees still receive m.
        var r = (PSMemory)m;
        // Reserves a 64-byte frame: bytes 24 to 63 save S0 to S7, FP and RA, and the word at SP+16
        // later holds an angle test across the trigonometry calls.
        c.SP -= 64;
        // S1 is saved before it is overwritten with A0, the entity record address that every
        // handler below reads and writes through.
        r.WriteU32(c.SP + 28, c.S1);
        c.S1 = c.A0;
        r.WriteU32(c.SP + 60, c.RA);
        r.WriteU32(c.SP + 56, c.FP);
        r.WriteU32(c.SP + 52, c.S7);
        r.WriteU32(c.SP + 48, c.S6);
        r.WriteU32(c.SP + 44, c.S5);
        r.WriteU32(c.SP + 40, c.S4);
        r.WriteU32(c.SP + 36, c.S3);
        r.WriteU32(c.SP + 32, c.S2);
        r.WriteU32(c.SP + 24, c.S0);
        // Reads the state halfword. Values 0 to 5 go through the jump table, and any larger value
        // skips straight to the shared tail with V1 still holding the state.
        c.V1 = r.ReadU16(c.S1 + 0x2Cu);
        c.V0 = (c.V1 < 0x6u) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // The table starts at 0x801AF6B0 (0x801B0000 minus 0x950) with one word per state, so
            // state 3 reads the word at 0x801AF6BC.
            c.At = 0x801B0000u; // lui  $at, 0x801B
            c.At += c.V0;
            c.V0 = r.ReadU32(c.At - 0x950);
            // Each known table word maps to a label in this method. Because the target is read
            // from memory, which state number reaches which handler depends on the table contents.
            switch (c.V0)
            {
                case 0x801B678Cu: goto stateInit;
                case 0x801B6AD8u: goto stateClosed;
                case 0x801B6C64u: goto stateOpening;
                case 0x801B6D14u: goto stateOpen;
                case 0x801B6D60u: goto stateWaitClear;
                case 0x801B6DA8u: goto stateClosing;
            }
            // A table word that matches no label is run through the dispatcher, and the method
            // returns at once, skipping the shared tail and the epilogue.
            Dispatcher.Call(c, m, c.V0);
            return;
            // Initialisation: InitializeEntity_rcat receives 0x80181000 in A0, while the record
            // address stays in S1.
            stateInit:
            c.A0 = 0x80180000u; // lui  $a0, 0x8018
            c.A0 += 0x1000u; // addiu $a0, $a0, 0x1000
            c.RA = 0x801B679Cu;
            InitializeEntity_rcat(c, m);
            // Offsets 0x54 and 0x56 get 7 and 1. Offset 0x56 later chooses which half of a tile
            // table row the tail writes.
            c.V0 = 0x7u; // addiu $v0, $zero, 0x7
            r.WriteU16(c.S1 + 0x54u, (System.UInt16)c.V0);
            c.V0 = 0x1u; // addiu $v0, $zero, 0x1
            r.WriteU16(c.S1 + 0x56u, (System.UInt16)c.V0);
            // Offset 0x24 becomes the halfword at 0x800733FC minus 0x20, and offset 0x14 is
            // cleared.
            c.V0 = 0x80070000u; // lui  $v0, 0x8007
            c.V0 = r.ReadU16(c.V0 + 0x33FC);
            c.V1 = r.ReadU16(c.S1 + 0x30u);
            r.WriteU16(c.S1 + 0x14u, (System.UInt16)0); // sh   $zero, 0x0014($s1)
            c.V0 -= 0x20u;
            r.WriteU16(c.S1 + 0x24u, (System.UInt16)c.V0);
            // Offset 0x06 is raised by 0x1F, and the record builder below subtracts and adds 0x1F
            // again. If 0x06 starts at 0x80, it becomes 0x9F and the records get 0x80 and 0xBE.
            c.V0 = r.ReadU16(c.S1 + 0x06u);
            c.V1 &= 0x100u;
            c.V0 += 0x1Fu;
            // With bit 0x100 clear the step stored at 0x86 is 4; with it set the step is -4,
            // stored as 0xFFFC after truncation.
            if (c.V1 == 0)
            {
                r.WriteU16(c.S1 + 0x06u, (System.UInt16)c.V0);
            }
            else
            {
                r.WriteU16(c.S1 + 0x06u, (System.UInt16)c.V0);
                c.V0 = 0xFFFFFFFCu;
                goto initStoreStep;
            }
            c.V0 = 0x4u;
            initStoreStep:
            r.WriteU16(c.S1 + 0x86u, (System.UInt16)c.V0);
            // Offset 0x02 is shifted by the step, and the tail subtracts the same step again. For
            // example, 100 becomes 104 when the bit is clear and 96 when it is set.
            c.V0 = r.ReadU16(c.S1 + 0x02u);
            c.V1 = r.ReadU16(c.S1 + 0x86u);
            c.A0 = 0x4u;
            c.V0 += c.V1;
            r.WriteU16(c.S1 + 0x02u, (System.UInt16)c.V0);
            // Calls the function whose address is stored at 0x8003C7B8 with A0 = 4 and A1 = 3. Its
            // result, sign-extended from 16 bits, becomes the chain index stored at offset 0x64.
            c.V0 = 0x80040000u; // lui  $v0, 0x8004
            c.V0 = r.ReadU32(c.V0 - 0x3848); // lw   $v0, -0x3848($v0)
            c.A1 = 0x3u;
            c.RA = 0x801B6810u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 <<= 16;
            c.V0 = (System.UInt32)((System.Int32)c.V0 >> 16);
            // A result of -1 (0xFFFF before sign extension) is still stored. The entity is then
            // destroyed, and all further work, including the tail, is skipped.
            c.V1 = 0xFFFFFFFFu;
            if (c.V0 != c.V1)
            {
                r.WriteU32(c.S1 + 0x64u, c.V0);
            }
            else
            {
                r.WriteU32(c.S1 + 0x64u, c.V0);
                c.A0 = c.S1;
                c.RA = 0x801B682Cu;
                DestroyEntity_rcat(c, m);
                goto epilogue;
            }
            // T0 walks a source table at 0x80181950 with eight bytes per record. A0 runs seven
            // bytes ahead of T0 so the same eight bytes can be read with negative offsets.
            c.T0 = 0x80180000u; // lui  $t0, 0x8018
            c.T0 += 0x1950u; // addiu $t0, $t0, 0x1950
            c.S2 = 0x0u;
            c.V1 = r.ReadU32(c.S1 + 0x64u);
            c.A0 = r.ReadU16(c.S1 + 0x06u);
            // The shifts and adds form 2x, 3x, 12x, 13x and then 52x the index. Index 2 gives 104,
            // so the first record is at 0x80087054.
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V1 = 0x80080000u; // lui  $v1, 0x8008
            c.V1 += 0x6FEC;
            c.S0 = c.V0 + c.V1;
            // A3 and A2 are the adjusted 0x06 value minus and plus 0x1F; these are the two
            // coordinates written into every record.
            c.A3 = c.A0 - 0x1Fu;
            c.V0 = r.ReadU32(c.S1 + 0x34u);
            // Bit 0x800000 of the word at offset 0x34 is set and stored on both branches before
            // the chain is touched.
            c.V1 = 0x800000u;
            c.V0 |= c.V1;
            // A zero start address skips the record setup. Otherwise the loop runs once per record
            // until a record's first word, the next pointer, is zero.
            if (c.S0 == 0)
            {
                r.WriteU32(c.S1 + 0x34u, c.V0);
            }
            else
            {
                r.WriteU32(c.S1 + 0x34u, c.V0);
                c.A2 = c.A0 + 0x1Fu;
                c.A1 = 0x7Fu;
                c.A0 = c.T0 + 0x7;
                while (true)
                {
                    // Polls interrupts once per pass; every loop in this method does the same.
                    Interrupts.Poll(c, m);
                    // Copies the eight source bytes into offsets 0xC, 0x18, 0x24, 0x30, 0xD, 0x19,
                    // 0x25 and 0x31 of the record, in that order.
                    c.V0 = r.ReadU8(c.T0 + 0x0);
                    r.WriteU8(c.S0 + 0xC, (System.Byte)c.V0);
                    c.V0 = r.ReadU8(c.A0 - 0x6);
                    r.WriteU8(c.S0 + 0x18, (System.Byte)c.V0);
                    c.V0 = r.ReadU8(c.A0 - 0x5);
                    r.WriteU8(c.S0 + 0x24, (System.Byte)c.V0);
                    c.V0 = r.ReadU8(c.A0 - 0x4);
                    r.WriteU8(c.S0 + 0x30, (System.Byte)c.V0);
                    c.V0 = r.ReadU8(c.A0 - 0x3);
                    r.WriteU8(c.S0 + 0xD, (System.Byte)c.V0);
                    c.V0 = r.ReadU8(c.A0 - 0x2);
                    r.WriteU8(c.S0 + 0x19, (System.Byte)c.V0);
                    c.V0 = r.ReadU8(c.A0 - 0x1);
                    r.WriteU8(c.S0 + 0x25, (System.Byte)c.V0);
                    c.V1 = r.ReadU8(c.A0 + 0x0);
                    // Writes the fixed halfwords 0x1F at 0x1A and 0x198 at 0xE, then stores each
                    // of the coordinates A3 and A2 at two offsets.
                    c.V0 = 0x1Fu;
                    r.WriteU16(c.S0 + 0x1A, (System.UInt16)c.V0);
                    c.V0 = 0x198u;
                    r.WriteU16(c.S0 + 0xE, (System.UInt16)c.V0);
                    r.WriteU8(c.S0 + 0x31, (System.Byte)c.V1);
                    c.V0 = 0x80070000u; // lui  $v0, 0x8007
                    c.V0 = r.ReadU16(c.V0 + 0x33FC);
                    r.WriteU16(c.S0 + 0x16, (System.UInt16)c.A3);
                    r.WriteU16(c.S0 + 0xA, (System.UInt16)c.A3);
                    r.WriteU16(c.S0 + 0x2E, (System.UInt16)c.A2);
                    r.WriteU16(c.S0 + 0x22, (System.UInt16)c.A2);
                    c.V0 -= 0x20u;
                    // Every record gets offset 0x26 set to the halfword at 0x800733FC minus 0x20.
                    // Record 0 also gets the four coordinate writes a second time.
                    if (c.S2 != 0)
                    {
                        r.WriteU16(c.S0 + 0x26, (System.UInt16)c.V0);
                    }
                    else
                    {
                        r.WriteU16(c.S0 + 0x26, (System.UInt16)c.V0);
                        r.WriteU16(c.S0 + 0x16, (System.UInt16)c.A3);
                        r.WriteU16(c.S0 + 0xA, (System.UInt16)c.A3);
                        r.WriteU16(c.S0 + 0x2E, (System.UInt16)c.A2);
                        r.WriteU16(c.S0 + 0x22, (System.UInt16)c.A2);
                    }
                    // Offset 0x32 starts as 6, and bit 0x8 set on it later makes the tail skip the
                    // record. The twelve bytes at 0x4-0x6, 0x10-0x12, 0x1C-0x1E and 0x28-0x2A are
                    // set to 0x7F.
                    c.V0 = 0x6u;
                    r.WriteU16(c.S0 + 0x32, (System.UInt16)c.V0);
                    c.V0 = 0x2u;
                    r.WriteU8(c.S0 + 0x5, (System.Byte)c.A1);
                    r.WriteU8(c.S0 + 0x6, (System.Byte)c.A1);
                    r.WriteU8(c.S0 + 0x4, (System.Byte)c.A1);
                    r.WriteU8(c.S0 + 0x11, (System.Byte)c.A1);
                    r.WriteU8(c.S0 + 0x12, (System.Byte)c.A1);
                    r.WriteU8(c.S0 + 0x10, (System.Byte)c.A1);
                    r.WriteU8(c.S0 + 0x1D, (System.Byte)c.A1);
                    r.WriteU8(c.S0 + 0x1E, (System.Byte)c.A1);
                    r.WriteU8(c.S0 + 0x1C, (System.Byte)c.A1);
                    r.WriteU8(c.S0 + 0x29, (System.Byte)c.A1);
                    r.WriteU8(c.S0 + 0x2A, (System.Byte)c.A1);
                    // Record 2 gets bit 0x8 when bit 0x100 is clear, and record 1 gets it when bit
                    // 0x100 is set (checked at initCheckSecond). In the set case the jump carries
                    // V0 = 1, so record 2 only takes the plain A0 advance.
                    if (c.S2 != c.V0)
                    {
                        r.WriteU8(c.S0 + 0x28, (System.Byte)c.A1);
                    }
                    else
                    {
                        r.WriteU8(c.S0 + 0x28, (System.Byte)c.A1);
                        c.V0 = r.ReadU16(c.S1 + 0x30u);
                        c.V0 &= 0x100u;
                        if (c.V0 != 0)
                        {
                            c.V0 = 0x1u;
                            goto initCheckSecond;
                        }
                        c.V0 = 0x1u;
                        c.V0 = r.ReadU16(c.S0 + 0x32u);
                        c.V0 |= 0x8u;
                        r.WriteU16(c.S0 + 0x32, (System.UInt16)c.V0);
                    }
                    c.V0 = 0x1u;
                    initCheckSecond:
                    if (c.S2 != c.V0)
                    {
                        c.A0 += 0x8u;
                    }
                    else
                    {
                        c.A0 += 0x8u;
                        c.V0 = r.ReadU16(c.S1 + 0x30u);
                        c.V0 &= 0x100u;
                        if (c.V0 != 0)
                        {
                            c.V0 = r.ReadU16(c.S0 + 0x32u);
                            c.V0 |= 0x8u;
                            r.WriteU16(c.S0 + 0x32, (System.UInt16)c.V0);
                        }
                    }
                    // S2 counts records. T0 advances only when another record follows, while A0
                    // advances on both branches, so both keep a stride of eight bytes per record.
                    c.S2 += 0x1u;
                    c.S0 = r.ReadU32(c.S0 + 0x0);
                    if (c.S0 == 0)
                    {
                        break;
                    }
                    c.T0 += 0x8u;
                }
                c.T0 += 0x8u;
            }
            // If the player test returns zero, V0 keeps 0xC00 and control drops to the far branch
            // below, which stores it as the angle.
            c.A0 = c.S1;
            c.RA = 0x801B69DCu;
            EntityIsNearPlayer_rcat(c, m);
            if (c.V0 == 0)
            {
                c.V0 = 0xC00u;
            }
            else
            {
                // Near the player, exactly one call is made through the pointer at 0x8003C858 with
                // A0 = 0x642 and A1 = 0x60. A2 is -6 when bit 0x100 is clear and 6 when it is set,
                // and the angle becomes 0x1000 or 0x800 to match.
                c.V0 = 0xC00u;
                c.V0 = r.ReadU16(c.S1 + 0x30u);
                c.V0 &= 0x100u;
                if (c.V0 != 0)
                {
                    c.A0 = 0x642u;
                }
                else
                {
                    c.A0 = 0x642u;
                    c.A1 = 0x60u;
                    c.V0 = 0x80040000u; // lui  $v0, 0x8004
                    c.V0 = r.ReadU32(c.V0 - 0x37A8); // lw   $v0, -0x37A8($v0)
                    c.A2 = 0xFFFFFFFAu;
                    c.RA = 0x801B6A10u;
                    Dispatcher.Call(c, m, c.V0);
                    // The flag is read again after the call, so the second call, with A2 = 6, runs
                    // only if the bit became set in the meantime.
                    c.V0 = r.ReadU16(c.S1 + 0x30u);
                    c.V1 = 0x1000u;
                    c.V0 &= 0x100u;
                    if (c.V0 == 0)
                    {
                        r.WriteU16(c.S1 + 0x84u, (System.UInt16)c.V1);
                        goto initOpened;
                    }
                    r.WriteU16(c.S1 + 0x84u, (System.UInt16)c.V1);
                    c.A0 = 0x642u;
                }
                c.A1 = 0x60u;
                c.V0 = 0x80040000u; // lui  $v0, 0x8004
                c.V0 = r.ReadU32(c.V0 - 0x37A8); // lw   $v0, -0x37A8($v0)
                c.A2 = 0x6u;
                c.RA = 0x801B6A40u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = 0x800u;
                r.WriteU16(c.S1 + 0x84u, (System.UInt16)c.V0);
                // Writes state 4 directly and clears 0x56, so the tail reads the second half of
                // the tile row. It also zeroes the words at 0x800733E4 and 0x80072EF4 and stores
                // 0x18 at 0x80072EFC.
                initOpened:
                c.V0 = 0x4u;
                r.WriteU16(c.S1 + 0x2Cu, (System.UInt16)c.V0);
                c.V0 = 0x18u;
                r.WriteU16(c.S1 + 0x56u, (System.UInt16)0); // sh   $zero, 0x0056($s1)
                c.At = 0x80070000u; // lui  $at, 0x8007
                r.WriteU32(c.At + 0x33E4, 0u); // sw   $zero, 0x33E4($at)
                c.At = 0x80070000u; // lui  $at, 0x8007
                r.WriteU32(c.At + 0x2EF4, 0u); // sw   $zero, 0x2EF4($at)
                c.At = 0x80070000u; // lui  $at, 0x8007
                r.WriteU32(c.At + 0x2EFC, c.V0); // sw   $v0, 0x2EFC($at)
                goto update;
            }
            // Far from the player, the path stores angle 0xC00 and marks records 0, 1 and 2 with
            // bit 0x8, or fewer if the chain is shorter. S2 is incremented before the compare with
            // 3, and this path writes no new state.
            c.V1 = r.ReadU32(c.S1 + 0x64u);
            r.WriteU16(c.S1 + 0x84u, (System.UInt16)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V0 += c.V1;
            c.V0 <<= 2;
            c.V1 = 0x80080000u; // lui  $v1, 0x8008
            c.V1 += 0x6FEC;
            c.S0 = c.V0 + c.V1;
            if (c.S0 == 0)
            {
                c.S2 = 0x0u;
                goto update;
            }
            c.S2 = 0x0u;
            c.V1 = 0x3u;
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = r.ReadU16(c.S0 + 0x32u);
                c.S2 += 0x1u;
                c.V0 |= 0x8u;
                if (c.S2 == c.V1)
                {
                    r.WriteU16(c.S0 + 0x32, (System.UInt16)c.V0);
                    goto update;
                }
                r.WriteU16(c.S0 + 0x32, (System.UInt16)c.V0);
                c.S0 = r.ReadU32(c.S0 + 0x0);
            } while (c.S0 != 0);
            goto update;
            // Closed handler: S0 keeps the halfword at 0x800733EC across the call to 0x801B76D8.
            // If the call returns the same value in V0, nothing more happens here.
            stateClosed:
            c.S0 = 0x80070000u; // lui  $s0, 0x8007
            c.S0 = r.ReadU16(c.S0 + 0x33EC);
            c.RA = 0x801B6AE8u;
            Dispatcher.Call(c, m, 0x801B76D8u);
            if (c.S0 == c.V0)
            {
                c.V0 = 0x19u;
                goto update;
            }
            c.V0 = 0x19u;
            // Otherwise the player test is reached only when the halfword at 0x80073404 is 1, or
            // is 0x19 while the word at 0x8003C9A0 is nonzero. Any other case goes straight to the
            // tail.
            c.V1 = 0x80070000u; // lui  $v1, 0x8007
            c.V1 = r.ReadU16(c.V1 + 0x3404);
            if (c.V1 != c.V0)
            {
                c.V0 = 0x1u;
            }
            else
            {
                c.V0 = 0x1u;
                c.V0 = 0x80040000u; // lui  $v0, 0x8004
                c.V0 = r.ReadU32(c.V0 - 0x3660); // lw   $v0, -0x3660($v0)
                if (c.V0 != 0)
                {
                    c.V0 = 0x1u;
                    goto closedNearCheck;
                }
                c.V0 = 0x1u;
            }
            if (c.V1 != c.V0)
            {
                goto update;
            }
            closedNearCheck:
            c.A0 = c.S1;
            c.RA = 0x801B6B28u;
            EntityIsNearPlayer_rcat(c, m);
            if (c.V0 == 0)
            {
                goto update;
            }
            c.V0 = r.ReadU16(c.S1 + 0x30u);
            c.V0 &= 0x100u;
            if (c.V0 != 0)
            {
                c.A0 = 0x642u;
            }
            else
            {
                c.A0 = 0x642u;
                c.A1 = 0x60u;
                c.V0 = 0x80040000u; // lui  $v0, 0x8004
                c.V0 = r.ReadU32(c.V0 - 0x37A8); // lw   $v0, -0x37A8($v0)
                c.A2 = 0xFFFFFFFAu;
                c.RA = 0x801B6B5Cu;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = r.ReadU16(c.S1 + 0x30u);
                c.V0 &= 0x100u;
                if (c.V0 == 0)
                {
                    c.A0 = 0x642u;
                    goto closedUnlock;
                }
                c.A0 = 0x642u;
            }
            c.A1 = 0x60u;
            c.V0 = 0x80040000u; // lui  $v0, 0x8004
            c.V0 = r.ReadU32(c.V0 - 0x37A8); // lw   $v0, -0x37A8($v0)
            c.A2 = 0x6u;
            c.RA = 0x801B6B88u;
            Dispatcher.Call(c, m, c.V0);
            // Clears bit 0x8 on record 0 in every case. It also clears it on record 1 when bit
            // 0x100 is clear, or on record 2 when it is set. Other records keep their bit.
            closedUnlock:
            c.V0 = r.ReadU32(c.S1 + 0x64u);
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 <<= 2;
            c.V1 += c.V0;
            c.V1 <<= 2;
            c.V0 = 0x80080000u; // lui  $v0, 0x8008
            c.V0 += 0x6FEC;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0)
            {
                c.S2 = 0x0u;
            }
            else
            {
                c.S2 = 0x0u;
                c.A0 = 0x1u;
                c.V1 = 0x2u;
                // Bit 0x100 is reread for every record. S2 is the record index and grows only when
                // another record follows.
                while (true)
                {
                    Interrupts.Poll(c, m);
                    if (c.S2 == c.A0)
                    {
                        c.V0 = r.ReadU16(c.S1 + 0x30u);
                        c.V0 &= 0x100u;
                        if (c.V0 == 0)
                        {
                            c.V0 = r.ReadU16(c.S0 + 0x32u);
                            c.V0 &= 0xFFF7u;
                            r.WriteU16(c.S0 + 0x32, (System.UInt16)c.V0);
                        }
                    }
                    if (c.S2 == c.V1)
                    {
                        c.V0 = r.ReadU16(c.S1 + 0x30u);
                        c.V0 &= 0x100u;
                        if (c.V0 != 0)
                        {
                            c.V0 = r.ReadU16(c.S0 + 0x32u);
                            c.V0 &= 0xFFF7u;
                            r.WriteU16(c.S0 + 0x32, (System.UInt16)c.V0);
                        }
                    }
                    if (c.S2 == 0)
                    {
                        c.V0 = r.ReadU16(c.S0 + 0x32u);
                        c.V0 &= 0xFFF7u;
                        r.WriteU16(c.S0 + 0x32, (System.UInt16)c.V0);
                    }
                    c.S0 = r.ReadU32(c.S0 + 0x0);
                    if (c.S0 == 0)
                    {
                        break;
                    }
                    c.S2 += 0x1u;
                }
                c.S2 += 0x1u;
            }
            // Clears 0x56, zeroes 0x80072EF4 and stores 2 at 0x80072EFC, then advances the state
            // by one through setState.
            c.V0 = 0x2u;
            r.WriteU16(c.S1 + 0x56u, (System.UInt16)0); // sh   $zero, 0x0056($s1)
            c.At = 0x80070000u; // lui  $at, 0x8007
            r.WriteU32(c.At + 0x2EF4, 0u); // sw   $zero, 0x2EF4($at)
            c.At = 0x80070000u; // lui  $at, 0x8007
            r.WriteU32(c.At + 0x2EFC, c.V0); // sw   $v0, 0x2EFC($at)
            c.V0 = r.ReadU16(c.S1 + 0x2Cu);
            c.V0 += 0x1u;
            goto setState;
            // Opening handler: stores 0x18 and 0 in the shared words, then moves the angle by 0x20
            // per frame. It rises toward 0x1000 with bit 0x100 clear and falls toward 0x800 with
            // it set, which takes 32 frames from 0xC00 either way.
            stateOpening:
            c.V0 = 0x18u;
            c.At = 0x80070000u; // lui  $at, 0x8007
            r.WriteU32(c.At + 0x2EF4, 0u); // sw   $zero, 0x2EF4($at)
            c.At = 0x80070000u; // lui  $at, 0x8007
            r.WriteU32(c.At + 0x2EFC, c.V0); // sw   $v0, 0x2EFC($at)
            c.V0 = r.ReadU16(c.S1 + 0x30u);
            c.V0 &= 0x100u;
            if (c.V0 == 0)
            {
                c.V0 = r.ReadU16(c.S1 + 0x84u);
                c.V0 += 0x20u;
                r.WriteU16(c.S1 + 0x84u, (System.UInt16)c.V0);
                // The comparison uses the sign-extended halfword. Anything at or above 0x1000 is
                // clamped to exactly 0x1000, so an overshoot cannot miss the equality test below.
                c.V0 <<= 16;
                c.V0 = (System.UInt32)((System.Int32)c.V0 >> 16);
                c.V0 = ((System.Int32)c.V0 < 0x1000) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = 0x1000u;
                }
                else
                {
                    c.V0 = 0x1000u;
                    r.WriteU16(c.S1 + 0x84u, (System.UInt16)c.V0);
                }
                // Only an angle of exactly 0x1000 advances the state by one; otherwise control
                // goes to the tail.
                c.V1 = (System.UInt32)(System.Int32)(System.Int16)r.ReadU16(c.S1 + 0x84u);
                c.V0 = 0x1000u;
                if (c.V1 != c.V0)
                {
                    goto update;
                }
                c.V0 = r.ReadU16(c.S1 + 0x2Cu);
                c.V0 += 0x1u;
                goto setState;
            }
            // This is the mirrored path: it subtracts 0x20, raises anything at or below 0x800 to
            // 0x800, and advances the state once the angle equals 0x800.
            c.V0 = r.ReadU16(c.S1 + 0x84u);
            c.V0 -= 0x20u;
            r.WriteU16(c.S1 + 0x84u, (System.UInt16)c.V0);
            c.V0 <<= 16;
            c.V0 = (System.UInt32)((System.Int32)c.V0 >> 16);
            c.V0 = ((System.Int32)c.V0 < 0x801) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = 0x800u;
            }
            else
            {
                c.V0 = 0x800u;
                r.WriteU16(c.S1 + 0x84u, (System.UInt16)c.V0);
            }
            c.V1 = (System.UInt32)(System.Int32)(System.Int16)r.ReadU16(c.S1 + 0x84u);
            c.V0 = 0x800u;
            if (c.V1 != c.V0)
            {
                goto update;
            }
            c.V0 = r.ReadU16(c.S1 + 0x2Cu);
            c.V0 += 0x1u;
            goto setState;
            // Open handler: if the signed word at 0x80072EFC is 4 or more, control jumps to the
            // epilogue and skips the tail, so records and tiles are not refreshed this frame.
            stateOpen:
            c.V0 = 0x80070000u; // lui  $v0, 0x8007
            c.V0 = r.ReadU32(c.V0 + 0x2EFC);
            c.V0 = ((System.Int32)c.V0 < 0x4) ? 1u : 0u;
            if (c.V0 == 0)
            {
                goto epilogue;
            }
            // Otherwise it stores 0x2000 (bit 0x100 set) or 0x8000 (bit clear) at 0x80072EF4 and 3
            // at 0x80072EFC, without changing the state.
            c.V0 = r.ReadU16(c.S1 + 0x30u);
            c.V0 &= 0x100u;
            if (c.V0 != 0)
            {
                c.V0 = 0x2000u;
            }
            else
            {
                c.V0 = 0x2000u;
                c.V0 = 0x8000u;
            }
            c.At = 0x80070000u; // lui  $at, 0x8007
            r.WriteU32(c.At + 0x2EF4, c.V0); // sw   $v0, 0x2EF4($at)
            c.V0 = 0x3u;
            c.At = 0x80070000u; // lui  $at, 0x8007
            r.WriteU32(c.At + 0x2EFC, c.V0); // sw   $v0, 0x2EFC($at)
            goto update;
            // This handler stores the reverse choice, 0x8000 for a set bit 0x100 and 0x2000 for a
            // clear one, plus 4 at 0x80072EFC. It advances the state once the player test returns
            // zero.
            stateWaitClear:
            c.V0 = r.ReadU16(c.S1 + 0x30u);
            c.V0 &= 0x100u;
            if (c.V0 != 0)
            {
                c.V0 = 0x8000u;
            }
            else
            {
                c.V0 = 0x8000u;
                c.V0 = 0x2000u;
            }
            c.At = 0x80070000u; // lui  $at, 0x8007
            r.WriteU32(c.At + 0x2EF4, c.V0); // sw   $v0, 0x2EF4($at)
            c.V0 = 0x4u;
            c.At = 0x80070000u; // lui  $at, 0x8007
            r.WriteU32(c.At + 0x2EFC, c.V0); // sw   $v0, 0x2EFC($at)
            c.A0 = c.S1;
            c.RA = 0x801B6D94u;
            EntityIsNearPlayer_rcat(c, m);
            if (c.V0 != 0)
            {
                goto update;
            }
            c.V0 = r.ReadU16(c.S1 + 0x2Cu);
            c.V0 += 0x1u;
            goto setState;
            // Closing handler: stores 0 and 4 in the shared words, then moves the angle by 0x20
            // per frame toward 0xC00. It moves down with bit 0x100 clear and up with it set.
            stateClosing:
            c.V0 = 0x4u;
            c.At = 0x80070000u; // lui  $at, 0x8007
            r.WriteU32(c.At + 0x2EF4, 0u); // sw   $zero, 0x2EF4($at)
            c.At = 0x80070000u; // lui  $at, 0x8007
            r.WriteU32(c.At + 0x2EFC, c.V0); // sw   $v0, 0x2EFC($at)
            c.V0 = r.ReadU16(c.S1 + 0x30u);
            c.V0 &= 0x100u;
            if (c.V0 == 0)
            {
                c.V0 = r.ReadU16(c.S1 + 0x84u);
                c.V0 -= 0x20u;
                r.WriteU16(c.S1 + 0x84u, (System.UInt16)c.V0);
                // Values still above 0xC00 after the step are kept, and anything at or below it is
                // clamped to 0xC00. For example, 0xC10 steps to 0xBF0 and is clamped to 0xC00.
                c.V0 <<= 16;
                c.V0 = (System.UInt32)((System.Int32)c.V0 >> 16);
                c.V0 = ((System.Int32)c.V0 < 0xC01) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.V0 = 0xC00u;
                    goto closingCheck;
                }
                c.V0 = 0xC00u;
            }
            else
            {
                // Values still below 0xC00 after the step are kept, and 0xC00 or more is clamped
                // to 0xC00.
                c.V0 = r.ReadU16(c.S1 + 0x84u);
                c.V0 += 0x20u;
                r.WriteU16(c.S1 + 0x84u, (System.UInt16)c.V0);
                c.V0 <<= 16;
                c.V0 = (System.UInt32)((System.Int32)c.V0 >> 16);
                c.V0 = ((System.Int32)c.V0 < 0xC00) ? 1u : 0u;
                if (c.V0 != 0)
                {
                    c.V0 = 0xC00u;
                    goto closingCheck;
                }
                c.V0 = 0xC00u;
            }
            r.WriteU16(c.S1 + 0x84u, (System.UInt16)c.V0);
            closingCheck:
            c.V1 = (System.UInt32)(System.Int32)(System.Int16)r.ReadU16(c.S1 + 0x84u);
            c.V0 = 0xC00u;
            if (c.V1 != c.V0)
            {
                goto update;
            }
            c.V0 = r.ReadU32(c.S1 + 0x64u);
            c.V1 = c.V0 << 1;
            c.V1 += c.V0;
            c.V1 <<= 2;
            c.V1 += c.V0;
            c.V1 <<= 2;
            c.V0 = 0x80080000u; // lui  $v0, 0x8008
            c.V0 += 0x6FEC;
            c.S0 = c.V1 + c.V0;
            if (c.S0 != 0)
            {
                do
                {
                    Interrupts.Poll(c, m);
                    c.V0 = r.ReadU16(c.S0 + 0x32u);
                    c.V0 |= 0x8u;
                    r.WriteU16(c.S0 + 0x32, (System.UInt16)c.V0);
                    c.S0 = r.ReadU32(c.S0 + 0x0);
                } while (c.S0 != 0);
            }
            c.V0 = r.ReadU16(c.S1 + 0x30u);
            c.V0 &= 0x100u;
            if (c.V0 != 0)
            {
                c.A0 = 0x64Fu;
            }
            else
            {
                c.A0 = 0x64Fu;
                c.A1 = 0x60u;
                c.V0 = 0x80040000u; // lui  $v0, 0x8004
                c.V0 = r.ReadU32(c.V0 - 0x37A8); // lw   $v0, -0x37A8($v0)
                c.A2 = 0xFFFFFFFAu;
                c.RA = 0x801B6EB0u;
                Dispatcher.Call(c, m, c.V0);
                c.V0 = r.ReadU16(c.S1 + 0x30u);
                c.V0 &= 0x100u;
                if (c.V0 == 0)
                {
                    c.A0 = 0x64Fu;
                    goto closingDone;
                }
                c.A0 = 0x64Fu;
            }
            c.A1 = 0x60u;
            c.V0 = 0x80040000u; // lui  $v0, 0x8004
            c.V0 = r.ReadU32(c.V0 - 0x37A8); // lw   $v0, -0x37A8($v0)
            c.A2 = 0x6u;
            c.RA = 0x801B6EDCu;
            Dispatcher.Call(c, m, c.V0);
            closingDone:
            c.V0 = 0x1u;
            r.WriteU16(c.S1 + 0x56u, (System.UInt16)c.V0);
            // Handlers that advance the state by one, and the closing handler with its value of 1,
            // arrive here with the new state in V0.
            setState:
            r.WriteU16(c.S1 + 0x2Cu, (System.UInt16)c.V0);
            // Reloads the state into V1, so the check below sees a state changed in this frame.
            update:
            c.V1 = r.ReadU16(c.S1 + 0x2Cu);
        }
        // Unless the state is 1, the tail calls the pointer at 0x8003C820 with A0 = 1, A1 = 0x20,
        // and then the pointer at 0x8003C824 with A0 = 1, A1 = 1.
        c.V0 = 0x1u;
        if (c.V1 == c.V0)
        {
            c.A0 = 0x1u;
        }
        else
        {
            c.A0 = 0x1u;
            c.V0 = 0x80040000u; // lui  $v0, 0x8004
            c.V0 = r.ReadU32(c.V0 - 0x37E0); // lw   $v0, -0x37E0($v0)
            c.A1 = 0x20u;
            c.RA = 0x801B6F0Cu;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = 0x1u;
            c.V0 = 0x80040000u; // lui  $v0, 0x8004
            c.V0 = r.ReadU32(c.V0 - 0x37DC); // lw   $v0, -0x37DC($v0)
            c.A1 = 0x1u;
            c.RA = 0x801B6F24u;
            Dispatcher.Call(c, m, c.V0);
        }
        // S4 is offset 0x02 minus the step at 0x86, plus 1 with bit 0x100 clear or minus 1 with it
        // set, in 16-bit arithmetic once stored. With 104 and step 4, S4 is 101; with 96 and step
        // 0xFFFC, S4 is 100 - 1 = 99.
        c.A0 = r.ReadU16(c.S1 + 0x02u);
        c.V1 = r.ReadU16(c.S1 + 0x86u);
        c.V0 = r.ReadU16(c.S1 + 0x30u);
        c.V0 &= 0x100u;
        if (c.V0 == 0)
        {
            c.A0 = c.A0 - c.V1;
        }
        else
        {
            c.A0 = c.A0 - c.V1;
            c.S4 = c.A0 - 0x1u;
            goto panels;
        }
        c.S4 = c.A0 + 0x1u;
        panels:
        c.V0 = r.ReadU32(c.S1 + 0x64u);
        c.V1 = c.V0 << 1;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V1 += c.V0;
        c.V1 <<= 2;
        c.V0 = 0x80080000u; // lui  $v0, 0x8008
        c.V0 += 0x6FEC;
        c.S0 = c.V1 + c.V0;
        c.V1 = r.ReadU16(c.S1 + 0x84u);
        if (c.S0 == 0)
        {
            c.S2 = 0x0u;
        }
        else
        {
            c.S2 = 0x0u;
            // S3 is the signed angle, and the test S3 < 0xE01 is kept at SP+16 so it survives the
            // rcos and rsin calls. FP is bits 4 to 9 of the angle (0 to 63), so 0xC00 gives 0 and
            // 0xD00 gives 0x10. S6 equals FP and S5 is FP + 0x3F.
            c.V0 = c.V1 << 16;
            c.S3 = (System.UInt32)((System.Int32)c.V0 >> 16);
            c.T1 = ((System.Int32)c.S3 < 0xE01) ? 1u : 0u;
            r.WriteU32(c.SP + 16, c.T1);
            c.V0 = c.V1 & 0x3FFu;
            c.FP = c.V0 >> 4;
            c.S6 = c.FP;
            c.S5 = c.FP + 0x3Fu;
            while (true)
            {
                Interrupts.Poll(c, m);
                // A record with bit 0x8 set at offset 0x32 is skipped entirely, and the walk moves
                // on to the next one.
                c.V0 = r.ReadU16(c.S0 + 0x32u);
                c.V0 &= 0x8u;
                if (c.V0 == 0)
                {
                    c.V0 = r.ReadU16(c.S1 + 0x30u);
                    c.V0 &= 0x100u;
                    if (c.V0 == 0)
                    {
                        // With bit 0x100 clear, record 0 sets S7 = S4 + 2*(rcos(S3) >> 8) at
                        // offsets 0x8 and 0x20; a result of 0x800 adds 16. Later records reuse S7
                        // without calling rcos again.
                        if (c.S2 != 0)
                        {
                            c.V0 = 0x1000u;
                        }
                        else
                        {
                            c.V0 = 0x1000u;
                            c.A0 = c.S3;
                            c.RA = 0x801B6FD8u;
                            SoTN_main.rcos(c, m);
                            c.V0 = (System.UInt32)((System.Int32)c.V0 >> 8);
                            c.V0 <<= 1;
                            c.V0 = c.S4 + c.V0;
                            c.S7 = c.V0;
                            c.A0 = c.S3;
                            r.WriteU16(c.S0 + 0x20, (System.UInt16)c.S7);
                            r.WriteU16(c.S0 + 0x8, (System.UInt16)c.S7);
                            c.RA = 0x801B6FF8u;
                            SoTN_main.rsin(c, m);
                            // Offsets 0x14 and 0x2C get the 0x8 value minus (3*(rsin(S3) >> 4)) >>
                            // 7. A rsin result of 0x400 gives 0x40, then 0xC0, then 1.
                            c.V0 = (System.UInt32)((System.Int32)c.V0 >> 4);
                            c.V1 = c.V0 << 1;
                            c.V1 += c.V0;
                            c.V0 = r.ReadU16(c.S0 + 0x8u);
                            c.V1 = (System.UInt32)((System.Int32)c.V1 >> 7);
                            c.V0 -= c.V1;
                            r.WriteU16(c.S0 + 0x2C, (System.UInt16)c.V0);
                            r.WriteU16(c.S0 + 0x14, (System.UInt16)c.V0);
                            // At angles of 0xF81 and above, offsets 0x14 and 0x2C are forced to
                            // the 0x8 value plus 1, replacing the rsin result.
                            c.V0 = ((System.Int32)c.S3 < 0xF81) ? 1u : 0u;
                            if (c.V0 == 0)
                            {
                                c.V0 = r.ReadU16(c.S0 + 0x8u);
                                c.V0 += 0x1u;
                                r.WriteU16(c.S0 + 0x2C, (System.UInt16)c.V0);
                                r.WriteU16(c.S0 + 0x14, (System.UInt16)c.V0);
                            }
                            // Angles below 0xE01 write 0xB1 to offsets 0xC and 0x24 and 0xB7 to
                            // 0x18 and 0x30. Larger angles write 0xB2 and 0xB6 instead.
                            c.T1 = r.ReadU32(c.SP + 16);
                            if (c.T1 != 0)
                            {
                                c.V0 = 0xB2u;
                            }
                            else
                            {
                                c.V0 = 0xB2u;
                                r.WriteU8(c.S0 + 0x24, (System.Byte)c.V0);
                                r.WriteU8(c.S0 + 0xC, (System.Byte)c.V0);
                                c.V0 = 0xB6u;
                                goto panelSetBottom;
                            }
                            c.V0 = 0xB1u;
                            r.WriteU8(c.S0 + 0x24, (System.Byte)c.V0);
                            r.WriteU8(c.S0 + 0xC, (System.Byte)c.V0);
                            c.V0 = 0xB7u;
                            panelSetBottom:
                            r.WriteU8(c.S0 + 0x30, (System.Byte)c.V0);
                            r.WriteU8(c.S0 + 0x18, (System.Byte)c.V0);
                            // Bytes 0x10-0x12 and 0x28-0x2A get 0x3F at exactly 0x1000 and 0x7F
                            // minus FP otherwise, through panelFade and panelSetRight.
                            c.V0 = 0x1000u;
                            if (c.S3 != c.V0)
                            {
                                c.V0 = 0x7Fu;
                                goto panelFade;
                            }
                            c.V0 = 0x7Fu;
                            c.V0 = 0x3Fu;
                            goto panelSetRight;
                        }
                        // Later records with bit 0x100 clear get S4 at 0x8 and 0x20 and S7 at 0x14
                        // and 0x2C. V0 still holds 0x1000 here, so bytes 0x4-0x6 and 0x1C-0x1E get
                        // 0x3F at that angle and S6 otherwise.
                        r.WriteU16(c.S0 + 0x20, (System.UInt16)c.S4);
                        r.WriteU16(c.S0 + 0x8, (System.UInt16)c.S4);
                        r.WriteU16(c.S0 + 0x2C, (System.UInt16)c.S7);
                        if (c.S3 != c.V0)
                        {
                            r.WriteU16(c.S0 + 0x14, (System.UInt16)c.S7);
                        }
                        else
                        {
                            r.WriteU16(c.S0 + 0x14, (System.UInt16)c.S7);
                            c.V0 = 0x3Fu;
                            goto panelSetLeft;
                        }
                        r.WriteU8(c.S0 + 0x5, (System.Byte)c.S6);
                        r.WriteU8(c.S0 + 0x6, (System.Byte)c.S6);
                        r.WriteU8(c.S0 + 0x4, (System.Byte)c.S6);
                        r.WriteU8(c.S0 + 0x1D, (System.Byte)c.S6);
                        r.WriteU8(c.S0 + 0x1E, (System.Byte)c.S6);
                        r.WriteU8(c.S0 + 0x1C, (System.Byte)c.S6);
                        goto panelNext;
                    }
                    // With bit 0x100 set the roles swap. Record 0 puts S4 + 2*(rcos >> 8) at 0x14
                    // and 0x2C, and offsets 0x8 and 0x20 get that value plus (3*(rsin >> 4)) >> 7.
                    if (c.S2 != 0)
                    {
                        c.V0 = c.S7 - 0x1u;
                        goto panelFlippedRest;
                    }
                    c.V0 = c.S7 - 0x1u;
                    c.A0 = c.S3;
                    c.RA = 0x801B70CCu;
                    SoTN_main.rcos(c, m);
                    c.V0 = (System.UInt32)((System.Int32)c.V0 >> 8);
                    c.V0 <<= 1;
                    c.V0 = c.S4 + c.V0;
                    c.S7 = c.V0;
                    c.A0 = c.S3;
                    r.WriteU16(c.S0 + 0x2C, (System.UInt16)c.S7);
                    r.WriteU16(c.S0 + 0x14, (System.UInt16)c.S7);
                    c.RA = 0x801B70ECu;
                    SoTN_main.rsin(c, m);
                    c.V0 = (System.UInt32)((System.Int32)c.V0 >> 4);
                    c.V1 = c.V0 << 1;
                    c.V1 += c.V0;
                    c.V0 = r.ReadU16(c.S0 + 0x14u);
                    c.V1 = (System.UInt32)((System.Int32)c.V1 >> 7);
                    c.V0 += c.V1;
                    r.WriteU16(c.S0 + 0x20, (System.UInt16)c.V0);
                    r.WriteU16(c.S0 + 0x8, (System.UInt16)c.V0);
                    // Below 0x880, offsets 0x8 and 0x20 are instead set to the 0x14 value minus 1.
                    c.V0 = ((System.Int32)c.S3 < 0x880) ? 1u : 0u;
                    if (c.V0 == 0)
                    {
                        c.V0 = ((System.Int32)c.S3 < 0xA00) ? 1u : 0u;
                    }
                    else
                    {
                        c.V0 = ((System.Int32)c.S3 < 0xA00) ? 1u : 0u;
                        c.V0 = r.ReadU16(c.S0 + 0x14u);
                        c.V0 -= 0x1u;
                        r.WriteU16(c.S0 + 0x20, (System.UInt16)c.V0);
                        r.WriteU16(c.S0 + 0x8, (System.UInt16)c.V0);
                        c.V0 = ((System.Int32)c.S3 < 0xA00) ? 1u : 0u;
                    }
                    // Angles below 0xA00 write 0xB2 and 0xB6, and angles above 0xA00 write 0xB1
                    // and 0xB7, to the same four bytes. At exactly 0xA00 neither write runs, so
                    // the bytes keep their previous values.
                    if (c.V0 == 0)
                    {
                        c.V0 = 0xB2u;
                    }
                    else
                    {
                        c.V0 = 0xB2u;
                        r.WriteU8(c.S0 + 0x24, (System.Byte)c.V0);
                        r.WriteU8(c.S0 + 0xC, (System.Byte)c.V0);
                        c.V0 = 0xB6u;
                        r.WriteU8(c.S0 + 0x30, (System.Byte)c.V0);
                        r.WriteU8(c.S0 + 0x18, (System.Byte)c.V0);
                    }
                    c.V0 = ((System.Int32)c.S3 < 0xA01) ? 1u : 0u;
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x800u;
                    }
                    else
                    {
                        c.V0 = 0x800u;
                        c.V0 = 0xB1u;
                        r.WriteU8(c.S0 + 0x24, (System.Byte)c.V0);
                        r.WriteU8(c.S0 + 0xC, (System.Byte)c.V0);
                        c.V0 = 0xB7u;
                        r.WriteU8(c.S0 + 0x30, (System.Byte)c.V0);
                        r.WriteU8(c.S0 + 0x18, (System.Byte)c.V0);
                        c.V0 = 0x800u;
                    }
                    // Bytes 0x4-0x6 and 0x1C-0x1E get 0x7F at exactly 0x800 and S5 (FP + 0x3F)
                    // otherwise.
                    if (c.S3 != c.V0)
                    {
                        c.V0 = 0x7Fu;
                        goto panelFadeLeft;
                    }
                    c.V0 = 0x7Fu;
                    panelSetLeft:
                    r.WriteU8(c.S0 + 0x5, (System.Byte)c.V0);
                    r.WriteU8(c.S0 + 0x6, (System.Byte)c.V0);
                    r.WriteU8(c.S0 + 0x4, (System.Byte)c.V0);
                    r.WriteU8(c.S0 + 0x1D, (System.Byte)c.V0);
                    r.WriteU8(c.S0 + 0x1E, (System.Byte)c.V0);
                    r.WriteU8(c.S0 + 0x1C, (System.Byte)c.V0);
                    goto panelNext;
                    panelFadeLeft:
                    r.WriteU8(c.S0 + 0x5, (System.Byte)c.S5);
                    r.WriteU8(c.S0 + 0x6, (System.Byte)c.S5);
                    r.WriteU8(c.S0 + 0x4, (System.Byte)c.S5);
                    r.WriteU8(c.S0 + 0x1D, (System.Byte)c.S5);
                    r.WriteU8(c.S0 + 0x1E, (System.Byte)c.S5);
                    r.WriteU8(c.S0 + 0x1C, (System.Byte)c.S5);
                    goto panelNext;
                    // Later records with bit 0x100 set get S7 - 1 at 0x8 and 0x20 and S4 at 0x14
                    // and 0x2C. Their bytes 0x10-0x12 and 0x28-0x2A get 0x3F at exactly 0x800 and
                    // 0x3F minus FP otherwise.
                    panelFlippedRest:
                    r.WriteU16(c.S0 + 0x20, (System.UInt16)c.V0);
                    r.WriteU16(c.S0 + 0x8, (System.UInt16)c.V0);
                    c.V0 = 0x800u;
                    r.WriteU16(c.S0 + 0x2C, (System.UInt16)c.S4);
                    if (c.S3 != c.V0)
                    {
                        r.WriteU16(c.S0 + 0x14, (System.UInt16)c.S4);
                    }
                    else
                    {
                        r.WriteU16(c.S0 + 0x14, (System.UInt16)c.S4);
                        c.V0 = 0x3Fu;
                        goto panelSetRight;
                    }
                    c.V0 = 0x3Fu;
                    // Entered with V0 = 0x7F or 0x3F. Because FP is at most 63, the result ranges
                    // from 0x7F - 63 or 0x3F - 63 = 0 upward and never goes below zero.
                    panelFade:
                    c.V0 -= c.FP;
                    panelSetRight:
                    r.WriteU8(c.S0 + 0x11, (System.Byte)c.V0);
                    r.WriteU8(c.S0 + 0x12, (System.Byte)c.V0);
                    r.WriteU8(c.S0 + 0x10, (System.Byte)c.V0);
                    r.WriteU8(c.S0 + 0x29, (System.Byte)c.V0);
                    r.WriteU8(c.S0 + 0x2A, (System.Byte)c.V0);
                    r.WriteU8(c.S0 + 0x28, (System.Byte)c.V0);
                }
                panelNext:
                c.S0 = r.ReadU32(c.S0 + 0x0);
                if (c.S0 == 0)
                {
                    break;
                }
                c.S2 += 0x1u;
            }
            c.S2 += 0x1u;
        }
        // Tile pass: a nonzero 0x56 writes the first four halfwords of a 16-byte table row, and
        // zero writes the four at offset 8. The row is 0x80181114 plus 16 times the low byte at
        // offset 0x30.
        c.V0 = (System.UInt32)(System.Int32)(System.Int16)r.ReadU16(c.S1 + 0x56u);
        c.A0 = r.ReadU8(c.S1 + 0x30u);
        if (c.V0 == 0)
        {
            c.S2 = 0x0u;
        }
        else
        {
            c.S2 = 0x0u;
            // A3 points at 0x8007308E. Each pass takes as the row the signed 16-bit sum of offset
            // 0x06, A1 and the halfword at A3+4, shifted right by 4. The column is formed the same
            // way from offset 0x02 and the halfword at A3.
            c.A3 = 0x80070000u; // lui  $a3, 0x8007
            c.A3 += 0x308E;
            c.V1 = 0x80180000u; // lui  $v1, 0x8018
            c.V1 += 0x1114;
            c.V0 = c.A0 << 4;
            c.A2 = c.V0 + c.V1;
            // A1 starts at -24 and rises by 16, giving -24, -8, 8 and 24. With 0x06 at 0x80 and a
            // zero halfword at A3+4, the first row is (0x80 - 24) >> 4 = 6.
            c.A1 = 0xFFFFFFE8u;
            while (true)
            {
                Interrupts.Poll(c, m);
                c.V0 = r.ReadU16(c.S1 + 0x6u);
                c.V1 = r.ReadU16(c.A3 + 0x4u);
                c.V0 += c.A1;
                c.V0 += c.V1;
                c.V0 <<= 16;
                c.V1 = r.ReadU32(c.A3 + 0x16u);
                c.V0 = (System.UInt32)((System.Int32)c.V0 >> 20);
                // The row is multiplied by the word at A3+0x16 as a signed 64-bit product split
                // into LO and HI; only LO is used afterwards.
                c.LO = (System.UInt32)(System.UInt64)((System.Int64)(System.Int32)c.V0 * (System.Int64)(System.Int32)c.V1);
                c.HI = (System.UInt32)((System.UInt64)((System.Int64)(System.Int32)c.V0 * (System.Int64)(System.Int32)c.V1) >> 32);
                c.A0 = r.ReadU16(c.A2 + 0x0);
                c.A2 += 0x2u;
                c.S2 += 0x1u;
                c.S4 = r.ReadU16(c.S1 + 0x2u);
                c.V1 = r.ReadU16(c.A3 + 0x0u);
                c.V1 += c.S4;
                c.V1 <<= 16;
                c.V1 = (System.UInt32)((System.Int32)c.V1 >> 20);
                // The target is the word at 0x80073084 plus 2*(16*LO + column), and the table
                // halfword is stored there.
                c.V0 = c.LO;
                c.V0 <<= 4;
                c.V0 += c.V1;
                c.V1 = 0x80070000u; // lui  $v1, 0x8007
                c.V1 = r.ReadU32(c.V1 + 0x3084);
                c.V0 <<= 1;
                c.V0 += c.V1;
                r.WriteU16(c.V0 + 0x0, (System.UInt16)c.A0);
                // S2 counts the writes from 0, and the loop stops after the fourth.
                c.V0 = ((System.Int32)c.S2 < 0x4) ? 1u : 0u;
                if (c.V0 == 0)
                {
                    break;
                }
                c.A1 += 0x10u;
            }
            c.A1 += 0x10u;
            goto epilogue;
        }
        // This is the same pass with the same row, column and address math, but it reads the
        // halfwords at offset 8 of the table row; it runs when 0x56 is zero.
        c.A3 = 0x80070000u; // lui  $a3, 0x8007
        c.A3 += 0x308E;
        c.V1 = 0x80180000u; // lui  $v1, 0x8018
        c.V1 += 0x1114;
        c.V0 = c.A0 << 4;
        c.A2 = c.V0 + c.V1;
        c.A1 = 0xFFFFFFE8u;
        while (true)
        {
            Interrupts.Poll(c, m);
            c.V0 = r.ReadU16(c.S1 + 0x6u);
            c.V1 = r.ReadU16(c.A3 + 0x4u);
            c.V0 += c.A1;
            c.V0 += c.V1;
            c.V0 <<= 16;
            c.V1 = r.ReadU32(c.A3 + 0x16u);
            c.V0 = (System.UInt32)((System.Int32)c.V0 >> 20);
            c.LO = (System.UInt32)(System.UInt64)((System.Int64)(System.Int32)c.V0 * (System.Int64)(System.Int32)c.V1);
            c.HI = (System.UInt32)((System.UInt64)((System.Int64)(System.Int32)c.V0 * (System.Int64)(System.Int32)c.V1) >> 32);
            c.A0 = r.ReadU16(c.A2 + 0x8);
            c.A2 += 0x2u;
            c.S2 += 0x1u;
            c.S4 = r.ReadU16(c.S1 + 0x2u);
            c.V1 = r.ReadU16(c.A3 + 0x0u);
            c.V1 += c.S4;
            c.V1 <<= 16;
            c.V1 = (System.UInt32)((System.Int32)c.V1 >> 20);
            c.V0 = c.LO;
            c.V0 <<= 4;
            c.V0 += c.V1;
            c.V1 = 0x80070000u; // lui  $v1, 0x8007
            c.V1 = r.ReadU32(c.V1 + 0x3084);
            c.V0 <<= 1;
            c.V0 += c.V1;
            r.WriteU16(c.V0 + 0x0, (System.UInt16)c.A0);
            c.V0 = ((System.Int32)c.S2 < 0x4) ? 1u : 0u;
            if (c.V0 == 0)
            {
                break;
            }
            c.A1 += 0x10u;
        }
        c.A1 += 0x10u;
        // Restores the saved registers and releases the 64-byte frame. Every path ends here except
        // the unmatched jump-table target.
        epilogue:
        c.RA = r.ReadU32(c.SP + 0x3C);
        c.FP = r.ReadU32(c.SP + 0x38);
        c.S7 = r.ReadU32(c.SP + 0x34);
        c.S6 = r.ReadU32(c.SP + 0x30);
        c.S5 = r.ReadU32(c.SP + 0x2C);
        c.S4 = r.ReadU32(c.SP + 0x28);
        c.S3 = r.ReadU32(c.SP + 0x24);
        c.S2 = r.ReadU32(c.SP + 0x20);
        c.S1 = r.ReadU32(c.SP + 0x1C);
        c.S0 = r.ReadU32(c.SP + 0x18);
        c.SP += 64;
    }
}
