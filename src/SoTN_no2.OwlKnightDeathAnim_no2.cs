/*
 * Runs a four-step death animation as a state machine, driven by the 16-bit state at offset 46 of
 * the object whose pointer is read from a fixed global address. Each call handles one step: state
 * 0 sets up a linked chain of sprite records, state 1 sets their colours, state 2 animates them
 * each frame, and state 3 hands the first record to a dispatched routine. Any helper that returns
 * true makes the caller add one to the state, so the steps run in order. The helpers expect c.A1
 * to still hold the object pointer when they are entered.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Memory;
using ZalriVel.Runtime.Dispatch;

namespace Recompiled;

public static partial class SoTN_no2
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void OwlKnightDeathAnim_no2(CpuContext c, IMemory m)
    {
        // Every read and write below goes through PSMemory, so a different IMemory here throws
        // InvalidCastException.
        var ps = (PSMemory)m;

        // The object pointer is read again from the same fixed address wherever it is needed
        // instead of being kept in a local.
        c.A1 = 2147942400u;
        c.A1 = ps.ReadU32((uint)(c.A1 + -15432));
        // Reserves a 24-byte stack frame with RA saved at SP+16; the end of the method restores
        // both, so the helper calls cannot lose the return address.
        c.SP = (uint)(c.SP + -24);
        ps.WriteU32(c.SP + 16, c.RA);
        c.V1 = ps.ReadU16(c.A1 + 46);
        c.V0 = 1u;

        bool advance = false;
        // State 1 is tested first and states 0, 2 and 3 after it; states 4 and above match no case
        // and do nothing.
        if (c.V1 == c.V0)
        {
            c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
            advance = SetDeathSpriteColors(c, ps);
        }
        else
        {
            c.V0 = (uint)(((int)c.V1 < 2) ? 1 : 0);
            if (c.V0 != 0)
            {
                c.A0 = 4u;
                if (c.V1 == 0)
                {
                    advance = InitDeathSprites(c, ps, m);
                }
                else
                {
                    c.V0 = 0u;
                }
            }
            else
            {
                c.V0 = 2u;
                if (c.V1 == c.V0)
                {
                    c.V0 = 3u;
                    advance = AnimateDeathSprites(c, ps);
                }
                else
                {
                    c.V0 = 3u;
                    if (c.V1 == c.V0)
                    {
                        c.V0 = 0u;
                        FinishDeath(c, ps, m);
                    }
                    else
                    {
                        c.V0 = 0u;
                    }
                }
            }
        }

        // The state is read again through the global pointer and incremented as a u16, so 65535
        // would wrap to 0.
        if (advance)
        {
            c.V1 = 2147942400u;
            c.V1 = ps.ReadU32((uint)(c.V1 + -15432));
            c.V0 = ps.ReadU16(c.V1 + 46);
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.V1 + 46, (ushort)c.V0);
            c.V0 = 0u;
        }

        c.RA = ps.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Returns false only when the dispatched allocator-like call yields -1, which leaves the state
    /// at 0 so the next frame tries again.
    /// </summary>
    private static bool InitDeathSprites(CpuContext c, PSMemory ps, IMemory m)
    {
        ps.WriteU16(c.A1 + 86, (ushort)0);
        c.V0 = 2147745792u;
        c.V0 = ps.ReadU32((uint)(c.V0 + -14408));
        c.A1 = 2u;
        c.RA = 2149340544u;
        // The callee address comes from a fixed table slot, with A0=4 (set by the caller) and A1=2
        // as arguments; RA is set to the address the callee returns to.
        Dispatcher.Call(c, m, c.V0);
        // Sign-extends the low 16 bits of the result, so 0xFFFF becomes -1 and matches 4294967295u
        // below.
        c.V0 = c.V0 << 16;
        c.A1 = (uint)((int)c.V0 >> 16);
        c.V0 = 4294967295u;
        if (c.A1 == c.V0)
        {
            c.V0 = c.A1 << 1;
            c.V0 = 1u;
            return false;
        }
        // Computes index*52 as ((i*2+i)*4+i)*4; for i=3: 6+3=9, 36, 39, 156, which is 3*52, the
        // byte offset of record 3 in the table.
        c.V0 = c.A1 << 1;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V0 = c.V0 + c.A1;
        c.V0 = c.V0 << 2;
        c.V1 = 2148007936u;
        c.V1 = c.V1 + 28652;
        c.A0 = 2147942400u;
        c.A0 = ps.ReadU32((uint)(c.A0 + -15432));
        c.A2 = c.V0 + c.V1;
        c.V0 = ps.ReadU32(c.A0 + 52);
        c.V1 = 8388608u;
        // Stores the index at object+100 and the first record's address at object+124, which the
        // later states read back.
        ps.WriteU32(c.A0 + 100, c.A1);
        ps.WriteU32(c.A0 + 124, c.A2);
        // Sets bit 0x800000 in the flags word at object+52, which is written on both branches.
        c.V0 = c.V0 | c.V1;
        if (c.A2 == 0)
        {
            ps.WriteU32(c.A0 + 52, c.V0);
        }
        else
        {
            ps.WriteU32(c.A0 + 52, c.V0);
            c.A3 = 72u;
            c.A1 = 112u;
            c.A0 = 128u;
            c.V0 = 18u;

            // Walks the chain through the next pointer at record offset 0 until it is zero, giving
            // every record the same layout; Interrupts.Poll runs once per record.
            do
            {
                Interrupts.Poll(c, m);
                ps.WriteU16(c.A2 + 26, (ushort)c.V0);
                c.V0 = 2149056512u;
                c.V0 = ps.ReadU16(c.V0 + 2242);
                ps.WriteU8(c.A2 + 12, (byte)c.A3);
                ps.WriteU8(c.A2 + 24, (byte)c.A1);
                ps.WriteU8(c.A2 + 36, (byte)c.A3);
                ps.WriteU8(c.A2 + 48, (byte)c.A1);
                c.V1 = 2147942400u;
                c.V1 = ps.ReadU32((uint)(c.V1 + -15432));
                c.V0 = c.V0 + 1;
                ps.WriteU16(c.A2 + 14, (ushort)c.V0);
                c.V0 = ps.ReadU16(c.V1 + 20);
                // A nonzero u16 at object+20 chooses the side: with object x=100 the record gets
                // 113 at +8 and 73 at +20; otherwise 87 and 127.
                if (c.V0 != 0)
                {
                    c.V1 = ps.ReadU16(c.V1 + 2);
                    c.V0 = c.V1 + 13;
                    ps.WriteU16(c.A2 + 8, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.A2 + 8);
                    c.V1 = (uint)(c.V1 + -27);
                }
                else
                {
                    c.V1 = ps.ReadU16(c.V1 + 2);
                    c.V0 = (uint)(c.V1 + -13);
                    ps.WriteU16(c.A2 + 8, (ushort)c.V0);
                    c.V0 = ps.ReadU16(c.A2 + 8);
                    c.V1 = c.V1 + 27;
                }
                ps.WriteU16(c.A2 + 20, (ushort)c.V1);
                c.V1 = ps.ReadU16(c.A2 + 20);
                ps.WriteU16(c.A2 + 32, (ushort)c.V0);
                ps.WriteU16(c.A2 + 44, (ushort)c.V1);
                ps.WriteU8(c.A2 + 40, (byte)c.A0);
                ps.WriteU8(c.A2 + 28, (byte)c.A0);
                ps.WriteU8(c.A2 + 16, (byte)c.A0);
                ps.WriteU8(c.A2 + 4, (byte)c.A0);
                ps.WriteU8(c.A2 + 41, (byte)c.A0);
                ps.WriteU8(c.A2 + 29, (byte)c.A0);
                ps.WriteU8(c.A2 + 17, (byte)c.A0);
                ps.WriteU8(c.A2 + 5, (byte)c.A0);
                ps.WriteU8(c.A2 + 42, (byte)c.A0);
                ps.WriteU8(c.A2 + 30, (byte)c.A0);
                ps.WriteU8(c.A2 + 18, (byte)c.A0);
                ps.WriteU8(c.A2 + 6, (byte)c.A0);
                c.V0 = 2147942400u;
                c.V0 = ps.ReadU32((uint)(c.V0 + -15432));
                c.V1 = ps.ReadU16(c.V0 + 36);
                c.V0 = 1030u;
                ps.WriteU16(c.A2 + 50, (ushort)c.V0);
                ps.WriteU8(c.A2 + 31, (byte)0);
                ps.WriteU16(c.A2 + 38, (ushort)c.V1);
                c.A2 = ps.ReadU32(c.A2 + 0);
                c.V0 = 18u;
            } while (c.A2 != 0);
        }

        // Only the first record and the one it links to get the final positions and byte values,
        // both based on the u16 at object+6 (minus 16 and minus 6).
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU32((uint)(c.V0 + -15432));
        c.A2 = ps.ReadU32(c.V0 + 124);
        c.V1 = 128u;
        ps.WriteU8(c.A2 + 13, (byte)c.V1);
        c.V0 = ps.ReadU8(c.A2 + 13);
        ps.WriteU8(c.A2 + 25, (byte)c.V1);
        c.V0 = c.V0 + 10;
        ps.WriteU8(c.A2 + 37, (byte)c.V0);
        ps.WriteU8(c.A2 + 49, (byte)c.V0);
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU32((uint)(c.V0 + -15432));
        c.A0 = ps.ReadU16(c.V0 + 6);
        c.V0 = ps.ReadU16(c.A2 + 50);
        ps.WriteU8(c.A2 + 31, (byte)0);
        c.A0 = (uint)(c.A0 + -16);
        ps.WriteU16(c.A2 + 10, (ushort)c.A0);
        c.V1 = ps.ReadU16(c.A2 + 10);
        // ORs 49 into the u16 at +50 of the first record, on top of the 1030 the loop wrote there.
        c.V0 = c.V0 | 49;
        ps.WriteU16(c.A2 + 50, (ushort)c.V0);
        ps.WriteU16(c.A2 + 22, (ushort)c.A0);
        c.V1 = c.V1 + 10;
        ps.WriteU16(c.A2 + 34, (ushort)c.V1);
        ps.WriteU16(c.A2 + 46, (ushort)c.V1);
        c.A2 = ps.ReadU32(c.A2 + 0);
        c.V0 = 138u;
        ps.WriteU8(c.A2 + 13, (byte)c.V0);
        ps.WriteU8(c.A2 + 25, (byte)c.V0);
        c.V0 = 176u;
        ps.WriteU8(c.A2 + 37, (byte)c.V0);
        ps.WriteU8(c.A2 + 49, (byte)c.V0);
        c.V0 = 2147942400u;
        c.V0 = ps.ReadU32((uint)(c.V0 + -15432));
        c.V0 = ps.ReadU16(c.V0 + 6);
        c.V0 = (uint)(c.V0 + -6);
        ps.WriteU16(c.A2 + 10, (ushort)c.V0);
        c.V1 = ps.ReadU16(c.A2 + 10);
        ps.WriteU16(c.A2 + 22, (ushort)c.V0);
        c.V1 = c.V1 + 38;
        ps.WriteU16(c.A2 + 34, (ushort)c.V1);
        ps.WriteU16(c.A2 + 46, (ushort)c.V1);
        return true;
    }

    /// <summary>
    /// Sets the colour bytes at +4..6 to 32 and +28..30 to 160 in the first record, then copies
    /// each 4-byte group to +16 and +40, so two pairs of corners match.
    /// </summary>
    private static bool SetDeathSpriteColors(CpuContext c, PSMemory ps)
    {
        c.A2 = ps.ReadU32(c.A1 + 124);
        c.V0 = 32u;
        ps.WriteU8(c.A2 + 6, (byte)c.V0);
        ps.WriteU8(c.A2 + 5, (byte)c.V0);
        ps.WriteU8(c.A2 + 4, (byte)c.V0);
        c.V0 = 160u;
        ps.WriteU8(c.A2 + 30, (byte)c.V0);
        ps.WriteU8(c.A2 + 29, (byte)c.V0);
        ps.WriteU8(c.A2 + 28, (byte)c.V0);
        c.V0 = ps.ReadU32(c.A2 + 4);
        c.V1 = ps.ReadU32(c.A2 + 28);
        ps.WriteU32(c.A2 + 16, c.V0);
        ps.WriteU32(c.A2 + 40, c.V1);
        return true;
    }

    /// <summary>
    /// Returns true once the byte at +31 of the record held in c.A2 reaches 39, which moves the
    /// state to 3.
    /// </summary>
    private static bool AnimateDeathSprites(CpuContext c, PSMemory ps)
    {
        // 0xAAAAAAAB times the frame counter, taking HI shifted right by 2, gives counter/6;
        // multiplying back by 6 and comparing tests divisibility. For 12: HI=8, 8>>2=2, 2*6=12,
        // equal.
        c.V0 = 2863267840u;
        c.A0 = 2147745792u;
        c.A0 = ps.ReadU32((uint)(c.A0 + -13928));
        c.V0 = c.V0 | 43691;
        { ulong p = (ulong)c.A0 * (ulong)c.V0; c.LO = (uint)p; c.HI = (uint)(p >> 32); }
        c.A2 = ps.ReadU32(c.A1 + 124);
        c.V1 = c.HI;
        c.V1 = c.V1 >> 2;
        c.V0 = c.V1 << 1;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 << 1;
        if (c.A0 == c.V0)
        {
            c.V0 = ps.ReadU16(c.A2 + 10);
            c.V0 = c.V0 + 1;
            ps.WriteU16(c.A2 + 10, (ushort)c.V0);
            ps.WriteU16(c.A2 + 22, (ushort)c.V0);
        }

        c.V0 = 2147745792u;
        c.V0 = ps.ReadU32((uint)(c.V0 + -13928));
        // Every fourth frame (low two bits zero) several bytes and halfwords in the first two
        // records increase by one; byte +31 counts these steps.
        c.V0 = c.V0 & 3;
        if (c.V0 == 0)
        {
            c.V0 = ps.ReadU8(c.A2 + 13);
            c.A0 = ps.ReadU8(c.A2 + 37);
            c.V1 = ps.ReadU16(c.A2 + 46);
            c.A1 = ps.ReadU8(c.A2 + 31);
            c.V0 = c.V0 + 1;
            c.A0 = c.A0 + 1;
            c.V1 = c.V1 + 1;
            c.A1 = c.A1 + 1;
            ps.WriteU8(c.A2 + 13, (byte)c.V0);
            ps.WriteU8(c.A2 + 25, (byte)c.V0);
            ps.WriteU8(c.A2 + 37, (byte)c.A0);
            ps.WriteU8(c.A2 + 49, (byte)c.A0);
            ps.WriteU16(c.A2 + 46, (ushort)c.V1);
            ps.WriteU16(c.A2 + 34, (ushort)c.V1);
            ps.WriteU8(c.A2 + 31, (byte)c.A1);
            // c.A2 now holds the second record, so on these frames the check below reads +31 from
            // the second record, and on other frames from the first.
            c.A2 = ps.ReadU32(c.A2 + 0);
            c.V0 = ps.ReadU8(c.A2 + 13);
            c.V1 = ps.ReadU16(c.A2 + 10);
            c.V0 = c.V0 + 1;
            c.V1 = c.V1 + 1;
            ps.WriteU8(c.A2 + 13, (byte)c.V0);
            ps.WriteU8(c.A2 + 25, (byte)c.V0);
            ps.WriteU16(c.A2 + 10, (ushort)c.V1);
            ps.WriteU16(c.A2 + 22, (ushort)c.V1);
        }

        c.V0 = ps.ReadU8(c.A2 + 31);
        c.V0 = (uint)((c.V0 < 39u) ? 1 : 0);
        if (c.V0 != 0)
        {
            c.V0 = 0u;
            return false;
        }
        c.V0 = 0u;
        return true;
    }

    /// <summary>
    /// Passes the first record (object+124) and 6 to a routine at a fixed address; this step always
    /// leaves the state at 3.
    /// </summary>
    private static void FinishDeath(CpuContext c, PSMemory ps, IMemory m)
    {
        c.A0 = ps.ReadU32(c.A1 + 124);
        c.A1 = 6u;
        c.RA = 2149341368u;
        Dispatcher.Call(c, m, 2149375268u);
        if (c.V0 != 0)
        {
            c.V0 = 0u;
            return;
        }
        c.V0 = 0u;
        c.V0 = 1u;
    }
}
