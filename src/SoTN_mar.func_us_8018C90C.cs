namespace Recompiled;

using System.Runtime.CompilerServices;
using ZalriVel.Runtime.Context;
using ZalriVel.Runtime.Dispatch;
using ZalriVel.Runtime.Memory;

public static partial class SoTN_mar {
    /// <summary>
    /// Drives one scene entity by its step halfword at +44: step 0 sets it up, step 1 watches the
    /// halfword at 0x800733DA, and step 2 waits for bit 2 of the flags word at 0x8019AF20. Each
    /// pass writes the words at 0x80072EF4 and 0x80072EFC.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_8018C90C(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.SP -= 24;
        c.A1 = 0x80070000;
        c.A1 += 13272;
        // RA and S0 are kept on the stack because the calls below overwrite RA and S0 holds the
        // constant 1. Both are restored at the end so the caller gets them back unchanged.
        a.WriteU32(c.SP + 20, c.RA);
        a.WriteU32(c.SP + 16, c.S0);
        c.V1 = a.ReadU16(c.A0 + 44);
        c.S0 = 1;
        // Worked out before the branch and used only by the step 0 test. The step is a
        // zero-extended halfword, so the signed compare cannot see a negative value.
        c.V0 = (int)c.V1 < 2 ? 1U : 0U;
        if (c.V1 == c.S0) {
            c.V0 = 0x80070000;
            c.V0 = (uint)(short)a.ReadU16(c.V0 + 13274);
            c.V0 = (int)c.V0 < 33 ? 1U : 0U;
            // Once the watched value reaches 33, bit 0 of the flags word is set. When the bit is
            // already set the store is skipped, so the word ends up the same either way.
            if (c.V0 == 0) {
                c.V1 = 0x801A0000;
                c.V1 = a.ReadU32(c.V1 - 20704);
                c.V0 = c.V1 & 1U;
                if (c.V0 != 0) {
                    c.V0 = c.V1 | 1U;
                } else {
                    c.V0 = c.V1 | 1U;
                    c.At = 0x801A0000;
                    a.WriteU32(c.At - 20704, c.V0);
                }
            }
            c.V0 = (uint)(short)a.ReadU16(c.A1 + 2);
            c.V0 = (int)c.V0 < 177 ? 1U : 0U;
            // Below 177 the word at 0x80072EF4 stays 0x2000. From 177 on it becomes 0x8000 and the
            // step advances to 2 in the same frame.
            if (c.V0 != 0) {
                c.V0 = 8192;
                c.At = 0x80070000;
                a.WriteU32(c.At + 12020, c.V0);
            } else {
                c.V0 = 0x00008000;
                c.At = 0x80070000;
                a.WriteU32(c.At + 12020, c.V0);
                c.V0 = a.ReadU16(c.A0 + 44);
                c.V0 = c.V0 + 1;
                a.WriteU16(c.A0 + 44, (ushort)c.V0);
            }
            c.V0 = 1;
            c.At = 0x80070000;
            a.WriteU32(c.At + 12028, c.V0);
        } else if (c.V0 != 0) {
            if (c.V1 == 0) {
                // 0x80180000 + 948 is the same init data pointer that func_us_8018CA94 uses in its
                // step 0.
                c.A0 = 2149056512 + 948;
                c.RA = 0x8018C96C;
                InitializeEntity_mar(c, m);
                c.V0 = 8192;
                c.At = 0x80040000;
                a.WriteU32(c.At - 14152, 0);
                c.At = 0x80090000;
                a.WriteU32(c.At + 29696, c.S0);
                c.At = 0x80070000;
                a.WriteU32(c.At + 12020, c.V0);
                c.At = 0x80070000;
                a.WriteU32(c.At + 12028, c.S0);
            }
        } else {
            c.V0 = 2;
            if (c.V1 == c.V0) {
                // Until bit 2 is set, this step only rewrites the two words below each frame.
                c.V0 = 0x801A0000;
                c.V0 = a.ReadU32(c.V0 - 20704);
                c.V0 = c.V0 & 2U;
                if (c.V0 != 0) {
                    c.V1 = 0x80090000;
                    c.V1 = c.V1 + 29696;
                    c.V0 = a.ReadU32(c.V1);
                    c.At = 0x80040000;
                    a.WriteU32(c.At - 14152, c.S0);
                    // The word at 0x80097400 is cleared only if nonzero. The result is 0 either
                    // way.
                    if (c.V0 != 0) {
                        a.WriteU32(c.V1, 0);
                    }
                    // A0 still holds the entity here, because nothing on this path reassigns it.
                    c.RA = 0x8018CA54;
                    DestroyEntity_mar(c, m);
                    c.V1 = 0x801A0000;
                    c.V1 = c.V1 - 20694;
                    c.V0 = a.ReadU16(c.V1);
                    // Flips bit 0 of the halfword at 0x8019AF2A once, right after the entity is
                    // destroyed.
                    c.V0 = c.V0 ^ 1;
                    a.WriteU16(c.V1, (ushort)c.V0);
                }
                c.V0 = 1;
                c.At = 0x80070000;
                a.WriteU32(c.At + 12020, 0);
                c.At = 0x80070000;
                a.WriteU32(c.At + 12028, c.V0);
            }
        }
        c.RA = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Scripted character. Steps 0 to 15 are picked through a 16-entry jump table at 0x8018AA70.
    /// Most steps call 0x801904B8 with their own data pointer, then wait for one bit of the flags
    /// word at 0x8019AF20 before moving to the next step.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void func_us_8018CA94(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.V0 = 0x801A0000;
        c.V0 = a.ReadU32(c.V0 - 20880);
        c.SP = c.SP - 24;
        a.WriteU32(c.SP + 16, c.S0);
        c.S0 = c.A0;
        a.WriteU32(c.SP + 20, c.RA);
        // A nonzero word at 0x8019AE70 forces any step below 12 straight to 12. Steps 12 and above
        // are left alone.
        if (c.V0 != 0) {
            c.V0 = a.ReadU16(c.S0 + 44);
            c.V0 = c.V0 < 12U ? 1U : 0U;
            if (c.V0 != 0) {
                c.A0 = 12;
                c.RA = 0x8018CACC;
                SetStep_mar(c, m);
            }
        }
        c.V1 = a.ReadU16(c.S0 + 44);
        c.V0 = c.V1 < 16U ? 1U : 0U;
        // A step of 16 or more matches no table entry, so the entity does nothing this frame.
        if (c.V0 == 0) {
            c.V0 = c.V1 << 2;
        } else {
            c.V0 = c.V1 << 2;
            c.At = 0x80190000;
            c.At += c.V0;
            c.V0 = a.ReadU32(c.At - 21904);
            switch (c.V0) {
                case 0x8018CAF8:
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 948;
                    c.RA = 0x8018CB08;
                    InitializeEntity_mar(c, m);
                    // Stored as a halfword, so only 0x8002 lands at +84.
                    c.V0 = 0xFFFF8002;
                    a.WriteU16(c.S0 + 84, (ushort)c.V0);
                    c.V0 = 1;
                    a.WriteU16(c.S0 + 86, (ushort)c.V0);
                    c.V0 = 72;
                    a.WriteU16(c.S0 + 90, (ushort)c.V0);
                    c.V0 = 528;
                    a.WriteU16(c.S0 + 22, (ushort)c.V0);
                    break;
                case 0x8018CB2C:
                    c.V0 = 0x801A0000;
                    c.V0 = a.ReadU32(c.V0 - 20704);
                    c.V0 = c.V0 & 4U;
                    c.V1 = 2;
                    if (c.V0 != 0) {
                        c.V0 = a.ReadU16(c.S0 + 44);
                        a.WriteU16(c.S0 + 86, (ushort)c.V1);
                        c.V0 = c.V0 + 1;
                        a.WriteU16(c.S0 + 44, (ushort)c.V0);
                    }
                    break;
                case 0x8018CB50:
                    c.V0 = 0x801A0000;
                    c.V0 = a.ReadU32(c.V0 - 20704);
                    c.V0 = c.V0 & 8U;
                    if (c.V0 != 0) {
                        c.A0 = 3;
                        c.RA = 0x8018CB70;
                        SetStep_mar(c, m);
                    }
                    break;
                case 0x8018CB78:
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 1680;
                    c.A1 = c.S0;
                    c.RA = 0x8018CB88;
                    Dispatcher.Call(c, m, 0x801904B8);
                    c.V0 = 0x801A0000;
                    c.V0 = a.ReadU32(c.V0 - 20704);
                    c.V0 = c.V0 & 0x10U;
                    if (c.V0 != 0) {
                        c.A0 = 4;
                        c.RA = 0x8018CBA8;
                        SetStep_mar(c, m);
                    }
                    break;
                case 0x8018CBB0:
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 1700;
                    c.A1 = c.S0;
                    c.RA = 0x8018CBC0;
                    Dispatcher.Call(c, m, 0x801904B8);
                    c.V0 = 0x801A0000;
                    c.V0 = a.ReadU32(c.V0 - 20704);
                    c.V0 = c.V0 & 0x20U;
                    if (c.V0 != 0) {
                        c.A0 = 5;
                        c.RA = 0x8018CBE0;
                        SetStep_mar(c, m);
                    }
                    break;
                case 0x8018CBE8:
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 1720;
                    c.A1 = c.S0;
                    c.RA = 0x8018CBF8;
                    Dispatcher.Call(c, m, 0x801904B8);
                    c.V0 = 0x801A0000;
                    c.V0 = a.ReadU32(c.V0 - 20704);
                    c.V0 = c.V0 & 0x40U;
                    if (c.V0 != 0) {
                        c.A0 = 6;
                        c.RA = 0x8018CC18;
                        SetStep_mar(c, m);
                    }
                    break;
                case 0x8018CC20:
                case 0x8018CC38:
                    // Two table entries share this body. 0x8018CC20 writes 0x13 to +86 and waits
                    // for bit 0x80. The other entry writes 0x12 and waits for bit 0x100.
                    c.V1 = c.V0;
                    c.V0 = 0x801A0000;
                    c.V0 = a.ReadU32(c.V0 - 20704);
                    if (c.V1 == 0x8018CC20) {
                        c.V1 = 0x13;
                        a.WriteU16(c.S0 + 86, (ushort)c.V1);
                        c.V0 = c.V0 & 0x80U;
                    } else {
                        c.V1 = 0x12;
                        a.WriteU16(c.S0 + 86, (ushort)c.V1);
                        c.V0 = c.V0 & 0x100U;
                    }
                    if (c.V0 != 0) {
                        c.V0 = a.ReadU16(c.S0 + 44);
                        c.V0 = c.V0 + 1;
                        a.WriteU16(c.S0 + 44, (ushort)c.V0);
                    }
                    break;
                case 0x8018CC68:
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 1740;
                    c.A1 = c.S0;
                    c.RA = 0x8018CC78;
                    Dispatcher.Call(c, m, 0x801904B8);
                    c.V0 = 0x801A0000;
                    c.V0 = a.ReadU32(c.V0 - 20704);
                    c.V0 = c.V0 & 0x200U;
                    if (c.V0 != 0) {
                        c.A0 = 9;
                        c.RA = 0x8018CC98;
                        SetStep_mar(c, m);
                    }
                    break;
                case 0x8018CCA0:
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 1764;
                    c.A1 = c.S0;
                    c.RA = 0x8018CCB0;
                    Dispatcher.Call(c, m, 0x801904B8);
                    c.V0 = 0x801A0000;
                    c.V0 = a.ReadU32(c.V0 - 20704);
                    c.V0 = c.V0 & 0x400U;
                    if (c.V0 != 0) {
                        c.A0 = 10;
                        c.RA = 0x8018CCD0;
                        SetStep_mar(c, m);
                    }
                    break;
                case 0x8018CCD8:
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 1772;
                    c.A1 = c.S0;
                    c.RA = 0x8018CCE8;
                    Dispatcher.Call(c, m, 0x801904B8);
                    c.V0 = 0x801A0000;
                    c.V0 = a.ReadU32(c.V0 - 20704);
                    c.V0 = c.V0 & 0x800U;
                    if (c.V0 != 0) {
                        c.A0 = 11;
                        c.RA = 0x8018CD08;
                        SetStep_mar(c, m);
                    }
                    break;
                case 0x8018CD10:
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 1792;
                    c.A1 = c.S0;
                    c.RA = 0x8018CD20;
                    Dispatcher.Call(c, m, 0x801904B8);
                    c.V0 = 0x801A0000;
                    c.V0 = a.ReadU32(c.V0 - 20704);
                    c.V0 = c.V0 & 0x1000U;
                    if (c.V0 != 0) {
                        c.A0 = 12;
                        c.RA = 0x8018CD40;
                        SetStep_mar(c, m);
                    }
                    break;
                case 0x8018CD48:
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 1816;
                    c.A1 = c.S0;
                    c.RA = 0x8018CD58;
                    Dispatcher.Call(c, m, 0x801904B8);
                    // This step ends when the call returns 0, not on a flag bit. The word at +8
                    // then becomes 0x10000 | 0x8000 = 0x18000.
                    if (c.V0 == 0) {
                        c.A0 = 13;
                        c.RA = 0x8018CD68;
                        SetStep_mar(c, m);
                        c.V0 = 0x10000;
                        c.V0 |= 0x8000;
                        a.WriteU32(c.S0 + 8, c.V0);
                    }
                    break;
                case 0x8018CD78:
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 1828;
                    c.A1 = c.S0;
                    c.RA = 0x8018CD88;
                    Dispatcher.Call(c, m, 0x801904B8);
                    c.V0 = c.V0 & 0x80U;
                    if (c.V0 == 0) {
                        c.V0 = 3;
                    } else {
                        c.V1 = a.ReadU16(c.S0 + 80);
                        c.V0 = 7;
                        // The sound call is made only when bit 0x80 of the result is set and the
                        // halfword at +80 is 3 or 7.
                        if (c.V1 == 3 || c.V1 == c.V0) {
                            c.V1 = (uint)(short)a.ReadU16(c.S0 + 2);
                            // Turns x at +2 into a side value from -8 to 8, with x 105 to 135
                            // giving 0. For x = 200, (200 - 120) >> 4 = 5. For x = 40, (40 - 105)
                            // >> 4 = -5, since the shift rounds down. For x = 300, 11 is clamped
                            // to 8.
                            c.V0 = c.V1 - 120;
                            if ((int)c.V0 < 0) {
                                c.V0 = c.V1 - 105;
                            }
                            c.A2 = (uint)((int)c.V0 >> 4);
                            if ((int)c.A2 < -8) {
                                c.A2 = 4294967288U;
                            }
                            c.V0 = (uint)((int)c.A2 < 9 ? 1 : 0);
                            c.A0 = 1612;
                            if (c.V0 == 0) {
                                c.A2 = 8;
                            }
                            c.V0 = 0x80040000;
                            c.V0 = a.ReadU32(c.V0 - 14248);
                            c.A1 = 80;
                            c.RA = 0x8018CDFC;
                            Dispatcher.Call(c, m, c.V0);
                        }
                    }
                    // The move runs every frame, so the x test below sees the position after it.
                    c.RA = 0x8018CE04;
                    MoveEntity_mar(c, m);
                    c.V0 = (uint)(short)a.ReadU16(c.S0 + 2);
                    c.V0 = (uint)((int)c.V0 < 185 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.A0 = 14;
                        c.RA = 0x8018CE20;
                        SetStep_mar(c, m);
                        // 0xFFFC0000 is -0x40000 as a signed word. The next step adds 0x3000 to it
                        // each frame.
                        c.V0 = 0xFFFC0000;
                        a.WriteU32(c.S0 + 12, c.V0);
                    }
                    break;
                case 0x8018CE2C:
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 1848;
                    c.A1 = c.S0;
                    c.RA = 0x8018CE3C;
                    Dispatcher.Call(c, m, 0x801904B8);
                    c.V0 = a.ReadU32(c.S0 + 12);
                    // Starting from -0x40000, the value first turns positive after 22 frames:
                    // -262144 + 22 * 12288 = 8192.
                    c.V0 = c.V0 + 12288;
                    a.WriteU32(c.S0 + 12, c.V0);
                    c.RA = 0x8018CE50;
                    MoveEntity_mar(c, m);
                    c.V0 = a.ReadU32(c.S0 + 12);
                    // The step ends only when +12 is positive and y at +6 is at least 132. +12 is
                    // then zeroed.
                    if ((int)c.V0 > 0) {
                        c.V0 = (uint)(short)a.ReadU16(c.S0 + 6);
                        c.V0 = (uint)((int)c.V0 < 132 ? 1 : 0);
                        if (c.V0 == 0) {
                            a.WriteU32(c.S0 + 12, 0);
                            c.A0 = 15;
                            c.RA = 0x8018CE80;
                            SetStep_mar(c, m);
                        }
                    }
                    break;
                case 0x8018CE88:
                    c.A0 = 0x80180000;
                    c.A0 = c.A0 + 1828;
                    c.A1 = c.S0;
                    c.RA = 0x8018CE98;
                    Dispatcher.Call(c, m, 0x801904B8);
                    c.V0 = c.V0 & 0x80U;
                    if (c.V0 == 0) {
                        c.V0 = 3;
                    } else {
                        c.V1 = a.ReadU16(c.S0 + 80);
                        c.V0 = 7;
                        if (c.V1 == 3 || c.V1 == c.V0) {
                            c.V1 = (uint)(short)a.ReadU16(c.S0 + 2);
                            c.V0 = c.V1 - 120;
                            if ((int)c.V0 < 0) {
                                c.V0 = c.V1 - 105;
                            }
                            c.A2 = (uint)((int)c.V0 >> 4);
                            if ((int)c.A2 < -8) {
                                c.A2 = 4294967288U;
                            }
                            c.V0 = (uint)((int)c.A2 < 9 ? 1 : 0);
                            c.A0 = 1612;
                            if (c.V0 == 0) {
                                c.A2 = 8;
                            }
                            c.V0 = 0x80040000;
                            c.V0 = a.ReadU32(c.V0 - 14248);
                            c.A1 = 80;
                            c.RA = 0x8018CF0C;
                            Dispatcher.Call(c, m, c.V0);
                        }
                    }
                    c.RA = 0x8018CF14;
                    MoveEntity_mar(c, m);
                    // From x 257 on, bit 0x2000 of the flags word is set again every frame. The
                    // entity is destroyed only at x 273, which is 16 further.
                    c.V0 = (uint)(short)a.ReadU16(c.S0 + 2);
                    c.V0 = (uint)((int)c.V0 < 257 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.V0 = 0x801A0000;
                        c.V0 = a.ReadU32(c.V0 - 20704);
                        c.V0 = c.V0 | 0x2000U;
                        c.At = 0x801A0000;
                        a.WriteU32(c.At - 20704, c.V0);
                    }
                    c.V0 = (uint)(short)a.ReadU16(c.S0 + 2);
                    c.V0 = (uint)((int)c.V0 < 273 ? 1 : 0);
                    if (c.V0 == 0) {
                        c.A0 = c.S0;
                        c.RA = 0x8018CF5C;
                        DestroyEntity_mar(c, m);
                    }
                    break;
                default:
                    Dispatcher.Call(c, m, c.V0);
                    return;
            }
        }
        c.RA = a.ReadU32(c.SP + 20);
        c.S0 = a.ReadU32(c.SP + 16);
        c.SP = c.SP + 24;
    }

    /// <summary>
    /// Advances the seed at 0x800978B8 and returns its top byte, 0 to 255, in V0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Random_mar(CpuContext c, IMemory m) {
        var a = (PSMemory)m;
        c.V1 = 2148073472;
        c.V1 = a.ReadU32(c.V1 + 30904);
        // Together these steps give seed * 257 * 65537 + 1, which is seed * 0x01010101 + 1 mod
        // 2^32. A seed of 1 becomes 0x01010102 and returns 1. A seed of 0 becomes 1 and returns 0.
        c.V0 = c.V1 << 8;
        c.V0 = c.V0 + c.V1;
        c.V1 = c.V0 << 16;
        c.V0 = c.V0 + c.V1;
        c.V0 = c.V0 + 1;
        c.At = 2148073472;
        a.WriteU32(c.At + 30904, c.V0);
        c.V0 = c.V0 >> 24;
    }

#if false // Left out of the build (see README): needs Update_mar_Impl, which nothing defines
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void Update_mar(CpuContext c, IMemory m) {
        // When the widescreen pre-hook returns false, the normal update is skipped for this call.
        if (!PreHook.Run(WidescreenPatch.UpdateWide, c, m)) {
            return;
        }
        Update_mar_Impl(c, m);
    }
#endif
}
