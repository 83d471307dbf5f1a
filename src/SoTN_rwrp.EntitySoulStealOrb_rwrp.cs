/*
 * Three entity update routines run on a register context c and memory m, each taking the entity's
 * address in A0, saving the callee-saved registers it uses in a stack frame and restoring them on
 * every exit path. The two longer routines switch on the halfword at entity offset 44. On step 0
 * they get a slot index from an indirect call through a function pointer read from memory, destroy
 * the entity if that call returns -1, and otherwise keep the index at offset 100 and address
 * 52-byte records from it. On step 1 they advance counters, move the entity and rewrite those
 * records. EntityRoomForeground_rwrp picks a 20-byte table entry by the halfword at offset 48,
 * seeds the entity from it once, and animates it on every call.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_rwrp
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySoulStealOrb_rwrp(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // The 32-byte frame holds S0, S1 and RA, which are read back at L3 before returning, so
        // every branch below must end at L3.
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 24u, c.RA);
        a.WriteU32(c.SP + 16u, c.S0);
        // The halfword at offset 44 selects the work: 0 runs the setup below, 1 jumps to L0, and
        // any other value returns at once. V1 is set to 16 on the nonzero paths because L0
        // compares its counter with it.
        c.V1 = a.ReadU16(c.S1 + 44u);
        if (c.V1 == 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            if (c.V1 == c.V0)
            {
                c.V1 = 16u;
                goto L0;
            }
            c.V1 = 16u;
            goto L3;
        }
        c.A0 = 4u;
        // The target is a word read from memory, called with A0 = 4 and A1 = 1. The result is
        // taken as a signed 16-bit index, and -1 jumps to L1, which destroys the entity.
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14408u);
        c.A1 = 1u;
        c.RA = 2149139932u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S0 = (uint) ((int) (c.V0) >> 16);
        c.V0 = uint.MaxValue;
        if (c.S0 == c.V0)
        {
            goto L1;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1100u;
        c.RA = 2149139968u;
        InitializeEntity_rwrp(c, m);
        c.A0 = c.S1;
        c.A1 = 2147942400u;
        c.A1 = c.A1 + 13272u;
        // These shifts and adds compute 52 times the index: 3i, then 12i, then 13i, then 52i. For
        // index 2 the record is 104 bytes past the base, and 8 goes into its halfword at 28702.
        c.V0 = c.S0 << 1;
        c.V0 = c.V0 + c.S0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S0;
        c.V0 = c.V0 << 2;
        c.V1 = 8u;
        c.At = 2148007936u;
        c.At = c.At + c.V0;
        a.WriteU16(c.At + 28702u, (ushort) c.V1);
        c.V0 = a.ReadU32(c.S1 + 52u);
        c.V1 = 8388608u;
        // The index is kept at offset 100 so that step 1 can find the same record again.
        a.WriteU32(c.S1 + 100u, c.S0);
        a.WriteU16(c.S1 + 84u, (ushort) 0);
        c.V0 = c.V0 | c.V1;
        a.WriteU32(c.S1 + 52u, c.V0);
        c.RA = 2149140044u;
        // The angle from this entity to the one at 13272 stays in S0 across the Random calls
        // below.
        GetAngleBetweenEntities_rwrp(c, m);
        c.S0 = c.V0;
        c.V1 = (uint) (short) a.ReadU16(c.S1 + 6u);
        c.A0 = 2147942400u;
        c.A0 = (uint) (short) a.ReadU16(c.A0 + 13274u);
        // A2 is 1 when the signed halfword at offset 6 is below 113, and V1 is 1 when the halfword
        // at offset 2 is below the halfword at 13274. A1 ends as A2 when V1 is 1 and as A2 ^ 1
        // otherwise, which chooses whether a table value is subtracted from or added to the angle.
        c.A2 = (int) (c.V1) < 113 ? 1u : 0u;
        c.V1 = (uint) (short) a.ReadU16(c.S1 + 2u);
        c.V1 = (int) (c.V1) < (int) (c.A0) ? 1u : 0u;
        if (c.V1 == 0u)
        {
            c.A1 = c.A2 ^ 1u;
        }
        else
        {
            c.A1 = c.A2 ^ 1u;
            c.A1 = c.A2;
        }
        c.V0 = c.A1 & 65535u;
        if (c.V0 != 0u)
        {
            c.RA = 2149140108u;
            Random_rwrp(c, m);
            // Random & 7 picks one of eight halfwords at 4256, and doubling it gives the byte
            // offset. A roll of 5 reads the halfword 10 bytes in.
            c.V0 = c.V0 & 7u;
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU16(c.At + 4256u);
            c.V0 = c.S0 - c.V0;
        }
        else
        {
            c.RA = 2149140144u;
            Random_rwrp(c, m);
            c.V0 = c.V0 & 7u;
            c.V0 = c.V0 << 1;
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.V0 = a.ReadU16(c.At + 4256u);
            c.V0 = c.V0 + c.S0;
        }
        // Offset 124 keeps the heading, 128 starts at 1024 and 126 at 0, and step 1 grows both.
        // Offset 60 is cleared here and set only when the counter at 130 reaches 16.
        a.WriteU16(c.S1 + 124u, (ushort) c.V0);
        c.V0 = 1024u;
        a.WriteU16(c.S1 + 128u, (ushort) c.V0);
        a.WriteU16(c.S1 + 126u, (ushort) 0);
        a.WriteU16(c.S1 + 60u, (ushort) 0);
        goto L3;
        L0:
        c.V0 = a.ReadU16(c.S1 + 130u);
        c.V0 = c.V0 + 1u;
        a.WriteU16(c.S1 + 130u, (ushort) c.V0);
        c.V0 = c.V0 << 16;
        c.V0 = (uint) ((int) (c.V0) >> 16);
        if (c.V0 != c.V1)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            a.WriteU16(c.S1 + 60u, (ushort) c.V0);
        }
        // A nonzero byte at 72 ends the entity. If the halfword at 12150 is still zero, it becomes
        // 1 and the halfword at 12152 becomes 8. In either case control falls into L1 and the
        // entity is destroyed.
        c.V0 = a.ReadU8(c.S1 + 72u);
        if (c.V0 == 0u)
        {
            goto L2;
        }
        c.V1 = 2147942400u;
        c.V1 = c.V1 + 12150u;
        c.V0 = a.ReadU16(c.V1);
        if (c.V0 != 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            a.WriteU16(c.V1, (ushort) c.V0);
            c.V0 = 8u;
            c.At = 2147942400u;
            a.WriteU16(c.At + 12152u, (ushort) c.V0);
        }
        L1:
        c.A0 = c.S1;
        c.RA = 2149140296u;
        DestroyEntity_rwrp(c, m);
        goto L3;
        L2:
        c.V0 = (uint) (short) a.ReadU16(c.S1 + 26u);
        c.V0 = (int) (c.V0) < 256 ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU16(c.S1 + 28u);
            c.V0 = c.V0 + 16u;
            a.WriteU16(c.S1 + 28u, (ushort) c.V0);
            a.WriteU16(c.S1 + 26u, (ushort) c.V0);
        }
        // Offset 126 climbs by 2 until it reaches 512, and offset 128 climbs by 4 until it reaches
        // 2048. From the step 0 values of 0 and 1024, each limit takes 256 calls.
        c.V0 = a.ReadU16(c.S1 + 126u);
        c.V0 = c.V0 < 512u ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU16(c.S1 + 126u);
            c.V0 = c.V0 + 2u;
            a.WriteU16(c.S1 + 126u, (ushort) c.V0);
        }
        c.V0 = a.ReadU16(c.S1 + 128u);
        c.V0 = c.V0 < 2048u ? 1u : 0u;
        if (c.V0 != 0u)
        {
            c.V0 = a.ReadU16(c.S1 + 128u);
            c.V0 = c.V0 + 4u;
            a.WriteU16(c.S1 + 128u, (ushort) c.V0);
        }
        c.A1 = 2147942400u;
        c.A1 = c.A1 + 13272u;
        c.A0 = c.S1;
        c.RA = 2149140432u;
        GetAngleBetweenEntities_rwrp(c, m);
        // GetNormalizedAngle gets the value at 126, the current heading at 124 and the fresh angle
        // to the entity at 13272. Its result replaces the heading and, together with the value at
        // 128, is passed to UnkEntityFunc0_rwrp before MoveEntity_rwrp.
        c.A0 = a.ReadU16(c.S1 + 126u);
        c.A1 = a.ReadU16(c.S1 + 124u);
        c.A2 = c.V0 & 65535u;
        c.RA = 2149140448u;
        GetNormalizedAngle_rwrp(c, m);
        c.A1 = a.ReadU16(c.S1 + 128u);
        c.A0 = c.V0 & 65535u;
        a.WriteU16(c.S1 + 124u, (ushort) c.V0);
        c.RA = 2149140464u;
        UnkEntityFunc0_rwrp(c, m);
        c.A0 = c.S1;
        c.RA = 2149140472u;
        MoveEntity_rwrp(c, m);
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 4368u;
        // The record address is recomputed as 52 times the stored index, but from base 28652,
        // which is 50 bytes below the field step 0 wrote. The halfword at +50 cleared further down
        // is therefore the one step 0 set to 8.
        c.V1 = a.ReadU32(c.S1 + 100u);
        c.A1 = c.S1;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652u;
        c.S0 = c.V0 + c.V1;
        c.RA = 2149140524u;
        AnimateEntity_rwrp(c, m);
        c.V0 = 24u;
        a.WriteU16(c.S0 + 26u, (ushort) c.V0);
        c.V0 = 404u;
        a.WriteU16(c.S0 + 14u, (ushort) c.V0);
        // The halfword at 86 becomes a byte offset of 16(h - 1) into the table at 4272: (8h - 8)
        // is masked to 16 bits and then doubled. For example, h = 3 reads the entry 32 bytes in,
        // and eight 2-byte entries are consumed from it.
        c.V0 = a.ReadU16(c.S1 + 86u);
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 4272u;
        c.V0 = c.V0 << 3;
        c.V0 = c.V0 - 8u;
        c.V0 = c.V0 & 65535u;
        c.V0 = c.V0 << 1;
        c.V0 = c.V0 + c.V1;
        // The first four entries are added to positions. The halfword at 2 plus entry 0 goes to
        // +32 and +8, and the halfword at 6 plus entry 1 goes to +22 and +10. Then +8 plus entry 2
        // goes to +44 and +20, and +10 plus entry 3 goes to +46 and +34. The last two sums build
        // on the fields just written.
        c.V1 = a.ReadU16(c.S1 + 2u);
        c.A0 = a.ReadU16(c.V0);
        c.V0 = c.V0 + 2u;
        c.V1 = c.V1 + c.A0;
        a.WriteU16(c.S0 + 32u, (ushort) c.V1);
        a.WriteU16(c.S0 + 8u, (ushort) c.V1);
        c.V1 = a.ReadU16(c.S1 + 6u);
        c.A0 = a.ReadU16(c.V0);
        c.V0 = c.V0 + 2u;
        c.V1 = c.V1 + c.A0;
        a.WriteU16(c.S0 + 22u, (ushort) c.V1);
        a.WriteU16(c.S0 + 10u, (ushort) c.V1);
        c.V1 = a.ReadU16(c.S0 + 8u);
        c.A0 = a.ReadU16(c.V0);
        c.V0 = c.V0 + 2u;
        c.V1 = c.V1 + c.A0;
        a.WriteU16(c.S0 + 44u, (ushort) c.V1);
        a.WriteU16(c.S0 + 20u, (ushort) c.V1);
        c.V1 = a.ReadU16(c.S0 + 10u);
        c.A0 = a.ReadU16(c.V0);
        c.V0 = c.V0 + 2u;
        c.V1 = c.V1 + c.A0;
        a.WriteU16(c.S0 + 46u, (ushort) c.V1);
        a.WriteU16(c.S0 + 34u, (ushort) c.V1);
        // The last four entries are read as single bytes from the start of each 2-byte entry, and
        // each byte is written to two record fields.
        c.V1 = a.ReadU8(c.V0);
        c.V0 = c.V0 + 2u;
        a.WriteU8(c.S0 + 36u, (byte) c.V1);
        a.WriteU8(c.S0 + 12u, (byte) c.V1);
        c.V1 = a.ReadU8(c.V0);
        c.V0 = c.V0 + 2u;
        a.WriteU8(c.S0 + 25u, (byte) c.V1);
        a.WriteU8(c.S0 + 13u, (byte) c.V1);
        c.V1 = a.ReadU8(c.V0);
        a.WriteU8(c.S0 + 48u, (byte) c.V1);
        a.WriteU8(c.S0 + 24u, (byte) c.V1);
        c.V0 = a.ReadU8(c.V0 + 2u);
        a.WriteU8(c.S0 + 49u, (byte) c.V0);
        a.WriteU8(c.S0 + 37u, (byte) c.V0);
        c.V0 = a.ReadU16(c.S1 + 36u);
        a.WriteU16(c.S0 + 38u, (ushort) c.V0);
        a.WriteU16(c.S0 + 50u, (ushort) 0);
        L3:
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityEnemyBlood_rwrp(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        // The 40-byte frame saves S0 to S4 and RA, which are restored at L6.
        c.SP = c.SP - 40u;
        a.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 36u, c.RA);
        a.WriteU32(c.SP + 32u, c.S4);
        a.WriteU32(c.SP + 28u, c.S3);
        a.WriteU32(c.SP + 24u, c.S2);
        a.WriteU32(c.SP + 16u, c.S0);
        // A step of 0 runs the setup, 1 jumps to L2, and any other value returns at L6.
        c.V1 = a.ReadU16(c.S1 + 44u);
        if (c.V1 == 0u)
        {
            c.V0 = 1u;
        }
        else
        {
            c.V0 = 1u;
            if (c.V1 != c.V0)
            {
                goto L6;
            }
            goto L2;
        }
        // The indirect call gets A0 = 17 and A1 = 12, and a result of -1 jumps to L3 to destroy
        // the entity. S3 starts at 768 and drops by 64 for each record filled below.
        c.A0 = 17u;
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14368u);
        c.A1 = 12u;
        c.RA = 2149140860u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = c.V0 << 16;
        c.S2 = (uint) ((int) (c.V0) >> 16);
        c.V0 = uint.MaxValue;
        if (c.S2 == c.V0)
        {
            goto L3;
        }
        c.A0 = 2149056512u;
        c.A0 = c.A0 + 1100u;
        c.S3 = 768u;
        c.RA = 2149140896u;
        InitializeEntity_rwrp(c, m);
        // S0 points 28702 bytes past the base plus 52 times the index, and the loop reaches each
        // record's fields through negative offsets. The index is stored at 100 before S2 is reused
        // as the record count of 12, and S4 takes the halfword at 48, which chooses one of two
        // directions.
        c.A0 = 2148007936u;
        c.A0 = c.A0 + 28702u;
        c.V0 = c.S2 << 1;
        c.V0 = c.V0 + c.S2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S2;
        a.WriteU32(c.S1 + 100u, c.S2);
        c.S2 = 12u;
        c.V0 = c.V0 << 2;
        c.S0 = c.V0 + c.A0;
        c.S4 = a.ReadU16(c.S1 + 48u);
        c.V0 = 1u;
        // The flag at 60 is set to 1 and the countdown at 124 to 48, byte 71 becomes 8 and offset
        // 36 becomes 192. Offset 84 and byte 70 are cleared, and the bit of value 8388608 is set
        // in the word at 52.
        a.WriteU16(c.S1 + 60u, (ushort) c.V0);
        c.V0 = 48u;
        a.WriteU16(c.S1 + 124u, (ushort) c.V0);
        c.V0 = 8u;
        a.WriteU8(c.S1 + 71u, (byte) c.V0);
        c.V0 = 192u;
        a.WriteU16(c.S1 + 36u, (ushort) c.V0);
        c.V0 = a.ReadU32(c.S1 + 52u);
        c.V1 = 8388608u;
        a.WriteU16(c.S1 + 84u, (ushort) 0);
        a.WriteU8(c.S1 + 70u, (byte) 0);
        c.V0 = c.V0 | c.V1;
        a.WriteU32(c.S1 + 52u, c.V0);

        while (true)
        {
            Interrupts.Poll(c, m);
            c.RA = 2149141004u;
        Random_rwrp(c, m);
        c.V0 = c.V0 & 7u;
        // Each record position is the entity's halfword at 2 or 6 plus (Random & 7) - 5, a value
        // from -5 to 2. Words at -34 and -30 are cleared, and bytes at -38 and -37 are set to 4.
        c.V1 = a.ReadU16(c.S1 + 2u);
        c.V0 = c.V0 - 5u;
        c.V1 = c.V1 + c.V0;
        a.WriteU16(c.S0 - 42u, (ushort) c.V1);
        c.RA = 2149141028u;
        Random_rwrp(c, m);
        c.V1 = 4u;
        c.V0 = c.V0 & 7u;
        c.A0 = a.ReadU16(c.S1 + 6u);
        c.V0 = c.V0 - 5u;
        a.WriteU32(c.S0 - 34u, 0u);
        a.WriteU32(c.S0 - 30u, 0u);
        a.WriteU8(c.S0 - 38u, (byte) c.V1);
        a.WriteU8(c.S0 - 37u, (byte) c.V1);
        c.A0 = c.A0 + c.V0;
        // With S4 nonzero A0 is S3 + 3264, otherwise 2880 - S3. The first record gets 4032 or
        // 2112, and the twelfth, with S3 at 64, gets 3328 or 2816.
        if (c.S4 == 0u)
        {
            a.WriteU16(c.S0 - 40u, (ushort) c.A0);
        }
        else
        {
            a.WriteU16(c.S0 - 40u, (ushort) c.A0);
            c.RA = 2149141080u;
            Random_rwrp(c, m);
            c.A0 = c.S3 + 3264u;
            goto L0;
        }
        c.RA = 2149141096u;
        Random_rwrp(c, m);
        c.A0 = 2880u;
        c.A0 = c.A0 - c.S3;
        L0:
        c.V0 = c.V0 & 15u;
        c.V0 = c.V0 << 4;
        c.A1 = c.V0 + 384u;
        c.RA = 2149141120u;
        UnkEntityFunc0_rwrp(c, m);
        c.V0 = a.ReadU32(c.S1 + 8u);
        a.WriteU32(c.S0 - 26u, c.V0);
        c.V0 = a.ReadU32(c.S1 + 12u);
        c.A0 = a.ReadU32(c.S0 - 26u);
        // Adding 63 before the arithmetic shift makes this a signed division by 64 that truncates
        // toward zero: -128 becomes -65, and -65 >> 6 is -2. The negated quotient is stored at
        // -10.
        if ((int) (c.A0) >= 0)
        {
            a.WriteU32(c.S0 - 22u, c.V0);
        }
        else
        {
            a.WriteU32(c.S0 - 22u, c.V0);
            c.A0 = c.A0 + 63u;
        }
        // The high word of the 64-bit product with 715827883, shifted right by 3 and corrected by
        // subtracting the sign, is the word at -22 divided by 48 and truncated toward zero. For
        // example, 4800 gives 100, so 3072 - 100 = 2972 is stored at -6.
        c.V0 = 715784192u;
        c.V1 = a.ReadU32(c.S0 - 22u);
        c.V0 = c.V0 | 43691u;
        long b = (long) (int) (c.V1) * (long) (int) (c.V0);
        c.LO = (uint) b;
        c.HI = (uint) (b >> 32);
        c.S3 = c.S3 - 64u;
        c.S2 = c.S2 - 1u;
        c.V0 = (uint) ((int) (c.A0) >> 6);
        c.V0 = 0u - c.V0;
        c.V1 = (uint) ((int) (c.V1) >> 31);
        a.WriteU32(c.S0 - 10u, c.V0);
        c.V0 = c.HI;
        c.V0 = (uint) ((int) (c.V0) >> 3);
        c.V0 = c.V0 - c.V1;
        c.V0 = 0u - c.V0;
        c.V0 = c.V0 + 3072u;
        a.WriteU32(c.S0 - 6u, c.V0);
        c.RA = 2149141224u;
        Random_rwrp(c, m);
        // A value from 7 to 14 goes to -18, which the later loop counts down, and to -16, from
        // which that countdown is reloaded.
        c.V0 = c.V0 & 7u;
        c.V0 = c.V0 + 7u;
        a.WriteU16(c.S0 - 16u, (ushort) c.V0);
        a.WriteU16(c.S0 - 18u, (ushort) c.V0);
        c.V0 = 128u;
        a.WriteU8(c.S0 - 46u, (byte) c.V0);
        c.V0 = 16u;
        a.WriteU8(c.S0 - 44u, (byte) c.V0);
        a.WriteU8(c.S0 - 45u, (byte) 0);
        c.V1 = a.ReadU16(c.S1 + 36u);
        c.V0 = 2u;
        a.WriteU16(c.S0 + 0u, (ushort) c.V0);
        // The loop stops after the twelfth record without advancing S0 past it.
        if (c.S2 == 0u)
        {
            a.WriteU16(c.S0 - 12u, (ushort) c.V1);
            break;
        }
        a.WriteU16(c.S0 - 12u, (ushort) c.V1);
        c.S0 = c.S0 + 52u;
        }
        // With S4 nonzero, word 8 becomes 81920 and word 128 becomes -512; otherwise word 8
        // becomes -81920 and word 128 becomes 512. Step 1 adds word 128 to word 8 on each moving
        // call, so the magnitude shrinks by 512 each time and reaches zero after 160 such calls.
        if (c.S4 == 0u)
        {
            c.V0 = 65536u;
        }
        else
        {
            c.V0 = 65536u;
            c.V0 = c.V0 | 16384u;
            a.WriteU32(c.S1 + 8u, c.V0);
            c.V0 = 4294966784u;
            goto L1;
        }
        c.V0 = 4294836224u;
        c.V0 = c.V0 | 49152u;
        a.WriteU32(c.S1 + 8u, c.V0);
        c.V0 = 512u;
        L1:
        a.WriteU32(c.S1 + 128u, c.V0);
        a.WriteU32(c.S1 + 12u, 0u);
        goto L6;
        L2:
        c.V0 = a.ReadU16(c.S1 + 124u);
        c.V0 = c.V0 - 1u;
        a.WriteU16(c.S1 + 124u, (ushort) c.V0);
        c.V0 = c.V0 & 65535u;
        if (c.V0 != 0u)
        {
            goto L4;
        }
        L3:
        c.A0 = c.S1;
        c.RA = 2149141376u;
        DestroyEntity_rwrp(c, m);
        goto L6;
        L4:
        c.V0 = a.ReadU16(c.S1 + 60u);
        if (c.V0 == 0u)
        {
            c.V1 = 33554432u;
        }
        else
        {
            c.V1 = 33554432u;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 + 12076u);
            c.V0 = c.V0 & c.V1;
            if (c.V0 == 0u)
            {
                c.A0 = c.S1;
            }
            else
            {
                c.A0 = c.S1;
                // S0 becomes the distance moved along the halfword at 2. Bit 15 of the difference
                // gives its sign, and a negative difference is negated.
                c.V0 = a.ReadU32(c.S1 + 8u);
                c.V1 = a.ReadU32(c.S1 + 128u);
                c.S0 = a.ReadU16(c.S1 + 2u);
                c.V0 = c.V0 + c.V1;
                a.WriteU32(c.S1 + 8u, c.V0);
                c.RA = 2149141448u;
                MoveEntity_rwrp(c, m);
                c.V0 = a.ReadU16(c.S1 + 2u);
                c.V1 = c.S0 - c.V0;
                c.V0 = c.V1 << 16;
                if ((int) (c.V0) >= 0)
                {
                    c.S0 = c.V1;
                }
                else
                {
                    c.S0 = c.V1;
                    c.S0 = 0u - c.V1;
                }
                c.V0 = a.ReadU16(c.S1 + 124u);
                // While the countdown is at least 17, the distance adds into 126. Byte 70 then
                // takes that sum shifted right by 1, and byte 71 takes it shifted right by 2 plus
                // 8, so a sum of 40 gives 20 and 18. Below 17 the flag is cleared.
                c.V0 = (int) (c.V0) < 17 ? 1u : 0u;
                if (c.V0 == 0u)
                {
                    c.V0 = a.ReadU16(c.S1 + 126u);
                    c.V0 = c.S0 + c.V0;
                    a.WriteU16(c.S1 + 126u, (ushort) c.V0);
                    c.V0 = a.ReadU16(c.S1 + 126u);
                    c.V1 = a.ReadU16(c.S1 + 126u);
                    c.V0 = c.V0 >> 1;
                    c.V1 = c.V1 >> 2;
                    c.V1 = c.V1 + 8u;
                    a.WriteU8(c.S1 + 70u, (byte) c.V0);
                    a.WriteU8(c.S1 + 71u, (byte) c.V1);
                }
                else
                {
                    a.WriteU16(c.S1 + 60u, (ushort) 0);
                }
                // A zero byte at 72 skips straight to the records. Otherwise the word at 12080 is
                // incremented, and if the halfword at 12150 was zero, it is set to 1 and 12152 is
                // set to 8. A nonzero result from the call with A0 = 60 and A1 = 4 doubles 12152
                // to 16.
                c.V0 = a.ReadU8(c.S1 + 72u);
                if (c.V0 == 0u)
                {
                    goto L5;
                }
                c.V1 = 2147942400u;
                c.V1 = c.V1 + 12150u;
                c.V0 = a.ReadU16(c.V1);
                if (c.V0 != 0u)
                {
                    c.A0 = 60u;
                }
                else
                {
                    c.A0 = 60u;
                    c.V0 = 1u;
                    a.WriteU16(c.V1, (ushort) c.V0);
                    c.V1 = 2147745792u;
                    c.V1 = a.ReadU32(c.V1 - 14236u);
                    c.V0 = 8u;
                    c.At = 2147942400u;
                    a.WriteU16(c.At + 12152u, (ushort) c.V0);
                    c.A1 = 4u;
                    c.RA = 2149141624u;
                    Dispatcher.Call(c, m, c.V1);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 2147942400u;
                        c.V0 = a.ReadU16(c.V0 + 12152u);
                        c.V0 = c.V0 << 1;
                        c.At = 2147942400u;
                        a.WriteU16(c.At + 12152u, (ushort) c.V0);
                    }
                }
                c.V1 = 2147942400u;
                c.V1 = c.V1 + 12080u;
                c.V0 = a.ReadU32(c.V1);
                c.V0 = c.V0 + 1u;
                a.WriteU32(c.V1, c.V0);
            }
            a.WriteU16(c.S1 + 60u, (ushort) 0);
        }
        L5:
        c.A0 = 2148007936u;
        c.A0 = c.A0 + 28684u;
        c.V1 = a.ReadU32(c.S1 + 100u);
        c.S2 = 12u;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.A2 = c.V0 + c.A0;

        while (true)
        {
            Interrupts.Poll(c, m);
            // For each record, word -8 grows by word +8 and word -4 by word +12, and then word -16
            // grows by -8 and word -12 by -4. The halfwords at -14 and -10, which lie inside the
            // words at -16 and -12, then become the positions at -24 and -22.
            c.V0 = a.ReadU16(c.A2 - 24u);
        c.V1 = a.ReadU16(c.A2 - 22u);
        c.A0 = a.ReadU32(c.A2 + 8u);
        c.A1 = a.ReadU32(c.A2 + 12u);
        a.WriteU16(c.A2 - 14u, (ushort) c.V0);
        c.V0 = a.ReadU32(c.A2 - 8u);
        a.WriteU16(c.A2 - 10u, (ushort) c.V1);
        c.V1 = a.ReadU32(c.A2 - 4u);
        c.V0 = c.V0 + c.A0;
        a.WriteU32(c.A2 - 8u, c.V0);
        c.V0 = a.ReadU32(c.A2 - 16u);
        c.A0 = a.ReadU32(c.A2 - 8u);
        c.V1 = c.V1 + c.A1;
        a.WriteU32(c.A2 - 4u, c.V1);
        c.V1 = a.ReadU32(c.A2 - 12u);
        c.A1 = a.ReadU32(c.A2 - 4u);
        c.V0 = c.V0 + c.A0;
        a.WriteU32(c.A2 - 16u, c.V0);
        c.A0 = a.ReadU16(c.A2 - 14u);
        c.V0 = a.ReadU16(c.A2 + 0u);
        c.V1 = c.V1 + c.A1;
        a.WriteU32(c.A2 - 12u, c.V1);
        c.V1 = a.ReadU16(c.A2 - 10u);
        // When the low 16 bits of the countdown reach zero and byte -20 is nonzero, bytes -20 and
        // -19 each drop by one. Both positions grow by 1 when the new -20 value is even, and the
        // countdown is reloaded from +2. For example, -20 going from 4 to 3 adds nothing, while 3
        // to 2 adds 1.
        c.V0 = c.V0 - 1u;
        a.WriteU16(c.A2 + 0u, (ushort) c.V0);
        c.V0 = c.V0 << 16;
        a.WriteU16(c.A2 - 24u, (ushort) c.A0);
        if (c.V0 != 0u)
        {
            a.WriteU16(c.A2 - 22u, (ushort) c.V1);
        }
        else
        {
            a.WriteU16(c.A2 - 22u, (ushort) c.V1);
            c.V0 = a.ReadU8(c.A2 - 20u);
            if (c.V0 != 0u)
            {
                c.V0 = a.ReadU8(c.A2 - 19u);
                c.V1 = a.ReadU8(c.A2 - 20u);
                c.V0 = c.V0 - 1u;
                c.V1 = c.V1 + 255u;
                a.WriteU8(c.A2 - 20u, (byte) c.V1);
                c.V1 = c.V1 & 1u;
                if (c.V1 != 0u)
                {
                    a.WriteU8(c.A2 - 19u, (byte) c.V0);
                }
                else
                {
                    a.WriteU8(c.A2 - 19u, (byte) c.V0);
                    c.V0 = a.ReadU16(c.A2 - 24u);
                    c.V1 = a.ReadU16(c.A2 - 22u);
                    c.V0 = c.V0 + 1u;
                    c.V1 = c.V1 + 1u;
                    a.WriteU16(c.A2 - 24u, (ushort) c.V0);
                    a.WriteU16(c.A2 - 22u, (ushort) c.V1);
                }
                c.V0 = a.ReadU16(c.A2 + 2u);
                a.WriteU16(c.A2 + 0u, (ushort) c.V0);
            }
        }
        // The walk covers the same 12 records that the setup filled.
        c.S2 = c.S2 - 1u;
        if (c.S2 == 0u)
        {
            break;
        }
        c.A2 = c.A2 + 52u;
        }
        c.A2 = c.A2 + 52u;
        L6:
        c.RA = a.ReadU32(c.SP + 36u);
        c.S4 = a.ReadU32(c.SP + 32u);
        c.S3 = a.ReadU32(c.SP + 28u);
        c.S2 = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityRoomForeground_rwrp(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 24u, c.RA);
        a.WriteU32(c.SP + 20u, c.S1);
        // S1 is the table at 4404 plus 20 times the halfword at 48, so a value of 3 reads 60 bytes
        // in. It is computed before the step test because the animation call on every pass uses
        // the same entry.
        c.V1 = a.ReadU16(c.S0 + 48u);
        c.A0 = a.ReadU16(c.S0 + 44u);
        c.V0 = c.V1 << 2;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 2;
        c.V1 = 2149056512u;
        c.V1 = c.V1 + 4404u;
        // Only step 0 initializes the entity and copies the entry's fields into it.
        if (c.A0 != 0u)
        {
            c.S1 = c.V0 + c.V1;
        }
        else
        {
            c.S1 = c.V0 + c.V1;
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 1172u;
            c.RA = 2149142044u;
            InitializeEntity_rwrp(c, m);
            c.V0 = a.ReadU16(c.S1 + 0u);
            a.WriteU16(c.S0 + 84u, (ushort) c.V0);
            c.V0 = a.ReadU16(c.S1 + 2u);
            a.WriteU16(c.S0 + 36u, (ushort) c.V0);
            c.V0 = a.ReadU16(c.S1 + 4u);
            a.WriteU16(c.S0 + 90u, (ushort) c.V0);
            c.V0 = a.ReadU16(c.S1 + 6u);
            a.WriteU16(c.S0 + 22u, (ushort) c.V0);
            c.V0 = a.ReadU8(c.S1 + 8u);
            a.WriteU8(c.S0 + 25u, (byte) c.V0);
            c.V0 = a.ReadU8(c.S1 + 10u);
            a.WriteU8(c.S0 + 24u, (byte) c.V0);
            c.V0 = a.ReadU32(c.S1 + 12u);
            // The entry word at 12 replaces the entity word at 52 only when nonzero, so a zero
            // keeps what InitializeEntity_rwrp left there.
            if (c.V0 != 0u)
            {
                a.WriteU32(c.S0 + 52u, c.V0);
            }
            c.V0 = a.ReadU16(c.S0 + 48u);
            // Entries chosen by 5 or more also write 2048 to offset 30 and set the bit of value 4
            // in byte 25, after byte 25 has been copied from the entry.
            c.V0 = c.V0 < 5u ? 1u : 0u;
            if (c.V0 != 0u)
            {
                c.V1 = 2048u;
            }
            else
            {
                c.V1 = 2048u;
                c.V0 = a.ReadU8(c.S0 + 25u);
                a.WriteU16(c.S0 + 30u, (ushort) c.V1);
                c.V0 = c.V0 | 4u;
                a.WriteU8(c.S0 + 25u, (byte) c.V0);
            }
        }
        // On every call the entry's word at 16 is passed with the entity to AnimateEntity_rwrp.
        c.A0 = a.ReadU32(c.S1 + 16u);
        c.A1 = c.S0;
        c.RA = 2149142184u;
        AnimateEntity_rwrp(c, m);
        c.RA = a.ReadU32(c.SP + 24u);
        c.S1 = a.ReadU32(c.SP + 20u);
        c.S0 = a.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }
}
