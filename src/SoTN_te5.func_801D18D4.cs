/*
 * Two routines that step small state machines over emulated PlayStation memory. func_801D18D4
 * works on the object whose pointer is held in the global word at 0x80070000 − 15764.
 * func_801D1CC0 works on the entity passed in A0. Both ask the routine reached through the
 * function pointer at 0x80040000 − 14668 for an index, turn it into a 52-byte record address in
 * the table at 0x80086A9C, keep the index at +100 and the record at +124, and set bit 23 of the
 * flags word at +52. Their progress lives in the object itself (step byte +132, state halfword
 * +44), so each call does one step of work and callers must keep calling.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_te5
{
    /// <summary>
    /// Returns 1 in V0 when the step byte at +132 is 2 on entry, or when step 0 gets −1 from the
    /// record request; otherwise it returns 0. Step 0 takes a chain of records and scatters them
    /// around the object. Step 1 moves every record each call and, once the counter at +128 has
    /// passed 64, releases them and advances to step 2.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801D18D4(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        // Every later access re-reads this global rather than keeping the object pointer in a
        // register across calls.
        c.A0 = 0x80070000;
        c.A0 = mem.ReadU32(c.A0 - 15764);
        // The 56-byte frame holds S0–S3 and RA at +32..+48, and uses +16..+23 as scratch for the
        // packed position words built in the step-1 loop.
        c.SP -= 56;
        mem.WriteU32(c.SP + 44, c.S3);
        mem.WriteU32(c.SP + 48, c.RA);
        mem.WriteU32(c.SP + 40, c.S2);
        mem.WriteU32(c.SP + 36, c.S1);
        mem.WriteU32(c.SP + 32, c.S0);
        // Step 1 is tested first; the else branch handles 0, 2 and every other byte value.
        c.V1 = mem.ReadU8(c.A0 + 132);
        c.V0 = 1;
        if (c.V1 == c.V0)
        {
            c.S3 = 0;
            // Walks the chain from the head at +124, following the next pointer at offset 0 of
            // each record until it reaches a null link.
            c.S2 = mem.ReadU32(c.A0 + 124);
            while (c.S2 != 0)
            {
                // Lets pending emulated interrupts run once per record.
                Interrupts.Poll(c, m);
                c.V0 = mem.ReadU16(c.S2 + 8);
                // Halfwords +8 and +20 become the high and low halves of the scratch word at
                // SP+16, so it reads as a 16.16 X with +8 the whole part and +20 the fraction. Y
                // is packed the same way at SP+20 from +10 and +22.
                mem.WriteU16(c.SP + 18, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S2 + 20);
                mem.WriteU16(c.SP + 16, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S2 + 10);
                mem.WriteU16(c.SP + 22, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S2 + 22);
                mem.WriteU16(c.SP + 20, (ushort)c.V0);
                c.V0 = mem.ReadU32(c.SP + 16);
                c.V1 = mem.ReadU32(c.S2 + 32);
                // Adds the record's X velocity at +32 in the same format, so a carry out of the
                // fraction reaches the whole part.
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.SP + 16, c.V0);
                c.V0 = mem.ReadU32(c.SP + 20);
                c.V1 = mem.ReadU32(c.S2 + 44);
                c.A0 = mem.ReadU16(c.SP + 18);
                c.V0 = c.V0 + c.V1;
                mem.WriteU32(c.SP + 20, c.V0);
                // Splits the sums back: whole parts return to +8 and +10, fractions to +20 and
                // +22.
                mem.WriteU16(c.S2 + 8, (ushort)c.A0);
                c.V0 = mem.ReadU16(c.SP + 16);
                mem.WriteU16(c.S2 + 20, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.SP + 22);
                mem.WriteU16(c.S2 + 10, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.S2 + 4);
                c.V1 = mem.ReadU16(c.SP + 20);
                // Byte +4 grows by 3 per update and wraps at 256.
                c.V0 = c.V0 + 3;
                mem.WriteU8(c.S2 + 4, (byte)c.V0);
                mem.WriteU16(c.S2 + 22, (ushort)c.V1);
                c.S2 = mem.ReadU32(c.S2);
            }
            c.V0 = 0x80070000;
            c.V0 = mem.ReadU32(c.V0 - 15764);
            c.A0 = mem.ReadU32(c.V0 + 124);
            c.A1 = 24;
            c.RA = 0x801D1C24;
            // Passes the chain head with A1 = 24.
            TE5_PrimToggleVisibility(c, m);
            c.A0 = 0x80070000;
            c.A0 = mem.ReadU32(c.A0 - 15764);
            c.V0 = mem.ReadU16(c.A0 + 128);
            c.V1 = c.V0 + 1;
            // The finish branch runs when the counter's value before incrementing is 65 or more.
            // Since step 0 resets it to 0, records are moved on 66 calls, including the finishing
            // one.
            c.V0 = (c.V0 < 65) ? 1u : 0u;
            mem.WriteU16(c.A0 + 128, (ushort)c.V1);
            if (c.V0 == 0)
            {
                // Hands the index kept at +100 to the routine pointed to by the word at 0x80040000
                // − 14672.
                c.A0 = mem.ReadU32(c.A0 + 100);
                c.V0 = 0x80040000;
                c.V0 = mem.ReadU32(c.V0 - 14672);
                c.RA = 0x801D1C60;
                Dispatcher.Call(c, m, c.V0);
                c.V1 = 0x80070000;
                c.V1 = mem.ReadU32(c.V1 - 15764);
                c.A1 = 0xFF7F0000;
                c.V0 = mem.ReadU8(c.V1 + 132);
                // A1 becomes 0xFF7FFFFF, so the AND below clears only bit 23 of +52, the bit set
                // when the records were taken.
                c.A1 = c.A1 | 65535;
                c.V0 = c.V0 + 1;
                mem.WriteU8(c.V1 + 132, (byte)c.V0);
                c.V0 = mem.ReadU32(c.V1 + 52);
                c.A0 = 0x80070000;
                c.A0 = mem.ReadU32(c.A0 - 15764);
                c.V0 = c.V0 & c.A1;
                mem.WriteU32(c.V1 + 52, c.V0);
                // The step is now 2, so the next call returns 1; the counter returns to 0.
                mem.WriteU16(c.A0 + 128, 0);
            }
        }
        else
        {
            c.S3 = 0;
            // This test is signed. Because step 1 was handled above, 0 is the only byte value
            // below 2 that can reach here.
            c.V0 = ((int)c.V1 < 2) ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.A0 = 1;
                if (c.V1 == 0)
                {
                    c.V0 = 0x80040000;
                    // Asks for records with A0 = 1 and A1 = 24.
                    c.V0 = mem.ReadU32(c.V0 - 14668);
                    c.A1 = 24;
                    c.RA = 0x801D1948;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    // The result is sign-extended from its low 16 bits, so 0xFFFF compares equal
                    // to −1.
                    c.A1 = (uint)(((int)c.V0) >> 16);
                    c.V0 = 0xFFFFFFFF;
                    if (c.A1 == c.V0)
                    {
                        c.V0 = c.A1 << 1;
                        c.V1 = 0x80070000;
                        c.V1 = mem.ReadU32(c.V1 - 15764);
                        c.V0 = mem.ReadU8(c.V1 + 132);
                        // On −1 the step byte is bumped here and again after this if/else, so it
                        // ends at 2 and this call returns 1.
                        c.S3 = 1;
                        c.V0 = c.V0 + 1;
                        mem.WriteU8(c.V1 + 132, (byte)c.V0);
                    }
                    else
                    {
                        c.V0 = c.A1 << 1;
                        c.V0 = c.V0 + c.A1;
                        c.V0 = c.V0 << 2;
                        c.V0 = c.V0 + c.A1;
                        // Multiplies the index by 52 with shifts and adds: ((i·3)·4 + i)·4 = 52i.
                        // For index 5 the record address is 0x80086A9C + 260 = 0x80086BA0.
                        c.V0 = c.V0 << 2;
                        c.V1 = 0x80080000;
                        c.V1 = c.V1 + 27292;
                        c.A0 = 0x80070000;
                        c.A0 = mem.ReadU32(c.A0 - 15764);
                        c.S2 = c.V0 + c.V1;
                        c.V0 = mem.ReadU32(c.A0 + 52);
                        c.V1 = 0x800000;
                        // Keeps the index for release in step 1 and the first record as the chain
                        // head, and sets bit 23 of the flags word.
                        mem.WriteU32(c.A0 + 100, c.A1);
                        mem.WriteU32(c.A0 + 124, c.S2);
                        c.V0 = c.V0 | c.V1;
                        mem.WriteU32(c.A0 + 52, c.V0);
                        if (c.S2 != 0)
                        {
                            do
                            {
                                c.V0 = 2;
                                Interrupts.Poll(c, m);
                                // Each record gets bytes +4..+6 cleared, bytes +12 and +13 set to
                                // 2, halfword +50 set to 51, and +38 set to the object's +36 plus
                                // 2.
                                mem.WriteU8(c.S2 + 4, 0);
                                mem.WriteU8(c.S2 + 5, 0);
                                mem.WriteU8(c.S2 + 6, 0);
                                mem.WriteU8(c.S2 + 12, (byte)c.V0);
                                mem.WriteU8(c.S2 + 13, (byte)c.V0);
                                c.V0 = 0x80070000;
                                c.V0 = mem.ReadU32(c.V0 - 15764);
                                c.V1 = mem.ReadU16(c.V0 + 36);
                                c.V0 = 51;
                                mem.WriteU16(c.S2 + 50, (ushort)c.V0);
                                c.V1 = c.V1 + 2;
                                mem.WriteU16(c.S2 + 38, (ushort)c.V1);
                                c.RA = 0x801D19D8;
                                Random_te5(c, m);
                                c.V1 = 0x80070000;
                                c.V1 = mem.ReadU32(c.V1 - 15764);
                                c.V1 = mem.ReadU16(c.V1 + 20);
                                c.V0 = c.V0 & 127;
                                // Random 0..127 is shifted by +64 when the object's +20 is 0, and
                                // by −64 otherwise. It is then masked to a byte and multiplied by
                                // 16. For example, random 10 gives 74·16 = 1184, or (−54 & 255)·16
                                // = 3232.
                                if (c.V1 == 0)
                                {
                                    c.S0 = c.V0 + 64;
                                }
                                else
                                {
                                    c.S0 = c.V0 - 64;
                                }
                                c.S0 = c.S0 & 255;
                                c.S0 = c.S0 << 4;
                                c.A0 = c.S0;
                                c.RA = 0x801D1A10;
                                SoTN_main.rcos(c, m);
                                c.S1 = c.V0;
                                c.RA = 0x801D1A18;
                                Random_te5(c, m);
                                c.A0 = c.S0;
                                // The rcos result is multiplied by 96 (3 << 5) and shifted right
                                // by 12, so a result of 4096 yields an offset of 96.
                                c.V1 = c.S1 << 1;
                                c.V1 = c.V1 + c.S1;
                                c.V1 = c.V1 << 5;
                                c.A1 = 0x80070000;
                                c.A1 = mem.ReadU32(c.A1 - 15764);
                                c.V1 = (uint)(((int)c.V1) >> 12);
                                c.A1 = mem.ReadU16(c.A1 + 2);
                                c.V0 = c.V0 & 63;
                                c.A1 = c.A1 + c.V1;
                                c.A1 = c.A1 + c.V0;
                                // X = object X at +2 + offset + (random & 63) − 31, so the jitter
                                // spans −31..32. With cos 4096, random 40 and object X 100, the
                                // record X is 100 + 96 + 9 = 205.
                                c.A1 = c.A1 - 31;
                                mem.WriteU16(c.S2 + 8, (ushort)c.A1);
                                c.RA = 0x801D1A50;
                                SoTN_main.rsin(c, m);
                                c.S0 = c.V0;
                                c.RA = 0x801D1A58;
                                Random_te5(c, m);
                                c.V1 = c.S0 << 1;
                                c.V1 = c.V1 + c.S0;
                                c.V1 = c.V1 << 5;
                                c.A1 = 0x80070000;
                                c.A1 = mem.ReadU32(c.A1 - 15764);
                                c.V1 = (uint)(((int)c.V1) >> 12);
                                c.A0 = mem.ReadU16(c.A1 + 6);
                                c.V0 = c.V0 & 63;
                                // Y is built the same way from rsin around the object Y at +6, and
                                // both fractions start at zero.
                                mem.WriteU16(c.S2 + 20, 0);
                                mem.WriteU16(c.S2 + 22, 0);
                                c.A0 = c.A0 + c.V1;
                                c.A0 = c.A0 + c.V0;
                                c.A0 = c.A0 - 31;
                                mem.WriteU16(c.S2 + 10, (ushort)c.A0);
                                c.V0 = mem.ReadU16(c.A1 + 20);
                                // The X target sits 10 to one side of the object. The offset uses
                                // record X − 10 when +20 is nonzero, and record X + 10 when it is
                                // zero.
                                if (c.V0 != 0)
                                {
                                    c.V0 = (uint)(short)mem.ReadU16(c.S2 + 8);
                                    c.V1 = (uint)(short)mem.ReadU16(c.A1 + 2);
                                    c.V0 = c.V0 - 10;
                                }
                                else
                                {
                                    c.V0 = (uint)(short)mem.ReadU16(c.S2 + 8);
                                    c.V1 = (uint)(short)mem.ReadU16(c.A1 + 2);
                                    c.V0 = c.V0 + 10;
                                }
                                c.V0 = c.V0 - c.V1;
                                c.V0 = c.V0 << 16;
                                // The velocity is the negated offset in 16.16 divided by 64, so 64
                                // updates cover almost all of it. Example: record X 100, object X
                                // 120, +20 zero gives an offset of −10; −(−10 << 16) = 655360, and
                                // >> 6 gives 10240 (0.15625 per update).
                                c.V0 = 0 - c.V0;
                                if ((int)c.V0 < 0)
                                {
                                    // Adding 63 before the arithmetic shift makes negative values
                                    // round toward zero, matching positive ones.
                                    c.V0 = c.V0 + 63;
                                }
                                c.V0 = (uint)(((int)c.V0) >> 6);
                                mem.WriteU32(c.S2 + 32, c.V0);
                                c.V1 = 0x80070000;
                                c.V1 = mem.ReadU32(c.V1 - 15764);
                                c.V0 = (uint)(short)mem.ReadU16(c.S2 + 10);
                                c.V1 = (uint)(short)mem.ReadU16(c.V1 + 6);
                                // The Y offset is record Y + 11 − object Y, and it is converted to
                                // a velocity the same way.
                                c.V0 = c.V0 + 11;
                                c.V0 = c.V0 - c.V1;
                                c.V0 = c.V0 << 16;
                                c.V0 = 0 - c.V0;
                                if ((int)c.V0 < 0)
                                {
                                    c.V0 = c.V0 + 63;
                                }
                                c.V0 = (uint)(((int)c.V0) >> 6);
                                mem.WriteU32(c.S2 + 44, c.V0);
                                c.S2 = mem.ReadU32(c.S2);
                            } while (c.S2 != 0);
                            c.V0 = 2;
                        }
                    }
                    c.V1 = 0x80070000;
                    c.V1 = mem.ReadU32(c.V1 - 15764);
                    c.V0 = mem.ReadU8(c.V1 + 132);
                    // Both step-0 outcomes reset the counter at +128 and advance the step byte.
                    mem.WriteU16(c.V1 + 128, 0);
                    c.V0 = c.V0 + 1;
                    mem.WriteU8(c.V1 + 132, (byte)c.V0);
                }
            }
            else
            {
                c.V0 = 2;
                // Step 2 returns 1; steps of 3 or more return 0.
                if (c.V1 == c.V0)
                {
                    c.S3 = 1;
                }
            }
        }
        // The result goes out in V0; the saved registers and the stack are restored.
        c.V0 = c.S3;
        c.RA = mem.ReadU32(c.SP + 48);
        c.S3 = mem.ReadU32(c.SP + 44);
        c.S2 = mem.ReadU32(c.SP + 40);
        c.S1 = mem.ReadU32(c.SP + 36);
        c.S0 = mem.ReadU32(c.SP + 32);
        c.SP = c.SP + 56;
    }

    /// <summary>
    /// Runs one case per call for the state in halfword +44 of the entity in A0, and most cases
    /// increment +44 only when their condition is met. The cases set up the entity, store values of
    /// 4 in the high half of +8 and +12, and wait on animations. They then take a record, shape it
    /// as a rectangle around the entity, and move its first two corners with the counter at +128.
    /// Finally they count byte +108 down and hand the entity to the routine at 0x801C16F0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void func_801D1CC0(CpuContext c, IMemory m)
    {
        var mem = (PSMemory)m;
        c.SP = c.SP - 24;
        mem.WriteU32(c.SP + 16, c.S0);
        // S0 keeps the entity pointer across the calls below.
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20, c.RA);
        c.V1 = mem.ReadU16(c.S0 + 44);
        // The test is unsigned, so only states 0..7 use the table; higher states fall through to
        // the restore code.
        c.V0 = (c.V1 < 8) ? 1u : 0u;
        if (c.V0 == 0)
        {
            c.V0 = c.V1 << 2;
        }
        else
        {
            c.V0 = c.V1 << 2;
            c.At = 0x801C0000;
            c.At = c.At + c.V0;
            // Loads the 4-byte table entry for this state; the switch compares that address with
            // the case addresses.
            c.V0 = mem.ReadU32(c.At - 13524);
            switch (c.V0)
            {
                case 0x801D1CFC:
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 2240;
                    c.RA = 0x801D1D0C;
                    // Initializes the entity from the data at 0x801808C0. Then it sets byte +24 to
                    // 48, +26/+28 to 384, bit 31 of +52 and the low two bits of +25, without
                    // changing +44.
                    TE5_InitializeEntity(c, m);
                    c.V0 = 48;
                    mem.WriteU8(c.S0 + 24, (byte)c.V0);
                    c.V0 = 384;
                    c.A0 = 0x80000000;
                    mem.WriteU16(c.S0 + 26, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 28, (ushort)c.V0);
                    c.V0 = mem.ReadU32(c.S0 + 52);
                    c.V1 = mem.ReadU8(c.S0 + 25);
                    c.V0 = c.V0 | c.A0;
                    c.V1 = c.V1 | 3;
                    mem.WriteU32(c.S0 + 52, c.V0);
                    mem.WriteU8(c.S0 + 25, (byte)c.V1);
                    break;
                case 0x801D1D40:
                    c.V0 = mem.ReadU16(c.S0 + 20);
                    // Word +8 becomes 0x40000 when +20 is nonzero and 0xFFFC0000 (its negation)
                    // when it is zero; +12 is always 0x40000.
                    if (c.V0 != 0)
                    {
                        c.V0 = 0x40000;
                    }
                    else
                    {
                        c.V0 = 0xFFFC0000;
                    }
                    mem.WriteU32(c.S0 + 8, c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    c.V1 = 0x40000;
                    mem.WriteU32(c.S0 + 12, c.V1);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    break;
                case 0x801D1D68:
                    c.RA = 0x801D1D70;
                    // Every call runs func_801C1AA4 and the animation at 0x80181C9C.
                    func_801C1AA4(c, m);
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 7324;
                    c.A1 = c.S0;
                    c.RA = 0x801D1D80;
                    TE5_AnimateEntity(c, m);
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 7100;
                    c.A1 = 0;
                    c.RA = 0x801D1D90;
                    TE5_CheckColliderOffsets(c, m);
                    // The state only advances once the collider check on 0x80181BBC with A1 = 0
                    // returns nonzero.
                    if (c.V0 == 0)
                    {
                        c.V0 = 320;
                        break;
                    }
                    c.V0 = 320;
                    // Then it sets +26 to 320 and +28 to 512, clears +80/+82, and sets bytes
                    // +70/+71 to 8.
                    mem.WriteU16(c.S0 + 26, (ushort)c.V0);
                    c.V0 = 512;
                    mem.WriteU16(c.S0 + 28, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    c.V1 = 8;
                    mem.WriteU16(c.S0 + 80, 0);
                    mem.WriteU16(c.S0 + 82, 0);
                    mem.WriteU8(c.S0 + 70, (byte)c.V1);
                    mem.WriteU8(c.S0 + 71, (byte)c.V1);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    break;
                case 0x801D1DC0:
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 7336;
                    c.A1 = c.S0;
                    c.RA = 0x801D1DD0;
                    TE5_AnimateEntity(c, m);
                    // Waits until the animation at 0x80181CA8 reports 0.
                    if (c.V0 != 0)
                    {
                        c.A0 = 4;
                        break;
                    }
                    c.A0 = 4;
                    c.V0 = 0x80040000;
                    // Calls the same record request routine that func_801D18D4 uses, here with A0
                    // = 4 and A1 = 1; the result is sign-extended from 16 bits.
                    c.V0 = mem.ReadU32(c.V0 - 14668);
                    c.A1 = 1;
                    c.RA = 0x801D1DEC;
                    Dispatcher.Call(c, m, c.V0);
                    c.V0 = c.V0 << 16;
                    c.A0 = (uint)(((int)c.V0) >> 16);
                    c.V0 = 0xFFFFFFFF;
                    // A −1 answer hands the entity to 0x801C16F0 and leaves +44 unchanged.
                    if (c.A0 == c.V0)
                    {
                        c.V0 = c.A0 << 1;
                        c.A0 = c.S0;
                        c.RA = 0x801D2044;
                        Dispatcher.Call(c, m, 0x801C16F0);
                        break;
                    }
                    c.V0 = c.A0 << 1;
                    // Computes the same 52·index address into 0x80086A9C; the index goes to +100,
                    // the record to +124, and bit 23 is set in +52.
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V0 = c.V0 + c.A0;
                    c.V0 = c.V0 << 2;
                    c.V1 = 0x80080000;
                    c.V1 = c.V1 + 27292;
                    c.A1 = c.V0 + c.V1;
                    c.V0 = mem.ReadU32(c.S0 + 52);
                    c.V1 = 0x800000;
                    mem.WriteU32(c.S0 + 100, c.A0);
                    c.A0 = 104;
                    mem.WriteU32(c.S0 + 124, c.A1);
                    c.V0 = c.V0 | c.V1;
                    mem.WriteU32(c.S0 + 52, c.V0);
                    // Fixed record values: +26 = 19, +14 = 552, bytes +13/+25 = 200, +12/+36 =
                    // 104, +24/+48 = 127, +37/+49 = 255.
                    c.V0 = 19;
                    mem.WriteU16(c.A1 + 26, (ushort)c.V0);
                    c.V0 = 552;
                    mem.WriteU16(c.A1 + 14, (ushort)c.V0);
                    c.V0 = 200;
                    c.V1 = 127;
                    mem.WriteU8(c.A1 + 13, (byte)c.V0);
                    mem.WriteU8(c.A1 + 25, (byte)c.V0);
                    c.V0 = 255;
                    mem.WriteU8(c.A1 + 12, (byte)c.A0);
                    mem.WriteU8(c.A1 + 24, (byte)c.V1);
                    mem.WriteU8(c.A1 + 36, (byte)c.A0);
                    mem.WriteU8(c.A1 + 37, (byte)c.V0);
                    mem.WriteU8(c.A1 + 48, (byte)c.V1);
                    mem.WriteU8(c.A1 + 49, (byte)c.V0);
                    // The pairs +8/+10, +20/+22, +32/+34 and +44/+46 span X − 16..X + 28 and Y −
                    // 48..Y + 12. An entity at (100, 200) gives (84, 152), (128, 152), (84, 212),
                    // (128, 212).
                    c.V0 = mem.ReadU16(c.S0 + 2);
                    c.V1 = c.V0 - 16;
                    c.V0 = c.V0 + 28;
                    mem.WriteU16(c.A1 + 8, (ushort)c.V1);
                    mem.WriteU16(c.A1 + 20, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.A1 + 8);
                    c.V1 = mem.ReadU16(c.A1 + 20);
                    mem.WriteU16(c.A1 + 32, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 44, (ushort)c.V1);
                    c.V0 = mem.ReadU16(c.S0 + 6);
                    c.V0 = c.V0 - 48;
                    mem.WriteU16(c.A1 + 10, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 22, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 6);
                    c.V0 = c.V0 + 12;
                    mem.WriteU16(c.A1 + 34, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 46, (ushort)c.V0);
                    // As in step 0 of func_801D18D4, +50 = 51 and +38 = entity +36 plus 2.
                    c.V0 = mem.ReadU16(c.S0 + 36);
                    c.V1 = 51;
                    mem.WriteU16(c.A1 + 50, (ushort)c.V1);
                    c.V0 = c.V0 + 2;
                    mem.WriteU16(c.A1 + 38, (ushort)c.V0);
                    c.V0 = 37;
                    // Sets +86 to 37 and clears +80, +82 and the counter at +128 for the next
                    // case.
                    mem.WriteU16(c.S0 + 86, (ushort)c.V0);
                    mem.WriteU16(c.S0 + 82, 0);
                    mem.WriteU16(c.S0 + 80, 0);
                    mem.WriteU16(c.S0 + 128, 0);
                    c.V0 = mem.ReadU16(c.S0 + 44);
                    c.V0 = c.V0 + 1;
                    mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                    break;
                case 0x801D1F00:
                    c.V0 = mem.ReadU16(c.S0 + 128);
                    c.A1 = mem.ReadU32(c.S0 + 124);
                    c.A0 = c.V0 + 1;
                    // While the counter's previous value is below 17, the Y of the first two
                    // corners moves by the new value − 16 (65520 is −16 in 16 bits). Over 17 calls
                    // the moves run −15..+1, a total of −119.
                    c.V0 = (c.V0 < 17) ? 1u : 0u;
                    mem.WriteU16(c.S0 + 128, (ushort)c.A0);
                    if (c.V0 == 0)
                    {
                        // On the 18th call the counter is set to 29 for the next case, byte +71
                        // becomes 64, +18 drops by 32 and the state advances.
                        c.V0 = 29;
                        mem.WriteU16(c.S0 + 128, (ushort)c.V0);
                        c.V0 = 64;
                        mem.WriteU8(c.S0 + 71, (byte)c.V0);
                        c.V0 = mem.ReadU16(c.S0 + 44);
                        c.V1 = mem.ReadU16(c.S0 + 18);
                        c.V0 = c.V0 + 1;
                        c.V1 = c.V1 - 32;
                        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                        mem.WriteU16(c.S0 + 18, (ushort)c.V1);
                        break;
                    }
                    c.V0 = 65520;
                    c.V1 = mem.ReadU16(c.A1 + 10);
                    c.V0 = c.A0 + c.V0;
                    c.V1 = c.V1 + c.V0;
                    mem.WriteU16(c.A1 + 10, (ushort)c.V1);
                    mem.WriteU16(c.A1 + 22, (ushort)c.V1);
                    break;
                case 0x801D1F60:
                    c.V0 = mem.ReadU16(c.S0 + 128);
                    c.A1 = mem.ReadU32(c.S0 + 124);
                    c.V0 = c.V0 - 1;
                    mem.WriteU16(c.S0 + 128, (ushort)c.V0);
                    // Counts +128 down from 29. The case ends on the call that reaches 0, so 28
                    // calls take the path below.
                    c.V0 = c.V0 & 65535;
                    if (c.V0 == 0)
                    {
                        c.V0 = mem.ReadU16(c.S0 + 44);
                        // At zero it clears +80, +82 and +60, sets the record's +50 to 8, and
                        // advances the state.
                        mem.WriteU16(c.S0 + 80, 0);
                        mem.WriteU16(c.S0 + 82, 0);
                        mem.WriteU16(c.S0 + 60, 0);
                        c.V0 = c.V0 + 1;
                        mem.WriteU16(c.S0 + 44, (ushort)c.V0);
                        c.V0 = 8;
                        mem.WriteU16(c.A1 + 50, (ushort)c.V0);
                        break;
                    }
                    c.V0 = mem.ReadU16(c.A1 + 10);
                    c.V1 = mem.ReadU8(c.A1 + 37);
                    // Otherwise the first two corners' Y grow by 4 and bytes +37/+49 drop by 2
                    // (adding 254 wraps). Over 28 calls Y grows by 112 and the bytes go from 255
                    // to 199.
                    c.V0 = c.V0 + 4;
                    c.V1 = c.V1 + 254;
                    mem.WriteU16(c.A1 + 10, (ushort)c.V0);
                    mem.WriteU16(c.A1 + 22, (ushort)c.V0);
                    c.V0 = 8;
                    mem.WriteU8(c.A1 + 37, (byte)c.V1);
                    mem.WriteU8(c.A1 + 49, (byte)c.V1);
                    mem.WriteU8(c.S0 + 71, (byte)c.V0);
                    c.V0 = 0xFFFFFFFC;
                    mem.WriteU16(c.S0 + 18, (ushort)c.V0);
                    break;
                case 0x801D1FD4:
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 7352;
                    c.V0 = mem.ReadU16(c.S0 + 28);
                    c.A1 = c.S0;
                    c.V0 = c.V0 - 32;
                    // Halfword +28 shrinks by 32 each call while the animation at 0x80181CB8 runs.
                    // When it reports 0, byte +108 becomes 128, bit 3 of +25 is set and the state
                    // advances.
                    mem.WriteU16(c.S0 + 28, (ushort)c.V0);
                    c.RA = 0x801D1FF0;
                    TE5_AnimateEntity(c, m);
                    if (c.V0 != 0)
                    {
                        c.V0 = 128;
                        break;
                    }
                    c.V0 = 128;
                    c.V1 = mem.ReadU16(c.S0 + 44);
                    mem.WriteU8(c.S0 + 108, (byte)c.V0);
                    c.V0 = mem.ReadU8(c.S0 + 25);
                    c.V1 = c.V1 + 1;
                    c.V0 = c.V0 | 8;
                    mem.WriteU8(c.S0 + 25, (byte)c.V0);
                    mem.WriteU16(c.S0 + 44, (ushort)c.V1);
                    break;
                case 0x801D2018:
                    c.V0 = mem.ReadU8(c.S0 + 108);
                    // Byte +108 drops by 16 (adding 240) and +28 drops by 16 on each call.
                    // Starting from 128, it reaches 0 on the eighth call, which hands the entity
                    // to 0x801C16F0.
                    c.V0 = c.V0 + 240;
                    mem.WriteU8(c.S0 + 108, (byte)c.V0);
                    c.V0 = mem.ReadU16(c.S0 + 28);
                    c.V1 = mem.ReadU8(c.S0 + 108);
                    c.V0 = c.V0 - 16;
                    mem.WriteU16(c.S0 + 28, (ushort)c.V0);
                    if (c.V1 == 0)
                    {
                        c.A0 = c.S0;
                        c.RA = 0x801D2044;
                        Dispatcher.Call(c, m, 0x801C16F0);
                    }
                    break;
                default:
                    // An entry matching no case continues at that address through the dispatcher,
                    // and this method returns without the register restore below.
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }
        // Restores RA and S0 and releases the 24-byte frame.
        c.RA = mem.ReadU32(c.SP + 20);
        c.S0 = mem.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }
}
