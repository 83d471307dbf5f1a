/*
 * Routines that work on the object whose pointer is stored at one fixed global address (2147942400
 * - 15432). They step its word at +12 up to a limit, probe a collision routine reached through a
 * function pointer at offsets taken from a caller's halfword table, set its +8/+12 words from an
 * angle and a speed, compute 8- and 16-bit angles around ratan2, and scan for a free 188-byte
 * slot. Arguments arrive in A0–A3 and results return in V0. Routines that make nested calls first
 * save RA and the S registers in a frame cut from SP and restore them before returning. Each probe
 * fills a stack buffer whose first word holds flag bits and whose halfword 24 bytes in is added to
 * the object's +6.
 */
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using ZalriVel.Runtime;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

namespace Recompiled;

public static partial class SoTN_no0
{
    /// <summary>
    /// Adds 16384 to the signed word at +12 only while it is at most 393215 (327680 | 65535), so
    /// the value can overshoot that limit by up to 16383. For example, 393215 becomes 409599, and
    /// after that no more writes happen. V0 ends as the old value plus 16384 on both paths.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void FallEntity_no0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)(object)m;
        c.A0 = 2147942400u;
        c.A0 = a.ReadU32(c.A0 - 15432);
        c.V0 = 327680u;
        c.V1 = a.ReadU32(c.A0 + 12);
        c.V0 |= 65535;
        c.V0 = (((int)c.V0 < (int)c.V1) ? 1u : 0u);
        if (c.V0 != 0)
        {
            c.V0 = c.V1 + 16384;
            return;
        }
        c.V0 = c.V1 + 16384;
        a.WriteU32(c.A0 + 12, c.V0);
    }

    /// <summary>
    /// Moves the object and steps its +12 word. If +12 is then non-negative, the routine probes up
    /// to four points built from the halfword pairs at A0. Each pair is added cumulatively to the
    /// object's +2/+6, so every point is relative to the previous one, not to the object. On a
    /// landing, +8 and +12 may be zeroed and +6 corrected, and bit 28 of the word at +52 is
    /// cleared. If no probe lands, bit 28 is set instead.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc3_no0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)(object)m;
        bool landed = false;
        c.SP = c.SP - 136u;
        a.WriteU32(c.SP + 104, c.S2);
        c.S2 = c.A0;
        a.WriteU32(c.SP + 128, c.RA);
        a.WriteU32(c.SP + 124, c.S7);
        a.WriteU32(c.SP + 120, c.S6);
        a.WriteU32(c.SP + 116, c.S5);
        a.WriteU32(c.SP + 112, c.S4);
        a.WriteU32(c.SP + 108, c.S3);
        a.WriteU32(c.SP + 100, c.S1);
        a.WriteU32(c.SP + 96, c.S0);
        c.RA = 2149350464u;
        // MoveEntity_no0 must run before FallEntity_no0. The sign test on +12 below sees the
        // updated value.
        MoveEntity_no0(c, m);
        c.RA = 2149350472u;
        FallEntity_no0(c, m);
        c.A1 = 2147942400u;
        c.A1 = a.ReadU32(c.A1 - 15432);
        c.V0 = a.ReadU32(c.A1 + 12);
        // With +12 negative, the probe loop is skipped entirely and the flag at +52 is set below.
        if (!((int)c.V0 < 0))
        {
            // S3 counts probes 0–3. S7 holds the address of the probe routine's pointer, which is
            // reloaded before every call. S6 is 0xEFFFFFFF, the mask that clears bit 28 at +52.
            c.S3 = 0u;
            c.S7 = 2147745792u;
            c.S7 -= 14404;
            c.S6 = 4026466304u;
            c.S6 |= 65535;
            c.S4 = a.ReadU16(c.A1 + 2);
            c.S5 = a.ReadU16(c.A1 + 6);
            do
            {
                // Polls interrupts once per probe so pending ones can be serviced during the loop.
                Interrupts.Poll(c, m);
                c.V1 = a.ReadU16(c.S2);
                c.S2 += 2;
                c.A2 = c.SP + 16;
                c.A3 = 0u;
                c.V0 = a.ReadU16(c.S2);
                c.V1 = c.S4 + c.V1;
                c.S4 = c.V1;
                c.V0 = c.S5 + c.V0;
                c.S5 = c.V0;
                // Shifting left 16 and then arithmetic right 16 keeps only the low halfword,
                // sign-extended, so the probe gets signed 16-bit coordinates.
                c.V1 <<= 16;
                c.S1 = (uint)((int)c.V1 >> 16);
                c.A0 = c.S1;
                c.V0 <<= 16;
                c.S0 = (uint)((int)c.V0 >> 16);
                c.V0 = a.ReadU32(c.S7);
                c.A1 = c.S0;
                c.RA = 2149350600u;
                // The probe is called with A0 = x, A1 = y, A2 = the SP+16 buffer and A3 = 0. Its
                // result flags are read back from the buffer's first word.
                Dispatcher.Call(c, m, c.V0);
                c.A0 = a.ReadU32(c.SP + 16);
                c.V0 = c.A0 & 0x8000;
                bool checkSides = true;
                // Flag 0x8000 is handled specially only on the second probe (S3 == 1). On any
                // other probe it falls through to the bit 0/bit 2 checks with V0 = flags & 5.
                if (c.V0 != 0)
                {
                    c.S2 += 2;
                    c.V0 = c.S3 << 16;
                    c.V0 = (uint)((int)c.V0 >> 16);
                    c.V1 = 1u;
                    if (c.V0 != c.V1)
                    {
                        c.V0 = c.A0 & 5;
                    }
                    else
                    {
                        checkSides = false;
                        c.V0 = c.A0 & 5;
                        c.V0 = c.A0 & 1;
                        if (c.V0 == 0)
                        {
                            c.V0 = c.S3 + 1;
                        }
                        else
                        {
                            c.V0 = c.S3 + 1;
                            c.A0 = c.S1;
                            // Re-probes 8 units above the same point into the second buffer at
                            // SP+56. The landing is accepted only if that point is clear (bit 0
                            // unset).
                            c.A1 = c.S0 - 8;
                            c.A2 = c.SP + 56;
                            c.V0 = a.ReadU32(c.S7);
                            c.A3 = 0u;
                            c.RA = 2149350680u;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = a.ReadU32(c.SP + 56);
                            c.V0 &= 1;
                            if (c.V0 != 0)
                            {
                                c.V0 = c.S3 + 1;
                            }
                            else
                            {
                                c.V0 = c.S3 + 1;
                                c.A1 = 2147942400u;
                                c.A1 = a.ReadU32(c.A1 - 15432);
                                // The correction at SP+40 comes from the first probe's buffer, and
                                // 4 more is added on this path. For example, +6 = 100 with a
                                // correction of -3 becomes 101.
                                c.A2 = a.ReadU16(c.SP + 40);
                                c.A0 = a.ReadU16(c.A1 + 6);
                                c.V1 = a.ReadU32(c.A1 + 52);
                                c.V0 = 1u;
                                a.WriteU32(c.A1 + 8, 0u);
                                a.WriteU32(c.A1 + 12, 0u);
                                c.A0 = c.A0 + 4;
                                c.A0 = c.A0 + c.A2;
                                c.V1 &= c.S6;
                                a.WriteU16(c.A1 + 6, (ushort)c.A0);
                                a.WriteU32(c.A1 + 52, c.V1);
                                landed = true;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    c.S2 += 2;
                    c.V0 = c.A0 & 5;
                }
                // If neither bit 0 nor bit 2 is set, or this is the second probe, the loop just
                // advances to the next pair.
                if (checkSides)
                {
                    if (c.V0 == 0)
                    {
                        c.V0 = c.S3 + 1;
                    }
                    else
                    {
                        c.V0 = c.S3 + 1;
                        c.V0 = c.S3 << 16;
                        c.V0 = (uint)((int)c.V0 >> 16);
                        c.V1 = 1u;
                        if (c.V0 == c.V1)
                        {
                            c.V0 = c.S3 + 1;
                        }
                        else
                        {
                            c.V0 = c.S3 + 1;
                            c.V0 = c.A0 & 4;
                            // Bit 2 set means landed with no position or velocity change; only the
                            // +52 flag is cleared and V0 is left as 4.
                            if (c.V0 == 0)
                            {
                                c.V0 = 4u;
                            }
                            else
                            {
                                c.V0 = 4u;
                                c.A0 = 2147942400u;
                                c.A0 = a.ReadU32(c.A0 - 15432);
                                c.V1 = a.ReadU32(c.A0 + 52);
                                c.V1 &= c.S6;
                                a.WriteU32(c.A0 + 52, c.V1);
                                landed = true;
                                break;
                            }
                            // Bit 0 without bit 2 triggers the same 8-units-higher check at the
                            // accumulated point. If it is clear, velocity is zeroed and +6 gets
                            // the SP+40 correction without the extra 4.
                            c.A0 = c.S4 << 16;
                            c.A0 = (uint)((int)c.A0 >> 16);
                            c.A1 = c.S5 << 16;
                            c.A1 = (uint)((int)c.A1 >> 16);
                            c.A1 = c.A1 - 8;
                            c.A2 = c.SP + 56;
                            c.V0 = 2147745792u;
                            c.V0 = a.ReadU32(c.V0 - 14404);
                            c.A3 = 0u;
                            c.RA = 2149350876u;
                            Dispatcher.Call(c, m, c.V0);
                            c.V0 = a.ReadU32(c.SP + 56);
                            c.V0 &= 1;
                            if (c.V0 != 0)
                            {
                                c.V0 = c.S3 + 1;
                            }
                            else
                            {
                                c.V0 = c.S3 + 1;
                                c.A1 = 2147942400u;
                                c.A1 = a.ReadU32(c.A1 - 15432);
                                c.A2 = a.ReadU16(c.SP + 40);
                                c.V1 = a.ReadU16(c.A1 + 6);
                                c.A0 = a.ReadU32(c.A1 + 52);
                                c.V0 = 1u;
                                a.WriteU32(c.A1 + 8, 0u);
                                a.WriteU32(c.A1 + 12, 0u);
                                c.V1 = c.V1 + c.A2;
                                c.A0 &= c.S6;
                                a.WriteU16(c.A1 + 6, (ushort)c.V1);
                                a.WriteU32(c.A1 + 52, c.A0);
                                landed = true;
                                break;
                            }
                        }
                    }
                }
                // The next count goes into S3. The loop continues while the sign-extended count is
                // below 4, so exactly four probes run unless one lands.
                c.S3 = c.V0;
                c.V0 <<= 16;
                c.V0 = (uint)((int)c.V0 >> 16);
                c.V0 = (((int)c.V0 < 4) ? 1u : 0u);
            }
            while (c.V0 != 0);
        }
        // Reached either after four probes without landing or when +12 was negative. Setting bit
        // 28 (268435456) marks the not-landed state, and V0 is 0.
        if (!landed)
        {
            c.V1 = 2147942400u;
            c.V1 = a.ReadU32(c.V1 - 15432);
            c.V0 = 0u;
            c.A0 = a.ReadU32(c.V1 + 52);
            c.A1 = 268435456u;
            c.A0 |= c.A1;
            a.WriteU32(c.V1 + 52, c.A0);
        }
        c.RA = a.ReadU32(c.SP + 128);
        c.S7 = a.ReadU32(c.SP + 124);
        c.S6 = a.ReadU32(c.SP + 120);
        c.S5 = a.ReadU32(c.SP + 116);
        c.S4 = a.ReadU32(c.SP + 112);
        c.S3 = a.ReadU32(c.SP + 108);
        c.S2 = a.ReadU32(c.SP + 104);
        c.S1 = a.ReadU32(c.SP + 100);
        c.S0 = a.ReadU32(c.SP + 96);
        c.SP = c.SP + 136u;
    }

    /// <summary>
    /// Adds +8 to the word at +0, adds 3 to +6, and probes the point at +2/+6 shifted by the first
    /// halfword pair at A0. If that point is clear it returns V0 = 0. Otherwise it snaps +6 by the
    /// probe's correction. When +8 is non-zero it also probes sideways, ahead in the direction of
    /// +8's sign, and may undo this frame's +8 step.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkCollisionFunc2_no0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)(object)m;
        c.SP = c.SP - 72u;
        a.WriteU32(c.SP + 56, c.S0);
        c.S0 = c.A0;
        c.A2 = c.SP + 16;
        c.V1 = 2147942400u;
        c.V1 = a.ReadU32(c.V1 - 15432);
        c.A3 = 0u;
        a.WriteU32(c.SP + 68, c.RA);
        a.WriteU32(c.SP + 64, c.S2);
        a.WriteU32(c.SP + 60, c.S1);
        c.V0 = a.ReadU32(c.V1);
        c.A0 = a.ReadU32(c.V1 + 8);
        c.T0 = a.ReadU16(c.V1 + 6);
        // The word at +0 is stepped by +8 before any probe, which is why a pushBack later
        // subtracts +8 again.
        c.V0 = c.V0 + c.A0;
        c.T0 = c.T0 + 3;
        a.WriteU32(c.V1, c.V0);
        a.WriteU16(c.V1 + 6, (ushort)c.T0);
        // S1 = x plus the first table halfword. T0 already holds y + 3, so the first probe is made
        // 3 units below the stored position plus the table's y offset.
        c.V1 = a.ReadU16(c.V1 + 2);
        c.V0 = a.ReadU16(c.S0);
        c.S0 += 2;
        c.S1 = c.V1 + c.V0;
        c.A0 = c.S1 << 16;
        c.V0 = a.ReadU16(c.S0);
        c.A0 = (uint)((int)c.A0 >> 16);
        c.T0 = c.T0 + c.V0;
        c.A1 = c.T0 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        c.V0 = 2147745792u;
        c.V0 = a.ReadU32(c.V0 - 14404);
        c.S2 = c.T0;
        c.RA = 2149351176u;
        Dispatcher.Call(c, m, c.V0);
        c.V0 = a.ReadU32(c.SP + 16);
        c.V0 &= 1;
        if (c.V0 != 0)
        {
            c.S0 += 2;
            c.V0 = 2147942400u;
            c.V0 = a.ReadU32(c.V0 - 15432);
            c.A0 = a.ReadU16(c.SP + 40);
            c.V1 = a.ReadU16(c.V0 + 6);
            c.A1 = a.ReadU32(c.V0 + 8);
            c.V1 = c.V1 + c.A0;
            // With +8 zero, only the snap happens and V0 = 1. The remaining table halfwords are
            // not read.
            if (c.A1 == 0)
            {
                a.WriteU16(c.V0 + 6, (ushort)c.V1);
                c.V0 = 1u;
            }
            else
            {
                a.WriteU16(c.V0 + 6, (ushort)c.V1);
                // A negative +8 subtracts the next table halfword from x, and a positive +8 adds
                // it, so the side probe is taken on the side the object moves toward.
                if ((int)c.A1 < 0)
                {
                    c.V0 = a.ReadU16(c.S0);
                    c.S0 += 2;
                    c.V0 = c.S1 - c.V0;
                }
                else
                {
                    c.V0 = a.ReadU16(c.S0);
                    c.S0 += 2;
                    c.V0 = c.V0 + c.S1;
                }
                c.V0 <<= 16;
                c.S1 = (uint)((int)c.V0 >> 16);
                c.A0 = c.S1;
                c.A2 = c.SP + 16;
                c.V0 = a.ReadU16(c.S0);
                c.A3 = 0u;
                c.S0 = c.S2 + c.V0;
                // The side point is probed at 7 above the adjusted y (S0 = S2 + next halfword),
                // and again at 8 below if the first point is clear.
                c.A1 = c.S0 - 7;
                c.S2 = 2147745792u;
                c.S2 -= 14404;
                c.A1 <<= 16;
                c.V0 = a.ReadU32(c.S2);
                c.A1 = (uint)((int)c.A1 >> 16);
                c.RA = 2149351332u;
                Dispatcher.Call(c, m, c.V0);
                bool pushBack = false;
                c.V1 = a.ReadU32(c.SP + 16);
                c.V0 = c.V1 & 1;
                if (c.V0 == 0)
                {
                    c.V1 = c.V1 & 0x8002;
                    c.A0 = c.S1;
                    c.A1 = c.S0 + 8;
                    c.A1 <<= 16;
                    c.A1 = (uint)((int)c.A1 >> 16);
                    c.A2 = c.SP + 16;
                    c.V0 = a.ReadU32(c.S2);
                    c.A3 = 0u;
                    c.RA = 2149351428u;
                    Dispatcher.Call(c, m, c.V0);
                    c.V1 = a.ReadU32(c.SP + 16);
                    c.V0 = c.V1 & 1;
                    // Both side points clear yields V0 = 128 and undoes the horizontal step. For
                    // example, with +0 = 5000 after adding +8 = 200, it returns to 4800 and +8
                    // becomes 0.
                    if (c.V0 == 0)
                    {
                        c.V1 = c.V1 & 0x8000;
                        c.V1 = 2147942400u;
                        c.V1 = a.ReadU32(c.V1 - 15432);
                        c.A0 = a.ReadU32(c.V1);
                        c.A1 = a.ReadU32(c.V1 + 8);
                        c.V0 = 128u;
                        pushBack = true;
                    }
                    else
                    {
                        c.V1 = c.V1 & 0x8000;
                        if (c.V1 == 0)
                        {
                            c.V0 = 1u;
                        }
                        else
                        {
                            c.V0 = 1u;
                            c.V0 = 97u;
                        }
                    }
                }
                else
                {
                    // The upper point solid with flags masked by 0x8002 equal to exactly 2 also
                    // undoes the step, but with V0 = 255. Any other solid result leaves the
                    // position and returns 97.
                    c.V1 = c.V1 & 0x8002;
                    c.V0 = 2u;
                    if (c.V1 != c.V0)
                    {
                        c.V0 = 97u;
                    }
                    else
                    {
                        c.V0 = 97u;
                        c.V1 = 2147942400u;
                        c.V1 = a.ReadU32(c.V1 - 15432);
                        c.A0 = a.ReadU32(c.V1);
                        c.A1 = a.ReadU32(c.V1 + 8);
                        c.V0 = 255u;
                        pushBack = true;
                    }
                }
                if (pushBack)
                {
                    a.WriteU32(c.V1 + 8, 0u);
                    c.A0 = c.A0 - c.A1;
                    a.WriteU32(c.V1, c.A0);
                }
            }
        }
        else
        {
            c.S0 += 2;
            c.V0 = 0u;
        }
        c.RA = a.ReadU32(c.SP + 68);
        c.S2 = a.ReadU32(c.SP + 64);
        c.S1 = a.ReadU32(c.SP + 60);
        c.S0 = a.ReadU32(c.SP + 56);
        c.SP = c.SP + 72u;
    }

    /// <summary>
    /// Walks slots of 188 bytes from A0 while the unsigned address is below A1. It returns in V0
    /// the first slot whose halfword at +38 is zero, after passing that slot to DestroyEntity_no0.
    /// If A0 &gt;= A1, or no slot matches, V0 is 0; after a full scan, that 0 is the final
    /// comparison result.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AllocEntity_no0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)(object)m;
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.V0 = ((c.S0 < c.A1) ? 1u : 0u);
        if (c.V0 != 0)
        {
            a.WriteU32(c.SP + 20, c.RA);
            do
            {
                Interrupts.Poll(c, m);
                c.V0 = a.ReadU16(c.S0 + 38);
                if (c.V0 == 0)
                {
                    c.A0 = c.S0;
                    c.RA = 2149351584u;
                    DestroyEntity_no0(c, m);
                    c.V0 = c.S0;
                    break;
                }
                c.S0 = c.S0 + 188;
                c.V0 = ((c.S0 < c.A1) ? 1u : 0u);
            }
            while (c.V0 != 0);
        }
        else
        {
            a.WriteU32(c.SP + 20, c.RA);
            c.V0 = 0u;
        }
        c.RA = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Takes the low byte of A0 as an index into a 256-entry table of signed halfwords starting at
    /// 2149056512 + 5708. It multiplies the entry by the sign-extended low halfword of A1. The full
    /// 64-bit product is left in HI/LO, and its low 32 bits are returned in V0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetSineScaled_no0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)(object)m;
        c.A0 = c.A0 & 0xFFu;
        c.A0 = c.A0 << 1;
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.V0 = (uint)(short)a.ReadU16(c.At + 5708);
        c.A1 = c.A1 << 16;
        c.A1 = (uint)((int)c.A1 >> 16);
        long value = (long)(int)c.V0 * (long)(int)c.A1;
        c.LO = (uint)value;
        c.HI = (uint)((ulong)value >> 32);
        c.V0 = c.LO;
    }

    /// <summary>
    /// Same table lookup as GetSineScaled_no0, returning just the sign-extended entry with no
    /// multiply.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetSine_no0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)(object)m;
        c.A0 = c.A0 & 0xFFu;
        c.A0 = c.A0 << 1;
        c.At = 2149056512u;
        c.At = c.At + c.A0;
        c.V0 = (uint)(short)a.ReadU16(c.At + 5708);
    }

    /// <summary>
    /// Stores table[angle] * speed into +8 and table[(angle - 64) &amp; 255] * speed into +12. Here
    /// angle is the low byte of A0 and speed is the signed low halfword of A1. The two lookups are
    /// 64 entries apart, a quarter of the index range. S1 keeps the speed and S0 the angle across
    /// the first call.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetEntityVelocityFromAngle_no0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)(object)m;
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        c.A0 = c.S0 & 255;
        a.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A1 << 16;
        c.S1 = (uint)((int)c.S1 >> 16);
        a.WriteU32(c.SP + 24, c.RA);
        c.A1 = c.S1;
        c.RA = 2149351744u;
        GetSineScaled_no0(c, m);
        c.S0 = c.S0 - 64;
        c.A0 = c.S0 & 255;
        c.V1 = 2147942400u;
        c.V1 = a.ReadU32(c.V1 - 15432);
        c.A1 = c.S1;
        a.WriteU32(c.V1 + 8, c.V0);
        c.RA = 2149351772u;
        GetSineScaled_no0(c, m);
        c.V1 = 2147942400u;
        c.V1 = a.ReadU32(c.V1 - 15432);
        a.WriteU32(c.V1 + 12, c.V0);
        c.RA = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Swaps the two signed 16-bit inputs before calling ratan2, so ratan2 gets (A1, A0). It then
    /// reduces the result to a byte: arithmetic shift right 4, add 64, mask 255. For example, 1024
    /// gives 64 + 64 = 128, and -2048 gives -128 + 64, masked to 192.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Ratan2Shifted_no0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)(object)m;
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16, c.RA);
        c.A1 = c.A1 << 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 2149351840u;
        SoTN_main.ratan2(c, m);
        c.V0 = (uint)((int)c.V0 >> 4);
        c.V0 = c.V0 + 64;
        c.V0 = c.V0 & 255;
        c.RA = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Passes the signed 16-bit differences of the +2 and +6 halfwords (second object minus first)
    /// as A0 and A1 to the routine at a fixed address, and keeps the low 8 bits of its result. The
    /// differences are truncated to 16 bits before sign extension.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetAngleBetweenEntitiesShifted_no0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)(object)m;
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16, c.RA);
        c.V0 = a.ReadU16(c.A1 + 2);
        c.A2 = a.ReadU16(c.A0 + 2);
        c.A1 = a.ReadU16(c.A1 + 6);
        c.V1 = a.ReadU16(c.A0 + 6);
        c.V0 = c.V0 - c.A2;
        c.A1 = c.A1 - c.V1;
        c.V0 = c.V0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.V0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149351920u;
        Dispatcher.Call(c, m, 2149351812u);
        c.V0 = c.V0 & 255;
        c.RA = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Like the entity-to-entity version, except the differences are the point (A0, A1) minus the
    /// object's +2/+6, so the direction is from the object toward the point.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetAnglePointToEntityShifted_no0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)(object)m;
        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(c.V0 - 15432);
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16, c.RA);
        c.V1 = a.ReadU16(c.V0 + 2);
        c.V0 = a.ReadU16(c.V0 + 6);
        c.A0 = c.A0 - c.V1;
        c.A1 = c.A1 - c.V0;
        c.A0 = c.A0 << 16;
        c.A1 = c.A1 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.A1 >> 16);
        c.RA = 2149351992u;
        Dispatcher.Call(c, m, 2149351812u);
        c.V0 = c.V0 & 255;
        c.RA = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Moves the byte A1 toward the byte A2 by at most A0 (low 8 bits). The sign of the difference
    /// is taken from its bit 7, so the shorter way around 256 wins. For current 250, target 2 and
    /// step 4: the difference -248 reads as +8, 4 &lt; 8, so the result is 254. For current 10,
    /// target 5 and step 4: the difference reads as -5, so the result is 6. If the step is not
    /// below the distance, the target byte itself is returned.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void AdjustValueWithinThreshold_no0(CpuContext c, IMemory m)
    {
        c.A3 = c.A1;
        c.T0 = c.A2;
        c.A2 = c.A2 - c.A1;
        c.V0 = c.A2 << 24;
        if ((int)c.V0 >= 0)
        {
            c.A1 = c.A2;
            c.V0 = c.A1;
        }
        else
        {
            c.A1 = c.A2;
            c.V0 = 0 - c.A2;
        }
        c.V1 = c.V0 & 0xFF;
        c.V0 = c.A0 & 0xFF;
        c.V0 = ((c.V0 < c.V1) ? 1u : 0u);
        if (c.V0 != 0)
        {
            c.V0 = c.A1 << 24;
            if ((int)c.V0 >= 0)
            {
                c.V0 = c.A3 + c.A0;
            }
            else
            {
                c.V0 = c.A3 + c.A0;
                c.V0 = c.A3 - c.A0;
            }
            c.V0 = c.V0 & 0xFF;
            return;
        }
        c.V0 = c.A1 << 24;
        c.V0 = c.T0 & 0xFF;
    }

    /// <summary>
    /// Sets +8 to rcos(angle) * speed / 16 and +12 to rsin(angle) * speed / 16. The angle is the
    /// low halfword of A0 and the speed the signed low halfword of A1. S1 and S0 carry them across
    /// both library calls.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void UnkEntityFunc0_no0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)(object)m;
        c.SP = c.SP - 32u;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A1;
        a.WriteU32(c.SP + 20, c.S1);
        c.S1 = c.A0 & 0xFFFFu;
        a.WriteU32(c.SP + 24, c.RA);
        c.A0 = c.S1;
        c.RA = 2149352132u;
        SoTN_main.rcos(c, m);
        c.S0 = c.S0 << 16;
        c.S0 = (uint)((int)c.S0 >> 16);
        long value = (long)(int)c.V0 * (long)(int)c.S0;
        c.LO = (uint)value;
        c.HI = (uint)((ulong)value >> 32);
        c.V1 = 2147942400u;
        c.V1 = a.ReadU32(c.V1 - 15432);
        c.V0 = c.LO;
        // Adding 15 before the arithmetic shift by 4 makes negative products round toward zero
        // like division by 16. For example, -17 gives -1, where a plain shift would give -2.
        if ((int)c.V0 >= 0)
        {
            c.A0 = c.S1;
        }
        else
        {
            c.A0 = c.S1;
            c.V0 = c.V0 + 15;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        a.WriteU32(c.V1 + 8, c.V0);
        c.RA = 2149352180u;
        SoTN_main.rsin(c, m);
        value = (long)(int)c.V0 * (long)(int)c.S0;
        c.LO = (uint)value;
        c.HI = (uint)((ulong)value >> 32);
        c.V1 = 2147942400u;
        c.V1 = a.ReadU32(c.V1 - 15432);
        c.V0 = c.LO;
        if ((int)c.V0 < 0)
        {
            c.V0 = c.V0 + 15;
        }
        c.V0 = (uint)((int)c.V0 >> 4);
        a.WriteU32(c.V1 + 12, c.V0);
        c.RA = a.ReadU32(c.SP + 24);
        c.S1 = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 32u;
    }

    /// <summary>
    /// Same argument swap as Ratan2Shifted_no0, but it returns ratan2's result masked to 16 bits
    /// with no rescaling.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Ratan2_no0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)(object)m;
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16, c.RA);
        c.A1 = c.A1 << 16;
        c.V0 = c.A0 << 16;
        c.A0 = (uint)((int)c.A1 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 2149352268u;
        SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 65535;
        c.RA = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Sign-extends both objects' +2 and +6 halfwords first, then calls ratan2 with A0 = second.+6
    /// - first.+6 and A1 = second.+2 - first.+2. The differences are passed at full width, not
    /// truncated to 16 bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetAngleBetweenEntities_no0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)(object)m;
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16, c.RA);
        c.A2 = (uint)(short)a.ReadU16(c.A1 + 2);
        c.V1 = (uint)(short)a.ReadU16(c.A1 + 6);
        c.V0 = (uint)(short)a.ReadU16(c.A0 + 6);
        c.A1 = (uint)(short)a.ReadU16(c.A0 + 2);
        c.A0 = c.V1 - c.V0;
        c.A1 = c.A2 - c.A1;
        c.RA = 2149352324u;
        SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 65535;
        c.RA = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 24u;
    }

    /// <summary>
    /// Calls ratan2 with A0 = A1 - object.+6 and A1 = A0 - object.+2, both truncated to signed 16
    /// bits, and returns the low 16 bits of the result.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void GetAnglePointToEntity_no0(CpuContext c, IMemory m)
    {
        PSMemory a = (PSMemory)(object)m;
        c.V0 = 2147942400u;
        c.V0 = a.ReadU32(c.V0 - 15432);
        c.SP = c.SP - 24u;
        a.WriteU32(c.SP + 16, c.RA);
        c.V1 = a.ReadU16(c.V0 + 2);
        c.A2 = a.ReadU16(c.V0 + 6);
        c.V0 = c.A0 - c.V1;
        c.A0 = c.A1 - c.A2;
        c.A0 = c.A0 << 16;
        c.V0 = c.V0 << 16;
        c.A0 = (uint)((int)c.A0 >> 16);
        c.A1 = (uint)((int)c.V0 >> 16);
        c.RA = 2149352396u;
        SoTN_main.ratan2(c, m);
        c.V0 = c.V0 & 65535;
        c.RA = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 24u;
    }
}
