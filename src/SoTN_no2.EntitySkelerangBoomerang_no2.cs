/*
 * Advances one entity by one step per call. The step is the halfword at offset 44 of the entity
 * whose address arrives in A0. Steps 0 to 4 read a 32-bit code address from a table of words at
 * 0x801B3054 (0x801B0000 + 12372 + 4 per step), and the switch runs the block labelled with that
 * address; steps 5 and up skip the table. The blocks share entity fields at fixed offsets and call
 * helpers that take the same CpuContext and PSMemory. They finish through one of two
 * register-restore endings, and the second one also rewrites hitbox fields.
 */
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;
using System.Runtime.CompilerServices;

namespace Recompiled
{
    public static partial class SoTN_no2
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void EntitySkelerangBoomerang_no2(CpuContext c, IMemory ram)
        {
            // The cast gives every read and write below the PSMemory view; it throws
            // InvalidCastException if ram is some other IMemory implementation.
            var mem = (PSMemory)ram;

            // Reserves 40 bytes of stack and saves S0, S1 and RA at offsets 24, 28 and 32, because
            // the helper calls below overwrite those registers; the ending at the foot of the
            // method reads them back from the same offsets.
            c.SP -= 40;
            mem.WriteU32(c.SP + 24u, c.S0);
            // From here S0 holds the entity address from A0, and the first five labels of the
            // switch reach the entity only through S0.
            c.S0 = c.A0;
            mem.WriteU32(c.SP + 32u, c.RA);
            mem.WriteU32(c.SP + 28u, c.S1);
            // The step is read as an unsigned halfword, so the unsigned compare with 5 sends every
            // value from 5 to 65535 straight to the final restore without touching the table.
            c.V1 = mem.ReadU16(c.S0 + 44u);
            c.V0 = (c.V1 < 5) ? 1u : 0u;
            if (c.V0 == 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                // Each table entry is four bytes wide, so the step is scaled by 4; step 3, for
                // example, reads the word at 0x801B3054 + 12 = 0x801B3060.
                c.V0 = c.V1 << 2;
                c.At = 2149253120u;                             // Result = 801B0000
                c.At = unchecked(c.At + c.V0);
                // The word read here is matched against the case labels below, which are code
                // addresses, so changing the table contents changes which block a step runs.
                c.V0 = mem.ReadU32(c.At + 12372u);
                // hitboxTail routes a block to the second ending, which rewrites the hitbox fields
                // of the entity in S1 and releases a 32-byte frame; skipHitbox keeps that ending
                // but leaves those fields alone.
                bool hitboxTail = false;
                bool skipHitbox = false;
                switch (c.V0)
                {
                    // Setup block: InitializeEntity_no2 gets the address built in A0, then
                    // halfwords 86 and 60 are cleared and the value 4 is ORed into the byte at 25,
                    // keeping its other bits.
                    case 0x801C3304u:
                        c.A0 = 2149056512u;                                 // Result = 80180000
                        c.A0 = unchecked(c.A0 + 2200u);                 // Result = 80180898
                        // RA is loaded with a fixed code address before each helper call, so a
                        // callee that saves and restores RA, as this method's own prologue does,
                        // has a defined value to keep.
                        c.RA = 0x801C3314;
                        InitializeEntity_no2(c, mem);
                        c.V0 = mem.ReadU8(c.S0 + 25u);
                        mem.WriteU16(c.S0 + 86u, (ushort)0u);
                        mem.WriteU16(c.S0 + 60u, (ushort)0u);
                        c.V0 |= 4;
                        mem.WriteU8(c.S0 + 25u, (byte)c.V0);
                        break;

                    // Derives a source entity from the index n at offset 48: ((n*3) << 4 - n) << 2
                    // is 188*n, adding 376 gives 188*(n+2), and that is subtracted from S0. With n
                    // = 0 the source sits 376 bytes below this entity; with n = 1 it sits 564
                    // bytes below.
                    case 0x801C332Cu:
                        c.V1 = mem.ReadU16(c.S0 + 48u);
                        c.V0 = c.V1 << 1;
                        c.V0 += c.V1;
                        c.V0 <<= 4;
                        c.V0 -= c.V1;
                        c.V0 <<= 2;
                        c.V0 += 376u;
                        c.S1 = c.S0 - c.V0;
                        // The source's halfwords at 2 and 6 are copied into the same offsets here;
                        // the flight block later compares exactly these two fields against its
                        // target.
                        c.V0 = mem.ReadU16(c.S1 + 2u);
                        c.V1 = mem.ReadU16(c.S0 + 48u);
                        mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
                        c.A0 = mem.ReadU16(c.S1 + 6u);
                        c.V0 = 48;
                        mem.WriteU16(c.S0 + 60u, (ushort)0u);
                        mem.WriteU16(c.S0 + 86u, (ushort)0u);
                        mem.WriteU16(c.S0 + 46u, (ushort)0u);
                        // Offset 132 starts a countdown of 48 that the 0x801C3390 block
                        // decrements, and offsets 60, 86 and 46 start at 0; offset 46 is the
                        // sub-state the flight block advances.
                        mem.WriteU16(c.S0 + 132u, (ushort)c.V0);
                        // The byte at 128 starts at 128 when n is 0 and at 0 otherwise, half the
                        // byte range apart. It is the value the flight block passes through
                        // AdjustValueWithinThreshold_no2 and then SetEntityVelocityFromAngle_no2.
                        if (c.V1 == 0)
                        {
                            mem.WriteU16(c.S0 + 6u, (ushort)c.A0);
                        }
                        else
                        {
                            mem.WriteU16(c.S0 + 6u, (ushort)c.A0);
                            mem.WriteU8(c.S0 + 128u, (byte)0u);
                            break;
                        }

                        c.V0 = 128;
                        mem.WriteU8(c.S0 + 128u, (byte)c.V0);
                        break;

                    // Flight block: offset 60 is set to 1, MoveEntity_no2 runs, and the halfword
                    // at 30 grows by 256 per call, wrapping at 16 bits.
                    case 0x801C3390u:
                        c.S1 = 1u;
                        mem.WriteU16(c.S0 + 60u, (ushort)c.S1);
                        c.RA = 0x801C339C;
                        MoveEntity_no2(c, mem);
                        c.V0 = mem.ReadU16(c.S0 + 30u);
                        // Offset 132 is read signed. While it is nonzero it only counts down; once
                        // it is 0, offset 46 is set to 1, since S1 still holds 1. From a start of
                        // 48 that happens on the 49th call at the latest.
                        c.V1 = (uint)(short)mem.ReadU16(c.S0 + 132u);
                        c.V0 += 256u;
                        mem.WriteU16(c.S0 + 30u, (ushort)c.V0);
                        if (c.V1 != 0)
                        {
                            c.V0 = c.V1;
                            c.V0 -= 1u;
                            mem.WriteU16(c.S0 + 132u, (ushort)c.V0);
                        }
                        else
                        {
                            c.V0 = c.V1;
                            mem.WriteU16(c.S0 + 46u, (ushort)c.S1);
                        }

                        // Picks the target: V1 = S0 - 188*(n+1) with n at offset 48, then S1 = V1
                        // - 188*m with m at offset 46, so the target lies 188*(n+1+m) bytes below.
                        // With n = 0 it is 188 bytes below while m is 0 and 376 bytes below once m
                        // is 1, the same source the setup block copied from.
                        c.A0 = c.S0;
                        c.V0 = mem.ReadU16(c.S0 + 48u);
                        c.A1 = mem.ReadU16(c.S0 + 46u);
                        c.V1 = c.V0 << 1;
                        c.V1 += c.V0;
                        c.V1 <<= 4;
                        c.V1 -= c.V0;
                        c.V1 <<= 2;
                        c.V1 += 188u;
                        c.V1 = c.S0 - c.V1;
                        c.V0 = c.A1 << 1;
                        c.V0 += c.A1;
                        c.V0 <<= 4;
                        c.V0 -= c.A1;
                        c.V0 <<= 2;
                        c.S1 = c.V1 - c.V0;
                        c.A1 = c.S1;
                        c.RA = 0x801C340C;
                        // GetAngleBetweenEntitiesShifted_no2 gets this entity in A0 and the target
                        // in A1; only the low 16 bits of its result are kept, sign-extended into
                        // A2.
                        GetAngleBetweenEntitiesShifted_no2(c, mem);
                        c.V0 <<= 16;
                        c.A2 = (uint)(((int)c.V0) >> 16);
                        // The first argument is the byte at 46 plus 3, masked to a byte, so it is
                        // 3 while m is 0 and 4 after. A1 is the current byte at 128, and the
                        // result replaces that byte before SetEntityVelocityFromAngle_no2 reads it
                        // back with 48 as its second argument.
                        c.A0 = mem.ReadU8(c.S0 + 46u);
                        c.A1 = mem.ReadU8(c.S0 + 128u);
                        c.A0 += 3u;
                        c.A0 &= 255u;
                        c.RA = 0x801C3428;
                        AdjustValueWithinThreshold_no2(c, mem);
                        mem.WriteU8(c.S0 + 128u, (byte)c.V0);
                        c.A0 = mem.ReadU8(c.S0 + 128u);
                        c.A1 = 48u;
                        c.RA = 0x801C3438;
                        SetEntityVelocityFromAngle_no2(c, mem);
                        // Takes target minus this entity for the halfwords at 2 and at 6,
                        // sign-extends each difference to 16 bits and negates negative ones.
                        // Example: 100 minus 97 read the other way gives -3, which becomes 3.
                        c.V0 = mem.ReadU16(c.S1 + 2u);
                        c.A1 = mem.ReadU16(c.S0 + 2u);
                        c.V1 = mem.ReadU16(c.S1 + 6u);
                        c.A0 = mem.ReadU16(c.S0 + 6u);
                        c.V0 -= c.A1;
                        c.V1 -= c.A0;
                        c.V0 <<= 16;
                        c.V0 = (uint)(((int)c.V0) >> 16);
                        if ((int)c.V0 < 0)
                        {
                            c.V0 = 0u - c.V0;
                        }
                        c.V1 <<= 16;
                        c.V1 = (uint)(((int)c.V1) >> 16);
                        if ((int)c.V1 < 0)
                        {
                            c.V1 = 0u - c.V1;
                        }
                        c.V0 <<= 16;
                        c.V0 = (uint)(((int)c.V0) >> 16);
                        // Both absolute differences must be below 6 for the target to count as
                        // reached. PlaySfxPositional_no2 is then called with 1724, and offset 46
                        // advances by one.
                        c.V0 = ((int)c.V0 < 6) ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            c.V0 = c.V1 << 16;
                        }
                        else
                        {
                            c.V0 = c.V1 << 16;
                            c.V0 = (uint)(((int)c.V0) >> 16);
                            c.V0 = ((int)c.V0 < 6) ? 1u : 0u;
                            if (c.V0 != 0)
                            {
                                c.A0 = 1724u;
                                c.RA = 0x801C34A4;
                                PlaySfxPositional_no2(c, mem);
                                c.V0 = mem.ReadU16(c.S0 + 46u);
                                c.V0 += 1u;
                                mem.WriteU16(c.S0 + 46u, (ushort)c.V0);
                            }
                        }

                        // Offset 46 reaches 2 only through an arrival made after it was already 1,
                        // whether that 1 came from an earlier arrival or from the countdown. The
                        // step at 44 is then raised by one directly, without SetStep_no2.
                        c.V1 = mem.ReadU16(c.S0 + 46u);
                        c.V0 = 2u;
                        if (c.V1 != c.V0)
                        {
                            break;
                        }

                        c.V0 = mem.ReadU16(c.S0 + 44u);
                        c.V0 += 1u;
                        mem.WriteU16(c.S0 + 44u, (ushort)c.V0);
                        break;

                    // Sets offset 30 to 512 and clears offset 60; this block leaves the step at 44
                    // unchanged.
                    case 0x801C34D8u:
                        c.V0 = 512u;
                        mem.WriteU16(c.S0 + 60u, (ushort)0u);
                        mem.WriteU16(c.S0 + 30u, (ushort)c.V0);
                        break;

                    // Dispatcher.Call to 0x801BC39C gets two addresses 6016 bytes apart, which is
                    // 32 times the 188-byte spacing used above. Its V0 result is kept in S1, and a
                    // zero result skips the creation.
                    case 0x801C34E8u:
                        c.A0 = 2148007936u;                                 // Result = 80080000
                        c.A0 = unchecked(c.A0 - 10152u);                // Result = 8007D858
                        c.A1 = unchecked(c.A0 + 6016u);                 // Result = 8007EFD8
                        c.RA = 0x801C34F8;
                        Dispatcher.Call(c, mem, 0x801BC39C);
                        c.S1 = c.V0;
                        if (c.S1 == 0u)
                        {
                            c.A0 = 2u;
                        }
                        else
                        {
                            c.A0 = 2u;
                            c.A1 = c.S0;
                            c.A2 = c.S1;
                            c.RA = 0x801C3510;
                            // When nonzero, CreateEntityFromEntity_no2 gets 2, this entity and the
                            // new address, and the new entity's offset 48, the field the setup
                            // block reads as n, is set to 1.
                            CreateEntityFromEntity_no2(c, mem);
                            c.V0 = 1u;
                            mem.WriteU16(c.S1 + 48u, (ushort)c.V0);
                        }

                        // This entity is destroyed whether or not a new one was made.
                        c.A0 = c.S0;
                        c.RA = 0x801C3520;
                        DestroyEntity_no2(c, mem);
                        break;

                    // The labels from here on address the entity through S1 and use S0 as scratch.
                    // S1 is not loaded in this method before them, so they act on whatever address
                    // the caller left in S1. Here InitializeEntity_no2 gets the address in A0,
                    // halfwords 16 and 18 become 1 and 4, and SetStep_no2 gets the 2 loaded into
                    // A0 before those writes.
                    case 0x801C3D1Cu:
                        c.A0 = 2149056512u;                                 // Result = 80180000
                        c.A0 = unchecked(c.A0 + 2272u);                 // Result = 801808E0
                        c.RA = 0x801C3D2C;
                        InitializeEntity_no2(c, mem);
                        c.A0 = 2u;
                        c.V0 = 1u;
                        mem.WriteU16(c.S1 + 16u, (ushort)c.V0);
                        c.V0 = 4u;
                        mem.WriteU16(c.S1 + 18u, (ushort)c.V0);
                        c.RA = 0x801C3D44;
                        SetStep_no2(c, mem);
                        hitboxTail = true;
                        break;

                    // UnkCollisionFunc3_no2 gets the address built in A0; only bit 0 of its result
                    // is tested, and when it is set SetStep_no2 moves to step 1.
                    case 0x801C3D4Cu:
                        c.A0 = 2149056512u;                                 // Result = 80180000
                        c.A0 = unchecked(c.A0 + 6948u);                 // Result = 80181B24
                        c.RA = 0x801C3D5C;
                        UnkCollisionFunc3_no2(c, mem);
                        c.V0 = c.V0 & 1u;
                        if (c.V0 != 0)
                        {
                            c.A0 = 1u;
                            c.RA = 0x801C3FE8;
                            SetStep_no2(c, mem);
                        }

                        hitboxTail = true;
                        break;

                    // The first call, seen as offset 46 being 0, sets the timer at 128 to 128 and
                    // raises offset 46 to 1 so that this setup runs once.
                    case 0x801C3D70u:
                        c.V0 = mem.ReadU16(c.S1 + 46u);
                        if (c.V0 != 0)
                        {
                            c.V1 = 128u;
                        }
                        else
                        {
                            c.V1 = 128u;
                            c.V0 = mem.ReadU16(c.S1 + 46u);
                            mem.WriteU16(c.S1 + 128u, (ushort)c.V1);
                            c.V0 += 1u;
                            mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
                        }

                        // Dispatcher.Call to 0x801BBC5C takes an address in A0 and the entity in
                        // A1; this block ignores its return value, while the later blocks test
                        // theirs.
                        c.A0 = 2149056512u;                                 // Result = 80180000
                        c.A0 = unchecked(c.A0 + 6972u);                 // Result = 80181B3C
                        c.A1 = c.S1;
                        c.RA = 0x801C3DA0;
                        Dispatcher.Call(c, mem, 0x801BBC5C);
                        c.A0 = 2149056512u;
                        c.A0 = unchecked(c.A0 + 6964u);
                        c.RA = 0x801C3DB0;
                        UnkCollisionFunc2_no2(c, mem);
                        // Offset 20 chooses the sign of the 32-bit word at 8: 0x6000 when offset
                        // 20 is nonzero, and 0xFFFFA000, which is -0x6000, when it is zero.
                        c.V0 = mem.ReadU16(c.S1 + 20u);
                        if (c.V0 != 0)
                        {
                            c.V0 = 24576u;                                  // Result = 00006000
                        }
                        else
                        {
                            c.V0 = 24576u;                                  // Result = 00006000
                            c.V0 = 4294942720u;                             // Result = FFFFA000
                        }

                        mem.WriteU32(c.S1 + 8u, c.V0);
                        // Offset 128 drops by one per call. When its low 16 bits reach 0 it is
                        // reloaded with 128 and bit 0 of offset 20 flips, so the sign chosen above
                        // reverses once every 128 calls.
                        c.V0 = mem.ReadU16(c.S1 + 128u);
                        c.V0 -= 1u;
                        mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
                        c.V0 <<= 16;
                        if (c.V0 != 0)
                        {
                            c.V1 = 128u;
                        }
                        else
                        {
                            c.V1 = 128u;
                            c.V0 = mem.ReadU16(c.S1 + 20u);
                            mem.WriteU16(c.S1 + 128u, (ushort)c.V1);
                            c.V0 ^= 1u;
                            mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
                        }

                        // Only when the low six bits of the result of 0x801B8714 are all zero, one
                        // value in 64, does the block try to get a slot from 0x801BC39C.
                        c.RA = 0x801C3DFC;
                        Dispatcher.Call(c, mem, 0x801B8714);
                        c.V0 = c.V0 & 63u;
                        if (c.V0 == 0)
                        {
                            c.A0 = 2148007936u;                             // Result = 80080000
                            c.A0 = unchecked(c.A0 - 10152u);            // Result = 8007D858
                            c.A1 = unchecked(c.A0 + 6016u);             // Result = 8007EFD8
                            c.RA = 0x801C3E18;
                            // A nonzero slot becomes entity 46 made from this one. Its halfword at
                            // 2 moves 16 up when offset 20 is nonzero and 16 down when it is zero,
                            // and its halfword at 6 moves 12 up.
                            Dispatcher.Call(c, mem, 0x801BC39C);
                            c.S0 = c.V0;
                            if (c.S0 == 0u)
                            {
                                c.A0 = 46u;
                            }
                            else
                            {
                                c.A0 = 46u;
                                c.A1 = c.S1;
                                c.A2 = c.S0;
                                c.RA = 0x801C3E30;
                                CreateEntityFromEntity_no2(c, mem);
                                c.V0 = mem.ReadU16(c.S1 + 20u);
                                if (c.V0 != 0)
                                {
                                    c.V0 = mem.ReadU16(c.S0 + 2u);
                                    c.V0 += 16u;
                                }
                                else
                                {
                                    c.V0 = mem.ReadU16(c.S0 + 2u);
                                    c.V0 -= 16u;
                                }

                                mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
                                c.V0 = mem.ReadU16(c.S0 + 6u);
                                c.V0 += 12u;
                                mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                            }
                        }

                        // Bit 0 of GetSideToPlayer_no2 is compared with the halfword at
                        // 0x800733EC. When they match and GetDistanceToPlayerX_no2 returns a
                        // signed value below 128, offset 20 takes the opposite bit and SetStep_no2
                        // moves to step 3.
                        c.RA = 0x801C3E74;
                        GetSideToPlayer_no2(c, mem);
                        c.V1 = 2147942400u;                                 // Result = 80070000
                        c.V1 = mem.ReadU16(c.V1 + 13292u);
                        c.S0 = c.V0 & 1u;
                        if (c.V1 == c.S0)
                        {
                            c.RA = 0x801C3E90;
                            GetDistanceToPlayerX_no2(c, mem);
                            c.V0 = ((int)c.V0 < 128) ? 1u : 0u;
                            if (c.V0 == 0)
                            {
                                c.V0 = c.S0 ^ 1u;
                            }
                            else
                            {
                                c.V0 = c.S0 ^ 1u;
                                mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
                                c.A0 = 3u;
                                c.RA = 0x801C3EA8;
                                SetStep_no2(c, mem);
                            }
                        }

                        hitboxTail = true;
                        break;

                    // When 0x801BBC5C returns 0 here, offset 20 is set to the inverse of bit 0
                    // from GetSideToPlayer_no2 before the word at 8 is chosen from it.
                    case 0x801C3EB0u:
                        c.A0 = 2149056512u;                                 // Result = 80180000
                        c.A0 = unchecked(c.A0 + 7116u);                 // Result = 80181BCC
                        c.A1 = c.S1;
                        c.RA = 0x801C3EC0;
                        Dispatcher.Call(c, mem, 0x801BBC5C);
                        if (c.V0 == 0)
                        {
                            c.RA = 0x801C3ED0;
                            GetSideToPlayer_no2(c, mem);
                            c.V0 = c.V0 & 1u;
                            c.V0 = c.V0 ^ 1u;
                            mem.WriteU16(c.S1 + 20u, (ushort)c.V0);
                        }

                        c.A0 = 2149056512u;                                 // Result = 80180000
                        c.A0 = unchecked(c.A0 + 6964u);                 // Result = 80181B34
                        c.RA = 0x801C3EEC;
                        UnkCollisionFunc2_no2(c, mem);
                        // The word at 8 becomes 0xC000, or 0xFFFF0000 | 0x4000 = 0xFFFF4000, which
                        // is -0xC000. That is twice the magnitude used by the 0x801C3D70 block.
                        c.V0 = mem.ReadU16(c.S1 + 20u);
                        if (c.V0 != 0)
                        {
                            c.V0 = 49152u;                                  // Result = 0000C000
                        }
                        else
                        {
                            c.V0 = 49152u;                                  // Result = 0000C000
                            c.V0 = 4294901760u;                             // Result = FFFF0000
                            c.V0 |= 16384u;
                        }

                        mem.WriteU32(c.S1 + 8u, c.V0);
                        // Same one-in-64 attempt to make entity 46 as above, but the halfword at 2
                        // is moved by 18 instead of 16.
                        c.RA = 0x801C3F0C;
                        Dispatcher.Call(c, mem, 0x801B8714);
                        c.V0 = c.V0 & 63u;
                        if (c.V0 == 0)
                        {
                            c.A0 = 2148007936u;                             // Result = 80080000
                            c.A0 = unchecked(c.A0 - 10152u);            // Result = 8007D858
                            c.A1 = unchecked(c.A0 + 6016u);             // Result = 8007EFD8
                            c.RA = 0x801C3F28;
                            Dispatcher.Call(c, mem, 0x801BC39C);
                            c.S0 = c.V0;
                            if (c.S0 == 0u)
                            {
                                c.A0 = 46u;
                            }
                            else
                            {
                                c.A0 = 46u;
                                c.A1 = c.S1;
                                c.A2 = c.S0;
                                c.RA = 0x801C3F40;
                                CreateEntityFromEntity_no2(c, mem);
                                c.V0 = mem.ReadU16(c.S1 + 20u);
                                if (c.V0 != 0)
                                {
                                    c.V0 = mem.ReadU16(c.S0 + 2u);
                                    c.V0 += 18u;
                                }
                                else
                                {
                                    c.V0 = mem.ReadU16(c.S0 + 2u);
                                    c.V0 -= 18u;
                                }

                                mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
                                c.V0 = mem.ReadU16(c.S0 + 6u);
                                c.V0 += 12u;
                                mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                            }
                        }

                        // A signed result below 40 from GetDistanceToPlayerX_no2 moves to step 4.
                        c.RA = 0x801C3F84;
                        GetDistanceToPlayerX_no2(c, mem);
                        c.V0 = ((int)c.V0 < 40) ? 1u : 0u;
                        if (c.V0 != 0)
                        {
                            c.A0 = 4u;
                            c.RA = 0x801C3F98;
                            SetStep_no2(c, mem);
                        }

                        hitboxTail = true;
                        break;

                    // The 0x801BBC5C result is kept in S0. If bit 7 is set and offset 80 equals
                    // 10, PlaySfxPositional_no2 is called with 1547. A result of exactly 0 moves
                    // to step 1.
                    case 0x801C3FA0u:
                        c.A0 = 2149056512u;                                 // Result = 80180000
                        c.A0 = unchecked(c.A0 + 6988u);                 // Result = 80181B4C
                        c.A1 = c.S1;
                        c.RA = 0x801C3FB0;
                        Dispatcher.Call(c, mem, 0x801BBC5C);
                        c.S0 = c.V0;
                        c.V0 = c.S0 & 128u;
                        if (c.V0 == 0)
                        {
                            c.V0 = 10u;
                        }
                        else
                        {
                            c.V0 = 10u;
                            c.V1 = mem.ReadU16(c.S1 + 80u);
                            if (c.V1 == c.V0)
                            {
                                c.A0 = 1547u;
                                c.RA = 0x801C3FD8;
                                PlaySfxPositional_no2(c, mem);
                            }
                        }

                        if (c.S0 == 0)
                        {
                            c.A0 = 1u;
                            c.RA = 0x801C3FE8;
                            SetStep_no2(c, mem);
                        }

                        hitboxTail = true;
                        break;

                    // Offset 46 guards a one-time attempt to make entity 47, whose offset 20 gets
                    // bit 0 of GetSideToPlayer_no2. Offset 46 is raised even when no slot was
                    // found, so the attempt is not repeated.
                    case 0x801C3FF0u:
                        c.V0 = mem.ReadU16(c.S1 + 46u);
                        if (c.V0 == 0)
                        {
                            c.A0 = 2148007936u;                             // Result = 80080000
                            c.A0 = unchecked(c.A0 - 10152u);            // Result = 8007D858
                            c.A1 = unchecked(c.A0 + 6016u);             // Result = 8007EFD8
                            c.RA = 0x801C4010;
                            Dispatcher.Call(c, mem, 0x801BC39C);
                            c.S0 = c.V0;
                            if (c.S0 == 0u)
                            {
                                c.A0 = 47u;
                            }
                            else
                            {
                                c.A0 = 47u;
                                c.A1 = c.S1;
                                c.A2 = c.S0;
                                c.RA = 0x801C4028;
                                CreateEntityFromEntity_no2(c, mem);
                                c.RA = 0x801C4030;
                                GetSideToPlayer_no2(c, mem);
                                c.V0 = c.V0 & 1u;
                                mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                            }

                            c.V0 = mem.ReadU16(c.S1 + 46u);
                            c.V0 += 1u;
                            mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
                        }

                        // When 0x801BBC5C returns 0 the block calls SetStep_no2 with 1 and then
                        // raises offset 46 once more, after SetStep_no2 has run.
                        c.A0 = 2149056512u;                                 // Result = 80180000
                        c.A0 = unchecked(c.A0 + 7024u);                 // Result = 80181B70
                        c.A1 = c.S1;
                        c.RA = 0x801C4058;
                        Dispatcher.Call(c, mem, 0x801BBC5C);
                        if (c.V0 == 0)
                        {
                            c.A0 = 1u;
                            c.RA = 0x801C4068;
                            SetStep_no2(c, mem);
                            c.V0 = mem.ReadU16(c.S1 + 46u);
                            c.V0 += 1u;
                            mem.WriteU16(c.S1 + 46u, (ushort)c.V0);
                        }

                        hitboxTail = true;
                        break;

                    // On the first call only, a function whose address is the word at 0x8003C7B8
                    // is called through the dispatcher with 4 and 20. Its result, sign-extended
                    // from 16 bits, is used below as an index.
                    case 0x801C407Cu:
                        c.V0 = mem.ReadU16(c.S1 + 46u);
                        if (c.V0 != 0)
                        {
                            c.A0 = 4u;
                        }
                        else
                        {
                            c.A0 = 4u;
                            c.V0 = 2147745792u;                             // Result = 80040000
                            c.V0 = mem.ReadU32(c.V0 - 14408u);
                            c.A1 = 20u;
                            c.RA = 0x801C40A0;
                            Dispatcher.Call(c, mem, c.V0);
                            c.V0 <<= 16;
                            c.A1 = (uint)(((int)c.V0) >> 16);
                            c.V0 = uint.MaxValue;
                            // An index of -1 destroys the entity at once and leaves through the
                            // 32-byte ending with the hitbox writes skipped.
                            if (c.A1 != c.V0)
                            {
                                c.V0 = c.A1 << 1;
                            }
                            else
                            {
                                c.V0 = c.A1 << 1;
                                c.A0 = c.S1;
                                c.RA = 0x801C40BC;
                                DestroyEntity_no2(c, mem);
                                hitboxTail = true;
                                skipHitbox = true;
                                break;
                            }

                            // Otherwise the index i selects a 52-byte record: ((i*2 + i) << 2 + i)
                            // << 2 is 52*i, added to 0x80086FEC, so index 2 gives 0x80087054.
                            c.V0 += c.A1;
                            c.V0 <<= 2;
                            c.V0 += c.A1;
                            c.V0 <<= 2;
                            c.V1 = 2148007936u;                             // Result = 80080000
                            c.V1 += 28652u;                                 // Result = 80086FEC
                            c.S0 = c.V0 + c.V1;
                            c.A0 = mem.ReadU16(c.S1 + 46u);
                            c.V0 = mem.ReadU32(c.S1 + 52u);
                            c.V1 = 8388608u;
                            // The index is stored at 100 and the record address at 124. Bit
                            // 0x800000 is set in the word at 52, and offset 46 is raised so this
                            // setup is skipped later. The chain walks below run only while that
                            // bit is set.
                            mem.WriteU32(c.S1 + 100u, c.A1);
                            mem.WriteU32(c.S1 + 124u, c.S0);
                            c.A0 += 1u;
                            c.V0 |= c.V1;
                            mem.WriteU32(c.S1 + 52u, c.V0);
                            mem.WriteU16(c.S1 + 46u, (ushort)c.A0);
                        }

                        // While the unsigned halfword at 80 is below 13, each call clears offset
                        // 128. When the low three bits of the word at 0x8003C998 are 0, it calls
                        // PlaySfxPositional_no2 with 1865, tries to make entity 47 and flips bit 0
                        // of byte 132, even if no slot was found.
                        c.V0 = mem.ReadU16(c.S1 + 80u);
                        c.V0 = (c.V0 < 13u) ? 1u : 0u;
                        if (c.V0 != 0)
                        {
                            c.V0 = 2147745792u;                             // Result = 80040000
                            c.V0 = mem.ReadU32(c.V0 - 13928u);
                            c.V0 &= 7u;
                            if (c.V0 == 0)
                            {
                                c.A0 = 1865u;
                                c.RA = 0x801C4138;
                                PlaySfxPositional_no2(c, mem);
                                c.A0 = 2148007936u;                         // Result = 80080000
                                c.A0 = unchecked(c.A0 - 10152u);        // Result = 8007D858
                                c.A1 = unchecked(c.A0 + 6016u);         // Result = 8007EFD8
                                c.RA = 0x801C4148;
                                Dispatcher.Call(c, mem, 0x801BC39C);
                                c.S0 = c.V0;
                                if (c.S0 == 0u)
                                {
                                    c.A0 = 47u;
                                }
                                else
                                {
                                    c.A0 = 47u;
                                    c.A1 = c.S1;
                                    c.A2 = c.S0;
                                    c.RA = 0x801C4160;
                                    CreateEntityFromEntity_no2(c, mem);
                                    // The new entity's offset 20 takes byte 132 of this one; its
                                    // halfword at 2 moves 4 down when this entity's offset 20 is
                                    // nonzero and 4 up otherwise, and its halfword at 6 moves 4
                                    // up.
                                    c.V0 = mem.ReadU8(c.S1 + 132u);
                                    mem.WriteU16(c.S0 + 20u, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.S1 + 20u);
                                    if (c.V0 != 0)
                                    {
                                        c.V0 = mem.ReadU16(c.S0 + 2u);
                                        c.V0 -= 4u;
                                    }
                                    else
                                    {
                                        c.V0 = mem.ReadU16(c.S0 + 2u);
                                        c.V0 += 4u;
                                    }

                                    mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
                                    c.V0 = mem.ReadU16(c.S0 + 6u);
                                    c.V0 += 4u;
                                    mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                                }

                                c.V0 = mem.ReadU8(c.S1 + 132u);
                                c.V0 ^= 1u;
                                mem.WriteU8(c.S1 + 132u, (byte)c.V0);
                            }

                            mem.WriteU16(c.S1 + 128u, (ushort)0u);
                        }
                        else
                        {
                            // From 13 on, offset 128 counts up once per call; the 1865 call to
                            // PlaySfxPositional_no2 happens only when it reads 0, the first call
                            // after the branch above last cleared it.
                            c.V0 = (uint)(short)mem.ReadU16(c.S1 + 128u);
                            if (c.V0 == 0)
                            {
                                c.A0 = 1865u;
                                c.RA = 0x801C41D8;
                                PlaySfxPositional_no2(c, mem);
                            }

                            c.V0 = mem.ReadU16(c.S1 + 128u);
                            c.V1 = 2147745792u;                             // Result = 80040000
                            c.V1 = mem.ReadU32(c.V1 - 13928u);
                            c.V0 += 1u;
                            c.V1 &= 3u;
                            // When the low two bits of the word at 0x8003C998 are 0,
                            // FindFirstUnkPrim2_no2 gets the record address at 124 and 2. A
                            // nonzero result goes to UnkPolyFunc2_no2, then byte 132 is written at
                            // offset 40 of the address held in that result's first word. Byte 132
                            // flips on each such call either way.
                            if (c.V1 != 0)
                            {
                                mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
                            }
                            else
                            {
                                mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
                                c.A0 = mem.ReadU32(c.S1 + 124u);
                                c.A1 = 2u;
                                c.RA = 0x801C4200;
                                FindFirstUnkPrim2_no2(c, mem);
                                c.S0 = c.V0;
                                if (c.S0 != 0)
                                {
                                    c.A0 = c.S0;
                                    c.RA = 0x801C4214;
                                    UnkPolyFunc2_no2(c, mem);
                                    c.V1 = mem.ReadU32(c.S0);
                                    c.V0 = mem.ReadU8(c.S1 + 132u);
                                    mem.WriteU8(c.V1 + 40u, (byte)c.V0);
                                }

                                c.V0 = mem.ReadU8(c.S1 + 132u);
                                c.V0 ^= 1u;
                                mem.WriteU8(c.S1 + 132u, (byte)c.V0);
                            }
                        }

                        // With bit 0x800000 of offset 52 set, the chain starting at the address
                        // stored at 124 is followed through each node's first word until a zero
                        // link. Each node whose byte at 43 has the value-8 bit set is passed to
                        // func_801C53AC_no2, and Interrupts.Poll runs on every pass.
                        c.V0 = mem.ReadU32(c.S1 + 52u);
                        c.V1 = 8388608u;
                        c.V0 &= c.V1;
                        if (c.V0 != 0)
                        {
                            c.S0 = mem.ReadU32(c.S1 + 124u);
                            if (c.S0 != 0)
                            {
                                do
                                {
                                    Interrupts.Poll(c, mem);
                                    c.V0 = mem.ReadU8(c.S0 + 43u);
                                    c.V0 &= 8u;
                                    if (c.V0 != 0)
                                    {
                                        c.A0 = c.S0;
                                        c.RA = 0x801C4274;
                                        func_801C53AC_no2(c, mem);
                                    }
                                    c.S0 = mem.ReadU32(c.S0);
                                } while (c.S0 != 0);
                            }
                        }

                        // When 0x801BBC5C returns 0, entity 2 is made with offset 48 set to 2 and
                        // 16 added to its halfword at 6. Its halfword at 2 moves 8 down when
                        // offset 20 is nonzero and 8 up otherwise. Then offset 128 becomes 64,
                        // offset 86 is cleared, PlaySfxPositional_no2 gets 1683, and the step at
                        // 44 is raised directly.
                        c.A0 = 2149056512u;                                 // Result = 80180000
                        c.A0 = unchecked(c.A0 + 7044u);                 // Result = 80181B84
                        c.A1 = c.S1;
                        c.RA = 0x801C4294;
                        Dispatcher.Call(c, mem, 0x801BBC5C);
                        if (c.V0 == 0)
                        {
                            c.A0 = 2148007936u;                             // Result = 80080000
                            c.A0 = unchecked(c.A0 - 10152u);            // Result = 8007D858
                            c.A1 = unchecked(c.A0 + 6016u);             // Result = 8007EFD8
                            c.RA = 0x801C42AC;
                            Dispatcher.Call(c, mem, 0x801BC39C);
                            c.S0 = c.V0;
                            if (c.S0 == 0u)
                            {
                                c.A0 = 2u;
                            }
                            else
                            {
                                c.A0 = 2u;
                                c.A1 = c.S1;
                                c.A2 = c.S0;
                                c.RA = 0x801C42C4;
                                CreateEntityFromEntity_no2(c, mem);
                                c.V0 = mem.ReadU16(c.S0 + 6u);
                                c.V1 = 2u;
                                mem.WriteU16(c.S0 + 48u, (ushort)c.V1);
                                c.V0 += 16u;
                                mem.WriteU16(c.S0 + 6u, (ushort)c.V0);
                                c.V0 = mem.ReadU16(c.S1 + 20u);
                                if (c.V0 != 0)
                                {
                                    c.V0 = mem.ReadU16(c.S0 + 2u);
                                    c.V0 -= 8u;
                                }
                                else
                                {
                                    c.V0 = mem.ReadU16(c.S0 + 2u);
                                    c.V0 += 8u;
                                }

                                mem.WriteU16(c.S0 + 2u, (ushort)c.V0);
                            }

                            c.A0 = 1683u;
                            c.V0 = 64u;
                            mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
                            mem.WriteU16(c.S1 + 86u, (ushort)0u);
                            c.RA = 0x801C4318;
                            PlaySfxPositional_no2(c, mem);
                            c.V0 = mem.ReadU16(c.S1 + 44u);
                            c.V0 += 1u;
                            mem.WriteU16(c.S1 + 44u, (ushort)c.V0);
                        }

                        hitboxTail = true;
                        break;

                    // Walks the same chain while bit 0x800000 is set, then counts offset 128 down.
                    // From the 64 stored by the 0x801C407C block, the 64th call reaches 0 and
                    // destroys the entity.
                    case 0x801C432Cu:
                        c.V0 = mem.ReadU32(c.S1 + 52u);
                        c.V1 = 8388608u;
                        c.V0 &= c.V1;
                        if (c.V0 != 0)
                        {
                            c.S0 = mem.ReadU32(c.S1 + 124u);
                            if (c.S0 != 0)
                            {
                                do
                                {
                                    Interrupts.Poll(c, mem);
                                    c.V0 = mem.ReadU8(c.S0 + 43u);
                                    c.V0 &= 8u;
                                    if (c.V0 != 0)
                                    {
                                        c.A0 = c.S0;
                                        c.RA = 0x801C436C;
                                        func_801C53AC_no2(c, mem);
                                    }
                                    c.S0 = mem.ReadU32(c.S0);
                                } while (c.S0 != 0);
                            }
                        }

                        c.V0 = mem.ReadU16(c.S1 + 128u);
                        c.V0 -= 1u;
                        mem.WriteU16(c.S1 + 128u, (ushort)c.V0);
                        c.V0 <<= 16;
                        if (c.V0 == 0)
                        {
                            c.A0 = c.S1;
                            c.RA = 0x801C43A0;
                            DestroyEntity_no2(c, mem);
                        }

                        hitboxTail = true;
                        break;

                    // This label does nothing but run the hitbox ending.
                    case 0x801C43A0u:
                        hitboxTail = true;
                        break;

                    // A table entry matching no label is called through Dispatcher.Call, and the
                    // method returns at once, skipping both register-restore endings.
                    default:
                        Dispatcher.Call(c, mem, c.V0);
                        return;
                }

                if (hitboxTail)
                {
                    if (!skipHitbox)
                    {
                        // (offset 86 - 11) < 2 as unsigned holds only for 11 and 12; a smaller
                        // value wraps, so 10 gives 0xFFFFFFFF. For 11 and 12, bytes 70 and 71
                        // become 18 and 12 and halfwords 16 and 18 become 0xFFF4, which is -12.
                        // Otherwise they become 4, 22, 1 and 4.
                        c.V0 = mem.ReadU16(c.S1 + 86u);
                        c.V0 -= 11u;
                        c.V0 = (c.V0 < 2u) ? 1u : 0u;
                        if (c.V0 == 0)
                        {
                            c.V0 = 18u;
                            c.V0 = 4u;
                            mem.WriteU8(c.S1 + 70u, (byte)c.V0);
                            c.V0 = 22u;
                            mem.WriteU8(c.S1 + 71u, (byte)c.V0);
                            c.V0 = 1u;
                            mem.WriteU16(c.S1 + 16u, (ushort)c.V0);
                            c.V0 = 4u;
                        }
                        else
                        {
                            c.V0 = 18u;
                            mem.WriteU8(c.S1 + 70u, (byte)c.V0);
                            c.V0 = 12u;
                            mem.WriteU8(c.S1 + 71u, (byte)c.V0);
                            c.V0 = 4294967284u;
                            mem.WriteU16(c.S1 + 16u, (ushort)c.V0);
                        }

                        mem.WriteU16(c.S1 + 18u, (ushort)c.V0);
                    }

                    // Blocks that set hitboxTail return from here with RA, S1 and S0 read from
                    // offsets 24, 20 and 16 and SP raised by 32, so the final restore below does
                    // not run for them.
                    c.RA = mem.ReadU32(c.SP + 24u);
                    c.S1 = mem.ReadU32(c.SP + 20u);
                    c.S0 = mem.ReadU32(c.SP + 16u);
                    c.SP = c.SP + 32u;
                    return;
                }
            }

            // Reached for steps of 5 and above and for the first five labels, which break without
            // setting hitboxTail; this restores the registers saved by the prologue and releases
            // the 40-byte frame.
            c.RA = mem.ReadU32(c.SP + 32u);
            c.S1 = mem.ReadU32(c.SP + 28u);
            c.S0 = mem.ReadU32(c.SP + 24u);
            c.SP = c.SP + 40u;
        }
    }
}
