/*
 * Game-object routines written against an emulated register file (CpuContext) and memory
 * (PSMemory). Each method takes a frame off SP, saves RA and the S registers it uses, works on the
 * record whose address arrives in A0, and restores those registers on exit. The spawner allocates
 * child records through AllocEntity_cat and seeds each one's position and index. The two puff and
 * explosion updates run setup once while the halfword at +44 is zero, then move the record each
 * call until DestroyEntity_cat. EntityOlroxDrool_cat and UnkCollisionFunc5_cat reach other code
 * through function pointers read from memory and run by Dispatcher.Call.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;
public static partial class SoTN_cat
{
    /// <summary>
    /// Spawns (A1 &amp; 0xff) children of the record in A0. Child x starts at the parent's +2 plus
    /// A3 and advances each pass by the caller's stack slot +24, sign-extended from 16 bits. Child
    /// y is the parent's +6 plus the caller's slot +16. A count of 0x103 spawns 3; example: count
    /// 3, x 100, step 16 gives children at x 100, 116 and 132 with indices 0, 1 and 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityGreyPuffSpawner_cat(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 56u;
        c.V1 = a.ReadU32(c.SP + 72);
        a.WriteU32(c.SP + 32, c.S2);
        c.S2 = c.A0;
        a.WriteU32(c.SP + 24, c.S0);
        a.WriteU32(c.SP + 52, c.RA);
        a.WriteU32(c.SP + 48, c.S6);
        a.WriteU32(c.SP + 44, c.S5);
        a.WriteU32(c.SP + 40, c.S4);
        a.WriteU32(c.SP + 36, c.S3);
        a.WriteU32(c.SP + 28, c.S1);
        c.V0 = a.ReadU16(c.S2 + 6);
        c.S3 = c.A1;
        c.S6 = c.V0 + c.V1;
        c.V0 = a.ReadU16(c.S2 + 2);
        c.V1 = a.ReadU32(c.SP + 80);
        c.A0 = c.V0 + c.A3;
        c.V0 = c.S3 & 0xff;
        // Only a zero low byte reaches here, since the masked value cannot be negative.
        if ((int)c.V0 <= 0)
        {
            c.S0 = 0;
            goto Epilogue;
        }
        c.S0 = 0;
        c.S4 = 0x80080000u;
        c.S4 -= 0x56a8;
        c.V0 = c.V1 << 16;
        c.S5 = (uint)((int)c.V0 >> 16);
        c.S1 = c.A0;
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            
            c.A0 = c.S4;
            // AllocEntity_cat gets a start address in A0 and an end 6016 bytes beyond it in A1; a
            // zero V0 means no record.
            c.A1 = c.S4 + 6016;
            c.RA = 0x801C030Cu;
            AllocEntity_cat(c, m);
            c.V1 = c.V0;
            // On a zero result the child is skipped, but the index and x still advance, so later
            // children keep their positions.
            if (c.V1 == 0)
            {
                c.V0 = 0x15;
            } else
            {
                c.V0 = 0x15;
                a.WriteU16(c.V1 + 38, (ushort)c.V0);
                c.V0 = 0x801C0000u;
                c.V0 += 0x474;
                // The child gets 0x15 at +38 and the address 0x801C0474 at +40.
                a.WriteU32(c.V1 + 40, c.V0);
                a.WriteU16(c.V1 + 2, (ushort)c.S1);
                a.WriteU16(c.V1 + 6, (ushort)c.S6);
                // The child's +48 takes the loop index, and its +36 takes the parent's +36 plus
                // one.
                a.WriteU16(c.V1 + 48, (ushort)c.S0);
                c.V0 = a.ReadU16(c.S2 + 36);
                c.V0++;
                a.WriteU16(c.V1 + 36, (ushort)c.V0);
            }
            c.S0++;
            c.V0 = c.S3 & 0xff;
            c.V0 = (uint)((int)c.S0 < (int)c.V0 ? 1 : 0);
            if (c.V0 == 0)
            {
                break;
            }
            c.S1 += c.S5;
        }
        while (true);
        c.S1 += c.S5;
    Epilogue:
        c.RA = a.ReadU32(c.SP + 52);
        c.S6 = a.ReadU32(c.SP + 48);
        c.S5 = a.ReadU32(c.SP + 44);
        c.S4 = a.ReadU32(c.SP + 40);
        c.S3 = a.ReadU32(c.SP + 36);
        c.S2 = a.ReadU32(c.SP + 32);
        c.S1 = a.ReadU32(c.SP + 28);
        c.S0 = a.ReadU32(c.SP + 24);
        c.SP += 56;
        return;
    }

    /// <summary>
    /// Per-call update of the record in A0. On the first call (+44 zero) it takes a step word for
    /// +12 from a table at 0x80181DD4 indexed by the byte at +148, and a start value for +86 from a
    /// byte table at 0x80181DEC indexed by +48. It then bumps +44. Later calls count in +82 and
    /// destroy the record once that count exceeds a limit chosen by +48.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityExplosionVariants_cat(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 24u;
        c.A2 = c.A0;
        a.WriteU32(c.SP + 16, c.RA);
        c.V0 = a.ReadU16(c.A2 + 44);
        if (c.V0 != 0)
        {
            c.A0 = 0x0C000000;
        } else
        {
            c.A0 = 0x0C000000;
            c.A0 |= 0x2000;
            c.V0 = a.ReadU8(c.A2 + 148);
            c.V1 = a.ReadU16(c.A2 + 44);
            // The byte index is scaled by 4 to address a table of words.
            c.V0 = c.V0 << 2;
            c.At = 0x80180000u;
            c.At = (uint)((int)c.At + c.V0);
            c.A1 = a.ReadU32(c.At + 0x1dd4);
            c.V1++;
            a.WriteU32(c.A2 + 52, c.A0);
            c.A0 = a.ReadU16(c.A2 + 48);
            c.V0 = 0x8195;
            a.WriteU16(c.A2 + 22, (ushort)c.V0);
            c.V0 = 2;
            a.WriteU16(c.A2 + 84, (ushort)c.V0);
            a.WriteU32(c.A2 + 12, c.A1);
            c.At = 0x80180000u;
            c.At = (uint)((int)c.At + c.A0);
            c.A0 = a.ReadU8(c.At + 0x1dec);
            c.V0 = 0x10;
            a.WriteU8(c.A2 + 24, (byte)c.V0);
            a.WriteU16(c.A2 + 44, (ushort)c.V1);
            a.WriteU16(c.A2 + 86, (ushort)c.A0);
            goto Epilogue;
        }
        c.V0 = a.ReadU16(c.A2 + 82);
        c.A0 = a.ReadU32(c.A2 + 12);
        c.V0++;
        a.WriteU16(c.A2 + 82, (ushort)c.V0);
        c.V0 = a.ReadU32(c.A2 + 4);
        c.V1 = a.ReadU16(c.A2 + 82);
        // +4 drops by the step at +12 on every later call.
        c.V0 -= c.A0;
        c.V1 &= 1;
        // A set bit 0 means the new count is odd; only even counts advance +86, so counts 1 to 4
        // bump it at 2 and 4.
        if (c.V1 != 0)
        {
            a.WriteU32(c.A2 + 4, c.V0);
        } else
        {
            a.WriteU32(c.A2 + 4, c.V0);
            c.V0 = a.ReadU16(c.A2 + 86);
            c.V0 = (ushort)(c.V0 + 1);
            a.WriteU16(c.A2 + 86, (ushort)c.V0);
        }
        c.V0 = a.ReadU16(c.A2 + 48);
        c.V1 = (uint)(short)a.ReadU16(c.A2 + 82);
        // +48 times 2 indexes halfword limits at 0x80181DF0. Example: a limit of 20 keeps the
        // record through count 20 and destroys it on the call that makes the count 21.
        c.V0 = c.V0 << 1;
        c.At = 0x80180000u;
        c.At = (uint)((int)c.At + c.V0);
        c.V0 = a.ReadU16(c.At + 0x1df0);
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.A0 = c.A2;
            c.RA = 0x801C0464u; 
            DestroyEntity_cat(c, m);
        }
    Epilogue:
        c.RA = a.ReadU32(c.SP + 16);
        c.SP += 24;
        return;
    }

    /// <summary>
    /// Same two-phase shape as EntityExplosionVariants_cat. Setup writes fixed values (5 at +84, 1
    /// at +86, 3 at +25) and copies one halfword from 0x80181DAC into both +26 and +28. It loads
    /// the +12 step from a word table at 0x80181DBC; both tables are indexed by +48.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityGreyPuff_cat(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 24u;
        c.A1 = c.A0;
        a.WriteU32(c.SP + 16, c.RA);
        c.V0 = a.ReadU16(c.A1 + 44);
        if (c.V0 != 0)
        {
            c.V0 = 0x0C000000;
        } else
        {
            c.V0 = 0x0C000000;
            c.V0 |= 0x2000;
            a.WriteU32(c.A1 + 52, c.V0);
            c.V0 = 0x8195;
            a.WriteU16(c.A1 + 22, (ushort)c.V0);
            c.V0 = 5;
            a.WriteU16(c.A1 + 84, (ushort)c.V0);
            c.V0 = 1;
            a.WriteU16(c.A1 + 86, (ushort)c.V0);
            c.V0 = 0x10;
            a.WriteU8(c.A1 + 24, (byte)c.V0);
            c.V0 = a.ReadU16(c.A1 + 48);
            c.V1 = 3;
            a.WriteU8(c.A1 + 25, (byte)c.V1);
            c.V1 = a.ReadU16(c.A1 + 48);
            c.V0 = c.V0 << 1;
            c.At = 0x80180000u;
            c.At = (uint)((int)c.At + c.V0);
            c.V0 = a.ReadU16(c.At + 0x1dac);
            c.V1 = c.V1 << 2;
            a.WriteU16(c.A1 + 26, (ushort)c.V0);
            a.WriteU16(c.A1 + 28, (ushort)c.V0);
            c.V0 = a.ReadU16(c.A1 + 44);
            c.At = 0x80180000u;
            c.At = (uint)((int)c.At + c.V1);
            c.V1 = a.ReadU32(c.At + 0x1dbc);
            c.V0++;
            a.WriteU16(c.A1 + 44, (ushort)c.V0);
            a.WriteU32(c.A1 + 12, c.V1);
            goto Epilogue;
        }

        c.V0 = a.ReadU16(c.A1 + 82);
        c.A0 = a.ReadU32(c.A1 + 12);
        c.V0++;
        a.WriteU16(c.A1 + 82, (ushort)c.V0);
        c.V0 = a.ReadU32(c.A1 + 4);
        c.V1 = a.ReadU16(c.A1 + 82);
        c.V0 -= c.A0;
        c.V1 &= 1;
        if (c.V1 != 0)
        {
            a.WriteU32(c.A1 + 4, c.V0);
        } else
        {
            a.WriteU32(c.A1 + 4, c.V0);
            c.V0 = a.ReadU16(c.A1 + 86);
            c.V0 = (ushort)(c.V0 + 1);
            a.WriteU16(c.A1 + 86, (ushort)c.V0);
        }
        c.V0 = (uint)(short)a.ReadU16(c.A1 + 82);
        // The record survives while the signed count is below 0x25, so the 37th update after setup
        // destroys it.
        c.V0 = (uint)((int)c.V0 < 0x25 ? 1 : 0);
        if (c.V0 == 0)
        {
            c.A0 = c.A1;
            c.RA = 0x801C0558u;
            DestroyEntity_cat(c, m);
        }
    Epilogue:
        c.RA = a.ReadU32(c.SP + 16);
        c.SP += 24;
        return;
    }

    /// <summary>
    /// The state in +44 selects the path: zero runs setup, one runs the update, and any other value
    /// returns without work.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityOlroxDrool_cat(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 56u;
        a.WriteU32(c.SP + 44, c.S1);
        c.S1 = c.A0;
        a.WriteU32(c.SP + 48, c.RA);
        a.WriteU32(c.SP + 40, c.S0);
        c.V1 = a.ReadU16(c.S1 + 44);
        if (c.V1 == 0)
        {
            c.V0 = 1;
        } else
        {
            c.V0 = 1;
            if (c.V1 != c.V0)
            {
                goto Epilogue;
            }
            goto Update;
        }

        c.A0 = 0x80180000u;
        c.A0 = c.A0 + 0x1134;
        c.RA = 0x801C05ACu;
        InitializeEntity_cat(c, m);

        c.A0 = 2u;
        c.V0 = 0x80040000u;
        c.V0 = a.ReadU32(c.V0 - 0x3848);
        c.A1 = 1;
        c.RA = 0x801C05C4u;
        // Calls the function whose address is stored at 0x8003C7B8 with A0 = 2 and A1 = 1. Its
        // result is taken as a signed 16-bit index, and -1 ends setup.
        Dispatcher.Call(c, m, c.V0);
        c.V0 <<= 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.V0 = 0xffffffffu;
        if (c.A0 == c.V0)
        {
            c.V0 = c.A0 << 1;
            goto Epilogue;
        }
        // Multiplies the index by 52 through shifts and adds: 2i, 3i, 12i, 13i, then 52i. Example:
        // index 3 gives 156, so the first record sits 156 bytes past 0x80086FEC.
        c.V0 = c.A0 << 1;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A0;
        c.V0 = c.V0 << 2;
        c.V1 = 0x80080000u;
        c.V1 += 0x6fec;
        c.S0 = c.V0 + c.V1;
        c.V0 = a.ReadU32(c.S1 + 52);
        c.V1 = 0x800000;
        // +100 keeps the index for the release call, and +124 keeps the record address for the
        // update path.
        a.WriteU32(c.S1 + 100, c.A0);
        a.WriteU16(c.S1 + 60, (ushort)0);
        a.WriteU32(c.S1 + 124, c.S0);
        c.V0 |= c.V1;
        if (c.S0 == 0)
        {
            a.WriteU32(c.S1 + 52, c.V0);
            goto Epilogue;
        }
        a.WriteU32(c.S1 + 52, c.V0);
        c.A0 = 0x40;
        c.A2 = 0xff;
        c.A1 = 0x10;
        // Follows the word at offset 0 of each record until it is zero. Each record gets the
        // entity's x at +8 and +20 and its y at +10 and +22, plus fixed bytes. It also gets bits
        // 0x37 ORed into +50 and the entity's +36 plus one at +38.
        do
        {
            ZalriVel.Runtime.Interrupts.Poll(c, m);
            c.V0 = a.ReadU16(c.S1 + 2);
            a.WriteU16(c.S0 + 20, (ushort)c.V0);
            a.WriteU16(c.S0 + 8, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 6);
            a.WriteU8(c.S0 + 4, (byte)c.A0);
            a.WriteU8(c.S0 + 16, (byte)0);
            a.WriteU8(c.S0 + 5, (byte)c.A0);
            a.WriteU8(c.S0 + 17, (byte)0);
            a.WriteU8(c.S0 + 6, (byte)c.A2);
            a.WriteU8(c.S0 + 18, (byte)c.A1);
            a.WriteU16(c.S0 + 22, (ushort)c.V0);
            a.WriteU16(c.S0 + 10, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S0 + 50);
            c.V1 = a.ReadU16(c.S1 + 36);
            c.V0 = c.V0 | 0x37;
            c.V1++;
            a.WriteU16(c.S0 + 50, (ushort)c.V0);
            a.WriteU16(c.S0 + 38, (ushort)c.V1);
            c.S0 = a.ReadU32(c.S0);
        }
        while (c.S0 != 0);
        goto Epilogue;
    Update:
        c.S0 = a.ReadU32(c.S1 + 124);
        c.A0 = 0x80180000u;
        c.A0 += 0x1df8;
        c.A1 = 0;
        c.RA = 0x801C0698u;
        // A nonzero low byte from CheckColliderOffsets_cat, called with the table at 0x80181DF8,
        // counts as contact.
        CheckColliderOffsets_cat(c, m);
        c.V0 &= 0xff;
        if (c.V0 != 0)
        {
            c.V0 = a.ReadU16(c.S0 + 22);
            // On contact the record's +22 grows by 2 per call, and +46 lets the explosion spawner
            // run only once.
            c.V0 = (ushort)(c.V0 + 2);
            a.WriteU16(c.S0 + 22, (ushort)c.V0);
            c.V0 = a.ReadU16(c.S1 + 46);
            if (c.V0 != 0)
            {
                c.A0 = c.S1;
            } else
            {
                c.A0 = c.S1;
                c.A1 = 1;
                c.V0 = 3;
                c.A2 = 2;
                c.A3 = 0;
                a.WriteU32(c.SP + 16, 0);
                a.WriteU32(c.SP + 20, c.V0);
                a.WriteU32(c.SP + 24, 0);
                c.RA = 0x801C06E4u;
                EntityExplosionVariantsSpawner_cat(c, m);
                c.V0 = 1;
                a.WriteU16(c.S1 + 46, (ushort)c.V0);
            }
        } else
        {
            c.V0 = a.ReadU32(c.S1 + 12);
            c.V1 = a.ReadU32(c.S1 + 4);
            // Without contact, +12 grows by 0x400 and the new value is added to +4, so +4 moves
            // faster on each call.
            c.V0 += 0x400;
            c.V1 += c.V0;
            a.WriteU32(c.S1 + 12, c.V0);
            a.WriteU32(c.S1 + 4, c.V1);
            c.V0 = (uint)(short)a.ReadU16(c.S0 + 10);
            c.V1 = (uint)(short)a.ReadU16(c.S0 + 22);
            c.A0 = c.V0;
            c.V0 -= c.V1;
            // Keeps +22 within 8 of the record's old y at +10. Example: +10 = 100 and +22 = 80
            // give a gap of 20, so +22 becomes 92.
            c.V0 = (uint)((int)c.V0 < 9 ? 1 : 0);
            if (c.V0 != 0)
            {
                c.V0 = c.A0 - 8;
            } else
            {
                c.V0 = c.A0 - 8;
                a.WriteU16(c.S0 + 22, (ushort)c.V0);
            }
        }
        c.V0 = a.ReadU16(c.S1 + 2);
        c.V1 = (uint)(short)a.ReadU16(c.S0 + 22);
        a.WriteU16(c.S0 + 8, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 2);
        a.WriteU16(c.S0 + 20, (ushort)c.V0);
        c.V0 = a.ReadU16(c.S1 + 6);
        a.WriteU16(c.S0 + 10, (ushort)c.V0);
        c.V0 <<= 16;
        c.V0 = (uint)((int)c.V0 >> 16);
        // Once the entity's new y is below +22, the index from +100 is passed to the function
        // pointer at 0x8003C7B4 and the entity is destroyed.
        c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
        if (c.V0 != 0)
        {
            c.A0 = a.ReadU32(c.S1 + 100);
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32(c.V0 - 0x384c);
            c.RA = 0x801C0778u;
            Dispatcher.Call(c, m, c.V0);
            c.A0 = c.S1;
            c.RA = 0x801C0780u;
            DestroyEntity_cat(c, m);
        }
    Epilogue:
        c.RA = a.ReadU32(c.SP + 48);
        c.S1 = a.ReadU32(c.SP + 44);
        c.S0 = a.ReadU32(c.SP + 40);
        c.SP += 56;
        return;
    }

    /// <summary>
    /// After FallEntity_cat, adds the words at +8 and +12 to +0 and +4 of the record whose address
    /// is held at 0x8006C3B8. A0 points to two halfword offsets added to the probe point. Returns 1
    /// in V0 only on a hit whose rebound value is above -0x10000, otherwise 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc5_cat(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)m;
        c.SP -= 64u;
        a.WriteU32(c.SP + 56, c.S0);
        a.WriteU32(c.SP + 60, c.RA);
        c.S0 = c.A0;
        c.RA = 0x801C07ACu;
        FallEntity_cat(c, m);
        c.A1 = 0x80070000u;
        c.A1 = a.ReadU32(c.A1 - 0x3c48);
        c.V0 = a.ReadU32(c.A1);
        c.V1 = a.ReadU32(c.A1 + 8);
        c.V0 += c.V1;
        a.WriteU32(c.A1, c.V0);
        c.V0 = a.ReadU32(c.A1 + 4);
        c.V1 = a.ReadU32(c.A1 + 12);
        c.A0 = a.ReadU32(c.A1 + 12);
        c.V0 += c.V1;
        // A negative +12 skips the probe and returns 0.
        if ((int)c.A0 < 0)
        {
            a.WriteU32(c.A1 + 4, c.V0);
        } else
        {
            a.WriteU32(c.A1 + 4, c.V0);
            // SP+16 is the buffer the probe fills. A0 and A1 are the record's halfwords at +2 and
            // +6 plus the offsets, sign-extended from 16 bits.
            c.A2 = c.SP + 0x10;
            c.A3 = 0;
            c.A0 = a.ReadU16(c.A1 + 2);
            c.A1 = a.ReadU16(c.A1 + 6);
            c.V0 = a.ReadU16(c.S0);
            c.V1 = a.ReadU16(c.S0 + 2);
            c.A0 = c.A0 + c.V0;
            c.A1 = c.A1 + c.V1;
            c.A0 <<= 16;
            c.A1 <<= 16;
            c.A0 = (uint)((int)c.A0 >> 16);
            c.V0 = 0x80040000u;
            c.V0 = a.ReadU32(c.V0 - 0x3844);
            c.A1 = (uint)((int)c.A1 >> 16);
            c.RA = 0x801C0824u;
            
            Dispatcher.Call(c, m, c.V0);

            c.V0 = a.ReadU32(c.SP + 16);
            // A clear bit 0 in the buffer's first word means no hit, so 0 is returned.
            c.V0 &= 1;
            if (c.V0 == 0)
            {
                c.V0 = 0;
                goto Epilogue;
            }
            c.V0 = 0;
            c.A0 = 0x80070000u;
            c.A0 = a.ReadU32(c.A0 - 0x3c48);
            // SP+0x28 is buffer offset 24; that halfword is added to the record's +6.
            c.A1 = a.ReadU16(c.SP + 0x28);
            c.V0 = a.ReadU16(c.A0 + 6);
            c.V1 = a.ReadU32(c.A0 + 12);
            c.V0 += c.A1;
            // Negates +12 and halves it toward zero by adding the sign bit before the arithmetic
            // shift, so -3 becomes -1.
            c.V1 = 0 - c.V1;
            a.WriteU16(c.A0 + 6, (ushort)c.V0);
            c.V0 = c.V1 >> 31;
            c.V1 += c.V0;
            c.V1 = (uint)((int)c.V1 >> 1);
            c.V0 = 0xffff0000u;
            // Example: +12 of 0x18000 becomes -0xC000 and returns 1, while 0x30000 becomes
            // -0x18000 and returns 0.
            c.V0 = (uint)((int)c.V0 < (int)c.V1 ? 1 : 0);
            if (c.V0 == 0)
            {
                a.WriteU32(c.A0 + 12, c.V1);
            } else
            {
                a.WriteU32(c.A0 + 12, c.V1);
                c.V0 = 1;
                goto Epilogue;
            }
        }
        c.V0 = 0;
    Epilogue:
        c.RA = a.ReadU32(c.SP + 60);
        c.S0 = a.ReadU32(c.SP + 56);
        c.SP += 64;
        return;
    }
}
