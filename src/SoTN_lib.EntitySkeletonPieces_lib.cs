/*
 * Entity update routines that run against an emulated CPU context: each takes the entity record
 * address in A0, keeps it in a saved register, and branches on the halfword at offset 44. When
 * that halfword is zero, the routine calls InitializeEntity_lib with a fixed table address and
 * then seeds fields; otherwise it runs the per-frame step. Every routine saves RA and the S
 * registers it uses in its own stack frame and restores them before returning, because the nested
 * calls overwrite RA.
 */
namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_lib
{
    /// <summary>
    /// Per-frame step: counts down the byte at +136, and while it is nonzero advances +30 from a
    /// table and calls FallEntity_lib and MoveEntity_lib.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySkeletonPieces_lib(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;

        /* Stack frame: 24 bytes */
        c.SP -= 24;
        // S0 is saved here because it is reused to hold the entity pointer across the calls below.
        p.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 20, c.RA);
        c.V0 = p.ReadU16((c.S0 + 44));
        if (c.V0 != 0)
        {
            // The decrement is stored as a byte, so a counter already at 0 wraps to 255 and keeps
            // the entity running rather than expiring.
            c.V0 = p.ReadU8((c.S0 + 136));
            c.V0 = c.V0 - 1;
            p.WriteU8((c.S0 + 136), (byte)c.V0);
            c.V0 = c.V0 & 255;
            // The counter reaches zero on the call where it goes from 1 to 0.
            if (c.V0 == 0)
            {
                c.V0 = 2;
                p.WriteU16((c.S0 + 38), (ushort)c.V0);
                c.V0 = 2149318656u;
                c.V0 = c.V0 + 27748;
                p.WriteU32((c.S0 + 40), c.V0);
                p.WriteU16((c.S0 + 48), (ushort)0);
                // Clearing +44 sends the next call back through the initialisation branch.
                p.WriteU16((c.S0 + 44), (ushort)0);
            }
            else
            {
                c.V0 = 2;
                // The halfword at +48 picks a halfword table entry, so it is doubled before use;
                // for example, +48 = 3 reads offset 6 of the table at 11408.
                c.V0 = p.ReadU16((c.S0 + 48));
                c.V1 = p.ReadU16((c.S0 + 30));
                c.V0 = c.V0 << 1;
                c.At = 2149056512u;
                c.At = c.At + c.V0;
                c.V0 = p.ReadU16((c.At + 11408));
                c.V1 = c.V1 + c.V0;
                p.WriteU16((c.S0 + 30), (ushort)c.V1);
                c.RA = 2149381860u;
                FallEntity_lib(c, m);
                c.RA = 2149381868u;
                MoveEntity_lib(c, m);
            }
        }
        else
        {
            // At initialisation, +25 is set to 4 and +86 becomes +48 plus 15, so +48 = 2 gives 17.
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2468;
            c.RA = 2149381920u;
            InitializeEntity_lib(c, m);
            c.V0 = 4;
            p.WriteU8((c.S0 + 25), (byte)c.V0);
            c.V0 = p.ReadU16((c.S0 + 48));
            c.V1 = p.ReadU16((c.S0 + 20));
            c.V0 = c.V0 + 15;
            if (c.V1 == 0)
            {
                p.WriteU16((c.S0 + 86), (ushort)c.V0);
            }
            else
            {
                p.WriteU16((c.S0 + 86), (ushort)c.V0);
                // When the halfword at +20 is nonzero, the 32-bit value at +8 is negated.
                c.V0 = p.ReadU32((c.S0 + 8));
                c.V0 = 0 - c.V0;
                p.WriteU32((c.S0 + 8), c.V0);
            }
        }
        c.RA = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    /// <summary>
    /// Initialisation picks a word from a table by horizontal player distance and sets +12 to a
    /// fixed value; each later frame adds to +30 and +12, moves the entity, and destroys it once
    /// its +6 passes 240.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySkeletonThrownBone_lib(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;

        /* Stack frame: 24 bytes */
        c.SP -= 24;
        p.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 20, c.RA);
        c.V0 = p.ReadU16((c.S0 + 44));
        if (c.V0 != 0)
        {
            // Bit 256 of the word at +52 switches the step to a single Dispatcher.Call with both
            // arguments set to zero.
            c.V0 = p.ReadU32((c.S0 + 52));
            c.V0 = c.V0 & 256;
            if (c.V0 == 0)
            {
                // A0 is set to zero before MoveEntity_lib, so that call receives 0 as its first
                // argument.
                c.A0 = 0;
                c.V0 = p.ReadU16((c.S0 + 30));
                c.V1 = p.ReadU32((c.S0 + 12));
                c.V0 = c.V0 + 128;
                c.V1 = c.V1 + 9216;
                p.WriteU16((c.S0 + 30), (ushort)c.V0);
                p.WriteU32((c.S0 + 12), c.V1);
                c.RA = 2149382080u;
                MoveEntity_lib(c, m);
                // The comparison is on the sign-extended halfword, so 240 keeps the entity and 241
                // or more destroys it.
                c.V0 = (uint)(short)p.ReadU16((c.S0 + 6));
                c.V0 = (int)c.V0 < 241 ? 1u : 0u;
                if (c.V0 == 0)
                {
                    c.A0 = c.S0;
                    c.RA = 2149382108u;
                    DestroyEntity_lib(c, m);
                }
            }
            else
            {
                c.A0 = 0;
                c.A1 = 0;
                c.RA = 2149382044u;
                Dispatcher.Call(c, m, 2149331632u);
            }
        }
        else
        {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2480;
            c.RA = 2149382132u;
            InitializeEntity_lib(c, m);
            // The 32-bit value at +4 drops by 4096 before the distance is measured.
            c.V0 = p.ReadU32((c.S0 + 4));
            c.V0 = c.V0 - 4096;
            p.WriteU32((c.S0 + 4), c.V0);
            c.RA = 2149382152u;
            GetDistanceToPlayerX_lib(c, m);
            // The distance is divided by 32 and clamped to 7, and then times 4 gives a word offset
            // into the table at 11508. A distance of 100 gives index 3 (offset 12); 300 gives 9,
            // which is clamped to 7 (offset 28).
            c.V1 = c.V0 >> 5;
            c.V0 = c.V1 < 8 ? 1u : 0u;
            if (c.V0 != 0)
            {
                c.V0 = c.V1 << 2;
            }
            else
            {
                c.V0 = c.V1 << 2;
                c.V1 = 7;
                c.V0 = c.V1 << 2;
            }
            // The halfword at +20 decides the sign of the table word stored at +8: it is negated
            // when +20 is nonzero.
            c.V1 = p.ReadU16((c.S0 + 20));
            c.At = 2149056512u;
            c.At = c.At + c.V0;
            c.A0 = p.ReadU32((c.At + 11508));
            if (c.V1 == 0)
            {
                // OR-ing in 32768 makes +12 equal to 0xFFFB8000 on both paths.
                c.V0 = 4294639616u;
            }
            else
            {
                c.V0 = 4294639616u;
                c.A0 = 0 - c.A0;
            }
            c.V0 = c.V0 | 32768;
            p.WriteU32((c.S0 + 12), c.V0);
            c.V0 = 4;
            p.WriteU32((c.S0 + 8), c.A0);
            p.WriteU8((c.S0 + 25), (byte)c.V0);
        }
        c.RA = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    /// <summary>
    /// Sets up fixed fields on its first call, then each frame copies position-style fields from
    /// the record 188 bytes below itself and destroys itself when that record's +38 is no longer
    /// 67.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnusedSkeletonEntity_lib(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;

        /* Stack frame: 24 bytes */
        c.SP -= 24;
        p.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        p.WriteU32(c.SP + 20, c.RA);
        c.V0 = p.ReadU16((c.S0 + 44));
        if (c.V0 == 0)
        {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2456;
            c.RA = 2149382292u;
            InitializeEntity_lib(c, m);
            // The byte at +25 is read after InitializeEntity_lib, so the OR with 11 keeps the bits
            // that call set.
            c.V1 = p.ReadU8((c.S0 + 25));
            c.V0 = 288;
            p.WriteU16((c.S0 + 26), (ushort)c.V0);
            c.V0 = 512;
            p.WriteU16((c.S0 + 28), (ushort)c.V0);
            p.WriteU8((c.S0 + 108), (byte)0);
            p.WriteU16((c.S0 + 60), (ushort)0);
            c.V1 = c.V1 | 11;
            p.WriteU8((c.S0 + 25), (byte)c.V1);
        }
        else
        {
            // Each negative offset is 188 bytes below the field it fills: -168 feeds +20, -102
            // feeds +86, and -186 feeds +2. The copied +6 is lowered by 20, and the copied +36 is
            // lowered by 1.
            c.V0 = p.ReadU16((c.S0 - 168));
            c.A0 = p.ReadU16((c.S0 - 102));
            c.A1 = p.ReadU16((c.S0 - 186));
            c.V1 = p.ReadU16((c.S0 - 182));
            p.WriteU16((c.S0 + 20), (ushort)c.V0);
            c.V0 = p.ReadU16((c.S0 - 152));
            c.V1 = c.V1 - 20;
            p.WriteU16((c.S0 + 6), (ushort)c.V1);
            c.V1 = p.ReadU16((c.S0 - 150));
            p.WriteU16((c.S0 + 86), (ushort)c.A0);
            p.WriteU16((c.S0 + 2), (ushort)c.A1);
            c.V0 = c.V0 - 1;
            p.WriteU16((c.S0 + 36), (ushort)c.V0);
            c.V0 = 67;
            // V1 holds the halfword at -150, which is the +38 of the record below.
            if (c.V1 != c.V0)
            {
                c.A0 = c.S0;
                c.RA = 2149382404u;
                DestroyEntity_lib(c, m);
            }
        }
        c.RA = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP += 24;
    }

    /// <summary>
    /// When the byte at +72 is nonzero, this routine allocates a new entity, sets it up from the
    /// current one with argument 14, and fills fixed fields in it. It also clears +60 on itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntityMistDoor_lib(CpuContext c, IMemory m)
    {
        var p = (PSMemory)m;

        /* Stack frame: 32 bytes */
        c.SP -= 32;
        p.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0;
        p.WriteU32(c.SP + 24, c.RA);
        p.WriteU32(c.SP + 16, c.S0);
        c.V0 = p.ReadU16((c.S1 + 44));
        if (c.V0 == 0)
        {
            c.A0 = 2149056512u;
            c.A0 = c.A0 + 2096;
            c.RA = 2149382476u;
            InitializeEntity_lib(c, m);
            // Initialisation does not return early, so the +72 check below also runs on the first
            // call.
            c.V0 = 1;
            p.WriteU16((c.S1 + 60), (ushort)c.V0);
            c.V0 = 32767;
            p.WriteU16((c.S1 + 62), (ushort)c.V0);
            c.V0 = 12;
            p.WriteU8((c.S1 + 70), (byte)c.V0);
            c.V0 = 24;
            p.WriteU16((c.S1 + 64), (ushort)0);
            p.WriteU8((c.S1 + 71), (byte)c.V0);
        }
        // S1 holds this entity and S0 holds the newly allocated one, which is why both are saved
        // in the 32-byte frame.
        c.V0 = p.ReadU8((c.S1 + 72));
        if (c.V0 != 0)
        {
            // AllocEntity_lib receives a start address in A0 and an address 6016 bytes above it in
            // A1.
            c.A0 = 2148007936u;
            c.A0 = c.A0 - 10152;
            c.A1 = c.A0 + 6016;
            c.RA = 2149382544u;
            AllocEntity_lib(c, m);
            c.S0 = c.V0;
            // If allocation returns zero, nothing further is written and +60 on this entity stays
            // as it was.
            if (c.S0 == 0)
            {
                c.A0 = 14;
            }
            else
            {
                c.A0 = 14;
                c.A1 = c.S0;
                c.RA = 2149382564u;
                CreateEntityFromCurrentEntity_lib(c, m);
                c.V1 = 2147745792u;
                // A global word chooses which of two table addresses, 11576 or 11596, goes into
                // the new entity's +124.
                c.V1 = p.ReadU32(c.V1 - 13920);
                c.V0 = 128;
                p.WriteU16((c.S0 + 2), (ushort)c.V0);
                c.V0 = 176;
                if (c.V1 == 0)
                {
                    p.WriteU16((c.S0 + 6), (ushort)c.V0);
                    c.V0 = 2149056512u;
                    c.V0 = c.V0 + 11576;
                    p.WriteU32((c.S0 + 124), c.V0);
                }
                else
                {
                    p.WriteU16((c.S0 + 6), (ushort)c.V0);
                    c.V0 = 2149056512u;
                    c.V0 = c.V0 + 11596;
                    p.WriteU32((c.S0 + 124), c.V0);
                }
                // +48 of the new entity is set to 256, and +60 of this entity is cleared only on
                // this successful path.
                c.V0 = 256;
                p.WriteU16((c.S0 + 48), (ushort)c.V0);
                p.WriteU16((c.S1 + 60), (ushort)0);
            }
        }
        // The restores mirror the three saves made at entry.
        c.RA = p.ReadU32(c.SP + 24);
        c.S1 = p.ReadU32(c.SP + 20);
        c.S0 = p.ReadU32(c.SP + 16);
        c.SP += 32;
    }
}
