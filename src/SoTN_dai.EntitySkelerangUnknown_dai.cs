/*
 * Per-frame entity routines that pass arguments and results through the CpuContext registers (A0,
 * A1 in; V0 out) and keep their state in fields of an entity record in IMemory. Most of them find
 * that record through a pointer read from one fixed global slot. HuntingGirlTransitionToStep_dai
 * zeroes the entry index (+156) and countdown (+158), so the next HuntingGirlDrawAttack_dai call
 * loads the first 8-byte entry of its table. That routine then moves the entity a little each call
 * until the table ends, and returns 1 in V0 at that point. HuntingGirlDrawSpirit_dai places and
 * fades the primitive that the entity points to at +124, using a mode chosen by A1.
 */
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_dai
{
    /// <summary>
    /// A0 holds the entity. It runs InitializeEntity_dai if the entity needs it, then makes one
    /// dispatched call that depends on a neighbouring halfword.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void EntitySkelerangUnknown_dai(CpuContext c, IMemory m)
    {
        // The frame saves S0 and RA so that both hold their caller's values on return, even though
        // S0 is used as the entity pointer across the calls below.
        c.SP = (uint)((c.SP) - 24);
        m.WriteU32((uint)(c.SP + 16), c.S0);
        c.S0 = c.A0;
        m.WriteU32((uint)(c.SP + 20), c.RA);
        // A zero halfword at +44 is the condition for initialising. After initialising, control
        // falls through to the check below in the same call.
        c.V0 = m.ReadU16((uint)(c.S0 + 44));
        if (c.V0 == 0u)
        {
            // The argument is a fixed address built as a base plus an offset. RA is loaded before
            // each call so the callee sees the expected return-address value.
            c.A0 = 2149056512u;
            c.A0 = (uint)(c.A0 + 2408);
            c.RA = 2149404856u;
            InitializeEntity_dai(c, m);
        }
        // The offset is negative, so this reads a halfword 150 bytes before the entity record.
        // Every value except 58 leads to the dispatched call, which gets the entity in A0.
        c.V1 = m.ReadU16((uint)(c.S0 - 150));
        c.V0 = 58u;
        if (c.V1 != c.V0)
        {
            c.A0 = c.S0;
            c.RA = 2149404880u;
            Dispatcher.Call(c, m, 2149356448u);
        }
        c.RA = m.ReadU32((uint)(c.SP + 20));
        c.S0 = m.ReadU32((uint)(c.SP + 16));
        c.SP = (uint)((c.SP) + 24);
    }
    /// <summary>
    /// A0 is the base of a table of 8-byte entries. Each entry holds s16 dx, s16 dy, u16 target
    /// angle and u16 frame count. V0 returns 1 when the sequence stops or wraps, and 0 otherwise.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HuntingGirlDrawAttack_dai(CpuContext c, IMemory m)
    {
        // This slot holds the current entity pointer. It is read again after each call because the
        // callees may change what it holds.
        c.A1 = 2147942400u;
        c.A1 = m.ReadU32((uint)(c.A1 - 15432));
        c.SP = (uint)((c.SP) - 40);
        m.WriteU32((uint)(c.SP + 36), c.RA);
        m.WriteU32((uint)(c.SP + 32), c.S4);
        m.WriteU32((uint)(c.SP + 28), c.S3);
        m.WriteU32((uint)(c.SP + 24), c.S2);
        m.WriteU32((uint)(c.SP + 20), c.S1);
        m.WriteU32((uint)(c.SP + 16), c.S0);
        // +156 is the entry index and +158 is the frames left in the current entry. The shift by 3
        // turns the index into a byte offset, so index 2 gives an offset of 16.
        c.V0 = m.ReadU16((uint)(c.A1 + 156));
        c.V1 = m.ReadU16((uint)(c.A1 + 158));
        c.V0 = (uint)((c.V0) << 3);
        bool finished = false;
        // While frames remain, no entry is loaded and only the motion update below runs.
        if (c.V1 != 0u)
        {
            c.S4 = (uint)(c.A0 + c.V0);
        }
        else
        {
            c.S4 = (uint)(c.A0 + c.V0);
            c.V1 = (uint)(short)m.ReadU16((uint)(c.S4));
            c.V0 = 32767u;
            // A first halfword of 32767 stops the sequence: V0 = 1 is returned, and no field is
            // moved and no counter is changed.
            if (c.V1 == c.V0)
            {
                c.V0 = 1u;
                finished = true;
            }
            else
            {
                c.V0 = 1u;
                // The entry's frame count becomes the countdown, and it is also the divisor for
                // each of the three per-frame steps.
                c.V1 = m.ReadU16((uint)(c.S4 + 6));
                c.V0 = m.ReadU16((uint)(c.A1 + 20));
                m.WriteU16((uint)(c.A1 + 158), (ushort)c.V1);
                c.S2 = (uint)(short)m.ReadU16((uint)(c.S4));
                // When the halfword at +20 is zero, dx is negated, which mirrors the horizontal
                // motion.
                if (c.V0 != 0u)
                {
                    c.A0 = (uint)(c.V1 & 65535);
                }
                else
                {
                    c.A0 = (uint)(c.V1 & 65535);
                    c.S2 = (uint)(0u - c.S2);
                }
                // Shifting by 16 makes the quotient a 16.16 fixed-point step. For example, dx = 32
                // over 8 frames gives (32<<16)/8 = 0x40000, which is 4.0 per frame, stored at +8.
                c.S2 = (uint)((c.S2) << 16);
                if (c.A0 != 0u)
                {
                    // This reproduces signed division without a .NET exception: int.MinValue / -1
                    // yields LO = 0x80000000 and HI = 0. A zero divisor leaves LO and HI
                    // unchanged.
                    if (c.S2 == 2147483648u && c.A0 == 4294967295u)
                    {
                        c.LO = 2147483648u;
                        c.HI = 0u;
                    }
                    else
                    {
                        c.LO = (uint)((int)c.S2 / (int)c.A0);
                        c.HI = (uint)((int)c.S2 % (int)c.A0);
                    }
                }
                // A zero divisor, or int.MinValue divided by -1, also calls Bios.Break. The same
                // check follows each of the three divisions.
                if (c.A0 == 0) Bios.Break(c, m);
                c.At = 4294967295u;
                if (c.A0 != c.At)
                {
                    c.At = 2147483648u;
                }
                else
                {
                    c.At = 2147483648u;
                    if (c.S2 == c.At) Bios.Break(c, m);
                }
                c.V0 = c.LO;
                m.WriteU32((uint)(c.A1 + 8), c.V0);
                // This is the same 16.16 division for dy, and the result is stored as the vertical
                // step at +12.
                c.S1 = (uint)(short)m.ReadU16((uint)(c.S4 + 2));
                c.S1 = (uint)((c.S1) << 16);
                if (c.A0 != 0u)
                {
                    if (c.S1 == 2147483648u && c.A0 == 4294967295u)
                    {
                        c.LO = 2147483648u;
                        c.HI = 0u;
                    }
                    else
                    {
                        c.LO = (uint)((int)c.S1 / (int)c.A0);
                        c.HI = (uint)((int)c.S1 % (int)c.A0);
                    }
                }
                if (c.A0 == 0) Bios.Break(c, m);
                c.At = 4294967295u;
                if (c.A0 != c.At)
                {
                    c.At = 2147483648u;
                }
                else
                {
                    c.At = 2147483648u;
                    if (c.S1 == c.At) Bios.Break(c, m);
                }
                c.V0 = c.LO;
                m.WriteU32((uint)(c.A1 + 12), c.V0);
                // The turn is the target angle minus the current angle at +30, wrapped into
                // -2048..2048 so the rotation takes the shorter way round a 4096-unit circle.
                c.V1 = m.ReadU16((uint)(c.S4 + 4));
                c.V0 = m.ReadU16((uint)(c.A1 + 30));
                c.V1 = (uint)((c.V1) - c.V0);
                c.V0 = (uint)((c.V1) << 16);
                c.V0 = (uint)((int)c.V0 >> 16);
                // For example, target 3000 and current 0 give 3000, which is at least 2049, so it
                // becomes 3000 - 4096 = -1096. A result below -2048 gets 4096 added instead.
                c.V0 = (uint)((int)c.V0 < 2049 ? 1 : 0);
                if (c.V0 != 0u)
                {
                    c.S0 = (uint)c.V1;
                }
                else
                {
                    c.S0 = (uint)c.V1;
                    c.S0 = (uint)((c.V1) - 4096);
                }
                c.V0 = (uint)((c.S0) << 16);
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (uint)((int)c.V0 < -2048 ? 1 : 0);
                if (c.V0 == 0u)
                {
                    c.V0 = (uint)((c.S0) << 16);
                }
                else
                {
                    c.V0 = (uint)((c.S0) << 16);
                    c.S0 = (uint)((c.S0) + 4096);
                    c.V0 = (uint)((c.S0) << 16);
                }
                c.V0 = (uint)((int)c.V0 >> 16);
                // The wrapped turn divided by the frame count is the per-frame angle step kept at
                // +160. For example, -1096 over 8 frames gives -137.
                if (c.A0 != 0u)
                {
                    if (c.V0 == 2147483648u && c.A0 == 4294967295u)
                    {
                        c.LO = 2147483648u;
                        c.HI = 0u;
                    }
                    else
                    {
                        c.LO = (uint)((int)c.V0 / (int)c.A0);
                        c.HI = (uint)((int)c.V0 % (int)c.A0);
                    }
                }
                if (c.A0 == 0) Bios.Break(c, m);
                c.At = 4294967295u;
                if (c.A0 != c.At)
                {
                    c.At = 2147483648u;
                }
                else
                {
                    c.At = 2147483648u;
                    if (c.V0 == c.At) Bios.Break(c, m);
                }
                c.V0 = c.LO;
                // When byte +134 is zero, the pointer at +152 is cleared, so the update below does
                // not reposition anything.
                c.V1 = m.ReadU8((uint)(c.A1 + 134));
                if (c.V1 == 0u)
                {
                    m.WriteU16((uint)(c.A1 + 160), (ushort)c.V0);
                    m.WriteU32((uint)(c.A1 + 152), 0u);
                }
                else
                {
                    m.WriteU16((uint)(c.A1 + 160), (ushort)c.V0);
                    c.A0 = 1600u;
                    c.RA = 2149405260u;
                    // Otherwise a sound is played with argument 1600, and the object pointed to by
                    // +152 is set up: byte +43 = 8, halfword +50 = 55.
                    PlaySfxPositional_dai(c, m);
                    c.V0 = 2147942400u;
                    c.V0 = m.ReadU32((uint)(c.V0 - 15432));
                    c.S3 = m.ReadU32((uint)(c.V0 + 152));
                    c.V0 = 8u;
                    m.WriteU8((uint)(c.S3 + 43), (byte)c.V0);
                    c.V1 = 2147942400u;
                    c.V1 = m.ReadU32((uint)(c.V1 - 15432));
                    c.V0 = 55u;
                    m.WriteU16((uint)(c.S3 + 50), (ushort)c.V0);
                    c.V0 = m.ReadU16((uint)(c.V1 + 20));
                    c.S0 = m.ReadU16((uint)(c.V1 + 30));
                    // The angle is negated when +20 is nonzero, which is the same facing test used
                    // for dx.
                    if (c.V0 != 0u)
                    {
                        c.S0 = (uint)(0u - c.S0);
                    }
                    c.S0 = (uint)((c.S0) << 16);
                    c.S0 = (uint)((int)c.S0 >> 16);
                    c.S2 = (uint)(short)m.ReadU16((uint)(c.V1 + 2));
                    c.S1 = (uint)(short)m.ReadU16((uint)(c.V1 + 6));
                    c.A0 = (uint)c.S0;
                    c.RA = 2149405344u;
                    SoTN_main.rsin(c, m);
                    c.A0 = (uint)c.S0;
                    // (v*2 + v) << 4 is v*48, so after the >> 12 this is a 48-unit offset scaled
                    // by rsin's 4096-based result. sin = 4096 gives 48.
                    c.V1 = (uint)((c.V0) << 1);
                    c.V1 = (uint)((c.V1) + c.V0);
                    c.V1 = (uint)((c.V1) << 4);
                    c.V1 = (uint)(0u - c.V1);
                    c.V1 = (uint)((int)c.V1 >> 12);
                    c.S2 = (uint)((c.S2) + c.V1);
                    c.RA = 2149405376u;
                    SoTN_main.rcos(c, m);
                    c.V1 = (uint)((c.V0) << 1);
                    c.V1 = (uint)((c.V1) + c.V0);
                    c.V1 = (uint)((c.V1) << 4);
                    c.V1 = (uint)((int)c.V1 >> 12);
                    c.V1 = (uint)(c.S1 + c.V1);
                    c.V0 = (uint)c.S2;
                    c.A0 = 192u;
                    // The computed x and y go into two coordinate pairs (+8/+10 and +20/+22), and
                    // bytes 4–6 and 16–18 get 192, 64 and 128.
                    m.WriteU16((uint)(c.S3 + 22), (ushort)c.V1);
                    m.WriteU16((uint)(c.S3 + 10), (ushort)c.V1);
                    c.V1 = 64u;
                    m.WriteU16((uint)(c.S3 + 20), (ushort)c.V0);
                    m.WriteU16((uint)(c.S3 + 8), (ushort)c.V0);
                    c.V0 = 128u;
                    m.WriteU8((uint)(c.S3 + 4), (byte)c.A0);
                    m.WriteU8((uint)(c.S3 + 5), (byte)c.V1);
                    m.WriteU8((uint)(c.S3 + 6), (byte)c.V0);
                    m.WriteU8((uint)(c.S3 + 16), (byte)c.A0);
                    m.WriteU8((uint)(c.S3 + 17), (byte)c.V1);
                    m.WriteU8((uint)(c.S3 + 18), (byte)c.V0);
                }
            }
        }
        // The motion update runs on every call that did not stop. It adds the 16.16 steps at +8
        // and +12 to the words at +0 and +4.
        if (!finished)
        {
            c.A2 = 2147942400u;
            c.A2 = m.ReadU32((uint)(c.A2 - 15432));
            c.V0 = m.ReadU32((uint)(c.A2));
            c.V1 = m.ReadU32((uint)(c.A2 + 8));
            c.S3 = m.ReadU32((uint)(c.A2 + 152));
            c.A1 = m.ReadU16((uint)(c.A2 + 30));
            c.A0 = m.ReadU16((uint)(c.A2 + 160));
            c.V0 = (uint)((c.V0) + c.V1);
            m.WriteU32((uint)(c.A2), c.V0);
            c.V0 = m.ReadU32((uint)(c.A2 + 4));
            c.V1 = m.ReadU32((uint)(c.A2 + 12));
            // The angle at +30 advances by the per-frame step. The offset below uses this new
            // angle.
            c.A1 = (uint)((c.A1) + c.A0);
            m.WriteU16((uint)(c.A2 + 30), (ushort)c.A1);
            c.V0 = (uint)((c.V0) + c.V1);
            // The object at +152 follows the entity again from the updated angle, but only its
            // first coordinate pair is rewritten here.
            if (c.S3 == 0u)
            {
                m.WriteU32((uint)(c.A2 + 4), c.V0);
            }
            else
            {
                m.WriteU32((uint)(c.A2 + 4), c.V0);
                c.V0 = m.ReadU16((uint)(c.A2 + 20));
                if (c.V0 == 0u)
                {
                    c.S0 = (uint)c.A1;
                }
                else
                {
                    c.S0 = (uint)c.A1;
                    c.S0 = (uint)(0u - c.A1);
                }
                c.S0 = (uint)((c.S0) << 16);
                c.S0 = (uint)((int)c.S0 >> 16);
                c.S2 = (uint)(short)m.ReadU16((uint)(c.A2 + 2));
                c.S1 = (uint)(short)m.ReadU16((uint)(c.A2 + 6));
                c.A0 = (uint)c.S0;
                c.RA = 2149405572u;
                SoTN_main.rsin(c, m);
                c.A0 = (uint)c.S0;
                c.V1 = (uint)((c.V0) << 1);
                c.V1 = (uint)((c.V1) + c.V0);
                c.V1 = (uint)((c.V1) << 4);
                c.V1 = (uint)(0u - c.V1);
                c.V1 = (uint)((int)c.V1 >> 12);
                c.S2 = (uint)((c.S2) + c.V1);
                c.RA = 2149405604u;
                SoTN_main.rcos(c, m);
                c.V1 = (uint)((c.V0) << 1);
                c.V1 = (uint)((c.V1) + c.V0);
                c.V1 = (uint)((c.V1) << 4);
                c.V1 = (uint)((int)c.V1 >> 12);
                c.S1 = (uint)(c.S1 + c.V1);
                c.V0 = 55u;
                m.WriteU16((uint)(c.S3 + 8), (ushort)c.S2);
                m.WriteU16((uint)(c.S3 + 10), (ushort)c.S1);
                m.WriteU16((uint)(c.S3 + 50), (ushort)c.V0);
            }
            // The countdown is decremented, and a result of zero ends the current entry.
            c.V1 = 2147942400u;
            c.V1 = m.ReadU32((uint)(c.V1 - 15432));
            c.V0 = m.ReadU16((uint)(c.V1 + 158));
            c.V0 = (uint)((c.V0) - 1);
            m.WriteU16((uint)(c.V1 + 158), (ushort)c.V0);
            c.V0 = (uint)((c.V0) & 65535);
            if (c.V0 != 0u)
            {
                c.V0 = 0u;
            }
            else
            {
                // At the end of an entry, the index moves to the next entry and the current object
                // at +152 gets byte +43 = 2.
                c.V0 = 0u;
                c.V0 = m.ReadU16((uint)(c.V1 + 156));
                c.S3 = m.ReadU32((uint)(c.V1 + 152));
                c.V0 = (uint)((c.V0) + 1);
                m.WriteU16((uint)(c.V1 + 156), (ushort)c.V0);
                c.V0 = 2u;
                m.WriteU8((uint)(c.S3 + 43), (byte)c.V0);
                // The pointer at +152 is replaced by the word stored at the start of the object,
                // so each entry moves to the next object in the chain.
                c.S3 = m.ReadU32((uint)(c.S3));
                c.A0 = 2147942400u;
                c.A0 = m.ReadU32((uint)(c.A0 - 15432));
                m.WriteU32((uint)(c.A0 + 152), c.S3);
                // When the next entry's first halfword is 4095, the index goes back to 0 and V0 =
                // 1 is returned, so the sequence repeats from the start on later calls.
                c.V1 = (uint)(short)m.ReadU16((uint)(c.S4 + 8));
                c.V0 = 4095u;
                if (c.V1 != c.V0)
                {
                    c.V0 = 0u;
                }
                else
                {
                    c.V0 = 0u;
                    m.WriteU16((uint)(c.A0 + 156), (ushort)0);
                    c.V0 = 1u;
                }
            }
        }
        // S0 to S4 and RA are restored from the frame before returning. V0 holds the result.
        c.RA = m.ReadU32((uint)(c.SP + 36));
        c.S4 = m.ReadU32((uint)(c.SP + 32));
        c.S3 = m.ReadU32((uint)(c.SP + 28));
        c.S2 = m.ReadU32((uint)(c.SP + 24));
        c.S1 = m.ReadU32((uint)(c.SP + 20));
        c.S0 = m.ReadU32((uint)(c.SP + 16));
        c.SP = (uint)((c.SP) + 40);
    }
    /// <summary>
    /// A0 picks a 12-byte record and A1 picks a mode. The record's bytes/halfwords at +0, +2, +4,
    /// +6, +8 and +10 are used for coordinates and sizes. V0 returns 1 only when mode 2 finishes
    /// its fade; otherwise it returns 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HuntingGirlDrawSpirit_dai(CpuContext c, IMemory m)
    {
        c.SP = (uint)((c.SP) - 24);
        // (i*2 + i) << 2 is i*12, so index 3 gives the record 36 bytes past the table base.
        c.V0 = (uint)((c.A0) << 1);
        c.V0 = (uint)((c.V0) + c.A0);
        c.V0 = (uint)((c.V0) << 2);
        c.V1 = 2149056512u;
        c.V1 = (uint)(c.V1 + 8516);
        c.A0 = 2147942400u;
        c.A0 = m.ReadU32((uint)(c.A0 - 15432));
        c.A2 = (uint)(c.V0 + c.V1);
        m.WriteU32((uint)(c.SP + 20), c.RA);
        m.WriteU32((uint)(c.SP + 16), c.S0);
        c.V0 = m.ReadU16((uint)(c.A0 + 20));
        // The object edited throughout is the one the entity points to at +124. Its four x values
        // are at +8, +20, +32 and +44, and its four y values at +10, +22, +34 and +46.
        c.S0 = m.ReadU32((uint)(c.A0 + 124));
        // When +20 is nonzero, the near x is entity x minus record[+8] and the far x is that value
        // minus record[+4]. Otherwise both offsets are added. For example, x = 100, +8 = 10 and +4
        // = 20 give 90/70 or 110/130.
        if (c.V0 != 0u)
        {
            c.V0 = m.ReadU16((uint)(c.A0 + 2));
            c.V1 = m.ReadU16((uint)(c.A2 + 8));
            c.V0 = (uint)((c.V0) - c.V1);
            c.V1 = (uint)c.V0;
            m.WriteU16((uint)(c.S0 + 32), (ushort)c.V1);
            m.WriteU16((uint)(c.S0 + 8), (ushort)c.V1);
            c.V1 = m.ReadU16((uint)(c.A2 + 4));
            c.V0 = (uint)((c.V0) - c.V1);
        }
        else
        {
            c.V1 = m.ReadU16((uint)(c.A0 + 2));
            c.V0 = m.ReadU16((uint)(c.A2 + 8));
            c.V1 = (uint)((c.V1) + c.V0);
            c.V0 = (uint)c.V1;
            m.WriteU16((uint)(c.S0 + 32), (ushort)c.V0);
            m.WriteU16((uint)(c.S0 + 8), (ushort)c.V0);
            c.V0 = m.ReadU16((uint)(c.A2 + 4));
            c.V0 = (uint)((c.V0) + c.V1);
        }
        m.WriteU16((uint)(c.S0 + 44), (ushort)c.V0);
        m.WriteU16((uint)(c.S0 + 20), (ushort)c.V0);
        c.A0 = 2147942400u;
        c.A0 = m.ReadU32((uint)(c.A0 - 15432));
        // The y values do not depend on facing: the top is entity y plus record[+10], and the
        // bottom adds record[+6] to that.
        c.V0 = m.ReadU16((uint)(c.A2 + 10));
        c.V1 = m.ReadU16((uint)(c.A0 + 6));
        c.V1 = (uint)((c.V1) + c.V0);
        c.V0 = (uint)c.V1;
        m.WriteU16((uint)(c.S0 + 22), (ushort)c.V0);
        m.WriteU16((uint)(c.S0 + 10), (ushort)c.V0);
        c.V0 = m.ReadU16((uint)(c.A2 + 6));
        c.V0 = (uint)((c.V0) + c.V1);
        m.WriteU16((uint)(c.S0 + 46), (ushort)c.V0);
        m.WriteU16((uint)(c.S0 + 34), (ushort)c.V0);
        c.V0 = 1u;
        // Mode 1 pulses the object: the level is |rsin(angle at +130)| times the byte at +132.
        if (c.A1 == c.V0)
        {
            c.V0 = (uint)((int)c.A1 < 2 ? 1 : 0);
            c.A0 = (uint)(short)m.ReadU16((uint)(c.A0 + 130));
            c.RA = 2149406180u;
            SoTN_main.rsin(c, m);
            c.V1 = 2147942400u;
            c.V1 = m.ReadU32((uint)(c.V1 - 15432));
            c.V1 = m.ReadU8((uint)(c.V1 + 132));
            // The absolute value keeps the level non-negative in both halves of the sine wave.
            if ((int)c.V0 < 0)
            {
                c.V0 = (uint)(0u - c.V0);
            }
            {
                long product = (long)(int)c.V1 * (long)(int)c.V0;
                c.LO = (uint)product;
                c.HI = (uint)(product >> 32);
            }
            c.V0 = c.LO;
            // The >> 12 undoes rsin's 4096 scale. For example, level 128 with sin 2048 gives
            // 128*2048>>12 = 64, which is written to bytes +4, +5 and +6.
            c.V0 = (uint)((c.V0) >> 12);
            m.WriteU8((uint)(c.S0 + 6), (byte)c.V0);
            m.WriteU8((uint)(c.S0 + 5), (byte)c.V0);
            m.WriteU8((uint)(c.S0 + 4), (byte)c.V0);
            // The whole word at +4 is copied to +16, +28 and +40, so byte +7 is duplicated along
            // with the three level bytes.
            c.V0 = m.ReadU32((uint)(c.S0 + 4));
            c.V1 = m.ReadU32((uint)(c.S0 + 4));
            c.A0 = m.ReadU32((uint)(c.S0 + 4));
            m.WriteU32((uint)(c.S0 + 16), c.V0);
            m.WriteU32((uint)(c.S0 + 28), c.V1);
            m.WriteU32((uint)(c.S0 + 40), c.A0);
            c.V1 = 2147942400u;
            c.V1 = m.ReadU32((uint)(c.V1 - 15432));
            c.V0 = 55u;
            m.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
            c.V0 = m.ReadU8((uint)(c.V1 + 132));
            // Below 128, the byte at +132 grows by 16 each call, so it stops at the first value of
            // 128 or more, at most 143.
            c.V0 = (uint)((c.V0) < 128u ? 1 : 0);
            if (c.V0 != 0u)
            {
                c.V0 = m.ReadU8((uint)(c.V1 + 132));
                c.V0 = (uint)((c.V0) + 16);
                m.WriteU8((uint)(c.V1 + 132), (byte)c.V0);
            }
            c.V1 = 2147942400u;
            c.V1 = m.ReadU32((uint)(c.V1 - 15432));
            c.V0 = m.ReadU16((uint)(c.V1 + 130));
            // The angle advances by 64 per call, which is 64 calls per 4096-unit turn.
            c.V0 = (uint)((c.V0) + 64);
            m.WriteU16((uint)(c.V1 + 130), (ushort)c.V0);
            c.V0 = 0u;
        }
        else
        {
            // The test is signed, so a negative A1 takes this branch but returns 0 without
            // changes, because only A1 == 0 does any work.
            c.V0 = (uint)((int)c.A1 < 2 ? 1 : 0);
            if (c.V0 != 0u)
            {
                if (c.A1 == 0u)
                {
                    // Mode 0 sets up the object: +14 = 561, and bytes +12, +13, +24, +25, +36,
                    // +37, +48 and +49 come from record bytes +0 and +2 and their sums with +4 and
                    // +6.
                    c.V0 = 561u;
                    m.WriteU16((uint)(c.S0 + 14), (ushort)c.V0);
                    c.V0 = m.ReadU8((uint)(c.A2));
                    m.WriteU8((uint)(c.S0 + 36), (byte)c.V0);
                    m.WriteU8((uint)(c.S0 + 12), (byte)c.V0);
                    c.V0 = m.ReadU8((uint)(c.A2));
                    c.V1 = m.ReadU8((uint)(c.A2 + 4));
                    c.V0 = (uint)((c.V0) + c.V1);
                    m.WriteU8((uint)(c.S0 + 48), (byte)c.V0);
                    m.WriteU8((uint)(c.S0 + 24), (byte)c.V0);
                    c.V0 = m.ReadU8((uint)(c.A2 + 2));
                    m.WriteU8((uint)(c.S0 + 25), (byte)c.V0);
                    m.WriteU8((uint)(c.S0 + 13), (byte)c.V0);
                    c.V0 = m.ReadU8((uint)(c.A2 + 2));
                    c.V1 = m.ReadU8((uint)(c.A2 + 6));
                    c.V0 = (uint)((c.V0) + c.V1);
                    m.WriteU8((uint)(c.S0 + 49), (byte)c.V0);
                    m.WriteU8((uint)(c.S0 + 37), (byte)c.V0);
                    c.A0 = 2147942400u;
                    c.A0 = m.ReadU32((uint)(c.A0 - 15432));
                    // +38 gets the entity's halfword +36 plus one, +50 gets 10, and the entity's
                    // level byte +132 is reset to 0, so mode 1 starts its ramp from zero.
                    c.V0 = m.ReadU16((uint)(c.A0 + 36));
                    c.V1 = 10u;
                    m.WriteU16((uint)(c.S0 + 50), (ushort)c.V1);
                    c.V0 = (uint)((c.V0) + 1);
                    m.WriteU16((uint)(c.S0 + 38), (ushort)c.V0);
                    m.WriteU8((uint)(c.A0 + 132), (byte)0);
                    c.V0 = 0u;
                }
                else
                {
                    c.V0 = 561u;
                    c.V0 = 0u;
                }
            }
            else
            {
                // Mode 2 fades the object through PrimDecreaseBrightness_dai with A1 = 7. A zero
                // result sets +50 to 8 and returns 1; a nonzero result returns 0.
                c.V0 = 2u;
                if (c.A1 == c.V0)
                {
                    c.V0 = 55u;
                    m.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
                    c.A0 = (uint)c.S0;
                    c.A1 = 7u;
                    c.RA = 2149406356u;
                    PrimDecreaseBrightness_dai(c, m);
                    if (c.V0 != 0u)
                    {
                        c.V0 = 8u;
                        c.V0 = 0u;
                    }
                    else
                    {
                        c.V0 = 8u;
                        m.WriteU16((uint)(c.S0 + 50), (ushort)c.V0);
                        c.V0 = 1u;
                    }
                }
                else
                {
                    // Modes 3 and above change nothing and return 0.
                    c.V0 = 55u;
                    c.V0 = 0u;
                }
            }
        }
        c.RA = m.ReadU32((uint)(c.SP + 20));
        c.S0 = m.ReadU32((uint)(c.SP + 16));
        c.SP = (uint)((c.SP) + 24);
    }
    /// <summary>
    /// A0 is stored at entity +140, the attack index (+156) and countdown (+158) are zeroed, and
    /// then SetStep_dai is called with 6. The next HuntingGirlDrawAttack_dai call therefore loads
    /// its first entry.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void HuntingGirlTransitionToStep_dai(CpuContext c, IMemory m)
    {
        c.V0 = 2147942400u;
        c.V0 = m.ReadU32((uint)(c.V0 - 15432));
        c.SP = (uint)((c.SP) - 24);
        m.WriteU32((uint)(c.SP + 16), c.RA);
        m.WriteU16((uint)(c.V0 + 140), (ushort)c.A0);
        c.A0 = 6u;
        m.WriteU16((uint)(c.V0 + 156), (ushort)0);
        m.WriteU16((uint)(c.V0 + 158), (ushort)0);
        c.RA = 2149406436u;
        SetStep_dai(c, m);
        c.RA = m.ReadU32((uint)(c.SP + 16));
        c.SP = (uint)((c.SP) + 24);
    }
}
