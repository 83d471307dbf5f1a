/*
 * Runs one update of an entity, passed in A0 and held in S2, and keeps a chain of 52-byte records
 * in step with it. Each call bumps the counter at +0x9E and may ramp byte +0x6C. While byte +0x82
 * is nonzero, it walks the record chain chosen by the index at +0x64, respawning, moving, fading
 * and retiring records, and tying some of them to helper entities whose table indices sit in bytes
 * +0xA0..+0xA7. The state halfword at +0x2C then picks a handler through a six-entry address
 * table; S3 (the entity at 0x80072E88) and S5 (the structure at 0x80072B34) are loaded before
 * that, because the handlers read them. The handler blocks up to label_801d90d4 end at after_13,
 * which sets +0x46, +0x47, +0x10 and +0x12 from a window test on +0x56. The blocks from
 * label_801d98c0 onward work on the entity in S1 and leave through after_97.
 */
namespace Recompiled;

using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;


public static partial class SoTN_te5
{
    /// <summary>
    /// Takes the entity pointer in A0. The 176-byte frame holds ten saved registers at
    /// SP+136..SP+172, plus scratch slots between SP+0x10 and SP+0x70 that the 0x801D8260 handler
    /// uses for call arguments and pointers. The blocks from label_801d98c0 on read their entity
    /// from S1 rather than from A0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801D7894(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 176;
        mem.WriteU32(c.SP + 144, c.S2);
        // A0 moves into S2 only after the caller's S2 has been stored at SP+144, so the restore at
        // after_92 gives that value back. From here on, every main-path access to the entity goes
        // through S2.
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 172, c.RA);
        mem.WriteU32(c.SP + 168, c.FP);
        mem.WriteU32(c.SP + 164, c.S7);
        mem.WriteU32(c.SP + 160, c.S6);
        mem.WriteU32(c.SP + 156, c.S5);
        mem.WriteU32(c.SP + 152, c.S4);
        mem.WriteU32(c.SP + 148, c.S3);
        mem.WriteU32(c.SP + 140, c.S1);
        mem.WriteU32(c.SP + 136, c.S0);
        // The halfword at +0x9E counts calls and wraps at 16 bits. The record pass matches its low
        // two bits against each record's phase byte +0x13, so a given record can link to a helper
        // slot on at most one call in four.
        c.V0 = mem.ReadU16(c.S2 + 0x9e);
        c.V0 = c.V0 + 0x1;
        mem.WriteU16(c.S2 + 0x9e, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S2 + 0x2c);
        // S5 holds 0x80072B34 until the 0x801D8260 handler reuses it. The words at +0x8 and +0xC
        // and the halfwords at +0xA and +0xE of that structure are added to or subtracted from
        // record positions in the record pass and in the 0x801D89BC handler.
        c.S5 = 0x80070000u;
        c.S5 = c.S5 + 0x2b34;
        // The +0x6C ramp below runs only while +0x2C is nonzero and bit 0x100 of the word at +0x34
        // is clear.
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU32(c.S2 + 0x34);
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU16(c.S2 + 0x7c);
                c.V0 = c.V0 + 0x1;
                mem.WriteU16(c.S2 + 0x7c, (ushort)c.V0);
                // Bit 0x40 of the incremented counter picks the ramp direction, which gives a
                // triangle wave on +0x6C between 0x40 and 0x80 with a 128-call period. Counter
                // 0x10 gives 0x80 - 0x10 = 0x70, and counter 0x45 gives 0x05 + 0x40 = 0x45. Only
                // the low byte of +0x7C is read for the ramp value.
                c.V0 = c.V0 & 0x40;
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU8(c.S2 + 0x7c);
                    c.V0 = c.V0 & 0x3f;
                    c.V0 = c.V0 + 0x40;
                }
                else
                {
                    c.V1 = mem.ReadU8(c.S2 + 0x7c);
                    c.V0 = 0x80;
                    c.V1 = c.V1 & 0x3f;
                    c.V0 = c.V0 - c.V1;
                }
                mem.WriteU8(c.S2 + 0x6c, (byte)c.V0);
            }
        }

        c.V0 = mem.ReadU32(c.S2 + 0x34);
        // S3 is set to 0x80072E88, the base that every slot index below is scaled from in 188-byte
        // steps. The handlers at 0x801D7E60, 0x801D7F80 and 0x801D8164 compare this entity's +0x0
        // or +0x2 with the same fields of the entity at S3, so this load has to stay ahead of the
        // dispatch.
        c.S3 = 0x80070000u;
        c.S3 = c.S3 + 0x2e88;
        c.V0 = c.V0 & 0x100;
        // With bit 0x100 set, func_801C2584 is called with 4 unless +0x2C already equals 4. The V0
        // = 4 load appears on both arms only as the comparison operand.
        if (c.V0 == 0)
        {
            c.V0 = 0x4;
        }
        else
        {
            c.V0 = 0x4;
            c.V1 = mem.ReadU16(c.S2 + 0x2c);
            if (c.V1 != c.V0)
            {
                c.A0 = 0x4;
                c.RA = 0x801d7970;
                func_801C2584(c, mem);
            }
        }

        // The record pass runs only while byte +0x82 is nonzero. The pass itself clears that byte
        // once enough records have been parked, which ends the pass on later calls.
        c.V0 = mem.ReadU8(c.S2 + 0x82);
        if (c.V0 != 0)
        {
            c.V0 = mem.ReadU32(c.S2 + 0x64);
            // The first record's address is 0x80086A9C + index * 52, built from shifts and adds:
            // v*2 + v = 3v, *4 = 12v, + v = 13v, *4 = 52v. Index 2 gives 104 = 0x68, so that chain
            // starts at 0x80086B04.
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 0x6a9c;
            c.S0 = c.V1 + c.V0;
            // S6 counts the helper slots claimed on this call. After the loop it decides which
            // slots are released, so it starts at zero on both arms.
            if (c.S0 == 0)
            {
                c.S6 = 0;
            }
            else
            {
                c.S6 = 0;
                // S4 = 0x40 serves two purposes: it is the age at which a live record is retired,
                // and it is the base from which the countdown in +0x25 is derived when a record
                // gives up its slot.
                c.S4 = 0x40;
                // The loop visits each record once. It follows the word at +0x0 of a record to the
                // next one and stops when that word is zero; every path through the body ends at
                // continue_1 so that this step is never skipped.
                do
                {
                    Interrupts.Poll(c, mem);
                    // Byte +0x25 classifies the record: 0 means live and updated here, 0xFF means
                    // parked and skipped, and any other value is a countdown that respawns the
                    // record when it reaches zero.
                    c.V1 = mem.ReadU8(c.S0 + 0x25);
                    if (c.V1 != 0)
                    {
                        c.V0 = 0xff;
                    }
                    else
                    {
                        c.V0 = 0xff;
                        // A live record with +0x2B nonzero is left untouched on this call.
                        c.V0 = mem.ReadU8(c.S0 + 0x2b);
                        if (c.V0 != 0)
                        {
                            goto continue_1;
                        }

                        // Byte +0x24 selects a word in the table at 0x80182648. That word is added
                        // to the record's word at +0xC when the entity's +0x14 is nonzero and
                        // subtracted when it is zero, so the sign of the step follows +0x14.
                        c.V0 = mem.ReadU16(c.S2 + 0x14);
                        if (c.V0 != 0)
                        {
                            c.V0 = mem.ReadU8(c.S0 + 0x24);
                            c.V1 = mem.ReadU32(c.S0 + 0xc);
                            c.V0 = c.V0 << 2;
                            c.At = 0x80180000u;
                            c.At = c.At + c.V0;
                            c.V0 = mem.ReadU32(c.At + 0x2648);
                            c.V1 = c.V1 + c.V0;
                        }
                        else
                        {
                            c.V0 = mem.ReadU8(c.S0 + 0x24);
                            c.V1 = mem.ReadU32(c.S0 + 0xc);
                            c.V0 = c.V0 << 2;
                            c.At = 0x80180000u;
                            c.At = c.At + c.V0;
                            c.V0 = mem.ReadU32(c.At + 0x2648);
                            c.V1 = c.V1 - c.V0;
                        }
                        mem.WriteU32(c.S0 + 0xc, c.V1);
                        c.A0 = c.S0;
                        // The age byte +0x30 is read before it is incremented. The word at +0x18
                        // gains the 0x80182668 table word for +0x24 minus the old age shifted left
                        // by 10. With a table word of 0x8000 and age 4 the step is 0x8000 - 0x1000
                        // = 0x7000, and each later call adds 0x400 less.
                        c.A1 = mem.ReadU8(c.S0 + 0x30);
                        c.V1 = mem.ReadU8(c.S0 + 0x24);
                        c.V0 = c.A1 + 1;
                        c.V1 = c.V1 << 2;
                        c.A1 = c.A1 << 10;
                        mem.WriteU8(c.S0 + 0x30, (byte)c.V0);
                        c.At = 0x80180000u;
                        c.At = c.At + c.V1;
                        c.V0 = mem.ReadU32(c.At + 0x2668);
                        c.V1 = mem.ReadU32(c.S0 + 0x18);
                        c.V0 = c.V0 - c.A1;
                        c.V0 = c.V0 + c.V1;
                        mem.WriteU32(c.S0 + 0x18, c.V0);
                        c.RA = 0x801d7a64;
                        // 0x801D76C0 is called with the record in A0 after both +0xC and +0x18
                        // hold their new values and before the byte updates that follow.
                        Dispatcher.Call(c, mem, 0x801d76c0);
                        // The byte triples at +0x4, +0x10, +0x1C and +0x28 fade. The third byte of
                        // all four drops by 3. The first two bytes of the +0x28 triple drop by 1,
                        // while the other three triples receive the value +0x28 held before the
                        // drop, so they trail it by one call. Byte +0x1F is read here, before any
                        // write, for the slot check below.
                        c.A0 = mem.ReadU8(c.S0 + 0x2a);
                        c.V1 = mem.ReadU8(c.S0 + 0x28);
                        c.A1 = mem.ReadU8(c.S0 + 0x1f);
                        c.V0 = c.V1 + 0xff;
                        mem.WriteU8(c.S0 + 0x1c, (byte)c.V1);
                        mem.WriteU8(c.S0 + 0x10, (byte)c.V1);
                        mem.WriteU8(c.S0 + 0x4, (byte)c.V1);
                        c.V1 = mem.ReadU8(c.S0 + 0x29);
                        c.A0 = c.A0 - 0x3;
                        mem.WriteU8(c.S0 + 0x28, (byte)c.V0);
                        mem.WriteU8(c.S0 + 0x2a, (byte)c.A0);
                        mem.WriteU8(c.S0 + 0x1e, (byte)c.A0);
                        mem.WriteU8(c.S0 + 0x12, (byte)c.A0);
                        mem.WriteU8(c.S0 + 0x6, (byte)c.A0);
                        c.V0 = c.V1 + 0xff;
                        mem.WriteU8(c.S0 + 0x29, (byte)c.V0);
                        mem.WriteU8(c.S0 + 0x1d, (byte)c.V1);
                        mem.WriteU8(c.S0 + 0x11, (byte)c.V1);
                        // Byte +0x1F holds the claimed slot number plus one, with zero meaning
                        // none. The slot's table index is therefore read from S2 + A1 + 0x9F,
                        // which is S2 + 0xA0 + slot.
                        if (c.A1 == 0)
                        {
                            mem.WriteU8(c.S0 + 0x5, (byte)c.V1);
                        }
                        else
                        {
                            mem.WriteU8(c.S0 + 0x5, (byte)c.V1);
                            c.V0 = c.S2 + c.A1;
                            c.V1 = mem.ReadU8(c.V0 + 0x9f);
                            // The table index becomes an entity address as 0x80072E88 + index *
                            // 188, built as v*3, *16 = 48v, - v = 47v, *4 = 188v. Index 160 gives
                            // 30080 = 0x7580, which is 0x8007A408, the first entity scanned by the
                            // 0x801D7F80 handler.
                            c.V0 = c.V1 << 1;
                            c.V0 = c.V0 + c.V1;
                            c.V0 = c.V0 << 4;
                            c.V0 = c.V0 - c.V1;
                            c.V0 = c.V0 << 2;
                            c.V1 = 0x80070000u;
                            c.V1 = c.V1 + 0x2e88;
                            c.S3 = c.V0 + c.V1;
                            c.V0 = mem.ReadU8(c.S3 + 0x48);
                            // While that entity's byte +0x48 is nonzero, the record gives up its
                            // slot: bytes +0x6D..+0x77 of the entity are cleared and the record is
                            // retired. When +0x48 is zero, the code falls through to clear +0x1F
                            // and may relink the record.
                            if (c.V0 == 0)
                            {
                                c.S1 = 0;
                            }
                            else
                            {
                                c.S1 = 0;
                                // S1 is kept as a 16-bit signed count. The loop clears eleven
                                // bytes, offsets 0 to 10 from +0x6D, and stops when the count
                                // reaches 0xB.
                                c.V0 = c.S1 << 16;
                                while (true)
                                {
                                    Interrupts.Poll(c, mem);
                                    c.V0 = (uint)((int)c.V0 >> 16);
                                    c.V0 = c.S3 + c.V0;
                                    mem.WriteU8(c.V0 + 0x6d, (byte)0);
                                    c.V0 = c.S1 + 1;
                                    c.S1 = c.V0;
                                    c.V0 = c.V0 << 16;
                                    c.V0 = (uint)((int)c.V0 >> 16);
                                    c.V0 = (uint)((int)c.V0 < 0xb ? 1 : 0);
                                    if (c.V0 == 0)
                                    {
                                        break;
                                    }
                                    c.V0 = c.S1 << 16;
                                }
                                c.V0 = c.S1 << 16;
                                c.V1 = mem.ReadU8(c.S0 + 0x30);
                                // The retired record gets +0x32 = 8 and a countdown of 0x40 minus
                                // its already incremented age. Age 0x10 therefore waits 0x30
                                // visits before it can respawn.
                                c.V0 = 0x8;
                                mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                                c.V1 = c.S4 - c.V1;
                                mem.WriteU8(c.S0 + 0x25, (byte)c.V1);
                                goto continue_1;
                            }
                        }

                        // +0x1F is cleared before the relink test, so a record that does not
                        // relink on this call is left with no slot.
                        mem.WriteU8(c.S0 + 0x1f, (byte)0);
                        c.V0 = mem.ReadU16(c.S2 + 0x9e);
                        c.V1 = mem.ReadU8(c.S0 + 0x13);
                        c.V0 = c.V0 & 0x3;
                        // A record relinks only on calls where the low two bits of +0x9E equal its
                        // phase byte +0x13, and only while its age is below 0x30.
                        if (c.V1 == c.V0)
                        {
                            c.V0 = mem.ReadU8(c.S0 + 0x30);
                            c.V0 = (uint)(c.V0 < 0x30 ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                c.V0 = c.S6 << 16;
                            }
                            else
                            {
                                // The next free slot is S6. Its entity gets +0x2 = record +0xE
                                // minus S5's +0xA and +0x6 = record +0x1A minus S5's +0xE, so the
                                // entity is placed where the record is.
                                c.V0 = c.S6 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V0 = c.S2 + c.V0;
                                c.A1 = 0x80070000u;
                                c.A1 = c.A1 + 0x2e88;
                                c.V1 = mem.ReadU8(c.V0 + 0xa0);
                                c.A0 = mem.ReadU16(c.S5 + 0xa);
                                c.V0 = c.V1 << 1;
                                c.V0 = c.V0 + c.V1;
                                c.V0 = c.V0 << 4;
                                c.V0 = c.V0 - c.V1;
                                c.V0 = c.V0 << 2;
                                c.V1 = mem.ReadU16(c.S0 + 0xe);
                                c.S3 = c.V0 + c.A1;
                                c.V1 = c.V1 - c.A0;
                                mem.WriteU16(c.S3 + 0x2, (ushort)c.V1);
                                c.V0 = mem.ReadU16(c.S0 + 0x1a);
                                c.V1 = mem.ReadU16(c.S5 + 0xe);
                                c.V0 = c.V0 - c.V1;
                                mem.WriteU16(c.S3 + 0x6, (ushort)c.V0);
                                // +0x46 of the slot entity becomes age / 8 + 1; age 20 gives 3.
                                c.V0 = mem.ReadU8(c.S0 + 0x30);
                                // Multiplying by 0xCCCCCCCD and keeping the high word gives
                                // floor(age * 4 / 5) for these byte-sized ages, and the shift
                                // right by 2 then yields age / 5. Age 20 gives HI = 16 and 16 >> 2
                                // = 4, so +0x47 becomes 5.
                                c.V1 = 0xcccc0000u;
                                c.V0 = c.V0 >> 3;
                                c.V0 = c.V0 + 0x1;
                                mem.WriteU8(c.S3 + 0x46, (byte)c.V0);
                                c.V0 = mem.ReadU8(c.S0 + 0x30);
                                c.V1 = c.V1 | 0xcccd;
                                ulong product = (ulong)c.V0 * (ulong)c.V1;
                                c.LO = (uint)product;
                                c.HI = (uint)(product >> 32);
                                // S6 advances first and the record stores the new value as +0x1F
                                // (slot number plus one), so a stored zero still means no slot.
                                c.S6 = c.S6 + 0x1;
                                c.V0 = c.HI;
                                c.V0 = c.V0 >> 2;
                                c.V0 = c.V0 + 0x1;
                                mem.WriteU8(c.S3 + 0x47, (byte)c.V0);
                                mem.WriteU8(c.S0 + 0x1f, (byte)c.S6);
                            }
                        }

                        // A record that reaches age exactly 0x40 is retired with +0x32 = 8 and a
                        // countdown of 1. The next visit that is allowed to respawn therefore
                        // restarts it at once.
                        c.V0 = mem.ReadU8(c.S0 + 0x30);
                        if (c.V0 != c.S4)
                        {
                            c.V0 = 0x8;
                            goto continue_1;
                        }

                        c.V0 = 0x8;
                        mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                        c.V0 = 0x1;
                        mem.WriteU8(c.S0 + 0x25, (byte)c.V0);
                        goto continue_1;
                    }

                    // A parked record (0xFF) is skipped.
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0x2;
                    }
                    else
                    {
                        c.V0 = 0x2;
                        // Respawning stays enabled while +0x82 differs from 2 and bit 0x100 of
                        // +0x34 is clear. Otherwise a counting-down record is parked, unless its
                        // +0x2B is nonzero, in which case it keeps counting down through after_6.
                        c.V1 = mem.ReadU8(c.S2 + 0x82);
                        if (c.V1 != c.V0)
                        {
                            c.V0 = mem.ReadU32(c.S2 + 0x34);
                            c.V0 = c.V0 & 0x100;
                            if (c.V0 == 0)
                            {
                                goto after_6;
                            }
                        }

                        c.V0 = mem.ReadU8(c.S0 + 0x2b);
                        if (c.V0 != 0)
                        {
                            c.V0 = 0xff;
                        }
                        else
                        {
                            c.V0 = 0xff;
                            mem.WriteU8(c.S0 + 0x25, (byte)c.V0);
                            // Each park raises +0x81. The park that finds +0x81 already at 0x1F
                            // (the thirty-second one when it starts from 0) instead clears +0x82
                            // and sets the top three bits of +0x34. That stops the record pass on
                            // later calls and makes the slot release after the loop call
                            // 0x801C16F0.
                            c.V0 = mem.ReadU8(c.S2 + 0x81);
                            c.V0 = (uint)(c.V0 < 0x1f ? 1 : 0);
                            if (c.V0 != 0)
                            {
                                c.V1 = 0xe0000000u;
                            }
                            else
                            {
                                c.V1 = 0xe0000000u;
                                c.V0 = mem.ReadU32(c.S2 + 0x34);
                                mem.WriteU8(c.S2 + 0x82, (byte)0);
                                c.V0 = c.V0 | c.V1;
                                mem.WriteU32(c.S2 + 0x34, c.V0);
                                goto continue_1;
                            }

                            c.V0 = mem.ReadU8(c.S2 + 0x81);
                            c.V0 = c.V0 + 0x1;
                            mem.WriteU8(c.S2 + 0x81, (byte)c.V0);
                            goto continue_1;
                        }

                    // Countdown step. The byte is written back before it is re-read, so the zero
                    // test sees the stored value.
                    after_6:
                        c.V0 = mem.ReadU8(c.S0 + 0x25);
                        c.V0 = c.V0 - 0x1;
                        mem.WriteU8(c.S0 + 0x25, (byte)c.V0);
                        c.V0 = mem.ReadU8(c.S0 + 0x25);
                        if (c.V0 == 0)
                        {
                            // A respawn takes its phase from the cycling byte +0x83. The full
                            // value indexes the byte table at 0x80182688 for the new +0x24, and
                            // its low two bits become the new phase +0x13.
                            c.V0 = mem.ReadU8(c.S2 + 0x83);
                            mem.WriteU8(c.S0 + 0x13, (byte)c.V0);
                            c.V1 = mem.ReadU8(c.S0 + 0x13);
                            c.V0 = mem.ReadU8(c.S0 + 0x13);
                            c.At = 0x80180000u;
                            c.At = c.At + c.V1;
                            c.V1 = mem.ReadU8(c.At + 0x2688);
                            c.V0 = c.V0 & 0x3;
                            mem.WriteU8(c.S0 + 0x13, (byte)c.V0);
                            // The record restarts with 0xC0 as the third byte and 0x40 as the
                            // first two bytes of all four triples, with age 0, no slot, +0x32 =
                            // 0x37 and +0x2B clear. Its +0x25 is already zero, so it is live on
                            // the next visit.
                            c.V0 = 0xc0;
                            mem.WriteU8(c.S0 + 0x6, (byte)c.V0);
                            mem.WriteU8(c.S0 + 0x12, (byte)c.V0);
                            mem.WriteU8(c.S0 + 0x1e, (byte)c.V0);
                            mem.WriteU8(c.S0 + 0x2a, (byte)c.V0);
                            c.V0 = 0x37;
                            mem.WriteU8(c.S0 + 0x30, (byte)0);
                            mem.WriteU8(c.S0 + 0x1f, (byte)0);
                            mem.WriteU8(c.S0 + 0x4, (byte)c.S4);
                            mem.WriteU8(c.S0 + 0x5, (byte)c.S4);
                            mem.WriteU8(c.S0 + 0x10, (byte)c.S4);
                            mem.WriteU8(c.S0 + 0x11, (byte)c.S4);
                            mem.WriteU8(c.S0 + 0x1c, (byte)c.S4);
                            mem.WriteU8(c.S0 + 0x1d, (byte)c.S4);
                            mem.WriteU8(c.S0 + 0x28, (byte)c.S4);
                            mem.WriteU8(c.S0 + 0x29, (byte)c.S4);
                            mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                            mem.WriteU8(c.S0 + 0x24, (byte)c.V1);
                            c.V0 = 0x80090000u;
                            // +0x26 is the halfword at 0x80096EB8 minus 0xB; other blocks below
                            // use the same halfword minus 0xD.
                            c.V0 = mem.ReadU16(c.V0 + 0x6eb8);
                            mem.WriteU8(c.S0 + 0x2b, (byte)0);
                            c.V0 = c.V0 - 0xb;
                            mem.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                            // +0x18 starts at the entity's +0x4 plus S5's +0xC minus 0x70000;
                            // adding 0xFFF90000 wraps to that subtraction.
                            c.V1 = mem.ReadU32(c.S2 + 0x4);
                            c.V0 = mem.ReadU32(c.S5 + 0xc);
                            c.V1 = c.V1 + c.V0;
                            c.V0 = 0xfff90000u;
                            c.V1 = c.V1 + c.V0;
                            mem.WriteU32(c.S0 + 0x18, c.V1);
                            // +0xC starts at the entity's +0x0 plus S5's +0x8, shifted by 0xE0000
                            // in the direction given by +0x14; adding 0xFFF20000 is the same as
                            // subtracting 0xE0000.
                            c.V0 = mem.ReadU16(c.S2 + 0x14);
                            if (c.V0 != 0)
                            {
                                c.V0 = mem.ReadU32(c.S2);
                                c.V1 = mem.ReadU32(c.S5 + 0x8);
                                c.V0 = c.V0 + c.V1;
                                c.V1 = 0xe0000;
                            }
                            else
                            {
                                c.V0 = mem.ReadU32(c.S2);
                                c.V1 = mem.ReadU32(c.S5 + 0x8);
                                c.V0 = c.V0 + c.V1;
                                c.V1 = 0xfff20000u;
                            }

                            c.V0 = c.V0 + c.V1;
                            mem.WriteU32(c.S0 + 0xc, c.V0);
                            c.A0 = c.S0;
                            c.RA = 0x801d7d90;
                            Dispatcher.Call(c, mem, 0x801d76c0);
                            // +0x83 steps through 0..15 because of the 0xF mask. Successive
                            // respawns therefore walk the first sixteen entries of the 0x80182688
                            // table and cycle their phases 0, 1, 2, 3.
                            c.V0 = mem.ReadU8(c.S2 + 0x83);
                            c.V0 = c.V0 + 0x1;
                            c.V0 = c.V0 & 0xf;
                            mem.WriteU8(c.S2 + 0x83, (byte)c.V0);
                        }
                    }

                // Every path through the record body arrives here to move on to the next record.
                continue_1:
                    c.S0 = mem.ReadU32(c.S0);
                }
                while (c.S0 != 0);
            }

            // After the pass, slots from S6 up to 7 were not claimed on this call. Each such
            // slot's entity has +0x46 cleared while +0x82 is still nonzero, or is passed to
            // 0x801C16F0 when the pass itself cleared +0x82. If S6 is already 8 or more, nothing
            // happens.
            c.S1 = c.S6;
            c.V0 = c.S1 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x8 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = c.S1 << 16;
            }
            else
            {
                c.V0 = c.S1 << 16;
                c.S0 = 0x80070000u;
                c.S0 = c.S0 + 0x2e88;
                while (true)
                {
                    Interrupts.Poll(c, mem);
                    // The slot byte at S2 + 0xA0 + slot is turned into an entity address with the
                    // same *188 sum from 0x80072E88 used in the record pass.
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = c.S2 + c.V0;
                    c.V1 = mem.ReadU8(c.V0 + 0xa0);
                    c.V0 = c.V1 << 1;
                    c.V0 = c.V0 + c.V1;
                    c.V0 = c.V0 << 4;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 2;
                    c.V1 = mem.ReadU8(c.S2 + 0x82);
                    if (c.V1 == 0)
                    {
                        c.S3 = c.V0 + c.S0;
                    }
                    else
                    {
                        c.S3 = c.V0 + c.S0;
                        mem.WriteU8(c.S3 + 0x46, (byte)0);
                        goto continue_8;
                    }

                    c.A0 = c.S3;
                    c.RA = 0x801d7e18;
                    Dispatcher.Call(c, mem, 0x801c16f0);
                continue_8:
                    c.V0 = c.S1 + 0x1;
                    c.S1 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 0x8 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.V0 = c.S1 << 16;
                }
                c.V0 = c.S1 << 16;
            }
        }

        // State dispatch. Only +0x2C values 0 to 5 are looked up; larger values skip every handler
        // and go straight to after_13.
        c.V1 = mem.ReadU16(c.S2 + 0x2c);
        c.V0 = (uint)(c.V1 < 0x6 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            // The handler address is the word at 0x801C0000 - 0x3398 + state * 4, that is
            // 0x801BCC68 + state * 4; state 3 reads 0x801BCC74. The loaded address is compared
            // with the handler addresses known here, and control jumps to the matching label.
            c.At = 0x801c0000u;
            c.At = c.At + c.V0;
            c.V0 = mem.ReadU32(c.At - 0x3398);
            uint _te5_target_va = c.V0;
            if (_te5_target_va <= 0x801d90d4u)
            {
                if (_te5_target_va <= 0x801d8164u)
                {
                    if (_te5_target_va == 0x801d7e60u) goto label_801d7e60;
                    if (_te5_target_va == 0x801d7f80u) goto label_801d7f80;
                    if (_te5_target_va == 0x801d8164u) goto label_801d8164;
                }
                else
                {
                    if (_te5_target_va == 0x801d8260u) goto label_801d8260;
                    if (_te5_target_va == 0x801d89bcu) goto label_801d89bc;
                    if (_te5_target_va == 0x801d90d4u) goto label_801d90d4;
                }
            }
            else if (_te5_target_va <= 0x801d9a3cu)
            {
                if (_te5_target_va == 0x801d98c0u) goto label_801d98c0;
                if (_te5_target_va == 0x801d99a8u) goto label_801d99a8;
                if (_te5_target_va == 0x801d9a3cu) goto label_801d9a3c;
            }
            else if (_te5_target_va <= 0x801d9ae8u)
            {
                if (_te5_target_va == 0x801d9a90u) goto label_801d9a90;
                if (_te5_target_va == 0x801d9ae8u) goto label_801d9ae8;
            }
            else
            {
                if (_te5_target_va == 0x801d9b30u) goto label_801d9b30;
                if (_te5_target_va == 0x801d9c70u) goto label_801d9c70;
            }

            // An address that matches no label is handed to Dispatcher.Call, and this method
            // returns right after that call.
            Dispatcher.Call(c, mem, c.V0);
            return;
        // Handler at 0x801D7E60: sets the entity up through TE5_InitializeEntity with the data at
        // 0x80180908, fixes its timers, and links it to a record chain.
        label_801d7e60:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x908;
            c.RA = 0x801d7e70;
            TE5_InitializeEntity(c, mem);
            // +0x16 gains +0x30, and +0x6C, +0x18, +0x19 and +0x7C get fixed starting values. The
            // entity's +0x0 is read before these writes for the side test below.
            c.V1 = mem.ReadU16(c.S2 + 0x16);
            c.A0 = mem.ReadU16(c.S2 + 0x30);
            c.V0 = 0x40;
            mem.WriteU8(c.S2 + 0x6c, (byte)c.V0);
            c.V0 = 0x30;
            mem.WriteU8(c.S2 + 0x18, (byte)c.V0);
            c.V0 = 0x8;
            mem.WriteU8(c.S2 + 0x19, (byte)c.V0);
            c.V0 = mem.ReadU32(c.S2);
            mem.WriteU16(c.S2 + 0x7c, (ushort)0);
            c.V1 = c.V1 + c.A0;
            mem.WriteU16(c.S2 + 0x16, (ushort)c.V1);
            c.V1 = mem.ReadU32(c.S3);
            // Signed comparison of this entity's +0x0 with the +0x0 of the entity at S3. If
            // smaller, +0x14 = 1 and +0x7E = 0; otherwise +0x7E = 0x800 and +0x14 keeps whatever
            // it already held.
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = 0x1;
            }
            else
            {
                c.V0 = 0x1;
                mem.WriteU16(c.S2 + 0x14, (ushort)c.V0);
                mem.WriteU16(c.S2 + 0x7e, (ushort)0);
                goto after_11;
            }

            c.V0 = 0x800;
            mem.WriteU16(c.S2 + 0x7e, (ushort)c.V0);
        after_11:
            c.A0 = 0x3;
            c.V1 = mem.ReadU32(c.S2 + 0x4);
            c.V0 = 0x10;
            mem.WriteU16(c.S2 + 0x84, (ushort)c.V0);
            c.V0 = 0x4000;
            mem.WriteU8(c.S2 + 0x80, (byte)0);
            mem.WriteU32(c.S2 + 0xc, c.V0);
            mem.WriteU32(c.S2 + 0x8c, c.V1);
            // The routine whose address is stored at 0x8003C6B4 is called with A0 = 3 and A1 =
            // 0x20. Its 16-bit result, sign-extended, is used as a chain index. A result of -1
            // makes this handler pass the entity to 0x801C16F0 instead of linking a chain.
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x394c);
            c.A1 = 0x20;
            c.RA = 0x801d7efc;
            Dispatcher.Call(c, mem, c.V0);
            c.V0 = c.V0 << 16;
            c.S1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xffffffffu;
            if (c.S1 == c.V0)
            {
                c.V0 = c.S1 << 1;
            }
            else
            {
                c.V0 = c.S1 << 1;
                c.V0 = c.V0 + c.S1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.S1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6a9c;
                // For a valid index, the entity stores it at +0x64 and sets bit 0x800000 in +0x34.
                // Every record of the chain then starts with +0x2B = 0, +0x25 = 0xFF (parked) and
                // +0x32 = 8.
                c.S0 = c.V0 + c.V1;
                c.V0 = mem.ReadU32(c.S2 + 0x34);
                c.V1 = 0x800000;
                mem.WriteU32(c.S2 + 0x64, c.S1);
                c.V0 = c.V0 | c.V1;
                if (c.S0 == 0)
                {
                    mem.WriteU32(c.S2 + 0x34, c.V0);
                    goto after_13;
                }

                mem.WriteU32(c.S2 + 0x34, c.V0);
                c.V1 = 0xff;
                c.V0 = 0x8;
                mem.WriteU8(c.S0 + 0x2b, (byte)0);
                while (true)
                {
                    Interrupts.Poll(c, mem);
                    mem.WriteU8(c.S0 + 0x25, (byte)c.V1);
                    mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.S0 == 0)
                    {
                        goto after_13;
                    }
                    mem.WriteU8(c.S0 + 0x2b, (byte)0);
                }
            }

            c.A0 = c.S2;
            c.RA = 0x801d7f78;
            Dispatcher.Call(c, mem, 0x801c16f0);
            goto after_13;
        // Handler at 0x801D7F80: animates with the data at 0x801825F8, then compares this entity's
        // +0x2 with that of the entity at S3.
        label_801d7f80:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x25f8;
            c.A1 = c.S2;
            c.RA = 0x801d7f90;
            TE5_AnimateEntity(c, mem);
            c.RA = 0x801d7f98;
            // The result of 0x801C19F0 is kept in FP for the range test further down. S7 = the S3
            // entity's +0x2 minus this entity's +0x2, wrapped to 16 bits, which the shared tail
            // later passes to func_801D774C.
            Dispatcher.Call(c, mem, 0x801c19f0);
            c.FP = c.V0;
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.A0 = mem.ReadU16(c.S3 + 0x2);
            c.V1 = mem.ReadU16(c.S2 + 0x2);
            // func_801C2584 is called with 2 when the 0x801C19F0 result is below 0x10, or when the
            // sign of the difference agrees with +0x14: negative with +0x14 set, or zero or
            // positive with +0x14 clear.
            c.V0 = (uint)((int)c.V0 < 0x10 ? 1 : 0);
            c.A0 = c.A0 - c.V1;
            if (c.V0 != 0)
            {
                c.S7 = c.A0;
            }
            else
            {
                c.S7 = c.A0;
                c.V0 = c.A0 << 16;
                if ((int)c.V0 < 0)
                {
                    c.V0 = mem.ReadU16(c.S2 + 0x14);
                    if (c.V0 != 0)
                    {
                        goto after_15;
                    }

                    goto after_18;
                }

                c.V0 = mem.ReadU16(c.S2 + 0x14);
                if (c.V0 != 0)
                {
                    goto after_18;
                }
            }

        after_15:
            c.A0 = 0x2;
            c.RA = 0x801d7ff8;
            func_801C2584(c, mem);
        after_18:
            c.V0 = mem.ReadU16(c.S2 + 0x2);
            c.V0 = c.V0 & 0x100;
            if (c.V0 == 0)
            {
                // +0x84 counts down. On the call where it reaches zero, the entity moves to state
                // 5 unless the helper spawn below succeeds; +0x8A is cleared in both cases.
                c.V0 = mem.ReadU16(c.S2 + 0x84);
                c.V0 = c.V0 - 0x1;
                mem.WriteU16(c.S2 + 0x84, (ushort)c.V0);
                c.V0 = c.V0 << 16;
                if (c.V0 != 0)
                {
                    c.V0 = c.FP << 16;
                }
                else
                {
                    c.V0 = c.FP << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    // The spawn is tried only when FP is below 0x60, func_801C1A2C returns less
                    // than 0x40, and rand & 3 is nonzero.
                    c.V0 = (uint)((int)c.V0 < 0x60 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        c.V0 = 0x5;
                    }
                    else
                    {
                        c.V0 = 0x5;
                        c.RA = 0x801d8040;
                        func_801C1A2C(c, mem);
                        c.V0 = (uint)((int)c.V0 < 0x40 ? 1 : 0);
                        if (c.V0 == 0)
                        {
                            c.V0 = 0x5;
                        }
                        else
                        {
                            c.V0 = 0x5;
                            c.RA = 0x801d8054;
                            SoTN_main.rand(c, mem);
                            c.V0 = c.V0 & 0x3;
                            if (c.V0 == 0)
                            {
                                c.S6 = 160;
                            }
                            else
                            {
                                c.S6 = 160;
                                // Scans the 32 entities from 0x8007A408 to 0x8007A408 + 0x1780 in
                                // 0xBC steps. Each entity whose +0x26 is zero is passed to
                                // 0x801C16F0, and its table index (160 plus its position in the
                                // scan) is stored in the next byte of +0xA0..+0xA7. The scan stops
                                // once eight have been found.
                                c.S3 = 0x80080000u;
                                c.S3 = c.S3 - 0x5bf8;
                                c.V1 = c.S3 + 0x1780;
                                c.V0 = (uint)(c.S3 < c.V1 ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    c.S0 = 0;
                                }
                                else
                                {
                                    c.S0 = 0;
                                    c.S1 = c.V1;
                                    while (true)
                                    {
                                        Interrupts.Poll(c, mem);
                                        c.V0 = mem.ReadU16(c.S3 + 0x26);
                                        if (c.V0 == 0)
                                        {
                                            c.A0 = c.S3;
                                            c.RA = 0x801d8094;
                                            Dispatcher.Call(c, mem, 0x801c16f0);
                                            c.V0 = c.S0;
                                            c.V1 = c.V0 + 0x1;
                                            c.S0 = c.V1;
                                            c.V0 = c.V0 << 16;
                                            c.V0 = (uint)((int)c.V0 >> 16);
                                            c.V0 = c.S2 + c.V0;
                                            c.V1 = c.V1 << 16;
                                            c.V1 = (uint)((int)c.V1 >> 16);
                                            c.V1 = (uint)((int)c.V1 < 0x8 ? 1 : 0);
                                            if (c.V1 == 0)
                                            {
                                                mem.WriteU8(c.V0 + 0xa0, (byte)c.S6);
                                                goto after_23;
                                            }

                                            mem.WriteU8(c.V0 + 0xa0, (byte)c.S6);
                                        }

                                        c.S3 = c.S3 + 0xbc;
                                        c.V0 = (uint)(c.S3 < c.S1 ? 1 : 0);
                                        if (c.V0 == 0)
                                        {
                                            break;
                                        }
                                        c.S6 = c.S6 + 0x1;
                                    }
                                    c.S6 = c.S6 + 0x1;
                                }

                            after_23:
                                c.V0 = c.S0 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V1 = 0x8;
                                // Only a full set of eight continues: each slot entity is built by
                                // TE5_CreateEntityFromCurrentEntity with 0x3B and has +0x46
                                // cleared, then func_801C2584 is called with 3 and +0x98 is reset.
                                // Fewer than eight sets state 5 instead.
                                if (c.V0 != c.V1)
                                {
                                    c.V0 = 0x5;
                                    goto after_26;
                                }

                                c.V0 = 0x5;
                                c.S1 = 0;
                                c.S0 = 0x80070000u;
                                c.S0 = c.S0 + 0x2e88;
                                while (true)
                                {
                                    Interrupts.Poll(c, mem);
                                    c.V0 = c.S1 << 16;
                                    c.V0 = (uint)((int)c.V0 >> 16);
                                    c.V0 = c.S2 + c.V0;
                                    c.V1 = mem.ReadU8(c.V0 + 0xa0);
                                    c.A0 = 0x3b;
                                    c.V0 = c.V1 << 1;
                                    c.V0 = c.V0 + c.V1;
                                    c.V0 = c.V0 << 4;
                                    c.V0 = c.V0 - c.V1;
                                    c.V0 = c.V0 << 2;
                                    c.S3 = c.V0 + c.S0;
                                    c.A1 = c.S3;
                                    c.RA = 0x801d8124;
                                    TE5_CreateEntityFromCurrentEntity(c, mem);
                                    c.V0 = c.S1 + 0x1;
                                    c.S1 = c.V0;
                                    c.V0 = c.V0 << 16;
                                    c.V0 = (uint)((int)c.V0 >> 16);
                                    c.V0 = (uint)((int)c.V0 < 0x8 ? 1 : 0);
                                    if (c.V0 == 0)
                                    {
                                        break;
                                    }
                                    // Each slot entity's +0x46 is cleared after its creation call;
                                    // the clear for the last one happens after the loop exits.
                                    mem.WriteU8(c.S3 + 0x46, (byte)0);
                                }
                                mem.WriteU8(c.S3 + 0x46, (byte)0);
                                c.A0 = 0x3;
                                c.RA = 0x801d8148;
                                func_801C2584(c, mem);
                                mem.WriteU16(c.S2 + 0x98, (ushort)0);
                                goto after_27;
                            }

                            c.V0 = 0x5;
                        }
                    }

                after_26:
                    mem.WriteU16(c.S2 + 0x2c, (ushort)c.V0);
                after_27:
                    mem.WriteU16(c.S2 + 0x8a, (ushort)0);
                }
            }

            // The difference kept in S7 goes to the shared tail through A0.
            c.A0 = c.S7 << 16;
            goto after_35;
        // Handler at 0x801D8164: animates with the data at 0x80182634 and, when 0x801C19F0 returns
        // 0x11 or more, may turn the entity around.
        label_801d8164:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x2634;
            c.A1 = c.S2;
            c.RA = 0x801d8174;
            TE5_AnimateEntity(c, mem);
            c.RA = 0x801d817c;
            Dispatcher.Call(c, mem, 0x801c19f0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x11 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU16(c.S2 + 0x2);
                c.V1 = mem.ReadU16(c.S3 + 0x2);
                c.A0 = mem.ReadU16(c.S2 + 0x14);
                // This entity's +0x2 minus the S3 entity's +0x2 is checked against +0x14. A
                // positive difference with +0x14 set, or a negative one with it clear, flips
                // +0x14, but only when +0x50 is 5. Every other case, zero included, needs +0x50 ==
                // 1. Either success calls func_801C2584 with 1 and re-animates at after_33; any
                // other +0x50 goes straight to after_34.
                if (c.A0 == 0)
                {
                    c.V0 = c.V0 - c.V1;
                }
                else
                {
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 16;
                    if ((int)c.V0 <= 0)
                    {
                        c.V0 = 0x5;
                        goto after_32;
                    }

                    c.V0 = 0x5;
                    c.V1 = mem.ReadU16(c.S2 + 0x50);
                    if (c.V1 != c.V0)
                    {
                        goto after_34;
                    }

                    c.A0 = 0x1;
                    c.RA = 0x801d81cc;
                    func_801C2584(c, mem);
                    mem.WriteU16(c.S2 + 0x14, (ushort)0);
                    goto after_33;
                }

                c.V0 = c.V0 << 16;
                if ((int)c.V0 >= 0)
                {
                    c.V0 = 0x5;
                }
                else
                {
                    c.V0 = 0x5;
                    c.V1 = mem.ReadU16(c.S2 + 0x50);
                    if (c.V1 != c.V0)
                    {
                        goto after_34;
                    }

                    c.A0 = 0x1;
                    c.RA = 0x801d81f8;
                    func_801C2584(c, mem);
                    c.V0 = 0x1;
                    mem.WriteU16(c.S2 + 0x14, (ushort)c.V0);
                    goto after_33;
                }

            after_32:
                c.V1 = mem.ReadU16(c.S2 + 0x50);
                c.V0 = 0x1;
                if (c.V1 != c.V0)
                {
                    goto after_34;
                }

                c.A0 = 0x1;
                c.RA = 0x801d821c;
                func_801C2584(c, mem);
            // Both successful branches re-animate with the data at 0x801825F8.
            after_33:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x25f8;
                c.A1 = c.S2;
                c.RA = 0x801d822c;
                TE5_AnimateEntity(c, mem);
            }

        // after_34 recomputes the S3 entity's +0x2 minus this entity's +0x2 and shifts it into the
        // upper half of A0 for the shared tail.
        after_34:
            c.A0 = mem.ReadU16(c.S3 + 0x2);
            c.V0 = mem.ReadU16(c.S2 + 0x2);
            c.A0 = c.A0 - c.V0;
            c.A0 = c.A0 << 16;
        // Shared tail: the 16-bit difference is sign-extended into A0 for func_801D774C, then
        // func_801D760C and func_801C1AA4 are each called with the entity.
        after_35:
            c.A0 = (uint)((int)c.A0 >> 16);
            c.RA = 0x801d8248;
            func_801D774C(c, mem);
            c.A0 = c.S2;
            c.RA = 0x801d8250;
            func_801D760C(c, mem);
            c.A0 = c.S2;
            c.RA = 0x801d8258;
            func_801C1AA4(c, mem);
            goto after_13;
        // Handler at 0x801D8260, with substates in +0x2E. Substate 0 fills the chain records from
        // a rotated, scaled vertex table, substate 1 walks +0x8 back to zero, and substate 2 waits
        // on an animation. Other values go straight to after_91.
        label_801d8260:
            c.V1 = mem.ReadU16(c.S2 + 0x2e);
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
            }
            else
            {
                c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
                if (c.V0 != 0)
                {
                    if (c.V1 != 0)
                    {
                        goto after_91;
                    }
                }
                else
                {
                    c.V0 = 0x2;
                    if (c.V1 != c.V0)
                    {
                        goto after_91;
                    }

                    goto after_75;
                }

                // +0xC moves toward zero by 0x200 per call and is not written once it is zero. The
                // 0x4000 set by the 0x801D7E60 handler reaches zero after 32 calls.
                c.V0 = mem.ReadU32(c.S2 + 0xc);
                if ((int)c.V0 < 0)
                {
                    c.V0 = c.V0 + 0x200;
                }
                else
                {
                    if ((int)c.V0 <= 0)
                    {
                        c.V0 = c.V0 - 0x200;
                        goto after_48;
                    }

                    c.V0 = c.V0 - 0x200;
                }

                mem.WriteU32(c.S2 + 0xc, c.V0);
            after_48:
                c.A0 = 0x80180000u;
                c.A0 = c.A0 + 0x2608;
                c.A1 = c.S2;
                c.RA = 0x801d82d0;
                TE5_AnimateEntity(c, mem);
                // FP keeps the animation result, and S6 takes +0x8A before it is incremented. S6
                // drives the scale, the highlight faces and the bytes given to NormalColorCol
                // below, while +0x98 grows by 0x20 per call and becomes the angle passed to
                // RotMatrixY.
                c.FP = c.V0;
                c.V0 = mem.ReadU16(c.S2 + 0x8a);
                c.A0 = 0x100;
                c.S6 = c.V0;
                c.V0 = mem.ReadU16(c.S2 + 0x98);
                c.V1 = c.S6 + 0x1;
                mem.WriteU16(c.S2 + 0x8a, (ushort)c.V1);
                c.V0 = c.V0 + 0x20;
                mem.WriteU16(c.S2 + 0x98, (ushort)c.V0);
                // SetGeomScreen gets 0x100. SetGeomOffset then gets +0x2 plus 1 when +0x14 is set
                // (minus 1 when clear), and the signed +0x6 plus 0xC.
                c.RA = 0x801d82f8;
                SoTN_main.SetGeomScreen(c, mem);
                c.V0 = mem.ReadU16(c.S2 + 0x14);
                if (c.V0 != 0)
                {
                    c.V0 = mem.ReadU16(c.S2 + 0x2);
                    c.S7 = c.V0 + 0x1;
                }
                else
                {
                    c.V0 = mem.ReadU16(c.S2 + 0x2);
                    c.S7 = c.V0 - 0x1;
                }

                c.A0 = c.S7 << 16;
                c.A0 = (uint)((int)c.A0 >> 16);
                // The scratch pointers 0x1F800030, 0x1F800034 and 0x1F800038 are kept in stack
                // slots 0x68, 0x70 and 0x60 because T2 is reused. S3 = 0x1F80003C is passed as A2
                // to NormalColorCol and read back afterwards, and S5 = 0x1F800040 holds the matrix
                // set up below.
                c.T2 = 0x1f800000u;
                c.T2 = c.T2 | 0x30;
                mem.WriteU32(c.SP + 0x68, c.T2);
                c.T2 = 0x1f800000u;
                c.T2 = c.T2 | 0x34;
                mem.WriteU32(c.SP + 0x70, c.T2);
                c.T2 = 0x1f800000u;
                c.T2 = c.T2 | 0x38;
                c.S3 = 0x1f800000u;
                c.S3 = c.S3 | 0x3c;
                c.S5 = 0x1f800000u;
                c.S5 = c.S5 | 0x40;
                mem.WriteU32(c.SP + 0x60, c.T2);
                c.A1 = (uint)(short)mem.ReadU16(c.S2 + 0x6);
                c.S7 = c.S6;
                c.A1 = c.A1 + 0xc;
                c.RA = 0x801d836c;
                SoTN_main.SetGeomOffset(c, mem);
                // Eight pointers (0x1F800000, +0x08, +0x10, +0x18, +0x20, +0x24, +0x28 and +0x2C)
                // go into SP+0x28..SP+0x44. The first four are filled with vertex halfwords for
                // each face; the last four are read back for the record coordinates.
                c.T1 = 0x1f800000u;
                c.T1 = c.T1 | 0x8;
                c.T0 = 0x1f800000u;
                c.T0 = c.T0 | 0x10;
                c.A3 = 0x1f800000u;
                c.A3 = c.A3 | 0x18;
                c.A2 = 0x1f800000u;
                c.A2 = c.A2 | 0x20;
                c.A1 = 0x1f800000u;
                c.A1 = c.A1 | 0x24;
                c.A0 = 0x1f800000u;
                c.A0 = c.A0 | 0x28;
                c.V1 = 0x1f800000u;
                c.V1 = c.V1 | 0x2c;
                c.V0 = 0x1f800000u;
                mem.WriteU32(c.SP + 0x28, c.V0);
                c.V0 = c.S6 << 16;
                mem.WriteU32(c.SP + 0x40, c.A0);
                c.A0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.A0 < 0x11 ? 1 : 0);
                mem.WriteU32(c.SP + 0x2c, c.T1);
                mem.WriteU32(c.SP + 0x30, c.T0);
                mem.WriteU32(c.SP + 0x34, c.A3);
                mem.WriteU32(c.SP + 0x38, c.A2);
                mem.WriteU32(c.SP + 0x3c, c.A1);
                // S7 = min(old +0x8A, 16) for the byte step below.
                if (c.V0 != 0)
                {
                    mem.WriteU32(c.SP + 0x44, c.V1);
                }
                else
                {
                    mem.WriteU32(c.SP + 0x44, c.V1);
                    c.S7 = 0x10;
                }

                // The bytes at 0x1F800038, 0x1F800039 and 0x1F80003A become 2, 3 and 4 times S7;
                // at S7 = 16 that is 32, 48 and 64. These bytes are the A1 input of NormalColorCol
                // for every face.
                c.V0 = c.S7 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.T2 = mem.ReadU32(c.SP + 0x60);
                c.V1 = c.V0 << 1;
                mem.WriteU8(c.T2, (byte)c.V1);
                c.V1 = c.V1 + c.V0;
                c.V0 = c.V0 << 2;
                c.At = 0x1f800000u;
                mem.WriteU8(c.At + 0x3a, (byte)c.V0);
                // Scale for all three axes: 0x1000 below 0x30, (0x40 - n) << 8 from 0x30 to 0x40,
                // and 0 above 0x40, where n is the old +0x8A. n = 0x38 gives 0x800, and n = 0x30
                // gives 0x1000, so the ramp starts without a jump.
                c.V0 = (uint)((int)c.A0 < 0x30 ? 1 : 0);
                c.At = 0x1f800000u;
                mem.WriteU8(c.At + 0x39, (byte)c.V1);
                if (c.V0 != 0)
                {
                    c.S7 = 0x1000;
                }
                else
                {
                    c.S7 = 0x1000;
                    c.V0 = (uint)((int)c.A0 < 0x41 ? 1 : 0);
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x40;
                    }
                    else
                    {
                        c.V0 = 0x40;
                        c.S7 = 0x0;
                        goto after_50;
                    }

                    c.V0 = c.V0 - c.A0;
                    c.S7 = c.V0 << 8;
                }

            after_50:
                c.A1 = c.S5;
                c.T2 = 0x80180000u;
                c.T2 = c.T2 + 0x2724;
                c.S0 = 0x1000;
                mem.WriteU32(c.SP + 0x58, c.T2);
                // The matrix at 0x1F800040 is reset to identity (0x1000 on the diagonal, zero
                // elsewhere) before RotMatrixY, which receives the signed +0x98 in A0 and this
                // matrix in A1. The pointer it returns, kept in S5, feeds the light, rotation,
                // translation and colour matrix setup.
                mem.WriteU16(c.A1 + 0x10, (ushort)c.S0);
                mem.WriteU16(c.A1 + 0x8, (ushort)c.S0);
                mem.WriteU16(c.A1, (ushort)c.S0);
                mem.WriteU16(c.A1 + 0xe, (ushort)0);
                mem.WriteU16(c.A1 + 0xc, (ushort)0);
                mem.WriteU16(c.A1 + 0xa, (ushort)0);
                mem.WriteU16(c.A1 + 0x6, (ushort)0);
                mem.WriteU16(c.A1 + 0x4, (ushort)0);
                mem.WriteU16(c.A1 + 0x2, (ushort)0);
                c.A0 = (uint)(short)mem.ReadU16(c.S2 + 0x98);
                c.S4 = 0x80180000u;
                c.S4 = c.S4 + 0x2764;
                c.RA = 0x801d847c;
                SoTN_main.RotMatrixY(c, mem);
                c.S5 = c.V0;
                c.A0 = c.S5;
                c.RA = 0x801d8488;
                SoTN_main.SetLightMatrix(c, mem);
                c.A0 = c.S5;
                // ScaleMatrix gets a vector at SP+0x48 with S7 in all three words.
                c.S1 = c.SP + 0x48;
                c.A1 = c.S1;
                c.V0 = c.S7 << 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                mem.WriteU32(c.SP + 0x50, c.V0);
                mem.WriteU32(c.SP + 0x4c, c.V0);
                mem.WriteU32(c.SP + 0x48, c.V0);
                c.RA = 0x801d84ac;
                SoTN_main.ScaleMatrix(c, mem);
                c.A0 = c.S5;
                c.RA = 0x801d84b4;
                SoTN_main.SetRotMatrix(c, mem);
                c.A0 = c.S5;
                c.A1 = c.S1;
                // The same vector is reused as (0, 0, 0x100) for TransMatrix. SetRotMatrix follows
                // ScaleMatrix and SetTransMatrix follows TransMatrix, so each setter receives the
                // finished matrix.
                c.V0 = 0x100;
                mem.WriteU32(c.SP + 0x4c, 0);
                mem.WriteU32(c.SP + 0x48, 0);
                mem.WriteU32(c.SP + 0x50, c.V0);
                c.RA = 0x801d84d0;
                SoTN_main.TransMatrix(c, mem);
                c.A0 = c.S5;
                c.RA = 0x801d84d8;
                SoTN_main.SetTransMatrix(c, mem);
                c.A0 = c.S5;
                // The matrix is then overwritten so that every row reads -0x400, 0x1000, 0x1800
                // before SetColorMatrix. SetBackColor gets 0x60 for all three arguments.
                c.V0 = 0xfffffc00u;
                mem.WriteU16(c.A0 + 0xc, (ushort)c.V0);
                mem.WriteU16(c.A0 + 0x6, (ushort)c.V0);
                mem.WriteU16(c.A0, (ushort)c.V0);
                c.V0 = 0x1800;
                mem.WriteU16(c.A0 + 0xe, (ushort)c.S0);
                mem.WriteU16(c.A0 + 0x8, (ushort)c.S0);
                mem.WriteU16(c.A0 + 0x2, (ushort)c.S0);
                mem.WriteU16(c.A0 + 0x10, (ushort)c.V0);
                mem.WriteU16(c.A0 + 0xa, (ushort)c.V0);
                mem.WriteU16(c.A0 + 0x4, (ushort)c.V0);
                c.RA = 0x801d850c;
                SoTN_main.SetColorMatrix(c, mem);
                c.A0 = 0x60;
                c.A1 = 0x60;
                c.A2 = 0x60;
                c.RA = 0x801d851c;
                SoTN_main.SetBackColor(c, mem);
                // Face loop over the chain: S7 counts faces from 0, and S1 counts the vertices
                // 0..3 within a face.
                c.V1 = mem.ReadU32(c.S2 + 0x64);
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000u;
                c.V1 = c.V1 + 0x6a9c;
                c.S0 = c.V0 + c.V1;
                if (c.S0 == 0)
                {
                    c.S7 = 0;
                }
                else
                {
                    c.S7 = 0;
                    c.S5 = c.SP + 0x28;
                    c.S1 = 0;
                    while (true)
                    {
                        Interrupts.Poll(c, mem);
                        // S1 << 16 >> 14 equals S1 * 4, which picks the pointer at SP+0x28 + 4*S1.
                        // The byte cursor kept at SP+0x58, starting at 0x80182724, indexes 6-byte
                        // entries of the table at 0x801826B8; cursor byte 5 selects 0x801826B8 +
                        // 30. That entry's three halfwords are copied to the vertex, and the
                        // cursor advances by one per vertex.
                        c.A0 = c.S1 << 16;
                        c.A0 = (uint)((int)c.A0 >> 14);
                        c.A0 = c.A0 + c.S5;
                        c.T2 = mem.ReadU32(c.SP + 0x58);
                        c.A1 = mem.ReadU32(c.A0);
                        c.V0 = mem.ReadU8(c.T2);
                        c.T2 = 0x80180000u;
                        c.T2 = c.T2 + 0x26b8;
                        c.V1 = c.V0 << 1;
                        c.V1 = c.V1 + c.V0;
                        c.V1 = c.V1 << 1;
                        c.V1 = c.V1 + c.T2;
                        c.V0 = mem.ReadU16(c.V1);
                        c.V1 = c.V1 + 0x2;
                        mem.WriteU16(c.A1, (ushort)c.V0);
                        c.A1 = mem.ReadU32(c.A0);
                        c.T2 = mem.ReadU32(c.SP + 0x58);
                        c.V0 = mem.ReadU16(c.V1);
                        c.T2 = c.T2 + 0x1;
                        mem.WriteU32(c.SP + 0x58, c.T2);
                        mem.WriteU16(c.A1 + 0x2, (ushort)c.V0);
                        c.V0 = c.S1 + 0x1;
                        c.S1 = c.V0;
                        c.V0 = c.V0 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.A0 = mem.ReadU32(c.A0);
                        c.V1 = mem.ReadU16(c.V1 + 0x2);
                        c.V0 = (uint)((int)c.V0 < 0x4 ? 1 : 0);
                        // After the fourth vertex the face is processed; before that, the loop
                        // simply returns for the next vertex.
                        if (c.V0 != 0)
                        {
                            mem.WriteU16(c.A0 + 0x4, (ushort)c.V1);
                        }
                        else
                        {
                            mem.WriteU16(c.A0 + 0x4, (ushort)c.V1);
                            // Stack slots SP+0x10..SP+0x24 receive the four output pointers plus
                            // the pointers to 0x1F800030 and 0x1F800034, while A0..A3 carry the
                            // four vertex pointers into RotAverage4.
                            c.V0 = mem.ReadU32(c.SP + 0x38);
                            c.T2 = mem.ReadU32(c.SP + 0x68);
                            mem.WriteU32(c.SP + 0x10, c.V0);
                            c.V0 = mem.ReadU32(c.SP + 0x3c);
                            mem.WriteU32(c.SP + 0x14, c.V0);
                            c.V0 = mem.ReadU32(c.SP + 0x40);
                            mem.WriteU32(c.SP + 0x18, c.V0);
                            c.V0 = mem.ReadU32(c.SP + 0x44);
                            mem.WriteU32(c.SP + 0x20, c.T2);
                            c.T2 = mem.ReadU32(c.SP + 0x70);
                            mem.WriteU32(c.SP + 0x24, c.T2);
                            mem.WriteU32(c.SP + 0x1c, c.V0);
                            c.A0 = mem.ReadU32(c.SP + 0x28);
                            c.A1 = mem.ReadU32(c.SP + 0x2c);
                            c.A2 = mem.ReadU32(c.SP + 0x30);
                            c.A3 = mem.ReadU32(c.SP + 0x34);
                            c.RA = 0x801d8620;
                            SoTN_main.RotAverage4(c, mem);
                            // The RotAverage4 result stays in S1 for the +0x26 threshold test, and
                            // S1 is reset to 0 only after the face has been stored.
                            c.S1 = c.V0;
                            // Three halfwords from the stream at S4 (starting at 0x80182764, 6
                            // bytes per face) go into the vector at 0x1F800000, which
                            // NormalColorCol receives together with 0x1F800038 and 0x1F80003C.
                            c.V1 = mem.ReadU16(c.S4);
                            c.V0 = mem.ReadU32(c.SP + 0x28);
                            c.A1 = mem.ReadU32(c.SP + 0x60);
                            c.S4 = c.S4 + 0x2;
                            mem.WriteU16(c.V0, (ushort)c.V1);
                            c.V1 = mem.ReadU32(c.SP + 0x28);
                            c.V0 = mem.ReadU16(c.S4);
                            c.S4 = c.S4 + 0x2;
                            mem.WriteU16(c.V1 + 0x2, (ushort)c.V0);
                            c.V1 = mem.ReadU32(c.SP + 0x28);
                            c.V0 = mem.ReadU16(c.S4);
                            c.A2 = c.S3;
                            mem.WriteU16(c.V1 + 0x4, (ushort)c.V0);
                            c.A0 = mem.ReadU32(c.SP + 0x28);
                            c.S4 = c.S4 + 0x2;
                            c.RA = 0x801d8664;
                            SoTN_main.NormalColorCol(c, mem);
                            // (n - 0x24) & 0xFFFF < 2 holds only for n = 0x24 or 0x25, because
                            // smaller n wraps to a large value. At those counter values face 9 has
                            // its three output bytes forced to 0xFF; faces 14 and 15 get the same
                            // at 0x26 and 0x27, and face 12 at 0x28 and 0x29.
                            c.V0 = c.S6 - 0x24;
                            c.V0 = c.V0 & 0xffff;
                            c.V0 = (uint)(c.V0 < 0x2 ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                c.V0 = c.S7 << 16;
                            }
                            else
                            {
                                c.V0 = c.S7 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V1 = 0x9;
                                if (c.V0 != c.V1)
                                {
                                    c.V0 = c.S6 - 0x26;
                                    goto after_53;
                                }

                                c.V0 = c.S6 - 0x26;
                                c.V0 = 0xff;
                                mem.WriteU8(c.S3 + 0x2, (byte)c.V0);
                                mem.WriteU8(c.S3 + 0x1, (byte)c.V0);
                                mem.WriteU8(c.S3, (byte)c.V0);
                            }

                            c.V0 = c.S6 - 0x26;
                        after_53:
                            c.V0 = c.V0 & 0xffff;
                            c.V0 = (uint)(c.V0 < 0x2 ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                c.V0 = c.S7 - 0xe;
                            }
                            else
                            {
                                c.V0 = c.S7 - 0xe;
                                c.V0 = c.V0 & 0xffff;
                                c.V0 = (uint)(c.V0 < 0x2 ? 1 : 0);
                                if (c.V0 == 0)
                                {
                                    c.V0 = 0xff;
                                }
                                else
                                {
                                    c.V0 = 0xff;
                                    mem.WriteU8(c.S3 + 0x2, (byte)c.V0);
                                    mem.WriteU8(c.S3 + 0x1, (byte)c.V0);
                                    mem.WriteU8(c.S3, (byte)c.V0);
                                }
                            }

                            c.V0 = c.S6 - 0x28;
                            c.V0 = c.V0 & 0xffff;
                            c.V0 = (uint)(c.V0 < 0x2 ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                c.V0 = c.S7 << 16;
                            }
                            else
                            {
                                c.V0 = c.S7 << 16;
                                c.V0 = (uint)((int)c.V0 >> 16);
                                c.V1 = 0xc;
                                if (c.V0 != c.V1)
                                {
                                    c.V0 = 0xff;
                                }
                                else
                                {
                                    c.V0 = 0xff;
                                    mem.WriteU8(c.S3 + 0x2, (byte)c.V0);
                                    mem.WriteU8(c.S3 + 0x1, (byte)c.V0);
                                    mem.WriteU8(c.S3, (byte)c.V0);
                                }
                            }

                            // The first and second halfwords at 0x1F800020, 24, 28 and 2C go into
                            // the record at +0x8/+0xA, +0x14/+0x16, +0x20/+0x22 and +0x2C/+0x2E.
                            c.V0 = mem.ReadU32(c.SP + 0x38);
                            c.V0 = mem.ReadU16(c.V0);
                            mem.WriteU16(c.S0 + 0x8, (ushort)c.V0);
                            c.V0 = mem.ReadU32(c.SP + 0x3c);
                            c.V0 = mem.ReadU16(c.V0);
                            mem.WriteU16(c.S0 + 0x14, (ushort)c.V0);
                            c.V0 = mem.ReadU32(c.SP + 0x40);
                            c.V0 = mem.ReadU16(c.V0);
                            mem.WriteU16(c.S0 + 0x20, (ushort)c.V0);
                            c.V0 = mem.ReadU32(c.SP + 0x44);
                            c.V0 = mem.ReadU16(c.V0);
                            mem.WriteU16(c.S0 + 0x2c, (ushort)c.V0);
                            c.V0 = mem.ReadU32(c.SP + 0x38);
                            c.V0 = mem.ReadU16(c.V0 + 0x2);
                            mem.WriteU16(c.S0 + 0xa, (ushort)c.V0);
                            c.V0 = mem.ReadU32(c.SP + 0x3c);
                            c.V0 = mem.ReadU16(c.V0 + 0x2);
                            mem.WriteU16(c.S0 + 0x16, (ushort)c.V0);
                            c.V0 = mem.ReadU32(c.SP + 0x40);
                            c.V0 = mem.ReadU16(c.V0 + 0x2);
                            mem.WriteU16(c.S0 + 0x22, (ushort)c.V0);
                            c.V0 = mem.ReadU32(c.SP + 0x44);
                            c.V0 = mem.ReadU16(c.V0 + 0x2);
                            mem.WriteU16(c.S0 + 0x2e, (ushort)c.V0);
                            // The three bytes at 0x1F80003C are copied into all four triples of
                            // the record.
                            c.V0 = mem.ReadU8(c.S3);
                            mem.WriteU8(c.S0 + 0x28, (byte)c.V0);
                            mem.WriteU8(c.S0 + 0x1c, (byte)c.V0);
                            mem.WriteU8(c.S0 + 0x10, (byte)c.V0);
                            mem.WriteU8(c.S0 + 0x4, (byte)c.V0);
                            c.V0 = mem.ReadU8(c.S3 + 0x1);
                            mem.WriteU8(c.S0 + 0x29, (byte)c.V0);
                            mem.WriteU8(c.S0 + 0x1d, (byte)c.V0);
                            mem.WriteU8(c.S0 + 0x11, (byte)c.V0);
                            mem.WriteU8(c.S0 + 0x5, (byte)c.V0);
                            c.V0 = mem.ReadU8(c.S3 + 0x2);
                            mem.WriteU8(c.S0 + 0x2a, (byte)c.V0);
                            mem.WriteU8(c.S0 + 0x1e, (byte)c.V0);
                            mem.WriteU8(c.S0 + 0x12, (byte)c.V0);
                            mem.WriteU8(c.S0 + 0x6, (byte)c.V0);
                            // +0x26 takes the halfword at 0x80096EB8 minus 0xD when the
                            // RotAverage4 result exceeds 0x100, and minus 0xB otherwise.
                            c.V0 = (uint)((int)c.S1 < 0x101 ? 1 : 0);
                            if (c.V0 == 0)
                            {
                                c.V0 = 0x80090000u;
                                c.V0 = mem.ReadU16(c.V0 + 0x6eb8);
                                c.V0 = c.V0 - 0xd;
                            }
                            else
                            {
                                c.V0 = 0x80090000u;
                                c.V0 = mem.ReadU16(c.V0 + 0x6eb8);
                                c.V0 = c.V0 - 0xb;
                            }

                            mem.WriteU16(c.S0 + 0x26, (ushort)c.V0);
                            // The stored face gets +0x32 = 0x37 and +0x2B = 1. The loop ends after
                            // sixteen faces or at the end of the chain, whichever comes first.
                            c.V1 = c.S7 + 0x1;
                            c.S7 = c.V1;
                            c.V0 = 0x37;
                            mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                            c.V0 = 0x1;
                            c.V1 = c.V1 << 16;
                            c.V1 = (uint)((int)c.V1 >> 16);
                            mem.WriteU8(c.S0 + 0x2b, (byte)c.V0);
                            c.V0 = 0x10;
                            c.S0 = mem.ReadU32(c.S0);
                            if (c.V1 == c.V0)
                            {
                                goto after_61;
                            }

                            if (c.S0 == 0)
                            {
                                break;
                            }

                            c.S1 = 0;
                        }
                    }
                    c.S1 = 0;
                }

            // Once the animation returns zero, substate 0 ends: +0x84 = 0x80; +0x50, +0x52, +0x83,
            // +0x81 and +0xC are cleared; and +0x2E and +0x82 each go up by one.
            after_61:
                c.V0 = c.FP << 16;
                if (c.V0 != 0)
                {
                    c.V0 = 0x80;
                    goto after_91;
                }

                c.V0 = 0x80;
                c.V1 = mem.ReadU16(c.S2 + 0x2e);
                mem.WriteU16(c.S2 + 0x84, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.S2 + 0x82);
                c.A0 = mem.ReadU16(c.S2 + 0x14);
                mem.WriteU16(c.S2 + 0x50, (ushort)0);
                mem.WriteU16(c.S2 + 0x52, (ushort)0);
                mem.WriteU8(c.S2 + 0x83, (byte)0);
                mem.WriteU8(c.S2 + 0x81, (byte)0);
                mem.WriteU32(c.S2 + 0xc, 0);
                c.V1 = c.V1 + 0x1;
                c.V0 = c.V0 + 0x1;
                mem.WriteU16(c.S2 + 0x2e, (ushort)c.V1);
                // +0x8 becomes 0xFFFF4000 (-0xC000) when +0x14 is set and 0xC000 otherwise;
                // substate 1 walks it back to zero.
                if (c.A0 == 0)
                {
                    mem.WriteU8(c.S2 + 0x82, (byte)c.V0);
                }
                else
                {
                    mem.WriteU8(c.S2 + 0x82, (byte)c.V0);
                    c.V0 = 0xffff0000u;
                    c.V0 = c.V0 | 0x4000;
                    goto after_70;
                }

                c.V0 = 0xc000;
            after_70:
                mem.WriteU32(c.S2 + 0x8, c.V0);
                // Masking with 0x1FFFFFFF clears the three top bits that the record pass sets when
                // it shuts down.
                c.A1 = 0x1fff0000u;
                c.A1 = c.A1 | 0xffff;
                c.S6 = 0x1;
                c.V1 = mem.ReadU32(c.S2 + 0x64);
                c.A0 = 0x80080000u;
                c.A0 = c.A0 + 0x6a9c;
                c.V0 = c.V1 << 1;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.V1;
                c.V0 = c.V0 << 2;
                c.V1 = mem.ReadU32(c.S2 + 0x34);
                c.S0 = c.V0 + c.A0;
                c.V1 = c.V1 & c.A1;
                if (c.S0 == 0)
                {
                    mem.WriteU32(c.S2 + 0x34, c.V1);
                    goto after_91;
                }

                mem.WriteU32(c.S2 + 0x34, c.V1);
                // The records get countdowns of 1, 3, 5 and so on in chain order, so they reach
                // zero on staggered calls, the first of them on the next pass.
                while (true)
                {
                    Interrupts.Poll(c, mem);
                    mem.WriteU8(c.S0 + 0x25, (byte)c.S6);
                    c.S0 = mem.ReadU32(c.S0);
                    if (c.S0 == 0)
                    {
                        break;
                    }
                    c.S6 = c.S6 + 0x2;
                }
                c.S6 = c.S6 + 0x2;
                goto after_91;
            }

            // Substate 1 moves +0x8 toward zero by 0x600 per call, from the side set above; 0xC000
            // / 0x600 = 32 calls.
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x2618;
            c.A1 = c.S2;
            c.RA = 0x801d890c;
            TE5_AnimateEntity(c, mem);
            c.V1 = mem.ReadU32(c.S2 + 0x8);
            if (c.V1 != 0)
            {
                c.V0 = mem.ReadU16(c.S2 + 0x14);
                if (c.V0 != 0)
                {
                    c.V0 = c.V1 + 0x600;
                }
                else
                {
                    c.V0 = c.V1 + 0x600;
                    c.V0 = c.V1 - 0x600;
                }

                mem.WriteU32(c.S2 + 0x8, c.V0);
            }

            // +0x84 was set to 0x80, so after 128 calls +0x50 and +0x52 are cleared and +0x2E and
            // +0x82 each go up again.
            c.V0 = mem.ReadU16(c.S2 + 0x84);
            c.V0 = c.V0 - 0x1;
            mem.WriteU16(c.S2 + 0x84, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            if (c.V0 == 0)
            {
                c.V0 = mem.ReadU16(c.S2 + 0x2e);
                c.V1 = mem.ReadU8(c.S2 + 0x82);
                mem.WriteU16(c.S2 + 0x50, (ushort)0);
                mem.WriteU16(c.S2 + 0x52, (ushort)0);
                c.V0 = c.V0 + 0x1;
                c.V1 = c.V1 + 0x1;
                mem.WriteU16(c.S2 + 0x2e, (ushort)c.V0);
                mem.WriteU8(c.S2 + 0x82, (byte)c.V1);
            }

            c.A0 = c.S2;
            c.RA = 0x801d8978;
            func_801C1AA4(c, mem);
            goto after_91;
        // Substate 2 waits until the animation with 0x80182620 returns zero. It then calls
        // func_801C2584 with 1, sets +0x7E = 0xC00, and sets +0x84 to 0x80 plus rand & 0x1F, a
        // value from 0x80 to 0x9F.
        after_75:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x2620;
            c.A1 = c.S2;
            c.RA = 0x801d8990;
            TE5_AnimateEntity(c, mem);
            if (c.V0 != 0)
            {
                goto after_91;
            }

            c.A0 = 0x1;
            c.RA = 0x801d89a0;
            func_801C2584(c, mem);
            c.V0 = 0xc00;
            mem.WriteU16(c.S2 + 0x7e, (ushort)c.V0);
            c.RA = 0x801d89ac;
            SoTN_main.rand(c, mem);
            c.V0 = c.V0 & 0x1f;
            c.V0 = c.V0 + 0x80;
            mem.WriteU16(c.S2 + 0x84, (ushort)c.V0);
            goto after_91;
        // Handler at 0x801D89BC. Substate 0 starts a countdown, substate 1 waits and then claims
        // two records, and substate 2 reshapes them and releases records placed from them. Other
        // values run only the fade loop at after_87.
        label_801d89bc:
            c.V1 = mem.ReadU16(c.S2 + 0x2e);
            c.V0 = 0x1;
            if (c.V1 == c.V0)
            {
                c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
                goto after_79;
            }

            c.V0 = (uint)((int)c.V1 < 0x2 ? 1 : 0);
            if (c.V0 != 0)
            {
                if (c.V1 == 0)
                {
                    c.V0 = 0x9;
                    goto after_77;
                }

                c.V0 = 0x9;
                goto after_87;
            }

            c.V0 = 0x2;
            if (c.V1 != c.V0)
            {
                goto after_87;
            }

            goto after_84;
        // Sets +0x56 = 9 and +0x84 = 0x10, then calls the routine stored at 0x8003C6D8 with 0x7DE
        // before the substate advances.
        after_77:
            mem.WriteU16(c.S2 + 0x56, (ushort)c.V0);
            c.V0 = 0x10;
            mem.WriteU16(c.S2 + 0x84, (ushort)c.V0);
            c.V0 = 0x80040000u;
            c.V0 = mem.ReadU32(c.V0 - 0x3928);
            c.A0 = 0x7de;
            c.RA = 0x801d8a18;
            Dispatcher.Call(c, mem, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 0x2e);
            c.V0 = c.V0 + 0x1;
            goto after_82;
        // Reached when the second record with +0x32 == 8 is found: it is stored at +0x94 and the
        // scan ends.
        after_78:
            Interrupts.Poll(c, mem);
            mem.WriteU32(c.S2 + 0x94, c.S1);
            goto after_80;
        // Substate 1 first counts +0x84 down to zero; starting from the 0x10 set in substate 0,
        // the claim is tried on the seventeenth call.
        after_79:
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0x84);
            if (c.V0 != 0)
            {
                c.V1 = c.V0;
                goto after_83;
            }

            c.V1 = c.V0;
            // First pass: every record with +0x2B nonzero is set to +0x32 = 8, which makes it a
            // candidate for the second pass.
            c.V0 = mem.ReadU32(c.S2 + 0x64);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 0x6a9c;
            c.S1 = c.V1 + c.V0;
            if (c.S1 == 0)
            {
                c.V1 = 0x8;
            }
            else
            {
                c.V1 = 0x8;
                do
                {
                    Interrupts.Poll(c, mem);
                    c.V0 = mem.ReadU8(c.S1 + 0x2b);
                    if (c.V0 != 0)
                    {
                        mem.WriteU16(c.S1 + 0x32, (ushort)c.V1);
                    }
                    c.S1 = mem.ReadU32(c.S1);
                }
                while (c.S1 != 0);
            }

            // Second pass: FP counts down from 2 over records with +0x32 == 8. The first such
            // record is stored at +0x90 and the second, through after_78, at +0x94.
            c.V0 = mem.ReadU32(c.S2 + 0x64);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 0x6a9c;
            c.S1 = c.V1 + c.V0;
            if (c.S1 == 0)
            {
                c.FP = 0x2;
            }
            else
            {
                c.FP = 0x2;
                c.V1 = 0x8;
                do
                {
                    Interrupts.Poll(c, mem);
                    c.V0 = mem.ReadU16(c.S1 + 0x32);
                    if (c.V0 != c.V1)
                    {
                        c.V0 = c.FP - 0x1;
                    }
                    else
                    {
                        c.V0 = c.FP - 0x1;
                        c.FP = c.V0;
                        c.V0 = c.V0 << 16;
                        if (c.V0 == 0)
                        {
                            goto after_78;
                        }
                        mem.WriteU32(c.S2 + 0x90, c.S1);
                    }
                    c.S1 = mem.ReadU32(c.S1);
                }
                while (c.S1 != 0);
            }

        // If fewer than two records were found, FP is still nonzero and nothing is set up. +0x84
        // stays zero, so the scan runs again on the next call.
        after_80:
            c.V0 = c.FP << 16;
            if (c.V0 != 0)
            {
                c.V0 = 0x4;
                goto after_87;
            }

            c.V0 = 0x4;
            // The +0x90 record gets byte +0x7 = 4. Its +0x8 and +0x20 get this entity's +0x2 minus
            // 9 when +0x14 is set (minus 7 when clear), and +0x14 and +0x2C get that value plus
            // 0x10; with +0x2 = 100 and +0x14 set, these are 91 and 107. The bytes 0xA8 and 0xB8
            // trade places with +0x14 as well.
            c.S1 = mem.ReadU32(c.S2 + 0x90);
            mem.WriteU8(c.S1 + 0x7, (byte)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 0x14);
            if (c.V0 == 0)
            {
                c.A1 = 0xb8;
            }
            else
            {
                c.A1 = 0xb8;
                c.V0 = mem.ReadU16(c.S2 + 0x2);
                c.A0 = 0xa8;
                c.FP = c.V0 - 0x9;
                goto after_81;
            }

            c.A1 = 0xa8;
            c.V0 = mem.ReadU16(c.S2 + 0x2);
            c.A0 = 0xb8;
            c.FP = c.V0 - 0x7;
        after_81:
            c.V0 = c.FP + 0x10;
            mem.WriteU16(c.S1 + 0x20, (ushort)c.FP);
            mem.WriteU16(c.S1 + 0x8, (ushort)c.FP);
            mem.WriteU16(c.S1 + 0x2c, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0x14, (ushort)c.V0);
            // +0xA and +0x16 get +0x6 - 0x10, and +0x22 and +0x2E get +0x6 + 0x20, a span of 0x30.
            // All twelve triple bytes are set to 0x80.
            c.V0 = mem.ReadU16(c.S2 + 0x6);
            c.V0 = c.V0 - 0x10;
            mem.WriteU16(c.S1 + 0x16, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0xa, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S2 + 0x6);
            c.V0 = 0x80;
            mem.WriteU8(c.S1 + 0x28, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x1c, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x10, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x4, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x2a, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x1e, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x12, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x6, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x29, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x1d, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x11, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x5, (byte)c.V0);
            c.V1 = c.V1 + 0x20;
            mem.WriteU16(c.S1 + 0x2e, (ushort)c.V1);
            mem.WriteU16(c.S1 + 0x22, (ushort)c.V1);
            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU16(c.V0 + 0x6eb8);
            c.V1 = 0x33;
            mem.WriteU16(c.S1 + 0x32, (ushort)c.V1);
            c.V0 = c.V0 - 0xd;
            mem.WriteU16(c.S1 + 0x26, (ushort)c.V0);
            // +0xE comes from the entity's +0x6A when that is nonzero and from +0x16 otherwise.
            // This record also gets +0x32 = 0x33 and +0x2B = 2.
            c.V0 = mem.ReadU16(c.S2 + 0x6a);
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S2 + 0x6a);
                mem.WriteU16(c.S1 + 0xe, (ushort)c.V0);
            }
            else
            {
                c.V0 = mem.ReadU16(c.S2 + 0x16);
                mem.WriteU16(c.S1 + 0xe, (ushort)c.V0);
            }

            c.V1 = c.FP + 0x10;
            c.V0 = 0x13;
            mem.WriteU16(c.S1 + 0x1a, (ushort)c.V0);
            c.V0 = 0x10;
            mem.WriteU8(c.S1 + 0x19, (byte)c.V0);
            mem.WriteU8(c.S1 + 0xd, (byte)c.V0);
            c.V0 = 0x40;
            mem.WriteU8(c.S1 + 0x31, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x25, (byte)c.V0);
            c.V0 = 0x2;
            mem.WriteU8(c.S1 + 0x24, (byte)c.A1);
            mem.WriteU8(c.S1 + 0xc, (byte)c.A1);
            mem.WriteU8(c.S1 + 0x30, (byte)c.A0);
            mem.WriteU8(c.S1 + 0x18, (byte)c.A0);
            mem.WriteU8(c.S1 + 0x2b, (byte)c.V0);
            // The +0x94 record gets the same +0x8, +0x14, +0x20 and +0x2C values. All of +0xA,
            // +0x16, +0x22 and +0x2E start at +0x6 + 0x20, so it begins with zero span; its +0x32
            // is 0x37 and its bytes +0xD, +0x19, +0x25 and +0x31 are 0x40.
            c.S1 = mem.ReadU32(c.S2 + 0x94);
            c.V0 = 0x4;
            mem.WriteU8(c.S1 + 0x7, (byte)c.V0);
            mem.WriteU16(c.S1 + 0x20, (ushort)c.FP);
            mem.WriteU16(c.S1 + 0x8, (ushort)c.FP);
            mem.WriteU16(c.S1 + 0x2c, (ushort)c.V1);
            mem.WriteU16(c.S1 + 0x14, (ushort)c.V1);
            c.V0 = mem.ReadU16(c.S2 + 0x6);
            c.V0 = c.V0 + 0x20;
            mem.WriteU16(c.S1 + 0x16, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0xa, (ushort)c.V0);
            c.V1 = mem.ReadU16(c.S2 + 0x6);
            c.V0 = 0x80;
            mem.WriteU8(c.S1 + 0x28, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x1c, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x10, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x4, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x2a, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x1e, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x12, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x6, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x29, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x1d, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x11, (byte)c.V0);
            c.V1 = c.V1 + 0x20;
            mem.WriteU16(c.S1 + 0x2e, (ushort)c.V1);
            mem.WriteU16(c.S1 + 0x22, (ushort)c.V1);
            mem.WriteU8(c.S1 + 0x5, (byte)c.V0);
            c.V0 = 0x80090000u;
            c.V0 = mem.ReadU16(c.V0 + 0x6eb8);
            c.V1 = 0x37;
            mem.WriteU16(c.S1 + 0x32, (ushort)c.V1);
            c.V0 = c.V0 - 0xd;
            mem.WriteU16(c.S1 + 0x26, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S2 + 0x6a);
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU16(c.S2 + 0x6a);
                mem.WriteU16(c.S1 + 0xe, (ushort)c.V0);
            }
            else
            {
                c.V0 = mem.ReadU16(c.S2 + 0x16);
                mem.WriteU16(c.S1 + 0xe, (ushort)c.V0);
            }

            c.V0 = 0x13;
            mem.WriteU16(c.S1 + 0x1a, (ushort)c.V0);
            c.V0 = 0x40;
            mem.WriteU8(c.S1 + 0x19, (byte)c.V0);
            mem.WriteU8(c.S1 + 0xd, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x31, (byte)c.V0);
            mem.WriteU8(c.S1 + 0x25, (byte)c.V0);
            c.V0 = 0x2;
            mem.WriteU8(c.S1 + 0x24, (byte)c.A1);
            mem.WriteU8(c.S1 + 0xc, (byte)c.A1);
            mem.WriteU8(c.S1 + 0x30, (byte)c.A0);
            mem.WriteU8(c.S1 + 0x18, (byte)c.A0);
            mem.WriteU8(c.S1 + 0x2b, (byte)c.V0);
            c.V0 = 0x80040000u;
            // The routine at 0x8003C6D8 is called again, this time with 0x6A3. +0x56 then returns
            // to 0 and the substate advances.
            c.V0 = mem.ReadU32(c.V0 - 0x3928);
            c.A0 = 0x6a3;
            c.RA = 0x801d8d24;
            Dispatcher.Call(c, mem, c.V0);
            c.V0 = mem.ReadU16(c.S2 + 0x2e);
            mem.WriteU16(c.S2 + 0x56, (ushort)0);
            c.V0 = c.V0 + 0x1;
        after_82:
            mem.WriteU16(c.S2 + 0x2e, (ushort)c.V0);
            goto after_87;
        // Countdown step of substate 1.
        after_83:
            c.V0 = c.V1 - 0x1;
            mem.WriteU16(c.S2 + 0x84, (ushort)c.V0);
            goto after_87;
        // In substate 2, +0x84 (left at zero by substate 1) counts up once per call and times
        // every change below. While it is below 0x30, the +0x90 record's byte +0x31 and halfword
        // +0x2E drop by one, with their old values copied to +0x25 and +0x22. At exactly 0x30 that
        // record gets +0x32 = 8.
        after_84:
            c.V1 = (uint)(short)mem.ReadU16(c.S2 + 0x84);
            c.V0 = (uint)((int)c.V1 < 0x30 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.FP = c.V1;
            }
            else
            {
                c.FP = c.V1;
                c.S1 = mem.ReadU32(c.S2 + 0x90);
                c.V1 = mem.ReadU8(c.S1 + 0x31);
                c.A0 = mem.ReadU16(c.S1 + 0x2e);
                c.V0 = c.V1 + 0xff;
                mem.WriteU8(c.S1 + 0x31, (byte)c.V0);
                c.V0 = c.A0 - 0x1;
                mem.WriteU8(c.S1 + 0x25, (byte)c.V1);
                mem.WriteU16(c.S1 + 0x2e, (ushort)c.V0);
                mem.WriteU16(c.S1 + 0x22, (ushort)c.A0);
                goto after_85;
            }

            c.V0 = 0x30;
            if (c.V1 != c.V0)
            {
                c.V0 = 0x8;
            }
            else
            {
                c.V0 = 0x8;
                c.S1 = mem.ReadU32(c.S2 + 0x90);
                mem.WriteU16(c.S1 + 0x32, (ushort)c.V0);
            }

        // The +0x94 record grows. Below 0x30, its +0x16 and byte +0x19 drop by one, with the old
        // values copied into +0xA and +0xD. From 0x30 on, +0x8 drops and +0x14 rises by one per
        // call.
        after_85:
            c.S1 = mem.ReadU32(c.S2 + 0x94);
            c.V0 = c.FP << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x30 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V1 = mem.ReadU8(c.S1 + 0x19);
                c.A0 = mem.ReadU16(c.S1 + 0x16);
                c.V0 = c.V1 + 0xff;
                mem.WriteU8(c.S1 + 0x19, (byte)c.V0);
                c.V0 = c.A0 - 0x1;
                mem.WriteU8(c.S1 + 0xd, (byte)c.V1);
                mem.WriteU16(c.S1 + 0x16, (ushort)c.V0);
                mem.WriteU16(c.S1 + 0xa, (ushort)c.A0);
            }
            else
            {
                c.V0 = mem.ReadU16(c.S1 + 0x8);
                c.V1 = mem.ReadU16(c.S1 + 0x14);
                c.V0 = c.V0 - 0x1;
                c.V1 = c.V1 + 0x1;
                mem.WriteU16(c.S1 + 0x8, (ushort)c.V0);
                mem.WriteU16(c.S1 + 0x14, (ushort)c.V1);
            }

            // Below 0x20, the record's +0x20 drops, +0x2C rises, and byte +0x2A minus 4 is written
            // to +0x1C..+0x1E and +0x28..+0x2A. From 0x20 on, those six bytes are zero, and +0x2E
            // and +0x31 drop, with their old values copied into +0x22 and +0x25.
            c.V0 = c.FP << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x20 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = mem.ReadU16(c.S1 + 0x20);
                c.V1 = mem.ReadU16(c.S1 + 0x2c);
                c.V0 = mem.ReadU8(c.S1 + 0x2a);
                c.A0 = c.A0 - 0x1;
                c.V1 = c.V1 + 0x1;
                c.V0 = c.V0 - 0x4;
                mem.WriteU16(c.S1 + 0x20, (ushort)c.A0);
                mem.WriteU16(c.S1 + 0x2c, (ushort)c.V1);
                mem.WriteU8(c.S1 + 0x2a, (byte)c.V0);
                mem.WriteU8(c.S1 + 0x29, (byte)c.V0);
                mem.WriteU8(c.S1 + 0x28, (byte)c.V0);
                mem.WriteU8(c.S1 + 0x1e, (byte)c.V0);
                mem.WriteU8(c.S1 + 0x1d, (byte)c.V0);
                mem.WriteU8(c.S1 + 0x1c, (byte)c.V0);
            }
            else
            {
                c.V1 = mem.ReadU8(c.S1 + 0x31);
                c.A0 = mem.ReadU16(c.S1 + 0x2e);
                mem.WriteU8(c.S1 + 0x2a, (byte)0);
                mem.WriteU8(c.S1 + 0x29, (byte)0);
                mem.WriteU8(c.S1 + 0x28, (byte)0);
                mem.WriteU8(c.S1 + 0x1e, (byte)0);
                mem.WriteU8(c.S1 + 0x1d, (byte)0);
                mem.WriteU8(c.S1 + 0x1c, (byte)0);
                c.V0 = c.V1 + 0xff;
                mem.WriteU8(c.S1 + 0x31, (byte)c.V0);
                c.V0 = c.A0 - 0x1;
                mem.WriteU8(c.S1 + 0x25, (byte)c.V1);
                mem.WriteU16(c.S1 + 0x2e, (ushort)c.V0);
                mem.WriteU16(c.S1 + 0x22, (ushort)c.A0);
            }

            // While +0x84 is below 0x40, one record is released per call: the first with +0x32 ==
            // 8 that is either marked (+0x2B nonzero) or parked (+0x25 == 0xFF).
            c.V0 = (uint)(short)mem.ReadU16(c.S2 + 0x84);
            c.V0 = (uint)((int)c.V0 < 0x40 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = mem.ReadU32(c.S2 + 0x64);
                c.V1 = c.V0 << 1;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V1 = c.V1 + c.V0;
                c.V1 = c.V1 << 2;
                c.V0 = 0x80080000u;
                c.V0 = c.V0 + 0x6a9c;
                c.S0 = c.V1 + c.V0;
                if (c.S0 != 0)
                {
                    c.S3 = 0x40;
                    c.S4 = 0xc0;
                    do
                    {
                        Interrupts.Poll(c, mem);
                        c.V1 = mem.ReadU16(c.S0 + 0x32);
                        c.V0 = 0x8;
                        if (c.V1 == c.V0)
                        {
                            c.V0 = mem.ReadU8(c.S0 + 0x2b);
                            if (c.V0 != 0)
                            {
                                c.V0 = 0xff;
                            }
                            else
                            {
                                c.V0 = 0xff;
                                c.V1 = mem.ReadU8(c.S0 + 0x25);
                                if (c.V1 != c.V0)
                                {
                                    goto continue_86;
                                }
                            }

                            // The new +0xE lies within the +0x94 record's span. Width = +0x2C +
                            // +0x14 - +0x20 - +0x8, and offset = Random_te5 result * width / 512,
                            // rounded toward zero. The offset is added to the midpoint of +0x20
                            // and +0x8 and to S5's +0xA; width 40 with a result of 256 gives an
                            // offset of 20.
                            c.RA = 0x801d8efc;
                            Random_te5(c, mem);
                            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x2c);
                            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 0x14);
                            c.V1 = c.V1 + c.A0;
                            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 0x20);
                            c.A1 = (uint)(short)mem.ReadU16(c.S1 + 0x8);
                            c.V1 = c.V1 - c.A0;
                            c.V1 = c.V1 - c.A1;
                            long spreadProduct = (long)(int)c.V0 * (long)(int)c.V1;
                            c.LO = (uint)spreadProduct;
                            c.HI = (uint)(spreadProduct >> 32);
                            // Adding the sign bit before the arithmetic shift halves toward zero,
                            // so -3 becomes -1 rather than -2. The +0x1FF added to a negative
                            // product below does the same for the division by 512.
                            c.A0 = c.A0 + c.A1;
                            c.V0 = c.A0 >> 31;
                            c.A0 = c.A0 + c.V0;
                            c.V0 = mem.ReadU16(c.S5 + 0xa);
                            c.A0 = (uint)((int)c.A0 >> 1);
                            c.V1 = c.LO;
                            if ((int)c.V1 >= 0)
                            {
                                c.A0 = c.A0 + c.V0;
                            }
                            else
                            {
                                c.A0 = c.A0 + c.V0;
                                c.V1 = c.V1 + 0x1ff;
                            }

                            c.V0 = (uint)((int)c.V1 >> 9);
                            c.V0 = c.A0 + c.V0;
                            mem.WriteU16(c.S0 + 0xe, (ushort)c.V0);
                            // +0x1A is the midpoint of the +0x94 record's +0x22 and +0x16, plus
                            // S5's +0xE.
                            c.V1 = (uint)(short)mem.ReadU16(c.S1 + 0x22);
                            c.A0 = (uint)(short)mem.ReadU16(c.S1 + 0x16);
                            c.A1 = mem.ReadU16(c.S5 + 0xe);
                            c.V0 = 0x4;
                            // +0x2B = 4 hands the record to the after_87 loop. It starts at age 0
                            // with triples of 0x40, 0x40, 0xC0.
                            mem.WriteU8(c.S0 + 0x2b, (byte)c.V0);
                            mem.WriteU8(c.S0 + 0x24, (byte)0);
                            mem.WriteU8(c.S0 + 0x30, (byte)0);
                            mem.WriteU8(c.S0 + 0x4, (byte)c.S3);
                            mem.WriteU8(c.S0 + 0x5, (byte)c.S3);
                            mem.WriteU8(c.S0 + 0x6, (byte)c.S4);
                            mem.WriteU8(c.S0 + 0x10, (byte)c.S3);
                            mem.WriteU8(c.S0 + 0x11, (byte)c.S3);
                            mem.WriteU8(c.S0 + 0x12, (byte)c.S4);
                            mem.WriteU8(c.S0 + 0x1c, (byte)c.S3);
                            mem.WriteU8(c.S0 + 0x1d, (byte)c.S3);
                            mem.WriteU8(c.S0 + 0x1e, (byte)c.S4);
                            mem.WriteU8(c.S0 + 0x28, (byte)c.S3);
                            mem.WriteU8(c.S0 + 0x29, (byte)c.S3);
                            mem.WriteU8(c.S0 + 0x2a, (byte)c.S4);
                            c.V1 = c.V1 + c.A0;
                            c.V0 = c.V1 >> 31;
                            c.V1 = c.V1 + c.V0;
                            c.V1 = (uint)((int)c.V1 >> 1);
                            c.V1 = c.V1 + c.A1;
                            mem.WriteU16(c.S0 + 0x1a, (ushort)c.V1);
                            c.V1 = 0x80090000u;
                            c.V1 = mem.ReadU16(c.V1 + 0x6eb8);
                            c.V0 = 0x37;
                            mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                            c.V1 = c.V1 - 0xd;
                            mem.WriteU16(c.S0 + 0x26, (ushort)c.V1);
                            // The break limits this to one record per call.
                            break;
                        }

                    continue_86:
                        c.S0 = mem.ReadU32(c.S0);
                    }
                    while (c.S0 != 0);
                }
            }

            // +0x84 keeps counting. Once it passes 0x50, the entity is passed to 0x801C16F0 on
            // every call.
            c.V0 = mem.ReadU16(c.S2 + 0x84);
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.S2 + 0x84, (ushort)c.V0);
            c.V0 = c.V0 << 16;
            c.V0 = (uint)((int)c.V0 >> 16);
            c.V0 = (uint)((int)c.V0 < 0x51 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.A0 = c.S2;
                c.RA = 0x801d900c;
                Dispatcher.Call(c, mem, 0x801c16f0);
            }

        // For every record with +0x2B == 4: +0x18 drops by 0x20000, 0x801D76C0 is called, and the
        // first and second bytes fall by 2 and the third by 6. Starting from 0x40/0x40/0xC0, all
        // reach zero after 32 calls, and when byte +0x4 becomes zero the record gets +0x32 = 8.
        after_87:
            c.V0 = mem.ReadU32(c.S2 + 0x64);
            c.V1 = c.V0 << 1;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 << 2;
            c.V0 = 0x80080000u;
            c.V0 = c.V0 + 0x6a9c;
            c.S0 = c.V1 + c.V0;
            if (c.S0 == 0)
            {
                goto after_13;
            }

            do
            {
                Interrupts.Poll(c, mem);
                c.V1 = mem.ReadU8(c.S0 + 0x2b);
                c.V0 = 0x4;
                if (c.V1 != c.V0)
                {
                    c.V1 = 0xfffe0000u;
                }
                else
                {
                    c.V1 = 0xfffe0000u;
                    c.A0 = c.S0;
                    c.V0 = mem.ReadU32(c.S0 + 0x18);
                    c.V0 = c.V0 + c.V1;
                    mem.WriteU32(c.S0 + 0x18, c.V0);
                    c.RA = 0x801d9064;
                    Dispatcher.Call(c, mem, 0x801d76c0);
                    c.V0 = mem.ReadU8(c.S0 + 0x28);
                    c.V1 = mem.ReadU8(c.S0 + 0x29);
                    c.A0 = mem.ReadU8(c.S0 + 0x2a);
                    c.V0 = c.V0 - 0x2;
                    c.V1 = c.V1 - 0x2;
                    mem.WriteU8(c.S0 + 0x4, (byte)c.V0);
                    c.A1 = mem.ReadU8(c.S0 + 0x4);
                    c.A0 = c.A0 - 0x6;
                    mem.WriteU8(c.S0 + 0x28, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x1c, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x10, (byte)c.V0);
                    mem.WriteU8(c.S0 + 0x29, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0x1d, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0x11, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0x5, (byte)c.V1);
                    mem.WriteU8(c.S0 + 0x2a, (byte)c.A0);
                    mem.WriteU8(c.S0 + 0x1e, (byte)c.A0);
                    mem.WriteU8(c.S0 + 0x12, (byte)c.A0);
                    if (c.A1 != 0)
                    {
                        mem.WriteU8(c.S0 + 0x6, (byte)c.A0);
                    }
                    else
                    {
                        mem.WriteU8(c.S0 + 0x6, (byte)c.A0);
                        c.V0 = 0x8;
                        mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                    }
                }
                c.S0 = mem.ReadU32(c.S0);
            }
            while (c.S0 != 0);
            goto after_13;
        // Handler at 0x801D90D4: animates with 0x801825F8. Substate 0 waits, and substate 1 spawns
        // three child entities on its first call.
        label_801d90d4:
            c.A0 = 0x80180000u;
            c.A0 = c.A0 + 0x25f8;
            c.A1 = c.S2;
            c.RA = 0x801d90e4;
            TE5_AnimateEntity(c, mem);
            c.V1 = mem.ReadU16(c.S2 + 0x2e);
            if (c.V1 == 0)
            {
                c.V0 = 0x1;
            }
            else
            {
                c.V0 = 0x1;
                if (c.V1 != c.V0)
                {
                    goto after_91;
                }

                goto after_90;
            }

            // The same step of +0xC toward zero by 0x200 as in the 0x801D8260 handler.
            c.V0 = mem.ReadU32(c.S2 + 0xc);
            if ((int)c.V0 < 0)
            {
                c.V0 = c.V0 + 0x200;
            }
            else
            {
                if ((int)c.V0 <= 0)
                {
                    c.V0 = c.V0 - 0x200;
                    goto after_89;
                }

                c.V0 = c.V0 - 0x200;
            }

            mem.WriteU32(c.S2 + 0xc, c.V0);
        after_89:
            c.V0 = mem.ReadU16(c.S2 + 0x8a);
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.S2 + 0x8a, (ushort)c.V0);
            c.V0 = c.V0 & 0xffff;
            c.V0 = (uint)(c.V0 < 0x41 ? 1 : 0);
            if (c.V0 != 0)
            {
                goto after_91;
            }

            mem.WriteU16(c.S2 + 0x8a, (ushort)0);
            c.RA = 0x801d9150;
            SoTN_main.rand(c, mem);
            c.V1 = mem.ReadU16(c.S2 + 0x2e);
            c.V0 = c.V0 & 0x3;
            mem.WriteU16(c.S2 + 0x9c, (ushort)c.V0);
            c.V1 = c.V1 + 0x1;
            mem.WriteU16(c.S2 + 0x2e, (ushort)c.V1);
            goto after_91;
        // Substate 1 counts +0x8A again and spawns only on the call where it equals 1, the
        // substate value held in V1.
        after_90:
            c.V0 = mem.ReadU16(c.S2 + 0x8a);
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.S2 + 0x8a, (ushort)c.V0);
            c.V0 = c.V0 & 0xffff;
            if (c.V0 == c.V1)
            {
                c.FP = mem.ReadU16(c.S2 + 0x9c);
                c.S1 = 0;
                c.S0 = 0x80080000u;
                c.S0 = c.S0 - 0x5bf8;
                c.S4 = 0x80180000u;
                c.S4 = c.S4 + 0x285c;
                c.A0 = c.S0;
                while (true)
                {
                    Interrupts.Poll(c, mem);
                    // TE5_AllocEntity searches from 0x8007A408 up to 0x8007A408 + 0x1780. Three
                    // attempts are made, and a zero result skips that child.
                    c.A1 = c.S0 + 0x1780;
                    c.RA = 0x801d91a8;
                    TE5_AllocEntity(c, mem);
                    c.S3 = c.V0;
                    if (c.S3 == 0)
                    {
                        c.V0 = c.S1 + 0x1;
                    }
                    else
                    {
                        c.V0 = c.S1 + 0x1;
                        c.A0 = 0x4c;
                        c.A1 = c.S3;
                        c.RA = 0x801d91c0;
                        TE5_CreateEntityFromCurrentEntity(c, mem);
                        // FP * 2 picks halfword entries in the tables at 0x8018285C and
                        // 0x80182864, which are added to the child's +0x2 and +0x6. FP advances as
                        // (FP + 1) & 3 only after a successful allocation, so a start of 3 uses
                        // entries 3, 0 and 1. Each child gets +0x30 = its attempt number and +0x8C
                        // = this entity.
                        c.A0 = c.FP << 16;
                        c.A0 = (uint)((int)c.A0 >> 15);
                        c.V1 = c.A0 + c.S4;
                        c.V0 = mem.ReadU16(c.S3 + 0x2);
                        c.V1 = mem.ReadU16(c.V1);
                        c.V0 = c.V0 + c.V1;
                        c.V1 = c.FP + 0x1;
                        mem.WriteU16(c.S3 + 0x2, (ushort)c.V0);
                        c.V0 = mem.ReadU16(c.S3 + 0x6);
                        c.At = 0x80180000u;
                        c.At = c.At + c.A0;
                        c.A0 = mem.ReadU16(c.At + 0x2864);
                        c.FP = c.V1 & 0x3;
                        mem.WriteU16(c.S3 + 0x30, (ushort)c.S1);
                        mem.WriteU32(c.S3 + 0x8c, c.S2);
                        c.V0 = c.V0 + c.A0;
                        mem.WriteU16(c.S3 + 0x6, (ushort)c.V0);
                        c.V0 = c.S1 + 0x1;
                    }

                    c.S1 = c.V0;
                    c.V0 = c.V0 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V0 = (uint)((int)c.V0 < 0x3 ? 1 : 0);
                    if (c.V0 == 0)
                    {
                        break;
                    }
                    c.A0 = c.S0;
                }
                c.A0 = c.S0;
            }

            // From +0x8A = 0x40 onward, each call resets +0x84 to a value from 0x80 to 0x9F and
            // calls func_801C2584 with 1.
            c.V0 = mem.ReadU16(c.S2 + 0x8a);
            c.V0 = (uint)(c.V0 < 0x40 ? 1 : 0);
            if (c.V0 == 0)
            {
                c.RA = 0x801d9240;
                SoTN_main.rand(c, mem);
                c.V0 = c.V0 & 0x1f;
                c.V0 = c.V0 + 0x80;
                mem.WriteU16(c.S2 + 0x84, (ushort)c.V0);
                c.A0 = 0x1;
                c.RA = 0x801d9254;
                func_801C2584(c, mem);
            }

        // Common exit for the handlers at 0x801D8260 and 0x801D90D4: func_801C1AA4 runs before
        // after_13.
        after_91:
            c.RA = 0x801d925c;
            func_801C1AA4(c, mem);
        }

    // The unsigned test +0x56 - 0xA < 8 holds only for 0xA..0x11, because smaller values wrap.
    // Inside that window, +0x46/+0x47 become 6/0xC and +0x10/+0x12 become 4/0; otherwise they
    // become 4/0x14 and 0/0xC. The 9 set by the 0x801D89BC handler falls outside the window.
    after_13:
        c.V0 = mem.ReadU16(c.S2 + 0x56);
        c.V0 = c.V0 - 0xa;
        c.V0 = (uint)(c.V0 < 0x8 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.V0 = 0x6;
        }
        else
        {
            c.V0 = 0x6;
            mem.WriteU8(c.S2 + 0x46, (byte)c.V0);
            c.V0 = 0xc;
            mem.WriteU8(c.S2 + 0x47, (byte)c.V0);
            c.V0 = 0x4;
            mem.WriteU16(c.S2 + 0x10, (ushort)c.V0);
            mem.WriteU16(c.S2 + 0x12, (ushort)0);
            goto after_92;
        }

        c.V0 = 0x4;
        mem.WriteU8(c.S2 + 0x46, (byte)c.V0);
        c.V0 = 0x14;
        mem.WriteU8(c.S2 + 0x47, (byte)c.V0);
        c.V0 = 0xc;
        mem.WriteU16(c.S2 + 0x10, (ushort)0);
        mem.WriteU16(c.S2 + 0x12, (ushort)c.V0);
    // Restores the ten registers saved on entry and releases the 176-byte (0xB0) frame.
    after_92:
        c.RA = mem.ReadU32(c.SP + 0xac);
        c.FP = mem.ReadU32(c.SP + 0xa8);
        c.S7 = mem.ReadU32(c.SP + 0xa4);
        c.S6 = mem.ReadU32(c.SP + 0xa0);
        c.S5 = mem.ReadU32(c.SP + 0x9c);
        c.S4 = mem.ReadU32(c.SP + 0x98);
        c.S3 = mem.ReadU32(c.SP + 0x94);
        c.S2 = mem.ReadU32(c.SP + 0x90);
        c.S1 = mem.ReadU32(c.SP + 0x8c);
        c.S0 = mem.ReadU32(c.SP + 0x88);
        c.SP = c.SP + 0xb0;
        return;
    // Block at 0x801D98C0, working on the entity in S1. It gets a chain index from the routine at
    // 0x8003C6B4 (A0 = 3, A1 = 8), calls TE5_AllocEntity with S1 and 0x8007BB88, and builds the
    // returned entity with 0x3D.
    label_801d98c0:
        c.A0 = 0x3;
        c.V0 = 0x80040000u;
        c.V0 = mem.ReadU32(c.V0 - 0x394c);
        c.A1 = 0x8;
        c.RA = 0x801d98d8;
        Dispatcher.Call(c, mem, c.V0);
        c.V0 = c.V0 << 16;
        c.S2 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xffffffffu;
        // A chain index of -1 leaves at after_97 with nothing set up; a zero allocation result
        // does the same.
        if (c.S2 == c.V0)
        {
            goto after_97;
        }

        c.A1 = 0x80080000u;
        c.A1 = c.A1 - 0x4478;
        c.A0 = c.S1;
        c.RA = 0x801d98fc;
        TE5_AllocEntity(c, mem);
        c.S3 = c.V0;
        if (c.S3 == 0)
        {
            c.A0 = 0x3d;
            goto after_97;
        }

        c.A0 = 0x3d;
        c.A1 = c.S3;
        c.RA = 0x801d9910;
        TE5_CreateEntityFromCurrentEntity(c, mem);
        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x920;
        // S1's +0x60 points at the new entity, and that entity's +0x60 and +0x5C point back at S1.
        // TE5_InitializeEntity then runs with 0x80180920.
        mem.WriteU32(c.S1 + 0x60, c.S3);
        mem.WriteU32(c.S3 + 0x60, c.S1);
        mem.WriteU32(c.S3 + 0x5c, c.S1);
        c.RA = 0x801d9928;
        TE5_InitializeEntity(c, mem);
        c.V0 = c.S2 << 1;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 0x6a9c;
        c.S0 = c.V0 + c.V1;
        // S1 stores the index at +0x64, clears +0x3C and sets bit 0x800000 of +0x34. Every chain
        // record gets +0x32 = 8.
        c.V0 = mem.ReadU32(c.S1 + 0x34);
        c.V1 = 0x800000;
        mem.WriteU32(c.S1 + 0x64, c.S2);
        mem.WriteU16(c.S1 + 0x3c, (ushort)0);
        c.V0 = c.V0 | c.V1;
        if (c.S0 == 0)
        {
            mem.WriteU32(c.S1 + 0x34, c.V0);
        }
        else
        {
            mem.WriteU32(c.S1 + 0x34, c.V0);
            c.V0 = 0x8;
            do
            {
                Interrupts.Poll(c, mem);
                mem.WriteU16(c.S0 + 0x32, (ushort)c.V0);
                c.S0 = mem.ReadU32(c.S0);
            }
            while (c.S0 != 0);
        }

        // Starting values: +0x82 = 0x1200; +0x7C, +0x7E, +0x80 and +0x84 zero; bytes +0x88..+0x8A
        // set to 0x10.
        c.V0 = 0x1200;
        mem.WriteU16(c.S1 + 0x82, (ushort)c.V0);
        c.V0 = 0x10;
        mem.WriteU16(c.S1 + 0x7c, (ushort)0);
        mem.WriteU16(c.S1 + 0x7e, (ushort)0);
        mem.WriteU16(c.S1 + 0x80, (ushort)0);
        mem.WriteU16(c.S1 + 0x84, (ushort)0);
        mem.WriteU8(c.S1 + 0x88, (byte)c.V0);
        mem.WriteU8(c.S1 + 0x89, (byte)c.V0);
        mem.WriteU8(c.S1 + 0x8a, (byte)c.V0);
        goto after_96;
    // Block at 0x801D99A8. Each call adds 1 to +0x84, 0x20 to +0x7C and 0x78 to +0x80, subtracts
    // 0x80 from +0x82, and adds 1, 3 and 7 to bytes +0x88, +0x89 and +0x8A. When +0x84 reaches
    // 0x11, +0x3C = 0xE, +0x2C advances and +0x84 = +0x30 * 24 + 0x20 (+0x30 = 2 gives 0x50).
    // Starting from 0x1200, +0x82 is 0x980 after those 17 calls.
    label_801d99a8:
        c.A0 = mem.ReadU16(c.S1 + 0x84);
        c.V0 = mem.ReadU16(c.S1 + 0x7c);
        c.V1 = mem.ReadU16(c.S1 + 0x82);
        c.A0 = c.A0 + 0x1;
        c.V0 = c.V0 + 0x20;
        c.V1 = c.V1 - 0x80;
        mem.WriteU16(c.S1 + 0x84, (ushort)c.A0);
        c.A0 = c.A0 & 0xffff;
        mem.WriteU16(c.S1 + 0x7c, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 0x80);
        c.A0 = (uint)(c.A0 < 0x11 ? 1 : 0);
        mem.WriteU16(c.S1 + 0x82, (ushort)c.V1);
        c.V1 = mem.ReadU8(c.S1 + 0x88);
        c.V0 = c.V0 + 0x78;
        mem.WriteU16(c.S1 + 0x80, (ushort)c.V0);
        c.V0 = mem.ReadU8(c.S1 + 0x89);
        c.V1 = c.V1 + 0x1;
        mem.WriteU8(c.S1 + 0x88, (byte)c.V1);
        c.V1 = mem.ReadU8(c.S1 + 0x8a);
        c.V0 = c.V0 + 0x3;
        c.V1 = c.V1 + 0x7;
        mem.WriteU8(c.S1 + 0x89, (byte)c.V0);
        if (c.A0 != 0)
        {
            mem.WriteU8(c.S1 + 0x8a, (byte)c.V1);
        }
        else
        {
            mem.WriteU8(c.S1 + 0x8a, (byte)c.V1);
            c.V0 = 0xe;
            mem.WriteU16(c.S1 + 0x3c, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x2c);
            c.V1 = mem.ReadU16(c.S1 + 0x30);
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.S1 + 0x2c, (ushort)c.V0);
            c.V0 = c.V1 << 1;
            c.V0 = c.V0 + c.V1;
            c.V0 = c.V0 << 3;
            c.V0 = c.V0 + 0x20;
            mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
        }

        c.A0 = c.S1;
        goto after_95;
    // Block at 0x801D9A3C: counts +0x84 down. At zero it advances +0x2C and sets +0x86 to the
    // TE5_GetAngleBetweenEntities result for S1 and the entity at 0x80072E88, minus 0x400, masked
    // to 0..0xFFF.
    label_801d9a3c:
        c.V1 = mem.ReadU16(c.S1 + 0x84);
        c.V0 = mem.ReadU16(c.S1 + 0x7c);
        c.V1 = c.V1 - 0x1;
        c.V0 = c.V0 + 0x20;
        mem.WriteU16(c.S1 + 0x84, (ushort)c.V1);
        c.V1 = c.V1 & 0xffff;
        if (c.V1 != 0)
        {
            mem.WriteU16(c.S1 + 0x7c, (ushort)c.V0);
        }
        else
        {
            mem.WriteU16(c.S1 + 0x7c, (ushort)c.V0);
            c.A0 = c.S1;
            c.V0 = mem.ReadU16(c.S1 + 0x2c);
            c.A1 = 0x80070000u;
            c.A1 = c.A1 + 0x2e88;
            mem.WriteU16(c.S1 + 0x84, (ushort)0);
            c.V0 = c.V0 + 0x1;
            mem.WriteU16(c.S1 + 0x2c, (ushort)c.V0);
            c.RA = 0x801d9a7c;
            TE5_GetAngleBetweenEntities(c, mem);
            c.V0 = c.V0 - 0x400;
            c.V0 = c.V0 & 0xfff;
            mem.WriteU16(c.S1 + 0x86, (ushort)c.V0);
        }

        c.A0 = c.S1;
        goto after_95;
    // Block at 0x801D9A90: TE5_GetNormalizedAngle gets 0x40, +0x7E and +0x86, and its result
    // replaces +0x7E. When that result equals +0x86, +0x84 = 8, +0x2C advances and +0x86 gains
    // 0x400.
    label_801d9a90:
        c.A0 = 0x40;
        c.A1 = mem.ReadU16(c.S1 + 0x7e);
        c.V0 = mem.ReadU16(c.S1 + 0x7c);
        c.A2 = mem.ReadU16(c.S1 + 0x86);
        c.V0 = c.V0 + 0x20;
        mem.WriteU16(c.S1 + 0x7c, (ushort)c.V0);
        c.RA = 0x801d9aac;
        TE5_GetNormalizedAngle(c, mem);
        c.S2 = c.V0;
        c.V1 = mem.ReadU16(c.S1 + 0x86);
        c.V0 = c.S2 & 0xffff;
        if (c.V1 != c.V0)
        {
            mem.WriteU16(c.S1 + 0x7e, (ushort)c.S2);
        }
        else
        {
            mem.WriteU16(c.S1 + 0x7e, (ushort)c.S2);
            c.V0 = 0x8;
            mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S1 + 0x2c);
            c.V1 = mem.ReadU16(c.S1 + 0x86);
            c.V0 = c.V0 + 0x1;
            c.V1 = c.V1 + 0x400;
            mem.WriteU16(c.S1 + 0x2c, (ushort)c.V0);
            mem.WriteU16(c.S1 + 0x86, (ushort)c.V1);
        }

        c.A0 = c.S1;
        goto after_95;
    // Block at 0x801D9AE8: waits out +0x84, then calls TE5_UnkEntityFunc0 with +0x86 and 0x600,
    // and func_801C1AA4 with S1.
    label_801d9ae8:
        c.V0 = mem.ReadU16(c.S1 + 0x7c);
        c.V1 = mem.ReadU16(c.S1 + 0x84);
        c.V0 = c.V0 + 0x20;
        if (c.V1 != 0)
        {
            mem.WriteU16(c.S1 + 0x7c, (ushort)c.V0);
        }
        else
        {
            mem.WriteU16(c.S1 + 0x7c, (ushort)c.V0);
            c.A0 = mem.ReadU16(c.S1 + 0x86);
            c.A1 = 0x600;
            c.RA = 0x801d9b08;
            TE5_UnkEntityFunc0(c, mem);
            c.A0 = c.S1;
            c.RA = 0x801d9b10;
            func_801C1AA4(c, mem);
            c.A0 = c.S1;
            goto after_95;
        }

        c.V0 = mem.ReadU16(c.S1 + 0x84);
        c.V0 = c.V0 - 0x1;
        mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
        c.A0 = c.S1;
        goto after_95;
    // Block at 0x801D9B30: +0x84 counts up, and at 0x20 the entity goes to 0x801C16F0 through
    // after_93. Below that, bytes +0x88, +0x89 and +0x8A drop by 1, 2 and 4, func_801D9334 runs,
    // and each chain record is moved.
    label_801d9b30:
        c.V0 = mem.ReadU16(c.S1 + 0x84);
        c.V0 = c.V0 + 0x1;
        mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
        c.V0 = c.V0 & 0xffff;
        c.V0 = (uint)(c.V0 < 0x20 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.S2 = 0;
            goto after_93;
        }

        c.S2 = 0;
        c.A0 = c.S1;
        c.V1 = mem.ReadU32(c.S1 + 0x64);
        c.A1 = mem.ReadU8(c.S1 + 0x88);
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 = c.V1 + 0x6a9c;
        c.S0 = c.V0 + c.V1;
        c.V0 = mem.ReadU8(c.S1 + 0x89);
        c.V1 = mem.ReadU8(c.S1 + 0x8a);
        c.A1 = c.A1 - 0x1;
        mem.WriteU8(c.S1 + 0x88, (byte)c.A1);
        c.V0 = c.V0 + 0xfe;
        c.V1 = c.V1 + 0xfc;
        mem.WriteU8(c.S1 + 0x89, (byte)c.V0);
        mem.WriteU8(c.S1 + 0x8a, (byte)c.V1);
        c.RA = 0x801d9ba0;
        func_801D9334(c, mem);
        if (c.S0 == 0)
        {
            goto after_96;
        }

        c.S4 = 0x80180000u;
        c.S4 = c.S4 + 0x28f8;
        while (true)
        {
            Interrupts.Poll(c, mem);
            // For record i, TE5_UnkEntityFunc0 gets A0 = (+0x86 + halfword i of 0x801828F8) &
            // 0xFFF and A1 = the low word of (halfword i of 0x80182908) * +0x84. Right after that
            // call, S1's +0xA is added to the record's +0x8, +0x14, +0x20 and +0x2C, and S1's +0xE
            // to its +0xA, +0x16, +0x22 and +0x2E.
            c.V1 = c.S2 & 0xffff;
            c.V1 = c.V1 << 1;
            c.At = 0x80180000u;
            c.At = c.At + c.V1;
            c.A0 = (uint)(short)mem.ReadU16(c.At + 0x2908);
            c.V0 = mem.ReadU16(c.S1 + 0x84);
            long radiusProduct = (long)(int)c.A0 * (long)(int)c.V0;
            c.LO = (uint)radiusProduct;
            c.HI = (uint)(radiusProduct >> 32);
            c.V1 = c.V1 + c.S4;
            c.A0 = mem.ReadU16(c.S1 + 0x86);
            c.V0 = (uint)(short)mem.ReadU16(c.V1);
            c.A0 = c.A0 + c.V0;
            c.A1 = c.LO;
            c.A0 = c.A0 & 0xfff;
            c.RA = 0x801d9bf0;
            TE5_UnkEntityFunc0(c, mem);
            c.A0 = mem.ReadU16(c.S1 + 0xa);
            c.V0 = mem.ReadU16(c.S0 + 0x8);
            c.V1 = mem.ReadU16(c.S0 + 0x14);
            c.V0 = c.A0 + c.V0;
            mem.WriteU16(c.S0 + 0x8, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x20);
            c.V1 = c.A0 + c.V1;
            mem.WriteU16(c.S0 + 0x14, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S0 + 0x2c);
            c.V0 = c.A0 + c.V0;
            c.V1 = c.A0 + c.V1;
            mem.WriteU16(c.S0 + 0x20, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0x2c, (ushort)c.V1);
            c.A0 = mem.ReadU16(c.S1 + 0xe);
            c.V0 = mem.ReadU16(c.S0 + 0xa);
            c.V1 = mem.ReadU16(c.S0 + 0x16);
            c.V0 = c.A0 + c.V0;
            mem.WriteU16(c.S0 + 0xa, (ushort)c.V0);
            c.V0 = mem.ReadU16(c.S0 + 0x22);
            c.V1 = c.A0 + c.V1;
            mem.WriteU16(c.S0 + 0x16, (ushort)c.V1);
            c.V1 = mem.ReadU16(c.S0 + 0x2e);
            c.V0 = c.A0 + c.V0;
            c.V1 = c.A0 + c.V1;
            mem.WriteU16(c.S0 + 0x22, (ushort)c.V0);
            mem.WriteU16(c.S0 + 0x2e, (ushort)c.V1);
            c.S0 = mem.ReadU32(c.S0);
            if (c.S0 == 0)
            {
                break;
            }
            c.S2 = c.S2 + 0x1;
        }
        c.S2 = c.S2 + 0x1;
        goto after_96;
    // Block at 0x801D9C70: places S1 relative to the entity at 0x80072E88, with +0x2 = that
    // entity's +0x2 (read at 0x80072E8A) + S1's +0x90, and +0x6 = its +0x6 (read at 0x80072E8E) +
    // S1's +0x92. Once +0x84 reaches 0x20, the entity goes to 0x801C16F0.
    label_801d9c70:
        c.S3 = 0x80070000u;
        c.S3 = c.S3 + 0x2e88;
        c.V0 = 0x80070000u;
        c.V0 = mem.ReadU16(c.V0 + 0x2e8a);
        c.V1 = mem.ReadU16(c.S1 + 0x90);
        c.A0 = mem.ReadU16(c.S1 + 0x92);
        c.V0 = c.V0 + c.V1;
        mem.WriteU16(c.S1 + 0x2, (ushort)c.V0);
        c.V0 = mem.ReadU16(c.S1 + 0x84);
        c.V1 = 0x80070000u;
        c.V1 = mem.ReadU16(c.V1 + 0x2e8e);
        c.V0 = c.V0 + 0x1;
        c.V1 = c.V1 + c.A0;
        mem.WriteU16(c.S1 + 0x84, (ushort)c.V0);
        c.V0 = c.V0 & 0xffff;
        c.V0 = (uint)(c.V0 < 0x20 ? 1 : 0);
        if (c.V0 != 0)
        {
            mem.WriteU16(c.S1 + 0x6, (ushort)c.V1);
            goto after_94;
        }

        mem.WriteU16(c.S1 + 0x6, (ushort)c.V1);
    // after_93 passes S1 to 0x801C16F0 and leaves through after_97.
    after_93:
        c.A0 = c.S1;
        c.RA = 0x801d9cc0;
        Dispatcher.Call(c, mem, 0x801c16f0);
        goto after_97;
    // Bytes +0x88, +0x89 and +0x8A drop by 1, 2 and 4 per call, as in the 0x801D9B30 block.
    after_94:
        c.A0 = c.S1;
        c.V0 = mem.ReadU8(c.S1 + 0x88);
        c.V1 = mem.ReadU8(c.S1 + 0x8a);
        c.V0 = c.V0 - 0x1;
        mem.WriteU8(c.S1 + 0x88, (byte)c.V0);
        c.V0 = mem.ReadU8(c.S1 + 0x89);
        c.V1 = c.V1 + 0xfc;
        mem.WriteU8(c.S1 + 0x8a, (byte)c.V1);
        c.V0 = c.V0 + 0xfe;
        mem.WriteU8(c.S1 + 0x89, (byte)c.V0);
    // func_801D9334 runs with S1 in A0 for every block that reaches this point.
    after_95:
        c.RA = 0x801d9cf8;
        func_801D9334(c, mem);
    // S3's +0x30 = (S1's +0x7E + 0x400) & 0xFFF; a +0x7E of 0xE00 gives 0x200.
    after_96:
        c.V0 = mem.ReadU16(c.S1 + 0x7e);
        c.V0 = c.V0 + 0x400;
        c.V0 = c.V0 & 0xfff;
        mem.WriteU16(c.S3 + 0x30, (ushort)c.V0);
    // Restores six registers from the 0x28-byte frame and releases it.
    after_97:
        c.RA = mem.ReadU32(c.SP + 0x24);
        c.S4 = mem.ReadU32(c.SP + 0x20);
        c.S3 = mem.ReadU32(c.SP + 0x1c);
        c.S2 = mem.ReadU32(c.SP + 0x18);
        c.S1 = mem.ReadU32(c.SP + 0x14);
        c.S0 = mem.ReadU32(c.SP + 0x10);
        c.SP = c.SP + 0x28;
    }
}
