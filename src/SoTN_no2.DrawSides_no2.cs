/*
 * Builds and redraws a background house from linked lists of primitives, passing arguments and
 * results through CpuContext registers and stack frames. Entity3DHouseSpawner_no2 creates entities
 * from a table of 3-halfword records, setting offsets 2, 6 and 48 of each new entity.
 * Entity3DBackgroundHouse_no2 claims a primitive chain on step 0. On step 1 it projects 19 words
 * into the table at 0x1F800000 and feeds them, by byte index, to DrawFacade_no2, DrawSides_no2 and
 * DrawRoof_no2. DrawSides_no2 and DrawRoof_no2 take the next primitive in A0, fill primitives only
 * when NormalClip on their first three vertices is positive, and return in V0 the primitive to
 * fill next, so the calls chain through one list.
 */
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using System.Runtime.CompilerServices;
using static ZalriVel.Runtime.Interrupts;
using static Recompiled.SoTN_main;
namespace Recompiled {
public static partial class SoTN_no2 {

    /// <summary>
    /// Draws one side wall as two primitives split at its middle. A0 is the first primitive; A1
    /// points at four vertex index bytes; A2 points at a block whose halfword at 0 and byte at 4
    /// are copied into both primitives. V0 returns the primitive linked after the second one, or A0
    /// itself when the face is skipped.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DrawSides_no2(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // Opens a 56-byte frame; S0 to S3 and RA are saved here and restored at exit, since the
        // caller in this file keeps loop state in S registers across the call.
        c.SP = c.SP - 56u;
        mem.WriteU32(c.SP + 32u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 36u, c.S1);
        c.S1 = c.A1;
        mem.WriteU32(c.SP + 48u, c.RA);
        mem.WriteU32(c.SP + 44u, c.S3);
        mem.WriteU32(c.SP + 40u, c.S2);
        // Each index byte selects the 32-bit word at 0x1F800000 + index*4, so index 3 reads
        // 0x1F80000C. The three words are NormalClip's arguments in A0 to A2 and are also copied
        // to SP+16, SP+20 and SP+24.
        c.V0 = mem.ReadU8(c.S1);
        c.S2 = 0x1F800000;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S2;
        c.A0 = mem.ReadU32(c.V0);
        mem.WriteU32(c.SP + 16u, c.A0);
        c.V0 = mem.ReadU8(c.S1 + 1u);
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S2;
        c.A1 = mem.ReadU32(c.V0);
        mem.WriteU32(c.SP + 20u, c.A1);
        c.V0 = mem.ReadU8(c.S1 + 2u);
        c.S3 = c.A2;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.S2;
        c.A2 = mem.ReadU32(c.V0);
        mem.WriteU32(c.SP + 24u, c.A2);
        c.RA = 2149271052u;
        NormalClip(c, m);
        // A result of zero or below skips both primitives and returns the input pointer unchanged;
        // T6 is set either way but used only on the drawing path.
        if ((int)c.V0 <= 0) {
            c.T6 = 15;
            c.V0 = c.S0;
        } else {
            c.T6 = 15;
            c.T4 = 4;
            // The fourth vertex word is fetched only once the face is known to be drawn. It goes
            // to SP+28, so the four words lie in order at SP+16..28, each read later as a low and
            // a high halfword.
            c.V0 = mem.ReadU8(c.S1 + 3u);
            c.T3 = 124;
            c.V0 = c.V0 << 2;
            c.V0 = c.V0 + c.S2;
            c.V0 = mem.ReadU32(c.V0);
            c.T2 = 3;
            // Constant byte pairs at offsets 12, 24, 36 and 48 are (4,3), (124,3), (4,158) and
            // (124,158), one beside each corner word at 8, 20, 32 and 44. Both primitives get the
            // same set.
            mem.WriteU16(c.S0 + 26u, (ushort)c.T6);
            mem.WriteU32(c.SP + 28u, c.V0);
            c.V1 = mem.ReadU16(c.S3);
            c.T1 = 158;
            mem.WriteU8(c.S0 + 36u, (byte)c.T4);
            mem.WriteU8(c.S0 + 12u, (byte)c.T4);
            mem.WriteU8(c.S0 + 48u, (byte)c.T3);
            mem.WriteU8(c.S0 + 24u, (byte)c.T3);
            mem.WriteU8(c.S0 + 25u, (byte)c.T2);
            mem.WriteU8(c.S0 + 13u, (byte)c.T2);
            mem.WriteU8(c.S0 + 49u, (byte)c.T1);
            mem.WriteU8(c.S0 + 37u, (byte)c.T1);
            c.V0 = mem.ReadU32(c.SP + 16u);
            mem.WriteU32(c.S0 + 8u, c.V0);
            c.V0 = mem.ReadU32(c.SP + 24u);
            mem.WriteU32(c.S0 + 32u, c.V0);
            // Midpoints are taken per signed halfword: T0 and A0 are the low and high halves
            // midway between vertices 0 and 1, and A3 and V1 are those midway between vertices 2
            // and 3.
            c.T0 = (uint)(short)mem.ReadU16(c.SP + 16u);
            c.V0 = (uint)(short)mem.ReadU16(c.SP + 20u);
            mem.WriteU16(c.S0 + 14u, (ushort)c.V1);
            c.A3 = (uint)(short)mem.ReadU16(c.SP + 24u);
            c.T0 = c.T0 + c.V0;
            // Adding the sign bit before the shift rounds toward zero: -3 becomes 0xFFFFFFFE and
            // shifts to 0x7FFFFFFF, whose low 16 bits are -1. The logical shift does no harm
            // because only the low halfword is stored.
            c.V0 = c.T0 >> 31;
            c.T0 = c.T0 + c.V0;
            c.V0 = (uint)(short)mem.ReadU16(c.SP + 28u);
            c.T0 = c.T0 >> 1;
            mem.WriteU16(c.S0 + 20u, (ushort)c.T0);
            c.A3 = c.A3 + c.V0;
            c.V0 = c.A3 >> 31;
            c.A3 = c.A3 + c.V0;
            c.A3 = c.A3 >> 1;
            mem.WriteU16(c.S0 + 44u, (ushort)c.A3);
            c.A0 = (uint)(short)mem.ReadU16(c.SP + 18u);
            c.V0 = (uint)(short)mem.ReadU16(c.SP + 22u);
            c.A0 = c.A0 + c.V0;
            c.V0 = c.A0 >> 31;
            c.A0 = c.A0 + c.V0;
            c.A0 = c.A0 >> 1;
            mem.WriteU16(c.S0 + 22u, (ushort)c.A0);
            c.V1 = (uint)(short)mem.ReadU16(c.SP + 26u);
            c.V0 = (uint)(short)mem.ReadU16(c.SP + 30u);
            c.T5 = 6u;
            mem.WriteU16(c.S0 + 50u, (ushort)c.T5);
            c.V1 = c.V1 + c.V0;
            c.V0 = c.V1 >> 31;
            c.V1 = c.V1 + c.V0;
            c.V1 = c.V1 >> 1;
            mem.WriteU16(c.S0 + 46u, (ushort)c.V1);
            // The byte at A2+4 is copied into bytes 4 to 6. The whole word at 4, including byte 7
            // as it stood, is then copied to offsets 16, 28 and 40.
            c.V0 = mem.ReadU8(c.S3 + 4u);
            mem.WriteU8(c.S0 + 6u, (byte)c.V0);
            mem.WriteU8(c.S0 + 5u, (byte)c.V0);
            mem.WriteU8(c.S0 + 4u, (byte)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 4u);
            c.A1 = mem.ReadU32(c.S0 + 4u);
            c.A2 = mem.ReadU32(c.S0 + 4u);
            mem.WriteU32(c.S0 + 16u, c.V0);
            mem.WriteU32(c.S0 + 28u, c.A1);
            mem.WriteU32(c.S0 + 40u, c.A2);
            // The first word of a primitive links to the next one, and the second primitive is
            // reached through it.
            c.S0 = mem.ReadU32(c.S0);
            mem.WriteU16(c.S0 + 26u, (ushort)c.T6);
            c.A1 = mem.ReadU16(c.S3);
            mem.WriteU8(c.S0 + 36u, (byte)c.T4);
            mem.WriteU8(c.S0 + 12u, (byte)c.T4);
            mem.WriteU8(c.S0 + 48u, (byte)c.T3);
            mem.WriteU8(c.S0 + 24u, (byte)c.T3);
            mem.WriteU8(c.S0 + 25u, (byte)c.T2);
            mem.WriteU8(c.S0 + 13u, (byte)c.T2);
            mem.WriteU8(c.S0 + 49u, (byte)c.T1);
            mem.WriteU8(c.S0 + 37u, (byte)c.T1);
            // The second primitive swaps roles: its corners at 20 and 44 are vertices 1 and 3, and
            // the midpoints kept in T0, A0, A3 and V1 go to 8/10 and 32/34, so the two halves
            // share the middle edge.
            c.V0 = mem.ReadU32(c.SP + 20u);
            mem.WriteU32(c.S0 + 20u, c.V0);
            c.V0 = mem.ReadU32(c.SP + 28u);
            mem.WriteU16(c.S0 + 8u, (ushort)c.T0);
            mem.WriteU16(c.S0 + 32u, (ushort)c.A3);
            mem.WriteU16(c.S0 + 10u, (ushort)c.A0);
            mem.WriteU16(c.S0 + 34u, (ushort)c.V1);
            mem.WriteU16(c.S0 + 50u, (ushort)c.T5);
            mem.WriteU16(c.S0 + 14u, (ushort)c.A1);
            mem.WriteU32(c.S0 + 44u, c.V0);
            c.V0 = mem.ReadU8(c.S3 + 4u);
            mem.WriteU8(c.S0 + 6u, (byte)c.V0);
            mem.WriteU8(c.S0 + 5u, (byte)c.V0);
            mem.WriteU8(c.S0 + 4u, (byte)c.V0);
            c.V0 = mem.ReadU32(c.S0 + 4u);
            mem.WriteU32(c.S0 + 16u, c.V0);
            c.V1 = mem.ReadU32(c.S0 + 4u);
            // V0 takes the second primitive's link, which is the primitive the caller fills next.
            c.V0 = mem.ReadU32(c.S0);
            c.A0 = mem.ReadU32(c.S0 + 4u);
            mem.WriteU32(c.S0 + 28u, c.V1);
            mem.WriteU32(c.S0 + 40u, c.A0);
        }
        c.RA = mem.ReadU32(c.SP + 48u);
        c.S3 = mem.ReadU32(c.SP + 44u);
        c.S2 = mem.ReadU32(c.SP + 40u);
        c.S1 = mem.ReadU32(c.SP + 36u);
        c.S0 = mem.ReadU32(c.SP + 32u);
        c.SP = c.SP + 56u;
    }

    /// <summary>
    /// Draws a roof as four primitives. A1 points at a 20-byte block: bytes 0 to 2 pick the
    /// vertices tested by NormalClip, and each of the four following groups of four bytes picks the
    /// corners of one primitive. The halfword at A2 and the byte at A2+2 are copied into every
    /// primitive. V0 returns the primitive after the fourth, or A0 when the test fails.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void DrawRoof_no2(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 32u;
        mem.WriteU32(c.SP + 16u, c.S0);
        c.S0 = c.A0;
        mem.WriteU32(c.SP + 20u, c.S1);
        c.S1 = c.A1;
        mem.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A2;
        c.A1 = 0x1F800000;
        mem.WriteU32(c.SP + 28u, c.RA);
        // Same lookup as in DrawSides_no2, the word at 0x1F800000 + index*4. Byte 3 of the header
        // is not read.
        c.A0 = mem.ReadU8(c.S1);
        c.V1 = mem.ReadU8(c.S1 + 1u);
        c.V0 = mem.ReadU8(c.S1 + 2u);
        c.A0 = c.A0 << 2;
        c.A0 = c.A0 + c.A1;
        c.V1 = c.V1 << 2;
        c.V1 = c.V1 + c.A1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A1;
        c.A0 = mem.ReadU32(c.A0);
        c.A1 = mem.ReadU32(c.V1);
        c.A2 = mem.ReadU32(c.V0);
        c.RA = 2149271608u;
        NormalClip(c, m);
        // A non-positive result leaves the list untouched and returns the input primitive.
        if ((int)c.V0 <= 0) {
            c.V0 = c.S0;
        } else {
            c.V0 = c.S0;
            // S1 skips the 4-byte header to the first corner group. A1 points at that group's last
            // byte, so A1-2 and A1-1 reach its two middle bytes. Both advance by 4 per pass.
            c.S1 = c.S1 + 4u;
            c.A3 = 0u;
            // Corner byte pairs are (130,108), (190,108), (130,164) and (190,164), at offsets 12,
            // 24, 36 and 48.
            c.T3 = 130;
            c.T2 = 190;
            c.T1 = 108;
            c.T0 = 164;
            c.A2 = 0x1F800000;
            c.A1 = c.S1 + 3u;
            while (true) {
                Poll(c, m);
                c.V0 = 15;
                mem.WriteU16(c.S0 + 26u, (ushort)c.V0);
                c.V0 = mem.ReadU16(c.S2);
                mem.WriteU8(c.S0 + 36u, (byte)c.T3);
                mem.WriteU8(c.S0 + 12u, (byte)c.T3);
                mem.WriteU8(c.S0 + 48u, (byte)c.T2);
                mem.WriteU8(c.S0 + 24u, (byte)c.T2);
                mem.WriteU8(c.S0 + 25u, (byte)c.T1);
                mem.WriteU8(c.S0 + 13u, (byte)c.T1);
                mem.WriteU8(c.S0 + 49u, (byte)c.T0);
                mem.WriteU8(c.S0 + 37u, (byte)c.T0);
                mem.WriteU16(c.S0 + 14u, (ushort)c.V0);
                c.V0 = mem.ReadU8(c.S1);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A2;
                c.V0 = mem.ReadU32(c.V0);
                mem.WriteU32(c.S0 + 8u, c.V0);
                c.V0 = mem.ReadU8(c.A1 - 2u);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A2;
                c.V0 = mem.ReadU32(c.V0);
                mem.WriteU32(c.S0 + 20u, c.V0);
                c.V0 = mem.ReadU8(c.A1 - 1u);
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A2;
                c.V0 = mem.ReadU32(c.V0);
                mem.WriteU32(c.S0 + 32u, c.V0);
                c.V0 = mem.ReadU8(c.A1);
                // A3 counts finished primitives, and the loop stops after the fourth, when A3
                // reaches 4.
                c.A3 = c.A3 + 1u;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A2;
                c.V1 = mem.ReadU32(c.V0);
                c.V0 = 6;
                mem.WriteU16(c.S0 + 50u, (ushort)c.V0);
                mem.WriteU32(c.S0 + 44u, c.V1);
                // The byte at A2+2 is spread over bytes 4 to 6, and the word at 4 is copied to the
                // other corner words at 16, 28 and 40.
                c.V0 = mem.ReadU8(c.S2 + 2u);
                c.S1 = c.S1 + 4u;
                mem.WriteU8(c.S0 + 6u, (byte)c.V0);
                mem.WriteU8(c.S0 + 5u, (byte)c.V0);
                mem.WriteU8(c.S0 + 4u, (byte)c.V0);
                c.V0 = mem.ReadU32(c.S0 + 4u);
                c.V1 = mem.ReadU32(c.S0 + 4u);
                c.A0 = mem.ReadU32(c.S0 + 4u);
                mem.WriteU32(c.S0 + 16u, c.V0);
                c.V0 = (uint)((int)c.A3 < 4 ? 1 : 0);
                mem.WriteU32(c.S0 + 28u, c.V1);
                mem.WriteU32(c.S0 + 40u, c.A0);
                // Following the link makes the next pass, and the returned V0, use the next
                // primitive.
                c.S0 = mem.ReadU32(c.S0);
                if (c.V0 == 0) {
                    break;
                }
                c.A1 = c.A1 + 4u;
            }
            c.A1 = c.A1 + 4u;
            c.V0 = c.S0;
        }
        c.RA = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Spawns only while the entity's halfword at offset 44 is zero, then increments it, so later
    /// calls return at once. It walks 3-halfword records at 0x80180CF4, ending when a record's
    /// first halfword is -1. For each record an indirect call with 0x8007D858 and 0x8007EFD8 yields
    /// an entity, which CreateEntityFromCurrentEntity_no2 sets up with 30. The entity gets the
    /// first two halfwords minus the halfwords at 0x8007308E and 0x80073092 at offsets 2 and 6, and
    /// the third halfword at offset 48.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Entity3DHouseSpawner_no2(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        c.SP = c.SP - 40u;
        mem.WriteU32(c.SP + 24u, c.S2);
        c.S2 = c.A0;
        mem.WriteU32(c.SP + 36u, c.RA);
        mem.WriteU32(c.SP + 32u, c.S4);
        mem.WriteU32(c.SP + 28u, c.S3);
        mem.WriteU32(c.SP + 20u, c.S1);
        mem.WriteU32(c.SP + 16u, c.S0);
        c.V0 = mem.ReadU16(c.S2 + 44u);
        if (c.V0 != 0) {
            c.V0 = 0xFFFFFFFF;
        } else {
            c.V0 = 0xFFFFFFFF;
            c.S0 = 0x80180000;
            c.S0 = c.S0 + 3316u;
            // A table that starts with -1 spawns nothing, but the halfword at 44 is still
            // incremented.
            c.V1 = (uint)(short)mem.ReadU16(c.S0);
            if (c.V1 != c.V0) {
                c.S4 = 0x80080000;
                c.S4 = c.S4 - 10152u;
                c.S3 = 0x80070000;
                c.S3 = c.S3 + 12430u;
                c.A0 = c.S4;
                while (true) {
                    Poll(c, m);
                    c.A1 = c.S4 + 6016u;
                    c.RA = 2149272004u;
                    // A zero result stops the walk early, and the remaining records are skipped.
                    Dispatcher.Call(c, m, 2149303196u);
                    c.S1 = c.V0;
                    if (c.S1 == 0) {
                        c.A0 = 30u;
                        break;
                    }
                    c.A0 = 30u;
                    c.A1 = c.S1;
                    c.RA = 2149272024u;
                    CreateEntityFromCurrentEntity_no2(c, m);
                    // S0 advances 2 bytes per halfword read and 6 per record, so after the third
                    // read it points at the next record's first halfword; the second record starts
                    // at 0x80180CFA.
                    c.V0 = mem.ReadU16(c.S0);
                    c.V1 = mem.ReadU16(c.S3);
                    c.S0 = c.S0 + 2u;
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU16(c.S1 + 2u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0);
                    c.V1 = mem.ReadU16(c.S3 + 4u);
                    c.S0 = c.S0 + 2u;
                    c.V0 = c.V0 - c.V1;
                    mem.WriteU16(c.S1 + 6u, (ushort)c.V0);
                    c.V0 = mem.ReadU16(c.S0);
                    c.S0 = c.S0 + 2u;
                    mem.WriteU16(c.S1 + 48u, (ushort)c.V0);
                    // The halfword is sign-extended so a stored 0xFFFF compares equal to -1 and
                    // ends the walk.
                    c.V1 = (uint)(short)mem.ReadU16(c.S0);
                    c.V0 = 0xFFFFFFFF;
                    if (c.V1 == c.V0) {
                        break;
                    }
                    c.A0 = c.S4;
                }
                if (c.S1 != 0) {
                    c.A0 = c.S4;
                }
            }
            // Reached after the walk, whether it ended on -1 or on a zero result.
            c.V0 = mem.ReadU16(c.S2 + 44u);
            c.V0 = c.V0 + 1u;
            mem.WriteU16(c.S2 + 44u, (ushort)c.V0);
        }
        c.RA = mem.ReadU32(c.SP + 36u);
        c.S4 = mem.ReadU32(c.SP + 32u);
        c.S3 = mem.ReadU32(c.SP + 28u);
        c.S2 = mem.ReadU32(c.SP + 24u);
        c.S1 = mem.ReadU32(c.SP + 20u);
        c.S0 = mem.ReadU32(c.SP + 16u);
        c.SP = c.SP + 40u;
    }

    /// <summary>
    /// Acts on the halfword at offset 44. Step 0 initialises the entity and claims a primitive
    /// chain through an indirect call, or destroys the entity when that call returns -1. Step 1
    /// marks the whole chain with 8 at offset 50 while the halfword at offset 2 lies outside
    /// -512..512, and otherwise projects and redraws the house. Other step values do nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Entity3DBackgroundHouse_no2(CpuContext c, IMemory m) {
        PSMemory mem = (PSMemory)m;
        // The 136-byte frame holds the rotation vector at SP+32, the translation vector at SP+40,
        // the matrix built by RotMatrix at SP+56, extra projection outputs at SP+88 and SP+92, and
        // the saved registers from SP+96.
        c.SP = c.SP - 136u;
        mem.WriteU32(c.SP + 112u, c.S4);
        c.S4 = c.A0;
        mem.WriteU32(c.SP + 132u, c.RA);
        mem.WriteU32(c.SP + 128u, c.FP);
        mem.WriteU32(c.SP + 124u, c.S7);
        mem.WriteU32(c.SP + 120u, c.S6);
        mem.WriteU32(c.SP + 116u, c.S5);
        mem.WriteU32(c.SP + 108u, c.S3);
        mem.WriteU32(c.SP + 104u, c.S2);
        mem.WriteU32(c.SP + 100u, c.S1);
        mem.WriteU32(c.SP + 96u, c.S0);
        c.V1 = mem.ReadU16(c.S4 + 44u);
        if (c.V1 == 0) {
            c.V0 = 1;
            c.A0 = 0x80180000;
            c.A0 = c.A0 + 2128u;
            c.RA = 2149272240u;
            InitializeEntity_no2(c, m);
            c.A0 = 4u;
            c.V0 = 0x80040000;
            // Calls the function whose address is stored at 0x8003C7B8 with 4 and 16. Only the low
            // 16 bits of its result are kept, sign-extended, so 0xFFFF takes the -1 path.
            c.V0 = mem.ReadU32(c.V0 - 14408u);
            c.A1 = 16u;
            c.RA = 2149272264u;
            Dispatcher.Call(c, m, c.V0);
            c.V0 = c.V0 << 16;
            c.A1 = (uint)((int)c.V0 >> 16);
            c.V0 = 0xFFFFFFFF;
            if (c.A1 == c.V0) {
                c.V0 = c.A1 << 1;
                c.A0 = c.S4;
                c.RA = 2149272404u;
                DestroyEntity_no2(c, m);
            } else {
                // Multiplies the index by 52 with shifts and adds: 3n, 12n, 13n, then 52n. Index 2
                // gives 0x80086FEC + 104 = 0x80087054.
                c.V0 = c.A1 << 1;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V0 = c.V0 + c.A1;
                c.V0 = c.V0 << 2;
                c.V1 = 0x80080000;
                c.V1 = c.V1 + 28652u;
                c.A0 = c.V0 + c.V1;
                c.V0 = mem.ReadU32(c.S4 + 52u);
                c.V1 = 0x00800000;
                // The index is kept at offset 100 and the chain head at offset 124, which step 1
                // reads. Bit 0x00800000 is set in the word at 52.
                mem.WriteU32(c.S4 + 100u, c.A1);
                mem.WriteU32(c.S4 + 124u, c.A0);
                c.V0 = c.V0 | c.V1;
                mem.WriteU32(c.S4 + 52u, c.V0);
                if (c.A0 != 0) {
                    c.A2 = 15;
                    c.A1 = 88u;
                    c.V1 = 8u;
                    // Each primitive in the chain gets 15 at offset 26, 8 at 50, and 88 minus the
                    // entity's halfword at 48 at offset 38; a value of 3 gives 85. The walk ends
                    // at a zero link.
                    while (true) {
                        Poll(c, m);
                        mem.WriteU16(c.A0 + 26u, (ushort)c.A2);
                        c.V0 = mem.ReadU16(c.S4 + 48u);
                        mem.WriteU16(c.A0 + 50u, (ushort)c.V1);
                        c.V0 = c.A1 - c.V0;
                        mem.WriteU16(c.A0 + 38u, (ushort)c.V0);
                        c.A0 = mem.ReadU32(c.A0);
                        if (c.A0 == 0) {
                            break;
                        }
                        c.V0 = 128u;
                    }
                }
                c.V0 = 128u;
                // The entity's halfwords at 128, 130 and 132 are set to 128 whether or not the
                // chain head was zero.
                mem.WriteU16(c.S4 + 128u, (ushort)c.V0);
                mem.WriteU16(c.S4 + 130u, (ushort)c.V0);
                mem.WriteU16(c.S4 + 132u, (ushort)c.V0);
            }
        } else {
            c.V0 = 1;
            if (c.V1 == c.V0) {
                // Adding 512 in 16 bits and testing below 1025 accepts exactly the signed values
                // -512..512: -512 gives 0, 512 gives 1024, and 513 gives 1025 and fails.
                c.V0 = mem.ReadU16(c.S4 + 2u);
                c.V0 = c.V0 + 512u;
                c.V0 = c.V0 & 65535;
                c.V0 = (uint)(c.V0 < 1025 ? 1 : 0);
                if (c.V0 == 0) {
                    // Out of range: every primitive in the chain gets 8 at offset 50, and nothing
                    // is projected.
                    c.A0 = mem.ReadU32(c.S4 + 124u);
                    if (c.A0 == 0) {
                        c.V0 = 8u;
                    } else {
                        c.V0 = 8u;
                        mem.WriteU16(c.A0 + 50u, (ushort)c.V0);
                        while (true) {
                            Poll(c, m);
                            c.A0 = mem.ReadU32(c.A0);
                            if (c.A0 == 0) {
                                break;
                            }
                            mem.WriteU16(c.A0 + 50u, (ushort)c.V0);
                        }
                    }
                } else {
                    // Sets the projection to distance 1024 and screen offset (128,192); the same
                    // 128 and 192 are subtracted from the entity's halfwords at 2 and 6 below.
                    c.A0 = 1024u;
                    c.RA = 2149272512u;
                    SetGeomScreen(c, m);
                    c.A0 = 128u;
                    c.A1 = 192u;
                    c.RA = 2149272524u;
                    SetGeomOffset(c, m);
                    c.S2 = 0x80180000;
                    c.S2 = c.S2 + 3288u;
                    c.A0 = c.SP + 32u;
                    c.S0 = c.SP + 56u;
                    c.A1 = c.S0;
                    c.S6 = 0x80180000;
                    c.S6 = c.S6 + 3152u;
                    c.S3 = 0x1F800000;
                    c.S1 = 0u;
                    c.FP = c.SP + 88u;
                    c.S7 = c.SP + 92u;
                    // The halfword at 48 selects a 14-byte record at 0x80180CD8 + index*7*2, so
                    // record 1 starts at 0x80180CE6. The record's first halfword becomes the
                    // middle component of the rotation vector (0, h, 0).
                    c.V1 = mem.ReadU16(c.S4 + 48u);
                    c.S5 = c.S6 + 8u;
                    mem.WriteU16(c.SP + 32u, (ushort)0);
                    c.V0 = c.V1 << 3;
                    c.V0 = c.V0 - c.V1;
                    c.V0 = c.V0 << 1;
                    c.S2 = c.V0 + c.S2;
                    c.V0 = mem.ReadU16(c.S2);
                    c.S2 = c.S2 + 2u;
                    mem.WriteU16(c.SP + 36u, (ushort)0);
                    mem.WriteU16(c.SP + 34u, (ushort)c.V0);
                    c.RA = 2149272616u;
                    RotMatrix(c, m);
                    // The translation is (halfword 2 - 128, halfword 6 - 192, record halfword 1 +
                    // 1024) as 32-bit values; a halfword 2 of 200 gives 72 for the first.
                    c.V0 = (uint)(short)mem.ReadU16(c.S4 + 2u);
                    c.A0 = c.S0;
                    c.V0 = c.V0 - 128u;
                    mem.WriteU32(c.SP + 40u, c.V0);
                    c.V0 = (uint)(short)mem.ReadU16(c.S4 + 6u);
                    c.A1 = c.SP + 40u;
                    c.V0 = c.V0 - 192u;
                    mem.WriteU32(c.SP + 44u, c.V0);
                    c.V0 = (uint)(short)mem.ReadU16(c.S2);
                    c.S2 = c.S2 + 2u;
                    c.V0 = c.V0 + 1024u;
                    mem.WriteU32(c.SP + 48u, c.V0);
                    c.RA = 2149272668u;
                    TransMatrix(c, m);
                    c.A0 = c.S0;
                    c.RA = 2149272676u;
                    SetRotMatrix(c, m);
                    c.A0 = c.S0;
                    c.RA = 2149272684u;
                    SetTransMatrix(c, m);
                    // Six RotTransPers3 calls each take three vertex pointers from a 12-byte entry
                    // starting at 0x80180C50 and write three results to consecutive words from
                    // 0x1F800000, filling slots 0 to 17. S3 advances 12 before each call while A3
                    // still holds the old slot.
                    c.A3 = c.S3;
                    while (true) {
                        Poll(c, m);
                        c.V0 = c.S3 + 4u;
                        mem.WriteU32(c.SP + 16u, c.V0);
                        c.V0 = c.S3 + 8u;
                        mem.WriteU32(c.SP + 20u, c.V0);
                        mem.WriteU32(c.SP + 24u, c.FP);
                        mem.WriteU32(c.SP + 28u, c.S7);
                        c.A1 = mem.ReadU32(c.S5 - 4u);
                        c.A2 = mem.ReadU32(c.S5);
                        c.S5 = c.S5 + 12u;
                        c.A0 = mem.ReadU32(c.S6);
                        c.S6 = c.S6 + 12u;
                        c.S3 = c.S3 + 12u;
                        c.S1 = c.S1 + 1u;
                        c.RA = 2149272744u;
                        RotTransPers3(c, m);
                        c.V0 = (uint)((int)c.S1 < 6 ? 1 : 0);
                        if (c.V0 == 0) {
                            break;
                        }
                        c.A3 = c.S3;
                    }
                    c.A3 = c.S3;
                    c.A1 = c.S3;
                    // One more RotTransPers call fills slot 18 from the pointer after the six
                    // entries, so indices 0 to 18 are set for the draw helpers. Its return value
                    // is discarded.
                    c.A2 = c.SP + 88u;
                    c.A3 = c.SP + 92u;
                    c.S0 = 0x80180000;
                    c.S0 = c.S0 + 3228u;
                    c.A0 = mem.ReadU32(c.S6);
                    c.S1 = 0u;
                    c.RA = 2149272788u;
                    RotTransPers(c, m);
                    // The chain head from offset 124 is threaded through every helper: the V0 each
                    // one returns becomes the A0 of the next.
                    c.A0 = mem.ReadU32(c.S4 + 124u);
                    while (true) {
                        Poll(c, m);
                        // Two facade blocks, 5 bytes apart starting at 0x80180C9C, both get the
                        // record pointer advanced past its first two halfwords.
                        c.A1 = c.S0;
                        c.A2 = c.S2;
                        c.RA = 2149272804u;
                        DrawFacade_no2(c, m);
                        c.A0 = c.V0;
                        c.S1 = c.S1 + 1u;
                        c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                        if (c.V0 == 0) {
                            break;
                        }
                        c.S0 = c.S0 + 5u;
                    }
                    c.S0 = c.S0 + 5u;
                    c.S0 = 0x80180000;
                    c.S0 = c.S0 + 3240u;
                    c.S1 = 0u;
                    // Two side blocks of four index bytes start at 0x80180CA8. With the same
                    // record pointer, DrawSides_no2 reads the record's halfword at 4 and its byte
                    // at 8.
                    while (true) {
                        Poll(c, m);
                        c.A1 = c.S0;
                        c.A2 = c.S2;
                        c.RA = 2149272848u;
                        DrawSides_no2(c, m);
                        c.A0 = c.V0;
                        c.S1 = c.S1 + 1u;
                        c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                        if (c.V0 == 0) {
                            break;
                        }
                        c.S0 = c.S0 + 4u;
                    }
                    c.S0 = c.S0 + 4u;
                    // S2 moves 6 bytes further, so DrawRoof_no2 reads the record's halfword at 10
                    // and its byte at 12. The two 20-byte roof blocks start at 0x80180CB0.
                    c.S2 = c.S2 + 6u;
                    c.S0 = 0x80180000;
                    c.S0 = c.S0 + 3248u;
                    c.S1 = 0u;
                    while (true) {
                        Poll(c, m);
                        c.A1 = c.S0;
                        c.A2 = c.S2;
                        c.RA = 2149272896u;
                        DrawRoof_no2(c, m);
                        c.A0 = c.V0;
                        c.S1 = c.S1 + 1u;
                        c.V0 = (uint)((int)c.S1 < 2 ? 1 : 0);
                        if (c.V0 == 0) {
                            break;
                        }
                        c.S0 = c.S0 + 20u;
                    }
                    c.S0 = c.S0 + 20u;
                    // Whatever remains of the chain after the last roof gets 8 at offset 50,
                    // including primitives left unfilled because a face failed its NormalClip
                    // test.
                    if (c.A0 == 0) {
                        c.V0 = 8u;
                    } else {
                        c.V0 = 8u;
                        do {
                            Poll(c, m);
                            mem.WriteU16(c.A0 + 50u, (ushort)c.V0);
                            c.A0 = mem.ReadU32(c.A0);
                        } while (c.A0 != 0);
                    }
                }
            }
        }
        // Every path ends here, restoring the saved registers and freeing the 136-byte frame.
        c.RA = mem.ReadU32(c.SP + 132u);
        c.FP = mem.ReadU32(c.SP + 128u);
        c.S7 = mem.ReadU32(c.SP + 124u);
        c.S6 = mem.ReadU32(c.SP + 120u);
        c.S5 = mem.ReadU32(c.SP + 116u);
        c.S4 = mem.ReadU32(c.SP + 112u);
        c.S3 = mem.ReadU32(c.SP + 108u);
        c.S2 = mem.ReadU32(c.SP + 104u);
        c.S1 = mem.ReadU32(c.SP + 100u);
        c.S0 = mem.ReadU32(c.SP + 96u);
        c.SP = c.SP + 136u;
    }

}

} // namespace Recompiled
